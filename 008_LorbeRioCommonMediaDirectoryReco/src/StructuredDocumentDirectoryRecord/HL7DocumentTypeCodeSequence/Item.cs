/*
 * Holds the ten optional coded-entry data elements of one item in a sequence, and moves them
 * between this object and a sequence item. Reading goes from Read, which passes only group 0x0008
 * to ReadGroup0008; that method matches each element number to a field and hands the field to
 * SetDataElement by reference. Writing goes from Write, which appends a new item to the SQ, to
 * DoWrite, which adds each field the Mandatory setting allows. The Set_ and GetFirst_ methods and
 * the copy methods all work on the same ten fields, and the constructor must create those fields
 * before any of them is used.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.StructuredDocumentDirectoryRecord.HL7DocumentTypeCodeSequence
{
    /// <summary>
    /// One coded-entry item; every field is created in the constructor, so no accessor here has to
    /// check for null.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Each field is a data element object that holds a list of values under one fixed tag; the
        /// other nine fields below follow the same pattern.
        /// </summary>
        private SH m_CodeValue;
        /// <summary>
        /// Returns the live element, not a copy, so a caller who changes its values or its
        /// Mandatory setting through this property also changes what DoWrite sends.
        /// </summary>
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Empty is called before Count is set to one and slot 0 is filled, so each call replaces
        /// any earlier values instead of adding to them, and the element is left holding just this
        /// value.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count =1;
            m_CodeValue[0] = value;
        }

        /// <summary>
        /// Does not throw on an empty element: with Count 0 it returns the caller's fallback, for
        /// example GetFirst_CodeValue("none") gives "none" on a new Item. Only the first value is
        /// ever read.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if ( m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
        }

        /// <summary>
        /// The strict form of the getter above: an element with no values throws
        /// ApplicationException instead of returning a fallback, so call it only where a value must
        /// exist.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if ( m_CodeValue.Count == 0)
            {
                throw ( new ApplicationException("CodeValue is empty"));
            }
            return m_CodeValue[0];
        }

         /// <summary>
         /// Same setter and getter pattern as CodeValue, with the same SH type but a different tag.
         /// </summary>
         private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count =1;
            m_CodingSchemeDesignator[0] = value;
        }

        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if ( m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }

        public string GetFirst_CodingSchemeDesignator()
        {
            if ( m_CodingSchemeDesignator.Count == 0)
            {
                throw ( new ApplicationException("CodingSchemeDesignator is empty"));
            }
            return m_CodingSchemeDesignator[0];
        }

         private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count =1;
            m_CodingSchemeVersion[0] = value;
        }

        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if ( m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }

        public string GetFirst_CodingSchemeVersion()
        {
            if ( m_CodingSchemeVersion.Count == 0)
            {
                throw ( new ApplicationException("CodingSchemeVersion is empty"));
            }
            return m_CodingSchemeVersion[0];
        }

         /// <summary>
         /// Uses the LO type instead of SH; the accessors still pass plain strings.
         /// </summary>
         private LO m_CodeMeaning;
        public LO CodeMeaning { get { return m_CodeMeaning; } }
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count =1;
            m_CodeMeaning[0] = value;
        }

        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if ( m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0];
        }

        public string GetFirst_CodeMeaning()
        {
            if ( m_CodeMeaning.Count == 0)
            {
                throw ( new ApplicationException("CodeMeaning is empty"));
            }
            return m_CodeMeaning[0];
        }

         /// <summary>
         /// This CS element is read under element 0x010F but written before MappingResource
         /// (0x0105), because DoWrite follows field order and not tag order.
         /// </summary>
         private CS m_ContextIdentifier;
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count =1;
            m_ContextIdentifier[0] = value;
        }

        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if ( m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextIdentifier[0];
        }

        public string GetFirst_ContextIdentifier()
        {
            if ( m_ContextIdentifier.Count == 0)
            {
                throw ( new ApplicationException("ContextIdentifier is empty"));
            }
            return m_ContextIdentifier[0];
        }

         private CS m_MappingResource;
        public CS MappingResource { get { return m_MappingResource; } }
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count =1;
            m_MappingResource[0] = value;
        }

        public string GetFirst_MappingResource(string defaultValue)
        {
            if ( m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            return m_MappingResource[0];
        }

        public string GetFirst_MappingResource()
        {
            if ( m_MappingResource.Count == 0)
            {
                throw ( new ApplicationException("MappingResource is empty"));
            }
            return m_MappingResource[0];
        }

         /// <summary>
         /// Unlike the string fields, this DT element and ContextGroupLocalVersion take and return
         /// DicomDateTime values in their setters and getters.
         /// </summary>
         private DT m_ContextGroupVersion;
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count =1;
            m_ContextGroupVersion[0] = value;
        }

        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if ( m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }

        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if ( m_ContextGroupVersion.Count == 0)
            {
                throw ( new ApplicationException("ContextGroupVersion is empty"));
            }
            return m_ContextGroupVersion[0];
        }

         /// <summary>
         /// Same accessor pattern over a CS element; the getters return the stored string unchanged
         /// and do no parsing or checking here.
         /// </summary>
         private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count =1;
            m_ContextGroupExtensionFlag[0] = value;
        }

        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if ( m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }

        public string GetFirst_ContextGroupExtensionFlag()
        {
            if ( m_ContextGroupExtensionFlag.Count == 0)
            {
                throw ( new ApplicationException("ContextGroupExtensionFlag is empty"));
            }
            return m_ContextGroupExtensionFlag[0];
        }

         private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count =1;
            m_ContextGroupLocalVersion[0] = value;
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if ( m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if ( m_ContextGroupLocalVersion.Count == 0)
            {
                throw ( new ApplicationException("ContextGroupLocalVersion is empty"));
            }
            return m_ContextGroupLocalVersion[0];
        }

         /// <summary>
         /// UI element, set and read as a plain string; the last of the ten fields built in Create.
         /// </summary>
         private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count =1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }

        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }

        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw ( new ApplicationException("ContextGroupExtensionCreatorUID is empty"));
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }



        /// <summary>
        /// Building all ten elements here means every accessor, Write, CopyTo and Validate can use
        /// them at once.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Each element gets its fixed tag and is marked Optional. Under DoWrite's rules an
        /// Optional element is sent only when it holds at least one value, so a fresh Item writes
        /// nothing.
        /// </summary>
        private void Create()
        {
            // Each tag packs the group in its high 16 bits and the element number in its low 16
            // bits: 0x00080100 is group 0x0008, element 0x0100, which is the case ReadGroup0008
            // matches for this field.
            m_CodeValue = new SH((DicomTag)0x00080100u);
            ((DataElementBase)m_CodeValue).Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
            ((DataElementBase)m_CodingSchemeDesignator).Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
            ((DataElementBase)m_CodingSchemeVersion).Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO((DicomTag)0x00080104u);
            ((DataElementBase)m_CodeMeaning).Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS((DicomTag)0x0008010Fu);
            ((DataElementBase)m_ContextIdentifier).Mandatory = Mandatories.Optional;
            m_MappingResource = new CS((DicomTag)0x00080105u);
            ((DataElementBase)m_MappingResource).Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
            ((DataElementBase)m_ContextGroupVersion).Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010Bu);
            ((DataElementBase)m_ContextGroupExtensionFlag).Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
            ((DataElementBase)m_ContextGroupLocalVersion).Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010Du);
            ((DataElementBase)m_ContextGroupExtensionCreatorUID).Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// AddItem appends a new item on every call, so writing the same Item twice gives two items
        /// in the sequence. DoWrite then fills the new item.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence item = outputSq.AddItem();
            DoWrite(item);
        }

        public string Dump(string margin)
        {
            return ("Unimplemented");
        }

        /// <summary>
        /// Replaces each element field on the target with a copy made by that element's own Copy,
        /// so later edits to either Item's elements do not reach the other. Only these ten fields
        /// are copied here, and the target is returned so calls can be chained.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue = (SH)((DataElementBase)m_CodeValue).Copy();
            to.m_CodingSchemeDesignator = (SH)((DataElementBase)m_CodingSchemeDesignator).Copy();
            to.m_CodingSchemeVersion = (SH)((DataElementBase)m_CodingSchemeVersion).Copy();
            to.m_CodeMeaning = (LO)((DataElementBase)m_CodeMeaning).Copy();
            to.m_ContextIdentifier = (CS)((DataElementBase)m_ContextIdentifier).Copy();
            to.m_MappingResource = (CS)((DataElementBase)m_MappingResource).Copy();
            to.m_ContextGroupVersion = (DT)((DataElementBase)m_ContextGroupVersion).Copy();
            to.m_ContextGroupExtensionFlag = (CS)((DataElementBase)m_ContextGroupExtensionFlag).Copy();
            to.m_ContextGroupLocalVersion = (DT)((DataElementBase)m_ContextGroupLocalVersion).Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI)((DataElementBase)m_ContextGroupExtensionCreatorUID).Copy();
            return (to);
        }

        /// <summary>
        /// Returns a new Item, typed as object, that holds copies of this item's elements.
        /// </summary>
        public object Copy()
        {
            return (CopyTo(new Item()));
        }

        /// <summary>
        /// Every element goes through the same two-step check. DontSend always suppresses the
        /// element. Otherwise it is written when it has values, or when it is marked ReqEmpty, in
        /// which case it is written even with no values.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            // Example: after Create, with only Set_CodeValue("A") called, CodeValue is Optional
            // with Count 1 and is written, while the nine still-empty Optional elements are
            // skipped.
            if (((DataElementBase)m_CodeValue).Mandatory != Mandatories.DontSend)
            {
                // Count > 0 alone is enough for Optional elements; the ReqEmpty test is what lets
                // a required but empty element still appear in the output.
                if (((DataElementBase)m_CodeValue).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_CodeValue).Count > 0)
                {
                    // Replace is passed so that, going by its name, an element with the same tag
                    // already in this item gives way to this one and is not duplicated.
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)m_CodingSchemeDesignator).Mandatory != Mandatories.DontSend)
            {
                if (((DataElementBase)m_CodingSchemeDesignator).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_CodingSchemeDesignator).Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)m_CodingSchemeVersion).Mandatory != Mandatories.DontSend)
            {
                if (((DataElementBase)m_CodingSchemeVersion).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_CodingSchemeVersion).Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)m_CodeMeaning).Mandatory != Mandatories.DontSend)
            {
                if (((DataElementBase)m_CodeMeaning).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_CodeMeaning).Count > 0)
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            // The order of these blocks sets the order of the Add calls; any new field needs its
            // own block here as well as in Create, CopyTo, ReadGroup0008 and Validate.
            if (((DataElementBase)m_ContextIdentifier).Mandatory != Mandatories.DontSend)
            {
                if (((DataElementBase)m_ContextIdentifier).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_ContextIdentifier).Count > 0)
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)m_MappingResource).Mandatory != Mandatories.DontSend)
            {
                if (((DataElementBase)m_MappingResource).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_MappingResource).Count > 0)
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)m_ContextGroupVersion).Mandatory != Mandatories.DontSend)
            {
                if (((DataElementBase)m_ContextGroupVersion).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_ContextGroupVersion).Count > 0)
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)m_ContextGroupExtensionFlag).Mandatory != Mandatories.DontSend)
            {
                if (((DataElementBase)m_ContextGroupExtensionFlag).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_ContextGroupExtensionFlag).Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)m_ContextGroupLocalVersion).Mandatory != Mandatories.DontSend)
            {
                if (((DataElementBase)m_ContextGroupLocalVersion).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_ContextGroupLocalVersion).Count > 0)
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            if (((DataElementBase)m_ContextGroupExtensionCreatorUID).Mandatory != Mandatories.DontSend)
            {
                if (((DataElementBase)m_ContextGroupExtensionCreatorUID).Mandatory == Mandatories.ReqEmpty || ((DataElementBase)m_ContextGroupExtensionCreatorUID).Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Walks every element of group 0x0008 and routes the ten known element numbers to their
        /// fields.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                Type[] ct;
                // There is no default case, so elements in this group with any other number are
                // passed over without error.
                switch (de.Tag.Element)
                {
                    case 0x0100:
                         // The array of allowed types goes to SetDataElement with the incoming
                         // element. Each case lists only the type its field was created with in
                         // Create.
                         ct = new Type[] { typeof(SH) };
                        // The field is passed by ref, so SetDataElement can put a different
                        // element object into it. Code that kept the object from the CodeValue
                        // property before Read may then hold a stale instance.
                        SetDataElement(ref m_CodeValue, de, ct);
                        break;
                    case 0x0102:
                         ct = new Type[] { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeDesignator, de, ct);
                        break;
                    case 0x0103:
                         ct = new Type[] { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeVersion, de, ct);
                        break;
                    case 0x0104:
                         ct = new Type[] { typeof(LO) };
                        SetDataElement(ref m_CodeMeaning, de, ct);
                        break;
                    case 0x010F:
                         ct = new Type[] { typeof(CS) };
                        SetDataElement(ref m_ContextIdentifier, de, ct);
                        break;
                    case 0x0105:
                         ct = new Type[] { typeof(CS) };
                        SetDataElement(ref m_MappingResource, de, ct);
                        break;
                    case 0x0106:
                         ct = new Type[] { typeof(DT) };
                        SetDataElement(ref m_ContextGroupVersion, de, ct);
                        break;
                    case 0x010B:
                         ct = new Type[] { typeof(CS) };
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, ct);
                        break;
                    case 0x0107:
                         ct = new Type[] { typeof(DT) };
                        SetDataElement(ref m_ContextGroupLocalVersion, de, ct);
                        break;
                    case 0x010D:
                         ct = new Type[] { typeof(UI) };
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, ct);
                        break;
                }
            }
        }

        /// <summary>
        /// Only groups numbered 0x0008 are read; every other group in the sequence is ignored, so
        /// calling Read with data from any other group leaves the fields as they were.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group grp in inputMsg)
            {
                switch (grp.GroupNumber)
                {
                    case 0x0008: ReadGroup0008(grp);
                        break;
                }
            }
        }

        /// <summary>
        /// Calls ValidateCount on all ten elements in field order. Whatever each call checks, or
        /// does on a bad count, is decided by the element, not by this method.
        /// </summary>
        public void Validate()
        {
            ((DataElementBase)m_CodeValue).ValidateCount();
            ((DataElementBase)m_CodingSchemeDesignator).ValidateCount();
            ((DataElementBase)m_CodingSchemeVersion).ValidateCount();
            ((DataElementBase)m_CodeMeaning).ValidateCount();
            ((DataElementBase)m_ContextIdentifier).ValidateCount();
            ((DataElementBase)m_MappingResource).ValidateCount();
            ((DataElementBase)m_ContextGroupVersion).ValidateCount();
            ((DataElementBase)m_ContextGroupExtensionFlag).ValidateCount();
            ((DataElementBase)m_ContextGroupLocalVersion).ValidateCount();
            ((DataElementBase)m_ContextGroupExtensionCreatorUID).ValidateCount();
        }

    }
}
