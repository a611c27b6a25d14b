/*
 * Keeps an ordered list of graphic layer items together with the Mandatory setting the owning
 * module checks before writing. Read fills the list from an SQ element, one Item per nested
 * sequence. Write builds an SQ under tag 0x00700060 from the items in list order. Validate and the
 * Enumerator reach items through the bounds-checked indexer.
 */
namespace LorbeRio.Common.Lib.IOD.Module.GraphicLayerModule.GraphicLayerSequence;

using DataElement;
using LorbeRio.Logger;
using System;
using System.Collections;
using System.Text;

/**
 * @ingroup LorbeRioLib_IOD_Module
 */
public class Collection
{
    // Data

    private ArrayList m_Items = new ArrayList();
    /// <summary>
    /// Unspecified is neither DontSend nor ReqEmpty, so the module writes this sequence only when
    /// it holds items.
    /// </summary>
    private Mandatories m_Mandatory = Mandatories.Unspecified;

    // Properties

    public Item this[int index]
    {
        get
        {
            // An index of -1 or of Count raises ArgumentOutOfRangeException carrying the item
            // number in its message.
            if (index < 0 || index >= m_Items.Count)
            {
                string msg = string.Format("Sequence GraphicLayerSequence element #{0} does not exist", index.ToString());
                throw new ArgumentOutOfRangeException("index", index, msg);
            }
            return (Item) m_Items[index];
        }

        set
        {
            if (index < 0 || index >= m_Items.Count)
            {
                string msg = string.Format("Sequence GraphicLayerSequence element #{0} does not exist", index.ToString());
                throw new ArgumentOutOfRangeException("index", index, msg);
            }
            m_Items[index] = value;
        }
    }

    public Mandatories Mandatory
    {
        get { return m_Mandatory; }
        set { m_Mandatory = value; }
    }

    // Methods

    public Item Append()
    {
        Item newItem = new Item();
        return Append(newItem);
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


    public string Dump(string margin)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(margin +
                      "GraphicLayerSequence\r\n");

            int nItem = 0;
            foreach (Item item in m_Items)
            {
                sb.Append(margin +
                          "  Item " +
                          nItem.ToString() +
                          "\r\n");
                nItem++;
                sb.Append(margin +
                          "  " +
                          item.Dump(margin +
                                    "    "));
            }
            return sb.ToString();
        }
        catch (Exception e)
        {
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
            {
                LogMsg.Error(LogInfo.Subsystem,
                                e);
            }

            return "*** Dump Error ***";
        }
    }

    public void Validate()
    {
        int nCount = m_Items.Count;
        for (int nI = 0; nI < nCount; nI++)
        {
            this[nI].Validate();
        }
    }

    public void Read(SQ inputSq)
    {
        Item item;
        foreach (Sequence seq in inputSq)
        {
            item = new Item();
            // Items are added after any already held, so reading into a non-empty collection keeps
            // the old items as well.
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
        // The items are written into a new SQ first, and only the finished SQ is added to
        // outputMsg.
        SQ sq = new SQ(0x00700060);
        Write(sq);
        outputMsg.Add(sq, Sequence.DupFlag.Replace);
    }

    /// <summary>
    /// Item copies are appended after whatever `to` already holds. Mandatory is not copied, so a
    /// collection made by Copy starts at Unspecified.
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

    public Enumerator GetEnumerator()
    {
        return new Enumerator(this);
    }

    public class Enumerator
    {
        private int nIndex;
        private Collection m_Collection;

        public Enumerator(Collection collection)
        {
            m_Collection = collection;
            // Starting at -1 makes the first MoveNext land on item 0. Reading Current before that,
            // or after MoveNext has returned false, throws from the indexer.
            nIndex = -1;
        }

        public bool MoveNext()
        {
            nIndex++;
            return ( nIndex < m_Collection.Count );
        }

        public Item Current
        {
            get { return m_Collection[nIndex]; }
        }
    }
}
