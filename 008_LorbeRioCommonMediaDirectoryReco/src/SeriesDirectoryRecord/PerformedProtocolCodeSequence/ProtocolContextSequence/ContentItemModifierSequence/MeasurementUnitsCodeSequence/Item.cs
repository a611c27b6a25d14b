/*
 * Holds one item of a measurement-units code sequence as ten coded-entry data elements, builds
 * them in the constructor, and moves them to and from a sequence item. Create gives each element
 * its tag and marks it Optional, so a fresh item writes nothing until values are set. The Set_ and
 * GetFirst_ methods treat each element as single-valued. Read pulls matching elements out of group
 * 0x0008 of an input item, and Write or DoWrite emits the elements whose mandatory setting and
 * value count call for it. CopyTo and Copy duplicate the ten elements into another item.
 */
#pragma warning disable 1591

using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence {
	using Sequence = LorbeRio.Common.Lib.DataElement.Sequence;

	/// <summary>
	/// UnknownModule.MeasurementUnitsCodeSequence for MeasurementUnitsCodeSequence (0040,08EA)
	/// Source : DICOM PS3.3 2004 - Section C.18.4 final
	/// </summary>
	public class Item : ItemBase {
		// Attributes
		private SH  m_CodeValue;
		/// <summary>
		/// Each element field, like m_CodeValue just above, is assigned in Create during
		/// construction and may later be reassigned by Read through SetDataElement or by CopyTo, so
		/// a reference taken earlier from a property may then no longer be the field's object.
		/// </summary>
		private SH  m_CodingSchemeDesignator;
		private SH  m_CodingSchemeVersion;
		private LO  m_CodeMeaning;
		private CS  m_ContextIdentifier;
		private CS  m_MappingResource;
		/// <summary>
		/// The two version fields use DT and carry DicomDateTime values, unlike the string-valued
		/// elements around them.
		/// </summary>
		private DT  m_ContextGroupVersion;
		private CS  m_ContextGroupExtensionFlag;
		private DT  m_ContextGroupLocalVersion;
		private UI  m_ContextGroupExtensionCreatorUID;

		#region Attributes

		/// <summary>
		/// Returns whatever element object the field currently holds, so callers reach its Count,
		/// Mandatory and value slots directly instead of a plain value.
		/// </summary>
		public SH CodeValue { // 1C
			get {
				return m_CodeValue;
			}
		}
	
		/// <summary>
		/// Replaces any held values with exactly one: the element is emptied, its count set to one
		/// so index 0 exists, then the value is stored there. Every Set_ method below follows the
		/// same three steps.
		/// </summary>
		public void Set_CodeValue(string value) {
			m_CodeValue.Empty();
			m_CodeValue.Count = 1;
			m_CodeValue[0] = value;
		}
	
		/// <summary>
		/// Returns defaultValue when the element holds no values, otherwise the value at index 0;
		/// any further values are ignored. For example, after Set_CodeValue("x") a call with "d"
		/// returns "x", while on a fresh Item it returns "d".
		/// </summary>
		public string GetFirst_CodeValue(string defaultValue) {
			if (m_CodeValue.Count == 0) return defaultValue;
			return m_CodeValue[0];
		}

		/// <summary>
		/// Same lookup without a fallback: an empty element raises ApplicationException with a
		/// message naming the attribute, so use the defaultValue overload when absence is normal.
		/// </summary>
		public string GetFirst_CodeValue() {
			if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
			return m_CodeValue[0];
		}
	
		public SH CodingSchemeDesignator { // 1C
			get {
				return m_CodingSchemeDesignator;
			}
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
	
		public SH CodingSchemeVersion { // 1C
			get {
				return m_CodingSchemeVersion;
			}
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
	
		public LO CodeMeaning { // 1C
			get {
				return m_CodeMeaning;
			}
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
	
		public CS ContextIdentifier { // 1C
			get {
				return m_ContextIdentifier;
			}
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
	
		public CS MappingResource { // 1C
			get {
				return m_MappingResource;
			}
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
	
		public DT ContextGroupVersion { // 1C
			get {
				return m_ContextGroupVersion;
			}
		}
	
		/// <summary>
		/// Stores a DicomDateTime rather than a string, using the same empty, size-to-one, assign
		/// sequence as the string setters.
		/// </summary>
		public void Set_ContextGroupVersion(DicomDateTime value) {
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count = 1;
			m_ContextGroupVersion[0] = value;
		}
	
		/// <summary>
		/// Default overload for the DT element: both the fallback and the result are DicomDateTime
		/// values.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
			if (m_ContextGroupVersion.Count == 0) return defaultValue;
			return m_ContextGroupVersion[0];
		}

		public DicomDateTime GetFirst_ContextGroupVersion() {
			if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
			return m_ContextGroupVersion[0];
		}
	
		public CS ContextGroupExtensionFlag { // 1C
			get {
				return m_ContextGroupExtensionFlag;
			}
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
	
		public DT ContextGroupLocalVersion { // 1C
			get {
				return m_ContextGroupLocalVersion;
			}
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

		/// <summary>
		/// Throwing overload for the local version; an empty element raises ApplicationException
		/// rather than yielding a default DicomDateTime.
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion() {
			if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
			return m_ContextGroupLocalVersion[0];
		}
	
		public UI ContextGroupExtensionCreatorUID { // 1C
			get {
				return m_ContextGroupExtensionCreatorUID;
			}
		}
	
		/// <summary>
		/// The UID is stored as a plain string, and nothing in this setter checks its format before
		/// it is placed at index 0.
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
	
		#endregion Attributes

		#region Constructors
		/// <summary>
		/// The constructor runs Create so every element field holds a tagged element before any
		/// accessor, Read, DoWrite or Validate touches it.
		/// </summary>
		public Item() {
			Create();
		}

		#endregion Constructors
	
		#region Create
		/// <summary>
		/// Each element is built with group 0x0008 and its own element number, and every one is
		/// marked Optional. The element numbers here must match the case labels in ReadGroup0008,
		/// or read values would not reach the intended field.
		/// </summary>
		private void Create() {
			m_CodeValue = new SH( new DicomTag(0x0008, 0x0100) );
			m_CodeValue.Mandatory = Mandatories.Optional;
	
			m_CodingSchemeDesignator = new SH( new DicomTag(0x0008, 0x0102) );
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
	
			m_CodingSchemeVersion = new SH( new DicomTag(0x0008, 0x0103) );
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
	
			m_CodeMeaning = new LO( new DicomTag(0x0008, 0x0104) );
			m_CodeMeaning.Mandatory = Mandatories.Optional;
	
			m_ContextIdentifier = new CS( new DicomTag(0x0008, 0x010F) );
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
	
			m_MappingResource = new CS( new DicomTag(0x0008, 0x0105) );
			m_MappingResource.Mandatory = Mandatories.Optional;
	
			m_ContextGroupVersion = new DT( new DicomTag(0x0008, 0x0106) );
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
	
			m_ContextGroupExtensionFlag = new CS( new DicomTag(0x0008, 0x010B) );
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
	
			m_ContextGroupLocalVersion = new DT( new DicomTag(0x0008, 0x0107) );
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
	
			m_ContextGroupExtensionCreatorUID = new UI( new DicomTag(0x0008, 0x010D) );
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		#endregion Create
	
		#region Write
		/// <summary>
		/// Appends a new item to outputSq through AddItem and fills it with DoWrite; calling it
		/// twice adds two separate items.
		/// </summary>
		public void Write(SQ outputSq) {
			Sequence item = outputSq.AddItem();
			DoWrite(item);
		}
		public string Dump(string margin) {
			return "Unimplemented";
		}
	
		/// <summary>
		/// Replaces every element field of to with the result of Copy() on this item's matching
		/// element, cast back to its class. It returns to so the call can be chained, as Copy does.
		/// </summary>
		public Item CopyTo(Item to) {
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
		/// Builds a fresh Item, whose constructor has already run Create, and lets CopyTo overwrite
		/// all ten elements; the result is typed object, so callers cast it back to Item.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}

		/// <summary>
		/// Every element follows the same rule. DontSend suppresses it, ReqEmpty writes it even
		/// with no values, and any other setting writes it only when it holds at least one value.
		/// With the Optional setting from Create, an item where only CodeValue was set writes just
		/// that one element. Switching an empty element to ReqEmpty would make it appear with no
		/// value. Replace is passed as the duplicate flag on each add.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if (m_CodeValue.Mandatory != Mandatories.DontSend) {
				if ((m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count > 0))
					outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}
	
			if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if ((m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0))
					outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}
	
			if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if ((m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0))
					outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}
	
			if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if ((m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0))
					outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}
	
			if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if ((m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0))
					outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}
	
			if (m_MappingResource.Mandatory != Mandatories.DontSend) {
				if ((m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count > 0))
					outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}
	
			if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if ((m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0))
					outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}
	
			if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if ((m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}
	
			if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if ((m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0))
					outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}
	
			if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if ((m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0))
					outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}
	
		}
		#endregion Write
	
	
		#region Read

		/// <summary>
		/// Dispatches on the element number of each data element in the group; numbers with no case
		/// label fall through the switch and are ignored. Each case passes a one-entry array naming
		/// the element class it accepts. It passes the field by ref, so SetDataElement is able to
		/// put a new element object into it.
		/// </summary>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group) {
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElementBase in group) {
				System.Type[] t, t1, t2, t3, t4, t5, t6, t7, t8, t9;
				// Only the element half of the tag is examined, which suffices because Read calls
				// this method for group 0x0008 alone.
				ushort _key = dataElementBase.Tag.Element;
	
				switch (_key) {
				case 0x0100: 
					t = new System.Type[1];
					t[0] = typeof(LorbeRio.Common.Lib.DataElement.SH);
					base.SetDataElement(ref m_CodeValue, dataElementBase, t);
					break;
				case 0x0102: 
					t1 = new System.Type[1];
					t1[0] = typeof(LorbeRio.Common.Lib.DataElement.SH);
					base.SetDataElement(ref m_CodingSchemeDesignator, dataElementBase, t1);
					break;
				case 0x0103: 
					t2 = new System.Type[1];
					t2[0] = typeof(LorbeRio.Common.Lib.DataElement.SH);
					base.SetDataElement(ref m_CodingSchemeVersion, dataElementBase, t2);
					break;
				case 0x0104: 
					t3 = new System.Type[1];
					t3[0] = typeof(LorbeRio.Common.Lib.DataElement.LO);
					base.SetDataElement(ref m_CodeMeaning, dataElementBase, t3);
					break;
				// Case labels are not in element-number order, with 0x010F before 0x0105, which
				// has no effect because the switch matches each value exactly.
				case 0x010F: 
					t4 = new System.Type[1];
					t4[0] = typeof(LorbeRio.Common.Lib.DataElement.CS);
					base.SetDataElement(ref m_ContextIdentifier, dataElementBase, t4);
					break;
				case 0x0105: 
					t5 = new System.Type[1];
					t5[0] = typeof(LorbeRio.Common.Lib.DataElement.CS);
					base.SetDataElement(ref m_MappingResource, dataElementBase, t5);
					break;
				case 0x0106: 
					t6 = new System.Type[1];
					t6[0] = typeof(LorbeRio.Common.Lib.DataElement.DT);
					base.SetDataElement(ref m_ContextGroupVersion, dataElementBase, t6);
					break;
				case 0x010B: 
					t7 = new System.Type[1];
					t7[0] = typeof(LorbeRio.Common.Lib.DataElement.CS);
					base.SetDataElement(ref m_ContextGroupExtensionFlag, dataElementBase, t7);
					break;
				case 0x0107: 
					t8 = new System.Type[1];
					t8[0] = typeof(LorbeRio.Common.Lib.DataElement.DT);
					base.SetDataElement(ref m_ContextGroupLocalVersion, dataElementBase, t8);
					break;
				case 0x010D: 
					t9 = new System.Type[1];
					t9[0] = typeof(LorbeRio.Common.Lib.DataElement.UI);
					base.SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElementBase, t9);
					break;
				}
			}
		}
	
		/// <summary>
		/// Only group 0x0008 is handed on; other groups in inputMsg are skipped. Fields are not
		/// reset first, so an element missing from the input keeps whatever Create or an earlier
		/// Set_ call left in it.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach (Group grp in inputMsg) {
				ushort _key = grp.GroupNumber;
	
				if (_key == 0x0008) {
					ReadGroup0008(grp);
				}
			}
		}
		/// <summary>
		/// Runs ValidateCount on each of the ten elements in declaration order. The element classes
		/// decide what counts as a valid count, and this method adds no check of its own.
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
		#endregion Read
	} // end class Item
} // Namespace

#pragma warning restore 1591
