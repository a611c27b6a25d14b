#region Using directives

using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Logger;

#endregion Using directives

#pragma warning disable 1591

namespace LorbeRio.Common.Lib.DIMSE
{
	/// <summary>
	/// C-MOVE request command. The base is given command field 0x0021 and false, and the matching
	/// response is identified by 0x8021, which is the request value with the high bit set.
	/// </summary>
	public class CMoveRq : DIMSEBase
	{
	#region Member Variables
///
//	<summary>	The message identifier. </summary>
	private US m_MessageID;
	
	///
//	<summary>	Destination for the move. </summary>
	private AE m_MoveDestination;
	
	///
//	<summary>	The affected SOP class UID. </summary>
	private UI m_AffectedSOPClassUID;
	
	///
//	<summary>	The priority. </summary>
	private US m_Priority;
	#endregion
	
		#region Properties
	///
//	<summary>	Gets the message identifier. </summary>
//
//	<value>	The message identifier. </value>
	public US MessageID
            {
	        get { return m_MessageID; }
	}
	
	///
//	<summary>	Sets the identifier of the message. </summary>
//
//	<param name="value">	The value. </param>
	public void Set_MessageID(ushort value)
	{
		// Setting a value always discards earlier values first, so after this call the element
		// holds exactly one value.
		m_MessageID.Empty();
		m_MessageID.Count = 1;
		m_MessageID[0] = value;
	}
	
	///
//	<summary>	Gets the first message identifier. </summary>
//
//	<param name="defaultValue">	The default value. </param>
//
//	<returns>	The first message identifier. </returns>
	public ushort GetFirst_MessageID(ushort defaultValue)
	{
		// An element that was never set or read has Count 0. This overload returns the caller's
		// fallback instead of throwing.
		if (m_MessageID.Count == 0)
			return defaultValue;
		return m_MessageID[0];
	}
	
	///
//	<summary>	Gets the first message identifier. </summary>
//
//	<returns>	The first message identifier. </returns>
	public ushort GetFirst_MessageID()
	{
		// Unlike the overload that takes a default, this one throws ApplicationException when the
		// element is empty.
		if (m_MessageID.Count == 0)
			throw new ApplicationException("MessageID is empty");
		return m_MessageID[0];
	}
	
	///
//	<summary>	Gets the move destination. </summary>
//
//	<value>	Destination for the move. </value>
	public AE MoveDestination
        {
	        get { return m_MoveDestination; }
	}
	
	///
//	<summary>	Sets the move destination. </summary>
//
//	<param name="value">	The value. </param>
	public void Set_MoveDestination(string value)
	{
		// Replaces any existing values so that exactly one destination AE title is held.
		m_MoveDestination.Empty();
		m_MoveDestination.Count = 1;
		m_MoveDestination[0] = value;
	}
	
	///
//	<summary>	Gets the first move destination. </summary>
//
//	<param name="defaultValue">	The default value. </param>
//
//	<returns>	The first move destination. </returns>
	public string GetFirst_MoveDestination(string defaultValue)
	{
		if (m_MoveDestination.Count == 0)
			return defaultValue;
		return m_MoveDestination[0];
	}
	
	///
//	<summary>	Gets the first move destination. </summary>
//
//	<returns>	The first move destination. </returns>
	public string GetFirst_MoveDestination()
	{
		// Throws ApplicationException when no move destination has been set or read.
		if (m_MoveDestination.Count == 0)
			throw new ApplicationException("MoveDestination is empty");
		return m_MoveDestination[0];
	}
	
	///
//	<summary>	Gets the affected SOP class UID. </summary>
//
//	<value>	The affected SOP class UID. </value>
	public UI AffectedSOPClassUID
        {
	        get { return m_AffectedSOPClassUID; }
	}
	
	///
//	<summary>	Sets the affected SOP class UID. </summary>
//
//	<param name="value">	The value. </param>
	public void Set_AffectedSOPClassUID(string value)
	{
		m_AffectedSOPClassUID.Empty();
		m_AffectedSOPClassUID.Count = 1;
		m_AffectedSOPClassUID[0] = value;
	}
	
	///
//	<summary>	Gets the first affected SOP class UID. </summary>
//
//	<param name="defaultValue">	The default value. </param>
//
//	<returns>	The first affected SOP class UID. </returns>
	public string GetFirst_AffectedSOPClassUID(string defaultValue)
	{
		if (m_AffectedSOPClassUID.Count == 0)
			return defaultValue;
		return m_AffectedSOPClassUID[0];
	}
	
	///
//	<summary>	Gets the first affected SOP class UID. </summary>
//
//	<returns>	The first affected SOP class UID. </returns>
	public string GetFirst_AffectedSOPClassUID()
	{
		if (m_AffectedSOPClassUID.Count == 0)
			throw new ApplicationException("AffectedSOPClassUID is empty");
		return m_AffectedSOPClassUID[0];
	}
	
	///
//	<summary>	Gets the priority. </summary>
//
//	<value>	The priority. </value>
	public US Priority
        {
	        get { return m_Priority; }
	}
	
	///
//	<summary>	Sets the priority. </summary>
//
//	<param name="value">	The value. </param>
	public void Set_Priority(ushort value)
	{
		m_Priority.Empty();
		m_Priority.Count = 1;
		m_Priority[0] = value;
	}
	
	///
//	<summary>	Gets the first priority. </summary>
//
//	<param name="defaultValue">	The default value. </param>
//
//	<returns>	The first priority. </returns>
	public ushort GetFirst_Priority(ushort defaultValue)
	{
		if (m_Priority.Count == 0)
			return defaultValue;
		return m_Priority[0];
	}
	
	///
//	<summary>	Gets the first priority. </summary>
//
//	<returns>	The first priority. </returns>
	public ushort GetFirst_Priority()
	{
		if (m_Priority.Count == 0)
			throw new ApplicationException("Priority is empty");
		return m_Priority[0];
	}
	#endregion
	
#region Construction and Destruction workers

	
	#region Constructors
/// <summary>
/// Create must run after the base constructor, because every element field is null until it does.
/// Copy relies on this constructor to build the target object.
/// </summary>
public CMoveRq() : base( 0x0021, false )
		{
			// Set the rsp SOP cmd field
			RspTag = 0x8021;

			// Create the DIMSE
			Create();
		}
	#endregion
	
		#region Create
/// <summary>
/// Element numbers here must match the cases in ReadGroup0000, or incoming values will not be
/// stored in these fields. AffectedSOPClassUID is Optional here, while CFindRq marks it Req.
/// </summary>
private void Create()
		{
			// Create the DataElements
			m_MessageID = new US (0x0110);
			m_MessageID.Mandatory = Mandatories.Req;
			m_MoveDestination = new AE (0x0600);
			m_MoveDestination.Mandatory = Mandatories.Req;
			m_AffectedSOPClassUID = new UI (0x0002);
			m_AffectedSOPClassUID.Mandatory = Mandatories.Optional;
			m_Priority = new US (0x0700);
			m_Priority.Mandatory = Mandatories.Req;
		}
	#endregion
	#endregion
	
	#region Public Services
	///
//	<summary>	Validates this object. </summary>
	public void Validate()
	{
		// Validate the count of each data element, subsequent index items
		// are not checked to see if they're empty (must only have contigous values)
		m_MessageID.ValidateCount();
		// Only value counts are checked. Whether indexed values are empty is not checked.
		m_MoveDestination.ValidateCount();
		m_AffectedSOPClassUID.ValidateCount();
		m_Priority.ValidateCount();
	}
	#endregion
	
#region IReadable Members

	
	#region Read
/// <summary>
/// Only elements of group 0000 with the four numbers below are taken. Other element numbers are
/// skipped without any error.
/// </summary>
private void ReadGroup0000(Group group)
		{
			foreach (DataElementBase de in group)
			{
				// Get the data element number
				ushort deNumber = de.Tag.Element;

				// Set the data element contents
				switch (deNumber)
				{
					case 0x0110:
						// The type array lists which element classes this slot may accept from the
						// read message.
						SetDataElement(ref m_MessageID, de, new Type[] { typeof (US) });
						break;
					case 0x0600:
						SetDataElement(ref m_MoveDestination, de, new Type[] { typeof (AE) });
						break;
					case 0x0002:
						SetDataElement(ref m_AffectedSOPClassUID, de, new Type[] { typeof (UI) });
						break;
					case 0x0700:
						SetDataElement(ref m_Priority, de, new Type[] { typeof (US) });
						break;
				}
			}
		}
	
		///
//	<summary>	Reads. </summary>
//
//	<param name="inputMsg">	 	Message describing the input. </param>
//	<param name="checkDataFlag">	True to check data flag. </param>
		public override void Read(Sequence inputMsg, bool checkDataFlag)
		{
			// The base is read first. The switch below then fills only this class's own command
			// fields.
			base.Read(inputMsg, checkDataFlag);

			foreach (Group group in inputMsg)
			{	
				// Get the group number
				ushort groupNumber = group.GroupNumber;
	
				// Groups other than 0000 are ignored by this class.
				switch (groupNumber)
				{
					case 0x0000:
						ReadGroup0000(group);
						break;
				};
			}	
		}
	#endregion
	#endregion
	
#region IWriteable Members

	
		///
//	<summary>	Writes. </summary>
//
//	<param name="outputMsg">	Message describing the output. </param>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);

			// Write the MessageID DataElement, group 0000  DICOM 3.0 Part 7: section 9.1.2
			if (m_MessageID.Mandatory != Mandatories.DontSend)
			{
				// An element is written if it holds values, or if it is marked ReqEmpty, in which
				// case it is sent even when empty. DontSend suppresses it entirely. Replace
				// overwrites an element with the same tag that is already in outputMsg.
				if ((m_MessageID.Mandatory == Mandatories.ReqEmpty) || (m_MessageID.Count > 0))
				{
					outputMsg.Add(m_MessageID, Sequence.DupFlag.Replace);
				}
			}
			
			// Write the MoveDestination DataElement, group 0000  DICOM 3.0 Part 7: section 9.1.2
			if (m_MoveDestination.Mandatory != Mandatories.DontSend)
			{
				if ((m_MoveDestination.Mandatory == Mandatories.ReqEmpty) || (m_MoveDestination.Count > 0))
				{
					outputMsg.Add(m_MoveDestination, Sequence.DupFlag.Replace);
				}
			}
			
			// Write the AffectedSOPClassUID DataElement, group 0000  DICOM 3.0 Part 7: section 9.1.2
			if (m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty) || (m_AffectedSOPClassUID.Count > 0))
				{
					outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			
			// Write the Priority DataElement, group 0000  DICOM 3.0 Part 7: section 9.1.2
			if (m_Priority.Mandatory != Mandatories.DontSend)
			{
				if ((m_Priority.Mandatory == Mandatories.ReqEmpty) || (m_Priority.Count > 0))
				{
					outputMsg.Add(m_Priority, Sequence.DupFlag.Replace);
				}
			}
		}
	
	#region Copy
/// <summary>
/// Each element is replaced by its own Copy, so the target does not share element objects with this
/// instance. Returns the same object it was given.
/// </summary>
public CMoveRq CopyTo(CMoveRq to)
	{
		base.CopyTo(to);

		// this.m_MessageID
		to.m_MessageID = (US) m_MessageID.Copy();

		// this.m_MoveDestination
		to.m_MoveDestination = (AE) m_MoveDestination.Copy();

		// this.m_AffectedSOPClassUID
		to.m_AffectedSOPClassUID = (UI) m_AffectedSOPClassUID.Copy();

		// this.m_Priority
		to.m_Priority = (US) m_Priority.Copy();
		
		return to;
	}
	
		///
//	<summary>	Copies this object. </summary>
//
//	<returns>	A copy of this object. </returns>
		public override object Copy()
	{
		return this.CopyTo(new CMoveRq());
	}
	#endregion
	#endregion
#region IDumpable Members

	#region Custom Dump Method
/// <summary>
/// Any exception is logged at Error level and turned into a marker string, so dumping never throws
/// to the caller.
/// </summary>
public string Dump(string margin)
	{
		try
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
		
			// Each element name is followed by that element's own dump, indented two extra spaces.
			builder.Append( margin + "  MessageID\r\n");
			builder.Append( m_MessageID.Dump(margin + "  "));
			builder.Append( margin + "  MoveDestination\r\n");
			builder.Append( m_MoveDestination.Dump(margin + "  "));
			builder.Append( margin + "  AffectedSOPClassUID\r\n");
			builder.Append( m_AffectedSOPClassUID.Dump(margin + "  "));
			builder.Append( margin + "  Priority\r\n");
			builder.Append( m_Priority.Dump(margin + "  "));
			return builder.ToString() ;
		}
		catch (Exception ex)
		{
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
			{
				LogMsg.Error(LogInfo.Subsystem, ex);
			}	
			
			return "*** Dump Error ***";
		}
	}
	#endregion
	#endregion
}
}
