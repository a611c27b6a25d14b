/*
 * Keeps an ordered list of Item objects that make up one DICOM sequence, and moves them between
 * the library's SQ and Sequence types. Read(SQ) builds one Item per incoming sequence item.
 * Write(Sequence) wraps all items in a new SQ under a fixed tag and adds it to a message. Copy,
 * Validate and Dump each walk the same list in order and delegate the per-item work to Item.
 */
using System;
using System.Text;

using LorbeRio.Config.Lib;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.DocumentRelationship.NumericValueQualifierCodeSequence
{
	/// <summary>
	/// Collection of NumericValueQualifierCodeSequence items.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// An untyped list, but only Item instances enter it (through Append, Read, CopyTo and the
		/// indexer setter), so the casts back to Item hold.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		
		/// <summary>
		/// Valid indexes run from 0 to Count - 1; with three items, index 3 or -1 throws
		/// ArgumentOutOfRangeException carrying the bad index.
		/// </summary>
		public Item this[int index] 
		{ 
			get
			{ 
				if(index < 0 || index >= m_Items.Count) 
				{
					string msg = string.Format("Sequence NumericValueQualifierCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (Object)index, msg);
				}
				return (Item) m_Items[index]; 
			}
			set
			{
				if(index < 0 || index >= m_Items.Count) 
				{
					string msg = string.Format("Sequence NumericValueQualifierCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", (Object)index, msg);
				}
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
		
		/// <summary>
		/// Creates an empty Item, whose ten elements all start as Optional with no values, and
		/// returns it so the caller can fill it in place.
		/// </summary>
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
		}
		
		/// <summary>
		/// Stores the given reference itself, so later changes made through the caller's reference
		/// show up in the collection.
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
		/// Produces a header line, then for each item an "Item n" line numbered from 0, followed by
		/// that item's text indented two further spaces; any exception is logged and replaced by a
		/// fixed marker string.
		/// </summary>
		public string Dump(string margin)
		{
			string	result;
			
			try
			{
				StringBuilder m_Buffer = new StringBuilder();
				m_Buffer.Append(margin + "NumericValueQualifierCodeSequence\r\n");
				int	cnt = 0;
				foreach(Item item in m_Items)
				{
					m_Buffer.Append(margin + "  Item " + cnt.ToString() + "\r\n");
					cnt ++;
					m_Buffer.Append(margin + "  " + item.Dump(margin + "    "));
				}
				result = m_Buffer.ToString();
			}
			catch (Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error( LogInfo.Subsystem, ex );
				result = "*** Dump Error ***";
			}
			
			return result;
		}
		
		/// <summary>
		/// Items are checked in list order, so an exception from one item stops the checks of the
		/// later ones.
		/// </summary>
		public void Validate()
		{
			int 	cnt = m_Items.Count;
			for(int i=0;i<cnt;i++)
				this[i].Validate();
		}
		
		/// <summary>
		/// Appends to the existing items without clearing them first, so reading the same SQ twice
		/// leaves each item in the list twice.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach(Sequence sqMsg in inputSq)
			{
				Item item = new Item();
				item.Read(sqMsg);
				m_Items.Add(item);
			}
		}
		
		/// <summary>
		/// Each Item adds its own new item to outputSq, so the written sequence keeps the
		/// collection's order.
		/// </summary>
		public void Write(SQ outputSq)
		{
			foreach(Item i in m_Items)
			{
				i.Write(outputSq);
			}
		}
		
		
		/// <summary>
		/// Builds a new SQ with the fixed tag, fills it through Write(SQ), then adds it to
		/// outputMsg with DupFlag.Replace.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ((DicomTag)0x0040A301u);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		
		/// <summary>
		/// Appends a copy of each item made by Item.Copy, so the two collections do not share Item
		/// objects; m_Mandatory is not carried over, and any items already in 'to' are kept.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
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
		/// Support enumerating the collection using foreach
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// Starts at -1 because MoveNext advances before the first read; reading Current before
			/// MoveNext therefore goes to index -1 and the indexer throws.
			/// </summary>
			private int			nIndex;
			private Collection	m_Collection;

			public Enumerator(Collection collection)
			{
				m_Collection		= collection;
				nIndex				= -1;
			}

			/// <summary>
			/// Count is read again on every call, so items appended during a foreach are also
			/// visited.
			/// </summary>
			public bool MoveNext()
			{
				nIndex ++;
				return(nIndex < m_Collection.Count);
			}

			public Item Current
			{
				get
				{
					return m_Collection[nIndex];
				}
			}
		}

		/// <summary>
		/// Support enumerating the collection using foreach
		/// </summary>
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

	}
}
