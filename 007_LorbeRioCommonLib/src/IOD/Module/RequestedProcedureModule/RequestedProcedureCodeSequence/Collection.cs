/*
 * Keeps an ordered list of RequestedProcedureCodeSequence Item objects and converts it to and from
 * an SQ. Read turns each Sequence of an input SQ into a new Item and appends it. Write(SQ) has
 * each Item add its own item in list order, and Write(Sequence) wraps that output in a new SQ
 * built with tag 0x00321064 and adds it to a message. The indexer, Validate, Dump and the nested
 * Enumerator all walk the same ArrayList by position.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.RequestedProcedureCodeSequence;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.RequestedProcedureCodeSequence
{
	public class Collection
	{
		/// <summary>
		/// Holds Item references. Append stores them as given, and CopyTo appends Copy() results to
		/// another collection.
		/// </summary>
		private ArrayList m_Items = new ArrayList();
		private Mandatories m_Mandatory = Mandatories.Unspecified;
		public Collection()
		{
		}
  		public Item this[int index]
  		{
    		get
    		{
      			// Valid indexes run from 0 to Count - 1. With two items, index 2 throws, so the
      			// setter can only replace an item, never add one.
      			if (index < 0 || index >= m_Items.Count)
      			{
					string msg = String.Format("Sequence RequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
        			throw new ArgumentOutOfRangeException("index", index, msg);
      			}
      			return (Item) (m_Items[index]);
    		}
    		
    		set
    		{
      			if (index < 0 || index >= m_Items.Count)
      			{
        			string msg = String.Format("Sequence RequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
        			throw new ArgumentOutOfRangeException("index", index, msg);
      			}
      			m_Items[index] = value;
    		}
 			
  		}
  		public Mandatories Mandatory
  		{
    		get { return m_Mandatory  ; }
    		set { m_Mandatory = value ; }
  		}

  		/// <summary>Append a new item at the end of the collection and return a reference to it.</summary>	
		public Item Append()
		{
 			Item item = new Item();
  			return Append(item);
		}

		/// <summary>Append a new item at the end of the collection and return a reference to it.</summary>	
		public Item Append(Item value)
		{
  			// The given reference itself is stored, so later changes made through it show up in
  			// the collection.
  			m_Items.Add(value);
  			return value;
		}
  		/// <summary>
		/// Number of items in list.
		/// </summary>
		public int Count
		{
  			get { return m_Items.Count ; }
		}
		public string Dump(string margin)
		{
			try
			{
  				StringBuilder sb = new StringBuilder();
  				sb.Append(margin + "RequestedProcedureCodeSequence\r\n");
  				int index = 0;
  				foreach (Item item in m_Items)
  				{
    				sb.Append(margin + "  Item " + index + "\r\n");
    				index++;
    				// With margin "", item 0 produces the line "  Item 0" and then two spaces
    				// followed by its own dump, which is called with a margin of four spaces.
    				sb.Append(margin + "  " + item.Dump(margin + "    "));
  				}
  				return sb.ToString();
			}
			catch (System.Exception ex)
			{
				// When any item fails, the error is logged if the Error level is on, and the
				// marker string replaces the whole result.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, ex);					
  				return "*** Dump Error ***";
			}
		}
		public void Validate()
		{
  			int itemCt = m_Items.Count;
  			for (int nItem = 0; nItem < itemCt; nItem++)
  			{
    			this[nItem].Validate();
  			}
		}
		public void Read(DataElement.SQ inputSq)
		{
  			// Items are appended after existing ones, so reading into a non-empty collection keeps
  			// its earlier items.
  			foreach (DataElement.Sequence sequence in inputSq)
  			{
    			Item item = new Item();
				item.Read(sequence);
    			m_Items.Add(item);
  			}
		}
		public void Write(DataElement.SQ outputSq)
		{
  			foreach (Item item in m_Items)
  			{
   		 		item.Write(outputSq);
   			}
		}
		public void Write(DataElement.Sequence outputMsg)
		{
  			// The SQ is built and added even when there are no items, which leaves an empty
  			// sequence in the message.
  			SQ sqRequestedProcedureCodeSequence = new SQ(0x00321064);
  			Write(sqRequestedProcedureCodeSequence);
  			outputMsg.Add(sqRequestedProcedureCodeSequence, Sequence.DupFlag.Replace);
		}
		public Collection CopyTo(Collection to)
		{
  			// Items already in the target are kept, and the copies go after them.
  			foreach (Item item in m_Items)
    			to.m_Items.Add(item.Copy());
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
		public class Enumerator
		{
  			private int nIndex;
  			private Collection m_Collection;
  			public Enumerator(Collection collection)
			{
   		 		m_Collection = collection;
    			// Starting at -1 makes the first MoveNext land on index 0. Count is read on each
    			// call, so items appended during a walk are still visited.
    			nIndex = -1;
  			}
  			public bool MoveNext()
  			{
   		 		nIndex++;
    			return (nIndex < m_Collection.Count);
  			}

			public Item Current
			{
  				// Reading Current before the first MoveNext, or after MoveNext returns false, goes
  				// through the indexer and throws ArgumentOutOfRangeException.
  				get { return m_Collection[nIndex]; }
			}
		}
		/// <summary>
		/// A public GetEnumerator that returns a type with MoveNext and Current is enough for
		/// foreach over the collection.
		/// </summary>
		public Enumerator GetEnumerator()
		{
  			return new Enumerator(this);
		}
	}
}
