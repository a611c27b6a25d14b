// Stand-in for Crownwood DotNetMagic's WindowContent: a docked window with a caption and close button, holding one or more contents as tabs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Docking
{
    public class WindowContent : Panel
    {
        readonly DockingManager _manager;
        readonly TitleBar _caption;
        readonly ToolStrip _tabs;
        readonly Panel _body;
        readonly List<Content> _contents = new List<Content>();
        Content _current;

        internal WindowContent(DockingManager manager, State state)
        {
            _manager = manager;
            State = state;

            _body = new Panel();
            _body.Dock = DockStyle.Fill;

            _caption = new TitleBar();
            _caption.Dock = DockStyle.Top;
            _caption.BackColor = SystemColors.ActiveCaption;
            _caption.ForeColor = SystemColors.ActiveCaptionText;
            _caption.Style = manager.Style;
            TitleButton close = new TitleButton();
            close.Click += delegate { if (_current != null) _manager.UserHide(_current); };
            _caption.TitleButtons.Add(close);

            _tabs = new ToolStrip();
            _tabs.Dock = DockStyle.Bottom;
            _tabs.GripStyle = ToolStripGripStyle.Hidden;
            _tabs.Visible = false;

            Controls.Add(_body);
            Controls.Add(_caption);
            Controls.Add(_tabs);
        }

        public State State { get; internal set; }

        /// <summary>The contents the window holds, shown or not.</summary>
        public Content[] Contents
        {
            get { return _contents.ToArray(); }
        }

        /// <summary>The content on show, or null when none of its contents is visible.</summary>
        public Content CurrentContent
        {
            get { return _current; }
        }

        internal bool HasVisibleContent
        {
            get { return _contents.Exists(c => c.Visible); }
        }

        internal void AddContent(Content content)
        {
            _contents.Add(content);
            content.ParentWindowContent = this;
            Hosting.Embed(content.Control);
            content.Control.Visible = false;
            _body.Controls.Add(content.Control);

            ToolStripButton tab = new ToolStripButton(content.Title);
            tab.Tag = content;
            tab.Click += delegate { Select(content); };
            _tabs.Items.Add(tab);
            Sync(null);
        }

        internal void RemoveContent(Content content)
        {
            _contents.Remove(content);
            content.ParentWindowContent = null;
            _body.Controls.Remove(content.Control);
            foreach (ToolStripItem item in _tabs.Items)
            {
                if (item.Tag == content)
                {
                    _tabs.Items.Remove(item);
                    item.Dispose();
                    break;
                }
            }
            if (_current == content)
                _current = null;
            Sync(null);
        }

        internal void RefreshContent(Content content)
        {
            Sync(null);
        }

        /// <summary>Makes a visible content the one on show.</summary>
        internal void Select(Content content)
        {
            if (content.Visible && _contents.Contains(content))
                Sync(content);
        }

        /// <summary>Brings the window in step with its contents' visibility: current content, caption and tabs.</summary>
        internal void Sync(Content prefer)
        {
            if (prefer != null)
                _current = prefer;
            if (_current == null || !_current.Visible)
                _current = _contents.Find(c => c.Visible);

            int visible = 0;
            foreach (ToolStripItem item in _tabs.Items)
            {
                Content content = (Content)item.Tag;
                ToolStripButton tab = (ToolStripButton)item;
                tab.Text = content.Title;
                tab.Visible = content.Visible;
                tab.Checked = content == _current;
                if (content.Visible)
                    visible++;
            }
            _tabs.Visible = visible > 1;

            foreach (Content content in _contents)
            {
                content.Control.Visible = content == _current;
                if (content == _current)
                    content.Control.BringToFront();
            }
            _caption.Text = _current != null ? _current.Title : string.Empty;
            Visible = _current != null;
            Zone?.UpdateVisibility();
        }

        internal Zone Zone { get; set; }
    }
}
