/*
 * Models one ReferencedSOPSequence item: the two required UIDs (0008,1150) and (0008,1155), plus
 * three nested sequence collections. Create builds every element with its tag before any other
 * member runs. Read sends each incoming group, by group number, to a handler that matches element
 * numbers and fills the fields. Write adds a new item to an SQ, and DoWrite then emits each field
 * according to its Mandatory setting. Setters reduce a UID to one value, GetFirst variants either
 * return a default or throw when empty, and GetAppend creates the first nested item on demand.
 */
using System;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.SRDocumentGeneralModule.PredecessorDocumentsSequence.ReferencedSeriesSequence.ReferencedSOPSequence
{
	/// <summary>
	/// Attributes - ReferencedSOPSequence Item
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// These are built in Create, replaced wholesale by CopyTo, and passed by ref to
		/// SetDataElement during Read, so they may be swapped for the instance read from input.
		/// </summary>
		private UI m_ReferencedSOPClassUID;					// (0008,1150) 
		private UI m_ReferencedSOPInstanceUID;				// (0008,1155) 
		private PurposeOfReferenceCodeSequence.Collection m_PurposeOfReferenceCodeSequence;		// (0040,A170) 
		private ReferencedDigitalSignatureSequence.Collection m_ReferencedDigitalSignatureSequence;		// (0400,0402) 
		private ReferencedSOPInstanceMACSequence.Collection m_ReferencedSOPInstanceMACSequence;		// (0400,0403) 

		/// <summary>
		/// (0008,1150) - ReferencedSOPClassUID
		/// </summary>
		public UI ReferencedSOPClassUID { get { return m_ReferencedSOPClassUID; } }
		/// <summary>Set (0008,1150) - ReferencedSOPClassUID</summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			// Empty followed by Count = 1 leaves exactly one slot, so all earlier values are
			// dropped and value becomes value 0.
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>Get (0008,1150) - ReferencedSOPClassUID;
		/// returning the first item in the collection.</summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			// defaultValue is returned only when no value is held; when there are several values,
			// only index 0 is returned.
			return m_ReferencedSOPClassUID.Count == 0 ? defaultValue : m_ReferencedSOPClassUID[0];
		}
		/// <summary> Get (0008,1150) - ReferencedSOPClassUID;
		/// returning the first item in the collection; error if not known.</summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				throw new ApplicationException("ReferencedSOPClassUID is empty");
			return m_ReferencedSOPClassUID[0];
		}
		/// <summary>
		/// (0008,1155) - ReferencedSOPInstanceUID
		/// </summary>
		public UI ReferencedSOPInstanceUID { get { return m_ReferencedSOPInstanceUID; } }
		/// <summary>Set (0008,1155) - ReferencedSOPInstanceUID</summary>
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			// Same single-value reset as the class UID setter: old values are discarded and value
			// is stored at index 0.
			m_ReferencedSOPInstanceUID.Empty();
			m_ReferencedSOPInstanceUID.Count = 1;
			m_ReferencedSOPInstanceUID[0] = value;
		}
		/// <summary>Get (0008,1155) - ReferencedSOPInstanceUID;
		/// returning the first item in the collection.</summary>
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			return m_ReferencedSOPInstanceUID.Count == 0 ? defaultValue : m_ReferencedSOPInstanceUID[0];
		}
		/// <summary> Get (0008,1155) - ReferencedSOPInstanceUID;
		/// returning the first item in the collection; error if not known.</summary>
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if (m_ReferencedSOPInstanceUID.Count == 0)
				throw new ApplicationException("ReferencedSOPInstanceUID is empty");
			return m_ReferencedSOPInstanceUID[0];
		}
		/// <summary>
		/// (0040,A170) - PurposeOfReferenceCodeSequence
		/// </summary>
		public PurposeOfReferenceCodeSequence.Collection PurposeOfReferenceCodeSequence { get { return m_PurposeOfReferenceCodeSequence; } }
		/// <summary>
		/// An item is appended only when the sequence is empty, so repeated calls return the same
		/// first item. For example, the first call on an empty sequence appends and returns item 0,
		/// and a second call returns that same item without adding one.
		/// </summary>
		public PurposeOfReferenceCodeSequence.Item GetAppend_PurposeOfReferenceCodeSequence()
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
				m_PurposeOfReferenceCodeSequence.Append();
			return m_PurposeOfReferenceCodeSequence[0];
		}
		/// <summary> Get (0040,A170) - PurposeOfReferenceCodeSequence;
		/// returning the first item in the collection; error if not known.</summary>
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence()
		{
			if (m_PurposeOfReferenceCodeSequence.Count == 0)
				throw new ApplicationException("PurposeOfReferenceCodeSequence is empty");
			return m_PurposeOfReferenceCodeSequence[0];
		}
		/// <summary>Get (0040,A170) - PurposeOfReferenceCodeSequence;
		/// returning the first item in the collection.</summary>
		public PurposeOfReferenceCodeSequence.Item GetFirst_PurposeOfReferenceCodeSequence(PurposeOfReferenceCodeSequence.Item defaultValue)
		{
			// The default is used only when the sequence holds no items; otherwise item 0 is
			// returned even if more follow.
			return m_PurposeOfReferenceCodeSequence.Count == 0 ? defaultValue : m_PurposeOfReferenceCodeSequence[0];
		}
		/// <summary>
		/// (0400,0402) - ReferencedDigitalSignatureSequence
		/// </summary>
		public ReferencedDigitalSignatureSequence.Collection ReferencedDigitalSignatureSequence { get { return m_ReferencedDigitalSignatureSequence; } }
		public ReferencedDigitalSignatureSequence.Item GetAppend_ReferencedDigitalSignatureSequence()
		{
			if (m_ReferencedDigitalSignatureSequence.Count == 0)
				m_ReferencedDigitalSignatureSequence.Append();
			return m_ReferencedDigitalSignatureSequence[0];
		}
		/// <summary> Get (0400,0402) - ReferencedDigitalSignatureSequence;
		/// returning the first item in the collection; error if not known.</summary>
		public ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence()
		{
			if (m_ReferencedDigitalSignatureSequence.Count == 0)
				throw new ApplicationException("ReferencedDigitalSignatureSequence is empty");
			return m_ReferencedDigitalSignatureSequence[0];
		}
		/// <summary>Get (0400,0402) - ReferencedDigitalSignatureSequence;
		/// returning the first item in the collection.</summary>
		public ReferencedDigitalSignatureSequence.Item GetFirst_ReferencedDigitalSignatureSequence(ReferencedDigitalSignatureSequence.Item defaultValue)
		{
			return m_ReferencedDigitalSignatureSequence.Count == 0 ? defaultValue : m_ReferencedDigitalSignatureSequence[0];
		}
		/// <summary>
		/// (0400,0403) - ReferencedSOPInstanceMACSequence
		/// </summary>
		public ReferencedSOPInstanceMACSequence.Collection ReferencedSOPInstanceMACSequence { get { return m_ReferencedSOPInstanceMACSequence; } }
		public ReferencedSOPInstanceMACSequence.Item GetAppend_ReferencedSOPInstanceMACSequence()
		{
			if (m_ReferencedSOPInstanceMACSequence.Count == 0)
				m_ReferencedSOPInstanceMACSequence.Append();
			return m_ReferencedSOPInstanceMACSequence[0];
		}
		/// <summary> Get (0400,0403) - ReferencedSOPInstanceMACSequence;
		/// returning the first item in the collection; error if not known.</summary>
		public ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence()
		{
			if (m_ReferencedSOPInstanceMACSequence.Count == 0)
				throw new ApplicationException("ReferencedSOPInstanceMACSequence is empty");
			return m_ReferencedSOPInstanceMACSequence[0];
		}
		/// <summary>Get (0400,0403) - ReferencedSOPInstanceMACSequence;
		/// returning the first item in the collection.</summary>
		public ReferencedSOPInstanceMACSequence.Item GetFirst_ReferencedSOPInstanceMACSequence(ReferencedSOPInstanceMACSequence.Item defaultValue)
		{
			return m_ReferencedSOPInstanceMACSequence.Count == 0 ? defaultValue : m_ReferencedSOPInstanceMACSequence[0];
		}

		#region Construction
		/// <summary>
		/// Every field is created here, so the getters and Write, Read and Validate can use them at
		/// once.
		/// </summary>
		public Item()
		{
			Create();
		}
		/// <summary>
		/// Both UIDs are marked Req, while the nested collections keep whatever Mandatory value
		/// their own constructors give.
		/// </summary>
		private void Create()
		{
			m_ReferencedSOPClassUID = new UI(new DicomTag(0x0008, 0x1150));				// (0008,1150) 
			m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
			m_ReferencedSOPInstanceUID = new UI(new DicomTag(0x0008, 0x1155));				// (0008,1155) 
			m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
			m_PurposeOfReferenceCodeSequence = new PurposeOfReferenceCodeSequence.Collection();
			m_ReferencedDigitalSignatureSequence = new ReferencedDigitalSignatureSequence.Collection();
			m_ReferencedSOPInstanceMACSequence = new ReferencedSOPInstanceMACSequence.Collection();
		}
		#endregion

		#region Writing
		/// <summary>
		/// AddItem supplies a fresh nested Sequence on each call, so each Item becomes its own
		/// entry in outputSq.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
		}

		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// UI elements are copied through Copy and cast back, and nested collections through their
		/// own Copy, so every field of the target is replaced by a new object.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ReferencedSOPClassUID = (UI) m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI) m_ReferencedSOPInstanceUID.Copy();
			to.m_PurposeOfReferenceCodeSequence = m_PurposeOfReferenceCodeSequence.Copy();
			to.m_ReferencedDigitalSignatureSequence = m_ReferencedDigitalSignatureSequence.Copy();
			to.m_ReferencedSOPInstanceMACSequence = m_ReferencedSOPInstanceMACSequence.Copy();
			return to;
		}

		/// <summary>
		/// The result is returned as object, but it is always an Item built by CopyTo.
		/// </summary>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Each field is checked in the same way. DontSend skips it entirely; otherwise it is
		/// written when it holds at least one value, or when the mode is ReqEmpty, which emits it
		/// even with no values. For example, a Req class UID with Count 0 is left out, but a
		/// ReqEmpty one with Count 0 is added empty. Replace keeps at most one element per tag in
		/// outputMsg.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_PurposeOfReferenceCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PurposeOfReferenceCodeSequence.Mandatory == Mandatories.ReqEmpty || m_PurposeOfReferenceCodeSequence.Count > 0)
				{
					m_PurposeOfReferenceCodeSequence.Write(outputMsg);
				}
			}
			if (m_ReferencedDigitalSignatureSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedDigitalSignatureSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedDigitalSignatureSequence.Count > 0)
				{
					m_ReferencedDigitalSignatureSequence.Write(outputMsg);
				}
			}
			if (m_ReferencedSOPInstanceMACSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceMACSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceMACSequence.Count > 0)
				{
					m_ReferencedSOPInstanceMACSequence.Write(outputMsg);
				}
			}
		}
		#endregion

		#region Reading
		private void ReadGroup0008(Group group)
		{
			// These are the type lists handed to SetDataElement for each UID element; only UI is
			// listed for either.
			System.Type[] m_ReferencedSOPClassUIDTypes1 = { typeof(UI) };		// (0008,1150) 
			System.Type[] m_ReferencedSOPInstanceUIDTypes1 = { typeof(UI) };		// (0008,1155) 
			foreach (DataElementBase item1 in group)
			{
				// Elements of group 0008 other than these two are ignored.
				switch (item1.Tag.Element)
				{
					case 0x1150:
						SetDataElement(ref m_ReferencedSOPClassUID, item1, m_ReferencedSOPClassUIDTypes1); 
						break;
					case 0x1155:
						SetDataElement(ref m_ReferencedSOPInstanceUID, item1, m_ReferencedSOPInstanceUIDTypes1); 
						break;
				}
			}
		}
		private void ReadGroup0040(Group group)
		{
			foreach (DataElementBase item1 in group)
			{
				switch (item1.Tag.Element)
				{
					case 0xA170 :					// PurposeOfReferenceCodeSequence
						// An element under this tag that is not an SQ is skipped, and the
						// collection stays as it was.
						if (item1 is SQ)
						{
							m_PurposeOfReferenceCodeSequence.Read((SQ) item1);
						}
						break;
				}
			}
		}
		private void ReadGroup0400(Group group)
		{
			foreach (DataElementBase item1 in group)
			{
				switch (item1.Tag.Element)
				{
					// Both tags in this group are handled the same way: only SQ elements are read
					// into their collection.
					case 0x0402 :					// ReferencedDigitalSignatureSequence
						if (item1 is SQ)
						{
							m_ReferencedDigitalSignatureSequence.Read((SQ) item1);
						}
						break;
					case 0x0403 :					// ReferencedSOPInstanceMACSequence
						if (item1 is SQ)
						{
							m_ReferencedSOPInstanceMACSequence.Read((SQ) item1);
						}
						break;
				}
			}
		}
		/// <summary>
		/// Groups other than 0008, 0040 and 0400 are ignored, so unknown attributes in the input
		/// are dropped rather than kept.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach (Group g in inputMsg)
			{
				switch (g.GroupNumber)
				{
					case 0x0008 : ReadGroup0008(g); break;
					case 0x0040 : ReadGroup0040(g); break;
					case 0x0400 : ReadGroup0400(g); break;
				}
			}
		}
		#endregion

		#region Validation
		/// <summary>
		/// Fields are checked in declaration order: value counts for the two UIDs first, then each
		/// nested collection's own items.
		/// </summary>
		public void Validate()
		{
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_PurposeOfReferenceCodeSequence.Validate();
			m_ReferencedDigitalSignatureSequence.Validate();
			m_ReferencedSOPInstanceMACSequence.Validate();
		}
		#endregion
	}
}
