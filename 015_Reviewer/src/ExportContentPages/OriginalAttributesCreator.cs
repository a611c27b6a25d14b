/*
 * Records, in DICOM Original Attributes Sequence form, the patient and study values a study had
 * before it was changed. Each pair of original and changed studies is written into two scratch
 * Sequences. The pair is then turned into one item holding the source, a timestamp, the modifying
 * system, a fixed reason and a nested Modified Attributes Sequence. That nested sequence carries
 * the original element for each compared attribute whose string form differs. Comparisons go
 * through per-tag getters that turn a missing or valueless element into an empty string.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Reviewer.Common.Diagnostics;
using Reviewer.Common.IOD;
using Reviewer.Common.Utility;
using Reviewer.Localization;
using LorbeRio.Common.Lib.DataElement;
using Reviewer.Configuration;
using System.Collections.Generic;

namespace Reviewer.ExportContentPages
{
	public static class OriginalAttributesCreator
	{

		/// <summary>
		/// Pairs the two lists by index, so changedStudies needs at least as many entries as
		/// origStudies or indexing throws; any extra changed entries are ignored. The result holds
		/// one SQ per original study, in the same order.
		/// </summary>
		public static List<SQ> GetOriginalAttributeSequences(List<ReviewerStudy> origStudies, List<ReviewerStudy> changedStudies)
		{
			List<SQ> listSQ = new List<SQ>();

			for(int i=0; i < origStudies.Count; i++)
			{
				listSQ.Add(GetOriginalAttributesSequence(origStudies[i], changedStudies[i]));
			}

			return listSQ;
		}



		

		public static SQ GetOriginalAttributesSequence(ReviewerStudy origStudy, ReviewerStudy changedStudy) 
		{
			// SQ db, Original Attribute Sequence
			SQ sq1 = new SQ(DicomTag.OriginalAttributesSequence);

			// The study and then its patient are written into one Sequence, so later FindElement
			// lookups by tag can reach both study-level and patient-level attributes.
			Sequence origTempList = new Sequence();
			origStudy.Write(origTempList);
			origStudy.Patient.Write(origTempList);

			Sequence changedTempList = new Sequence();
			changedStudy.Write(changedTempList);
			changedStudy.Patient.Write(changedTempList);
		
			// AddItem is the last step, so if any earlier step throws, the error is traced and sq1
			// comes back with no item at all.
			try
			{
				Sequence tempList = new Sequence();

				// Source of previous values
				LO li1 = new LO(DicomTag.SourceOfPreviousValues, GetInstanceCreator(origTempList));
				tempList.Add(li1);
				// Time stamp of when it's modified
				DT di1 = new DT(DicomTag.AttributeModificationDateTime, new DicomDateTime(DateTime.Now));
				tempList.Add(di1);
				// Modifying system
				LO li2 = new LO(DicomTag.ModifyingSystem, GetModifyingSystem());
				tempList.Add(li2);
				// Modification Reason (Always Coerce)
				CS cs1 = new CS(DicomTag.ReasonForTheAttributeModification, "COERCE");
				tempList.Add(cs1);
				// Modified Attribute Sequence
				tempList.Add(GetOriginalModifiedSequence(origTempList, changedTempList));
				
				
				// Create the original attribute sequence
				sq1.AddItem(tempList);
				

			}
			catch (Exception e)
			{
				ApplicationTracer.WriteFormatted(TraceLevel.Error, e);

			}
			return sq1;
		}
		
		/// <summary>
		/// Each differing attribute becomes its own item holding the original element, so if only
		/// patient ID and study date differ there are two items, ID first; if nothing differs the
		/// sequence is empty. An element stored under one of these tags with a different type makes
		/// the cast throw, which the caller's catch traces.
		/// </summary>
		static SQ GetOriginalModifiedSequence(Sequence origSeq, Sequence changedSeq)
		{
			// Create the modified attribute sequence

			SQ sq2 = new SQ (DicomTag.ModifiedAttributesSequence); 
			

			// An absent name and an empty name both compare as "", so that change produces no
			// item.
			if(GetName(origSeq) != GetName(changedSeq))
			{
				Sequence tempList = new Sequence();
				// If the original lacks the element, an empty one is added to record that it was absent.
				PN pn1 = (PN)origSeq.FindElement(DicomTag.PatientName);
				tempList.Add(pn1 ?? new PN(DicomTag.PatientName));
				sq2.AddItem(tempList);
			}
			if(GetID(origSeq) != GetID(changedSeq))
			{
				Sequence tempList = new Sequence();
				LO li1 = (LO)origSeq.FindElement(DicomTag.PatientID);
				tempList.Add(li1 ?? new LO(DicomTag.PatientID, string.Empty));
				sq2.AddItem(tempList);
			}
			if(GetSex(origSeq) != GetSex(changedSeq))
			{
				Sequence tempList = new Sequence();
				CS cs1 = (CS)origSeq.FindElement(DicomTag.PatientSex);
				tempList.Add(cs1 ?? new CS(DicomTag.PatientSex, string.Empty));
				sq2.AddItem(tempList);
			}
			if(GetDOB(origSeq) != GetDOB(changedSeq))
			{
				Sequence tempList = new Sequence();
				DA da1 = (DA)origSeq.FindElement(DicomTag.PatientBirthDate);
				tempList.Add(da1 ?? new DA(DicomTag.PatientBirthDate));
				sq2.AddItem(tempList);
			}
			if(GetStudyDate(origSeq) != GetStudyDate(changedSeq))
			{
				Sequence tempList = new Sequence();
				DA da2 = (DA)origSeq.FindElement(DicomTag.StudyDate);
				tempList.Add(da2 ?? new DA(DicomTag.StudyDate));
				sq2.AddItem(tempList);
			}
			if(GetAccessionNumber(origSeq) != GetAccessionNumber(changedSeq))
			{
				Sequence tempList = new Sequence();
				SH sh1 = (SH)origSeq.FindElement(DicomTag.AccessionNumber);
				tempList.Add(sh1 ?? new SH(DicomTag.AccessionNumber, string.Empty));
				sq2.AddItem(tempList);
			}

			return sq2;

		}
		/// <summary>
		/// Returns an empty string both when the element is missing and when it has no values, so
		/// the other getters below treat absent and empty alike.
		/// </summary>
		static string GetName(Sequence seq)
		{
			string nameStr = string.Empty;
			PN pn1 = (PN)seq.FindElement(DicomTag.PatientName);
			if(pn1 != null && pn1.Count > 0)
			{
				nameStr = DicomUtility.DataElementToStringRepresentation(pn1);
			}

			return nameStr;
		}

		static string GetID(Sequence seq)
		{
			string idStr = string.Empty;
			LO lo1 = (LO)seq.FindElement(DicomTag.PatientID);
			if(lo1 != null && lo1.Count > 0)
			{
				idStr = DicomUtility.DataElementToStringRepresentation(lo1);
			}

			return idStr;
		}

		static string GetSex(Sequence seq)
		{
			string sexStr = string.Empty;
			CS cs1 = (CS)seq.FindElement(DicomTag.PatientSex);
			if(cs1 != null && cs1.Count > 0)
			{
				sexStr = DicomUtility.DataElementToStringRepresentation(cs1);
			}

			return sexStr;
		}

		static string GetDOB(Sequence seq)
		{
			string dobStr = string.Empty;
			DA da1 = (DA)seq.FindElement(DicomTag.PatientBirthDate);
			if(da1 != null && da1.Count > 0)
			{
				dobStr = DicomUtility.DataElementToStringRepresentation(da1);
			}

			return dobStr;
		}

		static string GetStudyDesc(Sequence seq)
		{
			string descStr = string.Empty;
			LO lo1 = (LO)seq.FindElement(DicomTag.StudyDescription);
			if(lo1 != null && lo1.Count > 0)
			{
				descStr = DicomUtility.DataElementToStringRepresentation(lo1);
			}

			return descStr;
		}

		static string GetStudyDate(Sequence seq)
		{
			string date = string.Empty;
			DA da1 = (DA)seq.FindElement(DicomTag.StudyDate);
			if(da1 != null && da1.Count > 0)
			{
				date = DicomUtility.DataElementToStringRepresentation(da1);
			}

			return date;
		}

		static string GetAccessionNumber(Sequence seq)
		{
			string accString = string.Empty;
			SH sh1 = (SH)seq.FindElement(DicomTag.AccessionNumber);
			if(sh1 != null && sh1.Count > 0)
			{
				accString = DicomUtility.DataElementToStringRepresentation(sh1);
			}

			return accString;
		}


		/// <summary>
		/// Defaults to "Unknown" only when the original has no InstanceCreatorUID element or that
		/// element has no values.
		/// </summary>
		static string GetInstanceCreator(Sequence seq)
		{

			string idStr = "Unknown";
			UI ui1 =  (UI)seq.FindElement(DicomTag.InstanceCreatorUID);
			if(ui1 != null && ui1.Count > 0)
			{
				idStr = DicomUtility.DataElementToStringRepresentation(ui1);
			}
			return idStr;
		}

		static string GetModifyingSystem()
		{
			// Takes the file version from the file of the executing assembly. It is merged with
			// the configured program name through the localized "ModifyingSystem01" format.
			FileVersionInfo t1 = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

			LocalizationHelper.GetString("AboutFormVersionInfo");
			return LocalizationHelper.GetString("ModifyingSystem01", ConfigurationManager.AppConfig.OemConfig.ProgramName, t1.FileVersion);				
		}
	}
}
