/*
 * Represents one item of the PrimaryAnatomicStructureSequence: ten coded-entry data elements plus
 * a nested PrimaryAnatomicStructureModifierSequence collection. The constructor creates every
 * element as Optional, so an unread, unset element is left out of the output. Read walks the
 * groups of an incoming Sequence, handles only group 0x0008 and sends each recognised element
 * number to its field through SetDataElement. A nested SQ is handed to the modifier collection's
 * Read. Write asks the SQ for a new item and fills it through DoWrite, which emits each element
 * according to its Mandatory setting and value count. The same per-element pattern of typed
 * property, Set_ and GetFirst_ accessors repeats for every field.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence
{
    public class Item : ItemBase
{
        /// <summary>
        /// Passed by ref to SetDataElement in ReadGroup0008 and reassigned by CopyTo on the target
        /// item. A reference taken earlier from the CodeValue property may therefore no longer be
        /// the object this item holds.
        /// </summary>
        private SH m_CodeValue;

        public SH CodeValue
        {
            get
            {
                return m_CodeValue;
            }
        }

        /// <summary>
        /// Empty discards any existing values, and Count is set to 1 before slot 0 is written. The
        /// result is always exactly one value, whatever multiplicity was read in.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;

        }

        /// <summary>
        /// Returns defaultValue when the element holds no values. Otherwise it returns only the
        /// first value and ignores the rest.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
        }

        /// <summary>
        /// The throwing variant: an empty element raises ApplicationException naming the element
        /// instead of returning a fallback.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
            {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }
        private SH m_CodingSchemeDesignator;

        public SH CodingSchemeDesignator
        {
            get
            {
                return m_CodingSchemeDesignator;
            }
        }

        /// <summary>
        /// Same replace-with-one-value pattern as Set_CodeValue.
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
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }

        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Like every scalar field here, this is created in Create with Mandatory set to Optional,
        /// so it is written only when it holds a value or its Mandatory is changed to ReqEmpty.
        /// </summary>
        private SH m_CodingSchemeVersion;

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
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;

        }

        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }

        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// The only element in this item held as LO; the others use SH, CS, DT or UI.
        /// </summary>
        private LO m_CodeMeaning;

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
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;

        }

        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0];
        }

        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }
        private CS m_ContextIdentifier;

        public CS ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }

        /// <summary>
        /// Set_ and GetFirst_ for the CS elements follow the same one-value rules as the SH
        /// elements.
        /// </summary>
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;

        }

        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextIdentifier[0];
        }

        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            {
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }
        private CS m_MappingResource;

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
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;

        }

        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            return m_MappingResource[0];
        }

        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new System.ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];
        }
        /// <summary>
        /// A DT element, so its accessors take and return DicomDateTime rather than string.
        /// </summary>
        private DT m_ContextGroupVersion;

        public DT ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }

        /// <summary>
        /// Replaces all existing values with the single DicomDateTime given.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;

        }

        /// <summary>
        /// Returns the caller's default when nothing was read or set, for example when the incoming
        /// item had no element 0x0106.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }

        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }
        private CS m_ContextGroupExtensionFlag;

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
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;

        }

        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }

        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }
        private DT m_ContextGroupLocalVersion;

        public DT ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
        }

        /// <summary>
        /// Same DicomDateTime handling as Set_ContextGroupVersion.
        /// </summary>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;

        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }
        private DataElement.UI m_ContextGroupExtensionCreatorUID;

        public DataElement.UI ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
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
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }

        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// The nested sequence is held as a separate collection type. It is created in Create and
        /// read, written, copied and validated through that collection.
        /// </summary>
        private IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence.Collection m_PrimaryAnatomicStructureModifierSequence;

        public IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence.Collection PrimaryAnatomicStructureModifierSequence
        {
            get
            {
                return m_PrimaryAnatomicStructureModifierSequence;
            }
        }
        /// <summary>
        /// Returns the first modifier item, creating it only when the collection is empty. Repeated
        /// calls keep returning the same item and never add a second one.
        /// </summary>
        public IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence.Item GetAppend_PrimaryAnatomicStructureModifierSequence()
        {
            if (m_PrimaryAnatomicStructureModifierSequence.Count == 0)
            {
                m_PrimaryAnatomicStructureModifierSequence.Append();
            }
            return m_PrimaryAnatomicStructureModifierSequence[0];
        }

        /// <summary>
        /// Throws ApplicationException when the modifier collection is empty.
        /// </summary>
        public IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence.Item GetFirst_PrimaryAnatomicStructureModifierSequence()
        {
            if (m_PrimaryAnatomicStructureModifierSequence.Count == 0)
            {
                throw new System.ApplicationException("PrimaryAnatomicStructureModifierSequence is empty");
            }
            return m_PrimaryAnatomicStructureModifierSequence[0];
        }
        /// <summary>
        /// Returns defaultValue instead of throwing when the modifier collection is empty. A
        /// non-empty collection returns item 0.
        /// </summary>
        public IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence.Item GetFirst_PrimaryAnatomicStructureModifierSequence(IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence.Item defaultValue)
        {
            if (m_PrimaryAnatomicStructureModifierSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_PrimaryAnatomicStructureModifierSequence[0];
        }


        //  Constructors ------------------------
        public Item()
        {
            // Calling Create here ensures that no field is null for the accessors, DoWrite, Read
            // or Validate.
            Create();
        }

        /// <summary>
        /// Each element is built with its own DicomTag and marked Optional. The modifier collection
        /// gets no Mandatory value here, so it keeps the default its own class gives it.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH(DicomTag.CodeValue);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO(DicomTag.CodeMeaning);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS(DicomTag.MappingResource);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new DataElement.UI(DicomTag.ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
            m_PrimaryAnatomicStructureModifierSequence = new IOD.Module.PetImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence.Collection();

        }
        //  Member Functions  -------------------


        public void Write(DataElement.SQ outputSq)
        {
            // AddItem creates a new entry in the SQ, and DoWrite fills it. Each call adds one more
            // entry, even for the same Item.
            Sequence outputMsg;

            outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);

        }
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Every field of `to` is replaced by the object returned from the matching source
        /// element's Copy, rather than being modified in place. `to`'s old element objects,
        /// including their Mandatory settings, are dropped.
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
            to.m_ContextGroupExtensionCreatorUID = (DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
            // The modifier sequence is copied through its collection's Copy, so `to` gets a
            // separate collection object.
            to.m_PrimaryAnatomicStructureModifierSequence = m_PrimaryAnatomicStructureModifierSequence.Copy();

            return to;
        }

        /// <summary>
        /// Returns object, so callers must cast. Collection.CopyTo stores the result directly in
        /// its list.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        


        /// <summary>
        /// Each element is skipped when its Mandatory is DontSend. Otherwise it is written only if
        /// Mandatory is ReqEmpty or it holds at least one value. For example, an Optional element
        /// with Count 0 is omitted, an Optional element with Count 1 is written, and a ReqEmpty
        /// element with Count 0 is written empty.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty 
						|| m_CodeValue.Count > 0)
                {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }

            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty 
						|| m_CodingSchemeDesignator.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }

            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty 
						|| m_CodingSchemeVersion.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }

            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty 
						|| m_CodeMeaning.Count > 0)
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty 
						|| m_ContextIdentifier.Count > 0)
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }

            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty 
						|| m_MappingResource.Count > 0)
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty 
						|| m_ContextGroupVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty 
						|| m_ContextGroupExtensionFlag.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty 
						|| m_ContextGroupLocalVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }

            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty 
						|| m_ContextGroupExtensionCreatorUID.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }

            // The nested sequence follows the same Mandatory and Count rule. When it passes, the
            // collection's Write adds its own SQ to the same outputMsg.
            if (m_PrimaryAnatomicStructureModifierSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_PrimaryAnatomicStructureModifierSequence.Mandatory == Mandatories.ReqEmpty 
						|| m_PrimaryAnatomicStructureModifierSequence.Count > 0)
                {
                    m_PrimaryAnatomicStructureModifierSequence.Write(outputMsg);
                }
            }
        }

        /// <summary>
        /// Dispatches on the element number alone, because Read only calls this for group 0x0008.
        /// Element numbers not listed in the switch are ignored without error.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase de in group)
            {
                ushort elementNumber = de.Tag.Element;
                switch (elementNumber)
                {
                    case 0x0100:
                        // Each case passes a one-entry array naming the element class it expects,
                        // together with a ref to the field that SetDataElement may fill or
                        // replace.
                        System.Type[] countTypes40 = {typeof(SH)};
                        SetDataElement(ref m_CodeValue, de, countTypes40);
                        break;
                    case 0x0102:
                        System.Type[] countTypes41 = {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, de, countTypes41);
                        break;
                    case 0x0103:
                        System.Type[] countTypes42 = {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeVersion, de, countTypes42);
                        break;
                    case 0x0104:
                        System.Type[] countTypes43 = {typeof(LO)};
                        SetDataElement(ref m_CodeMeaning, de, countTypes43);
                        break;
                    case 0x010f:
                        System.Type[] countTypes44 = {typeof(CS)};
                        SetDataElement(ref m_ContextIdentifier, de, countTypes44);
                        break;
                    case 0x0105:
                        System.Type[] countTypes45 = {typeof(CS)};
                        SetDataElement(ref m_MappingResource, de, countTypes45);
                        break;
                    case 0x0106:
                        System.Type[] countTypes46 = {typeof(DT)};
                        SetDataElement(ref m_ContextGroupVersion, de, countTypes46);
                        break;
                    case 0x010b:
                        System.Type[] countTypes47 = {typeof(CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, countTypes47);
                        break;
                    case 0x0107:
                        System.Type[] countTypes48 = {typeof(DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, de, countTypes48);
                        break;
                    case 0x010d:
                        System.Type[] countTypes49 = {typeof(DataElement.UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, countTypes49);
                        break;
                    // The nested sequence is read only when the incoming element is actually an
                    // SQ. Any other element with this number is skipped. Reading appends to any
                    // modifier items already present.
                    case 0x2230:
                        if (de is SQ)
                        {
                            m_PrimaryAnatomicStructureModifierSequence.Read((SQ)de);
                        }
                        break;
                }
            }
        }

        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                ushort groupNumber = group.GroupNumber;
                switch (groupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs ValidateCount on every scalar element, then validates the nested modifier
        /// collection. Any failure behaviour comes from those calls, not from this method.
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
            m_PrimaryAnatomicStructureModifierSequence.Validate();
            

        }
    }
}
