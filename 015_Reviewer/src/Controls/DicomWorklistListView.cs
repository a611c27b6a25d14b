namespace Reviewer.Controls
{
	using System.Windows.Forms;
	using Reviewer.Formatting;
	using LorbeRio.Common.Lib.DataElement;
	using LorbeRio.Common.Lib.IOD.Module;

	/// <summary>
	/// List of modality worklist C-FIND responses, one row per response; the row's Tag holds the
	/// response Sequence. Sibling of DicomStudyListView.
	/// </summary>
	public class DicomWorklistListView : ReviewerListView
	{
		private ColumnHeader emptyColumn = new ColumnHeader();
		private ColumnHeader patientIdColumn = new ColumnHeader();
		private ColumnHeader patientNameColumn = new ColumnHeader();
		private ColumnHeader accessionNumberColumn = new ColumnHeader();
		private ColumnHeader requestedProcedureIdColumn = new ColumnHeader();
		private ColumnHeader requestedProcedureDescriptionColumn = new ColumnHeader();

		public DicomWorklistListView()
		{
			emptyColumn.Text = string.Empty;
			emptyColumn.Width = 0;
			patientIdColumn.Text = "Patient ID";
			patientNameColumn.Text = "Patient Name";
			accessionNumberColumn.Text = "Accession Number";
			requestedProcedureIdColumn.Text = "Requested Procedure ID";
			requestedProcedureDescriptionColumn.Text = "Requested Procedure";
			patientIdColumn.Width = 90;
			patientNameColumn.Width = 150;
			accessionNumberColumn.Width = 120;
			requestedProcedureIdColumn.Width = 150;
			requestedProcedureDescriptionColumn.Width = 150;
			foreach (ColumnHeader ch in new ColumnHeader[] { emptyColumn, patientIdColumn, patientNameColumn, accessionNumberColumn, requestedProcedureIdColumn, requestedProcedureDescriptionColumn })
			{
				masterColumnList.Add(ch);
				Columns.Add(ch);
			}
		}

		/// <summary>
		/// Adds a row for the response, or returns the row that already holds it.
		/// </summary>
		public int AddSequence(Sequence s)
		{
			foreach (ListViewItem item in Items)
			{
				if ((Sequence)item.Tag == s)
				{
					return item.Index;
				}
			}
			var pm = new CPatientModule();
			var isr = new CImagingServiceRequestModule();
			var rp = new CRequestedProcedureModule();
			pm.Read(s);
			isr.Read(s);
			rp.Read(s);

			var lvi = new ListViewItem();
			lvi.Tag = s;
			lvi.SubItems.Add(pm.GetFirst_PatientID(string.Empty));
			lvi.SubItems.Add(pm.PatientsName.Count > 0 ? DicomFormatter.LastFirstMiddleNameFormat(pm.PatientsName[0]) : string.Empty);
			lvi.SubItems.Add(isr.GetFirst_AccessionNumber(string.Empty));
			lvi.SubItems.Add(rp.GetFirst_RequestedProcedureID(string.Empty));
			lvi.SubItems.Add(rp.GetFirst_RequestedProcedureDescription(string.Empty));
			Items.Add(lvi);
			return Items.IndexOf(lvi);
		}
	}
}
