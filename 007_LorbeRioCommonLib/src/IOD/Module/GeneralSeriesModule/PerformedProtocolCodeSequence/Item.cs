/*
 * Models one item of the PerformedProtocolCodeSequence: ten single-valued code attributes in group
 * 0x0008 and a nested ProtocolContextSequence collection in group 0x0040. The constructor's Create
 * builds every element with its tag and marks the ten plain ones Optional, and typed Set_ and
 * GetFirst_ helpers then work on value index 0. Read sends incoming groups to ReadGroup0008 and
 * ReadGroup0040, which match elements by number and store them in the fields. DoWrite emits each
 * element according to its Mandatory setting, and Write wraps that output in a new item of an SQ.
 * CopyTo and Validate visit all eleven members in the same order.
 */
using System;

using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence
{
    /// <summary>
    /// 
    /// In compliance with the Innolitics specs 
    /// 
    /// Class implementation of
    /// 
    ///   IOD/Module/GeneralSeriesModule/PerformedProtocolCodeSequence/Item
    ///   
    /// </summary>
    public class Item: ItemBase
    {

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 0100 ) CodeValue ( SH )  
        /// 
        /// dicom-standard.org:
        /// ---------------------------------------------------------
        /// Code Value
        /// 
        /// Defined in 
        /// DICOM Port, "Message Exchange"     Section 8.8.   ISO 
        /// 5218-1977 CAP DS DCM DX
        /// 
        /// 
        /// Base Standard Code Attributes DS
        /// 
        /// </summary>
        private DataElement.SH          m_CodeValue; 
        /// <summary>
        /// Returns the live element object, not a copy, so changing its values or its Mandatory
        /// through this property changes what DoWrite emits.
        /// </summary>
        public  DataElement.SH          CodeValue
        {
            get
            {
                return m_CodeValue;
            }
        }
        public void Set_CodeValue( string value )
        {
            // The setter calls Empty, sets Count to 1 and then writes index 0, the slot that both
            // GetFirst_CodeValue overloads read. Every Set_ method below repeats these three steps
            // on its own element.
            m_CodeValue.Empty();

            m_CodeValue.Count  = 1;

            m_CodeValue[0]     = value;
        }
        /// <summary>
        /// Returns defaultValue while the element holds no values, for example right after
        /// construction or when Read met no 0x0100 element; otherwise returns the value at index 0.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if ( m_CodeValue.Count == 0 )
                return defaultValue;

            return m_CodeValue[0];
        }
        /// <summary>
        /// Throws ApplicationException when the element is empty; the overload that takes a default
        /// returns that default instead of throwing.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if ( m_CodeValue.Count == 0 )
                throw new ApplicationException("CodeValue is empty");

            return m_CodeValue[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 0102 ) CodingSchemeDesignator ( SH )  
        /// 
        /// dicom-standard.org:
        /// ---------------------------------------------------------
        /// Coding System Designator
        /// 
        /// Defined in DICOM Port, "Message Exchange"     Section 8.8.   
        /// ISO 5218-1977 CAP DS DCM DX
        /// Base Standard Code Attributes DS
        /// 
        /// </summary>
        private DataElement.SH          m_CodingSchemeDesignator; 
        public  DataElement.SH          CodingSchemeDesignator
        {
            get
            {
                return m_CodingSchemeDesignator;
            }
        }
        public void Set_CodingSchemeDesignator( string value )
        {
            m_CodingSchemeDesignator.Empty();

            m_CodingSchemeDesignator.Count  = 1;

            m_CodingSchemeDesignator[0]     = value;
        }
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if ( m_CodingSchemeDesignator.Count == 0 )
                return defaultValue;

            return m_CodingSchemeDesignator[0];
        }
        public string GetFirst_CodingSchemeDesignator()
        {
            if ( m_CodingSchemeDesignator.Count == 0 )
                throw new ApplicationException("CodingSchemeDesignator is empty");

            return m_CodingSchemeDesignator[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 0103 ) CodingSchemeVersion ( SH )  
        /// 
        /// dicom-standard.org:
        /// ---------------------------------------------------------
        /// Coding System Version
        /// 
        /// Defined in DICOM Port, "Message Exchange" Section 8.8. 
        /// ISO 5218-1977 CAP DS DCM DX
        /// Base Standard Code Attributes DS
        /// 
        /// </summary>
        private DataElement.SH          m_CodingSchemeVersion; 
        public  DataElement.SH          CodingSchemeVersion
        {
            get
            {
                return m_CodingSchemeVersion;
            }
        }
        public void Set_CodingSchemeVersion( string value )
        {
            m_CodingSchemeVersion.Empty();

            m_CodingSchemeVersion.Count  = 1;

            m_CodingSchemeVersion[0]     = value;
        }
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if ( m_CodingSchemeVersion.Count == 0 )
                return defaultValue;

            return m_CodingSchemeVersion[0];
        }
        public string GetFirst_CodingSchemeVersion()
        {
            if ( m_CodingSchemeVersion.Count == 0 )
                throw new ApplicationException("CodingSchemeVersion is empty");

            return m_CodingSchemeVersion[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 0104 ) CodeMeaning ( LO )  
        /// 
        /// dicom-standard.org:
        /// ---------------------------------------------------------
        /// Code Meaning
        /// 
        /// Defined in DICOM Port, "Message Exchange" Section 8.8. 
        /// ISO 5218-1977 CAP DS DCM DX
        /// Base Standard Code Attributes DS
        /// 
        /// </summary>
        private DataElement.LO          m_CodeMeaning; 
        /// <summary>
        /// Uses LO rather than SH, matching the LO type that Create builds and ReadGroup0008 passes
        /// for element 0x0104.
        /// </summary>
        public  DataElement.LO          CodeMeaning
        {
            get
            {
                return m_CodeMeaning;
            }
        }
        public void Set_CodeMeaning( string value )
        {
            m_CodeMeaning.Empty();

            m_CodeMeaning.Count  = 1;

            m_CodeMeaning[0]     = value;
        }
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if ( m_CodeMeaning.Count == 0 )
                return defaultValue;

            return m_CodeMeaning[0];
        }
        public string GetFirst_CodeMeaning()
        {
            if ( m_CodeMeaning.Count == 0 )
                throw new ApplicationException("CodeMeaning is empty");

            return m_CodeMeaning[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 010F ) ContextIdentifier ( CS )  
        /// 
        /// dicom-standard.org:
        /// ---------------------------------------------------------
        /// Context Identifier
        /// 
        /// Specifies an optional identifier code from the Context 
        /// Group that can be used as an acceptable restricted 
        /// alternative to the full inclusive set from the Context 
        /// Group for certain Attributes.
        /// </summary>
        private DataElement.CS          m_ContextIdentifier; 
        /// <summary>
        /// CS element, read from element 0x010F, which ReadGroup0008 matches even though it sits
        /// out of numeric order among the cases.
        /// </summary>
        public  DataElement.CS          ContextIdentifier
        {
            get
            {
                return m_ContextIdentifier;
            }
        }
        public void Set_ContextIdentifier( string value )
        {
            m_ContextIdentifier.Empty();

            m_ContextIdentifier.Count  = 1;

            m_ContextIdentifier[0]     = value;
        }
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if ( m_ContextIdentifier.Count == 0 )
                return defaultValue;

            return m_ContextIdentifier[0];
        }
        public string GetFirst_ContextIdentifier()
        {
            if ( m_ContextIdentifier.Count == 0 )
                throw new ApplicationException("ContextIdentifier is empty");

            return m_ContextIdentifier[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 0105 ) MappingResource ( CS )  
        /// 
        /// dicom-standard.org:
        /// ---------------------------------------------------------
        /// Mapping Resource
        /// 
        /// Identifies the mapping resource from which the coded 
        /// entry of this Item was selected.
        /// </summary>
        private DataElement.CS          m_MappingResource; 
        public  DataElement.CS          MappingResource
        {
            get
            {
                return m_MappingResource;
            }
        }
        public void Set_MappingResource( string value )
        {
            m_MappingResource.Empty();

            m_MappingResource.Count  = 1;

            m_MappingResource[0]     = value;
        }
        public string GetFirst_MappingResource(string defaultValue)
        {
            if ( m_MappingResource.Count == 0 )
                return defaultValue;

            return m_MappingResource[0];
        }
        public string GetFirst_MappingResource()
        {
            if ( m_MappingResource.Count == 0 )
                throw new ApplicationException("MappingResource is empty");

            return m_MappingResource[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 0106 ) ContextGroupVersion ( DT )  
        /// 
        /// dicom-standard.org:
        /// ---------------------------------------------------------
        /// Context Group Version
        /// 
        /// Version of the Context Group (including Extension) from 
        /// which the attributes in this Item were selected. Format: 
        /// YYYYMMDD, with YYYY being current year, MM current month 
        /// and DD current day, following the ISO format, 
        /// ISO 8601:1988.
        /// 
        /// </summary>
        private DataElement.DT          m_ContextGroupVersion; 
        /// <summary>
        /// DT element: its setter and both getters take and return DicomDateTime rather than
        /// string.
        /// </summary>
        public  DataElement.DT          ContextGroupVersion
        {
            get
            {
                return m_ContextGroupVersion;
            }
        }
        public void Set_ContextGroupVersion( DicomDateTime value )
        {
            m_ContextGroupVersion.Empty();

            m_ContextGroupVersion.Count  = 1;

            m_ContextGroupVersion[0]     = value;
        }
        /// <summary>
        /// Same empty-check rule as the string getters, with a DicomDateTime fallback.
        /// </summary>
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if ( m_ContextGroupVersion.Count == 0 )
                return defaultValue;

            return m_ContextGroupVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if ( m_ContextGroupVersion.Count == 0 )
                throw new ApplicationException("ContextGroupVersion is empty");

            return m_ContextGroupVersion[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 010B ) ContextGroupExtensionFlag ( CS )  
        /// 
        /// dicom-standard.org:
        ///  ---------------------------------------------------------
        ///  Context Group Extension Flag
        /// 
        /// An indication whether this content item was selected from 
        /// the extension portion of the Context Group (see Section 
        /// 8.9.1.2.2), either: Y = Context Group has been extended 
        /// N = Context Group has not been extended
        /// 
        /// </summary>
        private DataElement.CS          m_ContextGroupExtensionFlag; 
        public  DataElement.CS          ContextGroupExtensionFlag
        {
            get
            {
                return m_ContextGroupExtensionFlag;
            }
        }
        public void Set_ContextGroupExtensionFlag( string value )
        {
            m_ContextGroupExtensionFlag.Empty();

            m_ContextGroupExtensionFlag.Count  = 1;

            m_ContextGroupExtensionFlag[0]     = value;
        }
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if ( m_ContextGroupExtensionFlag.Count == 0 )
                return defaultValue;

            return m_ContextGroupExtensionFlag[0];
        }
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if ( m_ContextGroupExtensionFlag.Count == 0 )
                throw new ApplicationException("ContextGroupExtensionFlag is empty");

            return m_ContextGroupExtensionFlag[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 0107 ) ContextGroupLocalVersion ( DT )  
        /// 
        /// dicom-standard.org:
        ///  ---------------------------------------------------------
        ///  Context Group Local Version
        /// 
        /// The most recent date at which all of the attributes in 
        /// this content item were valid. Format: YYYYMMDD, with YYYY 
        /// being current year, MM current month and DD current day, 
        /// following the ISO format, ISO 8601:1988.
        /// 
        /// </summary>
        private DataElement.DT          m_ContextGroupLocalVersion; 
        public  DataElement.DT          ContextGroupLocalVersion
        {
            get
            {
                return m_ContextGroupLocalVersion;
            }
        }
        /// <summary>
        /// Mirrors Set_ContextGroupVersion, writing a DicomDateTime into index 0 of the 0x0107
        /// element.
        /// </summary>
        public void Set_ContextGroupLocalVersion( DicomDateTime value )
        {
            m_ContextGroupLocalVersion.Empty();

            m_ContextGroupLocalVersion.Count  = 1;

            m_ContextGroupLocalVersion[0]     = value;
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if ( m_ContextGroupLocalVersion.Count == 0 )
                return defaultValue;

            return m_ContextGroupLocalVersion[0];
        }
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if ( m_ContextGroupLocalVersion.Count == 0 )
                throw new ApplicationException("ContextGroupLocalVersion is empty");

            return m_ContextGroupLocalVersion[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0008, 010D ) ContextGroupExtensionCreatorUID ( UI )  
        /// 
        /// dicom-standard.org:
        ///  ---------------------------------------------------------
        ///  Context Group Extension Creator UID
        /// 
        /// Uniquely identifies the creator of the Context Group 
        /// extension. Required if context group extension flag is Y.
        /// 
        /// </summary>
        private DataElement.UI          m_ContextGroupExtensionCreatorUID; 
        public  DataElement.UI          ContextGroupExtensionCreatorUID
        {
            get
            {
                return m_ContextGroupExtensionCreatorUID;
            }
        }
        public void Set_ContextGroupExtensionCreatorUID( string value )
        {
            m_ContextGroupExtensionCreatorUID.Empty();

            m_ContextGroupExtensionCreatorUID.Count  = 1;

            m_ContextGroupExtensionCreatorUID[0]     = value;
        }
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
                return defaultValue;

            return m_ContextGroupExtensionCreatorUID[0];
        }
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if ( m_ContextGroupExtensionCreatorUID.Count == 0 )
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

            return m_ContextGroupExtensionCreatorUID[0];
        }

        /// <summary>
        /// 
        /// Type 3 Optional 
        /// Element ( 0040, 0440 ) ProtocolContextSequence ( SQ )  
        /// Only a single Item is permitted in this sequence.
        /// 
        /// dicom-standard.org:
        /// ---------------------------------------------------------
        /// Protocol Context Sequence
        /// 
        /// 
        /// </summary>
        private ProtocolContextSequence.Collection m_ProtocolContextSequence; 
        public  ProtocolContextSequence.Collection ProtocolContextSequence
        {
            get
            {
                return m_ProtocolContextSequence;
            }
        }
        /// <summary>
        /// Creates the first nested item only when the collection is empty, then returns item 0.
        /// Repeated calls return that same item and never add a second one: with Count 0 one item
        /// is appended, and with Count 3 item 0 is returned unchanged.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Item GetAppend_ProtocolContextSequence()
        {
            if ( m_ProtocolContextSequence.Count == 0 )
                m_ProtocolContextSequence.Append();

            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// Unlike GetAppend_ProtocolContextSequence, this never adds an item; it throws
        /// ApplicationException when the collection is empty.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Item GetFirst_ProtocolContextSequence()
        {
            if ( m_ProtocolContextSequence.Count == 0 )
                throw new ApplicationException("ProtocolContextSequence is empty");

            return m_ProtocolContextSequence[0];
        }
        /// <summary>
        /// Returns defaultValue on an empty collection and leaves the collection unchanged.
        /// </summary>
        public LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.Item defaultValue)
        {
            if ( m_ProtocolContextSequence.Count == 0 )
                return defaultValue;

            return m_ProtocolContextSequence[0];
        }




        /// <summary>
        /// Void Constructor
        /// </summary>
        public Item() : base()
        {
            // Create runs here so that every field is non-null before any getter, Set_, Read or
            // Write dereferences it.
            Create();
        }


        private void Create()
        {

            // The tag packs group 0x0008 and element 0x0100 into one value; ReadGroup0008 matches
            // that same element number, so changing a tag here needs the matching case changed
            // there.
            m_CodeValue                   = new SH((DicomTag)0x00080100);
            // With Optional, DoWrite sends the element only when it holds at least one value.
            m_CodeValue.Mandatory         = Mandatories.Optional;

            m_CodingSchemeDesignator                   = new SH((DicomTag)0x00080102);
            m_CodingSchemeDesignator.Mandatory         = Mandatories.Optional;

            m_CodingSchemeVersion                   = new SH((DicomTag)0x00080103);
            m_CodingSchemeVersion.Mandatory         = Mandatories.Optional;

            m_CodeMeaning                   = new LO((DicomTag)0x00080104);
            m_CodeMeaning.Mandatory         = Mandatories.Optional;

            m_ContextIdentifier                   = new CS((DicomTag)0x0008010F);
            m_ContextIdentifier.Mandatory         = Mandatories.Optional;

            m_MappingResource                   = new CS((DicomTag)0x00080105);
            m_MappingResource.Mandatory         = Mandatories.Optional;

            // These two date-time elements are DT, so their values are read back as DicomDateTime.
            m_ContextGroupVersion                   = new DT((DicomTag)0x00080106);
            m_ContextGroupVersion.Mandatory         = Mandatories.Optional;

            m_ContextGroupExtensionFlag                   = new CS((DicomTag)0x0008010B);
            m_ContextGroupExtensionFlag.Mandatory         = Mandatories.Optional;

            m_ContextGroupLocalVersion                   = new DT((DicomTag)0x00080107);
            m_ContextGroupLocalVersion.Mandatory         = Mandatories.Optional;

            m_ContextGroupExtensionCreatorUID                   = new UI((DicomTag)0x0008010D);
            m_ContextGroupExtensionCreatorUID.Mandatory         = Mandatories.Optional;

            // The nested collection keeps its own default Mandatory because nothing here sets it.
            // DoWrite then writes it only when it holds items, unless its setting is ReqEmpty or
            // DontSend.
            m_ProtocolContextSequence                   = new ProtocolContextSequence.Collection();

        }

        /// <summary>
        /// Write the Sequence using the inputted SQ element.
        /// </summary>
        /// <param name="outputSq"></param>
        public  new void Write(SQ outputSq)
        {
            // AddItem supplies a new Sequence inside outputSq and DoWrite fills it, so each call
            // adds one item to the SQ. The new modifier hides the base Write, so a call made
            // through an ItemBase reference runs the base version instead.
            Sequence seq = outputSq.AddItem();

            DoWrite(seq);
        }




        /// <summary>
        /// Dump this item.
        /// </summary>
        /// <param name="margin"></param>
        public string Dump(string margin)
        {
            string dump = "Unimplemented";

            return dump;
        }

        #region ICopyable Members

        /// <summary>
        /// CopyTo
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public Item CopyTo(Item to)
        {

            // CodeValue  
            to.m_CodeValue = (SH) m_CodeValue.Copy();

            // CodingSchemeDesignator  
            to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();

            // CodingSchemeVersion  
            to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();

            // CodeMeaning  
            to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();

            // ContextIdentifier  
            to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();

            // MappingResource  
            to.m_MappingResource = (CS) m_MappingResource.Copy();

            // ContextGroupVersion  
            to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();

            // ContextGroupExtensionFlag  
            to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();

            // ContextGroupLocalVersion  
            to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();

            // ContextGroupExtensionCreatorUID  
            to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();

            // The nested collection is copied through its own Copy and cast back to
            // ProtocolContextSequence.Collection.
            to.m_ProtocolContextSequence = (ProtocolContextSequence.Collection) m_ProtocolContextSequence.Copy();


            // The target gets new element objects rather than having values copied into its
            // existing ones, so element references taken earlier from its properties stop
            // reflecting its state.
            return to;
        }

        /// <summary>
        /// Copy this object.
        /// </summary>
        /// <returns></returns>
        public object Copy()
        {
            // new Item() runs Create, and CopyTo then replaces all the elements it built. The
            // result is typed object, and Collection.CopyTo stores it in its ArrayList unchanged.
            return CopyTo(new Item());
        }

        #endregion



        /// <summary>
        /// Creates and populates a Sequence (outputMsg)
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {

            // DontSend suppresses the element. ReqEmpty sends it even with no values, and any
            // other setting sends it only when Count > 0. For example, Optional with Count 0 is
            // skipped, ReqEmpty with Count 0 is added empty, and Optional with one value is added.
            // The same rule is applied to each element below, in this fixed order.
            if ( m_CodeValue.Mandatory != Mandatories.DontSend )
            {
                if ( m_CodeValue.Mandatory == Mandatories.ReqEmpty  ||  m_CodeValue.Count > 0 )
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
            }

            if ( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
            {
                if ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty  ||  m_CodingSchemeDesignator.Count > 0 )
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
            }

            if ( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
            {
                if ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty  ||  m_CodingSchemeVersion.Count > 0 )
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
            }

            if ( m_CodeMeaning.Mandatory != Mandatories.DontSend )
            {
                if ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty  ||  m_CodeMeaning.Count > 0 )
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
            }

            if ( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty  ||  m_ContextIdentifier.Count > 0 )
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
            }

            if ( m_MappingResource.Mandatory != Mandatories.DontSend )
            {
                if ( m_MappingResource.Mandatory == Mandatories.ReqEmpty  ||  m_MappingResource.Count > 0 )
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
            }

            if ( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty  ||  m_ContextGroupVersion.Count > 0 )
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
            }

            if ( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty  ||  m_ContextGroupExtensionFlag.Count > 0 )
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
            }

            if ( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty  ||  m_ContextGroupLocalVersion.Count > 0 )
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
            }

            if ( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
            {
                if ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty  ||  m_ContextGroupExtensionCreatorUID.Count > 0 )
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
            }


            // ProtocolContextSequence
            if ( m_ProtocolContextSequence.Mandatory != Mandatories.DontSend )
            {
                // The nested collection writes itself into outputMsg through its own Write, under
                // the same DontSend, ReqEmpty and Count rule as the plain elements.
                if ( m_ProtocolContextSequence.Mandatory == Mandatories.ReqEmpty  ||  m_ProtocolContextSequence.Count > 0 )
                    m_ProtocolContextSequence.Write(outputMsg);
            }
        }



        /// <summary>
        /// Read all of group 0008 from a Sequence extracted from a 
        /// DataSet.
        /// </summary>
        /// <param name="group"></param>
        private void ReadGroup0008(Group group)
        {

            // Only element numbers listed in the cases are taken; any other element in group
            // 0x0008 is ignored.
            foreach ( DataElementBase  de in group )
            {
                switch ( de.Tag.Element )
                {
                    case (ushort)0x0100 :
                    {
                        // Each case passes the field by ref together with the expected element
                        // type, so the call can replace the field's object itself. The remaining
                        // cases follow the same form with their own type.
                        Type[] aV = new Type[] { typeof(SH)};
                        SetDataElement(ref m_CodeValue, de, aV);
                        break;
                    }
                    case (ushort)0x0102 :
                    {
                        Type[] aV = new Type[] { typeof(SH)};
                        SetDataElement(ref m_CodingSchemeDesignator, de, aV);
                        break;
                    }
                    case (ushort)0x0103 :
                    {
                        Type[] aV = new Type[] { typeof(SH)};
                        SetDataElement(ref m_CodingSchemeVersion, de, aV);
                        break;
                    }
                    case (ushort)0x0104 :
                    {
                        Type[] aV = new Type[] { typeof(LO)};
                        SetDataElement(ref m_CodeMeaning, de, aV);
                        break;
                    }
                    case (ushort)0x010F :
                    {
                        Type[] aV = new Type[] { typeof(CS)};
                        SetDataElement(ref m_ContextIdentifier, de, aV);
                        break;
                    }
                    case (ushort)0x0105 :
                    {
                        Type[] aV = new Type[] { typeof(CS)};
                        SetDataElement(ref m_MappingResource, de, aV);
                        break;
                    }
                    case (ushort)0x0106 :
                    {
                        Type[] aV = new Type[] { typeof(DT)};
                        SetDataElement(ref m_ContextGroupVersion, de, aV);
                        break;
                    }
                    case (ushort)0x010B :
                    {
                        Type[] aV = new Type[] { typeof(CS)};
                        SetDataElement(ref m_ContextGroupExtensionFlag, de, aV);
                        break;
                    }
                    case (ushort)0x0107 :
                    {
                        Type[] aV = new Type[] { typeof(DT)};
                        SetDataElement(ref m_ContextGroupLocalVersion, de, aV);
                        break;
                    }
                    case (ushort)0x010D :
                    {
                        Type[] aV = new Type[] { typeof(UI)};
                        SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, aV);
                        break;
                    }

                }
            }
        }
        
        /// <summary>
        /// Read all of group 0040 from a Sequence extracted from a 
        /// DataSet.
        /// </summary>
        /// <param name="group"></param>
        private void ReadGroup0040(Group group)
        {

            foreach ( DataElementBase  de in group )
            {
                switch ( de.Tag.Element )
                {
                    case (ushort)0x0440 :
                        // Element 0x0440 is handed to the nested collection only when it arrived
                        // as an SQ; any other element type under that number is skipped.
                        if ( de is SQ )
                        {
                            m_ProtocolContextSequence.Read((SQ) de);
                        }
                        break;
                }
            }
        }



        /// <summary>
        /// Read a Sequence that has been extracted from another data 
        /// structure.
        /// </summary>
        /// <param name="inputMsg"></param>
        public void Read(Sequence inputMsg)
        {
            // Groups other than 0x0008 and 0x0040 are ignored. Fields with no matching element in
            // inputMsg keep their current values, so reading into an Item that already holds data
            // can leave older values in place.
            foreach ( Group g in inputMsg )
            {
                switch ( g.GroupNumber )
                {
                    case (ushort)0x0008 :
                        ReadGroup0008(g);
                        break;

                    case (ushort)0x0040 :
                        ReadGroup0040(g);
                        break;

                }
            }
        }

        public void Validate()
        {

            // Checks run in field order and end with the nested collection's Validate; an
            // exception from any call stops the remaining checks.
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
            m_ProtocolContextSequence.Validate();

        }
    }
}
