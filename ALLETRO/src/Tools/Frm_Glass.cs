/*
 * Draws a translucent black frame around another form. The frame is a borderless window at 30%
 * opacity, 6 pixels larger on each side than the owner, with its middle cut out. It follows the
 * owner's move, resize and visibility events, re-fitting on each change, and closes when the owner
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ABC.Tools
{
    /// <summary>
    /// XP 下的玻璃效果：无边框半透明窗体，随所属窗体移动、缩放、显示隐藏。
    /// </summary>
    public class Frm_Glass : Form
    {
        private const int Border = 6;
        private readonly Form owner;

        public Frm_Glass(Form owner)
        {
            this.owner = owner;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Color.Black;
            this.Opacity = 0.3;
            owner.LocationChanged += new EventHandler(this.Owner_Changed);
            owner.SizeChanged += new EventHandler(this.Owner_Changed);
            owner.VisibleChanged += new EventHandler(this.Owner_VisibleChanged);
            owner.FormClosed += new FormClosedEventHandler(this.Owner_FormClosed);
            this.Follow();
        }

        private void Follow()
        {
            Rectangle r = this.owner.Bounds;
            // Example: an owner at (100,100) sized 400x300 gives a frame at (94,94) sized 412x312.
            r.Inflate(Border, Border);
            this.Bounds = r;
            // 中间挖空，只留四周一圈，不遮住所属窗体
            Region region = new Region(new Rectangle(0, 0, r.Width, r.Height));
            // Region coordinates are relative to this form, so the hole starts at (6,6) with the
            // owner's size, leaving a 6-pixel ring.
            region.Exclude(new Rectangle(Border, Border, this.owner.Width, this.owner.Height));
            this.Region = region;
        }

        private void Owner_Changed(object sender, EventArgs e)
        {
            this.Follow();
        }

        private void Owner_VisibleChanged(object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
            {
                this.Visible = this.owner.Visible;
            }
        }

        private void Owner_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }
    }
}
