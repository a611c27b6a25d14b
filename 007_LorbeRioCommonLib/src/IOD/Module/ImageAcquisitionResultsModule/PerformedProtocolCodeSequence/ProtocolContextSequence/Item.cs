using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence;
using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence;
using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence;
using LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence;

namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence 
{
	/// <summary>
	/// 	Item Macro class
	/// </summary>
	public class Item : ItemBase
	{ 
		/// <summary>
    	/// Initializes a new instance of the <see cref="Item"/> class.
    	/// </summary>
		public Item() 
		{
			// Every field is built here so that no getter, setter, copy or write ever meets a null
			// element; a fresh item holds no values but has all its elements and empty sub-lists.
			Create();	
		}
		
		/// <summary>
        /// Create elements for Item
        /// </summary>
		private void Create()
		{
			m_ValueType       = new CS(DicomTag.ValueType);
			// ValueType is the only element marked Req; all other single-valued elements are
			// Optional, so Validate can only fail on ValueType or inside a nested sequence.
			m_ValueType.Mandatory = Mandatories.Req;
			// The nested sequence lists keep their default Mandatory of Unspecified, which DoWrite
			// treats as "write only when not empty".
			m_ConceptNameCodeSequence = new ConceptNameCodeSequence.Collection();
			m_DateTime    = new DT(DicomTag.DateTime);
			m_DateTime.Mandatory = Mandatories.Optional;
			m_Date        = new DA(DicomTag.Date);
			m_Date.Mandatory = Mandatories.Optional;
			m_Time        = new TM(DicomTag.Time);
			m_Time.Mandatory = Mandatories.Optional;
			m_PersonName      = new PN(DicomTag.PersonName);
			m_PersonName.Mandatory = Mandatories.Optional;
			m_UID         = new UI(DicomTag.UID);
			m_UID.Mandatory = Mandatories.Optional;
			m_TextValue   = new UT(DicomTag.TextValue);
			m_TextValue.Mandatory = Mandatories.Optional;
			m_ConceptCodeSequence = new ConceptCodeSequence.Collection();
			m_NumericValue    = new DS(DicomTag.NumericValue);
			m_NumericValue.Mandatory = Mandatories.Optional;
			m_MeasurementUnitsCodeSequence = new MeasurementUnitsCodeSequence.Collection();
			m_ContentItemModifierSequence = new ContentItemModifierSequence.Collection();
		}
		
		#region Private attributes

		/// <summary>
		/// These fields are not readonly because CopyTo and SetDataElement replace them with new
		/// instances rather than filling the existing ones.
		/// </summary>
		CS m_ValueType;
        private ConceptNameCodeSequence.Collection m_ConceptNameCodeSequence;
		DT m_DateTime;
		DA m_Date;
		TM m_Time;
		PN m_PersonName;
		UI m_UID;
		UT m_TextValue;
        private ConceptCodeSequence.Collection m_ConceptCodeSequence;
		DS m_NumericValue;
        private MeasurementUnitsCodeSequence.Collection m_MeasurementUnitsCodeSequence;
        private ContentItemModifierSequence.Collection m_ContentItemModifierSequence;
		#endregion
		
		#region Public properties

		/// <summary>
        /// Gets value of m_ValueType attribute.
        /// </summary>
		public CS ValueType 
		{ 
			get { return m_ValueType; } 
		}
		/// <summary>
		/// Sets the value of  m_ValueType attribute
		/// </summary>
        /// <param name="value">The value.</param>
		public void Set_ValueType(string value) 
		{
			// Emptying first and then setting Count to 1 leaves exactly one value, so any earlier
			// multi-valued content is dropped instead of keeping its trailing values.
			m_ValueType.Empty();
			m_ValueType.Count = 1;
			m_ValueType[0] = value;
		}

		/// <summary>
        /// Gets the first value of  m_ValueType attribute
        /// </summary>
		public string GetFirst_ValueType(string defaultValue) 
		{
			// An empty element returns the caller's default here, while the overload without an
			// argument throws; pick the overload by whether absence is an error.
			if (m_ValueType.Count == 0) return defaultValue;
			return m_ValueType[0];
		}

		/// <summary>
        /// Gets the first value of  m_ValueType attribute
        /// </summary>
		public string GetFirst_ValueType() 
		{
			if (m_ValueType.Count == 0) throw new ApplicationException("ValueType is empty");
			return m_ValueType[0];
		}

        /// <summary>
        /// Gets value of m_ConceptNameCodeSequence attribute.
        /// </summary>
        public ConceptNameCodeSequence.Collection ConceptNameCodeSequence
        {
            get { return m_ConceptNameCodeSequence; }
        }
        /// <summary>
        /// Gets the first value of  m_ConceptNameCodeSequence attribute, or append a new one to m_ConceptNameCodeSequence if m_ConceptNameCodeSequence is empty.
        /// </summary>
        public ConceptNameCodeSequence.Item GetAppend_ConceptNameCodeSequence()
        {
            // Calls made after the first append return the existing first entry, so repeated calls
            // never add a second item; use the collection's Append to add more.
            if (m_ConceptNameCodeSequence.Count == 0) m_ConceptNameCodeSequence.Append();
            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Gets the first value of  m_ConceptNameCodeSequence attribute
        /// </summary>
        public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence()
        {
            // Throws ApplicationException instead of returning null, so callers that expect the
            // sub-list to be present fail loudly.
            if (m_ConceptNameCodeSequence.Count == 0) throw new ApplicationException("ConceptNameCodeSequence is empty");
            return m_ConceptNameCodeSequence[0];
        }

        /// <summary>
        /// Gets the first value of  m_ConceptNameCodeSequence attribute or defaultValue if m_ConceptNameCodeSequence does not exist.
        /// </summary>
        public ConceptNameCodeSequence.Item GetFirst_ConceptNameCodeSequence(ConceptNameCodeSequence.Item defaultValue)
        {
            // A null default is allowed and will be returned as it is when the sub-list is empty.
            if (m_ConceptNameCodeSequence.Count == 0) return defaultValue;
            return m_ConceptNameCodeSequence[0];
        }

		/// <summary>
        /// Gets value of m_DateTime attribute.
        /// </summary>
		public DT DateTime 
		{ 
			get { return m_DateTime; } 
		}
		/// <summary>
		/// Sets the value of  m_DateTime attribute
		/// </summary>
        /// <param name="value">The value.</param>
		public void Set_DateTime(DicomDateTime value) 
		{
			// Same replace-with-one-value rule as Set_ValueType; the DicomDateTime is stored at
			// index zero of the DT element.
			m_DateTime.Empty();
			m_DateTime.Count = 1;
			m_DateTime[0] = value;
		}

		/// <summary>
        /// Gets the first value of  m_DateTime attribute
        /// </summary>
		public DicomDateTime GetFirst_DateTime(DicomDateTime defaultValue) 
		{
			if (m_DateTime.Count == 0) return defaultValue;
			return m_DateTime[0];
		}

		/// <summary>
        /// Gets the first value of  m_DateTime attribute
        /// </summary>
		public DicomDateTime GetFirst_DateTime() 
		{
			if (m_DateTime.Count == 0) throw new ApplicationException("DateTime is empty");
			return m_DateTime[0];
		}

		/// <summary>
        /// Gets value of m_Date attribute.
        /// </summary>
		public DA Date 
		{ 
			get { return m_Date; } 
		}
		/// <summary>
		/// Sets the value of  m_Date attribute
		/// </summary>
        /// <param name="value">The value.</param>
		public void Set_Date(DicomDateTime value) 
		{
			// Date and Time also take a DicomDateTime, so one value type feeds DT, DA and TM
			// alike.
			m_Date.Empty();
			m_Date.Count = 1;
			m_Date[0] = value;
		}

		/// <summary>
        /// Gets the first value of  m_Date attribute
        /// </summary>
		public DicomDateTime GetFirst_Date(DicomDateTime defaultValue) 
		{
			if (m_Date.Count == 0) return defaultValue;
			return m_Date[0];
		}

		/// <summary>
        /// Gets the first value of  m_Date attribute
        /// </summary>
		public DicomDateTime GetFirst_Date() 
		{
			if (m_Date.Count == 0) throw new ApplicationException("Date is empty");
			return m_Date[0];
		}

		/// <summary>
        /// Gets value of m_Time attribute.
        /// </summary>
		public TM Time 
		{ 
			get { return m_Time; } 
		}
		/// <summary>
		/// Sets the value of  m_Time attribute
		/// </summary>
        /// <param name="value">The value.</param>
		public void Set_Time(DicomDateTime value) 
		{
			m_Time.Empty();
			m_Time.Count = 1;
			m_Time[0] = value;
		}

		/// <summary>
        /// Gets the first value of  m_Time attribute
        /// </summary>
		public DicomDateTime GetFirst_Time(DicomDateTime defaultValue) 
		{
			if (m_Time.Count == 0) return defaultValue;
			return m_Time[0];
		}

		/// <summary>
        /// Gets the first value of  m_Time attribute
        /// </summary>
		public DicomDateTime GetFirst_Time() 
		{
			if (m_Time.Count == 0) throw new ApplicationException("Time is empty");
			return m_Time[0];
		}

		/// <summary>
        /// Gets value of m_PersonName attribute.
        /// </summary>
		public PN PersonName 
		{ 
			get { return m_PersonName; } 
		}
		/// <summary>
		/// Sets the value of  m_PersonName attribute
		/// </summary>
        /// <param name="value">The value.</param>
		public void Set_PersonName(PersonName value) 
		{
			// Any earlier names are removed; the item then holds exactly this one person name.
			m_PersonName.Empty();
			m_PersonName.Count = 1;
			m_PersonName[0] = value;
		}

		/// <summary>
        /// Gets the first value of  m_PersonName attribute
        /// </summary>
		public PersonName GetFirst_PersonName(PersonName defaultValue) 
		{
			if (m_PersonName.Count == 0) return defaultValue;
			return m_PersonName[0];
		}

		/// <summary>
        /// Gets the first value of  m_PersonName attribute
        /// </summary>
		public PersonName GetFirst_PersonName() 
		{
			if (m_PersonName.Count == 0) throw new ApplicationException("PersonName is empty");
			return m_PersonName[0];
		}

		/// <summary>
        /// Gets value of m_UID attribute.
        /// </summary>
		public UI UID 
		{ 
			get { return m_UID; } 
		}
		/// <summary>
		/// Sets the value of  m_UID attribute
		/// </summary>
        /// <param name="value">The value.</param>
		public void Set_UID(string value) 
		{
			m_UID.Empty();
			m_UID.Count = 1;
			m_UID[0] = value;
		}

		/// <summary>
        /// Gets the first value of  m_UID attribute
        /// </summary>
		public string GetFirst_UID(string defaultValue) 
		{
			if (m_UID.Count == 0) return defaultValue;
			return m_UID[0];
		}

		/// <summary>
        /// Gets the first value of  m_UID attribute
        /// </summary>
		public string GetFirst_UID() 
		{
			if (m_UID.Count == 0) throw new ApplicationException("UID is empty");
			return m_UID[0];
		}

		/// <summary>
        /// Gets value of m_TextValue attribute.
        /// </summary>
		public UT TextValue 
		{ 
			get { return m_TextValue; } 
		}
		/// <summary>
		/// Sets the value of  m_TextValue attribute
		/// </summary>
        /// <param name="value">The value.</param>
		public void Set_TextValue(string value) 
		{
			m_TextValue.Empty();
			m_TextValue.Count = 1;
			m_TextValue[0] = value;
		}

		/// <summary>
        /// Gets the first value of  m_TextValue attribute
        /// </summary>
		public string GetFirst_TextValue(string defaultValue) 
		{
			if (m_TextValue.Count == 0) return defaultValue;
			return m_TextValue[0];
		}

		/// <summary>
        /// Gets the first value of  m_TextValue attribute
        /// </summary>
		public string GetFirst_TextValue() 
		{
			if (m_TextValue.Count == 0) throw new ApplicationException("TextValue is empty");
			return m_TextValue[0];
		}

        /// <summary>
        /// Gets value of m_ConceptCodeSequence attribute.
        /// </summary>
        public ConceptCodeSequence.Collection ConceptCodeSequence
        {
            get { return m_ConceptCodeSequence; }
        }
        /// <summary>
        /// Gets the first value of  m_ConceptCodeSequence attribute, or append a new one to m_ConceptCodeSequence if m_ConceptCodeSequence is empty.
        /// </summary>
        public ConceptCodeSequence.Item GetAppend_ConceptCodeSequence()
        {
            // The concept code list is created empty, so the first call appends an item and each
            // later call returns that same one.
            if (m_ConceptCodeSequence.Count == 0) m_ConceptCodeSequence.Append();
            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// Gets the first value of  m_ConceptCodeSequence attribute
        /// </summary>
        public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence()
        {
            if (m_ConceptCodeSequence.Count == 0) throw new ApplicationException("ConceptCodeSequence is empty");
            return m_ConceptCodeSequence[0];
        }

        /// <summary>
        /// Gets the first value of  m_ConceptCodeSequence attribute or defaultValue if m_ConceptCodeSequence does not exist.
        /// </summary>
        public ConceptCodeSequence.Item GetFirst_ConceptCodeSequence(ConceptCodeSequence.Item defaultValue)
        {
            if (m_ConceptCodeSequence.Count == 0) return defaultValue;
            return m_ConceptCodeSequence[0];
        }

		/// <summary>
        /// Gets value of m_NumericValue attribute.
        /// </summary>
		public DS NumericValue 
		{ 
			get { return m_NumericValue; } 
		}
		/// <summary>
		/// Sets the value of  m_NumericValue attribute
		/// </summary>
        /// <param name="value">The value.</param>
		public void Set_NumericValue(string value) 
		{
			// The numeric value is stored as the string given, with no parsing here, so its format
			// is up to the caller.
			m_NumericValue.Empty();
			m_NumericValue.Count = 1;
			m_NumericValue[0] = value;
		}

		/// <summary>
        /// Gets the first value of  m_NumericValue attribute
        /// </summary>
		public string GetFirst_NumericValue(string defaultValue) 
		{
			if (m_NumericValue.Count == 0) return defaultValue;
			return m_NumericValue[0];
		}

		/// <summary>
        /// Gets the first value of  m_NumericValue attribute
        /// </summary>
		public string GetFirst_NumericValue() 
		{
			if (m_NumericValue.Count == 0) throw new ApplicationException("NumericValue is empty");
			return m_NumericValue[0];
		}

        /// <summary>
        /// Gets value of m_MeasurementUnitsCodeSequence attribute.
        /// </summary>
        public MeasurementUnitsCodeSequence.Collection MeasurementUnitsCodeSequence
        {
            get { return m_MeasurementUnitsCodeSequence; }
        }
        /// <summary>
        /// Gets the first value of  m_MeasurementUnitsCodeSequence attribute, or append a new one to m_MeasurementUnitsCodeSequence if m_MeasurementUnitsCodeSequence is empty.
        /// </summary>
        public MeasurementUnitsCodeSequence.Item GetAppend_MeasurementUnitsCodeSequence()
        {
            // As with the other sub-lists, this returns index zero and only appends when the list
            // has no items.
            if (m_MeasurementUnitsCodeSequence.Count == 0) m_MeasurementUnitsCodeSequence.Append();
            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Gets the first value of  m_MeasurementUnitsCodeSequence attribute
        /// </summary>
        public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence()
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0) throw new ApplicationException("MeasurementUnitsCodeSequence is empty");
            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Gets the first value of  m_MeasurementUnitsCodeSequence attribute or defaultValue if m_MeasurementUnitsCodeSequence does not exist.
        /// </summary>
        public MeasurementUnitsCodeSequence.Item GetFirst_MeasurementUnitsCodeSequence(MeasurementUnitsCodeSequence.Item defaultValue)
        {
            if (m_MeasurementUnitsCodeSequence.Count == 0) return defaultValue;
            return m_MeasurementUnitsCodeSequence[0];
        }

        /// <summary>
        /// Gets value of m_ContentItemModifierSequence attribute.
        /// </summary>
        public ContentItemModifierSequence.Collection ContentItemModifierSequence
        {
            get { return m_ContentItemModifierSequence; }
        }
        /// <summary>
        /// Gets the first value of  m_ContentItemModifierSequence attribute, or append a new one to m_ContentItemModifierSequence if m_ContentItemModifierSequence is empty.
        /// </summary>
        public ContentItemModifierSequence.Item GetAppend_ContentItemModifierSequence()
        {
            // Only the first modifier can be reached through this helper; later modifiers need the
            // collection itself.
            if (m_ContentItemModifierSequence.Count == 0) m_ContentItemModifierSequence.Append();
            return m_ContentItemModifierSequence[0];
        }

        /// <summary>
        /// Gets the first value of  m_ContentItemModifierSequence attribute
        /// </summary>
        public ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence()
        {
            if (m_ContentItemModifierSequence.Count == 0) throw new ApplicationException("ContentItemModifierSequence is empty");
            return m_ContentItemModifierSequence[0];
        }

        /// <summary>
        /// Gets the first value of  m_ContentItemModifierSequence attribute or defaultValue if m_ContentItemModifierSequence does not exist.
        /// </summary>
        public ContentItemModifierSequence.Item GetFirst_ContentItemModifierSequence(ContentItemModifierSequence.Item defaultValue)
        {
            if (m_ContentItemModifierSequence.Count == 0) return defaultValue;
            return m_ContentItemModifierSequence[0];
        }

		#endregion
		
		#region Public methods

		///<summary>
		///Writes Item fields into outputSq
		///</summary>
        /// <param name="outputSq">The output sq.</param>
		public void Write(SQ outputSq) 
		{
			// Each call adds a new item to outputSq, so writing the same Item twice produces two
			// entries.
			Sequence seq = outputSq.AddItem();
			DoWrite(seq);
		}

        /// <summary>
        /// Dumps the specified margin.
        /// </summary>
        /// <param name="margin">The margin.</param>
        /// <returns></returns>
        public string Dump(string margin)
        {
            // Collection.Dump appends this text once for every item.
            return "Unimplemented";
        }

        /// <summary>
        /// Copies the contents of this object to that object.
        /// </summary>
        /// <param name="to">The object copied into.</param>
        /// <returns>"To" object.</returns>
        public Item CopyTo(Item to)
        {
            // Every element and sub-list is copied into new instances and assigned to the target,
            // so later changes to either item do not touch the other.
            to.m_ValueType = (CS)m_ValueType.Copy();
            // Sub-lists are copied through Collection.Copy, which copies each of their items in
            // turn.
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
        /// Copies this object.
        /// </summary>
        /// <returns></returns>
        public object Copy()
        {
            // The new Item's constructor builds default elements, and CopyTo then replaces all of
            // them.
            return CopyTo(new Item());
        }

        /// <summary>
        /// Writes to the specified output MSG.
        /// </summary>
        /// <param name="outputMsg">The output MSG.</param>
		public void DoWrite(Sequence outputMsg)
		{
            // DontSend suppresses the element whatever it holds; the other states write it only
            // when it has values or is ReqEmpty, which sends an empty element.
            if (m_ValueType.Mandatory != Mandatories.DontSend)
            {
                if ((m_ValueType.Mandatory == Mandatories.ReqEmpty) || (m_ValueType.Count > 0))
                    outputMsg.Add(m_ValueType, Sequence.DupFlag.Replace);
            }
            if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
            {
                // An empty sub-list is skipped unless it is ReqEmpty, which writes an empty
                // sequence.
                if ((m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_ConceptNameCodeSequence.Count > 0))
                    m_ConceptNameCodeSequence.Write(outputMsg);
            }
            if (m_DateTime.Mandatory != Mandatories.DontSend)
            {
                if ((m_DateTime.Mandatory == Mandatories.ReqEmpty) || (m_DateTime.Count > 0))
                    outputMsg.Add(m_DateTime, Sequence.DupFlag.Replace);
            }
            if (m_Date.Mandatory != Mandatories.DontSend)
            {
                if ((m_Date.Mandatory == Mandatories.ReqEmpty) || (m_Date.Count > 0))
                    outputMsg.Add(m_Date, Sequence.DupFlag.Replace);
            }
            if (m_Time.Mandatory != Mandatories.DontSend)
            {
                if ((m_Time.Mandatory == Mandatories.ReqEmpty) || (m_Time.Count > 0))
                    outputMsg.Add(m_Time, Sequence.DupFlag.Replace);
            }
            if (m_PersonName.Mandatory != Mandatories.DontSend)
            {
                if ((m_PersonName.Mandatory == Mandatories.ReqEmpty) || (m_PersonName.Count > 0))
                    outputMsg.Add(m_PersonName, Sequence.DupFlag.Replace);
            }
            if (m_UID.Mandatory != Mandatories.DontSend)
            {
                if ((m_UID.Mandatory == Mandatories.ReqEmpty) || (m_UID.Count > 0))
                    outputMsg.Add(m_UID, Sequence.DupFlag.Replace);
            }
            if (m_TextValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_TextValue.Mandatory == Mandatories.ReqEmpty) || (m_TextValue.Count > 0))
                    outputMsg.Add(m_TextValue, Sequence.DupFlag.Replace);
            }
            if (m_ConceptCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_ConceptCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_ConceptCodeSequence.Count > 0))
                    m_ConceptCodeSequence.Write(outputMsg);
            }
            if (m_NumericValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_NumericValue.Mandatory == Mandatories.ReqEmpty) || (m_NumericValue.Count > 0))
                    outputMsg.Add(m_NumericValue, Sequence.DupFlag.Replace);
            }
            if (m_MeasurementUnitsCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_MeasurementUnitsCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_MeasurementUnitsCodeSequence.Count > 0))
                    m_MeasurementUnitsCodeSequence.Write(outputMsg);
            }
            if (m_ContentItemModifierSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContentItemModifierSequence.Mandatory == Mandatories.ReqEmpty) || (m_ContentItemModifierSequence.Count > 0))
                    m_ContentItemModifierSequence.Write(outputMsg);
            }
        }

		/// <summary>
		/// Only elements of group 0040 reach here; the element number picks the field, and unknown
		/// numbers are ignored.
		/// </summary>
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0xA040: // ValueType
					{
						// SetDataElement is given the one value representation accepted for this
						// tag and may replace the field through the ref.
						Type[] AllowedTypes = new Type[]{typeof(CS)};
						SetDataElement(ref m_ValueType, dataElement, AllowedTypes);
						break;
					}
					case 0xA043: // ConceptNameCodeSequence
						// A sequence tag that was read as some other element type is skipped,
						// which leaves the sub-list unchanged.
						if (dataElement is SQ)
						{
							// Read appends to the existing list without clearing it, so reading
							// into a filled item adds to its entries.
							m_ConceptNameCodeSequence.Read((SQ)dataElement);
						}
						break;
					case 0xA120: // DateTime
					{
						Type[] AllowedTypes = new Type[]{typeof(DT)};
						SetDataElement(ref m_DateTime, dataElement, AllowedTypes);
						break;
					}
					case 0xA121: // Date
					{
						Type[] AllowedTypes = new Type[]{typeof(DA)};
						SetDataElement(ref m_Date, dataElement, AllowedTypes);
						break;
					}
					case 0xA122: // Time
					{
						Type[] AllowedTypes = new Type[]{typeof(TM)};
						SetDataElement(ref m_Time, dataElement, AllowedTypes);
						break;
					}
					case 0xA123: // PersonName
					{
						Type[] AllowedTypes = new Type[]{typeof(PN)};
						SetDataElement(ref m_PersonName, dataElement, AllowedTypes);
						break;
					}
					case 0xA124: // UID
					{
						Type[] AllowedTypes = new Type[]{typeof(UI)};
						SetDataElement(ref m_UID, dataElement, AllowedTypes);
						break;
					}
					case 0xA160: // TextValue
					{
						Type[] AllowedTypes = new Type[]{typeof(UT)};
						SetDataElement(ref m_TextValue, dataElement, AllowedTypes);
						break;
					}
					case 0xA168: // ConceptCodeSequence
						if (dataElement is SQ)
						{
							m_ConceptCodeSequence.Read((SQ)dataElement);
						}
						break;
					case 0xA30A: // NumericValue
					{
						Type[] AllowedTypes = new Type[]{typeof(DS)};
						SetDataElement(ref m_NumericValue, dataElement, AllowedTypes);
						break;
					}
					// Multi-valued tags are matched only on the element number; the group number
					// was already checked in Read.
					case 0x08EA: // MeasurementUnitsCodeSequence
						if (dataElement is SQ)
						{
							m_MeasurementUnitsCodeSequence.Read((SQ)dataElement);
						}
						break;
					case 0x0441: // ContentItemModifierSequence
						if (dataElement is SQ)
						{
							m_ContentItemModifierSequence.Read((SQ)dataElement);
						}
						break;
				}
			}
		}
		/// <summary>
        /// Reads the specified input MSG.
        /// </summary>
        /// <param name="inputMsg">The input MSG.</param>
		public void Read(Sequence inputMsg)
		{
			// Groups other than 0040 are ignored, because all of this item's tags belong to group
			// 0040.
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0040:
						ReadGroup0040(group);
						break;
				}
			}
		}

		/// <summary>
		/// Check that count of each attribute is conform to mandatory
		/// </summary>
		/// <exception cref="ApplicationException">Missing mandatory attribute in dataset</exception>
		public void Validate()
		{
			// Single elements check their own count against Mandatory, and sub-lists validate each
			// of their items; the first failure throws and stops the checks that follow.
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
}
