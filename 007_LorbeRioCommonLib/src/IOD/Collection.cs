/*
 * Keeps an ordered list of QuantitySequence items in an ArrayList and moves them to and from a
 * sequence element. Read builds one new Item per entry of an input sequence element and appends
 * it. Write(Sequence) creates a sequence element under a fixed tag, has each item write itself
 * into it in list order, then adds that element to the output message. Validate, the indexer and
 * the Enumerator all go through the same bounds-checked index, and Copy fills a new list with
 * per-item copies.
 */
using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using DT = LorbeRio.Common.Lib.DataElement.DT;
using TM = LorbeRio.Common.Lib.DataElement.TM;
using DA = LorbeRio.Common.Lib.DataElement.DA;
using AS = LorbeRio.Common.Lib.DataElement.AS;
using US = LorbeRio.Common.Lib.DataElement.US;
using SS = LorbeRio.Common.Lib.DataElement.SS;
using UI = LorbeRio.Common.Lib.DataElement.UI;
using CS = LorbeRio.Common.Lib.DataElement.CS;
using LO = LorbeRio.Common.Lib.DataElement.LO;
using SH = LorbeRio.Common.Lib.DataElement.SH;
using LT = LorbeRio.Common.Lib.DataElement.LT;
using FD = LorbeRio.Common.Lib.DataElement.FD;
using FL = LorbeRio.Common.Lib.DataElement.FL;
namespace LorbeRio.Common.Lib.IOD
{
namespace Module.BillingAndMaterialManagementCodesModule.FilmConsumptionSequence.QuantitySequence
{
    public class Collection
    {
        public Item this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count-1; with three items, index 3 or -1 throws
                // ArgumentOutOfRangeException carrying the bad index, so the setter can only
                // replace an existing item and never grows the list.
                if( index<0 || index>=m_Items.Count )
                {
                    string s = string.Format("Sequence QuantitySequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, s);
                }
                return (Item)m_Items[index];
            }
            set
            {
                if( index<0 || index>=m_Items.Count )
                {
                    string s = string.Format("Sequence QuantitySequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, s);
                }
                m_Items[index] = value;
            }
        }
        private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
        public DataElement.Mandatories Mandatory
        { 
            get { return m_Mandatory; } 
            set { m_Mandatory = value; } 
        }
        public Item Append()
        {
            Item value = new Item();
            return Append(value);
        }
        /// <summary>
        /// Stores the given reference itself, so later changes made through the caller's object
        /// show up in this list.
        /// </summary>
        public Item Append(Item value)
        {
            m_Items.Add(value);
            return value;
        }
        public int Count
        {
            get { return m_Items.Count; }
        }
        System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
        /// <summary>
        /// Writes a header line, then for each item an "Item n" line numbered from 0 and that
        /// item's dump four spaces deeper; on any exception it logs at Error level when enabled and
        /// returns the fixed error text instead of a partial dump.
        /// </summary>
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append( margin + "QuantitySequence\r\n");
                int nI=0;
                foreach( Item item in m_Items )
                {
                    sb.Append( margin + "  Item " + nI.ToString() + "\r\n");
                    ++nI;
                    sb.Append( margin + "  " + item.Dump(margin + "    "));
                }
                return sb.ToString();
            }
            catch(System.Exception e)
            {
                if( LogInfo.Subsystem.CheckLevel(LogLevel.Error) )
                {
                    LorbeRio.Logger.LogMsg.Error( LogInfo.Subsystem, e );
                }
            }
            return "*** Dump Error ***";
        }
        /// <summary>
        /// Count is read once before the loop, and nothing is caught, so an exception from one
        /// item's Validate stops the rest.
        /// </summary>
        public void Validate()
        {
            int nCount = m_Items.Count;
            for( int nI=0; nI<nCount; ++nI )
            {
                this[nI].Validate();
            }
        }
        /// <summary>
        /// Appends after whatever the list already holds, so reading into a non-empty collection
        /// keeps the old items first; call Clear beforehand to replace them.
        /// </summary>
        public void Read( SQ inputSq )
        {
            foreach( Sequence inputMsg in inputSq )
            {
                Item newItem = new Item();
                newItem.Read(inputMsg);
                m_Items.Add(newItem);
            }
        }
        public void Write( SQ outputSq )
        {
            foreach( Item item in m_Items )
            {
                item.Write(outputSq);
            }
        }
        /// <summary>
        /// The sequence element is added to outputMsg even when the list is empty, in which case it
        /// has no entries.
        /// </summary>
        public void Write( Sequence outputMsg )
        {
            SQ outputSq = new SQ((DicomTag)0x400293);
            Write( outputSq );
            outputMsg.Add( outputSq, Sequence.DupFlag.Replace );
        }
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
        /// <summary>
        /// Does not clear the target first, so copying two items into a collection holding one
        /// leaves three; returns the target.
        /// </summary>
        public Collection CopyTo( Collection to )
        {
            foreach(Item item in m_Items)
            {
                to.m_Items.Add( item.Copy() );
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
        public class Enumerator
        {
            public Enumerator( Collection collection )
            {
                m_Collection = collection;
                nIndex = -1;
            }
            /// <summary>
            /// The index starts at -1, so the first call moves to 0; with two items the calls
            /// return true, true, false, and Count is read on each call.
            /// </summary>
            public bool MoveNext()
            {
                ++nIndex;
                return (nIndex<m_Collection.Count);
            }
            /// <summary>
            /// Uses the bounds-checked indexer, so reading Current before the first MoveNext or
            /// after it returned false throws ArgumentOutOfRangeException.
            /// </summary>
            public Item Current
            {
                get { return m_Collection[nIndex]; }
            }
            int nIndex;
            Collection m_Collection;
        }
    }
}
}
