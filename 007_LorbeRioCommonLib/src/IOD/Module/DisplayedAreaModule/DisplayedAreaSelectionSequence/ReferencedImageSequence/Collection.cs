/*
 * Keeps the ReferencedImageSequence items as an ordered list of Item objects and moves them to and
 * from an SQ element, one SQ item per Item. Callers enumerate through the nested Enumerator, reach
 * items by index, and check the Mandatory flag themselves, since Write does not consult it.
 */
using System.Collections;
using System.Collections.Generic;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.DisplayedAreaModule.DisplayedAreaSelectionSequence.ReferencedImageSequence
{
	public class Collection
	{
		/// <summary>
		/// Starts before the first item; Current is valid only after MoveNext returned true,
		/// otherwise the indexer throws.
		/// </summary>
		public class Enumerator
		{
			private int nIndex;
			private Collection m_Collection;
			public Enumerator(Collection collection)
			{
				this.m_Collection = collection;
				this.nIndex = -1;
			}
			public bool MoveNext()
			{
				this.nIndex++;
				bool result;
				if(this.nIndex >= this.m_Collection.Count)
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
			public Item Current
			{
				get{return(this.m_Collection[this.nIndex]);}
			}
		}
		private ArrayList m_Items = new ArrayList();
		public Item this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count - 1; anything else throws
				// ArgumentOutOfRangeException for get and set alike.
				if(index < 0 || index >= this.m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedImageSequence element #{0} does not exist",index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index,msg);
				}
				return(Item) this.m_Items[index];
			}
			set
			{
				if(index < 0 || index >= this.m_Items.Count)
				{
					string msg = string.Format("Sequence ReferencedImageSequence element #{0} does not exist",index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index,msg);
				}
				this.m_Items[index] = value;
			}
		}
		/// <summary>
		/// Only stored here; code outside this class reads it to decide whether to emit the
		/// sequence.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Mandatories Mandatory
		{
			get{return(this.m_Mandatory);}
			set{this.m_Mandatory = value;}
		}
		public Item Append()
		{
			Item item = new Item();
			return(this.Append(item));
		}
		public Item Append(Item value)
		{
			this.m_Items.Add(value);
			return value;
		}
		public int Count{get{ return this.m_Items.Count;}}
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder d = new System.Text.StringBuilder();
				d.Append(margin + "ReferencedImageSequence\r\n");
				int num = 0;
				// Items are numbered from 0 in the header lines, and each item's text is indented
				// further.
				foreach(Item item in this.m_Items)
				{
					d.Append(margin + "  Item " + num.ToString() + "\r\n");
					num++;
					d.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return d.ToString();
			}
			catch(System.Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}
		public void Validate()
		{
			int count = this.m_Items.Count;
			for(int i = 0; i < count; i++)
			{
				this[i].Validate();
			}
		}
		/// <summary>
		/// Adds one Item per SQ item to the end of the list without clearing, so reading twice
		/// doubles the list.
		/// </summary>
		public void Read(SQ inputSq)
		{
			foreach(Sequence inputSqItem in inputSq)
			{
				Item item = new Item();
				item.Read(inputSqItem);
				this.m_Items.Add(item);
			}
		}
		public void Write(SQ outputSq)
		{
			foreach(Item item in this.m_Items)
			{
				item.Write(outputSq);
			}
		}
		/// <summary>
		/// Wraps the items in a new SQ with tag (0008,1140) and adds it with DupFlag.Replace; an
		/// empty collection still yields an empty SQ.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ(new DicomTag(0x0008,0x1140));
			this.Write(sq);
			outputMsg.Add(sq,Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends copies to the target's existing items; Copy starts from an empty collection and
		/// so gives a full duplicate.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item item in this.m_Items)
			{
				to.m_Items.Add(item.Copy());
			}
			return(to);
		}
		public Collection Copy()
		{
			return(this.CopyTo(new Collection()));
		}
		public void Clear()
		{
			this.m_Items.Clear();
		}
		public Collection.Enumerator GetEnumerator()
		{
			return(new Collection.Enumerator(this));
		}
	}
}
