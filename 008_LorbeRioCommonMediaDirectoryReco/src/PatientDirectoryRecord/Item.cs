/*
 * Represents one item of the referenced patient sequence in a patient directory record, holding
 * the referenced SOP class UID and SOP instance UID, both marked Req. Write appends a new item to
 * a given SQ and fills it through DoWrite. Read scans only group 0x0008 for tags (0008,1150) and
 * (0008,1155). Validate checks the value count of both UIDs, and CopyTo gives another Item copies
 * of them.
 */
using System;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord
{
	namespace ReferencedPatientSequence
	{
		public class Item : ItemBase
		{
			#region Attributes

			private UI	m_ReferencedSOPClassUID;
			public UI	ReferencedSOPClassUID
			{
				get { return m_ReferencedSOPClassUID; }
			}
			/// <summary>
			/// Discards earlier values and stores exactly one UID, using the same Empty, Count,
			/// index steps as the other setter.
			/// </summary>
			public void	Set_ReferencedSOPClassUID (string value)
			{
				m_ReferencedSOPClassUID.Empty();	// UI
				m_ReferencedSOPClassUID.Count = 1;
				m_ReferencedSOPClassUID[0] = value;
			}
			/// <summary>
			/// Returns defaultValue when no UID is held, else the first value only; the overload
			/// without an argument throws ApplicationException instead.
			/// </summary>
			public string	GetFirst_ReferencedSOPClassUID (string defaultValue)
			{
				if (m_ReferencedSOPClassUID.Count == 0)	// UI
					return defaultValue;
				return m_ReferencedSOPClassUID[0];
			}
			public string	GetFirst_ReferencedSOPClassUID ()
			{
				if (m_ReferencedSOPClassUID.Count == 0)	// UI
					throw new ApplicationException("ReferencedSOPClassUID is empty");
				return m_ReferencedSOPClassUID[0];
			}

			private UI	m_ReferencedSOPInstanceUID;
			public UI	ReferencedSOPInstanceUID
			{
				get { return m_ReferencedSOPInstanceUID; }
			}
			public void	Set_ReferencedSOPInstanceUID (string value)
			{
				m_ReferencedSOPInstanceUID.Empty();	// UI
				m_ReferencedSOPInstanceUID.Count = 1;
				m_ReferencedSOPInstanceUID[0] = value;
			}
			public string	GetFirst_ReferencedSOPInstanceUID (string defaultValue)
			{
				if (m_ReferencedSOPInstanceUID.Count == 0)	// UI
					return defaultValue;
				return m_ReferencedSOPInstanceUID[0];
			}
			public string	GetFirst_ReferencedSOPInstanceUID ()
			{
				if (m_ReferencedSOPInstanceUID.Count == 0)	// UI
					throw new ApplicationException("ReferencedSOPInstanceUID is empty");
				return m_ReferencedSOPInstanceUID[0];
			}
			#endregion Attributes

			#region Constructors

			/// <summary>
			/// Create builds both UID elements; the accessors, Read and DoWrite depend on them
			/// existing.
			/// </summary>
			public		Item ()
			{
				Create();
			}
			#endregion Constructors

			#region Public Methods

			#region Create
			private void	Create ()
			{
				m_ReferencedSOPClassUID	= new UI(DicomTag.ReferencedSOPClassUID);
				// Req is neither ReqEmpty nor DontSend, so DoWrite writes this UID only when it
				// holds at least one value.
				m_ReferencedSOPClassUID.Mandatory	= Mandatories.Req;
				m_ReferencedSOPInstanceUID	= new UI(DicomTag.ReferencedSOPInstanceUID);
				m_ReferencedSOPInstanceUID.Mandatory	= Mandatories.Req;
			}
			#endregion Create

			#region Read/Write
			/// <summary>
			/// AddItem adds an item to outputSq and returns it, and the UIDs are written into that
			/// item, so each call adds one more item to the sequence.
			/// </summary>
			public	void	Write (SQ outputSq)
			{
				Sequence	item = outputSq.AddItem();
				this.DoWrite(item);
			}
			#endregion Read/Write

			#region Dump
			public string	Dump (string margin)
			{
				return "Unimplemented";
			}
			#endregion Dump

			#region Copy
			/// <summary>
			/// Replaces only the two UID elements in the target with their Copy results; there is
			/// no base CopyTo call here.
			/// </summary>
			public Item		CopyTo (Item to)
			{
				to.m_ReferencedSOPClassUID = (UI)m_ReferencedSOPClassUID.Copy();	// UI
				to.m_ReferencedSOPInstanceUID = (UI)m_ReferencedSOPInstanceUID.Copy();	// UI
				return to;
			}

			public object	Copy ()
			{
				return CopyTo(new Item());
			}
			#endregion Copy
			#endregion Public Methods

			#region Private Methods

			#region DoWrite
			/// <summary>
			/// An element set to DontSend is skipped; otherwise it is added when it is ReqEmpty or
			/// non-empty, so an empty Req UID is left out.
			/// </summary>
			public void	DoWrite (Sequence outputMsg)
			{
			if (m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{														// UI
				if (m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
				outputMsg.Add(m_ReferencedSOPClassUID, Sequence.DupFlag.Error);
			}		if (m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{														// UI
				if (m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
				outputMsg.Add(m_ReferencedSOPInstanceUID, Sequence.DupFlag.Error);
			}		}
			#endregion DoWrite

			#region Read
			private void	ReadGroup0008 (Group group)
			{
				foreach (DataElementBase deb in group)
				{
					switch (deb.Tag.Element)
					{
						case 0x1150:	// 8,1150 - ReferencedSOPClassUID
							Type[]	types0008_1150 = { typeof(UI) };	// m_ReferencedSOPClassUID
							SetDataElement(ref m_ReferencedSOPClassUID, deb, types0008_1150);
							break;
						case 0x1155:	// 8,1155 - ReferencedSOPInstanceUID
							Type[]	types0008_1155 = { typeof(UI) };	// m_ReferencedSOPInstanceUID
							SetDataElement(ref m_ReferencedSOPInstanceUID, deb, types0008_1155);
							break;
						default:
							break;
					}
				}
			}

			/// <summary>
			/// Groups other than 0x0008 are ignored, as are elements of that group other than
			/// 0x1150 and 0x1155.
			/// </summary>
			public void	Read (Sequence inputMsg)
			{
				foreach (Group group in inputMsg)
				{
					switch (group.GroupNumber)
					{
						case 0x0008:
							ReadGroup0008(group);
							break;
						default:
							break;
					}
				}
			}
			#endregion Read

			#region Validate
			/// <summary>
			/// Checks only the value counts of the two UIDs; nothing else is validated for the
			/// item.
			/// </summary>
			public	void	Validate ()
			{
				m_ReferencedSOPClassUID.ValidateCount();	// UI
				m_ReferencedSOPInstanceUID.ValidateCount();	// UI
			}
			#endregion Validate
			#endregion Private Methods
		} // Item
	} // ReferencedPatientSequence
} // LorbeRio.Common.Media.DirectoryRecords.PatientDirectoryRecord
