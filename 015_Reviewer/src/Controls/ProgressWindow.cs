using System.Windows.Forms;

namespace Reviewer.Controls
{
  /// <summary>
  /// Busy window shown while a directory selection is retrieved for viewing. It is created, shown
  /// and closed on its own thread, whose dispatcher is Dispatcher.
  /// </summary>
  public class ProgressWindow : Form
  {
    public ProgressWindow()
    {
      Dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
      Text = Localization.LocalizationHelper.GetString("Waiting");
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterScreen;
      ControlBox = false;
      ShowInTaskbar = false;
      TopMost = true;
      ClientSize = new System.Drawing.Size(300, 40);
      Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Fill });
    }

    /// <summary>
    /// The dispatcher of the thread that created the window.
    /// </summary>
    public System.Windows.Threading.Dispatcher Dispatcher { get; private set; }
  }
}
