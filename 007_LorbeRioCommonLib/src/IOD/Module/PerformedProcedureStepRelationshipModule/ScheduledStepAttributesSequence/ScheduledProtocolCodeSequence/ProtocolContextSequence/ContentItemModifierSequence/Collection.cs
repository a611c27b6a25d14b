//============================================================================
//
//  Do not modify this generated file!
//
//============================================================================

using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
    //==========================================================================
    //
    //  Public Class: Collection
    //
    //==========================================================================
    public class Collection
    {
        //------------------------------------------------------------------------
        //  Items: Item
        //------------------------------------------------------------------------
        public Item this[int index]
        {
            // Reading an index outside 0..Count-1 throws ArgumentOutOfRangeException with the
            // position in its message. On an empty collection every index throws, so callers check
            // Count first or use the enumerator.
            get
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }

                return (Item)m_Items[index];
            }

            // The setter only replaces a slot that already exists and never grows the list, so new
            // entries must go through Append.
            set
            {
                if (index < 0 || index >= m_Items.Count)
                {
                    string msg = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
                    throw new ArgumentOutOfRangeException("index", index, msg);
                }

                m_Items[index] = value;
            }
        }

        //------------------------------------------------------------------------
        //  Method: All Type
        //------------------------------------------------------------------------
        public Mandatories Mandatory
        {
            // Item.DoWrite reads this flag to decide whether the sequence is written at all.
            // DontSend suppresses it, ReqEmpty writes it even with no items, and any other value
            // writes it only when Count is above zero.
            get { return m_Mandatory; }
            set { m_Mandatory = value; }
        }

        //------------------------------------------------------------------------
        //  Method: Append
        //------------------------------------------------------------------------
        public Item Append()
        {
            // Creates a fresh Item, whose constructor builds all of its data elements, and hands
            // it to the overload below so both paths add items the same way.
            Item item = new Item();
            return Append(item);
        }

        public Item Append(Item value)
        {
            // The item is stored as given, so later changes made through the returned reference
            // show up in the collection. ArrayList.Add accepts null and repeated references, and
            // nothing here checks for either.
            m_Items.Add(value);
            return value;
        }

        //------------------------------------------------------------------------
        //  Access: Item Count
        //------------------------------------------------------------------------
        public int Count
        {
            get { return m_Items.Count; }
        }

        //------------------------------------------------------------------------
        //  Method: Dump
        //------------------------------------------------------------------------
        public string Dump(string margin)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // With margin "" and one item, the text is "ContentItemModifierSequence", then "
                // Item 0", then two spaces followed by that item's Dump called with a four-space
                // margin; each header line ends in CRLF.
                sb.Append(margin + "ContentItemModifierSequence\r\n");

                int nIndex = 0;
                foreach (Item item in m_Items)
                {
                    sb.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
                    nIndex++;

                    sb.Append(margin + "  " + item.Dump(margin + "    "));
                }

                return sb.ToString();
            }
            catch (Exception e)
            {
                // An exception while building the text is logged only when the subsystem has error
                // logging enabled. In either case the caller gets the marker string instead of the
                // exception.
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return "*** Dump Error ***";
            }

        }

        //------------------------------------------------------------------------
        //  Method: Validate
        //------------------------------------------------------------------------
        public void Validate()
        {
            // Goes through the indexer, so each item validates its own elements and nested
            // sequences in list order. An empty collection does nothing here.
            int nCount = m_Items.Count;
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                this[nIndex].Validate();
            }
        }

        //------------------------------------------------------------------------
        //  Method: Read
        //------------------------------------------------------------------------
        public void Read(SQ inputSq)
        {
            // Each Sequence inside the input SQ becomes one new Item, appended after any items
            // already held. Reading twice into the same collection therefore doubles the entries;
            // call Clear first to replace them.
            foreach (Sequence seq in inputSq)
            {
                Item item = new Item();
                item.Read(seq);
                m_Items.Add(item);
            }
        }

        //------------------------------------------------------------------------
        //  Method: Write
        //------------------------------------------------------------------------
        public void Write(SQ outputSq)
        {
            // Each item opens its own new entry in outputSq, so the written order matches the list
            // order.
            foreach (Item item in m_Items)
            {
                item.Write(outputSq);
            }
        }

        //------------------------------------------------------------------------
        //  Method: Write
        //------------------------------------------------------------------------
        public void Write(Sequence outputMsg)
        {
            // Wraps the items in a new SQ tagged ContentItemModifierSequence and adds it to the
            // message with the Replace duplicate flag. An empty collection still yields an SQ with
            // no items when this method is called directly.
            SQ outputSq = new SQ(DicomTag.ContentItemModifierSequence);
            Write(outputSq);
            outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
        }

        //------------------------------------------------------------------------
        //  Method: Copy
        //------------------------------------------------------------------------
        public Collection CopyTo(Collection to)
        {
            // Appends a copy of each item to the target without clearing it, so items already in
            // the target stay ahead of the copied ones.
            foreach (Item item in m_Items)
            {
                to.m_Items.Add(item.Copy());
            }

            return to;
        }

        /// <summary>
        /// Copies into a new, empty Collection. Mandatory is not carried over by CopyTo, so the
        /// copy starts as Unspecified.
        /// </summary>
        public Collection Copy()
        {
            return CopyTo(new Collection());
        }

        //------------------------------------------------------------------------
        //  Method: Clear
        //------------------------------------------------------------------------
        public void Clear()
        {
            m_Items.Clear();
        }

        //------------------------------------------------------------------------
        //  Enumerator: Enumerator
        //------------------------------------------------------------------------
        public Enumerator GetEnumerator()
        {
            // A public GetEnumerator that returns a type with MoveNext and Current is enough for
            // foreach over a Collection to yield typed Item values.
            return new Enumerator(this);
        }

        //------------------------------------------------------------------------
        //  Enumerator Class: Enumerator
        //------------------------------------------------------------------------
        public class Enumerator
        {
            //-- Method
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starting at -1 means the first MoveNext moves to index 0. Reading Current before
                // that, or after MoveNext has returned false, hits the indexer's range check and
                // throws.
                nIndex = -1;
            }

            //-- Method
            public bool MoveNext()
            {
                nIndex++;
                // Count is read on every step, so items appended during a loop are visited, and a
                // Clear during the loop ends it at the next step.
                return (nIndex < m_Collection.Count);
            }

            //-- Access: Current
            public Item Current
            {
                get
                {
                    return m_Collection[nIndex];
                }
            }


            //-- Attribute
            private int nIndex;
            private Collection m_Collection;
        }

        //------------------------------------------------------------------------
        //  Attribute: ArrayList
        //------------------------------------------------------------------------
        private ArrayList m_Items = new ArrayList();
        /// <summary>
        /// Unspecified means that, under Item.DoWrite's rule, this sequence is written only when it
        /// holds at least one item.
        /// </summary>
        private Mandatories m_Mandatory = Mandatories.Unspecified;
    }
}
