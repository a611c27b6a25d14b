// Stand-in for Crownwood DotNetMagic's TitleBar and TitleButton: a painted caption strip with an image, text and buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Collections;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
    public class TitleBar : Control
    {
        const int ButtonSize = 16;
        const int Gap = 3;

        readonly TitleButtonCollection _buttons;
        bool _active = true;
        Color _inactiveBackColor = SystemColors.InactiveCaption;
        Color _mouseOverColor = Color.Empty;
        GradientColoring _gradientColoring;
        VisualStyle _style;
        ImageList _imageList;
        int _imageIndex = -1;
        TitleButton _hot;
        TitleButton _pressed;
        bool _mouseOver;

        public TitleBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            _buttons = new TitleButtonCollection(this);
            Size = new Size(100, Font.Height + 8);
        }

        public TitleButtonCollection TitleButtons
        {
            get { return _buttons; }
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; Invalidate(); }
        }

        public Color InactiveBackColor
        {
            get { return _inactiveBackColor; }
            set { _inactiveBackColor = value; Invalidate(); }
        }

        public Color MouseOverColor
        {
            get { return _mouseOverColor; }
            set { _mouseOverColor = value; Invalidate(); }
        }

        public GradientColoring GradientColoring
        {
            get { return _gradientColoring; }
            set { _gradientColoring = value; Invalidate(); }
        }

        public VisualStyle Style
        {
            get { return _style; }
            set { _style = value; Invalidate(); }
        }

        public ImageList ImageList
        {
            get { return _imageList; }
            set { _imageList = value; Invalidate(); }
        }

        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        Rectangle buttonBounds(int index)
        {
            int x = ClientSize.Width - Gap - (index + 1) * (ButtonSize + Gap) + Gap;
            return new Rectangle(x, (ClientSize.Height - ButtonSize) / 2, ButtonSize, ButtonSize);
        }

        TitleButton buttonAt(Point p)
        {
            for (int i = 0; i < _buttons.Count; i++)
            {
                if (buttonBounds(i).Contains(p))
                    return _buttons[i];
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
                return;

            Color back = _active ? BackColor : _inactiveBackColor;
            if (_mouseOver && !_mouseOverColor.IsEmpty)
                back = _mouseOverColor;
            Color start, end;
            if (_gradientColoring == GradientColoring.ActiveCaption)
            {
                start = back;
                end = _active ? SystemColors.GradientActiveCaption : SystemColors.GradientInactiveCaption;
            }
            else
            {
                start = ControlPaint.LightLight(back);
                end = back;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(r, start, end, LinearGradientMode.Horizontal))
                g.FillRectangle(brush, r);

            int x = Gap;
            if (_imageList != null && _imageIndex >= 0 && _imageIndex < _imageList.Images.Count)
            {
                Image image = _imageList.Images[_imageIndex];
                g.DrawImage(image, x, (r.Height - image.Height) / 2, image.Width, image.Height);
                x += image.Width + Gap;
            }

            int textRight = _buttons.Count > 0 ? buttonBounds(_buttons.Count - 1).Left - Gap : r.Width - Gap;
            Rectangle textBounds = new Rectangle(x, 0, Math.Max(0, textRight - x), r.Height);
            TextRenderer.DrawText(g, Text, Font, textBounds, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);

            for (int i = 0; i < _buttons.Count; i++)
            {
                Rectangle b = buttonBounds(i);
                TitleButton button = _buttons[i];
                if (button == _hot)
                    ControlPaint.DrawBorder3D(g, b, button == _pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
                if (button.Image != null)
                    g.DrawImage(button.Image, b);
                else
                    TextRenderer.DrawText(g, "\u00D7", Font, b, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _mouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _mouseOver = false;
            _hot = null;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            TitleButton hot = buttonAt(e.Location);
            if (hot != _hot)
            {
                _hot = hot;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _pressed = e.Button == MouseButtons.Left ? buttonAt(e.Location) : null;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            TitleButton pressed = _pressed;
            base.OnMouseUp(e);
            _pressed = null;
            Invalidate();
            if (pressed != null && pressed == buttonAt(e.Location))
                pressed.PerformClick();
        }

        // A press on a title button is the button's click, not the bar's.
        protected override void OnClick(EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me != null && buttonAt(me.Location) != null)
                return;
            base.OnClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me != null && buttonAt(me.Location) != null)
                return;
            base.OnDoubleClick(e);
        }
    }

    /// <summary>A button drawn at the right of a TitleBar.</summary>
    public class TitleButton : Component
    {
        Image _image;

        public event EventHandler Click;

        internal TitleBar Owner { get; set; }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Owner?.Invalidate(); }
        }

        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
