using System;
using System.ComponentModel;
using System.IO;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.DicomStreams;
using LorbeRio.Common.Media;

namespace Pririren.PHI.Dicom
{
	/// <summary>
	///   Represents a bare DICOM file image.
	/// </summary>
	public class Instance : ISequenceSource, INotifyPropertyChanged
	{
		private object _syncRoot = new object();
		private Sequence _sequence;
		private string _associatedFile;

		/// <summary>
		///   Event that fires when sequence properties change.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///   Gets or sets the last loaded sequence.
		/// </summary>
		public Sequence Sequence
		{
			get
			{
				return _sequence;
			}
			set
			{
				_sequence = value;
				OnPropertyChanged("Sequence");
			}
		}

		/// <summary>
		///   Gets or sets the file name associated with the sequence.
		/// </summary>
		public string AssociatedFile
		{
			get
			{
				return _associatedFile;
			}
			set
			{
				_associatedFile = value;
				OnPropertyChanged("AssociatedFile");
			}
		}

		/// <summary>
		///   Loads the current instance from its associated file.
		/// </summary>
		/// 
		/// <returns>
		///   The object that was just loaded.
		/// </returns>
		public Instance Load()
		{
			// Only Load and Save take this lock; lookups, adds and deletes do not.
			lock (_syncRoot)
			{
				// Load has no fallback name, unlike Save, so a path must be set beforehand.
				if (string.IsNullOrEmpty(this.AssociatedFile))
				{
					throw new ApplicationException("Unable to load instance: no associated file.");
				}

				using (var fileStream = File.OpenRead(this.AssociatedFile))
				{
					var dcmFileObj = new DicomFile();
					// Assigns the field rather than the property, so loading raises no "Sequence"
					// change notification; only the file path change (if any) is announced.
					_sequence = dcmFileObj.ReadDicomFile(fileStream, DicomReadMode.Normal);
				}
			}

			return this;
		}

		/// <summary>
		///   Loads the specified DICOM file.
		/// </summary>
		/// 
		/// <param name="dicomFile">
		///   File path to load.
		/// </param>
		/// 
		/// <returns>
		///   The new object created from the file path.
		/// </returns>
		public static Instance Load(string dicomFile)
		{
			// Setting the path raises a notification before any caller could subscribe, so nobody
			// observes it.
			Instance loadInst = new Instance { AssociatedFile = dicomFile };
			return loadInst.Load();
		}

		/// <summary>
		///   Saves the instance to file.
		/// </summary>
		public void Save()
		{
			lock (_syncRoot)
			{
				if (this.Sequence == null)
				{
					throw new ApplicationException("Unable to save sequence: sequence does not exist.");
				}

				var dicomFilePath = this.AssociatedFile;
				// A whitespace-only path counts as unset here, and a name is derived instead.
				if (string.IsNullOrWhiteSpace(dicomFilePath))
				{
					// See if we can query from the sequence.
					UI cuid = this.Find(DicomTag.SeriesInstanceUID) as UI;
					if (cuid != null && 
						cuid.Count > 0 && 
						!string.IsNullOrWhiteSpace(cuid[0]))
					{
						// The series identifier plus a random suffix is used as a relative file
						// name, so it resolves against the current directory.
						dicomFilePath = cuid[0] + "_" + Path.GetRandomFileName();
					}
					else
					{
						// Only generates a name; no file is created until the write below.
						dicomFilePath = Path.GetRandomFileName();
					}

					// The chosen name is stored, so later saves overwrite the same file. The
					// setter raises PropertyChanged while the lock is still held, so handlers run
					// inside it.
					this.AssociatedFile = dicomFilePath;
				}

				var dcmFileObj = new DicomFile();
				dcmFileObj.WriteDicomFile(dicomFilePath, this.Sequence);
			}
		}

		/// <summary>
		///   Saves the instance to file.
		/// </summary>
		/// 
		/// <param name="dicomFilePath">
		///   The file path to which the instance should be saved.
		/// </param>
		public void Save(string dicomFilePath)
		{
			this.AssociatedFile = dicomFilePath;
			this.Save();
		}

		/// <summary>
		///   Called when a property changes.
		/// </summary>
		/// 
		/// <param name="propertyName">
		///   The name of the property that changed.
		/// </param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			var copy = this.PropertyChanged;
			if (copy != null)
			{
				copy(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		///   Finds the corresponding <see cref="DataElementBase"/> instance for the given tag.
		/// </summary>
		/// 
		/// <param name="tag">
		///   <see cref="DicomTag"/> to search for.
		/// </param>
		/// 
		/// <returns>
		///   The corresponding <see cref="DataElementBase"/> instance, or null if none could be found.
		/// </returns>
		public DataElementBase this[DicomTag tag]
		{
			get
			{
				// Returns null both when nothing is loaded and when the tag is absent; callers
				// cannot tell these apart.
				if (this.Sequence == null)
				{
					return null;
				}

				return this.Sequence.FindElement(tag);
			}
		}

		/// <summary>
		///   Finds the corresponding <see cref="DataElementBase"/> instance for the given tag.
		/// </summary>
		/// 
		/// <param name="group">
		///   Group ID.
		/// </param>
		/// 
		/// <param name="element">
		///   Element ID.
		/// </param>
		/// 
		/// <returns>
		///   The corresponding <see cref="DataElementBase"/> instance, or null if none could be found.
		/// </returns>
		public DataElementBase this[ushort group, ushort element]
		{
			get
			{
				if (this.Sequence == null)
				{
					return null;
				}

				return this.Sequence.FindElement(new DicomTag(group, element));
			}
		}

		/// <summary>
		///   Finds the corresponding <see cref="DataElementBase"/> instance for the given tag.
		/// </summary>
		/// 
		/// <param name="tag">
		///   <see cref="DicomTag"/> to search for.
		/// </param>
		/// 
		/// <returns>
		///   The corresponding <see cref="DataElementBase"/> instance, or null if none could be found.
		/// </returns>
		public DataElementBase Find(DicomTag tag)
		{
			if (this.Sequence == null)
			{
				return null;
			}

			return this.Sequence.FindElement(tag);
		}

		/// <summary>
		///   Finds the corresponding <see cref="DataElementBase"/> instance for the given tag.
		/// </summary>
		/// 
		/// <param name="group">
		///   Group ID.
		/// </param>
		/// 
		/// <param name="element">
		///   Element ID.
		/// </param>
		/// 
		/// <returns>
		///   The corresponding <see cref="DataElementBase"/> instance, or null if none could be found.
		/// </returns>
		public DataElementBase Find(ushort group, ushort element)
		{
			if (this.Sequence == null)
			{
				return null;
			}

			return this.Sequence.FindElement(new DicomTag(group, element));
		}

		/// <summary>
		/// Adds the specified data.
		/// </summary>
		/// 
		/// <param name="data">
		/// The data.
		/// </param>
		/// 
		/// <param name="duplication">
		/// The duplication.
		/// </param>
		public void Add(DataElementBase data, Sequence.DupFlag duplication = Sequence.DupFlag.Replace)
		{
			if (this.Sequence == null)
			{
				// Creates an empty sequence on first add and goes through the property, so
				// listeners see "Sequence" change.
				this.Sequence = new Sequence();
			}

			this.Sequence.Add(data, duplication);
		}

		/// <summary>
		/// Adds the specified sequence.
		/// </summary>
		/// 
		/// <param name="sequence">
		/// The sequence.
		/// </param>
		/// 
		/// <param name="duplication">
		/// The duplication.
		/// </param>
		public void Add(Sequence sequence, Sequence.DupFlag duplication = Sequence.DupFlag.Replace)
		{
			if (this.Sequence == null)
			{
				this.Sequence = new Sequence();
			}

			this.Sequence.Add(sequence, duplication);
		}

		/// <summary>
		/// Deletes the specified tag.
		/// </summary>
		/// 
		/// <param name="tag">
		/// The tag.
		/// </param>
		public void Delete(DicomTag tag)
		{
			// Deleting without a loaded sequence does nothing rather than throwing.
			if (this.Sequence != null)
			{
				this.Sequence.DeleteElement(tag);
			}
		}

		/// <summary>
		/// Deletes the specified group.
		/// </summary>
		/// 
		/// <param name="group">
		/// The group.
		/// </param>
		/// 
		/// <param name="element">
		/// The element.
		/// </param>
		public void Delete(ushort group, ushort element)
		{
			if (this.Sequence != null)
			{
				this.Sequence.DeleteElement(group, element);
			}
		}

		/// <summary>
		/// Deletes the specified sequence.
		/// </summary>
		/// 
		/// <param name="sequence">
		/// The sequence.
		/// </param>
		public void Delete(Sequence sequence)
		{
			if (this.Sequence != null)
			{
				this.Sequence.DeleteElements(sequence);
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			// Empties the existing sequence but keeps the object, so Sequence stays non-null and
			// no change is announced.
			if (this.Sequence != null)
			{
				this.Sequence.Clear();
			}
		}
	}
}
