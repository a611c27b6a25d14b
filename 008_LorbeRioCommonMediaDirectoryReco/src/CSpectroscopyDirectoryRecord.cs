/*
 * Holds the optional attributes of a spectroscopy directory record, each as a data element bound
 * to a fixed tag, plus two item sequences. Read walks the groups of an incoming Sequence and
 * dispatches by group number to a ReadGroup method, which then switches on the element number and
 * either replaces the matching field through SetDataElement or hands a sequence element to its
 * collection. DoWrite goes the other way, adding each field to the output only when its Mandatory
 * setting and value count allow it. Create must run before any other member, since the accessors,
 * Validate, DoWrite, CopyTo and Dump use the fields without null checks; the constructor calls it.
 */
using System;
using System.Text;

using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;

namespace LorbeRio.Common.Media.DirectoryRecords
{

	//
	// Spectroscopy Directory
	//
	public class CSpectroscopyDirectoryRecord : DirectoryRecordBase
	{
		// member variables
		private CS m_SpecificCharacterSet;
		/// <summary>
		/// Every element field is built by Create with its tag, and CopyTo replaces the target's
		/// field objects, so a reference taken earlier from a target's property no longer reflects
		/// that target afterwards.
		/// </summary>
		private CS m_ImageType;
		private DA m_ContentDate;
		private TM m_ContentTime;
		private IS m_InstanceNumber;
		/// <summary>
		/// The sequence collections get no tag here; this one is filled from element 0x9092 of
		/// group 0x0008 in ReadGroup0008 and written by its own Write in DoWrite.
		/// </summary>
		private SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.Collection m_ReferencedImageEvidenceSequence;
		private IS m_NumberOfFrames;
		private US m_Rows;
		private US m_Columns;
		private UL m_DataPointRows;
		private UL m_DataPointColumns;
		/// <summary>
		/// Filled from element 0x0200 of group 0x0088 in ReadGroup0088.
		/// </summary>
		private SpectroscopyDirectoryRecord.IconImageSequence.Collection m_IconImageSequence;

		#region Access Methods for SpecificCharacterSet

		/// <summary>
		/// Returns the live element, not a snapshot, so values changed through it are what
		/// Validate, DoWrite and Dump later see.
		/// </summary>
		public CS SpecificCharacterSet { get { return m_SpecificCharacterSet; } }

		/// <summary>
		/// Empty then Count = 1 makes this a replace, not an append: a field holding two values
		/// ends with exactly one, the new value at index 0.
		/// </summary>
		public void	Set_SpecificCharacterSet(string value) { m_SpecificCharacterSet.Empty();
						 m_SpecificCharacterSet.Count = 1; m_SpecificCharacterSet[0] = value; }
		/// <summary>
		/// Looks only at index 0; any further values are ignored, and an empty field yields
		/// defaultValue instead of throwing.
		/// </summary>
		public string	GetFirst_SpecificCharacterSet(string defaultValue)
							{ return m_SpecificCharacterSet.Count == 0 ? defaultValue : m_SpecificCharacterSet[0]; }
		/// <summary>
		/// Throws ApplicationException when the field is empty, so call it only where a value is
		/// known to be present, for example after Set_SpecificCharacterSet.
		/// </summary>
		public string	GetFirst_SpecificCharacterSet()
					{ if (m_SpecificCharacterSet.Count == 0) throw new System.ApplicationException("SpecificCharacterSet is empty");
						return m_SpecificCharacterSet[0]; }

		#endregion

		#region Access Methods for ImageType

		public CS ImageType { get { return m_ImageType; } }

		/// <summary>
		/// Same replace pattern as the other setters: whatever values the element held before, it
		/// ends with the single value given.
		/// </summary>
		public void	Set_ImageType(string value) { m_ImageType.Empty();
						 m_ImageType.Count = 1; m_ImageType[0] = value; }
		public string	GetFirst_ImageType(string defaultValue)
							{ return m_ImageType.Count == 0 ? defaultValue : m_ImageType[0]; }
		/// <summary>
		/// Throwing variant; the exception message names the field so the failing attribute shows
		/// in logs.
		/// </summary>
		public string	GetFirst_ImageType()
					{ if (m_ImageType.Count == 0) throw new System.ApplicationException("ImageType is empty");
						return m_ImageType[0]; }

		#endregion

		#region Access Methods for ContentDate

		public DA ContentDate { get { return m_ContentDate; } }

		/// <summary>
		/// Date and time are separate elements, but both setters take a DicomDateTime; each stores
		/// the whole value in its own field.
		/// </summary>
		public void	Set_ContentDate(DicomDateTime value) { m_ContentDate.Empty();
						 m_ContentDate.Count = 1; m_ContentDate[0] = value; }
		public DicomDateTime	GetFirst_ContentDate(DicomDateTime defaultValue)
							{ return m_ContentDate.Count == 0 ? defaultValue : m_ContentDate[0]; }
		/// <summary>
		/// Throws ApplicationException when no date has been set or read.
		/// </summary>
		public DicomDateTime	GetFirst_ContentDate()
					{ if (m_ContentDate.Count == 0) throw new System.ApplicationException("ContentDate is empty");
						return m_ContentDate[0]; }

		#endregion

		#region Access Methods for ContentTime

		public TM ContentTime { get { return m_ContentTime; } }

		/// <summary>
		/// Stores the value in the time element; the date element is left untouched, so set both
		/// when both are wanted.
		/// </summary>
		public void	Set_ContentTime(DicomDateTime value) { m_ContentTime.Empty();
						 m_ContentTime.Count = 1; m_ContentTime[0] = value; }
		public DicomDateTime	GetFirst_ContentTime(DicomDateTime defaultValue)
							{ return m_ContentTime.Count == 0 ? defaultValue : m_ContentTime[0]; }
		/// <summary>
		/// Throws ApplicationException when no time has been set or read.
		/// </summary>
		public DicomDateTime	GetFirst_ContentTime()
					{ if (m_ContentTime.Count == 0) throw new System.ApplicationException("ContentTime is empty");
						return m_ContentTime[0]; }

		#endregion

		#region Access Methods for InstanceNumber

		public IS InstanceNumber { get { return m_InstanceNumber; } }

		/// <summary>
		/// The instance number is passed and stored as a string, so no numeric parsing or range
		/// check happens here.
		/// </summary>
		public void	Set_InstanceNumber(string value) { m_InstanceNumber.Empty();
						 m_InstanceNumber.Count = 1; m_InstanceNumber[0] = value; }
		public string	GetFirst_InstanceNumber(string defaultValue)
							{ return m_InstanceNumber.Count == 0 ? defaultValue : m_InstanceNumber[0]; }
		/// <summary>
		/// Returns the stored string at index 0 as it stands.
		/// </summary>
		public string	GetFirst_InstanceNumber()
					{ if (m_InstanceNumber.Count == 0) throw new System.ApplicationException("InstanceNumber is empty");
						return m_InstanceNumber[0]; }

		#endregion

		#region Access Methods for ReferencedImageEvidenceSequence

		/// <summary>
		/// Exposes the whole collection; the GetAppend and GetFirst methods below only ever touch
		/// item 0.
		/// </summary>
		public SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.Collection ReferencedImageEvidenceSequence { get { return m_ReferencedImageEvidenceSequence; } }

		/// <summary>
		/// Appends only when the collection is empty, then returns item 0: on an empty collection
		/// the first call appends and returns the new item, and later calls return that same item,
		/// so this method never creates a second item.
		/// </summary>
		public SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.Item GetAppend_ReferencedImageEvidenceSequence() { if (m_ReferencedImageEvidenceSequence.Count == 0) m_ReferencedImageEvidenceSequence.Append(); return m_ReferencedImageEvidenceSequence[0]; }

		/// <summary>
		/// Throws ApplicationException when the collection has no items, so unlike GetAppend it
		/// never adds one.
		/// </summary>
		public SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.Item GetFirst_ReferencedImageEvidenceSequence()
						{ if (m_ReferencedImageEvidenceSequence.Count == 0)
							throw new System.ApplicationException("ReferencedImageEvidenceSequence is empty");
						  return m_ReferencedImageEvidenceSequence[0]; }

		/// <summary>
		/// Returns defaultValue for an empty collection and leaves the collection unchanged.
		/// </summary>
		public SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.Item GetFirst_ReferencedImageEvidenceSequence(SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.Item defaultValue)
						{ return m_ReferencedImageEvidenceSequence.Count == 0 ? defaultValue : m_ReferencedImageEvidenceSequence[0]; }

		#endregion

		#region Access Methods for NumberOfFrames

		public IS NumberOfFrames { get { return m_NumberOfFrames; } }

		/// <summary>
		/// Like the instance number, the frame count is held as a string.
		/// </summary>
		public void	Set_NumberOfFrames(string value) { m_NumberOfFrames.Empty();
						 m_NumberOfFrames.Count = 1; m_NumberOfFrames[0] = value; }
		public string	GetFirst_NumberOfFrames(string defaultValue)
							{ return m_NumberOfFrames.Count == 0 ? defaultValue : m_NumberOfFrames[0]; }
		public string	GetFirst_NumberOfFrames()
					{ if (m_NumberOfFrames.Count == 0) throw new System.ApplicationException("NumberOfFrames is empty");
						return m_NumberOfFrames[0]; }

		#endregion

		#region Access Methods for Rows

		public US Rows { get { return m_Rows; } }

		/// <summary>
		/// Rows and Columns take a ushort, so values run from 0 to 65535.
		/// </summary>
		public void	Set_Rows(ushort value) { m_Rows.Empty();
						 m_Rows.Count = 1; m_Rows[0] = value; }
		public ushort	GetFirst_Rows(ushort defaultValue)
							{ return m_Rows.Count == 0 ? defaultValue : m_Rows[0]; }
		public ushort	GetFirst_Rows()
					{ if (m_Rows.Count == 0) throw new System.ApplicationException("Rows is empty");
						return m_Rows[0]; }

		#endregion

		#region Access Methods for Columns

		public US Columns { get { return m_Columns; } }

		public void	Set_Columns(ushort value) { m_Columns.Empty();
						 m_Columns.Count = 1; m_Columns[0] = value; }
		public ushort	GetFirst_Columns(ushort defaultValue)
							{ return m_Columns.Count == 0 ? defaultValue : m_Columns[0]; }
		public ushort	GetFirst_Columns()
					{ if (m_Columns.Count == 0) throw new System.ApplicationException("Columns is empty");
						return m_Columns[0]; }

		#endregion

		#region Access Methods for DataPointRows

		public UL DataPointRows { get { return m_DataPointRows; } }

		/// <summary>
		/// Data point rows and columns take a uint, giving a wider range than Rows and Columns.
		/// </summary>
		public void	Set_DataPointRows(uint value) { m_DataPointRows.Empty();
						 m_DataPointRows.Count = 1; m_DataPointRows[0] = value; }
		public uint	GetFirst_DataPointRows(uint defaultValue)
							{ return m_DataPointRows.Count == 0 ? defaultValue : m_DataPointRows[0]; }
		public uint	GetFirst_DataPointRows()
					{ if (m_DataPointRows.Count == 0) throw new System.ApplicationException("DataPointRows is empty");
						return m_DataPointRows[0]; }

		#endregion

		#region Access Methods for DataPointColumns

		public UL DataPointColumns { get { return m_DataPointColumns; } }

		public void	Set_DataPointColumns(uint value) { m_DataPointColumns.Empty();
						 m_DataPointColumns.Count = 1; m_DataPointColumns[0] = value; }
		public uint	GetFirst_DataPointColumns(uint defaultValue)
							{ return m_DataPointColumns.Count == 0 ? defaultValue : m_DataPointColumns[0]; }
		public uint	GetFirst_DataPointColumns()
					{ if (m_DataPointColumns.Count == 0) throw new System.ApplicationException("DataPointColumns is empty");
						return m_DataPointColumns[0]; }

		#endregion

		#region Access Methods for IconImageSequence

		public SpectroscopyDirectoryRecord.IconImageSequence.Collection IconImageSequence { get { return m_IconImageSequence; } }

		/// <summary>
		/// Same rule as GetAppend_ReferencedImageEvidenceSequence: appends only when empty and
		/// returns item 0 each time.
		/// </summary>
		public SpectroscopyDirectoryRecord.IconImageSequence.Item GetAppend_IconImageSequence() { if (m_IconImageSequence.Count == 0) m_IconImageSequence.Append(); return m_IconImageSequence[0]; }

		public SpectroscopyDirectoryRecord.IconImageSequence.Item GetFirst_IconImageSequence()
						{ if (m_IconImageSequence.Count == 0)
							throw new System.ApplicationException("IconImageSequence is empty");
						  // Reached only when the collection holds at least one item.
						  return m_IconImageSequence[0]; }

		/// <summary>
		/// Returns defaultValue for an empty collection and leaves it unchanged.
		/// </summary>
		public SpectroscopyDirectoryRecord.IconImageSequence.Item GetFirst_IconImageSequence(SpectroscopyDirectoryRecord.IconImageSequence.Item defaultValue)
						{ return m_IconImageSequence.Count == 0 ? defaultValue : m_IconImageSequence[0]; }

		#endregion

		// construction
		public CSpectroscopyDirectoryRecord() : base("SPECTROSCOPY") { Create(); }
		/// <summary>
		/// Each tag packs the group in its high 16 bits and the element in its low 16 bits:
		/// 0x00280010 is group 0x0028, element 0x0010, which ReadGroup0028 matches in its case
		/// 0x0010 when reading m_Rows.
		/// </summary>
		private void Create() {
			m_SpecificCharacterSet = new CS(0x00080005) {Mandatory = Mandatories.Optional};
			m_ImageType = new CS(0x00080008) {Mandatory = Mandatories.Optional};
			m_ContentDate = new DA(0x00080023) {Mandatory = Mandatories.Optional};
			m_ContentTime = new TM(0x00080033) {Mandatory = Mandatories.Optional};
			m_InstanceNumber = new IS(0x00200013) {Mandatory = Mandatories.Optional};
			// The sequence collections are created without a tag or Mandatory setting here.
			m_ReferencedImageEvidenceSequence = new SpectroscopyDirectoryRecord.ReferencedImageEvidenceSequence.Collection();
			// All element fields start as Optional, which DoWrite treats as send only when a value
			// is present.
			m_NumberOfFrames = new IS(0x00280008) { Mandatory = Mandatories.Optional };
			m_Rows = new US(0x00280010) { Mandatory = Mandatories.Optional };
			m_Columns = new US(0x00280011) { Mandatory = Mandatories.Optional };
			m_DataPointRows = new UL(0x00289001) { Mandatory = Mandatories.Optional };
			m_DataPointColumns = new UL(0x00289002) { Mandatory = Mandatories.Optional };
			m_IconImageSequence = new SpectroscopyDirectoryRecord.IconImageSequence.Collection();
		}

		/// <summary>
		/// Append a new private directory record.
		/// Does not check if private record of same type exists.
		/// </summary>
		public CPrivateDirectoryRecord AppendPrivate() {
			// Each call adds another child record to the base's Children and returns it so the
			// caller can fill it in.
			CPrivateDirectoryRecord privateDirectoryRecord = new CPrivateDirectoryRecord();
			Children.Add(privateDirectoryRecord);
			return privateDirectoryRecord;
		}

		public override void Validate() {
			// The base record is checked first, then each element's value count in declaration
			// order; the first failing check stops the rest.
			base.Validate();
			m_SpecificCharacterSet.ValidateCount();
			m_ImageType.ValidateCount();
			m_ContentDate.ValidateCount();
			m_ContentTime.ValidateCount();
			m_InstanceNumber.ValidateCount();
			// Sequence collections are checked as a whole through their own Validate rather than
			// by a count check.
			m_ReferencedImageEvidenceSequence.Validate();
			m_NumberOfFrames.ValidateCount();
			m_Rows.ValidateCount();
			m_Columns.ValidateCount();
			m_DataPointRows.ValidateCount();
			m_DataPointColumns.ValidateCount();
			m_IconImageSequence.Validate();
		}

		private void ReadGroup0008(Group group) {
			// Each array lists the element types SetDataElement accepts for that field; it
			// receives the field by ref so it can replace the field object.
			Type[] typesSpecificCharacterSet = new Type[] { typeof(CS) };
			Type[] typesImageType = new Type[] { typeof(CS) };
			Type[] typesContentDate = new Type[] { typeof(DA) };
			Type[] typesContentTime = new Type[] { typeof(TM) };
			// Elements whose number matches no case are skipped without error.
			foreach (DataElementBase dataElementBase in group)
				switch (dataElementBase.Tag.Element) {
					case 0x0005:
						SetDataElement(ref m_SpecificCharacterSet,	dataElementBase, typesSpecificCharacterSet);
						break;
					case 0x0008:
						SetDataElement(ref m_ImageType,	dataElementBase, typesImageType);
						break;
					case 0x0023:
						SetDataElement(ref m_ContentDate,	dataElementBase, typesContentDate);
						break;
					case 0x0033:
						SetDataElement(ref m_ContentTime,	dataElementBase, typesContentTime);
						break;
					case 0x9092:
						// The item sequence is read only when the element really is an SQ; any
						// other element carrying this number is ignored.
						if (dataElementBase is SQ)
							m_ReferencedImageEvidenceSequence.Read((SQ)dataElementBase);
						break;
				}
		}
		private void ReadGroup0020(Group group) {
			// Only the instance number is taken from group 0x0020; every other element there is
			// ignored.
			Type[] typesInstanceNumber = new Type[] { typeof(IS) };
			foreach (DataElementBase dataElementBase in group)
				switch (dataElementBase.Tag.Element) {
					case 0x0013:
						SetDataElement(ref m_InstanceNumber,	dataElementBase, typesInstanceNumber);
						break;
				}
		}
		private void ReadGroup0028(Group group) {
			// Group 0x0028 supplies the frame count and both the pixel and the data point
			// dimensions.
			Type[] typesNumberOfFrames = new Type[] { typeof(IS) };
			Type[] typesRows = new Type[] { typeof(US) };
			Type[] typesColumns = new Type[] { typeof(US) };
			Type[] typesDataPointRows = new Type[] { typeof(UL) };
			Type[] typesDataPointColumns = new Type[] { typeof(UL) };
			foreach (DataElementBase dataElementBase in group)
				switch (dataElementBase.Tag.Element) {
					case 0x0008:
						SetDataElement(ref m_NumberOfFrames,	dataElementBase, typesNumberOfFrames);
						break;
					case 0x0010:
						SetDataElement(ref m_Rows,	dataElementBase, typesRows);
						break;
					case 0x0011:
						SetDataElement(ref m_Columns,	dataElementBase, typesColumns);
						break;
					case 0x9001:
						SetDataElement(ref m_DataPointRows,	dataElementBase, typesDataPointRows);
						break;
					case 0x9002:
						SetDataElement(ref m_DataPointColumns,	dataElementBase, typesDataPointColumns);
						break;
				}
		}
		private void ReadGroup0088(Group group) {
			// Only element 0x0200 is taken from this group, and only when it is an SQ.
			foreach (DataElementBase dataElementBase in group)
				switch (dataElementBase.Tag.Element) {
					case 0x0200:
						if (dataElementBase is SQ)
							m_IconImageSequence.Read((SQ)dataElementBase);
						break;
				}
		}

		public override void Read(Sequence inputMsg) {
			// The base record reads its own part first; this class then picks out only groups
			// 0x0008, 0x0020, 0x0028 and 0x0088 and ignores the rest.
			base.Read(inputMsg);
			foreach (Group group in inputMsg)
				switch (group.GroupNumber) {
					case 0x0008:
						ReadGroup0008(group);
						break;
					case 0x0020:
						ReadGroup0020(group);
						break;
					case 0x0028:
						ReadGroup0028(group);
						break;
					case 0x0088:
						ReadGroup0088(group);
						break;
				}
		}

		public override void DoWrite(Sequence outputMsg) {
			// Each field passes two checks: DontSend suppresses it entirely, and otherwise it is
			// written when it is ReqEmpty or holds at least one value. For example, an Optional
			// field with zero values is skipped, while a ReqEmpty field with zero values is still
			// added, empty.
			base.DoWrite(outputMsg);
			if (m_SpecificCharacterSet.Mandatory != Mandatories.DontSend)
				if (m_SpecificCharacterSet.Mandatory == Mandatories.ReqEmpty || m_SpecificCharacterSet.Count > 0)
					outputMsg.Add(m_SpecificCharacterSet, Sequence.DupFlag.Ignore);
			if (m_ImageType.Mandatory != Mandatories.DontSend)
				if (m_ImageType.Mandatory == Mandatories.ReqEmpty || m_ImageType.Count > 0)
					outputMsg.Add(m_ImageType, Sequence.DupFlag.Ignore);
			if (m_ContentDate.Mandatory != Mandatories.DontSend)
				if (m_ContentDate.Mandatory == Mandatories.ReqEmpty || m_ContentDate.Count > 0)
					outputMsg.Add(m_ContentDate, Sequence.DupFlag.Ignore);
			if (m_ContentTime.Mandatory != Mandatories.DontSend)
				if (m_ContentTime.Mandatory == Mandatories.ReqEmpty || m_ContentTime.Count > 0)
					outputMsg.Add(m_ContentTime, Sequence.DupFlag.Ignore);
			if (m_InstanceNumber.Mandatory != Mandatories.DontSend)
				if (m_InstanceNumber.Mandatory == Mandatories.ReqEmpty || m_InstanceNumber.Count > 0)
					outputMsg.Add(m_InstanceNumber, Sequence.DupFlag.Ignore);
			// Sequence collections write themselves into outputMsg instead of being added as one
			// element.
			if (m_ReferencedImageEvidenceSequence.Mandatory != Mandatories.DontSend)
				if (m_ReferencedImageEvidenceSequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedImageEvidenceSequence.Count > 0)
					m_ReferencedImageEvidenceSequence.Write(outputMsg);
			if (m_NumberOfFrames.Mandatory != Mandatories.DontSend)
				if (m_NumberOfFrames.Mandatory == Mandatories.ReqEmpty || m_NumberOfFrames.Count > 0)
					outputMsg.Add(m_NumberOfFrames, Sequence.DupFlag.Ignore);
			if (m_Rows.Mandatory != Mandatories.DontSend)
				if (m_Rows.Mandatory == Mandatories.ReqEmpty || m_Rows.Count > 0)
					outputMsg.Add(m_Rows, Sequence.DupFlag.Ignore);
			if (m_Columns.Mandatory != Mandatories.DontSend)
				if (m_Columns.Mandatory == Mandatories.ReqEmpty || m_Columns.Count > 0)
					outputMsg.Add(m_Columns, Sequence.DupFlag.Ignore);
			if (m_DataPointRows.Mandatory != Mandatories.DontSend)
				if (m_DataPointRows.Mandatory == Mandatories.ReqEmpty || m_DataPointRows.Count > 0)
					outputMsg.Add(m_DataPointRows, Sequence.DupFlag.Ignore);
			if (m_DataPointColumns.Mandatory != Mandatories.DontSend)
				if (m_DataPointColumns.Mandatory == Mandatories.ReqEmpty || m_DataPointColumns.Count > 0)
					outputMsg.Add(m_DataPointColumns, Sequence.DupFlag.Ignore);
			if (m_IconImageSequence.Mandatory != Mandatories.DontSend)
				if (m_IconImageSequence.Mandatory == Mandatories.ReqEmpty || m_IconImageSequence.Count > 0)
					m_IconImageSequence.Write(outputMsg);
		}

		// copy facilities
		public CSpectroscopyDirectoryRecord CopyTo(CSpectroscopyDirectoryRecord to) {
			// The base part is copied first; then each field of the target is replaced by the
			// result of this record's field Copy.
			base.CopyTo(to);
			to.m_SpecificCharacterSet =	(CS)m_SpecificCharacterSet.Copy();
			to.m_ImageType =	(CS)m_ImageType.Copy();
			to.m_ContentDate =	(DA)m_ContentDate.Copy();
			to.m_ContentTime =	(TM)m_ContentTime.Copy();
			to.m_InstanceNumber =	(IS)m_InstanceNumber.Copy();
			to.m_ReferencedImageEvidenceSequence = m_ReferencedImageEvidenceSequence.Copy();
			to.m_NumberOfFrames =	(IS)m_NumberOfFrames.Copy();
			to.m_Rows =	(US)m_Rows.Copy();
			to.m_Columns =	(US)m_Columns.Copy();
			to.m_DataPointRows =	(UL)m_DataPointRows.Copy();
			to.m_DataPointColumns =	(UL)m_DataPointColumns.Copy();
			to.m_IconImageSequence = m_IconImageSequence.Copy();
			// Returning the target lets Copy hand back the filled record in one expression.
			return to;
		}
		/// <summary>
		/// The new record runs Create in its constructor, and CopyTo then overwrites every field it
		/// created.
		/// </summary>
		public override object Copy() { return CopyTo(new CSpectroscopyDirectoryRecord()); }

		// debugging
		public string Dump(string margin) {
			try {
				// For each field a name line is written at margin plus two spaces, followed by the
				// field's own dump with margin plus two spaces as its margin.
				StringBuilder dump = new StringBuilder();
				dump.Append(margin + "  SpecificCharacterSet\r\n");
				dump.Append(m_SpecificCharacterSet.Dump(	margin + "  "));
				dump.Append(margin + "  ImageType\r\n");
				dump.Append(m_ImageType.Dump(	margin + "  "));
				dump.Append(margin + "  ContentDate\r\n");
				dump.Append(m_ContentDate.Dump(	margin + "  "));
				dump.Append(margin + "  ContentTime\r\n");
				dump.Append(m_ContentTime.Dump(	margin + "  "));
				dump.Append(margin + "  InstanceNumber\r\n");
				dump.Append(m_InstanceNumber.Dump(	margin + "  "));
				dump.Append(margin + "  ReferencedImageEvidenceSequence\r\n");
				dump.Append(m_ReferencedImageEvidenceSequence.Dump(	margin + "  "));
				dump.Append(margin + "  NumberOfFrames\r\n");
				dump.Append(m_NumberOfFrames.Dump(	margin + "  "));
				dump.Append(margin + "  Rows\r\n");
				dump.Append(m_Rows.Dump(	margin + "  "));
				dump.Append(margin + "  Columns\r\n");
				dump.Append(m_Columns.Dump(	margin + "  "));
				dump.Append(margin + "  DataPointRows\r\n");
				dump.Append(m_DataPointRows.Dump(	margin + "  "));
				dump.Append(margin + "  DataPointColumns\r\n");
				dump.Append(m_DataPointColumns.Dump(	margin + "  "));
				dump.Append(margin + "  IconImageSequence\r\n");
				dump.Append(m_IconImageSequence.Dump(	margin + "  "));
				return dump.ToString();
			} catch (Exception exception) {
				// The exception is logged only when trace level is enabled for the subsystem, and
				// the method returns a marker string, so a failure in any field's dump gives that
				// text instead of propagating.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
					LogMsg.Error(LogInfo.Subsystem, exception);
				return "*** Dump Error ***";
			}
		}
	}

}
