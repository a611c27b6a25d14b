/*
 * Keeps an ordered list of Item objects and moves them to and from an SQ data element. Read
 * appends one Item per input sequence entry, and Write(SQ) emits one SQ item per Item, in list
 * order. Write(Sequence) wraps that output in a new SQ and adds it to a message. Copy, Dump and
 * Validate walk the same list and hand the per-item work to Item.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence
{
	public class Collection
	{
		/// <summary>
		/// This is an untyped list, but every entry is added as an Item, and the indexer's cast
		/// depends on that.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();       

		public Item this[int index]
		{
			get
			{
				// The valid range is 0 to Count-1, so an empty collection rejects every index, 0
				// included.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = string.Format("Sequence AnatomicRegionModifierSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				return (Item)m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = string.Format("Sequence AnatomicRegionModifierSequence element #{0} does not exist", index.ToString());                    
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}                
				m_Items[index] = value;
			}
		}

		private Mandatories m_Mandatory = Mandatories.Unspecified;

		public Mandatories Mandatory
		{
			set { m_Mandatory = value; }
			get { return m_Mandatory; }
		}
		
		public Item Append()
		{
			Item newItem = new Item();
		
			return Append(newItem);
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);
		
			return value;
		}

		public int Count
		{
			get {return m_Items.Count; }
		}

		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 so the first MoveNext lands on index 0. Reading Current before that
			/// call, or after MoveNext has returned false, goes through the indexer and throws
			/// ArgumentOutOfRangeException.
			/// </summary>
			private int nIndex;
			private Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;
			}

			public bool MoveNext()
			{
				nIndex++;

				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get 
				{
					return m_Collection[nIndex];
				}
			}
		}
		
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder dumpBuf = new System.Text.StringBuilder();
				dumpBuf.Append(margin + "AnatomicRegionModifierSequence\r\n");
				int nIndex = 0;
				// The item counter rises before the item's own dump, so the first item is labelled
				// "Item 0" and its text is indented four spaces past the margin.
				foreach (Item item in m_Items)
				{
					dumpBuf.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					++nIndex;
					dumpBuf.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return dumpBuf.ToString();
			}
			catch (System.Exception exp){
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exp);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int nItems = m_Items.Count;
			for (int i = 0; i < nItems; i++) 
			{ 
				this[i].Validate(); 
			}
		}
		
		/// <summary>
		/// Appends to any items already held rather than replacing them, so call Clear first to
		/// reload from a fresh SQ.
		/// </summary>
		public void Read(SQ inputSq)
		{
			Item newitem;		

			foreach (Sequence inputMsg in inputSq)
			{
				newitem = new Item();
				newitem.Read(inputMsg);
				m_Items.Add(newitem);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			// Builds an empty SQ with a fixed tag, fills it through Write(SQ), then adds it to the
			// message with DupFlag.Replace.
			SQ outputSq = new SQ(0x00082220);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}
        
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Each item is copied through Item.Copy, so the target gets its own Item
				// instances. Items already in the target are kept, and this collection's Mandatory
				// setting is not copied.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Collection.Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
	}
}
