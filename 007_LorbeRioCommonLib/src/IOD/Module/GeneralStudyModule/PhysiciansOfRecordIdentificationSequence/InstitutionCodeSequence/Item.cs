using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence.InstitutionCodeSequence
{
	/// <summary>
	/// one item of element (0008,0082)
	/// </summary>
	public class Item : ItemBase
	{
        /// <summary>
        /// Each element is created in Create with its tag, so the field is never null after
        /// construction; CopyTo and Read may later replace the instance itself.
        /// </summary>
        private SH m_CodeValue;
        /// <summary>
        /// CodeValue (0008,0100)
        /// </summary>
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Set first value of CodeValue, which is single-valued
        /// </summary>
        /// <param name="value">String to set</param>
        public void Set_CodeValue(string value)
        {
            // Clearing first makes the setter replace rather than append, so after this call the
            // element holds exactly one value whatever it held before.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Get first value of CodeValue, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // An element that was never set, or was emptied, has a count of zero; the caller's
            // default is returned instead of indexing past the end.
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
        }
        /// <summary>
        /// Get first value of CodeValue, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            {
                // Use this overload only when the value is known to be present; the other overload
                // returns a default instead of throwing.
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }

        private SH m_CodingSchemeDesignator;
        /// <summary>
        /// CodingSchemeDesignator (0008,0102)
        /// </summary>
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        /// <summary>
        /// Set first value of CodingSchemeDesignator, which is single-valued
        /// </summary>
        /// <param name="value">String to set</param>
        public void Set_CodingSchemeDesignator(string value)
        {
            // Same replace-not-append rule as the other setters: Empty, then Count of one, then
            // slot zero.
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>
        /// Get first value of CodingSchemeDesignator, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Get first value of CodingSchemeDesignator, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }

        private SH m_CodingSchemeVersion;
        /// <summary>
        /// CodingSchemeVersion (0008,0103)
        /// </summary>
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        /// <summary>
        /// Set first value of CodingSchemeVersion, which is single-valued
        /// </summary>
        /// <param name="value">String to set</param>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        /// <summary>
        /// Get first value of CodingSchemeVersion, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Get first value of CodingSchemeVersion, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }

        private LO m_CodeMeaning;
        /// <summary>
        /// CodeMeaning (0008,0104)
        /// </summary>
        public LO CodeMeaning { get { return m_CodeMeaning; } }
        /// <summary>
        /// Set first value of CodeMeaning, which is single-valued
        /// </summary>
        /// <param name="value">String to set</param>
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        /// <summary>
        /// Get first value of CodeMeaning, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Get first value of CodeMeaning, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }

        private CS m_ContextIdentifier;
        /// <summary>
        /// ContextIdentifier (0008,010F)
        /// </summary>
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        /// <summary>
        /// Set first value of ContextIdentifier, which is single-valued
        /// </summary>
        /// <param name="value">String to set</param>
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        /// <summary>
        /// Get first value of ContextIdentifier, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// Get first value of ContextIdentifier, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            {
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }


        private CS m_MappingResource;
        /// <summary>
        /// MappingResource (0008,0105)
        /// </summary>
        public CS MappingResource { get { return m_MappingResource; } }
        /// <summary>
        /// Set first value of MappingResource, which is single-valued
        /// </summary>
        /// <param name="value">String to set</param>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        /// <summary>
        /// Get first value of MappingResource, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            return m_MappingResource[0];
        }
        /// <summary>
        /// Get first value of MappingResource, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new System.ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];
        }

        private DT m_ContextGroupVersion;
        /// <summary>
        /// ContextGroupVersion (0008,0106)
        /// </summary>
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// Set first value of ContextGroupVersion, which is single-valued
        /// </summary>
        /// <param name="value">Value to set</param>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            // The date-time element follows the same pattern as the string elements, but stores a
            // DicomDateTime rather than a string.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// Get first value of ContextGroupVersion, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // A zero count here means the element was never set or read; the caller-supplied
            // DicomDateTime is returned unchanged.
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Get first value of ContextGroupVersion, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }

        private CS m_ContextGroupExtensionFlag;
        /// <summary>
        /// ContextGroupExtensionFlag (0008,010B)
        /// </summary>
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        /// <summary>
        /// Set first value of ContextGroupExtensionFlag, which is single-valued
        /// </summary>
        /// <param name="value">String to set</param>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        /// <summary>
        /// Get first value of ContextGroupExtensionFlag, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Get first value of ContextGroupExtensionFlag, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }

        private DT m_ContextGroupLocalVersion;
        /// <summary>
        /// ContextGroupLocalVersion (0008,0107)
        /// </summary>
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        /// <summary>
        /// Set first value of ContextGroupLocalVersion, which is single-valued
        /// </summary>
        /// <param name="value">Value to set</param>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        /// <summary>
        /// Get first value of ContextGroupLocalVersion, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Get first value of ContextGroupLocalVersion, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }

        private UI m_ContextGroupExtensionCreatorUID;
        /// <summary>
        /// ContextGroupExtensionCreatorUID (0008,010D)
        /// </summary>
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        /// <summary>
        /// Set first value of ContextGroupExtensionCreatorUID, which is single-valued
        /// </summary>
        /// <param name="value">String to set</param>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        /// <summary>
        /// Get first value of ContextGroupExtensionCreatorUID, which is single-valued
        /// </summary>
        /// <param name="defaultValue">Return this if empty</param>
        /// <returns></returns>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Get first value of ContextGroupExtensionCreatorUID, which is single-valued
        /// </summary>
        /// <returns>First value</returns>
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
            // Create must run before any accessor, because every getter and setter dereferences
            // the element fields it allocates.
            Create();
        }

        private void Create()
        {
            //Create all data elements
            //m_CodeValue
            m_CodeValue = new SH(0x00080100);
            // Every element starts as Optional, so DoWrite emits it only once it has at least one
            // value; setting ReqEmpty makes it go out even when empty, and DontSend suppresses it.
            m_CodeValue.Mandatory = Mandatories.Optional;
            //m_CodingSchemeDesignator
            m_CodingSchemeDesignator = new SH(0x00080102);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            //m_CodingSchemeVersion
            m_CodingSchemeVersion = new SH(0x00080103);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            //m_CodeMeaning
            m_CodeMeaning = new LO(0x00080104);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            //m_ContextIdentifier
            m_ContextIdentifier = new CS(0x0008010F);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            //m_MappingResource
            m_MappingResource = new CS(0x00080105);
            m_MappingResource.Mandatory = Mandatories.Optional;
            //m_ContextGroupVersion
            m_ContextGroupVersion = new DT(0x00080106);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            //m_ContextGroupExtensionFlag
            m_ContextGroupExtensionFlag = new CS(0x0008010B);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            //m_ContextGroupLocalVersion
            m_ContextGroupLocalVersion = new DT(0x00080107);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            //m_ContextGroupExtensionCreatorUID
            m_ContextGroupExtensionCreatorUID = new UI(0x0008010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Write this item into an SQ nested sequence
        /// </summary>
        /// <param name="outputSq">Sequence to write into</param>
        public void Write(SQ outputSq)
        {
            // Each call adds a new item to the sequence, so writing the same Item twice produces
            // two items rather than overwriting one.
            LorbeRio.Common.Lib.DataElement.Sequence seq = outputSq.AddItem();
            DoWrite(seq);
        }
        /// <summary>
        /// Dump data in this sequence to a string
        /// </summary>
        /// <param name="margin">Margin used in front of every returned line</param>
        /// <returns>String containing dump</returns>
        public string Dump(string margin)
        {
            // Collection.Dump places this return value under each item heading, so every item is
            // listed with this same text.
            return "Unimplemented";
        }

        public Item CopyTo(Item to)
        {
            // Each element is replaced by its own Copy rather than shared, so later Set calls on
            // the copy do not reach back into this item; the Mandatory settings travel with
            // whatever Copy carries.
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
            // The target is returned so that Copy can build and return a new item in one
            // expression.
            return to;
        }
        /// <summary>
        /// The result is typed object, so callers that need an Item must cast it; Collection.CopyTo
        /// stores it untyped in the ArrayList.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Write the data elements.  Keep in sync with the "Read" method.
        /// </summary>
        /// <param name="outputMsg">The message to write to.</param>
        public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            //Send the data elements
            //m_CodeValue
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                // An element is written when it is marked ReqEmpty, even with no values, or when
                // it holds at least one value; an Optional element with a zero count is skipped.
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                {
                    // Replace means an element with the same tag already in the output sequence is
                    // overwritten, so writing twice into one Sequence leaves one copy.
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            //m_CodingSchemeDesignator
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            //m_CodingSchemeVersion
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            //m_CodeMeaning
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            //m_ContextIdentifier
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            //m_MappingResource
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            //m_ContextGroupVersion
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            //m_ContextGroupExtensionFlag
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            //m_ContextGroupLocalVersion
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            //m_ContextGroupExtensionCreatorUID
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }


        /// <summary>
        /// Read group 0008
        /// </summary>
        /// <param name="group"></param>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase ele in group)
            {
                // Only the element half of the tag is switched on; the caller has already matched
                // group 0008, so tags from other groups never reach this switch.
                switch (ele.Tag.Element)
                {
                    // Each case names the one value representation accepted for its tag;
                    // SetDataElement receives that list together with the field by ref, so it can
                    // replace the stored instance.
                    case 0x0100://CodeValue
                        {
                            Type[] typeArray = { typeof(SH) };
                            SetDataElement(ref m_CodeValue, ele, typeArray);
                        }
                        break;
                    case 0x0102://CodingSchemeDesignator
                        {
                            Type[] typeArray = { typeof(SH) };
                            SetDataElement(ref m_CodingSchemeDesignator, ele, typeArray);
                        }
                        break;
                    case 0x0103://CodingSchemeVersion
                        {
                            Type[] typeArray = { typeof(SH) };
                            SetDataElement(ref m_CodingSchemeVersion, ele, typeArray);
                        }
                        break;
                    case 0x0104://CodeMeaning
                        {
                            Type[] typeArray = { typeof(LO) };
                            SetDataElement(ref m_CodeMeaning, ele, typeArray);
                        }
                        break;
                    case 0x010F://ContextIdentifier
                        {
                            Type[] typeArray = { typeof(CS) };
                            SetDataElement(ref m_ContextIdentifier, ele, typeArray);
                        }
                        break;
                    case 0x0105://MappingResource
                        {
                            Type[] typeArray = { typeof(CS) };
                            SetDataElement(ref m_MappingResource, ele, typeArray);
                        }
                        break;
                    case 0x0106://ContextGroupVersion
                        {
                            Type[] typeArray = { typeof(DT) };
                            SetDataElement(ref m_ContextGroupVersion, ele, typeArray);
                        }
                        break;
                    case 0x010B://ContextGroupExtensionFlag
                        {
                            Type[] typeArray = { typeof(CS) };
                            SetDataElement(ref m_ContextGroupExtensionFlag, ele, typeArray);
                        }
                        break;
                    case 0x0107://ContextGroupLocalVersion
                        {
                            Type[] typeArray = { typeof(DT) };
                            SetDataElement(ref m_ContextGroupLocalVersion, ele, typeArray);
                        }
                        break;
                    case 0x010D://ContextGroupExtensionCreatorUID
                        {
                            Type[] typeArray = { typeof(UI) };
                            SetDataElement(ref m_ContextGroupExtensionCreatorUID, ele, typeArray);
                        }
                        // Element numbers in group 0008 that are not listed fall through the
                        // switch and are ignored.
                        break;
                }
            }
        }

        /// <summary>
        /// Read in a response message from a parsed down Sequence.
        /// </summary>
        /// <param name="inputMsg">Data elements to read</param>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            //Get all of the data elements into the structure
            foreach (Group group in inputMsg)
            {
                // Only group 0008 is read; any other group in the incoming item is skipped without
                // error.
                switch (group.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Validate this item
        /// </summary>
        public void Validate()
        {
            // Each element checks its own value count; no check spans several elements, so
            // combinations of values are not checked here.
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
