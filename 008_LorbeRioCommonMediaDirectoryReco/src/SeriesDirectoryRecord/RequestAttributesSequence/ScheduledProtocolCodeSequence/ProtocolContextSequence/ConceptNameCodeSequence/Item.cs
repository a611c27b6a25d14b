namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{

    using System;
    using LorbeRio.Common.Lib.DataElement;
    using LorbeRio.Common.Lib.IOD.Module;

    /// <summary>
    /// Concept Name Code Sequence
    /// </summary>
    public class Item : ItemBase
    {

        private SH m_CodeValue; // 0x0008,0x0100, Type 1C
        private SH m_CodingSchemeDesignator; // 0x0008,0x0102, Type 1C
        private SH m_CodingSchemeVersion; // 0x0008,0x0103, Type 3
        private LO m_CodeMeaning; // 0x0008,0x0104, Type 1C
        private CS m_ContextIdentifier; // 0x0008,0x010F, Type 1C
        private CS m_MappingResource; // 0x0008,0x0105, Type 1C
        private DT m_ContextGroupVersion; // 0x0008,0x0106, Type 1C
        private CS m_ContextGroupExtensionFlag; // 0x0008,0x010B, Type 3
        private DT m_ContextGroupLocalVersion; // 0x0008,0x0107, Type 1C
        private UI m_ContextGroupExtensionCreatorUID; // 0x0008,0x010D, Type 1C

        /// <summary>
        /// Code Value - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present. May be present otherwise.  Enumerated Values: See CID 7000    
        /// </summary>
        public SH CodeValue
        {
            // This returns the live field object, not a copy. Changes made through it change this
            // item directly.
            get
            {
                return m_CodeValue;
            }
        }

        /// <summary>
        /// Code Value - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present. May be present otherwise.  Enumerated Values: See CID 7000    
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
            return;
        }

        /// <summary>
        /// Code Value - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present. May be present otherwise.  Enumerated Values: See CID 7000    
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // An empty field returns the caller's default instead of throwing. Only the first
            // value is ever returned, even if a read stored several.
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
        }

        /// <summary>
        /// Code Value - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present. May be present otherwise.  Enumerated Values: See CID 7000    
        /// </summary>
        public string GetFirst_CodeValue()
        {
            // An empty field throws ApplicationException here. Use the overload that takes a
            // default when absence is expected, because most of these fields are conditional.
            if (m_CodeValue.Count == 0)
            {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }

        public SH CodingSchemeDesignator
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
            return;
        }

        /// <summary>
        /// Coding Scheme Designator - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present. May be present otherwise.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }

        /// <summary>
        /// Coding Scheme Designator - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present. May be present otherwise.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }

        public SH CodingSchemeVersion
        {
            get
            {
                return m_CodingSchemeVersion;
            }
        }

        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
            return;
        }

        /// <summary>
        /// Coding Scheme Version - R/O : N/A
        /// </summary>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }

        /// <summary>
        /// Coding Scheme Version - R/O : N/A
        /// </summary>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }

        public LO CodeMeaning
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
            return;
        }

        /// <summary>
        /// Code Meaning - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present. May be present otherwise.  This Data Element is for an alias (e.g., one that provides easier understanding of the meaning) and shall not be processed in lieu of a complete description of the code represented by the (0008,0100)/(0008,0102) pair.
        /// </summary>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0];
        }

        /// <summary>
        /// Code Meaning - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present. May be present otherwise.  This Data Element is for an alias (e.g., one that provides easier understanding of the meaning) and shall not be processed in lieu of a complete description of the code represented by the (0008,0100)/(0008,0102) pair.
        /// </summary>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }

        public CS ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }

        /// <summary>
        /// Per the getter comments, setting this goes with leaving Mapping Resource, Context Group
        /// Version and Context Group Extension Creator UID empty. Nothing here clears those fields
        /// automatically.
        /// </summary>
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
            return;
        }

        /// <summary>
        /// Context Identifier - R/O C213 R/O: Shall be present if Code Value (0008,0100) and Coding Scheme Designator (0008,0102) are not present. May be present otherwise.  Enumerated Values: See CID 4015
        /// </summary>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextIdentifier[0];
        }

        /// <summary>
        /// Context Identifier - R/O C213 R/O: Shall be present if Code Value (0008,0100) and Coding Scheme Designator (0008,0102) are not present. May be present otherwise.  Enumerated Values: See CID 4015
        /// </summary>
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            {
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }

        public CS MappingResource
        {
            get
            {
                return m_MappingResource;
            }
        }

        /// <summary>
        /// Per the getter comments, the documented enumerated value for this field is DCMR. The
        /// setter stores whatever string it is given.
        /// </summary>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
            return;
        }

        /// <summary>
        /// Mapping Resource - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present.  Shall not be present if Context Identifier (0008,010F) is present.  Enumerated Values: DCMR (maps resource is DICOM Content Mapping Resource - see PS3.16)
        /// </summary>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            return m_MappingResource[0];
        }

        /// <summary>
        /// Mapping Resource - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present.  Shall not be present if Context Identifier (0008,010F) is present.  Enumerated Values: DCMR (maps resource is DICOM Content Mapping Resource - see PS3.16)
        /// </summary>
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new System.ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];
        }

        public DT ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }

        /// <summary>
        /// Takes a DicomDateTime rather than a string, because the field is of type DT.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
            return;
        }

        /// <summary>
        /// Context Group Version - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present.  Shall not be present if Context Identifier (0008,010F) is present.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // The default is returned when the field holds no value. A null default is passed
            // straight back to the caller.
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }

        /// <summary>
        /// Context Group Version - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present.  Shall not be present if Context Identifier (0008,010F) is present.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }

        public CS ContextGroupExtensionFlag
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
            return;
        }

        /// <summary>
        /// Context Group Extension Flag - R/O : N/A
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }

        /// <summary>
        /// Context Group Extension Flag - R/O : N/A
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }

        public DT ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
        }

        /// <summary>
        /// Per the comments on its getters, Context Group Local Version goes together with Context
        /// Group Extension Creator UID. Setting one without the other is not prevented here.
        /// </summary>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
            return;
        }

        /// <summary>
        /// Context Group Local Version - R/O C213 R/O: Shall be present if Context Group Extension Creator UID (0008,010D) is present.  Shall not be present if Context Group Extension Creator UID (0008,010D) is absent.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }

        /// <summary>
        /// Context Group Local Version - R/O C213 R/O: Shall be present if Context Group Extension Creator UID (0008,010D) is present.  Shall not be present if Context Group Extension Creator UID (0008,010D) is absent.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }

        public UI ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
        }

        /// <summary>
        /// Per the comments on its getters, this is tied to the absence of Context Identifier. The
        /// setter itself does not check Context Identifier.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
            return;
        }

        /// <summary>
        /// Context Group Extension Creator UID - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present.  Shall not be present if Context Identifier (0008,010F) is present.
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>
        /// Context Group Extension Creator UID - R/O C213 R/O: Shall be present if Context Identifier (0008,010F) is not present.  Shall not be present if Context Identifier (0008,010F) is present.
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }




        public Item()
        {
            // The fields are only assigned in Create. Every accessor, setter and DoWrite
            // dereferences them, so they must exist before any other member runs.
            Create();
        }

        private void Create()
        {
            // SH elements are used for Code Value, Coding Scheme Designator and Coding Scheme
            // Version. Code Meaning is an LO element, so it is created as LO to allow longer text.
            m_CodeValue = new SH(0x00080100);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(0x00080102);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH(0x00080103);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO(0x00080104);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS(0x0008010F);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS(0x00080105);
            m_MappingResource.Mandatory = Mandatories.Optional;
            // Both version fields are DT elements, which matches the DicomDateTime type of their
            // setters and getters.
            m_ContextGroupVersion = new DT(0x00080106);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(0x0008010B);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(0x00080107);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            // The extension creator field is a UI element, read with UI as its only valid type.
            m_ContextGroupExtensionCreatorUID = new UI(0x0008010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
            return;
        }

        public void Write(SQ outputSq)
        {
            // A new item is appended to the given SQ for every call. Writing the same Item twice
            // therefore yields two items in the sequence.
            Sequence newItem = outputSq.AddItem();
            DoWrite(newItem);

        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        public Item CopyTo(Item to)
        {
            // Each field is replaced with the result of its own Copy() call rather than sharing
            // the source instance. Later Set_ calls on either item then act on different field
            // objects. CopyTo overwrites all ten fields of the target and returns that same
            // target.
            to.m_CodeValue = (SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }

        public object Copy()
        {
            Item newObject;
            // Copy builds a fresh Item and fills it through CopyTo. The result is typed as object,
            // so callers must cast it back to Item.
            newObject = CopyTo(new Item());

            return newObject;
        }

        public void DoWrite(Sequence outputMsg)
        {
            // doWrite fields in Group 0008
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                {
                    // The add is made with DupFlag.Replace, so it replaces a tag that the
                    // target sequence may already hold. The fields are added in the order they are
                    // declared here, not in ascending element order.
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }

            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }

            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }

            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }

            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }

            return;
        }// end doWrite()

        private void ReadGroup0008(Group group)
        {
            // Only the element part of each tag is switched on, because Read has already limited
            // this to group 0x0008. Elements with no case fall through the default branch and are
            // dropped without any error.
            foreach (DataElementBase de in group)
            {
                ushort Element = de.Tag.Element;
                // The element number is a ushort, so case labels compare against the low 16 bits
                // of the field tags given in Create.
                switch (Element)
                {
                    case 0x0100: // CodeValue
                        // Each case passes the single value representation type that the field was
                        // created with to SetDataElement. The field is passed by ref so
                        // SetDataElement can replace the field instance with one built from the
                        // incoming element.
                        Type[] CodeValueValidRules = { typeof(SH) };
                        SetDataElement(ref m_CodeValue, de, CodeValueValidRules);
                        break;
                    case 0x0102: // CodingSchemeDesignator
                        Type[] CodingSchemeDesignatorValidRules = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeDesignator, de, CodingSchemeDesignatorValidRules);
                        break;
                    case 0x0103: // CodingSchemeVersion
                        Type[] CodingSchemeVersionValidRules = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeVersion, de, CodingSchemeVersionValidRules);
                        break;
                    case 0x0104: // CodeMeaning
                        Type[] CodeMeaningValidRules = { typeof(LO) };
                        SetDataElement(ref m_CodeMeaning, de, CodeMeaningValidRules);
                        break;
                    // The cases follow the field order, not numeric order. 0x010F sits between
                    // 0x0104 and 0x0105, so keep that in mind when looking for a tag here.
                    case 0x010F: // ContextIdentifier
                        Type[] ContextIdentifierValidRules = { typeof(CS) };
                        SetDataElement(ref m_ContextIdentifier, de, ContextIdentifierValidRules);
                        break;
                    case 0x0105: // MappingResource
                        Type[] MappingResourceValidRules = { typeof(CS) };
                        SetDataElement(ref m_MappingResource, de, MappingResourceValidRules);
                        break;
                    case 0x0106: // ContextGroupVersion
                        Type[] ContextGroupVersionValidRules = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupVersion, de, ContextGroupVersionValidRules);
                        break;
                    case 0x010B: // ContextGroupExtensionFlag
                        Type[] ContextGroupExtensionFlagValidRules = { typeof(CS) };
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, ContextGroupExtensionFlagValidRules);
                        break;
                    case 0x0107: // ContextGroupLocalVersion
                        Type[] ContextGroupLocalVersionValidRules = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupLocalVersion, de, ContextGroupLocalVersionValidRules);
                        break;
                    case 0x010D: // ContextGroupExtensionCreatorUID
                        Type[] ContextGroupExtensionCreatorUIDValidRules = { typeof(UI) };
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, ContextGroupExtensionCreatorUIDValidRules);
                        break;
                    default:
                        break;
                }
            }
        }// end readGroup0008()


        /// <summary>
        /// Walks every group in the item, but only group 0x0008 is read. Groups with any other
        /// number are skipped. If the input has no group 0x0008, every field keeps the value it
        /// held before the call.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    // 0x0008 is the only group that any field of this class belongs to.
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                }
            }
        }// end of Read()

        /// <summary>
        /// Calls the count check on each of the ten fields in turn. This does not check the
        /// conditional presence rules described in the property comments, such as Code Value being
        /// required when Context Identifier is absent.
        /// </summary>
        public void Validate()
        {
            // Validate Counts 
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

            return;
        }// end of Validate()
    }// end of class
}
