/*
 * Models the command fields of an N-CREATE request: two UIDs, a message ID and a list of attribute
 * tags. The constructor creates each field, and every field is marked Req. Read hands the whole
 * message to the base class first, then copies the recognised group 0000 elements into the
 * matching fields. DoWrite does the reverse after the base writes, adding each field to the
 * outgoing sequence when the send rule allows. Validate, CopyTo/Copy and Dump each visit the same
 * four fields in the same order.
 */
using LorbeRio.Common.Lib.DataElement;
using System;
using System.Text;

namespace LorbeRio.Common.Lib.DIMSE
{
	/// <summary>
	/// N-CREATE Request
	/// </summary>
	public class NCreateRq : DIMSEBase
	{
		// Group 0000
		private UI m_AffectedSOPClassUID;
		/// <summary>
		///  (MANDATORY)  
		/// </summary>
		public UI AffectedSOPClassUID
		{
			get {return m_AffectedSOPClassUID;}
		}
		/// <summary>
		/// Replaces whatever the element held with exactly one value. It empties the element, sets
		/// Count to 1 and stores the value at index 0, so an element that held two values ends up
		/// with only this one. The other Set_ methods follow the same pattern.
		/// </summary>
		public void Set_AffectedSOPClassUID(string value) { m_AffectedSOPClassUID.Empty(); m_AffectedSOPClassUID.Count = 1; m_AffectedSOPClassUID[0] = value; }
		/// <summary>
		/// With no values this returns the supplied fallback; otherwise it returns only index 0.
		/// The parameterless overload below throws ApplicationException on an empty element
		/// instead.
		/// </summary>
		public string GetFirst_AffectedSOPClassUID(string defaultValue) { return m_AffectedSOPClassUID.Count == 0 ? defaultValue : m_AffectedSOPClassUID[0]; }
		public string GetFirst_AffectedSOPClassUID() { if (m_AffectedSOPClassUID.Count == 0) throw new ApplicationException("AffectedSOPClassUID is empty"); return m_AffectedSOPClassUID[0]; }

		private UI m_AffectedSOPInstanceUID;
		/// <summary>
		///  (MANDATORY)  
		/// </summary>
		public UI AffectedSOPInstanceUID
		{
			get {return m_AffectedSOPInstanceUID;}
		}
		public void Set_AffectedSOPInstanceUID(string value) { m_AffectedSOPInstanceUID.Empty(); m_AffectedSOPInstanceUID.Count = 1; m_AffectedSOPInstanceUID[0] = value; }
		public string GetFirst_AffectedSOPInstanceUID(string defaultValue) { return m_AffectedSOPInstanceUID.Count == 0 ? defaultValue : m_AffectedSOPInstanceUID[0]; }
		public string GetFirst_AffectedSOPInstanceUID() { if (m_AffectedSOPInstanceUID.Count == 0) throw new ApplicationException("AffectedSOPInstanceUID is empty"); return m_AffectedSOPInstanceUID[0]; }

		private US m_MessageID;
		/// <summary>
		///  (MANDATORY)  
		/// </summary>
		public US MessageID
		{
			get {return m_MessageID;}
		}
		public void Set_MessageID(ushort value) { m_MessageID.Empty(); m_MessageID.Count = 1; m_MessageID[0] = value; }
		public ushort GetFirst_MessageID(ushort defaultValue) { return m_MessageID.Count == 0 ? defaultValue : m_MessageID[0]; }
		public ushort GetFirst_MessageID() { if (m_MessageID.Count == 0) throw new ApplicationException("MessageID is empty"); return m_MessageID[0]; }

		private AT m_AttributeIdentifierList;
		/// <summary>
		///  (MANDATORY)  
		/// </summary>
		public AT AttributeIdentifierList
		{
			get {return m_AttributeIdentifierList;}
		}
		/// <summary>
		/// After Read this element can hold several tags, but this setter always leaves exactly
		/// one. To send more than one, set Count and the indexer on AttributeIdentifierList
		/// directly.
		/// </summary>
		public void Set_AttributeIdentifierList(AT.AttributeTag value) { m_AttributeIdentifierList.Empty(); m_AttributeIdentifierList.Count = 1; m_AttributeIdentifierList[0] = value; }
		public AT.AttributeTag GetFirst_AttributeIdentifierList(AT.AttributeTag defaultValue) { return m_AttributeIdentifierList.Count == 0 ? defaultValue : m_AttributeIdentifierList[0]; }
		public AT.AttributeTag GetFirst_AttributeIdentifierList() { if (m_AttributeIdentifierList.Count == 0) throw new ApplicationException("AttributeIdentifierList is empty"); return m_AttributeIdentifierList[0]; }

		/// <summary>
		/// RspTag is the value given to the base plus 0x8000 (0x0140 + 0x8000 = 0x8140). Create
		/// must run here because every accessor, Read, DoWrite and Dump dereference the fields.
		/// </summary>
		public NCreateRq() : base(0x0140U, false)
		{
			RspTag = 0x8140;
			Create();
		}
		/// <summary>
		/// Each tag is a 32-bit group/element number. In group 0000 the upper half is zero, so
		/// 0x1000 is element 0x1000, the same number ReadGroup0000 switches on.
		/// </summary>
		private void Create()
		{
			// Group 0000
			m_AffectedSOPClassUID = new UI(0x0002);
			// Req is neither DontSend nor ReqEmpty, so DoWrite sends this field only when it holds
			// at least one value.
			m_AffectedSOPClassUID.Mandatory = Mandatories.Req;

			m_AffectedSOPInstanceUID = new UI(0x1000);
			m_AffectedSOPInstanceUID.Mandatory = Mandatories.Req;

			m_MessageID = new US(0x0110);
			m_MessageID.Mandatory = Mandatories.Req;

			m_AttributeIdentifierList = new AT(0x1005);
			m_AttributeIdentifierList.Mandatory = Mandatories.Req;

		}

		/// <summary>
		/// Checks only the value counts, one field after another. Nothing in this class calls it,
		/// and DoWrite quietly leaves out a Req field with no value. Call Validate before writing
		/// if such a gap must be caught.
		/// </summary>
		public void Validate()
		{
			// Group 0000
			m_AffectedSOPClassUID.ValidateCount();
			m_AffectedSOPInstanceUID.ValidateCount();
			m_MessageID.ValidateCount();
			m_AttributeIdentifierList.ValidateCount();

		}

		/// <summary>
		/// Routes each element by element number and skips any number not listed. A field whose
		/// element is absent from the group keeps its earlier content. The field goes by ref so
		/// SetDataElement can replace the instance, and types names the element class expected.
		/// </summary>
		private void ReadGroup0000(Group group)
		{
			// Read the Group 0000 datasets
			foreach (DataElementBase item in group)
			{
				Type[] types;
				ushort element = (ushort)item.Tag.Element;
				switch (element)
				{
					case 0x0002:
						types = new Type[]{typeof(UI)};
						SetDataElement(ref m_AffectedSOPClassUID, item, types);
						break;
					case 0x1000:
						types = new Type[]{typeof(UI)};
						SetDataElement(ref m_AffectedSOPInstanceUID, item, types);
						break;
					case 0x0110:
						types = new Type[]{typeof(US)};
						SetDataElement(ref m_MessageID, item, types);
						break;
					case 0x1005:
						types = new Type[]{typeof(AT)};
						SetDataElement(ref m_AttributeIdentifierList, item, types);
						break;
				}
			}

		}

		/// <summary>
		/// The base reads the whole message first. Here only group 0000 is examined, and every
		/// other group is ignored.
		/// </summary>
		public override void Read(Sequence inputMsg, bool checkDataFlag)
		{
			base.Read (inputMsg, checkDataFlag);
			foreach (Group group in inputMsg)
			{
				ushort groupNo = group.GroupNumber;
				switch (groupNo)
				{
					case 0x0000:
						ReadGroup0000(group);
						break;
				}
			}

		}
		/// <summary>
		/// After the base has written, each field is skipped when it is DontSend. Otherwise it is
		/// added when it has values or is ReqEmpty, which is sent even when empty. For example,
		/// MessageID with Count 0 is omitted, while with Count 1 it is added with DupFlag.Replace.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite (outputMsg);
			// Write the Group 0000 datasets
			if (m_AffectedSOPClassUID.Mandatory != Mandatories.DontSend)
				if (m_AffectedSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPClassUID.Count > 0)
					outputMsg.Add(m_AffectedSOPClassUID, Sequence.DupFlag.Replace);
			if (m_AffectedSOPInstanceUID.Mandatory != Mandatories.DontSend)
				if (m_AffectedSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_AffectedSOPInstanceUID.Count > 0)
					outputMsg.Add(m_AffectedSOPInstanceUID, Sequence.DupFlag.Replace);
			if (m_MessageID.Mandatory != Mandatories.DontSend)
				if (m_MessageID.Mandatory == Mandatories.ReqEmpty || m_MessageID.Count > 0)
					outputMsg.Add(m_MessageID, Sequence.DupFlag.Replace);
			if (m_AttributeIdentifierList.Mandatory != Mandatories.DontSend)
				if (m_AttributeIdentifierList.Mandatory == Mandatories.ReqEmpty || m_AttributeIdentifierList.Count > 0)
					outputMsg.Add(m_AttributeIdentifierList, Sequence.DupFlag.Replace);

		}

		/// <summary>
		/// The base state is copied first. Then each target field is replaced by the result of that
		/// element's Copy, discarding the ones the target's constructor built. The target is
		/// returned.
		/// </summary>
		public NCreateRq CopyTo(NCreateRq to)
		{
			base.CopyTo (to);
			to.m_AffectedSOPClassUID = (UI)m_AffectedSOPClassUID.Copy();
			to.m_AffectedSOPInstanceUID = (UI)m_AffectedSOPInstanceUID.Copy();
			to.m_MessageID = (US)m_MessageID.Copy();
			to.m_AttributeIdentifierList = (AT)m_AttributeIdentifierList.Copy();
			return to;
		}
		/// <summary>
		/// The new request's constructor sets RspTag and builds the fields before CopyTo overwrites
		/// them.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new NCreateRq());
		}

		/// <summary>
		/// Each field gets a label line at margin plus two spaces, followed by that element's own
		/// dump at the same indent. Any exception is logged at Error level when that level is
		/// enabled, and a marker string is returned instead of rethrowing.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

				sb.Append(margin + "  " + "AffectedSOPClassUID\r\n");
				sb.Append(m_AffectedSOPClassUID.Dump(margin + "  "));
				sb.Append(margin + "  " + "AffectedSOPInstanceUID\r\n");
				sb.Append(m_AffectedSOPInstanceUID.Dump(margin + "  "));
				sb.Append(margin + "  " + "MessageID\r\n");
				sb.Append(m_MessageID.Dump(margin + "  "));
				sb.Append(margin + "  " + "AttributeIdentifierList\r\n");
				sb.Append(m_AttributeIdentifierList.Dump(margin + "  "));

				return sb.ToString();
			}
			catch(Exception ex)
			{
				if (LogInfo.Subsystem.CheckLevel(Logger.LogLevel.Error)) Logger.LogMsg.Error(LogInfo.Subsystem, ex);
				return "*** Dump Error ***";
			}
		}

	}
}
