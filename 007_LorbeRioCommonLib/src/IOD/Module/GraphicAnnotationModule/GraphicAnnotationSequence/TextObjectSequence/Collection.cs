using System;
using System.Collections;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GraphicAnnotationModule.GraphicAnnotationSequence.TextObjectSequence 
{
    /// <summary>
    /// Ordered list of text object items for one annotation. It keeps the items in the order they
    /// were read or appended.
    /// </summary>
    public class Collection
    {
#region Member Data
        private ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Starts as Unspecified; this class only stores the value and never acts on it itself.
		/// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;
#endregion

#region accessor functions
        /// <summary>
        /// Indexes outside 0..Count-1 throw ArgumentOutOfRangeException rather than returning null,
        /// for both get and set.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if( index < 0 || index >= m_Items.Count )
                {
					string exceptionInfo = string.Format("Sequence TextObjectSequence element #{0} does not exist", index.ToString() );
					throw new ArgumentOutOfRangeException("index", index, exceptionInfo); 
                }
                return m_Items[index] as Item;
            }
            set
            {
                if( index < 0 || index >= m_Items.Count )
                {
                    string exceptionInfo = string.Format( "Sequence TextObjectSequence element #{0} does not exist", index.ToString() );
                    throw new ArgumentOutOfRangeException("index", index, exceptionInfo); 
                }

                // The setter can only replace an existing slot; new items have to be added through
                // Append.
                m_Items[index] = value;
            }
        }
#endregion

#region methods
		public Mandatories Mandatory { get{ return m_Mandatory; } set{ m_Mandatory = value; } }
		
        /// <summary>
        /// adds an empty Item to the collection
        /// and returns it to the caller
        /// </summary>
        /// <returns></returns>
        public Item Append()
        {
            Item item = new Item();
            return Append( item );
        }

        /// <summary>
        /// appends a new Item to the collection
        /// </summary>
        /// <param name="value">contains the Item to add</param>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }

        /// <summary>
        /// returns the number of Items in the collection</summary>
        /// <returns></returns>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        /// <summary>
        /// dump the Collection class
        /// </summary>
        /// <returns>returns
        /// dump string
        /// </returns>
		public string Dump(string margin)
        {
			System.Text.StringBuilder sbDump;
			int nIndex;
			string theDump;
			try
			{
				sbDump = new System.Text.StringBuilder();
				sbDump.Append(margin + "TextObjectSequence\r\n");
				nIndex = 0;
				foreach (Item item in m_Items )
				{
					sbDump.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
					nIndex++;
					sbDump.Append(margin + "  " + item.Dump(margin + "    ") );
				}
				theDump = sbDump.ToString();
			}
			catch( Exception ex )
			{
				if( LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error) )
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex );
				}
				theDump = "*** Dump Error ***";
			}
			return theDump;
        }

		/// <summary>
		/// Stops at the first item whose validation throws; items after it are not checked.
		/// </summary>
		public void Validate()
		{
			int nItems = m_Items.Count;
			for (int i = 0; i < nItems; i++)
			{
				this[i].Validate();
			}
		}
        #endregion
        #region Sequence Read/Write Methods
        /// <summary>
        /// reads the items from the sequence
        /// </summary>
        /// <param name="inputSq">the sequence
        /// containing the data to be read</param>
        public void Read(SQ inputSq)
        {
            Item item;
            foreach (Sequence inputMsg in inputSq)
            {
                item = new Item();
                item.Read(inputMsg);
                m_Items.Add(item);
            }
        }

        /// <summary>
        /// write the data into the sequence
        /// </summary>
        /// <param name="outputSq">sequence instance that the
        /// Items will be written to.
        /// </param>
        public void Write(SQ outputSq)
        {
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }
		/// <summary>
		/// Wraps the items in a new text object sequence element and replaces any such element
		/// already in the message. An empty collection still writes an empty sequence.
		/// </summary>
		public void Write(Sequence outputMsg)
		{
			SQ outputSq = new SQ(DicomTag.TextObjectSequence );
			Write(outputSq );
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}

		/// <summary>
		/// Deep copies each item into the target, after any items the target already holds.
		/// </summary>
		public Collection CopyTo(Collection to) 
		{
			foreach(Item i in m_Items)
			{
				to.m_Items.Add( i.Copy() );
			}
			return to;
		}

		public Collection Copy() { return CopyTo(new Collection()); }
		
        /// <summary>
        /// Clears the entire list
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        #endregion Sequence Read/Write Methods
		
		#region GetEnumerator
		public Enumerator GetEnumerator() { return new Enumerator(this); }
		
		/// <summary>
		/// Minimal enumerator for foreach. It reads through the indexer on each step, so removing
		/// items while iterating can make Current throw.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			Collection m_Collection;
			public Enumerator(Collection collection) { m_Collection = collection; nIndex=-1; }
			
			public bool MoveNext() { nIndex++; return (nIndex < m_Collection.Count); }
			
			public Item Current { get { return m_Collection[nIndex]; } }
		}
		#endregion GetEnumerator
    }
}
