/*
 * Models one ReferencedStudySequence item holding two UI elements, both created with Mandatory set
 * to Req. Read walks the groups of an item Sequence and passes only group 0x0008 to ReadGroup0008,
 * which stores elements 0x1150 and 0x1155 in the matching fields. Write appends an item to an SQ
 * and fills it through DoWrite. The setters, the GetFirst accessors, CopyTo and Validate all act
 * on the same two fields, which the constructor must create first.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.ReferencedRequestSequence.ReferencedStudySequence
{
	public class Item : ItemBase
	{
		private UI			m_ReferencedSOPClassUID;
		public UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}
		/// <summary>
		/// Clears any existing values and leaves exactly one, so a multi-valued element read from
		/// input becomes single-valued.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Returns defaultValue only when the element holds no values; the overload without a
		/// default throws ApplicationException in that case instead.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if(m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			else
				return m_ReferencedSOPClassUID[0];
		}
		public string GetFirst_ReferencedSOPClassUID()
		{
			if(m_ReferencedSOPClassUID.Count == 0)
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			else
				return m_ReferencedSOPClassUID[0];
		}
		private UI			m_ReferencedSOPInstanceUID;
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
			if(m_ReferencedSOPInstanceUID.Count == 0)
				return defaultValue;
			else
				return m_ReferencedSOPInstanceUID[0];
		}
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if(m_ReferencedSOPInstanceUID.Count == 0)
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			else
				return m_ReferencedSOPInstanceUID[0];
		}
public Item()
        {
            Create();
        }

		private void Create()
        {
            // The tag given here matches the group 0x0008, element 0x1150 pair that ReadGroup0008
            // routes into this field, so the elements written and read line up.
            m_ReferencedSOPClassUID = new UI(0x81150);
            m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
            m_ReferencedSOPInstanceUID = new UI(0x81155);
            m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
        }

        public void Write(SQ outputSq)
        {
            Sequence outputMsg = outputSq.AddItem();
            DoWrite( outputMsg);
        }

        public string Dump(String margin)
        {
            return "Unimplemented";
        }

        /// <summary>
        /// Overwrites the target's fields with copies of this item's elements, so the target keeps
        /// none of its previous values.
        /// </summary>
        public Item CopyTo(Item to)
        {
            to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();
            to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();
            return to;
        }

        public object Copy()
        {
            Item to = new Item();
            return CopyTo(to);
        }

        #region DoWrite
		/// <summary>
		/// An element is skipped when it is marked DontSend. Otherwise it is written when it has at
		/// least one value or is marked ReqEmpty, which sends it even when empty. With the default
		/// Req and no value set, for example, neither UID is written.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if( m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if( m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty
				||  m_ReferencedSOPClassUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
			}
			if( m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if( m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty
				||  m_ReferencedSOPInstanceUID.Count > 0)
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
			}
		}
		#endregion
		#region Read methods

		#region ReadGroup0008
		private void ReadGroup0008(Group group)
		{
			foreach(DataElementBase element in group)
			{
				ushort elementNumber;

				elementNumber = element.Tag.Element;
				switch( elementNumber)
				{
					// Referenced SOP Class UID
					case 0x1150:
						// The field is passed by ref, which lets the base helper replace the field
						// object itself with one built from the input element.
						SetDataElement(
							ref m_ReferencedSOPClassUID,
							element,
							new Type[]{typeof( UI)});
						break;
					// Referenced SOP Instance UID
					case 0x1155:
						SetDataElement(
							ref m_ReferencedSOPInstanceUID,
							element,
							new Type[]{typeof( UI)});
						break;
				}
			}
		}
		#endregion

		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				ushort group_number = group.GroupNumber;

				switch( group_number)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;
				}
			}
		}

		#endregion
		public void Validate()
		{
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
		}

	}
}
