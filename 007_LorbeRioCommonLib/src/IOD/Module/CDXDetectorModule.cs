/*
 * Holds the detector-related DICOM data elements of group 0x0018, 30 in all, and moves them
 * between this object and a Sequence. The constructor runs Create, which builds every element with
 * its tag and a Mandatory setting. Read hands the base class the sequence first, then routes group
 * 0x0018 elements into the matching fields by element number. DoWrite adds elements to an output
 * sequence according to their Mandatory setting and value count. CopyTo and Copy duplicate the
 * module element by element, Dump renders it as indented text, and the Set_ and GetFirst_ helpers
 * handle single values.
 */
using System;
using System.Linq;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	///  CDXDetector Module
	/// </summary>
	public class CDXDetectorModule : IODModuleBase
	{
		/// <summary>
		/// Each field is assigned once in Create. ReadGroup0018 may put another instance in a field
		/// through its ref argument, and CopyTo replaces the fields of a target module. Every
		/// accessor works on whatever instance the field holds at that moment. This one is tag
		/// (0018,7004), a CS element. Create marks it ReqEmpty, and no other field gets that
		/// setting, so DoWrite emits it even when it holds no value.
		/// </summary>
		private CS m_DetectorType;
		/// <summary>
		/// Tag (0018,7005), CS, Optional in Create, so DoWrite sends it only after a Set_ call or a
		/// Read has given it a value.
		/// </summary>
		private CS m_DetectorConfiguration;
		/// <summary>
		/// Tag (0018,7006), LT, Optional; read through case 0x7006 and written only when it is
		/// non-empty.
		/// </summary>
		private LT m_DetectorDescription;
		/// <summary>
		/// Tag (0018,7008), also LT, Optional; kept separate from the description element, so
		/// setting one leaves the other untouched.
		/// </summary>
		private LT m_DetectorMode;
		/// <summary>
		/// Tag (0018,700A), SH, Optional.
		/// </summary>
		private SH m_DetectorID;
		/// <summary>
		/// Tag (0018,700C), DA; unlike the string-based fields, its accessors take and return
		/// DicomDateTime values.
		/// </summary>
		private DA m_DateOfLastDetectorCalibration;
		/// <summary>
		/// Tag (0018,700E), TM; also uses DicomDateTime, but it is a separate element from the date
		/// above, so each is read, written and copied on its own.
		/// </summary>
		private TM m_TimeOfLastDetectorCalibration;
		/// <summary>
		/// Tag (0018,7010), IS; the setter takes a string, and this class does no integer parsing
		/// or range check on it.
		/// </summary>
		private IS m_ExposuresOnDetectorSinceLastCalibration;
		/// <summary>
		/// Tag (0018,7011), IS, Optional; handled exactly like the since-last-calibration count,
		/// with its own case 0x7011 in ReadGroup0018.
		/// </summary>
		private IS m_ExposuresOnDetectorSinceManufactured;
		/// <summary>
		/// Tag (0018,7012), DS; decimal content travels as a string through the Set_ and GetFirst_
		/// helpers.
		/// </summary>
		private DS m_DetectorTimeSinceLastExposure;
		/// <summary>
		/// Tag (0018,701A), DS, Optional.
		/// </summary>
		private DS m_DetectorBinning;
		/// <summary>
		/// Tag (0018,702A), LO, Optional.
		/// </summary>
		private LO m_DetectorManufacturerName;
		/// <summary>
		/// Tag (0018,702B), LO, Optional; its element number follows the manufacturer name's
		/// 0x702A.
		/// </summary>
		private LO m_DetectorManufacturersModelName;
		/// <summary>
		/// Tag (0018,7000), CS; it has the lowest 0x70xx number here even though it is declared
		/// mid-list, and declaration order has no effect on which case matches in ReadGroup0018.
		/// </summary>
		private CS m_DetectorConditionsNominalFlag;
		/// <summary>
		/// Tag (0018,7001), DS, Optional.
		/// </summary>
		private DS m_DetectorTemperature;
		/// <summary>
		/// Tag (0018,6000), DS; the only element of this module numbered in the 0x6000 range.
		/// </summary>
		private DS m_Sensitivity;
		/// <summary>
		/// Tag (0018,7020), DS, Optional.
		/// </summary>
		private DS m_DetectorElementPhysicalSize;
		/// <summary>
		/// Tag (0018,7022), DS, Optional.
		/// </summary>
		private DS m_DetectorElementSpacing;
		/// <summary>
		/// Tag (0018,7024), CS, Optional.
		/// </summary>
		private CS m_DetectorActiveShape;
		/// <summary>
		/// Tag (0018,7026), DS, Optional; its Set_ helper can store only one value.
		/// </summary>
		private DS m_DetectorActiveDimensions;
		/// <summary>
		/// Tag (0018,7028), DS, Optional.
		/// </summary>
		private DS m_DetectorActiveOrigin;
		/// <summary>
		/// Tag (0018,7016), DS; numerically it falls between 0x7012 and 0x701A, though Create,
		/// ReadGroup0018 and DoWrite all handle it after 0x7028.
		/// </summary>
		private DS m_DetectorActivationOffsetFromExposure;
		/// <summary>
		/// Tag (0018,1147), CS; one of the few fields outside the 0x70xx block.
		/// </summary>
		private CS m_FieldOfViewShape;
		/// <summary>
		/// Tag (0018,1149), IS; the only field-of-view element of integer-string type, while the
		/// other field-of-view elements are DS or CS.
		/// </summary>
		private IS m_FieldOfViewDimensions;
		/// <summary>
		/// Tag (0018,7030), DS, Optional.
		/// </summary>
		private DS m_FieldOfViewOrigin;
		/// <summary>
		/// Tag (0018,7032), DS, Optional.
		/// </summary>
		private DS m_FieldOfViewRotation;
		/// <summary>
		/// Tag (0018,7034), CS, Optional.
		/// </summary>
		private CS m_FieldOfViewHorizontalFlip;
		/// <summary>
		/// Tag (0018,1164), DS. Create marks it Req, and DoWrite does not treat Req like ReqEmpty,
		/// so while this element is empty it is left out of the output.
		/// </summary>
		private DS m_ImagerPixelSpacing;
		/// <summary>
		/// Tag (0018,1007), LO, Optional.
		/// </summary>
		private LO m_CassetteID;
		/// <summary>
		/// Tag (0018,1004), LO, Optional; read through case 0x1004.
		/// </summary>
		private LO m_PlateID;

		/// <summary>
		/// Detector Type
		/// </summary>
		public CS DetectorType
		{
			get
			{
				// Returns the element object held in the field, so callers can reach its Count and
				// its indexer directly when they need more than the single-value helpers offer.
				return m_DetectorType;
			}
		}

		/// <summary>
		/// Setter for DetectorType.
		/// </summary>
		public void Set_DetectorType(string value)
		{
			// Empty runs first so that no earlier values, whether from an earlier Set_ call or
			// from a Read, survive. Count is then set to 1 before index 0 is written, leaving
			// exactly one value. Example: an element read with two values ends up holding only the
			// argument passed here.
			m_DetectorType.Empty();
			m_DetectorType.Count = 1;
			// Once set, DoWrite sends this value. Left unset, the element is still sent, empty,
			// because of its ReqEmpty setting.
			m_DetectorType[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorType
		/// </summary>
		public string GetFirst_DetectorType(string defaultValue)
		{
			// A Count of 0 returns the caller's default. Otherwise only the first value comes back
			// and any later values are ignored. Example: an empty element with the default "NONE"
			// returns "NONE".
			if (m_DetectorType.Count == 0) { return defaultValue; }
			return m_DetectorType[0];
		}

		/// <summary>
		/// Getter for DetectorType
		/// </summary>
		public string GetFirst_DetectorType()
		{
			// Unlike the overload above, this one raises ApplicationException when the element is
			// empty, with a message naming the field. Either give the element a value first,
			// through a Set_ call or a Read, or call the default-taking overload.
			if (m_DetectorType.Count == 0) { throw new ApplicationException("DetectorType is empty"); }
			return m_DetectorType[0];
		}

		/// <summary>
		/// Detector Configuration
		/// </summary>
		public CS DetectorConfiguration
		{
			get
			{
				return m_DetectorConfiguration;
			}
		}

		/// <summary>
		/// Setter for DetectorConfiguration.
		/// </summary>
		public void Set_DetectorConfiguration(string value)
		{
			m_DetectorConfiguration.Empty();
			m_DetectorConfiguration.Count = 1;
			m_DetectorConfiguration[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorConfiguration
		/// </summary>
		public string GetFirst_DetectorConfiguration(string defaultValue)
		{
			// Every Optional field starts empty after Create, so without a Set_ call or a matching
			// Read this returns the default.
			if (m_DetectorConfiguration.Count == 0) { return defaultValue; }
			return m_DetectorConfiguration[0];
		}

		/// <summary>
		/// Getter for DetectorConfiguration
		/// </summary>
		public string GetFirst_DetectorConfiguration()
		{
			// Throws on a freshly built module unless case 0x7005 was met during Read or
			// Set_DetectorConfiguration was called.
			if (m_DetectorConfiguration.Count == 0) { throw new ApplicationException("DetectorConfiguration is empty"); }
			return m_DetectorConfiguration[0];
		}

		/// <summary>
		/// Detector Description
		/// </summary>
		public LT DetectorDescription
		{
			get
			{
				return m_DetectorDescription;
			}
		}

		/// <summary>
		/// Setter for DetectorDescription.
		/// </summary>
		public void Set_DetectorDescription(string value)
		{
			m_DetectorDescription.Empty();
			m_DetectorDescription.Count = 1;
			m_DetectorDescription[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorDescription
		/// </summary>
		public string GetFirst_DetectorDescription(string defaultValue)
		{
			// Long text is returned as stored, with only index 0 consulted.
			if (m_DetectorDescription.Count == 0) { return defaultValue; }
			return m_DetectorDescription[0];
		}

		/// <summary>
		/// Getter for DetectorDescription
		/// </summary>
		public string GetFirst_DetectorDescription()
		{
			if (m_DetectorDescription.Count == 0) { throw new ApplicationException("DetectorDescription is empty"); }
			return m_DetectorDescription[0];
		}

		/// <summary>
		/// Detector Mode
		/// </summary>
		public LT DetectorMode
		{
			get
			{
				return m_DetectorMode;
			}
		}

		/// <summary>
		/// Setter for DetectorMode.
		/// </summary>
		public void Set_DetectorMode(string value)
		{
			m_DetectorMode.Empty();
			m_DetectorMode.Count = 1;
			// Same clear-then-set sequence as the other setters, so any LT text already held is
			// discarded.
			m_DetectorMode[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorMode
		/// </summary>
		public string GetFirst_DetectorMode(string defaultValue)
		{
			if (m_DetectorMode.Count == 0) { return defaultValue; }
			return m_DetectorMode[0];
		}

		/// <summary>
		/// Getter for DetectorMode
		/// </summary>
		public string GetFirst_DetectorMode()
		{
			if (m_DetectorMode.Count == 0) { throw new ApplicationException("DetectorMode is empty"); }
			return m_DetectorMode[0];
		}

		/// <summary>
		/// Detector ID
		/// </summary>
		public SH DetectorID
		{
			get
			{
				return m_DetectorID;
			}
		}

		/// <summary>
		/// Setter for DetectorID.
		/// </summary>
		public void Set_DetectorID(string value)
		{
			m_DetectorID.Empty();
			m_DetectorID.Count = 1;
			// Overwrites any ID that Read brought in.
			m_DetectorID[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorID
		/// </summary>
		public string GetFirst_DetectorID(string defaultValue)
		{
			if (m_DetectorID.Count == 0) { return defaultValue; }
			return m_DetectorID[0];
		}

		/// <summary>
		/// Getter for DetectorID
		/// </summary>
		public string GetFirst_DetectorID()
		{
			if (m_DetectorID.Count == 0) { throw new ApplicationException("DetectorID is empty"); }
			// Throws for modules whose input carried no (0018,700A) element.
			return m_DetectorID[0];
		}

		/// <summary>
		/// Date of Last Detector Calibration
		/// </summary>
		public DA DateOfLastDetectorCalibration
		{
			get
			{
				return m_DateOfLastDetectorCalibration;
			}
		}

		/// <summary>
		/// Setter for DateOfLastDetectorCalibration.
		/// </summary>
		public void Set_DateOfLastDetectorCalibration(DicomDateTime value)
		{
			m_DateOfLastDetectorCalibration.Empty();
			m_DateOfLastDetectorCalibration.Count = 1;
			// Same clear, resize and assign steps as the string setters, but the value is a
			// DicomDateTime. The time of calibration lives in a separate element and is not
			// affected.
			m_DateOfLastDetectorCalibration[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DateOfLastDetectorCalibration
		/// </summary>
		public DicomDateTime GetFirst_DateOfLastDetectorCalibration(DicomDateTime defaultValue)
		{
			if (m_DateOfLastDetectorCalibration.Count == 0) { return defaultValue; }
			// The default must also be a DicomDateTime, and it is returned as given when the
			// element is empty.
			return m_DateOfLastDetectorCalibration[0];
		}

		/// <summary>
		/// Getter for DateOfLastDetectorCalibration
		/// </summary>
		public DicomDateTime GetFirst_DateOfLastDetectorCalibration()
		{
			if (m_DateOfLastDetectorCalibration.Count == 0) { throw new ApplicationException("DateOfLastDetectorCalibration is empty"); }
			return m_DateOfLastDetectorCalibration[0];
		}

		/// <summary>
		/// Time of Last Detector Calibration
		/// </summary>
		public TM TimeOfLastDetectorCalibration
		{
			get
			{
				return m_TimeOfLastDetectorCalibration;
			}
		}

		/// <summary>
		/// Setter for TimeOfLastDetectorCalibration.
		/// </summary>
		public void Set_TimeOfLastDetectorCalibration(DicomDateTime value)
		{
			m_TimeOfLastDetectorCalibration.Empty();
			m_TimeOfLastDetectorCalibration.Count = 1;
			// Takes the same DicomDateTime type as the date setter. Date and time are distinct
			// elements, so a caller wanting both must call both setters.
			m_TimeOfLastDetectorCalibration[0] = value;
		}

		/// <summary>
		/// Getter (with default) for TimeOfLastDetectorCalibration
		/// </summary>
		public DicomDateTime GetFirst_TimeOfLastDetectorCalibration(DicomDateTime defaultValue)
		{
			if (m_TimeOfLastDetectorCalibration.Count == 0) { return defaultValue; }
			// Returns the first stored DicomDateTime, or the given default when the element is
			// empty.
			return m_TimeOfLastDetectorCalibration[0];
		}

		/// <summary>
		/// Getter for TimeOfLastDetectorCalibration
		/// </summary>
		public DicomDateTime GetFirst_TimeOfLastDetectorCalibration()
		{
			if (m_TimeOfLastDetectorCalibration.Count == 0) { throw new ApplicationException("TimeOfLastDetectorCalibration is empty"); }
			// Throws independently of the date element: a module can hold a calibration date with
			// no time.
			return m_TimeOfLastDetectorCalibration[0];
		}

		/// <summary>
		///  Exposure on Detector since last calibration
		/// </summary>
		public IS ExposuresOnDetectorSinceLastCalibration
		{
			get
			{
				return m_ExposuresOnDetectorSinceLastCalibration;
			}
		}

		/// <summary>
		/// Setter for ExposuresOnDetectorSinceLastCalibration.
		/// </summary>
		public void Set_ExposuresOnDetectorSinceLastCalibration(string value)
		{
			m_ExposuresOnDetectorSinceLastCalibration.Empty();
			m_ExposuresOnDetectorSinceLastCalibration.Count = 1;
			// The string is stored as given, and this class does not check that it holds an
			// integer.
			m_ExposuresOnDetectorSinceLastCalibration[0] = value;
		}

		/// <summary>
		/// Getter (with default) for ExposuresOnDetectorSinceLastCalibration
		/// </summary>
		public string GetFirst_ExposuresOnDetectorSinceLastCalibration(string defaultValue)
		{
			if (m_ExposuresOnDetectorSinceLastCalibration.Count == 0) { return defaultValue; }
			// Returns the stored string, so callers convert it to a number themselves.
			return m_ExposuresOnDetectorSinceLastCalibration[0];
		}

		/// <summary>
		/// Getter for ExposuresOnDetectorSinceLastCalibration
		/// </summary>
		public string GetFirst_ExposuresOnDetectorSinceLastCalibration()
		{
			if (m_ExposuresOnDetectorSinceLastCalibration.Count == 0) { throw new ApplicationException("ExposuresOnDetectorSinceLastCalibration is empty"); }
			return m_ExposuresOnDetectorSinceLastCalibration[0];
		}

		/// <summary>
		///  Exposure on Detector since manufactured
		/// </summary>
		public IS ExposuresOnDetectorSinceManufactured
		{
			get
			{
				return m_ExposuresOnDetectorSinceManufactured;
			}
		}

		/// <summary>
		/// Setter for ExposuresOnDetectorSinceManufactured.
		/// </summary>
		public void Set_ExposuresOnDetectorSinceManufactured(string value)
		{
			m_ExposuresOnDetectorSinceManufactured.Empty();
			m_ExposuresOnDetectorSinceManufactured.Count = 1;
			// Like the since-last-calibration setter, this replaces any existing value with this
			// single string.
			m_ExposuresOnDetectorSinceManufactured[0] = value;
		}

		/// <summary>
		/// Getter (with default) for ExposuresOnDetectorSinceManufactured
		/// </summary>
		public string GetFirst_ExposuresOnDetectorSinceManufactured(string defaultValue)
		{
			if (m_ExposuresOnDetectorSinceManufactured.Count == 0) { return defaultValue; }
			return m_ExposuresOnDetectorSinceManufactured[0];
		}

		/// <summary>
		/// Getter for ExposuresOnDetectorSinceManufactured
		/// </summary>
		public string GetFirst_ExposuresOnDetectorSinceManufactured()
		{
			if (m_ExposuresOnDetectorSinceManufactured.Count == 0) { throw new ApplicationException("ExposuresOnDetectorSinceManufactured is empty"); }
			return m_ExposuresOnDetectorSinceManufactured[0];
		}

		/// <summary>
		///  Detector Time Since Last Exposure
		/// </summary>
		public DS DetectorTimeSinceLastExposure
		{
			get
			{
				return m_DetectorTimeSinceLastExposure;
			}
		}

		/// <summary>
		/// Setter for DetectorTimeSinceLastExposure.
		/// </summary>
		public void Set_DetectorTimeSinceLastExposure(string value)
		{
			m_DetectorTimeSinceLastExposure.Empty();
			m_DetectorTimeSinceLastExposure.Count = 1;
			// Decimal content goes in as text, and no formatting or rounding happens here.
			m_DetectorTimeSinceLastExposure[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorTimeSinceLastExposure
		/// </summary>
		public string GetFirst_DetectorTimeSinceLastExposure(string defaultValue)
		{
			if (m_DetectorTimeSinceLastExposure.Count == 0) { return defaultValue; }
			// The caller's default is returned untouched when no value is stored, so it need not
			// be a valid decimal string.
			return m_DetectorTimeSinceLastExposure[0];
		}

		/// <summary>
		/// Getter for DetectorTimeSinceLastExposure
		/// </summary>
		public string GetFirst_DetectorTimeSinceLastExposure()
		{
			if (m_DetectorTimeSinceLastExposure.Count == 0) { throw new ApplicationException("DetectorTimeSinceLastExposure is empty"); }
			return m_DetectorTimeSinceLastExposure[0];
		}

		/// <summary>
		///  Detector Binning
		/// </summary>
		public DS DetectorBinning
		{
			get
			{
				return m_DetectorBinning;
			}
		}

		/// <summary>
		/// Setter for DetectorBinning.
		/// </summary>
		public void Set_DetectorBinning(string value)
		{
			m_DetectorBinning.Empty();
			m_DetectorBinning.Count = 1;
			// Replaces all existing binning values with one string.
			m_DetectorBinning[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorBinning
		/// </summary>
		public string GetFirst_DetectorBinning(string defaultValue)
		{
			if (m_DetectorBinning.Count == 0) { return defaultValue; }
			return m_DetectorBinning[0];
		}

		/// <summary>
		/// Getter for DetectorBinning
		/// </summary>
		public string GetFirst_DetectorBinning()
		{
			if (m_DetectorBinning.Count == 0) { throw new ApplicationException("DetectorBinning is empty"); }
			return m_DetectorBinning[0];
		}

		/// <summary>
		///  Detector Manufacturer Name
		/// </summary>
		public LO DetectorManufacturerName
		{
			get
			{
				return m_DetectorManufacturerName;
			}
		}

		/// <summary>
		/// Setter for DetectorManufacturerName.
		/// </summary>
		public void Set_DetectorManufacturerName(string value)
		{
			m_DetectorManufacturerName.Empty();
			m_DetectorManufacturerName.Count = 1;
			m_DetectorManufacturerName[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorManufacturerName
		/// </summary>
		public string GetFirst_DetectorManufacturerName(string defaultValue)
		{
			if (m_DetectorManufacturerName.Count == 0) { return defaultValue; }
			// Returns the first value only.
			return m_DetectorManufacturerName[0];
		}

		/// <summary>
		/// Getter for DetectorManufacturerName
		/// </summary>
		public string GetFirst_DetectorManufacturerName()
		{
			if (m_DetectorManufacturerName.Count == 0) { throw new ApplicationException("DetectorManufacturerName is empty"); }
			return m_DetectorManufacturerName[0];
		}

		/// <summary>
		///  Detector Manufacturers Model Name
		/// </summary>
		public LO DetectorManufacturersModelName
		{
			get
			{
				return m_DetectorManufacturersModelName;
			}
		}

		/// <summary>
		/// Setter for DetectorManufacturersModelName.
		/// </summary>
		public void Set_DetectorManufacturersModelName(string value)
		{
			m_DetectorManufacturersModelName.Empty();
			m_DetectorManufacturersModelName.Count = 1;
			m_DetectorManufacturersModelName[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorManufacturersModelName
		/// </summary>
		public string GetFirst_DetectorManufacturersModelName(string defaultValue)
		{
			if (m_DetectorManufacturersModelName.Count == 0) { return defaultValue; }
			// Reads the model name's first value, independent of the manufacturer name above.
			return m_DetectorManufacturersModelName[0];
		}

		/// <summary>
		/// Getter for DetectorManufacturersModelName
		/// </summary>
		public string GetFirst_DetectorManufacturersModelName()
		{
			if (m_DetectorManufacturersModelName.Count == 0) { throw new ApplicationException("DetectorManufacturersModelName is empty"); }
			return m_DetectorManufacturersModelName[0];
		}

		/// <summary>
		///  Detector Conditions Nominal Flag
		/// </summary>
		public CS DetectorConditionsNominalFlag
		{
			get
			{
				return m_DetectorConditionsNominalFlag;
			}
		}

		/// <summary>
		/// Setter for DetectorConditionsNominalFlag.
		/// </summary>
		public void Set_DetectorConditionsNominalFlag(string value)
		{
			m_DetectorConditionsNominalFlag.Empty();
			m_DetectorConditionsNominalFlag.Count = 1;
			// Any string is accepted, and this class checks the flag against no list of allowed
			// codes.
			m_DetectorConditionsNominalFlag[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorConditionsNominalFlag
		/// </summary>
		public string GetFirst_DetectorConditionsNominalFlag(string defaultValue)
		{
			if (m_DetectorConditionsNominalFlag.Count == 0) { return defaultValue; }
			return m_DetectorConditionsNominalFlag[0];
		}

		/// <summary>
		/// Getter for DetectorConditionsNominalFlag
		/// </summary>
		public string GetFirst_DetectorConditionsNominalFlag()
		{
			if (m_DetectorConditionsNominalFlag.Count == 0) { throw new ApplicationException("DetectorConditionsNominalFlag is empty"); }
			// Throws on an empty element, which is the state after Create until a value arrives.
			return m_DetectorConditionsNominalFlag[0];
		}

		/// <summary>
		///  Detector Temperature
		/// </summary>
		public DS DetectorTemperature
		{
			get
			{
				return m_DetectorTemperature;
			}
		}

		/// <summary>
		/// Setter for DetectorTemperature.
		/// </summary>
		public void Set_DetectorTemperature(string value)
		{
			m_DetectorTemperature.Empty();
			m_DetectorTemperature.Count = 1;
			// Stored as text, with no unit or range checking in this class.
			m_DetectorTemperature[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorTemperature
		/// </summary>
		public string GetFirst_DetectorTemperature(string defaultValue)
		{
			if (m_DetectorTemperature.Count == 0) { return defaultValue; }
			return m_DetectorTemperature[0];
		}

		/// <summary>
		/// Getter for DetectorTemperature
		/// </summary>
		public string GetFirst_DetectorTemperature()
		{
			if (m_DetectorTemperature.Count == 0) { throw new ApplicationException("DetectorTemperature is empty"); }
			return m_DetectorTemperature[0];
		}

		/// <summary>
		///  Sensitivity
		/// </summary>
		public DS Sensitivity
		{
			get
			{
				return m_Sensitivity;
			}
		}

		/// <summary>
		/// Setter for Sensitivity.
		/// </summary>
		public void Set_Sensitivity(string value)
		{
			m_Sensitivity.Empty();
			m_Sensitivity.Count = 1;
			m_Sensitivity[0] = value;
		}

		/// <summary>
		/// Getter (with default) for Sensitivity
		/// </summary>
		public string GetFirst_Sensitivity(string defaultValue)
		{
			if (m_Sensitivity.Count == 0) { return defaultValue; }
			return m_Sensitivity[0];
		}

		/// <summary>
		/// Getter for Sensitivity
		/// </summary>
		public string GetFirst_Sensitivity()
		{
			if (m_Sensitivity.Count == 0) { throw new ApplicationException("Sensitivity is empty"); }
			// Throws while the element holding tag (0018,6000) is empty.
			return m_Sensitivity[0];
		}

		/// <summary>
		///  Detector Element Physical Size
		/// </summary>
		public DS DetectorElementPhysicalSize
		{
			get
			{
				return m_DetectorElementPhysicalSize;
			}
		}

		/// <summary>
		/// Setter for DetectorElementPhysicalSize.
		/// </summary>
		public void Set_DetectorElementPhysicalSize(string value)
		{
			m_DetectorElementPhysicalSize.Empty();
			m_DetectorElementPhysicalSize.Count = 1;
			// Clears the element before storing, so it ends with exactly this one value.
			m_DetectorElementPhysicalSize[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorElementPhysicalSize
		/// </summary>
		public string GetFirst_DetectorElementPhysicalSize(string defaultValue)
		{
			if (m_DetectorElementPhysicalSize.Count == 0) { return defaultValue; }
			return m_DetectorElementPhysicalSize[0];
		}

		/// <summary>
		/// Getter for DetectorElementPhysicalSize
		/// </summary>
		public string GetFirst_DetectorElementPhysicalSize()
		{
			if (m_DetectorElementPhysicalSize.Count == 0) { throw new ApplicationException("DetectorElementPhysicalSize is empty"); }
			return m_DetectorElementPhysicalSize[0];
		}

		/// <summary>
		///  Detector Element Spacing
		/// </summary>
		public DS DetectorElementSpacing
		{
			get
			{
				return m_DetectorElementSpacing;
			}
		}

		/// <summary>
		/// Setter for DetectorElementSpacing.
		/// </summary>
		public void Set_DetectorElementSpacing(string value)
		{
			m_DetectorElementSpacing.Empty();
			m_DetectorElementSpacing.Count = 1;
			// Stores a single value only, so a spacing with several components cannot be built
			// through this helper.
			m_DetectorElementSpacing[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorElementSpacing
		/// </summary>
		public string GetFirst_DetectorElementSpacing(string defaultValue)
		{
			if (m_DetectorElementSpacing.Count == 0) { return defaultValue; }
			return m_DetectorElementSpacing[0];
		}

		/// <summary>
		/// Getter for DetectorElementSpacing
		/// </summary>
		public string GetFirst_DetectorElementSpacing()
		{
			if (m_DetectorElementSpacing.Count == 0) { throw new ApplicationException("DetectorElementSpacing is empty"); }
			return m_DetectorElementSpacing[0];
		}

		/// <summary>
		///  Detector Active Shape
		/// </summary>
		public CS DetectorActiveShape
		{
			get
			{
				return m_DetectorActiveShape;
			}
		}

		/// <summary>
		/// Setter for DetectorActiveShape.
		/// </summary>
		public void Set_DetectorActiveShape(string value)
		{
			m_DetectorActiveShape.Empty();
			m_DetectorActiveShape.Count = 1;
			// Any shape code string is accepted here.
			m_DetectorActiveShape[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorActiveShape
		/// </summary>
		public string GetFirst_DetectorActiveShape(string defaultValue)
		{
			if (m_DetectorActiveShape.Count == 0) { return defaultValue; }
			return m_DetectorActiveShape[0];
		}

		/// <summary>
		/// Getter for DetectorActiveShape
		/// </summary>
		public string GetFirst_DetectorActiveShape()
		{
			if (m_DetectorActiveShape.Count == 0) { throw new ApplicationException("DetectorActiveShape is empty"); }
			return m_DetectorActiveShape[0];
		}

		/// <summary>
		///  Detector Active Dimensions
		/// </summary>
		public DS DetectorActiveDimensions
		{
			get
			{
				return m_DetectorActiveDimensions;
			}
		}

		/// <summary>
		/// Setter for DetectorActiveDimensions.
		/// </summary>
		public void Set_DetectorActiveDimensions(string value)
		{
			m_DetectorActiveDimensions.Empty();
			m_DetectorActiveDimensions.Count = 1;
			// Leaves exactly one value, even for dimension data that might otherwise hold several.
			m_DetectorActiveDimensions[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorActiveDimensions
		/// </summary>
		public string GetFirst_DetectorActiveDimensions(string defaultValue)
		{
			if (m_DetectorActiveDimensions.Count == 0) { return defaultValue; }
			// Only the first dimension value is returned, and any others stay reachable through
			// DetectorActiveDimensions.
			return m_DetectorActiveDimensions[0];
		}

		/// <summary>
		/// Getter for DetectorActiveDimensions
		/// </summary>
		public string GetFirst_DetectorActiveDimensions()
		{
			if (m_DetectorActiveDimensions.Count == 0) { throw new ApplicationException("DetectorActiveDimensions is empty"); }
			return m_DetectorActiveDimensions[0];
		}

		/// <summary>
		///  Detector Active Origin
		/// </summary>
		public DS DetectorActiveOrigin
		{
			get
			{
				return m_DetectorActiveOrigin;
			}
		}

		/// <summary>
		/// Setter for DetectorActiveOrigin.
		/// </summary>
		public void Set_DetectorActiveOrigin(string value)
		{
			m_DetectorActiveOrigin.Empty();
			m_DetectorActiveOrigin.Count = 1;
			// Replaces the whole origin with a single value.
			m_DetectorActiveOrigin[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorActiveOrigin
		/// </summary>
		public string GetFirst_DetectorActiveOrigin(string defaultValue)
		{
			if (m_DetectorActiveOrigin.Count == 0) { return defaultValue; }
			return m_DetectorActiveOrigin[0];
		}

		/// <summary>
		/// Getter for DetectorActiveOrigin
		/// </summary>
		public string GetFirst_DetectorActiveOrigin()
		{
			if (m_DetectorActiveOrigin.Count == 0) { throw new ApplicationException("DetectorActiveOrigin is empty"); }
			return m_DetectorActiveOrigin[0];
		}

		/// <summary>
		///  Detector Activation Offset From Exposure
		/// </summary>
		public DS DetectorActivationOffsetFromExposure
		{
			get
			{
				return m_DetectorActivationOffsetFromExposure;
			}
		}

		/// <summary>
		/// Setter for DetectorActivationOffsetFromExposure.
		/// </summary>
		public void Set_DetectorActivationOffsetFromExposure(string value)
		{
			m_DetectorActivationOffsetFromExposure.Empty();
			m_DetectorActivationOffsetFromExposure.Count = 1;
			// Same replace-with-one behaviour as the other DS setters.
			m_DetectorActivationOffsetFromExposure[0] = value;
		}

		/// <summary>
		/// Getter (with default) for DetectorActivationOffsetFromExposure
		/// </summary>
		public string GetFirst_DetectorActivationOffsetFromExposure(string defaultValue)
		{
			if (m_DetectorActivationOffsetFromExposure.Count == 0) { return defaultValue; }
			return m_DetectorActivationOffsetFromExposure[0];
		}

		/// <summary>
		/// Getter for DetectorActivationOffsetFromExposure
		/// </summary>
		public string GetFirst_DetectorActivationOffsetFromExposure()
		{
			if (m_DetectorActivationOffsetFromExposure.Count == 0) { throw new ApplicationException("DetectorActivationOffsetFromExposure is empty"); }
			return m_DetectorActivationOffsetFromExposure[0];
		}

		/// <summary>
		///  Field of View Shape
		/// </summary>
		public CS FieldOfViewShape
		{
			get
			{
				return m_FieldOfViewShape;
			}
		}

		/// <summary>
		/// Setter for FieldOfViewShape.
		/// </summary>
		public void Set_FieldOfViewShape(string value)
		{
			m_FieldOfViewShape.Empty();
			m_FieldOfViewShape.Count = 1;
			// Any shape code string is accepted, and nothing here ties it to the dimensions
			// element.
			m_FieldOfViewShape[0] = value;
		}

		/// <summary>
		/// Getter (with default) for FieldOfViewShape
		/// </summary>
		public string GetFirst_FieldOfViewShape(string defaultValue)
		{
			if (m_FieldOfViewShape.Count == 0) { return defaultValue; }
			return m_FieldOfViewShape[0];
		}

		/// <summary>
		/// Getter for FieldOfViewShape
		/// </summary>
		public string GetFirst_FieldOfViewShape()
		{
			if (m_FieldOfViewShape.Count == 0) { throw new ApplicationException("FieldOfViewShape is empty"); }
			return m_FieldOfViewShape[0];
		}

		/// <summary>
		///  Field of View Dimensions
		/// </summary>
		public IS FieldOfViewDimensions
		{
			get
			{
				return m_FieldOfViewDimensions;
			}
		}

		/// <summary>
		/// Setter for FieldOfViewDimensions.
		/// </summary>
		public void Set_FieldOfViewDimensions(string value)
		{
			m_FieldOfViewDimensions.Empty();
			m_FieldOfViewDimensions.Count = 1;
			// Stored as an IS string, while the neighbouring field-of-view origin and rotation are
			// DS.
			m_FieldOfViewDimensions[0] = value;
		}

		/// <summary>
		/// Getter (with default) for FieldOfViewDimensions
		/// </summary>
		public string GetFirst_FieldOfViewDimensions(string defaultValue)
		{
			if (m_FieldOfViewDimensions.Count == 0) { return defaultValue; }
			// Returns the first dimension string only.
			return m_FieldOfViewDimensions[0];
		}

		/// <summary>
		/// Getter for FieldOfViewDimensions
		/// </summary>
		public string GetFirst_FieldOfViewDimensions()
		{
			if (m_FieldOfViewDimensions.Count == 0) { throw new ApplicationException("FieldOfViewDimensions is empty"); }
			return m_FieldOfViewDimensions[0];
		}

		/// <summary>
		///  Field of View Origin
		/// </summary>
		public DS FieldOfViewOrigin
		{
			get
			{
				return m_FieldOfViewOrigin;
			}
		}

		/// <summary>
		/// Setter for FieldOfViewOrigin.
		/// </summary>
		public void Set_FieldOfViewOrigin(string value)
		{
			m_FieldOfViewOrigin.Empty();
			m_FieldOfViewOrigin.Count = 1;
			// Replaces any origin value that Read supplied from (0018,7030).
			m_FieldOfViewOrigin[0] = value;
		}

		/// <summary>
		/// Getter (with default) for FieldOfViewOrigin
		/// </summary>
		public string GetFirst_FieldOfViewOrigin(string defaultValue)
		{
			if (m_FieldOfViewOrigin.Count == 0) { return defaultValue; }
			return m_FieldOfViewOrigin[0];
		}

		/// <summary>
		/// Getter for FieldOfViewOrigin
		/// </summary>
		public string GetFirst_FieldOfViewOrigin()
		{
			if (m_FieldOfViewOrigin.Count == 0) { throw new ApplicationException("FieldOfViewOrigin is empty"); }
			return m_FieldOfViewOrigin[0];
		}

		/// <summary>
		///  Field of View Rotation
		/// </summary>
		public DS FieldOfViewRotation
		{
			get
			{
				return m_FieldOfViewRotation;
			}
		}

		/// <summary>
		/// Setter for FieldOfViewRotation.
		/// </summary>
		public void Set_FieldOfViewRotation(string value)
		{
			m_FieldOfViewRotation.Empty();
			m_FieldOfViewRotation.Count = 1;
			// Rotation is stored as text, and no angle normalisation happens here.
			m_FieldOfViewRotation[0] = value;
		}

		/// <summary>
		/// Getter (with default) for FieldOfViewRotation
		/// </summary>
		public string GetFirst_FieldOfViewRotation(string defaultValue)
		{
			if (m_FieldOfViewRotation.Count == 0) { return defaultValue; }
			return m_FieldOfViewRotation[0];
		}

		/// <summary>
		/// Getter for FieldOfViewRotation
		/// </summary>
		public string GetFirst_FieldOfViewRotation()
		{
			if (m_FieldOfViewRotation.Count == 0) { throw new ApplicationException("FieldOfViewRotation is empty"); }
			return m_FieldOfViewRotation[0];
		}

		/// <summary>
		///  Field of View Horizontal Flip
		/// </summary>
		public CS FieldOfViewHorizontalFlip
		{
			get
			{
				return m_FieldOfViewHorizontalFlip;
			}
		}

		/// <summary>
		/// Setter for FieldOfViewHorizontalFlip.
		/// </summary>
		public void Set_FieldOfViewHorizontalFlip(string value)
		{
			m_FieldOfViewHorizontalFlip.Empty();
			m_FieldOfViewHorizontalFlip.Count = 1;
			// Any flag string is accepted.
			m_FieldOfViewHorizontalFlip[0] = value;
		}

		/// <summary>
		/// Getter (with default) for FieldOfViewHorizontalFlip
		/// </summary>
		public string GetFirst_FieldOfViewHorizontalFlip(string defaultValue)
		{
			if (m_FieldOfViewHorizontalFlip.Count == 0) { return defaultValue; }
			return m_FieldOfViewHorizontalFlip[0];
		}

		/// <summary>
		/// Getter for FieldOfViewHorizontalFlip
		/// </summary>
		public string GetFirst_FieldOfViewHorizontalFlip()
		{
			if (m_FieldOfViewHorizontalFlip.Count == 0) { throw new ApplicationException("FieldOfViewHorizontalFlip is empty"); }
			return m_FieldOfViewHorizontalFlip[0];
		}

		/// <summary>
		///  Imager Pixel Spacing
		/// </summary>
		public DS ImagerPixelSpacing
		{
			get
			{
				return m_ImagerPixelSpacing;
			}
		}

		/// <summary>
		/// Setter for ImagerPixelSpacing.
		/// </summary>
		public void Set_ImagerPixelSpacing(string value)
		{
			m_ImagerPixelSpacing.Empty();
			m_ImagerPixelSpacing.Count = 1;
			// This is the Req field. Until this setter is called, or Read meets element 0x1164,
			// DoWrite leaves it out of the output.
			m_ImagerPixelSpacing[0] = value;
		}

		/// <summary>
		/// Getter (with default) for ImagerPixelSpacing
		/// </summary>
		public string GetFirst_ImagerPixelSpacing(string defaultValue)
		{
			if (m_ImagerPixelSpacing.Count == 0) { return defaultValue; }
			return m_ImagerPixelSpacing[0];
		}

		/// <summary>
		/// Getter for ImagerPixelSpacing
		/// </summary>
		public string GetFirst_ImagerPixelSpacing()
		{
			if (m_ImagerPixelSpacing.Count == 0) { throw new ApplicationException("ImagerPixelSpacing is empty"); }
			// Throws on a module whose ImagerPixelSpacing was never filled, even though Create
			// marks that element Req.
			return m_ImagerPixelSpacing[0];
		}

		/// <summary>
		///  Cassette ID
		/// </summary>
		public LO CassetteID
		{
			get
			{
				return m_CassetteID;
			}
		}

		/// <summary>
		/// Setter for CassetteID.
		/// </summary>
		public void Set_CassetteID(string value)
		{
			m_CassetteID.Empty();
			m_CassetteID.Count = 1;
			// Clears and stores one cassette ID string.
			m_CassetteID[0] = value;
		}

		/// <summary>
		/// Getter (with default) for CassetteID
		/// </summary>
		public string GetFirst_CassetteID(string defaultValue)
		{
			if (m_CassetteID.Count == 0) { return defaultValue; }
			return m_CassetteID[0];
		}

		/// <summary>
		/// Getter for CassetteID
		/// </summary>
		public string GetFirst_CassetteID()
		{
			if (m_CassetteID.Count == 0) { throw new ApplicationException("CassetteID is empty"); }
			// Throws when neither Set_CassetteID nor a Read supplying (0018,1007) has run.
			return m_CassetteID[0];
		}

		/// <summary>
		///  Unique identifier of plate used.
		/// </summary>
		public LO PlateID
		{
			get
			{
				return m_PlateID;
			}
		}

		/// <summary>
		/// Setter for PlateID.
		/// </summary>
		public void Set_PlateID(string value)
		{
			m_PlateID.Empty();
			m_PlateID.Count = 1;
			// Clears and stores one plate ID string, which DoWrite then sends because Count is
			// above 0.
			m_PlateID[0] = value;
		}

		/// <summary>
		/// Getter (with default) for PlateID
		/// </summary>
		public string GetFirst_PlateID(string defaultValue)
		{
			if (m_PlateID.Count == 0) { return defaultValue; }
			return m_PlateID[0];
		}

		/// <summary>
		/// Getter for PlateID
		/// </summary>
		public string GetFirst_PlateID()
		{
			if (m_PlateID.Count == 0) { throw new ApplicationException("PlateID is empty"); }
			// Throws when element (0018,1004) is empty.
			return m_PlateID[0];
		}

		/// <summary>
		/// CDXDetector Mosule
		/// </summary>
		public CDXDetectorModule()
		{
			// DO NOT re-order these
			Create();							// Create each member
		}

		/// <summary>
		/// Builds a fresh element for each of the 30 fields, binding each one to its group 0x0018
		/// tag and a Mandatory setting. The accessors, Validate, DoWrite, CopyTo and Dump all
		/// dereference these fields without null checks, so this must run before any of them. The
		/// constructor takes care of that.
		/// </summary>
		private void Create()
		{
			// DO NOT Re-Order these.

			m_DetectorType = new CS(new DicomTag(0x0018, 0x7004));
			m_DetectorType.Mandatory = Mandatories.ReqEmpty;

			// Optional: DoWrite sends such an element only once it holds a value. Every later
			// field follows this pattern except ImagerPixelSpacing.
			m_DetectorConfiguration = new CS(new DicomTag(0x0018, 0x7005));
			m_DetectorConfiguration.Mandatory = Mandatories.Optional;

			m_DetectorDescription = new LT(new DicomTag(0x0018, 0x7006));
			m_DetectorDescription.Mandatory = Mandatories.Optional;

			m_DetectorMode = new LT(new DicomTag(0x0018, 0x7008));
			m_DetectorMode.Mandatory = Mandatories.Optional;

			m_DetectorID = new SH(new DicomTag(0x0018, 0x700A));
			m_DetectorID.Mandatory = Mandatories.Optional;

			// The DA and TM elements are constructed the same way as the string-based ones, and
			// only their value type differs.
			m_DateOfLastDetectorCalibration = new DA(new DicomTag(0x0018, 0x700C));
			m_DateOfLastDetectorCalibration.Mandatory = Mandatories.Optional;

			m_TimeOfLastDetectorCalibration = new TM(new DicomTag(0x0018, 0x700E));
			m_TimeOfLastDetectorCalibration.Mandatory = Mandatories.Optional;

			m_ExposuresOnDetectorSinceLastCalibration = new IS(new DicomTag(0x0018, 0x7010));
			m_ExposuresOnDetectorSinceLastCalibration.Mandatory = Mandatories.Optional;

			m_ExposuresOnDetectorSinceManufactured = new IS(new DicomTag(0x0018, 0x7011));
			m_ExposuresOnDetectorSinceManufactured.Mandatory = Mandatories.Optional;

			m_DetectorTimeSinceLastExposure = new DS(new DicomTag(0x0018, 0x7012));
			m_DetectorTimeSinceLastExposure.Mandatory = Mandatories.Optional;

			m_DetectorBinning = new DS(new DicomTag(0x0018, 0x701A));
			m_DetectorBinning.Mandatory = Mandatories.Optional;

			m_DetectorManufacturerName = new LO(new DicomTag(0x0018, 0x702A));
			m_DetectorManufacturerName.Mandatory = Mandatories.Optional;

			m_DetectorManufacturersModelName = new LO(new DicomTag(0x0018, 0x702B));
			m_DetectorManufacturersModelName.Mandatory = Mandatories.Optional;

			m_DetectorConditionsNominalFlag = new CS(new DicomTag(0x0018, 0x7000));
			m_DetectorConditionsNominalFlag.Mandatory = Mandatories.Optional;

			m_DetectorTemperature = new DS(new DicomTag(0x0018, 0x7001));
			m_DetectorTemperature.Mandatory = Mandatories.Optional;

			// Element 0x6000 sits outside the 0x70xx block used by most detector fields.
			m_Sensitivity = new DS(new DicomTag(0x0018, 0x6000));
			m_Sensitivity.Mandatory = Mandatories.Optional;

			m_DetectorElementPhysicalSize = new DS(new DicomTag(0x0018, 0x7020));
			m_DetectorElementPhysicalSize.Mandatory = Mandatories.Optional;

			m_DetectorElementSpacing = new DS(new DicomTag(0x0018, 0x7022));
			m_DetectorElementSpacing.Mandatory = Mandatories.Optional;

			m_DetectorActiveShape = new CS(new DicomTag(0x0018, 0x7024));
			m_DetectorActiveShape.Mandatory = Mandatories.Optional;

			m_DetectorActiveDimensions = new DS(new DicomTag(0x0018, 0x7026));
			m_DetectorActiveDimensions.Mandatory = Mandatories.Optional;

			m_DetectorActiveOrigin = new DS(new DicomTag(0x0018, 0x7028));
			m_DetectorActiveOrigin.Mandatory = Mandatories.Optional;

			m_DetectorActivationOffsetFromExposure = new DS(new DicomTag(0x0018, 0x7016));
			m_DetectorActivationOffsetFromExposure.Mandatory = Mandatories.Optional;

			// The field-of-view shape and dimensions use 0x1147 and 0x1149 rather than numbers in
			// the 0x70xx block.
			m_FieldOfViewShape = new CS(new DicomTag(0x0018, 0x1147));
			m_FieldOfViewShape.Mandatory = Mandatories.Optional;

			m_FieldOfViewDimensions = new IS(new DicomTag(0x0018, 0x1149));
			m_FieldOfViewDimensions.Mandatory = Mandatories.Optional;

			m_FieldOfViewOrigin = new DS(new DicomTag(0x0018, 0x7030));
			m_FieldOfViewOrigin.Mandatory = Mandatories.Optional;

			m_FieldOfViewRotation = new DS(new DicomTag(0x0018, 0x7032));
			m_FieldOfViewRotation.Mandatory = Mandatories.Optional;

			m_FieldOfViewHorizontalFlip = new CS(new DicomTag(0x0018, 0x7034));
			m_FieldOfViewHorizontalFlip.Mandatory = Mandatories.Optional;

			m_ImagerPixelSpacing = new DS(new DicomTag(0x0018, 0x1164));
			// Req differs from ReqEmpty in DoWrite, which treats a Req element exactly like an
			// Optional one.
			m_ImagerPixelSpacing.Mandatory = Mandatories.Req;

			m_CassetteID = new LO(new DicomTag(0x0018, 0x1007));
			m_CassetteID.Mandatory = Mandatories.Optional;

			m_PlateID = new LO(new DicomTag(0x0018, 0x1004));
			m_PlateID.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Validate
		/// </summary>
		public void Validate()
		{
			// Calls ValidateCount on every element in declaration order. Nothing here catches
			// exceptions, so an exception from one call propagates and the remaining elements go
			// unchecked.
			m_DetectorType.ValidateCount();
			m_DetectorConfiguration.ValidateCount();
			m_DetectorDescription.ValidateCount();
			m_DetectorMode.ValidateCount();
			m_DetectorID.ValidateCount();
			m_DateOfLastDetectorCalibration.ValidateCount();
			m_TimeOfLastDetectorCalibration.ValidateCount();
			m_ExposuresOnDetectorSinceLastCalibration.ValidateCount();
			m_ExposuresOnDetectorSinceManufactured.ValidateCount();
			m_DetectorTimeSinceLastExposure.ValidateCount();
			m_DetectorBinning.ValidateCount();
			m_DetectorManufacturerName.ValidateCount();
			m_DetectorManufacturersModelName.ValidateCount();
			m_DetectorConditionsNominalFlag.ValidateCount();
			m_DetectorTemperature.ValidateCount();
			m_Sensitivity.ValidateCount();
			m_DetectorElementPhysicalSize.ValidateCount();
			m_DetectorElementSpacing.ValidateCount();
			m_DetectorActiveShape.ValidateCount();
			m_DetectorActiveDimensions.ValidateCount();
			m_DetectorActiveOrigin.ValidateCount();
			m_DetectorActivationOffsetFromExposure.ValidateCount();
			m_FieldOfViewShape.ValidateCount();
			m_FieldOfViewDimensions.ValidateCount();
			m_FieldOfViewOrigin.ValidateCount();
			m_FieldOfViewRotation.ValidateCount();
			m_FieldOfViewHorizontalFlip.ValidateCount();
			m_ImagerPixelSpacing.ValidateCount();
			m_CassetteID.ValidateCount();
			// This list has to stay in step with Create, because a field left out here is never
			// checked.
			m_PlateID.ValidateCount();
		}

		/// <summary>
		/// Places each element of one group 0x0018 into the field with the same element number.
		/// Numbers with no case fall through the switch and are ignored, so unknown tags in the
		/// group do no harm.
		/// </summary>
		private void ReadGroup0018(Group group)
		{
			foreach (DataElementBase element in group)
			{
				// Only Tag.Element is tested, because Read has already selected group 0x0018.
				// Example: tag (0018,7004) hits case 0x7004 and lands in m_DetectorType.
				switch (element.Tag.Element)
				{
					case 0x1147:
						// SetDataElement receives the field by ref, so it can leave a different
						// element instance in the field. The one-entry Type array names the
						// element class this field is declared with.
						SetDataElement(ref m_FieldOfViewShape, element, new Type[] { typeof(CS) });
						break;
					case 0x1149:
						SetDataElement(ref m_FieldOfViewDimensions, element, new Type[] { typeof(IS) });
						break;
					case 0x1164:
						// This case fills the Req field. The order of case labels has no effect on
						// matching.
						SetDataElement(ref m_ImagerPixelSpacing, element, new Type[] { typeof(DS) });
						break;
					case 0x1007:
						SetDataElement(ref m_CassetteID, element, new Type[] { typeof(LO) });
						break;
					case 0x1004:
						SetDataElement(ref m_PlateID, element, new Type[] { typeof(LO) });
						break;
					case 0x7004:
						// This case fills the ReqEmpty field, whose value DoWrite then sends
						// instead of an empty element.
						SetDataElement(ref m_DetectorType, element, new Type[] { typeof(CS) });
						break;
					case 0x7005:
						SetDataElement(ref m_DetectorConfiguration, element, new Type[] { typeof(CS) });
						break;
					case 0x7006:
						SetDataElement(ref m_DetectorDescription, element, new Type[] { typeof(LT) });
						break;
					case 0x7008:
						SetDataElement(ref m_DetectorMode, element, new Type[] { typeof(LT) });
						break;
					case 0x700A:
						SetDataElement(ref m_DetectorID, element, new Type[] { typeof(SH) });
						break;
					case 0x700C:
						// The date and time of calibration arrive as separate elements, 0x700C and
						// 0x700E, and each fills its own field.
						SetDataElement(ref m_DateOfLastDetectorCalibration, element, new Type[] { typeof(DA) });
						break;
					case 0x700E:
						SetDataElement(ref m_TimeOfLastDetectorCalibration, element, new Type[] { typeof(TM) });
						break;
					case 0x7010:
						SetDataElement(ref m_ExposuresOnDetectorSinceLastCalibration, element, new Type[] { typeof(IS) });
						break;
					case 0x7011:
						SetDataElement(ref m_ExposuresOnDetectorSinceManufactured, element, new Type[] { typeof(IS) });
						break;
					case 0x7012:
						SetDataElement(ref m_DetectorTimeSinceLastExposure, element, new Type[] { typeof(DS) });
						break;
					case 0x701A:
						SetDataElement(ref m_DetectorBinning, element, new Type[] { typeof(DS) });
						break;
					case 0x702A:
						SetDataElement(ref m_DetectorManufacturerName, element, new Type[] { typeof(LO) });
						break;
					case 0x702B:
						SetDataElement(ref m_DetectorManufacturersModelName, element, new Type[] { typeof(LO) });
						break;
					case 0x7000:
						SetDataElement(ref m_DetectorConditionsNominalFlag, element, new Type[] { typeof(CS) });
						break;
					case 0x7001:
						SetDataElement(ref m_DetectorTemperature, element, new Type[] { typeof(DS) });
						break;
					case 0x6000:
						// This case is the only one for an element number in the 0x6000 range.
						SetDataElement(ref m_Sensitivity, element, new Type[] { typeof(DS) });
						break;
					case 0x7020:
						SetDataElement(ref m_DetectorElementPhysicalSize, element, new Type[] { typeof(DS) });
						break;
					case 0x7022:
						SetDataElement(ref m_DetectorElementSpacing, element, new Type[] { typeof(DS) });
						break;
					case 0x7024:
						SetDataElement(ref m_DetectorActiveShape, element, new Type[] { typeof(CS) });
						break;
					case 0x7026:
						SetDataElement(ref m_DetectorActiveDimensions, element, new Type[] { typeof(DS) });
						break;
					case 0x7028:
						SetDataElement(ref m_DetectorActiveOrigin, element, new Type[] { typeof(DS) });
						break;
					case 0x7016:
						// Listed after 0x7028 to match the order in Create, although its number is
						// lower.
						SetDataElement(ref m_DetectorActivationOffsetFromExposure, element, new Type[] { typeof(DS) });
						break;
					case 0x7030:
						SetDataElement(ref m_FieldOfViewOrigin, element, new Type[] { typeof(DS) });
						break;
					case 0x7032:
						SetDataElement(ref m_FieldOfViewRotation, element, new Type[] { typeof(DS) });
						break;
					case 0x7034:
						SetDataElement(ref m_FieldOfViewHorizontalFlip, element, new Type[] { typeof(CS) });
						break;
				}
			}
		}

		/// <summary>
		/// Read from Sequence
		/// </summary>
		/// <param name="inputMsg"></param>
		public override void Read(Sequence inputMsg)
		{
			// The base class reads its own content from the same sequence before this module's
			// fields are filled.
			base.Read(inputMsg);

			// Groups other than 0x0018 are skipped, since every field of this module uses that
			// group number.
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0018: ReadGroup0018(group); break;
				}
			}
		}

		/// <summary>
		/// Write to Sequence
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			// Base elements are written first, and this module's 30 elements are then added in the
			// same order as Create.
			base.DoWrite(outputMsg);

			// A DontSend setting suppresses the element whatever its content. Create gives no
			// field that setting.
			if (m_DetectorType.Mandatory != Mandatories.DontSend)
			{
				// A ReqEmpty element goes out even when empty, while any other setting requires at
				// least one value. Example: DetectorType with Count 0 is added, but
				// DetectorConfiguration with Count 0 is skipped.
				if (m_DetectorType.Mandatory == Mandatories.ReqEmpty || m_DetectorType.Count > 0)
				{
					// Each Add passes Sequence.DupFlag.Replace as its duplicate flag.
					outputMsg.Add(m_DetectorType, Sequence.DupFlag.Replace);
				}
			}
			// From here on every field is Optional as built by Create, so in practice only
			// elements holding values are added.
			if (m_DetectorConfiguration.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorConfiguration.Mandatory == Mandatories.ReqEmpty || m_DetectorConfiguration.Count > 0)
				{
					outputMsg.Add(m_DetectorConfiguration, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorDescription.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorDescription.Mandatory == Mandatories.ReqEmpty || m_DetectorDescription.Count > 0)
				{
					outputMsg.Add(m_DetectorDescription, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorMode.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorMode.Mandatory == Mandatories.ReqEmpty || m_DetectorMode.Count > 0)
				{
					outputMsg.Add(m_DetectorMode, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorID.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorID.Mandatory == Mandatories.ReqEmpty || m_DetectorID.Count > 0)
				{
					outputMsg.Add(m_DetectorID, Sequence.DupFlag.Replace);
				}
			}
			if (m_DateOfLastDetectorCalibration.Mandatory != Mandatories.DontSend)
			{
				if (m_DateOfLastDetectorCalibration.Mandatory == Mandatories.ReqEmpty || m_DateOfLastDetectorCalibration.Count > 0)
				{
					// The DA element goes through the same two checks as the string elements.
					outputMsg.Add(m_DateOfLastDetectorCalibration, Sequence.DupFlag.Replace);
				}
			}
			if (m_TimeOfLastDetectorCalibration.Mandatory != Mandatories.DontSend)
			{
				if (m_TimeOfLastDetectorCalibration.Mandatory == Mandatories.ReqEmpty || m_TimeOfLastDetectorCalibration.Count > 0)
				{
					outputMsg.Add(m_TimeOfLastDetectorCalibration, Sequence.DupFlag.Replace);
				}
			}
			if (m_ExposuresOnDetectorSinceLastCalibration.Mandatory != Mandatories.DontSend)
			{
				if (m_ExposuresOnDetectorSinceLastCalibration.Mandatory == Mandatories.ReqEmpty || m_ExposuresOnDetectorSinceLastCalibration.Count > 0)
				{
					outputMsg.Add(m_ExposuresOnDetectorSinceLastCalibration, Sequence.DupFlag.Replace);
				}
			}
			if (m_ExposuresOnDetectorSinceManufactured.Mandatory != Mandatories.DontSend)
			{
				if (m_ExposuresOnDetectorSinceManufactured.Mandatory == Mandatories.ReqEmpty || m_ExposuresOnDetectorSinceManufactured.Count > 0)
				{
					outputMsg.Add(m_ExposuresOnDetectorSinceManufactured, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorTimeSinceLastExposure.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorTimeSinceLastExposure.Mandatory == Mandatories.ReqEmpty || m_DetectorTimeSinceLastExposure.Count > 0)
				{
					outputMsg.Add(m_DetectorTimeSinceLastExposure, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorBinning.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorBinning.Mandatory == Mandatories.ReqEmpty || m_DetectorBinning.Count > 0)
				{
					outputMsg.Add(m_DetectorBinning, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorManufacturerName.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorManufacturerName.Mandatory == Mandatories.ReqEmpty || m_DetectorManufacturerName.Count > 0)
				{
					outputMsg.Add(m_DetectorManufacturerName, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorManufacturersModelName.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorManufacturersModelName.Mandatory == Mandatories.ReqEmpty || m_DetectorManufacturersModelName.Count > 0)
				{
					outputMsg.Add(m_DetectorManufacturersModelName, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorConditionsNominalFlag.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorConditionsNominalFlag.Mandatory == Mandatories.ReqEmpty || m_DetectorConditionsNominalFlag.Count > 0)
				{
					outputMsg.Add(m_DetectorConditionsNominalFlag, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorTemperature.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorTemperature.Mandatory == Mandatories.ReqEmpty || m_DetectorTemperature.Count > 0)
				{
					outputMsg.Add(m_DetectorTemperature, Sequence.DupFlag.Replace);
				}
			}
			if (m_Sensitivity.Mandatory != Mandatories.DontSend)
			{
				if (m_Sensitivity.Mandatory == Mandatories.ReqEmpty || m_Sensitivity.Count > 0)
				{
					// An empty element holding tag (0018,6000) is not added.
					outputMsg.Add(m_Sensitivity, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorElementPhysicalSize.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorElementPhysicalSize.Mandatory == Mandatories.ReqEmpty || m_DetectorElementPhysicalSize.Count > 0)
				{
					outputMsg.Add(m_DetectorElementPhysicalSize, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorElementSpacing.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorElementSpacing.Mandatory == Mandatories.ReqEmpty || m_DetectorElementSpacing.Count > 0)
				{
					outputMsg.Add(m_DetectorElementSpacing, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorActiveShape.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorActiveShape.Mandatory == Mandatories.ReqEmpty || m_DetectorActiveShape.Count > 0)
				{
					outputMsg.Add(m_DetectorActiveShape, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorActiveDimensions.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorActiveDimensions.Mandatory == Mandatories.ReqEmpty || m_DetectorActiveDimensions.Count > 0)
				{
					outputMsg.Add(m_DetectorActiveDimensions, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorActiveOrigin.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorActiveOrigin.Mandatory == Mandatories.ReqEmpty || m_DetectorActiveOrigin.Count > 0)
				{
					outputMsg.Add(m_DetectorActiveOrigin, Sequence.DupFlag.Replace);
				}
			}
			if (m_DetectorActivationOffsetFromExposure.Mandatory != Mandatories.DontSend)
			{
				if (m_DetectorActivationOffsetFromExposure.Mandatory == Mandatories.ReqEmpty || m_DetectorActivationOffsetFromExposure.Count > 0)
				{
					outputMsg.Add(m_DetectorActivationOffsetFromExposure, Sequence.DupFlag.Replace);
				}
			}
			if (m_FieldOfViewShape.Mandatory != Mandatories.DontSend)
			{
				if (m_FieldOfViewShape.Mandatory == Mandatories.ReqEmpty || m_FieldOfViewShape.Count > 0)
				{
					outputMsg.Add(m_FieldOfViewShape, Sequence.DupFlag.Replace);
				}
			}
			if (m_FieldOfViewDimensions.Mandatory != Mandatories.DontSend)
			{
				if (m_FieldOfViewDimensions.Mandatory == Mandatories.ReqEmpty || m_FieldOfViewDimensions.Count > 0)
				{
					outputMsg.Add(m_FieldOfViewDimensions, Sequence.DupFlag.Replace);
				}
			}
			if (m_FieldOfViewOrigin.Mandatory != Mandatories.DontSend)
			{
				if (m_FieldOfViewOrigin.Mandatory == Mandatories.ReqEmpty || m_FieldOfViewOrigin.Count > 0)
				{
					outputMsg.Add(m_FieldOfViewOrigin, Sequence.DupFlag.Replace);
				}
			}
			if (m_FieldOfViewRotation.Mandatory != Mandatories.DontSend)
			{
				if (m_FieldOfViewRotation.Mandatory == Mandatories.ReqEmpty || m_FieldOfViewRotation.Count > 0)
				{
					outputMsg.Add(m_FieldOfViewRotation, Sequence.DupFlag.Replace);
				}
			}
			if (m_FieldOfViewHorizontalFlip.Mandatory != Mandatories.DontSend)
			{
				if (m_FieldOfViewHorizontalFlip.Mandatory == Mandatories.ReqEmpty || m_FieldOfViewHorizontalFlip.Count > 0)
				{
					outputMsg.Add(m_FieldOfViewHorizontalFlip, Sequence.DupFlag.Replace);
				}
			}
			// ImagerPixelSpacing is Req. With Count 0, Req == ReqEmpty is false and Count > 0 is
			// false, so nothing is added for it.
			if (m_ImagerPixelSpacing.Mandatory != Mandatories.DontSend)
			{
				if (m_ImagerPixelSpacing.Mandatory == Mandatories.ReqEmpty || m_ImagerPixelSpacing.Count > 0)
				{
					outputMsg.Add(m_ImagerPixelSpacing, Sequence.DupFlag.Replace);
				}
			}
			if (m_CassetteID.Mandatory != Mandatories.DontSend)
			{
				if (m_CassetteID.Mandatory == Mandatories.ReqEmpty || m_CassetteID.Count > 0)
				{
					outputMsg.Add(m_CassetteID, Sequence.DupFlag.Replace);
				}
			}
			if (m_PlateID.Mandatory != Mandatories.DontSend)
			{
				if (m_PlateID.Mandatory == Mandatories.ReqEmpty || m_PlateID.Count > 0)
				{
					// PlateID is the last element written, and DoWrite adds nothing after it.
					outputMsg.Add(m_PlateID, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Copy
		/// </summary>
		public CDXDetectorModule CopyTo(CDXDetectorModule to)
		{
			// The base class copies its own state first, and this method then replaces each of the
			// target's 30 element fields.
			base.CopyTo(to);
			// Each field on the target is set to the result of Copy, cast back to its declared
			// element class. The target's previous elements, including those its own Create built,
			// are replaced rather than merged.
			to.m_DetectorType = (CS)m_DetectorType.Copy();
			to.m_DetectorConfiguration = (CS)m_DetectorConfiguration.Copy();
			to.m_DetectorDescription = (LT)m_DetectorDescription.Copy();
			to.m_DetectorMode = (LT)m_DetectorMode.Copy();
			to.m_DetectorID = (SH)m_DetectorID.Copy();
			to.m_DateOfLastDetectorCalibration = (DA)m_DateOfLastDetectorCalibration.Copy();
			to.m_TimeOfLastDetectorCalibration = (TM)m_TimeOfLastDetectorCalibration.Copy();
			to.m_ExposuresOnDetectorSinceLastCalibration = (IS)m_ExposuresOnDetectorSinceLastCalibration.Copy();
			to.m_ExposuresOnDetectorSinceManufactured = (IS)m_ExposuresOnDetectorSinceManufactured.Copy();
			to.m_DetectorTimeSinceLastExposure = (DS)m_DetectorTimeSinceLastExposure.Copy();
			to.m_DetectorBinning = (DS)m_DetectorBinning.Copy();
			to.m_DetectorManufacturerName = (LO)m_DetectorManufacturerName.Copy();
			to.m_DetectorManufacturersModelName = (LO)m_DetectorManufacturersModelName.Copy();
			to.m_DetectorConditionsNominalFlag = (CS)m_DetectorConditionsNominalFlag.Copy();
			to.m_DetectorTemperature = (DS)m_DetectorTemperature.Copy();
			to.m_Sensitivity = (DS)m_Sensitivity.Copy();
			to.m_DetectorElementPhysicalSize = (DS)m_DetectorElementPhysicalSize.Copy();
			to.m_DetectorElementSpacing = (DS)m_DetectorElementSpacing.Copy();
			to.m_DetectorActiveShape = (CS)m_DetectorActiveShape.Copy();
			to.m_DetectorActiveDimensions = (DS)m_DetectorActiveDimensions.Copy();
			to.m_DetectorActiveOrigin = (DS)m_DetectorActiveOrigin.Copy();
			to.m_DetectorActivationOffsetFromExposure = (DS)m_DetectorActivationOffsetFromExposure.Copy();
			to.m_FieldOfViewShape = (CS)m_FieldOfViewShape.Copy();
			to.m_FieldOfViewDimensions = (IS)m_FieldOfViewDimensions.Copy();
			to.m_FieldOfViewOrigin = (DS)m_FieldOfViewOrigin.Copy();
			to.m_FieldOfViewRotation = (DS)m_FieldOfViewRotation.Copy();
			to.m_FieldOfViewHorizontalFlip = (CS)m_FieldOfViewHorizontalFlip.Copy();
			// ImagerPixelSpacing is copied like the rest, and its Req setting gets no special
			// handling here.
			to.m_ImagerPixelSpacing = (DS)m_ImagerPixelSpacing.Copy();
			to.m_CassetteID = (LO)m_CassetteID.Copy();
			to.m_PlateID = (LO)m_PlateID.Copy();
			// Returns the same target that was passed in, which lets Copy hand back the new module
			// in one expression.
			return to;
		}
		/// <summary>
		/// Copy
		/// </summary>
		public override object Copy()
		{
			// Builds a new module, whose constructor runs Create, and lets CopyTo overwrite every
			// element field with copies of this module's elements.
			return CopyTo(new CDXDetectorModule());
		}

		/// <summary>
		/// Dump
		/// </summary>
		public string Dump(string margin)
		{
			// The whole build sits inside one try, so a failure in any element's Dump discards
			// everything built so far.
			try
			{
				// Only this module's 30 fields are written, and nothing from the base class is
				// included.
				StringBuilder sb = new StringBuilder();

				// Each field adds a label line indented by margin plus two spaces, then the
				// element's own Dump with that deeper margin. Example: margin "  " gives "
				// DetectorType" followed by an element dump given a four-space margin.
				sb.Append(margin + "  DetectorType\r\n");
				sb.Append(m_DetectorType.Dump(margin + "  "));

				sb.Append(margin + "  DetectorConfiguration\r\n");
				sb.Append(m_DetectorConfiguration.Dump(margin + "  "));

				sb.Append(margin + "  DetectorDescription\r\n");
				sb.Append(m_DetectorDescription.Dump(margin + "  "));

				sb.Append(margin + "  DetectorMode\r\n");
				sb.Append(m_DetectorMode.Dump(margin + "  "));

				sb.Append(margin + "  DetectorID\r\n");
				sb.Append(m_DetectorID.Dump(margin + "  "));

				sb.Append(margin + "  DateOfLastDetectorCalibration\r\n");
				sb.Append(m_DateOfLastDetectorCalibration.Dump(margin + "  "));

				sb.Append(margin + "  TimeOfLastDetectorCalibration\r\n");
				sb.Append(m_TimeOfLastDetectorCalibration.Dump(margin + "  "));

				sb.Append(margin + "  ExposuresOnDetectorSinceLastCalibration\r\n");
				sb.Append(m_ExposuresOnDetectorSinceLastCalibration.Dump(margin + "  "));

				sb.Append(margin + "  ExposuresOnDetectorSinceManufactured\r\n");
				sb.Append(m_ExposuresOnDetectorSinceManufactured.Dump(margin + "  "));

				sb.Append(margin + "  DetectorTimeSinceLastExposure\r\n");
				sb.Append(m_DetectorTimeSinceLastExposure.Dump(margin + "  "));

				sb.Append(margin + "  DetectorBinning\r\n");
				sb.Append(m_DetectorBinning.Dump(margin + "  "));

				sb.Append(margin + "  DetectorManufacturerName\r\n");
				sb.Append(m_DetectorManufacturerName.Dump(margin + "  "));

				sb.Append(margin + "  DetectorManufacturersModelName\r\n");
				sb.Append(m_DetectorManufacturersModelName.Dump(margin + "  "));

				sb.Append(margin + "  DetectorConditionsNominalFlag\r\n");
				sb.Append(m_DetectorConditionsNominalFlag.Dump(margin + "  "));

				sb.Append(margin + "  DetectorTemperature\r\n");
				sb.Append(m_DetectorTemperature.Dump(margin + "  "));

				sb.Append(margin + "  Sensitivity\r\n");
				sb.Append(m_Sensitivity.Dump(margin + "  "));

				sb.Append(margin + "  DetectorElementPhysicalSize\r\n");
				sb.Append(m_DetectorElementPhysicalSize.Dump(margin + "  "));

				sb.Append(margin + "  DetectorElementSpacing\r\n");
				sb.Append(m_DetectorElementSpacing.Dump(margin + "  "));

				sb.Append(margin + "  DetectorActiveShape\r\n");
				sb.Append(m_DetectorActiveShape.Dump(margin + "  "));

				sb.Append(margin + "  DetectorActiveDimensions\r\n");
				sb.Append(m_DetectorActiveDimensions.Dump(margin + "  "));

				sb.Append(margin + "  DetectorActiveOrigin\r\n");
				sb.Append(m_DetectorActiveOrigin.Dump(margin + "  "));

				sb.Append(margin + "  DetectorActivationOffsetFromExposure\r\n");
				sb.Append(m_DetectorActivationOffsetFromExposure.Dump(margin + "  "));

				sb.Append(margin + "  FieldOfViewShape\r\n");
				sb.Append(m_FieldOfViewShape.Dump(margin + "  "));

				sb.Append(margin + "  FieldOfViewDimensions\r\n");
				sb.Append(m_FieldOfViewDimensions.Dump(margin + "  "));

				sb.Append(margin + "  FieldOfViewOrigin\r\n");
				sb.Append(m_FieldOfViewOrigin.Dump(margin + "  "));

				sb.Append(margin + "  FieldOfViewRotation\r\n");
				sb.Append(m_FieldOfViewRotation.Dump(margin + "  "));

				sb.Append(margin + "  FieldOfViewHorizontalFlip\r\n");
				sb.Append(m_FieldOfViewHorizontalFlip.Dump(margin + "  "));

				sb.Append(margin + "  ImagerPixelSpacing\r\n");
				sb.Append(m_ImagerPixelSpacing.Dump(margin + "  "));

				sb.Append(margin + "  CassetteID\r\n");
				sb.Append(m_CassetteID.Dump(margin + "  "));

				sb.Append(margin + "  PlateID\r\n");
				sb.Append(m_PlateID.Dump(margin + "  "));

				// Lines are joined with "\r\n" as added, with nothing appended after the last
				// element.
				return sb.ToString();
			}
			catch (Exception ee)
			{
				// The exception is logged only when the subsystem's Error level is enabled, and
				// otherwise it is dropped silently.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ee);
				}
				// Instead of throwing, Dump returns this fixed marker, so callers always get a
				// string.
				return "*** Dump Error ***";
			}
		}
	}
}
