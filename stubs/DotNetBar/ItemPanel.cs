// Stand-in for DotNetBar's ItemPanel, BaseItem and ButtonItem (the library is commercial and can't
// be had): a row of image buttons, each painting Image (HoverImage under the mouse) with its text
// under it. A click raises the item's Click and then ItemPanel.ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Buttons added through AddRange get the panel as Container, so a later change to Text,
    /// Visible or Image relays it out, or calls UpdateTabs when the container is a TabControl.
    /// RecalcLayout puts visible ButtonItems in a row at y 1, each as wide as the wider of its
    /// padded image and its measured label, starting at x 1, centred or right-aligned: two items 40
    /// and 60 wide with spacing 10 total 110, so in a 200-wide centred panel they start at 45 and
    /// 95. A left press and release on the same item raises its Click, then ItemClick with the item
    /// as sender. Hovering swaps in HoverImage and the item's Cursor.
    /// </summary>
    public class BaseItem
    {
        string text;
        bool visible = true;

        public event EventHandler Click;

        public string Name { get; set; }

        /// <summary>The ItemPanel or TabControl holding the item.</summary>
        internal Control Container { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                Changed();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Changed();
            }
        }

        internal void Changed()
        {
            var panel = Container as ItemPanel;
            if (panel != null)
            {
                panel.RecalcLayout();
            }
            var tabs = Container as TabControl;
            if (tabs != null)
            {
                tabs.UpdateTabs();
            }
        }

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ButtonItem : BaseItem
    {
        Image image;

        public ButtonItem()
        {
            EnableMarkup = true;
        }

        public Cursor Cursor { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public Image HoverImage { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public bool EnableMarkup { get; set; }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Changed();
            }
        }

        internal Rectangle Bounds { get; set; }
    }

    public class SubItemsCollection : IEnumerable<BaseItem>
    {
        readonly List<BaseItem> items = new List<BaseItem>();
        readonly ItemPanel owner;

        internal SubItemsCollection(ItemPanel owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseItem[] range)
        {
            foreach (BaseItem item in range)
            {
                item.Container = owner;
                items.Add(item);
            }
            owner.RecalcLayout();
        }

        public IEnumerator<BaseItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ItemPanel : Control
    {
        ButtonItem hot;
        ButtonItem pressed;

        public ItemPanel()
        {
            SetStyle(Markup.PaintStyles | ControlStyles.SupportsTransparentBackColor, true);
            base.BackColor = Color.Transparent;
            BackgroundStyle = new ElementStyle();
            Items = new SubItemsCollection(this);
        }

        public event EventHandler ItemClick;

        public ElementStyle BackgroundStyle { get; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool FadeEffect { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public SubItemsCollection Items { get; }
        public int ItemSpacing { get; set; }
        public string LicenseKey { get; set; }
        public bool ShowToolTips { get; set; }
        public eDotNetBarStyle Style { get; set; }

        IEnumerable<ButtonItem> Shown()
        {
            foreach (BaseItem item in Items)
            {
                var b = item as ButtonItem;
                if (b != null && b.Visible)
                {
                    yield return b;
                }
            }
        }

        string Label(ButtonItem b)
        {
            return b.EnableMarkup ? Markup.Plain(b.Text) : b.Text ?? "";
        }

        /// <summary>Lays the visible items out in a row and repaints them.</summary>
        public void RecalcLayout()
        {
            var sizes = new List<KeyValuePair<ButtonItem, Size>>();
            int total = 0;
            foreach (ButtonItem b in Shown())
            {
                Size img = b.Image != null ? b.Image.Size : Size.Empty;
                Size text = Label(b).Length > 0 ? TextRenderer.MeasureText(Label(b), Font) : Size.Empty;
                var s = new Size(Math.Max(img.Width + 2 * b.ImagePaddingHorizontal, text.Width), img.Height + 2 * b.ImagePaddingVertical + text.Height);
                sizes.Add(new KeyValuePair<ButtonItem, Size>(b, s));
                total += s.Width + (total > 0 ? ItemSpacing : 0);
            }
            int x = 1;
            if (HorizontalItemAlignment == eHorizontalItemsAlignment.Center)
            {
                x = (Width - total) / 2;
            }
            else if (HorizontalItemAlignment == eHorizontalItemsAlignment.Right)
            {
                x = Width - total - 1;
            }
            foreach (var pair in sizes)
            {
                pair.Key.Bounds = new Rectangle(new Point(x, 1), pair.Value);
                x += pair.Value.Width + ItemSpacing;
            }
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RecalcLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            RecalcLayout();
        }

        ButtonItem HitTest(Point p)
        {
            foreach (ButtonItem b in Shown())
            {
                if (b.Bounds.Contains(p))
                {
                    return b;
                }
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ButtonItem b = HitTest(e.Location);
            if (b != hot)
            {
                hot = b;
                Cursor = b != null && b.Cursor != null ? b.Cursor : Cursors.Default;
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
            pressed = e.Button == MouseButtons.Left ? HitTest(e.Location) : null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ButtonItem b = HitTest(e.Location);
            if (b != null && b == pressed)
            {
                pressed = null;
                b.RaiseClick();
                ItemClick?.Invoke(b, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (ButtonItem b in Shown())
            {
                Rectangle r = b.Bounds;
                Image img = b == hot && b.HoverImage != null ? b.HoverImage : b.Image;
                int h = 0;
                if (img != null)
                {
                    h = img.Height + 2 * b.ImagePaddingVertical;
                    e.Graphics.DrawImage(img, new Rectangle(r.X + (r.Width - img.Width) / 2, r.Y + b.ImagePaddingVertical, img.Width, img.Height));
                }
                if (!string.IsNullOrEmpty(b.Text))
                {
                    var t = new Rectangle(r.X, r.Y + h, r.Width, r.Height - h);
                    if (b.EnableMarkup)
                    {
                        Markup.Draw(e.Graphics, b.Text, Font, ForeColor, t, StringAlignment.Center);
                    }
                    else
                    {
                        TextRenderer.DrawText(e.Graphics, b.Text, Font, t, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                }
            }
        }
    }
}
