/*
 * Keeps an ordered list of institution code items for the referring physician's identification
 * sequence and converts them to and from sequence data elements. Read builds one Item per nested
 * sequence of an input SQ and appends it. Write emits one SQ item per held Item, either into a
 * given SQ or wrapped in a new SQ tagged InstitutionCodeSequence that is added to a message.
 * Mandatory is held for the owning item's write decision, and Copy duplicates the items through
 * each Item's Copy.
 */
using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;

using mandatories = LorbeRio.Common.Lib.DataElement.Mandatories;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferringPhysicianIdentificationSequence.InstitutionCodeSequence
{ 
  public class Collection
  { 
    /// <summary>
    /// Untyped list; the indexer casts entries back to Item on every read.
    /// </summary>
    ArrayList m_Items = new ArrayList();

    mandatories m_Mandatory = mandatories.Unspecified;


    /// <summary>
    /// Index must lie in 0..Count-1 for both get and set. For example, with two items, index 2
    /// throws ArgumentOutOfRangeException naming the sequence and the index. The setter never
    /// extends the list.
    /// </summary>
    public Item this[int index]
    {
      get
      {
        if (index < 0 || index >= m_Items.Count)
        {
          string msg = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", index, msg);
        }

        return (Item) m_Items[index];
      }

      set 
      {
        if (index < 0 || index >= m_Items.Count)
        {
          string msg = String.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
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
    /// Appends a fresh Item and returns it for filling.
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
    /// Output is a header line, then for each item an "  Item n" line followed by its dump at the
    /// margin plus four spaces. Failures are logged when Error level is enabled and yield a fixed
    /// error string.
    /// </summary>
    public string Dump(string margin)
    {
      try
      {
        StringBuilder s = new StringBuilder();

        s.Append(margin + "InstitutionCodeSequence\r\n");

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

      // Count is captured before the loop, and each item is reached through the checked indexer.
      for (int index = 0;  index < count;  index++ )
        this[index].Validate();
    }


    /// <summary>
    /// Existing items are kept, and each nested sequence appends one new Item.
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
    /// With no items this still adds an empty sequence element. DupFlag.Error governs what happens
    /// if the message already holds this tag.
    /// </summary>
    public void Write(Sequence outputMsg)
    {
      SQ sq = new SQ(DicomTag.InstitutionCodeSequence);
      Write(sq);
      outputMsg.Add(sq, Sequence.DupFlag.Error);
    }

    /// <summary>
    /// Only items are copied. The target's Mandatory is not touched, so Copy returns a collection
    /// at Unspecified.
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
    /// foreach walks the items through this pattern-based enumerator rather than IEnumerable.
    /// Current throws ArgumentOutOfRangeException when read before the first MoveNext or after the
    /// end, and there is no Reset.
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
