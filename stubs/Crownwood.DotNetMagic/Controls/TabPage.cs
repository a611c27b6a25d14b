// Stand-in for Crownwood DotNetMagic's TabPage: a panel shown by a TabControl, holding one control or any children.
using System;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public class TabPage : Panel
    {
        public enum Property
        {
            Title,
            Control,
            ImageIndex,
            Selected
        }

        public delegate void PropChangeHandler(TabPage page, Property prop, object oldValue);

        public event PropChangeHandler PropertyChanged;

        string _title = string.Empty;
        Control _control;
        int _imageIndex = -1;
        bool _selectWhenAdded;

        public TabPage()
        {
        }

        public TabPage(string title)
        {
            _title = title ?? string.Empty;
            base.Text = _title;
        }

        public TabPage(string title, Control control)
            : this(title)
        {
            Control = control;
        }

        /// <summary>The caption shown on the page's tab.</summary>
        public string Title
        {
            get { return _title; }
            set
            {
                string old = _title;
                _title = value ?? string.Empty;
                OnPropertyChanged(Property.Title, old);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OwnerTabControl?.RefreshTab(this);
        }

        /// <summary>The text on the tab: the title, or the page's Text when no title is set.</summary>
        internal string Caption
        {
            get { return _title.Length > 0 ? _title : (Text ?? string.Empty); }
        }

        /// <summary>The one control the page hosts, filling it. A form is hosted as a child window.</summary>
        public Control Control
        {
            get { return _control; }
            set
            {
                Control old = _control;
                if (old == value)
                    return;
                if (old != null && Controls.Contains(old))
                    Controls.Remove(old);
                _control = value;
                if (_control != null)
                {
                    Hosting.Embed(_control);
                    Controls.Add(_control);
                }
                OnPropertyChanged(Property.Control, old);
            }
        }

        public int ImageIndex
        {
            get { return _imageIndex; }
            set
            {
                int old = _imageIndex;
                _imageIndex = value;
                OnPropertyChanged(Property.ImageIndex, old);
            }
        }

        /// <summary>True while the page is the one its TabControl shows; setting it true selects the page.</summary>
        public bool Selected
        {
            get
            {
                TabControl owner = OwnerTabControl;
                return owner != null ? owner.SelectedTab == this : _selectWhenAdded;
            }
            set
            {
                TabControl owner = OwnerTabControl;
                if (owner == null)
                {
                    _selectWhenAdded = value;
                    return;
                }
                if (value)
                    owner.SelectedTab = this;
            }
        }

        internal TabControl OwnerTabControl { get; set; }

        internal bool TakeSelectWhenAdded()
        {
            bool select = _selectWhenAdded;
            _selectWhenAdded = false;
            return select;
        }

        protected virtual void OnPropertyChanged(Property prop, object oldValue)
        {
            OwnerTabControl?.RefreshTab(this);
            PropertyChanged?.Invoke(this, prop, oldValue);
        }
    }

    /// <summary>Puts a control into a page or docking window: forms lose their frame and become child windows.</summary>
    internal static class Hosting
    {
        internal static void Embed(Control control)
        {
            Form form = control as Form;
            if (form != null)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Visible = true;
            }
            control.Dock = DockStyle.Fill;
        }
    }
}
