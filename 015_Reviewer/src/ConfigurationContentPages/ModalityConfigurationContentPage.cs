using System;
using System.Windows.Forms;
using Reviewer.Configuration.Application;
using Reviewer.Configuration.User;

namespace Reviewer.ConfigurationContentPages
{
    /// <summary>
    /// Modalities page of the configuration form: picks one of the user configuration's modalities
    /// and edits its settings (layout preset, overlays, windowing presets) in place; the
    /// configuration form's caller saves them with the user configuration.
    /// </summary>
    public class ModalityConfigurationContentPage : UserControl, IConfigurationContentPage
    {
        private ApplicationConfiguration appConfig;
        private UserConfiguration userConfig;
        private ListBox modalityListBox;
        private PropertyGrid modalityPropertyGrid;
        private Splitter splitter;

        public ModalityConfigurationContentPage(ApplicationConfiguration applicationConfiguration, UserConfiguration userConfiguration)
        {
            appConfig = applicationConfiguration;
            userConfig = userConfiguration;
            InitializeComponent();
            foreach (string modality in userConfig.Modalities)
            {
                modalityListBox.Items.Add(modality);
            }
            if (modalityListBox.Items.Count > 0)
            {
                modalityListBox.SelectedIndex = 0;
            }
        }

        private void modalityListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string modality = modalityListBox.SelectedItem as string;
            modalityPropertyGrid.SelectedObject = modality == null ? null : userConfig.FindModalityConfig(modality);
        }

        private void InitializeComponent()
        {
            this.modalityListBox = new ListBox();
            this.splitter = new Splitter();
            this.modalityPropertyGrid = new PropertyGrid();
            this.SuspendLayout();
            this.modalityListBox.Dock = DockStyle.Left;
            this.modalityListBox.Name = "modalityListBox";
            this.modalityListBox.Width = 120;
            this.modalityListBox.SelectedIndexChanged += new EventHandler(this.modalityListBox_SelectedIndexChanged);
            this.splitter.Dock = DockStyle.Left;
            this.modalityPropertyGrid.Dock = DockStyle.Fill;
            this.modalityPropertyGrid.Name = "modalityPropertyGrid";
            this.modalityPropertyGrid.ToolbarVisible = false;
            this.Controls.Add(this.modalityPropertyGrid);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.modalityListBox);
            this.Name = "ModalityConfigurationContentPage";
            this.ResumeLayout(false);
        }
    }
}
