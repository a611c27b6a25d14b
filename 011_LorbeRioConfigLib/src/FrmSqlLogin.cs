using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorbeRio.Config.Lib	{
	/// <summary>
	/// Asks for the SQL Server host, instance and catalog that DBUpdater logs on to.
	/// </summary>
	public class FrmSqlLogin : Form	{

		public TextBox tbHost;
		public TextBox tbInstance;
		public TextBox tbCatalog;
		private Button btnOK;
		private Button btnCancel;

		public FrmSqlLogin()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.tbHost = new TextBox();
			this.tbInstance = new TextBox();
			this.tbCatalog = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			AddField("Host", this.tbHost, 12);
			AddField("Instance", this.tbInstance, 40);
			AddField("Catalog", this.tbCatalog, 68);
			this.btnOK.Text = "OK";
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(116, 100);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(197, 100);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(284, 135);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "SQL Server login";
			this.ResumeLayout(false);
		}

		private void AddField(string caption, TextBox textBox, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(12, top + 3);
			label.Size = new Size(80, 20);
			textBox.Location = new Point(98, top);
			textBox.Size = new Size(174, 20);
			this.Controls.Add(label);
			this.Controls.Add(textBox);
		}
	}
}
