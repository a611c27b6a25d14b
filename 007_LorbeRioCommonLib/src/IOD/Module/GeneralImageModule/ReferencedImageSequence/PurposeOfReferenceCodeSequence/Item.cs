/*
 * Models one coded entry made of ten optional data elements from group 0x0008, each held as a
 * typed element object (SH, LO, CS, DT or UI) that the constructor creates with its tag. Callers
 * set or read values through the Set_ and GetFirst_ pairs, or change an element directly through
 * its property. Read fills the fields from a parsed Sequence by matching element numbers, and
 * Write or DoWrite put them back into an output sequence under the rules set by each element's
 * Mandatory value. Copy clones every element, and Validate has each one check its value count.
 */
using System;

using LorbeRio.Logger;



namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence.PurposeOfReferenceCodeSequence {
	using Global = LorbeRio.Common.Lib.DataElement;
	public class Item : ItemBase {
		#region Member declarations
		private Global.SH m_CodeValue;
		private Global.SH m_CodingSchemeDesignator;
		private Global.SH m_CodingSchemeVersion;
		private Global.LO m_CodeMeaning;
		private Global.CS m_ContextIdentifier;
		private Global.CS m_MappingResource;
		private Global.DT m_ContextGroupVersion;
		private Global.CS m_ContextGroupExtensionFlag;
		private Global.DT m_ContextGroupLocalVersion;
		private Global.UI m_ContextGroupExtensionCreatorUID;
		#endregion
		#region Accessors
		/// <summary>
		/// Returns the live element object, not a copy, so a caller can add values or change its
		/// Mandatory setting, and DoWrite will see the change.
		/// </summary>
		public Global.SH CodeValue { get { return m_CodeValue; } }
		/// <summary>
		/// Drops any existing values and then sets the count to one, so the element holds exactly
		/// one value afterwards; every other Set_ method follows the same three steps.
		/// </summary>
		public void Set_CodeValue(string value){
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Returns the first value, or the caller's default when the element is empty; the overload
		/// without a default throws ApplicationException instead. Each field has the same pair.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue){
			if(m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}
		public string GetFirst_CodeValue(){
			if(m_CodeValue.Count == 0) throw new ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		public Global.SH CodingSchemeDesignator { get { return m_CodingSchemeDesignator; } }
		public void Set_CodingSchemeDesignator(string value){
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		public string GetFirst_CodingSchemeDesignator(string defaultValue){
			if(m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}
		public string GetFirst_CodingSchemeDesignator(){
			if(m_CodingSchemeDesignator.Count == 0) throw new ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		public Global.SH CodingSchemeVersion { get { return m_CodingSchemeVersion; } }
		public void Set_CodingSchemeVersion(string value){
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		public string GetFirst_CodingSchemeVersion(string defaultValue){
			if(m_CodingSchemeVersion.Count == 0) return defaultValue;
			return m_CodingSchemeVersion[0];
		}
		public string GetFirst_CodingSchemeVersion(){
			if(m_CodingSchemeVersion.Count == 0) throw new ApplicationException("CodingSchemeVersion is empty");
			return m_CodingSchemeVersion[0];
		}

		public Global.LO CodeMeaning { get { return m_CodeMeaning; } }
		public void Set_CodeMeaning(string value){
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		public string GetFirst_CodeMeaning(string defaultValue){
			if(m_CodeMeaning.Count == 0) return defaultValue;
			return m_CodeMeaning[0];
		}
		public string GetFirst_CodeMeaning(){
			if(m_CodeMeaning.Count == 0) throw new ApplicationException("CodeMeaning is empty");
			return m_CodeMeaning[0];
		}

		public Global.CS ContextIdentifier { get { return m_ContextIdentifier; } }
		public void Set_ContextIdentifier(string value){
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		public string GetFirst_ContextIdentifier(string defaultValue){
			if(m_ContextIdentifier.Count == 0) return defaultValue;
			return m_ContextIdentifier[0];
		}
		public string GetFirst_ContextIdentifier(){
			if(m_ContextIdentifier.Count == 0) throw new ApplicationException("ContextIdentifier is empty");
			return m_ContextIdentifier[0];
		}

		public Global.CS MappingResource { get { return m_MappingResource; } }
		public void Set_MappingResource(string value){
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		public string GetFirst_MappingResource(string defaultValue){
			if(m_MappingResource.Count == 0) return defaultValue;
			return m_MappingResource[0];
		}
		public string GetFirst_MappingResource(){
			if(m_MappingResource.Count == 0) throw new ApplicationException("MappingResource is empty");
			return m_MappingResource[0];
		}

		public Global.DT ContextGroupVersion { get { return m_ContextGroupVersion; } }
		/// <summary>
		/// The two DT fields take and return DicomDateTime values instead of strings; apart from
		/// that they behave like the string fields.
		/// </summary>
		public void Set_ContextGroupVersion(Global.DicomDateTime value){
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		public Global.DicomDateTime GetFirst_ContextGroupVersion(Global.DicomDateTime defaultValue){
			if(m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}
		public Global.DicomDateTime GetFirst_ContextGroupVersion(){
			if(m_ContextGroupVersion.Count == 0) throw new ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		public Global.CS ContextGroupExtensionFlag { get { return m_ContextGroupExtensionFlag; } }
		public void Set_ContextGroupExtensionFlag(string value){
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue){
			if(m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
			return m_ContextGroupExtensionFlag[0];
		}
		public string GetFirst_ContextGroupExtensionFlag(){
			if(m_ContextGroupExtensionFlag.Count == 0) throw new ApplicationException("ContextGroupExtensionFlag is empty");
			return m_ContextGroupExtensionFlag[0];
		}

		public Global.DT ContextGroupLocalVersion { get { return m_ContextGroupLocalVersion; } }
		public void Set_ContextGroupLocalVersion(Global.DicomDateTime value){
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		public Global.DicomDateTime GetFirst_ContextGroupLocalVersion(Global.DicomDateTime defaultValue){
			if(m_ContextGroupLocalVersion.Count == 0) return defaultValue;
			return m_ContextGroupLocalVersion[0];
		}
		public Global.DicomDateTime GetFirst_ContextGroupLocalVersion(){
			if(m_ContextGroupLocalVersion.Count == 0) throw new ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}

		public Global.UI ContextGroupExtensionCreatorUID { get { return m_ContextGroupExtensionCreatorUID; } }
		public void Set_ContextGroupExtensionCreatorUID(string value){
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue){
			if(m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
			return m_ContextGroupExtensionCreatorUID[0];
		}
		public string GetFirst_ContextGroupExtensionCreatorUID(){
			if(m_ContextGroupExtensionCreatorUID.Count == 0) throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
			return m_ContextGroupExtensionCreatorUID[0];
		}
		#endregion
		/// <summary>
		/// Create has to run here because every accessor, writer and validator dereferences the
		/// element fields without a null check.
		/// </summary>
		public Item() {
			Create();
		}
		#region Writers
		private void Create(){
			// Each tag packs group and element into one number. For example, 524544 is 0x00080100,
			// which is group 0x0008 and element 0x0100, the same pair ReadGroup0008 maps back to
			// this field. All ten elements start as Optional, so by default DoWrite sends only the
			// ones that hold values.
			m_CodeValue = new Global.SH((Global.DicomTag)524544u);
			m_CodeValue.Mandatory = Global.Mandatories.Optional;
			m_CodingSchemeDesignator = new Global.SH((Global.DicomTag)524546u);
			m_CodingSchemeDesignator.Mandatory = Global.Mandatories.Optional;
			m_CodingSchemeVersion = new Global.SH((Global.DicomTag)524547u);
			m_CodingSchemeVersion.Mandatory = Global.Mandatories.Optional;
			m_CodeMeaning = new Global.LO((Global.DicomTag)524548u);
			m_CodeMeaning.Mandatory = Global.Mandatories.Optional;
			m_ContextIdentifier = new Global.CS((Global.DicomTag)524559u);
			m_ContextIdentifier.Mandatory = Global.Mandatories.Optional;
			m_MappingResource = new Global.CS((Global.DicomTag)524549u);
			m_MappingResource.Mandatory = Global.Mandatories.Optional;
			m_ContextGroupVersion = new Global.DT((Global.DicomTag)524550u);
			m_ContextGroupVersion.Mandatory = Global.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new Global.CS((Global.DicomTag)524555u);
			m_ContextGroupExtensionFlag.Mandatory = Global.Mandatories.Optional;
			m_ContextGroupLocalVersion = new Global.DT((Global.DicomTag)524551u);
			m_ContextGroupLocalVersion.Mandatory = Global.Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new Global.UI((Global.DicomTag)524557u);
			m_ContextGroupExtensionCreatorUID.Mandatory = Global.Mandatories.Optional;
		}
		#endregion
		#region Writers
		/// <summary>
		/// Entry point used by Collection.Write; DoWrite can also be called on its own to fill a
		/// message item that already exists.
		/// </summary>
		public void Write(Global.SQ outputSq) {
			// Each call adds a new item to the output SQ, so writing the same Item twice produces
			// two entries.
			Global.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		#endregion
		public string Dump(string margin) {
			return "Unimplemented";
		}
		#region Copy
		/// <summary>
		/// Gives the target fresh objects from each element's Copy, cast back to the field's type;
		/// the target's previous element objects are dropped rather than merged.
		/// </summary>
		public Item CopyTo(Item to) {
			to.m_CodeValue = (Global.SH)m_CodeValue.Copy();
			to.m_CodingSchemeDesignator = (Global.SH)m_CodingSchemeDesignator.Copy();
			to.m_CodingSchemeVersion = (Global.SH)m_CodingSchemeVersion.Copy();
			to.m_CodeMeaning = (Global.LO)m_CodeMeaning.Copy();
			to.m_ContextIdentifier = (Global.CS)m_ContextIdentifier.Copy();
			to.m_MappingResource = (Global.CS)m_MappingResource.Copy();
			to.m_ContextGroupVersion = (Global.DT)m_ContextGroupVersion.Copy();
			to.m_ContextGroupExtensionFlag = (Global.CS)m_ContextGroupExtensionFlag.Copy();
			to.m_ContextGroupLocalVersion = (Global.DT)m_ContextGroupLocalVersion.Copy();
			to.m_ContextGroupExtensionCreatorUID = (Global.UI)m_ContextGroupExtensionCreatorUID.Copy();
			return to;
		}
		/// <summary>
		/// Returns Object, so callers that need an Item must cast; Collection.CopyTo stores the
		/// result in its ArrayList without a cast.
		/// </summary>
		public Object Copy() {
			return CopyTo(new Item());
		}
		#endregion
		#region DoWrite
		/// <summary>
		/// The same rule applies to every field. DontSend skips the element, ReqEmpty writes it
		/// even with no values, and any other setting writes it only when it holds at least one
		/// value. For example, an Optional CodeValue with Count 0 is left out, while the same
		/// element set to ReqEmpty is written empty.
		/// </summary>
		public void DoWrite(Global.Sequence outputMsg) {	// Item
			// --- CodeValue ---
			if(m_CodeValue.Mandatory != Global.Mandatories.DontSend) {
				// The ReqEmpty test comes first in the condition, so an element with that setting
				// is sent even when its Count is 0.
				if( (m_CodeValue.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_CodeValue.Count > 0) ) {
					outputMsg.Add(m_CodeValue, Global.Sequence.DupFlag.Replace);
				}
			}
			// --- CodingSchemeDesignator ---
			if(m_CodingSchemeDesignator.Mandatory != Global.Mandatories.DontSend) {
				if( (m_CodingSchemeDesignator.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_CodingSchemeDesignator.Count > 0) ) {
					outputMsg.Add(m_CodingSchemeDesignator, Global.Sequence.DupFlag.Replace);
				}
			}
			// --- CodingSchemeVersion ---
			if(m_CodingSchemeVersion.Mandatory != Global.Mandatories.DontSend) {
				if( (m_CodingSchemeVersion.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_CodingSchemeVersion.Count > 0) ) {
					outputMsg.Add(m_CodingSchemeVersion, Global.Sequence.DupFlag.Replace);
				}
			}
			// --- CodeMeaning ---
			if(m_CodeMeaning.Mandatory != Global.Mandatories.DontSend) {
				if( (m_CodeMeaning.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_CodeMeaning.Count > 0) ) {
					outputMsg.Add(m_CodeMeaning, Global.Sequence.DupFlag.Replace);
				}
			}
			// --- ContextIdentifier ---
			if(m_ContextIdentifier.Mandatory != Global.Mandatories.DontSend) {
				if( (m_ContextIdentifier.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_ContextIdentifier.Count > 0) ) {
					outputMsg.Add(m_ContextIdentifier, Global.Sequence.DupFlag.Replace);
				}
			}
			// --- MappingResource ---
			if(m_MappingResource.Mandatory != Global.Mandatories.DontSend) {
				if( (m_MappingResource.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_MappingResource.Count > 0) ) {
					outputMsg.Add(m_MappingResource, Global.Sequence.DupFlag.Replace);
				}
			}
			// --- ContextGroupVersion ---
			if(m_ContextGroupVersion.Mandatory != Global.Mandatories.DontSend) {
				if( (m_ContextGroupVersion.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_ContextGroupVersion.Count > 0) ) {
					outputMsg.Add(m_ContextGroupVersion, Global.Sequence.DupFlag.Replace);
				}
			}
			// --- ContextGroupExtensionFlag ---
			if(m_ContextGroupExtensionFlag.Mandatory != Global.Mandatories.DontSend) {
				if( (m_ContextGroupExtensionFlag.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_ContextGroupExtensionFlag.Count > 0) ) {
					outputMsg.Add(m_ContextGroupExtensionFlag, Global.Sequence.DupFlag.Replace);
				}
			}
			// --- ContextGroupLocalVersion ---
			if(m_ContextGroupLocalVersion.Mandatory != Global.Mandatories.DontSend) {
				if( (m_ContextGroupLocalVersion.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_ContextGroupLocalVersion.Count > 0) ) {
					outputMsg.Add(m_ContextGroupLocalVersion, Global.Sequence.DupFlag.Replace);
				}
			}
			// --- ContextGroupExtensionCreatorUID ---
			if(m_ContextGroupExtensionCreatorUID.Mandatory != Global.Mandatories.DontSend) {
				if( (m_ContextGroupExtensionCreatorUID.Mandatory == Global.Mandatories.ReqEmpty)
					|| (m_ContextGroupExtensionCreatorUID.Count > 0) ) {
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Global.Sequence.DupFlag.Replace);
				}
			}
		}
		#endregion
		#region Readers
		/// <summary>
		/// Walks every element of the group and routes each known element number to its field;
		/// numbers not listed fall through the switch and are ignored.
		/// </summary>
		private void ReadGroup0008(Global.Group group) {
			foreach(Global.DataElementBase DataElement in group) {
				switch(DataElement.Tag.Element) {
					case 0x0100:
				{
					// A new one-entry type array is built for each match and lists the only
					// element class accepted for that field.
					System.Type[] types = {typeof (Global.SH)};
					// The field is passed by ref together with the accepted types, so the ItemBase
					// helper is able to assign a different element object to it.
					SetDataElement(ref m_CodeValue, DataElement, types);
					break;
				}
					case 0x0102:
				{
					System.Type[] types = {typeof (Global.SH)};
					SetDataElement(ref m_CodingSchemeDesignator, DataElement, types);
					break;
				}
					case 0x0103:
				{
					System.Type[] types = {typeof (Global.SH)};
					SetDataElement(ref m_CodingSchemeVersion, DataElement, types);
					break;
				}
					case 0x0104:
				{
					System.Type[] types = {typeof (Global.LO)};
					SetDataElement(ref m_CodeMeaning, DataElement, types);
					break;
				}
					case 0x010F:
				{
					System.Type[] types = {typeof (Global.CS)};
					SetDataElement(ref m_ContextIdentifier, DataElement, types);
					break;
				}
					case 0x0105:
				{
					System.Type[] types = {typeof (Global.CS)};
					SetDataElement(ref m_MappingResource, DataElement, types);
					break;
				}
					case 0x0106:
				{
					System.Type[] types = {typeof (Global.DT)};
					SetDataElement(ref m_ContextGroupVersion, DataElement, types);
					break;
				}
					case 0x010B:
				{
					System.Type[] types = {typeof (Global.CS)};
					SetDataElement(ref m_ContextGroupExtensionFlag, DataElement, types);
					break;
				}
					case 0x0107:
				{
					System.Type[] types = {typeof (Global.DT)};
					SetDataElement(ref m_ContextGroupLocalVersion, DataElement, types);
					break;
				}
					case 0x010D:
				{
					System.Type[] types = {typeof (Global.UI)};
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, DataElement, types);
					break;
				}
				}	// End switch(DataElement.Tag.Element){
			}	// End foreach(Global.DataElementBase DataElement in group){
		}
		/// <summary>
		/// Only group 0x0008 is read and all other groups are skipped. Fields whose elements are
		/// absent keep what they held before, which for a new Item is the empty element from
		/// Create.
		/// </summary>
		public void Read(Global.Sequence inputMsg) {	// Item
		    foreach(Global.Group group in inputMsg) {
				switch(group.GroupNumber) {
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}
		#endregion
		/// <summary>
		/// Checks each field's value count through its own ValidateCount, in declaration order;
		/// what happens on a bad count is decided inside that method.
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
	}
}
