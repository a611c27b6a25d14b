/*
 * Holds the seven group-0002 data elements of a DICOM file meta header. The constructor creates
 * each one with its tag and marks it Optional. Read walks a Sequence and hands each group numbered
 * 0x0002 to ReadGroup0002, which routes items by element number into the matching field through
 * the inherited SetDataElement. DoWrite adds each element back to an output Sequence when its
 * Mandatory flag and value count call for it. Set_ methods replace a field's values with one
 * string, GetFirst_ methods read its first value, and CopyTo and Copy produce an instance holding
 * a Copy of each element.
 */
using System;
using System.Text;
using LorbeRio.Common.Lib;
using LorbeRio.Logger;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.IOD.Module;

namespace LorbeRio.Common.Media
{
	/// <summary>
	/// File meta information (group 0x0002) as described in DICOM PS 3.10.
	/// 	(0x0002,0001) OB (2) FileMetaInformationVersion
	/// 	(0x0002,0002) UI (1-64) MediaStorageSOPClassUID
	/// 	(0x0002,0003) UI (1-64) MediaStorageSOPInstanceUID
	/// 	(0x0002,0010) UI (1-64) TransferSyntaxUID
	/// 	(0x0002,0012) UI (1-64) ImplementationClassUID
	/// 	(0x0002,0013) SH (1-16) ImplementationVersionName
	/// 	(0x0002,0016) AE (1-16) SourceApplicationEntityTitle
	/// </summary>
	public class CMetaInformation : IODModuleBase
	{
		/// <summary>
		/// Create assigns all of these before any accessor runs, so the Set_ and GetFirst_ methods
		/// assume they are non-null. Read, through SetDataElement's ref argument, and CopyTo may
		/// later replace them with other instances.
		/// </summary>
		private OB m_FileMetaInformationVersion;
		private UI m_MediaStorageSOPClassUID;
		private UI m_MediaStorageSOPInstanceUID;
		private UI m_TransferSyntaxUID;
		private UI m_ImplementationClassUID;
		private SH m_ImplementationVersionName;
		private AE m_SourceApplicationEntityTitle;

		/// <summary>
		/// This element has no Set_ or GetFirst_ helpers, so callers work with the returned element
		/// object directly.
		/// </summary>
		public OB FileMetaInformationVersion { get { return m_FileMetaInformationVersion; } }
		public UI MediaStorageSOPClassUID { get { return m_MediaStorageSOPClassUID; } }
		/// <summary>
		/// Clears the existing values, sizes the element to one value and stores value, so Count is
		/// always 1 afterwards. For example, two stored UIDs become just value. Every Set_ method
		/// below follows these same three steps.
		/// </summary>
		public void Set_MediaStorageSOPClassUID(string value)
		{
			m_MediaStorageSOPClassUID.Empty();
			m_MediaStorageSOPClassUID.Count = 1;
			m_MediaStorageSOPClassUID[0] = value;
		}
		/// <summary>
		/// Returns defaultValue instead of throwing when Count is 0. Only index 0 is read, so any
		/// further values are ignored.
		/// </summary>
		public string GetFirst_MediaStorageSOPClassUID(string defaultValue)
		{
			if (m_MediaStorageSOPClassUID.Count == 0) {
				return defaultValue;
			}
			return m_MediaStorageSOPClassUID[0];
		}
		/// <summary>
		/// Throws ApplicationException when no value is stored. Callers that can tolerate an absent
		/// value should use the overload that takes defaultValue.
		/// </summary>
		public string GetFirst_MediaStorageSOPClassUID()
		{
			if (m_MediaStorageSOPClassUID.Count == 0) {
				throw new ApplicationException("MediaStorageSOPClassUID is empty");
			}
			return m_MediaStorageSOPClassUID[0];
		}
		public UI MediaStorageSOPInstanceUID { get { return m_MediaStorageSOPInstanceUID; } }
		public void Set_MediaStorageSOPInstanceUID(string value)
		{
			m_MediaStorageSOPInstanceUID.Empty();
			m_MediaStorageSOPInstanceUID.Count = 1;
			m_MediaStorageSOPInstanceUID[0] = value;
		}
		public string GetFirst_MediaStorageSOPInstanceUID(string defaultValue)
		{
			if (m_MediaStorageSOPInstanceUID.Count == 0) {
				return defaultValue;
			}
			return m_MediaStorageSOPInstanceUID[0];
		}
		public string GetFirst_MediaStorageSOPInstanceUID()
		{
			if (m_MediaStorageSOPInstanceUID.Count == 0) {
				throw new ApplicationException("MediaStorageSOPInstanceUID is empty");
			}
			return m_MediaStorageSOPInstanceUID[0];
		}
		public UI TransferSyntaxUID { get { return m_TransferSyntaxUID; } }
		public void Set_TransferSyntaxUID(string value)
		{
			m_TransferSyntaxUID.Empty();
			m_TransferSyntaxUID.Count = 1;
			m_TransferSyntaxUID[0] = value;
		}
		public string GetFirst_TransferSyntaxUID(string defaultValue)
		{
			if (m_TransferSyntaxUID.Count == 0) {
				return defaultValue;
			}
			return m_TransferSyntaxUID[0];
		}
		public string GetFirst_TransferSyntaxUID()
		{
			if (m_TransferSyntaxUID.Count == 0) {
				throw new ApplicationException("TransferSyntaxUID is empty");
			}
			return m_TransferSyntaxUID[0];
		}
		public UI ImplementationClassUID { get { return m_ImplementationClassUID; } }
		public void Set_ImplementationClassUID(string value)
		{
			m_ImplementationClassUID.Empty();
			m_ImplementationClassUID.Count = 1;
			m_ImplementationClassUID[0] = value;
		}
		public string GetFirst_ImplementationClassUID(string defaultValue)
		{
			if (m_ImplementationClassUID.Count == 0) {
				return defaultValue;
			}
			return m_ImplementationClassUID[0];
		}
		public string GetFirst_ImplementationClassUID()
		{
			if (m_ImplementationClassUID.Count == 0) {
				throw new ApplicationException("ImplementationClassUID is empty");
			}
			return m_ImplementationClassUID[0];
		}
		public SH ImplementationVersionName { get { return m_ImplementationVersionName; } }
		public void Set_ImplementationVersionName(string value)
		{
			m_ImplementationVersionName.Empty();
			m_ImplementationVersionName.Count = 1;
			m_ImplementationVersionName[0] = value;
		}
		public string GetFirst_ImplementationVersionName(string defaultValue)
		{
			if (m_ImplementationVersionName.Count == 0) {
				return defaultValue;
			}
			return m_ImplementationVersionName[0];
		}
		public string GetFirst_ImplementationVersionName()
		{
			if (m_ImplementationVersionName.Count == 0) {
				throw new ApplicationException("ImplementationVersionName is empty");
			}
			return m_ImplementationVersionName[0];
		}
		public AE SourceApplicationEntityTitle { get { return m_SourceApplicationEntityTitle; } }
		public void Set_SourceApplicationEntityTitle(string value)
		{
			m_SourceApplicationEntityTitle.Empty();
			m_SourceApplicationEntityTitle.Count = 1;
			m_SourceApplicationEntityTitle[0] = value;
		}
		public string GetFirst_SourceApplicationEntityTitle(string defaultValue)
		{
			if (m_SourceApplicationEntityTitle.Count == 0) {
				return defaultValue;
			}
			return m_SourceApplicationEntityTitle[0];
		}
		public string GetFirst_SourceApplicationEntityTitle()
		{
			if (m_SourceApplicationEntityTitle.Count == 0) {
				throw new ApplicationException("SourceApplicationEntityTitle is empty");
			}
			return m_SourceApplicationEntityTitle[0];
		}
		/// <summary>
		/// Create must run here because every other member dereferences the element fields.
		/// </summary>
		public CMetaInformation()
		{
			Create();
		}
		/// <summary>
		/// Builds fresh, empty elements, so a new instance starts with Count 0 on all seven.
		/// </summary>
		private void Create()
		{
			// Each tag packs the group in its high 16 bits and the element in its low 16 bits. For
			// example, 0x00020001u is group 0x0002, element 0x0001, matching the case labels in
			// ReadGroup0002.
			m_FileMetaInformationVersion = new OB((DicomTag)0x00020001u);
			// Every element is marked Optional, so DoWrite emits an element only once it holds at
			// least one value, unless its flag is changed later.
			m_FileMetaInformationVersion.Mandatory = Mandatories.Optional;
			m_MediaStorageSOPClassUID = new UI((DicomTag)0x00020002u);
			m_MediaStorageSOPClassUID.Mandatory = Mandatories.Optional;
			m_MediaStorageSOPInstanceUID = new UI((DicomTag)0x00020003u);
			m_MediaStorageSOPInstanceUID.Mandatory = Mandatories.Optional;
			m_TransferSyntaxUID = new UI((DicomTag)0x00020010u);
			m_TransferSyntaxUID.Mandatory = Mandatories.Optional;
			m_ImplementationClassUID = new UI((DicomTag)0x00020012u);
			m_ImplementationClassUID.Mandatory = Mandatories.Optional;
			m_ImplementationVersionName = new SH((DicomTag)0x00020013u);
			m_ImplementationVersionName.Mandatory = Mandatories.Optional;
			m_SourceApplicationEntityTitle = new AE((DicomTag)0x00020016u);
			m_SourceApplicationEntityTitle.Mandatory = Mandatories.Optional;
		}
		public void Validate()
		{
			// Checks the value counts in declaration order and leaves the actual rules to each
			// element's ValidateCount.
			m_FileMetaInformationVersion.ValidateCount();
			m_MediaStorageSOPClassUID.ValidateCount();
			m_MediaStorageSOPInstanceUID.ValidateCount();
			m_TransferSyntaxUID.ValidateCount();
			m_ImplementationClassUID.ValidateCount();
			m_ImplementationVersionName.ValidateCount();
			m_SourceApplicationEntityTitle.ValidateCount();
		}
		private void ReadGroup0002(Group group)
		{
			// Each single-entry array lists the one element type that SetDataElement is given as
			// acceptable for that field.
			Type[] FileMetaInformationVersionTypes = { typeof(OB) };
			Type[] MediaStorageSOPClassUIDTypes = { typeof(UI) };
			Type[] MediaStorageSOPInstanceUIDTypes = { typeof(UI) };
			Type[] TransferSyntaxUIDTypes = { typeof(UI) };
			Type[] ImplementationClassUIDTypes = { typeof(UI) };
			Type[] ImplementationVersionNameTypes = { typeof(SH) };
			Type[] SourceApplicationEntityTitleTypes = { typeof(AE) };
			foreach (DataElementBase item in group) {
				// Only the element number is switched on, because Read passes in only groups whose
				// number is 0x0002.
				ushort element = item.Tag.Element;
				switch (element) {
				case 0x0001:
					// ref lets SetDataElement replace the field's instance with the item read, not
					// just its values.
					SetDataElement(ref m_FileMetaInformationVersion, item, FileMetaInformationVersionTypes);
					break;
				case 0x0002:
					SetDataElement(ref m_MediaStorageSOPClassUID, item, MediaStorageSOPClassUIDTypes);
					break;
				case 0x0003:
					SetDataElement(ref m_MediaStorageSOPInstanceUID, item, MediaStorageSOPInstanceUIDTypes);
					break;
				case 0x0010:
					SetDataElement(ref m_TransferSyntaxUID, item, TransferSyntaxUIDTypes);
					break;
				case 0x0012:
					SetDataElement(ref m_ImplementationClassUID, item, ImplementationClassUIDTypes);
					break;
				case 0x0013:
					SetDataElement(ref m_ImplementationVersionName, item, ImplementationVersionNameTypes);
					break;
				case 0x0016:
					SetDataElement(ref m_SourceApplicationEntityTitle, item, SourceApplicationEntityTitleTypes);
					break;
				// Elements 0x0011, 0x0014 and 0x0015 are matched but left unread. Any element
				// number not listed falls through the switch with no effect, so neither case
				// raises an error.
				case 0x0011:
					break;
				case 0x0014:
					break;
				case 0x0015:
					break;
				}
			}
		}
		public override void Read(Sequence inputMsg)
		{
			// The base class reads first, then only groups numbered 0x0002 are handled. If several
			// such groups are present, each one is read in order into the same fields.
			base.Read(inputMsg);
			foreach (Group item in inputMsg) {
				ushort groupNumber = item.GroupNumber;
				if (groupNumber == 0x0002) {
					ReadGroup0002(item);
				}
			}
		}
		public override void DoWrite(Sequence outputMsg)
		{
			base.DoWrite(outputMsg);
			// DontSend suppresses the element entirely. Otherwise the element is written when it
			// has values, or even when empty if it is marked ReqEmpty. For example, an Optional
			// element with Count 0 is skipped, while one with Count 1 is added. The same test is
			// repeated for each element below.
			if (m_FileMetaInformationVersion.Mandatory != Mandatories.DontSend) {
				if (m_FileMetaInformationVersion.Mandatory == Mandatories.ReqEmpty || m_FileMetaInformationVersion.Count > 0) {
					outputMsg.Add(m_FileMetaInformationVersion, Sequence.DupFlag.Replace);
				}
			}
			if (m_MediaStorageSOPClassUID.Mandatory != Mandatories.DontSend) {
				if (m_MediaStorageSOPClassUID.Mandatory == Mandatories.ReqEmpty || m_MediaStorageSOPClassUID.Count > 0) {
					outputMsg.Add(m_MediaStorageSOPClassUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_MediaStorageSOPInstanceUID.Mandatory != Mandatories.DontSend) {
				if (m_MediaStorageSOPInstanceUID.Mandatory == Mandatories.ReqEmpty || m_MediaStorageSOPInstanceUID.Count > 0) {
					outputMsg.Add(m_MediaStorageSOPInstanceUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_TransferSyntaxUID.Mandatory != Mandatories.DontSend) {
				if (m_TransferSyntaxUID.Mandatory == Mandatories.ReqEmpty || m_TransferSyntaxUID.Count > 0) {
					outputMsg.Add(m_TransferSyntaxUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ImplementationClassUID.Mandatory != Mandatories.DontSend) {
				if (m_ImplementationClassUID.Mandatory == Mandatories.ReqEmpty || m_ImplementationClassUID.Count > 0) {
					outputMsg.Add(m_ImplementationClassUID, Sequence.DupFlag.Replace);
				}
			}
			if (m_ImplementationVersionName.Mandatory != Mandatories.DontSend) {
				if (m_ImplementationVersionName.Mandatory == Mandatories.ReqEmpty || m_ImplementationVersionName.Count > 0) {
					outputMsg.Add(m_ImplementationVersionName, Sequence.DupFlag.Replace);
				}
			}
			if (m_SourceApplicationEntityTitle.Mandatory != Mandatories.DontSend) {
				if (m_SourceApplicationEntityTitle.Mandatory == Mandatories.ReqEmpty || m_SourceApplicationEntityTitle.Count > 0) {
					outputMsg.Add(m_SourceApplicationEntityTitle, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Copies the base state first, then gives to a Copy of each element rather than the same
		/// instance. It returns to, so Copy can return the result directly.
		/// </summary>
		public CMetaInformation CopyTo(CMetaInformation to)
		{
			base.CopyTo(to);
			to.m_FileMetaInformationVersion = (OB)m_FileMetaInformationVersion.Copy();
			to.m_MediaStorageSOPClassUID = (UI)m_MediaStorageSOPClassUID.Copy();
			to.m_MediaStorageSOPInstanceUID = (UI)m_MediaStorageSOPInstanceUID.Copy();
			to.m_TransferSyntaxUID = (UI)m_TransferSyntaxUID.Copy();
			to.m_ImplementationClassUID = (UI)m_ImplementationClassUID.Copy();
			to.m_ImplementationVersionName = (SH)m_ImplementationVersionName.Copy();
			to.m_SourceApplicationEntityTitle = (AE)m_SourceApplicationEntityTitle.Copy();
			return to;
		}
		public override object Copy()
		{
			// The new instance's constructor already creates default elements, and CopyTo then
			// overwrites every one of them.
			return CopyTo(new CMetaInformation());
		}
		public string Dump(string margin)
		{
			try {
				// Each element appears as a name line indented by margin plus two spaces, followed
				// by the element's own Dump output using that wider margin.
				StringBuilder text = new StringBuilder();
				text.Append($"{margin}  FileMetaInformationVersion\r\n");
				text.Append(m_FileMetaInformationVersion.Dump(margin+"  "));
				text.Append($"{margin}  MediaStorageSOPClassUID\r\n");
				text.Append(m_MediaStorageSOPClassUID.Dump(margin+"  "));
				text.Append($"{margin}  MediaStorageSOPInstanceUID\r\n");
				text.Append(m_MediaStorageSOPInstanceUID.Dump(margin+"  "));
				text.Append($"{margin}  TransferSyntaxUID\r\n");
				text.Append(m_TransferSyntaxUID.Dump(margin+"  "));
				text.Append($"{margin}  ImplementationClassUID\r\n");
				text.Append(m_ImplementationClassUID.Dump(margin+"  "));
				text.Append($"{margin}  ImplementationVersionName\r\n");
				text.Append(m_ImplementationVersionName.Dump(margin+"  "));
				text.Append($"{margin}  SourceApplicationEntityTitle\r\n");
				text.Append(m_SourceApplicationEntityTitle.Dump(margin+"  "));
				return text.ToString();
			} catch (Exception ex) {
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error)) {
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}

	}
}
