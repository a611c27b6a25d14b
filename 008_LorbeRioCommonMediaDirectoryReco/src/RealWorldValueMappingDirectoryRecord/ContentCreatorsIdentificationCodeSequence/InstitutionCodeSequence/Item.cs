/*
 * Holds one sequence item with ten optional coded-entry attributes from group 0008, each kept as a
 * typed data element (SH, LO, CS, DT or UI) that the constructor creates and tags. Values arrive
 * through the Set_ methods or through Read, which walks a parsed Sequence and routes group 0x0008
 * elements by element number into the matching field via SetDataElement. Write appends a new item
 * to an SQ, and DoWrite fills it, skipping elements marked DontSend and sending empty ones only
 * when they are marked ReqEmpty. Copy and CopyTo build an item whose fields hold each element's
 * Copy(), and Validate asks every element to check its value count.
 */
using System;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.RealWorldValueMappingDirectoryRecord.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence
{
    /// <summary>
    /// Create marks every field Optional and leaves it empty, so a fresh item writes nothing until
    /// values are set or read.
    /// </summary>
    public class Item : ItemBase
    {

        /// <summary>
        /// CopyTo assigns a new element to the target's field, and Read passes the field by ref to
        /// SetDataElement. A reference taken earlier from the CodeValue property can therefore stop
        /// being the element this item writes.
        /// </summary>
        private SH m_CodeValue;
        /// <summary>
        /// Returns the live element rather than a copy, so changes made through it, such as to
        /// Count or Mandatory, change what DoWrite sends.
        /// </summary>
        public SH CodeValue
        { 
            get { return m_CodeValue;}
        }

        /// <summary>
        /// Empty runs before Count is set to 1, so the element ends with exactly one value. For
        /// example, an element holding three values holds only the given string afterwards.
        /// </summary>
        public void Set_CodeValue(string value)
        {
            m_CodeValue.Empty();
            m_CodeValue.Count = 1;

            m_CodeValue[0] = value;
        }

        /// <summary>
        /// Falls back to defaultValue only when Count is 0; with several values it returns index 0
        /// and ignores the rest.
        /// </summary>
        public string GetFirst_CodeValue(string defaultValue)
        {
            if (m_CodeValue.Count == 0) return defaultValue;

            return m_CodeValue[0];
        }

        /// <summary>
        /// Throws ApplicationException naming the attribute when nothing is stored; use the
        /// overload with a default when absence is a normal case.
        /// </summary>
        public string GetFirst_CodeValue()
        {
            if (m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty");

            return m_CodeValue[0];
        }
        /// <summary>
        /// Same single-value Set and GetFirst pattern as CodeValue, also backed by an SH element.
        /// </summary>
        private SH m_CodingSchemeDesignator;
        public SH CodingSchemeDesignator
        { 
            get { return m_CodingSchemeDesignator;}
        }

        public void Set_CodingSchemeDesignator(string value)
        {
            m_CodingSchemeDesignator.Empty();
            m_CodingSchemeDesignator.Count = 1;

            m_CodingSchemeDesignator[0] = value;
        }

        public string GetFirst_CodingSchemeDesignator(string defaultValue)
        {
            if (m_CodingSchemeDesignator.Count == 0) return defaultValue;

            return m_CodingSchemeDesignator[0];
        }

        public string GetFirst_CodingSchemeDesignator()
        {
            if (m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty");

            return m_CodingSchemeDesignator[0];
        }
        /// <summary>
        /// SH element like the two before it; Read fills it from element number 0x0103.
        /// </summary>
        private SH m_CodingSchemeVersion;
        public SH CodingSchemeVersion
        { 
            get { return m_CodingSchemeVersion;}
        }

        public void Set_CodingSchemeVersion(string value)
        {
            m_CodingSchemeVersion.Empty();
            m_CodingSchemeVersion.Count = 1;

            m_CodingSchemeVersion[0] = value;
        }

        public string GetFirst_CodingSchemeVersion(string defaultValue)
        {
            if (m_CodingSchemeVersion.Count == 0) return defaultValue;

            return m_CodingSchemeVersion[0];
        }

        public string GetFirst_CodingSchemeVersion()
        {
            if (m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty");

            return m_CodingSchemeVersion[0];
        }
        /// <summary>
        /// Uses LO instead of SH, so Read accepts only an LO element for element number 0x0104.
        /// </summary>
        private LO m_CodeMeaning;
        public LO CodeMeaning
        { 
            get { return m_CodeMeaning;}
        }

        public void Set_CodeMeaning(string value)
        {
            m_CodeMeaning.Empty();
            m_CodeMeaning.Count = 1;

            m_CodeMeaning[0] = value;
        }

        public string GetFirst_CodeMeaning(string defaultValue)
        {
            if (m_CodeMeaning.Count == 0) return defaultValue;

            return m_CodeMeaning[0];
        }

        public string GetFirst_CodeMeaning()
        {
            if (m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty");

            return m_CodeMeaning[0];
        }
        /// <summary>
        /// CS element that Read fills from element number 0x010F, the last code in numeric order
        /// even though it sits fifth among the fields.
        /// </summary>
        private CS m_ContextIdentifier;
        public CS ContextIdentifier
        { 
            get { return m_ContextIdentifier;}
        }

        public void Set_ContextIdentifier(string value)
        {
            m_ContextIdentifier.Empty();
            m_ContextIdentifier.Count = 1;

            m_ContextIdentifier[0] = value;
        }

        public string GetFirst_ContextIdentifier(string defaultValue)
        {
            if (m_ContextIdentifier.Count == 0) return defaultValue;

            return m_ContextIdentifier[0];
        }

        public string GetFirst_ContextIdentifier()
        {
            if (m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty");

            return m_ContextIdentifier[0];
        }
        /// <summary>
        /// CS element that Read fills from element number 0x0105.
        /// </summary>
        private CS m_MappingResource;
        public CS MappingResource
        { 
            get { return m_MappingResource;}
        }

        public void Set_MappingResource(string value)
        {
            m_MappingResource.Empty();
            m_MappingResource.Count = 1;

            m_MappingResource[0] = value;
        }

        public string GetFirst_MappingResource(string defaultValue)
        {
            if (m_MappingResource.Count == 0) return defaultValue;

            return m_MappingResource[0];
        }

        public string GetFirst_MappingResource()
        {
            if (m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty");

            return m_MappingResource[0];
        }
        /// <summary>
        /// DT element whose Set and GetFirst methods take and return DicomDateTime instead of
        /// string.
        /// </summary>
        private DT m_ContextGroupVersion;
        public DT ContextGroupVersion
        { 
            get { return m_ContextGroupVersion;}
        }

        /// <summary>
        /// Clears the element and stores one DicomDateTime, so any earlier values are dropped.
        /// </summary>
        public void Set_ContextGroupVersion(DicomDateTime value)
        {
            m_ContextGroupVersion.Empty();
            m_ContextGroupVersion.Count = 1;

            m_ContextGroupVersion[0] = value;
        }

        public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupVersion.Count == 0) return defaultValue;

            return m_ContextGroupVersion[0];
        }

        public DicomDateTime GetFirst_ContextGroupVersion()
        {
            if (m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty");

            return m_ContextGroupVersion[0];
        }
        /// <summary>
        /// CS element that Read fills from element number 0x010B.
        /// </summary>
        private CS m_ContextGroupExtensionFlag;
        public CS ContextGroupExtensionFlag
        { 
            get { return m_ContextGroupExtensionFlag;}
        }

        public void Set_ContextGroupExtensionFlag(string value)
        {
            m_ContextGroupExtensionFlag.Empty();
            m_ContextGroupExtensionFlag.Count = 1;

            m_ContextGroupExtensionFlag[0] = value;
        }

        public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
        {
            if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;

            return m_ContextGroupExtensionFlag[0];
        }

        public string GetFirst_ContextGroupExtensionFlag()
        {
            if (m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty");

            return m_ContextGroupExtensionFlag[0];
        }
        /// <summary>
        /// Second DT field; Read fills it from element number 0x0107, not from 0x0106, which
        /// belongs to ContextGroupVersion.
        /// </summary>
        private DT m_ContextGroupLocalVersion;
        public DT ContextGroupLocalVersion
        { 
            get { return m_ContextGroupLocalVersion;}
        }

        public void Set_ContextGroupLocalVersion(DicomDateTime value)
        {
            m_ContextGroupLocalVersion.Empty();
            m_ContextGroupLocalVersion.Count = 1;

            m_ContextGroupLocalVersion[0] = value;
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
        {
            if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;

            return m_ContextGroupLocalVersion[0];
        }

        public DicomDateTime GetFirst_ContextGroupLocalVersion()
        {
            if (m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty");

            return m_ContextGroupLocalVersion[0];
        }
        /// <summary>
        /// UI element that Read fills from element number 0x010D.
        /// </summary>
        private UI m_ContextGroupExtensionCreatorUID;
        public UI ContextGroupExtensionCreatorUID
        { 
            get { return m_ContextGroupExtensionCreatorUID;}
        }

        public void Set_ContextGroupExtensionCreatorUID(string value)
        {
            m_ContextGroupExtensionCreatorUID.Empty();
            m_ContextGroupExtensionCreatorUID.Count = 1;

            m_ContextGroupExtensionCreatorUID[0] = value;
        }

        public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;

            return m_ContextGroupExtensionCreatorUID[0];
        }

        public string GetFirst_ContextGroupExtensionCreatorUID()
        {
            if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");

            return m_ContextGroupExtensionCreatorUID[0];
        }

		/// <summary>
		/// Create runs here so that every field is non-null before any accessor, DoWrite, Read or
		/// Validate touches it.
		/// </summary>
		public Item() : base() 
		{
			Create();
		}

		/// <summary>
		/// Each element gets its DicomTag and the Optional flag. Under DoWrite's rule an Optional
		/// element is sent only once it has at least one value.
		/// </summary>
		private void Create()
		{

			m_CodeValue = new SH(DicomTag.CodeValue);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// AddItem creates the new item inside outputSq before DoWrite fills it. Each call adds
		/// another item, so calling Write twice yields two items.
		/// </summary>
		public void	Write(SQ outputSq)
		{
			Sequence item = outputSq.AddItem();
			DoWrite(item);
		}

		public string Dump(string margin)
		{
            return "Unimplemented";
		}

        /// <summary>
        /// Overwrites all ten fields of the target with copies of this item's elements and returns
        /// the same target, so calls can be chained. Fields of the target that are not among these
        /// ten are not assigned here.
        /// </summary>
        public Item CopyTo(Item to)
        { 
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
        /// A new Item first allocates its own elements in Create, and CopyTo then replaces them;
        /// the result is typed object, so callers cast it back to Item.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        		/// <summary>
        		/// The same rule applies to every field: skip it when Mandatory is DontSend;
        		/// otherwise add it when it holds a value or is ReqEmpty. Examples: Optional with
        		/// Count 0 is skipped, ReqEmpty with Count 0 is added empty, DontSend with Count 2
        		/// is skipped. Elements are added in field order.
        		/// </summary>
        		public void DoWrite(Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
			{
				// ReqEmpty lets an element with no values still be written, so its presence is
				// kept even when it is empty.
				if ( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)
				{
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Ignore);
				}
			}

			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
			{
				if ( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Ignore);
				}
			}

			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
			{
				if ( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Ignore);
				}
			}

			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
			{
				if ( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Ignore);
				}
			}

			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
			{
				if ( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Ignore);
				}
			}

			if (m_MappingResource.Mandatory != Mandatories.DontSend)
			{
				if ( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Ignore);
				}
			}

			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
			{
				if ( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Ignore);
				}
			}

			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
			{
				if ( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Ignore);
				}
			}

			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
			{
				if ( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Ignore);
				}
			}

			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
			{
				if ( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Ignore);
				}
			}
		}

		/// <summary>
		/// Matches each element of the group by its element number alone, because Read has already
		/// chosen group 0x0008. The cases are exact matches, so their order does not matter. The
		/// Type array passed to SetDataElement lists the one element class accepted for that field.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
            foreach (DataElementBase element in group)
            {
                switch (element.Tag.Element)
                {
					case 0x0100:
						SetDataElement(ref m_CodeValue, element, new Type[] {typeof(SH)});
						break;    
					case 0x0102:
						SetDataElement(ref m_CodingSchemeDesignator, element, new Type[] {typeof(SH)});
						break;    
					case 0x0103:
						SetDataElement(ref m_CodingSchemeVersion, element, new Type[] {typeof(SH)});
						break;    
					case 0x0104:
						SetDataElement(ref m_CodeMeaning, element, new Type[] {typeof(LO)});
						break;    
					case 0x010F:
						SetDataElement(ref m_ContextIdentifier, element, new Type[] {typeof(CS)});
						break;    
					case 0x0105:
						SetDataElement(ref m_MappingResource, element, new Type[] {typeof(CS)});
						break;    
					case 0x0106:
						SetDataElement(ref m_ContextGroupVersion, element, new Type[] {typeof(DT)});
						break;    
					case 0x010B:
						SetDataElement(ref m_ContextGroupExtensionFlag, element, new Type[] {typeof(CS)});
						break;    
					case 0x0107:
						SetDataElement(ref m_ContextGroupLocalVersion, element, new Type[] {typeof(DT)});
						break;    
					case 0x010D:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, new Type[] {typeof(UI)});
						break;    
                    // Any other element number in the group, for example 0x0101, leaves every
                    // field unchanged.
                    default:
						// Private tag in group 0x0008
						break;
                }
            }
		}

		/// <summary>
		/// Only group 0x0008 is handed on; elements in all other groups are passed over. Fields
		/// with no matching element in the input keep their current values, so reading into an item
		/// that already has values merges into it rather than resetting it.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				int groupNumber = group.GroupNumber;

				switch (groupNumber)
				{
					case 0x0008: // 0008 series
						ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on each of the ten elements in field order; nothing here compares
		/// one field with another.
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
