/*
 * Holds the patient demographic attributes of a DICOM information object as typed data element
 * fields, and moves them between those fields and a Sequence of groups. The constructor builds
 * every field through Create and marks each single-valued element Optional. Callers then fill the
 * fields with the Set_ and GetAppend_ methods, or through Read, which sends each element of groups
 * 0x0010 and 0x0040 to its field by element number. DoWrite puts the fields back into an output
 * Sequence and skips empty Optional ones. Validate, CopyTo, Copy and Dump each walk the same list
 * of fields by hand, so a field left out of one of these walks is silently left out of that
 * operation.
 */
using System;
using System.Text;

using LorbeRio;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Lib.IOD.Module
{
   /// <summary>
   /// Every override here calls its base version before it works on this module's fields, so
   /// base-class state is read, written or copied first; a new override should keep that order.
   /// </summary>
   public class CPatientDemographicModule : IODModuleBase
   {
      /// <summary>
      /// Each single-valued field like this one is created empty in Create with its DICOM tag and
      /// marked Optional. It is filled by its Set_ method or by ReadGroup0010/ReadGroup0040, and
      /// DoWrite sends it only when it holds at least one value.
      /// </summary>
      private AS m_PatientsAge;
      private SH m_Occupation;
      /// <summary>
      /// This is the only field whose tag lies in group 0x0040 (element 0x3001); ReadGroup0040 is
      /// its sole reader, while every other element field here is read from group 0x0010.
      /// </summary>
      private LO m_ConfidentialityConstraintOnPatientDataDescription;
      /// <summary>
      /// Birth date and the birth time below both take and return DicomDateTime through their Set_
      /// and GetFirst_ methods, although one lives in a DA element and the other in a TM element.
      /// </summary>
      private DA m_PatientsBirthDate;
      private TM m_PatientsBirthTime;
      private CS m_PatientsSex;
      /// <summary>
      /// This and the four other sequence collections hold items, not strings. They have no Set_
      /// method, are filled through GetAppend_ or by Read from an SQ element, and are sent by their
      /// own Write instead of outputMsg.Add.
      /// </summary>
      private PatientDemographicModule.PatientsInsurancePlanCodeSequence.Collection m_PatientsInsurancePlanCodeSequence;
      private PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.Collection m_PatientsPrimaryLanguageCodeSequence;
      /// <summary>
      /// Size and weight (next field) are DS elements whose accessors pass strings straight
      /// through, so no number parsing or range check happens in this class.
      /// </summary>
      private DS m_PatientsSize;
      private DS m_PatientsWeight;
      private LO m_PatientsAddress;
      private LO m_MilitaryRank;
      private LO m_BranchOfService;
      private LO m_CountryOfResidence;
      private LO m_RegionOfResidence;
      private SH m_PatientsTelephoneNumbers;
      private SH m_EthnicGroup;
      private LO m_PatientsReligiousPreference;
      private LT m_PatientComments;
      /// <summary>
      /// This is the one field holding PersonName values rather than strings; its Set_ and
      /// GetFirst_ methods take and return PersonName.
      /// </summary>
      private PN m_ResponsiblePerson;
      private CS m_ResponsiblePersonRole;
      private LO m_ResponsibleOrganization;
      private LO m_PatientSpeciesDescription;
      /// <summary>
      /// Species and breed each pair a free-text LO field with a code-sequence collection; the two
      /// are separate fields, and nothing here keeps them consistent with each other.
      /// </summary>
      private PatientDemographicModule.PatientSpeciesCodeSequence.Collection m_PatientSpeciesCodeSequence;
      private LO m_PatientBreedDescription;
      private PatientDemographicModule.PatientBreedCodeSequence.Collection m_PatientBreedCodeSequence;
      private PatientDemographicModule.BreedRegistrationSequence.Collection m_BreedRegistrationSequence;
         //   Alias for Element "DicomTag.PatientAge"

      ///<summary>Access to the PatientsAge field.</summary>
      public AS PatientsAge {
         // Returns the field instance itself, not a copy, so calling Empty or changing Count
         // through this property changes what DoWrite later sends. CopyTo replaces the target's
         // instances, so a reference taken from a target before CopyTo no longer belongs to that
         // target afterwards.
         get {
					return m_PatientsAge;

         }
      }

         // Add Method Set_PatientsAge
      /// <summary>Sets the value of the PatientsAge field.</summary>
      public void Set_PatientsAge(string value) {
         // Replaces rather than adds: Empty drops all earlier values, Count = 1 sizes the element
         // for one value, and index 0 then receives the new value. For example, an age element
         // holding two values ends up holding only the new one.
         m_PatientsAge.Empty();
         m_PatientsAge.Count = 1;
         m_PatientsAge[0] = value;
      }

         // Add Method GetFirst_PatientsAge
      /// <summary>Returns value of the PatientsAge field.</summary>
      public string GetFirst_PatientsAge(string defaultValue) {
         // Returns only index 0 and ignores any further values; an empty element yields
         // defaultValue, so this overload never throws because of emptiness.
         if (m_PatientsAge.Count == 0) {
            return defaultValue;
         }
         return m_PatientsAge[0];
      }

         // Add Method GetFirst_PatientsAge
      /// <summary>Returns value of the PatientsAge field.</summary>
      public string GetFirst_PatientsAge() {
         // Throwing counterpart of the overload above: an empty element raises
         // ApplicationException with the field name in the message. This suits values the caller
         // requires; use the default overload when absence is normal.
         if (m_PatientsAge.Count == 0) {
            throw new System.ApplicationException("PatientsAge is empty");
         }
         return m_PatientsAge[0];
      }

         //   Alias for Element "DicomTag.Occupation"

      ///<summary>Access to the Occupation field.</summary>
      public SH Occupation {
         // Read from element 0x2180 of group 0x0010 and held as an SH element.
         get {
					return m_Occupation;

         }
      }

         // Add Method Set_Occupation
      /// <summary>Sets the value of the Occupation field.</summary>
      public void Set_Occupation(string value) {
         // Same clear, size-to-one, write-index-0 sequence as every Set_ method in this class; the
         // value is not trimmed or length-checked here.
         m_Occupation.Empty();
         m_Occupation.Count = 1;
         m_Occupation[0] = value;
      }

         // Add Method GetFirst_Occupation
      /// <summary>Returns value of the Occupation field.</summary>
      public string GetFirst_Occupation(string defaultValue) {
         // Suits callers for whom occupation is optional; for example,
         // GetFirst_Occupation("unknown") returns "unknown" for an element that neither Read nor
         // Set_Occupation has filled.
         if (m_Occupation.Count == 0) {
            return defaultValue;
         }
         return m_Occupation[0];
      }

         // Add Method GetFirst_Occupation
      /// <summary>Returns value of the Occupation field.</summary>
      public string GetFirst_Occupation() {
         if (m_Occupation.Count == 0) {
            throw new System.ApplicationException("Occupation is empty");
         }
         return m_Occupation[0];
      }

         //   Alias for Element "DicomTag.ConfidentialityConstraintOnPatientDataDescription"

      ///<summary>Access to the ConfidentialityConstraintOnPatientDataDescription field.</summary>
      public LO ConfidentialityConstraintOnPatientDataDescription {
         // Filled from element 0x3001 of group 0x0040 through ReadGroup0040, yet DoWrite adds it
         // to the same outputMsg as the group 0x0010 fields, with no separate handling.
         get {
					return m_ConfidentialityConstraintOnPatientDataDescription;

         }
      }

         // Add Method Set_ConfidentialityConstraintOnPatientDataDescription
      /// <summary>Sets the value of the ConfidentialityConstraintOnPatientDataDescription field.</summary>
      public void Set_ConfidentialityConstraintOnPatientDataDescription(string value) {
         m_ConfidentialityConstraintOnPatientDataDescription.Empty();
         m_ConfidentialityConstraintOnPatientDataDescription.Count = 1;
         m_ConfidentialityConstraintOnPatientDataDescription[0] = value;
      }

         // Add Method GetFirst_ConfidentialityConstraintOnPatientDataDescription
      /// <summary>Returns value of the ConfidentialityConstraintOnPatientDataDescription field.</summary>
      public string GetFirst_ConfidentialityConstraintOnPatientDataDescription(string defaultValue) {
         // Returns defaultValue when Read found no element 0x3001 in group 0x0040 and no Set_ call
         // followed.
         if (m_ConfidentialityConstraintOnPatientDataDescription.Count == 0) {
            return defaultValue;
         }
         return m_ConfidentialityConstraintOnPatientDataDescription[0];
      }

         // Add Method GetFirst_ConfidentialityConstraintOnPatientDataDescription
      /// <summary>Returns value of the ConfidentialityConstraintOnPatientDataDescription field.</summary>
      public string GetFirst_ConfidentialityConstraintOnPatientDataDescription() {
         if (m_ConfidentialityConstraintOnPatientDataDescription.Count == 0) {
            throw new System.ApplicationException("ConfidentialityConstraintOnPatientDataDescription is empty");
         }
         return m_ConfidentialityConstraintOnPatientDataDescription[0];
      }

         //   Alias for Element "DicomTag.PatientBirthDate"

      ///<summary>Access to the PatientsBirthDate field.</summary>
      public DA PatientsBirthDate {
         // Read from element 0x0030 of group 0x0010; a DA element whose values are exchanged as
         // DicomDateTime.
         get {
					return m_PatientsBirthDate;

         }
      }

         // Add Method Set_PatientsBirthDate
      /// <summary>Sets the value of the PatientsBirthDate field.</summary>
      public void Set_PatientsBirthDate(DicomDateTime value) {
         // Takes a DicomDateTime, not a string, so no text parsing happens here; the value becomes
         // the element's single entry.
         m_PatientsBirthDate.Empty();
         m_PatientsBirthDate.Count = 1;
         m_PatientsBirthDate[0] = value;
      }

         // Add Method GetFirst_PatientsBirthDate
      /// <summary>Returns value of the PatientsBirthDate field.</summary>
      public DicomDateTime GetFirst_PatientsBirthDate(DicomDateTime defaultValue) {
         // The fallback date passed as defaultValue comes back unchanged when the element is
         // empty.
         if (m_PatientsBirthDate.Count == 0) {
            return defaultValue;
         }
         return m_PatientsBirthDate[0];
      }

         // Add Method GetFirst_PatientsBirthDate
      /// <summary>Returns value of the PatientsBirthDate field.</summary>
      public DicomDateTime GetFirst_PatientsBirthDate() {
         // Throws when no birth date was read or set, for example right after construction,
         // because Create assigns no values to the element.
         if (m_PatientsBirthDate.Count == 0) {
            throw new System.ApplicationException("PatientsBirthDate is empty");
         }
         return m_PatientsBirthDate[0];
      }

         //   Alias for Element "DicomTag.PatientBirthTime"

      ///<summary>Access to the PatientsBirthTime field.</summary>
      public TM PatientsBirthTime {
         // Read from element 0x0032 of group 0x0010; a TM element that, like the birth date,
         // exchanges DicomDateTime values.
         get {
					return m_PatientsBirthTime;

         }
      }

         // Add Method Set_PatientsBirthTime
      /// <summary>Sets the value of the PatientsBirthTime field.</summary>
      public void Set_PatientsBirthTime(DicomDateTime value) {
         // Setting the birth date leaves this element untouched and the reverse is also true, so
         // either one may be empty while the other is set.
         m_PatientsBirthTime.Empty();
         m_PatientsBirthTime.Count = 1;
         m_PatientsBirthTime[0] = value;
      }

         // Add Method GetFirst_PatientsBirthTime
      /// <summary>Returns value of the PatientsBirthTime field.</summary>
      public DicomDateTime GetFirst_PatientsBirthTime(DicomDateTime defaultValue) {
         // A module built by the constructor and never read returns defaultValue here, since
         // Create puts no value into the element.
         if (m_PatientsBirthTime.Count == 0) {
            return defaultValue;
         }
         return m_PatientsBirthTime[0];
      }

         // Add Method GetFirst_PatientsBirthTime
      /// <summary>Returns value of the PatientsBirthTime field.</summary>
      public DicomDateTime GetFirst_PatientsBirthTime() {
         if (m_PatientsBirthTime.Count == 0) {
            throw new System.ApplicationException("PatientsBirthTime is empty");
         }
         return m_PatientsBirthTime[0];
      }

         //   Alias for Element "DicomTag.PatientSex"

      ///<summary>Access to the PatientsSex field.</summary>
      public CS PatientsSex {
         // Read from element 0x0040 of group 0x0010 as a CS element.
         get {
					return m_PatientsSex;

         }
      }

         // Add Method Set_PatientsSex
      /// <summary>Sets the value of the PatientsSex field.</summary>
      public void Set_PatientsSex(string value) {
         // The string is stored as given; this method checks it against no list of codes.
         m_PatientsSex.Empty();
         m_PatientsSex.Count = 1;
         m_PatientsSex[0] = value;
      }

         // Add Method GetFirst_PatientsSex
      /// <summary>Returns value of the PatientsSex field.</summary>
      public string GetFirst_PatientsSex(string defaultValue) {
         // Returns the caller's fallback when no sex code is stored, whether the element was never
         // filled or was emptied through the property.
         if (m_PatientsSex.Count == 0) {
            return defaultValue;
         }
         return m_PatientsSex[0];
      }

         // Add Method GetFirst_PatientsSex
      /// <summary>Returns value of the PatientsSex field.</summary>
      public string GetFirst_PatientsSex() {
         if (m_PatientsSex.Count == 0) {
            throw new System.ApplicationException("PatientsSex is empty");
         }
         return m_PatientsSex[0];
      }

         //   Alias for Element "DicomTag.PatientInsurancePlanCodeSequence"

      ///<summary>Access to the PatientsInsurancePlanCodeSequence field.</summary>
      public PatientDemographicModule.PatientsInsurancePlanCodeSequence.Collection PatientsInsurancePlanCodeSequence {
         // Read from element 0x0050 of group 0x0010, and only when that element arrives as an SQ.
         get {
					return m_PatientsInsurancePlanCodeSequence;

         }
      }

         // CSharp Add Append function for item
      /// <summary>Returns the first item of the PatientsInsurancePlanCodeSequence field, appending one if it is empty.</summary>
      public PatientDemographicModule.PatientsInsurancePlanCodeSequence.Item GetAppend_PatientsInsurancePlanCodeSequence() {
         // Appends only when the collection is empty, so repeated calls return the same first item
         // rather than growing the list. On an empty collection the first call takes Count from 0
         // to 1, and later calls leave it at 1. A second item has to be appended through the
         // collection returned by the property.
         if (m_PatientsInsurancePlanCodeSequence.Count == 0) {
            m_PatientsInsurancePlanCodeSequence.Append();
         }
         return m_PatientsInsurancePlanCodeSequence[0];
      }

         // CSharp GetFirst_PatientsInsurancePlanCodeSequence
      /// <summary>Returns value of the first item in the PatientsInsurancePlanCodeSequence field.</summary>
      public PatientDemographicModule.PatientsInsurancePlanCodeSequence.Item GetFirst_PatientsInsurancePlanCodeSequence() {
         // Unlike GetAppend_, this never creates an item; an empty collection raises
         // ApplicationException.
         if (m_PatientsInsurancePlanCodeSequence.Count == 0) {
            throw new System.ApplicationException("PatientsInsurancePlanCodeSequence is empty");
         }
         return m_PatientsInsurancePlanCodeSequence[0];
      }

         // CSharp GetFirst_PatientsInsurancePlanCodeSequence
      /// <summary>Returns value of the first item in the PatientsInsurancePlanCodeSequence field.</summary>
      public PatientDemographicModule.PatientsInsurancePlanCodeSequence.Item GetFirst_PatientsInsurancePlanCodeSequence(PatientDemographicModule.PatientsInsurancePlanCodeSequence.Item defaultValue) {
         // Returns defaultValue on an empty collection without appending, so this call leaves the
         // module's state unchanged.
         if (m_PatientsInsurancePlanCodeSequence.Count == 0) {
            return defaultValue;
         }
         return m_PatientsInsurancePlanCodeSequence[0];
      }


         //   Alias for Element "DicomTag.PatientPrimaryLanguageCodeSequence"

      ///<summary>Access to the PatientsPrimaryLanguageCodeSequence field.</summary>
      public PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.Collection PatientsPrimaryLanguageCodeSequence {
         // Read from element 0x0101 of group 0x0010 when it arrives as an SQ.
         get {
					return m_PatientsPrimaryLanguageCodeSequence;

         }
      }

         // CSharp Add Append function for item
      /// <summary>Returns the first item of the PatientsPrimaryLanguageCodeSequence field, appending one if it is empty.</summary>
      public PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.Item GetAppend_PatientsPrimaryLanguageCodeSequence() {
         // Same get-or-create rule as GetAppend_PatientsInsurancePlanCodeSequence. The appended
         // item makes Count greater than zero, which is one of the two conditions under which
         // DoWrite writes the collection.
         if (m_PatientsPrimaryLanguageCodeSequence.Count == 0) {
            m_PatientsPrimaryLanguageCodeSequence.Append();
         }
         return m_PatientsPrimaryLanguageCodeSequence[0];
      }

         // CSharp GetFirst_PatientsPrimaryLanguageCodeSequence
      /// <summary>Returns value of the first item in the PatientsPrimaryLanguageCodeSequence field.</summary>
      public PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.Item GetFirst_PatientsPrimaryLanguageCodeSequence() {
         // Same throw and default rules as the insurance plan sequence accessors; neither overload
         // appends an item.
         if (m_PatientsPrimaryLanguageCodeSequence.Count == 0) {
            throw new System.ApplicationException("PatientsPrimaryLanguageCodeSequence is empty");
         }
         return m_PatientsPrimaryLanguageCodeSequence[0];
      }

         // CSharp GetFirst_PatientsPrimaryLanguageCodeSequence
      /// <summary>Returns value of the first item in the PatientsPrimaryLanguageCodeSequence field.</summary>
      public PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.Item GetFirst_PatientsPrimaryLanguageCodeSequence(PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.Item defaultValue) {
         if (m_PatientsPrimaryLanguageCodeSequence.Count == 0) {
            return defaultValue;
         }
         return m_PatientsPrimaryLanguageCodeSequence[0];
      }


         //   Alias for Element "DicomTag.PatientSize"

      ///<summary>Access to the PatientsSize field.</summary>
      public DS PatientsSize {
         // Read from element 0x1020 of group 0x0010.
         get {
					return m_PatientsSize;

         }
      }

         // Add Method Set_PatientsSize
      /// <summary>Sets the value of the PatientsSize field.</summary>
      public void Set_PatientsSize(string value) {
         // Stores the text unchanged, so a number must already be formatted the way the caller
         // wants it sent, for example "1.75".
         m_PatientsSize.Empty();
         m_PatientsSize.Count = 1;
         m_PatientsSize[0] = value;
      }

         // Add Method GetFirst_PatientsSize
      /// <summary>Returns value of the PatientsSize field.</summary>
      public string GetFirst_PatientsSize(string defaultValue) {
         if (m_PatientsSize.Count == 0) {
            return defaultValue;
         }
         return m_PatientsSize[0];
      }

         // Add Method GetFirst_PatientsSize
      /// <summary>Returns value of the PatientsSize field.</summary>
      public string GetFirst_PatientsSize() {
         // Throws when the element is empty; a caller who wants a number must also parse the
         // returned string itself.
         if (m_PatientsSize.Count == 0) {
            throw new System.ApplicationException("PatientsSize is empty");
         }
         return m_PatientsSize[0];
      }

         //   Alias for Element "DicomTag.PatientWeight"

      ///<summary>Access to the PatientsWeight field.</summary>
      public DS PatientsWeight {
         // Read from element 0x1030 of group 0x0010; shares the DS type and the string accessors
         // with size.
         get {
					return m_PatientsWeight;

         }
      }

         // Add Method Set_PatientsWeight
      /// <summary>Sets the value of the PatientsWeight field.</summary>
      public void Set_PatientsWeight(string value) {
         // As with size, any text is accepted, and DoWrite sends it as long as the field is not
         // marked DontSend.
         m_PatientsWeight.Empty();
         m_PatientsWeight.Count = 1;
         m_PatientsWeight[0] = value;
      }

         // Add Method GetFirst_PatientsWeight
      /// <summary>Returns value of the PatientsWeight field.</summary>
      public string GetFirst_PatientsWeight(string defaultValue) {
         if (m_PatientsWeight.Count == 0) {
            return defaultValue;
         }
         return m_PatientsWeight[0];
      }

         // Add Method GetFirst_PatientsWeight
      /// <summary>Returns value of the PatientsWeight field.</summary>
      public string GetFirst_PatientsWeight() {
         if (m_PatientsWeight.Count == 0) {
            throw new System.ApplicationException("PatientsWeight is empty");
         }
         return m_PatientsWeight[0];
      }

         //   Alias for Element "DicomTag.PatientAddress"

      ///<summary>Access to the PatientsAddress field.</summary>
      public LO PatientsAddress {
         // Read from element 0x1040 of group 0x0010 as an LO element.
         get {
					return m_PatientsAddress;

         }
      }

         // Add Method Set_PatientsAddress
      /// <summary>Sets the value of the PatientsAddress field.</summary>
      public void Set_PatientsAddress(string value) {
         // A whole address goes in as one value; Empty drops any earlier address value first.
         m_PatientsAddress.Empty();
         m_PatientsAddress.Count = 1;
         m_PatientsAddress[0] = value;
      }

         // Add Method GetFirst_PatientsAddress
      /// <summary>Returns value of the PatientsAddress field.</summary>
      public string GetFirst_PatientsAddress(string defaultValue) {
         if (m_PatientsAddress.Count == 0) {
            return defaultValue;
         }
         return m_PatientsAddress[0];
      }

         // Add Method GetFirst_PatientsAddress
      /// <summary>Returns value of the PatientsAddress field.</summary>
      public string GetFirst_PatientsAddress() {
         if (m_PatientsAddress.Count == 0) {
            throw new System.ApplicationException("PatientsAddress is empty");
         }
         return m_PatientsAddress[0];
      }

         //   Alias for Element "DicomTag.MilitaryRank"

      ///<summary>Access to the MilitaryRank field.</summary>
      public LO MilitaryRank {
         // Read from element 0x1080 of group 0x0010.
         get {
					return m_MilitaryRank;

         }
      }

         // Add Method Set_MilitaryRank
      /// <summary>Sets the value of the MilitaryRank field.</summary>
      public void Set_MilitaryRank(string value) {
         m_MilitaryRank.Empty();
         m_MilitaryRank.Count = 1;
         m_MilitaryRank[0] = value;
      }

         // Add Method GetFirst_MilitaryRank
      /// <summary>Returns value of the MilitaryRank field.</summary>
      public string GetFirst_MilitaryRank(string defaultValue) {
         if (m_MilitaryRank.Count == 0) {
            return defaultValue;
         }
         return m_MilitaryRank[0];
      }

         // Add Method GetFirst_MilitaryRank
      /// <summary>Returns value of the MilitaryRank field.</summary>
      public string GetFirst_MilitaryRank() {
         if (m_MilitaryRank.Count == 0) {
            throw new System.ApplicationException("MilitaryRank is empty");
         }
         return m_MilitaryRank[0];
      }

         //   Alias for Element "DicomTag.BranchOfService"

      ///<summary>Access to the BranchOfService field.</summary>
      public LO BranchOfService {
         // Read from element 0x1081 of group 0x0010, the element right after military rank.
         get {
					return m_BranchOfService;

         }
      }

         // Add Method Set_BranchOfService
      /// <summary>Sets the value of the BranchOfService field.</summary>
      public void Set_BranchOfService(string value) {
         m_BranchOfService.Empty();
         m_BranchOfService.Count = 1;
         m_BranchOfService[0] = value;
      }

         // Add Method GetFirst_BranchOfService
      /// <summary>Returns value of the BranchOfService field.</summary>
      public string GetFirst_BranchOfService(string defaultValue) {
         if (m_BranchOfService.Count == 0) {
            return defaultValue;
         }
         return m_BranchOfService[0];
      }

         // Add Method GetFirst_BranchOfService
      /// <summary>Returns value of the BranchOfService field.</summary>
      public string GetFirst_BranchOfService() {
         if (m_BranchOfService.Count == 0) {
            throw new System.ApplicationException("BranchOfService is empty");
         }
         return m_BranchOfService[0];
      }

         //   Alias for Element "DicomTag.CountryOfResidence"

      ///<summary>Access to the CountryOfResidence field.</summary>
      public LO CountryOfResidence {
         // Read from element 0x2150 of group 0x0010.
         get {
					return m_CountryOfResidence;

         }
      }

         // Add Method Set_CountryOfResidence
      /// <summary>Sets the value of the CountryOfResidence field.</summary>
      public void Set_CountryOfResidence(string value) {
         // Replaces the country with one value; region of residence is a separate field and is not
         // changed.
         m_CountryOfResidence.Empty();
         m_CountryOfResidence.Count = 1;
         m_CountryOfResidence[0] = value;
      }

         // Add Method GetFirst_CountryOfResidence
      /// <summary>Returns value of the CountryOfResidence field.</summary>
      public string GetFirst_CountryOfResidence(string defaultValue) {
         if (m_CountryOfResidence.Count == 0) {
            return defaultValue;
         }
         return m_CountryOfResidence[0];
      }

         // Add Method GetFirst_CountryOfResidence
      /// <summary>Returns value of the CountryOfResidence field.</summary>
      public string GetFirst_CountryOfResidence() {
         if (m_CountryOfResidence.Count == 0) {
            throw new System.ApplicationException("CountryOfResidence is empty");
         }
         return m_CountryOfResidence[0];
      }

         //   Alias for Element "DicomTag.RegionOfResidence"

      ///<summary>Access to the RegionOfResidence field.</summary>
      public LO RegionOfResidence {
         // Read from element 0x2152 of group 0x0010.
         get {
					return m_RegionOfResidence;

         }
      }

         // Add Method Set_RegionOfResidence
      /// <summary>Sets the value of the RegionOfResidence field.</summary>
      public void Set_RegionOfResidence(string value) {
         m_RegionOfResidence.Empty();
         m_RegionOfResidence.Count = 1;
         m_RegionOfResidence[0] = value;
      }

         // Add Method GetFirst_RegionOfResidence
      /// <summary>Returns value of the RegionOfResidence field.</summary>
      public string GetFirst_RegionOfResidence(string defaultValue) {
         if (m_RegionOfResidence.Count == 0) {
            return defaultValue;
         }
         return m_RegionOfResidence[0];
      }

         // Add Method GetFirst_RegionOfResidence
      /// <summary>Returns value of the RegionOfResidence field.</summary>
      public string GetFirst_RegionOfResidence() {
         if (m_RegionOfResidence.Count == 0) {
            throw new System.ApplicationException("RegionOfResidence is empty");
         }
         return m_RegionOfResidence[0];
      }

         //   Alias for Element "DicomTag.PatientTelephoneNumbers"

      ///<summary>Access to the PatientsTelephoneNumbers field.</summary>
      public SH PatientsTelephoneNumbers {
         // Read from element 0x2154 of group 0x0010 as SH.
         get {
					return m_PatientsTelephoneNumbers;

         }
      }

         // Add Method Set_PatientsTelephoneNumbers
      /// <summary>Sets the value of the PatientsTelephoneNumbers field.</summary>
      public void Set_PatientsTelephoneNumbers(string value) {
         // Although the name is plural, this setter leaves exactly one value; storing several
         // numbers goes through Count and the indexer of the element returned by the property.
         m_PatientsTelephoneNumbers.Empty();
         m_PatientsTelephoneNumbers.Count = 1;
         m_PatientsTelephoneNumbers[0] = value;
      }

         // Add Method GetFirst_PatientsTelephoneNumbers
      /// <summary>Returns value of the PatientsTelephoneNumbers field.</summary>
      public string GetFirst_PatientsTelephoneNumbers(string defaultValue) {
         if (m_PatientsTelephoneNumbers.Count == 0) {
            return defaultValue;
         }
         return m_PatientsTelephoneNumbers[0];
      }

         // Add Method GetFirst_PatientsTelephoneNumbers
      /// <summary>Returns value of the PatientsTelephoneNumbers field.</summary>
      public string GetFirst_PatientsTelephoneNumbers() {
         if (m_PatientsTelephoneNumbers.Count == 0) {
            throw new System.ApplicationException("PatientsTelephoneNumbers is empty");
         }
         return m_PatientsTelephoneNumbers[0];
      }

         //   Alias for Element "DicomTag.EthnicGroup"

      ///<summary>Access to the EthnicGroup field.</summary>
      public SH EthnicGroup {
         // Read from element 0x2160 of group 0x0010.
         get {
					return m_EthnicGroup;

         }
      }

         // Add Method Set_EthnicGroup
      /// <summary>Sets the value of the EthnicGroup field.</summary>
      public void Set_EthnicGroup(string value) {
         m_EthnicGroup.Empty();
         m_EthnicGroup.Count = 1;
         m_EthnicGroup[0] = value;
      }

         // Add Method GetFirst_EthnicGroup
      /// <summary>Returns value of the EthnicGroup field.</summary>
      public string GetFirst_EthnicGroup(string defaultValue) {
         if (m_EthnicGroup.Count == 0) {
            return defaultValue;
         }
         return m_EthnicGroup[0];
      }

         // Add Method GetFirst_EthnicGroup
      /// <summary>Returns value of the EthnicGroup field.</summary>
      public string GetFirst_EthnicGroup() {
         if (m_EthnicGroup.Count == 0) {
            throw new System.ApplicationException("EthnicGroup is empty");
         }
         return m_EthnicGroup[0];
      }

         //   Alias for Element "DicomTag.PatientReligiousPreference"

      ///<summary>Access to the PatientsReligiousPreference field.</summary>
      public LO PatientsReligiousPreference {
         // Read from element 0x21F0 of group 0x0010.
         get {
					return m_PatientsReligiousPreference;

         }
      }

         // Add Method Set_PatientsReligiousPreference
      /// <summary>Sets the value of the PatientsReligiousPreference field.</summary>
      public void Set_PatientsReligiousPreference(string value) {
         m_PatientsReligiousPreference.Empty();
         m_PatientsReligiousPreference.Count = 1;
         m_PatientsReligiousPreference[0] = value;
      }

         // Add Method GetFirst_PatientsReligiousPreference
      /// <summary>Returns value of the PatientsReligiousPreference field.</summary>
      public string GetFirst_PatientsReligiousPreference(string defaultValue) {
         if (m_PatientsReligiousPreference.Count == 0) {
            return defaultValue;
         }
         return m_PatientsReligiousPreference[0];
      }

         // Add Method GetFirst_PatientsReligiousPreference
      /// <summary>Returns value of the PatientsReligiousPreference field.</summary>
      public string GetFirst_PatientsReligiousPreference() {
         if (m_PatientsReligiousPreference.Count == 0) {
            throw new System.ApplicationException("PatientsReligiousPreference is empty");
         }
         return m_PatientsReligiousPreference[0];
      }

         //   Alias for Element "DicomTag.PatientComments"

      ///<summary>Access to the PatientComments field.</summary>
      public LT PatientComments {
         // Read from element 0x4000 of group 0x0010; this is the only LT field in the module.
         get {
					return m_PatientComments;

         }
      }

         // Add Method Set_PatientComments
      /// <summary>Sets the value of the PatientComments field.</summary>
      public void Set_PatientComments(string value) {
         // The comment text becomes a single LT value, and any earlier comment values are
         // discarded.
         m_PatientComments.Empty();
         m_PatientComments.Count = 1;
         m_PatientComments[0] = value;
      }

         // Add Method GetFirst_PatientComments
      /// <summary>Returns value of the PatientComments field.</summary>
      public string GetFirst_PatientComments(string defaultValue) {
         if (m_PatientComments.Count == 0) {
            return defaultValue;
         }
         return m_PatientComments[0];
      }

         // Add Method GetFirst_PatientComments
      /// <summary>Returns value of the PatientComments field.</summary>
      public string GetFirst_PatientComments() {
         if (m_PatientComments.Count == 0) {
            throw new System.ApplicationException("PatientComments is empty");
         }
         return m_PatientComments[0];
      }

         //   Alias for Element "DicomTag.ResponsiblePerson"

      ///<summary>Access to the ResponsiblePerson field.</summary>
      public PN ResponsiblePerson {
         // Read from element 0x2297 of group 0x0010.
         get {
					return m_ResponsiblePerson;

         }
      }

         // Add Method Set_ResponsiblePerson
      /// <summary>Sets the value of the ResponsiblePerson field.</summary>
      public void Set_ResponsiblePerson(PersonName value) {
         // Accepts a PersonName, and like every setter here it clears earlier values first.
         m_ResponsiblePerson.Empty();
         m_ResponsiblePerson.Count = 1;
         m_ResponsiblePerson[0] = value;
      }

         // Add Method GetFirst_ResponsiblePerson
      /// <summary>Returns value of the ResponsiblePerson field.</summary>
      public PersonName GetFirst_ResponsiblePerson(PersonName defaultValue) {
         // Returns the first PersonName only; any further names in the element are ignored.
         if (m_ResponsiblePerson.Count == 0) {
            return defaultValue;
         }
         return m_ResponsiblePerson[0];
      }

         // Add Method GetFirst_ResponsiblePerson
      /// <summary>Returns value of the ResponsiblePerson field.</summary>
      public PersonName GetFirst_ResponsiblePerson() {
         if (m_ResponsiblePerson.Count == 0) {
            throw new System.ApplicationException("ResponsiblePerson is empty");
         }
         return m_ResponsiblePerson[0];
      }

         //   Alias for Element "DicomTag.ResponsiblePersonRole"

      ///<summary>Access to the ResponsiblePersonRole field.</summary>
      public CS ResponsiblePersonRole {
         // Read from element 0x2298 of group 0x0010.
         get {
					return m_ResponsiblePersonRole;

         }
      }

         // Add Method Set_ResponsiblePersonRole
      /// <summary>Sets the value of the ResponsiblePersonRole field.</summary>
      public void Set_ResponsiblePersonRole(string value) {
         // The role is set independently of the responsible person; nothing here requires both to
         // be present.
         m_ResponsiblePersonRole.Empty();
         m_ResponsiblePersonRole.Count = 1;
         m_ResponsiblePersonRole[0] = value;
      }

         // Add Method GetFirst_ResponsiblePersonRole
      /// <summary>Returns value of the ResponsiblePersonRole field.</summary>
      public string GetFirst_ResponsiblePersonRole(string defaultValue) {
         if (m_ResponsiblePersonRole.Count == 0) {
            return defaultValue;
         }
         return m_ResponsiblePersonRole[0];
      }

         // Add Method GetFirst_ResponsiblePersonRole
      /// <summary>Returns value of the ResponsiblePersonRole field.</summary>
      public string GetFirst_ResponsiblePersonRole() {
         if (m_ResponsiblePersonRole.Count == 0) {
            throw new System.ApplicationException("ResponsiblePersonRole is empty");
         }
         return m_ResponsiblePersonRole[0];
      }

         //   Alias for Element "DicomTag.ResponsibleOrganization"

      ///<summary>Access to the ResponsibleOrganization field.</summary>
      public LO ResponsibleOrganization {
         // Read from element 0x2299 of group 0x0010.
         get {
					return m_ResponsibleOrganization;

         }
      }

         // Add Method Set_ResponsibleOrganization
      /// <summary>Sets the value of the ResponsibleOrganization field.</summary>
      public void Set_ResponsibleOrganization(string value) {
         m_ResponsibleOrganization.Empty();
         m_ResponsibleOrganization.Count = 1;
         m_ResponsibleOrganization[0] = value;
      }

         // Add Method GetFirst_ResponsibleOrganization
      /// <summary>Returns value of the ResponsibleOrganization field.</summary>
      public string GetFirst_ResponsibleOrganization(string defaultValue) {
         if (m_ResponsibleOrganization.Count == 0) {
            return defaultValue;
         }
         return m_ResponsibleOrganization[0];
      }

         // Add Method GetFirst_ResponsibleOrganization
      /// <summary>Returns value of the ResponsibleOrganization field.</summary>
      public string GetFirst_ResponsibleOrganization() {
         if (m_ResponsibleOrganization.Count == 0) {
            throw new System.ApplicationException("ResponsibleOrganization is empty");
         }
         return m_ResponsibleOrganization[0];
      }

         //   Alias for Element "DicomTag.PatientSpeciesDescription"

      ///<summary>Access to the PatientSpeciesDescription field.</summary>
      public LO PatientSpeciesDescription {
         // Read from element 0x2201 of group 0x0010.
         get {
					return m_PatientSpeciesDescription;

         }
      }

         // Add Method Set_PatientSpeciesDescription
      /// <summary>Sets the value of the PatientSpeciesDescription field.</summary>
      public void Set_PatientSpeciesDescription(string value) {
         // Sets only the free-text species; the species code sequence is left as it is.
         m_PatientSpeciesDescription.Empty();
         m_PatientSpeciesDescription.Count = 1;
         m_PatientSpeciesDescription[0] = value;
      }

         // Add Method GetFirst_PatientSpeciesDescription
      /// <summary>Returns value of the PatientSpeciesDescription field.</summary>
      public string GetFirst_PatientSpeciesDescription(string defaultValue) {
         if (m_PatientSpeciesDescription.Count == 0) {
            return defaultValue;
         }
         return m_PatientSpeciesDescription[0];
      }

         // Add Method GetFirst_PatientSpeciesDescription
      /// <summary>Returns value of the PatientSpeciesDescription field.</summary>
      public string GetFirst_PatientSpeciesDescription() {
         if (m_PatientSpeciesDescription.Count == 0) {
            throw new System.ApplicationException("PatientSpeciesDescription is empty");
         }
         return m_PatientSpeciesDescription[0];
      }

         //   Alias for Element "DicomTag.PatientSpeciesCodeSequence"

      ///<summary>Access to the PatientSpeciesCodeSequence field.</summary>
      public PatientDemographicModule.PatientSpeciesCodeSequence.Collection PatientSpeciesCodeSequence {
         // Read from element 0x2202 of group 0x0010 when it arrives as an SQ.
         get {
					return m_PatientSpeciesCodeSequence;

         }
      }

         // CSharp Add Append function for item
      /// <summary>Returns the first item of the PatientSpeciesCodeSequence field, appending one if it is empty.</summary>
      public PatientDemographicModule.PatientSpeciesCodeSequence.Item GetAppend_PatientSpeciesCodeSequence() {
         // Returns the existing first item when there is one, so setting codes on the result after
         // a Read edits the item that Read loaded rather than a new one.
         if (m_PatientSpeciesCodeSequence.Count == 0) {
            m_PatientSpeciesCodeSequence.Append();
         }
         return m_PatientSpeciesCodeSequence[0];
      }

         // CSharp GetFirst_PatientSpeciesCodeSequence
      /// <summary>Returns value of the first item in the PatientSpeciesCodeSequence field.</summary>
      public PatientDemographicModule.PatientSpeciesCodeSequence.Item GetFirst_PatientSpeciesCodeSequence() {
         // Throws on an empty collection and creates no item.
         if (m_PatientSpeciesCodeSequence.Count == 0) {
            throw new System.ApplicationException("PatientSpeciesCodeSequence is empty");
         }
         return m_PatientSpeciesCodeSequence[0];
      }

         // CSharp GetFirst_PatientSpeciesCodeSequence
      /// <summary>Returns value of the first item in the PatientSpeciesCodeSequence field.</summary>
      public PatientDemographicModule.PatientSpeciesCodeSequence.Item GetFirst_PatientSpeciesCodeSequence(PatientDemographicModule.PatientSpeciesCodeSequence.Item defaultValue) {
         if (m_PatientSpeciesCodeSequence.Count == 0) {
            return defaultValue;
         }
         return m_PatientSpeciesCodeSequence[0];
      }


         //   Alias for Element "DicomTag.PatientBreedDescription"

      ///<summary>Access to the PatientBreedDescription field.</summary>
      public LO PatientBreedDescription {
         // Read from element 0x2292 of group 0x0010.
         get {
					return m_PatientBreedDescription;

         }
      }

         // Add Method Set_PatientBreedDescription
      /// <summary>Sets the value of the PatientBreedDescription field.</summary>
      public void Set_PatientBreedDescription(string value) {
         // Sets only the free-text breed; the breed code sequence and the breed registration
         // sequence are untouched.
         m_PatientBreedDescription.Empty();
         m_PatientBreedDescription.Count = 1;
         m_PatientBreedDescription[0] = value;
      }

         // Add Method GetFirst_PatientBreedDescription
      /// <summary>Returns value of the PatientBreedDescription field.</summary>
      public string GetFirst_PatientBreedDescription(string defaultValue) {
         if (m_PatientBreedDescription.Count == 0) {
            return defaultValue;
         }
         return m_PatientBreedDescription[0];
      }

         // Add Method GetFirst_PatientBreedDescription
      /// <summary>Returns value of the PatientBreedDescription field.</summary>
      public string GetFirst_PatientBreedDescription() {
         if (m_PatientBreedDescription.Count == 0) {
            throw new System.ApplicationException("PatientBreedDescription is empty");
         }
         return m_PatientBreedDescription[0];
      }

         //   Alias for Element "DicomTag.PatientBreedCodeSequence"

      ///<summary>Access to the PatientBreedCodeSequence field.</summary>
      public PatientDemographicModule.PatientBreedCodeSequence.Collection PatientBreedCodeSequence {
         // Read from element 0x2293 of group 0x0010 when it arrives as an SQ.
         get {
					return m_PatientBreedCodeSequence;

         }
      }

         // CSharp Add Append function for item
      /// <summary>Returns the first item of the PatientBreedCodeSequence field, appending one if it is empty.</summary>
      public PatientDemographicModule.PatientBreedCodeSequence.Item GetAppend_PatientBreedCodeSequence() {
         // Same get-or-create rule as the other GetAppend_ methods: this method appends at most
         // one item over the module's life.
         if (m_PatientBreedCodeSequence.Count == 0) {
            m_PatientBreedCodeSequence.Append();
         }
         return m_PatientBreedCodeSequence[0];
      }

         // CSharp GetFirst_PatientBreedCodeSequence
      /// <summary>Returns value of the first item in the PatientBreedCodeSequence field.</summary>
      public PatientDemographicModule.PatientBreedCodeSequence.Item GetFirst_PatientBreedCodeSequence() {
         if (m_PatientBreedCodeSequence.Count == 0) {
            throw new System.ApplicationException("PatientBreedCodeSequence is empty");
         }
         return m_PatientBreedCodeSequence[0];
      }

         // CSharp GetFirst_PatientBreedCodeSequence
      /// <summary>Returns value of the first item in the PatientBreedCodeSequence field.</summary>
      public PatientDemographicModule.PatientBreedCodeSequence.Item GetFirst_PatientBreedCodeSequence(PatientDemographicModule.PatientBreedCodeSequence.Item defaultValue) {
         if (m_PatientBreedCodeSequence.Count == 0) {
            return defaultValue;
         }
         return m_PatientBreedCodeSequence[0];
      }


         //   Alias for Element "DicomTag.BreedRegistrationSequence"

      ///<summary>Access to the BreedRegistrationSequence field.</summary>
      public PatientDemographicModule.BreedRegistrationSequence.Collection BreedRegistrationSequence {
         // Read from element 0x2294 of group 0x0010 when it arrives as an SQ.
         get {
					return m_BreedRegistrationSequence;

         }
      }

         // CSharp Add Append function for item
      /// <summary>Returns the first item of the BreedRegistrationSequence field, appending one if it is empty.</summary>
      public PatientDemographicModule.BreedRegistrationSequence.Item GetAppend_BreedRegistrationSequence() {
         // Gives a single item to fill; for more than one registration, append directly to the
         // collection returned by the property.
         if (m_BreedRegistrationSequence.Count == 0) {
            m_BreedRegistrationSequence.Append();
         }
         return m_BreedRegistrationSequence[0];
      }

         // CSharp GetFirst_BreedRegistrationSequence
      /// <summary>Returns value of the first item in the BreedRegistrationSequence field.</summary>
      public PatientDemographicModule.BreedRegistrationSequence.Item GetFirst_BreedRegistrationSequence() {
         if (m_BreedRegistrationSequence.Count == 0) {
            throw new System.ApplicationException("BreedRegistrationSequence is empty");
         }
         return m_BreedRegistrationSequence[0];
      }

         // CSharp GetFirst_BreedRegistrationSequence
      /// <summary>Returns value of the first item in the BreedRegistrationSequence field.</summary>
      public PatientDemographicModule.BreedRegistrationSequence.Item GetFirst_BreedRegistrationSequence(PatientDemographicModule.BreedRegistrationSequence.Item defaultValue) {
         // Returns defaultValue without appending, so Count stays 0 and DoWrite decides on this
         // collection by its Mandatory setting alone.
         if (m_BreedRegistrationSequence.Count == 0) {
            return defaultValue;
         }
         return m_BreedRegistrationSequence[0];
      }

      /// <summary>
      /// Runs base() and then Create, so every field exists before any accessor, Set_ method or
      /// DoWrite runs; these use the fields without null checks.
      /// </summary>
      public CPatientDemographicModule() : base() {

         Create();

      }

		
      /// <summary>
      /// Assigns a fresh instance to every field. It runs once from the constructor, and CopyTo
      /// later overwrites the fresh instances of a copy target.
      /// </summary>
      private void Create() {
         
				// Create Elements
            m_PatientsAge = new AS(DicomTag.PatientAge);
            // Every element field is marked Optional, so DoWrite skips it while it is empty.
            // Changing a field to ReqEmpty makes DoWrite send it even without values, and DontSend
            // suppresses it entirely.
            m_PatientsAge.Mandatory = Mandatories.Optional;
                m_Occupation = new SH(DicomTag.Occupation);
            m_Occupation.Mandatory = Mandatories.Optional;
                m_ConfidentialityConstraintOnPatientDataDescription = new LO(DicomTag.ConfidentialityConstraintOnPatientDataDescription);
            m_ConfidentialityConstraintOnPatientDataDescription.Mandatory = Mandatories.Optional;
                m_PatientsBirthDate = new DA(DicomTag.PatientBirthDate);
            m_PatientsBirthDate.Mandatory = Mandatories.Optional;
                m_PatientsBirthTime = new TM(DicomTag.PatientBirthTime);
            m_PatientsBirthTime.Mandatory = Mandatories.Optional;
                m_PatientsSex = new CS(DicomTag.PatientSex);
            m_PatientsSex.Mandatory = Mandatories.Optional;
                // Sequence collections are built without a tag and get no Mandatory value here,
                // unlike the elements around them, so their write behaviour depends on whatever
                // Mandatory the collection starts with.
                m_PatientsInsurancePlanCodeSequence = new PatientDemographicModule.PatientsInsurancePlanCodeSequence.Collection();
                m_PatientsPrimaryLanguageCodeSequence = new PatientDemographicModule.PatientsPrimaryLanguageCodeSequence.Collection();
                m_PatientsSize = new DS(DicomTag.PatientSize);
            m_PatientsSize.Mandatory = Mandatories.Optional;
                m_PatientsWeight = new DS(DicomTag.PatientWeight);
            m_PatientsWeight.Mandatory = Mandatories.Optional;
                m_PatientsAddress = new LO(DicomTag.PatientAddress);
            m_PatientsAddress.Mandatory = Mandatories.Optional;
                m_MilitaryRank = new LO(DicomTag.MilitaryRank);
            m_MilitaryRank.Mandatory = Mandatories.Optional;
                m_BranchOfService = new LO(DicomTag.BranchOfService);
            m_BranchOfService.Mandatory = Mandatories.Optional;
                m_CountryOfResidence = new LO(DicomTag.CountryOfResidence);
            m_CountryOfResidence.Mandatory = Mandatories.Optional;
                m_RegionOfResidence = new LO(DicomTag.RegionOfResidence);
            m_RegionOfResidence.Mandatory = Mandatories.Optional;
                m_PatientsTelephoneNumbers = new SH(DicomTag.PatientTelephoneNumbers);
            m_PatientsTelephoneNumbers.Mandatory = Mandatories.Optional;
                m_EthnicGroup = new SH(DicomTag.EthnicGroup);
            m_EthnicGroup.Mandatory = Mandatories.Optional;
                m_PatientsReligiousPreference = new LO(DicomTag.PatientReligiousPreference);
            m_PatientsReligiousPreference.Mandatory = Mandatories.Optional;
                m_PatientComments = new LT(DicomTag.PatientComments);
            m_PatientComments.Mandatory = Mandatories.Optional;
                m_ResponsiblePerson = new PN(DicomTag.ResponsiblePerson);
            m_ResponsiblePerson.Mandatory = Mandatories.Optional;
                m_ResponsiblePersonRole = new CS(DicomTag.ResponsiblePersonRole);
            m_ResponsiblePersonRole.Mandatory = Mandatories.Optional;
                m_ResponsibleOrganization = new LO(DicomTag.ResponsibleOrganization);
            m_ResponsibleOrganization.Mandatory = Mandatories.Optional;
                m_PatientSpeciesDescription = new LO(DicomTag.PatientSpeciesDescription);
            m_PatientSpeciesDescription.Mandatory = Mandatories.Optional;
                m_PatientSpeciesCodeSequence = new PatientDemographicModule.PatientSpeciesCodeSequence.Collection();
                m_PatientBreedDescription = new LO(DicomTag.PatientBreedDescription);
            m_PatientBreedDescription.Mandatory = Mandatories.Optional;
                m_PatientBreedCodeSequence = new PatientDemographicModule.PatientBreedCodeSequence.Collection();
                m_BreedRegistrationSequence = new PatientDemographicModule.BreedRegistrationSequence.Collection();
         
      } // Create

      /// <summary>
      /// Checks each field in declaration order. If a check throws, the exception leaves this
      /// method and the later fields are not checked.
      /// </summary>
      public void Validate() {

			// Validate count
            m_PatientsAge.ValidateCount();
            m_Occupation.ValidateCount();
            m_ConfidentialityConstraintOnPatientDataDescription.ValidateCount();
            m_PatientsBirthDate.ValidateCount();
            m_PatientsBirthTime.ValidateCount();
            m_PatientsSex.ValidateCount();
            // Collections use their own Validate instead of ValidateCount, so the collection type
            // decides what is checked for a sequence.
            m_PatientsInsurancePlanCodeSequence.Validate();
            m_PatientsPrimaryLanguageCodeSequence.Validate();
            m_PatientsSize.ValidateCount();
            m_PatientsWeight.ValidateCount();
            m_PatientsAddress.ValidateCount();
            m_MilitaryRank.ValidateCount();
            m_BranchOfService.ValidateCount();
            m_CountryOfResidence.ValidateCount();
            m_RegionOfResidence.ValidateCount();
            m_PatientsTelephoneNumbers.ValidateCount();
            m_EthnicGroup.ValidateCount();
            m_PatientsReligiousPreference.ValidateCount();
            m_PatientComments.ValidateCount();
            m_ResponsiblePerson.ValidateCount();
            m_ResponsiblePersonRole.ValidateCount();
            m_ResponsibleOrganization.ValidateCount();
            m_PatientSpeciesDescription.ValidateCount();
            m_PatientSpeciesCodeSequence.Validate();
            m_PatientBreedDescription.ValidateCount();
            m_PatientBreedCodeSequence.Validate();
            m_BreedRegistrationSequence.Validate();
      } // Validate

      /// <summary>
      /// Walks every element of group 0x0010 and routes each one to its field by element number;
      /// elements with no matching case are skipped without error.
      /// </summary>
      private void ReadGroup0010(Group group) {
         foreach (DataElementBase el in group) {
            // Only the element half of the tag is compared, because Read has already chosen the
            // group.
            ushort element = el.Tag.Element;
            switch (element) {
               case 0x30 : {
                  // The array passed to SetDataElement holds one entry, the field's own
                  // value-representation type. The field is passed by ref, so the call can replace
                  // the field's instance, not only its values.
                  Type[] excluded = new Type[]{typeof(DA)};
                  SetDataElement(ref m_PatientsBirthDate, el, excluded); 
                   break;
                }
               case 0x32 : {
                  Type[] excluded = new Type[]{typeof(TM)};
                  SetDataElement(ref m_PatientsBirthTime, el, excluded); 
                   break;
                }
               case 0x40 : {
                  Type[] excluded = new Type[]{typeof(CS)};
                  SetDataElement(ref m_PatientsSex, el, excluded); 
                   break;
                }
               case 0x50 : {
                  // A sequence element that arrives as anything other than SQ is skipped, and the
                  // collection keeps its earlier content.
                  if (el is SQ)
                      m_PatientsInsurancePlanCodeSequence.Read((SQ)el);
                   break;
                }
               case 0x101 : {
                  if (el is SQ)
                      m_PatientsPrimaryLanguageCodeSequence.Read((SQ)el);
                   break;
                }
               // Patient age sits at element 0x1010; cases are keyed by element number only, so
               // matching numbers in other groups never reach this switch.
               case 0x1010 : {
                  Type[] excluded = new Type[]{typeof(AS)};
                  SetDataElement(ref m_PatientsAge, el, excluded); 
                   break;
                }
               case 0x1020 : {
                  Type[] excluded = new Type[]{typeof(DS)};
                  SetDataElement(ref m_PatientsSize, el, excluded); 
                   break;
                }
               case 0x1030 : {
                  Type[] excluded = new Type[]{typeof(DS)};
                  SetDataElement(ref m_PatientsWeight, el, excluded); 
                   break;
                }
               case 0x1040 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_PatientsAddress, el, excluded); 
                   break;
                }
               case 0x1080 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_MilitaryRank, el, excluded); 
                   break;
                }
               case 0x1081 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_BranchOfService, el, excluded); 
                   break;
                }
               case 0x2150 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_CountryOfResidence, el, excluded); 
                   break;
                }
               case 0x2152 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_RegionOfResidence, el, excluded); 
                   break;
                }
               case 0x2154 : {
                  Type[] excluded = new Type[]{typeof(SH)};
                  SetDataElement(ref m_PatientsTelephoneNumbers, el, excluded); 
                   break;
                }
               case 0x2160 : {
                  Type[] excluded = new Type[]{typeof(SH)};
                  SetDataElement(ref m_EthnicGroup, el, excluded); 
                   break;
                }
               // Occupation is matched here at 0x2180 even though its field is declared second;
               // the order of cases in the switch does not matter.
               case 0x2180 : {
                  Type[] excluded = new Type[]{typeof(SH)};
                  SetDataElement(ref m_Occupation, el, excluded); 
                   break;
                }
               case 0x21F0 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_PatientsReligiousPreference, el, excluded); 
                   break;
                }
               case 0x2201 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_PatientSpeciesDescription, el, excluded); 
                   break;
                }
               case 0x2202 : {
                  if (el is SQ)
                      m_PatientSpeciesCodeSequence.Read((SQ)el);
                   break;
                }
               case 0x2292 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_PatientBreedDescription, el, excluded); 
                   break;
                }
               case 0x2293 : {
                  if (el is SQ)
                      m_PatientBreedCodeSequence.Read((SQ)el);
                   break;
                }
               case 0x2294 : {
                  if (el is SQ)
                      m_BreedRegistrationSequence.Read((SQ)el);
                   break;
                }
               // Comments at 0x4000 come before the responsible-person cases (0x2297 to 0x2299)
               // out of numeric order, and a switch does not depend on case order.
               case 0x4000 : {
                  Type[] excluded = new Type[]{typeof(LT)};
                  SetDataElement(ref m_PatientComments, el, excluded); 
                   break;
                }
               case 0x2297 : {
                  Type[] excluded = new Type[]{typeof(PN)};
                  SetDataElement(ref m_ResponsiblePerson, el, excluded); 
                   break;
                }
               case 0x2298 : {
                  Type[] excluded = new Type[]{typeof(CS)};
                  SetDataElement(ref m_ResponsiblePersonRole, el, excluded); 
                   break;
                }
               case 0x2299 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_ResponsibleOrganization, el, excluded); 
                   break;
                }
            } // switch
         } // foreach
      } // ReadGroup0010

      /// <summary>
      /// Handles group 0x0040, where only element 0x3001 belongs to this module; all other elements
      /// of that group are skipped.
      /// </summary>
      private void ReadGroup0040(Group group) {
         foreach (DataElementBase el in group) {
            ushort element = el.Tag.Element;
            switch (element) {
               case 0x3001 : {
                  Type[] excluded = new Type[]{typeof(LO)};
                  SetDataElement(ref m_ConfidentialityConstraintOnPatientDataDescription, el, excluded); 
                   break;
                }
            } // switch
         } // foreach
      } // ReadGroup0040

      /// <summary>
      /// Lets the base class read first, then hands each group to its reader by group number; this
      /// override does not examine groups other than 0x0010 and 0x0040.
      /// </summary>
      public override void Read(Sequence inputMsg) {
         base.Read(inputMsg);
         // Nothing in this override clears the fields before reading, so a field whose element is
         // absent from inputMsg keeps whatever value it held before the call.
         foreach (Group group in inputMsg) {
            // group.GroupNumber picks the reader: 0x10 for the patient attributes and 0x40 for the
            // confidentiality description.
            switch (group.GroupNumber) {
               case 0x10: ReadGroup0010(group); break;
               case 0x40: ReadGroup0040(group); break;
            } // switch
         } // foreach
      } // Read

      /// <summary>
      /// Adds the fields to outputMsg after the base class has written. For each field, DontSend
      /// always suppresses it, ReqEmpty sends it even when empty, and any other setting sends it
      /// only when Count is above zero.
      /// </summary>
      public override void DoWrite(Sequence outputMsg) {
         base.DoWrite(outputMsg);
         if ( m_PatientsAge.Mandatory != Mandatories.DontSend){
            // For example, with the Optional setting from Create, an age set to "034Y" (Count 1)
            // is added, while an age never set (Count 0) is left out of outputMsg.
            if ( m_PatientsAge.Mandatory == Mandatories.ReqEmpty || m_PatientsAge.Count > 0 ) {
                // Element fields are added with the Replace duplicate flag, while the sequence
                // collections below write themselves instead.
                outputMsg.Add(m_PatientsAge, Sequence.DupFlag.Replace);
            }
         }
         // Fields are added in declaration order, not tag order, so any ordering in the output
         // depends on how Sequence.Add places elements.
         if ( m_Occupation.Mandatory != Mandatories.DontSend){
            if ( m_Occupation.Mandatory == Mandatories.ReqEmpty || m_Occupation.Count > 0 ) {
                outputMsg.Add(m_Occupation, Sequence.DupFlag.Replace);
            }
         }
         if ( m_ConfidentialityConstraintOnPatientDataDescription.Mandatory != Mandatories.DontSend){
            if ( m_ConfidentialityConstraintOnPatientDataDescription.Mandatory == Mandatories.ReqEmpty || m_ConfidentialityConstraintOnPatientDataDescription.Count > 0 ) {
                outputMsg.Add(m_ConfidentialityConstraintOnPatientDataDescription, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientsBirthDate.Mandatory != Mandatories.DontSend){
            if ( m_PatientsBirthDate.Mandatory == Mandatories.ReqEmpty || m_PatientsBirthDate.Count > 0 ) {
                outputMsg.Add(m_PatientsBirthDate, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientsBirthTime.Mandatory != Mandatories.DontSend){
            if ( m_PatientsBirthTime.Mandatory == Mandatories.ReqEmpty || m_PatientsBirthTime.Count > 0 ) {
                outputMsg.Add(m_PatientsBirthTime, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientsSex.Mandatory != Mandatories.DontSend){
            if ( m_PatientsSex.Mandatory == Mandatories.ReqEmpty || m_PatientsSex.Count > 0 ) {
                outputMsg.Add(m_PatientsSex, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientsInsurancePlanCodeSequence.Mandatory != Mandatories.DontSend){
            if ( m_PatientsInsurancePlanCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PatientsInsurancePlanCodeSequence.Count > 0 ) {
                // The collection writes itself into outputMsg, so the collection type decides how
                // its items and its SQ element are laid out.
                m_PatientsInsurancePlanCodeSequence.Write(outputMsg);
            }
         }
         if ( m_PatientsPrimaryLanguageCodeSequence.Mandatory != Mandatories.DontSend){
            if ( m_PatientsPrimaryLanguageCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PatientsPrimaryLanguageCodeSequence.Count > 0 ) {
                m_PatientsPrimaryLanguageCodeSequence.Write(outputMsg);
            }
         }
         if ( m_PatientsSize.Mandatory != Mandatories.DontSend){
            if ( m_PatientsSize.Mandatory == Mandatories.ReqEmpty || m_PatientsSize.Count > 0 ) {
                outputMsg.Add(m_PatientsSize, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientsWeight.Mandatory != Mandatories.DontSend){
            if ( m_PatientsWeight.Mandatory == Mandatories.ReqEmpty || m_PatientsWeight.Count > 0 ) {
                outputMsg.Add(m_PatientsWeight, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientsAddress.Mandatory != Mandatories.DontSend){
            if ( m_PatientsAddress.Mandatory == Mandatories.ReqEmpty || m_PatientsAddress.Count > 0 ) {
                outputMsg.Add(m_PatientsAddress, Sequence.DupFlag.Replace);
            }
         }
         if ( m_MilitaryRank.Mandatory != Mandatories.DontSend){
            if ( m_MilitaryRank.Mandatory == Mandatories.ReqEmpty || m_MilitaryRank.Count > 0 ) {
                outputMsg.Add(m_MilitaryRank, Sequence.DupFlag.Replace);
            }
         }
         if ( m_BranchOfService.Mandatory != Mandatories.DontSend){
            if ( m_BranchOfService.Mandatory == Mandatories.ReqEmpty || m_BranchOfService.Count > 0 ) {
                outputMsg.Add(m_BranchOfService, Sequence.DupFlag.Replace);
            }
         }
         if ( m_CountryOfResidence.Mandatory != Mandatories.DontSend){
            if ( m_CountryOfResidence.Mandatory == Mandatories.ReqEmpty || m_CountryOfResidence.Count > 0 ) {
                outputMsg.Add(m_CountryOfResidence, Sequence.DupFlag.Replace);
            }
         }
         if ( m_RegionOfResidence.Mandatory != Mandatories.DontSend){
            if ( m_RegionOfResidence.Mandatory == Mandatories.ReqEmpty || m_RegionOfResidence.Count > 0 ) {
                outputMsg.Add(m_RegionOfResidence, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientsTelephoneNumbers.Mandatory != Mandatories.DontSend){
            if ( m_PatientsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PatientsTelephoneNumbers.Count > 0 ) {
                outputMsg.Add(m_PatientsTelephoneNumbers, Sequence.DupFlag.Replace);
            }
         }
         if ( m_EthnicGroup.Mandatory != Mandatories.DontSend){
            if ( m_EthnicGroup.Mandatory == Mandatories.ReqEmpty || m_EthnicGroup.Count > 0 ) {
                outputMsg.Add(m_EthnicGroup, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientsReligiousPreference.Mandatory != Mandatories.DontSend){
            if ( m_PatientsReligiousPreference.Mandatory == Mandatories.ReqEmpty || m_PatientsReligiousPreference.Count > 0 ) {
                outputMsg.Add(m_PatientsReligiousPreference, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientComments.Mandatory != Mandatories.DontSend){
            if ( m_PatientComments.Mandatory == Mandatories.ReqEmpty || m_PatientComments.Count > 0 ) {
                outputMsg.Add(m_PatientComments, Sequence.DupFlag.Replace);
            }
         }
         if ( m_ResponsiblePerson.Mandatory != Mandatories.DontSend){
            if ( m_ResponsiblePerson.Mandatory == Mandatories.ReqEmpty || m_ResponsiblePerson.Count > 0 ) {
                outputMsg.Add(m_ResponsiblePerson, Sequence.DupFlag.Replace);
            }
         }
         if ( m_ResponsiblePersonRole.Mandatory != Mandatories.DontSend){
            if ( m_ResponsiblePersonRole.Mandatory == Mandatories.ReqEmpty || m_ResponsiblePersonRole.Count > 0 ) {
                outputMsg.Add(m_ResponsiblePersonRole, Sequence.DupFlag.Replace);
            }
         }
         if ( m_ResponsibleOrganization.Mandatory != Mandatories.DontSend){
            if ( m_ResponsibleOrganization.Mandatory == Mandatories.ReqEmpty || m_ResponsibleOrganization.Count > 0 ) {
                outputMsg.Add(m_ResponsibleOrganization, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientSpeciesDescription.Mandatory != Mandatories.DontSend){
            if ( m_PatientSpeciesDescription.Mandatory == Mandatories.ReqEmpty || m_PatientSpeciesDescription.Count > 0 ) {
                outputMsg.Add(m_PatientSpeciesDescription, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientSpeciesCodeSequence.Mandatory != Mandatories.DontSend){
            if ( m_PatientSpeciesCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PatientSpeciesCodeSequence.Count > 0 ) {
                m_PatientSpeciesCodeSequence.Write(outputMsg);
            }
         }
         if ( m_PatientBreedDescription.Mandatory != Mandatories.DontSend){
            if ( m_PatientBreedDescription.Mandatory == Mandatories.ReqEmpty || m_PatientBreedDescription.Count > 0 ) {
                outputMsg.Add(m_PatientBreedDescription, Sequence.DupFlag.Replace);
            }
         }
         if ( m_PatientBreedCodeSequence.Mandatory != Mandatories.DontSend){
            if ( m_PatientBreedCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PatientBreedCodeSequence.Count > 0 ) {
                m_PatientBreedCodeSequence.Write(outputMsg);
            }
         }
         if ( m_BreedRegistrationSequence.Mandatory != Mandatories.DontSend){
            if ( m_BreedRegistrationSequence.Mandatory == Mandatories.ReqEmpty || m_BreedRegistrationSequence.Count > 0 ) {
                m_BreedRegistrationSequence.Write(outputMsg);
            }
         }
      } // DoWrite

      /// <summary>
      /// Copies base state first, then gives each field of to the result of that field's own Copy,
      /// replacing the instances made by to's constructor; returns to so calls can be chained.
      /// </summary>
      public CPatientDemographicModule CopyTo(CPatientDemographicModule to) {
			base.CopyTo(to);

            // Element copies are cast back to the field type because their Copy returns a less
            // specific type; the sequence collections below need no cast since their Copy is
            // already typed.
            to.m_PatientsAge = (AS)m_PatientsAge.Copy();
            to.m_Occupation = (SH)m_Occupation.Copy();
            to.m_ConfidentialityConstraintOnPatientDataDescription = (LO)m_ConfidentialityConstraintOnPatientDataDescription.Copy();
            to.m_PatientsBirthDate = (DA)m_PatientsBirthDate.Copy();
            to.m_PatientsBirthTime = (TM)m_PatientsBirthTime.Copy();
            to.m_PatientsSex = (CS)m_PatientsSex.Copy();
            // The target's collections are replaced by the copies, not merged with items the
            // target already held.
            to.m_PatientsInsurancePlanCodeSequence = m_PatientsInsurancePlanCodeSequence.Copy();
            to.m_PatientsPrimaryLanguageCodeSequence = m_PatientsPrimaryLanguageCodeSequence.Copy();
            to.m_PatientsSize = (DS)m_PatientsSize.Copy();
            to.m_PatientsWeight = (DS)m_PatientsWeight.Copy();
            to.m_PatientsAddress = (LO)m_PatientsAddress.Copy();
            to.m_MilitaryRank = (LO)m_MilitaryRank.Copy();
            to.m_BranchOfService = (LO)m_BranchOfService.Copy();
            to.m_CountryOfResidence = (LO)m_CountryOfResidence.Copy();
            to.m_RegionOfResidence = (LO)m_RegionOfResidence.Copy();
            to.m_PatientsTelephoneNumbers = (SH)m_PatientsTelephoneNumbers.Copy();
            to.m_EthnicGroup = (SH)m_EthnicGroup.Copy();
            to.m_PatientsReligiousPreference = (LO)m_PatientsReligiousPreference.Copy();
            to.m_PatientComments = (LT)m_PatientComments.Copy();
            to.m_ResponsiblePerson = (PN)m_ResponsiblePerson.Copy();
            to.m_ResponsiblePersonRole = (CS)m_ResponsiblePersonRole.Copy();
            to.m_ResponsibleOrganization = (LO)m_ResponsibleOrganization.Copy();
            to.m_PatientSpeciesDescription = (LO)m_PatientSpeciesDescription.Copy();
            to.m_PatientSpeciesCodeSequence = m_PatientSpeciesCodeSequence.Copy();
            to.m_PatientBreedDescription = (LO)m_PatientBreedDescription.Copy();
            to.m_PatientBreedCodeSequence = m_PatientBreedCodeSequence.Copy();
            to.m_BreedRegistrationSequence = m_BreedRegistrationSequence.Copy();
          return to;
      } // CopyTo
      /// <summary>
      /// Builds a new module, whose constructor runs Create, and then overwrites its fields through
      /// CopyTo; the return type is object, so callers cast the result.
      /// </summary>
      public override object Copy() {
         return this.CopyTo(new CPatientDemographicModule());
      } 
      /// <summary>
      /// Produces a text listing of every field: a label line indented by margin plus two spaces,
      /// followed by that field's own Dump at the same deeper margin. For example, with margin ""
      /// the output starts with "  PatientsAge" and continues with m_PatientsAge.Dump("  ").
      /// </summary>
      public string Dump(string margin) {
         try {
            StringBuilder s = new StringBuilder();
            // Each label ends with CR LF, so the output uses Windows line breaks on every
            // platform.
            s.Append(margin + "  PatientsAge\r\n");
                s.Append(m_PatientsAge.Dump(margin + "  "));
            s.Append(margin + "  Occupation\r\n");
                s.Append(m_Occupation.Dump(margin + "  "));
            s.Append(margin + "  ConfidentialityConstraintOnPatientDataDescription\r\n");
                s.Append(m_ConfidentialityConstraintOnPatientDataDescription.Dump(margin + "  "));
            s.Append(margin + "  PatientsBirthDate\r\n");
                s.Append(m_PatientsBirthDate.Dump(margin + "  "));
            s.Append(margin + "  PatientsBirthTime\r\n");
                s.Append(m_PatientsBirthTime.Dump(margin + "  "));
            s.Append(margin + "  PatientsSex\r\n");
                s.Append(m_PatientsSex.Dump(margin + "  "));
            s.Append(margin + "  PatientsInsurancePlanCodeSequence\r\n");
            // Sequence collections dump through their own Dump, with the same margin as the
            // element fields.
            s.Append(m_PatientsInsurancePlanCodeSequence.Dump(margin + "  "));
            s.Append(margin + "  PatientsPrimaryLanguageCodeSequence\r\n");
            s.Append(m_PatientsPrimaryLanguageCodeSequence.Dump(margin + "  "));
            s.Append(margin + "  PatientsSize\r\n");
                s.Append(m_PatientsSize.Dump(margin + "  "));
            s.Append(margin + "  PatientsWeight\r\n");
                s.Append(m_PatientsWeight.Dump(margin + "  "));
            s.Append(margin + "  PatientsAddress\r\n");
                s.Append(m_PatientsAddress.Dump(margin + "  "));
            s.Append(margin + "  MilitaryRank\r\n");
                s.Append(m_MilitaryRank.Dump(margin + "  "));
            s.Append(margin + "  BranchOfService\r\n");
                s.Append(m_BranchOfService.Dump(margin + "  "));
            s.Append(margin + "  CountryOfResidence\r\n");
                s.Append(m_CountryOfResidence.Dump(margin + "  "));
            s.Append(margin + "  RegionOfResidence\r\n");
                s.Append(m_RegionOfResidence.Dump(margin + "  "));
            s.Append(margin + "  PatientsTelephoneNumbers\r\n");
                s.Append(m_PatientsTelephoneNumbers.Dump(margin + "  "));
            s.Append(margin + "  EthnicGroup\r\n");
                s.Append(m_EthnicGroup.Dump(margin + "  "));
            s.Append(margin + "  PatientsReligiousPreference\r\n");
                s.Append(m_PatientsReligiousPreference.Dump(margin + "  "));
            s.Append(margin + "  PatientComments\r\n");
                s.Append(m_PatientComments.Dump(margin + "  "));
            s.Append(margin + "  ResponsiblePerson\r\n");
                s.Append(m_ResponsiblePerson.Dump(margin + "  "));
            s.Append(margin + "  ResponsiblePersonRole\r\n");
                s.Append(m_ResponsiblePersonRole.Dump(margin + "  "));
            s.Append(margin + "  ResponsibleOrganization\r\n");
                s.Append(m_ResponsibleOrganization.Dump(margin + "  "));
            s.Append(margin + "  PatientSpeciesDescription\r\n");
                s.Append(m_PatientSpeciesDescription.Dump(margin + "  "));
            s.Append(margin + "  PatientSpeciesCodeSequence\r\n");
            s.Append(m_PatientSpeciesCodeSequence.Dump(margin + "  "));
            s.Append(margin + "  PatientBreedDescription\r\n");
                s.Append(m_PatientBreedDescription.Dump(margin + "  "));
            s.Append(margin + "  PatientBreedCodeSequence\r\n");
            s.Append(m_PatientBreedCodeSequence.Dump(margin + "  "));
            s.Append(margin + "  BreedRegistrationSequence\r\n");
            s.Append(m_BreedRegistrationSequence.Dump(margin + "  "));
            // Reached only when every field dumped without an exception.
            return s.ToString();
         } catch (Exception ex) {
            // An exception from any field's Dump is logged at Error level when that level is
            // enabled, and it is not rethrown.
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, ex);
            // Callers get this fixed marker instead of partial output, because the builder's text
            // is discarded on failure.
            return "*** Dump Error ***";
         }
      } // Dump
   
      } // CPatientDemographicModule
} // LorbeRio.Common.Lib.IOD.Module
