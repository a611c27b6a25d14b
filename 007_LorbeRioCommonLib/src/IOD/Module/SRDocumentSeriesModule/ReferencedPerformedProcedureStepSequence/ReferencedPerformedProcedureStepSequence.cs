/*
 * Defines one referenced procedure-step item and the collection that holds such items. Item holds
 * two optional UID elements read from group 0x0008 elements 0x1150 and 0x1155, and it writes them
 * into a new nested item of an SQ. Collection keeps the items in an ArrayList behind a
 * bounds-checked indexer. Its Read creates one Item for each nested sequence of an SQ, and
 * Write(Sequence) wraps all items in a new SQ with this sequence's tag. Its Copy copies the items
 * one by one, and a nested Enumerator lets foreach walk the collection.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using System;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentSeriesModule.ReferencedPerformedProcedureStepSequence
{
	public class Item : ItemBase
    {
        UI m_ReferencedSOPClassUID			;
        UI m_ReferencedSOPInstanceUID		;

		public UI ReferencedSOPClassUID { get { return m_ReferencedSOPClassUID; } }
		/// <summary>
		/// Clears any existing values and stores exactly one.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value) {
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value; 
		}
		public string GetFirst_ReferencedSOPClassUID(string defaultValue) { if (m_ReferencedSOPClassUID.Count == 0) return defaultValue; return m_ReferencedSOPClassUID[0]; }	
		public string GetFirst_ReferencedSOPClassUID() { if (m_ReferencedSOPClassUID.Count == 0) throw new System.ApplicationException("ReferencedSOPClassUID is empty"); return m_ReferencedSOPClassUID[0]; }
		public UI ReferencedSOPInstanceUID { get { return m_ReferencedSOPInstanceUID; } }
		public void Set_ReferencedSOPInstanceUID(string value) {
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value; 
		}
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue) { if (m_ReferencedSOPInstanceUID.Count == 0) return defaultValue; return m_ReferencedSOPInstanceUID[0]; }	
		public string GetFirst_ReferencedSOPInstanceUID() { if (m_ReferencedSOPInstanceUID.Count == 0) throw new System.ApplicationException("ReferencedSOPInstanceUID is empty"); return m_ReferencedSOPInstanceUID[0]; }
		public Item()
        {
			Create();
        }
		void Create() {
			m_ReferencedSOPClassUID = new UI(DicomTag.ReferencedSOPClassUID);
			// Optional elements are written by DoWrite only when they hold a value, because only
			// DontSend and ReqEmpty change that rule.
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
			m_ReferencedSOPInstanceUID = new UI(DicomTag.ReferencedSOPInstanceUID);
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// AddItem supplies a new nested sequence inside the SQ, and DoWrite then fills it, so each
		/// call adds one item.
		/// </summary>
		public void Write(SQ outputSq) {
			Sequence outputMsg = outputSq.AddItem();
            DoWrite(outputMsg);
        }
		public string Dump(string margin) {
			return "Unimplemented";
		}
		/// <summary>
		/// Overwrites both elements of the target with copies of this item's elements.
		/// </summary>
		public Item CopyTo(Item to) {
			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
			return to;
		}
		/// <summary>
		/// Returns object, and Collection.CopyTo stores the result untyped in its ArrayList.
		/// </summary>
		public object Copy() {
			return CopyTo(new Item());
		}
		public void DoWrite(Sequence outputMsg) {
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend) {
				if (  (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty) ||  (m_ReferencedSOPClassUID.Count > 0)  )  {
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend) {
				if (  (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) ||  (m_ReferencedSOPInstanceUID.Count > 0)  )  {
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Only the two referenced UID elements are taken; any other element in the group is
		/// ignored.
		/// </summary>
		void ReadGroup0008(Group group) { 
            System.Type[] GeneralCheck; 
			foreach (DataElementBase e in group) {
				System.UInt16 element = e.Tag.Element;
				switch(element) {
				case 0x1150:			// ReferencedSOPClassUID
					GeneralCheck = new System.Type[] { typeof(UI) }; 
					SetDataElement(ref m_ReferencedSOPClassUID, e, GeneralCheck); 
					break; 
				case 0x1155:			// ReferencedSOPInstanceUID
					GeneralCheck = new System.Type[] { typeof(UI) }; 
					SetDataElement(ref m_ReferencedSOPInstanceUID, e, GeneralCheck); 
					break; 
				}
			}
		}
        /// <summary>
        /// Only group 0x0008 is inspected, and any values already read are replaced through
        /// SetDataElement.
        /// </summary>
        public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
        {
			foreach (LorbeRio.Common.Lib.DataElement.Group g in inputMsg) {
			switch(g.GroupNumber) {
			case 0x0008: ReadGroup0008(g);break;
			}
			}
        }
		public void Validate() {
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}
	}
	public class Collection
	{
		/// <summary>
		/// Items are stored untyped, and the indexer casts them back to Item.
		/// </summary>
		System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		public Item this[int index] {
			get {
				// Valid indexes run from 0 to Count - 1. For example, with 2 items index 2 throws
				// ArgumentOutOfRangeException, so new items must be added through Append rather
				// than the setter.
				if ( (index < 0) || (index >= m_Items.Count) ) {
					string msgText = string.Format("Sequence ReferencedPerformedProcedureStepSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object)index, msgText);
				}
				return ((Item)m_Items[index]);
			} 
			set {
				if ( (index < 0) || (index >= m_Items.Count) ) {
					string msgText = string.Format("Sequence ReferencedPerformedProcedureStepSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", (object)index, msgText);
				}
				m_Items[index] = value;
			}
		}
		Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory= value; } }
		public Item Append() {
			Item item = new Item();
			return Append(item);
		}
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}
		public int Count { get { return m_Items.Count; } }
		/// <summary>
		/// Writes a header line, then "Item n" numbered from 0 for each item, followed by that
		/// item's own dump indented further. Errors are logged and produce the fixed error marker.
		/// </summary>
		public string Dump(string margin) {
			System.Text.StringBuilder dumpStr;
			int itemNumber;
			string result;
			try {
				dumpStr = new System.Text.StringBuilder();
				dumpStr.Append(margin + "ReferencedPerformedProcedureStepSequence" + "\r\n");
				itemNumber = 0;
				foreach (Item item in m_Items) {
					dumpStr.Append(margin + "  Item " + itemNumber.ToString() + "\r\n");
					++itemNumber;
					dumpStr.Append(margin + "  " + item.Dump(margin + "    "));
				}
				result = dumpStr.ToString();
			}
			catch (System.Exception e) {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) { LogMsg.Error(LogInfo.Subsystem, e); }
				result = "*** Dump Error ***";
			}
			return result;
		}
		public void Validate() {
			System.Int32 itemCount = m_Items.Count;
			for (int itemIndex = 0; itemIndex < itemCount; ++itemIndex) {
				this[itemIndex].Validate();
			}
		}
		/// <summary>
		/// Appends without clearing, so reading twice into the same collection doubles its items
		/// unless Clear is called first.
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
		/// Builds a fresh SQ on every call, even with zero items, and replaces any element with the
		/// same tag in the output.
		/// </summary>
		public void Write(Sequence outputMsg) {
            SQ sqElement = new SQ(DicomTag.ReferencedPerformedProcedureStepSequence);
            Write(sqElement);
            outputMsg.Add(sqElement, Sequence.DupFlag.Replace);
        }
		/// <summary>
		/// Each item is copied through Item.Copy, so the target gets its own item objects, added
		/// after any items it already holds.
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
        public void Clear()
        {
            m_Items.Clear();
        }
        /// <summary>
        /// Satisfies the foreach pattern through MoveNext and Current. The index starts at -1 so
        /// the first MoveNext lands on 0, and Current goes through the bounds-checked indexer, so
        /// reading it before MoveNext or past the end throws.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            Collection m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                // Count is read on every step, so items appended during enumeration are also
                // visited.
                return (nIndex < m_Collection.Count);
            }
            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
        }
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }
}
