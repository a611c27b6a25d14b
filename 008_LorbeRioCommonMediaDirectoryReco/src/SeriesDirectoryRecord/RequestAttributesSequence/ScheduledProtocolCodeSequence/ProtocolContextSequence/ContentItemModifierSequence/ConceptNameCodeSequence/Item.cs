/*
 * Holds one sequence item made of ten single-valued data elements, all in group 0x0008, and moves
 * them between this object and a Sequence message. The constructor creates every element empty and
 * marked Optional. Set_ methods store exactly one value, and each field has two GetFirst_ readers:
 * one returns a fallback and the other throws. Read sends group 0x0008 of an incoming message to
 * ReadGroup0008, which hands each known element number to the base class's SetDataElement with the
 * matching field; Write appends a new item to an outgoing sequence, and DoWrite emits each field
 * that its Mandatory state and value count allow.
 */
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
{
    /// <summary>
    /// Each field has a getter, a Set_ method and two GetFirst_ readers, so callers can either set
    /// single values through Set_ or reach the element object itself, for example to change its
    /// Mandatory state before writing.
    /// </summary>
    public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
    {
        # region 	Defines
        /// <summary>
        /// Backing element for element number 0x0100 of group 0x0008; it is created in Create, may
        /// be replaced by ReadGroup0008 or CopyTo, and is read by DoWrite and Validate.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
        public LorbeRio.Common.Lib.DataElement.SH CodeValue
        {
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Empty clears any existing values before Count is set to one, so after the call the
        /// element holds exactly one value; for example, an element holding two values holds only
        /// "A" after Set_CodeValue("A"). Setting Count before indexing makes slot 0 exist for the
        /// assignment.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Use this reader when a missing value is acceptable: with zero values it returns the
        /// caller's fallback unchanged, and otherwise only the first value, so any later values are
        /// ignored.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Use this reader when a value must be present: with zero values it throws an
        /// ApplicationException naming the field, instead of returning a fallback.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
                throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }

        /// <summary>
        /// Backing element for element number 0x0102; it follows the same Set_ and GetFirst_
        /// single-value pattern as CodeValue.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }

        /// <summary>
        /// Backing element for element number 0x0103.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
        public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion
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
                return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }

        /// <summary>
        /// Backing element for element number 0x0104; it is created as a different element class
        /// from the three above, but its accessors follow the same pattern.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
        public LorbeRio.Common.Lib.DataElement.LO CodeMeaning
        {
            get { return m_CodeMeaning; }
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
                return defaultValue;
            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new System.ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }

        /// <summary>
        /// Backing element for element number 0x010F. DoWrite emits it after CodeMeaning and before
        /// MappingResource (0x0105), so the write order follows field order and not element number.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
        public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier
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
                return defaultValue;
            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new System.ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }

        /// <summary>
        /// Backing element for element number 0x0105.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
        public LorbeRio.Common.Lib.DataElement.CS MappingResource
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
                return defaultValue;
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
                throw new System.ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }

        /// <summary>
        /// Backing element for element number 0x0106; unlike the string fields, its Set_ and
        /// GetFirst_ methods take and return DicomDateTime values, so the default passed to the
        /// fallback reader must also be a DicomDateTime.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }
        public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// With zero values this returns the caller's DicomDateTime default; otherwise it returns
        /// only the first stored value.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupVersion[0];
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }

        /// <summary>
        /// Backing element for element number 0x010B.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
        public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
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
                return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }

        /// <summary>
        /// Backing element for element number 0x0107; like ContextGroupVersion, it uses
        /// DicomDateTime values in its accessors.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
        public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }
        public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }

        /// <summary>
        /// Backing element for element number 0x010D, the last of the ten fields that DoWrite emits
        /// and Validate checks.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
        public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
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
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }

        # endregion	

        /// <summary>
        /// Create runs here, so every field is non-null before any accessor, Read, DoWrite or
        /// Validate runs on the new item.
        /// </summary>
        public Item()
        {
            Create();
        }
    
        /// <summary>
        /// Builds each element empty with its full tag and marks it Optional. With Optional,
        /// DoWrite sends an element only after it has received a value, so a fresh item writes
        /// nothing.
        /// </summary>
        private void Create()
        {
            // Each tag number is group 0x0008 in the high 16 bits plus the element number that
            // ReadGroup0008 matches: 524544 = 0x0008 * 65536 + 0x0100 = 0x00080100. Likewise,
            // 524559 is 0x0008010F, for ContextIdentifier.
            m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(524544u);
            m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(524546u);
            m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(524547u);
            m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(524548u);
            m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            // ContextIdentifier is created before MappingResource even though its tag is higher,
            // which matches the field order that DoWrite uses.
            m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(524559u);
            m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(524549u);
            m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(524550u);
            m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(524555u);
            m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(524551u);
            m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(524557u);
            m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        }

        /// <summary>
        /// Appends a new item to the given output sequence and fills it through DoWrite, so each
        /// call adds one more item instead of overwriting an earlier one.
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            // The new item returned by AddItem receives this object's elements. DoWrite can also
            // be called directly to write into an existing Sequence.
            LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Puts a copy of each of the ten elements into the target's fields and returns the target,
        /// so calls can be chained. Any element objects the target held before are dropped, not
        /// merged.
        /// </summary>
        public Item CopyTo(Item to)
        {
            // The casts rely on Copy returning an object of the same element class as the source
            // field; another class would make the cast throw InvalidCastException.
            to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
            to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();

            return to;
        }

        /// <summary>
        /// The Item constructor first creates empty Optional elements, and CopyTo then replaces all
        /// ten of them, so the result depends only on this instance's elements.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Each field passes through the same two-step check in field order. DontSend always
        /// suppresses the element. ReqEmpty sends it even with zero values. Any other state sends
        /// it only when it holds at least one value. Each element is added with the Replace
        /// duplicate flag.
        /// </summary>
        public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // The DontSend check comes first, so an element marked DontSend is skipped even if it
            // holds values.
            if (m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                // An Optional field with Count 0, the state after construction, fails both tests
                // and is left out. Once Set_CodeValue has run, Count is 1 and the element is
                // added.
                if ((m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_CodeValue.Count > 0))
                {
                    outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        
            if (m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        
            if (m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        
            if (m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        
            // ContextIdentifier is written at this point in field order, before MappingResource.
            if (m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        
            if (m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        
            // The date-time fields pass through the same Mandatory and Count gate as the string
            // fields.
            if (m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        
            if (m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        
            if (m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        
            // The last gate in the sequence; adding a new field means adding a block like this, a
            // case in ReadGroup0008, a line in Create, CopyTo and Validate, and its accessors.
            if (m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty)
                    || (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        }
    
        /// <summary>
        /// Walks every element of group 0x0008 and chooses a field by the low 16 bits of its tag.
        /// The field is passed by ref, so SetDataElement can store a new element object in it, and
        /// the one-entry type array names the element class expected for that tag.
        /// </summary>
        private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                // Only the element number is switched on, which is enough because Read calls this
                // method for group 0x0008 only.
                switch (dataElement.Tag.Element)
                {
                    case 0x0100:		//	CodeValue
                        base.SetDataElement(
                            ref m_CodeValue,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) });
                        break;

                    case 0x0102:		//	CodingSchemeDesignator
                        base.SetDataElement(
                            ref m_CodingSchemeDesignator,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) });
                        break;
            
                    case 0x0103:		//	CodingSchemeVersion
                        base.SetDataElement(
                            ref m_CodingSchemeVersion,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) });
                        break;
            
                    case 0x0104:		//	CodeMeaning
                        base.SetDataElement(
                            ref m_CodeMeaning,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.LO) });
                        break;
            
                    // The case order here does not matter: a switch matches on value, so 0x010F
                    // can sit before 0x0105.
                    case 0x010F:		//	ContextIdentifier
                        base.SetDataElement(
                            ref m_ContextIdentifier,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) });
                        break;
            
                    case 0x0105:		//	MappingResource
                        base.SetDataElement(
                            ref m_MappingResource,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) });
                        break;
            
                    case 0x0106:		//	ContextGroupVersion
                        base.SetDataElement(
                            ref m_ContextGroupVersion,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) });
                        break;
            
                    case 0x010B:		//	ContextGroupExtensionFlag
                        base.SetDataElement(
                            ref m_ContextGroupExtensionFlag,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) });
                        break;
            
                    case 0x0107:		//	ContextGroupLocalVersion
                        base.SetDataElement(
                            ref m_ContextGroupLocalVersion,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) });
                        break;
            
                    case 0x010D:		//	ContextGroupExtensionCreatorUID
                        base.SetDataElement(
                            ref m_ContextGroupExtensionCreatorUID,
                            dataElement,
                            new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) });
                        break;
            
                    // Element numbers that match no field are ignored without error, so unknown
                    // elements in the group are dropped on read.
                    default:
			        break;
                }
            }
        }

        /// <summary>
        /// Visits each group of the incoming item. Only group 0x0008 is read; if the message has no
        /// such group, every field keeps its current contents.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
            {
                // The group number decides which reader runs; all ten fields belong to group
                // 0x0008, so one case is enough.
                switch (group.GroupNumber)
                {
                    case 0x0008:			//	Group0008
                        ReadGroup0008(group);
                        break;

                    // Groups other than 0x0008 are skipped without error.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Calls ValidateCount on each of the ten elements in field order. Whatever that method
        /// does when a check fails, such as throw, surfaces here for the first element that fails,
        /// and the later elements are not checked.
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
