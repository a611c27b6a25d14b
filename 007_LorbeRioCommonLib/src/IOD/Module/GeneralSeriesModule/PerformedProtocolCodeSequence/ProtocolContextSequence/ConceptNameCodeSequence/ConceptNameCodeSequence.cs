/*
 * Holds one item of a coded concept-name sequence as ten typed data elements, plus a collection
 * that reads, writes, copies, validates, dumps and enumerates a list of such items. The Item
 * constructor runs Create, which gives every field its tag and an Optional flag, so all fields
 * exist before any Set_, GetFirst_, Read or DoWrite call uses them. Read walks the groups of an
 * incoming sequence item and passes each recognised group 8 element to SetDataElement. DoWrite
 * goes the other way and adds each field whose Mandatory flag and value count allow it. Collection
 * keeps Items in an ArrayList: Read builds one Item per entry of an incoming SQ, and Write appends
 * one SQ entry per Item in list order.
 */
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;


/// <summary>
/// class Item.
/// generated from ConceptNameCodeSequence 
/// 
/// </summary>
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence
{
    /// <summary>
    /// Every field below follows one pattern: a private element, a read-only property that returns
    /// it, a Set_ method that replaces its contents with a single value, and two GetFirst_ readers
    /// that differ only in how they treat an element with no values.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Create assigns this field. CopyTo assigns a new object to this field on the target item,
        /// so a reference taken from the target's CodeValue property before a CopyTo call no longer
        /// points at the target's element afterwards.
        /// </summary>
        SH m_CodeValue;
        /// <summary>
        /// Code Value
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.SH  CodeValue
        {
            get
            {
                // Returns the field itself. DoWrite reads Mandatory and Count from this same
                // field, so a Mandatory flag set on the returned element decides whether DoWrite
                // emits it.
                return m_CodeValue;
            }
        }

        public
            void Set_CodeValue(string value)
        {
            // The element is emptied before the count is set to one and index 0 is written, so the
            // given value takes the place of any values held earlier instead of being added to
            // them.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }

        public
            string
            GetFirst_CodeValue(string defaultValue)
        {
            // With no values, the caller's default is returned unchanged, and it may be null. For
            // example, GetFirst_CodeValue("n/a") on an element with Count 0 returns "n/a". Only
            // index 0 is read, even when the element holds several values.
            if (m_CodeValue.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeValue[0];
        }

        public
            string
            GetFirst_CodeValue()
        {
            // Use this form when the value must be present. An element with Count 0 raises
            // ApplicationException with the field name in the message instead of falling back to a
            // default.
            if (m_CodeValue.Count == 0)
            {
                throw new ApplicationException("CodeValue is empty");
            }
            return m_CodeValue[0];
        }

        /// <summary>
        /// Same pattern as m_CodeValue, with the same SH element class and the same Optional flag
        /// from Create.
        /// </summary>
        SH m_CodingSchemeDesignator;
        /// <summary>
        /// Coding Scheme Designator
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.SH  CodingSchemeDesignator
        {
            get
            {
                return m_CodingSchemeDesignator;
            }
        }

        public
            void Set_CodingSchemeDesignator(string value)
        {
            // Same replace-with-one-value sequence as Set_CodeValue: empty, set the count to one,
            // then write index 0.
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;
            m_CodingSchemeDesignator[0] = value;
        }

        public
            string
            GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            // Count 0 returns defaultValue as given. Otherwise only the first stored value is
            // returned.
            if (m_CodingSchemeDesignator.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeDesignator[0];
        }

        public
            string
            GetFirst_CodingSchemeDesignator()
        {
            // Throws ApplicationException instead of returning a default when the element holds no
            // values.
            if (m_CodingSchemeDesignator.Count == 0)
            {
                throw new ApplicationException("CodingSchemeDesignator is empty");
            }
            return m_CodingSchemeDesignator[0];
        }

        /// <summary>
        /// Third SH field. Create and ReadGroup0008 both handle it like the other two SH fields.
        /// </summary>
        SH m_CodingSchemeVersion;
        /// <summary>
        /// Coding Scheme Version
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.SH  CodingSchemeVersion
        {
            get
            {
                return m_CodingSchemeVersion;
            }
        }

        public
            void Set_CodingSchemeVersion(string value)
        {
            // Leaves the single given value in place of any earlier values.
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }

        public
            string
            GetFirst_CodingSchemeVersion(string defaultValue)
        {
            // Only index 0 is read. With Count 0 the caller's default comes back.
            if (m_CodingSchemeVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_CodingSchemeVersion[0];
        }

        public
            string
            GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
            {
                throw new ApplicationException("CodingSchemeVersion is empty");
            }
            return m_CodingSchemeVersion[0];
        }

        /// <summary>
        /// The only LO field. ReadGroup0008 passes LO as its one accepted class.
        /// </summary>
        LO m_CodeMeaning;
        /// <summary>
        /// Code Meaning
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.LO  CodeMeaning
        {
            get
            {
                return m_CodeMeaning;
            }
        }

        public
            void Set_CodeMeaning(string value)
        {
            // Same empty, count-to-one, write-index-0 order as the other setters.
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }

        public
            string
            GetFirst_CodeMeaning(string defaultValue)
        {
            // Count 0 returns the given default. Otherwise the first value is returned.
            if (m_CodeMeaning.Count == 0)
            {
                return defaultValue;
            }
            return m_CodeMeaning[0];
        }

        public
            string
            GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
            {
                throw new ApplicationException("CodeMeaning is empty");
            }
            return m_CodeMeaning[0];
        }

        /// <summary>
        /// First of three CS fields. Each has its own case in ReadGroup0008 and its own block in
        /// DoWrite.
        /// </summary>
        CS m_ContextIdentifier;
        /// <summary>
        /// Context Identifier
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS  ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }

        public
            void Set_ContextIdentifier(string value)
        {
            // Replaces the contents with the single given value.
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;
            m_ContextIdentifier[0] = value;
        }

        public
            string
            GetFirst_ContextIdentifier(string defaultValue)
        {
            // The fallback path for an element with no values.
            if (m_ContextIdentifier.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextIdentifier[0];
        }

        public
            string
            GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
            {
                throw new ApplicationException("ContextIdentifier is empty");
            }
            return m_ContextIdentifier[0];
        }

        /// <summary>
        /// Second CS field, handled in the same way as m_ContextIdentifier.
        /// </summary>
        CS m_MappingResource;
        /// <summary>
        /// Mapping Resource
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS  MappingResource
        {
            get
            {
                return m_MappingResource;
            }
        }

        public
            void Set_MappingResource(string value)
        {
            // Empties the element and stores one value at index 0.
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }

        public
            string
            GetFirst_MappingResource(string defaultValue)
        {
            // Count 0 returns the caller's default.
            if (m_MappingResource.Count == 0)
            {
                return defaultValue;
            }
            return m_MappingResource[0];
        }

        public
            string
            GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
            {
                throw new ApplicationException("MappingResource is empty");
            }
            return m_MappingResource[0];
        }

        /// <summary>
        /// One of two DT fields. Unlike the string fields, its accessors take and return
        /// DicomDateTime.
        /// </summary>
        DT m_ContextGroupVersion;
        /// <summary>
        /// Context Group Version
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DT  ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }

        /// <summary>
        /// Takes a DicomDateTime rather than a string and stores it as the only value, using the
        /// same empty-then-count-then-index order as the string setters.
        /// </summary>
        public
            void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }

        public
            DicomDateTime
            GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // Count 0 returns the DicomDateTime default given by the caller. Otherwise the first
            // value is returned.
            if (m_ContextGroupVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupVersion[0];
        }

        public
            DicomDateTime
            GetFirst_ContextGroupVersion()
        {
            // Throws ApplicationException instead of returning a default when there are no values.
            if (m_ContextGroupVersion.Count == 0)
            {
                throw new ApplicationException("ContextGroupVersion is empty");
            }
            return m_ContextGroupVersion[0];
        }

        /// <summary>
        /// Third CS field. Its ReadGroup0008 case passes CS as the accepted class.
        /// </summary>
        CS m_ContextGroupExtensionFlag;
        /// <summary>
        /// Context Group Extension Flag
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS  ContextGroupExtensionFlag
        {
            get
            {
                return m_ContextGroupExtensionFlag;
            }
        }

        public
            void Set_ContextGroupExtensionFlag(string value)
        {
            // Leaves one value, the given string, in place of any earlier ones.
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }

        public
            string
            GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            // Count 0 returns defaultValue as given.
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionFlag[0];
        }

        public
            string
            GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
            {
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            }
            return m_ContextGroupExtensionFlag[0];
        }

        /// <summary>
        /// Second DT field. Like m_ContextGroupVersion, its accessors take and return
        /// DicomDateTime.
        /// </summary>
        DT m_ContextGroupLocalVersion;
        /// <summary>
        /// Context Group Local Version
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DT  ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
        }

        public
            void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            // Stores the DicomDateTime as the only value.
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;
            m_ContextGroupLocalVersion[0] = value;
        }

        public
            DicomDateTime
            GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            // Count 0 returns the caller's DicomDateTime default.
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupLocalVersion[0];
        }

        public
            DicomDateTime
            GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
            {
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            }
            return m_ContextGroupLocalVersion[0];
        }

        /// <summary>
        /// The only UI field. ReadGroup0008 passes UI as its accepted class.
        /// </summary>
        UI m_ContextGroupExtensionCreatorUID;
        /// <summary>
        /// Context Group Extension Creator UID
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.UI  ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
        }

        public
            void Set_ContextGroupExtensionCreatorUID(string value)
        {
            // Replaces the contents with the single given string.
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }

        public
            string
            GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            // Count 0 returns the default. Otherwise index 0 is returned.
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                return defaultValue;
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }

        public
            string
            GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
            {
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            }
            return m_ContextGroupExtensionCreatorUID[0];
        }


        /// <summary>
        /// Construction of class
        /// </summary>
        public
            Item()
        {
            // Every member dereferences the ten fields, so Create must run before anything else.
            // The constructor is the only place that calls it, and it also runs for the fresh
            // items built by Copy and Collection.Append.
            Create();
        }

        /// <summary>
        /// This function creates the dataset
        /// </summary>
        private
            void Create()
        {
            // Each element is bound to its tag here. Because all ten are set to Optional, DoWrite
            // emits a field only when it holds at least one value, until a caller changes that
            // field's Mandatory flag.
            m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(DicomTag.
                CodeValue);
            m_CodeValue.Mandatory = Mandatories.Optional;
            m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(DicomTag.
                CodingSchemeDesignator);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(DicomTag.
                CodingSchemeVersion);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(DicomTag.
                CodeMeaning);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(DicomTag.
                ContextIdentifier);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(DicomTag.
                MappingResource);
            m_MappingResource.Mandatory = Mandatories.Optional;
            m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(DicomTag.
                ContextGroupVersion);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(DicomTag.
                ContextGroupExtensionFlag);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(DicomTag.
                ContextGroupLocalVersion);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(DicomTag.
                ContextGroupExtensionCreatorUID);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }
        /// <summary>
        /// Create a new Sequence item and adds
        ///  it to the end of the DICOM sequence
        /// </summary>
        /// <param name="outputSq">
        /// The DICOM sequence that will receive the
        /// new item
        ///</param>
        public
            void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            // AddItem adds a new entry at the end of outputSq, so each Write call adds one more
            // entry. Writing the same item twice into one SQ gives two entries.
            LorbeRio.Common.Lib.DataElement.Sequence
                newItem = outputSq.AddItem();
            // The new entry starts without any of this item's fields. DoWrite fills it in.
            DoWrite(newItem);
        }


        /// <summary>
        /// Generate a human readable dump of the
        ///  class members
        /// </summary>
        /// <param name="margin">a string added to the
        ///  beginning of each line</param>
        public
            string Dump(string margin)
        {
            return "Unimplemented";
        }


        /// <summary>
        /// Copy This object members to another
        /// </summary>
        /// <param name="to">class to copy data to</param>
        public
            Item CopyTo(Item to)
        {
            // Each element is copied through its own Copy and cast back to its declared class, and
            // the copy is assigned over the target's field. The target's earlier element objects,
            // with their values and Mandatory flags, are no longer held by the target afterwards.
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
            // Returns the same object that was passed in, so Copy can pass a fresh Item in and
            // return the result directly.
            return to;
        }


        /// <summary>
        /// Creates an exact copy of the object
        /// </summary>
        /// <Returns>A new class initialized with the values from
        /// this object</Returns>
        public
            object Copy()
        {
            // The declared return type is object, so callers outside this file must cast the
            // result back to Item. Collection.CopyTo stores the result in an ArrayList without a
            // cast.
            return CopyTo(
                new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item());
        }


        /// <summary>
        /// Writes the class contents to a sequence
        /// </summary>
        /// <param name="outputMsg">The sequence that will
        ///  contain the class data</param>
        public
            void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // The same two-step rule applies to each field. DontSend skips the field. ReqEmpty
            // adds it even with zero values. Any other flag, including the Optional set by Create,
            // adds it only when Count is above zero. For example, on a new item where only
            // Set_CodeValue was called, only Code Value is written.
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodeValue.Count > 0))
                {
                    // Replace is the duplicate flag passed to Add, so the add is told to replace
                    // an element with the same tag that is already in outputMsg.
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
                }
            }
            // Same emit rule as Code Value.
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodingSchemeDesignator.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
                }
            }
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodingSchemeVersion.Count > 0))
                {
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
                }
            }
            // Same emit rule, applied to the LO field.
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
                if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) ||
                    (m_CodeMeaning.Count > 0))
                {
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextIdentifier.Count > 0))
                {
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
                }
            }
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
                if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) ||
                    (m_MappingResource.Count > 0))
                {
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
                }
            }
            // The DT fields follow the same rule. The check looks only at Count, not at what the
            // date-time value is.
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupExtensionFlag.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
                }
            }
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupLocalVersion.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
                }
            }
            // Last field written. Fields are added in declaration order, which is also the order
            // of the ten blocks.
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
                if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) ||
                    (m_ContextGroupExtensionCreatorUID.Count > 0))
                {
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Reads dataset: 0008
        /// 
        /// </summary>
        /// <param name="group">The dataset</param>
        private
            void ReadGroup0008(LorbeRio.Common.Lib.DataElement.
            Group group)
        {
            // Elements are matched only on their element number within the group, and the case
            // labels are written in decimal. Element numbers without a case fall through the
            // switch and are ignored, so unknown elements in the input are dropped without an
            // error.
            foreach (DataElementBase scanElement in group)
            {
                // process items
                switch (scanElement.Tag.Element)
                {
                    // ***
                    // Code Value
                    // ***
                    case 256:
                        // Each case builds a one-entry array naming the element class the field is
                        // declared with. It passes the field by ref, which lets SetDataElement
                        // assign to the field itself.
                        Type[] Code_Value_Types = { typeof(SH) };
                        SetDataElement(ref m_CodeValue
                            , scanElement
                            , Code_Value_Types);
                        break;
                    // ***
                    // Coding Scheme Designator
                    // ***
                    case 258:
                        // Same pattern: accepted class SH, with the field passed by ref.
                        Type[] Coding_Scheme_Designator_Types = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeDesignator
                            , scanElement
                            , Coding_Scheme_Designator_Types);
                        break;
                    // ***
                    // Coding Scheme Version
                    // ***
                    case 259:
                        Type[] Coding_Scheme_Version_Types = { typeof(SH) };
                        SetDataElement(ref m_CodingSchemeVersion
                            , scanElement
                            , Coding_Scheme_Version_Types);
                        break;
                    // ***
                    // Code Meaning
                    // ***
                    case 260:
                        // The only case that accepts LO.
                        Type[] Code_Meaning_Types = { typeof(LO) };
                        SetDataElement(ref m_CodeMeaning
                            , scanElement
                            , Code_Meaning_Types);
                        break;
                    // ***
                    // Context Identifier
                    // ***
                    case 271:
                        // The cases are not in numeric order, which has no effect on a switch.
                        // Each label still maps to exactly one field.
                        Type[] Context_Identifier_Types = { typeof(CS) };
                        SetDataElement(ref m_ContextIdentifier
                            , scanElement
                            , Context_Identifier_Types);
                        break;
                    // ***
                    // Mapping Resource
                    // ***
                    case 261:
                        Type[] Mapping_Resource_Types = { typeof(CS) };
                        SetDataElement(ref m_MappingResource
                            , scanElement
                            , Mapping_Resource_Types);
                        break;
                    // ***
                    // Context Group Version
                    // ***
                    case 262:
                        // The DT fields list DT as their accepted class, matching the
                        // DicomDateTime accessors.
                        Type[] Context_Group_Version_Types = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupVersion
                            , scanElement
                            , Context_Group_Version_Types);
                        break;
                    // ***
                    // Context Group Extension Flag
                    // ***
                    case 267:
                        Type[] Context_Group_Extension_Flag_Types = { typeof(CS) };
                        SetDataElement(ref m_ContextGroupExtensionFlag
                            , scanElement
                            , Context_Group_Extension_Flag_Types);
                        break;
                    // ***
                    // Context Group Local Version
                    // ***
                    case 263:
                        Type[] Context_Group_Local_Version_Types = { typeof(DT) };
                        SetDataElement(ref m_ContextGroupLocalVersion
                            , scanElement
                            , Context_Group_Local_Version_Types);
                        break;
                    // ***
                    // Context Group Extension Creator UID
                    // ***
                    case 269:
                        // Last case. It accepts UI for the creator UID field.
                        Type[] Context_Group_Extension_Creator_UID_Types = { typeof(UI) };
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID
                            , scanElement
                            , Context_Group_Extension_Creator_UID_Types);
                        break;
                }
            }
        }
        /// <summary>
        /// Read all the class datasets from a sequence
        /// </summary>
        /// <param name="inputMsg">The sequence containing the class
        ///  data</param>
        public
            void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            // Only group number 8 is handled, so elements in any other group are ignored. Fields
            // are not reset first, so a field whose element is absent from inputMsg keeps whatever
            // it held before this call.
            foreach (Group scanGroup in inputMsg)
            {
                switch (scanGroup.GroupNumber)
                {
                    // ***
                    //  Group 8
                    // ***
                    case 8:
                        ReadGroup0008(scanGroup);
                        break;
                }
            }
        }
        /// <summary>
        /// Check that required data are defined and the items
        ///  do not contain too many elements
        /// </summary>
        public
            void Validate()
        {
            // Delegates to each field's ValidateCount in declaration order. Item itself adds no
            // check that compares one field with another.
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

    /// <summary>
    /// class Collection. Helper for
    /// ConceptNameCodeSequence item in a sequence
    /// </summary>
    public class Collection
    {
        /// <summary>
        /// Holds references to Item objects. Append(Item) stores the exact object given, so later
        /// changes made through that reference show up here. Copy or CopyTo is the way to get
        /// independent items.
        /// </summary>
        System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Returns the item with the specified index
        /// </summary>
        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1. For example, with two items, index 2
                // throws ArgumentOutOfRangeException. The same check in the setter means
                // assignment can only replace an existing item and never grows the list, so use
                // Append to add one.
                if (index < 0 || index >= m_Items.Count)
                {
                    string tmpWhat = "Sequence ConceptNameCodeSequence element #" +
                    index + " does not exist";
                    throw new System.
                        ArgumentOutOfRangeException("index", index, tmpWhat);
                }
                // The cast assumes every stored entry is an Item. Only Append, Read and CopyTo add
                // entries, and each of them adds an Item.
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string tmpWhat = "Sequence ConceptNameCodeSequence element #" +
                    index + " does not exist";
                    throw new System.
                        ArgumentOutOfRangeException("index", index, tmpWhat);
                }
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// Starts as Unspecified until a caller sets it.
        /// </summary>
        Mandatories m_Mandatory = Mandatories.
            Unspecified;
        /// <summary>
        /// Specifies if the sequence must not
        ///  be sent, can be empty or must not
        ///  be empty
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
        {
            get
            {
                return m_Mandatory;
            }
            set
            {
                m_Mandatory = value;
            }
        }
        /// <summary>
        /// Appends a new sequence item and returns a pointer
        /// to it
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item Append()
        {
            // Creates a fresh Item, whose constructor has already run Create, and routes it
            // through Append(Item) so both overloads add items the same way.
            LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item newItem =
                new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item();
            return Append(newItem);
        }
        /// <summary>
        /// Appends an existing sequence item and
        /// returns a pointer to it
        /// </summary>
        public Item Append(Item value)
        {
            // Adds at the end, so indexes of existing items do not change. The returned reference
            // is the same object that is now stored.
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// Returns the number of stored items
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        /// <summary>
        /// Generates a dump of the sequence and
        /// its items
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                // With margin ">", output starts with ">ConceptNameCodeSequence", then for each
                // item adds ">  Item 0", ">  Item 1" and so on. Each header is followed by ">  "
                // and the item's own Dump built with the margin ">    ". Lines end in CRLF.
                System.Text.StringBuilder returnMessage = new System.Text.StringBuilder();
                returnMessage.Append(margin + "ConceptNameCodeSequence" + "\r\n");
                int scanItems = 0;
                foreach (Item scanValue in m_Items)
                {
                    returnMessage.Append(margin + "  Item " + scanItems + "\r\n");
                    // The counter is advanced before the item's dump is appended, so each item is
                    // labelled with its zero-based position.
                    scanItems++;
                    returnMessage.Append(margin + "  " + scanValue.Dump(margin + "    "));
                }
                return returnMessage.ToString();
            }
            catch (Exception ex)
            {
                // Any exception thrown while the text is built is logged, but only when the
                // subsystem's level admits Error. The caller then gets the fixed error marker
                // instead of a partial dump.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
                }
                return "*** Dump Error ***";
            }
        }
        /// <summary>
        /// Check that required data are defined and the
        ///  items do not contain too many elements
        /// </summary>
        public void Validate()
        {
            // The count is read once before the loop. The loop goes through the indexer, so every
            // access is bounds-checked.
            int nSize = m_Items.Count;
            for (int scanItems = 0; scanItems < nSize; ++scanItems)
            {
                this[scanItems].Validate();
            }
        }

        /// <summary>
        /// Read a sequence and decodes all
        /// its items
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
        {
            // Builds one new Item per entry of inputSq, in order. Existing items are kept and the
            // new ones are appended after them, so call Clear first to replace the contents rather
            // than add to them.
            foreach (Sequence tempSequence in inputSq)
            {
                Item newItem =
                    new Item();
                // The item reads its fields from the entry before it is stored, so the list gains
                // only items that have been read.
                newItem.Read(tempSequence);
                m_Items.Add(newItem);
            }
        }

        /// <summary>
        /// Encodes all the sequence items
        /// </summary>
        /// <param name="outputSq">the sequence receiving the encoded
        /// items</param>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            // Each item appends its own new entry to outputSq, keeping list order. An empty
            // collection adds nothing to outputSq.
            foreach (LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Item scanItems in m_Items)
            {
                scanItems.Write(outputSq);
            }
        }
        /// <summary>
        /// Encodes all the items and adds the sequence
        /// to the provided message
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            // A new SQ tagged ConceptNameCodeSequence is created on every call, even when the
            // collection is empty, so an empty collection still adds a sequence element with no
            // items.
            SQ newSq =
                new SQ(DicomTag.
                ConceptNameCodeSequence);
            Write(newSq);
            // The sequence is added with the Replace flag, the same flag DoWrite uses for single
            // elements.
            outputMsg.Add(newSq, Sequence.DupFlag.Replace);
        }
        /// <summary>
        /// Copy This object members to another
        /// </summary>
        /// <param name="to">class to copy data to</param>
        public
            Collection CopyTo(Collection to)
        {
            // Appends an independent copy of each item, made through Item.Copy, after whatever the
            // target already holds, and never clears it. Copying two items into a collection that
            // already has one leaves three.
            foreach (Item scanItems in m_Items)
            {
                to.m_Items.Add(scanItems.Copy());
            }
            return to;
        }


        /// <summary>
        /// Creates an exact copy of the object
        /// </summary>
        /// <Returns>A new class initialized with the values from
        /// this object</Returns>
        public
            Collection Copy()
        {
            // Only the items are carried over by CopyTo. The new collection keeps its own
            // Mandatory value of Unspecified rather than this collection's flag.
            return CopyTo(
                new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence.Collection());
        }
        /// <summary>
        /// Removes all the sequence items from the
        /// collections
        /// </summary>
        public void Clear()
        {
            // Empties the list. Indexes used before this call are out of range afterwards.
            m_Items.Clear();
        }

        /// <summary>
        /// returns an enumerator, used with foreach
        /// </summary>
        public Enumerator GetEnumerator()
        {
            // foreach works with this type because it has a public GetEnumerator whose result has
            // MoveNext and Current, even though the collection does not implement IEnumerable.
            return new Enumerator(this);
        }
        /// <summary>
        /// enumerator class, used with foreach
        /// </summary>
        public class Enumerator
        {
            int
                nIndex;
            Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starting at -1 means the first MoveNext lands on index 0.
                nIndex = -1;
            }

            public
                bool MoveNext()
            {
                nIndex++;
                // Count is read on every step rather than once. With two items the calls return
                // true, true, then false, and items appended during the loop are also visited.
                return nIndex < m_Collection.Count;
            }

            public
                Item Current
            {
                get
                {
                    // Current goes through the bounds-checked indexer, so reading it before the
                    // first MoveNext, or after MoveNext has returned false, throws
                    // ArgumentOutOfRangeException.
                    return m_Collection[nIndex];
                }
            }
        }
    }
}
