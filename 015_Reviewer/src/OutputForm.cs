using System.Windows.Forms;
using Reviewer.Controls;

namespace Reviewer
{
    /// <summary>
    /// Docked output window: shows the program's trace output as it is written.
    /// </summary>
    public class OutputForm : ReviewerForm
    {
        private TraceTextBox traceTextBox;

        public OutputForm()
        {
            this.traceTextBox = new TraceTextBox();
            this.traceTextBox.Dock = DockStyle.Fill;
            this.traceTextBox.Multiline = true;
            this.traceTextBox.Name = "traceTextBox";
            this.Controls.Add(this.traceTextBox);
            this.Name = "OutputForm";
            this.Text = "Output";
        }
    }
}
