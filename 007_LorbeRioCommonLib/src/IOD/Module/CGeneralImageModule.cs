/*
 * Holds the attributes of one image module, each as a data element object or an item collection
 * tied to a group,element tag, and moves them between these fields and a Sequence message. The
 * constructor runs Create, which builds every field with its tag and Mandatory flag, so the
 * accessors and the Read, DoWrite, CopyTo and Dump paths use the fields without null checks. Read
 * walks the incoming groups and dispatches first by group number, then by element number, to the
 * matching field. DoWrite goes the other way, adding each field to the output unless its Mandatory
 * flag and value count say to leave it out. Create, DoWrite, CopyTo and Dump visit the fields in
 * one fixed order.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.GeneralImageModule;
using LorbeRio.Logger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DerivationCodeSequence = LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.DerivationCodeSequence;
using IconImageSequence = LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.IconImageSequence;
using ReferencedImageSequence = LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence;
using ReferencedInstanceSequence = LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedInstanceSequence;
using SourceImageSequence = LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.SourceImageSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// Read, DoWrite and CopyTo each call the IODModuleBase version before touching this module's
    /// own fields, so base handling always comes first and the module's elements follow in
    /// declaration order.
    /// </summary>
    public class CGeneralImageModule : IODModuleBase
    {
        // Instance Number	0020,0013
        private IS m_InstanceNumber;
        /// <summary>
        /// Instance Number is the one plain element that Create marks ReqEmpty, so DoWrite adds it
        /// to the output even when no value has ever been set; the other plain elements are
        /// Optional and are written only once they hold a value.
        /// </summary>
        public IS InstanceNumber { get { return m_InstanceNumber; } }

        /// <summary>
        /// Replaces all values rather than adding one: Empty, then Count = 1, then slot 0, in that
        /// order, so an element read from a message with, say, 3 values ends up holding only the
        /// new one. The string is stored as given, with no parsing or range check here.
        /// </summary>
        public void Set_InstanceNumber(string value)
        {
            m_InstanceNumber.Empty();
            m_InstanceNumber.Count = 1;
            m_InstanceNumber[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns defaultValue when Count is 0, for callers that treat a missing number as normal.
        /// Only slot 0 is read, so the second and later values of a multi-valued element are
        /// reachable only through the InstanceNumber property.
        /// </summary>
        public string GetFirst_InstanceNumber(string defaultValue)
        {
            if (m_InstanceNumber.Count == 0)
            {
                return defaultValue;
            }
            return m_InstanceNumber[0]; // string[] has operater []
        }
        /// <summary>
        /// Throwing variant: a Count of 0 raises ApplicationException with a fixed message naming
        /// the attribute, so a caller that needs the value gets no separate emptiness check to
        /// forget.
        /// </summary>
        public string GetFirst_InstanceNumber() 
        {
            if (m_InstanceNumber.Count == 0)
            {
                throw new ApplicationException("InstanceNumber is empty");
            }
            return m_InstanceNumber[0]; // string[] has operater []
        }


        // Patient Orientation	0020,0020
        private CS m_PatientOrientation;
        /// <summary>
        /// Read fills this from element 0020 of group 0020; the same element number under group
        /// 2050 belongs to PresentationLUTShape, which is why Read picks the group before the
        /// element.
        /// </summary>
        public CS PatientOrientation { get { return m_PatientOrientation; } }

        /// <summary>
        /// Count is set to 1 even when value is null or an empty string, and DoWrite tests only
        /// Count &gt; 0, so after this call the element counts as having a value and is written.
        /// </summary>
        public void Set_PatientOrientation(string value)
        {
            m_PatientOrientation.Empty();
            m_PatientOrientation.Count = 1;
            m_PatientOrientation[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// With 2 values held, this returns slot 0 and ignores the second; defaultValue comes back
        /// only when Count is exactly 0.
        /// </summary>
        public string GetFirst_PatientOrientation(string defaultValue)
        {
            if (m_PatientOrientation.Count == 0)
            {
                return defaultValue;
            }
            return m_PatientOrientation[0]; // string[] has operater []
        }
        /// <summary>
        /// Same rule as the other throwing getters: empty means ApplicationException, otherwise
        /// slot 0.
        /// </summary>
        public string GetFirst_PatientOrientation() 
        {
            if (m_PatientOrientation.Count == 0)
            {
                throw new ApplicationException("PatientOrientation is empty");
            }
            return m_PatientOrientation[0]; // string[] has operater []
        }


        // Content Date	0008,0023
        private DA m_ContentDate;
        /// <summary>
        /// Dates here are handled as DicomDateTime values, not strings; the accessors pass them
        /// into and out of slot 0 of the DA element with no conversion in this class.
        /// </summary>
        public DA ContentDate { get { return m_ContentDate; } }

        /// <summary>
        /// Same Empty, Count = 1, slot 0 sequence as the string setters, applied to a
        /// DicomDateTime; the value is stored as passed.
        /// </summary>
        public void Set_ContentDate(DicomDateTime value)
        {
            m_ContentDate.Empty();
            m_ContentDate.Count = 1;
            m_ContentDate[0] = value;   // DicomDateTime[] has operater []
        }
        /// <summary>
        /// defaultValue is returned unchanged, null included, when the element holds no values, so
        /// the caller decides what a missing Content Date means.
        /// </summary>
        public DicomDateTime GetFirst_ContentDate(DicomDateTime defaultValue)
        {
            if (m_ContentDate.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentDate[0]; // DicomDateTime[] has operater []
        }
        /// <summary>
        /// Throws ApplicationException when empty instead of returning a placeholder date.
        /// </summary>
        public DicomDateTime GetFirst_ContentDate() 
        {
            if (m_ContentDate.Count == 0)
            {
                throw new ApplicationException("ContentDate is empty");
            }
            return m_ContentDate[0]; // DicomDateTime[] has operater []
        }


        // Content Time	0008,0033
        private TM m_ContentTime;
        /// <summary>
        /// Shares the DicomDateTime value type with ContentDate, but the two are separate elements:
        /// setting one leaves the other untouched, so a caller filling both must call both setters.
        /// </summary>
        public TM ContentTime { get { return m_ContentTime; } }

        /// <summary>
        /// Overwrites any earlier Content Time values with this single one.
        /// </summary>
        public void Set_ContentTime(DicomDateTime value)
        {
            m_ContentTime.Empty();
            m_ContentTime.Count = 1;
            m_ContentTime[0] = value;   // DicomDateTime[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue; it never combines this value with ContentDate.
        /// </summary>
        public DicomDateTime GetFirst_ContentTime(DicomDateTime defaultValue)
        {
            if (m_ContentTime.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentTime[0]; // DicomDateTime[] has operater []
        }
        /// <summary>
        /// Throws when empty, like the other no-argument getters.
        /// </summary>
        public DicomDateTime GetFirst_ContentTime() 
        {
            if (m_ContentTime.Count == 0)
            {
                throw new ApplicationException("ContentTime is empty");
            }
            return m_ContentTime[0]; // DicomDateTime[] has operater []
        }


        // Image Type	0008,0008
        private CS m_ImageType;
        /// <summary>
        /// Tag 0x00080008 reaches this field through ReadGroup0008's case 0x0008, since the group
        /// is matched first and then the element.
        /// </summary>
        public CS ImageType { get { return m_ImageType; } }

        /// <summary>
        /// A single string replaces all values, so storing several values needs work on the
        /// ImageType element itself rather than this setter.
        /// </summary>
        public void Set_ImageType(string value)
        {
            m_ImageType.Empty();
            m_ImageType.Count = 1;
            m_ImageType[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Only the first value is returned even when the element holds several; the rest stay in
        /// the element unseen by this method.
        /// </summary>
        public string GetFirst_ImageType(string defaultValue)
        {
            if (m_ImageType.Count == 0)
            {
                return defaultValue;
            }
            return m_ImageType[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws ApplicationException when the element has no values.
        /// </summary>
        public string GetFirst_ImageType() 
        {
            if (m_ImageType.Count == 0)
            {
                throw new ApplicationException("ImageType is empty");
            }
            return m_ImageType[0]; // string[] has operater []
        }


        // Acquisition Number	0020,0012
        private IS m_AcquisitionNumber;
        /// <summary>
        /// Shares group 0020 with InstanceNumber and ImagesInAcquisition but, unlike
        /// InstanceNumber, is Optional, so DoWrite leaves it out while its Count is 0.
        /// </summary>
        public IS AcquisitionNumber { get { return m_AcquisitionNumber; } }

        /// <summary>
        /// Stored as text in slot 0; this class never converts it to a number.
        /// </summary>
        public void Set_AcquisitionNumber(string value)
        {
            m_AcquisitionNumber.Empty();
            m_AcquisitionNumber.Count = 1;
            m_AcquisitionNumber[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 as a string, or defaultValue when Count is 0.
        /// </summary>
        public string GetFirst_AcquisitionNumber(string defaultValue)
        {
            if (m_AcquisitionNumber.Count == 0)
            {
                return defaultValue;
            }
            return m_AcquisitionNumber[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws when empty.
        /// </summary>
        public string GetFirst_AcquisitionNumber() 
        {
            if (m_AcquisitionNumber.Count == 0)
            {
                throw new ApplicationException("AcquisitionNumber is empty");
            }
            return m_AcquisitionNumber[0]; // string[] has operater []
        }


        // Acquisition Date	0008,0022
        private DA m_AcquisitionDate;
        /// <summary>
        /// AcquisitionDate, AcquisitionTime and AcquisitionDatetime are three independent elements;
        /// nothing here keeps AcquisitionDatetime in step with the other two, each is read, set and
        /// written on its own.
        /// </summary>
        public DA AcquisitionDate { get { return m_AcquisitionDate; } }

        /// <summary>
        /// Replaces every earlier Acquisition Date value with the one passed.
        /// </summary>
        public void Set_AcquisitionDate(DicomDateTime value)
        {
            m_AcquisitionDate.Empty();
            m_AcquisitionDate.Count = 1;
            m_AcquisitionDate[0] = value;   // DicomDateTime[] has operater []
        }
        /// <summary>
        /// defaultValue is handed back as passed when the element is empty.
        /// </summary>
        public DicomDateTime GetFirst_AcquisitionDate(DicomDateTime defaultValue)
        {
            if (m_AcquisitionDate.Count == 0)
            {
                return defaultValue;
            }
            return m_AcquisitionDate[0]; // DicomDateTime[] has operater []
        }
        /// <summary>
        /// Throws ApplicationException when empty.
        /// </summary>
        public DicomDateTime GetFirst_AcquisitionDate() 
        {
            if (m_AcquisitionDate.Count == 0)
            {
                throw new ApplicationException("AcquisitionDate is empty");
            }
            return m_AcquisitionDate[0]; // DicomDateTime[] has operater []
        }


        // Acquisition Time	0008,0032
        private TM m_AcquisitionTime;
        /// <summary>
        /// Filled from element 0032 of group 0008; a separate field from ContentTime at element
        /// 0033.
        /// </summary>
        public TM AcquisitionTime { get { return m_AcquisitionTime; } }

        /// <summary>
        /// Single-value replace, same step order as the other setters.
        /// </summary>
        public void Set_AcquisitionTime(DicomDateTime value)
        {
            m_AcquisitionTime.Empty();
            m_AcquisitionTime.Count = 1;
            m_AcquisitionTime[0] = value;   // DicomDateTime[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue.
        /// </summary>
        public DicomDateTime GetFirst_AcquisitionTime(DicomDateTime defaultValue)
        {
            if (m_AcquisitionTime.Count == 0)
            {
                return defaultValue;
            }
            return m_AcquisitionTime[0]; // DicomDateTime[] has operater []
        }
        /// <summary>
        /// Throws when the element holds no values.
        /// </summary>
        public DicomDateTime GetFirst_AcquisitionTime() 
        {
            if (m_AcquisitionTime.Count == 0)
            {
                throw new ApplicationException("AcquisitionTime is empty");
            }
            return m_AcquisitionTime[0]; // DicomDateTime[] has operater []
        }


        // Acquisition DateTime	0008,002A
        private DT m_AcquisitionDatetime;
        /// <summary>
        /// Filled from element 002A of group 0008 and held in a DT element, apart from the separate
        /// date and time elements.
        /// </summary>
        public DT AcquisitionDatetime { get { return m_AcquisitionDatetime; } }

        /// <summary>
        /// Overwrites all earlier values with one DicomDateTime; AcquisitionDate and
        /// AcquisitionTime are not updated with it.
        /// </summary>
        public void Set_AcquisitionDatetime(DicomDateTime value)
        {
            m_AcquisitionDatetime.Empty();
            m_AcquisitionDatetime.Count = 1;
            m_AcquisitionDatetime[0] = value;   // DicomDateTime[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue when Count is 0.
        /// </summary>
        public DicomDateTime GetFirst_AcquisitionDatetime(DicomDateTime defaultValue)
        {
            if (m_AcquisitionDatetime.Count == 0)
            {
                return defaultValue;
            }
            return m_AcquisitionDatetime[0]; // DicomDateTime[] has operater []
        }
        /// <summary>
        /// Throws when empty.
        /// </summary>
        public DicomDateTime GetFirst_AcquisitionDatetime() 
        {
            if (m_AcquisitionDatetime.Count == 0)
            {
                throw new ApplicationException("AcquisitionDatetime is empty");
            }
            return m_AcquisitionDatetime[0]; // DicomDateTime[] has operater []
        }


        // Referenced Image Sequence	0008,1140
        private ReferencedImageSequence.Collection m_ReferencedImageSequence;
        /// <summary>
        /// Sequence attributes are held as a Collection of items, not a single element; Create
        /// builds it without a tag argument or Mandatory assignment, and DoWrite has it write
        /// itself into the output through its own Write.
        /// </summary>
        public ReferencedImageSequence.Collection ReferencedImageSequence { get { return m_ReferencedImageSequence; } }

        /// <summary>
        /// Returns item 0, appending one only when the collection is empty, so repeated calls
        /// return the same item instead of growing the list. Example: Count 0, Append runs, item 0
        /// returned; Count 3, nothing appended, item 0 returned. The indexing right after Append
        /// relies on Append leaving at least one item.
        /// </summary>
        public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
        {
            if (m_ReferencedImageSequence.Count == 0)
            {
                m_ReferencedImageSequence.Append();
            }
            return m_ReferencedImageSequence[0];
        }
        // 空の場合に例外が発生します
        public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
        {
            if (m_ReferencedImageSequence.Count == 0)
            {
                throw new ApplicationException("ReferencedImageSequence is empty");
            }
            return m_ReferencedImageSequence[0];
        }
        // defaultValueが指定された場合は、空の場合にnullを戻さずにdefaultValueを戻します。
        public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
        {
            // Unlike GetAppend_ReferencedImageSequence, this never creates an item, so it leaves
            // Count unchanged.
            if (m_ReferencedImageSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedImageSequence[0];
        }


        // Derivation Description	0008,2111
        private ST m_DerivationDescription;
        /// <summary>
        /// Element 2111 of group 0008; only a tag in group 0008 fills this field when a message is
        /// read.
        /// </summary>
        public ST DerivationDescription { get { return m_DerivationDescription; } }

        /// <summary>
        /// Replaces all values with this single description.
        /// </summary>
        public void Set_DerivationDescription(string value)
        {
            m_DerivationDescription.Empty();
            m_DerivationDescription.Count = 1;
            m_DerivationDescription[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue.
        /// </summary>
        public string GetFirst_DerivationDescription(string defaultValue)
        {
            if (m_DerivationDescription.Count == 0)
            {
                return defaultValue;
            }
            return m_DerivationDescription[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws ApplicationException when empty.
        /// </summary>
        public string GetFirst_DerivationDescription() 
        {
            if (m_DerivationDescription.Count == 0)
            {
                throw new ApplicationException("DerivationDescription is empty");
            }
            return m_DerivationDescription[0]; // string[] has operater []
        }


        // Derivation Code Sequence	0008,9215
        private DerivationCodeSequence.Collection m_DerivationCodeSequence;
        /// <summary>
        /// Read takes an element with this tag only when it is an SQ; any other element object
        /// under 0008,9215 is passed over and the collection keeps its earlier items.
        /// </summary>
        public DerivationCodeSequence.Collection DerivationCodeSequence { get { return m_DerivationCodeSequence; } }

        /// <summary>
        /// First-item accessor that creates the item on demand; with items already present it only
        /// returns item 0 and appends nothing.
        /// </summary>
        public DerivationCodeSequence.Item GetAppend_DerivationCodeSequence()
        {
            if (m_DerivationCodeSequence.Count == 0)
            {
                m_DerivationCodeSequence.Append();
            }
            return m_DerivationCodeSequence[0];
        }
        // 空の場合に例外が発生します
        public DerivationCodeSequence.Item GetFirst_DerivationCodeSequence()
        {
            if (m_DerivationCodeSequence.Count == 0)
            {
                throw new ApplicationException("DerivationCodeSequence is empty");
            }
            return m_DerivationCodeSequence[0];
        }
        // defaultValueが指定された場合は、空の場合にnullを戻さずにdefaultValueを戻します。
        public DerivationCodeSequence.Item GetFirst_DerivationCodeSequence(DerivationCodeSequence.Item defaultValue)
        {
            // Leaves the collection as it is, returning defaultValue when there are no items.
            if (m_DerivationCodeSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_DerivationCodeSequence[0];
        }


        // Source Image Sequence	0008,2112
        private SourceImageSequence.Collection m_SourceImageSequence;
        /// <summary>
        /// Element number 2112 also appears in group 0028 for LossyImageCompressionRatio; tag
        /// 0x00082112 reaches this collection while 0x00282112 reaches the ratio, because Read
        /// switches on the group first.
        /// </summary>
        public SourceImageSequence.Collection SourceImageSequence { get { return m_SourceImageSequence; } }

        /// <summary>
        /// Appends only when empty, then returns item 0; later calls return that same item.
        /// </summary>
        public SourceImageSequence.Item GetAppend_SourceImageSequence()
        {
            if (m_SourceImageSequence.Count == 0)
            {
                m_SourceImageSequence.Append();
            }
            return m_SourceImageSequence[0];
        }
        // 空の場合に例外が発生します
        public SourceImageSequence.Item GetFirst_SourceImageSequence()
        {
            if (m_SourceImageSequence.Count == 0)
            {
                throw new ApplicationException("SourceImageSequence is empty");
            }
            return m_SourceImageSequence[0];
        }
        // defaultValueが指定された場合は、空の場合にnullを戻さずにdefaultValueを戻します。
        public SourceImageSequence.Item GetFirst_SourceImageSequence(SourceImageSequence.Item defaultValue)
        {
            if (m_SourceImageSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_SourceImageSequence[0];
        }


        // Referenced Instance Sequence	0008,114A
        private ReferencedInstanceSequence.Collection m_ReferencedInstanceSequence;
        /// <summary>
        /// Filled only from an SQ element with tag 0008,114A, through the collection's own Read.
        /// </summary>
        public ReferencedInstanceSequence.Collection ReferencedInstanceSequence { get { return m_ReferencedInstanceSequence; } }

        /// <summary>
        /// Same create-if-empty behaviour as the other GetAppend_ methods: at most one Append per
        /// empty collection.
        /// </summary>
        public ReferencedInstanceSequence.Item GetAppend_ReferencedInstanceSequence()
        {
            if (m_ReferencedInstanceSequence.Count == 0)
            {
                m_ReferencedInstanceSequence.Append();
            }
            return m_ReferencedInstanceSequence[0];
        }
        // 空の場合に例外が発生します
        public ReferencedInstanceSequence.Item GetFirst_ReferencedInstanceSequence()
        {
            if (m_ReferencedInstanceSequence.Count == 0)
            {
                throw new ApplicationException("ReferencedInstanceSequence is empty");
            }
            return m_ReferencedInstanceSequence[0];
        }
        // defaultValueが指定された場合は、空の場合にnullを戻さずにdefaultValueを戻します。
        public ReferencedInstanceSequence.Item GetFirst_ReferencedInstanceSequence(ReferencedInstanceSequence.Item defaultValue)
        {
            if (m_ReferencedInstanceSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedInstanceSequence[0];
        }


        // Images in Acquisition	0020,1002
        private IS m_ImagesInAcquisition;
        /// <summary>
        /// Held as a string; the setter and getters never convert it, so a value such as "12" is
        /// stored and returned as that text.
        /// </summary>
        public IS ImagesInAcquisition { get { return m_ImagesInAcquisition; } }

        /// <summary>
        /// Replaces any count read earlier with the single string passed.
        /// </summary>
        public void Set_ImagesInAcquisition(string value)
        {
            m_ImagesInAcquisition.Empty();
            m_ImagesInAcquisition.Count = 1;
            m_ImagesInAcquisition[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue.
        /// </summary>
        public string GetFirst_ImagesInAcquisition(string defaultValue)
        {
            if (m_ImagesInAcquisition.Count == 0)
            {
                return defaultValue;
            }
            return m_ImagesInAcquisition[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws when empty.
        /// </summary>
        public string GetFirst_ImagesInAcquisition() 
        {
            if (m_ImagesInAcquisition.Count == 0)
            {
                throw new ApplicationException("ImagesInAcquisition is empty");
            }
            return m_ImagesInAcquisition[0]; // string[] has operater []
        }


        // Image Comments	0020,4000
        private LT m_ImageComments;
        /// <summary>
        /// Read from element 4000 of group 0020; the only LT element in this module.
        /// </summary>
        public LT ImageComments { get { return m_ImageComments; } }

        /// <summary>
        /// A single string replaces every earlier comment value.
        /// </summary>
        public void Set_ImageComments(string value)
        {
            m_ImageComments.Empty();
            m_ImageComments.Count = 1;
            m_ImageComments[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue when Count is 0.
        /// </summary>
        public string GetFirst_ImageComments(string defaultValue)
        {
            if (m_ImageComments.Count == 0)
            {
                return defaultValue;
            }
            return m_ImageComments[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws ApplicationException when empty.
        /// </summary>
        public string GetFirst_ImageComments() 
        {
            if (m_ImageComments.Count == 0)
            {
                throw new ApplicationException("ImageComments is empty");
            }
            return m_ImageComments[0]; // string[] has operater []
        }


        // Quality Control Image	0028,0300
        private CS m_QualityControlImage;
        /// <summary>
        /// One of the five group 0028 attributes that ReadGroup0028 stores; Optional, so it is
        /// written only after a value is present.
        /// </summary>
        public CS QualityControlImage { get { return m_QualityControlImage; } }

        /// <summary>
        /// The string is stored as passed; no list of allowed values is checked here.
        /// </summary>
        public void Set_QualityControlImage(string value)
        {
            m_QualityControlImage.Empty();
            m_QualityControlImage.Count = 1;
            m_QualityControlImage[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue.
        /// </summary>
        public string GetFirst_QualityControlImage(string defaultValue)
        {
            if (m_QualityControlImage.Count == 0)
            {
                return defaultValue;
            }
            return m_QualityControlImage[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws when empty.
        /// </summary>
        public string GetFirst_QualityControlImage() 
        {
            if (m_QualityControlImage.Count == 0)
            {
                throw new ApplicationException("QualityControlImage is empty");
            }
            return m_QualityControlImage[0]; // string[] has operater []
        }


        // Burned In Annotation	0028,0301
        private CS m_BurnedInAnnotation;
        /// <summary>
        /// Element 0301 of group 0028, next to QualityControlImage at 0300; each has its own case
        /// in ReadGroup0028.
        /// </summary>
        public CS BurnedInAnnotation { get { return m_BurnedInAnnotation; } }

        /// <summary>
        /// Overwrites any earlier value with the single string passed, unchecked.
        /// </summary>
        public void Set_BurnedInAnnotation(string value)
        {
            m_BurnedInAnnotation.Empty();
            m_BurnedInAnnotation.Count = 1;
            m_BurnedInAnnotation[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue.
        /// </summary>
        public string GetFirst_BurnedInAnnotation(string defaultValue)
        {
            if (m_BurnedInAnnotation.Count == 0)
            {
                return defaultValue;
            }
            return m_BurnedInAnnotation[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws ApplicationException when empty.
        /// </summary>
        public string GetFirst_BurnedInAnnotation() 
        {
            if (m_BurnedInAnnotation.Count == 0)
            {
                throw new ApplicationException("BurnedInAnnotation is empty");
            }
            return m_BurnedInAnnotation[0]; // string[] has operater []
        }


        // Lossy Image Compression	0028,2110
        private CS m_LossyImageCompression;
        /// <summary>
        /// Stored independently of LossyImageCompressionRatio and LossyImageCompressionMethod;
        /// setting one does not fill or clear the others.
        /// </summary>
        public CS LossyImageCompression { get { return m_LossyImageCompression; } }

        /// <summary>
        /// Single-value replace with no check of the string's content.
        /// </summary>
        public void Set_LossyImageCompression(string value)
        {
            m_LossyImageCompression.Empty();
            m_LossyImageCompression.Count = 1;
            m_LossyImageCompression[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue.
        /// </summary>
        public string GetFirst_LossyImageCompression(string defaultValue)
        {
            if (m_LossyImageCompression.Count == 0)
            {
                return defaultValue;
            }
            return m_LossyImageCompression[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws when empty.
        /// </summary>
        public string GetFirst_LossyImageCompression() 
        {
            if (m_LossyImageCompression.Count == 0)
            {
                throw new ApplicationException("LossyImageCompression is empty");
            }
            return m_LossyImageCompression[0]; // string[] has operater []
        }


        // Lossy Image Compression Ratio	0028,2112
        private DS m_LossyImageCompressionRatio;
        /// <summary>
        /// Set and returned as text; any numeric meaning is left to the caller, since slot 0 holds
        /// exactly the string passed in.
        /// </summary>
        public DS LossyImageCompressionRatio { get { return m_LossyImageCompressionRatio; } }

        /// <summary>
        /// Replaces all ratio values with one string; a caller holding several ratios must work on
        /// the element itself.
        /// </summary>
        public void Set_LossyImageCompressionRatio(string value)
        {
            m_LossyImageCompressionRatio.Empty();
            m_LossyImageCompressionRatio.Count = 1;
            m_LossyImageCompressionRatio[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns only the first ratio, or defaultValue when Count is 0.
        /// </summary>
        public string GetFirst_LossyImageCompressionRatio(string defaultValue)
        {
            if (m_LossyImageCompressionRatio.Count == 0)
            {
                return defaultValue;
            }
            return m_LossyImageCompressionRatio[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws ApplicationException when empty.
        /// </summary>
        public string GetFirst_LossyImageCompressionRatio() 
        {
            if (m_LossyImageCompressionRatio.Count == 0)
            {
                throw new ApplicationException("LossyImageCompressionRatio is empty");
            }
            return m_LossyImageCompressionRatio[0]; // string[] has operater []
        }


        // Lossy Image Compression Method	0028,2114
        private CS m_LossyImageCompressionMethod;
        /// <summary>
        /// Element 2114 of group 0028, read by its own case in ReadGroup0028.
        /// </summary>
        public CS LossyImageCompressionMethod { get { return m_LossyImageCompressionMethod; } }

        /// <summary>
        /// Overwrites earlier values with the single string passed.
        /// </summary>
        public void Set_LossyImageCompressionMethod(string value)
        {
            m_LossyImageCompressionMethod.Empty();
            m_LossyImageCompressionMethod.Count = 1;
            m_LossyImageCompressionMethod[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue.
        /// </summary>
        public string GetFirst_LossyImageCompressionMethod(string defaultValue)
        {
            if (m_LossyImageCompressionMethod.Count == 0)
            {
                return defaultValue;
            }
            return m_LossyImageCompressionMethod[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws when empty.
        /// </summary>
        public string GetFirst_LossyImageCompressionMethod() 
        {
            if (m_LossyImageCompressionMethod.Count == 0)
            {
                throw new ApplicationException("LossyImageCompressionMethod is empty");
            }
            return m_LossyImageCompressionMethod[0]; // string[] has operater []
        }


        // Icon Image Sequence	0088,0200
        private IconImageSequence.Collection m_IconImageSequence;
        /// <summary>
        /// The only attribute taken from group 0088; ReadGroup0088 accepts just element 0200 and
        /// only when it arrives as an SQ.
        /// </summary>
        public IconImageSequence.Collection IconImageSequence { get { return m_IconImageSequence; } }

        /// <summary>
        /// Creates item 0 on first use when empty; otherwise returns the existing first item
        /// unchanged.
        /// </summary>
        public IconImageSequence.Item GetAppend_IconImageSequence()
        {
            if (m_IconImageSequence.Count == 0)
            {
                m_IconImageSequence.Append();
            }
            return m_IconImageSequence[0];
        }
        // 空の場合に例外が発生します
        public IconImageSequence.Item GetFirst_IconImageSequence()
        {
            if (m_IconImageSequence.Count == 0)
            {
                throw new ApplicationException("IconImageSequence is empty");
            }
            return m_IconImageSequence[0];
        }
        // defaultValueが指定された場合は、空の場合にnullを戻さずにdefaultValueを戻します。
        public IconImageSequence.Item GetFirst_IconImageSequence(IconImageSequence.Item defaultValue)
        {
            if (m_IconImageSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_IconImageSequence[0];
        }


        // Presentation LUT Shape	2050,0020
        private CS m_PresentationLUTShape;
        /// <summary>
        /// The only attribute in group 2050, filled by ReadGroup2050 from element 0020.
        /// </summary>
        public CS PresentationLUTShape { get { return m_PresentationLUTShape; } }

        /// <summary>
        /// Replaces earlier values with this single string.
        /// </summary>
        public void Set_PresentationLUTShape(string value)
        {
            m_PresentationLUTShape.Empty();
            m_PresentationLUTShape.Count = 1;
            m_PresentationLUTShape[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue.
        /// </summary>
        public string GetFirst_PresentationLUTShape(string defaultValue)
        {
            if (m_PresentationLUTShape.Count == 0)
            {
                return defaultValue;
            }
            return m_PresentationLUTShape[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws ApplicationException when empty.
        /// </summary>
        public string GetFirst_PresentationLUTShape() 
        {
            if (m_PresentationLUTShape.Count == 0)
            {
                throw new ApplicationException("PresentationLUTShape is empty");
            }
            return m_PresentationLUTShape[0]; // string[] has operater []
        }


        // Irradiation Event UID	0008,3010
        private UI m_IrradiationEventUID;
        /// <summary>
        /// Its tag is in group 0008 though it is declared last; Read still finds it through
        /// ReadGroup0008's case 0x3010, and DoWrite adds it after PresentationLUTShape, following
        /// declaration order rather than tag order.
        /// </summary>
        public UI IrradiationEventUID { get { return m_IrradiationEventUID; } }

        /// <summary>
        /// The string is stored as passed, with no format check.
        /// </summary>
        public void Set_IrradiationEventUID(string value)
        {
            m_IrradiationEventUID.Empty();
            m_IrradiationEventUID.Count = 1;
            m_IrradiationEventUID[0] = value;   // string[] has operater []
        }
        /// <summary>
        /// Returns slot 0 or defaultValue when Count is 0.
        /// </summary>
        public string GetFirst_IrradiationEventUID(string defaultValue)
        {
            if (m_IrradiationEventUID.Count == 0)
            {
                return defaultValue;
            }
            return m_IrradiationEventUID[0]; // string[] has operater []
        }
        /// <summary>
        /// Throws when empty.
        /// </summary>
        public string GetFirst_IrradiationEventUID() 
        {
            if (m_IrradiationEventUID.Count == 0)
            {
                throw new ApplicationException("IrradiationEventUID is empty");
            }
            return m_IrradiationEventUID[0]; // string[] has operater []
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CGeneralImageModule()
        {
            // Create must run before anything touches the fields, since every accessor and Read,
            // DoWrite and Dump dereference them; Copy relies on this too, building a fresh module
            // and then overwriting each field.
            Create();
        }

        /// <summary>
        /// データエレメント作成関数
        /// </summary>
        private void Create()
        {
            // Instance Number	0020,0013 
            m_InstanceNumber = new IS( 0x00200013);
            // ReqEmpty makes DoWrite send Instance Number even with no value; every other plain
            // element below is set Optional and is sent only when its Count is above 0.
            m_InstanceNumber.Mandatory = Mandatories.ReqEmpty;

            // Patient Orientation	0020,0020 
            m_PatientOrientation = new CS( 0x00200020);
            // The constructor argument is the full tag with the group in the upper 16 bits and the
            // element in the lower, so 0x00200020 is group 0x0020, element 0x0020, matching the
            // pair in the comment above it.
            m_PatientOrientation.Mandatory = Mandatories.Optional;

            // Content Date	0008,0023 
            m_ContentDate = new DA( 0x00080023);
            m_ContentDate.Mandatory = Mandatories.Optional;

            // Content Time	0008,0033 
            m_ContentTime = new TM( 0x00080033);
            m_ContentTime.Mandatory = Mandatories.Optional;

            // Image Type	0008,0008 
            m_ImageType = new CS( 0x00080008);
            m_ImageType.Mandatory = Mandatories.Optional;

            // Acquisition Number	0020,0012 
            m_AcquisitionNumber = new IS( 0x00200012);
            m_AcquisitionNumber.Mandatory = Mandatories.Optional;

            // Acquisition Date	0008,0022 
            m_AcquisitionDate = new DA( 0x00080022);
            m_AcquisitionDate.Mandatory = Mandatories.Optional;

            // Acquisition Time	0008,0032 
            m_AcquisitionTime = new TM( 0x00080032);
            m_AcquisitionTime.Mandatory = Mandatories.Optional;

            // Acquisition DateTime	0008,002A 
            m_AcquisitionDatetime = new DT( 0x0008002A);
            // No Mandatory is assigned to the four sequence collections created next or to
            // IconImageSequence, so DoWrite sees whatever value their own constructors leave.
            m_AcquisitionDatetime.Mandatory = Mandatories.Optional;

            // Referenced Image Sequence	0008,1140 
            m_ReferencedImageSequence = new ReferencedImageSequence.Collection();

            // Derivation Description	0008,2111 
            m_DerivationDescription = new ST( 0x00082111);
            m_DerivationDescription.Mandatory = Mandatories.Optional;

            // Derivation Code Sequence	0008,9215 
            m_DerivationCodeSequence = new DerivationCodeSequence.Collection();

            // Source Image Sequence	0008,2112 
            m_SourceImageSequence = new SourceImageSequence.Collection();

            // Referenced Instance Sequence	0008,114A 
            m_ReferencedInstanceSequence = new ReferencedInstanceSequence.Collection();

            // Images in Acquisition	0020,1002 
            m_ImagesInAcquisition = new IS( 0x00201002);
            m_ImagesInAcquisition.Mandatory = Mandatories.Optional;

            // Image Comments	0020,4000 
            m_ImageComments = new LT( 0x00204000);
            m_ImageComments.Mandatory = Mandatories.Optional;

            // Quality Control Image	0028,0300 
            m_QualityControlImage = new CS( 0x00280300);
            m_QualityControlImage.Mandatory = Mandatories.Optional;

            // Burned In Annotation	0028,0301 
            m_BurnedInAnnotation = new CS( 0x00280301);
            m_BurnedInAnnotation.Mandatory = Mandatories.Optional;

            // Lossy Image Compression	0028,2110 
            m_LossyImageCompression = new CS( 0x00282110);
            m_LossyImageCompression.Mandatory = Mandatories.Optional;

            // Lossy Image Compression Ratio	0028,2112 
            m_LossyImageCompressionRatio = new DS( 0x00282112);
            m_LossyImageCompressionRatio.Mandatory = Mandatories.Optional;

            // Lossy Image Compression Method	0028,2114 
            m_LossyImageCompressionMethod = new CS( 0x00282114);
            m_LossyImageCompressionMethod.Mandatory = Mandatories.Optional;

            // Icon Image Sequence	0088,0200 
            m_IconImageSequence = new IconImageSequence.Collection();

            // Presentation LUT Shape	2050,0020 
            m_PresentationLUTShape = new CS( 0x20500020);
            m_PresentationLUTShape.Mandatory = Mandatories.Optional;

            // Irradiation Event UID	0008,3010 
            m_IrradiationEventUID = new UI( 0x00083010);
            // Last assignment; after Create returns, every field declared above holds a newly
            // built object.
            m_IrradiationEventUID.Mandatory = Mandatories.Optional;

        }
        /// <summary>
        /// Validate関数
        /// </summary>
        public void Validate()
        {

            // Instance Number	0020,0013 
            m_InstanceNumber.ValidateCount();

            // Patient Orientation	0020,0020 
            m_PatientOrientation.ValidateCount();

            // Content Date	0008,0023 
            m_ContentDate.ValidateCount();

            // Content Time	0008,0033 
            m_ContentTime.ValidateCount();

            // Image Type	0008,0008 
            m_ImageType.ValidateCount();

            // Acquisition Number	0020,0012 
            m_AcquisitionNumber.ValidateCount();

            // Acquisition Date	0008,0022 
            m_AcquisitionDate.ValidateCount();

            // Acquisition Time	0008,0032 
            m_AcquisitionTime.ValidateCount();

            // Acquisition DateTime	0008,002A 
            m_AcquisitionDatetime.ValidateCount();

            // Referenced Image Sequence	0008,1140 
            m_ReferencedImageSequence.Validate();

            // Derivation Description	0008,2111 
            m_DerivationDescription.ValidateCount();

            // Derivation Code Sequence	0008,9215 
            m_DerivationCodeSequence.Validate();

            // Source Image Sequence	0008,2112 
            m_SourceImageSequence.Validate();

            // Referenced Instance Sequence	0008,114A 
            m_ReferencedInstanceSequence.Validate();

            // Images in Acquisition	0020,1002 
            m_ImagesInAcquisition.ValidateCount();

            // Image Comments	0020,4000 
            m_ImageComments.ValidateCount();

            // Quality Control Image	0028,0300 
            m_QualityControlImage.ValidateCount();

            // Burned In Annotation	0028,0301 
            m_BurnedInAnnotation.ValidateCount();

            // Lossy Image Compression	0028,2110 
            m_LossyImageCompression.ValidateCount();

            // Lossy Image Compression Ratio	0028,2112 
            m_LossyImageCompressionRatio.ValidateCount();

            // Lossy Image Compression Method	0028,2114 
            m_LossyImageCompressionMethod.ValidateCount();

            // Icon Image Sequence	0088,0200 
            m_IconImageSequence.Validate();

            // Presentation LUT Shape	2050,0020 
            m_PresentationLUTShape.ValidateCount();

            // Irradiation Event UID	0008,3010 
            m_IrradiationEventUID.ValidateCount();
        }

        /// <summary>
        /// Called by Read only for a group numbered 0x0020; it switches on the element half of each
        /// tag, so case 0x0013 here means tag 0020,0013. Elements with no case are skipped and
        /// their fields keep their earlier content.
        /// </summary>
        private void ReadGroup0020(Group group)
        {
            foreach (DataElementBase e in group)
            {
                switch (e.Tag.Element)
                {
                    case 0x0013:
                        // The field goes by ref, so SetDataElement is able to put a different
                        // object into m_InstanceNumber; the one-entry Type array passes
                        // typeof(IS), the type this field is declared with.
                        SetDataElement(ref m_InstanceNumber, e, new Type[]{typeof(IS)});
                        break;
                    case 0x0020:
                        SetDataElement(ref m_PatientOrientation, e, new Type[]{typeof(CS)});
                        break;
                    case 0x0012:
                        SetDataElement(ref m_AcquisitionNumber, e, new Type[]{typeof(IS)});
                        break;
                    case 0x1002:
                        SetDataElement(ref m_ImagesInAcquisition, e, new Type[]{typeof(IS)});
                        break;
                    case 0x4000:
                        SetDataElement(ref m_ImageComments, e, new Type[]{typeof(LT)});
                        break;
                }
            }
        }
        /// <summary>
        /// Covers most attributes of the module: plain elements go through SetDataElement with
        /// their declared type, while four of the five sequences go through their collection's own
        /// Read.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase e in group)
            {
                switch (e.Tag.Element)
                {
                    case 0x0023:
                        SetDataElement(ref m_ContentDate, e, new Type[]{typeof(DA)});
                        break;
                    case 0x0033:
                        SetDataElement(ref m_ContentTime, e, new Type[]{typeof(TM)});
                        break;
                    case 0x0008:
                        SetDataElement(ref m_ImageType, e, new Type[]{typeof(CS)});
                        break;
                    case 0x0022:
                        SetDataElement(ref m_AcquisitionDate, e, new Type[]{typeof(DA)});
                        break;
                    case 0x0032:
                        SetDataElement(ref m_AcquisitionTime, e, new Type[]{typeof(TM)});
                        break;
                    case 0x002A:
                        SetDataElement(ref m_AcquisitionDatetime, e, new Type[]{typeof(DT)});
                        break;
                    case 0x1140:
                        // The is-check guards the cast: an element with this tag that is not an SQ
                        // is passed over, and the collection keeps what it had.
                        if (e is SQ) m_ReferencedImageSequence.Read((SQ)e);
                        break;
                    case 0x2111:
                        SetDataElement(ref m_DerivationDescription, e, new Type[]{typeof(ST)});
                        break;
                    case 0x9215:
                        if (e is SQ) m_DerivationCodeSequence.Read((SQ)e);
                        break;
                    case 0x2112:
                        if (e is SQ) m_SourceImageSequence.Read((SQ)e);
                        break;
                    case 0x114A:
                        if (e is SQ) m_ReferencedInstanceSequence.Read((SQ)e);
                        break;
                    // Irradiation Event UID is read here because its tag is in group 0008, even
                    // though the field is declared last.
                    case 0x3010:
                        SetDataElement(ref m_IrradiationEventUID, e, new Type[]{typeof(UI)});
                        break;
                }
            }
        }
        /// <summary>
        /// Stores only the quality-control, annotation and compression attributes from group 0028;
        /// elements of that group without a storing case leave this module unchanged.
        /// </summary>
        private void ReadGroup0028(Group group)
        {
            foreach (DataElementBase e in group)
            {
                switch (e.Tag.Element)
                {
                    case 0x0300:
                        SetDataElement(ref m_QualityControlImage, e, new Type[]{typeof(CS)});
                        break;
                    case 0x0301:
                        SetDataElement(ref m_BurnedInAnnotation, e, new Type[]{typeof(CS)});
                        break;
                    case 0x2110:
                        SetDataElement(ref m_LossyImageCompression, e, new Type[]{typeof(CS)});
                        break;
                    // Element 2112 here is the compression ratio, not SourceImageSequence, which
                    // carries the same element number in group 0008.
                    case 0x2112:
                        SetDataElement(ref m_LossyImageCompressionRatio, e, new Type[]{typeof(DS)});
                        break;
                    case 0x2114:
                        SetDataElement(ref m_LossyImageCompressionMethod, e, new Type[]{typeof(CS)});
                        break;
                    case 0x2111:
                        break;
                    case 0x2113:
                        break;
                }
            }
        }
        /// <summary>
        /// Group 0088 contributes only the icon image sequence, taken when element 0200 is an SQ.
        /// </summary>
        private void ReadGroup0088(Group group)
        {
            foreach (DataElementBase e in group)
            {
                switch (e.Tag.Element)
                {
                    case 0x0200:
                        if (e is SQ) m_IconImageSequence.Read((SQ)e);
                        break;
                }
            }
        }
        /// <summary>
        /// Group 2050 contributes only element 0020, stored as PresentationLUTShape.
        /// </summary>
        private void ReadGroup2050(Group group)
        {
            foreach (DataElementBase e in group)
            {
                switch (e.Tag.Element)
                {
                    case 0x0020:
                        SetDataElement(ref m_PresentationLUTShape, e, new Type[]{typeof(CS)});
                        break;
                }
            }
        }
        /// <summary>
        /// base.Read runs first with the same message, then each group is examined; groups other
        /// than 0008, 0020, 0028, 0088 and 2050 are ignored. This method clears no field first, so
        /// an attribute absent from inputMsg keeps whatever value it had before the call.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);
            // Matching GroupNumber before the element number matters because element numbers
            // repeat across groups: element 0x0020 is PatientOrientation in group 0x0020 but
            // PresentationLUTShape in group 0x2050.
            foreach(Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0020:
                        ReadGroup0020(group);
                        break;
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    case 0x0028:
                        ReadGroup0028(group);
                        break;
                    case 0x0088:
                        ReadGroup0088(group);
                        break;
                    case 0x2050:
                        ReadGroup2050(group);
                        break;
                }
            }
        }

        /// <summary>
        /// Each attribute passes the same two tests: skipped when Mandatory is DontSend, otherwise
        /// written if Mandatory is ReqEmpty or Count &gt; 0. Examples: Optional with Count 0 is
        /// left out, Optional with Count 2 is written, ReqEmpty with Count 0 is written with no
        /// values, DontSend is left out whatever its Count.
        /// </summary>
        public override void DoWrite(Sequence outputMsg)
        {
            // The base part goes into outputMsg before any of this module's elements.
            base.DoWrite(outputMsg);

            // Instance Number	0020,0013 
            if (m_InstanceNumber.Mandatory != Mandatories.DontSend)
            {
                if (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0)
                {
                    // Plain elements are handed to outputMsg.Add with DupFlag.Replace, which
                    // governs how an element already present under the same tag is treated.
                    outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Replace);
                }
            }

            // Patient Orientation	0020,0020 
            if (m_PatientOrientation.Mandatory != Mandatories.DontSend)
            {
                if (m_PatientOrientation.Mandatory == Mandatories.ReqEmpty || m_PatientOrientation.Count > 0)
                {
                    outputMsg.Add(m_PatientOrientation, Sequence.DupFlag.Replace);
                }
            }

            // Content Date	0008,0023 
            if (m_ContentDate.Mandatory != Mandatories.DontSend)
            {
                if (m_ContentDate.Mandatory == Mandatories.ReqEmpty || m_ContentDate.Count > 0)
                {
                    outputMsg.Add(m_ContentDate, Sequence.DupFlag.Replace);
                }
            }

            // Content Time	0008,0033 
            if (m_ContentTime.Mandatory != Mandatories.DontSend)
            {
                if (m_ContentTime.Mandatory == Mandatories.ReqEmpty || m_ContentTime.Count > 0)
                {
                    outputMsg.Add(m_ContentTime, Sequence.DupFlag.Replace);
                }
            }

            // Image Type	0008,0008 
            if (m_ImageType.Mandatory != Mandatories.DontSend)
            {
                if (m_ImageType.Mandatory == Mandatories.ReqEmpty || m_ImageType.Count > 0)
                {
                    outputMsg.Add(m_ImageType, Sequence.DupFlag.Replace);
                }
            }

            // Acquisition Number	0020,0012 
            if (m_AcquisitionNumber.Mandatory != Mandatories.DontSend)
            {
                if (m_AcquisitionNumber.Mandatory == Mandatories.ReqEmpty || m_AcquisitionNumber.Count > 0)
                {
                    outputMsg.Add(m_AcquisitionNumber, Sequence.DupFlag.Replace);
                }
            }

            // Acquisition Date	0008,0022 
            if (m_AcquisitionDate.Mandatory != Mandatories.DontSend)
            {
                if (m_AcquisitionDate.Mandatory == Mandatories.ReqEmpty || m_AcquisitionDate.Count > 0)
                {
                    outputMsg.Add(m_AcquisitionDate, Sequence.DupFlag.Replace);
                }
            }

            // Acquisition Time	0008,0032 
            if (m_AcquisitionTime.Mandatory != Mandatories.DontSend)
            {
                if (m_AcquisitionTime.Mandatory == Mandatories.ReqEmpty || m_AcquisitionTime.Count > 0)
                {
                    outputMsg.Add(m_AcquisitionTime, Sequence.DupFlag.Replace);
                }
            }

            // Acquisition DateTime	0008,002A 
            if (m_AcquisitionDatetime.Mandatory != Mandatories.DontSend)
            {
                if (m_AcquisitionDatetime.Mandatory == Mandatories.ReqEmpty || m_AcquisitionDatetime.Count > 0)
                {
                    outputMsg.Add(m_AcquisitionDatetime, Sequence.DupFlag.Replace);
                }
            }

            // Referenced Image Sequence	0008,1140 
            if (m_ReferencedImageSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ReferencedImageSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedImageSequence.Count > 0)
                {
                    // Sequences are not added directly; once past the same Mandatory and Count
                    // tests, the collection writes itself into outputMsg.
                    m_ReferencedImageSequence.Write(outputMsg);
                }
            }

            // Derivation Description	0008,2111 
            if (m_DerivationDescription.Mandatory != Mandatories.DontSend)
            {
                if (m_DerivationDescription.Mandatory == Mandatories.ReqEmpty || m_DerivationDescription.Count > 0)
                {
                    outputMsg.Add(m_DerivationDescription, Sequence.DupFlag.Replace);
                }
            }

            // Derivation Code Sequence	0008,9215 
            if (m_DerivationCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_DerivationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_DerivationCodeSequence.Count > 0)
                {
                    m_DerivationCodeSequence.Write(outputMsg);
                }
            }

            // Source Image Sequence	0008,2112 
            if (m_SourceImageSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_SourceImageSequence.Mandatory == Mandatories.ReqEmpty || m_SourceImageSequence.Count > 0)
                {
                    m_SourceImageSequence.Write(outputMsg);
                }
            }

            // Referenced Instance Sequence	0008,114A 
            if (m_ReferencedInstanceSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ReferencedInstanceSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedInstanceSequence.Count > 0)
                {
                    m_ReferencedInstanceSequence.Write(outputMsg);
                }
            }

            // Images in Acquisition	0020,1002 
            if (m_ImagesInAcquisition.Mandatory != Mandatories.DontSend)
            {
                if (m_ImagesInAcquisition.Mandatory == Mandatories.ReqEmpty || m_ImagesInAcquisition.Count > 0)
                {
                    outputMsg.Add(m_ImagesInAcquisition, Sequence.DupFlag.Replace);
                }
            }

            // Image Comments	0020,4000 
            if (m_ImageComments.Mandatory != Mandatories.DontSend)
            {
                if (m_ImageComments.Mandatory == Mandatories.ReqEmpty || m_ImageComments.Count > 0)
                {
                    outputMsg.Add(m_ImageComments, Sequence.DupFlag.Replace);
                }
            }

            // Quality Control Image	0028,0300 
            if (m_QualityControlImage.Mandatory != Mandatories.DontSend)
            {
                if (m_QualityControlImage.Mandatory == Mandatories.ReqEmpty || m_QualityControlImage.Count > 0)
                {
                    outputMsg.Add(m_QualityControlImage, Sequence.DupFlag.Replace);
                }
            }

            // Burned In Annotation	0028,0301 
            if (m_BurnedInAnnotation.Mandatory != Mandatories.DontSend)
            {
                if (m_BurnedInAnnotation.Mandatory == Mandatories.ReqEmpty || m_BurnedInAnnotation.Count > 0)
                {
                    outputMsg.Add(m_BurnedInAnnotation, Sequence.DupFlag.Replace);
                }
            }

            // Lossy Image Compression	0028,2110 
            if (m_LossyImageCompression.Mandatory != Mandatories.DontSend)
            {
                if (m_LossyImageCompression.Mandatory == Mandatories.ReqEmpty || m_LossyImageCompression.Count > 0)
                {
                    outputMsg.Add(m_LossyImageCompression, Sequence.DupFlag.Replace);
                }
            }

            // Lossy Image Compression Ratio	0028,2112 
            if (m_LossyImageCompressionRatio.Mandatory != Mandatories.DontSend)
            {
                if (m_LossyImageCompressionRatio.Mandatory == Mandatories.ReqEmpty || m_LossyImageCompressionRatio.Count > 0)
                {
                    // The ratio is written as the text it holds; nothing here checks it against
                    // LossyImageCompression.
                    outputMsg.Add(m_LossyImageCompressionRatio, Sequence.DupFlag.Replace);
                }
            }

            // Lossy Image Compression Method	0028,2114 
            if (m_LossyImageCompressionMethod.Mandatory != Mandatories.DontSend)
            {
                if (m_LossyImageCompressionMethod.Mandatory == Mandatories.ReqEmpty || m_LossyImageCompressionMethod.Count > 0)
                {
                    outputMsg.Add(m_LossyImageCompressionMethod, Sequence.DupFlag.Replace);
                }
            }

            // Icon Image Sequence	0088,0200 
            if (m_IconImageSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_IconImageSequence.Mandatory == Mandatories.ReqEmpty || m_IconImageSequence.Count > 0)
                {
                    m_IconImageSequence.Write(outputMsg);
                }
            }

            // Presentation LUT Shape	2050,0020 
            if (m_PresentationLUTShape.Mandatory != Mandatories.DontSend)
            {
                if (m_PresentationLUTShape.Mandatory == Mandatories.ReqEmpty || m_PresentationLUTShape.Count > 0)
                {
                    outputMsg.Add(m_PresentationLUTShape, Sequence.DupFlag.Replace);
                }
            }

            // Irradiation Event UID	0008,3010 
            if (m_IrradiationEventUID.Mandatory != Mandatories.DontSend)
            {
                if (m_IrradiationEventUID.Mandatory == Mandatories.ReqEmpty || m_IrradiationEventUID.Count > 0)
                {
                    // Last attribute written; the output order follows the field declarations, not
                    // ascending tag numbers.
                    outputMsg.Add(m_IrradiationEventUID, Sequence.DupFlag.Replace);
                }
            }
        }

        /// <summary>
        /// Fills the given module from this one and returns it, so Copy can pass a fresh instance
        /// and return the result in one expression. Each field of to is replaced by what Copy
        /// returns for this module's field, not by the field itself; element copies are cast back
        /// to the field's type, while the collections' Copy needs no cast.
        /// </summary>
        public CGeneralImageModule CopyTo(CGeneralImageModule to)
        {
            // Base-class state is copied first; the assignments below then overwrite every field
            // that Create built in to.
            base.CopyTo(to);

            // Instance Number	0020,0013 
            to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();

            // Patient Orientation	0020,0020 
            to.m_PatientOrientation = (CS)m_PatientOrientation.Copy();

            // Content Date	0008,0023 
            to.m_ContentDate = (DA)m_ContentDate.Copy();

            // Content Time	0008,0033 
            to.m_ContentTime = (TM)m_ContentTime.Copy();

            // Image Type	0008,0008 
            to.m_ImageType = (CS)m_ImageType.Copy();

            // Acquisition Number	0020,0012 
            to.m_AcquisitionNumber = (IS)m_AcquisitionNumber.Copy();

            // Acquisition Date	0008,0022 
            to.m_AcquisitionDate = (DA)m_AcquisitionDate.Copy();

            // Acquisition Time	0008,0032 
            to.m_AcquisitionTime = (TM)m_AcquisitionTime.Copy();

            // Acquisition DateTime	0008,002A 
            to.m_AcquisitionDatetime = (DT)m_AcquisitionDatetime.Copy();

            // Referenced Image Sequence	0008,1140 
            to.m_ReferencedImageSequence = m_ReferencedImageSequence.Copy();

            // Derivation Description	0008,2111 
            to.m_DerivationDescription = (ST)m_DerivationDescription.Copy();

            // Derivation Code Sequence	0008,9215 
            to.m_DerivationCodeSequence = m_DerivationCodeSequence.Copy();

            // Source Image Sequence	0008,2112 
            to.m_SourceImageSequence = m_SourceImageSequence.Copy();

            // Referenced Instance Sequence	0008,114A 
            to.m_ReferencedInstanceSequence = m_ReferencedInstanceSequence.Copy();

            // Images in Acquisition	0020,1002 
            to.m_ImagesInAcquisition = (IS)m_ImagesInAcquisition.Copy();

            // Image Comments	0020,4000 
            to.m_ImageComments = (LT)m_ImageComments.Copy();

            // Quality Control Image	0028,0300 
            to.m_QualityControlImage = (CS)m_QualityControlImage.Copy();

            // Burned In Annotation	0028,0301 
            to.m_BurnedInAnnotation = (CS)m_BurnedInAnnotation.Copy();

            // Lossy Image Compression	0028,2110 
            to.m_LossyImageCompression = (CS)m_LossyImageCompression.Copy();

            // Lossy Image Compression Ratio	0028,2112 
            to.m_LossyImageCompressionRatio = (DS)m_LossyImageCompressionRatio.Copy();

            // Lossy Image Compression Method	0028,2114 
            to.m_LossyImageCompressionMethod = (CS)m_LossyImageCompressionMethod.Copy();

            // Icon Image Sequence	0088,0200 
            to.m_IconImageSequence = m_IconImageSequence.Copy();

            // Presentation LUT Shape	2050,0020 
            to.m_PresentationLUTShape = (CS)m_PresentationLUTShape.Copy();

            // Irradiation Event UID	0008,3010 
            to.m_IrradiationEventUID = (UI)m_IrradiationEventUID.Copy();
            // Returning to lets Copy and other callers use the filled module directly.
            return to;
        }
        /// <summary>
        /// The new module runs Create, so all its fields exist with their default tags and flags
        /// before CopyTo replaces them; the result comes back typed as Object, so callers cast it
        /// to CGeneralImageModule.
        /// </summary>
        public override Object Copy()
        {
            return CopyTo(new CGeneralImageModule());
        }
        /// <summary>
        /// ダンプ文字列を戻す
        /// </summary>
        /// <param name="margin">余白</param>
        /// <returns>ダンプ文字列</returns>
        public string Dump(string margin)
        {
            // Any exception while building the text is caught, logged, and turns the whole result
            // into the fixed error string; text built before the failure is dropped.
            try
            {
                // One builder collects the text of every attribute in declaration order.
                StringBuilder buff= new StringBuilder();

                // Instance Number	0020,0013 
                {
                    // Each attribute adds a header line with its name, indented two spaces past
                    // margin and ended with \r\n, followed by the element's own Dump at that
                    // deeper margin. Example: with margin of two spaces the header is four spaces
                    // then InstanceNumber.
                    buff.Append(margin + "  InstanceNumber\r\n");
                    buff.Append(m_InstanceNumber.Dump (margin + "  "));
                }

                // Patient Orientation	0020,0020 
                {
                    buff.Append(margin + "  PatientOrientation\r\n");
                    buff.Append(m_PatientOrientation.Dump (margin + "  "));
                }

                // Content Date	0008,0023 
                {
                    buff.Append(margin + "  ContentDate\r\n");
                    buff.Append(m_ContentDate.Dump (margin + "  "));
                }

                // Content Time	0008,0033 
                {
                    buff.Append(margin + "  ContentTime\r\n");
                    buff.Append(m_ContentTime.Dump (margin + "  "));
                }

                // Image Type	0008,0008 
                {
                    buff.Append(margin + "  ImageType\r\n");
                    buff.Append(m_ImageType.Dump (margin + "  "));
                }

                // Acquisition Number	0020,0012 
                {
                    buff.Append(margin + "  AcquisitionNumber\r\n");
                    buff.Append(m_AcquisitionNumber.Dump (margin + "  "));
                }

                // Acquisition Date	0008,0022 
                {
                    buff.Append(margin + "  AcquisitionDate\r\n");
                    buff.Append(m_AcquisitionDate.Dump (margin + "  "));
                }

                // Acquisition Time	0008,0032 
                {
                    buff.Append(margin + "  AcquisitionTime\r\n");
                    buff.Append(m_AcquisitionTime.Dump (margin + "  "));
                }

                // Acquisition DateTime	0008,002A 
                {
                    buff.Append(margin + "  AcquisitionDatetime\r\n");
                    buff.Append(m_AcquisitionDatetime.Dump (margin + "  "));
                }

                // Referenced Image Sequence	0008,1140 
                {
                    buff.Append(margin + "  ReferencedImageSequence\r\n");
                    // Sequence collections are dumped through their own Dump with the same deeper
                    // margin as plain elements.
                    buff.Append(m_ReferencedImageSequence.Dump (margin + "  "));
                }

                // Derivation Description	0008,2111 
                {
                    buff.Append(margin + "  DerivationDescription\r\n");
                    buff.Append(m_DerivationDescription.Dump (margin + "  "));
                }

                // Derivation Code Sequence	0008,9215 
                {
                    buff.Append(margin + "  DerivationCodeSequence\r\n");
                    buff.Append(m_DerivationCodeSequence.Dump (margin + "  "));
                }

                // Source Image Sequence	0008,2112 
                {
                    buff.Append(margin + "  SourceImageSequence\r\n");
                    buff.Append(m_SourceImageSequence.Dump (margin + "  "));
                }

                // Referenced Instance Sequence	0008,114A 
                {
                    buff.Append(margin + "  ReferencedInstanceSequence\r\n");
                    buff.Append(m_ReferencedInstanceSequence.Dump (margin + "  "));
                }

                // Images in Acquisition	0020,1002 
                {
                    buff.Append(margin + "  ImagesInAcquisition\r\n");
                    buff.Append(m_ImagesInAcquisition.Dump (margin + "  "));
                }

                // Image Comments	0020,4000 
                {
                    buff.Append(margin + "  ImageComments\r\n");
                    buff.Append(m_ImageComments.Dump (margin + "  "));
                }

                // Quality Control Image	0028,0300 
                {
                    buff.Append(margin + "  QualityControlImage\r\n");
                    buff.Append(m_QualityControlImage.Dump (margin + "  "));
                }

                // Burned In Annotation	0028,0301 
                {
                    buff.Append(margin + "  BurnedInAnnotation\r\n");
                    buff.Append(m_BurnedInAnnotation.Dump (margin + "  "));
                }

                // Lossy Image Compression	0028,2110 
                {
                    buff.Append(margin + "  LossyImageCompression\r\n");
                    buff.Append(m_LossyImageCompression.Dump (margin + "  "));
                }

                // Lossy Image Compression Ratio	0028,2112 
                {
                    buff.Append(margin + "  LossyImageCompressionRatio\r\n");
                    buff.Append(m_LossyImageCompressionRatio.Dump (margin + "  "));
                }

                // Lossy Image Compression Method	0028,2114 
                {
                    buff.Append(margin + "  LossyImageCompressionMethod\r\n");
                    buff.Append(m_LossyImageCompressionMethod.Dump (margin + "  "));
                }

                // Icon Image Sequence	0088,0200 
                {
                    buff.Append(margin + "  IconImageSequence\r\n");
                    buff.Append(m_IconImageSequence.Dump (margin + "  "));
                }

                // Presentation LUT Shape	2050,0020 
                {
                    buff.Append(margin + "  PresentationLUTShape\r\n");
                    buff.Append(m_PresentationLUTShape.Dump (margin + "  "));
                }

                // Irradiation Event UID	0008,3010 
                {
                    buff.Append(margin + "  IrradiationEventUID\r\n");
                    buff.Append(m_IrradiationEventUID.Dump (margin + "  "));
                }
                // Reached only when every Dump call above succeeded.
                return buff.ToString();
            }
            catch(System.Exception e)
            {
                // The log call is guarded by CheckLevel, so nothing is logged unless Error level
                // is enabled for the subsystem; the exception is swallowed either way and
                // execution falls through to the error string.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
            }
            // Reached only after a caught exception, since the try block returns on success;
            // callers get this fixed text instead of a partial dump.
            return "*** Dump Error ***";
        }
    };

} // namespace
