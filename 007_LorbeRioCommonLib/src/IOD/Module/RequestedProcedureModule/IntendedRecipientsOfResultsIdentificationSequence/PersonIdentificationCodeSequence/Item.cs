/*
 * Models one item of the code sequence as ten data elements from group 0008: code value, scheme
 * designator and version, meaning, context identifier, mapping resource, two context-group
 * versions, extension flag and creator UID. The constructor creates every element as empty and
 * Optional. For each element there is a getter for the live element object, a Set_ method that
 * replaces its values with a single one, and two GetFirst_ readers: one returns a default when the
 * element is empty and the other throws. Read takes matching elements from an input Sequence,
 * DoWrite decides per element whether it goes into an output Sequence, Validate checks value
 * counts, and CopyTo replaces every field with a copy.
 */
using LorbeRio.Common.Lib.DataElement;
using System;

namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.IntendedRecipientsOfResultsIdentificationSequence.PersonIdentificationCodeSequence
{
    public class Item: ItemBase
    {
        #region Constructor
        /// <summary>
        /// Create must run before any other member, because every accessor, DoWrite and Validate
        /// dereference the ten fields without null checks.
        /// </summary>
        public Item()
        {
            Create();
        }
        
        private void Create()
        {
            // Each element is bound to its tag here. Every element starts Optional, so an empty
            // element is left out by DoWrite until its Mandatory flag is changed to ReqEmpty.
            m_CodeValue = new SH(0x00080100);
            m_CodeValue.Mandatory = Mandatories.Optional;
            
            m_CodingSchemeDesignator = new SH(0x00080102);
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            
            m_CodingSchemeVersion = new SH(0x00080103);
            m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
            
            m_CodeMeaning = new LO(0x00080104);
            m_CodeMeaning.Mandatory = Mandatories.Optional;
            
            m_ContextIdentifier = new CS(0x0008010F);
            m_ContextIdentifier.Mandatory = Mandatories.Optional;
            
            m_MappingResource = new CS(0x00080105);
            m_MappingResource.Mandatory = Mandatories.Optional;
            
            m_ContextGroupVersion = new DT(0x00080106);
            m_ContextGroupVersion.Mandatory = Mandatories.Optional;
            
            m_ContextGroupExtensionFlag = new CS(0x0008010B);
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            
            m_ContextGroupLocalVersion = new DT(0x00080107);
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            
            m_ContextGroupExtensionCreatorUID = new UI(0x0008010D);
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
            
        }
        #endregion // Constructor
        
        #region Core Items
        /// <summary>
        /// Read and CopyTo can assign new objects to these fields, so an element reference obtained
        /// earlier from a property may no longer be the one this item writes.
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
        #endregion // Core Items
        
        #region Writing Data
        /// <summary>
        /// Asks the SQ for a new item Sequence and fills it, so each call adds one more item to
        /// outputSq.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
        #endregion // Writing Data
        
        #region Dumping Data
        /// <summary>
        /// Collection.Dump appends this return value directly under its "Item n" line.
        /// </summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        #endregion // Dumping Data
        
        #region Copying Data
        /// <summary>
        /// Each field of the target is replaced with a copy of this item's element, cast back to
        /// its concrete type. The target's previous element objects, including their Mandatory
        /// flags, are dropped in favour of the copies.
        /// </summary>
        public Item CopyTo(Item to)
        {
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
        /// <summary>
        /// Returns object rather than Item, so callers such as Collection.CopyTo store it untyped
        /// or cast it.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        #endregion // Copying Data
        
        #region Property Code Value (0008,0100)
        /// <summary>
        /// Returns the live element rather than a copy, so changing its values or its Mandatory
        /// flag through this reference changes what DoWrite emits.
        /// </summary>
        public SH CodeValue
        {
            get
            {
                return m_CodeValue;
            }
        }
        public void Set_CodeValue(string value)
        {
            // The element is cleared before Count is set to 1, so any earlier values are
            // discarded. For example, an element holding "A" and "B" ends up holding just the new
            // value at index 0.
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;
            m_CodeValue[0] = value;
        }
        /// <summary>
        /// Only the first value is read. With Count 0 the caller's default comes back unchanged,
        /// even if it is null.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }
        public string GetFirst_CodeValue()
        {
            // Used when the caller requires a value; an empty element raises ApplicationException
            // with the element name in the message.
            if (m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");
            return m_CodeValue[0];
        }
        #endregion // Property Code Value (0008,0100)
        
        #region Property Coding Scheme Designator (0008,0102)
        public SH CodingSchemeDesignator
        {
            get
            {
                return m_CodingSchemeDesignator;
            }
        }
        /// <summary>
        /// Follows the same replace-with-one-value rule as Set_CodeValue, here for the SH
        /// designator.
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
                return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");
            return m_CodingSchemeDesignator[0];
        }
        #endregion // Property Coding Scheme Designator (0008,0102)
        
        #region Property Coding Scheme Version (0008,0103)
        public SH CodingSchemeVersion
        {
            get
            {
                return m_CodingSchemeVersion;
            }
        }
        /// <summary>
        /// Replaces whatever values the version element held with just this one.
        /// </summary>
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;
            m_CodingSchemeVersion[0] = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0)
                throw new ApplicationException("CodingSchemeVersion is empty");
            return m_CodingSchemeVersion[0];
        }
        #endregion // Property Coding Scheme Version (0008,0103)
        
        #region Property Code Meaning (0008,0104)
        public LO CodeMeaning
        {
            get
            {
                return m_CodeMeaning;
            }
        }
        /// <summary>
        /// The meaning is stored in an LO element rather than SH, but is set the same way.
        /// </summary>
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;
            m_CodeMeaning[0] = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0)
                return defaultValue;
            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0)
                throw new ApplicationException("CodeMeaning is empty");
            return m_CodeMeaning[0];
        }
        #endregion // Property Code Meaning (0008,0104)
        
        #region Property Context Identifier (0008,010F)
        public CS ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }
        /// <summary>
        /// Stores the string in the CS element as given; this method does no case or format check
        /// on it.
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
                return defaultValue;
            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0)
                throw new ApplicationException("ContextIdentifier is empty");
            return m_ContextIdentifier[0];
        }
        #endregion // Property Context Identifier (0008,010F)
        
        #region Property Mapping Resource (0008,0105)
        public CS MappingResource
        {
            get
            {
                return m_MappingResource;
            }
        }
        /// <summary>
        /// Same replace pattern, applied to the CS mapping-resource element.
        /// </summary>
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;
            m_MappingResource[0] = value;
        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0)
                return defaultValue;
            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0)
                throw new ApplicationException("MappingResource is empty");
            return m_MappingResource[0];
        }
        #endregion // Property Mapping Resource (0008,0105)
        
        #region Property Context Group Version (0008,0106)
        public DT ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }
        /// <summary>
        /// DT elements take DicomDateTime values instead of strings, so both the setter and the
        /// readers here use that type.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;
            m_ContextGroupVersion[0] = value;
        }
        /// <summary>
        /// Returns the caller's DicomDateTime unchanged when the element has no values.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0)
                throw new ApplicationException("ContextGroupVersion is empty");
            return m_ContextGroupVersion[0];
        }
        #endregion // Property Context Group Version (0008,0106)
        
        #region Property Context Group Extension Flag (0008,010B)
        public CS ContextGroupExtensionFlag
        {
            get
            {
                return m_ContextGroupExtensionFlag;
            }
        }
        /// <summary>
        /// The flag is kept as a CS string value; this setter does not restrict which strings are
        /// allowed.
        /// </summary>
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;
            m_ContextGroupExtensionFlag[0] = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0)
                throw new ApplicationException("ContextGroupExtensionFlag is empty");
            return m_ContextGroupExtensionFlag[0];
        }
        #endregion // Property Context Group Extension Flag (0008,010B)
        
        #region Property Context Group Local Version (0008,0107)
        public DT ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
        }
        /// <summary>
        /// Like ContextGroupVersion, this element holds DicomDateTime values.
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
                return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0)
                throw new ApplicationException("ContextGroupLocalVersion is empty");
            return m_ContextGroupLocalVersion[0];
        }
        #endregion // Property Context Group Local Version (0008,0107)
        
        #region Property Context Group Extension Creator UID (0008,010D)
        public UI ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
        }
        /// <summary>
        /// The UID string is stored without format checking in this method.
        /// </summary>
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;
            m_ContextGroupExtensionCreatorUID[0] = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            // An empty UID element is reported by name through ApplicationException.
            if (m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
            return m_ContextGroupExtensionCreatorUID[0];
        }
        #endregion // Property Context Group Extension Creator UID (0008,010D)
        
        #region Reader/Writer
        /// <summary>
        /// For each element, DontSend suppresses output. Otherwise a non-empty element is written,
        /// and an empty one is written only under ReqEmpty. For example, an Optional element with
        /// Count 0 is skipped, while a ReqEmpty element with Count 0 is added with no value. The
        /// Replace flag is passed so that an earlier element with the same tag in outputMsg does
        /// not stay alongside it.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_CodeValue.Mandatory != Mandatories.DontSend)
                if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            
            if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
                if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            
            if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
                if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            
            if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
                if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            
            if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
                if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            
            if (m_MappingResource.Mandatory != Mandatories.DontSend)
                if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            
            if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
                if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            
            if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
                if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            
            if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
                if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            
            if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
                if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            
        }
        /// <summary>
        /// Only element numbers are compared, because Read has already restricted the call to group
        /// 0008.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0100:
                      // SetDataElement gets the field by ref along with the accepted element type,
                      // so it can put the incoming element in place of the one created in Create.
                      SetDataElement(ref m_CodeValue, dataElement, new System.Type[] { typeof(SH) });
                      break;
                    
                    case 0x0102:
                      SetDataElement(ref m_CodingSchemeDesignator, dataElement, new System.Type[] { typeof(SH) });
                      break;
                    
                    case 0x0103:
                      SetDataElement(ref m_CodingSchemeVersion, dataElement, new System.Type[] { typeof(SH) });
                      break;
                    
                    case 0x0104:
                      SetDataElement(ref m_CodeMeaning, dataElement, new System.Type[] { typeof(LO) });
                      break;
                    
                    case 0x010F:
                      SetDataElement(ref m_ContextIdentifier, dataElement, new System.Type[] { typeof(CS) });
                      break;
                    
                    case 0x0105:
                      SetDataElement(ref m_MappingResource, dataElement, new System.Type[] { typeof(CS) });
                      break;
                    
                    case 0x0106:
                      SetDataElement(ref m_ContextGroupVersion, dataElement, new System.Type[] { typeof(DT) });
                      break;
                    
                    case 0x010B:
                      SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new System.Type[] { typeof(CS) });
                      break;
                    
                    case 0x0107:
                      SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new System.Type[] { typeof(DT) });
                      break;
                    
                    case 0x010D:
                      SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new System.Type[] { typeof(UI) });
                      break;
                    
                    // Elements of group 0008 that this item does not model are ignored rather than
                    // rejected.
                    default:
                      break;
                }
            }
        }
        
        /// <summary>
        /// Fields absent from the input keep their current values, so reading into a reused Item
        /// mixes old and new data. Reading into a fresh Item leaves absent elements empty and
        /// Optional.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0008:
                      ReadGroup0008(group);
                      break;
                    
                    // Groups other than 0008 are skipped entirely.
                    default:
                      break;
                }
            }
        }
        
        /// <summary>
        /// Runs ValidateCount on all ten elements in declaration order; the first exception it
        /// raises, if any, stops the rest.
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
        #endregion
    }
}
