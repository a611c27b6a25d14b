/*
 * Represents one item of the sequence: ten coded-concept attributes in group 0008, each kept as a
 * typed data element (SH, LO, CS, DT or UI) that the constructor creates and marks Optional.
 * Callers set or read the first value of each attribute through paired Set_ and GetFirst_ methods.
 * Read fills the fields from an incoming Sequence, and DoWrite puts them back into one, leaving
 * out empty optional elements. Write wraps DoWrite by opening a new item in an SQ. CopyTo and Copy
 * duplicate all ten elements, and Validate runs each element's count check.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence {
    public class Item : ItemBase {
        /// <summary>
        /// Get property: CodeValue
        /// The ConceptCodeValue(0008,0100)
        /// </summary>
        public SH CodeValue { get { return m_CodeValue;}}
        
        /// <summary>
        /// Empty and Count = 1 come before the store so that index 0 exists when it is assigned,
        /// leaving the element with that single value. Every Set_ method below follows the same
        /// three steps.
        /// </summary>
        public void Set_CodeValue(string value) {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        
        /// <summary>
        /// Returns only the first value. An element holding no values yields defaultValue instead
        /// of throwing.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue) {
            if(m_CodeValue.Count == 0) return defaultValue;
            return m_CodeValue[0];
        }
        
        /// <summary>
        /// Strict form for callers that require the value: an empty element raises
        /// ApplicationException rather than returning a default.
        /// </summary>
        public string GetFirst_CodeValue() {
            if(m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        
        /// <summary>
        /// Get property: CodingSchemeDesignator
        /// The ConceptCodingSchemeDesignator(0008,0102)
        /// </summary>
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator;}}
        
        public void Set_CodingSchemeDesignator(string value) {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        
        public string GetFirst_CodingSchemeDesignator(string defaultValue) {
            if(m_CodingSchemeDesignator.Count == 0) return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        
        public string GetFirst_CodingSchemeDesignator() {
            if(m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        
        /// <summary>
        /// Get property: CodingSchemeVersion
        /// The ConceptCodingSchemeVersion(0008,0103)
        /// </summary>
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion;}}
        
        public void Set_CodingSchemeVersion(string value) {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        
        public string GetFirst_CodingSchemeVersion(string defaultValue) {
            if(m_CodingSchemeVersion.Count == 0) return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        
        public string GetFirst_CodingSchemeVersion() {
            if(m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        
        /// <summary>
        /// Get property: CodeMeaning
        /// The ConceptCodeMeaning(0008,0104)
        /// </summary>
        public LO CodeMeaning { get { return m_CodeMeaning;}}
        
        public void Set_CodeMeaning(string value) {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        
        public string GetFirst_CodeMeaning(string defaultValue) {
            if(m_CodeMeaning.Count == 0) return defaultValue;
            return m_CodeMeaning[0];
        }
        
        public string GetFirst_CodeMeaning() {
            if(m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        
        /// <summary>
        /// Get property: ContextIdentifier
        /// The ConceptContextIdentifier(0008,010F)
        /// </summary>
        public CS ContextIdentifier { get { return m_ContextIdentifier;}}
        
        public void Set_ContextIdentifier(string value) {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        
        public string GetFirst_ContextIdentifier(string defaultValue) {
            if(m_ContextIdentifier.Count == 0) return defaultValue;
            return m_ContextIdentifier[0];
        }
        
        public string GetFirst_ContextIdentifier() {
            if(m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        
        /// <summary>
        /// Get property: MappingResource
        /// The ConceptMappingResource(0008,0105)
        /// </summary>
        public CS MappingResource { get { return m_MappingResource;}}
        
        public void Set_MappingResource(string value) {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        
        public string GetFirst_MappingResource(string defaultValue) {
            if(m_MappingResource.Count == 0) return defaultValue;
            return m_MappingResource[0];
        }
        
        public string GetFirst_MappingResource() {
            if(m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        
        /// <summary>
        /// Get property: ContextGroupVersion
        /// The ConceptContextGroupVersion(0008,0106)
        /// </summary>
        public DT ContextGroupVersion { get { return m_ContextGroupVersion;}}
        
        /// <summary>
        /// Takes a DicomDateTime rather than a string because the field is a DT element;
        /// Set_ContextGroupLocalVersion works the same way.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value) {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        
        /// <summary>
        /// The DT getters return DicomDateTime, so the default passed in must be a DicomDateTime
        /// too.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
            if(m_ContextGroupVersion.Count == 0) return defaultValue;
            return m_ContextGroupVersion[0];
        }
        
        public DicomDateTime GetFirst_ContextGroupVersion() {
            if(m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        
        /// <summary>
        /// Get property: ContextGroupExtensionFlag
        /// The ConceptContextGroupExtensionFlag(0008,010B)
        /// </summary>
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag;}}
        
        /// <summary>
        /// Any string is stored as given; nothing here checks it against allowed flag values, and
        /// Validate looks only at counts.
        /// </summary>
        public void Set_ContextGroupExtensionFlag(string value) {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
            if(m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        
        public string GetFirst_ContextGroupExtensionFlag() {
            if(m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        
        /// <summary>
        /// Get property: ContextGroupLocalVersion
        /// The ConceptContextGroupLocalVersion(0008,0107)
        /// </summary>
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion;}}
        
        public void Set_ContextGroupLocalVersion(DicomDateTime value) {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
            if(m_ContextGroupLocalVersion.Count == 0) return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        
        public DicomDateTime GetFirst_ContextGroupLocalVersion() {
            if(m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        
        /// <summary>
        /// Get property: ContextGroupExtensionCreatorUID
        /// The ConceptContextGroupExtensionCreatorUID(0008,010D)
        /// </summary>
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID;}}
        
        public void Set_ContextGroupExtensionCreatorUID(string value) {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
            if(m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        
        public string GetFirst_ContextGroupExtensionCreatorUID() {
            if(m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }
        
        /// <summary>
        /// Every constructed Item, including the fresh target that Copy creates, gets its ten
        /// elements from Create, so no field is null after construction.
        /// </summary>
        public Item() : base() { Create();}
        
        /// <summary>
        /// Tags are given in decimal, with group 0x0008 in the upper 16 bits and the element number
        /// in the lower 16. For example, 524544 = 0x00080100 and 524559 = 0x0008010F, the same
        /// element numbers that ReadGroup0008 switches on.
        /// </summary>
        private void Create() {
            m_CodeValue = new SH((DicomTag)524544u);
            // With Optional, DoWrite sends the element only when it holds at least one value.
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH((DicomTag)524546u);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH((DicomTag)524547u);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO((DicomTag)524548u);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS((DicomTag)524559u);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS((DicomTag)524549u);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT((DicomTag)524550u);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS((DicomTag)524555u);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT((DicomTag)524551u);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI((DicomTag)524557u);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        
        /// <summary>
        /// There is one field per attribute. Read may replace these objects with the parsed
        /// elements, and CopyTo replaces the target's objects with copies. Code that kept an
        /// element from a getter such as CodeValue may therefore hold an object this Item no longer
        /// uses.
        /// </summary>
        private SH m_CodeValue;
        private SH m_CodingSchemeDesignator;
        private SH m_CodingSchemeVersion;
        private LO m_CodeMeaning;
        private CS m_ContextIdentifier;
        private CS m_MappingResource;
        private DT m_ContextGroupVersion;
        private CS m_ContextGroupExtensionFlag;
        private DT m_ContextGroupLocalVersion;
        private UI m_ContextGroupExtensionCreatorUID;
        
        /// <summary>
        /// Each call opens one new item in outputSq through AddItem and fills it, so writing the
        /// same Item twice produces two entries.
        /// </summary>
        public void Write(SQ outputSq) {
            Sequence seq = outputSq.AddItem();
            DoWrite(seq);
        }
        
        public string Dump(string margin) {
            return "Unimplemented";
        }
        
        /// <summary>
        /// Overwrites all ten fields of the target and returns the target. The casts rely on each
        /// element's Copy returning an object of its own type.
        /// </summary>
        public Item CopyTo(Item to) {
            to.m_CodeValue = (SH) this.m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (SH) this.m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (SH) this.m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LO) this.m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (CS) this.m_ContextIdentifier.Copy();
            to.m_MappingResource = (CS) this.m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DT) this.m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (CS) this.m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DT) this.m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI) this.m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
        
        /// <summary>
        /// Returns object, so callers must cast to Item; Collection.CopyTo stores the result in its
        /// untyped list without a cast.
        /// </summary>
        public object Copy() {
            return this.CopyTo(new Item());
        }
        
		/// <summary>
		/// Each element gets the same rule. DontSend means it is never written, ReqEmpty means it
		/// is written even with no values, and any other setting writes it only when Count &gt; 0.
		/// With the Optional settings from Create, an element with Count 0 is left out and one with
		/// values is added with the Replace flag.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
            if(m_CodeValue.Mandatory != Mandatories.DontSend) {
                if(m_CodeValue.Mandatory == Mandatories.ReqEmpty  ||  m_CodeValue.Count > 0) {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
                if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty  ||  m_CodingSchemeDesignator.Count > 0) {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
                if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty  ||  m_CodingSchemeVersion.Count > 0) {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if(m_CodeMeaning.Mandatory != Mandatories.DontSend) {
                if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty  ||  m_CodeMeaning.Count > 0) {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            // Elements are added in field order, not tag order, so 0x010F is added here before
            // 0x0105.
            if(m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
                if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty  ||  m_ContextIdentifier.Count > 0) {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if(m_MappingResource.Mandatory != Mandatories.DontSend) {
                if(m_MappingResource.Mandatory == Mandatories.ReqEmpty  ||  m_MappingResource.Count > 0) {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
                if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty  ||  m_ContextGroupVersion.Count > 0) {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
                if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty  ||  m_ContextGroupExtensionFlag.Count > 0) {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
                if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty  ||  m_ContextGroupLocalVersion.Count > 0) {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
                if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty  ||  m_ContextGroupExtensionCreatorUID.Count > 0) {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
            return ;
        }
        
        /// <summary>
        /// Dispatches on the element number within group 0008, and elements not listed fall through
        /// the switch and are ignored. SetDataElement receives the field by ref together with the
        /// one class accepted for it, so the field can be replaced by the incoming element.
        /// </summary>
        private void ReadGroup0008(Group group) {
            foreach(DataElementBase element in group) {
                switch(element.Tag.Element) {
                    case 0x0100 :
                        SetDataElement(ref m_CodeValue, element, new Type[] {typeof(SH)});
                        break;
                    case 0x0102 :
                        SetDataElement(ref m_CodingSchemeDesignator, element, new Type[] {typeof(SH)});
                        break;
                    case 0x0103 :
                        SetDataElement(ref m_CodingSchemeVersion, element, new Type[] {typeof(SH)});
                        break;
                    case 0x0104 :
                        SetDataElement(ref m_CodeMeaning, element, new Type[] {typeof(LO)});
                        break;
                    case 0x010F :
                        SetDataElement(ref m_ContextIdentifier, element, new Type[] {typeof(CS)});
                        break;
                    case 0x0105 :
                        SetDataElement(ref m_MappingResource, element, new Type[] {typeof(CS)});
                        break;
                    case 0x0106 :
                        SetDataElement(ref m_ContextGroupVersion, element, new Type[] {typeof(DT)});
                        break;
                    case 0x010B :
                        SetDataElement(ref m_ContextGroupExtensionFlag, element, new Type[] {typeof(CS)});
                        break;
                    case 0x0107 :
                        SetDataElement(ref m_ContextGroupLocalVersion, element, new Type[] {typeof(DT)});
                        break;
                    case 0x010D :
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, new Type[] {typeof(UI)});
                        break;
                }
            }
        }
        
        /// <summary>
        /// Only group 0x0008 is handled, and all other groups are skipped. Fields whose tags are
        /// absent from inputMsg keep their current contents, so reading into an Item that already
        /// holds values mixes old and new data.
        /// </summary>
        public void Read(Sequence inputMsg) {
            foreach(Group group in inputMsg) {
                switch(group.GroupNumber) {
                    
                    // Group 0008
                    case 0x0008 : ReadGroup0008(group); break;
                }
            }
        }
        
        /// <summary>
        /// Checks value counts only, one element at a time in field order. Which counts are
        /// accepted and how a failure is reported depend on each element's ValidateCount.
        /// </summary>
        public void Validate() {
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
