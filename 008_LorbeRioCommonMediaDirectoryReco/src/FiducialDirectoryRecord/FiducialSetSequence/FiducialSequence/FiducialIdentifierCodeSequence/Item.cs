/*
 * Represents one item of a coded-entry sequence under a fiducial directory record. The item holds
 * ten group 0008 data elements, such as code value, coding scheme designator, code meaning and the
 * context group fields, each kept as a typed element object. The constructor builds every element
 * with its tag and marks it Optional. Callers then fill or read the elements through the Set_ and
 * GetFirst_ pairs, or through properties that hand out the element objects themselves. Read takes
 * matching elements from an incoming Sequence by tag, Write and DoWrite emit the elements whose
 * mandatory level and value count call for it, and CopyTo gives a target item copies of every
 * element.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.FiducialDirectoryRecord.FiducialSetSequence.FiducialSequence.FiducialIdentifierCodeSequence
{
    /// <summary>
    /// Derives from ItemBase, which supplies SetDataElement, the helper ReadGroup0008 uses to take
    /// in elements read from a group.
    /// </summary>
    public class Item: ItemBase
    {
        /// <summary>
        /// One typed element per attribute. All ten start as null and are assigned by Create, which
        /// the constructor always runs, so every member below may assume they are non-null after
        /// construction. Read and CopyTo may later replace these objects wholesale.
        /// </summary>
        private SH       m_CodeValue                                = null;
        private SH       m_CodingSchemeDesignator                   = null;
        private SH       m_CodingSchemeVersion                      = null;
        private LO       m_CodeMeaning                              = null;
        private CS       m_ContextIdentifier                        = null;
        private CS       m_MappingResource                          = null;
        private DT       m_ContextGroupVersion                      = null;
        private CS       m_ContextGroupExtensionFlag                = null;
        private DT       m_ContextGroupLocalVersion                 = null;
        private UI       m_ContextGroupExtensionCreatorUID          = null;
        
        /// <summary>
        /// Returns the live element object, not a snapshot. Changing its values or its Mandatory
        /// level through this reference directly changes what DoWrite will emit for this item.
        /// </summary>
        public SH CodeValue
        {
            get
            {
                return m_CodeValue;
            }
        }
        /// <summary>
        /// Empties the element, sets its count to one and stores the value at index 0. Any earlier
        /// values, including several from a multi-valued read, are replaced by exactly this one.
        /// The value is not checked here, so a null string is stored as given.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count       = 1;
            m_CodeValue[0]          = value;
        }
        /// <summary>
        /// Reads an optional attribute without an exception. With Count 0 the caller's fallback
        /// comes back, otherwise only the first value is returned and any further values are
        /// ignored.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0) return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Strict variant for callers that need the attribute present. An empty element raises
        /// ApplicationException naming the attribute rather than returning a placeholder.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        /// <summary>
        /// The properties and accessor pairs from here on follow the same pattern as CodeValue,
        /// differing only in the element type and the tag each field was created with.
        /// </summary>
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
            m_CodingSchemeDesignator.Count       = 1;
            m_CodingSchemeDesignator[0]          = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty");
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
            m_CodingSchemeVersion.Count       = 1;
            m_CodingSchemeVersion[0]          = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0) return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// CodeMeaning is the only LO element here; its accessors still take and return plain
        /// strings.
        /// </summary>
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
            m_CodeMeaning.Count       = 1;
            m_CodeMeaning[0]          = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0) return defaultValue;
            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        public CS ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count       = 1;
            m_ContextIdentifier[0]          = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0) return defaultValue;
            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        public CS MappingResource
        {
            get
            {
                return m_MappingResource;
            }
        }
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count       = 1;
            m_MappingResource[0]          = value;
        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0) return defaultValue;
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        /// <summary>
        /// ContextGroupVersion and ContextGroupLocalVersion are DT elements, so their setters and
        /// getters work with DicomDateTime instead of string.
        /// </summary>
        public DT ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }
        /// <summary>
        /// Same replace-with-one-value rule as the string setters, storing a DicomDateTime at index
        /// 0.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count       = 1;
            m_ContextGroupVersion[0]          = value;
        }
        /// <summary>
        /// The fallback here is a DicomDateTime, returned unchanged when the element holds no
        /// values.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0) return defaultValue;
            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty");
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
            m_ContextGroupExtensionFlag.Count       = 1;
            m_ContextGroupExtensionFlag[0]          = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        public DT ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
        }
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count       = 1;
            m_ContextGroupLocalVersion[0]          = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// UI element whose accessors still take and return plain strings.
        /// </summary>
        public UI ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
        }
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count       = 1;
            m_ContextGroupExtensionCreatorUID[0]          = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>
        /// Calls Create after the base constructor so that no accessor, Read or DoWrite ever meets
        /// a null element.
        /// </summary>
        public Item() : base()
        {
            Create();
        }
        /// <summary>
        /// Pairs each field with its group 0008 tag and element type. Read and DoWrite rely on
        /// these pairings matching the element numbers in ReadGroup0008, so a tag changed here must
        /// change there too.
        /// </summary>
        private void Create()
        {
            // Create DataElements

            m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080100u);
            // Optional is the level DoWrite treats as "write only if a value is present". Setting
            // ReqEmpty or DontSend on an element later changes whether it is emitted.
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080102u);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080103u);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080104u);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Fu);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080105u);
            m_MappingResource.Mandatory = Mandatories.Optional;
            // Both context group version elements are created as DT, matching the DicomDateTime
            // accessors and the DT type accepted in ReadGroup0008.
            m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080106u);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Bu);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00080107u);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((LorbeRio.Common.Lib.DataElement.DicomTag)0x0008010Du);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Adds one new item to the given SQ and fills it through DoWrite. Calling Write twice on
        /// the same SQ therefore appends two items rather than overwriting the first.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Replaces each element object of the target with the result of this item's element Copy.
        /// The target's previous element objects are dropped, not merged. The target is returned so
        /// the call can feed straight into Copy.
        /// </summary>
        public Item CopyTo(Item to)
        {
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

        /// <summary>
        /// Builds a fresh Item, whose constructor creates all default elements, then overwrites all
        /// ten of them through CopyTo.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Applies one rule per element: skip it if marked DontSend, otherwise add it when it holds
        /// at least one value or is marked ReqEmpty. Each add passes DupFlag.Replace, asking the
        /// target sequence to replace rather than duplicate an element with the same tag.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // Example: with the Optional level from Create, CodeValue after Set_CodeValue("X") has
            // Count 1 and is added. Left with Count 0 it is skipped. Marked ReqEmpty with Count 0,
            // it is added with no value.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
        }

        // Object specific methods
        private void ReadGroup0008(Group group)
        {
            // Walks every element of the group and dispatches on the element number alone. The
            // group number was already matched by Read, and elements with unlisted numbers fall
            // through the switch and are ignored.
            foreach (DataElementBase de in group)
            switch (de.Tag.Element)
            {
                case 0x0100:
                    // The field is passed by ref so SetDataElement can replace it with the element
                    // read. The Type array lists the element type accepted for that slot, matching
                    // the type used in Create.
                    SetDataElement(ref m_CodeValue, de, new System.Type[]{typeof(SH)});
                    break;
                case 0x0102:
                    SetDataElement(ref m_CodingSchemeDesignator, de, new System.Type[]{typeof(SH)});
                    break;
                case 0x0103:
                    SetDataElement(ref m_CodingSchemeVersion, de, new System.Type[]{typeof(SH)});
                    break;
                case 0x0104:
                    SetDataElement(ref m_CodeMeaning, de, new System.Type[]{typeof(LO)});
                    break;
                // The case order does not follow element numbers (010F sits before 0105), but
                // since each case matches one exact value, the order has no effect.
                case 0x010F:
                    SetDataElement(ref m_ContextIdentifier, de, new System.Type[]{typeof(CS)});
                    break;
                case 0x0105:
                    SetDataElement(ref m_MappingResource, de, new System.Type[]{typeof(CS)});
                    break;
                case 0x0106:
                    SetDataElement(ref m_ContextGroupVersion, de, new System.Type[]{typeof(DT)});
                    break;
                case 0x010B:
                    SetDataElement(ref m_ContextGroupExtensionFlag, de, new System.Type[]{typeof(CS)});
                    break;
                case 0x0107:
                    SetDataElement(ref m_ContextGroupLocalVersion, de, new System.Type[]{typeof(DT)});
                    break;
                case 0x010D:
                    SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new System.Type[]{typeof(UI)});
                    break;
            }
        }
        
        /// <summary>
        /// Can be called straight after construction, because Create has already built every
        /// element that ReadGroup0008 may replace.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            // Only group 0x0008 is read. Elements in any other group of the incoming sequence are
            // skipped without error.
            foreach (LorbeRio.Common.Lib.DataElement.Group g in inputMsg)
            switch (g.GroupNumber)
            {
                case 0x0008:
                    ReadGroup0008(g);
                    break;
            }
        }
        /// <summary>
        /// Asks each element to check its own value count, in field order, so whatever
        /// ValidateCount does on failure happens at the first element that fails. No checks across
        /// fields are made here.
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
