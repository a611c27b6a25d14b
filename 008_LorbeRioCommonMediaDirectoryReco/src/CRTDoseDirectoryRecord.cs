/*
 * Holds the data elements of one directory record, whose base constructor receives the string "RT
 * DOSE", and moves them between that record and a Sequence message. Read passes the incoming
 * Sequence to the base class first. It then routes each group, by group number, to a ReadGroup
 * method that picks elements by element number and stores them in the matching field. DoWrite
 * mirrors this: it writes the base part, then each field its Mandatory setting allows. The fields
 * are assigned only in Create, which the constructor calls, so every other member relies on that
 * call having run.
 */
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords
{
	public class CRTDoseDirectoryRecord : DirectoryRecordBase
	{
		private CS m_SpecificCharacterSet;
		private IS m_InstanceNumber;
		private CS m_DoseSummationType;
		private LO m_DoseComment;
		/// <summary>
		/// Unlike the four single elements, this collection of icon items is written through its
		/// own Write, which builds the sequence element itself.
		/// </summary>
		private DirectoryRecords.RTDoseDirectoryRecord.IconImageSequence.Collection m_IconImageSequence;

		public CS SpecificCharacterSet
		{
			get { return m_SpecificCharacterSet; }
		}

		/// <summary>
		/// Afterwards Count is one and slot 0 holds value, so an element that held two values keeps
		/// only the new one; the other Set_ methods below work the same way.
		/// </summary>
		public void Set_SpecificCharacterSet(string value)
		{
			m_SpecificCharacterSet.Empty();
			m_SpecificCharacterSet.Count = 1;
			m_SpecificCharacterSet[0] = value;
		}

		/// <summary>
		/// On an element with no values, GetFirst_SpecificCharacterSet("x") returns "x". Otherwise
		/// only the first value is returned and any later ones are ignored.
		/// </summary>
		public string GetFirst_SpecificCharacterSet(string defaultValue)
		{
			if (m_SpecificCharacterSet.Count == 0)
				return defaultValue;
			return m_SpecificCharacterSet[0];
		}

		/// <summary>
		/// The throwing variant, for callers that treat an empty element as an error rather than
		/// picking a fallback.
		/// </summary>
		public string GetFirst_SpecificCharacterSet()
		{
			if (m_SpecificCharacterSet.Count == 0)
				throw new System.ApplicationException("SpecificCharacterSet is empty");
			return m_SpecificCharacterSet[0];
		}

		public IS InstanceNumber
		{
			get { return m_InstanceNumber; }
		}

		public void Set_InstanceNumber(string value)
		{
			m_InstanceNumber.Empty();
			m_InstanceNumber.Count = 1;
			m_InstanceNumber[0] = value;
		}

		public string GetFirst_InstanceNumber(string defaultValue)
		{
			if (m_InstanceNumber.Count == 0)
				return defaultValue;
			return m_InstanceNumber[0];
		}

		public string GetFirst_InstanceNumber()
		{
			if (m_InstanceNumber.Count == 0)
				throw new System.ApplicationException("InstanceNumber is empty");
			return m_InstanceNumber[0];
		}

		public CS DoseSummationType
		{
			get { return m_DoseSummationType; }
		}

		public void Set_DoseSummationType(string value)
		{
			m_DoseSummationType.Empty();
			m_DoseSummationType.Count = 1;
			m_DoseSummationType[0] = value;
		}

		public string GetFirst_DoseSummationType(string defaultValue)
		{
			if (m_DoseSummationType.Count == 0)
				return defaultValue;
			return m_DoseSummationType[0];
		}

		public string GetFirst_DoseSummationType()
		{
			if (m_DoseSummationType.Count == 0)
				throw new System.ApplicationException("DoseSummationType is empty");
			return m_DoseSummationType[0];
		}

		public LO DoseComment
		{
			get { return m_DoseComment; }
		}

		public void Set_DoseComment(string value)
		{
			m_DoseComment.Empty();
			m_DoseComment.Count = 1;
			m_DoseComment[0] = value;
		}

		public string GetFirst_DoseComment(string defaultValue)
		{
			if (m_DoseComment.Count == 0)
				return defaultValue;
			return m_DoseComment[0];
		}

		public string GetFirst_DoseComment()
		{
			if (m_DoseComment.Count == 0)
				throw new System.ApplicationException("DoseComment is empty");
			return m_DoseComment[0];
		}

		public DirectoryRecords.RTDoseDirectoryRecord.IconImageSequence.Collection IconImageSequence
		{
			get { return m_IconImageSequence; }
		}

		/// <summary>
		/// Returns the first icon item, appending a new empty one only when the collection has
		/// none. A second call therefore returns the same item and never adds a second.
		/// </summary>
		public DirectoryRecords.RTDoseDirectoryRecord.IconImageSequence.Item GetAppend_IconImageSequence()
		{
			if (m_IconImageSequence.Count == 0)
				m_IconImageSequence.Append();
			return m_IconImageSequence[0];
		}

		public DirectoryRecords.RTDoseDirectoryRecord.IconImageSequence.Item GetFirst_IconImageSequence()
		{
			if (m_IconImageSequence.Count == 0)
				throw new System.ApplicationException("IconImageSequence is empty");
			return m_IconImageSequence[0];
		}

		/// <summary>
		/// Returns defaultValue instead of throwing when no icon item has been read or appended.
		/// </summary>
		public DirectoryRecords.RTDoseDirectoryRecord.IconImageSequence.Item GetFirst_IconImageSequence(DirectoryRecords.RTDoseDirectoryRecord.IconImageSequence.Item defaultValue)
		{
			if (m_IconImageSequence.Count == 0)
				return defaultValue;
			return m_IconImageSequence[0];
		}

		public CRTDoseDirectoryRecord()
			: base("RT DOSE")
		{
			Create();
		}

		private void Create()
		{
			// Each tag here must match the group and element numbers tested in the ReadGroup
			// methods: group 0x0008, element 0x0005 for this one. Otherwise Read would never fill
			// the field.
			m_SpecificCharacterSet = new CS((DicomTag) 0x00080005);
			m_SpecificCharacterSet.Mandatory = Mandatories.Optional;

			m_InstanceNumber = new IS((DicomTag) 0x00200013);
			// InstanceNumber and DoseSummationType are created as Req, the other two as Optional.
			// DoWrite and Validate act on these levels.
			m_InstanceNumber.Mandatory = Mandatories.Req;

			m_DoseSummationType = new CS((DicomTag) 0x3004000A);
			m_DoseSummationType.Mandatory = Mandatories.Req;

			m_DoseComment = new LO((DicomTag) 0x30040006);
			m_DoseComment.Mandatory = Mandatories.Optional;

			m_IconImageSequence = new DirectoryRecords.RTDoseDirectoryRecord.IconImageSequence.Collection();
		}

		/// <summary>
		/// The new private record joins the base class's Children list and is returned empty for
		/// the caller to fill.
		/// </summary>
		public CPrivateDirectoryRecord AppendPrivate()
		{
			CPrivateDirectoryRecord privateRecord = new CPrivateDirectoryRecord();
			Children.Add(privateRecord);
			return privateRecord;
		}

		/// <summary>
		/// Runs the base checks first, then ValidateCount on each element, and then validates every
		/// icon item in index order.
		/// </summary>
		public override void Validate()
		{
			base.Validate();
			m_SpecificCharacterSet.ValidateCount();
			m_InstanceNumber.ValidateCount();
			m_DoseSummationType.ValidateCount();
			m_DoseComment.ValidateCount();
			m_IconImageSequence.Validate();
		}

		/// <summary>
		/// Elements of the group with numbers not handled in the switch are skipped, so unknown
		/// data in a known group is dropped silently.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				int element = dataElement.Tag.Element;

				switch (element)
				{
					case 0x0005:
						System.Type[] allowTypes0005 = new System.Type[] { typeof(CS) };
						// The field goes by ref together with the one type accepted for it, so the
						// call can put a different element object into the field.
						SetDataElement(ref m_SpecificCharacterSet, dataElement, allowTypes0005);
						break;

					default:
						continue;
				}
		}
		}

		private void ReadGroup0020(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				int element = dataElement.Tag.Element;

				switch (element)
				{
					case 0x0013:
						System.Type[] allowTypes0013 = new System.Type[] { typeof(IS) };
						SetDataElement(ref m_InstanceNumber, dataElement, allowTypes0013);
						break;

					default:
						continue;
				}
		}
		}

		private void ReadGroup3004(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				int element = dataElement.Tag.Element;

				switch (element)
				{
					case 0x000A:
						System.Type[] allowTypes = new System.Type[] { typeof(CS) };
						SetDataElement(ref m_DoseSummationType, dataElement, allowTypes);
						break;

					case 0x0006:
						System.Type[] allowTypes3 = new System.Type[] { typeof(LO) };
						SetDataElement(ref m_DoseComment, dataElement, allowTypes3);
						break;

					default:
						continue;
				}
		}
		}

		private void ReadGroup0088(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				int element = dataElement.Tag.Element;

				switch (element)
				{
					// An element numbered 0x0200 that is not an SQ falls to default and is
					// skipped. Items read from an SQ are added after any already in the
					// collection.
					case 0x0200 when dataElement is SQ:
						m_IconImageSequence.Read((SQ) dataElement);
						break;
					default:
						continue;
				}
		}
		}

		/// <summary>
		/// Groups whose number is not listed are ignored. Groups are handled in the order the
		/// Sequence yields them.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);

			foreach (Group group in inputMsg)
			{
				int gn = group.GroupNumber;
				switch (gn)
				{
					case 0x0008:
						ReadGroup0008(group);
						break;

					case 0x0020:
						ReadGroup0020(group);
						break;

					case 0x3004:
						ReadGroup3004(group);
						break;

					case 0x0088:
						ReadGroup0088(group);
						break;
				}
			}
		}

		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);

			// Each field uses the same test. DontSend is never written. ReqEmpty is written even
			// with no values. Any other level is written only when Count is above zero. For
			// example, a Req InstanceNumber with Count 0 is left out here.
			if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend
				&& (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0))
			{
				// Elements go in with the Replace duplicate flag.
				outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Replace);
			}

			if (m_InstanceNumber.Mandatory != Mandatories.DontSend
				&& (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0))
			{
				outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Replace);
			}

			if (m_DoseSummationType.Mandatory != Mandatories.DontSend
				&& (m_DoseSummationType.Mandatory == Mandatories.ReqEmpty || m_DoseSummationType.Count > 0))
			{
				outputMsg.Add(m_DoseSummationType, Sequence.DupFlag.Replace);
			}

			if (m_DoseComment.Mandatory != Mandatories.DontSend
				&& (m_DoseComment.Mandatory == Mandatories.ReqEmpty || m_DoseComment.Count > 0))
			{
				outputMsg.Add(m_DoseComment, Sequence.DupFlag.Replace);
			}

			// For the icon sequence with its default Optional level and no items, nothing is
			// written. For ReqEmpty, an SQ with no items is added.
			if (m_IconImageSequence.Mandatory != Mandatories.DontSend
				&& (m_IconImageSequence.Mandatory == Mandatories.ReqEmpty || m_IconImageSequence.Count > 0))
			{
				m_IconImageSequence.Write(outputMsg);
			}
		}

		/// <summary>
		/// Fills the given record and returns it. Each element and the icon collection are replaced
		/// by copies from their Copy methods, not shared with this record.
		/// </summary>
		public CRTDoseDirectoryRecord CopyTo(CRTDoseDirectoryRecord to)
		{
			base.CopyTo(to);
			to.m_SpecificCharacterSet = (CS) m_SpecificCharacterSet.Copy();
			to.m_InstanceNumber = (IS) m_InstanceNumber.Copy();
			to.m_DoseSummationType = (CS) m_DoseSummationType.Copy();
			to.m_DoseComment = (LO) m_DoseComment.Copy();
			to.m_IconImageSequence = m_IconImageSequence.Copy();
			return to;
		}

		/// <summary>
		/// Builds a fresh record, whose constructor runs Create, then overwrites its fields through
		/// CopyTo.
		/// </summary>
		public override object Copy()
		{
			return CopyTo(new CRTDoseDirectoryRecord());
		}

		/// <summary>
		/// Lists each element's name, followed by that element's own dump indented two more spaces.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				text.Append($"{margin}  SpecificCharacterSet\r\n");
				text.Append(m_SpecificCharacterSet.Dump($"{margin}  "));
				text.Append($"{margin}  InstanceNumber\r\n");
				text.Append(m_InstanceNumber.Dump($"{margin}  "));
				text.Append($"{margin}  DoseSummationType\r\n");
				text.Append(m_DoseSummationType.Dump($"{margin}  "));
				text.Append($"{margin}  DoseComment\r\n");
				text.Append(m_DoseComment.Dump($"{margin}  "));
				text.Append($"{margin}  IconImageSequence\r\n");
				text.Append(m_IconImageSequence.Dump($"{margin}  "));
				return text.ToString();
			}
			catch (System.Exception exception)
			{
				// On any failure the exception is logged, if the error level is enabled, and a
				// marker string is returned instead of throwing.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, exception);
				}

				return "*** Dump Error ***";
			}
		}
	}
}
