/*
 * Holds one item of an icon image sequence as a set of typed data elements: image geometry, pixel
 * encoding, pixel data, palette lookup tables, an ICC profile and a pixel data provider URL. The
 * constructor builds every element with its tag and a Mandatory level. Typed Set_ and GetFirst_
 * helpers then change or read single values, and some elements are swapped wholesale by overloads
 * that accept one of two element types. Read fills the fields from an incoming Sequence by group
 * and element number, and Write and DoWrite emit them back under each element's Mandatory rule.
 * CopyTo and Copy duplicate every element into another item, and Validate asks each element to
 * check its own value count.
 */
using System;

namespace LorbeRio.Common.Media.DirectoryRecords.RTDoseDirectoryRecord.IconImageSequence
{
    /// <summary>
    /// Derives from ItemBase, which supplies the SetDataElement helper used by the read methods.
    /// The fields below hold all of the item's state, so Read, the setters and CopyTo all work on
    /// the same element objects that DoWrite later emits.
    /// </summary>
    public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
    {
        #region Attributes
        /// <summary>
        /// Each field is an element object created in Create with its own tag. The value-holding
        /// fields such as this one carry zero or more values and a Mandatory level that DoWrite
        /// consults.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.US m_SamplesPerPixel;
        private LorbeRio.Common.Lib.DataElement.CS m_PhotometricInterpretation;
        private LorbeRio.Common.Lib.DataElement.US m_Rows;
        private LorbeRio.Common.Lib.DataElement.US m_Columns;
        private LorbeRio.Common.Lib.DataElement.US m_BitsAllocated;
        private LorbeRio.Common.Lib.DataElement.US m_BitsStored;
        private LorbeRio.Common.Lib.DataElement.US m_HighBit;
        private LorbeRio.Common.Lib.DataElement.US m_PixelRepresentation;
        /// <summary>
        /// Typed as OData because it may hold either an OW or an OB element. Create starts it as
        /// OW, while Set_PixelData and ReadGroup7FE0 may swap in an OB.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.OData m_PixelData;
        private LorbeRio.Common.Lib.DataElement.US m_PlanarConfiguration;
        private LorbeRio.Common.Lib.DataElement.IS m_PixelAspectRatio;
        /// <summary>
        /// These five fields are typed as DataElementBase because each may hold a US or an SS
        /// element. Create starts them as US, and the Set_ overloads or Read may switch them to SS.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.DataElementBase m_SmallestImagePixelValue;
        private LorbeRio.Common.Lib.DataElement.DataElementBase m_LargestImagePixelValue;
        private LorbeRio.Common.Lib.DataElement.DataElementBase m_RedPaletteColorLookupTableDescriptor;
        private LorbeRio.Common.Lib.DataElement.DataElementBase m_GreenPaletteColorLookupTableDescriptor;
        private LorbeRio.Common.Lib.DataElement.DataElementBase m_BluePaletteColorLookupTableDescriptor;
        /// <summary>
        /// The three palette data fields have only getters. Outside callers change them through the
        /// returned element objects, while Read and CopyTo replace the objects themselves.
        /// </summary>
        private LorbeRio.Common.Lib.DataElement.OW m_RedPaletteColorLookupTableData;
        private LorbeRio.Common.Lib.DataElement.OW m_GreenPaletteColorLookupTableData;
        private LorbeRio.Common.Lib.DataElement.OW m_BluePaletteColorLookupTableData;
        private LorbeRio.Common.Lib.DataElement.OB m_ICCProfile;
        private LorbeRio.Common.Lib.DataElement.UT m_PixelDataProviderURL;
        #endregion

        #region Properties

        #region Property SamplesPerPixel
        /// <summary>
        /// Returns the live element object rather than a copy of its values, so changes a caller
        /// makes through it show up in the next DoWrite.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.US SamplesPerPixel
        {
            get
            {
                return m_SamplesPerPixel;
            }
        }

        /// <summary>
        /// Empties the element before setting Count to one, so any earlier values are dropped. For
        /// example, SamplesPerPixel holding 1 and 3 holds only 3 after Set_SamplesPerPixel(3). The
        /// other Set_ helpers of this shape follow the same three steps on their own element.
        /// </summary>
        public void Set_SamplesPerPixel(System.UInt16 value)
        {
            m_SamplesPerPixel.Empty();
            m_SamplesPerPixel.Count = 1;
            // Writes the single slot that the Count assignment above made room for.
            m_SamplesPerPixel[0] = value;
        }

        /// <summary>
        /// Returns the first stored value, or defaultValue when the element holds none, so an item
        /// read from input without this element still yields a usable number. Any values after the
        /// first are ignored.
        /// </summary>
        public System.UInt16 GetFirst_SamplesPerPixel(System.UInt16 defaultValue)
        {
            if (m_SamplesPerPixel.Count == 0)
            {
                return defaultValue;
            }
            return m_SamplesPerPixel[0];
        }

        /// <summary>
        /// Same lookup as the overload above, but it throws ApplicationException when no value is
        /// held, for callers that treat an absent value as an error.
        /// </summary>
        public System.UInt16 GetFirst_SamplesPerPixel()
        {
            if (m_SamplesPerPixel.Count == 0)
            {
                throw new ApplicationException("SamplesPerPixel is empty");
            }
            return m_SamplesPerPixel[0];
        }
        #endregion

        #region Property PhotometricInterpretation
        /// <summary>
        /// A CS element holding strings; its helpers below follow the US pattern but take and
        /// return System.String.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.CS PhotometricInterpretation
        {
            get
            {
                return m_PhotometricInterpretation;
            }
        }

        /// <summary>
        /// Stores one string value in the CS element, replacing any earlier ones. The string is not
        /// checked or changed here.
        /// </summary>
        public void Set_PhotometricInterpretation(System.String value)
        {
            m_PhotometricInterpretation.Empty();
            m_PhotometricInterpretation.Count = 1;
            m_PhotometricInterpretation[0] = value;
        }

        public System.String GetFirst_PhotometricInterpretation(System.String defaultValue)
        {
            if (m_PhotometricInterpretation.Count == 0)
            {
                return defaultValue;
            }
            return m_PhotometricInterpretation[0];
        }

        public System.String GetFirst_PhotometricInterpretation()
        {
            if (m_PhotometricInterpretation.Count == 0)
            {
                throw new ApplicationException("PhotometricInterpretation is empty");
            }
            return m_PhotometricInterpretation[0];
        }
        #endregion

        #region Property Rows
        public LorbeRio.Common.Lib.DataElement.US Rows
        {
            get
            {
                return m_Rows;
            }
        }

        /// <summary>
        /// After this call the element holds exactly one value; Set_Rows(16) followed by
        /// GetFirst_Rows() returns 16.
        /// </summary>
        public void Set_Rows(System.UInt16 value)
        {
            m_Rows.Empty();
            m_Rows.Count = 1;
            m_Rows[0] = value;
        }

        /// <summary>
        /// With Rows empty, GetFirst_Rows(32) returns 32. After Set_Rows(16) it returns 16 and
        /// ignores the default.
        /// </summary>
        public System.UInt16 GetFirst_Rows(System.UInt16 defaultValue)
        {
            if (m_Rows.Count == 0)
            {
                return defaultValue;
            }
            return m_Rows[0];
        }

        /// <summary>
        /// The exception message names this field, which tells a caller which required value was
        /// absent.
        /// </summary>
        public System.UInt16 GetFirst_Rows()
        {
            if (m_Rows.Count == 0)
            {
                throw new ApplicationException("Rows is empty");
            }
            return m_Rows[0];
        }
        #endregion

        #region Property Columns
        public LorbeRio.Common.Lib.DataElement.US Columns
        {
            get
            {
                return m_Columns;
            }
        }

        public void Set_Columns(System.UInt16 value)
        {
            m_Columns.Empty();
            m_Columns.Count = 1;
            m_Columns[0] = value;
        }

        public System.UInt16 GetFirst_Columns(System.UInt16 defaultValue)
        {
            if (m_Columns.Count == 0)
            {
                return defaultValue;
            }
            return m_Columns[0];
        }

        public System.UInt16 GetFirst_Columns()
        {
            if (m_Columns.Count == 0)
            {
                throw new ApplicationException("Columns is empty");
            }
            return m_Columns[0];
        }
        #endregion

        #region Property BitsAllocated
        /// <summary>
        /// BitsAllocated, BitsStored and HighBit are independent US elements. Nothing in this class
        /// checks them against each other, so keeping them consistent falls to the caller.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.US BitsAllocated
        {
            get
            {
                return m_BitsAllocated;
            }
        }

        public void Set_BitsAllocated(System.UInt16 value)
        {
            m_BitsAllocated.Empty();
            m_BitsAllocated.Count = 1;
            m_BitsAllocated[0] = value;
        }

        public System.UInt16 GetFirst_BitsAllocated(System.UInt16 defaultValue)
        {
            if (m_BitsAllocated.Count == 0)
            {
                return defaultValue;
            }
            return m_BitsAllocated[0];
        }

        public System.UInt16 GetFirst_BitsAllocated()
        {
            if (m_BitsAllocated.Count == 0)
            {
                throw new ApplicationException("BitsAllocated is empty");
            }
            return m_BitsAllocated[0];
        }
        #endregion

        #region Property BitsStored
        public LorbeRio.Common.Lib.DataElement.US BitsStored
        {
            get
            {
                return m_BitsStored;
            }
        }

        public void Set_BitsStored(System.UInt16 value)
        {
            m_BitsStored.Empty();
            m_BitsStored.Count = 1;
            m_BitsStored[0] = value;
        }

        public System.UInt16 GetFirst_BitsStored(System.UInt16 defaultValue)
        {
            if (m_BitsStored.Count == 0)
            {
                return defaultValue;
            }
            return m_BitsStored[0];
        }

        public System.UInt16 GetFirst_BitsStored()
        {
            if (m_BitsStored.Count == 0)
            {
                throw new ApplicationException("BitsStored is empty");
            }
            return m_BitsStored[0];
        }
        #endregion

        #region Property HighBit
        public LorbeRio.Common.Lib.DataElement.US HighBit
        {
            get
            {
                return m_HighBit;
            }
        }

        public void Set_HighBit(System.UInt16 value)
        {
            m_HighBit.Empty();
            m_HighBit.Count = 1;
            m_HighBit[0] = value;
        }

        public System.UInt16 GetFirst_HighBit(System.UInt16 defaultValue)
        {
            if (m_HighBit.Count == 0)
            {
                return defaultValue;
            }
            return m_HighBit[0];
        }

        public System.UInt16 GetFirst_HighBit()
        {
            if (m_HighBit.Count == 0)
            {
                throw new ApplicationException("HighBit is empty");
            }
            return m_HighBit[0];
        }
        #endregion

        #region Property PixelRepresentation
        public LorbeRio.Common.Lib.DataElement.US PixelRepresentation
        {
            get
            {
                return m_PixelRepresentation;
            }
        }

        public void Set_PixelRepresentation(System.UInt16 value)
        {
            m_PixelRepresentation.Empty();
            m_PixelRepresentation.Count = 1;
            m_PixelRepresentation[0] = value;
        }

        public System.UInt16 GetFirst_PixelRepresentation(System.UInt16 defaultValue)
        {
            if (m_PixelRepresentation.Count == 0)
            {
                return defaultValue;
            }
            return m_PixelRepresentation[0];
        }

        public System.UInt16 GetFirst_PixelRepresentation()
        {
            if (m_PixelRepresentation.Count == 0)
            {
                throw new ApplicationException("PixelRepresentation is empty");
            }
            return m_PixelRepresentation[0];
        }
        #endregion

        #region Property PixelData
        /// <summary>
        /// Returns whichever element object is current: the OW from Create, or the OW or OB most
        /// recently set or read. Callers that need the concrete type must test for it.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.OData PixelData
        {
            get
            {
                return m_PixelData;
            }
        }

        /// <summary>
        /// Replaces the whole element with the caller's object instead of copying values into the
        /// existing one. As a result, the new element's tag and Mandatory level, not those set in
        /// Create, govern what DoWrite does. Later changes the caller makes to that object also
        /// affect this item.
        /// </summary>
        public void Set_PixelData(LorbeRio.Common.Lib.DataElement.OW value)
        {
            m_PixelData = value;
        }

        /// <summary>
        /// OB counterpart of the overload above, with the same replacement behaviour. Afterwards
        /// PixelData holds an OB until it is replaced again.
        /// </summary>
        public void Set_PixelData(LorbeRio.Common.Lib.DataElement.OB value)
        {
            m_PixelData = value;
        }
        #endregion

        #region Property PlanarConfiguration
        public LorbeRio.Common.Lib.DataElement.US PlanarConfiguration
        {
            get
            {
                return m_PlanarConfiguration;
            }
        }

        /// <summary>
        /// PlanarConfiguration is Optional, so if it is never set it stays empty and DoWrite leaves
        /// it out.
        /// </summary>
        public void Set_PlanarConfiguration(System.UInt16 value)
        {
            m_PlanarConfiguration.Empty();
            m_PlanarConfiguration.Count = 1;
            m_PlanarConfiguration[0] = value;
        }

        public System.UInt16 GetFirst_PlanarConfiguration(System.UInt16 defaultValue)
        {
            if (m_PlanarConfiguration.Count == 0)
            {
                return defaultValue;
            }
            return m_PlanarConfiguration[0];
        }

        public System.UInt16 GetFirst_PlanarConfiguration()
        {
            if (m_PlanarConfiguration.Count == 0)
            {
                throw new ApplicationException("PlanarConfiguration is empty");
            }
            return m_PlanarConfiguration[0];
        }
        #endregion

        #region Property PixelAspectRatio
        /// <summary>
        /// PixelAspectRatio is an IS element, so its Set_ and GetFirst_ helpers take and return
        /// strings rather than numbers.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.IS PixelAspectRatio
        {
            get
            {
                return m_PixelAspectRatio;
            }
        }

        public void Set_PixelAspectRatio(System.String value)
        {
            m_PixelAspectRatio.Empty();
            m_PixelAspectRatio.Count = 1;
            m_PixelAspectRatio[0] = value;
        }

        public System.String GetFirst_PixelAspectRatio(System.String defaultValue)
        {
            if (m_PixelAspectRatio.Count == 0)
            {
                return defaultValue;
            }
            return m_PixelAspectRatio[0];
        }

        /// <summary>
        /// Returns the string exactly as stored; no numeric conversion is done in this method.
        /// </summary>
        public System.String GetFirst_PixelAspectRatio()
        {
            if (m_PixelAspectRatio.Count == 0)
            {
                throw new ApplicationException("PixelAspectRatio is empty");
            }
            return m_PixelAspectRatio[0];
        }
        #endregion

        #region Property SmallestImagePixelValue
        /// <summary>
        /// Returns a DataElementBase, so a caller must test for US or SS to read the value with its
        /// proper sign.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DataElementBase SmallestImagePixelValue
        {
            get
            {
                return m_SmallestImagePixelValue;
            }
        }

        /// <summary>
        /// Like Set_PixelData, this replaces the field with the caller's element. Passing a US
        /// keeps unsigned values, while the SS overload below makes the field signed.
        /// </summary>
        public void Set_SmallestImagePixelValue(LorbeRio.Common.Lib.DataElement.US value)
        {
            m_SmallestImagePixelValue = value;
        }

        public void Set_SmallestImagePixelValue(LorbeRio.Common.Lib.DataElement.SS value)
        {
            m_SmallestImagePixelValue = value;
        }
        #endregion

        #region Property LargestImagePixelValue
        /// <summary>
        /// Like SmallestImagePixelValue, the returned object may be US or SS, depending on the last
        /// setter call or Read.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DataElementBase LargestImagePixelValue
        {
            get
            {
                return m_LargestImagePixelValue;
            }
        }

        public void Set_LargestImagePixelValue(LorbeRio.Common.Lib.DataElement.US value)
        {
            m_LargestImagePixelValue = value;
        }

        public void Set_LargestImagePixelValue(LorbeRio.Common.Lib.DataElement.SS value)
        {
            m_LargestImagePixelValue = value;
        }
        #endregion

        #region Property RedPaletteColorLookupTableDescriptor
        /// <summary>
        /// The three palette descriptor properties follow the same US-or-SS replacement pattern as
        /// the smallest and largest pixel values.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.DataElementBase RedPaletteColorLookupTableDescriptor
        {
            get
            {
                return m_RedPaletteColorLookupTableDescriptor;
            }
        }

        /// <summary>
        /// Replaces the descriptor element object with the caller's US; the SS overload below does
        /// the same for signed values.
        /// </summary>
        public void Set_RedPaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.US value)
        {
            m_RedPaletteColorLookupTableDescriptor = value;
        }

        public void Set_RedPaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.SS value)
        {
            m_RedPaletteColorLookupTableDescriptor = value;
        }
        #endregion

        #region Property GreenPaletteColorLookupTableDescriptor
        public LorbeRio.Common.Lib.DataElement.DataElementBase GreenPaletteColorLookupTableDescriptor
        {
            get
            {
                return m_GreenPaletteColorLookupTableDescriptor;
            }
        }

        public void Set_GreenPaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.US value)
        {
            m_GreenPaletteColorLookupTableDescriptor = value;
        }

        public void Set_GreenPaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.SS value)
        {
            m_GreenPaletteColorLookupTableDescriptor = value;
        }
        #endregion

        #region Property BluePaletteColorLookupTableDescriptor
        public LorbeRio.Common.Lib.DataElement.DataElementBase BluePaletteColorLookupTableDescriptor
        {
            get
            {
                return m_BluePaletteColorLookupTableDescriptor;
            }
        }

        public void Set_BluePaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.US value)
        {
            m_BluePaletteColorLookupTableDescriptor = value;
        }

        public void Set_BluePaletteColorLookupTableDescriptor(LorbeRio.Common.Lib.DataElement.SS value)
        {
            m_BluePaletteColorLookupTableDescriptor = value;
        }
        #endregion

        #region Property RedPaletteColorLookupTableData
        /// <summary>
        /// Exposes the red palette data element; with no setter, its values are changed on the
        /// returned object.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.OW RedPaletteColorLookupTableData
        {
            get
            {
                return m_RedPaletteColorLookupTableData;
            }
        }
        #endregion

        #region Property GreenPaletteColorLookupTableData
        public LorbeRio.Common.Lib.DataElement.OW GreenPaletteColorLookupTableData
        {
            get
            {
                return m_GreenPaletteColorLookupTableData;
            }
        }
        #endregion

        #region Property BluePaletteColorLookupTableData
        public LorbeRio.Common.Lib.DataElement.OW BluePaletteColorLookupTableData
        {
            get
            {
                return m_BluePaletteColorLookupTableData;
            }
        }
        #endregion

        #region Property ICCProfile
        /// <summary>
        /// Exposes the OB element filled by Read or CopyTo; its values are changed on the returned
        /// object.
        /// </summary>
        public LorbeRio.Common.Lib.DataElement.OB ICCProfile
        {
            get
            {
                return m_ICCProfile;
            }
        }
        #endregion

        #region Property PixelDataProviderURL
        public LorbeRio.Common.Lib.DataElement.UT PixelDataProviderURL
        {
            get
            {
                return m_PixelDataProviderURL;
            }
        }

        /// <summary>
        /// Stores one UT string, replacing any earlier values, in the same Empty, Count, index
        /// order as the other Set_ helpers.
        /// </summary>
        public void Set_PixelDataProviderURL(System.String value)
        {
            m_PixelDataProviderURL.Empty();
            m_PixelDataProviderURL.Count = 1;
            m_PixelDataProviderURL[0] = value;
        }

        /// <summary>
        /// Returns the first stored URL string, or defaultValue when none is held.
        /// </summary>
        public System.String GetFirst_PixelDataProviderURL(System.String defaultValue)
        {
            if (m_PixelDataProviderURL.Count == 0)
            {
                return defaultValue;
            }
            return m_PixelDataProviderURL[0];
        }

        public System.String GetFirst_PixelDataProviderURL()
        {
            if (m_PixelDataProviderURL.Count == 0)
            {
                throw new ApplicationException("PixelDataProviderURL is empty");
            }
            return m_PixelDataProviderURL[0];
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Calls Create so every field holds an element object before any getter, setter, Write or
        /// Copy runs. Those methods dereference the fields without null checks.
        /// </summary>
        public Item()
        {
            Create();
        }
        #endregion

        #region Methods

        #region Creation
        /// <summary>
        /// Builds a fresh element for each field and assigns its Mandatory level. The first eight,
        /// SamplesPerPixel through PixelRepresentation, are Req and all the rest are Optional.
        /// </summary>
        private void Create()
        {
            // Each tag is a uint cast to DicomTag. Its high four hex digits equal the group number
            // Read dispatches on, and its low four equal the element number. For example,
            // 0x00280010 for Rows is read back by group 0x0028, case 0x0010.
            this.m_SamplesPerPixel = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280002u);
            // Under DoWrite's rule, a Req element with no values is skipped, while a ReqEmpty one
            // would be written even when empty. Req here does not by itself force output.
            this.m_SamplesPerPixel.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            this.m_PhotometricInterpretation = new LorbeRio.Common.Lib.DataElement.CS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280004u);
            this.m_PhotometricInterpretation.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            this.m_Rows = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280010u);
            this.m_Rows.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            this.m_Columns = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280011u);
            this.m_Columns.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            this.m_BitsAllocated = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280100u);
            this.m_BitsAllocated.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            this.m_BitsStored = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280101u);
            this.m_BitsStored.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            this.m_HighBit = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280102u);
            this.m_HighBit.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            this.m_PixelRepresentation = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280103u);
            this.m_PixelRepresentation.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
            // Pixel data starts as OW under group 0x7FE0. It is the one field outside group
            // 0x0028, which is why Read needs ReadGroup7FE0.
            this.m_PixelData = new LorbeRio.Common.Lib.DataElement.OW((LorbeRio.Common.Lib.DataElement.DicomTag)0x7FE00010u);
            this.m_PixelData.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_PlanarConfiguration = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280006u);
            this.m_PlanarConfiguration.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_PixelAspectRatio = new LorbeRio.Common.Lib.DataElement.IS((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280034u);
            this.m_PixelAspectRatio.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            // Starts as US. ReadGroup0028 or the SS overload of Set_SmallestImagePixelValue can
            // replace it with an SS element.
            this.m_SmallestImagePixelValue = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280106u);
            this.m_SmallestImagePixelValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_LargestImagePixelValue = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00280107u);
            this.m_LargestImagePixelValue.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_RedPaletteColorLookupTableDescriptor = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281101u);
            this.m_RedPaletteColorLookupTableDescriptor.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_GreenPaletteColorLookupTableDescriptor = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281102u);
            this.m_GreenPaletteColorLookupTableDescriptor.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_BluePaletteColorLookupTableDescriptor = new LorbeRio.Common.Lib.DataElement.US((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281103u);
            this.m_BluePaletteColorLookupTableDescriptor.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_RedPaletteColorLookupTableData = new LorbeRio.Common.Lib.DataElement.OW((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281201u);
            this.m_RedPaletteColorLookupTableData.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_GreenPaletteColorLookupTableData = new LorbeRio.Common.Lib.DataElement.OW((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281202u);
            this.m_GreenPaletteColorLookupTableData.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_BluePaletteColorLookupTableData = new LorbeRio.Common.Lib.DataElement.OW((LorbeRio.Common.Lib.DataElement.DicomTag)0x00281203u);
            this.m_BluePaletteColorLookupTableData.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            this.m_ICCProfile = new LorbeRio.Common.Lib.DataElement.OB((LorbeRio.Common.Lib.DataElement.DicomTag)0x00282000u);
            this.m_ICCProfile.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
            // The URL field sits in group 0x0028 with element 0x7FE0, so it is read by case 0x7FE0
            // of ReadGroup0028, not by ReadGroup7FE0.
            this.m_PixelDataProviderURL = new LorbeRio.Common.Lib.DataElement.UT((LorbeRio.Common.Lib.DataElement.DicomTag)0x00287FE0u);
            this.m_PixelDataProviderURL.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
        }
        #endregion

        #region Write
        /// <summary>
        /// Appends a new item to the given SQ and fills it through DoWrite, so each call adds one
        /// more item. Calling it twice on the same SQ writes this item twice.
        /// </summary>
        public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
        {
            LorbeRio.Common.Lib.DataElement.Sequence outputMsg;
            // The item is added to the SQ before DoWrite runs, even if DoWrite then adds no
            // elements to it.
            outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }

        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        #endregion

        #region Copy
        /// <summary>
        /// Copies each element into the target's fields using the element's own Copy, casting back
        /// to the field type. The target's earlier elements are replaced, and the target is
        /// returned so calls can be chained.
        /// </summary>
        public Item CopyTo(Item to)
        {
            // Each cast restores the field's declared type from Copy's result. A cast fails at run
            // time if Copy returns an element of another type.
            to.m_SamplesPerPixel = (LorbeRio.Common.Lib.DataElement.US)(this.m_SamplesPerPixel.Copy());
            to.m_PhotometricInterpretation = (LorbeRio.Common.Lib.DataElement.CS)(this.m_PhotometricInterpretation.Copy());
            to.m_Rows = (LorbeRio.Common.Lib.DataElement.US)(this.m_Rows.Copy());
            to.m_Columns = (LorbeRio.Common.Lib.DataElement.US)(this.m_Columns.Copy());
            to.m_BitsAllocated = (LorbeRio.Common.Lib.DataElement.US)(this.m_BitsAllocated.Copy());
            to.m_BitsStored = (LorbeRio.Common.Lib.DataElement.US)(this.m_BitsStored.Copy());
            to.m_HighBit = (LorbeRio.Common.Lib.DataElement.US)(this.m_HighBit.Copy());
            to.m_PixelRepresentation = (LorbeRio.Common.Lib.DataElement.US)(this.m_PixelRepresentation.Copy());
            // The cast to OData keeps whichever of OW or OB this item currently holds, so a copy
            // of an OB item still holds an OB.
            to.m_PixelData = (LorbeRio.Common.Lib.DataElement.OData)(this.m_PixelData.Copy());
            to.m_PlanarConfiguration = (LorbeRio.Common.Lib.DataElement.US)(this.m_PlanarConfiguration.Copy());
            to.m_PixelAspectRatio = (LorbeRio.Common.Lib.DataElement.IS)(this.m_PixelAspectRatio.Copy());
            // No cast is needed because these fields are DataElementBase; the copy keeps the US or
            // SS kind of the source.
            to.m_SmallestImagePixelValue = this.m_SmallestImagePixelValue.Copy();
            to.m_LargestImagePixelValue = this.m_LargestImagePixelValue.Copy();
            to.m_RedPaletteColorLookupTableDescriptor = this.m_RedPaletteColorLookupTableDescriptor.Copy();
            to.m_GreenPaletteColorLookupTableDescriptor = this.m_GreenPaletteColorLookupTableDescriptor.Copy();
            to.m_BluePaletteColorLookupTableDescriptor = this.m_BluePaletteColorLookupTableDescriptor.Copy();
            to.m_RedPaletteColorLookupTableData = (LorbeRio.Common.Lib.DataElement.OW)(this.m_RedPaletteColorLookupTableData.Copy());
            to.m_GreenPaletteColorLookupTableData = (LorbeRio.Common.Lib.DataElement.OW)(this.m_GreenPaletteColorLookupTableData.Copy());
            to.m_BluePaletteColorLookupTableData = (LorbeRio.Common.Lib.DataElement.OW)(this.m_BluePaletteColorLookupTableData.Copy());
            to.m_ICCProfile = (LorbeRio.Common.Lib.DataElement.OB)(this.m_ICCProfile.Copy());
            to.m_PixelDataProviderURL = (LorbeRio.Common.Lib.DataElement.UT)(this.m_PixelDataProviderURL.Copy());
            // Returning the target lets Copy build and return a new item in one expression.
            return to;
        }

        /// <summary>
        /// Builds a new Item, whose constructor fills every field through Create, then overwrites
        /// all of them from this one. The result is returned as object, so callers cast it to Item.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }
        #endregion

        #region Read and Write
        /// <summary>
        /// Adds each element to the given sequence, in field order, when its Mandatory is not
        /// DontSend and it is either ReqEmpty or holds at least one value. For example, an Optional
        /// Rows with Count 0 is skipped, the same with Count 1 is added, and a ReqEmpty element
        /// with Count 0 is added empty. DupFlag.Replace is passed on every call, telling
        /// Sequence.Add how to treat a tag already present.
        /// </summary>
        public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            #region Write
            // DontSend suppresses output whatever the element's Count is.
            if (m_SamplesPerPixel.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_SamplesPerPixel.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_SamplesPerPixel.Count > 0))
                {
                    outputMsg.Add(m_SamplesPerPixel, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_PhotometricInterpretation.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_PhotometricInterpretation.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PhotometricInterpretation.Count > 0))
                {
                    outputMsg.Add(m_PhotometricInterpretation, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_Rows.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_Rows.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_Rows.Count > 0))
                {
                    outputMsg.Add(m_Rows, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_Columns.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_Columns.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_Columns.Count > 0))
                {
                    outputMsg.Add(m_Columns, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_BitsAllocated.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_BitsAllocated.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_BitsAllocated.Count > 0))
                {
                    outputMsg.Add(m_BitsAllocated, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_BitsStored.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_BitsStored.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_BitsStored.Count > 0))
                {
                    outputMsg.Add(m_BitsStored, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_HighBit.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_HighBit.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_HighBit.Count > 0))
                {
                    outputMsg.Add(m_HighBit, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_PixelRepresentation.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_PixelRepresentation.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PixelRepresentation.Count > 0))
                {
                    outputMsg.Add(m_PixelRepresentation, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            // PixelData is tested through its current object, so an OB set by Set_PixelData is
            // judged by that OB's own Mandatory and Count.
            if (m_PixelData.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_PixelData.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PixelData.Count > 0))
                {
                    outputMsg.Add(m_PixelData, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_PlanarConfiguration.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_PlanarConfiguration.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PlanarConfiguration.Count > 0))
                {
                    outputMsg.Add(m_PlanarConfiguration, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_PixelAspectRatio.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_PixelAspectRatio.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PixelAspectRatio.Count > 0))
                {
                    outputMsg.Add(m_PixelAspectRatio, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            // The US-or-SS fields are likewise judged by whichever object currently fills them.
            if (m_SmallestImagePixelValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_SmallestImagePixelValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_SmallestImagePixelValue.Count > 0))
                {
                    outputMsg.Add(m_SmallestImagePixelValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_LargestImagePixelValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_LargestImagePixelValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_LargestImagePixelValue.Count > 0))
                {
                    outputMsg.Add(m_LargestImagePixelValue, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_RedPaletteColorLookupTableDescriptor.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_RedPaletteColorLookupTableDescriptor.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_RedPaletteColorLookupTableDescriptor.Count > 0))
                {
                    outputMsg.Add(m_RedPaletteColorLookupTableDescriptor, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_GreenPaletteColorLookupTableDescriptor.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_GreenPaletteColorLookupTableDescriptor.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_GreenPaletteColorLookupTableDescriptor.Count > 0))
                {
                    outputMsg.Add(m_GreenPaletteColorLookupTableDescriptor, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_BluePaletteColorLookupTableDescriptor.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_BluePaletteColorLookupTableDescriptor.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_BluePaletteColorLookupTableDescriptor.Count > 0))
                {
                    outputMsg.Add(m_BluePaletteColorLookupTableDescriptor, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_RedPaletteColorLookupTableData.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_RedPaletteColorLookupTableData.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_RedPaletteColorLookupTableData.Count > 0))
                {
                    outputMsg.Add(m_RedPaletteColorLookupTableData, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_GreenPaletteColorLookupTableData.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_GreenPaletteColorLookupTableData.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_GreenPaletteColorLookupTableData.Count > 0))
                {
                    outputMsg.Add(m_GreenPaletteColorLookupTableData, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_BluePaletteColorLookupTableData.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_BluePaletteColorLookupTableData.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_BluePaletteColorLookupTableData.Count > 0))
                {
                    outputMsg.Add(m_BluePaletteColorLookupTableData, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ICCProfile.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_ICCProfile.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ICCProfile.Count > 0))
                {
                    outputMsg.Add(m_ICCProfile, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_PixelDataProviderURL.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
            {
                if ((m_PixelDataProviderURL.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PixelDataProviderURL.Count > 0))
                {
                    outputMsg.Add(m_PixelDataProviderURL, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
                }
            }
            #endregion
        }

        /// <summary>
        /// Routes each element of a 0x0028 group to its field by element number alone, since the
        /// group is already known. Elements with other numbers match no case and are ignored. Each
        /// field is passed by ref together with the element types it accepts.
        /// </summary>
        private void ReadGroup0028(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    #region 0028-0002
                    case 0x0002:
                        // Passing by ref lets the helper swap the field's object, which is how a
                        // read element can take the place of the one built in Create.
                        this.SetDataElement(ref m_SamplesPerPixel, de, typeof(LorbeRio.Common.Lib.DataElement.US));
                        break;
                    #endregion

                    #region 0028-0004
                    case 0x0004:
                        this.SetDataElement(ref m_PhotometricInterpretation, de, typeof(LorbeRio.Common.Lib.DataElement.CS));
                        break;
                    #endregion

                    #region 0028-0010
                    case 0x0010:
                        this.SetDataElement(ref m_Rows, de, typeof(LorbeRio.Common.Lib.DataElement.US));
                        break;
                    #endregion

                    #region 0028-0011
                    case 0x0011:
                        this.SetDataElement(ref m_Columns, de, typeof(LorbeRio.Common.Lib.DataElement.US));
                        break;
                    #endregion

                    #region 0028-0100
                    case 0x0100:
                        this.SetDataElement(ref m_BitsAllocated, de, typeof(LorbeRio.Common.Lib.DataElement.US));
                        break;
                    #endregion

                    #region 0028-0101
                    case 0x0101:
                        this.SetDataElement(ref m_BitsStored, de, typeof(LorbeRio.Common.Lib.DataElement.US));
                        break;
                    #endregion

                    #region 0028-0102
                    case 0x0102:
                        this.SetDataElement(ref m_HighBit, de, typeof(LorbeRio.Common.Lib.DataElement.US));
                        break;
                    #endregion

                    #region 0028-0103
                    case 0x0103:
                        this.SetDataElement(ref m_PixelRepresentation, de, typeof(LorbeRio.Common.Lib.DataElement.US));
                        break;
                    #endregion

                    #region 0028-0006
                    case 0x0006:
                        this.SetDataElement(ref m_PlanarConfiguration, de, typeof(LorbeRio.Common.Lib.DataElement.US));
                        break;
                    #endregion

                    #region 0028-0034
                    case 0x0034:
                        this.SetDataElement(ref m_PixelAspectRatio, de, typeof(LorbeRio.Common.Lib.DataElement.IS));
                        break;
                    #endregion

                    #region 0028-0106
                    case 0x0106:
                        // Two accepted types, US and SS, are given here, matching the field's
                        // DataElementBase type. The single-type cases pass only the field's own
                        // type.
                        this.SetDataElement(ref m_SmallestImagePixelValue, de, typeof(LorbeRio.Common.Lib.DataElement.US), typeof(LorbeRio.Common.Lib.DataElement.SS));
                        break;
                    #endregion

                    #region 0028-0107
                    case 0x0107:
                        this.SetDataElement(ref m_LargestImagePixelValue, de, typeof(LorbeRio.Common.Lib.DataElement.US), typeof(LorbeRio.Common.Lib.DataElement.SS));
                        break;
                    #endregion

                    #region 0028-1101
                    case 0x1101:
                        this.SetDataElement(ref m_RedPaletteColorLookupTableDescriptor, de, typeof(LorbeRio.Common.Lib.DataElement.US), typeof(LorbeRio.Common.Lib.DataElement.SS));
                        break;
                    #endregion

                    #region 0028-1102
                    case 0x1102:
                        this.SetDataElement(ref m_GreenPaletteColorLookupTableDescriptor, de, typeof(LorbeRio.Common.Lib.DataElement.US), typeof(LorbeRio.Common.Lib.DataElement.SS));
                        break;
                    #endregion

                    #region 0028-1103
                    case 0x1103:
                        this.SetDataElement(ref m_BluePaletteColorLookupTableDescriptor, de, typeof(LorbeRio.Common.Lib.DataElement.US), typeof(LorbeRio.Common.Lib.DataElement.SS));
                        break;
                    #endregion

                    #region 0028-1201
                    case 0x1201:
                        this.SetDataElement(ref m_RedPaletteColorLookupTableData, de, typeof(LorbeRio.Common.Lib.DataElement.OW));
                        break;
                    #endregion

                    #region 0028-1202
                    case 0x1202:
                        this.SetDataElement(ref m_GreenPaletteColorLookupTableData, de, typeof(LorbeRio.Common.Lib.DataElement.OW));
                        break;
                    #endregion

                    #region 0028-1203
                    case 0x1203:
                        this.SetDataElement(ref m_BluePaletteColorLookupTableData, de, typeof(LorbeRio.Common.Lib.DataElement.OW));
                        break;
                    #endregion

                    #region 0028-2000
                    case 0x2000:
                        this.SetDataElement(ref m_ICCProfile, de, typeof(LorbeRio.Common.Lib.DataElement.OB));
                        break;
                    #endregion

                    #region 0028-7FE0
                    // Element 0x7FE0 here belongs to group 0x0028 and has nothing to do with group
                    // 0x7FE0, which ReadGroup7FE0 handles.
                    case 0x7FE0:
                        this.SetDataElement(ref m_PixelDataProviderURL, de, typeof(LorbeRio.Common.Lib.DataElement.UT));
                        break;
                    #endregion
                }
            }
        }

        /// <summary>
        /// Handles group 0x7FE0, where only element 0x0010 is used. Both OW and OB are accepted,
        /// which is why PixelData is typed OData.
        /// </summary>
        private void ReadGroup7FE0(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase de in group)
            {
                switch (de.Tag.Element)
                {
                    #region 7FE0-0010
                    case 0x0010:
                        this.SetDataElement(ref m_PixelData, de, typeof(LorbeRio.Common.Lib.DataElement.OW), typeof(LorbeRio.Common.Lib.DataElement.OB));
                        break;
                    #endregion
                }
            }
        }

        /// <summary>
        /// Walks the groups of an input sequence and hands groups 0x0028 and 0x7FE0 to their
        /// readers. Fields whose elements are absent keep their current objects and values, so
        /// reading into an item that already holds data merges rather than resets.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            #region Read
            foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
            {
                // Dispatching by group first is needed because element numbers repeat across
                // groups. For example, 0x0010 is Rows in group 0x0028 but pixel data in group
                // 0x7FE0.
                switch (group.GroupNumber)
                {
                    case 0x0028:
                        ReadGroup0028(group);
                        break;
                    case 0x7FE0:
                        ReadGroup7FE0(group);
                        break;
                    // Groups other than 0x0028 and 0x7FE0 are skipped without error.
                    default:
                        break;
                }
            }
            #endregion
        }
        #endregion

        #region Validate
        /// <summary>
        /// Calls ValidateCount on every element in field order. What a failed count check does is
        /// up to the element; if it throws, the elements after it are not checked.
        /// </summary>
        public void Validate()
        {
            m_SamplesPerPixel.ValidateCount();
            m_PhotometricInterpretation.ValidateCount();
            m_Rows.ValidateCount();
            m_Columns.ValidateCount();
            m_BitsAllocated.ValidateCount();
            m_BitsStored.ValidateCount();
            m_HighBit.ValidateCount();
            m_PixelRepresentation.ValidateCount();
            // Validated through its current object, so an OB or SS swapped in is checked by its
            // own rules.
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

        #endregion

    }
}
