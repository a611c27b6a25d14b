// Stand-in for Crownwood DotNetMagic's docking Content: one control with a title that a DockingManager docks, shows and hides.
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
    public class Content
    {
        string _title;

        internal Content(DockingManager manager, Control control, string title)
        {
            DockingManager = manager;
            Control = control;
            _title = title ?? string.Empty;
            DisplaySize = new Size(250, 200);
        }

        public DockingManager DockingManager { get; private set; }

        public Control Control { get; private set; }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value ?? string.Empty;
                ParentWindowContent?.RefreshContent(this);
            }
        }

        /// <summary>The width (docked left or right) or height (top or bottom) its zone first takes.</summary>
        public Size DisplaySize { get; set; }

        public bool Visible { get; internal set; }

        /// <summary>The docked window holding the content, or null before it is docked.</summary>
        public WindowContent ParentWindowContent { get; internal set; }

        /// <summary>Shows the content, docking it on the right if it never was, and makes it the current one of its window.</summary>
        public void BringToFront()
        {
            DockingManager.ShowContent(this);
            ParentWindowContent.Select(this);
        }
    }
}
