using System;
using System.Drawing;
using System.Windows.Forms;
using Reviewer.Queue;

namespace Reviewer
{
    /// <summary>
    /// Modal progress of one queue item: its status picture, description and percent, with
    /// Cancel while it runs. With closeWhenDone the dialog closes itself once the item ends;
    /// otherwise Cancel turns into Close.
    /// </summary>
    public class QueueItemForm : ReviewerForm
    {
        private IQueueItem item;
        private bool closeWhenDone;
        private PictureBox statusPictureBox;
        private Label descriptionLabel;
        private ProgressBar progressBar;
        private Button cancelButton;

        public QueueItemForm(IQueueItem queueItem, QueueItemFormType type)
            : this(queueItem, type, false)
        {
        }

        public QueueItemForm(IQueueItem queueItem, QueueItemFormType type, bool closeWhenDone)
        {
            this.item = queueItem;
            this.closeWhenDone = closeWhenDone;
            InitializeComponent();
            switch (type)
            {
                case QueueItemFormType.Export:
                    this.Text = "Export";
                    break;
                case QueueItemFormType.Import:
                    this.Text = "Import";
                    break;
                default:
                    this.Text = "Progress";
                    break;
            }
            this.item.StatusChanged += new QueueItemStatusChangedHandler(this.item_StatusChanged);
        }

        private static bool isDone(QueueItemStatus status)
        {
            return status == QueueItemStatus.Complete || status == QueueItemStatus.Cancelled || status == QueueItemStatus.Failed;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.updateDisplay();
        }

        private void item_StatusChanged(IQueueItem sender)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(this.updateDisplay));
            }
        }

        private void updateDisplay()
        {
            if (this.IsDisposed)
            {
                return;
            }
            this.statusPictureBox.Image = this.item.GetStatusBitmap();
            this.descriptionLabel.Text = this.item.GetStatusDescription();
            this.progressBar.Value = Math.Max(0, Math.Min(100, this.item.GetPercent()));
            if (isDone(this.item.GetStatus()))
            {
                if (this.closeWhenDone)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.cancelButton.Text = "Close";
                }
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (!isDone(this.item.GetStatus()))
            {
                this.item.Cancel();
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.item.StatusChanged -= new QueueItemStatusChangedHandler(this.item_StatusChanged);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.statusPictureBox = new PictureBox();
            this.descriptionLabel = new Label();
            this.progressBar = new ProgressBar();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.statusPictureBox.Location = new Point(12, 12);
            this.statusPictureBox.Size = new Size(32, 32);
            this.statusPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.statusPictureBox.Name = "statusPictureBox";
            this.descriptionLabel.Location = new Point(52, 12);
            this.descriptionLabel.Size = new Size(320, 32);
            this.descriptionLabel.Name = "descriptionLabel";
            this.progressBar.Location = new Point(12, 52);
            this.progressBar.Size = new Size(360, 20);
            this.progressBar.Name = "progressBar";
            this.cancelButton.Location = new Point(297, 82);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.ClientSize = new Size(384, 117);
            this.Controls.Add(this.statusPictureBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "QueueItemForm";
            this.ResumeLayout(false);
        }
    }
}
