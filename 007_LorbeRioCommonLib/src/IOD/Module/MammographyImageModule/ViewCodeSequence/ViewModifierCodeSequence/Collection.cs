/*
 * Holds an ordered list of Item objects for the sequence stored under tag (0054,0222), and moves
 * them between that SQ element and Item objects. Read turns each nested Sequence of an SQ into a
 * new Item. Write emits each Item back in list order, and its Sequence overload wraps the items in
 * a fresh SQ so they can sit inside an outer message. Copy, Dump, Validate and the nested
 * enumerator all walk the same m_Items list.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.ViewCodeSequence.ViewModifierCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Untyped ArrayList that is filled only with Item values through Append, Read, CopyTo and
		/// the indexer setter; the casts in the indexer, Dump and Write rely on that.
		/// </summary>
		ArrayList m_Items = new ArrayList();
		Mandatories m_Mandatory = Mandatories.Unspecified;

		//
		// Collection this[int index]
		//
		public Item this[int index]
		{
			get
			{
				// Bounds are checked here so callers get ArgumentOutOfRangeException carrying the
				// element number; for example with Count 3, index 3 or -1 throws.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence ViewModifierCodeSequence element #{0} does not exist",
						index.ToString() );
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				return (Item) m_Items[index];
			}
			set
			{
				// The setter can only replace an existing slot: index == Count throws, so growing
				// the list needs Append.
				if ((index < 0) || (index >= m_Items.Count))
				{
					string msg = string.Format("Sequence ViewModifierCodeSequence element #{0} does not exist",
						index.ToString() );
					throw new ArgumentOutOfRangeException("index", index, msg);
				}
				m_Items[index] = value;
			}
		}

		public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}


		//
		// Append() method with no parameters
		//
		public Item Append()
		{
			// The new item's ten elements all start Optional and empty; it is appended and
			// returned so the caller can fill it in place.
			Item item = new Item();
			return Append(item);
		}

		//
		// Append() method with parameters
		//
		public Item Append(Item value)
		{
			// Stores the caller's reference without copying, so later changes through that
			// reference show in the collection.
			m_Items.Add(value);
			return value;
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		//
		// Dump
		//
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

				// For two items the text is the header, then "  Item 0" and that item's dump, then
				// "  Item 1" and its dump, each item dump given margin plus four spaces.
				sb.Append(margin + "ViewModifierCodeSequence\r\n");
				int index = 0;
				foreach(object item in m_Items)
				{
					sb.Append(margin + "  Item " + index.ToString() + "\r\n");
					index++;
					sb.Append(margin + "  " + ((Item)item).Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception ex)
			{
				// Any exception while building the text is logged only when the Error level is on,
				// and the caller gets a fixed marker string instead.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		//
		// Validate
		//
		public void Validate()
		{
			int size = m_Items.Count;
			// Goes through the bounds-checked indexer in list order; an exception from one item
			// stops the loop and leaves later items unchecked.
			for(int indx = 0; indx < size; indx++)
			{
				this[indx].Validate();
			}
		}

		//
		// Read
		//
		public void Read(SQ inputSq)
		{
			// Existing items are kept and new ones are appended after them, so reading the same SQ
			// twice into one collection doubles its entries.
			foreach (Sequence sqPart in inputSq)
			{
				Item item = new Item();
				item.Read(sqPart);			
				m_Items.Add(item);
			}
		}

		//
		// Write  (to sq input parameter)
		//
		public void Write(SQ outputSq)
		{
			// Each item adds its own nested item to outputSq, so the output order matches the list
			// order.
			for(int indx = 0; indx < m_Items.Count; indx++)
			{
				((Item) m_Items[indx]).Write(outputSq);
			}
		}

		//
		// Write (to Sequence input parameter), used when constructing sequences
		//  within sequences
		//
		public void Write(Sequence outputMsg)
		{
			// A fresh SQ is built on every call and then added to outputMsg with DupFlag.Replace.
			SQ outputSq = new SQ(new DicomTag(0x0054, 0x0222));
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
			// Copies are appended after whatever `to` already holds; `to` is not cleared first.
			foreach(Item item in m_Items)
			{
				((Collection)to).m_Items.Add(((Item)item).Copy());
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

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		//
		// Enumerator used internally by C#
		//
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				nIndex = -1;		// Setting this to -1 causes the increment to 0 in next MoveNext
			}

			//
			// Enumerator interface
			//
			public bool MoveNext()
			{
				// Count is read on every call, so items appended during the walk are visited; with
				// Count 2 the calls return true, true, then false.
				nIndex++;
				return (nIndex < m_Collection.Count);
			}

			public Item Current
			{
				// Reads through the bounds-checked indexer, so reading Current before the first
				// MoveNext (index -1) or after MoveNext has returned false throws.
				get { return m_Collection[nIndex]; }
			}
		}
	}
}
