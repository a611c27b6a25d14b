/*
 * Holds one ConceptCodeSequence item as ten typed data elements: code value, coding scheme
 * designator and version, code meaning, and context and mapping fields. The constructor creates
 * each element with its DICOM tag and sets Mandatory to Optional. Read walks group 0x0008 of an
 * incoming Sequence and hands each recognised element number to SetDataElement, which targets the
 * matching field. Write asks an SQ for a new item and DoWrite fills it, leaving out elements
 * marked DontSend and empty elements unless they are ReqEmpty. Each element has a getter returning
 * the element object, a Set_ that leaves exactly one value, and two GetFirst_ readers that differ
 * only when the element is empty.
 */
namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
    using LorbeRio.Common.Lib.DataElement;
    
    
    public class Item : ItemBase
    {
        
        /// <summary>
        /// Every field is assigned in Create, so none is null once construction ends. CopyTo
        /// replaces these objects on its target, and SetDataElement receives them by ref and so can
        /// swap them too; an element reference fetched earlier from a getter may then no longer be
        /// the one DoWrite writes.
        /// </summary>
        private SH m_CodeValue;
        
        private SH m_CodingSchemeDesignator;
        
        private SH m_CodingSchemeVersion;
        
        private LO m_CodeMeaning;
        
        private CS m_ContextIdentifier;
        
        private CS m_MappingResource;
        
        /// <summary>
        /// The two DT fields carry DicomDateTime values rather than strings, so their Set_ and
        /// GetFirst_ methods take and return DicomDateTime.
        /// </summary>
        private DT m_ContextGroupVersion;
        
        private CS m_ContextGroupExtensionFlag;
        
        private DT m_ContextGroupLocalVersion;
        
        private UI m_ContextGroupExtensionCreatorUID;
        
        /// <summary>
        /// Returns the live element object rather than a copy, so edits made through it (values,
        /// Count, Mandatory) change what DoWrite emits.
        /// </summary>
        public SH CodeValue
        {
            get
            {
                return this.m_CodeValue;
            }
        }
        
        /// <summary>
        /// Calls Empty, sets Count to 1 and writes index 0, so the element ends with one value
        /// whatever it held before. Example: an element holding "A" and "B" holds only "C" after
        /// Set_CodeValue("C").
        /// </summary>
        public void Set_CodeValue(string value)
        {
            this.m_CodeValue.Empty();
            this.m_CodeValue.Count = 1;
			this.m_CodeValue[0] = value;
        }
        
        /// <summary>
        /// Reads only index 0, so any further values are ignored. When Count is 0 the caller's
        /// default is returned unchanged, for example "none".
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if ((this.m_CodeValue.Count == 0))
            {
                return defaultValue;
            }
            return this.m_CodeValue[0];
        }
        
        /// <summary>
        /// Throws ApplicationException when Count is 0; use the overload with a default when a
        /// missing value is normal.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if ((this.m_CodeValue.Count == 0))
            {
                throw new System.ApplicationException("CodeValue is empty");
            }
            return this.m_CodeValue[0];
        }
        
        public SH CodingSchemeDesignator
        {
            get
            {
                return this.m_CodingSchemeDesignator;
            }
        }
        
        /// <summary>
        /// After this call Count is 1, so DoWrite emits the element unless its Mandatory has been
        /// changed to DontSend.
        /// </summary>
        public void Set_CodingSchemeDesignator(string value)
        {
            this.m_CodingSchemeDesignator.Empty();
            this.m_CodingSchemeDesignator.Count = 1;
			this.m_CodingSchemeDesignator[0] = value;
        }
        
        /// <summary>
        /// Same first-value-or-default rule as for CodeValue; a Count of 0 is the only case that
        /// returns the default.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if ((this.m_CodingSchemeDesignator.Count == 0))
            {
                return defaultValue;
            }
            return this.m_CodingSchemeDesignator[0];
        }
        
        /// <summary>
        /// The exception message names the element, which shows which of the ten fields was
        /// missing.
        /// </summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if ((this.m_CodingSchemeDesignator.Count == 0))
            {
                throw new System.ApplicationException("CodingSchemeDesignator is empty");
            }
            return this.m_CodingSchemeDesignator[0];
        }
        
        public SH CodingSchemeVersion
        {
            get
            {
                return this.m_CodingSchemeVersion;
            }
        }
        
        /// <summary>
        /// Uses the same Empty, Count = 1, index 0 sequence; calling it a second time replaces the
        /// value rather than adding another.
        /// </summary>
        public void Set_CodingSchemeVersion(string value)
        {
            this.m_CodingSchemeVersion.Empty();
            this.m_CodingSchemeVersion.Count = 1;
			this.m_CodingSchemeVersion[0] = value;
        }
        
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if ((this.m_CodingSchemeVersion.Count == 0))
            {
                return defaultValue;
            }
            return this.m_CodingSchemeVersion[0];
        }
        
        public string GetFirst_CodingSchemeVersion()
        {
            if ((this.m_CodingSchemeVersion.Count == 0))
            {
                throw new System.ApplicationException("CodingSchemeVersion is empty");
            }
            return this.m_CodingSchemeVersion[0];
        }
        
        /// <summary>
        /// CodeMeaning is the only LO element here; the other string values are SH, CS or UI.
        /// </summary>
        public LO CodeMeaning
        {
            get
            {
                return this.m_CodeMeaning;
            }
        }
        
        /// <summary>
        /// Leaves exactly one value, so a multi-valued CodeMeaning read from input is cut down to
        /// this single string.
        /// </summary>
        public void Set_CodeMeaning(string value)
        {
            this.m_CodeMeaning.Empty();
            this.m_CodeMeaning.Count = 1;
			this.m_CodeMeaning[0] = value;
        }
        
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if ((this.m_CodeMeaning.Count == 0))
            {
                return defaultValue;
            }
            return this.m_CodeMeaning[0];
        }
        
        /// <summary>
        /// Throws on an empty element instead of returning a default, so callers that expect a
        /// value fail early.
        /// </summary>
        public string GetFirst_CodeMeaning()
        {
            if ((this.m_CodeMeaning.Count == 0))
            {
                throw new System.ApplicationException("CodeMeaning is empty");
            }
            return this.m_CodeMeaning[0];
        }
        
        /// <summary>
        /// ContextIdentifier is a CS element and is read from element number 0x10f of group 0x0008.
        /// </summary>
        public CS ContextIdentifier
        {
            get
            {
                return this.m_ContextIdentifier;
            }
        }
        
        /// <summary>
        /// Same single-value replace rule as the other Set_ methods; the string is stored as given.
        /// </summary>
        public void Set_ContextIdentifier(string value)
        {
            this.m_ContextIdentifier.Empty();
            this.m_ContextIdentifier.Count = 1;
			this.m_ContextIdentifier[0] = value;
        }
        
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if ((this.m_ContextIdentifier.Count == 0))
            {
                return defaultValue;
            }
            return this.m_ContextIdentifier[0];
        }
        
        public string GetFirst_ContextIdentifier()
        {
            if ((this.m_ContextIdentifier.Count == 0))
            {
                throw new System.ApplicationException("ContextIdentifier is empty");
            }
            return this.m_ContextIdentifier[0];
        }
        
        /// <summary>
        /// MappingResource is a CS element, read from element number 0x105.
        /// </summary>
        public CS MappingResource
        {
            get
            {
                return this.m_MappingResource;
            }
        }
        
        public void Set_MappingResource(string value)
        {
            this.m_MappingResource.Empty();
            this.m_MappingResource.Count = 1;
			this.m_MappingResource[0] = value;
        }
        
        /// <summary>
        /// Returns the default only when Count is 0; a present first value is returned as stored.
        /// </summary>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if ((this.m_MappingResource.Count == 0))
            {
                return defaultValue;
            }
            return this.m_MappingResource[0];
        }
        
        public string GetFirst_MappingResource()
        {
            if ((this.m_MappingResource.Count == 0))
            {
                throw new System.ApplicationException("MappingResource is empty");
            }
            return this.m_MappingResource[0];
        }
        
        public DT ContextGroupVersion
        {
            get
            {
                return this.m_ContextGroupVersion;
            }
        }
        
        /// <summary>
        /// Takes a DicomDateTime and stores it at index 0 after the element is emptied and sized to
        /// one.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            this.m_ContextGroupVersion.Empty();
            this.m_ContextGroupVersion.Count = 1;
			this.m_ContextGroupVersion[0] = value;
        }
        
        /// <summary>
        /// Returns a DicomDateTime; when the element is empty the caller-supplied DicomDateTime
        /// comes back unchanged.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if ((this.m_ContextGroupVersion.Count == 0))
            {
                return defaultValue;
            }
            return this.m_ContextGroupVersion[0];
        }
        
        /// <summary>
        /// Throws ApplicationException on an empty element, like the string readers.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if ((this.m_ContextGroupVersion.Count == 0))
            {
                throw new System.ApplicationException("ContextGroupVersion is empty");
            }
            return this.m_ContextGroupVersion[0];
        }
        
        public CS ContextGroupExtensionFlag
        {
            get
            {
                return this.m_ContextGroupExtensionFlag;
            }
        }
        
        /// <summary>
        /// ContextGroupExtensionFlag is a CS element; this setter does not limit which strings are
        /// accepted.
        /// </summary>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            this.m_ContextGroupExtensionFlag.Empty();
            this.m_ContextGroupExtensionFlag.Count = 1;
			this.m_ContextGroupExtensionFlag[0] = value;
        }
        
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if ((this.m_ContextGroupExtensionFlag.Count == 0))
            {
                return defaultValue;
            }
            return this.m_ContextGroupExtensionFlag[0];
        }
        
        /// <summary>
        /// Throws when the flag element has no value, like the other no-default readers.
        /// </summary>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if ((this.m_ContextGroupExtensionFlag.Count == 0))
            {
                throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return this.m_ContextGroupExtensionFlag[0];
        }
        
        public DT ContextGroupLocalVersion
        {
            get
            {
                return this.m_ContextGroupLocalVersion;
            }
        }
        
        /// <summary>
        /// Same DicomDateTime pattern as Set_ContextGroupVersion, applied to the local-version
        /// element.
        /// </summary>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            this.m_ContextGroupLocalVersion.Empty();
            this.m_ContextGroupLocalVersion.Count = 1;
			this.m_ContextGroupLocalVersion[0] = value;
        }
        
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if ((this.m_ContextGroupLocalVersion.Count == 0))
            {
                return defaultValue;
            }
            return this.m_ContextGroupLocalVersion[0];
        }
        
        /// <summary>
        /// Throws ApplicationException when Count is 0; otherwise returns the first DicomDateTime.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if ((this.m_ContextGroupLocalVersion.Count == 0))
            {
                throw new System.ApplicationException("ContextGroupLocalVersion is empty");
            }
            return this.m_ContextGroupLocalVersion[0];
        }
        
        /// <summary>
        /// The only UI element in the item; it is read from element number 0x10D.
        /// </summary>
        public UI ContextGroupExtensionCreatorUID
        {
            get
            {
                return this.m_ContextGroupExtensionCreatorUID;
            }
        }
        
        /// <summary>
        /// Stores the string as given at index 0 after the element is emptied and sized to one.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            this.m_ContextGroupExtensionCreatorUID.Empty();
            this.m_ContextGroupExtensionCreatorUID.Count = 1;
			this.m_ContextGroupExtensionCreatorUID[0] = value;
        }
        
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if ((this.m_ContextGroupExtensionCreatorUID.Count == 0))
            {
                return defaultValue;
            }
            return this.m_ContextGroupExtensionCreatorUID[0];
        }
        
        /// <summary>
        /// Throws when the UID element is empty; the overload with a default avoids the exception.
        /// </summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if ((this.m_ContextGroupExtensionCreatorUID.Count == 0))
            {
                throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return this.m_ContextGroupExtensionCreatorUID[0];
        }
        
        /// <summary>
        /// Runs Create before anything else, so every accessor and Set_ method can assume its field
        /// exists.
        /// </summary>
        public Item()
        {
            Create();
        }
        
        /// <summary>
        /// All ten elements start as Optional. Under DoWrite's rules an Optional element is written
        /// only once it holds at least one value.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH(DicomTag.CodeValue);
            m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_CodeMeaning = new LO(DicomTag.CodeMeaning);
            m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
            m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_MappingResource = new CS(DicomTag.MappingResource);
            m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
            m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        }
        
        /// <summary>
        /// Asks outputSq for a new item Sequence and fills it through DoWrite, so each call adds
        /// one more item to the SQ.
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
        /// Replaces each of to's ten fields with the result of the matching element's Copy, cast
        /// back to its type; the elements to held before are dropped.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue = ((SH)(this.m_CodeValue.Copy()));
            to.m_CodingSchemeDesignator = ((SH)(this.m_CodingSchemeDesignator.Copy()));
            to.m_CodingSchemeVersion = ((SH)(this.m_CodingSchemeVersion.Copy()));
            to.m_CodeMeaning = ((LO)(this.m_CodeMeaning.Copy()));
            to.m_ContextIdentifier = ((CS)(this.m_ContextIdentifier.Copy()));
            to.m_MappingResource = ((CS)(this.m_MappingResource.Copy()));
            to.m_ContextGroupVersion = ((DT)(this.m_ContextGroupVersion.Copy()));
            to.m_ContextGroupExtensionFlag = ((CS)(this.m_ContextGroupExtensionFlag.Copy()));
            to.m_ContextGroupLocalVersion = ((DT)(this.m_ContextGroupLocalVersion.Copy()));
            to.m_ContextGroupExtensionCreatorUID = ((UI)(this.m_ContextGroupExtensionCreatorUID.Copy()));
            return to;
        }
        
        /// <summary>
        /// Returns object, so callers such as Collection.CopyTo cast the result back to Item. The
        /// empty elements that Create builds are overwritten at once by CopyTo.
        /// </summary>
        public object Copy()
        {
            Item to = new Item();
            return CopyTo(to);
        }
        
        /// <summary>
        /// Applies two tests to each element in field order: DontSend suppresses it entirely;
        /// otherwise it is added when it has at least one value or is ReqEmpty. Example: an
        /// Optional element with Count 0 is skipped, a ReqEmpty one with Count 0 is added empty,
        /// and a DontSend one with Count 3 is skipped. Replace overwrites any element with the same
        /// tag already in outputMsg.
        /// </summary>
        public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            if ((m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_CodeValue.Count > 0)))
                {
                    outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if ((m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_CodingSchemeDesignator.Count > 0)))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if ((m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_CodingSchemeVersion.Count > 0)))
                {
                    outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if ((m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_CodeMeaning.Count > 0)))
                {
                    outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if ((m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_ContextIdentifier.Count > 0)))
                {
                    outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if ((m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_MappingResource.Count > 0)))
                {
                    outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if ((m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_ContextGroupVersion.Count > 0)))
                {
                    outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if ((m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_ContextGroupExtensionFlag.Count > 0)))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if ((m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_ContextGroupLocalVersion.Mandatory 
                            == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_ContextGroupLocalVersion.Count > 0)))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if ((m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend))
            {
                if (((m_ContextGroupExtensionCreatorUID.Mandatory 
                            == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) 
                            || (m_ContextGroupExtensionCreatorUID.Count > 0)))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
        }
        
        /// <summary>
        /// Dispatches on the element number within group 0x0008; numbers without a case fall
        /// through the switch and are ignored. Each case passes a one-entry type array and the
        /// matching field by ref to SetDataElement.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x100:
                        // Builds a new one-type array for each matching element; this is the type
                        // list SetDataElement receives for this tag.
                        System.Type[] dataElementTypes100 = new System.Type[] {
                                typeof(SH)};
                        SetDataElement(ref m_CodeValue, dataElement, dataElementTypes100);
                        break;
                    case 0x102:
                        System.Type[] dataElementTypes102 = new System.Type[] {
                                typeof(SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, dataElement, dataElementTypes102);
                        break;
                    case 0x103:
                        System.Type[] dataElementTypes103 = new System.Type[] {
                                typeof(SH)};
                        SetDataElement(ref m_CodingSchemeVersion, dataElement, dataElementTypes103);
                        break;
                    case 0x104:
                        System.Type[] dataElementTypes104 = new System.Type[] {
                                typeof(LO)};
                        SetDataElement(ref m_CodeMeaning, dataElement, dataElementTypes104);
                        break;
                    // Case order does not matter to a switch, so 0x10f appearing before 0x105 has
                    // no effect on which case matches.
                    case 0x10f:
                        System.Type[] dataElementTypes10F = new System.Type[] {
                                typeof(CS)};
                        SetDataElement(ref m_ContextIdentifier, dataElement, dataElementTypes10F);
                        break;
                    case 0x105:
                        System.Type[] dataElementTypes105 = new System.Type[] {
                                typeof(CS)};
                        SetDataElement(ref m_MappingResource, dataElement, dataElementTypes105);
                        break;
                    case 0x106:
                        System.Type[] dataElementTypes106 = new System.Type[] {
                                typeof(DT)};
                        SetDataElement(ref m_ContextGroupVersion, dataElement, dataElementTypes106);
                        break;
                    case 0x10B:
                        System.Type[] dataElementTypes10B = new System.Type[] {
                                typeof(CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, dataElementTypes10B);
                        break;
                    case 0x107:
                        System.Type[] dataElementTypes107 = new System.Type[] {
                                typeof(DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, dataElement, dataElementTypes107);
                        break;
                    case 0x10D:
                        System.Type[] dataElementTypes10D = new System.Type[] {
                                typeof(UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, dataElementTypes10D);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Only group 8 is processed and other groups are skipped. Read never resets fields first,
        /// so elements absent from inputMsg keep their current values and reading into a used Item
        /// merges the two.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case ((ushort)(8)):
                        ReadGroup0008(group);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Calls ValidateCount on all ten elements in field order; the first one that throws stops
        /// the remaining checks.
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
