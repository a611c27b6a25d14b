/*
 * Keeps an ordered, growable list of Item objects for the DICOM sequence with tag (0040,0008), and
 * converts between that list and the library's SQ and Sequence element classes. Read builds one
 * Item per nested dataset of an incoming SQ. Write sends each Item back out into an SQ. Copy
 * clones item by item. The indexer, Validate and the Enumerator all work on the same private list,
 * and the indexer's bounds check guards every indexed access.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence {
	public class Collection {
		/// <summary>
		/// Untyped list whose entries are all Item, because only Append, Read and CopyTo add to it
		/// and each adds an Item.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Both accessors reject an index outside 0..Count-1, so the setter can only replace an
		/// existing item and never grows the list.
		/// </summary>
		public Item this[int index] {
			get {
				if (index < 0 || index >= m_Items.Count) {
					string message = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}

				return (Item)m_Items[index];
			}
			set {
				if (index < 0 || index >= m_Items.Count) {
					string message = string.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}

				m_Items[index] = value;
			}
		}
		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append() {
			Item item = new Item();
			return Append(item);
		}
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}

		public int Count {
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Writes a title line, then for each item an "Item n" line indented two spaces, followed
		/// by that item's dump with a four-space margin; on any exception it logs at Dump level and
		/// returns a placeholder text instead.
		/// </summary>
		public string Dump(string margin) {
			string dump;

			try {
				StringBuilder output = new StringBuilder();
				output.Append(margin + "ScheduledProtocolCodeSequence" + "\r\n");

				int ii = 0;
				foreach (Item item in m_Items) {
					output.Append(margin + "  Item " + ii + "\r\n");
					ii++;
					output.Append(margin + "  " + item.Dump(margin + "    "));
				}

				dump = output.ToString();
			} catch (Exception e) {
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Dump))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				dump = "*** Dump Error ***";
			}

			return dump;
		}

		public void Validate() {
			int count = m_Items.Count;
			for (int ii = 0; ii < count; ii++) {
				this[ii].Validate();
			}

		}
		/// <summary>
		/// Items already held are kept, so reading into a non-empty collection adds the incoming
		/// items after them.
		/// </summary>
		public void Read(SQ inputSq) {
			foreach (Sequence sequence in inputSq) {
				Item item = new Item();
				item.Read(sequence);
				m_Items.Add(item);
			}

		}
		public void Write(SQ outputSq) {
			foreach (Item item in m_Items) {
				item.Write(outputSq);
			}

		}

		/// <summary>
		/// Builds a fresh SQ with tag (0040,0008), fills it with one nested dataset per item and
		/// adds it to the message with the Replace duplicate flag.
		/// </summary>
		public void Write(Sequence outputMsg) {
			SQ sq = new SQ((DicomTag)0x00400008);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Adds deep copies of each item after any items the target already holds, and returns the
		/// target so calls can be chained.
		/// </summary>
		public Collection CopyTo(Collection to) {
			foreach (Item item in m_Items) {
				to.m_Items.Add(item.Copy());
			}

			return to;
		}
		public Collection Copy() {
			return CopyTo(new Collection());
		}
		public void Clear() {
			m_Items.Clear();
		}

		public Enumerator GetEnumerator() {
			return new Enumerator(this);
		}

		/// <summary>
		/// Supports foreach by pattern; Count is read again on each MoveNext, so items appended
		/// during a loop are also visited, and reading Current before the first MoveNext uses index
		/// -1 and the indexer throws.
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

			public Item Current {
				get {
					return (m_Collection[nIndex]);
				}
			}
		}
	}
}
