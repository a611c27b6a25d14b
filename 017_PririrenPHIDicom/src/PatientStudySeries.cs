/*
 * Models DICOM data as a tree of patients over studies over series over instances, where each
 * level is a collection of the level below and passes saving and bulk actions down to it. Save on
 * a level without a path picks a folder name from a tag value, or a random name, then saves each
 * child in parallel under an indexed subfolder, such as "P1/ST0/SE1/IN2". InstanceCount sums
 * upward from the series. SampleSequence takes the first child's sample. Changes to a level's
 * child list or path raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LorbeRio.Common.Lib.DataElement;

namespace Pririren.PHI.Dicom {
	public class Study : DicomPhiCollection<Series>, INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Sums each series' count, so a study with no series reports 0.
		/// </summary>
		public int InstanceCount { get { return Series.Sum(series => series.InstanceCount); } }

		public override Sequence SampleSequence {
			get {
				// Only the first series is asked; if its sample is null, later series are not
				// tried.
				Series first = Sources.FirstOrDefault();
				return first == null ? null : first.SampleSequence;
			}
		}

		private string _associatedPath;

		public string AssociatedPath { get { return _associatedPath; } set { _associatedPath = value; OnPropertyChanged("AssociatedPath"); } }
		public IList<Series> Series { get { return Sources; } }
		private readonly object _syncRoot = new object();

		public Study() {
			// Any add, remove or reset in the series list raises a "Series" change so bindings
			// refresh.
			Sources.CollectionChanged += (o, e) => OnPropertyChanged("Series");
		}

		public void Save() {
			lock (_syncRoot) {
				// The accession number tag (0008,0050) names the folder only when no path is set;
				// a missing or blank value gives a random name.
				if (string.IsNullOrWhiteSpace(AssociatedPath)) {
					SH accessionNumber = Find(new DicomTag(0x0008, 0x0050)) as SH;
					if (accessionNumber != null && accessionNumber.Count > 0 && !string.IsNullOrWhiteSpace(accessionNumber[0])) {
						AssociatedPath = ToFolderName(accessionNumber[0]);
					} else {
						AssociatedPath = Path.GetRandomFileName();
					}
				}
				// Series save concurrently into folders named by list index, so index 2 under
				// "ACC1" goes to "ACC1/SE2"; the list must not change during the loop.
				Parallel.For(0, Series.Count, (index) => {
					Series[index].Save(string.Format("{0}/SE{1}", AssociatedPath, index));
				});
			}
		}

		private static string ToFolderName(string value) {
			char[] invalid = Path.GetInvalidFileNameChars();
			// Replaces each character not allowed in a file name with '_' and trims trailing dots
			// and spaces, so "A/B. " becomes "A_B"; if nothing is left, a random name is used.
			string name = new string(value.Select(c => invalid.Contains(c) ? '_' : c).ToArray()).TrimEnd('.', ' ');
			return name.Length == 0 ? Path.GetRandomFileName() : name;
		}

		public void Save(string dicomFilePath) {
			// Setting the path first means Save skips the tag-based naming; parents name their
			// children this way.
			AssociatedPath = dicomFilePath;
			Save();
		}

		public void ToAll(Action<Instance> action) {
			// Children and instances run in parallel, so the action may run on several threads at
			// once.
			Parallel.ForEach(Series, series => { series.ToAll(action); });
		}

		protected virtual void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
		}
	}

	public class Series : DicomPhiCollection<Instance>, INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;
		public int InstanceCount { get { return Instances.Count; } }

		private string _associatedPath;

		public string AssociatedPath { get { return _associatedPath; } set { _associatedPath = value; OnPropertyChanged("AssociatedPath"); } }

		public override Sequence SampleSequence {
			get {
				Sequence sequence = null;
				if (Instances.Count > 0) {
					// Prefers an instance whose sequence is already in memory, to avoid reading a
					// file.
					Instance instance = Instances.FirstOrDefault(i => i.Sequence != null);

					if (instance == null) {
						// Otherwise takes the first instance whose file exists, and loads it to
						// get its sequence.
						instance = Instances.FirstOrDefault(i => !string.IsNullOrEmpty(i.AssociatedFile) && File.Exists(i.AssociatedFile));
					}

					// Null is returned for an empty series or when no instance has a sequence or
					// an existing file.
					if (instance != null) { sequence = instance.Sequence ?? instance.Load().Sequence; }
				}

				return sequence;
			}
		}

		public IList<Instance> Instances { get { return Sources; } }
		private readonly object _syncRoot = new object();

		public Series() {
			Sources.CollectionChanged += (o, e) => OnPropertyChanged("Instances");
		}

		public void Save() {
			lock (_syncRoot) {
				if (string.IsNullOrWhiteSpace(AssociatedPath)) {
					// The series instance UID tag (0020,000E) names the folder when no path is
					// set.
					UI seriesUid = Find(new DicomTag(0x0020, 0x000e)) as UI;
					if (seriesUid != null && seriesUid.Count > 0 && !string.IsNullOrWhiteSpace(seriesUid[0])) {
						AssociatedPath = ToFolderName(seriesUid[0]);
					} else {
						AssociatedPath = Path.GetRandomFileName();
					}
				}

				// Of the three levels, only a series creates its own folder before its instances
				// write into it.
				if (!Directory.Exists(AssociatedPath)) { Directory.CreateDirectory(AssociatedPath); }

				Parallel.For(0, Instances.Count, (index) => {
					// Index 0 writes to "<path>/IN0".
					Instances[index].Save(string.Format("{0}/IN{1}", AssociatedPath, index));
				});
			}
		}

		private static string ToFolderName(string value) {
			char[] invalid = Path.GetInvalidFileNameChars();
			string name = new string(value.Select(c => invalid.Contains(c) ? '_' : c).ToArray()).TrimEnd('.', ' ');
			return name.Length == 0 ? Path.GetRandomFileName() : name;
		}

		public void Save(string dicomFilePath) {
			AssociatedPath = dicomFilePath;
			Save();
		}

		public void ToAll(Action<Instance> action) { Parallel.ForEach(Instances, action); }

		protected virtual void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
		}
	}

	public class Patient : DicomPhiCollection<Study>, INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;
		public int InstanceCount { get { return Studies.Sum(study => study.InstanceCount); } }
		public override Sequence SampleSequence {
			get {
				Study first = Sources.FirstOrDefault();
				return first == null ? null : first.SampleSequence;
			}
		}

		private string _associatedPath;
		public string AssociatedPath { get { return _associatedPath; } set { _associatedPath = value; OnPropertyChanged("AssociatedPath"); } }
		public IList<Study> Studies { get { return Sources; } }
		private readonly object _syncRoot = new object();

		public Patient() {
			Sources.CollectionChanged += (o, e) => OnPropertyChanged("Studies");
		}

		public void Save() {
			lock (_syncRoot) {
				if (string.IsNullOrWhiteSpace(AssociatedPath)) {
					// The patient ID tag (0010,0020) names the folder when no path is set.
					LO patientId = Find(new DicomTag(0x0010, 0x0020)) as LO;
					if (patientId != null && patientId.Count > 0 && !string.IsNullOrWhiteSpace(patientId[0])) {
						AssociatedPath = ToFolderName(patientId[0]);
					} else {
						AssociatedPath = Path.GetRandomFileName();
					}
				}
				// Studies save concurrently, so study 1 of patient "P1" goes to "P1/ST1".
				Parallel.For(0, Studies.Count, (index) => {
					Studies[index].Save(string.Format("{0}/ST{1}", AssociatedPath, index));
				});
			}
		}

		private static string ToFolderName(string value) {
			char[] invalid = Path.GetInvalidFileNameChars();
			string name = new string(value.Select(c => invalid.Contains(c) ? '_' : c).ToArray()).TrimEnd('.', ' ');
			return name.Length == 0 ? Path.GetRandomFileName() : name;
		}

		public void Save(string dicomFilePath) {
			AssociatedPath = dicomFilePath;
			Save();
		}

		public void ToAll(Action<Instance> action) {
			Parallel.ForEach(Studies, study => { study.ToAll(action); });
		}

		protected virtual void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
		}
	}
}
