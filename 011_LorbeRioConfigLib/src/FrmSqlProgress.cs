using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorbeRio.Config.Lib	{
	/// <summary>
	/// Modeless window that DBUpdater and DBStripper show while they update a catalog: the
	/// catalog's name and the step being run.
	/// </summary>
	public class FrmSqlProgress : Form	{

		private Label lblDatabase;
		private Label lblOperation;

		public FrmSqlProgress()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblDatabase = new Label();
			this.lblOperation = new Label();
			this.SuspendLayout();
			this.lblDatabase.Location = new Point(12, 12);
			this.lblDatabase.Size = new Size(360, 20);
			this.lblOperation.Location = new Point(12, 40);
			this.lblOperation.Size = new Size(360, 40);
			this.ClientSize = new Size(384, 92);
			this.Controls.Add(this.lblDatabase);
			this.Controls.Add(this.lblOperation);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Database update";
			this.ResumeLayout(false);
		}

		public void SetDatabase(string database)
		{
			lblDatabase.Text = string.Format("Database: {0}", database);
			lblDatabase.Refresh();
		}

		/// <summary>
		/// The update runs on the thread that owns this window, so the label is repainted at once.
		/// </summary>
		public void SetOperation(string format, params object[] args)
		{
			lblOperation.Text = string.Format(format, args);
			lblOperation.Refresh();
		}
	}
}
