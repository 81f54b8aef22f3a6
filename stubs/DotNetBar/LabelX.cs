// Stand-in for DotNetBar's LabelX and ButtonX (the library is commercial and can't be had): a label
// and a flat button that draw their Text through the <font color> markup.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// LabelX draws Text through Markup, inset by Padding.Left, and with AutoSize on resizes itself
    /// to the measured markup plus Padding whenever text, font or AutoSize change. ButtonX clears
    /// to its BackColor once that has been set, otherwise to StyleManager.BaseColor, lightened 30%
    /// under the mouse while enabled, and repaints on StyleManager.Changed until disposed. Image
    /// and label sit in a row, at x 4 when TextAlignment is Left and centred otherwise, with a gap
    /// of 4 plus ImageTextSpacing only when both are present.
    /// </summary>
    public class LabelX : Control
    {
        public LabelX()
        {
            SetStyle(Markup.PaintStyles | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            base.BackColor = Color.Transparent;
            BackgroundStyle = new ElementStyle();
        }

        public ElementStyle BackgroundStyle { get; }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                base.AutoSize = value;
                Fit();
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size s = Markup.Measure(Text, Font);
            return new Size(s.Width + Padding.Horizontal, s.Height + Padding.Vertical);
        }

        void Fit()
        {
            if (AutoSize)
            {
                Size = GetPreferredSize(Size.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Fit();
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Fit();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Markup.Draw(e.Graphics, Text, Font, ForeColor, Rectangle.Inflate(ClientRectangle, -Padding.Left, 0), StringAlignment.Near);
        }
    }

    public class ButtonX : Control
    {
        bool hot;
        bool backColorSet;
        Image image;
        ToolTip tip;
        string tooltip;

        public ButtonX()
        {
            SetStyle(Markup.PaintStyles, true);
            TextColor = Color.Black;
            EnableMarkup = true;
            StyleManager.Changed += StyleChanged;
        }

        public bool FadeEffect { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public Size ImageFixedSize { get; set; }
        public int ImageTextSpacing { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eButtonTextAlignment TextAlignment { get; set; }
        public Color TextColor { get; set; }
        public eButtonColor ColorTable { get; set; }
        public bool EnableMarkup { get; set; }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Invalidate();
            }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set
            {
                tooltip = value;
                if (tip == null)
                {
                    tip = new ToolTip();
                }
                tip.SetToolTip(this, value);
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                backColorSet = true;
                base.BackColor = value;
            }
        }

        Size ImageSize
        {
            get
            {
                if (image == null)
                {
                    return Size.Empty;
                }
                return ImageFixedSize.IsEmpty ? image.Size : ImageFixedSize;
            }
        }

        string Plain
        {
            get { return EnableMarkup ? Markup.Plain(Text) : Text; }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size t = TextRenderer.MeasureText(Plain, Font);
            Size i = ImageSize;
            int gap = i.IsEmpty || t.Width == 0 ? 0 : 4 + ImageTextSpacing;
            return new Size(i.Width + gap + t.Width + 12, Math.Max(i.Height, t.Height) + 8);
        }

        void StyleChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            StyleManager.Changed -= StyleChanged;
            if (disposing && tip != null)
            {
                tip.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hot = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hot = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Color back = backColorSet ? BackColor : StyleManager.BaseColor;
            if (hot && Enabled)
            {
                back = ControlPaint.Light(back, 0.3f);
            }
            g.Clear(back);
            Size i = ImageSize;
            Size t = TextRenderer.MeasureText(Plain, Font, Size.Empty, TextFormatFlags.NoPadding);
            int gap = i.IsEmpty || t.Width == 0 ? 0 : 4 + ImageTextSpacing;
            int x = TextAlignment == eButtonTextAlignment.Left ? 4 : (Width - i.Width - gap - t.Width) / 2;
            if (image != null)
            {
                g.DrawImage(image, new Rectangle(x, (Height - i.Height) / 2, i.Width, i.Height));
            }
            var r = new Rectangle(x + i.Width + gap, 0, Math.Max(0, Width - x - i.Width - gap), Height);
            Color fore = Enabled ? TextColor : SystemColors.GrayText;
            if (EnableMarkup)
            {
                Markup.Draw(g, Text, Font, fore, r, StringAlignment.Near);
            }
            else
            {
                TextRenderer.DrawText(g, Text, Font, r, fore, TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }
}
