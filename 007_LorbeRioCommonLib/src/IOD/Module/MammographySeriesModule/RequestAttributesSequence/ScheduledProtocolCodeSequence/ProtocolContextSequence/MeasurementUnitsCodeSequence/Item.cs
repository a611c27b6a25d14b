/*
 * Represents one item of a coded-entry sequence: ten attributes from group 8, each held in its own
 * typed value wrapper that the constructor creates with its tag and marks Optional. Each attribute
 * has a property that returns the wrapper itself, a setter that stores a single value, and two
 * first-value getters. Read walks the incoming groups and passes group 8 to ReadGroup0008, which
 * routes elements by element number into the matching field. Write adds a new entry to an SQ, and
 * DoWrite fills it according to each field's Mandatory setting. CopyTo and Copy rebuild the item
 * field by field from wrapper copies.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence {
	public class Item:ItemBase
	{   
		/// <summary>
		/// Create makes all ten wrappers non-null during construction. The accessors, DoWrite and
		/// Validate rely on that, because none of them checks for null.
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
        /// Returns the live wrapper rather than a copy, so values or Mandatory changed through it
        /// affect what DoWrite later emits.
        /// </summary>
        public SH CodeValue {
			get {
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Empties the element, sets its count to one and stores the argument at index 0. For
		/// example, an element holding two codes ends up holding only the new one.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns defaultValue when the element holds no values. Otherwise it returns only the
		/// first value and ignores any others.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue)
		{
			if (m_CodeValue.Count == 0)
				return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>
		/// Unlike the overload above, an element with no values is treated as an error and raises
		/// ApplicationException.
		/// </summary>
		public string GetFirst_CodeValue()
		{
			if (m_CodeValue.Count == 0)
				throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		
        public SH CodingSchemeDesignator {
			get {
				return m_CodingSchemeDesignator;
			}
		}

		public void Set_CodingSchemeDesignator(string value) {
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
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		
        public SH CodingSchemeVersion {
			get {
				return m_CodingSchemeVersion;
			}
		}

		public void Set_CodingSchemeVersion(string value) {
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
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		
        /// <summary>
        /// Unlike the three SH fields above it, this one uses the LO wrapper, which ReadGroup0008
        /// also requires when reading element 260.
        /// </summary>
        public LO CodeMeaning {
			get {
				return m_CodeMeaning;
			}
		}

		public void Set_CodeMeaning(string value) {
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
				throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		
        public CS ContextIdentifier {
			get {
				return m_ContextIdentifier;
			}
		}

		public void Set_ContextIdentifier(string value) {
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
				throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		
        public CS MappingResource {
			get {
				return m_MappingResource;
			}
		}

		public void Set_MappingResource(string value) {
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
				throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		
        public DT ContextGroupVersion {
			get {
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Uses the same single-value replacement as the string setters, but takes a DicomDateTime
		/// because this field is a DT wrapper.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupVersion.Count == 0)
				return defaultValue;
			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion()
		{
			if (m_ContextGroupVersion.Count == 0)
				throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		
        public CS ContextGroupExtensionFlag {
			get {
				return m_ContextGroupExtensionFlag;
			}
		}

		public void Set_ContextGroupExtensionFlag(string value) {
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
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		
        public DT ContextGroupLocalVersion {
			get {
				return m_ContextGroupLocalVersion;
			}
		}

		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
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
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		
        public UI ContextGroupExtensionCreatorUID {
			get {
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// Stores the given string as the UID without any format check in this method.
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value) {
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
			if (m_ContextGroupExtensionCreatorUID.Count == 0)
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		
		/// <summary>
		/// Base construction runs first, then Create builds all ten wrappers, so a new item starts
		/// with every field Optional.
		/// </summary>
		public Item() : base()
        {	
            Create();
        }
		
		/// <summary>
		/// Each tag uses group 8 with the same element number that ReadGroup0008 switches on (for
		/// example, element 256 for CodeValue), so reading and writing agree on where each value
		/// lives. Because every field is Optional, a fresh item writes nothing until values are
		/// set.
		/// </summary>
		private void Create()
		{		
			m_CodeValue = new SH(new DicomTag( 8,256));
			m_CodeValue.Mandatory = Mandatories.Optional;
			
			m_CodingSchemeDesignator = new SH(new DicomTag( 8,258));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			
			m_CodingSchemeVersion = new SH(new DicomTag( 8,259));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			
			m_CodeMeaning = new LO(new DicomTag( 8,260));
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			
			// ContextIdentifier uses element 271 and MappingResource uses 261, so the fields are
			// not declared in element order. DoWrite adds them in declaration order, not element
			// order.
			m_ContextIdentifier = new CS(new DicomTag( 8,271));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			
			m_MappingResource = new CS(new DicomTag( 8,261));
			m_MappingResource.Mandatory = Mandatories.Optional;
			
			m_ContextGroupVersion = new DT(new DicomTag( 8,262));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			
			m_ContextGroupExtensionFlag = new CS(new DicomTag( 8,267));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			
			m_ContextGroupLocalVersion = new DT(new DicomTag( 8,263));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag( 8,269));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
    
		/// <summary>
		/// AddItem creates a fresh entry in the SQ and DoWrite fills it, so each call adds one more
		/// entry even if this item was written before.
		/// </summary>
		public void Write(SQ outputSq)
		{		
			Sequence seqMsg = outputSq.AddItem();
			DoWrite(seqMsg);
		}
		
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		
		/// <summary>
		/// Replaces every field of the target with the result of Copy on this item's wrapper
		/// instead of sharing the wrapper objects. The casts assume each wrapper's Copy returns its
		/// own type.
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
		/// Returns object, so callers must cast it. Collection.CopyTo adds the result to its list
		/// as it is.
		/// </summary>
		public object Copy()
		{
			return this.CopyTo(new Item());
		}

		/// <summary>
		/// Each field follows the same rule. DontSend suppresses it entirely, ReqEmpty writes it
		/// even with no values, and any other setting writes it only when it holds at least one
		/// value. For example, an Optional CodeValue with Count 0 is left out, while a ReqEmpty one
		/// with Count 0 is written as an empty element. Fields are added with the Replace duplicate
		/// flag.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
            {
				if (( m_CodeValue.Mandatory == Mandatories.ReqEmpty ) || ( m_CodeValue.Count > 0 ))
				{
                    outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
				}
            }
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
            {
				if (( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ) || ( m_CodingSchemeDesignator.Count > 0 ))
				{
                    outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
            }
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
            {
				if (( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ) || ( m_CodingSchemeVersion.Count > 0 ))
				{
                    outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
            }
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
            {
				if (( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ) || ( m_CodeMeaning.Count > 0 ))
				{
                    outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
				}
            }
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
            {
				if (( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextIdentifier.Count > 0 ))
				{
                    outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
            }
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
            {
				if (( m_MappingResource.Mandatory == Mandatories.ReqEmpty ) || ( m_MappingResource.Count > 0 ))
				{
                    outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
				}
            }
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
            {
				if (( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextGroupVersion.Count > 0 ))
				{
                    outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
            }
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
            {
				if (( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextGroupExtensionFlag.Count > 0 ))
				{
                    outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
            }
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
            {
				if (( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextGroupLocalVersion.Count > 0 ))
				{
                    outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
            }
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
            {
				if (( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ) || ( m_ContextGroupExtensionCreatorUID.Count > 0 ))
				{
                    outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
            }
		}

		/// <summary>
		/// Element numbers not listed below are ignored. Each match passes the field by ref
		/// together with the one wrapper type accepted for it, so SetDataElement can replace that
		/// field with the incoming element.
		/// </summary>
		private void ReadGroup0008(Group group)
        {
			foreach (DataElementBase element in group)
			{
				// Only the element number is inspected, since the caller has already selected
				// group 8.
				ushort elementID = element.Tag.Element;
				switch (elementID)
				{
					case 256 : // CodeValue
							// The array lists the only wrapper type allowed for this attribute.
							// Every other case follows the same pattern with its own type.
							SetDataElement(ref m_CodeValue, element, new Type[]{typeof(SH)});
						break;

					case 258 : // CodingSchemeDesignator
							SetDataElement(ref m_CodingSchemeDesignator, element, new Type[]{typeof(SH)});
						break;

					case 259 : // CodingSchemeVersion
							SetDataElement(ref m_CodingSchemeVersion, element, new Type[]{typeof(SH)});
						break;

					case 260 : // CodeMeaning
							SetDataElement(ref m_CodeMeaning, element, new Type[]{typeof(LO)});
						break;

					case 271 : // ContextIdentifier
							SetDataElement(ref m_ContextIdentifier, element, new Type[]{typeof(CS)});
						break;

					case 261 : // MappingResource
							SetDataElement(ref m_MappingResource, element, new Type[]{typeof(CS)});
						break;

					case 262 : // ContextGroupVersion
							SetDataElement(ref m_ContextGroupVersion, element, new Type[]{typeof(DT)});
						break;

					case 267 : // ContextGroupExtensionFlag
							SetDataElement(ref m_ContextGroupExtensionFlag, element, new Type[]{typeof(CS)});
						break;

					case 263 : // ContextGroupLocalVersion
							SetDataElement(ref m_ContextGroupLocalVersion, element, new Type[]{typeof(DT)});
						break;

					case 269 : // ContextGroupExtensionCreatorUID
							SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, new Type[]{typeof(UI)});
						break;
				}
			}
		}

		/// <summary>
		/// Only group 8 is handled and all other groups are skipped. Fields are not reset first, so
		/// an attribute missing from the input keeps whatever value the item already had.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				ushort gn = group.GroupNumber;
				switch (gn)
				{
					// The literal 0008 is decimal 8, the group that every field's tag uses in
					// Create.
					case 0008 :
						this.ReadGroup0008(group);
						break;
				}
			}
		}

		/// <summary>
		/// Runs ValidateCount on all ten fields in declaration order. This method adds no checks of
		/// its own.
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
