/*
 * Holds the equipment attributes of one DICOM module as typed data-element objects, and moves them
 * between those objects and a Sequence. The constructor builds each element with its tag and send
 * rule. Read routes groups 0x8, 0x18 and 0x28 to per-group switches that swap in incoming elements
 * by element number, and DoWrite adds elements back according to each element's Mandatory setting.
 * Between reading and writing, callers use the Set_/GetFirst_ pairs, which treat an attribute as
 * one value, or reach the element objects through the read-only properties. CopyTo fills another
 * module with each element's Copy(), and Dump renders all elements as indented text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{

  public class CGeneralEquipmentModule : IODModuleBase
  {
		/// <summary>
		/// Each field is created in Create() before any other member can run, so the setters and
		/// getters may dereference it without a null check; Read and CopyTo may later replace the
		/// object behind a field.
		/// </summary>
		private LO m_Manufacturer = null;
		private LO m_InstitutionName = null;
		private ST m_InstitutionAddress = null;
		private SH m_StationName = null;
		private LO m_InstitutionalDepartmentName = null;
		private LO m_ManufacturersModelName = null;
		private LO m_DeviceSerialNumber = null;
		private LO m_SoftwareVersions = null;
		private LO m_GantryID = null;
		private DS m_SpatialResolution = null;
		private DA m_DateOfLastCalibration = null;
		private TM m_TimeOfLastCalibration = null;
		/// <summary>
		/// Typed as the base class because it can hold either a US or an SS element: Create starts
		/// it as US, and Read or Set_PixelPaddingValue may swap in an SS.
		/// </summary>
		private DataElementBase m_PixelPaddingValue = null;
		/// <summary>
		/// Returns the live element rather than a snapshot, so changes a caller makes through it,
		/// such as its Mandatory setting or its values, are what DoWrite later sends.
		/// </summary>
		public LO Manufacturer
		{
			get
			{
				return m_Manufacturer;
			}
		}
		/// <summary>
		/// Clears any earlier values before setting Count to 1, so an element read with three
		/// values ends up with exactly the one given here.
		/// </summary>
		public void Set_Manufacturer(string value)
		{
			m_Manufacturer.Empty();
			m_Manufacturer.Count = 1;
			m_Manufacturer[0]=value;
		}
		/// <summary>
		/// Reads only index 0 and ignores any further values; an empty element yields defaultValue,
		/// which may be null.
		/// </summary>
		public string GetFirst_Manufacturer(string defaultValue)
		{
			if(m_Manufacturer.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_Manufacturer[0];
			}
		}
		/// <summary>
		/// Unlike the overload with a default, this one treats an empty element as an error and
		/// throws ApplicationException instead of returning a value.
		/// </summary>
		public string GetFirst_Manufacturer()
		{
			if(m_Manufacturer.Count==0)
			{
				throw new System.ApplicationException("Manufacturer is empty");
			}
			else
			{
				return m_Manufacturer[0];
			}
		}
		public LO InstitutionName
		{
			get
			{
				return m_InstitutionName;
			}
		}
		public void Set_InstitutionName(string value)
		{
			m_InstitutionName.Empty();
			m_InstitutionName.Count = 1;
			m_InstitutionName[0]=value;
		}
		public string GetFirst_InstitutionName(string defaultValue)
		{
			if(m_InstitutionName.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_InstitutionName[0];
			}
		}
		public string GetFirst_InstitutionName()
		{
			if(m_InstitutionName.Count==0)
			{
				throw new System.ApplicationException("InstitutionName is empty");
			}
			else
			{
				return m_InstitutionName[0];
			}
		}
		/// <summary>
		/// Same single-value pattern as above, over an ST element instead of an LO.
		/// </summary>
		public ST InstitutionAddress
		{
			get
			{
				return m_InstitutionAddress;
			}
		}
		public void Set_InstitutionAddress(string value)
		{
			m_InstitutionAddress.Empty();
			m_InstitutionAddress.Count = 1;
			m_InstitutionAddress[0]=value;
		}
		public string GetFirst_InstitutionAddress(string defaultValue)
		{
			if(m_InstitutionAddress.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_InstitutionAddress[0];
			}
		}
		public string GetFirst_InstitutionAddress()
		{
			if(m_InstitutionAddress.Count==0)
			{
				throw new System.ApplicationException("InstitutionAddress is empty");
			}
			else
			{
				return m_InstitutionAddress[0];
			}
		}
		public SH StationName
		{
			get
			{
				return m_StationName;
			}
		}
		public void Set_StationName(string value)
		{
			m_StationName.Empty();
			m_StationName.Count = 1;
			m_StationName[0]=value;
		}
		public string GetFirst_StationName(string defaultValue)
		{
			if(m_StationName.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_StationName[0];
			}
		}
		public string GetFirst_StationName()
		{
			if(m_StationName.Count==0)
			{
				throw new System.ApplicationException("StationName is empty");
			}
			else
			{
				return m_StationName[0];
			}
		}
		public LO InstitutionalDepartmentName
		{
			get
			{
				return m_InstitutionalDepartmentName;
			}
		}
		public void Set_InstitutionalDepartmentName(string value)
		{
			m_InstitutionalDepartmentName.Empty();
			m_InstitutionalDepartmentName.Count = 1;
			m_InstitutionalDepartmentName[0]=value;
		}
		public string GetFirst_InstitutionalDepartmentName(string defaultValue)
		{
			if(m_InstitutionalDepartmentName.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_InstitutionalDepartmentName[0];
			}
		}
		public string GetFirst_InstitutionalDepartmentName()
		{
			if(m_InstitutionalDepartmentName.Count==0)
			{
				throw new System.ApplicationException("InstitutionalDepartmentName is empty");
			}
			else
			{
				return m_InstitutionalDepartmentName[0];
			}
		}
		public LO ManufacturersModelName
		{
			get
			{
				return m_ManufacturersModelName;
			}
		}
		public void Set_ManufacturersModelName(string value)
		{
			m_ManufacturersModelName.Empty();
			m_ManufacturersModelName.Count = 1;
			m_ManufacturersModelName[0]=value;
		}
		public string GetFirst_ManufacturersModelName(string defaultValue)
		{
			if(m_ManufacturersModelName.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_ManufacturersModelName[0];
			}
		}
		public string GetFirst_ManufacturersModelName()
		{
			if(m_ManufacturersModelName.Count==0)
			{
				throw new System.ApplicationException("ManufacturersModelName is empty");
			}
			else
			{
				return m_ManufacturersModelName[0];
			}
		}
		public LO DeviceSerialNumber
		{
			get
			{
				return m_DeviceSerialNumber;
			}
		}
		public void Set_DeviceSerialNumber(string value)
		{
			m_DeviceSerialNumber.Empty();
			m_DeviceSerialNumber.Count = 1;
			m_DeviceSerialNumber[0]=value;
		}
		public string GetFirst_DeviceSerialNumber(string defaultValue)
		{
			if(m_DeviceSerialNumber.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_DeviceSerialNumber[0];
			}
		}
		public string GetFirst_DeviceSerialNumber()
		{
			if(m_DeviceSerialNumber.Count==0)
			{
				throw new System.ApplicationException("DeviceSerialNumber is empty");
			}
			else
			{
				return m_DeviceSerialNumber[0];
			}
		}
		public LO SoftwareVersions
		{
			get
			{
				return m_SoftwareVersions;
			}
		}
		public void Set_SoftwareVersions(string value)
		{
			m_SoftwareVersions.Empty();
			m_SoftwareVersions.Count = 1;
			m_SoftwareVersions[0]=value;
		}
		public string GetFirst_SoftwareVersions(string defaultValue)
		{
			if(m_SoftwareVersions.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_SoftwareVersions[0];
			}
		}
		public string GetFirst_SoftwareVersions()
		{
			if(m_SoftwareVersions.Count==0)
			{
				throw new System.ApplicationException("SoftwareVersions is empty");
			}
			else
			{
				return m_SoftwareVersions[0];
			}
		}
		public LO GantryID
		{
			get
			{
				return m_GantryID;
			}
		}
		public void Set_GantryID(string value)
		{
			m_GantryID.Empty();
			m_GantryID.Count = 1;
			m_GantryID[0]=value;
		}
		public string GetFirst_GantryID(string defaultValue)
		{
			if(m_GantryID.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_GantryID[0];
			}
		}
		public string GetFirst_GantryID()
		{
			if(m_GantryID.Count==0)
			{
				throw new System.ApplicationException("GantryID is empty");
			}
			else
			{
				return m_GantryID[0];
			}
		}
		/// <summary>
		/// The value is set and returned as a string even though the element is DS; these methods
		/// do no numeric conversion.
		/// </summary>
		public DS SpatialResolution
		{
			get
			{
				return m_SpatialResolution;
			}
		}
		public void Set_SpatialResolution(string value)
		{
			m_SpatialResolution.Empty();
			m_SpatialResolution.Count = 1;
			m_SpatialResolution[0]=value;
		}
		public string GetFirst_SpatialResolution(string defaultValue)
		{
			if(m_SpatialResolution.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_SpatialResolution[0];
			}
		}
		public string GetFirst_SpatialResolution()
		{
			if(m_SpatialResolution.Count==0)
			{
				throw new System.ApplicationException("SpatialResolution is empty");
			}
			else
			{
				return m_SpatialResolution[0];
			}
		}
		public DA DateOfLastCalibration
		{
			get
			{
				return m_DateOfLastCalibration;
			}
		}
		/// <summary>
		/// Date and time elements take and return DicomDateTime rather than string, but they follow
		/// the same replace-then-set pattern.
		/// </summary>
		public void Set_DateOfLastCalibration(DicomDateTime value)
		{
			m_DateOfLastCalibration.Empty();
			m_DateOfLastCalibration.Count = 1;
			m_DateOfLastCalibration[0]=value;
		}
		public DicomDateTime GetFirst_DateOfLastCalibration(DicomDateTime defaultValue)
		{
			if(m_DateOfLastCalibration.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_DateOfLastCalibration[0];
			}
		}
		public DicomDateTime GetFirst_DateOfLastCalibration()
		{
			if(m_DateOfLastCalibration.Count==0)
			{
				throw new System.ApplicationException("DateOfLastCalibration is empty");
			}
			else
			{
				return m_DateOfLastCalibration[0];
			}
		}
		public TM TimeOfLastCalibration
		{
			get
			{
				return m_TimeOfLastCalibration;
			}
		}
		public void Set_TimeOfLastCalibration(DicomDateTime value)
		{
			m_TimeOfLastCalibration.Empty();
			m_TimeOfLastCalibration.Count = 1;
			m_TimeOfLastCalibration[0]=value;
		}
		public DicomDateTime GetFirst_TimeOfLastCalibration(DicomDateTime defaultValue)
		{
			if(m_TimeOfLastCalibration.Count==0)
			{
				return defaultValue;
			}
			else
			{
				return m_TimeOfLastCalibration[0];
			}
		}
		public DicomDateTime GetFirst_TimeOfLastCalibration()
		{
			if(m_TimeOfLastCalibration.Count==0)
			{
				throw new System.ApplicationException("TimeOfLastCalibration is empty");
			}
			else
			{
				return m_TimeOfLastCalibration[0];
			}
		}
		/// <summary>
		/// Callers that need the value must check or cast the concrete type, because this may be US
		/// or SS.
		/// </summary>
		public DataElementBase PixelPaddingValue
		{
			get
			{
				return m_PixelPaddingValue;
			}
		}
		/// <summary>
		/// Replaces the whole element object instead of writing into it, so the tag and Mandatory
		/// setting of the object passed in are what DoWrite uses from then on.
		/// </summary>
		public void Set_PixelPaddingValue(US value)
		{
			m_PixelPaddingValue = value;
		}
		/// <summary>
		/// The SS overload allows a signed padding value; either overload discards the element that
		/// was there before.
		/// </summary>
		public void Set_PixelPaddingValue(SS value)
		{
			m_PixelPaddingValue = value;
		}
		/// <summary>
		/// Create runs here so that every field is non-null for the object's lifetime; Copy relies
		/// on this by building a fresh module and overwriting its fields.
		/// </summary>
		public CGeneralEquipmentModule()
		{
			Create();
		}
		private void Create()
		{
			// Each int encodes group and element together: 0x80070 corresponds to group 0x8,
			// element 0x70, which is the case ReadGroup0008 matches for this same field.
			m_Manufacturer = new LO((DicomTag)0x80070);
			// Manufacturer alone is ReqEmpty, so DoWrite emits it even with no value; every other
			// element starts Optional and is written only when it has values.
			m_Manufacturer.Mandatory=Mandatories.ReqEmpty;
			m_InstitutionName = new LO((DicomTag)0x80080);
			m_InstitutionName.Mandatory=Mandatories.Optional;
			m_InstitutionAddress = new ST((DicomTag)0x80081);
			m_InstitutionAddress.Mandatory=Mandatories.Optional;
			m_StationName = new SH((DicomTag)0x81010);
			m_StationName.Mandatory=Mandatories.Optional;
			m_InstitutionalDepartmentName = new LO((DicomTag)0x81040);
			m_InstitutionalDepartmentName.Mandatory=Mandatories.Optional;
			m_ManufacturersModelName = new LO((DicomTag)0x81090);
			m_ManufacturersModelName.Mandatory=Mandatories.Optional;
			m_DeviceSerialNumber = new LO((DicomTag)0x181000);
			m_DeviceSerialNumber.Mandatory=Mandatories.Optional;
			m_SoftwareVersions = new LO((DicomTag)0x181020);
			m_SoftwareVersions.Mandatory=Mandatories.Optional;
			m_GantryID = new LO((DicomTag)0x181008);
			m_GantryID.Mandatory=Mandatories.Optional;
			m_SpatialResolution = new DS((DicomTag)0x181050);
			m_SpatialResolution.Mandatory=Mandatories.Optional;
			m_DateOfLastCalibration = new DA((DicomTag)0x181200);
			m_DateOfLastCalibration.Mandatory=Mandatories.Optional;
			m_TimeOfLastCalibration = new TM((DicomTag)0x181201);
			m_TimeOfLastCalibration.Mandatory=Mandatories.Optional;
			// The default is US; Read replaces it with SS if the incoming element is of that type.
			m_PixelPaddingValue = new US((DicomTag)0x280120);
			m_PixelPaddingValue.Mandatory=Mandatories.Optional;
		}
		/// <summary>
		/// Count checks are left to each element in turn; nothing here catches, so the first
		/// element to throw stops the remaining checks.
		/// </summary>
		public void Validate()
		{
			m_Manufacturer.ValidateCount();
			m_InstitutionName.ValidateCount();
			m_InstitutionAddress.ValidateCount();
			m_StationName.ValidateCount();
			m_InstitutionalDepartmentName.ValidateCount();
			m_ManufacturersModelName.ValidateCount();
			m_DeviceSerialNumber.ValidateCount();
			m_SoftwareVersions.ValidateCount();
			m_GantryID.ValidateCount();
			m_SpatialResolution.ValidateCount();
			m_DateOfLastCalibration.ValidateCount();
			m_TimeOfLastCalibration.ValidateCount();
			m_PixelPaddingValue.ValidateCount();
		}
		/// <summary>
		/// Elements in the group with no matching case are skipped, so unknown attributes are left
		/// out of this module.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase d in group)
			{
				switch(d.Tag.Element)
				{
				// The Type array lists the element classes accepted for this field; SetDataElement
				// receives the field by ref so it can store a different object in it.
				case 0x70:
				{
					Type[] x = new Type[] {typeof(LO)};
					SetDataElement(ref m_Manufacturer, d, x);
				}
				break;
				case 0x80:
				{
					Type[] x = new Type[] {typeof(LO)};
					SetDataElement(ref m_InstitutionName, d, x);
				}
				break;
				case 0x81:
				{
					Type[] x = new Type[] {typeof(ST)};
					SetDataElement(ref m_InstitutionAddress, d, x);
				}
				break;
				case 0x1010:
				{
					Type[] x = new Type[] {typeof(SH)};
					SetDataElement(ref m_StationName, d, x);
				}
				break;
				case 0x1040:
				{
					Type[] x = new Type[] {typeof(LO)};
					SetDataElement(ref m_InstitutionalDepartmentName, d, x);
				}
				break;
				case 0x1090:
				{
					Type[] x = new Type[] {typeof(LO)};
					SetDataElement(ref m_ManufacturersModelName, d, x);
				}
				break;
				}
			}
		}
		/// <summary>
		/// Works like ReadGroup0008 but for group 0x18; the switch matches on the element number
		/// only, since the caller has already chosen the group.
		/// </summary>
		private void ReadGroup0018(Group group)
		{
			foreach(DataElementBase d in group)
			{
				switch(d.Tag.Element)
				{
				case 0x1000:
				{
					Type[] x = new Type[] {typeof(LO)};
					SetDataElement(ref m_DeviceSerialNumber, d, x);
				}
				break;
				case 0x1020:
				{
					Type[] x = new Type[] {typeof(LO)};
					SetDataElement(ref m_SoftwareVersions, d, x);
				}
				break;
				case 0x1008:
				{
					Type[] x = new Type[] {typeof(LO)};
					SetDataElement(ref m_GantryID, d, x);
				}
				break;
				case 0x1050:
				{
					Type[] x = new Type[] {typeof(DS)};
					SetDataElement(ref m_SpatialResolution, d, x);
				}
				break;
				case 0x1200:
				{
					Type[] x = new Type[] {typeof(DA)};
					SetDataElement(ref m_DateOfLastCalibration, d, x);
				}
				break;
				case 0x1201:
				{
					Type[] x = new Type[] {typeof(TM)};
					SetDataElement(ref m_TimeOfLastCalibration, d, x);
				}
				break;
				}
			}
		}
		private void ReadGroup0028(Group group)
		{
			foreach(DataElementBase d in group)
			{
				switch(d.Tag.Element)
				{
				case 0x120:
				{
					// This field accepts two types, matching the two Set_PixelPaddingValue
					// overloads.
					Type[] x = new Type[] {typeof(US),typeof(SS)};
					SetDataElement(ref m_PixelPaddingValue, d, x);
				}
				break;
				}
			}
		}
		/// <summary>
		/// The base class reads its own attributes first; this module then scans the same groups
		/// for its own tags. Groups other than the three below are ignored.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
				case 0x8 : ReadGroup0008(group);break;
				case 0x18: ReadGroup0018(group);break;
				case 0x28: ReadGroup0028(group);break;
				}
			}
		}
		/// <summary>
		/// A worked case with defaults: an empty Manufacturer (ReqEmpty, Count 0) is still added,
		/// while an empty InstitutionName (Optional, Count 0) is left out; a DontSend element is
		/// never added, whatever its Count.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			// The same two-level test repeats for every element below, so changing an element's
			// Mandatory after construction changes whether it is written.
			if(m_Manufacturer.Mandatory != Mandatories.DontSend)
			{
				// Replace is passed as the duplicate flag on every Add, including elements the
				// base class may already have added.
				if((m_Manufacturer.Mandatory==Mandatories.ReqEmpty)||(m_Manufacturer.Count>0))
				{
					outputMsg.Add(m_Manufacturer, Sequence.DupFlag.Replace);
				}
			}
			if(m_InstitutionName.Mandatory != Mandatories.DontSend)
			{
				if((m_InstitutionName.Mandatory==Mandatories.ReqEmpty)||(m_InstitutionName.Count>0))
				{
					outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
				}
			}
			if(m_InstitutionAddress.Mandatory != Mandatories.DontSend)
			{
				if((m_InstitutionAddress.Mandatory==Mandatories.ReqEmpty)||(m_InstitutionAddress.Count>0))
				{
					outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
				}
			}
			if(m_StationName.Mandatory != Mandatories.DontSend)
			{
				if((m_StationName.Mandatory==Mandatories.ReqEmpty)||(m_StationName.Count>0))
				{
					outputMsg.Add(m_StationName, Sequence.DupFlag.Replace);
				}
			}
			if(m_InstitutionalDepartmentName.Mandatory != Mandatories.DontSend)
			{
				if((m_InstitutionalDepartmentName.Mandatory==Mandatories.ReqEmpty)||(m_InstitutionalDepartmentName.Count>0))
				{
					outputMsg.Add(m_InstitutionalDepartmentName, Sequence.DupFlag.Replace);
				}
			}
			if(m_ManufacturersModelName.Mandatory != Mandatories.DontSend)
			{
				if((m_ManufacturersModelName.Mandatory==Mandatories.ReqEmpty)||(m_ManufacturersModelName.Count>0))
				{
					outputMsg.Add(m_ManufacturersModelName, Sequence.DupFlag.Replace);
				}
			}
			if(m_DeviceSerialNumber.Mandatory != Mandatories.DontSend)
			{
				if((m_DeviceSerialNumber.Mandatory==Mandatories.ReqEmpty)||(m_DeviceSerialNumber.Count>0))
				{
					outputMsg.Add(m_DeviceSerialNumber, Sequence.DupFlag.Replace);
				}
			}
			if(m_SoftwareVersions.Mandatory != Mandatories.DontSend)
			{
				if((m_SoftwareVersions.Mandatory==Mandatories.ReqEmpty)||(m_SoftwareVersions.Count>0))
				{
					outputMsg.Add(m_SoftwareVersions, Sequence.DupFlag.Replace);
				}
			}
			if(m_GantryID.Mandatory != Mandatories.DontSend)
			{
				if((m_GantryID.Mandatory==Mandatories.ReqEmpty)||(m_GantryID.Count>0))
				{
					outputMsg.Add(m_GantryID, Sequence.DupFlag.Replace);
				}
			}
			if(m_SpatialResolution.Mandatory != Mandatories.DontSend)
			{
				if((m_SpatialResolution.Mandatory==Mandatories.ReqEmpty)||(m_SpatialResolution.Count>0))
				{
					outputMsg.Add(m_SpatialResolution, Sequence.DupFlag.Replace);
				}
			}
			if(m_DateOfLastCalibration.Mandatory != Mandatories.DontSend)
			{
				if((m_DateOfLastCalibration.Mandatory==Mandatories.ReqEmpty)||(m_DateOfLastCalibration.Count>0))
				{
					outputMsg.Add(m_DateOfLastCalibration, Sequence.DupFlag.Replace);
				}
			}
			if(m_TimeOfLastCalibration.Mandatory != Mandatories.DontSend)
			{
				if((m_TimeOfLastCalibration.Mandatory==Mandatories.ReqEmpty)||(m_TimeOfLastCalibration.Count>0))
				{
					outputMsg.Add(m_TimeOfLastCalibration, Sequence.DupFlag.Replace);
				}
			}
			if(m_PixelPaddingValue.Mandatory != Mandatories.DontSend)
			{
				if((m_PixelPaddingValue.Mandatory==Mandatories.ReqEmpty)||(m_PixelPaddingValue.Count>0))
				{
					outputMsg.Add(m_PixelPaddingValue, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Fills the given module and returns it, so Copy can build and return in one expression.
		/// </summary>
		public CGeneralEquipmentModule CopyTo(CGeneralEquipmentModule to)
		{
			// The base part is copied first, then each field of the target is overwritten with a
			// copy of this module's element.
			base.CopyTo(to);
			to.m_Manufacturer = (LO)m_Manufacturer.Copy();
			to.m_InstitutionName = (LO)m_InstitutionName.Copy();
			to.m_InstitutionAddress = (ST)m_InstitutionAddress.Copy();
			to.m_StationName = (SH)m_StationName.Copy();
			to.m_InstitutionalDepartmentName = (LO)m_InstitutionalDepartmentName.Copy();
			to.m_ManufacturersModelName = (LO)m_ManufacturersModelName.Copy();
			to.m_DeviceSerialNumber = (LO)m_DeviceSerialNumber.Copy();
			to.m_SoftwareVersions = (LO)m_SoftwareVersions.Copy();
			to.m_GantryID = (LO)m_GantryID.Copy();
			to.m_SpatialResolution = (DS)m_SpatialResolution.Copy();
			to.m_DateOfLastCalibration = (DA)m_DateOfLastCalibration.Copy();
			to.m_TimeOfLastCalibration = (TM)m_TimeOfLastCalibration.Copy();
			// There is no cast here because the field is DataElementBase, so whichever of US or SS
			// it currently holds is kept.
			to.m_PixelPaddingValue = m_PixelPaddingValue.Copy();
			return to;
		}
		/// <summary>
		/// The new module's constructor builds default elements that CopyTo then overwrites.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CGeneralEquipmentModule());
		}
		/// <summary>
		/// Each element is printed under its name, and both name and element get the caller's
		/// margin plus two spaces, so nested calls indent one step further.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder s = new StringBuilder();
				// Lines end with CRLF whatever the platform.
				s.Append(margin+"  Manufacturer\r\n");
				s.Append(m_Manufacturer.Dump(margin+"  "));
				s.Append(margin+"  InstitutionName\r\n");
				s.Append(m_InstitutionName.Dump(margin+"  "));
				s.Append(margin+"  InstitutionAddress\r\n");
				s.Append(m_InstitutionAddress.Dump(margin+"  "));
				s.Append(margin+"  StationName\r\n");
				s.Append(m_StationName.Dump(margin+"  "));
				s.Append(margin+"  InstitutionalDepartmentName\r\n");
				s.Append(m_InstitutionalDepartmentName.Dump(margin+"  "));
				s.Append(margin+"  ManufacturersModelName\r\n");
				s.Append(m_ManufacturersModelName.Dump(margin+"  "));
				s.Append(margin+"  DeviceSerialNumber\r\n");
				s.Append(m_DeviceSerialNumber.Dump(margin+"  "));
				s.Append(margin+"  SoftwareVersions\r\n");
				s.Append(m_SoftwareVersions.Dump(margin+"  "));
				s.Append(margin+"  GantryID\r\n");
				s.Append(m_GantryID.Dump(margin+"  "));
				s.Append(margin+"  SpatialResolution\r\n");
				s.Append(m_SpatialResolution.Dump(margin+"  "));
				s.Append(margin+"  DateOfLastCalibration\r\n");
				s.Append(m_DateOfLastCalibration.Dump(margin+"  "));
				s.Append(margin+"  TimeOfLastCalibration\r\n");
				s.Append(m_TimeOfLastCalibration.Dump(margin+"  "));
				s.Append(margin+"  PixelPaddingValue\r\n");
				s.Append(m_PixelPaddingValue.Dump(margin+"  "));
				return s.ToString();
			}
			catch(Exception e)
			{
				// The error is logged only when the subsystem has Error level enabled; either way
				// the method returns the marker text below.
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem,e);
				}
				// Returning a marker string instead of rethrowing lets a caller that dumps several
				// modules carry on after one of them fails.
				return "*** Dump Error ***";
			}
		}
  }
}
