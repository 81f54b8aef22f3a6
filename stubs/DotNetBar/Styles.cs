// Stand-in for DotNetBar's StyleManager, Metro colour parameters and style objects (the library is
// commercial and can't be had). The StyleManager colours are global: every PanelEx, ButtonX and
// ItemPanel reads them when painting and repaints when they change.
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; }
        public Color BaseColor { get; }
    }
}

namespace DevComponents.DotNetBar
{
    public class StyleManager : Component
    {
        static Color baseColor = Color.FromArgb(20, 185, 213);

        /// <summary>Raised when any StyleManager changes the global colours.</summary>
        internal static event EventHandler Changed;

        public StyleManager()
        {
        }

        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        internal static Color BaseColor
        {
            get { return baseColor; }
        }

        public eStyle ManagerStyle { get; set; }

        public Color ManagerColorTint { get; set; }

        public MetroColorGeneratorParameters MetroColorParameters
        {
            get { return new MetroColorGeneratorParameters(baseColor, baseColor); }
            set
            {
                // A transparent base (Frm_Load) leaves the canvas colour as the base.
                Color c = value.BaseColor.A == 0 ? value.CanvasColor : value.BaseColor;
                if (c.A == 0 || c == baseColor)
                {
                    return;
                }
                baseColor = c;
                Changed?.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>Text colour that reads on the base colour.</summary>
        internal static Color TextColor
        {
            get { return baseColor.GetBrightness() < 0.7f ? Color.White : Color.Black; }
        }

        internal static Color Resolve(eColorSchemePart part)
        {
            return part == eColorSchemePart.PanelBackground ? baseColor : TextColor;
        }
    }

    public class ColorEx
    {
        public Color Color { get; set; }

        public eColorSchemePart ColorSchemePart { get; set; }

        /// <summary>The given colour, else the StyleManager colour of the scheme part, else the fallback.</summary>
        internal Color Get(Color fallback)
        {
            if (!Color.IsEmpty)
            {
                return Color;
            }
            return ColorSchemePart != eColorSchemePart.None ? StyleManager.Resolve(ColorSchemePart) : fallback;
        }
    }

    public class ItemStyle
    {
        public ItemStyle()
        {
            BackColor1 = new ColorEx();
            BackColor2 = new ColorEx();
            ForeColor = new ColorEx();
            BorderColor = new ColorEx();
            BorderWidth = 1;
            BorderSide = eBorderSide.Top | eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
        }

        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; }
        public ColorEx BackColor2 { get; }
        public ColorEx ForeColor { get; }
        public ColorEx BorderColor { get; }
        public int BorderWidth { get; set; }
        public int GradientAngle { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
    }

    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
    }
}
