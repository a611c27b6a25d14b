/*
 * Holds one item of a nested code sequence as ten separately typed elements: the group 0008 code
 * and context attributes listed in ReadGroup0008. Each element lives in a private field, is built
 * and marked Optional in Create, and is filled either by its Set_ method or by Read. Read hands
 * each recognised element of an incoming item to the inherited SetDataElement. Write appends a
 * fresh item to an output SQ, and DoWrite adds only those elements whose Mandatory flag and value
 * count call for it. CopyTo and Copy carry all ten element fields over to another Item, so a new
 * field must be added to Create, DoWrite, CopyTo, ReadGroup0008 and Validate together.
 */
using System;
using System.Diagnostics;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using DicomTag = LorbeRio.Common.Lib.DataElement.DicomTag;

namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence
{
    /// <summary>
    /// Every attribute follows one pattern: a private element field, a read-only property returning
    /// that field, a Set_ method that stores a single value, and two GetFirst_ readers that differ
    /// only in how they treat an element with no values.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Built in Create with the Optional flag, so DoWrite adds it to the output only once it
        /// holds at least one value.
        /// </summary>
        private SH m_CodeValue;
        public SH CodeValue
        {
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Empties the element first, so it ends with exactly one value whatever it held before;
        /// for example, a CodeValue read in with two values and then set to "X" keeps only "X".
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns only the first value and never a later one, and falls back to defaultValue
        /// instead of throwing when Count is 0; for example, with no value set,
        /// GetFirst_CodeValue("none") yields "none".
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if(m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
        }
        /// <summary>
        /// Strict counterpart of the defaulted reader: an element with no values raises
        /// ApplicationException naming the attribute, so use it only where a value must already be
        /// present.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if(m_CodeValue.Count == 0)
            {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }
        /// <summary>
        /// Same pattern as CodeValue with an SH element; Create gives it the tag that ReadGroup0008
        /// matches as element 258.
        /// </summary>
        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator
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
            if(m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if(m_CodingSchemeDesignator.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Also Optional here; like every field of this class, it is left out of the output while
        /// it holds no values.
        /// </summary>
        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion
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
            if(m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if(m_CodingSchemeVersion.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// The only LO field in the item; the existing read comment gives its value length as 64,
        /// against 16 for the SH fields.
        /// </summary>
        private LO m_CodeMeaning;
        public LO CodeMeaning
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
            if(m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if(m_CodeMeaning.Count == 0)
            {
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Its element number 271 is the highest handled here, yet Create, DoWrite and CopyTo place
        /// it before MappingResource (261), so field order in this class is not tag order.
        /// </summary>
        private CS m_ContextIdentifier;
        public CS ContextIdentifier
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
            if(m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if(m_ContextIdentifier.Count == 0)
            {
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// CS element like ContextIdentifier; its setter and readers pass plain strings and do no
        /// checking of their own.
        /// </summary>
        private CS m_MappingResource;
        public CS MappingResource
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
            if(m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if(m_MappingResource.Count == 0)
            {
                throw new System.ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];
        }
        /// <summary>
        /// DT element whose values are DicomDateTime objects rather than strings, so its setter
        /// takes and its readers return DicomDateTime.
        /// </summary>
        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if(m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if(m_ContextGroupVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Third CS field; its values are set and read as plain strings, and it is written under
        /// the same Mandatory and Count test as the others.
        /// </summary>
        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag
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
            if(m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if(m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Second DT field; when the element is empty, the defaulted reader returns the
        /// DicomDateTime passed in exactly as given.
        /// </summary>
        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if(m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if(m_ContextGroupLocalVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// UI element whose value the setter and readers handle as a plain string.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID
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
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Creates all ten element objects before any other member can run, so the properties and
        /// methods can use the fields directly.
        /// </summary>
        public Item()
        {
            Create();
        }
        /// <summary>
        /// Each integer tag equals 8 × 65536 plus the element number that ReadGroup0008 matches for
        /// the same field: 524544 = 524288 + 256 for CodeValue, and 524559 = 524288 + 271 for
        /// ContextIdentifier. A change in one place must be mirrored in the other, or Read will not
        /// fill the field that Write emits.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH((DicomTag) 524544);
            // Optional makes DoWrite skip the element while it is empty. ReqEmpty would make it
            // write even with no values, and DontSend would keep it out of the output entirely.
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH((DicomTag) 524546);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH((DicomTag) 524547);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO((DicomTag) 524548);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS((DicomTag) 524559);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS((DicomTag) 524549);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT((DicomTag) 524550);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS((DicomTag) 524555);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT((DicomTag) 524551);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI((DicomTag) 524557);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// Each call adds a new item to outputSq before filling it, so writing the same Item twice
        /// leaves two items in the sequence.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
        /// <summary>
        /// Returns the same fixed text whatever margin is passed; the element values are not
        /// included.
        /// </summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Replaces each of the target's ten element fields with the result of calling Copy on this
        /// item's element, and drops the target's previous element objects. It returns the target
        /// so that Copy can hand it straight back.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue = (SH) m_CodeValue.Copy();
            to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
            to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
            to.m_MappingResource = (CS) m_MappingResource.Copy();
            to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
        /// <summary>
        /// The new Item's constructor first builds fresh elements, which CopyTo then overwrites.
        /// The result is typed object, so callers cast it back to Item.
        /// </summary>
        public object Copy()
        {
            return this.CopyTo(new Item());
        }
        /// <summary>
        /// Adds fields in declaration order, each with DupFlag.Ignore. In the two-step test
        /// DontSend always wins, ReqEmpty writes even an empty element, and any other flag writes
        /// only when Count is greater than 0.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {

            // Trace: with the Optional flag from Create and no value set, Count is 0, so the inner
            // test fails and CodeValue is not added; after Set_CodeValue("X"), Count is 1 and the
            // element is added.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Ignore);

            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Ignore);

            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Ignore);

            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Ignore);

            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Ignore);

            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Ignore);

            }
            // DT fields pass through the same test as the string-valued ones, with no special
            // handling of their DicomDateTime values here.
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Ignore);

            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Ignore);

            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Ignore);

            }
            // Last of the ten checks; a new field needs its own block here, placed to match its
            // position in Create and CopyTo.
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Ignore);

            }
        }
        /// <summary>
        /// Dispatches on the element number alone, because Read calls this only for group 0008. Any
        /// element number not listed is ignored without error, and a repeated element is passed to
        /// SetDataElement again for the same field.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                // SetDataElement receives each field by ref, so it can replace the whole element
                // instance rather than only its contents; the Type argument matches the class of
                // the field being set.
                switch (de.Tag.Element)
                {
                    case 256: // Tag= { 0008, 0100 } Description= Code Value VR= SH ValueLength= 16 Mandatory= Conditional Type= 1
                        SetDataElement(ref m_CodeValue, de, typeof(SH));
                        break;
                    case 258: // Tag= { 0008, 0102 } Description= Coding Scheme Designator VR= SH ValueLength= 16 Mandatory= Conditional Type= 1
                        SetDataElement(ref m_CodingSchemeDesignator, de, typeof(SH));
                        break;
                    case 259: // Tag= { 0008, 0103 } Description= Coding Scheme Version VR= SH ValueLength= 16 Mandatory= Conditional Type= 1C
                        SetDataElement(ref m_CodingSchemeVersion, de, typeof(SH));
                        break;
                    case 260: // Tag= { 0008, 0104 } Description= Code Meaning VR= LO ValueLength= 64 Mandatory= Conditional Type= 1
                        SetDataElement(ref m_CodeMeaning, de, typeof(LO));
                        break;
                    case 271: // Tag= { 0008, 010F } Description= Context Identifier VR= CS ValueLength= 16 Mandatory= Conditional Type= 1C
                        SetDataElement(ref m_ContextIdentifier, de, typeof(CS));
                        break;
                    case 261: // Tag= { 0008, 0105 } Description= Mapping Resource VR= CS ValueLength= 16 Mandatory= Conditional Type= 1
                        SetDataElement(ref m_MappingResource, de, typeof(CS));
                        break;
                    case 262: // Tag= { 0008, 0106 } Description= Context Group Version VR= DT ValueLength= 26 Mandatory= Conditional Type= 1
                        SetDataElement(ref m_ContextGroupVersion, de, typeof(DT));
                        break;
                    case 267: // Tag= { 0008, 010B } Description= Context Group Extension Flag VR= CS ValueLength= 16 Mandatory= Conditional Type= 1C
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, typeof(CS));
                        break;
                    case 263: // Tag= { 0008, 0107 } Description= Context Group Local Version VR= DT ValueLength= 26 Mandatory= Conditional Type= 1C
                        SetDataElement(ref m_ContextGroupLocalVersion, de, typeof(DT));
                        break;
                    case 269: // Tag= { 0008, 010D } Description= Context Group Extension Creator UID VR= UI ValueLength= 64 Mandatory= Conditional Type= 1C
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, typeof(UI));
                        break;
                }
            }
        }
        /// <summary>
        /// Only group 8 is handled; groups with any other number are skipped, so their attributes
        /// never reach this item. Fields whose elements are absent from inputMsg keep the values
        /// they already had, since Read clears nothing first.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 8:
                        ReadGroup0008(group);

                        break;
                }
            }
        }
        /// <summary>
        /// Runs each element's own ValidateCount in field order and returns nothing, so any failure
        /// must surface from ValidateCount itself; if one call throws, the fields after it are not
        /// checked.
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
