/*
 * Serializable store for a search result panel's layout: a saved height, a collapsed flag and
 * column settings for the study list view and for the series list view. The constructor gives both
 * lists a saved height of 120 and a new ListViewSettings object each. The collapsed flags are left
 * at false, so both lists start expanded.
 */
using System;

namespace Reviewer.Controls
{
	[Serializable]
	public class DicomSearchResultPanelSettings
	{
		#region Public Properties

		public int StudyListViewSavedHeight
		{
			get { return _studyListViewSavedHeight; }
			set { _studyListViewSavedHeight = value; }
		}

		public bool StudyListViewCollapsed
		{
			get { return _studyListViewCollapsed; }
			set { _studyListViewCollapsed = value; }
		}

		public ListViewSettings StudyListViewSettings
		{
			get { return _studyListViewSettings; }
			set { _studyListViewSettings = value; }
		}

		public int SeriesListViewSavedHeight
		{
			get { return _seriesListViewSavedHeight; }
			set { _seriesListViewSavedHeight = value; }
		}

		public bool SeriesListViewCollapsed
		{
			get { return _seriesListViewCollapsed; }
			set { _seriesListViewCollapsed = value; }
		}

		public ListViewSettings SeriesListViewSettings
		{
			get { return _seriesListViewSettings; }
			set { _seriesListViewSettings = value; }
		}

		#endregion

		#region Constructors

		public DicomSearchResultPanelSettings()
		{
			// The value 120 is only a starting value, and nothing here checks it against a
			// minimum.
			_studyListViewSavedHeight = 120;
			_studyListViewSettings = new ListViewSettings();

			_seriesListViewSavedHeight = 120;
			_seriesListViewSettings = new ListViewSettings();
		}

		#endregion

		#region Private Fields

		private int _studyListViewSavedHeight;
		private bool _studyListViewCollapsed;
		private int _seriesListViewSavedHeight;
		private bool _seriesListViewCollapsed;

		/// <summary>
		/// Both are non-null after construction, but the setters store whatever is assigned,
		/// including null, without checking.
		/// </summary>
		private ListViewSettings _studyListViewSettings;
		private ListViewSettings _seriesListViewSettings;

		#endregion
	}
}
