/*
 * Models one item of a coded-entry sequence as a set of DICOM data elements: ten single-valued
 * text or date-time elements plus a nested protocol-context collection. Item creates each element
 * with a fixed group and element tag and marks it optional. Callers fill or query values through
 * the Set_ and GetFirst_ accessors. Read walks the groups of an incoming Sequence and dispatches
 * by group number, then element number, into the matching field. Write adds a new item to an SQ,
 * and DoWrite emits each element whose Mandatory setting and value count call for it. Collection
 * keeps the items in order, reads and writes them as one SQ, copies them, and supports foreach.
 */
using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence {
 //-- Class Declarations And Methods -----------------------
 public class Item : ItemBase {
  //- Class Variables ------------------------------------
        private SH m_CodeValue;
        private SH m_CodingSchemeDesignator;
        private SH m_CodingSchemeVersion;
        private LO m_CodeMeaning;
        private CS m_ContextIdentifier;
        private CS m_MappingResource;
        /// <summary>
        /// The two DT fields take and return DicomDateTime values through their accessors. Every
        /// other scalar field is string-valued.
        /// </summary>
        private DT m_ContextGroupVersion;
        private CS m_ContextGroupExtensionFlag;
        private DT m_ContextGroupLocalVersion;
        private UI m_ContextGroupExtensionCreatorUID;
        /// <summary>
        /// Unlike the scalar fields, this holds a nested collection of items. It is read from group
        /// 0x0040 rather than 0x0008, and it is written through its own Write instead of being
        /// added as a single element.
        /// </summary>
        private ProtocolContextSequence.Collection m_ProtocolContextSequence;

  //- Class Properties -----------------------------------
  public SH CodeValue { 
   // Exposes the element itself, so callers can inspect Count or Mandatory or change values
   // directly. The Set_ and GetFirst_ methods below are shortcuts for the common single-value
   // case.
   get { return m_CodeValue;}
  }
  //--------------------------------------------------------
  public void Set_CodeValue(System.String value)  {
   // Empties the element before sizing it to one, so the element is left holding just the given
   // value. For example, an element holding A and B ends up with only C after Set_CodeValue("C").
   m_CodeValue.Empty();
   m_CodeValue.Count = 1;
   m_CodeValue[0] = value;
  }
  //--------------------------------------------------------
  public System.String GetFirst_CodeValue(System.String defaultValue)  {
   // Returns only the first value even when more are stored. On an element with Count 0 it yields
   // the caller's default instead of throwing, so GetFirst_CodeValue("none") then returns "none".
   if (m_CodeValue.Count == 0) return defaultValue;
   return m_CodeValue[0];
  }
  //--------------------------------------------------------
  public System.String GetFirst_CodeValue()  {
   // This overload treats an empty element as an error and throws ApplicationException, so use it
   // only where a value must already be present.
   if (m_CodeValue.Count == 0) throw new System.ApplicationException("CodeValue is empty");
   return m_CodeValue[0];
  }
  //--------------------------------------------------------
  public SH CodingSchemeDesignator { 
   get { return m_CodingSchemeDesignator;}
  }
  //--------------------------------------------------------
  public void Set_CodingSchemeDesignator(System.String value)  {
   // Every scalar setter below uses the same replace-with-one-value pattern as Set_CodeValue,
   // differing only in the element type and the value type.
   m_CodingSchemeDesignator.Empty();
   m_CodingSchemeDesignator.Count = 1;
   m_CodingSchemeDesignator[0] = value;
  }
  //--------------------------------------------------------
  public System.String GetFirst_CodingSchemeDesignator(System.String defaultValue)  {
   if (m_CodingSchemeDesignator.Count == 0) return defaultValue;
   return m_CodingSchemeDesignator[0];
  }
  //--------------------------------------------------------
  public System.String GetFirst_CodingSchemeDesignator()  {
   if (m_CodingSchemeDesignator.Count == 0) throw new System.ApplicationException("CodingSchemeDesignator is empty");
   return m_CodingSchemeDesignator[0];
  }
  //--------------------------------------------------------
  public SH CodingSchemeVersion { 
   get { return m_CodingSchemeVersion;}
  }
  //--------------------------------------------------------
  public void Set_CodingSchemeVersion(System.String value)  {
   m_CodingSchemeVersion.Empty();
   m_CodingSchemeVersion.Count = 1;
   m_CodingSchemeVersion[0] = value;
  }
  //--------------------------------------------------------
  public System.String GetFirst_CodingSchemeVersion(System.String defaultValue)  {
   if (m_CodingSchemeVersion.Count == 0) return defaultValue;
   return m_CodingSchemeVersion[0];
  }
  //--------------------------------------------------------
  public System.String GetFirst_CodingSchemeVersion()  {
   if (m_CodingSchemeVersion.Count == 0) throw new System.ApplicationException("CodingSchemeVersion is empty");
   return m_CodingSchemeVersion[0];
  }
  //--------------------------------------------------------
  public LO CodeMeaning { 
   get { return m_CodeMeaning;}
  }
  //--------------------------------------------------------
  public void Set_CodeMeaning(System.String value)  {
   m_CodeMeaning.Empty();
   m_CodeMeaning.Count = 1;
   m_CodeMeaning[0] = value;
  }
  //--------------------------------------------------------
  public System.String GetFirst_CodeMeaning(System.String defaultValue)  {
   if (m_CodeMeaning.Count == 0) return defaultValue;
   return m_CodeMeaning[0];
  }
  //--------------------------------------------------------
  public System.String GetFirst_CodeMeaning()  {
   if (m_CodeMeaning.Count == 0) throw new System.ApplicationException("CodeMeaning is empty");
   return m_CodeMeaning[0];
  }
  //--------------------------------------------------------
  public CS ContextIdentifier { 
   get { return m_ContextIdentifier;}
  }
  //--------------------------------------------------------
  public void Set_ContextIdentifier(System.String value)  {
   m_ContextIdentifier.Empty();
   m_ContextIdentifier.Count = 1;
   m_ContextIdentifier[0] = value;
  }
  //--------------------------------------------------------
  public System.String GetFirst_ContextIdentifier(System.String defaultValue)  {
   if (m_ContextIdentifier.Count == 0) return defaultValue;
   return m_ContextIdentifier[0];
  }
  //--------------------------------------------------------
  public System.String GetFirst_ContextIdentifier()  {
   if (m_ContextIdentifier.Count == 0) throw new System.ApplicationException("ContextIdentifier is empty");
   return m_ContextIdentifier[0];
  }
  //--------------------------------------------------------
  public CS MappingResource { 
   get { return m_MappingResource;}
  }
  //--------------------------------------------------------
  public void Set_MappingResource(System.String value)  {
   m_MappingResource.Empty();
   m_MappingResource.Count = 1;
   m_MappingResource[0] = value;
  }
  //--------------------------------------------------------
  public System.String GetFirst_MappingResource(System.String defaultValue)  {
   if (m_MappingResource.Count == 0) return defaultValue;
   return m_MappingResource[0];
  }
  //--------------------------------------------------------
  public System.String GetFirst_MappingResource()  {
   if (m_MappingResource.Count == 0) throw new System.ApplicationException("MappingResource is empty");
   return m_MappingResource[0];
  }
  //--------------------------------------------------------
  public DT ContextGroupVersion { 
   get { return m_ContextGroupVersion;}
  }
  //--------------------------------------------------------
  public void Set_ContextGroupVersion(DicomDateTime value)  {
   // Stores a DicomDateTime rather than a string. Apart from the value type, the empty-then-set
   // pattern is unchanged.
   m_ContextGroupVersion.Empty();
   m_ContextGroupVersion.Count = 1;
   m_ContextGroupVersion[0] = value;
  }
  //--------------------------------------------------------
  public DicomDateTime GetFirst_ContextGroupVersion(DicomDateTime defaultValue)  {
   if (m_ContextGroupVersion.Count == 0) return defaultValue;
   return m_ContextGroupVersion[0];
  }
  //--------------------------------------------------------
  public DicomDateTime GetFirst_ContextGroupVersion()  {
   if (m_ContextGroupVersion.Count == 0) throw new System.ApplicationException("ContextGroupVersion is empty");
   return m_ContextGroupVersion[0];
  }
  //--------------------------------------------------------
  public CS ContextGroupExtensionFlag { 
   get { return m_ContextGroupExtensionFlag;}
  }
  //--------------------------------------------------------
  public void Set_ContextGroupExtensionFlag(System.String value)  {
   m_ContextGroupExtensionFlag.Empty();
   m_ContextGroupExtensionFlag.Count = 1;
   m_ContextGroupExtensionFlag[0] = value;
  }
  //--------------------------------------------------------
  public System.String GetFirst_ContextGroupExtensionFlag(System.String defaultValue)  {
   if (m_ContextGroupExtensionFlag.Count == 0) return defaultValue;
   return m_ContextGroupExtensionFlag[0];
  }
  //--------------------------------------------------------
  public System.String GetFirst_ContextGroupExtensionFlag()  {
   if (m_ContextGroupExtensionFlag.Count == 0) throw new System.ApplicationException("ContextGroupExtensionFlag is empty");
   return m_ContextGroupExtensionFlag[0];
  }
  //--------------------------------------------------------
  public DT ContextGroupLocalVersion { 
   get { return m_ContextGroupLocalVersion;}
  }
  //--------------------------------------------------------
  public void Set_ContextGroupLocalVersion(DicomDateTime value)  {
   m_ContextGroupLocalVersion.Empty();
   m_ContextGroupLocalVersion.Count = 1;
   m_ContextGroupLocalVersion[0] = value;
  }
  //--------------------------------------------------------
  public DicomDateTime GetFirst_ContextGroupLocalVersion(DicomDateTime defaultValue)  {
   if (m_ContextGroupLocalVersion.Count == 0) return defaultValue;
   return m_ContextGroupLocalVersion[0];
  }
  //--------------------------------------------------------
  public DicomDateTime GetFirst_ContextGroupLocalVersion()  {
   if (m_ContextGroupLocalVersion.Count == 0) throw new System.ApplicationException("ContextGroupLocalVersion is empty");
   return m_ContextGroupLocalVersion[0];
  }
  //--------------------------------------------------------
  public UI ContextGroupExtensionCreatorUID { 
   get { return m_ContextGroupExtensionCreatorUID;}
  }
  //--------------------------------------------------------
  public void Set_ContextGroupExtensionCreatorUID(System.String value)  {
   m_ContextGroupExtensionCreatorUID.Empty();
   m_ContextGroupExtensionCreatorUID.Count = 1;
   m_ContextGroupExtensionCreatorUID[0] = value;
  }
  //--------------------------------------------------------
  public System.String GetFirst_ContextGroupExtensionCreatorUID(System.String defaultValue)  {
   if (m_ContextGroupExtensionCreatorUID.Count == 0) return defaultValue;
   return m_ContextGroupExtensionCreatorUID[0];
  }
  //--------------------------------------------------------
  public System.String GetFirst_ContextGroupExtensionCreatorUID()  {
   if (m_ContextGroupExtensionCreatorUID.Count == 0) throw new System.ApplicationException("ContextGroupExtensionCreatorUID is empty");
   return m_ContextGroupExtensionCreatorUID[0];
  }
  //--------------------------------------------------------
  public ProtocolContextSequence.Collection ProtocolContextSequence { 
   get { return m_ProtocolContextSequence;}
  }
  //--------------------------------------------------------
  public ProtocolContextSequence.Item GetAppend_ProtocolContextSequence()  {
   // Unlike the scalar getters, this creates an item when the collection is empty, so callers can
   // fill the nested sequence in place. When items already exist it never appends and returns the
   // first one; calling it twice on an empty collection leaves Count at 1.
   if (m_ProtocolContextSequence.Count == 0) m_ProtocolContextSequence.Append();
   return m_ProtocolContextSequence[0];
  }
  //--------------------------------------------------------
  public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence()  {
   if (m_ProtocolContextSequence.Count == 0) throw new System.ApplicationException("ProtocolContextSequence is empty");
   return m_ProtocolContextSequence[0];
  }
  //--------------------------------------------------------
  public ProtocolContextSequence.Item GetFirst_ProtocolContextSequence(ProtocolContextSequence.Item defaultValue)  {
   // Returns the caller's default when there are no items, mirroring the scalar GetFirst_
   // overloads that take a default.
   if (m_ProtocolContextSequence.Count == 0) return defaultValue;
   return m_ProtocolContextSequence[0];
  }
  //--------------------------------------------------------

  //- Constructor(s) ------------------------------------- 
	 public Item()
	  {
	   // Every field is built here so that the accessors, Read, DoWrite and Validate find an
	   // element with its tag already set.
	   Create();
	  }

//--------------------------------------------------------
	 private void Create()
	  {
	   // Each element is bound to its tag at creation and carries that tag into the output.
	   // ReadGroup0008 matches incoming elements by the same element numbers.
	   m_CodeValue = new SH(new DicomTag((UInt16)0x0008, (UInt16)0x0100));
	   // With Optional, DoWrite emits the element only when it holds at least one value. Set
	   // Mandatory to ReqEmpty to force out an empty element, or to DontSend to suppress it
	   // entirely.
	   m_CodeValue.Mandatory = Mandatories.Optional;
	   m_CodingSchemeDesignator = new SH(new DicomTag((UInt16)0x0008, (UInt16)0x0102));
	   m_CodingSchemeDesignator.Mandatory = Mandatories.Optional;
	   m_CodingSchemeVersion = new SH(new DicomTag((UInt16)0x0008, (UInt16)0x0103));
	   m_CodingSchemeVersion.Mandatory = Mandatories.Optional;
	   m_CodeMeaning = new LO(new DicomTag((UInt16)0x0008, (UInt16)0x0104));
	   m_CodeMeaning.Mandatory = Mandatories.Optional;
	   m_ContextIdentifier = new CS(new DicomTag((UInt16)0x0008, (UInt16)0x010F));
	   m_ContextIdentifier.Mandatory = Mandatories.Optional;
	   m_MappingResource = new CS(new DicomTag((UInt16)0x0008, (UInt16)0x0105));
	   m_MappingResource.Mandatory = Mandatories.Optional;
	   m_ContextGroupVersion = new DT(new DicomTag((UInt16)0x0008, (UInt16)0x0106));
	   m_ContextGroupVersion.Mandatory = Mandatories.Optional;
	   m_ContextGroupExtensionFlag = new CS(new DicomTag((UInt16)0x0008, (UInt16)0x010B));
	   m_ContextGroupExtensionFlag.Mandatory = Mandatories.Optional;
	   m_ContextGroupLocalVersion = new DT(new DicomTag((UInt16)0x0008, (UInt16)0x0107));
	   m_ContextGroupLocalVersion.Mandatory = Mandatories.Optional;
	   m_ContextGroupExtensionCreatorUID = new UI(new DicomTag((UInt16)0x0008, (UInt16)0x010D));
	   m_ContextGroupExtensionCreatorUID.Mandatory = Mandatories.Optional;
	   // The nested collection gets no Mandatory assignment here, so it keeps whatever its own
	   // class starts with.
	   m_ProtocolContextSequence = new ProtocolContextSequence.Collection();
	  }
  //----Methods ----------------------------------------
  public void Write(SQ outputSq)	{
   // AddItem appends a fresh item to the output SQ and DoWrite fills it. Each call therefore adds
   // one more item, so writing the same Item twice yields two items.
   Sequence outputMsg = outputSq.AddItem();
   DoWrite(outputMsg);
  }
  //----Methods ----------------------------------------
  public System.String Dump(System.String margin)	{

   return "Unimplemented";
  }
  //----Methods ----------------------------------------

  public Item CopyTo(Item to)  {
   // Assigns the Copy() results into the target's fields, replacing the target's own elements. The
   // casts restore each element's concrete type, and the target is returned so Copy can wrap this
   // call.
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
   to.m_ProtocolContextSequence = m_ProtocolContextSequence.Copy();
   return to;
  }
  //----Methods ----------------------------------------
  public System.Object Copy()  {
   // Returns object rather than Item. Collection.CopyTo adds this result to its untyped list, and
   // the Collection indexer casts it back to Item.
   return CopyTo(new Item());
  }
  //----Methods ----------------------------------------

  public void DoWrite (Sequence outputMsg)  {
   // Every block applies the same two-step test. DontSend always skips the element. Otherwise
   // ReqEmpty forces it out even with no values, and any other setting writes it only when Count
   // is above zero. For example, an Optional CodeValue with Count 0 is skipped, while the same
   // element marked ReqEmpty is added empty.
   if (m_CodeValue.Mandatory != Mandatories.DontSend) {
    if (m_CodeValue.Mandatory == Mandatories.ReqEmpty || m_CodeValue.Count > 0) {
     outputMsg.Add(m_CodeValue,Sequence.DupFlag.Replace);
    }
   }
   if (m_CodingSchemeDesignator.Mandatory != Mandatories.DontSend) {
    if (m_CodingSchemeDesignator.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeDesignator.Count > 0) {
     outputMsg.Add(m_CodingSchemeDesignator,Sequence.DupFlag.Replace);
    }
   }
   if (m_CodingSchemeVersion.Mandatory != Mandatories.DontSend) {
    if (m_CodingSchemeVersion.Mandatory == Mandatories.ReqEmpty || m_CodingSchemeVersion.Count > 0) {
     outputMsg.Add(m_CodingSchemeVersion,Sequence.DupFlag.Replace);
    }
   }
   if (m_CodeMeaning.Mandatory != Mandatories.DontSend) {
    if (m_CodeMeaning.Mandatory == Mandatories.ReqEmpty || m_CodeMeaning.Count > 0) {
     outputMsg.Add(m_CodeMeaning,Sequence.DupFlag.Replace);
    }
   }
   if (m_ContextIdentifier.Mandatory != Mandatories.DontSend) {
    if (m_ContextIdentifier.Mandatory == Mandatories.ReqEmpty || m_ContextIdentifier.Count > 0) {
     outputMsg.Add(m_ContextIdentifier,Sequence.DupFlag.Replace);
    }
   }
   if (m_MappingResource.Mandatory != Mandatories.DontSend) {
    if (m_MappingResource.Mandatory == Mandatories.ReqEmpty || m_MappingResource.Count > 0) {
     outputMsg.Add(m_MappingResource,Sequence.DupFlag.Replace);
    }
   }
   if (m_ContextGroupVersion.Mandatory != Mandatories.DontSend) {
    if (m_ContextGroupVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupVersion.Count > 0) {
     outputMsg.Add(m_ContextGroupVersion,Sequence.DupFlag.Replace);
    }
   }
   if (m_ContextGroupExtensionFlag.Mandatory != Mandatories.DontSend) {
    if (m_ContextGroupExtensionFlag.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionFlag.Count > 0) {
     outputMsg.Add(m_ContextGroupExtensionFlag,Sequence.DupFlag.Replace);
    }
   }
   if (m_ContextGroupLocalVersion.Mandatory != Mandatories.DontSend) {
    if (m_ContextGroupLocalVersion.Mandatory == Mandatories.ReqEmpty || m_ContextGroupLocalVersion.Count > 0) {
     outputMsg.Add(m_ContextGroupLocalVersion,Sequence.DupFlag.Replace);
    }
   }
   if (m_ContextGroupExtensionCreatorUID.Mandatory != Mandatories.DontSend) {
    if (m_ContextGroupExtensionCreatorUID.Mandatory == Mandatories.ReqEmpty || m_ContextGroupExtensionCreatorUID.Count > 0) {
     outputMsg.Add(m_ContextGroupExtensionCreatorUID,Sequence.DupFlag.Replace);
    }
   }
   // The nested collection passes the same test but writes itself into outputMsg through its own
   // Write, rather than being added as one element.
   if (m_ProtocolContextSequence.Mandatory != Mandatories.DontSend) {
    if (m_ProtocolContextSequence.Mandatory == Mandatories.ReqEmpty || m_ProtocolContextSequence.Count > 0) {
     m_ProtocolContextSequence.Write(outputMsg);
    }
   }
  }
  //----Methods ------------------------------------------
  private void ReadGroup0008(Group group) {
   // The target field is passed by ref, so the helper may assign it, together with the element
   // types it accepts. Element numbers not listed fall through the switch, so other group 0x0008
   // attributes are dropped on read.
   foreach(DataElementBase el in group) {
    switch (el.Tag.Element) {
     case 0x0100 : 
      SetDataElement(ref m_CodeValue,el,new System.Type[] {typeof(SH)});
      break;
     case 0x0102 : 
      SetDataElement(ref m_CodingSchemeDesignator,el,new System.Type[] {typeof(SH)});
      break;
     case 0x0103 : 
      SetDataElement(ref m_CodingSchemeVersion,el,new System.Type[] {typeof(SH)});
      break;
     case 0x0104 : 
      SetDataElement(ref m_CodeMeaning,el,new System.Type[] {typeof(LO)});
      break;
     case 0x010F : 
      SetDataElement(ref m_ContextIdentifier,el,new System.Type[] {typeof(CS)});
      break;
     case 0x0105 : 
      SetDataElement(ref m_MappingResource,el,new System.Type[] {typeof(CS)});
      break;
     case 0x0106 : 
      SetDataElement(ref m_ContextGroupVersion,el,new System.Type[] {typeof(DT)});
      break;
     case 0x010B : 
      SetDataElement(ref m_ContextGroupExtensionFlag,el,new System.Type[] {typeof(CS)});
      break;
     case 0x0107 : 
      SetDataElement(ref m_ContextGroupLocalVersion,el,new System.Type[] {typeof(DT)});
      break;
     case 0x010D : 
      SetDataElement(ref m_ContextGroupExtensionCreatorUID,el,new System.Type[] {typeof(UI)});
      break;
     }
    }
   }
  //---------------------------------------------------------
  private void ReadGroup0040(Group group) {
   foreach(DataElementBase el in group) {
    switch (el.Tag.Element) {
     case 0x0440 : 
      // Only an element that is actually an SQ is read. A non-sequence element carrying element
      // number 0x0440 is skipped without error.
      if (el is SQ) {
       m_ProtocolContextSequence.Read((SQ)el);
      }
      break;
     }
    }
   }
  //----Methods ------------------------------------------
  public void Read(Sequence inputMsg) {
   // Group 8 goes to ReadGroup0008 and group 64 (0x40) to ReadGroup0040; any other group is
   // ignored. Fields are never reset first, so elements absent from inputMsg keep the values they
   // already held.
   foreach(Group group in inputMsg) {
    switch (group.GroupNumber) {
     case 8 : 
      ReadGroup0008(group);
      break;
     case 64 : 
      ReadGroup0040(group);
      break;
     }
    }
   }
  //----Methods ------------------------------------------
  public void Validate() {
   // Checks every scalar element's count and then recurses into the nested collection. No rules
   // spanning several fields are applied here.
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
   m_ProtocolContextSequence.Validate();
  }
 }
}

/*************************************************************************
**
**                   ScheduledProtocolCodeSequence Collection
**
*************************************************************************/
namespace LorbeRio.Common.Lib.IOD.Module.GeneralSeriesModule.RequestAttributesSequence.ScheduledProtocolCodeSequence {
 //-- Class Declarations And Methods -----------------------
 public class Collection {
  //- Sub Classes ---------------------------------------
  public class Enumerator {
   private int nIndex;
   private Collection m_Collection;
   public Enumerator(Collection collection) {
    m_Collection = collection;
    // Starting at -1 makes the first MoveNext land on index 0, and on an empty collection that
    // first call returns false. Reading Current before MoveNext, or after it has returned false,
    // goes through the bounds-checked indexer and throws ArgumentOutOfRangeException.
    nIndex = -1;
   }
   public Boolean MoveNext() {
    nIndex++;
    // Compares against the live Count at each step, so items appended during enumeration are
    // visited as well.
    return (nIndex < m_Collection.Count);
   }
   public Item Current {
    get { return (m_Collection[nIndex]); }
   }
  }
  //- Class Variables ------------------------------------
  private ArrayList m_Items = new ArrayList();
  /// <summary>
  /// Callers read and set this through Mandatory. None of this class's own methods test it, and it
  /// starts as Unspecified.
  /// </summary>
  private Mandatories m_Mandatory = Mandatories.Unspecified;

  //- Indexers --------------------------------------------
  public Item this[int index] {
   get {
    // Both get and set reject indexes outside 0..Count-1, so the setter can only replace an
    // existing item; use Append to grow the list. For example, with 2 items, index 2 throws.
    if (index < 0 || index >= m_Items.Count) {
     String str = String.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist",index.ToString());
     throw new ArgumentOutOfRangeException("index",index,str);     
    }
    return (Item)m_Items[index];
   }
   set {
    if (index < 0 || index >= m_Items.Count) {
     String str = String.Format("Sequence ScheduledProtocolCodeSequence element #{0} does not exist",index.ToString());
     throw new ArgumentOutOfRangeException("index",index,str);     
    }
    m_Items[index] = value;
   }
  }
  //- Class Properties -----------------------------------
  public Mandatories Mandatory {
   get { return m_Mandatory; }
   set { m_Mandatory = value; }
  }
  //-----------------------------------------------------
  public Item Append() {
   // Creates a blank Item, adds it at the end, and returns it so the caller can fill it in place.
   Item item = new Item();
   Append(item);
   return item;
  }
  //-----------------------------------------------------
  public Item Append(Item value) {
   // Adds the given instance itself, not a copy, so later changes through the caller's reference
   // show up in the collection.
   m_Items.Add(value);
   return value;
  }
  //-----------------------------------------------------
  public Int32 Count { 
   get { return m_Items.Count;}
  }
  //---------------------------------------------------------
  public String Dump(String margin) {
   try {
    StringBuilder sb = new StringBuilder();
    sb.Append(margin + "ScheduledProtocolCodeSequence\r\n");
    // minusOne counts from 0, so items are labelled Item 0, Item 1 and so on, in list order.
    Int32 minusOne= 0;
    foreach(Item item in m_Items) {
     sb.Append(margin + "  Item " + minusOne.ToString() + "\r\n");
     minusOne++;
     // Each item's text is indented by a deeper margin than its label line.
     sb.Append(margin + "  " + item.Dump(margin + "    "));
    }
    return sb.ToString();
   } catch (Exception e) {
    // Any exception while building the text is logged at Error level when that level is enabled. A
    // fixed marker string is then returned instead of propagating the failure.
    if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem,e);
    return "*** Dump Error ***";
   }
  }
  //--------------------------------------------------------
  public void Validate() {
   // Count is read once before the loop, and each item is validated in order through the
   // bounds-checked indexer.
   Int32 nCount = m_Items.Count;
   for (int i=0;i<nCount;i++) {
    this[i].Validate();
   }
  }
  //----Methods ---------------------------------------
  public void Read(SQ inputSq) {
   // Adds one new Item per sequence in inputSq, after any items already held. Call Clear first to
   // replace the contents rather than extend them; for example, a collection with 1 item that
   // reads an SQ of 2 ends with 3.
   Item item;
   foreach(Sequence seq in inputSq) {
    item = new Item();
    item.Read(seq);
    m_Items.Add(item);
   }
  }
  //----Methods ------------------------------------------
  public void Write(SQ outputSq) {
   // Each item adds its own entry to outputSq, so the output order matches the order of the list.
   foreach (Item seq in m_Items) {
    seq.Write(outputSq);
   }
  }
  //----Methods ------------------------------------------
  public void Write(Sequence outputMsg) {
   // Wraps all items in a fresh SQ tagged group 0x0040, element 0x0008, and adds it to outputMsg
   // even when the collection is empty, in which case the sequence is empty.
   SQ outputSq = new SQ(new DicomTag((UInt16)0x0040,(UInt16)0x0008));
   Write(outputSq);
   outputMsg.Add(outputSq,Sequence.DupFlag.Replace);
  }
  //----Methods ---------------------------------------
  public Collection CopyTo(Collection to) {
   // Appends copies after whatever the target already holds, without clearing it. Copy passes a
   // new Collection, so its result holds only the copies. The Mandatory setting is not carried
   // over, so a copy keeps the target's own value.
   foreach(Item item in m_Items) {
    to.m_Items.Add(item.Copy());
   }  
   return to;
  }
  //----Methods --------------------------------------
  public Collection Copy() {
   return CopyTo(new Collection());
  }
  //---------------------------------------------------------
  public void Clear() {
   m_Items.Clear();
  }
  //-----------------------------------------------------
  public Enumerator GetEnumerator() {
   // Returning this Enumerator lets foreach iterate the collection with Item as the loop type,
   // since foreach only needs a GetEnumerator with MoveNext and Current.
   return new Enumerator(this);
  }
 }
}
