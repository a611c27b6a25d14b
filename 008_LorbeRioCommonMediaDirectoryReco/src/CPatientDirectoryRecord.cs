/*
 * Holds one DICOM directory record of type "PATIENT" as 24 typed fields: 18 single data elements
 * and 6 nested sequence collections. Callers reach each field through a getter, a single-value
 * setter and first-value readers, or for sequences a get-or-append helper. Create builds every
 * field with its tag and requirement level, so the constructor runs it before anything else
 * touches a field. Read routes the groups of an incoming sequence to three per-group switches that
 * fill matching fields, and DoWrite sends them back according to each field's requirement level.
 * Validate, CopyTo, Copy and Dump walk the same field list, so a new element has to be added to
 * each of them.
 */
using System;
using System.Text;
using System.Collections.Generic;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Media.DirectoryRecords
{
    /// <summary>
    /// Directory record whose record type is passed to the base as "PATIENT"; child study,
    /// structured-document and private records hang off the base's Children list through the Append
    /// methods near the end of the class.
    /// </summary>
    public class CPatientDirectoryRecord : DirectoryRecordBase
    {
	    /// <summary>
	    /// Tag 0x00080005: the high 16 bits are group 0x0008 and the low 16 bits are element
	    /// 0x0005, which is how ReadGroup0008 matches it. Create marks it Optional, so DoWrite
	    /// sends it only once it holds at least one value.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.CS m_SpecificCharacterSet;
		public LorbeRio.Common.Lib.DataElement.CS SpecificCharacterSet
		{
			get { return m_SpecificCharacterSet; }
		}
		/// <summary>
		/// Leaves the element holding exactly one value. Empty drops all existing values, Count = 1
		/// makes a single slot, and slot 0 takes the value. An element that held two values ends
		/// with Count 1 and only the new one.
		/// </summary>
		public void Set_SpecificCharacterSet(string value)
		{
			m_SpecificCharacterSet.Empty();
			m_SpecificCharacterSet.Count = 1;
			m_SpecificCharacterSet[0] = value;
		}
		/// <summary>
		/// Gives back the value at index 0, or defaultValue when Count is 0; any values after the
		/// first are ignored. Use this overload where a missing element is a normal case.
		/// </summary>
		public string GetFirst_SpecificCharacterSet(string defaultValue)
		{
			if (m_SpecificCharacterSet.Count == 0)
				return defaultValue;

			return m_SpecificCharacterSet[0];
		}
		/// <summary>
		/// Same lookup as the overload above, but an empty element raises ApplicationException
		/// naming the field instead of returning a fallback, so call it only where the value must
		/// already be present.
		/// </summary>
		public string GetFirst_SpecificCharacterSet()
		{
			if (m_SpecificCharacterSet.Count == 0)
				throw new ApplicationException("SpecificCharacterSet is empty");

			return m_SpecificCharacterSet[0];
		}

	    /// <summary>
	    /// Tag 0x00100010, read from group 0x0010, element 0x0010. Create marks it ReqEmpty, so
	    /// DoWrite sends it even when it holds no value.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.PN m_PatientsName;
		public LorbeRio.Common.Lib.DataElement.PN PatientsName
		{
			get { return m_PatientsName; }
		}
		/// <summary>
		/// Takes a PersonName object rather than a string; like the other setters, it discards
		/// every earlier name and keeps only this one.
		/// </summary>
		public void Set_PatientsName(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			m_PatientsName.Empty();
			m_PatientsName.Count = 1;
			m_PatientsName[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PatientsName(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
		{
			if (m_PatientsName.Count == 0)
				return defaultValue;

			return m_PatientsName[0];
		}
		/// <summary>
		/// Raises ApplicationException on an empty element; the ReqEmpty level guarantees the
		/// element is written, not that it holds a name.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_PatientsName()
		{
			if (m_PatientsName.Count == 0)
				throw new ApplicationException("PatientsName is empty");

			return m_PatientsName[0];
		}

	    /// <summary>
	    /// Tag 0x00100020, Optional: sent only when at least one value has been set or read.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.LO m_PatientID;
		public LorbeRio.Common.Lib.DataElement.LO PatientID
		{
			get { return m_PatientID; }
		}
		/// <summary>
		/// Replaces all stored IDs with one; callers that need several values must work on the
		/// element through the PatientID property instead.
		/// </summary>
		public void Set_PatientID(string value)
		{
			m_PatientID.Empty();
			m_PatientID.Count = 1;
			m_PatientID[0] = value;
		}
		public string GetFirst_PatientID(string defaultValue)
		{
			if (m_PatientID.Count == 0)
				return defaultValue;

			return m_PatientID[0];
		}
		public string GetFirst_PatientID()
		{
			if (m_PatientID.Count == 0)
				throw new ApplicationException("PatientID is empty");

			return m_PatientID[0];
		}

	    /// <summary>
	    /// Tag 0x00100021, Optional, matched in ReadGroup0010 by element 0x0021.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.LO m_IssuerOfPatientID;
		public LorbeRio.Common.Lib.DataElement.LO IssuerOfPatientID
		{
			get { return m_IssuerOfPatientID; }
		}
		public void Set_IssuerOfPatientID(string value)
		{
			m_IssuerOfPatientID.Empty();
			m_IssuerOfPatientID.Count = 1;
			m_IssuerOfPatientID[0] = value;
		}
		public string GetFirst_IssuerOfPatientID(string defaultValue)
		{
			if (m_IssuerOfPatientID.Count == 0)
				return defaultValue;

			return m_IssuerOfPatientID[0];
		}
		public string GetFirst_IssuerOfPatientID()
		{
			if (m_IssuerOfPatientID.Count == 0)
				throw new ApplicationException("IssuerOfPatientID is empty");

			return m_IssuerOfPatientID[0];
		}

	    /// <summary>
	    /// Tag 0x00100030, a DA element marked ReqEmpty, so an empty birth date is still written by
	    /// DoWrite.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.DA m_PatientsBirthDate;
		public LorbeRio.Common.Lib.DataElement.DA PatientsBirthDate
		{
			get { return m_PatientsBirthDate; }
		}
		/// <summary>
		/// Values are DicomDateTime objects; the TM birth-time field below uses the same value
		/// type.
		/// </summary>
		public void Set_PatientsBirthDate(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_PatientsBirthDate.Empty();
			m_PatientsBirthDate.Count = 1;
			m_PatientsBirthDate[0] = value;
		}
		/// <summary>
		/// Falls back to defaultValue when no date was set or read, rather than producing an empty
		/// DicomDateTime.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PatientsBirthDate(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_PatientsBirthDate.Count == 0)
				return defaultValue;

			return m_PatientsBirthDate[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PatientsBirthDate()
		{
			if (m_PatientsBirthDate.Count == 0)
				throw new ApplicationException("PatientsBirthDate is empty");

			return m_PatientsBirthDate[0];
		}

	    /// <summary>
	    /// Tag 0x00100040, a CS element marked ReqEmpty, so it is always sent while Create's level
	    /// is left as is.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.CS m_PatientsSex;
		public LorbeRio.Common.Lib.DataElement.CS PatientsSex
		{
			get { return m_PatientsSex; }
		}
		public void Set_PatientsSex(string value)
		{
			m_PatientsSex.Empty();
			m_PatientsSex.Count = 1;
			m_PatientsSex[0] = value;
		}
		public string GetFirst_PatientsSex(string defaultValue)
		{
			if (m_PatientsSex.Count == 0)
				return defaultValue;

			return m_PatientsSex[0];
		}
		public string GetFirst_PatientsSex()
		{
			if (m_PatientsSex.Count == 0)
				throw new ApplicationException("PatientsSex is empty");

			return m_PatientsSex[0];
		}

	    /// <summary>
	    /// Nested sequence read from group 0x0008, element 0x1120, so it is filled by ReadGroup0008
	    /// even though the other patient fields come from group 0x0010. Create sets no tag or level
	    /// on it; its Mandatory value comes from the collection class.
	    /// </summary>
	    private LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.ReferencedPatientSequence.Collection m_ReferencedPatientSequence;
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.ReferencedPatientSequence.Collection ReferencedPatientSequence
		{
			get { return m_ReferencedPatientSequence; }
		}
		/// <summary>
		/// Get-or-create: appends one item only when the collection is empty, then always returns
		/// index 0. Repeated calls hand back the same first item and never add a second, so more
		/// items must be added through the collection itself.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.ReferencedPatientSequence.Item GetAppend_ReferencedPatientSequence()
		{
			if (m_ReferencedPatientSequence.Count == 0)
			    m_ReferencedPatientSequence.Append();
			return m_ReferencedPatientSequence[0];
		}
		/// <summary>
		/// Throws ApplicationException on an empty collection; unlike GetAppend it never adds an
		/// item.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.ReferencedPatientSequence.Item GetFirst_ReferencedPatientSequence()
		{
			if (m_ReferencedPatientSequence.Count == 0)
				throw new ApplicationException("ReferencedPatientSequence is empty");

			return m_ReferencedPatientSequence[0];
		}
		/// <summary>
		/// Returns defaultValue for an empty collection without appending, so a read through this
		/// overload leaves the record unchanged.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.ReferencedPatientSequence.Item GetFirst_ReferencedPatientSequence(LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.ReferencedPatientSequence.Item defaultValue)
		{
			if (m_ReferencedPatientSequence.Count == 0)
				return defaultValue;

			return m_ReferencedPatientSequence[0];
		}

	    /// <summary>
	    /// Tag 0x00100032, a TM element marked Optional. Its case in ReadGroup0010 sits after
	    /// element 0x0040, which is harmless because switch cases have no order.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.TM m_PatientsBirthTime;
		public LorbeRio.Common.Lib.DataElement.TM PatientsBirthTime
		{
			get { return m_PatientsBirthTime; }
		}
		/// <summary>
		/// Stores a DicomDateTime like the birth-date setter; nothing here restricts it to a time
		/// part.
		/// </summary>
		public void Set_PatientsBirthTime(LorbeRio.Common.Lib.DataElement.DicomDateTime value)
		{
			m_PatientsBirthTime.Empty();
			m_PatientsBirthTime.Count = 1;
			m_PatientsBirthTime[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PatientsBirthTime(LorbeRio.Common.Lib.DataElement.DicomDateTime defaultValue)
		{
			if (m_PatientsBirthTime.Count == 0)
				return defaultValue;

			return m_PatientsBirthTime[0];
		}
		public LorbeRio.Common.Lib.DataElement.DicomDateTime GetFirst_PatientsBirthTime()
		{
			if (m_PatientsBirthTime.Count == 0)
				throw new ApplicationException("PatientsBirthTime is empty");

			return m_PatientsBirthTime[0];
		}

	    /// <summary>
	    /// Tag 0x00101000, Optional. The setter keeps only one ID even though the element can hold
	    /// several.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.LO m_OtherPatientIDs;
		public LorbeRio.Common.Lib.DataElement.LO OtherPatientIDs
		{
			get { return m_OtherPatientIDs; }
		}
		public void Set_OtherPatientIDs(string value)
		{
			m_OtherPatientIDs.Empty();
			m_OtherPatientIDs.Count = 1;
			m_OtherPatientIDs[0] = value;
		}
		public string GetFirst_OtherPatientIDs(string defaultValue)
		{
			if (m_OtherPatientIDs.Count == 0)
				return defaultValue;

			return m_OtherPatientIDs[0];
		}
		public string GetFirst_OtherPatientIDs()
		{
			if (m_OtherPatientIDs.Count == 0)
				throw new ApplicationException("OtherPatientIDs is empty");

			return m_OtherPatientIDs[0];
		}

	    /// <summary>
	    /// Sequence under group 0x0010, element 0x1002, filled only when the incoming element is an
	    /// SQ.
	    /// </summary>
	    private LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.OtherPatientIDsSequence.Collection m_OtherPatientIDsSequence;
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.OtherPatientIDsSequence.Collection OtherPatientIDsSequence
		{
			get { return m_OtherPatientIDsSequence; }
		}
		/// <summary>
		/// Adds an item only if none exists, so a caller filling the first entry can call this
		/// repeatedly without creating duplicates.
		/// </summary>
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.OtherPatientIDsSequence.Item GetAppend_OtherPatientIDsSequence()
		{
			if (m_OtherPatientIDsSequence.Count == 0)
			    m_OtherPatientIDsSequence.Append();
			return m_OtherPatientIDsSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.OtherPatientIDsSequence.Item GetFirst_OtherPatientIDsSequence()
		{
			if (m_OtherPatientIDsSequence.Count == 0)
				throw new ApplicationException("OtherPatientIDsSequence is empty");

			return m_OtherPatientIDsSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.OtherPatientIDsSequence.Item GetFirst_OtherPatientIDsSequence(LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.OtherPatientIDsSequence.Item defaultValue)
		{
			if (m_OtherPatientIDsSequence.Count == 0)
				return defaultValue;

			return m_OtherPatientIDsSequence[0];
		}

	    /// <summary>
	    /// Tag 0x00101001, a PN element marked Optional; its setter takes a PersonName like
	    /// PatientsName.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.PN m_OtherPatientNames;
		public LorbeRio.Common.Lib.DataElement.PN OtherPatientNames
		{
			get { return m_OtherPatientNames; }
		}
		public void Set_OtherPatientNames(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			m_OtherPatientNames.Empty();
			m_OtherPatientNames.Count = 1;
			m_OtherPatientNames[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_OtherPatientNames(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
		{
			if (m_OtherPatientNames.Count == 0)
				return defaultValue;

			return m_OtherPatientNames[0];
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_OtherPatientNames()
		{
			if (m_OtherPatientNames.Count == 0)
				throw new ApplicationException("OtherPatientNames is empty");

			return m_OtherPatientNames[0];
		}

	    /// <summary>
	    /// Tag 0x00102160, an SH element marked Optional.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.SH m_EthnicGroup;
		public LorbeRio.Common.Lib.DataElement.SH EthnicGroup
		{
			get { return m_EthnicGroup; }
		}
		public void Set_EthnicGroup(string value)
		{
			m_EthnicGroup.Empty();
			m_EthnicGroup.Count = 1;
			m_EthnicGroup[0] = value;
		}
		public string GetFirst_EthnicGroup(string defaultValue)
		{
			if (m_EthnicGroup.Count == 0)
				return defaultValue;

			return m_EthnicGroup[0];
		}
		public string GetFirst_EthnicGroup()
		{
			if (m_EthnicGroup.Count == 0)
				throw new ApplicationException("EthnicGroup is empty");

			return m_EthnicGroup[0];
		}

	    /// <summary>
	    /// Tag 0x00104000, an LT element marked Optional.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.LT m_PatientComments;
		public LorbeRio.Common.Lib.DataElement.LT PatientComments
		{
			get { return m_PatientComments; }
		}
		public void Set_PatientComments(string value)
		{
			m_PatientComments.Empty();
			m_PatientComments.Count = 1;
			m_PatientComments[0] = value;
		}
		public string GetFirst_PatientComments(string defaultValue)
		{
			if (m_PatientComments.Count == 0)
				return defaultValue;

			return m_PatientComments[0];
		}
		public string GetFirst_PatientComments()
		{
			if (m_PatientComments.Count == 0)
				throw new ApplicationException("PatientComments is empty");

			return m_PatientComments[0];
		}

	    /// <summary>
	    /// Tag 0x00102201, Optional; the coded form of the same information sits in
	    /// PatientSpeciesCodeSequence, element 0x2202.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.LO m_PatientSpeciesDescription;
		public LorbeRio.Common.Lib.DataElement.LO PatientSpeciesDescription
		{
			get { return m_PatientSpeciesDescription; }
		}
		public void Set_PatientSpeciesDescription(string value)
		{
			m_PatientSpeciesDescription.Empty();
			m_PatientSpeciesDescription.Count = 1;
			m_PatientSpeciesDescription[0] = value;
		}
		public string GetFirst_PatientSpeciesDescription(string defaultValue)
		{
			if (m_PatientSpeciesDescription.Count == 0)
				return defaultValue;

			return m_PatientSpeciesDescription[0];
		}
		public string GetFirst_PatientSpeciesDescription()
		{
			if (m_PatientSpeciesDescription.Count == 0)
				throw new ApplicationException("PatientSpeciesDescription is empty");

			return m_PatientSpeciesDescription[0];
		}

	    /// <summary>
	    /// Sequence under group 0x0010, element 0x2202, read only from an SQ element.
	    /// </summary>
	    private LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientSpeciesCodeSequence.Collection m_PatientSpeciesCodeSequence;
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientSpeciesCodeSequence.Collection PatientSpeciesCodeSequence
		{
			get { return m_PatientSpeciesCodeSequence; }
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientSpeciesCodeSequence.Item GetAppend_PatientSpeciesCodeSequence()
		{
			if (m_PatientSpeciesCodeSequence.Count == 0)
			    m_PatientSpeciesCodeSequence.Append();
			return m_PatientSpeciesCodeSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientSpeciesCodeSequence.Item GetFirst_PatientSpeciesCodeSequence()
		{
			if (m_PatientSpeciesCodeSequence.Count == 0)
				throw new ApplicationException("PatientSpeciesCodeSequence is empty");

			return m_PatientSpeciesCodeSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientSpeciesCodeSequence.Item GetFirst_PatientSpeciesCodeSequence(LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientSpeciesCodeSequence.Item defaultValue)
		{
			if (m_PatientSpeciesCodeSequence.Count == 0)
				return defaultValue;

			return m_PatientSpeciesCodeSequence[0];
		}

	    /// <summary>
	    /// Tag 0x00102292, Optional; its coded counterpart is PatientBreedCodeSequence, element
	    /// 0x2293.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.LO m_PatientBreedDescription;
		public LorbeRio.Common.Lib.DataElement.LO PatientBreedDescription
		{
			get { return m_PatientBreedDescription; }
		}
		public void Set_PatientBreedDescription(string value)
		{
			m_PatientBreedDescription.Empty();
			m_PatientBreedDescription.Count = 1;
			m_PatientBreedDescription[0] = value;
		}
		public string GetFirst_PatientBreedDescription(string defaultValue)
		{
			if (m_PatientBreedDescription.Count == 0)
				return defaultValue;

			return m_PatientBreedDescription[0];
		}
		public string GetFirst_PatientBreedDescription()
		{
			if (m_PatientBreedDescription.Count == 0)
				throw new ApplicationException("PatientBreedDescription is empty");

			return m_PatientBreedDescription[0];
		}

	    /// <summary>
	    /// Sequence under group 0x0010, element 0x2293.
	    /// </summary>
	    private LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientBreedCodeSequence.Collection m_PatientBreedCodeSequence;
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientBreedCodeSequence.Collection PatientBreedCodeSequence
		{
			get { return m_PatientBreedCodeSequence; }
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientBreedCodeSequence.Item GetAppend_PatientBreedCodeSequence()
		{
			if (m_PatientBreedCodeSequence.Count == 0)
			    m_PatientBreedCodeSequence.Append();
			return m_PatientBreedCodeSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientBreedCodeSequence.Item GetFirst_PatientBreedCodeSequence()
		{
			if (m_PatientBreedCodeSequence.Count == 0)
				throw new ApplicationException("PatientBreedCodeSequence is empty");

			return m_PatientBreedCodeSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientBreedCodeSequence.Item GetFirst_PatientBreedCodeSequence(LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.PatientBreedCodeSequence.Item defaultValue)
		{
			if (m_PatientBreedCodeSequence.Count == 0)
				return defaultValue;

			return m_PatientBreedCodeSequence[0];
		}

	    /// <summary>
	    /// Sequence under group 0x0010, element 0x2294; Create adds it right after the breed code
	    /// sequence with no settings.
	    /// </summary>
	    private LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.Collection m_BreedRegistrationSequence;
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.Collection BreedRegistrationSequence
		{
			get { return m_BreedRegistrationSequence; }
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.Item GetAppend_BreedRegistrationSequence()
		{
			if (m_BreedRegistrationSequence.Count == 0)
			    m_BreedRegistrationSequence.Append();
			return m_BreedRegistrationSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.Item GetFirst_BreedRegistrationSequence()
		{
			if (m_BreedRegistrationSequence.Count == 0)
				throw new ApplicationException("BreedRegistrationSequence is empty");

			return m_BreedRegistrationSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.Item GetFirst_BreedRegistrationSequence(LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.BreedRegistrationSequence.Item defaultValue)
		{
			if (m_BreedRegistrationSequence.Count == 0)
				return defaultValue;

			return m_BreedRegistrationSequence[0];
		}

	    /// <summary>
	    /// Tag 0x00102297, a PN element marked Optional.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.PN m_ResponsiblePerson;
		public LorbeRio.Common.Lib.DataElement.PN ResponsiblePerson
		{
			get { return m_ResponsiblePerson; }
		}
		public void Set_ResponsiblePerson(LorbeRio.Common.Lib.DataElement.PersonName value)
		{
			m_ResponsiblePerson.Empty();
			m_ResponsiblePerson.Count = 1;
			m_ResponsiblePerson[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_ResponsiblePerson(LorbeRio.Common.Lib.DataElement.PersonName defaultValue)
		{
			if (m_ResponsiblePerson.Count == 0)
				return defaultValue;

			return m_ResponsiblePerson[0];
		}
		public LorbeRio.Common.Lib.DataElement.PersonName GetFirst_ResponsiblePerson()
		{
			if (m_ResponsiblePerson.Count == 0)
				throw new ApplicationException("ResponsiblePerson is empty");

			return m_ResponsiblePerson[0];
		}

	    /// <summary>
	    /// Tag 0x00102298, a CS element marked Optional.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.CS m_ResponsiblePersonRole;
		public LorbeRio.Common.Lib.DataElement.CS ResponsiblePersonRole
		{
			get { return m_ResponsiblePersonRole; }
		}
		public void Set_ResponsiblePersonRole(string value)
		{
			m_ResponsiblePersonRole.Empty();
			m_ResponsiblePersonRole.Count = 1;
			m_ResponsiblePersonRole[0] = value;
		}
		public string GetFirst_ResponsiblePersonRole(string defaultValue)
		{
			if (m_ResponsiblePersonRole.Count == 0)
				return defaultValue;

			return m_ResponsiblePersonRole[0];
		}
		public string GetFirst_ResponsiblePersonRole()
		{
			if (m_ResponsiblePersonRole.Count == 0)
				throw new ApplicationException("ResponsiblePersonRole is empty");

			return m_ResponsiblePersonRole[0];
		}

	    /// <summary>
	    /// Tag 0x00102299, Optional.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.LO m_ResponsibleOrganization;
		public LorbeRio.Common.Lib.DataElement.LO ResponsibleOrganization
		{
			get { return m_ResponsibleOrganization; }
		}
		public void Set_ResponsibleOrganization(string value)
		{
			m_ResponsibleOrganization.Empty();
			m_ResponsibleOrganization.Count = 1;
			m_ResponsibleOrganization[0] = value;
		}
		public string GetFirst_ResponsibleOrganization(string defaultValue)
		{
			if (m_ResponsibleOrganization.Count == 0)
				return defaultValue;

			return m_ResponsibleOrganization[0];
		}
		public string GetFirst_ResponsibleOrganization()
		{
			if (m_ResponsibleOrganization.Count == 0)
				throw new ApplicationException("ResponsibleOrganization is empty");

			return m_ResponsibleOrganization[0];
		}

	    /// <summary>
	    /// Tag 0x00120062, read from the separate group 0x0012 by ReadGroup0012; Optional.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.CS m_PatientIdentityRemoved;
		public LorbeRio.Common.Lib.DataElement.CS PatientIdentityRemoved
		{
			get { return m_PatientIdentityRemoved; }
		}
		public void Set_PatientIdentityRemoved(string value)
		{
			m_PatientIdentityRemoved.Empty();
			m_PatientIdentityRemoved.Count = 1;
			m_PatientIdentityRemoved[0] = value;
		}
		public string GetFirst_PatientIdentityRemoved(string defaultValue)
		{
			if (m_PatientIdentityRemoved.Count == 0)
				return defaultValue;

			return m_PatientIdentityRemoved[0];
		}
		public string GetFirst_PatientIdentityRemoved()
		{
			if (m_PatientIdentityRemoved.Count == 0)
				throw new ApplicationException("PatientIdentityRemoved is empty");

			return m_PatientIdentityRemoved[0];
		}

	    /// <summary>
	    /// Tag 0x00120063, Optional, also in group 0x0012.
	    /// </summary>
	    private LorbeRio.Common.Lib.DataElement.LO m_DeIdentificationMethod;
		public LorbeRio.Common.Lib.DataElement.LO DeIdentificationMethod
		{
			get { return m_DeIdentificationMethod; }
		}
		public void Set_DeIdentificationMethod(string value)
		{
			m_DeIdentificationMethod.Empty();
			m_DeIdentificationMethod.Count = 1;
			m_DeIdentificationMethod[0] = value;
		}
		public string GetFirst_DeIdentificationMethod(string defaultValue)
		{
			if (m_DeIdentificationMethod.Count == 0)
				return defaultValue;

			return m_DeIdentificationMethod[0];
		}
		public string GetFirst_DeIdentificationMethod()
		{
			if (m_DeIdentificationMethod.Count == 0)
				throw new ApplicationException("DeIdentificationMethod is empty");

			return m_DeIdentificationMethod[0];
		}

	    /// <summary>
	    /// Sequence under group 0x0012, element 0x0064, read only from an SQ element.
	    /// </summary>
	    private LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.DeIdentificationMethodCodeSequence.Collection m_DeIdentificationMethodCodeSequence;
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.DeIdentificationMethodCodeSequence.Collection DeIdentificationMethodCodeSequence
		{
			get { return m_DeIdentificationMethodCodeSequence; }
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.DeIdentificationMethodCodeSequence.Item GetAppend_DeIdentificationMethodCodeSequence()
		{
			if (m_DeIdentificationMethodCodeSequence.Count == 0)
			    m_DeIdentificationMethodCodeSequence.Append();
			return m_DeIdentificationMethodCodeSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.DeIdentificationMethodCodeSequence.Item GetFirst_DeIdentificationMethodCodeSequence()
		{
			if (m_DeIdentificationMethodCodeSequence.Count == 0)
				throw new ApplicationException("DeIdentificationMethodCodeSequence is empty");

			return m_DeIdentificationMethodCodeSequence[0];
		}
		public LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.DeIdentificationMethodCodeSequence.Item GetFirst_DeIdentificationMethodCodeSequence(LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord.DeIdentificationMethodCodeSequence.Item defaultValue)
		{
			if (m_DeIdentificationMethodCodeSequence.Count == 0)
				return defaultValue;

			return m_DeIdentificationMethodCodeSequence[0];
		}

        /// <summary>
        /// Every field is null until Create runs, so Create must stay in the constructor before any
        /// accessor, Read or DoWrite can be used.
        /// </summary>
        public CPatientDirectoryRecord()
        :base("PATIENT")
        {
            Create();
        }

		/// <summary>
		/// Builds each element with its full 32-bit tag and sets its Mandatory level: ReqEmpty for
		/// PatientsName, PatientsBirthDate and PatientsSex, Optional for the other 15 elements. The
		/// six sequence collections are built with no arguments and keep whatever level their own
		/// class gives them. Copy depends on this running first, since CopyTo then replaces each
		/// freshly built field.
		/// </summary>
		private void Create()
		{
			m_SpecificCharacterSet = new LorbeRio.Common.Lib.DataElement.CS(0x00080005);
			m_SpecificCharacterSet.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PatientsName = new LorbeRio.Common.Lib.DataElement.PN(0x00100010);
			m_PatientsName.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty;
			m_PatientID = new LorbeRio.Common.Lib.DataElement.LO(0x00100020);
			m_PatientID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_IssuerOfPatientID = new LorbeRio.Common.Lib.DataElement.LO(0x00100021);
			m_IssuerOfPatientID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PatientsBirthDate = new LorbeRio.Common.Lib.DataElement.DA(0x00100030);
			m_PatientsBirthDate.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty;
			m_PatientsSex = new LorbeRio.Common.Lib.DataElement.CS(0x00100040);
			m_PatientsSex.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty;
			// This collection is built with no tag, unlike the single elements, and Read matches
			// it by element number (0x1120 in group 0x0008) instead.
			m_ReferencedPatientSequence = new PatientDirectoryRecord.ReferencedPatientSequence.Collection();
			m_PatientsBirthTime = new LorbeRio.Common.Lib.DataElement.TM(0x00100032);
			m_PatientsBirthTime.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_OtherPatientIDs = new LorbeRio.Common.Lib.DataElement.LO(0x00101000);
			m_OtherPatientIDs.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_OtherPatientIDsSequence = new PatientDirectoryRecord.OtherPatientIDsSequence.Collection();
			m_OtherPatientNames = new LorbeRio.Common.Lib.DataElement.PN(0x00101001);
			m_OtherPatientNames.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_EthnicGroup = new LorbeRio.Common.Lib.DataElement.SH(0x00102160);
			m_EthnicGroup.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PatientComments = new LorbeRio.Common.Lib.DataElement.LT(0x00104000);
			m_PatientComments.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PatientSpeciesDescription = new LorbeRio.Common.Lib.DataElement.LO(0x00102201);
			m_PatientSpeciesDescription.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PatientSpeciesCodeSequence = new PatientDirectoryRecord.PatientSpeciesCodeSequence.Collection();
			m_PatientBreedDescription = new LorbeRio.Common.Lib.DataElement.LO(0x00102292);
			m_PatientBreedDescription.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PatientBreedCodeSequence = new PatientDirectoryRecord.PatientBreedCodeSequence.Collection();
			m_BreedRegistrationSequence = new PatientDirectoryRecord.BreedRegistrationSequence.Collection();
			m_ResponsiblePerson = new LorbeRio.Common.Lib.DataElement.PN(0x00102297);
			m_ResponsiblePerson.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ResponsiblePersonRole = new LorbeRio.Common.Lib.DataElement.CS(0x00102298);
			m_ResponsiblePersonRole.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_ResponsibleOrganization = new LorbeRio.Common.Lib.DataElement.LO(0x00102299);
			m_ResponsibleOrganization.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_PatientIdentityRemoved = new LorbeRio.Common.Lib.DataElement.CS(0x00120062);
			m_PatientIdentityRemoved.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_DeIdentificationMethod = new LorbeRio.Common.Lib.DataElement.LO(0x00120063);
			m_DeIdentificationMethod.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			m_DeIdentificationMethodCodeSequence = new PatientDirectoryRecord.DeIdentificationMethodCodeSequence.Collection();
		}

        /// <summary>
        /// Each call creates a new study record, adds it to Children and returns it for the caller
        /// to fill; nothing checks for an existing study, so two calls give two children.
        /// </summary>
        public CStudyDirectoryRecord AppendStudy()
        {
            CStudyDirectoryRecord children = new CStudyDirectoryRecord();
            Children.Add(children);
            return children;
        }

        /// <summary>
        /// Same pattern as AppendStudy for a structured-document child: created, added to Children,
        /// then returned.
        /// </summary>
        public CStructuredDocumentDirectoryRecord AppendStructuredDocument()
        {
            CStructuredDocumentDirectoryRecord children = new CStructuredDocumentDirectoryRecord();
            Children.Add(children);
            return children;
        }

        /// <summary>
        /// Same pattern for a private child record; each call adds another child.
        /// </summary>
        public CPrivateDirectoryRecord AppendPrivate()
        {
            CPrivateDirectoryRecord children = new CPrivateDirectoryRecord();
            Children.Add(children);
            return children;
        }

        /// <summary>
        /// Runs the base checks first, then checks every field in the order Create builds them.
        /// Single elements go through ValidateCount; sequence collections go through their own
        /// Validate.
        /// </summary>
        public override void Validate()
        {
            base.Validate();
			m_SpecificCharacterSet.ValidateCount();
			m_PatientsName.ValidateCount();
			m_PatientID.ValidateCount();
			m_IssuerOfPatientID.ValidateCount();
			m_PatientsBirthDate.ValidateCount();
			m_PatientsSex.ValidateCount();
			// Sequence collections are checked with their own Validate instead of ValidateCount.
			m_ReferencedPatientSequence.Validate();
			m_PatientsBirthTime.ValidateCount();
			m_OtherPatientIDs.ValidateCount();
			m_OtherPatientIDsSequence.Validate();
			m_OtherPatientNames.ValidateCount();
			m_EthnicGroup.ValidateCount();
			m_PatientComments.ValidateCount();
			m_PatientSpeciesDescription.ValidateCount();
			m_PatientSpeciesCodeSequence.Validate();
			m_PatientBreedDescription.ValidateCount();
			m_PatientBreedCodeSequence.Validate();
			m_BreedRegistrationSequence.Validate();
			m_ResponsiblePerson.ValidateCount();
			m_ResponsiblePersonRole.ValidateCount();
			m_ResponsibleOrganization.ValidateCount();
			m_PatientIdentityRemoved.ValidateCount();
			m_DeIdentificationMethod.ValidateCount();
			m_DeIdentificationMethodCodeSequence.Validate();
        }

#region CGroup0008
        /// <summary>
        /// Handles group 0x0008 only. Read has already chosen the group, so the switch looks at the
        /// element part of the tag alone: 0x0005 for the character set, 0x1120 for the referenced
        /// patient sequence.
        /// </summary>
        private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
            {
				switch (dataElement.Tag.Element)
				{
					case 0x00000005:
						// Passes the field by ref with the one element type it accepts, so the
						// base helper SetDataElement can store the incoming element in the field.
						SetDataElement(ref m_SpecificCharacterSet, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS),});
						break;
					case 0x00001120:
						// The sequence is read only when the element really is an SQ; an element
						// with this tag but another class is skipped without error.
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_ReferencedPatientSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
						}
						break;
                    // Other elements of group 0x0008 are ignored here, so this record keeps
                    // nothing from them.
                    default:
                        break;
                }
            }
        }
    #endregion	
#region CGroup0010
        /// <summary>
        /// Maps every element of group 0x0010 that this record knows to its field: 14 single
        /// elements go through SetDataElement and 5 sequences go through their collection's Read. A
        /// tag that appears twice in the group is handled once per appearance, in group order.
        /// </summary>
        private void ReadGroup0010(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
            {
				switch (dataElement.Tag.Element)
				{
					case 0x00000010:
						SetDataElement(ref m_PatientsName, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.PN),});
						break;
					case 0x00000020:
						SetDataElement(ref m_PatientID, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO),});
						break;
					case 0x00000021:
						SetDataElement(ref m_IssuerOfPatientID, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO),});
						break;
					case 0x00000030:
						SetDataElement(ref m_PatientsBirthDate, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.DA),});
						break;
					case 0x00000040:
						SetDataElement(ref m_PatientsSex, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS),});
						break;
					case 0x00000032:
						SetDataElement(ref m_PatientsBirthTime, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.TM),});
						break;
					case 0x00001000:
						SetDataElement(ref m_OtherPatientIDs, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO),});
						break;
					// Element 0x1002 holds a sequence, while its neighbours 0x1000 and 0x1001 are
					// plain LO and PN elements; only an SQ instance is passed to the collection.
					case 0x00001002:
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_OtherPatientIDsSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
						}
						break;
					case 0x00001001:
						SetDataElement(ref m_OtherPatientNames, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.PN),});
						break;
					case 0x00002160:
						SetDataElement(ref m_EthnicGroup, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.SH),});
						break;
					case 0x00004000:
						SetDataElement(ref m_PatientComments, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LT),});
						break;
					case 0x00002201:
						SetDataElement(ref m_PatientSpeciesDescription, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO),});
						break;
					case 0x00002202:
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_PatientSpeciesCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
						}
						break;
					case 0x00002292:
						SetDataElement(ref m_PatientBreedDescription, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO),});
						break;
					case 0x00002293:
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_PatientBreedCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
						}
						break;
					case 0x00002294:
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_BreedRegistrationSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
						}
						break;
					case 0x00002297:
						SetDataElement(ref m_ResponsiblePerson, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.PN),});
						break;
					case 0x00002298:
						SetDataElement(ref m_ResponsiblePersonRole, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS),});
						break;
					case 0x00002299:
						SetDataElement(ref m_ResponsibleOrganization, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO),});
						break;
                    // Unlisted elements of group 0x0010 are skipped.
                    default:
                        break;
                }
            }
        }
    #endregion	
#region CGroup0012
        /// <summary>
        /// Group 0x0012 carries the identity-removed flag (0x0062), the method text (0x0063) and
        /// the method code sequence (0x0064).
        /// </summary>
        private void ReadGroup0012(LorbeRio.Common.Lib.DataElement.Group group)
        {
            foreach (LorbeRio.Common.Lib.DataElement.DataElementBase dataElement in group)
            {
				switch (dataElement.Tag.Element)
				{
					case 0x00000062:
						SetDataElement(ref m_PatientIdentityRemoved, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.CS),});
						break;
					case 0x00000063:
						SetDataElement(ref m_DeIdentificationMethod, dataElement, new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO),});
						break;
					case 0x00000064:
						if (dataElement is LorbeRio.Common.Lib.DataElement.SQ)
						{
							m_DeIdentificationMethodCodeSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)dataElement);
						}
						break;
                    default:
                        break;
                }
            }
        }
    #endregion	
        /// <summary>
        /// Lets the base read its own data first, then visits each group once. GroupNumber is
        /// compared in decimal: 8, 16 and 18 are 0x0008, 0x0010 and 0x0012, the high halves of the
        /// tags set in Create. For example, tag 0x00100030 arrives in group 16 and ReadGroup0010
        /// matches its element 0x0030 to PatientsBirthDate.
        /// </summary>
        public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
            base.Read(inputMsg);
            foreach (LorbeRio.Common.Lib.DataElement.Group workGroup in inputMsg)
            {
                switch(workGroup.GroupNumber)
                {
					case 8:
						ReadGroup0008(workGroup);
						break;
					case 16:
						ReadGroup0010(workGroup);
						break;
					case 18:
						ReadGroup0012(workGroup);
						break;
                    // Groups other than 8, 16 and 18 are not looked at here.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// After the base output, each field is sent by the same three-way rule: DontSend is never
        /// written, ReqEmpty is always written even with no value, and any other level is written
        /// only when Count &gt; 0. With Create's levels and nothing set, only PatientsName,
        /// PatientsBirthDate and PatientsSex of the single elements are added, each empty.
        /// </summary>
        public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
        {
            base.DoWrite(outputMsg);
			// Single elements are added to outputMsg with DupFlag.Replace.
			if (m_SpecificCharacterSet.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_SpecificCharacterSet.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_SpecificCharacterSet.Count > 0))
				    outputMsg.Add(m_SpecificCharacterSet, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientsName.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientsName.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientsName.Count > 0))
				    outputMsg.Add(m_PatientsName, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientID.Count > 0))
				    outputMsg.Add(m_PatientID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_IssuerOfPatientID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_IssuerOfPatientID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_IssuerOfPatientID.Count > 0))
				    outputMsg.Add(m_IssuerOfPatientID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientsBirthDate.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientsBirthDate.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientsBirthDate.Count > 0))
				    outputMsg.Add(m_PatientsBirthDate, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientsSex.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientsSex.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientsSex.Count > 0))
				    outputMsg.Add(m_PatientsSex, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			// Sequence collections are not added as elements; they write themselves into outputMsg
			// through their own Write, under the same level and count rule.
			if (m_ReferencedPatientSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_ReferencedPatientSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ReferencedPatientSequence.Count > 0))
				    m_ReferencedPatientSequence.Write(outputMsg);
			}
			// Fields are added in declaration order, not ascending tag order: birth time 0x0032
			// follows sex 0x0040, and the group 0x0008 sequence comes between group 0x0010
			// elements.
			if (m_PatientsBirthTime.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientsBirthTime.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientsBirthTime.Count > 0))
				    outputMsg.Add(m_PatientsBirthTime, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_OtherPatientIDs.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_OtherPatientIDs.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_OtherPatientIDs.Count > 0))
				    outputMsg.Add(m_OtherPatientIDs, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_OtherPatientIDsSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_OtherPatientIDsSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_OtherPatientIDsSequence.Count > 0))
				    m_OtherPatientIDsSequence.Write(outputMsg);
			}
			if (m_OtherPatientNames.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_OtherPatientNames.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_OtherPatientNames.Count > 0))
				    outputMsg.Add(m_OtherPatientNames, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_EthnicGroup.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_EthnicGroup.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_EthnicGroup.Count > 0))
				    outputMsg.Add(m_EthnicGroup, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientComments.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientComments.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientComments.Count > 0))
				    outputMsg.Add(m_PatientComments, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientSpeciesDescription.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientSpeciesDescription.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientSpeciesDescription.Count > 0))
				    outputMsg.Add(m_PatientSpeciesDescription, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientSpeciesCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientSpeciesCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientSpeciesCodeSequence.Count > 0))
				    m_PatientSpeciesCodeSequence.Write(outputMsg);
			}
			if (m_PatientBreedDescription.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientBreedDescription.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientBreedDescription.Count > 0))
				    outputMsg.Add(m_PatientBreedDescription, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientBreedCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientBreedCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientBreedCodeSequence.Count > 0))
				    m_PatientBreedCodeSequence.Write(outputMsg);
			}
			if (m_BreedRegistrationSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_BreedRegistrationSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_BreedRegistrationSequence.Count > 0))
				    m_BreedRegistrationSequence.Write(outputMsg);
			}
			if (m_ResponsiblePerson.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_ResponsiblePerson.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ResponsiblePerson.Count > 0))
				    outputMsg.Add(m_ResponsiblePerson, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ResponsiblePersonRole.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_ResponsiblePersonRole.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ResponsiblePersonRole.Count > 0))
				    outputMsg.Add(m_ResponsiblePersonRole, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_ResponsibleOrganization.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_ResponsibleOrganization.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ResponsibleOrganization.Count > 0))
				    outputMsg.Add(m_ResponsibleOrganization, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_PatientIdentityRemoved.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_PatientIdentityRemoved.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PatientIdentityRemoved.Count > 0))
				    outputMsg.Add(m_PatientIdentityRemoved, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_DeIdentificationMethod.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_DeIdentificationMethod.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_DeIdentificationMethod.Count > 0))
				    outputMsg.Add(m_DeIdentificationMethod, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			}
			if (m_DeIdentificationMethodCodeSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
                if ((m_DeIdentificationMethodCodeSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_DeIdentificationMethodCodeSequence.Count > 0))
				    m_DeIdentificationMethodCodeSequence.Write(outputMsg);
			}
        }
		/// <summary>
		/// Runs the base copy, then replaces every field of the target with the result of the
		/// matching source field's Copy, and returns the target so calls can be chained. The single
		/// elements' Copy results are cast back to their element types; the sequence collections'
		/// Copy needs no cast.
		/// </summary>
		public CPatientDirectoryRecord CopyTo(CPatientDirectoryRecord to)
		{
			base.CopyTo(to);
			to.m_SpecificCharacterSet = (LorbeRio.Common.Lib.DataElement.CS)m_SpecificCharacterSet.Copy();
			to.m_PatientsName = (LorbeRio.Common.Lib.DataElement.PN)m_PatientsName.Copy();
			to.m_PatientID = (LorbeRio.Common.Lib.DataElement.LO)m_PatientID.Copy();
			to.m_IssuerOfPatientID = (LorbeRio.Common.Lib.DataElement.LO)m_IssuerOfPatientID.Copy();
			to.m_PatientsBirthDate = (LorbeRio.Common.Lib.DataElement.DA)m_PatientsBirthDate.Copy();
			to.m_PatientsSex = (LorbeRio.Common.Lib.DataElement.CS)m_PatientsSex.Copy();
			// Collections come back already typed from their own Copy.
			to.m_ReferencedPatientSequence = m_ReferencedPatientSequence.Copy();
			to.m_PatientsBirthTime = (LorbeRio.Common.Lib.DataElement.TM)m_PatientsBirthTime.Copy();
			to.m_OtherPatientIDs = (LorbeRio.Common.Lib.DataElement.LO)m_OtherPatientIDs.Copy();
			to.m_OtherPatientIDsSequence = m_OtherPatientIDsSequence.Copy();
			to.m_OtherPatientNames = (LorbeRio.Common.Lib.DataElement.PN)m_OtherPatientNames.Copy();
			to.m_EthnicGroup = (LorbeRio.Common.Lib.DataElement.SH)m_EthnicGroup.Copy();
			to.m_PatientComments = (LorbeRio.Common.Lib.DataElement.LT)m_PatientComments.Copy();
			to.m_PatientSpeciesDescription = (LorbeRio.Common.Lib.DataElement.LO)m_PatientSpeciesDescription.Copy();
			to.m_PatientSpeciesCodeSequence = m_PatientSpeciesCodeSequence.Copy();
			to.m_PatientBreedDescription = (LorbeRio.Common.Lib.DataElement.LO)m_PatientBreedDescription.Copy();
			to.m_PatientBreedCodeSequence = m_PatientBreedCodeSequence.Copy();
			to.m_BreedRegistrationSequence = m_BreedRegistrationSequence.Copy();
			to.m_ResponsiblePerson = (LorbeRio.Common.Lib.DataElement.PN)m_ResponsiblePerson.Copy();
			to.m_ResponsiblePersonRole = (LorbeRio.Common.Lib.DataElement.CS)m_ResponsiblePersonRole.Copy();
			to.m_ResponsibleOrganization = (LorbeRio.Common.Lib.DataElement.LO)m_ResponsibleOrganization.Copy();
			to.m_PatientIdentityRemoved = (LorbeRio.Common.Lib.DataElement.CS)m_PatientIdentityRemoved.Copy();
			to.m_DeIdentificationMethod = (LorbeRio.Common.Lib.DataElement.LO)m_DeIdentificationMethod.Copy();
			to.m_DeIdentificationMethodCodeSequence = m_DeIdentificationMethodCodeSequence.Copy();
			return to;
		}
		/// <summary>
		/// A new record first builds default fields through its constructor's Create, then CopyTo
		/// overwrites every one of them, so the default fields it built are replaced, not merged.
		/// </summary>
		public override object Copy()
		{
			return this.CopyTo(new CPatientDirectoryRecord());
		}
		/// <summary>
		/// Builds a text tree: for each field, a line with margin plus two spaces and the field
		/// name ending in CRLF, then that field's own Dump at the deeper margin. With margin "" the
		/// first line is "  SpecificCharacterSet" followed by SpecificCharacterSet.Dump("  ").
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "  SpecificCharacterSet\r\n");
				sb.Append(m_SpecificCharacterSet.Dump(margin + "  "));
				sb.Append(margin + "  PatientsName\r\n");
				sb.Append(m_PatientsName.Dump(margin + "  "));
				sb.Append(margin + "  PatientID\r\n");
				sb.Append(m_PatientID.Dump(margin + "  "));
				sb.Append(margin + "  IssuerOfPatientID\r\n");
				sb.Append(m_IssuerOfPatientID.Dump(margin + "  "));
				sb.Append(margin + "  PatientsBirthDate\r\n");
				sb.Append(m_PatientsBirthDate.Dump(margin + "  "));
				sb.Append(margin + "  PatientsSex\r\n");
				sb.Append(m_PatientsSex.Dump(margin + "  "));
				sb.Append(margin + "  ReferencedPatientSequence\r\n");
				sb.Append(m_ReferencedPatientSequence.Dump(margin + "  "));
				sb.Append(margin + "  PatientsBirthTime\r\n");
				sb.Append(m_PatientsBirthTime.Dump(margin + "  "));
				sb.Append(margin + "  OtherPatientIDs\r\n");
				sb.Append(m_OtherPatientIDs.Dump(margin + "  "));
				sb.Append(margin + "  OtherPatientIDsSequence\r\n");
				sb.Append(m_OtherPatientIDsSequence.Dump(margin + "  "));
				sb.Append(margin + "  OtherPatientNames\r\n");
				sb.Append(m_OtherPatientNames.Dump(margin + "  "));
				sb.Append(margin + "  EthnicGroup\r\n");
				sb.Append(m_EthnicGroup.Dump(margin + "  "));
				sb.Append(margin + "  PatientComments\r\n");
				sb.Append(m_PatientComments.Dump(margin + "  "));
				sb.Append(margin + "  PatientSpeciesDescription\r\n");
				sb.Append(m_PatientSpeciesDescription.Dump(margin + "  "));
				sb.Append(margin + "  PatientSpeciesCodeSequence\r\n");
				sb.Append(m_PatientSpeciesCodeSequence.Dump(margin + "  "));
				sb.Append(margin + "  PatientBreedDescription\r\n");
				sb.Append(m_PatientBreedDescription.Dump(margin + "  "));
				sb.Append(margin + "  PatientBreedCodeSequence\r\n");
				sb.Append(m_PatientBreedCodeSequence.Dump(margin + "  "));
				sb.Append(margin + "  BreedRegistrationSequence\r\n");
				sb.Append(m_BreedRegistrationSequence.Dump(margin + "  "));
				sb.Append(margin + "  ResponsiblePerson\r\n");
				sb.Append(m_ResponsiblePerson.Dump(margin + "  "));
				sb.Append(margin + "  ResponsiblePersonRole\r\n");
				sb.Append(m_ResponsiblePersonRole.Dump(margin + "  "));
				sb.Append(margin + "  ResponsibleOrganization\r\n");
				sb.Append(m_ResponsibleOrganization.Dump(margin + "  "));
				sb.Append(margin + "  PatientIdentityRemoved\r\n");
				sb.Append(m_PatientIdentityRemoved.Dump(margin + "  "));
				sb.Append(margin + "  DeIdentificationMethod\r\n");
				sb.Append(m_DeIdentificationMethod.Dump(margin + "  "));
				sb.Append(margin + "  DeIdentificationMethodCodeSequence\r\n");
				sb.Append(m_DeIdentificationMethodCodeSequence.Dump(margin + "  "));
				return sb.ToString();
			}
			catch (Exception ex)
			{
				// Any exception while building the text is logged only when the error level is
				// enabled for this subsystem; either way the caller gets the fixed marker below
				// instead of partial text.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}
    }
}
