/*
 * Keeps an ordered, growable list of ContentItemModifierSequence Item objects and moves them
 * between the in-memory model and SQ and Sequence data elements. Read turns each nested Sequence
 * of an SQ into a new Item and appends it. The two Write overloads go the other way; the Sequence
 * overload wraps the items in a fresh SQ with tag 0x00400441. Items can also be appended, replaced
 * by index, deep-copied, validated one by one, dumped as indented text or walked with foreach
 * through the nested Enumerator.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.EncapsulatedDocumentSeriesModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence
{
  public class Collection
  {
    #region Private Instance Properties
    ArrayList m_Items = new ArrayList();
    /// <summary>
    /// Defaults to Unspecified; callers may set it, but nothing in this class reads it.
    /// </summary>
    DataElement.Mandatories m_Mandatory = Mandatories.Unspecified;
    #endregion

    #region Public Instance Index Properties
    public Item this[int index]
    {
      get
      {
        if (index < 0 || index >= m_Items.Count)
        {
          string msg = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index",index,msg);
        }
        return ((Item)m_Items[index]);
      }
      // The setter only replaces an existing slot and never grows the list; it stores the value as
      // given, null included.
      set
      {
        if (index < 0 || index >= m_Items.Count)
        {
          string msg = string.Format("Sequence ContentItemModifierSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index",index,msg);
        }
        m_Items[index] = value;
      }
    }
    #endregion

    #region Public Instance Properties
    public Mandatories Mandatory
    {
      get {return m_Mandatory;}
      set {m_Mandatory = value;}
    }
    #endregion

    #region Public Instance Methods
    public Item Append()
    {
      Item newItem = new Item();
      return Append(newItem);
    }

    /// <summary>
    /// Adds the same reference without copying, so null and repeated items are accepted.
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
    /// Writes a header line, then for each item an "Item n" line numbered from 0, followed by that
    /// item's own dump at a deeper margin; any exception is logged at Error level when enabled and
    /// turned into a marker string.
    /// </summary>
    public string Dump(string margin)
    {
      try
      {
        StringBuilder dump = new StringBuilder();
        dump.Append(margin + "ContentItemModifierSequence\r\n");
        int item_no = 0;
        foreach(Item item in m_Items)
        {
          dump.Append(margin + "  Item " + item_no.ToString() + "\r\n");
          item_no++;
          dump.Append(margin + "  " + item.Dump(margin + "    "));
        }
        return dump.ToString();
      }
      catch (Exception e)
      {
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
        {
          LogMsg.Error(LogInfo.Subsystem,e);
        }
        return "*** Dump Error ***";        
      }
    } // Dump

    public void Validate()
    {
      int count = m_Items.Count;
      for(int index = 0; index < count; ++index)
        this[index].Validate();
    } // Validate



    /// <summary>
    /// Appends to the existing items without clearing them, so reading into a non-empty collection
    /// keeps the earlier items.
    /// </summary>
    public void Read(SQ inputSq)
    {
      foreach (Sequence parse in inputSq)
      {
        Item newItem = new Item();
        newItem.Read(parse);
        m_Items.Add(newItem);
      }
    }

    public void Write(SQ outputSq)
    {
      foreach(Item write in m_Items)
        write.Write(outputSq);
    }

    public void Write(Sequence outputMsg)
    {
      SQ output = new SQ(0x00400441);
      Write(output);
      // The items are written into the new SQ before it is added to the message, with the Replace
      // duplicate flag.
      outputMsg.Add(output, Sequence.DupFlag.Replace);
   
    }


    /// <summary>
    /// Appends deep copies of each item to the target without clearing it; the target keeps its own
    /// Mandatory setting.
    /// </summary>
    public Collection CopyTo(Collection to)
    { 
      foreach (Item item in m_Items)
        to.m_Items.Add(item.Copy());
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

    public Collection.Enumerator GetEnumerator()
    {
      return new Enumerator(this);
    }

    /// <summary>
    /// Reads the live Count on each step, so items appended during a walk are also visited.
    /// </summary>
    public class Enumerator
    {
      private int nIndex;
      private Collection m_Collection;


      public Enumerator(Collection collection)
      {
        m_Collection = collection;

        // Set the index of the current item to undefined.
        nIndex = -1;
      }


      public bool MoveNext()
      {
        // Advance the index of the current item.
        nIndex++;

        // Index starts at -1, so the first MoveNext lands on item 0; reading Current before that
        // goes through the indexer and throws.
        return (nIndex < m_Collection.Count);
      }

      public Item Current
      {
        get
        {
          return m_Collection[nIndex];
        }
      }

    }


  }
}
