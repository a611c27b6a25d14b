using System;
using System.Collections.Generic;
using System.Text;

using LorbeRio.Logger;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord;
using IconImageSequence = LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.IconImageSequence;
using ReferencedImageSequence = LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedImageSequence;
using DerivationCodeSequence = LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.DerivationCodeSequence;
using SourceImageSequence = LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.SourceImageSequence;
using ReferencedInstanceSequence = LorbeRio.Common.Media.DirectoryRecords.ImageDirectoryRecord.ReferencedInstanceSequence;

namespace LorbeRio.Common.Media.DirectoryRecords
{
    /// <summary>
    /// Image directory record class.
    /// </summary>
    public class CImageDirectoryRecord : DirectoryRecordBase
    {
        /// <summary>
        /// Specific Character Set
        /// </summary>

        private CS m_SpecificCharacterSet;

        /// <summary>
        /// Gets the Specific Character Set
        /// </summary>

        public CS SpecificCharacterSet
        {
            get { return m_SpecificCharacterSet; }
        }

        /// <summary>
        /// Sets the Specific Character Set.
        /// </summary>

        public void Set_SpecificCharacterSet(string value)
        {
            // Empty is called before Count is set to 1, so any earlier values are cleared. The
            // field always ends up holding exactly one value, even when the field is multi-valued.
            // Every Set_ method below follows this three-step pattern.
            m_SpecificCharacterSet.Empty();
            m_SpecificCharacterSet.Count = 1;
            // The value is stored as given. A null or malformed string is not checked here.
            m_SpecificCharacterSet[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Specific Character Set.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_SpecificCharacterSet(string defaultValue)
        {
            // When no value is present, the caller's default is returned instead of an exception.
            // This is the only difference from the overload without a parameter.
            if (m_SpecificCharacterSet.Count == 0)
            {
                return defaultValue;
            }
            // Only the first value is returned. Any further values of a multi-valued field are
            // ignored.
            return m_SpecificCharacterSet[0];
        }

        /// <summary>
        /// Gets the first string value of the Specific Character Set.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_SpecificCharacterSet()
        {
            if (m_SpecificCharacterSet.Count == 0)
            {
                // This overload throws when no value is present. Callers that cannot guarantee a
                // value should use the overload with a default.
                throw new ApplicationException("SpecificCharacterSet is empty");
            }
            return m_SpecificCharacterSet[0];
        }

        /// <summary>
        /// Instance Number
        /// </summary>

        private IS m_InstanceNumber;

        /// <summary>
        /// Gets the Instance Number
        /// </summary>

        public IS InstanceNumber
        {
            get { return m_InstanceNumber; }
        }

        /// <summary>
        /// Sets the Instance Number.
        /// </summary>

        public void Set_InstanceNumber(string value)
        {
            m_InstanceNumber.Empty();
            m_InstanceNumber.Count = 1;
            m_InstanceNumber[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Instance Number.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_InstanceNumber(string defaultValue)
        {
            if (m_InstanceNumber.Count == 0)
            {
                return defaultValue;
            }
            return m_InstanceNumber[0];
        }

        /// <summary>
        /// Gets the first string value of the Instance Number.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_InstanceNumber()
        {
            if (m_InstanceNumber.Count == 0)
            {
                throw new ApplicationException("InstanceNumber is empty");
            }
            return m_InstanceNumber[0];
        }

        /// <summary>
        /// Gets the Icon Image Sequence
        /// </summary>

        private ImageDirectoryRecord.IconImageSequence.Collection m_IconImageSequence;

        /// <summary>
        /// Gets the Icon Image Sequence
        /// </summary>

        public IconImageSequence.Collection IconImageSequence
        {
            get { return m_IconImageSequence; }
        }

        /// <summary>
        /// Gets the first Icon Image Sequence item. Appends a new item if there is no items.
        /// </summary>
        /// <returns>The item</returns>

        public IconImageSequence.Item GetAppend_IconImageSequence()
        {
            // When the collection is empty, one item is appended first. Repeated calls therefore
            // return the same first item and never add a second one.
            if (m_IconImageSequence.Count == 0)
            {
                m_IconImageSequence.Append();
            }
            return m_IconImageSequence[0];
        }

        /// <summary>
        /// Gets the first Icon Image Sequence item.
        /// </summary>
        /// <returns>The item</returns>

        public IconImageSequence.Item GetFirst_IconImageSequence()
        {
            if (m_IconImageSequence.Count == 0)
            {
                // Like the simple getters, this throws on an empty collection instead of returning
                // null.
                throw new ApplicationException("IconImageSequence is empty");
            }
            return m_IconImageSequence[0];
        }

        /// <summary>
        /// Gets the first Icon Image Sequence item.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The item</returns>

        public IconImageSequence.Item GetFirst_IconImageSequence(IconImageSequence.Item defaultValue)
        {
            if (m_IconImageSequence.Count == 0)
            {
                // The default is returned only when the collection is empty. It is never added to
                // the collection.
                return defaultValue;
            }
            return m_IconImageSequence[0];
        }

        /// <summary>
        /// Patient Orientation
        /// </summary>

        private CS m_PatientOrientation;

        /// <summary>
        /// Gets the Patient Orientation
        /// </summary>

        public CS PatientOrientation
        {
            get { return m_PatientOrientation; }
        }

        /// <summary>
        /// Sets the Patient Orientation.
        /// </summary>

        public void Set_PatientOrientation(string value)
        {
            m_PatientOrientation.Empty();
            m_PatientOrientation.Count = 1;
            m_PatientOrientation[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Patient Orientation.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_PatientOrientation(string defaultValue)
        {
            if (m_PatientOrientation.Count == 0)
            {
                return defaultValue;
            }
            return m_PatientOrientation[0];
        }

        /// <summary>
        /// Gets the first string value of the Patient Orientation.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_PatientOrientation()
        {
            if (m_PatientOrientation.Count == 0)
            {
                throw new ApplicationException("PatientOrientation is empty");
            }
            return m_PatientOrientation[0];
        }

        /// <summary>
        /// Content Date
        /// </summary>

        private DA m_ContentDate;

        /// <summary>
        /// Gets the Content Date
        /// </summary>

        public DA ContentDate
        {
            get { return m_ContentDate; }
        }

        /// <summary>
        /// Sets the Content Date.
        /// </summary>

        public void Set_ContentDate(DicomDateTime value)
        {
            m_ContentDate.Empty();
            m_ContentDate.Count = 1;
            // The date is stored as a DicomDateTime, not a string, so any formatting is left to
            // the DA element.
            m_ContentDate[0] = value;
        }

        /// <summary>
        /// Gets the first value of the Content Date.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_ContentDate(DicomDateTime defaultValue)
        {
            if (m_ContentDate.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentDate[0];
        }

        /// <summary>
        /// Gets the first value of the Content Date.
        /// </summary>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_ContentDate()
        {
            if (m_ContentDate.Count == 0)
            {
                throw new ApplicationException("ContentDate is empty");
            }
            return m_ContentDate[0];
        }

        /// <summary>
        /// Content Time
        /// </summary>

        private TM m_ContentTime;

        /// <summary>
        /// Gets the Content Time
        /// </summary>

        public TM ContentTime
        {
            get { return m_ContentTime; }
        }

        /// <summary>
        /// Sets the Content Time.
        /// </summary>

        public void Set_ContentTime(DicomDateTime value)
        {
            m_ContentTime.Empty();
            m_ContentTime.Count = 1;
            // Time values share the DicomDateTime type with dates. The TM element decides which
            // part is kept.
            m_ContentTime[0] = value;
        }

        /// <summary>
        /// Gets the first value of the Content Time.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_ContentTime(DicomDateTime defaultValue)
        {
            if (m_ContentTime.Count == 0)
            {
                return defaultValue;
            }
            return m_ContentTime[0];
        }

        /// <summary>
        /// Gets the first value of the Content Time.
        /// </summary>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_ContentTime()
        {
            if (m_ContentTime.Count == 0)
            {
                throw new ApplicationException("ContentTime is empty");
            }
            return m_ContentTime[0];
        }

        /// <summary>
        /// Image Type
        /// </summary>

        private CS m_ImageType;

        /// <summary>
        /// Gets the Image Type
        /// </summary>

        public CS ImageType
        {
            get { return m_ImageType; }
        }

        /// <summary>
        /// Sets the Image Type.
        /// </summary>

        public void Set_ImageType(string value)
        {
            m_ImageType.Empty();
            m_ImageType.Count = 1;
            m_ImageType[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Image Type.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_ImageType(string defaultValue)
        {
            if (m_ImageType.Count == 0)
            {
                return defaultValue;
            }
            return m_ImageType[0];
        }

        /// <summary>
        /// Gets the first string value of the Image Type.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_ImageType()
        {
            if (m_ImageType.Count == 0)
            {
                throw new ApplicationException("ImageType is empty");
            }
            return m_ImageType[0];
        }

        /// <summary>
        /// Acquisition Number
        /// </summary>

        private IS m_AcquisitionNumber;

        /// <summary>
        /// Gets the Acquisition Number
        /// </summary>

        public IS AcquisitionNumber
        {
            get { return m_AcquisitionNumber; }
        }

        /// <summary>
        /// Sets the Acquisition Number.
        /// </summary>

        public void Set_AcquisitionNumber(string value)
        {
            m_AcquisitionNumber.Empty();
            m_AcquisitionNumber.Count = 1;
            m_AcquisitionNumber[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Acquisition Number.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_AcquisitionNumber(string defaultValue)
        {
            if (m_AcquisitionNumber.Count == 0)
            {
                return defaultValue;
            }
            return m_AcquisitionNumber[0];
        }

        /// <summary>
        /// Gets the first string value of the Acquisition Number.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_AcquisitionNumber()
        {
            if (m_AcquisitionNumber.Count == 0)
            {
                throw new ApplicationException("AcquisitionNumber is empty");
            }
            return m_AcquisitionNumber[0];
        }

        /// <summary>
        /// Acquisition Date
        /// </summary>

        private DA m_AcquisitionDate;

        /// <summary>
        /// Gets the Acquisition Date
        /// </summary>

        public DA AcquisitionDate
        {
            get { return m_AcquisitionDate; }
        }

        /// <summary>
        /// Sets the Acquisition Date.
        /// </summary>

        public void Set_AcquisitionDate(DicomDateTime value)
        {
            m_AcquisitionDate.Empty();
            m_AcquisitionDate.Count = 1;
            m_AcquisitionDate[0] = value;
        }

        /// <summary>
        /// Gets the first value of the Acquisition Date.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_AcquisitionDate(DicomDateTime defaultValue)
        {
            if (m_AcquisitionDate.Count == 0)
            {
                return defaultValue;
            }
            return m_AcquisitionDate[0];
        }

        /// <summary>
        /// Gets the first value of the Acquisition Date.
        /// </summary>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_AcquisitionDate()
        {
            if (m_AcquisitionDate.Count == 0)
            {
                throw new ApplicationException("AcquisitionDate is empty");
            }
            return m_AcquisitionDate[0];
        }

        /// <summary>
        /// Acquisition Time
        /// </summary>

        private TM m_AcquisitionTime;

        /// <summary>
        /// Gets the Acquisition Time
        /// </summary>

        public TM AcquisitionTime
        {
            get { return m_AcquisitionTime; }
        }

        /// <summary>
        /// Sets the Acquisition Time.
        /// </summary>

        public void Set_AcquisitionTime(DicomDateTime value)
        {
            m_AcquisitionTime.Empty();
            m_AcquisitionTime.Count = 1;
            m_AcquisitionTime[0] = value;
        }

        /// <summary>
        /// Gets the first value of the Acquisition Time.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_AcquisitionTime(DicomDateTime defaultValue)
        {
            if (m_AcquisitionTime.Count == 0)
            {
                return defaultValue;
            }
            return m_AcquisitionTime[0];
        }

        /// <summary>
        /// Gets the first value of the Acquisition Time.
        /// </summary>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_AcquisitionTime()
        {
            if (m_AcquisitionTime.Count == 0)
            {
                throw new ApplicationException("AcquisitionTime is empty");
            }
            return m_AcquisitionTime[0];
        }

        /// <summary>
        /// Acquisition Datetime
        /// </summary>

        private DT m_AcquisitionDatetime;

        /// <summary>
        /// Gets the Acquisition Datetime
        /// </summary>

        public DT AcquisitionDatetime
        {
            get { return m_AcquisitionDatetime; }
        }

        /// <summary>
        /// Sets the Acquisition Datetime.
        /// </summary>

        public void Set_AcquisitionDatetime(DicomDateTime value)
        {
            m_AcquisitionDatetime.Empty();
            m_AcquisitionDatetime.Count = 1;
            // The combined date-time field uses the same DicomDateTime type as the separate date
            // and time fields. The separate fields are not set or cleared from this one.
            m_AcquisitionDatetime[0] = value;
        }

        /// <summary>
        /// Gets the first value of the Acquisition Datetime.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_AcquisitionDatetime(DicomDateTime defaultValue)
        {
            if (m_AcquisitionDatetime.Count == 0)
            {
                return defaultValue;
            }
            return m_AcquisitionDatetime[0];
        }

        /// <summary>
        /// Gets the first value of the Acquisition Datetime.
        /// </summary>
        /// <returns>The value</returns>

        public DicomDateTime GetFirst_AcquisitionDatetime()
        {
            if (m_AcquisitionDatetime.Count == 0)
            {
                throw new ApplicationException("AcquisitionDatetime is empty");
            }
            return m_AcquisitionDatetime[0];
        }

        /// <summary>
        /// Gets the Referenced Image Sequence
        /// </summary>

        private ImageDirectoryRecord.ReferencedImageSequence.Collection m_ReferencedImageSequence;

        /// <summary>
        /// Gets the Referenced Image Sequence
        /// </summary>

        public ReferencedImageSequence.Collection ReferencedImageSequence
        {
            get { return m_ReferencedImageSequence; }
        }

        /// <summary>
        /// Gets the first Referenced Image Sequence item. Appends a new item if there is no items.
        /// </summary>
        /// <returns>The item</returns>

        public ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
        {
            if (m_ReferencedImageSequence.Count == 0)
            {
                m_ReferencedImageSequence.Append();
            }
            return m_ReferencedImageSequence[0];
        }

        /// <summary>
        /// Gets the first Referenced Image Sequence item.
        /// </summary>
        /// <returns>The item</returns>

        public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
        {
            if (m_ReferencedImageSequence.Count == 0)
            {
                throw new ApplicationException("ReferencedImageSequence is empty");
            }
            return m_ReferencedImageSequence[0];
        }

        /// <summary>
        /// Gets the first Referenced Image Sequence item.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The item</returns>

        public ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(ReferencedImageSequence.Item defaultValue)
        {
            if (m_ReferencedImageSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedImageSequence[0];
        }

        /// <summary>
        /// Derivation Description
        /// </summary>

        private ST m_DerivationDescription;

        /// <summary>
        /// Gets the Derivation Description
        /// </summary>

        public ST DerivationDescription
        {
            get { return m_DerivationDescription; }
        }

        /// <summary>
        /// Sets the Derivation Description.
        /// </summary>

        public void Set_DerivationDescription(string value)
        {
            m_DerivationDescription.Empty();
            m_DerivationDescription.Count = 1;
            m_DerivationDescription[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Derivation Description.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_DerivationDescription(string defaultValue)
        {
            if (m_DerivationDescription.Count == 0)
            {
                return defaultValue;
            }
            return m_DerivationDescription[0];
        }

        /// <summary>
        /// Gets the first string value of the Derivation Description.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_DerivationDescription()
        {
            if (m_DerivationDescription.Count == 0)
            {
                throw new ApplicationException("DerivationDescription is empty");
            }
            return m_DerivationDescription[0];
        }

        /// <summary>
        /// Gets the Derivation Code Sequence
        /// </summary>

        private ImageDirectoryRecord.DerivationCodeSequence.Collection m_DerivationCodeSequence;

        /// <summary>
        /// Gets the Derivation Code Sequence
        /// </summary>

        public DerivationCodeSequence.Collection DerivationCodeSequence
        {
            get { return m_DerivationCodeSequence; }
        }

        /// <summary>
        /// Gets the first Derivation Code Sequence item. Appends a new item if there is no items.
        /// </summary>
        /// <returns>The item</returns>

        public DerivationCodeSequence.Item GetAppend_DerivationCodeSequence()
        {
            if (m_DerivationCodeSequence.Count == 0)
            {
                m_DerivationCodeSequence.Append();
            }
            return m_DerivationCodeSequence[0];
        }

        /// <summary>
        /// Gets the first Derivation Code Sequence item.
        /// </summary>
        /// <returns>The item</returns>

        public DerivationCodeSequence.Item GetFirst_DerivationCodeSequence()
        {
            if (m_DerivationCodeSequence.Count == 0)
            {
                throw new ApplicationException("DerivationCodeSequence is empty");
            }
            return m_DerivationCodeSequence[0];
        }

        /// <summary>
        /// Gets the first Derivation Code Sequence item.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The item</returns>

        public DerivationCodeSequence.Item GetFirst_DerivationCodeSequence(DerivationCodeSequence.Item defaultValue)
        {
            if (m_DerivationCodeSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_DerivationCodeSequence[0];
        }

        /// <summary>
        /// Gets the Source Image Sequence
        /// </summary>

        private ImageDirectoryRecord.SourceImageSequence.Collection m_SourceImageSequence;

        /// <summary>
        /// Gets the Source Image Sequence
        /// </summary>

        public SourceImageSequence.Collection SourceImageSequence
        {
            get { return m_SourceImageSequence; }
        }

        /// <summary>
        /// Gets the first Source Image Sequence item. Appends a new item if there is no items.
        /// </summary>
        /// <returns>The item</returns>

        public SourceImageSequence.Item GetAppend_SourceImageSequence()
        {
            if (m_SourceImageSequence.Count == 0)
            {
                m_SourceImageSequence.Append();
            }
            return m_SourceImageSequence[0];
        }

        /// <summary>
        /// Gets the first Source Image Sequence item.
        /// </summary>
        /// <returns>The item</returns>

        public SourceImageSequence.Item GetFirst_SourceImageSequence()
        {
            if (m_SourceImageSequence.Count == 0)
            {
                throw new ApplicationException("SourceImageSequence is empty");
            }
            return m_SourceImageSequence[0];
        }

        /// <summary>
        /// Gets the first Source Image Sequence item.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The item</returns>

        public SourceImageSequence.Item GetFirst_SourceImageSequence(SourceImageSequence.Item defaultValue)
        {
            if (m_SourceImageSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_SourceImageSequence[0];
        }

        /// <summary>
        /// Gets the Referenced Instance Sequence
        /// </summary>

        private ImageDirectoryRecord.ReferencedInstanceSequence.Collection m_ReferencedInstanceSequence;

        /// <summary>
        /// Gets the Referenced Instance Sequence
        /// </summary>

        public ReferencedInstanceSequence.Collection ReferencedInstanceSequence
        {
            get { return m_ReferencedInstanceSequence; }
        }

        /// <summary>
        /// Gets the first Referenced Instance Sequence item. Appends a new item if there is no items.
        /// </summary>
        /// <returns>The item</returns>

        public ReferencedInstanceSequence.Item GetAppend_ReferencedInstanceSequence()
        {
            if (m_ReferencedInstanceSequence.Count == 0)
            {
                m_ReferencedInstanceSequence.Append();
            }
            return m_ReferencedInstanceSequence[0];
        }

        /// <summary>
        /// Gets the first Referenced Instance Sequence item.
        /// </summary>
        /// <returns>The item</returns>

        public ReferencedInstanceSequence.Item GetFirst_ReferencedInstanceSequence()
        {
            if (m_ReferencedInstanceSequence.Count == 0)
            {
                throw new ApplicationException("ReferencedInstanceSequence is empty");
            }
            return m_ReferencedInstanceSequence[0];
        }

        /// <summary>
        /// Gets the first Referenced Instance Sequence item.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The item</returns>

        public ReferencedInstanceSequence.Item GetFirst_ReferencedInstanceSequence(ReferencedInstanceSequence.Item defaultValue)
        {
            if (m_ReferencedInstanceSequence.Count == 0)
            {
                return defaultValue;
            }
            return m_ReferencedInstanceSequence[0];
        }

        /// <summary>
        /// Images In Acquisition
        /// </summary>

        private IS m_ImagesInAcquisition;

        /// <summary>
        /// Gets the Images In Acquisition
        /// </summary>

        public IS ImagesInAcquisition
        {
            get { return m_ImagesInAcquisition; }
        }

        /// <summary>
        /// Sets the Images In Acquisition.
        /// </summary>

        public void Set_ImagesInAcquisition(string value)
        {
            m_ImagesInAcquisition.Empty();
            m_ImagesInAcquisition.Count = 1;
            m_ImagesInAcquisition[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Images In Acquisition.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_ImagesInAcquisition(string defaultValue)
        {
            if (m_ImagesInAcquisition.Count == 0)
            {
                return defaultValue;
            }
            return m_ImagesInAcquisition[0];
        }

        /// <summary>
        /// Gets the first string value of the Images In Acquisition.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_ImagesInAcquisition()
        {
            if (m_ImagesInAcquisition.Count == 0)
            {
                throw new ApplicationException("ImagesInAcquisition is empty");
            }
            return m_ImagesInAcquisition[0];
        }

        /// <summary>
        /// Image Comments
        /// </summary>

        private LT m_ImageComments;

        /// <summary>
        /// Gets the Image Comments
        /// </summary>

        public LT ImageComments
        {
            get { return m_ImageComments; }
        }

        /// <summary>
        /// Sets the Image Comments.
        /// </summary>

        public void Set_ImageComments(string value)
        {
            m_ImageComments.Empty();
            m_ImageComments.Count = 1;
            m_ImageComments[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Image Comments.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_ImageComments(string defaultValue)
        {
            if (m_ImageComments.Count == 0)
            {
                return defaultValue;
            }
            return m_ImageComments[0];
        }

        /// <summary>
        /// Gets the first string value of the Image Comments.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_ImageComments()
        {
            if (m_ImageComments.Count == 0)
            {
                throw new ApplicationException("ImageComments is empty");
            }
            return m_ImageComments[0];
        }

        /// <summary>
        /// Quality Control Image
        /// </summary>

        private CS m_QualityControlImage;

        /// <summary>
        /// Gets the Quality Control Image
        /// </summary>

        public CS QualityControlImage
        {
            get { return m_QualityControlImage; }
        }

        /// <summary>
        /// Sets the Quality Control Image.
        /// </summary>

        public void Set_QualityControlImage(string value)
        {
            m_QualityControlImage.Empty();
            m_QualityControlImage.Count = 1;
            m_QualityControlImage[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Quality Control Image.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_QualityControlImage(string defaultValue)
        {
            if (m_QualityControlImage.Count == 0)
            {
                return defaultValue;
            }
            return m_QualityControlImage[0];
        }

        /// <summary>
        /// Gets the first string value of the Quality Control Image.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_QualityControlImage()
        {
            if (m_QualityControlImage.Count == 0)
            {
                throw new ApplicationException("QualityControlImage is empty");
            }
            return m_QualityControlImage[0];
        }

        /// <summary>
        /// Burned In Annotation
        /// </summary>

        private CS m_BurnedInAnnotation;

        /// <summary>
        /// Gets the Burned In Annotation
        /// </summary>

        public CS BurnedInAnnotation
        {
            get { return m_BurnedInAnnotation; }
        }

        /// <summary>
        /// Sets the Burned In Annotation.
        /// </summary>

        public void Set_BurnedInAnnotation(string value)
        {
            m_BurnedInAnnotation.Empty();
            m_BurnedInAnnotation.Count = 1;
            m_BurnedInAnnotation[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Burned In Annotation.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_BurnedInAnnotation(string defaultValue)
        {
            if (m_BurnedInAnnotation.Count == 0)
            {
                return defaultValue;
            }
            return m_BurnedInAnnotation[0];
        }

        /// <summary>
        /// Gets the first string value of the Burned In Annotation.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_BurnedInAnnotation()
        {
            if (m_BurnedInAnnotation.Count == 0)
            {
                throw new ApplicationException("BurnedInAnnotation is empty");
            }
            return m_BurnedInAnnotation[0];
        }

        /// <summary>
        /// Lossy Image Compression
        /// </summary>

        private CS m_LossyImageCompression;

        /// <summary>
        /// Gets the Lossy Image Compression
        /// </summary>

        public CS LossyImageCompression
        {
            get { return m_LossyImageCompression; }
        }

        /// <summary>
        /// Sets the Lossy Image Compression.
        /// </summary>

        public void Set_LossyImageCompression(string value)
        {
            m_LossyImageCompression.Empty();
            m_LossyImageCompression.Count = 1;
            m_LossyImageCompression[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Lossy Image Compression.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_LossyImageCompression(string defaultValue)
        {
            if (m_LossyImageCompression.Count == 0)
            {
                return defaultValue;
            }
            return m_LossyImageCompression[0];
        }

        /// <summary>
        /// Gets the first string value of the Lossy Image Compression.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_LossyImageCompression()
        {
            if (m_LossyImageCompression.Count == 0)
            {
                throw new ApplicationException("LossyImageCompression is empty");
            }
            return m_LossyImageCompression[0];
        }

        /// <summary>
        /// Lossy Image Compression Ratio
        /// </summary>

        private DS m_LossyImageCompressionRatio;

        /// <summary>
        /// Gets the Lossy Image Compression Ratio
        /// </summary>

        public DS LossyImageCompressionRatio
        {
            get { return m_LossyImageCompressionRatio; }
        }

        /// <summary>
        /// Sets the Lossy Image Compression Ratio.
        /// </summary>

        public void Set_LossyImageCompressionRatio(string value)
        {
            m_LossyImageCompressionRatio.Empty();
            m_LossyImageCompressionRatio.Count = 1;
            // The ratio is set as a string, and whether it is numeric is not checked here.
            m_LossyImageCompressionRatio[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Lossy Image Compression Ratio.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_LossyImageCompressionRatio(string defaultValue)
        {
            if (m_LossyImageCompressionRatio.Count == 0)
            {
                return defaultValue;
            }
            return m_LossyImageCompressionRatio[0];
        }

        /// <summary>
        /// Gets the first string value of the Lossy Image Compression Ratio.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_LossyImageCompressionRatio()
        {
            if (m_LossyImageCompressionRatio.Count == 0)
            {
                throw new ApplicationException("LossyImageCompressionRatio is empty");
            }
            return m_LossyImageCompressionRatio[0];
        }

        /// <summary>
        /// Lossy Image Compression Method
        /// </summary>

        private CS m_LossyImageCompressionMethod;

        /// <summary>
        /// Gets the Lossy Image Compression Method
        /// </summary>

        public CS LossyImageCompressionMethod
        {
            get { return m_LossyImageCompressionMethod; }
        }

        /// <summary>
        /// Sets the Lossy Image Compression Method.
        /// </summary>

        public void Set_LossyImageCompressionMethod(string value)
        {
            m_LossyImageCompressionMethod.Empty();
            m_LossyImageCompressionMethod.Count = 1;
            m_LossyImageCompressionMethod[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Lossy Image Compression Method.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_LossyImageCompressionMethod(string defaultValue)
        {
            if (m_LossyImageCompressionMethod.Count == 0)
            {
                return defaultValue;
            }
            return m_LossyImageCompressionMethod[0];
        }

        /// <summary>
        /// Gets the first string value of the Lossy Image Compression Method.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_LossyImageCompressionMethod()
        {
            if (m_LossyImageCompressionMethod.Count == 0)
            {
                throw new ApplicationException("LossyImageCompressionMethod is empty");
            }
            return m_LossyImageCompressionMethod[0];
        }

        /// <summary>
        /// Presentation LUT Shape
        /// </summary>

        private CS m_PresentationLUTShape;

        /// <summary>
        /// Gets the Presentation LUT Shape
        /// </summary>

        public CS PresentationLUTShape
        {
            get { return m_PresentationLUTShape; }
        }

        /// <summary>
        /// Sets the Presentation LUT Shape.
        /// </summary>

        public void Set_PresentationLUTShape(string value)
        {
            m_PresentationLUTShape.Empty();
            m_PresentationLUTShape.Count = 1;
            m_PresentationLUTShape[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Presentation LUT Shape.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_PresentationLUTShape(string defaultValue)
        {
            if (m_PresentationLUTShape.Count == 0)
            {
                return defaultValue;
            }
            return m_PresentationLUTShape[0];
        }

        /// <summary>
        /// Gets the first string value of the Presentation LUT Shape.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_PresentationLUTShape()
        {
            if (m_PresentationLUTShape.Count == 0)
            {
                throw new ApplicationException("PresentationLUTShape is empty");
            }
            return m_PresentationLUTShape[0];
        }

        /// <summary>
        /// Irradiation Event UID
        /// </summary>

        private UI m_IrradiationEventUID;

        /// <summary>
        /// Gets the Irradiation Event UID
        /// </summary>

        public UI IrradiationEventUID
        {
            get { return m_IrradiationEventUID; }
        }

        /// <summary>
        /// Sets the Irradiation Event UID.
        /// </summary>

        public void Set_IrradiationEventUID(string value)
        {
            m_IrradiationEventUID.Empty();
            m_IrradiationEventUID.Count = 1;
            // The UID string is stored without any format check.
            m_IrradiationEventUID[0] = value;
        }

        /// <summary>
        /// Gets the first string value of the Irradiation Event UID.
        /// </summary>
        /// <param name="defaultValue">Default value</param>
        /// <returns>The value</returns>

        public string GetFirst_IrradiationEventUID(string defaultValue)
        {
            if (m_IrradiationEventUID.Count == 0)
            {
                return defaultValue;
            }
            return m_IrradiationEventUID[0];
        }

        /// <summary>
        /// Gets the first string value of the Irradiation Event UID.
        /// </summary>
        /// <returns>The value</returns>

        public string GetFirst_IrradiationEventUID()
        {
            if (m_IrradiationEventUID.Count == 0)
            {
                throw new ApplicationException("IrradiationEventUID is empty");
            }
            return m_IrradiationEventUID[0];
        }

        /// <summary>
        /// Constructor.
        /// </summary>

        public CImageDirectoryRecord()
            : base("IMAGE")
        {
            // All fields are built before the constructor returns. Getters, setters and Read can
            // therefore dereference them without null checks.
            Create();
        }

        /// <summary>
        /// Creates the DICOM elements.
        /// </summary>

        private void Create()
        {
            // Each constructor argument is the full tag, with the group in the high 16 bits and
            // the element in the low 16. For example, 0x00080005 is group 0x0008, element 0x0005.
            // The group readers rely on this split, so a tag changed here must also be moved to
            // the matching switch case.
            m_SpecificCharacterSet = new CS(0x00080005);
            m_SpecificCharacterSet.Mandatory = Mandatories.Optional;
            m_InstanceNumber = new IS(0x00200013);
            // Instance Number is the only simple field marked Optional. Every other simple field
            // is Conditional. None is Mandatory, so on write none of them is emitted while empty.
            m_InstanceNumber.Mandatory = Mandatories.Optional;
            // The sequence collections get no Mandatory assignment here, unlike the simple fields.
            m_IconImageSequence = new ImageDirectoryRecord.IconImageSequence.Collection();
            m_PatientOrientation = new CS(0x00200020);
            m_PatientOrientation.Mandatory = Mandatories.Optional;
            m_ContentDate = new DA(0x00080023);
            m_ContentDate.Mandatory = Mandatories.Optional;
            m_ContentTime = new TM(0x00080033);
            m_ContentTime.Mandatory = Mandatories.Optional;
            m_ImageType = new CS(0x00080008);
            m_ImageType.Mandatory = Mandatories.Optional;
            m_AcquisitionNumber = new IS(0x00200012);
            m_AcquisitionNumber.Mandatory = Mandatories.Optional;
            m_AcquisitionDate = new DA(0x00080022);
            m_AcquisitionDate.Mandatory = Mandatories.Optional;
            m_AcquisitionTime = new TM(0x00080032);
            m_AcquisitionTime.Mandatory = Mandatories.Optional;
            m_AcquisitionDatetime = new DT(0x0008002A);
            m_AcquisitionDatetime.Mandatory = Mandatories.Optional;
            m_ReferencedImageSequence = new ImageDirectoryRecord.ReferencedImageSequence.Collection();
            m_DerivationDescription = new ST(0x00082111);
            m_DerivationDescription.Mandatory = Mandatories.Optional;
            m_DerivationCodeSequence = new ImageDirectoryRecord.DerivationCodeSequence.Collection();
            m_SourceImageSequence = new ImageDirectoryRecord.SourceImageSequence.Collection();
            m_ReferencedInstanceSequence = new ImageDirectoryRecord.ReferencedInstanceSequence.Collection();
            m_ImagesInAcquisition = new IS(0x00201002);
            m_ImagesInAcquisition.Mandatory = Mandatories.Optional;
            m_ImageComments = new LT(0x00204000);
            m_ImageComments.Mandatory = Mandatories.Optional;
            m_QualityControlImage = new CS(0x00280300);
            m_QualityControlImage.Mandatory = Mandatories.Optional;
            m_BurnedInAnnotation = new CS(0x00280301);
            m_BurnedInAnnotation.Mandatory = Mandatories.Optional;
            m_LossyImageCompression = new CS(0x00282110);
            m_LossyImageCompression.Mandatory = Mandatories.Optional;
            m_LossyImageCompressionRatio = new DS(0x00282112);
            m_LossyImageCompressionRatio.Mandatory = Mandatories.Optional;
            m_LossyImageCompressionMethod = new CS(0x00282114);
            m_LossyImageCompressionMethod.Mandatory = Mandatories.Optional;
            m_PresentationLUTShape = new CS(0x20500020);
            m_PresentationLUTShape.Mandatory = Mandatories.Optional;
            m_IrradiationEventUID = new UI(0x00083010);
            m_IrradiationEventUID.Mandatory = Mandatories.Optional;
        }

        /// <summary>
        /// Appends a new private directory record.
        /// </summary>
        /// <returns>The new record</returns>

        public CPrivateDirectoryRecord AppendPrivate()
        {
            // The new private record is added to Children and also returned, so the caller fills
            // in the same object the tree now holds.
            CPrivateDirectoryRecord privateDirectoryRecord = new CPrivateDirectoryRecord();
            Children.Add(privateDirectoryRecord);
            return privateDirectoryRecord;
        }

        /// <summary>
        /// Validates the record.
        /// </summary>

        public override void Validate()
        {
            // The base checks run first. Each simple field then checks its value count, and each
            // sequence collection validates its own items. Any exception they raise passes
            // straight to the caller.
            base.Validate();
            m_SpecificCharacterSet.ValidateCount();
            m_InstanceNumber.ValidateCount();
            m_IconImageSequence.Validate();
            m_PatientOrientation.ValidateCount();
            m_ContentDate.ValidateCount();
            m_ContentTime.ValidateCount();
            m_ImageType.ValidateCount();
            m_AcquisitionNumber.ValidateCount();
            m_AcquisitionDate.ValidateCount();
            m_AcquisitionTime.ValidateCount();
            m_AcquisitionDatetime.ValidateCount();
            m_ReferencedImageSequence.Validate();
            m_DerivationDescription.ValidateCount();
            m_DerivationCodeSequence.Validate();
            m_SourceImageSequence.Validate();
            m_ReferencedInstanceSequence.Validate();
            m_ImagesInAcquisition.ValidateCount();
            m_ImageComments.ValidateCount();
            m_QualityControlImage.ValidateCount();
            m_BurnedInAnnotation.ValidateCount();
            m_LossyImageCompression.ValidateCount();
            m_LossyImageCompressionRatio.ValidateCount();
            m_LossyImageCompressionMethod.ValidateCount();
            m_PresentationLUTShape.ValidateCount();
            m_IrradiationEventUID.ValidateCount();
        }

        /// <summary>
        /// Reads a directory group 8.
        /// </summary>
        /// <param name="group">The group</param>

        private void ReadGroup0008(Group group)
        {
            foreach (Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                // Only the element half of the tag is switched on, because the group half was
                // already matched by Read. For example, 0x00080022 arrives here as element 0x0022
                // within group 0x0008.
                switch (dataElement.Tag.Element)
                {
                    // SetDataElement takes the field by ref and an array of accepted element
                    // types. The field may therefore be replaced by the element that was read,
                    // rather than only having its values copied.
                    case 0x0005: SetDataElement(ref m_SpecificCharacterSet, dataElement, new Type[] { typeof(CS) }); break;
                    case 0x0008: SetDataElement(ref m_ImageType, dataElement, new Type[] { typeof(CS) }); break;
                    case 0x0022: SetDataElement(ref m_AcquisitionDate, dataElement, new Type[] { typeof(DA) }); break;
                    case 0x0023: SetDataElement(ref m_ContentDate, dataElement, new Type[] { typeof(DA) }); break;
                    case 0x0032: SetDataElement(ref m_AcquisitionTime, dataElement, new Type[] { typeof(TM) }); break;
                    case 0x0033: SetDataElement(ref m_ContentTime, dataElement, new Type[] { typeof(TM) }); break;
                    // Case order in a switch does not affect matching, so 0x002A can follow 0x0033
                    // without changing which field it fills.
                    case 0x002A: SetDataElement(ref m_AcquisitionDatetime, dataElement, new Type[] { typeof(DT) }); break;
                    // Sequence elements are read only when the incoming element really is an SQ.
                    // An element with this tag but any other type is silently ignored and leaves
                    // the collection unchanged.
                    case 0x1140: if (dataElement is SQ) m_ReferencedImageSequence.Read((SQ)dataElement); break;
                    case 0x114A: if (dataElement is SQ) m_ReferencedInstanceSequence.Read((SQ)dataElement); break;
                    case 0x2111: SetDataElement(ref m_DerivationDescription, dataElement, new Type[] { typeof(ST) }); break;
                    // 0x9215 is handled in this group reader, so the full tag is 0x00089215.
                    case 0x9215: if (dataElement is SQ) m_DerivationCodeSequence.Read((SQ)dataElement); break;
                    // Element 0x2112 here belongs to group 0x0008 and fills the source image
                    // sequence. The same element number in group 0x0028 is the lossy compression
                    // ratio, so the two never collide because they are dispatched by group first.
                    case 0x2112: if (dataElement is SQ) m_SourceImageSequence.Read((SQ)dataElement); break;
                    case 0x3010: SetDataElement(ref m_IrradiationEventUID, dataElement, new Type[] { typeof(UI) }); break;
                }
            }
        }

        /// <summary>
        /// Reads a directory group 20.
        /// </summary>
        /// <param name="group">The group</param>

        private void ReadGroup0020(Group group)
        {
            foreach (Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0012: SetDataElement(ref m_AcquisitionNumber, dataElement, new Type[] { typeof(IS) }); break;
                    case 0x0013: SetDataElement(ref m_InstanceNumber, dataElement, new Type[] { typeof(IS) }); break;
                    case 0x0020: SetDataElement(ref m_PatientOrientation, dataElement, new Type[] { typeof(CS) }); break;
                    // This case spans two lines, but it behaves like the others and breaks after
                    // setting the field.
                    case 0x1002: SetDataElement(ref m_ImagesInAcquisition, dataElement, new Type[] { typeof(IS) });
                        break;
                    case 0x4000: SetDataElement(ref m_ImageComments, dataElement, new Type[] { typeof(LT) }); break;
                }
            }
        }

        /// <summary>
        /// Reads a directory group 0088.
        /// </summary>
        /// <param name="group">The group</param>

        private void ReadGroup0088(Group group)
        {
            foreach (Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    // The icon image sequence is the only element taken from group 0x0088. Any
                    // other element in that group is ignored.
                    case 0x0200: if (dataElement is SQ) m_IconImageSequence.Read((SQ)dataElement); break;
                }
            }
        }

        /// <summary>
        /// Reads a directory group 28.
        /// </summary>

        private void ReadGroup0028(Group group)
        {
            foreach (Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x0300: SetDataElement(ref m_QualityControlImage, dataElement, new Type[] { typeof(CS) }); break;
                    case 0x0301: SetDataElement(ref m_BurnedInAnnotation, dataElement, new Type[] { typeof(CS) }); break;
                    case 0x2110: SetDataElement(ref m_LossyImageCompression, dataElement, new Type[] { typeof(CS) }); break;
                    case 0x2112: SetDataElement(ref m_LossyImageCompressionRatio, dataElement, new Type[] { typeof(DS) }); break;
                    case 0x2114: SetDataElement(ref m_LossyImageCompressionMethod, dataElement, new Type[] { typeof(CS) }); break;
                    // Elements of group 0x0028 that are not listed are skipped on purpose. The
                    // other group readers reach the same result without an explicit default.
                    default: break;
                }
            }
        }

        /// <summary>
        /// Reads a directory group 2050.
        /// </summary>

        private void ReadGroup2050(Group group)
        {
            foreach (Common.Lib.DataElement.DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    // Only element 0x0020 of group 0x2050 is read, which gives the full tag
                    // 0x20500020 set up in Create.
                    case 0x0020: SetDataElement(ref m_PresentationLUTShape, dataElement, new Type[] { typeof(CS) }); break;
                }
            }
        }

        /// <summary>
        /// Reads values from a sequence without {dirrecord.item} cover.
        /// </summary>
        /// <param name="inputMsg">The input sequence</param>

        public override void Read(Sequence inputMsg)
        {
            // The base record reads its common fields first. After that, each group in the input
            // is sent by its group number to the reader that knows that group's elements. Groups
            // without a case here are passed over by this record.
            base.Read(inputMsg);
            foreach (Group group in inputMsg)
            {
                switch (group.GroupNumber)
                {
                    case 0x0008: ReadGroup0008(group); break;
                    case 0x0020: ReadGroup0020(group); break;
                    case 0x0088: ReadGroup0088(group); break;
                    case 0x0028: ReadGroup0028(group); break;
                    case 0x2050: ReadGroup2050(group); break;
                }
            }
        }

        /// <summary>
        /// Writes itself to a sequence without {dirrecord.item} cover.
        /// </summary>
        /// <param name="outputMsg">The output sequence</param>

        public override void DoWrite(Sequence outputMsg)
        {
            // The base record writes its own elements first, and this record's elements are added
            // after them. Because of the Skip flag on each add, whatever the base already placed
            // under a tag takes precedence over the value held here.
            base.DoWrite(outputMsg);
            // A field whose Mandatory is Identical is never written here, whatever its count.
            // Otherwise a Mandatory field is written even when it holds no values, and any other
            // field is written only when it holds at least one value. Every field below repeats
            // this two-step test.
            if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
            {
                if (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
                {
                    // DupFlag.Ignore is passed so that a tag already present in the output sequence
                    // is not added a second time. That tag may have come from the base write. The
                    // same flag is used for every simple field below.
                    outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Ignore);
                }
            }
            if (m_InstanceNumber.Mandatory != Mandatories.DontSend)
            {
                if (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0)
                {
                    outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Ignore);
                }
            }
            if (m_IconImageSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_IconImageSequence.Mandatory == Mandatories.ReqEmpty || m_IconImageSequence.Count > 0)
                {
                    // Sequence collections write themselves into the output instead of being added
                    // as one element. Their Mandatory value is read here, but Create never assigns
                    // it, so it keeps whatever the collection starts with.
                    m_IconImageSequence.Write(outputMsg);
                }
            }
            if (m_PatientOrientation.Mandatory != Mandatories.DontSend)
            {
                if (m_PatientOrientation.Mandatory == Mandatories.ReqEmpty || m_PatientOrientation.Count > 0)
                {
                    outputMsg.Add(m_PatientOrientation, Sequence.DupFlag.Ignore);
                }
            }
            if (m_ContentDate.Mandatory != Mandatories.DontSend)
            {
                if (m_ContentDate.Mandatory == Mandatories.ReqEmpty || m_ContentDate.Count > 0)
                {
                    outputMsg.Add(m_ContentDate, Sequence.DupFlag.Ignore);
                }
            }
            if (m_ContentTime.Mandatory != Mandatories.DontSend)
            {
                if (m_ContentTime.Mandatory == Mandatories.ReqEmpty || m_ContentTime.Count > 0)
                {
                    outputMsg.Add(m_ContentTime, Sequence.DupFlag.Ignore);
                }
            }
            if (m_ImageType.Mandatory != Mandatories.DontSend)
            {
                if (m_ImageType.Mandatory == Mandatories.ReqEmpty || m_ImageType.Count > 0)
                {
                    outputMsg.Add(m_ImageType, Sequence.DupFlag.Ignore);
                }
            }
            if (m_AcquisitionNumber.Mandatory != Mandatories.DontSend)
            {
                if (m_AcquisitionNumber.Mandatory == Mandatories.ReqEmpty || m_AcquisitionNumber.Count > 0)
                {
                    outputMsg.Add(m_AcquisitionNumber, Sequence.DupFlag.Ignore);
                }
            }
            if (m_AcquisitionDate.Mandatory != Mandatories.DontSend)
            {
                if (m_AcquisitionDate.Mandatory == Mandatories.ReqEmpty || m_AcquisitionDate.Count > 0)
                {
                    outputMsg.Add(m_AcquisitionDate, Sequence.DupFlag.Ignore);
                }
            }
            if (m_AcquisitionTime.Mandatory != Mandatories.DontSend)
            {
                if (m_AcquisitionTime.Mandatory == Mandatories.ReqEmpty || m_AcquisitionTime.Count > 0)
                {
                    outputMsg.Add(m_AcquisitionTime, Sequence.DupFlag.Ignore);
                }
            }
            if (m_AcquisitionDatetime.Mandatory != Mandatories.DontSend)
            {
                if (m_AcquisitionDatetime.Mandatory == Mandatories.ReqEmpty || m_AcquisitionDatetime.Count > 0)
                {
                    outputMsg.Add(m_AcquisitionDatetime, Sequence.DupFlag.Ignore);
                }
            }
            if (m_ReferencedImageSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ReferencedImageSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedImageSequence.Count > 0)
                {
                    m_ReferencedImageSequence.Write(outputMsg);
                }
            }
            if (m_DerivationDescription.Mandatory != Mandatories.DontSend)
            {
                if (m_DerivationDescription.Mandatory == Mandatories.ReqEmpty || m_DerivationDescription.Count > 0)
                {
                    outputMsg.Add(m_DerivationDescription, Sequence.DupFlag.Ignore);
                }
            }
            if (m_DerivationCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_DerivationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_DerivationCodeSequence.Count > 0)
                {
                    m_DerivationCodeSequence.Write(outputMsg);
                }
            }
            if (m_SourceImageSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_SourceImageSequence.Mandatory == Mandatories.ReqEmpty || m_SourceImageSequence.Count > 0)
                {
                    m_SourceImageSequence.Write(outputMsg);
                }
            }
            if (m_ReferencedInstanceSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_ReferencedInstanceSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedInstanceSequence.Count > 0)
                {
                    m_ReferencedInstanceSequence.Write(outputMsg);
                }
            }
            if (m_ImagesInAcquisition.Mandatory != Mandatories.DontSend)
            {
                if (m_ImagesInAcquisition.Mandatory == Mandatories.ReqEmpty || m_ImagesInAcquisition.Count > 0)
                {
                    outputMsg.Add(m_ImagesInAcquisition, Sequence.DupFlag.Ignore);
                }
            }
            if (m_ImageComments.Mandatory != Mandatories.DontSend)
            {
                if (m_ImageComments.Mandatory == Mandatories.ReqEmpty || m_ImageComments.Count > 0)
                {
                    outputMsg.Add(m_ImageComments, Sequence.DupFlag.Ignore);
                }
            }
            if (m_QualityControlImage.Mandatory != Mandatories.DontSend)
            {
                if (m_QualityControlImage.Mandatory == Mandatories.ReqEmpty || m_QualityControlImage.Count > 0)
                {
                    outputMsg.Add(m_QualityControlImage, Sequence.DupFlag.Ignore);
                }
            }
            if (m_BurnedInAnnotation.Mandatory != Mandatories.DontSend)
            {
                if (m_BurnedInAnnotation.Mandatory == Mandatories.ReqEmpty || m_BurnedInAnnotation.Count > 0)
                {
                    outputMsg.Add(m_BurnedInAnnotation, Sequence.DupFlag.Ignore);
                }
            }
            if (m_LossyImageCompression.Mandatory != Mandatories.DontSend)
            {
                if (m_LossyImageCompression.Mandatory == Mandatories.ReqEmpty || m_LossyImageCompression.Count > 0)
                {
                    outputMsg.Add(m_LossyImageCompression, Sequence.DupFlag.Ignore);
                }
            }
            if (m_LossyImageCompressionRatio.Mandatory != Mandatories.DontSend)
            {
                if (m_LossyImageCompressionRatio.Mandatory == Mandatories.ReqEmpty || m_LossyImageCompressionRatio.Count > 0)
                {
                    outputMsg.Add(m_LossyImageCompressionRatio, Sequence.DupFlag.Ignore);
                }
            }
            if (m_LossyImageCompressionMethod.Mandatory != Mandatories.DontSend)
            {
                if (m_LossyImageCompressionMethod.Mandatory == Mandatories.ReqEmpty || m_LossyImageCompressionMethod.Count > 0)
                {
                    outputMsg.Add(m_LossyImageCompressionMethod, Sequence.DupFlag.Ignore);
                }
            }
            if (m_PresentationLUTShape.Mandatory != Mandatories.DontSend)
            {
                if (m_PresentationLUTShape.Mandatory == Mandatories.ReqEmpty || m_PresentationLUTShape.Count > 0)
                {
                    outputMsg.Add(m_PresentationLUTShape, Sequence.DupFlag.Ignore);
                }
            }
            if (m_IrradiationEventUID.Mandatory != Mandatories.DontSend)
            {
                if (m_IrradiationEventUID.Mandatory == Mandatories.ReqEmpty || m_IrradiationEventUID.Count > 0)
                {
                    outputMsg.Add(m_IrradiationEventUID, Sequence.DupFlag.Ignore);
                }
            }
        }

        /// <summary>
        /// Copies values to another directory record.
        /// </summary>
        /// <param name="to">The destination</param>
        /// <returns>The record</returns>

        public CImageDirectoryRecord CopyTo(CImageDirectoryRecord to)
        {
            // The base fields are copied first. Each element is then replaced by its own Copy, so
            // the destination does not share element objects with this record. The casts restore
            // the concrete element type that Copy returns as a base type.
            base.CopyTo(to);
            to.m_SpecificCharacterSet = (CS)m_SpecificCharacterSet.Copy();
            to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();
            // Sequence collections return their own typed copy, so no cast is needed.
            to.m_IconImageSequence = m_IconImageSequence.Copy();
            to.m_PatientOrientation = (CS)m_PatientOrientation.Copy();
            to.m_ContentDate = (DA)m_ContentDate.Copy();
            to.m_ContentTime = (TM)m_ContentTime.Copy();
            to.m_ImageType = (CS)m_ImageType.Copy();
            to.m_AcquisitionNumber = (IS)m_AcquisitionNumber.Copy();
            to.m_AcquisitionDate = (DA)m_AcquisitionDate.Copy();
            to.m_AcquisitionTime = (TM)m_AcquisitionTime.Copy();
            to.m_AcquisitionDatetime = (DT)m_AcquisitionDatetime.Copy();
            to.m_ReferencedImageSequence = m_ReferencedImageSequence.Copy();
            to.m_DerivationDescription = (ST)m_DerivationDescription.Copy();
            to.m_DerivationCodeSequence = m_DerivationCodeSequence.Copy();
            to.m_SourceImageSequence = m_SourceImageSequence.Copy();
            to.m_ReferencedInstanceSequence = m_ReferencedInstanceSequence.Copy();
            to.m_ImagesInAcquisition = (IS)m_ImagesInAcquisition.Copy();
            to.m_ImageComments = (LT)m_ImageComments.Copy();
            to.m_QualityControlImage = (CS)m_QualityControlImage.Copy();
            to.m_BurnedInAnnotation = (CS)m_BurnedInAnnotation.Copy();
            to.m_LossyImageCompression = (CS)m_LossyImageCompression.Copy();
            to.m_LossyImageCompressionRatio = (DS)m_LossyImageCompressionRatio.Copy();
            to.m_LossyImageCompressionMethod = (CS)m_LossyImageCompressionMethod.Copy();
            to.m_PresentationLUTShape = (CS)m_PresentationLUTShape.Copy();
            to.m_IrradiationEventUID = (UI)m_IrradiationEventUID.Copy();
            // The destination passed in is returned, which lets Copy return it in a single
            // expression.
            return to;
        }

        /// <summary>
        /// Duplicates itself.
        /// </summary>
        /// <returns>The new instance</returns>

        public override object Copy()
        {
            // A fresh record is created and filled through CopyTo. Its fields, built by Create,
            // are then overwritten one by one with copies of this record's fields.
            return CopyTo(new CImageDirectoryRecord());
        }

        /// <summary>
        /// Gets the dump.
        /// </summary>
        /// <returns>The dump</returns>

        public string Dump(string margin)
        {
            // Each field prints a name line indented two spaces past the given margin, followed by
            // its own dump at that deeper margin. Nested sequences indent further in the same way.
            try
            {
                StringBuilder strBldr = new StringBuilder();
                // Lines end in "\r\n" regardless of platform.
                strBldr.Append(margin + "  " + "SpecificCharacterSet\r\n");
                strBldr.Append(m_SpecificCharacterSet.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "InstanceNumber\r\n");
                strBldr.Append(m_InstanceNumber.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "IconImageSequence\r\n");
                strBldr.Append(m_IconImageSequence.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "PatientOrientation\r\n");
                strBldr.Append(m_PatientOrientation.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "ContentDate\r\n");
                strBldr.Append(m_ContentDate.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "ContentTime\r\n");
                strBldr.Append(m_ContentTime.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "ImageType\r\n");
                strBldr.Append(m_ImageType.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "AcquisitionNumber\r\n");
                strBldr.Append(m_AcquisitionNumber.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "AcquisitionDate\r\n");
                strBldr.Append(m_AcquisitionDate.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "AcquisitionTime\r\n");
                strBldr.Append(m_AcquisitionTime.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "AcquisitionDatetime\r\n");
                strBldr.Append(m_AcquisitionDatetime.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "ReferencedImageSequence\r\n");
                strBldr.Append(m_ReferencedImageSequence.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "DerivationDescription\r\n");
                strBldr.Append(m_DerivationDescription.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "DerivationCodeSequence\r\n");
                strBldr.Append(m_DerivationCodeSequence.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "SourceImageSequence\r\n");
                strBldr.Append(m_SourceImageSequence.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "ReferencedInstanceSequence\r\n");
                strBldr.Append(m_ReferencedInstanceSequence.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "ImagesInAcquisition\r\n");
                strBldr.Append(m_ImagesInAcquisition.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "ImageComments\r\n");
                strBldr.Append(m_ImageComments.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "QualityControlImage\r\n");
                strBldr.Append(m_QualityControlImage.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "BurnedInAnnotation\r\n");
                strBldr.Append(m_BurnedInAnnotation.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "LossyImageCompression\r\n");
                strBldr.Append(m_LossyImageCompression.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "LossyImageCompressionRatio\r\n");
                strBldr.Append(m_LossyImageCompressionRatio.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "LossyImageCompressionMethod\r\n");
                strBldr.Append(m_LossyImageCompressionMethod.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "PresentationLUTShape\r\n");
                strBldr.Append(m_PresentationLUTShape.Dump(margin + "  "));
                strBldr.Append(margin + "  " + "IrradiationEventUID\r\n");
                strBldr.Append(m_IrradiationEventUID.Dump(margin + "  "));
                return strBldr.ToString();
            }
            catch (Exception ex)
            {
                // The exception is logged only when the subsystem's level includes Dump. At any
                // other level the failure is swallowed without a trace.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Dump))
                {
                    LogMsg.Error(LogInfo.Subsystem, ex);
                }
            }
            // This placeholder is returned only after an exception, and whatever was built before
            // the failure is discarded.
            return "*** Dump Error ***";
        }
    }
}
