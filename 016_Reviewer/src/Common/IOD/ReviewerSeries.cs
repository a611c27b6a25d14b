/*
 * Extends the general series module with a general equipment module and the list of instances in
 * the series, reading and writing both modules against one DICOM data set. It reports on the
 * instances it holds (image count, total size, first SOP class). It also caches the user's
 * modality configuration, which a static configuration-changed event clears so that the next
 * access looks it up again. Equality is by Series Instance UID ignoring case, while ordering is by
 * series number parsed as an integer. Dispose unsubscribes from the event and disposes and removes
 * every instance.
 */
using System;
using System.Collections.Generic;
using LorbeRio.Common.Lib.DataElement;
using Reviewer.Configuration.User;
using Reviewer.Configuration;
using Reviewer.DataStructure;
using LorbeRio.Common.Lib.IOD.Module;

namespace Reviewer.Common.IOD
{
    public class ReviewerSeries : CGeneralSeriesModule, IDisposable, IComparable<ReviewerSeries>
    {
        #region member variables

        CGeneralEquipmentModule m_GeneralEquipmentModule = new CGeneralEquipmentModule();
        /// <summary>
        /// Owned by the series: CopyTo deep-copies it, and Dispose disposes each entry and clears
        /// it.
        /// </summary>
        List<ReviewerInstance> _instances = new List<ReviewerInstance>();
        /// <summary>
        /// Null until ModalityConfig first looks it up, and set back to null whenever the modality
        /// configuration changes.
        /// </summary>
        ModalityConfiguration _modalityConfig;


        #endregion

        #region properties
        public CGeneralEquipmentModule GeneralEquipmentModule
        {
            get { return m_GeneralEquipmentModule; }
        }


        /// <summary>
        /// Gets the instances diplayed by this series
        /// </summary>
        public List<ReviewerInstance> Instances
        {
            // Returns the live list, so callers that add or remove instances change the series
            // itself.
            get { return _instances; }
        }

        /// <summary>
        /// Counts the number of instanes in this series that contain image based data
        /// </summary>
        public int ImageCount()
        {
            // Counts only instances whose IsImage returns true, giving 0 for an empty series.
            int count = 0;
            foreach (ReviewerInstance instance in Instances)
            {
                if (instance.IsImage())
                    count++;
            }
            return count;
        }
        #endregion

        #region constructors

        public ReviewerSeries()
        {
            // The handler stays subscribed to a static event until Dispose removes it, so the
            // event keeps every undisposed series reachable.
            ConfigurationManager.ModalityConfigurationChanged += new ConfigurationManager.ModalityConfigurationChangedEventHandler(ConfigurationManager_ModalityConfigurationChanged);
        }
        #endregion

        #region methods

        private void ConfigurationManager_ModalityConfigurationChanged(UserConfiguration config)
        {
            // Only clears the cache; the next read of ModalityConfig repeats the lookup against
            // the changed configuration.
            _modalityConfig = null;
        }

        public override object Copy()
        {
            // The new series subscribes to the configuration event in its constructor, so the copy
            // needs its own Dispose as well.
            return CopyTo(new ReviewerSeries());
        }

        public ReviewerSeries CopyTo(ReviewerSeries to)
        {
            base.CopyTo(to);
            // The equipment module and each instance are copied rather than shared, so disposing
            // this series leaves the copy's instances intact.
            to.m_GeneralEquipmentModule = (CGeneralEquipmentModule)m_GeneralEquipmentModule.Copy();

            to._instances = new List<ReviewerInstance>();
            foreach (ReviewerInstance from in _instances)
            {
                ReviewerInstance to1 = new ReviewerInstance();
                from.CopyTo(to1);
                to._instances.Add(to1);
            }

            return to;
        }

        /// <summary>
        /// Matches the modality text exactly and case-sensitively. Any value not listed, including
        /// an empty one, counts as displayable.
        /// </summary>
        public bool IsDisplayable()
        {
            bool displayable = true;
            string modality = Modality.ToString();

            switch (modality)
            {
                case "SR":
                case "KO":
                case "AU":
                case "PR":
                case "RTDOSE":
                case "RTPLAN":
                case "RTRECORD":
                case "ECG":
					displayable = false;
                    break;
                default:
                    break;
            }

            return displayable;
        }


        public ModalityConfiguration ModalityConfig
        {
            get
            {
                // The lookup uses the first Modality value, or an empty string when there is none.
                // A null result is not cached and is looked up again on the next read.
                if (_modalityConfig == null)
                {
                    string modality = GetFirst_Modality(string.Empty);
                    _modalityConfig = ConfigurationManager.UserConfig.FindModalityConfig(modality);
                }

                return _modalityConfig;
            }
        }

        /// <summary>
        /// Takes the SOP class of the first instance, in list order, that has at least one SOP
        /// Class UID value. Returns an empty string for an empty list or when no instance has one.
        /// </summary>
        public string DetermineSeriesSopClass()
        {
            foreach (ReviewerInstance instance in _instances)
            {
                if (instance.SOPClassUID != null && instance.SOPClassUID.Count > 0)
                    return instance.GetFirst_SOPClassUID(string.Empty);
            }

            return string.Empty;
        }

        public long GetSize()
        {
            // Sums each instance's Size, so a series with no instances reports 0.
            long size = 0;
            foreach (ReviewerInstance instance in Instances)
                size += instance.Size;
            return size;
        }

        public override void Read(Sequence inputMsg)
        {
            base.Read(inputMsg);
            m_GeneralEquipmentModule.Read(inputMsg);
        }

        public override void DoWrite(Sequence outputMsg)
        {
            m_GeneralEquipmentModule.Write(outputMsg);
            base.DoWrite(outputMsg);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Declared with new, so it hides the base member rather than overriding it. A call made
        /// through a CGeneralSeriesModule reference does not reach this method and does not
        /// unsubscribe.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
        }

        public new void Dispose(bool disposing)
        {
            // Removal works with a freshly built delegate because delegates with the same target
            // and method compare equal. Without it, the static event keeps this series reachable.
            ConfigurationManager.ModalityConfigurationChanged -= new ConfigurationManager.ModalityConfigurationChangedEventHandler(ConfigurationManager_ModalityConfigurationChanged);

            foreach (ReviewerInstance instance in _instances)
            {
                instance.Dispose();
            }

            _instances.Clear();
        }
        #endregion

        #region icomparable members

        public override int GetHashCode()
        {
            return this.SeriesInstanceUID.ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ReviewerSeries tempObj = obj as ReviewerSeries;

            if ((object)tempObj == null)
                return false;

            // Uses an ordinal, case-insensitive comparison of the UIDs. The series number plays no
            // part, so two series with the same number give 0 from CompareTo yet can be unequal
            // here.
            return string.Compare(this.SeriesInstanceUID.ToString(), tempObj.SeriesInstanceUID.ToString(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        public bool Equals(ReviewerSeries s)
        {
            if ((object)s == null)
                return false;

            return string.Compare(this.SeriesInstanceUID.ToString(), s.SeriesInstanceUID.ToString(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        public static bool operator ==(ReviewerSeries sA, ReviewerSeries sB)
        {
            if ((object)sA == (object)sB)
                return true;

            if ((object)sA == null || (object)sB == null)
                return false;

            return string.Compare(sA.SeriesInstanceUID.ToString(), sB.SeriesInstanceUID.ToString(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        public static bool operator !=(ReviewerSeries sA, ReviewerSeries sB)
        {
            if ((object)sA == null && (object)sB == null)
                return false;

            if ((object)sA == null || (object)sB == null)
                return true;

            return string.Compare(sA.SeriesInstanceUID.ToString(), sB.SeriesInstanceUID.ToString(), StringComparison.OrdinalIgnoreCase) != 0;
        }

        public static bool operator <(ReviewerSeries sA, ReviewerSeries sB)
        {
            // An unparsable or empty series number leaves the out value at 0, so "", "abc" and "0"
            // all rank the same. "2" < "10" holds because the values compare as 2 and 10.
            if (sA == null || sB == null)
                return false;

            int aTemp, bTemp;
            int.TryParse(sA.GetFirst_SeriesNumber(string.Empty), out aTemp);
            int.TryParse(sB.GetFirst_SeriesNumber(string.Empty), out bTemp);
            return aTemp < bTemp;
        }

        public static bool operator >(ReviewerSeries sA, ReviewerSeries sB)
        {
            if (sA == null || sB == null)
                return false;

            int aTemp, bTemp;
            int.TryParse(sA.GetFirst_SeriesNumber(string.Empty), out aTemp);
            int.TryParse(sB.GetFirst_SeriesNumber(string.Empty), out bTemp);
            return aTemp > bTemp;
        }

        public static bool operator <=(ReviewerSeries sA, ReviewerSeries sB)
        {
            if (sA == null || sB == null)
                return false;

            int aTemp, bTemp;
            int.TryParse(sA.GetFirst_SeriesNumber(string.Empty), out aTemp);
            int.TryParse(sB.GetFirst_SeriesNumber(string.Empty), out bTemp);
            return aTemp <= bTemp;
        }

        public static bool operator >=(ReviewerSeries sA, ReviewerSeries sB)
        {
            if (sA == null || sB == null)
                return false;

            int aTemp, bTemp;
            int.TryParse(sA.GetFirst_SeriesNumber(string.Empty), out aTemp);
            int.TryParse(sB.GetFirst_SeriesNumber(string.Empty), out bTemp);
            return aTemp >= bTemp;
        }

        #endregion

        #region IComparable<ReviewerSeries> Members

        public int CompareTo(ReviewerSeries other)
        {
            // A null other returns -1, which places this series before it. Otherwise series
            // numbers compare as integers, with unparsable ones treated as 0.
            if (other == null)
                return -1;

            int aTemp, bTemp;
            int.TryParse(GetFirst_SeriesNumber(string.Empty), out aTemp);
            int.TryParse(other.GetFirst_SeriesNumber(string.Empty), out bTemp);

            return aTemp.CompareTo(bTemp);
        }

        #endregion
    }
}
