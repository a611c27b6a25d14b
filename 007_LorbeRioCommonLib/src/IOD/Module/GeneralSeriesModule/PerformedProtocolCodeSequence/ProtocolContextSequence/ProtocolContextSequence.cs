/*
 * Holds the items of one DICOM sequence in memory, and reads them from and writes them to the
 * library's Sequence and SQ structures. Each Item keeps one typed data element per attribute, plus
 * nested code-sequence collections, all built by Create so the fields are non-null once
 * constructed. On input, Collection.Read makes one Item per sequence entry, and Item.Read routes
 * the group 0x0040 elements by element number into those fields. On output, Collection.Write adds
 * one sequence item per Item, and Item.DoWrite emits each field only as its Mandatory setting and
 * value count allow. Copy, Validate and Dump likewise recurse from the collection into each item.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence
{
	#region Item
	/// <summary>
	/// Item class for ProtocolContextSequence sequence.
	/// </summary>
    public class Item : ItemBase
    {
		#region Attributes
		/// <summary>
		/// Built by Create with Mandatories.Req; Read fills it through SetDataElement with CS as
		/// the only type passed, and the accessors below treat Count 0 as "no value".
		/// </summary>
		private CS m_ValueType;
		public CS ValueType
		{
			get { return m_ValueType; }
		}
		/// <summary>
		/// Replaces whatever the element held with exactly one value: an element holding two values
		/// holds only the new one after this call. The other Set_ methods follow the same Empty,
		/// Count = 1, index 0 sequence.
		/// </summary>
		public void Set_ValueType(string value)
		{
			m_ValueType.Empty();
			m_ValueType.Count = 1;
			m_ValueType[0] = value;

		}
		/// <summary>
		/// Returns defaultValue instead of throwing when the element is empty; only the first value
		/// is ever returned, even when Count is greater than 1.
		/// </summary>
		public string GetFirst_ValueType(string defaultValue)
		{
			if(m_ValueType.Count == 0)
				return defaultValue;
			return m_ValueType[0];
		}
		/// <summary>
		/// Throws ApplicationException on an empty element, so call this only after a successful
		/// Read or Set_ValueType, or use the overload that takes a default.
		/// </summary>
		public string GetFirst_ValueType()
		{
			if(m_ValueType.Count == 0)
				throw new ApplicationException("ValueType is empty");

			return m_ValueType[0];
		}

		private ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
		public ConceptNameCodeSequence.Collection ConceptNameCodeSequence
		{
			get { return m_ConceptNameCodeSequence; }
		}
		/// <summary>
		/// Creates the first item only when the collection is empty, so repeated calls return the
		/// same item and never add a second one.
		/// </summary>
		public ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence() 
		{
			if(m_ConceptNameCodeSequence.Count == 0)
				m_ConceptNameCodeSequence.Append();
			return m_ConceptNameCodeSequence[0];
 		}
		/// <summary>
		/// Throws ApplicationException when no item exists, unlike GetAppend, which creates one.
		/// </summary>
		public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence() 
		{
			if(m_ConceptNameCodeSequence.Count == 0)
				throw new ApplicationException("ConceptNameCodeSequence is empty");
			return m_ConceptNameCodeSequence[0];
 		}
		public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(ConceptNameCodeSequence.Item defaultValue) 
		{
			if(m_ConceptNameCodeSequence.Count == 0)
				return defaultValue;
			return m_ConceptNameCodeSequence[0];
 		}
		private DT m_DateTime;
		public DT DateTime
		{
			get { return m_DateTime; }
		}
		/// <summary>
		/// DT, DA and TM all take DicomDateTime values, so a date-only or time-only element is set
		/// with the same value type as the full date-time.
		/// </summary>
		public void Set_DateTime(DicomDateTime value)
		{
			m_DateTime.Empty();
			m_DateTime.Count = 1;
			m_DateTime[0] = value;

		}
		public DicomDateTime GetFirst_DateTime(DicomDateTime defaultValue)
		{
			if(m_DateTime.Count == 0)
				return defaultValue;
			return m_DateTime[0];
		}
		public DicomDateTime GetFirst_DateTime()
		{
			if(m_DateTime.Count == 0)
				throw new ApplicationException("DateTime is empty");

			return m_DateTime[0];
		}

		private DA m_Date;
		public DA Date
		{
			get { return m_Date; }
		}
		public void Set_Date(DicomDateTime value)
		{
			m_Date.Empty();
			m_Date.Count = 1;
			m_Date[0] = value;

		}
		public DicomDateTime GetFirst_Date(DicomDateTime defaultValue)
		{
			if(m_Date.Count == 0)
				return defaultValue;
			return m_Date[0];
		}
		public DicomDateTime GetFirst_Date()
		{
			if(m_Date.Count == 0)
				throw new ApplicationException("Date is empty");

			return m_Date[0];
		}

		private TM m_Time;
		public TM Time
		{
			get { return m_Time; }
		}
		public void Set_Time(DicomDateTime value)
		{
			m_Time.Empty();
			m_Time.Count = 1;
			m_Time[0] = value;

		}
		public DicomDateTime GetFirst_Time(DicomDateTime defaultValue)
		{
			if(m_Time.Count == 0)
				return defaultValue;
			return m_Time[0];
		}
		public DicomDateTime GetFirst_Time()
		{
			if(m_Time.Count == 0)
				throw new ApplicationException("Time is empty");

			return m_Time[0];
		}

		private PN m_PersonName;
		public PN PersonName
		{
			get { return m_PersonName; }
		}
		/// <summary>
		/// The value is the library's PersonName type, while the element wrapper is PN; the setter
		/// stores it as the single value at index 0.
		/// </summary>
		public void Set_PersonName(PersonName value)
		{
			m_PersonName.Empty();
			m_PersonName.Count = 1;
			m_PersonName[0] = value;

		}
		public PersonName GetFirst_PersonName(PersonName defaultValue)
		{
			if(m_PersonName.Count == 0)
				return defaultValue;
			return m_PersonName[0];
		}
		public PersonName GetFirst_PersonName()
		{
			if(m_PersonName.Count == 0)
				throw new ApplicationException("PersonName is empty");

			return m_PersonName[0];
		}

		private UI m_UID;
		public UI UID
		{
			get { return m_UID; }
		}
		/// <summary>
		/// The UID is stored as a plain string; nothing here checks its format before it is
		/// written.
		/// </summary>
		public void Set_UID(string value)
		{
			m_UID.Empty();
			m_UID.Count = 1;
			m_UID[0] = value;

		}
		public string GetFirst_UID(string defaultValue)
		{
			if(m_UID.Count == 0)
				return defaultValue;
			return m_UID[0];
		}
		public string GetFirst_UID()
		{
			if(m_UID.Count == 0)
				throw new ApplicationException("UID is empty");

			return m_UID[0];
		}

		private UT m_TextValue;
		public UT TextValue
		{
			get { return m_TextValue; }
		}
		public void Set_TextValue(string value)
		{
			m_TextValue.Empty();
			m_TextValue.Count = 1;
			m_TextValue[0] = value;

		}
		public string GetFirst_TextValue(string defaultValue)
		{
			if(m_TextValue.Count == 0)
				return defaultValue;
			return m_TextValue[0];
		}
		public string GetFirst_TextValue()
		{
			if(m_TextValue.Count == 0)
				throw new ApplicationException("TextValue is empty");

			return m_TextValue[0];
		}

		private ConceptCodeSequence.Collection m_ConceptCodeSequence;
		public ConceptCodeSequence.Collection ConceptCodeSequence
		{
			get { return m_ConceptCodeSequence; }
		}
		/// <summary>
		/// Uses the same create-if-empty rule as GetAppend_ConceptNameCodeSequence, returning the
		/// one first item.
		/// </summary>
		public ConceptCodeSequence.Item GetAppend_ConceptCodeSequence() 
		{
			if(m_ConceptCodeSequence.Count == 0)
				m_ConceptCodeSequence.Append();
			return m_ConceptCodeSequence[0];
 		}
		public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence() 
		{
			if(m_ConceptCodeSequence.Count == 0)
				throw new ApplicationException("ConceptCodeSequence is empty");
			return m_ConceptCodeSequence[0];
 		}
		public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(ConceptCodeSequence.Item defaultValue) 
		{
			if(m_ConceptCodeSequence.Count == 0)
				return defaultValue;
			return m_ConceptCodeSequence[0];
 		}
		private DS m_NumericValue;
		public DS NumericValue
		{
			get { return m_NumericValue; }
		}
		/// <summary>
		/// The numeric value is kept and returned as a string, so callers format and parse it
		/// themselves.
		/// </summary>
		public void Set_NumericValue(string value)
		{
			m_NumericValue.Empty();
			m_NumericValue.Count = 1;
			m_NumericValue[0] = value;

		}
		public string GetFirst_NumericValue(string defaultValue)
		{
			if(m_NumericValue.Count == 0)
				return defaultValue;
			return m_NumericValue[0];
		}
		public string GetFirst_NumericValue()
		{
			if(m_NumericValue.Count == 0)
				throw new ApplicationException("NumericValue is empty");

			return m_NumericValue[0];
		}

		private MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
		public MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
		{
			get { return m_MeasurementUnitsCodeSequence; }
		}
		/// <summary>
		/// Returns the first units item, creating it when the collection is empty; later calls
		/// return that same item.
		/// </summary>
		public MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence() 
		{
			if(m_MeasurementUnitsCodeSequence.Count == 0)
				m_MeasurementUnitsCodeSequence.Append();
			return m_MeasurementUnitsCodeSequence[0];
 		}
		public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence() 
		{
			if(m_MeasurementUnitsCodeSequence.Count == 0)
				throw new ApplicationException("MeasurementUnitsCodeSequence is empty");
			return m_MeasurementUnitsCodeSequence[0];
 		}
		public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(MeasurementUnitsCodeSequence.Item defaultValue) 
		{
			if(m_MeasurementUnitsCodeSequence.Count == 0)
				return defaultValue;
			return m_MeasurementUnitsCodeSequence[0];
 		}
		private ContentItemModifierSequence.Collection m_ContentItemModifierSequence;
		public ContentItemModifierSequence.Collection ContentItemModifierSequence
		{
			get { return m_ContentItemModifierSequence; }
		}
		/// <summary>
		/// Returns the first modifier item, creating it when none exists.
		/// </summary>
		public ContentItemModifierSequence.Item GetAppend_ContentItemModifierSequence() 
		{
			if(m_ContentItemModifierSequence.Count == 0)
				m_ContentItemModifierSequence.Append();
			return m_ContentItemModifierSequence[0];
 		}
		public ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence() 
		{
			if(m_ContentItemModifierSequence.Count == 0)
				throw new ApplicationException("ContentItemModifierSequence is empty");
			return m_ContentItemModifierSequence[0];
 		}
		public ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence(ContentItemModifierSequence.Item defaultValue) 
		{
			if(m_ContentItemModifierSequence.Count == 0)
				return defaultValue;
			return m_ContentItemModifierSequence[0];
 		}
		#endregion
		#region Constructor / Create
		/// <summary>
		/// Constructing an Item runs Create, so every accessor can be used straight away without
		/// null checks.
		/// </summary>
		public Item()
        {
            Create();
        }

        private void Create()
        {
			// Only ValueType is marked Req; the other single-value elements are Optional. The
			// nested collections get no Mandatory value here, so their own defaults decide whether
			// DoWrite emits them.
			m_ValueType = new CS((DicomTag)0x0040A040);
			m_ValueType.Mandatory = Mandatories.Req;
			m_ConceptNameCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection();
			m_DateTime = new DT((DicomTag)0x0040A120);
			m_DateTime.Mandatory = Mandatories.Optional;
			m_Date = new DA((DicomTag)0x0040A121);
			m_Date.Mandatory = Mandatories.Optional;
			m_Time = new TM((DicomTag)0x0040A122);
			m_Time.Mandatory = Mandatories.Optional;
			m_PersonName = new PN((DicomTag)0x0040A123);
			m_PersonName.Mandatory = Mandatories.Optional;
			m_UID = new UI((DicomTag)0x0040A124);
			m_UID.Mandatory = Mandatories.Optional;
			m_TextValue = new UT((DicomTag)0x0040A160);
			m_TextValue.Mandatory = Mandatories.Optional;
			m_ConceptCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection();
			m_NumericValue = new DS((DicomTag)0x0040A30A);
			m_NumericValue.Mandatory = Mandatories.Optional;
			m_MeasurementUnitsCodeSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection();
			m_ContentItemModifierSequence = new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection();
            
        }
        #endregion
        #region Write
		/// <summary>
		/// Write(DataElement.SQ outputSq)
		/// </summary>
		/// <param name="outputSq"></param>
		public void Write(DataElement.SQ outputSq)
		{
			// AddItem opens a new item in the output SQ, and DoWrite then fills it, so each call
			// appends one entry rather than replacing an existing one.
			Sequence sq = outputSq.AddItem();
			DoWrite(sq);
		}
        #endregion
		#region Dump

		public string Dump(string margin)
		{
			return "Unimplemented";
		}
        #endregion
		#region Copy
		/// <summary>
		/// Copy this object, overwriting the TO variable object
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Overwrites all twelve fields of the target with copies, so the target afterwards
			// shares no field objects with this item. Anything the target held before is
			// discarded.
			to.m_ValueType = (CS)m_ValueType.Copy();
			to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
			to.m_DateTime = (DT)m_DateTime.Copy();
			to.m_Date = (DA)m_Date.Copy();
			to.m_Time = (TM)m_Time.Copy();
			to.m_PersonName = (PN)m_PersonName.Copy();
			to.m_UID = (UI)m_UID.Copy();
			to.m_TextValue = (UT)m_TextValue.Copy();
			to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
			to.m_NumericValue = (DS)m_NumericValue.Copy();
			to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
			to.m_ContentItemModifierSequence = m_ContentItemModifierSequence.Copy();
			return to;
		}
		/// <summary>
		/// Copy this object, returning a copy
		/// </summary>
		public object Copy() { return (object)CopyTo(new Item()); }
        #endregion
        #region DoWrite
		/// <summary>
		/// DoWrite - write the Sequence Item elements
		/// </summary>
		public void DoWrite(Sequence outputMsg)
        {
			// Each field follows the same rule: DontSend suppresses it; otherwise it is written if
			// it has values, or if it is ReqEmpty even when empty. For example, an empty ValueType
			// marked Req is skipped, and only ReqEmpty forces an empty element out.
			if(m_ValueType.Mandatory != Mandatories.DontSend)
				if(m_ValueType.Mandatory == Mandatories.ReqEmpty || m_ValueType.Count > 0) outputMsg.Add((DataElementBase) m_ValueType, Sequence.DupFlag.Replace);
			// Nested collections write themselves through their own Write(Sequence), which wraps
			// their items in a sequence element.
			if(m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
				if(m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0) m_ConceptNameCodeSequence.Write(outputMsg);
			if(m_DateTime.Mandatory != Mandatories.DontSend)
				if(m_DateTime.Mandatory == Mandatories.ReqEmpty || m_DateTime.Count > 0) outputMsg.Add((DataElementBase) m_DateTime, Sequence.DupFlag.Replace);
			if(m_Date.Mandatory != Mandatories.DontSend)
				if(m_Date.Mandatory == Mandatories.ReqEmpty || m_Date.Count > 0) outputMsg.Add((DataElementBase) m_Date, Sequence.DupFlag.Replace);
			if(m_Time.Mandatory != Mandatories.DontSend)
				if(m_Time.Mandatory == Mandatories.ReqEmpty || m_Time.Count > 0) outputMsg.Add((DataElementBase) m_Time, Sequence.DupFlag.Replace);
			if(m_PersonName.Mandatory != Mandatories.DontSend)
				if(m_PersonName.Mandatory == Mandatories.ReqEmpty || m_PersonName.Count > 0) outputMsg.Add((DataElementBase) m_PersonName, Sequence.DupFlag.Replace);
			if(m_UID.Mandatory != Mandatories.DontSend)
				if(m_UID.Mandatory == Mandatories.ReqEmpty || m_UID.Count > 0) outputMsg.Add((DataElementBase) m_UID, Sequence.DupFlag.Replace);
			if(m_TextValue.Mandatory != Mandatories.DontSend)
				if(m_TextValue.Mandatory == Mandatories.ReqEmpty || m_TextValue.Count > 0) outputMsg.Add((DataElementBase) m_TextValue, Sequence.DupFlag.Replace);
			if(m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
				if(m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0) m_ConceptCodeSequence.Write(outputMsg);
			if(m_NumericValue.Mandatory != Mandatories.DontSend)
				if(m_NumericValue.Mandatory == Mandatories.ReqEmpty || m_NumericValue.Count > 0) outputMsg.Add((DataElementBase) m_NumericValue, Sequence.DupFlag.Replace);
			if(m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
				if(m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0) m_MeasurementUnitsCodeSequence.Write(outputMsg);
			if(m_ContentItemModifierSequence.Mandatory != Mandatories.DontSend)
				if(m_ContentItemModifierSequence.Mandatory == Mandatories.ReqEmpty || m_ContentItemModifierSequence.Count > 0) m_ContentItemModifierSequence.Write(outputMsg);
        }
#endregion
        #region Read
        /// <summary>
        /// The caller has already selected group 0x0040, so only the element number is switched on.
        /// Elements with any other number fall through and are ignored.
        /// </summary>
        private void ReadGroup0040(Group group)
        {
			foreach(DataElementBase dataElement in group)
			{
				ushort element = dataElement.Tag.Element;
				switch(element)
				{
						case 0xa040 : // Group 0x0040 Element 0xa040 - Value Type
							// The Type array lists the accepted element classes for
							// SetDataElement, and the field is passed by ref so that the call can
							// replace it.
							SetDataElement(ref m_ValueType, dataElement, new System.Type[] {typeof(CS)});
							break;
						case 0xa043 : // Group 0x0040 Element 0xa043 - Concept Name Code Sequence
							// A sequence attribute that did not arrive as an SQ is skipped
							// silently, which leaves the collection unchanged.
							if(dataElement is SQ)
								m_ConceptNameCodeSequence.Read((SQ)dataElement);
							break;
						case 0xa120 : // Group 0x0040 Element 0xa120 - DateTime
							SetDataElement(ref m_DateTime, dataElement, new System.Type[] {typeof(DT)});
							break;
						case 0xa121 : // Group 0x0040 Element 0xa121 - Date
							SetDataElement(ref m_Date, dataElement, new System.Type[] {typeof(DA)});
							break;
						case 0xa122 : // Group 0x0040 Element 0xa122 - Time
							SetDataElement(ref m_Time, dataElement, new System.Type[] {typeof(TM)});
							break;
						case 0xa123 : // Group 0x0040 Element 0xa123 - Person Name
							SetDataElement(ref m_PersonName, dataElement, new System.Type[] {typeof(PN)});
							break;
						case 0xa124 : // Group 0x0040 Element 0xa124 - UID
							SetDataElement(ref m_UID, dataElement, new System.Type[] {typeof(UI)});
							break;
						case 0xa160 : // Group 0x0040 Element 0xa160 - Text Value
							SetDataElement(ref m_TextValue, dataElement, new System.Type[] {typeof(UT)});
							break;
						case 0xa168 : // Group 0x0040 Element 0xa168 - Concept Code Sequence
							if(dataElement is SQ)
								m_ConceptCodeSequence.Read((SQ)dataElement);
							break;
						case 0xa30a : // Group 0x0040 Element 0xa30a - Numeric Value
							SetDataElement(ref m_NumericValue, dataElement, new System.Type[] {typeof(DS)});
							break;
						case 0x08ea : // Group 0x0040 Element 0x08ea - Measurement Units Code Sequence
							if(dataElement is SQ)
								m_MeasurementUnitsCodeSequence.Read((SQ)dataElement);
							break;
						case 0x0441 : // Group 0x0040 Element 0x0441 - Content Item Modifier Sequence
							if(dataElement is SQ)
								m_ContentItemModifierSequence.Read((SQ)dataElement);
							break;
				}
			}
        }
        /// <summary>
        /// Read
        /// </summary>
		/// <param name="inputMsg">Sequence <paramref name="inputMsg"/></param>
		public void Read(Sequence inputMsg)
        {
			// Only group 0x0040 is processed and every other group is ignored. Fields whose
			// elements are absent keep their current values, which for a new Item are the ones
			// from Create.
			foreach(Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch(groupNumber)
				{
					case 0x0040 : 
						ReadGroup0040(group);
						break;
				}
			}
        }
        #endregion
        #region Validate
        /// <summary>
        /// Validate
        /// </summary>
        public void Validate()
        {
			// Single-value elements check their value counts, while nested collections validate
			// each of their items in turn.
			m_ValueType.ValidateCount();
			m_ConceptNameCodeSequence.Validate();
			m_DateTime.ValidateCount();
			m_Date.ValidateCount();
			m_Time.ValidateCount();
			m_PersonName.ValidateCount();
			m_UID.ValidateCount();
			m_TextValue.ValidateCount();
			m_ConceptCodeSequence.Validate();
			m_NumericValue.ValidateCount();
			m_MeasurementUnitsCodeSequence.Validate();
			m_ContentItemModifierSequence.Validate();
        }
        #endregion
    }
	#endregion 

	#region Collection
	/// <summary>
	///  Collection to hold an arraylist of Items to manipulate the ProtocolContextSequence sequence
	/// </summary>
    public class Collection
    {
        #region Properties
		/// <summary>
		/// The list is untyped, so the indexer casts on read; Append and the indexer setter only
		/// ever store Item instances.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		public Item this[int index]
		{
			get
			{
				// Any index outside 0 to Count - 1 raises ArgumentOutOfRangeException with the
				// index in the message; the setter applies the same check, so it cannot grow the
				// list.
				if( (index < 0) || (index >= m_Items.Count) )
				{
					string msg = string.Format("Sequence ProtocolContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}

			set
			{
				if( (index < 0) || (index >= m_Items.Count) )
				{
					string msg = string.Format("Sequence ProtocolContextSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}

		}
		/// <summary>
		/// Starts as Unspecified. A containing item's DoWrite reads this value to decide whether an
		/// empty collection is written.
		/// </summary>
		private Mandatories	m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}
        #endregion
        #region Methods

        #region Append
        /// <summary>
        /// Append()
        /// </summary>
		/// <returns>Item <b>Item</b></returns>
        public Item Append()
        {
			// Creates a fresh Item, with every field built by its constructor, and appends it at
			// the end.
			Item newItem = new Item();
			return Append(newItem);
       }
        /// <summary>
        /// Append(Item value)
        /// </summary>
		/// <param name="value">Item <paramref name="value"/></param>
		/// <returns>Item <b>Item</b></returns>
        public Item Append(Item value)
        {
			// Stores the reference itself rather than a copy, so later changes made through value
			// show up in this collection.
			m_Items.Add(value);
			return value;
       }
        #endregion
        #region Count
        /// <summary>
        /// Count - it is the number of items in the ProtocolContextSequence collection.
        /// </summary>
        public int Count
		{
			get {return m_Items.Count;}
		}
        #endregion
        #region Dump
        /// <summary>
        /// Writes a header line and then one numbered line per item, starting at Item 0, followed
        /// by that item's Dump text indented by four extra spaces.
        /// </summary>
        public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "ProtocolContextSequence\r\n");
				int nItem = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  " + "Item " + nItem.ToString() + "\r\n");
					nItem++;
					sb.Append(margin + "  " +item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception e)
			{
				// Any exception is logged only when the subsystem's Error level is enabled, and is
				// then replaced by a marker string, so Dump never throws to its caller.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
        #endregion
        #region Validate
        /// <summary>
        /// Validate - validates structure of ProtocolContextSequence collection.
        /// </summary>
        public void Validate()
        {
            // The size is read once before the loop, so items appended while validating are not
            // visited.
            int size = m_Items.Count;
            for (int i = 0; i < size; ++i)
            {
                this[i].Validate();
            }
        }
 #endregion
       #region Read / Write
        /// <summary>
        /// Read
        /// </summary>
		/// <param name="inputSq">SQ <paramref name="inputSq"/></param>
        public void Read(SQ inputSq)
        {
            // Appends items and does not clear first, so reading two SQs into the same collection
            // keeps the items from both.
            Item newItem;
			foreach(Sequence item in inputSq)
			{
				newItem = new Item();
				newItem.Read(item);
				m_Items.Add(newItem);
			}
        }
        /// <summary>
        /// Write(SQ outputSq)
        /// </summary>
		/// <param name="outputSq">SQ <paramref name="outputSq"/></param>
        public void Write(SQ outputSq)
        {
			// Each Item adds its own entry to outputSq, in list order, so the written order
			// matches the Append and Read order.
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
        }
 		/// <summary>
		/// Write(Sequence outputMsg)
		/// </summary>
		/// <param name="outputMsg"></param>
		public void Write(Sequence outputMsg)
		{
			// Builds a new SQ under a fixed tag, fills it with every item, and then adds it to the
			// message with the Replace duplicate flag.
			SQ sq = new SQ((DicomTag)0x00400440);
			Write(sq);
			outputMsg.Add((DataElementBase) sq, Sequence.DupFlag.Replace);
		}
        #endregion
		#region Copy
		/// <summary>
		/// Copy this object, overwriting the TO variable object
		/// </summary>
		/// <param name="to"></param>
		/// <returns></returns>
		public Collection CopyTo(Collection to)
		{
			// Appends copies to the target without clearing it: a target holding 2 items ends up
			// with 5 after copying a 3-item collection.
			foreach(Item item in m_Items)
			{
				to.m_Items.Add(item.Copy());
			}

			return to;
		}
		/// <summary>
		/// Copy this object, returning a copy
		/// </summary>
		/// <returns></returns>
		public Collection Copy() { return CopyTo(new Collection());}
		#endregion
		#region Clear
		/// <summary>
		///  Clear - clear the collection
		/// </summary>
		public void Clear()
		{
			// Removes only the item references. Items obtained earlier stay usable by whoever
			// still holds them.
			m_Items.Clear();
		}
        #endregion
		#region Enumerator
		/// <summary>
		/// Supplies the MoveNext and Current pair that C# foreach needs, so foreach over a
		/// Collection yields typed Item values without casts.
		/// </summary>
		public class Enumerator
		{
			private int				nIndex;
			private Collection		m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so MoveNext must be called before Current. Reading
				// Current at -1 fails through the indexer's range check.
				nIndex		 = -1;
			}
			/// <summary>
			/// MoveNext() - move to next enumeration
			/// </summary>
			/// <returns>bool <b>bool</b></returns>
			public bool MoveNext()
			{
				// Compares against the live Count on each step, so items appended during
				// enumeration are also visited.
				nIndex++;
				return nIndex < m_Collection.Count;
			}
			/// <summary>
			/// Current() - return current enumeration
			/// </summary>
			/// <returns>Item <b>Item</b></returns>
			public Item Current
			{
				get
				{
					// Goes through the range-checked indexer, so reading Current after MoveNext
					// has returned false throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
		/// <summary>
		/// GetEnumerator() - get an enumeration of the collection
		/// </summary>
		/// <returns></returns>
		public Enumerator GetEnumerator()
		{
			// Each call returns a new enumerator positioned before the first item, so separate
			// loops do not share a position.
			return new Enumerator(this);
		}

        #endregion
        #endregion
    }
	#endregion 
}
