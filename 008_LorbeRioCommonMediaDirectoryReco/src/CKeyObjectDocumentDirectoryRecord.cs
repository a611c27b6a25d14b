/*
 * Models one DICOM directory record of type KEY OBJECT DOC. It holds typed data elements for the
 * character set, instance number, content date and time, instance creation date and time, and two
 * code and content sequences. Read lets the base class consume the input first. It then routes
 * each group by number to a per-group reader, which matches element numbers and stores the
 * matching elements. DoWrite appends elements to an output sequence according to each element's
 * Mandatory setting. Create, run by the constructor, builds every element before any accessor,
 * Read, Copy, Dump or Validate touches them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords
{
public class CKeyObjectDocumentDirectoryRecord : DirectoryRecordBase
{
	private CS	m_SpecificCharacterSet;
	public CS	SpecificCharacterSet
	{
		get { return m_SpecificCharacterSet; }
	}
	/// <summary>
	/// Replaces whatever values the element held with exactly one: Empty clears it, Count = 1 makes
	/// room, then slot 0 is filled; every Set_ method in this class follows these three steps.
	/// </summary>
	public void	Set_SpecificCharacterSet (string value)
	{
		m_SpecificCharacterSet.Empty();	// CS
		m_SpecificCharacterSet.Count = 1;
		m_SpecificCharacterSet[0] = value;
	}
	/// <summary>
	/// Returns defaultValue rather than throwing when the element holds no value; for a
	/// multi-valued element only the first value is returned.
	/// </summary>
	public string	GetFirst_SpecificCharacterSet(string defaultValue)
	{
		if (m_SpecificCharacterSet.Count == 0)	// CS
			return defaultValue;
		return m_SpecificCharacterSet[0];
	}
	/// <summary>
	/// Overload for callers that require a value: an empty element raises ApplicationException
	/// naming the attribute instead of returning a default.
	/// </summary>
	public string	GetFirst_SpecificCharacterSet ()
	{
		if (m_SpecificCharacterSet.Count == 0)	// CS
			throw new ApplicationException("SpecificCharacterSet is empty");
		return m_SpecificCharacterSet[0];
	}

	private IS	m_InstanceNumber;
	public IS	InstanceNumber
	{
		get { return m_InstanceNumber; }
	}
	public void	Set_InstanceNumber (string value)
	{
		m_InstanceNumber.Empty();	// IS
		m_InstanceNumber.Count = 1;
		m_InstanceNumber[0] = value;
	}
	public string	GetFirst_InstanceNumber(string defaultValue)
	{
		if (m_InstanceNumber.Count == 0)	// IS
			return defaultValue;
		return m_InstanceNumber[0];
	}
	public string	GetFirst_InstanceNumber ()
	{
		if (m_InstanceNumber.Count == 0)	// IS
			throw new ApplicationException("InstanceNumber is empty");
		return m_InstanceNumber[0];
	}

	private DA	m_ContentDate;
	public DA	ContentDate
	{
		get { return m_ContentDate; }
	}
	public void	Set_ContentDate (DicomDateTime value)
	{
		m_ContentDate.Empty();	// DA
		m_ContentDate.Count = 1;
		m_ContentDate[0] = value;
	}

	/// <summary>
	/// Filled by ReadGroup0008 from tag (0008,0012) and carried along by CopyTo and Dump; unlike
	/// the content fields it has no Set_ or GetFirst_ method.
	/// </summary>
	private DA	_instanceCreationDate;
	public DA InstanceCreationDate
	{
		get { return _instanceCreationDate; }
	}

	private TM	_instanceCreationTime;
	public TM InstanceCreationTime
	{
		get { return _instanceCreationTime; }
	}

	public DicomDateTime	GetFirst_ContentDate(DicomDateTime defaultValue)
	{
		if (m_ContentDate.Count == 0)	// DA
			return defaultValue;
		return m_ContentDate[0];
	}
	public DicomDateTime	GetFirst_ContentDate ()
	{
		if (m_ContentDate.Count == 0)	// DA
			throw new ApplicationException("ContentDate is empty");
		return m_ContentDate[0];
	}

	private TM	m_ContentTime;
	public TM	ContentTime
	{
		get { return m_ContentTime; }
	}
	public void	Set_ContentTime (DicomDateTime value)
	{
		m_ContentTime.Empty();	// TM
		m_ContentTime.Count = 1;
		m_ContentTime[0] = value;
	}
	public DicomDateTime	GetFirst_ContentTime(DicomDateTime defaultValue)
	{
		if (m_ContentTime.Count == 0)	// TM
			return defaultValue;
		return m_ContentTime[0];
	}
	public DicomDateTime	GetFirst_ContentTime ()
	{
		if (m_ContentTime.Count == 0)	// TM
			throw new ApplicationException("ContentTime is empty");
		return m_ContentTime[0];
	}

	private SQ	m_ConceptNameCodeSequence;
	public SQ	ConceptNameCodeSequence
	{
		get { return m_ConceptNameCodeSequence; }
	}

	private SQ	m_ContentSequence;
	public SQ	ContentSequence
	{
		get { return m_ContentSequence; }
	}

	/// <summary>
	/// Passes the record type string to the base class, then builds every element through Create,
	/// which must run before any getter, setter or Read uses a field.
	/// </summary>
	public		CKeyObjectDocumentDirectoryRecord ()
	 :	base("KEY OBJECT DOC")
	{
		Create();
	}

	private void	Create ()
	{
		// Mandatory drives DoWrite. Optional and Unspecified elements are written only when they
		// hold a value, ReqEmpty ones are written even when empty, and DontSend ones are never
		// written.
		m_SpecificCharacterSet	= new CS(DicomTag.SpecificCharacterSet);
		m_SpecificCharacterSet.Mandatory	= Mandatories.Optional;
		m_InstanceNumber	= new IS(DicomTag.InstanceNumber);
		m_InstanceNumber.Mandatory	= Mandatories.Unspecified;
		m_ContentDate	= new DA(DicomTag.ContentDate);
		m_ContentDate.Mandatory	= Mandatories.Unspecified;
		m_ContentTime	= new TM(DicomTag.ContentTime);
		m_ContentTime.Mandatory	= Mandatories.Unspecified;
		m_ConceptNameCodeSequence	= new SQ(DicomTag.ConceptNameCodeSequence);
		m_ConceptNameCodeSequence.Mandatory	= Mandatories.Unspecified;
		m_ContentSequence	= new SQ(DicomTag.ContentSequence);
		m_ContentSequence.Mandatory	= Mandatories.Optional;

		_instanceCreationDate = new DA(DicomTag.InstanceCreationDate);
		_instanceCreationDate.Mandatory = Mandatories.Unspecified;
		_instanceCreationTime = new TM(DicomTag.InstanceCreationTime);
		_instanceCreationTime.Mandatory = Mandatories.Unspecified;
	}

	/// <summary>
	/// Creates a private child record, attaches it to this record's Children, and returns it so the
	/// caller can fill it in place.
	/// </summary>
	public CPrivateDirectoryRecord	AppendPrivate ()
	{
		CPrivateDirectoryRecord	record = new CPrivateDirectoryRecord();
		this.Children.Add(record);
		return record;
	}

	/// <summary>
	/// Runs the base checks first, then ValidateCount on each of the six elements that DoWrite can
	/// emit.
	/// </summary>
	public override void	Validate ()
	{
		base.Validate();
		m_SpecificCharacterSet.ValidateCount();	// CS
		m_InstanceNumber.ValidateCount();	// IS
		m_ContentDate.ValidateCount();	// DA
		m_ContentTime.ValidateCount();	// TM
		m_ConceptNameCodeSequence.ValidateCount();	// SQ
		m_ContentSequence.ValidateCount();	// SQ
	}

	/// <summary>
	/// Matches on the element half of the tag only; Read calls this just for group 0x0008, so case
	/// 0x0023 here means tag (0008,0023), ContentDate, and unlisted element numbers are ignored.
	/// </summary>
	private void	ReadGroup0008 (Group group)
	{
		foreach (DataElementBase deb in group)
		{
			switch (deb.Tag.Element)
			{
				case 0x0005:	// 8,5 - SpecificCharacterSet
					// The type array lists the classes accepted for the incoming element, here
					// only CS; the field is passed by ref, which lets SetDataElement assign it.
					Type[]	types0008 = { typeof(CS) };	// m_SpecificCharacterSet
					SetDataElement(ref m_SpecificCharacterSet, deb, types0008);
					break;
				case 0x0012:	// 8,12 - InstanceCreationDate
					Type[] creationDateTypes = { typeof(DA) };
					SetDataElement(ref _instanceCreationDate, deb, creationDateTypes);
					break;
				case 0x0013:	// 8,13 - InstanceCreationTime
					Type[] creationTimeTypes = { typeof(TM) };
					SetDataElement(ref _instanceCreationTime, deb, creationTimeTypes);
					break;
				case 0x0023:	// 8,23 - ContentDate
					Type[]	types0023 = { typeof(DA) };	// m_ContentDate
					SetDataElement(ref m_ContentDate, deb, types0023);
					break;
				case 0x0033:	// 8,33 - ContentTime
					Type[]	types0033 = { typeof(TM) };	// m_ContentTime
					SetDataElement(ref m_ContentTime, deb, types0033);
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Only (0020,0013) is taken here; element 0x0013 in group 0x0008 is InstanceCreationTime, so
	/// the split by group is what keeps these two apart.
	/// </summary>
	private	void	ReadGroup0020 (Group group)
	{
		foreach (DataElementBase deb in group)
		{
			switch (deb.Tag.Element)
			{
				case 0x0013:	// 20,13 - InstanceNumber
					Type[]	types0020 = { typeof(IS) };	// m_InstanceNumber
					SetDataElement(ref m_InstanceNumber, deb, types0020);
					break;
				default:
					break;
			}
		}
	}


	/// <summary>
	/// Element numbers 0xA043 and 0xA730 of group 0x0040 map to the two SQ fields; any other
	/// element of the group is skipped.
	/// </summary>
	private	void	ReadGroup0040 (Group group)
	{
		foreach (DataElementBase deb in group)
		{
			switch (deb.Tag.Element)
			{
				case 0xa043:	// 40,A043 - ConceptNameCodeSequence
					Type[]	types0040 = { typeof(SQ) };	// m_ConceptNameCodeSequence
					SetDataElement(ref m_ConceptNameCodeSequence, deb, types0040);
					break;
				case 0xa730:	// 40,A730 - ContentSequence
					Type[]	types0040_A730 = { typeof(SQ) };	// m_ContentSequence
					SetDataElement(ref m_ContentSequence, deb, types0040_A730);
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// base.Read consumes the input first; then each group is dispatched by its number, and groups
	/// other than 0x0008, 0x0020 and 0x0040 are ignored.
	/// </summary>
	public override void	Read (Sequence inputMsg)
	{
		base.Read(inputMsg);

		foreach (Group group in inputMsg)
		{
			switch (group.GroupNumber)
			{
				case 0x0008:
					ReadGroup0008(group);
					break;
				case 0x0020:
					ReadGroup0020(group);
					break;
				case 0x0040:
					ReadGroup0040(group);
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Writes the base record, then each element by one rule: skip it when DontSend, otherwise add
	/// it if ReqEmpty or holding a value. For example, an Optional ContentSequence with Count 0 is
	/// left out, while a ReqEmpty one with Count 0 is added empty.
	/// </summary>
	public override void DoWrite (Sequence outputMsg)
	{
		base.DoWrite(outputMsg);

		if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
		{																// CS
			if (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
				outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Error);
		}
		if (m_InstanceNumber.Mandatory != Mandatories.DontSend)
		{																// IS
			if (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0)
				outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Error);
		}
		if (m_ContentDate.Mandatory != Mandatories.DontSend)
		{																// DA
			if (m_ContentDate.Mandatory == Mandatories.ReqEmpty || m_ContentDate.Count > 0)
				outputMsg.Add(m_ContentDate, Sequence.DupFlag.Error);
		}
		if (m_ContentTime.Mandatory != Mandatories.DontSend)
		{																// TM
			if (m_ContentTime.Mandatory == Mandatories.ReqEmpty || m_ContentTime.Count > 0)
				outputMsg.Add(m_ContentTime, Sequence.DupFlag.Error);
		}
		if (m_ConceptNameCodeSequence.Mandatory != Mandatories.DontSend)
		{																// SQ
			if (m_ConceptNameCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ConceptNameCodeSequence.Count > 0)
				outputMsg.Add(m_ConceptNameCodeSequence, Sequence.DupFlag.Error);
		}
		if (m_ContentSequence.Mandatory != Mandatories.DontSend)
		{																// SQ
			if (m_ContentSequence.Mandatory == Mandatories.ReqEmpty || m_ContentSequence.Count > 0)
				outputMsg.Add(m_ContentSequence, Sequence.DupFlag.Error);
		}
	}

	/// <summary>
	/// Calls base.CopyTo, then assigns the target the result of each element's Copy, and returns
	/// the target so Copy can hand it straight back.
	/// </summary>
	public CKeyObjectDocumentDirectoryRecord	CopyTo (CKeyObjectDocumentDirectoryRecord to)
	{
		base.CopyTo(to);
		to.m_SpecificCharacterSet = (CS)m_SpecificCharacterSet.Copy();	// CS
		to.m_InstanceNumber = (IS)m_InstanceNumber.Copy();	// IS
		to.m_ContentDate = (DA)m_ContentDate.Copy();	// DA
		to.m_ContentTime = (TM)m_ContentTime.Copy();	// TM
		to._instanceCreationDate = (DA)_instanceCreationDate.Copy();
		to._instanceCreationTime = (TM)_instanceCreationTime.Copy();
		to.m_ConceptNameCodeSequence = (SQ)m_ConceptNameCodeSequence.Copy();	// SQ
		to.m_ContentSequence = (SQ)m_ContentSequence.Copy();	// SQ
		return to;
	}

	/// <summary>
	/// The new record's constructor has already run Create, and CopyTo then replaces its freshly
	/// built elements.
	/// </summary>
	public override object Copy ()
	{
		return CopyTo(new CKeyObjectDocumentDirectoryRecord());
	}

	#region Dump
	/// <summary>
	/// Builds an indented text listing with a label line for each element, followed by that
	/// element's own dump at the widened margin.
	/// </summary>
	public string	Dump (string margin)
	{
		try
		{
			StringBuilder	msg = new StringBuilder("");
			msg.Append(margin + "  SpecificCharacterSet\r\n");
			msg.Append(m_SpecificCharacterSet.Dump(margin + "  "));	// CS
			msg.Append(margin + "  InstanceNumber\r\n");
			msg.Append(m_InstanceNumber.Dump(margin + "  "));	// IS
			msg.Append(margin + "  ContentDate\r\n");
			msg.Append(m_ContentDate.Dump(margin + "  "));	// DA
			msg.Append(margin + "  ContentTime\r\n");
			msg.Append(m_ContentTime.Dump(margin + "  "));	// TM
			msg.Append(margin + " InstanceCreationDate\r\n");
			msg.Append(_instanceCreationDate.Dump(margin + " "));
			msg.Append(margin + "InstanceCreationTime\r\n");
			msg.Append(_instanceCreationTime.Dump(margin + " "));
			msg.Append(margin + "  ConceptNameCodeSequence\r\n");
			msg.Append(m_ConceptNameCodeSequence.Dump(margin + "  "));	// SQ
			msg.Append(margin + "  ContentSequence\r\n");
			msg.Append(m_ContentSequence.Dump(margin + "  "));	// SQ
			return msg.ToString();
		}
		catch (Exception e)
		{
			// An exception while dumping is logged at Error level when that level is enabled, and
			// the method returns a fixed error marker instead of partial text.
			if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				LogMsg.Error(LogInfo.Subsystem, e);
		}
		return	"*** Dump Error ***";

	}
	#endregion

} // CKeyObjectDocumentDirectoryRecord

} // namespace LorbeRio.Common.Media.DirectoryRecords
namespace LorbeRio.Common.Media.DirectoryRecords {

using LorbeRio.Logger;

/// <summary>
/// Holds one static LogSubsystem, created by the static field initializer, which Dump logs through.
/// </summary>
class LogInfo {
	private static LogSubsystem	s_SubSystem = new LogSubsystem(
		"LorbeRio.Common.Media.DirectoryRecords",
		"Logs DICOM Media DirectoryRecord classes");

	internal static LogSubsystem Subsystem {
		get {
			return s_SubSystem;
		}
	} // Subsystem
} // LogInfo
}
