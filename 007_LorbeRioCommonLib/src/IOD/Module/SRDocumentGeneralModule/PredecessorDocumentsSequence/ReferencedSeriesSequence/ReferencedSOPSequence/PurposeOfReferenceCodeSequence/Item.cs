/*
 * Holds one coded entry as ten typed data elements, each built in Create with its own tag and
 * marked Optional. Read passes group 0x0008 of a parsed item to ReadGroup0008, which matches
 * element numbers to fields. DoWrite sends them back out following each element's Mandatory
 * setting. Each field has a property exposing the element, a Set_ method storing a single value,
 * and two GetFirst_ readers: one returns a default when empty and one throws. CopyTo replaces
 * every field of the target with a copy, and Validate asks each element to check its own value
 * count.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence
{
    public class Item : ItemBase
    {
        /// <summary>
        /// Every element field is created in the constructor through Create, so the accessors below
        /// can use it without a null check on a newly constructed Item.
        /// </summary>
        private SH m_CodeValue;

        public SH CodeValue
        {
            get { return m_CodeValue; }
        }

        public void Set_CodeValue(string value)
        {
            // Empty runs before Count is set to 1, so a Set_ call leaves the element holding just
            // the given value at slot 0 in place of any earlier values; the other Set_ methods
            // here follow the same three steps.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // An element read with no values has Count 0, and this overload returns the caller's
            // default in that case instead of indexing into an empty element.
            if(m_CodeValue.Count == 0) return defaultValue;
            return m_CodeValue[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public string GetFirst_CodeValue()
        {
         // Same first-value read, but an empty element raises ApplicationException naming the
         // field, for callers that treat a missing value as an error.
         if(m_CodeValue.Count == 0)
                throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }

        private SH m_CodingSchemeDesignator;        // scheme in which code defined

        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }

        public void Set_CodingSchemeDesignator(string value)
        {
            // Same single-value replacement as Set_CodeValue, applied to the coding scheme
            // element.
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if(m_CodingSchemeDesignator.Count == 0) return defaultValue;
            return m_CodingSchemeDesignator[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public string GetFirst_CodingSchemeDesignator()
        {
         if(m_CodingSchemeDesignator.Count == 0)
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }

        private SH m_CodingSchemeVersion;        // version of scheme

        public SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }

        public void Set_CodingSchemeVersion(string value)
        {
            // A call replaces whatever version values the element held, including several read
            // from input.
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if(m_CodingSchemeVersion.Count == 0) return defaultValue;
            return m_CodingSchemeVersion[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public string GetFirst_CodingSchemeVersion()
        {
         if(m_CodingSchemeVersion.Count == 0)
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }

        private LO m_CodeMeaning;

        public LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }

        public void Set_CodeMeaning(string value)
        {
            // CodeMeaning is the one LO-typed field here; the rest of this item's text fields are
            // SH, CS or UI.
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if(m_CodeMeaning.Count == 0) return defaultValue;
            return m_CodeMeaning[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public string GetFirst_CodeMeaning()
        {
         if(m_CodeMeaning.Count == 0)
                throw new System.ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }

        private CS m_ContextIdentifier;

        public CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }

        public void Set_ContextIdentifier(string value)
        {
            // Stores one CS value as given; no check against a list of allowed codes is done here.
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if(m_ContextIdentifier.Count == 0) return defaultValue;
            return m_ContextIdentifier[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public string GetFirst_ContextIdentifier()
        {
         if(m_ContextIdentifier.Count == 0)
                throw new System.ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }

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

        /// <param name="defaultValue">Return value if value not found</param>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if(m_MappingResource.Count == 0) return defaultValue;
            return m_MappingResource[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public string GetFirst_MappingResource()
        {
         if(m_MappingResource.Count == 0)
                throw new System.ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }

        /// <summary>
        /// The DT fields hold DicomDateTime values rather than strings, so their Set_ and GetFirst_
        /// members take and return that type.
        /// </summary>
        private DT m_ContextGroupVersion;

        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }

        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            // Same replace-with-one-value steps as the string setters, storing a DicomDateTime.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // Returns the caller's DicomDateTime unchanged when the element has no value.
            if(m_ContextGroupVersion.Count == 0) return defaultValue;
            return m_ContextGroupVersion[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
         if(m_ContextGroupVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }

        private CS m_ContextGroupExtensionFlag;

        public CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }

        public void Set_ContextGroupExtensionFlag(string value)
        {
            // Any flag text is stored as given, with no check on its content here.
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if(m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public string GetFirst_ContextGroupExtensionFlag()
        {
         if(m_ContextGroupExtensionFlag.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }

        private DT m_ContextGroupLocalVersion;

        public DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }

        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            // Same replace-with-one-value steps as Set_ContextGroupVersion, for the local version
            // element.
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if(m_ContextGroupLocalVersion.Count == 0) return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
         if(m_ContextGroupLocalVersion.Count == 0)
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }

        private UI m_ContextGroupExtensionCreatorUID;

        public UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }

        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            // The UID string is stored as given; no format check is done here.
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }

        /// <param name="defaultValue">Return value if value not found</param>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if(m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <exception cref="ApplicationException">Thrown if value not found</exception>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
         if(m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }

        public Item()
        {
            // Create must run before any accessor, Set_ or GetFirst_ member is used, since all of
            // them dereference the element fields.
            Create();
        }

        private void Create()
        {
// Each field is built with its tag and then marked Optional; the element numbers used here are the
// ones ReadGroup0008 matches on input.
m_CodeValue = new SH((DicomTag)0x00080100u);
            // code value
            m_CodeValue.Mandatory = Mandatories.Optional;

m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
            // scheme in which code defined
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
            // version of scheme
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
        }

        public void Write(SQ outputSq)
        {
            // AddItem gives a new empty item inside the target SQ, and DoWrite fills it, so each
            // call adds exactly one item.
            DataElement.Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        public Item CopyTo(Item to)
        {
            // Each field in the target is replaced by a copy of the matching source element and
            // cast back to its concrete type; elements already in the target are dropped.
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
        }

        public object Copy()
        {
            // The result is typed object, so callers need a cast to Item; Collection.CopyTo stores
            // it without one.
            return(CopyTo(new Item()));
        }
        
        public void DoWrite(DataElement.Sequence outputMsg)
        {
            // Each field follows the same rule: DontSend never writes; ReqEmpty always writes,
            // even with no values; any other setting writes only when Count > 0. An Optional field
            // holding zero values is therefore left out, and so is a Req field with zero values.
            if(m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                {
                    // The Replace flag makes a repeat write overwrite the element already in
                    // outputMsg instead of adding a second copy.
                    outputMsg.Add(m_CodeValue, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeDesignator, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeVersion, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                {
                    outputMsg.Add(m_CodeMeaning, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                {
                    outputMsg.Add(m_ContextIdentifier, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                {
                    outputMsg.Add(m_MappingResource, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupVersion, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, DataElement.Sequence.DupFlag.Replace);
                }
            }
        }

private void ReadGroup0008(Group group)
{
    // Elements in group 0x0008 whose number matches no case are skipped, since the switch has no
    // default branch.
    foreach(DataElementBase rde in group)
    {
        ushort elementNo = rde.Tag.Element;        // fetch actual element number
        switch(elementNo)
        {
            case 0x0100:
            {
                // Each case passes the field by ref together with the one element type accepted
                // for it; for element 0x0104 that is m_CodeMeaning with LO.
                Type[] allowedTypes = {typeof(SH)};
                SetDataElement(ref m_CodeValue,rde,allowedTypes);        // code value
            }

            break;
            case 0x0102:
            {
                Type[] allowedTypes = {typeof(SH)};
                SetDataElement(ref m_CodingSchemeDesignator,rde,allowedTypes);        // scheme in which code defined
            }

            break;
            case 0x0103:
            {
                Type[] allowedTypes = {typeof(SH)};
                SetDataElement(ref m_CodingSchemeVersion,rde,allowedTypes);        // version of scheme
            }

            break;
            case 0x0104:
            {
                Type[] allowedTypes = {typeof(LO)};
                SetDataElement(ref m_CodeMeaning,rde,allowedTypes);
            }

            break;
            case 0x010f:
            {
                Type[] allowedTypes = {typeof(CS)};
                SetDataElement(ref m_ContextIdentifier,rde,allowedTypes);
            }

            break;
            case 0x0105:
            {
                Type[] allowedTypes = {typeof(CS)};
                SetDataElement(ref m_MappingResource,rde,allowedTypes);
            }

            break;
            case 0x0106:
            {
                Type[] allowedTypes = {typeof(DT)};
                SetDataElement(ref m_ContextGroupVersion,rde,allowedTypes);
            }

            break;
            case 0x010b:
            {
                Type[] allowedTypes = {typeof(CS)};
                SetDataElement(ref m_ContextGroupExtensionFlag,rde,allowedTypes);
            }

            break;
            case 0x0107:
            {
                Type[] allowedTypes = {typeof(DT)};
                SetDataElement(ref m_ContextGroupLocalVersion,rde,allowedTypes);
            }

            break;
            case 0x010d:
            {
                Type[] allowedTypes = {typeof(UI)};
                SetDataElement(ref m_ContextGroupExtensionCreatorUID,rde,allowedTypes);
            }

            break;
        }
    }
}
        public void Read(DataElement.Sequence inputMsg)
        {
            // Only group 0x0008 is read; elements of any other group in the item are ignored.
            foreach(Group group in inputMsg)
            {
                switch(group.GroupNumber)
                {
                    case 0x0008:
                    {
                        ReadGroup0008(group);
                    }
                    break;
                }
            }
        }

        public void Validate()    // check all mandatory count constraints are satisfied
        {
            // One check per field, covering the same ten elements Create sets up, in declaration
            // order.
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
