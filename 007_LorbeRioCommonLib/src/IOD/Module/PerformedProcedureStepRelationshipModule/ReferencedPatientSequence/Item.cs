/*
 * One item of the referenced patient sequence, holding the referenced SOP class UID (0008,1150)
 * and the SOP instance UID (0008,1155). Create builds both as Optional, so DoWrite includes each
 * only once it has a value. Collection drives this class: Write fills the Sequence returned by the
 * SQ's AddItem through DoWrite, Read takes group 0008 elements from one incoming item, and Copy
 * gives Collection a separate object. Unlike the module classes, it calls no base Read, DoWrite or
 * CopyTo.
 */
using System;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ReferencedPatientSequence
{
   public class Item : ItemBase
   {
      //----------------------------------------------------------------------
      // ReferencedSOPClassUID - Group 0008 Element 1150
      //----------------------------------------------------------------------
      private UI m_ReferencedSOPClassUID = null;
      public UI ReferencedSOPClassUID
      {
         get { return m_ReferencedSOPClassUID; }
      }
      /// <summary>
      /// Empties the element and stores one value, so earlier values do not survive.
      /// </summary>
      public void Set_ReferencedSOPClassUID(string value)
      {
         m_ReferencedSOPClassUID.Empty();
         m_ReferencedSOPClassUID.Count = 1;
         m_ReferencedSOPClassUID[0] = value;
      }
      /// <summary>
      /// Returns defaultValue when no UID is stored, which is the state Create leaves.
      /// </summary>
      public string GetFirst_ReferencedSOPClassUID(string defaultValue)
      {
         if (m_ReferencedSOPClassUID.Count == 0)
         {
            return defaultValue;
         }
         return m_ReferencedSOPClassUID[0];
      }
      /// <summary>
      /// Throws ApplicationException on a zero count, for callers that need the UID.
      /// </summary>
      public string GetFirst_ReferencedSOPClassUID()
      {
         if (m_ReferencedSOPClassUID.Count == 0)
         {
            throw new ApplicationException("ReferencedSOPClassUID is empty");
         }
         return m_ReferencedSOPClassUID[0];
      }

      //----------------------------------------------------------------------
      // ReferencedSOPInstanceUID - Group 0008 Element 1155
      //----------------------------------------------------------------------
      private UI m_ReferencedSOPInstanceUID = null;
      public UI ReferencedSOPInstanceUID
      {
         get { return m_ReferencedSOPInstanceUID; }
      }
      /// <summary>
      /// Follows the same replace-all rule as Set_ReferencedSOPClassUID.
      /// </summary>
      public void Set_ReferencedSOPInstanceUID(string value)
      {
         m_ReferencedSOPInstanceUID.Empty();
         m_ReferencedSOPInstanceUID.Count = 1;
         m_ReferencedSOPInstanceUID[0] = value;
      }
      public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
      {
         if (m_ReferencedSOPInstanceUID.Count == 0)
         {
            return defaultValue;
         }
         return m_ReferencedSOPInstanceUID[0];
      }
      public string GetFirst_ReferencedSOPInstanceUID()
      {
         if (m_ReferencedSOPInstanceUID.Count == 0)
         {
            throw new ApplicationException("ReferencedSOPInstanceUID is empty");
         }
         return m_ReferencedSOPInstanceUID[0];
      }

      public Item()
      {
         // Both fields start null, so Create must run before any accessor, Read, DoWrite or
         // Validate.
         Create();
      }
      private void Create()
      {
         //----------------------------------------------------------------------
         // ReferencedSOPClassUID 0008 1150 UI Required(1) 1 1elem
         //----------------------------------------------------------------------
         m_ReferencedSOPClassUID = new UI(0x00081150);
         // Optional is neither DontSend nor ReqEmpty, so DoWrite sends this element only when
         // Count > 0.
         m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;

         //----------------------------------------------------------------------
         // ReferencedSOPInstanceUID 0008 1155 UI Required(1) 1 1elem
         //----------------------------------------------------------------------
         m_ReferencedSOPInstanceUID = new UI(0x00081155);
         m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;

      }
      public void Write(SQ outputSq)
      {
         // The elements are written into the Sequence returned by AddItem, not into outputSq
         // itself.
         Sequence outputMsg = outputSq.AddItem();
         DoWrite(outputMsg);
      }
      public string Dump(string margin)
      {
         return "Unimplemented";
      }
      public Item CopyTo(Item to)
      {
         // Replaces the elements that to's constructor built with copies of this item's elements.
         to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
         to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
         return to;
      }
      public object Copy()
      {
         // Returns object, which Collection.CopyTo stores directly in its ArrayList.
         return CopyTo(new Item());
      }
      public void DoWrite(Sequence outputMsg)
      {

         // ReferencedSOPClassUID
         if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
         {
            // Skipped under DontSend. Written with no values under ReqEmpty. Otherwise written
            // only when it holds at least one value.
            if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
            {
               outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
            }
         }

         // ReferencedSOPInstanceUID
         if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
         {
            if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
            {
               outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
            }
         }

      }
      private void ReadGroup0008(Group group)
      {
         foreach (DataElementBase elem in group)
         {
            ushort elemNbr = elem.Tag.Element;
            // Only 0x1150 and 0x1155 are taken from group 0008; other elements in the item are
            // ignored.
            switch (elemNbr)
            {
               case 0x1150: // ReferencedSOPClassUID
                  Type[] aeName102 = { typeof(UI) };
                  // The field goes by ref so SetDataElement can replace it with the element read,
                  // given UI as the expected type.
                  SetDataElement(ref m_ReferencedSOPClassUID, elem, aeName102);
                  break;
               case 0x1155: // ReferencedSOPInstanceUID
                  Type[] aeName103 = { typeof(UI) };
                  SetDataElement(ref m_ReferencedSOPInstanceUID, elem, aeName103);
                  break;

            }
         }
      }
      public void Read(Sequence inputMsg)
      {
         // Only group 0x0008 is looked at; other groups in the item are skipped.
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
      public void Validate()
      {
         // Each element checks its own count, class UID first; an exception from the first check
         // prevents the second.
         m_ReferencedSOPClassUID.ValidateCount();
         m_ReferencedSOPInstanceUID.ValidateCount();
      }
   }
}
