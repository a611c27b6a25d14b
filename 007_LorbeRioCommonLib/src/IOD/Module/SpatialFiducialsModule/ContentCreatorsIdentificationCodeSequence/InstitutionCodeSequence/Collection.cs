using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence;


namespace LorbeRio.Common.Lib.IOD.Module.SpatialFiducialsModule.ContentCreatorsIdentificationCodeSequence.InstitutionCodeSequence {
	/// <summary>
	/// Summary description for InstitutionCodeSequenceCollection.
	/// </summary>
	public class Collection {
		/// <summary>
		/// Gets or sets an Item.
		/// </summary>
		/// <value>
		/// An Item at the specified index.
		/// </value>
		/// <returns>
		/// An Item at the specified index.</returns>
		public Item this[int index] {
			get {
				// Valid indexes run from 0 to Count - 1; anything else, including negatives,
				// throws ArgumentOutOfRangeException.
				if ((index >= 0) && (index < m_Items.Count)) 
					return (Item)m_Items[index];
				string msg = String.Format("Sequence InstitutionCodeSequence element #{0} does " +
					"not exist", index.ToString());
				throw new System.ArgumentOutOfRangeException("index", index, msg);
			}
			// The setter only replaces an existing slot; use Append to add a new one.
			set {
				if ((index >= 0) && (index < m_Items.Count)) 
					m_Items[index] = value;
				else {
					string msg = String.Format("Sequence InstitutionCodeSequence element " +
						"#{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
			}
		}

		/// <summary>
		/// Gets or sets a DicomMandatoryType specifying the absence/presence of
		/// this sequence in a DICOM message.
		/// </summary>
		/// <value>
		/// A DicomMandatoryType.
		/// </value>
		/// <returns>
		/// A DicomMandatoryType.
		/// </returns>
		public Mandatories Mandatory {
			get {
				return (m_Mandatory);
			}
			set {
				m_Mandatory = value;
			}
		}

		/// <summary>
		/// Create an empty object and append it to end of the InstitutionCodeSequence
		/// Items.
		/// </summary>
		/// <returns>
		/// The new object.
		/// </returns>
		public Item Append() {
			Item item = new Item();
			// Append returns the item it was given, so callers can fill in the new entry in place.
			return Append(item);
		}
		/// <summary>
		/// Append an object to the end of the InstitutionCodeSequence Items.
		/// </summary>
		public Item Append(Item value) {
			m_Items.Add(value);
			return (value);
		}
		/// <summary>
		/// Gets the number of items in the IOD Module.
		/// </summary>
		/// <value>
		/// The number of items in the IOD Module.
		/// </value>
		public int Count { get { return (m_Items.Count); } }

		public string Dump(string margin) {
			StringBuilder build;
			int itemNumber;
			try {
				build = new StringBuilder();
				build.Append(margin + "InstitutionCodeSequence\r\n");
				itemNumber = 0;
				// Numbering starts at 0, matching the indexer.
				foreach (Item item in m_Items) {
					build.Append(margin + "  Item " + itemNumber.ToString() + "\r\n");
					itemNumber++;
					build.Append(margin + "  " + item.Dump(margin + "    "));
				}
			} catch(Exception e) {
				// Any exception thrown while building the text is logged at FAULT level and
				// replaced by a marker string, so Dump does not throw.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) 
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
			return build.ToString();
		}

		public void Validate() {
			Item item;
			int count = m_Items.Count;

			for (int index = 0; index < count; index++) {
				item = this[index];
				item.Validate();
			}
		}

		public void Read(SQ inputSq) {
			Item item;

			// Items are appended after any already held, so reading into a non-empty collection
			// keeps the old items.
			foreach(Sequence inputMsg in (SQ)inputSq) { 
				item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}
		}

		public void Write(SQ outputSq) {
			foreach(Item item in m_Items)
				item.Write(outputSq);

		}


		public void Write(Sequence outputMsg) {
			// This SQ is created and filled every time even when the collection is empty, so an
			// empty sequence element is still added. The collection's Mandatory value is not
			// checked here.
			SQ outputSQ = new SQ((DicomTag)0x00080082);
			Write(outputSQ);
			outputMsg.Add(outputSQ, Sequence.DupFlag.Replace);

		}


		/// <summary>
		/// Copies the fields of the current object to the specified 
		/// InstitutionCodeSequence.
		/// </summary>
		public Collection CopyTo(Collection to) {
			foreach (Item item in m_Items)
				to.m_Items.Add(item.Copy());
			return to;
		}
		/// <summary>
		/// Create a copy of the current object.
		/// </summary>
		/// <returns>
		/// A InstitutionCodeSequence containing a copy of the current
		/// object.
		/// </returns>
		public Collection Copy() {
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Remove all items from the InstitutionCodeSequence.
		/// </summary>
		public void Clear() {
			m_Items.Clear();
		}


		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public Enumerator GetEnumerator() {
			return (new Enumerator(this));
		}

		/// <summary>
		/// GetEnumerator supports foreach through the pattern rather than IEnumerable. Current goes
		/// through the indexer, so reading it before MoveNext or after the end throws.
		/// </summary>
		public class Enumerator {
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection) {
				m_Collection = collection;
				nIndex = -1;
			}
			public bool MoveNext() {
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current { get { return (m_Collection[nIndex]); } }
		} // End of embedded Enumerator class
	} // End of Collection class
} // End of top level namespace
