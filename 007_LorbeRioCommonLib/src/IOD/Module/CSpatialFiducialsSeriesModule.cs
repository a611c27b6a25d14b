/*
 * Holds the Modality element (0008,0060) of an IOD module built on IODModuleBase. The constructor
 * runs Create, which builds the element as Req with no value stored, and Set_Modality then stores
 * one value. Read lets the base read first, then takes a matching group 0008 element into the
 * field. DoWrite adds the element after the base output when its Mandatory setting allows, and
 * CopyTo, Copy and Dump duplicate or render it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.IOD.Module
{
   public class CSpatialFiducialsSeriesModule : IODModuleBase
   {
      //----------------------------------------------------------------------
      // Modality - Group 0008 Element 60
      //----------------------------------------------------------------------
      private CS m_Modality = null;
      public CS Modality
      {
         get { return m_Modality; }
      }
      /// <summary>
      /// Replaces all values with the single one given; Empty runs first, so a Modality read with
      /// several values shrinks to one.
      /// </summary>
      public void Set_Modality(string value)
      {
         m_Modality.Empty();
         m_Modality.Count = 1;
         m_Modality[0] = value;
      }
      /// <summary>
      /// Returns defaultValue when no value is stored, as in a module that has been built but not
      /// yet set or read.
      /// </summary>
      public string GetFirst_Modality(string defaultValue)
      {
         if (m_Modality.Count == 0)
         {
            return defaultValue;
         }
         return m_Modality[0];
      }
      /// <summary>
      /// Use this overload where a missing Modality is an error; a zero count throws
      /// ApplicationException.
      /// </summary>
      public string GetFirst_Modality()
      {
         if (m_Modality.Count == 0)
         {
            throw new ApplicationException("Modality is empty");
         }
         return m_Modality[0];
      }
      
      public CSpatialFiducialsSeriesModule()
      {
         // The field starts null, so Create must run before any accessor, Read, DoWrite or Dump
         // touches it.
         Create();
      }
      private void Create()
      {
         //----------------------------------------------------------------------
         // Modality 0008 0060 CS Required(1) 1 1elem
         //----------------------------------------------------------------------
         m_Modality = new CS(0x00080060);
         // Req with no stored value means DoWrite leaves Modality out until a value is set or
         // read, unless Mandatory is changed to ReqEmpty.
         m_Modality.Mandatory = Mandatories.Req;

      }
      public void Validate()
      {
         m_Modality.ValidateCount();
      }
      private void ReadGroup0008(Group group)
      {
         foreach (DataElementBase elem in group)
         {
            ushort elemNbr = elem.Tag.Element;
            // Only element 0x0060 is taken; other group 0008 elements are skipped here.
            switch (elemNbr)
            {
               case 0x0060: // Modality
                  Type[] aeName103 = { typeof(CS) };
                  // The field goes by ref so SetDataElement can replace it with the element read,
                  // given CS as the expected type.
                  SetDataElement(ref m_Modality, elem, aeName103);
                  break;
            }
         }
      }
      public override void Read(Sequence inputMsg)
      {
         // The base reads first, then group 0x0008 is scanned; other groups are not handled in
         // this class.
         base.Read(inputMsg);
         foreach (Group group in inputMsg)
         {
            ushort groupNbr = group.GroupNumber;
            switch (groupNbr)
            {
               case 0x0008:
                  ReadGroup0008(group);
                  break;
            }
         }
        
      }
      //----------------------------------------------------------------------
      // Writes methods
      //----------------------------------------------------------------------
      public override void DoWrite(Sequence outputMsg)
      {
         base.DoWrite(outputMsg);
         // Modality
         if (m_Modality.Mandatory != Mandatories.DontSend)
         {
            // Examples: Req with Count 0 is skipped, DontSend with Count 1 is also skipped, and
            // ReqEmpty with Count 0 is written with no value.
            if (m_Modality.Mandatory == Mandatories.ReqEmpty || m_Modality.Count > 0)
            {
               outputMsg.Add(m_Modality, Sequence.DupFlag.Replace);
            }
         }
      }
      //----------------------------------------------------------------------
      // Copy methods
      //----------------------------------------------------------------------
      public CSpatialFiducialsSeriesModule CopyTo(CSpatialFiducialsSeriesModule to)
      {
         base.CopyTo(to);
         // The element that to's own constructor built is replaced by the copy of this module's
         // element.
         to.m_Modality = (CS)m_Modality.Copy();
         return to;
      }
      public override object Copy()
      {
         return CopyTo(new CSpatialFiducialsSeriesModule());
      }
      //----------------------------------------------------------------------
      // Print/Dump methods
      //----------------------------------------------------------------------
      public string Dump(string margin)
      {
         try
         {
            StringBuilder dumpStr = new StringBuilder();
            dumpStr.Append(margin + "  Modality\r\n");
            dumpStr.Append(m_Modality.Dump(margin + "  "));
            return dumpStr.ToString();
         }
         catch (Exception ex)
         {
            // A failure while building the text is logged at Error level when that level is
            // enabled, and a placeholder is returned instead.
            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
            {
               LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
            }
            return "*** Dump Error ***";
         }
      }
   }
}
