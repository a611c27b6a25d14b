using System;
using System.Collections;
using System.Text;

using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.MammographySeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence.ProtocolContextSequence.ContentItemModifierSequence.MeasurementUnitsCodeSequence
{
  #region Contents
  /// <summary>
  /// Strongly typed collection of Item items
  /// </summary>
  public class Collection
  {
    /// <summary>
    /// Items are kept in insertion order, and that order is the order Write emits them in. Nothing
    /// stops the same Item instance or a null from being added twice.
    /// </summary>
    private ArrayList m_Items = new ArrayList();

    /// <summary>
    /// Provides array access to the elements of the Sequence
    /// </summary>
    public Item this[int index]
    {
      get 
      {
        // Valid indices run from 0 to Count-1, so an empty collection rejects every index,
        // including 0.
        if (index<0 || index>= m_Items.Count)
        {
          string message = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
          throw new System.ArgumentOutOfRangeException("index", (object) index, message);
        }
        return (Item) m_Items[index];
      }
      // The setter only replaces an existing slot and never grows the list, so use Append to add
      // an item at the end.
      set
      {
        if (index<0 || index>= m_Items.Count)
        {
          string message = string.Format("Sequence MeasurementUnitsCodeSequence element #{0} does not exist", index.ToString());
          throw new System.ArgumentOutOfRangeException("index", (object) index, message);
        }
        m_Items[index] = value;
      }
    }

    /// <summary>
    /// This flag is kept for the sequence as a whole and nothing in this class reads it.
    /// </summary>
    private Mandatories m_Mandatory = Mandatories.Unspecified;
    /// <summary>
    /// The Mandatory type of the sequence element
    /// </summary>
    public Mandatories Mandatory
    {
      get { return m_Mandatory; }
      set { m_Mandatory = value; }
    }

    /// <summary>
    /// Appends a new empty element to the end of the Sequence and returns it
    /// </summary>
    public Item Append()
    {
      Item item = new Item();
      // The item itself is stored, not a copy, so later changes through the returned reference
      // show up in the collection.
      return Append(item);
    }
    /// <summary>
    /// Appends an existing element to the end of the Sequence and returns it
    /// </summary>
    public Item Append(Item value)
    {
      m_Items.Add(value);
      return value;
    }

    /// <summary>
    /// Returns the number of elements in the Sequence
    /// </summary>
    public int Count
    {
      get { return m_Items.Count; }
    }

    /// <summary>
    /// Create a formatted string to display the contents
    /// </summary>
    /// <param name="margin">The margin space to be used at the left side of the display</param>
    public string Dump(string margin)
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        sb.Append(margin + "MeasurementUnitsCodeSequence\r\n");
        int index = 0;
        // The index is printed before it is advanced, so the first item appears as "Item 0".
        foreach (Item item in m_Items)
        {
          sb.Append(margin + "  Item " + index.ToString() + "\r\n");
          index += 1;
          sb.Append(margin + "  " + item.Dump(margin + "    "));
        }
        return sb.ToString();
      }
      catch (Exception e)
      {
        // Any exception raised while dumping is logged and replaced by a marker string, so Dump
        // never throws to its caller.
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
        {
          LogMsg.Error(LogInfo.Subsystem, e);
        }
        return "*** Dump Error ***";
      }
    }

    /// <summary>
    /// Causes the validation method for each element in the Sequence to be called
    /// </summary>
    public void Validate()
    {
      int iCount = m_Items.Count;
      for (int i = 0; i < iCount; i++)
      {
        // The loop stops at the first item whose validation throws, and later items are not
        // checked.
        this[i].Validate();
      }
    }

    /// <summary>
    /// Populates all elements in the Sequence from an SQ
    /// </summary>
    /// <param name="inputSq"></param>
    public void Read(SQ inputSq)
    {
      // Items read from the input are appended after any that are already held, so call Clear
      // first to replace the contents instead of adding to them.
      foreach (Sequence childInput in inputSq)
      {
        Item seq = new Item();
        seq.Read(childInput);
        m_Items.Add(seq);
      }
    }
    
    /// <summary>
    /// Appends the items in the sequence to an SQ for output
    /// </summary>
    /// <param name="outputSq"></param>
    public void Write(SQ outputSq)
    {
      foreach (Item item in m_Items)
      {
        item.Write(outputSq);
      }
    }

    /// <summary>
    /// Appends this structure as an SQ and its items in the sequence to an outoput data set
    /// </summary>
    /// <param name="outputMsg">Output dataset</param>
    public void Write(Sequence outputMsg)
    {
      // Replace is used so that an existing measurement-units sequence in the output is
      // overwritten rather than duplicated. An empty collection still writes an SQ element with no
      // items.
      SQ outputSq = new SQ(DicomTag.MeasurementUnitsCodeSequence);
      Write(outputSq);
      outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    }

    /// <summary>
    /// Copies the contents to another of the same type
    /// </summary>
    public Collection CopyTo(Collection to)
    {
      // Clone (deep copy) each member of the vectors
      foreach (Item src in m_Items)
      {
        // Each item is deep-copied, so the two collections share no Item instances. Items already
        // in the target collection are kept, and the copies are added after them.
        to.m_Items.Add(src.Copy());
      }
      return to;
    }

    /// <summary>
    /// Create a clone (deep copy) of this
    /// </summary>
    public Collection Copy()
    {
      return CopyTo(new Collection());
    }

    /// <summary>
    /// Deletes all Items from the strongly typed Collection
    /// </summary>
    public void Clear()
    {
      m_Items.Clear();
    }

    /// <summary>
    /// Returns a strongly typed enumerator for the collection of Item items
    /// </summary>
    public Enumerator GetEnumerator()
    {
      return new Enumerator(this);
    }

    /// <summary>
    /// Iterate over Collection contents
    /// </summary>
    public class Enumerator
    {
      /// <summary>
      /// Current enumerator position
      /// </summary>
      private int nIndex;

      /// <summary>
      /// Collection we are enumerating
      /// </summary>
      private Collection m_Collection;

      /// <summary>
      /// Puts enumerator state so will return first item
      /// </summary>
      /// <param name="collection"></param>
      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        // Starting at -1 means the first MoveNext lands on index 0. Reading Current before that
        // call throws ArgumentOutOfRangeException.
        nIndex = -1;
      }

      /// <summary>
      /// Move the enumerator to the next element
      /// </summary>
      /// <returns>true if the next element exists. False otherwise</returns>
      public bool MoveNext()
      {
        nIndex++;
        // Count is read again on every step, so items appended during enumeration are visited. If
        // the list is shrunk, the next Current throws.
        return (nIndex < m_Collection.Count);
      }

      /// <summary>
      /// Get the current element of the enumerator
      /// </summary>
      public Item Current
      {
        get
        {
          // Current goes through the range-checked indexer instead of reading the list directly,
          // so a stale position fails loudly.
          return m_Collection[nIndex];
        }
      }
    }
  }
    #endregion
}
