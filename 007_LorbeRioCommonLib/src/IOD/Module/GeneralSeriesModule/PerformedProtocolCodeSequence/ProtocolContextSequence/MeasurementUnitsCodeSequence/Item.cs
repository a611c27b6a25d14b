/*
 * Models one coded entry of the sequence as ten data elements, each bound to a fixed group 0008
 * tag and wrapped with a getter, a single-value setter and two first-value readers. The
 * constructor creates every element empty and Optional. Read then fills them from the item's group
 * 0008 elements, and Write or DoWrite put the non-empty ones, plus those marked ReqEmpty, into an
 * output sequence item. CopyTo and Copy rebuild all ten elements in another Item, and Validate
 * runs each element's count check. Reading goes through SetDataElement, which is not defined in
 * this class.
 */
using System;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// Element for tag (0008,0100), created by the constructor so the accessors below can use
        /// it without a null check.
        /// </summary>
        private DataElement.SH m_CodeValue;
        public DataElement.SH CodeValue
        {
		    get {return m_CodeValue;}
        }
        /// <summary>
        /// Clears any earlier values and stores value as the only one, so Count is 1 after the call
        /// whatever it was before; a two-valued element, for example, becomes one-valued.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
			m_CodeValue.Count = 1;
            m_CodeValue[0] = value;

        }
        /// <summary>
        /// Returns defaultValue when the element holds no value, otherwise the first value; any
        /// later values are ignored.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0) return defaultValue;

            return m_CodeValue[0];
        }
        /// <summary>
        /// Strict form of the reader above: an empty element throws ApplicationException instead of
        /// giving a default.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            	throw new System.ApplicationException("CodeValue is empty");
            
            return m_CodeValue[0];
        }
        /// <summary>
        /// The nine elements that follow repeat the CodeValue pattern: a private element, a getter,
        /// a setter that leaves exactly one value, and first-value readers with and without a
        /// default.
        /// </summary>
        private DataElement.SH m_CodingSchemeDesignator;
        public DataElement.SH CodingSchemeDesignator
        {
		    get {return m_CodingSchemeDesignator;}
        }
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;

        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0) return defaultValue;

            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            	throw new System.ApplicationException("CodingSchemeDesignator is empty");
            
            return m_CodingSchemeDesignator[0];
        }
        private DataElement.SH m_CodingSchemeVersion;
        public DataElement.SH CodingSchemeVersion
        {
		    get {return m_CodingSchemeVersion;}
        }
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;

        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0) return defaultValue;

            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            	throw new System.ApplicationException("CodingSchemeVersion is empty");
            
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// CodeMeaning is an LO element rather than SH; its setter and readers follow the same
        /// rules.
        /// </summary>
        private DataElement.LO m_CodeMeaning;
        public DataElement.LO CodeMeaning
        {
		    get {return m_CodeMeaning;}
        }
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;

        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0) return defaultValue;

            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            	throw new System.ApplicationException("CodeMeaning is empty");
            
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Context identifier (0008,010F) is a CS element; the set, default and empty-throws rules
        /// match CodeValue.
        /// </summary>
        private DataElement.CS m_ContextIdentifier;
        public DataElement.CS ContextIdentifier
        {
		    get {return m_ContextIdentifier;}
        }
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;

        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0) return defaultValue;

            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            	throw new System.ApplicationException("ContextIdentifier is empty");
            
            return m_ContextIdentifier[0];
        }
        private DataElement.CS m_MappingResource;
        public DataElement.CS MappingResource
        {
		    get {return m_MappingResource;}
        }
        /// <summary>
        /// Setting replaces all earlier values with the single given string, as for the other CS
        /// fields.
        /// </summary>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
			m_MappingResource.Count = 1;
            m_MappingResource[0] = value;

        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0) return defaultValue;

            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            	throw new System.ApplicationException("MappingResource is empty");
            
            return m_MappingResource[0];
        }
        /// <summary>
        /// ContextGroupVersion is a DT element, so its setter and readers take and return
        /// DicomDateTime instead of string; when it is empty, the readers return the supplied
        /// default or throw, as the string readers do.
        /// </summary>
        private DataElement.DT m_ContextGroupVersion;
        public DataElement.DT ContextGroupVersion
        {
		    get {return m_ContextGroupVersion;}
        }
        public void Set_ContextGroupVersion(DataElement.DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;

        }
        public DataElement.DicomDateTime GetFirst_ContextGroupVersion(DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0) return defaultValue;

            return m_ContextGroupVersion[0];
        }
        public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            	throw new System.ApplicationException("ContextGroupVersion is empty");
            
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Extension flag (0008,010B) is a CS element; it is written only once it holds a value
        /// unless its Mandatory is changed.
        /// </summary>
        private DataElement.CS m_ContextGroupExtensionFlag;
        public DataElement.CS ContextGroupExtensionFlag
        {
		    get {return m_ContextGroupExtensionFlag;}
        }
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;

        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;

            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            	throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Local version is a second DT element, tag (0008,0107), with the same DicomDateTime
        /// accessors as ContextGroupVersion.
        /// </summary>
        private DataElement.DT m_ContextGroupLocalVersion;
        public DataElement.DT ContextGroupLocalVersion
        {
		    get {return m_ContextGroupLocalVersion;}
        }
        public void Set_ContextGroupLocalVersion(DataElement.DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;

        }
        public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;

            return m_ContextGroupLocalVersion[0];
        }
        public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            	throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// UI element for tag (0008,010D), handled as a string like the SH and CS fields.
        /// </summary>
        private DataElement.UI m_ContextGroupExtensionCreatorUID;
        public DataElement.UI ContextGroupExtensionCreatorUID
        {
		    get {return m_ContextGroupExtensionCreatorUID;}
        }
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;

        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;

            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            	throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            
            return m_ContextGroupExtensionCreatorUID[0];
        }
		/// <summary>
		/// Runs Create so every element exists before any setter, reader, Read or Write touches it.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Binds each field to its tag and element class and marks it Optional. With Optional,
		/// DoWrite emits an element only once it holds a value; setting Mandatory to ReqEmpty makes
		/// it written even when empty, and DontSend suppresses it.
		/// </summary>
		private void Create()
		{
			m_CodeValue = new DataElement.SH(new DataElement.DicomTag(0x0008, 0x0100));
			m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new DataElement.SH(new DataElement.DicomTag(0x0008, 0x0102));
			m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new DataElement.SH(new DataElement.DicomTag(0x0008, 0x0103));
			m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
			m_CodeMeaning = new DataElement.LO(new DataElement.DicomTag(0x0008, 0x0104));
			m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
			m_ContextIdentifier = new DataElement.CS(new DataElement.DicomTag(0x0008, 0x010F));
			m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
			m_MappingResource = new DataElement.CS(new DataElement.DicomTag(0x0008, 0x0105));
			m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new DataElement.DT(new DataElement.DicomTag(0x0008, 0x0106));
			m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new DataElement.CS(new DataElement.DicomTag(0x0008, 0x010B));
			m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new DataElement.DT(new DataElement.DicomTag(0x0008, 0x0107));
			m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new DataElement.UI(new DataElement.DicomTag(0x0008, 0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
		}

		/// <summary>
		/// Adds a new item to the output sequence and fills it through DoWrite; each call adds one
		/// more item, so writing the same Item twice gives two items.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
			DataElement.Sequence outItem = outputSq.AddItem();

			DoWrite(outItem);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
        /// <summary>
        /// Replaces each of the target's ten elements with the result of that element's Copy, cast
        /// back to its class, and returns the target. A field added to this class needs a line here
        /// too, or copies will keep the target's own empty element for it.
        /// </summary>
        public Item CopyTo(Item to)
        {
          	to.m_CodeValue = (DataElement.SH) m_CodeValue.Copy();
          	to.m_CodingSchemeDesignator = (DataElement.SH) m_CodingSchemeDesignator.Copy();
          	to.m_CodingSchemeVersion = (DataElement.SH) m_CodingSchemeVersion.Copy();
          	to.m_CodeMeaning = (DataElement.LO) m_CodeMeaning.Copy();
          	to.m_ContextIdentifier = (DataElement.CS) m_ContextIdentifier.Copy();
          	to.m_MappingResource = (DataElement.CS) m_MappingResource.Copy();
          	to.m_ContextGroupVersion = (DataElement.DT) m_ContextGroupVersion.Copy();
          	to.m_ContextGroupExtensionFlag = (DataElement.CS) m_ContextGroupExtensionFlag.Copy();
          	to.m_ContextGroupLocalVersion = (DataElement.DT) m_ContextGroupLocalVersion.Copy();
          	to.m_ContextGroupExtensionCreatorUID = (DataElement.UI) m_ContextGroupExtensionCreatorUID.Copy();

            return to;
        }
        /// <summary>
        /// Returns object, so callers must cast it; Collection.CopyTo stores it in its list without
        /// a cast.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        /// <summary>
        /// For each element in field order, DontSend skips it; otherwise the element is added when
        /// it holds at least one value or its Mandatory is ReqEmpty. Example: an Optional element
        /// with Count 0 is left out, the same element with ReqEmpty is added with no value, and an
        /// element holding a value is added unless it is DontSend. Every add passes the Replace
        /// duplicate flag.
        /// </summary>
        public void DoWrite(DataElement.Sequence outputMsg)
        {
        	if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0)
					outputMsg.Add(m_CodeValue,DataElement.Sequence.DupFlag.Replace);
			}
        	if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
					outputMsg.Add(m_CodingSchemeDesignator,DataElement.Sequence.DupFlag.Replace);
			}
        	if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
					outputMsg.Add(m_CodingSchemeVersion,DataElement.Sequence.DupFlag.Replace);
			}
        	if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
					outputMsg.Add(m_CodeMeaning,DataElement.Sequence.DupFlag.Replace);
			}
        	if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
					outputMsg.Add(m_ContextIdentifier,DataElement.Sequence.DupFlag.Replace);
			}
        	if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0)
					outputMsg.Add(m_MappingResource,DataElement.Sequence.DupFlag.Replace);
			}
        	if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
					outputMsg.Add(m_ContextGroupVersion,DataElement.Sequence.DupFlag.Replace);
			}
        	if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionFlag,DataElement.Sequence.DupFlag.Replace);
			}
        	if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
					outputMsg.Add(m_ContextGroupLocalVersion,DataElement.Sequence.DupFlag.Replace);
			}
        	if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
			{
		    	if (m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
					outputMsg.Add(m_ContextGroupExtensionCreatorUID,DataElement.Sequence.DupFlag.Replace);
			}
		}
		/// <summary>
		/// Sends each element of group 0008 to the matching field by its element number. Each call
		/// passes the field by ref, together with a one-entry array naming the element class
		/// expected for that tag, so SetDataElement can store the incoming element into the field.
		/// Element numbers not listed are ignored, and a tag seen twice is handled twice, in the
		/// order the group yields it.
		/// </summary>
		private void ReadGroup0008(DataElement.Group group)
		{
			foreach(DataElement.DataElementBase dataElement in group)
			{
				ushort nElement = dataElement.Tag.Element;
				switch(nElement)
				{
					case 0x0100:
						Type[] aType0100 = {typeof(DataElement.SH)};
						SetDataElement(ref m_CodeValue, dataElement, aType0100);
						break;
					case 0x0102:
						Type[] aType0102 = {typeof(DataElement.SH)};
						SetDataElement(ref m_CodingSchemeDesignator, dataElement, aType0102);
						break;
					case 0x0103:
						Type[] aType0103 = {typeof(DataElement.SH)};
						SetDataElement(ref m_CodingSchemeVersion, dataElement, aType0103);
						break;
					case 0x0104:
						Type[] aType0104 = {typeof(DataElement.LO)};
						SetDataElement(ref m_CodeMeaning, dataElement, aType0104);
						break;
					case 0x010F:
						Type[] aType010F = {typeof(DataElement.CS)};
						SetDataElement(ref m_ContextIdentifier, dataElement, aType010F);
						break;
					case 0x0105:
						Type[] aType0105 = {typeof(DataElement.CS)};
						SetDataElement(ref m_MappingResource, dataElement, aType0105);
						break;
					case 0x0106:
						Type[] aType0106 = {typeof(DataElement.DT)};
						SetDataElement(ref m_ContextGroupVersion, dataElement, aType0106);
						break;
					case 0x010B:
						Type[] aType010B = {typeof(DataElement.CS)};
						SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, aType010B);
						break;
					case 0x0107:
						Type[] aType0107 = {typeof(DataElement.DT)};
						SetDataElement(ref m_ContextGroupLocalVersion, dataElement, aType0107);
						break;
					case 0x010D:
						Type[] aType010D = {typeof(DataElement.UI)};
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, aType010D);
						break;
				}
			}
		}
		/// <summary>
		/// Only group 0008 is handled; elements in any other group are skipped. Fields are not
		/// reset first, so an element missing from the input keeps whatever value it had, such as
		/// one stored earlier through a Set_ method.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{
			foreach(DataElement.Group group in inputMsg)
			{
				ushort nGroup = group.GroupNumber;
				switch(nGroup)
				{
					case 0x0008:
						ReadGroup0008(group);						
						break;
				}
			}
		}
		/// <summary>
		/// Runs the count check of each of the ten elements in field order; what a failed check
		/// does is decided by ValidateCount. Collection.Validate calls this once per item.
		/// </summary>
		public void Validate()
		{
		
        	m_CodeValue.ValidateCount();
        	m_CodingSchemeDesignator.ValidateCount();
        	m_CodingSchemeVersion.ValidateCount();
        	m_CodeMeaning.ValidateCount();
        	m_ContextIdentifier.ValidateCount();
        	m_MappingResource.ValidateCount();
        	m_ContextGroupVersion.ValidateCount();
        	m_ContextGroupExtensionFlag.ValidateCount();
        	m_ContextGroupLocalVersion.ValidateCount();
        	m_ContextGroupExtensionCreatorUID.ValidateCount();
		}
	}
}
