/*
 * Holds three group 0x0000 values of a DIMSE message as data element objects: an unsigned 16-bit
 * message ID being responded to, an unsigned 16-bit status, and a UID. Callers fill them through
 * the Set_ methods, or Read takes them from a parsed Sequence. DoWrite puts them back into an
 * output Sequence after the base class has written its own part. Validate checks each element's
 * value count, Copy builds an independent instance from element copies, and Dump renders them as
 * indented text.
 */
using LorbeRio.Common.Lib.DataElement;
using ApplicationException = System.ApplicationException;
using System;
using System.Text;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DIMSE 
{
	public class CEchoRsp : DIMSEBase
	{
		private US m_MessageIDBeingRespondedTo;
		private US m_Status;
		private UI m_AffectedSOPClassUID;

		public US MessageIDBeingRespondedTo
		{
			get
			{
				return m_MessageIDBeingRespondedTo;
			}
		}

		/// <summary>
		/// Clears any earlier values, so the element ends up holding exactly one value, this one.
		/// </summary>
		public void Set_MessageIDBeingRespondedTo(UInt16 value)
		{
			m_MessageIDBeingRespondedTo.Empty();
			m_MessageIDBeingRespondedTo.Count = 1;
			m_MessageIDBeingRespondedTo[0] = value;
		}

				/// <summary>
				/// Returns the first value, or defaultValue when the element holds none, so an
				/// empty element never makes it throw.
				/// </summary>
				public UInt16 GetFirst_MessageIDBeingRespondedTo(UInt16 defaultValue) 
		{ 
			if (m_MessageIDBeingRespondedTo.Count == 0) 
			{ 
				return defaultValue; 
			} 
			return m_MessageIDBeingRespondedTo[0]; 
		}
		
				/// <summary>
				/// Unlike the overload with a default, an empty element raises ApplicationException
				/// here.
				/// </summary>
				public UInt16 GetFirst_MessageIDBeingRespondedTo() 
		{ 
			if (m_MessageIDBeingRespondedTo.Count == 0) 
			{ 
				throw new ApplicationException("MessageIDBeingRespondedTo is empty"); 
			} 
			return m_MessageIDBeingRespondedTo[0]; 
		}
		
		public US Status
		{
			get
			{
				return m_Status;
			}
		}

		public void Set_Status(UInt16 value)
		{
			m_Status.Empty();
			m_Status.Count = 1;
			m_Status[0] = value;
		}

				public UInt16 GetFirst_Status(UInt16 defaultValue) 
		{ 
			if (m_Status.Count == 0) 
			{ 
				return defaultValue; 
			} 
			return m_Status[0]; 
		}
		
				public UInt16 GetFirst_Status() 
		{ 
			if (m_Status.Count == 0) 
			{ 
				throw new ApplicationException("Status is empty"); 
			} 
			return m_Status[0]; 
		}
		
		public UI AffectedSOPClassUID
		{
			get
			{
				return m_AffectedSOPClassUID;
			}
		}

		public void Set_AffectedSOPClassUID(string value)
		{
			m_AffectedSOPClassUID.Empty();
			m_AffectedSOPClassUID.Count = 1;
			m_AffectedSOPClassUID[0] = value;
		}

				public string GetFirst_AffectedSOPClassUID(string defaultValue) 
		{ 
			if (m_AffectedSOPClassUID.Count == 0) 
			{ 
				return defaultValue; 
			} 
			return m_AffectedSOPClassUID[0]; 
		}
		
				public string GetFirst_AffectedSOPClassUID() 
		{ 
			if (m_AffectedSOPClassUID.Count == 0) 
			{ 
				throw new ApplicationException("AffectedSOPClassUID is empty"); 
			} 
			return m_AffectedSOPClassUID[0]; 
		}
		

		/// <summary>
		/// Create must run here because every accessor and Set_ method dereferences the element
		/// fields it allocates.
		/// </summary>
		public CEchoRsp () : base (0x8030, false)
		{
			Create();
		}

		/// <summary>
		/// Each element gets its element number within group 0x0000 and is marked Req, yet DoWrite
		/// still leaves out a Req element that has no value.
		/// </summary>
		private void Create()
		{
			m_MessageIDBeingRespondedTo = new US(0x0120);
			m_MessageIDBeingRespondedTo.Mandatory = Mandatories.Req;
			m_Status = new US(0x0900);
			m_Status.Mandatory = Mandatories.Req;
			m_AffectedSOPClassUID = new UI(0x0002);
			m_AffectedSOPClassUID.Mandatory = Mandatories.Req;
		}

		public void Validate()
		{
			m_MessageIDBeingRespondedTo.ValidateCount();
			m_Status.ValidateCount();
			m_AffectedSOPClassUID.ValidateCount();
		}

		/// <summary>
		/// Element numbers not listed below are skipped. Each listed one goes to SetDataElement by
		/// ref with its single accepted type, so the field itself may be replaced by the element
		/// that was read.
		/// </summary>
		private void ReadGroup0000(Group group)
		{
			foreach ( DataElementBase de in group  )
			{
				UInt16 e = de.Tag.Element;
				switch ( e )
				{
				case 0x0120:
				{
					Type[] supportedVRs = {typeof(US)};
					SetDataElement(ref m_MessageIDBeingRespondedTo, de, supportedVRs);
					break;
				}
				case 0x0900:
				{
					Type[] supportedVRs = {typeof(US)};
					SetDataElement(ref m_Status, de, supportedVRs);
					break;
				}
				case 0x0002:
				{
					Type[] supportedVRs = {typeof(UI)};
					SetDataElement(ref m_AffectedSOPClassUID, de, supportedVRs);
					break;
				}
				}
			}
		}

		public override void Read(Sequence inputMsg, bool checkDataFlag)
		{
			/* call base class  */
			base.Read(inputMsg,checkDataFlag);

			/* loop through DataElements */
			foreach ( Group group in inputMsg)
			{
				UInt16 groupNr = group.GroupNumber;
				// Elements in any other group are not read by this class.
				if ( groupNr == 0x0000 )
					ReadGroup0000(group);
			}
		}
		
		/// <summary>
		/// Base content is written first. Each element is then added unless it is marked DontSend,
		/// and only if it has values or is marked ReqEmpty. For example, a Req status with Count 0
		/// is left out, while a ReqEmpty one with Count 0 is written empty.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			if ( m_MessageIDBeingRespondedTo.Mandatory != Mandatories.DontSend )
			{
				if ( m_MessageIDBeingRespondedTo.Mandatory == Mandatories.ReqEmpty || m_MessageIDBeingRespondedTo.Count > 0 )
				    outputMsg.Add(m_MessageIDBeingRespondedTo, Sequence.DupFlag.Replace);
			}
			if ( m_Status.Mandatory != Mandatories.DontSend )
			{
				if ( m_Status.Mandatory == Mandatories.ReqEmpty || m_Status.Count > 0 )
				    outputMsg.Add(m_Status, Sequence.DupFlag.Replace);
			}
			if ( m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend )
			{
				if ( m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPClassUID.Count > 0 )
				    outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
			}
		}

		/// <summary>
		/// Copies the base state, then replaces to's element fields with copies of this instance's
		/// elements, and returns to so Copy can hand it back.
		/// </summary>
		public CEchoRsp CopyTo(CEchoRsp to)
		{
			base.CopyTo(to);
			to.m_MessageIDBeingRespondedTo = (US)m_MessageIDBeingRespondedTo.Copy();
			to.m_Status = (US)m_Status.Copy();
			to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
			return to;
		}

		public override object Copy()
		{
			return CopyTo(new CEchoRsp ());
		}

		/// <summary>
		/// Each element's label is followed by that element's own dump, indented two more spaces.
		/// Any exception is logged when the Error level is enabled, and the result becomes a fixed
		/// error marker.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder dump = new StringBuilder();
				dump.Append(margin + "  MessageIDBeingRespondedTo\r\n");
				dump.Append(m_MessageIDBeingRespondedTo.Dump(margin + "  "));
				dump.Append(margin + "  Status\r\n");
				dump.Append(m_Status.Dump(margin + "  "));
				dump.Append(margin + "  AffectedSOPClassUID\r\n");
				dump.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
				return dump.ToString();
			}
			catch(Exception e)
			{
				if ( LogInfo.Subsystem.CheckLevel(LogLevel.Error)) 
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				} 
				return "*** Dump Error ***";
			}
		}
	}
}
