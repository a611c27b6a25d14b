/*
 * Holds an ordered list of PerformedProtocolCodeSequence Item objects and moves them between the
 * in-memory model and SQ data elements. Read builds one Item per Sequence in an incoming SQ and
 * appends it. Write has each Item add its own sequence item to an SQ, and the Sequence overload
 * wraps that in a new SQ tagged 0x00400260 and adds it to a parent. Copy, Dump, Validate and the
 * nested Enumerator all walk the same list in index order.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence
{
	/// <summary>
	/// 
    /// In compliance with the Innolitics specs - A collection of PerformedProtocolCodeSequence 
    /// elements.
    /// 
    ///   IOD/Module/GeneralSeriesModule/PerformedProtocolCodeSequence/[Collection]
    ///   
	/// </summary>

	public class Collection
	{
		/// <summary>
		/// Untyped ArrayList whose members are cast or enumerated as Item by the indexer, Dump,
		/// Validate and CopyTo.
		/// </summary>
		private ArrayList						m_Items					= new ArrayList();
        /// <summary>
        /// Starts as Unspecified and is only stored and returned; no method of this class reads it
        /// when dumping, reading or writing.
        /// </summary>
        private DataElement.Mandatories			m_Mandatory				= Mandatories.Unspecified;

        /// <summary>
        /// Both accessors reject indexes outside 0..Count-1, so with two items index 2 or -1 throws
        /// ArgumentOutOfRangeException. The setter only replaces an existing slot, so new entries
        /// must go through Append.
        /// </summary>
        public Item this[int index]
        {
            get
            {
                if ( index < 0  ||  index >= m_Items.Count )
                {
                    string emsg = String.Format("Sequence PerformedProtocolCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, emsg);
                }

                return (Item) m_Items[index];
            }

            set
            {
                if ( index < 0  ||  index >= m_Items.Count )
                {
                    string emsg = String.Format("Sequence PerformedProtocolCodeSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, emsg);
                }

                m_Items[index] = value;
            }

        }

        public Mandatories Mandatory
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
        /// Append a new Item to the list of Items.
        /// </summary>
        public Item Append()
        {
            // The new Item's constructor has already created its elements, so the caller can fill
            // the returned object in place.
            Item item = new Item();

            return Append(item);
        }

        /// <summary>
        /// Append a given item to the list of Items.
        /// </summary>
        public Item Append(Item value)
        {
            // The given instance itself is stored, not a copy, so later changes to it show up in
            // the collection.
            m_Items.Add(value);

            return value;
        }

        /// <summary>
        /// The number of Items in this collection.
        /// </summary>
        public int Count
        {
            get
            {
                return m_Items.Count;
            }
        }



        public String Dump(string margin)
		{
			try
			{
				StringBuilder sb		= new StringBuilder();

				sb.Append(margin + "PerformedProtocolCodeSequence\r\n");
				// The counter labels items from 0, so the first one is printed as "Item 0".
				int i = 0;
				foreach( Item i_Seq in this.m_Items )
				{
					sb.Append(margin + "  Item " + i + "\r\n");
					i++;

					sb.Append(margin + "  " + i_Seq.Dump(margin + "    "));
				}

				return sb.ToString();
			}
			catch ( Exception e )
			{
				// Any exception during the dump is logged at Error level when that level is
				// enabled, and a marker string is returned instead of rethrowing.
				if ( LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error) ) 
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);

				return "*** Dump Error ***";
			}
		}


        public void Validate()
        {
            int items = m_Items.Count;
            // Each element goes through the indexer and is cast to Item before its Validate runs;
            // an exception from any item ends the loop.
            for ( int i = 0; i < items; i++ )
                this[i].Validate();
        }


        public void Read(SQ inputSq)
		{
			// New items are appended after any already held, because nothing is cleared first.
			foreach ( Sequence seq in inputSq )
			{
				Item i_Seq = new LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.PerformedProtocolCodeSequence.Item();
				i_Seq.Read(seq);
				m_Items.Add(i_Seq);
			}
		}

		public void Write(SQ outputSq)
		{
			foreach( Item i_Seq in this.m_Items )
			{
				i_Seq.Write(outputSq);
			}
		}

		public void Write(Sequence outputMsg)
		{
			// A new SQ is built on every call, filled in list order, and then added to outputMsg
			// with DupFlag.Replace.
			SQ oSq = new SQ((DicomTag)0x00400260);
			this.Write(oSq);

			outputMsg.Add((DataElementBase) oSq, Sequence.DupFlag.Replace);
		}

        #region ICopyable Members

        /// <summary>
        /// CopyTo
        /// </summary>
        /// <param name="to"></param>
        /// <returns></returns>
        public Collection CopyTo(Collection to)
        {
            foreach ( Item i_Seq in this.m_Items )
            {
                // Each Item is copied through Item.Copy, and the copies are appended after
                // anything already in the target.
                to.m_Items.Add(i_Seq.Copy());
            }
            return to;
        }

        /// <summary>
        /// Copy this object.
        /// </summary>
        /// <returns></returns>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        #endregion

        #region Collection management.

        public void Clear()
        {
            m_Items.Clear();
        }

        #endregion

        #region IEnumerator support

        /// <summary>
        /// An instance of this class is returned when the list is requested to
        /// enumerate its members.
        /// </summary>
        public class Enumerator
        {
            private int nIndex;
            private Collection m_Collection;

            public Enumerator(Collection collection)
            {
                m_Collection    = collection;
                // Starts before the first element so that the first MoveNext lands on index 0.
                nIndex          = -1;
            }

            public bool MoveNext()
            {
                // Increments before testing: with Count 2, successive calls return true (0), true
                // (1), false (2).
                nIndex++;
                return(nIndex < m_Collection.Count);
            }

            public Item Current
            {
                get
                {
                    // Reads through the collection indexer, so reading Current before MoveNext, or
                    // after it returned false, throws ArgumentOutOfRangeException.
                    return(m_Collection[nIndex]);
                }
            }
        }

        /// <summary>
        /// GetEnumerator, MoveNext and Current together satisfy the foreach pattern, so callers get
        /// typed Items without IEnumerable.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        #endregion
    }
}
