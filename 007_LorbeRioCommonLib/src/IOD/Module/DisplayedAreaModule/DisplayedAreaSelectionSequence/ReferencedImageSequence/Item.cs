/*
 * Represents one ReferencedImageSequence item with four elements: the referenced SOP class and
 * instance UIDs (0008,1150 and 0008,1155, required), the referenced frame number (0008,1160) and
 * the referenced segment number (0062,000b), both optional. Each element has a Set_ method that
 * leaves exactly one value, and two GetFirst_ readers, one returning a default and one throwing
 * when empty. Read dispatches groups 0008 and 0062 to per-group handlers, DoWrite emits each
 * element by its Mandatory flag, and Validate checks value counts.
 */
using System;

using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.IOD.Module.DisplayedAreaModule.DisplayedAreaSelectionSequence.ReferencedImageSequence
{
	public class Item : ItemBase
	{
		private UI m_ReferencedSOPClassUID;
		public UI ReferencedSOPClassUID{get{ return this.m_ReferencedSOPClassUID;}}
		/// <summary>
		/// Clears existing values and stores value as the only one, so Count is 1 afterwards.
		/// </summary>
		public void Set_ReferencedSOPClassUID(string value)
		{
			this.m_ReferencedSOPClassUID.Empty();
			this.m_ReferencedSOPClassUID.Count = 1;
			this.m_ReferencedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when no value is present instead of throwing as the overload below
		/// does.
		/// </summary>
		public string GetFirst_ReferencedSOPClassUID(string defaultValue)
		{
			if(this.m_ReferencedSOPClassUID.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ReferencedSOPClassUID[0];
		}
		public string GetFirst_ReferencedSOPClassUID()
		{
			if(this.m_ReferencedSOPClassUID.Count == 0)
			{
				throw new System.ApplicationException("ReferencedSOPClassUID is empty");
			}
			return this.m_ReferencedSOPClassUID[0];
		}

		private UI m_ReferencedSOPInstanceUID;
		public UI ReferencedSOPInstanceUID{get{ return this.m_ReferencedSOPInstanceUID;}}
		public void Set_ReferencedSOPInstanceUID(string value)
		{
			this.m_ReferencedSOPInstanceUID.Empty();
			this.m_ReferencedSOPInstanceUID.Count = 1;
			this.m_ReferencedSOPInstanceUID[0] = value;
		}
		public string GetFirst_ReferencedSOPInstanceUID(string defaultValue)
		{
			if(this.m_ReferencedSOPInstanceUID.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ReferencedSOPInstanceUID[0];
		}
		public string GetFirst_ReferencedSOPInstanceUID()
		{
			if(this.m_ReferencedSOPInstanceUID.Count == 0)
			{
				throw new System.ApplicationException("ReferencedSOPInstanceUID is empty");
			}
			return this.m_ReferencedSOPInstanceUID[0];
		}

		private IS m_ReferencedFrameNumber;
		public IS ReferencedFrameNumber{get{ return this.m_ReferencedFrameNumber;}}
		/// <summary>
		/// Takes the frame number as a string, since an IS element holds integers in text form.
		/// </summary>
		public void Set_ReferencedFrameNumber(string value)
		{
			this.m_ReferencedFrameNumber.Empty();
			this.m_ReferencedFrameNumber.Count = 1;
			this.m_ReferencedFrameNumber[0] = value;
		}
		public string GetFirst_ReferencedFrameNumber(string defaultValue)
		{
			if(this.m_ReferencedFrameNumber.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ReferencedFrameNumber[0];
		}
		public string GetFirst_ReferencedFrameNumber()
		{
			if(this.m_ReferencedFrameNumber.Count == 0)
			{
				throw new System.ApplicationException("ReferencedFrameNumber is empty");
			}
			return this.m_ReferencedFrameNumber[0];
		}

		private US m_ReferencedSegmentNumber;
		public US ReferencedSegmentNumber{get{ return this.m_ReferencedSegmentNumber;}}
		/// <summary>
		/// Unlike the other setters this takes a ushort, matching the US element.
		/// </summary>
		public void Set_ReferencedSegmentNumber(ushort value)
		{
			this.m_ReferencedSegmentNumber.Empty();
			this.m_ReferencedSegmentNumber.Count = 1;
			this.m_ReferencedSegmentNumber[0] = value;
		}
		public ushort GetFirst_ReferencedSegmentNumber(ushort defaultValue)
		{
			if(this.m_ReferencedSegmentNumber.Count == 0)
			{
				return defaultValue;
			}
			return this.m_ReferencedSegmentNumber[0];
		}
		public ushort GetFirst_ReferencedSegmentNumber()
		{
			if(this.m_ReferencedSegmentNumber.Count == 0)
			{
				throw new System.ApplicationException("ReferencedSegmentNumber is empty");
			}
			return this.m_ReferencedSegmentNumber[0];
		}

		public Item()
		{
			this.Create();
		}
		/// <summary>
		/// Sets each element's tag and Mandatory flag; Req alone does not force output, as DoWrite
		/// only sends an element that has values or is marked ReqEmpty.
		/// </summary>
		private void Create()
		{
			this.m_ReferencedSOPClassUID = new UI(new DicomTag(0x0008,0x1150));
			this.m_ReferencedSOPClassUID.Mandatory = Mandatories.Req;
			this.m_ReferencedSOPInstanceUID = new UI(new DicomTag(0x0008,0x1155));
			this.m_ReferencedSOPInstanceUID.Mandatory = Mandatories.Req;
			this.m_ReferencedFrameNumber = new IS(new DicomTag(0x0008,0x1160));
			this.m_ReferencedFrameNumber.Mandatory = Mandatories.Optional;
			this.m_ReferencedSegmentNumber = new US(new DicomTag(0x0062,0x000b));
			this.m_ReferencedSegmentNumber.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Each call adds a new item to outputSq and fills it, so writing the same Item twice gives
		/// two SQ items.
		/// </summary>
		public void Write(SQ outputSq)
		{
			Sequence outputItem = outputSq.AddItem();
			DoWrite(outputItem);
		}
		public string Dump(string margin)
		{
			return "Unimplemented";
		}
		/// <summary>
		/// Replaces all four elements on the target with copies cast back to their element types.
		/// </summary>
		public Item CopyTo(Item to)
		{
			to.m_ReferencedSOPClassUID = (UI) this.m_ReferencedSOPClassUID.Copy();
			to.m_ReferencedSOPInstanceUID = (UI) this.m_ReferencedSOPInstanceUID.Copy();
			to.m_ReferencedFrameNumber = (IS) this.m_ReferencedFrameNumber.Copy();
			to.m_ReferencedSegmentNumber = (US) this.m_ReferencedSegmentNumber.Copy();

			return to;
		}
		public object Copy()
		{
			return(this.CopyTo(new Item()));
		}
		/// <summary>
		/// The same rule holds for every element: skipped when DontSend, written when ReqEmpty or
		/// when it holds at least one value. Example: a Req SOP class UID with no values is left
		/// out, while a ReqEmpty one is written empty. Elements are added with DupFlag.Replace.
		/// </summary>
		public void DoWrite(Sequence outputMsg)
		{

			if(this.m_ReferencedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ReferencedSOPClassUID.Mandatory == Mandatories.ReqEmpty || this.m_ReferencedSOPClassUID.Count > 0)
				{
					outputMsg.Add(this.m_ReferencedSOPClassUID,Sequence.DupFlag.Replace);
				}
			}
			if(this.m_ReferencedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ReferencedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || this.m_ReferencedSOPInstanceUID.Count > 0)
				{
					outputMsg.Add(this.m_ReferencedSOPInstanceUID,Sequence.DupFlag.Replace);
				}
			}
			if(this.m_ReferencedFrameNumber.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ReferencedFrameNumber.Mandatory == Mandatories.ReqEmpty || this.m_ReferencedFrameNumber.Count > 0)
				{
					outputMsg.Add(this.m_ReferencedFrameNumber,Sequence.DupFlag.Replace);
				}
			}
			if(this.m_ReferencedSegmentNumber.Mandatory != Mandatories.DontSend)
			{
				if(this.m_ReferencedSegmentNumber.Mandatory == Mandatories.ReqEmpty || this.m_ReferencedSegmentNumber.Count > 0)
				{
					outputMsg.Add(this.m_ReferencedSegmentNumber,Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Each known element is passed to SetDataElement by ref with the element types accepted
		/// for it; other elements of group 0008 are ignored.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			Type[] A_0_ST_1_IS;
			foreach(DataElementBase dataElement in group)
			{
				ushort element = dataElement.Tag.Element;
				switch(element)
				{
				case 0x1150:
				{
					A_0_ST_1_IS = new Type[]{typeof(UI)};
					SetDataElement(ref this.m_ReferencedSOPClassUID,dataElement, A_0_ST_1_IS);
					break;
				}
				case 0x1155:
				{
					A_0_ST_1_IS = new Type[]{typeof(UI)};
					SetDataElement(ref this.m_ReferencedSOPInstanceUID,dataElement, A_0_ST_1_IS);
					break;
				}
				case 0x1160:
				{
					A_0_ST_1_IS = new Type[]{typeof(IS)};
					SetDataElement(ref this.m_ReferencedFrameNumber,dataElement, A_0_ST_1_IS);
					break;
				}
				default:
				{
					break;
				}
				}
			}
		}
		/// <summary>
		/// Only element 000b is taken from group 0062, as US.
		/// </summary>
		private void ReadGroup0062(Group group)
		{
			Type[] A_0_US;
			foreach(DataElementBase dataElement in group)
			{
				ushort element = dataElement.Tag.Element;
				switch(element)
				{
				case 0x000b:
				{
					A_0_US = new Type[]{typeof(US)};
					SetDataElement(ref this.m_ReferencedSegmentNumber,dataElement, A_0_US);
					break;
				}
				default:
				{
					break;
				}
				}
			}
		}
		/// <summary>
		/// Groups other than 0008 and 0062 are ignored, and elements not found in the message keep
		/// what they held before the read.
		/// </summary>
		public void Read(Sequence inputMsg)
		{
			foreach(Group group in inputMsg)
			{
				int groupNumber = group.GroupNumber;
				switch(groupNumber)
				{
				case 0x0008:
				{
					this.ReadGroup0008(group);
					break;
				}
				case 0x0062:
				{
					this.ReadGroup0062(group);
					break;
				}
				default:
				{
					break;
				}
				}
			}
		}
		/// <summary>
		/// Checks each element only through ValidateCount; value contents are not checked here.
		/// </summary>
		public void Validate()
		{
			this.m_ReferencedSOPClassUID.ValidateCount();
			this.m_ReferencedSOPInstanceUID.ValidateCount();
			this.m_ReferencedFrameNumber.ValidateCount();
			this.m_ReferencedSegmentNumber.ValidateCount();
		}
	}
}
