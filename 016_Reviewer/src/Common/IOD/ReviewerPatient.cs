/*
 * Wraps a patient module and a patient medical module behind typed getters and setters, reading
 * both from a DICOM data set and writing them back. Read fills the two modules and then caches the
 * breed registration number, preferring the value in the breed registration sequence over a
 * top-level element. Equality, hashing and ordering all depend on the patient matching sensitivity
 * in the application configuration, which is read on each call, so the same two patients can
 * compare equal under one setting and differ under another. Dispose drops both modules, so nothing
 * else should be called on the object afterwards.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using Reviewer.Configuration;
using Reviewer.DataStructure;
using System;
using System.Collections.Generic;

namespace Reviewer.Common.IOD
{
    public class ReviewerPatient : IDisposable, IComparable<ReviewerPatient>
    {
        /// <summary>
        /// Only Read sets this. SetBreedRegistrationNumber writes into the sequence instead, so
        /// GetBreedRegistrationNumber keeps returning the value from the last Read until Read runs
        /// again.
        /// </summary>
        protected string m_BreedRegistrationNumber;
        protected CPatientModule _Patient;
        protected CPatientMedicalModule _PatientMedical;

        /// <summary>
        /// Both modules start empty, so getters return their fallback values (an empty string, a
        /// new PersonName or a new DicomDateTime) until Read or a setter fills them.
        /// </summary>
        public ReviewerPatient()
        {
            _Patient = new CPatientModule();
            _PatientMedical = new CPatientMedicalModule();
        }

        public PN PatientsName
        {
            get { return _Patient.PatientsName; }
        }

        public DA PatientsBirthDate
        {
            get { return _Patient.PatientsBirthDate; }
        }

        public LO OtherPatientIDs
        {
            get { return _Patient.OtherPatientIDs; }
        }

        public object Copy()
        {
            return CopyTo(new ReviewerPatient());
        }

        /// <summary>
        /// Copies into the target's existing modules, so the target must not have been disposed.
        /// The cached breed registration number is not copied and stays as the target had it.
        /// </summary>
        public ReviewerPatient CopyTo(ReviewerPatient to)
        {
            _Patient.CopyTo(to._Patient);
            _PatientMedical.CopyTo(to._PatientMedical);

            return to;
        }

        /// <summary>
        /// Uses the number in the first breed registration sequence item when that number is
        /// non-empty. Otherwise it looks up tag (0010,2295) in inputMsg and returns the element's
        /// first value if the element is an LO with at least one value, else an empty string.
        /// </summary>
        private string ReadBreedRegistration(Sequence inputMsg)
        {

            if (_Patient.BreedRegistrationSequence.Count > 0 && _Patient.BreedRegistrationSequence[0].GetFirst_BreedRegistrationNumber(string.Empty) != "")
            {
                return _Patient.GetAppend_BreedRegistrationSequence().GetFirst_BreedRegistrationNumber(string.Empty);
            }

            // Breed Registration Number (0010,2295)
            DataElementBase element = inputMsg.FindElement((DicomTag)0x00102295u);

            if (element is LO)
            {
                LO tempData = (LO)element;
                if (tempData.Count > 0)
                {
                    return tempData[0];
                }
            }

            return string.Empty;
        }

        public void Read(Sequence inputMsg)
        {
            _Patient.Read(inputMsg);
            _PatientMedical.Read(inputMsg);
            // Must come after _Patient.Read, because ReadBreedRegistration checks the sequence
            // that this read filled before falling back to the raw element.
            m_BreedRegistrationNumber = ReadBreedRegistration(inputMsg);
        }

        public void Write(Sequence inputMsg)
        {
            // Only the two modules are written, so a breed registration number reaches the output
            // only if it was put into the sequence.
            _PatientMedical.Write(inputMsg);
            _Patient.Write(inputMsg);
        }

        public string GetPatientID()
        {
            return _Patient.GetFirst_PatientID(string.Empty);
        }

        public void SetPatientID(string value)
        {
            _Patient.Set_PatientID(value);
        }


        public void SetBreedRegistrationNumber(string value)
        {
            _Patient.GetAppend_BreedRegistrationSequence().Set_BreedRegistrationNumber(value);
        }

        public DicomDateTime GetPatientsBirthDate()
        {
            return _Patient.GetFirst_PatientsBirthDate(new DicomDateTime());
        }

        public void SetPatientsBirthDate(DicomDateTime value)
        {
            _Patient.Set_PatientsBirthDate(value);
        }

        public PersonName GetPatientsName()
        {
            return _Patient.GetFirst_PatientsName(new PersonName());
        }

        public void SetPatientsName(PersonName name)
        {
            _Patient.Set_PatientsName(name);
        }

        public string GetPatientsSex()
        {
            return _Patient.GetFirst_PatientsSex(string.Empty);
        }

        public void SetPatientsSex(string value)
        {
            _Patient.Set_PatientsSex(value);
        }

        public string GetPatientSpeciesDescription()
        {
            return _Patient.GetFirst_PatientSpeciesDescription(string.Empty);
        }

        public void SetPatientSpeciesDescription(string value)
        {
            _Patient.Set_PatientSpeciesDescription(value);
        }

        public string GetPatientsSexNeutered()
        {
            return _PatientMedical.GetFirst_PatientsSexNeutered(string.Empty);
        }

        public void SetPatientsSexNeutered(string value)
        {
            _PatientMedical.Set_PatientsSexNeutered(value);
        }

        public string GetBreedRegistrationNumber()
        {
            return m_BreedRegistrationNumber;
        }

        //get Patient's Breed Description
        public string GetPatientBreedDescription()
        {
            return _Patient.GetFirst_PatientBreedDescription(string.Empty);
        }

        //get Responsible Person's name (DCM Attribute:ResponsiblePerson(0010,2297))
        public PersonName GetResponsiblePerson()
        {
            return _Patient.GetFirst_ResponsiblePerson(new PersonName());
        }

        //get Responsible Organization (DCM Attribute:ResponsibleOrganization(0010,2299))
        public string GetResponsibleOrganization()
        {
            return _Patient.GetFirst_ResponsibleOrganization(string.Empty);
        }

        //get Responsible Person Role (DCM Attribute:ResponsiblePersonRole(0010,2298))
        public string GetResponsiblePersonRole()
        {
            return _Patient.GetFirst_ResponsiblePersonRole(string.Empty);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Only drops the two module references, whatever disposing is. Any later getter, setter,
        /// Read, Write, hash or comparison dereferences a null module.
        /// </summary>
        public void Dispose(bool disposing)
        {
            _Patient = null;
            _PatientMedical = null;
        }

        #endregion

        #region icomparable members

        /// <summary>
        /// Hashes the same keys that Compare uses under the configured matching sensitivity, so
        /// patients that compare equal always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            StringComparer comparer = StringComparer.CurrentCulture;
            switch (ConfigurationManager.AppConfig.AdvancedConfig.PatientMatchingSensitivity)
            {
                case PatientMatchingSensitivity.ID:
                    // Hashing the parsed number keeps IDs such as "007" and "7" together, matching
                    // Compare, which treats both as the value 7 in this mode.
                    long idNum;
                    if (long.TryParse(this.GetPatientID(), out idNum))
                        return idNum.GetHashCode();
                    return comparer.GetHashCode(this.GetPatientID());
                case PatientMatchingSensitivity.Name:
                    return comparer.GetHashCode(this.GetPatientsName().ToString());
                case PatientMatchingSensitivity.IDAndName:
                default:
                    // Combines the two string hashes as id * 31 + name, wrapping on overflow. This
                    // mode compares IDs as strings, so "007" and "7" hash and compare as different
                    // here.
                    return unchecked(comparer.GetHashCode(this.GetPatientID()) * 31 + comparer.GetHashCode(this.GetPatientsName().ToString()));
            }
        }

        /// <summary>
        /// Both Equals overloads defer to CompareTo, so equality follows the current matching
        /// sensitivity. A null or non-patient argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ReviewerPatient tempObj = obj as ReviewerPatient;

            if ((object)tempObj == null)
                return false;

            return CompareTo(tempObj) == 0;
        }

        public bool Equals(ReviewerPatient p)
        {
            if ((object)p == null)
                return false;

            return CompareTo(p) == 0;
        }

        /// <summary>
        /// The same reference, including two nulls, is equal. Exactly one null is unequal.
        /// Otherwise the configured comparison decides.
        /// </summary>
        public static bool operator ==(ReviewerPatient pA, ReviewerPatient pB)
        {
            if ((object)pA == (object)pB)
                return true;

            if ((object)pA == null || (object)pB == null)
                return false;

            return Compare(pA, pB) == 0;
        }

        public static bool operator !=(ReviewerPatient pA, ReviewerPatient pB)
        {
            if ((object)pA == null && (object)pB == null)
                return false;

            if ((object)pA == null || (object)pB == null)
                return true;

            return Compare(pA, pB) != 0;
        }

        /// <summary>
        /// pA == null uses the overloaded == above, which handles nulls. Any null operand makes
        /// every relational operator false, so null &lt;= null is false even though null == null is
        /// true.
        /// </summary>
        public static bool operator <(ReviewerPatient pA, ReviewerPatient pB)
        {
            if (pA == null || pB == null)
                return false;

            return Compare(pA, pB) < 0;
        }

        public static bool operator >(ReviewerPatient pA, ReviewerPatient pB)
        {
            if (pA == null || pB == null)
                return false;

            return Compare(pA, pB) > 0;
        }

        public static bool operator <=(ReviewerPatient pA, ReviewerPatient pB)
        {
            if (pA == null || pB == null)
                return false;

            return Compare(pA, pB) <= 0;
        }

        public static bool operator >=(ReviewerPatient pA, ReviewerPatient pB)
        {
            if (pA == null || pB == null)
                return false;

            return Compare(pA, pB) >= 0;
        }

        #endregion

        #region IComparable<ReviewerPatient> Members

        public int CompareTo(ReviewerPatient other)
        {
            return Compare(this, other);
        }

        /// <summary>
        /// Returns -1 whenever either side is null, including when both are. Keys are re-read from
        /// the modules on every call.
        /// </summary>
        private static int Compare(ReviewerPatient a, ReviewerPatient b)
        {
            if (a == null || b == null)
                return -1;

            string aKey, bKey;
            switch (ConfigurationManager.AppConfig.AdvancedConfig.PatientMatchingSensitivity)
            {
                case PatientMatchingSensitivity.ID:
                    aKey = a.GetPatientID();
                    bKey = b.GetPatientID();
                    long aIDNum, bIDNum;
                    // Numeric IDs compare by value, so "9" sorts before "10"; numeric IDs sort
                    // before non-numeric ones, and two non-numeric IDs use culture-aware string
                    // comparison.
                    bool aIsNum = long.TryParse(aKey, out aIDNum);
                    bool bIsNum = long.TryParse(bKey, out bIDNum);
                    // For example, "9" against "10": both parse, and 9 < 10 gives a negative
                    // result. "9" against "A12" gives -1 because only the first parses.
                    if (aIsNum && bIsNum)
                        return aIDNum.CompareTo(bIDNum);
                    else if (aIsNum != bIsNum)
                        return aIsNum ? -1 : 1;
                    else
                        return aKey.CompareTo(bKey);

                case PatientMatchingSensitivity.Name:
                    // Names compare by their ToString text using culture-aware string ordering.
                    aKey = a.GetPatientsName().ToString();
                    bKey = b.GetPatientsName().ToString();
                    return aKey.CompareTo(bKey);
                case PatientMatchingSensitivity.IDAndName:
                default:
                    // The ID is compared first and the name only breaks ties between equal IDs.
                    aKey = a.GetPatientID();
                    bKey = b.GetPatientID();
                    // Unlike the ID-only mode, IDs compare as strings here, so "10" sorts before
                    // "9" and "007" differs from "7".
                    int idResult = aKey.CompareTo(bKey);
                    if (idResult != 0)
                        return idResult;
                    aKey = a.GetPatientsName().ToString();
                    bKey = b.GetPatientsName().ToString();
                    return aKey.CompareTo(bKey);
            }
        }

        #endregion
    }
}
