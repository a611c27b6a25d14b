/*
 * Holds the ten coded-entry data elements of one sequence item, each a typed element object tagged
 * in group 0x0008 and set to Optional by the constructor. Callers set or read the first value of
 * an element through the Set_ and GetFirst_ methods. Read fills the fields from a parsed Sequence
 * by matching element numbers within group 0x0008, and DoWrite sends them back out according to
 * each element's Mandatory setting. CopyTo and Copy duplicate every element, and Validate asks
 * each element to check its value count. The constructor has to run before any accessor, because
 * every Set_ and GetFirst_ dereferences a field that starts null.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.BreedRegistrationSequence.BreedRegistryCodeSequence
{
	/// <summary>
	/// Derives from ItemBase, which supplies the SetDataElement call used by ReadGroup0008.
	/// </summary>
	public class Item: ItemBase
	{
        #region Private date

        /// <summary>
        /// All ten fields start null and become usable only after Create runs in the constructor.
        /// CopyTo replaces a target's element objects, so a reference taken earlier from the
        /// target's property getter no longer belongs to it.
        /// </summary>
        private SH m_CodeValue               = null;
        private SH m_CodingSchemeDesignator  = null;
        private SH m_CodingSchemeVersion     = null;
        private LO m_CodeMeaning             = null;
        private CS m_ContextIdentifier       = null;
        private CS m_MappingResource         = null;
        private DT m_ContextGroupVersion     = null;
        private CS m_ContextGroupExtensionFlag = null;
        private DT m_ContextGroupLocalVersion = null;
        private UI m_ContextGroupExtensionCreatorUID = null;

        #endregion

        /// <summary>
        /// Returns the live element, so changes made to it, including its Mandatory setting, are
        /// what DoWrite and Validate later see.
        /// </summary>
        public SH CodeValue
        {
            get {
                return m_CodeValue;
            }
        } // CodeValue

        /// <summary>
        /// Empty followed by Count = 1 leaves the element with exactly one value slot, whatever it
        /// held before; the given value then fills slot 0.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        } // Set CodeValue [string]

        /// <summary>
        /// Returns the default only when the element has no values; otherwise it returns value 0
        /// even if more values are held.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0) return defaultValue;
            return m_CodeValue[0];
        } // GetFirst CodeValue [string]

        /// <summary>
        /// Use this overload where a value is required; an empty element raises
        /// ApplicationException with a message naming the element.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        } // GetFirst CodeValue []

        public SH CodingSchemeDesignator
        {
            get {
                return m_CodingSchemeDesignator;
            }
        } // CodingSchemeDesignator

        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        } // Set CodingSchemeDesignator [string]

        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
            return m_CodingSchemeDesignator[0];
        } // GetFirst CodingSchemeDesignator [string]

        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        } // GetFirst CodingSchemeDesignator []

        public SH CodingSchemeVersion
        {
            get {
                return m_CodingSchemeVersion;
            }
        } // CodingSchemeVersion

        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        } // Set CodingSchemeVersion [string]

        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0) return defaultValue;
            return m_CodingSchemeVersion[0];
        } // GetFirst CodingSchemeVersion [string]

        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        } // GetFirst CodingSchemeVersion []

        public LO CodeMeaning
        {
            get {
                return m_CodeMeaning;
            }
        } // CodeMeaning

        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        } // Set CodeMeaning [string]

        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0) return defaultValue;
            return m_CodeMeaning[0];
        } // GetFirst CodeMeaning [string]

        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        } // GetFirst CodeMeaning []

        public CS ContextIdentifier
        {
            get {
                return m_ContextIdentifier;
            }
        } // ContextIdentifier

        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        } // Set ContextIdentifier [string]

        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0) return defaultValue;
            return m_ContextIdentifier[0];
        } // GetFirst ContextIdentifier [string]

        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        } // GetFirst ContextIdentifier []

        public CS MappingResource
        {
            get {
                return m_MappingResource;
            }
        } // MappingResource

        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        } // Set MappingResource [string]

        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0) return defaultValue;
            return m_MappingResource[0];
        } // GetFirst MappingResource [string]

        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
                throw new ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        } // GetFirst MappingResource []

        /// <summary>
        /// A DT element, so its Set_ and GetFirst_ methods take and return DicomDateTime instead of
        /// string, while following the same empty-then-one-value pattern.
        /// </summary>
        public DT ContextGroupVersion
        {
            get {
                return m_ContextGroupVersion;
            }
        } // ContextGroupVersion

        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        } // Set ContextGroupVersion [DicomDateTime]

        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0) return defaultValue;
            return m_ContextGroupVersion[0];
        } // GetFirst ContextGroupVersion [DicomDateTime]

        /// <summary>
        /// As with the string getters, an empty element throws ApplicationException rather than
        /// returning a default DicomDateTime.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        } // GetFirst ContextGroupVersion []

        public CS ContextGroupExtensionFlag
        {
            get {
                return m_ContextGroupExtensionFlag;
            }
        } // ContextGroupExtensionFlag

        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        } // Set ContextGroupExtensionFlag [string]

        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        } // GetFirst ContextGroupExtensionFlag [string]

        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        } // GetFirst ContextGroupExtensionFlag []

        public DT ContextGroupLocalVersion
        {
            get {
                return m_ContextGroupLocalVersion;
            }
        } // ContextGroupLocalVersion

        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        } // Set ContextGroupLocalVersion [DicomDateTime]

        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
            return m_ContextGroupLocalVersion[0];
        } // GetFirst ContextGroupLocalVersion [DicomDateTime]

        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        } // GetFirst ContextGroupLocalVersion []

        public UI ContextGroupExtensionCreatorUID
        {
            get {
                return m_ContextGroupExtensionCreatorUID;
            }
        } // ContextGroupExtensionCreatorUID

        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        } // Set ContextGroupExtensionCreatorUID [string]

        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        } // GetFirst ContextGroupExtensionCreatorUID [string]

        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        } // GetFirst ContextGroupExtensionCreatorUID []

        /// <summary>
        /// Builds every element up front so the accessors, CopyTo and DoWrite can dereference the
        /// fields right away.
        /// </summary>
        public Item()
        {
            Create();
        } // Item constructor 
        
        /// <summary>
        /// Each field gets the tag of its data element and is marked Optional. For an Optional
        /// element, DoWrite sends it only when its Count is above zero.
        /// </summary>
        private void Create()
        {
            // The low half of the tag, 0x0100 here, is the element number that ReadGroup0008
            // matches, and the high half, 0x0008, is the group that Read dispatches on. The
            // switches in those two methods have to stay in step with these constructor tags.
            m_CodeValue = new SH((DicomTag)0x00080100u);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LO((DicomTag)0x00080104u);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new CS((DicomTag)0x0008010Fu);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new CS((DicomTag)0x00080105u);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010Bu);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010Du);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        } // Create
		
        /// <summary>
        /// Each call appends one new item to the SQ and writes into it, so writing the same Item
        /// twice produces two items.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        } // Write [SQ]

 		public string Dump(string margin)
        {
            return "Unimplemented";
        } // Dump

        /// <summary>
        /// Overwrites every field of the target with a copy of this item's element, cast back from
        /// what Copy returns. The target's previous element objects are dropped.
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
            to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        } // CopyTo

        /// <summary>
        /// Returns object, so callers cast it to Item. The new Item's constructor builds its
        /// elements first, and CopyTo then replaces all ten of them.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        } // Copy
  
        /// <summary>
        /// Every element follows the same rule. It is skipped when Mandatory is DontSend, written
        /// when it is ReqEmpty even with no values, and otherwise written only when Count is above
        /// zero. For example, an Optional element with Count 0 is left out, while a ReqEmpty
        /// element with Count 0 is added with no value. Each element is added with the Replace
        /// duplicate flag.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_CodeValue.Mandatory != Mandatories.DontSend) {
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend) {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }
       } // DoWrite

        /// <summary>
        /// Maps element numbers of group 0x0008 to fields. Each case hands SetDataElement the field
        /// by ref, together with a one-entry Type array holding that field's own element class, for
        /// example typeof(SH) for CodeValue. Element numbers not listed fall through the switch and
        /// are ignored.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            Type[] dataTypes;
                
            foreach (DataElementBase dataElement in group)
            {
                // Only the element part of the tag is switched on; the group was already fixed to
                // 0x0008 by Read.
                switch (dataElement.Tag.Element) {
                    case 0x0100:
                        dataTypes = new Type[] {typeof(SH)};
                        SetDataElement(ref m_CodeValue, dataElement, dataTypes);
                        break;
                    case 0x0102:
                        dataTypes = new Type[] {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, dataElement, dataTypes);
                        break;
                    case 0x0103:
                        dataTypes = new Type[] {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeVersion, dataElement, dataTypes);
                        break;
                    case 0x0104:
                        dataTypes = new Type[] {typeof(LO)};
                        SetDataElement(ref m_CodeMeaning, dataElement, dataTypes);
                        break;
                    case 0x010F:
                        dataTypes = new Type[] {typeof(CS)};
                        SetDataElement(ref m_ContextIdentifier, dataElement, dataTypes);
                        break;
                    case 0x0105:
                        dataTypes = new Type[] {typeof(CS)};
                        SetDataElement(ref m_MappingResource, dataElement, dataTypes);
                        break;
                    case 0x0106:
                        dataTypes = new Type[] {typeof(DT)};
                        SetDataElement(ref m_ContextGroupVersion, dataElement, dataTypes);
                        break;
                    case 0x010B:
                        dataTypes = new Type[] {typeof(CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, dataTypes);
                        break;
                    case 0x0107:
                        dataTypes = new Type[] {typeof(DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, dataElement, dataTypes);
                        break;
                    case 0x010D:
                        dataTypes = new Type[] {typeof(UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, dataTypes);
                        break;
                }
            }
        } // ReadGroup

        public void Read(Sequence inputMsg)
        {
            // Only group 0x0008 is read and all other groups in the item are skipped. Fields whose
            // elements are absent from the input are left untouched, so reading into an Item that
            // already holds values can mix old and new values.
            foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008:
                        ReadGroup0008(group);
                        break;
				}
			}
        } // Read

        /// <summary>
        /// Checks only value counts, element by element in declaration order. How an out-of-range
        /// count is reported depends on each element's ValidateCount.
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
        } // Validate
            
	} // Item
} // LorbeRio.Common.Lib.IOD.Module.PatientDemographicModule.BreedRegistrationSequence.BreedRegistryCodeSequence
