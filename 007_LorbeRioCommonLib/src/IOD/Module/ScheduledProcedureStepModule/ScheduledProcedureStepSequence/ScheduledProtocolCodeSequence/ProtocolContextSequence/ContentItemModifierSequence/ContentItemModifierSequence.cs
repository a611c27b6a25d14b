using System;
using System.Text;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.
ScheduledProcedureStepSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{ 
	public class Item : ItemBase
	{
		private CS m_ValueType ;
		private ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence ;//[BaseClass = ConceptNameCodeSequence, ConstructorType = Sequence]
		private DT m_DateTime ;
		private DA m_Date ;
		private TM m_Time ;
		private PN m_PersonName ;
		private UI m_UID ;
		private UT m_TextValue ;
		private ConceptCodeSequence.Collection m_ConceptCodeSequence ;//[BaseClass = ConceptCodeSequence, ConstructorType = Sequence]
		private DS m_NumericValue ;
		private MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence ;//[BaseClass = MeasurementUnitsCodeSequence, ConstructorType = Sequence]

		/// <summary> ContentItemModifierSequence Type = 1 . </summary>
		/// <value> Type 1 Data element ValueType . Required field. </value>
		public CS ValueType {
			get { return m_ValueType ; }
		}

		public void
		Set_ValueType (string value)
		{
			// Emptying first and fixing Count at 1 means a setter always leaves exactly one value,
			// dropping any extra values read from a message.
			m_ValueType.Empty() ;
			m_ValueType.Count = 1 ;
			m_ValueType [0] = (string) value ;
		}

		public string 
		GetFirst_ValueType (
			string defaultValue
		) {
			// Returns defaultValue when nothing was read or set, instead of throwing like the
			// overload without a parameter.
			if (m_ValueType.Count == 0) {return defaultValue;}
			return (string) m_ValueType [0] ;
		}
	
		// GetFirst_ValueType Required Data element type=CS: ValueType , Tag=(0040,A040)
		public string GetFirst_ValueType () {
			if (m_ValueType.Count == 0) {throw new ApplicationException ("ValueType is empty") ;}
			return (string) m_ValueType [0] ;
		}

		/// <summary> ContentItemModifierSequence Type = 1 . </summary>
		/// <value> Type 1 Sq ConceptNameCodeSequence . Required field. </value>
		public ConceptNameCodeSequence.Collection
		ConceptNameCodeSequence 
		{
			get { return m_ConceptNameCodeSequence ; }
		}

		// GetAppend_ConceptNameCodeSequence Required Sequence type=Sq: ConceptNameCodeSequence , Tag=(0040,A043)
		public ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence () {
			// Creates the first item on demand, so repeated calls return the same item and the
			// sequence never grows past one through this method.
			if (m_ConceptNameCodeSequence.Count == 0) {m_ConceptNameCodeSequence.Append() ;}
			return m_ConceptNameCodeSequence [0] ;
		}
		
		// GetFirst_ConceptNameCodeSequence Required Sequence type=Sq: ConceptNameCodeSequence , Tag=(0040,A043)
		public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence () {
			if (m_ConceptNameCodeSequence.Count == 0) {throw new ApplicationException ("ConceptNameCodeSequence is empty") ;}
			return m_ConceptNameCodeSequence [0] ;
		}
		
		// GetFirst_ConceptNameCodeSequence Optional Sequence type=Sq: ConceptNameCodeSequence , Tag=(0040,A043)
		public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence (ConceptNameCodeSequence.Item defaultValue) {
			if (m_ConceptNameCodeSequence.Count == 0) {return defaultValue;}
			return m_ConceptNameCodeSequence [0] ;
		}
		
		/// <summary> ContentItemModifierSequence Type = 3 . </summary>
		/// <value> Type 3 Data element DateTime . Optional field. </value>
		public DT DateTime {
			get { return m_DateTime ; }
		}

		public void Set_DateTime (DicomDateTime value) {
			m_DateTime.Empty () ;
			m_DateTime.Count = 1 ;
			m_DateTime [0] = value ;
		}

		/// <summary> GetFirst_DateTime Optional Data element type=DT: DateTime , Tag=(0040,A120) </summary>
		public DicomDateTime 
		GetFirst_DateTime (
			DicomDateTime defaultValue
		) {
			if (m_DateTime.Count == 0) {return defaultValue;}
			return m_DateTime [0] ;
		}
	
		// GetFirst_DateTime Optional Data element type=DT: DateTime , Tag=(0040,A120)
		public DicomDateTime GetFirst_DateTime () {
			if (m_DateTime.Count == 0) {throw new ApplicationException ("DateTime is empty") ;}
			return m_DateTime [0] ;
		}

		/// <summary> ContentItemModifierSequence Type = 3 . </summary>
		/// <value> Type 3 Data element Date . Optional field. </value>
		public DA Date {
			get { return m_Date ; }
		}

		public void Set_Date (DicomDateTime value) {
			m_Date.Empty () ;
			m_Date.Count = 1 ;
			m_Date [0] = value ;
		}

		/// <summary> GetFirst_Date Optional Data element type=DA: Date , Tag=(0040,A121) </summary>
		public DicomDateTime 
		GetFirst_Date (
			DicomDateTime defaultValue
		) {
			if (m_Date.Count == 0) {return defaultValue;}
			return m_Date [0] ;
		}
	
		// GetFirst_Date Optional Data element type=DA: Date , Tag=(0040,A121)
		public DicomDateTime GetFirst_Date () {
			if (m_Date.Count == 0) {throw new ApplicationException ("Date is empty") ;}
			return m_Date [0] ;
		}

		/// <summary> ContentItemModifierSequence Type = 3 . </summary>
		/// <value> Type 3 Data element Time . Optional field. </value>
		public TM Time {
			get { return m_Time ; }
		}

		public void Set_Time (DicomDateTime value) {
			m_Time.Empty () ;
			m_Time.Count = 1 ;
			m_Time [0] = value ;
		}

		/// <summary> GetFirst_Time Optional Data element type=TM: Time , Tag=(0040,A122) </summary>
		public DicomDateTime 
		GetFirst_Time (
			DicomDateTime defaultValue
		) {
			if (m_Time.Count == 0) {return defaultValue;}
			return m_Time [0] ;
		}
	
		// GetFirst_Time Optional Data element type=TM: Time , Tag=(0040,A122)
		public DicomDateTime GetFirst_Time () {
			if (m_Time.Count == 0) {throw new ApplicationException ("Time is empty") ;}
			return m_Time [0] ;
		}

		/// <summary> ContentItemModifierSequence Type = 3 . </summary>
		/// <value> Type 3 Data element PersonName . Optional field. </value>
		public PN PersonName {
			get { return m_PersonName ; }
		}

		public void Set_PersonName (PersonName value) {
			m_PersonName.Empty () ;
			m_PersonName.Count = 1 ;
			m_PersonName [0] = value ;
		}

		/// <summary> GetFirst_PersonName Optional Data element type=PN: PersonName , Tag=(0040,A123) </summary>
		public PersonName 
		GetFirst_PersonName (
			PersonName defaultValue
		) {
			if (m_PersonName.Count == 0) {return defaultValue;}
			return m_PersonName [0] ;
		}
	
		// GetFirst_PersonName Optional Data element type=PN: PersonName , Tag=(0040,A123)
		public PersonName GetFirst_PersonName () {
			if (m_PersonName.Count == 0) {throw new ApplicationException ("PersonName is empty") ;}
			return m_PersonName [0] ;
		}

		/// <summary> ContentItemModifierSequence Type = 3 . </summary>
		/// <value> Type 3 Data element UID . Optional field. </value>
		public UI UID {
			get { return m_UID ; }
		}

		public void
		Set_UID (string value)
		{
			m_UID.Empty() ;
			m_UID.Count = 1 ;
			m_UID [0] = (string) value ;
		}

		/// <summary> GetFirst_UID Optional Data element type=UI: UID , Tag=(0040,A124) </summary>
		public string 
		GetFirst_UID (
			string defaultValue
		) {
			if (m_UID.Count == 0) {return defaultValue;}
			return (string) m_UID [0] ;
		}
	
		// GetFirst_UID Optional Data element type=UI: UID , Tag=(0040,A124)
		public string GetFirst_UID () {
			if (m_UID.Count == 0) {throw new ApplicationException ("UID is empty") ;}
			return (string) m_UID [0] ;
		}

		/// <summary> ContentItemModifierSequence Type = 3 . </summary>
		/// <value> Type 3 Data element TextValue . Optional field. </value>
		public UT TextValue {
			get { return m_TextValue ; }
		}

		public void
		Set_TextValue (string value)
		{
			m_TextValue.Empty() ;
			m_TextValue.Count = 1 ;
			m_TextValue [0] = (string) value ;
		}

		/// <summary> GetFirst_TextValue Optional Data element type=UT: TextValue , Tag=(0040,A160) </summary>
		public string 
		GetFirst_TextValue (
			string defaultValue
		) {
			if (m_TextValue.Count == 0) {return defaultValue;}
			return (string) m_TextValue [0] ;
		}
	
		// GetFirst_TextValue Optional Data element type=UT: TextValue , Tag=(0040,A160)
		public string GetFirst_TextValue () {
			if (m_TextValue.Count == 0) {throw new ApplicationException ("TextValue is empty") ;}
			return (string) m_TextValue [0] ;
		}

		/// <summary> ContentItemModifierSequence Type = 3 . </summary>
		/// <value> Type 3 Sq ConceptCodeSequence . Optional field. </value>
		public ConceptCodeSequence.Collection
		ConceptCodeSequence 
		{
			get { return m_ConceptCodeSequence ; }
		}

		// GetAppend_ConceptCodeSequence Optional Sequence type=Sq: ConceptCodeSequence , Tag=(0040,A168)
		public ConceptCodeSequence.Item GetAppend_ConceptCodeSequence () {
			if (m_ConceptCodeSequence.Count == 0) {m_ConceptCodeSequence.Append() ;}
			return m_ConceptCodeSequence [0] ;
		}

		// GetFirst_ConceptCodeSequence Optional Sequence type=Sq: ConceptCodeSequence , Tag=(0040,A168)
		public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence () {
			if (m_ConceptCodeSequence.Count == 0) {throw new ApplicationException ("ConceptCodeSequence is empty") ;}
			return m_ConceptCodeSequence [0] ;
		}
		
		// GetFirst_ConceptCodeSequence Optional Sequence type=Sq: ConceptCodeSequence , Tag=(0040,A168)
		public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence (ConceptCodeSequence.Item defaultValue) {
			if (m_ConceptCodeSequence.Count == 0) {return defaultValue;}
			return m_ConceptCodeSequence [0] ;
		}
		
		/// <summary> ContentItemModifierSequence Type = 3 . </summary>
		/// <value> Type 3 Data element NumericValue . Optional field. </value>
		public DS NumericValue {
			get { return m_NumericValue ; }
		}

		public void
		Set_NumericValue (string value)
		{
			m_NumericValue.Empty() ;
			m_NumericValue.Count = 1 ;
			m_NumericValue [0] = (string) value ;
		}

		/// <summary> GetFirst_NumericValue Optional Data element type=DS: NumericValue , Tag=(0040,A30A) </summary>
		public string 
		GetFirst_NumericValue (
			string defaultValue
		) {
			if (m_NumericValue.Count == 0) {return defaultValue;}
			return (string) m_NumericValue [0] ;
		}
	
		// GetFirst_NumericValue Optional Data element type=DS: NumericValue , Tag=(0040,A30A)
		public string GetFirst_NumericValue () {
			if (m_NumericValue.Count == 0) {throw new ApplicationException ("NumericValue is empty") ;}
			return (string) m_NumericValue [0] ;
		}

		/// <summary> ContentItemModifierSequence Type = 3 . </summary>
		/// <value> Type 3 Sq MeasurementUnitsCodeSequence . Optional field. </value>
		public MeasurementUnitsCodeSequence.Collection
		MeasurementUnitsCodeSequence 
		{
			get { return m_MeasurementUnitsCodeSequence ; }
		}

		// GetAppend_MeasurementUnitsCodeSequence Optional Sequence type=Sq: MeasurementUnitsCodeSequence , Tag=(0040,08EA)
		public MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence () {
			if (m_MeasurementUnitsCodeSequence.Count == 0) {m_MeasurementUnitsCodeSequence.Append() ;}
			return m_MeasurementUnitsCodeSequence [0] ;
		}

		// GetFirst_MeasurementUnitsCodeSequence Optional Sequence type=Sq: MeasurementUnitsCodeSequence , Tag=(0040,08EA)
		public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence () {
			if (m_MeasurementUnitsCodeSequence.Count == 0) {throw new ApplicationException ("MeasurementUnitsCodeSequence is empty") ;}
			return m_MeasurementUnitsCodeSequence [0] ;
		}
		
		// GetFirst_MeasurementUnitsCodeSequence Optional Sequence type=Sq: MeasurementUnitsCodeSequence , Tag=(0040,08EA)
		public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence (MeasurementUnitsCodeSequence.Item defaultValue) {
			if (m_MeasurementUnitsCodeSequence.Count == 0) {return defaultValue;}
			return m_MeasurementUnitsCodeSequence [0] ;
		}
		
		/// <summary> Empty constructor : Creates an empty ContentItemModifierSequence Item</summary>
		public Item ()
		{
 			// All fields are built at construction, so no accessor ever meets a null field.
 			Create () ;
		}

		private void
		Create ()
		{
			// Each element is bound to its tag here, and DoWrite writes it under that tag;
			// 0x0040a040 is group 0x0040, element 0xa040. ValueType alone is Req; the other
			// elements are Optional.
			m_ValueType = new CS (0x0040a040);
			m_ValueType.Mandatory = Mandatories.Req;

			// Sequence collections get no Mandatory here, so they stay Unspecified.
			m_ConceptNameCodeSequence = new ConceptNameCodeSequence.Collection ();
			

			m_DateTime = new DT (0x0040a120);
			m_DateTime.Mandatory = Mandatories.Optional;

			m_Date = new DA (0x0040a121);
			m_Date.Mandatory = Mandatories.Optional;

			m_Time = new TM (0x0040a122);
			m_Time.Mandatory = Mandatories.Optional;

			m_PersonName = new PN (0x0040a123);
			m_PersonName.Mandatory = Mandatories.Optional;

			m_UID = new UI (0x0040a124);
			m_UID.Mandatory = Mandatories.Optional;

			m_TextValue = new UT (0x0040a160);
			m_TextValue.Mandatory = Mandatories.Optional;

			m_ConceptCodeSequence = new ConceptCodeSequence.Collection ();
			

			m_NumericValue = new DS (0x0040a30a);
			m_NumericValue.Mandatory = Mandatories.Optional;

			m_MeasurementUnitsCodeSequence = new MeasurementUnitsCodeSequence.Collection ();
			
		}
		
		/// <summary>Write the ContentItemModifierSequence Item</summary>
		public void
		Write (SQ outputSq)
		{
			// Each call adds a new item to outputSq, so writing the same Item twice yields two
			// entries.
			Sequence outputMsg = outputSq.AddItem () ;
			DoWrite (outputMsg) ;
		}

		/// <summary>Dump ()
		/// <para>Dump ContentItemModifierSequence.Item</para>
		/// </summary>
		/// <param name="margin"> Prepend this string before each line</param>
		/// <returns>A String.</returns>
		public string
		Dump (string margin)
		{
			return "Unimplemented" ;
		}

		public Item CopyTo (Item to)
		{
			// Every field is replaced with a new copy, so later edits to either Item do not reach
			// the other through these fields. The target's previous values are discarded.
			to.m_ValueType = (CS) m_ValueType.Copy () ;;
			// Collection.Copy copies item by item, so nested code items are duplicated too, not
			// shared.
			to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy () ;
			to.m_DateTime = (DT) m_DateTime.Copy () ;;
			to.m_Date = (DA) m_Date.Copy () ;;
			to.m_Time = (TM) m_Time.Copy () ;;
			to.m_PersonName = (PN) m_PersonName.Copy () ;;
			to.m_UID = (UI) m_UID.Copy () ;;
			to.m_TextValue = (UT) m_TextValue.Copy () ;;
			to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy () ;
			to.m_NumericValue = (DS) m_NumericValue.Copy () ;;
			to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy () ;
			return to ;
		}
		
		public object Copy ()
		{
			// A fresh Item already holds empty elements from Create; CopyTo then overwrites all of
			// them.
			Item copy = new Item () ;
			copy = CopyTo (copy) ;
			return copy ;
		}
		
		/// <summary>DoWrite transmits the attributes of a ContentItemModifierSequence.Item</summary>
		public void
		DoWrite (Sequence outputMsg) 
		{
			// Each attribute is written only when its Mandatory flag is not DontSend, and then
			// only if it holds a value or is marked ReqEmpty, which forces an empty element out.
			// An optional field left empty is therefore omitted from the item.
			if (m_ValueType.Mandatory != Mandatories.DontSend) {
				if (m_ValueType.Mandatory == Mandatories.ReqEmpty || m_ValueType.Count > 0) {
					// Replace means an element with the same tag already in outputMsg is
					// overwritten rather than duplicated, so calling DoWrite twice on the same
					// message leaves one copy of each attribute.
					outputMsg.Add (m_ValueType, Sequence.DupFlag.Replace) ;
				}
			}
			// The three code sequences use the collection's own Mandatory, which starts as
			// Unspecified, so they are written only when they hold at least one item unless a
			// caller sets ReqEmpty.
			if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend) {
				if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0) {
					// The collection wraps its items in its own SQ element and adds it to
					// outputMsg, so no SQ is created here.
					m_ConceptNameCodeSequence.Write (outputMsg) ;
				}
			}
			if (m_DateTime.Mandatory != Mandatories.DontSend) {
				if (m_DateTime.Mandatory == Mandatories.ReqEmpty || m_DateTime.Count > 0) {
					outputMsg.Add (m_DateTime, Sequence.DupFlag.Replace) ;
				}
			}
			if (m_Date.Mandatory != Mandatories.DontSend) {
				if (m_Date.Mandatory == Mandatories.ReqEmpty || m_Date.Count > 0) {
					outputMsg.Add (m_Date, Sequence.DupFlag.Replace) ;
				}
			}
			if (m_Time.Mandatory != Mandatories.DontSend) {
				if (m_Time.Mandatory == Mandatories.ReqEmpty || m_Time.Count > 0) {
					outputMsg.Add (m_Time, Sequence.DupFlag.Replace) ;
				}
			}
			if (m_PersonName.Mandatory != Mandatories.DontSend) {
				if (m_PersonName.Mandatory == Mandatories.ReqEmpty || m_PersonName.Count > 0) {
					outputMsg.Add (m_PersonName, Sequence.DupFlag.Replace) ;
				}
			}
			if (m_UID.Mandatory != Mandatories.DontSend) {
				if (m_UID.Mandatory == Mandatories.ReqEmpty || m_UID.Count > 0) {
					outputMsg.Add (m_UID, Sequence.DupFlag.Replace) ;
				}
			}
			if (m_TextValue.Mandatory != Mandatories.DontSend) {
				if (m_TextValue.Mandatory == Mandatories.ReqEmpty || m_TextValue.Count > 0) {
					outputMsg.Add (m_TextValue, Sequence.DupFlag.Replace) ;
				}
			}
			if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend) {
				if (m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0) {
					m_ConceptCodeSequence.Write (outputMsg) ;
				}
			}
			if (m_NumericValue.Mandatory != Mandatories.DontSend) {
				if (m_NumericValue.Mandatory == Mandatories.ReqEmpty || m_NumericValue.Count > 0) {
					outputMsg.Add (m_NumericValue, Sequence.DupFlag.Replace) ;
				}
			}
			if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend) {
				if (m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0) {
					m_MeasurementUnitsCodeSequence.Write (outputMsg) ;
				}
			}
		}

		private void
		ReadGroup0040 (Group group)
		{
			// Elements are matched only by element number; Read passes only group 0x0040 here, so
			// 0xa040 stands for tag (0040,A040). Unknown elements in that group are skipped
			// silently.
			foreach (DataElementBase de in group) {
				ushort e = de.Tag.Element ;
				switch (e) {
					case 0xa040 :
						Type[] c0xa040 = new Type[1] ;
						c0xa040 [0] = typeof (CS) ;
						// The array lists the element classes accepted for this tag;
						// SetDataElement receives the field by ref so it can replace the instance
						// with the one read from the message.
						SetDataElement (ref m_ValueType, de, c0xa040) ;
						break ;
					case 0xa043 :
						// A code sequence is read only when the element really is an SQ; any other
						// element under that tag is ignored. Read appends to the existing items,
						// so reading into a filled Item adds to, rather than replaces, its
						// sequence entries.
						if (de is SQ) { m_ConceptNameCodeSequence.Read ((SQ) de) ; }
						break ;
					case 0xa120 :
						Type[] c0xa120 = new Type[1] ;
						c0xa120 [0] = typeof (DT) ;
						SetDataElement (ref m_DateTime, de, c0xa120) ;
						break ;
					case 0xa121 :
						Type[] c0xa121 = new Type[1] ;
						c0xa121 [0] = typeof (DA) ;
						SetDataElement (ref m_Date, de, c0xa121) ;
						break ;
					case 0xa122 :
						Type[] c0xa122 = new Type[1] ;
						c0xa122 [0] = typeof (TM) ;
						SetDataElement (ref m_Time, de, c0xa122) ;
						break ;
					case 0xa123 :
						Type[] c0xa123 = new Type[1] ;
						c0xa123 [0] = typeof (PN) ;
						SetDataElement (ref m_PersonName, de, c0xa123) ;
						break ;
					case 0xa124 :
						Type[] c0xa124 = new Type[1] ;
						c0xa124 [0] = typeof (UI) ;
						SetDataElement (ref m_UID, de, c0xa124) ;
						break ;
					case 0xa160 :
						Type[] c0xa160 = new Type[1] ;
						c0xa160 [0] = typeof (UT) ;
						SetDataElement (ref m_TextValue, de, c0xa160) ;
						break ;
					case 0xa168 :
						if (de is SQ) { m_ConceptCodeSequence.Read ((SQ) de) ; }
						break ;
					case 0xa30a :
						Type[] c0xa30a = new Type[1] ;
						c0xa30a [0] = typeof (DS) ;
						SetDataElement (ref m_NumericValue, de, c0xa30a) ;
						break ;
					case 0x08ea :
						if (de is SQ) { m_MeasurementUnitsCodeSequence.Read ((SQ) de) ; }
						break ;
				}
			}
		}

		public void
		Read (Sequence inputMsg)
		{
			// Only group 0x0040 is handled, because every attribute of this item lives there;
			// other groups in the input are ignored.
			foreach (Group group in inputMsg) {
				var group_number = group.GroupNumber ;
				switch (group_number) {
					case 0x0040 :
						ReadGroup0040 (group) ;
						break ;
				}
			}
		}
		
		public void
		Validate ()
		{
			// Single-value fields check their value count, while sequences validate each contained
			// item in turn; the order follows the field order used by DoWrite.
			m_ValueType.ValidateCount () ;
			m_ConceptNameCodeSequence.Validate () ;
			m_DateTime.ValidateCount () ;
			m_Date.ValidateCount () ;
			m_Time.ValidateCount () ;
			m_PersonName.ValidateCount () ;
			m_UID.ValidateCount () ;
			m_TextValue.ValidateCount () ;
			m_ConceptCodeSequence.Validate () ;
			m_NumericValue.ValidateCount () ;
			m_MeasurementUnitsCodeSequence.Validate () ;
		}
	
	} // Item

	/// <summary> Container for ContentItemModifierSequence Items</summary>
	public class
	Collection
	{
		/// <summary>
		/// Returns the specified Item from the collection. An exception is thrown if the index specified is out of range
		/// Sets the specified Item from the collection. An exception is thrown if the index specified is out of range
		/// </summary>
		public Item this [int index] {
			get {
				if (index < 0 || index >= m_Items.Count) {
					string msg = string.Format 
						( "Sequence ContentItemModifierSequence element #{0} does not exist"
						, index.ToString ()
						) ;
					throw new ArgumentOutOfRangeException ("index", (object) index, msg);
				}
				else return (Item) m_Items [index];
			}
			set {
				if (index < 0 || index >= m_Items.Count) {
					string msg = string.Format 
						( "Sequence ContentItemModifierSequence element #{0} does not exist"
						, index.ToString ()
						) ;
					throw new ArgumentOutOfRangeException ("index", (object) index, msg);
				}
				m_Items [index] = value;
			}
		}

		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified ;
		public Mandatories Mandatory {
			get { return m_Mandatory ; }
			set { m_Mandatory = value ; }
		}
		
		///<summary>Create a new Item and add it to the Collection</summary>
		///<returns> The Item created.</returns>
		public Item Append()
		{
			Item val = new Item();
			return Append(val);
		}

		///<summary>Append <see cref="Item" /> object to Collection</summary>
		///<returns> The value object.</returns>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary> Number of items in the collection</summary>
		public int
		Count 
		{
			get { return m_Items.Count ; }
		}

		/// <summary>Dump ()
		/// <para>Dump ContentItemModifierSequence Item's</para>
		/// </summary>
		/// <param name="margin"> Prepend this string before each line</param>
		/// <returns>A String.</returns>
		public string
		Dump (string margin)
		{
			try {
				StringBuilder builder = new StringBuilder () ;
				builder.Append (margin + "ContentItemModifierSequence\r\n") ;
				int i = 0 ;
				foreach (Item item in m_Items) {
					builder.Append (margin + "  Item " + i.ToString() + "\r\n") ;
					i++ ;
					// Item.Dump returns only a fixed text, so each entry shows only its index and
					// that text.
					builder.Append (margin + "  " + item.Dump (margin + "    ")) ;
				}
				return builder.ToString () ;
			}
			catch (Exception ex) { 
				if (LogInfo.Subsystem.CheckLevel (LogLevel.Error)) { LogMsg.Error (LogInfo.Subsystem, ex) ; }
				return "*** Dump Error ***" ;
			}
		}

		public void
		Validate ()
		{
			int n = m_Items.Count ;
			for (int i=0; i < n; i++) {
				this [i].Validate () ;
			}
		}

		/// <summary>Read () method for  Sq ContentItemModifierSequence</summary>
		public void
		Read (SQ inputSq)
		{
			// Each encoded item becomes a new Item appended after any already held; call Clear
			// first to replace the contents.
			foreach (Sequence item_encoding in inputSq) { 
				Item iod = new Item () ;
				iod.Read (item_encoding) ;
				m_Items.Add (iod) ;
			}
		}

		/// <summary>Write the ContentItemModifierSequence</summary>
		public void
		Write (SQ outputSq)
		{
			foreach (Item iod in m_Items) {
				iod.Write (outputSq);
			}
		}

		public void
		Write (Sequence outputMsg)
		{
			// 0x00400441 is the tag under which the whole collection is written; Replace
			// overwrites an earlier sequence with that tag in outputMsg.
			SQ outputSq = new SQ (0x00400441);
			Write (outputSq) ;
			outputMsg.Add (outputSq, Sequence.DupFlag.Replace) ;
		}

		public Collection CopyTo (Collection to)
		{
			foreach (Item item in m_Items) {
				// Item.Copy returns object, which the ArrayList accepts without a cast. Items are
				// added after those already in the target.
				to.m_Items.Add (item.Copy()) ;
			}
			return to ;
		}
	
		public Collection Copy ()
		{
			Collection copy = new Collection () ;
			return CopyTo (copy) ;
		}
	
		public void Clear ()
		{
			m_Items.Clear () ;
		}
		
		public Enumerator GetEnumerator()
		{
			return new Enumerator (this) ;
		}

		public class Enumerator
		{
			private int nIndex ;
			private Collection m_Collection ;

			public Enumerator (Collection collection)
			{
				m_Collection = collection ;
				// Starting at -1 makes the first MoveNext land on index 0; with an empty
				// collection it returns false at once.
				nIndex = -1 ;
			}
			
			public bool MoveNext ()
			{
				nIndex++;
				return (nIndex < m_Collection.Count) ;
			}
			
			public Item Current
			{
				// Reading Current before MoveNext, or after it returned false, goes through the
				// indexer and throws ArgumentOutOfRangeException.
				get {return m_Collection [nIndex] ;}
			}
			
		}
		
	} //Collection

} // Namespace
