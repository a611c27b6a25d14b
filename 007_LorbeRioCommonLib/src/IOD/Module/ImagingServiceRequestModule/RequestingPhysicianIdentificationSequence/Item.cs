using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;


// Do not edit this generated file
// Generated from DICOM XSD on 01/20/2019 09:22:07
// By GenXsdToCS v4.0

namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence
{
public class Item : ItemBase
{

//
//   item: Descriptor :: Type: 1-n,  Group: 0040,  Member: Member0
//

 PersonIdentificationCodeSequence.Collection m_PersonIdentificationCodeSequence;
public PersonIdentificationCodeSequence.Collection PersonIdentificationCodeSequence
{
    get { return m_PersonIdentificationCodeSequence; }
}
public PersonIdentificationCodeSequence.Item GetAppend_PersonIdentificationCodeSequence()
{
    if (m_PersonIdentificationCodeSequence.Count == 0)
    {
         m_PersonIdentificationCodeSequence.Append();
    }
    return m_PersonIdentificationCodeSequence[0];
}
public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence()
{
    if (m_PersonIdentificationCodeSequence.Count == 0)
    {
        throw new System.ApplicationException("PersonIdentificationCodeSequence is empty");
    }
    return m_PersonIdentificationCodeSequence[0];
}
public PersonIdentificationCodeSequence.Item GetFirst_PersonIdentificationCodeSequence(PersonIdentificationCodeSequence.Item defaultValue)
{
    if (m_PersonIdentificationCodeSequence.Count == 0)
    {
        return defaultValue;
    }
    return m_PersonIdentificationCodeSequence[0];
}

//
//   item: Descriptor :: Type: 1C,  Group: 0040,  Member: Member1
//

 ST m_PersonsAddress;
public ST PersonsAddress
{
    get { return m_PersonsAddress; }
}
public void Set_PersonsAddress(string value)
{
   m_PersonsAddress.Empty();
   m_PersonsAddress.Count = 1;
   m_PersonsAddress[0] = value;
}
public string GetFirst_PersonsAddress(string defaultValue)
{
    if (m_PersonsAddress.Count == 0)
    {
        return defaultValue;
    }
    return m_PersonsAddress[0];
}
public string GetFirst_PersonsAddress()
{
    if (m_PersonsAddress.Count == 0)
    {
        throw new System.ApplicationException("PersonsAddress is empty");
    }
    return m_PersonsAddress[0];
}

//
//   item: Descriptor :: Type: 1C,  Group: 0040,  Member: Member2
//

 LO m_PersonsTelephoneNumbers;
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
    {
        return defaultValue;
    }
    return m_PersonsTelephoneNumbers[0];
}
public string GetFirst_PersonsTelephoneNumbers()
{
    if (m_PersonsTelephoneNumbers.Count == 0)
    {
        throw new System.ApplicationException("PersonsTelephoneNumbers is empty");
    }
    return m_PersonsTelephoneNumbers[0];
}

//
//   item: Descriptor :: Type: 1C,  Group: 0008,  Member: Member3
//

 LO m_InstitutionName;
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
    {
        return defaultValue;
    }
    return m_InstitutionName[0];
}
public string GetFirst_InstitutionName()
{
    if (m_InstitutionName.Count == 0)
    {
        throw new System.ApplicationException("InstitutionName is empty");
    }
    return m_InstitutionName[0];
}

//
//   item: Descriptor :: Type: 1C,  Group: 0008,  Member: Member4
//

 ST m_InstitutionAddress;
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
    {
        return defaultValue;
    }
    return m_InstitutionAddress[0];
}
public string GetFirst_InstitutionAddress()
{
    if (m_InstitutionAddress.Count == 0)
    {
        throw new System.ApplicationException("InstitutionAddress is empty");
    }
    return m_InstitutionAddress[0];
}

//
//   item: Descriptor :: Type: 1-n,  Group: 0008,  Member: Member5
//

 InstitutionCodeSequence.Collection m_InstitutionCodeSequence;
public InstitutionCodeSequence.Collection InstitutionCodeSequence
{
    get { return m_InstitutionCodeSequence; }
}
public InstitutionCodeSequence.Item GetAppend_InstitutionCodeSequence()
{
    if (m_InstitutionCodeSequence.Count == 0)
    {
         m_InstitutionCodeSequence.Append();
    }
    return m_InstitutionCodeSequence[0];
}
public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence()
{
    if (m_InstitutionCodeSequence.Count == 0)
    {
        throw new System.ApplicationException("InstitutionCodeSequence is empty");
    }
    return m_InstitutionCodeSequence[0];
}
public InstitutionCodeSequence.Item GetFirst_InstitutionCodeSequence(InstitutionCodeSequence.Item defaultValue)
{
    if (m_InstitutionCodeSequence.Count == 0)
    {
        return defaultValue;
    }
    return m_InstitutionCodeSequence[0];
}

public Item()
{
    this.Create();
}

private void Create()
{
m_PersonIdentificationCodeSequence = new PersonIdentificationCodeSequence.Collection();
m_PersonsAddress = new ST(new DicomTag(0x00401102));

m_PersonsAddress.Mandatory = Mandatories.Optional;
m_PersonsTelephoneNumbers = new LO(new DicomTag(0x00401103));

m_PersonsTelephoneNumbers.Mandatory = Mandatories.Optional;
m_InstitutionName = new LO(new DicomTag(0x00080080));

m_InstitutionName.Mandatory = Mandatories.Optional;
m_InstitutionAddress = new ST(new DicomTag(0x00080081));

m_InstitutionAddress.Mandatory = Mandatories.Optional;
m_InstitutionCodeSequence = new InstitutionCodeSequence.Collection();

return;
}

public void Write(SQ outputSq)
{
Sequence outputMsg = outputSq.AddItem();
    this.DoWrite(outputMsg);
}

public string Dump(string margin)
{
return "Unimplemented";
}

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
    return this.CopyTo(new Item());
}

public void DoWrite(Sequence outputMsg)
{

//
//   item: Descriptor :: Type: 1-n,  Group: 0040,  Member: Member0
//
      if(m_PersonIdentificationCodeSequence.Mandatory != Mandatories.DontSend)
         if (m_PersonIdentificationCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PersonIdentificationCodeSequence.Count > 0)
         {
            m_PersonIdentificationCodeSequence.Write(outputMsg);
         }

//
//   item: Descriptor :: Type: 1C,  Group: 0040,  Member: Member1
//
      if(m_PersonsAddress.Mandatory != Mandatories.DontSend)
            if (m_PersonsAddress.Mandatory == Mandatories.ReqEmpty || m_PersonsAddress.Count > 0)
            {
                outputMsg.Add(m_PersonsAddress, Sequence.DupFlag.Replace);
            }

//
//   item: Descriptor :: Type: 1C,  Group: 0040,  Member: Member2
//
      if(m_PersonsTelephoneNumbers.Mandatory != Mandatories.DontSend)
            if (m_PersonsTelephoneNumbers.Mandatory == Mandatories.ReqEmpty || m_PersonsTelephoneNumbers.Count > 0)
            {
                outputMsg.Add(m_PersonsTelephoneNumbers, Sequence.DupFlag.Replace);
            }

//
//   item: Descriptor :: Type: 1C,  Group: 0008,  Member: Member3
//
      if(m_InstitutionName.Mandatory != Mandatories.DontSend)
            if (m_InstitutionName.Mandatory == Mandatories.ReqEmpty || m_InstitutionName.Count > 0)
            {
                outputMsg.Add(m_InstitutionName, Sequence.DupFlag.Replace);
            }

//
//   item: Descriptor :: Type: 1C,  Group: 0008,  Member: Member4
//
      if(m_InstitutionAddress.Mandatory != Mandatories.DontSend)
            if (m_InstitutionAddress.Mandatory == Mandatories.ReqEmpty || m_InstitutionAddress.Count > 0)
            {
                outputMsg.Add(m_InstitutionAddress, Sequence.DupFlag.Replace);
            }

//
//   item: Descriptor :: Type: 1-n,  Group: 0008,  Member: Member5
//
      if(m_InstitutionCodeSequence.Mandatory != Mandatories.DontSend)
         if (m_InstitutionCodeSequence.Mandatory == Mandatories.ReqEmpty || m_InstitutionCodeSequence.Count > 0)
         {
            m_InstitutionCodeSequence.Write(outputMsg);
         }
    return;
}


private void ReadGroup0040(Group group)
{
System.Type[] acceptTypes;
foreach(DataElementBase dataElement in group)
{
    switch(dataElement.Tag.Element)
    {
    case 0x1101: // PersonIdentificationCodeSequence
       if (dataElement is SQ)
       { 
          m_PersonIdentificationCodeSequence.Read((SQ) dataElement);
       }
       break;
    case 0x1102: // PersonsAddress
       acceptTypes = new System.Type[] {typeof(ST)};
       SetDataElement(ref m_PersonsAddress, dataElement, acceptTypes);
       break;
    case 0x1103: // PersonsTelephoneNumbers
       acceptTypes = new System.Type[] {typeof(LO)};
       SetDataElement(ref m_PersonsTelephoneNumbers, dataElement, acceptTypes);
       break;
  }
}
return;
}

private void ReadGroup0008(Group group)
{
System.Type[] acceptTypes;
foreach(DataElementBase dataElement in group)
{
    switch(dataElement.Tag.Element)
    {
    case 0x0080: // InstitutionName
       acceptTypes = new System.Type[] {typeof(LO)};
       SetDataElement(ref m_InstitutionName, dataElement, acceptTypes);
       break;
    case 0x0081: // InstitutionAddress
       acceptTypes = new System.Type[] {typeof(ST)};
       SetDataElement(ref m_InstitutionAddress, dataElement, acceptTypes);
       break;
    case 0x0082: // InstitutionCodeSequence
       if (dataElement is SQ)
       { 
          m_InstitutionCodeSequence.Read((SQ) dataElement);
       }
       break;
  }
}
return;
}

//
//  Module as a whole: Item
//
public void Read(Sequence inputMsg)
{
    foreach(Group group in inputMsg)
    {
        switch (group.GroupNumber)
        {
        case 0x0040: // 
            ReadGroup0040(group);
            break;
        case 0x0008: // 
            ReadGroup0008(group);
            break;
        }
    }
return;
}

//
//  check required fields
//
public void Validate()
{

//
//   item: Descriptor :: Type: 1-n,  Group: 0040,  Member: Member0
//
   m_PersonIdentificationCodeSequence.Validate();

//
//   item: Descriptor :: Type: 1C,  Group: 0040,  Member: Member1
//
   m_PersonsAddress.ValidateCount();

//
//   item: Descriptor :: Type: 1C,  Group: 0040,  Member: Member2
//
   m_PersonsTelephoneNumbers.ValidateCount();

//
//   item: Descriptor :: Type: 1C,  Group: 0008,  Member: Member3
//
   m_InstitutionName.ValidateCount();

//
//   item: Descriptor :: Type: 1C,  Group: 0008,  Member: Member4
//
   m_InstitutionAddress.ValidateCount();

//
//   item: Descriptor :: Type: 1-n,  Group: 0008,  Member: Member5
//
   m_InstitutionCodeSequence.Validate();

   return;
}

}

} // namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence
