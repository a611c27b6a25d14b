using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD;
using Dicom = LorbeRio.Common.Lib.DataElement;
using ParentClass = LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence;
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence
{
	/*
	<summary>
	<para>Class <see cref="Item" /> implements an item for a sequence attribute.</para>
	<para>Description of content reference</para>
	<list type="unorderedlist">
		<item><term><see cref="ValueType" /></term><description>(0040,A040) VR=CS VM=1 Mandatory= </description></item>
		<item><term><see cref="ConceptNameCodeSequence" /></term><description>(0040,A043) VR=SQ VM=1 ONE </description></item>
		<item><term><see cref="DateTime" /></term><description>(0040,A120) VR=DT VM=1 U  </description></item>
		<item><term><see cref="Date" /></term><description>(0040,A121) VR=DA VM=1 U  </description></item>
		<item><term><see cref="Time" /></term><description>(0040,A122) VR=TM VM=1 U  </description></item>
		<item><term><see cref="PersonName" /></term><description>(0040,A123) VR=PN VM=1 U  </description></item>
		<item><term><see cref="UID" /></term><description>(0040,A124) VR=UI VM=1 U  </description></item>
		<item><term><see cref="TextValue" /></term><description>(0040,A160) VR=UT VM=1 U  </description></item>
		<item><term><see cref="ConceptCodeSequence" /></term><description>(0040,A168) VR=SQ VM=1 U  </description></item>
		<item><term><see cref="NumericValue" /></term><description>(0040,A30A) VR=DS VM=1-n U  </description></item>
		<item><term><see cref="MeasurementUnitsCodeSequence" /></term><description>(0040,08EA) VR=SQ VM=1 U  </description></item>
		<item><term><see cref="ContentItemModifierSequence" /></term><description>(0040,0441) VR=SQ VM=1 U  </description></item>
	</list>
	</summary>
	*/
	public class Item : ItemBase
	{
		//BEGIN Data attribute field declarations
		/// <summary>
		/// <para>Attribute (0040,A040)</para>
		/// </summary>
		private Dicom.CS m_ValueType;
		/// <summary>
		/// <para>Sequence (0040,A043)</para>
		/// </summary>
		private ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
		/// <summary>
		/// <para>Attribute (0040,A120)</para>
		/// </summary>
		private Dicom.DT m_DateTime;
		/// <summary>
		/// <para>Attribute (0040,A121)</para>
		/// </summary>
		private Dicom.DA m_Date;
		/// <summary>
		/// <para>Attribute (0040,A122)</para>
		/// </summary>
		private Dicom.TM m_Time;
		/// <summary>
		/// <para>Attribute (0040,A123)</para>
		/// </summary>
		private Dicom.PN m_PersonName;
		/// <summary>
		/// <para>Attribute (0040,A124)</para>
		/// </summary>
		private Dicom.UI m_UID;
		/// <summary>
		/// <para>Attribute (0040,A160)</para>
		/// </summary>
		private Dicom.UT m_TextValue;
		/// <summary>
		/// <para>Sequence (0040,A168)</para>
		/// </summary>
		private ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;
		/// <summary>
		/// <para>Attribute (0040,A30A)</para>
		/// </summary>
		private Dicom.DS m_NumericValue;
		/// <summary>
		/// <para>Sequence (0040,08EA)</para>
		/// </summary>
		private ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
		/// <summary>
		/// <para>Sequence (0040,0441)</para>
		/// </summary>
		private ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection m_ContentItemModifierSequence;
		//END Data attribute field declarations

		//BEGIN Accessor methods for Attributes and Sequences.
		/// <summary>
		/// <para><em>ValueType</em> is Attribute (0040,A040) with Mandatory attribute GENERAL.</para>
		/// </summary>
		public Dicom.CS ValueType {get {return m_ValueType;}}
		public void Set_ValueType(string value)
		{
			// Empty clears any existing values before Count is set to 1. This way a set always
			// leaves exactly one value, even when the element held several values before.
			m_ValueType.Empty();
			m_ValueType.Count = 1;
			m_ValueType[0] = value;
		}
		public string GetFirst_ValueType(string defaultValue)
		{
			// This overload returns defaultValue when the element is empty. The overload without
			// an argument throws ApplicationException instead, so a caller picks one or the other
			// depending on whether absence is allowed.
			if (m_ValueType.Count == 0)
				return defaultValue;
			return m_ValueType[0];
		}
		public string GetFirst_ValueType()
		{
			if (m_ValueType.Count == 0)
				throw new ApplicationException("ValueType is empty");
			return m_ValueType[0];
		}
		/// <summary>
		/// <para><em>ConceptNameCodeSequence</em> is Sequence (0040,A043) with Mandatory attribute ONE.</para>
		/// </summary>
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence {get {return m_ConceptNameCodeSequence;}}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
		{
			// The first item is created on demand when the sequence is empty. Repeated calls
			// return that same first item and never append a second one.
			if (m_ConceptNameCodeSequence.Count == 0)
				m_ConceptNameCodeSequence.Append();
			return m_ConceptNameCodeSequence[0];
		}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
		{
			if (m_ConceptNameCodeSequence.Count == 0)
				throw new ApplicationException("ConceptNameCodeSequence is empty");
			return m_ConceptNameCodeSequence[0];
		}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item defaultValue)
		{
			if (m_ConceptNameCodeSequence.Count == 0)
				return defaultValue;
			return m_ConceptNameCodeSequence[0];
		}
		/// <summary>
		/// <para><em>DateTime</em> is Attribute (0040,A120) with Mandatory attribute U.</para>
		/// </summary>
		public Dicom.DT DateTime {get {return m_DateTime;}}
		/// <summary>
		/// Date, Time and DateTime all take and return a DicomDateTime value. Each one is stored in
		/// its own element with its own VR, and the three are not linked to each other.
		/// </summary>
		public void Set_DateTime(Dicom.DicomDateTime value)
		{
			m_DateTime.Empty();
			m_DateTime.Count = 1;
			m_DateTime[0] = value;
		}
		public Dicom.DicomDateTime GetFirst_DateTime(Dicom.DicomDateTime defaultValue)
		{
			if (m_DateTime.Count == 0)
				return defaultValue;
			return m_DateTime[0];
		}
		public Dicom.DicomDateTime GetFirst_DateTime()
		{
			if (m_DateTime.Count == 0)
				throw new ApplicationException("DateTime is empty");
			return m_DateTime[0];
		}
		/// <summary>
		/// <para><em>Date</em> is Attribute (0040,A121) with Mandatory attribute U.</para>
		/// </summary>
		public Dicom.DA Date {get {return m_Date;}}
		public void Set_Date(Dicom.DicomDateTime value)
		{
			m_Date.Empty();
			m_Date.Count = 1;
			m_Date[0] = value;
		}
		public Dicom.DicomDateTime GetFirst_Date(Dicom.DicomDateTime defaultValue)
		{
			if (m_Date.Count == 0)
				return defaultValue;
			return m_Date[0];
		}
		public Dicom.DicomDateTime GetFirst_Date()
		{
			if (m_Date.Count == 0)
				throw new ApplicationException("Date is empty");
			return m_Date[0];
		}
		/// <summary>
		/// <para><em>Time</em> is Attribute (0040,A122) with Mandatory attribute U.</para>
		/// </summary>
		public Dicom.TM Time {get {return m_Time;}}
		public void Set_Time(Dicom.DicomDateTime value)
		{
			m_Time.Empty();
			m_Time.Count = 1;
			m_Time[0] = value;
		}
		public Dicom.DicomDateTime GetFirst_Time(Dicom.DicomDateTime defaultValue)
		{
			if (m_Time.Count == 0)
				return defaultValue;
			return m_Time[0];
		}
		public Dicom.DicomDateTime GetFirst_Time()
		{
			if (m_Time.Count == 0)
				throw new ApplicationException("Time is empty");
			return m_Time[0];
		}
		/// <summary>
		/// <para><em>PersonName</em> is Attribute (0040,A123) with Mandatory attribute U.</para>
		/// </summary>
		public Dicom.PN PersonName {get {return m_PersonName;}}
		public void Set_PersonName(Dicom.PersonName value)
		{
			m_PersonName.Empty();
			m_PersonName.Count = 1;
			m_PersonName[0] = value;
		}
		public Dicom.PersonName GetFirst_PersonName(Dicom.PersonName defaultValue)
		{
			if (m_PersonName.Count == 0)
				return defaultValue;
			return m_PersonName[0];
		}
		public Dicom.PersonName GetFirst_PersonName()
		{
			if (m_PersonName.Count == 0)
				throw new ApplicationException("PersonName is empty");
			return m_PersonName[0];
		}
		/// <summary>
		/// <para><em>UID</em> is Attribute (0040,A124) with Mandatory attribute U.</para>
		/// </summary>
		public Dicom.UI UID {get {return m_UID;}}
		public void Set_UID(string value)
		{
			m_UID.Empty();
			m_UID.Count = 1;
			m_UID[0] = value;
		}
		public string GetFirst_UID(string defaultValue)
		{
			if (m_UID.Count == 0)
				return defaultValue;
			return m_UID[0];
		}
		public string GetFirst_UID()
		{
			if (m_UID.Count == 0)
				throw new ApplicationException("UID is empty");
			return m_UID[0];
		}
		/// <summary>
		/// <para><em>TextValue</em> is Attribute (0040,A160) with Mandatory attribute U.</para>
		/// </summary>
		public Dicom.UT TextValue {get {return m_TextValue;}}
		public void Set_TextValue(string value)
		{
			m_TextValue.Empty();
			m_TextValue.Count = 1;
			m_TextValue[0] = value;
		}
		public string GetFirst_TextValue(string defaultValue)
		{
			if (m_TextValue.Count == 0)
				return defaultValue;
			return m_TextValue[0];
		}
		public string GetFirst_TextValue()
		{
			if (m_TextValue.Count == 0)
				throw new ApplicationException("TextValue is empty");
			return m_TextValue[0];
		}
		/// <summary>
		/// <para><em>ConceptCodeSequence</em> is Sequence (0040,A168) with Mandatory attribute U.</para>
		/// </summary>
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection ConceptCodeSequence {get {return m_ConceptCodeSequence;}}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
		{
			if (m_ConceptCodeSequence.Count == 0)
				m_ConceptCodeSequence.Append();
			return m_ConceptCodeSequence[0];
		}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
		{
			if (m_ConceptCodeSequence.Count == 0)
				throw new ApplicationException("ConceptCodeSequence is empty");
			return m_ConceptCodeSequence[0];
		}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Item defaultValue)
		{
			if (m_ConceptCodeSequence.Count == 0)
				return defaultValue;
			return m_ConceptCodeSequence[0];
		}
		/// <summary>
		/// <para><em>NumericValue</em> is Attribute (0040,A30A) with Mandatory attribute U.</para>
		/// </summary>
		public Dicom.DS NumericValue {get {return m_NumericValue;}}
		/// <summary>
		/// NumericValue allows VM 1-n, but this setter always reduces it to a single value. To
		/// store several values, use the NumericValue element directly.
		/// </summary>
		public void Set_NumericValue(string value)
		{
			m_NumericValue.Empty();
			m_NumericValue.Count = 1;
			m_NumericValue[0] = value;
		}
		public string GetFirst_NumericValue(string defaultValue)
		{
			if (m_NumericValue.Count == 0)
				return defaultValue;
			return m_NumericValue[0];
		}
		public string GetFirst_NumericValue()
		{
			if (m_NumericValue.Count == 0)
				throw new ApplicationException("NumericValue is empty");
			return m_NumericValue[0];
		}
		/// <summary>
		/// <para><em>MeasurementUnitsCodeSequence</em> is Sequence (0040,08EA) with Mandatory attribute U.</para>
		/// </summary>
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence {get {return m_MeasurementUnitsCodeSequence;}}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0)
				m_MeasurementUnitsCodeSequence.Append();
			return m_MeasurementUnitsCodeSequence[0];
		}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0)
				throw new ApplicationException("MeasurementUnitsCodeSequence is empty");
			return m_MeasurementUnitsCodeSequence[0];
		}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Item defaultValue)
		{
			if (m_MeasurementUnitsCodeSequence.Count == 0)
				return defaultValue;
			return m_MeasurementUnitsCodeSequence[0];
		}
		/// <summary>
		/// <para><em>ContentItemModifierSequence</em> is Sequence (0040,0441) with Mandatory attribute U.</para>
		/// </summary>
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection ContentItemModifierSequence {get {return m_ContentItemModifierSequence;}}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetAppend_ContentItemModifierSequence()
		{
			if (m_ContentItemModifierSequence.Count == 0)
				m_ContentItemModifierSequence.Append();
			return m_ContentItemModifierSequence[0];
		}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence()
		{
			if (m_ContentItemModifierSequence.Count == 0)
				throw new ApplicationException("ContentItemModifierSequence is empty");
			return m_ContentItemModifierSequence[0];
		}
		public ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence(ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Item defaultValue)
		{
			if (m_ContentItemModifierSequence.Count == 0)
				return defaultValue;
			return m_ContentItemModifierSequence[0];
		}
		//END Accessor methods for Attributes and Sequences

		/// <summary>
		/// <para>Constructor for a sequence item.</para>
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// <para>Create the data fields for attributes and sequences and set the mandatory attribute field.</para>
		/// </summary>
		private void Create()
		{
			// Each element is built with its full group and element tag, for example 0x0040a040 is
			// group 0040 and element A040. These tags have to match the cases in ReadGroup0040 for
			// a written item to be read back into the same fields.
			m_ValueType = new Dicom.CS(0x0040a040);
			// ValueType is the only element given GENERAL. All other attributes are given U, and
			// the sequences keep whatever default their collection has.
			m_ValueType.Mandatory = Dicom.Mandatories.Req;
			m_ConceptNameCodeSequence = new ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection();
			m_DateTime = new Dicom.DT(0x0040a120);
			m_DateTime.Mandatory = Dicom.Mandatories.Optional;
			m_Date = new Dicom.DA(0x0040a121);
			m_Date.Mandatory = Dicom.Mandatories.Optional;
			m_Time = new Dicom.TM(0x0040a122);
			m_Time.Mandatory = Dicom.Mandatories.Optional;
			m_PersonName = new Dicom.PN(0x0040a123);
			m_PersonName.Mandatory = Dicom.Mandatories.Optional;
			m_UID = new Dicom.UI(0x0040a124);
			m_UID.Mandatory = Dicom.Mandatories.Optional;
			m_TextValue = new Dicom.UT(0x0040a160);
			m_TextValue.Mandatory = Dicom.Mandatories.Optional;
			m_ConceptCodeSequence = new ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence.Collection();
			m_NumericValue = new Dicom.DS(0x0040a30a);
			m_NumericValue.Mandatory = Dicom.Mandatories.Optional;
			m_MeasurementUnitsCodeSequence = new ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence.Collection();
			m_ContentItemModifierSequence = new ParentClass.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.Collection();
		}
		/// <summary>
		/// <para>Writes a new item to <see cref="Dicom.SQ"></see>.</para>
		/// </summary>
		public void Write(Dicom.SQ outputSq)
		{
			// AddItem appends a new empty item to the SQ, and DoWrite then fills it. Calling Write
			// twice therefore adds two separate items, not one replaced item.
			Dicom.Sequence seq = outputSq.AddItem();
			DoWrite(seq);
		}
		/// <summary>
		/// <para>Returns a description of the instance.</para>
		/// <param name="margin">margin</param>
		/// <returns>A description of the instance.</returns>
		/// </summary>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// <para>Copies this instance to object <paramref name="to" />.</para>
		/// <param name="to">Object to which to copy instance</param>
		/// </summary>
		public Item CopyTo(Item to)
		{
			// Each field is replaced with a copy of this instance's element or collection, so the
			// target object ends up holding only this item's values. Nothing previously stored in
			// to is merged with them.
			to.m_ValueType = (Dicom.CS)m_ValueType.Copy();
			// The sequence collections copy themselves through their own Copy method. Their return
			// type needs no cast, unlike the element copies, which return a base type and are cast
			// back to the concrete VR class.
			to.m_ConceptNameCodeSequence = m_ConceptNameCodeSequence.Copy();
			to.m_DateTime = (Dicom.DT)m_DateTime.Copy();
			to.m_Date = (Dicom.DA)m_Date.Copy();
			to.m_Time = (Dicom.TM)m_Time.Copy();
			to.m_PersonName = (Dicom.PN)m_PersonName.Copy();
			to.m_UID = (Dicom.UI)m_UID.Copy();
			to.m_TextValue = (Dicom.UT)m_TextValue.Copy();
			to.m_ConceptCodeSequence = m_ConceptCodeSequence.Copy();
			to.m_NumericValue = (Dicom.DS)m_NumericValue.Copy();
			to.m_MeasurementUnitsCodeSequence = m_MeasurementUnitsCodeSequence.Copy();
			to.m_ContentItemModifierSequence = m_ContentItemModifierSequence.Copy();
			return to;
		}
		/// <summary>
		/// <para>Copy this instance creating a new object.</para>
		/// <returns>Copy of the instance.</returns>
		/// </summary>
		public object Copy()
		{
			// A new Item already holds fresh empty fields from Create. CopyTo then overwrites
			// every one of them, so no field of the copy is shared with this instance's field
			// objects.
			return CopyTo(new Item());
		}
		/// <summary>Format this instance for output in DICOM transfer syntax (to <see cref="DataElement.Sequence"/>)</summary>
		/// <param name="outputMsg">DICOM <see cref="DataElement.Sequence"/> into which to format output data</param>
		public void DoWrite(Dicom.Sequence outputMsg)
		{
			// An element is written only when its Mandatory flag is not O and either the flag is
			// ONE or it holds at least one value. A ONE element is written even when empty, so the
			// item always carries it. An empty element with any other flag, GENERAL and U
			// included, is left out. ValueType is set to GENERAL in Create, so it is written only
			// once a value is set.
			if (m_ValueType.Mandatory != Dicom.Mandatories.DontSend && (m_ValueType.Mandatory == Dicom.Mandatories.ReqEmpty || m_ValueType.Count > 0))
				outputMsg.Add(m_ValueType);
			// The sequence collections are never given a Mandatory flag here, so whether an empty
			// ConceptNameCodeSequence is written depends on the collection's own default flag.
			// Sequences write themselves into outputMsg, while plain attributes are added to it
			// directly.
			if (m_ConceptNameCodeSequence.Mandatory != Dicom.Mandatories.DontSend && (m_ConceptNameCodeSequence.Mandatory == Dicom.Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0))
				m_ConceptNameCodeSequence.Write(outputMsg);
			if (m_DateTime.Mandatory != Dicom.Mandatories.DontSend && (m_DateTime.Mandatory == Dicom.Mandatories.ReqEmpty || m_DateTime.Count > 0))
				outputMsg.Add(m_DateTime);
			if (m_Date.Mandatory != Dicom.Mandatories.DontSend && (m_Date.Mandatory == Dicom.Mandatories.ReqEmpty || m_Date.Count > 0))
				outputMsg.Add(m_Date);
			if (m_Time.Mandatory != Dicom.Mandatories.DontSend && (m_Time.Mandatory == Dicom.Mandatories.ReqEmpty || m_Time.Count > 0))
				outputMsg.Add(m_Time);
			if (m_PersonName.Mandatory != Dicom.Mandatories.DontSend && (m_PersonName.Mandatory == Dicom.Mandatories.ReqEmpty || m_PersonName.Count > 0))
				outputMsg.Add(m_PersonName);
			if (m_UID.Mandatory != Dicom.Mandatories.DontSend && (m_UID.Mandatory == Dicom.Mandatories.ReqEmpty || m_UID.Count > 0))
				outputMsg.Add(m_UID);
			if (m_TextValue.Mandatory != Dicom.Mandatories.DontSend && (m_TextValue.Mandatory == Dicom.Mandatories.ReqEmpty || m_TextValue.Count > 0))
				outputMsg.Add(m_TextValue);
			if (m_ConceptCodeSequence.Mandatory != Dicom.Mandatories.DontSend && (m_ConceptCodeSequence.Mandatory == Dicom.Mandatories.ReqEmpty || m_ConceptCodeSequence.Count > 0))
				m_ConceptCodeSequence.Write(outputMsg);
			if (m_NumericValue.Mandatory != Dicom.Mandatories.DontSend && (m_NumericValue.Mandatory == Dicom.Mandatories.ReqEmpty || m_NumericValue.Count > 0))
				outputMsg.Add(m_NumericValue);
			if (m_MeasurementUnitsCodeSequence.Mandatory != Dicom.Mandatories.DontSend && (m_MeasurementUnitsCodeSequence.Mandatory == Dicom.Mandatories.ReqEmpty || m_MeasurementUnitsCodeSequence.Count > 0))
				m_MeasurementUnitsCodeSequence.Write(outputMsg);
			if (m_ContentItemModifierSequence.Mandatory != Dicom.Mandatories.DontSend && (m_ContentItemModifierSequence.Mandatory == Dicom.Mandatories.ReqEmpty || m_ContentItemModifierSequence.Count > 0))
				m_ContentItemModifierSequence.Write(outputMsg);
		}
		/// <summary>
		/// <para>Read from DICOM transfer syntax.</para>
		/// </summary>
		/// <param name="group">
		/// <para><see cref="Dicom.Group">Group</see> (0040,####) for reading data.</para>
		/// </param>
		private void ReadGroup0040(Dicom.Group group)
		{
			foreach (Dicom.DataElementBase element in group) {
				// Elements are matched by element number alone, because the calling method only
				// passes group 0040. Element numbers that do not appear in the switch are ignored.
				ushort element_number = element.Tag.Element;
				switch (element_number)
				{
					case 0xa040: // Attribute ValueType
						// SetDataElement takes a ref to the field and a list of accepted element
						// types. Each call here accepts exactly one VR type, the one that matches
						// the field.
						SetDataElement(ref m_ValueType, element, new Type[] {typeof(Dicom.CS)});
						break;
					case 0xa043: // Sequence ConceptNameCodeSequence
						// A sequence element that is not an SQ is skipped, and the existing
						// collection is left as it is. The item does not fail on a mismatched VR
						// here.
						if (element is Dicom.SQ) 
							m_ConceptNameCodeSequence.Read((Dicom.SQ)element);
						break;
					case 0xa120: // Attribute DateTime
						SetDataElement(ref m_DateTime, element, new Type[] {typeof(Dicom.DT)});
						break;
					case 0xa121: // Attribute Date
						SetDataElement(ref m_Date, element, new Type[] {typeof(Dicom.DA)});
						break;
					case 0xa122: // Attribute Time
						SetDataElement(ref m_Time, element, new Type[] {typeof(Dicom.TM)});
						break;
					case 0xa123: // Attribute PersonName
						SetDataElement(ref m_PersonName, element, new Type[] {typeof(Dicom.PN)});
						break;
					case 0xa124: // Attribute UID
						SetDataElement(ref m_UID, element, new Type[] {typeof(Dicom.UI)});
						break;
					case 0xa160: // Attribute TextValue
						SetDataElement(ref m_TextValue, element, new Type[] {typeof(Dicom.UT)});
						break;
					case 0xa168: // Sequence ConceptCodeSequence
						if (element is Dicom.SQ) 
							m_ConceptCodeSequence.Read((Dicom.SQ)element);
						break;
					case 0xa30a: // Attribute NumericValue
						SetDataElement(ref m_NumericValue, element, new Type[] {typeof(Dicom.DS)});
						break;
					// This tag, together with 0x0441 below, is also in group 0040 even though its
					// element number is far below the A0xx range. It must therefore stay in this
					// switch.
					case 0x08ea: // Sequence MeasurementUnitsCodeSequence
						if (element is Dicom.SQ) 
							m_MeasurementUnitsCodeSequence.Read((Dicom.SQ)element);
						break;
					case 0x0441: // Sequence ContentItemModifierSequence
						if (element is Dicom.SQ) 
							m_ContentItemModifierSequence.Read((Dicom.SQ)element);
						break;
				}	// end of switch on attribute tag
			}
		}
		/// <summary>
		/// <para>Read from DICOM transfer syntax.</para>
		/// </summary>
		/// <param name="inputMsg">
		/// <para>Data to be read from <see cref="Dicom.Sequence">Sequence</see> <paramref name="inputMsg" />.</para>
		/// </param>
		public void Read(Dicom.Sequence inputMsg)
		{
			// Only group 0040 is read, since every field of this item lives in that group. Groups
			// with any other number are skipped silently, and no error is raised for them.
			foreach (Dicom.Group grp in inputMsg) {
				ushort group_number = grp.GroupNumber;
				switch (group_number)
				{
					case 0x0040:  
						ReadGroup0040(grp);
						break;
				}	// End of switch on group
			}
		}
		/// <summary>
		/// <para>Verify that data conforms to mandatory constraints.</para>
		/// </summary>
		public void Validate()
		{
			// Attributes check their value count against their own Mandatory flag and VM through
			// ValidateCount. The sequences validate themselves, including their items, through
			// Validate.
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
	}	// End of class Item
}
