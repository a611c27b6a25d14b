using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ParticipantSequence.PersonIdentificationCodeSequence
{
	/// <summary>
	/// Collection of items.
	/// </summary>
	public class Collection
	{
		public Item this[int index]
		{
			get
			{
				// Negative indexes and indexes at or past Count throw ArgumentOutOfRangeException;
				// the setter only replaces existing items and never grows the list.
				if (index < 0 || index >= m_Items.Count) {
					string errStr = string.Format("Sequence PersonIdentificationCodeSequence"
											+ " element #{0} does not exist"
											, index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errStr);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if (index < 0 || index >= m_Items.Count) {
					string errStr = string.Format("Sequence PersonIdentificationCodeSequence"
											+ " element #{0} does not exist"
											, index.ToString());
					throw new ArgumentOutOfRangeException("index", index, errStr);
				}
				m_Items[index] = value;
			}
		}
	
		System.Collections.ArrayList	m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// The sequence's Mandatory flag starts Unspecified and is only stored here; neither Write
		/// overload reads it.
		/// </summary>
		Mandatories	                    m_Mandatory = Mandatories.Unspecified;
		
		
		/// <summary>
		/// Get and Set Mandatory flag for this sequence.
		/// </summary>
		public Mandatories Mandatory
		{
			get
			{
				return m_Mandatory;
			}
			set
			{
				m_Mandatory = value;
			}
		}
		
		/// <summary>
		/// Append a new value to this collection.
		/// </summary>
		/// <returns>
		/// Item value appended.
		/// </returns>
		public Item Append()
		{
			Item value = new Item();
			return Append(value);
		}
		
		/// <summary>
		/// Add an item to this sequence.
		/// </summary>
		/// <param name="value">
		/// PersonIdentificationCodeSequence.Item
		/// </param>
		/// <returns>
		/// Item added.
		/// </returns>
		public Item Append(Item value)
		{
			// The item is stored by reference, so later changes to value show up in this
			// collection, and the same item can be appended more than once.
			m_Items.Add(value);
			return value;
		}
		
		/// <summary>
		/// Count of values.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		/// <summary>
		/// Dump out the contents.
		/// </summary>
		/// <param name="margin">
		/// String used to space lines from margin.
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string Dump(string margin)
		{
			// Any exception while dumping is swallowed and replaced by a marker string, and it is
			// logged only at Debug level.
			try {
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "PersonIdentificationCodeSequence\r\n");
				int count = 0;
				foreach (Item _i in m_Items) {
					sb.Append(margin + "  Item " + count + "\r\n");
					++count;
					sb.Append(margin + "  " + _i.Dump(margin + "    "));
				}
				return sb.ToString();
			} catch (Exception ex) {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace)) {
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}
		
		/// <summary>
		/// Validate this collection.
		/// </summary>
		public void Validate()
		{
			int size = m_Items.Count;
			for (int i = 0; i < size; ++i) {
				this[i].Validate();
			}
		}
		
		/// <summary>
		/// Read sequence of items.
		/// </summary>
		/// <param name="inputSq">
		/// SQ sequence
		/// </param>
		public void Read(SQ inputSq)
		{
			// Each Sequence in inputSq becomes one new Item appended after any existing items, so
			// reading twice without Clear doubles the contents.
			foreach (Sequence _sq in inputSq) {
				Item _i = new Item();
				_i.Read(_sq);
				m_Items.Add(_i);
			}
		}
		
		/// <summary>
		/// Write this collection of items to outputSq.
		/// </summary>
		/// <param name="outputSq">
		/// SQ - Sequence object to add items to.
		/// </param>
		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items) {
				item.Write(outputSq);
			}
		}
		
		/// <summary>
		/// Write this collection of items to outputMsg.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			// A new SQ is built on each call and replaces any sequence with the same tag already
			// in outputMsg, even when the collection is empty.
			SQ sq = new SQ(new DicomTag(0x00401101));
			this.Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		
		/// <summary>
		/// Copy each item in this collection to another collection.
		/// </summary>
		/// <param name="to">Target collection to copy to.</param>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items) {
				// Items are deep copied through Item.Copy and appended after whatever the target
				// already holds.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
		
		/// <summary>
		/// Create a new Collection from this Collection.
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clear the contents.
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}
		
		/// <summary>
		/// Returns an enumerator.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		
		/// <summary>
		/// Iterator.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="collection">
			/// Collection
			/// </param>
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The enumerator starts before the first item, so MoveNext must be called before
				// Current; Current then uses the range-checked indexer.
				nIndex = -1;
			}

			/// <summary>
			/// MoveNext
			/// </summary>
			/// <returns>
			/// bool  False - no more items.
			/// </returns>
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			
			/// <summary>
			/// Current item.
			/// </summary>
			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}
	}
}
