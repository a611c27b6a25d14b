/*
 * Suspends a control's layout when created and resumes it when disposed, so a using block groups
 * layout changes; the stored flag tells ResumeLayout whether to lay out at once.
 */
using System;
using System.Windows.Forms;


namespace LorbeRio.Display
{
  /// <summary>
  /// Summary description for LayoutSuspender.
  /// </summary>
  public class LayoutSuspender : IDisposable
  {
    private Control _control;
    private bool m_UpdateNowFlag;

    public LayoutSuspender(Control c, bool updateNowFlag)
    {
      m_UpdateNowFlag = updateNowFlag;
      _control = c;
      _control.SuspendLayout();
    }

    /// <summary>
    /// Implements Dispose()
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }

    public void Dispose(bool disposing)
    {
      _control.ResumeLayout(m_UpdateNowFlag);
      GC.SuppressFinalize(this);
    }
  }
}
