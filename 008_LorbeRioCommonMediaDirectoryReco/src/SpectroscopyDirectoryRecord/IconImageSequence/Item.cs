/*
 * Models one item of an icon image sequence inside a spectroscopy directory record as a set of
 * DICOM data elements for image pixel attributes, palette color tables, an ICC profile and a pixel
 * data provider URL. The constructor calls Create, which builds one element object per attribute
 * with its tag and a Mandatory setting. Callers fill the elements through the Set_ methods or the
 * returned element objects. Write adds a new item to a sequence and DoWrite copies the elements
 * into it, while Read pulls elements back from groups 0x0028 and 0x7FE0. Validate runs a count
 * check on each element, and Copy builds a new Item whose fields hold copies of these elements.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.SpectroscopyDirectoryRecord.IconImageSequence
{
	/// <summary>
	/// One sequence item with one field per attribute. Each field is filled once by Create and
	/// later replaced only by the PixelData and Smallest/Largest/Descriptor setters, by CopyTo on
	/// the target, or by SetDataElement during Read.
	/// </summary>
	public class Item : ItemBase
	{

        #region Private Members
        /// <summary>
        /// Each field holds one data element object. The public getters return this same instance,
        /// so values changed through a getter are the values that DoWrite later adds to the output
        /// sequence.
        /// </summary>
        private US                      m_SamplesPerPixel                     ;
        private CS                      m_PhotometricInterpretation           ;
        private US                      m_Rows                                ;
        private US                      m_Columns                             ;
        private US                      m_BitsAllocated                       ;
        private US                      m_BitsStored                          ;
        private US                      m_HighBit                             ;
        private US                      m_PixelRepresentation                 ;
        /// <summary>
        /// Typed as OData, not OW, so that the field can hold either an OW or an OB element. Create
        /// starts it as OW, and the two Set_PixelData overloads or Read may swap in the other type.
        /// </summary>
        private OData                   m_PixelData                           ;
        private US                      m_PlanarConfiguration                 ;
        private IS                      m_PixelAspectRatio                    ;
        /// <summary>
        /// These five fields are typed DataElementBase because they can hold a US or an SS element.
        /// Create starts them as US, and Read and the setter overloads may swap in an SS element.
        /// </summary>
        private DataElementBase         m_SmallestImagePixelValue             ;
        private DataElementBase         m_LargestImagePixelValue              ;
        private DataElementBase         m_RedPaletteColorLookupTableDescriptor;
        private DataElementBase         m_GreenPaletteColorLookupTableDescriptor;
        private DataElementBase         m_BluePaletteColorLookupTableDescriptor;
        /// <summary>
        /// The palette table data fields and ICC profile have getters but no setters, so their
        /// contents can only be changed through the objects those getters return.
        /// </summary>
        private OW                      m_RedPaletteColorLookupTableData      ;
        private OW                      m_GreenPaletteColorLookupTableData    ;
        private OW                      m_BluePaletteColorLookupTableData     ;
        private OB                      m_ICCProfile                          ;
        private UT                      m_PixelDataProviderURL                ;
        #endregion

        #region Public Accessors

        
        /// <summary>
        /// Returns the live element, not a copy, so callers can read Count or change values
        /// directly on it.
        /// </summary>
        public US SamplesPerPixel
        {
            get
            {
                return m_SamplesPerPixel;
            }
        }
        /// <summary>
        /// Clears the element, sets its count to one and stores the value at index 0. Any earlier
        /// values are dropped, so after the call the element always holds exactly one value.
        /// </summary>
        public void Set_SamplesPerPixel(ushort value)
        {
            m_SamplesPerPixel.Empty();
            m_SamplesPerPixel.Count = 1;
            m_SamplesPerPixel[0] = value;
        }
        /// <summary>
        /// Reads only index 0 and ignores any further values. An empty element returns the supplied
        /// default instead of throwing. For example, an unset element with a default of 1 returns
        /// 1.
        /// </summary>
        public ushort GetFirst_SamplesPerPixel(ushort defaultValue)
        {
            if (m_SamplesPerPixel.Count == 0)
                return defaultValue;
            else
                return m_SamplesPerPixel[0];
        }
        /// <summary>
        /// Unlike the overload that takes a default, this one treats an empty element as an error
        /// and throws ApplicationException, so callers should use it only when the value must
        /// already have been set or read.
        /// </summary>
        public ushort GetFirst_SamplesPerPixel()
        {
            if (m_SamplesPerPixel.Count == 0)
                throw new ApplicationException("SamplesPerPixel is empty");
            else
                return m_SamplesPerPixel[0];
        }
        
        
        public CS PhotometricInterpretation
        {
            get
            {
                return m_PhotometricInterpretation;
            }
        }
        /// <summary>
        /// Uses the same pattern as the US setters, but stores the string into the CS element as
        /// its single value.
        /// </summary>
        public void Set_PhotometricInterpretation(string value)
        {
            m_PhotometricInterpretation.Empty();
            m_PhotometricInterpretation.Count = 1;
            m_PhotometricInterpretation[0] = value;
        }
        public string GetFirst_PhotometricInterpretation(string defaultValue)
        {
            if (m_PhotometricInterpretation.Count == 0)
                return defaultValue;
            else
                return m_PhotometricInterpretation[0];
        }
        /// <summary>
        /// Throws ApplicationException when Read found no Photometric Interpretation and nothing
        /// set one.
        /// </summary>
        public string GetFirst_PhotometricInterpretation()
        {
            if (m_PhotometricInterpretation.Count == 0)
                throw new ApplicationException("PhotometricInterpretation is empty");
            else
                return m_PhotometricInterpretation[0];
        }
        
        
        public US Rows
        {
            get
            {
                return m_Rows;
            }
        }
        /// <summary>
        /// Replaces any previous row count with this single value. Rows and Columns are independent
        /// setters, so nothing here checks them against each other or against the pixel data size.
        /// </summary>
        public void Set_Rows(ushort value)
        {
            m_Rows.Empty();
            m_Rows.Count = 1;
            m_Rows[0] = value;
        }
        public ushort GetFirst_Rows(ushort defaultValue)
        {
            if (m_Rows.Count == 0)
                return defaultValue;
            else
                return m_Rows[0];
        }
        public ushort GetFirst_Rows()
        {
            if (m_Rows.Count == 0)
                throw new ApplicationException("Rows is empty");
            else
                return m_Rows[0];
        }
        
        
        public US Columns
        {
            get
            {
                return m_Columns;
            }
        }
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
            else
                return m_Columns[0];
        }
        /// <summary>
        /// Throws ApplicationException when the Columns element is empty.
        /// </summary>
        public ushort GetFirst_Columns()
        {
            if (m_Columns.Count == 0)
                throw new ApplicationException("Columns is empty");
            else
                return m_Columns[0];
        }
        
        
        public US BitsAllocated
        {
            get
            {
                return m_BitsAllocated;
            }
        }
        /// <summary>
        /// Stores one BitsAllocated value. BitsStored and HighBit have their own setters, and no
        /// method in this class checks any relation between the three.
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
            else
                return m_BitsAllocated[0];
        }
        public ushort GetFirst_BitsAllocated()
        {
            if (m_BitsAllocated.Count == 0)
                throw new ApplicationException("BitsAllocated is empty");
            else
                return m_BitsAllocated[0];
        }
        
        
        public US BitsStored
        {
            get
            {
                return m_BitsStored;
            }
        }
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
            else
                return m_BitsStored[0];
        }
        public ushort GetFirst_BitsStored()
        {
            if (m_BitsStored.Count == 0)
                throw new ApplicationException("BitsStored is empty");
            else
                return m_BitsStored[0];
        }
        
        
        public US HighBit
        {
            get
            {
                return m_HighBit;
            }
        }
        /// <summary>
        /// Stores one HighBit value and drops any earlier values, in the same way as the other
        /// single-value setters.
        /// </summary>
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
            else
                return m_HighBit[0];
        }
        public ushort GetFirst_HighBit()
        {
            if (m_HighBit.Count == 0)
                throw new ApplicationException("HighBit is empty");
            else
                return m_HighBit[0];
        }
        
        
        public US PixelRepresentation
        {
            get
            {
                return m_PixelRepresentation;
            }
        }
        public void Set_PixelRepresentation(ushort value)
        {
            m_PixelRepresentation.Empty();
            m_PixelRepresentation.Count = 1;
            m_PixelRepresentation[0] = value;
        }
        public ushort GetFirst_PixelRepresentation(ushort defaultValue)
        {
            if (m_PixelRepresentation.Count == 0)
                return defaultValue;
            else
                return m_PixelRepresentation[0];
        }
        public ushort GetFirst_PixelRepresentation()
        {
            if (m_PixelRepresentation.Count == 0)
                throw new ApplicationException("PixelRepresentation is empty");
            else
                return m_PixelRepresentation[0];
        }
        
        
        /// <summary>
        /// Returns OData, so a caller needing the concrete type must test whether it is an OW or an
        /// OB element. Which one it holds depends on the last Set_PixelData call or on what Read
        /// accepted.
        /// </summary>
        public OData PixelData
        {
            get
            {
                return m_PixelData;
            }
        }
        /// <summary>
        /// Replaces the element object itself instead of filling the existing one. The Optional
        /// setting that Create put on the first object no longer applies, and DoWrite uses the
        /// Mandatory value of the object passed in.
        /// </summary>
        public void Set_PixelData(OW value)
        {
            m_PixelData = value;
        }
        /// <summary>
        /// The OB overload works like the OW one: the field points at the given object, and DoWrite
        /// uses that object's own Mandatory value.
        /// </summary>
        public void Set_PixelData(OB value)
        {
            m_PixelData = value;
        }
        
        
        public US PlanarConfiguration
        {
            get
            {
                return m_PlanarConfiguration;
            }
        }
        /// <summary>
        /// Create marks this element Optional, so DoWrite adds it only once a value is set. Whether
        /// it is needed for the chosen SamplesPerPixel is left to the caller.
        /// </summary>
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
            else
                return m_PlanarConfiguration[0];
        }
        public ushort GetFirst_PlanarConfiguration()
        {
            if (m_PlanarConfiguration.Count == 0)
                throw new ApplicationException("PlanarConfiguration is empty");
            else
                return m_PlanarConfiguration[0];
        }
        
        
        public IS PixelAspectRatio
        {
            get
            {
                return m_PixelAspectRatio;
            }
        }
        /// <summary>
        /// The pixel aspect ratio is stored here as a single string in the IS element. A pair such
        /// as N:M is not split into two values by this setter.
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
            else
                return m_PixelAspectRatio[0];
        }
        public string GetFirst_PixelAspectRatio()
        {
            if (m_PixelAspectRatio.Count == 0)
                throw new ApplicationException("PixelAspectRatio is empty");
            else
                return m_PixelAspectRatio[0];
        }
        
        
        /// <summary>
        /// Returns the field as DataElementBase. The actual object is US after Create, and it may
        /// become SS after a setter or Read.
        /// </summary>
        public DataElementBase SmallestImagePixelValue
        {
            get
            {
                return m_SmallestImagePixelValue;
            }
        }
        /// <summary>
        /// Both overloads swap in the given object instead of writing values into the existing one,
        /// so its tag and Mandatory setting come from the caller's object.
        /// </summary>
        public void Set_SmallestImagePixelValue(US value)
        {
            m_SmallestImagePixelValue = value;
        }
        public void Set_SmallestImagePixelValue(SS value)
        {
            m_SmallestImagePixelValue = value;
        }
        
        
        public DataElementBase LargestImagePixelValue
        {
            get
            {
                return m_LargestImagePixelValue;
            }
        }
        /// <summary>
        /// As with the smallest value, the passed US or SS object becomes the field, and DoWrite
        /// later uses its own Mandatory and Count.
        /// </summary>
        public void Set_LargestImagePixelValue(US value)
        {
            m_LargestImagePixelValue = value;
        }
        public void Set_LargestImagePixelValue(SS value)
        {
            m_LargestImagePixelValue = value;
        }
        
        
        public DataElementBase RedPaletteColorLookupTableDescriptor
        {
            get
            {
                return m_RedPaletteColorLookupTableDescriptor;
            }
        }
        /// <summary>
        /// Stores the given US object as the red descriptor. The green and blue descriptors have
        /// matching overload pairs that work the same way.
        /// </summary>
        public void Set_RedPaletteColorLookupTableDescriptor(US value)
        {
            m_RedPaletteColorLookupTableDescriptor = value;
        }
        public void Set_RedPaletteColorLookupTableDescriptor(SS value)
        {
            m_RedPaletteColorLookupTableDescriptor = value;
        }
        
        
        public DataElementBase GreenPaletteColorLookupTableDescriptor
        {
            get
            {
                return m_GreenPaletteColorLookupTableDescriptor;
            }
        }
        public void Set_GreenPaletteColorLookupTableDescriptor(US value)
        {
            m_GreenPaletteColorLookupTableDescriptor = value;
        }
        public void Set_GreenPaletteColorLookupTableDescriptor(SS value)
        {
            m_GreenPaletteColorLookupTableDescriptor = value;
        }
        
        
        public DataElementBase BluePaletteColorLookupTableDescriptor
        {
            get
            {
                return m_BluePaletteColorLookupTableDescriptor;
            }
        }
        public void Set_BluePaletteColorLookupTableDescriptor(US value)
        {
            m_BluePaletteColorLookupTableDescriptor = value;
        }
        public void Set_BluePaletteColorLookupTableDescriptor(SS value)
        {
            m_BluePaletteColorLookupTableDescriptor = value;
        }
        
        
        /// <summary>
        /// No setter exists, so table entries go in through the returned OW object. DoWrite adds it
        /// only if that object has values, because Create marked it Optional.
        /// </summary>
        public OW RedPaletteColorLookupTableData
        {
            get
            {
                return m_RedPaletteColorLookupTableData;
            }
        }
        
        
        public OW GreenPaletteColorLookupTableData
        {
            get
            {
                return m_GreenPaletteColorLookupTableData;
            }
        }
        
        
        public OW BluePaletteColorLookupTableData
        {
            get
            {
                return m_BluePaletteColorLookupTableData;
            }
        }
        
        
        /// <summary>
        /// The ICC profile is filled only through the returned OB object or by Read.
        /// </summary>
        public OB ICCProfile
        {
            get
            {
                return m_ICCProfile;
            }
        }
        
        
        public UT PixelDataProviderURL
        {
            get
            {
                return m_PixelDataProviderURL;
            }
        }
        /// <summary>
        /// Stores the URL as the single value of the UT element, using the same clear-set pattern
        /// as the other setters.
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
            else
                return m_PixelDataProviderURL[0];
        }
        public string GetFirst_PixelDataProviderURL()
        {
            if (m_PixelDataProviderURL.Count == 0)
                throw new ApplicationException("PixelDataProviderURL is empty");
            else
                return m_PixelDataProviderURL[0];
        }
        #endregion

      

        /// <summary>
        /// Create runs here so that every field holds an element object before any getter, setter,
        /// Read, DoWrite or Validate touches it.
        /// </summary>
        public Item()
        {
			Create();
        }
    
        /// <summary>
        /// Builds a fresh element for every attribute, which drops any earlier contents. The first
        /// eight elements are marked Req and all the others Optional.
        /// </summary>
        private void Create()
        {
        //    {(0028,0002),	US,   M,   "Samples per Pixel"},	N	
            m_SamplesPerPixel=new US((DicomTag)0x00280002u);
            // The tag is written as one 32-bit value with the group in the high half and the
            // element in the low half. For example, 0x00280002 means group 0x0028 and element
            // 0x0002, which is the element number that ReadGroup0028 switches on.
            m_SamplesPerPixel.Mandatory= Mandatories.Req;
            

        //    {(0028,0004),	CS,   M,   "Photometric Interpretation"},	N	
            m_PhotometricInterpretation=new CS((DicomTag)0x00280004u);
            m_PhotometricInterpretation.Mandatory= Mandatories.Req;
            

        //    {(0028,0010),	US,   M,   "Rows"},	N	
            m_Rows=new US((DicomTag)0x00280010u);
            m_Rows.Mandatory= Mandatories.Req;
            

        //    {(0028,0011),	US,   M,   "Columns"},	N	
            m_Columns=new US((DicomTag)0x00280011u);
            m_Columns.Mandatory= Mandatories.Req;
            

        //    {(0028,0100),	US,   M,   "Bits Allocated"},	N	
            m_BitsAllocated=new US((DicomTag)0x00280100u);
            m_BitsAllocated.Mandatory= Mandatories.Req;
            

        //    {(0028,0101),	US,   M,   "Bits Stored"},	N	
            m_BitsStored=new US((DicomTag)0x00280101u);
            m_BitsStored.Mandatory= Mandatories.Req;
            

        //    {(0028,0102),	US,   M,   "High Bit"},	N	
            m_HighBit=new US((DicomTag)0x00280102u);
            m_HighBit.Mandatory= Mandatories.Req;
            

        //    {(0028,0103),	US,   M,   "Pixel Representation"},	N	
            m_PixelRepresentation=new US((DicomTag)0x00280103u);
            m_PixelRepresentation.Mandatory= Mandatories.Req;
            

        //    {(7FE0,0010),	OW or OB,   M,   "Pixel Data"},	N	
            m_PixelData=new OW((DicomTag)0x7FE00010u);
            // Pixel Data starts as an OW element in group 0x7FE0 and is marked Optional here, even
            // though the first eight image attributes are marked Req.
            m_PixelData.Mandatory= Mandatories.Optional;
            

        //    {(0028,0006),	US,   C,   "Planar Configuration"},	Y	THE PS3.1 2009  CONDITION IS   : Required if Samples per Pixel (0028,0002) has a value greater than 1. May be present if Samples per Pixel (0028,0002) has a value of 1.
            m_PlanarConfiguration=new US((DicomTag)0x00280006u);
            // The condition on SamplesPerPixel quoted above is not checked in code, and the
            // element is simply marked Optional.
            m_PlanarConfiguration.Mandatory= Mandatories.Optional;
            

        //    {(0028,0034),	IS,   C,   "Pixel Aspect Ratio"},	Y	THE PS3.1 2009  CONDITION IS   : Required if the aspect ratio values do not have a ratio of 1:1 and the physical pixel spacing is not specified by Pixel Spacing (0028,0030), Imager Pixel Spacing (0018,1164), or Nominal Scanned Pixel Spacing (0018,2010)..In the case of a pixel aspect ratio of N:M, where the N value specifies the width of the pixels and M specifies the height of the pixels. This attribute is mainly used in case of ultrasound acquisition modality (US) and RF data.
            m_PixelAspectRatio=new IS((DicomTag)0x00280034u);
            m_PixelAspectRatio.Mandatory= Mandatories.Optional;
            

        //    {(0028,0106),	AT or US,   U,   "Smallest Image Pixel Value"},	Y	No condition
            m_SmallestImagePixelValue=new US((DicomTag)0x00280106u);
            // Starts as US, and Read or a setter may swap in an SS element for the same tag.
            m_SmallestImagePixelValue.Mandatory= Mandatories.Optional;
            

        //    {(0028,0107),	AT or US,   U,   "Largest Image Pixel Value"},	Y	No condition
            m_LargestImagePixelValue=new US((DicomTag)0x00280107u);
            m_LargestImagePixelValue.Mandatory= Mandatories.Optional;
            

        //    {(0028,1101),	AT or US or SS,   C,   "Red Palette Color Lookup Table Descriptor"},	N	THE PS3.1 2009  CONDITION IS   : Required if Photometric Interpretation (0028,0004) has a value of PALETTE COLOR.
            m_RedPaletteColorLookupTableDescriptor=new US((DicomTag)0x00281101u);
            // The three palette descriptors and three palette data elements are all marked
            // Optional. Whether Photometric Interpretation calls for them is not checked.
            m_RedPaletteColorLookupTableDescriptor.Mandatory= Mandatories.Optional;
            

        //    {(0028,1102),	AT or US or SS,   C,   "Green Palette Color Lookup Table Descriptor"},	N	THE PS3.1 2009  CONDITION IS   : Required if Photometric Interpretation (0028,0004) has a value of PALETTE COLOR.
            m_GreenPaletteColorLookupTableDescriptor=new US((DicomTag)0x00281102u);
            m_GreenPaletteColorLookupTableDescriptor.Mandatory= Mandatories.Optional;
            

        //    {(0028,1103),	AT or US or SS,   C,   "Blue Palette Color Lookup Table Descriptor"},	N	THE PS3.1 2009  CONDITION IS   : Required if Photometric Interpretation (0028,0004) has a value of PALETTE COLOR.
            m_BluePaletteColorLookupTableDescriptor=new US((DicomTag)0x00281103u);
            m_BluePaletteColorLookupTableDescriptor.Mandatory= Mandatories.Optional;
            

        //    {(0028,1201),	OW,   C,   "Red Palette Color Lookup Table Data"},	N	THE PS3.1 2009  CONDITION IS   : Required if Photometric Interpretation (0028,0004) has a value of PALETTE COLOR
            m_RedPaletteColorLookupTableData=new OW((DicomTag)0x00281201u);
            m_RedPaletteColorLookupTableData.Mandatory= Mandatories.Optional;
            

        //    {(0028,1202),	OW,   C,   "Green Palette Color Lookup Table Data"},	N	THE PS3.1 2009  CONDITION IS   : Required if Photometric Interpretation (0028,0004) has a value of PALETTE COLOR
            m_GreenPaletteColorLookupTableData=new OW((DicomTag)0x00281202u);
            m_GreenPaletteColorLookupTableData.Mandatory= Mandatories.Optional;
            

        //    {(0028,1203),	OW,   C,   "Blue Palette Color Lookup Table Data"},	N	THE PS3.1 2009  CONDITION IS   : Required if Photometric Interpretation (0028,0004) has a value of PALETTE COLOR
            m_BluePaletteColorLookupTableData=new OW((DicomTag)0x00281203u);
            m_BluePaletteColorLookupTableData.Mandatory= Mandatories.Optional;
            

        //    {(0028,2000),	OB,   C,   "ICC Profile"},	Y	THE PS3.1 2009  CONDITION IS   : Required if an ICC profile is used to describe the Performed Procedure Step representation in any of the referenced images of this document
            m_ICCProfile=new OB((DicomTag)0x00282000u);
            m_ICCProfile.Mandatory= Mandatories.Optional;
            

        //    {(0028,7FE0),	UT,   C,   "Pixel Data Provider URL"},	N	THE PS3.1 2009  CONDITION IS   : Required if data is stored outside of the DICOM stream. See Section C.7.6.16.2.7.
            m_PixelDataProviderURL=new UT((DicomTag)0x00287FE0u);
            // Tag 0x00287FE0 is group 0x0028 with element 0x7FE0. It does not belong to group
            // 0x7FE0, which holds Pixel Data.
            m_PixelDataProviderURL.Mandatory= Mandatories.Optional;
            
        }
		
		/// <summary>
		/// Appends a new empty item to the given SQ element and fills it. Each call adds one more
		/// item, so calling it twice on the same sequence writes this item twice.
		/// </summary>
		public void Write(SQ outputSq)
		{
			// AddItem returns the Sequence of the new item, and DoWrite adds the elements to it.
			Sequence baseSq=	outputSq.AddItem();
		
			// The new item receives only the elements that pass the Mandatory and Count tests in
			// DoWrite.
			DoWrite(baseSq);
		}
	
        #region Dump			
        public string Dump(string margin)
        {
            return "Unimplemented";
        }			
        #endregion
			
        
        
        #region Clean Copy	
        /// <summary>
        /// Overwrites every field of the target with a copy of the matching field here, using Copy
        /// on each element, and then returns the target so calls can be chained.
        /// </summary>
        public Item CopyTo(Item to)
        {
            // The casts are needed because Copy is assigned back into typed fields. They rely on
            // each element's Copy returning an object of the same concrete type.
            to.m_SamplesPerPixel                      =(US)                         m_SamplesPerPixel                     .Copy();
            to.m_PhotometricInterpretation            =(CS)                         m_PhotometricInterpretation           .Copy();
            to.m_Rows                                 =(US)                         m_Rows                                .Copy();
            to.m_Columns                              =(US)                         m_Columns                             .Copy();
            to.m_BitsAllocated                        =(US)                         m_BitsAllocated                       .Copy();
            to.m_BitsStored                           =(US)                         m_BitsStored                          .Copy();
            to.m_HighBit                              =(US)                         m_HighBit                             .Copy();
            to.m_PixelRepresentation                  =(US)                         m_PixelRepresentation                 .Copy();
            // Cast to OData rather than OW, so an OB pixel data element is copied as OB.
            to.m_PixelData                            =(OData)                      m_PixelData                           .Copy();
            to.m_PlanarConfiguration                  =(US)                         m_PlanarConfiguration                 .Copy();
            to.m_PixelAspectRatio                     =(IS)                         m_PixelAspectRatio                    .Copy();
            // The DataElementBase fields take Copy as returned, so a US or SS element keeps
            // whichever type it holds.
            to.m_SmallestImagePixelValue              =                             m_SmallestImagePixelValue             .Copy();
            to.m_LargestImagePixelValue               =                             m_LargestImagePixelValue              .Copy();
            to.m_RedPaletteColorLookupTableDescriptor =	                            m_RedPaletteColorLookupTableDescriptor.Copy();
            to.m_GreenPaletteColorLookupTableDescriptor=	                        m_GreenPaletteColorLookupTableDescriptor.Copy();
            to.m_BluePaletteColorLookupTableDescriptor=                             m_BluePaletteColorLookupTableDescriptor.Copy();
            to.m_RedPaletteColorLookupTableData       =(OW)                         m_RedPaletteColorLookupTableData      .Copy();
            to.m_GreenPaletteColorLookupTableData     =(OW)                         m_GreenPaletteColorLookupTableData    .Copy();
            to.m_BluePaletteColorLookupTableData      =(OW)                         m_BluePaletteColorLookupTableData     .Copy();
            to.m_ICCProfile                           =(OB)                         m_ICCProfile                          .Copy();
            to.m_PixelDataProviderURL                 =(UT)                         m_PixelDataProviderURL                .Copy();

            // Returns the same object that was passed in, now filled, and not a new Item.
            return to;
        }	

        /// <summary>
        /// Creates a new Item, whose constructor runs Create, and then lets CopyTo overwrite all
        /// the fields it just built. The result is returned as object.
        /// </summary>
        public object Copy()	
        {
            return CopyTo(new Item());
        }
        #endregion

        #region Write
        /// <summary>
        /// Adds each element to the given item in a fixed order. Every element goes through the
        /// same two tests before being added with Sequence.DupFlag.Replace.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
		{
			// An element marked DontSend is never added. Otherwise it is added when it has values,
			// or when it is marked ReqEmpty even with none. For example, a Req element with Count
			// 0 fails both parts of the inner test and is skipped.
			if (m_SamplesPerPixel.Mandatory!=Mandatories.DontSend)
				if (m_SamplesPerPixel.Mandatory==Mandatories.ReqEmpty || m_SamplesPerPixel.Count>0)
					
						outputMsg.Add(m_SamplesPerPixel, Sequence.DupFlag.Replace);
					
			if (m_PhotometricInterpretation.Mandatory!=Mandatories.DontSend)
				if (m_PhotometricInterpretation.Mandatory==Mandatories.ReqEmpty || m_PhotometricInterpretation.Count>0)
					
						outputMsg.Add(m_PhotometricInterpretation, Sequence.DupFlag.Replace);
					
			if (m_Rows.Mandatory!=Mandatories.DontSend)
				if (m_Rows.Mandatory==Mandatories.ReqEmpty || m_Rows.Count>0)
					
						outputMsg.Add(m_Rows, Sequence.DupFlag.Replace);
					
			if (m_Columns.Mandatory!=Mandatories.DontSend)
				if (m_Columns.Mandatory==Mandatories.ReqEmpty || m_Columns.Count>0)
					
						outputMsg.Add(m_Columns, Sequence.DupFlag.Replace);
					
			if (m_BitsAllocated.Mandatory!=Mandatories.DontSend)
				if (m_BitsAllocated.Mandatory==Mandatories.ReqEmpty || m_BitsAllocated.Count>0)
					
						outputMsg.Add(m_BitsAllocated, Sequence.DupFlag.Replace);
					
			if (m_BitsStored.Mandatory!=Mandatories.DontSend)
				if (m_BitsStored.Mandatory==Mandatories.ReqEmpty || m_BitsStored.Count>0)
					
						outputMsg.Add(m_BitsStored, Sequence.DupFlag.Replace);
					
			if (m_HighBit.Mandatory!=Mandatories.DontSend)
				if (m_HighBit.Mandatory==Mandatories.ReqEmpty || m_HighBit.Count>0)
					
						outputMsg.Add(m_HighBit, Sequence.DupFlag.Replace);
					
			if (m_PixelRepresentation.Mandatory!=Mandatories.DontSend)
				if (m_PixelRepresentation.Mandatory==Mandatories.ReqEmpty || m_PixelRepresentation.Count>0)
					
						outputMsg.Add(m_PixelRepresentation, Sequence.DupFlag.Replace);
					
			// Uses whatever object the PixelData field holds at this point, OW or OB, together
			// with that object's own Mandatory value.
			if (m_PixelData.Mandatory!=Mandatories.DontSend)
				if (m_PixelData.Mandatory==Mandatories.ReqEmpty || m_PixelData.Count>0)
					
						outputMsg.Add(m_PixelData, Sequence.DupFlag.Replace);
					
			if (m_PlanarConfiguration.Mandatory!=Mandatories.DontSend)
				if (m_PlanarConfiguration.Mandatory==Mandatories.ReqEmpty || m_PlanarConfiguration.Count>0)
					
						outputMsg.Add(m_PlanarConfiguration, Sequence.DupFlag.Replace);
					
			if (m_PixelAspectRatio.Mandatory!=Mandatories.DontSend)
				if (m_PixelAspectRatio.Mandatory==Mandatories.ReqEmpty || m_PixelAspectRatio.Count>0)
					
						outputMsg.Add(m_PixelAspectRatio, Sequence.DupFlag.Replace);
					
			// The field may hold US or SS. Only Mandatory and Count are read here, so both types
			// are handled the same way.
			if (m_SmallestImagePixelValue.Mandatory!=Mandatories.DontSend)
				if (m_SmallestImagePixelValue.Mandatory==Mandatories.ReqEmpty || m_SmallestImagePixelValue.Count>0)
					
						outputMsg.Add(m_SmallestImagePixelValue, Sequence.DupFlag.Replace);
					
			if (m_LargestImagePixelValue.Mandatory!=Mandatories.DontSend)
				if (m_LargestImagePixelValue.Mandatory==Mandatories.ReqEmpty || m_LargestImagePixelValue.Count>0)
					
						outputMsg.Add(m_LargestImagePixelValue, Sequence.DupFlag.Replace);
					
			if (m_RedPaletteColorLookupTableDescriptor.Mandatory!=Mandatories.DontSend)
				if (m_RedPaletteColorLookupTableDescriptor.Mandatory==Mandatories.ReqEmpty || m_RedPaletteColorLookupTableDescriptor.Count>0)
					
						outputMsg.Add(m_RedPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
					
			if (m_GreenPaletteColorLookupTableDescriptor.Mandatory!=Mandatories.DontSend)
				if (m_GreenPaletteColorLookupTableDescriptor.Mandatory==Mandatories.ReqEmpty || m_GreenPaletteColorLookupTableDescriptor.Count>0)
					
						outputMsg.Add(m_GreenPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
					
			if (m_BluePaletteColorLookupTableDescriptor.Mandatory!=Mandatories.DontSend)
				if (m_BluePaletteColorLookupTableDescriptor.Mandatory==Mandatories.ReqEmpty || m_BluePaletteColorLookupTableDescriptor.Count>0)
					
						outputMsg.Add(m_BluePaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
					
			// With no setters for the palette tables, these are added only if values were put in
			// through the getters or by Read.
			if (m_RedPaletteColorLookupTableData.Mandatory!=Mandatories.DontSend)
				if (m_RedPaletteColorLookupTableData.Mandatory==Mandatories.ReqEmpty || m_RedPaletteColorLookupTableData.Count>0)
					
						outputMsg.Add(m_RedPaletteColorLookupTableData, Sequence.DupFlag.Replace);
					
			if (m_GreenPaletteColorLookupTableData.Mandatory!=Mandatories.DontSend)
				if (m_GreenPaletteColorLookupTableData.Mandatory==Mandatories.ReqEmpty || m_GreenPaletteColorLookupTableData.Count>0)
					
						outputMsg.Add(m_GreenPaletteColorLookupTableData, Sequence.DupFlag.Replace);
					
			if (m_BluePaletteColorLookupTableData.Mandatory!=Mandatories.DontSend)
				if (m_BluePaletteColorLookupTableData.Mandatory==Mandatories.ReqEmpty || m_BluePaletteColorLookupTableData.Count>0)
					
						outputMsg.Add(m_BluePaletteColorLookupTableData, Sequence.DupFlag.Replace);
					
			if (m_ICCProfile.Mandatory!=Mandatories.DontSend)
				if (m_ICCProfile.Mandatory==Mandatories.ReqEmpty || m_ICCProfile.Count>0)
					
						outputMsg.Add(m_ICCProfile, Sequence.DupFlag.Replace);
					
			// The URL is the last element added, after the ICC profile.
			if (m_PixelDataProviderURL.Mandatory!=Mandatories.DontSend)
				if (m_PixelDataProviderURL.Mandatory==Mandatories.ReqEmpty || m_PixelDataProviderURL.Count>0)
					
						outputMsg.Add(m_PixelDataProviderURL, Sequence.DupFlag.Replace);
					
		}
        #endregion

        #region Read
        /// <summary>
        /// Routes each element of a group 0x0028 to its field by element number only, because Read
        /// has already picked the group. Element numbers not listed are ignored.
        /// </summary>
        private void ReadGroup0028(Group group)
		{
			foreach (DataElementBase de in group)
			{
				// Only the element part of the tag is compared. For example, the tag 0x00280010
				// reaches case 0x0010 and fills Rows.
				switch(de.Tag.Element)
				{
					// The field is passed by ref so that SetDataElement in the base class can put
					// a different object in it. The Type array lists the element classes accepted
					// for that field.
					case 0x0002: SetDataElement(ref m_SamplesPerPixel                     , de, new Type[]{typeof(US)});			break;
					case 0x0004: SetDataElement(ref m_PhotometricInterpretation           , de, new Type[]{typeof(CS)});			break;
					case 0x0010: SetDataElement(ref m_Rows                                , de, new Type[]{typeof(US)});			break;
					case 0x0011: SetDataElement(ref m_Columns                             , de, new Type[]{typeof(US)});			break;
					case 0x0100: SetDataElement(ref m_BitsAllocated                       , de, new Type[]{typeof(US)});			break;
					case 0x0101: SetDataElement(ref m_BitsStored                          , de, new Type[]{typeof(US)});			break;
					case 0x0102: SetDataElement(ref m_HighBit                             , de, new Type[]{typeof(US)});			break;
					case 0x0103: SetDataElement(ref m_PixelRepresentation                 , de, new Type[]{typeof(US)});			break;
					case 0x0006: SetDataElement(ref m_PlanarConfiguration                 , de, new Type[]{typeof(US)});			break;
					case 0x0034: SetDataElement(ref m_PixelAspectRatio                    , de, new Type[]{typeof(IS)});			break;
					// These cases accept US or SS, so the DataElementBase fields may end up with
					// either type after a read.
					case 0x0106: SetDataElement(ref m_SmallestImagePixelValue             , de, new Type[]{typeof(US) , typeof(SS)});			break;
					case 0x0107: SetDataElement(ref m_LargestImagePixelValue              , de, new Type[]{typeof(US) , typeof(SS)});			break;
					case 0x1101: SetDataElement(ref m_RedPaletteColorLookupTableDescriptor, de, new Type[] { typeof(US), typeof(SS) }); break;
					case 0x1102: SetDataElement(ref m_GreenPaletteColorLookupTableDescriptor, de, new Type[] { typeof(US), typeof(SS) }); break;
					case 0x1103: SetDataElement(ref m_BluePaletteColorLookupTableDescriptor, de, new Type[] { typeof(US), typeof(SS) }); break;
					case 0x1201: SetDataElement(ref m_RedPaletteColorLookupTableData      , de, new Type[]{typeof(OW)});			break;
					case 0x1202: SetDataElement(ref m_GreenPaletteColorLookupTableData    , de, new Type[]{typeof(OW)});			break;
					case 0x1203: SetDataElement(ref m_BluePaletteColorLookupTableData     , de, new Type[]{typeof(OW)});			break;
					case 0x2000: SetDataElement(ref m_ICCProfile                          , de, new Type[]{typeof(OB)});			break;
					// Element 0x7FE0 inside group 0x0028 is the Pixel Data Provider URL. Pixel
					// Data itself lives in group 0x7FE0 and is handled by ReadGroup7FE0.
					case 0x7FE0: SetDataElement(ref m_PixelDataProviderURL                , de, new Type[]{typeof(UT)});			break;
				}
			}
		}
		
		/// <summary>
		/// Only element 0x0010 is read from this group, and it is accepted as OW or OB.
		/// </summary>
		private void ReadGroup7FE0(Group group)
		{
			foreach (DataElementBase de in group)
			{
				switch(de.Tag.Element)
				{
					// Element 0x0010 here is Pixel Data and not Rows, because this method is
					// reached only for group 0x7FE0.
					case 0x0010: SetDataElement(ref m_PixelData                           , de, new Type[]{typeof(OW) , typeof(OB)});			break;
				}
			}
		}
		
		/// <summary>
		/// Walks each group of the input item and sends groups 0x0028 and 0x7FE0 to their readers.
		/// Any other group is skipped. Fields for elements that are missing from the input keep
		/// their current contents.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				// Dispatch is by group number. For example, the tag 0x7FE00010 belongs to group
				// 0x7FE0 and goes to ReadGroup7FE0.
				switch(group.GroupNumber)
				{
					case 0x0028: ReadGroup0028(group); break;
					case 0x7FE0: ReadGroup7FE0(group); break;
				}
			}
		}
		#endregion

        #region Validate
        /// <summary>
        /// Calls ValidateCount on each field in the same order as DoWrite. If any call throws, the
        /// fields after it are not checked.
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
            // Runs on whichever object the PixelData field holds, so the check applies to that OW
            // or OB element.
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
