/*
 * Holds one item of a sequence as a set of typed data elements for image pixel attributes, and
 * moves them in and out of a Sequence. Create builds every element with a fixed tag and a
 * requirement flag, and the Set_, GetFirst_ and property members read and change those elements
 * between input and output. Read walks the groups of an incoming Sequence and hands group 0x0028
 * and 0x7FE0 elements to the base class's SetDataElement, which is given each matching field by
 * reference. Write and DoWrite add the fields back to an output item, each gated by its
 * requirement flag and value count. CopyTo and Copy duplicate the fields element by element, and
 * Validate asks every element to check its own value count.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.IconImageSequence {
/// <summary>
/// Each instance owns twenty-one element fields, one per tag it handles, and the constructor fills
/// all of them through Create before any member can be used.
/// </summary>
public class Item
	: ItemBase
	{
      // Private Members
	/// <summary>
    ///SamplesPerPixel以下同じ。指定された<see cref="LorbeRio.Common.Lib.DataElement.US">US</see> オブジェクト、または<see cref="LorbeRio.Common.Lib.DataElement.DataElementBase">DataElementBase</see>を返します。読み出し専用。
	/// </summary>
	private LorbeRio.Common.Lib.DataElement.US m_SamplesPerPixel;
	/// <summary>
	/// The same pattern as SamplesPerPixel holds for this field and for each single-typed field
	/// below: a property returns the element, Set_ stores one value, and the two GetFirst_
	/// overloads read value 0.
	/// </summary>
	private LorbeRio.Common.Lib.DataElement.CS m_PhotometricInterpretation;
	private LorbeRio.Common.Lib.DataElement.US m_Rows;
	private LorbeRio.Common.Lib.DataElement.US m_Columns;
	private LorbeRio.Common.Lib.DataElement.US m_BitsAllocated;
	private LorbeRio.Common.Lib.DataElement.US m_BitsStored;
	private LorbeRio.Common.Lib.DataElement.US m_HighBit;
	private LorbeRio.Common.Lib.DataElement.US m_PixelRepresentation;
	/// <summary>
	/// Declared as OData so it can hold either an OW or an OB element; Create starts it as OW, and
	/// Set_PixelData or Read may swap in the other type.
	/// </summary>
	private LorbeRio.Common.Lib.DataElement.OData m_PixelData;
	private LorbeRio.Common.Lib.DataElement.US m_PlanarConfiguration;
	private LorbeRio.Common.Lib.DataElement.IS m_PixelAspectRatio;
	/// <summary>
	/// Declared as DataElementBase because this value and the three descriptors below may be held
	/// as either US or SS; Create starts each of them as US.
	/// </summary>
	private LorbeRio.Common.Lib.DataElement.DataElementBase m_SmallestImagePixelValue;
	private LorbeRio.Common.Lib.DataElement.DataElementBase m_LargestImagePixelValue;
	private LorbeRio.Common.Lib.DataElement.DataElementBase m_RedPaletteColorLookupTableDescriptor;
	private LorbeRio.Common.Lib.DataElement.DataElementBase m_GreenPaletteColorLookupTableDescriptor;
	private LorbeRio.Common.Lib.DataElement.DataElementBase m_BluePaletteColorLookupTableDescriptor;
	/// <summary>
	/// The three palette data fields have no setter, so their values change only through the object
	/// returned by the property, through Read, or through CopyTo.
	/// </summary>
	private LorbeRio.Common.Lib.DataElement.OW m_RedPaletteColorLookupTableData;
	private LorbeRio.Common.Lib.DataElement.OW m_GreenPaletteColorLookupTableData;
	private LorbeRio.Common.Lib.DataElement.OW m_BluePaletteColorLookupTableData;
	/// <summary>
	/// Like the palette data, the ICC profile has only a getter and is filled through the returned
	/// OB object, Read or CopyTo.
	/// </summary>
	private LorbeRio.Common.Lib.DataElement.OB m_ICCProfile;
	private LorbeRio.Common.Lib.DataElement.UT m_PixelDataProviderURL;
      // Property
	public LorbeRio.Common.Lib.DataElement.US SamplesPerPixel{
		// Returns the element held in the field, not a copy, so changes made through it are seen
		// by DoWrite, CopyTo and Validate.
		get{return m_SamplesPerPixel;}
	}
	/// <summary>
	/// Empty clears any earlier values, Count = 1 sizes the element to one slot, and index 0 is
	/// then written; a field read in with two values, for example, ends with exactly one.
	/// </summary>
	public void Set_SamplesPerPixel(ushort value){
		m_SamplesPerPixel.Empty();
		m_SamplesPerPixel.Count = 1;
		m_SamplesPerPixel[0] = value;
	}
	/// <summary>
	/// Returns defaultValue only when the element has no values; when several are present only
	/// index 0 is returned and the rest are ignored.
	/// </summary>
	public ushort GetFirst_SamplesPerPixel(ushort defaultValue){
		if(m_SamplesPerPixel.Count == 0)
			return defaultValue;
		return m_SamplesPerPixel[0];
	}
	public ushort GetFirst_SamplesPerPixel(){
		if(m_SamplesPerPixel.Count == 0)
			throw new System.ApplicationException("SamplesPerPixel is empty");
		return m_SamplesPerPixel[0];
	}
	public LorbeRio.Common.Lib.DataElement.CS PhotometricInterpretation{
		get{return m_PhotometricInterpretation;}
	}
	/// <summary>
	/// The string is stored as given; this class checks neither its length nor its characters.
	/// </summary>
	public void Set_PhotometricInterpretation(string value){
		m_PhotometricInterpretation.Empty();
		m_PhotometricInterpretation.Count = 1;
		m_PhotometricInterpretation[0] = value;
	}
	public string GetFirst_PhotometricInterpretation(string defaultValue){
		if(m_PhotometricInterpretation.Count == 0)
			return defaultValue;
		return m_PhotometricInterpretation[0];
	}
	public string GetFirst_PhotometricInterpretation(){
		if(m_PhotometricInterpretation.Count == 0)
			throw new System.ApplicationException("PhotometricInterpretation is empty");
		return m_PhotometricInterpretation[0];
	}
	public LorbeRio.Common.Lib.DataElement.US Rows{
		get{return m_Rows;}
	}
	public void Set_Rows(ushort value){
		m_Rows.Empty();
		m_Rows.Count = 1;
		m_Rows[0] = value;
	}
	/// <summary>
	/// Like every GetFirst_ reader, this reads the live field, so after Read replaces the element
	/// the new element's first value is returned.
	/// </summary>
	public ushort GetFirst_Rows(ushort defaultValue){
		if(m_Rows.Count == 0)
			return defaultValue;
		return m_Rows[0];
	}
	public ushort GetFirst_Rows(){
		if(m_Rows.Count == 0)
			throw new System.ApplicationException("Rows is empty");
		return m_Rows[0];
	}
	public LorbeRio.Common.Lib.DataElement.US Columns{
		get{return m_Columns;}
	}
	public void Set_Columns(ushort value){
		m_Columns.Empty();
		m_Columns.Count = 1;
		m_Columns[0] = value;
	}
	public ushort GetFirst_Columns(ushort defaultValue){
		if(m_Columns.Count == 0)
			return defaultValue;
		return m_Columns[0];
	}
	public ushort GetFirst_Columns(){
		if(m_Columns.Count == 0)
			throw new System.ApplicationException("Columns is empty");
		return m_Columns[0];
	}
	public LorbeRio.Common.Lib.DataElement.US BitsAllocated{
		get{return m_BitsAllocated;}
	}
	public void Set_BitsAllocated(ushort value){
		m_BitsAllocated.Empty();
		m_BitsAllocated.Count = 1;
		m_BitsAllocated[0] = value;
	}
	public ushort GetFirst_BitsAllocated(ushort defaultValue){
		if(m_BitsAllocated.Count == 0)
			return defaultValue;
		return m_BitsAllocated[0];
	}
	public ushort GetFirst_BitsAllocated(){
		if(m_BitsAllocated.Count == 0)
			throw new System.ApplicationException("BitsAllocated is empty");
		return m_BitsAllocated[0];
	}
	public LorbeRio.Common.Lib.DataElement.US BitsStored{
		get{return m_BitsStored;}
	}
	public void Set_BitsStored(ushort value){
		m_BitsStored.Empty();
		m_BitsStored.Count = 1;
		m_BitsStored[0] = value;
	}
	public ushort GetFirst_BitsStored(ushort defaultValue){
		if(m_BitsStored.Count == 0)
			return defaultValue;
		return m_BitsStored[0];
	}
	public ushort GetFirst_BitsStored(){
		if(m_BitsStored.Count == 0)
			throw new System.ApplicationException("BitsStored is empty");
		return m_BitsStored[0];
	}
	public LorbeRio.Common.Lib.DataElement.US HighBit{
		get{return m_HighBit;}
	}
	public void Set_HighBit(ushort value){
		m_HighBit.Empty();
		m_HighBit.Count = 1;
		m_HighBit[0] = value;
	}
	public ushort GetFirst_HighBit(ushort defaultValue){
		if(m_HighBit.Count == 0)
			return defaultValue;
		return m_HighBit[0];
	}
	public ushort GetFirst_HighBit(){
		if(m_HighBit.Count == 0)
			throw new System.ApplicationException("HighBit is empty");
		return m_HighBit[0];
	}
	public LorbeRio.Common.Lib.DataElement.US PixelRepresentation{
		get{return m_PixelRepresentation;}
	}
	public void Set_PixelRepresentation(ushort value){
		m_PixelRepresentation.Empty();
		m_PixelRepresentation.Count = 1;
		m_PixelRepresentation[0] = value;
	}
	public ushort GetFirst_PixelRepresentation(ushort defaultValue){
		if(m_PixelRepresentation.Count == 0)
			return defaultValue;
		return m_PixelRepresentation[0];
	}
	public ushort GetFirst_PixelRepresentation(){
		if(m_PixelRepresentation.Count == 0)
			throw new System.ApplicationException("PixelRepresentation is empty");
		return m_PixelRepresentation[0];
	}
	public LorbeRio.Common.Lib.DataElement.OData PixelData{
		get{return m_PixelData;}
	}
	/// <summary>
	/// Both overloads replace the field object itself rather than its values, so the OW or OB
	/// element passed in is the one DoWrite later checks and writes, including its own Mandatory
	/// flag.
	/// </summary>
	public void Set_PixelData(LorbeRio.Common.Lib.DataElement.OW value){
		m_PixelData = value;
	}
	public void Set_PixelData(LorbeRio.Common.Lib.DataElement.OB value){
		m_PixelData = value;
	}
	/// <summary>
	/// An optional US element; Create marks it Optional, so DoWrite sends it only once a value has
	/// been set or read.
	/// </summary>
	public LorbeRio.Common.Lib.DataElement.US PlanarConfiguration{
		get{return m_PlanarConfiguration;}
	}
	public void Set_PlanarConfiguration(ushort value){
		m_PlanarConfiguration.Empty();
		m_PlanarConfiguration.Count = 1;
		m_PlanarConfiguration[0] = value;
	}
	public ushort GetFirst_PlanarConfiguration(ushort defaultValue){
		if(m_PlanarConfiguration.Count == 0)
			return defaultValue;
		return m_PlanarConfiguration[0];
	}
	public ushort GetFirst_PlanarConfiguration(){
		if(m_PlanarConfiguration.Count == 0)
			throw new System.ApplicationException("PlanarConfiguration is empty");
		return m_PlanarConfiguration[0];
	}
	/// <summary>
	/// An IS element whose values are handled as strings, so Set_ and both GetFirst_ overloads take
	/// and return string rather than a number.
	/// </summary>
	public LorbeRio.Common.Lib.DataElement.IS PixelAspectRatio{
		get{return m_PixelAspectRatio;}
	}
	public void Set_PixelAspectRatio(string value){
		m_PixelAspectRatio.Empty();
		m_PixelAspectRatio.Count = 1;
		m_PixelAspectRatio[0] = value;
	}
	public string GetFirst_PixelAspectRatio(string defaultValue){
		if(m_PixelAspectRatio.Count == 0)
			return defaultValue;
		return m_PixelAspectRatio[0];
	}
	public string GetFirst_PixelAspectRatio(){
		if(m_PixelAspectRatio.Count == 0)
			throw new System.ApplicationException("PixelAspectRatio is empty");
		return m_PixelAspectRatio[0];
	}
	/// <summary>
	///画像内の最小のピクセル値を返します。読み出し専用。
	/// <para>属性：Tag:(0028,0106)、名前：Smallest Image Pixel Value、VR:
     /// <see cref="LorbeRio.Common.Lib.DataElement.US">US</see>,
	///	<see cref="LorbeRio.Common.Lib.DataElement.SS">SS</see>。
	///</para>
	/// </summary>
	public LorbeRio.Common.Lib.DataElement.DataElementBase SmallestImagePixelValue{
		get{return m_SmallestImagePixelValue;}
	}
	/// <summary>
	/// Like the other element setters taking US or SS, this swaps the whole element, and the chosen
	/// overload decides whether the field then holds an unsigned or a signed type.
	/// </summary>
	public void Set_SmallestImagePixelValue(LorbeRio.Common.Lib.DataElement.US value){
		m_SmallestImagePixelValue = value;
	}
	public void Set_SmallestImagePixelValue(LorbeRio.Common.Lib.DataElement.SS value){
		m_SmallestImagePixelValue = value;
	}
	public LorbeRio.Common.Lib.DataElement.DataElementBase LargestImagePixelValue{
		get{return m_LargestImagePixelValue;}
	}
	public void Set_LargestImagePixelValue(LorbeRio.Common.Lib.DataElement.US value){
		m_LargestImagePixelValue = value;
	}
	public void Set_LargestImagePixelValue(LorbeRio.Common.Lib.DataElement.SS value){
		m_LargestImagePixelValue = value;
	}
	public LorbeRio.Common.Lib.DataElement.DataElementBase RedPaletteColorLookupTableDescriptor{
		get{return m_RedPaletteColorLookupTableDescriptor;}
	}
	public void Set_RedPaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.US value){
		m_RedPaletteColorLookupTableDescriptor = value;
	}
	public void Set_RedPaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.SS value){
		m_RedPaletteColorLookupTableDescriptor = value;
	}
	public LorbeRio.Common.Lib.DataElement.DataElementBase GreenPaletteColorLookupTableDescriptor{
		get{return m_GreenPaletteColorLookupTableDescriptor;}
	}
	public void Set_GreenPaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.US value){
		m_GreenPaletteColorLookupTableDescriptor = value;
	}
	public void Set_GreenPaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.SS value){
		m_GreenPaletteColorLookupTableDescriptor = value;
	}
	public LorbeRio.Common.Lib.DataElement.DataElementBase BluePaletteColorLookupTableDescriptor{
		get{return m_BluePaletteColorLookupTableDescriptor;}
	}
	public void Set_BluePaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.US value){
		m_BluePaletteColorLookupTableDescriptor = value;
	}
	public void Set_BluePaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.SS value){
		m_BluePaletteColorLookupTableDescriptor = value;
	}
	/// <summary>
	/// Returns the element in place; there is no Set_ method, so adding data means working on this
	/// object.
	/// </summary>
	public LorbeRio.Common.Lib.DataElement.OW RedPaletteColorLookupTableData{
		get{return m_RedPaletteColorLookupTableData;}
	}
	public LorbeRio.Common.Lib.DataElement.OW GreenPaletteColorLookupTableData{
		get{return m_GreenPaletteColorLookupTableData;}
	}
	public LorbeRio.Common.Lib.DataElement.OW BluePaletteColorLookupTableData{
		get{return m_BluePaletteColorLookupTableData;}
	}
	public LorbeRio.Common.Lib.DataElement.OB ICCProfile{
		get{return m_ICCProfile;}
	}
	/// <summary>
	/// Pixel Data Provider URL：指定された<see cref="LorbeRio.Common.Lib.DataElement.UT">UT</see> オブジェクトを返します。読み出し専用。
    /// <para>属性Tag:(0028,7FE0)、名前：PixelDataProviderURL、VR：<see cref="LorbeRio.Common.Lib.DataElement.UT">UT</see>。</para>
    /// </summary>
    public LorbeRio.Common.Lib.DataElement.UT PixelDataProviderURL{
		get{return m_PixelDataProviderURL;}
	}
	/// <summary>
	/// Follows the same one-value pattern as the other Set_ methods, with the text stored in a UT
	/// element.
	/// </summary>
	public void Set_PixelDataProviderURL(string value){
		m_PixelDataProviderURL.Empty();
		m_PixelDataProviderURL.Count = 1;
		m_PixelDataProviderURL[0] = value;
	}
	public string GetFirst_PixelDataProviderURL(string defaultValue){
		if(m_PixelDataProviderURL.Count == 0)
			return defaultValue;
		return m_PixelDataProviderURL[0];
	}
	public string GetFirst_PixelDataProviderURL(){
		if(m_PixelDataProviderURL.Count == 0)
			throw new System.ApplicationException("PixelDataProviderURL is empty");
		return m_PixelDataProviderURL[0];
	}
	/// <summary>
	///本クラスの新しいインスタンスを初期化します。
	/// </summary>
	public Item(){
		// Fields of a class start as null, so Create must run here before any property, setter,
		// DoWrite or Validate touches them.
		Create();
	}
	/// <summary>
    ///プロパティを初期化します。
	/// </summary>
	private void Create(){
		// Each tag is a 32-bit value whose high 16 bits are the group and low 16 bits the element;
		// 0x00280002 is group 0x0028, element 0x0002, which is the case that ReadGroup0028 maps
		// back to this field.
		m_SamplesPerPixel = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280002u);
		// The first eight elements are marked Req and the remaining thirteen Optional; DoWrite
		// reads these flags to decide what is written.
		m_SamplesPerPixel.Mandatory = Mandatories.Req;
		m_PhotometricInterpretation = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280004u);
		m_PhotometricInterpretation.Mandatory = Mandatories.Req;
		m_Rows = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280010u);
		m_Rows.Mandatory = Mandatories.Req;
		m_Columns = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280011u);
		m_Columns.Mandatory = Mandatories.Req;
		m_BitsAllocated = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280100u);
		m_BitsAllocated.Mandatory = Mandatories.Req;
		m_BitsStored = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280101u);
		m_BitsStored.Mandatory = Mandatories.Req;
		m_HighBit = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280102u);
		m_HighBit.Mandatory = Mandatories.Req;
		m_PixelRepresentation = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280103u);
		m_PixelRepresentation.Mandatory = Mandatories.Req;
		// Tag 0x7fe00010 is group 0x7FE0, element 0x0010, so it is read by ReadGroup7FE0; it is
		// not the same as 0x00287fe0 further down, which is group 0x0028, element 0x7FE0.
		m_PixelData = new LorbeRio.Common.Lib.DataElement.OW((LorbeRio.Common.Lib.DataElement.DicomTag)0x7fe00010u);
		m_PixelData.Mandatory = Mandatories.Optional;
		m_PlanarConfiguration = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280006u);
		m_PlanarConfiguration.Mandatory = Mandatories.Optional;
		m_PixelAspectRatio = new LorbeRio.Common.Lib.DataElement.IS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280034u);
		m_PixelAspectRatio.Mandatory = Mandatories.Optional;
		// Created as US even though the field also accepts SS; a signed element only arrives
		// through the SS setter overload or through Read.
		m_SmallestImagePixelValue = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280106u);
		m_SmallestImagePixelValue.Mandatory = Mandatories.Optional;
		m_LargestImagePixelValue = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280107u);
		m_LargestImagePixelValue.Mandatory = Mandatories.Optional;
		m_RedPaletteColorLookupTableDescriptor = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281101u);
		m_RedPaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;
		m_GreenPaletteColorLookupTableDescriptor = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281102u);
		m_GreenPaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;
		m_BluePaletteColorLookupTableDescriptor = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281103u);
		m_BluePaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;
		m_RedPaletteColorLookupTableData = new LorbeRio.Common.Lib.DataElement.OW((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281201u);
		m_RedPaletteColorLookupTableData.Mandatory = Mandatories.Optional;
		m_GreenPaletteColorLookupTableData = new LorbeRio.Common.Lib.DataElement.OW((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281202u);
		m_GreenPaletteColorLookupTableData.Mandatory = Mandatories.Optional;
		m_BluePaletteColorLookupTableData = new LorbeRio.Common.Lib.DataElement.OW((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281203u);
		m_BluePaletteColorLookupTableData.Mandatory = Mandatories.Optional;
		m_ICCProfile = new LorbeRio.Common.Lib.DataElement.OB((LorbeRio.Common.Lib.DataElement.DicomTag)0x00282000u);
		m_ICCProfile.Mandatory = Mandatories.Optional;
		// Group 0x0028, element 0x7FE0, which ReadGroup0028 handles in its last case.
		m_PixelDataProviderURL = new LorbeRio.Common.Lib.DataElement.UT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00287fe0u);
		m_PixelDataProviderURL.Mandatory = Mandatories.Optional;
	}
	/// <summary>
    ///シーケンスに各メンバ変数の内容を出力します。
	/// </summary>
	/// <param name="outputSq">シーケンス</param>
	public void Write( SQ outputSq){
		// AddItem creates a fresh item in outputSq for each call, so calling Write twice leaves
		// two items, each filled by DoWrite from the current fields.
		Sequence outputMsg = outputSq.AddItem();
		DoWrite(outputMsg);
	}
	/// <summary>
    ///各メンバ変数の値のダンプを返します。
	/// </summary>
	/// <param name="margin">余白（スペースをいくつか指定）</param>
	/// <returns>各メンバ変数の値のダンプ</returns>
	public string Dump(string margin)
	{
	 return "Unimplemented";
	}
	/// <summary>
    ///引数のItemに現在のItemの各メンバ変数の値をコピーした物を返します。
	/// </summary>
	/// <param name="to">コピー先</param>
	/// <returns>コピー先</returns>
	public Item CopyTo(Item to)
	{
		// Every field of to is overwritten with the result of Copy on the matching field of this
		// item, replacing rather than merging what to held; to itself is returned so the call can
		// be chained.
		to.m_SamplesPerPixel = (LorbeRio.Common.Lib.DataElement.US)m_SamplesPerPixel.Copy();
		to.m_PhotometricInterpretation = (LorbeRio.Common.Lib.DataElement.CS)m_PhotometricInterpretation.Copy();
		to.m_Rows = (LorbeRio.Common.Lib.DataElement.US)m_Rows.Copy();
		to.m_Columns = (LorbeRio.Common.Lib.DataElement.US)m_Columns.Copy();
		to.m_BitsAllocated = (LorbeRio.Common.Lib.DataElement.US)m_BitsAllocated.Copy();
		to.m_BitsStored = (LorbeRio.Common.Lib.DataElement.US)m_BitsStored.Copy();
		to.m_HighBit = (LorbeRio.Common.Lib.DataElement.US)m_HighBit.Copy();
		to.m_PixelRepresentation = (LorbeRio.Common.Lib.DataElement.US)m_PixelRepresentation.Copy();
		// Copy returns a base type, so the result is cast back to OData, whose field accepts
		// either an OW or OB copy.
		to.m_PixelData = (LorbeRio.Common.Lib.DataElement.OData)m_PixelData.Copy();
		to.m_PlanarConfiguration = (LorbeRio.Common.Lib.DataElement.US)m_PlanarConfiguration.Copy();
		to.m_PixelAspectRatio = (LorbeRio.Common.Lib.DataElement.IS)m_PixelAspectRatio.Copy();
		// These five fields are declared as DataElementBase, so no cast is needed and the US or SS
		// type of each copy is kept as it comes back.
		to.m_SmallestImagePixelValue = m_SmallestImagePixelValue.Copy();
		to.m_LargestImagePixelValue = m_LargestImagePixelValue.Copy();
		to.m_RedPaletteColorLookupTableDescriptor = m_RedPaletteColorLookupTableDescriptor.Copy();
		to.m_GreenPaletteColorLookupTableDescriptor = m_GreenPaletteColorLookupTableDescriptor.Copy();
		to.m_BluePaletteColorLookupTableDescriptor = m_BluePaletteColorLookupTableDescriptor.Copy();
		to.m_RedPaletteColorLookupTableData = (LorbeRio.Common.Lib.DataElement.OW)m_RedPaletteColorLookupTableData.Copy();
		to.m_GreenPaletteColorLookupTableData = (LorbeRio.Common.Lib.DataElement.OW)m_GreenPaletteColorLookupTableData.Copy();
		to.m_BluePaletteColorLookupTableData = (LorbeRio.Common.Lib.DataElement.OW)m_BluePaletteColorLookupTableData.Copy();
		to.m_ICCProfile = (LorbeRio.Common.Lib.DataElement.OB)m_ICCProfile.Copy();
		to.m_PixelDataProviderURL = (LorbeRio.Common.Lib.DataElement.UT)m_PixelDataProviderURL.Copy();
		return to;
	}
	/// <summary>
    ///現在のItemの各メンバ変数の値をコピーしたItemを返します。
	/// </summary>
	/// <returns>コピーされたItem</returns>
	public object Copy()
	{
		// new Item() runs Create first, and CopyTo then overwrites all twenty-one of its fields,
		// so the freshly created elements are discarded.
		return CopyTo(new Item());
	}
	/// <summary>
    ///シーケンスに各メンバ変数の内容を出力します。
	/// </summary>
	/// <param name="outputMsg">シーケンス</param>
	public void DoWrite(Sequence outputMsg){
		// An element flagged DontSend is never written; otherwise it is written when flagged
		// ReqEmpty or when it holds at least one value. With the Create defaults, Rows (Req) at
		// Count 0 is skipped, and after Set_Rows(64) it is written with Count 1.
		if(m_SamplesPerPixel.Mandatory != Mandatories.DontSend){
			// DupFlag.Replace is passed on every Add, so an element with the same tag already in
			// outputMsg is handled as a replacement rather than a second entry.
			if(m_SamplesPerPixel.Mandatory == Mandatories.ReqEmpty || m_SamplesPerPixel.Count > 0)
				outputMsg.Add(m_SamplesPerPixel, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_PhotometricInterpretation.Mandatory != Mandatories.DontSend){
			if(m_PhotometricInterpretation.Mandatory == Mandatories.ReqEmpty || m_PhotometricInterpretation.Count > 0)
				outputMsg.Add(m_PhotometricInterpretation, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_Rows.Mandatory != Mandatories.DontSend){
			if(m_Rows.Mandatory == Mandatories.ReqEmpty || m_Rows.Count > 0)
				outputMsg.Add(m_Rows, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_Columns.Mandatory != Mandatories.DontSend){
			if(m_Columns.Mandatory == Mandatories.ReqEmpty || m_Columns.Count > 0)
				outputMsg.Add(m_Columns, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_BitsAllocated.Mandatory != Mandatories.DontSend){
			if(m_BitsAllocated.Mandatory == Mandatories.ReqEmpty || m_BitsAllocated.Count > 0)
				outputMsg.Add(m_BitsAllocated, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_BitsStored.Mandatory != Mandatories.DontSend){
			if(m_BitsStored.Mandatory == Mandatories.ReqEmpty || m_BitsStored.Count > 0)
				outputMsg.Add(m_BitsStored, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_HighBit.Mandatory != Mandatories.DontSend){
			if(m_HighBit.Mandatory == Mandatories.ReqEmpty || m_HighBit.Count > 0)
				outputMsg.Add(m_HighBit, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_PixelRepresentation.Mandatory != Mandatories.DontSend){
			if(m_PixelRepresentation.Mandatory == Mandatories.ReqEmpty || m_PixelRepresentation.Count > 0)
				outputMsg.Add(m_PixelRepresentation, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		// The check reads the Mandatory flag of whatever element the field holds now, so an
		// element set through Set_PixelData carries its own flag rather than the one from Create.
		if(m_PixelData.Mandatory != Mandatories.DontSend){
			if(m_PixelData.Mandatory == Mandatories.ReqEmpty || m_PixelData.Count > 0)
				outputMsg.Add(m_PixelData, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_PlanarConfiguration.Mandatory != Mandatories.DontSend){
			if(m_PlanarConfiguration.Mandatory == Mandatories.ReqEmpty || m_PlanarConfiguration.Count > 0)
				outputMsg.Add(m_PlanarConfiguration, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_PixelAspectRatio.Mandatory != Mandatories.DontSend){
			if(m_PixelAspectRatio.Mandatory == Mandatories.ReqEmpty || m_PixelAspectRatio.Count > 0)
				outputMsg.Add(m_PixelAspectRatio, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		// The same rule applies to the DataElementBase fields; whether US or SS is written depends
		// on which type the field holds at this point.
		if(m_SmallestImagePixelValue.Mandatory != Mandatories.DontSend){
			if(m_SmallestImagePixelValue.Mandatory == Mandatories.ReqEmpty || m_SmallestImagePixelValue.Count > 0)
				outputMsg.Add(m_SmallestImagePixelValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_LargestImagePixelValue.Mandatory != Mandatories.DontSend){
			if(m_LargestImagePixelValue.Mandatory == Mandatories.ReqEmpty || m_LargestImagePixelValue.Count > 0)
				outputMsg.Add(m_LargestImagePixelValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_RedPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend){
			if(m_RedPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty || m_RedPaletteColorLookupTableDescriptor.Count > 0)
				outputMsg.Add(m_RedPaletteColorLookupTableDescriptor, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_GreenPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend){
			if(m_GreenPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty || m_GreenPaletteColorLookupTableDescriptor.Count > 0)
				outputMsg.Add(m_GreenPaletteColorLookupTableDescriptor, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_BluePaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend){
			if(m_BluePaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty || m_BluePaletteColorLookupTableDescriptor.Count > 0)
				outputMsg.Add(m_BluePaletteColorLookupTableDescriptor, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_RedPaletteColorLookupTableData.Mandatory != Mandatories.DontSend){
			if(m_RedPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty || m_RedPaletteColorLookupTableData.Count > 0)
				outputMsg.Add(m_RedPaletteColorLookupTableData, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_GreenPaletteColorLookupTableData.Mandatory != Mandatories.DontSend){
			if(m_GreenPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty || m_GreenPaletteColorLookupTableData.Count > 0)
				outputMsg.Add(m_GreenPaletteColorLookupTableData, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_BluePaletteColorLookupTableData.Mandatory != Mandatories.DontSend){
			if(m_BluePaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty || m_BluePaletteColorLookupTableData.Count > 0)
				outputMsg.Add(m_BluePaletteColorLookupTableData, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_ICCProfile.Mandatory != Mandatories.DontSend){
			if(m_ICCProfile.Mandatory == Mandatories.ReqEmpty || m_ICCProfile.Count > 0)
				outputMsg.Add(m_ICCProfile, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		if(m_PixelDataProviderURL.Mandatory != Mandatories.DontSend){
			if(m_PixelDataProviderURL.Mandatory == Mandatories.ReqEmpty || m_PixelDataProviderURL.Count > 0)
				outputMsg.Add(m_PixelDataProviderURL, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
	}
	/// <summary>
    ///グループの値(0x0028)のDataElementのみを抽出し、現在のメンバ変数のDataElementに値を格納します。
	/// </summary>
	/// <param name="group">格納するDataElement</param>
	private void ReadGroup0028(Group group)
	{
		// Walks each element of a group that Read has already matched as 0x0028; the ref fields
		// passed below may be replaced by the base class, so later reads through the properties
		// see the new element.
		foreach(DataElementBase de in group){
		ushort element = de.Tag.Element;
		// Only the element half of the tag is compared, since the group was chosen by Read;
		// elements with no case here fall through the switch and are skipped.
		switch(element){
		case 0x0002:
			// Each case builds the list of element types it accepts for that tag and passes it,
			// the field by reference and the incoming element to SetDataElement of the base class.
			System.Type[] u0002 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
			};
			base.SetDataElement(ref m_SamplesPerPixel, de, u0002);
			break;
		case 0x0004:
			System.Type[] u0004 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.CS),
			};
			base.SetDataElement(ref m_PhotometricInterpretation, de, u0004);
			break;
		case 0x0006:
			System.Type[] u0006 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
			};
			base.SetDataElement(ref m_PlanarConfiguration, de, u0006);
			break;
		case 0x0010:
			System.Type[] u0010 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
			};
			base.SetDataElement(ref m_Rows, de, u0010);
			break;
		case 0x0011:
			System.Type[] u0011 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
			};
			base.SetDataElement(ref m_Columns, de, u0011);
			break;
		case 0x0034:
			System.Type[] u0034 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.IS),
			};
			base.SetDataElement(ref m_PixelAspectRatio, de, u0034);
			break;
		case 0x0100:
			System.Type[] u0100 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
			};
			base.SetDataElement(ref m_BitsAllocated, de, u0100);
			break;
		case 0x0101:
			System.Type[] u0101 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
			};
			base.SetDataElement(ref m_BitsStored, de, u0101);
			break;
		case 0x0102:
			System.Type[] u0102 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
			};
			base.SetDataElement(ref m_HighBit, de, u0102);
			break;
		case 0x0103:
			System.Type[] u0103 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
			};
			base.SetDataElement(ref m_PixelRepresentation, de, u0103);
			break;
		// Two accepted types mean an incoming US or SS element can be taken for this field,
		// matching the two Set_SmallestImagePixelValue overloads.
		case 0x0106:
			System.Type[] u0106 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
				typeof(LorbeRio.Common.Lib.DataElement.SS),
			};
			base.SetDataElement(ref m_SmallestImagePixelValue, de, u0106);
			break;
		case 0x0107:
			System.Type[] u0107 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
				typeof(LorbeRio.Common.Lib.DataElement.SS),
			};
			base.SetDataElement(ref m_LargestImagePixelValue, de, u0107);
			break;
		case 0x1101:
			System.Type[] u1101 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
				typeof(LorbeRio.Common.Lib.DataElement.SS),
			};
			base.SetDataElement(ref m_RedPaletteColorLookupTableDescriptor, de, u1101);
			break;
		case 0x1102:
			System.Type[] u1102 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
				typeof(LorbeRio.Common.Lib.DataElement.SS),
			};
			base.SetDataElement(ref m_GreenPaletteColorLookupTableDescriptor, de, u1102);
			break;
		case 0x1103:
			System.Type[] u1103 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.US),
				typeof(LorbeRio.Common.Lib.DataElement.SS),
			};
			base.SetDataElement(ref m_BluePaletteColorLookupTableDescriptor, de, u1103);
			break;
		case 0x1201:
			System.Type[] u1201 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.OW),
			};
			base.SetDataElement(ref m_RedPaletteColorLookupTableData, de, u1201);
			break;
		case 0x1202:
			System.Type[] u1202 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.OW),
			};
			base.SetDataElement(ref m_GreenPaletteColorLookupTableData, de, u1202);
			break;
		case 0x1203:
			System.Type[] u1203 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.OW),
			};
			base.SetDataElement(ref m_BluePaletteColorLookupTableData, de, u1203);
			break;
		case 0x2000:
			System.Type[] u2000 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.OB),
			};
			base.SetDataElement(ref m_ICCProfile, de, u2000);
			break;
		// Here 0x7FE0 is an element number inside group 0x0028, giving tag 0x00287FE0, the field
		// for PixelDataProviderURL, not the pixel data group.
		case 0x7FE0:
			System.Type[] u7FE0 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.UT),
			};
			base.SetDataElement(ref m_PixelDataProviderURL, de, u7FE0);
			break;
		}//switch end
		}//foreach end
	}
	/// <summary>
    ///グループの値(0x7FE0)のDataElementのみを抽出し、現在のメンバ変数のDataElementに値を格納します。
	/// </summary>
	/// <param name="group">格納するDataElement</param>
	private void ReadGroup7FE0(Group group)
	{
		// Called only for group 0x7FE0 elements; element 0x0010 is the one case handled, and every
		// other element in the group is skipped.
		foreach(DataElementBase de in group){
		ushort element = de.Tag.Element;
		switch(element){
		case 0x0010:
			// Both OW and OB are accepted, the same two types the Set_PixelData overloads take.
			System.Type[] u0010 = new Type[]{
				typeof(LorbeRio.Common.Lib.DataElement.OW),
				typeof(LorbeRio.Common.Lib.DataElement.OB),
			};
			base.SetDataElement(ref m_PixelData, de, u0010);
			break;
		}//switch end
		}//foreach end
	}
	/// <summary>
    ///入力メッセージに設定された値を現在のIODに設定します。
	/// </summary>
	/// <param name="inputMsg">入力メッセージ</param>
    public void Read(Sequence inputMsg) {
		// Each group is sent to the reader for its group number, and groups with any other number
		// are ignored, so their elements leave the fields unchanged.
		foreach(Group group in inputMsg){
			switch(group.GroupNumber){
			// 40 in decimal is 0x0028, so this case matches the group handled by ReadGroup0028.
			case 40:
				ReadGroup0028(group);
				break;
			case 0x7FE0:
				ReadGroup7FE0(group);
				break;
			}
		}
    }
	/// <summary>
    ///属性値に設定された値が仕様通りになっているか確認します。
	/// </summary>
	public void Validate()
	{
		// Calls ValidateCount on all twenty-one fields in declaration order; whatever each call
		// checks or reports is decided by the element types, not by this class.
		m_SamplesPerPixel.ValidateCount();
		m_PhotometricInterpretation.ValidateCount();
		m_Rows.ValidateCount();
		m_Columns.ValidateCount();
		m_BitsAllocated.ValidateCount();
		m_BitsStored.ValidateCount();
		m_HighBit.ValidateCount();
		m_PixelRepresentation.ValidateCount();
		m_PixelData.ValidateCount();
		m_PlanarConfiguration.ValidateCount();
		m_PixelAspectRatio.ValidateCount();
		m_SmallestImagePixelValue.ValidateCount();
		m_LargestImagePixelValue.ValidateCount();
		m_RedPaletteColorLookupTableDescriptor.ValidateCount();
		m_GreenPaletteColorLookupTableDescriptor.ValidateCount();
		m_BluePaletteColorLookupTableDescriptor.ValidateCount();
		m_RedPaletteColorLookupTableData.ValidateCount();
		m_GreenPaletteColorLookupTableData.ValidateCount();
		m_BluePaletteColorLookupTableData.ValidateCount();
		m_ICCProfile.ValidateCount();
		m_PixelDataProviderURL.ValidateCount();
	}
}
}
