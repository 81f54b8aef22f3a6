// Stand-in for DotNetBar's TabControl and TabItem (the library is commercial and can't be had): a
// strip of fixed-size tabs with a close button each, above the selected tab's attached panel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabItem : BaseItem
    {
        public Control AttachedControl { get; set; }

        internal Rectangle Bounds { get; set; }
    }

    public class TabStripActionEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class TabStrip
    {
        public delegate void UserActionEventHandler(object sender, TabStripActionEventArgs e);
    }

    public class TabsCollection : IEnumerable<TabItem>
    {
        readonly List<TabItem> tabs = new List<TabItem>();
        readonly TabControl owner;

        internal TabsCollection(TabControl owner)
        {
            this.owner = owner;
        }

        internal int Count
        {
            get { return tabs.Count; }
        }

        internal TabItem this[int index]
        {
            get { return tabs[index]; }
        }

        public void Add(TabItem tab)
        {
            tab.Container = owner;
            tabs.Add(tab);
            owner.UpdateTabs();
        }

        public void Remove(TabItem tab)
        {
            tabs.Remove(tab);
            owner.UpdateTabs();
        }

        /// <summary>Enumerates a copy, so the tabs may be removed and added while enumerating.</summary>
        public IEnumerator<TabItem> GetEnumerator()
        {
            return new List<TabItem>(tabs).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class TabColorScheme
    {
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public Color TabBorder { get; set; }
        public Color TabItemBackground { get; set; }
        public Color TabItemBorder { get; set; }
        public Color TabItemHotBackground { get; set; }
        public Color TabItemHotText { get; set; }
        public Color TabItemSelectedBackground { get; set; }
        public Color TabItemSelectedBorder { get; set; }
        public Color TabItemSelectedText { get; set; }
        public Color TabItemSeparator { get; set; }
        public Color TabItemSeparatorShade { get; set; }
        public Color TabItemText { get; set; }
        public Color TabPanelBackground { get; set; }
        public Color TabPanelBackground2 { get; set; }
        public Color TabPanelBorder { get; set; }
    }

    public class TabControl : Panel, ISupportInitialize
    {
        TabItem selected;
        TabItem hot;
        Size tabSize = new Size(150, 26);

        public TabControl()
        {
            SetStyle(Markup.PaintStyles, true);
            Tabs = new TabsCollection(this);
            ColorScheme = new TabColorScheme();
            CloseButtonOnTabsVisible = true;
            Padding = new Padding(0, tabSize.Height + 2, 0, 0);
        }

        public event TabStrip.UserActionEventHandler TabItemClose;

        public TabsCollection Tabs { get; }
        public bool AutoCloseTabs { get; set; }
        /// <summary>
        /// Stored but never read, so tabs can't be dragged to a new order here, unlike DotNetBar's
        /// TabControl, which lets the user reorder tabs by dragging when this is set.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public bool CloseButtonOnTabsVisible { get; set; }
        /// <summary>
        /// Ignored: CloseBox always puts the close button at the right end of each tab, whereas
        /// DotNetBar can place it on either side.
        /// </summary>
        public eTabCloseButtonPosition CloseButtonPosition { get; set; }
        /// <summary>
        /// Ignored: only the per-tab buttons controlled by CloseButtonOnTabsVisible are drawn,
        /// while DotNetBar also shows a close button on the strip when this is set.
        /// </summary>
        public bool CloseButtonVisible { get; set; }
        public TabColorScheme ColorScheme { get; }
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        /// <summary>
        /// Ignored: Arrange always lays tabs out left to right at FixedTabSize, with no wrapping or
        /// scrolling, whatever this layout type would make DotNetBar do.
        /// </summary>
        public eTabLayoutType TabLayoutType { get; set; }

        public Size FixedTabSize
        {
            get { return tabSize; }
            set
            {
                tabSize = value;
                Padding = new Padding(0, value.Height + 2, 0, 0);
            }
        }

        public TabItem SelectedTab
        {
            get { return selected; }
            set
            {
                selected = value;
                Arrange();
            }
        }

        public int SelectedTabIndex
        {
            get { return selected == null ? -1 : IndexOf(selected); }
            set
            {
                if (value >= 0 && value < Tabs.Count)
                {
                    SelectedTab = Tabs[value];
                }
            }
        }

        int IndexOf(TabItem tab)
        {
            for (int i = 0; i < Tabs.Count; i++)
            {
                if (Tabs[i] == tab)
                {
                    return i;
                }
            }
            return -1;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Moves the selection off a removed or hidden tab, then arranges the strip.</summary>
        internal void UpdateTabs()
        {
            if (selected == null || !selected.Visible || IndexOf(selected) < 0)
            {
                selected = null;
                foreach (TabItem tab in Tabs)
                {
                    if (tab.Visible)
                    {
                        selected = tab;
                    }
                }
            }
            Arrange();
        }

        /// <summary>Lays out the visible tabs and shows only the selected tab's attached panel.</summary>
        void Arrange()
        {
            int x = 2;
            foreach (TabItem tab in Tabs)
            {
                tab.Bounds = tab.Visible ? new Rectangle(x, 2, tabSize.Width, tabSize.Height) : Rectangle.Empty;
                x += tab.Visible ? tabSize.Width + 2 : 0;
            }
            foreach (Control c in Controls)
            {
                c.Visible = selected != null && selected.AttachedControl == c;
            }
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            UpdateTabs();
        }

        Rectangle CloseBox(TabItem tab)
        {
            Rectangle b = tab.Bounds;
            return new Rectangle(b.Right - 18, b.Top + (b.Height - 14) / 2, 14, 14);
        }

        TabItem HitTest(Point p)
        {
            foreach (TabItem tab in Tabs)
            {
                if (tab.Visible && tab.Bounds.Contains(p))
                {
                    return tab;
                }
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TabItem tab = HitTest(e.Location);
            if (tab != hot)
            {
                hot = tab;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hot = null;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TabItem tab = HitTest(e.Location);
            if (tab == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            // A click on a tab's close button closes that tab without selecting it first.
            if (CloseButtonOnTabsVisible && CloseBox(tab).Contains(e.Location))
            {
                CloseTab(tab);
            }
            else
            {
                SelectedTab = tab;
            }
        }

        /// <summary>Raises TabItemClose for the tab and, unless cancelled, removes it when AutoCloseTabs is set.</summary>
        internal void CloseTab(TabItem tab)
        {
            var args = new TabStripActionEventArgs();
            TabItemClose?.Invoke(tab, args);
            if (!args.Cancel && AutoCloseTabs)
            {
                Tabs.Remove(tab);
                if (tab.AttachedControl != null)
                {
                    Controls.Remove(tab.AttachedControl);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            var strip = new Rectangle(0, 0, Width, Padding.Top);
            using (var brush = new SolidBrush(ColorScheme.TabBackground.IsEmpty ? SystemColors.Control : ColorScheme.TabBackground))
            {
                g.FillRectangle(brush, strip);
            }
            foreach (TabItem tab in Tabs)
            {
                if (!tab.Visible)
                {
                    continue;
                }
                bool sel = tab == selected;
                Color back = sel ? ColorScheme.TabItemSelectedBackground : (tab == hot ? ColorScheme.TabItemHotBackground : ColorScheme.TabItemBackground);
                Color fore = sel ? ColorScheme.TabItemSelectedText : (tab == hot ? ColorScheme.TabItemHotText : ColorScheme.TabItemText);
                Color border = sel ? ColorScheme.TabItemSelectedBorder : ColorScheme.TabItemBorder;
                Rectangle b = tab.Bounds;
                using (var brush = new SolidBrush(back.IsEmpty ? SystemColors.Window : back))
                using (var pen = new Pen(border.IsEmpty ? SystemColors.ControlDark : border))
                {
                    g.FillRectangle(brush, b);
                    g.DrawRectangle(pen, b.X, b.Y, b.Width - 1, b.Height - 1);
                }
                Font font = sel && SelectedTabFont != null ? SelectedTabFont : Font;
                var text = new Rectangle(b.X + 6, b.Y, b.Width - (CloseButtonOnTabsVisible ? 28 : 12), b.Height);
                TextRenderer.DrawText(g, tab.Text, font, text, fore.IsEmpty ? ForeColor : fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
                if (CloseButtonOnTabsVisible)
                {
                    Rectangle x = Rectangle.Inflate(CloseBox(tab), -3, -3);
                    using (var pen = new Pen(fore.IsEmpty ? ForeColor : fore, 1.5f))
                    {
                        g.DrawLine(pen, x.Left, x.Top, x.Right, x.Bottom);
                        g.DrawLine(pen, x.Left, x.Bottom, x.Right, x.Top);
                    }
                }
            }
        }
    }
}
