/*
 * Holds the items of one MeasurementUnitsCodeSequence as an ordered list of Item objects and moves
 * them between that list and a sequence data element. Read turns each incoming sequence item into
 * an Item and appends it. Write gives each Item the output sequence so that it adds its own item.
 * The overload that takes a parent builds that sequence under tag (0040,08EA) and adds it to the
 * parent. Validate, Dump, Copy and the enumerator all walk the list in index order.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.MeasurementUnitsCodeSequence
{
    public class Collection
    {
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Both accessors require 0 &lt;= index &lt; Count and throw ArgumentOutOfRangeException
        /// otherwise, so the setter can replace an item but never grow the list; Append does that.
        /// Example: with 2 items, index 2 throws.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string szMessage = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, szMessage);
                }
                return (Item) m_Items[index];
            }
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string szMessage = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, szMessage);
                }
                m_Items[index] = value;
            }
        }

		private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
		public DataElement.Mandatories Mandatory
		{
			get { return m_Mandatory;}
			set { m_Mandatory = value;}
		}
        public Item Append()
        {
            Item newElement = new Item();
            return Append(newElement);
        }

        /// <summary>
        /// Adds the given object as it is, without copying it, so changes made later through the
        /// caller's reference show up in the collection; the same object is returned.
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
		/// Writes a header line, then an "Item n" line for each item, followed by that item's own
		/// dump indented two more spaces. An exception is logged when Error level is enabled and
		/// replaced by a marker string instead of reaching the caller.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sbResults = new StringBuilder();
	            sbResults.Append(margin+"MeasurementUnitsCodeSequence\r\n");
	            int nIndex = 0;
	            foreach(Item msg in m_Items)
	            {
	                sbResults.Append(margin+"  Item "+nIndex.ToString()+"\r\n");
	                nIndex += 1;
	                sbResults.Append(margin + "  " + msg.Dump(margin + "    "));
	            }
	            return sbResults.ToString();
			}
			catch(Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}
        public void Validate()
        {
            int nCount = m_Items.Count;
            for( int nIndex=0; nIndex<nCount; nIndex++)
                this[nIndex].Validate();
        }
        /// <summary>
        /// Appends to the existing items rather than replacing them, so Clear must be called first
        /// to load a fresh sequence; an empty input adds nothing.
        /// </summary>
        public void Read(DataElement.SQ inputSq)
        {
            foreach(DataElement.Sequence inputMsg in inputSq)
            {
                Item outMsg = new Item();
                outMsg.Read(inputMsg);
                m_Items.Add(outMsg);
            }
        }
        public void Write(DataElement.SQ outputSq)
        {
            foreach(Item inputMsg in m_Items)
                inputMsg.Write(outputSq);
        }
		/// <summary>
		/// Builds a new sequence element with this collection's tag, fills it through Write(SQ) and
		/// adds it to the parent with the Replace duplicate flag. With no items the empty sequence
		/// is still added.
		/// </summary>
		public void Write (DataElement.Sequence outputMsg)
		{
			DataElement.SQ outputSq = new DataElement.SQ(new DataElement.DicomTag(0x0040, 0x08EA));
			Write(outputSq);
			outputMsg.Add(outputSq,DataElement.Sequence.DupFlag.Replace);
	    }
		/// <summary>
		/// Appends the results of Item.Copy to the target without clearing it first; only the items
		/// are copied, so the target keeps its own Mandatory value.
		/// </summary>
		public Collection CopyTo(Collection to)
        {
            foreach(Item fromElement in m_Items)
                to.m_Items.Add(fromElement.Copy());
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
		/// Lets foreach work through the GetEnumerator pattern. It starts before the first item and
		/// reads Count again on every MoveNext, so items appended during a loop are also visited;
		/// reading Current after MoveNext has returned false throws through the indexer.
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
				nIndex += 1;
				return nIndex < m_Collection.Count;
			}    
			public Item Current
			{
				get{return m_Collection[nIndex];}
			}    
		}
    }
}
