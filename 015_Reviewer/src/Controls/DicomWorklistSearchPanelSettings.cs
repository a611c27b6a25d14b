using System;

namespace Reviewer.Controls
{
  /// <summary>
  /// Class for storing settings related to the worklist search panel
  /// </summary>
  [Serializable]
    public class DicomWorklistSearchPanelSettings
  {
    /// <summary>
    /// Every string criterion starts as an empty string rather than null, so consumers can compare
    /// or concatenate without null checks on a freshly constructed instance.
    /// </summary>
    private string _patientId;
    
    /// <summary>
    /// Gets and sets the patient ID
    /// </summary>
    public string PatientId
    {
      get { return _patientId; }
      set { _patientId = value; }
    }

    private string _patientName;
    
    /// <summary>
    /// Gets and sets the patient name
    /// </summary>
    public string PatientName
    {
      get { return _patientName; }
      set { _patientName = value; }
    }

    private string _accessionNumber;
    
    /// <summary>
    /// Gets and sets the accession number
    /// </summary>
    public string AccessionNumber
    {
      get { return _accessionNumber; }
      set { _accessionNumber = value; }
    }

    private string _modality;
    
    /// <summary>
    /// Gets and sets the modality
    /// </summary>
    public string Modality
    {
      get { return _modality; }
      set { _modality = value; }
    }

    private string _requestedProcedureId;
    
    /// <summary>
    /// Gets and sets the requested procedure id
    /// </summary>
    public string RequestedProcedureId
    {
      get { return _requestedProcedureId; }
      set { _requestedProcedureId = value; }
    }

    private string _stationAeTitle;
    
    /// <summary>
    /// Gets and sets the scheduled station aetitle
    /// </summary>
    public string StationAeTitle
    {
      get { return _stationAeTitle; }
      set { _stationAeTitle = value; }
    }

    /// <summary>
    /// Both dates default to the construction moment, so a new search covers today only until the
    /// user changes the range.
    /// </summary>
    private DateTime _startDate;
    
    /// <summary>
    /// Gets and sets the start date
    /// </summary>
    public DateTime StartDate
    {
      get { return _startDate; }
      set { _startDate = value; }
    }

    private DateTime _endDate;
    
    /// <summary>
    /// Gets and sets the end date
    /// </summary>
    public DateTime EndDate
    {
      get { return _endDate; }
      set { _endDate = value; }
    }

    /// <summary>
    /// Holds the localized display text of the chosen range, not a key, so a saved value read back
    /// under another UI language will not match the current range names.
    /// </summary>
    private string _selectedDateRange;

    /// <summary>
    /// Gets or sets the selected date range
    /// </summary>
    public string SelectedDateRange
    {
      get { return _selectedDateRange; }
      set { _selectedDateRange = value; }
    }


    /// <summary>
    /// Serializable settings need this parameterless constructor; its defaults describe a search
    /// for today with no other filters.
    /// </summary>
    public DicomWorklistSearchPanelSettings()
    {
      _patientId = string.Empty;
      _patientName = string.Empty;
      _accessionNumber = string.Empty;
      _modality = string.Empty;
      _requestedProcedureId = string.Empty;
      _stationAeTitle = string.Empty;

      _startDate = DateTime.Now;
      _endDate = DateTime.Now;

      // Looked up at construction time, so the default follows the UI language active when the
      // settings object is created.
      _selectedDateRange = Localization.LocalizationHelper.GetString("DateRangeToday");
    }

  }
}
