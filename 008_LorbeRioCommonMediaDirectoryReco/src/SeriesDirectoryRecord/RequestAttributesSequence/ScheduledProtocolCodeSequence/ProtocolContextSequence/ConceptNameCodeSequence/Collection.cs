/*
 * Keeps an ordered list of ConceptNameCodeSequence items and moves them between this model and SQ
 * data elements. Read builds one Item for each Sequence in the input SQ. Write asks each Item to
 * write itself into an SQ, and the Sequence overload puts that SQ into the message under the
 * ConceptNameCodeSequence tag. A nested Enumerator lets foreach walk the items through the
 * bounds-checked indexer.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords.SeriesDirectoryRecord.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence;

public class Collection
{
    /// <summary>
    /// Untyped list: the indexer, Dump, Write and CopyTo cast entries to Item.
    /// </summary>
    private ArrayList m_Items = new();
    private Mandatories m_Mandatory = Mandatories.Optional;

    public Item this[int index]
    {
        get
        {
            if ((index < 0) || (index >= m_Items.Count))
            {
                var Err = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",
                    index.ToString());
                throw new ArgumentOutOfRangeException("index", index, Err);
            }

            return (Item)m_Items[index];
        }
        set
        {
            // The setter only replaces an existing slot. With 3 items, index 3 throws, so use
            // Append to grow the list.
            if ((index < 0) || (index >= m_Items.Count))
            {
                var Err = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",
                    index.ToString());
                throw new ArgumentOutOfRangeException("index", index, Err);
            }

            m_Items[index] = value;
        }
    }

    public Mandatories Mandatory
    {
        get => m_Mandatory;
        set => m_Mandatory = value;
    }

    /// <summary>
    /// Creates an empty Item, adds it at the end and returns it so the caller can fill it in.
    /// </summary>
    public Item Append()
    {
        var Value = new Item();
        Append(Value);
        return Value;
    }

    public Item Append(Item value)
    {
        m_Items.Add(value);
        return value;
    }

    public int Count => m_Items.Count;

    public string Dump(string margin)
    {
        string Result;
        try
        {
            var Res = new StringBuilder();
            Res.Append(margin + "ConceptNameCodeSequence\r\n");
            var nCount = 0;
            foreach (Item Item in m_Items)
            {
                // Items are numbered from 0. Their headers are indented by two spaces and their
                // contents by four, relative to margin.
                Res.Append(margin + "  Item " + nCount + "\r\n");
                nCount += 1;
                Res.Append(margin + "  " + Item.Dump(margin + "    "));
            }

            Result = Res.ToString();
        }
        catch (Exception Exc)
        {
            // Any exception is logged when the error level is enabled and replaced by a marker
            // string, so Dump does not throw.
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, Exc);
            Result = "*** Dump Error ***";
        }

        return Result;
    }

    public void Validate()
    {
        var C = m_Items.Count;
        for (var i = 0; i < C; i++) this[i].Validate();
    }

    public void Read(SQ inputSq)
    {
        // Read adds to the items already held, so call Clear first for a fresh read.
        foreach (Sequence sq in inputSq)
        {
            var Item = new Item();
            Item.Read(sq);
            m_Items.Add(Item);
        }
    }

    public void Write(SQ outputSq)
    {
        foreach (Item Item in m_Items) Item.Write(outputSq);
    }

    public void Write(Sequence outputMsg)
    {
        var outputSq = new SQ(DicomTag.ConceptNameCodeSequence);
        Write(outputSq);
        // Replace means an SQ already in outputMsg with this tag is overwritten.
        outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    }

    public Collection CopyTo(Collection to)
    {
        // Copies are added after any items the target already holds.
        foreach (Item item in m_Items) to.m_Items.Add(item.Copy());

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
        private readonly Collection m_Collection;
        private int nIndex;

        public Enumerator(Collection collection)
        {
            m_Collection = collection;
            // Starting at -1 makes the first MoveNext land on index 0. Reading Current before that
            // throws through the indexer.
            nIndex = -1;
        }

        public bool MoveNext()
        {
            nIndex += 1;
            return nIndex < m_Collection.Count;
        }

        public Item Current => m_Collection[nIndex];
    }
}
