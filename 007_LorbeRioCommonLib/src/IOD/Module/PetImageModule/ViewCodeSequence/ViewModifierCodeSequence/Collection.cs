/*
 * Holds an ordered list of Item objects for one sequence element and moves them between that list
 * and DataElement sequence structures. Read appends one Item for each entry of an incoming SQ, and
 * each Item fills itself from its own Sequence. Write goes the other way: each Item adds its own
 * entry to an SQ, and the Sequence overload wraps that SQ under a fixed tag and adds it to a
 * parent message. Indexing, the nested Enumerator, Validate, Dump and copying all walk the same
 * ArrayList in insertion order.
 */
using System;
using System.Text;
using System.Collections;     // For System.ArrayList
using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module.PetImageModule.ViewCodeSequence.ViewModifierCodeSequence
{
	public class Collection
	{
    #region definition of variables
    /// <summary>
    /// Untyped list of Item references. Within this class only Append, Read and CopyTo add to it,
    /// and the indexer setter replaces entries; the indexer getter casts every entry back to Item.
    /// </summary>
    private ArrayList m_Items = new ArrayList();  
    /// <summary>
    /// Starts as Unspecified until a caller assigns it; CopyTo does not carry it over to the target
    /// collection.
    /// </summary>
    private DataElement.Mandatories m_Mandatory = DataElement.Mandatories.Unspecified;
    #endregion
    #region define Enumerator
    /// <summary>
    /// nIndex starts at -1 so the first MoveNext lands on 0. Count is re-read on every call, so
    /// items appended during a foreach are still visited. Reading Current before the first MoveNext
    /// or after the end goes through the indexer and throws ArgumentOutOfRangeException.
    /// </summary>
    public class Enumerator
    {
      int nIndex;
      Collection m_Collection;
		  public Enumerator(Collection collection)	
      { 
		    m_Collection = collection;
		    nIndex=-1;
      }
  
      public bool MoveNext()
      {
        nIndex++;
        return(nIndex < m_Collection.Count);
      }

      public Item Current
      {
        get
        {
          return(m_Collection[nIndex]);
        }
      }
	  }
    #endregion
    #region public interface methods

    #region access methods
    // ******** access methods ********
    public Item this[int index] 
    {
      get
      {
        // Both accessors reject any index outside 0..Count-1, so the setter can only replace an
        // existing item and never extends the list; for example, with 2 items, index 2 throws.
        if ((index < 0) || (index >= m_Items.Count))
        {

          string msg = string.Format("Sequence ViewModifierCodeSequence element #{0} does not exist", index.ToString());			
          throw new System.ArgumentOutOfRangeException("index", index, msg);
        }
        return (Item)m_Items[index];
      }
      set
      {
        if ((index < 0) || (index >= m_Items.Count))
        {

          string msg = string.Format("Sequence ViewModifierCodeSequence element #{0} does not exist", index.ToString());			
          throw new System.ArgumentOutOfRangeException("index", index, msg);
        }
        m_Items[index] = value;        
      }
 	  }

    public DataElement.Mandatories Mandatory
    {
      get{ return m_Mandatory; }
      set{ m_Mandatory = value; } 
    }

    public Item Append()
    {
      Item item = new Item();
      // Returns the same new Item it added, so the caller can fill it in place after it is already
      // in the list.
      return Append(item);
    }

    public Item Append(Item value)
    {
      m_Items.Add(value);
      return value;
    }

    public int Count
    {
      get{return m_Items.Count;}
    }
    #endregion
    #region dumping data elements

    public string              Dump(string margin)
    {
      try
      {
        StringBuilder dump = new StringBuilder();
        dump.Append(margin + "ViewModifierCodeSequence" + "\r\n");
        int nIndex = 0;
        // Items are numbered from 0 in the output, and each item's own dump is indented four
        // spaces past margin. Any exception is logged at Error level, and a fixed marker string is
        // returned instead of partial text.
        foreach (Item item in m_Items)
        {
          dump.Append(margin + "  Item " + nIndex.ToString() + "\r\n");
          ++nIndex;
          dump.Append(margin + "  " + item.Dump(margin + "    "));
        }
        return dump.ToString();
      }
      catch (Exception ex)
      {
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
          LogMsg.Error(LogInfo.Subsystem, ex);
        return "*** Dump Error ***";
      }
    }

    #endregion
    #region validate

    public void                Validate()
    {
      int points = m_Items.Count;            
      for (int point = 0; point < points; point++)
      {
        this[point].Validate();
      }
    }

    #endregion
    #region read and write data elements

    public void            Read(DataElement.SQ inputSq)
    {
      // Adds to whatever the collection already holds without clearing it first; each Sequence in
      // the SQ becomes a new Item, in the same order.
      foreach (DataElement.Sequence outputMsg in inputSq)
      {
        Item item = new Item();
        item.Read((DataElement.Sequence)outputMsg);
        m_Items.Add(item);
        
      }
    }

    public void              Write(DataElement.SQ outputSq)
    {
      foreach (Item item in m_Items)
      {
        item.Write(outputSq);
      }
    }

    public void              Write(DataElement.Sequence outputMsg)
    {
      // The new SQ starts empty, is filled by the SQ overload of Write, and is then added to
      // outputMsg with DupFlag.Replace.
      DataElement.SQ outputSq = new DataElement.SQ((DataElement.DicomTag)(0x00540222));
      Write(outputSq);
      outputMsg.Add(outputSq, DataElement.Sequence.DupFlag.Replace);  
    }
  
    #endregion
    #region copying and cloning
    /// <summary>
    /// Copies are appended after any items the target already has rather than replacing them. Each
    /// Item goes through Item.Copy, so the two collections never share an Item object.
    /// </summary>
    public Collection          CopyTo(Collection to)
    {
      foreach (Item item in m_Items)
      {
        to.m_Items.Add(item.Copy());
      }
      return to;
    }

    public Collection          Copy()
    {
      return CopyTo(new Collection());
    }

    #endregion
    #region misc. misc


    public void                Clear() 
    {
      m_Items.Clear();
    }

    public Enumerator          GetEnumerator()
    {
      return new Enumerator(this);
    }
    #endregion
    #endregion
  }
}
