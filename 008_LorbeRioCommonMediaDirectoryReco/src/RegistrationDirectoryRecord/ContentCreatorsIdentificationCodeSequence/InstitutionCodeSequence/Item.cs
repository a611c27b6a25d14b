/*
 * Holds one item of a coded-entry sequence as ten group-0008 data elements, each an attribute
 * object carrying its tag, a list of values and a Mandatory send rule. The constructor builds
 * every element through Create. Callers then fill elements with the Set_ methods or Read, and
 * query them with the GetFirst_ methods. Write appends a new item to an SQ element and fills it
 * through DoWrite, which decides per element whether it is emitted. Read hands group 0008 of an
 * incoming Sequence to ReadGroup0008, which routes each element by its element number into the
 * matching field. CopyTo and Copy duplicate the fields element by element, and Validate runs each
 * element's count check.
 */
using System;
using System.Text.RegularExpressions;

namespace LorbeRio.Common.Media.DirectoryRecords.RegistrationDirectoryRecord.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence {
	using LorbeRio.Common;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD.Module;

	/// <summary>
	/// Every field below is assigned only in Create, so an Item must come through the constructor
	/// before any accessor, Write or Validate touches the fields.
	/// </summary>
	public class Item : ItemBase {
		// (0008,0100) Code Value
		private SH m_CodeValue;
		/// <summary>
		/// Exposes the attribute object itself rather than a string, so callers can reach its
		/// count, its Mandatory rule and any values after the first.
		/// </summary>
		public SH CodeValue {
			get {
				return m_CodeValue;
			}
		}
		/// <summary>
		/// Clears the element, sizes it to one slot and stores the value at index 0, so earlier
		/// values are dropped. For example, an element holding two codes ends up holding only the
		/// new one. The count of one also makes DoWrite emit the element under the Optional rule
		/// set in Create.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}

		/// <summary>
		/// Returns only the first value; later values of a multi-valued element are ignored. On an
		/// empty element, e.g. Count 0, the caller's defaultValue comes back unchanged instead of
		/// an exception.
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>
		/// Use this overload when the value must be present: an empty element throws
		/// ApplicationException naming the attribute rather than returning a default.
		/// </summary>
		public string GetFirst_CodeValue() {
			if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}

		// (0008,0102) Coding Scheme Designator
		private SH m_CodingSchemeDesignator;
		public SH CodingSchemeDesignator {
			get {
				return m_CodingSchemeDesignator;
			}
		}
		/// <summary>
		/// Same replace-with-one-value pattern as Set_CodeValue, applied to the SH coding scheme
		/// designator.
		/// </summary>
		public void Set_CodingSchemeDesignator(string value) {
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count = 1;
			m_CodingSchemeDesignator[0] = value;
		}

		/// <summary>
		/// Falls back to defaultValue only when the element has no values; a present but blank
		/// string is still returned as is.
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(string defaultValue) {
			if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
			return m_CodingSchemeDesignator[0];
		}

		public string GetFirst_CodingSchemeDesignator() {
			if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
			return m_CodingSchemeDesignator[0];
		}

		// (0008,0103) Coding Scheme Version
		private SH m_CodingSchemeVersion;
		public SH CodingSchemeVersion {
			get {
				return m_CodingSchemeVersion;
			}
		}
		/// <summary>
		/// Same single-value replacement as the other SH setters; any previous versions are
		/// discarded.
		/// </summary>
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

		// (0008,0104) Code Meaning
		private LO m_CodeMeaning;
		public LO CodeMeaning {
			get {
				return m_CodeMeaning;
			}
		}
		/// <summary>
		/// Code Meaning is held as LO rather than SH, but it is set and read in the same way as the
		/// SH elements.
		/// </summary>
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

		// (0008,010f) Context Identifier
		private CS m_ContextIdentifier;
		public CS ContextIdentifier {
			get {
				return m_ContextIdentifier;
			}
		}
		/// <summary>
		/// Context Identifier is a CS element; the setter stores the string as given and does no
		/// checking here.
		/// </summary>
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

		// (0008,0105) Mapping Resource
		private CS m_MappingResource;
		public CS MappingResource {
			get {
				return m_MappingResource;
			}
		}
		/// <summary>
		/// Replaces Mapping Resource with exactly one CS value.
		/// </summary>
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

		// (0008,0106) Context Group Version
		private DT m_ContextGroupVersion;
		public DT ContextGroupVersion {
			get {
				return m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// Takes a DicomDateTime rather than a string because the element is DT; the value is
		/// stored at index 0 after the element is cleared.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}

		/// <summary>
		/// The default is a DicomDateTime, returned only when the DT element holds no values.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}

		/// <summary>
		/// Throws ApplicationException when no Context Group Version has been set or read.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}

		// (0008,010b) Context Group Extension Flag
		private CS m_ContextGroupExtensionFlag;
		public CS ContextGroupExtensionFlag {
			get {
				return m_ContextGroupExtensionFlag;
			}
		}
		/// <summary>
		/// Stores the flag string as given; nothing here limits it to particular values.
		/// </summary>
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

		// (0008,0107) Context Group Local Version
		private DT m_ContextGroupLocalVersion;
		public DT ContextGroupLocalVersion {
			get {
				return m_ContextGroupLocalVersion;
			}
		}
		/// <summary>
		/// Same DT pattern as Set_ContextGroupVersion, for the local version element.
		/// </summary>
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

		// (0008,010d) Context Group Extension Creator UID
		private UI m_ContextGroupExtensionCreatorUID;
		public UI ContextGroupExtensionCreatorUID {
			get {
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		/// <summary>
		/// Stores the UID string unchanged in a UI element; its format is not checked here.
		/// </summary>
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


		// Construction
		public Item() {
			// Create must run here because every Set_, GetFirst_, DoWrite and Validate call
			// dereferences the element fields it assigns.
			Create();
		}

		#region implementation of IDicomModule
		/// <summary>
		/// Builds each element with its full tag: the high 16 bits are the group and the low 16
		/// bits the element. For example, 0x00080100u is group 0x0008, element 0x0100, which is the
		/// number ReadGroup0008 switches on.
		/// </summary>
		private void Create() {
			//(0008,0100) Code Value
			m_CodeValue = new SH((DicomTag)0x00080100u);
			// Optional here means that DoWrite emits the element only once it holds at least one
			// value. All ten elements start with this rule, and callers can change it through the
			// property getters.
			m_CodeValue.Mandatory = Mandatories.Optional;
			//(0008,0102) Coding Scheme Designator
			m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			//(0008,0103) Coding Scheme Version
			m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			//(0008,0104) Code Meaning
			m_CodeMeaning = new LO((DicomTag)0x00080104u);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			//(0008,010f) Context Identifier
			m_ContextIdentifier = new CS((DicomTag)0x0008010fu);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			//(0008,0105) Mapping Resource
			m_MappingResource = new CS((DicomTag)0x00080105u);
			m_MappingResource.Mandatory = Mandatories.Optional;
			//(0008,0106) Context Group Version
			m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			//(0008,010b) Context Group Extension Flag
			m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010bu);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			//(0008,0107) Context Group Local Version
			m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			//(0008,010d) Context Group Extension Creator UID
			m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010du);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

		}

		/// <summary>
		/// Each call adds one more item to outputSq, so writing the same Item twice yields two
		/// items. DoWrite then fills the item just added.
		/// </summary>
		public void Write(SQ outputSq) {
			Sequence sq = outputSq.AddItem();
			DoWrite(sq);
		}

		public string Dump(string margin) {
			return "Unimplemented";
		}

		/// <summary>
		/// Overwrites each of the ten element fields on to with the result of the matching
		/// element's Copy(), cast back to its type. It returns the same to instance so calls can be
		/// chained.
		/// </summary>
		public Item CopyTo(Item to) {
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
			return to;
		}

		/// <summary>
		/// Builds a fresh Item, whose Create runs first and is then overwritten by CopyTo. The copy
		/// is returned as object, so callers cast it back to Item.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}

		/// <summary>
		/// Applies the same rule to each element: skip it if DontSend; otherwise write it if
		/// ReqEmpty, even with no values, or if it has at least one value. For example, Optional
		/// with Count 0 is skipped, while ReqEmpty with Count 0 is written empty. Each Add passes
		/// DupFlag.Replace.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if (m_CodeValue.Mandatory != Mandatories.DontSend && ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || m_CodeValue.Count > 0)) outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend && ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || m_CodingSchemeDesignator.Count > 0)) outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend && ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || m_CodingSchemeVersion.Count > 0)) outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend && ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || m_CodeMeaning.Count > 0)) outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend && ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || m_ContextIdentifier.Count > 0)) outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			if (m_MappingResource.Mandatory != Mandatories.DontSend && ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || m_MappingResource.Count > 0)) outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend && ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || m_ContextGroupVersion.Count > 0)) outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend && ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || m_ContextGroupExtensionFlag.Count > 0)) outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend && ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || m_ContextGroupLocalVersion.Count > 0)) outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend && ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || m_ContextGroupExtensionCreatorUID.Count > 0)) outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);

		}

		/// <summary>
		/// The group number is already known to be 0008, so only de.Tag.Element is compared.
		/// Elements without a case are ignored, and the cases need not be in numeric order.
		/// </summary>
		private void ReadGroup0008(Group group) {
			foreach (DataElementBase de in group) {
				switch (de.Tag.Element) {
					case (ushort) 0x0100 /* (0008,0100) Code Value */:
						// The field is passed by ref with a one-type list, so SetDataElement from
						// ItemBase can replace the field with the incoming element.
						SetDataElement(ref m_CodeValue, de, new System.Type[] { typeof(SH) } );
						break;
					case (ushort) 0x0102 /* (0008,0102) Coding Scheme Designator */:
						SetDataElement(ref m_CodingSchemeDesignator, de, new System.Type[] { typeof(SH) } );
						break;
					case (ushort) 0x0103 /* (0008,0103) Coding Scheme Version */:
						SetDataElement(ref m_CodingSchemeVersion, de, new System.Type[] { typeof(SH) } );
						break;
					case (ushort) 0x0104 /* (0008,0104) Code Meaning */:
						SetDataElement(ref m_CodeMeaning, de, new System.Type[] { typeof(LO) } );
						break;
					case (ushort) 0x010f /* (0008,010f) Context Identifier */:
						SetDataElement(ref m_ContextIdentifier, de, new System.Type[] { typeof(CS) } );
						break;
					case (ushort) 0x0105 /* (0008,0105) Mapping Resource */:
						SetDataElement(ref m_MappingResource, de, new System.Type[] { typeof(CS) } );
						break;
					case (ushort) 0x0106 /* (0008,0106) Context Group Version */:
						SetDataElement(ref m_ContextGroupVersion, de, new System.Type[] { typeof(DT) } );
						break;
					case (ushort) 0x010b /* (0008,010b) Context Group Extension Flag */:
						SetDataElement(ref m_ContextGroupExtensionFlag, de, new System.Type[] { typeof(CS) } );
						break;
					case (ushort) 0x0107 /* (0008,0107) Context Group Local Version */:
						SetDataElement(ref m_ContextGroupLocalVersion, de, new System.Type[] { typeof(DT) } );
						break;
					case (ushort) 0x010d /* (0008,010d) Context Group Extension Creator UID */:
						SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, new System.Type[] { typeof(UI) } );
						break;

				}
			}
		}

		/// <summary>
		/// Only group 0008 is handled and all other groups are skipped. Elements absent from
		/// inputMsg keep whatever values they held before, because nothing here clears them.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach (Group g in inputMsg) {
				switch (g.GroupNumber) {
				case (ushort)0x0008:
					ReadGroup0008(g);
					break;
				}
			}
		}

		/// <summary>
		/// Checks only each element's value count through ValidateCount; the Mandatory rules and
		/// the values themselves are not examined here.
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
}
