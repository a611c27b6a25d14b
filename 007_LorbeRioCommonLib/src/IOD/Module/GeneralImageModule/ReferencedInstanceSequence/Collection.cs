/*
 * Holds an ordered list of Item objects for the DICOM Referenced Instance Sequence and moves them
 * between that list and the library's SQ and Sequence types. Read turns each nested Sequence of an
 * SQ into a new Item. Write does the reverse, and its Sequence overload wraps the items in a fresh
 * SQ for tag (0008,114A). Copy and CopyTo clone the items one by one through Item.Copy, and a
 * small Enumerator class lets foreach walk the collection.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.GeneralImageModule.ReferencedInstanceSequence
{
public class Collection 
{
    /// <summary>
    /// The list is untyped, but every entry is expected to be an Item, because the indexer, Dump
    /// and Write all cast entries to Item.
    /// </summary>
    private ArrayList m_Items = new ArrayList();
    /// <summary>
    /// Starts as Unspecified. Item.DoWrite reads this setting to decide whether an empty collection
    /// is still written.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;

    /// <summary>
    /// Gets or sets the <see cref="Item"/> with the specified index.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns></returns>
    public Item this[int index]
    {
        get
        {
            // Both accessors only reach slots that already exist, and the setter cannot grow the
            // list, so new entries must go through Append.
            if (index < 0 || index >= m_Items.Count) {
                string msg = string.Format("Sequence ReferencedInstanceSequence element #{0} does not exist", index.ToString ());
                throw new ArgumentOutOfRangeException("index", index, msg);
            }
            return (Item) m_Items[index];
        }
        set 
        { 
            if (index < 0 || index >= m_Items.Count) {
                string msg = string.Format ("Sequence ReferencedInstanceSequence element #{0} does not exist", index.ToString ());
                throw new ArgumentOutOfRangeException ("index", index, msg);
            }
            m_Items[index] = value;
        }
    }

	public  Mandatories Mandatory {
		get { return m_Mandatory; }
		set { m_Mandatory = value; }
	}

    public Item Append()
    {
        Item appendedItem = new Item();
        return Append(appendedItem);
    }

    public Item Append(Item value)
    {
        m_Items.Add(value);
        return value;
    }
    /// <summary>
    /// Gets the count.
    /// </summary>
    /// <value>The count.</value>
    public int Count
    {
        get { return m_Items.Count; }
    }

    public string Dump(string margin)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(margin + "ReferencedInstanceSequence\r\n");

            int itemIndex = 0;
            foreach (Item item in m_Items)
            {
                sb.Append (margin + "  Item " + itemIndex + "\r\n");
                itemIndex++;
                // Each item's own dump gets the margin plus two spaces, with four spaces of margin
                // passed inward. The "Item n" headers count from 0.
                sb.Append(margin + "  " + item.Dump(margin + "    "));
            }
            return sb.ToString();
        }
        catch(Exception ex)
        {
            // Any exception while dumping is logged at Error level when that level is enabled, and
            // a fixed marker string is returned instead of throwing.
            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
            {
                LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
            }
            return "*** Dump Error ***";
        }
    }
    
    public void Validate()
    {
        // The count is read once before the loop, and each item is fetched through the
        // range-checked indexer in order.
        for (int itemIndex = 0, itemCount=m_Items.Count; itemIndex<itemCount; itemIndex++)
        {
            Item item = this[itemIndex];
            item.Validate();
        }
    }

    public void Read(SQ inputSq)
    {
        // Items that are read are added after any already held, so call Clear first to replace the
        // contents.
        foreach (Sequence inputMsg in inputSq)
        {
            Item item = new Item();
            item.Read(inputMsg);
            m_Items.Add(item);
        }
    }

    public void Write(SQ outputSq)
    {
        foreach (Item item in m_Items) {
            item.Write(outputSq);
        }
	}

    public void Write(Sequence outputMsg)
    {
        // Builds a fresh SQ tagged (0008,114A) and fills it with one nested item per Item before
        // adding it to outputMsg with the Replace flag.
        SQ outputSq = new SQ(new DicomTag(0x0008, 0x114A));
        Write(outputSq);
        outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    }

    /// <summary>
    /// Makes a deep copy through Item.Copy. The copies are added after whatever 'to' already holds,
    /// and 'to' is returned so calls can be chained.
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

    public class Enumerator
    {
        private int nIndex;
        private Collection m_Collection;
        public Enumerator(Collection collection)
        {
            m_Collection = collection;
            nIndex = -1;
        }
        /// <summary>
        /// The index starts at -1, so the first call moves to index 0. On an empty collection the
        /// first call returns false at once.
        /// </summary>
        public bool MoveNext()
        {
            nIndex++;
            return (nIndex < m_Collection.Count);
        }
        public Item Current
        {
            // Reading Current before MoveNext, or after MoveNext has returned false, hits the
            // indexer's range check and throws ArgumentOutOfRangeException.
            get { return m_Collection[nIndex]; }
        }
    }
    public Collection.Enumerator GetEnumerator()
    {
        return new Enumerator(this);
    }
}
}
