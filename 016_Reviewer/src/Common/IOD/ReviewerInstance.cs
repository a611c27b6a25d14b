using System;
using System.IO;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace Reviewer.Common.IOD
{
	/// <summary>
	/// One stored study object: the file it was read into, that file's size, an event raised once
	/// the file is ready or has failed, and ordering by instance number. Equality uses the SOP
	/// Instance UID instead.
	/// </summary>
	public class ReviewerInstance : CSOPCommon, IDisposable, IComparable<ReviewerInstance>
    {
        private bool _validSize;
		private long _size;
		public delegate void DataPathChangedHandler (ReviewerInstance caller);
        private SQ _sourceImageSequence;
			
		// Secondary capture data (Used for converting VL, ISO, etc. to SC)
		public LT PririrenSecondaryCaptureOriginalFilename { get; private set; }
		public OB PririrenSecondaryCaptureOriginalData { get; private set; }
     
        public SQ SourceImageSequence
		{
            get { return _sourceImageSequence; }
        }

        public LorbeRio.Common.Lib.DataElement.Sequence Sequence { get; set; }
        public LorbeRio.Common.Lib.DataElement.Sequence Header { get; set; }

		/// <summary>
		/// Is this IOD considered an "Image". Whether this is true or false affects things such as thumbnail extraction.
		/// </summary>
		public bool IsImage()
		{
			// A missing class UID falls to the default and is treated as an image. Only the listed
			// non-image classes return false.
			string sOPClassTypeUID = GetFirst_SOPClassUID(string.Empty);
            switch (sOPClassTypeUID)
            {
                case "1.2.840.10008.5.1.4.1.1.88.11":		// SOP_BasicTextSR
                case "1.2.840.10008.5.1.4.1.1.9.4.1":		// SOP_BasicVoiceAudioWaveform
                case "1.2.840.10008.5.1.4.1.1.9.3.1":		// SOP_CardiacElectrophysiologyWaveform
                case "1.2.840.10008.5.1.4.1.1.88.33":		// SOP_ComprehensiveSR
                case "1.2.840.10008.5.1.4.1.1.88.22":		// SOP_EnhancedSR
                case "1.2.840.10008.5.1.4.1.1.88.65":		// SOP_Chest CAD SR
                case "1.2.840.10008.5.1.4.1.1.9.1.2":		// SOP_GeneralECGWaveform
                case "1.2.840.10008.5.1.1.27":				// SOP_StoredPrintStorage
                case "1.2.840.10008.5.1.4.1.1.11.4":			// SOP_BlendingSoftcopyPS
                case "1.2.840.10008.5.1.4.1.1.11.3":			// SOP_PseudocolorSoftcopyPS
                case "1.2.840.10008.5.1.4.1.1.11.2":			// SOP_ColorSoftcopyPS
                case "1.2.840.10008.5.1.4.1.1.11.1":			// SOP_GrayscaleSoftcopyPS
                case "1.2.840.10008.5.1.4.1.1.11":			// SOP_Standalone_VOI_LUT
                case "1.2.840.10008.5.1.4.1.1.10":			// SOP_Standalone_Modality_LUT
                case "1.2.840.10008.5.1.4.1.1.88.67":		// SOP_XRayRadiationDoseSR
                case "1.2.840.10008.5.1.4.1.1.88.50":		// SOP_Mammography CAD SR
                case "1.2.840.10008.5.1.4.1.1.8":			// SOP_StandAloneOverlay
                case "1.2.840.10008.5.1.4.1.1.88.59":		// SOP_KeyObjectSelection
                case "1.2.840.10008.5.1.4.31":
                case "1.2.840.10008.5.1.4.1.1.481.3":		// RT_Structure
                case "1.2.840.10008.5.1.4.1.1.481.6":		// SOP_RT_BrachyTreatmentRecord
                case "1.2.840.10008.5.1.4.1.1.481.4":		// SOP_RT_BeamsTreatmentRecord
                case "1.2.840.10008.5.1.4.1.1.481.7":		// SOP_RT_TreatmentSummaryRecord
                case "1.2.840.10008.5.1.4.1.1.481.2":		// SOP_RT_Dose
                case "1.2.840.10008.5.1.4.1.1.481.5":		// SOP_RT_Plan
                case "1.2.840.10008.5.1.4.1.1.129":          // StandaloneCurve
                case "1.2.840.10008.5.1.4.1.1.66":           // Raw Data
                    return false;
                default:
                    return true;
			}
		}

		public long Size
		{
			get
			{
				if (!_validSize)
				{
					// A missing file gives 0 without caching it, so a later read checks the disk
					// again.
					if (!File.Exists(DataPath))
					{
						return 0;
					}
					FileInfo fileInfo = new FileInfo(DataPath);
					_size = fileInfo.Length;
					_validSize = true;
				}
				return _size;
			}
			set
			{
				// An assigned size replaces the cached value, and the file is not measured
				// afterwards.
				_size = value;
				_validSize = true;
			}
		}

        public string DataPath { get; private set; }
        public bool DeleteDataPath { get; set; }
		public bool PriorityLoadFlag { get; set; }

        #region Event for when the DataPath Changes.
        private event DataPathChangedHandler DataPathChanged;

        private void OnDataPathChanged()
        {
            if (DataPathChanged != null)
            {
                // If a handler throws, the handlers after it in the list are not called, but the
                // exception never reaches SetDataPath or SetErrorReason.
                try
                {
                    DataPathChanged(this);
                }
                catch
                {
                    //catch all
                }
            }
        }
		#endregion
        public string ErrorReason { get; private set; }

		public ReviewerInstance() : base() 
		{}

		/// <summary>
		/// The temporary file is also removed when an undisposed instance is collected.
		/// </summary>
		~ReviewerInstance()
		{
			Dispose();
		}

		public void Dispose()
		{
			Dispose(true);
		}

		public virtual void Dispose(bool disposing)
		{
			if (DeleteDataPath)
			{
				// Cleared before deleting, so an explicit Dispose followed by the finalizer tries
				// the delete only once. A failed delete is not retried.
				DeleteDataPath = false;
				if (File.Exists(DataPath))
				{
					try
					{
						File.Delete(DataPath);
					}
					catch (Exception)
					{
						// ignore
					}
				}
			}
		}

		public void UnregisterDataPathChanged(DataPathChangedHandler handler)
		{
            DataPathChanged -= handler;
		}

        public void RegisterDataPathChanged(DataPathChangedHandler handler)
        {
            // Removing first means registering the same handler twice still gives only one call
            // per change.
            DataPathChanged -= handler;
            DataPathChanged += handler;

            // Invoke if needed
            if (!String.IsNullOrEmpty(DataPath) || !string.IsNullOrEmpty(ErrorReason))
            {
                // Fires at once for a subscriber that registers after SetDataPath or
                // SetErrorReason has already run, so it does not miss the one notification.
                handler(this);
            }
        }

        /// <summary>
        /// This should ONLY be done when the download has finished.
        /// </summary>
        public void SetDataPath( string value )
        {
            DataPath = value;

            // FileInfo.Length throws if the file does not exist. The size is taken once here,
            // which is why the path must be set only after the download completes.
            FileInfo fi = new FileInfo(value);
            Size = fi.Length;

            OnDataPathChanged();
        }

        public void SetErrorReason(string error)
        {
            ErrorReason = error;
            OnDataPathChanged();
        }

		public override void Read(Sequence inputMsg)
		{
			try
			{
				_sourceImageSequence = (SQ)inputMsg.FindElement((LorbeRio.Common.Lib.DataElement.DicomTag)0x82112);

				CPririrenSCDataModule dataModule = new CPririrenSCDataModule();
				dataModule.Read(inputMsg);
				PririrenSecondaryCaptureOriginalFilename = (LT)dataModule.PririrenSecondaryCaptureOriginalFilename.Copy();
				PririrenSecondaryCaptureOriginalData = (OB)dataModule.PririrenSecondaryCaptureOriginalData.Copy();
			}
			catch
			{
				// This also clears a sequence already found if reading the data module throws. The
				// two secondary capture properties then keep their earlier values. base.Read runs
				// in every case.
				_sourceImageSequence = null;
			}

			base.Read(inputMsg);
		}

		public override object Copy()
		{
			return (CopyTo(new ReviewerInstance()));
		}

		public ReviewerInstance CopyTo(ReviewerInstance to)
		{
			// Copy the data
			base.CopyTo(to);
			to.Size = Size;

            // The copy shares this Sequence object. Only when there is none does it point at the
            // same file. DeleteDataPath is not copied, so only the source deletes that file.
            if (Sequence != null)
            {
                to.Sequence = Sequence;
            }
            else if (File.Exists(DataPath))
            {
                // This re-reads the file length over the Size set above and raises the copy's own
                // DataPathChanged.
                to.SetDataPath(DataPath);
            }
            else
            {
                // With no path set, or its file gone, there is no length to read: the copy takes
                // the path as it is and keeps the Size set above.
                to.DataPath = DataPath;
            }

			return (to);
		}

		// Implement IComparable: instances are sorted by instance number, which is
		//   stored as an integer string and converted before comparing.
		//   Returns:  Negative integer of this instance is less than instance b.
		//				0 if they are equal,
		//				positive integer if this instance is greater than instance b.
		//				returns -1 if other is null.
		public int CompareTo(ReviewerInstance other)
		{
            // A null other gives -1, so nulls sort after every instance.
            if (other == (ReviewerInstance)null)
                return -1;
			int thisInstNumInt;
			// A missing or non-numeric instance number parses as 0. "12" against "" compares 12
			// with 0 and gives a positive result.
			int.TryParse(this.GetFirst_InstanceNumber(string.Empty), out thisInstNumInt);
			int otherInstNumInt;
			int.TryParse(other.GetFirst_InstanceNumber(string.Empty), out otherInstNumInt);
			return thisInstNumInt.CompareTo(otherInstNumInt);
		}

		public override int GetHashCode()
		{
			return (SOPInstanceUID.ToString().GetHashCode());
		}

        /// <summary>
		/// Checks whether the other object is an instance with the same SOP Instance UID.
		/// </summary>
		/// <param name="obj">The other instance to compare to.</param>
		/// <returns>Whether the objects are the same; false if obj is null.</returns>
		public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            ReviewerInstance i = obj as ReviewerInstance;
            if ((object)i == null)
                return (false);
			return string.Compare(SOPInstanceUID.ToString(), i.SOPInstanceUID.ToString(), StringComparison.OrdinalIgnoreCase) == 0;
		}

		public bool Equals(ReviewerInstance i)
		{
			if (i == null)
				return (false);
			return string.Compare(SOPInstanceUID.ToString(), i.SOPInstanceUID.ToString(), StringComparison.OrdinalIgnoreCase) == 0;
		}

		#region operators
		public static bool operator == (ReviewerInstance iA, ReviewerInstance iB)
		{
            // UIDs are compared ignoring case, matching Equals.
            if (Object.ReferenceEquals(iA, iB)) return (true); // 'iA is iB' is faster
            if (((object)iA == null) || ((object)iB == null)) return (false);
			return string.Compare(iA.SOPInstanceUID.ToString(), iB.SOPInstanceUID.ToString(), StringComparison.OrdinalIgnoreCase) == 0;
		}

		public static bool operator != (ReviewerInstance iA, ReviewerInstance iB)
		{
			if ((object)iA == null && (object)iB == null) return (false);
			if ((object)iA == null || (object)iB == null) return (true);
			return string.Compare(iA.SOPInstanceUID.ToString(), iB.SOPInstanceUID.ToString(), StringComparison.OrdinalIgnoreCase) != 0;
		}



		public static bool operator < (ReviewerInstance iA, ReviewerInstance iB)
		{
			// With a null operand every relational operator returns false, so a <= b and a > b can
			// both be false.
			if (iA == (ReviewerInstance)null || iB == (ReviewerInstance)null)
				return (false);
			int instA;int.TryParse(iA.GetFirst_InstanceNumber(string.Empty), out instA);
			int instB;int.TryParse(iB.GetFirst_InstanceNumber(string.Empty), out instB);
			return (instA < instB);
		}

		public static bool operator > (ReviewerInstance iA, ReviewerInstance iB)
		{
			if (iA == (ReviewerInstance)null || iB == (ReviewerInstance)null)
				return (false);
			int instA;int.TryParse(iA.GetFirst_InstanceNumber(string.Empty), out instA);
			int instB;int.TryParse(iB.GetFirst_InstanceNumber(string.Empty), out instB);
			return (instA > instB);
		}

		public static bool operator <= (ReviewerInstance iA, ReviewerInstance iB)
		{
			if (iA == (ReviewerInstance)null || iB == (ReviewerInstance)null)
				return (false);
			int instA;int.TryParse(iA.GetFirst_InstanceNumber(string.Empty), out instA);
			int instB;int.TryParse(iB.GetFirst_InstanceNumber(string.Empty), out instB);
			return (instA <= instB);
		}

		public static bool operator >= (ReviewerInstance iA, ReviewerInstance iB)
		{
			if (iA == (ReviewerInstance)null || iB == (ReviewerInstance)null)
				return (false);
			int instA;int.TryParse(iA.GetFirst_InstanceNumber(string.Empty), out instA);
			int instB;int.TryParse(iB.GetFirst_InstanceNumber(string.Empty), out instB);
			return (instA >= instB);
		}
		#endregion
	}
}
