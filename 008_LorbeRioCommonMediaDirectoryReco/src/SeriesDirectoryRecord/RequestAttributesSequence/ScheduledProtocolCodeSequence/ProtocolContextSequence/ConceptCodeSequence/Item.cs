#pragma warning disable 1591
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptCodeSequence
{
	using LorbeRio.Common.Lib;
	using LorbeRio.Common.Lib.IOD.Module;
	using LorbeRio.Common.Lib.DataElement;

	//
	// Item of ConceptCodeSequence
	//
	// TAG NAME VR VM Function Conditional
	// (0008,0100) Code Value SH 1 M
	// (0008,0102) Coding Scheme Designator SH 1 M
	// (0008,0103) Coding Scheme Version SH 1 M
	// (0008,0104) Code Meaning LO 1 M
	// (0008,010F) Context Identifier CS 1 M
	// (0008,0105) Mapping Resource CS 1 M
	// (0008,0106) Context Group Version DT 1 M
	// (0008,010B) Context Group Extension Flag CS 1 M
	// (0008,0107) Context Group Local Version DT 1 M
	// (0008,010D) Context Group Extension Creator UID UI 1 M
	//
	public class Item : ItemBase
	{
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

		//
		// CodeValue (0008,0100)
		//
		/// <summary>
		/// Get Code Value (0008,0100)
		/// The VM within the sequence item shall have a value of 1.
		/// </summary>
		public SH CodeValue
		{
			get {
				return m_CodeValue;
			}
		}

		/// <summary>
		/// Set Value to Code Value (0008,0100)
		/// </summary>
		/// <param name="value">Value of Code Value</param>
		public void Set_CodeValue(string value) {
			// Empty followed by Count = 1 leaves exactly one slot, so any earlier values are
			// dropped. The element always ends up with VM 1, whatever it held before. A null value
			// is stored as given.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Get First value of Code Value (0008,0100)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Code Value (0008,0100)</returns>
		public string GetFirst_CodeValue(string defaultValue) {
			// When there are no values, defaultValue is returned and nothing throws. Any values
			// after the first are ignored.
			if (m_CodeValue.Count == 0) {
				return defaultValue;
			}
			else {
				return m_CodeValue[0];
			}
		}

		/// <summary>
		/// Get First value of Code Value (0008,0100)
		/// </summary>
		/// <returns>Value of Code Value (0008,0100)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public string GetFirst_CodeValue() {
			// This overload throws ApplicationException when the element has no values. Use the
			// defaultValue overload where an absent element is allowed.
			if (m_CodeValue.Count == 0) {
				throw new System.ApplicationException("CodeValue is empty");
			}
			else {
				return m_CodeValue[0];
			}
		}
		//
		// CodingSchemeDesignator (0008,0102)
		//
		/// <summary>
		/// Get Coding Scheme Designator (0008,0102)
		/// The VM within the sequence item shall have a value of 1.
		/// </summary>
		public SH CodingSchemeDesignator
		{
			get {
				return m_CodingSchemeDesignator;
			}
		}

		/// <summary>
		/// Set Value to Coding Scheme Designator (0008,0102)
		/// </summary>
		/// <param name="value">Value of Coding Scheme Designator</param>
		public void Set_CodingSchemeDesignator(string value) {
			// Clearing with Empty comes before setting Count, so the one value written below
			// always lands in slot 0 of a list that holds only one value.
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Get First value of Coding Scheme Designator (0008,0102)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Coding Scheme Designator (0008,0102)</returns>
		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			// Only the first value is returned, and the list is left unchanged. An element with no
			// values falls back to defaultValue.
			if (m_CodingSchemeDesignator.Count == 0) {
				return defaultValue;
			}
			else {
				return m_CodingSchemeDesignator[0];
			}
		}

		/// <summary>
		/// Get First value of Coding Scheme Designator (0008,0102)
		/// </summary>
		/// <returns>Value of Coding Scheme Designator (0008,0102)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public string GetFirst_CodingSchemeDesignator() {
			if (m_CodingSchemeDesignator.Count == 0) {
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			else {
				return m_CodingSchemeDesignator[0];
			}
		}
		//
		// CodingSchemeVersion (0008,0103)
		//
		/// <summary>
		/// Get Coding Scheme Version (0008,0103)
		/// The VM within the sequence item shall have a value of 1.
		/// </summary>
		public SH CodingSchemeVersion
		{
			get {
				return m_CodingSchemeVersion;
			}
		}

		/// <summary>
		/// Set Value to Coding Scheme Version (0008,0103)
		/// </summary>
		/// <param name="value">Value of Coding Scheme Version</param>
		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}

		/// <summary>
		/// Get First value of Coding Scheme Version (0008,0103)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Coding Scheme Version (0008,0103)</returns>
		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0) {
				return defaultValue;
			}
			else {
				return m_CodingSchemeVersion[0];
			}
		}

		/// <summary>
		/// Get First value of Coding Scheme Version (0008,0103)
		/// </summary>
		/// <returns>Value of Coding Scheme Version (0008,0103)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public string GetFirst_CodingSchemeVersion() {
			if (m_CodingSchemeVersion.Count == 0) {
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			else {
				return m_CodingSchemeVersion[0];
			}
		}
		//
		// CodeMeaning (0008,0104)
		//
		/// <summary>
		/// Get Code Meaning (0008,0104)
		/// The VM within the sequence item shall have a value of 1.
		/// </summary>
		public LO CodeMeaning
		{
			get {
				return m_CodeMeaning;
			}
		}

		/// <summary>
		/// Set Value to Code Meaning (0008,0104)
		/// </summary>
		/// <param name="value">Value of Code Meaning</param>
		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}

		/// <summary>
		/// Get First value of Code Meaning (0008,0104)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Code Meaning (0008,0104)</returns>
		public string GetFirst_CodeMeaning(string defaultValue) {
			if (m_CodeMeaning.Count == 0) {
				return defaultValue;
			}
			else {
				return m_CodeMeaning[0];
			}
		}

		/// <summary>
		/// Get First value of Code Meaning (0008,0104)
		/// </summary>
		/// <returns>Value of Code Meaning (0008,0104)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public string GetFirst_CodeMeaning() {
			if (m_CodeMeaning.Count == 0) {
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			else {
				return m_CodeMeaning[0];
			}
		}
		//
		// ContextIdentifier (0008,010F)
		//
		/// <summary>
		/// Get Context Identifier (0008,010F)
		/// Baseline CID Context Idenifier.
		/// </summary>
		public CS ContextIdentifier
		{
			get {
				return m_ContextIdentifier;
			}
		}

		/// <summary>
		/// Set Value to Context Identifier (0008,010F)
		/// </summary>
		/// <param name="value">Value of Context Identifier</param>
		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}

		/// <summary>
		/// Get First value of Context Identifier (0008,010F)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Context Identifier (0008,010F)</returns>
		public string GetFirst_ContextIdentifier(string defaultValue) {
			if (m_ContextIdentifier.Count == 0) {
				return defaultValue;
			}
			else {
				return m_ContextIdentifier[0];
			}
		}

		/// <summary>
		/// Get First value of Context Identifier (0008,010F)
		/// </summary>
		/// <returns>Value of Context Identifier (0008,010F)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public string GetFirst_ContextIdentifier() {
			if (m_ContextIdentifier.Count == 0) {
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			else {
				return m_ContextIdentifier[0];
			}
		}
		//
		// MappingResource (0008,0105)
		//
		/// <summary>
		/// Get Mapping Resource (0008,0105)
		/// The identifier of an externally defined Context Group.
		/// </summary>
		public CS MappingResource
		{
			get {
				return m_MappingResource;
			}
		}

		/// <summary>
		/// Set Value to Mapping Resource (0008,0105)
		/// </summary>
		/// <param name="value">Value of Mapping Resource</param>
		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}

		/// <summary>
		/// Get First value of Mapping Resource (0008,0105)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Mapping Resource (0008,0105)</returns>
		public string GetFirst_MappingResource(string defaultValue) {
			if (m_MappingResource.Count == 0) {
				return defaultValue;
			}
			else {
				return m_MappingResource[0];
			}
		}

		/// <summary>
		/// Get First value of Mapping Resource (0008,0105)
		/// </summary>
		/// <returns>Value of Mapping Resource (0008,0105)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public string GetFirst_MappingResource() {
			if (m_MappingResource.Count == 0) {
				throw new System.ApplicationException("MappingResource is empty");
			}
			else {
				return m_MappingResource[0];
			}
		}
		//
		// ContextGroupVersion (0008,0106)
		//
		/// <summary>
		/// Get Context Group Version (0008,0106)
		/// </summary>
		public DT ContextGroupVersion
		{
			get {
				return m_ContextGroupVersion;
			}
		}

		/// <summary>
		/// Set Value to Context Group Version (0008,0106)
		/// </summary>
		/// <param name="value">Value of Context Group Version</param>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			// This setter takes a DicomDateTime rather than a string, as DT elements require. It
			// follows the same reset-to-one-value rule as the string setters.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// Get First value of Context Group Version (0008,0106)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Context Group Version (0008,0106)</returns>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
		{
			// Returns defaultValue unchanged when Count is zero. This holds even for a value just
			// read from input, if that element had no values.
			if (m_ContextGroupVersion.Count == 0) {
				return defaultValue;
			}
			else {
				return m_ContextGroupVersion[0];
			}
		}

		/// <summary>
		/// Get First value of Context Group Version (0008,0106)
		/// </summary>
		/// <returns>Value of Context Group Version (0008,0106)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public DicomDateTime GetFirst_ContextGroupVersion() {
			// Throws ApplicationException when no value was set or read for this element.
			if (m_ContextGroupVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			else {
				return m_ContextGroupVersion[0];
			}
		}
		//
		// ContextGroupExtensionFlag (0008,010B)
		//
		/// <summary>
		/// Get Context Group Extension Flag (0008,010B)
		/// See C.7.5.5.1.1 for an explanation of the use of this Data Element.
		/// </summary>
		public CS ContextGroupExtensionFlag
		{
			get {
				return m_ContextGroupExtensionFlag;
			}
		}

		/// <summary>
		/// Set Value to Context Group Extension Flag (0008,010B)
		/// </summary>
		/// <param name="value">Value of Context Group Extension Flag</param>
		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}

		/// <summary>
		/// Get First value of Context Group Extension Flag (0008,010B)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Context Group Extension Flag (0008,010B)</returns>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0) {
				return defaultValue;
			}
			else {
				return m_ContextGroupExtensionFlag[0];
			}
		}

		/// <summary>
		/// Get First value of Context Group Extension Flag (0008,010B)
		/// </summary>
		/// <returns>Value of Context Group Extension Flag (0008,010B)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public string GetFirst_ContextGroupExtensionFlag() {
			if (m_ContextGroupExtensionFlag.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			else {
				return m_ContextGroupExtensionFlag[0];
			}
		}
		//
		// ContextGroupLocalVersion (0008,0107)
		//
		/// <summary>
		/// Get Context Group Local Version (0008,0107)
		/// </summary>
		public DT ContextGroupLocalVersion
		{
			get {
				return m_ContextGroupLocalVersion;
			}
		}

		/// <summary>
		/// Set Value to Context Group Local Version (0008,0107)
		/// </summary>
		/// <param name="value">Value of Context Group Local Version</param>
		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			// Works like Set_ContextGroupVersion: earlier values are cleared and exactly one
			// DicomDateTime is stored.
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}

		/// <summary>
		/// Get First value of Context Group Local Version (0008,0107)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Context Group Local Version (0008,0107)</returns>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
		{
			if (m_ContextGroupLocalVersion.Count == 0) {
				return defaultValue;
			}
			else {
				return m_ContextGroupLocalVersion[0];
			}
		}

		/// <summary>
		/// Get First value of Context Group Local Version (0008,0107)
		/// </summary>
		/// <returns>Value of Context Group Local Version (0008,0107)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			else {
				return m_ContextGroupLocalVersion[0];
			}
		}
		//
		// ContextGroupExtensionCreatorUID (0008,010D)
		//
		/// <summary>
		/// Get Context Group Extension Creator UID (0008,010D)
		/// </summary>
		public UI ContextGroupExtensionCreatorUID
		{
			get {
				return m_ContextGroupExtensionCreatorUID;
			}
		}

		/// <summary>
		/// Set Value to Context Group Extension Creator UID (0008,010D)
		/// </summary>
		/// <param name="value">Value of Context Group Extension Creator UID</param>
		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}

		/// <summary>
		/// Get First value of Context Group Extension Creator UID (0008,010D)
		/// </summary>
		/// <param name="defaultValue">Default value</param>
		/// <returns>Value of Context Group Extension Creator UID (0008,010D)</returns>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				return defaultValue;
			}
			else {
				return m_ContextGroupExtensionCreatorUID[0];
			}
		}

		/// <summary>
		/// Get First value of Context Group Extension Creator UID (0008,010D)
		/// </summary>
		/// <returns>Value of Context Group Extension Creator UID (0008,010D)</returns>
		/// <exception cref="System.ApplicationException">No value is exist</exception>
		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			else {
				return m_ContextGroupExtensionCreatorUID[0];
			}
		}
		/// <summary>
		/// Initialize Data Element used in Item of ConceptCodeSequence
		// 
		/// TAG NAME VR VM Function Conditional
		/// (0008,0100) Code Value SH 1 M
		/// (0008,0102) Coding Scheme Designator SH 1 M
		/// (0008,0103) Coding Scheme Version SH 1 M
		/// (0008,0104) Code Meaning LO 1 M
		/// (0008,010F) Context Identifier CS 1 M
		/// (0008,0105) Mapping Resource CS 1 M
		/// (0008,0106) Context Group Version DT 1 M
		/// (0008,010B) Context Group Extension Flag CS 1 M
		/// (0008,0107) Context Group Local Version DT 1 M
		/// (0008,010D) Context Group Extension Creator UID UI 1 M
		// 
		/// Any class derived from Item class shall use this method like
		//  <code>
		//     class TTT : Item
		//     {
		//       TTT() : base() {}
		//     }
		//  </code> 
		/// </summary>
		public Item() {
			// Create must run before any accessor is used. Every getter and setter dereferences
			// its field with no null check.
			Create();
		}

		private void Create()
		{
			//
			// Data Elements for Group 0008 (Identifying Information) 
			//

			// (0008,0100) Code Value SH 1 M
			m_CodeValue = new SH(DicomTag.CodeValue);
			// Every element here is flagged C, not M, although the table above lists M. So DoWrite
			// writes an element only when it holds at least one value. If you change this flag to
			// M, the element is written even when empty, and U stops it from being written at all.
			m_CodeValue.Mandatory = Mandatories.Optional;

			// (0008,0102) Coding Scheme Designator SH 1 M
			m_CodingSchemeDesignator = new SH(DicomTag.CodingSchemeDesignator);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

			// (0008,0103) Coding Scheme Version SH 1 M
			m_CodingSchemeVersion = new SH(DicomTag.CodingSchemeVersion);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

			// (0008,0104) Code Meaning LO 1 M
			m_CodeMeaning = new LO(DicomTag.CodeMeaning);
			m_CodeMeaning.Mandatory = Mandatories.Optional;

			// (0008,010F) Context Identifier CS 1 M
			m_ContextIdentifier = new CS(DicomTag.ContextIdentifier);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;

			// (0008,0105) Mapping Resource CS 1 M
			m_MappingResource = new CS(DicomTag.MappingResource);
			m_MappingResource.Mandatory = Mandatories.Optional;

			// (0008,0106) Context Group Version DT 1 M
			m_ContextGroupVersion = new DT(DicomTag.ContextGroupVersion);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;

			// (0008,010B) Context Group Extension Flag CS 1 M
			m_ContextGroupExtensionFlag = new CS(DicomTag.ContextGroupExtensionFlag);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

			// (0008,0107) Context Group Local Version DT 1 M
			m_ContextGroupLocalVersion = new DT(DicomTag.ContextGroupLocalVersion);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

			// (0008,010D) Context Group Extension Creator UID UI 1 M
			m_ContextGroupExtensionCreatorUID = new UI(DicomTag.ContextGroupExtensionCreatorUID);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		/// <summary>
		/// Write (output) Data Elements in Item of ConceptCodeSequence
		/// A sequence item is created into Sequence object
		/// </summary>
		/// <param name="outputSq">A Sequence object to be written</param>
		public void Write(SQ outputSq)
		{
			// Each call adds a new item to outputSq. Writing the same Item twice therefore gives
			// two sequence items, not one overwritten item.
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		/// <summary>
		/// Get all values in Item of ConceptCodeSequence
		/// </summary>
		/// <param name="margin">margin</param>
		/// <returns>Dumped message</returns>
		public string Dump(string margin) {
			// This always returns the same fixed text. The margin argument and the field values
			// are never used.
			string outStr = "Unimplemented";
			return outStr;
		}

		/// <summary>
		/// Copy all Data Elemetns to new Item
		/// </summary>
		/// <param name="to">A copied destination of Item</param>
		/// <returns>A new Item as a copied destination</returns>
		public Item CopyTo(Item to) {
			// CodeValue (0008,0100)
			to.m_CodeValue = (SH)m_CodeValue.Copy();

			// CodingSchemeDesignator (0008,0102)
			to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();

			// CodingSchemeVersion (0008,0103)
			to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();

			// CodeMeaning (0008,0104)
			to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();

			// ContextIdentifier (0008,010F)
			to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();

			// MappingResource (0008,0105)
			to.m_MappingResource = (CS)m_MappingResource.Copy();

			// ContextGroupVersion (0008,0106)
			to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();

			// ContextGroupExtensionFlag (0008,010B)
			to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();

			// ContextGroupLocalVersion (0008,0107)
			to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();

			// ContextGroupExtensionCreatorUID (0008,010D)
			to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();
			// The return value is the same object as the argument, so calls can be chained. The
			// fields of the destination are replaced, not merged.
			return (to);
		}

		/// <summary>
		/// Copy all Data Elemetns to new Item
		/// </summary>
		/// <returns>A new Item as a copied destination</returns>
		public object Copy() {
			// A fresh Item runs Create first, so every field exists. CopyTo then replaces every
			// field with a copy made by the element's own Copy method.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Write (output) Data Elements in Item of ConceptCodeSequence
		/// </summary>
		/// <param name="outputMsg">A Sequence object to be set for each Data Element</param>
		public void DoWrite(Sequence outputMsg) {
			// An element is written in three cases. A flag of U is never written. A flag of M is
			// always written, even with zero values. Any other flag, such as the C set in Create,
			// is written only when Count is above zero. For example, an item where only
			// Set_CodeValue("X") was called writes just (0008,0100).
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if (m_CodeValue.Mandatory == Mandatories.ReqEmpty ||
					m_CodeValue.Count > 0)
				{
					// DupFlag.Replace replaces an element with the same tag already in
					// outputMsg, so calling DoWrite twice on the same Sequence does not add the
					// element a second time.
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.CodeValue
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty ||
					m_CodingSchemeDesignator.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.CodingSchemeDesignator
				}
			}
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty ||
					m_CodingSchemeVersion.Count > 0)
				{
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.CodingSchemeVersion
				}
			}
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty ||
					m_CodeMeaning.Count > 0)
				{
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.CodeMeaning
				}
			}
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty ||
					m_ContextIdentifier.Count > 0)
				{
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.ContextIdentifier
				}
			}
			if (m_MappingResource.Mandatory != Mandatories.DontSend) {
				if (m_MappingResource.Mandatory == Mandatories.ReqEmpty ||
					m_MappingResource.Count > 0)
				{
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.MappingResource
				}
			}
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.ContextGroupVersion
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupExtensionFlag.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.ContextGroupExtensionFlag
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupLocalVersion.Count > 0)
				{
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.ContextGroupLocalVersion
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty ||
					m_ContextGroupExtensionCreatorUID.Count > 0)
				{
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);  // Write ConceptCodeSequence.ContextGroupExtensionCreatorUID
				}
			}
		}
		// Group 0008
		private void ReadGroup0008(Group group) {
			// Group0008(Identifying Information)
			foreach (DataElementBase de in group) {
				// Only the element number is matched here, which is correct only because Read
				// passes in group 0008 alone. Elements with other numbers in the group are skipped
				// without error. If a tag appears more than once, the one read last wins.
				switch (de.Tag.Element) {
					case 0x0100:  // Code Value
						// SetDataElement takes the field by ref, so it may replace the object
						// created in Create. Any SH reference a caller got earlier from CodeValue
						// may then no longer be the one this item holds.
						SetDataElement(ref m_CodeValue, de, typeof(SH));
						break;
					case 0x0102:  // Coding Scheme Designator
						SetDataElement(ref m_CodingSchemeDesignator, de, typeof(SH));
						break;
					case 0x0103:  // Coding Scheme Version
						SetDataElement(ref m_CodingSchemeVersion, de, typeof(SH));
						break;
					case 0x0104:  // Code Meaning
						SetDataElement(ref m_CodeMeaning, de, typeof(LO));
						break;
					case 0x010f:  // Context Identifier
						SetDataElement(ref m_ContextIdentifier, de, typeof(CS));
						break;
					case 0x0105:  // Mapping Resource
						SetDataElement(ref m_MappingResource, de, typeof(CS));
						break;
					case 0x0106:  // Context Group Version
						SetDataElement(ref m_ContextGroupVersion, de, typeof(DT));
						break;
					case 0x010b:  // Context Group Extension Flag
						SetDataElement(ref m_ContextGroupExtensionFlag, de, typeof(CS));
						break;
					case 0x0107:  // Context Group Local Version
						SetDataElement(ref m_ContextGroupLocalVersion, de, typeof(DT));
						break;
					case 0x010d:  // Context Group Extension Creator UID
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, typeof(UI));
						break;
				} // endswitch
			} // endforeach
		}
		/// <summary>
		/// Read (input) Data Elements in Item of ConceptCodeSequence
		/// </summary>
		/// <param name="inputMsg">A Sequence object to be get for each Data Element</param>
		public void Read(Sequence inputMsg) {
			
			// Groups other than 0008 are ignored, so Read never fails on data it does not know.
			// Fields that are missing from inputMsg keep their current values and are not cleared,
			// so reading into a used item can leave stale data behind.
			foreach (Group grp in inputMsg) {
				switch (grp.GroupNumber) {
					case 0x0008: // Group 0008
						ReadGroup0008(grp);
						break;
				} // endswitch
			}
		}

		/// <summary>
		/// Validtae attributes of Item
		/// The VM within a Sequence Item won't be checked
		/// omitted data result is filled with zero or containing 0 items
		/// </summary>
		public void Validate() {
			// Check Data Element Count 
			m_CodeValue.ValidateCount();
			// Each element checks its own value count, and nothing more is checked across
			// elements. Whatever ValidateCount reports for one element does not stop the following
			// calls only if it does not throw.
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
	}// endclass
}// endnamespace
