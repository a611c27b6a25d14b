using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
    /// <summary>
    /// Sequence Item 
    /// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// Every coded field below follows the same pattern: a data element created once in Create,
		/// exposed read-only, filled through Set_ and read through the two GetFirst_ forms.
		/// </summary>
		private SH m_CodeValue;
        /// <summary>
        /// (0008,0100) VR=SH VM=1 Code Value
        /// </summary>
        public SH CodeValue {
            // The getter hands out the live element, so changes made through it, including to
            // Mandatory, affect what DoWrite and Validate see.
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Set the value of single valued attribute CodeValue 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_CodeValue(string value)
        {
            // Clearing first means a set always leaves exactly one value, whatever count the
            // element held before, so calling this twice replaces rather than appends.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute CodeValue 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute CodeValue</returns>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // A count of zero is the only case treated as absent; a stored empty or null string is
            // returned as it stands rather than replaced by the default.
            if (m_CodeValue.Count == 0)
                return defaultValue;
            else
                return m_CodeValue[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute CodeValue 
        /// </summary>
        /// <returns>value of singlevalued attribute CodeValue</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public string GetFirst_CodeValue()
        {
            // Callers that cannot supply a sensible default use this form; an element with no
            // values throws rather than returning null.
            if (m_CodeValue.Count == 0)
                throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }

		private SH m_CodingSchemeDesignator;
        /// <summary>
        /// (0008,0102) VR=SH VM=1 Coding Scheme Designator
        /// </summary>
        public SH CodingSchemeDesignator {
            get { return m_CodingSchemeDesignator; }
        }
        /// <summary>
        /// Set the value of single valued attribute CodingSchemeDesignator 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute CodingSchemeDesignator 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute CodingSchemeDesignator</returns>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            else
                return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute CodingSchemeDesignator 
        /// </summary>
        /// <returns>value of singlevalued attribute CodingSchemeDesignator</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }

		private SH m_CodingSchemeVersion;
        /// <summary>
        /// (0008,0103) VR=SH VM=1 Coding Scheme Version
        /// </summary>
        public SH CodingSchemeVersion {
            get { return m_CodingSchemeVersion; }
        }
        /// <summary>
        /// Set the value of single valued attribute CodingSchemeVersion 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute CodingSchemeVersion 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute CodingSchemeVersion</returns>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            else
                return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute CodingSchemeVersion 
        /// </summary>
        /// <returns>value of singlevalued attribute CodingSchemeVersion</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }

		private LO m_CodeMeaning;
        /// <summary>
        /// (0008,0104) VR=LO VM=1 Code Meaning
        /// </summary>
        public LO CodeMeaning {
            get { return m_CodeMeaning; }
        }
        /// <summary>
        /// Set the value of single valued attribute CodeMeaning 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute CodeMeaning 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute CodeMeaning</returns>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;
            else
                return m_CodeMeaning[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute CodeMeaning 
        /// </summary>
        /// <returns>value of singlevalued attribute CodeMeaning</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new System.ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }

		private CS m_ContextIdentifier;
        /// <summary>
        /// (0008,010f) VR=CS VM=1 Context Identifier
        /// </summary>
        public CS ContextIdentifier {
            get { return m_ContextIdentifier; }
        }
        /// <summary>
        /// Set the value of single valued attribute ContextIdentifier 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextIdentifier 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute ContextIdentifier</returns>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;
            else
                return m_ContextIdentifier[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextIdentifier 
        /// </summary>
        /// <returns>value of singlevalued attribute ContextIdentifier</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new System.ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }

		private CS m_MappingResource;
        /// <summary>
        /// (0008,0105) VR=CS VM=1 Mapping Resource
        /// </summary>
        public CS MappingResource {
            get { return m_MappingResource; }
        }
        /// <summary>
        /// Set the value of single valued attribute MappingResource 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute MappingResource 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute MappingResource</returns>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;
            else
                return m_MappingResource[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute MappingResource 
        /// </summary>
        /// <returns>value of singlevalued attribute MappingResource</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
                throw new System.ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }

		private DT m_ContextGroupVersion;
        /// <summary>
        /// (0008,0106) VR=DT VM=1 Context Group Version
        /// </summary>
        public DT ContextGroupVersion {
            get { return m_ContextGroupVersion; }
        }
        /// <summary>
        /// Set the value of single valued attribute ContextGroupVersion 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            // The value is a DicomDateTime rather than a string; the same clear-then-set rule
            // keeps exactly one value.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextGroupVersion 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute ContextGroupVersion</returns>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // An absent value yields the caller's default, which may itself be null for this
            // reference type.
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            else
                return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextGroupVersion 
        /// </summary>
        /// <returns>value of singlevalued attribute ContextGroupVersion</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }

		private CS m_ContextGroupExtensionFlag;
        /// <summary>
        /// (0008,010b) VR=CS VM=1 Context Group Extension Flag
        /// </summary>
        public CS ContextGroupExtensionFlag {
            get { return m_ContextGroupExtensionFlag; }
        }
        /// <summary>
        /// Set the value of single valued attribute ContextGroupExtensionFlag 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextGroupExtensionFlag 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute ContextGroupExtensionFlag</returns>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            else
                return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextGroupExtensionFlag 
        /// </summary>
        /// <returns>value of singlevalued attribute ContextGroupExtensionFlag</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }

		private DT m_ContextGroupLocalVersion;
        /// <summary>
        /// (0008,0107) VR=DT VM=1 Context Group Local Version
        /// </summary>
        public DT ContextGroupLocalVersion {
            get { return m_ContextGroupLocalVersion; }
        }
        /// <summary>
        /// Set the value of single valued attribute ContextGroupLocalVersion 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextGroupLocalVersion 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute ContextGroupLocalVersion</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            else
                return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextGroupLocalVersion 
        /// </summary>
        /// <returns>value of singlevalued attribute ContextGroupLocalVersion</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }

		private UI m_ContextGroupExtensionCreatorUID;
        /// <summary>
        /// (0008,010d) VR=UI VM=1 Context Group Extension Creator UID
        /// </summary>
        public UI ContextGroupExtensionCreatorUID {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        /// <summary>
        /// Set the value of single valued attribute ContextGroupExtensionCreatorUID 
        /// </summary>
        /// <param name="value">target value</param>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextGroupExtensionCreatorUID 
        /// </summary>
        /// <param name="defaultValue">the value that is supplied when the target is absent</param>
        /// <returns>value of singlevalued attribute ContextGroupExtensionCreatorUID</returns>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            else
                return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Get the value of singlevalued attribute ContextGroupExtensionCreatorUID 
        /// </summary>
        /// <returns>value of singlevalued attribute ContextGroupExtensionCreatorUID</returns>
        /// <exception cref="ApplicationException">the target is absent</exception>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>
        /// Constructor
        /// </summary>
		public Item()
		{
            // All element fields must exist before any getter, setter, Read or DoWrite runs, since
            // none of them checks for null.
            Create();
		}

        /// <summary>
        /// Every element starts as Optional, so DoWrite sends it only once it holds at least one
        /// value; a caller must change Mandatory to ReqEmpty to send it empty, or to DontSend to
        /// suppress it.
        /// </summary>
        private void Create()
        {
			// The dictionary key fixes the tag each element is written under, and it must match
			// the case label that reads it back in ReadGroup0008.
			m_CodeValue = new SH(DataElement.DicomTag.CodeValue);
            m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(DataElement.DicomTag.CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(DataElement.DicomTag.CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(DataElement.DicomTag.CodeMeaning);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(DataElement.DicomTag.ContextIdentifier);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(DataElement.DicomTag.MappingResource);
            m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(DataElement.DicomTag.ContextGroupVersion);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(DataElement.DicomTag.ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(DataElement.DicomTag.ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(DataElement.DicomTag.ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Make a new sequence item, encode it, and add it to the outputSq.
        /// </summary>
        /// <param name="outputSq">The owning Sequence</param>
        public void Write(SQ outputSq)
        {
            // Each call appends a new item to the sequence, so writing the same Item twice
            // produces two items, not one.
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);

        }
        /// <summary>
        /// The Collection dump embeds this text once per item, so a dump shows item headings but no
        /// field values.
        /// </summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Each element is copied and the copy's fields are replaced, so later changes to either
        /// item do not reach the other; the target passed in is overwritten field by field and
        /// returned for chaining.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue = (SH)this.m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (SH)this.m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (SH)this.m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LO)this.m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (CS)this.m_ContextIdentifier.Copy();
            to.m_MappingResource = (CS)this.m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DT)this.m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (CS)this.m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DT)this.m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI)this.m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
        /// <summary>
        /// Returned as object, so callers must cast; Collection.CopyTo stores it in an untyped list
        /// where no cast is needed.
        /// </summary>
        public object Copy()
        {
            return this.CopyTo(new Item());
        }
        /// <summary>
        /// Fields are added in declaration order, not tag order; Replace means an element already
        /// in outputMsg under the same tag is overwritten instead of duplicated.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // DontSend wins over everything, so an element marked this way is never written even
            // when it holds values.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                // An empty element is sent only when marked ReqEmpty; otherwise an element with no
                // values is left out of the output.
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }
        }
        /// <summary>
        /// Tags in group 0008 that match no case are skipped without error, so unknown or
        /// unsupported elements in the item are dropped on read.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach(DataElementBase elem in group)
            {
                ushort element = elem.Tag.Element;
                switch(element)
                {
                    // Each case passes the one value-representation type accepted for that tag;
                    // SetDataElement receives the field by ref so it can replace the element
                    // object.
                    case 0x100:
                        {
                            Type[] types = new Type[] {
                                typeof(SH)
                            };
                            SetDataElement(ref m_CodeValue, elem, types);
                        }
                        break;
                    case 0x102:
                        {
                            Type[] types = new Type[] {
                                typeof(SH)
                            };
                            SetDataElement(ref m_CodingSchemeDesignator, elem, types);
                        }
                        break;
                    case 0x103:
                        {
                            Type[] types = new Type[] {
                                typeof(SH)
                            };
                            SetDataElement(ref m_CodingSchemeVersion, elem, types);
                        }
                        break;
                    case 0x104:
                        {
                            Type[] types = new Type[] {
                                typeof(LO)
                            };
                            SetDataElement(ref m_CodeMeaning, elem, types);
                        }
                        break;
                    // Case order follows field order rather than tag order, which is harmless
                    // because each tag matches exactly one case.
                    case 0x10f:
                        {
                            Type[] types = new Type[] {
                                typeof(CS)
                            };
                            SetDataElement(ref m_ContextIdentifier, elem, types);
                        }
                        break;
                    case 0x105:
                        {
                            Type[] types = new Type[] {
                                typeof(CS)
                            };
                            SetDataElement(ref m_MappingResource, elem, types);
                        }
                        break;
                    case 0x106:
                        {
                            Type[] types = new Type[] {
                                typeof(DT)
                            };
                            SetDataElement(ref m_ContextGroupVersion, elem, types);
                        }
                        break;
                    case 0x10b:
                        {
                            Type[] types = new Type[] {
                                typeof(CS)
                            };
                            SetDataElement(ref m_ContextGroupExtensionFlag, elem, types);
                        }
                        break;
                    case 0x107:
                        {
                            Type[] types = new Type[] {
                                typeof(DT)
                            };
                            SetDataElement(ref m_ContextGroupLocalVersion, elem, types);
                        }
                        break;
                    case 0x10d:
                        {
                            Type[] types = new Type[] {
                                typeof(UI)
                            };
                            SetDataElement(ref m_ContextGroupExtensionCreatorUID, elem, types);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Only group 0008 is examined; elements in any other group are ignored and leave the
        /// fields as created.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            // Read does not clear first, so reading into an already filled item lets incoming
            // elements replace fields while absent tags keep their earlier values.
            foreach(Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch(groupNumber)
                {
                    case 0x8:
                        {
                            ReadGroup0008(group);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Each element checks its own value count; whether this throws or records a failure
        /// depends on ValidateCount.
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
} // End namespace
