/*
 * Models the Referenced Series Sequence, tag (0008,1115): each Item holds one series UID, tag
 * (0020,000E), and its nested referenced image sequence, tag (0008,1140), while Collection keeps
 * the items in order. Reading goes from Collection.Read, which makes one Item per item of the
 * incoming SQ, to Item.Read, which sends groups 0x0020 and 0x0008 to their readers. Writing runs
 * the other way: Collection.Write builds the SQ, and each Item appends its own item sequence and
 * fills it through DoWrite. Copying, validation and enumeration all walk the same ordered list.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using System.Collections;

namespace LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence
{
  #region class Item
  /// <summary>
  /// Description of Class Item
  /// </summary>
  public class Item : ItemBase
  {
    /// <summary>
    /// Series UID element; built as Req in Create.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.UI m_SeriesInstanceUID;
    /// <summary>
    /// Nested image references; read from (0008,1140) and written through its own collection.
    /// </summary>
    private LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.ReferencedImageSequence.Collection m_ReferencedImageSequence;

    /// <summary>Required. Unique identifier of the Series. Set (0020,000E)</summary>
    /// <value>Read-only property SeriesInstanceUID</value>
    /// <remarks>Presentation State Relationship Module Table C.11-5</remarks>
    public LorbeRio.Common.Lib.DataElement.UI SeriesInstanceUID
    {
      get
      {
        return this.m_SeriesInstanceUID;
      }
    }

    /// <summary>Required. Unique identifier of the Series. Set (0020,000E)</summary>
    /// <remarks>Presentation State Relationship Module Table C.11-5</remarks>
    public void Set_SeriesInstanceUID(string value)
    {
      // Clears the UID and stores the argument as its only value.
      this.m_SeriesInstanceUID.Empty();
      this.m_SeriesInstanceUID.Count = 1;
      this.m_SeriesInstanceUID[0] = value;
    }

    /// <summary>Required. Unique identifier of the Series. Set (0020,000E)</summary>
    /// <remarks>Presentation State Relationship Module Table C.11-5</remarks>
    public string GetFirst_SeriesInstanceUID(string defaultValue)
    {
      // Returns the first UID value, or the default when none was read or set.
      if (this.m_SeriesInstanceUID.Count == 0)
        return defaultValue;
      return this.m_SeriesInstanceUID[0];
    }

    /// <summary>Required. Unique identifier of the Series. Set (0020,000E)</summary>
    /// <remarks>Presentation State Relationship Module Table C.11-5</remarks>
    public string GetFirst_SeriesInstanceUID()
    {
      // Throws ApplicationException when no UID is present.
      if (this.m_SeriesInstanceUID.Count == 0)
        throw new ApplicationException("SeriesInstanceUID is empty");
      return this.m_SeriesInstanceUID[0];
    }

    /// <summary>Sequence of Items containing all SOP Instances referenced
    ///   for display or processing. Set (0008,1140)</summary>
    /// <value>Read-only property ReferencedImageSequence</value>
    /// <remarks>Presentation State Relationship Module Table C.11-5</remarks>
    public LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.ReferencedImageSequence.Collection ReferencedImageSequence
    {
      get
      {
        return this.m_ReferencedImageSequence;
      }
    }

    /// <summary>Sequence of Items containing all SOP Instances referenced
    ///   for display or processing. Set (0008,1140)</summary>
    /// <remarks>Presentation State Relationship Module Table C.11-5</remarks>
    public LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.ReferencedImageSequence.Item GetAppend_ReferencedImageSequence()
    {
      // Adds a first item only to an empty collection; later calls return that same item.
      if (this.m_ReferencedImageSequence.Count == 0)
        this.m_ReferencedImageSequence.Append();
      return this.m_ReferencedImageSequence[0];
    }

    /// <summary>Sequence of Items containing all SOP Instances referenced
    ///   for display or processing. Set (0008,1140)</summary>
    /// <remarks>Presentation State Relationship Module Table C.11-5</remarks>
    public LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.ReferencedImageSequence.Item GetFirst_ReferencedImageSequence()
    {
      // Throws ApplicationException on an empty image sequence.
      if (this.m_ReferencedImageSequence.Count == 0)
        throw new ApplicationException("ReferencedImageSequence is empty");
      return this.m_ReferencedImageSequence[0];
    }

    /// <summary>Sequence of Items containing all SOP Instances referenced
    ///   for display or processing. Set (0008,1140)</summary>
    /// <remarks>Presentation State Relationship Module Table C.11-5</remarks>
    public LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.ReferencedImageSequence.Item GetFirst_ReferencedImageSequence(LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.ReferencedImageSequence.Item defaultValue)
    {
      // Returns the default, possibly null, when the image sequence is empty.
      if (this.m_ReferencedImageSequence.Count == 0)
        return defaultValue;
      return this.m_ReferencedImageSequence[0];
    }



    public Item()
    {
      Create();
    }

    /// <summary>
    /// Both fields are created here, so every other member may assume they are non-null.
    /// </summary>
    private void Create()
    {
      this.m_SeriesInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0020, 0x000E));
      this.m_SeriesInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
      this.m_ReferencedImageSequence = new LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.ReferencedImageSequence.Collection();

    }

    public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
    {
      // Each call adds one new item to the SQ, so writing the same Item twice produces two
      // identical items.
      LorbeRio.Common.Lib.DataElement.Sequence sqItem = outputSq.AddItem();

      DoWrite(sqItem);
    }

    public string Dump(string margin)
    {
      return "Unimplemented";
    }

    public LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Item CopyTo(LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Item to)
    {

      // The target receives copies of both fields, not shared references.
      to.m_SeriesInstanceUID = (LorbeRio.Common.Lib.DataElement.UI)this.m_SeriesInstanceUID.Copy();
      to.m_ReferencedImageSequence = this.m_ReferencedImageSequence.Copy();

      return to;
    }

    public object Copy()
    {
      return CopyTo(new LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Item());
    }

    public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      // Req is neither DontSend nor ReqEmpty, so the UID is written only when it has a value; a
      // missing UID is left for ValidateCount in Validate to catch.
      if (m_SeriesInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if (m_SeriesInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
          || (m_SeriesInstanceUID.Count > 0))
          outputMsg.Add(m_SeriesInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
      // With ReqEmpty the nested image sequence is written even when it has no items.
      if (m_ReferencedImageSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if (m_ReferencedImageSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty
          || (m_ReferencedImageSequence.Count > 0))
          m_ReferencedImageSequence.Write(outputMsg);
    }

    private void ReadGroup0020(LorbeRio.Common.Lib.DataElement.Group group)
    {
      System.Type[] allowedTypes;

      // Only element 0x000E is taken from group 0x0020; other elements are ignored.
      foreach (LorbeRio.Common.Lib.DataElement.DataElementBase d in group)
      {
        switch (d.Tag.Element)
        {
          case (ushort) 0x000E:
            allowedTypes = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
            // Only a UI element is accepted for the series UID.
            SetDataElement(ref this.m_SeriesInstanceUID, d, allowedTypes);
            break;
        }
      }
    }
    private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
    {
      foreach (LorbeRio.Common.Lib.DataElement.DataElementBase d in group)
      {
        switch (d.Tag.Element)
        {
          case (ushort) 0x1140:
            // A (0008,1140) entry that is not an SQ is skipped.
            if (d is LorbeRio.Common.Lib.DataElement.SQ)
              this.m_ReferencedImageSequence.Read((LorbeRio.Common.Lib.DataElement.SQ)d);

            break;
        }
      }
    }
    public void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
    {
      // Groups other than 0x0020 and 0x0008 are ignored; group order in the input does not matter.
      foreach (LorbeRio.Common.Lib.DataElement.Group g in inputMsg)
      {
        switch (g.GroupNumber)
        {
          case (ushort) 0x0020:
            this.ReadGroup0020(g);
            break;
          case (ushort) 0x0008:
            this.ReadGroup0008(g);
            break;
        }
      }
    }

    /// <summary>
    /// The UID count is checked first, then every nested image item.
    /// </summary>
    public void Validate()
    {
      m_SeriesInstanceUID.ValidateCount();
      m_ReferencedImageSequence.Validate();
    }
  }
  #endregion
  #region class Collection
  /// <summary>
  /// Description of Class Collection.
  /// </summary>
  public class Collection
  {
    /// <summary>
    /// Items in sequence order; the write order, the indexes and the "Item n" numbers in Dump all
    /// follow this list.
    /// </summary>
    private System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
    /// <summary>
    /// Starts as Unspecified, so a containing module's write rule sends this sequence only when it
    /// has items, unless the caller changes the setting.
    /// </summary>
    private LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

    public Item this[int index]
    {
      get
      {
        // Out-of-range indexes throw ArgumentOutOfRangeException with a message naming the
        // sequence, instead of the ArrayList's own error.
        if (index < 0 || index >= m_Items.Count)
        {
          String info = String.Format("Sequence ReferencedSeriesSequence element #{0} does not exist", index.ToString());
          throw new System.ArgumentOutOfRangeException("index", index, info);
        }
        return (Item) m_Items[index];
      }
      set
      {
        // The setter only replaces an existing slot; to grow the collection, use Append.
        if (index < 0 || index >= m_Items.Count)
        {
          String info = String.Format("Sequence ReferencedSeriesSequence element #{0} does not exist", index.ToString());
          throw new System.ArgumentOutOfRangeException("index", index, info);
        }
        m_Items[index] = value;
      }
    }

    public LorbeRio.Common.Lib.DataElement.Mandatories Mandatory
    {
      get
      {
        return this.m_Mandatory;
      }
      set
      {
        this.m_Mandatory = value;
      }
    }

    /// <summary>Description of method Append.</summary>
    /// <returns>A Item</returns>
    public LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Item Append()
    {
      // A new Item comes with its fields already built by its constructor.
      Item newItem = new LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Item();

      return Append(newItem);
    }

    public LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Item Append(LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Item value)
    {
      // No checks on the value: null or an item that is already present is still added.
      m_Items.Add(value);

      return value;
    }

    public int Count
    {
      get
      {
        return this.m_Items.Count;
      }
    }

    public string Dump(string margin)
    {
      try
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        int nn;

        // The header comes first, then each item is numbered from 0 with its dump indented four
        // more spaces.
        sb.Append(margin + "ReferencedSeriesSequence" + "\r\n");
        nn = 0;
        foreach (Item item in m_Items)
        {
          sb.Append(margin + "  Item " + nn.ToString() + "\r\n");
          nn++;
          sb.Append(margin + "  " + item.Dump( margin + "    "));
        }
        return sb.ToString();
      }
      catch (System.Exception e)
      {
        // Errors are logged at Error level when that level is enabled, and a fixed error text
        // replaces partial output.
        if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
          LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
      }
      return "*** Dump Error ***";
    }
    public void Validate()
    {
      int sqCount = this.m_Items.Count;

      // Goes through the indexer, so the indexes always stay inside the bounds it checks.
      for (int nn = 0; nn < sqCount; nn += 1)
      {
        this[nn].Validate();
      }
    }
    /// <summary>
    /// Description of Method Read.
    /// </summary>
    public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq)
    {
      Item sqItem;

      // One new Item per item sequence in the SQ; existing items are kept, so reading twice
      // doubles the list.
      foreach (LorbeRio.Common.Lib.DataElement.Sequence inSeq in inputSq)
      {
        sqItem = new Item();
        sqItem.Read(inSeq);
        m_Items.Add(sqItem);
      }
    }

    public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
    {
      // Items are written in list order, each as a new item of outputSq.
      foreach (LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Item sqItem in this.m_Items)
      {
        sqItem.Write(outputSq);
      }
    }
    /// <summary>
    /// Description of Method Write.
    /// </summary>
    /// <param name="outputMsg"></param>
    public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      // The SQ is built even when the collection is empty, so an empty (0008,1115) sequence is
      // still added.
      LorbeRio.Common.Lib.DataElement.SQ sq = new LorbeRio.Common.Lib.DataElement.SQ(new LorbeRio.Common.Lib.DataElement.DicomTag(0x0008, 0x1115));

      Write(sq);
      outputMsg.Add(sq, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
    }
    public LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Collection CopyTo(LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Collection to)
    {
      // Copies are appended to whatever the target already holds; the target is not cleared first.
      foreach (LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Item item in m_Items)
      {
        to.m_Items.Add(item.Copy());
      }
      return to;
    }

    public LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Collection Copy()
    {
      // Copying into a new, empty collection gives an independent list of item copies. Mandatory
      // is not copied, so the copy starts as Unspecified.
      return this.CopyTo(new LorbeRio.Common.Lib.IOD.Module.PresentationStateRelationshipModule.ReferencedSeriesSequence.Collection());
    }

    public void Clear()
    {
      this.m_Items.Clear();
    }
    
    /// <summary>
    /// Enough for C# foreach, which only needs a public MoveNext and Current; the class does not
    /// implement IEnumerable.
    /// </summary>
    public Collection.Enumerator GetEnumerator()
    {
      return new Collection.Enumerator(this);
    }

    public class Enumerator
    {
      int nIndex;
      Collection m_Collection;
      
      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        // Starts before the first item, so the first MoveNext moves to index 0.
        nIndex = -1;
      }
      public bool MoveNext()
      {
        nIndex++;
        // For 3 items, MoveNext returns true for indexes 0, 1 and 2, then false at 3.
        return (nIndex < m_Collection.Count);
      }
      public Item Current
      {
        get
        {
          // Goes through the bounds-checked indexer, so reading Current before the first MoveNext,
          // or after it has returned false, throws ArgumentOutOfRangeException.
          return m_Collection[nIndex];
        }
      }
    }
  }  
  #endregion
}
