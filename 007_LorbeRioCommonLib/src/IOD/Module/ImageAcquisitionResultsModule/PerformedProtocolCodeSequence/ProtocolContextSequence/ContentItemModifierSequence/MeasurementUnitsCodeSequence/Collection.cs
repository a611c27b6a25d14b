/*
 * Keeps an ordered list of Item objects for one coded sequence and moves them between that list
 * and DataElement SQ and Sequence objects. Read turns each Sequence inside an SQ into a new Item
 * and appends it. Write goes the other way, into a given SQ or into a fresh SQ that is then added
 * to a parent Sequence. Copy, Validate and Dump walk the items in order and hand each one to the
 * matching Item method.
 */
using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;

using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
  public class Collection
  {
    /// <summary>
    /// Both get and set accept only 0 to Count-1. The setter replaces an existing slot and never
    /// grows the list, so new items must go through Append.
    /// </summary>
    public Item this[int index]
    {
      get
      {
        if (index < 0 || index >= m_Items.Count)
        {
          string str = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", index, str);
        }
        return (Item)m_Items[index];
      }
      set
      {
        if (index < 0 || index >= m_Items.Count)
        {
          string str = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", index, str);
        }
        m_Items[index] = value;
      }
    }
    public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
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
    /// Each item gets an "Item n" header, with n counted from 0, followed by its own dump. Any
    /// exception is logged at Error level, and the whole result becomes a fixed marker string.
    /// </summary>
    public string Dump(string margin)
    {
      try
      {
        StringBuilder oStringBuilder = new StringBuilder();

        oStringBuilder.Append(margin + "MeasurementUnitsCodeSequence\r\n");
        int nIndex = 0;
        foreach (Item oItem in m_Items)
        {
          oStringBuilder.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
          ++nIndex;
          oStringBuilder.Append(margin + "  " + oItem.Dump(margin + "    "));
        }

        return oStringBuilder.ToString();
      }
      catch (Exception ex)
      {
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
        {
          LogMsg.Error(LogInfo.Subsystem, ex);
        }
        return "*** Dump Error ***";
      }
    }
    public void Validate()
    {
      int nSize = m_Items.Count;

      for (int nIndex = 0; nIndex < nSize; ++nIndex)
      {
        Item oItem = this[nIndex];

        oItem.Validate();
      }
      return;
    }
    /// <summary>
    /// Appends to the items already present rather than replacing them, so call Clear first when
    /// reloading.
    /// </summary>
    public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
    {
      foreach (LorbeRio.Common.Lib.DataElement.Sequence inputMsg in inputSq)
      {
        Item newDataSetItem = new Item();
        newDataSetItem.Read(inputMsg);
        m_Items.Add(newDataSetItem);
      }
    }
    public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
    {
      foreach (Item oItem in m_Items)
      {
        oItem.Write(outputSq);
      }
      return;
    }
    /// <summary>
    /// With no items, an empty SQ is still built and added to outputMsg.
    /// </summary>
    public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      LorbeRio.Common.Lib.DataElement.SQ oSq = new LorbeRio.Common.Lib.DataElement.SQ((LorbeRio.Common.Lib.DataElement.DicomTag)0x004008EAu);
      Write(oSq);
      outputMsg.Add(oSq, Sequence.DupFlag.Replace);
    }
    /// <summary>
    /// Appends copies to the target's existing items and returns the target. The target keeps its
    /// own Mandatory setting.
    /// </summary>
    public Collection CopyTo(Collection to)
    {
      foreach (Item oItem in m_Items)
      {
        to.m_Items.Add(oItem.Copy());
      }

      return to;
    }
    private ArrayList m_Items = new ArrayList();
    private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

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
      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        nIndex = -1;
      }
      /// <summary>
      /// Count is read again on every step, so items appended during a foreach are also visited.
      /// </summary>
      public bool MoveNext()
      {
        ++nIndex;

        return nIndex < m_Collection.Count;
      }
      /// <summary>
      /// Reading Current before the first MoveNext uses index -1, which fails the indexer's range
      /// check and throws.
      /// </summary>
      public Item Current
      {
        get
        {
          return m_Collection[nIndex];
        }
      }

      private int nIndex;
      private Collection m_Collection;
    }

    public Enumerator GetEnumerator()
    {
      return new Enumerator(this);
    }
  }
}
