/*
 * Describes a DICOM C-FIND source for PHI: the device configuration, the calling AE title, the SOP
 * class used for the find and the default set of attributes to request. The DeviceConfiguration
 * setter accepts only DICOM device settings, and the SOP class and the default request set are
 * both virtual so subclasses can change them.
 */
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Sockets;
using LorbeRio.Common.SCU;
using Reviewer.Configuration.Application;
using System;
namespace Reviewer.Query
{
    /// <summary>
    /// Performs a DICOM C-FIND against a configured DICOM host for PHI.
    /// </summary>
    public partial class CFindUser : IPhiQuery, IDeviceConfiguration
    {
        #region DeviceConfiguration Methods

        #region IDeviceConfiguration Members

        public DeviceConfiguration DeviceConfiguration
        {
            get
            {
                return DicomDeviceConfiguration;
            }
            set
            {
                // Only a DicomDeviceConfiguration or a subclass is accepted; any other type throws
                // ArgumentException naming both types and leaves the current value unchanged.
                if (!(value is DicomDeviceConfiguration))
                    throw new ArgumentException(string.Format("Unexpected type: {0}, {1} expected.", value.GetType().Name, typeof(DicomDeviceConfiguration).Name));

                DicomDeviceConfiguration = value as DicomDeviceConfiguration;
            }
        }

        #endregion

        /// <summary>
        /// A specific device configuration.
        /// </summary>
        public DicomDeviceConfiguration DicomDeviceConfiguration { get; set; }
        /// <summary>
        /// The calling AE Title for the query request.
        /// </summary>
        public string CallingAeTitle { get; set; }

        /// <summary>
        /// SOP Class to use for query.
        /// </summary>
        protected virtual string FindSopClass
        {
            // This is the DICOM Study Root Query/Retrieve Information Model FIND SOP Class UID;
            // overriding it selects another information model.
            get { return "1.2.840.10008.5.1.4.1.2.2.1"; }
        }
        #endregion

        #region IPhiQuery Members

        /// <summary>
        /// Returns empty elements that ask the peer for study-level attributes, including
        /// StudyInstanceUID, plus the patient's identity, birth date and sex. A new Sequence is
        /// built on each call, so callers may modify it.
        /// </summary>
        public virtual Sequence GetDefaultRequestValues()
        {
            Sequence results = new Sequence();

            results.Add(new LO(DicomTag.PatientID));
            results.Add(new DA(DicomTag.StudyDate));
            results.Add(new SH(DicomTag.AccessionNumber));
            results.Add(new TM(DicomTag.StudyTime));
            results.Add(new SH(DicomTag.StudyID));
            results.Add(new UI(DicomTag.StudyInstanceUID));
            results.Add(new PN(DicomTag.ReferringPhysicianName));
            results.Add(new LO(DicomTag.StudyDescription));
            results.Add(new PN(DicomTag.NameOfPhysiciansReadingStudy));
            results.Add(new DA(DicomTag.PatientBirthDate));
            results.Add(new CS(DicomTag.PatientSex));
            results.Add(new PN(DicomTag.PatientName));

            return results;
        }


        #endregion
    }
}
