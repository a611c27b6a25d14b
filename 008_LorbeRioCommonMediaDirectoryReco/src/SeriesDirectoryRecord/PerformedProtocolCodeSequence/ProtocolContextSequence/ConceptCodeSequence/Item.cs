/*
 * Holds one sequence item made of ten DICOM data elements, all in group 0008, each kept as a typed
 * element object whose tag and Optional status are fixed when the item is built. Read walks the
 * groups of an incoming Sequence, hands group 8 to ReadGroup0008, and that method matches element
 * numbers to fields. Callers then use the Set_ and GetFirst_ pairs, which treat each element as
 * holding a single value. Write opens a new item in an SQ element and DoWrite fills it, so which
 * elements appear depends on each element's Mandatory setting and value count. CopyTo and Copy
 * produce independent duplicates, and Validate checks value counts.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence{
	#region Item
	/// <summary>
	/// Inherits from ItemBase, which supplies the SetDataElement helper used when reading; every
	/// field below stays null until the constructor runs Create.
	/// </summary>
	public class Item : ItemBase
	{
		#region Field
		/// <summary>
		/// Each field pairs a DICOM value representation (SH, LO, CS, DT, UI) with its tag; the tag
		/// is assigned once in Create and later replaced only by Read or CopyTo.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		/// <summary>
		/// The two DT fields hold DicomDateTime values rather than strings, so their setters and
		/// getters use that type.
		/// </summary>
		LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		#endregion
		#region Property
		/// <summary>
		/// Returns the live element object, not a copy, so changes made through it, such as setting
		/// Mandatory, affect what DoWrite emits.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue {
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Empty followed by Count = 1 discards every earlier value, so the element ends with
		/// exactly one value; for example, an element holding two values holds only the new one
		/// afterwards.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Falls back to defaultValue only when no value is present; when several values exist,
		/// only the first is returned.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Strict counterpart of the overload above: an empty element raises ApplicationException
		/// instead of returning a default, so callers must know the value was set or read.
		/// </summary>
		public string GetFirst_CodeValue() {
			if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator {
			get { return m_CodingSchemeDesignator; }
		}
		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator() {
			if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion {
			get { return m_CodingSchemeVersion; }
		}
		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion() {
			if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning {
			get { return m_CodeMeaning; }
		}
		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue) {
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning() {
			if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier {
			get { return m_ContextIdentifier; }
		}
		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue) {
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier() {
			if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		public LorbeRio.Common.Lib.DataElement.CS MappingResource {
			get { return m_MappingResource; }
		}
		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue) {
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource() {
			if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion {
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// Same replace-with-one-value pattern as the string setters, but for a DicomDateTime.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Returns the caller's default when the element is empty, so no DicomDateTime has to be
		/// built from missing data.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag {
			get { return m_ContextGroupExtensionFlag; }
		}
		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag() {
			if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion {
			get { return m_ContextGroupLocalVersion; }
		}
		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID {
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion
		#region Constructor
		/// <summary>
		/// The constructor builds every element, so each Item starts with all ten present, empty
		/// and marked Optional.
		/// </summary>
		public Item() {
			Create();
		}
		#endregion
		#region Method
		/// <summary>
		/// Each element gets its tag and is marked Optional; DoWrite therefore emits it only once
		/// it holds a value, unless a caller changes Mandatory through the property.
		/// </summary>
		void Create() {
			// The upper 16 bits are the group (0x0008) and the lower 16 bits the element (0x0100);
			// ReadGroup0008 matches that lower part in decimal, as 256.
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080100u);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH((DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO((DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x0008010fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS((DicomTag)0x0008010bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT((DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI((DicomTag)0x0008010du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Adds a fresh item to outputSq and lets DoWrite fill it, so each call appends one more
		/// item instead of reusing an earlier one.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
			LorbeRio.Common.Lib.DataElement.Sequence chd = outputSq.AddItem();
			DoWrite(chd);
		}
		public string  Dump( string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Replaces every element field of the target with a Copy of this item's element, so later
		/// edits to either item do not reach the other; the target is returned so calls can be
		/// chained.
		/// </summary>
		public Item CopyTo(Item to) {
			to.m_CodeValue = (LorbeRio.Common.Lib.DataElement.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (LorbeRio.Common.Lib.DataElement.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (LorbeRio.Common.Lib.DataElement.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (LorbeRio.Common.Lib.DataElement.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (LorbeRio.Common.Lib.DataElement.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (LorbeRio.Common.Lib.DataElement.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (LorbeRio.Common.Lib.DataElement.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (LorbeRio.Common.Lib.DataElement.UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// Builds a new Item, which runs Create, and then overwrites all of its fields through
		/// CopyTo.
		/// </summary>
		public object  Copy()
		{
			return CopyTo(new Item());
		}
		/// <summary>
		/// Checks the elements in a fixed order and adds each one that qualifies to outputMsg; with
		/// the Optional default set in Create, an element with no values is left out.
		/// </summary>
		public void DoWrite( Sequence outputMsg)
		{
			// DontSend suppresses the element even when it holds values.
			if( m_CodeValue.Mandatory!=Mandatories.DontSend) {
				// ReqEmpty forces the element out even with zero values, so it is written present
				// but empty; any other setting needs at least one value.
				if( m_CodeValue.Mandatory==Mandatories.ReqEmpty || m_CodeValue.Count>0){
					// DupFlag.Replace is passed, so an element with the same tag already in outputMsg is replaced.
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace);
				}
			}
			if( m_CodingSchemeDesignator.Mandatory!=Mandatories.DontSend) {
				if( m_CodingSchemeDesignator.Mandatory==Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count>0){
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
				}
			}
			if( m_CodingSchemeVersion.Mandatory!=Mandatories.DontSend) {
				if( m_CodingSchemeVersion.Mandatory==Mandatories.ReqEmpty || m_CodingSchemeVersion.Count>0){
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace);
				}
			}
			if( m_CodeMeaning.Mandatory!=Mandatories.DontSend) {
				if( m_CodeMeaning.Mandatory==Mandatories.ReqEmpty || m_CodeMeaning.Count>0){
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace);
				}
			}
			if( m_ContextIdentifier.Mandatory!=Mandatories.DontSend) {
				if( m_ContextIdentifier.Mandatory==Mandatories.ReqEmpty || m_ContextIdentifier.Count>0){
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace);
				}
			}
			if( m_MappingResource.Mandatory!=Mandatories.DontSend) {
				if( m_MappingResource.Mandatory==Mandatories.ReqEmpty || m_MappingResource.Count>0){
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace);
				}
			}
			// The DT elements follow the same send rules as the string elements.
			if( m_ContextGroupVersion.Mandatory!=Mandatories.DontSend) {
				if( m_ContextGroupVersion.Mandatory==Mandatories.ReqEmpty || m_ContextGroupVersion.Count>0){
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace);
				}
			}
			if( m_ContextGroupExtensionFlag.Mandatory!=Mandatories.DontSend) {
				if( m_ContextGroupExtensionFlag.Mandatory==Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count>0){
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
				}
			}
			if( m_ContextGroupLocalVersion.Mandatory!=Mandatories.DontSend) {
				if( m_ContextGroupLocalVersion.Mandatory==Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count>0){
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
				}
			}
			// Last element checked; after this step outputMsg holds only the qualifying elements
			// from this item.
			if( m_ContextGroupExtensionCreatorUID.Mandatory!=Mandatories.DontSend) {
				if( m_ContextGroupExtensionCreatorUID.Mandatory==Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count>0){
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Replaces fields from elements of group 0008 only, and ignores any element whose number
		/// is not listed.
		/// </summary>
		private void ReadGroup0008(Group group) {
			foreach (DataElementBase element in group) {
				// The case labels are the decimal forms of the element parts of the tags in
				// Create, for example 271 = 0x010f and 269 = 0x010d.
				switch (element.Tag.Element) {
				// SetDataElement gets the field by ref along with the accepted element types, so
				// it can swap in the incoming element for the one made in Create.
				case 256: SetDataElement(ref m_CodeValue, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) }); break;
				case 258: SetDataElement(ref m_CodingSchemeDesignator, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) }); break;
				case 259: SetDataElement(ref m_CodingSchemeVersion, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.SH) }); break;
				case 260: SetDataElement(ref m_CodeMeaning, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.LO) }); break;
				case 271: SetDataElement(ref m_ContextIdentifier, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) }); break;
				// The cases do not follow numeric order, because 271 appears before 261; since
				// each case matches an exact number, reordering them changes nothing.
				case 261: SetDataElement(ref m_MappingResource, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) }); break;
				case 262: SetDataElement(ref m_ContextGroupVersion, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) }); break;
				case 267: SetDataElement(ref m_ContextGroupExtensionFlag, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.CS) }); break;
				case 263: SetDataElement(ref m_ContextGroupLocalVersion, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.DT) }); break;
				case 269: SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, new System.Type[] { typeof(LorbeRio.Common.Lib.DataElement.UI) }); break;
				default: break; }
			}
		}
		/// <summary>
		/// Reading updates only the fields for elements present in inputMsg; any field with no
		/// matching element keeps its earlier element and values.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber) {
				// Only group 8 is handled, and elements in other groups are skipped without error.
				case 8: ReadGroup0008(group); break;
				default: break; }
			}
		}
		/// <summary>
		/// Calls ValidateCount on each of the ten elements in turn, so the value-count rules are
		/// enforced by the element types and not by this class.
		/// </summary>
		public void Validate() {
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
	#endregion
}
