using System;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
/// <summary>
/// Represents an item in a Content Item Modifier sequence
/// </summary>
public class Item : ItemBase
{
	/// <summary>
	/// Type of value identifier
	/// </summary>
	private CS m_ValueType;
	/// <summary>
	/// Gets the type of value identifier
	/// </summary>
	public CS ValueType
	{
		get
		{
			return m_ValueType;
		}
	}
	/// <summary>
	/// Sets the Type Of Value Identifier
	/// </summary>
	/// <param name="Set_ValueType"></param>
	public void Set_ValueType(String value)
	{
		// Empty and then Count = 1 replace any earlier values, so after a set the element always
		// holds exactly one value. The same pattern is used by every setter below.
		m_ValueType.Empty();
		m_ValueType.Count = 1;
		m_ValueType[0] = value;
		return;
	}
	/// <summary>
	/// Gets the first Type Of Value Identifier
	/// </summary>
	/// <returns></returns> 
	public String GetFirst_ValueType(String defaultValue)
	{
		// Returns the caller's default instead of throwing when nothing has been set or read. The
		// parameterless overload below throws ApplicationException in the same case.
		if (m_ValueType.Count == 0)
			return defaultValue;
		return m_ValueType[0];
	}

	/// <summary>
	/// Gets the first Type Of Value Identifier
	/// </summary>
	/// <returns></returns> 
	public String GetFirst_ValueType()
	{
		if (m_ValueType.Count == 0)
			throw new ApplicationException("ValueType is empty");
		return m_ValueType[0];
	}

	/// <summary>
	/// A sequence that provides a concept name for content item
	/// </summary>
	private Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
	/// <summary>
	/// Gets the sequence that provides a concept name for content item
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection ConceptNameCodeSequence
	{
		get
		{
			return m_ConceptNameCodeSequence;
		}
	}

	/// <summary>
	/// Get or Appends the first sequence item that provides a concept name for content item
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
	{
		// Creates the first item on demand, so repeated calls return the same item rather than
		// adding new ones.
		if (m_ConceptNameCodeSequence.Count == 0)
			m_ConceptNameCodeSequence.Append();
		return m_ConceptNameCodeSequence[0];
	}

	/// <summary>
	/// Gets the first sequence item that provides a concept name for content item
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
	{
		if (m_ConceptNameCodeSequence.Count == 0)
			throw new ApplicationException("ConceptNameCodeSequence is empty");
		return m_ConceptNameCodeSequence[0];
	}

	/// <summary>
	/// Gets the first sequence item that provides a concept name for content item
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Item defaultValue)
	{
		if (m_ConceptNameCodeSequence.Count == 0)
			return defaultValue;
		return m_ConceptNameCodeSequence[0];
	}

	/// <summary>
	/// Date component of {time,date-time} of observation
	/// </summary>
	private DT m_DateTime;
	/// <summary>
	/// Gets the date component of {time,date-time} of observation
	/// </summary>
	public DT DateTime
	{
		get
		{
			return m_DateTime;
		}
	}
	/// <summary>
	/// Sets the Date Time
	/// </summary>
	/// <param name="Set_DateTime"></param>
	public void Set_DateTime(DicomDateTime value)
	{
		m_DateTime.Empty();
		m_DateTime.Count = 1;
		m_DateTime[0] = value;
		return;
	}
	/// <summary>
	/// Gets the first Date Time
	/// </summary>
	/// <returns></returns> 
	public DicomDateTime GetFirst_DateTime(DicomDateTime defaultValue)
	{
		if (m_DateTime.Count == 0)
			return defaultValue;
		return m_DateTime[0];
	}

	/// <summary>
	/// Gets the first Date Time
	/// </summary>
	/// <returns></returns> 
	public DicomDateTime GetFirst_DateTime()
	{
		if (m_DateTime.Count == 0)
			throw new ApplicationException("DateTime is empty");
		return m_DateTime[0];
	}

	/// <summary>
	/// The Date value in a data element of Value Representation withsize greater than that of Date
	/// </summary>
	private DA m_Date;
	/// <summary>
	/// Gets the date value in a data element of Value Representation withsize greater than that of Date
	/// </summary>
	public DA Date
	{
		get
		{
			return m_Date;
		}
	}
	/// <summary>
	/// Sets the Date
	/// </summary>
	/// <param name="Set_Date"></param>
	public void Set_Date(DicomDateTime value)
	{
		m_Date.Empty();
		m_Date.Count = 1;
		m_Date[0] = value;
		return;
	}
	/// <summary>
	/// Gets the first Date
	/// </summary>
	/// <returns></returns> 
	public DicomDateTime GetFirst_Date(DicomDateTime defaultValue)
	{
		if (m_Date.Count == 0)
			return defaultValue;
		return m_Date[0];
	}

	/// <summary>
	/// Gets the first Date
	/// </summary>
	/// <returns></returns> 
	public DicomDateTime GetFirst_Date()
	{
		if (m_Date.Count == 0)
			throw new ApplicationException("Date is empty");
		return m_Date[0];
	}

	/// <summary>
	/// Time value in a data element withgreater than that of Time
	/// </summary>
	private TM m_Time;
	/// <summary>
	/// Gets the time value in a data element withgreater than that of Time
	/// </summary>
	public TM Time
	{
		get
		{
			return m_Time;
		}
	}
	/// <summary>
	/// Sets the Time
	/// </summary>
	/// <param name="Set_Time"></param>
	public void Set_Time(DicomDateTime value)
	{
		m_Time.Empty();
		m_Time.Count = 1;
		m_Time[0] = value;
		return;
	}
	/// <summary>
	/// Gets the first Time
	/// </summary>
	/// <returns></returns> 
	public DicomDateTime GetFirst_Time(DicomDateTime defaultValue)
	{
		if (m_Time.Count == 0)
			return defaultValue;
		return m_Time[0];
	}

	/// <summary>
	/// Gets the first Time
	/// </summary>
	/// <returns></returns> 
	public DicomDateTime GetFirst_Time()
	{
		if (m_Time.Count == 0)
			throw new ApplicationException("Time is empty");
		return m_Time[0];
	}

	/// <summary>
	/// Person name
	/// </summary>
	private PN m_PersonName;
	/// <summary>
	/// Gets the person name
	/// </summary>
	public PN PersonName
	{
		get
		{
			return m_PersonName;
		}
	}
	/// <summary>
	/// Sets the Person Name
	/// </summary>
	/// <param name="Set_PersonName"></param>
	public void Set_PersonName(PersonName value)
	{
		m_PersonName.Empty();
		m_PersonName.Count = 1;
		m_PersonName[0] = value;
		return;
	}
	/// <summary>
	/// Gets the first Person Name
	/// </summary>
	/// <returns></returns> 
	public PersonName GetFirst_PersonName(PersonName defaultValue)
	{
		if (m_PersonName.Count == 0)
			return defaultValue;
		return m_PersonName[0];
	}

	/// <summary>
	/// Gets the first Person Name
	/// </summary>
	/// <returns></returns> 
	public PersonName GetFirst_PersonName()
	{
		if (m_PersonName.Count == 0)
			throw new ApplicationException("PersonName is empty");
		return m_PersonName[0];
	}

	/// <summary>
	/// Unique identifier of a document or SOP Class
	/// </summary>
	private UI m_UID;
	/// <summary>
	/// Gets the unique identifier of a document or SOP Class
	/// </summary>
	public UI UID
	{
		get
		{
			return m_UID;
		}
	}
	/// <summary>
	/// Sets the Uniquely identify a document or SOP class
	/// </summary>
	/// <param name="Set_UID"></param>
	public void Set_UID(String value)
	{
		m_UID.Empty();
		m_UID.Count = 1;
		m_UID[0] = value;
		return;
	}
	/// <summary>
	/// Gets the first Uniquely identify a document or SOP class
	/// </summary>
	/// <returns></returns> 
	public String GetFirst_UID(String defaultValue)
	{
		if (m_UID.Count == 0)
			return defaultValue;
		return m_UID[0];
	}

	/// <summary>
	/// Gets the first Uniquely identify a document or SOP class
	/// </summary>
	/// <returns></returns> 
	public String GetFirst_UID()
	{
		if (m_UID.Count == 0)
			throw new ApplicationException("UID is empty");
		return m_UID[0];
	}

	/// <summary>
	/// Property according to Value Type
	/// </summary>
	private UT m_TextValue;
	/// <summary>
	/// Gets the property according to Value Type
	/// </summary>
	public UT TextValue
	{
		get
		{
			return m_TextValue;
		}
	}
	/// <summary>
	/// Sets the Text Value for TEXT Content Item
	/// </summary>
	/// <param name="Set_TextValue"></param>
	public void Set_TextValue(String value)
	{
		m_TextValue.Empty();
		m_TextValue.Count = 1;
		m_TextValue[0] = value;
		return;
	}
	/// <summary>
	/// Gets the first Text Value for TEXT Content Item
	/// </summary>
	/// <returns></returns> 
	public String GetFirst_TextValue(String defaultValue)
	{
		if (m_TextValue.Count == 0)
			return defaultValue;
		return m_TextValue[0];
	}

	/// <summary>
	/// Gets the first Text Value for TEXT Content Item
	/// </summary>
	/// <returns></returns> 
	public String GetFirst_TextValue()
	{
		if (m_TextValue.Count == 0)
			throw new ApplicationException("TextValue is empty");
		return m_TextValue[0];
	}

	/// <summary>
	/// A coded value
	/// </summary>
	private Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection m_ConceptCodeSequence;
	/// <summary>
	/// Gets the coded value
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection ConceptCodeSequence
	{
		get
		{
			return m_ConceptCodeSequence;
		}
	}

	/// <summary>
	/// Get or Appends the first coded value
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
	{
		if (m_ConceptCodeSequence.Count == 0)
			m_ConceptCodeSequence.Append();
		return m_ConceptCodeSequence[0];
	}

	/// <summary>
	/// Gets the first coded value
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
	{
		if (m_ConceptCodeSequence.Count == 0)
			throw new ApplicationException("ConceptCodeSequence is empty");
		return m_ConceptCodeSequence[0];
	}

	/// <summary>
	/// Gets the first coded value
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Item defaultValue)
	{
		if (m_ConceptCodeSequence.Count == 0)
			return defaultValue;
		return m_ConceptCodeSequence[0];
	}

	/// <summary>
	/// A decimal string representation of a numeric value
	/// </summary>
	private DS m_NumericValue;
	/// <summary>
	/// Gets the decimal string representation of a numeric value
	/// </summary>
	public DS NumericValue
	{
		get
		{
			return m_NumericValue;
		}
	}
	/// <summary>
	/// Sets the Numeric Value for NUM Content Item
	/// </summary>
	/// <param name="Set_NumericValue"></param>
	public void Set_NumericValue(String value)
	{
		m_NumericValue.Empty();
		m_NumericValue.Count = 1;
		m_NumericValue[0] = value;
		return;
	}
	/// <summary>
	/// Gets the first Numeric Value for NUM Content Item
	/// </summary>
	/// <returns></returns> 
	public String GetFirst_NumericValue(String defaultValue)
	{
		if (m_NumericValue.Count == 0)
			return defaultValue;
		return m_NumericValue[0];
	}

	/// <summary>
	/// Gets the first Numeric Value for NUM Content Item
	/// </summary>
	/// <returns></returns> 
	public String GetFirst_NumericValue()
	{
		if (m_NumericValue.Count == 0)
			throw new ApplicationException("NumericValue is empty");
		return m_NumericValue[0];
	}

	/// <summary>
	/// A sequence that provides the units for medical measurement units
	/// </summary>
	private Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
	/// <summary>
	/// Gets the sequence that provides the units for medical measurement units
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
	{
		get
		{
			return m_MeasurementUnitsCodeSequence;
		}
	}

	/// <summary>
	/// Get or Appends the first sequence item that provides the units for medical measurement units
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
	{
		if (m_MeasurementUnitsCodeSequence.Count == 0)
			m_MeasurementUnitsCodeSequence.Append();
		return m_MeasurementUnitsCodeSequence[0];
	}

	/// <summary>
	/// Gets the first sequence item that provides the units for medical measurement units
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
	{
		if (m_MeasurementUnitsCodeSequence.Count == 0)
			throw new ApplicationException("MeasurementUnitsCodeSequence is empty");
		return m_MeasurementUnitsCodeSequence[0];
	}

	/// <summary>
	/// Gets the first sequence item that provides the units for medical measurement units
	/// </summary>
	public Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Item defaultValue)
	{
		if (m_MeasurementUnitsCodeSequence.Count == 0)
			return defaultValue;
		return m_MeasurementUnitsCodeSequence[0];
	}

	/// <summary>
	/// Default constructor
	/// </summary>
	public Item()
	{
		// All elements and collections are created here, so the properties and getters never see
		// null fields on a new item.
		Create();
	}
	/// <summary>
	/// Create a new Item
	/// </summary>
	private void Create()
	{
		// Only the value type is marked required; every other element starts optional, and the
		// three code-sequence collections keep their default of Unspecified.
		m_ValueType = new CS(0x0040A040);
		m_ValueType.Mandatory = Mandatories.Req;
		m_ConceptNameCodeSequence = new Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence.Collection();
		m_DateTime = new DT(0x0040A120);
		m_DateTime.Mandatory = Mandatories.Optional;
		m_Date = new DA(0x0040A121);
		m_Date.Mandatory = Mandatories.Optional;
		m_Time = new TM(0x0040A122);
		m_Time.Mandatory = Mandatories.Optional;
		m_PersonName = new PN(0x0040A123);
		m_PersonName.Mandatory = Mandatories.Optional;
		m_UID = new UI(0x0040A124);
		m_UID.Mandatory = Mandatories.Optional;
		m_TextValue = new UT(0x0040A160);
		m_TextValue.Mandatory = Mandatories.Optional;
		m_ConceptCodeSequence = new Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence.Collection();
		m_NumericValue = new DS(0x0040A30A);
		m_NumericValue.Mandatory = Mandatories.Optional;
		m_MeasurementUnitsCodeSequence = new Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence.Collection();
	}
	/// <summary>
	/// Writes the item as a new entry of an SQ message
	/// </summary>
	/// <param name="outputSq"></param>
	public void Write(SQ outputSq)
	{
		// Every call adds a new item to the outgoing sequence; writing the same item twice
		// produces two entries.
		Sequence itemMsg = outputSq.AddItem();
		DoWrite(itemMsg);
		return;
	}
	/// <summary>
	/// Creates a deep copy of this instance.
	/// </summary>
	public object Copy()
	{
		// The result is typed as object, so callers must cast it back to Item.
		return  CopyTo(new Item());
	}

	/// <summary>
	/// Create a deep copy of this object in the 
	/// </summary>
	public Item CopyTo(Item to)
	{
		// Every field of the target is replaced with a copy. Nothing from its previous state
		// survives, and later changes to this instance do not reach the copy's collections.
		to.m_ValueType = (CS)m_ValueType.Copy();
		to.m_ConceptNameCodeSequence=m_ConceptNameCodeSequence.Copy();
		to.m_DateTime = (DT)m_DateTime.Copy();
		to.m_Date = (DA)m_Date.Copy();
		to.m_Time = (TM)m_Time.Copy();
		to.m_PersonName = (PN)m_PersonName.Copy();
		to.m_UID = (UI)m_UID.Copy();
		to.m_TextValue = (UT)m_TextValue.Copy();
		to.m_ConceptCodeSequence=m_ConceptCodeSequence.Copy();
		to.m_NumericValue = (DS)m_NumericValue.Copy();
		to.m_MeasurementUnitsCodeSequence=m_MeasurementUnitsCodeSequence.Copy();
		return to;
	}
	/// <summary>
	/// Write an item to a message
	/// </summary>
	/// <param name="outputMsg"></param>
	public void DoWrite(Sequence outputMsg)
	{
		// This pattern is repeated for each element. DontSend suppresses the element entirely.
		// ReqEmpty writes it even with no values. Any other setting writes it only when it holds
		// at least one value.
		if (m_ValueType.Mandatory != Mandatories.DontSend)
			if ((m_ValueType.Mandatory == Mandatories.ReqEmpty) || (m_ValueType.Count > 0))
				outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
		// A collection left at its default of Unspecified is written only when it contains items;
		// an empty one is omitted.
		if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
			if ((m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_ConceptNameCodeSequence.Count > 0))
				m_ConceptNameCodeSequence.Write(outputMsg);
		if (m_DateTime.Mandatory != Mandatories.DontSend)
			if ((m_DateTime.Mandatory == Mandatories.ReqEmpty) || (m_DateTime.Count > 0))
				outputMsg.Add(m_DateTime, Sequence.DupFlag.Replace);
		if (m_Date.Mandatory != Mandatories.DontSend)
			if ((m_Date.Mandatory == Mandatories.ReqEmpty) || (m_Date.Count > 0))
				outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
		if (m_Time.Mandatory != Mandatories.DontSend)
			if ((m_Time.Mandatory == Mandatories.ReqEmpty) || (m_Time.Count > 0))
				outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
		if (m_PersonName.Mandatory != Mandatories.DontSend)
			if ((m_PersonName.Mandatory == Mandatories.ReqEmpty) || (m_PersonName.Count > 0))
				outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
		if (m_UID.Mandatory != Mandatories.DontSend)
			if ((m_UID.Mandatory == Mandatories.ReqEmpty) || (m_UID.Count > 0))
				outputMsg.Add(m_UID, Sequence.DupFlag.Replace);
		if (m_TextValue.Mandatory != Mandatories.DontSend)
			if ((m_TextValue.Mandatory == Mandatories.ReqEmpty) || (m_TextValue.Count > 0))
				outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
		if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
			if ((m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_ConceptCodeSequence.Count > 0))
				m_ConceptCodeSequence.Write(outputMsg);
		if (m_NumericValue.Mandatory != Mandatories.DontSend)
			if ((m_NumericValue.Mandatory == Mandatories.ReqEmpty) || (m_NumericValue.Count > 0))
				outputMsg.Add(m_NumericValue, Sequence.DupFlag.Replace);
		if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
			if ((m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_MeasurementUnitsCodeSequence.Count > 0))
				m_MeasurementUnitsCodeSequence.Write(outputMsg);
		return;
	}
	/// <summary>
	/// Dump the contents to a string
	/// </summary>
	public string Dump(string margin)
	{
		return "Unimplemented";
	}
	/// <summary>
	/// Read an item from a dataset
	/// </summary>
	private void ReadGroup0040(Group group)
	{
		// Elements whose element number is not listed are ignored, so unknown data in group 0040
		// is dropped on read.
		foreach(DataElementBase dataElement in group)
		{
			ushort element = dataElement.Tag.Element;
			switch(element)
			{
				case 0xA040:
					// SetDataElement is given the single representation type accepted for this
					// element.
					SetDataElement(ref m_ValueType, dataElement, new System.Type[] {typeof(CS)});
					break;
				case 0xA043:
					// A sequence tag arriving as any type other than SQ is skipped rather than
					// failing the read.
					if (dataElement is SQ)
						m_ConceptNameCodeSequence.Read((SQ)dataElement);
					break;
				case 0xA120:
					SetDataElement(ref m_DateTime, dataElement, new System.Type[] {typeof(DT)});
					break;
				case 0xA121:
					SetDataElement(ref m_Date, dataElement, new System.Type[] {typeof(DA)});
					break;
				case 0xA122:
					SetDataElement(ref m_Time, dataElement, new System.Type[] {typeof(TM)});
					break;
				case 0xA123:
					SetDataElement(ref m_PersonName, dataElement, new System.Type[] {typeof(PN)});
					break;
				case 0xA124:
					SetDataElement(ref m_UID, dataElement, new System.Type[] {typeof(UI)});
					break;
				case 0xA160:
					SetDataElement(ref m_TextValue, dataElement, new System.Type[] {typeof(UT)});
					break;
				case 0xA168:
					if (dataElement is SQ)
						m_ConceptCodeSequence.Read((SQ)dataElement);
					break;
				case 0xA30A:
					SetDataElement(ref m_NumericValue, dataElement, new System.Type[] {typeof(DS)});
					break;
				// Only the element part of the tag is switched on; this case covers element 08EA
				// of group 0040, which is read as the measurement units sequence.
				case 0x08EA:
					if (dataElement is SQ)
						m_MeasurementUnitsCodeSequence.Read((SQ)dataElement);
					break;
				default:
					break;
			}
		}
		return;
	}
	/// <summary>
	/// Reads in the item from a sequence message
	/// </summary>
	/// <param name="inputMsg"></param>
	public void Read(Sequence inputMsg)
	{
		// Only group 0040 is handled. Every element this item reads or writes lies in that group,
		// and other groups are ignored.
		foreach(Group group in inputMsg)
		{
			ushort groupNo = group.GroupNumber;
			switch(groupNo)
			{
				case 0x0040:
					ReadGroup0040(group);
					break;
				default:
					break; 
			}
		}
		return;
	}
	/// <summary>
	/// Validates the item
	/// </summary>
	public void Validate()
	{
		// Checks each element's value count and each collection's items. The checks run in the
		// same order that DoWrite uses.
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
		return;
	}
}
/// <summary>
/// Represents a collection of Content Item Modifier items
/// </summary>
public class Collection
{
	/// <summary>
	/// The contained items
	/// </summary>
	private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
	/// <summary>
	/// Defines how items in this sequence is treated if the sequence does not exist
	/// </summary>
	private Mandatories m_Mandatory = Mandatories.Unspecified;
	/// <summary>
	/// Indexer for the Collection
	/// </summary>
	public Item this[int index]
	{ 
		get
		{
			// Negative indexes and indexes past the end throw ArgumentOutOfRangeException rather
			// than the ArrayList's own exception. For example, with 2 items, index 2 fails.
			if (index < 0 || index >= m_Items.Count)
			{
				string error = String.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
				throw new ArgumentOutOfRangeException("index", index, error);
			}
			return (Item) m_Items[index];
		}
		set
		{
			if (index < 0 || index >= m_Items.Count)
			{
				string error = String.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
				throw new ArgumentOutOfRangeException("index", index, error);
			}
			m_Items[index] = value;
		}
	}
	/// <summary>
	/// Gets/Sets how the "collection" should be written if it does not exist
	/// </summary>
	public Mandatories Mandatory
	{
		get
		{
			return m_Mandatory;
		}
		set
		{
			m_Mandatory = value;
		}
	}
	/// <summary>
	/// Appends an item. This is the preferred method of appending
	/// an item in order to ensure that the item is created with a reference
	/// to its Inner Sequence.
	/// </summary>
	/// <returns></returns>
	public Item Append()
	{
		// Wraps a newly constructed Item, so all of its elements and collections already exist
		// when it is returned.
		Item n = new Item();
		return Append(n);
	}
	/// <summary>
	/// Appends an existing item.
	/// </summary>
	public Item Append(Item value)
	{
		// The same instance is stored, not a copy. Later changes through the caller's reference
		// show up in the collection.
		m_Items.Add(value);
		return value;
	}
	/// <summary>
	/// Returns the number of contained items
	/// </summary>
	public int Count
	{
		get
		{
			return m_Items.Count;
		}
	}
	/// <summary>
	/// Dumps the entire set a contained item into a string
	/// </summary>
	public string Dump(string margin)
	{
		StringBuilder sb;
		int i;
		try
		{
			sb = new StringBuilder();
			sb.Append(margin + "ContentItemModifierSequence\r\n");
			i = 0;
			foreach(Item item in m_Items)
			{
				sb.Append(margin + "  Item " + i.ToString() + "\r\n");
				i++;
				// Each item's text is indented four spaces beyond the margin, under an "Item n"
				// header counted from 0.
				sb.Append(margin + "  " + item.Dump(margin + "    "));
			}
			return sb.ToString();
		}
		catch(Exception e)
		{
			if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				LogMsg.Error(LogInfo.Subsystem, e);
			return "*** Dump Error ***";
		}
	}
	/// <summary>
	/// Validates all contained items
	/// </summary>
	public void Validate()
	{
		int N = m_Items.Count;
		int i;
		for(i=0; i<N; i++)
			this[i].Validate();
		return;
	}
	/// <summary>
	/// Reads in a sequence containing Content Item Modifier items
	/// </summary>
	public void Read(SQ inputSq)
	{
		Item item;
		// One Item is created per sequence entry and appended after the existing items; the
		// collection is not cleared first.
		foreach(Sequence sq in inputSq)
		{
			item = new Item();
			item.Read(sq);
			m_Items.Add(item);
		}
		return;
	}
	/// <summary>
	/// Writes the sequence to an SQ message
	/// </summary>
	public void Write(SQ outputSq)
	{
		foreach(Item item in m_Items)
			item.Write(outputSq);
		return;
	}
	/// <summary>
	/// Writes the sequence to a sequence message
	/// </summary>
	public void Write(Sequence outputMsg)
	{
		// All items are written into a fresh SQ with tag 0x00400441. With Replace, that SQ
		// overwrites any sequence already in the message under the same tag.
		SQ sq = new SQ(0x00400441);
		Write(sq);
		outputMsg.Add(sq, Sequence.DupFlag.Replace);
		return;
	}
	/// <summary>
	/// Create a deep copy of this collection with the specified collection
	/// </summary>
	public Collection CopyTo(Collection to)
	{
		// Items are appended to the target, so copying into a non-empty collection keeps the
		// target's existing items ahead of the copies.
		foreach(Item item in m_Items)
			to.m_Items.Add(item.Copy());
		return to;
	}
	/// <summary>
	/// Creates a deep copy of this instance.
	/// </summary>
	public Collection Copy()
	{
		return CopyTo(new Collection());
	}
	/// <summary>
	/// Clears the collection
	/// </summary>
	public void Clear()
	{
		m_Items.Clear();
		return;
	}
	/// <summary>
	/// Class used for enumerating the Content Item Modifier in a Collection
	/// </summary>
	public class Enumerator
	{
		/// <summary>
		/// Index of current Content Item Modifier
		/// </summary>
		private int nIndex;
		/// <summary>
		/// Associated Content Item Modifier Collection
		/// </summary>
		private Collection m_Collection;
		/// <summary>
		/// Constructor
		/// </summary>
		public Enumerator(Collection collection)
		{
			m_Collection = collection;
			// The index starts before the first item, so MoveNext must be called before Current.
			// Reading Current first asks the indexer for index -1, which throws.
			nIndex = -1;
			return;
		}
		/// <summary>
		/// Moves to the next Content Item Modifier in the collection
		/// </summary>
		/// <returns>True if a new element is available, false if
		/// end of collection has been reached</returns>
		public bool MoveNext()
		{
			nIndex ++;
			// Count is read on every step. Items appended during enumeration are therefore
			// visited, and removing items can make Current throw.
			return (nIndex < m_Collection.Count);
		}
		/// <summary>
		/// Gets the current item
		/// </summary>
		public Item Current
		{
			get
			{
				return m_Collection[nIndex];	
			}
		}
	}
	/// <summary>
	/// Gets an enumerator for the collection
	/// </summary>
	/// <returns></returns>
	public Enumerator GetEnumerator()
	{
		return new Enumerator(this);
	}
}
}
