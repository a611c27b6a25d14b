using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedInstanceSequence.PurposeOfReferenceCodeSequence
{
	/// <summary>
	/// Collection class
    /// </summary>
	public class Collection
	{
		/// <summary>
		/// This member contains a list of Items
		/// </summary>
		private ArrayList m_Items	= new ArrayList();	

        /// <summary>
        /// This member indicates how the module should be treated
        /// </summary>
		private Mandatories m_Mandatory = Mandatories.Unspecified;

        // Methods
        public Item this[int index]
        {
            get
            {
                // Out-of-range indexes throw ArgumentOutOfRangeException with the sequence name,
                // instead of the list's own exception.
                if( (index<0) || (index >= m_Items.Count))
                {
                    string msg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index,msg);
                }

                return (Item)m_Items[index];
            }
            set
            {
                if( (index<0) || (index >= m_Items.Count))
                {
                    string msg = string.Format("Sequence PurposeOfReferenceCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", index,msg);
                }
                // The setter can only replace an existing position; Append is the way to grow the
                // list.
                m_Items[index] = value;
            }
        }
        /// <summary>
        /// Sets Mandatoriness of module
        /// </summary>
        public Mandatories Mandatory { get { return m_Mandatory; } set { m_Mandatory = value; } }

        public Item Append()
        {
            Item i = new Item();
            return Append(i);
        }
        /// <summary>
        /// Appends item to collection
        /// </summary>
        /// <returns>Item Item</returns>
        public Item Append(Item value)
        {
            // Items are not checked for null or duplicates, so the same Item can be added twice
            // and will be written twice.
            m_Items.Add(value);
            return value;
        }
        /// <summary>
        /// Number of items
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }
        /// <summary>
		/// Dumps content of collection
		/// </summary>
		public string Dump(string margin)
        {
            string	d;
            try
            {
                    StringBuilder	b = new StringBuilder();
                    b.Append(margin + "PurposeOfReferenceCodeSequence\r\n");
                    int	i = 0;
                    foreach(Item item in m_Items)
                    {
                            b.Append(margin + "  Item " + i.ToString() + "\r\n");
                            i++;
                            // Dumping a collection holding a null entry throws, and the catch
                            // below turns that into the error text.
                            b.Append(margin + "  " + item.Dump(margin + "    "));
                    }
                    d = b.ToString();
            }
            catch(Exception e)
            {
                // Failures are logged and returned as a marker string, so Dump never throws to its
                // caller.
                if(LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
                    LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
                }
                    d = "*** Dump Error ***";
            }
            return d;
        }
        /// <summary>
        /// Validates data elements of items
        /// </summary>
        public void Validate()
        {
            int	n = m_Items.Count;

            for(int i=0; i < n; i++)
            {
                // The bounds-checked indexer is used, and n is read once, so the list must not
                // change during validation.
                this[i].Validate();
            }
        }
        public void Read(SQ inputSq)
        {
            Item	seq;

            // Each nested dataset becomes a new Item appended after any existing items; call Clear
            // first to replace the contents.
            foreach(Sequence sq in inputSq)
            {
                seq	= new Item();
                seq.Read(sq);
                m_Items.Add(seq);
            }
        }
        public void Write(SQ outputSq)
        {
            foreach(Item item in this.m_Items)
            {
                item.Write(outputSq);
            }
        }
        public void Write(Sequence outputMsg)
        {
            // 0x40A170 is group 0x0040, element 0xA170, which is this sequence's tag; an empty
            // collection still writes an empty sequence.
            SQ	outputSq = new SQ((DicomTag)0x40A170u);
            this.Write(outputSq);
            // Replace overwrites any sequence with this tag already in the output message.
            outputMsg.Add(outputSq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
        }

		/// <summary>
		/// Copies the collection
		/// </summary>
		public Collection CopyTo(Collection to)
		{
			foreach( Item i in m_Items )
			{
				// Items are deep-copied through Item.Copy, so the copy shares no items with the
				// source, and they are appended to whatever the target already holds.
				to.m_Items.Add( i.Copy() );
			}
	
			return to;
		}

		/// <summary>
		/// Clones the collection (duplicates it)
		/// </summary>
		public Collection Copy()
		{
			return CopyTo(new Collection());
		}

		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
			m_Items.Clear();
		}

		/// <summary>
		/// Create an enumerator for the collection
		/// </summary>
        public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		/// <summary>
		/// Collection enumerator.
		/// </summary>
		public class Enumerator
		{
			/// <summary>
			/// This member keeps current item (index) to enumerate next item
			/// </summary>
			private int nIndex;
			
			/// <summary>
			/// This member contains reference to parent Collection object
			/// </summary>
			private Collection m_Collection;
			
			/// <summary>
			/// Create new enumerator on the collection
			/// </summary>
			public Enumerator(Collection collection)
			{
				m_Collection	= collection;
				// Starting at -1 means the first MoveNext lands on index 0, and Current must not
				// be read before that call.
				nIndex			= -1;
			}

			/// <summary>
			/// Moves the current position in Collection to next item. If
			/// there are no more items to enumerate returns false.
			/// </summary>
			public bool MoveNext()
			{
				nIndex++;	
				// The count is read on every step, so items appended during enumeration are also
				// visited.
				return nIndex < m_Collection.Count;	
			}
			/// <summary>
			/// Returns current item in the Collection.
			/// </summary>
			public Item Current
			{
				get	{ return m_Collection[nIndex];	}
			}
		}
	}
}
