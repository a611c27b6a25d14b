using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.PatientIdentificationModule;
using LorbeRio.Logger;
using OtherPatientIDsSequence = LorbeRio.Common.Lib.IOD.Module.PatientIdentificationModule.OtherPatientIDsSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// PatientIdentificationModule module class
	/// </summary>
	public class CPatientIdentificationModule : IODModuleBase
	{

		/// <summary>Defined tags of PatientsName, attribute data. 0010,0010 (1)</summary> 
		private PN m_PatientsName;
		/// <summary>
		/// Property for m_PatientsName
		/// Defined tags of PatientsName, attribute data
		/// </summary>
		public PN PatientsName 
		{ get{return(m_PatientsName);} }
		/// <summary>Sets the value of PatientsName</summary>
		/// <param name="value">value for PatientsName</param>
		public void Set_PatientsName(PersonName value)
		{
			// Every setter replaces all existing values with exactly one. Empty clears the
			// element, Count = 1 makes index 0 valid, and only then can the value be assigned.
			// Assigning before setting Count would index past the end of an empty element.
			m_PatientsName.Empty();
			m_PatientsName.Count = 1;
			m_PatientsName[0] = value;
		}
		/// <summary>Gets the value of PatientsName</summary>
		/// <param name="defaultValue">Default value of PatientsName</param>
		/// <returns>Returns the first value of PatientsName</returns>
		public PersonName GetFirst_PatientsName(PersonName defaultValue)
		{
			// With no values the caller's default is returned unchanged, and it may be null. Only
			// the first value is returned, even when the element holds several.
			if (m_PatientsName.Count == 0)
			{
				return defaultValue;
			}
			return m_PatientsName[0];
		}
		/// <summary>Gets the value of PatientsName</summary>
		/// <returns>Returns the first value of PatientsName</returns>
		public PersonName GetFirst_PatientsName()
		{
			// An empty element raises ApplicationException instead of returning a value. The same
			// pattern is used by every parameterless GetFirst method in this class.
			if (m_PatientsName.Count == 0)
			{
				throw new System.ApplicationException("PatientsName is empty");
			}
			return m_PatientsName[0];
		}

		/// <summary>Refer to 7.1.1.1 Patient ID. 0010,0020 (1)</summary> 
		private LO m_PatientID;
		/// <summary>
		/// Property for m_PatientID
		/// Refer to 7.1.1.1 Patient ID
		/// </summary>
		public LO PatientID 
		{ get{return(m_PatientID);} }
		/// <summary>Sets the value of PatientID</summary>
		/// <param name="value">value for PatientID</param>
		public void Set_PatientID(string value)
		{
			m_PatientID.Empty();
			m_PatientID.Count = 1;
			m_PatientID[0] = value;
		}
		/// <summary>Gets the value of PatientID</summary>
		/// <param name="defaultValue">Default value of PatientID</param>
		/// <returns>Returns the first value of PatientID</returns>
		public string GetFirst_PatientID(string defaultValue)
		{
			if (m_PatientID.Count == 0)
			{
				return defaultValue;
			}
			return m_PatientID[0];
		}
		/// <summary>Gets the value of PatientID</summary>
		/// <returns>Returns the first value of PatientID</returns>
		public string GetFirst_PatientID()
		{
			if (m_PatientID.Count == 0)
			{
				throw new System.ApplicationException("PatientID is empty");
			}
			return m_PatientID[0];
		}

		/// <summary>Refer to 7.1.1.2 Issuer of Patient ID. 0010,0021 (3)</summary> 
		private LO m_IssuerOfPatientID;
		/// <summary>
		/// Property for m_IssuerOfPatientID
		/// Refer to 7.1.1.2 Issuer of Patient ID
		/// </summary>
		public LO IssuerOfPatientID 
		{ get{return(m_IssuerOfPatientID);} }
		/// <summary>Sets the value of IssuerOfPatientID</summary>
		/// <param name="value">value for IssuerOfPatientID</param>
		public void Set_IssuerOfPatientID(string value)
		{
			m_IssuerOfPatientID.Empty();
			m_IssuerOfPatientID.Count = 1;
			m_IssuerOfPatientID[0] = value;
		}
		/// <summary>Gets the value of IssuerOfPatientID</summary>
		/// <param name="defaultValue">Default value of IssuerOfPatientID</param>
		/// <returns>Returns the first value of IssuerOfPatientID</returns>
		public string GetFirst_IssuerOfPatientID(string defaultValue)
		{
			if (m_IssuerOfPatientID.Count == 0)
			{
				return defaultValue;
			}
			return m_IssuerOfPatientID[0];
		}
		/// <summary>Gets the value of IssuerOfPatientID</summary>
		/// <returns>Returns the first value of IssuerOfPatientID</returns>
		public string GetFirst_IssuerOfPatientID()
		{
			if (m_IssuerOfPatientID.Count == 0)
			{
				throw new System.ApplicationException("IssuerOfPatientID is empty");
			}
			return m_IssuerOfPatientID[0];
		}

		/// <summary>Other patient IDs which may be associated with the patient (e.g.,ID from previous
		/// hospital information systems)
		///  Not recommended for use, refer to Other Patient IDs
		/// Sequence (0010,1002). 0010,1000 (3)</summary> 
		private LO m_OtherPatientIDs;
		/// <summary>
		/// Property for m_OtherPatientIDs
		/// Other patient IDs which may be associated with the patient (e.g.,ID from previous
		/// hospital information systems)
		///  Not recommended for use, refer to Other Patient IDs
		/// Sequence (0010,1002)
		/// </summary>
		public LO OtherPatientIDs 
		{ get{return(m_OtherPatientIDs);} }
		/// <summary>Sets the value of OtherPatientIDs</summary>
		/// <param name="value">value for OtherPatientIDs</param>
		public void Set_OtherPatientIDs(string value)
		{
			m_OtherPatientIDs.Empty();
			m_OtherPatientIDs.Count = 1;
			m_OtherPatientIDs[0] = value;
		}
		/// <summary>Gets the value of OtherPatientIDs</summary>
		/// <param name="defaultValue">Default value of OtherPatientIDs</param>
		/// <returns>Returns the first value of OtherPatientIDs</returns>
		public string GetFirst_OtherPatientIDs(string defaultValue)
		{
			if (m_OtherPatientIDs.Count == 0)
			{
				return defaultValue;
			}
			return m_OtherPatientIDs[0];
		}
		/// <summary>Gets the value of OtherPatientIDs</summary>
		/// <returns>Returns the first value of OtherPatientIDs</returns>
		public string GetFirst_OtherPatientIDs()
		{
			if (m_OtherPatientIDs.Count == 0)
			{
				throw new System.ApplicationException("OtherPatientIDs is empty");
			}
			return m_OtherPatientIDs[0];
		}

		/// <summary>Other patient IDs which may be associated with the patient (e.g.,ID from previous
		/// hospital information systems). 0010,1002 (3)</summary> 
		private OtherPatientIDsSequence.Collection m_OtherPatientIDsSequence;
		/// <summary>
		/// Property for m_OtherPatientIDsSequence
		/// Other patient IDs which may be associated with the patient (e.g.,ID from previous
		/// hospital information systems)
		/// </summary>
		public OtherPatientIDsSequence.Collection OtherPatientIDsSequence 
		{ get{return(m_OtherPatientIDsSequence);} }
		/// <summary>Gets the value of OtherPatientIDsSequence</summary>
		public OtherPatientIDsSequence.Item GetAppend_OtherPatientIDsSequence()
		{
			// Unlike the other getters, this one never fails on an empty sequence. It appends one
			// item when there are none and always returns item 0, so repeated calls return the
			// same item rather than adding more.
			if (m_OtherPatientIDsSequence.Count == 0)
			{
				m_OtherPatientIDsSequence.Append();
			}
			return m_OtherPatientIDsSequence[0];
		}
		/// <summary>Gets the value of OtherPatientIDsSequence</summary>
		/// <returns>Returns the first value of OtherPatientIDsSequence</returns>
		public OtherPatientIDsSequence.Item GetFirst_OtherPatientIDsSequence()
		{
			// Throws when the sequence has no items. Use the overload that takes a default, or
			// GetAppend, when an empty sequence is expected.
			if (m_OtherPatientIDsSequence.Count == 0)
			{
				throw new System.ApplicationException("OtherPatientIDsSequence is empty");
			}
			return m_OtherPatientIDsSequence[0];
		}
		/// <summary>Gets the value of OtherPatientIDsSequence</summary>
		/// <param name="defaultValue">Default value of OtherPatientIDsSequence</param>
		/// <returns>Returns the first value of OtherPatientIDsSequence</returns>
		public OtherPatientIDsSequence.Item GetFirst_OtherPatientIDsSequence(OtherPatientIDsSequence.Item defaultValue)
		{
			if (m_OtherPatientIDsSequence.Count == 0)
			{
				return defaultValue;
			}
			return m_OtherPatientIDsSequence[0];
		}

		/// <summary>Other names by which this patient may be referred (e.g. aliases, pseudonyms, stage
		/// names, etc.). 0010,1001 (3)</summary> 
		private PN m_OtherPatientNames;
		/// <summary>
		/// Property for m_OtherPatientNames
		/// Other names by which this patient may be referred (e.g. aliases, pseudonyms, stage
		/// names, etc.)
		/// </summary>
		public PN OtherPatientNames 
		{ get{return(m_OtherPatientNames);} }
		/// <summary>Sets the value of OtherPatientNames</summary>
		/// <param name="value">value for OtherPatientNames</param>
		public void Set_OtherPatientNames(PersonName value)
		{
			m_OtherPatientNames.Empty();
			m_OtherPatientNames.Count = 1;
			m_OtherPatientNames[0] = value;
		}
		/// <summary>Gets the value of OtherPatientNames</summary>
		/// <param name="defaultValue">Default value of OtherPatientNames</param>
		/// <returns>Returns the first value of OtherPatientNames</returns>
		public PersonName GetFirst_OtherPatientNames(PersonName defaultValue)
		{
			if (m_OtherPatientNames.Count == 0)
			{
				return defaultValue;
			}
			return m_OtherPatientNames[0];
		}
		/// <summary>Gets the value of OtherPatientNames</summary>
		/// <returns>Returns the first value of OtherPatientNames</returns>
		public PersonName GetFirst_OtherPatientNames()
		{
			if (m_OtherPatientNames.Count == 0)
			{
				throw new System.ApplicationException("OtherPatientNames is empty");
			}
			return m_OtherPatientNames[0];
		}

		/// <summary>Name given at birth. 0010,1005 (3)</summary> 
		private PN m_PatientsBirthName;
		/// <summary>
		/// Property for m_PatientsBirthName
		/// Name given at birth
		/// </summary>
		public PN PatientsBirthName 
		{ get{return(m_PatientsBirthName);} }
		/// <summary>Sets the value of PatientsBirthName</summary>
		/// <param name="value">value for PatientsBirthName</param>
		public void Set_PatientsBirthName(PersonName value)
		{
			m_PatientsBirthName.Empty();
			m_PatientsBirthName.Count = 1;
			m_PatientsBirthName[0] = value;
		}
		/// <summary>Gets the value of PatientsBirthName</summary>
		/// <param name="defaultValue">Default value of PatientsBirthName</param>
		/// <returns>Returns the first value of PatientsBirthName</returns>
		public PersonName GetFirst_PatientsBirthName(PersonName defaultValue)
		{
			if (m_PatientsBirthName.Count == 0)
			{
				return defaultValue;
			}
			return m_PatientsBirthName[0];
		}
		/// <summary>Gets the value of PatientsBirthName</summary>
		/// <returns>Returns the first value of PatientsBirthName</returns>
		public PersonName GetFirst_PatientsBirthName()
		{
			if (m_PatientsBirthName.Count == 0)
			{
				throw new System.ApplicationException("PatientsBirthName is empty");
			}
			return m_PatientsBirthName[0];
		}

		/// <summary>Patient's mother's birth name. For the suggested format refer to 9.1.1. 0010,1060
		/// (3)</summary> 
		private PN m_PatientsMothersBirthName;
		/// <summary>
		/// Property for m_PatientsMothersBirthName
		/// Patient's mother's birth name. For the suggested format refer to 9.1.1
		/// </summary>
		public PN PatientsMothersBirthName 
		{ get{return(m_PatientsMothersBirthName);} }
		/// <summary>Sets the value of PatientsMothersBirthName</summary>
		/// <param name="value">value for PatientsMothersBirthName</param>
		public void Set_PatientsMothersBirthName(PersonName value)
		{
			m_PatientsMothersBirthName.Empty();
			m_PatientsMothersBirthName.Count = 1;
			m_PatientsMothersBirthName[0] = value;
		}
		/// <summary>Gets the value of PatientsMothersBirthName</summary>
		/// <param name="defaultValue">Default value of PatientsMothersBirthName</param>
		/// <returns>Returns the first value of PatientsMothersBirthName</returns>
		public PersonName GetFirst_PatientsMothersBirthName(PersonName defaultValue)
		{
			if (m_PatientsMothersBirthName.Count == 0)
			{
				return defaultValue;
			}
			return m_PatientsMothersBirthName[0];
		}
		/// <summary>Gets the value of PatientsMothersBirthName</summary>
		/// <returns>Returns the first value of PatientsMothersBirthName</returns>
		public PersonName GetFirst_PatientsMothersBirthName()
		{
			if (m_PatientsMothersBirthName.Count == 0)
			{
				throw new System.ApplicationException("PatientsMothersBirthName is empty");
			}
			return m_PatientsMothersBirthName[0];
		}

		/// <summary>A URI or other directions for locating the patient's medical record. UID references are
		/// VR of UR and are not LO (0010,1090). 0010,1090 (3)</summary> 
		private LO m_MedicalRecordLocator;
		/// <summary>
		/// Property for m_MedicalRecordLocator
		/// A URI or other directions for locating the patient's medical record. UID references are
		/// VR of UR and are not LO (0010,1090)
		/// </summary>
		public LO MedicalRecordLocator 
		{ get{return(m_MedicalRecordLocator);} }
		/// <summary>Sets the value of MedicalRecordLocator</summary>
		/// <param name="value">value for MedicalRecordLocator</param>
		public void Set_MedicalRecordLocator(string value)
		{
			m_MedicalRecordLocator.Empty();
			m_MedicalRecordLocator.Count = 1;
			m_MedicalRecordLocator[0] = value;
		}
		/// <summary>Gets the value of MedicalRecordLocator</summary>
		/// <param name="defaultValue">Default value of MedicalRecordLocator</param>
		/// <returns>Returns the first value of MedicalRecordLocator</returns>
		public string GetFirst_MedicalRecordLocator(string defaultValue)
		{
			if (m_MedicalRecordLocator.Count == 0)
			{
				return defaultValue;
			}
			return m_MedicalRecordLocator[0];
		}
		/// <summary>Gets the value of MedicalRecordLocator</summary>
		/// <returns>Returns the first value of MedicalRecordLocator</returns>
		public string GetFirst_MedicalRecordLocator()
		{
			if (m_MedicalRecordLocator.Count == 0)
			{
				throw new System.ApplicationException("MedicalRecordLocator is empty");
			}
			return m_MedicalRecordLocator[0];
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		public CPatientIdentificationModule()
		{
			// All fields are filled in here, so the getters and setters never see a null element
			// on a newly built module.
			Create();
		}
		/// <summary>
		/// Every element is created with its own fixed tag and marked Optional. Under the write
		/// rule in DoWrite, an Optional element is therefore sent only when it holds at least one
		/// value. The sequence collection is created without a tag or Mandatory value here.
		/// </summary>
		private void Create()
		{
			// 0x00100010 packs group 0010 into the high 16 bits and element 0010 into the low 16
			// bits; the other tags below follow the same layout.
			m_PatientsName = new PN((DicomTag)0x00100010);
			m_PatientsName.Mandatory = Mandatories.Optional;
			m_PatientID = new LO((DicomTag)0x00100020);
			m_PatientID.Mandatory = Mandatories.Optional;
			m_IssuerOfPatientID = new LO((DicomTag)0x00100021);
			m_IssuerOfPatientID.Mandatory = Mandatories.Optional;
			m_OtherPatientIDs = new LO((DicomTag)0x00101000);
			m_OtherPatientIDs.Mandatory = Mandatories.Optional;
			m_OtherPatientIDsSequence = new OtherPatientIDsSequence.Collection();
			m_OtherPatientNames = new PN((DicomTag)0x00101001);
			m_OtherPatientNames.Mandatory = Mandatories.Optional;
			m_PatientsBirthName = new PN((DicomTag)0x00101005);
			m_PatientsBirthName.Mandatory = Mandatories.Optional;
			m_PatientsMothersBirthName = new PN((DicomTag)0x00101060);
			m_PatientsMothersBirthName.Mandatory = Mandatories.Optional;
			m_MedicalRecordLocator = new LO((DicomTag)0x00101090);
			m_MedicalRecordLocator.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Validate
		/// </summary>
		public void Validate()
		{
			// Checks each element's value count and delegates the sequence to its own Validate.
			// What happens on a bad count is decided by those methods, not here.
			m_PatientsName.ValidateCount();
			m_PatientID.ValidateCount();
			m_IssuerOfPatientID.ValidateCount();
			m_OtherPatientIDs.ValidateCount();
			m_OtherPatientIDsSequence.Validate();
			m_OtherPatientNames.ValidateCount();
			m_PatientsBirthName.ValidateCount();
			m_PatientsMothersBirthName.ValidateCount();
			m_MedicalRecordLocator.ValidateCount();
		}
		/// <summary>
		/// Reads one group-0010 group by dispatching on the element number only, so the group
		/// number must already have been checked by the caller. Elements with no case here are
		/// ignored without error. If the same tag appears twice, the later element is the one kept.
		/// </summary>
		private void ReadGroup0010(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
				case 0x0010: // Patient's Name
					// The type array lists the value representations accepted for this tag.
					// SetDataElement receives the field by ref because it may replace the element
					// object itself rather than fill it in.
					SetDataElement(ref m_PatientsName, dataElement, new System.Type[]{typeof(PN)});
					break;
				case 0x0020: // Patient ID
					SetDataElement(ref m_PatientID, dataElement, new System.Type[]{typeof(LO)});
					break;
				case 0x0021: // Issuer of Patient ID
					SetDataElement(ref m_IssuerOfPatientID, dataElement, new System.Type[]{typeof(LO)});
					break;
				case 0x1000: // Other Patient IDs
					SetDataElement(ref m_OtherPatientIDs, dataElement, new System.Type[]{typeof(LO)});
					break;
				case 0x1002: // Other Patient IDs Sequence
					// An Other Patient IDs Sequence element that is not an SQ is skipped. The
					// continue moves on to the next element of the foreach, not out of the switch,
					// so one malformed item does not stop the rest of the group from being read.
					if(dataElement as SQ == null){continue;}
					m_OtherPatientIDsSequence.Read(dataElement as SQ);
					break;
				case 0x1001: // Other Patient Names
					SetDataElement(ref m_OtherPatientNames, dataElement, new System.Type[]{typeof(PN)});
					break;
				case 0x1005: // Patient's Birth Name
					SetDataElement(ref m_PatientsBirthName, dataElement, new System.Type[]{typeof(PN)});
					break;
				case 0x1060: // Patient's Mother's Birth Name
					SetDataElement(ref m_PatientsMothersBirthName, dataElement, new System.Type[]{typeof(PN)});
					break;
				case 0x1090: // Medical Record Locator
					SetDataElement(ref m_MedicalRecordLocator, dataElement, new System.Type[]{typeof(LO)});
					break;
				}
			}
		}
		/// <summary>
		/// Read
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			// The base module reads its own content first. Only group 0010 is handled afterwards;
			// every other group in the message is left to other modules.
			base.Read(inputMsg);
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
				// Other group numbers fall through with no action.
				case 0x0010:
					ReadGroup0010(group);
					break;
				}
			}
		}
		/// <summary>
		/// DoWrite
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			// Each element below follows the same rule. DontSend always suppresses it. ReqEmpty
			// writes it even when it holds no values. Any other setting writes it only when Count
			// is above zero. DupFlag.Replace means an element with the same tag already in
			// outputMsg is replaced, not duplicated.
			base.DoWrite(outputMsg);
			if(m_PatientsName.Mandatory != Mandatories.DontSend)
			{
				if(m_PatientsName.Mandatory == Mandatories.ReqEmpty ||
					m_PatientsName.Count > 0)
				{
					outputMsg.Add(m_PatientsName,Sequence.DupFlag.Replace);
				}
			}
			if(m_PatientID.Mandatory != Mandatories.DontSend)
			{
				if(m_PatientID.Mandatory == Mandatories.ReqEmpty ||
					m_PatientID.Count > 0)
				{
					outputMsg.Add(m_PatientID,Sequence.DupFlag.Replace);
				}
			}
			if(m_IssuerOfPatientID.Mandatory != Mandatories.DontSend)
			{
				if(m_IssuerOfPatientID.Mandatory == Mandatories.ReqEmpty ||
					m_IssuerOfPatientID.Count > 0)
				{
					outputMsg.Add(m_IssuerOfPatientID,Sequence.DupFlag.Replace);
				}
			}
			if(m_OtherPatientIDs.Mandatory != Mandatories.DontSend)
			{
				if(m_OtherPatientIDs.Mandatory == Mandatories.ReqEmpty ||
					m_OtherPatientIDs.Count > 0)
				{
					outputMsg.Add(m_OtherPatientIDs,Sequence.DupFlag.Replace);
				}
			}
			// The sequence writes itself into outputMsg instead of being added as a single
			// element. Its Mandatory setting comes from the collection, because Create never
			// assigns one to it.
			if(m_OtherPatientIDsSequence.Mandatory != Mandatories.DontSend)
			{
				if(m_OtherPatientIDsSequence.Mandatory == Mandatories.ReqEmpty ||
					m_OtherPatientIDsSequence.Count > 0)
				{
					m_OtherPatientIDsSequence.Write(outputMsg);
				}
			}
			if(m_OtherPatientNames.Mandatory != Mandatories.DontSend)
			{
				if(m_OtherPatientNames.Mandatory == Mandatories.ReqEmpty ||
					m_OtherPatientNames.Count > 0)
				{
					outputMsg.Add(m_OtherPatientNames,Sequence.DupFlag.Replace);
				}
			}
			if(m_PatientsBirthName.Mandatory != Mandatories.DontSend)
			{
				if(m_PatientsBirthName.Mandatory == Mandatories.ReqEmpty ||
					m_PatientsBirthName.Count > 0)
				{
					outputMsg.Add(m_PatientsBirthName,Sequence.DupFlag.Replace);
				}
			}
			if(m_PatientsMothersBirthName.Mandatory != Mandatories.DontSend)
			{
				if(m_PatientsMothersBirthName.Mandatory == Mandatories.ReqEmpty ||
					m_PatientsMothersBirthName.Count > 0)
				{
					outputMsg.Add(m_PatientsMothersBirthName,Sequence.DupFlag.Replace);
				}
			}
			if(m_MedicalRecordLocator.Mandatory != Mandatories.DontSend)
			{
				if(m_MedicalRecordLocator.Mandatory == Mandatories.ReqEmpty ||
					m_MedicalRecordLocator.Count > 0)
				{
					outputMsg.Add(m_MedicalRecordLocator,Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// CopyTo
		/// </summary>
		public CPatientIdentificationModule CopyTo(CPatientIdentificationModule to)
		{
			// Base content is copied first. Each element is then replaced with its own copy, so
			// later changes to this module do not show up in the target through shared element
			// objects. The target is returned so that calls can be chained.
			base.CopyTo(to);
			to.m_PatientsName = (PN)(m_PatientsName.Copy());
			to.m_PatientID = (LO)(m_PatientID.Copy());
			to.m_IssuerOfPatientID = (LO)(m_IssuerOfPatientID.Copy());
			to.m_OtherPatientIDs = (LO)(m_OtherPatientIDs.Copy());
			to.m_OtherPatientIDsSequence = m_OtherPatientIDsSequence.Copy();
			to.m_OtherPatientNames = (PN)(m_OtherPatientNames.Copy());
			to.m_PatientsBirthName = (PN)(m_PatientsBirthName.Copy());
			to.m_PatientsMothersBirthName = (PN)(m_PatientsMothersBirthName.Copy());
			to.m_MedicalRecordLocator = (LO)(m_MedicalRecordLocator.Copy());
			return(to);
		}
		/// <summary>
		/// Copy
		/// </summary>
		public override object Copy()
		{
			// The new module's Create builds fresh elements that CopyTo then overwrites with
			// copies of this module's elements.
			return(CopyTo(new CPatientIdentificationModule()));
		}
		/// <summary>
		/// Dump Contents
		/// </summary>
		public string Dump(string margin)
		{
			// The margin is indented by two spaces for each heading and its contents, so nested
			// dumps line up under the caller's margin.
			try
			{
				System.Text.StringBuilder str = new System.Text.StringBuilder();
				str.Append(margin+"  " + "PatientsName\r\n");
				str.Append(m_PatientsName.Dump(margin+"  "));
				
				str.Append(margin+"  " + "PatientID\r\n");
				str.Append(m_PatientID.Dump(margin+"  "));
				
				str.Append(margin+"  " + "IssuerOfPatientID\r\n");
				str.Append(m_IssuerOfPatientID.Dump(margin+"  "));
				
				str.Append(margin+"  " + "OtherPatientIDs\r\n");
				str.Append(m_OtherPatientIDs.Dump(margin+"  "));
				
				str.Append(margin+"  " + "OtherPatientIDsSequence\r\n");
				str.Append(m_OtherPatientIDsSequence.Dump(margin+"  "));
				
				str.Append(margin+"  " + "OtherPatientNames\r\n");
				str.Append(m_OtherPatientNames.Dump(margin+"  "));
				
				str.Append(margin+"  " + "PatientsBirthName\r\n");
				str.Append(m_PatientsBirthName.Dump(margin+"  "));
				
				str.Append(margin+"  " + "PatientsMothersBirthName\r\n");
				str.Append(m_PatientsMothersBirthName.Dump(margin+"  "));
				
				str.Append(margin+"  " + "MedicalRecordLocator\r\n");
				str.Append(m_MedicalRecordLocator.Dump(margin+"  "));
				
				return(str.ToString());
			}
			catch(Exception excp)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, excp);
				}
				return("*** Dump Error ***");
			}
		}
	}
}
