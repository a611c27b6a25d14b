using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence {
	//========================================================
	public class Item : ItemBase {
		private LorbeRio.Common.Lib.DataElement.SH m_CodeValue;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeDesignator;
		private LorbeRio.Common.Lib.DataElement.SH m_CodingSchemeVersion;
		private LorbeRio.Common.Lib.DataElement.LO m_CodeMeaning;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextIdentifier;
		private LorbeRio.Common.Lib.DataElement.CS m_MappingResource;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupVersion;
		private LorbeRio.Common.Lib.DataElement.CS m_ContextGroupExtensionFlag;
		private LorbeRio.Common.Lib.DataElement.DT m_ContextGroupLocalVersion;
		private LorbeRio.Common.Lib.DataElement.UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// (0008,0100) VR=SH VM=1 CodeValue
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodeValue {
			get {
				return m_CodeValue;
			}
		}
		/// <summary>
		/// (0008,0100) VR=SH VM=1 CodeValue
		/// </summary>
		public void Set_CodeValue(string value) {
			// Clearing first drops any earlier values, so the element always ends with exactly one
			// value, even when it held several before.
			m_CodeValue.Empty();
			// Count must be raised to 1 before index 0 is assigned, because the element was just
			// emptied and holds no slot to write into.
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// Get first value of m_CodeValue
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			// An element that was never set or was read empty has Count 0; the caller's default is
			// returned then, rather than an exception.
			if (m_CodeValue.Count == 0) {
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// Get first value of m_CodeValue.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public string GetFirst_CodeValue() {
			// This overload suits callers that treat a missing value as an error; use the
			// defaulting overload when absence is normal.
			if (m_CodeValue.Count == 0) {
				throw new System.ApplicationException("CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// (0008,0102) VR=SH VM=1 CodingSchemeDesignator
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeDesignator {
			get {
				return m_CodingSchemeDesignator;
			}
		}
		/// <summary>
		/// (0008,0102) VR=SH VM=1 CodingSchemeDesignator
		/// </summary>
		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// Get first value of m_CodingSchemeDesignator
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// Get first value of m_CodingSchemeDesignator.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public string GetFirst_CodingSchemeDesignator() {
			if (m_CodingSchemeDesignator.Count == 0) {
				throw new System.ApplicationException("CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// (0008,0103) VR=SH VM=1 CodingSchemeVersion
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH CodingSchemeVersion {
			get {
				return m_CodingSchemeVersion;
			}
		}
		/// <summary>
		/// (0008,0103) VR=SH VM=1 CodingSchemeVersion
		/// </summary>
		public void Set_CodingSchemeVersion(string value) {
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count = 1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// Get first value of m_CodingSchemeVersion
		/// </summary>
		public string GetFirst_CodingSchemeVersion(string defaultValue) {
			if (m_CodingSchemeVersion.Count == 0) {
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// Get first value of m_CodingSchemeVersion.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public string GetFirst_CodingSchemeVersion() {
			if (m_CodingSchemeVersion.Count == 0) {
				throw new System.ApplicationException("CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// (0008,0104) VR=LO VM=1 CodeMeaning
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.LO CodeMeaning {
			get {
				return m_CodeMeaning;
			}
		}
		/// <summary>
		/// (0008,0104) VR=LO VM=1 CodeMeaning
		/// </summary>
		public void Set_CodeMeaning(string value) {
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count = 1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// Get first value of m_CodeMeaning
		/// </summary>
		public string GetFirst_CodeMeaning(string defaultValue) {
			if (m_CodeMeaning.Count == 0) {
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// Get first value of m_CodeMeaning.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public string GetFirst_CodeMeaning() {
			if (m_CodeMeaning.Count == 0) {
				throw new System.ApplicationException("CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// (0008,010F) VR=CS VM=1 ContextIdentifier
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextIdentifier {
			get {
				return m_ContextIdentifier;
			}
		}
		/// <summary>
		/// (0008,010F) VR=CS VM=1 ContextIdentifier
		/// </summary>
		public void Set_ContextIdentifier(string value) {
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count = 1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// Get first value of m_ContextIdentifier
		/// </summary>
		public string GetFirst_ContextIdentifier(string defaultValue) {
			if (m_ContextIdentifier.Count == 0) {
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// Get first value of m_ContextIdentifier.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public string GetFirst_ContextIdentifier() {
			if (m_ContextIdentifier.Count == 0) {
				throw new System.ApplicationException("ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// (0008,0105) VR=CS VM=1 MappingResource
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS MappingResource {
			get {
				return m_MappingResource;
			}
		}
		/// <summary>
		/// (0008,0105) VR=CS VM=1 MappingResource
		/// </summary>
		public void Set_MappingResource(string value) {
			m_MappingResource.Empty();
			m_MappingResource.Count = 1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// Get first value of m_MappingResource
		/// </summary>
		public string GetFirst_MappingResource(string defaultValue) {
			if (m_MappingResource.Count == 0) {
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		/// <summary>
		/// Get first value of m_MappingResource.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public string GetFirst_MappingResource() {
			if (m_MappingResource.Count == 0) {
				throw new System.ApplicationException("MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		/// <summary>
		/// (0008,0106) VR=DT VM=1 ContextGroupVersion
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupVersion {
			get {
				return m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// (0008,0106) VR=DT VM=1 ContextGroupVersion
		/// </summary>
		public void Set_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
			// The date-time setters follow the same empty, size and assign order as the string
			// setters, but store a DicomDateTime rather than text.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// Get first value of m_ContextGroupVersion
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
			// A missing version yields the caller's default unchanged, which may be null if the
			// caller passes null.
			if (m_ContextGroupVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// Get first value of m_ContextGroupVersion.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// (0008,010B) VR=CS VM=1 ContextGroupExtensionFlag
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.CS ContextGroupExtensionFlag {
			get {
				return m_ContextGroupExtensionFlag;
			}
		}
		/// <summary>
		/// (0008,010B) VR=CS VM=1 ContextGroupExtensionFlag
		/// </summary>
		public void Set_ContextGroupExtensionFlag(string value) {
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count = 1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// Get first value of m_ContextGroupExtensionFlag
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
			if (m_ContextGroupExtensionFlag.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// Get first value of m_ContextGroupExtensionFlag.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag() {
			if (m_ContextGroupExtensionFlag.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// (0008,0107) VR=DT VM=1 ContextGroupLocalVersion
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DT ContextGroupLocalVersion {
			get {
				return m_ContextGroupLocalVersion;
			}
		}
		/// <summary>
		/// (0008,0107) VR=DT VM=1 ContextGroupLocalVersion
		/// </summary>
		public void Set_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime value) {
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count = 1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// Get first value of m_ContextGroupLocalVersion
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue) {
			if (m_ContextGroupLocalVersion.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// Get first value of m_ContextGroupLocalVersion.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0) {
				throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// (0008,010D) VR=UI VM=1 ContextGroupExtensionCreatorUID
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ContextGroupExtensionCreatorUID {
			get {
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		/// <summary>
		/// (0008,010D) VR=UI VM=1 ContextGroupExtensionCreatorUID
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID(string value) {
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count = 1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// Get first value of m_ContextGroupExtensionCreatorUID
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Get first value of m_ContextGroupExtensionCreatorUID.
		/// <para>Throws an System.ApplicationException if the VR is empty.</para>
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID() {
			if (m_ContextGroupExtensionCreatorUID.Count == 0) {
				throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// Constructor for the Item class.
		/// </summary>
		public
		Item() {
			// Every element is built here, so the getters and setters never see a null field on a
			// new item.
			Create();
		}
		/// <summary>
		/// Create and initialize the data elements
		/// </summary>
		private
		void Create() {
			// Create and initialize the data elements
			m_CodeValue = new LorbeRio.Common.Lib.DataElement.SH(((UInt32)(0x00080100)));
			// All ten elements start as Optional, so DoWrite emits an element only once it holds a
			// value, unless Mandatory is changed afterwards.
			m_CodeValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeDesignator = new LorbeRio.Common.Lib.DataElement.SH(((UInt32)(0x00080102)));
			m_CodingSchemeDesignator.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodingSchemeVersion = new LorbeRio.Common.Lib.DataElement.SH(((UInt32)(0x00080103)));
			m_CodingSchemeVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_CodeMeaning = new LorbeRio.Common.Lib.DataElement.LO(((UInt32)(0x00080104)));
			m_CodeMeaning.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextIdentifier = new LorbeRio.Common.Lib.DataElement.CS(((UInt32)(0x0008010F)));
			m_ContextIdentifier.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_MappingResource = new LorbeRio.Common.Lib.DataElement.CS(((UInt32)(0x00080105)));
			m_MappingResource.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupVersion = new LorbeRio.Common.Lib.DataElement.DT(((UInt32)(0x00080106)));
			m_ContextGroupVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupExtensionFlag = new LorbeRio.Common.Lib.DataElement.CS(((UInt32)(0x0008010B)));
			m_ContextGroupExtensionFlag.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ContextGroupLocalVersion = new LorbeRio.Common.Lib.DataElement.DT(((UInt32)(0x00080107)));
			m_ContextGroupLocalVersion.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			// The tags passed here must match the case labels in ReadGroup0008; any tag changed in
			// one place and not the other is silently skipped on read.
			m_ContextGroupExtensionCreatorUID = new LorbeRio.Common.Lib.DataElement.UI(((UInt32)(0x0008010D)));
			m_ContextGroupExtensionCreatorUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}
		/// <summary>
		/// Write this sequence item to outputSq. The number of attributes
		///	written depends on the Type 
		/// </summary>
		public
		void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
			// Each call appends a new item to outputSq, so writing the same item twice yields two
			// sequence items.
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}
		/// <summary>
		/// Dump the item to a string.
		/// </summary>
		/// <param name="margin">Margin that precedes each line, used for indentation</param>
		/// <returns>Dump string</returns>
		public
		string Dump(string margin) {
			return "Unimplemented";
		}
		/// <summary>
		/// Copy the object to the location specified by to
		/// </summary>
		/// <param name="to">location to copy to</param>
		/// <returns>pointer to object copied</returns>
		public
		Item CopyTo(Item to) {
			// Each element is copied rather than shared, so later edits to the copy leave this
			// item untouched, provided the element's Copy makes an independent object.
			to.m_CodeValue = ((LorbeRio.Common.Lib.DataElement.SH)(m_CodeValue.Copy()));
			to.m_CodingSchemeDesignator = ((LorbeRio.Common.Lib.DataElement.SH)(m_CodingSchemeDesignator.Copy()));
			to.m_CodingSchemeVersion = ((LorbeRio.Common.Lib.DataElement.SH)(m_CodingSchemeVersion.Copy()));
			to.m_CodeMeaning = ((LorbeRio.Common.Lib.DataElement.LO)(m_CodeMeaning.Copy()));
			to.m_ContextIdentifier = ((LorbeRio.Common.Lib.DataElement.CS)(m_ContextIdentifier.Copy()));
			to.m_MappingResource = ((LorbeRio.Common.Lib.DataElement.CS)(m_MappingResource.Copy()));
			to.m_ContextGroupVersion = ((LorbeRio.Common.Lib.DataElement.DT)(m_ContextGroupVersion.Copy()));
			to.m_ContextGroupExtensionFlag = ((LorbeRio.Common.Lib.DataElement.CS)(m_ContextGroupExtensionFlag.Copy()));
			to.m_ContextGroupLocalVersion = ((LorbeRio.Common.Lib.DataElement.DT)(m_ContextGroupLocalVersion.Copy()));
			to.m_ContextGroupExtensionCreatorUID = ((LorbeRio.Common.Lib.DataElement.UI)(m_ContextGroupExtensionCreatorUID.Copy()));
			// The target is returned so the call can be chained, as Copy does with a new item.
			return to;
		}
		/// <summary>
		/// Create a copy of this item.
		/// </summary>
		public
		object Copy() {
			// The result is typed as object, so callers must cast it back to Item.
			return CopyTo(new Item());
		}
		/// <summary>
		/// Write the data elements of this item to outputMsg
		/// </summary>
		/// <param name="outputMsg">message to write to</param>
		public
		void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
			// DontSend suppresses the element entirely, whatever it holds.
			if (m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				// ReqEmpty writes the element even with no values, so it appears present but
				// empty; otherwise an empty element is left out. With Optional and Count 0,
				// nothing is written.
				if ((m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeValue.Count > 0)) {
					// Replace means a same-tag element already in outputMsg is overwritten rather
					// than duplicated.
					outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if ((m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0)) {
					outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if ((m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0)) {
					outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if ((m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0)) {
					outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if ((m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0)) {
					outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if ((m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_MappingResource.Count > 0)) {
					outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if ((m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0)) {
					outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if ((m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0)) {
					outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if ((m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0)) {
					outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
			if (m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0)) {
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Read group 0008 from inputMsg
		/// </summary>
		private
		void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group) {
			// Only the element number is switched on; the caller has already restricted this to
			// group 0008, so 0x0100 here means tag (0008,0100).
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group) {
				switch (de.Tag.Element) {
					case 0x0100: {
												// The allowed VR list is handed to SetDataElement,
												// which decides what happens when the incoming
												// element has a different VR.
												Type[] VRs = { typeof(SH) };
												SetDataElement(ref m_CodeValue, de, VRs); }
												break;
					case 0x0102: {
												Type[] VRs = { typeof(SH) };
												SetDataElement(ref m_CodingSchemeDesignator, de, VRs); }
												break;
					case 0x0103: {
												Type[] VRs = { typeof(SH) };
												SetDataElement(ref m_CodingSchemeVersion, de, VRs); }
												break;
					case 0x0104: {
												Type[] VRs = { typeof(LO) };
												SetDataElement(ref m_CodeMeaning, de, VRs); }
												break;
					case 0x010F: {
												Type[] VRs = { typeof(CS) };
												SetDataElement(ref m_ContextIdentifier, de, VRs); }
												break;
					case 0x0105: {
												Type[] VRs = { typeof(CS) };
												SetDataElement(ref m_MappingResource, de, VRs); }
												break;
					case 0x0106: {
												Type[] VRs = { typeof(DT) };
												SetDataElement(ref m_ContextGroupVersion, de, VRs); }
												break;
					case 0x010B: {
												Type[] VRs = { typeof(CS) };
												SetDataElement(ref m_ContextGroupExtensionFlag, de, VRs); }
												break;
					case 0x0107: {
												Type[] VRs = { typeof(DT) };
												SetDataElement(ref m_ContextGroupLocalVersion, de, VRs); }
												break;
					case 0x010D: {
												Type[] VRs = { typeof(UI) };
												SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, VRs); }
												// Elements of group 0008 not listed here are ignored
												// and leave the matching field as it was.
												break;
				} // switch element
			} // for [each data element]
		}
		/// <summary>
		/// Read this item from the specified message
		/// </summary>
		public
		void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg) {
			// Groups other than 0008 are skipped, so anything outside this item's ten elements is
			// dropped on read.
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg) {
				switch (group.GroupNumber) {
					// Read does not clear existing values first; fields whose tags are absent from
					// inputMsg keep what they held.
					case 0x0008: ReadGroup0008(group); break;
				} // switch group
			} // for [each group]
		}
		/// <summary>
		/// Validate this item (go over the value in each datum to ensure that
		/// 1) It has the correct number of elements
		/// 2) Each element is of the right type
		/// </summary>
		public
		void Validate() {
			// Only the value count is checked here; each element's ValidateCount decides what it
			// does on a wrong count.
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
    } // end class Item
}
