using System;
using System.Collections;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence
{
  /// <summary>Implementation of the AnatomicRegionModifierSequence Sequence of Items</summary>
  public class Collection
  {
    /// <summary>Access operator for individual items</summary>
    public Item this[int index]
    {
      get 
      {
        // Both accessors check bounds before the list is touched, so a bad index raises
        // ArgumentOutOfRangeException naming AnatomicRegionModifierSequence.
        if ((index<0) || (index>=m_Items.Count))
        {
          string msg = String.Format("Sequence AnatomicRegionModifierSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", (object)index, msg);
        }
        return (Item)m_Items[index];
      }
      // The setter only replaces an existing slot. Index Count is rejected, so new items have to
      // go through Append.
      set 
      {
        if ((index<0) || (index>=m_Items.Count))
        {
          string msg = String.Format("Sequence AnatomicRegionModifierSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", (object)index, msg);
        }
        m_Items[index] = value;
      }
    }

    /// <summary>Mandatory level of sequence attribute</summary>
    public Mandatories Mandatory
    {
      get { return m_Mandatory; }
      set { m_Mandatory = value; }
    }

    /// <summary>Create and append a new Item</summary>
    public Item Append()
    {
      // The new empty item is both stored and returned, so the caller fills it in place after
      // appending.
      Item newItem = new Item();
      return Append(newItem);
    }

    /// <summary>Append an existing Item</summary>
    public Item Append(Item value)
    {
      // The instance itself is stored, not a copy. Appending one item twice gives two entries
      // sharing one object, and later changes through the caller's reference show up here.
      m_Items.Add(value);
      return value;
    }

    /// <summary>Number of Items in sequence</summary>
    public int Count { get { return m_Items.Count; } }

    /// <summary>AnatomicRegionModifierSequence</summary>
    private ArrayList m_Items = new ArrayList();
    private Mandatories m_Mandatory = Mandatories.Unspecified;

    /// <summary>
    /// Dumps the AnatomicRegionModifierSequence
    /// </summary>
    public string Dump(string margin)
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        // The header line is written even when there are no items.
        sb.Append(String.Format("{0}AnatomicRegionModifierSequence\r\n", margin));
        int i=0;
        foreach(Item item in m_Items)
        {
          // Items are numbered from 0, matching the indexer. Item text is indented four spaces
          // deeper than the margin.
          sb.Append(String.Format("{0}  Item {1}\r\n", margin, i.ToString()));
          ++i;
          sb.Append(String.Format("{0}  {1}", margin, item.Dump(margin+"    ")));
        }
        return sb.ToString();
      }
      catch(Exception e)
      {
        // Any failure is logged, if error logging is enabled, and swallowed. The caller gets a
        // marker string instead of an exception.
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
        {
          LogMsg.Error(LogInfo.Subsystem, e);
        }
        return "*** Dump Error ***";
      }
    }

    /// <summary>
    ///	Validation of IOD or Module after being parsed
    /// </summary>
    public void Validate()
    {
      // Each item is reached through the bounds-checked indexer, in sequence order.
      int n=m_Items.Count;
      for(int i=0; i<n; ++i)
      {
        this[i].Validate();
      }
    }

    /// <summary>Read the items off an AnatomicRegionModifierSequence</summary>
    public void Read(Common.Lib.DataElement.SQ inputSq)
    {
      // New items are added after any already held. Clear first if the collection should contain
      // only what inputSq holds.
      foreach(Common.Lib.DataElement.Sequence s in inputSq)
      {
        // A fresh Item per input item means nothing is shared with the source dataset.
        Item i=new Item();
        i.Read(s);
        m_Items.Add(i);
      }
    }

    /// <summary>Write AnatomicRegionModifierSequence into dataset</summary>
    public void Write(Common.Lib.DataElement.SQ outputSq)
    {
      foreach(Item item in m_Items)
      {
        // Each item adds its own entry to outputSq, keeping collection order.
        item.Write(outputSq);
      }
    }

    /// <summary>Write AnatomicRegionModifierSequence into dataset</summary>
    public void Write(Common.Lib.DataElement.Sequence outputMsg)
    {
      // The SQ is built and filled before it goes into the message. An empty collection still
      // yields an empty AnatomicRegionModifierSequence.
      SQ sq = new SQ(Common.Lib.DataElement.DicomTag.AnatomicRegionModifierSequence);
      Write(sq);
      // Replace overwrites an AnatomicRegionModifierSequence already in outputMsg rather than
      // duplicating it.
      outputMsg.Add(sq, Sequence.DupFlag.Replace);
    }

    /// <summary>
    /// Copy to a new instance
    /// </summary>
    public Collection CopyTo(Collection to)
    {
      foreach(Item item in m_Items)
      {
        // Each entry is a new Item from Item.Copy, with every data element copied. Items already
        // in 'to' are kept, and the copies follow them.
        to.m_Items.Add(item.Copy());
      }
      return to;
    }

    /// <summary>
    /// Copy to a new instance
    /// </summary>
    public Collection Copy()
    {
      // Starting from a new, empty target, the result holds exactly the copies in the same order.
      return CopyTo(new Collection());
    }

    /// <summary>
    /// Remove all items from the sequence
    /// </summary>
    public void Clear()
    {
      m_Items.Clear();
    }

    /// <summary>Enumerator for iterating through items.</summary>
    public class Enumerator
    {
      private int nIndex;
      private Collection m_Collection;

      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        // The index starts before the first item, so MoveNext must be called before Current is
        // read.
        nIndex = -1;
      }

      /// <summary>Move enumerator to next item</summary>
      public bool MoveNext()
      {
        nIndex++;
        // Count is read on every step, so items appended during iteration are visited. Changes are
        // not detected.
        return (nIndex < m_Collection.Count);
      }

      /// <summary>Return current item</summary>
      public Item Current { get { return m_Collection[nIndex]; } }
    }

    /// <summary>Get an enumerator that can iterate through
    /// all items in the collection.</summary>
    public Enumerator GetEnumerator()
    {
      // This type is found by foreach through its GetEnumerator method and MoveNext/Current
      // members. Current out of range throws through the indexer.
      return new Enumerator(this);
    }

  } // class Collection
} // namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.AnatomicRegionSequence.AnatomicRegionModifierSequence
