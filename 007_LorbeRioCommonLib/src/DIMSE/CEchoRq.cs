/*
 * Represents a C-ECHO request as two command elements: the message ID (0000,0110) and the affected
 * SOP class UID (0000,0002), on top of DIMSEBase. The constructor hands 0x0030 to the base and
 * runs Create, which builds both elements and gives the message ID a generated value. Read lets
 * the base read first, then copies matching group 0000 elements into the fields. DoWrite lets the
 * base write first, then adds each field that its Mandatory setting allows. CopyTo and Copy
 * duplicate the fields, and Dump renders them as indented text.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.DIMSE
{
   /// <summary> Class for C_ECHO_RQ messages </summary>
   public class CEchoRq : DIMSEBase
   {
      // Required Attributes in a C-ECHO-RQ

      // (0000,0000) UL 1    Command Group Length
      // (0000,0002) UI 1    Affected SOP Class
      // (0000,0100) US 1    Command Field
      // (0000,0110) US 1    Message ID
      // (0000,0800) US 1    Data Set Type

      //----------------------------------------------------------------------
      // MessageID - Group 0000 Element 110
      //----------------------------------------------------------------------
      private US m_MessageID = null;
      /// <summary>
      /// Exposes the element object itself, so callers can change its values or Mandatory directly.
      /// SetDataElement takes the field by ref and CopyTo assigns new objects to the fields, so a
      /// reference held across those calls may no longer be the one the message uses.
      /// </summary>
      public US MessageID
      {
         get { return m_MessageID; }
      }
      /// <summary>
      /// Leaves exactly one value: the element is emptied and resized to one slot before the value
      /// is stored, so earlier values do not survive.
      /// </summary>
      public void Set_MessageID(ushort value)
      {
         m_MessageID.Empty();
         m_MessageID.Count = 1;
         m_MessageID[0] = value;
      }
      /// <summary>
      /// Returns defaultValue instead of throwing when the element holds no values, for example
      /// after reading a message whose (0000,0110) carried none.
      /// </summary>
      public ushort GetFirst_MessageID(ushort defaultValue)
      {
         if (m_MessageID.Count == 0)
         {
            return defaultValue;
         }
         return m_MessageID[0];
      }
      /// <summary>
      /// Use this overload where a missing ID is an error; a zero count throws
      /// ApplicationException.
      /// </summary>
      public ushort GetFirst_MessageID()
      {
         if (m_MessageID.Count == 0)
         {
            throw new ApplicationException("MessageID is empty");
         }
         return m_MessageID[0];
      }

      //----------------------------------------------------------------------
      // AffectedSOPClassUID - Group 0000 Element 2
      //----------------------------------------------------------------------
      private UI m_AffectedSOPClassUID = null;
      public UI AffectedSOPClassUID
      {
         get { return m_AffectedSOPClassUID; }
      }
      /// <summary>
      /// Follows the same replace-all rule as Set_MessageID, so the UID becomes the element's
      /// single value.
      /// </summary>
      public void Set_AffectedSOPClassUID(string value)
      {
         m_AffectedSOPClassUID.Empty();
         m_AffectedSOPClassUID.Count = 1;
         m_AffectedSOPClassUID[0] = value;
      }
      public string GetFirst_AffectedSOPClassUID(string defaultValue)
      {
         if (m_AffectedSOPClassUID.Count == 0)
         {
            return defaultValue;
         }
         return m_AffectedSOPClassUID[0];
      }
      public string GetFirst_AffectedSOPClassUID()
      {
         if (m_AffectedSOPClassUID.Count == 0)
         {
            throw new ApplicationException("AffectedSOPClassUID is empty");
         }
         return m_AffectedSOPClassUID[0];
      }

      //----------------------------------------------------------------------
      // Constructor/Destructor/Create/Verify
      //----------------------------------------------------------------------

      /// <summary> Constructor for DIMSE Message C_ECHO_RQ. </summary>
      public CEchoRq() :
         base(0x0030, false)
      {
         // 0x8030 is the DICOM C-ECHO-RSP command field, which is the request's 0x0030 with the
         // 0x8000 response bit set.
         RspTag = 0x8030;
         // The fields start null, and every accessor, Read, DoWrite and Dump dereferences them, so
         // Create must run here.
         Create();
      }
      /// <summary> Creates the Message C_ECHO_RQ.</summary>
      private void Create()
      {
         //----------------------------------------------------------------------
         // MessageID 0000 110 US Required (1) 1 elem
         //----------------------------------------------------------------------
         m_MessageID = new US(0x00000110);
         m_MessageID.Mandatory = Mandatories.Req;
         m_MessageID.Count = 1;
         // A new request gets a generated message ID at once, so it can be written without calling
         // Set_MessageID; call Set_MessageID when the caller assigns IDs itself.
         m_MessageID[0] = Unique.Unique16Odd();

         //----------------------------------------------------------------------
         // AffectedSOPClassUID 0000 002 UI Required (1) 1 elem
         //----------------------------------------------------------------------
         m_AffectedSOPClassUID = new UI(0x00000002);
         // Unlike MessageID, no value is stored here. The caller sets the UID before writing,
         // otherwise DoWrite includes the element only if its count is above zero or Mandatory is
         // ReqEmpty.
         m_AffectedSOPClassUID.Mandatory = Mandatories.Req;

      }

      //----------------------------------------------------------------------
      // Read methods
      //----------------------------------------------------------------------
      public void Validate()
      {
         m_MessageID.ValidateCount();
         m_AffectedSOPClassUID.ValidateCount();
      }
      private void ReadGroup0000(Group group)
      {
         foreach (DataElementBase elem in group)
         {
            // Only the element number is tested because Read passes only group 0x0000 here;
            // unmatched elements are skipped.
            ushort elemNbr = elem.Tag.Element;
            switch (elemNbr)
            {
               case 0x0002: // AffectedSOPClassUID
                  Type[] aeName103 = { typeof(UI) };
                  // The field goes by ref so SetDataElement can replace it with the element read
                  // from the message, given UI as the expected type.
                  SetDataElement(ref m_AffectedSOPClassUID, elem, aeName103);
                  break;
               case 0x0110: // MessageID
                  Type[] aeName104 = { typeof(US) };
                  SetDataElement(ref m_MessageID, elem, aeName104);
                  break;
            }
         }
      }
      public override void Read(Sequence inputMsg, bool checkDataFlag)
      {
         // The base reads first, then the fields are filled; groups other than 0x0000 are not
         // handled in this class.
         base.Read(inputMsg, checkDataFlag);
         foreach (Group group in inputMsg)
         {
            ushort groupNbr = group.GroupNumber;
            switch (groupNbr)
            {
               case 0x0000:
                  ReadGroup0000(group);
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

         // MessageID
         if (m_MessageID.Mandatory != Mandatories.DontSend)
         {
            // Write rule: DontSend is never written; ReqEmpty is written even with no values; any
            // other setting is written only when Count > 0. A freshly built request therefore
            // sends MessageID, which Create filled.
            if (m_MessageID.Mandatory == Mandatories.ReqEmpty || m_MessageID.Count > 0)
            {
               outputMsg.Add(m_MessageID, Sequence.DupFlag.Replace);
            }
         }

         // AffectedSOPClassUID
         if (m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
         {
            if (m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPClassUID.Count > 0)
            {
               outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
            }
         }

      }
      //----------------------------------------------------------------------
      // Copy methods
      //----------------------------------------------------------------------
      public CEchoRq CopyTo(CEchoRq to)
      {
         base.CopyTo(to);
         // The fields of to, including the generated ID its own constructor made, are overwritten
         // with copies of this message's elements.
         to.m_MessageID = (US)m_MessageID.Copy();
         to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
         return to;
      }
      public override object Copy()
      {
         // The new instance runs its own Create, then CopyTo overwrites its fields, so the copy
         // keeps this message's ID rather than a newly generated one.
         return CopyTo(new CEchoRq());
      }
      //----------------------------------------------------------------------
      // Print/Dump methods
      //----------------------------------------------------------------------
      public string Dump(string margin)
      {
         try
         {
            StringBuilder dumpStr = new StringBuilder();
            dumpStr.Append(margin + "  MessageID\r\n");
            dumpStr.Append(m_MessageID.Dump(margin + "  "));
            dumpStr.Append(margin + "  AffectedSOPClassUID\r\n");
            dumpStr.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
            return dumpStr.ToString();
         }
         catch (Exception ex)
         {
            // A failure while building the text is logged at Error level when that level is
            // enabled, then turned into a placeholder string instead of propagating.
            if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
            {
               LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, ex);
            }
            return "*** Dump Error ***";
         }
      }
   }
}
