/*
 * Keeps an ordered list of Item objects for a nested sequence and moves them between that list and
 * SQ and Sequence data elements. Read builds one Item per input Sequence and appends it. Write
 * sends each Item into an SQ, and the Sequence overload wraps that SQ in a new element. Copy,
 * Validate and Dump walk the items in list order, and the indexer and Enumerator give
 * bounds-checked access.
 */
namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptNameCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Untyped list; the indexer casts entries back to Item, so only Item values should be
		/// added.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
		{
			get { return this.m_Mandatory; }
			set { this.m_Mandatory = value; }
		}
		/// <summary>
		/// Creates an empty Item, appends it and returns that same instance so the caller can fill
		/// it in place.
		/// </summary>
		public Item Append()
		{
			Item newItem = new Item();
			return(this.Append(newItem));
		}
		public Item Append(Item value)
		{
			this.m_Items.Add(value);
			return(value);
		}
		public int Count
		{
			get { return(this.m_Items.Count); }
		}		
		/// <summary>
		/// Items are numbered from 0. If any Item.Dump fails, the error is logged when Error level
		/// is on, and all partial output is dropped for the fixed error text.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder SB = new System.Text.StringBuilder();
				SB.Append(margin + "ConceptNameCodeSequence\r\n");
				int i = 0;
				foreach(Item item in this.m_Items)
				{
					SB.Append(margin + "  Item " + i.ToString() + "\r\n");	++i;
					SB.Append(margin + "  " + item.Dump(margin + "    "));
				}
				return(SB.ToString());
			}
			catch(System.Exception e)
			{
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{ LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e); }
				return("*** Dump Error ***");
			}
		}		
		public void Validate()
		{

			// Goes through the indexer, so each access is bounds-checked; the first item whose
			// Validate throws stops the loop.
			int n = this.m_Items.Count;
			for(int i=0; i < n; ++i)
			{
				Item item = this[i];
				item.Validate();
			}
		}

		/// <summary>
		/// Appends to any items already held rather than replacing them, so call Clear first to
		/// reload.
		/// </summary>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			foreach(LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq)
			{
				Item item = new Item();
				item.Read(inputMsg);
				this.m_Items.Add(item);
			}
		}

		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach(Item item in this.m_Items) 
			{
				item.Write(outputSq); 
			}
		}
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			// Writes under tag 0x0040A043 and adds with DupFlag.Error. Items are written into the
			// new SQ first, then the filled SQ is added to outputMsg. An empty collection still
			// adds an empty sequence element.
			LorbeRio.Common.Lib.DataElement.SQ outputSq = new LorbeRio.Common.Lib.DataElement.SQ(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0040A043)); 
			this.Write(outputSq); 
			outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Error);
			
		}
		/// <summary>
		/// Appends each item's Copy after whatever the target already holds and returns the target
		/// for chaining.
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach(Item src in this.m_Items)
			{
				to.m_Items.Add(src.Copy());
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
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
		/// <summary>
		/// Both accessors reject an index outside 0 to Count-1, so the setter can replace an item
		/// but never extend the list.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if(index < 0 || index >= this.m_Items.Count)
				{
					string msg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw(new System.ArgumentOutOfRangeException("index", index, msg));
				}
				return((Item) this.m_Items[index]);
			}
			set
			{
				if(index < 0 || index >= this.m_Items.Count)
				{
					string msg = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
					throw(new System.ArgumentOutOfRangeException("index", index, msg));
				}
				this.m_Items[index] = value;
			}
		}
		public Enumerator GetEnumerator()
		{
			return(new Enumerator(this));
		}
		/// <summary>
		/// With 3 items, MoveNext moves from -1 and returns true at 0, 1 and 2 and false at 3.
		/// Current reads through the indexer, so reading it before the first MoveNext or after the
		/// end throws.
		/// </summary>
		public class Enumerator
		{
			public Enumerator(Collection collection)
			{
				this.m_Collection = collection;
				this.nIndex = -1;
			}
			public bool MoveNext()
			{
				++this.nIndex;
				return(this.nIndex < this.m_Collection.Count);
			}
			public Item Current
			{
				get { return(this.m_Collection[this.nIndex]); }
			}
			/// <summary>
			/// The constructor overwrites this initial 0 with -1.
			/// </summary>
			private int nIndex = 0;
			private Collection m_Collection = null;
		}
	}
}
