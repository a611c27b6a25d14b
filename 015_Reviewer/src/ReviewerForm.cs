using System.Windows.Forms;

namespace Reviewer
{
    /// <summary>
    /// Common base of the program's windows and dialogs: a plain Form.
    /// </summary>
    public class ReviewerForm : Form
    {
    }
}
