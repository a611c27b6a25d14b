/*
 * Holds one item of a storage-commitment referenced-SOP sequence as five typed data elements: two
 * UIDs and an AE title in group 0008, and a short string and a UID in group 0088. The constructor
 * builds all five elements through Create, and every other member relies on that having happened.
 * Read walks the groups of an input sequence, hands groups 0008 and 0088 to per-group readers, and
 * these match element numbers and pass each element to SetDataElement with the one value type it
 * accepts. Write appends a fresh item to an SQ and DoWrite fills it, adding each element according
 * to its Mandatory setting. The Collection class calls Read, Write, Copy and Validate once per
 * item.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.StorageCommitmentResult.ReferencedSOPSequence
{
	/// <summary>
	/// Storage Commitment Result Module
	/// </summary>
	public class Item : ItemBase
	{
		/// <summary>
		/// (0008,1150) VR=UI VM=1 Referenced SOP Class UID
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPClassUID;
		
		/// <summary>
		/// (0008,1150) VR=UI VM=1 Referenced SOP Class UID
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPClassUID
		{
			get { return m_ReferencedSOPClassUID; }
		}

		/// <summary>
		/// Empty() runs before Count is set to 1 and index 0 is written, so the element ends
		/// holding only the given value, even if it had several values before.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;		
		}

		/// <summary>
		/// Falls back to defaultValue only when there are no values; otherwise it returns the first
		/// value and ignores any further ones.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			
			return m_ReferencedSOPClassUID[0];
		}

		/// <summary>
		/// Throwing variant for callers that need the value to be present; an empty element raises
		/// ApplicationException rather than returning a default.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID()
		{
			if (m_ReferencedSOPClassUID.Count == 0)
				throw new System.ApplicationException("ReferencedSOPClassUID is empty");
			
			return m_ReferencedSOPClassUID[0];
		}
		
		/// <summary>
		/// (0008,1155) VR=UI VM=1 Referenced SOP Instance UID
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_ReferencedSOPInstanceUID;
		
		/// <summary>
		/// (0008,1155) VR=UI VM=1 Referenced SOP Instance UID
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI ReferencedSOPInstanceUID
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
		
		/// <summary>
		/// (0008,0054) VR=AE VM=1 Retrieve AE Title
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.AE m_RetrieveAETitle;
		
		/// <summary>
		/// (0008,0054) VR=AE VM=1 Retrieve AE Title
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.AE RetrieveAETitle
		{
			get { return m_RetrieveAETitle; }
		}

		/// <summary>
		/// Follows the same single-value replace pattern as the UID setters, here for the AE-typed
		/// element.
		/// </summary>
		public void Set_RetrieveAETitle(string value)
		{
			m_RetrieveAETitle.Empty();
			m_RetrieveAETitle.Count = 1;
			m_RetrieveAETitle[0] = value;		
		}

		public string GetFirst_RetrieveAETitle(string defaultValue)
		{
			if (m_RetrieveAETitle.Count == 0)
				return defaultValue;
			
			return m_RetrieveAETitle[0];
		}

		public string GetFirst_RetrieveAETitle()
		{
			if (m_RetrieveAETitle.Count == 0)
				throw new System.ApplicationException("RetrieveAETitle is empty");
			
			return m_RetrieveAETitle[0];
		}
		
		/// <summary>
		/// (0088,0130) VR=SH VM=1 Storage Media File-set ID
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.SH m_StorageMediaFileSetID;
		
		/// <summary>
		/// (0088,0130) VR=SH VM=1 Storage Media File-set ID
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.SH StorageMediaFileSetID
		{
			get { return m_StorageMediaFileSetID; }
		}

		public void Set_StorageMediaFileSetID(string value)
		{
			m_StorageMediaFileSetID.Empty();
			m_StorageMediaFileSetID.Count = 1;
			m_StorageMediaFileSetID[0] = value;		
		}

		public string GetFirst_StorageMediaFileSetID(string defaultValue)
		{
			if (m_StorageMediaFileSetID.Count == 0)
				return defaultValue;
			
			return m_StorageMediaFileSetID[0];
		}

		public string GetFirst_StorageMediaFileSetID()
		{
			if (m_StorageMediaFileSetID.Count == 0)
				throw new System.ApplicationException("StorageMediaFileSetID is empty");
			
			return m_StorageMediaFileSetID[0];
		}
		
		/// <summary>
		/// (0088,0140) VR=UI VM=1 Storage Media File-set UID
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_StorageMediaFileSetUID;
		
		/// <summary>
		/// (0088,0140) VR=UI VM=1 Storage Media File-set UID
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.UI StorageMediaFileSetUID
		{
			get { return m_StorageMediaFileSetUID; }
		}

		public void Set_StorageMediaFileSetUID(string value)
		{
			m_StorageMediaFileSetUID.Empty();
			m_StorageMediaFileSetUID.Count = 1;
			m_StorageMediaFileSetUID[0] = value;		
		}

		public string GetFirst_StorageMediaFileSetUID(string defaultValue)
		{
			if (m_StorageMediaFileSetUID.Count == 0)
				return defaultValue;
			
			return m_StorageMediaFileSetUID[0];
		}

		public string GetFirst_StorageMediaFileSetUID()
		{
			if (m_StorageMediaFileSetUID.Count == 0)
				throw new System.ApplicationException("StorageMediaFileSetUID is empty");
			
			return m_StorageMediaFileSetUID[0];
		}
		
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public Item()
		{
			// Create must run here, because every accessor, DoWrite, Read and Validate dereference
			// the five element fields, which stay unassigned until then.
			Create();
		}
		
		#region Create
		
		/// <summary>
		/// Initialize member attributes.
		/// </summary>
		private void Create()
		{
		
			// Each element is built with its tag, and that tag corresponds to the group and
			// element numbers that ReadGroup0008 and ReadGroup0088 match.
			m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI(
				LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPClassUID);
			
			// All five elements start as Optional, so DoWrite leaves them out while they have no
			// values. Set Mandatory to ReqEmpty to force an empty element or to DontSend to
			// suppress it.
			m_ReferencedSOPClassUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			
		
			m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(
				LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPInstanceUID);
			
			m_ReferencedSOPInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			
		
			m_RetrieveAETitle = new LorbeRio.Common.Lib.DataElement.AE(
				LorbeRio.Common.Lib.DataElement.DicomTag.RetrieveAETitle);
			
			m_RetrieveAETitle.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			
		
			m_StorageMediaFileSetID = new LorbeRio.Common.Lib.DataElement.SH(
				LorbeRio.Common.Lib.DataElement.DicomTag.StorageMediaFileSetID);
			
			m_StorageMediaFileSetID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			
		
			m_StorageMediaFileSetUID = new LorbeRio.Common.Lib.DataElement.UI(
				LorbeRio.Common.Lib.DataElement.DicomTag.StorageMediaFileSetUID);
			
			m_StorageMediaFileSetUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			
		}
		#endregion // End of Create
		
		/// <summary>
		/// Write message to an output sequence object.
		/// </summary>
		/// <param name="outputSq">Sequence where this message is written to.</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each call appends one new item to the SQ. Collection.Write calls this once per item,
			// so output order follows collection order.
			LorbeRio.Common.Lib.DataElement.Sequence outputMsg = outputSq.AddItem();
			DoWrite(outputMsg);
			
		} // End of Write

		/// <summary>
		/// Dump message into string.
		/// </summary>
		/// <param name="margin">Left margin for the message.</param>
		public string Dump(string margin)
		{
			return "Unimplemented";
		}

		/// <summary>
		/// Copies this block of data to another object.
		/// </summary>
		/// <param name="to">Target object of the copy.</param>
		public Item CopyTo(Item to)
		{
			// The target's fields are replaced by fresh copies rather than filled in, so the
			// element objects the target held before are discarded. Each cast requires Copy() to
			// return the matching element type.
			to.m_ReferencedSOPClassUID	= (LorbeRio.Common.Lib.DataElement.UI) m_ReferencedSOPClassUID.Copy();	
			to.m_ReferencedSOPInstanceUID	= (LorbeRio.Common.Lib.DataElement.UI) m_ReferencedSOPInstanceUID.Copy();	
			to.m_RetrieveAETitle	= (LorbeRio.Common.Lib.DataElement.AE) m_RetrieveAETitle.Copy();	
			to.m_StorageMediaFileSetID	= (LorbeRio.Common.Lib.DataElement.SH) m_StorageMediaFileSetID.Copy();	
			to.m_StorageMediaFileSetUID	= (LorbeRio.Common.Lib.DataElement.UI) m_StorageMediaFileSetUID.Copy();	
			return to;
			
		} // End of CopyTo

		/// <summary>
		/// Copy this instance to a new instance.
		/// </summary>
		/// <returns>Copy of the instance.</returns>
		public object Copy()
		{
			// The new Item runs Create, and CopyTo then overwrites those elements. The result is
			// typed as object, and Collection.CopyTo adds it to its ArrayList as is.
			return CopyTo(new Item());
		}

		/// <summary>
		/// Perform the writing of the sequence message.
		/// </summary>
		/// <param name="outputMsg">Output Sequence.</param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			
			// The same rule holds for every element. DontSend means it is never written, and
			// ReqEmpty means it is always written, even with zero values. Any other setting writes
			// it only when Count > 0. For example, an Optional element with no values is skipped,
			// but with one UID it is added.
			if (m_ReferencedSOPClassUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPClassUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencedSOPClassUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPClassUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		
			if (m_ReferencedSOPInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_ReferencedSOPInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(m_ReferencedSOPInstanceUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		
			// An AE title that was never set or read stays at Count 0 and is omitted under its
			// default Optional setting.
			if (m_RetrieveAETitle.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_RetrieveAETitle.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_RetrieveAETitle.Count > 0)
				{
					outputMsg.Add(m_RetrieveAETitle, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		
			if (m_StorageMediaFileSetID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_StorageMediaFileSetID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_StorageMediaFileSetID.Count > 0)
				{
					outputMsg.Add(m_StorageMediaFileSetID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		
			// The elements are added in declaration order, which is independent of the order in
			// which Read met them.
			if (m_StorageMediaFileSetUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_StorageMediaFileSetUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_StorageMediaFileSetUID.Count > 0)
				{
					outputMsg.Add(m_StorageMediaFileSetUID, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
				}
			}
		
		} // End of DoWrite
		
		#region ReadGroup
		
		/// <summary>
		/// Read Group 0008 elements.
		/// </summary>
		/// <param name="group">Group to read elements from.</param>
		private void ReadGroup0008(LorbeRio.Common.Lib.DataElement.Group group)
		{
			// Each case assigns a one-type array, so an element arriving with any other value
			// representation is left to SetDataElement to handle.
			System.Type[] acceptedVRs;
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase elem in group)
			{				
				// Only the element number is compared, because Read has already selected the
				// group; here 0x0054 therefore means (0008,0054). Unmatched element numbers are
				// ignored.
				ushort element = elem.Tag.Element;
				switch (element)
				{
				case 0x1150:
					acceptedVRs = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
					SetDataElement(ref m_ReferencedSOPClassUID, elem, acceptedVRs);
					break;
				case 0x1155:
					acceptedVRs = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
					SetDataElement(ref m_ReferencedSOPInstanceUID, elem, acceptedVRs);
					break;
				// Retrieve AE Title belongs to group 0008, so it is matched here alongside the two
				// UIDs rather than with the group 0088 elements.
				case 0x0054:
					acceptedVRs = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.AE)};
					SetDataElement(ref m_RetrieveAETitle, elem, acceptedVRs);
					break;
				}
			}
		}

		#endregion // End of Group Reads
		#region ReadGroup
		
		/// <summary>
		/// Read Group 0088 elements.
		/// </summary>
		/// <param name="group">Group to read elements from.</param>
		private void ReadGroup0088(LorbeRio.Common.Lib.DataElement.Group group)
		{
			System.Type[] acceptedVRs;
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase elem in group)
			{				
				// Element numbers 0x0130 and 0x0140 are matched only within group 0088, so the
				// same numbers in another group never reach these fields.
				ushort element = elem.Tag.Element;
				switch (element)
				{
				case 0x0130:
					acceptedVRs = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.SH)};
					SetDataElement(ref m_StorageMediaFileSetID, elem, acceptedVRs);
					break;
				case 0x0140:
					acceptedVRs = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.UI)};
					SetDataElement(ref m_StorageMediaFileSetUID, elem, acceptedVRs);
					break;
				}
			}
		}

		#endregion // End of Group Reads
		
		/// <summary>
		/// Read the message into its strong typed properties.
		/// </summary>
		/// <param name="inputMsg">Input sequence.</param>
		public void Read (LorbeRio.Common.Lib.DataElement.Sequence inputMsg)
		{
			// Groups other than 0008 and 0088 are skipped. Read does not reset the item first, so
			// fields whose elements are absent from the input keep their current objects and
			// values.
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
				case 0x0008:
					ReadGroup0008 (group);
					break;
				case 0x0088:
					ReadGroup0088 (group);
					break;
				}
			}
		} // End of Read
		
		/// <summary>
		/// Validates Min/Max Counts.
		/// </summary>
		public void Validate()
		{
			// Validation is delegated to each element's ValidateCount in declaration order.
			// Collection.Validate calls this once per item, so a failure stops at the first
			// offending element of the first offending item.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_RetrieveAETitle.ValidateCount();
			m_StorageMediaFileSetID.ValidateCount();
			m_StorageMediaFileSetUID.ValidateCount();
		}
	}
}
