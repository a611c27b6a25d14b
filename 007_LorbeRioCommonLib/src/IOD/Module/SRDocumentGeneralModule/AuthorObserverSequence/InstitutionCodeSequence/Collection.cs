/*
 * Holds an ordered list of institution code items and moves them between that list and sequence
 * data elements. Read builds one Item for each incoming sequence item and appends it. Write asks
 * each Item to add its own entry to an SQ, and the Sequence overload first wraps that SQ in tag
 * (0008,0082). Copy fills a new collection with item copies, and the enumerator walks the list by
 * index through the indexer.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.AuthorObserverSequence.InstitutionCodeSequence
{
	public class Collection
	{
	    public Item this[int index]
	    {
	        get
	        {
				// Valid indices run from 0 to Count-1, so with 3 items, index 3 throws here rather
				// than reaching the ArrayList.
				if(index < 0 || index >= m_Items.Count)
				{
					string strEx = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, strEx);
				}
	            return (Item) (m_Items[index]);
	        }
	        set
	        {
				// The setter only replaces existing slots; Append is the way to grow the list.
				if(index < 0 || index >= m_Items.Count)
				{
					string strEx = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
					throw new ArgumentOutOfRangeException("index", index, strEx);
				}
	            m_Items[index] = value;
	        }
	    }

		public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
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
			string s;

			try
			{
				var sb = new StringBuilder();
				sb.Append(margin + "InstitutionCodeSequence\r\n");
				// i gives each header its zero-based position, so the output reads "Item 0", then
				// "Item 1", and so on.
				int i = 0;
				foreach(Item item in m_Items)
				{
					sb.Append(margin + "  Item " + i.ToString() + "\r\n");
					i++;
					sb.Append(margin + "  " + item.Dump(margin + "    "));
				}

				s = sb.ToString();
			}
			catch(Exception e)
			{
				// A failure while building the text is logged at error level when that level is
				// enabled, then replaced by a fixed marker, so Dump returns a string instead of
				// throwing.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				s = "*** Dump Error ***";
			}
			return s;
		}
		public void Validate()
		{
			int n = m_Items.Count;
			for(int i = 0; i < n; i++)
			{
				this[i].Validate();
			}
		}
		/// <summary>
		/// Read the items of the sequence
		/// </summary>
		//
		// <param name="inputSq">the sequence to read</param>
		public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
		{
			// New items are appended after those already held, so reading twice without Clear
			// duplicates them.
			foreach(LorbeRio.Common.Lib.DataElement.Sequence seq in inputSq)
			{
				var item = new Item();
				item.Read(seq);
				m_Items.Add(item);
			}
		}
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			foreach(Item item in m_Items)
			{
				item.Write(outputSq);
			}
		}
		public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			var sq = new LorbeRio.Common.Lib.DataElement.SQ(new DicomTag(0x0008,0x0082));// Institution Code Sequence
			Write(sq);
			outputMsg.Add(sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}

		public Collection CopyTo(Collection to)
		{
			foreach(Item item in m_Items)
			{
				// Each item goes through its Copy method instead of being shared by reference with
				// the source collection.
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy()
		{
			var n = new Collection();
			// CopyTo appends to its target, so Copy starts from an empty collection.
			return CopyTo(n);
		}

		public void Clear()
		{
			m_Items.Clear();
		}

		public Enumerator GetEnumerator()
	    {
	        return new Enumerator(this);            
	    }

		private ArrayList				m_Items = new ArrayList();
		private LorbeRio.Common.Lib.DataElement.Mandatories		m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

		public class Enumerator
		{
			private int nIndex;
		    private Collection m_Collection;

		    public Enumerator(Collection collection)
		    {
		        m_Collection = collection;
		        // Starting at -1 makes the first MoveNext land on index 0. Reading Current before
		        // MoveNext fails the indexer's range check and throws.
		        nIndex = -1;
		    }

		    public bool MoveNext()
		    {
		        nIndex++;
		        return nIndex < m_Collection.Count;
		    }

		    public Item Current
		    {
		        get { return m_Collection[nIndex]; }
		    }
		}
	}
}
