using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;

using LorbeRio.Common.Lib.IOD;
using LorbeRio.Common.Lib.IOD.Module;


// Do not edit this generated file
// Generated from DICOM XSD on 01/20/2019 09:22:03
// By GenXsdToCS v4.0

namespace LorbeRio.Common.Lib.IOD.Module
{
public class CUSRegionCalibrationModule: IODModuleBase
{

//
//   Module.Descriptor :: Type: root, Group: 0018, Member: Member0
//

 USRegionCalibrationModule.SequenceOfUltrasoundRegions.Collection m_SequenceOfUltrasoundRegions;
public USRegionCalibrationModule.SequenceOfUltrasoundRegions.Collection SequenceOfUltrasoundRegions
{
    get { return m_SequenceOfUltrasoundRegions; }
}
public USRegionCalibrationModule.SequenceOfUltrasoundRegions.Item GetAppend_SequenceOfUltrasoundRegions()
{
    if (m_SequenceOfUltrasoundRegions.Count == 0)
    {
         m_SequenceOfUltrasoundRegions.Append();
    }
    return m_SequenceOfUltrasoundRegions[0];
}
public USRegionCalibrationModule.SequenceOfUltrasoundRegions.Item GetFirst_SequenceOfUltrasoundRegions()
{
    if (m_SequenceOfUltrasoundRegions.Count == 0)
    {
        throw new System.ApplicationException("SequenceOfUltrasoundRegions is empty");
    }
    return m_SequenceOfUltrasoundRegions[0];
}
public USRegionCalibrationModule.SequenceOfUltrasoundRegions.Item GetFirst_SequenceOfUltrasoundRegions(USRegionCalibrationModule.SequenceOfUltrasoundRegions.Item defaultValue)
{
    if (m_SequenceOfUltrasoundRegions.Count == 0)
    {
        return defaultValue;
    }
    return m_SequenceOfUltrasoundRegions[0];
}

public CUSRegionCalibrationModule()
{
    this.Create();
    return;
}

private void Create()
{
m_SequenceOfUltrasoundRegions = new USRegionCalibrationModule.SequenceOfUltrasoundRegions.Collection();
return;
}

public void Validate()
{
 m_SequenceOfUltrasoundRegions.Validate();
return;
}

//
//  member: SequenceOfUltrasoundRegions Root.Member0
//
private void ReadGroup0018(Group group)
{
foreach(DataElementBase dataElement in group)
{
    switch(dataElement.Tag.Element)
    {
    case 0x6011: // Sequence of Ultrasound Regions
       if (dataElement is SQ)
       { 
          m_SequenceOfUltrasoundRegions.Read((SQ) dataElement);
       }
       break;
  }
}
return;
}

//
//  Module as a whole: Root
//
public override void Read(Sequence inputMsg)
{
    base.Read(inputMsg);
    foreach(Group group in inputMsg)
    {
        switch (group.GroupNumber)
        {
        case 0x0018: // 
            ReadGroup0018(group);
            break;
        }
    }
return;
}


//
//  Module as a whole: CUSRegionCalibrationModule
//
public override void DoWrite(Sequence outputMsg)
{
    base.DoWrite(outputMsg);

   //
   //   Module.Descriptor :: Type: root, Group: 0018, Member: Member0
   //     
      if(m_SequenceOfUltrasoundRegions.Mandatory != Mandatories.DontSend)
         if (m_SequenceOfUltrasoundRegions.Mandatory == Mandatories.ReqEmpty || m_SequenceOfUltrasoundRegions.Count > 0)
         {
            m_SequenceOfUltrasoundRegions.Write(outputMsg);
         }
    return;
}

public CUSRegionCalibrationModule CopyTo(CUSRegionCalibrationModule to)
{
    base.CopyTo(to);
   
    to.m_SequenceOfUltrasoundRegions = m_SequenceOfUltrasoundRegions.Copy();

    return to;
}

public override Object Copy()
{
    return this.CopyTo(new CUSRegionCalibrationModule());
}

public string Dump(string margin)
{
 try
 {
    StringBuilder output = new StringBuilder();


//
//   item: Module.Descriptor :: Type: root, Group: 0018, Member: Member0
//
      output.Append(margin + "  SequenceOfUltrasoundRegions\r\n");
      output.Append(m_SequenceOfUltrasoundRegions.Dump(margin + "  "));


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


}

} // namespace LorbeRio.Common.Lib.IOD.Module
