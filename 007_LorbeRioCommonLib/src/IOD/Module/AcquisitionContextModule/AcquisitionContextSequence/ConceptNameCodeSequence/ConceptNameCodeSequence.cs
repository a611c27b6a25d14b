/*
 * Holds ten group 8 data elements for one sequence item, moves them between that item and Sequence
 * and SQ message objects, and keeps an ordered list of such items. Item's constructor calls
 * Create, which builds each element with a fixed tag and the Optional flag. Read then passes each
 * matching input element to SetDataElement by its element number, and Write adds a new item to an
 * SQ and fills it through DoWrite, which filters each element by its Mandatory flag and Count.
 * Collection owns an ArrayList of Items: its Read builds one Item per Sequence in an input SQ, its
 * Write(Sequence) puts every Item into one new SQ and adds that SQ to the message, and CopyTo,
 * Validate and Dump each walk the list in order.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.AcquisitionContextModule.AcquisitionContextSequence.ConceptNameCodeSequence
{
  /// <summary>
  /// One item's worth of elements. Every public accessor, Read, Write and CopyTo reaches the fields
  /// directly, so the constructor must have run Create before any of them is used.
  /// </summary>
  public class Item : ItemBase
  {
    /// <summary>
    /// Each field is built in Create with its own tag. CopyTo reassigns these fields on the target
    /// item, and Read hands them by ref to SetDataElement, so the field may hold a different object
    /// after either call.
    /// </summary>
    SH m_CodeValue;
    SH m_CodingSchemeDesignator;
    SH m_CodingSchemeVersion;
    LO m_CodeMeaning;
    CS m_ContextIdentifier;
    CS m_MappingResource;
    DT m_ContextGroupVersion;
    CS m_ContextGroupExtensionFlag;
    DT m_ContextGroupLocalVersion;
    UI m_ContextGroupExtensionCreatorUID;
#region Properties  (12 Elements)
    public SH CodeValue
    {
      get {
        return m_CodeValue;
      }
    }

    /// <summary>
    /// Calls Empty and then sets Count to 1 before writing index 0, so the element ends with a
    /// single value rather than gaining one more. No null check is made on value here.
    /// </summary>
    public void Set_CodeValue(string value)
    {
      m_CodeValue.Empty();
      m_CodeValue.Count = 1;
      m_CodeValue[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_CodeValue(string defaultValue)
    {
      if (m_CodeValue.Count == 0)
      {
        return defaultValue;
      }
      return m_CodeValue[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_CodeValue()
    {
      if (m_CodeValue.Count == 0)
      {
        throw (new ApplicationException("CodeValue is empty"));
      }
      return m_CodeValue[0]; 
    }

    public SH CodingSchemeDesignator
    {
      get {
        return m_CodingSchemeDesignator;
      }
    }

    /// <summary>
    /// Same single-value replacement as Set_CodeValue, applied to the designator element.
    /// </summary>
    public void Set_CodingSchemeDesignator(string value)
    {
      m_CodingSchemeDesignator.Empty();
      m_CodingSchemeDesignator.Count = 1;
      m_CodingSchemeDesignator[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_CodingSchemeDesignator(string defaultValue)
    {
      if (m_CodingSchemeDesignator.Count == 0)
      {
        return defaultValue;
      }
      return m_CodingSchemeDesignator[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_CodingSchemeDesignator()
    {
      if (m_CodingSchemeDesignator.Count == 0)
      {
        throw (new ApplicationException("CodingSchemeDesignator is empty"));
      }
      return m_CodingSchemeDesignator[0]; 
    }

    public SH CodingSchemeVersion
    {
      get {
        return m_CodingSchemeVersion;
      }
    }

    /// <summary>
    /// Same single-value replacement as Set_CodeValue; GetFirst_CodingSchemeVersion reads back the
    /// index 0 value stored here.
    /// </summary>
    public void Set_CodingSchemeVersion(string value)
    {
      m_CodingSchemeVersion.Empty();
      m_CodingSchemeVersion.Count = 1;
      m_CodingSchemeVersion[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_CodingSchemeVersion(string defaultValue)
    {
      if (m_CodingSchemeVersion.Count == 0)
      {
        return defaultValue;
      }
      return m_CodingSchemeVersion[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_CodingSchemeVersion()
    {
      if (m_CodingSchemeVersion.Count == 0)
      {
        throw (new ApplicationException("CodingSchemeVersion is empty"));
      }
      return m_CodingSchemeVersion[0]; 
    }

    public LO CodeMeaning
    {
      get {
        return m_CodeMeaning;
      }
    }

    /// <summary>
    /// Same single-value replacement, on an LO element rather than SH; the string passed in is
    /// stored at index 0.
    /// </summary>
    public void Set_CodeMeaning(string value)
    {
      m_CodeMeaning.Empty();
      m_CodeMeaning.Count = 1;
      m_CodeMeaning[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_CodeMeaning(string defaultValue)
    {
      if (m_CodeMeaning.Count == 0)
      {
        return defaultValue;
      }
      return m_CodeMeaning[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_CodeMeaning()
    {
      if (m_CodeMeaning.Count == 0)
      {
        throw (new ApplicationException("CodeMeaning is empty"));
      }
      return m_CodeMeaning[0]; 
    }

    public CS ContextIdentifier
    {
      get {
        return m_ContextIdentifier;
      }
    }

    /// <summary>
    /// Same pattern for a CS element: Empty, Count = 1, then index 0.
    /// </summary>
    public void Set_ContextIdentifier(string value)
    {
      m_ContextIdentifier.Empty();
      m_ContextIdentifier.Count = 1;
      m_ContextIdentifier[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_ContextIdentifier(string defaultValue)
    {
      if (m_ContextIdentifier.Count == 0)
      {
        return defaultValue;
      }
      return m_ContextIdentifier[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_ContextIdentifier()
    {
      if (m_ContextIdentifier.Count == 0)
      {
        throw (new ApplicationException("ContextIdentifier is empty"));
      }
      return m_ContextIdentifier[0]; 
    }

    public CS MappingResource
    {
      get {
        return m_MappingResource;
      }
    }

    /// <summary>
    /// Same single-value replacement as the other string setters.
    /// </summary>
    public void Set_MappingResource(string value)
    {
      m_MappingResource.Empty();
      m_MappingResource.Count = 1;
      m_MappingResource[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_MappingResource(string defaultValue)
    {
      if (m_MappingResource.Count == 0)
      {
        return defaultValue;
      }
      return m_MappingResource[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_MappingResource()
    {
      if (m_MappingResource.Count == 0)
      {
        throw (new ApplicationException("MappingResource is empty"));
      }
      return m_MappingResource[0]; 
    }

    public DT ContextGroupVersion
    {
      get {
        return m_ContextGroupVersion;
      }
    }

    /// <summary>
    /// Unlike the string setters, the two DT elements take and return DicomDateTime values, so
    /// callers must build that type rather than pass text.
    /// </summary>
    public void Set_ContextGroupVersion(Common.Lib.DataElement.DicomDateTime value)
    {
      m_ContextGroupVersion.Empty();
      m_ContextGroupVersion.Count = 1;
      m_ContextGroupVersion[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion(Common.Lib.DataElement.DicomDateTime defaultValue)
    {
      if (m_ContextGroupVersion.Count == 0)
      {
        return defaultValue;
      }
      return m_ContextGroupVersion[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupVersion()
    {
      if (m_ContextGroupVersion.Count == 0)
      {
        throw (new ApplicationException("ContextGroupVersion is empty"));
      }
      return m_ContextGroupVersion[0]; 
    }

    public CS ContextGroupExtensionFlag
    {
      get {
        return m_ContextGroupExtensionFlag;
      }
    }

    /// <summary>
    /// Same single-value replacement as the other CS setters.
    /// </summary>
    public void Set_ContextGroupExtensionFlag(string value)
    {
      m_ContextGroupExtensionFlag.Empty();
      m_ContextGroupExtensionFlag.Count = 1;
      m_ContextGroupExtensionFlag[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
      {
        return defaultValue;
      }
      return m_ContextGroupExtensionFlag[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_ContextGroupExtensionFlag()
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
      {
        throw (new ApplicationException("ContextGroupExtensionFlag is empty"));
      }
      return m_ContextGroupExtensionFlag[0]; 
    }

    public DT ContextGroupLocalVersion
    {
      get {
        return m_ContextGroupLocalVersion;
      }
    }

    /// <summary>
    /// Second DT element; same DicomDateTime handling as Set_ContextGroupVersion.
    /// </summary>
    public void Set_ContextGroupLocalVersion(Common.Lib.DataElement.DicomDateTime value)
    {
      m_ContextGroupLocalVersion.Empty();
      m_ContextGroupLocalVersion.Count = 1;
      m_ContextGroupLocalVersion[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion(Common.Lib.DataElement.DicomDateTime defaultValue)
    {
      if (m_ContextGroupLocalVersion.Count == 0)
      {
        return defaultValue;
      }
      return m_ContextGroupLocalVersion[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public Common.Lib.DataElement.DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
      if (m_ContextGroupLocalVersion.Count == 0)
      {
        throw (new ApplicationException("ContextGroupLocalVersion is empty"));
      }
      return m_ContextGroupLocalVersion[0]; 
    }

    public UI ContextGroupExtensionCreatorUID
    {
      get {
        return m_ContextGroupExtensionCreatorUID;
      }
    }

    /// <summary>
    /// Same single-value replacement for the UI element; the string is stored as given at index 0.
    /// </summary>
    public void Set_ContextGroupExtensionCreatorUID(string value)
    {
      m_ContextGroupExtensionCreatorUID.Empty();
      m_ContextGroupExtensionCreatorUID.Count = 1;
      m_ContextGroupExtensionCreatorUID[0] = value;
    }

    /// <summary>
    /// Get the ( possibly trimmed) first value, or returns the specified default value if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
      {
        return defaultValue;
      }
      return m_ContextGroupExtensionCreatorUID[0];
    }

    /// <summary>
    /// Get  the ( possibly trimmed) first value, or throws an exception if there is no first
    /// </summary>
    /// <returns> Value</returns>
    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
      {
        throw (new ApplicationException("ContextGroupExtensionCreatorUID is empty"));
      }
      return m_ContextGroupExtensionCreatorUID[0]; 
    }

#endregion
#region Constructor
    /// <summary>
    /// Calling Create here means a new Item already has all ten element objects with tags and
    /// flags, which Copy relies on when it passes new Item() to CopyTo, where those fresh fields
    /// are then overwritten.
    /// </summary>
    public Item() : base()
    {
      Create();
    }
#endregion
    /// <summary>
    /// Every element starts as Mandatories.Optional, which makes DoWrite emit it only once it holds
    /// a value. The tags given here must stay in step with the element numbers that ReadGroup0008
    /// switches on. Otherwise a value read into one field would be written out under a different
    /// tag.
    /// </summary>
    private void Create()
    {
      m_CodeValue = new SH((DicomTag)(524544));
      m_CodeValue.Mandatory = Mandatories.Optional;

      m_CodingSchemeDesignator = new SH((DicomTag)(524546));
      m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;

      m_CodingSchemeVersion = new SH((DicomTag)(524547));
      m_CodingSchemeVersion.Mandatory = Mandatories.Optional;

      m_CodeMeaning = new LO((DicomTag)(524548));
      m_CodeMeaning.Mandatory = Mandatories.Optional;

      m_ContextIdentifier = new CS((DicomTag)(524559));
      m_ContextIdentifier.Mandatory = Mandatories.Optional;

      m_MappingResource = new CS((DicomTag)(524549));
      m_MappingResource.Mandatory = Mandatories.Optional;

      m_ContextGroupVersion = new DT((DicomTag)(524550));
      m_ContextGroupVersion.Mandatory = Mandatories.Optional;

      m_ContextGroupExtensionFlag = new CS((DicomTag)(524555));
      m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;

      m_ContextGroupLocalVersion = new DT((DicomTag)(524551));
      m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;

      m_ContextGroupExtensionCreatorUID = new UI((DicomTag)(524557));
      m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;

    }
    /// <summary>
    /// AddItem creates a new item in outputSq for each call. Collection.Write calls this once per
    /// list entry, so the order of items in the SQ follows the list order.
    /// </summary>
    public void Write( SQ outputSq)
    {
      Sequence item = outputSq.AddItem();
      DoWrite(item);
    }
    public string Dump(string margin)
    {
      return("Unimplemented");      
    }
    /// <summary>
    /// Each element's Copy result is cast back to its own type and stored on the target. The target
    /// is returned so that Copy can chain from new Item().
    /// </summary>
    public Item CopyTo( Item to)
    {
      to.m_CodeValue = (SH) m_CodeValue.Copy();
      to.m_CodingSchemeDesignator = (SH) m_CodingSchemeDesignator.Copy();
      to.m_CodingSchemeVersion = (SH) m_CodingSchemeVersion.Copy();
      to.m_CodeMeaning = (LO) m_CodeMeaning.Copy();
      to.m_ContextIdentifier = (CS) m_ContextIdentifier.Copy();
      to.m_MappingResource = (CS) m_MappingResource.Copy();
      to.m_ContextGroupVersion = (DT) m_ContextGroupVersion.Copy();
      to.m_ContextGroupExtensionFlag = (CS) m_ContextGroupExtensionFlag.Copy();
      to.m_ContextGroupLocalVersion = (DT) m_ContextGroupLocalVersion.Copy();
      to.m_ContextGroupExtensionCreatorUID = (UI) m_ContextGroupExtensionCreatorUID.Copy();

      return( to);
    }
    /// <summary>
    /// Returns Object, so Collection.CopyTo adds the result straight into its ArrayList without a
    /// cast.
    /// </summary>
    public Object Copy()
    {
      return( CopyTo( new Item()));
    }
    /// <summary>
    /// The same rule is used for each element: DontSend never writes it, ReqEmpty always writes it
    /// even with Count 0, and any other flag writes it only when Count &gt; 0. For example, a
    /// freshly created element (Optional) is written once Set_ has made its Count 1 and is skipped
    /// while its Count is 0.
    /// </summary>
    public void DoWrite(Sequence outputMsg)
    {
      if (m_CodeValue.Mandatory != Mandatories.DontSend)
      {
        if (m_CodeValue.Mandatory == Mandatories.ReqEmpty
          || m_CodeValue.Count > 0 )
        {
          outputMsg.Add(m_CodeValue, Sequence.DupFlag.Replace);
        }
      }
      if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend)
      {
        if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty
          || m_CodingSchemeDesignator.Count > 0 )
        {
          outputMsg.Add(m_CodingSchemeDesignator, Sequence.DupFlag.Replace);
        }
      }
      if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty
          || m_CodingSchemeVersion.Count > 0 )
        {
          outputMsg.Add(m_CodingSchemeVersion, Sequence.DupFlag.Replace);
        }
      }
      if (m_CodeMeaning.Mandatory != Mandatories.DontSend)
      {
        if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty
          || m_CodeMeaning.Count > 0 )
        {
          outputMsg.Add(m_CodeMeaning, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextIdentifier.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty
          || m_ContextIdentifier.Count > 0 )
        {
          outputMsg.Add(m_ContextIdentifier, Sequence.DupFlag.Replace);
        }
      }
      if (m_MappingResource.Mandatory != Mandatories.DontSend)
      {
        if (m_MappingResource.Mandatory == Mandatories.ReqEmpty
          || m_MappingResource.Count > 0 )
        {
          outputMsg.Add(m_MappingResource, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty
          || m_ContextGroupVersion.Count > 0 )
        {
          outputMsg.Add(m_ContextGroupVersion, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty
          || m_ContextGroupExtensionFlag.Count > 0 )
        {
          outputMsg.Add(m_ContextGroupExtensionFlag, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty
          || m_ContextGroupLocalVersion.Count > 0 )
        {
          outputMsg.Add(m_ContextGroupLocalVersion, Sequence.DupFlag.Replace);
        }
      }
      if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend)
      {
        if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty
          || m_ContextGroupExtensionCreatorUID.Count > 0 )
        {
          outputMsg.Add(m_ContextGroupExtensionCreatorUID, Sequence.DupFlag.Replace);
        }
      }
    }
    /// <summary>
    /// Dispatches on the element number alone, because Read has already chosen group 8. Numbers not
    /// listed fall through the switch and are ignored. Each Type array names the single type passed
    /// to SetDataElement for that field.
    /// </summary>
    private void ReadGroup0008(Group group)
    {
      foreach (DataElementBase element in group)
      {
        switch( element.Tag.Element)
        {
          case 256:         { Type[] t = new Type[]{typeof (SH)}; SetDataElement(ref m_CodeValue, element, t); break;}
          case 258:         { Type[] t = new Type[]{typeof (SH)}; SetDataElement(ref m_CodingSchemeDesignator, element, t); break;}
          case 259:         { Type[] t = new Type[]{typeof (SH)}; SetDataElement(ref m_CodingSchemeVersion, element, t); break;}
          case 260:         { Type[] t = new Type[]{typeof (LO)}; SetDataElement(ref m_CodeMeaning, element, t); break;}
          // Case order in the switch does not matter; 271 sits among the lower numbers but is
          // matched the same way.
          case 271:         { Type[] t = new Type[]{typeof (CS)}; SetDataElement(ref m_ContextIdentifier, element, t); break;}
          case 261:         { Type[] t = new Type[]{typeof (CS)}; SetDataElement(ref m_MappingResource, element, t); break;}
          case 262:         { Type[] t = new Type[]{typeof (DT)}; SetDataElement(ref m_ContextGroupVersion, element, t); break;}
          case 267:         { Type[] t = new Type[]{typeof (CS)}; SetDataElement(ref m_ContextGroupExtensionFlag, element, t); break;}
          case 263:         { Type[] t = new Type[]{typeof (DT)}; SetDataElement(ref m_ContextGroupLocalVersion, element, t); break;}
          case 269:         { Type[] t = new Type[]{typeof (UI)}; SetDataElement(ref m_ContextGroupExtensionCreatorUID, element, t); break;}
        }
      }
    }

    /// <summary>
    /// Only group 8 is read; every other group in the input is skipped without error. Fields are
    /// not reset first, so a field that the input lacks keeps whatever value it held before Read.
    /// </summary>
    public void Read(Sequence inputMsg)
    {
      foreach( Group group in inputMsg)
      {
        switch( group.GroupNumber)
        {
          case 8:
          {
            ReadGroup0008(group);
            break;
          }
        }
      }
    }
    /// <summary>
    /// Calls ValidateCount on all ten elements in declaration order. An exception from one stops
    /// the rest from being checked.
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

  /// <summary>
  /// Ordered list of Items kept in a non-generic ArrayList, so entries are cast back to Item when
  /// read.
  /// </summary>
  public class Collection
  {
    System.Collections.ArrayList m_Items = new System.Collections.ArrayList();
    Mandatories m_Mandatory = Mandatories.Unspecified;

    /// <summary>
    /// Both accessors check the range first. With Count 2, index 2 or -1 throws
    /// ArgumentOutOfRangeException with a message naming that index. The setter only replaces an
    /// existing entry; new entries come from Append.
    /// </summary>
    public Item this [int index]
    {
      get {
        if (index < 0 || index >= m_Items.Count)
        {
          string error = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", index, error);
        }
        return( (Item) m_Items[index]);
      }
      set {
        if (index < 0 || index >= m_Items.Count)
        {
          string error = string.Format("Sequence ConceptNameCodeSequence element #{0} does not exist", index.ToString());
          throw new ArgumentOutOfRangeException("index", index, error);
        }
        m_Items[index] = value;
      }
    }

    public Mandatories Mandatory
    {
      get { return m_Mandatory; }
      set { m_Mandatory = value; }
    }

    /// <summary>
    /// Returns the new Item so the caller can fill it in place, for example
    /// Append().Set_CodeValue("X1").
    /// </summary>
    public Item Append()
    {
      Item newValue = new Item();

      return( Append(newValue));
    }

    /// <summary>
    /// ArrayList.Add stores the given reference, so later changes made through that Item show up in
    /// this list.
    /// </summary>
    public Item Append(Item value)
    {
      m_Items.Add(value);

      return(value);
    }

    public int Count
    {
      get { return(m_Items.Count); }
    }
    /// <summary>
    /// Items are numbered from 0 in the text. Any exception raised while building the text is
    /// logged at Error level (when that level is enabled) and replaced by a fixed marker string, so
    /// Dump itself does not throw.
    /// </summary>
    public string Dump(string margin)
    {
      try
      {
        StringBuilder sb = new StringBuilder();
        sb.Append(margin + "ConceptNameCodeSequence\r\n");

        int i = 0;
        foreach( Item item in m_Items)
        {
          sb.Append(margin + "  Item " + i + "\r\n");
          i += 1;
          sb.Append(margin + "  " + item.Dump(margin + "    "));
        }
        return(sb.ToString());
      }
      catch( Exception excp)
      {
        if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
        {
          LogMsg.Error(LogInfo.Subsystem, excp);
        }
        return("*** Dump Error ***");
      }

    }
    /// <summary>
    /// Goes through the indexer in list order; the first Item whose Validate throws stops the loop.
    /// </summary>
    public void Validate()
    {
      int size = m_Items.Count; 
      for (int i= 0; i < size; i++)
      {
        this [i].Validate();
      }
    }
    /// <summary>
    /// Appends to the existing list instead of replacing it, so call Clear first to load a fresh
    /// set. Each Sequence in inputSq becomes one new Item.
    /// </summary>
    public void Read( SQ inputSq)
    {
      foreach( Sequence element in inputSq)
      {
        Item value = new Item();
        value.Read(element);
        m_Items.Add(value);
      }
    }
    /// <summary>
    /// Each Item adds its own item to outputSq; nothing here checks Count or Mandatory.
    /// </summary>
    public void Write( SQ outputSq)
    {
      foreach( Item value in m_Items)
      {
        value.Write(outputSq);
      }
    }
    /// <summary>
    /// Builds a new SQ with a fixed tag, fills it with every Item, and adds it to outputMsg with
    /// the Replace flag. The SQ is added even when the list is empty.
    /// </summary>
    public void Write( Sequence outputMsg)
    {
      SQ sq = new SQ((DicomTag)(4235331));

      Write( sq);
      outputMsg.Add(sq, Sequence.DupFlag.Replace);
    }
    /// <summary>
    /// Copies are added after any entries already in to. Copy starts from an empty Collection, so
    /// its result holds only the copies.
    /// </summary>
    public Collection CopyTo( Collection to)
    {
      foreach(Item element in this.m_Items)
      {
        to.m_Items.Add(element.Copy());
      }

      return( to);
    }
    public Collection Copy()
    {
      return( CopyTo( new Collection()));
    }

    public void Clear()
    {
      m_Items.Clear();
    }
    /// <summary>
    /// The public MoveNext and Current on Enumerator let foreach run over a Collection without
    /// IEnumerable.
    /// </summary>
    public Enumerator GetEnumerator()
    {
      return( new Enumerator(this));
    }

    /// <summary>
    /// nIndex starts at -1, so the first MoveNext moves to 0. With Count 2, MoveNext returns true,
    /// true, then false. Count is read on each call, so items appended during a loop are also
    /// visited.
    /// </summary>
    public class Enumerator
    {
      int nIndex = -1;
      Collection m_Collection;
      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        nIndex = -1;
      }

      public bool MoveNext()
      {
        nIndex++;
        return (nIndex < m_Collection.Count);
      }

      /// <summary>
      /// Reads through the Collection indexer, so calling it before the first MoveNext (index -1)
      /// or after MoveNext returned false throws ArgumentOutOfRangeException.
      /// </summary>
      public Item Current
      {
        get {
          return (m_Collection[nIndex]);
        }
      }
    }
  }
}
