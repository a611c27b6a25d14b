/*
 * Holds the ordered list of items of one sequence attribute and moves them between the
 * data-element layer and the module. Read turns each nested data set of an incoming SQ into a new
 * Item. Write turns each Item back into a nested item of an SQ, and its Sequence overload wraps
 * them in a new SQ tagged 0x00101002. Copy builds a new collection from per-item copies, Validate
 * checks every item and Dump builds indented text. The indexer and the nested Enumerator give
 * bounds-checked access and let foreach walk the items.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;


namespace LorbeRio.Common.Lib.IOD.Module.PatientIdentificationModule.OtherPatientIDsSequence
{
  // Patient Identification Module
  //   Other Patient IDs Sequence
	/// <summary>
	/// A collection of <see cref="LorbeRio.Common.Lib.IOD.Module.PatientIdentificationModule.OtherPatientIDsSequence.Item"/> objects.
	/// </summary>
  public class Collection
  {
    #region Private Members
    /// <summary>
    /// Entries are only ever added as Item objects, which keeps the casts in the indexer valid.
    /// </summary>
    private ArrayList m_Items = new ArrayList();
    /// <summary>
    /// Starts as Unspecified and changes only through the Mandatory property.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;
    #endregion

    public Item this[int index]
    {
      get
      {
        // The setter only replaces existing slots: an index equal to Count throws rather than
        // growing the list, so Append is the only way to add.
        if ((index >= 0) && (index < m_Items.Count))
        {
          return (Item)m_Items[index];
        }
        string strError = string.Format("Sequence OtherPatientIDsSequence element #{0} does not exist", index.ToString());
        throw new ArgumentOutOfRangeException("index", (object)index, strError);
      }
      set
      {
        if ((index >= 0) && (index < m_Items.Count))
        {
          m_Items[index] = value;
        }
        else
        {
          string strError = string.Format("Sequence OtherPatientIDsSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", (object)index, strError);
        }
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

    #region Item List Processing
    public Item Append()
    {
      Item newItem = new Item();
      // Returns the stored instance itself, so the caller can fill in its fields after appending.
      return (Append(newItem));
    }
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

    public string Dump(string margin)
    {
      try
      {
        StringBuilder strb = new StringBuilder();
        strb.Append(margin + "OtherPatientIDsSequence\r\n");

        int n = 0;
        foreach (Item x in m_Items)
        {
          strb.Append(margin + "  Item " + n.ToString() + "\r\n");
          ++n;
          // For margin "" this emits "OtherPatientIDsSequence", then "  Item 0", then "  "
          // followed by the item's own text, which gets a four-space margin.
          strb.Append(margin + "  " + x.Dump(margin + "    "));
        }

        return strb.ToString();
      }
      catch (Exception excError)
      {
        // Any exception while building the text is logged at Error level, but only when the
        // subsystem's Info level is enabled; the caller always gets placeholder text instead of
        // the exception.
        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Info))
        {
          LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, excError);
        }
        return "*** Dump Error ***";
      }
    }
    #endregion Item List Processing

    #region Validation
    public void Validate()
    {
      int iCount = m_Items.Count;
      for (int i = 0; i < iCount; ++i)
      {
        // Reads through the bounds-checked indexer, using the count taken before the loop.
        Item item = this[i];
        item.Validate();
      }
    }
    #endregion Validation

    #region Message Interpretation
    public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
    {
      // Each entry of the SQ is a nested Sequence, read into a fresh Item; existing items are
      // kept, so a second Read appends to them.
      foreach (Sequence item in inputSq)
      {
        Item newItem = new Item();
        newItem.Read(item);
        m_Items.Add(newItem);
      }
    }
    #endregion Message Interpretation
    #region Message Construction
    public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
    {
      foreach (Item item in m_Items)
      {
        // Each item adds its own nested item to outputSq, so the output order matches the list
        // order.
        item.Write(outputSq);
      }
    }
    public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      // A new SQ is built even when the collection is empty, and the Replace flag overwrites any
      // element with this tag already in the message.
      SQ sqTemp = new SQ((DicomTag)0x00101002u);
      Write(sqTemp);
      outputMsg.Add(sqTemp, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
    }
    #endregion Message Construction

    #region Copy Support

    public Collection CopyTo(Collection to)
    {
      foreach (Item item in m_Items)
      {
        // Each item is added as a copy; items already in the target are kept, and the Mandatory
        // level is not carried over.
        to.m_Items.Add(item.Copy());
      }
      return to;
    }
    public Collection Copy()
    {
      return (CopyTo(new Collection()));
    }
    public void Clear()
    {
      m_Items.Clear();
    }
    #endregion

    public Enumerator GetEnumerator()
    {
      return new Enumerator(this);
    }

    /// <summary>
    /// Starts before the first item; Current reads through the indexer, so it throws
    /// ArgumentOutOfRangeException before the first MoveNext or after MoveNext returns false.
    /// </summary>
    public class Enumerator
    {
      private int nIndex;
      private Collection m_Collection;
      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        nIndex = -1;
      }
      public bool MoveNext()
      {
        ++nIndex;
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
