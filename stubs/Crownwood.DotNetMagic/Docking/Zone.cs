// Stand-in for Crownwood DotNetMagic: the area along one side of the docking container, with its splitter, holding docked windows side by side.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
    internal class Zone : Panel
    {
        readonly List<WindowContent> _windows = new List<WindowContent>();

        internal Zone(State state)
        {
            State = state;
            Splitter = new Splitter();
            switch (state)
            {
                case State.DockLeft: Dock = DockStyle.Left; break;
                case State.DockRight: Dock = DockStyle.Right; break;
                case State.DockTop: Dock = DockStyle.Top; break;
                default: Dock = DockStyle.Bottom; break;
            }
            Splitter.Dock = Dock;
            Splitter.BackColor = SystemColors.ControlDark;
            Splitter.Size = new Size(4, 4);
            Splitter.MinExtra = 50;
            Splitter.MinSize = 40;
        }

        internal State State { get; private set; }

        internal Splitter Splitter { get; private set; }

        internal bool Vertical
        {
            get { return State == State.DockLeft || State == State.DockRight; }
        }

        /// <summary>The zone's depth: width when docked left or right, height when top or bottom.</summary>
        internal int Extent
        {
            get { return Vertical ? Width : Height; }
            set
            {
                if (Vertical)
                    Width = value;
                else
                    Height = value;
            }
        }

        internal List<WindowContent> Windows
        {
            get { return _windows; }
        }

        internal void AddWindow(WindowContent window)
        {
            _windows.Add(window);
            window.Zone = this;
            Controls.Add(window);
            UpdateVisibility();
        }

        internal void RemoveWindow(WindowContent window)
        {
            _windows.Remove(window);
            window.Zone = null;
            Controls.Remove(window);
            UpdateVisibility();
        }

        internal void UpdateVisibility()
        {
            bool any = _windows.Exists(w => w.HasVisibleContent);
            Visible = any;
            Splitter.Visible = any;
            PerformLayout();
        }

        // Visible windows share the zone's length evenly.
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<WindowContent> shown = _windows.FindAll(w => w.HasVisibleContent);
            if (shown.Count == 0)
                return;
            Rectangle r = DisplayRectangle;
            int length = Vertical ? r.Height : r.Width;
            int at = 0;
            for (int i = 0; i < shown.Count; i++)
            {
                int next = length * (i + 1) / shown.Count;
                shown[i].Bounds = Vertical
                    ? new Rectangle(r.Left, r.Top + at, r.Width, next - at)
                    : new Rectangle(r.Left + at, r.Top, next - at, r.Height);
                at = next;
            }
        }
    }
}
