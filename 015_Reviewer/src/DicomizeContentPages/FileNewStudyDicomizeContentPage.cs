using System;
using System.Linq;
using System.Windows.Forms;

using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Common.Lib.Misc;
using Reviewer.Common.Activation;
using Reviewer.Common.IOD;
using Reviewer.Configuration;
using Reviewer.Configuration.Application;

namespace Reviewer.DicomizeContentPages
{
    /// <summary>
    /// Dicomize wizard page for a new study: the patient and study details that the new study is
    /// made of. The patient's name and ID are required; while one is empty the page marks it and
    /// the wizard's Next button stays disabled. Where a worklist is configured, its Worklist button
    /// shows the wizard's worklist page instead, whose picked entry gives the patient and study.
    /// </summary>
    public class FileNewStudyDicomizeContentPage : UserControl
    {
        public FileNewStudyDicomizeContentPage(FileContainerDicomizeContentPage container)
        {
            this.container = container;
            InitializeComponent();

            foreach (string description in ConfigurationManager.AppConfig.DicomizeConfig.StudyDescriptions)
                studyDescriptionComboBox.Items.Add(description);
        }

        /// <summary>
        /// A new study (new Study Instance UID, dated now) with its patient, from the page's fields.
        /// </summary>
        public ReviewerStudy Study
        {
            get
            {
                ReviewerStudy study = new ReviewerStudy();
                study.Set_StudyInstanceUID(Unique.CreateUniqueUID());
                study.Set_StudyDate(new DicomDateTime(DateTime.Now));
                study.Set_StudyTime(new DicomDateTime(DateTime.Now));
                study.Set_StudyID(studyIdTextBox.Text.Trim());
                study.Set_AccessionNumber(accessionNumberTextBox.Text.Trim());
                study.Set_StudyDescription(studyDescriptionComboBox.Text.Trim());
                study.Set_ReferringPhysiciansName(new PersonName(referringPhysicianTextBox.Text.Trim(), "", "", "", ""));

                study.Patient = new ReviewerPatient();
                study.Patient.SetPatientsName(new PersonName(lastNameTextBox.Text.Trim(), firstNameTextBox.Text.Trim(), "", "", ""));
                study.Patient.SetPatientID(patientIdTextBox.Text.Trim());
                if (birthDatePicker.Checked)
                    study.Patient.SetPatientsBirthDate(new DicomDateTime(birthDatePicker.Value.Date));
                study.Patient.SetPatientsSex(sexComboBox.Text);
                return study;
            }
        }

        private void InitializeComponent()
        {
            errorProvider = new ErrorProvider();
            lastNameTextBox = addField("Last name", 8);
            firstNameTextBox = addField("First name", 34);
            patientIdTextBox = addField("Patient ID", 60);
            birthDatePicker = new DateTimePicker() { Left = 140, Top = 86, Width = 160, Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
            addLabel("Birth date", 86);
            sexComboBox = new ComboBox() { Left = 140, Top = 112, Width = 60, DropDownStyle = ComboBoxStyle.DropDownList };
            sexComboBox.Items.AddRange(new object[] { "", "M", "F", "O" });
            addLabel("Sex", 112);
            accessionNumberTextBox = addField("Accession number", 138);
            studyIdTextBox = addField("Study ID", 164);
            studyDescriptionComboBox = new ComboBox() { Left = 140, Top = 190, Width = 160 };
            addLabel("Study description", 190);
            referringPhysicianTextBox = addField("Referring physician", 216);
            // The patient and study may instead come from a worklist entry, where a worklist is configured.
            worklistButton = new Button() { Name = "worklistButton", Text = "Worklist...", Left = 140, Top = 242, Width = 90 };
            worklistButton.Visible = ActivationManager.Activation.HasFeature(Feature.DicomWorklist) && ConfigurationManager.AppConfig.Devices.OfType<DicomDeviceConfiguration>().Any(device => device.IsModalityWorklist);
            worklistButton.Click += (sender, e) => container.ShowWorklistSelect();
            Controls.AddRange(new Control[] { birthDatePicker, sexComboBox, studyDescriptionComboBox, worklistButton });

            lastNameTextBox.TextChanged += new EventHandler(requiredField_Changed);
            patientIdTextBox.TextChanged += new EventHandler(requiredField_Changed);
            ParentChanged += new EventHandler(requiredField_Changed);
            Name = "FileNewStudyDicomizeContentPage";
            Size = new System.Drawing.Size(320, 270);
        }

        private TextBox addField(string text, int top)
        {
            addLabel(text, top);
            TextBox textBox = new TextBox() { Left = 140, Top = top, Width = 160 };
            Controls.Add(textBox);
            return textBox;
        }

        private void addLabel(string text, int top)
        {
            Controls.Add(new Label() { Text = text, Left = 8, Top = top + 3, Width = 128 });
        }

        /// <summary>
        /// Checked whenever a required field changes and whenever the wizard shows this page.
        /// </summary>
        private void requiredField_Changed(object sender, EventArgs e)
        {
            bool complete = true;
            foreach (TextBox required in new TextBox[] { lastNameTextBox, patientIdTextBox })
            {
                bool empty = required.Text.Trim().Length == 0;
                errorProvider.SetError(required, empty ? "Required" : "");
                complete &= !empty;
            }
            if (Parent != null)
                container.SetNextButtonEnabled(complete);
        }

        private FileContainerDicomizeContentPage container;
        private ErrorProvider errorProvider;
        private TextBox lastNameTextBox;
        private TextBox firstNameTextBox;
        private TextBox patientIdTextBox;
        private DateTimePicker birthDatePicker;
        private ComboBox sexComboBox;
        private TextBox accessionNumberTextBox;
        private TextBox studyIdTextBox;
        private ComboBox studyDescriptionComboBox;
        private TextBox referringPhysicianTextBox;
        private Button worklistButton;
    }
}
