/*
 * A Windows Forms settings page that edits the dicomize section of the configuration object passed
 * to its constructor. On Load it binds text boxes, numeric fields and some checkboxes straight to
 * config.DicomizeConfig properties. It then fills two tree views from the study and series
 * description lists and fills the modality combo box. Each tree view is kept in step with its list
 * by position: adds, deletes and trims change both at the same index, and renames are written to
 * the list entry at the selected node's index. After each such change setButtonsEnabled refreshes
 * the add and delete buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Reviewer.ConfigurationContentPages
{
    public class DicomizeConfigurationContentPage : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The caller's configuration instance; controls and handlers write into its DicomizeConfig
		/// as they change, so edits land on this object directly.
		/// </summary>
		private Reviewer.Configuration.Application.ApplicationConfiguration config;

		#region Constructor

		/// <summary>
		/// Only the controls are created here; filling them waits for the Load handler, which
		/// relies on config already being assigned.
		/// </summary>
		public	DicomizeConfigurationContentPage( Configuration.Application.ApplicationConfiguration c )
		{
			InitializeComponent();

			config = c;
		}

		#endregion
        
		#region GUI Data Binding

		/// <summary>
		/// Clearing first means a repeat call does not bind the same property of the cleared
		/// controls twice, which Windows Forms rejects with an exception.
		/// </summary>
		private void dataBind()
		{
			this.institutionNameTextBox.DataBindings.Clear();
			this.institutionAddressTextBox.DataBindings.Clear();
			this.stationNameTextBox.DataBindings.Clear();
			this.departmentNameTextBox.DataBindings.Clear();
			this.startingSeriesNumberNumericUpDown.DataBindings.Clear();
            embeddOrigObjectCheckBox.DataBindings.Clear();

			this.institutionNameTextBox.DataBindings.Add( "Text", this.config.DicomizeConfig, "InstitutionName" );
			this.institutionAddressTextBox.DataBindings.Add( "Text", this.config.DicomizeConfig, "InstitutionAddress" );
			this.stationNameTextBox.DataBindings.Add( "Text", this.config.DicomizeConfig, "StationName" );
			this.departmentNameTextBox.DataBindings.Add( "Text", this.config.DicomizeConfig, "DepartmentName" );
			// NumericUpDown.Value is decimal, so each bound number is converted in both directions
			// by the binding.
			this.startingSeriesNumberNumericUpDown.DataBindings.Add( "Value", this.config.DicomizeConfig, "SeriesNumber" );
			this.studyDescriptionsMaxNumericUpDown.DataBindings.Add( "Value", this.config.DicomizeConfig, "MaxStudyDescriptions" );
			this.seriesDescriptionsMaxNumericUpDown.DataBindings.Add( "Value", this.config.DicomizeConfig, "MaxSeriesDescriptions" );
            this.embeddOrigObjectCheckBox.DataBindings.Add("Checked", this.config.DicomizeConfig, "EmbedOriginalObject");
            this.useOrigSCIOD.DataBindings.Add("Checked", this.config.DicomizeConfig, "UserGenericSCIOD");
		}

        /// <summary>
        /// Nodes are appended in list order, so node index N matches list index N, which every
        /// delete and rename handler depends on.
        /// </summary>
        private void initializeDescriptions()
        {
            foreach (String s in this.config.DicomizeConfig.StudyDescriptions)
            {
                this.studyDescriptionsTreeView.Nodes.Add(s);
            }
            foreach (String s in this.config.DicomizeConfig.SeriesDescriptions)
            {
                this.seriesDescriptionsTreeView.Nodes.Add(s);
            }

			// Changing Scrollable makes the tree view rebuild its window, so switching it off and
			// on refreshes the scroll bars after the bulk add.
			this.studyDescriptionsTreeView.Scrollable = false;
			this.studyDescriptionsTreeView.Scrollable = true;
			this.seriesDescriptionsTreeView.Scrollable = false;
			this.seriesDescriptionsTreeView.Scrollable = true;
        }

        /// <summary>
        /// Reads the static ConfigurationManager rather than the config field; the modality names
        /// come from UserConfig, and the preselected default comes from AppConfig.
        /// </summary>
        void initializeModalities()
        {
            // Clearing first lets repeat calls from the worklist checkbox handler rebuild the list
            // instead of appending duplicates.
            defaultModalityComboBox.Items.Clear();
            foreach (string m in Configuration.ConfigurationManager.UserConfig.Modalities)
            {
                if (m != "Default")
                {
                    defaultModalityComboBox.Items.Add(m);
                }
            }
            if (Configuration.ConfigurationManager.AppConfig.DicomizeConfig.DefaultModality != null && Configuration.ConfigurationManager.AppConfig.DicomizeConfig.DefaultModality.Length > 0)
            {
                // Assigning SelectedIndex raises SelectedIndexChanged, which writes the same
                // default straight back into config.
                defaultModalityComboBox.SelectedIndex = defaultModalityComboBox.Items.IndexOf(Configuration.ConfigurationManager.AppConfig.DicomizeConfig.DefaultModality);
            }
        }

		#endregion
        
		#region Private Helper Methods

        /// <summary>
        /// Tries "&lt;localized Study&gt; 1" up to "... 99" and returns the first label no node
        /// already has; with nodes "Study 1" and "Study 3" it returns "Study 2". Matching is exact
        /// and case-sensitive, and null comes back once all 99 names are taken.
        /// </summary>
        private string getNextStudyDescription()
        {
            string s = Reviewer.Localization.LocalizationHelper.GetString("Study");
            for (int i = 1; i < 100; i++)
            {
                string s2 = s + " " + i.ToString(System.Globalization.CultureInfo.CurrentCulture);
                bool b = false;
                for (int j = 0; j < studyDescriptionsTreeView.Nodes.Count; j++)
                {
                    if (studyDescriptionsTreeView.Nodes[j].Text == s2)
                    {
                        b = true;
                        break;
                    }
                }
                if (!b)
                {
                    return s2;
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as getNextStudyDescription, run against the series tree view with the
        /// localized "Series" prefix.
        /// </summary>
        private string getNextSeriesDescription()
        {
            string s = Reviewer.Localization.LocalizationHelper.GetString("Series");
            for (int i = 1; i < 100; i++)
            {
                string s2 = s + " " + i.ToString(System.Globalization.CultureInfo.CurrentCulture);
                bool b = false;
                for (int j = 0; j < seriesDescriptionsTreeView.Nodes.Count; j++)
                {
                    if (seriesDescriptionsTreeView.Nodes[j].Text == s2)
                    {
                        b = true;
                        break;
                    }
                }
                if (!b)
                {
                    return s2;
                }
            }

            return null;
        }

        /// <summary>
        /// Add stays enabled only while the count is below the maximum, so with a maximum of 5,
        /// five nodes disable it. Delete depends only on the tree view having nodes, not on whether
        /// one is selected.
        /// </summary>
        private void setButtonsEnabled()
        {
            this.studyDescriptionAddButton.Enabled = (this.studyDescriptionsTreeView.Nodes.Count < this.studyDescriptionsMaxNumericUpDown.Value);
            this.studyDescriptionDeleteButton.Enabled = (this.studyDescriptionsTreeView.Nodes.Count > 0);

            this.seriesDescriptionAddButton.Enabled = (this.seriesDescriptionsTreeView.Nodes.Count < this.seriesDescriptionsMaxNumericUpDown.Value);
            this.seriesDescriptionDeleteButton.Enabled = (this.seriesDescriptionsTreeView.Nodes.Count > 0);
        }

		#endregion
        
		#region GUI Event Handlers

		private void DicomizeReviewerContentPage_Load( object sender, EventArgs e )
		{
			dataBind();
			// Descriptions load after binding, so any ValueChanged raised while the maximum fields
			// are bound finds empty trees and trims nothing.
			initializeDescriptions();

            initializeModalities();
			setButtonsEnabled();
            
            // These two checkboxes are copied by hand instead of bound, and their CheckedChanged
            // handlers copy them back. Setting a value that differs from unchecked fires the
            // handlers, and the worklist one rebuilds the modality list a second time.
            this.selectDicomizeDest.Checked = config.DicomizeConfig.SelectDicomDest;
            this.useWorklistModality.Checked = config.DicomizeConfig.UseWorklistModality;
        }

        private void studyDescriptionDeleteButton_Click(object sender, EventArgs e)
        {
            if (this.studyDescriptionsTreeView.SelectedNode != null)
            {
                // The list entry must be removed first, because its index is read from the
                // selected node, which stops reporting a position in the tree once removed.
                this.config.DicomizeConfig.StudyDescriptions.RemoveAt(this.studyDescriptionsTreeView.SelectedNode.Index);
                this.studyDescriptionsTreeView.Nodes.Remove(this.studyDescriptionsTreeView.SelectedNode);
            }
            setButtonsEnabled();
        }

        private void studyDescriptionAddButton_Click(object sender, EventArgs e)
        {
            if (this.studyDescriptionsTreeView.Nodes.Count <= this.studyDescriptionsMaxNumericUpDown.Value)
            {
                String s = getNextStudyDescription();
                // The node and the list entry are appended together, so both get the same final
                // index.
                this.studyDescriptionsTreeView.Nodes.Add(s);
                this.config.DicomizeConfig.StudyDescriptions.Add(s);
            }
            setButtonsEnabled();
        }

        private void seriesDescriptionDeleteButton_Click(object sender, EventArgs e)
        {
            if (seriesDescriptionsTreeView.SelectedNode != null)
            {
                // The list entry is removed before the node because the index is read from the
                // selected node while it is still in the tree.
                this.config.DicomizeConfig.SeriesDescriptions.RemoveAt(this.seriesDescriptionsTreeView.SelectedNode.Index);
                this.seriesDescriptionsTreeView.Nodes.RemoveAt(this.seriesDescriptionsTreeView.SelectedNode.Index);
            }
            setButtonsEnabled();
        }

        private void seriesDescriptionAddButton_Click(object sender, EventArgs e)
        {
            if (this.seriesDescriptionsTreeView.Nodes.Count <= this.seriesDescriptionsMaxNumericUpDown.Value)
            {
                String s = getNextSeriesDescription();
                this.seriesDescriptionsTreeView.Nodes.Add(s);
                this.config.DicomizeConfig.SeriesDescriptions.Add(s);
            }
            setButtonsEnabled();
        }

		/// <summary>
		/// Trims from the end until the count fits. For example, five nodes with the maximum
		/// lowered to 3 removes index 4 and then index 3 from both the list and the tree. Raising
		/// the maximum again does not restore them.
		/// </summary>
		private void studyDescriptionsMaxNumericUpDown_ValueChanged( object sender, EventArgs e )
		{
			while (studyDescriptionsTreeView.Nodes.Count > this.studyDescriptionsMaxNumericUpDown.Value )
			{
				this.config.DicomizeConfig.StudyDescriptions.RemoveAt( studyDescriptionsTreeView.Nodes.Count-1 );
				studyDescriptionsTreeView.Nodes.RemoveAt( studyDescriptionsTreeView.Nodes.Count-1 );
			}

			setButtonsEnabled();
		}

		private void seriesDescriptionsMaxNumericUpDown_ValueChanged( object sender, EventArgs e )
		{
			while (seriesDescriptionsTreeView.Nodes.Count > this.seriesDescriptionsMaxNumericUpDown.Value )
			{
				this.config.DicomizeConfig.SeriesDescriptions.RemoveAt( seriesDescriptionsTreeView.Nodes.Count-1 );
				seriesDescriptionsTreeView.Nodes.RemoveAt( seriesDescriptionsTreeView.Nodes.Count-1 );
			}

			setButtonsEnabled();
		}

		private void studyDescriptionsTreeView_AfterSelect( object sender, TreeViewEventArgs e )
		{
			this.setButtonsEnabled();
		}

		private void studyDescriptionsTreeView_AfterLabelEdit( object sender, NodeLabelEditEventArgs e )
		{
			// A null label means the edit ended without a new value. An empty label is rejected by
			// cancelling, so the node keeps its old text and the list is left unchanged.
			if (String.IsNullOrEmpty( e.Label ))
			{
				e.CancelEdit = true;
				return;
			}

			// Writes to the list at the selected node's index, matching how nodes and list entries
			// share positions.
			this.config.DicomizeConfig.StudyDescriptions[studyDescriptionsTreeView.SelectedNode.Index] = e.Label;
		}

		private void seriesDescriptionsTreeView_AfterSelect( object sender, TreeViewEventArgs e )
		{
			this.setButtonsEnabled();
		}

		private void seriesDescriptionsTreeView_AfterLabelEdit( object sender, NodeLabelEditEventArgs e )
		{
			if (String.IsNullOrEmpty( e.Label ))
			{
				e.CancelEdit = true;
				return;
			}

			// Mirrors the study rename handler for the series list.
			this.config.DicomizeConfig.SeriesDescriptions[seriesDescriptionsTreeView.SelectedNode.Index] = e.Label;
		}

        private void selectDicomizeDest_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when Load assigns the stored value, writing the same value back.
            config.DicomizeConfig.SelectDicomDest = this.selectDicomizeDest.Checked;
            
        }

        private void useWorklistModality_CheckedChanged(object sender, EventArgs e)
        {
            config.DicomizeConfig.UseWorklistModality = this.useWorklistModality.Checked;
            // Repopulates the combo box and reselects the stored default after the flag is saved.
            initializeModalities();
        }
        
        private void defaultModalityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes into the config field, while initializeModalities reads its default from
            // ConfigurationManager.AppConfig. The two agree only when the caller passed that same
            // object.
            config.DicomizeConfig.DefaultModality = defaultModalityComboBox.SelectedItem.ToString();
        }

        private void useOrigSCIOD_CheckedChanged(object sender, EventArgs e)
        {
            // UserGenericSCIOD is also data-bound to this checkbox in dataBind, so the value
            // reaches config through both the binding and this handler.
            config.DicomizeConfig.UserGenericSCIOD = useOrigSCIOD.Checked;
        }
		#endregion

		#region Control Designer

		//Required by designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the designer
		//It can be modified using the designer.  Do not modify it
		//using the code editor.
        #region Import

        protected override void Dispose( bool disposing )
		{
			// The null check covers the case where no designer components container was created.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
        }

        #endregion

        private System.Windows.Forms.GroupBox locationSettingsGroupBox;
		private System.Windows.Forms.Label institutionNameLabel;
		private System.Windows.Forms.Label departmentNameLabel;
		private System.Windows.Forms.Label institutionAddressLabel;
		private System.Windows.Forms.GroupBox dataSettingsGroupBox;
		private System.Windows.Forms.Label sereisNumberLabel;
		private System.Windows.Forms.Label seriesDescriptionsLabel;
		private System.Windows.Forms.Label studyDescriptionsLabel;
		private System.Windows.Forms.TextBox institutionNameTextBox;
		/// <summary>
		/// Bound to SeriesNumber. The designer allows 0 to Int32.MaxValue and shows 1 until the
		/// binding supplies the stored value.
		/// </summary>
		private System.Windows.Forms.NumericUpDown startingSeriesNumberNumericUpDown;
		private System.Windows.Forms.TextBox departmentNameTextBox;
		private System.Windows.Forms.TextBox institutionAddressTextBox;
		/// <summary>
		/// The designer allows 0 to 50 with 5 as the start value. Lowering it to 0 deletes every
		/// study description through the ValueChanged trim.
		/// </summary>
		private System.Windows.Forms.NumericUpDown studyDescriptionsMaxNumericUpDown;
		private System.Windows.Forms.Label seriesMaxLabel;
		private System.Windows.Forms.NumericUpDown seriesDescriptionsMaxNumericUpDown;
		private System.Windows.Forms.Label studyMaxLabel;
		private System.Windows.Forms.Button studyDescriptionAddButton;
		private System.Windows.Forms.Button studyDescriptionDeleteButton;
		private System.Windows.Forms.Button seriesDescriptionDeleteButton;
		private System.Windows.Forms.Button seriesDescriptionAddButton;
		private System.Windows.Forms.TextBox stationNameTextBox;
		private System.Windows.Forms.Label stationNameLabel;
		/// <summary>
		/// Label editing is on and lines and plus/minus are off, so the tree view acts as a flat,
		/// editable list whose node order matches the description list.
		/// </summary>
		private System.Windows.Forms.TreeView studyDescriptionsTreeView;
		private System.Windows.Forms.TreeView seriesDescriptionsTreeView;
        private System.Windows.Forms.CheckBox embeddOrigObjectCheckBox;
        private System.Windows.Forms.CheckBox selectDicomizeDest;
        private System.Windows.Forms.CheckBox useWorklistModality;
        private System.Windows.Forms.Label defaultModalityLabel;
        private System.Windows.Forms.ComboBox defaultModalityComboBox;
        private System.Windows.Forms.CheckBox useOrigSCIOD;

		//NOTE: The following procedure is required by the designer
		//It can be modified using the designer.  Do not modify it
		//using the code editor.
        #region Lib

        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DicomizeConfigurationContentPage));
            this.locationSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.stationNameTextBox = new System.Windows.Forms.TextBox();
            this.stationNameLabel = new System.Windows.Forms.Label();
            this.departmentNameTextBox = new System.Windows.Forms.TextBox();
            this.institutionAddressTextBox = new System.Windows.Forms.TextBox();
            this.institutionNameTextBox = new System.Windows.Forms.TextBox();
            this.departmentNameLabel = new System.Windows.Forms.Label();
            this.institutionAddressLabel = new System.Windows.Forms.Label();
            this.institutionNameLabel = new System.Windows.Forms.Label();
            this.dataSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.defaultModalityLabel = new System.Windows.Forms.Label();
            this.defaultModalityComboBox = new System.Windows.Forms.ComboBox();
            this.seriesDescriptionsTreeView = new System.Windows.Forms.TreeView();
            this.studyDescriptionsTreeView = new System.Windows.Forms.TreeView();
            this.seriesDescriptionDeleteButton = new System.Windows.Forms.Button();
            this.seriesDescriptionAddButton = new System.Windows.Forms.Button();
            this.seriesMaxLabel = new System.Windows.Forms.Label();
            this.seriesDescriptionsMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.studyMaxLabel = new System.Windows.Forms.Label();
            this.studyDescriptionAddButton = new System.Windows.Forms.Button();
            this.studyDescriptionDeleteButton = new System.Windows.Forms.Button();
            this.studyDescriptionsMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.startingSeriesNumberNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sereisNumberLabel = new System.Windows.Forms.Label();
            this.seriesDescriptionsLabel = new System.Windows.Forms.Label();
            this.studyDescriptionsLabel = new System.Windows.Forms.Label();
            this.embeddOrigObjectCheckBox = new System.Windows.Forms.CheckBox();
            this.selectDicomizeDest = new System.Windows.Forms.CheckBox();
            this.useWorklistModality = new System.Windows.Forms.CheckBox();
            this.useOrigSCIOD = new System.Windows.Forms.CheckBox();
            this.locationSettingsGroupBox.SuspendLayout();
            this.dataSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seriesDescriptionsMaxNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.studyDescriptionsMaxNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startingSeriesNumberNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // locationSettingsGroupBox
            // 
            this.locationSettingsGroupBox.Controls.Add(this.stationNameTextBox);
            this.locationSettingsGroupBox.Controls.Add(this.stationNameLabel);
            this.locationSettingsGroupBox.Controls.Add(this.departmentNameTextBox);
            this.locationSettingsGroupBox.Controls.Add(this.institutionAddressTextBox);
            this.locationSettingsGroupBox.Controls.Add(this.institutionNameTextBox);
            this.locationSettingsGroupBox.Controls.Add(this.departmentNameLabel);
            this.locationSettingsGroupBox.Controls.Add(this.institutionAddressLabel);
            this.locationSettingsGroupBox.Controls.Add(this.institutionNameLabel);
            this.locationSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.locationSettingsGroupBox.Location = new System.Drawing.Point(12, 20);
            this.locationSettingsGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 2, 10);
            this.locationSettingsGroupBox.Name = "locationSettingsGroupBox";
            this.locationSettingsGroupBox.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.locationSettingsGroupBox.Size = new System.Drawing.Size(555, 194);
            this.locationSettingsGroupBox.TabIndex = 0;
            this.locationSettingsGroupBox.TabStop = false;
            this.locationSettingsGroupBox.Text = "Location Settings";
            // 
            // stationNameTextBox
            // 
            this.stationNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stationNameTextBox.Location = new System.Drawing.Point(146, 140);
            this.stationNameTextBox.Name = "stationNameTextBox";
            this.stationNameTextBox.Size = new System.Drawing.Size(280, 20);
            this.stationNameTextBox.TabIndex = 7;
            // 
            // stationNameLabel
            // 
            this.stationNameLabel.AutoSize = true;
            this.stationNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stationNameLabel.Location = new System.Drawing.Point(13, 143);
            this.stationNameLabel.Name = "stationNameLabel";
            this.stationNameLabel.Size = new System.Drawing.Size(71, 13);
            this.stationNameLabel.TabIndex = 6;
            this.stationNameLabel.Text = "Station Name";
            // 
            // departmentNameTextBox
            // 
            this.departmentNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.departmentNameTextBox.Location = new System.Drawing.Point(146, 166);
            this.departmentNameTextBox.Name = "departmentNameTextBox";
            this.departmentNameTextBox.Size = new System.Drawing.Size(280, 20);
            this.departmentNameTextBox.TabIndex = 5;
            // 
            // institutionAddressTextBox
            // 
            this.institutionAddressTextBox.AcceptsReturn = true;
            this.institutionAddressTextBox.AcceptsTab = true;
            this.institutionAddressTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.institutionAddressTextBox.Location = new System.Drawing.Point(146, 54);
            this.institutionAddressTextBox.Multiline = true;
            this.institutionAddressTextBox.Name = "institutionAddressTextBox";
            this.institutionAddressTextBox.Size = new System.Drawing.Size(280, 80);
            this.institutionAddressTextBox.TabIndex = 4;
            // 
            // institutionNameTextBox
            // 
            this.institutionNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.institutionNameTextBox.Location = new System.Drawing.Point(146, 27);
            this.institutionNameTextBox.Name = "institutionNameTextBox";
            this.institutionNameTextBox.Size = new System.Drawing.Size(280, 20);
            this.institutionNameTextBox.TabIndex = 3;
            // 
            // departmentNameLabel
            // 
            this.departmentNameLabel.AutoSize = true;
            this.departmentNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.departmentNameLabel.Location = new System.Drawing.Point(13, 169);
            this.departmentNameLabel.Name = "departmentNameLabel";
            this.departmentNameLabel.Size = new System.Drawing.Size(93, 13);
            this.departmentNameLabel.TabIndex = 2;
            this.departmentNameLabel.Text = "Department Name";
            // 
            // institutionAddressLabel
            // 
            this.institutionAddressLabel.AutoSize = true;
            this.institutionAddressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.institutionAddressLabel.Location = new System.Drawing.Point(14, 54);
            this.institutionAddressLabel.Name = "institutionAddressLabel";
            this.institutionAddressLabel.Size = new System.Drawing.Size(93, 13);
            this.institutionAddressLabel.TabIndex = 1;
            this.institutionAddressLabel.Text = "Institution Address";
            // 
            // institutionNameLabel
            // 
            this.institutionNameLabel.AutoSize = true;
            this.institutionNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.institutionNameLabel.Location = new System.Drawing.Point(14, 27);
            this.institutionNameLabel.Name = "institutionNameLabel";
            this.institutionNameLabel.Size = new System.Drawing.Size(83, 13);
            this.institutionNameLabel.TabIndex = 0;
            this.institutionNameLabel.Text = "Institution Name";
            // 
            // dataSettingsGroupBox
            // 
            this.dataSettingsGroupBox.Controls.Add(this.defaultModalityLabel);
            this.dataSettingsGroupBox.Controls.Add(this.defaultModalityComboBox);
            this.dataSettingsGroupBox.Controls.Add(this.seriesDescriptionsTreeView);
            this.dataSettingsGroupBox.Controls.Add(this.studyDescriptionsTreeView);
            this.dataSettingsGroupBox.Controls.Add(this.seriesDescriptionDeleteButton);
            this.dataSettingsGroupBox.Controls.Add(this.seriesDescriptionAddButton);
            this.dataSettingsGroupBox.Controls.Add(this.seriesMaxLabel);
            this.dataSettingsGroupBox.Controls.Add(this.seriesDescriptionsMaxNumericUpDown);
            this.dataSettingsGroupBox.Controls.Add(this.studyMaxLabel);
            this.dataSettingsGroupBox.Controls.Add(this.studyDescriptionAddButton);
            this.dataSettingsGroupBox.Controls.Add(this.studyDescriptionDeleteButton);
            this.dataSettingsGroupBox.Controls.Add(this.studyDescriptionsMaxNumericUpDown);
            this.dataSettingsGroupBox.Controls.Add(this.startingSeriesNumberNumericUpDown);
            this.dataSettingsGroupBox.Controls.Add(this.sereisNumberLabel);
            this.dataSettingsGroupBox.Controls.Add(this.seriesDescriptionsLabel);
            this.dataSettingsGroupBox.Controls.Add(this.studyDescriptionsLabel);
            this.dataSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataSettingsGroupBox.Location = new System.Drawing.Point(12, 253);
            this.dataSettingsGroupBox.Margin = new System.Windows.Forms.Padding(2, 10, 2, 10);
            this.dataSettingsGroupBox.Name = "dataSettingsGroupBox";
            this.dataSettingsGroupBox.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.dataSettingsGroupBox.Size = new System.Drawing.Size(555, 203);
            this.dataSettingsGroupBox.TabIndex = 3;
            this.dataSettingsGroupBox.TabStop = false;
            this.dataSettingsGroupBox.Text = "Preset Data";
            // 
            // defaultModalityLabel
            // 
            this.defaultModalityLabel.AutoSize = true;
            this.defaultModalityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultModalityLabel.Location = new System.Drawing.Point(289, 21);
            this.defaultModalityLabel.Name = "defaultModalityLabel";
            this.defaultModalityLabel.Size = new System.Drawing.Size(83, 13);
            this.defaultModalityLabel.TabIndex = 18;
            this.defaultModalityLabel.Text = "Default Modality";
            // 
            // defaultModalityComboBox
            // 
            this.defaultModalityComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultModalityComboBox.FormattingEnabled = true;
            this.defaultModalityComboBox.Location = new System.Drawing.Point(376, 18);
            this.defaultModalityComboBox.Name = "defaultModalityComboBox";
            this.defaultModalityComboBox.Size = new System.Drawing.Size(121, 21);
            this.defaultModalityComboBox.TabIndex = 17;
            this.defaultModalityComboBox.SelectedIndexChanged += new System.EventHandler(this.defaultModalityComboBox_SelectedIndexChanged);
            // 
            // seriesDescriptionsTreeView
            // 
            this.seriesDescriptionsTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seriesDescriptionsTreeView.HideSelection = false;
            this.seriesDescriptionsTreeView.Indent = 19;
            this.seriesDescriptionsTreeView.LabelEdit = true;
            this.seriesDescriptionsTreeView.Location = new System.Drawing.Point(291, 71);
            this.seriesDescriptionsTreeView.Name = "seriesDescriptionsTreeView";
            this.seriesDescriptionsTreeView.ShowLines = false;
            this.seriesDescriptionsTreeView.ShowPlusMinus = false;
            this.seriesDescriptionsTreeView.ShowRootLines = false;
            this.seriesDescriptionsTreeView.Size = new System.Drawing.Size(250, 115);
            this.seriesDescriptionsTreeView.TabIndex = 16;
            this.seriesDescriptionsTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.seriesDescriptionsTreeView_AfterLabelEdit);
            this.seriesDescriptionsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.seriesDescriptionsTreeView_AfterSelect);
            // 
            // studyDescriptionsTreeView
            // 
            this.studyDescriptionsTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDescriptionsTreeView.HideSelection = false;
            this.studyDescriptionsTreeView.Indent = 19;
            this.studyDescriptionsTreeView.LabelEdit = true;
            this.studyDescriptionsTreeView.Location = new System.Drawing.Point(13, 71);
            this.studyDescriptionsTreeView.Name = "studyDescriptionsTreeView";
            this.studyDescriptionsTreeView.ShowLines = false;
            this.studyDescriptionsTreeView.ShowPlusMinus = false;
            this.studyDescriptionsTreeView.ShowRootLines = false;
            this.studyDescriptionsTreeView.Size = new System.Drawing.Size(250, 115);
            this.studyDescriptionsTreeView.TabIndex = 15;
            this.studyDescriptionsTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.studyDescriptionsTreeView_AfterLabelEdit);
            this.studyDescriptionsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.studyDescriptionsTreeView_AfterSelect);
            // 
            // seriesDescriptionDeleteButton
            // 
            this.seriesDescriptionDeleteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seriesDescriptionDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("seriesDescriptionDeleteButton.Image")));
            this.seriesDescriptionDeleteButton.Location = new System.Drawing.Point(405, 45);
            this.seriesDescriptionDeleteButton.Name = "seriesDescriptionDeleteButton";
            this.seriesDescriptionDeleteButton.Size = new System.Drawing.Size(25, 23);
            this.seriesDescriptionDeleteButton.TabIndex = 14;
            this.seriesDescriptionDeleteButton.UseVisualStyleBackColor = true;
            this.seriesDescriptionDeleteButton.Click += new System.EventHandler(this.seriesDescriptionDeleteButton_Click);
            // 
            // seriesDescriptionAddButton
            // 
            this.seriesDescriptionAddButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seriesDescriptionAddButton.Image = ((System.Drawing.Image)(resources.GetObject("seriesDescriptionAddButton.Image")));
            this.seriesDescriptionAddButton.Location = new System.Drawing.Point(436, 45);
            this.seriesDescriptionAddButton.Name = "seriesDescriptionAddButton";
            this.seriesDescriptionAddButton.Size = new System.Drawing.Size(25, 23);
            this.seriesDescriptionAddButton.TabIndex = 13;
            this.seriesDescriptionAddButton.UseVisualStyleBackColor = true;
            this.seriesDescriptionAddButton.Click += new System.EventHandler(this.seriesDescriptionAddButton_Click);
            // 
            // seriesMaxLabel
            // 
            this.seriesMaxLabel.AutoSize = true;
            this.seriesMaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seriesMaxLabel.Location = new System.Drawing.Point(467, 50);
            this.seriesMaxLabel.Name = "seriesMaxLabel";
            this.seriesMaxLabel.Size = new System.Drawing.Size(30, 13);
            this.seriesMaxLabel.TabIndex = 12;
            this.seriesMaxLabel.Text = "Max:";
            // 
            // seriesDescriptionsMaxNumericUpDown
            // 
            this.seriesDescriptionsMaxNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seriesDescriptionsMaxNumericUpDown.Location = new System.Drawing.Point(503, 46);
            this.seriesDescriptionsMaxNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.seriesDescriptionsMaxNumericUpDown.Name = "seriesDescriptionsMaxNumericUpDown";
            this.seriesDescriptionsMaxNumericUpDown.Size = new System.Drawing.Size(38, 20);
            this.seriesDescriptionsMaxNumericUpDown.TabIndex = 11;
            this.seriesDescriptionsMaxNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seriesDescriptionsMaxNumericUpDown.ValueChanged += new System.EventHandler(this.seriesDescriptionsMaxNumericUpDown_ValueChanged);
            // 
            // studyMaxLabel
            // 
            this.studyMaxLabel.AutoSize = true;
            this.studyMaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyMaxLabel.Location = new System.Drawing.Point(191, 50);
            this.studyMaxLabel.Name = "studyMaxLabel";
            this.studyMaxLabel.Size = new System.Drawing.Size(30, 13);
            this.studyMaxLabel.TabIndex = 10;
            this.studyMaxLabel.Text = "Max:";
            // 
            // studyDescriptionAddButton
            // 
            this.studyDescriptionAddButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDescriptionAddButton.Image = ((System.Drawing.Image)(resources.GetObject("studyDescriptionAddButton.Image")));
            this.studyDescriptionAddButton.Location = new System.Drawing.Point(160, 45);
            this.studyDescriptionAddButton.Name = "studyDescriptionAddButton";
            this.studyDescriptionAddButton.Size = new System.Drawing.Size(25, 23);
            this.studyDescriptionAddButton.TabIndex = 9;
            this.studyDescriptionAddButton.UseVisualStyleBackColor = true;
            this.studyDescriptionAddButton.Click += new System.EventHandler(this.studyDescriptionAddButton_Click);
            // 
            // studyDescriptionDeleteButton
            // 
            this.studyDescriptionDeleteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDescriptionDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("studyDescriptionDeleteButton.Image")));
            this.studyDescriptionDeleteButton.Location = new System.Drawing.Point(129, 45);
            this.studyDescriptionDeleteButton.Name = "studyDescriptionDeleteButton";
            this.studyDescriptionDeleteButton.Size = new System.Drawing.Size(25, 23);
            this.studyDescriptionDeleteButton.TabIndex = 8;
            this.studyDescriptionDeleteButton.UseVisualStyleBackColor = true;
            this.studyDescriptionDeleteButton.Click += new System.EventHandler(this.studyDescriptionDeleteButton_Click);
            // 
            // studyDescriptionsMaxNumericUpDown
            // 
            this.studyDescriptionsMaxNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDescriptionsMaxNumericUpDown.Location = new System.Drawing.Point(227, 46);
            this.studyDescriptionsMaxNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.studyDescriptionsMaxNumericUpDown.Name = "studyDescriptionsMaxNumericUpDown";
            this.studyDescriptionsMaxNumericUpDown.Size = new System.Drawing.Size(38, 20);
            this.studyDescriptionsMaxNumericUpDown.TabIndex = 7;
            this.studyDescriptionsMaxNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.studyDescriptionsMaxNumericUpDown.ValueChanged += new System.EventHandler(this.studyDescriptionsMaxNumericUpDown_ValueChanged);
            // 
            // startingSeriesNumberNumericUpDown
            // 
            this.startingSeriesNumberNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startingSeriesNumberNumericUpDown.Location = new System.Drawing.Point(145, 17);
            this.startingSeriesNumberNumericUpDown.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.startingSeriesNumberNumericUpDown.Name = "startingSeriesNumberNumericUpDown";
            this.startingSeriesNumberNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.startingSeriesNumberNumericUpDown.TabIndex = 4;
            this.startingSeriesNumberNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // sereisNumberLabel
            // 
            this.sereisNumberLabel.AutoSize = true;
            this.sereisNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sereisNumberLabel.Location = new System.Drawing.Point(13, 24);
            this.sereisNumberLabel.Name = "sereisNumberLabel";
            this.sereisNumberLabel.Size = new System.Drawing.Size(115, 13);
            this.sereisNumberLabel.TabIndex = 2;
            this.sereisNumberLabel.Text = "Starting Series Number";
            // 
            // seriesDescriptionsLabel
            // 
            this.seriesDescriptionsLabel.AutoSize = true;
            this.seriesDescriptionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.seriesDescriptionsLabel.Location = new System.Drawing.Point(289, 50);
            this.seriesDescriptionsLabel.Name = "seriesDescriptionsLabel";
            this.seriesDescriptionsLabel.Size = new System.Drawing.Size(97, 13);
            this.seriesDescriptionsLabel.TabIndex = 1;
            this.seriesDescriptionsLabel.Text = "Series Descriptions";
            // 
            // studyDescriptionsLabel
            // 
            this.studyDescriptionsLabel.AutoSize = true;
            this.studyDescriptionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.studyDescriptionsLabel.Location = new System.Drawing.Point(13, 50);
            this.studyDescriptionsLabel.Name = "studyDescriptionsLabel";
            this.studyDescriptionsLabel.Size = new System.Drawing.Size(95, 13);
            this.studyDescriptionsLabel.TabIndex = 0;
            this.studyDescriptionsLabel.Text = "Study Descriptions";
            // 
            // embeddOrigObjectCheckBox
            // 
            this.embeddOrigObjectCheckBox.AutoSize = true;
            this.embeddOrigObjectCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embeddOrigObjectCheckBox.Location = new System.Drawing.Point(13, 227);
            this.embeddOrigObjectCheckBox.Name = "embeddOrigObjectCheckBox";
            this.embeddOrigObjectCheckBox.Size = new System.Drawing.Size(131, 17);
            this.embeddOrigObjectCheckBox.TabIndex = 8;
            this.embeddOrigObjectCheckBox.Text = "Embed Original Object";
            this.embeddOrigObjectCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectDicomizeDest
            // 
            this.selectDicomizeDest.AutoSize = true;
            this.selectDicomizeDest.Location = new System.Drawing.Point(151, 227);
            this.selectDicomizeDest.Name = "selectDicomizeDest";
            this.selectDicomizeDest.Size = new System.Drawing.Size(158, 17);
            this.selectDicomizeDest.TabIndex = 9;
            this.selectDicomizeDest.Text = "Select Dicomize Destination";
            this.selectDicomizeDest.UseVisualStyleBackColor = true;
            this.selectDicomizeDest.CheckedChanged += new System.EventHandler(this.selectDicomizeDest_CheckedChanged);
            // 
            // useWorklistModality
            // 
            this.useWorklistModality.AutoSize = true;
            this.useWorklistModality.Location = new System.Drawing.Point(316, 227);
            this.useWorklistModality.Name = "useWorklistModality";
            this.useWorklistModality.Size = new System.Drawing.Size(127, 17);
            this.useWorklistModality.TabIndex = 10;
            this.useWorklistModality.Text = "Use Worklist modality";
            this.useWorklistModality.UseVisualStyleBackColor = true;
            this.useWorklistModality.CheckedChanged += new System.EventHandler(this.useWorklistModality_CheckedChanged);
            // 
            // useOrigSCIOD
            // 
            this.useOrigSCIOD.AutoSize = true;
            this.useOrigSCIOD.Location = new System.Drawing.Point(450, 227);
            this.useOrigSCIOD.Name = "useOrigSCIOD";
            this.useOrigSCIOD.Size = new System.Drawing.Size(124, 17);
            this.useOrigSCIOD.TabIndex = 11;
            this.useOrigSCIOD.Text = "Use Generic SC IOD";
            this.useOrigSCIOD.UseVisualStyleBackColor = true;
            this.useOrigSCIOD.CheckedChanged += new System.EventHandler(this.useOrigSCIOD_CheckedChanged);
            // 
            // DicomizeConfigurationContentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.useOrigSCIOD);
            this.Controls.Add(this.useWorklistModality);
            this.Controls.Add(this.selectDicomizeDest);
            this.Controls.Add(this.embeddOrigObjectCheckBox);
            this.Controls.Add(this.dataSettingsGroupBox);
            this.Controls.Add(this.locationSettingsGroupBox);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "DicomizeConfigurationContentPage";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.Size = new System.Drawing.Size(580, 465);
            this.Load += new System.EventHandler(this.DicomizeReviewerContentPage_Load);
            this.locationSettingsGroupBox.ResumeLayout(false);
            this.locationSettingsGroupBox.PerformLayout();
            this.dataSettingsGroupBox.ResumeLayout(false);
            this.dataSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seriesDescriptionsMaxNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.studyDescriptionsMaxNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startingSeriesNumberNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
