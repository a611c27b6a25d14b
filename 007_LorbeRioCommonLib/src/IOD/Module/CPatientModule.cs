/*
 * Holds the patient attributes of a data set as element fields and sequence collections, and moves
 * them between a Sequence message and those fields. The constructor runs Create, which builds each
 * field (single-valued elements with their tag) and gives each single-valued element a Mandatory
 * level. Read then walks groups 0x0008, 0x0010 and 0x0012 of the input and routes each element, by
 * its element number, into the matching field. DoWrite sends the fields back to an output Sequence
 * according to their Mandatory level and count. The Set_, GetFirst_ and GetAppend_ members work on
 * the first value only. Create, Validate, Read, DoWrite, CopyTo and Dump each list the fields by
 * hand, so a new attribute needs an entry in every one of them.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module
{
    /// <summary>
    /// Overrides Read, DoWrite and Copy of IODModuleBase, and each override calls the base version
    /// first, so base-class data is handled before the patient fields.
    /// </summary>
    public class CPatientModule : IODModuleBase
    {
        /// <summary>
        /// Built in Create with Mandatories.ReqEmpty, and filled by Read from element 0x0010 of
        /// group 0x0010; it stays null until Create has run.
        /// </summary>
        PN m_PatientsName;
        /// <summary>
        /// Returns the field object itself, so values changed through it are the ones DoWrite
        /// sends; a reference taken earlier can stop being the live field, because Read and CopyTo
        /// may assign a new object to the field.
        /// </summary>
        public PN PatientsName { get { return m_PatientsName; } }
        /// <summary>
        /// Clears the element, sizes it to one value and fills slot 0, in that order, so afterwards
        /// Count is exactly 1 whatever was held before; for example two names read from a message
        /// are replaced by this single one.
        /// </summary>
        public void Set_PatientsName(PersonName value)
        {
            m_PatientsName.Empty();
            m_PatientsName.Count = 1;
            m_PatientsName[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when the element holds no value, otherwise slot 0; any values after
        /// the first are ignored, so with names A and B read in, A comes back.
        /// </summary>
        public PersonName GetFirst_PatientsName(PersonName defaultValue)
        {
            if (m_PatientsName.Count == 0)
                return defaultValue;
            else
                return m_PatientsName[0];
        }
        /// <summary>
        /// Throws ApplicationException instead of returning a fallback, so calling it on a field
        /// that Read left empty fails; the overload with a default suits fields that may be absent.
        /// </summary>
        public PersonName GetFirst_PatientsName()
        {
            if (m_PatientsName.Count == 0)
                throw new ApplicationException("PatientsName is empty");
            return m_PatientsName[0];
        }
        /// <summary>
        /// Built with Mandatories.ReqEmpty and read from element 0x0020 of group 0x0010.
        /// </summary>
        LO m_PatientID;
        public LO PatientID { get { return m_PatientID; } }
        /// <summary>
        /// Stores value as given, with no check of length or null here; any earlier values are
        /// dropped.
        /// </summary>
        public void Set_PatientID(string value)
        {
            m_PatientID.Empty();
            m_PatientID.Count = 1;
            m_PatientID[0] = value;
        }
        /// <summary>
        /// Same pattern as the other defaulted getters: defaultValue on Count 0, else slot 0.
        /// </summary>
        public string GetFirst_PatientID(string defaultValue)
        {
            if (m_PatientID.Count == 0)
                return defaultValue;
            else
                return m_PatientID[0];
        }
        /// <summary>
        /// Throws when PatientID holds no value.
        /// </summary>
        public string GetFirst_PatientID()
        {
            if (m_PatientID.Count == 0)
                throw new ApplicationException("PatientID is empty");
            return m_PatientID[0];
        }
        /// <summary>
        /// Built with Mandatories.Optional, so DoWrite leaves it out while it holds no value; read
        /// from element 0x0021 of group 0x0010.
        /// </summary>
        LO m_IssuerOfPatientID;
        public LO IssuerOfPatientID { get { return m_IssuerOfPatientID; } }
        /// <summary>
        /// Replaces any earlier issuer values with this single one.
        /// </summary>
        public void Set_IssuerOfPatientID(string value)
        {
            m_IssuerOfPatientID.Empty();
            m_IssuerOfPatientID.Count = 1;
            m_IssuerOfPatientID[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first issuer.
        /// </summary>
        public string GetFirst_IssuerOfPatientID(string defaultValue)
        {
            if (m_IssuerOfPatientID.Count == 0)
                return defaultValue;
            else
                return m_IssuerOfPatientID[0];
        }
        /// <summary>
        /// Throws when no issuer value is present.
        /// </summary>
        public string GetFirst_IssuerOfPatientID()
        {
            if (m_IssuerOfPatientID.Count == 0)
                throw new ApplicationException("IssuerOfPatientID is empty");
            return m_IssuerOfPatientID[0];
        }
        /// <summary>
        /// Built with Mandatories.ReqEmpty and read from element 0x0030 of group 0x0010; it stores
        /// DicomDateTime values, the same value type the birth-time field uses.
        /// </summary>
        DA m_PatientsBirthDate;
        public DA PatientsBirthDate { get { return m_PatientsBirthDate; } }
        /// <summary>
        /// Replaces any earlier date with this single DicomDateTime.
        /// </summary>
        public void Set_PatientsBirthDate(DicomDateTime value)
        {
            m_PatientsBirthDate.Empty();
            m_PatientsBirthDate.Count = 1;
            m_PatientsBirthDate[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first stored date.
        /// </summary>
        public DicomDateTime GetFirst_PatientsBirthDate(DicomDateTime defaultValue)
        {
            if (m_PatientsBirthDate.Count == 0)
                return defaultValue;
            else
                return m_PatientsBirthDate[0];
        }
        /// <summary>
        /// Throws when no birth date is present.
        /// </summary>
        public DicomDateTime GetFirst_PatientsBirthDate()
        {
            if (m_PatientsBirthDate.Count == 0)
                throw new ApplicationException("PatientsBirthDate is empty");
            return m_PatientsBirthDate[0];
        }
        /// <summary>
        /// Built with Mandatories.ReqEmpty and read from element 0x0040 of group 0x0010; the value
        /// is stored as a plain string with no check here.
        /// </summary>
        CS m_PatientsSex;
        public CS PatientsSex { get { return m_PatientsSex; } }
        /// <summary>
        /// Replaces any earlier value with this single string.
        /// </summary>
        public void Set_PatientsSex(string value)
        {
            m_PatientsSex.Empty();
            m_PatientsSex.Count = 1;
            m_PatientsSex[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first string.
        /// </summary>
        public string GetFirst_PatientsSex(string defaultValue)
        {
            if (m_PatientsSex.Count == 0)
                return defaultValue;
            else
                return m_PatientsSex[0];
        }
        /// <summary>
        /// Throws when the field holds no value.
        /// </summary>
        public string GetFirst_PatientsSex()
        {
            if (m_PatientsSex.Count == 0)
                throw new ApplicationException("PatientsSex is empty");
            return m_PatientsSex[0];
        }
        /// <summary>
        /// Read fills this collection from element 0x1120 of group 0x0008, not group 0x0010 like
        /// most fields here; Create sets no Mandatory on it, so its level is whatever the
        /// collection type starts with.
        /// </summary>
        PatientModule.ReferencedPatientSequence.Collection m_ReferencedPatientSequence;
        public PatientModule.ReferencedPatientSequence.Collection ReferencedPatientSequence { get { return m_ReferencedPatientSequence; } }
        /// <summary>
        /// Appends an item only when the collection is empty, then returns item 0; a second call
        /// returns that same item and never adds another, so further items have to be added through
        /// the collection itself.
        /// </summary>
        public PatientModule.ReferencedPatientSequence.Item GetAppend_ReferencedPatientSequence()
        {
            if (m_ReferencedPatientSequence.Count == 0)
                m_ReferencedPatientSequence.Append();
            return m_ReferencedPatientSequence[0];
        }
        /// <summary>
        /// Throws when the collection has no item; unlike GetAppend_, it never adds one.
        /// </summary>
        public PatientModule.ReferencedPatientSequence.Item GetFirst_ReferencedPatientSequence()
        {
            if (m_ReferencedPatientSequence.Count == 0)
                throw new ApplicationException("ReferencedPatientSequence is empty");
            return m_ReferencedPatientSequence[0];
        }
        /// <summary>
        /// Returns defaultValue when the collection has no item, else item 0, without changing the
        /// collection.
        /// </summary>
        public PatientModule.ReferencedPatientSequence.Item GetFirst_ReferencedPatientSequence(PatientModule.ReferencedPatientSequence.Item defaultValue)
        {
            if (m_ReferencedPatientSequence.Count == 0)
                return defaultValue;
            else
                return m_ReferencedPatientSequence[0];
        }
        /// <summary>
        /// Built with Mandatories.Optional and read from element 0x0032 of group 0x0010; it holds
        /// DicomDateTime values, like the birth date.
        /// </summary>
        TM m_PatientsBirthTime;
        public TM PatientsBirthTime { get { return m_PatientsBirthTime; } }
        /// <summary>
        /// Replaces any earlier birth time with this single value.
        /// </summary>
        public void Set_PatientsBirthTime(DicomDateTime value)
        {
            m_PatientsBirthTime.Empty();
            m_PatientsBirthTime.Count = 1;
            m_PatientsBirthTime[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first time value.
        /// </summary>
        public DicomDateTime GetFirst_PatientsBirthTime(DicomDateTime defaultValue)
        {
            if (m_PatientsBirthTime.Count == 0)
                return defaultValue;
            else
                return m_PatientsBirthTime[0];
        }
        /// <summary>
        /// Throws when no birth time is present.
        /// </summary>
        public DicomDateTime GetFirst_PatientsBirthTime()
        {
            if (m_PatientsBirthTime.Count == 0)
                throw new ApplicationException("PatientsBirthTime is empty");
            return m_PatientsBirthTime[0];
        }
        /// <summary>
        /// Optional element read from element 0x1000 of group 0x0010; the element can hold several
        /// IDs, but Set_ and GetFirst_ only see one.
        /// </summary>
        LO m_OtherPatientIDs;
        public LO OtherPatientIDs { get { return m_OtherPatientIDs; } }
        /// <summary>
        /// Leaves exactly one ID, so setting a second ID through this method replaces the first one
        /// instead of adding to it.
        /// </summary>
        public void Set_OtherPatientIDs(string value)
        {
            m_OtherPatientIDs.Empty();
            m_OtherPatientIDs.Count = 1;
            m_OtherPatientIDs[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else only the first of the IDs.
        /// </summary>
        public string GetFirst_OtherPatientIDs(string defaultValue)
        {
            if (m_OtherPatientIDs.Count == 0)
                return defaultValue;
            else
                return m_OtherPatientIDs[0];
        }
        /// <summary>
        /// Throws when no other ID is present.
        /// </summary>
        public string GetFirst_OtherPatientIDs()
        {
            if (m_OtherPatientIDs.Count == 0)
                throw new ApplicationException("OtherPatientIDs is empty");
            return m_OtherPatientIDs[0];
        }
        /// <summary>
        /// Read from element 0x1002 of group 0x0010, and only when that element is an SQ.
        /// </summary>
        PatientModule.OtherPatientIDsSequence.Collection m_OtherPatientIDsSequence;
        public PatientModule.OtherPatientIDsSequence.Collection OtherPatientIDsSequence { get { return m_OtherPatientIDsSequence; } }
        /// <summary>
        /// Appends an item only when empty, then returns item 0; repeated calls share one item.
        /// </summary>
        public PatientModule.OtherPatientIDsSequence.Item GetAppend_OtherPatientIDsSequence()
        {
            if (m_OtherPatientIDsSequence.Count == 0)
                m_OtherPatientIDsSequence.Append();
            return m_OtherPatientIDsSequence[0];
        }
        /// <summary>
        /// Throws when the collection has no item.
        /// </summary>
        public PatientModule.OtherPatientIDsSequence.Item GetFirst_OtherPatientIDsSequence()
        {
            if (m_OtherPatientIDsSequence.Count == 0)
                throw new ApplicationException("OtherPatientIDsSequence is empty");
            return m_OtherPatientIDsSequence[0];
        }
        /// <summary>
        /// Returns defaultValue when there is no item, without appending one.
        /// </summary>
        public PatientModule.OtherPatientIDsSequence.Item GetFirst_OtherPatientIDsSequence(PatientModule.OtherPatientIDsSequence.Item defaultValue)
        {
            if (m_OtherPatientIDsSequence.Count == 0)
                return defaultValue;
            else
                return m_OtherPatientIDsSequence[0];
        }
        /// <summary>
        /// Optional element read from element 0x1001 of group 0x0010, which Read handles after
        /// 0x1002 in its switch; the order of the cases has no effect.
        /// </summary>
        PN m_OtherPatientNames;
        public PN OtherPatientNames { get { return m_OtherPatientNames; } }
        /// <summary>
        /// Replaces all earlier names with this single name.
        /// </summary>
        public void Set_OtherPatientNames(PersonName value)
        {
            m_OtherPatientNames.Empty();
            m_OtherPatientNames.Count = 1;
            m_OtherPatientNames[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first name.
        /// </summary>
        public PersonName GetFirst_OtherPatientNames(PersonName defaultValue)
        {
            if (m_OtherPatientNames.Count == 0)
                return defaultValue;
            else
                return m_OtherPatientNames[0];
        }
        /// <summary>
        /// Throws when no other name is present.
        /// </summary>
        public PersonName GetFirst_OtherPatientNames()
        {
            if (m_OtherPatientNames.Count == 0)
                throw new ApplicationException("OtherPatientNames is empty");
            return m_OtherPatientNames[0];
        }
        /// <summary>
        /// Optional element read from element 0x2160 of group 0x0010.
        /// </summary>
        SH m_EthnicGroup;
        public SH EthnicGroup { get { return m_EthnicGroup; } }
        /// <summary>
        /// Replaces any earlier value with this single string.
        /// </summary>
        public void Set_EthnicGroup(string value)
        {
            m_EthnicGroup.Empty();
            m_EthnicGroup.Count = 1;
            m_EthnicGroup[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first value.
        /// </summary>
        public string GetFirst_EthnicGroup(string defaultValue)
        {
            if (m_EthnicGroup.Count == 0)
                return defaultValue;
            else
                return m_EthnicGroup[0];
        }
        /// <summary>
        /// Throws when the field holds no value.
        /// </summary>
        public string GetFirst_EthnicGroup()
        {
            if (m_EthnicGroup.Count == 0)
                throw new ApplicationException("EthnicGroup is empty");
            return m_EthnicGroup[0];
        }
        /// <summary>
        /// Optional element read from element 0x4000 of group 0x0010.
        /// </summary>
        LT m_PatientComments;
        public LT PatientComments { get { return m_PatientComments; } }
        /// <summary>
        /// Replaces any earlier comment with this single string.
        /// </summary>
        public void Set_PatientComments(string value)
        {
            m_PatientComments.Empty();
            m_PatientComments.Count = 1;
            m_PatientComments[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first comment.
        /// </summary>
        public string GetFirst_PatientComments(string defaultValue)
        {
            if (m_PatientComments.Count == 0)
                return defaultValue;
            else
                return m_PatientComments[0];
        }
        /// <summary>
        /// Throws when no comment is present.
        /// </summary>
        public string GetFirst_PatientComments()
        {
            if (m_PatientComments.Count == 0)
                throw new ApplicationException("PatientComments is empty");
            return m_PatientComments[0];
        }
        /// <summary>
        /// Optional element read from element 0x2201 of group 0x0010.
        /// </summary>
        LO m_PatientSpeciesDescription;
        public LO PatientSpeciesDescription { get { return m_PatientSpeciesDescription; } }
        /// <summary>
        /// Replaces any earlier description with this single string.
        /// </summary>
        public void Set_PatientSpeciesDescription(string value)
        {
            m_PatientSpeciesDescription.Empty();
            m_PatientSpeciesDescription.Count = 1;
            m_PatientSpeciesDescription[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first description.
        /// </summary>
        public string GetFirst_PatientSpeciesDescription(string defaultValue)
        {
            if (m_PatientSpeciesDescription.Count == 0)
                return defaultValue;
            else
                return m_PatientSpeciesDescription[0];
        }
        /// <summary>
        /// Throws when no description is present.
        /// </summary>
        public string GetFirst_PatientSpeciesDescription()
        {
            if (m_PatientSpeciesDescription.Count == 0)
                throw new ApplicationException("PatientSpeciesDescription is empty");
            return m_PatientSpeciesDescription[0];
        }
        /// <summary>
        /// Read from element 0x2202 of group 0x0010 when that element is an SQ.
        /// </summary>
        PatientModule.PatientSpeciesCodeSequence.Collection m_PatientSpeciesCodeSequence;
        public PatientModule.PatientSpeciesCodeSequence.Collection PatientSpeciesCodeSequence { get { return m_PatientSpeciesCodeSequence; } }
        /// <summary>
        /// Appends an item only when empty and returns item 0, so callers can fill the first item
        /// without checking Count first.
        /// </summary>
        public PatientModule.PatientSpeciesCodeSequence.Item GetAppend_PatientSpeciesCodeSequence()
        {
            if (m_PatientSpeciesCodeSequence.Count == 0)
                m_PatientSpeciesCodeSequence.Append();
            return m_PatientSpeciesCodeSequence[0];
        }
        /// <summary>
        /// Throws when the collection has no item.
        /// </summary>
        public PatientModule.PatientSpeciesCodeSequence.Item GetFirst_PatientSpeciesCodeSequence()
        {
            if (m_PatientSpeciesCodeSequence.Count == 0)
                throw new ApplicationException("PatientSpeciesCodeSequence is empty");
            return m_PatientSpeciesCodeSequence[0];
        }
        /// <summary>
        /// Returns defaultValue when there is no item.
        /// </summary>
        public PatientModule.PatientSpeciesCodeSequence.Item GetFirst_PatientSpeciesCodeSequence(PatientModule.PatientSpeciesCodeSequence.Item defaultValue)
        {
            if (m_PatientSpeciesCodeSequence.Count == 0)
                return defaultValue;
            else
                return m_PatientSpeciesCodeSequence[0];
        }
        /// <summary>
        /// Optional element read from element 0x2292 of group 0x0010.
        /// </summary>
        LO m_PatientBreedDescription;
        public LO PatientBreedDescription { get { return m_PatientBreedDescription; } }
        /// <summary>
        /// Replaces any earlier description with this single string.
        /// </summary>
        public void Set_PatientBreedDescription(string value)
        {
            m_PatientBreedDescription.Empty();
            m_PatientBreedDescription.Count = 1;
            m_PatientBreedDescription[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first description.
        /// </summary>
        public string GetFirst_PatientBreedDescription(string defaultValue)
        {
            if (m_PatientBreedDescription.Count == 0)
                return defaultValue;
            else
                return m_PatientBreedDescription[0];
        }
        /// <summary>
        /// Throws when no description is present.
        /// </summary>
        public string GetFirst_PatientBreedDescription()
        {
            if (m_PatientBreedDescription.Count == 0)
                throw new ApplicationException("PatientBreedDescription is empty");
            return m_PatientBreedDescription[0];
        }
        /// <summary>
        /// Read from element 0x2293 of group 0x0010 when that element is an SQ.
        /// </summary>
        PatientModule.PatientBreedCodeSequence.Collection m_PatientBreedCodeSequence;
        public PatientModule.PatientBreedCodeSequence.Collection PatientBreedCodeSequence { get { return m_PatientBreedCodeSequence; } }
        /// <summary>
        /// Appends an item only when empty, then returns item 0.
        /// </summary>
        public PatientModule.PatientBreedCodeSequence.Item GetAppend_PatientBreedCodeSequence()
        {
            if (m_PatientBreedCodeSequence.Count == 0)
                m_PatientBreedCodeSequence.Append();
            return m_PatientBreedCodeSequence[0];
        }
        /// <summary>
        /// Throws when the collection has no item.
        /// </summary>
        public PatientModule.PatientBreedCodeSequence.Item GetFirst_PatientBreedCodeSequence()
        {
            if (m_PatientBreedCodeSequence.Count == 0)
                throw new ApplicationException("PatientBreedCodeSequence is empty");
            return m_PatientBreedCodeSequence[0];
        }
        /// <summary>
        /// Returns defaultValue when there is no item.
        /// </summary>
        public PatientModule.PatientBreedCodeSequence.Item GetFirst_PatientBreedCodeSequence(PatientModule.PatientBreedCodeSequence.Item defaultValue)
        {
            if (m_PatientBreedCodeSequence.Count == 0)
                return defaultValue;
            else
                return m_PatientBreedCodeSequence[0];
        }
        /// <summary>
        /// Read from element 0x2294 of group 0x0010 when that element is an SQ.
        /// </summary>
        PatientModule.BreedRegistrationSequence.Collection m_BreedRegistrationSequence;
        public PatientModule.BreedRegistrationSequence.Collection BreedRegistrationSequence { get { return m_BreedRegistrationSequence; } }
        /// <summary>
        /// Appends an item only when empty; a later call gets the same item back, so a second
        /// registration needs the collection's own Append.
        /// </summary>
        public PatientModule.BreedRegistrationSequence.Item GetAppend_BreedRegistrationSequence()
        {
            if (m_BreedRegistrationSequence.Count == 0)
                m_BreedRegistrationSequence.Append();
            return m_BreedRegistrationSequence[0];
        }
        /// <summary>
        /// Throws when the collection has no item.
        /// </summary>
        public PatientModule.BreedRegistrationSequence.Item GetFirst_BreedRegistrationSequence()
        {
            if (m_BreedRegistrationSequence.Count == 0)
                throw new ApplicationException("BreedRegistrationSequence is empty");
            return m_BreedRegistrationSequence[0];
        }
        /// <summary>
        /// Returns defaultValue when there is no item.
        /// </summary>
        public PatientModule.BreedRegistrationSequence.Item GetFirst_BreedRegistrationSequence(PatientModule.BreedRegistrationSequence.Item defaultValue)
        {
            if (m_BreedRegistrationSequence.Count == 0)
                return defaultValue;
            else
                return m_BreedRegistrationSequence[0];
        }
        /// <summary>
        /// Optional element read from element 0x2297 of group 0x0010.
        /// </summary>
        PN m_ResponsiblePerson;
        public PN ResponsiblePerson { get { return m_ResponsiblePerson; } }
        /// <summary>
        /// Replaces any earlier name with this single name.
        /// </summary>
        public void Set_ResponsiblePerson(PersonName value)
        {
            m_ResponsiblePerson.Empty();
            m_ResponsiblePerson.Count = 1;
            m_ResponsiblePerson[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first name.
        /// </summary>
        public PersonName GetFirst_ResponsiblePerson(PersonName defaultValue)
        {
            if (m_ResponsiblePerson.Count == 0)
                return defaultValue;
            else
                return m_ResponsiblePerson[0];
        }
        /// <summary>
        /// Throws when no name is present.
        /// </summary>
        public PersonName GetFirst_ResponsiblePerson()
        {
            if (m_ResponsiblePerson.Count == 0)
                throw new ApplicationException("ResponsiblePerson is empty");
            return m_ResponsiblePerson[0];
        }
        /// <summary>
        /// Optional element read from element 0x2298 of group 0x0010.
        /// </summary>
        CS m_ResponsiblePersonRole;
        public CS ResponsiblePersonRole { get { return m_ResponsiblePersonRole; } }
        /// <summary>
        /// Replaces any earlier role with this single string.
        /// </summary>
        public void Set_ResponsiblePersonRole(string value)
        {
            m_ResponsiblePersonRole.Empty();
            m_ResponsiblePersonRole.Count = 1;
            m_ResponsiblePersonRole[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first role.
        /// </summary>
        public string GetFirst_ResponsiblePersonRole(string defaultValue)
        {
            if (m_ResponsiblePersonRole.Count == 0)
                return defaultValue;
            else
                return m_ResponsiblePersonRole[0];
        }
        /// <summary>
        /// Throws when no role is present.
        /// </summary>
        public string GetFirst_ResponsiblePersonRole()
        {
            if (m_ResponsiblePersonRole.Count == 0)
                throw new ApplicationException("ResponsiblePersonRole is empty");
            return m_ResponsiblePersonRole[0];
        }
        /// <summary>
        /// Optional element read from element 0x2299 of group 0x0010.
        /// </summary>
        LO m_ResponsibleOrganization;
        public LO ResponsibleOrganization { get { return m_ResponsibleOrganization; } }
        /// <summary>
        /// Replaces any earlier value with this single string.
        /// </summary>
        public void Set_ResponsibleOrganization(string value)
        {
            m_ResponsibleOrganization.Empty();
            m_ResponsibleOrganization.Count = 1;
            m_ResponsibleOrganization[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first value.
        /// </summary>
        public string GetFirst_ResponsibleOrganization(string defaultValue)
        {
            if (m_ResponsibleOrganization.Count == 0)
                return defaultValue;
            else
                return m_ResponsibleOrganization[0];
        }
        /// <summary>
        /// Throws when the field holds no value.
        /// </summary>
        public string GetFirst_ResponsibleOrganization()
        {
            if (m_ResponsibleOrganization.Count == 0)
                throw new ApplicationException("ResponsibleOrganization is empty");
            return m_ResponsibleOrganization[0];
        }
        /// <summary>
        /// Optional element read from element 0x0062 of group 0x0012; it is one of three fields
        /// taken from that group.
        /// </summary>
        CS m_PatientIdentityRemoved;
        public CS PatientIdentityRemoved { get { return m_PatientIdentityRemoved; } }
        /// <summary>
        /// Replaces any earlier value with this single string; the string is not checked here.
        /// </summary>
        public void Set_PatientIdentityRemoved(string value)
        {
            m_PatientIdentityRemoved.Empty();
            m_PatientIdentityRemoved.Count = 1;
            m_PatientIdentityRemoved[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first value.
        /// </summary>
        public string GetFirst_PatientIdentityRemoved(string defaultValue)
        {
            if (m_PatientIdentityRemoved.Count == 0)
                return defaultValue;
            else
                return m_PatientIdentityRemoved[0];
        }
        /// <summary>
        /// Throws when the field holds no value.
        /// </summary>
        public string GetFirst_PatientIdentityRemoved()
        {
            if (m_PatientIdentityRemoved.Count == 0)
                throw new ApplicationException("PatientIdentityRemoved is empty");
            return m_PatientIdentityRemoved[0];
        }
        /// <summary>
        /// Optional element read from element 0x0063 of group 0x0012.
        /// </summary>
        LO m_DeIdentificationMethod;
        public LO DeIdentificationMethod { get { return m_DeIdentificationMethod; } }
        /// <summary>
        /// Replaces any earlier method with this single string.
        /// </summary>
        public void Set_DeIdentificationMethod(string value)
        {
            m_DeIdentificationMethod.Empty();
            m_DeIdentificationMethod.Count = 1;
            m_DeIdentificationMethod[0] = value;
        }
        /// <summary>
        /// Returns defaultValue when empty, else the first value.
        /// </summary>
        public string GetFirst_DeIdentificationMethod(string defaultValue)
        {
            if (m_DeIdentificationMethod.Count == 0)
                return defaultValue;
            else
                return m_DeIdentificationMethod[0];
        }
        /// <summary>
        /// Throws when the field holds no value.
        /// </summary>
        public string GetFirst_DeIdentificationMethod()
        {
            if (m_DeIdentificationMethod.Count == 0)
                throw new ApplicationException("DeIdentificationMethod is empty");
            return m_DeIdentificationMethod[0];
        }
        /// <summary>
        /// Read from element 0x0064 of group 0x0012 when that element is an SQ.
        /// </summary>
        PatientModule.DeIdentificationMethodCodeSequence.Collection m_DeIdentificationMethodCodeSequence;
        public PatientModule.DeIdentificationMethodCodeSequence.Collection DeIdentificationMethodCodeSequence { get { return m_DeIdentificationMethodCodeSequence; } }
        /// <summary>
        /// Appends an item only when empty, then returns item 0.
        /// </summary>
        public PatientModule.DeIdentificationMethodCodeSequence.Item GetAppend_DeIdentificationMethodCodeSequence()
        {
            if (m_DeIdentificationMethodCodeSequence.Count == 0)
                m_DeIdentificationMethodCodeSequence.Append();
            return m_DeIdentificationMethodCodeSequence[0];
        }
        /// <summary>
        /// Throws when the collection has no item.
        /// </summary>
        public PatientModule.DeIdentificationMethodCodeSequence.Item GetFirst_DeIdentificationMethodCodeSequence()
        {
            if (m_DeIdentificationMethodCodeSequence.Count == 0)
                throw new ApplicationException("DeIdentificationMethodCodeSequence is empty");
            return m_DeIdentificationMethodCodeSequence[0];
        }
        /// <summary>
        /// Returns defaultValue when there is no item.
        /// </summary>
        public PatientModule.DeIdentificationMethodCodeSequence.Item GetFirst_DeIdentificationMethodCodeSequence(PatientModule.DeIdentificationMethodCodeSequence.Item defaultValue)
        {
            if (m_DeIdentificationMethodCodeSequence.Count == 0)
                return defaultValue;
            else
                return m_DeIdentificationMethodCodeSequence[0];
        }

        // Class initialize processing
        public CPatientModule() : base()
        {
            // Must run before any accessor is used, because every field is null until Create
            // assigns it; Copy relies on this to get a target whose fields exist before CopyTo
            // replaces them.
            Create();
        }
        // Management information creation processing
        void Create()
        {
            // Management information creation
            m_PatientsName = new PN(Tags.PatientName);
            // ReqEmpty makes DoWrite add this element even with no value, so the output always
            // carries PatientName unless the level is later changed to DontSend.
            m_PatientsName.Mandatory = Mandatories.ReqEmpty;
            m_PatientID = new LO(Tags.PatientID);
            m_PatientID.Mandatory = Mandatories.ReqEmpty;
            m_IssuerOfPatientID = new LO(Tags.IssuerOfPatientID);
            // Optional means DoWrite adds the element only when it holds at least one value.
            m_IssuerOfPatientID.Mandatory = Mandatories.Optional;
            m_PatientsBirthDate = new DA(Tags.PatientBirthDate);
            m_PatientsBirthDate.Mandatory = Mandatories.ReqEmpty;
            m_PatientsSex = new CS(Tags.PatientSex);
            m_PatientsSex.Mandatory = Mandatories.ReqEmpty;
            // The collections get no Mandatory here, unlike the single-valued elements beside
            // them.
            m_ReferencedPatientSequence = new PatientModule.ReferencedPatientSequence.Collection();
            m_PatientsBirthTime = new TM(Tags.PatientBirthTime);
            m_PatientsBirthTime.Mandatory = Mandatories.Optional;
            m_OtherPatientIDs = new LO(Tags.OtherPatientIDs);
            m_OtherPatientIDs.Mandatory = Mandatories.Optional;
            m_OtherPatientIDsSequence = new PatientModule.OtherPatientIDsSequence.Collection();
            m_OtherPatientNames = new PN(Tags.OtherPatientNames);
            m_OtherPatientNames.Mandatory = Mandatories.Optional;
            m_EthnicGroup = new SH(Tags.EthnicGroup);
            m_EthnicGroup.Mandatory = Mandatories.Optional;
            m_PatientComments = new LT(Tags.PatientComments);
            m_PatientComments.Mandatory = Mandatories.Optional;
            m_PatientSpeciesDescription = new LO(Tags.PatientSpeciesDescription);
            m_PatientSpeciesDescription.Mandatory = Mandatories.Optional;
            m_PatientSpeciesCodeSequence = new PatientModule.PatientSpeciesCodeSequence.Collection();
            m_PatientBreedDescription = new LO(Tags.PatientBreedDescription);
            m_PatientBreedDescription.Mandatory = Mandatories.Optional;
            m_PatientBreedCodeSequence = new PatientModule.PatientBreedCodeSequence.Collection();
            m_BreedRegistrationSequence = new PatientModule.BreedRegistrationSequence.Collection();
            m_ResponsiblePerson = new PN(Tags.ResponsiblePerson);
            m_ResponsiblePerson.Mandatory = Mandatories.Optional;
            m_ResponsiblePersonRole = new CS(Tags.ResponsiblePersonRole);
            m_ResponsiblePersonRole.Mandatory = Mandatories.Optional;
            m_ResponsibleOrganization = new LO(Tags.ResponsibleOrganization);
            m_ResponsibleOrganization.Mandatory = Mandatories.Optional;
            m_PatientIdentityRemoved = new CS(Tags.PatientIdentityRemoved);
            m_PatientIdentityRemoved.Mandatory = Mandatories.Optional;
            // Tags.DeidentificationMethod is spelled with a lower-case i, unlike the field name;
            // the tag member is used as it stands.
            m_DeIdentificationMethod = new LO(Tags.DeidentificationMethod);
            m_DeIdentificationMethod.Mandatory = Mandatories.Optional;
            // Last field built, and it matches the last entry in Validate, DoWrite, CopyTo and
            // Dump.
            m_DeIdentificationMethodCodeSequence = new PatientModule.DeIdentificationMethodCodeSequence.Collection();
        }

        // Check up the validity of information contained in the Data Set
        public void Validate()
        {
            // Single-valued elements are checked with ValidateCount and collections with Validate,
            // in declaration order; nothing is caught here, so any exception from a check ends
            // Validate at that field.
            m_PatientsName.ValidateCount();
            m_PatientID.ValidateCount();
            m_IssuerOfPatientID.ValidateCount();
            m_PatientsBirthDate.ValidateCount();
            m_PatientsSex.ValidateCount();
            // Collections are checked through their own Validate, which can cover their items as
            // well as their count.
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

        // for reading  ------------------------
        private void ReadGroup0010(Group group)
        {
            // Visits every element in the group once; elements whose number has no case below are
            // skipped and leave no trace in this module.
            foreach (DataElementBase dataElement in group)
            {
                // Only the element number is compared, because Read has already chosen this method
                // by group 0x0010.
                switch (dataElement.Tag.Element)
                {
                    case 0x0010:     // PatientsName
                        // The field is passed by ref, which lets the base-class call assign a new
                        // object to it; the Type array lists the one type accepted for this tag.
                        SetDataElement(ref m_PatientsName,
                            dataElement, new System.Type[] { typeof(PN) });
                        break;
                    case 0x0020:     // PatientID
                        SetDataElement(ref m_PatientID,
                            dataElement, new System.Type[] { typeof(LO) });
                        break;
                    case 0x0021:     // IssuerOfPatientID
                        SetDataElement(ref m_IssuerOfPatientID,
                            dataElement, new System.Type[] { typeof(LO) });
                        break;
                    case 0x0030:     // PatientsBirthDate
                        SetDataElement(ref m_PatientsBirthDate,
                            dataElement, new System.Type[] { typeof(DA) });
                        break;
                    // The cases are not in element order (0x0040 comes before 0x0032); a switch
                    // matches by value, so order has no effect.
                    case 0x0040:   // PatientsSex
                        SetDataElement(ref m_PatientsSex,
                            dataElement, new System.Type[] { typeof(CS) });
                        break;
                    // Birth time sits at element 0x0032, between birth date and sex in element
                    // order.
                    case 0x0032:     // PatientsBirthTime
                        SetDataElement(ref m_PatientsBirthTime,
                            dataElement, new System.Type[] { typeof(TM) });
                        break;
                    case 0x1000:    // OtherPatientIDs
                        SetDataElement(ref m_OtherPatientIDs,
                            dataElement, new System.Type[] { typeof(LO) });
                        break;
                    // A sequence element is read only when it really is an SQ; an element with
                    // this number of any other type is ignored without error.
                    case 0x1002:    // OtherPatientIDsSequence
                        if (dataElement is SQ)
                            m_OtherPatientIDsSequence.Read((SQ)dataElement);
                        break;
                    // 0x1001 follows 0x1002 in the list; as with the other cases, the order does
                    // not matter.
                    case 0x1001:    // OtherPatientNames
                        SetDataElement(ref m_OtherPatientNames,
                            dataElement, new System.Type[] { typeof(PN) });
                        break;
                    case 0x2160:   // EthnicGroup
                        SetDataElement(ref m_EthnicGroup,
                            dataElement, new System.Type[] { typeof(SH) });
                        break;
                    case 0x4000:    // PatientComments
                        SetDataElement(ref m_PatientComments,
                            dataElement, new System.Type[] { typeof(LT) });
                        break;
                    // Species, breed and responsible-party elements lie in the 0x22xx range of
                    // group 0x0010.
                    case 0x2201:	// PatientSpeciesDescription
                        SetDataElement(ref m_PatientSpeciesDescription,
                            dataElement, new System.Type[] { typeof(LO) });
                        break;
                    // Same SQ check as the other sequence cases.
                    case 0x2202:	// PatientSpeciesCodeSequence
                        if (dataElement is SQ)
                            m_PatientSpeciesCodeSequence.Read((SQ)dataElement);
                        break;
                    case 0x2292:	// PatientBreedDescription
                        SetDataElement(ref m_PatientBreedDescription,
                            dataElement, new System.Type[] { typeof(LO) });
                        break;
                    case 0x2293:	// PatientBreedCodeSequence
                        if (dataElement is SQ)
                            m_PatientBreedCodeSequence.Read((SQ)dataElement);
                        break;
                    case 0x2294:	// BreedRegistrationSequence
                        if (dataElement is SQ)
                            m_BreedRegistrationSequence.Read((SQ)dataElement);
                        break;
                    // Responsible person is read as a name element like PatientsName.
                    case 0x2297:	// ResponsiblePerson
                        SetDataElement(ref m_ResponsiblePerson,
                            dataElement, new System.Type[] { typeof(PN) });	
                        break;
                    case 0x2298:	// ResponsiblePersonRole
                        SetDataElement(ref m_ResponsiblePersonRole,
                            dataElement, new System.Type[] { typeof(CS) });
                        break;
                    case 0x2299:	// ResponsibleOrganization
                        SetDataElement(ref m_ResponsibleOrganization, 
                            dataElement, new System.Type[] { typeof(LO) });
                        break;
                }
            }
        }
        /// <summary>
        /// Group 0x0008 feeds only ReferencedPatientSequence; every other element of that group is
        /// ignored here.
        /// </summary>
        private void ReadGroup0008(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    case 0x1120:    // ReferencedPatientSequence
                        // Read only when the element is an SQ, as in group 0x0010.
                        if (dataElement is SQ)
                            m_ReferencedPatientSequence.Read((SQ)dataElement);
                        break;
                }
            }
        }
        /// <summary>
        /// Group 0x0012 feeds the three de-identification fields; the case values 0x62, 0x63 and
        /// 0x64 equal 0x0062, 0x0063 and 0x0064.
        /// </summary>
        private void ReadGroup0012(Group group)
        {
            foreach (DataElementBase dataElement in group)
            {
                switch (dataElement.Tag.Element)
                {
                    // Stored through SetDataElement like the group 0x0010 elements.
                    case 0x62:  // Patient Identity Removed
                        SetDataElement(ref m_PatientIdentityRemoved,
                            dataElement, new System.Type[] { typeof(CS) });
                        break;
                    case 0x63:  // De-identification Method
                        SetDataElement(ref m_DeIdentificationMethod,
                            dataElement, new System.Type[] { typeof(LO) });
                        break;
                    case 0x64:  // De-identification Method Code Sequence
                        // Read only when the element is an SQ.
                        if (dataElement is SQ)
                            m_DeIdentificationMethodCodeSequence.Read((SQ)dataElement);
                        break;
                }
            }
        }

        /// <summary>
        /// Dispatches each group of the input to the reader for its group number; groups with no
        /// case are skipped.
        /// </summary>
        public override void Read(Sequence inputMsg)
        {
            // The base class reads its part of the message before the patient groups are routed.
            base.Read(inputMsg);
            foreach (Group group in inputMsg)
            {
                // For example a group with number 0x0012 goes to ReadGroup0012, and a group 0x0020
                // matches no case and is skipped.
                switch (group.GroupNumber)
                {
                    case 0x0008:
                        ReadGroup0008(group);
                        break;
                    case 0x0010:
                        ReadGroup0010(group);
                        break;
                    case 0x0012:
                        ReadGroup0012(group);
                        break;
                    // This case does nothing, which has the same effect as a group with no case at
                    // all.
                    case 0x0011:
                        break;
                }
            }
        }

        // for writing -------------------------

        public override void DoWrite(Sequence outputMsg)
        {
            // The base class writes its own elements first; the patient elements follow in
            // declaration order.
            base.DoWrite(outputMsg);

            // An element is never written when its level is DontSend; otherwise it is written when
            // its level is ReqEmpty or it holds a value.
            if (m_PatientsName.Mandatory != Mandatories.DontSend)
            {
                // With ReqEmpty and Count 0 the element is still added, empty; with Optional and
                // Count 0 it is skipped; DupFlag.Replace is passed so an element with the same tag
                // already in outputMsg is handled as a replacement.
                if ((m_PatientsName.Mandatory == Mandatories.ReqEmpty) || (m_PatientsName.Count > 0))
                    outputMsg.Add(m_PatientsName, Sequence.DupFlag.Replace);
            }
            if (m_PatientID.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientID.Mandatory == Mandatories.ReqEmpty) || (m_PatientID.Count > 0))
                    outputMsg.Add(m_PatientID, Sequence.DupFlag.Replace);
            }
            if (m_IssuerOfPatientID.Mandatory != Mandatories.DontSend)
            {
                if ((m_IssuerOfPatientID.Mandatory == Mandatories.ReqEmpty) || (m_IssuerOfPatientID.Count > 0))
                    outputMsg.Add(m_IssuerOfPatientID, Sequence.DupFlag.Replace);
            }
            if (m_PatientsBirthDate.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientsBirthDate.Mandatory == Mandatories.ReqEmpty) || (m_PatientsBirthDate.Count > 0))
                    outputMsg.Add(m_PatientsBirthDate, Sequence.DupFlag.Replace);
            }
            if (m_PatientsSex.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientsSex.Mandatory == Mandatories.ReqEmpty) || (m_PatientsSex.Count > 0))
                    outputMsg.Add(m_PatientsSex, Sequence.DupFlag.Replace);
            }
            // Collections write themselves through Write(outputMsg) instead of being added with
            // Add, and they use the same Mandatory and Count test.
            if (m_ReferencedPatientSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_ReferencedPatientSequence.Mandatory == Mandatories.ReqEmpty) || (m_ReferencedPatientSequence.Count > 0))
                    m_ReferencedPatientSequence.Write(outputMsg);
            }
            // Birth time is Optional from Create, so it is sent only when set.
            if (m_PatientsBirthTime.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientsBirthTime.Mandatory == Mandatories.ReqEmpty) || (m_PatientsBirthTime.Count > 0))
                    outputMsg.Add(m_PatientsBirthTime, Sequence.DupFlag.Replace);
            }
            if (m_OtherPatientIDs.Mandatory != Mandatories.DontSend)
            {
                if ((m_OtherPatientIDs.Mandatory == Mandatories.ReqEmpty) || (m_OtherPatientIDs.Count > 0))
                    outputMsg.Add(m_OtherPatientIDs, Sequence.DupFlag.Replace);
            }
            if (m_OtherPatientIDsSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_OtherPatientIDsSequence.Mandatory == Mandatories.ReqEmpty) || (m_OtherPatientIDsSequence.Count > 0))
                    m_OtherPatientIDsSequence.Write(outputMsg);
            }
            if (m_OtherPatientNames.Mandatory != Mandatories.DontSend)
            {
                if ((m_OtherPatientNames.Mandatory == Mandatories.ReqEmpty) || (m_OtherPatientNames.Count > 0))
                    outputMsg.Add(m_OtherPatientNames, Sequence.DupFlag.Replace);
            }
            if (m_EthnicGroup.Mandatory != Mandatories.DontSend)
            {
                if ((m_EthnicGroup.Mandatory == Mandatories.ReqEmpty) || (m_EthnicGroup.Count > 0))
                    outputMsg.Add(m_EthnicGroup, Sequence.DupFlag.Replace);
            }
            if (m_PatientComments.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientComments.Mandatory == Mandatories.ReqEmpty) || (m_PatientComments.Count > 0))
                    outputMsg.Add(m_PatientComments, Sequence.DupFlag.Replace);
            }
            if (m_PatientSpeciesDescription.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientSpeciesDescription.Mandatory == Mandatories.ReqEmpty) || (m_PatientSpeciesDescription.Count > 0))
                    outputMsg.Add(m_PatientSpeciesDescription, Sequence.DupFlag.Replace);
            }
            if (m_PatientSpeciesCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientSpeciesCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_PatientSpeciesCodeSequence.Count > 0))
                    m_PatientSpeciesCodeSequence.Write(outputMsg);
            }
            if (m_PatientBreedDescription.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientBreedDescription.Mandatory == Mandatories.ReqEmpty) || (m_PatientBreedDescription.Count > 0))
                    outputMsg.Add(m_PatientBreedDescription, Sequence.DupFlag.Replace);
            }
            if (m_PatientBreedCodeSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientBreedCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_PatientBreedCodeSequence.Count > 0))
                    m_PatientBreedCodeSequence.Write(outputMsg);
            }
            if (m_BreedRegistrationSequence.Mandatory != Mandatories.DontSend)
            {
                if ((m_BreedRegistrationSequence.Mandatory == Mandatories.ReqEmpty) || (m_BreedRegistrationSequence.Count > 0))
                    m_BreedRegistrationSequence.Write(outputMsg);
            }
            if (m_ResponsiblePerson.Mandatory != Mandatories.DontSend)
            {
                if ((m_ResponsiblePerson.Mandatory == Mandatories.ReqEmpty) || (m_ResponsiblePerson.Count > 0))
                    outputMsg.Add(m_ResponsiblePerson, Sequence.DupFlag.Replace);
            }
            if (m_ResponsiblePersonRole.Mandatory != Mandatories.DontSend)
            {
                if ((m_ResponsiblePersonRole.Mandatory == Mandatories.ReqEmpty) || (m_ResponsiblePersonRole.Count > 0))
                    outputMsg.Add(m_ResponsiblePersonRole, Sequence.DupFlag.Replace);
            }
            if (m_ResponsibleOrganization.Mandatory != Mandatories.DontSend)
            {
                if ((m_ResponsibleOrganization.Mandatory == Mandatories.ReqEmpty) || (m_ResponsibleOrganization.Count > 0))
                    outputMsg.Add(m_ResponsibleOrganization, Sequence.DupFlag.Replace);
            }
            if (m_PatientIdentityRemoved.Mandatory != Mandatories.DontSend)
            {
                if ((m_PatientIdentityRemoved.Mandatory == Mandatories.ReqEmpty) || (m_PatientIdentityRemoved.Count > 0))
                    outputMsg.Add(m_PatientIdentityRemoved, Sequence.DupFlag.Replace);
            }
            if (m_DeIdentificationMethod.Mandatory != Mandatories.DontSend)
            {
                // Same rule as above, split over two lines.
                if ((m_DeIdentificationMethod.Mandatory == Mandatories.ReqEmpty) ||
                    (m_DeIdentificationMethod.Count > 0))
                    outputMsg.Add(m_DeIdentificationMethod, Sequence.DupFlag.Replace);
            }
            if (m_DeIdentificationMethodCodeSequence.Mandatory != Mandatories.DontSend)
            {
                // Last element written; it uses the collection's own Write like the other
                // sequences.
                if ((m_DeIdentificationMethodCodeSequence.Mandatory == Mandatories.ReqEmpty) ||
                    (m_DeIdentificationMethodCodeSequence.Count > 0))
                    m_DeIdentificationMethodCodeSequence.Write(outputMsg);
            }
        }

        // for copy -------------------
        public CPatientModule CopyTo(CPatientModule to)
        {
            // Copies the base-class state first, then replaces each field of to with a copy of
            // this module's field, so to ends with its own objects, not shared references to
            // these.
            base.CopyTo(to);
            // Copy returns a general object for elements, hence the cast back to each field's own
            // type.
            to.m_PatientsName = (PN)m_PatientsName.Copy();
            to.m_PatientID = (LO)m_PatientID.Copy();
            to.m_IssuerOfPatientID = (LO)m_IssuerOfPatientID.Copy();
            to.m_PatientsBirthDate = (DA)m_PatientsBirthDate.Copy();
            to.m_PatientsSex = (CS)m_PatientsSex.Copy();
            // Collection Copy calls are assigned without a cast, so they already return the
            // collection type.
            to.m_ReferencedPatientSequence = m_ReferencedPatientSequence.Copy();
            to.m_PatientsBirthTime = (TM)m_PatientsBirthTime.Copy();
            to.m_OtherPatientIDs = (LO)m_OtherPatientIDs.Copy();
            to.m_OtherPatientIDsSequence = m_OtherPatientIDsSequence.Copy();
            to.m_OtherPatientNames = (PN)m_OtherPatientNames.Copy();
            to.m_EthnicGroup = (SH)m_EthnicGroup.Copy();
            to.m_PatientComments = (LT)m_PatientComments.Copy();
            to.m_PatientSpeciesDescription = (LO)m_PatientSpeciesDescription.Copy();
            to.m_PatientSpeciesCodeSequence = m_PatientSpeciesCodeSequence.Copy();
            to.m_PatientBreedDescription = (LO)m_PatientBreedDescription.Copy();
            to.m_PatientBreedCodeSequence = m_PatientBreedCodeSequence.Copy();
            to.m_BreedRegistrationSequence = m_BreedRegistrationSequence.Copy();
            to.m_ResponsiblePerson = (PN)m_ResponsiblePerson.Copy();
            to.m_ResponsiblePersonRole = (CS)m_ResponsiblePersonRole.Copy();
            to.m_ResponsibleOrganization = (LO)m_ResponsibleOrganization.Copy();
            to.m_PatientIdentityRemoved = (CS)m_PatientIdentityRemoved.Copy();
            to.m_DeIdentificationMethod = (LO)m_DeIdentificationMethod.Copy();
            to.m_DeIdentificationMethodCodeSequence = m_DeIdentificationMethodCodeSequence.Copy();

            // Returns the same object that was passed in, which lets Copy build and return it in
            // one expression.
            return to;
        }
        public override System.Object Copy()
        {
            // Starts from a new module whose constructor has run Create, then lets CopyTo
            // overwrite every field.
            return (CopyTo(new CPatientModule()));
        }
        // -----------------------------
        public string Dump(string margin)
        {
            // Any exception while building the text is caught below, so Dump returns a string
            // instead of throwing.
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // Each field gets a label line and then its own Dump, both indented two spaces
                // deeper; with margin "" the first line is "  PatientsName" followed by CR LF.
                sb.Append(margin + "  " + "PatientsName\r\n");
                sb.Append(m_PatientsName.Dump(margin + "  "));

                sb.Append(margin + "  " + "PatientID\r\n");
                sb.Append(m_PatientID.Dump(margin + "  "));

                sb.Append(margin + "  " + "IssuerOfPatientID\r\n");
                sb.Append(m_IssuerOfPatientID.Dump(margin + "  "));

                sb.Append(margin + "  " + "PatientsBirthDate\r\n");
                sb.Append(m_PatientsBirthDate.Dump(margin + "  "));

                sb.Append(margin + "  " + "PatientsSex\r\n");
                sb.Append(m_PatientsSex.Dump(margin + "  "));
                // This label has no blank line before it in the code, but the output format is the
                // same as for the other fields.
                sb.Append(margin + "  " + "ReferencedPatientSequence\r\n");
                sb.Append(m_ReferencedPatientSequence.Dump(margin + "  "));

                sb.Append(margin + "  " + "PatientsBirthTime\r\n");
                sb.Append(m_PatientsBirthTime.Dump(margin + "  "));

                sb.Append(margin + "  " + "OtherPatientIDs\r\n");
                sb.Append(m_OtherPatientIDs.Dump(margin + "  "));

                sb.Append(margin + "  " + "OtherPatientIDsSequence\r\n");
                sb.Append(m_OtherPatientIDsSequence.Dump(margin + "  "));

                sb.Append(margin + "  " + "OtherPatientNames\r\n");
                sb.Append(m_OtherPatientNames.Dump(margin + "  "));

                sb.Append(margin + "  " + "EthnicGroup\r\n");
                sb.Append(m_EthnicGroup.Dump(margin + "  "));
                sb.Append(margin + "  " + "PatientComments\r\n");
                sb.Append(m_PatientComments.Dump(margin + "  "));

                sb.Append(margin + "  " + "PatientSpeciesDescription\r\n");
                sb.Append(m_PatientSpeciesDescription.Dump(margin + "  "));

                sb.Append(margin + "  " + "PatientSpeciesCodeSequence\r\n");
                sb.Append(m_PatientSpeciesCodeSequence.Dump(margin + "  "));

                sb.Append(margin + "  " + "PatientBreedDescription\r\n");
                sb.Append(m_PatientBreedDescription.Dump(margin + "  "));

                sb.Append(margin + "  " + "PatientBreedCodeSequence\r\n");
                sb.Append(m_PatientBreedCodeSequence.Dump(margin + "  "));

                sb.Append(margin + "  " + "BreedRegistrationSequence\r\n");
                sb.Append(m_BreedRegistrationSequence.Dump(margin + "  "));

                sb.Append(margin + "  " + "ResponsiblePerson\r\n");
                sb.Append(m_ResponsiblePerson.Dump(margin + "  "));

                sb.Append(margin + "  " + "ResponsiblePersonRole\r\n");
                sb.Append(m_ResponsiblePersonRole.Dump(margin + "  "));

                sb.Append(margin + "  " + "ResponsibleOrganization\r\n");
                sb.Append(m_ResponsibleOrganization.Dump(margin + "  "));

                sb.Append(margin + "  " + "PatientIdentityRemoved\r\n");
                sb.Append(m_PatientIdentityRemoved.Dump(margin + "  "));

                sb.Append(margin + "  " + "DeIdentificationMethod\r\n");
                sb.Append(m_DeIdentificationMethod.Dump(margin + "  "));

                sb.Append(margin + "  " + "DeIdentificationMethodCodeSequence\r\n");
                sb.Append(m_DeIdentificationMethodCodeSequence.Dump(margin + "  "));

                // Returns the labels and field dumps in the same order as the fields are declared.
                return (sb.ToString());
            }
            catch (Exception e)
            {
                // The error is logged only when the subsystem's level allows Error messages; the
                // fallback string is returned either way.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    LogMsg.Error(LogInfo.Subsystem, e);
                // Callers get this fixed marker text instead of a partial dump when any field's
                // Dump throws.
                return ("*** Dump Error ***");
            }
        }
    }//CPatientModule
}
