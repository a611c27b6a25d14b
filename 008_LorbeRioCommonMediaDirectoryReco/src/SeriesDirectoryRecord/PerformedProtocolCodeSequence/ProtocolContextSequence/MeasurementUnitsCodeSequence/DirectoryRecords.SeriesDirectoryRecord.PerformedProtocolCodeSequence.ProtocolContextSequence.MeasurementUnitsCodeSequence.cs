/*
 * Models one item of a nested code sequence as ten data elements: short strings, a long string,
 * code strings, date-times and a UID, each held in its own field. The constructor builds every
 * element with its tag and marks it optional. Callers then fill the elements through the Set_
 * methods, or through Read, which walks the groups of an incoming Sequence and fills fields from
 * group 0x0008 entries. Write appends a new item to an SQ, and DoWrite decides element by element
 * what goes into it. CopyTo and Copy build a new item from each element's Copy result, and
 * Validate runs count checks over all ten elements.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence {
	/// <summary>
	/// The ten fields are shared by all members: Create assigns them, the setters and Read refill
	/// or replace them, and DoWrite, CopyTo and Validate visit them in the same fixed order.
	/// </summary>
	public class Item : ItemBase
	{
		// attributes
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeValue
		/// </summary>
		private SH m_CodeValue;
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeValue
		/// </summary>
		public SH CodeValue{
			// The property returns the element object itself rather than its first value, so
			// callers can inspect every value and its Mandatory setting. The GetFirst_ methods are
			// the shortcut for the single-value case.
			get {
				return m_CodeValue;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeValue
		/// </summary>
		public void Set_CodeValue( string value){
			// Emptying first and then setting Count to 1 leaves one slot, so a setter replaces
			// earlier values instead of appending. For example, after Set_CodeValue("a") and then
			// Set_CodeValue("b"), GetFirst_CodeValue() returns "b".
			m_CodeValue.Empty();
			m_CodeValue.Count=1;
			m_CodeValue[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeValue
		/// </summary>
		public string GetFirst_CodeValue( string defaultValue){
			// An element with no values returns the caller's default instead of throwing. Any
			// values after the first are ignored by both GetFirst_ overloads.
			if( m_CodeValue.Count==0){
				return defaultValue;
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeValue
		/// </summary>
		public string GetFirst_CodeValue(){
			// This overload is for callers that require a value: an element with zero values
			// raises ApplicationException naming the field, rather than returning a default.
			if( m_CodeValue.Count==0){
				throw new ApplicationException( "CodeValue is empty");
			}
			return m_CodeValue[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeDesignator
		/// </summary>
		private SH m_CodingSchemeDesignator;
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeDesignator
		/// </summary>
		public SH CodingSchemeDesignator{
			get {
				return m_CodingSchemeDesignator;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeDesignator
		/// </summary>
		public void Set_CodingSchemeDesignator( string value){
			m_CodingSchemeDesignator.Empty();
			m_CodingSchemeDesignator.Count=1;
			m_CodingSchemeDesignator[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeDesignator
		/// </summary>
		public string GetFirst_CodingSchemeDesignator( string defaultValue){
			if( m_CodingSchemeDesignator.Count==0){
				return defaultValue;
			}
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeDesignator
		/// </summary>
		public string GetFirst_CodingSchemeDesignator(){
			if( m_CodingSchemeDesignator.Count==0){
				throw new ApplicationException( "CodingSchemeDesignator is empty");
			}
			return m_CodingSchemeDesignator[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeVersion
		/// </summary>
		private SH m_CodingSchemeVersion;
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeVersion
		/// </summary>
		public SH CodingSchemeVersion{
			get {
				return m_CodingSchemeVersion;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeVersion
		/// </summary>
		public void Set_CodingSchemeVersion( string value){
			m_CodingSchemeVersion.Empty();
			m_CodingSchemeVersion.Count=1;
			m_CodingSchemeVersion[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeVersion
		/// </summary>
		public string GetFirst_CodingSchemeVersion( string defaultValue){
			if( m_CodingSchemeVersion.Count==0){
				return defaultValue;
			}
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodingSchemeVersion
		/// </summary>
		public string GetFirst_CodingSchemeVersion(){
			if( m_CodingSchemeVersion.Count==0){
				throw new ApplicationException( "CodingSchemeVersion is empty");
			}
			return m_CodingSchemeVersion[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeMeaning
		/// </summary>
		private LO m_CodeMeaning;
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeMeaning
		/// </summary>
		public LO CodeMeaning{
			get {
				return m_CodeMeaning;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeMeaning
		/// </summary>
		public void Set_CodeMeaning( string value){
			// CodeMeaning is an LO element rather than SH, but its setter and getters follow the
			// same replace-with-one-value and first-value rules.
			m_CodeMeaning.Empty();
			m_CodeMeaning.Count=1;
			m_CodeMeaning[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeMeaning
		/// </summary>
		public string GetFirst_CodeMeaning( string defaultValue){
			if( m_CodeMeaning.Count==0){
				return defaultValue;
			}
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.CodeMeaning
		/// </summary>
		public string GetFirst_CodeMeaning(){
			if( m_CodeMeaning.Count==0){
				throw new ApplicationException( "CodeMeaning is empty");
			}
			return m_CodeMeaning[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextIdentifier
		/// </summary>
		private CS m_ContextIdentifier;
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextIdentifier
		/// </summary>
		public CS ContextIdentifier{
			get {
				return m_ContextIdentifier;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextIdentifier
		/// </summary>
		public void Set_ContextIdentifier( string value){
			m_ContextIdentifier.Empty();
			m_ContextIdentifier.Count=1;
			m_ContextIdentifier[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextIdentifier
		/// </summary>
		public string GetFirst_ContextIdentifier( string defaultValue){
			if( m_ContextIdentifier.Count==0){
				return defaultValue;
			}
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextIdentifier
		/// </summary>
		public string GetFirst_ContextIdentifier(){
			if( m_ContextIdentifier.Count==0){
				throw new ApplicationException( "ContextIdentifier is empty");
			}
			return m_ContextIdentifier[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.MappingResource
		/// </summary>
		private CS m_MappingResource;
		/// <summary>
		/// MeasurementUnitsCodeSequence.MappingResource
		/// </summary>
		public CS MappingResource{
			get {
				return m_MappingResource;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.MappingResource
		/// </summary>
		public void Set_MappingResource( string value){
			m_MappingResource.Empty();
			m_MappingResource.Count=1;
			m_MappingResource[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.MappingResource
		/// </summary>
		public string GetFirst_MappingResource( string defaultValue){
			if( m_MappingResource.Count==0){
				return defaultValue;
			}
			return m_MappingResource[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.MappingResource
		/// </summary>
		public string GetFirst_MappingResource(){
			if( m_MappingResource.Count==0){
				throw new ApplicationException( "MappingResource is empty");
			}
			return m_MappingResource[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupVersion
		/// </summary>
		private DT m_ContextGroupVersion;
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupVersion
		/// </summary>
		public DT ContextGroupVersion{
			get {
				return m_ContextGroupVersion;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupVersion
		/// </summary>
		public void Set_ContextGroupVersion( DicomDateTime value){
			// The date-time elements take and return a DicomDateTime rather than a string; the
			// empty-then-one-slot sequence is the same as for the string setters.
			m_ContextGroupVersion.Empty();
			m_ContextGroupVersion.Count=1;
			m_ContextGroupVersion[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupVersion
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue){
			// For DT elements the default is a DicomDateTime supplied by the caller, returned
			// unchanged when the element has no values.
			if( m_ContextGroupVersion.Count==0){
				return defaultValue;
			}
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupVersion
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupVersion(){
			if( m_ContextGroupVersion.Count==0){
				throw new ApplicationException( "ContextGroupVersion is empty");
			}
			return m_ContextGroupVersion[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionFlag
		/// </summary>
		private CS m_ContextGroupExtensionFlag;
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionFlag
		/// </summary>
		public CS ContextGroupExtensionFlag{
			get {
				return m_ContextGroupExtensionFlag;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionFlag
		/// </summary>
		public void Set_ContextGroupExtensionFlag( string value){
			m_ContextGroupExtensionFlag.Empty();
			m_ContextGroupExtensionFlag.Count=1;
			m_ContextGroupExtensionFlag[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionFlag
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag( string defaultValue){
			if( m_ContextGroupExtensionFlag.Count==0){
				return defaultValue;
			}
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionFlag
		/// </summary>
		public string GetFirst_ContextGroupExtensionFlag(){
			if( m_ContextGroupExtensionFlag.Count==0){
				throw new ApplicationException( "ContextGroupExtensionFlag is empty");
			}
			return m_ContextGroupExtensionFlag[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupLocalVersion
		/// </summary>
		private DT m_ContextGroupLocalVersion;
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupLocalVersion
		/// </summary>
		public DT ContextGroupLocalVersion{
			get {
				return m_ContextGroupLocalVersion;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupLocalVersion
		/// </summary>
		public void Set_ContextGroupLocalVersion( DicomDateTime value){
			m_ContextGroupLocalVersion.Empty();
			m_ContextGroupLocalVersion.Count=1;
			m_ContextGroupLocalVersion[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupLocalVersion
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue){
			if( m_ContextGroupLocalVersion.Count==0){
				return defaultValue;
			}
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupLocalVersion
		/// </summary>
		public DicomDateTime GetFirst_ContextGroupLocalVersion(){
			if( m_ContextGroupLocalVersion.Count==0){
				throw new ApplicationException( "ContextGroupLocalVersion is empty");
			}
			return m_ContextGroupLocalVersion[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionCreatorUID
		/// </summary>
		private UI m_ContextGroupExtensionCreatorUID;
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionCreatorUID
		/// </summary>
		public UI ContextGroupExtensionCreatorUID{
			get {
				return m_ContextGroupExtensionCreatorUID;
			}
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionCreatorUID
		/// </summary>
		public void Set_ContextGroupExtensionCreatorUID( string value){
			m_ContextGroupExtensionCreatorUID.Empty();
			m_ContextGroupExtensionCreatorUID.Count=1;
			m_ContextGroupExtensionCreatorUID[0] = value;
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionCreatorUID
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue){
			if( m_ContextGroupExtensionCreatorUID.Count==0){
				return defaultValue;
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}
		/// <summary>
		/// MeasurementUnitsCodeSequence.ContextGroupExtensionCreatorUID
		/// </summary>
		public string GetFirst_ContextGroupExtensionCreatorUID(){
			if( m_ContextGroupExtensionCreatorUID.Count==0){
				throw new ApplicationException( "ContextGroupExtensionCreatorUID is empty");
			}
			return m_ContextGroupExtensionCreatorUID[0];
		}

		// constructor
		public Item(){

			// Create has to run before any other member is used, because every setter, getter,
			// DoWrite, CopyTo and Validate dereferences the fields it assigns.
			Create();
		}

		// private method
		private void Create(){
			// Each tag packs the group and element numbers into one integer. For example, 524544
			// is 0x00080100: group 0x0008, element 0x0100, the same pair ReadGroup0008 matches for
			// CodeValue. All ten elements start as Optional, so with no later change DoWrite
			// writes only those that hold a value.
			m_CodeValue = new SH(524544);
			m_CodeValue.Mandatory = Mandatories.Optional;
			m_CodingSchemeDesignator = new SH(524546);
			m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
			m_CodingSchemeVersion = new SH(524547);
			m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
			m_CodeMeaning = new LO(524548);
			m_CodeMeaning.Mandatory = Mandatories.Optional;
			// Tags do not rise in field order: ContextIdentifier is 0x0008010F yet comes before
			// MappingResource at 0x00080105. DoWrite, CopyTo and Validate follow this field order,
			// not tag order.
			m_ContextIdentifier = new CS(524559);
			m_ContextIdentifier.Mandatory = Mandatories.Optional;
			m_MappingResource = new CS(524549);
			m_MappingResource.Mandatory = Mandatories.Optional;
			m_ContextGroupVersion = new DT(524550);
			m_ContextGroupVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionFlag = new CS(524555);
			m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
			m_ContextGroupLocalVersion = new DT(524551);
			m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
			m_ContextGroupExtensionCreatorUID = new UI(524557);
			m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
		}
		// public method
		public void Write( SQ outputSq){
			// create sequence item
			Sequence item = outputSq.AddItem();

			// contain all its elements
			DoWrite( item);
		}
		public string Dump( string margin){
			return "Unimplemented";
		}
		// copy of this item
		public Item CopyTo( Item to){
			// Every field of the target is overwritten with a cast copy of this item's element, so
			// the element objects previously held by the target, with their values and Mandatory
			// settings, are dropped. A Copy result of a different type would make the cast throw
			// InvalidCastException.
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
			// Returning the target lets Copy hand a newly built Item straight back to its caller.
			return to;
		}
		/// <summary>
		/// The new Item's constructor builds fresh elements that CopyTo immediately replaces. The
		/// result is typed object, so callers cast it back to Item.
		/// </summary>
		public object Copy(){
			return CopyTo( new Item());
		}

		/// <summary>
		/// Fills a sequence item that already exists. Write is the entry point that creates the
		/// item first; calling DoWrite directly adds these elements to whatever Sequence is passed.
		/// </summary>
		public void DoWrite( Sequence outputMsg)
		{
			// For each element, DontSend suppresses it entirely, and ReqEmpty forces it out even
			// with zero values. Any other setting, including the Optional given by Create, writes
			// it only when Count is above zero. For example, if CodeValue holds one value and
			// CodeMeaning none, both Optional, only CodeValue is added here.
			if( m_CodeValue.Mandatory != Mandatories.DontSend) {
				if( (m_CodeValue.Mandatory == Mandatories.ReqEmpty) || (m_CodeValue.Count >0))
				outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
			}
			if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
				if( (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count >0))
				outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
			}
			if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
				if( (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count >0))
				outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
			}
			// The same three-way rule applies to every element, and each Add passes
			// DupFlag.Replace.
			if( m_CodeMeaning.Mandatory != Mandatories.DontSend) {
				if( (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty) || (m_CodeMeaning.Count >0))
				outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
			}
			if( m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
				if( (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty) || (m_ContextIdentifier.Count >0))
				outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
			}
			if( m_MappingResource.Mandatory != Mandatories.DontSend) {
				if( (m_MappingResource.Mandatory == Mandatories.ReqEmpty) || (m_MappingResource.Count >0))
				outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
			}
			if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
				if( (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count >0))
				outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
			}
			if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
				if( (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count >0))
				outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
			}
			if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
				if( (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count >0))
				outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
			}
			// This is the last element in the fixed write order; nothing follows it in the item.
			if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
				if( (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count >0))
				outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
			}

		}
		/// <summary>
		/// Element numbers are matched only within the group passed in. An element number not
		/// listed below is skipped without error, and a repeated element number reaches
		/// SetDataElement once per occurrence.
		/// </summary>
		private void ReadGroup0008( Group group){
			foreach( DataElementBase de in group){
				switch( de.Tag.Element){
					case 0x0100:	// CodeValue
						// The field is passed by ref together with the expected element type, so
						// SetDataElement from the base class can replace the field object itself,
						// not just its values.
						SetDataElement( ref m_CodeValue, de, typeof(SH));
						break;
					case 0x0102:	// CodingSchemeDesignator
						SetDataElement( ref m_CodingSchemeDesignator, de, typeof(SH));
						break;
					case 0x0103:	// CodingSchemeVersion
						SetDataElement( ref m_CodingSchemeVersion, de, typeof(SH));
						break;
					case 0x0104:	// CodeMeaning
						SetDataElement( ref m_CodeMeaning, de, typeof(LO));
						break;
					// The case order differs from tag order (0x010f before 0x0105), but a switch
					// matches by value, so the order of cases has no effect.
					case 0x010f:	// ContextIdentifier
						SetDataElement( ref m_ContextIdentifier, de, typeof(CS));
						break;
					case 0x0105:	// MappingResource
						SetDataElement( ref m_MappingResource, de, typeof(CS));
						break;
					case 0x0106:	// ContextGroupVersion
						SetDataElement( ref m_ContextGroupVersion, de, typeof(DT));
						break;
					case 0x010b:	// ContextGroupExtensionFlag
						SetDataElement( ref m_ContextGroupExtensionFlag, de, typeof(CS));
						break;
					case 0x0107:	// ContextGroupLocalVersion
						SetDataElement( ref m_ContextGroupLocalVersion, de, typeof(DT));
						break;
					case 0x010d:	// ContextGroupExtensionCreatorUID
						SetDataElement( ref m_ContextGroupExtensionCreatorUID, de, typeof(UI));
						break;
				}
			}
		}
		/// <summary>
		/// Only group 0x0008 is read, and groups with any other number are skipped. Fields whose
		/// elements are absent from the input keep whatever Create or earlier setters put there, so
		/// reading into a used item merges rather than resets.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach( Group group in inputMsg){
				switch( group.GroupNumber){
					case 0x0008:
						ReadGroup0008( group);
						break;
				}
			}
		}
		/// <summary>
		/// Runs the count check on each of the ten elements in field order. Which counts are
		/// accepted, and whether a failure throws, is decided by each element's ValidateCount.
		/// </summary>
		public void Validate(){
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
