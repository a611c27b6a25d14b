using System;
using System.IO;
namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferencedStudySequence
{
using LorbeRio.Common.Lib.DataElement;
/// <summary>
/// One item of the referenced study sequence, holding the referenced SOP class and instance UIDs as
/// optional elements.
/// </summary>
public class Item:ItemBase
{
  private UI m_ReferencedSOPClassUID;


  public UI ReferencedSOPClassUID
    {
        get { return m_ReferencedSOPClassUID; }
    }
  /// <summary>
  /// Clears any existing values and stores exactly one, so repeated calls keep only the latest UID.
  /// </summary>
  public void Set_ReferencedSOPClassUID( string value )
    {
        m_ReferencedSOPClassUID.Empty();
        m_ReferencedSOPClassUID.Count = 1;
        m_ReferencedSOPClassUID[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the referenced s o p class u i d data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_ReferencedSOPClassUID( string defaultValue)
    {
        // A missing or empty UID returns the caller's default; the parameterless overload throws
        // in the same case.
        if( m_ReferencedSOPClassUID.Count == 0)
        {
            return defaultValue;
        }
        return m_ReferencedSOPClassUID[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the referenced s o p class u i d data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_ReferencedSOPClassUID()
    {
        if( m_ReferencedSOPClassUID.Count == 0)
        {
            throw new System.ApplicationException("ReferencedSOPClassUID is empty");
        }
        return m_ReferencedSOPClassUID[0];
    }
  private UI m_ReferencedSOPInstanceUID;


  public UI ReferencedSOPInstanceUID
    {
        get { return m_ReferencedSOPInstanceUID; }
    }
  public void Set_ReferencedSOPInstanceUID( string value )
    {
        m_ReferencedSOPInstanceUID.Empty();
        m_ReferencedSOPInstanceUID.Count = 1;
        m_ReferencedSOPInstanceUID[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the referenced s o p instance u i d data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_ReferencedSOPInstanceUID( string defaultValue)
    {
        if( m_ReferencedSOPInstanceUID.Count == 0)
        {
            return defaultValue;
        }
        return m_ReferencedSOPInstanceUID[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the referenced s o p instance u i d data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_ReferencedSOPInstanceUID()
    {
        if( m_ReferencedSOPInstanceUID.Count == 0)
        {
            throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
        }
        return m_ReferencedSOPInstanceUID[0];
    }
  public Item()
    {
    Create();
    }

  /// <summary>
  /// Both tags are in group 0x0008, with elements 0x1150 and 0x1155. They must match the cases in
  /// ReadGroup0008. Both elements start as Optional, so each is written only once it has a value.
  /// </summary>
  private void Create()
    {
      m_ReferencedSOPClassUID = new UI( (DicomTag)0x00081150u ); 
      m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
      m_ReferencedSOPInstanceUID = new UI( (DicomTag)0x00081155u ); 
      m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
    }

  /// <summary>
    /// Write contents to output 
  /// </summary>
  /// <param name="outputSq"> Stream to write contents to </param> 
    public void Write( SQ outputSq)
    {
    // Each call appends one new item to outputSq.
    Sequence outputMsg = outputSq.AddItem();
    DoWrite( outputMsg );
    }

  public string Dump( string margin )
    {
    return "Unimplemented";
    }

  /// <summary>
  /// Replaces both elements in the target with independent copies and returns the target.
  /// </summary>
  public Item CopyTo( Item to)
    { 
      to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
      to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();

      return to;
    }

  public object Copy()
    {
    return CopyTo( new Item() );
    }

    /// <summary>
    /// Write contents to output 
    /// </summary>
    /// <param name="outputMsg"> Stream to write contents to </param> 
    public void DoWrite(Sequence outputMsg)
    {
      if( m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend )
      {
        if( m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty 
		  || m_ReferencedSOPClassUID.Count > 0 )
        {
          outputMsg.Add( m_ReferencedSOPClassUID, Sequence.DupFlag.Replace );
        }
      }
      if( m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend )
      {
        if( m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty 
		  || m_ReferencedSOPInstanceUID.Count > 0 )
        {
          outputMsg.Add( m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace );
        }
      }
    }

    /// <summary>
    /// Only the element numbers are checked, so the caller must pass a group 0x0008. Other elements
    /// are ignored.
    /// </summary>
    void ReadGroup0008(Group group)
    {
      foreach(DataElementBase dataElement in group)
      {
        switch(dataElement.Tag.Element)
        {
          case 0x1150: // Referenced S O P Class U I D 
          {
			  Type[] allowedTypes = { typeof(UI) };

              SetDataElement(ref m_ReferencedSOPClassUID, dataElement, allowedTypes);
          }          break;
          case 0x1155: // Referenced S O P Instance U I D 
          {
			  Type[] allowedTypes = { typeof(UI) };

              SetDataElement(ref m_ReferencedSOPInstanceUID, dataElement, allowedTypes);
          }          break;
          default:
            break;
        }
      }
    }

    /// <summary>
    ///  Read contents from input 
    /// </summary>
    /// <param name="inputMsg"> Stream to read contents from </param> 
    public void Read(Sequence inputMsg)
    {
      foreach(Group group in inputMsg)
      {
        switch( group.GroupNumber)
        {
          case 0x0008:
                    ReadGroup0008( group );
          break;
          default:
            break;
        }
      }
    }

    /// <summary>
      /// 	  Validate that the number of types in the written elements is correct.
      /// </summary>
    public void Validate()
    {
		// The first element that fails its count check stops the check of the second.
		m_ReferencedSOPClassUID.ValidateCount();
		m_ReferencedSOPInstanceUID.ValidateCount();
    }
  }
}
