using System;
using System.Collections.Generic;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace Reviewer.Common.IOD
{
    /// <summary>
    /// Study record that owns its patient, series and reports; equality uses the Study Instance
    /// UID, while ordering uses the study date and time.
    /// </summary>
    public class ReviewerStudy : CGeneralStudyModule, IDisposable, IComparable<ReviewerStudy>
    {
        #region member variables

        ReviewerPatient _patient;
        List<ReviewerSeries> _series = new List<ReviewerSeries>();
        List<ReviewerInstance> _reports = new List<ReviewerInstance>();

        #endregion

        #region properties

        /// <summary>
        /// Null until a patient is read or set.
        /// </summary>
        public ReviewerPatient Patient
        {
            get { return _patient; }
            set { _patient = value; }
        }

        public List<ReviewerSeries> Series
        {
            get { return _series; }
        }

        /// <summary>
        /// The structured reports shown with the study.
        /// </summary>
        public List<ReviewerInstance> Reports
        {
            get { return _reports; }
            set { _reports = value; }
        }

        #endregion

        #region methods

        public override object Copy()
        {
            return CopyTo(new ReviewerStudy());
        }

        /// <summary>
        /// Copies the patient and every series deeply; the report list is copied, its instances
        /// are shared.
        /// </summary>
        public ReviewerStudy CopyTo(ReviewerStudy to)
        {
            base.CopyTo(to);

            to._patient = _patient == null ? null : (ReviewerPatient)_patient.Copy();
            to._series = new List<ReviewerSeries>();
            foreach (ReviewerSeries from in _series)
            {
                to._series.Add((ReviewerSeries)from.Copy());
            }
            to._reports = new List<ReviewerInstance>(_reports);

            return to;
        }

        public long GetSize()
        {
            long size = 0;
            foreach (ReviewerSeries series in _series)
                size += series.GetSize();
            return size;
        }

        public int GetNumberOfInstances()
        {
            int count = 0;
            foreach (ReviewerSeries series in _series)
                count += series.Instances.Count;
            return count;
        }

        /// <summary>
        /// The modality of the first displayable series, else of the first series; an empty
        /// string for a study without series.
        /// </summary>
        public string DetermineStudyModality()
        {
            foreach (ReviewerSeries series in _series)
            {
                if (series.IsDisplayable())
                    return series.GetFirst_Modality(string.Empty);
            }

            return _series.Count > 0 ? _series[0].GetFirst_Modality(string.Empty) : string.Empty;
        }

        public ReviewerSeries FindSeriesContainingInstance(ReviewerInstance instance)
        {
            foreach (ReviewerSeries series in _series)
            {
                if (series.Instances.Contains(instance))
                    return series;
            }

            return null;
        }

        /// <summary>
        /// Instances of the Structured Report storage classes (1.2.840.10008.5.1.4.1.1.88.x).
        /// </summary>
        public List<ReviewerInstance> GetStructuredReports()
        {
            return findInstances(delegate(string sopClass) { return sopClass.StartsWith("1.2.840.10008.5.1.4.1.1.88."); });
        }

        /// <summary>
        /// The structured reports that are shown as text: Basic Text, Enhanced and Comprehensive
        /// SR.
        /// </summary>
        public List<ReviewerInstance> GetDisplayableStructuredReports()
        {
            return findInstances(delegate(string sopClass)
            {
                return sopClass == "1.2.840.10008.5.1.4.1.1.88.11" ||
                    sopClass == "1.2.840.10008.5.1.4.1.1.88.22" ||
                    sopClass == "1.2.840.10008.5.1.4.1.1.88.33";
            });
        }

        /// <summary>
        /// Instances of the Softcopy Presentation State storage classes
        /// (1.2.840.10008.5.1.4.1.1.11.x).
        /// </summary>
        public List<ReviewerInstance> GetPresentationStates()
        {
            return findInstances(delegate(string sopClass) { return sopClass.StartsWith("1.2.840.10008.5.1.4.1.1.11."); });
        }

        private List<ReviewerInstance> findInstances(Predicate<string> sopClassMatches)
        {
            List<ReviewerInstance> found = new List<ReviewerInstance>();
            foreach (ReviewerSeries series in _series)
            {
                foreach (ReviewerInstance instance in series.Instances)
                {
                    if (sopClassMatches(instance.GetFirst_SOPClassUID(string.Empty)))
                        found.Add(instance);
                }
            }
            return found;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            foreach (ReviewerSeries series in _series)
            {
                series.Dispose();
            }

            _series.Clear();
        }

        #endregion

        #region icomparable members

        public override int GetHashCode()
        {
            return this.StudyInstanceUID.ToString().ToUpperInvariant().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            ReviewerStudy tempObj = obj as ReviewerStudy;

            if ((object)tempObj == null)
                return false;

            return string.Compare(this.StudyInstanceUID.ToString(), tempObj.StudyInstanceUID.ToString(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        public static bool operator ==(ReviewerStudy sA, ReviewerStudy sB)
        {
            if ((object)sA == (object)sB)
                return true;

            if ((object)sA == null || (object)sB == null)
                return false;

            return sA.Equals(sB);
        }

        public static bool operator !=(ReviewerStudy sA, ReviewerStudy sB)
        {
            return !(sA == sB);
        }

        #endregion

        #region IComparable<ReviewerStudy> Members

        /// <summary>
        /// Orders by study date, then study time, as DICOM strings (YYYYMMDD, HHMMSS), which sort
        /// in time order; a null other compares as less.
        /// </summary>
        public int CompareTo(ReviewerStudy other)
        {
            if ((object)other == null)
                return -1;

            int result = string.CompareOrdinal(StudyDate.ToString(), other.StudyDate.ToString());
            if (result == 0)
                result = string.CompareOrdinal(StudyTime.ToString(), other.StudyTime.ToString());
            return result;
        }

        #endregion
    }
}
