using System;
using LorbeRio.Common.Lib.DataElement;
namespace LorbeRio.Common.Lib.IOD.Module.StorageCommitmentResult.FailedSOPSequence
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

		public void Set_ReferencedSOPClassUID(string value)
		{
			// Any earlier values are dropped first, so the element holds exactly one value
			// afterwards.
			m_ReferencedSOPClassUID.Empty();
			m_ReferencedSOPClassUID.Count = 1;
			m_ReferencedSOPClassUID[0] = value;		
		}

		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			// An element read with zero values, or never set, yields the caller's default instead
			// of throwing.
			if (m_ReferencedSOPClassUID.Count == 0)
				return defaultValue;
			
			return m_ReferencedSOPClassUID[0];
		}

		/// <summary>
		/// This overload throws when no value is present, for callers that treat absence as an
		/// error.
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
		/// (0008,1197) VR=US VM=1 Failure Reason
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.US m_FailureReason;
		
		/// <summary>
		/// (0008,1197) VR=US VM=1 Failure Reason
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.US FailureReason
		{
			get { return m_FailureReason; }
		}

		public void Set_FailureReason(ushort value)
		{
			// The reason code is stored as a 16-bit unsigned value, in line with the US type. Any
			// earlier values are cleared first.
			m_FailureReason.Empty();
			m_FailureReason.Count = 1;
			m_FailureReason[0] = value;		
		}

		public ushort GetFirst_FailureReason(ushort defaultValue)
		{
			if (m_FailureReason.Count == 0)
				return defaultValue;
			
			return m_FailureReason[0];
		}

		/// <summary>
		/// This overload throws when no value is present, whereas the overload with a default never
		/// throws.
		/// </summary>
		public ushort GetFirst_FailureReason()
		{
			if (m_FailureReason.Count == 0)
				throw new System.ApplicationException("FailureReason is empty");
			
			return m_FailureReason[0];
		}
		
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public Item()
		{
			// Every field is built here, so the accessors and DoWrite never meet a null element on
			// a fresh item.
			Create();
		}
		
		#region Create
		
		/// <summary>
		/// Initialize member attributes.
		/// </summary>
		private void Create()
		{
		
			m_ReferencedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI(
				LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPClassUID);
			
			m_ReferencedSOPClassUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			
		
			m_ReferencedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(
				LorbeRio.Common.Lib.DataElement.DicomTag.ReferencedSOPInstanceUID);
			
			m_ReferencedSOPInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			
		
			m_FailureReason = new LorbeRio.Common.Lib.DataElement.US(
				LorbeRio.Common.Lib.DataElement.DicomTag.FailureReason);
			
			// With Optional, the reason code is written only once it has been set.
			m_FailureReason.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			
		}
		#endregion // End of Create
		
		/// <summary>
		/// Write message to an output sequence object.
		/// </summary>
		/// <param name="outputSq">Sequence where this message is written to.</param>
		public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq)
		{
			// Each call adds a new item to the sequence, so writing the same object twice yields
			// two items.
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
			// Every element is replaced by a copy, so later changes to either object leave the
			// other unchanged.
			to.m_ReferencedSOPClassUID	= (LorbeRio.Common.Lib.DataElement.UI) m_ReferencedSOPClassUID.Copy();	
			to.m_ReferencedSOPInstanceUID	= (LorbeRio.Common.Lib.DataElement.UI) m_ReferencedSOPInstanceUID.Copy();	
			to.m_FailureReason	= (LorbeRio.Common.Lib.DataElement.US) m_FailureReason.Copy();	
			return to;
			
		} // End of CopyTo

		/// <summary>
		/// Copy this instance to a new instance.
		/// </summary>
		/// <returns>Copy of the instance.</returns>
		public object Copy()
		{
			return CopyTo(new Item());
		}

		/// <summary>
		/// Perform the writing of the sequence message.
		/// </summary>
		/// <param name="outputMsg">Output Sequence.</param>
		public void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			
			// DontSend always suppresses the element. ReqEmpty writes it even when empty. Any
			// other setting writes it only when it holds a value.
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
		
			if (m_FailureReason.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend)
			{
				if (m_FailureReason.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_FailureReason.Count > 0)
				{
					outputMsg.Add(m_FailureReason, LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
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
			System.Type[] acceptedVRs;
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase elem in group)
			{				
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
				case 0x1197:
					acceptedVRs = new System.Type[] {typeof(LorbeRio.Common.Lib.DataElement.US)};
					// Only a US-typed element is accepted for the reason code; SetDataElement
					// receives the allowed types and replaces the field by reference.
					SetDataElement(ref m_FailureReason, elem, acceptedVRs);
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
			// All three fields belong to group 0008, so only that group is read and every other
			// group is ignored.
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
				{
				case 0x0008:
					ReadGroup0008 (group);
					break;
				}
			}
		} // End of Read
		
		/// <summary>
		/// Validates Min/Max Counts.
		/// </summary>
		public void Validate()
		{
			// Each element checks its own value count. Nothing here rejects an item whose elements
			// are all empty.
			m_ReferencedSOPClassUID.ValidateCount();
			m_ReferencedSOPInstanceUID.ValidateCount();
			m_FailureReason.ValidateCount();
		}
	}
}
