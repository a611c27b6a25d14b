/*
 * Holds the attributes of one coded-concept sequence item as ten typed data elements, each bound
 * to a group 0x0008 DICOM tag when Create runs in the constructor. Read walks the groups of an
 * incoming Sequence and hands group 0x0008 to ReadGroup0008, which switches on the element number
 * and swaps the matching field through SetDataElement. Write asks an SQ for a new item and fills
 * it through DoWrite, which emits each element according to its Mandatory setting and its value
 * count. The Collection class above creates, copies, validates and serializes these items, and its
 * indexer casts the objects it stores back to Item.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence{
	/// <summary>
	/// Every attribute follows one pattern: a private element field, a getter that exposes the
	/// element itself (so callers can change its Mandatory), a single-value setter, and two
	/// GetFirst_ readers that differ only in how they treat an empty element.
	/// </summary>
	public class Item : ItemBase {
		// Type 1
		private SH m_CodeValue;
		public SH CodeValue{
			get{ return m_CodeValue; }
		}

		/// <summary>
		/// The element is emptied first and then sized to one slot, so any earlier values are
		/// dropped. For example, if an element read from input held two values, Set_CodeValue("X")
		/// leaves only "X" at index 0.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();

			m_CodeValue.Count = 1;

			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns the caller's fallback when the element has no values, so optional attributes can
		/// be read without a try block. Only index 0 is ever returned, even when the element holds
		/// several values.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if( m_CodeValue.Count == 0 ) {
				return defaultValue;
			}

			return m_CodeValue[0];
		}

		/// <summary>
		/// Throws an ApplicationException naming the attribute when it has no values. Use this
		/// overload where the caller cannot proceed without the value.
		/// </summary>
		public string GetFirst_CodeValue() {
			if( m_CodeValue.Count == 0 ) {
				throw new ApplicationException( "CodeValue is empty" );
			}

			return m_CodeValue[0];
		}

		

		// Type 1
		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator{
			get{ return m_CodingSchemeDesignator; }
		}

		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();

			m_CodingSchemeDesignator.Count = 1;

			m_CodingSchemeDesignator[0] = value;
		}

		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if( m_CodingSchemeDesignator.Count == 0 ) {
				return defaultValue;
			}

			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator() {
			if( m_CodingSchemeDesignator.Count == 0 ) {
				throw new ApplicationException( "CodingSchemeDesignator is empty" );
			}

			return m_CodingSchemeDesignator[0];
		}

		

		// Type 2
		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion{
			get{ return m_CodingSchemeVersion; }
		}

		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();

			m_CodingSchemeVersion.Count = 1;

			m_CodingSchemeVersion[0] = value;
		}

		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if( m_CodingSchemeVersion.Count == 0 ) {
				return defaultValue;
			}

			return m_CodingSchemeVersion[0];
		}

		public string GetFirst_CodingSchemeVersion() {
			if( m_CodingSchemeVersion.Count == 0 ) {
				throw new ApplicationException( "CodingSchemeVersion is empty" );
			}

			return m_CodingSchemeVersion[0];
		}

		

		// Type 1
		private LO m_CodeMeaning;
		public LO CodeMeaning{
			get{ return m_CodeMeaning; }
		}

		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();

			m_CodeMeaning.Count = 1;

			m_CodeMeaning[0] = value;
		}

		public string GetFirst_CodeMeaning(string defaultValue) {
			if( m_CodeMeaning.Count == 0 ) {
				return defaultValue;
			}

			return m_CodeMeaning[0];
		}

		public string GetFirst_CodeMeaning() {
			if( m_CodeMeaning.Count == 0 ) {
				throw new ApplicationException( "CodeMeaning is empty" );
			}

			return m_CodeMeaning[0];
		}

		

		// Type 1C
		private CS m_ContextIdentifier;
		public CS ContextIdentifier{
			get{ return m_ContextIdentifier; }
		}

		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();

			m_ContextIdentifier.Count = 1;

			m_ContextIdentifier[0] = value;
		}

		public string GetFirst_ContextIdentifier(string defaultValue) {
			if( m_ContextIdentifier.Count == 0 ) {
				return defaultValue;
			}

			return m_ContextIdentifier[0];
		}

		public string GetFirst_ContextIdentifier() {
			if( m_ContextIdentifier.Count == 0 ) {
				throw new ApplicationException( "ContextIdentifier is empty" );
			}

			return m_ContextIdentifier[0];
		}

		

		// Type 1C
		private CS m_MappingResource;
		public CS MappingResource{
			get{ return m_MappingResource; }
		}

		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();

			m_MappingResource.Count = 1;

			m_MappingResource[0] = value;
		}

		public string GetFirst_MappingResource(string defaultValue) {
			if( m_MappingResource.Count == 0 ) {
				return defaultValue;
			}

			return m_MappingResource[0];
		}

		public string GetFirst_MappingResource() {
			if( m_MappingResource.Count == 0 ) {
				throw new ApplicationException( "MappingResource is empty" );
			}

			return m_MappingResource[0];
		}

		

		// Type 1C
		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion{
			get{ return m_ContextGroupVersion; }
		}

		/// <summary>
		/// The two DT attributes take and return DicomDateTime rather than string. Otherwise they
		/// follow the same empty, resize and assign steps as the string setters.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();

			m_ContextGroupVersion.Count = 1;

			m_ContextGroupVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if( m_ContextGroupVersion.Count == 0 ) {
				return defaultValue;
			}

			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion() {
			if( m_ContextGroupVersion.Count == 0 ) {
				throw new ApplicationException( "ContextGroupVersion is empty" );
			}

			return m_ContextGroupVersion[0];
		}

		

		// Type 1C
		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag{
			get{ return m_ContextGroupExtensionFlag; }
		}

		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();

			m_ContextGroupExtensionFlag.Count = 1;

			m_ContextGroupExtensionFlag[0] = value;
		}

		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if( m_ContextGroupExtensionFlag.Count == 0 ) {
				return defaultValue;
			}

			return m_ContextGroupExtensionFlag[0];
		}

		public string GetFirst_ContextGroupExtensionFlag() {
			if( m_ContextGroupExtensionFlag.Count == 0 ) {
				throw new ApplicationException( "ContextGroupExtensionFlag is empty" );
			}

			return m_ContextGroupExtensionFlag[0];
		}

		

		// Type 1C
		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion{
			get{ return m_ContextGroupLocalVersion; }
		}

		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();

			m_ContextGroupLocalVersion.Count = 1;

			m_ContextGroupLocalVersion[0] = value;
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
			if( m_ContextGroupLocalVersion.Count == 0 ) {
				return defaultValue;
			}

			return m_ContextGroupLocalVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if( m_ContextGroupLocalVersion.Count == 0 ) {
				throw new ApplicationException( "ContextGroupLocalVersion is empty" );
			}

			return m_ContextGroupLocalVersion[0];
		}

		

		// Type 1C
		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID{
			get{ return m_ContextGroupExtensionCreatorUID; }
		}

		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();

			m_ContextGroupExtensionCreatorUID.Count = 1;

			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if( m_ContextGroupExtensionCreatorUID.Count == 0 ) {
				return defaultValue;
			}

			return m_ContextGroupExtensionCreatorUID[0];
		}

		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if( m_ContextGroupExtensionCreatorUID.Count == 0 ) {
				throw new ApplicationException( "ContextGroupExtensionCreatorUID is empty" );
			}

			return m_ContextGroupExtensionCreatorUID[0];
		}

		

		//
		// Default constructor.
		//
		public Item() : base() {
			// Create has to run here, because every element field is null until it does. Every
			// getter, setter, Validate and DoWrite dereferences these fields without checking for
			// null.
			Create();
		}

		/// <summary>
		/// The tag given to each element here is the tag DoWrite emits, and its element number is
		/// the one ReadGroup0008 matches. All ten elements start as Optional, so by default an
		/// element is written only once it holds a value. A caller can switch an element to
		/// ReqEmpty or DontSend through its getter to change that.
		/// </summary>
		private void Create() {
			//
			// Type 1
			//
			m_CodeValue = new SH(new DicomTag(0x0008, 0x0100));
			m_CodeValue.Mandatory = Mandatories.Optional;

			//
			// Type 1
			//
			m_CodingSchemeDesignator = new SH(new DicomTag(0x0008, 0x0102));
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			//
			// Type 2
			//
			m_CodingSchemeVersion = new SH(new DicomTag(0x0008, 0x0103));
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			//
			// Type 1
			//
			m_CodeMeaning = new LO(new DicomTag(0x0008, 0x0104));
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			//
			// Type 1C
			//
			m_ContextIdentifier = new CS(new DicomTag(0x0008, 0x010F));
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			//
			// Type 1C
			//
			m_MappingResource = new CS(new DicomTag(0x0008, 0x0105));
			m_MappingResource.Mandatory = Mandatories.Optional;

			//
			// Type 1C
			//
			m_ContextGroupVersion = new DT(new DicomTag(0x0008, 0x0106));
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			//
			// Type 1C
			//
			m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008, 0x010B));
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			//
			// Type 1C
			//
			m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008, 0x0107));
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			//
			// Type 1C
			//
			m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008, 0x010D));
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		/// <summary>
		/// Each call obtains a fresh item from the SQ through AddItem and fills it with DoWrite.
		/// Collection.Write calls this once per stored Item, so the order of items in the SQ
		/// follows the order of the collection.
		/// </summary>
		public void Write(SQ outputSq) {
			//
			// Write attributes per Part 5 Annex A.1.1 Data Set Structure
			//
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin) {
			return "Unimplemented";
		}

		/// <summary>
		/// Makes a deep copy of the data.
		/// </summary>
		/// <param name="to">Object to copy data to</param>
		public Item CopyTo(Item to){
			// Every field of the target is overwritten, not merged. Any values the target already
			// held are discarded in favour of copies made from this item's elements.
			to.m_CodeValue = (SH)(m_CodeValue.Copy());
			to.m_CodingSchemeDesignator = (SH)(m_CodingSchemeDesignator.Copy());
			to.m_CodingSchemeVersion = (SH)(m_CodingSchemeVersion.Copy());
			to.m_CodeMeaning = (LO)(m_CodeMeaning.Copy());
			to.m_ContextIdentifier = (CS)(m_ContextIdentifier.Copy());
			to.m_MappingResource = (CS)(m_MappingResource.Copy());
			to.m_ContextGroupVersion = (DT)(m_ContextGroupVersion.Copy());
			to.m_ContextGroupExtensionFlag = (CS)(m_ContextGroupExtensionFlag.Copy());
			to.m_ContextGroupLocalVersion = (DT)(m_ContextGroupLocalVersion.Copy());
			to.m_ContextGroupExtensionCreatorUID = (UI)(m_ContextGroupExtensionCreatorUID.Copy());
			return (to);
		}

		/// <summary>
		/// The return type is object. Collection.CopyTo adds the result to its ArrayList as it is,
		/// and the Collection indexer casts it back to Item on read.
		/// </summary>
		public object Copy(){
			return( this.CopyTo( new Item() ) );
		}

		/// <summary>
		/// Each attribute goes through the same two checks. DontSend is never written. ReqEmpty is
		/// written even when it has zero values. Any other setting is written only when Count &gt;
		/// 0. For example, CodingSchemeVersion under its default Optional setting with no value is
		/// left out, but after its Mandatory is set to ReqEmpty it is added as an empty element.
		/// </summary>
		public void DoWrite(Sequence outputMsg){
			//
			// Add attributes to the group
			//
			if( m_CodeValue.Mandatory != Mandatories.DontSend ){
				if( m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0 ){
					outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
				}
			}
			if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend ){
				if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0 ){
					outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
				}
			}
			if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend ){
				if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0 ){
					outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
				}
			}
			if( m_CodeMeaning.Mandatory != Mandatories.DontSend ){
				if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0 ){
					outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextIdentifier.Mandatory != Mandatories.DontSend ){
				if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0 ){
					outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
				}
			}
			if( m_MappingResource.Mandatory != Mandatories.DontSend ){
				if( m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0 ){
					outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend ){
				if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0 ){
					outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend ){
				if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0 ){
					outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend ){
				if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0 ){
					outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
				}
			}
			if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend ){
				if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0 ){
					outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
				}
			}
		}

		/// <summary>
		/// Elements are matched by element number only, because the caller has already selected
		/// group 0x0008. Element numbers the switch does not list are skipped without error. Each
		/// call passes the field by ref, together with the one element type that is accepted, so
		/// the field itself can be replaced by the incoming element.
		/// </summary>
		private void ReadGroup0008(Group group) {
			foreach( DataElementBase de in group ) {
				switch( de.Tag.Element ) {
				//
				// Type 1
				//
				case (0x0100):
					SetDataElement( ref m_CodeValue, de, new Type[] { typeof(SH) } );
					break;
				//
				// Type 1
				//
				case (0x0102):
					SetDataElement( ref m_CodingSchemeDesignator, de, new Type[] { typeof(SH) } );
					break;
				//
				// Type 2
				//
				case (0x0103):
					SetDataElement( ref m_CodingSchemeVersion, de, new Type[] { typeof(SH) } );
					break;
				//
				// Type 1
				//
				case (0x0104):
					SetDataElement( ref m_CodeMeaning, de, new Type[] { typeof(LO) } );
					break;
				//
				// Type 1C
				//
				case (0x010F):
					SetDataElement( ref m_ContextIdentifier, de, new Type[] { typeof(CS) } );
					break;
				//
				// Type 1C
				//
				case (0x0105):
					SetDataElement( ref m_MappingResource, de, new Type[] { typeof(CS) } );
					break;
				//
				// Type 1C
				//
				case (0x0106):
					SetDataElement( ref m_ContextGroupVersion, de, new Type[] { typeof(DT) } );
					break;
				//
				// Type 1C
				//
				case (0x010B):
					SetDataElement( ref m_ContextGroupExtensionFlag, de, new Type[] { typeof(CS) } );
					break;
				//
				// Type 1C
				//
				case (0x0107):
					SetDataElement( ref m_ContextGroupLocalVersion, de, new Type[] { typeof(DT) } );
					break;
				//
				// Type 1C
				//
				case (0x010D):
					SetDataElement( ref m_ContextGroupExtensionCreatorUID, de, new Type[] { typeof(UI) } );
					break;
				}
			}
		}

		/// <summary>
		/// Read does not reset any fields first. An attribute that is missing from the input keeps
		/// whatever value it had before, so reading into an Item that already holds values merges
		/// the two rather than replacing them.
		/// </summary>
		public void Read(Sequence inputMsg) {
			//
			// Process each group in the message
			//
			foreach( Group group in inputMsg ) {
				// Only group 0x0008 carries attributes for this item; every other group number
				// falls to the empty default case and is ignored.
				switch( group.GroupNumber ) {
				case 0x0008:
					ReadGroup0008( group );
					break;
				default:
					break;
				}
			}
		}

		/// <summary>
		/// Validation only checks the value count of each element through ValidateCount; no
		/// cross-attribute conditions are checked here. Collection.Validate calls this once for
		/// every item it holds.
		/// </summary>
		public void Validate() {
			//
			// Validate all contained data elements
			//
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
