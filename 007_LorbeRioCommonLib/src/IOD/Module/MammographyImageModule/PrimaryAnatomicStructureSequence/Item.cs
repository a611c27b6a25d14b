/*
 * Holds one item of a coded-entry sequence: ten data elements tagged in group 0x0008 plus a nested
 * modifier-sequence collection. The constructor builds every element with its tag and marks it
 * Optional, and each Set_/GetFirst_ pair treats its element as a single value kept at index 0.
 * Read walks the groups of an incoming Sequence and passes group 0x0008 to ReadGroup0008, which
 * routes each element by its element number to the matching field. Write opens a new item in an SQ
 * and DoWrite fills it, keeping or dropping each element by its Mandatory flag and value count.
 * CopyTo duplicates every field, and Validate checks the counts down into the nested collection.
 */
using System;

using LorbeRio.Logger;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.PrimaryAnatomicStructureSequence.PrimaryAnatomicStructureModifierSequence;

namespace LorbeRio.Common.Lib.IOD.Module.MammographyImageModule.PrimaryAnatomicStructureSequence
{
  /// <summary>
  /// An item of the PrimaryAnatomicStructureSequence
  /// </summary>
  public class Item : ItemBase
  {
     /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    private SH m_CodeValue;
    public SH CodeValue
    {
      get
      {
        return m_CodeValue;
      }
    }
    /// <summary>
    /// Replaces whatever the element held with exactly one value. For example, an element holding
    /// two values ends up holding only the new string after this call.
    /// </summary>
    public void Set_CodeValue(
      string value
      )
    {
      m_CodeValue.Empty();
      // The count is set to 1 so that index 0 exists when it is assigned on the next line.
      m_CodeValue.Count=1;
      m_CodeValue[0] = value;
      return;
    }
    /// <summary>
    /// Reads only index 0 and ignores any further values. It returns the caller's default instead
    /// of throwing when the element is empty, for example after construction before any Set_ or
    /// Read.
    /// </summary>
    public string GetFirst_CodeValue(string defaultValue)
    {
      if (m_CodeValue.Count == 0)
        return defaultValue;
      return m_CodeValue[0];
    }
    /// <summary>
    /// Throws ApplicationException on an empty element, so callers that can't rule out emptiness
    /// should use the overload that takes a default.
    /// </summary>
    public string GetFirst_CodeValue()
    {
      if (m_CodeValue.Count == 0)
        throw (new System.ApplicationException("CodeValue is empty"));
      return m_CodeValue[0];
    }
    private SH m_CodingSchemeDesignator;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    public SH CodingSchemeDesignator
    {
      get
      {
        return m_CodingSchemeDesignator;
      }
    }
    /// <summary>
    /// Follows the same replace-with-one-value pattern as Set_CodeValue. Every string-valued Set_
    /// method below works the same way.
    /// </summary>
    public void Set_CodingSchemeDesignator(
      string value
      )
    {
      m_CodingSchemeDesignator.Empty();
      m_CodingSchemeDesignator.Count=1;
      m_CodingSchemeDesignator[0] = value;
      return;
    }
    public string GetFirst_CodingSchemeDesignator(string defaultValue)
    {
      if (m_CodingSchemeDesignator.Count == 0)
        return defaultValue;
      return m_CodingSchemeDesignator[0];
    }
    public string GetFirst_CodingSchemeDesignator()
    {
      if (m_CodingSchemeDesignator.Count == 0)
        throw (new System.ApplicationException("CodingSchemeDesignator is empty"));
      return m_CodingSchemeDesignator[0];
    }
    private SH m_CodingSchemeVersion;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    public SH CodingSchemeVersion
    {
      get
      {
        return m_CodingSchemeVersion;
      }
    }
    public void Set_CodingSchemeVersion(
      string value
      )
    {
      m_CodingSchemeVersion.Empty();
      m_CodingSchemeVersion.Count=1;
      m_CodingSchemeVersion[0] = value;
      return;
    }
    public string GetFirst_CodingSchemeVersion(string defaultValue)
    {
      if (m_CodingSchemeVersion.Count == 0)
        return defaultValue;
      return m_CodingSchemeVersion[0];
    }
    public string GetFirst_CodingSchemeVersion()
    {
      if (m_CodingSchemeVersion.Count == 0)
        throw (new System.ApplicationException("CodingSchemeVersion is empty"));
      return m_CodingSchemeVersion[0];
    }
    private LO m_CodeMeaning;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    public LO CodeMeaning
    {
      get
      {
        return m_CodeMeaning;
      }
    }
    public void Set_CodeMeaning(
      string value
      )
    {
      m_CodeMeaning.Empty();
      m_CodeMeaning.Count=1;
      m_CodeMeaning[0] = value;
      return;
    }
    public string GetFirst_CodeMeaning(string defaultValue)
    {
      if (m_CodeMeaning.Count == 0)
        return defaultValue;
      return m_CodeMeaning[0];
    }
    public string GetFirst_CodeMeaning()
    {
      if (m_CodeMeaning.Count == 0)
        throw (new System.ApplicationException("CodeMeaning is empty"));
      return m_CodeMeaning[0];
    }
    private CS m_ContextIdentifier;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    public CS ContextIdentifier
    {
      get
      {
        return m_ContextIdentifier;
      }
    }
    public void Set_ContextIdentifier(
      string value
      )
    {
      m_ContextIdentifier.Empty();
      m_ContextIdentifier.Count=1;
      m_ContextIdentifier[0] = value;
      return;
    }
    public string GetFirst_ContextIdentifier(string defaultValue)
    {
      if (m_ContextIdentifier.Count == 0)
        return defaultValue;
      return m_ContextIdentifier[0];
    }
    public string GetFirst_ContextIdentifier()
    {
      if (m_ContextIdentifier.Count == 0)
        throw (new System.ApplicationException("ContextIdentifier is empty"));
      return m_ContextIdentifier[0];
    }
    private CS m_MappingResource;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    public CS MappingResource
    {
      get
      {
        return m_MappingResource;
      }
    }
    public void Set_MappingResource(
      string value
      )
    {
      m_MappingResource.Empty();
      m_MappingResource.Count=1;
      m_MappingResource[0] = value;
      return;
    }
    public string GetFirst_MappingResource(string defaultValue)
    {
      if (m_MappingResource.Count == 0)
        return defaultValue;
      return m_MappingResource[0];
    }
    public string GetFirst_MappingResource()
    {
      if (m_MappingResource.Count == 0)
        throw (new System.ApplicationException("MappingResource is empty"));
      return m_MappingResource[0];
    }
    private DT m_ContextGroupVersion;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    public DT ContextGroupVersion
    {
      get
      {
        return m_ContextGroupVersion;
      }
    }
    /// <summary>
    /// DT elements take DicomDateTime values rather than strings. The setter and both getters of
    /// this element and of ContextGroupLocalVersion are typed to match.
    /// </summary>
    public void Set_ContextGroupVersion(
      DicomDateTime value
      )
    {
      m_ContextGroupVersion.Empty();
      m_ContextGroupVersion.Count=1;
      m_ContextGroupVersion[0] = value;
      return;
    }
    /// <summary>
    /// Returns the default DicomDateTime when the element holds no value. Otherwise it returns the
    /// first stored value.
    /// </summary>
    public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)
    {
      if (m_ContextGroupVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupVersion[0];
    }
    public DicomDateTime GetFirst_ContextGroupVersion()
    {
      if (m_ContextGroupVersion.Count == 0)
        throw (new System.ApplicationException("ContextGroupVersion is empty"));
      return m_ContextGroupVersion[0];
    }
    private CS m_ContextGroupExtensionFlag;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    public CS ContextGroupExtensionFlag
    {
      get
      {
        return m_ContextGroupExtensionFlag;
      }
    }
    public void Set_ContextGroupExtensionFlag(
      string value
      )
    {
      m_ContextGroupExtensionFlag.Empty();
      m_ContextGroupExtensionFlag.Count=1;
      m_ContextGroupExtensionFlag[0] = value;
      return;
    }
    public string GetFirst_ContextGroupExtensionFlag(string defaultValue)
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
        return defaultValue;
      return m_ContextGroupExtensionFlag[0];
    }
    public string GetFirst_ContextGroupExtensionFlag()
    {
      if (m_ContextGroupExtensionFlag.Count == 0)
        throw (new System.ApplicationException("ContextGroupExtensionFlag is empty"));
      return m_ContextGroupExtensionFlag[0];
    }
    private DT m_ContextGroupLocalVersion;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    public DT ContextGroupLocalVersion
    {
      get
      {
        return m_ContextGroupLocalVersion;
      }
    }
    public void Set_ContextGroupLocalVersion(
      DicomDateTime value
      )
    {
      m_ContextGroupLocalVersion.Empty();
      m_ContextGroupLocalVersion.Count=1;
      m_ContextGroupLocalVersion[0] = value;
      return;
    }
    public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        return defaultValue;
      return m_ContextGroupLocalVersion[0];
    }
    public DicomDateTime GetFirst_ContextGroupLocalVersion()
    {
      if (m_ContextGroupLocalVersion.Count == 0)
        throw (new System.ApplicationException("ContextGroupLocalVersion is empty"));
      return m_ContextGroupLocalVersion[0];
    }
    private UI m_ContextGroupExtensionCreatorUID;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    public UI ContextGroupExtensionCreatorUID
    {
      get
      {
        return m_ContextGroupExtensionCreatorUID;
      }
    }
    public void Set_ContextGroupExtensionCreatorUID(
      string value
      )
    {
      m_ContextGroupExtensionCreatorUID.Empty();
      m_ContextGroupExtensionCreatorUID.Count=1;
      m_ContextGroupExtensionCreatorUID[0] = value;
      return;
    }
    public string GetFirst_ContextGroupExtensionCreatorUID(string defaultValue)
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
        return defaultValue;
      return m_ContextGroupExtensionCreatorUID[0];
    }
    public string GetFirst_ContextGroupExtensionCreatorUID()
    {
      if (m_ContextGroupExtensionCreatorUID.Count == 0)
        throw (new System.ApplicationException("ContextGroupExtensionCreatorUID is empty"));
      return m_ContextGroupExtensionCreatorUID[0];
    }
    /// <summary>
    /// Created in Create, so it exists from construction onward. CopyTo replaces it with a copy
    /// taken from the source item.
    /// </summary>
    private PrimaryAnatomicStructureModifierSequence.Collection m_PrimaryAnatomicStructureModifierSequence;
    /// <summary>
    /// VM into  PrimaryAnatomicStructure
    /// </summary>
    ///
    public PrimaryAnatomicStructureModifierSequence.Collection PrimaryAnatomicStructureModifierSequence
    {
      get
      {
        return m_PrimaryAnatomicStructureModifierSequence;
      }
    }
    /// <summary>
    /// Returns the first modifier item and appends a new one only when the collection is empty.
    /// Repeated calls therefore return the same item and don't keep adding items: a first call on
    /// an empty collection makes the count 1, and a second call leaves it at 1.
    /// </summary>
    public PrimaryAnatomicStructureModifierSequence.Item GetAppend_PrimaryAnatomicStructureModifierSequence()
    {
      if (m_PrimaryAnatomicStructureModifierSequence.Count == 0) 
        m_PrimaryAnatomicStructureModifierSequence.Append();
      return m_PrimaryAnatomicStructureModifierSequence[0];
    }
    /// <summary>
    /// Throws on an empty collection. Use GetAppend_ to get an item created on demand, or the
    /// overload below to get a fallback.
    /// </summary>
    public PrimaryAnatomicStructureModifierSequence.Item GetFirst_PrimaryAnatomicStructureModifierSequence()
    {
      if (m_PrimaryAnatomicStructureModifierSequence.Count == 0)
        throw (new System.ApplicationException("PrimaryAnatomicStructureModifierSequence is empty"));
      return m_PrimaryAnatomicStructureModifierSequence[0];
    }
    /// <summary>
    /// Returns the caller's fallback when the collection has no items. Otherwise it returns the
    /// item at index 0.
    /// </summary>
    public PrimaryAnatomicStructureModifierSequence.Item GetFirst_PrimaryAnatomicStructureModifierSequence(PrimaryAnatomicStructureModifierSequence.Item defaultValue)
    {
      if (m_PrimaryAnatomicStructureModifierSequence.Count == 0)
        return defaultValue;
      return m_PrimaryAnatomicStructureModifierSequence[0];
    }
    
    #region "Constructors, class initializers"
    /// <summary>
    /// Every field is built here through Create, so the accessors and DoWrite never see unset
    /// elements on a new item.
    /// </summary>
    public Item()
    {
      Create();
    }
    private void Create()
    {
      // Each element is bound to its tag at creation and starts as Optional. Under DoWrite's rules
      // an Optional element is written only once it holds at least one value.
      m_CodeValue = new SH((DicomTag)0x00080100u);
      m_CodeValue.Mandatory = DataElement.Mandatories.Optional;
      
      m_CodingSchemeDesignator = new SH((DicomTag)0x00080102u);
      m_CodingSchemeDesignator.Mandatory = DataElement.Mandatories.Optional;
      
      m_CodingSchemeVersion = new SH((DicomTag)0x00080103u);
      m_CodingSchemeVersion.Mandatory = DataElement.Mandatories.Optional;
      
      m_CodeMeaning = new LO((DicomTag)0x00080104u);
      m_CodeMeaning.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextIdentifier = new CS((DicomTag)0x0008010Fu);
      m_ContextIdentifier.Mandatory = DataElement.Mandatories.Optional;
      
      m_MappingResource = new CS((DicomTag)0x00080105u);
      m_MappingResource.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextGroupVersion = new DT((DicomTag)0x00080106u);
      m_ContextGroupVersion.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextGroupExtensionFlag = new CS((DicomTag)0x0008010Bu);
      m_ContextGroupExtensionFlag.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextGroupLocalVersion = new DT((DicomTag)0x00080107u);
      m_ContextGroupLocalVersion.Mandatory = DataElement.Mandatories.Optional;
      
      m_ContextGroupExtensionCreatorUID = new UI((DicomTag)0x0008010Du);
      m_ContextGroupExtensionCreatorUID.Mandatory = DataElement.Mandatories.Optional;
      
      // The nested collection gets no Mandatory assignment here, so DoWrite filters it by whatever
      // Mandatory value the collection starts with.
      m_PrimaryAnatomicStructureModifierSequence = new PrimaryAnatomicStructureModifierSequence.Collection();
    }
    #endregion
    #region "Public"
    #region "Helper Methods"
    /// <summary>
    /// Appends this object to a given Sequence object
    /// </summary>
    /// <param name="outputSq">An SQ object that ecapsulate the IOD sequence made by this object (SQ Data elements are permitted)</param>
    /// <returns>
    /// void
    /// </returns>
    public void Write (SQ outputSq)
    {
      // Add this optional group sequence to the input SQ
      LorbeRio.Common.Lib.DataElement.Sequence seq;
      // The new item is taken from the SQ first and then filled. The sequence therefore gains one
      // item per call, even when DoWrite writes no elements into it.
      seq = outputSq.AddItem();
      DoWrite(seq);
    }
    /// <summary>
    /// Dump of this object
    /// </summary>
    /// <param name="margin">Output string left shifting</param>
    /// <returns>
    /// A placeholder string
    /// </returns>
    public string Dump(string margin)
    {
      return "Unimplemented"
      ;
    }
    /// <summary>
    /// Copy this object (in a more usefull manner than the CLS "implements Clonable" interface)
    /// </summary>
    /// <param name="to">The object pointer this object will be copied to</param>
    /// <returns>
    /// Item that's a copy of this object, the return value can be anyway ignored as the copy is done to the input object pointer
    /// </returns>
    public Item CopyTo(Item to)
    {
      // Each element is replaced by its own Copy, cast back to its exact element type, so the
      // target's elements come from Copy and are not shared with this item. Any earlier contents
      // of the target are overwritten field by field.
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
      // The nested modifier collection is copied through its own Copy, not assigned directly.
      to.m_PrimaryAnatomicStructureModifierSequence =m_PrimaryAnatomicStructureModifierSequence.Copy();
      return to;
    }
    /// <summary>
    /// Returns object, not Item, so callers must cast the result; Collection.CopyTo in the sibling
    /// file does not cast, because it only adds the result to an ArrayList.
    /// </summary>
    public object Copy()
    {
      return CopyTo(new Item());
    }
    /// <summary>
    /// Writes the members of this object into a given Sequence object
    /// </summary>
    /// <param name="outputMsg">An object that ecapsulate a sequence of elements made by the members of this object and all the sub-objects</param>
    /// <returns>
    /// void
    /// </returns>
    public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
    {
      // Write the elements of this object into an input sequence, then add it to the SQ
      if (m_CodeValue.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_CodeValue.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeValue.Count > 0)) 
          outputMsg.Add(m_CodeValue,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
 
      // Each element follows the same rule as CodeValue just above: DontSend suppresses it always;
      // otherwise it is written when it has values or when it is ReqEmpty. For example, an
      // Optional element with count 0 is skipped, a ReqEmpty element with count 0 is written
      // empty, and a DontSend element with values is left out. Replace means an element already
      // present in outputMsg is overwritten rather than duplicated.
      if (m_CodingSchemeDesignator.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_CodingSchemeDesignator.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeDesignator.Count > 0)) 
          outputMsg.Add(m_CodingSchemeDesignator,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
 
      if (m_CodingSchemeVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_CodingSchemeVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodingSchemeVersion.Count > 0)) 
          outputMsg.Add(m_CodingSchemeVersion,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
 
      if (m_CodeMeaning.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_CodeMeaning.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_CodeMeaning.Count > 0)) 
          outputMsg.Add(m_CodeMeaning,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
 
      if (m_ContextIdentifier.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_ContextIdentifier.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextIdentifier.Count > 0)) 
          outputMsg.Add(m_ContextIdentifier,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
 
      if (m_MappingResource.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_MappingResource.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_MappingResource.Count > 0)) 
          outputMsg.Add(m_MappingResource,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
 
      // DT elements pass through the same Mandatory and count filter as the string elements.
      if (m_ContextGroupVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_ContextGroupVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupVersion.Count > 0)) 
          outputMsg.Add(m_ContextGroupVersion,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
 
      if (m_ContextGroupExtensionFlag.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_ContextGroupExtensionFlag.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionFlag.Count > 0)) 
          outputMsg.Add(m_ContextGroupExtensionFlag,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
 
      if (m_ContextGroupLocalVersion.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_ContextGroupLocalVersion.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupLocalVersion.Count > 0)) 
          outputMsg.Add(m_ContextGroupLocalVersion,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
 
      if (m_ContextGroupExtensionCreatorUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_ContextGroupExtensionCreatorUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_ContextGroupExtensionCreatorUID.Count > 0)) 
          outputMsg.Add(m_ContextGroupExtensionCreatorUID,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
   
      // The nested collection is filtered by its own Mandatory flag and item count. Writing is
      // then handed to the collection, which adds its sequence element to outputMsg.
      if (m_PrimaryAnatomicStructureModifierSequence.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
        if ((m_PrimaryAnatomicStructureModifierSequence.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty) || (m_PrimaryAnatomicStructureModifierSequence.Count > 0))
          m_PrimaryAnatomicStructureModifierSequence.Write(outputMsg);
    }
    /// <summary>
    /// Routes each data element of group 0x0008 to its field by the element part of its tag.
    /// Element numbers not listed in the switch are ignored without error.
    /// </summary>
    private void ReadGroup0008(Group group)
    {
      foreach (DataElementBase de in group)
      {
        // Only the element number is tested because Read already limits calls to group 0x0008.
        switch (de.Tag.Element)
        {
          case 0x0100:
          {
            // The readTypes array lists the element types that SetDataElement in ItemBase is given
            // as acceptable for this tag. The field is passed by ref, so the call can replace the
            // field itself.
            System.Type[] readTypes = { typeof(SH) };
            SetDataElement(ref m_CodeValue, de, readTypes);
            break;
          }
          case 0x0102:
          {
            System.Type[] readTypes = { typeof(SH) };
            SetDataElement(ref m_CodingSchemeDesignator, de, readTypes);
            break;
          }
          case 0x0103:
          {
            System.Type[] readTypes = { typeof(SH) };
            SetDataElement(ref m_CodingSchemeVersion, de, readTypes);
            break;
          }
          case 0x0104:
          {
            System.Type[] readTypes = { typeof(LO) };
            SetDataElement(ref m_CodeMeaning, de, readTypes);
            break;
          }
          // Cases are matched by value, so their order in the switch does not matter: 0x010F
          // appears here between 0x0104 and 0x0105.
          case 0x010F:
          {
            System.Type[] readTypes = { typeof(CS) };
            SetDataElement(ref m_ContextIdentifier, de, readTypes);
            break;
          }
          case 0x0105:
          {
            System.Type[] readTypes = { typeof(CS) };
            SetDataElement(ref m_MappingResource, de, readTypes);
            break;
          }
          // DT-typed tags pass typeof(DT) so the stored field keeps its DT type.
          case 0x0106:
          {
            System.Type[] readTypes = { typeof(DT) };
            SetDataElement(ref m_ContextGroupVersion, de, readTypes);
            break;
          }
          case 0x010B:
          {
            System.Type[] readTypes = { typeof(CS) };
            SetDataElement(ref m_ContextGroupExtensionFlag, de, readTypes);
            break;
          }
          case 0x0107:
          {
            System.Type[] readTypes = { typeof(DT) };
            SetDataElement(ref m_ContextGroupLocalVersion, de, readTypes);
            break;
          }
          case 0x010D:
          {
            System.Type[] readTypes = { typeof(UI) };
            SetDataElement(ref m_ContextGroupExtensionCreatorUID, de, readTypes);
            break;
          }
          // The nested modifier sequence is read only when the element really is an SQ; an element
          // with this tag of any other type is ignored. Read adds to the existing collection, and
          // nothing here clears it first.
          case 0x2230:
          {
            if (de is SQ)
              m_PrimaryAnatomicStructureModifierSequence.Read((SQ)de );
            break;
          }
        }
      }
      return;
    }
    /// <summary>
    /// Iterates the groups of one sequence item, the same shape that DoWrite produces. It fills
    /// fields in place, so it is normally called on a freshly constructed Item, as Collection.Read
    /// does.
    /// </summary>
    public void Read (LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
    {
      // Read a sequence of groups composing this object
      foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
      {
        // Groups other than 0x0008 are skipped, because every field of this item is tagged in that
        // group.
        switch (group.GroupNumber)
        {
          case 0x0008:
          {
            ReadGroup0008(group);
            break;
          }
        }
      }
    }
    #endregion
    #region "State informations"
    /// <summary>
    /// Validates the count of each data element and the items of the child sequence.
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
    public void Validate()
    {
      // Each element checks its own value count. What it does on a bad count is decided by the
      // element class.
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
      // Validation continues into the nested modifier collection, so one call on an item checks
      // its whole subtree of sequences.
      m_PrimaryAnatomicStructureModifierSequence.Validate();
    }
    #endregion


    #endregion

  }
}
