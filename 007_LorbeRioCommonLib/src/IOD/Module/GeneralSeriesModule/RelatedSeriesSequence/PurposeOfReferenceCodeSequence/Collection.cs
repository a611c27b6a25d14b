/*
 * Holds an ordered list of Item objects for one sequence element and moves them between that list
 * and the library's SQ and Sequence types. Read turns each dataset of an incoming SQ into a new
 * Item and appends it. Write reverses this; its Sequence overload wraps the items in a new SQ
 * tagged PurposeOfReferenceCodeSequence and then adds that SQ to the message. Validate, Dump and
 * Copy walk the items in list order and call the per-item method of the same name.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RelatedSeriesSequence.PurposeOfReferenceCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Untyped backing list. Only Append, Read and CopyTo add to it, and the indexer casts each
		/// entry back to Item.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Both accessors accept only 0 to Count-1. With two items, index 2 throws
		/// ArgumentOutOfRangeException, so the setter can replace an item but can never grow the
		/// list.
		/// </summary>
		public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string errorMsg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errorMsg);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string errorMsg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index, errorMsg);
                }
                m_Items[index] = value;
            }
        }

		private Mandatories m_Mandatory = Mandatories.Unspecified;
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
		/// Creates an empty Item, adds it at the end and returns it, so the caller can fill it in
		/// place.
		/// </summary>
		public Item Append()
        {
            Item item = new Item();
            return Append(item);
        }

		/// <summary>
		/// There is no null or duplicate check, so the same instance can be added twice and is then
		/// written twice.
		/// </summary>
		public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

		public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

		/// <summary>
		/// Each item gets an "Item n" header, with n counting from 0, and its own dump is indented
		/// four spaces past the margin. Any exception is logged at error level when that level is
		/// enabled, and a marker string is returned in place of the dump.
		/// </summary>
		public string Dump(string margin)
        {
            try
            {
                StringBuilder sbOut = new StringBuilder();
                sbOut.Append(margin + "PurposeOfReferenceCodeSequence\r\n");
                int index = 0;
                foreach (Item item in m_Items)
                {
                    sbOut.Append(margin + "  " + "Item " + index.ToString() + "\r\n");
                    index++;
                    sbOut.Append(margin + "  " + item.Dump(margin + "    "));
                }
                return sbOut.ToString();
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }
        }

		public void  Validate()
        {
            // Count is read once before the loop, and items are validated in list order.
            for (int index = m_Items.Count, i = 0; i < index; i++)
            {
                this[i].Validate();
            }
            return ;
		}

		/// <summary>
		/// Appends to the current items without clearing them, so reading two sequences into one
		/// collection keeps both sets.
		/// </summary>
		public void  Read(SQ inputSq)
        {
            foreach (Sequence dataSet in inputSq)
            {
                Item item = new Item();
                item.Read(dataSet);
                m_Items.Add(item);
            }
            return ;
		}

		public void  Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
            return ;
		}

		/// <summary>
		/// Builds a new SQ, fills it with one dataset per item, and adds it to the message with the
		/// Replace duplicate flag.
		/// </summary>
		public void  Write(Sequence outputMsg)
        {
            SQ outputSq = new SQ(DicomTag.PurposeOfReferenceCodeSequence);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
            return ;
		}

		/// <summary>
		/// Adds a copy of each item to the end of the target's list and leaves any items already
		/// there. Copy calls this on a new, empty collection.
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

		public void  Clear()
        {
            m_Items.Clear();
            return ;
		}

		/// <summary>
		/// Lets foreach run over the collection through the MoveNext/Current pattern and yield
		/// typed Item values.
		/// </summary>
		public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
		}
		#region IEnumerator - GetEnumerator
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// Starts before the first item, so the first MoveNext moves to index 0. Current
				// goes through the indexer, so it throws if read before MoveNext or after MoveNext
				// has returned false.
				nIndex = -1;
			}
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < m_Collection.Count);
			}
			public Item Current
			{
				get { return m_Collection[nIndex]; }
			}
		}
		#endregion
	}
}
