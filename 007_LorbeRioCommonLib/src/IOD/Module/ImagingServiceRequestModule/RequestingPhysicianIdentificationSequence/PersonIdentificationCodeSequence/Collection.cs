/*
 * Holds an ordered list of Item objects for one DICOM sequence and moves them between memory and
 * SQ data elements. Read turns each item of an input SQ into a new Item. Write(Sequence) wraps all
 * held items in a fresh SQ tagged (0040,1101) and adds it to the message. Copy, Validate and Dump
 * each pass the work to the items in list order.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using DM=LorbeRio.Logger.LogMsg;

namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence.PersonIdentificationCodeSequence
{
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Only positions that already exist can be read or replaced, because the setter never
		/// grows the list; use Append to add. Example: with 2 items, index 2 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public Item this[int index] {
			get {
				if ((index < 0) || (index >= m_Items.Count)) {
					string message = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				else {
					return (Item)m_Items[index];
				}
			}
			set {
				if ((index < 0) || (index >= m_Items.Count)) {
					string message = string.Format("Sequence PersonIdentificationCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				else {
					m_Items[index] = value;
				}
			}
		}

		public Mandatories Mandatory {
			get {
				return m_Mandatory;
			}
			set {
				m_Mandatory = value;
			}
		}

		public Item Append() {
			Item newItem = new Item();
			return Append(newItem);
		}

		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}

		public int Count { 
			get {
				return m_Items.Count;
			}
		}

		public string Dump(string margin) {
			try {
				StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "PersonIdentificationCodeSequence" + "\r\n");
				int itemNum = 0;
				// Items are numbered from 0. Any exception is logged at Error level when that
				// level is enabled, and the method returns a marker string in its place.
				foreach (Item nextItem in m_Items) {
					sb.Append(margin + "  Item " + itemNum.ToString() + "\r\n");
					itemNum++;
					sb.Append(margin + "  " + nextItem.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception ex) {
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) {
					DM.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Throws an exception if this module is invalid.  This method validates all
		/// of the items in the list, which in turn verifies the modules.
		/// </summary>
		public void Validate() {
			int max = m_Items.Count;
			for (int i=0; i<max; i++) {
				this[i].Validate();
			}
		}

		public void Read(SQ inputSq) {
			// New items are added after those already held, so reading twice without Clear keeps
			// both sets.
			foreach (Sequence nextSequenceItem in inputSq) {
				Item newItem = new Item();
				newItem.Read(nextSequenceItem);
				m_Items.Add(newItem);
			}
		}

		public void Write(SQ outputSq) {
			foreach (Item nextItem in m_Items) {
				nextItem.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg) {
			SQ outputSq = new SQ(new DicomTag(0x0040,0x1101));
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Adds copies made by Item.Copy after whatever items to already holds, then returns to.
		/// </summary>
		public Collection CopyTo(Collection to) {
			foreach (Item nextItem in m_Items) {
				to.m_Items.Add(nextItem.Copy());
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
		/// Lets foreach walk the collection using the live Count and indexer. Reading Current
		/// before the first MoveNext, or after MoveNext returns false, throws through the indexer.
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
