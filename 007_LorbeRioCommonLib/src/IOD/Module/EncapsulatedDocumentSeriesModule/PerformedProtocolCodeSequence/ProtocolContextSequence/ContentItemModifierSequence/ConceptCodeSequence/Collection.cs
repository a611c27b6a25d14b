/*
 * Keeps the items of a ConceptCodeSequence in a list and moves them to and from the DICOM
 * data-element layer. Items enter through Read, which builds one Item per nested Sequence, or
 * through Append and CopyTo. Write either adds each item to a caller's SQ or wraps them in a new
 * SQ tagged ConceptCodeSequence that replaces any such element already in the target. Validate,
 * Dump and the Enumerator all walk the same list in insertion order, and the Enumerator reads
 * through the bounds-checked indexer.
 */
using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.ConceptCodeSequence
{
  public class Collection
  {

    /// <summary>
    /// Holds only Item objects, because Append, Read and CopyTo add nothing else; the indexer and
    /// the foreach loops cast each entry back to Item.
    /// </summary>
    private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
    /// <summary>
    /// Both accessors reject an index outside 0..Count-1, so the setter can only replace an
    /// existing entry; use Append to grow the list.
    /// </summary>
    public Item this[int index]
    {
      get
      {
            if (index < 0 || index >= m_Items.Count)
            {
                string Msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                throw new ArgumentOutOfRangeException("index", index, Msg);
            }
        return (Item)m_Items[index];
      }
      set
      {
            if (index < 0 || index >= m_Items.Count)
            {
                string Msg = string.Format("Sequence ConceptCodeSequence element #{0} does not exist", index.ToString());
                throw new ArgumentOutOfRangeException("index", index, Msg);
            }
        m_Items[index] = value;
      }
    }

    /// <summary>
    /// Defaults to Unspecified and is only stored and returned here; nothing else in this class
    /// reads it.
    /// </summary>
    private Mandatories m_Mandatory = Mandatories.Unspecified;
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

    public Item Append()
    {
      Item newItem = new Item();
      return Append(newItem);
    }

    /// <summary>
    /// Returns the same reference it was given, so the caller can fill the item after adding it.
    /// </summary>
    public Item Append(Item value)
    {
      m_Items.Add(value);
      return value;
    }

    public int Count
    {
      get
      {
        return m_Items.Count;
      }
    }

    /// <summary>
    /// Writes a header line, then for each item an "Item n" line numbered from 0 and the item's own
    /// dump. The item's text is prefixed with the margin plus two spaces, and the item gets the
    /// margin plus four spaces. Any exception is logged at Error level when that level is enabled,
    /// and a fixed marker string is returned instead of throwing.
    /// </summary>
    public string Dump(string margin)
    {
      StringBuilder dump;
      try
      {
        dump = new StringBuilder();
        dump.Append(margin + "ConceptCodeSequence" + "\r\n");
        int iNumber = 0;
        foreach (Item item in m_Items)
        {
          dump.Append(margin + "  Item " + iNumber.ToString() + "\r\n");
          iNumber++;
          dump.Append((margin + "  " + item.Dump(margin + "    ")));
        }
        return dump.ToString();
      }
      catch (Exception exception)
      {
        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
        {
          LogMsg.Error(LogInfo.Subsystem, exception);
        }
        return ("*** Dump Error ***");
      }
    }

    public void Validate()
    {
      // The count is read once before the loop, and each item validates itself through the
      // bounds-checked indexer.
      int iCount = m_Items.Count;
      for (int iIndex = 0; iIndex < iCount; iIndex++)
      {
        this[iIndex].Validate();
      }
    }

    // Sequence ConceptCodeSequence read
    public void Read(SQ inputSq)
    {
      // Appends without clearing first, so reading into a collection that already holds items, or
      // reading twice, keeps the older items in front.
      foreach (Sequence inputMsg in inputSq)
      {
        Item v = new Item();
        v.Read(inputMsg);
        m_Items.Add(v);
      }
    }

    // Sequence ConceptCodeSequence write
    public void Write(SQ outputSq)
    {
      // Each item adds its own new entry to outputSq, so the output order matches the list order.
      foreach (Item v in m_Items)
      {
        v.Write(outputSq);
      }
    }

    // Sequence ConceptCodeSequence write
    public void Write(Sequence outputMsg)
    {
      // Replace makes sure the target ends up with exactly this sequence under the
      // ConceptCodeSequence tag, even when one is already present.
      SQ outputSq = new SQ(DicomTag.ConceptCodeSequence);
      Write(outputSq);
      outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    }

    /// <summary>
    /// Adds copies after whatever `to` already holds, and does not clear it first.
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

    // Try allowing foreach to work on the Collection
    public Enumerator GetEnumerator()
    {
      return new Enumerator(this);
    }

    /// <summary>
    /// Satisfies the pattern that foreach looks for, so loops over a Collection get typed Item
    /// values without a cast.
    /// </summary>
    public class Enumerator
    {
      private int nIndex;
      private Collection m_Collection;

      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        // Starts before the first item, so the first MoveNext lands on index 0.
        nIndex = -1;
      }

      public bool MoveNext()
      {
        nIndex++;
        // Count is read again on every call, so items appended during a loop are visited.
        return (nIndex < m_Collection.Count);
      }

      public Item Current
      {
        get
        {
          // Goes through the checked indexer, so reading Current before the first MoveNext, or
          // after MoveNext has returned false, throws ArgumentOutOfRangeException.
          return m_Collection[nIndex];
        }
      }

    }

  }
}
