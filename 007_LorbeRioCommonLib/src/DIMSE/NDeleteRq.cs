/*
 * Models an N-DELETE request command message with three command-group elements: requested SOP
 * class UID, requested SOP instance UID and message ID. The constructor passes the command field
 * to the base class, sets the matching response tag and creates all three elements as required.
 * Read fills the elements from group 0x0000 of an incoming sequence, and DoWrite adds them to an
 * outgoing one according to each element's Mandatory setting. Copy and Dump work over the same
 * three fields.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DIMSE
{
	/// <summary>
	/// Summary description for NDeleteRq.
	/// </summary>
	public class NDeleteRq : DIMSEBase
	{
		// internal storage

		private DataElement.UI m_RequestedSOPClassUID;
		private DataElement.UI m_RequestedSOPInstanceUID;
		private DataElement.US m_MessageID;
		// external interface

		//Unique Identifier
		public DataElement.UI RequestedSOPClassUID
		{
			get {return m_RequestedSOPClassUID;}
		}
		
		public void Set_RequestedSOPClassUID(string value)
		{
			// Clearing and then setting Count to 1 leaves exactly one value, so any earlier values
			// are replaced rather than appended to.
			m_RequestedSOPClassUID.Empty();
			m_RequestedSOPClassUID.Count = 1;
			m_RequestedSOPClassUID[0] = value; 
		}
		
		/// <summary>
		/// Returns defaultValue when the element holds no values; the overload without a default
		/// throws ApplicationException instead. The same set and get pattern repeats below for the
		/// instance UID and the message ID.
		/// </summary>
		public string GetFirst_RequestedSOPClassUID(string defaultValue)
		{
			if (m_RequestedSOPClassUID.Count == 0)
				return defaultValue;

			return (string)m_RequestedSOPClassUID[0];
		}

		public string GetFirst_RequestedSOPClassUID()
		{
			if (m_RequestedSOPClassUID.Count == 0)
				throw new ApplicationException("RequestedSOPClassUID is empty");

			return (string)m_RequestedSOPClassUID[0];
		}

		//Unique Identifier
		public DataElement.UI RequestedSOPInstanceUID
		{
			get {return m_RequestedSOPInstanceUID;}
		}
		
		public void Set_RequestedSOPInstanceUID(string value)
		{
			m_RequestedSOPInstanceUID.Empty();
			m_RequestedSOPInstanceUID.Count = 1;
			m_RequestedSOPInstanceUID[0] = value; 
		}
		
		public string GetFirst_RequestedSOPInstanceUID(string defaultValue)
		{
			if (m_RequestedSOPInstanceUID.Count == 0)
				return defaultValue;

			return (string)m_RequestedSOPInstanceUID[0];
		}

		public string GetFirst_RequestedSOPInstanceUID()
		{
			if (m_RequestedSOPInstanceUID.Count == 0)
				throw new ApplicationException("RequestedSOPInstanceUID is empty");

			return (string)m_RequestedSOPInstanceUID[0];
		}

		//Unsigned Short
		public DataElement.US MessageID
		{
			get {return m_MessageID;}
		}
		
		public void Set_MessageID(ushort value)
		{
			m_MessageID.Empty();
			m_MessageID.Count = 1;
			m_MessageID[0] = value; 
		}
		
		public ushort GetFirst_MessageID(ushort defaultValue)
		{
			if (m_MessageID.Count == 0)
				return defaultValue;

			return (ushort)m_MessageID[0];
		}

		public ushort GetFirst_MessageID()
		{
			if (m_MessageID.Count == 0)
				throw new ApplicationException("MessageID is empty");

			return (ushort)m_MessageID[0];
		}


		public NDeleteRq() : base(0x0150u, false)	// N-DELETE-RQ
		{
			RspTag = 0x8150;	// N-DELETE-RSP
			// The elements must be created here because the accessors, Read, DoWrite, Copy and
			// Dump all dereference them without a null check.
			Create();
		}
		
		private void Create()
		{
			m_RequestedSOPClassUID = new UI((DataElement.DicomTag)0x03);
			m_RequestedSOPClassUID.Mandatory = Mandatories.Req;

			m_RequestedSOPInstanceUID = new UI((DataElement.DicomTag)0x1001);
			m_RequestedSOPInstanceUID.Mandatory = Mandatories.Req;

			m_MessageID = new US((DataElement.DicomTag)0x0110);
			m_MessageID.Mandatory = Mandatories.Req;
		}
		
		public void Validate()
		{
			m_RequestedSOPClassUID.ValidateCount();
			m_RequestedSOPInstanceUID.ValidateCount();
			m_MessageID.ValidateCount();
		}

		void ReadGroup0000(Group group)
		{
			foreach (DataElementBase de in group)
			{
				Type[] allowedTypes;

				// Only the element number is matched because Read calls this for group 0x0000
				// alone. Elements with other numbers are skipped, and each case passes
				// SetDataElement the single element type accepted for that field.
				ushort element = de.Tag.Element;
				switch (element)
				{
					case (ushort)0x03: // Unique Identifier
						allowedTypes = new Type[] {typeof(UI)};
						SetDataElement(ref m_RequestedSOPClassUID, de, allowedTypes);
						break;
					case (ushort)0x1001: // Unique Identifier
						allowedTypes = new Type[] {typeof(UI)};
						SetDataElement(ref m_RequestedSOPInstanceUID, de, allowedTypes);
						break;
					case (ushort)0x0110: // Unsigned Short
						allowedTypes = new Type[] {typeof(US)};
						SetDataElement(ref m_MessageID, de, allowedTypes);
						break;
				}
			}
		}

		public override void Read(DataElement.Sequence inputMsg, bool checkDataFlag)
		{
			base.Read(inputMsg, checkDataFlag);
			// Groups other than the command group are ignored here after the base read.
			foreach (Group group in inputMsg)
			{
				ushort groupNum = group.GroupNumber;
				switch (groupNum)
				{
					case 0x0000: // Command Group
						ReadGroup0000(group);
						break;
				}
			}
		}

		public override void DoWrite(DataElement.Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			
			// An element is written unless marked DontSend. ReqEmpty sends it even with no values,
			// while any other setting, including the Req set in Create, sends it only when Count
			// is above zero; so a request with no message ID set omits that element.
			if (m_RequestedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_RequestedSOPClassUID.Mandatory == Mandatories.ReqEmpty) ||
					(m_RequestedSOPClassUID.Count > 0))
				{
					outputMsg.Add(m_RequestedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			
			if (m_RequestedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_RequestedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) ||
					(m_RequestedSOPInstanceUID.Count > 0))
				{
					outputMsg.Add(m_RequestedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			
			if (m_MessageID.Mandatory != Mandatories.DontSend)
			{
				if ((m_MessageID.Mandatory == Mandatories.ReqEmpty) ||
					(m_MessageID.Count > 0))
				{
					outputMsg.Add(m_MessageID, Sequence.DupFlag.Replace);
				}
			}
			
		}
		
		public NDeleteRq CopyTo(NDeleteRq to)
		{
			base.CopyTo(to);
			
			// The target's constructor-created elements are replaced by copies of this message's
			// elements, and the target is returned for chaining.
			to.m_RequestedSOPClassUID = (UI)this.m_RequestedSOPClassUID.Copy();
			to.m_RequestedSOPInstanceUID = (UI)this.m_RequestedSOPInstanceUID.Copy();
			to.m_MessageID = (US)this.m_MessageID.Copy();
			return to;
		}

		public override Object Copy()
		{
			return CopyTo(new NDeleteRq());
		}

		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(margin + "  RequestedSOPClassUID\r\n");
				sb.Append(m_RequestedSOPClassUID.Dump(margin + "  "));
				sb.Append(margin + "  RequestedSOPInstanceUID\r\n");
				sb.Append(m_RequestedSOPInstanceUID.Dump(margin + "  "));
				sb.Append(margin + "  MessageID\r\n");
				sb.Append(m_MessageID.Dump(margin + "  "));
				return sb.ToString();
			}
			catch (Exception e)
			{
				// Any failure while dumping is logged at error level, and a fixed marker string is
				// returned instead of throwing.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
	}
}
