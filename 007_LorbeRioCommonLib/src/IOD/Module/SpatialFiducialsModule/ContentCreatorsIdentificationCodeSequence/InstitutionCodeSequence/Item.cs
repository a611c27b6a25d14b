using System;
using LorbeRio.Common.Lib.DataElement;




namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence {
	/// <summary>
	/// Summary description for InstitutionCodeSequenceItem.
	/// </summary>
	public class Item : ItemBase {

		#region InstitutionCodeSequence Member Variables
		/// <summary>
		/// Every field is built in Create with its tag and Optional mandatory, so none is ever null
		/// after construction. The trailing number is only a label; the Mandatory value actually
		/// set is what DoWrite checks.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;	// 1C
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;	// 1C
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;	// 1C
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;	// 1
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;	// 3
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;	// 1
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;	// 1
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;	// 1C
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;	// 1C
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;	// 1C
		#endregion

		#region InstitutionCodeSequence Properties
		/// <summary>
		/// Gets the SH CodeValue.
		/// </summary>
		/// <value>
		/// The SH CodeValue.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue {
			get { return m_CodeValue; }
		}
		/// <summary>
		/// Sets the SH CodeValue.
		/// </summary>
		/// <value>
		/// The SH CodeValue.
		/// </value>
		public void Set_CodeValue(string value) {
			// Empty and then Count = 1 leaves exactly one value, so an element holding several
			// values is cut down to this one. The same pattern is used by every setter below.
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Gets the first CodeValue.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			// This overload is for callers that accept a missing value; the overload without a
			// default throws ApplicationException instead when the element has no values.
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		/// <summary>
		/// Gets the first CodeValue.
		/// </summary>
		public string GetFirst_CodeValue() {
			// An element that is present but has zero values also takes this path, so callers
			// cannot tell absent from empty here.
			if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
		/// <summary>
		/// Gets the SH CodingSchemeDesignator.
		/// </summary>
		/// <value>
		/// The SH CodingSchemeDesignator.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator {
			get { return m_CodingSchemeDesignator; }
		}
		/// <summary>
		/// Sets the SH CodingSchemeDesignator.
		/// </summary>
		/// <value>
		/// The SH CodingSchemeDesignator.
		/// </value>
		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Gets the first CodingSchemeDesignator.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Gets the first CodingSchemeDesignator.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator() {
			if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Gets the SH CodingSchemeVersion.
		/// </summary>
		/// <value>
		/// The SH CodingSchemeVersion.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion {
			get { return m_CodingSchemeVersion; }
		}
		/// <summary>
		/// Sets the SH CodingSchemeVersion.
		/// </summary>
		/// <value>
		/// The SH CodingSchemeVersion.
		/// </value>
		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Gets the first CodingSchemeVersion.
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Gets the first CodingSchemeVersion.
		/// </summary>
		public string GetFirst_CodingSchemeVersion() {
			if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Gets the LO CodeMeaning.
		/// </summary>
		/// <value>
		/// The LO CodeMeaning.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning {
			get { return m_CodeMeaning; }
		}
		/// <summary>
		/// Sets the LO CodeMeaning.
		/// </summary>
		/// <value>
		/// The LO CodeMeaning.
		/// </value>
		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Gets the first CodeMeaning.
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue) {
			if (m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Gets the first CodeMeaning.
		/// </summary>
		public string GetFirst_CodeMeaning() {
			if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Gets the CS ContextIdentifier.
		/// </summary>
		/// <value>
		/// The CS ContextIdentifier.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier {
			get { return m_ContextIdentifier; }
		}
		/// <summary>
		/// Sets the CS ContextIdentifier.
		/// </summary>
		/// <value>
		/// The CS ContextIdentifier.
		/// </value>
		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Gets the first ContextIdentifier.
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue) {
			if (m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Gets the first ContextIdentifier.
		/// </summary>
		public string GetFirst_ContextIdentifier() {
			if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Gets the CS MappingResource.
		/// </summary>
		/// <value>
		/// The CS MappingResource.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.CS MappingResource {
			get { return m_MappingResource; }
		}
		/// <summary>
		/// Sets the CS MappingResource.
		/// </summary>
		/// <value>
		/// The CS MappingResource.
		/// </value>
		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// Gets the first MappingResource.
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue) {
			if (m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		/// <summary>
		/// Gets the first MappingResource.
		/// </summary>
		public string GetFirst_MappingResource() {
			if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}
		/// <summary>
		/// Gets the DT ContextGroupVersion.
		/// </summary>
		/// <value>
		/// The DT ContextGroupVersion.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion {
			get { return m_ContextGroupVersion; }
		}
		/// <summary>
		/// Sets the DT ContextGroupVersion.
		/// </summary>
		/// <value>
		/// The DT ContextGroupVersion.
		/// </value>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			// The DT setters take a DicomDateTime instead of a string, so the value is stored
			// through the element's typed indexer.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Gets the first ContextGroupVersion.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Gets the first ContextGroupVersion.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Gets the CS ContextGroupExtensionFlag.
		/// </summary>
		/// <value>
		/// The CS ContextGroupExtensionFlag.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag {
			get { return m_ContextGroupExtensionFlag; }
		}
		/// <summary>
		/// Sets the CS ContextGroupExtensionFlag.
		/// </summary>
		/// <value>
		/// The CS ContextGroupExtensionFlag.
		/// </value>
		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Gets the first ContextGroupExtensionFlag.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Gets the first ContextGroupExtensionFlag.
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag() {
			if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Gets the DT ContextGroupLocalVersion.
		/// </summary>
		/// <value>
		/// The DT ContextGroupLocalVersion.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion {
			get { return m_ContextGroupLocalVersion; }
		}
		/// <summary>
		/// Sets the DT ContextGroupLocalVersion.
		/// </summary>
		/// <value>
		/// The DT ContextGroupLocalVersion.
		/// </value>
		public void Set_ContextGroupLocalVersion(DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Gets the first ContextGroupLocalVersion.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Gets the first ContextGroupLocalVersion.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Gets the UI ContextGroupExtensionCreatorUID.
		/// </summary>
		/// <value>
		/// The UI ContextGroupExtensionCreatorUID.
		/// </value>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID {
			get { return m_ContextGroupExtensionCreatorUID; }
		}
		/// <summary>
		/// Sets the UI ContextGroupExtensionCreatorUID.
		/// </summary>
		/// <value>
		/// The UI ContextGroupExtensionCreatorUID.
		/// </value>
		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Gets the first ContextGroupExtensionCreatorUID.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Gets the first ContextGroupExtensionCreatorUID.
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion

		#region InstitutionCodeSequence Constructors
		/// <summary>
		/// Initializes a new instance of the Item class.
		/// </summary>
		public Item() {
			// Construction must allocate every element, because the getters, setters, DoWrite and
			// Validate all dereference the fields without null checks.
			Create();
		}
		private void Create() {
			// Each element is bound to its tag in group 0008. ReadGroup0008 switches on the same
			// element numbers, so a tag changed here must also be changed there.
			m_CodeValue = new SH((DicomTag)0x00080100);
			// Optional means DoWrite sends the element only when it holds at least one value.
			// Setting ReqEmpty makes it be written even when empty, and DontSend suppresses it
			// entirely.
			m_CodeValue.Mandatory = Mandatories.Optional;	// 0008,0100
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;	// 0008,0102
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;	// 0008,0103
			m_CodeMeaning = new LO((DicomTag)0x00080104);
			m_CodeMeaning.Mandatory = Mandatories.Optional;	// 0008,0104
			// Tag order here does not follow the numbers (010F comes before 0105). DoWrite adds in
			// this field order, so the order in the output depends on how Sequence.Add arranges
			// elements.
			m_ContextIdentifier = new CS((DicomTag)0x0008010F);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;	// 0008,010F
			m_MappingResource = new CS((DicomTag)0x00080105);
			m_MappingResource.Mandatory = Mandatories.Optional;	// 0008,0105
			m_ContextGroupVersion = new DT((DicomTag)0x00080106);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;	// 0008,0106
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010B);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;	// 0008,010B
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;	// 0008,0107
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010D);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;	// 0008,010D
		}
		#endregion 

		#region InstitutionCodeSequence Methods
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
			// Each call appends a new item to the SQ, so writing the same Item twice produces two
			// items instead of overwriting one.
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		public string Dump(string margin) {
			// This returns a fixed string; the collection's Dump relies on it for each item's
			// text.
			return "Unimplemented";
		}
		/// <summary>
		/// Copies the fields of the current object to the specified 
		/// InstitutionCodeSequence object.
		/// </summary>
		public Item CopyTo(Item to) {
			// Each element is copied and then assigned, so the target stops sharing element
			// objects with the source. Whatever the target held before is discarded, including its
			// Mandatory settings, which are replaced by those carried on the copies.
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
		/// Create a copy of the current object.
		/// </summary>
		/// <returns>
		/// A InstitutionCodeSequence object containing a copy of 
		/// the current object.
		/// </returns>
		public object Copy() {
			// Copy returns object, so callers such as the collection's CopyTo get an untyped value
			// back.
			return CopyTo(new Item());
		}
	
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
			// Rule per element: DontSend is never written. ReqEmpty is always written, even with
			// zero values. Any other setting is written only when Count > 0. Replace overwrites an
			// element with the same tag already in outputMsg.
			if (m_CodeValue.Mandatory != Mandatories.DontSend)
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if (m_MappingResource.Mandatory != Mandatories.DontSend)
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
		}
		#endregion

		#region Read, Validate, Remove
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group) 
		{
			ushort element;

			// Elements whose numbers are not listed below are skipped silently, so unknown tags in
			// group 0008 are dropped on read.
			foreach (DataElementBase dataElement in group) {
   element = dataElement.Tag.Element;
   switch (element) {
   case 0x0100:	//  CodeValue
        // The Type array lists the element classes accepted for this field. SetDataElement is
        // passed the field by ref, so the field's object may be replaced by the element read in.
        SetDataElement(ref m_CodeValue, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)} );
        break;

   case 0x0102:	//  CodingSchemeDesignator
        SetDataElement(ref m_CodingSchemeDesignator, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)} );
        break;

   case 0x0103:	//  CodingSchemeVersion
        SetDataElement(ref m_CodingSchemeVersion, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)} );
        break;

   case 0x0104:	//  CodeMeaning
        SetDataElement(ref m_CodeMeaning, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.LO)} );
        break;

   case 0x010F:	//  ContextIdentifier
        SetDataElement(ref m_ContextIdentifier, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)} );
        break;

   case 0x0105:	//  MappingResource
        SetDataElement(ref m_MappingResource, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)} );
        break;

   case 0x0106:	//  ContextGroupVersion
        SetDataElement(ref m_ContextGroupVersion, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.DT)} );
        break;

   case 0x010B:	//  ContextGroupExtensionFlag
        SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.CS)} );
        break;

   case 0x0107:	//  ContextGroupLocalVersion
        SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.DT)} );
        break;

   case 0x010D:	//  ContextGroupExtensionCreatorUID
        SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)} );
        break;

   }
			}
		}

		public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg) {
			ushort groupNumber;
			LorbeRio.Common.Lib.DataElement.Group group;

			// Only group 0008 is handled; elements of any other group in the item are ignored.
			// Read never clears fields, so values already present stay unless the input supplies
			// that tag.
			foreach (Group g in inputMsg) {
			 group = g;
			 groupNumber = group.GroupNumber;
			 switch (groupNumber) {
			 case 0x0008: ReadGroup0008(group); break; 

			 }
			}
		}

		public void Validate() {
			// Only the value counts are checked; the order here has no effect on the result, and
			// any exception from a field stops the fields after it from being checked.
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
