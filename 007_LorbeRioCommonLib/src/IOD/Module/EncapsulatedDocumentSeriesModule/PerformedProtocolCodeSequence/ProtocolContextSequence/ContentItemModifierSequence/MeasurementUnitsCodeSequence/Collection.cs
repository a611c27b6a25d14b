/*
 * Keeps an ordered list of Item objects for the sequence written under tag (0040,08EA), and moves
 * them to and from the data-element layer. Read turns each Sequence of an incoming SQ into a new
 * Item. Write(Sequence) builds a fresh SQ, lets every Item add its own sequence item, and attaches
 * the SQ to the output message. Copy, Dump and Validate walk the same list in order.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
    public class Collection
    {
        /// <summary>
        /// Untyped list; the indexer and the foreach loops cast every element back to Item.
        /// </summary>
        private ArrayList	m_Items = new ArrayList();
        public Item this[int index] {
            get {
                // Both bounds are checked, so a bad index fails with ArgumentOutOfRangeException
                // naming the index; with three items, -1 or 3 throws here.
                if(index < 0 || index >= m_Items.Count) {
                    string text = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, text);
                }
                return (Item)m_Items[index];
            }
            set {
                // The setter only replaces an existing slot and never grows the list, so new
                // entries go through Append.
                if(index < 0 || index >= m_Items.Count) {
                    string text = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
                    throw new System.ArgumentOutOfRangeException("index", (object)index, text);
                }
                m_Items[index] = value;
            }
        }
        private Mandatories	m_Mandatory = Mandatories.Unspecified;
        public Mandatories	Mandatory {
            get {return m_Mandatory;}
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
        public int Count { get { return m_Items.Count; } }
        public string Dump(string margin)
        {
            try {
                StringBuilder d = new StringBuilder();
                d.Append(margin + "MeasurementUnitsCodeSequence" + "\r\n");
                int j=0;
                // Each item gets an "Item j" heading counting from 0, followed by its own dump
                // indented two more spaces.
                foreach(Item item in m_Items) {
                    d.Append(margin + "  " + "Item " + j.ToString() + "\r\n");
                    j++;
                    d.Append(margin + "  " + item.Dump(margin + "    "));

                }
            return d.ToString();
            }
            catch (Exception exp) {
                // A failure while building the text is logged only when Error level is enabled,
                // and the caller gets a fixed marker string instead of a partial dump.
                if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                LogMsg.Error(LogInfo.Subsystem, exp);
            }
            return "*** Dump Error ***";
        }
        public void Validate()
        {
            // Goes through the indexer in list order; an exception from one item stops validation
            // of the rest.
            for(int i=0,iEnd=m_Items.Count;i != iEnd;++i) {
                this[i].Validate();
            }
        }
        public void Read(SQ inputSq)
        {
            // Items are appended to whatever is already held, so reading twice without Clear
            // doubles the list.
            foreach(Sequence msg in inputSq)
            {
                Item item = new Item();
                item.Read(msg);
                m_Items.Add(item);
            }//foreach
        }//Read()
        public void Write(SQ outputSq)
        {
            foreach(Item item in m_Items) {
                item.Write(outputSq);
            }
        }
        // Write to item
        public void Write(Sequence outputMsg)
        {
            // A new SQ is built on each call, so it holds exactly the current items, one sequence
            // item per Item in list order.
            SQ sq = new SQ(new DicomTag(0x0040, 0x08EA));
            Write(sq);
            outputMsg.Add(sq, Sequence.DupFlag.Replace);
        }
        public Collection CopyTo(Collection to) {
            foreach(Item item in m_Items)
            {
                // The copies are appended after any items the target already has; the target is
                // not cleared first.
                to.m_Items.Add(item.Copy());
            }
            return to;
        }
        public Collection Copy() {
            return this.CopyTo(new Collection());
        }
        public void Clear() {
            m_Items.Clear();
        }
        public class Enumerator
        {
            int				nIndex;
            Collection     	m_Collection;
            public Enumerator(Collection collection)
            {
                m_Collection = collection;
                // Starting at -1 makes the first MoveNext land on 0; Current read before that, or
                // after MoveNext returns false, throws from the indexer.
                nIndex = -1;
            }
            public bool MoveNext()
            {
                nIndex++;
                return (nIndex < m_Collection.Count);
            }
            public Item Current { get { return m_Collection[nIndex]; } }
        }
        public Collection.Enumerator GetEnumerator() {
            return new Collection.Enumerator(this);
        }
    }// class Collection
}//namespace
