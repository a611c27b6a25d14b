using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.RequestedProcedureCodeSequence
{
	/// <summary>
	/// RequestedProcedureCodeSequence Collection class
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// The list is untyped, so the indexer and the enumerator cast to Item. Anything added
		/// through other means must therefore be an Item.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// This setting is stored only; none of the methods shown here reads it when writing.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		
		/// <summary>
		/// Collection Constructor
		/// </summary>
		public Collection()
		{
		}
		
		public Item this[int index]
		{
			get
			{
				// Negative and too-large indexes both raise ArgumentOutOfRangeException, with the
				// index included in the message.
				if ((index < 0) || (index >= m_Items.Count)) 
				{
					// Index is out of the collection bounds
					string message = string.Format("Sequence RequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				return (Item) m_Items[index];
			}
			set
			{
				if ((index < 0) || (index >= m_Items.Count)) 
				{
					// Index is out of the collection bounds
					string message = string.Format("Sequence RequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, message);
				}
				// The setter only replaces an existing slot. To grow the collection, use Append.
				m_Items[index] = value;
			}
		}
		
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
		
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		
		/// <summary>
		/// The same instance is stored, not a copy, so later changes made by the caller show up in
		/// the collection. A null value is also stored as given.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}

		/// <summary>
		/// Count of Item in the collection
		/// </summary>
		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}
		

		/// <summary>
		/// Dump the collection contents into a string
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "RequestedProcedureCodeSequence" + "\r\n");
				int i = 0;
				foreach (Item item in m_Items)
				{
					sb.Append(margin  + "  Item " + i.ToString() + "\r\n");
					i++;
					// Each item is placed under a numbered header, with a deeper margin passed
					// down for nesting.
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch (Exception e)
			{
				// A dump failure is logged and reported in the returned text instead of being
				// thrown to the caller.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error)) 
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
		

		/// <summary>
		/// Validate the items
		/// </summary>
		public void Validate()
		{
			int nc = m_Items.Count;
			for (int i = 0; i < nc; i++)
			{
				this[i].Validate();
			}
		}

		/// <summary>
		/// Read from an input sequence
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			Item item;
			foreach (Sequence sequence in inputSq)
			{
				item = new Item();
				item.Read(sequence);
				// Items are appended, so reading into a non-empty collection keeps the existing
				// items ahead of the new ones.
				m_Items.Add(item);
			}
		}

		/// <summary>
		/// Write the collection to an SQ output bsequence
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach (Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}

		/// <summary>
		/// Write the collection to an output message
		/// </summary>
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// This will write an SQ item to the message
			LorbeRio.Common.Lib.DataElement.SQ o = new LorbeRio.Common.Lib.DataElement.SQ((LorbeRio.Common.Lib.DataElement.DicomTag)0x00321064u);
			// The collection writes into a new SQ, which then replaces any sequence with the same
			// tag in the message. An empty collection still writes an empty sequence.
			Write(o);
			outputMsg.Add(o, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		

		/// <summary>
		/// Copy the collection contents
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach (Item item in m_Items)
			{
				// Items are deep-copied through Item.Copy, but they are added to whatever the
				// target already contains.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}
	
		/// <summary>
		/// Copy current item
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}
		
		/// <summary>
		/// Delete all items of this collection
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// This supports foreach through its pattern without implementing IEnumerable.
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}
		
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			
			public Enumerator(Collection collection)
			{
				m_Collection = collection;
				// The enumerator starts before the first item, so the first MoveNext moves to
				// index 0.
				nIndex = -1;
			}
			
			public bool MoveNext()
			{
				nIndex++;
				// The count is re-read on each step, so items appended during enumeration are also
				// visited.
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

	}
}
