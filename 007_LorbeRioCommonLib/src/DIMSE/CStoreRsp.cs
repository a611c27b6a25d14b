/*
 * Models a DICOM C-STORE response command as nine typed command-group data elements, each held in
 * its own field. The constructor calls Create, which builds every element with its tag and a
 * Mandatories flag; every accessor, Read, DoWrite, Copy and Dump relies on those fields, so Create
 * must run first. Read lets the base class read its part, then fills fields from group 0000.
 * DoWrite emits elements according to flag and count. Copy builds a new instance and CopyTo gives
 * it per-element copies.
 */
using System;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.DIMSE
{
	public class CStoreRsp : DIMSEBase
	{
		/// <summary>
		/// Status values a caller can pass to Set_Status; nothing in this class compares Status
		/// against them.
		/// </summary>
		public const ushort StatusSuccess = 0x0000;
		public const ushort StatusFailOutOfResources = 0xa700;
		public const ushort StatusWarningCoercionOfData = 0xb000;

		#region Type 1 data elements

		/// <summary>
		/// Type 1 fields are marked Mandatories.Req in Create.
		/// </summary>
		private US m_MessageIDBeingRespondedTo;

		private US m_Status;

		#endregion Type 1 data elements

		#region Type 2 data elements

		/// <summary>
		/// Type 2 fields are marked Optional in Create, not ReqEmpty, so DoWrite leaves them out
		/// while they hold no value.
		/// </summary>
		private UI m_AffectedSOPClassUID;

		private UI m_AffectedSOPInstanceUID;

		#endregion Type 2 data elements

		#region Type 3 data elements

		/// <summary>
		/// Type 3 fields are all Optional and are written only when they hold at least one value.
		/// </summary>
		private AE m_MoveOriginatorApplicationEntity;

		private US m_MoveOriginatorMessageID;

		private AT m_OffendingElement;

		private LO m_ErrorComment;

		private AT m_AttributeIdentifierList;

		#endregion Type 3 data elements

		#region Access methods

		#region Type 1

		/// <summary>
		/// Each element has the same four members: the raw element, a setter, a getter that falls
		/// back to a default, and a getter that throws.
		/// </summary>
		public US MessageIDBeingRespondedTo {get{return m_MessageIDBeingRespondedTo;}}
		/// <summary>
		/// Empty clears any earlier values, Count = 1 sizes the element, and index 0 takes the
		/// value, so after a call exactly one value remains.
		/// </summary>
		public void Set_MessageIDBeingRespondedTo(ushort value){m_MessageIDBeingRespondedTo.Empty();m_MessageIDBeingRespondedTo.Count = 1;m_MessageIDBeingRespondedTo[0] = value;}
		/// <summary>
		/// With Count 0 the caller's defaultValue comes back, so reading an absent element does not
		/// throw.
		/// </summary>
		public ushort GetFirst_MessageIDBeingRespondedTo(ushort defaultValue){if(m_MessageIDBeingRespondedTo.Count == 0) return defaultValue; else return m_MessageIDBeingRespondedTo[0];}
		/// <summary>
		/// Use this overload only where a value must be present; Count 0 raises
		/// ApplicationException naming the element.
		/// </summary>
		public ushort GetFirst_MessageIDBeingRespondedTo(){if(m_MessageIDBeingRespondedTo.Count == 0)throw new ApplicationException("MessageIDBeingRespondedTo is empty");else return m_MessageIDBeingRespondedTo[0];}

		public US Status {get{return m_Status;}}
		public void Set_Status(ushort value){m_Status.Empty();m_Status.Count = 1;m_Status[0] = value;}
		public ushort GetFirst_Status(ushort defaultValue){if(m_Status.Count == 0) return defaultValue; else return m_Status[0];}
		public ushort GetFirst_Status(){if(m_Status.Count == 0)throw new ApplicationException("Status is empty");else return m_Status[0];}

		#endregion Type 1

		#region Type 2

		public UI AffectedSOPClassUID {get{return m_AffectedSOPClassUID;}}
		public void Set_AffectedSOPClassUID(string value){m_AffectedSOPClassUID.Empty();m_AffectedSOPClassUID.Count = 1;m_AffectedSOPClassUID[0] = value;}
		public string GetFirst_AffectedSOPClassUID(string defaultValue){if(m_AffectedSOPClassUID.Count == 0) return defaultValue; else return m_AffectedSOPClassUID[0];}
		public string GetFirst_AffectedSOPClassUID(){if(m_AffectedSOPClassUID.Count == 0)throw new ApplicationException("AffectedSOPClassUID is empty");else return m_AffectedSOPClassUID[0];}

		public UI AffectedSOPInstanceUID {get{return m_AffectedSOPInstanceUID;}}
		public void Set_AffectedSOPInstanceUID(string value){m_AffectedSOPInstanceUID.Empty();m_AffectedSOPInstanceUID.Count = 1;m_AffectedSOPInstanceUID[0] = value;}
		public string GetFirst_AffectedSOPInstanceUID(string defaultValue){if(m_AffectedSOPInstanceUID.Count == 0) return defaultValue; else return m_AffectedSOPInstanceUID[0];}
		public string GetFirst_AffectedSOPInstanceUID(){if(m_AffectedSOPInstanceUID.Count == 0)throw new ApplicationException("AffectedSOPInstanceUID is empty");else return m_AffectedSOPInstanceUID[0];}

		#endregion Type 2

		#region Type 3

		public AE MoveOriginatorApplicationEntity {get{return m_MoveOriginatorApplicationEntity;}}
		public void Set_MoveOriginatorApplicationEntity(string value){m_MoveOriginatorApplicationEntity.Empty();m_MoveOriginatorApplicationEntity.Count = 1;m_MoveOriginatorApplicationEntity[0] = value;}
		public string GetFirst_MoveOriginatorApplicationEntity(string defaultValue){if(m_MoveOriginatorApplicationEntity.Count == 0) return defaultValue; else return m_MoveOriginatorApplicationEntity[0];}
		public string GetFirst_MoveOriginatorApplicationEntity(){if(m_MoveOriginatorApplicationEntity.Count == 0)throw new ApplicationException("MoveOriginatorApplicationEntity is empty");else return m_MoveOriginatorApplicationEntity[0];}

		public US MoveOriginatorMessageID {get{return m_MoveOriginatorMessageID;}}
		public void Set_MoveOriginatorMessageID(ushort value){m_MoveOriginatorMessageID.Empty();m_MoveOriginatorMessageID.Count = 1;m_MoveOriginatorMessageID[0] = value;}
		public ushort GetFirst_MoveOriginatorMessageID(ushort defaultValue){if(m_MoveOriginatorMessageID.Count == 0) return defaultValue; else return m_MoveOriginatorMessageID[0];}
		public ushort GetFirst_MoveOriginatorMessageID(){if(m_MoveOriginatorMessageID.Count == 0)throw new ApplicationException("MoveOriginatorMessageID is empty");else return m_MoveOriginatorMessageID[0];}

		public AT OffendingElement {get{return m_OffendingElement;}}
		public void Set_OffendingElement(AT.AttributeTag value){m_OffendingElement.Empty();m_OffendingElement.Count = 1;m_OffendingElement[0] = value;}
		public AT.AttributeTag GetFirst_OffendingElement(AT.AttributeTag defaultValue){if(m_OffendingElement.Count == 0) return defaultValue; else return m_OffendingElement[0];}
		public AT.AttributeTag GetFirst_OffendingElement(){if(m_OffendingElement.Count == 0)throw new ApplicationException("OffendingElement is empty");else return m_OffendingElement[0];}

		public LO ErrorComment {get{return m_ErrorComment;}}
		public void Set_ErrorComment(string value){m_ErrorComment.Empty();m_ErrorComment.Count = 1;m_ErrorComment[0] = value;}
		public string GetFirst_ErrorComment(string defaultValue){if(m_ErrorComment.Count == 0) return defaultValue; else return m_ErrorComment[0];}
		public string GetFirst_ErrorComment(){if(m_ErrorComment.Count == 0)throw new ApplicationException("ErrorComment is empty");else return m_ErrorComment[0];}

		public AT AttributeIdentifierList {get{return m_AttributeIdentifierList;}}
		/// <summary>
		/// Like the other setters, this keeps a single tag and drops any tags the element already
		/// held.
		/// </summary>
		public void Set_AttributeIdentifierList(AT.AttributeTag value){m_AttributeIdentifierList.Empty();m_AttributeIdentifierList.Count = 1;m_AttributeIdentifierList[0] = value;}
		public AT.AttributeTag GetFirst_AttributeIdentifierList(AT.AttributeTag defaultValue){if(m_AttributeIdentifierList.Count == 0) return defaultValue; else return m_AttributeIdentifierList[0];}
		public AT.AttributeTag GetFirst_AttributeIdentifierList(){if(m_AttributeIdentifierList.Count == 0)throw new ApplicationException("AttributeIdentifierList is empty");else return m_AttributeIdentifierList[0];}

		#endregion Type 3

		#endregion Access methods

		/// <summary>
		/// Create runs here because every field is null until it does, and all other members
		/// dereference them.
		/// </summary>
		public CStoreRsp() : base(Commands.CStoreRSP, false)
		{
			Create();
		}

		/// <summary>
		/// Sets each element's tag and its Mandatories flag, which DoWrite later uses to decide
		/// whether to emit it.
		/// </summary>
		private void Create()
		{
			m_MessageIDBeingRespondedTo = new US(DicomTag.MessageIDBeingRespondedTo);
			m_MessageIDBeingRespondedTo.Mandatory = Mandatories.Req;
			m_Status = new US(DicomTag.Status);
			m_Status.Mandatory = Mandatories.Req;

			m_AffectedSOPClassUID = new UI(DicomTag.AffectedSOPClassUID);
			m_AffectedSOPClassUID.Mandatory = Mandatories.Optional;
			m_AffectedSOPInstanceUID = new UI(DicomTag.AffectedSOPInstanceUID);
			m_AffectedSOPInstanceUID.Mandatory = Mandatories.Optional;

			m_MoveOriginatorApplicationEntity = new AE(DicomTag.MoveOriginatorApplicationEntityTitle);
			m_MoveOriginatorApplicationEntity.Mandatory = Mandatories.Optional;
			m_MoveOriginatorMessageID = new US(DicomTag.MoveOriginatorMessageID);
			m_MoveOriginatorMessageID.Mandatory = Mandatories.Optional;
			m_OffendingElement = new AT(DicomTag.OffendingElement);
			m_OffendingElement.Mandatory = Mandatories.Optional;
			m_ErrorComment = new LO(DicomTag.ErrorComment);
			m_ErrorComment.Mandatory = Mandatories.Optional;
			m_AttributeIdentifierList = new AT(DicomTag.AttributeIdentifierList);
			m_AttributeIdentifierList.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Each element checks its own count through ValidateCount. No values are compared and no
		/// fields are cross-checked here.
		/// </summary>
		public void Validate()
		{
			m_MessageIDBeingRespondedTo.ValidateCount();
			m_Status.ValidateCount();

			m_AffectedSOPClassUID.ValidateCount();
			m_AffectedSOPInstanceUID.ValidateCount();

			m_MoveOriginatorApplicationEntity.ValidateCount();
			m_MoveOriginatorMessageID.ValidateCount();
			m_OffendingElement.ValidateCount();
			m_ErrorComment.ValidateCount();
			m_AttributeIdentifierList.ValidateCount();
		}

		/// <summary>
		/// Only the element number is switched on because the caller passes only the command group.
		/// Elements with other numbers are ignored. Fields go by ref so SetDataElement can replace
		/// them, and the Type array names the element class accepted for each tag.
		/// </summary>
		private void ReadGroup0000(Group group)
		{
			foreach(DataElementBase dataElement in group)
			{
				switch(dataElement.Tag.Element)
				{
					case (ushort)DicomTag.MessageIDBeingRespondedTo		: SetDataElement(ref m_MessageIDBeingRespondedTo, dataElement, new Type[]{typeof(US)});	break;
					case (ushort)DicomTag.Status							: SetDataElement(ref m_Status, dataElement, new Type[]{typeof(US)});	break;

					case (ushort)DicomTag.AffectedSOPClassUID				: SetDataElement(ref m_AffectedSOPClassUID, dataElement, new Type[]{typeof(UI)});	break;
					case (ushort)DicomTag.AffectedSOPInstanceUID			: SetDataElement(ref m_AffectedSOPInstanceUID, dataElement, new Type[]{typeof(UI)});	break;

					case (ushort)DicomTag.MoveOriginatorApplicationEntityTitle	: SetDataElement(ref m_MoveOriginatorApplicationEntity, dataElement, new Type[]{typeof(AE)});	break;
					case (ushort)DicomTag.MoveOriginatorMessageID			: SetDataElement(ref m_MoveOriginatorMessageID, dataElement, new Type[]{typeof(US)});	break;
					case (ushort)DicomTag.OffendingElement					: SetDataElement(ref m_OffendingElement, dataElement, new Type[]{typeof(AT)});	break;
					case (ushort)DicomTag.ErrorComment						: SetDataElement(ref m_ErrorComment, dataElement, new Type[]{typeof(LO)});	break;
					case (ushort)DicomTag.AttributeIdentifierList			: SetDataElement(ref m_AttributeIdentifierList, dataElement, new Type[]{typeof(AT)});	break;
				}
			}
		}

		/// <summary>
		/// The base class reads first. Only the command group is handled afterwards, and all other
		/// groups in inputMsg are skipped.
		/// </summary>
		public override void Read(Sequence inputMsg, bool checkDataFlag)
		{
			base.Read (inputMsg, checkDataFlag);
			foreach(Group group in inputMsg)
			{
				switch(group.GroupNumber)
				{
					// Groups other than the command group fall through the switch without effect.
					case Groups.CommandGroup	: ReadGroup0000(group); break;
				}
			}
		}

		/// <summary>
		/// The base elements are added before this class's own elements.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			// Add data elements from base class
			base.DoWrite(outputMsg);

			// The same rule applies to every element: DontSend is never written; ReqEmpty is
			// written even with no value; any other flag needs Count > 0. For example, Status
			// marked Req with Count 0 is not added, and ErrorComment marked Optional with Count 1
			// is added. DupFlag.Replace is used for each Add.
			if(m_MessageIDBeingRespondedTo.Mandatory != Mandatories.DontSend){if (m_MessageIDBeingRespondedTo.Mandatory == Mandatories.ReqEmpty || m_MessageIDBeingRespondedTo.Count > 0){outputMsg.Add(m_MessageIDBeingRespondedTo, Sequence.DupFlag.Replace);}}
			if(m_Status.Mandatory != Mandatories.DontSend){if (m_Status.Mandatory == Mandatories.ReqEmpty || m_Status.Count > 0){outputMsg.Add(m_Status, Sequence.DupFlag.Replace);}}
			if(m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend){if (m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPClassUID.Count > 0){outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);}}
			if(m_AffectedSOPInstanceUID.Mandatory != Mandatories.DontSend){if (m_AffectedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPInstanceUID.Count > 0){outputMsg.Add(m_AffectedSOPInstanceUID, Sequence.DupFlag.Replace);}}
			if(m_MoveOriginatorApplicationEntity.Mandatory != Mandatories.DontSend){if (m_MoveOriginatorApplicationEntity.Mandatory == Mandatories.ReqEmpty || m_MoveOriginatorApplicationEntity.Count > 0){outputMsg.Add(m_MoveOriginatorApplicationEntity, Sequence.DupFlag.Replace);}}
			if(m_MoveOriginatorMessageID.Mandatory != Mandatories.DontSend){if (m_MoveOriginatorMessageID.Mandatory == Mandatories.ReqEmpty || m_MoveOriginatorMessageID.Count > 0){outputMsg.Add(m_MoveOriginatorMessageID, Sequence.DupFlag.Replace);}}
			if(m_OffendingElement.Mandatory != Mandatories.DontSend){if (m_OffendingElement.Mandatory == Mandatories.ReqEmpty || m_OffendingElement.Count > 0){outputMsg.Add(m_OffendingElement, Sequence.DupFlag.Replace);}}
			if(m_ErrorComment.Mandatory != Mandatories.DontSend){if (m_ErrorComment.Mandatory == Mandatories.ReqEmpty || m_ErrorComment.Count > 0){outputMsg.Add(m_ErrorComment, Sequence.DupFlag.Replace);}}
			if(m_AttributeIdentifierList.Mandatory != Mandatories.DontSend){if (m_AttributeIdentifierList.Mandatory == Mandatories.ReqEmpty || m_AttributeIdentifierList.Count > 0){outputMsg.Add(m_AttributeIdentifierList, Sequence.DupFlag.Replace);}}
		}

		/// <summary>
		/// The base fields are copied first. Each element is then copied with its own Copy, so the
		/// two instances do not share element objects, and the target is returned for chaining.
		/// </summary>
		public CStoreRsp CopyTo(CStoreRsp to)
		{
			// Copy from the base class
			base.CopyTo (to);

			to.m_MessageIDBeingRespondedTo = (US)m_MessageIDBeingRespondedTo.Copy();
			to.m_Status = (US)m_Status.Copy();
			to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
			to.m_AffectedSOPInstanceUID = (UI)m_AffectedSOPInstanceUID.Copy();
			to.m_MoveOriginatorApplicationEntity = (AE)m_MoveOriginatorApplicationEntity.Copy();
			to.m_MoveOriginatorMessageID = (US)m_MoveOriginatorMessageID.Copy();
			to.m_OffendingElement = (AT)m_OffendingElement.Copy();
			to.m_ErrorComment = (LO)m_ErrorComment.Copy();
			to.m_AttributeIdentifierList = (AT)m_AttributeIdentifierList.Copy();
			return to;
		}

		#region IDataBuffer Members

		/// <summary>
		/// The new instance's constructor runs Create, and CopyTo then overwrites every field with
		/// copies from this instance.
		/// </summary>
		public override Object Copy()
		{
			CStoreRsp target = new CStoreRsp();
			CopyTo(target);
			return target;
		}
		#endregion

		/// <summary>
		/// Writes each element as a name line followed by that element's own dump, indented two
		/// more spaces than margin.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "  MessageIDBeingRespondedTo\r\n");
				sb.Append(m_MessageIDBeingRespondedTo.Dump(margin + "  "));
				sb.Append(margin + "  Status\r\n");
				sb.Append(m_Status.Dump(margin + "  "));
				sb.Append(margin + "  AffectedSOPClassUID\r\n");
				sb.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
				sb.Append(margin + "  AffectedSOPInstanceUID\r\n");
				sb.Append(m_AffectedSOPInstanceUID.Dump(margin + "  "));
				sb.Append(margin + "  MoveOriginatorApplicationEntity\r\n");
				sb.Append(m_MoveOriginatorApplicationEntity.Dump(margin + "  "));
				sb.Append(margin + "  MoveOriginatorMessageID\r\n");
				sb.Append(m_MoveOriginatorMessageID.Dump(margin + "  "));
				sb.Append(margin + "  OffendingElement\r\n");
				sb.Append(m_OffendingElement.Dump(margin + "  "));
				sb.Append(margin + "  ErrorComment\r\n");
				sb.Append(m_ErrorComment.Dump(margin + "  "));
				sb.Append(margin + "  AttributeIdentifierList\r\n");
				sb.Append(m_AttributeIdentifierList.Dump(margin + "  "));
				return sb.ToString();
			}
			catch (Exception e)
			{
                // A failure during formatting is logged only when the Error level is enabled. A
                // marker string is returned instead of the exception, so callers always get text.
                if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
                {
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}	// Dump
	}
}
