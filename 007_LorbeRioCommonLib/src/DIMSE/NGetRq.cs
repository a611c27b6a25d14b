/*
 * Represents an N-GET request command as four group 0x0000 elements: requested SOP class UID,
 * requested SOP instance UID, message ID and attribute identifier list. The constructor creates
 * each element once, and Read or CopyTo can later replace it outright. Incoming data goes through
 * Read, which lets the base class read first and then routes each group 0x0000 element to the
 * matching field by its element number. Outgoing data goes through DoWrite, which adds each field
 * to the output sequence according to its Mandatory setting and value count. The Set_ and
 * GetFirst_ methods treat every element as single-valued, and Validate hands each element to its
 * own ValidateCount.
 */
using System;
using System.Text;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;

namespace LorbeRio.Common.Lib.DIMSE
{
	/// <summary>
	/// N-GET-RQ DIMSE
	/// </summary>
	// Required Parameter
	// * RequestedSOPClassUID
	// * RequestedSOPInstanceUID
	// * MessageID
	// * AttributeIdentifierList
	public class NGetRq:DIMSEBase
	{
		#region Private Parameter
		/// <summary>
		/// Create assigns every one of these fields, so none is null after construction. Read
		/// (through SetDataElement by ref) and CopyTo can put new instances in their place, so an
		/// object a caller got from a getter may no longer be the live field after those calls.
		/// </summary>
		private DataElement.UI m_RequestedSOPClassUID;
		private DataElement.UI m_RequestedSOPInstanceUID;
		private DataElement.US m_MessageID;
		private DataElement.AT m_AttributeIdentifierList;
        
		#endregion

		#region Require method
		/// <summary>
		/// RequestedSOPClassUID
		/// </summary>
		public DataElement.UI RequestedSOPClassUID
		{
			get
			{
				return m_RequestedSOPClassUID;
			}
		}
		/// <summary>
		/// Set RequestedSOPClassUID
		/// </summary>
		public void Set_RequestedSOPClassUID(string value)
		{
			// Replaces any existing values with exactly one. The element is cleared first, resized
			// to one slot so index 0 exists, and then index 0 is written. Calling it twice keeps
			// only the second value.
			m_RequestedSOPClassUID.Empty();
			m_RequestedSOPClassUID.Count = 1;
			m_RequestedSOPClassUID[0] = value;
		}

		/// <summary>
		/// Get First RequestedSOPClassUID
		/// </summary>
		public string GetFirst_RequestedSOPClassUID(string defaultValue)
		{
			// Lenient read: an element with no values gives back defaultValue instead of failing.
			// If the element holds [a, b], only a is returned.
			if (m_RequestedSOPClassUID.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_RequestedSOPClassUID[0];
			}
		}

		/// <summary>
		/// Get First RequestedSOPClassUID
		/// </summary>
		public string GetFirst_RequestedSOPClassUID()
		{
			// Strict read: an empty element raises ApplicationException, so call this only where a
			// value must already have been set or read.
			if (m_RequestedSOPClassUID.Count == 0)
			{
				throw new System.ApplicationException("RequestedSOPClassUID is empty");
			}
			return m_RequestedSOPClassUID[0];
		}

		/// <summary>
		/// RequestedSOPInstanceUID
		/// </summary>
		public DataElement.UI RequestedSOPInstanceUID
		{
			get
			{
				return m_RequestedSOPInstanceUID;
			}
		}
		/// <summary>
		/// Set RequestedSOPInstanceUID
		/// </summary>
		public void Set_RequestedSOPInstanceUID(string value)
		{
			m_RequestedSOPInstanceUID.Empty();
			m_RequestedSOPInstanceUID.Count = 1;
			m_RequestedSOPInstanceUID[0] = value;
		}

		/// <summary>
		/// Get First RequestedSOPInstanceUID
		/// </summary>
		public string GetFirst_RequestedSOPInstanceUID(string defaultValue)
		{
			if (m_RequestedSOPInstanceUID.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_RequestedSOPInstanceUID[0];
			}
		}

		/// <summary>
		/// Get First RequestedSOPInstanceUID
		/// </summary>
		public string GetFirst_RequestedSOPInstanceUID()
		{
			if (m_RequestedSOPInstanceUID.Count == 0)
			{
				throw new System.ApplicationException("RequestedSOPInstanceUID is empty");
			}
			return m_RequestedSOPInstanceUID[0];
		}

		/// <summary>
		/// MessageID
		/// </summary>
		public DataElement.US MessageID
		{
			get
			{
				return m_MessageID;
			}
		}
		/// <summary>
		/// Set MessageID
		/// </summary>
		public void Set_MessageID(UInt16 value)
		{
			// Same single-value replace as the UID setters. Any UInt16 from 0 to 65535 is accepted
			// without a range check here.
			m_MessageID.Empty();
			m_MessageID.Count = 1;
			m_MessageID[0] = value;
		}

		/// <summary>
		/// Get First MessageID
		/// </summary>
		public UInt16 GetFirst_MessageID(UInt16 defaultValue)
		{
			if (m_MessageID.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_MessageID[0];
			}
		}

		/// <summary>
		/// Get First MessageID
		/// </summary>
		public UInt16 GetFirst_MessageID()
		{
			if (m_MessageID.Count == 0)
			{
				throw new System.ApplicationException("MessageID is empty");
			}
			return m_MessageID[0];
		}

		/// <summary>
		/// AttributeIdentifierList
		/// </summary>
		public DataElement.AT AttributeIdentifierList
		{
			get
			{
				return m_AttributeIdentifierList;
			}
		}
		/// <summary>
		/// Set AttributeIdentifierList
		/// </summary>
		public void Set_AttributeIdentifierList(DataElement.AT.AttributeTag value)
		{
			// This setter always leaves exactly one tag. To send several tags, fill the AT object
			// returned by AttributeIdentifierList directly.
			m_AttributeIdentifierList.Empty();
			m_AttributeIdentifierList.Count = 1;
			m_AttributeIdentifierList[0] = value;
		}

		/// <summary>
		/// Get First AttributeIdentifierList
		/// </summary>
		public DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList(DataElement.AT.AttributeTag defaultValue)
		{
			if (m_AttributeIdentifierList.Count == 0)
			{
				return defaultValue;
			}
			else
			{
				return m_AttributeIdentifierList[0];
			}
		}

		/// <summary>
		/// Get First AttributeIdentifierList
		/// </summary>
		public DataElement.AT.AttributeTag GetFirst_AttributeIdentifierList()
		{
			if (m_AttributeIdentifierList.Count == 0)
			{
				throw new System.ApplicationException("AttributeIdentifierList is empty");
			}
			return m_AttributeIdentifierList[0];
		}

		#endregion

		#region Constructer
		/// <summary>
		/// NGetRq constructer
		/// </summary>
		public NGetRq()
			:base(Commands.NGetRQ,false)
		{
			// Sets the base-class RspTag for this command before Create builds the elements that
			// every other member uses without null checks.
			RspTag = 0x8110;

			Create();
		}
		#endregion

		#region Private Method 
		/// <summary>
		/// Create Parameter
		/// </summary>
		private void Create()
		{
			// RequestedSOPClassUID
			m_RequestedSOPClassUID										= new UI(DicomTag.RequestedSOPClassUID);
			// All four elements are marked Req, so DoWrite leaves out any of them that still has
			// Count 0. Changing one to ReqEmpty would make it be written even when empty, and
			// DontSend would drop it from output entirely.
			m_RequestedSOPClassUID.Mandatory							= Mandatories.Req;
			// RequestedSOPInstanceUID
			m_RequestedSOPInstanceUID									= new UI(DicomTag.RequestedSOPInstanceUID);
			m_RequestedSOPInstanceUID.Mandatory							= Mandatories.Req;
			// MessageID
			m_MessageID													= new US(DicomTag.MessageID);
			m_MessageID.Mandatory										= Mandatories.Req;
			// AttributeIdentifierList
			m_AttributeIdentifierList									= new AT(DicomTag.AttributeIdentifierList);
			m_AttributeIdentifierList.Mandatory							= Mandatories.Req;
		}

		/// <summary>
		/// Validate Parameter
		/// </summary>
		public void Validate()
		{
			// RequestedSOPClassUID
			m_RequestedSOPClassUID.ValidateCount();
			// RequestedSOPInstanceUID
			m_RequestedSOPInstanceUID.ValidateCount();
			// MessageID
			m_MessageID.ValidateCount();
			// AttributeIdentifierList
			m_AttributeIdentifierList.ValidateCount();
		}

		/// <summary>
		/// Read Group 0x0000 Data Element
		/// </summary>
		private new void ReadGroup0000(Group group)
		{
			// The caller has already limited this to group 0x0000, so only the element part of
			// each tag is switched on, and unmatched element numbers are ignored here.
			// SetDataElement gets the field by ref together with the accepted type. The `new`
			// modifier hides the base member of the same name, and Read calls this version.
			foreach(DataElementBase de in group)
			{
				UInt16 element = de.Tag.Element;
				switch(element)
				{
					case 0x0003:
						SetDataElement(ref m_RequestedSOPClassUID,de, new Type[1] { typeof(UI) });
						break;
					case 0x1001:
						SetDataElement(ref m_RequestedSOPInstanceUID,de, new Type[1] { typeof(UI) });
						break;
					case 0x0110:
						SetDataElement(ref m_MessageID,de, new Type[1] { typeof(US) });
						break;
					case 0x1005:
						SetDataElement(ref m_AttributeIdentifierList,de, new Type[1] { typeof(AT) });
						break;
				}
			}
		}

		#endregion

		#region Method of Interface DIMSEBase
		/// <summary>
		/// Read Data from message
		/// </summary>
		public override void Read(Sequence inputMsg,bool checkDataFlag)
		{
			// Base reading runs first, with checkDataFlag passed only to it. After that, this loop
			// looks only at group 0x0000, and every other group number falls through the switch
			// untouched.
			base.Read(inputMsg,checkDataFlag);

			foreach(Group group in inputMsg)
			{
				UInt16 groupNumber = group.GroupNumber;
				switch(groupNumber)
				{
					case 0x0000:
						ReadGroup0000(group);
						break;
				}
			}
		}

		/// <summary>
		/// Write Function
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			// Call Base Write
			base.DoWrite(outputMsg);

			// RequestedSOPClassUID
			if (m_RequestedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				// Example under the Req setting from Create: with Count 0 nothing is added, and
				// once a setter has run, Count is 1 and the element is added with DupFlag.Replace.
				if ((m_RequestedSOPClassUID.Mandatory == Mandatories.ReqEmpty) ||
					(m_RequestedSOPClassUID.Count > 0 ))
				{
					// Add Value to Parent
					outputMsg.Add(m_RequestedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}

			// RequestedSOPInstanceUID
			if (m_RequestedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_RequestedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) ||
					(m_RequestedSOPInstanceUID.Count > 0 ))
				{
					// Add Value to Parent
					outputMsg.Add(m_RequestedSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}

			// MessageID
			if (m_MessageID.Mandatory != Mandatories.DontSend)
			{
				if ((m_MessageID.Mandatory == Mandatories.ReqEmpty) ||
					(m_MessageID.Count > 0 ))
				{
					// Add Value to Parent
					outputMsg.Add(m_MessageID, Sequence.DupFlag.Replace);
				}
			}

			// AttributeIdentifierList
			if (m_AttributeIdentifierList.Mandatory != Mandatories.DontSend)
			{
				if ((m_AttributeIdentifierList.Mandatory == Mandatories.ReqEmpty) ||
					(m_AttributeIdentifierList.Count > 0 ))
				{
					// Add Value to Parent
					outputMsg.Add(m_AttributeIdentifierList, Sequence.DupFlag.Replace);
				}
			}
		}

		/// <summary>
		/// Copy to
		/// </summary>
		public NGetRq CopyTo(NGetRq to)
		{
			// Base state is copied first. Each element is then cloned through Copy and cast back
			// to its concrete type, and the clone replaces the target's instance instead of
			// filling it in place. Returning `to` lets Copy chain the call.
			base.CopyTo(to);

			// RequestedSOPClassUID
			to.m_RequestedSOPClassUID							= (UI)m_RequestedSOPClassUID.Copy();
			// RequestedSOPInstanceUID
			to.m_RequestedSOPInstanceUID						= (UI)m_RequestedSOPInstanceUID.Copy();
			// MessageID
			to.m_MessageID										= (US)m_MessageID.Copy();
			// AttributeIdentifierList
			to.m_AttributeIdentifierList						= (AT)m_AttributeIdentifierList.Copy();

			return to;
		}
		/// <summary>
		/// Copy
		/// </summary>
		public override object Copy()
		{
			// The constructor of the new instance builds fresh elements, and CopyTo then throws
			// them away in favour of the copies.
			return CopyTo(new NGetRq());
		}


		/// <summary>
		/// Memory Dump
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				// Each element gets a label line indented by margin plus two spaces, and its own
				// dump uses that same deeper margin. For example, a margin of two spaces puts the
				// labels at four spaces.
				StringBuilder sb = new StringBuilder();
				
				// Dump RequestedSOPClassUID
				sb.Append(margin+"  RequestedSOPClassUID\r\n");
				sb.Append(m_RequestedSOPClassUID.Dump(margin+"  "));
				// Dump RequestedSOPInstanceUID
				sb.Append(margin+"  RequestedSOPInstanceUID\r\n");
				sb.Append(m_RequestedSOPInstanceUID.Dump(margin+"  "));
				// Dump MessageID
				sb.Append(margin+"  MessageID\r\n");
				sb.Append(m_MessageID.Dump(margin+"  "));
				// Dump AttributeIdentifierList
				sb.Append(margin+"  AttributeIdentifierList\r\n");
				sb.Append(m_AttributeIdentifierList.Dump(margin+"  "));

				return sb.ToString();
			}
			catch (Exception e)
			{
				// On any exception, the partial text is dropped. The error is logged only if the
				// subsystem's error level is enabled, and the caller gets a fixed marker string
				// instead.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, e);
				}
				return "*** Dump Error ***";
			}
		}
        #endregion
    }
}
