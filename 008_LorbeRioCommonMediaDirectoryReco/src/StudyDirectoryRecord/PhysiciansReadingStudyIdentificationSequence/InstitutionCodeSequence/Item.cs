/*
 * Holds the ten coded-entry attributes of one institution code sequence item, such as the code
 * value, coding scheme and context group, as typed data elements in group 0x0008, and moves them
 * between this object and a DICOM sequence item. The constructor builds every element through
 * Create, marked Optional and empty. Callers fill them with the Set_ methods or with Read, which
 * scans a parsed item and routes each group 0x0008 element to its field by element number. The
 * GetFirst_ methods read the first value back. Write and DoWrite emit each element that has a
 * value or is marked ReqEmpty, and CopyTo and Copy duplicate the whole set.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansReadingStudyIdentificationSequence.InstitutionCodeSequence
{
    /// <summary>
    /// class InstitutionCodeSequence for IOD module
    /// </summary>
    public class Item : ItemBase
    {
        #region Private members
        /// <summary>
        /// The constructor assigns each of these fields through Create before any other member can
        /// run, so on an Item built with new none of the accessors, Read, DoWrite or CopyTo meets
        /// an unassigned field.
        /// </summary>
        private SH m_CodeValue;
        private SH m_CodingSchemeDesignator;
        private SH m_CodingSchemeVersion;
        private LO m_CodeMeaning;
        private CS m_ContextIdentifier;
        private CS m_MappingResource;
        /// <summary>
        /// The two DT fields hold DicomDateTime values instead of strings, so their Set_ and
        /// GetFirst_ methods take and return that type while the other eight use string.
        /// </summary>
        private DT m_ContextGroupVersion;
        private CS m_ContextGroupExtensionFlag;
        private DT m_ContextGroupLocalVersion;
        private UI m_ContextGroupExtensionCreatorUID;
        #endregion

        #region Public members

        /// <summary>CodeValue</summary>
        public SH CodeValue
        {
            // Returns the element object held in the field, so a caller can inspect its Count or
            // Mandatory setting directly instead of going through GetFirst_.
            get { return m_CodeValue; }
        }

        /// <summary>CodeValue</summary>
        public void Set_CodeValue(string value)
        {
            // Empty runs first, then Count is set to 1 before index 0 is written, so the element
            // ends up with exactly one value whatever it held before; an element that held two
            // values is left with a count of one.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>CodeValue</summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            // An empty element yields the caller's default instead of failing, and only index 0 is
            // read, so any later values are ignored.
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>CodeValue</summary>
        public string GetFirst_CodeValue()
        {
            // This overload has no fallback: reading an element that was never set or read throws,
            // so callers must check CodeValue.Count or use the default overload when the attribute
            // may be absent.
            if (m_CodeValue.Count == 0)
            {
                throw new ApplicationException ("CodeValue is empty");
            }
            return m_CodeValue[0];
        }
        /// <summary>CodingSchemeDesignator</summary>
        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }

        /// <summary>CodingSchemeDesignator</summary>
        public void Set_CodingSchemeDesignator(string value)
        {
            // Same clear-then-single-value pattern as Set_CodeValue; calling it twice keeps only
            // the second value.
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        /// <summary>CodingSchemeDesignator</summary>
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>CodingSchemeDesignator</summary>
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new ApplicationException ("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>CodingSchemeVersion</summary>
        public SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }

        /// <summary>CodingSchemeVersion</summary>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        /// <summary>CodingSchemeVersion</summary>
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            // A count of zero, as on a freshly constructed Item, returns the default; otherwise
            // the first stored string is returned unchanged.
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        /// <summary>CodingSchemeVersion</summary>
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new ApplicationException ("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }
        /// <summary>CodeMeaning</summary>
        public LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }

        /// <summary>CodeMeaning</summary>
        public void Set_CodeMeaning(string value)
        {
            // CodeMeaning is the one LO element here; the setter itself treats it the same way as
            // the SH ones.
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        /// <summary>CodeMeaning</summary>
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;
            return m_CodeMeaning[0];
        }
        /// <summary>CodeMeaning</summary>
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new ApplicationException ("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }
        /// <summary>ContextIdentifier</summary>
        public CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }

        /// <summary>ContextIdentifier</summary>
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        /// <summary>ContextIdentifier</summary>
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0)
                return defaultValue;
            return m_ContextIdentifier[0];
        }
        /// <summary>ContextIdentifier</summary>
        public string GetFirst_ContextIdentifier()
        {
            // Throws ApplicationException with the attribute name in its message when the element
            // holds no value.
            if (m_ContextIdentifier.Count == 0)
            {
                throw new ApplicationException ("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }
        /// <summary>MappingResource</summary>
        public CS MappingResource
        {
            get { return m_MappingResource; }
        }

        /// <summary>MappingResource</summary>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        /// <summary>MappingResource</summary>
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;
            return m_MappingResource[0];
        }
        /// <summary>MappingResource</summary>
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new ApplicationException ("MappingResource is empty");
            }
            return m_MappingResource[0];
        }
        /// <summary>ContextGroupVersion</summary>
        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }

        /// <summary>ContextGroupVersion</summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            // Stores the DicomDateTime as the single value; any earlier values, including ones
            // loaded by Read, are discarded.
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>ContextGroupVersion</summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // The default is returned as given, so a caller passing null for a reference-typed
            // DicomDateTime gets null back on an empty element.
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupVersion[0];
        }
        /// <summary>ContextGroupVersion</summary>
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new ApplicationException ("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }
        /// <summary>ContextGroupExtensionFlag</summary>
        public CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }

        /// <summary>ContextGroupExtensionFlag</summary>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            // The flag is stored as the given string; this setter does no check on its content.
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        /// <summary>ContextGroupExtensionFlag</summary>
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>ContextGroupExtensionFlag</summary>
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new ApplicationException ("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>ContextGroupLocalVersion</summary>
        public DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }

        /// <summary>ContextGroupLocalVersion</summary>
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        /// <summary>ContextGroupLocalVersion</summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            // Same fallback rule as the other defaulted getters: an empty element gives the
            // default, otherwise only index 0.
            if (m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>ContextGroupLocalVersion</summary>
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new ApplicationException ("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>ContextGroupExtensionCreatorUID</summary>
        public UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }

        /// <summary>ContextGroupExtensionCreatorUID</summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            // The UID is stored as the given string; any format rules belong to the UI element
            // class, not to this setter.
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        /// <summary>ContextGroupExtensionCreatorUID</summary>
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>ContextGroupExtensionCreatorUID</summary>
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new ApplicationException ("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }
        #endregion
        /// <summary>
        /// constructor
        /// </summary>
        public Item()
        {
            // Create runs here so all ten fields exist before any accessor, Read, Write or CopyTo
            // touches them.
            Create();
        }

        #region Private Methods

        /// <summary>Creates all data-elements.</summary>
        private void Create()
        {
            // Each cast value packs group and element into one tag: 0x00080100 is group 0x0008,
            // element 0x0100, which is the same element number that ReadGroup0008 matches with
            // case 0x100.
            this.m_CodeValue = new SH((DicomTag)0x00080100);
            // Optional matters in DoWrite: it is neither DontSend nor ReqEmpty, so the element is
            // written only once it holds at least one value.
            this.m_CodeValue.Mandatory = Mandatories.Optional;
            this.m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
            this.m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            this.m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
            this.m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            this.m_CodeMeaning = new LO((DicomTag)0x00080104);
            this.m_CodeMeaning.Mandatory = Mandatories.Optional;
            // The fields are created in attribute order, not tag order: 0x010F comes before 0x0105
            // here, and DoWrite adds them in this same field order.
            this.m_ContextIdentifier = new CS((DicomTag)0x0008010F);
            this.m_ContextIdentifier.Mandatory = Mandatories.Optional;
            this.m_MappingResource = new CS((DicomTag)0x00080105);
            this.m_MappingResource.Mandatory = Mandatories.Optional;
            this.m_ContextGroupVersion = new DT((DicomTag)0x00080106);
            this.m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            this.m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010B);
            this.m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            this.m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
            this.m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            this.m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010D);
            this.m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
          }
        #endregion
        #region Public Methods

        /// <summary>
        /// Write all data-element to outputMsg.
        /// </summary>
        /// <remarks>If data-element and module level macro-element value is emmpty and
        /// Mandatories-type is 3, not written.</remarks>
        /// <param name="outputSq"></param>
        public void Write(SQ outputSq)
        {
            // A fresh item is taken from the sequence through AddItem and filled by DoWrite;
            // calling Write twice on the same Item asks for two separate items.
            Sequence output = outputSq.AddItem();
            DoWrite(output);
        }
        /// <summary>
        /// Dump data-element information
        /// </summary>
        /// <param name="margin"></param>
        /// <returns>Dumped string</returns>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }

        /// <summary>CopyTo</summary>
        /// <param name="to"></param>
        public Item CopyTo(Item to)
        {
            // Each of the target's ten fields is replaced by a copy of this item's element, and
            // the casts are needed because Copy is not typed as the concrete element class; the
            // target's earlier elements are dropped, not merged.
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
            // Returning the target lets Copy create and fill a new Item in a single expression.
            return to;
        }

        /// <summary>Copy</summary>
        public object Copy()
        {
            // new Item runs Create, and CopyTo then overwrites every freshly made element, so the
            // result has this item's values and Mandatory settings as carried by the copied
            // elements.
            return CopyTo(new Item());
        }

        /// <summary>Write</summary>
        public void DoWrite(Sequence outputMsg)
        {
            // Each element follows the same rule: DontSend is never written, ReqEmpty is written
            // even with no value, and anything else only when Count > 0; for example, a fresh Item
            // where only Set_CodeMeaning was called writes just tag 0x00080104.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                // DupFlag.Replace is passed so that an element with the same tag already in the
                // output is handled by replacement rather than by keeping both.
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }
            // The DT elements follow the same rule; their DicomDateTime values are added as the
            // element object, with no conversion done here.
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }
            // Last of the ten checks; a caller that raised an element to ReqEmpty through its
            // property gets it written here even while empty.
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }
        }

        /// <summary>
        /// Reached only from Read, with a group whose number is 0x08, so each element here needs to
        /// be matched on its element number alone.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                // The element number is the low half of the tag; for example, 0x00080106 gives
                // 0x106, which selects ContextGroupVersion below.
                ushort elementNumber = dataElement.Tag.Element;
                switch (elementNumber)
                {
                    case 0x100:
                        // The inherited SetDataElement receives the field by ref, so it can
                        // replace the element object, together with a one-entry array listing the
                        // element type this attribute accepts.
                        SetDataElement(ref this.m_CodeValue, dataElement, new System.Type [] {typeof(SH)});
                        break;
                    case 0x102:
                        SetDataElement(ref this.m_CodingSchemeDesignator, dataElement, new System.Type [] {typeof(SH)});
                        break;
                    case 0x103:
                        SetDataElement(ref this.m_CodingSchemeVersion, dataElement, new System.Type [] {typeof(SH)});
                        break;
                    case 0x104:
                        SetDataElement(ref this.m_CodeMeaning, dataElement, new System.Type [] {typeof(LO)});
                        break;
                    // Case labels follow the field order, not numeric order, so 0x10F sits between
                    // 0x104 and 0x105; any order works for a switch.
                    case 0x10F:
                        SetDataElement(ref this.m_ContextIdentifier, dataElement, new System.Type [] {typeof(CS)});
                        break;
                    case 0x105:
                        SetDataElement(ref this.m_MappingResource, dataElement, new System.Type [] {typeof(CS)});
                        break;
                    case 0x106:
                        SetDataElement(ref this.m_ContextGroupVersion, dataElement, new System.Type [] {typeof(DT)});
                        break;
                    case 0x10B:
                        SetDataElement(ref this.m_ContextGroupExtensionFlag, dataElement, new System.Type [] {typeof(CS)});
                        break;
                    case 0x107:
                        SetDataElement(ref this.m_ContextGroupLocalVersion, dataElement, new System.Type [] {typeof(DT)});
                        break;
                    // Element numbers that match no case, for example 0x0101, fall out of the
                    // switch and are skipped without error.
                    case 0x10D:
                        SetDataElement(ref this.m_ContextGroupExtensionCreatorUID, dataElement, new System.Type [] {typeof(UI)});
                        break;
                  } // switch
            } // foreach
        }

        /// <summary>Read all module attributes and validate</summary>
        public void Read(Sequence inputMsg)
        {
          /* Read all data-element */
          foreach (Group group in inputMsg)
          {
            // Only group 0x08 is handled; elements of any other group in the input are skipped,
            // and Read makes no call to Validate, so run Validate separately afterwards when
            // counts must be checked.
            ushort groupNumber = group.GroupNumber;
            switch (groupNumber)
            {
              case 0x08:
                  ReadGroup0008(group);
                  break;
            } // switch
          } // foreach
        }

        /// <summary>
        /// Validate mandactories values.
        /// </summary>
        public void Validate()
        {
            // ValidateCount is called once on each of the ten elements in field order; what counts
            // as a valid count is decided by the element classes and their Mandatory settings, not
            // by this method.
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
        #endregion
    } // end of InstitutionCodeSequence.Item
} // end of namespace
