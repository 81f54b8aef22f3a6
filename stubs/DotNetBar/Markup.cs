// Part of the DotNetBar stand-in: the text markup that LabelX, CheckBoxX, ButtonX and ButtonItem
// accept, <font color="#RRGGBB">text</font>, drawn in its colours without the tags.
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    internal static class Markup
    {
        /// <summary>The styles of the controls that paint themselves.</summary>
        internal const ControlStyles PaintStyles = ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint;

        static readonly Regex Tag = new Regex("<(/?)(\\w*)(?:\\s+color\\s*=\\s*\"?([^\"\\s>]*)\"?)?[^>]*>", RegexOptions.IgnoreCase);
        /// <summary>
        /// SingleLine keeps every markup text on one line, and Runs only acts on font tags: other
        /// tags such as bold or line breaks, which DotNetBar markup renders, are removed and their
        /// text is drawn plainly.
        /// </summary>
        const TextFormatFlags Flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;

        internal static string Plain(string text)
        {
            return Tag.Replace(text ?? "", "");
        }

        static List<KeyValuePair<string, Color>> Runs(string text, Color fore)
        {
            var runs = new List<KeyValuePair<string, Color>>();
            var outer = new Stack<Color>();
            Color cur = fore;
            int pos = 0;
            text = text ?? "";
            foreach (Match m in Tag.Matches(text))
            {
                if (m.Index > pos)
                {
                    runs.Add(new KeyValuePair<string, Color>(text.Substring(pos, m.Index - pos), cur));
                }
                pos = m.Index + m.Length;
                if (!m.Groups[2].Value.Equals("font", System.StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (m.Groups[1].Value == "/")
                {
                    cur = outer.Count > 0 ? outer.Pop() : fore;
                }
                else
                {
                    outer.Push(cur);
                    cur = ParseColor(m.Groups[3].Value, cur);
                }
            }
            if (pos < text.Length)
            {
                runs.Add(new KeyValuePair<string, Color>(text.Substring(pos), cur));
            }
            return runs;
        }

        static Color ParseColor(string value, Color fallback)
        {
            try
            {
                return value.StartsWith("#") ? ColorTranslator.FromHtml(value) : Color.FromName(value);
            }
            catch
            {
                return fallback;
            }
        }

        internal static Size Measure(string text, Font font)
        {
            string plain = Plain(text);
            Size s = TextRenderer.MeasureText(plain.Length == 0 ? " " : plain, font, Size.Empty, Flags);
            return new Size(plain.Length == 0 ? 0 : s.Width, s.Height);
        }

        /// <summary>Draws the runs on one line inside r, aligned horizontally by align and centred vertically.</summary>
        internal static void Draw(Graphics g, string text, Font font, Color fore, Rectangle r, StringAlignment align)
        {
            var runs = Runs(text, fore);
            int[] widths = new int[runs.Count];
            int total = 0;
            for (int i = 0; i < runs.Count; i++)
            {
                widths[i] = TextRenderer.MeasureText(g, runs[i].Key, font, Size.Empty, Flags).Width;
                total += widths[i];
            }
            int x = r.Left;
            if (align == StringAlignment.Center)
            {
                x += (r.Width - total) / 2;
            }
            else if (align == StringAlignment.Far)
            {
                x = r.Right - total;
            }
            for (int i = 0; i < runs.Count; i++)
            {
                var cell = new Rectangle(x, r.Top, widths[i] + 1, r.Height);
                TextRenderer.DrawText(g, runs[i].Key, font, cell, runs[i].Value, Flags | TextFormatFlags.VerticalCenter);
                x += widths[i];
            }
        }
    }
}
