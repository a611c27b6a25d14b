/*
 * Keeps the items of the Referenced SOP Sequence in an ArrayList and converts them to and from an
 * SQ element with tag (0008,1199). Read adds one Item for each item sequence in the input, and
 * Write emits one item for each stored Item. The indexer, Validate, Copy and the Enumerator all
 * work on the same list.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using System.Collections;
namespace LorbeRio.Common.Lib.IOD.Module.StorageCommitmentRequest.ReferencedSOPSequence
{
/// <summary>
/// ReferencedSOPSequence
/// </summary>
public class Collection
{
    private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
    /// <summary>
    /// Get and set both reject an index outside 0..Count-1 with ArgumentOutOfRangeException, so the
    /// setter can only replace an item and never grows the list; Append does that.
    /// </summary>
    public Item this[int index]
    {
        get
        {
            if (index < 0 || index >= m_Items.Count)
            {
                string errorInfo = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
                throw new ArgumentOutOfRangeException("index", index, errorInfo);
            }
            return (Item)m_Items[index];
        }
        set
        {
            if (index < 0 || index >= m_Items.Count)
            {
                string errorInfo = string.Format("Sequence ReferencedSOPSequence element #{0} does not exist", index.ToString());
                throw new ArgumentOutOfRangeException("index", index, errorInfo);
            }
            m_Items[index] = value;
        }
    }
    /// <summary>
    /// Read only by the owning module's DoWrite, which skips the sequence on DontSend and writes it
    /// when empty on ReqEmpty. CopyTo does not carry it over.
    /// </summary>
    private Mandatories m_Mandatory = Mandatories.Unspecified;
    public Mandatories Mandatory
    {
        get{return m_Mandatory;}
        set{ m_Mandatory = value;}
    }
    public Item Append()
    {
        Item item = new Item();
        return Append(item);
    }
    /// <summary>
    /// Stores the given instance itself and returns it; null is not checked.
    /// </summary>
    public Item Append(Item value)
    {
        m_Items.Add(value);
        return (Item) value;
    }
    public int Count
    {
        get { return m_Items.Count;}
    }
    /// <summary>
    /// Items are numbered from 0 under a header line. Each item's dump gets a margin four spaces
    /// deeper.
    /// </summary>
    public string Dump(string margin)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(margin + "ReferencedSOPSequence\r\n");
            int n = 0;
            foreach(Item item in m_Items)
            {
                sb.Append(margin + "  Item " + n.ToString() + "\r\n");
                ++n;
                sb.Append(margin + "  " + item.Dump(margin+"    "));
            }
            return sb.ToString();
        }
        catch(Exception ex)
        {
            if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
            {
                LogMsg.Error(LogInfo.Subsystem, ex);
            }
            return "*** Dump Error ***";
        }
    }
    /// <summary>
    /// Indexes through the list, so an item's own Validate errors reach the caller unhandled.
    /// </summary>
    public void Validate()
    {
        int n = m_Items.Count;
        for(int j = 0; j < n; ++j)
        {
            this[j].Validate();
        }
    }
    /// <summary>
    /// Does not clear first: each item sequence in the input becomes a new Item appended after any
    /// already held.
    /// </summary>
    public void Read(SQ inputSq)
    {
        foreach(Sequence msg in inputSq)
        {
            Item item = new Item();
            item.Read(msg);
            m_Items.Add(item);
        }
    }
    public void Write(SQ outputSq)
    {
        foreach(Item item in m_Items)
        {
            item.Write(outputSq);
        }
    }
    /// <summary>
    /// Builds a fresh SQ, fills it item by item, and adds it with Replace, so a sequence already in
    /// the message with this tag is not duplicated.
    /// </summary>
    public void Write(Sequence outputMsg)
    {
        SQ outputSq = new SQ(new DicomTag(0x0008, 0x1199));
        Write(outputSq);
        outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    }
    /// <summary>
    /// Appends copies to whatever the target already holds. Only the items are copied, and the
    /// target keeps its own Mandatory.
    /// </summary>
    public Collection CopyTo(Collection to)
    {
        foreach(Item item in this.m_Items)
        {
            to.m_Items.Add(item.Copy());
        }
        return to;
    }
    public Collection Copy()
    {
        return this.CopyTo(new Collection());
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
    /// Lets foreach work through the GetEnumerator pattern. The index starts at -1 so the first
    /// MoveNext lands on item 0. Count is re-read on each step, so items appended during a loop are
    /// also visited. Reading Current before the first MoveNext or after the end throws through the
    /// indexer.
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

        public Item Current
        {
            get
            {
                return m_Collection[nIndex];
            }
        }

        public bool MoveNext()
        {
            nIndex++;
            
            return nIndex < m_Collection.Count;
        }
    }
}
}
