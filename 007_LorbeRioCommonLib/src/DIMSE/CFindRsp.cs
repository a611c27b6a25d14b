/*
 * Holds the seven command fields of a DICOM C-FIND response as typed data elements, and moves them
 * between this object and a message sequence. The constructor builds each element with its tag and
 * a Mandatory setting through Create. Read lets the base class read the message first, then walks
 * the groups and, for group 0 only, replaces fields by element number. DoWrite writes the base
 * part and then adds each field that qualifies for sending. CopyTo and Copy build a second object
 * from copies of every element, and Dump renders all seven fields as indented text.
 */
using System;
using System.Text;
using System.Collections.Generic;

using LorbeRio;
using LorbeRio.Common;
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DIMSE
{
    public class CFindRsp:DIMSEBase
    {
    #region Constants
		/// <summary>
		/// Codes meant for the Status element through Set_Status; nothing in this class checks that
		/// Status actually holds one of them.
		/// </summary>
		public const	ushort	StatusOutOfResources = 0xA700;
		public const	ushort	StatusFailedSOPClassNoMatch = 0xA900;
		public const	ushort	StatusFailedUnableToProcess = 0xC000;
		public const	ushort	StatusCancel = 0xFE00;
		public const	ushort	StatusSuccess = 0x0000;
		public const	ushort	StatusPending = 0xFF00;
		public const	ushort	StatusPendingWarning = 0xFF01;
    #endregion Constants
    #region Methods
		public DataElement.US MessageIDBeingRespondedTo {get{return m_MessageIDBeingRespondedTo;}}
		/// <summary>
		/// Replaces whatever values the element held with exactly one value: Empty clears it, Count
		/// = 1 sizes it, then index 0 is written. Every other Set_ method in this class follows the
		/// same three steps.
		/// </summary>
		public void Set_MessageIDBeingRespondedTo(ushort value)
				{ m_MessageIDBeingRespondedTo.Empty(); m_MessageIDBeingRespondedTo.Count = 1; m_MessageIDBeingRespondedTo[0] = value; }
		/// <summary>
		/// Returns defaultValue instead of throwing when the element has no value, for example
		/// right after Create or after a Read whose message lacked this field. The overload without
		/// an argument throws ApplicationException in that case.
		/// </summary>
		public ushort GetFirst_MessageIDBeingRespondedTo(ushort defaultValue)
				{ if (m_MessageIDBeingRespondedTo.Count == 0) return defaultValue; return m_MessageIDBeingRespondedTo[0]; }
		public ushort GetFirst_MessageIDBeingRespondedTo()
		    { if (m_MessageIDBeingRespondedTo.Count == 0) throw new System.ApplicationException("MessageIDBeingRespondedTo is empty"); return m_MessageIDBeingRespondedTo[0]; }
		public DataElement.UI AffectedSOPClassUID {get{return m_AffectedSOPClassUID;}}
		public void Set_AffectedSOPClassUID(string value)
				{ m_AffectedSOPClassUID.Empty(); m_AffectedSOPClassUID.Count = 1; m_AffectedSOPClassUID[0] = value; }
		public string GetFirst_AffectedSOPClassUID(string defaultValue)
				{ if (m_AffectedSOPClassUID.Count == 0) return defaultValue; return m_AffectedSOPClassUID[0]; }
		public string GetFirst_AffectedSOPClassUID()
		    { if (m_AffectedSOPClassUID.Count == 0) throw new System.ApplicationException("AffectedSOPClassUID is empty"); return m_AffectedSOPClassUID[0]; }
		public DataElement.US Priority {get{return m_Priority;}}
		public void Set_Priority(ushort value)
				{ m_Priority.Empty(); m_Priority.Count = 1; m_Priority[0] = value; }
		public ushort GetFirst_Priority(ushort defaultValue)
				{ if (m_Priority.Count == 0) return defaultValue; return m_Priority[0]; }
		public ushort GetFirst_Priority()
		    { if (m_Priority.Count == 0) throw new System.ApplicationException("Priority is empty"); return m_Priority[0]; }
		public DataElement.US Status {get{return m_Status;}}
		public void Set_Status(ushort value)
				{ m_Status.Empty(); m_Status.Count = 1; m_Status[0] = value; }
		public ushort GetFirst_Status(ushort defaultValue)
				{ if (m_Status.Count == 0) return defaultValue; return m_Status[0]; }
		public ushort GetFirst_Status()
		    { if (m_Status.Count == 0) throw new System.ApplicationException("Status is empty"); return m_Status[0]; }
		public DataElement.AT OffendingElement {get{return m_OffendingElement;}}
		public void Set_OffendingElement(DataElement.AT.AttributeTag value)
				{ m_OffendingElement.Empty(); m_OffendingElement.Count = 1; m_OffendingElement[0] = value; }
		public DataElement.AT.AttributeTag GetFirst_OffendingElement(DataElement.AT.AttributeTag defaultValue)
				{ if (m_OffendingElement.Count == 0) return defaultValue; return m_OffendingElement[0]; }
		public DataElement.AT.AttributeTag GetFirst_OffendingElement()
		    { if (m_OffendingElement.Count == 0) throw new System.ApplicationException("OffendingElement is empty"); return m_OffendingElement[0]; }
		public DataElement.LO ErrorComment {get{return m_ErrorComment;}}
		public void Set_ErrorComment(string value)
				{ m_ErrorComment.Empty(); m_ErrorComment.Count = 1; m_ErrorComment[0] = value; }
		public string GetFirst_ErrorComment(string defaultValue)
				{ if (m_ErrorComment.Count == 0) return defaultValue; return m_ErrorComment[0]; }
		public string GetFirst_ErrorComment()
		    { if (m_ErrorComment.Count == 0) throw new System.ApplicationException("ErrorComment is empty"); return m_ErrorComment[0]; }
		public DataElement.AT AttributeIdentifierList {get{return m_AttributeIdentifierList;}}
		/// <summary>
		/// This setter always leaves Count at 1, so it can store only one tag; to hold several
		/// tags, work through the AttributeIdentifierList property instead.
		/// </summary>
		public void Set_AttributeIdentifierList(DataElement.AT.AttributeTag value)
				{ m_AttributeIdentifierList.Empty(); m_AttributeIdentifierList.Count = 1; m_AttributeIdentifierList[0] = value; }
		public DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList(DataElement.AT.AttributeTag defaultValue)
				{ if (m_AttributeIdentifierList.Count == 0) return defaultValue; return m_AttributeIdentifierList[0]; }
		public DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList()
		    { if (m_AttributeIdentifierList.Count == 0) throw new System.ApplicationException("AttributeIdentifierList is empty"); return m_AttributeIdentifierList[0]; }
		/// <summary>
		/// Create has to run here, because every accessor, Read, DoWrite and Dump dereference the
		/// element fields that it builds.
		/// </summary>
		public CFindRsp() : base(32800, true) { Create(); }	
		private void Create()
    			{
			// The tag cast from 288 is 0x0120, the same element number that ReadGroup0000 matches
			// for this field. Each other tag here likewise equals its case label: 2 → 0x0002, 1792
			// → 0x0700, 2304 → 0x0900, 2305 → 0x0901, 2306 → 0x0902 and 4101 → 0x1005.
			m_MessageIDBeingRespondedTo = new DataElement.US((DataElement.DicomTag)288);
			// Req and Optional are both sent only when the element holds a value, because DoWrite
			// writes an empty element only for ReqEmpty. Here four fields are Req and three are
			// Optional.
			m_MessageIDBeingRespondedTo.Mandatory = Mandatories.Req;
			m_AffectedSOPClassUID = new DataElement.UI((DataElement.DicomTag)2);
			m_AffectedSOPClassUID.Mandatory = Mandatories.Req;
			m_Priority = new DataElement.US((DataElement.DicomTag)1792);
			m_Priority.Mandatory = Mandatories.Req;
			m_Status = new DataElement.US((DataElement.DicomTag)2304);
			m_Status.Mandatory = Mandatories.Req;
			m_OffendingElement = new DataElement.AT((DataElement.DicomTag)2305);
			m_OffendingElement.Mandatory = Mandatories.Optional;
			m_ErrorComment = new DataElement.LO((DataElement.DicomTag)2306);
			m_ErrorComment.Mandatory = Mandatories.Optional;
			m_AttributeIdentifierList = new DataElement.AT((DataElement.DicomTag)4101);
			m_AttributeIdentifierList.Mandatory = Mandatories.Optional;
   		}
		/// <summary>
		/// Runs each element's own count check in declaration order; what passes or fails is
		/// decided inside ValidateCount.
		/// </summary>
		public void Validate()
			{
            m_MessageIDBeingRespondedTo.ValidateCount();m_AffectedSOPClassUID.ValidateCount();m_Priority.ValidateCount();m_Status.ValidateCount();m_OffendingElement.ValidateCount();m_ErrorComment.ValidateCount();m_AttributeIdentifierList.ValidateCount();
			}
		/// <summary>
		/// Matches each element of group 0 by element number alone and hands it to SetDataElement
		/// together with the one type allowed for that field. Element numbers not listed here are
		/// ignored. If the same number appears twice, both elements are handed over in turn.
		/// </summary>
		private void ReadGroup0000(DataElement.Group group)
			{
			foreach(DataElement.DataElementBase dataElement in group)
				{
				ushort element = dataElement.Tag.Element;
				switch (element)
					{
					case 0x0120:
						{
						// The one-entry list tells SetDataElement which element class is accepted
						// for this field; how it treats a different type is decided there.
						Type[] allowedTypes = new Type[]{typeof(DataElement.US)};
						SetDataElement(ref m_MessageIDBeingRespondedTo, dataElement, allowedTypes);													break; 
						}
					case 0x0002:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.UI)};
						SetDataElement(ref m_AffectedSOPClassUID, dataElement, allowedTypes);													break; 
						}
					case 0x0700:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.US)};
						SetDataElement(ref m_Priority, dataElement, allowedTypes);													break; 
						}
					case 0x0900:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.US)};
						SetDataElement(ref m_Status, dataElement, allowedTypes);													break; 
						}
					case 0x0901:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.AT)};
						SetDataElement(ref m_OffendingElement, dataElement, allowedTypes);													break; 
						}
					case 0x0902:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.LO)};
						SetDataElement(ref m_ErrorComment, dataElement, allowedTypes);													break; 
						}
					case 0x1005:
						{
						Type[] allowedTypes = new Type[]{typeof(DataElement.AT)};
						SetDataElement(ref m_AttributeIdentifierList, dataElement, allowedTypes);													break; 
						}
					default: break;
					}
				}
  			}
		/// <summary>
		/// base.Read runs first so the base class takes its own part of the message; after that
		/// only group 0 is examined here, and every other group is skipped. Fields missing from
		/// inputMsg keep whatever they held before, so reading into a reused object can leave
		/// values from an earlier message.
		/// </summary>
		public override void Read(DataElement.Sequence inputMsg, bool checkDataFlag)
			{
			base.Read(inputMsg, checkDataFlag);
			foreach(DataElement.Group group in inputMsg)
				{
				ushort groupNumber = group.GroupNumber;
				switch (groupNumber)
					{
					case 0: ReadGroup0000(group); break; 
					default: break;
					}
				}
			}
		/// <summary>
		/// Writes the base fields first, then each element in declaration order. An element is
		/// skipped when its Mandatory is DontSend. Otherwise it is added only when it is ReqEmpty
		/// or has at least one value. For example, an Optional ErrorComment with Count 0 is left
		/// out, while a ReqEmpty one with Count 0 is still added. Every add passes DupFlag.Replace.
		/// </summary>
		public override void DoWrite(DataElement.Sequence outputMsg)
    			{
    			base.DoWrite(outputMsg);
			if (m_MessageIDBeingRespondedTo.Mandatory != Mandatories.DontSend)
				{
				if (m_MessageIDBeingRespondedTo.Mandatory == Mandatories.ReqEmpty || m_MessageIDBeingRespondedTo.Count > 0)
					outputMsg.Add(m_MessageIDBeingRespondedTo, Sequence.DupFlag.Replace);
				}
			if (m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
				{
				if (m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPClassUID.Count > 0)
					outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
				}
			if (m_Priority.Mandatory != Mandatories.DontSend)
				{
				if (m_Priority.Mandatory == Mandatories.ReqEmpty || m_Priority.Count > 0)
					outputMsg.Add(m_Priority, Sequence.DupFlag.Replace);
				}
			if (m_Status.Mandatory != Mandatories.DontSend)
				{
				if (m_Status.Mandatory == Mandatories.ReqEmpty || m_Status.Count > 0)
					outputMsg.Add(m_Status, Sequence.DupFlag.Replace);
				}
			if (m_OffendingElement.Mandatory != Mandatories.DontSend)
				{
				if (m_OffendingElement.Mandatory == Mandatories.ReqEmpty || m_OffendingElement.Count > 0)
					outputMsg.Add(m_OffendingElement, Sequence.DupFlag.Replace);
				}
			if (m_ErrorComment.Mandatory != Mandatories.DontSend)
				{
				if (m_ErrorComment.Mandatory == Mandatories.ReqEmpty || m_ErrorComment.Count > 0)
					outputMsg.Add(m_ErrorComment, Sequence.DupFlag.Replace);
				}
			if (m_AttributeIdentifierList.Mandatory != Mandatories.DontSend)
				{
				if (m_AttributeIdentifierList.Mandatory == Mandatories.ReqEmpty || m_AttributeIdentifierList.Count > 0)
					outputMsg.Add(m_AttributeIdentifierList, Sequence.DupFlag.Replace);
				}
			}
		/// <summary>
		/// Copies the base part, then replaces each field of to with the result of this object's
		/// element Copy, cast back to its element type. It returns the same to instance.
		/// </summary>
		public CFindRsp CopyTo(CFindRsp to)
			{
			base.CopyTo(to);
			to.m_MessageIDBeingRespondedTo = (DataElement.US)m_MessageIDBeingRespondedTo.Copy();
			to.m_AffectedSOPClassUID = (DataElement.UI)m_AffectedSOPClassUID.Copy();
			to.m_Priority = (DataElement.US)m_Priority.Copy();
			to.m_Status = (DataElement.US)m_Status.Copy();
			to.m_OffendingElement = (DataElement.AT)m_OffendingElement.Copy();
			to.m_ErrorComment = (DataElement.LO)m_ErrorComment.Copy();
			to.m_AttributeIdentifierList = (DataElement.AT)m_AttributeIdentifierList.Copy();
			return to;
			}
		/// <summary>
		/// The fresh CFindRsp runs Create in its constructor; CopyTo then overwrites all seven
		/// fields, so the elements Create made there are replaced.
		/// </summary>
		public override System.Object Copy()
			{
			return CopyTo(new CFindRsp());
			}
		/// <summary>
		/// Writes each field name on its own line at margin plus two spaces, followed by that
		/// element's own Dump at the same deeper margin. Any exception while building the text is
		/// logged at Error level when that level is enabled. Instead of propagating, it returns a
		/// fixed marker string.
		/// </summary>
		public string Dump(string margin)
    			{
    			try
    				{
    				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "  MessageIDBeingRespondedTo\r\n");
				sb.Append(m_MessageIDBeingRespondedTo.Dump(margin + "  "));
				sb.Append(margin + "  AffectedSOPClassUID\r\n");
				sb.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
				sb.Append(margin + "  Priority\r\n");
				sb.Append(m_Priority.Dump(margin + "  "));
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
				catch(System.Exception e)
					{
					if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, e);
          				return "*** Dump Error ***";
					}
 			}
    #endregion Methods
    #region Members
		private DataElement.US		m_MessageIDBeingRespondedTo;
		private DataElement.UI		m_AffectedSOPClassUID;
		private DataElement.US		m_Priority;
		private DataElement.US		m_Status;
		private DataElement.AT		m_OffendingElement;
		private DataElement.LO		m_ErrorComment;
		private DataElement.AT		m_AttributeIdentifierList;
    #endregion Members
    }
}
