using System;
using LorbeRio.Common.Lib.DataElement;
using System.Text;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence {
	/// <summary>
	/// Measurement units coded sequence.
	/// </summary>
	public class Collection {

		/// <summary>
		/// The index must lie between 0 and Count minus 1. Both get and set throw
		/// ArgumentOutOfRangeException otherwise, so set cannot be used to append.
		/// </summary>
		public Item this[int index] {
			get {
				if((index < 0) || (index >= m_Items.Count)) {
					string error = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, error);
				}
				return (Item)m_Items[index];
			}
			set {
				if((index < 0) || (index >= m_Items.Count)) {
					string error = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, error);
				}
				m_Items[index] = value;
			}
		}

		/// <summary>
		/// Stored for callers to read; none of the collection's own read, write or copy methods
		/// here use it.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory {
			get {
				return m_Mandatory;
			}
			set {
				m_Mandatory = value;
			}
		}
		/// <summary>
		/// Adds a new, empty entry at the end and returns it so the caller can fill it in place.
		/// </summary>
		public Item Append() {
			Item tmp = new Item();
			return Append(tmp);
		}
		/// <summary>
		/// The entry itself is stored, not a copy, so later changes through the returned reference
		/// show in the collection. Null is not rejected.
		/// </summary>
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}
		public int Count {
			get {
				return m_Items.Count;
			}
		}

		/// <summary>
		/// Generates a dump text of all the data in this class and it's children and grandchildren.
		/// </summary>
		/// <param name="margin">Output string should begin with the margin string.</param>
		/// <returns>The margin should be inserted after each line ending.</returns>
		public string Dump(string margin) {
			// Any exception while building the text is logged at error level and replaced by a
			// fixed marker, so a dump never throws.
			try {
				StringBuilder buf = new StringBuilder();
				buf.Append(margin + "MeasurementUnitsCodeSequence\r\n");
				int i = 0;
				foreach(Item item in m_Items) {
					buf.Append(margin + "  Item " + i + "\r\n");
					i++;
					buf.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return buf.ToString();
			}
			catch(Exception e) {
				if(LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error)) {
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate() {
			for(int i = 0, j = m_Items.Count; i < j; i++) {
				this[i].Validate();
			}
		}

		/// <summary>
		/// Items are appended after those already held; call Clear first to replace the contents.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq) {
			foreach(LorbeRio.Common.Lib.DataElement.Sequence seq in inputSq) {
				Item value = new Item();
				value.Read(seq);
				m_Items.Add(value);
			}
		}
		
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
			foreach(Item value in m_Items) {
				value.Write(outputSq);
			}
		}

		/// <summary>
		/// The sequence element is written even when the collection is empty, and Replace
		/// overwrites any sequence already present under that tag.
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
			LorbeRio.Common.Lib.DataElement.SQ tmp = new LorbeRio.Common.Lib.DataElement.SQ(LorbeRio.Common.Lib.DataElement.DicomTag.MeasurementUnitsCodeSequence);
			Write(tmp);
			outputMsg.Add(tmp, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}


		/// <summary>
		/// Copies all the data in this class to the destination.
		/// </summary>
		/// <param name="to">The destination to which to copy.</param>
		/// <returns>The destination with all the copied data.</returns>
		public Collection CopyTo(Collection to) {
			// Entries are copied one by one and added after any that the destination already
			// holds.
			foreach(Item value in m_Items) {
				to.m_Items.Add(value.Copy());
			}
			return to;
		}

		/// <summary>
		/// Makes a new copy of all the data.
		/// </summary>
		/// <returns>A new instance will all the same data in it.</returns>
		public Collection Copy() {
			return CopyTo(new Collection());
		}

		public void Clear() {
			m_Items.Clear();
		}
		
		public Enumerator GetEnumerator() {
			return new Enumerator(this);
		}

		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Provides the GetEnumerator pattern that foreach uses. It reads through the indexer on
		/// each step, so removing items during a loop can make Current throw.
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
					return m_Collection[nIndex];
				}
			}
		}
	}
}
