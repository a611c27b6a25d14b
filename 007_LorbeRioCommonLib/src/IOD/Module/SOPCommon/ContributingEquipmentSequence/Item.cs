/*
 * Holds one item of a nested DICOM sequence: a nested code-sequence collection plus thirteen
 * single-value data elements, each created with its DICOM tag and a Mandatory setting. Read walks
 * a parsed sequence item group by group, dispatches on group number and then element number, and
 * stores matching elements into the fields. Write adds a fresh item to an output SQ and fills it
 * through DoWrite, which emits each field according to its Mandatory setting and value count.
 * CopyTo, Validate and the per-field Set_/GetFirst_ accessors all work on the same field set,
 * which Create must build before any of them run.
 */
using System;
using System.Linq;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence
{
    /// <summary>
    /// Derives from ItemBase, which supplies the SetDataElement helper that the group readers call
    /// with a field passed by reference.
    /// </summary>
    public class Item : ItemBase
    {
        /// <summary>
        /// Create must run here because every accessor, Read, Write, CopyTo and Validate
        /// dereference the fields without any null check.
        /// </summary>
        public Item()
        {
            Create();
        }

        /// <summary>
        /// Nested collection for tag (0040,A170); it is read from an SQ element and written through
        /// its own Write rather than through Sequence.Add like the other fields.
        /// </summary>
        Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;
        public Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence
        {
            get { return m_PurposeOfReferenceCodeSequence; }
        }
        /// <summary>
        /// Returns the first nested item, appending one only when the collection is empty; with
        /// Count 0 it appends and returns the new item, with Count 3 it returns item 0 and appends
        /// nothing, so repeated calls never create a second item.
        /// </summary>
        public Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
        {
            // Without this guard, indexing [0] on an empty collection would have nothing to
            // return.
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
            {
                m_PurposeOfReferenceCodeSequence.Append();
            }

            return m_PurposeOfReferenceCodeSequence[0];
        }

        /// <summary>
        /// Strict variant for callers that require the item to exist: an empty collection raises
        /// ApplicationException instead of creating an item.
        /// </summary>
        public Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
        {
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
            {
                throw (new System.ApplicationException("PurposeOfReferenceCodeSequence is empty"));
            }

            return m_PurposeOfReferenceCodeSequence[0];
        }

        /// <summary>
        /// Lenient variant: only the count is checked, so an empty collection yields defaultValue
        /// and a non-empty one always yields item 0, even when defaultValue is null.
        /// </summary>
        public Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence.Item
            GetFirst_PurposeOfReferenceCodeSequence(
            Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence.Item defaultValue)
        {
            if (m_PurposeOfReferenceCodeSequence.Count == 0)
            {
                return (defaultValue);
            }

            return m_PurposeOfReferenceCodeSequence[0];
        }

        /// <summary>
        /// Manufacturer element (0008,0070); Create marks it Req, unlike every other value field
        /// here, which Create marks Optional.
        /// </summary>
        LO m_Manufacturer;
        public LO Manufacturer
        {
            get { return m_Manufacturer; }
        }

        /// <summary>
        /// Empty, then Count = 1, then index 0 set, so the setter replaces the element's values
        /// with the single given value instead of appending to what was there.
        /// </summary>
        public void Set_Manufacturer(string value)
        {
            m_Manufacturer.Empty();
            m_Manufacturer.Count = 1;
            m_Manufacturer[0] = value;
        }

        /// <summary>
        /// Returns value 0 when at least one value exists; only Count is tested, so a stored null
        /// or empty string is returned as is rather than replaced by defaultValue.
        /// </summary>
        public string GetFirst_Manufacturer(string defaultValue)
        {
            if (m_Manufacturer.Count == 0)
            {
                return (defaultValue);
            }

            return m_Manufacturer[0];
        }

        /// <summary>
        /// Throws ApplicationException when no value has been set or read, which callers must
        /// expect for any element Read did not find in the input.
        /// </summary>
        public string GetFirst_Manufacturer()
        {
            if (m_Manufacturer.Count == 0)
            {
                throw (new System.ApplicationException("Manufacturer is empty"));
            }

            return m_Manufacturer[0];
        }

        /// <summary>
        /// Institution Name (0008,0080), Optional; its accessors follow the same Empty/Count/index
        /// pattern as Manufacturer.
        /// </summary>
        LO m_InstitutionName;
        public LO InstitutionName
        {
            get { return m_InstitutionName; }
        }

        public void Set_InstitutionName(string value)
        {
            m_InstitutionName.Empty();
            m_InstitutionName.Count = 1;
            m_InstitutionName[0] = value;
        }

        public string GetFirst_InstitutionName(string defaultValue)
        {
            if (m_InstitutionName.Count == 0)
            {
                return (defaultValue);
            }

            return m_InstitutionName[0];
        }

        public string GetFirst_InstitutionName()
        {
            if (m_InstitutionName.Count == 0)
            {
                throw (new System.ApplicationException("InstitutionName is empty"));
            }

            return m_InstitutionName[0];
        }

        /// <summary>
        /// Institution Address (0008,0081), created as an ST element; its setter and getters still
        /// take and return plain strings.
        /// </summary>
        ST m_InstitutionAddress;
        public ST InstitutionAddress
        {
            get { return m_InstitutionAddress; }
        }

        public void Set_InstitutionAddress(string value)
        {
            m_InstitutionAddress.Empty();
            m_InstitutionAddress.Count = 1;
            m_InstitutionAddress[0] = value;
        }

        public string GetFirst_InstitutionAddress(string defaultValue)
        {
            if (m_InstitutionAddress.Count == 0)
            {
                return (defaultValue);
            }

            return m_InstitutionAddress[0];
        }

        public string GetFirst_InstitutionAddress()
        {
            if (m_InstitutionAddress.Count == 0)
            {
                throw (new System.ApplicationException("InstitutionAddress is empty"));
            }

            return m_InstitutionAddress[0];
        }

        /// <summary>
        /// Station Name (0008,1010), created as an SH element and filled by ReadGroup0008.
        /// </summary>
        SH m_StationName;
        public SH StationName
        {
            get { return m_StationName; }
        }

        public void Set_StationName(string value)
        {
            m_StationName.Empty();
            m_StationName.Count = 1;
            m_StationName[0] = value;
        }

        public string GetFirst_StationName(string defaultValue)
        {
            if (m_StationName.Count == 0)
            {
                return (defaultValue);
            }

            return m_StationName[0];
        }

        public string GetFirst_StationName()
        {
            if (m_StationName.Count == 0)
            {
                throw (new System.ApplicationException("StationName is empty"));
            }

            return m_StationName[0];
        }

        /// <summary>
        /// Institutional Department Name (0008,1040), Optional, read from group 0x0008 like the
        /// fields above it.
        /// </summary>
        LO m_InstitutionalDepartmentName;
        public LO InstitutionalDepartmentName
        {
            get { return m_InstitutionalDepartmentName; }
        }

        public void Set_InstitutionalDepartmentName(string value)
        {
            m_InstitutionalDepartmentName.Empty();
            m_InstitutionalDepartmentName.Count = 1;
            m_InstitutionalDepartmentName[0] = value;
        }

        public string GetFirst_InstitutionalDepartmentName(string defaultValue)
        {
            if (m_InstitutionalDepartmentName.Count == 0)
            {
                return (defaultValue);
            }

            return m_InstitutionalDepartmentName[0];
        }

        public string GetFirst_InstitutionalDepartmentName()
        {
            if (m_InstitutionalDepartmentName.Count == 0)
            {
                throw (new System.ApplicationException("InstitutionalDepartmentName is empty"));
            }

            return m_InstitutionalDepartmentName[0];
        }

        /// <summary>
        /// Model name element, created in Create with DicomTag.ManufacturerModelName and read from
        /// (0008,1090).
        /// </summary>
        LO m_ManufacturersModelName;
        public LO ManufacturersModelName
        {
            get { return m_ManufacturersModelName; }
        }

        public void Set_ManufacturersModelName(string value)
        {
            m_ManufacturersModelName.Empty();
            m_ManufacturersModelName.Count = 1;
            m_ManufacturersModelName[0] = value;
        }

        public string GetFirst_ManufacturersModelName(string defaultValue)
        {
            if (m_ManufacturersModelName.Count == 0)
            {
                return (defaultValue);
            }

            return m_ManufacturersModelName[0];
        }

        public string GetFirst_ManufacturersModelName()
        {
            if (m_ManufacturersModelName.Count == 0)
            {
                throw (new System.ApplicationException("ManufacturersModelName is empty"));
            }

            return m_ManufacturersModelName[0];
        }

        /// <summary>
        /// Device Serial Number (0018,1000); this and the fields after it are read from group
        /// 0x0018 by ReadGroup0018.
        /// </summary>
        LO m_DeviceSerialNumber;
        public LO DeviceSerialNumber
        {
            get { return m_DeviceSerialNumber; }
        }

        public void Set_DeviceSerialNumber(string value)
        {
            m_DeviceSerialNumber.Empty();
            m_DeviceSerialNumber.Count = 1;
            m_DeviceSerialNumber[0] = value;
        }

        public string GetFirst_DeviceSerialNumber(string defaultValue)
        {
            if (m_DeviceSerialNumber.Count == 0)
            {
                return (defaultValue);
            }

            return m_DeviceSerialNumber[0];
        }

        public string GetFirst_DeviceSerialNumber()
        {
            if (m_DeviceSerialNumber.Count == 0)
            {
                throw (new System.ApplicationException("DeviceSerialNumber is empty"));
            }

            return m_DeviceSerialNumber[0];
        }

        /// <summary>
        /// Software Versions (0018,1020); the setter keeps exactly one value, so storing several
        /// values needs the LO element returned by the property.
        /// </summary>
        LO m_SoftwareVersions;
        public LO SoftwareVersions
        {
            get { return m_SoftwareVersions; }
        }

        public void Set_SoftwareVersions(string value)
        {
            m_SoftwareVersions.Empty();
            m_SoftwareVersions.Count = 1;
            m_SoftwareVersions[0] = value;
        }

        public string GetFirst_SoftwareVersions(string defaultValue)
        {
            if (m_SoftwareVersions.Count == 0)
            {
                return (defaultValue);
            }

            return m_SoftwareVersions[0];
        }

        public string GetFirst_SoftwareVersions()
        {
            if (m_SoftwareVersions.Count == 0)
            {
                throw (new System.ApplicationException("SoftwareVersions is empty"));
            }

            return m_SoftwareVersions[0];
        }

        /// <summary>
        /// Spatial Resolution (0018,1050), created as a DS element but set and returned as a
        /// string, so these accessors do no numeric parsing.
        /// </summary>
        DS m_SpatialResolution;
        public DS SpatialResolution
        {
            get { return m_SpatialResolution; }
        }

        public void Set_SpatialResolution(string value)
        {
            m_SpatialResolution.Empty();
            m_SpatialResolution.Count = 1;
            m_SpatialResolution[0] = value;
        }

        public string GetFirst_SpatialResolution(string defaultValue)
        {
            if (m_SpatialResolution.Count == 0)
            {
                return (defaultValue);
            }

            return m_SpatialResolution[0];
        }

        public string GetFirst_SpatialResolution()
        {
            if (m_SpatialResolution.Count == 0)
            {
                throw (new System.ApplicationException("SpatialResolution is empty"));
            }

            return m_SpatialResolution[0];
        }

        /// <summary>
        /// Date of Last Calibration (0018,1200); unlike the string fields, its accessors exchange
        /// DicomDateTime values.
        /// </summary>
        DA m_DateOfLastCalibration;
        public DA DateOfLastCalibration
        {
            get { return m_DateOfLastCalibration; }
        }

        /// <summary>
        /// Same replace-with-one-value pattern as the string setters, storing a DicomDateTime at
        /// index 0.
        /// </summary>
        public void Set_DateOfLastCalibration(DicomDateTime value)
        {
            m_DateOfLastCalibration.Empty();
            m_DateOfLastCalibration.Count = 1;
            m_DateOfLastCalibration[0] = value;
        }

        /// <summary>
        /// Returns defaultValue when Count is 0; otherwise the stored DicomDateTime at index 0.
        /// </summary>
        public DicomDateTime GetFirst_DateOfLastCalibration(DicomDateTime defaultValue)
        {
            if (m_DateOfLastCalibration.Count == 0)
            {
                return (defaultValue);
            }

            return m_DateOfLastCalibration[0];
        }

        public DicomDateTime GetFirst_DateOfLastCalibration()
        {
            if (m_DateOfLastCalibration.Count == 0)
            {
                throw (new System.ApplicationException("DateOfLastCalibration is empty"));
            }

            return m_DateOfLastCalibration[0];
        }

        /// <summary>
        /// Time of Last Calibration (0018,1201), a TM element that uses the same DicomDateTime type
        /// as the date field.
        /// </summary>
        TM m_TimeOfLastCalibration;
        public TM TimeOfLastCalibration
        {
            get { return m_TimeOfLastCalibration; }
        }

        /// <summary>
        /// Replaces any existing values with the one DicomDateTime given, exactly as
        /// Set_DateOfLastCalibration does.
        /// </summary>
        public void Set_TimeOfLastCalibration(DicomDateTime value)
        {
            m_TimeOfLastCalibration.Empty();
            m_TimeOfLastCalibration.Count = 1;
            m_TimeOfLastCalibration[0] = value;
        }

        public DicomDateTime GetFirst_TimeOfLastCalibration(DicomDateTime defaultValue)
        {
            if (m_TimeOfLastCalibration.Count == 0)
            {
                return (defaultValue);
            }

            return m_TimeOfLastCalibration[0];
        }

        public DicomDateTime GetFirst_TimeOfLastCalibration()
        {
            if (m_TimeOfLastCalibration.Count == 0)
            {
                throw (new System.ApplicationException("TimeOfLastCalibration is empty"));
            }

            return m_TimeOfLastCalibration[0];
        }

        /// <summary>
        /// Contribution DateTime (0018,A002), a DT element whose accessors also exchange
        /// DicomDateTime values.
        /// </summary>
        DT m_ContributionDateTime;
        public DT ContributionDateTime
        {
            get { return m_ContributionDateTime; }
        }

        public void Set_ContributionDateTime(DicomDateTime value)
        {
            m_ContributionDateTime.Empty();
            m_ContributionDateTime.Count = 1;
            m_ContributionDateTime[0] = value;
        }

        public DicomDateTime GetFirst_ContributionDateTime(DicomDateTime defaultValue)
        {
            if (m_ContributionDateTime.Count == 0)
            {
                return (defaultValue);
            }

            return m_ContributionDateTime[0];
        }

        public DicomDateTime GetFirst_ContributionDateTime()
        {
            if (m_ContributionDateTime.Count == 0)
            {
                throw (new System.ApplicationException("ContributionDateTime is empty"));
            }

            return m_ContributionDateTime[0];
        }

        /// <summary>
        /// Contribution Description (0018,A003), an ST element, the last field that Create, CopyTo,
        /// DoWrite and Validate handle.
        /// </summary>
        ST m_ContributionDescription;
        public ST ContributionDescription
        {
            get { return m_ContributionDescription; }
        }

        public void Set_ContributionDescription(string value)
        {
            m_ContributionDescription.Empty();
            m_ContributionDescription.Count = 1;
            m_ContributionDescription[0] = value;
        }

        public string GetFirst_ContributionDescription(string defaultValue)
        {
            if (m_ContributionDescription.Count == 0)
            {
                return (defaultValue);
            }

            return m_ContributionDescription[0];
        }

        public string GetFirst_ContributionDescription()
        {
            if (m_ContributionDescription.Count == 0)
            {
                throw (new System.ApplicationException("ContributionDescription is empty"));
            }

            return m_ContributionDescription[0];
        }

        /// <summary>
        /// Builds every field with its tag and Mandatory setting; DoWrite reads these settings to
        /// decide what to emit.
        /// </summary>
        private void Create()
        {
            // No Mandatory value is assigned to the collection here, so DoWrite relies on whatever
            // setting the collection already carries.
            m_PurposeOfReferenceCodeSequence = new Common.Lib.IOD.Module.SOPCommon.ContributingEquipmentSequence.PurposeOfReferenceCodeSequence.Collection();

            m_Manufacturer = new LO(DicomTag.Manufacturer);

            // Req is the only non-Optional setting in this method, and it applies to Manufacturer
            // alone.
            m_Manufacturer.Mandatory = Mandatories.Req;

            m_InstitutionName = new LO(DicomTag.InstitutionName);

            // Every value field after Manufacturer gets Mandatories.Optional, so DoWrite writes it
            // only when it holds at least one value.
            m_InstitutionName.Mandatory = Mandatories.Optional;

            m_InstitutionAddress = new ST(DicomTag.InstitutionAddress);

            m_InstitutionAddress.Mandatory = Mandatories.Optional;

            m_StationName = new SH(DicomTag.StationName);

            m_StationName.Mandatory = Mandatories.Optional;

            m_InstitutionalDepartmentName = new LO(DicomTag.InstitutionalDepartmentName);

            m_InstitutionalDepartmentName.Mandatory = Mandatories.Optional;

            m_ManufacturersModelName = new LO(DicomTag.ManufacturerModelName);

            m_ManufacturersModelName.Mandatory = Mandatories.Optional;

            m_DeviceSerialNumber = new LO(DicomTag.DeviceSerialNumber);

            m_DeviceSerialNumber.Mandatory = Mandatories.Optional;

            m_SoftwareVersions = new LO(DicomTag.SoftwareVersions);

            m_SoftwareVersions.Mandatory = Mandatories.Optional;

            m_SpatialResolution = new DS(DicomTag.SpatialResolution);

            m_SpatialResolution.Mandatory = Mandatories.Optional;

            m_DateOfLastCalibration = new DA(DicomTag.DateOfLastCalibration);

            m_DateOfLastCalibration.Mandatory = Mandatories.Optional;

            m_TimeOfLastCalibration = new TM(DicomTag.TimeOfLastCalibration);

            m_TimeOfLastCalibration.Mandatory = Mandatories.Optional;

            m_ContributionDateTime = new DT(DicomTag.ContributionDateTime);

            m_ContributionDateTime.Mandatory = Mandatories.Optional;

            m_ContributionDescription = new ST(DicomTag.ContributionDescription);

            m_ContributionDescription.Mandatory = Mandatories.Optional;

        }
        /// <summary>
        /// Appends one new item to the given SQ and fills it, so each call adds another item rather
        /// than overwriting an earlier one.
        /// </summary>
        public void Write(DataElement.SQ outputSq)
        {
            DataElement.Sequence seqItem;

            // AddItem must come first because DoWrite writes into the Sequence item it returns.
            seqItem = outputSq.AddItem();

            DoWrite(seqItem);
        }

        public string Dump(string margin)
        {
            return ("Unimplemented");
        }

        /// <summary>
        /// Assigns to the target each field's Copy() result, cast back to its element type,
        /// replacing whatever elements the target held; the target is returned so calls can be
        /// chained.
        /// </summary>
        public Item CopyTo(Item to)
        {
            // The nested collection goes through its own Copy, which already returns the
            // collection type and needs no cast.
            to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();

            to.m_Manufacturer = (LO)m_Manufacturer.Copy();

            to.m_InstitutionName = (LO)m_InstitutionName.Copy();

            to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();

            to.m_StationName = (SH)m_StationName.Copy();

            to.m_InstitutionalDepartmentName = (LO)m_InstitutionalDepartmentName.Copy();

            to.m_ManufacturersModelName = (LO)m_ManufacturersModelName.Copy();

            to.m_DeviceSerialNumber = (LO)m_DeviceSerialNumber.Copy();

            to.m_SoftwareVersions = (LO)m_SoftwareVersions.Copy();

            to.m_SpatialResolution = (DS)m_SpatialResolution.Copy();

            to.m_DateOfLastCalibration = (DA)m_DateOfLastCalibration.Copy();

            to.m_TimeOfLastCalibration = (TM)m_TimeOfLastCalibration.Copy();

            to.m_ContributionDateTime = (DT)m_ContributionDateTime.Copy();

            to.m_ContributionDescription = (ST)m_ContributionDescription.Copy();

            return (to);
        }
        /// <summary>
        /// A new Item runs Create first, and CopyTo then overwrites every field that Create
        /// allocated.
        /// </summary>
        public object Copy()
        {
            return (CopyTo(new Item()));
        }

        /// <summary>
        /// Emits the fields in a fixed order: the nested collection first, then the group 0x0008
        /// elements, then the group 0x0018 elements.
        /// </summary>
        public void DoWrite(DataElement.Sequence outputMsg)
        {
            // Each field passes two gates: DontSend always skips it, and otherwise it is written
            // only if it is ReqEmpty or has at least one value; for example, Optional with Count 0
            // is skipped, Optional with Count 1 is written, and ReqEmpty with Count 0 is written
            // empty.
            if (m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if (m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PurposeOfReferenceCodeSequence.Count > 0)
                {
                    m_PurposeOfReferenceCodeSequence.Write(outputMsg);
                }
            }
            // Manufacturer is Req, not ReqEmpty, so with Count 0 the inner test fails and it is
            // skipped here even though it is marked Req.
            if (m_Manufacturer.Mandatory != Mandatories.DontSend)
            {
                if (m_Manufacturer.Mandatory == Mandatories.ReqEmpty || m_Manufacturer.Count > 0)
                {
                    outputMsg.Add(m_Manufacturer, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_InstitutionName.Mandatory != Mandatories.DontSend)
            {
                if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
                {
                    outputMsg.Add(m_InstitutionName, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_InstitutionAddress.Mandatory != Mandatories.DontSend)
            {
                if (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
                {
                    outputMsg.Add(m_InstitutionAddress, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_StationName.Mandatory != Mandatories.DontSend)
            {
                if (m_StationName.Mandatory == Mandatories.ReqEmpty || m_StationName.Count > 0)
                {
                    outputMsg.Add(m_StationName, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_InstitutionalDepartmentName.Mandatory != Mandatories.DontSend)
            {
                if (m_InstitutionalDepartmentName.Mandatory == Mandatories.ReqEmpty || m_InstitutionalDepartmentName.Count > 0)
                {
                    outputMsg.Add(m_InstitutionalDepartmentName, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ManufacturersModelName.Mandatory != Mandatories.DontSend)
            {
                if (m_ManufacturersModelName.Mandatory == Mandatories.ReqEmpty || m_ManufacturersModelName.Count > 0)
                {
                    outputMsg.Add(m_ManufacturersModelName, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_DeviceSerialNumber.Mandatory != Mandatories.DontSend)
            {
                if (m_DeviceSerialNumber.Mandatory == Mandatories.ReqEmpty || m_DeviceSerialNumber.Count > 0)
                {
                    outputMsg.Add(m_DeviceSerialNumber, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_SoftwareVersions.Mandatory != Mandatories.DontSend)
            {
                if (m_SoftwareVersions.Mandatory == Mandatories.ReqEmpty || m_SoftwareVersions.Count > 0)
                {
                    outputMsg.Add(m_SoftwareVersions, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_SpatialResolution.Mandatory != Mandatories.DontSend)
            {
                if (m_SpatialResolution.Mandatory == Mandatories.ReqEmpty || m_SpatialResolution.Count > 0)
                {
                    outputMsg.Add(m_SpatialResolution, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_DateOfLastCalibration.Mandatory != Mandatories.DontSend)
            {
                if (m_DateOfLastCalibration.Mandatory == Mandatories.ReqEmpty || m_DateOfLastCalibration.Count > 0)
                {
                    outputMsg.Add(m_DateOfLastCalibration, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_TimeOfLastCalibration.Mandatory != Mandatories.DontSend)
            {
                if (m_TimeOfLastCalibration.Mandatory == Mandatories.ReqEmpty || m_TimeOfLastCalibration.Count > 0)
                {
                    outputMsg.Add(m_TimeOfLastCalibration, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContributionDateTime.Mandatory != Mandatories.DontSend)
            {
                if (m_ContributionDateTime.Mandatory == Mandatories.ReqEmpty || m_ContributionDateTime.Count > 0)
                {
                    outputMsg.Add(m_ContributionDateTime, DataElement.Sequence.DupFlag.Replace);
                }
            }
            if (m_ContributionDescription.Mandatory != Mandatories.DontSend)
            {
                if (m_ContributionDescription.Mandatory == Mandatories.ReqEmpty || m_ContributionDescription.Count > 0)
                {
                    outputMsg.Add(m_ContributionDescription, DataElement.Sequence.DupFlag.Replace);
                }
            }
        }
        /// <summary>
        /// Scans group 0x0040 and acts only on element 0xA170, ignoring every other element in the
        /// group.
        /// </summary>
        private void ReadGroup0040(DataElement.Group group)
        {
            foreach (DataElement.DataElementBase g in group)
            {
                ushort element = g.Tag.Element;
                switch (element)
                {
                    case 0xA170://ANNOTATION_0040_A170:
                        // An element with this tag that is not an SQ is silently skipped, leaving
                        // the collection unchanged.
                        if (g is DataElement.SQ)
                        {
                            m_PurposeOfReferenceCodeSequence.Read((DataElement.SQ)g);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Maps group 0x0008 element numbers to fields; each case gives SetDataElement the field by
        /// reference and the single type that element may have.
        /// </summary>
        private void ReadGroup0008(DataElement.Group group)
        {
            foreach (DataElement.DataElementBase g in group)
            {
                ushort element = g.Tag.Element;

                switch (element)
                {
                    case 0x0070://ManufacturerGroup_Manufacturer:
                        // Passing the field with ref lets SetDataElement assign a new element to
                        // it, so the field may refer to a different object after Read.
                        SetDataElement(ref m_Manufacturer, g, new Type[] { typeof(LO) });
                        break;
                    case 0x0080://ManufacturerGroup_InstitutionName:
                        SetDataElement(ref m_InstitutionName, g, new Type[] { typeof(LO) });
                        break;
                    case 0x0081://ManufacturerGroup_InstitutionAddress:
                        SetDataElement(ref m_InstitutionAddress, g, new Type[] { typeof(ST) });
                        break;
                    case 0x1010://ManufacturerGroup_StationName:
                        SetDataElement(ref m_StationName, g, new Type[] { typeof(SH) });
                        break;
                    case 0x1040://ManufacturerGroup_InstitutionalDepartmentName:
                        SetDataElement(ref m_InstitutionalDepartmentName, g, new Type[] { typeof(LO) });
                        break;
                    case 0x1090://ManufacturerGroup_ManufacturersModelName:
                        SetDataElement(ref m_ManufacturersModelName, g, new Type[] { typeof(LO) });
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Maps group 0x0018 element numbers to the remaining seven fields, following the same
        /// pattern as ReadGroup0008.
        /// </summary>
        private void ReadGroup0018(DataElement.Group group)
        {
            foreach (DataElement.DataElementBase g in group)
            {
                ushort element = g.Tag.Element;
                switch (element)
                {
                    case 0x1000://ManufacturerGroup_DeviceSerialNumber:
                        SetDataElement(ref m_DeviceSerialNumber, g, new Type[] { typeof(LO) });
                        break;
                    case 0x1020://ManufacturerGroup_SoftwareVersions:
                        SetDataElement(ref m_SoftwareVersions, g, new Type[] { typeof(LO) });
                        break;
                    case 0x1050://ManufacturerGroup_SpatialResolution:
                        SetDataElement(ref m_SpatialResolution, g, new Type[] { typeof(DS) });
                        break;
                    case 0x1200://ManufacturerGroup_DateOfLastCalibration:
                        SetDataElement(ref m_DateOfLastCalibration, g, new Type[] { typeof(DA) });
                        break;
                    case 0x1201://ManufacturerGroup_TimeOfLastCalibration:
                        SetDataElement(ref m_TimeOfLastCalibration, g, new Type[] { typeof(TM) });
                        break;
                    // Hex case makes no difference: 0xa002 and 0xa003 are the same values as the
                    // A002 and A003 element numbers.
                    case 0xa002://ManufacturerGroup_ContributionDateTime:
                        SetDataElement(ref m_ContributionDateTime, g, new Type[] { typeof(DT) });
                        break;
                    case 0xa003://ManufacturerGroup_ContributionDescription:
                        SetDataElement(ref m_ContributionDescription, g, new Type[] { typeof(ST) });
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Dispatches each group of the input item by group number, so elements are assigned in the
        /// order their groups appear in the input.
        /// </summary>
        public void Read(DataElement.Sequence inputMsg)
        {
            // Fields are not reset before reading, so any element missing from the input keeps its
            // earlier value, such as one set through a Set_ method.
            foreach (DataElement.Group group in inputMsg)
            {
                ushort grp = group.GroupNumber;
                switch (grp)
                {
                    case 0x0040://Group00040: // ANNOTATION
                        ReadGroup0040(group);
                        break;
                    case 0x0008://Group00008: // MANUFACTURER
                        ReadGroup0008(group);
                        break;
                    case 0x0018://Group00018: // MANUFACTURER
                        ReadGroup0018(group);
                        break;
                    // Groups other than 0x0040, 0x0008 and 0x0018 are ignored entirely, not kept,
                    // so CopyTo and DoWrite never see them.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Validates the nested collection with its own Validate, then calls ValidateCount on each
        /// value field in the same order they are declared.
        /// </summary>
        public void Validate()
        {
            m_PurposeOfReferenceCodeSequence.Validate();

            m_Manufacturer.ValidateCount();

            m_InstitutionName.ValidateCount();

            m_InstitutionAddress.ValidateCount();

            m_StationName.ValidateCount();

            m_InstitutionalDepartmentName.ValidateCount();

            m_ManufacturersModelName.ValidateCount();

            m_DeviceSerialNumber.ValidateCount();

            m_SoftwareVersions.ValidateCount();

            m_SpatialResolution.ValidateCount();

            m_DateOfLastCalibration.ValidateCount();

            m_TimeOfLastCalibration.ValidateCount();

            m_ContributionDateTime.ValidateCount();

            m_ContributionDescription.ValidateCount();

        }
    }
}
