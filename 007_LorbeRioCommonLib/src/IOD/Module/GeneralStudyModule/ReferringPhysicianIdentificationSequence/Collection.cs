/*
 * Keeps an ordered list of referring-physician identification items and moves them to and from
 * DICOM sequence (SQ) elements. Read turns each nested Sequence of an incoming SQ into a new Item
 * and appends it. Write(Sequence) builds a fresh SQ, has each item add its own nested Sequence to
 * it, and puts the SQ into the message. Copy clones item by item through Item.Copy, and Enumerator
 * walks the live list through the bounds-checked indexer.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence
{
    public class Collection
    {
        /// <summary>
        /// Both accessors allow only 0 to Count-1, so with two items index 2 throws
        /// ArgumentOutOfRangeException; the setter can only replace an existing slot, and Append is
        /// the way to grow the list.
        /// </summary>
        public Item this[int index]
        {
            get
            { 
                if ((index < 0) || (index >= m_Items.Count))
                { 
                    string strMsg = string.Format("Sequence ReferringPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index",
                                                          index, strMsg);
                }
                return (Item)m_Items[index];
            }
            set
            { 
                if ((index < 0) || (index >= m_Items.Count))
                { 
                    string strMsg = string.Format("Sequence ReferringPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", 
                                                          index, strMsg);
                }
                m_Items[index] = value;
            }
        }

		ArrayList m_Items = new ArrayList();
		/// <summary>
		/// Held for the owner to consult when writing; Copy and CopyTo leave it out, so a copy
		/// starts at Unspecified.
		/// </summary>
		Mandatories m_Mandatory = Mandatories.Unspecified;

        public Mandatories Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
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

 
		/// <summary>
		/// Each item gets a zero-based "Item n" header, and its own text is indented four spaces
		/// beyond margin. Any exception is logged when Error level is enabled, and a placeholder
		/// string is returned instead of being thrown.
		/// </summary>
		public string Dump(string margin)
		{ 
			try 
			{ 
				StringBuilder sb = new StringBuilder();
				sb.Append(margin);
				sb.Append("ReferringPhysicianIdentificationSequence\r\n");
				int nItemNumber = 0;
				foreach (Item item in m_Items)
				{ 
					sb.Append(margin);
					sb.Append("  Item ");
					sb.Append(nItemNumber.ToString());
					sb.Append("\r\n");
					nItemNumber++;
					sb.Append(margin);
					sb.Append("  " );
					sb.Append(item.Dump(margin + "    "));
				}
				return sb.ToString();
			}
			catch(Exception e)
			{ 
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
			    {
			        LogMsg.Error(LogInfo.Subsystem,e);
			    }
			    return "*** Dump Error ***";
			}
		}


		public void Validate()
		{ 
			int nCount = m_Items.Count;
			
			for (int i = 0; i < nCount; i++)
			{
				this[i].Validate();
			}
		}


		/// <summary>
		/// Adds to any items already held rather than replacing them, so call Clear first to load a
		/// fresh sequence.
		/// </summary>
		public void Read(SQ inputSq)
		{ 
			foreach (Sequence inputMsg in inputSq)
			{ 
				Item item = new Item();
				item.Read(inputMsg);
				m_Items.Add(item);
			}			
		}


		/// <summary>
		/// Items are added to outputSq in list order, one nested Sequence each.
		/// </summary>
		public void Write(SQ outputSq)
		{ 
			foreach (Item item in m_Items)
			{ 
				item.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{ 
			SQ outputSq = new SQ(DicomTag.ReferringPhysicianIdentificationSequence);
			Write(outputSq);
			// Passes the Replace duplicate flag for this tag when adding the new SQ to the
			// message.
			outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
		}


		/// <summary>
		/// Appends copies after whatever target already holds and returns the same target for
		/// chaining.
		/// </summary>
		public Collection CopyTo(Collection to)
		{ 
			foreach (Item item in m_Items)
			{ 
				to.m_Items.Add(item.Copy());
			}
			return to;
		}

		public Collection Copy()
		{ 
			Collection to = new Collection();
			return CopyTo(to);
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
        /// Lets foreach be used without IEnumerable. It reads Count on every step, so items
        /// appended during a walk are visited.
        /// </summary>
        public class Enumerator
        { 
            /// <summary>
            /// Starts before the first item, so MoveNext must be called before Current; reading
            /// Current first or past the end throws from the indexer.
            /// </summary>
            private int nIndex = -1;
            Collection m_Collection = null;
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
                get
                { 
                    return m_Collection[nIndex];
                }
            }
        }
	}
}
