using System;
using System.Collections;
using System.Reflection;
using System.Text;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence {
	/// <summary>
	/// Collection of this sequence.
	/// </summary>
	//========================================================
	public class Collection {
		/// <summary>
		/// Holds Item objects only; the typed indexer casts on the way out and would fail on any
		/// other type added some other way.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		// Refers to the SQ
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory =
		LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		/// <summary>
		/// Getter/Setter for this.
		/// </summary>
		public Item this[int index] {
			get {
				// Out-of-range indexes throw here rather than letting ArrayList raise its own
				// exception, so the message names this sequence.
				if ((index < 0) || (index >= m_Items.Count)) {
					string str = "Sequence " + "RequestedProcedureCodeSequence" + " element #" + index.ToString() + " does not exist";
					throw new System.ArgumentOutOfRangeException("index", index, str);
				}
				return (Item)m_Items[index];
			}
			set {
				// The setter only replaces an existing slot; to grow the collection use Append.
				if ((index < 0) || (index >= m_Items.Count)) {
					string str = "Sequence " + "RequestedProcedureCodeSequence" + " element #" + index.ToString() + " does not exist";
					throw new System.ArgumentOutOfRangeException("index", index, str);
				}
				m_Items[index] = value;
			}
		}
		/// <summary>
		/// Getter/Setter for this.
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
		/// Create a new item, add it to the end of the collection
		/// </summary>
		public Item Append() {
			Item newItem = new Item();
			// The new item is returned so callers can fill it in place after it is already in the
			// collection.
			return Append(newItem);
		}
		/// <summary>
		/// Add the given item to the end of the collection
		/// </summary>
		public Item Append(Item value) {
			// The same Item instance is stored, not copied, so later changes by the caller show up
			// in the collection. Null is accepted and would fail later on Write or Validate.
			m_Items.Add(value);
			return value;
		}
		/// <summary>
		/// Property returning the number of values.
		/// 
		/// <para>Each value is a Item item</para>
		/// </summary>
		public int Count {
			get {
				return m_Items.Count;
			}
		}
		/// <summary>
		/// Dump the collection to a string.
		/// </summary>
		/// <param name="margin">Margin that precedes each line, used for indentation</param>
		/// <returns>Dump string</returns>
		public string Dump(string margin) {
			try {
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "RequestedProcedureCodeSequence" + "\r\n");
				int nItem = 0;
				foreach (Item item in m_Items) {
					sb.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					++nItem;
					// Each item's own Dump supplies the text after the indented prefix, so the
					// output is only as complete as Item.Dump.
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (System.Exception exc) {
				// Any exception is logged when the ERROR level is on, then a fixed marker string
				// is returned instead of propagating.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, exc);
			}
			return "*** Dump Error ***";
		}
		/// <summary>
		/// Validate this item (go over the value in each datum to ensure that
		/// 1) It has the correct number of elements
		/// 2) Each element is of the right type
		/// </summary>
		public
		void Validate() {
			int nItems = m_Items.Count;
			for (int n = 0; n < nItems; n++) {
				this[n].Validate();
			}
		}
		/// <summary>
		/// Read this sequence from the specified message
		/// </summary>
		public
		void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq) {
			// Items are appended after any already present, so reading into a non-empty collection
			// keeps the old items first.
			foreach (LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq) {
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}
		}
		/// <summary>
		/// Write each item of this collection to the specified sequence
		/// </summary>
		/// <param name="outputSq">sequence to write to</param>
		public
		void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq) {
			foreach (Item item in m_Items) {
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Write this collection to the specified message
		/// </summary>
		public
		void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg) {
			// The sequence is created with tag (0032,1064); an empty collection still adds an
			// empty sequence to outputMsg.
			LorbeRio.Common.Lib.DataElement.SQ sq = new LorbeRio.Common.Lib.DataElement.SQ(0x00321064);
			Write(sq);
			// Replace overwrites any sequence with the same tag already in outputMsg.
			outputMsg.Add(sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Copy the object to the location specified by to
		/// </summary>
		/// <param name="to">location to copy to</param>
		/// <returns>pointer to object copied</returns>
		public
		Collection CopyTo(Collection to) {
			foreach (Item originalItem in m_Items) {
				// Get new collection item
				to.m_Items.Add(originalItem.Copy());
			}
			return to;
		}
		/// <summary>
		/// Create a copy of this collection.
		/// </summary>
		public
		Collection Copy() {
			return CopyTo(new Collection());
		}
		/// <summary>
		/// Remove all the items in the collection.
		/// </summary>
		public
		void Clear() {
			m_Items.Clear();
		}
		/// <summary>
		/// Normal enumerator function.  Use by:
		///
		///<example>
		///	Collection collection = new Collection();
		///	DoSomethingWithItem(collection.Append());
		///	collection.Append();
		///	collection.Append();
		///
		///	foreach(Item item in collection)
		///	{
		///		DoSomethingWithThisItem(item);
		///	}
		///</example>
		///<para>NOTE: if you want to delete items from a Collection, make
		///a copy, then call copy.GetEnumerator(), and delete from the original
		///Collection. There are BAD things that happen if you delete during
		///iteration over the Collection elements.</para>
		/// </summary>
		public Enumerator GetEnumerator() {
			// Provides the GetEnumerator pattern that foreach needs without implementing
			// IEnumerable.
			return new Enumerator(this);
		}
		/// <summary>
		/// Enumerator class for type safe operations on the collection.
		/// </summary>
		public class Enumerator {
			private int nIndex;
			private Collection m_Collection;

			/// <summary>
			/// Constructor for the Enumerator Class.
			/// </summary>
			public
			Enumerator(Collection collection) {
				m_Collection = collection;
				// Starting at -1 lets the first MoveNext land on index 0, as foreach expects.
				nIndex = -1;
			}

			/// <summary>
			/// increase the index and returns whether the enumeration is over
			/// </summary>
			public
			bool MoveNext() {
				nIndex++;
				// Count is read on each step, so removing items during iteration shifts indexes
				// and can skip items.
				return (nIndex < m_Collection.Count);
			}

			/// <summary>
			///returns the current item of the enumeration
			/// </summary>
			public
			Item Current {
				// Reading Current before MoveNext, or after it returns false, goes through the
				// checked indexer and throws ArgumentOutOfRangeException.
				get {return (m_Collection[nIndex]);}
			}
		} // end class Enumerator
    } // end class Collection
}
