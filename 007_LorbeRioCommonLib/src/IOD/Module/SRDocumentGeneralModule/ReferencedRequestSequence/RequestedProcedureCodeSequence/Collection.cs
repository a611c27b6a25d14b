using System;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedRequestSequence.RequestedProcedureCodeSequence
{
	/// <summary>
	/// Collection of RequestedProcedureCodeSequence items.
	/// </summary>
	public class Collection
	{
		/// <summary>
		/// Items are stored untyped, so every read casts back to Item and a foreign object only
		/// fails at that cast.
		/// </summary>
		private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
		/// <summary>
		/// Held for callers only; nothing in this class consults it when writing or validating.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

		/// <summary>
		/// Get an particular item
		/// </summary>
		public Item this[int index]
		{
			get	
			{
				// Only existing slots can be read or replaced; growing the sequence goes through
				// Append.
				if(index<0 || index>=m_Items.Count)
				{
					string s = string.Format("Sequence RequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, s);
				}
                else
                    return (Item)m_Items[index];
			}

			set
			{
				if(index<0 || index>=m_Items.Count)
				{
					string s = string.Format("Sequence RequestedProcedureCodeSequence element #{0} does not exist", index.ToString());
					throw new System.ArgumentOutOfRangeException("index", index, s);
				}
				else
					m_Items[index] = value;
			}
		}
		/// <summary>
		/// Mandatory flag of the sequence
		/// </summary>
		public DataElement.Mandatories Mandatory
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
		/// Append a new empty items to the sequence and return it.
		/// </summary>
		/// <returns></returns>
		public Item Append()
		{
			Item newItem = new Item();
			return Append(newItem);
		}
		
		/// <summary>
		/// Append a new item to the sequence.
		/// </summary>
		public Item Append(Item value)
		{
			m_Items.Add(value);
			return value;
		}
		
        /// <summary>
        /// Get the number of items in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }

        /// <summary>
        /// Dump the structure as a string
        /// </summary>
        /// <returns>on success the dumped string, on error an "*** Dump Error ***" error string</returns>
        public string Dump(string margin)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(margin + "RequestedProcedureCodeSequence" + "\r\n");
                int nIndex = 0;
                // Each item prints its own lines under a numbered "Item n" header, indented four
                // spaces deeper than the margin.
                foreach(Item entry in m_Items)
                {
                    sb.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
                    nIndex++;
                    sb.Append(margin + "  " + entry.Dump(margin+"    ") );
                }
                return sb.ToString();
            }
            catch(System.Exception ex)
            {
	            // Failures are logged only when error logging is enabled, and the caller always
	            // gets the marker string instead of an exception.
	            if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error))
	            {
		            Logger.LogMsg.Error(LogInfo.Subsystem, ex);
	            }
                return "*** Dump Error ***";
            }
        }
        
        /// <summary>
        /// Validate the structure compliance to DICOM.
        /// </summary>
        public void Validate()
        {
            int nCnt = m_Items.Count;
            for(int ii=0; ii<nCnt; ii++)
            {
                // Going through the indexer means a non-Item entry throws an invalid cast here
                // rather than being skipped.
                this[ii].Validate();
            }
        }

        /// <summary>
		/// Read a message from a SQ item
		/// </summary>
		/// <param name="inputSq">Input message</param>
        public void Read(DataElement.SQ inputSq)
        {
            // Each SQ item becomes a new Item appended after any existing ones, so reading twice
            // without Clear duplicates entries.
            foreach(DataElement.Sequence sq in inputSq)
            {
                Item newItem = new Item();
                newItem.Read(sq);
                m_Items.Add(newItem);
            }
        }

        /// <summary>
        /// Write data in a message as a SQ item
        /// </summary>
        /// <param name="outputSq">The output message</param>
        public void Write(DataElement.SQ outputSq)
        {
            foreach(Item entry in m_Items)
            {
                entry.Write(outputSq);
            }
        }
        /// <summary>
        /// Write data in a message
        /// </summary>
        /// <param name="outputMsg">The output message</param>
        public void Write(DataElement.Sequence outputMsg)
		{
			// A fresh SQ element is built on every call, so its content is exactly the current
			// items.
			DataElement.SQ SqElt = new DataElement.SQ(DataElement.DicomTag.RequestedProcedureCodeSequence);

            Write(SqElt);

			// Replace means a sequence already in the message under this tag is overwritten, not
			// merged; an empty collection still writes an empty sequence.
			outputMsg.Add(SqElt, DataElement.Sequence.DupFlag.Replace);
        }

        /// <summary>
        /// Copy the current Collection into a new one.
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public Collection CopyTo(Collection to)
        {
            foreach(Item entry in m_Items)
            {
                // Items are deep-copied, but they are appended, so copying into a non-empty
                // collection keeps its old items; the Mandatory flag is not copied.
                to.m_Items.Add(entry.Copy());
            }
            return to;
        }
        /// <summary>
        /// Copy a Collection
        /// </summary>
        public Collection Copy()
        {
            Collection newItem = new Collection();
            return CopyTo(newItem);
        }
        /// <summary>
        /// Clear the collection
        /// </summary>
        public void Clear()
        {
            m_Items.Clear();
        }

        /// <summary>
        /// Returns a new type-specific instance of the enumerator for this type.
        /// </summary>
        public Enumerator GetEnumerator() 
        {
            // This enumerator lets foreach iterate with Item typing, without the non-generic
            // interfaces.
            return new Enumerator(this);
        }

        /// <summary>
        /// A type-specific enumerator.
        /// </summary>
        public class Enumerator 
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection) 
            {
                m_Collection = collection;
                // Starts before the first item, so the first MoveNext lands on index 0.
                nIndex = -1;
            }

            public bool MoveNext() 
            {
                nIndex++;
                // Count is read on every step, so items added during iteration are visited and
                // removing items can end it early.
                return (nIndex < m_Collection.Count);
            }

            public Item Current 
            {
                get 
                {
                    // Reading Current before MoveNext or after it returns false throws through the
                    // indexer's range check.
                    return m_Collection[nIndex];
                }
            }
        }
	}
}
