// Stand-in for Crownwood DotNetMagic's WizardControl and WizardPage: pages shown one at a time under a header, with Back/Next/Finish/Cancel/Close buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Collections;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
    public class WizardPage : TabPage
    {
        public WizardPage()
        {
            UniqueName = string.Empty;
        }

        /// <summary>The name callers tell pages apart by.</summary>
        public string UniqueName { get; set; }

        /// <summary>A full page covers the header too.</summary>
        public bool FullPage { get; set; }

        public Color InactiveBackColor { get; set; }
        public Color InactiveTextBackColor { get; set; }
        public Color InactiveTextColor { get; set; }
        public Color SelectBackColor { get; set; }
        public Color SelectTextBackColor { get; set; }
        public Color SelectTextColor { get; set; }
    }

    public class WizardControl : UserControl
    {
        public delegate void WizardPageHandler(WizardPage wp, WizardControl wc);

        public event WizardPageHandler WizardPageEnter;
        public event WizardPageHandler WizardPageLeave;
        public event CancelEventHandler NextClick;
        public event CancelEventHandler BackClick;
        public event EventHandler CancelClick;
        public event EventHandler FinishClick;
        public event EventHandler CloseClick;
        public event EventHandler HelpClick;
        public event EventHandler UpdateClick;

        readonly WizardPageCollection _pages;
        readonly Panel _headerPanel;
        readonly Label _headerLabel;
        readonly Panel _trailerPanel;
        readonly FlowLayoutPanel _buttons;
        readonly Panel _body;
        readonly Button _back, _next, _finish, _cancel, _close, _help, _update;
        int _selectedIndex = -1;

        public WizardControl()
        {
            _pages = new WizardPageCollection(this);

            _body = new Panel();
            _body.Dock = DockStyle.Fill;

            _headerPanel = new Panel();
            _headerPanel.Dock = DockStyle.Top;
            _headerPanel.Height = 50;
            _headerPanel.BackColor = SystemColors.Window;
            _headerLabel = new Label();
            _headerLabel.Dock = DockStyle.Fill;
            _headerLabel.Padding = new Padding(8, 0, 0, 0);
            _headerLabel.TextAlign = ContentAlignment.MiddleLeft;
            _headerLabel.Font = new Font(Font, FontStyle.Bold);
            _headerPanel.Controls.Add(_headerLabel);

            _trailerPanel = new Panel();
            _trailerPanel.Dock = DockStyle.Bottom;
            _trailerPanel.Height = 40;
            _buttons = new FlowLayoutPanel();
            _buttons.Dock = DockStyle.Fill;
            _buttons.FlowDirection = FlowDirection.RightToLeft;
            _buttons.Padding = new Padding(4, 6, 4, 4);
            _trailerPanel.Controls.Add(_buttons);

            // Right to left: the order the buttons read from the right edge.
            _close = addButton("Close", delegate { CloseClick?.Invoke(this, EventArgs.Empty); });
            _cancel = addButton("Cancel", delegate { CancelClick?.Invoke(this, EventArgs.Empty); });
            _finish = addButton("Finish", delegate { FinishClick?.Invoke(this, EventArgs.Empty); });
            _next = addButton("Next >", delegate { move(NextClick, +1); });
            _back = addButton("< Back", delegate { move(BackClick, -1); });
            _update = addButton("Update", delegate { UpdateClick?.Invoke(this, EventArgs.Empty); });
            _help = addButton("Help", delegate { HelpClick?.Invoke(this, EventArgs.Empty); });

            Controls.Add(_body);
            Controls.Add(_headerPanel);
            Controls.Add(_trailerPanel);

            ShowBackButton = Status.Show;
            ShowNextButton = Status.Show;
            ShowCancelButton = Status.Show;
            ShowFinishButton = Status.Hide;
            ShowCloseButton = Status.Hide;
            ShowHelpButton = Status.Hide;
            ShowUpdateButton = Status.Hide;
        }

        Button addButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            _buttons.Controls.Add(button);
            return button;
        }

        // Back and Next move one page unless the handler cancels the move.
        void move(CancelEventHandler handler, int step)
        {
            CancelEventArgs e = new CancelEventArgs();
            handler?.Invoke(this, e);
            if (e.Cancel)
                return;
            int index = _selectedIndex + step;
            if (index >= 0 && index < _pages.Count)
                SelectedIndex = index;
        }

        public WizardPageCollection WizardPages
        {
            get { return _pages; }
        }

        public Panel HeaderPanel
        {
            get { return _headerPanel; }
        }

        public Panel TrailerPanel
        {
            get { return _trailerPanel; }
        }

        public VisualStyle Style { get; set; }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < -1 || value >= _pages.Count)
                    return;
                if (value == _selectedIndex)
                    return;
                WizardPage old = _selectedIndex >= 0 && _selectedIndex < _pages.Count ? _pages[_selectedIndex] : null;
                if (old != null)
                {
                    WizardPageLeave?.Invoke(old, this);
                    _body.Controls.Remove(old);
                }
                _selectedIndex = value;
                WizardPage page = value >= 0 ? _pages[value] : null;
                if (page != null)
                {
                    page.Dock = DockStyle.Fill;
                    page.Visible = true;
                    _body.Controls.Add(page);
                    _headerPanel.Visible = !page.FullPage;
                    _headerLabel.Text = page.Caption;
                    WizardPageEnter?.Invoke(page, this);
                }
            }
        }

        public Status ShowBackButton { get { return status(_back); } set { show(_back, value); } }
        public Status ShowNextButton { get { return status(_next); } set { show(_next, value); } }
        public Status ShowCancelButton { get { return status(_cancel); } set { show(_cancel, value); } }
        public Status ShowFinishButton { get { return status(_finish); } set { show(_finish, value); } }
        public Status ShowCloseButton { get { return status(_close); } set { show(_close, value); } }
        public Status ShowHelpButton { get { return status(_help); } set { show(_help, value); } }
        public Status ShowUpdateButton { get { return status(_update); } set { show(_update, value); } }

        static Status status(Button button)
        {
            return button.Tag is Status ? (Status)button.Tag : Status.Show;
        }

        static void show(Button button, Status value)
        {
            button.Tag = value;
            button.Visible = value == Status.Show;
        }

        // The page first selected in code is shown once the control is created.
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_selectedIndex < 0 && _pages.Count > 0)
                SelectedIndex = 0;
        }

        internal void PagesChanged()
        {
            if (_selectedIndex >= _pages.Count)
                _selectedIndex = _pages.Count - 1;
        }
    }
}
