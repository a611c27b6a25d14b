using System;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.InstitutionCodeSequence {
	/// <summary>
	/// Holds the coded institution entries of one participant, in insertion order, and writes them
	/// as a single sequence element.
	/// </summary>
	public class Collection {
		/* Member variables ///////////////////////////////////////// */
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Unspecified by default; the owner decides from this and from Count whether to write the
		/// sequence.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Gets or replaces an existing entry only; the setter cannot grow the list, so use Append
		/// to add entries.
		/// </summary>
		public Item this[int index] {
			get {
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item)m_Items[index];
			}
			set {
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}
		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		/* Member functions ///////////////////////////////////////// */
		public Item Append() {
			Item item = new Item() ;
			return Append(item) ;
		}
		/// <summary>
		/// The same instance is stored, not a copy, so later changes to it show up in this
		/// collection.
		/// </summary>
		public Item Append(Item value) {
			m_Items.Add(value);
			return value ;
		}
		public int Count {
			get { return m_Items.Count ; }
		}
		/// <summary>
		/// Get dump string
		/// </summary>
		public string Dump(string margin)
		{
			// Any exception from an entry's dump is logged and turned into a marker string, so
			// dumping never throws to the caller.
			try {
				// Line for this item.
				var sb = new System.Text.StringBuilder();
				sb.Append(margin + "InstitutionCodeSequence" + Environment.NewLine);
				{ // for all items
					int count = 0;
					foreach (Item item in m_Items) {
						sb.Append(margin + "  Item " + count.ToString() + Environment.NewLine);
						count++;
						sb.Append(margin + "  " + item.Dump(margin + "    "));
					}
				}
				return sb.ToString();
			}
			catch(Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error) == true) {
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}
		/// <summary>
		/// Validate the value counts in this sequence.
		/// </summary>
		public void Validate() {
			// The count is read once, so an entry added while validating is not validated.
			int count = m_Items.Count;
			for (int i=0; i < count; i++) {
				this[i].Validate();
			}
		}



		/// <summary>
		/// Read from input DICOM message.
		/// </summary>
		public void Read(SQ inputSq) {
			// Entries are appended without clearing first, so reading into a non-empty collection
			// keeps the old entries in front.
			foreach (Sequence ds in inputSq) {
				var x = new Item();
				x.Read(ds);
				m_Items.Add(x);
			}
		}
		/// <summary>
		/// Write to output DICOM message.
		/// </summary>
		public void Write(SQ outputSq) {
			// Each entry adds its own item to the sequence, so an empty collection writes an empty
			// sequence.
			foreach(Item item in m_Items) {
				item.Write(outputSq);
			}
		}
		public void Write(Sequence outputMsg) {
			// 524418 is 0x00080082, group 0x0008 element 0x0082. Replace overwrites any element
			// with that tag already in the message.
			var sq = new SQ((DicomTag)524418u);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Copy this value into an existing Collection.
		/// </summary>
		/// <param name="to">The existing Collection to copy to.</param>
		/// <returns>A reference to the to item being copied to.</returns>
		public Collection CopyTo(Collection to)
		{
			// Appends deep copies after whatever the target already holds; the target's Mandatory
			// setting is left unchanged.
			foreach (Item item in m_Items) {
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		/// <summary>
		/// Get a copy of this sequence.
		/// </summary>
		public Collection Copy() {
			return CopyTo(new Collection());
		}
		/// <summary>
		/// Remove all items in this Collection
		/// </summary>
		public void Clear() {
			m_Items.Clear();
		}


		/* Enumerator ///////////////////////////////////////// */
		public class Enumerator {
			/// <summary>
			/// Starts at -1, so MoveNext must be called before Current; reading Current first
			/// throws ArgumentOutOfRangeException.
			/// </summary>
			private int nIndex ;
			private Collection m_Collection;
			public Enumerator(Collection collection) {
				m_Collection = collection;
				nIndex = -1 ;   
			}
			public bool MoveNext() {
				nIndex++;
				// Count is checked on every step, so entries appended during enumeration are
				// visited too.
				return(nIndex < m_Collection.Count);
			}
			public Item Current {
				get {
					return(m_Collection[nIndex]);
				}
			}
		}
		/// <summary>
		/// Get enumerator
		/// </summary>
		public Collection.Enumerator GetEnumerator() {
			// Enumerator is simply defined above.
			return new Collection.Enumerator(this);
		}
	}
}
