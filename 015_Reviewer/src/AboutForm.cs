/*
 * Shows an about dialog: the constructor builds the designer controls and then fills them from
 * runtime data. The version line combines the edition name, the file version and the current
 * culture tag. Vendor text lines come from the application configuration, and an optional
 * configured image is scaled to fit the picture box. The OK button closes the form, and the link
 * label opens a fixed web page.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;

using Reviewer.Common.Activation;

namespace Reviewer
{
	/// <summary>
	/// AboutForm
	/// </summary>
	public class AboutForm : Reviewer.ReviewerForm
	{
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.PictureBox oemPictureBox;
		private System.Windows.Forms.Label versionLabel;
		private Label oem1Label;
		private Label oem2Label;
		private Label oem3Label;
		private Label oem4Label;
		private Label oemCopyrightLabel;
		private LinkLabel llblPririrenPatentLink;
		private Label lblPatentLabel;
		
		private System.ComponentModel.IContainer components = null;

		public AboutForm()
		{
			// This must run before initializeDisplay, which writes into the controls it creates.
			InitializeComponent();
			this.initializeDisplay();
		}

		#region Initialize
		
		private void initializeDisplay()
		{
			try
			{
				// The version comes from the file version resource of the running assembly's file.
				FileVersionInfo f = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
				
				string str = ActivationManager.GetEditionName();
				versionLabel.Text = string.Format(Localization.LocalizationHelper.GetString("AboutFormVersionInfo"),
					str, "-", f.FileVersion, Thread.CurrentThread.CurrentCulture.IetfLanguageTag);

                // Image failures are swallowed here so the vendor text lines below are still
                // filled in.
                try
                {
                    string imageFilename = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Reviewer.Configuration.ConfigurationManager.AppConfig.OemConfig.AboutImage);
                    if (File.Exists(imageFilename))
                    {
                        Bitmap b = new Bitmap(imageFilename);
                        int newWidth, newHeight;

                        // The longer side is fitted to the box, keeping the aspect ratio with
                        // integer division. For example, a 400x200 image and a 100-wide box give
                        // 100x50; square images take the height branch.
                        if (b.Width > b.Height)
                        {
                            newWidth = oemPictureBox.Width;
                            newHeight = newWidth * b.Height / b.Width;
                        }
                        else
                        {
                            newHeight = oemPictureBox.Height;
                            newWidth = newHeight * b.Width / b.Height;
                        }

                        b = new Bitmap(b, newWidth, newHeight);
                        oemPictureBox.Image = b;
                    }
                }
                catch { }

                oem1Label.Text = Reviewer.Configuration.ConfigurationManager.AppConfig.OemConfig.OemLine1;
                oem2Label.Text = Reviewer.Configuration.ConfigurationManager.AppConfig.OemConfig.OemLine2;
                oem3Label.Text = Reviewer.Configuration.ConfigurationManager.AppConfig.OemConfig.OemLine3;
                oem4Label.Text = Reviewer.Configuration.ConfigurationManager.AppConfig.OemConfig.OemLine4;
                oemCopyrightLabel.Text = Reviewer.Configuration.ConfigurationManager.AppConfig.OemConfig.OemCopyright;
			}
			catch (Exception e)
			{
				// Any other failure, such as in configuration or localization, is reported with
				// the exception text, and the form still opens with its designer defaults.
				MessageBox.Show(string.Format(Localization.LocalizationHelper.GetString("AboutFormLoadError0"), e.Message));
			}
		}
		
		#endregion
		
		#region Action
		
		private void okButton_Click(object sender, EventArgs e)
		{
			// The designer also sets this button as AcceptButton and CancelButton, so Enter and
			// Esc close the form too.
			this.Close();
		}
		#endregion

		private void PatentLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.vendor.example/patents");
		}

		protected override void Dispose(bool disposing)
		{
			// The designer's component container is released only on an explicit dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows 폼 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.okButton = new System.Windows.Forms.Button();
			this.oemPictureBox = new System.Windows.Forms.PictureBox();
			this.versionLabel = new System.Windows.Forms.Label();
			this.oem1Label = new System.Windows.Forms.Label();
			this.oem2Label = new System.Windows.Forms.Label();
			this.oem3Label = new System.Windows.Forms.Label();
			this.oem4Label = new System.Windows.Forms.Label();
			this.oemCopyrightLabel = new System.Windows.Forms.Label();
			this.llblPririrenPatentLink = new System.Windows.Forms.LinkLabel();
            this.lblPatentLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.oemPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// oemPictureBox
			// 
			resources.ApplyResources(this.oemPictureBox, "oemPictureBox");
			this.oemPictureBox.Name = "oemPictureBox";
			this.oemPictureBox.TabStop = false;
			// 
			// versionLabel
			// 
			resources.ApplyResources(this.versionLabel, "versionLabel");
			this.versionLabel.Name = "versionLabel";
			// 
			// oem1Label
			// 
			resources.ApplyResources(this.oem1Label, "oem1Label");
			this.oem1Label.Name = "oem1Label";
			// 
			// oem2Label
			// 
			resources.ApplyResources(this.oem2Label, "oem2Label");
			this.oem2Label.Name = "oem2Label";
			// 
			// oem3Label
			// 
			resources.ApplyResources(this.oem3Label, "oem3Label");
			this.oem3Label.Name = "oem3Label";
			// 
			// oem4Label
			// 
			resources.ApplyResources(this.oem4Label, "oem4Label");
			this.oem4Label.Name = "oem4Label";
			// 
			// oemCopyrightLabel
			// 
			resources.ApplyResources(this.oemCopyrightLabel, "oemCopyrightLabel");
			this.oemCopyrightLabel.Name = "oemCopyrightLabel";
			// 
			// llblPririrenPatentLink
			// 
			resources.ApplyResources(this.llblPririrenPatentLink, "llblPririrenPatentLink");
			this.llblPririrenPatentLink.Name = "llblPririrenPatentLink";
			this.llblPririrenPatentLink.TabStop = true;
            this.llblPririrenPatentLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PatentLabel_LinkClicked);
			// 
			// lblPatentLabel
			// 
			resources.ApplyResources(this.lblPatentLabel, "lblPatentLabel");
			this.lblPatentLabel.Name = "lblPatentLabel";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.Controls.Add(this.lblPatentLabel);
			this.Controls.Add(this.llblPririrenPatentLink);
			this.Controls.Add(this.oemCopyrightLabel);
			this.Controls.Add(this.oem4Label);
			this.Controls.Add(this.oem3Label);
			this.Controls.Add(this.oem2Label);
			this.Controls.Add(this.oem1Label);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.oemPictureBox);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.oemPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
