/*
 * Holds an ordered list of Item objects for one sequence element. It reads them from an SQ, writes
 * them back, dumps them as indented text and deep-copies them. Read appends one Item for each
 * nested Sequence. Write passes the same SQ to every Item so that each adds its own nested item.
 * Write(Sequence) wraps this in a new SQ built with the fixed tag and stores it in the message
 * with the Replace duplicate flag.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformingPhysicianIdentificationSequence.InstitutionCodeSequence;
using ItemCollection = System.Collections.ArrayList;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformingPhysicianIdentificationSequence.InstitutionCodeSequence
{
	public class Collection 
	{
		private ItemCollection m_Items = new ItemCollection();
		/// <summary>
		/// Both accessors reject any index outside 0..Count-1 with ArgumentOutOfRangeException.
		/// With 3 items, index 3 throws; the list never grows through the indexer.
		/// </summary>
		public Item this[int index] {
			get {
				if(index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index,s);
				}
				return (Item) m_Items[index];
			}
			set {
				if(index < 0 || index >= m_Items.Count)
				{
					string s = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index",index,s);
				}
				m_Items[index] = value;
			}
		}
		public Mandatories Mandatory {
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Item Append()
		{
			Item item = new Item();
			return Append(item);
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
		public string Dump(string margin)
		{
			StringBuilder builder;
			// Any exception while building the text is logged at Error level when that level is
			// enabled. The partial text is then replaced by a fixed marker, so Dump returns a
			// string instead of throwing.
			try
			{
				builder = new StringBuilder();
				builder.Append(margin + "InstitutionCodeSequence\r\n");
				int n = 0;
				foreach(Item item in m_Items)
				{
					builder.Append(margin + "  Item " + n.ToString() + "\r\n");
					n++;
					builder.Append(margin + "  " + item.Dump(margin + "    "));
				}
			}
			catch(Exception eDump)
			{
				if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, eDump);
				builder = new StringBuilder("*** Dump Error ***");
			}
			return builder.ToString();
		}
		public void Validate()
		{
			int n = m_Items.Count;
			for(int i=0; i<n; ++i)
			{
				Item item = this[i];
				item.Validate();
			}
		}
		public void Read(SQ inputSq)
		{
			// Items are appended, not replaced. Reading an SQ of 3 items into a collection that
			// already holds 2 leaves 5.
			foreach (Sequence s in inputSq)
			{
				Item item = new Item();
				item.Read(s);
				m_Items.Add(item);
			}
		}
		public void Write(SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		public void Write(Sequence outputMsg)
		{
			SQ sq = new SQ((DicomTag) 0x00080082u);
			Write(sq);
			outputMsg.Add(sq, Sequence.DupFlag.Replace);
		}
		/// <summary>
		/// Appends copies made by Item.Copy to the target's existing items without clearing it
		/// first. The Mandatory setting is not copied.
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
		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Lets foreach yield Item without a cast, through MoveNext and Current. Count is read on
		/// each MoveNext, and Current goes through the checked indexer, so reading Current before
		/// the first MoveNext throws.
		/// </summary>
		public class Enumerator
		{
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
				get { return m_Collection[nIndex]; }
			}
		}
	}
}
