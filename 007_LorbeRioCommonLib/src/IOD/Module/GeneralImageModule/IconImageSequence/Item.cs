/*
 * Holds one item of an icon image sequence as a set of DICOM data elements: image description
 * values from group 0028 plus pixel data from group 7FE0. The constructor builds every element
 * with its tag and a Req or Optional marking. After that the item is filled either by the typed
 * Set_ methods or by Read, which dispatches a parsed Sequence by group and element number. DoWrite
 * and Write emit the filled elements into an output sequence, CopyTo and Copy duplicate them, and
 * Validate checks their value counts. Construction must come first, since every other member
 * dereferences the fields without null checks.
 */
#pragma warning disable 1591

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.IconImageSequence
{

	public class Item : ItemBase
	{
		/// <summary>
		/// Number of samples per pixel, a required element; like every field it is assigned in
		/// Create, so it references an element once the constructor has run.
		/// </summary>
		private US m_SamplesPerPixel;
		public US SamplesPerPixel { 
			get {
				return m_SamplesPerPixel;
			}
		}
		/// <summary>
		/// Calls Empty, sets Count to one and stores the value at index 0, so the element ends up
		/// holding one value. For example, calling it with 3 after a Read left other values gives
		/// Count 1, and GetFirst_SamplesPerPixel then returns 3.
		/// </summary>
		public void Set_SamplesPerPixel(ushort value) {
			m_SamplesPerPixel.Empty(); 
			m_SamplesPerPixel.Count = 1; 
			m_SamplesPerPixel[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when the element has no values, so callers can read an absent value
		/// without handling an exception; with Count 0 and defaultValue 1 the result is 1.
		/// </summary>
		public ushort GetFirst_SamplesPerPixel(ushort defaultValue) {
			if (m_SamplesPerPixel.Count == 0) { 
				return defaultValue; 
			}
			return m_SamplesPerPixel[0];;
		}

		/// <summary>
		/// Strict variant: an empty element throws ApplicationException naming the field, so use it
		/// only where the value must already have been read or set.
		/// </summary>
		public ushort GetFirst_SamplesPerPixel() {
			if (m_SamplesPerPixel.Count == 0) { 
				throw new System.ApplicationException("SamplesPerPixel is empty"); 
			}
			return m_SamplesPerPixel[0];;
		}

		/// <summary>
		/// CS holds string values; its setter and both readers follow the same pattern as the
		/// ushort elements above.
		/// </summary>
		private CS m_PhotometricInterpretation;
		public CS PhotometricInterpretation { 
			get {
				return m_PhotometricInterpretation;
			}
		}
		public void Set_PhotometricInterpretation(string value) {
			m_PhotometricInterpretation.Empty(); 
			m_PhotometricInterpretation.Count = 1; 
			m_PhotometricInterpretation[0] = value;
		}
		/// <summary>
		/// defaultValue is returned unchanged when the element is empty, so a null default comes
		/// back as null.
		/// </summary>
		public string GetFirst_PhotometricInterpretation(string defaultValue) {
			if (m_PhotometricInterpretation.Count == 0) { 
				return defaultValue; 
			}
			return m_PhotometricInterpretation[0];;
		}

		public string GetFirst_PhotometricInterpretation() {
			if (m_PhotometricInterpretation.Count == 0) { 
				throw new System.ApplicationException("PhotometricInterpretation is empty"); 
			}
			return m_PhotometricInterpretation[0];;
		}

		/// <summary>
		/// Rows and Columns are both required US elements handled by the same single-value setter
		/// and reader pattern.
		/// </summary>
		private US m_Rows;
		public US Rows { 
			get {
				return m_Rows;
			}
		}
		public void Set_Rows(ushort value) {
			m_Rows.Empty(); 
			m_Rows.Count = 1; 
			m_Rows[0] = value;
		}
		public ushort GetFirst_Rows(ushort defaultValue) {
			if (m_Rows.Count == 0) { 
				return defaultValue; 
			}
			return m_Rows[0];;
		}

		public ushort GetFirst_Rows() {
			if (m_Rows.Count == 0) { 
				throw new System.ApplicationException("Rows is empty"); 
			}
			return m_Rows[0];;
		}

		private US m_Columns;
		public US Columns { 
			get {
				return m_Columns;
			}
		}
		public void Set_Columns(ushort value) {
			m_Columns.Empty(); 
			m_Columns.Count = 1; 
			m_Columns[0] = value;
		}
		public ushort GetFirst_Columns(ushort defaultValue) {
			if (m_Columns.Count == 0) { 
				return defaultValue; 
			}
			return m_Columns[0];;
		}

		public ushort GetFirst_Columns() {
			if (m_Columns.Count == 0) { 
				throw new System.ApplicationException("Columns is empty"); 
			}
			return m_Columns[0];;
		}

		private US m_BitsAllocated;
		public US BitsAllocated { 
			get {
				return m_BitsAllocated;
			}
		}
		public void Set_BitsAllocated(ushort value) {
			m_BitsAllocated.Empty(); 
			m_BitsAllocated.Count = 1; 
			m_BitsAllocated[0] = value;
		}
		public ushort GetFirst_BitsAllocated(ushort defaultValue) {
			if (m_BitsAllocated.Count == 0) { 
				return defaultValue; 
			}
			return m_BitsAllocated[0];;
		}

		public ushort GetFirst_BitsAllocated() {
			if (m_BitsAllocated.Count == 0) { 
				throw new System.ApplicationException("BitsAllocated is empty"); 
			}
			return m_BitsAllocated[0];;
		}

		private US m_BitsStored;
		public US BitsStored { 
			get {
				return m_BitsStored;
			}
		}
		/// <summary>
		/// Writes one value only; nothing here checks it against BitsAllocated or HighBit.
		/// </summary>
		public void Set_BitsStored(ushort value) {
			m_BitsStored.Empty(); 
			m_BitsStored.Count = 1; 
			m_BitsStored[0] = value;
		}
		public ushort GetFirst_BitsStored(ushort defaultValue) {
			if (m_BitsStored.Count == 0) { 
				return defaultValue; 
			}
			return m_BitsStored[0];;
		}

		public ushort GetFirst_BitsStored() {
			if (m_BitsStored.Count == 0) { 
				throw new System.ApplicationException("BitsStored is empty"); 
			}
			return m_BitsStored[0];;
		}

		private US m_HighBit;
		public US HighBit { 
			get {
				return m_HighBit;
			}
		}
		public void Set_HighBit(ushort value) {
			m_HighBit.Empty(); 
			m_HighBit.Count = 1; 
			m_HighBit[0] = value;
		}
		public ushort GetFirst_HighBit(ushort defaultValue) {
			if (m_HighBit.Count == 0) { 
				return defaultValue; 
			}
			return m_HighBit[0];;
		}

		public ushort GetFirst_HighBit() {
			if (m_HighBit.Count == 0) { 
				throw new System.ApplicationException("HighBit is empty"); 
			}
			return m_HighBit[0];;
		}

		private US m_PixelRepresentation;
		public US PixelRepresentation { 
			get {
				return m_PixelRepresentation;
			}
		}
		public void Set_PixelRepresentation(ushort value) {
			m_PixelRepresentation.Empty(); 
			m_PixelRepresentation.Count = 1; 
			m_PixelRepresentation[0] = value;
		}
		public ushort GetFirst_PixelRepresentation(ushort defaultValue) {
			if (m_PixelRepresentation.Count == 0) { 
				return defaultValue; 
			}
			return m_PixelRepresentation[0];;
		}

		public ushort GetFirst_PixelRepresentation() {
			if (m_PixelRepresentation.Count == 0) { 
				throw new System.ApplicationException("PixelRepresentation is empty"); 
			}
			return m_PixelRepresentation[0];;
		}

		/// <summary>
		/// Typed as OData so it can hold either an OW or an OB element. Create starts it as OW, and
		/// the two setters below or ReadGroup7FE0 may swap in the other representation.
		/// </summary>
		private OData m_PixelData;
		public OData PixelData { 
			get {
				return m_PixelData;
			}
		}
		/// <summary>
		/// Replaces the whole element object rather than filling in values, so the tag and
		/// Mandatory marking now come from the passed element, not from the one built in Create.
		/// </summary>
		public void Set_PixelData(OW value) {
			 m_PixelData = value; 
		}
		public void Set_PixelData(OB value) {
			 m_PixelData = value; 
		}
		private US m_PlanarConfiguration;
		public US PlanarConfiguration { 
			get {
				return m_PlanarConfiguration;
			}
		}
		/// <summary>
		/// Optional in this item, so DoWrite leaves it out while its Count is zero.
		/// </summary>
		public void Set_PlanarConfiguration(ushort value) {
			m_PlanarConfiguration.Empty(); 
			m_PlanarConfiguration.Count = 1; 
			m_PlanarConfiguration[0] = value;
		}
		public ushort GetFirst_PlanarConfiguration(ushort defaultValue) {
			if (m_PlanarConfiguration.Count == 0) { 
				return defaultValue; 
			}
			return m_PlanarConfiguration[0];;
		}

		public ushort GetFirst_PlanarConfiguration() {
			if (m_PlanarConfiguration.Count == 0) { 
				throw new System.ApplicationException("PlanarConfiguration is empty"); 
			}
			return m_PlanarConfiguration[0];;
		}

		/// <summary>
		/// IS keeps the aspect ratio as strings, so the setter and readers work on text rather than
		/// numbers.
		/// </summary>
		private IS m_PixelAspectRatio;
		public IS PixelAspectRatio { 
			get {
				return m_PixelAspectRatio;
			}
		}
		public void Set_PixelAspectRatio(string value) {
			m_PixelAspectRatio.Empty(); 
			m_PixelAspectRatio.Count = 1; 
			m_PixelAspectRatio[0] = value;
		}
		public string GetFirst_PixelAspectRatio(string defaultValue) {
			if (m_PixelAspectRatio.Count == 0) { 
				return defaultValue; 
			}
			return m_PixelAspectRatio[0];;
		}

		public string GetFirst_PixelAspectRatio() {
			if (m_PixelAspectRatio.Count == 0) { 
				throw new System.ApplicationException("PixelAspectRatio is empty"); 
			}
			return m_PixelAspectRatio[0];;
		}

		/// <summary>
		/// Held as DataElementBase because it may be US or SS. There is no GetFirst reader for it;
		/// callers read it through the property and must handle either type.
		/// </summary>
		private DataElementBase m_SmallestImagePixelValue;
		public DataElementBase SmallestImagePixelValue { 
			get {
				return m_SmallestImagePixelValue;
			}
		}
		/// <summary>
		/// Like the pixel data setters, this and the SS overload replace the element object itself.
		/// DoWrite and Validate then act on whichever US or SS object was stored last.
		/// </summary>
		public void Set_SmallestImagePixelValue(US value) {
			 m_SmallestImagePixelValue = value; 
		}
		public void Set_SmallestImagePixelValue(SS value) {
			 m_SmallestImagePixelValue = value; 
		}
		private DataElementBase m_LargestImagePixelValue;
		public DataElementBase LargestImagePixelValue { 
			get {
				return m_LargestImagePixelValue;
			}
		}
		public void Set_LargestImagePixelValue(US value) {
			 m_LargestImagePixelValue = value; 
		}
		public void Set_LargestImagePixelValue(SS value) {
			 m_LargestImagePixelValue = value; 
		}
		/// <summary>
		/// The three palette descriptors follow the same US-or-SS pattern as the smallest and
		/// largest pixel values.
		/// </summary>
		private DataElementBase m_RedPaletteColorLookupTableDescriptor;
		public DataElementBase RedPaletteColorLookupTableDescriptor { 
			get {
				return m_RedPaletteColorLookupTableDescriptor;
			}
		}
		public void Set_RedPaletteColorLookupTableDescriptor(US value) {
			 m_RedPaletteColorLookupTableDescriptor = value; 
		}
		public void Set_RedPaletteColorLookupTableDescriptor(SS value) {
			 m_RedPaletteColorLookupTableDescriptor = value; 
		}
		private DataElementBase m_GreenPaletteColorLookupTableDescriptor;
		public DataElementBase GreenPaletteColorLookupTableDescriptor { 
			get {
				return m_GreenPaletteColorLookupTableDescriptor;
			}
		}
		public void Set_GreenPaletteColorLookupTableDescriptor(US value) {
			 m_GreenPaletteColorLookupTableDescriptor = value; 
		}
		public void Set_GreenPaletteColorLookupTableDescriptor(SS value) {
			 m_GreenPaletteColorLookupTableDescriptor = value; 
		}
		private DataElementBase m_BluePaletteColorLookupTableDescriptor;
		public DataElementBase BluePaletteColorLookupTableDescriptor { 
			get {
				return m_BluePaletteColorLookupTableDescriptor;
			}
		}
		public void Set_BluePaletteColorLookupTableDescriptor(US value) {
			 m_BluePaletteColorLookupTableDescriptor = value; 
		}
		public void Set_BluePaletteColorLookupTableDescriptor(SS value) {
			 m_BluePaletteColorLookupTableDescriptor = value; 
		}
		/// <summary>
		/// The palette data and ICC profile fields have no setters. Within this class they change
		/// only through Read and CopyTo; otherwise they keep the elements built in Create.
		/// </summary>
		private OW m_RedPaletteColorLookupTableData;
		public OW RedPaletteColorLookupTableData { 
			get {
				return m_RedPaletteColorLookupTableData;
			}
		}
		private OW m_GreenPaletteColorLookupTableData;
		public OW GreenPaletteColorLookupTableData { 
			get {
				return m_GreenPaletteColorLookupTableData;
			}
		}
		private OW m_BluePaletteColorLookupTableData;
		public OW BluePaletteColorLookupTableData { 
			get {
				return m_BluePaletteColorLookupTableData;
			}
		}
		private OB m_ICCProfile;
		public OB ICCProfile { 
			get {
				return m_ICCProfile;
			}
		}

		/// <summary>
		/// Create runs here so every field references an element before any property, setter, Read
		/// or DoWrite touches it.
		/// </summary>
		public Item() {
			Create();
		}

		/// <summary>
		/// Gives each element its tag and a Mandatory marking. The eight pixel-description
		/// elements, from SamplesPerPixel through PixelRepresentation, are Req; the other twelve
		/// are Optional. The smallest and largest values and the palette descriptors start as US,
		/// with SS as the alternative their setters and Read allow.
		/// </summary>
		private void Create() {
			m_SamplesPerPixel = new US((DicomTag)0x00280002u);
			m_SamplesPerPixel.Mandatory = Mandatories.Req;
			m_PhotometricInterpretation = new CS((DicomTag)0x00280004u);
			m_PhotometricInterpretation.Mandatory = Mandatories.Req;
			m_Rows = new US((DicomTag)0x00280010u);
			m_Rows.Mandatory = Mandatories.Req;
			m_Columns = new US((DicomTag)0x00280011u);
			m_Columns.Mandatory = Mandatories.Req;
			m_BitsAllocated = new US((DicomTag)0x00280100u);
			m_BitsAllocated.Mandatory = Mandatories.Req;
			m_BitsStored = new US((DicomTag)0x00280101u);
			m_BitsStored.Mandatory = Mandatories.Req;
			m_HighBit = new US((DicomTag)0x00280102u);
			m_HighBit.Mandatory = Mandatories.Req;
			m_PixelRepresentation = new US((DicomTag)0x00280103u);
			m_PixelRepresentation.Mandatory = Mandatories.Req;
			// Pixel data sits in group 7FE0, unlike every other field here, so Read hands it to
			// the separate ReadGroup7FE0.
			m_PixelData = new OW((DicomTag)0x7FE00010u);
			m_PixelData.Mandatory = Mandatories.Optional;
			m_PlanarConfiguration = new US((DicomTag)0x00280006u);
			m_PlanarConfiguration.Mandatory = Mandatories.Optional;
			m_PixelAspectRatio = new IS((DicomTag)0x00280034u);
			m_PixelAspectRatio.Mandatory = Mandatories.Optional;
			m_SmallestImagePixelValue = new US((DicomTag)0x00280106u);
			m_SmallestImagePixelValue.Mandatory = Mandatories.Optional;
			m_LargestImagePixelValue = new US((DicomTag)0x00280107u);
			m_LargestImagePixelValue.Mandatory = Mandatories.Optional;
			m_RedPaletteColorLookupTableDescriptor = new US((DicomTag)0x00281101u);
			m_RedPaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;
			m_GreenPaletteColorLookupTableDescriptor = new US((DicomTag)0x00281102u);
			m_GreenPaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;
			m_BluePaletteColorLookupTableDescriptor = new US((DicomTag)0x00281103u);
			m_BluePaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;
			m_RedPaletteColorLookupTableData = new OW((DicomTag)0x00281201u);
			m_RedPaletteColorLookupTableData.Mandatory = Mandatories.Optional;
			m_GreenPaletteColorLookupTableData = new OW((DicomTag)0x00281202u);
			m_GreenPaletteColorLookupTableData.Mandatory = Mandatories.Optional;
			m_BluePaletteColorLookupTableData = new OW((DicomTag)0x00281203u);
			m_BluePaletteColorLookupTableData.Mandatory = Mandatories.Optional;
			m_ICCProfile = new OB((DicomTag)0x00282000u);
			m_ICCProfile.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Appends a new item to the given SQ through AddItem and fills that item with DoWrite, so
		/// each call adds one more item, even if this Item was written before.
		/// </summary>
		public void Write(SQ outputSq) {
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin) {
			return "Unimplemented";
		}

		/// <summary>
		/// Replaces every field of the target with the Copy of the matching field here, then
		/// returns the target so calls can be chained. The target's existing elements are discarded
		/// rather than merged.
		/// </summary>
		public Item CopyTo(Item to) {
			to.m_SamplesPerPixel = (US)m_SamplesPerPixel.Copy();
			to.m_PhotometricInterpretation = (CS)m_PhotometricInterpretation.Copy();
			to.m_Rows = (US)m_Rows.Copy();
			to.m_Columns = (US)m_Columns.Copy();
			to.m_BitsAllocated = (US)m_BitsAllocated.Copy();
			to.m_BitsStored = (US)m_BitsStored.Copy();
			to.m_HighBit = (US)m_HighBit.Copy();
			to.m_PixelRepresentation = (US)m_PixelRepresentation.Copy();
			to.m_PixelData = (OData)m_PixelData.Copy();
			to.m_PlanarConfiguration = (US)m_PlanarConfiguration.Copy();
			to.m_PixelAspectRatio = (IS)m_PixelAspectRatio.Copy();
			to.m_SmallestImagePixelValue = (DataElementBase)m_SmallestImagePixelValue.Copy();
			to.m_LargestImagePixelValue = (DataElementBase)m_LargestImagePixelValue.Copy();
			to.m_RedPaletteColorLookupTableDescriptor = (DataElementBase)m_RedPaletteColorLookupTableDescriptor.Copy();
			to.m_GreenPaletteColorLookupTableDescriptor = (DataElementBase)m_GreenPaletteColorLookupTableDescriptor.Copy();
			to.m_BluePaletteColorLookupTableDescriptor = (DataElementBase)m_BluePaletteColorLookupTableDescriptor.Copy();
			to.m_RedPaletteColorLookupTableData = (OW)m_RedPaletteColorLookupTableData.Copy();
			to.m_GreenPaletteColorLookupTableData = (OW)m_GreenPaletteColorLookupTableData.Copy();
			to.m_BluePaletteColorLookupTableData = (OW)m_BluePaletteColorLookupTableData.Copy();
			to.m_ICCProfile = (OB)m_ICCProfile.Copy();
			return to;
		}

		/// <summary>
		/// Builds a fresh Item, whose constructor creates default elements, then lets CopyTo
		/// overwrite all twenty of them.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}

		/// <summary>
		/// Each element goes through the same two checks in declaration order. DontSend suppresses
		/// it entirely; otherwise it is added when it has at least one value or is marked ReqEmpty.
		/// So an element marked Req with Count 0 is not added, while a ReqEmpty element is added
		/// even when empty. For example, Rows marked Req and holding 64 is added, while Optional
		/// PlanarConfiguration with Count 0 is left out.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if (m_SamplesPerPixel.Mandatory != Mandatories.DontSend) {
				if ((m_SamplesPerPixel.Mandatory == Mandatories.ReqEmpty) || (m_SamplesPerPixel.Count > 0)) {
					outputMsg.Add(m_SamplesPerPixel, Sequence.DupFlag.Replace);
				}
			}
			if (m_PhotometricInterpretation.Mandatory != Mandatories.DontSend) {
				if ((m_PhotometricInterpretation.Mandatory == Mandatories.ReqEmpty) || (m_PhotometricInterpretation.Count > 0)) {
					outputMsg.Add(m_PhotometricInterpretation, Sequence.DupFlag.Replace);
				}
			}
			if (m_Rows.Mandatory != Mandatories.DontSend) {
				if ((m_Rows.Mandatory == Mandatories.ReqEmpty) || (m_Rows.Count > 0)) {
					outputMsg.Add(m_Rows, Sequence.DupFlag.Replace);
				}
			}
			if (m_Columns.Mandatory != Mandatories.DontSend) {
				if ((m_Columns.Mandatory == Mandatories.ReqEmpty) || (m_Columns.Count > 0)) {
					outputMsg.Add(m_Columns, Sequence.DupFlag.Replace);
				}
			}
			if (m_BitsAllocated.Mandatory != Mandatories.DontSend) {
				if ((m_BitsAllocated.Mandatory == Mandatories.ReqEmpty) || (m_BitsAllocated.Count > 0)) {
					outputMsg.Add(m_BitsAllocated, Sequence.DupFlag.Replace);
				}
			}
			if (m_BitsStored.Mandatory != Mandatories.DontSend) {
				if ((m_BitsStored.Mandatory == Mandatories.ReqEmpty) || (m_BitsStored.Count > 0)) {
					outputMsg.Add(m_BitsStored, Sequence.DupFlag.Replace);
				}
			}
			if (m_HighBit.Mandatory != Mandatories.DontSend) {
				if ((m_HighBit.Mandatory == Mandatories.ReqEmpty) || (m_HighBit.Count > 0)) {
					outputMsg.Add(m_HighBit, Sequence.DupFlag.Replace);
				}
			}
			if (m_PixelRepresentation.Mandatory != Mandatories.DontSend) {
				if ((m_PixelRepresentation.Mandatory == Mandatories.ReqEmpty) || (m_PixelRepresentation.Count > 0)) {
					outputMsg.Add(m_PixelRepresentation, Sequence.DupFlag.Replace);
				}
			}
			// Checked through OData, so whichever of OW or OB is currently stored is the one
			// written.
			if (m_PixelData.Mandatory != Mandatories.DontSend) {
				if ((m_PixelData.Mandatory == Mandatories.ReqEmpty) || (m_PixelData.Count > 0)) {
					outputMsg.Add(m_PixelData, Sequence.DupFlag.Replace);
				}
			}
			if (m_PlanarConfiguration.Mandatory != Mandatories.DontSend) {
				if ((m_PlanarConfiguration.Mandatory == Mandatories.ReqEmpty) || (m_PlanarConfiguration.Count > 0)) {
					outputMsg.Add(m_PlanarConfiguration, Sequence.DupFlag.Replace);
				}
			}
			if (m_PixelAspectRatio.Mandatory != Mandatories.DontSend) {
				if ((m_PixelAspectRatio.Mandatory == Mandatories.ReqEmpty) || (m_PixelAspectRatio.Count > 0)) {
					outputMsg.Add(m_PixelAspectRatio, Sequence.DupFlag.Replace);
				}
			}
			// Tested through DataElementBase, so the same checks apply whether the stored element
			// is US or SS.
			if (m_SmallestImagePixelValue.Mandatory != Mandatories.DontSend) {
				if ((m_SmallestImagePixelValue.Mandatory == Mandatories.ReqEmpty) || (m_SmallestImagePixelValue.Count > 0)) {
					outputMsg.Add(m_SmallestImagePixelValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_LargestImagePixelValue.Mandatory != Mandatories.DontSend) {
				if ((m_LargestImagePixelValue.Mandatory == Mandatories.ReqEmpty) || (m_LargestImagePixelValue.Count > 0)) {
					outputMsg.Add(m_LargestImagePixelValue, Sequence.DupFlag.Replace);
				}
			}
			if (m_RedPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend) {
				if ((m_RedPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty) || (m_RedPaletteColorLookupTableDescriptor.Count > 0)) {
					outputMsg.Add(m_RedPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
				}
			}
			if (m_GreenPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend) {
				if ((m_GreenPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty) || (m_GreenPaletteColorLookupTableDescriptor.Count > 0)) {
					outputMsg.Add(m_GreenPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
				}
			}
			if (m_BluePaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend) {
				if ((m_BluePaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty) || (m_BluePaletteColorLookupTableDescriptor.Count > 0)) {
					outputMsg.Add(m_BluePaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
				}
			}
			// The palette data and ICC profile blocks behave like the rest; they are written only
			// once Read or CopyTo has put values in them.
			if (m_RedPaletteColorLookupTableData.Mandatory != Mandatories.DontSend) {
				if ((m_RedPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty) || (m_RedPaletteColorLookupTableData.Count > 0)) {
					outputMsg.Add(m_RedPaletteColorLookupTableData, Sequence.DupFlag.Replace);
				}
			}
			if (m_GreenPaletteColorLookupTableData.Mandatory != Mandatories.DontSend) {
				if ((m_GreenPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty) || (m_GreenPaletteColorLookupTableData.Count > 0)) {
					outputMsg.Add(m_GreenPaletteColorLookupTableData, Sequence.DupFlag.Replace);
				}
			}
			if (m_BluePaletteColorLookupTableData.Mandatory != Mandatories.DontSend) {
				if ((m_BluePaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty) || (m_BluePaletteColorLookupTableData.Count > 0)) {
					outputMsg.Add(m_BluePaletteColorLookupTableData, Sequence.DupFlag.Replace);
				}
			}
			if (m_ICCProfile.Mandatory != Mandatories.DontSend) {
				if ((m_ICCProfile.Mandatory == Mandatories.ReqEmpty) || (m_ICCProfile.Count > 0)) {
					outputMsg.Add(m_ICCProfile, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Walks every element of a group 0028 block and dispatches on its element number; elements
		/// not listed in the switch are skipped. Each case passes SetDataElement a ref to the
		/// target field together with the value representations accepted for it. The ref lets the
		/// field itself be replaced by the incoming element.
		/// </summary>
		private void ReadGroup0028(Group group) {
			foreach (DataElementBase dataElement in group) {
				System.Type[] allowedTypes;
				switch (dataElement.Tag.Element) {
					case 0x0002:
						// SamplesPerPixel
						allowedTypes = new System.Type[] {
							typeof(US),
						};
						SetDataElement(ref m_SamplesPerPixel, dataElement, allowedTypes);
						break;
					case 0x0004:
						// PhotometricInterpretation
						allowedTypes = new System.Type[] {
							typeof(CS),
						};
						SetDataElement(ref m_PhotometricInterpretation, dataElement, allowedTypes);
						break;
					case 0x0010:
						// Rows
						allowedTypes = new System.Type[] {
							typeof(US),
						};
						SetDataElement(ref m_Rows, dataElement, allowedTypes);
						break;
					case 0x0011:
						// Columns
						allowedTypes = new System.Type[] {
							typeof(US),
						};
						SetDataElement(ref m_Columns, dataElement, allowedTypes);
						break;
					case 0x0006:
						// PlanarConfiguration
						allowedTypes = new System.Type[] {
							typeof(US),
						};
						SetDataElement(ref m_PlanarConfiguration, dataElement, allowedTypes);
						break;
					case 0x0034:
						// PixelAspectRatio
						allowedTypes = new System.Type[] {
							typeof(IS),
						};
						SetDataElement(ref m_PixelAspectRatio, dataElement, allowedTypes);
						break;
					case 0x0100:
						// BitsAllocated
						allowedTypes = new System.Type[] {
							typeof(US),
						};
						SetDataElement(ref m_BitsAllocated, dataElement, allowedTypes);
						break;
					case 0x0101:
						// BitsStored
						allowedTypes = new System.Type[] {
							typeof(US),
						};
						SetDataElement(ref m_BitsStored, dataElement, allowedTypes);
						break;
					case 0x0102:
						// HighBit
						allowedTypes = new System.Type[] {
							typeof(US),
						};
						SetDataElement(ref m_HighBit, dataElement, allowedTypes);
						break;
					case 0x0103:
						// PixelRepresentation
						allowedTypes = new System.Type[] {
							typeof(US),
						};
						SetDataElement(ref m_PixelRepresentation, dataElement, allowedTypes);
						break;
					// The smallest and largest pixel values and the three palette descriptors
					// accept both US and SS, matching their paired setters.
					case 0x0106:
						// SmallestImagePixelValue
						allowedTypes = new System.Type[] {
							typeof(US), typeof(SS),
						};
						SetDataElement(ref m_SmallestImagePixelValue, dataElement, allowedTypes);
						break;
					case 0x0107:
						// LargestImagePixelValue
						allowedTypes = new System.Type[] {
							typeof(US), typeof(SS),
						};
						SetDataElement(ref m_LargestImagePixelValue, dataElement, allowedTypes);
						break;
					case 0x1101:
						// RedPaletteColorLookupTableDescriptor
						allowedTypes = new System.Type[] {
							typeof(US), typeof(SS),
						};
						SetDataElement(ref m_RedPaletteColorLookupTableDescriptor, dataElement, allowedTypes);
						break;
					case 0x1102:
						// GreenPaletteColorLookupTableDescriptor
						allowedTypes = new System.Type[] {
							typeof(US), typeof(SS),
						};
						SetDataElement(ref m_GreenPaletteColorLookupTableDescriptor, dataElement, allowedTypes);
						break;
					case 0x1103:
						// BluePaletteColorLookupTableDescriptor
						allowedTypes = new System.Type[] {
							typeof(US), typeof(SS),
						};
						SetDataElement(ref m_BluePaletteColorLookupTableDescriptor, dataElement, allowedTypes);
						break;
					// Palette data accepts only OW, and the ICC profile case below accepts only
					// OB.
					case 0x1201:
						// RedPaletteColorLookupTableData
						allowedTypes = new System.Type[] {
							typeof(OW),
						};
						SetDataElement(ref m_RedPaletteColorLookupTableData, dataElement, allowedTypes);
						break;
					case 0x1202:
						// GreenPaletteColorLookupTableData
						allowedTypes = new System.Type[] {
							typeof(OW),
						};
						SetDataElement(ref m_GreenPaletteColorLookupTableData, dataElement, allowedTypes);
						break;
					case 0x1203:
						// BluePaletteColorLookupTableData
						allowedTypes = new System.Type[] {
							typeof(OW),
						};
						SetDataElement(ref m_BluePaletteColorLookupTableData, dataElement, allowedTypes);
						break;
					case 0x2000:
						// ICCProfile
						allowedTypes = new System.Type[] {
							typeof(OB),
						};
						SetDataElement(ref m_ICCProfile, dataElement, allowedTypes);
						break;
				}
			}
		}

		/// <summary>
		/// Only element 0010 of group 7FE0 is recognised. Both OW and OB are accepted, matching the
		/// two Set_PixelData overloads.
		/// </summary>
		private void ReadGroup7FE0(Group group) {
			foreach (DataElementBase dataElement in group) {
				System.Type[] allowedTypes;
				switch (dataElement.Tag.Element) {
					case 0x0010:
						// PixelData
						allowedTypes = new System.Type[] {
							typeof(OW), typeof(OB),
						};
						SetDataElement(ref m_PixelData, dataElement, allowedTypes);
						break;
				}
			}
		}

		/// <summary>
		/// Dispatches each group of the input sequence by group number, and groups other than 0028
		/// and 7FE0 leave this object unchanged. Fields whose elements are absent from the input
		/// keep whatever they held before, since nothing is cleared first.
		/// </summary>
		public void Read(Sequence inputMsg) {
			foreach (Group group in inputMsg) {
				switch (group.GroupNumber) {
					case 0x0028:
						ReadGroup0028(group);
						break;
					case 0x7FE0:
						ReadGroup7FE0(group);
						break;
				}
			}
		}

		/// <summary>
		/// Calls ValidateCount on each of the twenty elements in declaration order. Each element is
		/// checked on its own; relations between fields, such as BitsStored and HighBit, are not
		/// examined here.
		/// </summary>
		public void Validate() {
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
		}
	}
}
#pragma warning restore 1591
