/*
 * Holds the group 0000 command fields of a DIMSE message as typed data elements. The constructor
 * creates each one, and they are then filled either through the Set_ methods or by Read from a
 * received Sequence. Read lets the base class handle the message first, then routes each element
 * of group 0000 by its element number into the matching field. DoWrite does the reverse: it adds
 * each field to an output Sequence unless the field is marked DontSend, or is empty and not marked
 * ReqEmpty. Copy and CopyTo duplicate the fields through each element's own Copy, and Dump renders
 * them as indented text.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DIMSE
{
	
	/// <summary>
	/// Each field is a multi-valued element whose Count and indexer hold its values; the
	/// single-value setters and GetFirst_ readers below only ever touch index 0.
	/// </summary>
	public class NDeleteRsp : DIMSEBase
	{
		#region DCM Data Elements

		/// <summary>
		/// Create assigns each field once with a fixed tag and Mandatory setting. Read passes
		/// fields to SetDataElement by ref and CopyTo assigns new objects, so an object taken
		/// earlier from a property may no longer be the one the message writes.
		/// </summary>
		private UI m_AffectedSOPClassUID;
		private UI m_AffectedSOPInstanceUID;
		private US m_MessageIDBeingRespondedTo;
		private US m_Status;
		private AT m_OffendingElement;
		private LO m_ErrorComment;
		private AT m_AttributeIdentifierList;
		#endregion

		#region DCM Data Element Definitions

		#region Get functions
		/// <summary>
		/// The property hands out the live element, so changing its values or Mandatory through it
		/// affects the next DoWrite, Validate and Dump.
		/// </summary>
		public UI AffectedSOPClassUID
		{
			get{return m_AffectedSOPClassUID;}
		}
		
		/// <summary>
		/// Empty followed by Count = 1 leaves exactly one value, so earlier values are dropped; a
		/// field holding two values ends with Count 1 and only the new value at index 0.
		/// </summary>
		public void Set_AffectedSOPClassUID(string value)
		{
			m_AffectedSOPClassUID.Empty();
			m_AffectedSOPClassUID.Count = 1;
			m_AffectedSOPClassUID[0] = value;
		}
		
		/// <summary>
		/// The default comes back only when Count is 0; a value at index 0 is returned even if that
		/// value is itself an empty string.
		/// </summary>
		public string GetFirst_AffectedSOPClassUID(string defaultValue)
		{
			if(m_AffectedSOPClassUID.Count == 0)
				return defaultValue;
			
			return m_AffectedSOPClassUID[0];
		}
		
		/// <summary>
		/// Unlike the overload above, a missing value raises ApplicationException; every field
		/// below pairs its readers the same way.
		/// </summary>
		public string GetFirst_AffectedSOPClassUID()
		{
			if(m_AffectedSOPClassUID.Count == 0)
				throw new ApplicationException("AffectedSOPClassUID is empty");
			
			return m_AffectedSOPClassUID[0];
		}
		
		public UI AffectedSOPInstanceUID
		{
			get{return m_AffectedSOPInstanceUID;}
		}
		
		public void Set_AffectedSOPInstanceUID(string value)
		{
			m_AffectedSOPInstanceUID.Empty();
			m_AffectedSOPInstanceUID.Count = 1;
			m_AffectedSOPInstanceUID[0] = value;
		}
		
		public string GetFirst_AffectedSOPInstanceUID(string defaultValue)
		{
			if(m_AffectedSOPInstanceUID.Count == 0)
				return defaultValue;
			
			return m_AffectedSOPInstanceUID[0];
		}
		
		public string GetFirst_AffectedSOPInstanceUID()
		{
			if(m_AffectedSOPInstanceUID.Count == 0)
				throw new ApplicationException("AffectedSOPInstanceUID is empty");
			
			return m_AffectedSOPInstanceUID[0];
		}
		
		public US MessageIDBeingRespondedTo
		{
			get{return m_MessageIDBeingRespondedTo;}
		}
		
		public void Set_MessageIDBeingRespondedTo(ushort value)
		{
			m_MessageIDBeingRespondedTo.Empty();
			m_MessageIDBeingRespondedTo.Count = 1;
			m_MessageIDBeingRespondedTo[0] = value;
		}
		
		public ushort GetFirst_MessageIDBeingRespondedTo(ushort defaultValue)
		{
			if(m_MessageIDBeingRespondedTo.Count == 0)
				return defaultValue;
			
			return m_MessageIDBeingRespondedTo[0];
		}
		
		public ushort GetFirst_MessageIDBeingRespondedTo()
		{
			if(m_MessageIDBeingRespondedTo.Count == 0)
				throw new ApplicationException("MessageIDBeingRespondedTo is empty");
			
			return m_MessageIDBeingRespondedTo[0];
		}
		
		public US Status
		{
			get{return m_Status;}
		}
		
		public void Set_Status(ushort value)
		{
			m_Status.Empty();
			m_Status.Count = 1;
			m_Status[0] = value;
		}
		
		public ushort GetFirst_Status(ushort defaultValue)
		{
			if(m_Status.Count == 0)
				return defaultValue;
			
			return m_Status[0];
		}
		
		public ushort GetFirst_Status()
		{
			if(m_Status.Count == 0)
				throw new ApplicationException("Status is empty");
			
			return m_Status[0];
		}
		
		public AT OffendingElement
		{
			get{return m_OffendingElement;}
		}
		
		/// <summary>
		/// The element can carry several tags, but this setter keeps only one; to store more, set
		/// Count and the indexer on the object the OffendingElement property returns.
		/// </summary>
		public void Set_OffendingElement(AT.AttributeTag value)
		{
			m_OffendingElement.Empty();
			m_OffendingElement.Count = 1;
			m_OffendingElement[0] = value;
		}
		
		public AT.AttributeTag GetFirst_OffendingElement(AT.AttributeTag defaultValue)
		{
			if(m_OffendingElement.Count == 0)
				return defaultValue;
			
			return m_OffendingElement[0];
		}
		
		public AT.AttributeTag GetFirst_OffendingElement()
		{
			if(m_OffendingElement.Count == 0)
				throw new ApplicationException("OffendingElement is empty");
			
			return m_OffendingElement[0];
		}
		
		public LO ErrorComment
		{
			get{return m_ErrorComment;}
		}
		
		public void Set_ErrorComment(string value)
		{
			m_ErrorComment.Empty();
			m_ErrorComment.Count = 1;
			m_ErrorComment[0] = value;
		}
		
		public string GetFirst_ErrorComment(string defaultValue)
		{
			if(m_ErrorComment.Count == 0)
				return defaultValue;
			
			return m_ErrorComment[0];
		}
		
		public string GetFirst_ErrorComment()
		{
			if(m_ErrorComment.Count == 0)
				throw new ApplicationException("ErrorComment is empty");
			
			return m_ErrorComment[0];
		}
		
		public AT AttributeIdentifierList
		{
			get{return m_AttributeIdentifierList;}
		}
		
		public void Set_AttributeIdentifierList(AT.AttributeTag value)
		{
			m_AttributeIdentifierList.Empty();
			m_AttributeIdentifierList.Count = 1;
			m_AttributeIdentifierList[0] = value;
		}
		
		public AT.AttributeTag GetFirst_AttributeIdentifierList(AT.AttributeTag defaultValue)
		{
			if(m_AttributeIdentifierList.Count == 0)
				return defaultValue;
			
			return m_AttributeIdentifierList[0];
		}
		
		public AT.AttributeTag GetFirst_AttributeIdentifierList()
		{
			if(m_AttributeIdentifierList.Count == 0)
				throw new ApplicationException("AttributeIdentifierList is empty");
			
			return m_AttributeIdentifierList[0];
		}
		#endregion
		#endregion
		#region Constructors
		/// <summary>
		/// The base class receives the command field value 0x8150 and false, and Create must run
		/// before any accessor or Read touches the fields.
		/// </summary>
		public NDeleteRsp() : base(0x8150, false)
		{
			Create();
		}
		
		/// <summary>
		/// Create all the data elements for the NDeleteRsp
		/// </summary>
		private void Create()
		{
			// create:  (0000,0002) UI SCU AffectedSOPClassUID 1
			m_AffectedSOPClassUID = new UI(DicomTag.AffectedSOPClassUID);
			// In DoWrite, Req and the Optional setting used below act alike: the field is written
			// only once it holds a value. Only ReqEmpty forces an empty element out.
			m_AffectedSOPClassUID.Mandatory = Mandatories.Req;
			
			// create:  (0000,1000) UI SCU AffectedSOPInstanceUID 1
			m_AffectedSOPInstanceUID = new UI(DicomTag.AffectedSOPInstanceUID);
			m_AffectedSOPInstanceUID.Mandatory = Mandatories.Req;
			
			// create:  (0000,0120) US SCU MessageIDBeingRespondedTo 1
			m_MessageIDBeingRespondedTo = new US(DicomTag.MessageIDBeingRespondedTo);
			m_MessageIDBeingRespondedTo.Mandatory = Mandatories.Req;
			
			// create:  (0000,0900) US SCP Status 1
			m_Status = new US(DicomTag.Status);
			m_Status.Mandatory = Mandatories.Req;
			
			// create:  (0000,0901) AT SCP OffendingElement 1-n
			m_OffendingElement = new AT(DicomTag.OffendingElement);
			m_OffendingElement.Mandatory = Mandatories.Optional;
			
			// create:  (0000,0902) LO SCU ErrorComment 1
			m_ErrorComment = new LO(DicomTag.ErrorComment);
			m_ErrorComment.Mandatory = Mandatories.Optional;
			
			// create:  (0000,1005) AT SCP AttributeIdentifierList 0-n
			m_AttributeIdentifierList = new AT(DicomTag.AttributeIdentifierList);
			m_AttributeIdentifierList.Mandatory = Mandatories.Optional;
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Calls ValidateCount on each field in declaration order. The checks themselves live in
		/// the element classes, so an exception from one field stops the fields after it from being
		/// checked.
		/// </summary>
		public void Validate()
		{
			m_AffectedSOPClassUID.ValidateCount();
			m_AffectedSOPInstanceUID.ValidateCount();
			m_MessageIDBeingRespondedTo.ValidateCount();
			m_Status.ValidateCount();
			m_OffendingElement.ValidateCount();
			m_ErrorComment.ValidateCount();
			m_AttributeIdentifierList.ValidateCount();
		}
		/// <summary>
		/// Read a message group from the input buffer as defined by group 0000
		/// </summary>
		private void ReadGroup0000(Group group)
		{
			// Only the element half of the tag is compared because Read hands over only group
			// 0000; elements matching no case are skipped without error.
			foreach(DataElementBase dataElementBase in group)
			{
				uint tag2 = dataElementBase.Tag.Element;
				switch(tag2)
				{
						
						// case 1- read (0000,0002), a SCU (0) UI 1
					case (uint)DicomTag.AffectedSOPClassUID:
						// Each case gives SetDataElement the field by ref plus a one-entry array
						// of the element type that field accepts.
						Type[] type1 = new Type[] {typeof(UI)};
						SetDataElement(ref m_AffectedSOPClassUID, dataElementBase, type1);
						break;
						
						// case 3- read (0000,1000), a SCU (0) UI 1
					case (uint)DicomTag.AffectedSOPInstanceUID:
						Type[] type3 = new Type[] {typeof(UI)};
						SetDataElement(ref m_AffectedSOPInstanceUID, dataElementBase, type3);
						break;
						
						// case 5- read (0000,0120), a SCU (0) US 1
					case (uint)DicomTag.MessageIDBeingRespondedTo:
						Type[] type5 = new Type[] {typeof(US)};
						SetDataElement(ref m_MessageIDBeingRespondedTo, dataElementBase, type5);
						break;
						
						// case 7- read (0000,0900), a SCP (1) US 1
					case (uint)DicomTag.Status:
						Type[] type7 = new Type[] {typeof(US)};
						SetDataElement(ref m_Status, dataElementBase, type7);
						break;
						
						// case 9- read (0000,0901), a SCP (1) AT 1-n
					case (uint)DicomTag.OffendingElement:
						Type[] type9 = new Type[] {typeof(AT)};
						SetDataElement(ref m_OffendingElement, dataElementBase, type9);
						break;
						
						// case 11- read (0000,0902), a SCU (0) LO 1
					case (uint)DicomTag.ErrorComment:
						Type[] type11 = new Type[] {typeof(LO)};
						SetDataElement(ref m_ErrorComment, dataElementBase, type11);
						break;
						
						// case 13- read (0000,1005), a SCP (1) AT 1
					case (uint)DicomTag.AttributeIdentifierList:
						Type[] type13 = new Type[] {typeof(AT)};
						SetDataElement(ref m_AttributeIdentifierList, dataElementBase, type13);
						break;
				}
			}
		}
		
		/// <summary>
		/// Read a received frame into the private member variables
		/// </summary>
		public override void Read(Sequence inputMsg, bool checkDataFlag)
		{
			// The base class reads first so its shared handling runs before the fields are filled.
			// Fields absent from the message keep whatever they already held, since nothing is
			// reset here.
			base.Read(inputMsg, checkDataFlag);
			foreach(Group currentGroup in inputMsg)
			{
				uint groupNumber = currentGroup.GroupNumber;
				// Groups other than 0000 are ignored by this class.
				if(groupNumber == 0) // Groups variable from NDeleteRsp
					ReadGroup0000(currentGroup);
			}
		}
		/// <summary>
		/// Write the output message from the member variables that are indicated
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			// The same rule applies to every field below: DontSend skips it, and otherwise it is
			// added if Count > 0 or it is ReqEmpty. For example, Status marked Req with Count 0 is
			// left out, while a ReqEmpty field with Count 0 is added with no values.
			base.DoWrite(outputMsg);
			// wr tagging elements to outputMsg
			if(m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				// add to buffer  (0000,0002) UI SCU AffectedSOPClassUID 1
				if((m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty) || (m_AffectedSOPClassUID.Count > 0))
					outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
			}
			// wr tagging elements to outputMsg
			if(m_AffectedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				// add to buffer  (0000,1000) UI SCU AffectedSOPInstanceUID 1
				if((m_AffectedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) || (m_AffectedSOPInstanceUID.Count > 0))
					outputMsg.Add(m_AffectedSOPInstanceUID, Sequence.DupFlag.Replace);
			}
			// wr tagging elements to outputMsg
			if(m_MessageIDBeingRespondedTo.Mandatory != Mandatories.DontSend)
			{
				// add to buffer  (0000,0120) US SCU MessageIDBeingRespondedTo 1
				if((m_MessageIDBeingRespondedTo.Mandatory == Mandatories.ReqEmpty) || (m_MessageIDBeingRespondedTo.Count > 0))
					outputMsg.Add(m_MessageIDBeingRespondedTo, Sequence.DupFlag.Replace);
			}
			// wr tagging elements to outputMsg
			if(m_Status.Mandatory != Mandatories.DontSend)
			{
				// add to buffer  (0000,0900) US SCP Status 1
				if((m_Status.Mandatory == Mandatories.ReqEmpty) || (m_Status.Count > 0))
					outputMsg.Add(m_Status, Sequence.DupFlag.Replace);
			}
			// wr tagging elements to outputMsg
			if(m_OffendingElement.Mandatory != Mandatories.DontSend)
			{
				// add to buffer  (0000,0901) AT SCP OffendingElement 1-n
				if((m_OffendingElement.Mandatory == Mandatories.ReqEmpty) || (m_OffendingElement.Count > 0))
					outputMsg.Add(m_OffendingElement, Sequence.DupFlag.Replace);
			}
			// wr tagging elements to outputMsg
			if(m_ErrorComment.Mandatory != Mandatories.DontSend)
			{
				// add to buffer  (0000,0902) LO SCU ErrorComment 1
				if((m_ErrorComment.Mandatory == Mandatories.ReqEmpty) || (m_ErrorComment.Count > 0))
					outputMsg.Add(m_ErrorComment, Sequence.DupFlag.Replace);
			}
			// wr tagging elements to outputMsg
			if(m_AttributeIdentifierList.Mandatory != Mandatories.DontSend)
			{
				// add to buffer  (0000,1005) AT SCP AttributeIdentifierList 0-n
				if((m_AttributeIdentifierList.Mandatory == Mandatories.ReqEmpty) || (m_AttributeIdentifierList.Count > 0))
					outputMsg.Add(m_AttributeIdentifierList, Sequence.DupFlag.Replace);
			}
		}
		
		/// <summary>
		/// Base fields are copied first, then each target field is replaced by the result of the
		/// source element's Copy, cast back to its type. The instances the target's own Create made
		/// are discarded. The target is returned so calls can chain.
		/// </summary>
		public NDeleteRsp CopyTo(NDeleteRsp to)
		{
			base.CopyTo(to);
			to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
			to.m_AffectedSOPInstanceUID = (UI)m_AffectedSOPInstanceUID.Copy();
			to.m_MessageIDBeingRespondedTo = (US)m_MessageIDBeingRespondedTo.Copy();
			to.m_Status = (US)m_Status.Copy();
			to.m_OffendingElement = (AT)m_OffendingElement.Copy();
			to.m_ErrorComment = (LO)m_ErrorComment.Copy();
			to.m_AttributeIdentifierList = (AT)m_AttributeIdentifierList.Copy();
			return to;
		}
		
		/// <summary>
		/// A new message runs its constructor and Create, and CopyTo then overwrites every field.
		/// The result is typed object to match the override.
		/// </summary>
		public override object Copy()
		{
			NDeleteRsp to = new NDeleteRsp();
			CopyTo(to);
			return to;
		}
		
		/// <summary>
		/// Each field gives a name line indented by margin plus two spaces, followed by the
		/// element's own dump at that deeper margin. With margin "  ", this produces "
		/// Status\r\n" and then Status.Dump("    ").
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "  AffectedSOPClassUID\r\n");
				sb.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
				sb.Append(margin + "  AffectedSOPInstanceUID\r\n");
				sb.Append(m_AffectedSOPInstanceUID.Dump(margin + "  "));
				sb.Append(margin + "  MessageIDBeingRespondedTo\r\n");
				sb.Append(m_MessageIDBeingRespondedTo.Dump(margin + "  "));
				sb.Append(margin + "  Status\r\n");
				sb.Append(m_Status.Dump(margin + "  "));
				sb.Append(margin + "  OffendingElement\r\n");
				sb.Append(m_OffendingElement.Dump(margin + "  "));
				sb.Append(margin + "  ErrorComment\r\n");
				sb.Append(m_ErrorComment.Dump(margin + "  "));
				sb.Append(margin + "  AttributeIdentifierList\r\n");
				sb.Append(m_AttributeIdentifierList.Dump(margin + "  "));
				return sb.ToString();
			}
			catch(Exception e)
			{
				// An exception while building the text is logged only if Error level is enabled
				// for the subsystem. The caller then gets a fixed marker string instead of a
				// partial dump.
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
		#endregion
	}
}
