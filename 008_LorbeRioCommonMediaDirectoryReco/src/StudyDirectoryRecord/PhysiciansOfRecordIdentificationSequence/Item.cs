/*
 * Models one physician-of-record entry: two nested code sequences plus four single-text elements
 * for person address, telephone numbers, institution name and institution address. Create builds
 * every field with its tag, and the constructor calls it before any accessor can be used. Read
 * routes each group of an input sequence by group number, then each element by element number,
 * into the matching field. DoWrite emits the fields back in a fixed order, gated by each field's
 * Mandatory value and count. Validate and CopyTo cover all six fields and recurse into the nested
 * collections.
 */
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

using mandatories = LorbeRio.Common.Lib.DataElement.Mandatories;

namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.PhysiciansOfRecordIdentificationSequence
{
  public class Item : ItemBase
  {
    /// <summary>
    /// Every field is assigned in Create. CopyTo replaces these references on the target with
    /// copies rather than filling the target's existing objects.
    /// </summary>
    PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
    ST m_PersonsAddress;
    LO m_PersonsTelephoneNumbers;
    LO m_InstitutionName;
    ST m_InstitutionAddress;
    InstitutionCodeSequence.Collection m_InstitutionCodeSequence;


    public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
    {
      get { return m_PersonIdentificationCodeSequence; }
    }


    /// <summary>
    /// Returns the first code item, appending an empty one first when the sequence is empty, so
    /// repeated calls return the same item.
    /// </summary>
    public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
    {
      if (m_PersonIdentificationCodeSequence.Count == 0)
        m_PersonIdentificationCodeSequence.Append();

      return m_PersonIdentificationCodeSequence[0];
    }


    /// <summary>
    /// Throws ApplicationException on an empty sequence; the overload below returns the caller's
    /// default instead.
    /// </summary>
    public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
    {
      if (m_PersonIdentificationCodeSequence.Count == 0)
        throw new System.ApplicationException("PersonIdentificationCodeSequence is empty");

      return m_PersonIdentificationCodeSequence[0];
    }

    public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(
      PersonIdentificationCodeSequence.Item defaultValue)
    {
      if (m_PersonIdentificationCodeSequence.Count == 0)
        return defaultValue;

      return m_PersonIdentificationCodeSequence[0];
    }


    public ST PersonsAddress
    {
      get { return m_PersonsAddress; }
    }

    /// <summary>
    /// Clears previous values, sets the count to one and stores value at index 0, so
    /// GetFirst_PersonsAddress then returns value. The other Set_ methods follow the same three
    /// steps.
    /// </summary>
    public void Set_PersonsAddress(string value)
    {
      m_PersonsAddress.Empty();
      m_PersonsAddress.Count = 1;
      m_PersonsAddress[0] = value;
    }

    /// <summary>
    /// Returns defaultValue when no value is present, while the parameterless overload throws
    /// ApplicationException in that case.
    /// </summary>
    public string GetFirst_PersonsAddress(string defaultValue)
    {
      if (m_PersonsAddress.Count == 0)
        return defaultValue;

      return m_PersonsAddress[0];
    }

    public string GetFirst_PersonsAddress()
    {
      if (m_PersonsAddress.Count == 0)
        throw new System.ApplicationException("PersonsAddress is empty");

      return m_PersonsAddress[0];
    }


    public LO PersonsTelephoneNumbers
    {
      get { return m_PersonsTelephoneNumbers; }
    }

    public void Set_PersonsTelephoneNumbers(string value)
    {
      m_PersonsTelephoneNumbers.Empty();
      m_PersonsTelephoneNumbers.Count = 1;
      m_PersonsTelephoneNumbers[0] = value;
    }

    public string GetFirst_PersonsTelephoneNumbers(string defaultValue)
    {
      if (m_PersonsTelephoneNumbers.Count == 0)
        return defaultValue;

      return m_PersonsTelephoneNumbers[0];
    }

    public string GetFirst_PersonsTelephoneNumbers()
    {
      if (m_PersonsTelephoneNumbers.Count == 0)
        throw new System.ApplicationException("PersonsTelephoneNumbers is empty");

      return m_PersonsTelephoneNumbers[0];
    }


    public LO InstitutionName
    {
      get { return m_InstitutionName; }
    }

    public void Set_InstitutionName(string value)
    {
      m_InstitutionName.Empty();
      m_InstitutionName.Count = 1;
      m_InstitutionName[0] = value;
    }

    public string GetFirst_InstitutionName(string defaultValue)
    {
      if (m_InstitutionName.Count == 0)
        return defaultValue;

      return m_InstitutionName[0];
    }

    public string GetFirst_InstitutionName()
    {
      if (m_InstitutionName.Count == 0)
        throw new System.ApplicationException("InstitutionName is empty");

      return m_InstitutionName[0];
    }


    public ST InstitutionAddress
    {
      get { return m_InstitutionAddress; }
    }

    public void Set_InstitutionAddress(string value)
    {
      m_InstitutionAddress.Empty();
      m_InstitutionAddress.Count = 1;
      m_InstitutionAddress[0] = value;
    }

    public string GetFirst_InstitutionAddress(string defaultValue)
    {
      if (m_InstitutionAddress.Count == 0)
        return defaultValue;

      return m_InstitutionAddress[0];
    }

    public string GetFirst_InstitutionAddress()
    {
      if (m_InstitutionAddress.Count == 0)
        throw new System.ApplicationException("InstitutionAddress is empty");

      return m_InstitutionAddress[0];
    }


    public InstitutionCodeSequence.Collection InstitutionCodeSequence
    {
      get { return m_InstitutionCodeSequence; }
    }


    /// <summary>
    /// Follows the same get-or-create rule as the person identification code sequence: at most one
    /// item is created here, and item 0 is returned.
    /// </summary>
    public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
    {
      if (m_InstitutionCodeSequence.Count == 0)
        m_InstitutionCodeSequence.Append();

      return m_InstitutionCodeSequence[0];
    }


    public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
    {
      if (m_InstitutionCodeSequence.Count == 0)
        throw new System.ApplicationException("InstitutionCodeSequence is empty");

      return m_InstitutionCodeSequence[0];
    }

    public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(
      InstitutionCodeSequence.Item defaultValue)
    {
      if (m_InstitutionCodeSequence.Count == 0)
        return defaultValue;

      return m_InstitutionCodeSequence[0];
    }


    //************ Standard Methods *************

    public Item()
    {
      Create();
    }


    /// <summary>
    /// The four text elements are marked Optional, so DoWrite emits them only when they hold
    /// values. The two collections keep their Unspecified default and are likewise written only
    /// when non-empty.
    /// </summary>
    void Create()
    {
      m_PersonIdentificationCodeSequence 
        = new PersonIdentificationCodeSequence.Collection();

      m_PersonsAddress = new ST(DicomTag.PersonAddress);
      m_PersonsAddress.Mandatory = mandatories.Optional;

      m_PersonsTelephoneNumbers = new LO(DicomTag.PersonTelephoneNumbers);
      m_PersonsTelephoneNumbers.Mandatory = mandatories.Optional;

      m_InstitutionName = new LO(DicomTag.InstitutionName);
      m_InstitutionName.Mandatory = mandatories.Optional;

      m_InstitutionAddress = new ST(DicomTag.InstitutionAddress);
      m_InstitutionAddress.Mandatory = mandatories.Optional;


      m_InstitutionCodeSequence 
        = new InstitutionCodeSequence.Collection();
    }



    /// <summary>
    /// Adds a new empty item to the output SQ, then fills that item with this entry's elements.
    /// </summary>
    public void Write(SQ outputSq)
    {
      Sequence outMsg = outputSq.AddItem();
      DoWrite(outMsg);
    }


    public string Dump(string margin)
    {
      return "Unimplemented";
    }

    /// <summary>
    /// Each field of the target is replaced by a copy of this item's field, cast back to its
    /// element type. The copied nested collections start at Unspecified Mandatory.
    /// </summary>
    public Item CopyTo(Item to)
    {
      to.m_PersonIdentificationCodeSequence = m_PersonIdentificationCodeSequence.Copy();

      to.m_PersonsAddress = (ST) m_PersonsAddress.Copy();

      to.m_PersonsTelephoneNumbers = (LO) m_PersonsTelephoneNumbers.Copy();

      to.m_InstitutionName = (LO) m_InstitutionName.Copy();

      to.m_InstitutionAddress = (ST) m_InstitutionAddress.Copy();

      to.m_InstitutionCodeSequence = m_InstitutionCodeSequence.Copy();

      return to;
    }


    public object Copy()
    {
      return CopyTo(new Item());
    }



    /// <summary>
    /// Each field follows one rule: DontSend always suppresses it; otherwise it is written when it
    /// holds values, or when it is ReqEmpty even if empty. For example, an Optional address with
    /// zero values is skipped, a ReqEmpty one with zero values is written empty, and a DontSend one
    /// with two values is skipped. Text elements are added with DupFlag.Error, and nested sequences
    /// go through their collection's Write, which wraps the items in a new SQ.
    /// </summary>
    public void DoWrite(Sequence outputMsg )
    {
      if (m_PersonIdentificationCodeSequence.Mandatory != mandatories.DontSend)
      {
        if ( m_PersonIdentificationCodeSequence.Mandatory == mandatories.ReqEmpty 
          || m_PersonIdentificationCodeSequence.Count > 0)
        {
          m_PersonIdentificationCodeSequence.Write(outputMsg);
        }
      }


      if (m_PersonsAddress.Mandatory != mandatories.DontSend)
      {
        if (m_PersonsAddress.Mandatory == mandatories.ReqEmpty 
          || m_PersonsAddress.Count > 0)
        {
          outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Error);
        }
      }


      if (m_PersonsTelephoneNumbers.Mandatory != mandatories.DontSend)
      {
        if (m_PersonsTelephoneNumbers.Mandatory == mandatories.ReqEmpty 
          || m_PersonsTelephoneNumbers.Count > 0)
        {
          outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Error);
        }
      }


      if (m_InstitutionName.Mandatory != mandatories.DontSend)
      {
        if (m_InstitutionName.Mandatory == mandatories.ReqEmpty 
          || m_InstitutionName.Count > 0)
        {
          outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Error);
        }
      }


      if (m_InstitutionAddress.Mandatory != mandatories.DontSend)
      {
        if (m_InstitutionAddress.Mandatory == mandatories.ReqEmpty 
          || m_InstitutionAddress.Count > 0)
        {
          outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Error);
        }
      }


      if (m_InstitutionCodeSequence.Mandatory != mandatories.DontSend)
      {
        if ( m_InstitutionCodeSequence.Mandatory == mandatories.ReqEmpty 
          || m_InstitutionCodeSequence.Count > 0)
        {
          m_InstitutionCodeSequence.Write(outputMsg);
        }
      }
    }


    /// <summary>
    /// In group 0x0040, element 0x1101 feeds the person identification code sequence, 0x1102 the
    /// persons address and 0x1103 the telephone numbers. Other elements in the group are ignored.
    /// </summary>
    void ReadGroup0040(Group group)
    {
      foreach (DataElementBase element in group)
      {
        switch (element.Tag.Element)
        {
        case 0x1101:
          // A non-SQ element under this number is skipped rather than cast.
          if (element is SQ)
          {
            m_PersonIdentificationCodeSequence.Read((SQ) element);
          }
          break;

        case 0x1102:
          base.SetDataElement(ref m_PersonsAddress,
              element, typeof(ST));
          break;

        case 0x1103:
          base.SetDataElement(ref m_PersonsTelephoneNumbers,
              element, typeof(LO));
          break;
        }
      }
    }

    /// <summary>
    /// In group 0x0008, element 0x0080 feeds institution name and 0x0081 institution address.
    /// Element 0x0082 feeds the institution code sequence, but only when it is an SQ.
    /// </summary>
    void ReadGroup0008(Group group)
    {
      foreach (DataElementBase element in group)
      {
        switch (element.Tag.Element)
        {
        case 0x0080:
          base.SetDataElement(ref m_InstitutionName,
              element, typeof(LO));
          break;

        case 0x0081:
          base.SetDataElement(ref m_InstitutionAddress,
              element, typeof(ST));
          break;

        case 0x0082:
          if (element is SQ)
          {
            m_InstitutionCodeSequence.Read((SQ) element);
          }
          break;
        }
      }
    }



    /// <summary>
    /// Groups other than 0x0008 and 0x0040 are ignored. The nested collections are appended to, not
    /// cleared, so reading into an item that is already in use adds code items after the existing
    /// ones.
    /// </summary>
    public void Read(Sequence inputMsg)
    {
      foreach (Group group in inputMsg)
      {
        switch (group.GroupNumber)
        {
        case 0x0008:
          ReadGroup0008(group);
          break;

        case 0x0040:
          ReadGroup0040(group);
          break;
        }
      }
    }


    /// <summary>
    /// Nested collections validate each of their items, while the text elements only check their
    /// value counts.
    /// </summary>
    public void Validate()
    {
      m_PersonIdentificationCodeSequence.Validate();

      m_PersonsAddress.ValidateCount();

      m_PersonsTelephoneNumbers.ValidateCount();

      m_InstitutionName.ValidateCount();

      m_InstitutionAddress.ValidateCount();

      m_InstitutionCodeSequence.Validate();
    }

  }
}
