/*
 * Holds one item of a coded-entry sequence as ten group 0008 data elements, from Code Value
 * (0008,0100) to Context Group Extension Creator UID (0008,010D), each kept in its own typed
 * element object. The constructor runs Create, which gives every element its tag and marks it
 * Optional; the Set_ and GetFirst_ pairs then write or read a single value in each. Read walks the
 * groups of an incoming Sequence, and ReadGroup0008 sends each element to its field by element
 * number. Write appends a new item to a sequence and DoWrite fills it, skipping elements by
 * Mandatory and value count. CopyTo and Copy duplicate every element, and Validate runs each
 * element's count check.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence
{
	/// <summary>
	/// Item of the Purpose of Reference Code Sequence.
	/// </summary>
    public class Item : ItemBase
	{
		/// <summary>
		/// This field and the nine others like it start null; Create builds them, ReadGroup0008 may
		/// replace them through a ref argument, and CopyTo replaces them on the destination item.
		/// </summary>
		private SH m_CodeValue;
		/// <summary>
		/// Code Value.
		/// (0008,0100) SH
		/// </summary>
		public SH CodeValue {
            // The getter returns the live element, not a copy, so a caller can change its values
            // or its Mandatory setting, and DoWrite will see those changes.
            get { return m_CodeValue; }
        }
        /// <summary>
        /// Code Value. (0008,0100) SH
        /// </summary>
		public void Set_CodeValue(string value)
		{
			// Empty runs before Count is set to 1, so the element ends with exactly one value
			// whatever it held before. For example, an element holding "A" and "B" holds only "X"
			// after Set_CodeValue("X").
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// A Count of 0 returns defaultValue instead of indexing. Any values after the first are
		/// ignored, so an element holding "A" and "B" returns "A".
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) 
		{
			if(m_CodeValue.Count==0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Use this form when an empty element is an error: a Count of 0 throws an
		/// ApplicationException that names the element, where the other overload would return a
		/// fallback.
		/// </summary>
		public string GetFirst_CodeValue() 
		{
			if(m_CodeValue.Count==0) throw new ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		private SH m_CodingSchemeDesignator;
		/// <summary>
		/// Coding Scheme Designator.
		/// (0008,0102) SH
		/// </summary>
		public SH CodingSchemeDesignator {
            get { return m_CodingSchemeDesignator; }
        }
        /// <summary>
        /// Coding Scheme Designator. (0008,0102) SH
        /// </summary>
		public void Set_CodingSchemeDesignator(string value)
		{
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue) 
		{
			if(m_CodingSchemeDesignator.Count==0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator() 
		{
			if(m_CodingSchemeDesignator.Count==0) throw new ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		private SH m_CodingSchemeVersion;
		/// <summary>
		/// Coding Scheme Version.
		/// (0008,0103) SH
		/// </summary>
		public SH CodingSchemeVersion {
            get { return m_CodingSchemeVersion; }
        }
        /// <summary>
        /// Coding Scheme Version. (0008,0103) SH
        /// </summary>
		public void Set_CodingSchemeVersion(string value)
		{
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue) 
		{
			if(m_CodingSchemeVersion.Count==0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion() 
		{
			if(m_CodingSchemeVersion.Count==0) throw new ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Unlike the SH elements above, Code Meaning is held as an LO element, and both Create and
		/// ReadGroup0008 expect typeof(LO) for it.
		/// </summary>
		private LO m_CodeMeaning;
		/// <summary>
		/// Code Meaning.
		/// (0008,0104) LO
		/// </summary>
		public LO CodeMeaning {
            get { return m_CodeMeaning; }
        }
        /// <summary>
        /// Code Meaning. (0008,0104) LO
        /// </summary>
		public void Set_CodeMeaning(string value)
		{
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue) 
		{
			if(m_CodeMeaning.Count==0) return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning() 
		{
			if(m_CodeMeaning.Count==0) throw new ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// The tag's element number 0x010F is higher than those of the fields after it, and the
		/// switch in ReadGroup0008 also lists it out of numeric order. A switch does not depend on
		/// case order, so this has no effect on reading.
		/// </summary>
		private CS m_ContextIdentifier;
		/// <summary>
		/// Context Identifier.
		/// (0008,010F) CS
		/// </summary>
		public CS ContextIdentifier {
            get { return m_ContextIdentifier; }
        }
        /// <summary>
        /// Context Identifier. (0008,010F) CS
        /// </summary>
		public void Set_ContextIdentifier(string value)
		{
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue) 
		{
			if(m_ContextIdentifier.Count==0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier() 
		{
			if(m_ContextIdentifier.Count==0) throw new ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		private CS m_MappingResource;
		/// <summary>
		/// Mapping Resource.
		/// (0008,0105) CS
		/// </summary>
		public CS MappingResource {
            get { return m_MappingResource; }
        }
        /// <summary>
        /// Mapping Resource. (0008,0105) CS
        /// </summary>
		public void Set_MappingResource(string value)
		{
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue) 
		{
			if(m_MappingResource.Count==0) return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource() 
		{
			if(m_MappingResource.Count==0) throw new ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		/// <summary>
		/// The two DT fields take DicomDateTime values rather than strings in their Set_ and
		/// GetFirst_ methods.
		/// </summary>
		private DT m_ContextGroupVersion;
		/// <summary>
		/// Context Group Version.
		/// (0008,0106) DT
		/// </summary>
		public DT ContextGroupVersion {
            get { return m_ContextGroupVersion; }
        }
        /// <summary>
        /// Context Group Version. (0008,0106) DT
        /// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value)
		{
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) 
		{
			if(m_ContextGroupVersion.Count==0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion() 
		{
			if(m_ContextGroupVersion.Count==0) throw new ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		private CS m_ContextGroupExtensionFlag;
		/// <summary>
		/// Context Group Extension Flag.
		/// (0008,010B) CS
		/// </summary>
		public CS ContextGroupExtensionFlag {
            get { return m_ContextGroupExtensionFlag; }
        }
        /// <summary>
        /// Context Group Extension Flag. (0008,010B) CS
        /// </summary>
		public void Set_ContextGroupExtensionFlag(string value)
		{
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) 
		{
			if(m_ContextGroupExtensionFlag.Count==0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag() 
		{
			if(m_ContextGroupExtensionFlag.Count==0) throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		private DT m_ContextGroupLocalVersion;
		/// <summary>
		/// Context Group Local Version.
		/// (0008,0107) DT
		/// </summary>
		public DT ContextGroupLocalVersion {
            get { return m_ContextGroupLocalVersion; }
        }
        /// <summary>
        /// Context Group Local Version. (0008,0107) DT
        /// </summary>
		public void Set_ContextGroupLocalVersion(DicomDateTime value)
		{
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) 
		{
			if(m_ContextGroupLocalVersion.Count==0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion() 
		{
			if(m_ContextGroupLocalVersion.Count==0) throw new ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// The creator UID is held as a UI element and handled as a string, like the SH, LO and CS
		/// fields.
		/// </summary>
		private UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// Context Group Extension Creator UID.
		/// (0008,010D) UI
		/// </summary>
		public UI ContextGroupExtensionCreatorUID {
            get { return m_ContextGroupExtensionCreatorUID; }
        }
        /// <summary>
        /// Context Group Extension Creator UID. (0008,010D) UI
        /// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value)
		{
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) 
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID() 
		{
			if(m_ContextGroupExtensionCreatorUID.Count==0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public Item() 
		{
			// Create has to run here because every accessor, DoWrite and Validate dereference the
			// element fields, which are null until Create builds them.
			Create();
		}
		
		private void Create()
		{
			// Each cast packs the group into the high 16 bits and the element into the low 16. For
			// example, 0x00080100 is group 0x0008, element 0x0100, which matches the element
			// numbers ReadGroup0008 switches on.
			m_CodeValue=new SH((DicomTag)0x00080100);
			// Every element starts as Optional, neither DontSend nor ReqEmpty, so DoWrite writes
			// it only when it has at least one value.
			m_CodeValue.Mandatory=Mandatories.Optional;
			m_CodingSchemeDesignator=new SH((DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory=Mandatories.Optional;
			m_CodingSchemeVersion=new SH((DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory=Mandatories.Optional;
			m_CodeMeaning=new LO((DicomTag)0x00080104);
			m_CodeMeaning.Mandatory=Mandatories.Optional;
			m_ContextIdentifier=new CS((DicomTag)0x0008010F);
			m_ContextIdentifier.Mandatory=Mandatories.Optional;
			m_MappingResource=new CS((DicomTag)0x00080105);
			m_MappingResource.Mandatory=Mandatories.Optional;
			m_ContextGroupVersion=new DT((DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory=Mandatories.Optional;
			m_ContextGroupExtensionFlag=new CS((DicomTag)0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory=Mandatories.Optional;
			m_ContextGroupLocalVersion=new DT((DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory=Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID=new UI((DicomTag)0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory=Mandatories.Optional;
        }
	
		/// <summary>
		/// Write Item to output sq.
		/// </summary>
		/// <param name="outputSq">output sq.</param>
		public void Write(SQ outputSq) 
		{
			// The item is appended to outputSq first, and DoWrite then fills the Sequence that
			// AddItem returned.
			Sequence seq=outputSq.AddItem();
			DoWrite(seq);
		}
		
		/// <summary>
		/// Dump Item (for DEBUG)
		/// </summary>
		/// <param name="margin">Margin</param>
		/// <returns>Information dumped</returns>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Copy me to the destination.
		/// </summary>
		/// <param name="to">Destination</param>
		/// <returns>Destination</returns>
		public Item CopyTo(Item to)
		{
			// Each field of to is replaced by a Copy of the matching field of this item, cast back
			// to its element type. The elements that to built in its own Create are discarded, and
			// to is returned so calls can be chained.
			to.m_CodeValue=(SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator=(SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion=(SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning=(LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier=(CS)m_ContextIdentifier.Copy();
			to.m_MappingResource=(CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion=(DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag=(CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion=(DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID=(UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		
		/// <summary>
		/// Copy
		/// </summary>
		/// <returns>Copied item</returns>
		public object Copy() 
		{
			// The new Item builds its own elements in the constructor, and CopyTo then overwrites
			// all ten of them.
			return CopyTo(new Item());
		}
		/// <summary>
		/// The ten elements are added in the same fixed order in which they are declared, and each
		/// one passes the same two checks before it is added.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			// DontSend removes an element from the output even when it has values. Otherwise the
			// element is written when it is ReqEmpty, even with zero values, or when its Count is
			// above 0. For example, an Optional element that was never set has Count 0 and is left
			// out.
			if(m_CodeValue.Mandatory!=Mandatories.DontSend)
				if(m_CodeValue.Mandatory==Mandatories.ReqEmpty ||
					m_CodeValue.Count>0)
				    outputMsg.Add(m_CodeValue,Sequence.DupFlag.Error);
			if(m_CodingSchemeDesignator.Mandatory!=Mandatories.DontSend)
				if(m_CodingSchemeDesignator.Mandatory==Mandatories.ReqEmpty ||
					m_CodingSchemeDesignator.Count>0)
				    outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Error);
			if(m_CodingSchemeVersion.Mandatory!=Mandatories.DontSend)
				if(m_CodingSchemeVersion.Mandatory==Mandatories.ReqEmpty ||
					m_CodingSchemeVersion.Count>0)
				    outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Error);
			if(m_CodeMeaning.Mandatory!=Mandatories.DontSend)
				if(m_CodeMeaning.Mandatory==Mandatories.ReqEmpty ||
					m_CodeMeaning.Count>0)
				    outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Error);
			if(m_ContextIdentifier.Mandatory!=Mandatories.DontSend)
				if(m_ContextIdentifier.Mandatory==Mandatories.ReqEmpty ||
					m_ContextIdentifier.Count>0)
				    outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Error);
			if(m_MappingResource.Mandatory!=Mandatories.DontSend)
				if(m_MappingResource.Mandatory==Mandatories.ReqEmpty ||
					m_MappingResource.Count>0)
				    outputMsg.Add(m_MappingResource,Sequence.DupFlag.Error);
			if(m_ContextGroupVersion.Mandatory!=Mandatories.DontSend)
				if(m_ContextGroupVersion.Mandatory==Mandatories.ReqEmpty ||
					m_ContextGroupVersion.Count>0)
				    outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Error);
			if(m_ContextGroupExtensionFlag.Mandatory!=Mandatories.DontSend)
				if(m_ContextGroupExtensionFlag.Mandatory==Mandatories.ReqEmpty ||
					m_ContextGroupExtensionFlag.Count>0)
				    outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Error);
			if(m_ContextGroupLocalVersion.Mandatory!=Mandatories.DontSend)
				if(m_ContextGroupLocalVersion.Mandatory==Mandatories.ReqEmpty ||
					m_ContextGroupLocalVersion.Count>0)
				    outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Error);
			if(m_ContextGroupExtensionCreatorUID.Mandatory!=Mandatories.DontSend)
				if(m_ContextGroupExtensionCreatorUID.Mandatory==Mandatories.ReqEmpty ||
					m_ContextGroupExtensionCreatorUID.Count>0)
				    outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Error);
		}
		
		#region Read
        /// <summary>
        /// Read Group 0008
        /// </summary>
        /// <param name="group">Group to read</param>
        private void ReadGroup0008(Group group)
        {
			// Elements whose numbers have no case below are skipped without any error, and so are
			// any data elements outside the ten this class holds.
			foreach(DataElementBase de in group)
            {
				switch(de.Tag.Element)
                {
					case 0x0100:
						// The field is passed by ref so that SetDataElement can put the element it
						// was given in place of the current one. The Type array names the class
						// accepted for that tag.
						SetDataElement(ref m_CodeValue,de,new Type[] { typeof(SH) });
						break;
					case 0x0102:
						SetDataElement(ref m_CodingSchemeDesignator,de,new Type[] { typeof(SH) });
						break;
					case 0x0103:
						SetDataElement(ref m_CodingSchemeVersion,de,new Type[] { typeof(SH) });
						break;
					case 0x0104:
						SetDataElement(ref m_CodeMeaning,de,new Type[] { typeof(LO) });
						break;
					case 0x010F:
						SetDataElement(ref m_ContextIdentifier,de,new Type[] { typeof(CS) });
						break;
					case 0x0105:
						SetDataElement(ref m_MappingResource,de,new Type[] { typeof(CS) });
						break;
					case 0x0106:
						SetDataElement(ref m_ContextGroupVersion,de,new Type[] { typeof(DT) });
						break;
					case 0x010B:
						SetDataElement(ref m_ContextGroupExtensionFlag,de,new Type[] { typeof(CS) });
						break;
					case 0x0107:
						SetDataElement(ref m_ContextGroupLocalVersion,de,new Type[] { typeof(DT) });
						break;
					case 0x010D:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID,de,new Type[] { typeof(UI) });
						break;
				}
			}
		}
		/// <summary>
		/// Only group 0x0008 is read; every other group in inputMsg is passed over. Fields with no
		/// matching element keep the objects Create gave them.
		/// </summary>
		public void Read(Sequence inputMsg)
        {
			foreach(Group g in inputMsg)
            {
				// Groups are matched by number, so a message holding group 0x0008 more than once
				// would have each copy go through ReadGroup0008, and later elements would replace
				// earlier ones.
				switch(g.GroupNumber)
                {
					case 0x0008:
						ReadGroup0008(g);
						break;
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Each element checks its own count in declaration order, starting with Code Value.
		/// Nothing is skipped by Mandatory setting, unlike in DoWrite.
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
