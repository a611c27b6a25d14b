/*
 * Represents one ReferencedStudySequence item: a pair of UI data elements for the referenced SOP
 * class and instance UIDs. Both elements are built as Optional in the constructor. Read fills them
 * from group 0x0008 of an incoming sequence item. DoWrite puts them back into an outgoing item
 * according to each element's Mandatory setting. The Set_ and GetFirst_ helpers treat each element
 * as holding a single value.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.PerformedProcedureStepRelationshipModule.ScheduledStepAttributesSequence.ReferencedStudySequence
{
	public class Item : ItemBase
	{
		private UI m_ReferencedSOPClassUID;
		private UI m_ReferencedSOPInstanceUID;

		public UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}
		/// <summary>
		/// Empties the element before setting Count to 1, so any earlier values are dropped and
		/// exactly one remains.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{

			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;

		}
		/// <summary>
		/// An element that was never set or read has Count 0, which gives back defaultValue.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPClassUID[0];
		}
		/// <summary>
		/// Throws ApplicationException instead of returning a default when the element has no
		/// values.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				throw new System.ApplicationException("ReferencedSOPClassUID is empty");
			return m_ReferencedSOPClassUID[0];
		}
		public UI ReferencedSOPInstanceUID
		{
			get { return m_ReferencedSOPInstanceUID; }
		}
		public void Set_ReferencedSOPInstanceUID(string value)
		{

			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;

		}
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				return defaultValue;
			return m_ReferencedSOPInstanceUID[0];
		}
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
			return m_ReferencedSOPInstanceUID[0];
		}

		public Item()
		{
			Create();
		}

		/// <summary>
		/// Runs from the constructor, so both fields are non-null before any getter, Read or Write
		/// touches them.
		/// </summary>
		private void Create()
		{
			// new DICOM data element
			m_ReferencedSOPClassUID = new UI(Tags.ReferencedSOPClassUID);
			// Adding optional attribute
			m_ReferencedSOPClassUID.Mandatory = DataElement.Mandatories.Optional;
			// new DICOM data element
			m_ReferencedSOPInstanceUID = new UI(Tags.ReferencedSOPInstanceUID);
			// Adding optional attribute
			m_ReferencedSOPInstanceUID.Mandatory = DataElement.Mandatories.Optional;

		}
		/// <summary>
		/// Adds a new item to the SQ and writes into it, so each call produces one more sequence
		/// item.
		/// </summary>
		public void Write(DataElement.SQ outputSq)
		{
		  DataElement.Sequence outputMsg;

		  outputMsg = outputSq.AddItem();
		  DoWrite(outputMsg);
		}
		public string Dump(string margin)
		{
             return  "Unimplemented";
		}
		/// <summary>
		/// Replaces the target's elements with copies, so later edits to either item do not reach
		/// the other.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ReferencedSOPClassUID = ((UI)m_ReferencedSOPClassUID.Copy());
			to.m_ReferencedSOPInstanceUID = ((UI)m_ReferencedSOPInstanceUID.Copy());
			return to;
		}
		public Object Copy()
		{
			return (CopyTo(new Item()));
		}
		/// <summary>
		/// DontSend always suppresses an element. ReqEmpty sends it even with no values. Any other
		/// setting, such as the default Optional, sends it only when Count is above 0.
		/// </summary>
		public void DoWrite(DataElement.Sequence outputMsg)
		{

		  if (m_ReferencedSOPClassUID.Mandatory != DataElement.Mandatories.DontSend)
		  {
			if ((m_ReferencedSOPClassUID.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_ReferencedSOPClassUID.Count > 0))
			  outputMsg.Add(m_ReferencedSOPClassUID,DataElement.Sequence.DupFlag.Replace);
		  }

		  if (m_ReferencedSOPInstanceUID.Mandatory != DataElement.Mandatories.DontSend)
		  {
			if ((m_ReferencedSOPInstanceUID.Mandatory == DataElement.Mandatories.ReqEmpty)  ||  (m_ReferencedSOPInstanceUID.Count > 0))
			  outputMsg.Add(m_ReferencedSOPInstanceUID,DataElement.Sequence.DupFlag.Replace);
		  }

		}
		/// <summary>
		/// Elements 0x1150 and 0x1155 of group 0x0008 go to the class and instance UID fields, with
		/// UI as the accepted type. Other elements are ignored.
		/// </summary>
		private void ReadGroup0008(DataElement.Group group)
		{
		  Type[] temp0, temp1;

		  foreach (DataElement.DataElementBase dataElement in group)
		  {
			  ushort element = dataElement.Tag.Element;
			switch (element)
			{
			  default: 
				break;
			  case 0x1150: 
				temp0 = new Type[] { typeof(UI) };
				SetDataElement(ref m_ReferencedSOPClassUID,dataElement,temp0); break;
			  case 0x1155: 
				temp1 = new Type[] { typeof(UI) };
				SetDataElement(ref m_ReferencedSOPInstanceUID,dataElement,temp1); break;
			}
		  }
		}
		/// <summary>
		/// Groups other than 0x0008 are skipped, because both fields live in that group.
		/// </summary>
		public void Read(DataElement.Sequence inputMsg)
		{

		  foreach (DataElement.Group group in inputMsg)
		  {
			  ushort groupNumber = group.GroupNumber;
			switch (groupNumber)
			{
			  default: 
				break;
			  case 0x0008: 
				ReadGroup0008(group); break;
			}
		  }
		}
		/// <summary>
		/// Checks the value count of both elements, class UID first.
		/// </summary>
		public void Validate()
		{

	m_ReferencedSOPClassUID.ValidateCount();
	m_ReferencedSOPInstanceUID.ValidateCount();
		}
	}
}
