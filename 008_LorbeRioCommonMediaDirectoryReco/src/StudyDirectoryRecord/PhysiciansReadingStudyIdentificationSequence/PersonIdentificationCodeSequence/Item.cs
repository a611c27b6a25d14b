/*
 * Holds one item of a DICOM code sequence as ten group 0008 attributes that identify a coded
 * concept, each kept as a typed data element. The constructor builds every element empty and
 * Optional. Read then fills elements from a parsed Sequence by element number, and callers set or
 * query single values through the Set_ and GetFirst_ pairs. Write or DoWrite emit each element
 * whose send rule and value count allow it, and CopyTo and Copy duplicate the item element by
 * element. Only group 0008 is read; other groups in the input are skipped.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using System;
using System.IO;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansReadingStudyIdentificationSequence.PersonIdentificationCodeSequence {
    /// <summary>
    /// Item derives from ItemBase, which supplies the SetDataElement helper used by ReadGroup0008;
    /// Create assigns every field below, so none is null after construction.
    /// </summary>
    public class Item : ItemBase {
        /// <summary>
        /// Code value element, tag (0008 0100); the getter returns the element held in the field,
        /// and its Count, values and Mandatory setting are what DoWrite and Validate act on.
        /// </summary>
        private SH m_CodeValue;
        public SH CodeValue {
            get { return this.m_CodeValue; }
        }
        /// <summary>
        /// After Empty is called, Count is set to 1 and slot 0 receives the string, so the element
        /// ends with exactly one value; calling it with "A" and then "B" leaves Count 1 and the
        /// value "B", not two values.
        /// </summary>
        public void Set_CodeValue(string value) {
            this.m_CodeValue.Empty();
            this.m_CodeValue.Count = 1;
            this.m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns the value at index 0, or defaultValue when Count is 0; any values after index 0
        /// are ignored. For an element read with no value, GetFirst_CodeValue("none") returns
        /// "none".
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue) {
            if (this.m_CodeValue.Count == 0) {
                return defaultValue;
            } else {
                return this.m_CodeValue[0];
            }
        }
        /// <summary>
        /// Throwing variant of the getter above: an empty element raises ApplicationException
        /// naming the attribute, so use it only where a value must be present, or check
        /// CodeValue.Count first.
        /// </summary>
        public string GetFirst_CodeValue() {
            if (this.m_CodeValue.Count == 0) {
                throw new ApplicationException("CodeValue is empty");
            } else {
                return this.m_CodeValue[0];
            }
        }
        /// <summary>
        /// Coding scheme designator, tag (0008 0102); it follows the same Set_ and GetFirst_
        /// pattern as the code value, as do all the attributes below.
        /// </summary>
        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator {
            get { return this.m_CodingSchemeDesignator; }
        }
        public void Set_CodingSchemeDesignator(string value) {
            this.m_CodingSchemeDesignator.Empty();
            this.m_CodingSchemeDesignator.Count = 1;
            this.m_CodingSchemeDesignator[0] = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue) {
            if (this.m_CodingSchemeDesignator.Count == 0) {
                return defaultValue;
            } else {
                return this.m_CodingSchemeDesignator[0];
            }
        }
        public string GetFirst_CodingSchemeDesignator() {
            if (this.m_CodingSchemeDesignator.Count == 0) {
                throw new ApplicationException("CodingSchemeDesignator is empty");
            } else {
                return this.m_CodingSchemeDesignator[0];
            }
        }
        /// <summary>
        /// Coding scheme version, tag (0008 0103), stored as SH like the designator.
        /// </summary>
        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion {
            get { return this.m_CodingSchemeVersion; }
        }
        public void Set_CodingSchemeVersion(string value) {
            this.m_CodingSchemeVersion.Empty();
            this.m_CodingSchemeVersion.Count = 1;
            this.m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue) {
            if (this.m_CodingSchemeVersion.Count == 0) {
                return defaultValue;
            } else {
                return this.m_CodingSchemeVersion[0];
            }
        }
        public string GetFirst_CodingSchemeVersion() {
            if (this.m_CodingSchemeVersion.Count == 0) {
                throw new ApplicationException("CodingSchemeVersion is empty");
            } else {
                return this.m_CodingSchemeVersion[0];
            }
        }
        /// <summary>
        /// Code meaning uses LO rather than SH, so ReadGroup0008 accepts only LO for it and CopyTo
        /// casts its copy back to LO.
        /// </summary>
        private LO m_CodeMeaning;
        public LO CodeMeaning {
            get { return this.m_CodeMeaning; }
        }
        public void Set_CodeMeaning(string value) {
            this.m_CodeMeaning.Empty();
            this.m_CodeMeaning.Count = 1;
            this.m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue) {
            if (this.m_CodeMeaning.Count == 0) {
                return defaultValue;
            } else {
                return this.m_CodeMeaning[0];
            }
        }
        public string GetFirst_CodeMeaning() {
            if (this.m_CodeMeaning.Count == 0) {
                throw new ApplicationException("CodeMeaning is empty");
            } else {
                return this.m_CodeMeaning[0];
            }
        }
        /// <summary>
        /// ContextIdentifier, MappingResource and ContextGroupExtensionFlag are CS elements holding
        /// strings; this class does not check what those strings contain.
        /// </summary>
        private CS m_ContextIdentifier;
        public CS ContextIdentifier {
            get { return this.m_ContextIdentifier; }
        }
        public void Set_ContextIdentifier(string value) {
            this.m_ContextIdentifier.Empty();
            this.m_ContextIdentifier.Count = 1;
            this.m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue) {
            if (this.m_ContextIdentifier.Count == 0) {
                return defaultValue;
            } else {
                return this.m_ContextIdentifier[0];
            }
        }
        public string GetFirst_ContextIdentifier() {
            if (this.m_ContextIdentifier.Count == 0) {
                throw new ApplicationException("ContextIdentifier is empty");
            } else {
                return this.m_ContextIdentifier[0];
            }
        }
        private CS m_MappingResource;
        public CS MappingResource {
            get { return this.m_MappingResource; }
        }
        public void Set_MappingResource(string value) {
            this.m_MappingResource.Empty();
            this.m_MappingResource.Count = 1;
            this.m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue) {
            if (this.m_MappingResource.Count == 0) {
                return defaultValue;
            } else {
                return this.m_MappingResource[0];
            }
        }
        public string GetFirst_MappingResource() {
            if (this.m_MappingResource.Count == 0) {
                throw new ApplicationException("MappingResource is empty");
            } else {
                return this.m_MappingResource[0];
            }
        }
        /// <summary>
        /// The two context group versions are DT elements, so their setters and getters take and
        /// return DicomDateTime instead of string.
        /// </summary>
        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion {
            get { return this.m_ContextGroupVersion; }
        }
        /// <summary>
        /// Same replace-with-one-value steps as the string setters, applied to a DicomDateTime.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value) {
            this.m_ContextGroupVersion.Empty();
            this.m_ContextGroupVersion.Count = 1;
            this.m_ContextGroupVersion[0] = value;
    }
        /// <summary>
        /// The fallback is a DicomDateTime and is returned as passed when no value is stored.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
            if (this.m_ContextGroupVersion.Count == 0) {
                return defaultValue;
            } else {
                return this.m_ContextGroupVersion[0];
            }
        }
        public DicomDateTime GetFirst_ContextGroupVersion() {
            if (this.m_ContextGroupVersion.Count == 0) {
                throw new ApplicationException("ContextGroupVersion is empty");
            } else {
                return this.m_ContextGroupVersion[0];
            }
        }
        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag {
            get { return this.m_ContextGroupExtensionFlag; }
        }
        public void Set_ContextGroupExtensionFlag(string value) {
            this.m_ContextGroupExtensionFlag.Empty();
            this.m_ContextGroupExtensionFlag.Count = 1;
            this.m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
            if (this.m_ContextGroupExtensionFlag.Count == 0) {
                return defaultValue;
            } else {
                return this.m_ContextGroupExtensionFlag[0];
            }
        }
        public string GetFirst_ContextGroupExtensionFlag() {
            if (this.m_ContextGroupExtensionFlag.Count == 0) {
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            } else {
                return this.m_ContextGroupExtensionFlag[0];
            }
        }
        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion {
            get { return this.m_ContextGroupLocalVersion; }
        }
        public void Set_ContextGroupLocalVersion(DicomDateTime value) {
            this.m_ContextGroupLocalVersion.Empty();
            this.m_ContextGroupLocalVersion.Count = 1;
            this.m_ContextGroupLocalVersion[0] = value;
    }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
            if (this.m_ContextGroupLocalVersion.Count == 0) {
                return defaultValue;
            } else {
                return this.m_ContextGroupLocalVersion[0];
            }
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion() {
            if (this.m_ContextGroupLocalVersion.Count == 0) {
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            } else {
                return this.m_ContextGroupLocalVersion[0];
            }
        }
        /// <summary>
        /// Extension creator UID is a UI element holding the UID as a string.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID {
            get { return this.m_ContextGroupExtensionCreatorUID; }
        }
        public void Set_ContextGroupExtensionCreatorUID(string value) {
            this.m_ContextGroupExtensionCreatorUID.Empty();
            this.m_ContextGroupExtensionCreatorUID.Count = 1;
            this.m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
            if (this.m_ContextGroupExtensionCreatorUID.Count == 0) {
                return defaultValue;
            } else {
                return this.m_ContextGroupExtensionCreatorUID[0];
            }
        }
        public string GetFirst_ContextGroupExtensionCreatorUID() {
            if (this.m_ContextGroupExtensionCreatorUID.Count == 0) {
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            } else {
                return this.m_ContextGroupExtensionCreatorUID[0];
            }
        }

        /// <summary>
        /// Construction runs Create, so every element exists before any setter, getter, Read, Write
        /// or CopyTo touches it.
        /// </summary>
        public Item() {
            this.Create();
        }

        /// <summary>
        /// Builds each element with its group 0008 tag and marks it Optional. Under Optional,
        /// DoWrite sends an element only when it has at least one value; to have an empty element
        /// written, its Mandatory must be changed to ReqEmpty, and DontSend keeps it out entirely.
        /// </summary>
        private void Create() {
            // Each tag is the 32-bit group-and-element number with the group in the high half:
            // 0x00080100u is group 0008, element 0100.
            this.m_CodeValue = new SH((DicomTag) 0x00080100u); // (0008 0100)
            this.m_CodeValue.Mandatory = Mandatories.Optional;
        
            this.m_CodingSchemeDesignator = new SH((DicomTag) 0x00080102u); // (0008 0102)
            this.m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
        
            this.m_CodingSchemeVersion = new SH((DicomTag) 0x00080103u); // (0008 0103)
            this.m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
        
            this.m_CodeMeaning = new LO((DicomTag) 0x00080104u); // (0008 0104)
            this.m_CodeMeaning.Mandatory = Mandatories.Optional;
        
            // ContextIdentifier (0008 010F) sits out of numeric tag order here, and the same order
            // is kept in DoWrite, CopyTo, ReadGroup0008 and Validate.
            this.m_ContextIdentifier = new CS((DicomTag) 0x0008010Fu); // (0008 010F)
            this.m_ContextIdentifier.Mandatory = Mandatories.Optional;
        
            this.m_MappingResource = new CS((DicomTag) 0x00080105u); // (0008 0105)
            this.m_MappingResource.Mandatory = Mandatories.Optional;
        
            this.m_ContextGroupVersion = new DT((DicomTag) 0x00080106u); // (0008 0106)
            this.m_ContextGroupVersion.Mandatory = Mandatories.Optional;
        
            this.m_ContextGroupExtensionFlag = new CS((DicomTag) 0x0008010Bu); // (0008 010B)
            this.m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
        
            this.m_ContextGroupLocalVersion = new DT((DicomTag) 0x00080107u); // (0008 0107)
            this.m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
        
            this.m_ContextGroupExtensionCreatorUID = new UI((DicomTag) 0x0008010Du); // (0008 010D)
            this.m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        
        }

        /// <summary>
        /// Appends a new item to the given SQ via AddItem and fills it through DoWrite; each call
        /// adds another item, so writing the same Item twice puts two items in the sequence.
        /// </summary>
        public void Write(SQ outputSq) {
            Sequence outputMsg = outputSq.AddItem();
            this.DoWrite(outputMsg);
        }

        public string Dump(string margin) {
            return "Unimplemented";
        }

        /// <summary>
        /// Overwrites each of the ten fields of to with Copy() of this item's element, cast back to
        /// its element type, and returns to for chaining. Nothing is merged: whatever to held in
        /// those fields before is dropped.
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
        /// Starts from a fresh Item, whose Create-built elements CopyTo then replaces; the result
        /// is typed object, so callers cast it to Item.
        /// </summary>
        public object Copy() {
            return CopyTo(new Item());
        }

        // The item is asserted to have a New Item tag already; do not write a new tag
        public void DoWrite(Sequence outputMsg) {
            // Each block applies the same two-step rule. DontSend skips the element outright;
            // otherwise it is added when marked ReqEmpty, even with no value, or when it holds at
            // least one value. With the Optional marking from Create, an element with Count 0 is
            // left out and one with Count 1 is added.
            if(this.m_CodeValue.Mandatory != Mandatories.DontSend) {
                if(this.m_CodeValue.Mandatory == Mandatories.ReqEmpty || this.m_CodeValue.Count > 0) {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
                            }
            if(this.m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
                if(this.m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeDesignator.Count > 0) {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
                            }
            if(this.m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
                if(this.m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || this.m_CodingSchemeVersion.Count > 0) {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
                            }
            if(this.m_CodeMeaning.Mandatory != Mandatories.DontSend) {
                if(this.m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || this.m_CodeMeaning.Count > 0) {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
                            }
            if(this.m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
                if(this.m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || this.m_ContextIdentifier.Count > 0) {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
                            }
            if(this.m_MappingResource.Mandatory != Mandatories.DontSend) {
                if(this.m_MappingResource.Mandatory == Mandatories.ReqEmpty || this.m_MappingResource.Count > 0) {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
                            }
            if(this.m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
                if(this.m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupVersion.Count > 0) {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
                            }
            if(this.m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
                if(this.m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionFlag.Count > 0) {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
                            }
            if(this.m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
                if(this.m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupLocalVersion.Count > 0) {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
                            }
            if(this.m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
                if(this.m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || this.m_ContextGroupExtensionCreatorUID.Count > 0) {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
                            }
        }

        /// <summary>
        /// Walks every data element of the group and dispatches on its element number; numbers not
        /// listed in the switch match no case, so unknown attributes in the group are dropped
        /// without error.
        /// </summary>
        private void ReadGroup0008(Group group) {
            foreach (DataElementBase dataElement in group) {
                // Only the element half of the tag is checked because Read, the only caller,
                // passes nothing but group 0008 here.
                ushort element = dataElement.Tag.Element;
                switch(element) {
                case 0x0100: // (0008 0100) CodeValue
                    // Each case builds a one-entry array naming the single element type accepted
                    // for that attribute and passes the field by ref, which lets the ItemBase
                    // helper assign a new element object to the field.
                    Type[] type0010 = new Type[] { typeof(SH) };
                    SetDataElement(ref this.m_CodeValue, dataElement, type0010);
                    break;
                case 0x0102: // (0008 0102) CodingSchemeDesignator
                    Type[] type0011 = new Type[] { typeof(SH) };
                    SetDataElement(ref this.m_CodingSchemeDesignator, dataElement, type0011);
                    break;
                case 0x0103: // (0008 0103) CodingSchemeVersion
                    Type[] type0012 = new Type[] { typeof(SH) };
                    SetDataElement(ref this.m_CodingSchemeVersion, dataElement, type0012);
                    break;
                case 0x0104: // (0008 0104) CodeMeaning
                    Type[] type0013 = new Type[] { typeof(LO) };
                    SetDataElement(ref this.m_CodeMeaning, dataElement, type0013);
                    break;
                case 0x010F: // (0008 010F) ContextIdentifier
                    Type[] type0014 = new Type[] { typeof(CS) };
                    SetDataElement(ref this.m_ContextIdentifier, dataElement, type0014);
                    break;
                case 0x0105: // (0008 0105) MappingResource
                    Type[] type0015 = new Type[] { typeof(CS) };
                    SetDataElement(ref this.m_MappingResource, dataElement, type0015);
                    break;
                case 0x0106: // (0008 0106) ContextGroupVersion
                    Type[] type0016 = new Type[] { typeof(DT) };
                    SetDataElement(ref this.m_ContextGroupVersion, dataElement, type0016);
                    break;
                case 0x010B: // (0008 010B) ContextGroupExtensionFlag
                    Type[] type0017 = new Type[] { typeof(CS) };
                    SetDataElement(ref this.m_ContextGroupExtensionFlag, dataElement, type0017);
                    break;
                case 0x0107: // (0008 0107) ContextGroupLocalVersion
                    Type[] type0018 = new Type[] { typeof(DT) };
                    SetDataElement(ref this.m_ContextGroupLocalVersion, dataElement, type0018);
                    break;
                case 0x010D: // (0008 010D) ContextGroupExtensionCreatorUID
                    Type[] type0019 = new Type[] { typeof(UI) };
                    SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, dataElement, type0019);
                    break;
                }
            }
        }

        /// <summary>
        /// Iterates the groups of the parsed item and hands only group 0008 to ReadGroup0008.
        /// Elements absent from the input keep their current state, so reading into an Item that
        /// already holds values can mix old and new ones; start from a new Item for a clean read.
        /// </summary>
        public void Read(Sequence inputMsg) {
            foreach(Group group in inputMsg) {
                ushort groupNum = group.GroupNumber;
                switch(groupNum) {
                case 0x0008:
                    ReadGroup0008(group);
                    break;
                }
            }
        }

        /// <summary>
        /// Calls ValidateCount on each of the ten elements in declaration order; the count check
        /// itself belongs to the element classes, and no element is checked against another.
        /// </summary>
        public void Validate() {
            this.m_CodeValue.ValidateCount();
            this.m_CodingSchemeDesignator.ValidateCount();
            this.m_CodingSchemeVersion.ValidateCount();
            this.m_CodeMeaning.ValidateCount();
            this.m_ContextIdentifier.ValidateCount();
            this.m_MappingResource.ValidateCount();
            this.m_ContextGroupVersion.ValidateCount();
            this.m_ContextGroupExtensionFlag.ValidateCount();
            this.m_ContextGroupLocalVersion.ValidateCount();
            this.m_ContextGroupExtensionCreatorUID.ValidateCount();
        }


    }
}
