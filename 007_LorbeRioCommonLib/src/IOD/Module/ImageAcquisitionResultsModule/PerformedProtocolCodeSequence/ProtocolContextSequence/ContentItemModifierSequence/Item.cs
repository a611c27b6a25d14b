/*
 * Holds the attributes of one content item modifier and moves them between this object and a DICOM
 * sequence item. The constructor builds every data element and sub-collection up front, so no
 * field is ever null. Read walks the groups of an incoming sequence item and fills the fields from
 * group 0x0040 only. Write adds a new item to an output sequence and fills it through DoWrite,
 * which applies each field's Mandatory setting. The enclosing Collection creates one Item per
 * incoming sequence entry, calls Read on it, and later calls Validate and Write on each item in
 * turn.
 */
using System;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
	public class Item : ItemBase
	{
		//CS Value Type(0040,A040)[1] Required
		#region Value Type -- Required CS
		private DataElement.CS			m_ValueType;
		/// <summary>
		/// Returns the live element object, so callers can change its values in place; the field
		/// itself is only replaced by Create, CopyTo or SetDataElement during Read.
		/// </summary>
		public DataElement.CS			ValueType		{ get{return this.m_ValueType;} }
		/// <summary>
		/// Clears any existing values, sets the count to one, then stores the value at index 0, so
		/// afterwards the element holds exactly one value. For example, an element that held two
		/// values ends up with only the new one.
		/// </summary>
		public void	Set_ValueType(string value)
		{
			this.m_ValueType.Empty();
			this.m_ValueType.Count = 1;
			this.m_ValueType[0] = value;
		}
		/// <summary>
		/// Returns the caller's default when no value is present. Use the overload without
		/// arguments when an empty element should be treated as an error.
		/// </summary>
		public string	GetFirst_ValueType(string defaultValue)
		{
			if (this.m_ValueType.Count == 0) return defaultValue;
			return this.m_ValueType[0];
		}
		public string	GetFirst_ValueType()
		{
			// An empty element raises ApplicationException rather than returning null.
			if (this.m_ValueType.Count == 0) throw new System.ApplicationException("ValueType is empty");
			return this.m_ValueType[0];
		}
		#endregion

		//SQ Concept Name Code Sequence(0040,A043)    1
		#region Concept Name Code Sequence -- Required SQ 1
		private ConceptNameCodeSequence.Collection			m_ConceptNameCodeSequence;
		public ConceptNameCodeSequence.Collection			ConceptNameCodeSequence		{ get{return m_ConceptNameCodeSequence;} }
		/// <summary>
		/// Appends an empty item only when the sequence is empty, then returns item 0. Repeated
		/// calls therefore return the same first item and never add a second one.
		/// </summary>
		public ConceptNameCodeSequence.Item					GetAppend_ConceptNameCodeSequence()
		{
			if (this.m_ConceptNameCodeSequence.Count == 0) this.m_ConceptNameCodeSequence.Append();
			return this.m_ConceptNameCodeSequence[0];
		}
		public ConceptNameCodeSequence.Item					GetFirst_ConceptNameCodeSequence()
		{
			// A sequence with no items raises ApplicationException instead of creating one;
			// GetAppend_ConceptNameCodeSequence is the creating variant.
			if (this.m_ConceptNameCodeSequence.Count == 0) throw new System.ApplicationException("ConceptNameCodeSequence is empty");
			return this.m_ConceptNameCodeSequence[0];
		}
		public ConceptNameCodeSequence.Item					GetFirst_ConceptNameCodeSequence(ConceptNameCodeSequence.Item defaultValue)
		{
			if (this.m_ConceptNameCodeSequence.Count == 0) return defaultValue;
			return this.m_ConceptNameCodeSequence[0];
		}
		#endregion

		//DT DateTime (0040,A120) 1
		#region DateTime -- Required DT 1
		private DataElement.DT			m_DateTime;
		public DataElement.DT			DateTime		{ get{return this.m_DateTime;} }
		/// <summary>
		/// Same single-value replacement pattern as Set_ValueType. DateTime, Date and Time all take
		/// a DicomDateTime but store it in elements of different types.
		/// </summary>
		public void	Set_DateTime(DataElement.DicomDateTime value)
		{
			this.m_DateTime.Empty();
			this.m_DateTime.Count = 1;
			this.m_DateTime[0] = value;
		}
		public DataElement.DicomDateTime	GetFirst_DateTime(DataElement.DicomDateTime defaultValue)
		{
			if (this.m_DateTime.Count == 0) return defaultValue;
			return this.m_DateTime[0];
		}
		public DataElement.DicomDateTime	GetFirst_DateTime()
		{
			if (this.m_DateTime.Count == 0) throw new System.ApplicationException("DateTime is empty");
			return this.m_DateTime[0];
		}
		#endregion

		//DA Date (0040,A121) 1
		#region Date -- Required DA 1
		private DataElement.DA			m_Date;
		public DataElement.DA			Date		{ get{return this.m_Date;} }
		/// <summary>
		/// Takes the same DicomDateTime type as Set_DateTime, but the value goes into the DA
		/// element, so only its date part is meaningful to that element.
		/// </summary>
		public void	Set_Date(DataElement.DicomDateTime value)
		{
			this.m_Date.Empty();
			this.m_Date.Count = 1;
			this.m_Date[0] = value;
		}
		public DataElement.DicomDateTime	GetFirst_Date(DataElement.DicomDateTime defaultValue)
		{
			if (this.m_Date.Count == 0) return defaultValue;
			return this.m_Date[0];
		}
		public DataElement.DicomDateTime	GetFirst_Date()
		{
			if (this.m_Date.Count == 0) throw new System.ApplicationException("Date is empty");
			return this.m_Date[0];
		}
		#endregion

		//TM Time (0040,A122) 1
		#region Time -- Required TM 1
		private DataElement.TM			m_Time;
		public DataElement.TM			Time		{ get{return this.m_Time;} }
		public void	Set_Time(DataElement.DicomDateTime value)
		{
			this.m_Time.Empty();
			this.m_Time.Count = 1;
			this.m_Time[0] = value;
		}
		public DataElement.DicomDateTime	GetFirst_Time(DataElement.DicomDateTime defaultValue)
		{
			if (this.m_Time.Count == 0) return defaultValue;
			return this.m_Time[0];
		}
		public DataElement.DicomDateTime	GetFirst_Time()
		{
			if (this.m_Time.Count == 0) throw new System.ApplicationException("Time is empty");
			return this.m_Time[0];
		}
		#endregion

		//PN Person Name (0040,A123) 1
		#region Person Name -- Required PN 1
		private DataElement.PN			m_PersonName;
		public DataElement.PN			PersonName		{ get{return this.m_PersonName;} }
		/// <summary>
		/// Replaces any existing names with exactly one PersonName value.
		/// </summary>
		public void	Set_PersonName(DataElement.PersonName value)
		{
			this.m_PersonName.Empty();
			this.m_PersonName.Count = 1;
			this.m_PersonName[0] = value;
		}
		public DataElement.PersonName	GetFirst_PersonName(DataElement.PersonName defaultValue)
		{
			if (this.m_PersonName.Count == 0) return defaultValue;
			return this.m_PersonName[0];
		}
		public DataElement.PersonName	GetFirst_PersonName()
		{
			if (this.m_PersonName.Count == 0) throw new System.ApplicationException("PersonName is empty");
			return this.m_PersonName[0];
		}
		#endregion

		//UI UID (0040,A124) 1
		#region UID -- Required UI 1
		private DataElement.UI			m_UID;
		public DataElement.UI			UID		{ get{return this.m_UID;} }
		/// <summary>
		/// The UID is passed and stored as a plain string, with no format check at this point.
		/// </summary>
		public void	Set_UID(string value)
		{
			this.m_UID.Empty();
			this.m_UID.Count = 1;
			this.m_UID[0] = value;
		}
		public string	GetFirst_UID(string defaultValue)
		{
			if (this.m_UID.Count == 0) return defaultValue;
			return this.m_UID[0];
		}
		public string	GetFirst_UID()
		{
			if (this.m_UID.Count == 0) throw new System.ApplicationException("UID is empty");
			return this.m_UID[0];
		}
		#endregion

		//UT Text Value (0040,A160) 1 (The table did not indicate required, but we need to validate this based on Value Type (0040,A040).
		#region Text Value -- Required UT 1
		private DataElement.UT			m_TextValue;
		public DataElement.UT			TextValue		{ get{return this.m_TextValue;} }
		/// <summary>
		/// Stores one text value; the element is set to Optional in Create, so an empty value is
		/// simply not written.
		/// </summary>
		public void	Set_TextValue(string value)
		{
			this.m_TextValue.Empty();
			this.m_TextValue.Count = 1;
			this.m_TextValue[0] = value;
		}
		public string	GetFirst_TextValue(string defaultValue)
		{
			if (this.m_TextValue.Count == 0) return defaultValue;
			return this.m_TextValue[0];
		}
		public string	GetFirst_TextValue()
		{
			if (this.m_TextValue.Count == 0) throw new System.ApplicationException("TextValue is empty");
			return this.m_TextValue[0];
		}
		#endregion

		//SQ Concept Code Sequence(040,A168)    1 (The table did not indicate required, but we need to validate this based on Value Type (0040,A040).
		#region Concept Code Sequence -- Required SQ 1
		private ConceptCodeSequence.Collection			m_ConceptCodeSequence;
		public ConceptCodeSequence.Collection			ConceptCodeSequence		{ get{return m_ConceptCodeSequence;} }
		/// <summary>
		/// Lazy creation, as in GetAppend_ConceptNameCodeSequence: at most one item is ever added
		/// by this method.
		/// </summary>
		public ConceptCodeSequence.Item					GetAppend_ConceptCodeSequence()
		{
			if (this.m_ConceptCodeSequence.Count == 0) this.m_ConceptCodeSequence.Append();
			return this.m_ConceptCodeSequence[0];
		}
		public ConceptCodeSequence.Item					GetFirst_ConceptCodeSequence()
		{
			if (this.m_ConceptCodeSequence.Count == 0) throw new System.ApplicationException("ConceptCodeSequence is empty");
			return this.m_ConceptCodeSequence[0];
		}
		public ConceptCodeSequence.Item					GetFirst_ConceptCodeSequence(ConceptCodeSequence.Item defaultValue)
		{
			if (this.m_ConceptCodeSequence.Count == 0) return defaultValue;
			return this.m_ConceptCodeSequence[0];
		}
		#endregion

		//DS Numeric Value (0040,A30A) 1 (The table did not indicate required, but we need to validate this based on Value Type (0040,A040).
		#region Numeric Value -- Required DS 1
		private DataElement.DS			m_NumericValue;
		public DataElement.DS			NumericValue		{ get{return this.m_NumericValue;} }
		/// <summary>
		/// The numeric value is taken and returned as a string, so no parsing or rounding happens
		/// here.
		/// </summary>
		public void	Set_NumericValue(string value)
		{
			this.m_NumericValue.Empty();
			this.m_NumericValue.Count = 1;
			this.m_NumericValue[0] = value;
		}
		public string	GetFirst_NumericValue(string defaultValue)
		{
			if (this.m_NumericValue.Count == 0) return defaultValue;
			return this.m_NumericValue[0];
		}
		public string	GetFirst_NumericValue()
		{
			if (this.m_NumericValue.Count == 0) throw new System.ApplicationException("NumericValue is empty");
			return this.m_NumericValue[0];
		}
		#endregion

		//SQ Measurement Units Code Sequence (0040, 08EA)   1 (The table did not indicate required, but we need to validate this based on Value Type (0040,A040).
		#region Measurement Units Code Sequence -- Required SQ 1
		private MeasurementUnitsCodeSequence.Collection			m_MeasurementUnitsCodeSequence;
		public MeasurementUnitsCodeSequence.Collection			MeasurementUnitsCodeSequence		{ get{return m_MeasurementUnitsCodeSequence;} }
		/// <summary>
		/// Same lazy-append rule as the other sequence getters; item 0 is always the one returned.
		/// </summary>
		public MeasurementUnitsCodeSequence.Item					GetAppend_MeasurementUnitsCodeSequence()
		{
			if (this.m_MeasurementUnitsCodeSequence.Count == 0) this.m_MeasurementUnitsCodeSequence.Append();
			return this.m_MeasurementUnitsCodeSequence[0];
		}
		public MeasurementUnitsCodeSequence.Item					GetFirst_MeasurementUnitsCodeSequence()
		{
			if (this.m_MeasurementUnitsCodeSequence.Count == 0) throw new System.ApplicationException("MeasurementUnitsCodeSequence is empty");
			return this.m_MeasurementUnitsCodeSequence[0];
		}
		public MeasurementUnitsCodeSequence.Item					GetFirst_MeasurementUnitsCodeSequence(MeasurementUnitsCodeSequence.Item defaultValue)
		{
			if (this.m_MeasurementUnitsCodeSequence.Count == 0) return defaultValue;
			return this.m_MeasurementUnitsCodeSequence[0];
		}
		#endregion
		/// <summary>
		/// Everything is built in Create, so the getters and Set_ methods can use the fields
		/// without null checks.
		/// </summary>
		public Item()
		{
			Create();
		}
		private void Create()
		{
			// Each element is created with its own DICOM tag. Value Type is marked Req and the
			// other simple elements are marked Optional; the three sub-collections keep whatever
			// Mandatory value their own class gives them.
			this.m_ValueType									= new DataElement.CS(DataElement.DicomTag.ValueType);
            this.m_ValueType.Mandatory						= DataElement.Mandatories.Req;
			this.m_ConceptNameCodeSequence								= new ConceptNameCodeSequence.Collection();
			this.m_DateTime									= new DataElement.DT(DataElement.DicomTag.DateTime);
            this.m_DateTime.Mandatory						= DataElement.Mandatories.Optional;
			this.m_Date										= new DataElement.DA(DataElement.DicomTag.Date);
            this.m_Date.Mandatory							= DataElement.Mandatories.Optional;
			this.m_Time										= new DataElement.TM(DataElement.DicomTag.Time);
            this.m_Time.Mandatory							= DataElement.Mandatories.Optional;
			this.m_PersonName								= new DataElement.PN(DataElement.DicomTag.PersonName);
            this.m_PersonName.Mandatory						= DataElement.Mandatories.Optional;
			this.m_UID										= new DataElement.UI(DataElement.DicomTag.UID);
            this.m_UID.Mandatory							= DataElement.Mandatories.Optional;
			this.m_TextValue								= new DataElement.UT(DataElement.DicomTag.TextValue);
            this.m_TextValue.Mandatory						= DataElement.Mandatories.Optional;
			this.m_ConceptCodeSequence									= new ConceptCodeSequence.Collection();
			this.m_NumericValue								= new DataElement.DS(DataElement.DicomTag.NumericValue);
            this.m_NumericValue.Mandatory					= DataElement.Mandatories.Optional;
			this.m_MeasurementUnitsCodeSequence								= new MeasurementUnitsCodeSequence.Collection();
		}
		#region Access Methods

		// Write the message (content Item group) to the DataSource stream
		public void Write(DataElement.SQ outputSq)
		{
			// Each call adds a fresh item to the sequence, so writing the same Item twice gives
			// two entries in outputSq.
			DataElement.Sequence outputMsg = outputSq.AddItem();
			this.DoWrite(outputMsg);
		}
		public string	Dump(string margin)
		{
			return ("Unimplemented");
		}
		/// <summary>
		/// Overwrites every field of the target with copies of this item's fields and returns the
		/// target, so earlier contents of the target are discarded. The Copy results of the simple
		/// elements are cast back to their concrete types, and the sub-collections are copied
		/// through their own Copy methods.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ValueType									= (DataElement.CS) this.m_ValueType.Copy();
			to.m_ConceptNameCodeSequence									= this.m_ConceptNameCodeSequence.Copy();
			to.m_DateTime									= (DataElement.DT) this.m_DateTime.Copy();
			to.m_Date										= (DataElement.DA) this.m_Date.Copy();
			to.m_Time										= (DataElement.TM) this.m_Time.Copy();
			to.m_PersonName									= (DataElement.PN) this.m_PersonName.Copy();
			to.m_UID										= (DataElement.UI) this.m_UID.Copy();
			to.m_TextValue									= (DataElement.UT) this.m_TextValue.Copy();
			to.m_ConceptCodeSequence									= this.m_ConceptCodeSequence.Copy();
			to.m_NumericValue								= (DataElement.DS) this.m_NumericValue.Copy();
			to.m_MeasurementUnitsCodeSequence									= this.m_MeasurementUnitsCodeSequence.Copy();
			return to;
		}
		public object Copy()
		{
			// Returns object rather than Item, so callers such as Collection.CopyTo store the
			// result in an untyped list without a cast.
			return (CopyTo(new Item()));
		}
		/// <summary>
		/// Each field follows the same rule. It is skipped entirely when its Mandatory is DontSend;
		/// otherwise it is written when it holds values or is marked ReqEmpty. For example, with
		/// Date left Optional and empty it is omitted; after Set_Date its count is 1 and it is
		/// added.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{
                if (this.m_ValueType.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_ValueType.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_ValueType.Count > 0)
                        outputMsg.Add(this.m_ValueType, DataElement.Sequence.DupFlag.Replace);
                }
                // Sequence fields are not added here directly; their collections write themselves
                // into outputMsg.
                if (this.m_ConceptNameCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_ConceptNameCodeSequence.Count > 0 || this.m_ConceptNameCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty)
                        this.m_ConceptNameCodeSequence.Write(outputMsg);
                }
                // DateTime, Date and Time are independent elements, so any combination of them may
                // be written.
                if (this.m_DateTime.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_DateTime.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_DateTime.Count > 0)
                        outputMsg.Add(this.m_DateTime, DataElement.Sequence.DupFlag.Replace);
                }
                if (this.m_Date.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_Date.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_Date.Count > 0)
                        outputMsg.Add(this.m_Date, DataElement.Sequence.DupFlag.Replace);
                }
                if (this.m_Time.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_Time.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_Time.Count > 0)
                        outputMsg.Add(this.m_Time, DataElement.Sequence.DupFlag.Replace);
                }
                if (this.m_PersonName.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_PersonName.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_PersonName.Count > 0)
                        outputMsg.Add(this.m_PersonName, DataElement.Sequence.DupFlag.Replace);
                }
                if (this.m_UID.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_UID.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_UID.Count > 0)
                        outputMsg.Add(this.m_UID, DataElement.Sequence.DupFlag.Replace);
                }
                if (this.m_TextValue.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_TextValue.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_TextValue.Count > 0)
                        outputMsg.Add(this.m_TextValue, DataElement.Sequence.DupFlag.Replace);
                }
                if (this.m_ConceptCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_ConceptCodeSequence.Count > 0 || this.m_ConceptCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty)
                        this.m_ConceptCodeSequence.Write(outputMsg);
                }
                if (this.m_NumericValue.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_NumericValue.Mandatory == DataElement.Mandatories.ReqEmpty || this.m_NumericValue.Count > 0)
                        outputMsg.Add(this.m_NumericValue, DataElement.Sequence.DupFlag.Replace);
                }
                // Measurement Units Code Sequence is written last, after Numeric Value, even
                // though its element number is lower.
                if (this.m_MeasurementUnitsCodeSequence.Mandatory != DataElement.Mandatories.DontSend)
                {
                    if (this.m_MeasurementUnitsCodeSequence.Count > 0 || this.m_MeasurementUnitsCodeSequence.Mandatory == DataElement.Mandatories.ReqEmpty)
                        this.m_MeasurementUnitsCodeSequence.Write(outputMsg);
                }
		}
		// Read the group 0040 elements into the item.
		private void ReadGroup0040(DataElement.Group group)
		{
			// Each array names the one DataElement class expected for its attribute. It is handed
			// to SetDataElement together with the field by reference, so that call may replace the
			// field object itself.
			System.Type [] types_ValueType = {typeof(DataElement.CS)};
			System.Type [] types_DateTime = {typeof(DataElement.DT)};
			System.Type [] types_Date = {typeof(DataElement.DA)};
			System.Type [] types_Time = {typeof(DataElement.TM)};
			System.Type [] types_PersonName = {typeof(DataElement.PN)};
			System.Type [] types_UID = {typeof(DataElement.UI)};
			System.Type [] types_TextValue = {typeof(DataElement.UT)};
			System.Type [] types_NumericValue = {typeof(DataElement.DS)};
			foreach(DataElement.DataElementBase data in group)
			{
					// Only the element number is examined because Read calls this method solely
					// for group 0x0040.
					DataElement.DicomTag tag = data.Tag;
					ushort element = tag.Element;
					// Element numbers with no matching case fall through the switch and are
					// silently ignored.
					switch(element)
					{
                        case 0xA040: //Value Type
						SetDataElement(ref this.m_ValueType, data, types_ValueType);
						break;
					// A sequence attribute is read only when the incoming element is really an SQ;
					// any other element with that number is dropped.
					case 0xA043: //Concept Name Code Sequence
						if(data is DataElement.SQ) this.m_ConceptNameCodeSequence.Read((DataElement.SQ)data);
						break;
					case 0xA120: //DateTime
						SetDataElement(ref this.m_DateTime, data, types_DateTime);
						break;
					case 0xA121: //Date
						SetDataElement(ref this.m_Date, data, types_Date);
						break;
					case 0xA122: //Time
						SetDataElement(ref this.m_Time, data, types_Time);
						break;
					case 0xA123: //Person Name
						SetDataElement(ref this.m_PersonName, data, types_PersonName);
						break;
					case 0xA124: //UID
						SetDataElement(ref this.m_UID, data, types_UID);
						break;
					case 0xA160: //Text Value
						SetDataElement(ref this.m_TextValue, data, types_TextValue);
						break;
					case 0xA168: //Concept Code Sequence
						if(data is DataElement.SQ) this.m_ConceptCodeSequence.Read((DataElement.SQ)data);
						break;
					case 0xA30A: //Numeric Value
						SetDataElement(ref this.m_NumericValue, data, types_NumericValue);
						break;
					// Measurement Units Code Sequence also lies in group 0x0040, so the same
					// switch handles it despite its low element number.
					case 0x08EA: //Measurement Units Code Sequence
						if(data is DataElement.SQ) this.m_MeasurementUnitsCodeSequence.Read((DataElement.SQ)data);
						break;
					}
			}
		}
		/// <summary>
		/// Groups other than 0x0040 are skipped. Nothing is cleared before reading, so the fields
		/// keep whatever Create or earlier calls put there unless reading replaces them.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach(DataElement.Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				if(groupNumber == 0x0040) ReadGroup0040(group);
			}
		}
		/// <summary>
		/// Checks the simple elements with ValidateCount and the sub-collections with their own
		/// Validate, in declaration order. The enclosing Collection calls this for each item after
		/// a Read or after construction, and an exception from any check stops the checks that
		/// follow.
		/// </summary>
		public void Validate()
		{
			this.m_ValueType.ValidateCount();
			this.m_ConceptNameCodeSequence.Validate();
			this.m_DateTime.ValidateCount();
			this.m_Date.ValidateCount();
			this.m_Time.ValidateCount();
			this.m_PersonName.ValidateCount();
			this.m_UID.ValidateCount();
			this.m_TextValue.ValidateCount();
			this.m_ConceptCodeSequence.Validate();
			this.m_NumericValue.ValidateCount();
			this.m_MeasurementUnitsCodeSequence.Validate();
		}

		#endregion // Access Methods
	}
}
