/*
 * Maps an InstitutionCodeSequence between DICOM data-element objects and typed C# objects. Item
 * holds ten code-related elements, which the constructor creates with their DICOM tags and marks
 * Optional. Read fills them from group 8 of one parsed sequence item, the Set_ and GetFirst_
 * methods write and read a single first value, and Write/DoWrite put them into a new sequence
 * item. Collection keeps Items in insertion order, reads one Item per sequence item of an SQ and
 * writes them back in the same order. It also offers bounds-checked indexing, copying and an
 * Item-typed foreach enumerator.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LogInfo = LorbeRio.Common.Lib.IOD.LogInfo;
using LogLevel = LorbeRio.Logger.LogLevel;
using LogMsg = LorbeRio.Logger.LogMsg;

namespace LorbeRio.Common.Lib.IOD.Module.ScheduledProcedureStepModule.ScheduledProcedureStepSequence.ScheduledPerformingPhysicianIdentificationSequence.InstitutionCodeSequence
{
    /// <summary>
    /// Constituent items of a collection of InstitutionCodeSequence
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Each m_ field holds one data-element object for a single tag and is non-null once Create
        /// has run. The public properties hand out these same instances, so a caller that changes
        /// one of them, including its Mandatory setting, changes what DoWrite emits and what
        /// Validate checks.
        /// </summary>
        private Common.Lib.DataElement.SH m_CodeValue;
        private Common.Lib.DataElement.SH m_CodingSchemeDesignator;
        private Common.Lib.DataElement.SH m_CodingSchemeVersion;
        private Common.Lib.DataElement.LO m_CodeMeaning;
        private Common.Lib.DataElement.CS m_ContextIdentifier;
        private Common.Lib.DataElement.CS m_MappingResource;
        private Common.Lib.DataElement.DT m_ContextGroupVersion;
        private Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
        private Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
        private Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;


        #region ---File DE CodeValue : IsMandatory(Type3), IsPublic
        /// <summary>
        /// Returns the live element object rather than a copy, so values or Mandatory set through
        /// it affect later DoWrite, Validate and CopyTo calls on this item.
        /// </summary>
        public Common.Lib.DataElement.SH CodeValue
        {
            get { return m_CodeValue; }
        }


        /// <summary>
        /// Empty is called before Count is set to 1, and index 0 is assigned only after that
        /// sizing, so the element ends up holding the one value passed in. GetFirst_CodeValue()
        /// then returns that value.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }


        /// <summary>
        /// Returns defaultValue only when the element holds no values; otherwise it returns the
        /// first value and ignores any further ones. Example: with Count 0, passing "none" yields
        /// "none"; with Count 2, the value at index 0 is returned.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
            { return defaultValue; }

            return m_CodeValue[0];
        }


        /// <summary>
        /// Throwing variant for callers that require a value. With Count 0 it raises
        /// ApplicationException with the message "CodeValue is empty" instead of returning a
        /// default.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            { throw new System.ApplicationException("CodeValue is empty"); }

            return m_CodeValue[0];
        }
        #endregion


        #region ---File DE CodingSchemeDesignator : IsMandatory(Type3), IsPublic
        public Common.Lib.DataElement.SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }


        /// <summary>
        /// Same single-value replacement as Set_CodeValue, applied to the CodingSchemeDesignator
        /// element.
        /// </summary>
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }


        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
            { return defaultValue; }

            return m_CodingSchemeDesignator[0];
        }


        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            { throw new System.ApplicationException("CodingSchemeDesignator is empty"); }

            return m_CodingSchemeDesignator[0];
        }
        #endregion


        #region ---File DE CodingSchemeVersion : IsMandatory(Type3), IsPublic
        public Common.Lib.DataElement.SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }


        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }


        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
            { return defaultValue; }

            return m_CodingSchemeVersion[0];
        }


        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            { throw new System.ApplicationException("CodingSchemeVersion is empty"); }

            return m_CodingSchemeVersion[0];
        }
        #endregion


        #region ---File DE CodeMeaning : IsMandatory(Type3), IsPublic
        public Common.Lib.DataElement.LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }


        /// <summary>
        /// CodeMeaning is an LO element rather than SH, but the steps are the same: Empty, size to
        /// one value, then assign index 0.
        /// </summary>
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }


        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            { return defaultValue; }

            return m_CodeMeaning[0];
        }


        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            { throw new System.ApplicationException("CodeMeaning is empty"); }

            return m_CodeMeaning[0];
        }
        #endregion


        #region ---File DE ContextIdentifier : IsMandatory(Type3), IsPublic
        public Common.Lib.DataElement.CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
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
            { return defaultValue; }

            return m_ContextIdentifier[0];
        }


        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            { throw new System.ApplicationException("ContextIdentifier is empty"); }

            return m_ContextIdentifier[0];
        }
        #endregion


        #region ---File DE MappingResource : IsMandatory(Type3), IsPublic
        public Common.Lib.DataElement.CS MappingResource
        {
            get { return m_MappingResource; }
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
            { return defaultValue; }

            return m_MappingResource[0];
        }


        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            { throw new System.ApplicationException("MappingResource is empty"); }

            return m_MappingResource[0];
        }
        #endregion


        #region ---File DE ContextGroupVersion : IsMandatory(Type3), IsPublic
        public Common.Lib.DataElement.DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }


        /// <summary>
        /// Unlike the string-valued elements, the DT elements take and return DicomDateTime values.
        /// The Empty, Count = 1, index 0 sequence is unchanged.
        /// </summary>
        public void Set_ContextGroupVersion(Common.Lib.DataElement.DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }


        /// <summary>
        /// The default here is a DicomDateTime and is returned as given whenever the element has no
        /// values.
        /// </summary>
        public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
            { return defaultValue; }

            return m_ContextGroupVersion[0];
        }


        public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            { throw new System.ApplicationException("ContextGroupVersion is empty"); }

            return m_ContextGroupVersion[0];
        }
        #endregion


        #region ---File DE ContextGroupExtensionFlag : IsMandatory(Type3), IsPublic
        public Common.Lib.DataElement.CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }


        /// <summary>
        /// The flag is stored as a plain string; no value check is done here before storing it.
        /// </summary>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }


        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            { return defaultValue; }

            return m_ContextGroupExtensionFlag[0];
        }


        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            { throw new System.ApplicationException("ContextGroupExtensionFlag is empty"); }

            return m_ContextGroupExtensionFlag[0];
        }
        #endregion


        #region ---File DE ContextGroupLocalVersion : IsMandatory(Type3), IsPublic
        public Common.Lib.DataElement.DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }


        /// <summary>
        /// Works the same way as Set_ContextGroupVersion, for the local-version DT element.
        /// </summary>
        public void Set_ContextGroupLocalVersion(Common.Lib.DataElement.DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }


        public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            { return defaultValue; }

            return m_ContextGroupLocalVersion[0];
        }


        public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            { throw new System.ApplicationException("ContextGroupLocalVersion is empty"); }

            return m_ContextGroupLocalVersion[0];
        }
        #endregion


        #region ---File DE ContextGroupExtensionCreatorUID : IsMandatory(Type3), IsPublic
        public Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }


        /// <summary>
        /// The UI element is set from a plain string; this method stores it without checking its
        /// format.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }


        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            { return defaultValue; }

            return m_ContextGroupExtensionCreatorUID[0];
        }


        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            { throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"); }

            return m_ContextGroupExtensionCreatorUID[0];
        }
        #endregion

        /// <summary>
        /// Default Ctor
        /// </summary>
        public Item()
        {
            // Create must run here because every property, setter and getter dereferences the m_
            // fields. Copy also relies on this: it builds a fresh Item and then overwrites its
            // fields.
            Create();
        }


        /// <summary>
        /// Create and initialize internal structure data
        /// </summary>
        private void Create()
        {
            // CodeValue
            m_CodeValue = new Common.Lib.DataElement.SH(Common.Lib.DataElement.DicomTag.CodeValue);
            // Each element starts as Optional, so DoWrite omits it while it has no values. Only a
            // caller that sets ReqEmpty or DontSend through the element property changes that
            // outcome.
            m_CodeValue.Mandatory = DataElement.Mandatories.Optional;

            // CodingSchemeDesignator
            m_CodingSchemeDesignator = new Common.Lib.DataElement.SH(Common.Lib.DataElement.DicomTag.CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;

            // CodingSchemeVersion
            m_CodingSchemeVersion = new Common.Lib.DataElement.SH(Common.Lib.DataElement.DicomTag.CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;

            // CodeMeaning
            m_CodeMeaning = new Common.Lib.DataElement.LO(Common.Lib.DataElement.DicomTag.CodeMeaning);
            m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;

            // ContextIdentifier
            m_ContextIdentifier = new Common.Lib.DataElement.CS(Common.Lib.DataElement.DicomTag.ContextIdentifier);
            m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;

            // MappingResource
            m_MappingResource = new Common.Lib.DataElement.CS(Common.Lib.DataElement.DicomTag.MappingResource);
            m_MappingResource.Mandatory = DataElement.Mandatories.Optional;

            // ContextGroupVersion
            m_ContextGroupVersion = new Common.Lib.DataElement.DT(Common.Lib.DataElement.DicomTag.ContextGroupVersion);
            // The DT elements are created with their own tags here, which is why their setters and
            // getters work with DicomDateTime rather than string.
            m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;

            // ContextGroupExtensionFlag
            m_ContextGroupExtensionFlag = new Common.Lib.DataElement.CS(Common.Lib.DataElement.DicomTag.ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;

            // ContextGroupLocalVersion
            m_ContextGroupLocalVersion = new Common.Lib.DataElement.DT(Common.Lib.DataElement.DicomTag.ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;

            // ContextGroupExtensionCreatorUID
            m_ContextGroupExtensionCreatorUID = new Common.Lib.DataElement.UI(Common.Lib.DataElement.DicomTag.ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
        }


        /// <summary>
        /// Serialize into outputSq
        /// </summary>
        public void Write(Common.Lib.DataElement.SQ outputSq)
        {
            // Each call adds a new item to outputSq, so writing the same Item twice produces two
            // sequence items. DoWrite then fills the item just added.
            Common.Lib.DataElement.Sequence newItem = outputSq.AddItem();
            DoWrite(newItem);
        }


        public string Dump(string margin)
        {
            return "Unimplemented";
        }


        /// <summary>
        /// Copy element content to an Item
        /// </summary>
        public Item CopyTo(Item to)
        {
            // Assigns each field of the target from this item's Copy() result, cast to the field's
            // concrete type. The target's own element objects are replaced rather than merged, so
            // the values and Mandatory settings it held before are dropped. Returning `to` lets
            // Copy pass its result straight through.
            to.m_CodeValue = (Common.Lib.DataElement.SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (Common.Lib.DataElement.CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();

            return to;
        }


        /// <summary>
        /// Copy element content to an Item
        /// </summary>
        public object Copy()
        {
            // The new Item's constructor builds fresh elements that CopyTo immediately overwrites.
            // The result is typed object, so callers must cast it back to Item.
            return CopyTo(new Item());
        }


        /// <summary>
        /// Each element follows the same rule. It is skipped when Mandatory is DontSend. Otherwise
        /// it is added when it has at least one value, or when Mandatory is ReqEmpty even with zero
        /// values. Example: Optional with Count 0 is omitted, ReqEmpty with Count 0 is added empty,
        /// and Optional with Count 1 is added. Elements are added in field order.
        /// </summary>
        public void DoWrite(Common.Lib.DataElement.Sequence outputMsg)
        {
            // CodeValue
            if (m_CodeValue.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_CodeValue.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
                {
                    // Passes the element object itself, with no copy made here. The Replace flag
                    // decides how outputMsg treats an element with the same tag that is already
                    // present.
                    outputMsg.Add(m_CodeValue, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // CodingSchemeDesignator
            if (m_CodingSchemeDesignator.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // CodingSchemeVersion
            if (m_CodingSchemeVersion.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // CodeMeaning
            if (m_CodeMeaning.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // ContextIdentifier
            if (m_ContextIdentifier.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // MappingResource
            if (m_MappingResource.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // ContextGroupVersion
            if (m_ContextGroupVersion.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // ContextGroupExtensionFlag
            if (m_ContextGroupExtensionFlag.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // ContextGroupLocalVersion
            if (m_ContextGroupLocalVersion.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }

            // ContextGroupExtensionCreatorUID
            if (m_ContextGroupExtensionCreatorUID.Mandatory != DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        }


        // reads the data of the base data element
        private void ReadGroup0008(Common.Lib.DataElement.Group group)
        {
            // Dispatches on the element number alone, because Read has already matched the group
            // number. Element numbers not listed in the switch are skipped without error.
            foreach (Common.Lib.DataElement.DataElementBase current in group)
            {
                ushort element = current.Tag.Element;
                switch (element)
                {
                    // CodeValue
                    case 0x100:
                        // Each case passes the allowed element type and the field by ref, so the
                        // inherited SetDataElement can replace the field's instance using data
                        // from `current`. The type arrays are rebuilt on every match.
                        System.Type[] types00000 = new Type[] { typeof(Common.Lib.DataElement.SH) };
                        SetDataElement(ref m_CodeValue, current, types00000);
                        break;

                    // CodingSchemeDesignator
                    case 0x102:
                        System.Type[] types00001 = new Type[] { typeof(Common.Lib.DataElement.SH) };
                        SetDataElement(ref m_CodingSchemeDesignator, current, types00001);
                        break;

                    // CodingSchemeVersion
                    case 0x103:
                        System.Type[] types00002 = new Type[] { typeof(Common.Lib.DataElement.SH) };
                        SetDataElement(ref m_CodingSchemeVersion, current, types00002);
                        break;

                    // CodeMeaning
                    case 0x104:
                        System.Type[] types00003 = new Type[] { typeof(Common.Lib.DataElement.LO) };
                        SetDataElement(ref m_CodeMeaning, current, types00003);
                        break;

                    // ContextIdentifier
                    case 0x10F:
                        // This case appears before 0x105 in the switch, but case order has no
                        // effect because each element number maps to exactly one case.
                        System.Type[] types00004 = new Type[] { typeof(Common.Lib.DataElement.CS) };
                        SetDataElement(ref m_ContextIdentifier, current, types00004);
                        break;

                    // MappingResource
                    case 0x105:
                        System.Type[] types00005 = new Type[] { typeof(Common.Lib.DataElement.CS) };
                        SetDataElement(ref m_MappingResource, current, types00005);
                        break;

                    // ContextGroupVersion
                    case 0x106:
                        System.Type[] types00006 = new Type[] { typeof(Common.Lib.DataElement.DT) };
                        SetDataElement(ref m_ContextGroupVersion, current, types00006);
                        break;

                    // ContextGroupExtensionFlag
                    case 0x10B:
                        System.Type[] types00007 = new Type[] { typeof(Common.Lib.DataElement.CS) };
                        SetDataElement(ref m_ContextGroupExtensionFlag, current, types00007);
                        break;

                    // ContextGroupLocalVersion
                    case 0x107:
                        System.Type[] types00008 = new Type[] { typeof(Common.Lib.DataElement.DT) };
                        SetDataElement(ref m_ContextGroupLocalVersion, current, types00008);
                        break;

                    // ContextGroupExtensionCreatorUID
                    case 0x10D:
                        System.Type[] types00009 = new Type[] { typeof(Common.Lib.DataElement.UI) };
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, current, types00009);
                        break;
                }
            }
        }


        // Read message
        public void Read(Common.Lib.DataElement.Sequence inputMsg)
        {
            // Only group 8 is read; groups with other numbers are ignored. Fields whose tags do
            // not appear in inputMsg keep whatever values they already had, so reading into an
            // Item that has been used leaves those earlier values in place.
            foreach (Common.Lib.DataElement.Group group in inputMsg)
            {
                ushort number = group.GroupNumber;
                switch (number)
                {
                    case 8:
                        ReadGroup0008(group);
                        break;
                }
            }
        }

        public void Validate()
        {
            // Delegates count checking to each element in field order. What happens on a violation
            // is decided by ValidateCount.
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


    /// <summary>
    /// A collection of items
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Access one element of the collection
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // The index must lie in 0..Count-1. Example: with Count 3, index 3 or -1 throws
                // ArgumentOutOfRangeException, which carries the index and a message naming the
                // sequence.
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string message = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new global::System.ArgumentOutOfRangeException("index", (object)index, message);
                }
                // Items are stored as object in the ArrayList, hence the cast back to Item.
                return (Item)m_Items[index];
            }

            set
            {
                // The setter only replaces an existing slot and cannot grow the collection, so new
                // items have to go through Append.
                if ((index < 0) || (index >= m_Items.Count))
                {
                    string message = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                    throw new global::System.ArgumentOutOfRangeException("index", (object)index, message);
                }
                m_Items[index] = value;
            }
        }


        /// <summary>
        /// Defaults to Unspecified. CopyTo and Clear leave it untouched, so a collection produced
        /// by Copy starts back at Unspecified.
        /// </summary>
        public Common.Lib.DataElement.Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }


        /// <summary>
        /// Append a new item (see .Net 2.0 List<>.Add())
        /// </summary>
        public Item Append()
        {
            // Creates an Item whose elements are all Optional and hold no values. It returns the
            // Item so the caller can fill it with the Set_ methods after it is already in the
            // collection.
            Item newItem = new Item();
            return Append(newItem);
        }


        /// <summary>
        /// Append a new item (see .Net 2.0 List<>.Add())
        /// </summary>
        public Item Append(Item value)
        {
            // Stores the reference passed in rather than a copy, so later edits to value show up
            // in the collection. There is no duplicate check, so the same Item can be appended
            // more than once.
            m_Items.Add(value);
            return value;
        }


        /// <summary>
        /// Total count of items
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }


        public string Dump(string margin)
        {
            // Try-catch ! If any error, the method will
            // continue and return an internal error message
            try
            {
                // The output starts with a header line. Then, for each item, it adds a line "
                // Item n" numbered from 0, followed by that item's own Dump text with deeper
                // indentation. Example: margin "" and two items give the header, "  Item 0", the
                // first item's text, "  Item 1", then the second item's text.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(margin + "InstitutionCodeSequence\r\n");
                int ii = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + ii.ToString() + "\r\n");
                    ++ii;
                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch (Exception exc)
            {
                // Log an internal error
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    // Logging happens only when the Error level is enabled for the subsystem.
                    // Either way, the caller gets the fixed marker string rather than the
                    // exception.
                    LogMsg.Error(LogInfo.Subsystem, exc);
                }

                return "*** Dump Error ***";
            }
        }


        /// <summary>
        /// Validate constraints
        /// </summary>
        public void Validate()
        {
            // Count is captured once in ii before the loop. Each item is fetched through the
            // bounds-checked indexer and validated in index order.
            for (int ii = m_Items.Count, jj = 0; jj < ii; jj++)
            {
                this[jj].Validate();
            }
        }


        public void Read(Common.Lib.DataElement.SQ inputSq)
        {
            Item newItem;
            // Each sequence item in inputSq becomes one new Item appended after the existing ones;
            // nothing is cleared first. Example: with 2 items already present and 3 in inputSq,
            // Count becomes 5.
            foreach (Common.Lib.DataElement.Sequence item in inputSq)
            {
                newItem = new Item();
                newItem.Read(item);
                m_Items.Add(newItem);
            }
        }


        public void Write(Common.Lib.DataElement.SQ outputSq)
        {
            // Items are written in list order, and each one adds one new item to outputSq.
            foreach (Item collItem in m_Items)
            {
                collItem.Write(outputSq);
            }
        }


        public void Write(Common.Lib.DataElement.Sequence outputMsg)
        {
            // A new SQ tagged InstitutionCodeSequence is built and always added to outputMsg with
            // the Replace flag. This happens even when the collection holds no items, in which
            // case the SQ added is empty.
            Common.Lib.DataElement.SQ newSQ = new Common.Lib.DataElement.SQ(Common.Lib.DataElement.DicomTag.InstitutionCodeSequence);
            Write(newSQ);
            outputMsg.Add(newSQ, Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }


        public Collection CopyTo(Collection to)
        {
            // Appends a Copy of each item to `to` without clearing it first, so a non-empty target
            // keeps its existing items ahead of the copies. Mandatory is not carried over.
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }
            return to;
        }


        public Collection Copy()
        {
            return CopyTo(new Collection());
        }


        /// <summary>
        /// Empty the collections of all items
        /// </summary>
        public void Clear()
        {
            // Only the items are removed; Mandatory keeps its current value.
            m_Items.Clear();
        }


        /// <summary>
        /// Required for <code>foreach</code> statement support
        /// </summary>
        /// <returns>Collection's enumerator</returns>
        public Enumerator GetEnumerator()
        {
            // A public GetEnumerator with MoveNext and Current is enough for C# foreach by
            // pattern. This gives Item-typed iteration without implementing IEnumerable.
            return new Enumerator(this);
        }


        /// <summary>
        /// An untyped list of Item references kept in insertion order. Only Append, Read, CopyTo
        /// and the indexer setter put entries into it.
        /// </summary>
        private global::System.Collections.ArrayList m_Items = new global::System.Collections.ArrayList();
        private Common.Lib.DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;


        /// <summary>
        /// Enumerator
        /// Required for <code>foreach</code> statement support
        /// </summary>
        public class Enumerator
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="collection">The collection to enumerate</param>
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starting at -1 makes the first MoveNext land on index 0.
                nIndex =  -1;
            }


            /// <summary>
            /// Move to next element
            /// </summary>
            /// <returns>True if a new element was found, false otherwise</returns>
            public bool MoveNext()
            {
                // Example: with Count 2, successive calls move to 0 (true), 1 (true), then 2
                // (false). Count is read on each call, so items appended during enumeration are
                // still visited.
                ++nIndex;
                return (nIndex < m_Collection.Count);
            }


            /// <summary>
            /// Get current element
            /// </summary>
            /// <returns>Current element</returns>
            public Item Current
            {
                // Reads through the collection's indexer, so reading Current before the first
                // MoveNext, or after MoveNext has returned false, throws
                // ArgumentOutOfRangeException.
                get { return m_Collection[nIndex]; }
            }

            private int nIndex;
            /// <summary>
            /// The enumerator holds the collection itself, not a snapshot of its items.
            /// </summary>
            private Collection m_Collection;
        }
    }
}
