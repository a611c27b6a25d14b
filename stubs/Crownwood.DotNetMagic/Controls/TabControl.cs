// Stand-in for Crownwood DotNetMagic's TabControl: a strip of tab buttons over the selected page, with close and page-list buttons.
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Collections;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
    public class TabControl : Control
    {
        readonly ToolStrip _strip;
        readonly Panel _body;
        readonly ToolStripButton _closeButton;
        readonly ToolStripDropDownButton _dropSelect;
        readonly TabPageCollection _pages;
        TabPage _selected;
        ImageList _imageList;
        bool _showClose = true;
        bool _showDropSelect = true;

        /// <summary>Raised when another page (or none) becomes the selected one.</summary>
        public event EventHandler SelectionChanged;

        /// <summary>Raised when the close button is pressed; the selected page is the one to close.</summary>
        public event EventHandler ClosePressed;

        public TabControl()
        {
            _pages = new TabPageCollection(this);

            _body = new Panel();
            _body.Dock = DockStyle.Fill;

            _strip = new ToolStrip();
            _strip.Dock = DockStyle.Top;
            _strip.GripStyle = ToolStripGripStyle.Hidden;
            _strip.CanOverflow = true;
            _strip.ShowItemToolTips = false;

            _closeButton = new ToolStripButton("\u00D7");
            _closeButton.Alignment = ToolStripItemAlignment.Right;
            _closeButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            _closeButton.ToolTipText = "Close";
            _closeButton.Click += delegate { if (_selected != null) ClosePressed?.Invoke(this, EventArgs.Empty); };

            _dropSelect = new ToolStripDropDownButton("\u25BE");
            _dropSelect.Alignment = ToolStripItemAlignment.Right;
            _dropSelect.DisplayStyle = ToolStripItemDisplayStyle.Text;
            _dropSelect.ShowDropDownArrow = false;
            _dropSelect.DropDownOpening += delegate { fillDropSelect(); };

            _strip.Items.Add(_closeButton);
            _strip.Items.Add(_dropSelect);

            Controls.Add(_body);
            Controls.Add(_strip);
            Size = new Size(200, 100);
            updateButtons();
        }

        public TabPageCollection TabPages
        {
            get { return _pages; }
        }

        public TabPage SelectedTab
        {
            get { return _selected; }
            set
            {
                if (value != null && !_pages.Contains(value))
                    return;
                select(value);
            }
        }

        public int SelectedIndex
        {
            get { return _selected == null ? -1 : _pages.IndexOf(_selected); }
            set { select(value >= 0 && value < _pages.Count ? _pages[value] : null); }
        }

        public ImageList ImageList
        {
            get { return _imageList; }
            set
            {
                _imageList = value;
                _strip.ImageList = value;
                foreach (TabPage page in _pages)
                    RefreshTab(page);
            }
        }

        public VisualAppearance Appearance { get; set; }

        public bool OfficeDockSides { get; set; }

        public bool OfficePixelBorder { get; set; }

        public OfficeStyle OfficeStyle { get; set; }

        public VisualStyle Style { get; set; }

        public bool ShowClose
        {
            get { return _showClose; }
            set { _showClose = value; updateButtons(); }
        }

        public bool ShowDropSelect
        {
            get { return _showDropSelect; }
            set { _showDropSelect = value; updateButtons(); }
        }

        /// <summary>Shows a page's caption as a tool tip on its tab.</summary>
        public bool TextTips
        {
            get { return _strip.ShowItemToolTips; }
            set { _strip.ShowItemToolTips = value; }
        }

        /// <summary>The strip and page area, so a container can follow drags over them.</summary>
        internal Control[] Surfaces
        {
            get { return new Control[] { this, _strip, _body }; }
        }

        internal void PageAdded(TabPage page)
        {
            page.OwnerTabControl = this;
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            _body.Controls.Add(page);

            ToolStripButton button = new ToolStripButton();
            button.Tag = page;
            button.Click += delegate { SelectedTab = page; };
            _strip.Items.Insert(_pages.IndexOf(page), button);
            RefreshTab(page);

            if (_selected == null || page.TakeSelectWhenAdded())
                select(page);
            updateButtons();
        }

        internal void PageRemoved(TabPage page, int index)
        {
            ToolStripItem button = findButton(page);
            if (button != null)
            {
                _strip.Items.Remove(button);
                button.Dispose();
            }
            _body.Controls.Remove(page);
            page.OwnerTabControl = null;

            if (_selected == page)
            {
                _selected = null;
                select(_pages.Count > 0 ? _pages[Math.Min(index, _pages.Count - 1)] : null);
            }
            updateButtons();
        }

        internal void RefreshTab(TabPage page)
        {
            ToolStripButton button = findButton(page);
            if (button == null)
                return;
            button.Text = page.Caption;
            button.ToolTipText = page.Caption;
            button.ImageIndex = (_imageList != null && page.ImageIndex >= 0 && page.ImageIndex < _imageList.Images.Count) ? page.ImageIndex : -1;
            button.DisplayStyle = button.ImageIndex >= 0 ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            button.Checked = page == _selected;
        }

        void select(TabPage page)
        {
            if (page == _selected)
                return;
            TabPage old = _selected;
            _selected = page;
            if (page != null)
            {
                page.Visible = true;
                page.BringToFront();
            }
            if (old != null && old.OwnerTabControl == this)
                old.Visible = false;
            foreach (ToolStripItem item in _strip.Items)
            {
                ToolStripButton button = item as ToolStripButton;
                if (button != null && button.Tag is TabPage)
                    button.Checked = button.Tag == page;
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        ToolStripButton findButton(TabPage page)
        {
            foreach (ToolStripItem item in _strip.Items)
            {
                if (item.Tag == page)
                    return item as ToolStripButton;
            }
            return null;
        }

        void updateButtons()
        {
            _closeButton.Visible = _showClose && _pages.Count > 0;
            _dropSelect.Visible = _showDropSelect && _pages.Count > 1;
        }

        void fillDropSelect()
        {
            _dropSelect.DropDownItems.Clear();
            foreach (TabPage page in _pages)
            {
                TabPage target = page;
                ToolStripMenuItem item = new ToolStripMenuItem(page.Caption);
                item.Checked = page == _selected;
                item.Click += delegate { SelectedTab = target; };
                _dropSelect.DropDownItems.Add(item);
            }
        }
    }
}
