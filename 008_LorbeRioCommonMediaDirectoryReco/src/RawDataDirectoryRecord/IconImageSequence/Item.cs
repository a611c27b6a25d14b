/*
 * Holds one icon image sequence item as 21 DICOM data elements and moves them between its fields
 * and a Sequence. Most of the elements come from group 0x0028, and the pixel data comes from group
 * 0x7FE0. The constructor builds every element with its tag and a Mandatory level. Read then walks
 * the groups of an incoming Sequence and passes each recognised element to SetDataElement, which
 * may replace the field object. Write asks an SQ for a new item, and DoWrite fills it, choosing
 * for each element from its Mandatory level and value count. CopyTo, DoWrite and Validate walk the
 * same 21 fields in the same order.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Media.DirectoryRecords.RawDataDirectoryRecord.IconImageSequence
{
    /// <summary>
    /// Each field is a DICOM element object rather than a plain value, so it carries its own tag,
    /// value count and Mandatory level, which DoWrite reads. The public getters return the element
    /// object held in the field.
    /// </summary>
    public class Item : LorbeRio.Common.Lib.IOD.Module.ItemBase
    {
        /// <summary>
        /// Create builds this as a Req element, as it does the other seven image-geometry fields.
        /// Req alone does not make DoWrite send an empty element; only ReqEmpty does that.
        /// </summary>
        private US m_SamplesPerPixel;
        public US SamplesPerPixel
        {
            get
            {
                return m_SamplesPerPixel;
            }
        }
        /// <summary>
        /// Empty is called before Count is set to 1, so the element always ends with exactly one
        /// value, the one given. The same three steps recur in every single-value Set_ method
        /// below.
        /// </summary>
        public void Set_SamplesPerPixel(ushort value)
        {
            m_SamplesPerPixel.Empty();
            m_SamplesPerPixel.Count = 1;
            m_SamplesPerPixel[0] = value;
        }
        /// <summary>
        /// Only the first value is ever returned, and any later values are ignored. If the element
        /// has no values, defaultValue comes back unchanged, so the call never throws.
        /// </summary>
        public ushort GetFirst_SamplesPerPixel(ushort defaultValue)
        {
            if (m_SamplesPerPixel.Count == 0) return defaultValue;
            return m_SamplesPerPixel[0];
        }
        /// <summary>
        /// This is the strict form of the accessor. When Count is 0 it throws ApplicationException
        /// with the message "SamplesPerPixel is empty" instead of inventing a value. Use the
        /// defaultValue overload where an absent element is normal.
        /// </summary>
        public ushort GetFirst_SamplesPerPixel()
        {
            if (m_SamplesPerPixel.Count == 0)
                throw new System.ApplicationException("SamplesPerPixel is empty");
            return m_SamplesPerPixel[0];
        }

        /// <summary>
        /// This field is a CS element whose values travel as strings. Set_ stores the text as
        /// given, and both GetFirst_ overloads return the first string.
        /// </summary>
        private CS m_PhotometricInterpretation;
        public CS PhotometricInterpretation
        {
            get
            {
                return m_PhotometricInterpretation;
            }
        }
        /// <summary>
        /// Writes the string into slot 0 after clearing the element and fixing Count at 1.
        /// </summary>
        public void Set_PhotometricInterpretation(string value)
        {
            m_PhotometricInterpretation.Empty();
            m_PhotometricInterpretation.Count = 1;
            m_PhotometricInterpretation[0] = value;
        }
        public string GetFirst_PhotometricInterpretation(string defaultValue)
        {
            if (m_PhotometricInterpretation.Count == 0) return defaultValue;
            return m_PhotometricInterpretation[0];
        }
        public string GetFirst_PhotometricInterpretation()
        {
            if (m_PhotometricInterpretation.Count == 0)
                throw new System.ApplicationException("PhotometricInterpretation is empty");
            return m_PhotometricInterpretation[0];
        }

        /// <summary>
        /// This is a Req element like SamplesPerPixel. If Read finds no group 0x0028 element
        /// 0x0010, the field keeps the empty element from Create, and DoWrite omits it.
        /// </summary>
        private US m_Rows;
        public US Rows
        {
            get
            {
                return m_Rows;
            }
        }
        public void Set_Rows(ushort value)
        {
            m_Rows.Empty();
            m_Rows.Count = 1;
            m_Rows[0] = value;
        }
        /// <summary>
        /// For example, on a fresh Item, GetFirst_Rows(0) returns 0 because Count is 0. After
        /// Set_Rows(64), the same call returns 64.
        /// </summary>
        public ushort GetFirst_Rows(ushort defaultValue)
        {
            if (m_Rows.Count == 0) return defaultValue;
            return m_Rows[0];
        }
        /// <summary>
        /// Throws "Rows is empty" when no value has been set or read. After Set_Rows(64), it
        /// returns 64.
        /// </summary>
        public ushort GetFirst_Rows()
        {
            if (m_Rows.Count == 0)
                throw new System.ApplicationException("Rows is empty");
            return m_Rows[0];
        }

        private US m_Columns;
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
            if (m_Columns.Count == 0) return defaultValue;
            return m_Columns[0];
        }
        public ushort GetFirst_Columns()
        {
            if (m_Columns.Count == 0)
                throw new System.ApplicationException("Columns is empty");
            return m_Columns[0];
        }

        /// <summary>
        /// Read fills this from group 0x0028 element 0x0100, and Create marks it Req.
        /// </summary>
        private US m_BitsAllocated;
        public US BitsAllocated
        {
            get
            {
                return m_BitsAllocated;
            }
        }
        public void Set_BitsAllocated(ushort value)
        {
            m_BitsAllocated.Empty();
            m_BitsAllocated.Count = 1;
            m_BitsAllocated[0] = value;
        }
        public ushort GetFirst_BitsAllocated(ushort defaultValue)
        {
            if (m_BitsAllocated.Count == 0) return defaultValue;
            return m_BitsAllocated[0];
        }
        public ushort GetFirst_BitsAllocated()
        {
            if (m_BitsAllocated.Count == 0)
                throw new System.ApplicationException("BitsAllocated is empty");
            return m_BitsAllocated[0];
        }

        private US m_BitsStored;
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
            if (m_BitsStored.Count == 0) return defaultValue;
            return m_BitsStored[0];
        }
        public ushort GetFirst_BitsStored()
        {
            if (m_BitsStored.Count == 0)
                throw new System.ApplicationException("BitsStored is empty");
            return m_BitsStored[0];
        }

        /// <summary>
        /// Read fills this from group 0x0028 element 0x0102, and Create marks it Req.
        /// </summary>
        private US m_HighBit;
        public US HighBit
        {
            get
            {
                return m_HighBit;
            }
        }
        public void Set_HighBit(ushort value)
        {
            m_HighBit.Empty();
            m_HighBit.Count = 1;
            m_HighBit[0] = value;
        }
        public ushort GetFirst_HighBit(ushort defaultValue)
        {
            if (m_HighBit.Count == 0) return defaultValue;
            return m_HighBit[0];
        }
        public ushort GetFirst_HighBit()
        {
            if (m_HighBit.Count == 0)
                throw new System.ApplicationException("HighBit is empty");
            return m_HighBit[0];
        }

        /// <summary>
        /// This is the last of the eight Req elements. Every field after it is built as Optional in
        /// Create.
        /// </summary>
        private US m_PixelRepresentation;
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
            if (m_PixelRepresentation.Count == 0) return defaultValue;
            return m_PixelRepresentation[0];
        }
        public ushort GetFirst_PixelRepresentation()
        {
            if (m_PixelRepresentation.Count == 0)
                throw new System.ApplicationException("PixelRepresentation is empty");
            return m_PixelRepresentation[0];
        }

        /// <summary>
        /// Declared as OData so it can hold either an OW or an OB element. Create starts it as OW,
        /// ReadGroup7FE0 accepts either type, and the two Set_PixelData overloads store either one.
        /// </summary>
        private OData m_PixelData;
        public OData PixelData
        {
            get
            {
                return m_PixelData;
            }
        }
        /// <summary>
        /// Replaces the whole element object instead of copying values into it. From then on,
        /// DoWrite and Validate read the passed object's own tag, count and Mandatory level, and
        /// the Optional level set in Create no longer applies.
        /// </summary>
        public void Set_PixelData(OW value)
        {
            m_PixelData = value;
        }
        /// <summary>
        /// This is the same replacement as the OW overload, for byte-valued pixel data.
        /// </summary>
        public void Set_PixelData(OB value)
        {
            m_PixelData = value;
        }

        /// <summary>
        /// Read fills this from group 0x0028 element 0x0006, and Create marks it Optional.
        /// </summary>
        private US m_PlanarConfiguration;
        public US PlanarConfiguration
        {
            get
            {
                return m_PlanarConfiguration;
            }
        }
        public void Set_PlanarConfiguration(ushort value)
        {
            m_PlanarConfiguration.Empty();
            m_PlanarConfiguration.Count = 1;
            m_PlanarConfiguration[0] = value;
        }
        public ushort GetFirst_PlanarConfiguration(ushort defaultValue)
        {
            if (m_PlanarConfiguration.Count == 0) return defaultValue;
            return m_PlanarConfiguration[0];
        }
        public ushort GetFirst_PlanarConfiguration()
        {
            if (m_PlanarConfiguration.Count == 0)
                throw new System.ApplicationException("PlanarConfiguration is empty");
            return m_PlanarConfiguration[0];
        }

        /// <summary>
        /// This is an IS element handled through strings. The accessors store and return text, not
        /// numbers.
        /// </summary>
        private IS m_PixelAspectRatio;
        public IS PixelAspectRatio
        {
            get
            {
                return m_PixelAspectRatio;
            }
        }
        /// <summary>
        /// For example, if Read filled this element with the two values "4" and "3",
        /// Set_PixelAspectRatio("1") leaves Count at 1 with "1" in slot 0.
        /// </summary>
        public void Set_PixelAspectRatio(string value)
        {
            m_PixelAspectRatio.Empty();
            m_PixelAspectRatio.Count = 1;
            m_PixelAspectRatio[0] = value;
        }
        public string GetFirst_PixelAspectRatio(string defaultValue)
        {
            if (m_PixelAspectRatio.Count == 0) return defaultValue;
            return m_PixelAspectRatio[0];
        }
        public string GetFirst_PixelAspectRatio()
        {
            if (m_PixelAspectRatio.Count == 0)
                throw new System.ApplicationException("PixelAspectRatio is empty");
            return m_PixelAspectRatio[0];
        }

        /// <summary>
        /// Typed as DataElementBase because the value may arrive as US or SS. Create starts it as
        /// US, and ReadGroup0028 accepts both types. No GetFirst_ helpers exist for this field, so
        /// callers read the returned element and check whether it is US or SS.
        /// </summary>
        private DataElementBase m_SmallestImagePixelValue;
        public DataElementBase SmallestImagePixelValue
        {
            get
            {
                return m_SmallestImagePixelValue;
            }
        }
        /// <summary>
        /// Replaces the element object with the caller's US, including its Mandatory level. The
        /// overload below does the same with an SS.
        /// </summary>
        public void Set_SmallestImagePixelValue(US value)
        {
            m_SmallestImagePixelValue = value;
        }
        public void Set_SmallestImagePixelValue(SS value)
        {
            m_SmallestImagePixelValue = value;
        }

        /// <summary>
        /// This follows the same US-or-SS pattern as SmallestImagePixelValue and is read from group
        /// 0x0028 element 0x0107.
        /// </summary>
        private DataElementBase m_LargestImagePixelValue;
        public DataElementBase LargestImagePixelValue
        {
            get
            {
                return m_LargestImagePixelValue;
            }
        }
        public void Set_LargestImagePixelValue(US value)
        {
            m_LargestImagePixelValue = value;
        }
        public void Set_LargestImagePixelValue(SS value)
        {
            m_LargestImagePixelValue = value;
        }

        /// <summary>
        /// This is one of three descriptor fields, for red, green and blue, each typed
        /// DataElementBase so it can hold US or SS. Each is read from group 0x0028 elements 0x1101
        /// to 0x1103, and each Set_ overload swaps in the caller's object.
        /// </summary>
        private DataElementBase m_RedPaletteColorLookupTableDescriptor;
        public DataElementBase RedPaletteColorLookupTableDescriptor
        {
            get
            {
                return m_RedPaletteColorLookupTableDescriptor;
            }
        }
        public void Set_RedPaletteColorLookupTableDescriptor(US value)
        {
            m_RedPaletteColorLookupTableDescriptor = value;
        }
        public void Set_RedPaletteColorLookupTableDescriptor(SS value)
        {
            m_RedPaletteColorLookupTableDescriptor = value;
        }

        private DataElementBase m_GreenPaletteColorLookupTableDescriptor;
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

        private DataElementBase m_BluePaletteColorLookupTableDescriptor;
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
        /// This OW field has only a getter. Within this class it is assigned only by Create, by
        /// CopyTo and by ReadGroup0028 through element 0x1201. The green and blue fields follow the
        /// same pattern with elements 0x1202 and 0x1203.
        /// </summary>
        private OW m_RedPaletteColorLookupTableData;
        public OW RedPaletteColorLookupTableData
        {
            get
            {
                return m_RedPaletteColorLookupTableData;
            }
        }

        private OW m_GreenPaletteColorLookupTableData;
        public OW GreenPaletteColorLookupTableData
        {
            get
            {
                return m_GreenPaletteColorLookupTableData;
            }
        }

        private OW m_BluePaletteColorLookupTableData;
        public OW BluePaletteColorLookupTableData
        {
            get
            {
                return m_BluePaletteColorLookupTableData;
            }
        }

        /// <summary>
        /// An OB element with only a getter. Its value is assigned by Create, by CopyTo, or by
        /// ReadGroup0028 when element 0x2000 appears in group 0x0028.
        /// </summary>
        private OB m_ICCProfile;
        public OB ICCProfile
        {
            get
            {
                return m_ICCProfile;
            }
        }

        /// <summary>
        /// A UT element read from element 0x7FE0 inside group 0x0028. It is not read from group
        /// 0x7FE0, which carries only PixelData.
        /// </summary>
        private UT m_PixelDataProviderURL;
        public UT PixelDataProviderURL
        {
            get
            {
                return m_PixelDataProviderURL;
            }
        }
        /// <summary>
        /// Stores one URL string, leaving Count at 1 whatever the element held before.
        /// </summary>
        public void Set_PixelDataProviderURL(string value)
        {
            m_PixelDataProviderURL.Empty();
            m_PixelDataProviderURL.Count = 1;
            m_PixelDataProviderURL[0] = value;
        }
        public string GetFirst_PixelDataProviderURL(string defaultValue)
        {
            if (m_PixelDataProviderURL.Count == 0) return defaultValue;
            return m_PixelDataProviderURL[0];
        }
        public string GetFirst_PixelDataProviderURL()
        {
            if (m_PixelDataProviderURL.Count == 0)
                throw new System.ApplicationException("PixelDataProviderURL is empty");
            return m_PixelDataProviderURL[0];
        }
        /// <summary>
        /// Create must run before any accessor is used, because until then the fields hold no
        /// element objects. Every getter, Set_, GetFirst_, DoWrite and Validate call depends on
        /// those objects existing.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Binds each element to its DicomTag and sets its Mandatory level: Req for the first eight
        /// fields and Optional for the other thirteen. Because Read, CopyTo and the
        /// object-replacing Set_ overloads can swap these objects out, the levels set here hold
        /// only until a field is replaced.
        /// </summary>
        private void Create()
        {
            m_SamplesPerPixel                     = new US(DicomTag.SamplesPerPixel);
            m_SamplesPerPixel.Mandatory           = Mandatories.Req;
            m_PhotometricInterpretation           = new CS(DicomTag.PhotometricInterpretation);
            m_PhotometricInterpretation.Mandatory = Mandatories.Req;
            m_Rows = new US(DicomTag.Rows);
            m_Rows.Mandatory = Mandatories.Req;
            m_Columns = new US(DicomTag.Columns);
            m_Columns.Mandatory = Mandatories.Req;
            m_BitsAllocated = new US(DicomTag.BitsAllocated);
            m_BitsAllocated.Mandatory = Mandatories.Req;
            m_BitsStored = new US(DicomTag.BitsStored);
            m_BitsStored.Mandatory = Mandatories.Req;
            m_HighBit = new US(DicomTag.HighBit);
            m_HighBit.Mandatory = Mandatories.Req;
            m_PixelRepresentation = new US(DicomTag.PixelRepresentation);
            m_PixelRepresentation.Mandatory = Mandatories.Req;
            // Starts as OW even though the field type is OData. An OB can take its place only
            // through Set_PixelData(OB), Read or CopyTo.
            m_PixelData                 = new OW(DicomTag.PixelData);
            m_PixelData.Mandatory = Mandatories.Optional;
            m_PlanarConfiguration       = new US(DicomTag.PlanarConfiguration);
            m_PlanarConfiguration.Mandatory = Mandatories.Optional;
            m_PixelAspectRatio          = new IS(DicomTag.PixelAspectRatio);
            m_PixelAspectRatio.Mandatory = Mandatories.Optional;
            // The two pixel-value extremes and the three palette descriptors all start as US. They
            // become SS only if a caller or Read supplies an SS element.
            m_SmallestImagePixelValue            = new US(DicomTag.SmallestImagePixelValue);
            m_SmallestImagePixelValue.Mandatory  = Mandatories.Optional;
            m_LargestImagePixelValue             = new US(DicomTag.LargestImagePixelValue);
            m_LargestImagePixelValue.Mandatory   = Mandatories.Optional;
            m_RedPaletteColorLookupTableDescriptor           = new US((DicomTag.RedPaletteColorLookupTableDescriptor));
            m_RedPaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;
            m_GreenPaletteColorLookupTableDescriptor           = new US((DicomTag.GreenPaletteColorLookupTableDescriptor));
            m_GreenPaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;
            m_BluePaletteColorLookupTableDescriptor           = new US((DicomTag.BluePaletteColorLookupTableDescriptor));
            m_BluePaletteColorLookupTableDescriptor.Mandatory = Mandatories.Optional;
            m_RedPaletteColorLookupTableData                  = new OW((DicomTag.RedPaletteColorLookupTableData));
            m_RedPaletteColorLookupTableData.Mandatory        = Mandatories.Optional;
            m_GreenPaletteColorLookupTableData                = new OW((DicomTag.GreenPaletteColorLookupTableData));
            m_GreenPaletteColorLookupTableData.Mandatory      = Mandatories.Optional;
            m_BluePaletteColorLookupTableData                 = new OW((DicomTag.BluePaletteColorLookupTableData));
            m_BluePaletteColorLookupTableData.Mandatory       = Mandatories.Optional;
            m_ICCProfile                      = new OB(DicomTag.ICCProfile);
            m_ICCProfile.Mandatory            = Mandatories.Optional;
            m_PixelDataProviderURL            = new UT(DicomTag.PixelDataProviderURL);
            m_PixelDataProviderURL.Mandatory  = Mandatories.Optional;
        }

        /// <summary>
        /// Obtains a fresh item Sequence from outputSq through AddItem and fills it with DoWrite.
        /// The item's contents therefore follow the same per-element rules as DoWrite.
        /// </summary>
        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
        public string Dump(string margin)
        {
            return "Unimplemented";
        }
        /// <summary>
        /// Overwrites all 21 fields of `to` with copies made by each element's own Copy, then
        /// returns `to`. Typed fields are cast back to their concrete types. The result is that
        /// `to` ends up with the element types and Mandatory levels this item currently has, not
        /// the ones Create gave it.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_SamplesPerPixel                     = (US)m_SamplesPerPixel.Copy();
            to.m_PhotometricInterpretation           = (CS)m_PhotometricInterpretation.Copy();
            to.m_Rows = (US)m_Rows.Copy();
            to.m_Columns = (US)m_Columns.Copy();
            to.m_BitsAllocated = (US)m_BitsAllocated.Copy();
            to.m_BitsStored = (US)m_BitsStored.Copy();
            to.m_HighBit = (US)m_HighBit.Copy();
            to.m_PixelRepresentation = (US)m_PixelRepresentation.Copy();
            // The cast is only to OData, so the copy keeps whichever of OW or OB the field
            // currently holds.
            to.m_PixelData                 = (OData)m_PixelData.Copy();
            to.m_PlanarConfiguration       = (US)m_PlanarConfiguration.Copy();
            to.m_PixelAspectRatio          = (IS)m_PixelAspectRatio.Copy();
            // No cast is applied to the five DataElementBase fields. A US or SS element stays
            // whatever Copy returns, held as DataElementBase.
            to.m_SmallestImagePixelValue           = (m_SmallestImagePixelValue.Copy());
            to.m_LargestImagePixelValue            = (m_LargestImagePixelValue.Copy());
            to.m_RedPaletteColorLookupTableDescriptor         = (m_RedPaletteColorLookupTableDescriptor.Copy());
            to.m_GreenPaletteColorLookupTableDescriptor         = (m_GreenPaletteColorLookupTableDescriptor.Copy());
            to.m_BluePaletteColorLookupTableDescriptor         = (m_BluePaletteColorLookupTableDescriptor.Copy());
            to.m_RedPaletteColorLookupTableData                = (OW)m_RedPaletteColorLookupTableData.Copy();
            to.m_GreenPaletteColorLookupTableData              = (OW)m_GreenPaletteColorLookupTableData.Copy();
            to.m_BluePaletteColorLookupTableData               = (OW)m_BluePaletteColorLookupTableData.Copy();
            to.m_ICCProfile                    = (OB)m_ICCProfile.Copy();
            to.m_PixelDataProviderURL          = (UT)m_PixelDataProviderURL.Copy();
            return to;
        }
        /// <summary>
        /// The new Item runs Create first, and CopyTo then replaces every one of those freshly
        /// built elements. The result is returned as object, so callers cast it back to Item.
        /// </summary>
        public object Copy()
        {
            return CopyTo(new Item());
        }

        /// <summary>
        /// Adds each element to outputMsg in field order, using the same two-step test every time.
        /// DontSend is never written. ReqEmpty is written even with no values. Req and Optional are
        /// written only when Count is above 0.
        /// </summary>
        public void DoWrite(Sequence outputMsg)
        {
            if (m_SamplesPerPixel.Mandatory != Mandatories.DontSend)
            {
                // For example, if Rows is set to 64 and Columns was never set, both are Req, so
                // Rows (Count 1) is added and Columns (Count 0) is skipped. An element marked
                // ReqEmpty with Count 0 would be added with no values.
                if (m_SamplesPerPixel.Mandatory == Mandatories.ReqEmpty || m_SamplesPerPixel.Count > 0)
                {
                    outputMsg.Add(m_SamplesPerPixel, Sequence.DupFlag.Replace);
                }
            }
            if (m_PhotometricInterpretation.Mandatory != Mandatories.DontSend)
            {
                if (m_PhotometricInterpretation.Mandatory == Mandatories.ReqEmpty || m_PhotometricInterpretation.Count > 0)
                {
                    outputMsg.Add(m_PhotometricInterpretation, Sequence.DupFlag.Replace);
                }
            }
            if (m_Rows.Mandatory != Mandatories.DontSend)
            {
                if (m_Rows.Mandatory == Mandatories.ReqEmpty || m_Rows.Count > 0)
                {
                    outputMsg.Add(m_Rows, Sequence.DupFlag.Replace);
                }
            }
            if (m_Columns.Mandatory != Mandatories.DontSend)
            {
                if (m_Columns.Mandatory == Mandatories.ReqEmpty || m_Columns.Count > 0)
                {
                    outputMsg.Add(m_Columns, Sequence.DupFlag.Replace);
                }
            }
            if (m_BitsAllocated.Mandatory != Mandatories.DontSend)
            {
                if (m_BitsAllocated.Mandatory == Mandatories.ReqEmpty || m_BitsAllocated.Count > 0)
                {
                    outputMsg.Add(m_BitsAllocated, Sequence.DupFlag.Replace);
                }
            }
            if (m_BitsStored.Mandatory != Mandatories.DontSend)
            {
                if (m_BitsStored.Mandatory == Mandatories.ReqEmpty || m_BitsStored.Count > 0)
                {
                    outputMsg.Add(m_BitsStored, Sequence.DupFlag.Replace);
                }
            }
            if (m_HighBit.Mandatory != Mandatories.DontSend)
            {
                if (m_HighBit.Mandatory == Mandatories.ReqEmpty || m_HighBit.Count > 0)
                {
                    outputMsg.Add(m_HighBit, Sequence.DupFlag.Replace);
                }
            }
            if (m_PixelRepresentation.Mandatory != Mandatories.DontSend)
            {
                if (m_PixelRepresentation.Mandatory == Mandatories.ReqEmpty || m_PixelRepresentation.Count > 0)
                {
                    outputMsg.Add(m_PixelRepresentation, Sequence.DupFlag.Replace);
                }
            }
            // The test reads the Mandatory level and Count of whichever element, OW or OB,
            // currently sits in m_PixelData.
            if (m_PixelData.Mandatory != Mandatories.DontSend)
            {
                if (m_PixelData.Mandatory == Mandatories.ReqEmpty || m_PixelData.Count > 0)
                {
                    outputMsg.Add(m_PixelData, Sequence.DupFlag.Replace);
                }
            }
            if (m_PlanarConfiguration.Mandatory != Mandatories.DontSend)
            {
                if (m_PlanarConfiguration.Mandatory == Mandatories.ReqEmpty || m_PlanarConfiguration.Count > 0)
                {
                    outputMsg.Add(m_PlanarConfiguration, Sequence.DupFlag.Replace);
                }
            }
            if (m_PixelAspectRatio.Mandatory != Mandatories.DontSend)
            {
                if (m_PixelAspectRatio.Mandatory == Mandatories.ReqEmpty || m_PixelAspectRatio.Count > 0)
                {
                    outputMsg.Add(m_PixelAspectRatio, Sequence.DupFlag.Replace);
                }
            }
            // The check runs through DataElementBase, so a US or an SS here is treated the same
            // way.
            if (m_SmallestImagePixelValue.Mandatory != Mandatories.DontSend)
            {
                if (m_SmallestImagePixelValue.Mandatory == Mandatories.ReqEmpty || m_SmallestImagePixelValue.Count > 0)
                {
                    outputMsg.Add(m_SmallestImagePixelValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_LargestImagePixelValue.Mandatory != Mandatories.DontSend)
            {
                if (m_LargestImagePixelValue.Mandatory == Mandatories.ReqEmpty || m_LargestImagePixelValue.Count > 0)
                {
                    outputMsg.Add(m_LargestImagePixelValue, Sequence.DupFlag.Replace);
                }
            }
            if (m_RedPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend)
            {
                if (m_RedPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty || m_RedPaletteColorLookupTableDescriptor.Count > 0)
                {
                    outputMsg.Add(m_RedPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
                }
            }
            if (m_GreenPaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend)
            {
                if (m_GreenPaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty || m_GreenPaletteColorLookupTableDescriptor.Count > 0)
                {
                    outputMsg.Add(m_GreenPaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
                }
            }
            if (m_BluePaletteColorLookupTableDescriptor.Mandatory != Mandatories.DontSend)
            {
                if (m_BluePaletteColorLookupTableDescriptor.Mandatory == Mandatories.ReqEmpty || m_BluePaletteColorLookupTableDescriptor.Count > 0)
                {
                    outputMsg.Add(m_BluePaletteColorLookupTableDescriptor, Sequence.DupFlag.Replace);
                }
            }
            // The palette data, ICC profile and URL elements use the same test. Elements never
            // filled by Read stay empty and Optional, so DoWrite leaves them out.
            if (m_RedPaletteColorLookupTableData.Mandatory != Mandatories.DontSend)
            {
                if (m_RedPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty || m_RedPaletteColorLookupTableData.Count > 0)
                {
                    outputMsg.Add(m_RedPaletteColorLookupTableData, Sequence.DupFlag.Replace);
                }
            }
            if (m_GreenPaletteColorLookupTableData.Mandatory != Mandatories.DontSend)
            {
                if (m_GreenPaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty || m_GreenPaletteColorLookupTableData.Count > 0)
                {
                    outputMsg.Add(m_GreenPaletteColorLookupTableData, Sequence.DupFlag.Replace);
                }
            }
            if (m_BluePaletteColorLookupTableData.Mandatory != Mandatories.DontSend)
            {
                if (m_BluePaletteColorLookupTableData.Mandatory == Mandatories.ReqEmpty || m_BluePaletteColorLookupTableData.Count > 0)
                {
                    outputMsg.Add(m_BluePaletteColorLookupTableData, Sequence.DupFlag.Replace);
                }
            }
            if (m_ICCProfile.Mandatory != Mandatories.DontSend)
            {
                if (m_ICCProfile.Mandatory == Mandatories.ReqEmpty || m_ICCProfile.Count > 0)
                {
                    outputMsg.Add(m_ICCProfile, Sequence.DupFlag.Replace);
                }
            }
            if (m_PixelDataProviderURL.Mandatory != Mandatories.DontSend)
            {
                if (m_PixelDataProviderURL.Mandatory == Mandatories.ReqEmpty || m_PixelDataProviderURL.Count > 0)
                {
                    outputMsg.Add(m_PixelDataProviderURL, Sequence.DupFlag.Replace);
                }
            }
        }
        /// <summary>
        /// Matches each element in group 0x0028 by its element number alone. Each field is passed
        /// by ref so SetDataElement can replace the field object itself. Element numbers without a
        /// case are skipped silently, so unknown attributes are dropped rather than rejected.
        /// </summary>
        private void ReadGroup0028(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    // Each case builds an array of the element types accepted for that field and
                    // hands it to SetDataElement along with the incoming element.
                    case 0x0002:
                        Type[] type_m_SamplesPerPixel = {typeof(US)};
                        SetDataElement(ref m_SamplesPerPixel, dataElement, type_m_SamplesPerPixel);
                        break;
                    case 0x0004:
                        Type[] type_m_PhotometricInterpretation = {typeof(CS)};
                        SetDataElement(ref m_PhotometricInterpretation, dataElement, type_m_PhotometricInterpretation);
                        break;
                    case 0x0010:
                        Type[] type_m_Rows = {typeof(US)};
                        SetDataElement(ref m_Rows, dataElement, type_m_Rows);
                        break;
                    case 0x0011:
                        Type[] type_m_Columns = {typeof(US)};
                        SetDataElement(ref m_Columns, dataElement, type_m_Columns);
                        break;
                    case 0x0100:
                        Type[] type_m_BitsAllocated = {typeof(US)};
                        SetDataElement(ref m_BitsAllocated, dataElement, type_m_BitsAllocated);
                        break;
                    case 0x0101:
                        Type[] type_m_BitsStored = {typeof(US)};
                        SetDataElement(ref m_BitsStored, dataElement, type_m_BitsStored);
                        break;
                    case 0x0102:
                        Type[] type_m_HighBit = {typeof(US)};
                        SetDataElement(ref m_HighBit, dataElement, type_m_HighBit);
                        break;
                    case 0x0103:
                        Type[] type_m_PixelRepresentation = {typeof(US)};
                        SetDataElement(ref m_PixelRepresentation, dataElement, type_m_PixelRepresentation);
                        break;
                    // The cases are not in numeric order. Because switch matching does not depend
                    // on case order, placing 0x0006 here after 0x0103 has no effect.
                    case 0x0006:
                        Type[] type_m_PlanarConfiguration = {typeof(US)};
                        SetDataElement(ref m_PlanarConfiguration, dataElement, type_m_PlanarConfiguration);
                        break;
                    case 0x0034:
                        Type[] type_m_PixelAspectRatio = {typeof(IS)};
                        SetDataElement(ref m_PixelAspectRatio, dataElement, type_m_PixelAspectRatio);
                        break;
                    case 0x0106:
                        // Both US and SS are listed for the two extremes and the three palette
                        // descriptors. This is why those fields are typed DataElementBase rather
                        // than US.
                        Type[] type_m_SmallestImagePixelValue = { typeof(US), typeof(SS) };
                        SetDataElement(ref m_SmallestImagePixelValue, dataElement, type_m_SmallestImagePixelValue);
                        break;
                    case 0x0107:
                        Type[] type_m_LargestImagePixelValue = { typeof(US), typeof(SS) };
                        SetDataElement(ref m_LargestImagePixelValue, dataElement, type_m_LargestImagePixelValue);
                        break;
                    case 0x1101:
                        Type[] type_m_RedPaletteColorLookupTableDescriptor = { typeof(US), typeof(SS) };
                        SetDataElement(ref m_RedPaletteColorLookupTableDescriptor, dataElement, type_m_RedPaletteColorLookupTableDescriptor);
                        break;
                    case 0x1102:
                        Type[] type_m_GreenPaletteColorLookupTableDescriptor = { typeof(US), typeof(SS) };
                        SetDataElement(ref m_GreenPaletteColorLookupTableDescriptor, dataElement, type_m_GreenPaletteColorLookupTableDescriptor);
                        break;
                    case 0x1103:
                        Type[] type_m_BluePaletteColorLookupTableDescriptor = { typeof(US), typeof(SS) };
                        SetDataElement(ref m_BluePaletteColorLookupTableDescriptor, dataElement, type_m_BluePaletteColorLookupTableDescriptor);
                        break;
                    case 0x1201:
                        Type[] type_m_RedPaletteColorLookupTableData = {typeof(OW)};
                        SetDataElement(ref m_RedPaletteColorLookupTableData, dataElement, type_m_RedPaletteColorLookupTableData);
                        break;
                    case 0x1202:
                        Type[] type_m_GreenPaletteColorLookupTableData = {typeof(OW)};
                        SetDataElement(ref m_GreenPaletteColorLookupTableData, dataElement, type_m_GreenPaletteColorLookupTableData);
                        break;
                    case 0x1203:
                        Type[] type_m_BluePaletteColorLookupTableData = {typeof(OW)};
                        SetDataElement(ref m_BluePaletteColorLookupTableData, dataElement, type_m_BluePaletteColorLookupTableData);
                        break;
                    case 0x2000:
                        Type[] type_m_ICCProfile = { typeof(OB) };
                        SetDataElement(ref m_ICCProfile, dataElement, type_m_ICCProfile);
                        break;
                    // Element 0x7FE0 of group 0x0028 maps to the URL field. It is matched here,
                    // separately from group 0x7FE0 handled by ReadGroup7FE0.
                    case 0x7FE0:
                        Type[] type_m_PixelDataProviderURL = { typeof(UT) };
                        SetDataElement(ref m_PixelDataProviderURL, dataElement, type_m_PixelDataProviderURL);
                        break;
                }
            }
        }
        /// <summary>
        /// Only element 0x0010 is used in group 0x7FE0. It fills m_PixelData with either OW or OB,
        /// and any other element in the group is ignored.
        /// </summary>
        private void ReadGroup7FE0(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0010:
                        Type[] type_m_PixelData = {typeof(OW), typeof(OB)};
                        SetDataElement(ref m_PixelData, dataElement, type_m_PixelData);
                        break;
                }
            }
        }
        /// <summary>
        /// Dispatches on group number to the two group readers and ignores every other group.
        /// Fields with no matching element in inputMsg keep whatever they held before, so calling
        /// Read on a fresh Item leaves them as Create built them.
        /// </summary>
        public void Read(Sequence inputMsg)
        {
            foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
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
        /// Calls ValidateCount on all 21 elements in field order, leaving each count check to the
        /// element object itself. For the five DataElementBase fields and m_PixelData, this means
        /// the current US, SS, OW or OB object decides the result.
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
