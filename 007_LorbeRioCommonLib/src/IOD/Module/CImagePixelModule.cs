/*
 * Holds the DICOM Image Pixel Module as a set of typed data elements, one field per attribute, and
 * moves them between a Sequence message and this object. The constructor runs Create, which gives
 * every field its tag and a Req or Optional flag. Read then overwrites fields from groups 0x0028
 * and 0x7FE0 of an incoming Sequence, and DoWrite adds each element not marked DontSend and
 * holding values back to an outgoing one. In between, callers use the Set_ and GetFirst_ pairs,
 * which treat an element as one value at index 0. CopyTo and Copy build a module from each
 * element's Copy(), the copy constructor shares the elements themselves, and Dump renders all
 * fields as indented text.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// Each field is typed by its element class; the fields typed OData or DataElementBase can hold
    /// either of two classes, chosen by the setter that is called or by the incoming element in
    /// Read.
    /// </summary>
    public class CImagePixelModule : IODModuleBase
    {
        /*
         * PS3.3-2008 C.7.6.3.1 Image Pixel Module
         */
        /* Type 1 */
        private US m_SamplesPerPixel;
        /// <summary>
        /// Returns the field's own element object, so values or a Mandatory flag changed through it
        /// are what DoWrite, Validate and Dump later see.
        /// </summary>
        public US SamplesPerPixel { get { return m_SamplesPerPixel; } }
        /// <summary>
        /// Reduces the element to a single value: it is emptied, its Count set to 1 so index 0
        /// exists, and the value written there; for example Set_SamplesPerPixel(3) leaves Count at
        /// 1 and GetFirst_SamplesPerPixel() returning 3.
        /// </summary>
        public void Set_SamplesPerPixel(ushort value)
        {
            m_SamplesPerPixel.Empty();
            m_SamplesPerPixel.Count = 1;
            m_SamplesPerPixel[0] = value;
        }
        /// <summary>
        /// Returns only the first value, and returns defaultValue only when Count is 0, so passing
        /// 1 yields 1 for an element that Read never filled.
        /// </summary>
        public ushort GetFirst_SamplesPerPixel(ushort defaultValue)
        {
            if (m_SamplesPerPixel.Count == 0)
                return defaultValue;
            return m_SamplesPerPixel[0];
        }
        /// <summary>
        /// Use this form when the attribute must be present: an empty element raises
        /// ApplicationException with the text "SamplesPerPixel is empty" instead of returning a
        /// fallback.
        /// </summary>
        public ushort GetFirst_SamplesPerPixel()
        {
            if (m_SamplesPerPixel.Count == 0)
                throw new ApplicationException("SamplesPerPixel is empty");
            return m_SamplesPerPixel[0];
        }

        /* Type 1 */
        private CS m_PhotometricInterpretation;
        public CS PhotometricInterpretation { get { return m_PhotometricInterpretation; } }
        /// <summary>
        /// Same single-value pattern as SamplesPerPixel, but the value is a string held in a CS
        /// element.
        /// </summary>
        public void Set_PhotometricInterpretation(string value)
        {
            m_PhotometricInterpretation.Empty();
            m_PhotometricInterpretation.Count = 1;
            m_PhotometricInterpretation[0] = value;
        }
        /// <summary>
        /// Only index 0 is returned; any further code strings the element holds are ignored here.
        /// </summary>
        public string GetFirst_PhotometricInterpretation(string defaultValue)
        {
            if (m_PhotometricInterpretation.Count == 0)
                return defaultValue;
            return m_PhotometricInterpretation[0];
        }
        public string GetFirst_PhotometricInterpretation()
        {
            if (m_PhotometricInterpretation.Count == 0)
                throw new ApplicationException("PhotometricInterpretation is empty");
            return m_PhotometricInterpretation[0];
        }

        /* Type 1 */
        private US m_Rows;
        public US Rows { get { return m_Rows; } }
        /// <summary>
        /// Rows and Columns are separate ushort elements, so a 512 by 256 image needs Set_Rows(512)
        /// and Set_Columns(256); neither value is derived from PixelData in this class.
        /// </summary>
        public void Set_Rows(ushort value)
        {
            m_Rows.Empty();
            m_Rows.Count = 1;
            m_Rows[0] = value;
        }
        /// <summary>
        /// With Rows empty, GetFirst_Rows(0) returns 0 while GetFirst_Rows() throws, so pick the
        /// form according to whether a zero size is acceptable to the caller.
        /// </summary>
        public ushort GetFirst_Rows(ushort defaultValue)
        {
            if (m_Rows.Count == 0)
                return defaultValue;
            return m_Rows[0];
        }
        public ushort GetFirst_Rows()
        {
            if (m_Rows.Count == 0)
                throw new ApplicationException("Rows is empty");
            return m_Rows[0];
        }

        /* Type 1 */
        private US m_Columns;
        public US Columns { get { return m_Columns; } }
        public void Set_Columns(ushort value)
        {
            m_Columns.Empty();
            m_Columns.Count = 1;
            m_Columns[0] = value;
        }
        public ushort GetFirst_Columns(ushort defaultValue)
        {
            if (m_Columns.Count == 0)
                return defaultValue;
            return m_Columns[0];
        }
        public ushort GetFirst_Columns()
        {
            if (m_Columns.Count == 0)
                throw new ApplicationException("Columns is empty");
            return m_Columns[0];
        }

        /* Type 1 */
        private US m_BitsAllocated;
        public US BitsAllocated { get { return m_BitsAllocated; } }
        /// <summary>
        /// Each setter stores the ushort exactly as given; Set_BitsAllocated(16),
        /// Set_BitsStored(12) and Set_HighBit(11) produce three independent elements with no
        /// cross-check between them here.
        /// </summary>
        public void Set_BitsAllocated(ushort value)
        {
            m_BitsAllocated.Empty();
            m_BitsAllocated.Count = 1;
            m_BitsAllocated[0] = value;
        }
        public ushort GetFirst_BitsAllocated(ushort defaultValue)
        {
            if (m_BitsAllocated.Count == 0)
                return defaultValue;
            return m_BitsAllocated[0];
        }
        public ushort GetFirst_BitsAllocated()
        {
            if (m_BitsAllocated.Count == 0)
                throw new ApplicationException("BitsAllocated is empty");
            return m_BitsAllocated[0];
        }

        /* Type 1 */
        private US m_BitsStored;
        public US BitsStored { get { return m_BitsStored; } }
        public void Set_BitsStored(ushort value)
        {
            m_BitsStored.Empty();
            m_BitsStored.Count = 1;
            m_BitsStored[0] = value;
        }
        public ushort GetFirst_BitsStored(ushort defaultValue)
        {
            if (m_BitsStored.Count == 0)
                return defaultValue;
            return m_BitsStored[0];
        }
        public ushort GetFirst_BitsStored()
        {
            if (m_BitsStored.Count == 0)
                throw new ApplicationException("BitsStored is empty");
            return m_BitsStored[0];
        }

        /* Type 1 */
        private US m_HighBit;
        public US HighBit { get { return m_HighBit; } }
        public void Set_HighBit(ushort value)
        {
            m_HighBit.Empty();
            m_HighBit.Count = 1;
            m_HighBit[0] = value;
        }
        public ushort GetFirst_HighBit(ushort defaultValue)
        {
            if (m_HighBit.Count == 0)
                return defaultValue;
            return m_HighBit[0];
        }
        public ushort GetFirst_HighBit()
        {
            if (m_HighBit.Count == 0)
                throw new ApplicationException("HighBit is empty");
            return m_HighBit[0];
        }

        /* Type 1 */
        private US m_PixelRepresentation;
        public US PixelRepresentation { get { return m_PixelRepresentation; } }
        public void Set_PixelRepresentation(ushort value)
        {
            m_PixelRepresentation.Empty();
            m_PixelRepresentation.Count = 1;
            m_PixelRepresentation[0] = value;
        }
        /// <summary>
        /// Returns the stored ushort as is; whether it means signed or unsigned pixels is left to
        /// the caller.
        /// </summary>
        public ushort GetFirst_PixelRepresentation(ushort defaultValue)
        {
            if (m_PixelRepresentation.Count == 0)
                return defaultValue;
            return m_PixelRepresentation[0];
        }
        public ushort GetFirst_PixelRepresentation()
        {
            if (m_PixelRepresentation.Count == 0)
                throw new ApplicationException("PixelRepresentation is empty");
            return m_PixelRepresentation[0];
        }

        /* Type 1c */
        private OData m_PixelData;
        /// <summary>
        /// Typed OData so it can return either the OW element made in Create or an OB element
        /// supplied by a setter or by Read; callers needing the concrete class must test for it.
        /// </summary>
        public OData PixelData { get { return m_PixelData; } }
        /// <summary>
        /// Unlike the single-value setters, both overloads replace the whole element object, so the
        /// passed element's own tag, values and Mandatory flag take effect and the Optional flag
        /// set in Create is not carried over.
        /// </summary>
        public void Set_PixelData(OW value) { m_PixelData = value; }
        public void Set_PixelData(OB value) { m_PixelData = value; }

        /* Type 1c */
        private US m_PlanarConfiguration;
        public US PlanarConfiguration { get { return m_PlanarConfiguration; } }
        public void Set_PlanarConfiguration(ushort value)
        {
            m_PlanarConfiguration.Empty();
            m_PlanarConfiguration.Count = 1;
            m_PlanarConfiguration[0] = value;
        }
        public ushort GetFirst_PlanarConfiguration(ushort defaultValue)
        {
            if (m_PlanarConfiguration.Count == 0)
                return defaultValue;
            return m_PlanarConfiguration[0];
        }
        /// <summary>
        /// This element is created Optional, so it may be empty after Read; this form then throws
        /// "PlanarConfiguration is empty".
        /// </summary>
        public ushort GetFirst_PlanarConfiguration()
        {
            if (m_PlanarConfiguration.Count == 0)
                throw new ApplicationException("PlanarConfiguration is empty");
            return m_PlanarConfiguration[0];
        }

        /* Type 1c */
        private IS m_PixelAspectRatio;
        public IS PixelAspectRatio { get { return m_PixelAspectRatio; } }
        /// <summary>
        /// The ratio is an IS element, so the value is passed as text; this class does no numeric
        /// conversion of it.
        /// </summary>
        public void Set_PixelAspectRatio(string value)
        {
            m_PixelAspectRatio.Empty();
            m_PixelAspectRatio.Count = 1;
            m_PixelAspectRatio[0] = value;
        }
        public string GetFirst_PixelAspectRatio(string defaultValue)
        {
            if (m_PixelAspectRatio.Count == 0)
                return defaultValue;
            return m_PixelAspectRatio[0];
        }
        public string GetFirst_PixelAspectRatio()
        {
            if (m_PixelAspectRatio.Count == 0)
                throw new ApplicationException("PixelAspectRatio is empty");
            return m_PixelAspectRatio[0];
        }

        /* Type 3 */
        private DataElementBase m_SmallestImagePixelValue;
        /// <summary>
        /// Typed DataElementBase because the element may be US or SS; Create starts it as US.
        /// </summary>
        public DataElementBase SmallestImagePixelValue { get { return m_SmallestImagePixelValue; } }
        /// <summary>
        /// The overloads swap in the given element object, choosing unsigned or signed pixel
        /// values; as with PixelData, the passed element's Mandatory flag replaces the one from
        /// Create.
        /// </summary>
        public void Set_SmallestImagePixelValue(US value) { m_SmallestImagePixelValue = value; }
        public void Set_SmallestImagePixelValue(SS value) { m_SmallestImagePixelValue = value; }

        /* Type 3 */
        private DataElementBase m_LargestImagePixelValue;
        public DataElementBase LargestImagePixelValue { get { return m_LargestImagePixelValue; } }
        public void Set_LargestImagePixelValue(US value) { m_LargestImagePixelValue = value; }
        public void Set_LargestImagePixelValue(SS value) { m_LargestImagePixelValue = value; }

        /* Type 3 lut1 */
        private DataElementBase m_RedPaletteColorLookupTableDescriptor;
        /// <summary>
        /// Same US-or-SS choice as the pixel value range; the red, green and blue descriptors are
        /// independent fields, each set on its own.
        /// </summary>
        public DataElementBase RedPaletteColorLookupTableDescriptor { get { return m_RedPaletteColorLookupTableDescriptor; } }
        public void Set_RedPaletteColorLookupTableDescriptor(US value) { m_RedPaletteColorLookupTableDescriptor = value; }
        public void Set_RedPaletteColorLookupTableDescriptor(SS value) { m_RedPaletteColorLookupTableDescriptor = value; }

        /* Type 3 lut1 */
        private DataElementBase m_GreenPaletteColorLookupTableDescriptor;
        public DataElementBase GreenPaletteColorLookupTableDescriptor { get { return m_GreenPaletteColorLookupTableDescriptor; } }
        public void Set_GreenPaletteColorLookupTableDescriptor(US value) { m_GreenPaletteColorLookupTableDescriptor = value; }
        public void Set_GreenPaletteColorLookupTableDescriptor(SS value) { m_GreenPaletteColorLookupTableDescriptor = value; }

        /* Type 3 lut1 */
        private DataElementBase m_BluePaletteColorLookupTableDescriptor;
        public DataElementBase BluePaletteColorLookupTableDescriptor { get { return m_BluePaletteColorLookupTableDescriptor; } }
        public void Set_BluePaletteColorLookupTableDescriptor(US value) { m_BluePaletteColorLookupTableDescriptor = value; }
        public void Set_BluePaletteColorLookupTableDescriptor(SS value) { m_BluePaletteColorLookupTableDescriptor = value; }

        /* Type 3 lut1 */
        private OW m_RedPaletteColorLookupTableData;
        /// <summary>
        /// The three palette data elements and the ICC profile have no setter; they change only
        /// through Create, Read, the copy constructor, CopyTo, or by modifying the returned object.
        /// </summary>
        public OW RedPaletteColorLookupTableData { get { return m_RedPaletteColorLookupTableData; } }

        /* Type 3 lut1 */
        private OW m_GreenPaletteColorLookupTableData;
        public OW GreenPaletteColorLookupTableData { get { return m_GreenPaletteColorLookupTableData; } }

        /* Type 3 lut1 */
        private OW m_BluePaletteColorLookupTableData;
        public OW BluePaletteColorLookupTableData { get { return m_BluePaletteColorLookupTableData; } }

        /* Type 3 */
        private OB m_ICCProfile;
        public OB ICCProfile { get { return m_ICCProfile; } }

        /* Type 3 */
        private UT m_PixelDataProviderURL;
        public UT PixelDataProviderURL { get { return m_PixelDataProviderURL; } }
        /// <summary>
        /// Stored as a single UT value; Read takes it from element 0x7FE0 of group 0x0028, not from
        /// group 0x7FE0.
        /// </summary>
        public void Set_PixelDataProviderURL(string value)
        {
            m_PixelDataProviderURL.Empty();
            m_PixelDataProviderURL.Count = 1;
            m_PixelDataProviderURL[0] = value;
        }
        public string GetFirst_PixelDataProviderURL(string defaultValue)
        {
            if (m_PixelDataProviderURL.Count == 0)
                return defaultValue;
            return m_PixelDataProviderURL[0];
        }
        public string GetFirst_PixelDataProviderURL()
        {
            if (m_PixelDataProviderURL.Count == 0)
                throw new ApplicationException("PixelDataProviderURL is empty");
            return m_PixelDataProviderURL[0];
        }

        /// <summary>
        /// Create must run before any other member is used, because every field starts as null and
        /// the Set_, GetFirst_, Validate, DoWrite and Dump methods use the fields without null
        /// checks.
        /// </summary>
        public CImagePixelModule()
        {
            Create();
        }

        /*
         * Copy Constructor
         */
        public CImagePixelModule(CImagePixelModule orig)
        {
            // Copy referenced objects
            m_SamplesPerPixel = orig.m_SamplesPerPixel;
            // Each assignment copies a reference, so this module and orig share the same element
            // objects, and a single-value Set_ call on either changes both; CopyTo assigns element
            // copies instead.
            m_PhotometricInterpretation = orig.m_PhotometricInterpretation;
            m_Rows = orig.m_Rows;
            m_Columns = orig.m_Columns;
            m_BitsAllocated = orig.m_BitsAllocated;
            m_BitsStored = orig.m_BitsStored;
            m_HighBit = orig.m_HighBit;
            m_PixelRepresentation = orig.m_PixelRepresentation;
            m_PixelData = orig.m_PixelData;
            m_PlanarConfiguration = orig.m_PlanarConfiguration;
            m_PixelAspectRatio = orig.m_PixelAspectRatio;
            m_SmallestImagePixelValue = orig.m_SmallestImagePixelValue;
            m_LargestImagePixelValue = orig.m_LargestImagePixelValue;
            m_RedPaletteColorLookupTableDescriptor = orig.RedPaletteColorLookupTableDescriptor;
            m_GreenPaletteColorLookupTableDescriptor = orig.m_GreenPaletteColorLookupTableDescriptor;
            m_BluePaletteColorLookupTableDescriptor = orig.m_BluePaletteColorLookupTableDescriptor;
            m_RedPaletteColorLookupTableData = orig.m_RedPaletteColorLookupTableData;
            m_GreenPaletteColorLookupTableData = orig.m_GreenPaletteColorLookupTableData;
            m_BluePaletteColorLookupTableData = orig.m_BluePaletteColorLookupTableData;
            m_ICCProfile = orig.m_ICCProfile;
            m_PixelDataProviderURL = orig.m_PixelDataProviderURL;
        }

        /// <summary>
        /// Gives each field a new element bound to its DicomTag, then sets its Mandatory flag,
        /// which DoWrite reads when deciding what to send.
        /// </summary>
        private void Create()
        {
            /*
             * PS3.3-2008 C.7.6.3.1.1
             * Image Pixel Module
             */

            /* Type 1 */
            m_SamplesPerPixel = new US(DicomTag.SamplesPerPixel);
            // Req marks the Type 1 attributes, yet DoWrite still omits a Req element whose Count
            // is 0; only ReqEmpty makes it write an empty element.
            m_SamplesPerPixel.Mandatory = Mandatories.Req;

            /* Type 1 */
            m_PhotometricInterpretation = new CS(DicomTag.PhotometricInterpretation);
            m_PhotometricInterpretation.Mandatory = Mandatories.Req;

            /* Type 1 */
            m_Rows = new US(DicomTag.Rows);
            m_Rows.Mandatory = Mandatories.Req;

            /* Type 1 */
            m_Columns = new US(DicomTag.Columns);
            m_Columns.Mandatory = Mandatories.Req;

            /* Type 1 */
            m_BitsAllocated = new US(DicomTag.BitsAllocated);
            m_BitsAllocated.Mandatory = Mandatories.Req;

            /* Type 1 */
            m_BitsStored = new US(DicomTag.BitsStored);
            m_BitsStored.Mandatory = Mandatories.Req;

            /* Type 1 */
            m_HighBit = new US(DicomTag.HighBit);
            m_HighBit.Mandatory = Mandatories.Req;

            /* Type 1 */
            m_PixelRepresentation = new US(DicomTag.PixelRepresentation);
            m_PixelRepresentation.Mandatory = Mandatories.Req;

            /* Type 1c */
            m_PixelData = new OW(DicomTag.PixelData);
            // PixelData starts as OW; an OB element arrives only by replacing this one through
            // Set_PixelData or Read.
            m_PixelData.Mandatory = Mandatories.Optional;

            /* Type 1c */
            m_PlanarConfiguration = new US(DicomTag.PlanarConfiguration);
            m_PlanarConfiguration.Mandatory = Mandatories.Optional;

            /* Type 1c */
            m_PixelAspectRatio = new IS(DicomTag.PixelAspectRatio);
            m_PixelAspectRatio.Mandatory = Mandatories.Optional;

            /* Type 3 */
            m_SmallestImagePixelValue = new US(DicomTag.SmallestImagePixelValue);
            m_SmallestImagePixelValue.Mandatory = Mandatories.Optional;

            /* Type 3 */
            m_LargestImagePixelValue = new US(DicomTag.LargestImagePixelValue);
            m_LargestImagePixelValue.Mandatory = Mandatories.Optional;

            /* Type 3 lut1 */
            m_RedPaletteColorLookupTableDescriptor = new US(DicomTag.RedPaletteColorLookupTableDescriptor);
            m_RedPaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;

            /* Type 3 lut1 */
            m_GreenPaletteColorLookupTableDescriptor = new US(DicomTag.GreenPaletteColorLookupTableDescriptor);
            m_GreenPaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;

            /* Type 3 lut1 */
            m_BluePaletteColorLookupTableDescriptor = new US(DicomTag.BluePaletteColorLookupTableDescriptor);
            m_BluePaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;

            /* Type 3 lut1 */
            m_RedPaletteColorLookupTableData = new OW(DicomTag.RedPaletteColorLookupTableData);
            m_RedPaletteColorLookupTableData.Mandatory = Mandatories.Optional;

            /* Type 3 lut1 */
            m_GreenPaletteColorLookupTableData = new OW(DicomTag.GreenPaletteColorLookupTableData);
            m_GreenPaletteColorLookupTableData.Mandatory = Mandatories.Optional;

            /* Type 3 lut1 */
            m_BluePaletteColorLookupTableData = new OW(DicomTag.BluePaletteColorLookupTableData);
            m_BluePaletteColorLookupTableData.Mandatory = Mandatories.Optional;

            /* Type 3 */
            m_ICCProfile = new OB(DicomTag.ICCProfile);
            m_ICCProfile.Mandatory = Mandatories.Optional;

            /* Type 3 */
            m_PixelDataProviderURL = new UT(DicomTag.PixelDataProviderURL);
            m_PixelDataProviderURL.Mandatory = Mandatories.Optional;
        }

        /*
         * Data integrity checks.
         */
        public void Validate()
        {
            // Calls ValidateCount on all 21 elements in declaration order; the checks themselves
            // belong to the element classes, and this method adds no rule of its own and returns
            // nothing.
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

        /// <summary>
        /// Dispatches on the element number alone because Read has already selected group 0x0028;
        /// any element number not listed falls to default and leaves every field unchanged.
        /// </summary>
        private void ReadGroup0028(Group group)
        {
            foreach (DataElementBase dataElementBase in group)
            {
                switch (dataElementBase.Tag.Element)
                {
                    case 0x0002: // Samples Per Pixel
                        // The field is passed by ref so SetDataElement can store the incoming
                        // element in it, and the Type array lists the element classes meant for
                        // this field, here US only.
                        SetDataElement(ref m_SamplesPerPixel, dataElementBase, new Type[1] {typeof(US)});
                        break;
                    case 0x0004: // Photometric Interpretation
                        SetDataElement(ref m_PhotometricInterpretation, dataElementBase, new Type[1] { typeof(CS) });
                        break;
                    case 0x0010: // Rows
                        SetDataElement(ref m_Rows, dataElementBase, new Type[1] { typeof(US) });
                        break;
                    case 0x0011: // Columns
                        SetDataElement(ref m_Columns, dataElementBase, new Type[1] { typeof(US) });
                        break;
                    case 0x0100: // Bits Allocated
                        SetDataElement(ref m_BitsAllocated, dataElementBase, new Type[1] { typeof(US) });
                        break;
                    case 0x0101: // Bits Stored
                        SetDataElement(ref m_BitsStored, dataElementBase, new Type[1] { typeof(US) });
                        break;
                    case 0x0102: // High Bit
                        SetDataElement(ref m_HighBit, dataElementBase, new Type[1] { typeof(US) });
                        break;
                    case 0x0103: // Pixel Representation
                        SetDataElement(ref m_PixelRepresentation, dataElementBase, new Type[1] { typeof(US) });
                        break;

                    case 0x0006: // Planar Configuration
                        SetDataElement(ref m_PlanarConfiguration, dataElementBase, new Type[1] { typeof(US) });
                        break;
                    case 0x0034: // Pixel Aspect Ratio
                        SetDataElement(ref m_PixelAspectRatio, dataElementBase, new Type[1] { typeof(IS) });
                        break;

                    case 0x0106: // Smallest Image Pixel Value
                        // Two types are listed because the field is a DataElementBase that may
                        // hold either a US or an SS element.
                        SetDataElement(ref m_SmallestImagePixelValue, dataElementBase, new Type[2] { typeof(US), typeof(SS) });
                        break;
                    case 0x0107: // Largest Image Pixel Value
                        SetDataElement(ref m_LargestImagePixelValue, dataElementBase, new Type[2] { typeof(US), typeof(SS) });
                        break;
                    case 0x1101: // Red Pallete Color Lookup Table Desciptor
                        SetDataElement(ref m_RedPaletteColorLookupTableDescriptor, dataElementBase, new Type[2] { typeof(US), typeof(SS) });
                        break;
                    case 0x1102: // Green Pallete Color Lookup Table Desciptor
                        SetDataElement(ref m_GreenPaletteColorLookupTableDescriptor, dataElementBase, new Type[2] { typeof(US), typeof(SS) });
                        break;
                    case 0x1103: // Blue Pallete Color Lookup Table Desciptor
                        SetDataElement(ref m_BluePaletteColorLookupTableDescriptor, dataElementBase, new Type[2] { typeof(US), typeof(SS) });
                        break;
                    case 0x1201: // Red Pallete Color Lookup Table Data
                        // Palette data lists only OW, matching the OW-typed fields it is stored
                        // in.
                        SetDataElement(ref m_RedPaletteColorLookupTableData, dataElementBase, new Type[1] { typeof(OW) });
                        break;
                    case 0x1202: // Green Pallete Color Lookup Table Data
                        SetDataElement(ref m_GreenPaletteColorLookupTableData, dataElementBase, new Type[1] { typeof(OW) });
                        break;
                    case 0x1203: // Blue Pallete Color Lookup Table Data
                        SetDataElement(ref m_BluePaletteColorLookupTableData, dataElementBase, new Type[1] { typeof(OW) });
                        break;
                    case 0x2000: // ICC Profile
                        SetDataElement(ref m_ICCProfile, dataElementBase, new Type[1] { typeof(OB) });
                        break;
                    // Element 0x7FE0 of this group is the provider URL; the same number used as a
                    // group number is handled separately by ReadGroup7FE0.
                    case 0x7fe0: // Pixel Data Provider URL
                        SetDataElement(ref m_PixelDataProviderURL, dataElementBase, new Type[1] { typeof(UT) });
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Only element 0x0010 is taken from this group, and it is listed as OW or OB, which is why
        /// m_PixelData is typed OData.
        /// </summary>
        private void ReadGroup7FE0(Group group)
        {
            foreach (DataElementBase dataElementBase in group)
            {
                switch (dataElementBase.Tag.Element)
                {
                    case 0x0010: // Pixel Data
                        SetDataElement(ref m_PixelData, dataElementBase, new Type[2] { typeof(OW), typeof(OB) });
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Base fields are read first, then each group of inputMsg is routed by its group number; a
        /// field whose element is absent keeps its value from Create or an earlier Set_ or Read, so
        /// reading a message does not reset the module.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);

            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0028:
                        ReadGroup0028(group);
                        break;
                    case 0x7fe0:
                        // Group 0x7FE0 holds the pixel data element itself.
                        ReadGroup7FE0(group);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the base elements first, then this module's elements in a fixed order, each added
        /// with DupFlag.Replace.
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            base.DoWrite(outputMsg);

            /* SamplesPerPixel Type 1 */
            if (m_SamplesPerPixel.Mandatory != Mandatories.DontSend)
            {
                // An element is skipped when marked DontSend; otherwise it is added if it holds
                // values, or even when empty if marked ReqEmpty. For example Rows with Req and
                // value 512 is written, Rows with Req and Count 0 is omitted, and a ReqEmpty
                // element with Count 0 is written empty.
                if ((m_SamplesPerPixel.Mandatory == Mandatories.ReqEmpty) || (m_SamplesPerPixel.Count > 0))
                    outputMsg.Add(m_SamplesPerPixel, Sequence.DupFlag.Replace);
            }
            /* PhotometricInterpretation Type 1 */
            if (m_PhotometricInterpretation.Mandatory != Mandatories.DontSend)
            {
                if ((m_PhotometricInterpretation.Mandatory == Mandatories.ReqEmpty) || (m_PhotometricInterpretation.Count > 0))
                    outputMsg.Add(m_PhotometricInterpretation, Sequence.DupFlag.Replace);
            }
            /* Rows Type 1 */
            if (m_Rows.Mandatory != Mandatories.DontSend)
            {
                if ((m_Rows.Mandatory == Mandatories.ReqEmpty) || (m_Rows.Count > 0))
                    outputMsg.Add(m_Rows, Sequence.DupFlag.Replace);
            }
            /* Columns Type 1 */
            if (m_Columns.Mandatory != Mandatories.DontSend)
            {
                if ((m_Columns.Mandatory == Mandatories.ReqEmpty) || (m_Columns.Count > 0))
                    outputMsg.Add(m_Columns, Sequence.DupFlag.Replace);
            }
            /* BitsAllocated Type 1 */
            if (m_BitsAllocated.Mandatory != Mandatories.DontSend)
            {
                if ((m_BitsAllocated.Mandatory == Mandatories.ReqEmpty) || (m_BitsAllocated.Count > 0))
                    outputMsg.Add(m_BitsAllocated, Sequence.DupFlag.Replace);
            }
            /* BitsStored Type 1 */
            if (m_BitsStored.Mandatory != Mandatories.DontSend)
            {
                if ((m_BitsStored.Mandatory == Mandatories.ReqEmpty) || (m_BitsStored.Count > 0))
                    outputMsg.Add(m_BitsStored, Sequence.DupFlag.Replace);
            }
            /* HighBit Type 1 */
            if (m_HighBit.Mandatory != Mandatories.DontSend)
            {
                if ((m_HighBit.Mandatory == Mandatories.ReqEmpty) || (m_HighBit.Count > 0))
                    outputMsg.Add(m_HighBit, Sequence.DupFlag.Replace);
            }
            /* PixelRepresentation Type 1 */
            if (m_PixelRepresentation.Mandatory != Mandatories.DontSend)
            {
                if ((m_PixelRepresentation.Mandatory == Mandatories.ReqEmpty) || (m_PixelRepresentation.Count > 0))
                    outputMsg.Add(m_PixelRepresentation, Sequence.DupFlag.Replace);
            }
            /* PixelData Type 1c */
            if (m_PixelData.Mandatory != Mandatories.DontSend)
            {
                // PixelData is written as whichever class it currently holds, OW or OB.
                if ((m_PixelData.Mandatory == Mandatories.ReqEmpty) || (m_PixelData.Count > 0))
                    outputMsg.Add(m_PixelData, Sequence.DupFlag.Replace);
            }
            /* PlanarConfiguration Type 1c */
            if (m_PlanarConfiguration.Mandatory != Mandatories.DontSend)
            {
                if ((m_PlanarConfiguration.Mandatory == Mandatories.ReqEmpty) || (m_PlanarConfiguration.Count > 0))
                    outputMsg.Add(m_PlanarConfiguration, Sequence.DupFlag.Replace);
            }
            /* PixelAspectRatio Type 1c */
            if (m_PixelAspectRatio.Mandatory != Mandatories.DontSend)
            {
                if ((m_PixelAspectRatio.Mandatory == Mandatories.ReqEmpty) || (m_PixelAspectRatio.Count > 0))
                    outputMsg.Add(m_PixelAspectRatio, Sequence.DupFlag.Replace);
            }
            /* SmallestImagePixelValue Type 3 */
            if (m_SmallestImagePixelValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_SmallestImagePixelValue.Mandatory == Mandatories.ReqEmpty) || (m_SmallestImagePixelValue.Count > 0))
                    outputMsg.Add(m_SmallestImagePixelValue, Sequence.DupFlag.Replace);
            }
            /* LargestImagePixelValue Type 3 */
            if (m_LargestImagePixelValue.Mandatory != Mandatories.DontSend)
            {
                if ((m_LargestImagePixelValue.Mandatory == Mandatories.ReqEmpty) || (m_LargestImagePixelValue.Count > 0))
                    outputMsg.Add(m_LargestImagePixelValue, Sequence.DupFlag.Replace);
            }
            /* RedPaletteColorLookupTableDescriptor Type 3 lut1 */
            if (m_RedPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend)
            {
                // This block and the five after it cover the palette descriptors and tables, which
                // Create marks Optional, so they are written only when they hold values unless
                // their flag is changed to ReqEmpty.
                if ((m_RedPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty) || (m_RedPaletteColorLookupTableDescriptor.Count > 0))
                    outputMsg.Add(m_RedPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
            }
            /* GreenPaletteColorLookupTableDescriptor Type 3 */
            if (m_GreenPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend)
            {
                if ((m_GreenPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty) || (m_GreenPaletteColorLookupTableDescriptor.Count > 0))
                    outputMsg.Add(m_GreenPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
            }
            /* BluePaletteColorLookupTableDescriptor Type 3 */
            if (m_BluePaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend)
            {
                if ((m_BluePaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty) || (m_BluePaletteColorLookupTableDescriptor.Count > 0))
                    outputMsg.Add(m_BluePaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
            }
            /* RedPaletteColorLookupTableData Type 3 */
            if (m_RedPaletteColorLookupTableData.Mandatory != Mandatories.DontSend)
            {
                if ((m_RedPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty) || (m_RedPaletteColorLookupTableData.Count > 0))
                    outputMsg.Add(m_RedPaletteColorLookupTableData, Sequence.DupFlag.Replace);
            }
            /* GreenPaletteColorLookupTableData Type 3 */
            if (m_GreenPaletteColorLookupTableData.Mandatory != Mandatories.DontSend)
            {
                if ((m_GreenPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty) || (m_GreenPaletteColorLookupTableData.Count > 0))
                    outputMsg.Add(m_GreenPaletteColorLookupTableData, Sequence.DupFlag.Replace);
            }
            /* BluePaletteColorLookupTableData Type 3 */
            if (m_BluePaletteColorLookupTableData.Mandatory != Mandatories.DontSend)
            {
                if ((m_BluePaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty) || (m_BluePaletteColorLookupTableData.Count > 0))
                    outputMsg.Add(m_BluePaletteColorLookupTableData, Sequence.DupFlag.Replace);
            }
            /* ICCProfile Type 3 */
            if (m_ICCProfile.Mandatory != Mandatories.DontSend)
            {
                if ((m_ICCProfile.Mandatory == Mandatories.ReqEmpty) || (m_ICCProfile.Count > 0))
                    outputMsg.Add(m_ICCProfile, Sequence.DupFlag.Replace);
            }
            /* PixelDataProviderURL Type 3 */
            if (m_PixelDataProviderURL.Mandatory != Mandatories.DontSend)
            {
                if ((m_PixelDataProviderURL.Mandatory == Mandatories.ReqEmpty) || (m_PixelDataProviderURL.Count > 0))
                    outputMsg.Add(m_PixelDataProviderURL, Sequence.DupFlag.Replace);
            }
        }

        /// <summary>
        /// Copies base state first, then sets every field of to from the Copy() of this module's
        /// element rather than the element itself, and returns to so Copy can return it directly.
        /// </summary>
        public CImagePixelModule CopyTo(CImagePixelModule to)
        {
            base.CopyTo(to);

            /* PS3.3-2008 C.7.6.3.1 Image Pixel Module */
            to.m_SamplesPerPixel = (US)m_SamplesPerPixel.Copy();
            to.m_PhotometricInterpretation = (CS)m_PhotometricInterpretation.Copy();
            to.m_Rows = (US)m_Rows.Copy();
            to.m_Columns = (US)m_Columns.Copy();
            to.m_BitsAllocated = (US)m_BitsAllocated.Copy();
            to.m_BitsStored = (US)m_BitsStored.Copy();
            to.m_HighBit = (US)m_HighBit.Copy();
            to.m_PixelRepresentation = (US)m_PixelRepresentation.Copy();
            // The cast is to OData, not OW, so either an OW or an OB pixel data element fits the
            // field.
            to.m_PixelData = (OData)m_PixelData.Copy();
            to.m_PlanarConfiguration = (US)m_PlanarConfiguration.Copy();
            to.m_PixelAspectRatio = (IS)m_PixelAspectRatio.Copy();
            // No cast is needed because the field is DataElementBase, which accepts whatever the
            // US or SS element's Copy returns.
            to.m_SmallestImagePixelValue = m_SmallestImagePixelValue.Copy();
            to.m_LargestImagePixelValue = m_LargestImagePixelValue.Copy();
            to.m_RedPaletteColorLookupTableDescriptor = m_RedPaletteColorLookupTableDescriptor.Copy();
            to.m_GreenPaletteColorLookupTableDescriptor = m_GreenPaletteColorLookupTableDescriptor.Copy();
            to.m_BluePaletteColorLookupTableDescriptor = m_BluePaletteColorLookupTableDescriptor.Copy();
            to.m_RedPaletteColorLookupTableData = (OW)m_RedPaletteColorLookupTableData.Copy();
            to.m_GreenPaletteColorLookupTableData = (OW)m_GreenPaletteColorLookupTableData.Copy();
            to.m_BluePaletteColorLookupTableData = (OW)m_BluePaletteColorLookupTableData.Copy();
            to.m_ICCProfile = (OB)m_ICCProfile.Copy();
            to.m_PixelDataProviderURL = (UT)m_PixelDataProviderURL.Copy();

            return (to);
        }

        /// <summary>
        /// The fresh module first runs Create, then CopyTo overwrites every field this class
        /// declares, so none of Create's defaults remain in the result.
        /// </summary>
        public override object Copy()
        {
            return (CopyTo(new CImagePixelModule()));
        }

        /// <summary>
        /// Emits one header line per field, indented by margin plus two spaces, followed by that
        /// element's own Dump at that deeper margin; with an empty margin, Rows appears as two
        /// spaces, "Rows", CRLF, then the output of Rows.Dump("  ").
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(margin + "  SamplesPerPixel\r\n");
                sb.Append(m_SamplesPerPixel.Dump(margin + "  "));
                sb.Append(margin + "  PhotometricInterpretation\r\n");
                sb.Append(m_PhotometricInterpretation.Dump(margin + "  "));
                sb.Append(margin + "  Rows\r\n");
                sb.Append(m_Rows.Dump(margin + "  "));
                sb.Append(margin + "  Columns\r\n");
                sb.Append(m_Columns.Dump(margin + "  "));
                sb.Append(margin + "  BitsAllocated\r\n");
                sb.Append(m_BitsAllocated.Dump(margin + "  "));
                sb.Append(margin + "  BitsStored\r\n");
                sb.Append(m_BitsStored.Dump(margin + "  "));
                sb.Append(margin + "  HighBit\r\n");
                sb.Append(m_HighBit.Dump(margin + "  "));
                sb.Append(margin + "  PixelRepresentation\r\n");
                sb.Append(m_PixelRepresentation.Dump(margin + "  "));
                sb.Append(margin + "  PixelData\r\n");
                sb.Append(m_PixelData.Dump(margin + "  "));
                sb.Append(margin + "  PlanarConfiguration\r\n");
                sb.Append(m_PlanarConfiguration.Dump(margin + "  "));
                sb.Append(margin + "  PixelAspectRatio\r\n");
                sb.Append(m_PixelAspectRatio.Dump(margin + "  "));
                sb.Append(margin + "  SmallestImagePixelValue\r\n");
                sb.Append(m_SmallestImagePixelValue.Dump(margin + "  "));
                sb.Append(margin + "  LargestImagePixelValue\r\n");
                sb.Append(m_LargestImagePixelValue.Dump(margin + "  "));
                sb.Append(margin + "  RedPaletteColorLookupTableDescriptor\r\n");
                sb.Append(m_RedPaletteColorLookupTableDescriptor.Dump(margin + "  "));
                sb.Append(margin + "  GreenPaletteColorLookupTableDescriptor\r\n");
                sb.Append(m_GreenPaletteColorLookupTableDescriptor.Dump(margin + "  "));
                sb.Append(margin + "  BluePaletteColorLookupTableDescriptor\r\n");
                sb.Append(m_BluePaletteColorLookupTableDescriptor.Dump(margin + "  "));
                sb.Append(margin + "  RedPaletteColorLookupTableData\r\n");
                sb.Append(m_RedPaletteColorLookupTableData.Dump(margin + "  "));
                sb.Append(margin + "  GreenPaletteColorLookupTableData\r\n");
                sb.Append(m_GreenPaletteColorLookupTableData.Dump(margin + "  "));
                sb.Append(margin + "  BluePaletteColorLookupTableData\r\n");
                sb.Append(m_BluePaletteColorLookupTableData.Dump(margin + "  "));
                sb.Append(margin + "  ICCProfile\r\n");
                sb.Append(m_ICCProfile.Dump(margin + "  "));
                sb.Append(margin + "  PixelDataProviderURL\r\n");
                sb.Append(m_PixelDataProviderURL.Dump(margin + "  "));

                return (sb.ToString());
            }
            catch (Exception ex)
            {
                // Any exception while building the text is logged at Error level when that level
                // is enabled, and the caller gets the marker string instead of partial output or a
                // thrown exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, ex);

                return ("*** Dump Error ***");
            }
        }

    }
}
