using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence
{
	/// <summary>
	///  Item of the sequence that identifies the institution where a referring physician works.
	/// </summary>
	public class Item :  ItemBase
	{
        /// <summary>
        /// The getters hand out these live objects, so a caller who changes one through a property
        /// changes what Write emits and what Validate checks.
        /// </summary>
        private SH                          m_CodeValue;
        private SH                          m_CodingSchemeDesignator;
        private SH                          m_CodingSchemeVersion;
        private LO                          m_CodeMeaning;
        private CS                          m_ContextIdentifier;
        private CS                          m_MappingResource;
        private DT                          m_ContextGroupVersion;
        private CS                          m_ContextGroupExtensionFlag;
        private DT                          m_ContextGroupLocalVersion;
        private UI                          m_ContextGroupExtensionCreatorUID;

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the CodeValue data element.
		/// </summary>
		public SH         CodeValue   { get { return m_CodeValue; }}
		/// <summary>
		/// Set CodeValue data element.
		/// </summary>
		public void Set_CodeValue(string value)
		{
			// Emptying first drops any values that were read earlier, so after a setter the
			// element always holds exactly one value.
			m_CodeValue.Empty();

			// The count is raised before the index assignment so that slot 0 exists to receive the
			// value.
			m_CodeValue.Count     = 1;
			m_CodeValue[0]        = value;
		}

		/// <summary>
		/// Get first string from CodeValue data element.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			// Only the first value is returned; any further values in a multi-valued element are
			// ignored. An empty element yields defaultValue, which may be null if the caller
			// passes null.
			if(m_CodeValue.Count==0) return defaultValue;

			return m_CodeValue[0];
		}
		/// <summary>
		/// Get first string from CodeValue data element.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			// Unlike the overload above, an empty element is an error here, so use this one only
			// where a value has to be present.
			if(m_CodeValue.Count==0) throw(new ApplicationException("CodeValue is empty"));

			return m_CodeValue[0];
		}

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the CodingSchemeDesignator data element.
		/// </summary>
		public SH         CodingSchemeDesignator   { get { return m_CodingSchemeDesignator; }}
		/// <summary>
		/// Set CodingSchemeDesignator data element.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();

			m_CodingSchemeDesignator.Count     = 1;
			m_CodingSchemeDesignator[0]        = value;
		}

		/// <summary>
		/// Get first string from CodingSchemeDesignator data element.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue)
		{
			if(m_CodingSchemeDesignator.Count==0) return defaultValue;

			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Get first string from CodingSchemeDesignator data element.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator()
		{
			if(m_CodingSchemeDesignator.Count==0) throw(new ApplicationException("CodingSchemeDesignator is empty"));

			return m_CodingSchemeDesignator[0];
		}

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the CodingSchemeVersion data element.
		/// </summary>
		public SH         CodingSchemeVersion   { get { return m_CodingSchemeVersion; }}
		/// <summary>
		/// Set CodingSchemeVersion data element.
		/// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();

			m_CodingSchemeVersion.Count     = 1;
			m_CodingSchemeVersion[0]        = value;
		}

		/// <summary>
		/// Get first string from CodingSchemeVersion data element.
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue)
		{
			if(m_CodingSchemeVersion.Count==0) return defaultValue;

			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Get first string from CodingSchemeVersion data element.
		/// </summary>
		public string GetFirst_CodingSchemeVersion()
		{
			if(m_CodingSchemeVersion.Count==0) throw(new ApplicationException("CodingSchemeVersion is empty"));

			return m_CodingSchemeVersion[0];
		}

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the CodeMeaning data element.
		/// </summary>
		public LO         CodeMeaning   { get { return m_CodeMeaning; }}
		/// <summary>
		/// Set CodeMeaning data element.
		/// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();

			m_CodeMeaning.Count     = 1;
			m_CodeMeaning[0]        = value;
		}

		/// <summary>
		/// Get first string from CodeMeaning data element.
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue)
		{
			if(m_CodeMeaning.Count==0) return defaultValue;

			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Get first string from CodeMeaning data element.
		/// </summary>
		public string GetFirst_CodeMeaning()
		{
			if(m_CodeMeaning.Count==0) throw(new ApplicationException("CodeMeaning is empty"));

			return m_CodeMeaning[0];
		}

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the ContextIdentifier data element.
		/// </summary>
		public CS         ContextIdentifier   { get { return m_ContextIdentifier; }}
		/// <summary>
		/// Set ContextIdentifier data element.
		/// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();

			m_ContextIdentifier.Count     = 1;
			m_ContextIdentifier[0]        = value;
		}

		/// <summary>
		/// Get first string from ContextIdentifier data element.
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue)
		{
			if(m_ContextIdentifier.Count==0) return defaultValue;

			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Get first string from ContextIdentifier data element.
		/// </summary>
		public string GetFirst_ContextIdentifier()
		{
			if(m_ContextIdentifier.Count==0) throw(new ApplicationException("ContextIdentifier is empty"));

			return m_ContextIdentifier[0];
		}

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the MappingResource data element.
		/// </summary>
		public CS         MappingResource   { get { return m_MappingResource; }}
		/// <summary>
		/// Set MappingResource data element.
		/// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();

			m_MappingResource.Count     = 1;
			m_MappingResource[0]        = value;
		}

		/// <summary>
		/// Get first string from MappingResource data element.
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue)
		{
			if(m_MappingResource.Count==0) return defaultValue;

			return m_MappingResource[0];
		}
		/// <summary>
		/// Get first string from MappingResource data element.
		/// </summary>
		public string GetFirst_MappingResource()
		{
			if(m_MappingResource.Count==0) throw(new ApplicationException("MappingResource is empty"));

			return m_MappingResource[0];
		}

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the ContextGroupVersion data element.
		/// </summary>
		public DT         ContextGroupVersion   { get { return m_ContextGroupVersion; }}
		/// <summary>
		/// Set ContextGroupVersion data element.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			// The date-time setters follow the same rule as the string ones: old values are
			// cleared and exactly one DicomDateTime is kept.
			m_ContextGroupVersion.Empty();

			m_ContextGroupVersion.Count     = 1;
			m_ContextGroupVersion[0]        = value;
		}

		/// <summary>
		/// Get first value from ContextGroupVersion data element.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			// A DT element with no value returns the caller's default rather than a DicomDateTime
			// built by this class.
			if(m_ContextGroupVersion.Count==0) return defaultValue;

			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Get first value from ContextGroupVersion data element.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			// An empty ContextGroupVersion throws an ApplicationException instead of returning a
			// default date-time.
			if(m_ContextGroupVersion.Count==0) throw(new ApplicationException("ContextGroupVersion is empty"));

			return m_ContextGroupVersion[0];
		}

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the ContextGroupExtensionFlag data element.
		/// </summary>
		public CS         ContextGroupExtensionFlag   { get { return m_ContextGroupExtensionFlag; }}
		/// <summary>
		/// Set ContextGroupExtensionFlag data element.
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();

			m_ContextGroupExtensionFlag.Count     = 1;
			m_ContextGroupExtensionFlag[0]        = value;
		}

		/// <summary>
		/// Get first string from ContextGroupExtensionFlag data element.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
		{
			if(m_ContextGroupExtensionFlag.Count==0) return defaultValue;

			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Get first string from ContextGroupExtensionFlag data element.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag()
		{
			if(m_ContextGroupExtensionFlag.Count==0) throw(new ApplicationException("ContextGroupExtensionFlag is empty"));

			return m_ContextGroupExtensionFlag[0];
		}

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the ContextGroupLocalVersion data element.
		/// </summary>
		public DT         ContextGroupLocalVersion   { get { return m_ContextGroupLocalVersion; }}
		/// <summary>
		/// Set ContextGroupLocalVersion data element.
		/// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();

			m_ContextGroupLocalVersion.Count     = 1;
			m_ContextGroupLocalVersion[0]        = value;
		}

		/// <summary>
		/// Get first value from ContextGroupLocalVersion data element.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if(m_ContextGroupLocalVersion.Count==0) return defaultValue;

			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Get first value from ContextGroupLocalVersion data element.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion()
		{
			if(m_ContextGroupLocalVersion.Count==0) throw(new ApplicationException("ContextGroupLocalVersion is empty"));

			return m_ContextGroupLocalVersion[0];
		}

		/// <summary>
		///  Sequence that identifies the institution where a referring physician works.
		///  This Item Contains the ContextGroupExtensionCreatorUID data element.
		/// </summary>
		public UI         ContextGroupExtensionCreatorUID   { get { return m_ContextGroupExtensionCreatorUID; }}
		/// <summary>
		/// Set ContextGroupExtensionCreatorUID data element.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			// The UID is stored exactly as passed; this setter does not format or check it.
			m_ContextGroupExtensionCreatorUID.Empty();

			m_ContextGroupExtensionCreatorUID.Count     = 1;
			m_ContextGroupExtensionCreatorUID[0]        = value;
		}

		/// <summary>
		/// Get first string from ContextGroupExtensionCreatorUID data element.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0) return defaultValue;

			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Get first string from ContextGroupExtensionCreatorUID data element.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID()
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0) throw(new ApplicationException("ContextGroupExtensionCreatorUID is empty"));

			return m_ContextGroupExtensionCreatorUID[0];
		}

        /// <summary>
        ///  The class constructor.
        /// </summary>
        public Item() : base ()
		{
			// Every field must exist before any accessor, setter, Read or Write runs, because none
			// of them checks for null.
			Create();
		}
        /// <summary>
        /// Each tag here has to match a case label in ReadGroup0008. If one is changed in only one
        /// place, that element is still written but is never read back. All ten are type F, which
        /// DoWrite treats as "write only if present".
        /// </summary>
        private void Create()
        {
            m_CodeValue                       = new SH(new DicomTag(0x0008, 0x0100));
            m_CodeValue.Mandatory             = Mandatories.Optional;
            m_CodingSchemeDesignator          = new SH(new DicomTag(0x0008, 0x0102));
            m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
            m_CodingSchemeVersion             = new SH(new DicomTag(0x0008, 0x0103));
            m_CodingSchemeVersion.Mandatory   = Mandatories.Optional;
            m_CodeMeaning                     = new LO(new DicomTag(0x0008, 0x0104));
            m_CodeMeaning.Mandatory           = Mandatories.Optional;
            // ContextIdentifier (0x010F) is built before MappingResource (0x0105), so field order
            // is not tag order. DoWrite adds elements in field order, not sorted by tag.
            m_ContextIdentifier               = new CS(new DicomTag(0x0008, 0x010F));
            m_ContextIdentifier.Mandatory     = Mandatories.Optional;
            m_MappingResource                 = new CS(new DicomTag(0x0008, 0x0105));
            m_MappingResource.Mandatory       = Mandatories.Optional;
            m_ContextGroupVersion             = new DT(new DicomTag(0x0008, 0x0106));
            m_ContextGroupVersion.Mandatory   = Mandatories.Optional;
            m_ContextGroupExtensionFlag       = new CS(new DicomTag(0x0008, 0x010B));
            m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
            m_ContextGroupLocalVersion        = new DT(new DicomTag(0x0008, 0x0107));
            m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
            m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));
            m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
        }

		#region IDicomIO
        /// <summary>
        /// Each call appends a new item to outputSq, so writing the same Item twice leaves two
        /// identical items in the sequence.
        /// </summary>
        public void Write(SQ outputSq)
        {
		    // The item is added to the sequence before it is filled, so the data elements are
		    // written into the sequence's own item rather than a detached one.
		    Sequence outputMsg = outputSq.AddItem();
		
		    DoWrite(outputMsg);
        }
        public string Dump(string margin)
        {
            return "Unimplemented";
		}
        /// <summary>
        /// The target's fields are replaced with copies of this item's elements, not filled in
        /// place. After the call the two items hold separate element objects, so setting a value on
        /// one does not change the other. The target is returned so the call can be chained.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_CodeValue                    = (SH)m_CodeValue.Copy();
            to.m_CodingSchemeDesignator       = (SH)m_CodingSchemeDesignator.Copy();
            to.m_CodingSchemeVersion          = (SH)m_CodingSchemeVersion.Copy();
            to.m_CodeMeaning                  = (LO)m_CodeMeaning.Copy();
            to.m_ContextIdentifier            = (CS)m_ContextIdentifier.Copy();
            to.m_MappingResource              = (CS)m_MappingResource.Copy();
            to.m_ContextGroupVersion          = (DT)m_ContextGroupVersion.Copy();
            to.m_ContextGroupExtensionFlag    = (CS)m_ContextGroupExtensionFlag.Copy();
            to.m_ContextGroupLocalVersion     = (DT)m_ContextGroupLocalVersion.Copy();
            to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
            return to;
        }
		public object Copy()
		{
			// The elements that the new Item's constructor builds are discarded straight away by
			// CopyTo, so the copy keeps this item's tags and Mandatory settings, not fresh
			// defaults.
			return CopyTo(new Item());
		}
		/// <summary>
		/// Every element here is created with Mandatory F in Create, so it is written only when it
		/// holds at least one value. An element that was never set, or that was read with no value,
		/// is left out of the output entirely rather than written empty.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// Do not write Type 3 (unused) data element
			if(m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_CodeValue.Mandatory==Mandatories.ReqEmpty) || (m_CodeValue.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_CodeValue);
			}
			// Do not write Type 3 (unused) data element
			if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_CodingSchemeDesignator.Mandatory==Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_CodingSchemeDesignator);
			}
			// Do not write Type 3 (unused) data element
			if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_CodingSchemeVersion.Mandatory==Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_CodingSchemeVersion);
			}
			// Do not write Type 3 (unused) data element
			if(m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_CodeMeaning.Mandatory==Mandatories.ReqEmpty) || (m_CodeMeaning.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_CodeMeaning);
			}
			// Do not write Type 3 (unused) data element
			if(m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_ContextIdentifier.Mandatory==Mandatories.ReqEmpty) || (m_ContextIdentifier.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_ContextIdentifier);
			}
			// Do not write Type 3 (unused) data element
			if(m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_MappingResource.Mandatory==Mandatories.ReqEmpty) || (m_MappingResource.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_MappingResource);
			}
			// Do not write Type 3 (unused) data element
			if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_ContextGroupVersion.Mandatory==Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_ContextGroupVersion);
			}
			// Do not write Type 3 (unused) data element
			if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_ContextGroupExtensionFlag.Mandatory==Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_ContextGroupExtensionFlag);
			}
			// Do not write Type 3 (unused) data element
			if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_ContextGroupLocalVersion.Mandatory==Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_ContextGroupLocalVersion);
			}
			// Do not write Type 3 (unused) data element
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				// If data element is type 1 (mandatory) or count is greater than 0
				if( (m_ContextGroupExtensionCreatorUID.Mandatory==Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count>0) )
					// Write data element to output message
					outputMsg.Add(m_ContextGroupExtensionCreatorUID);
			}
        }

        /// <summary>
        /// Only the element number is switched on; Read passes in only group 0x0008, so these case
        /// labels stand for the full tags created in Create. For example, tag (0x0008,0x0100)
        /// arrives here as 0x0100 and fills m_CodeValue. Elements with any other number are
        /// ignored.
        /// </summary>
        void ReadGroup0008(Group group)
		{
			foreach( DataElementBase de in group)
			{
				// Cases are matched by value, so their order here does not matter. Only one branch
				// runs for each element.
				switch(de.Tag.Element)
				{
				case 0x0100:
                    // The field is passed by ref so the element read from the data set can take
                    // the place of the one built in Create. The type array names the value
                    // representation this slot expects.
                    SetDataElement(ref m_CodeValue, de, new System.Type[] { typeof(SH) });
				    break;
				case 0x0102:
                    SetDataElement(ref m_CodingSchemeDesignator, de, new System.Type[] { typeof(SH) });
				    break;
				case 0x0103:
                    SetDataElement(ref m_CodingSchemeVersion, de, new System.Type[] { typeof(SH) });
				    break;
				case 0x0104:
                    SetDataElement(ref m_CodeMeaning, de, new System.Type[] { typeof(LO) });
				    break;
				case 0x010F:
                    SetDataElement(ref m_ContextIdentifier, de, new System.Type[] { typeof(CS) });
				    break;
				case 0x0105:
                    SetDataElement(ref m_MappingResource, de, new System.Type[] { typeof(CS) });
				    break;
				case 0x0106:
                    SetDataElement(ref m_ContextGroupVersion, de, new System.Type[] { typeof(DT) });
				    break;
				case 0x010B:
                    SetDataElement(ref m_ContextGroupExtensionFlag, de, new System.Type[] { typeof(CS) });
				    break;
				case 0x0107:
                    SetDataElement(ref m_ContextGroupLocalVersion, de, new System.Type[] { typeof(DT) });
				    break;
				case 0x010D:
                    SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new System.Type[] { typeof(UI) });
				    break;
				}
			}
		}

		/// <summary>
		/// Groups other than 8 are skipped, so any element outside group 0x0008 in the item is
		/// dropped on read and will not be written back.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach( Group group in inputMsg )
			{
				switch(group.GroupNumber)
				{
				case 8 :
					ReadGroup0008(group);
					break;
				}
			}
		}
		/// <summary>
		/// Only the value count of each element is checked, in field order. Content such as code
		/// strings or date-time format is not checked here.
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
