/*
 * Stores the items of a ModifiedAttributesSequence nested inside an OriginalAttributesSequence
 * item, in an ArrayList. Read appends one Item per Sequence of an incoming SQ. Write(Sequence)
 * wraps all items in a new SQ tagged ModifiedAttributesSequence and adds it to the message with
 * the Replace flag. The owning item sends the collection only when Mandatory is not DontSend and
 * it is either ReqEmpty or non-empty, so with the default Unspecified an empty collection is not
 * written.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.OriginalAttributesSequence.ModifiedAttributesSequence
{
	public class Collection
	{
		/// <summary>
		/// Holds Item instances as object; the indexer casts them back.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		public Item this[int index]
		{
			get
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = String.Format("Sequence ModifiedAttributesSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				return ((Item)m_Items[index]);
			}
			// Replaces an existing entry only; an index of Count or more throws, so adding goes
			// through Append.
			set
			{
				if ((index < 0) || (index >= m_Items.Count))
				{
					string message = String.Format("Sequence ModifiedAttributesSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, message);
				}
				m_Items[index] = value;
			}
		}


		Mandatories m_Mandatory = Mandatories.Unspecified;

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
		/// Creates, appends and returns a blank Item so it can be filled in place.
		/// </summary>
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
			get { return m_Items.Count; }
		}

		/// <summary>
		/// Produces a heading, then an "Item n" line per entry numbered from 0 with the item's dump
		/// below it. Item.Dump returns "Unimplemented", so that word is what appears. Failures are
		/// logged only at Trace level and return the marker string.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder collectionDump = new StringBuilder();
				collectionDump.Append(margin + "ModifiedAttributesSequence\r\n");

				int nItem = 0;
				foreach (Item x in m_Items)
				{
					collectionDump.Append(margin + "  Item " + nItem.ToString() + "\r\n");
					nItem++;
					collectionDump.Append(margin + "  " + x.Dump(margin + "    "));
				}

				return collectionDump.ToString();
			}
			catch(Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

		public void Validate()
		{
			int length = m_Items.Count;
			for (int nx = 0; nx < length; nx++)
			{
				this[nx].Validate();
			}
		}

		/// <summary>
		/// Adds after any existing items; the list is not cleared first.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach (Sequence inputMsg in inputSq)
			{
				Item dataItem = new Item();
				dataItem.Read(inputMsg);
				m_Items.Add(dataItem);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach (Item x in m_Items)
			{
				x.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(DicomTag.ModifiedAttributesSequence);
			Write(outputSq);
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Appends copies to the target without emptying it. Mandatory stays whatever the target
		/// had.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item x in m_Items)
			{
				to.m_Items.Add(x.Copy());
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
		/// Begins at -1 so the first MoveNext reaches 0. Current reads through the bounds-checked
		/// indexer and throws outside 0..Count-1.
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
					return (m_Collection[nIndex]);
				}
			}
		}

		public Collection.Enumerator GetEnumerator()
		{
			return new Collection.Enumerator(this);
		}
	}

}
