/*
 * Holds the ordered list of items for one code sequence and moves them between the in-memory form
 * and the data-element layer. Read turns each parsed sequence item into a new Item and appends it.
 * Write(SQ) asks every Item to add itself to a given SQ. Write(Sequence) wraps that in a fresh SQ
 * tagged 0x0040100A and stores it in a message. Copy, Dump and Validate walk the same list in
 * order, and Enumerator supports foreach through the bounds-checked indexer.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ReasonForRequestedProcedureCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Both get and set reject indexes outside 0..Count-1 with ArgumentOutOfRangeException, so
		/// set can only replace an existing slot; use Append to grow the list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist", index.ToString());

					throw new ArgumentOutOfRangeException("index", index, msg);
				}

				return (Item)m_Items[index];
			}

			set
			{
				if (index < 0 || index >= m_Items.Count)
				{
					string msg = string.Format("Sequence ReasonForRequestedProcedureCodeSequence element #{0} does not exist", index.ToString());

					throw new ArgumentOutOfRangeException("index", index, msg);
				}

				m_Items[index] = value;
			}
		}


		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get
			{
				return m_Mandatory; ;
			}

			set
			{
				m_Mandatory = value;
			}
		}


		/// <summary>
		/// Builds an empty Item, whose elements all start Optional with no values, appends it and
		/// returns it so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();

			return Append(item);
		}

		public Item Append(Item value)
		{
			m_Items.Add(value);

			return value;
		}        // The size of the collection of Item data elements

		public int Count
		{
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Example with margin "" and two items: a header line, then "  Item 0" and "  Item 1",
		/// each followed by that item's own dump at a four-space margin. Any exception yields a
		/// marker string instead of being thrown.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

				sb.Append(margin + "ReasonForRequestedProcedureCodeSequence" + "\r\n");

				int i = 0;

				foreach (Item item in m_Items)
				{
					sb.Append(margin + "  " + "Item " + i.ToString() + "\r\n");

					i++;

					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				return sb.ToString();
			}
			catch (Exception e)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Trace))
				{
					Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}

				return "*** Dump Error ***";
			}
		}

		/// <summary>
		/// Goes through the indexer in list order, so the first item that throws stops validation
		/// of the rest.
		/// </summary>
		public void Validate()
		{
			int size = m_Items.Count;

			for (int i = 0; i < size; ++i)
			{
				this[i].Validate();
			}
		}



		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;

		/// <summary>
		/// Appends without clearing first, so reading into a non-empty collection keeps the old
		/// items ahead of the new ones.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach (Sequence sequence in inputSq)
			{
				Item item = new Item();

				item.Read(sequence);

				m_Items.Add(item);
			}
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// An empty collection still produces an SQ with no items, and it is added with the Replace
		/// duplicate flag.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ((DicomTag)0x0040100Au);

			Write(sq);

			outputMsg.Add(sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Only the items are copied, each through Item.Copy; they are added after whatever `to`
		/// already holds, and `to`'s Mandatory setting is left as it was.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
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

		/// <summary>
		/// Starts at -1, so MoveNext must be called before Current; reading Current before the
		/// first MoveNext or after the end hits the indexer's range check.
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

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}


	}
}
