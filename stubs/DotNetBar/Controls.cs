// Stand-in for DotNetBar's CheckBoxX, SwitchButton, TextBoxX and CircularProgress (the library is
// commercial and can't be had), drawn on plain WinForms controls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// Four controls drawn on plain WinForms bases. CheckBoxX and SwitchButton flip their state on
    /// each click; CheckBoxX raises CheckValueChanged only when Checked really changes, while
    /// SwitchButton's Value setter raises no event and repaints even when set to the same value.
    /// CircularProgress runs a 100 ms timer that steps through 0 to 11, raising ValueChanged on
    /// every tick and repainting twelve spokes, or dots when ProgressBarType is Dot, whose alpha
    /// rises from 40 to 255 around the circle; while the timer is stopped it paints nothing.
    /// </summary>
    public class CheckBoxX : Control
    {
        bool check;

        public CheckBoxX()
        {
            SetStyle(Markup.PaintStyles | ControlStyles.SupportsTransparentBackColor, true);
            base.BackColor = Color.Transparent;
            BackgroundStyle = new ElementStyle();
        }

        public event EventHandler CheckValueChanged;

        public ElementStyle BackgroundStyle { get; }

        public eDotNetBarStyle Style { get; set; }

        public bool Checked
        {
            get { return check; }
            set
            {
                if (check == value)
                {
                    return;
                }
                check = value;
                Invalidate();
                CheckValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int box = Math.Min(13, Height - 1);
            var r = new Rectangle(0, (Height - box) / 2, box, box);
            e.Graphics.FillRectangle(Brushes.White, r);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            if (check)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (var pen = new Pen(Color.Black, 2))
                {
                    e.Graphics.DrawLines(pen, new[] { new Point(r.X + 3, r.Y + box / 2), new Point(r.X + box / 2 - 1, r.Bottom - 3), new Point(r.Right - 2, r.Y + 2) });
                }
            }
            Markup.Draw(e.Graphics, Text, Font, ForeColor, new Rectangle(box + 4, 0, Width - box - 4, Height), StringAlignment.Near);
        }
    }

    public class SwitchButton : Control
    {
        bool on;

        public SwitchButton()
        {
            SetStyle(Markup.PaintStyles, true);
            BackgroundStyle = new ElementStyle();
            OnText = "ON";
            OffText = "OFF";
        }

        public ElementStyle BackgroundStyle { get; }
        public string OffText { get; set; }
        public Color OffTextColor { get; set; }
        public string OnText { get; set; }
        public Color OnTextColor { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public bool Value
        {
            get { return on; }
            set
            {
                on = value;
                Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Value = !Value;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            var r = new Rectangle(0, 0, Width - 1, Height - 1);
            Color track = on ? StyleManager.BaseColor : Color.Gray;
            using (var brush = new SolidBrush(track))
            {
                g.FillRectangle(brush, r);
            }
            g.DrawRectangle(SystemPens.ControlDark, r);
            int knob = Width * 2 / 5;
            var k = new Rectangle(on ? Width - knob - 1 : 0, 0, knob, Height - 1);
            g.FillRectangle(Brushes.White, k);
            g.DrawRectangle(SystemPens.ControlDark, k);
            var text = new Rectangle(on ? 0 : knob, 0, Width - knob, Height);
            Color fore = on ? OnTextColor : OffTextColor;
            TextRenderer.DrawText(g, on ? OnText : OffText, Font, text, fore.IsEmpty ? ForeColor : fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }

    public class TextBoxX : TextBox
    {
        public TextBoxX()
        {
            Border = new ElementStyle();
        }

        public ElementStyle Border { get; }
    }

    public class CircularProgress : Control
    {
        readonly Timer timer = new Timer { Interval = 100 };
        int step;

        public CircularProgress()
        {
            SetStyle(Markup.PaintStyles | ControlStyles.SupportsTransparentBackColor, true);
            base.BackColor = Color.Transparent;
            BackgroundStyle = new ElementStyle();
            ProgressColor = Color.DarkSlateGray;
            timer.Tick += Tick;
        }

        public event EventHandler ValueChanged;

        public ElementStyle BackgroundStyle { get; }
        public bool FocusCuesEnabled { get; set; }
        public Color ProgressColor { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eCircularProgressType ProgressBarType { get; set; }
        public Color SpokeBorderLight { get; set; }

        public bool IsRunning
        {
            get { return timer.Enabled; }
            set
            {
                timer.Enabled = value;
                Invalidate();
            }
        }

        void Tick(object sender, EventArgs e)
        {
            step = (step + 1) % 12;
            if (Visible)
            {
                Invalidate();
            }
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsRunning)
            {
                return;
            }
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(Width, Height) - 2;
            float cx = Width / 2f, cy = Height / 2f, radius = size / 2 - size / 10;
            for (int i = 0; i < 12; i++)
            {
                double a = Math.PI * 2 * i / 12;
                int alpha = 40 + 215 * ((i - step + 12) % 12) / 11;
                float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a), d = size / 8;
                if (ProgressBarType == eCircularProgressType.Dot)
                {
                    using (var brush = new SolidBrush(Color.FromArgb(alpha, ProgressColor)))
                    {
                        g.FillEllipse(brush, cx + cos * radius - d / 2, cy + sin * radius - d / 2, d, d);
                    }
                }
                else
                {
                    using (var pen = new Pen(Color.FromArgb(alpha, ProgressColor), d / 2))
                    {
                        g.DrawLine(pen, cx + cos * radius / 2, cy + sin * radius / 2, cx + cos * radius, cy + sin * radius);
                    }
                }
            }
        }
    }
}
