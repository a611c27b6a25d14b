using System.Windows.Forms;

namespace Reviewer.Controls
{
    /// <summary>
    /// Simple class that handles hosting controls with in toolstrips
    /// without burdening the developer with resizing issues.
    /// </summary>
    public class ReviewerToolStripControlHost : ToolStripControlHost
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReviewerToolStripControlHost()
            : base(new Control())
        {

        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="c"></param>
        public ReviewerToolStripControlHost(Control c)
            : base(c)
        {

        }
    }
}
