/*=========================================================================

  File:   IOD\Module\GeneralSeriesModule\PerformingPhysicianIdentificationSequence\Collection.cs
  Purpose:	Collection of database items for PerformingPhysicianIdentificationSequence.

=========================================================================*/

using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformingPhysicianIdentificationSequence {
	/// <summary>
	/// This is an ordered list of Item. Index 0 is what the Item-level GetFirst/GetAppend helpers
	/// work with, and writing keeps list order.
	/// </summary>
	public class Collection {

	#region Posted documentation
	/// <summary>Default ctor.</summary>
	#endregion
		public Collection() {}

	#region Posted documentation
	/// <summary>You can access items in this collection by indexing directly into the collection itself. 
	///  This indexer allows access to the Sequence element #index. If index does not exist,
	///  an ArgumentOutOfRangeException is thrown.</summary>
	#endregion
		public Item this [int index] {
			get {
				// Both the getter and the setter reject any index outside 0..Count-1. This
				// includes the empty case, where every index is rejected.
				if (index < 0 || index >= m_Items.Count) {
					string msg = string.Format("Sequence PerformingPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return ((Item)m_Items[index]);
			}
			set {
				if (index < 0 || index >= m_Items.Count) {
					string msg = string.Format("Sequence PerformingPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

		ArrayList m_Items = new ArrayList();

		/// <summary>
		/// Unspecified counts as neither DontSend nor ReqEmpty. Under that setting the owning item
		/// writes this sequence only when Count &gt; 0.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;
		#region Posted documentation
		/// <summary>Mandatory is really a reflection of whether its outer sequence is mandatory.</summary>
		#endregion
		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
	#region Posted documentation
	/// <summary>Add a new item at the end of the collection.</summary>
	#endregion
		public Item Append() {
			Item item = new Item();
			return Append(item);
		}
	#region Posted documentation
	/// <summary>Append the supplied sequence.</summary>
	#endregion
		public Item Append(Item value) {
			m_Items.Add(value);
			return value;
		}
	#region Posted documentation
	/// <summary>Number of items in the collection.</summary>
	#endregion
		public int Count { 
			get { return m_Items.Count; } 
			}
		#region Posted documentation
		/// <summary>
		///  Dump all items to a string builder.  Normally only used for debugging.
		/// </summary>
		#endregion
			public string Dump(string margin) {
			// Dump never throws. A failure is logged and replaced by a marker string.
			try {
				StringBuilder b = new StringBuilder();
				b.Append(margin + "PerformingPhysicianIdentificationSequence\r\n");
				int nIndex = 0;
				foreach (Item item in m_Items) {
					b.Append(margin + "  Item " + nIndex + "\r\n");
					nIndex++;
					b.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return b.ToString();
			} catch (Exception error) {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
					LogMsg.Error(LogInfo.Subsystem, error);
				}
				return "*** Dump Error ***";
			}
		}
	#region Posted documentation
	/// <summary>
	///  Validate all items in the collection.
	///	 <exception cref="ApplicationException">Thrown when validation fails.</exception>
	/// </summary>
	#endregion
		public void Validate() {
			int n = m_Items.Count;
			for (int index = 0; index < n; index++) {
				// Going through the indexer means a bad index would surface as
				// ArgumentOutOfRangeException.
				Item item = this[index];
				item.Validate();
			}
		}

	#region Posted documentation
	/// <summary>Read items from the input SQ.</summary>
	#endregion
		public void Read(SQ inputSq) {
			Item item;
			// Items are added after any already present. The collection is not cleared first.
			foreach (Sequence iSeq in inputSq) {
				item = new Item();
				item.Read(iSeq);
				m_Items.Add(item);
			}
		}

		/// <summary>
		///  Write the full sequence to the given message.
		/// </summary>
		/// <remarks>
		///  This is designed to be called by the data model classes when they are ready to write
		///  everything.  If you only want a part of the collection, use the indexer and write each
		///  sequence yourself.
		/// </remarks>
		public void Write(SQ outputSq) {
			foreach (Item item in m_Items) {
				item.Write(outputSq);
			}
		}

		/// <summary>
		///  Write the full sequence to the given message.
		/// </summary>
		/// <remarks>
		///  This is designed to be called by the data model classes when they are ready to write
		///  everything.  If you only want a part of the collection, use the indexer and write each
		///  sequence yourself.
		/// </remarks>
		public void Write(Sequence outputMsg) {
			// An empty collection still produces an empty SQ here. That is what ReqEmpty relies
			// on. Replace overwrites an existing element with the same tag.
			SQ SQ = new SQ(Tags.PerformingPhysicianIdentificationSequence);
			Write(SQ);
			outputMsg.Add(SQ, Sequence.DupFlag.Replace);
		}
	#region Posted documentation
	/// <summary>Copy the contents of this object to the given target.</summary>
	#endregion
		public Collection CopyTo(Collection to) {
			foreach (Item item in m_Items) {
				// Each item is deep-copied and added after the target's existing items.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
	#region Posted documentation
	/// <summary>Create a copy of this object.</summary>
	#endregion
		public Collection Copy() {
			return CopyTo(new Collection());
		}

		public void Clear() {
			m_Items.Clear();
		}

		public Enumerator GetEnumerator() {
			return new Enumerator(this);
		}

		public class Enumerator {
			public Enumerator(Collection collection) {
				m_Collection = collection;
				// Starting at -1 makes the first MoveNext land on index 0. Reading Current before
				// that call, or after MoveNext returns false, throws from the indexer.
				nIndex = -1;
			}
			public bool MoveNext() {
				nIndex++;
				return nIndex < m_Collection.Count;
			}
			public Item Current {
				get { return m_Collection[nIndex]; }
			}
			int nIndex;
			Collection m_Collection;
		}
	}
}
