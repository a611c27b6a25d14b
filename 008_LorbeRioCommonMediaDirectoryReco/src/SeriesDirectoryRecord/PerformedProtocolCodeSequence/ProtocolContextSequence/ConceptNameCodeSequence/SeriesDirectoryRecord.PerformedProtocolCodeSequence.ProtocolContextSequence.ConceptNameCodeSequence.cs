/*
 * Item holds ten optional coded-entry attributes from tag group 0x0008. Each attribute is a typed
 * data element created with its tag in the constructor. Read walks the groups of an input Sequence
 * and hands group 0x0008 to ReadGroup0008, which routes each element by its element number into
 * the matching field. Write appends a new item to an SQ and DoWrite fills it, sending each field
 * according to its Mandatory setting and value count. The Set_ methods replace a field's contents
 * with one value, and the GetFirst_ methods read back the first value. CopyTo and Copy duplicate
 * every field, and Validate checks each field's value count on its own.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Common.Lib.IOD.Module;


namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence {
///  
/// Defines an item of the 'Concept Name Code Sequence' Sequence
///  
public class  Item : ItemBase
{
	/// <summary>
	/// Each field is assigned a fresh element with its tag by Create, which the constructor runs,
	/// so none is null afterwards unless CopyTo assigns a null copy; the getters return these
	/// element objects themselves, so callers can change values directly.
	/// </summary>
	private SH		m_CodeValue;
	private SH		m_CodingSchemeDesignator;
	private SH		m_CodingSchemeVersion;
	private LO		m_CodeMeaning;
	private CS		m_ContextIdentifier;
	private CS		m_MappingResource;
	private DT		m_ContextGroupVersion;
	private CS		m_ContextGroupExtensionFlag;
	private DT		m_ContextGroupLocalVersion;
	private UI		m_ContextGroupExtensionCreatorUID;

#region Accessors/ Mutators: CodeValue

	/// Get accessor: CodeValue
	public SH CodeValue{
		// Returns the live element rather than a snapshot, so changes made through it show up in
		// later writes and copies of this item.
		get{ return m_CodeValue;}
	}
	
	/// Set accessor: CodeValue
	public void Set_CodeValue(string value)
	{
		// Clears the element before sizing it to one slot, so any earlier values are dropped; if
		// CodeValue held two values, Set_CodeValue("X") leaves exactly one value, "X", at index 0.
		m_CodeValue.Empty();
		m_CodeValue.Count=1;
		m_CodeValue[0] = value;
	}
	
	
	/// GetFirst accessor (with default): CodeValue
	public string GetFirst_CodeValue(string defaultValue)
	{
		// Only index 0 is read; a second or later value is never returned by either GetFirst
		// method.
		if(m_CodeValue.Count == 0)
		{
			return defaultValue;
		}else{
			return m_CodeValue[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of CodeValue
	public string GetFirst_CodeValue()
	{
		if(m_CodeValue.Count == 0)
		{
			// Use this overload only when a value must be present; on zero values it throws rather
			// than returning null or an empty string.
			throw new ApplicationException("CodeValue is empty");
		}else{
			return m_CodeValue[0];
		}
	}	

#endregion

#region Accessors/ Mutators: CodingSchemeDesignator

	/// Get accessor: CodingSchemeDesignator
	public SH CodingSchemeDesignator{
		get{ return m_CodingSchemeDesignator;}
	}
	
	/// Set accessor: CodingSchemeDesignator
	public void Set_CodingSchemeDesignator(string value)
	{
		// Same clear, size to one, assign sequence as Set_CodeValue, so the designator always ends
		// up with exactly one value.
		m_CodingSchemeDesignator.Empty();
		m_CodingSchemeDesignator.Count=1;
		m_CodingSchemeDesignator[0] = value;
	}
	
	
	/// GetFirst accessor (with default): CodingSchemeDesignator
	public string GetFirst_CodingSchemeDesignator(string defaultValue)
	{
		if(m_CodingSchemeDesignator.Count == 0)
		{
			return defaultValue;
		}else{
			return m_CodingSchemeDesignator[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of CodingSchemeDesignator
	public string GetFirst_CodingSchemeDesignator()
	{
		// Throws ApplicationException when no value has been set or read, unlike the overload that
		// takes a default.
		if(m_CodingSchemeDesignator.Count == 0)
		{
			throw new ApplicationException("CodingSchemeDesignator is empty");
		}else{
			return m_CodingSchemeDesignator[0];
		}
	}	

#endregion

#region Accessors/ Mutators: CodingSchemeVersion

	/// Get accessor: CodingSchemeVersion
	public SH CodingSchemeVersion{
		get{ return m_CodingSchemeVersion;}
	}
	
	/// Set accessor: CodingSchemeVersion
	public void Set_CodingSchemeVersion(string value)
	{
		// Replaces any existing version values with the single given one.
		m_CodingSchemeVersion.Empty();
		m_CodingSchemeVersion.Count=1;
		m_CodingSchemeVersion[0] = value;
	}
	
	
	/// GetFirst accessor (with default): CodingSchemeVersion
	public string GetFirst_CodingSchemeVersion(string defaultValue)
	{
		if(m_CodingSchemeVersion.Count == 0)
		{
			return defaultValue;
		}else{
			return m_CodingSchemeVersion[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of CodingSchemeVersion
	public string GetFirst_CodingSchemeVersion()
	{
		if(m_CodingSchemeVersion.Count == 0)
		{
			throw new ApplicationException("CodingSchemeVersion is empty");
		}else{
			return m_CodingSchemeVersion[0];
		}
	}	

#endregion

#region Accessors/ Mutators: CodeMeaning

	/// Get accessor: CodeMeaning
	public LO CodeMeaning{
		get{ return m_CodeMeaning;}
	}
	
	/// Set accessor: CodeMeaning
	public void Set_CodeMeaning(string value)
	{
		// CodeMeaning is an LO element, not SH, but it keeps the same single-value replace
		// pattern.
		m_CodeMeaning.Empty();
		m_CodeMeaning.Count=1;
		m_CodeMeaning[0] = value;
	}
	
	
	/// GetFirst accessor (with default): CodeMeaning
	public string GetFirst_CodeMeaning(string defaultValue)
	{
		if(m_CodeMeaning.Count == 0)
		{
			return defaultValue;
		}else{
			return m_CodeMeaning[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of CodeMeaning
	public string GetFirst_CodeMeaning()
	{
		if(m_CodeMeaning.Count == 0)
		{
			throw new ApplicationException("CodeMeaning is empty");
		}else{
			return m_CodeMeaning[0];
		}
	}	

#endregion

#region Accessors/ Mutators: ContextIdentifier

	/// Get accessor: ContextIdentifier
	public CS ContextIdentifier{
		get{ return m_ContextIdentifier;}
	}
	
	/// Set accessor: ContextIdentifier
	public void Set_ContextIdentifier(string value)
	{
		// Overwrites the identifier with exactly one value, whatever was read earlier.
		m_ContextIdentifier.Empty();
		m_ContextIdentifier.Count=1;
		m_ContextIdentifier[0] = value;
	}
	
	
	/// GetFirst accessor (with default): ContextIdentifier
	public string GetFirst_ContextIdentifier(string defaultValue)
	{
		if(m_ContextIdentifier.Count == 0)
		{
			return defaultValue;
		}else{
			return m_ContextIdentifier[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of ContextIdentifier
	public string GetFirst_ContextIdentifier()
	{
		if(m_ContextIdentifier.Count == 0)
		{
			throw new ApplicationException("ContextIdentifier is empty");
		}else{
			return m_ContextIdentifier[0];
		}
	}	

#endregion

#region Accessors/ Mutators: MappingResource

	/// Get accessor: MappingResource
	public CS MappingResource{
		get{ return m_MappingResource;}
	}
	
	/// Set accessor: MappingResource
	public void Set_MappingResource(string value)
	{
		m_MappingResource.Empty();
		m_MappingResource.Count=1;
		m_MappingResource[0] = value;
	}
	
	
	/// GetFirst accessor (with default): MappingResource
	public string GetFirst_MappingResource(string defaultValue)
	{
		// The caller's defaultValue, which may be null, comes back unchanged when the element
		// holds no values.
		if(m_MappingResource.Count == 0)
		{
			return defaultValue;
		}else{
			return m_MappingResource[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of MappingResource
	public string GetFirst_MappingResource()
	{
		if(m_MappingResource.Count == 0)
		{
			throw new ApplicationException("MappingResource is empty");
		}else{
			return m_MappingResource[0];
		}
	}	

#endregion

#region Accessors/ Mutators: ContextGroupVersion

	/// Get accessor: ContextGroupVersion
	public DT ContextGroupVersion{
		get{ return m_ContextGroupVersion;}
	}
	
	/// Set accessor: ContextGroupVersion
	public void Set_ContextGroupVersion(DicomDateTime value)
	{
		// The two DT fields take a DicomDateTime instead of a string, but the replace pattern is
		// the same.
		m_ContextGroupVersion.Empty();
		m_ContextGroupVersion.Count=1;
		m_ContextGroupVersion[0] = value;
	}
	
	
	/// GetFirst accessor (with default): ContextGroupVersion
	public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
	{
		// For an empty DT element the default DicomDateTime is returned as given, with no parsing
		// or conversion.
		if(m_ContextGroupVersion.Count == 0)
		{
			return defaultValue;
		}else{
			return m_ContextGroupVersion[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of ContextGroupVersion
	public DicomDateTime GetFirst_ContextGroupVersion()
	{
		if(m_ContextGroupVersion.Count == 0)
		{
			throw new ApplicationException("ContextGroupVersion is empty");
		}else{
			return m_ContextGroupVersion[0];
		}
	}	

#endregion

#region Accessors/ Mutators: ContextGroupExtensionFlag

	/// Get accessor: ContextGroupExtensionFlag
	public CS ContextGroupExtensionFlag{
		get{ return m_ContextGroupExtensionFlag;}
	}
	
	/// Set accessor: ContextGroupExtensionFlag
	public void Set_ContextGroupExtensionFlag(string value)
	{
		// Leaves exactly one flag value; the content of the string is not checked here.
		m_ContextGroupExtensionFlag.Empty();
		m_ContextGroupExtensionFlag.Count=1;
		m_ContextGroupExtensionFlag[0] = value;
	}
	
	
	/// GetFirst accessor (with default): ContextGroupExtensionFlag
	public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
	{
		if(m_ContextGroupExtensionFlag.Count == 0)
		{
			return defaultValue;
		}else{
			return m_ContextGroupExtensionFlag[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of ContextGroupExtensionFlag
	public string GetFirst_ContextGroupExtensionFlag()
	{
		if(m_ContextGroupExtensionFlag.Count == 0)
		{
			throw new ApplicationException("ContextGroupExtensionFlag is empty");
		}else{
			return m_ContextGroupExtensionFlag[0];
		}
	}	

#endregion

#region Accessors/ Mutators: ContextGroupLocalVersion

	/// Get accessor: ContextGroupLocalVersion
	public DT ContextGroupLocalVersion{
		get{ return m_ContextGroupLocalVersion;}
	}
	
	/// Set accessor: ContextGroupLocalVersion
	public void Set_ContextGroupLocalVersion(DicomDateTime value)
	{
		m_ContextGroupLocalVersion.Empty();
		m_ContextGroupLocalVersion.Count=1;
		m_ContextGroupLocalVersion[0] = value;
	}
	
	
	/// GetFirst accessor (with default): ContextGroupLocalVersion
	public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
	{
		// Returns the first stored DicomDateTime or the caller's default when the element is
		// empty.
		if(m_ContextGroupLocalVersion.Count == 0)
		{
			return defaultValue;
		}else{
			return m_ContextGroupLocalVersion[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of ContextGroupLocalVersion
	public DicomDateTime GetFirst_ContextGroupLocalVersion()
	{
		if(m_ContextGroupLocalVersion.Count == 0)
		{
			throw new ApplicationException("ContextGroupLocalVersion is empty");
		}else{
			return m_ContextGroupLocalVersion[0];
		}
	}	

#endregion

#region Accessors/ Mutators: ContextGroupExtensionCreatorUID

	/// Get accessor: ContextGroupExtensionCreatorUID
	public UI ContextGroupExtensionCreatorUID{
		get{ return m_ContextGroupExtensionCreatorUID;}
	}
	
	/// Set accessor: ContextGroupExtensionCreatorUID
	public void Set_ContextGroupExtensionCreatorUID(string value)
	{
		// Sets one UID value; its format is not checked at this point.
		m_ContextGroupExtensionCreatorUID.Empty();
		m_ContextGroupExtensionCreatorUID.Count=1;
		m_ContextGroupExtensionCreatorUID[0] = value;
	}
	
	
	/// GetFirst accessor (with default): ContextGroupExtensionCreatorUID
	public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
	{
		if(m_ContextGroupExtensionCreatorUID.Count == 0)
		{
			return defaultValue;
		}else{
			return m_ContextGroupExtensionCreatorUID[0];
		}
	}	
	/// GetFirst accessor (with exception): first item of ContextGroupExtensionCreatorUID
	public string GetFirst_ContextGroupExtensionCreatorUID()
	{
		if(m_ContextGroupExtensionCreatorUID.Count == 0)
		{
			throw new ApplicationException("ContextGroupExtensionCreatorUID is empty");
		}else{
			return m_ContextGroupExtensionCreatorUID[0];
		}
	}	

#endregion


	/// Constructor
	public Item()
	{
		// Create has to run before any accessor, because every accessor dereferences the element
		// fields.
		Create();
	}
	/// <summary>
	/// Create all data elements for this class
	/// </summary>
	private void Create(){
		// Every element starts as Optional, so by default DoWrite sends it only when it has at
		// least one value; changing Mandatory on an element changes that rule.
		m_CodeValue = new SH(new DicomTag(0x0008,0x0100)); 
		m_CodeValue.Mandatory = Mandatories.Optional;
		
		m_CodingSchemeDesignator = new SH(new DicomTag(0x0008,0x0102)); 
		m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
		
		m_CodingSchemeVersion = new SH(new DicomTag(0x0008,0x0103)); 
		m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
		
		m_CodeMeaning = new LO(new DicomTag(0x0008,0x0104)); 
		m_CodeMeaning.Mandatory = Mandatories.Optional;
		
		// The element numbers are not in ascending order here (0x010f before 0x0105);
		// ReadGroup0008 matches by value, so the order of creation has no effect on reading.
		m_ContextIdentifier = new CS(new DicomTag(0x0008,0x010f)); 
		m_ContextIdentifier.Mandatory = Mandatories.Optional;
		
		m_MappingResource = new CS(new DicomTag(0x0008,0x0105)); 
		m_MappingResource.Mandatory = Mandatories.Optional;
		
		m_ContextGroupVersion = new DT(new DicomTag(0x0008,0x0106)); 
		m_ContextGroupVersion.Mandatory = Mandatories.Optional;
		
		m_ContextGroupExtensionFlag = new CS(new DicomTag(0x0008,0x010b)); 
		m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
		
		m_ContextGroupLocalVersion = new DT(new DicomTag(0x0008,0x0107)); 
		m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
		
		m_ContextGroupExtensionCreatorUID = new UI(new DicomTag(0x0008,0x010d)); 
		m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
	}

	/// <summary>
	/// Write contents of this ItemBase to an output sequence
	/// </summary>
	public void Write(SQ outputSq){
		// AddItem gives a new item inside outputSq and DoWrite fills that item, so each call adds
		// another item to the sequence rather than reusing an earlier one.
		Sequence newItem = outputSq.AddItem();
		DoWrite(newItem);
	}

	public string Dump(string margin){
	
		return "Unimplemented";
	}
	
	public Item CopyTo(Item to){

		// Each element's Copy result is cast back to its own type and stored in 'to', replacing
		// the element objects 'to' had before; 'to' is returned so the call can be chained.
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
	public object Copy(){
		// The new Item first builds its own elements through Create, and CopyTo then replaces all
		// ten of them with copies of this item's elements.
		return CopyTo(new Item());
	}
	
	#region Write private implementation
	public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg){

		// Rule for every field in DoWrite: DontSend is never written; ReqEmpty is written even
		// with zero values; any other setting is written only when Count is above zero. For
		// example, an Optional CodeValue with Count 0 is skipped, and the same field set ReqEmpty
		// is sent with no value.
		if(m_CodeValue.Mandatory != Mandatories.DontSend){
			if(m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0)	{
				// Replace is passed as the duplicate flag for this tag, so writing into a Sequence
				// that already holds the tag goes through the replace handling, not an add.
				outputMsg.Add(m_CodeValue,Sequence.DupFlag.Replace);
			}
		}
		if(m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend){
			if(m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0)	{
				outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Replace);
			}
		}
		if(m_CodingSchemeVersion.Mandatory != Mandatories.DontSend){
			// The same send rule is applied in turn to each remaining field, in declaration order,
			// each with the Replace duplicate flag.
			if(m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0)	{
				outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Replace);
			}
		}
		if(m_CodeMeaning.Mandatory != Mandatories.DontSend){
			if(m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0)	{
				outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Replace);
			}
		}
		if(m_ContextIdentifier.Mandatory != Mandatories.DontSend){
			if(m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0)	{
				outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Replace);
			}
		}
		if(m_MappingResource.Mandatory != Mandatories.DontSend){
			if(m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0)	{
				outputMsg.Add(m_MappingResource,Sequence.DupFlag.Replace);
			}
		}
		if(m_ContextGroupVersion.Mandatory != Mandatories.DontSend){
			// The two DT fields follow the same send rule; their type plays no part in the
			// decision.
			if(m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0)	{
				outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Replace);
			}
		}
		if(m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend){
			if(m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0)	{
				outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Replace);
			}
		}
		if(m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend){
			if(m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0)	{
				outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Replace);
			}
		}
		if(m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend){
			// The last field written; after this, outputMsg holds only the fields that passed the
			// send rule.
			if(m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0)	{
				outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Replace);
			}
		}
	}
	#endregion

	#region Read private implementation
	private void ReadGroup0008(Group group){

		// Element numbers not listed in the switch are passed over without error, so unknown
		// attributes in group 0x0008 are ignored.
		foreach(DataElementBase dataElement in group){
			switch(dataElement.Tag.Element){
			case 0x0100: 
					// The field is passed by ref so SetDataElement can assign it; the Type array
					// lists the element type accepted for this tag.
					SetDataElement(ref m_CodeValue, dataElement, new Type[]{typeof(SH)});
					break;
			case 0x0102: 
					SetDataElement(ref m_CodingSchemeDesignator, dataElement, new Type[]{typeof(SH)});
					break;
			case 0x0103: 
					SetDataElement(ref m_CodingSchemeVersion, dataElement, new Type[]{typeof(SH)});
					break;
			case 0x0104: 
					SetDataElement(ref m_CodeMeaning, dataElement, new Type[]{typeof(LO)});
					break;
			case 0x010f: 
					SetDataElement(ref m_ContextIdentifier, dataElement, new Type[]{typeof(CS)});
					break;
			case 0x0105: 
					SetDataElement(ref m_MappingResource, dataElement, new Type[]{typeof(CS)});
					break;
			case 0x0106: 
					// The DT fields accept only typeof(DT), so each read is tied to the type that
					// Create gave the field.
					SetDataElement(ref m_ContextGroupVersion, dataElement, new Type[]{typeof(DT)});
					break;
			case 0x010b: 
					SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, new Type[]{typeof(CS)});
					break;
			case 0x0107: 
					SetDataElement(ref m_ContextGroupLocalVersion, dataElement, new Type[]{typeof(DT)});
					break;
			case 0x010d: 
					// Last case; attributes not seen in the input keep the values they had before
					// Read.
					SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, new Type[]{typeof(UI)});
					break;
			}
		}
	}
	
	/// <summary>
	/// Read the message 
	/// </summary>
	/// <param name="inputMsg"></param>
	public void Read(Sequence inputMsg){

		// now loop over all the groups
		foreach(Group group in inputMsg){
			// Only group 0x0008 is read and every other group is skipped. Read does not reset the
			// fields first, so reading into an item that already holds values only overwrites the
			// tags found in the input.
			switch(group.GroupNumber){
			case 0x0008: 
					ReadGroup0008(group);
				break;
			default:
				break;
			}
		}
	}
	#endregion

	/// <summary>
	/// Check if rules are ok
	/// </summary>
	public void Validate(){
		// no rules
		m_CodeValue.ValidateCount(); 
		// Each call checks one element on its own and no rule links one field to another; if one
		// call throws, the elements after it are not checked.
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
