/*
 * Holds the search criteria for a DICOM search panel as a serializable set of properties: a study
 * date range and a patient date range, each with its selected range label, plus text filters for
 * patient, modality, study and accession number. Each property reads or writes its backing field
 * directly, with no validation. The constructor sets the defaults: both date ranges start and end
 * at the current moment with the localized "DateRangeToday" label, and every text filter is empty.
 */
using System;

namespace Reviewer.Controls
{
	/// <summary>
	/// Serialization stores the private fields, so adding, renaming or removing a field changes
	/// what gets persisted.
	/// </summary>
	[Serializable]
	public class DicomSearchPanelSettings
	{
		#region Public Properties

		public DateTime StudyDateStart
		{
			get { return _studyDateStart; }
			set { _studyDateStart = value; }
		}

		public DateTime StudyDateEnd
		{
			get { return _studyDateEnd; }
			set { _studyDateEnd = value; }
		}

		public string SelectedStudyDateRange
		{
			get { return _selectedStudyDateRange; }
			set { _selectedStudyDateRange = value; }
		}

		public DateTime PatientDateStart
		{
			get { return _patientDateStart; }
			set { _patientDateStart = value; }
		}

		public DateTime PatientDateEnd
		{
			get { return _patientDateEnd; }
			set { _patientDateEnd = value; }
		}

		public string SelectedPatientDateRange
		{
			get { return _selectedPatientDateRange; }
			set { _selectedPatientDateRange = value; }
		}

		public string PatientId
		{
			get { return _patientId; }
			set { _patientId = value; }
		}

		public string PatientName
		{
			get { return _patientName; }
			set { _patientName = value; }
		}

		public string Modality
		{
			get { return _modality; }
			set { _modality = value; }
		}

		public string StudyId
		{
			get { return _studyId; }
			set { _studyId = value; }
		}

		public string StudyDescription
		{
			get { return _studyDescription; }
			set { _studyDescription = value; }
		}

		public string AccessionNumber
		{
			get { return _accessionNumber; }
			set { _accessionNumber = value; }
		}

		#endregion

		#region Constructors

		public DicomSearchPanelSettings()
		{
			// Start and end come from separate DateTime.Now calls, so end may be a few ticks later
			// than start, and both include the time of day, not just the date.
			_studyDateStart = DateTime.Now;
			_studyDateEnd = DateTime.Now;
			// The stored label is the already localized string, so its text depends on the UI
			// culture when the object is built.
			_selectedStudyDateRange = Localization.LocalizationHelper.GetString("DateRangeToday");

			_patientDateStart = DateTime.Now;
			_patientDateEnd = DateTime.Now;
			_selectedPatientDateRange = Localization.LocalizationHelper.GetString("DateRangeToday");

			// Text filters start as empty strings rather than null, so they can be compared or
			// measured without a null check.
			_patientId = string.Empty;
			_patientName = string.Empty;
			_modality = string.Empty;

			_studyId = string.Empty;
			_studyDescription = string.Empty;
			_accessionNumber = string.Empty;
		}

		#endregion

		#region Private Fields

		private DateTime _studyDateStart;
		private DateTime _studyDateEnd;
		private string _selectedStudyDateRange;

		private DateTime _patientDateStart;
		private DateTime _patientDateEnd;
		private string _selectedPatientDateRange;

		private string _patientId;
		private string _patientName;
		private string _modality;

		private string _studyId;
		private string _studyDescription;
		private string _accessionNumber;

		#endregion
	}
}
