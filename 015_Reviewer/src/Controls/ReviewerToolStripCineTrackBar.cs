using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Reviewer.Controls
{
  /// <summary>
  /// Track bar for cine's
  /// </summary>
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
  public class ReviewerToolStripCineTrackBar : ReviewerToolStripControlHost
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public ReviewerToolStripCineTrackBar()
      : base(new ReviewerCineTrackBar())
    {
    }


    /// <summary>
    /// Contained track bar
    /// </summary>
    public ReviewerCineTrackBar CineTrackBar
    {
      // Null if the hosted control is not a ReviewerCineTrackBar, though the constructor always
      // hosts one.
      get { return Control as ReviewerCineTrackBar; }
    }


    /// <summary>
    /// Clean up code
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Only forwards to the base, which disposes the hosted track bar along with the host.
      base.Dispose(disposing);
    }
  }
}
