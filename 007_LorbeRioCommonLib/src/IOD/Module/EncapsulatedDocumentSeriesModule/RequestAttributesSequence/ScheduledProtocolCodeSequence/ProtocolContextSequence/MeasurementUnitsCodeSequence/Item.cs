/*
 * Represents one item of the MeasurementUnitsCodeSequence as ten typed DICOM attributes from group
 * 0008, from Code Value (0008,0100) and Code Meaning (0008,0104) to the context group fields. The
 * constructor builds every element with its tag and marks it Optional, so the fields are never
 * null and the accessors work at once. Read walks the groups of an incoming sequence item and
 * hands each recognised group 0008 element to SetDataElement. Write adds a new item to an SQ, and
 * DoWrite then adds each element whose Mandatory setting and value count call for it. Copy gives a
 * new Item built from copies of all ten elements.
 */
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// Code Value (0008,0100). The property exposes the element object itself, so callers can
        /// change its values or its Mandatory setting directly.
        /// </summary>
        private DataElement.SH m_CodeValue;
        public DataElement.SH CodeValue
        {
            get
            {
                return m_CodeValue;
            }
        }
        /// <summary>
        /// Clears existing values and leaves exactly one, so a multi-valued element read earlier is
        /// reduced to this single value.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns defaultValue instead of failing when the element holds no value; only value 0 is
        /// ever returned, even when more are present.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
        }
        /// <summary>
        /// Throwing variant: an empty element raises ApplicationException naming the attribute, so
        /// use it only where a value is required.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }


        /// <summary>
        /// Coding Scheme Designator (0008,0102), handled by the same Set and GetFirst pattern as
        /// CodeValue.
        /// </summary>
        private DataElement.SH m_CodingSchemeDesignator;
        public DataElement.SH CodingSchemeDesignator
        {
            get
            {
                return m_CodingSchemeDesignator;
            }
        }
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>
        /// Example: with no value read, GetFirst_CodingSchemeDesignator("X") returns "X", while the
        /// parameterless form throws.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }


        /// <summary>
        /// Coding Scheme Version (0008,0103), held as SH.
        /// </summary>
        private DataElement.SH m_CodingSchemeVersion;
        public DataElement.SH CodingSchemeVersion
        {
            get
            {
                return m_CodingSchemeVersion;
            }
        }
        /// <summary>
        /// Calling Set twice leaves only the second value, since each call empties the element
        /// first.
        /// </summary>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }


        /// <summary>
        /// Code Meaning (0008,0104), the one string attribute here held as LO instead of SH or CS.
        /// </summary>
        private DataElement.LO m_CodeMeaning;
        public DataElement.LO CodeMeaning
        {
            get
            {
                return m_CodeMeaning;
            }
        }
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }


        /// <summary>
        /// Context Identifier (0008,010F), held as CS.
        /// </summary>
        private DataElement.CS m_ContextIdentifier;
        public DataElement.CS ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            {
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }


        /// <summary>
        /// Mapping Resource (0008,0105), held as CS.
        /// </summary>
        private DataElement.CS m_MappingResource;
        public DataElement.CS MappingResource
        {
            get
            {
                return m_MappingResource;
            }
        }
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new System.ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];
        }


        /// <summary>
        /// Context Group Version (0008,0106) is a DT element, so its Set and GetFirst methods take
        /// and return DicomDateTime values instead of strings.
        /// </summary>
        private DataElement.DT m_ContextGroupVersion;
        public DataElement.DT ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }
        public void Set_ContextGroupVersion(DataElement.DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// Default and throwing forms behave as for the string attributes, only with DicomDateTime
        /// values.
        /// </summary>
        public DataElement.DicomDateTime GetFirst_ContextGroupVersion(DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }
        public DataElement.DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }


        /// <summary>
        /// Context Group Extension Flag (0008,010B), held as CS.
        /// </summary>
        private DataElement.CS m_ContextGroupExtensionFlag;
        public DataElement.CS ContextGroupExtensionFlag
        {
            get
            {
                return m_ContextGroupExtensionFlag;
            }
        }
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }


        /// <summary>
        /// Context Group Local Version (0008,0107), a DT element like ContextGroupVersion.
        /// </summary>
        private DataElement.DT m_ContextGroupLocalVersion;
        public DataElement.DT ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
        }
        public void Set_ContextGroupLocalVersion(DataElement.DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }
        public DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }


        /// <summary>
        /// Context Group Extension Creator UID (0008,010D), held as UI but set and read as a
        /// string.
        /// </summary>
        private DataElement.UI m_ContextGroupExtensionCreatorUID;
        public DataElement.UI ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
        }
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }


        /// <summary>
        /// Create must run here: without it the fields stay null and every accessor, Read, Write
        /// and CopyTo would throw NullReferenceException.
        /// </summary>
        public Item()
        {
            Create();
        }
        /// <summary>
        /// These tags and element types must agree with the case labels and type arrays in
        /// ReadGroup0008, or incoming values for a tag would not reach its field. Every element
        /// starts as Optional, which DoWrite treats as write only when it holds at least one value.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new DataElement.SH(new DataElement.DicomTag(0x0008,0x0100));
            m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
            m_CodingSchemeDesignator = new DataElement.SH(new DataElement.DicomTag(0x0008,0x0102));
            m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
            m_CodingSchemeVersion = new DataElement.SH(new DataElement.DicomTag(0x0008,0x0103));
            m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
            m_CodeMeaning = new DataElement.LO(new DataElement.DicomTag(0x0008,0x0104));
            m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
            m_ContextIdentifier = new DataElement.CS(new DataElement.DicomTag(0x0008,0x010F));
            m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
            m_MappingResource = new DataElement.CS(new DataElement.DicomTag(0x0008,0x0105));
            m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
            m_ContextGroupVersion = new DataElement.DT(new DataElement.DicomTag(0x0008,0x0106));
            m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
            m_ContextGroupExtensionFlag = new DataElement.CS(new DataElement.DicomTag(0x0008,0x010B));
            m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
            m_ContextGroupLocalVersion = new DataElement.DT(new DataElement.DicomTag(0x0008,0x0107));
            m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new DataElement.UI(new DataElement.DicomTag(0x0008,0x010D));
            m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
        }
        /// <summary>
        /// Each call adds a new item to outputSq, so writing the same Item twice produces two
        /// items.
        /// </summary>
        public void Write(DataElement.SQ outputSq)
        {
            DataElement.Sequence sequence = outputSq.AddItem();
            DoWrite(sequence);
        }
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Overwrites all ten fields of the target with the results of each element's Copy, cast
        /// back to the field's type, and returns the target.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue = (DataElement.SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (DataElement.SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (DataElement.SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (DataElement.LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (DataElement.CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (DataElement.CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DataElement.DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (DataElement.CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DataElement.DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
        /// <summary>
        /// Returns object, so callers cast back to Item; the elements that the new Item's
        /// constructor created are replaced by CopyTo.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        /// <summary>
        /// For each element in a fixed order: DontSend suppresses it, ReqEmpty writes it even with
        /// no values, and any other setting writes it only when Count is above zero. For example,
        /// an Optional CodeMeaning with no value is left out, while the same element marked
        /// ReqEmpty is added empty. Every add passes the Replace duplicate flag.
        /// </summary>
        public void DoWrite(DataElement.Sequence outputMsg)
        {
            // The same two-step test repeats below for each of the other nine elements.
            if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_CodeValue.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                {
                    outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
                }
            }
        }
        /// <summary>
        /// Dispatches on the element number within group 0008. Each case passes the field by
        /// reference, with the one DataElement type accepted for that tag, to SetDataElement so the
        /// field may be replaced. Element numbers not listed, such as (0008,0101), are skipped.
        /// </summary>
        private void ReadGroup0008(DataElement.Group group)
        {
            foreach (DataElement.DataElementBase element in group)
            {
                // Only the element half of the tag is needed here, since Read has already routed
                // this group by its number.
                ushort dataElementNumber = element.Tag.Element;
                switch (dataElementNumber)
                {
                case 0x0100:
                    // Each case builds a one-entry array naming the DataElement type expected for
                    // that tag.
                    System.Type[] tCodeValue = { typeof(DataElement.SH) };
                    SetDataElement(ref m_CodeValue, element , tCodeValue);
                    break;
                case 0x0102:
                    System.Type[] tCodingSchemeDesignator = { typeof(DataElement.SH) };
                    SetDataElement(ref m_CodingSchemeDesignator, element , tCodingSchemeDesignator);
                    break;
                case 0x0103:
                    System.Type[] tCodingSchemeVersion = { typeof(DataElement.SH) };
                    SetDataElement(ref m_CodingSchemeVersion, element , tCodingSchemeVersion);
                    break;
                case 0x0104:
                    System.Type[] tCodeMeaning = { typeof(DataElement.LO) };
                    SetDataElement(ref m_CodeMeaning, element , tCodeMeaning);
                    break;
                case 0x010F:
                    System.Type[] tContextIdentifier = { typeof(DataElement.CS) };
                    SetDataElement(ref m_ContextIdentifier, element , tContextIdentifier);
                    break;
                case 0x0105:
                    System.Type[] tMappingResource = { typeof(DataElement.CS) };
                    SetDataElement(ref m_MappingResource, element , tMappingResource);
                    break;
                case 0x0106:
                    System.Type[] tContextGroupVersion = { typeof(DataElement.DT) };
                    SetDataElement(ref m_ContextGroupVersion, element , tContextGroupVersion);
                    break;
                case 0x010B:
                    System.Type[] tContextGroupExtensionFlag = { typeof(DataElement.CS) };
                    SetDataElement(ref m_ContextGroupExtensionFlag, element , tContextGroupExtensionFlag);
                    break;
                case 0x0107:
                    System.Type[] tContextGroupLocalVersion = { typeof(DataElement.DT) };
                    SetDataElement(ref m_ContextGroupLocalVersion, element , tContextGroupLocalVersion);
                    break;
                case 0x010D:
                    System.Type[] tContextGroupExtensionCreatorUID = { typeof(DataElement.UI) };
                    SetDataElement(ref m_ContextGroupExtensionCreatorUID, element , tContextGroupExtensionCreatorUID);
                    break;
                }
            }
        }
        /// <summary>
        /// Only group 0008 is examined; other groups in the sequence item are passed over without
        /// error. Fields whose tags are absent keep their current values, so reading into an
        /// already used Item can mix old and new data.
        /// </summary>
        public void Read(DataElement.Sequence inputMsg)
        {
            foreach (DataElement.Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                case 0x0008:
                    ReadGroup0008(group);
                    break;
                }
            }
        }
        /// <summary>
        /// Calls ValidateCount on every element in the same order as Create; anything it throws
        /// stops the remaining checks.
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
