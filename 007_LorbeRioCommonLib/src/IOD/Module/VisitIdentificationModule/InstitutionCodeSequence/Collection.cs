/*
 * Keeps an ordered ArrayList of Item objects for one sequence element. Read appends one Item for
 * each Sequence in an input SQ. Write emits one sequence item per stored Item, in the same order.
 * The Sequence overload of Write first wraps those items in a new SQ with tag 0x00080082 and adds
 * it with the Replace flag. The indexer, Validate, Dump, Copy and the nested Enumerator all walk
 * the same list by position.
 */
using System;
using System.Text;
using System.Collections;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;


namespace LorbeRio.Common.Lib.IOD.Module.VisitIdentificationModule.InstitutionCodeSequence {
/// <summary>Begin -- Collection.Item</summary>
public class Collection
{
    #region	Collection Class Attributes

    private ArrayList           m_Items    = new ArrayList();           /// Array of Items

    /// <summary>
    /// Only stored and returned here; neither Write nor Validate of this class reads it.
    /// </summary>
    private Mandatories         m_Mandatory = Mandatories.Unspecified;
    #endregion	Collection Class

    #region	Collection Class Methods

    public Item this[int index]
    {
        get
        {
            // Valid indexes run from 0 to Count-1, so on an empty collection every index throws.
            if (index < 0 || index >= m_Items.Count)
            {
                string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                throw new ArgumentOutOfRangeException("index", index, msg);
            }

            return (Item)m_Items[index];
        }

        set
        {
            // Out of Index Exception Process
            if (index < 0 || index >= m_Items.Count)
            {
                string msg = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
                throw new ArgumentOutOfRangeException("index", index, msg);
            }
            // The setter can only replace an existing slot; new items must go through Append.
            m_Items[index] = value;
        }
    }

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

    /// <summary>
    /// Stores the caller's reference as it is and returns it, so later changes made through that
    /// reference show up in the collection.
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

    /// <summary>
    /// With margin "" and two items, the text is a header line, then "  Item 0" followed by "  "
    /// plus the first item's dump, then the same for Item 1. Any exception is logged at Error level
    /// when that level is enabled, and the marker string is returned instead.
    /// </summary>
    public string Dump(string margin)
    {
        try
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(margin + "InstitutionCodeSequence\r\n");
            int itemNumber = 0;
            foreach (Item item in m_Items)
            {
                buffer.Append(margin + "  Item " + itemNumber + "\r\n");
                itemNumber++;
                buffer.Append(margin + "  " + item.Dump(margin + "    "));
            }

            return buffer.ToString();
        }
        catch(Exception ex)
        {
            // Log error (and ignore it)
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Error) == true)
            {
                LogMsg.Error(LogInfo.Subsystem, ex);
            }
            return "*** Dump Error ***";
        }
    }

    public void Validate()
    {
        int itemCount = m_Items.Count;
        for (int i = 0; i < itemCount; i++)
        {
            this[i].Validate();
        }
    }

    /// <summary>
    /// Appends without clearing, so reading into a non-empty collection keeps the old items ahead
    /// of the new ones.
    /// </summary>
    public void Read(SQ inputSq)
    {
        foreach (Sequence seq in inputSq)
        {
            Item item = new Item();
            item.Read(seq);
            m_Items.Add(item);
        }
    }

    public void Write(SQ outputSq)
    {
        foreach (Item item in m_Items)
        {
            item.Write(outputSq);
        }
    }

    public void Write(Sequence outputMsg)
    {
        SQ outputSq = new SQ(0x00080082);
        Write(outputSq);
        outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    }
    /// <summary>
    /// Appends copies to `to` without clearing it first, and leaves its Mandatory unchanged.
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
        return CopyTo(new Collection());
    }
    public void Clear()
    {
        m_Items.Clear();
    }
    #endregion

    #region	Enumerator Class

    /// <summary>Method : InstitutionCodeSequence.GetEnumerator() -- Enumerators</summary>
    public Enumerator GetEnumerator()
    {
        return (new Enumerator(this));
    }

    public class Enumerator
    {
        private int         nIndex;
        private Collection  m_Collection;

        public Enumerator(Collection collection)
        {
            m_Collection    = collection;
            // Starts before the first item, so the first MoveNext lands on 0. Current goes through
            // the indexer, so reading it before MoveNext or past the end throws.
            nIndex   = -1;
        }
        public Boolean MoveNext()
        {
            nIndex++;
            return (nIndex < m_Collection.Count);
        }
        public Item Current
        {
            get { return (m_Collection[nIndex]); }
        }
    }
    #endregion	Enumerator Class
}	/// <summary>End -- Collection.Item</summary>
}	/// <summary>End -- namespace</summary>
