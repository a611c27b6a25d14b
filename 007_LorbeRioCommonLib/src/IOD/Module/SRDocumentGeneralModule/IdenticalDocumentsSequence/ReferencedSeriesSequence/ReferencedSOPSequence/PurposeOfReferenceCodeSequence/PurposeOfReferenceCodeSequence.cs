#pragma warning disable 1591

using System;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.IdenticalDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.PurposeOfReferenceCodeSequence
{
    using DataElement;

    public class Item : ItemBase
    {
        // Key (0008,0100) type 1 Code Value SH 1 Code Value of a SR Document..
        //> Note Code Value is a general lexical token and could be composed of other character sets.
        //> It is up to the manufacturer to define how these codes are encoded.
        private SH m_CodeValue;
        /// <summary>
        /// (0008,0100) type 1 Code Value SH 1 Code Value of a SR Document.
        /// </summary>
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Set new (0008,0100) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_CodeValue(string value)
        {
            // Empty then Count = 1 makes the element hold exactly one value. Any earlier values
            // are discarded instead of kept alongside it, so after this call the element has a
            // multiplicity of one.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Get first (0008,0100) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // An element with no values returns the caller's default; it is never treated as an
            // error on this overload.
            if (m_CodeValue.Count == 0) return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Get first (0008,0100) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public string GetFirst_CodeValue()
        {
            // This overload throws when no value is present; the default-returning overload is the
            // non-throwing alternative.
            if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        // Key (0008,0102) type 1 Coding Scheme Designator SH 1 Designator of the coding scheme that defines
        // the coded entry. See PS 3.16 for a list of externally mapped coding schemes such as SNOMED, ICD-10-CM, etc.
        // The list of mapped coding schemes is also provided at http://medical.nema.org/.
        // There are also coding schemes defined by DICOM as a CID.
        // These are coding schemes that are intimately related to the use of the IOD and/or are unlikely candidates to be added to PS 3.16.
        private SH m_CodingSchemeDesignator;
        /// <summary>
        /// (0008,0102) type 1 Coding Scheme Designator SH 1 Designator of the coding sch...
        /// </summary>
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        /// <summary>
        /// Set new (0008,0102) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>
        /// Get first (0008,0102) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Get first (0008,0102) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        // Key (0008,0103) type 3 Coding Scheme Version SH 1 Version of the Coding Scheme.
        private SH m_CodingSchemeVersion;
        /// <summary>
        /// (0008,0103) type 3 Coding Scheme Version SH 1 Version of the Coding Scheme.
        /// </summary>
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        /// <summary>
        /// Set new (0008,0103) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        /// <summary>
        /// Get first (0008,0103) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0) return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Get first (0008,0103) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        // Key (0008,0104) type 1 Code Meaning LO 1 A human-readable description of the meaning of the coded entry, and that is expected to be an unambiguous representation of the concept in the language(s) in use.
        //> Note The Code Meaning is intended to be an exact translation of the code into a human-readable expression in a specific written language.
        //> These mappings are not intended to be used in a translation process between languages, but to inform a human user. Therefore, the mappings in PS 3.16 are not intended for use in MPPS, because these messages can flow across regional or national boundaries.
        //> In these cases UTF-8 encoded meanings, using the SpecificCharactersSet to describe the language used, are to be used.
        private LO m_CodeMeaning;
        /// <summary>
        /// (0008,0104) type 1 Code Meaning LO 1 A human-readable description of the me...
        /// </summary>
        public LO CodeMeaning { get { return m_CodeMeaning; } }
        /// <summary>
        /// Set new (0008,0104) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        /// <summary>
        /// Get first (0008,0104) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0) return defaultValue;
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Get first (0008,0104) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        // Key (0008,010F) type 3 Context Identifier CS 1 Defined Context in which the (0008,0100) Code Value and its associated (0008,0104) Code Meaning are meaningful.
        private CS m_ContextIdentifier;
        /// <summary>
        /// (0008,010F) type 3 Context Identifier CS 1 Defined Context in which the (000...
        /// </summary>
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        /// <summary>
        /// Set new (0008,010F) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        /// <summary>
        /// Get first (0008,010F) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0) return defaultValue;
            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// Get first (0008,010F) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        // Key (0008,0105) type 3 Mapping Resource CS 1 Identifies the controlled terminology resource/context in which the (0008,0100) Code Value has its intended meaning.
        //> Note This Mapping Resource designator is the same designator used to identify the Mapping Resource in the Context Group Mapping Resource Attribute, which refers to the mapping resource that defines (and is externally managed) the Defined Context Group.
        //> If (0008,0100) Code Value is a Code Value from the DCMR the Mapping Resource Attribute shall have the value DCMR.
        private CS m_MappingResource;
        /// <summary>
        /// (0008,0105) type 3 Mapping Resource CS 1 Identifies the controlled terminol...
        /// </summary>
        public CS MappingResource { get { return m_MappingResource; } }
        /// <summary>
        /// Set new (0008,0105) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        /// <summary>
        /// Get first (0008,0105) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0) return defaultValue;
            return m_MappingResource[0];
        }
        /// <summary>
        /// Get first (0008,0105) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        // Key (0008,0106) type 3 Context Group Version DT 1 Creation date this Defined Context Group was externally adopted.
        //> Note This Creation Date is also found in the Defined Context Group, so that an implementation using locally defined context group may
        //> indicate that the local context group is based on external standard context group.
        private DT m_ContextGroupVersion;
        /// <summary>
        /// (0008,0106) type 3 Context Group Version DT 1 Creation date this Defined Con...
        /// </summary>
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        /// <summary>
        /// Set new (0008,0106) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            // The value is stored as a DicomDateTime, and the element is reset to hold just this
            // one value.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// Get first (0008,0106) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0) return defaultValue;
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Get first (0008,0106) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        // Key (0008,010B) type 3 Context Group Extension Flag CS 1 Indicates whether or not this Context Group Object includes an extension by local sites. Enumerated Values: Y N
        private CS m_ContextGroupExtensionFlag;
        /// <summary>
        /// (0008,010B) type 3 Context Group Extension Flag CS 1 Indicates whether or...
        /// </summary>
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        /// <summary>
        /// Set new (0008,010B) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        /// <summary>
        /// Get first (0008,010B) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Get first (0008,010B) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        // Key (0008,0107) type 2 Context Group Local Version DT 1 Creation date this Defined Context Group was locally adopted.
        private DT m_ContextGroupLocalVersion;
        /// <summary>
        /// (0008,0107) type 2 Context Group Local Version DT 1 Creation date this Defin...
        /// </summary>
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        /// <summary>
        /// Set new (0008,0107) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        /// <summary>
        /// Get first (0008,0107) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Get first (0008,0107) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        // Key (0008,010D) type 3 Context Group Extension Creator UID UI 1 Identifies the person or organization that created the extension of the Defined Context Group identified by the (0008,010F) Context Identifier.
        private UI m_ContextGroupExtensionCreatorUID;
        /// <summary>
        /// (0008,010D) type 3 Context Group Extension Creator UID UI 1 Identifies the ...
        /// </summary>
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        /// <summary>
        /// Set new (0008,010D) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        /// <summary>
        /// Get first (0008,010D) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Get first (0008,010D) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }
        // Create element instances
        public Item()
        {
            Create();
        }
        private void Create()
        {
            // (0008,0100) type 1 Code Value SH 1 Code Value of a SR Document.
            m_CodeValue = new SH(new DicomTag(0x0008,0x0100));
            // Every element of this item, type 1 ones included, is set to Optional, so DoWrite
            // emits only those that hold a value; to force an empty type 2 element out, its
            // Mandatory would have to be ReqEmpty.
            m_CodeValue.Mandatory = Mandatories.Optional;
            // (0008,0102) type 1 Coding Scheme Designator SH 1 Designator of the coding sch...
            m_CodingSchemeDesignator = new SH(new DicomTag(0x0008,0x0102));
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            // (0008,0103) type 3 Coding Scheme Version SH 1 Version of the Coding Scheme.
            m_CodingSchemeVersion = new SH(new DicomTag(0x0008,0x0103));
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            // (0008,0104) type 1 Code Meaning LO 1 A human-readable description of the me...
            m_CodeMeaning = new LO(new DicomTag(0x0008,0x0104));
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            // (0008,010F) type 3 Context Identifier CS 1 Defined Context in which the (000...
            m_ContextIdentifier = new CS(new DicomTag(0x0008,0x010F));
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            // (0008,0105) type 3 Mapping Resource CS 1 Identifies the controlled terminol...
            m_MappingResource = new CS(new DicomTag(0x0008,0x0105));
            m_MappingResource.Mandatory = Mandatories.Optional;
            // (0008,0106) type 3 Context Group Version DT 1 Creation date this Defined Con...
            m_ContextGroupVersion = new DT(new DicomTag(0x0008,0x0106));
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            // (0008,010D) type 3 Context Group Extension Creator UID UI 1 Identifies the ...
            m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008,0x010D));
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
            // (0008,010B) type 3 Context Group Extension Flag CS 1 Indicates whether or...
            m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008,0x010B));
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            // (0008,0107) type 2 Context Group Local Version DT 1 Creation date this Defin...
            m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008,0x0107));
            // Context Group Local Version is type 2, yet as Optional it is left out when empty
            // rather than being written as a zero-length element.
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// Write Item elements to the output sq element.
        /// </summary>
        /// <param name="outputSq">Sq element to write into</param>
        public void Write(SQ outputSq)
        {
            // Each call appends a new item to the sequence, so writing the same Item twice
            // produces two items.
            Sequence subItem = outputSq.AddItem();
            DoWrite(subItem);
        }
        /// <summary>
        /// Get a string representing the ItemBase
        /// </summary>
        /// <param name="margin">Margin to prefix the output string with</param>
        /// <returns>Item as a string</returns>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Every element is replaced by a copy in the target, so the target shares no element
        /// objects with the source, and whatever it held before is overwritten. The target is
        /// returned so calls can be chained.
        /// </summary>
        public Item CopyTo(Item to)
        {
            // The casts rely on Copy returning the same element subclass it was called on.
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
        /// <summary>
        /// This returns object rather than Item, so callers must cast the result.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        /// <summary>
        /// Write ItemBase elements to the output Sequence element.
        /// <param name="outputMsg">Sequence element to write into</param>
        public void DoWrite(Sequence outputMsg)
        {
            // (0008,0100) type 1 Code Value SH 1 Code Value of a SR Document.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                // An element is written when it is flagged ReqEmpty, even if it has no values, or
                // when it holds at least one value. DontSend suppresses it outright, and other
                // flags with zero values, Req included, write nothing.
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                {
                    // Replace overwrites any element with the same tag already in the target
                    // sequence, so writing the same item twice does not duplicate tags.
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            // (0008,0102) type 1 Coding Scheme Designator SH 1 Designator of the coding sch...
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            // (0008,0103) type 3 Coding Scheme Version SH 1 Version of the Coding Scheme.
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            // (0008,0104) type 1 Code Meaning LO 1 A human-readable description of the me...
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            // (0008,010F) type 3 Context Identifier CS 1 Defined Context in which the (000...
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            // (0008,0105) type 3 Mapping Resource CS 1 Identifies the controlled terminol...
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            // (0008,0106) type 3 Context Group Version DT 1 Creation date this Defined Con...
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            // (0008,010B) type 3 Context Group Extension Flag CS 1 Indicates whether or...
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            // (0008,0107) type 2 Context Group Local Version DT 1 Creation date this Defin...
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            // (0008,010D) type 3 Context Group Extension Creator UID UI 1 Identifies the ...
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }
        // Private Group Read sub route(s)
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase element in group)
            {
                ushort element_number = element.Tag.Element;
                // Element numbers with no matching case fall through silently, so unknown group
                // 0x0008 elements are dropped and no error is raised.
                switch (element_number)
                {
                    // The element numbers here are decimal forms of the hex tags: 256 is 0x0100,
                    // 258 is 0x0102, 259 is 0x0103, 260 is 0x0104, 261 is 0x0105, 262 is 0x0106,
                    // 263 is 0x0107, 267 is 0x010B, 269 is 0x010D and 271 is 0x010F. A new case
                    // must use the same conversion or it will never match.
                    case 256:
                        { Type[] supported = { typeof(SH) }; SetDataElement(ref m_CodeValue, element, supported); }
                        break;
                    case 258:
                        { Type[] supported = { typeof(SH) }; SetDataElement(ref m_CodingSchemeDesignator, element, supported); }
                        break;
                    case 259:
                        { Type[] supported = { typeof(SH) }; SetDataElement(ref m_CodingSchemeVersion, element, supported); }
                        break;
                    case 260:
                        { Type[] supported = { typeof(LO) }; SetDataElement(ref m_CodeMeaning, element, supported); }
                        break;
                    case 271:
                        { Type[] supported = { typeof(CS) }; SetDataElement(ref m_ContextIdentifier, element, supported); }
                        break;
                    case 261:
                        { Type[] supported = { typeof(CS) }; SetDataElement(ref m_MappingResource, element, supported); }
                        break;
                    case 262:
                        { Type[] supported = { typeof(DT) }; SetDataElement(ref m_ContextGroupVersion, element, supported); }
                        break;
                    case 267:
                        { Type[] supported = { typeof(CS) }; SetDataElement(ref m_ContextGroupExtensionFlag, element, supported); }
                        break;
                    case 263:
                        { Type[] supported = { typeof(DT) }; SetDataElement(ref m_ContextGroupLocalVersion, element, supported); }
                        break;
                    case 269:
                        { Type[] supported = { typeof(UI) }; SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, supported); }
                        break;
                }
            }
        }
        /// <summary>
        /// Read IOD elements from the incoming message Sequence element.
        /// </summary>
        /// <param name="inputMsg">Sequence element to read from</param>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                ushort group_number = group.GroupNumber;
                switch (group_number)
                {
                    // 8 is group 0x0008; any element from another group in the item is ignored and
                    // will not survive a read followed by a write.
                    case 8:
                        ReadGroup0008(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Validate ItemBase data - to be called after IOD initialisation
        /// or preferably after each and every sub element has been set.
        /// <exception cref="LorbeRio.Common.Lib.DataElement.DataElementException">Thrown if ItemBase has not been initialised.</exception>
        /// </summary>
        public void Validate()
        {
            // (0008,0100) type 1 Code Value SH 1 Code Value of a SR Document.
            m_CodeValue.ValidateCount();
            // (0008,0102) type 1 Coding Scheme Designator SH 1 Designator of the coding sch...
            m_CodingSchemeDesignator.ValidateCount();
            // (0008,0103) type 3 Coding Scheme Version SH 1 Version of the Coding Scheme.
            m_CodingSchemeVersion.ValidateCount();
            // (0008,0104) type 1 Code Meaning LO 1 A human-readable description of the me...
            m_CodeMeaning.ValidateCount();
            // (0008,010F) type 3 Context Identifier CS 1 Defined Context in which the (000...
            m_ContextIdentifier.ValidateCount();
            // (0008,0105) type 3 Mapping Resource CS 1 Identifies the controlled terminol...
            m_MappingResource.ValidateCount();
            // (0008,0106) type 3 Context Group Version DT 1 Creation date this Defined Con...
            m_ContextGroupVersion.ValidateCount();
            // (0008,010B) type 3 Context Group Extension Flag CS 1 Indicates whether or...
            m_ContextGroupExtensionFlag.ValidateCount();
            // (0008,0107) type 2 Context Group Local Version DT 1 Creation date this Defin...
            m_ContextGroupLocalVersion.ValidateCount();
            // (0008,010D) type 3 Context Group Extension Creator UID UI 1 Identifies the ...
            m_ContextGroupExtensionCreatorUID.ValidateCount();
        }
    }
    public class Collection
    {
        private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Retrive item at specified index
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // Negative indexes and indexes at or past Count both throw
                // ArgumentOutOfRangeException; the setter applies the same check, so it can
                // replace an item but never grow the list.
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, msg);
                }
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// Mandatory is stored for the caller but is not consulted by Write or Validate in this
        /// class.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
        /// <summary>
        /// Get/Set Mandatory attribute
        /// </summary>
        public Mandatories Mandatory
        {
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }
        /// <summary>
        /// Append 
        /// </summary>
        /// <returns> Appended Item</returns>
        public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }
        /// <summary>
        /// The item is added by reference, so later changes to the caller's object show up in the
        /// collection. A null item is accepted here and fails later when it is written or
        /// validated.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }
        public int Count
        {
            get { return m_Items.Count; }
        }
        /// <summary>
        /// Get a string representing the Collection
        /// </summary>
        /// <param name="margin">Margin to prefix the output string with</param>
        /// <returns>Collection as a string</returns>
        public string Dump(string margin)
        {
            try
            {
                System.Text.StringBuilder DumpResult = new System.Text.StringBuilder();
                DumpResult.Append(margin + "PurposeOfReferenceCodeSequence\r\n");
                int i = 0;
                foreach (Item item in m_Items)
                {
                    DumpResult.Append(margin + "  Item " + i.ToString() + "\r\n");
                    i++;
                    // Item.Dump returns a fixed placeholder, so each item shows only its index
                    // line and that placeholder text. The item text gets no trailing newline of
                    // its own.
                    DumpResult.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return DumpResult.ToString();
            }
            catch (System.Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }
        /// <summary>
        /// Validate Sequence data - to be called after IOD initialisation
        /// with at least one element
        /// <exception cref="LorbeRio.Common.Lib.DataElement.DataElementException">Thrown if Sequence has not been initialised.</exception>
        /// </summary>
        public void Validate()
        {
            // An empty collection validates without error. Items are checked in order, and the
            // first failing item stops the loop by throwing.
            int nItems = m_Items.Count;
            for (int i = 0; i < nItems; i++)
            {
                this[i].Validate();
            }
        }
        /// <summary>
        /// Read IOD from the incoming message Sequence element.
        /// </summary>
        /// <param name="inputSq">Sequence element to read from</param>
        public void Read(SQ inputSq)
        {
            // Items read here are appended after any already held; Clear the collection first if
            // the read is meant to replace its contents.
            foreach (Sequence Seq in inputSq)
            {
                Item Node = new Item();
                Node.Read(Seq);
                // Each nested sequence becomes one Item in input order, even if none of its groups
                // matched.
                m_Items.Add(Node);
            }
        }
        /// <summary>
        /// Write IOD to the outgoing message SQ element.
        /// </summary>
        /// <param name="outputSq">Sequence element to write to</param>
        public void Write(SQ outputSq)
        {
            foreach (Item Node in m_Items)
            {
                Node.Write(outputSq);
            }
        }
        /// <summary>
        /// Write IOD to the outgoing message sequence.
        /// </summary>
        /// <param name="outputMsg">Sequence element to write to</param>
        public void Write(Sequence outputMsg)
        {
            // The collection is always written under tag (0040,A170). Replace swaps out any
            // sequence already present under that tag in outputMsg, and a collection with no items
            // still writes an empty sequence.
            SQ SQ0040_A170 = new SQ(new DicomTag(0x0040, 0xA170));
            Write(SQ0040_A170);
            outputMsg.Add(SQ0040_A170, Sequence.DupFlag.Replace);
        }
        public Collection CopyTo(Collection to)
        {
            foreach (Item item in m_Items)
            {
                // Items are deep-copied through Item.Copy and appended, so existing entries in the
                // target are kept.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        public class Enumerator
        {
            /// <summary>
            /// Starting at -1 means the first MoveNext moves to index 0. Reading Current before
            /// MoveNext, or after it returns false, throws ArgumentOutOfRangeException through the
            /// indexer.
            /// </summary>
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }

            public bool MoveNext()
            {
                nIndex++;
                // Count is read on every step, so items appended during enumeration are visited,
                // and after Clear the next MoveNext returns false.
                return (nIndex < m_Collection.Count);
            }

            public Item Current
            {
                // Current goes through the checked indexer, so the enumerator never reads past the
                // list.
                get { return m_Collection[nIndex]; }
            }

        }
    }
}
namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.IdenticalDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence
{
    using DataElement;

    /// <summary>
    /// This item holds one referenced signature: its UID and its MAC. Reading keeps only group
    /// 0x0400.
    /// </summary>
    public class Item : ItemBase
    {
        // Key (0400,0100) type 1 Digital Signature UID UI 1 Unique identifier used to identify each Digital Signature Sequence (0400,0520).
        private UI m_DigitalSignatureUID;
        /// <summary>
        /// (0400,0100) type 1 Digital Signature UID UI 1 Unique identifier used to iden...
        /// </summary>
        public UI DigitalSignatureUID { get { return m_DigitalSignatureUID; } }
        /// <summary>
        /// Set new (0400,0100) value.
        /// </summary>
        /// <param name="value">Value to use</param>
        public void Set_DigitalSignatureUID(string value)
        {
            m_DigitalSignatureUID.Empty();
            m_DigitalSignatureUID.Count = 1;
            m_DigitalSignatureUID[0] = value;
        }
        /// <summary>
        /// Get first (0400,0100) value.
        /// </summary>
        /// <param name="defaultValue">Value to return if element not present</param>
        /// <returns>Value to return</returns>
        public string GetFirst_DigitalSignatureUID(string defaultValue)
        {
            if (m_DigitalSignatureUID.Count == 0) return defaultValue;
            return m_DigitalSignatureUID[0];
        }
        /// <summary>
        /// Get first (0400,0100) value or throw ApplicationException if not present.
        /// </summary>
        /// <returns>Value to return</returns>
        public string GetFirst_DigitalSignatureUID()
        {
            if (m_DigitalSignatureUID.Count == 0) throw new System.ApplicationException("DigitalSignatureUID is empty");
            return m_DigitalSignatureUID[0];
        }
        // Key (0400,0120) type 1 MAC OB 1 The value of the MAC of the Encrypted Attributes Sequence > (0400,0500), calculated as per the Transfer Syntax negotiated for the association, and using the MAC Algorithm > (4FFE,0001) sent in the MAC Parameters Sequence (4FFE,0001) and the MAC Key > (4FFE,0010) sent in the MAC ID Number Sequence (4FFE,0010).
        private OB m_Signature;
        /// <summary>
        /// (0400,0120) type 1 MAC OB 1 The value of the MAC of the Encrypted Attribut...
        /// </summary>
        public OB Signature { get { return m_Signature; } }
        // Create element instances
        public Item()
        {
            Create();
        }
        private void Create()
        {
            // (0400,0100) type 1 Digital Signature UID UI 1 Unique identifier used to iden...
            m_DigitalSignatureUID = new UI(new DicomTag(0x0400,0x0100));
            // Both signature elements are marked Req, unlike the coded entry item, where
            // everything is Optional.
            m_DigitalSignatureUID.Mandatory = Mandatories.Req;
            // (0400,0120) type 1 MAC OB 1 The value of the MAC of the Encrypted Attribut...
            m_Signature = new OB(new DicomTag(0x0400,0x0120));
            m_Signature.Mandatory = Mandatories.Req;
        }
        /// <summary>
        /// Write Item elements to the output sq element.
        /// </summary>
        /// <param name="outputSq">Sq element to write into</param>
        public void Write(SQ outputSq)
        {
            // This adds a new item to the SQ and fills it, as in the coded entry item.
            Sequence subItem = outputSq.AddItem();
            DoWrite(subItem);
        }
        /// <summary>
        /// Get a string representing the ItemBase
        /// </summary>
        /// <param name="margin">Margin to prefix the output string with</param>
        /// <returns>Item as a string</returns>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        public Item CopyTo(Item to)
        {
            // The UID and MAC are copied into new element objects, so the copy and the source do
            // not share signature bytes.
            to.m_DigitalSignatureUID = (UI)m_DigitalSignatureUID.Copy();
            to.m_Signature = (OB)m_Signature.Copy();
            return to;
        }
        public object Copy()
        {
            return CopyTo(new Item());
        }
        /// <summary>
        /// Write ItemBase elements to the output Sequence element.
        /// <param name="outputMsg">Sequence element to write into</param>
        public void DoWrite(Sequence outputMsg)
        {
            // (0400,0100) type 1 Digital Signature UID UI 1 Unique identifier used to iden...
            if (m_DigitalSignatureUID.Mandatory != Mandatories.DontSend)
            {
                // A Req element with zero values is still skipped here; this step never enforces
                // presence, which is left to Validate.
                if (m_DigitalSignatureUID.Mandatory == Mandatories.ReqEmpty || m_DigitalSignatureUID.Count > 0)
                {
                    outputMsg.Add(m_DigitalSignatureUID, Sequence.DupFlag.Replace);
                }
            }
            // (0400,0120) type 1 MAC OB 1 The value of the MAC of the Encrypted Attribut...
            if (m_Signature.Mandatory != Mandatories.DontSend)
            {
                if (m_Signature.Mandatory == Mandatories.ReqEmpty || m_Signature.Count > 0)
                {
                    outputMsg.Add(m_Signature, Sequence.DupFlag.Replace);
                }
            }
        }
        // Private Group Read sub route(s)
        private void ReadGroup0400(Group group)
        {
            foreach (DataElementBase element in group)
            {
                ushort element_number = element.Tag.Element;
                switch (element_number)
                {
                    // 256 is element 0x0100 (Digital Signature UID) and 288 below is 0x0120 (MAC);
                    // the numbers are decimal forms of the hex tags.
                    case 256:
                        { Type[] supported = { typeof(UI) }; SetDataElement(ref m_DigitalSignatureUID, element, supported); }
                        break;
                    case 288:
                        { Type[] supported = { typeof(OB) }; SetDataElement(ref m_Signature, element, supported); }
                        break;
                }
            }
        }
        /// <summary>
        /// Read IOD elements from the incoming message Sequence element.
        /// </summary>
        /// <param name="inputMsg">Sequence element to read from</param>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                ushort group_number = group.GroupNumber;
                switch (group_number)
                {
                    // 1024 is group 0x0400, the digital signature group; every other group in the
                    // item is skipped, so elements outside it are dropped on read.
                    case 1024:
                        ReadGroup0400(group);
                        break;
                }
            }
        }
        /// <summary>
        /// Validate ItemBase data - to be called after IOD initialisation
        /// or preferably after each and every sub element has been set.
        /// <exception cref="LorbeRio.Common.Lib.DataElement.DataElementException">Thrown if ItemBase has not been initialised.</exception>
        /// </summary>
        public void Validate()
        {
            // (0400,0100) type 1 Digital Signature UID UI 1 Unique identifier used to iden...
            m_DigitalSignatureUID.ValidateCount();
            // (0400,0120) type 1 MAC OB 1 The value of the MAC of the Encrypted Attribut...
            m_Signature.ValidateCount();
        }
    }
}
#pragma warning restore 1591
