// Stand-in for Crownwood DotNetMagic's DotNetMagicForm: a plain Form that keeps its visual style.
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Forms
{
    public class DotNetMagicForm : Form
    {
        public VisualStyle Style { get; set; }
    }
}
