/*
 * Holds one item of the ScheduledProtocolCodeSequence as ten typed data elements plus a nested
 * ProtocolContextSequence collection, and moves them between this object and a Sequence message.
 * The constructor calls Create, which builds every element with its tag and marks it Optional, so
 * all accessors can assume the fields are non-null. Read walks the message's groups, sends group
 * 0x0008 and 0x0040 to the two ReadGroup methods, and these swap matching elements into the
 * fields. Write adds a fresh item to an SQ and hands it to DoWrite, which emits each element only
 * when its Mandatory setting and value count allow. CopyTo and Copy duplicate an item field by
 * field, and Validate checks element counts and then the nested collection.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence
{
    /// <remarks>
    /// An item of the ScheduledProtocolCodeSequence
    /// </remarks>
    public class Item : ItemBase
    {
        /// <summary>
        /// Each element below follows one pattern: a private field set up in Create, a read-only
        /// property that returns the element itself so callers can change it in place, a setter
        /// that stores exactly one value, and two getters for the first value.
        /// </summary>
        private SH m_CodeValue;
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Emptying first and then forcing Count to 1 means any earlier values are dropped; an
        /// element holding three values ends up holding only the new one at index 0.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns the caller's fallback instead of indexing an empty element, so
        /// GetFirst_CodeValue("none") on a freshly created item gives "none".
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0) return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Use this overload only when a value is required; on an empty element it throws
        /// ApplicationException rather than returning null or a default.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        /// <summary>
        /// Same single-value set and first-value get pattern as CodeValue, with its own tag given
        /// in Create.
        /// </summary>
        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0) return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Unlike the SH fields above, this field is an LO element, but its accessors still take
        /// and return plain strings.
        /// </summary>
        private LO m_CodeMeaning;
        public LO CodeMeaning { get { return m_CodeMeaning; } }
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0) return defaultValue;
            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Set up in Create with a tag whose element number, 0x010F, sits out of numeric order with
        /// its neighbours; ReadGroup0008 matches on that same number.
        /// </summary>
        private CS m_ContextIdentifier;
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0) return defaultValue;
            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        private CS m_MappingResource;
        public CS MappingResource { get { return m_MappingResource; } }
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0) return defaultValue;
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        /// <summary>
        /// The DT fields store DicomDateTime values instead of strings, so both the setter and the
        /// getters use that type, and the fallback passed to the default overload must also be a
        /// DicomDateTime.
        /// </summary>
        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0) return defaultValue;
            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Holds its value as a plain string, and nothing in this class checks what that string
        /// contains.
        /// </summary>
        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Follows the same DicomDateTime pattern as ContextGroupVersion, under a different tag.
        /// </summary>
        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Stores the value as a string; nothing in this class checks its format before DoWrite
        /// emits it.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// The nested collection is created empty in Create, filled by ReadGroup0040, and written
        /// and validated after all the plain elements.
        /// </summary>
        private ProtocolContextSequence.Collection m_ProtocolContextSequence;
        public ProtocolContextSequence.Collection ProtocolContextSequence { get { return m_ProtocolContextSequence; } }
        /// <summary>
        /// Always hands back the first item, adding one only when the collection is empty, so
        /// repeated calls return the same item and never grow the collection past one.
        /// </summary>
        public ProtocolContextSequence.Item GetAppend_ProtocolContextSequence()
        {
            if (m_ProtocolContextSequence.Count == 0) m_ProtocolContextSequence.Append();
            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// Throws when the collection is empty instead of creating an item, unlike
        /// GetAppend_ProtocolContextSequence.
        /// </summary>
        public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence()
        {
            if (m_ProtocolContextSequence.Count == 0) throw new System.ApplicationException("ProtocolContextSequence is empty");
            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// Gives the caller's fallback for an empty collection, so passing null lets a caller test
        /// for absence without catching an exception.
        /// </summary>
        public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(ProtocolContextSequence.Item defaultValue)
        {
            if (m_ProtocolContextSequence.Count == 0) return defaultValue;
            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// Create must run here because every accessor, DoWrite, CopyTo and Validate dereference
        /// the element fields without null checks.
        /// </summary>
        public Item()
        {
            Create();
        }
        /// <summary>
        /// Method to call when constructing a basic (unloaded) Item. Will create
        ///   elements that belong in the item but do not load them with data
        /// </summary>
        private void Create()
        {
            // Each tag packs the group in the high 16 bits and the element in the low 16 bits, so
            // 0x00080100 is group 0x0008, element 0x0100, the pair that ReadGroup0008 maps back to
            // this field; a tag changed here must also be changed there.
            m_CodeValue = new SH(0x00080100);
            ((DataElementBase)m_CodeValue).Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(0x00080102);
            ((DataElementBase)m_CodingSchemeDesignator).Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH(0x00080103);
            ((DataElementBase)m_CodingSchemeVersion).Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO(0x00080104);
            ((DataElementBase)m_CodeMeaning).Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS(0x0008010F);
            ((DataElementBase)m_ContextIdentifier).Mandatory = Mandatories.Optional;
            m_MappingResource = new CS(0x00080105);
            ((DataElementBase)m_MappingResource).Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT(0x00080106);
            ((DataElementBase)m_ContextGroupVersion).Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(0x0008010B);
            ((DataElementBase)m_ContextGroupExtensionFlag).Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(0x00080107);
            ((DataElementBase)m_ContextGroupLocalVersion).Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(0x0008010D);
            ((DataElementBase)m_ContextGroupExtensionCreatorUID).Mandatory = Mandatories.Optional;
            // The nested collection gets no tag or Mandatory setting here, so DoWrite relies on
            // whatever Mandatory value the collection holds by itself.
            m_ProtocolContextSequence = new ProtocolContextSequence.Collection();
        }
        /// <summary>
        /// Each call adds a new item to the output SQ, so writing the same Item twice leaves two
        /// items in the sequence.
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
        /// Replaces the target's element fields with the results of Copy on this item's elements
        /// instead of writing into the target's existing elements, so any references a caller held
        /// to the target's old elements no longer point at the target.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue = (SH)((DataElementBase)this.m_CodeValue).Copy();
            to.m_CodingSchemeDesignator = (SH)((DataElementBase)this.m_CodingSchemeDesignator).Copy();
            to.m_CodingSchemeVersion = (SH)((DataElementBase)this.m_CodingSchemeVersion).Copy();
            to.m_CodeMeaning = (LO)((DataElementBase)this.m_CodeMeaning).Copy();
            to.m_ContextIdentifier = (CS)((DataElementBase)this.m_ContextIdentifier).Copy();
            to.m_MappingResource = (CS)((DataElementBase)this.m_MappingResource).Copy();
            to.m_ContextGroupVersion = (DT)((DataElementBase)this.m_ContextGroupVersion).Copy();
            to.m_ContextGroupExtensionFlag = (CS)((DataElementBase)this.m_ContextGroupExtensionFlag).Copy();
            to.m_ContextGroupLocalVersion = (DT)((DataElementBase)this.m_ContextGroupLocalVersion).Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI)((DataElementBase)this.m_ContextGroupExtensionCreatorUID).Copy();
            to.m_ProtocolContextSequence = this.m_ProtocolContextSequence.Copy();
            return to;
        }
        /// <summary>
        /// Builds a fresh Item, which runs Create, and then overwrites all of its fields through
        /// CopyTo; the result is typed as object, so callers must cast it back to Item.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        /// <summary>
        /// Method to call when writing an Item
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // DontSend suppresses the element completely, whatever its value count.
            if (((DataElementBase)this.m_CodeValue).Mandatory != Mandatories.DontSend)
            {
                // An element is written when it is marked ReqEmpty, even with no values, or when
                // it holds at least one value; because Create marks every element Optional, an
                // untouched element with Count 0 is left out of the output.
                if ((((DataElementBase)this.m_CodeValue).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_CodeValue).Count > 0))
                {
                   // Adds the element object itself to the message under the Replace duplicate
                   // flag.
                   outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)this.m_CodingSchemeDesignator).Mandatory != Mandatories.DontSend)
            {
                if ((((DataElementBase)this.m_CodingSchemeDesignator).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_CodingSchemeDesignator).Count > 0))
                {
                   outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)this.m_CodingSchemeVersion).Mandatory != Mandatories.DontSend)
            {
                if ((((DataElementBase)this.m_CodingSchemeVersion).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_CodingSchemeVersion).Count > 0))
                {
                   outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            // The same two-step check is repeated for every element in field order, so the order
            // of elements in the output follows the order of these blocks.
            if (((DataElementBase)this.m_CodeMeaning).Mandatory != Mandatories.DontSend)
            {
                if ((((DataElementBase)this.m_CodeMeaning).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_CodeMeaning).Count > 0))
                {
                   outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)this.m_ContextIdentifier).Mandatory != Mandatories.DontSend)
            {
                if ((((DataElementBase)this.m_ContextIdentifier).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_ContextIdentifier).Count > 0))
                {
                   outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)this.m_MappingResource).Mandatory != Mandatories.DontSend)
            {
                if ((((DataElementBase)this.m_MappingResource).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_MappingResource).Count > 0))
                {
                   outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)this.m_ContextGroupVersion).Mandatory != Mandatories.DontSend)
            {
                if ((((DataElementBase)this.m_ContextGroupVersion).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_ContextGroupVersion).Count > 0))
                {
                   outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)this.m_ContextGroupExtensionFlag).Mandatory != Mandatories.DontSend)
            {
                if ((((DataElementBase)this.m_ContextGroupExtensionFlag).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_ContextGroupExtensionFlag).Count > 0))
                {
                   outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)this.m_ContextGroupLocalVersion).Mandatory != Mandatories.DontSend)
            {
                if ((((DataElementBase)this.m_ContextGroupLocalVersion).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_ContextGroupLocalVersion).Count > 0))
                {
                   outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)this.m_ContextGroupExtensionCreatorUID).Mandatory != Mandatories.DontSend)
            {
                if ((((DataElementBase)this.m_ContextGroupExtensionCreatorUID).Mandatory == Mandatories.ReqEmpty) ||
                  (((DataElementBase)this.m_ContextGroupExtensionCreatorUID).Count > 0))
                {
                   outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
            // The nested collection goes through the same DontSend and ReqEmpty checks, but it
            // writes its own items into outputMsg instead of being added as one element.
            if (this.m_ProtocolContextSequence.Mandatory != Mandatories.DontSend)
            {
                if ((this.m_ProtocolContextSequence.Mandatory == Mandatories.ReqEmpty) ||
                  (this.m_ProtocolContextSequence.Count > 0))
                {
                    this.m_ProtocolContextSequence.Write(outputMsg);
                }
            }
        }
        /// <summary>
        /// Every element in group 0x0008 is tested against the element numbers of the tags set in
        /// Create; any element number not listed is passed over without error.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase elem in group)
            {
                // Only the low 16 bits of the tag are compared here, since the group has already
                // been chosen by Read.
                switch(elem.Tag.Element)
                {
                        case 0x00000100:
                        // SetDataElement receives the field by ref together with the expected
                        // element type, so it can replace the field built in Create with the
                        // element that was read.
                        SetDataElement(ref m_CodeValue, elem, typeof (SH));
                        break;
                        case 0x00000102:
                        SetDataElement(ref m_CodingSchemeDesignator, elem, typeof (SH));
                        break;
                        case 0x00000103:
                        SetDataElement(ref m_CodingSchemeVersion, elem, typeof (SH));
                        break;
                        case 0x00000104:
                        SetDataElement(ref m_CodeMeaning, elem, typeof (LO));
                        break;
                        case 0x0000010F:
                        SetDataElement(ref m_ContextIdentifier, elem, typeof (CS));
                        break;
                        case 0x00000105:
                        SetDataElement(ref m_MappingResource, elem, typeof (CS));
                        break;
                        case 0x00000106:
                        SetDataElement(ref m_ContextGroupVersion, elem, typeof (DT));
                        break;
                        case 0x0000010B:
                        SetDataElement(ref m_ContextGroupExtensionFlag, elem, typeof (CS));
                        break;
                        case 0x00000107:
                        SetDataElement(ref m_ContextGroupLocalVersion, elem, typeof (DT));
                        break;
                        case 0x0000010D:
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, elem, typeof (UI));
                        break;
                }
            }
        }
        /// <summary>
        /// Group 0x0040 contributes only the nested ProtocolContextSequence; every other element in
        /// this group is ignored.
        /// </summary>
        private void ReadGroup0040(Group group)
        {
            foreach (DataElementBase elem in group)
            {
                switch(elem.Tag.Element)
                {
                        case 0x00000440:
                        // An element with this number that is not an SQ is skipped silently, and
                        // the collection keeps whatever items it already held.
                        if (elem is SQ)
                        {
                            // Reads the sequence into the collection created in Create instead of
                            // assigning a new collection.
                            this.m_ProtocolContextSequence.Read((SQ)elem);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Method to call when reading an Item
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            // Groups other than 0x0008 and 0x0040 are skipped, and any field whose tag is missing
            // from the message keeps its earlier value, so reading into an item that already has
            // data does not clear the fields the message lacks.
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                        case 0x0008:
                        this.ReadGroup0008(group);
                        break;
                        case 0x0040:
                        this.ReadGroup0040(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Validates that the item is self-consistent according its IOD
        /// </summary>
        public void Validate()
        {
            ((DataElementBase)this.m_CodeValue).ValidateCount();
            ((DataElementBase)this.m_CodingSchemeDesignator).ValidateCount();
            ((DataElementBase)this.m_CodingSchemeVersion).ValidateCount();
            ((DataElementBase)this.m_CodeMeaning).ValidateCount();
            ((DataElementBase)this.m_ContextIdentifier).ValidateCount();
            ((DataElementBase)this.m_MappingResource).ValidateCount();
            ((DataElementBase)this.m_ContextGroupVersion).ValidateCount();
            ((DataElementBase)this.m_ContextGroupExtensionFlag).ValidateCount();
            ((DataElementBase)this.m_ContextGroupLocalVersion).ValidateCount();
            ((DataElementBase)this.m_ContextGroupExtensionCreatorUID).ValidateCount();
            // The nested collection is validated last, after the count checks on all ten plain
            // elements.
            this.m_ProtocolContextSequence.Validate();
        }
    }
}
