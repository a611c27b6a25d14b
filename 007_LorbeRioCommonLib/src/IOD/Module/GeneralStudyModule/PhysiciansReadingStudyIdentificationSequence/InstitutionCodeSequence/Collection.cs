/*
 * Holds an ordered list of InstitutionCodeSequence items and moves them between a DICOM sequence
 * element and Item objects. Read builds one Item from each nested Sequence in an SQ and appends
 * it. Write(Sequence) puts every item into a new SQ with tag 0x00080082 and adds that SQ to the
 * message. Copy builds a new Collection of per-item copies, and Dump renders the items as indented
 * text.
 */
using System;
using System.Text;
using System.IO;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansReadingStudyIdentificationSequence.InstitutionCodeSequence
{
using LorbeRio.Common.Lib.DataElement;
  public class Collection
  {
    /// <summary>
    /// Entries are stored untyped and cast back to Item by the indexer and the foreach loops;
    /// Append, Read and CopyTo only ever add Item objects.
    /// </summary>
    System.Collections.ArrayList m_Items = new System.Collections.ArrayList();

    public Item this[int index]
    {
      get
      {
        // Both accessors check the range first, so a bad index throws ArgumentOutOfRangeException
        // naming this sequence; with 3 items, index 3 reports element #3.
        if( index < 0 || index >= m_Items.Count )
        {
          string tempString = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
          throw new System.ArgumentOutOfRangeException( "index", index, tempString );
        }

        return (Item)m_Items[index];
      }

      set
      {
        if( index < 0 || index >= m_Items.Count )
        {
          string tempString = string.Format("Sequence InstitutionCodeSequence element #{0} does not exist", index.ToString());
          throw new System.ArgumentOutOfRangeException( "index", index, tempString );
        }

        m_Items[index] = value;
      }
    }

    LorbeRio.Common.Lib.DataElement.Mandatories m_Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Unspecified;

    public Mandatories Mandatory
    {
        get { return m_Mandatory; }
        set { m_Mandatory = value; }
    }

    public Item Append()
    {
      Item newItem = new Item();
      // Creates an empty Item, adds it at the end and returns it, so the caller fills its fields
      // in place.
      return Append( newItem );
    }

    public Item Append( Item value)
    {
      m_Items.Add( value );
      return value;
    }

    public int Count
    {
      get { return m_Items.Count; }
    }

    public string Dump( string margin )
    {

      try
      {

        // string of blanks for one-level indenting 
        String blanks = "    ";

        // Create output stream 
        StringBuilder osb = new StringBuilder();

        // Dump Sequence header 
        osb.Append(margin + "InstitutionCodeSequence\r\n");

        // Dump each member item 
        int i = 0;

        foreach(Item item in m_Items)
        {
          osb.Append(margin + "  Item " + i.ToString() + "\r\n");
          ++i;
          // Each item's text is indented one level deeper, by the margin plus four blanks.
          osb.Append(margin + "  " + item.Dump(margin +blanks));
        }

        return osb.ToString();
      }
      catch(Exception ex)
      {
        // An exception while dumping is logged only if error logging is enabled, and a marker
        // string is returned instead of rethrowing.
        if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
        {
          LogMsg.Error(LogInfo.Subsystem, ex );
        }
        return "*** Dump Error ***";
      }
    }

    public void Validate()

    {
      // Iterate through items

      for(int i = 0; i < m_Items.Count; ++i)
      {
        // Items are validated in index order, so the first item that throws stops the loop.
        this[i].Validate();
      }
    }

    public void Read( SQ inputSq)
    {
    foreach(Sequence seq in inputSq)
      {
      Item item = new Item();
      item.Read( seq );
      m_Items.Add( item );
      }
    }

    /// <summary>
    /// Write contents to output 
    /// </summary>
    /// <param name="outputSq"> Stream to write contents to </param> 
    public void Write( SQ outputSq )
    {
      foreach(Item item in m_Items)
      {
        item.Write( outputSq );
      }
    }

    /// <summary>
    /// Write contents to output 
    /// </summary>
    /// <param name="outputMsg"> Stream to write contents to </param> 
    public void Write(Sequence outputMsg)
    {
      // Items are written into a fresh SQ first; the Replace flag makes it overwrite a sequence
      // with this tag already in the message rather than add a second one.
      SQ seq = new SQ((DicomTag)0x00080082u);

      this.Write(seq);

      outputMsg.Add(seq, Sequence.DupFlag.Replace);
    }

    public Collection CopyTo(Collection to)
    {
      foreach(Item item in m_Items)
      {
        // Copies are appended after any items the target already holds.
        to.m_Items.Add( item.Copy() );
      }

      return to;
    }

    public Collection Copy()
    {
    return CopyTo( new Collection() );
    }

  public void Clear()
    {
    m_Items.Clear();
    }

  public Enumerator GetEnumerator()
    {
    return new Enumerator( this );
    }

  public class Enumerator
    {
    private int nIndex;
      private Collection m_Collection;

    public Enumerator( Collection collection )
      {
      m_Collection = collection;
      // Starts before the first item so the first MoveNext lands on index 0; Current goes through
      // the indexer, so reading it before MoveNext or past the end throws.
      nIndex = -1;
      }
    public bool MoveNext()
      {
      nIndex++;
      return( nIndex < m_Collection.Count);
      }

    public Item Current
      {
      get
        {
        return( m_Collection[nIndex]);
        }
      }
    }
  }
}
