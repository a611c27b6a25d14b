using System;
using System.Text;

using LorbeRio.Logger;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.PrimaryAnatomicStructureSequence
{
  /// <summary>
  /// Having an VM multiplicity of this collection will let other classes or functions to simply manage all items of the collection as a group
  /// </summary>
  public class Collection
  {
    private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
    /// <summary>
    /// Non standard, mandatorization property used for performances improvemnts
    /// </summary>
    private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;

    /// <summary>
    /// Both get and set reject indexes outside 0 to Count - 1 with ArgumentOutOfRangeException, so
    /// the setter cannot be used to append.
    /// </summary>
    public Item this [int index]
    {
      get
      {
        if ((index < 0) || (index >= m_Items.Count))
        {
          string msg = string.Format("Sequence PrimaryAnatomicStructureSequence element #{0} does not exist",
          index.ToString());
          throw (new System.ArgumentOutOfRangeException("index", index, msg));
        }
        return (Item)m_Items[index];
      }
      set
      {
        if ((index < 0) || (index >= m_Items.Count))
        {
          string msg = string.Format("Sequence PrimaryAnatomicStructureSequence element #{0} does not exist",
          index.ToString());
          throw (new System.ArgumentOutOfRangeException("index", index, msg));
        }
        m_Items[index] = value;
      }
    }

    public DataElement.Mandatories Mandatory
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
    /// <summary>
    /// Creates a new Item, adds it at the end and returns that same instance, so the caller fills
    /// the stored item directly.
    /// </summary>
    public Item Append()
    {
      var item = new Item();
      return Append(item);
    }
    /// <summary>
    /// value is stored without a null check; a null entry later fails with a cast or null reference
    /// error in Validate, Write or Dump.
    /// </summary>
    public Item Append(Item value)
    {
      m_Items.Add(value);
      return (Item)value;
    }

    public int Count
    {
      get
      {
        return (int)m_Items.Count;
      }
    }

    #region "Constructors, class initializers"
    #endregion
    #region "Public"
    #region "Helper Methods"
    /// <summary>
    /// Dump of this object
    /// </summary>
    /// <param name="margin">Output string left shifting</param>
    /// <returns>
    /// A dump string that may also consist of sub objcts and collections dump strings
    /// </returns>
    public string Dump(string margin)
    {
      try
      {
        StringBuilder sbDump = new System.Text.StringBuilder();
        sbDump.Append(margin + "PrimaryAnatomicStructureSequence" + "\r\n");
        int i = 0;
        foreach (Item item in m_Items)
        {
          sbDump.Append(margin + "  Item " + i.ToString() + "\r\n");
          i++;
          sbDump.Append(margin + "  " + item.Dump(margin + "    "));
        }
        return sbDump.ToString();
      }
      catch (System.Exception e)
      {
        // Dump never throws; any failure, including one from an item's Dump, is logged at Error
        // level when enabled and the marker string is returned.
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
          LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
        return "*** Dump Error ***";
      }
    }
    public void Validate()
    {
      int n = m_Items.Count;

      for (int i = 0; i < n; i++)
        this[i].Validate();
    }

    /// <summary>
    /// Items are appended to existing ones, not swapped in; call Clear first when the sequence must
    /// hold only what was read.
    /// </summary>
    public void Read (LorbeRio.Common.Lib.DataElement.SQ inputSq)
    {
      Item newItem;
      foreach (LorbeRio.Common.Lib.DataElement.Sequence seq in inputSq)
      {
        newItem = new Item();
        newItem.Read(seq);
        m_Items.Add(newItem);
      }
    }
    public void Write (LorbeRio.Common.Lib.DataElement.SQ outputSq)
    {
      foreach (Item item in m_Items)
        item.Write(outputSq);
    }
    /// <summary>
    /// Builds a new SQ with tag 0x00082228 even when there are no items, so an empty collection
    /// writes an empty sequence.
    /// </summary>
    public void Write (LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      // Add the sequence object to outputMsg

      LorbeRio.Common.Lib.DataElement.SQ SQ;
      SQ = new SQ((DicomTag)0x00082228u);
      Write(SQ);
      outputMsg.Add(SQ, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
    }

    /// <summary>
    /// Copy this collection, Items included, to an an input pointer (MammographyImageModulePrimaryAnatomicStructureSequence)
    /// </summary>
    /// <returns>
    /// CopyTo a PrimaryAnatomicStructureSequence that's a copy of this collection.
    /// </returns>
    public Collection CopyTo(Collection to)
    {
      // Items are added to whatever to already holds; copying into a non-empty collection keeps
      // its items and appends copies after them.
      foreach (Item item in m_Items)
        to.m_Items.Add(item.Copy());
      return to;
    }
    public Collection Copy()
    {
      return CopyTo(new Collection());
    }
    /// <summary>
    /// Clears (Removes) all the items
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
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
      private int nIndex;
      private Collection m_Collection;
      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        nIndex = -1;
      }
      /// <summary>
      /// Reads Count on every step, so items appended while iterating are visited; Current before
      /// the first MoveNext or after the end throws through the indexer.
      /// </summary>
      public bool MoveNext()
      {
        nIndex++;
        return (nIndex < m_Collection.Count);
      }
      public Item Current
      {
        get
        {
          return (Item)m_Collection[nIndex];
        }
      }
    }
    #endregion
    #endregion
  }

}
