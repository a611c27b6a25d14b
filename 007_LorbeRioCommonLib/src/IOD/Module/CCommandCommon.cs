/*
 * Models a module of seven command data elements held in private fields: two UIDs, one application
 * entity and four unsigned shorts, all created by the constructor. Read sends group 0 of an
 * incoming sequence to ReadGroup0000, which matches each element number to a field. DoWrite adds
 * back only the fields whose Mandatory setting and value count call for it. Callers set single
 * values through the Set_ methods and read them through the GetFirst_ pairs, one overload
 * returning a default and one throwing when empty.
 */
using System;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.Misc;

namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CCommandCommon : IODModuleBase
	{
		#region Object Properties/Methods

		private UI m_AffectedSOPClassUID;
		private UI m_AffectedSOPInstanceUID;
		private US m_MessageID;
		private US m_Priority;
		private AE m_MoveOriginatorApplicationEntity;
		private US m_MoveOriginatorMessageID;
		private US m_Status;

		public UI AffectedSOPClassUID
		{
			get { return m_AffectedSOPClassUID; }
		}

		/// <summary>
		/// Clears any values already held, then stores the given string as the only value, so Count
		/// is 1 after the call whatever it was before; for example, two held UIDs become one.
		/// </summary>
		public void Set_AffectedSOPClassUID(string value)
		{
			m_AffectedSOPClassUID.Empty();
			m_AffectedSOPClassUID.Count = 1;
			m_AffectedSOPClassUID[0] = value;
		}

		/// <summary>
		/// Returns the first value, or defaultValue when the element holds none, so it never throws
		/// on an empty element.
		/// </summary>
		public string GetFirst_AffectedSOPClassUID(string defaultValue)
		{
			if (m_AffectedSOPClassUID.Count == 0) return defaultValue;
			return m_AffectedSOPClassUID[0];
		}

		/// <summary>
		/// Unlike the overload above, an empty element raises ApplicationException naming the
		/// field, for callers that cannot proceed without the value.
		/// </summary>
		public string GetFirst_AffectedSOPClassUID()
		{
			if (m_AffectedSOPClassUID.Count == 0) throw new ApplicationException("AffectedSOPClassUID is empty");
				return m_AffectedSOPClassUID[0];
		}

		public UI AffectedSOPInstanceUID
		{
			get { return m_AffectedSOPInstanceUID; }
		}

		public void Set_AffectedSOPInstanceUID(string value)
		{
			m_AffectedSOPInstanceUID.Empty();
			m_AffectedSOPInstanceUID.Count = 1;
			m_AffectedSOPInstanceUID[0] = value;
		}

		public string GetFirst_AffectedSOPInstanceUID(string defaultValue)
		{
			if (m_AffectedSOPInstanceUID.Count == 0) return defaultValue;
			return m_AffectedSOPInstanceUID[0];
		}

		public string GetFirst_AffectedSOPInstanceUID()
		{
			if (m_AffectedSOPInstanceUID.Count == 0) throw new ApplicationException("AffectedSOPInstanceUID is empty");
				return m_AffectedSOPInstanceUID[0];
		}

		public US MessageID
		{
			get { return m_MessageID; }
		}

		public void Set_MessageID(ushort value)
		{
			m_MessageID.Empty();
			m_MessageID.Count = 1;
			m_MessageID[0] = value;
		}

		public ushort GetFirst_MessageID(ushort defaultValue)
		{
			if (m_MessageID.Count == 0) return defaultValue;
			return m_MessageID[0];
		}

		public ushort GetFirst_MessageID()
		{
			if (m_MessageID.Count == 0) throw new ApplicationException("MessageID is empty");
				return m_MessageID[0];
		}

		public US Priority
		{
			get { return m_Priority; }
		}

		public void Set_Priority(ushort value)
		{
			m_Priority.Empty();
			m_Priority.Count = 1;
			m_Priority[0] = value;
		}

		public ushort GetFirst_Priority(ushort defaultValue)
		{
			if (m_Priority.Count == 0) return defaultValue;
			return m_Priority[0];
		}

		public ushort GetFirst_Priority()
		{
			if (m_Priority.Count == 0) throw new ApplicationException("Priority is empty");
				return m_Priority[0];
		}

		public AE MoveOriginatorApplicationEntity
		{
			get { return m_MoveOriginatorApplicationEntity; }
		}

		public void Set_MoveOriginatorApplicationEntity(string value)
		{
			m_MoveOriginatorApplicationEntity.Empty();
			m_MoveOriginatorApplicationEntity.Count = 1;
			m_MoveOriginatorApplicationEntity[0] = value;
		}

		public string GetFirst_MoveOriginatorApplicationEntity(string defaultValue)
		{
			if (m_MoveOriginatorApplicationEntity.Count == 0) return defaultValue;
			return m_MoveOriginatorApplicationEntity[0];
		}

		public string GetFirst_MoveOriginatorApplicationEntity()
		{
			if (m_MoveOriginatorApplicationEntity.Count == 0) throw new ApplicationException("MoveOriginatorApplicationEntity is empty");
				return m_MoveOriginatorApplicationEntity[0];
		}

		public US MoveOriginatorMessageID
		{
			get { return m_MoveOriginatorMessageID; }
		}

		public void Set_MoveOriginatorMessageID(ushort value)
		{
			m_MoveOriginatorMessageID.Empty();
			m_MoveOriginatorMessageID.Count = 1;
			m_MoveOriginatorMessageID[0] = value;
		}

		public ushort GetFirst_MoveOriginatorMessageID(ushort defaultValue)
		{
			if (m_MoveOriginatorMessageID.Count == 0) return defaultValue;
			return m_MoveOriginatorMessageID[0];
		}

		public ushort GetFirst_MoveOriginatorMessageID()
		{
			if (m_MoveOriginatorMessageID.Count == 0) throw new ApplicationException("MoveOriginatorMessageID is empty");
				return m_MoveOriginatorMessageID[0];
		}

		public US Status
		{
			get { return m_Status; }
		}

		/// <summary>
		/// Replaces any earlier status with this single ushort; because Count is then above zero,
		/// DoWrite sends it under the Optional setting.
		/// </summary>
		public void Set_Status(ushort value)
		{
			m_Status.Empty();
			m_Status.Count = 1;
			m_Status[0] = value;
		}

		/// <summary>
		/// Falls back to defaultValue on an empty element, so reading a message that had no status
		/// element yields the caller's default instead of an exception.
		/// </summary>
		public ushort GetFirst_Status(ushort defaultValue)
		{
			if (m_Status.Count == 0) return defaultValue;
			return m_Status[0];
		}

		public ushort GetFirst_Status()
		{
			if (m_Status.Count == 0) throw new ApplicationException("Status is empty");
				return m_Status[0];
		}
		#endregion

		#region Object Creation/Destruction

		/// <summary>
		/// Runs Create so that every field is a live element before any getter, setter or Read
		/// touches it; Copy relies on this too, building a fresh instance and then overwriting its
		/// fields.
		/// </summary>
		public CCommandCommon()
		{
			Create();
		}
		/// <summary>
		/// Binds each field to its tag and marks all seven Optional, which makes DoWrite leave out
		/// any of them that has no values.
		/// </summary>
		private void Create()
		{
			m_AffectedSOPClassUID = new UI(DicomTag.AffectedSOPClassUID);
			m_AffectedSOPClassUID.Mandatory = Mandatories.Optional;
			m_AffectedSOPInstanceUID = new UI(DicomTag.AffectedSOPInstanceUID);
			m_AffectedSOPInstanceUID.Mandatory = Mandatories.Optional;
			m_MessageID = new US(DicomTag.MessageID);
			m_MessageID.Mandatory = Mandatories.Optional;
			m_Priority = new US(DicomTag.Priority);
			m_Priority.Mandatory = Mandatories.Optional;
			m_MoveOriginatorApplicationEntity = new AE(DicomTag.MoveOriginatorApplicationEntityTitle);
			m_MoveOriginatorApplicationEntity.Mandatory = Mandatories.Optional;
			m_MoveOriginatorMessageID = new US(DicomTag.MoveOriginatorMessageID);
			m_MoveOriginatorMessageID.Mandatory = Mandatories.Optional;
			m_Status = new US(DicomTag.Status);
			m_Status.Mandatory = Mandatories.Optional;
		}

		/// <summary>
		/// Asks each of the seven elements, in declaration order, to check its own value count;
		/// what counts as a failure is decided by ValidateCount itself.
		/// </summary>
		public void Validate()
		{
			m_AffectedSOPClassUID.ValidateCount();
			m_AffectedSOPInstanceUID.ValidateCount();
			m_MessageID.ValidateCount();
			m_Priority.ValidateCount();
			m_MoveOriginatorApplicationEntity.ValidateCount();
			m_MoveOriginatorMessageID.ValidateCount();
			m_Status.ValidateCount();
		}
		#endregion

		#region Object IO

		/// <summary>
		/// Matches each element of the group by its element number alone, written in decimal (4096
		/// is 0x1000, 272 is 0x0110), and hands SetDataElement the field by reference with a
		/// one-entry type array for it. Element numbers not listed here are ignored.
		/// </summary>
		private void ReadGroup0000(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{

				switch (dataElement.Tag.Element)
				{
					case 2: SetDataElement(ref m_AffectedSOPClassUID, dataElement, new Type[] {typeof(UI)}); break;
					case 4096: SetDataElement(ref m_AffectedSOPInstanceUID, dataElement, new Type[] {typeof(UI)}); break;
					case 272: SetDataElement(ref m_MessageID, dataElement, new Type[] {typeof(US)}); break;
					case 1792: SetDataElement(ref m_Priority, dataElement, new Type[] {typeof(US)}); break;
					case 4144: SetDataElement(ref m_MoveOriginatorApplicationEntity, dataElement, new Type[] {typeof(AE)}); break;
					case 4145: SetDataElement(ref m_MoveOriginatorMessageID, dataElement, new Type[] {typeof(US)}); break;
					case 2304: SetDataElement(ref m_Status, dataElement, new Type[] {typeof(US)}); break;
				}
			}
		}

		/// <summary>
		/// Lets the base class read first, then visits every group in the sequence; only group
		/// number 0 is handled here and any other group is skipped.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);

			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0: ReadGroup0000(group); break;
				}
			}
		}

		/// <summary>
		/// Runs after the base write. A field set to DontSend is never added; otherwise it is added
		/// when it holds at least one value, or when set to ReqEmpty even with none. With the
		/// Optional setting from Create and Count 0, the field is left out. Each add passes
		/// DupFlag.Replace for a tag the sequence may already hold.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);

			if (m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty) ||
					(m_AffectedSOPClassUID.Count > 0))
					outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
			}
			if (m_AffectedSOPInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if ((m_AffectedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty) ||
					(m_AffectedSOPInstanceUID.Count > 0))
					outputMsg.Add(m_AffectedSOPInstanceUID, Sequence.DupFlag.Replace);
			}
			if (m_MessageID.Mandatory != Mandatories.DontSend)
			{
				if ((m_MessageID.Mandatory == Mandatories.ReqEmpty) ||
					(m_MessageID.Count > 0))
					outputMsg.Add(m_MessageID, Sequence.DupFlag.Replace);
			}
			if (m_Priority.Mandatory != Mandatories.DontSend)
			{
				if ((m_Priority.Mandatory == Mandatories.ReqEmpty) ||
					(m_Priority.Count > 0))
					outputMsg.Add(m_Priority, Sequence.DupFlag.Replace);
			}
			if (m_MoveOriginatorApplicationEntity.Mandatory != Mandatories.DontSend)
			{
				if ((m_MoveOriginatorApplicationEntity.Mandatory == Mandatories.ReqEmpty) ||
					(m_MoveOriginatorApplicationEntity.Count > 0))
					outputMsg.Add(m_MoveOriginatorApplicationEntity, Sequence.DupFlag.Replace);
			}
			if (m_MoveOriginatorMessageID.Mandatory != Mandatories.DontSend)
			{
				if ((m_MoveOriginatorMessageID.Mandatory == Mandatories.ReqEmpty) ||
					(m_MoveOriginatorMessageID.Count > 0))
					outputMsg.Add(m_MoveOriginatorMessageID, Sequence.DupFlag.Replace);
			}
			if (m_Status.Mandatory != Mandatories.DontSend)
			{
				if ((m_Status.Mandatory == Mandatories.ReqEmpty) ||
					(m_Status.Count > 0))
					outputMsg.Add(m_Status, Sequence.DupFlag.Replace);
			}
		}
		#endregion

		#region Object Special Methods

		/// <summary>
		/// Copies the base state, then sets each target field to the result of that element's Copy,
		/// cast back to the field's type, replacing the target's elements; the same target is
		/// returned for chaining.
		/// </summary>
		public CCommandCommon CopyTo(CCommandCommon to)
		{
			base.CopyTo(to);
			to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
			to.m_AffectedSOPInstanceUID = (UI)m_AffectedSOPInstanceUID.Copy();
			to.m_MessageID = (US)m_MessageID.Copy();
			to.m_Priority = (US)m_Priority.Copy();
			to.m_MoveOriginatorApplicationEntity = (AE)m_MoveOriginatorApplicationEntity.Copy();
			to.m_MoveOriginatorMessageID = (US)m_MoveOriginatorMessageID.Copy();
			to.m_Status = (US)m_Status.Copy();
			return to;
		}

		/// <summary>
		/// Builds a new instance through the constructor and fills it through CopyTo, so the result
		/// ends up with the copied elements rather than the defaults from Create.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CCommandCommon());
		}

		/// <summary>
		/// Emits a name line per field indented two spaces past margin, followed by that element's
		/// own dump at the same deeper margin; a margin of two spaces gives "    Status".
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(margin + "  AffectedSOPClassUID\r\n"); sb.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
				sb.Append(margin + "  AffectedSOPInstanceUID\r\n"); sb.Append(m_AffectedSOPInstanceUID.Dump(margin + "  "));
				sb.Append(margin + "  MessageID\r\n"); sb.Append(m_MessageID.Dump(margin + "  "));
				sb.Append(margin + "  Priority\r\n"); sb.Append(m_Priority.Dump(margin + "  "));
				sb.Append(margin + "  MoveOriginatorApplicationEntity\r\n"); sb.Append(m_MoveOriginatorApplicationEntity.Dump(margin + "  "));
				sb.Append(margin + "  MoveOriginatorMessageID\r\n"); sb.Append(m_MoveOriginatorMessageID.Dump(margin + "  "));
				sb.Append(margin + "  Status\r\n"); sb.Append(m_Status.Dump(margin + "  "));
				return sb.ToString();
			}
			catch (Exception e)
			{
				// Any exception during the dump is logged at Error level when that level is
				// enabled, and a fixed marker string is returned instead of partial output.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}
		#endregion
	}
}
