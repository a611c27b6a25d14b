using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.CurrentRequestedProcedureEvidenceSequence.ReferencedSeriesSequence.ReferencedSOPSequence.ReferencedDigitalSignatureSequence
{
	//
	// ReferencedDigitalSignatureSequence Item class.
	//
	public class Item : ItemBase
	{
		private UI           m_DigitalSignatureUID;		// Tag = (0400,0100)
		private OB           m_Signature;		// Tag = (0400,0120)

		//
		// get/set methods for attribute properties
		//

		// (0400, 0100) DigitalSignatureUID (Type 1) [1] No enum
		public UI DigitalSignatureUID
		{
			get
			{
				return m_DigitalSignatureUID;
			}
		}

		// A wrapper that Clears any existing value and sets the first value.
		public void Set_DigitalSignatureUID(string value)
		{
			m_DigitalSignatureUID.Empty();
			m_DigitalSignatureUID.Count = 1;
			m_DigitalSignatureUID[0] = value;
		}

		// Returns first or defaultValue if Count == 0
		public string GetFirst_DigitalSignatureUID(string defaultValue)
		{
			if (m_DigitalSignatureUID.Count == 0)  return defaultValue;
			return m_DigitalSignatureUID[0];
		}

		// First or Exception
		public string GetFirst_DigitalSignatureUID()
		{
			if (m_DigitalSignatureUID.Count == 0)  throw new ApplicationException("DigitalSignatureUID is empty");
			return m_DigitalSignatureUID[0];
		}

		// (0400, 0120) Signature (Type 1) No enum
		public OB Signature
		{
			get
			{
				return m_Signature;
			}
		}

		public Item() : base()
		{
			Create();
		}

		private void Create()
		{
			// Tag = (0400,0100) VR = UI
			m_DigitalSignatureUID = new UI(new DicomTag(0x0400,0x0100));
			// Both elements are marked Req, not ReqEmpty, so DoWrite still skips them while they
			// are empty; being required does not make an empty element get written.
			m_DigitalSignatureUID.Mandatory = Mandatories.Req;
			// Tag = (0400,0120) VR = OB
			m_Signature = new OB(new DicomTag(0x0400,0x0120));
			m_Signature.Mandatory = Mandatories.Req;
		}

		public void Write(SQ outputSq)
		{
			// Each call adds a new item to the SQ, so writing the same Item twice gives two items.
			Sequence outItemSq = outputSq.AddItem();
			DoWrite(outItemSq);
		}

		// Dump this DS item to a string.
		public string Dump(string margin)
		{
			// The collection's dump shows this text in place of the UID and signature values.
			return "Unimplemented";
		}

		// Copy this item to 'to'
		public Item CopyTo(Item to)
		{
			// Copied elements replace the target's elements, so the copy shares no element object
			// with this item.
			to.m_DigitalSignatureUID = (UI)m_DigitalSignatureUID.Copy();
			to.m_Signature = (OB)m_Signature.Copy();
			return to;
		}

		// Copy this module
		public object Copy()
		{
			return CopyTo(new Item());
		}

		public void DoWrite(Sequence outputMsg)
		{
			// Add the groups from the message
			if (m_DigitalSignatureUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_DigitalSignatureUID.Mandatory == Mandatories.ReqEmpty) || (m_DigitalSignatureUID.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_DigitalSignatureUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_Signature.Mandatory != Mandatories.DontSend)
			{
				// Signature has no Set_ wrapper; it is filled by Read or through the OB returned
				// by the property, and stays unwritten until it has a value.
				if ((m_Signature.Mandatory == Mandatories.ReqEmpty) || (m_Signature.Count > 0))
				{
					outputMsg.Add((DataElementBase)m_Signature, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Only elements 0100 and 0120 of group 0400 are taken; any other element in the group is
		/// ignored.
		/// </summary>
		private void ReadGroup0400(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x0100 :	// DigitalSignatureUID (Type 1)
						Type[] typeArray1 = { typeof(UI) };
						SetDataElement(ref m_DigitalSignatureUID, dataElement, typeArray1);
						break;
					case 0x0120 :	// Signature (Type 1)
						Type[] typeArray2 = { typeof(OB) };
						SetDataElement(ref m_Signature, dataElement, typeArray2);
						break;
				}
			}
		}

		public void Read(Sequence inputMsg)
		{
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					// Groups other than 0400 in the item are skipped.
					case 0x0400 : ReadGroup0400(group); break;
				}
			}
		}

		public void Validate()
		{
			m_DigitalSignatureUID.ValidateCount();
			m_Signature.ValidateCount();
		}
	};
}
