/*
 * Maps one item of a DICOM code sequence to typed fields and back. Item holds ten optional data
 * elements, each created with its tag when the item is constructed and exposed through a read-only
 * property plus Set_ and GetFirst_ helpers. Read fills those fields from the group 0x0008 elements
 * of an inbound sequence item, and DoWrite emits them into an outbound one. Collection keeps an
 * ordered list of items: it reads each inbound sequence item into a new Item, writes each Item as
 * one item of an SQ element, and lets foreach walk the list through its nested Enumerator.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence {
/// <summary>
/// A single item of the ReferringPhysicianIdentificationSequence/InstitutionCodeSequence Sequence IOD object
/// </summary>
public class Item : ItemBase {
	#region Member Variables
	/// <summary>
	/// Each field is created by Create in the constructor, so none is null after construction; Read
	/// and CopyTo may later replace a field with another instance of the same element type.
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
	#endregion

	#region Properties
	/// <summary>
	/// The property returns the live element rather than a copy, so callers can change its values
	/// directly; the Set_ and GetFirst_ helpers below cover the common single-value case.
	/// </summary>
	public SH CodeValue {
		get {return m_CodeValue;}
	}
	/// <summary>
	/// Clears the element and then sizes it to exactly one value, so any earlier values are
	/// discarded; for example, an element holding two values holds only the new one afterwards.
	/// </summary>
	public void Set_CodeValue(string value) {
		m_CodeValue.Empty(); 
		m_CodeValue.Count = 1;
		m_CodeValue[0] = value;
		return;
	}
	/// <summary>
	/// Returns the caller's default instead of throwing when the element has no values, which suits
	/// optional elements that were absent from the inbound item.
	/// </summary>
	public string GetFirst_CodeValue(string defaultValue) {
		if (m_CodeValue.Count == 0) {
			return(defaultValue);
		}
		return(m_CodeValue[0]);
	}
	/// <summary>
	/// Throwing overload for callers that require a value; an element that was never set or read
	/// has Count 0 and raises ApplicationException.
	/// </summary>
	public string GetFirst_CodeValue() {
		if (m_CodeValue.Count == 0) {
			throw new ApplicationException("CodeValue is empty");
		}
		return(m_CodeValue[0]);
	}
	public SH CodingSchemeDesignator {
		get {return m_CodingSchemeDesignator;}
	}
	public void Set_CodingSchemeDesignator(string value) {
		m_CodingSchemeDesignator.Empty(); 
		m_CodingSchemeDesignator.Count = 1;
		m_CodingSchemeDesignator[0] = value;
		return;
	}
	public string GetFirst_CodingSchemeDesignator(string defaultValue) {
		if (m_CodingSchemeDesignator.Count == 0) {
			return(defaultValue);
		}
		return(m_CodingSchemeDesignator[0]);
	}
	public string GetFirst_CodingSchemeDesignator() {
		if (m_CodingSchemeDesignator.Count == 0) {
			throw new ApplicationException("CodingSchemeDesignator is empty");
		}
		return(m_CodingSchemeDesignator[0]);
	}
	public SH CodingSchemeVersion {
		get {return m_CodingSchemeVersion;}
	}
	public void Set_CodingSchemeVersion(string value) {
		m_CodingSchemeVersion.Empty(); 
		m_CodingSchemeVersion.Count = 1;
		m_CodingSchemeVersion[0] = value;
		return;
	}
	public string GetFirst_CodingSchemeVersion(string defaultValue) {
		if (m_CodingSchemeVersion.Count == 0) {
			return(defaultValue);
		}
		return(m_CodingSchemeVersion[0]);
	}
	public string GetFirst_CodingSchemeVersion() {
		if (m_CodingSchemeVersion.Count == 0) {
			throw new ApplicationException("CodingSchemeVersion is empty");
		}
		return(m_CodingSchemeVersion[0]);
	}
	public LO CodeMeaning {
		get {return m_CodeMeaning;}
	}
	public void Set_CodeMeaning(string value) {
		m_CodeMeaning.Empty(); 
		m_CodeMeaning.Count = 1;
		m_CodeMeaning[0] = value;
		return;
	}
	public string GetFirst_CodeMeaning(string defaultValue) {
		if (m_CodeMeaning.Count == 0) {
			return(defaultValue);
		}
		return(m_CodeMeaning[0]);
	}
	public string GetFirst_CodeMeaning() {
		if (m_CodeMeaning.Count == 0) {
			throw new ApplicationException("CodeMeaning is empty");
		}
		return(m_CodeMeaning[0]);
	}
	public CS ContextIdentifier {
		get {return m_ContextIdentifier;}
	}
	public void Set_ContextIdentifier(string value) {
		m_ContextIdentifier.Empty(); 
		m_ContextIdentifier.Count = 1;
		m_ContextIdentifier[0] = value;
		return;
	}
	public string GetFirst_ContextIdentifier(string defaultValue) {
		if (m_ContextIdentifier.Count == 0) {
			return(defaultValue);
		}
		return(m_ContextIdentifier[0]);
	}
	public string GetFirst_ContextIdentifier() {
		if (m_ContextIdentifier.Count == 0) {
			throw new ApplicationException("ContextIdentifier is empty");
		}
		return(m_ContextIdentifier[0]);
	}
	public CS MappingResource {
		get {return m_MappingResource;}
	}
	public void Set_MappingResource(string value) {
		m_MappingResource.Empty(); 
		m_MappingResource.Count = 1;
		m_MappingResource[0] = value;
		return;
	}
	public string GetFirst_MappingResource(string defaultValue) {
		if (m_MappingResource.Count == 0) {
			return(defaultValue);
		}
		return(m_MappingResource[0]);
	}
	public string GetFirst_MappingResource() {
		if (m_MappingResource.Count == 0) {
			throw new ApplicationException("MappingResource is empty");
		}
		return(m_MappingResource[0]);
	}
	public DT ContextGroupVersion {
		get {return m_ContextGroupVersion;}
	}
	/// <summary>
	/// This element holds DicomDateTime values rather than strings, so the setter and both getters
	/// use that type; otherwise they follow the same clear-then-set-one pattern as the string
	/// elements.
	/// </summary>
	public void Set_ContextGroupVersion(DicomDateTime value) {
		m_ContextGroupVersion.Empty(); 
		m_ContextGroupVersion.Count = 1;
		m_ContextGroupVersion[0] = value;
		return;
	}
	/// <summary>
	/// Same default-or-first rule as the string getters, returning the supplied DicomDateTime when
	/// the element is empty.
	/// </summary>
	public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue) {
		if (m_ContextGroupVersion.Count == 0) {
			return(defaultValue);
		}
		return(m_ContextGroupVersion[0]);
	}
	public DicomDateTime GetFirst_ContextGroupVersion() {
		if (m_ContextGroupVersion.Count == 0) {
			throw new ApplicationException("ContextGroupVersion is empty");
		}
		return(m_ContextGroupVersion[0]);
	}
	public CS ContextGroupExtensionFlag {
		get {return m_ContextGroupExtensionFlag;}
	}
	public void Set_ContextGroupExtensionFlag(string value) {
		m_ContextGroupExtensionFlag.Empty(); 
		m_ContextGroupExtensionFlag.Count = 1;
		m_ContextGroupExtensionFlag[0] = value;
		return;
	}
	public string GetFirst_ContextGroupExtensionFlag(string defaultValue) {
		if (m_ContextGroupExtensionFlag.Count == 0) {
			return(defaultValue);
		}
		return(m_ContextGroupExtensionFlag[0]);
	}
	public string GetFirst_ContextGroupExtensionFlag() {
		if (m_ContextGroupExtensionFlag.Count == 0) {
			throw new ApplicationException("ContextGroupExtensionFlag is empty");
		}
		return(m_ContextGroupExtensionFlag[0]);
	}
	public DT ContextGroupLocalVersion {
		get {return m_ContextGroupLocalVersion;}
	}
	/// <summary>
	/// Like the other DicomDateTime setter, this replaces all values with the single one given.
	/// </summary>
	public void Set_ContextGroupLocalVersion(DicomDateTime value) {
		m_ContextGroupLocalVersion.Empty(); 
		m_ContextGroupLocalVersion.Count = 1;
		m_ContextGroupLocalVersion[0] = value;
		return;
	}
	public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue) {
		if (m_ContextGroupLocalVersion.Count == 0) {
			return(defaultValue);
		}
		return(m_ContextGroupLocalVersion[0]);
	}
	public DicomDateTime GetFirst_ContextGroupLocalVersion() {
		if (m_ContextGroupLocalVersion.Count == 0) {
			throw new ApplicationException("ContextGroupLocalVersion is empty");
		}
		return(m_ContextGroupLocalVersion[0]);
	}
	public UI ContextGroupExtensionCreatorUID {
		get {return m_ContextGroupExtensionCreatorUID;}
	}
	public void Set_ContextGroupExtensionCreatorUID(string value) {
		m_ContextGroupExtensionCreatorUID.Empty(); 
		m_ContextGroupExtensionCreatorUID.Count = 1;
		m_ContextGroupExtensionCreatorUID[0] = value;
		return;
	}
	public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue) {
		if (m_ContextGroupExtensionCreatorUID.Count == 0) {
			return(defaultValue);
		}
		return(m_ContextGroupExtensionCreatorUID[0]);
	}
	public string GetFirst_ContextGroupExtensionCreatorUID() {
		if (m_ContextGroupExtensionCreatorUID.Count == 0) {
			throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
		}
		return(m_ContextGroupExtensionCreatorUID[0]);
	}
	#endregion

	#region Methods
	/// <summary>
	/// Item Constructor
	/// </summary>
	public Item() {
		// Create must run before any property or helper is used, because each of them dereferences
		// the element fields.
		Create();
	}
	#region Create
	/// <summary>
	/// Creates the item's DICOM elements
	/// </summary>
	private void Create() {
		// Each tag keeps group 0x0008 in its upper bits and the element number in its lower 16
		// bits; here 0x80100 pairs with case 0x0100 in ReadGroup0008, and the two places must be
		// changed together.
		m_CodeValue = new SH((DicomTag) 0x80100);
		// All ten elements are set to Optional here, and DoWrite uses this setting to decide
		// whether an empty element is still emitted.
		m_CodeValue.Mandatory= Mandatories.Optional;
		m_CodingSchemeDesignator = new SH((DicomTag) 0x80102);
		m_CodingSchemeDesignator.Mandatory= Mandatories.Optional;
		m_CodingSchemeVersion = new SH((DicomTag) 0x80103);
		m_CodingSchemeVersion.Mandatory= Mandatories.Optional;
		m_CodeMeaning = new LO((DicomTag) 0x80104);
		m_CodeMeaning.Mandatory= Mandatories.Optional;
		// These elements are created in a different order from their tag numbers, for example
		// 0x8010F before 0x80105; nothing in Read depends on that order, because ReadGroup0008
		// matches on the element number.
		m_ContextIdentifier = new CS((DicomTag) 0x8010F);
		m_ContextIdentifier.Mandatory= Mandatories.Optional;
		m_MappingResource = new CS((DicomTag) 0x80105);
		m_MappingResource.Mandatory= Mandatories.Optional;
		m_ContextGroupVersion = new DT((DicomTag) 0x80106);
		m_ContextGroupVersion.Mandatory= Mandatories.Optional;
		m_ContextGroupExtensionFlag = new CS((DicomTag) 0x8010B);
		m_ContextGroupExtensionFlag.Mandatory= Mandatories.Optional;
		m_ContextGroupLocalVersion = new DT((DicomTag) 0x80107);
		m_ContextGroupLocalVersion.Mandatory= Mandatories.Optional;
		m_ContextGroupExtensionCreatorUID = new UI((DicomTag) 0x8010D);
		m_ContextGroupExtensionCreatorUID.Mandatory= Mandatories.Optional;
	}
	#endregion
	#region DICOM I/O Methods
	/// <summary>
	/// Outputs the object as a DICOM sequence item
	/// </summary>
	/// <param name="outputSq">The DICOM sequence to contain the item</param>
	public void Write(SQ outputSq) {
		// Each call appends a new item to the SQ, so writing the same Item twice produces two
		// identical sequence items.
		Sequence sq;
		sq = outputSq.AddItem();
		// DoWrite fills the item after it has been added, so the new item sits at the end of the
		// sequence in the order Write was called.
		DoWrite(sq);
	}
	/// <summary>
	/// Dump the object for debugging
	/// </summary>
	/// <param name="margin">The left margin</param>
	public string Dump(string margin) {
		return("Unimplemented");
	}
	/// <summary>
	/// Copies the object to another
	/// </summary>
	/// <param name="to">The target Item object</param>
	public Item CopyTo(Item to) {
		// Each field is assigned a fresh object from the element's own Copy, so the target no
		// longer shares these field instances with the source; the target's earlier elements are
		// dropped.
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
		return(to);
	}
	/// <summary>
	/// Copies the object
	/// </summary>
	/// <returns>The copy</returns>
	public object Copy() {
		// A new Item already has its elements from Create, and CopyTo then overwrites all ten, so
		// the result mirrors the source.
		return(CopyTo(new Item()));
	}
	/// <summary>
	/// Outputs the object as a DICOM message
	/// </summary>
	/// <param name="outputMsg">The DICOM message to contain the elements</param>
	public void DoWrite(Sequence outputMsg) {
		if (m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
				// Replace makes the element take the place of any element with the same tag
				// already in the output, so calling DoWrite again on the same sequence does not
				// duplicate it.
				outputMsg.Add(m_CodeValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		if (m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) {
				outputMsg.Add(m_CodingSchemeDesignator, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		if (m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) {
				outputMsg.Add(m_CodingSchemeVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		if (m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) {
				outputMsg.Add(m_CodeMeaning, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		if (m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) {
				outputMsg.Add(m_ContextIdentifier, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		if (m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_MappingResource.Count > 0) {
				outputMsg.Add(m_MappingResource, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		if (m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) {
				outputMsg.Add(m_ContextGroupVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		if (m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) {
				outputMsg.Add(m_ContextGroupExtensionFlag, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		if (m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) {
				outputMsg.Add(m_ContextGroupLocalVersion, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
		if (m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) {
			if (m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
				outputMsg.Add(m_ContextGroupExtensionCreatorUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
		}
	}
	#region ReadGroup0008
	/// <summary>
	/// The loop visits every element of the group, and elements whose numbers are not listed are
	/// ignored; each type array names the element class expected for that field.
	/// </summary>
	private void ReadGroup0008(Group group) {
		Type[] argTypes;
		foreach (DataElementBase de in group) {
			// Only the element part of the tag is compared, which is enough because Read routes
			// only group 0x0008 here.
			ushort nElement = de.Tag.Element;
			switch (nElement) {
				case 0x0100:
					argTypes = new Type[] {typeof(SH)};
					// The field is passed by ref so that SetDataElement can put a different
					// element instance into it.
					SetDataElement(ref m_CodeValue, de, argTypes);
					break;
				case 0x0102:
					argTypes = new Type[] {typeof(SH)};
					SetDataElement(ref m_CodingSchemeDesignator, de, argTypes);
					break;
				case 0x0103:
					argTypes = new Type[] {typeof(SH)};
					SetDataElement(ref m_CodingSchemeVersion, de, argTypes);
					break;
				case 0x0104:
					argTypes = new Type[] {typeof(LO)};
					SetDataElement(ref m_CodeMeaning, de, argTypes);
					break;
				case 0x010F:
					argTypes = new Type[] {typeof(CS)};
					SetDataElement(ref m_ContextIdentifier, de, argTypes);
					break;
				case 0x0105:
					argTypes = new Type[] {typeof(CS)};
					SetDataElement(ref m_MappingResource, de, argTypes);
					break;
				case 0x0106:
					argTypes = new Type[] {typeof(DT)};
					SetDataElement(ref m_ContextGroupVersion, de, argTypes);
					break;
				case 0x010B:
					argTypes = new Type[] {typeof(CS)};
					SetDataElement(ref m_ContextGroupExtensionFlag, de, argTypes);
					break;
				case 0x0107:
					argTypes = new Type[] {typeof(DT)};
					SetDataElement(ref m_ContextGroupLocalVersion, de, argTypes);
					break;
				case 0x010D:
					argTypes = new Type[] {typeof(UI)};
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, argTypes);
					break;
			}
		}
	}
	#endregion
	/// <summary>
	/// Reads the item from a DICOM sequence
	/// </summary>
	/// <param name="inputMsg">The DICOM sequence containing the item</param>
	public void Read(Sequence inputMsg) {
		// Groups other than 0x0008 are skipped, so elements from any other group in the inbound
		// item are not kept.
		foreach (Group group in inputMsg) {
			ushort nGroup = group.GroupNumber;
			switch (nGroup) {
				case (ushort) 0x0008:
					ReadGroup0008(group);
					break;
			}
		}
	}
	/// <summary>
	/// Validator for mandatory element counts
	/// </summary>
	public void Validate() {
		// Checks each element in turn; the order matters only in that the first failing check
		// stops the rest from running.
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
	#endregion
}
/// <summary>
/// Collection of ReferringPhysicianIdentificationSequence/InstitutionCodeSequence Items
/// </summary>
public class Collection {
	#region Member Variables
	/// <summary>
	/// Items are stored untyped in the list, which is why the indexer casts on read and why CopyTo
	/// can add the object returned by Item.Copy directly.
	/// </summary>
	private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
	#endregion

	#region Properties
	public Item this[int index] {
		get {
			// A negative index or one at or past Count throws ArgumentOutOfRangeException carrying
			// the index; for example, an empty collection rejects index 0.
			if (index < 0 || index >= m_Items.Count) {
				string s;
				s = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
				throw new ArgumentOutOfRangeException("index", index, s);
			}
			return((Item) m_Items[index]);
		}
		set {
			// The setter only replaces an existing slot and never grows the list; Append is the
			// way to add items.
			if (index < 0 || index >= m_Items.Count) {
				string s;
				s = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
				throw new ArgumentOutOfRangeException("index", index, s);
			}
			m_Items[index] = value;
		}
	}
	private Mandatories m_Mandatory = Mandatories.Unspecified;
	public Mandatories Mandatory {
		get {return m_Mandatory;}
		set {m_Mandatory = value;}
	}
	#endregion
	#region Methods
	/// <summary>
	/// Creates a new collection item and appends to the collection
	/// </summary>
	/// <returns>The new item</returns>
	public Item Append() {
		// Creates an item with freshly created elements and adds it through the overload below, so
		// both paths store and return the same kind of object.
		Item item;
		item = new Item();
		return(Append(item));
	}
	/// <summary>
	/// Appends an existing item to the collection
	/// </summary>
	/// <param name="value">The item to append</param>
	/// <returns>The new item</returns>
	public Item Append(Item value) {
		// The caller's instance is stored as is, so later changes to that instance are visible
		// through the collection.
		m_Items.Add(value);
		return(value);
	}
	/// <summary>
	/// The number of items in the collection
	/// </summary>
	public int Count {
		get {return(m_Items.Count);}
	}
	/// <summary>
	/// Dumps the collection as text
	/// </summary>
	/// <param name="margin">The left margin (usually blanks)</param>
	/// <returns>The text</returns>
	public string Dump(string margin) {
		try {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Lines end with CR LF, and each item gets a numbered header followed by its own dump
			// text indented by two more blanks.
			sb.Append(margin + "InstitutionCodeSequence\r\n");
			int i = 0;
			foreach (Item item in m_Items) {
				// The counter advances after its header is written, so numbering starts at Item 0
				// and matches the indexer.
				sb.Append(margin + "  Item " + i.ToString() + "\r\n");++i;
				sb.Append(margin + "  " + item.Dump(margin + "    "));
			}
			return(sb.ToString());
		}
		catch (Exception dumpEx) {
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
				LogMsg.Error(LogInfo.Subsystem, dumpEx);
			}
			return("*** Dump Error ***");
		}
	}
	/// <summary>
	/// Validates all mandatory element counts
	/// </summary>
	public void Validate() {
		int cItems = m_Items.Count;
		for (int i = 0;i < cItems;i++) {
			// Goes through the indexer, so each stored entry is cast to Item before it is
			// validated.
			this[i].Validate();
		}
	}
	/// <summary>
	/// Reads a collection from the inbound DICOM sequence element
	/// </summary>
	/// <param name="inputSq">The inbound sequence</param>
	/// <remarks>Typically used internally</remarks>
	public void Read(SQ inputSq) {
		Item newItem;
		// New items are appended after any items already present, so reading into a collection
		// that is not empty adds to it rather than replacing it; call Clear first for a fresh
		// read.
		foreach (Sequence item in inputSq) {
			newItem = new Item();
			// The Item is read before it is added, so if reading throws, that item is not added,
			// though items read earlier stay in the list.
			newItem.Read(item);
			m_Items.Add(newItem);
		}
	}
	/// <summary>
	/// Writes a collection into an outbound DICOM sequence
	/// </summary>
	/// <param name="outputSq">The container DICOM sequence</param>
	/// <remarks>Typically used internally; Items will be added
	/// to the container SQ</remarks>
	public void Write(SQ outputSq) {
		// Items are written in list order, each as its own sequence item of outputSq.
		foreach (Item item in m_Items) {
			item.Write(outputSq);
		}
	}
	/// <summary>
	/// Writes a collection as an outbound DICOM element
	/// </summary>
	/// <param name="outputMsg">The DICOM output message to hold the element</param>
	/// <remarks>Always used, even if the collection is empty.  If you do not want
	/// an empty sequence sent, do not call this method</remarks>
	public void Write(Sequence outputMsg) {
		// A new SQ element is built on every call and filled from the items; Replace then makes it
		// take the place of any element with the same tag already in outputMsg.
		SQ sq = new SQ((DicomTag) 0x80082);
		Write(sq);
		outputMsg.Add(sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
	}
	/// <summary>
	/// Copies the collection to another
	/// </summary>
	/// <param name="to">The target collection</param>
	public Collection CopyTo(Collection to) {
		foreach (Item item in m_Items) {
			// Each entry is copied through Item.Copy, so the two collections do not share Item
			// instances; the target keeps its existing items, and the copies are appended after
			// them.
			to.m_Items.Add(item.Copy());
		}
		return(to);
	}
	/// <summary>
	/// Copies the collection
	/// </summary>
	/// <returns>The copied collection</returns>
	public Collection Copy() {
		return(CopyTo(new Collection()));
	}
	/// <summary>
	/// Clears the collection of Items
	/// </summary>
	public void Clear() {
		m_Items.Clear();
	}
	/// <summary>
	/// Returns a collection enumerator
	/// </summary>
	/// <returns>An enumerator for the collection</returns>
	/// <remarks>You can iterate the collection as "foreach x in collection"</remarks>
	public Enumerator GetEnumerator() {
		// GetEnumerator returns a type with MoveNext and Current, which is all C# foreach needs,
		// so the collection does not have to implement IEnumerable.
		return(new Enumerator(this));
	}
	#endregion

	#region Enumerator
	/// <summary>
	/// ReferringPhysicianIdentificationSequence/InstitutionCodeSequence Collection Enumerator
	/// </summary>
	public class Enumerator {
		#region Member Variables
		/// <summary>
		/// The index starts at -1, so the first MoveNext moves to item 0; reading Current before
		/// that goes through the indexer with -1 and throws.
		/// </summary>
		private int nIndex;
		private Collection m_Collection;
		#endregion
		#region Methods
		#region Enumerator
		/// <summary>
		/// Enumerator Constructor
		/// </summary>
		public Enumerator(Collection collection) {
			m_Collection = collection;
			nIndex = -1;
		}
		#endregion
		#region MoveNext
		/// <summary>
		/// Moves to the next item
		/// </summary>
		public bool MoveNext() {
			nIndex++;
			// Count is read on every step, so items appended during a foreach loop are also
			// visited, and a Clear during the loop ends it at the next step.
			return(nIndex < m_Collection.Count);
		}
		#endregion
		#region Current
		/// <summary>
		/// The current item
		/// </summary>
		public Item Current {
			// Returns the item through the bounds-checked indexer, so reading Current after
			// MoveNext has returned false throws ArgumentOutOfRangeException.
			get {return(m_Collection[nIndex]);}
		}
		#endregion
		#endregion
	}
	#endregion
}
}
