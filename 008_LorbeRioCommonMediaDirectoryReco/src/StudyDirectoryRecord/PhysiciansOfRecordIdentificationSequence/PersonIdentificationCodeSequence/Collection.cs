/*
 * Keeps an ordered list of Item objects for one sequence. Callers build it with Append, index it
 * with range checks, and loop over it with foreach through the nested Enumerator. Read fills the
 * list from an SQ, creating one Item per Sequence inside it. Write sends the items into an SQ.
 * Copy, Validate and Dump pass their work on to the matching Item methods. Mandatory is only
 * stored and returned here.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

//----------------------------------------------
//	Sequence		:	PersonIdentificationCodeSequence
//	Description	:	Sets of attributes to create a Code (defined in PS 3.16) describing an identifying code of a physician associated with the Visit.
//----------------------------------------------

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansOfRecordIdentificationSequence.PersonIdentificationCodeSequence
{
  public class Collection
  {
    private ArrayList m_Items = new ArrayList();
    private Mandatories m_Mandatory = Mandatories.Unspecified;
    public Collection Copy()
    {
      return CopyTo(new Collection());
    }
    /// <summary>
    /// Copies are added after anything already in the target collection, since the target is not
    /// cleared first.
    /// </summary>
    public Collection CopyTo(Collection to)
    {
      foreach (Item item in m_Items)
      {
        to.m_Items.Add(item.Copy());
      }
      return to;
    }
    public void Clear()
    {
      m_Items.Clear();
    }
    public Item this[int index]
    {
      get
      {
        // With two items, index 2 or -1 throws an ArgumentOutOfRangeException whose message names
        // the sequence and the index.
        if (index < 0 || index >= m_Items.Count)
        {
          string msg = String.Format("Sequence {0} element #{1} does not exist", "PersonIdentificationCodeSequence", index.ToString());
          throw new ArgumentOutOfRangeException("index", index, msg);
        }
        return (Item)m_Items[index];
      }
      set
      {
        if (index < 0 || index >= m_Items.Count)
        {
          string msg = String.Format("Sequence {0} element #{1} does not exist", "PersonIdentificationCodeSequence", index.ToString());
          throw new ArgumentOutOfRangeException("index", index, msg);
        }
        // The setter can only replace an existing slot; use Append to grow the list.
        m_Items[index] = value;
      }
    }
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
      Item item = new Item();
      return Append(item);
    }
    public Item Append(Item value)
    {
      // The reference passed in is stored as is, so later changes to that Item show in the
      // collection.
      m_Items.Add(value);
      return value;
    }
    public int Count
    {
      get
      {
        return (int)m_Items.Count;
      }
    }
    public class Enumerator
    {
      private int nIndex;
      private Collection m_Collection;
      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        // Starting at -1 makes the first MoveNext land on index 0. Reading Current before that
        // call, or after the end, throws through the indexer's range check.
        nIndex = -1;
      }
      public Boolean MoveNext()
      {
        nIndex++;
        return (nIndex < m_Collection.Count);
      }
      public Item Current
      {
        get
        {
          return m_Collection[nIndex];
        }
      }
    } // class Enumerator

    /// <summary>
    /// This public GetEnumerator, with MoveNext and Current, is enough for foreach without
    /// implementing IEnumerable.
    /// </summary>
    public Enumerator GetEnumerator()
    {
      return new Enumerator(this);
    }

    public string Dump(string margin)
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        sb.Append(margin + "PersonIdentificationCodeSequence" + "\r\n");
        int i = 0;
        foreach (Item item in m_Items)
        {
          sb.Append(margin + "  " + "Item " + i.ToString() + "\r\n");
          i++;
          // Each item's lines are indented two spaces past its "Item n" header, and the item's own
          // margin adds four more.
          sb.Append(margin + "  " + item.Dump(margin + "    "));
        }
        return sb.ToString();
      }
      catch (Exception ex)
      {
        // Errors are logged only when Error level is enabled, and Dump returns a marker string
        // instead of throwing.
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
        {
          LogMsg.Error(LogInfo.Subsystem, ex);
        }
        return "*** Dump Error ***";
      }
    }

    public void Validate()
    {
      int cnt = m_Items.Count;
      for (int i = 0; i < cnt; i++)
        this[i].Validate();
    }
    public void Read(SQ inputSq)
    {
      // Read appends to the existing items and does not clear the list first.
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
      // A new SQ with this fixed tag wraps the items and is added with DupFlag.Error.
      SQ outputSq = new SQ((DicomTag)0x401101);
      Write(outputSq);
      outputMsg.Add((DataElementBase)outputSq, Sequence.DupFlag.Error);
    }
  }
}
