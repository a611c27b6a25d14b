using System;
using System.IO;
namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansReadingStudyIdentificationSequence.InstitutionCodeSequence
{
using LorbeRio.Common.Lib.DataElement;
/// <summary>
/// One item of the institution code sequence, holding ten optional code attributes. Each attribute
/// is kept as a typed data element whose tag is fixed in Create, and each has a setter, a
/// defaulting getter and a throwing getter.
/// </summary>
public class Item:ItemBase
{
  private SH m_CodeValue;


  public SH CodeValue
    {
        get { return m_CodeValue; }
    }
  /// <summary>
  /// Replaces any values already held, so afterwards the element always has exactly one value.
  /// Calling it twice keeps only the second value.
  /// </summary>
  public void Set_CodeValue( string value )
    {
        m_CodeValue.Empty();
        m_CodeValue.Count = 1;
        m_CodeValue[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the code value data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_CodeValue( string defaultValue)
    {
        // An element read in with zero values, or never set, falls back to the caller's default
        // rather than throwing.
        if( m_CodeValue.Count == 0)
        {
            return defaultValue;
        }
        return m_CodeValue[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the code value data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_CodeValue()
    {
        if( m_CodeValue.Count == 0)
        {
            throw new System.ApplicationException("CodeValue is empty");
        }
        return m_CodeValue[0];
    }
  private SH m_CodingSchemeDesignator;


  public SH CodingSchemeDesignator
    {
        get { return m_CodingSchemeDesignator; }
    }
  public void Set_CodingSchemeDesignator( string value )
    {
        m_CodingSchemeDesignator.Empty();
        m_CodingSchemeDesignator.Count = 1;
        m_CodingSchemeDesignator[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the coding scheme designator data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_CodingSchemeDesignator( string defaultValue)
    {
        if( m_CodingSchemeDesignator.Count == 0)
        {
            return defaultValue;
        }
        return m_CodingSchemeDesignator[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the coding scheme designator data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_CodingSchemeDesignator()
    {
        if( m_CodingSchemeDesignator.Count == 0)
        {
            throw new System.ApplicationException("CodingSchemeDesignator is empty");
        }
        return m_CodingSchemeDesignator[0];
    }
  private SH m_CodingSchemeVersion;


  public SH CodingSchemeVersion
    {
        get { return m_CodingSchemeVersion; }
    }
  public void Set_CodingSchemeVersion( string value )
    {
        m_CodingSchemeVersion.Empty();
        m_CodingSchemeVersion.Count = 1;
        m_CodingSchemeVersion[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the coding scheme version data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_CodingSchemeVersion( string defaultValue)
    {
        if( m_CodingSchemeVersion.Count == 0)
        {
            return defaultValue;
        }
        return m_CodingSchemeVersion[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the coding scheme version data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_CodingSchemeVersion()
    {
        if( m_CodingSchemeVersion.Count == 0)
        {
            throw new System.ApplicationException("CodingSchemeVersion is empty");
        }
        return m_CodingSchemeVersion[0];
    }
  private LO m_CodeMeaning;


  public LO CodeMeaning
    {
        get { return m_CodeMeaning; }
    }
  public void Set_CodeMeaning( string value )
    {
        m_CodeMeaning.Empty();
        m_CodeMeaning.Count = 1;
        m_CodeMeaning[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the code meaning data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_CodeMeaning( string defaultValue)
    {
        if( m_CodeMeaning.Count == 0)
        {
            return defaultValue;
        }
        return m_CodeMeaning[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the code meaning data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_CodeMeaning()
    {
        if( m_CodeMeaning.Count == 0)
        {
            throw new System.ApplicationException("CodeMeaning is empty");
        }
        return m_CodeMeaning[0];
    }
  private CS m_ContextIdentifier;


  public CS ContextIdentifier
    {
        get { return m_ContextIdentifier; }
    }
  public void Set_ContextIdentifier( string value )
    {
        m_ContextIdentifier.Empty();
        m_ContextIdentifier.Count = 1;
        m_ContextIdentifier[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the context identifier data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_ContextIdentifier( string defaultValue)
    {
        if( m_ContextIdentifier.Count == 0)
        {
            return defaultValue;
        }
        return m_ContextIdentifier[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the context identifier data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_ContextIdentifier()
    {
        if( m_ContextIdentifier.Count == 0)
        {
            throw new System.ApplicationException("ContextIdentifier is empty");
        }
        return m_ContextIdentifier[0];
    }
  private CS m_MappingResource;


  public CS MappingResource
    {
        get { return m_MappingResource; }
    }
  public void Set_MappingResource( string value )
    {
        m_MappingResource.Empty();
        m_MappingResource.Count = 1;
        m_MappingResource[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the mapping resource data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_MappingResource( string defaultValue)
    {
        if( m_MappingResource.Count == 0)
        {
            return defaultValue;
        }
        return m_MappingResource[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the mapping resource data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_MappingResource()
    {
        if( m_MappingResource.Count == 0)
        {
            throw new System.ApplicationException("MappingResource is empty");
        }
        return m_MappingResource[0];
    }
  private DT m_ContextGroupVersion;


  public DT ContextGroupVersion
    {
        get { return m_ContextGroupVersion; }
    }
  /// <summary>
  /// Takes a DicomDateTime rather than a string because the element is typed DT. It follows the
  /// same rule as the string setters: existing values are cleared and exactly one remains.
  /// </summary>
  public void Set_ContextGroupVersion( DicomDateTime value )
    {
        m_ContextGroupVersion.Empty();
        m_ContextGroupVersion.Count = 1;
        m_ContextGroupVersion[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the context group version data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupVersion( DicomDateTime defaultValue)
    {
        if( m_ContextGroupVersion.Count == 0)
        {
            return defaultValue;
        }
        return m_ContextGroupVersion[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the context group version data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupVersion()
    {
        if( m_ContextGroupVersion.Count == 0)
        {
            throw new System.ApplicationException("ContextGroupVersion is empty");
        }
        return m_ContextGroupVersion[0];
    }
  private CS m_ContextGroupExtensionFlag;


  public CS ContextGroupExtensionFlag
    {
        get { return m_ContextGroupExtensionFlag; }
    }
  public void Set_ContextGroupExtensionFlag( string value )
    {
        m_ContextGroupExtensionFlag.Empty();
        m_ContextGroupExtensionFlag.Count = 1;
        m_ContextGroupExtensionFlag[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the context group extension flag data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_ContextGroupExtensionFlag( string defaultValue)
    {
        if( m_ContextGroupExtensionFlag.Count == 0)
        {
            return defaultValue;
        }
        return m_ContextGroupExtensionFlag[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the context group extension flag data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_ContextGroupExtensionFlag()
    {
        if( m_ContextGroupExtensionFlag.Count == 0)
        {
            throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
        }
        return m_ContextGroupExtensionFlag[0];
    }
  private DT m_ContextGroupLocalVersion;


  public DT ContextGroupLocalVersion
    {
        get { return m_ContextGroupLocalVersion; }
    }
  public void Set_ContextGroupLocalVersion( DicomDateTime value )
    {
        m_ContextGroupLocalVersion.Empty();
        m_ContextGroupLocalVersion.Count = 1;
        m_ContextGroupLocalVersion[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the context group local version data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupLocalVersion( DicomDateTime defaultValue)
    {
        if( m_ContextGroupLocalVersion.Count == 0)
        {
            return defaultValue;
        }
        return m_ContextGroupLocalVersion[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the context group local version data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
        if( m_ContextGroupLocalVersion.Count == 0)
        {
            throw new System.ApplicationException("ContextGroupLocalVersion is empty");
        }
        return m_ContextGroupLocalVersion[0];
    }
  private UI m_ContextGroupExtensionCreatorUID;


  public UI ContextGroupExtensionCreatorUID
    {
        get { return m_ContextGroupExtensionCreatorUID; }
    }
  public void Set_ContextGroupExtensionCreatorUID( string value )
    {
        m_ContextGroupExtensionCreatorUID.Empty();
        m_ContextGroupExtensionCreatorUID.Count = 1;
        m_ContextGroupExtensionCreatorUID[0] = value;
    }

    /// <summary>
    /// 
    /// Return the first value in the context group extension creator u i d data element.
    /// If there are no values in the data element, return the value
    /// passed in as the default.
    /// 
    /// </summary>
    public string GetFirst_ContextGroupExtensionCreatorUID( string defaultValue)
    {
        if( m_ContextGroupExtensionCreatorUID.Count == 0)
        {
            return defaultValue;
        }
        return m_ContextGroupExtensionCreatorUID[0];
    }

    /// <summary>
    /// 
    /// Return the first value in the context group extension creator u i d data element.
    /// If there are no values in the data element, throw an exception.
    /// 
    /// </summary>
    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
        if( m_ContextGroupExtensionCreatorUID.Count == 0)
        {
            throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
        }
        return m_ContextGroupExtensionCreatorUID[0];
    }
  /// <summary>
  /// Every element must exist before any setter, getter, read or copy runs, because those all
  /// dereference the fields with no null check.
  /// </summary>
  public Item()
    {
    Create();
    }

  /// <summary>
  /// Each tag's upper half is group 0x0008 and its lower half is the element number that
  /// ReadGroup0008 switches on. For example 0x00080100u is group 0x0008, element 0x0100. A tag
  /// changed here must also change there, or read and write will disagree.
  /// </summary>
  private void Create()
    {
      m_CodeValue = new SH( (DicomTag)0x00080100u ); 
      // Every element starts as Optional. Under the DoWrite rules an Optional element is written
      // only once it holds at least one value.
      m_CodeValue.Mandatory = Mandatories.Optional;
      m_CodingSchemeDesignator = new SH( (DicomTag)0x00080102u ); 
      m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
      m_CodingSchemeVersion = new SH( (DicomTag)0x00080103u ); 
      m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
      m_CodeMeaning = new LO( (DicomTag)0x00080104u ); 
      m_CodeMeaning.Mandatory = Mandatories.Optional;
      m_ContextIdentifier = new CS( (DicomTag)0x0008010Fu ); 
      m_ContextIdentifier.Mandatory = Mandatories.Optional;
      m_MappingResource = new CS( (DicomTag)0x00080105u ); 
      m_MappingResource.Mandatory = Mandatories.Optional;
      m_ContextGroupVersion = new DT( (DicomTag)0x00080106u ); 
      m_ContextGroupVersion.Mandatory = Mandatories.Optional;
      // The tag literals mix upper and lower case hex digits; both forms give the same number.
      m_ContextGroupExtensionFlag = new CS( (DicomTag)0x0008010bu ); 
      m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
      m_ContextGroupLocalVersion = new DT( (DicomTag)0x00080107u ); 
      m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
      m_ContextGroupExtensionCreatorUID = new UI( (DicomTag)0x0008010du ); 
      m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
    }

  /// <summary>
    /// Write contents to output 
  /// </summary>
  /// <param name="outputSq"> Stream to write contents to </param> 
    public void Write( SQ outputSq)
    {
    // Each call appends a new item to outputSq, so writing the same Item twice produces two items
    // in the sequence.
    Sequence outputMsg = outputSq.AddItem();
    DoWrite( outputMsg );
    }

  public string Dump( string margin )
    {
    return "Unimplemented";
    }

  /// <summary>
  /// Each element is replaced with its own Copy, so later setters on either item do not affect the
  /// other. Returns the target so the call can be chained.
  /// </summary>
  public Item CopyTo( Item to)
    { 
      to.m_CodeValue = (SH)m_CodeValue.Copy();
      to.m_CodingSchemeDesignator = (SH)m_CodingSchemeDesignator.Copy();
      to.m_CodingSchemeVersion = (SH)m_CodingSchemeVersion.Copy();
      to.m_CodeMeaning = (LO)m_CodeMeaning.Copy();
      to.m_ContextIdentifier = (CS)m_ContextIdentifier.Copy();
      to.m_MappingResource = (CS)m_MappingResource.Copy();
      to.m_ContextGroupVersion = (DT)m_ContextGroupVersion.Copy();
      to.m_ContextGroupExtensionFlag = (CS)m_ContextGroupExtensionFlag.Copy();
      to.m_ContextGroupLocalVersion = (DT)m_ContextGroupLocalVersion.Copy();
      to.m_ContextGroupExtensionCreatorUID = (UI)m_ContextGroupExtensionCreatorUID.Copy();

      return to;
    }

  /// <summary>
  /// Returns object, so callers must cast the result back to Item.
  /// </summary>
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
      if( m_CodeValue.Mandatory != Mandatories.DontSend )
      {
        if( m_CodeValue.Mandatory == Mandatories.ReqEmpty 
		  || m_CodeValue.Count > 0 )
        {
          outputMsg.Add( m_CodeValue, Sequence.DupFlag.Replace );
        }
      }
      if( m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend )
      {
        if( m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty 
		  || m_CodingSchemeDesignator.Count > 0 )
        {
          outputMsg.Add( m_CodingSchemeDesignator, Sequence.DupFlag.Replace );
        }
      }
      if( m_CodingSchemeVersion.Mandatory != Mandatories.DontSend )
      {
        if( m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty 
		  || m_CodingSchemeVersion.Count > 0 )
        {
          outputMsg.Add( m_CodingSchemeVersion, Sequence.DupFlag.Replace );
        }
      }
      if( m_CodeMeaning.Mandatory != Mandatories.DontSend )
      {
        if( m_CodeMeaning.Mandatory == Mandatories.ReqEmpty 
		  || m_CodeMeaning.Count > 0 )
        {
          outputMsg.Add( m_CodeMeaning, Sequence.DupFlag.Replace );
        }
      }
      if( m_ContextIdentifier.Mandatory != Mandatories.DontSend )
      {
        if( m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty 
		  || m_ContextIdentifier.Count > 0 )
        {
          outputMsg.Add( m_ContextIdentifier, Sequence.DupFlag.Replace );
        }
      }
      if( m_MappingResource.Mandatory != Mandatories.DontSend )
      {
        if( m_MappingResource.Mandatory == Mandatories.ReqEmpty 
		  || m_MappingResource.Count > 0 )
        {
          outputMsg.Add( m_MappingResource, Sequence.DupFlag.Replace );
        }
      }
      if( m_ContextGroupVersion.Mandatory != Mandatories.DontSend )
      {
        if( m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty 
		  || m_ContextGroupVersion.Count > 0 )
        {
          outputMsg.Add( m_ContextGroupVersion, Sequence.DupFlag.Replace );
        }
      }
      if( m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend )
      {
        if( m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty 
		  || m_ContextGroupExtensionFlag.Count > 0 )
        {
          outputMsg.Add( m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace );
        }
      }
      if( m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend )
      {
        if( m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty 
		  || m_ContextGroupLocalVersion.Count > 0 )
        {
          outputMsg.Add( m_ContextGroupLocalVersion, Sequence.DupFlag.Replace );
        }
      }
      if( m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend )
      {
        if( m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty 
		  || m_ContextGroupExtensionCreatorUID.Count > 0 )
        {
          outputMsg.Add( m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace );
        }
      }
    }

    /// <summary>
    /// Dispatches only on the element number, so this must be given a group already known to be
    /// 0x0008. Elements it does not list are ignored silently.
    /// </summary>
    void ReadGroup0008(Group group)
    {
      foreach(DataElementBase dataElement in group)
      {
        switch(dataElement.Tag.Element)
        {
          case 0x0100: // Code Value 
          {
			  // The allowed types let SetDataElement accept only the expected value representation
			  // for this tag.
			  Type[] allowedTypes = { typeof(SH) };

              SetDataElement(ref m_CodeValue, dataElement, allowedTypes);
          }          break;
          case 0x0102: // Coding Scheme Designator 
          {
			  Type[] allowedTypes = { typeof(SH) };

              SetDataElement(ref m_CodingSchemeDesignator, dataElement, allowedTypes);
          }          break;
          case 0x0103: // Coding Scheme Version 
          {
			  Type[] allowedTypes = { typeof(SH) };

              SetDataElement(ref m_CodingSchemeVersion, dataElement, allowedTypes);
          }          break;
          case 0x0104: // Code Meaning 
          {
			  Type[] allowedTypes = { typeof(LO) };

              SetDataElement(ref m_CodeMeaning, dataElement, allowedTypes);
          }          break;
          case 0x010F: // Context Identifier 
          {
			  Type[] allowedTypes = { typeof(CS) };

              SetDataElement(ref m_ContextIdentifier, dataElement, allowedTypes);
          }          break;
          case 0x0105: // Mapping Resource 
          {
			  Type[] allowedTypes = { typeof(CS) };

              SetDataElement(ref m_MappingResource, dataElement, allowedTypes);
          }          break;
          case 0x0106: // Context Group Version 
          {
			  Type[] allowedTypes = { typeof(DT) };

              SetDataElement(ref m_ContextGroupVersion, dataElement, allowedTypes);
          }          break;
          case 0x010b: // Context Group Extension Flag 
          {
			  Type[] allowedTypes = { typeof(CS) };

              SetDataElement(ref m_ContextGroupExtensionFlag, dataElement, allowedTypes);
          }          break;
          case 0x0107: // Context Group Local Version 
          {
			  Type[] allowedTypes = { typeof(DT) };

              SetDataElement(ref m_ContextGroupLocalVersion, dataElement, allowedTypes);
          }          break;
          case 0x010d: // Context Group Extension Creator UID 
          {
			  Type[] allowedTypes = { typeof(UI) };

              SetDataElement(ref m_ContextGroupExtensionCreatorUID, dataElement, allowedTypes);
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
      // Only group 0x0008 holds fields of this item; every other group is skipped. Read does not
      // clear existing values first, so fields absent from the input keep whatever they held
      // before.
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
		m_CodeValue.ValidateCount();
		m_CodingSchemeDesignator.ValidateCount();
		m_CodingSchemeVersion.ValidateCount();
		m_CodeMeaning.ValidateCount();
		m_ContextIdentifier.ValidateCount();
		m_MappingResource.ValidateCount();
		m_ContextGroupVersion.ValidateCount();
		m_ContextGroupExtensionFlag.ValidateCount();
		m_ContextGroupLocalVersion.ValidateCount();
		m_ContextGroupExtensionCreatorUID.ValidateCount();
    }
  }
}
