using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence
{
	/// <summary>
	/// Collection of Item objects
	/// </summary>
	public class Collection
	{
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Retrieves an item from the collection by index
		/// </summary>
		/// <value>Item to retrieve</value>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown if the supplied index is invalid</exception>
		public Item this[int index] {
			get {
				// Both the getter and the setter reject an index outside 0 to Count-1. An item
				// cannot be added through the setter; use Append for that.
				if (index < 0 || index >= m_Items.Count) {
					string errText = string.Format("Sequence ParticipantSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, errText);
				}
				return (Item) m_Items[index];
			}
			set {
				if (index < 0 || index >= m_Items.Count) {
					string errText = string.Format("Sequence ParticipantSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, errText);
				}
            	// A null value passes the range check and is stored. It then fails later, in
            	// Validate, Write or Copy.
            	m_Items[index] = value;
			}
		}
		
		/// <summary>
		/// Unspecified by default. The owning module decides whether this sequence is Type 1, 2 or
		/// 3.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		/// <summary>
		/// Get/set the presence rules for this sequence collection (Type 1/2/3)
		/// </summary>
		/// <value>Presence rule</value>
		public Mandatories Mandatory {
			get {return m_Mandatory;}
			set {m_Mandatory = value;}
		}
		#region Collection handling
		/// <summary>
		/// Appends a blank item to the collection
		/// </summary>
		public Item Append() {
			Item temp = new Item();
			return Append(temp);
		}
		/// <summary>
		/// Appends the supplied item to the collection
		/// </summary>
		/// <param name="value">Item to append (usually created by the blank constructor)</param>
		public Item Append(Item value) {
			// The same Item instance may be appended more than once; no duplicate check is made.
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Number of items currently in the collection
		/// </summary>
		public int Count {
			get {return m_Items.Count;}
		}
		#endregion

		#region Serialization operations
		/// <summary>
		/// Serialize the contents of this collection to a string usable for debugging etc
		/// </summary>
		/// <param name="margin">String to be used as the left margin for printing the collection</param>
		/// <returns>An indented string containing each element</returns>
		/// <remarks>No trailing line termination is included</remarks>
		public string Dump(string margin) {
			StringBuilder bldr;
			int idx;
			string res;
			// Any exception while building the text is logged and replaced by a fixed marker, so
			// Dump never throws.
			try {
				bldr = new StringBuilder();
				bldr.Append(margin + "ParticipantSequence\r\n");
				idx = 0;
				foreach(Item item in m_Items) {
					// The index is printed before it is incremented, so items are numbered from 0.
					bldr.Append(margin + "  Item " + idx.ToString() + "\r\n");
					idx++;
					bldr.Append(margin + "  " + item.Dump(margin + "    "));
				}
				res = bldr.ToString();
			}
			catch (System.Exception e) {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) 
					LogMsg.Error(LogInfo.Subsystem, e);
				res = "*** Dump Error ***";
			}
			return res;
		}

		/// <summary>
		/// Check that the contents match their definition
		/// </summary>
		public void Validate() {
			int num = m_Items.Count;
			// The count is read once before the loop, so the collection must not change while it
			// is being validated.
			for (int idx=0;idx<num;idx++) {
				this[idx].Validate();
			}
		}

		/// <summary>
		/// Deserialize data into the contents of this collection from a message
		/// </summary>
		/// <param name="inputSq">Input data, normally a sequence within a message</param>
		public void Read(SQ inputSq) {
			Item item;
			// Each nested sequence in the input becomes a new Item appended to the existing ones.
			// Reading twice without Clear therefore doubles the list.
			foreach(Sequence sq in inputSq) {
				item = new Item();
				item.Read(sq);
				m_Items.Add(item);
			}
		}
		
		/// <summary>
		/// Serialize the contents of this collection into a SQ sequence object
		/// </summary>
		/// <param name="outputSq">Sequence to write to</param>
		public void Write(SQ outputSq) {
			// Items are written in list order, each adding its own entry to the SQ.
			foreach(Item item in m_Items) {
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Serialize the contents of this collection into a message
		/// </summary>
		/// <param name="outputMsg">Message to write to</param>
		public void Write(Sequence outputMsg) {
			// A new SQ is always created, so even an empty collection writes an empty Participant
			// Sequence. Replace overwrites any existing sequence with the same tag in the message.
			SQ outputSq = new SQ(DicomTag.ParticipantSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}
		#endregion
		#region ICopyable members

		/// <summary>
		/// Copy the contents of this collection to another (existing) collection
		/// </summary>
		/// <param name="to">Collection to be copied to</param>
		/// <returns>Returns the destination collection</returns>
		public Collection CopyTo(Collection to) {
			foreach (Item value in m_Items) {
				// Items are appended after whatever the destination already holds; the destination
				// is not cleared first. Each item is a separate copy, not a shared reference.
				to.m_Items.Add(value.Copy());
			}
			return to;
		}

		/// <summary>
		/// Copy the contents of this collection to a new collection
		/// </summary>
		/// <returns>Returns the new collection</returns>
		public Collection Copy() {
			return CopyTo(new Collection());
		}
		#endregion
		#region Enumeration support
		///<summary>
		/// Standard enumerator class
		/// <remarks>This allows you to enumerate the collection using a 'foreach' statement</remarks>
		///</summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="collection">The collection to enumerate</param>
			public Enumerator(Collection collection) {
				m_Collection = collection;
				// The index starts at -1 so the first MoveNext moves to item 0. For an empty
				// collection, that first call returns false.
				nIndex = -1;
			}
			/// <summary>
			/// Start/continue the enumeration
			/// </summary>
			/// <returns>True if there is another item available</returns>
			public bool MoveNext() {
				nIndex++;
				return nIndex < m_Collection.Count;
			}
			/// <summary>
			/// The current item
			/// </summary>
			/// <value>The current item</value>
			public Item Current {
				get {
					// Reading Current before MoveNext, or after it has returned false, goes
					// through the indexer and throws ArgumentOutOfRangeException.
					return m_Collection[nIndex];
				}
			}
		}
		/// <summary>
		/// Start the enumeration of this collection
		/// </summary>
		/// <returns>Enumerator object</returns>
		public Enumerator GetEnumerator() {
			return new Enumerator(this);
		}
		#endregion
		#region Empty operation

		/// <summary>
		/// Empty the array
		/// </summary>
		public void Clear() {
			// This removes the items but leaves the Mandatory rule unchanged.
			m_Items.Clear();
		}
		#endregion
	}
}
