/*
 * Tests DotNetBar controls as the forms use them, by driving them the way the window system would.
 * Click(Control, Point) raises the protected mouse handlers through reflection, Bounds reads the
 * non-public layout rectangle of a BaseItem, and Center picks its middle, so a test can click a
 * single item inside a container control. Each test shows a form, reaches controls by name or
 * private fields by reflection, clicks, and then checks control state, drawn pixels or the
 * requests logged by the fixture's server. Every form is disposed in finally.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALLETRO.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// The DotNetBar controls as the forms use them: navigation items, markup labels, closable tabs
    /// and the settings check box.
    /// </summary>
    [Collection("App")]
    public class FormsUiTests
    {
        readonly AppFixture app;

        public FormsUiTests(AppFixture app)
        {
            this.app = app;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches the whole control tree; Single fails the test when the name matches no
            // control or more than one.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static T Field<T>(object form, string name)
        {
            // Reads a private instance field of the form by name, for controls the form does not
            // expose.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>A left click at p, as the control receives it from the window system.</summary>
        internal static void Click(Control c, Point p)
        {
            var args = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
            // The move comes first, as with a real click, so the control sees the pointer over p
            // before the press and release.
            foreach (string name in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
            {
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { args });
            }
        }

        static void Click(Control c)
        {
            // Raises OnClick with no position, for controls that toggle on any click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        internal static Rectangle Bounds(BaseItem item)
        {
            // Bounds is not public on BaseItem, so it is read by reflection.
            return (Rectangle)item.GetType().GetProperty("Bounds", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
        }

        internal static Point Center(Rectangle r)
        {
            // Integer division: Rectangle(10, 20, 41, 30) gives (30, 35).
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        [Fact]
        public void MainNavigation_ItemClickRunsHandler_TitleMarkupDrawnWhite()
        {
            Frm_Main main = new Frm_Main();
            try
            {
                main.Show();
                CefBrowser browser = Field<CefBrowser>(main, "Browser");
                Assert.True(app.WaitUntil(() => !browser.IsLoading && browser.Url != null, 10000));

                ItemPanel nav = Find<ItemPanel>(main, "Item_Nav");
                ButtonItem wybs = Field<ButtonItem>(main, "Btn_Wybs");
                // Clicks the middle of the Btn_Wybs item inside the nav panel; its handler makes
                // the browser load tax.html, which shows up in the server's request log.
                Click(nav, Center(Bounds(wybs)));
                Assert.True(app.WaitUntil(() => app.Server.RequestLog.Any(l => l.StartsWith("GET /server/tax.html")), 10000));

                // The title is "<font color = \"#FFFFFF\">...</font>" on a black ForeColor: it sizes to
                // the text without tags and draws white.
                LabelX title = Find<LabelX>(main, "Lab_Title");
                Assert.StartsWith("<font", title.Text);
                // The label must be exactly as wide as the plain version title measured without
                // padding, so the markup tags take no width.
                Assert.Equal(TextRenderer.MeasureText(App.GetVerTitle(), title.Font, Size.Empty, TextFormatFlags.NoPadding).Width, title.Width);
                using (var bmp = new Bitmap(title.Width, title.Height))
                {
                    title.DrawToBitmap(bmp, new Rectangle(Point.Empty, title.Size));
                    // Index i maps to (i % width, i / width): with width 100, i = 250 is pixel
                    // (50, 2).
                    var pixels = Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width)).ToList();
                    Assert.Contains(pixels, p => p.R > 240 && p.G > 240 && p.B > 240);
                    // No opaque dark pixel may appear, so the black ForeColor is never drawn under
                    // the white markup.
                    Assert.DoesNotContain(pixels, p => p.A > 0 && p.R < 60 && p.G < 60 && p.B < 60);
                }
            }
            finally
            {
                main.timer.Stop();
                main.Dispose();
            }
        }

        [Fact]
        public void CefTabs_CloseButtonHidesTabThroughTabItemClose()
        {
            Frm_CefTabs tabs = new Frm_CefTabs(app.BaseUrl + "server/index.html", null);
            try
            {
                tabs.Show();
                // Open adds a second tab and selects it, so the other tab is the first.
                tabs.Open(app.BaseUrl + "server/service.html", null);
                var strip = Find<DevComponents.DotNetBar.TabControl>(tabs, "Tab_Browsers");
                TabItem second = strip.SelectedTab;
                TabItem first = strip.Tabs.First(t => t != second);

                Rectangle b = Bounds(second);
                // The close button lies 11 pixels left of the tab's right edge at mid height: with
                // Right 200, Top 0 and Height 24 the click lands at (189, 12).
                Click(strip, new Point(b.Right - 11, b.Top + b.Height / 2));

                // The form's handler cancels the close and hides the tab instead, so AutoCloseTabs
                // leaves it in the strip for reuse.
                Assert.Equal(2, strip.Tabs.Count());
                Assert.False(second.Visible);
                Assert.Same(first, strip.SelectedTab);
                Assert.True(first.AttachedControl.Visible);
                Assert.False(second.AttachedControl.Visible);

                // Opening again brings the hidden tab back and selects it rather than adding a
                // third tab.
                tabs.Open(app.BaseUrl + "server/index.html", null);
                Assert.True(second.Visible);
                Assert.Same(second, strip.SelectedTab);
                Assert.Equal(2, strip.Tabs.Count());

                // The close button of a tab that is not selected hides that tab, not the selected one.
                b = Bounds(first);
                Click(strip, new Point(b.Right - 11, b.Top + b.Height / 2));
                Assert.False(first.Visible);
                Assert.True(second.Visible);
                Assert.Same(second, strip.SelectedTab);
            }
            finally
            {
                tabs.Dispose();
            }
        }

        [Fact]
        public void Settings_ProxyCheckBoxEnablesFields_SwitchToggles()
        {
            Frm_Set set = new Frm_Set();
            try
            {
                set.Show();
                CheckBoxX proxy = Find<CheckBoxX>(set, "chk_SetProxy");
                TextBoxX server = Find<TextBoxX>(set, "Txt_Server");
                bool was = proxy.Checked;
                // The server field starts enabled exactly when the proxy box is checked.
                Assert.Equal(was, server.Enabled);

                // A click with no position toggles the check box, and the handler enables or
                // disables both proxy fields to match.
                Click(proxy);
                Assert.Equal(!was, proxy.Checked);
                Assert.Equal(!was, server.Enabled);
                Assert.Equal(!was, Find<TextBoxX>(set, "Txt_Port").Enabled);

                SwitchButton safe = Find<SwitchButton>(set, "Switch_Safe");
                bool on = safe.Value;
                // The switch flips its value on a plain click too.
                Click(safe);
                Assert.Equal(!on, safe.Value);
            }
            finally
            {
                set.Dispose();
            }
        }
    }
}
