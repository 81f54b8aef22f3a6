// Stand-in for DotNetBar's PanelEx and TabControlPanel (the library is commercial and can't be had):
// a Panel painting Style.BackColor1/BackColor2 as a gradient, a border on the chosen sides, and Text
// aligned by Style.Alignment. Unset background colours take the StyleManager base colour.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            // CanvasColor and ColorSchemeStyle are stored but never used when painting in this
            // stub, unlike DotNetBar, whose PanelEx uses both in its drawing.
            SetStyle(Markup.PaintStyles | ControlStyles.SupportsTransparentBackColor, true);
            base.BackColor = Color.Transparent;
            Style = new ItemStyle();
            StyleManager.Changed += StyleChanged;
        }

        public Color CanvasColor { get; set; }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public ItemStyle Style { get; }

        void StyleChanged(object sender, EventArgs e)
        {
            Invalidate(true);
        }

        protected override void Dispose(bool disposing)
        {
            StyleManager.Changed -= StyleChanged;
            base.Dispose(disposing);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            Color c1 = Style.BackColor1.Get(StyleManager.BaseColor);
            Color c2 = Style.BackColor2.Get(c1);
            if (c1.A > 0 || c2.A > 0)
            {
                using (var brush = new LinearGradientBrush(r, c1, c2, Style.GradientAngle))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
            }
            if (Style.Border == eBorderType.SingleLine && Style.BorderWidth > 0)
            {
                using (var pen = new Pen(Style.BorderColor.Get(ControlPaint.Dark(c1.A > 0 ? c1 : SystemColors.Control)), Style.BorderWidth))
                {
                    int right = r.Right - 1, bottom = r.Bottom - 1;
                    eBorderSide side = Style.BorderSide;
                    if ((side & eBorderSide.Top) != 0) e.Graphics.DrawLine(pen, 0, 0, right, 0);
                    if ((side & eBorderSide.Left) != 0) e.Graphics.DrawLine(pen, 0, 0, 0, bottom);
                    if ((side & eBorderSide.Right) != 0) e.Graphics.DrawLine(pen, right, 0, right, bottom);
                    if ((side & eBorderSide.Bottom) != 0) e.Graphics.DrawLine(pen, 0, bottom, right, bottom);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(Text))
            {
                Markup.Draw(e.Graphics, Text, Font, Style.ForeColor.Get(ForeColor), ClientRectangle, Style.Alignment);
            }
        }
    }

    public class TabControlPanel : PanelEx
    {
        public TabItem TabItem { get; set; }
    }
}
