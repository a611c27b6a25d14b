using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;


// Do not edit this generated file
// Generated from DICOM XSD on 01/20/2019 09:22:05
// By GenXsdToCS v4.0

namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence
{
public class Collection
{
public Item this[int index]
{
    get
    {
        if (index < 0 || index >= (int) m_Items.Count)
        {
            string errorMessage = string.Format("Sequence RequestingPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
            throw new ArgumentOutOfRangeException("index", index, errorMessage);
        }
        return (Item) m_Items[index];
    }
    set 
    {
        if (index < 0 || index >= (int) m_Items.Count)
        {
            string errorMessage = string.Format("Sequence RequestingPhysicianIdentificationSequence element #{0} does not exist", index.ToString());
            throw new ArgumentOutOfRangeException("index", index, errorMessage);
        }
        m_Items[index] = value;
    }
}

private ArrayList m_Items = new ArrayList();

private Mandatories m_Mandatory = Mandatories.Unspecified;
public Mandatories Mandatory
{
    get
    {
        return m_Mandatory;
    }
    set
    {
        m_Mandatory = value;
    }
}

public Item Append()
{
    Item item = new Item();
    return Append(item);
}

public Item Append(Item value)
{
    m_Items.Add(value);
	return value;
}

public int Count
{
    get
    {
        return m_Items.Count;
    }
}

public string Dump(string margin)
{
    try
    {
    StringBuilder output = new StringBuilder();

    output.Append(margin + "RequestingPhysicianIdentificationSequence\r\n");
    int nItem = 0;
    foreach (Item item in m_Items)
    {   
        output.Append(margin + "  Item " + nItem.ToString() + "\r\n");
        ++nItem;
        output.Append(margin + "  "+item.Dump(margin+"    "));
    }
    return output.ToString();
    }
 catch (Exception exception)
 {
    if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
    {
        LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, exception);
    }
    return "*** Dump Error ***";               
 }
}

//
//  validate required fields
//
public void Validate()
{
    int  itemCount = m_Items.Count;
    for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
    {
        this[itemIndex].Validate();
    }
return;
}

//
// Common read and write libraries are all to be called at collection level
//
public void  Read(SQ inputSq)
{
Item item;
    foreach (Sequence inputMsg in inputSq)
    {
        item = new Item();
        item.Read(inputMsg);
        m_Items.Add(item);
    }
}

public void Write(SQ outputSq)
{
    foreach (Item item in m_Items)
    {   
       item.Write(outputSq);
    }
}

public void Write(Sequence outputMsg)
{
 SQ outputSq = new SQ(new DicomTag(0x00321031));
    Write(outputSq);
    outputMsg.Add(outputSq, Sequence.DupFlag.Replace);
}

public Collection CopyTo(Collection to)
{
    foreach (Item item in m_Items)
    {
        to.m_Items.Add(item.Copy());
    }
    return to;
}

public Collection Copy()
{
    return CopyTo(new Collection());
}

public void Clear()
{
    m_Items.Clear();
}

public Enumerator GetEnumerator()
{
       return new Enumerator(this);
}

public class Enumerator 
{
      private int nIndex = -1;
      private Collection m_Collection;

      public Enumerator(Collection collection)
      {
        m_Collection = collection;
        nIndex = -1;
      }

      public bool MoveNext()
      {
          ++nIndex;
          return (nIndex < m_Collection.Count);
      }

      public Item Current
      {
           get { return m_Collection[nIndex]; }
      }
}

}

} // namespace LorbeRio.Common.Lib.IOD.Module.ImagingServiceRequestModule.RequestingPhysicianIdentificationSequence
