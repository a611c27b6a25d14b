#region using

using System;
using System.Collections;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

#endregion using

namespace LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansReadingStudyIdentificationSequence {

  public class Item : ItemBase {

    /// <summary>
    /// Every field is created here, so none is null after construction. The accessors and CopyTo
    /// rely on that.
    /// </summary>
    public Item() {
      Create();
    }

    #region Data Members

    /// <summary>
    /// 
    /// The person reading the study
    ///
    /// </summary>
    private PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;

    /// <summary>
    /// 
    /// Mailing address of submitting person.
    ///
    /// </summary>
    private ST m_PersonsAddress;

    /// <summary>
    /// 
    /// Contact Information for submitting person.
    ///
    /// </summary>
    private LO m_PersonsTelephoneNumbers;

    /// <summary>
    /// 
    /// Institution of physician who read the study.
    ///
    /// </summary>
    private LO m_InstitutionName;

    /// <summary>
    /// 
    /// Mailing address of the institution of the physician who read the study
    ///
    /// </summary>
    private ST m_InstitutionAddress;

    /// <summary>
    /// 
    /// Code for Institution of physician who read the study.
    /// The Code Value, Coding Scheme Designator, and Coding Scheme Version attributes shall be provided,
    /// but not the codemeaning attribute.
    ///
    /// </summary>
    private InstitutionCodeSequence.Collection m_InstitutionCodeSequence;

    #endregion

    #region Accessors

    /// <summary>
    /// Returns collection of PersonIdentificationCodeSequence
    /// </summary>
    public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence {
        get { return m_PersonIdentificationCodeSequence; }
    }

    /// <summary>
    /// Appends an empty item to the sequence if the sequence is empty and returns the item back.
    /// Otherwise, returns the first item back.
    /// </summary>
    public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence() {
      // Repeated calls return the same first item. At most one item is ever appended here, and
      // later items are never reached through this method.
      if(m_PersonIdentificationCodeSequence.Count== 0)
        m_PersonIdentificationCodeSequence.Append();

      return m_PersonIdentificationCodeSequence[0];
    }

    /// <summary>
    /// If sequence is empty, throws an ApplicationException.  Otherwise, this function returns the first
    /// item back.
    /// </summary>
    public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence() {
      // This overload treats an empty sequence as an error. Use the default-value overload where
      // an empty sequence is expected.
      if(m_PersonIdentificationCodeSequence.Count== 0)
        throw new ApplicationException("PersonIdentificationCodeSequence is empty");

      return m_PersonIdentificationCodeSequence[0];
    }

    /// <summary>
    /// If sequence is empty, returns the default value.  Otherwise, the first item is returned.
    /// </summary>
    /// <param name="defaultValue"></param>
    public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue) {
      if(m_PersonIdentificationCodeSequence.Count== 0)
        return defaultValue;

      return m_PersonIdentificationCodeSequence[0];
    }

    /// <summary>
    /// Returns the element PersonsAddress
    /// </summary>
    public ST PersonsAddress {
        get { return m_PersonsAddress; }
    }

    /// <summary>
    /// Sets the only/first value of the PersonsAddress element
    /// </summary>
    /// <param name="value">New value</param>
    public void Set_PersonsAddress(string value) {
      // Clearing first and then fixing Count at 1 leaves exactly one value, dropping any extra
      // values that were read in. So this replaces the element's contents rather than appending to
      // them.
      m_PersonsAddress.Empty();
      // Count is set to 1 before writing index 0, so the slot exists when the value is assigned.
      m_PersonsAddress.Count= 1;
      m_PersonsAddress[0]= value;
    }

    /// <summary>
    /// If PersonsAddress is empty, returns default value.  Otherwise, returns first value.
    /// </summary>
    public string GetFirst_PersonsAddress(string defaultValue) {
      // A present but empty element, with Count 0, returns defaultValue, the same as one never
      // read.
      if(m_PersonsAddress.Count == 0)
        return defaultValue;

      return m_PersonsAddress[0];
    }

    /// <summary>
    /// If PersonsAddress is empty, throws an ApplicationException.  Otherwise, returns first value.
    /// </summary>
    public string GetFirst_PersonsAddress() {
      if(m_PersonsAddress.Count == 0)
        throw new ApplicationException("PersonsAddress is empty");

      return m_PersonsAddress[0];
    }

    /// <summary>
    /// Returns the element PersonsTelephoneNumbers
    /// </summary>
    public LO PersonsTelephoneNumbers {
        get { return m_PersonsTelephoneNumbers; }
    }

    /// <summary>
    /// Sets the only/first value of the PersonsTelephoneNumbers element
    /// </summary>
    /// <param name="value">New value</param>
    public void Set_PersonsTelephoneNumbers(string value) {
      m_PersonsTelephoneNumbers.Empty();
      m_PersonsTelephoneNumbers.Count= 1;
      m_PersonsTelephoneNumbers[0]= value;
    }

    /// <summary>
    /// If PersonsTelephoneNumbers is empty, returns default value.  Otherwise, returns first value.
    /// </summary>
    public string GetFirst_PersonsTelephoneNumbers(string defaultValue) {
      if(m_PersonsTelephoneNumbers.Count == 0)
        return defaultValue;

      return m_PersonsTelephoneNumbers[0];
    }

    /// <summary>
    /// If PersonsTelephoneNumbers is empty, throws an ApplicationException.  Otherwise, returns first value.
    /// </summary>
    public string GetFirst_PersonsTelephoneNumbers() {
      if(m_PersonsTelephoneNumbers.Count == 0)
        throw new ApplicationException("PersonsTelephoneNumbers is empty");

      return m_PersonsTelephoneNumbers[0];
    }

    /// <summary>
    /// Returns the element InstitutionName
    /// </summary>
    public LO InstitutionName {
        get { return m_InstitutionName; }
    }

    /// <summary>
    /// Sets the only/first value of the InstitutionName element
    /// </summary>
    /// <param name="value">New value</param>
    public void Set_InstitutionName(string value) {
      m_InstitutionName.Empty();
      m_InstitutionName.Count= 1;
      m_InstitutionName[0]= value;
    }

    /// <summary>
    /// If InstitutionName is empty, returns default value.  Otherwise, returns first value.
    /// </summary>
    public string GetFirst_InstitutionName(string defaultValue) {
      if(m_InstitutionName.Count == 0)
        return defaultValue;

      return m_InstitutionName[0];
    }

    /// <summary>
    /// If InstitutionName is empty, throws an ApplicationException.  Otherwise, returns first value.
    /// </summary>
    public string GetFirst_InstitutionName() {
      if(m_InstitutionName.Count == 0)
        throw new ApplicationException("InstitutionName is empty");

      return m_InstitutionName[0];
    }

    /// <summary>
    /// Returns the element InstitutionAddress
    /// </summary>
    public ST InstitutionAddress {
        get { return m_InstitutionAddress; }
    }

    /// <summary>
    /// Sets the only/first value of the InstitutionAddress element
    /// </summary>
    /// <param name="value">New value</param>
    public void Set_InstitutionAddress(string value) {
      m_InstitutionAddress.Empty();
      m_InstitutionAddress.Count= 1;
      m_InstitutionAddress[0]= value;
    }

    /// <summary>
    /// If InstitutionAddress is empty, returns default value.  Otherwise, returns first value.
    /// </summary>
    public string GetFirst_InstitutionAddress(string defaultValue) {
      if(m_InstitutionAddress.Count == 0)
        return defaultValue;

      return m_InstitutionAddress[0];
    }

    /// <summary>
    /// If InstitutionAddress is empty, throws an ApplicationException.  Otherwise, returns first value.
    /// </summary>
    public string GetFirst_InstitutionAddress() {
      if(m_InstitutionAddress.Count == 0)
        throw new ApplicationException("InstitutionAddress is empty");

      return m_InstitutionAddress[0];
    }

    /// <summary>
    /// Returns collection of InstitutionCodeSequence
    /// </summary>
    public InstitutionCodeSequence.Collection InstitutionCodeSequence {
        get { return m_InstitutionCodeSequence; }
    }

    /// <summary>
    /// Appends an empty item to the sequence if the sequence is empty and returns the item back.
    /// Otherwise, returns the first item back.
    /// </summary>
    public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence() {
      if(m_InstitutionCodeSequence.Count== 0)
        m_InstitutionCodeSequence.Append();

      return m_InstitutionCodeSequence[0];
    }

    /// <summary>
    /// If sequence is empty, throws an ApplicationException.  Otherwise, this function returns the first
    /// item back.
    /// </summary>
    public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence() {
      if(m_InstitutionCodeSequence.Count== 0)
        throw new ApplicationException("InstitutionCodeSequence is empty");

      return m_InstitutionCodeSequence[0];
    }

    /// <summary>
    /// If sequence is empty, returns the default value.  Otherwise, the first item is returned.
    /// </summary>
    /// <param name="defaultValue"></param>
    public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue) {
      if(m_InstitutionCodeSequence.Count== 0)
        return defaultValue;

      return m_InstitutionCodeSequence[0];
    }

    #endregion

    #region Methods

    private void Create() {
      // The nested collections start with Mandatory set to Unspecified and no items, so DoWrite
      // leaves them out until items are added.
      m_PersonIdentificationCodeSequence= new PersonIdentificationCodeSequence.Collection();

      m_PersonsAddress= new ST(DicomTag.PersonAddress);
      // All four plain elements start out as Optional, so an empty element is skipped by DoWrite
      // and passes ValidateCount until a caller changes the setting.
      m_PersonsAddress.Mandatory= Mandatories.Optional;

      m_PersonsTelephoneNumbers= new LO(DicomTag.PersonTelephoneNumbers);
      m_PersonsTelephoneNumbers.Mandatory= Mandatories.Optional;

      m_InstitutionName= new LO(DicomTag.InstitutionName);
      m_InstitutionName.Mandatory= Mandatories.Optional;

      m_InstitutionAddress= new ST(DicomTag.InstitutionAddress);
      m_InstitutionAddress.Mandatory= Mandatories.Optional;

      m_InstitutionCodeSequence= new InstitutionCodeSequence.Collection();

    }

    /// <summary>
    /// Writes out all the elements in this Item to the output sequence.
    /// </summary>
    /// <param name="outputSq">output sequence</param>
    public void Write(SQ outputSq) {
      // Add an item to the given seqeunce and perform the actual write
      Sequence outputMsg= outputSq.AddItem();
      // AddItem is called before any content is written, so an Item whose elements are all skipped
      // still produces one empty item in the sequence.
      DoWrite(outputMsg);
    }

    /// <summary>
    /// This function goes through all the elements in this Item and returns the information
    /// in a string format.
    /// </summary>
    public string Dump(string margin) {
      return "Unimplemented";
    }

    /// <summary>
    /// Copies values to the specified parameter
    /// </summary>
    /// <param name="to"></param>
    /// <returns></returns>
    public Item CopyTo(Item to) {
      // Every member is replaced with a fresh copy rather than shared, so later edits to either
      // Item do not show in the other. Whatever 'to' held before is discarded, not merged.
      to.m_PersonIdentificationCodeSequence= m_PersonIdentificationCodeSequence.Copy();

      to.m_PersonsAddress= (ST)m_PersonsAddress.Copy();

      to.m_PersonsTelephoneNumbers= (LO)m_PersonsTelephoneNumbers.Copy();

      to.m_InstitutionName= (LO)m_InstitutionName.Copy();

      to.m_InstitutionAddress= (ST)m_InstitutionAddress.Copy();

      to.m_InstitutionCodeSequence= m_InstitutionCodeSequence.Copy();

      return to;
    }

    /// <summary>
    /// Returns a new object that is a copy of the current object
    /// </summary>
    /// <returns></returns>
    public object Copy() {
      // The new Item's freshly created members are then replaced by copies of this Item's members.
      return CopyTo(new Item());
    }

    /// <summary>
    /// Writes out all the elements in this Item to the output message.
    /// </summary>
    /// <param name="outputMsg"></param>
    public void DoWrite(Sequence outputMsg) {
      // Each element goes through the same two gates. DontSend suppresses it entirely. Otherwise
      // it is written when it holds values, or when it is ReqEmpty, in which case it is written
      // even with zero items so that an empty element is present in the output.
      if(m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend) {
        if(m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty ||
          m_PersonIdentificationCodeSequence.Count> 0) {
          m_PersonIdentificationCodeSequence.Write(outputMsg);
        }
      }

      if(m_PersonsAddress.Mandatory != Mandatories.DontSend) {
        // Replace means that rewriting the same Item into a message that already holds this tag
        // overwrites the earlier element rather than adding a second copy.
        if(m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count> 0)
          outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace);
      }

      if(m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend) {
        if(m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty ||
          m_PersonsTelephoneNumbers.Count> 0)
          outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
      }

      if(m_InstitutionName.Mandatory != Mandatories.DontSend) {
        if(m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count> 0)
          outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
      }

      if(m_InstitutionAddress.Mandatory != Mandatories.DontSend) {
        if(m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count> 0)
          outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
      }

      if(m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend) {
        if(m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty ||
          m_InstitutionCodeSequence.Count> 0) {
          m_InstitutionCodeSequence.Write(outputMsg);
        }
      }
    }

    private void ReadGroup0040(Group group) {
      foreach(DataElementBase de in group) {
        switch(de.Tag.Element) {
          // Person Identification Code Sequence
          case 0x1101: 
            // An element with this tag that is not a sequence is skipped silently, and the
            // existing items are kept.
            if(de is SQ)
              m_PersonIdentificationCodeSequence.Read((SQ)de);
            break;


          // Person's address
          case 0x1102:
            // Only an ST element is accepted for this field. How a mismatched type is handled is
            // up to SetDataElement.
            SetDataElement(ref m_PersonsAddress, de, new Type[] { typeof(ST) });
            break;


          // Person's Telephone Numbers
          case 0x1103:
            SetDataElement(ref m_PersonsTelephoneNumbers, de, new Type[] { typeof(LO) });
            break;
        }
      }
    }

    private void ReadGroup0008(Group group) {
      foreach(DataElementBase de in group) {
        switch(de.Tag.Element) {
          // Institution Name
          case 0x0080: 
            SetDataElement(ref m_InstitutionName, de, new Type[] { typeof(LO) });
            break;


          // Institution Address
          case 0x0081: 
            SetDataElement(ref m_InstitutionAddress, de, new Type[] { typeof(ST) });
            break;


          // Institution Code Sequence
          case 0x0082:
            // A non-sequence element under this tag is ignored. Items that are read are appended
            // to any already in the sequence.
            if(de is SQ) {
              m_InstitutionCodeSequence.Read((SQ)de);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Reads data from the given message and populates the local data structure
    /// </summary>
    /// <param name="inputMsg"></param>
    public void Read(Sequence inputMsg) {
      // Go through all groups in the given message
      foreach(Group group in inputMsg) {
        // Only groups 0x0040 and 0x0008 carry this Item's fields. Elements in any other group, and
        // unknown elements in these two, are ignored without error.
        switch(group.GroupNumber) {
          // Person elements
          case 0x0040:
            ReadGroup0040(group);
            break;
            
          
          // Institution elements
          case 0x0008:
            ReadGroup0008(group);
            break;
        }
      }
    }

    /// <summary>
    /// Validates mandatory elements within this Item
    /// </summary>
    public void Validate() {
      // The nested sequences are validated item by item, and the plain elements check only their
      // value count against the Mandatory setting.
      m_PersonIdentificationCodeSequence.Validate();
      m_PersonsAddress.ValidateCount();
      m_PersonsTelephoneNumbers.ValidateCount();
      m_InstitutionName.ValidateCount();
      m_InstitutionAddress.ValidateCount();
      m_InstitutionCodeSequence.Validate();
    }

    #endregion

  }


  /// <summary>
  /// 
  /// The person reading the study
  /// 
  /// Zero or more items that describes the physician who interpreted this study.
  /// 
  /// </summary>
  public class Collection {

    /// <summary>
    /// Returns an item at the desired index.  If an item is not found, exception is thrown.
    /// </summary>
    public Item this[int index] {
      get {
        // If the index is bogus, throw an exception
        if(index < 0 || index >= m_Items.Count) {
          string error= string.Format(
            "Sequence PhysiciansReadingStudyIdentificationSequence element #{0} does not exist", 
            index.ToString());
          throw new ArgumentOutOfRangeException("index", index, error);
        }

        return (Item)m_Items[index];
      }
      // The setter only replaces an existing slot, so it cannot be used to grow the collection;
      // use Append for that.
      set {
        // If the index is bogus, throw an exception
        if(index < 0 || index >= m_Items.Count) {
          string error= string.Format(
            "Sequence PhysiciansReadingStudyIdentificationSequence element #{0} does not exist", 
            index.ToString());
          throw new ArgumentOutOfRangeException("index", index, error);
        }

        // A null value is stored as given. The indexer's cast then returns null for that slot, and
        // Validate, Write and Dump would fail on it.
        m_Items[index]= value;
      }
    }

    #region Accessors

    /// <summary>
    /// Mandatory attribute
    /// </summary>
    public Mandatories Mandatory {
      get { return m_Mandatory; }
      set { m_Mandatory= value; }
    }

    /// <summary>
    /// Appends new item to the collection
    /// </summary>
    public Item Append() {
      // The new item is created with empty, Optional elements, ready to be filled in through its
      // setters.
      Item temp= new Item();
      return Append(temp);
    }

    /// <summary>
    /// Appends the given item to the collection.  Given item is then returned
    /// </summary>
    public Item Append(Item value) {
      // The same Item instance can be appended more than once, and it is not copied. Changes
      // through one slot then show in every slot that refers to it.
      m_Items.Add(value);
      return value;
    }

    #endregion

    /// <summary>
    /// Private data
    /// </summary>
    private ArrayList m_Items= new ArrayList();
    private Mandatories m_Mandatory= Mandatories.Unspecified;


    /// <summary>
    /// Returns number of items in this collection
    /// </summary>
    public int Count {
      get { return m_Items.Count; }
    }


    #region Dump

    /// <summary>
    /// This function goes through all the elements in each item of
    /// this collection and returns the information in a string format.
    /// </summary>
    public string Dump(string margin) {
      try {
        StringBuilder sb= new StringBuilder();
        sb.Append(margin + "PhysiciansReadingStudyIdentificationSequence\r\n");

        int count= 0;
        foreach(Item item in m_Items) {
          // Items are numbered from 0 in the output, matching the indexer.
          sb.Append(margin + "  Item " + count.ToString() + "\r\n");
          ++count;
          // Each item's text is indented one step deeper than its header line.
          sb.Append(margin + "  " + item.Dump(margin + "    "));
        }

        return sb.ToString();
      } catch(Exception e) {
        // Any failure while building the text is logged at error level, if that level is enabled,
        // and a fixed marker string is returned instead of letting the exception escape.
        if(LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, e); return "*** Dump Error ***";
      }
    }

    #endregion

    #region Validation

    /// <summary>
    /// Validates mandatory value
    /// </summary>
    public void Validate() {
      int sz= m_Items.Count;
      // The count is read once before the loop. Items added during validation are not validated.
      for(int i= 0; i < sz; ++i) {
        // Validation stops at the first item whose own Validate throws, and the remaining items
        // are left unchecked.
        this[i].Validate();
      }
    }
    #endregion

    #region Transferring messages

    /// <summary>
    /// Reads the input data element (which is assumed to be a sequence) into itself.
    /// </summary>
    /// <param name="inputSq"></param>
    public void Read(SQ inputSq) {
      // Items are appended to whatever is already here. Reading into a collection that has items
      // adds to them instead of replacing them; call Clear first for a fresh read.
      foreach(Sequence group in inputSq) {
        Item temp= new Item();
        temp.Read(group);
        m_Items.Add(temp);
      }
    }

    /// <summary>
    /// Writes out all the elements in this collection to the output sequence.
    /// </summary>
    /// <param name="outputSq"></param>
    public void Write(SQ outputSq) {
      foreach(Item item in m_Items) {
        item.Write(outputSq);
      }
    }

    /// <summary>
    /// Writes out all the elements in this collection to the output message.
    /// This is mostly useful for nested sequences
    /// </summary>
    public void Write(Sequence outputMsg) {
      // A new SQ is built on each call. With Replace, writing twice into one message leaves a
      // single sequence element holding the current items, not two.
      SQ sq= new SQ(DicomTag.PhysiciansReadingStudyIdentificationSequence);
      Write(sq);
      // The sequence is added even when there are no items, so an empty sequence element is
      // written for an empty collection.
      outputMsg.Add(sq, Sequence.DupFlag.Replace);
    }

    /// <summary>
    /// Copies values to the specified parameter
    /// </summary>
    public Collection CopyTo(Collection to) {
      foreach(Item v in m_Items) {
        // Each Item is copied, not shared. Items already in 'to' are kept, and the copies are
        // appended after them, so copying into a non-empty collection grows it.
        to.m_Items.Add(v.Copy());
      }
      return to;
    }

    /// <summary>
    /// Returns a new object that is a copy of the current object
    /// </summary>
    /// <returns></returns>
    public Collection Copy() {
      return CopyTo(new Collection());
    }

    /// <summary>
    /// Clears the collection
    /// </summary>
    public void Clear() {
      m_Items.Clear();
    }

    /// <summary>
    /// Returns an enumerator through the collection
    /// </summary>
    public Enumerator GetEnumerator() {
      return new Enumerator(this);
    }

    /// <summary>
    /// Enumerator for this collection
    /// </summary>
    public class Enumerator {

      #region Private Data Members

      private int nIndex;
      private Collection m_Collection;

      #endregion

      #region Constructor
      //////////////////////////////////////////////////////////////////////
      // Initializes the object
      //////////////////////////////////////////////////////////////////////
      public Enumerator(Collection collection) {
        // Remember the collection
        m_Collection= collection;
        // The enumerator starts one before the first item, so the first MoveNext call moves it to
        // index 0. Reading Current before MoveNext, or after MoveNext has returned false, goes
        // through the collection indexer and throws ArgumentOutOfRangeException.
        nIndex= -1;
      }
      #endregion

      #region Methods

      //////////////////////////////////////////////////////////////////////
      // Advances the enumerator to the next element of the collection.
      //////////////////////////////////////////////////////////////////////
      public bool MoveNext() {
        // Advance the counter
        nIndex++;
        // See if we are still in the range
        return(nIndex < m_Collection.Count);
      }
      #endregion

      #region Accessors
      //////////////////////////////////////////////////////////////////////
      // Returns the item currently actively by the enumerator.
      //////////////////////////////////////////////////////////////////////
      public Item Current {
        // The item is fetched through the indexer on each read, not held. If items are removed
        // while enumerating, this throws instead of returning a stale item, and added items are
        // picked up because MoveNext checks Count again.
        get { return m_Collection[nIndex]; }
      }
      #endregion

    }

    #endregion
    
  }

}
