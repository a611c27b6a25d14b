/*
 * Holds the optional patient-study attributes of a DICOM module as typed data elements and moves
 * them between a message Sequence and this object. Create builds each element with its tag and
 * marks it Optional. Read walks the message's groups and passes each recognized element to
 * SetDataElement, while DoWrite adds back only the elements whose Mandatory setting and value
 * count call for it. The Set_ and GetFirst_ accessors treat each element as single-valued, CopyTo
 * and Copy produce a separate instance, and Dump renders every element as indented text. The
 * constructor runs Create before anything else, since no member checks its fields for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LorbeRio.Common.Lib.DataElement;
using AdmittingDiagnosesCodeSequence = LorbeRio.Common.Lib.IOD.Module.PatientStudyModule.AdmittingDiagnosesCodeSequence;

namespace LorbeRio.Common.Lib.IOD.Module
{
	public class CPatientStudyModule : IODModuleBase
	{
		/// <summary>
		/// CopyTo assigns new objects to these fields on the target instance, so a reference taken
		/// earlier from a getter on that target keeps pointing at the element it replaced.
		/// </summary>
		private LO m_AdmittingDiagnosesDescription;
		private AdmittingDiagnosesCodeSequence.Collection m_AdmittingDiagnosesCodeSequence;
		private AS m_PatientsAge;
		private DS m_PatientsSize;
		private DS m_PatientsWeight;
		private SH m_Occupation;
		private LT m_AdditionalPatientHistory;
		private LO m_AdmissionID;
		private LO m_IssuerOfAdmissionID;
		private CS m_PatientsSexNeutered;

		public LO AdmittingDiagnosesDescription { get { return m_AdmittingDiagnosesDescription; } }
		/// <summary>
		/// Empties the element, sets its count to 1 and writes the string into slot 0, so
		/// afterwards the element holds exactly the given value however many it held before.
		/// </summary>
		public void Set_AdmittingDiagnosesDescription(string value) { m_AdmittingDiagnosesDescription.Empty(); m_AdmittingDiagnosesDescription.Count = 1; m_AdmittingDiagnosesDescription[0] = value; }
		/// <summary>
		/// Returns the caller's default when the element has no values, so a missing attribute can
		/// be read without an exception; with values present only slot 0 is returned and any later
		/// values are ignored.
		/// </summary>
		public string GetFirst_AdmittingDiagnosesDescription(string defaultValue) { if (m_AdmittingDiagnosesDescription.Count == 0) { return (defaultValue); } return m_AdmittingDiagnosesDescription[0]; }
		/// <summary>
		/// Throwing form of the getter above: an empty element raises ApplicationException naming
		/// the attribute instead of returning a fallback.
		/// </summary>
		public string GetFirst_AdmittingDiagnosesDescription() { if (m_AdmittingDiagnosesDescription.Count == 0) { throw new System.ApplicationException("AdmittingDiagnosesDescription is empty"); } return m_AdmittingDiagnosesDescription[0]; }
		public AdmittingDiagnosesCodeSequence.Collection AdmittingDiagnosesCodeSequence { get { return m_AdmittingDiagnosesCodeSequence; } }
		/// <summary>
		/// Appends a new item only when the sequence is empty, then returns item 0, so repeated
		/// calls keep returning the same first item and never grow the sequence past one.
		/// </summary>
		public AdmittingDiagnosesCodeSequence.Item GetAppend_AdmittingDiagnosesCodeSequence() { if (m_AdmittingDiagnosesCodeSequence.Count == 0) { m_AdmittingDiagnosesCodeSequence.Append(); } return m_AdmittingDiagnosesCodeSequence[0]; }
		public AdmittingDiagnosesCodeSequence.Item GetFirst_AdmittingDiagnosesCodeSequence() { if (m_AdmittingDiagnosesCodeSequence.Count == 0) { throw new System.ApplicationException("AdmittingDiagnosesCodeSequence is empty"); } return m_AdmittingDiagnosesCodeSequence[0]; }
		/// <summary>
		/// Unlike GetAppend_, this never adds an item; an empty sequence just yields the caller's
		/// defaultValue, which may be null.
		/// </summary>
		public AdmittingDiagnosesCodeSequence.Item GetFirst_AdmittingDiagnosesCodeSequence(AdmittingDiagnosesCodeSequence.Item defaultValue) { if (m_AdmittingDiagnosesCodeSequence.Count == 0) { return (defaultValue); } return m_AdmittingDiagnosesCodeSequence[0]; }
		public AS PatientsAge { get { return m_PatientsAge; } }
		/// <summary>
		/// The same single-value pattern is repeated for every remaining attribute down to
		/// PatientsSexNeutered: Set_ replaces all values with one, and each GetFirst_ pair either
		/// falls back to a default or throws when empty.
		/// </summary>
		public void Set_PatientsAge(string value) { m_PatientsAge.Empty(); m_PatientsAge.Count = 1; m_PatientsAge[0] = value; }
		public string GetFirst_PatientsAge(string defaultValue) { if (m_PatientsAge.Count == 0) { return (defaultValue); } return m_PatientsAge[0]; }
		public string GetFirst_PatientsAge() { if (m_PatientsAge.Count == 0) { throw new System.ApplicationException("PatientsAge is empty"); } return m_PatientsAge[0]; }
		public DS PatientsSize { get { return m_PatientsSize; } }
		public void Set_PatientsSize(string value) { m_PatientsSize.Empty(); m_PatientsSize.Count = 1; m_PatientsSize[0] = value; }
		public string GetFirst_PatientsSize(string defaultValue) { if (m_PatientsSize.Count == 0) { return (defaultValue); } return m_PatientsSize[0]; }
		public string GetFirst_PatientsSize() { if (m_PatientsSize.Count == 0) { throw new System.ApplicationException("PatientsSize is empty"); } return m_PatientsSize[0]; }
		public DS PatientsWeight { get { return m_PatientsWeight; } }
		public void Set_PatientsWeight(string value) { m_PatientsWeight.Empty(); m_PatientsWeight.Count = 1; m_PatientsWeight[0] = value; }
		public string GetFirst_PatientsWeight(string defaultValue) { if (m_PatientsWeight.Count == 0) { return (defaultValue); } return m_PatientsWeight[0]; }
		public string GetFirst_PatientsWeight() { if (m_PatientsWeight.Count == 0) { throw new System.ApplicationException("PatientsWeight is empty"); } return m_PatientsWeight[0]; }
		public SH Occupation { get { return m_Occupation; } }
		public void Set_Occupation(string value) { m_Occupation.Empty(); m_Occupation.Count = 1; m_Occupation[0] = value; }
		public string GetFirst_Occupation(string defaultValue) { if (m_Occupation.Count == 0) { return (defaultValue); } return m_Occupation[0]; }
		public string GetFirst_Occupation() { if (m_Occupation.Count == 0) { throw new System.ApplicationException("Occupation is empty"); } return m_Occupation[0]; }
		public LT AdditionalPatientHistory { get { return m_AdditionalPatientHistory; } }
		public void Set_AdditionalPatientHistory(string value) { m_AdditionalPatientHistory.Empty(); m_AdditionalPatientHistory.Count = 1; m_AdditionalPatientHistory[0] = value; }
		public string GetFirst_AdditionalPatientHistory(string defaultValue) { if (m_AdditionalPatientHistory.Count == 0) { return (defaultValue); } return m_AdditionalPatientHistory[0]; }
		public string GetFirst_AdditionalPatientHistory() { if (m_AdditionalPatientHistory.Count == 0) { throw new System.ApplicationException("AdditionalPatientHistory is empty"); } return m_AdditionalPatientHistory[0]; }
		public LO AdmissionID { get { return m_AdmissionID; } }
		public void Set_AdmissionID(string value) { m_AdmissionID.Empty(); m_AdmissionID.Count = 1; m_AdmissionID[0] = value; }
		public string GetFirst_AdmissionID(string defaultValue) { if (m_AdmissionID.Count == 0) { return (defaultValue); } return m_AdmissionID[0]; }
		public string GetFirst_AdmissionID() { if (m_AdmissionID.Count == 0) { throw new System.ApplicationException("AdmissionID is empty"); } return m_AdmissionID[0]; }
		public LO IssuerOfAdmissionID { get { return m_IssuerOfAdmissionID; } }
		public void Set_IssuerOfAdmissionID(string value) { m_IssuerOfAdmissionID.Empty(); m_IssuerOfAdmissionID.Count = 1; m_IssuerOfAdmissionID[0] = value; }
		public string GetFirst_IssuerOfAdmissionID(string defaultValue) { if (m_IssuerOfAdmissionID.Count == 0) { return (defaultValue); } return m_IssuerOfAdmissionID[0]; }
		public string GetFirst_IssuerOfAdmissionID() { if (m_IssuerOfAdmissionID.Count == 0) { throw new System.ApplicationException("IssuerOfAdmissionID is empty"); } return m_IssuerOfAdmissionID[0]; }
		public CS PatientsSexNeutered { get { return m_PatientsSexNeutered; } }
		public void Set_PatientsSexNeutered(string value) { m_PatientsSexNeutered.Empty(); m_PatientsSexNeutered.Count = 1; m_PatientsSexNeutered[0] = value; }
		public string GetFirst_PatientsSexNeutered(string defaultValue) { if (m_PatientsSexNeutered.Count == 0) { return (defaultValue); } return m_PatientsSexNeutered[0]; }
		public string GetFirst_PatientsSexNeutered() { if (m_PatientsSexNeutered.Count == 0) { throw new System.ApplicationException("PatientsSexNeutered is empty"); } return m_PatientsSexNeutered[0]; }
		/// <summary>
		/// Create must run here, because every accessor, Read, DoWrite, CopyTo and Dump dereference
		/// the fields directly and would throw NullReferenceException on null.
		/// </summary>
		public CPatientStudyModule()
		{
			Create();
		}
		private void Create()
		{
			// The 32-bit tag packs group and element, for example 0x00081080 is group 0x0008,
			// element 0x1080, the same pair that ReadGroup0008 matches when reading.
			m_AdmittingDiagnosesDescription = new LO((DicomTag)0x00081080);
			m_AdmittingDiagnosesDescription.Mandatory = Mandatories.Optional;
			// The code sequence collection gets no tag or Mandatory value here, so DoWrite relies
			// on whatever Mandatory the collection carries on its own.
			m_AdmittingDiagnosesCodeSequence = new AdmittingDiagnosesCodeSequence.Collection();
			m_PatientsAge = new AS((DicomTag)0x00101010);
			m_PatientsAge.Mandatory = Mandatories.Optional;
			m_PatientsSize = new DS((DicomTag)0x00101020);
			m_PatientsSize.Mandatory = Mandatories.Optional;
			m_PatientsWeight = new DS((DicomTag)0x00101030);
			m_PatientsWeight.Mandatory = Mandatories.Optional;
			m_Occupation = new SH((DicomTag)0x00102180);
			m_Occupation.Mandatory = Mandatories.Optional;
			m_AdditionalPatientHistory = new LT((DicomTag)0x001021B0);
			m_AdditionalPatientHistory.Mandatory = Mandatories.Optional;
			m_AdmissionID = new LO((DicomTag)0x00380010);
			m_AdmissionID.Mandatory = Mandatories.Optional;
			m_IssuerOfAdmissionID = new LO((DicomTag)0x00380011);
			m_IssuerOfAdmissionID.Mandatory = Mandatories.Optional;
			m_PatientsSexNeutered = new CS((DicomTag)0x00102203);
			m_PatientsSexNeutered.Mandatory = Mandatories.Optional;
		}
		/// <summary>
		/// Checks the count of each plain element in declaration order and delegates the code
		/// sequence to its collection's own Validate.
		/// </summary>
		public void Validate()
		{
			m_AdmittingDiagnosesDescription.ValidateCount();
			m_AdmittingDiagnosesCodeSequence.Validate();
			m_PatientsAge.ValidateCount();
			m_PatientsSize.ValidateCount();
			m_PatientsWeight.ValidateCount();
			m_Occupation.ValidateCount();
			m_AdditionalPatientHistory.ValidateCount();
			m_AdmissionID.ValidateCount();
			m_IssuerOfAdmissionID.ValidateCount();
			m_PatientsSexNeutered.ValidateCount();
		}
		/// <summary>
		/// Read has already chosen this group by number, so matching on the element number alone is
		/// enough; elements of group 0x0008 not listed here are skipped.
		/// </summary>
		private void ReadGroup0008(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x1080:	// Admitting Diagnoses Description
					{
						// The field is passed by ref together with the expected type, so the
						// helper can assign to the field itself rather than only changing its
						// contents.
						SetDataElement(ref m_AdmittingDiagnosesDescription, dataElement, typeof(LO));
						break;
					}
					case 0x1084:	// Admitting Diagnoses Code Sequence
					{
						// An element with this tag that is not an SQ is ignored, leaving the
						// collection's existing items unchanged.
						if (dataElement is SQ)
						{
							m_AdmittingDiagnosesCodeSequence.Read((SQ)dataElement);
						}
						break;
					}
				} // switch (dataElement.Tag.Element)
			} // foreach (DataElementBase dataElement in group)
		}
		/// <summary>
		/// Handles the group 0x0010 patient attributes; any other element number in this group is
		/// ignored.
		/// </summary>
		private void ReadGroup0010(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x1010:	// Patients Age
					{
						SetDataElement(ref m_PatientsAge, dataElement, typeof(AS));
						break;
					}
					case 0x1020:	// Patients Size
					{
						SetDataElement(ref m_PatientsSize, dataElement, typeof(DS));
						break;
					}
					case 0x1030:	// Patients Weight
					{
						SetDataElement(ref m_PatientsWeight, dataElement, typeof(DS));
						break;
					}
					case 0x2180:	// Occupation
					{
						SetDataElement(ref m_Occupation, dataElement, typeof(SH));
						break;
					}
					case 0x21B0:	// Additional Patient History
					{
						SetDataElement(ref m_AdditionalPatientHistory, dataElement, typeof(LT));
						break;
					}
					case 0x2203:	// PatientsSexNeutered
					{
						SetDataElement(ref m_PatientsSexNeutered, dataElement, typeof(CS));
						break;
					}
				} // switch (dataElement.Tag.Element)
			} // foreach (DataElementBase dataElement in group)
		}
		/// <summary>
		/// Handles the admission elements 0x0010 and 0x0011 of group 0x0038; other elements in the
		/// group are ignored.
		/// </summary>
		private void ReadGroup0038(Group group)
		{
			foreach (DataElementBase dataElement in group)
			{
				switch (dataElement.Tag.Element)
				{
					case 0x0010:	// Admission ID
					{
						SetDataElement(ref m_AdmissionID, dataElement, typeof(LO));
						break;
					}
					case 0x0011:	// Issuer of Admission ID
					{
						SetDataElement(ref m_IssuerOfAdmissionID, dataElement, typeof(LO));
						break;
					}
				} // switch (dataElement.Tag.Element)
			} // foreach (DataElementBase dataElement in group)
		}
		/// <summary>
		/// Lets the base class read first, then hands each group whose number is 0x0008, 0x0010 or
		/// 0x0038 to its reader; groups with any other number are skipped.
		/// </summary>
		public override void Read(Sequence inputMsg)
		{
			base.Read(inputMsg);
			foreach (Group group in inputMsg)
			{
				switch (group.GroupNumber)
				{
					case 0x0008: ReadGroup0008(group); break;
					case 0x0010: ReadGroup0010(group); break;
					case 0x0038: ReadGroup0038(group); break;
				} // switch (group.GroupNumber)
			} // foreach (Group group in inputMsg)
		}
		/// <summary>
		/// Each attribute is written only if its Mandatory is not DontSend and it is either
		/// ReqEmpty or has at least one value. For example, an Optional element with Count 0 is
		/// left out, the same element after Set_PatientsAge has Count 1 and is added, and a
		/// ReqEmpty element is added even with Count 0.
		/// </summary>
		public override void DoWrite(Sequence outputMsg)
		{
			// The base class writes its own elements before any of this module's attributes are
			// added to outputMsg.
			base.DoWrite(outputMsg);
			if (m_AdmittingDiagnosesDescription.Mandatory != Mandatories.DontSend)
			{
				if (((m_AdmittingDiagnosesDescription.Mandatory == Mandatories.ReqEmpty) || (m_AdmittingDiagnosesDescription.Count > 0)))
				{
					// Each plain element is added with DupFlag.Replace, the same flag used for
					// every attribute below.
					outputMsg.Add(m_AdmittingDiagnosesDescription, Sequence.DupFlag.Replace);
				}
			}
			if (m_AdmittingDiagnosesCodeSequence.Mandatory != Mandatories.DontSend)
			{
				if (((m_AdmittingDiagnosesCodeSequence.Mandatory == Mandatories.ReqEmpty) || (m_AdmittingDiagnosesCodeSequence.Count > 0)))
				{
					// The code sequence is not added with Add like the other attributes; it writes
					// itself into outputMsg through its collection's Write.
					m_AdmittingDiagnosesCodeSequence.Write(outputMsg);
				}
			}
			if (m_PatientsAge.Mandatory != Mandatories.DontSend)
			{
				if (((m_PatientsAge.Mandatory == Mandatories.ReqEmpty) || (m_PatientsAge.Count > 0)))
				{
					outputMsg.Add(m_PatientsAge, Sequence.DupFlag.Replace);
				}
			}
			if (m_PatientsSize.Mandatory != Mandatories.DontSend)
			{
				if (((m_PatientsSize.Mandatory == Mandatories.ReqEmpty) || (m_PatientsSize.Count > 0)))
				{
					outputMsg.Add(m_PatientsSize, Sequence.DupFlag.Replace);
				}
			}
			if (m_PatientsWeight.Mandatory != Mandatories.DontSend)
			{
				if (((m_PatientsWeight.Mandatory == Mandatories.ReqEmpty) || (m_PatientsWeight.Count > 0)))
				{
					outputMsg.Add(m_PatientsWeight, Sequence.DupFlag.Replace);
				}
			}
			if (m_Occupation.Mandatory != Mandatories.DontSend)
			{
				if (((m_Occupation.Mandatory == Mandatories.ReqEmpty) || (m_Occupation.Count > 0)))
				{
					outputMsg.Add(m_Occupation, Sequence.DupFlag.Replace);
				}
			}
			if (m_AdditionalPatientHistory.Mandatory != Mandatories.DontSend)
			{
				if (((m_AdditionalPatientHistory.Mandatory == Mandatories.ReqEmpty) || (m_AdditionalPatientHistory.Count > 0)))
				{
					outputMsg.Add(m_AdditionalPatientHistory, Sequence.DupFlag.Replace);
				}
			}
			if (m_AdmissionID.Mandatory != Mandatories.DontSend)
			{
				if (((m_AdmissionID.Mandatory == Mandatories.ReqEmpty) || (m_AdmissionID.Count > 0)))
				{
					outputMsg.Add(m_AdmissionID, Sequence.DupFlag.Replace);
				}
			}
			if (m_IssuerOfAdmissionID.Mandatory != Mandatories.DontSend)
			{
				if (((m_IssuerOfAdmissionID.Mandatory == Mandatories.ReqEmpty) || (m_IssuerOfAdmissionID.Count > 0)))
				{
					outputMsg.Add(m_IssuerOfAdmissionID, Sequence.DupFlag.Replace);
				}
			}
			if (m_PatientsSexNeutered.Mandatory != Mandatories.DontSend)
			{
				if (((m_PatientsSexNeutered.Mandatory == Mandatories.ReqEmpty) || (m_PatientsSexNeutered.Count > 0)))
				{
					outputMsg.Add(m_PatientsSexNeutered, Sequence.DupFlag.Replace);
				}
			}
		}
		/// <summary>
		/// Fills the given instance and returns that same instance, so Copy can build and return
		/// the result in a single expression.
		/// </summary>
		public CPatientStudyModule CopyTo(CPatientStudyModule to)
		{
			// The base class state is copied first, then each field of the target is replaced by a
			// copy of this module's element.
			base.CopyTo(to);
			to.m_AdmittingDiagnosesDescription = (LO)m_AdmittingDiagnosesDescription.Copy();
			// The collection's Copy is used without a cast, unlike the element copies below, which
			// cast the object returned by Copy back to their element type.
			to.m_AdmittingDiagnosesCodeSequence = m_AdmittingDiagnosesCodeSequence.Copy();
			to.m_PatientsAge = (AS)m_PatientsAge.Copy();
			to.m_PatientsSize = (DS)m_PatientsSize.Copy();
			to.m_PatientsWeight = (DS)m_PatientsWeight.Copy();
			to.m_Occupation = (SH)m_Occupation.Copy();
			to.m_AdditionalPatientHistory = (LT)m_AdditionalPatientHistory.Copy();
			to.m_AdmissionID = (LO)m_AdmissionID.Copy();
			to.m_IssuerOfAdmissionID = (LO)m_IssuerOfAdmissionID.Copy();
			to.m_PatientsSexNeutered = (CS)m_PatientsSexNeutered.Copy();
			return (to);
		}
		/// <summary>
		/// The new instance's constructor has already run Create, and CopyTo then overwrites each
		/// of those freshly built fields with copies of this module's elements.
		/// </summary>
		public override object Copy()
		{
			return (CopyTo(new CPatientStudyModule()));
		}
		/// <summary>
		/// Emits, for each attribute in declaration order, a label line indented by margin plus two
		/// spaces and ending in CRLF, followed by that element's own dump at the same deeper
		/// margin.
		/// </summary>
		public string Dump(string margin)
		{
			try
			{
				System.Text.StringBuilder dmp = new System.Text.StringBuilder();
				// With margin "  ", the label line reads four spaces then
				// "AdmittingDiagnosesDescription" and CRLF, and the element below it dumps with a
				// four-space margin.
				dmp.Append(margin + "  AdmittingDiagnosesDescription\r\n");
				dmp.Append(m_AdmittingDiagnosesDescription.Dump(margin + "  "));
				dmp.Append(margin + "  AdmittingDiagnosesCodeSequence\r\n");
				dmp.Append(m_AdmittingDiagnosesCodeSequence.Dump(margin + "  "));
				dmp.Append(margin + "  PatientsAge\r\n");
				dmp.Append(m_PatientsAge.Dump(margin + "  "));
				dmp.Append(margin + "  PatientsSize\r\n");
				dmp.Append(m_PatientsSize.Dump(margin + "  "));
				dmp.Append(margin + "  PatientsWeight\r\n");
				dmp.Append(m_PatientsWeight.Dump(margin + "  "));
				dmp.Append(margin + "  Occupation\r\n");
				dmp.Append(m_Occupation.Dump(margin + "  "));
				dmp.Append(margin + "  AdditionalPatientHistory\r\n");
				dmp.Append(m_AdditionalPatientHistory.Dump(margin + "  "));
				dmp.Append(margin + "  AdmissionID\r\n");
				dmp.Append(m_AdmissionID.Dump(margin + "  "));
				dmp.Append(margin + "  IssuerOfAdmissionID\r\n");
				dmp.Append(m_IssuerOfAdmissionID.Dump(margin + "  "));
				dmp.Append(margin + "  PatientsSexNeutered\r\n");
				dmp.Append(m_PatientsSexNeutered.Dump(margin + "  "));
				return (dmp.ToString());
			}
			catch (System.Exception e)
			{
				// Any exception while dumping is logged at Error level only when that level is
				// enabled for the subsystem, and the caller always receives the marker string
				// instead of partial output.
				if (LogInfo.Subsystem.CheckLevel(LorbeRio.Logger.LogLevel.Error))
				{
					LorbeRio.Logger.LogMsg.Error(LogInfo.Subsystem, e);
				}
				return ("*** Dump Error ***");
			}
		}
	} // class CPatientStudyModule
} // namespace LorbeRio.Common.Lib.IOD.Module
