/*
 * Holds an ordered, growable list of physician-of-record items and moves them between that list
 * and sequence data elements. Read turns each nested sequence of an input SQ into a new Item.
 * Write emits one SQ item per held Item in list order, either into a given SQ or wrapped in a
 * fresh SQ that is added to a message. The Mandatory value is only stored here; the owning item's
 * write logic is what consults it.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;

using mandatories = LorbeRio.Common.Lib.DataElement.Mandatories;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansOfRecordIdentificationSequence
{ 
  public class Collection
  { 
    /// <summary>
    /// Untyped list; every indexed read casts the entry back to Item.
    /// </summary>
    ArrayList m_Items = new ArrayList();

    mandatories m_Mandatory = mandatories.Unspecified;


    /// <summary>
    /// Valid indexes run from 0 to Count-1 for both get and set. For example, with two items, index
    /// 2 throws ArgumentOutOfRangeException. The setter only replaces an existing slot and never
    /// grows the list, so new entries go through Append.
    /// </summary>
    public Item this[int index]
    {
      get
      {
        if (index < 0 || index >= m_Items.Count)
        {
          string msg = String.Format("Sequence PhysiciansOfRecordIdentificationSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", index, msg);
        }

        return (Item) m_Items[index];
      }

      set 
      {
        if (index < 0 || index >= m_Items.Count)
        {
          string msg = String.Format("Sequence PhysiciansOfRecordIdentificationSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", index, msg);
        }

        m_Items[index] = value; 
      }
    }


    public mandatories Mandatory
    {
      get { return m_Mandatory; }
      set { m_Mandatory = value; }
    }


    /// <summary>
    /// Creates an empty Item, adds it at the end and returns it so the caller can fill it in place.
    /// </summary>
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

    /// <summary>
    /// With margin "" and one item, the output is the header line, then "  Item 0", then two spaces
    /// followed by that item's own dump at margin "    ". Any exception is logged at Error level
    /// when that level is enabled and replaced by a fixed error string instead of propagating.
    /// </summary>
    public string Dump(string margin)
    {
      try
      {
        StringBuilder s = new StringBuilder();

        s.Append(margin + "PhysiciansOfRecordIdentificationSequence\r\n");

        int index = 0;
        foreach (Item item in m_Items)
        {
          s.Append(margin + "  Item " + index + "\r\n");
          index++;
          s.Append(margin + "  " + item.Dump(margin + "    "));
        }

        return s.ToString();
      }
      catch (Exception exc)
      {
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
          LogMsg.Error(LogInfo.Subsystem, exc);

        return "*** Dump Error ***";
      }
    }

    public void Validate()
    {
      int count = m_Items.Count;

      // Goes through the bounds-checked indexer, so each item's Validate runs in list order.
      for (int index = 0;  index < count;  index++ )
        this[index].Validate();
    }


    /// <summary>
    /// Items already held are kept, and each nested sequence read is appended after them.
    /// </summary>
    public void Read(SQ inputSq)
    {
      foreach (Sequence sq in inputSq)
      {
        Item item = new Item();
        item.Read(sq);

        m_Items.Add(item);
      }
    }


    public void Write(SQ outputSq)
    {
      foreach (Item item in m_Items)
        item.Write(outputSq);
    }


    /// <summary>
    /// Even with zero items an empty sequence element is added, under DupFlag.Error.
    /// </summary>
    public void Write(Sequence outputMsg)
    {
      // The items are written into the new SQ before it is added to the message.
      SQ sq = new SQ(DicomTag.PhysiciansOfRecordIdentificationSequence);
      Write(sq);
      outputMsg.Add(sq, Sequence.DupFlag.Error);
    }

    /// <summary>
    /// Only items are copied into the target, and its Mandatory value is left as it was, which is
    /// Unspecified when called from Copy.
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


    /// <summary>
    /// foreach uses this through the GetEnumerator, MoveNext and Current pattern. Current goes
    /// through the indexer, so reading it before the first MoveNext or after MoveNext returns false
    /// throws ArgumentOutOfRangeException. Count is re-read on each MoveNext, so items appended
    /// during iteration are visited.
    /// </summary>
    public Enumerator GetEnumerator() { return new Enumerator(this); }

    public class Enumerator
    {
      int nIndex;

      Collection m_Collection;

      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        nIndex = -1;
      }

      public bool MoveNext()
      {
        nIndex++;
        return nIndex < m_Collection.Count;
      }

      public Item Current
      {
        get { return m_Collection[nIndex]; }
      }
    }
  }
}
