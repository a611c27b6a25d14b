/*
 * Holds an ordered list of ReferencedRequestSequence items and converts them to and from the DICOM
 * data model. Read turns each Sequence inside an SQ element into a new Item. Write(Sequence)
 * builds a fresh SQ, lets every Item add its own entry, then puts that SQ into the message. The
 * indexer, Append, Copy, Clear and the nested Enumerator all work on one ArrayList. Validate and
 * Dump walk that list in order and hand each item to its own method.
 */
#region

using System;
using System.Collections;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Logger;

#endregion

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedRequestSequence
{
  /// <summary>
  /// Collection of ReferencedRequestSequence(0040,A370) Items
  /// </summary>
  public class Collection
  {
    #region Class Variables(Collection)
    /// <summary>
    /// Untyped list whose elements are cast to Item on read, so anything other than an Item stored
    /// here fails with an InvalidCastException in the indexer or in the foreach loops.
    /// </summary>
    private ArrayList m_Items = new ArrayList();
    /// <summary>
    /// The collection only stores this flag and starts it as Unspecified; nothing in this class
    /// reads it.
    /// </summary>
    private Mandatories m_Mandatory = Mandatories.Unspecified; 
    #endregion

    #region Indexer(Collection)
    /// <summary>
    /// Indexer(this)
    /// </summary>
    public Item this[int index] 
    {
      get
      {
        // Valid indexes are 0 to Count-1, so an empty collection rejects every index, including 0.
        if ( index < 0 || index >= m_Items.Count)
        {
          string message = string.Format("Sequence ReferencedRequestSequence element #{0} does not exist", index.ToString());	
          throw new System.ArgumentOutOfRangeException("index", index, message);
        }
        return (Item) m_Items[index];
      }
      set
      {
        // The setter can only replace an existing slot; use Append to grow the list.
        if ( index < 0 || index >= m_Items.Count)
        {
          string message = string.Format("Sequence ReferencedRequestSequence element #{0} does not exist", index.ToString());	
          throw new System.ArgumentOutOfRangeException("index", index, message);
        }
        m_Items[index] = value;
      }
    } // end of			this
    #endregion

    #region Properties(Collection)
    /// <summary>
    /// Mandatory(Required/Empty/DontSend) Property
    /// </summary>
    public Mandatories Mandatory
    {
      get { return m_Mandatory; }
      set { m_Mandatory = value;}
    }
    #endregion

    #region Methords(Collection)

    /// <summary>
    /// APPEND
    /// </summary>
    /// <returns>The added value</returns>
    public Item Append()
    {
      var newItem = new Item();
      return Append(newItem);
    } // end of			Append()

    /// <summary>
    /// APPEND
    /// </summary>
    /// <param name="value">追加値</param>
    /// <returns>追加された値</returns>
    public Item Append(Item value)
    {
      // No null or duplicate check is made; the same Item instance can be appended twice.
      this.m_Items.Add( value );
      return value;
    } // end of			Append

    /// <summary>
    /// COUNT
    /// </summary>
    public int Count
    {
      get {return m_Items.Count; }
    }

    /// <summary>
    /// DUMP
    /// </summary>
    /// <param name="margin">表示マージン</param>
    /// <returns>表示</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInMicrosoftOrSystemNamespace", Justification="<保留中>")]
    public string Dump(string margin = "")
    {
      try
      {
        var buf = new StringBuilder();
        buf.Append(margin + "ReferencedRequestSequence\r\n");
        var ix = 0;
        // With two items and margin "", the output is a header line, then "  Item 0", then item
        // 0's dump indented by two spaces and rendered with a four-space margin, and the same for
        // "  Item 1".
        foreach (Item dset in this.m_Items)
        {
          buf.Append(margin + "  Item " + ix + "\r\n");
          ix++;
          buf.Append(margin + "  " +dset.Dump(margin + "    "));
        }
        return buf.ToString();
      }
      catch (Exception ex) 
      {
        // Any failure while dumping is logged only if Error-level logging is enabled, and is then
        // replaced by a marker string instead of being rethrown.
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))				
        {							
          LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, (Exception)ex);
        }	
        return "*** Dump Error ***";
      }
    } // end of			Dump()

    /// <summary>
    /// VALIDATE
    /// </summary>
    public void Validate()
    {
      // Validation stops at the first item whose Validate throws, and the exception reaches the
      // caller.
      var maxIx = this.m_Items.Count;
      for (var ix = 0;  ix < maxIx; ix++)
      {
        this[ix].Validate();
      }
    } // end of Validate()

    /// <summary>
    /// Read(SQ Data) Methord
    /// </summary>
    /// <param name="inputSq">Input Data(SQ)</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification="<保留中>")]
    public void Read(SQ inputSq)
    {
      // Items are appended after any existing ones; call Clear first to avoid duplicates when
      // reading again.
      foreach (Sequence sqItem in inputSq)
      {
        var newItem = new Item();
        newItem.Read(sqItem);
        m_Items.Add(newItem);
      }
    } // end of			Read()

    /// <summary>
    /// Write(SQ Data)
    /// </summary>
    /// <param name="outputSq">出力値(SQ)</param>
    public void Write(SQ outputSq)
    {
      foreach (Item dset in this.m_Items)
      {
        dset.Write(outputSq);
      }
    } // end of			Write()

    /// <summary>
    /// Write(Message Data)
    /// </summary>
    /// <param name="outputMsg">出力値(Message)</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification="<保留中>")]
    public void Write(Sequence outputMsg)
    {
      // The SQ is created and written even when the collection is empty, so the message always
      // receives this tag.
      SQ outputSq = new DataElement.SQ(DataElement.DicomTag.ReferencedRequestSequence);
      Write(outputSq);
      // Replace is passed so that an element with this tag already in outputMsg is overwritten
      // rather than added a second time.
      outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
    } // end of			Write()
    
    /// <summary>
    /// Copyメソッド
    /// </summary>
    public Collection CopyTo(Collection to)
    {
      foreach (Item item in this.m_Items)
      {
        // Item.Copy builds a new Item from copies of every element, so later edits to the copy do
        // not reach this collection.
        to.m_Items.Add(item.Copy());
      }
      return to;
    } // end of			CopyTo

    /// <summary>
    /// Copyメソッド
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="<保留中>")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification="<保留中>")]
    public Collection Copy()
    {
      return CopyTo(new Collection());
    } // end of			Copy

    /// <summary>
    /// Clear
    /// </summary>
    public void Clear()
    {
      this.m_Items.Clear();
    } // end of			Clear
    #endregion

    #region GetEnumerator

    /// <summary>
    /// Returns a type with MoveNext and Current, which lets foreach iterate typed Items.
    /// </summary>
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
        // Starts one before the first item, so MoveNext must be called before Current is read.
        nIndex = -1;
      }
      public bool MoveNext()
      {
        nIndex++;
        return (nIndex < m_Collection.Count);
      }
      public Item Current
      {
        get
        {
          // Goes through the bounds-checked indexer, so reading Current before MoveNext or after
          // it returns false throws ArgumentOutOfRangeException.
          return (m_Collection[nIndex]);
        }
      }
    }
    #endregion
  } // end of  class Collection
} // end of Namespace ReferencedRequestSequence
