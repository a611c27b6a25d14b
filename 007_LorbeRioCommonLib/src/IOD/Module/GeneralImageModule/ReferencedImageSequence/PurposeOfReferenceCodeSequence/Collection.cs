/*
 * Holds an ordered list of Item objects for the sequence written under tag 0x0040A170, and moves
 * them between that list and the library's SQ and Sequence types. Read turns each incoming
 * sequence item into a new Item and appends it. Write(Sequence) builds a fresh SQ, lets each Item
 * add its own entry, then places the SQ in the message. Copy, Validate and Dump walk the list in
 * order and hand each item its share of the work.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;



namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedImageSequence.PurposeOfReferenceCodeSequence {
	using Global = LorbeRio.Common.Lib.DataElement;
	public class Collection {
		#region Member declarations
		/// <summary>
		/// Stores Item references in insertion order; Append(Item) keeps the caller's object itself
		/// rather than a copy of it.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private Global.Mandatories m_Mandatory = Global.Mandatories.Unspecified;	// default
		#endregion
		#region Accessors
		public Item this[int index] {
			get {
				// Only existing positions are valid for both get and set, so the setter cannot
				// grow the list; new items must go through Append.
				if(index < 0 || index >= m_Items.Count) {
					string error = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, error);
				}
				return (Item) m_Items[index];
			}
			set {
				if(index < 0 || index >= m_Items.Count) {
					string error = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, error);
				}
				m_Items[index] = value;
			}
		}

		public Global.Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		public Item Append() {
			Item value = new Item();
			return Append(value);
		}
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}
		public int Count { get { return m_Items.Count; } }
		#endregion
		#region Dumpers
		public string Dump(string margin) {
			try {
				StringBuilder Result = new StringBuilder();
				Result.Append(margin + "PurposeOfReferenceCodeSequence\r\n");
				int index = 0;
				// Each item gets a header line with its zero-based position, then its own dump
				// indented four more spaces; with two items the headers read Item 0 and Item 1.
				foreach(Item item in m_Items) {
					Result.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					Result.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return Result.ToString();
			} catch(Exception e) {
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
		#endregion
		public void Validate() {
			int iCount = m_Items.Count;
			for(int ix = 0; ix < iCount; ++ix)
				this[ix].Validate();
		}
		public void Read(Global.SQ inputSq) {
			Item value;
			// Items are appended after any already held, so reading into a non-empty collection
			// keeps the old entries in front of the new ones.
			foreach(Global.Sequence Sequence in inputSq){
				value = new Item();
				value.Read(Sequence);
				m_Items.Add(value);
			}
		}
		#region Writers
		public void Write(Global.SQ outputSq) {
			foreach(Item item in m_Items) {
				item.Write(outputSq);
			}
		}
		public void Write(Global.Sequence outputMsg) {
			// A new SQ is built on every call, so it reflects only the current items; it is then
			// added to the message with the Replace flag.
			Global.SQ Sqi0API = new Global.SQ((Global.DicomTag)0x0040A170u);
			Write(Sqi0API);
			outputMsg.Add(Sqi0API, Global.Sequence.DupFlag.Replace);
		}
		#endregion
		#region Copy
		public Collection CopyTo(Collection to) {
			// Appends the result of each item's Copy to the target without clearing it first; Copy
			// passes an empty collection, so its result holds exactly as many items as this one.
			foreach(Item Dicom in m_Items)
				to.m_Items.Add(Dicom.Copy());
			return to;
		}
		public Collection Copy() {
			return CopyTo(new Collection());
		}
		#endregion
		public void Clear() {
			m_Items.Clear();
		}
		#region Enumerator
		/// <summary>
		/// Lets foreach run over the collection typed as Item. The index starts at -1 so the first
		/// MoveNext lands on 0, and Count is read on every step, so items appended while iterating
		/// are still visited.
		/// </summary>
		public class Enumerator {	// Collection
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
				get { return m_Collection[nIndex]; }
			}
		}
		public Enumerator GetEnumerator() { return new Enumerator(this); }
		#endregion
	}
}
