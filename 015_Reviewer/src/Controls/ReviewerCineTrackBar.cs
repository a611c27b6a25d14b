using System.Windows.Forms;

namespace Reviewer.Controls
{
  /// <summary>
  /// Track bar hosted by ReviewerToolStripCineTrackBar in the cine tool strip.
  /// </summary>
  public class ReviewerCineTrackBar : TrackBar
  {
  }
}
