/*
 * Holds one item of a coded sequence: ten coded-value elements and a nested collection of modifier
 * items, each created with its tag in Create, with every element marked Optional. Read walks the
 * groups of an incoming Sequence and hands group 0x0008 to ReadGroup0008, which routes each
 * element by its element number into the matching field. Write and DoWrite do the reverse, adding
 * each element to an output item only when its Mandatory state and value count allow it. CopyTo,
 * Validate and the Set_/GetFirst_ accessors all work on these same fields, which the constructor
 * fills through Create before any of them can be called.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using System.Xml.Schema;
using LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence;
namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence {
    public class Item :  ItemBase {

	private SH m_CodeValue;		// 0008,0100 Code Value

	public SH CodeValue {
		get { return m_CodeValue; }
	}

	/// <summary>
	/// Clears any existing values, sets the count to one and stores value in slot 0, so afterwards
	/// the element holds exactly one value; the count is set before the index write so that slot 0
	/// exists. The other Set_ methods below follow the same pattern.
	/// </summary>
	public void Set_CodeValue(string value){
		m_CodeValue.Empty();
		m_CodeValue.Count=1;
		m_CodeValue[0]=value;
	}

	/// <summary>
	/// Returns defaultValue when the element has no values, so an absent element never throws here;
	/// otherwise only the first value is returned and any others are ignored.
	/// </summary>
	public string GetFirst_CodeValue(string defaultValue){
		if(m_CodeValue.Count==0){
			return defaultValue;
		}
		return m_CodeValue[0];
	}

	/// <summary>
	/// For callers that require a value: an empty element raises ApplicationException naming the
	/// field instead of returning a default.
	/// </summary>
	public string GetFirst_CodeValue() {
		if(m_CodeValue.Count==0){
			throw new ApplicationException("CodeValue is empty");
		}
		return m_CodeValue[0];
	}

	private SH m_CodingSchemeDesignator;		// 0008,0102 Coding Scheme Designator

	public SH CodingSchemeDesignator {
		get { return m_CodingSchemeDesignator; }
	}

	public void Set_CodingSchemeDesignator(string value){
		m_CodingSchemeDesignator.Empty();
		m_CodingSchemeDesignator.Count=1;
		m_CodingSchemeDesignator[0]=value;
	}

	public string GetFirst_CodingSchemeDesignator(string defaultValue){
		if(m_CodingSchemeDesignator.Count==0){
			return defaultValue;
		}
		return m_CodingSchemeDesignator[0];
	}

	public string GetFirst_CodingSchemeDesignator() {
		if(m_CodingSchemeDesignator.Count==0){
			throw new ApplicationException("CodingSchemeDesignator is empty");
		}
		return m_CodingSchemeDesignator[0];
	}

	private SH m_CodingSchemeVersion;		// 0008,0103 Coding Scheme Version

	public SH CodingSchemeVersion {
		get { return m_CodingSchemeVersion; }
	}

	public void Set_CodingSchemeVersion(string value){
		m_CodingSchemeVersion.Empty();
		m_CodingSchemeVersion.Count=1;
		m_CodingSchemeVersion[0]=value;
	}

	public string GetFirst_CodingSchemeVersion(string defaultValue){
		if(m_CodingSchemeVersion.Count==0){
			return defaultValue;
		}
		return m_CodingSchemeVersion[0];
	}

	public string GetFirst_CodingSchemeVersion() {
		if(m_CodingSchemeVersion.Count==0){
			throw new ApplicationException("CodingSchemeVersion is empty");
		}
		return m_CodingSchemeVersion[0];
	}

	private LO m_CodeMeaning;		// 0008,0104 Code Meaning

	public LO CodeMeaning {
		get { return m_CodeMeaning; }
	}

	public void Set_CodeMeaning(string value){
		m_CodeMeaning.Empty();
		m_CodeMeaning.Count=1;
		m_CodeMeaning[0]=value;
	}

	public string GetFirst_CodeMeaning(string defaultValue){
		if(m_CodeMeaning.Count==0){
			return defaultValue;
		}
		return m_CodeMeaning[0];
	}

	public string GetFirst_CodeMeaning() {
		if(m_CodeMeaning.Count==0){
			throw new ApplicationException("CodeMeaning is empty");
		}
		return m_CodeMeaning[0];
	}

	private CS m_ContextIdentifier;		// 0008,010F Context Identifier

	public CS ContextIdentifier {
		get { return m_ContextIdentifier; }
	}

	public void Set_ContextIdentifier(string value){
		m_ContextIdentifier.Empty();
		m_ContextIdentifier.Count=1;
		m_ContextIdentifier[0]=value;
	}

	public string GetFirst_ContextIdentifier(string defaultValue){
		if(m_ContextIdentifier.Count==0){
			return defaultValue;
		}
		return m_ContextIdentifier[0];
	}

	public string GetFirst_ContextIdentifier() {
		if(m_ContextIdentifier.Count==0){
			throw new ApplicationException("ContextIdentifier is empty");
		}
		return m_ContextIdentifier[0];
	}

	private CS m_MappingResource;		// 0008,0105 Mapping Resource

	public CS MappingResource {
		get { return m_MappingResource; }
	}

	public void Set_MappingResource(string value){
		m_MappingResource.Empty();
		m_MappingResource.Count=1;
		m_MappingResource[0]=value;
	}

	public string GetFirst_MappingResource(string defaultValue){
		if(m_MappingResource.Count==0){
			return defaultValue;
		}
		return m_MappingResource[0];
	}

	public string GetFirst_MappingResource() {
		if(m_MappingResource.Count==0){
			throw new ApplicationException("MappingResource is empty");
		}
		return m_MappingResource[0];
	}

	private DT m_ContextGroupVersion;		// 0008,0106 Context Group Version

	public DT ContextGroupVersion {
		get { return m_ContextGroupVersion; }
	}

	/// <summary>
	/// Date-time elements take a DicomDateTime rather than a string but keep the same clear,
	/// size-to-one, assign sequence.
	/// </summary>
	public void Set_ContextGroupVersion(DicomDateTime value){
		m_ContextGroupVersion.Empty();
		m_ContextGroupVersion.Count=1;
		m_ContextGroupVersion[0]=value;
	}

	public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue){
		if(m_ContextGroupVersion.Count==0){
			return defaultValue;
		}
		return m_ContextGroupVersion[0];
	}

	public DicomDateTime GetFirst_ContextGroupVersion() {
		if(m_ContextGroupVersion.Count==0){
			throw new ApplicationException("ContextGroupVersion is empty");
		}
		return m_ContextGroupVersion[0];
	}

	private CS m_ContextGroupExtensionFlag;		// 0008,010B Context Group Extension Flag

	public CS ContextGroupExtensionFlag {
		get { return m_ContextGroupExtensionFlag; }
	}

	/// <summary>
	/// The flag is stored as CS text as given; nothing here checks which values are allowed.
	/// </summary>
	public void Set_ContextGroupExtensionFlag(string value){
		m_ContextGroupExtensionFlag.Empty();
		m_ContextGroupExtensionFlag.Count=1;
		m_ContextGroupExtensionFlag[0]=value;
	}

	public string GetFirst_ContextGroupExtensionFlag(string defaultValue){
		if(m_ContextGroupExtensionFlag.Count==0){
			return defaultValue;
		}
		return m_ContextGroupExtensionFlag[0];
	}

	public string GetFirst_ContextGroupExtensionFlag() {
		if(m_ContextGroupExtensionFlag.Count==0){
			throw new ApplicationException("ContextGroupExtensionFlag is empty");
		}
		return m_ContextGroupExtensionFlag[0];
	}

	private DT m_ContextGroupLocalVersion;		// 0008,0107 Context Group Local Version

	public DT ContextGroupLocalVersion {
		get { return m_ContextGroupLocalVersion; }
	}

	public void Set_ContextGroupLocalVersion(DicomDateTime value){
		m_ContextGroupLocalVersion.Empty();
		m_ContextGroupLocalVersion.Count=1;
		m_ContextGroupLocalVersion[0]=value;
	}

	public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue){
		if(m_ContextGroupLocalVersion.Count==0){
			return defaultValue;
		}
		return m_ContextGroupLocalVersion[0];
	}

	public DicomDateTime GetFirst_ContextGroupLocalVersion() {
		if(m_ContextGroupLocalVersion.Count==0){
			throw new ApplicationException("ContextGroupLocalVersion is empty");
		}
		return m_ContextGroupLocalVersion[0];
	}

	private UI m_ContextGroupExtensionCreatorUID;		// 0008,010D Context Group Extension Creator UID

	public UI ContextGroupExtensionCreatorUID {
		get { return m_ContextGroupExtensionCreatorUID; }
	}

	public void Set_ContextGroupExtensionCreatorUID(string value){
		m_ContextGroupExtensionCreatorUID.Empty();
		m_ContextGroupExtensionCreatorUID.Count=1;
		m_ContextGroupExtensionCreatorUID[0]=value;
	}

	public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue){
		if(m_ContextGroupExtensionCreatorUID.Count==0){
			return defaultValue;
		}
		return m_ContextGroupExtensionCreatorUID[0];
	}

	public string GetFirst_ContextGroupExtensionCreatorUID() {
		if(m_ContextGroupExtensionCreatorUID.Count==0){
			throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
		}
		return m_ContextGroupExtensionCreatorUID[0];
	}

	/// <summary>
	/// Nested collection of modifier items, filled from element 0x2220 in ReadGroup0008 and written
	/// back through its own Write.
	/// </summary>
	private LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence.Collection m_AnatomicRegionModifierSequence;		// 0008,2220 > Anatomic Region Modifier Sequence

	public LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence.Collection AnatomicRegionModifierSequence { 
		get { return m_AnatomicRegionModifierSequence; } 
	}

	/// <summary>
	/// On an empty collection calls Append first, then returns item 0, so repeated calls give the
	/// same first item rather than adding more.
	/// </summary>
	public LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence.Item GetAppend_AnatomicRegionModifierSequence() { 
		if(m_AnatomicRegionModifierSequence.Count==0){
			m_AnatomicRegionModifierSequence.Append();
		}
		return m_AnatomicRegionModifierSequence[0]; 
	}

	/// <summary>
	/// Throws ApplicationException when there are no modifier items; the overload below returns its
	/// argument instead.
	/// </summary>
	public LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence.Item GetFirst_AnatomicRegionModifierSequence() { 
		if(m_AnatomicRegionModifierSequence.Count==0){
			throw new ApplicationException("AnatomicRegionModifierSequence is empty");
		}
		return m_AnatomicRegionModifierSequence[0]; 
	}

	public LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence.Item GetFirst_AnatomicRegionModifierSequence(LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence.Item defaultValue) {
		if(m_AnatomicRegionModifierSequence.Count==0){
			return defaultValue;
		}
		return m_AnatomicRegionModifierSequence[0]; 
	}

	/// <summary>
	/// Every field is built in Create, so the accessors, DoWrite and Validate can use them right
	/// after construction.
	/// </summary>
	public Item(
	) {
		Create();
	}

	private void Create(
	) {
		// Each element is built with its group and element packed into one 32-bit tag, e.g.
		// 0x00080100u is group 0x0008, element 0x0100, the same numbers ReadGroup0008 switches on.
		// Marking each one Optional means DoWrite sends it only when it holds a value.
		m_CodeValue=new SH((DicomTag)0x00080100u);
		m_CodeValue.Mandatory=Mandatories.Optional;
		m_CodingSchemeDesignator=new SH((DicomTag)0x00080102u);
		m_CodingSchemeDesignator.Mandatory=Mandatories.Optional;
		m_CodingSchemeVersion=new SH((DicomTag)0x00080103u);
		m_CodingSchemeVersion.Mandatory=Mandatories.Optional;
		m_CodeMeaning=new LO((DicomTag)0x00080104u);
		m_CodeMeaning.Mandatory=Mandatories.Optional;
		m_ContextIdentifier=new CS((DicomTag)0x0008010Fu);
		m_ContextIdentifier.Mandatory=Mandatories.Optional;
		m_MappingResource=new CS((DicomTag)0x00080105u);
		m_MappingResource.Mandatory=Mandatories.Optional;
		m_ContextGroupVersion=new DT((DicomTag)0x00080106u);
		m_ContextGroupVersion.Mandatory=Mandatories.Optional;
		m_ContextGroupExtensionFlag=new CS((DicomTag)0x0008010Bu);
		m_ContextGroupExtensionFlag.Mandatory=Mandatories.Optional;
		m_ContextGroupLocalVersion=new DT((DicomTag)0x00080107u);
		m_ContextGroupLocalVersion.Mandatory=Mandatories.Optional;
		m_ContextGroupExtensionCreatorUID=new UI((DicomTag)0x0008010Du);
		m_ContextGroupExtensionCreatorUID.Mandatory=Mandatories.Optional;
		m_AnatomicRegionModifierSequence=new LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence.Collection();
	}

	/// <summary>
	/// Appends a new empty item to outputSq and fills it through DoWrite, so each call adds one
	/// more item to the sequence.
	/// </summary>
	public void Write(
		SQ outputSq
	) {
		Sequence outputMsg=outputSq.AddItem();
		DoWrite(outputMsg);
	}

	public string Dump(string margin) {
		return "Unimplemented";
	}	// Dump

	/// <summary>
	/// Replaces every field of to with the result of the matching Copy call and returns to; the
	/// element objects to held before are dropped.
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
		to.m_AnatomicRegionModifierSequence = m_AnatomicRegionModifierSequence.Copy();
		return to;
	} // CopyTo

	/// <summary>
	/// Returns object rather than Item, so callers must cast; a fresh Item is built and then
	/// overwritten field by field by CopyTo.
	/// </summary>
	public object Copy() {
		return CopyTo(new LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.Item());
	} // Copy

    /// <summary>
    /// Public, so a caller can write these elements straight into an existing Sequence item; Write
    /// uses it after creating that item.
    /// </summary>
    public void DoWrite(
            Sequence outputMsg) {
	    // Per-element rule used for all eleven entries below: DontSend suppresses the entry
	    // outright, ReqEmpty writes it even with no values, and any other state writes it only
	    // when Count is above zero. With the Optional state set in Create, an empty CodeValue is
	    // left out, while a one-value CodeValue is added and replaces any element with the same
	    // tag already in outputMsg.
	    if(m_CodeValue.Mandatory != Mandatories.DontSend) {
		    if(m_CodeValue.Mandatory==Mandatories.ReqEmpty || m_CodeValue.Count>0) {
				    outputMsg.Add(m_CodeValue,Sequence.DupFlag.Replace);
		    }
	    }

	    if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
		    if(m_CodingSchemeDesignator.Mandatory==Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count>0) {
				    outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Replace);
		    }
	    }

	    if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
		    if(m_CodingSchemeVersion.Mandatory==Mandatories.ReqEmpty || m_CodingSchemeVersion.Count>0) {
				    outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Replace);
		    }
	    }

	    if(m_CodeMeaning.Mandatory != Mandatories.DontSend) {
		    if(m_CodeMeaning.Mandatory==Mandatories.ReqEmpty || m_CodeMeaning.Count>0) {
				    outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Replace);
		    }
	    }

	    if(m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
		    if(m_ContextIdentifier.Mandatory==Mandatories.ReqEmpty || m_ContextIdentifier.Count>0) {
				    outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Replace);
		    }
	    }

	    if(m_MappingResource.Mandatory != Mandatories.DontSend) {
		    if(m_MappingResource.Mandatory==Mandatories.ReqEmpty || m_MappingResource.Count>0) {
				    outputMsg.Add(m_MappingResource,Sequence.DupFlag.Replace);
		    }
	    }

	    if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
		    if(m_ContextGroupVersion.Mandatory==Mandatories.ReqEmpty || m_ContextGroupVersion.Count>0) {
				    outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Replace);
		    }
	    }

	    if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
		    if(m_ContextGroupExtensionFlag.Mandatory==Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count>0) {
				    outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Replace);
		    }
	    }

	    if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
		    if(m_ContextGroupLocalVersion.Mandatory==Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count>0) {
				    outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Replace);
		    }
	    }

	    if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
		    if(m_ContextGroupExtensionCreatorUID.Mandatory==Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count>0) {
				    outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Replace);
		    }
	    }

	    // The nested collection is written through its own Write(Sequence) rather than
	    // outputMsg.Add.
	    if(m_AnatomicRegionModifierSequence.Mandatory != Mandatories.DontSend) {
		    if(m_AnatomicRegionModifierSequence.Mandatory==Mandatories.ReqEmpty || m_AnatomicRegionModifierSequence.Count>0) {
				    m_AnatomicRegionModifierSequence.Write(outputMsg);
		    }
	    }

    } // DoWrite

	// ReadGroup0008 - reads (0008,nnnn) elements from Sequence.
	private void ReadGroup0008(Group group) {

		// Each element in the group is matched on its element number only; numbers not listed
		// below fall through the switch and are ignored.
		foreach(DataElementBase dataElement in group) {
			ushort element = dataElement.Tag.Element;
			switch(element) { // Element
			case(0x0100):
				// The one-entry array of accepted types is passed with the field by ref to
				// SetDataElement, so the field itself, not only its contents, may be replaced.
				Type[] CodeValueLegalTypes=new Type[]{
						typeof(SH),
				};
				SetDataElement(ref m_CodeValue,dataElement,CodeValueLegalTypes);
				break;
			case(0x0102):
				Type[] CodingSchemeDesignatorLegalTypes=new Type[]{
						typeof(SH),
				};
				SetDataElement(ref m_CodingSchemeDesignator,dataElement,CodingSchemeDesignatorLegalTypes);
				break;
			case(0x0103):
				Type[] CodingSchemeVersionLegalTypes=new Type[]{
						typeof(SH),
				};
				SetDataElement(ref m_CodingSchemeVersion,dataElement,CodingSchemeVersionLegalTypes);
				break;
			case(0x0104):
				Type[] CodeMeaningLegalTypes=new Type[]{
						typeof(LO),
				};
				SetDataElement(ref m_CodeMeaning,dataElement,CodeMeaningLegalTypes);
				break;
			case(0x010f):
				Type[] ContextIdentifierLegalTypes=new Type[]{
						typeof(CS),
				};
				SetDataElement(ref m_ContextIdentifier,dataElement,ContextIdentifierLegalTypes);
				break;
			case(0x0105):
				Type[] MappingResourceLegalTypes=new Type[]{
						typeof(CS),
				};
				SetDataElement(ref m_MappingResource,dataElement,MappingResourceLegalTypes);
				break;
			case(0x0106):
				Type[] ContextGroupVersionLegalTypes=new Type[]{
						typeof(DT),
				};
				SetDataElement(ref m_ContextGroupVersion,dataElement,ContextGroupVersionLegalTypes);
				break;
			case(0x010b):
				Type[] ContextGroupExtensionFlagLegalTypes=new Type[]{
						typeof(CS),
				};
				SetDataElement(ref m_ContextGroupExtensionFlag,dataElement,ContextGroupExtensionFlagLegalTypes);
				break;
			case(0x0107):
				Type[] ContextGroupLocalVersionLegalTypes=new Type[]{
						typeof(DT),
				};
				SetDataElement(ref m_ContextGroupLocalVersion,dataElement,ContextGroupLocalVersionLegalTypes);
				break;
			case(0x010d):
				Type[] ContextGroupExtensionCreatorUIDLegalTypes=new Type[]{
						typeof(UI),
				};
				SetDataElement(ref m_ContextGroupExtensionCreatorUID,dataElement,ContextGroupExtensionCreatorUIDLegalTypes);
				break;
			case(0x2220):
				// Only an SQ element is read into the modifier collection; a non-sequence element
				// with this number is skipped.
				if(dataElement is SQ) {
					m_AnatomicRegionModifierSequence.Read((SQ)dataElement);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Fields are not cleared first, so elements absent from inputMsg keep their current values.
	/// </summary>
	public void Read(
		Sequence inputMsg
	) {
		// Only group 0x0008 is handled; elements in any other group are skipped without error.
		foreach(Group group in inputMsg) {
			ushort groupNumber = group.GroupNumber;
			switch(groupNumber) { // groups
			case(0x0008):
				ReadGroup0008(group);
				break;
			}	// groups
		}
	}	// Read(Sequence)

	/// <summary>
	/// Runs ValidateCount on every element in declaration order, then the nested collection's
	/// Validate; Collection.Validate calls this once per item.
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
		m_AnatomicRegionModifierSequence.Validate();
	}
}	// class Item
}	// namespace
