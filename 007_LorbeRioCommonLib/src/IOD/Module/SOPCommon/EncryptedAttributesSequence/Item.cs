/*
 * Holds one sequence item made of a UI data element and an OB data element, and moves it to and
 * from Sequence objects. Create gives both elements fixed tags and Req status. Read fills them
 * from group 0x0400 of an input Sequence, and Write appends a new SQ item and fills it through
 * DoWrite, which adds each element that holds values. Only the UI element has Set_ and GetFirst_
 * helpers; the OB element is reached through its property.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.IOD.Module.SOPCommon.EncryptedAttributesSequence
{

	public class Item : ItemBase
	{

		private UI m_EncryptedContentTransferSyntaxUID;
		private OB m_EncryptedContent;


		/// <summary>
		/// EncryptedContentTransferSyntaxUID
		/// </summary>
		public UI EncryptedContentTransferSyntaxUID
		{
			get { return m_EncryptedContentTransferSyntaxUID; }
		}
		/// <summary>
		/// Empties the element and sets Count to 1 before assigning, so it ends with one value at
		/// index 0 whatever it held before.
		/// </summary>
		public void Set_EncryptedContentTransferSyntaxUID(string value)
		{
			m_EncryptedContentTransferSyntaxUID.Empty();
			m_EncryptedContentTransferSyntaxUID.Count = 1;
			m_EncryptedContentTransferSyntaxUID[0] = value;

		}// end Set...
		/// <summary>
		/// Returns defaultValue when the element holds no values, and otherwise only the first
		/// value.
		/// </summary>
		public string GetFirst_EncryptedContentTransferSyntaxUID(string defaultValue)
		{
			if (m_EncryptedContentTransferSyntaxUID.Count == 0)
				return defaultValue;

			return m_EncryptedContentTransferSyntaxUID[0];

		}// end GetFirst...
		/// <summary>
		/// Throws ApplicationException naming the element when it holds no values.
		/// </summary>
		public string GetFirst_EncryptedContentTransferSyntaxUID()
		{
			if (m_EncryptedContentTransferSyntaxUID.Count == 0)
				throw new ApplicationException("EncryptedContentTransferSyntaxUID is empty");

			return m_EncryptedContentTransferSyntaxUID[0];
		}// end GetFirst...

		/// <summary>
		/// EncryptedContent
		/// </summary>
		public OB EncryptedContent
		{
			get { return m_EncryptedContent; }
		}

		public Item()
		{
			Create();
		}// end constructor
		/// <summary>
		/// Both elements are marked Req rather than ReqEmpty, so DoWrite still skips either one
		/// while it holds no values.
		/// </summary>
		private void Create()
		{
			m_EncryptedContentTransferSyntaxUID =
				new UI(0x04000510);
			m_EncryptedContentTransferSyntaxUID.Mandatory = Mandatories.Req;
			m_EncryptedContent =
				new OB(0x04000520);
			m_EncryptedContent.Mandatory = Mandatories.Req;
		}// end Create

		public void Write(SQ outputSq)
		{
			Sequence seq = outputSq.AddItem();
			DoWrite(seq);
		}// end Write()

		public string Dump(string margin)
		{
			return "Unimplemented";
		}// end Dump

		/// <summary>
		/// Replaces both elements of the target with copies of this item's elements and returns the
		/// target, which Copy passes straight back.
		/// </summary>
		public Item CopyTo(Item to)
		{

			to.m_EncryptedContentTransferSyntaxUID = (UI)m_EncryptedContentTransferSyntaxUID.Copy();
			to.m_EncryptedContent = (OB)m_EncryptedContent.Copy();

			return to;
		}// end CopyTo
		public new object Copy()
		{
			return CopyTo(new Item());
		}// end Copy

		public void DoWrite(Sequence outputMsg)
		{

			if (m_EncryptedContentTransferSyntaxUID.Mandatory != Mandatories.DontSend)
			{
				if (m_EncryptedContentTransferSyntaxUID.Mandatory == Mandatories.ReqEmpty || m_EncryptedContentTransferSyntaxUID.Count > 0)
				{
					outputMsg.Add(m_EncryptedContentTransferSyntaxUID, Sequence.DupFlag.Replace);
				}
			}

			if (m_EncryptedContent.Mandatory != Mandatories.DontSend)
			{
				if (m_EncryptedContent.Mandatory == Mandatories.ReqEmpty || m_EncryptedContent.Count > 0)
				{
					outputMsg.Add(m_EncryptedContent, Sequence.DupFlag.Replace);
				}
			}

		}// end DoWrite()

		/// <summary>
		/// Element numbers 0x0510 and 0x0520 match the low halves of the tags set in Create; other
		/// elements in the group are ignored.
		/// </summary>
		private void ReadGroup0400(LorbeRio.Common.Lib.DataElement.Group group)
		{
			Type[] acceptedVrs;

			foreach (DataElementBase de in group)
			{
				ushort element = de.Tag.Element;
				switch (element)
				{
					case 0x0510:
						acceptedVrs = new Type[] { typeof(UI) };
						SetDataElement(ref m_EncryptedContentTransferSyntaxUID, de, acceptedVrs);
						break;
					case 0x0520:
						acceptedVrs = new Type[] { typeof(OB) };
						SetDataElement(ref m_EncryptedContent, de, acceptedVrs);
						break;
				}// end element switch
			}// end foreach DataElement in group
		}// end ReadGroup0400()
		/// <summary>
		/// Reads only group 0x0400; elements absent from the input leave the fields as they were.
		/// </summary>
		public void Read(Sequence inputMsg)
		{

			ushort group;
			foreach (Group grp in inputMsg)
			{
				group = grp.GroupNumber;
				switch (group)
				{
					case 0x0400:
						ReadGroup0400(grp);
						break;
				}// end group switch
			}// end foreach group
		}// end Read()
		/// <summary>
		/// Runs ValidateCount on both elements, the UID first and then the content.
		/// </summary>
		public void Validate()
		{
			m_EncryptedContentTransferSyntaxUID.ValidateCount();
			m_EncryptedContent.ValidateCount();
		}// end Validate()
	}// end Item class
}// end EncryptedAttributesSequence namespace
