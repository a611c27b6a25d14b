/*
 * Holds the values of the DICOM General Study module, such as the study UID, date, time, physician
 * names, identifiers and several nested sequences, and moves them between message sequences and
 * typed fields. The constructor calls Create, which builds each element with its tag and its
 * requirement level. Read routes groups 0x0020 and 0x0008 of an incoming Sequence into the
 * matching fields by element number. DoWrite adds the fields back to an output Sequence according
 * to each one's requirement level. The Set_, GetFirst_ and GetAppend_ methods give single-value
 * access, and Validate, CopyTo, Copy and Dump each work over every field in the same fixed order.
 */
using System;	//	Used for ApplicationException().
using System.Text;	//	Used for StringBuilder.
using LorbeRio.Common.Lib;
using LorbeRio.Common.Lib.DataElement;	//	Used for all the DataElements: AE, AS, CS, DA, DS, DT, IS, LO, PN, SH, Sequence, TM, UI.
using LorbeRio.Common.Lib.IOD;	//	Used for IODModuleBase.
using LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule;	//	Used for the sequence collections of this module.
using LorbeRio.Logger;	//	Used for LogMsg and LogLevel.
using PhysiciansOfRecordIdentificationSequence = LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansOfRecordIdentificationSequence;
using PhysiciansReadingStudyIdentificationSequence = LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.PhysiciansReadingStudyIdentificationSequence;
using ProcedureCodeSequence = LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ProcedureCodeSequence;
using ReferencedStudySequence = LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferencedStudySequence;
using ReferringPhysicianIdentificationSequence = LorbeRio.Common.Lib.IOD.Module.GeneralStudyModule.ReferringPhysicianIdentificationSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
	/// <summary>
	/// Each private field is created in Create before anything else can touch it, so the accessors
	/// can dereference the fields without null checks; CopyTo later replaces the field objects
	/// wholesale, so callers holding an element taken from a property before a copy keep the old
	/// object.
	/// </summary>
	public class CGeneralStudyModule : IODModuleBase
	{
		/// <summary>
		/// (0020,000D) VR=UI VM=1 M
		/// </summary>
		private UI m_StudyInstanceUID;
		/// <summary>
		/// (0008,0020) VR=DA VM=1 MZ
		/// </summary>
		private DA m_StudyDate;
		/// <summary>
		/// (0008,0030) VR=TM VM=1 MZ
		/// </summary>
		private TM m_StudyTime;
		/// <summary>
		/// (0008,0090) VR=PN VM=1 MZ
		/// </summary>
		private PN m_ReferringPhysiciansName;
		/// <summary>
		/// (0008,0096) VR=SQ VM=1 U
		/// </summary>
		private ReferringPhysicianIdentificationSequence.Collection m_ReferringPhysicianIdentificationSequence;
		/// <summary>
		/// (0020,0010) VR=SH VM=1 Z
		/// </summary>
		private SH m_StudyID;
		/// <summary>
		/// (0008,0050) VR=SH VM=1 Z
		/// </summary>
		private SH m_AccessionNumber;
		/// <summary>
		/// (0008,1030) VR=LO VM=1 U
		/// </summary>
		private LO m_StudyDescription;
		/// <summary>
		/// (0008,1048) VR=PN VM=1 U
		/// </summary>
		private PN m_PhysiciansOfRecord;
		/// <summary>
		/// (0008,1049) VR=SQ VM=1 U
		/// </summary>
		private PhysiciansOfRecordIdentificationSequence.Collection m_PhysiciansOfRecordIdentificationSequence;
		/// <summary>
		/// (0008,1060) VR=PN VM=1 U
		/// </summary>
		private PN m_NameOfPhysiciansReadingStudy;
		/// <summary>
		/// (0008,1062) VR=SQ VM=1 U
		/// </summary>
		private PhysiciansReadingStudyIdentificationSequence.Collection m_PhysiciansReadingStudyIdentificationSequence;
		/// <summary>
		/// (0008,1110) VR=SQ VM=1 U
		/// </summary>
		private ReferencedStudySequence.Collection m_ReferencedStudySequence;
		/// <summary>
		/// (0008,1032) VR=SQ VM=1 U
		/// </summary>
		private ProcedureCodeSequence.Collection m_ProcedureCodeSequence;

		/// <summary>
		/// (0020,000D) VR=UI VM=1 M
		/// </summary>
		public UI StudyInstanceUID { get { return m_StudyInstanceUID; } }
		/// <summary>
		/// Clears the element, sizes it to one value and stores the argument there, so after the
		/// call the element holds only this value, whatever it held before.
		/// </summary>
		public void Set_StudyInstanceUID(string value)
		{
			m_StudyInstanceUID.Empty();
			m_StudyInstanceUID.Count = 1;
			m_StudyInstanceUID[0] = value;
		}
		/// <summary>
		/// Returns defaultValue only when the element holds no values; when it holds several, only
		/// the first is returned and the rest are ignored.
		/// </summary>
		public string GetFirst_StudyInstanceUID(string defaultValue)
		{
			if (m_StudyInstanceUID.Count == 0) return defaultValue;
			return m_StudyInstanceUID[0];
		}
		/// <summary>
		/// Throws ApplicationException on an empty element instead of returning a placeholder, so
		/// use the overload that takes a default wherever an absent value is normal, for example
		/// after reading a message that lacked this tag.
		/// </summary>
		public string GetFirst_StudyInstanceUID()
		{
			if (m_StudyInstanceUID.Count == 0) throw new System.ApplicationException("StudyInstanceUID is empty");
			return m_StudyInstanceUID[0];
		}

		/// <summary>
		/// (0008,0020) VR=DA VM=1 MZ
		/// </summary>
		public DA StudyDate { get { return m_StudyDate; } }
		/// <summary>
		/// Date and time are set through the same DicomDateTime type but kept in separate DA and TM
		/// elements, so setting the date leaves StudyTime untouched.
		/// </summary>
		public void Set_StudyDate(DicomDateTime value)
		{
			m_StudyDate.Empty();
			m_StudyDate.Count = 1;
			m_StudyDate[0] = value;
		}
		public DicomDateTime GetFirst_StudyDate(DicomDateTime defaultValue)
		{
			if (m_StudyDate.Count == 0) return defaultValue;
			return m_StudyDate[0];
		}
		/// <summary>
		/// The DA element is created with ReqEmpty, so a message read without a date leaves it
		/// empty and this overload then throws rather than returning a default.
		/// </summary>
		public DicomDateTime GetFirst_StudyDate()
		{
			if (m_StudyDate.Count == 0) throw new System.ApplicationException("StudyDate is empty");
			return m_StudyDate[0];
		}

		/// <summary>
		/// (0008,0030) VR=TM VM=1 MZ
		/// </summary>
		public TM StudyTime { get { return m_StudyTime; } }
		public void Set_StudyTime(DicomDateTime value)
		{
			m_StudyTime.Empty();
			m_StudyTime.Count = 1;
			m_StudyTime[0] = value;
		}
		public DicomDateTime GetFirst_StudyTime(DicomDateTime defaultValue)
		{
			if (m_StudyTime.Count == 0) return defaultValue;
			return m_StudyTime[0];
		}
		public DicomDateTime GetFirst_StudyTime()
		{
			if (m_StudyTime.Count == 0) throw new System.ApplicationException("StudyTime is empty");
			return m_StudyTime[0];
		}

		/// <summary>
		/// (0008,0090) VR=PN VM=1 MZ
		/// </summary>
		public PN ReferringPhysiciansName { get { return m_ReferringPhysiciansName; } }
		/// <summary>
		/// Same clear, size and store pattern as the string setters, applied to a PersonName value.
		/// </summary>
		public void Set_ReferringPhysiciansName(PersonName value)
		{
			m_ReferringPhysiciansName.Empty();
			m_ReferringPhysiciansName.Count = 1;
			m_ReferringPhysiciansName[0] = value;
		}
		public PersonName GetFirst_ReferringPhysiciansName(PersonName defaultValue)
		{
			if (m_ReferringPhysiciansName.Count == 0) return defaultValue;
			return m_ReferringPhysiciansName[0];
		}
		public PersonName GetFirst_ReferringPhysiciansName()
		{
			if (m_ReferringPhysiciansName.Count == 0) throw new System.ApplicationException("ReferringPhysiciansName is empty");
			return m_ReferringPhysiciansName[0];
		}

		/// <summary>
		/// (0008,0096) VR=SQ VM=1 U
		/// </summary>
		public ReferringPhysicianIdentificationSequence.Collection ReferringPhysicianIdentificationSequence { get { return m_ReferringPhysicianIdentificationSequence; } }
		/// <summary>
		/// Returns the first item, appending an empty one only when the sequence has none; repeated
		/// calls return that same item and never add a second, so this cannot be used to build
		/// multi-item sequences.
		/// </summary>
		public ReferringPhysicianIdentificationSequence.Item GetAppend_ReferringPhysicianIdentificationSequence()
		{
			if (m_ReferringPhysicianIdentificationSequence.Count == 0) m_ReferringPhysicianIdentificationSequence.Append();
			return m_ReferringPhysicianIdentificationSequence[0];
		}
		/// <summary>
		/// Throws when the sequence is empty; unlike GetAppend_ it never adds an item, so it is the
		/// read-only way to reach item 0.
		/// </summary>
		public ReferringPhysicianIdentificationSequence.Item GetFirst_ReferringPhysicianIdentificationSequence()
		{
			if (m_ReferringPhysicianIdentificationSequence.Count == 0) throw new System.ApplicationException("ReferringPhysicianIdentificationSequence is empty");
			return m_ReferringPhysicianIdentificationSequence[0];
		}
		public ReferringPhysicianIdentificationSequence.Item GetFirst_ReferringPhysicianIdentificationSequence(ReferringPhysicianIdentificationSequence.Item defaultValue)
		{
			if (m_ReferringPhysicianIdentificationSequence.Count == 0) return defaultValue;
			return m_ReferringPhysicianIdentificationSequence[0];
		}

		/// <summary>
		/// (0020,0010) VR=SH VM=1 Z
		/// </summary>
		public SH StudyID { get { return m_StudyID; } }
		/// <summary>
		/// StudyID, like AccessionNumber, carries the Z marker and is created with ReqEmpty, so it
		/// is still written as an empty element when never set.
		/// </summary>
		public void Set_StudyID(string value)
		{
			m_StudyID.Empty();
			m_StudyID.Count = 1;
			m_StudyID[0] = value;
		}
		public string GetFirst_StudyID(string defaultValue)
		{
			if (m_StudyID.Count == 0) return defaultValue;
			return m_StudyID[0];
		}
		public string GetFirst_StudyID()
		{
			if (m_StudyID.Count == 0) throw new System.ApplicationException("StudyID is empty");
			return m_StudyID[0];
		}

		/// <summary>
		/// (0008,0050) VR=SH VM=1 Z
		/// </summary>
		public SH AccessionNumber { get { return m_AccessionNumber; } }
		public void Set_AccessionNumber(string value)
		{
			m_AccessionNumber.Empty();
			m_AccessionNumber.Count = 1;
			m_AccessionNumber[0] = value;
		}
		public string GetFirst_AccessionNumber(string defaultValue)
		{
			if (m_AccessionNumber.Count == 0) return defaultValue;
			return m_AccessionNumber[0];
		}
		public string GetFirst_AccessionNumber()
		{
			if (m_AccessionNumber.Count == 0) throw new System.ApplicationException("AccessionNumber is empty");
			return m_AccessionNumber[0];
		}

		/// <summary>
		/// (0008,1030) VR=LO VM=1 U
		/// </summary>
		public LO StudyDescription { get { return m_StudyDescription; } }
		/// <summary>
		/// StudyDescription is Optional, so if this setter is never called the element stays empty
		/// and DoWrite leaves it out of the output.
		/// </summary>
		public void Set_StudyDescription(string value)
		{
			m_StudyDescription.Empty();
			m_StudyDescription.Count = 1;
			m_StudyDescription[0] = value;
		}
		public string GetFirst_StudyDescription(string defaultValue)
		{
			if (m_StudyDescription.Count == 0) return defaultValue;
			return m_StudyDescription[0];
		}
		public string GetFirst_StudyDescription()
		{
			if (m_StudyDescription.Count == 0) throw new System.ApplicationException("StudyDescription is empty");
			return m_StudyDescription[0];
		}

		/// <summary>
		/// (0008,1048) VR=PN VM=1 U
		/// </summary>
		public PN PhysiciansOfRecord { get { return m_PhysiciansOfRecord; } }
		public void Set_PhysiciansOfRecord(PersonName value)
		{
			m_PhysiciansOfRecord.Empty();
			m_PhysiciansOfRecord.Count = 1;
			m_PhysiciansOfRecord[0] = value;
		}
		public PersonName GetFirst_PhysiciansOfRecord(PersonName defaultValue)
		{
			if (m_PhysiciansOfRecord.Count == 0) return defaultValue;
			return m_PhysiciansOfRecord[0];
		}
		public PersonName GetFirst_PhysiciansOfRecord()
		{
			if (m_PhysiciansOfRecord.Count == 0) throw new System.ApplicationException("PhysiciansOfRecord is empty");
			return m_PhysiciansOfRecord[0];
		}

		/// <summary>
		/// (0008,1049) VR=SQ VM=1 U
		/// </summary>
		public PhysiciansOfRecordIdentificationSequence.Collection PhysiciansOfRecordIdentificationSequence { get { return m_PhysiciansOfRecordIdentificationSequence; } }
		/// <summary>
		/// Same lazy first-item behaviour as the other GetAppend_ methods; setting fields on the
		/// returned item changes the item stored in the collection.
		/// </summary>
		public PhysiciansOfRecordIdentificationSequence.Item GetAppend_PhysiciansOfRecordIdentificationSequence()
		{
			if (m_PhysiciansOfRecordIdentificationSequence.Count == 0) m_PhysiciansOfRecordIdentificationSequence.Append();
			return m_PhysiciansOfRecordIdentificationSequence[0];
		}
		public PhysiciansOfRecordIdentificationSequence.Item GetFirst_PhysiciansOfRecordIdentificationSequence()
		{
			if (m_PhysiciansOfRecordIdentificationSequence.Count == 0) throw new System.ApplicationException("PhysiciansOfRecordIdentificationSequence is empty");
			return m_PhysiciansOfRecordIdentificationSequence[0];
		}
		public PhysiciansOfRecordIdentificationSequence.Item GetFirst_PhysiciansOfRecordIdentificationSequence(PhysiciansOfRecordIdentificationSequence.Item defaultValue)
		{
			if (m_PhysiciansOfRecordIdentificationSequence.Count == 0) return defaultValue;
			return m_PhysiciansOfRecordIdentificationSequence[0];
		}

		/// <summary>
		/// (0008,1060) VR=PN VM=1 U
		/// </summary>
		public PN NameOfPhysiciansReadingStudy { get { return m_NameOfPhysiciansReadingStudy; } }
		public void Set_NameOfPhysiciansReadingStudy(PersonName value)
		{
			m_NameOfPhysiciansReadingStudy.Empty();
			m_NameOfPhysiciansReadingStudy.Count = 1;
			m_NameOfPhysiciansReadingStudy[0] = value;
		}
		public PersonName GetFirst_NameOfPhysiciansReadingStudy(PersonName defaultValue)
		{
			if (m_NameOfPhysiciansReadingStudy.Count == 0) return defaultValue;
			return m_NameOfPhysiciansReadingStudy[0];
		}
		public PersonName GetFirst_NameOfPhysiciansReadingStudy()
		{
			if (m_NameOfPhysiciansReadingStudy.Count == 0) throw new System.ApplicationException("NameOfPhysiciansReadingStudy is empty");
			return m_NameOfPhysiciansReadingStudy[0];
		}

		/// <summary>
		/// (0008,1062) VR=SQ VM=1 U
		/// </summary>
		public PhysiciansReadingStudyIdentificationSequence.Collection PhysiciansReadingStudyIdentificationSequence { get { return m_PhysiciansReadingStudyIdentificationSequence; } }
		/// <summary>
		/// Used before filling in the identification of the first reading physician; an existing
		/// item from Read is returned as is rather than replaced.
		/// </summary>
		public PhysiciansReadingStudyIdentificationSequence.Item GetAppend_PhysiciansReadingStudyIdentificationSequence()
		{
			if (m_PhysiciansReadingStudyIdentificationSequence.Count == 0) m_PhysiciansReadingStudyIdentificationSequence.Append();
			return m_PhysiciansReadingStudyIdentificationSequence[0];
		}
		public PhysiciansReadingStudyIdentificationSequence.Item GetFirst_PhysiciansReadingStudyIdentificationSequence()
		{
			if (m_PhysiciansReadingStudyIdentificationSequence.Count == 0) throw new System.ApplicationException("PhysiciansReadingStudyIdentificationSequence is empty");
			return m_PhysiciansReadingStudyIdentificationSequence[0];
		}
		public PhysiciansReadingStudyIdentificationSequence.Item GetFirst_PhysiciansReadingStudyIdentificationSequence(PhysiciansReadingStudyIdentificationSequence.Item defaultValue)
		{
			if (m_PhysiciansReadingStudyIdentificationSequence.Count == 0) return defaultValue;
			return m_PhysiciansReadingStudyIdentificationSequence[0];
		}

		/// <summary>
		/// (0008,1110) VR=SQ VM=1 U
		/// </summary>
		public ReferencedStudySequence.Collection ReferencedStudySequence { get { return m_ReferencedStudySequence; } }
		/// <summary>
		/// After Read has loaded several referenced studies, this still returns only item 0;
		/// iterate the ReferencedStudySequence collection to reach the others.
		/// </summary>
		public ReferencedStudySequence.Item GetAppend_ReferencedStudySequence()
		{
			if (m_ReferencedStudySequence.Count == 0) m_ReferencedStudySequence.Append();
			return m_ReferencedStudySequence[0];
		}
		public ReferencedStudySequence.Item GetFirst_ReferencedStudySequence()
		{
			if (m_ReferencedStudySequence.Count == 0) throw new System.ApplicationException("ReferencedStudySequence is empty");
			return m_ReferencedStudySequence[0];
		}
		public ReferencedStudySequence.Item GetFirst_ReferencedStudySequence(ReferencedStudySequence.Item defaultValue)
		{
			if (m_ReferencedStudySequence.Count == 0) return defaultValue;
			return m_ReferencedStudySequence[0];
		}

		/// <summary>
		/// (0008,1032) VR=SQ VM=1 U
		/// </summary>
		public ProcedureCodeSequence.Collection ProcedureCodeSequence { get { return m_ProcedureCodeSequence; } }
		/// <summary>
		/// The procedure code collection starts empty in Create, so the first call here is what
		/// creates item 0.
		/// </summary>
		public ProcedureCodeSequence.Item GetAppend_ProcedureCodeSequence()
		{
			if (m_ProcedureCodeSequence.Count == 0) m_ProcedureCodeSequence.Append();
			return m_ProcedureCodeSequence[0];
		}
		public ProcedureCodeSequence.Item GetFirst_ProcedureCodeSequence()
		{
			if (m_ProcedureCodeSequence.Count == 0) throw new System.ApplicationException("ProcedureCodeSequence is empty");
			return m_ProcedureCodeSequence[0];
		}
		public ProcedureCodeSequence.Item GetFirst_ProcedureCodeSequence(ProcedureCodeSequence.Item defaultValue)
		{
			if (m_ProcedureCodeSequence.Count == 0) return defaultValue;
			return m_ProcedureCodeSequence[0];
		}

		//	Constructors

		public CGeneralStudyModule() : base() { Create(); }	//	Constructor.

		//	Create

		private void Create()
		{
			// Each tag is the group number in the high 16 bits and the element number in the low
			// 16 bits, e.g. 0x0020000D is group 0x0020, element 0x000D, matching the (0020,000D)
			// marker above; the markers map as M to Req, MZ and Z to ReqEmpty, and U to Optional.
			m_StudyInstanceUID = new UI((DicomTag)0x0020000D);
			m_StudyInstanceUID.Mandatory = Mandatories.Req;
			m_StudyDate = new DA((DicomTag)0x00080020);
			m_StudyDate.Mandatory = Mandatories.ReqEmpty;
			m_StudyTime = new TM((DicomTag)0x00080030);
			m_StudyTime.Mandatory = Mandatories.ReqEmpty;
			m_ReferringPhysiciansName = new PN((DicomTag)0x00080090);
			m_ReferringPhysiciansName.Mandatory = Mandatories.ReqEmpty;
			// Sequence collections get no Mandatory value here, so DoWrite sees whatever default
			// the collection type gives them.
			m_ReferringPhysicianIdentificationSequence = new ReferringPhysicianIdentificationSequence.Collection();
			m_StudyID = new SH((DicomTag)0x00200010);
			m_StudyID.Mandatory = Mandatories.ReqEmpty;
			m_AccessionNumber = new SH((DicomTag)0x00080050);
			m_AccessionNumber.Mandatory = Mandatories.ReqEmpty;
			m_StudyDescription = new LO((DicomTag)0x00081030);
			m_StudyDescription.Mandatory = Mandatories.Optional;
			m_PhysiciansOfRecord = new PN((DicomTag)0x00081048);
			m_PhysiciansOfRecord.Mandatory = Mandatories.Optional;
			m_PhysiciansOfRecordIdentificationSequence = new PhysiciansOfRecordIdentificationSequence.Collection();
			m_NameOfPhysiciansReadingStudy = new PN((DicomTag)0x00081060);
			m_NameOfPhysiciansReadingStudy.Mandatory = Mandatories.Optional;
			m_PhysiciansReadingStudyIdentificationSequence = new PhysiciansReadingStudyIdentificationSequence.Collection();
			m_ReferencedStudySequence = new ReferencedStudySequence.Collection();
			m_ProcedureCodeSequence = new ProcedureCodeSequence.Collection();
		}

		//	Validate

		public void Validate()
		{
			// Plain elements check their value counts and each sequence collection validates
			// itself; what a failed check does is decided by those methods, not by this one.
			m_StudyInstanceUID.ValidateCount();
			m_StudyDate.ValidateCount();
			m_StudyTime.ValidateCount();
			m_ReferringPhysiciansName.ValidateCount();
			m_ReferringPhysicianIdentificationSequence.Validate();
			m_StudyID.ValidateCount();
			m_AccessionNumber.ValidateCount();
			m_StudyDescription.ValidateCount();
			m_PhysiciansOfRecord.ValidateCount();
			m_PhysiciansOfRecordIdentificationSequence.Validate();
			m_NameOfPhysiciansReadingStudy.ValidateCount();
			m_PhysiciansReadingStudyIdentificationSequence.Validate();
			m_ReferencedStudySequence.Validate();
			m_ProcedureCodeSequence.Validate();
		}

		//	Read

		private void ReadGroup0020(Group group)
		{
			// The caller has already picked group 0x0020, so only the element number is compared;
			// any other element in the group falls to the default branch and is ignored.
			foreach (DataElementBase dataElement in group)
			{
				ushort nElement = dataElement.Tag.Element;
				switch (nElement)
				{
					case 0x000D: //	StudyInstanceUID
					{
						Type[] rgTypes = new Type[] { typeof(UI) };
						// The field is passed by ref along with the list of element types accepted
						// for it, so the incoming element can take the field's place.
						SetDataElement(ref m_StudyInstanceUID, dataElement, rgTypes);
						break;
					}
					case 0x0010: //	StudyID
					{
						Type[] rgTypes = new Type[] { typeof(SH) };
						SetDataElement(ref m_StudyID, dataElement, rgTypes);
						break;
					}
					default:
						break;
				}
			}	//	foreach data element in group (tag 0x0020,0000).
		}	//	ReadGroup0020()

		/// <summary>
		/// Handles the group 0x0008 elements of this module, dispatching on element number in the
		/// same way as ReadGroup0020; tags from other modules sharing this group reach the default
		/// branch and are skipped.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				ushort nElement = dataElement.Tag.Element;
				switch (nElement)
				{
					case 0x0020: //	StudyDate
					{
						Type[] rgTypes = new Type[] { typeof(DA) };
						SetDataElement(ref m_StudyDate, dataElement, rgTypes);
						break;
					}
					case 0x0030: //	StudyTime
					{
						Type[] rgTypes = new Type[] { typeof(TM) };
						SetDataElement(ref m_StudyTime, dataElement, rgTypes);
						break;
					}
					case 0x0090: //	ReferringPhysiciansName
					{
						Type[] rgTypes = new Type[] { typeof(PN) };
						SetDataElement(ref m_ReferringPhysiciansName, dataElement, rgTypes);
						break;
					}
					case 0x0096: //	ReferringPhysicianIdentificationSequence
					{
						// An element at this tag that is not an SQ is skipped by continuing the
						// loop, so the collection keeps whatever items it already had; since
						// nothing follows the switch, continue and break have the same effect
						// here.
						if (! (dataElement is SQ)) continue;
						m_ReferringPhysicianIdentificationSequence.Read((SQ)dataElement);
						break;
					}
					case 0x0050: //	AccessionNumber
					{
						Type[] rgTypes = new Type[] { typeof(SH) };
						SetDataElement(ref m_AccessionNumber, dataElement, rgTypes);
						break;
					}
					case 0x1030: //	StudyDescription
					{
						Type[] rgTypes = new Type[] { typeof(LO) };
						SetDataElement(ref m_StudyDescription, dataElement, rgTypes);
						break;
					}
					case 0x1048: //	PhysiciansOfRecord
					{
						Type[] rgTypes = new Type[] { typeof(PN) };
						SetDataElement(ref m_PhysiciansOfRecord, dataElement, rgTypes);
						break;
					}
					case 0x1049: //	PhysiciansOfRecordIdentificationSequence
					{
						if (! (dataElement is SQ)) continue;
						m_PhysiciansOfRecordIdentificationSequence.Read((SQ)dataElement);
						break;
					}
					case 0x1060: //	NameOfPhysiciansReadingStudy
					{
						Type[] rgTypes = new Type[] { typeof(PN) };
						SetDataElement(ref m_NameOfPhysiciansReadingStudy, dataElement, rgTypes);
						break;
					}
					case 0x1062: //	PhysiciansReadingStudyIdentificationSequence
					{
						if (! (dataElement is SQ)) continue;
						m_PhysiciansReadingStudyIdentificationSequence.Read((SQ)dataElement);
						break;
					}
					case 0x1110: //	ReferencedStudySequence
					{
						if (! (dataElement is SQ)) continue;
						m_ReferencedStudySequence.Read((SQ)dataElement);
						break;
					}
					case 0x1032: //	ProcedureCodeSequence
					{
						if (! (dataElement is SQ)) continue;
						m_ProcedureCodeSequence.Read((SQ)dataElement);
						break;
					}
					default:
						break;
				}
			}	//	foreach data element in group (tag 0x0008,0000).
		}	//	ReadGroup0008()

		/// <summary>
		/// The base class reads first, then each group is dispatched by number; groups other than
		/// 0x0020 and 0x0008 are ignored, and the order in which the two groups arrive does not
		/// matter because each element maps to its own field.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);

			foreach (Group group in inputMsg)
			{
				ushort nGroupNumber = group.GroupNumber;
				switch (nGroupNumber)
				{
					case 0x0020:
						ReadGroup0020(group);
						break;
					case 0x0008:
						ReadGroup0008(group);
						break;
					default:
						break;
				}
			}	//	foreach group in inputMsg (this is the Module level).
		}	//	Read(Sequence inputMsg)

		//	Write

		public override void DoWrite(Sequence outputMsg)
		{
			// For every field, DontSend suppresses it entirely; otherwise a ReqEmpty field is
			// written even with no values, e.g. an unset StudyDate goes out as an empty element,
			// while Req and Optional fields are written only when Count is above zero, so an unset
			// StudyDescription is left out.
			base.DoWrite(outputMsg);
			if (m_StudyInstanceUID.Mandatory != Mandatories.DontSend)
			{
				if (m_StudyInstanceUID.Mandatory == Mandatories.ReqEmpty || m_StudyInstanceUID.Count > 0)
					outputMsg.Add(m_StudyInstanceUID, Sequence.DupFlag.Replace);
			}
			if (m_StudyDate.Mandatory != Mandatories.DontSend)
			{
				if (m_StudyDate.Mandatory == Mandatories.ReqEmpty || m_StudyDate.Count > 0)
					outputMsg.Add(m_StudyDate, Sequence.DupFlag.Replace);
			}
			if (m_StudyTime.Mandatory != Mandatories.DontSend)
			{
				if (m_StudyTime.Mandatory == Mandatories.ReqEmpty || m_StudyTime.Count > 0)
					outputMsg.Add(m_StudyTime, Sequence.DupFlag.Replace);
			}
			if (m_ReferringPhysiciansName.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferringPhysiciansName.Mandatory == Mandatories.ReqEmpty || m_ReferringPhysiciansName.Count > 0)
					outputMsg.Add(m_ReferringPhysiciansName, Sequence.DupFlag.Replace);
			}
			// Sequence collections use the same DontSend and ReqEmpty rules as plain elements,
			// with Count being the number of items.
			if (m_ReferringPhysicianIdentificationSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferringPhysicianIdentificationSequence.Mandatory == Mandatories.ReqEmpty || m_ReferringPhysicianIdentificationSequence.Count > 0)
					m_ReferringPhysicianIdentificationSequence.Write(outputMsg);
			}
			if (m_StudyID.Mandatory != Mandatories.DontSend)
			{
				if (m_StudyID.Mandatory == Mandatories.ReqEmpty || m_StudyID.Count > 0)
					outputMsg.Add(m_StudyID, Sequence.DupFlag.Replace);
			}
			if (m_AccessionNumber.Mandatory != Mandatories.DontSend)
			{
				if (m_AccessionNumber.Mandatory == Mandatories.ReqEmpty || m_AccessionNumber.Count > 0)
					outputMsg.Add(m_AccessionNumber, Sequence.DupFlag.Replace);
			}
			if (m_StudyDescription.Mandatory != Mandatories.DontSend)
			{
				if (m_StudyDescription.Mandatory == Mandatories.ReqEmpty || m_StudyDescription.Count > 0)
					outputMsg.Add(m_StudyDescription, Sequence.DupFlag.Replace);
			}
			if (m_PhysiciansOfRecord.Mandatory != Mandatories.DontSend)
			{
				if (m_PhysiciansOfRecord.Mandatory == Mandatories.ReqEmpty || m_PhysiciansOfRecord.Count > 0)
					outputMsg.Add(m_PhysiciansOfRecord, Sequence.DupFlag.Replace);
			}
			if (m_PhysiciansOfRecordIdentificationSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PhysiciansOfRecordIdentificationSequence.Mandatory == Mandatories.ReqEmpty || m_PhysiciansOfRecordIdentificationSequence.Count > 0)
					m_PhysiciansOfRecordIdentificationSequence.Write(outputMsg);
			}
			if (m_NameOfPhysiciansReadingStudy.Mandatory != Mandatories.DontSend)
			{
				if (m_NameOfPhysiciansReadingStudy.Mandatory == Mandatories.ReqEmpty || m_NameOfPhysiciansReadingStudy.Count > 0)
					outputMsg.Add(m_NameOfPhysiciansReadingStudy, Sequence.DupFlag.Replace);
			}
			if (m_PhysiciansReadingStudyIdentificationSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_PhysiciansReadingStudyIdentificationSequence.Mandatory == Mandatories.ReqEmpty || m_PhysiciansReadingStudyIdentificationSequence.Count > 0)
					m_PhysiciansReadingStudyIdentificationSequence.Write(outputMsg);
			}
			if (m_ReferencedStudySequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ReferencedStudySequence.Mandatory == Mandatories.ReqEmpty || m_ReferencedStudySequence.Count > 0)
					m_ReferencedStudySequence.Write(outputMsg);
			}
			if (m_ProcedureCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (m_ProcedureCodeSequence.Mandatory == Mandatories.ReqEmpty || m_ProcedureCodeSequence.Count > 0)
					m_ProcedureCodeSequence.Write(outputMsg);
			}
		}	//	DoWrite(Sequence outputMsg)

		//	CopyTo

		public CGeneralStudyModule CopyTo(CGeneralStudyModule to)
		{
			// The base class fields are copied first, then every field of the target is
			// overwritten with what the source element's Copy returns, so the target's own prior
			// contents are discarded; the method returns the target so Copy can return it
			// directly.
			base.CopyTo(to);

			// Data element Copy returns object, so each result is cast back to its element type,
			// while the sequence collection Copy calls below are assigned without a cast.
			to.m_StudyInstanceUID = (UI)m_StudyInstanceUID.Copy();
			to.m_StudyDate = (DA)m_StudyDate.Copy();
			to.m_StudyTime = (TM)m_StudyTime.Copy();
			to.m_ReferringPhysiciansName = (PN)m_ReferringPhysiciansName.Copy();
			to.m_ReferringPhysicianIdentificationSequence = m_ReferringPhysicianIdentificationSequence.Copy();
			to.m_StudyID = (SH)m_StudyID.Copy();
			to.m_AccessionNumber = (SH)m_AccessionNumber.Copy();
			to.m_StudyDescription = (LO)m_StudyDescription.Copy();
			to.m_PhysiciansOfRecord = (PN)m_PhysiciansOfRecord.Copy();
			to.m_PhysiciansOfRecordIdentificationSequence = m_PhysiciansOfRecordIdentificationSequence.Copy();
			to.m_NameOfPhysiciansReadingStudy = (PN)m_NameOfPhysiciansReadingStudy.Copy();
			to.m_PhysiciansReadingStudyIdentificationSequence = m_PhysiciansReadingStudyIdentificationSequence.Copy();
			to.m_ReferencedStudySequence = m_ReferencedStudySequence.Copy();
			to.m_ProcedureCodeSequence = m_ProcedureCodeSequence.Copy();
			return to;
		}

		//	Copy

		public override object Copy()
		{
			// The new module first runs Create through its constructor, and CopyTo then replaces
			// all of those freshly created fields.
			return CopyTo(new CGeneralStudyModule());
		}

		//	Dump

		public string Dump(string margin)
		{
			// Any exception while building the text is logged at Error level when that level is
			// enabled, and a fixed error marker is returned instead of partial output.
			try
			{
				StringBuilder sb = new StringBuilder();

					// Each field is written as a label line at margin plus two spaces, followed by
					// its own dump at that same deeper margin, with CRLF line endings.
					sb.Append(margin +   "  StudyInstanceUID\r\n");
					sb.Append(m_StudyInstanceUID.Dump(margin + "  "));
					sb.Append(margin +   "  StudyDate\r\n");
					sb.Append(m_StudyDate.Dump(margin + "  "));
					sb.Append(margin +   "  StudyTime\r\n");
					sb.Append(m_StudyTime.Dump(margin + "  "));
					sb.Append(margin +   "  ReferringPhysiciansName\r\n");
					sb.Append(m_ReferringPhysiciansName.Dump(margin + "  "));
					sb.Append(margin +   "  ReferringPhysicianIdentificationSequence\r\n");
					sb.Append(m_ReferringPhysicianIdentificationSequence.Dump(margin + "  "));
					sb.Append(margin +   "  StudyID\r\n");
					sb.Append(m_StudyID.Dump(margin + "  "));
					sb.Append(margin +   "  AccessionNumber\r\n");
					sb.Append(m_AccessionNumber.Dump(margin + "  "));
					sb.Append(margin +   "  StudyDescription\r\n");
					sb.Append(m_StudyDescription.Dump(margin + "  "));
					sb.Append(margin +   "  PhysiciansOfRecord\r\n");
					sb.Append(m_PhysiciansOfRecord.Dump(margin + "  "));
					sb.Append(margin +   "  PhysiciansOfRecordIdentificationSequence\r\n");
					sb.Append(m_PhysiciansOfRecordIdentificationSequence.Dump(margin + "  "));
					sb.Append(margin +   "  NameOfPhysiciansReadingStudy\r\n");
					sb.Append(m_NameOfPhysiciansReadingStudy.Dump(margin + "  "));
					sb.Append(margin +   "  PhysiciansReadingStudyIdentificationSequence\r\n");
					sb.Append(m_PhysiciansReadingStudyIdentificationSequence.Dump(margin + "  "));
					sb.Append(margin +   "  ReferencedStudySequence\r\n");
					sb.Append(m_ReferencedStudySequence.Dump(margin + "  "));
					sb.Append(margin +   "  ProcedureCodeSequence\r\n");
					sb.Append(m_ProcedureCodeSequence.Dump(margin + "  "));

				return sb.ToString();
			}
			catch (System.Exception e)
			{
				// The level check comes before LogMsg.Error so that the error is only passed to
				// the logger when Error logging is enabled for this subsystem.
				if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
					LogMsg.Error(LogInfo.Subsystem, e);
				return "*** Dump Error ***";
			}
		}	//	Dump()
	}
}
