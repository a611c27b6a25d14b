// Stand-in for Crownwood DotNetMagic's TabbedGroups: a control holding a leaf of tabbed pages, with close requests and outside drags passed to its owner.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Collections;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
    public class TabbedGroups : UserControl, ISupportInitialize
    {
        /// <summary>Carries a dragged object from one drag-and-drop party to another.</summary>
        public class DragProvider
        {
            public DragProvider()
            {
            }

            public DragProvider(object tag)
            {
                Tag = tag;
            }

            public object Tag { get; set; }
        }

        public delegate void PageChangeHandler(TabbedGroups tg, TabPage tp);
        public delegate void PageCloseRequestHandler(TabbedGroups tg, TGCloseRequestEventArgs e);
        public delegate bool ExternalDragHandler(TabbedGroups tg, TabGroupLeaf tgl, TabControl tc, DragEventArgs e);
        public delegate bool ExternalDragLeaveHandler(TabbedGroups tg, TabGroupLeaf tgl, TabControl tc, EventArgs e);
        public delegate void ExternalDropHandler(TabbedGroups tg, TabGroupLeaf tgl, TabControl tc, DragProvider dp);
        public delegate void ExternalDropRawHandler(TabbedGroups tg, TabGroupLeaf tgl, TabControl tc, DragEventArgs e);
        public delegate void ExternalDropTypeHandler(TabbedGroups tg, TabGroupLeaf tgl, TabControl tc, object data);

        public event EventHandler ActiveLeafChanged;
        public event PageChangeHandler PageChanged;
        public event PageCloseRequestHandler PageCloseRequest;
        public event ExternalDragHandler ExternalDragEnter;
        public event ExternalDragHandler ExternalDragOver;
        public event ExternalDragLeaveHandler ExternalDragLeave;
        public event ExternalDropHandler ExternalDrop;
        public event ExternalDropRawHandler ExternalDropRaw;
        public event ExternalDropTypeHandler ExternalDropType;

        TabGroupLeaf _activeLeaf;
        TabPage _reportedPage;

        public TabbedGroups()
        {
            ResizeBarVector = -1;
            ResizeBarColor = SystemColors.Control;
            AtLeastOneLeaf = true;
            ActiveLeaf = new TabGroupLeaf(this);
        }

        /// <summary>The leaf whose pages are shown and added to.</summary>
        public TabGroupLeaf ActiveLeaf
        {
            get { return _activeLeaf; }
            set
            {
                if (value == _activeLeaf)
                    return;
                if (_activeLeaf != null)
                {
                    _activeLeaf.TabControl.SelectionChanged -= leaf_SelectionChanged;
                    _activeLeaf.TabControl.ClosePressed -= leaf_ClosePressed;
                    Controls.Remove(_activeLeaf.TabControl);
                }
                _activeLeaf = value;
                if (_activeLeaf != null)
                {
                    TabControl tc = _activeLeaf.TabControl;
                    tc.Dock = DockStyle.Fill;
                    tc.SelectionChanged += leaf_SelectionChanged;
                    tc.ClosePressed += leaf_ClosePressed;
                    foreach (Control surface in tc.Surfaces)
                    {
                        surface.AllowDrop = AllowDrop;
                        surface.DragEnter += surface_DragEnter;
                        surface.DragOver += surface_DragOver;
                        surface.DragLeave += surface_DragLeave;
                        surface.DragDrop += surface_DragDrop;
                    }
                    Controls.Add(tc);
                }
                ActiveLeafChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool AtLeastOneLeaf { get; set; }

        public TabGroupLeaf ProminentLeaf { get; set; }

        public bool ProminentOnly { get; set; }

        public Color ResizeBarColor { get; set; }

        public int ResizeBarVector { get; set; }

        public VisualStyle Style { get; set; }

        public OfficeStyle OfficeStyleNormal { get; set; }

        public OfficeStyle OfficeStyleProminent { get; set; }

        public OfficeStyle OfficeStyleSelected { get; set; }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout(false);
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                if (_activeLeaf == null)
                    return;
                foreach (Control surface in _activeLeaf.TabControl.Surfaces)
                    surface.AllowDrop = value;
            }
        }

        void leaf_SelectionChanged(object sender, EventArgs e)
        {
            TabPage page = _activeLeaf.TabControl.SelectedTab;
            if (page == _reportedPage)
                return;
            _reportedPage = page;
            PageChanged?.Invoke(this, page);
        }

        void leaf_ClosePressed(object sender, EventArgs e)
        {
            TabGroupLeaf leaf = _activeLeaf;
            TabPage page = leaf.TabControl.SelectedTab;
            if (page == null)
                return;
            TGCloseRequestEventArgs args = new TGCloseRequestEventArgs(leaf, page);
            PageCloseRequest?.Invoke(this, args);
            if (!args.Cancel && leaf.TabPages.Contains(page))
                leaf.TabPages.Remove(page);
        }

        // A drag moving from the strip to the page area stays one drag: entered once, left once.
        bool _dragInside;

        void surface_DragEnter(object sender, DragEventArgs e)
        {
            bool inside = _dragInside;
            _dragInside = true;
            acceptDrag(inside ? ExternalDragOver : ExternalDragEnter, e);
        }

        void surface_DragOver(object sender, DragEventArgs e)
        {
            acceptDrag(ExternalDragOver, e);
        }

        void acceptDrag(ExternalDragHandler handler, DragEventArgs e)
        {
            bool accept = handler != null && handler(this, _activeLeaf, _activeLeaf.TabControl, e);
            if (!accept)
                e.Effect = DragDropEffects.None;
            else if ((e.AllowedEffect & DragDropEffects.Copy) != 0)
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = e.AllowedEffect;
        }

        void surface_DragLeave(object sender, EventArgs e)
        {
            if (RectangleToScreen(ClientRectangle).Contains(Cursor.Position))
                return;
            _dragInside = false;
            ExternalDragLeave?.Invoke(this, _activeLeaf, _activeLeaf.TabControl, e);
        }

        void surface_DragDrop(object sender, DragEventArgs e)
        {
            _dragInside = false;
            TabControl tc = _activeLeaf.TabControl;
            ExternalDropRaw?.Invoke(this, _activeLeaf, tc, e);
            if (e.Data == null)
                return;
            DragProvider dp = e.Data.GetData(typeof(DragProvider)) as DragProvider;
            if (dp != null)
            {
                ExternalDrop?.Invoke(this, _activeLeaf, tc, dp);
                return;
            }
            string[] formats = e.Data.GetFormats();
            if (formats.Length > 0)
                ExternalDropType?.Invoke(this, _activeLeaf, tc, e.Data.GetData(formats[0]));
        }
    }

    /// <summary>One group of tabbed pages in a TabbedGroups.</summary>
    public class TabGroupLeaf
    {
        readonly TabControl _tabControl;

        public TabGroupLeaf(TabbedGroups tabbedGroups)
        {
            TabbedGroups = tabbedGroups;
            _tabControl = new TabControl();
            _tabControl.Appearance = VisualAppearance.MultiDocument;
        }

        public TabbedGroups TabbedGroups { get; private set; }

        public TabControl TabControl
        {
            get { return _tabControl; }
        }

        public TabPageCollection TabPages
        {
            get { return _tabControl.TabPages; }
        }
    }

    /// <summary>A request to close a page; setting Cancel keeps it.</summary>
    public class TGCloseRequestEventArgs : CancelEventArgs
    {
        public TGCloseRequestEventArgs(TabGroupLeaf leaf, TabPage tabPage)
        {
            Leaf = leaf;
            TabPage = tabPage;
        }

        public TabGroupLeaf Leaf { get; private set; }

        public TabPage TabPage { get; private set; }
    }
}
