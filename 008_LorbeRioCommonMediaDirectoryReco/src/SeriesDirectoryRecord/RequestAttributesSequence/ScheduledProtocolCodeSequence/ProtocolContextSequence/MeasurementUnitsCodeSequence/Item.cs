#region Using Directives

using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

#endregion

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
    /// <summary>
    /// Class representing MeasurementUnitsCodeSequence Item in LorbeRio.Common.Media IODs.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Each field is exposed read-only through its property, but the element object itself is
        /// mutable, so changes made through the property are what DoWrite later emits.
        /// </summary>
        private SH m_CodeValue ;
        /// <summary>
        /// CodeValue of Item in MeasurementUnitsCodeSequence (0008,0100)
        /// </summary>
        public SH CodeValue
        {
            // Returns the live field; after Read or CopyTo replaces the field, previously returned
            // references no longer reflect this item.
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Set CodeValue of Item in MeasurementUnitsCodeSequence (0008,0100)
        /// </summary>
        #region Set_CodeValue
        public void Set_CodeValue(string value)
        {
            // Clearing first and then setting Count to 1 leaves exactly one value; any earlier
            // multiple values are discarded. The same pattern is used by every setter in this
            // class.
            m_CodeValue.Empty(); 
            m_CodeValue.Count = 1; 
            // The value is stored as given; no length or character check happens here, so checking
            // is left to Validate or the element type.
            m_CodeValue[0] = value; 
        }
        #endregion Set_CodeValue
        /// <summary>
        /// Gets the 1st value CodeValue of Item in MeasurementUnitsCodeSequence (0008,0100) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_CodeValue
        public string GetFirst_CodeValue(string defaultValue)
        {
            // With no value the caller's default is returned unchanged, which may itself be null.
            // Only the first value is ever read even if more were loaded by Read.
            if(m_CodeValue.Count == 0)
                return defaultValue;
            return m_CodeValue[0];
        }
        /// <summary>
        /// Gets the 1st value CodeValue of Item in MeasurementUnitsCodeSequence (0008,0100) or throws exception if value is not available.
        /// </summary>
        #region Get_CodeValue
        public string GetFirst_CodeValue()
        {
            // Throws ApplicationException rather than returning null, so callers that cannot
            // accept a missing code should use this overload and others should pass a default.
            if(m_CodeValue.Count == 0)
                throw new ApplicationException("CodeValue is empty");

            return m_CodeValue[0];
        }
        #endregion Get_CodeValue
        #endregion Get_CodeValue
        private SH m_CodingSchemeDesignator ;
        /// <summary>
        /// CodingSchemeDesignator of Item in MeasurementUnitsCodeSequence (0008,0102)
        /// </summary>
        public SH CodingSchemeDesignator
        {
            get { return m_CodingSchemeDesignator; }
        }
        /// <summary>
        /// Set CodingSchemeDesignator of Item in MeasurementUnitsCodeSequence (0008,0102)
        /// </summary>
        #region Set_CodingSchemeDesignator
        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty(); 
            m_CodingSchemeDesignator.Count = 1; 
            m_CodingSchemeDesignator[0] = value; 
        }
        #endregion Set_CodingSchemeDesignator
        /// <summary>
        /// Gets the 1st value CodingSchemeDesignator of Item in MeasurementUnitsCodeSequence (0008,0102) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_CodingSchemeDesignator
        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if(m_CodingSchemeDesignator.Count == 0)
                return defaultValue;
            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// Gets the 1st value CodingSchemeDesignator of Item in MeasurementUnitsCodeSequence (0008,0102) or throws exception if value is not available.
        /// </summary>
        #region Get_CodingSchemeDesignator
        public string GetFirst_CodingSchemeDesignator()
        {
            if(m_CodingSchemeDesignator.Count == 0)
                throw new ApplicationException("CodingSchemeDesignator is empty");

            return m_CodingSchemeDesignator[0];
        }
        #endregion Get_CodingSchemeDesignator
        #endregion Get_CodingSchemeDesignator
        private SH m_CodingSchemeVersion ;
        /// <summary>
        /// CodingSchemeVersion of Item in MeasurementUnitsCodeSequence (0008,0103)
        /// </summary>
        public SH CodingSchemeVersion
        {
            get { return m_CodingSchemeVersion; }
        }
        /// <summary>
        /// Set CodingSchemeVersion of Item in MeasurementUnitsCodeSequence (0008,0103)
        /// </summary>
        #region Set_CodingSchemeVersion
        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty(); 
            m_CodingSchemeVersion.Count = 1; 
            m_CodingSchemeVersion[0] = value; 
        }
        #endregion Set_CodingSchemeVersion
        /// <summary>
        /// Gets the 1st value CodingSchemeVersion of Item in MeasurementUnitsCodeSequence (0008,0103) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_CodingSchemeVersion
        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if(m_CodingSchemeVersion.Count == 0)
                return defaultValue;
            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Gets the 1st value CodingSchemeVersion of Item in MeasurementUnitsCodeSequence (0008,0103) or throws exception if value is not available.
        /// </summary>
        #region Get_CodingSchemeVersion
        public string GetFirst_CodingSchemeVersion()
        {
            if(m_CodingSchemeVersion.Count == 0)
                throw new ApplicationException("CodingSchemeVersion is empty");

            return m_CodingSchemeVersion[0];
        }
        #endregion Get_CodingSchemeVersion
        #endregion Get_CodingSchemeVersion
        private LO m_CodeMeaning ;
        /// <summary>
        /// CodeMeaning of Item in MeasurementUnitsCodeSequence (0008,0104)
        /// </summary>
        public LO CodeMeaning
        {
            get { return m_CodeMeaning; }
        }
        /// <summary>
        /// Set CodeMeaning of Item in MeasurementUnitsCodeSequence (0008,0104)
        /// </summary>
        #region Set_CodeMeaning
        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty(); 
            m_CodeMeaning.Count = 1; 
            m_CodeMeaning[0] = value; 
        }
        #endregion Set_CodeMeaning
        /// <summary>
        /// Gets the 1st value CodeMeaning of Item in MeasurementUnitsCodeSequence (0008,0104) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_CodeMeaning
        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if(m_CodeMeaning.Count == 0)
                return defaultValue;
            return m_CodeMeaning[0];
        }
        /// <summary>
        /// Gets the 1st value CodeMeaning of Item in MeasurementUnitsCodeSequence (0008,0104) or throws exception if value is not available.
        /// </summary>
        #region Get_CodeMeaning
        public string GetFirst_CodeMeaning()
        {
            if(m_CodeMeaning.Count == 0)
                throw new ApplicationException("CodeMeaning is empty");

            return m_CodeMeaning[0];
        }
        #endregion Get_CodeMeaning
        #endregion Get_CodeMeaning
        private CS m_ContextIdentifier ;
        /// <summary>
        /// ContextIdentifier of Item in MeasurementUnitsCodeSequence (0008,010F)
        /// </summary>
        public CS ContextIdentifier
        {
            get { return m_ContextIdentifier; }
        }
        /// <summary>
        /// Set ContextIdentifier of Item in MeasurementUnitsCodeSequence (0008,010F)
        /// </summary>
        #region Set_ContextIdentifier
        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty(); 
            m_ContextIdentifier.Count = 1; 
            m_ContextIdentifier[0] = value; 
        }
        #endregion Set_ContextIdentifier
        /// <summary>
        /// Gets the 1st value ContextIdentifier of Item in MeasurementUnitsCodeSequence (0008,010F) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_ContextIdentifier
        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if(m_ContextIdentifier.Count == 0)
                return defaultValue;
            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// Gets the 1st value ContextIdentifier of Item in MeasurementUnitsCodeSequence (0008,010F) or throws exception if value is not available.
        /// </summary>
        #region Get_ContextIdentifier
        public string GetFirst_ContextIdentifier()
        {
            if(m_ContextIdentifier.Count == 0)
                throw new ApplicationException("ContextIdentifier is empty");

            return m_ContextIdentifier[0];
        }
        #endregion Get_ContextIdentifier
        #endregion Get_ContextIdentifier
        private CS m_MappingResource ;
        /// <summary>
        /// MappingResource of Item in MeasurementUnitsCodeSequence (0008,0105)
        /// </summary>
        public CS MappingResource
        {
            get { return m_MappingResource; }
        }
        /// <summary>
        /// Set MappingResource of Item in MeasurementUnitsCodeSequence (0008,0105)
        /// </summary>
        #region Set_MappingResource
        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty(); 
            m_MappingResource.Count = 1; 
            m_MappingResource[0] = value; 
        }
        #endregion Set_MappingResource
        /// <summary>
        /// Gets the 1st value MappingResource of Item in MeasurementUnitsCodeSequence (0008,0105) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_MappingResource
        public string GetFirst_MappingResource(string defaultValue)
        {
            if(m_MappingResource.Count == 0)
                return defaultValue;
            return m_MappingResource[0];
        }
        /// <summary>
        /// Gets the 1st value MappingResource of Item in MeasurementUnitsCodeSequence (0008,0105) or throws exception if value is not available.
        /// </summary>
        #region Get_MappingResource
        public string GetFirst_MappingResource()
        {
            if(m_MappingResource.Count == 0)
                throw new ApplicationException("MappingResource is empty");

            return m_MappingResource[0];
        }
        #endregion Get_MappingResource
        #endregion Get_MappingResource
        private DT m_ContextGroupVersion ;
        /// <summary>
        /// ContextGroupVersion of Item in MeasurementUnitsCodeSequence (0008,0106)
        /// </summary>
        public DT ContextGroupVersion
        {
            get { return m_ContextGroupVersion; }
        }
        /// <summary>
        /// Set ContextGroupVersion of Item in MeasurementUnitsCodeSequence (0008,0106)
        /// </summary>
        #region Set_ContextGroupVersion
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            // DT fields take a DicomDateTime rather than a string, unlike the other setters here.
            m_ContextGroupVersion.Empty(); 
            m_ContextGroupVersion.Count = 1; 
            m_ContextGroupVersion[0] = value; 
        }
        #endregion Set_ContextGroupVersion
        /// <summary>
        /// Gets the 1st value ContextGroupVersion of Item in MeasurementUnitsCodeSequence (0008,0106) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_ContextGroupVersion
        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            // Returns the default DicomDateTime supplied by the caller when no value has been set
            // or read.
            if(m_ContextGroupVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// Gets the 1st value ContextGroupVersion of Item in MeasurementUnitsCodeSequence (0008,0106) or throws exception if value is not available.
        /// </summary>
        #region Get_ContextGroupVersion
        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if(m_ContextGroupVersion.Count == 0)
                throw new ApplicationException("ContextGroupVersion is empty");

            return m_ContextGroupVersion[0];
        }
        #endregion Get_ContextGroupVersion
        #endregion Get_ContextGroupVersion
        private CS m_ContextGroupExtensionFlag ;
        /// <summary>
        /// ContextGroupExtensionFlag of Item in MeasurementUnitsCodeSequence (0008,010B)
        /// </summary>
        public CS ContextGroupExtensionFlag
        {
            get { return m_ContextGroupExtensionFlag; }
        }
        /// <summary>
        /// Set ContextGroupExtensionFlag of Item in MeasurementUnitsCodeSequence (0008,010B)
        /// </summary>
        #region Set_ContextGroupExtensionFlag
        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty(); 
            m_ContextGroupExtensionFlag.Count = 1; 
            m_ContextGroupExtensionFlag[0] = value; 
        }
        #endregion Set_ContextGroupExtensionFlag
        /// <summary>
        /// Gets the 1st value ContextGroupExtensionFlag of Item in MeasurementUnitsCodeSequence (0008,010B) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_ContextGroupExtensionFlag
        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if(m_ContextGroupExtensionFlag.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Gets the 1st value ContextGroupExtensionFlag of Item in MeasurementUnitsCodeSequence (0008,010B) or throws exception if value is not available.
        /// </summary>
        #region Get_ContextGroupExtensionFlag
        public string GetFirst_ContextGroupExtensionFlag()
        {
            if(m_ContextGroupExtensionFlag.Count == 0)
                throw new ApplicationException("ContextGroupExtensionFlag is empty");

            return m_ContextGroupExtensionFlag[0];
        }
        #endregion Get_ContextGroupExtensionFlag
        #endregion Get_ContextGroupExtensionFlag
        private DT m_ContextGroupLocalVersion ;
        /// <summary>
        /// ContextGroupLocalVersion of Item in MeasurementUnitsCodeSequence (0008,0107)
        /// </summary>
        public DT ContextGroupLocalVersion
        {
            get { return m_ContextGroupLocalVersion; }
        }
        /// <summary>
        /// Set ContextGroupLocalVersion of Item in MeasurementUnitsCodeSequence (0008,0107)
        /// </summary>
        #region Set_ContextGroupLocalVersion
        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty(); 
            m_ContextGroupLocalVersion.Count = 1; 
            m_ContextGroupLocalVersion[0] = value; 
        }
        #endregion Set_ContextGroupLocalVersion
        /// <summary>
        /// Gets the 1st value ContextGroupLocalVersion of Item in MeasurementUnitsCodeSequence (0008,0107) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_ContextGroupLocalVersion
        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if(m_ContextGroupLocalVersion.Count == 0)
                return defaultValue;
            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// Gets the 1st value ContextGroupLocalVersion of Item in MeasurementUnitsCodeSequence (0008,0107) or throws exception if value is not available.
        /// </summary>
        #region Get_ContextGroupLocalVersion
        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if(m_ContextGroupLocalVersion.Count == 0)
                throw new ApplicationException("ContextGroupLocalVersion is empty");

            return m_ContextGroupLocalVersion[0];
        }
        #endregion Get_ContextGroupLocalVersion
        #endregion Get_ContextGroupLocalVersion
        private UI m_ContextGroupExtensionCreatorUID ;
        /// <summary>
        /// ContextGroupExtensionCreatorUID of Item in MeasurementUnitsCodeSequence (0008,010D)
        /// </summary>
        public UI ContextGroupExtensionCreatorUID
        {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        /// <summary>
        /// Set ContextGroupExtensionCreatorUID of Item in MeasurementUnitsCodeSequence (0008,010D)
        /// </summary>
        #region Set_ContextGroupExtensionCreatorUID
        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty(); 
            m_ContextGroupExtensionCreatorUID.Count = 1; 
            m_ContextGroupExtensionCreatorUID[0] = value; 
        }
        #endregion Set_ContextGroupExtensionCreatorUID
        /// <summary>
        /// Gets the 1st value ContextGroupExtensionCreatorUID of Item in MeasurementUnitsCodeSequence (0008,010D) or returns <paramref name="defaultValue"/> if value is not available.
        /// </summary>
        #region Get_ContextGroupExtensionCreatorUID
        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
                return defaultValue;
            return m_ContextGroupExtensionCreatorUID[0];
        }
        /// <summary>
        /// Gets the 1st value ContextGroupExtensionCreatorUID of Item in MeasurementUnitsCodeSequence (0008,010D) or throws exception if value is not available.
        /// </summary>
        #region Get_ContextGroupExtensionCreatorUID
        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if(m_ContextGroupExtensionCreatorUID.Count == 0)
                throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

            return m_ContextGroupExtensionCreatorUID[0];
        }
        #endregion Get_ContextGroupExtensionCreatorUID
        #endregion Get_ContextGroupExtensionCreatorUID
        #region Constructors

        /// <summary>
        /// Constructs Item from scratch.
        /// </summary>
        public Item()
            : base()
        {
            // Create must run before any accessor or setter is used, since every getter and setter
            // dereferences the fields it initialises.
            Create();
        }
        #endregion Constructors
        #region Public Methods

        /// <summary>
        /// Builds one element per field with its fixed tag and marks each Type2. These tags must
        /// agree with the case labels in ReadGroup0008 and the fields copied in CopyTo and written
        /// in DoWrite; adding a field means touching all four places.
        /// </summary>
        private void Create()
        {
			// Tag (0008,0100) matches case 0x0100 in ReadGroup0008.
			m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));
			m_CodeValue.Mandatory=Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));
			m_CodingSchemeDesignator.Mandatory=Mandatories.Optional;
			m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));
			m_CodingSchemeVersion.Mandatory=Mandatories.Optional;
			m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));
			m_CodeMeaning.Mandatory=Mandatories.Optional;
			// ContextIdentifier is (0008,010F), numerically after the other tags here, yet it is
			// created in fifth place; creation order has no effect on the tags themselves.
			m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010F));
			m_ContextIdentifier.Mandatory=Mandatories.Optional;
			m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));
			m_MappingResource.Mandatory=Mandatories.Optional;
			m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));
			m_ContextGroupVersion.Mandatory=Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010B));
			m_ContextGroupExtensionFlag.Mandatory=Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));
			m_ContextGroupLocalVersion.Mandatory=Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory=Mandatories.Optional;
        }
        /// <summary>
        /// Always appends a new item to the output sequence before writing, so each call adds one
        /// more item. Calling it twice for the same Item yields two items in the sequence.
        /// </summary>
        public void Write( SQ outputSq ) 
        { 
            Sequence item = outputSq.AddItem() ; 
            DoWrite( item ) ; 
        } 
        /// <summary>
        /// Returns a fixed text whatever the margin or field contents.
        /// </summary>
        public string Dump(string margin)
        {
            return "Unimplemented";
        }



        #region public void Read(Sequence inputMsg)

        public void Read(Sequence inputMsg)
        {
            foreach(Group groupIter in inputMsg)
            {
                ushort groupNumber = groupIter.GroupNumber;
                switch(groupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(groupIter);
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Overwrites every field reference on the target, so any SH/LO/CS/DT/UI instances the
        /// target held before are dropped, not merged. The target keeps only what this item holds,
        /// and the same target is returned so calls can be chained or used inline.
        /// </summary>
        public Item CopyTo( Item to ) 
        { 
            to.m_CodeValue = (SH) this.m_CodeValue.Copy() ; 
            to.m_CodingSchemeDesignator = (SH) this.m_CodingSchemeDesignator.Copy() ; 
            to.m_CodingSchemeVersion = (SH) this.m_CodingSchemeVersion.Copy() ; 
            to.m_CodeMeaning = (LO) this.m_CodeMeaning.Copy() ; 
            to.m_ContextIdentifier = (CS) this.m_ContextIdentifier.Copy() ; 
            to.m_MappingResource = (CS) this.m_MappingResource.Copy() ; 
            to.m_ContextGroupVersion = (DT) this.m_ContextGroupVersion.Copy() ; 
            to.m_ContextGroupExtensionFlag = (CS) this.m_ContextGroupExtensionFlag.Copy() ; 
            to.m_ContextGroupLocalVersion = (DT) this.m_ContextGroupLocalVersion.Copy() ; 
            to.m_ContextGroupExtensionCreatorUID = (UI) this.m_ContextGroupExtensionCreatorUID.Copy() ; 
            return to ; 
        } 
        /// <summary>
        /// Starts from a fresh Item whose constructor already built default elements, then replaces
        /// each of them through CopyTo. The result is boxed as object, so callers must cast back to
        /// Item.
        /// </summary>
        public object Copy() 
        { 
           return CopyTo( new Item() ) ; 
        } 
        /// <summary>
        /// Writes each element into the given sequence under the rule "skip if Absent; write if
        /// Type1 even when empty; otherwise write only when it holds a value". Every field here is
        /// created as Type2 in Create, so with the shown setup an empty field is never written.
        /// DupFlag.Replace means an element with the same tag already in outputMsg is overwritten
        /// rather than duplicated, so calling this twice on one sequence leaves one copy of each
        /// tag.
        /// </summary>
        public void DoWrite( Sequence outputMsg ) 
        { 
            // The same three-way test repeats for every field below; keep them in step if the
            // Mandatory handling changes for one element.
            if( m_CodeValue.Mandatory != Mandatories.DontSend )
            {
                // For a Type1 element this adds it even with Count 0, producing an empty element
                // in the output.
                if( (m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0) )
                    outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace) ; 
            }
            if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
            {
                if( (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0) )
                    outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace) ; 
            }
            if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
            {
                if( (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0) )
                    outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace) ; 
            }
            if( m_CodeMeaning.Mandatory != Mandatories.DontSend )
            {
                if( (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0) )
                    outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace) ; 
            }
            if( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
            {
                if( (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0) )
                    outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace) ; 
            }
            if( m_MappingResource.Mandatory != Mandatories.DontSend )
            {
                if( (m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0) )
                    outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace) ; 
            }
            if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
            {
                if( (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0) )
                    outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace) ; 
            }
            if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
            {
                if( (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0) )
                    outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace) ; 
            }
            if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
            {
                if( (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0) )
                    outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace) ; 
            }
            if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
            {
                if( (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0) )
                    outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace) ; 
            }
        }
        #endregion      
        #region private group Readers

        #region private void ReadGroup0008( Group group ) 

        /// <summary>
        /// Dispatches on the element number alone, which relies on the caller passing only group
        /// 0x0008. Element numbers not listed are ignored. The case order follows the field order,
        /// not the numeric tag order, so 0x010f comes before 0x0105; order does not matter in a
        /// switch.
        /// </summary>
        private void ReadGroup0008( Group group ) 
        { 
            foreach( DataElementBase dataElementIter in group )
            { 
                ushort elementNumber = dataElementIter.Tag.Element;
                switch(elementNumber)
                {
                    case 0x0100:
                        // SetDataElement takes the field by ref, so it may replace the field
                        // instance with one built from the input element of the given type; any
                        // reference obtained earlier from the CodeValue property can then point at
                        // a stale object.
                        base.SetDataElement(ref m_CodeValue, dataElementIter, typeof(SH)) ; 
                        break;
                    case 0x0102:
                        base.SetDataElement(ref m_CodingSchemeDesignator, dataElementIter, typeof(SH)) ; 
                        break;
                    case 0x0103:
                        base.SetDataElement(ref m_CodingSchemeVersion, dataElementIter, typeof(SH)) ; 
                        break;
                    case 0x0104:
                        base.SetDataElement(ref m_CodeMeaning, dataElementIter, typeof(LO)) ; 
                        break;
                    case 0x010f:
                        base.SetDataElement(ref m_ContextIdentifier, dataElementIter, typeof(CS)) ; 
                        break;
                    case 0x0105:
                        base.SetDataElement(ref m_MappingResource, dataElementIter, typeof(CS)) ; 
                        break;
                    case 0x0106:
                        base.SetDataElement(ref m_ContextGroupVersion, dataElementIter, typeof(DT)) ; 
                        break;
                    case 0x010b:
                        base.SetDataElement(ref m_ContextGroupExtensionFlag, dataElementIter, typeof(CS)) ; 
                        break;
                    case 0x0107:
                        base.SetDataElement(ref m_ContextGroupLocalVersion, dataElementIter, typeof(DT)) ; 
                        break;
                    case 0x010d:
                        base.SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElementIter, typeof(UI)) ; 
                        break;
                } 
            } 
        } 
        #endregion
        #endregion
        #region Validate 
        /// <summary>
        /// Runs the count check on every field in turn. What ValidateCount accepts or throws on
        /// lives in the element types; the first failing field stops the remaining checks if it
        /// throws.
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
