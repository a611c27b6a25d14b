/*
 * Holds the pixel-description elements of one icon image sequence item as typed data element
 * objects, and moves them to and from a DICOM sequence item. The constructor builds every element
 * with its tag and its required or optional flag. Typed setters and GetFirst_ getters then work on
 * value 0 of each element. Read walks an input item's groups and sends group 0x0028 and 0x7FE0
 * elements into the matching fields by element number, while DoWrite, reached through Write, adds
 * the fields back to an output item under the shared write rule. CopyTo and Copy build another
 * item from per-element copies, and Validate asks each element to check its own value count.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using Group = LorbeRio.Common.Lib.DataElement.Group;

namespace LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.IconImageSequence {
    /// <summary>
    /// Keeps one field per element. Create sets every field before any other member runs, and Read,
    /// CopyTo and the OW/OB/US/SS setters can later replace a whole element object rather than only
    /// its values.
    /// </summary>
    public class Item : ItemBase {
        #region DE
        /// <summary>
        /// The eight fields from here through PixelRepresentation are flagged Mandatories.Req in
        /// Create; the others are flagged Optional.
        /// </summary>
        private US m_SamplesPerPixel;
        private CS m_PhotometricInterpretation;
        private US m_Rows;
        private US m_Columns;
        private US m_BitsAllocated;
        private US m_BitsStored;
        private US m_HighBit;
        private US m_PixelRepresentation;
        /// <summary>
        /// Typed as OData so it can hold either an OW or an OB. Create starts it as OW, and Read or
        /// Set_PixelData may put an OB here instead.
        /// </summary>
        private OData m_PixelData;
        private US m_PlanarConfiguration;
        private IS m_PixelAspectRatio;
        /// <summary>
        /// Typed as DataElementBase so the same field can hold a US or an SS element. Create starts
        /// these five as US, and Read and the setters accept either type.
        /// </summary>
        private DataElementBase m_SmallestImagePixelValue;
        private DataElementBase m_LargestImagePixelValue;
        private DataElementBase m_RedPaletteColorLookupTableDescriptor;
        private DataElementBase m_GreenPaletteColorLookupTableDescriptor;
        private DataElementBase m_BluePaletteColorLookupTableDescriptor;
        /// <summary>
        /// The three palette data tables and the ICC profile have getters only, so their values
        /// arrive through Read or CopyTo, or by changing the element the getter returns.
        /// </summary>
        private OW m_RedPaletteColorLookupTableData;
        private OW m_GreenPaletteColorLookupTableData;
        private OW m_BluePaletteColorLookupTableData;
        private OB m_ICCProfile;
        private UT m_PixelDataProviderURL;

        public US SamplesPerPixel { get { return m_SamplesPerPixel; } }
        /// <summary>
        /// Empty clears the old values, then Count = 1 makes room for exactly one. For example,
        /// Set_SamplesPerPixel(3) leaves Count at 1 and GetFirst_SamplesPerPixel() returning 3,
        /// whatever was there before; every single-value setter below follows this pattern.
        /// </summary>
        public void Set_SamplesPerPixel(UInt16 value) { m_SamplesPerPixel.Empty(); m_SamplesPerPixel.Count = 1;  m_SamplesPerPixel[0] = value; }
        /// <summary>
        /// Returns the caller's default only when the element has no values; when there are several
        /// values it still returns just the first.
        /// </summary>
        public UInt16 GetFirst_SamplesPerPixel(UInt16 defaultValue) { return (m_SamplesPerPixel.Count==0) ? defaultValue : m_SamplesPerPixel[0]; }
        /// <summary>
        /// Throwing variant. An element that was never set or read stays empty, so calling this
        /// before Set_ or Read raises ApplicationException.
        /// </summary>
        public UInt16 GetFirst_SamplesPerPixel() { if (m_SamplesPerPixel.Count==0) throw (new ApplicationException("SamplesPerPixel is empty")); return m_SamplesPerPixel[0]; }
        public CS PhotometricInterpretation { get { return m_PhotometricInterpretation; } }
        /// <summary>
        /// Uses the same clear-then-one-value pattern for a string element; the value is stored as
        /// given, with no check or trimming in this method.
        /// </summary>
        public void Set_PhotometricInterpretation(String value) { m_PhotometricInterpretation.Empty();	m_PhotometricInterpretation.Count = 1; m_PhotometricInterpretation[0] = value; }
        public String GetFirst_PhotometricInterpretation(String defaultValue) { return (m_PhotometricInterpretation.Count==0) ? defaultValue : m_PhotometricInterpretation[0]; }
        public String GetFirst_PhotometricInterpretation() { if (m_PhotometricInterpretation.Count==0) throw (new ApplicationException("PhotometricInterpretation is empty")); return m_PhotometricInterpretation[0]; }
        public US Rows { get { return m_Rows; } }
        public void Set_Rows(UInt16 value) { m_Rows.Empty(); m_Rows.Count = 1;  m_Rows[0] = value; }
        public UInt16 GetFirst_Rows(UInt16 defaultValue) { return (m_Rows.Count==0) ? defaultValue : m_Rows[0]; }
        public UInt16 GetFirst_Rows() { if (m_Rows.Count==0) throw (new ApplicationException("Rows is empty")); return m_Rows[0]; }
        public US Columns { get { return m_Columns; } }
        public void Set_Columns(UInt16 value) { m_Columns.Empty(); m_Columns.Count = 1;  m_Columns[0] = value; }
        public UInt16 GetFirst_Columns(UInt16 defaultValue) { return (m_Columns.Count==0) ? defaultValue : m_Columns[0]; }
        public UInt16 GetFirst_Columns() { if (m_Columns.Count==0) throw (new ApplicationException("Columns is empty")); return m_Columns[0]; }
        public US BitsAllocated { get { return m_BitsAllocated; } }
        public void Set_BitsAllocated(UInt16 value) { m_BitsAllocated.Empty(); m_BitsAllocated.Count = 1;  m_BitsAllocated[0] = value; }
        public UInt16 GetFirst_BitsAllocated(UInt16 defaultValue) { return (m_BitsAllocated.Count==0) ? defaultValue : m_BitsAllocated[0]; }
        public UInt16 GetFirst_BitsAllocated() { if (m_BitsAllocated.Count==0) throw (new ApplicationException("BitsAllocated is empty")); return m_BitsAllocated[0]; }
        public US BitsStored { get { return m_BitsStored; } }
        public void Set_BitsStored(UInt16 value) { m_BitsStored.Empty(); m_BitsStored.Count = 1;  m_BitsStored[0] = value; }
        public UInt16 GetFirst_BitsStored(UInt16 defaultValue) { return (m_BitsStored.Count==0) ? defaultValue : m_BitsStored[0]; }
        public UInt16 GetFirst_BitsStored() { if (m_BitsStored.Count==0) throw (new ApplicationException("BitsStored is empty")); return m_BitsStored[0]; }
        public US HighBit { get { return m_HighBit; } }
        public void Set_HighBit(UInt16 value) { m_HighBit.Empty(); m_HighBit.Count = 1;  m_HighBit[0] = value; }
        public UInt16 GetFirst_HighBit(UInt16 defaultValue) { return (m_HighBit.Count==0) ? defaultValue : m_HighBit[0]; }
        public UInt16 GetFirst_HighBit() { if (m_HighBit.Count==0) throw (new ApplicationException("HighBit is empty")); return m_HighBit[0]; }
        public US PixelRepresentation { get { return m_PixelRepresentation; } }
        public void Set_PixelRepresentation(UInt16 value) { m_PixelRepresentation.Empty(); m_PixelRepresentation.Count = 1;  m_PixelRepresentation[0] = value; }
        public UInt16 GetFirst_PixelRepresentation(UInt16 defaultValue) { return (m_PixelRepresentation.Count==0) ? defaultValue : m_PixelRepresentation[0]; }
        public UInt16 GetFirst_PixelRepresentation() { if (m_PixelRepresentation.Count==0) throw (new ApplicationException("PixelRepresentation is empty")); return m_PixelRepresentation[0]; }
        public OData PixelData { get { return m_PixelData; } }
        /// <summary>
        /// Stores the caller's object itself, so later changes the caller makes to it show in this
        /// item. The new element also keeps its own Mandatory flag instead of the Optional set in
        /// Create, and that flag decides whether DoWrite sends it.
        /// </summary>
        public void Set_PixelData(OW value) { m_PixelData = value; }
        public void Set_PixelData(OB value) { m_PixelData = value; }
        public US PlanarConfiguration { get { return m_PlanarConfiguration; } }
        public void Set_PlanarConfiguration(UInt16 value) { m_PlanarConfiguration.Empty(); m_PlanarConfiguration.Count = 1;  m_PlanarConfiguration[0] = value; }
        public UInt16 GetFirst_PlanarConfiguration(UInt16 defaultValue) { return (m_PlanarConfiguration.Count==0) ? defaultValue : m_PlanarConfiguration[0]; }
        public UInt16 GetFirst_PlanarConfiguration() { if (m_PlanarConfiguration.Count==0) throw (new ApplicationException("PlanarConfiguration is empty")); return m_PlanarConfiguration[0]; }
        public IS PixelAspectRatio { get { return m_PixelAspectRatio; } }
        /// <summary>
        /// The aspect ratio is stored as a string value of an IS element; nothing in this class
        /// parses it.
        /// </summary>
        public void Set_PixelAspectRatio(String value) { m_PixelAspectRatio.Empty();	m_PixelAspectRatio.Count = 1; m_PixelAspectRatio[0] = value; }
        public String GetFirst_PixelAspectRatio(String defaultValue) { return (m_PixelAspectRatio.Count==0) ? defaultValue : m_PixelAspectRatio[0]; }
        public String GetFirst_PixelAspectRatio() { if (m_PixelAspectRatio.Count==0) throw (new ApplicationException("PixelAspectRatio is empty")); return m_PixelAspectRatio[0]; }
        public DataElementBase SmallestImagePixelValue { get { return m_SmallestImagePixelValue; } }
        /// <summary>
        /// Replaces the whole element with the given US or SS object, as Set_PixelData does, so the
        /// tag and Mandatory flag now come from that object.
        /// </summary>
        public void Set_SmallestImagePixelValue(US value) { m_SmallestImagePixelValue = value; }
        public void Set_SmallestImagePixelValue(SS value) { m_SmallestImagePixelValue = value; }
        public DataElementBase LargestImagePixelValue { get { return m_LargestImagePixelValue; } }
        public void Set_LargestImagePixelValue(US value) { m_LargestImagePixelValue = value; }
        public void Set_LargestImagePixelValue(SS value) { m_LargestImagePixelValue = value; }
        public DataElementBase RedPaletteColorLookupTableDescriptor { get { return m_RedPaletteColorLookupTableDescriptor; } }
        public void Set_RedPaletteColorLookupTableDescriptor(US value) { m_RedPaletteColorLookupTableDescriptor = value; }
        public void Set_RedPaletteColorLookupTableDescriptor(SS value) { m_RedPaletteColorLookupTableDescriptor = value; }
        public DataElementBase GreenPaletteColorLookupTableDescriptor { get { return m_GreenPaletteColorLookupTableDescriptor; } }
        public void Set_GreenPaletteColorLookupTableDescriptor(US value) { m_GreenPaletteColorLookupTableDescriptor = value; }
        public void Set_GreenPaletteColorLookupTableDescriptor(SS value) { m_GreenPaletteColorLookupTableDescriptor = value; }
        public DataElementBase BluePaletteColorLookupTableDescriptor { get { return m_BluePaletteColorLookupTableDescriptor; } }
        public void Set_BluePaletteColorLookupTableDescriptor(US value) { m_BluePaletteColorLookupTableDescriptor = value; }
        public void Set_BluePaletteColorLookupTableDescriptor(SS value) { m_BluePaletteColorLookupTableDescriptor = value; }
        public OW RedPaletteColorLookupTableData { get { return m_RedPaletteColorLookupTableData; } }
        public OW GreenPaletteColorLookupTableData { get { return m_GreenPaletteColorLookupTableData; } }
        public OW BluePaletteColorLookupTableData { get { return m_BluePaletteColorLookupTableData; } }
        public OB ICCProfile { get { return m_ICCProfile; } }
        public UT PixelDataProviderURL { get { return m_PixelDataProviderURL; } }
        /// <summary>
        /// Stored in a UT element whose tag in Create is group 0x0028, element 0x7FE0, which is why
        /// ReadGroup0028 loads it and ReadGroup7FE0 does not.
        /// </summary>
        public void Set_PixelDataProviderURL(String value) { m_PixelDataProviderURL.Empty();	m_PixelDataProviderURL.Count = 1; m_PixelDataProviderURL[0] = value; }
        public String GetFirst_PixelDataProviderURL(String defaultValue) { return (m_PixelDataProviderURL.Count==0) ? defaultValue : m_PixelDataProviderURL[0]; }
        public String GetFirst_PixelDataProviderURL() { if (m_PixelDataProviderURL.Count==0) throw (new ApplicationException("PixelDataProviderURL is empty")); return m_PixelDataProviderURL[0]; }
        #endregion
        #region Construction
        /// <summary>
        /// Create must run here because every getter, setter, DoWrite and Validate dereferences the
        /// element fields, and those fields stay null until it has run.
        /// </summary>
        public Item () {
            Create();
        }
        /// <summary>
        /// Each tag packs the group number in the high 16 bits and the element number in the low 16
        /// bits. For example, 0x00280010 is group 0x0028, element 0x0010, the same pair Read later
        /// matches to load m_Rows.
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
			// Pixel data starts as an OW element under group 0x7FE0, the only field outside group
			// 0x0028.
			m_PixelData = new OW((DicomTag)0x7FE00010u);
			m_PixelData.Mandatory = Mandatories.Optional;
			m_PlanarConfiguration = new US((DicomTag)0x00280006u);
			m_PlanarConfiguration.Mandatory = Mandatories.Optional;
			m_PixelAspectRatio = new IS((DicomTag)0x00280034u);
			m_PixelAspectRatio.Mandatory = Mandatories.Optional;
			// Created as US, but the field is declared as DataElementBase so Read or the SS setter
			// can later put an SS element here.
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
			m_PixelDataProviderURL = new UT((DicomTag)0x00287FE0u);
			m_PixelDataProviderURL.Mandatory = Mandatories.Optional;
        }
        #endregion
        #region IO
        /// <summary>
        /// AddItem on the output SQ returns the item Sequence this item is written into, and
        /// DoWrite then adds the elements to it, so calling Write twice asks the SQ for two items.
        /// </summary>
        public void Write(SQ outputSq) {
            Sequence outputMsg = outputSq.AddItem ();
            DoWrite(outputMsg);
        }
		public string Dump(string margin) {
			return "Unimplemented";
		}
        /// <summary>
        /// Replaces each of the 21 fields of to with the result of that element's Copy, so whatever
        /// to held before is dropped, including any Mandatory flags set on it. Returns to so that
        /// Copy can return it directly.
        /// </summary>
        public Item CopyTo (Item to) {
			to.m_SamplesPerPixel = (US) this.m_SamplesPerPixel.Copy();
			to.m_PhotometricInterpretation = (CS) this.m_PhotometricInterpretation.Copy();
			to.m_Rows = (US) this.m_Rows.Copy();
			to.m_Columns = (US) this.m_Columns.Copy();
			to.m_BitsAllocated = (US) this.m_BitsAllocated.Copy();
			to.m_BitsStored = (US) this.m_BitsStored.Copy();
			to.m_HighBit = (US) this.m_HighBit.Copy();
			to.m_PixelRepresentation = (US) this.m_PixelRepresentation.Copy();
			// Cast to OData rather than OW, so an OB pixel data element keeps whatever type its
			// Copy returns.
			to.m_PixelData = (OData) this.m_PixelData.Copy();
			to.m_PlanarConfiguration = (US) this.m_PlanarConfiguration.Copy();
			to.m_PixelAspectRatio = (IS) this.m_PixelAspectRatio.Copy();
			// No cast is needed because the field is DataElementBase, so a US or SS element keeps
			// whatever type Copy gives back.
			to.m_SmallestImagePixelValue = this.m_SmallestImagePixelValue.Copy();
			to.m_LargestImagePixelValue = this.m_LargestImagePixelValue.Copy();
			to.m_RedPaletteColorLookupTableDescriptor = this.m_RedPaletteColorLookupTableDescriptor.Copy();
			to.m_GreenPaletteColorLookupTableDescriptor = this.m_GreenPaletteColorLookupTableDescriptor.Copy();
			to.m_BluePaletteColorLookupTableDescriptor = this.m_BluePaletteColorLookupTableDescriptor.Copy();
			to.m_RedPaletteColorLookupTableData = (OW) this.m_RedPaletteColorLookupTableData.Copy();
			to.m_GreenPaletteColorLookupTableData = (OW) this.m_GreenPaletteColorLookupTableData.Copy();
			to.m_BluePaletteColorLookupTableData = (OW) this.m_BluePaletteColorLookupTableData.Copy();
			to.m_ICCProfile = (OB) this.m_ICCProfile.Copy();
			to.m_PixelDataProviderURL = (UT) this.m_PixelDataProviderURL.Copy();
		return to;
		}
		/// <summary>
		/// Builds a new Item, whose constructor creates default elements, and then CopyTo
		/// overwrites all of them. The result is typed object, so callers must cast it back to
		/// Item.
		/// </summary>
		public object Copy() {
			return CopyTo (new Item());
		}
		/// <summary>
		/// Write rule for each element: DontSend is never written. ReqEmpty is written even with
		/// no values. Anything else, including Req and Optional, is written only when it holds at
		/// least one value. So the eight Mandatories.Req elements set in Create are left out
		/// while empty, just as the optional ones are.
		/// </summary>
		public void DoWrite(Sequence outputMsg) {
			if (m_SamplesPerPixel.Mandatory != Mandatories.DontSend) if (m_SamplesPerPixel.Mandatory == Mandatories.ReqEmpty || m_SamplesPerPixel.Count > 0) outputMsg.Add(m_SamplesPerPixel, Sequence.DupFlag.Replace);
			if (m_PhotometricInterpretation.Mandatory != Mandatories.DontSend) if (m_PhotometricInterpretation.Mandatory == Mandatories.ReqEmpty || m_PhotometricInterpretation.Count > 0) outputMsg.Add(m_PhotometricInterpretation, Sequence.DupFlag.Replace);
			if (m_Rows.Mandatory != Mandatories.DontSend) if (m_Rows.Mandatory == Mandatories.ReqEmpty || m_Rows.Count > 0) outputMsg.Add(m_Rows, Sequence.DupFlag.Replace);
			if (m_Columns.Mandatory != Mandatories.DontSend) if (m_Columns.Mandatory == Mandatories.ReqEmpty || m_Columns.Count > 0) outputMsg.Add(m_Columns, Sequence.DupFlag.Replace);
			if (m_BitsAllocated.Mandatory != Mandatories.DontSend) if (m_BitsAllocated.Mandatory == Mandatories.ReqEmpty || m_BitsAllocated.Count > 0) outputMsg.Add(m_BitsAllocated, Sequence.DupFlag.Replace);
			if (m_BitsStored.Mandatory != Mandatories.DontSend) if (m_BitsStored.Mandatory == Mandatories.ReqEmpty || m_BitsStored.Count > 0) outputMsg.Add(m_BitsStored, Sequence.DupFlag.Replace);
			if (m_HighBit.Mandatory != Mandatories.DontSend) if (m_HighBit.Mandatory == Mandatories.ReqEmpty || m_HighBit.Count > 0) outputMsg.Add(m_HighBit, Sequence.DupFlag.Replace);
			if (m_PixelRepresentation.Mandatory != Mandatories.DontSend) if (m_PixelRepresentation.Mandatory == Mandatories.ReqEmpty || m_PixelRepresentation.Count > 0) outputMsg.Add(m_PixelRepresentation, Sequence.DupFlag.Replace);
			// Elements are added in field order rather than tag order: pixel data from group
			// 0x7FE0 goes in before PlanarConfiguration (group 0x0028, element 0x0006), and every
			// call passes Sequence.DupFlag.Replace.
			if (m_PixelData.Mandatory != Mandatories.DontSend) if (m_PixelData.Mandatory == Mandatories.ReqEmpty || m_PixelData.Count > 0) outputMsg.Add(m_PixelData, Sequence.DupFlag.Replace);
			if (m_PlanarConfiguration.Mandatory != Mandatories.DontSend) if (m_PlanarConfiguration.Mandatory == Mandatories.ReqEmpty || m_PlanarConfiguration.Count > 0) outputMsg.Add(m_PlanarConfiguration, Sequence.DupFlag.Replace);
			if (m_PixelAspectRatio.Mandatory != Mandatories.DontSend) if (m_PixelAspectRatio.Mandatory == Mandatories.ReqEmpty || m_PixelAspectRatio.Count > 0) outputMsg.Add(m_PixelAspectRatio, Sequence.DupFlag.Replace);
			if (m_SmallestImagePixelValue.Mandatory != Mandatories.DontSend) if (m_SmallestImagePixelValue.Mandatory == Mandatories.ReqEmpty || m_SmallestImagePixelValue.Count > 0) outputMsg.Add(m_SmallestImagePixelValue, Sequence.DupFlag.Replace);
			if (m_LargestImagePixelValue.Mandatory != Mandatories.DontSend) if (m_LargestImagePixelValue.Mandatory == Mandatories.ReqEmpty || m_LargestImagePixelValue.Count > 0) outputMsg.Add(m_LargestImagePixelValue, Sequence.DupFlag.Replace);
			if (m_RedPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend) if (m_RedPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty || m_RedPaletteColorLookupTableDescriptor.Count > 0) outputMsg.Add(m_RedPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
			if (m_GreenPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend) if (m_GreenPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty || m_GreenPaletteColorLookupTableDescriptor.Count > 0) outputMsg.Add(m_GreenPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
			if (m_BluePaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend) if (m_BluePaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty || m_BluePaletteColorLookupTableDescriptor.Count > 0) outputMsg.Add(m_BluePaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
			if (m_RedPaletteColorLookupTableData.Mandatory != Mandatories.DontSend) if (m_RedPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty || m_RedPaletteColorLookupTableData.Count > 0) outputMsg.Add(m_RedPaletteColorLookupTableData, Sequence.DupFlag.Replace);
			if (m_GreenPaletteColorLookupTableData.Mandatory != Mandatories.DontSend) if (m_GreenPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty || m_GreenPaletteColorLookupTableData.Count > 0) outputMsg.Add(m_GreenPaletteColorLookupTableData, Sequence.DupFlag.Replace);
			if (m_BluePaletteColorLookupTableData.Mandatory != Mandatories.DontSend) if (m_BluePaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty || m_BluePaletteColorLookupTableData.Count > 0) outputMsg.Add(m_BluePaletteColorLookupTableData, Sequence.DupFlag.Replace);
			if (m_ICCProfile.Mandatory != Mandatories.DontSend) if (m_ICCProfile.Mandatory == Mandatories.ReqEmpty || m_ICCProfile.Count > 0) outputMsg.Add(m_ICCProfile, Sequence.DupFlag.Replace);
			if (m_PixelDataProviderURL.Mandatory != Mandatories.DontSend) if (m_PixelDataProviderURL.Mandatory == Mandatories.ReqEmpty || m_PixelDataProviderURL.Count > 0) outputMsg.Add(m_PixelDataProviderURL, Sequence.DupFlag.Replace);
		}

        /// <summary>
        /// Matches only on the element number, because Read has already chosen the group. Elements
        /// with numbers not listed here, such as 0x0030, are skipped without error.
        /// </summary>
        private void ReadGroup0028(Group group) {
            foreach (DataElementBase deThis in group) {
                switch (deThis.Tag.Element) {
				case 0x0002:
					// Each field is passed by ref together with the element types it may take, so
					// the helper can put the incoming element object into the field itself.
					SetDataElement (ref m_SamplesPerPixel, deThis, typeof (US));
					break;
				case 0x0004:
					SetDataElement (ref m_PhotometricInterpretation, deThis, typeof (CS));
					break;
				case 0x0010:
					SetDataElement (ref m_Rows, deThis, typeof (US));
					break;
				case 0x0011:
					SetDataElement (ref m_Columns, deThis, typeof (US));
					break;
				case 0x0100:
					SetDataElement (ref m_BitsAllocated, deThis, typeof (US));
					break;
				case 0x0101:
					SetDataElement (ref m_BitsStored, deThis, typeof (US));
					break;
				case 0x0102:
					SetDataElement (ref m_HighBit, deThis, typeof (US));
					break;
				case 0x0103:
					SetDataElement (ref m_PixelRepresentation, deThis, typeof (US));
					break;
				case 0x0006:
					SetDataElement (ref m_PlanarConfiguration, deThis, typeof (US));
					break;
				case 0x0034:
					SetDataElement (ref m_PixelAspectRatio, deThis, typeof (IS));
					break;
				case 0x0106:
					// These five fields accept either US or SS, matching the two setter overloads
					// each one has.
					SetDataElement (ref m_SmallestImagePixelValue, deThis, typeof (US), typeof (SS));
					break;
				case 0x0107:
					SetDataElement (ref m_LargestImagePixelValue, deThis, typeof (US), typeof (SS));
					break;
				case 0x1101:
					SetDataElement (ref m_RedPaletteColorLookupTableDescriptor, deThis, typeof (US), typeof (SS));
					break;
				case 0x1102:
					SetDataElement (ref m_GreenPaletteColorLookupTableDescriptor, deThis, typeof (US), typeof (SS));
					break;
				case 0x1103:
					SetDataElement (ref m_BluePaletteColorLookupTableDescriptor, deThis, typeof (US), typeof (SS));
					break;
				case 0x1201:
					SetDataElement (ref m_RedPaletteColorLookupTableData, deThis, typeof (OW));
					break;
				case 0x1202:
					SetDataElement (ref m_GreenPaletteColorLookupTableData, deThis, typeof (OW));
					break;
				case 0x1203:
					SetDataElement (ref m_BluePaletteColorLookupTableData, deThis, typeof (OW));
					break;
				case 0x2000:
					SetDataElement (ref m_ICCProfile, deThis, typeof (OB));
					break;
				case 0x7FE0:
					// Element 0x7FE0 within group 0x0028 loads the URL field. It has nothing to do
					// with group 0x7FE0, whose element 0x0010 is handled in ReadGroup7FE0.
					SetDataElement (ref m_PixelDataProviderURL, deThis, typeof (UT));
					break;
                }
            }
        }
        /// <summary>
        /// Takes only element 0x0010 from this group, into m_PixelData as OW or OB; any other
        /// element in the group is ignored.
        /// </summary>
        private void ReadGroup7FE0(Group group) {
            foreach (DataElementBase deThis in group) {
                switch (deThis.Tag.Element) {
				case 0x0010:
						SetDataElement (ref m_PixelData, deThis, typeof (OW), typeof (OB));
					break;
                }
            }
        }
        /// <summary>
        /// Walks the item group by group and hands only groups 0x0028 and 0x7FE0 to their readers;
        /// other groups are skipped. Fields whose tags are absent from the input keep their current
        /// elements, so reading into an item that already holds values merges rather than resets.
        /// </summary>
        public void Read(Sequence inputMsg) {
            foreach (Group groupThis in inputMsg) {
                switch (groupThis.GroupNumber) {
				case 0x0028:
						ReadGroup0028(groupThis);
					break;
				case 0x7FE0:
						ReadGroup7FE0(groupThis);
					break;
                }
            }
        }

		/// <summary>
		/// Calls ValidateCount on all 21 elements in field order. What each element accepts, and
		/// whether it throws, is decided by the element itself; if one throws, the later ones are
		/// not checked.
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
				m_PixelDataProviderURL.ValidateCount();
		}
        #endregion
    }
}
