using System;
using System.Windows.Forms;

using Reviewer.AttributeContentPages;
using Reviewer.Common.IOD;
using Reviewer.FormInterfaces;

namespace Reviewer.DicomizeContentPages
{
    /// <summary>
    /// Dicomize wizard page that takes the new study from a modality worklist entry: it hosts the
    /// worklist query page, which hands the selected entry's study back through
    /// IAttributeForm.SetStudyAttributes. Next stays disabled until an entry is picked.
    /// </summary>
    public class FileWorklistSelectDicomizeContentPage : UserControl, IAttributeForm
    {
        public FileWorklistSelectDicomizeContentPage(FileContainerDicomizeContentPage container)
        {
            this.container = container;
            worklistQueryContentPage = new DicomWorklistQueryContentPage(this);
            worklistQueryContentPage.Dock = DockStyle.Fill;
            Controls.Add(worklistQueryContentPage);
            Name = "FileWorklistSelectDicomizeContentPage";
            ParentChanged += new EventHandler(FileWorklistSelectDicomizeContentPage_ParentChanged);
        }

        /// <summary>The study of the worklist entry picked last, or null before any pick.</summary>
        public ReviewerStudy Study { get; private set; }

        public void SetStudyAttributes(ReviewerStudy newStudy, AttributeSource attrSource)
        {
            Study = newStudy;
            FileContainerDicomizeContentPage.AttributeSource = attrSource;
            container.SetNextButtonEnabled(Study != null);
        }

        private void FileWorklistSelectDicomizeContentPage_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
                container.SetNextButtonEnabled(Study != null);
        }

        private FileContainerDicomizeContentPage container;
        private DicomWorklistQueryContentPage worklistQueryContentPage;
    }
}
