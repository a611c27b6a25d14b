/*
 * Holds the command fields of a DIMSE N-EVENT-REPORT response as eight typed data element objects.
 * Each field has a setter that leaves exactly one value and two getters for the first value, one
 * returning a default and one throwing when the field is empty. The constructor runs Create to
 * build every element with its tag and requirement level. Read lets the base class parse first and
 * then routes elements of group 0x0000 into the fields by element number. DoWrite adds fields to
 * an output sequence according to their Mandatory setting, and Copy, CopyTo and Dump clone the
 * message or render it as indented text.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;


namespace LorbeRio.Common.Lib.DIMSE
{
	public class NEventReportRsp : DIMSEBase
	{
		
		/// <summary>
		/// Read (through SetDataElement by ref) and CopyTo can put a different object in this
		/// field, so a reference taken earlier from the property may no longer be the one the
		/// message reads and writes.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_AffectedSOPClassUID;
		public LorbeRio.Common.Lib.DataElement.UI AffectedSOPClassUID { get { return m_AffectedSOPClassUID; } }
		/// <summary>
		/// Empty runs before Count is set to 1, so a field holding three UIDs ends up holding only
		/// this value; every other setter below follows the same three steps.
		/// </summary>
		public void Set_AffectedSOPClassUID(String value){
			m_AffectedSOPClassUID.Empty();
			m_AffectedSOPClassUID.Count = 1;
			m_AffectedSOPClassUID[0] = value;
		}
		/// <summary>
		/// Gives defaultValue whenever Count is 0, which covers a field that was never set and one
		/// that Read left empty, so callers can skip a try/catch.
		/// </summary>
		public String GetFirst_AffectedSOPClassUID(String defaultValue){
			if (m_AffectedSOPClassUID.Count == 0) return defaultValue; else return m_AffectedSOPClassUID[0];
		}
		/// <summary>
		/// For callers that treat a missing value as an error: throws ApplicationException instead
		/// of returning a default.
		/// </summary>
		public String GetFirst_AffectedSOPClassUID(){
			if (m_AffectedSOPClassUID.Count == 0) throw new ApplicationException("AffectedSOPClassUID is empty");
			return m_AffectedSOPClassUID[0];
		}
		
		/// <summary>
		/// Set, read and serialized exactly like the class UID field above; only the tag differs.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.UI m_AffectedSOPInstanceUID;
		public LorbeRio.Common.Lib.DataElement.UI AffectedSOPInstanceUID { get { return m_AffectedSOPInstanceUID; } }
		public void Set_AffectedSOPInstanceUID(String value){
			m_AffectedSOPInstanceUID.Empty();
			m_AffectedSOPInstanceUID.Count = 1;
			m_AffectedSOPInstanceUID[0] = value;
		}
		public String GetFirst_AffectedSOPInstanceUID(String defaultValue){
			if (m_AffectedSOPInstanceUID.Count == 0) return defaultValue; else return m_AffectedSOPInstanceUID[0];
		}
		public String GetFirst_AffectedSOPInstanceUID(){
			if (m_AffectedSOPInstanceUID.Count == 0) throw new ApplicationException("AffectedSOPInstanceUID is empty");
			return m_AffectedSOPInstanceUID[0];
		}
		
		/// <summary>
		/// Holds 16-bit unsigned values, so the setter and getters take and return UInt16 instead
		/// of strings.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.US m_MessageIDBeingRespondedTo;
		public LorbeRio.Common.Lib.DataElement.US MessageIDBeingRespondedTo { get { return m_MessageIDBeingRespondedTo; } }
		public void Set_MessageIDBeingRespondedTo(UInt16 value){
			m_MessageIDBeingRespondedTo.Empty();
			m_MessageIDBeingRespondedTo.Count = 1;
			m_MessageIDBeingRespondedTo[0] = value;
		}
		/// <summary>
		/// Returns defaultValue when Count is 0, for example when Read met no element with the
		/// number this field is mapped to.
		/// </summary>
		public UInt16 GetFirst_MessageIDBeingRespondedTo(UInt16 defaultValue){
			if (m_MessageIDBeingRespondedTo.Count == 0) return defaultValue; else return m_MessageIDBeingRespondedTo[0];
		}
		public UInt16 GetFirst_MessageIDBeingRespondedTo(){
			if (m_MessageIDBeingRespondedTo.Count == 0) throw new ApplicationException("MessageIDBeingRespondedTo is empty");
			return m_MessageIDBeingRespondedTo[0];
		}
		
		/// <summary>
		/// Same single-value pattern as the other US fields; Create marks it Req.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.US m_EventTypeID;
		public LorbeRio.Common.Lib.DataElement.US EventTypeID { get { return m_EventTypeID; } }
		public void Set_EventTypeID(UInt16 value){
			m_EventTypeID.Empty();
			m_EventTypeID.Count = 1;
			m_EventTypeID[0] = value;
		}
		public UInt16 GetFirst_EventTypeID(UInt16 defaultValue){
			if (m_EventTypeID.Count == 0) return defaultValue; else return m_EventTypeID[0];
		}
		public UInt16 GetFirst_EventTypeID(){
			if (m_EventTypeID.Count == 0) throw new ApplicationException("EventTypeID is empty");
			return m_EventTypeID[0];
		}
		
		/// <summary>
		/// Set_Status replaces any earlier status values, so calling it twice keeps only the second
		/// value.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.US m_Status;
		public LorbeRio.Common.Lib.DataElement.US Status { get { return m_Status; } }
		public void Set_Status(UInt16 value){
			m_Status.Empty();
			m_Status.Count = 1;
			m_Status[0] = value;
		}
		public UInt16 GetFirst_Status(UInt16 defaultValue){
			if (m_Status.Count == 0) return defaultValue; else return m_Status[0];
		}
		/// <summary>
		/// Throws when no status has been set or read, rather than returning 0, so an empty field
		/// is never mistaken for a real value.
		/// </summary>
		public UInt16 GetFirst_Status(){
			if (m_Status.Count == 0) throw new ApplicationException("Status is empty");
			return m_Status[0];
		}
		
		/// <summary>
		/// Values are AT.AttributeTag objects rather than numbers or strings; Create marks this
		/// field Optional.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.AT m_OffendingElement;
		public LorbeRio.Common.Lib.DataElement.AT OffendingElement { get { return m_OffendingElement; } }
		public void Set_OffendingElement(LorbeRio.Common.Lib.DataElement.AT.AttributeTag value){
			m_OffendingElement.Empty();
			m_OffendingElement.Count = 1;
			m_OffendingElement[0] = value;
		}
		public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_OffendingElement(LorbeRio.Common.Lib.DataElement.AT.AttributeTag defaultValue){
			if (m_OffendingElement.Count == 0) return defaultValue; else return m_OffendingElement[0];
		}
		public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_OffendingElement(){
			if (m_OffendingElement.Count == 0) throw new ApplicationException("OffendingElement is empty");
			return m_OffendingElement[0];
		}
		
		/// <summary>
		/// Created as Optional, so DoWrite leaves it out unless a value has been set or read.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.LO m_ErrorComment;
		public LorbeRio.Common.Lib.DataElement.LO ErrorComment { get { return m_ErrorComment; } }
		public void Set_ErrorComment(String value){
			m_ErrorComment.Empty();
			m_ErrorComment.Count = 1;
			m_ErrorComment[0] = value;
		}
		public String GetFirst_ErrorComment(String defaultValue){
			if (m_ErrorComment.Count == 0) return defaultValue; else return m_ErrorComment[0];
		}
		public String GetFirst_ErrorComment(){
			if (m_ErrorComment.Count == 0) throw new ApplicationException("ErrorComment is empty");
			return m_ErrorComment[0];
		}
		
		/// <summary>
		/// Set_AttributeIdentifierList keeps a single tag; to store several, set Count and fill the
		/// indexer through the AttributeIdentifierList property.
		/// </summary>
		private LorbeRio.Common.Lib.DataElement.AT m_AttributeIdentifierList;
		public LorbeRio.Common.Lib.DataElement.AT AttributeIdentifierList { get { return m_AttributeIdentifierList; } }
		public void Set_AttributeIdentifierList(LorbeRio.Common.Lib.DataElement.AT.AttributeTag value){
			m_AttributeIdentifierList.Empty();
			m_AttributeIdentifierList.Count = 1;
			m_AttributeIdentifierList[0] = value;
		}
		/// <summary>
		/// Returns only the tag at index 0 even when the list holds more than one.
		/// </summary>
		public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList(LorbeRio.Common.Lib.DataElement.AT.AttributeTag defaultValue){
			if (m_AttributeIdentifierList.Count == 0) return defaultValue; else return m_AttributeIdentifierList[0];
		}
		public LorbeRio.Common.Lib.DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList(){
			if (m_AttributeIdentifierList.Count == 0) throw new ApplicationException("AttributeIdentifierList is empty");
			return m_AttributeIdentifierList[0];
		}
		
		
		/// <summary>
		/// Passes 0x8100 and false to the base constructor, then runs Create; every accessor relies
		/// on Create having built the elements, since the fields are null before it runs.
		/// </summary>
		public NEventReportRsp() : base(0x8100, false)
		{
			Create();
		}
		
		/// <summary>
		/// Builds a new element for each field with its DicomTag and requirement level: the first
		/// five are Req and the last three Optional. These levels drive the checks in DoWrite.
		/// </summary>
		private void Create()
		{
			m_AffectedSOPClassUID = new LorbeRio.Common.Lib.DataElement.UI(DicomTag.AffectedSOPClassUID);
			m_AffectedSOPClassUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			 
			m_AffectedSOPInstanceUID = new LorbeRio.Common.Lib.DataElement.UI(DicomTag.AffectedSOPInstanceUID);
			m_AffectedSOPInstanceUID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			 
			m_MessageIDBeingRespondedTo = new LorbeRio.Common.Lib.DataElement.US(DicomTag.MessageIDBeingRespondedTo);
			m_MessageIDBeingRespondedTo.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			 
			m_EventTypeID = new LorbeRio.Common.Lib.DataElement.US(DicomTag.EventTypeID);
			m_EventTypeID.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			 
			m_Status = new LorbeRio.Common.Lib.DataElement.US(DicomTag.Status);
			m_Status.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Req;
			 
			m_OffendingElement = new LorbeRio.Common.Lib.DataElement.AT(DicomTag.OffendingElement);
			m_OffendingElement.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 
			m_ErrorComment = new LorbeRio.Common.Lib.DataElement.LO(DicomTag.ErrorComment);
			m_ErrorComment.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
			 
			m_AttributeIdentifierList = new LorbeRio.Common.Lib.DataElement.AT(DicomTag.AttributeIdentifierList);
			m_AttributeIdentifierList.Mandatory = LorbeRio.Common.Lib.DataElement.Mandatories.Optional;
		}
		
		/// <summary>
		/// Calls ValidateCount on every field in declaration order; what a failed check does is
		/// decided by the element class. Read and DoWrite do not call this, so callers must run it
		/// themselves.
		/// </summary>
		public void Validate()
		{
			m_AffectedSOPClassUID.ValidateCount();
			m_AffectedSOPInstanceUID.ValidateCount();
			m_MessageIDBeingRespondedTo.ValidateCount();
			m_EventTypeID.ValidateCount();
			m_Status.ValidateCount();
			m_OffendingElement.ValidateCount();
			m_ErrorComment.ValidateCount();
			m_AttributeIdentifierList.ValidateCount();
		}
		
		/// <summary>
		/// Routes each element of the group to a field by its element number and passes the one
		/// element type that field accepts. Numbers not listed are ignored, and an element number
		/// that appears twice is handled twice, in the group's order.
		/// </summary>
		private void ReadGroup0000(LorbeRio.Common.Lib.DataElement.Group group)
		{
			foreach (LorbeRio.Common.Lib.DataElement.DataElementBase element in group)
			{
				// Only the element part of the tag is compared, because ReadGroup0000 is called
				// only for group 0x0000.
				switch ((UInt16)(element.Tag).Element)
				{
					case 0x0002:
						SetDataElement(ref m_AffectedSOPClassUID,element,new Type[]{typeof(LorbeRio.Common.Lib.DataElement.UI)});
						break;
					case 0x1000:
						SetDataElement(ref m_AffectedSOPInstanceUID,element,new Type[]{typeof(LorbeRio.Common.Lib.DataElement.UI)});
						break;
					case 0x0120:
						SetDataElement(ref m_MessageIDBeingRespondedTo,element,new Type[]{typeof(LorbeRio.Common.Lib.DataElement.US)});
						break;
					case 0x1002:
						SetDataElement(ref m_EventTypeID,element,new Type[]{typeof(LorbeRio.Common.Lib.DataElement.US)});
						break;
					case 0x0900:
						SetDataElement(ref m_Status,element,new Type[]{typeof(LorbeRio.Common.Lib.DataElement.US)});
						break;
					case 0x0901:
						SetDataElement(ref m_OffendingElement,element,new Type[]{typeof(LorbeRio.Common.Lib.DataElement.AT)});
						break;
					case 0x0902:
						SetDataElement(ref m_ErrorComment,element,new Type[]{typeof(LorbeRio.Common.Lib.DataElement.LO)});
						break;
					case 0x1005:
						SetDataElement(ref m_AttributeIdentifierList,element,new Type[]{typeof(LorbeRio.Common.Lib.DataElement.AT)});
						break;
				}
			}
		}
		
		/// <summary>
		/// base.Read runs first on the same input; then this method scans the groups and hands only
		/// group 0x0000 to ReadGroup0000. Fields are not cleared first, so a field missing from the
		/// input keeps whatever value this instance already held.
		/// </summary>
		public override void Read(LorbeRio.Common.Lib.DataElement.Sequence inputMsg, Boolean checkDataFlag)
		{
			base.Read(inputMsg, checkDataFlag);
			
			foreach (LorbeRio.Common.Lib.DataElement.Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0000:
						ReadGroup0000(group);
						break;
				}
			}
		}
		
		/// <summary>
		/// The base class writes its elements first, then each field is added with DupFlag.Replace.
		/// A field is written when its Mandatory is not DontSend and it is either ReqEmpty or holds
		/// a value. With the levels set by Create, a Req Status with Count 0 is skipped, an
		/// Optional ErrorComment with one value is added, and a ReqEmpty field with Count 0 would
		/// be added empty.
		/// </summary>
		public override void DoWrite(LorbeRio.Common.Lib.DataElement.Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			
			if ((m_AffectedSOPClassUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) &&
				(m_AffectedSOPClassUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_AffectedSOPClassUID.Count > 0))
				outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)m_AffectedSOPClassUID,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			
			if ((m_AffectedSOPInstanceUID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) &&
				(m_AffectedSOPInstanceUID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_AffectedSOPInstanceUID.Count > 0))
				outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)m_AffectedSOPInstanceUID,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			
			if ((m_MessageIDBeingRespondedTo.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) &&
				(m_MessageIDBeingRespondedTo.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_MessageIDBeingRespondedTo.Count > 0))
				outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)m_MessageIDBeingRespondedTo,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			
			if ((m_EventTypeID.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) &&
				(m_EventTypeID.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_EventTypeID.Count > 0))
				outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)m_EventTypeID,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			
			if ((m_Status.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) &&
				(m_Status.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_Status.Count > 0))
				outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)m_Status,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			
			if ((m_OffendingElement.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) &&
				(m_OffendingElement.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_OffendingElement.Count > 0))
				outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)m_OffendingElement,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			
			if ((m_ErrorComment.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) &&
				(m_ErrorComment.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_ErrorComment.Count > 0))
				outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)m_ErrorComment,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
			
			if ((m_AttributeIdentifierList.Mandatory != LorbeRio.Common.Lib.DataElement.Mandatories.DontSend) &&
				(m_AttributeIdentifierList.Mandatory == LorbeRio.Common.Lib.DataElement.Mandatories.ReqEmpty || m_AttributeIdentifierList.Count > 0))
				outputMsg.Add((LorbeRio.Common.Lib.DataElement.DataElementBase)m_AttributeIdentifierList,LorbeRio.Common.Lib.DataElement.Sequence.DupFlag.Replace);
		}
		
		/// <summary>
		/// Copies the base state, then puts the result of each element's Copy() into the target's
		/// fields, replacing the ones Create built. Returns the target so calls can be chained.
		/// </summary>
		public NEventReportRsp CopyTo(NEventReportRsp to)
		{
			base.CopyTo((DIMSEBase)to);
			to.m_AffectedSOPClassUID = (LorbeRio.Common.Lib.DataElement.UI)m_AffectedSOPClassUID.Copy();
			to.m_AffectedSOPInstanceUID = (LorbeRio.Common.Lib.DataElement.UI)m_AffectedSOPInstanceUID.Copy();
			to.m_MessageIDBeingRespondedTo = (LorbeRio.Common.Lib.DataElement.US)m_MessageIDBeingRespondedTo.Copy();
			to.m_EventTypeID = (LorbeRio.Common.Lib.DataElement.US)m_EventTypeID.Copy();
			to.m_Status = (LorbeRio.Common.Lib.DataElement.US)m_Status.Copy();
			to.m_OffendingElement = (LorbeRio.Common.Lib.DataElement.AT)m_OffendingElement.Copy();
			to.m_ErrorComment = (LorbeRio.Common.Lib.DataElement.LO)m_ErrorComment.Copy();
			to.m_AttributeIdentifierList = (LorbeRio.Common.Lib.DataElement.AT)m_AttributeIdentifierList.Copy();
			return to;
		}
		/// <summary>
		/// The new instance runs Create in its constructor, and CopyTo then overwrites all eight
		/// fields with copies of this message's elements.
		/// </summary>
		public override Object Copy()
		{
			return CopyTo(new NEventReportRsp());
		}
		
		/// <summary>
		/// Writes each field's name on its own line with the margin plus two spaces, followed by
		/// that element's own dump at the same deeper margin, using CRLF line ends.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder dumpStr=new StringBuilder();
				
				dumpStr.Append(margin+"  AffectedSOPClassUID\r\n");
				dumpStr.Append(m_AffectedSOPClassUID.Dump(margin+"  "));
				
				dumpStr.Append(margin+"  AffectedSOPInstanceUID\r\n");
				dumpStr.Append(m_AffectedSOPInstanceUID.Dump(margin+"  "));
				
				dumpStr.Append(margin+"  MessageIDBeingRespondedTo\r\n");
				dumpStr.Append(m_MessageIDBeingRespondedTo.Dump(margin+"  "));
				
				dumpStr.Append(margin+"  EventTypeID\r\n");
				dumpStr.Append(m_EventTypeID.Dump(margin+"  "));
				
				dumpStr.Append(margin+"  Status\r\n");
				dumpStr.Append(m_Status.Dump(margin+"  "));
				
				dumpStr.Append(margin+"  OffendingElement\r\n");
				dumpStr.Append(m_OffendingElement.Dump(margin+"  "));
				
				dumpStr.Append(margin+"  ErrorComment\r\n");
				dumpStr.Append(m_ErrorComment.Dump(margin+"  "));
				
				dumpStr.Append(margin+"  AttributeIdentifierList\r\n");
				dumpStr.Append(m_AttributeIdentifierList.Dump(margin+"  "));
				
				return dumpStr.ToString();
			}
			catch (Exception e)
			{
				// The exception is logged only when the subsystem's Trace level check passes. In
				// every case the caller gets a fixed error string rather than the partial text
				// built so far.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Trace))
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem,e);
				return "*** Dump Error ***";
			}
		}
	}
}
