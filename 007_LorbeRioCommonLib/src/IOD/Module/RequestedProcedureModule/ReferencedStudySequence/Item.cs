/*
 * Holds two Optional elements, a referenced SOP class UID and a referenced SOP instance UID, as
 * one item of a referenced-study sequence, and moves them between this item and a Sequence
 * message. Read passes group 0x0008 to ReadGroup0008, which matches elements 0x1150 and 0x1155 to
 * the two fields. Write asks an SQ for a new item and lets DoWrite fill it, sending each field
 * according to its Mandatory setting. The Set_ and GetFirst_ methods treat each field as
 * single-valued, and CopyTo copies both fields into another Item.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.RequestedProcedureModule.ReferencedStudySequence
{
	public class Item : ItemBase
	{
		/// <summary>
		/// Both fields are built in Create. CopyTo can put a different element object in them, and
		/// so can SetDataElement during Read, because each receives the field by ref.
		/// </summary>
		private UI				m_ReferencedSOPClassUID;
		private UI				m_ReferencedSOPInstanceUID;
		public Item()
		{
			// Every new Item, including the one Copy makes, starts with two freshly constructed
			// elements set to Optional.
			Create();
		}
        private void Create()
		 {
  			// The low half of this tag, 0x1150, is the case label ReadGroup0008 switches on, and
  			// 0x1155 below pairs the same way. Changing only one side would stop Read from filling
  			// the field.
  			m_ReferencedSOPClassUID = new UI(0x00081150);
 			m_ReferencedSOPClassUID.Mandatory = Mandatories.Optional;
  			m_ReferencedSOPInstanceUID = new UI(0x00081155);
 			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Optional;
		}
		public UI ReferencedSOPClassUID
		{
  			get { return m_ReferencedSOPClassUID ; }
		}
		/// <summary>
		/// The element is emptied, sized to one slot, and then slot 0 is filled, so the given value
		/// replaces whatever the element held before.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
  			m_ReferencedSOPClassUID.Empty();
  			m_ReferencedSOPClassUID.Count = 1;
  			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>Return first value of ReferencedSOPClassUID or default value if none exist</summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
  			if (m_ReferencedSOPClassUID.Count == 0)
    			return defaultValue;
  			// Only slot 0 is returned, and any further values are ignored.
  			return m_ReferencedSOPClassUID[0];
		}
 		/// <summary>Return first value of ReferencedSOPClassUID</summary>
		/// <exception cref="ApplicationException">if ReferencedSOPClassUID is empty</exception>
		public string GetFirst_ReferencedSOPClassUID()
		{
  			if (m_ReferencedSOPClassUID.Count == 0)
    			throw new ApplicationException("ReferencedSOPClassUID is empty");
  			return m_ReferencedSOPClassUID[0];
		}
		public UI ReferencedSOPInstanceUID
		{
  			get { return m_ReferencedSOPInstanceUID ; }
		}
		public void Set_ReferencedSOPInstanceUID(string value)
		{
  			m_ReferencedSOPInstanceUID.Empty();
  			m_ReferencedSOPInstanceUID.Count = 1;
  			m_ReferencedSOPInstanceUID[0] = value;
		}
		/// <summary>Return first value of ReferencedSOPInstanceUID or default value if none exist</summary>
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
  			if (m_ReferencedSOPInstanceUID.Count == 0)
    			return defaultValue;
  			return m_ReferencedSOPInstanceUID[0];
		}
 		/// <summary>Return first value of ReferencedSOPInstanceUID</summary>
		/// <exception cref="ApplicationException">if ReferencedSOPInstanceUID is empty</exception>
		public string GetFirst_ReferencedSOPInstanceUID()
		{
  			if (m_ReferencedSOPInstanceUID.Count == 0)
    			throw new ApplicationException("ReferencedSOPInstanceUID is empty");
  			return m_ReferencedSOPInstanceUID[0];
		}
		public void Write(SQ outputSq)
		{
  			// AddItem appends a fresh item to outputSq, so each call adds one more item instead of
  			// overwriting an earlier one.
  			Sequence outputMsg = outputSq.AddItem();
  			DoWrite(outputMsg);
		}
		public string Dump(string margin)
		{
  			string tempString = "Unimplemented";
  			return tempString;
		}
		public Item CopyTo(Item to)
		{
  			// The target's previous element objects are discarded and replaced by this item's
  			// Copy() results.
  			to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
  			to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
 			return to;
		}
		public object Copy()
		{
  			return CopyTo(new Item());
		}
		/// <summary>
		/// An element is sent unless it is DontSend, and then only when it has a value or is
		/// ReqEmpty. For example, an Optional element with Count 0 is left out, while a ReqEmpty
		/// element with Count 0 is still added.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
  			// If not DONT_SEND output ReferencedSOPClassUID
  			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
     			if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
        			outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);

  			// If not DONT_SEND output ReferencedSOPInstanceUID
  			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
     			if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
        			outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);

		}

		private void ReadGroup0008(Group group)
		{
  			// Elements whose number matches no case are skipped without any error.
  			foreach (DataElement.DataElementBase de in group)
  			{
    			switch (de.Tag.Element)
    			{

      				case 0x1150 : // ReferencedSOPClassUID
        			{
          				Type[] deType = new Type[] { typeof(UI)};
          				// The field goes by ref together with the single accepted type, so the
          				// helper can put a new element object in it.
          				SetDataElement(ref m_ReferencedSOPClassUID, de, deType);
          				break;
        			}

      				case 0x1155 : // ReferencedSOPInstanceUID
        			{
          				Type[] deType = new Type[] { typeof(UI)};
          				SetDataElement(ref m_ReferencedSOPInstanceUID, de, deType);
          				break;
        			}
    			}
 			}
		}
		public void Read(Sequence inputMsg)
		{
  			// Only group 0x0008 is read and other groups are skipped. Fields absent from the input
  			// keep what they held before Read.
  			foreach (DataElement.Group group in inputMsg)
  			{
    			switch (group.GroupNumber)
    			{
      				case 0x0008 :
      				{
        				ReadGroup0008(group);
        				break;
      				}
    			}
  			}
		}
		public void Validate()
		{
  			m_ReferencedSOPClassUID.ValidateCount();
  			m_ReferencedSOPInstanceUID.ValidateCount();
		}
	}
}
