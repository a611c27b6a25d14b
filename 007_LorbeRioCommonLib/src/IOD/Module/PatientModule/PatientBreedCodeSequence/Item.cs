/*
 * Holds one item of the coded sequence as ten separately typed data elements, each built in Create
 * with its own fixed tag number and marked Optional. Callers fill fields through the Set_ methods
 * and read them through the GetFirst_ methods, which look only at the first value. Read walks the
 * groups of an incoming Sequence and routes each element of group 0x08 to its field by element
 * number. Write asks the target SQ for a new item Sequence, and DoWrite adds to it each element
 * whose Mandatory setting and value count allow it. CopyTo and Copy duplicate the item element by
 * element, and Validate asks every element to check its value count.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PatientModule.PatientBreedCodeSequence
{
    /// <summary>
    /// Extends ItemBase, whose SetDataElement is what ReadGroup0008 uses to load incoming elements
    /// into the fields below.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Returns the live element, not a copy, so changes made through it, including to its
        /// Mandatory setting, affect what DoWrite sends.
        /// </summary>
        public SH CodeValue { get { return m_CodeValue; } }
        /// <summary>
        /// Empty is called before Count is set to 1 and slot 0 is written, so the element ends with
        /// Count 1 and the given value in slot 0.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Returns defaultValue only when the element has no values; otherwise slot 0 is returned
        /// and any later values are ignored.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if ( m_CodeValue.Count == 0 ) return defaultValue;
            return m_CodeValue[0];
        }
        // This will throw an exception if CodeValue is not present.
        public string GetFirst_CodeValue()
        {
            if ( m_CodeValue.Count == 0 )
                throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        /// <summary>
        /// The remaining fields follow the CodeValue pattern: the property exposes the element
        /// itself, Set_ replaces its contents with one value, and the two GetFirst_ forms differ
        /// only in how they handle Count 0.
        /// </summary>
        public SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if ( m_CodingSchemeDesignator.Count == 0 ) return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        // This will throw an exception if CodingSchemeDesignator is not present.
        public string GetFirst_CodingSchemeDesignator()
        {
            if ( m_CodingSchemeDesignator.Count == 0 )
                throw new ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        public SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if ( m_CodingSchemeVersion.Count == 0 ) return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        // This will throw an exception if CodingSchemeVersion is not present.
        public string GetFirst_CodingSchemeVersion()
        {
            if ( m_CodingSchemeVersion.Count == 0 )
                throw new ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        public LO CodeMeaning { get { return m_CodeMeaning; } }
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if ( m_CodeMeaning.Count == 0 ) return defaultValue;
            return m_CodeMeaning[0];
        }
        // This will throw an exception if CodeMeaning is not present.
        public string GetFirst_CodeMeaning()
        {
            if ( m_CodeMeaning.Count == 0 )
                throw new ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// ContextIdentifier, MappingResource and ContextGroupExtensionFlag are CS elements, but
        /// they are still set and read here as plain strings.
        /// </summary>
        public CS ContextIdentifier { get { return m_ContextIdentifier; } }
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if ( m_ContextIdentifier.Count == 0 ) return defaultValue;
            return m_ContextIdentifier[0];
        }
        // This will throw an exception if ContextIdentifier is not present.
        public string GetFirst_ContextIdentifier()
        {
            if ( m_ContextIdentifier.Count == 0 )
                throw new ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        public CS MappingResource { get { return m_MappingResource; } }
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if ( m_MappingResource.Count == 0 ) return defaultValue;
            return m_MappingResource[0];
        }
        // This will throw an exception if MappingResource is not present.
        public string GetFirst_MappingResource()
        {
            if ( m_MappingResource.Count == 0 )
                throw new ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        /// <summary>
        /// Unlike the string fields, the two DT elements take and return DicomDateTime values, so
        /// the default passed to their GetFirst_ form must also be a DicomDateTime.
        /// </summary>
        public DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if ( m_ContextGroupVersion.Count == 0 ) return defaultValue;
            return m_ContextGroupVersion[0];
        }
        // This will throw an exception if ContextGroupVersion is not present.
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if ( m_ContextGroupVersion.Count == 0 )
                throw new ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        public CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if ( m_ContextGroupExtensionFlag.Count == 0 ) return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        // This will throw an exception if ContextGroupExtensionFlag is not present.
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if ( m_ContextGroupExtensionFlag.Count == 0 )
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        public DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if ( m_ContextGroupLocalVersion.Count == 0 ) return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        // This will throw an exception if ContextGroupLocalVersion is not present.
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if ( m_ContextGroupLocalVersion.Count == 0 )
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// The UI element is also set and read as a plain string, with no check of the value in
        /// these methods.
        /// </summary>
        public UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 ) return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        // This will throw an exception if ContextGroupExtensionCreatorUID is not present.
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>
        /// Assigned in Create from the constructor, replaced wholesale on the target item by
        /// CopyTo, and passed by reference to SetDataElement during a read. A reference taken
        /// earlier through a property may therefore no longer be the element the item uses.
        /// </summary>
        private SH m_CodeValue;
        private SH m_CodingSchemeDesignator;
        private SH m_CodingSchemeVersion;
        private LO m_CodeMeaning;
        private CS m_ContextIdentifier;
        private CS m_MappingResource;
        private DT m_ContextGroupVersion;
        private CS m_ContextGroupExtensionFlag;
        private DT m_ContextGroupLocalVersion;
        private UI m_ContextGroupExtensionCreatorUID;

        /// <summary>
        /// Every field is built here, so on a new item each property already returns an element
        /// object.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Each element gets its own fixed tag number and starts as Optional, which makes DoWrite
        /// skip it until it has a value. Setting an element's Mandatory to ReqEmpty or DontSend
        /// through its property changes that.
        /// </summary>
        private void Create()
        {
            m_CodeValue = new SH(524544u);
            m_CodeValue.Mandatory = Mandatories.Optional;

            m_CodingSchemeDesignator = new SH(524546u);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

            m_CodingSchemeVersion = new SH(524547u);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

            m_CodeMeaning = new LO(524548u);
            m_CodeMeaning.Mandatory = Mandatories.Optional;

            m_ContextIdentifier = new CS(524559u);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;

            m_MappingResource = new CS(524549u);
            m_MappingResource.Mandatory = Mandatories.Optional;

            m_ContextGroupVersion = new DT(524550u);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;

            m_ContextGroupExtensionFlag = new CS(524555u);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

            m_ContextGroupLocalVersion = new DT(524551u);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

            m_ContextGroupExtensionCreatorUID = new UI(524557u);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

        public void Write(SQ outputSq)
        {
            // The item's elements go into the Sequence returned by outputSq.AddItem, through
            // DoWrite; Collection.Write calls this once per item.
            Sequence outputMsg = outputSq.AddItem();

            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        //
        // Cannot use reflection due to needing to use Groups to write.
        //
        public Item CopyTo(Item to)
        {
            // Each Copy result is cast back to its field's concrete type; the cast throws
            // InvalidCastException if Copy returns a different type.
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
        //
        // Cannot use reflection due to needing to use Groups to write.
        //
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Adds an element only if its Mandatory is not DontSend and it either has values or is
        /// ReqEmpty. Elements are added to outputMsg in the order of these blocks.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if ( m_CodeValue.Mandatory != Mandatories.DontSend )
            {
                // For example, an Optional element with Count 0 is skipped, a ReqEmpty element
                // with Count 0 is added with no value, and a DontSend element is not added
                // whatever it holds.
                if ( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 )
                {
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }

            if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
            {
                if ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 )
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }

            if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
            {
                if ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 )
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }

            if ( m_CodeMeaning.Mandatory != Mandatories.DontSend )
            {
                if ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 )
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }

            if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 )
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }

            if ( m_MappingResource.Mandatory != Mandatories.DontSend )
            {
                if ( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 )
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }

            if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 )
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }

            if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 )
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }

            if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 )
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }

            // The last element gets the same two-step test as the others.
            if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 )
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Each case pairs one element number with one field. The Type array names the single
        /// element type handed to SetDataElement for that field, and elements whose number matches
        /// no case are skipped.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach ( DataElementBase de in group )
            {
                // The cases are not in numeric order; for example, 271 for ContextIdentifier comes
                // before 261 for MappingResource. The order does not matter, because each number
                // matches exactly one case.
                switch (de.Tag.Element)
                {
                case 256:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(SH)};
                        // The field is passed by reference, so SetDataElement can put a different
                        // element object into it.
                        SetDataElement(ref m_CodeValue, de, dataElementTypes);
                    }
                    break;

                case 258:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, de, dataElementTypes);
                    }
                    break;

                case 259:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(SH)};
                        SetDataElement(ref m_CodingSchemeVersion, de, dataElementTypes);
                    }
                    break;

                case 260:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(LO)};
                        SetDataElement(ref m_CodeMeaning, de, dataElementTypes);
                    }
                    break;

                case 271:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(CS)};
                        SetDataElement(ref m_ContextIdentifier, de, dataElementTypes);
                    }
                    break;

                case 261:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(CS)};
                        SetDataElement(ref m_MappingResource, de, dataElementTypes);
                    }
                    break;

                case 262:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(DT)};
                        SetDataElement(ref m_ContextGroupVersion, de, dataElementTypes);
                    }
                    break;

                case 267:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, dataElementTypes);
                    }
                    break;

                case 263:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, de, dataElementTypes);
                    }
                    break;

                case 269:
                    {
                        Type[] dataElementTypes = new Type[] {typeof(UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, dataElementTypes);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Only group 0x08 is handled, and groups with other numbers have no effect. Fields not
        /// found in the input keep their current elements, so reading into a used item mixes old
        /// and new values.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                case 0x08:
                    ReadGroup0008(group);
                    break;
                }
            }
        }

        /// <summary>
        /// Calls ValidateCount on all ten elements in field order; if one of them throws, the
        /// elements after it are not checked.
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
