/*
 * Tests the HSQJ window's page calls on a balance sheet the test writes with NPOI, and importJY
 * against the fixture's server. The sheet calls run in order: hsqjStep1 takes the file path,
 * hsqjKMExcelInfo reports the columns it found, hsqjStep2 loads the accounts that hsqjKMExcelData
 * returns, and hsqjBuildHtml, hsqjStep3 and hsqjData apply mapping rules and return the summed
 * values. Page evaluates a call and waits for its value. MessageBoxOf closes the modal message
 * boxes that bad files cause and returns their text. Temporary files are deleted at the end of
 * each test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using ALLETRO.Controls;
using ALLETRO.HSQJ;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// The HSQJ window's page calls (znsb.*) on an account balance sheet the test writes, and importJY.
    /// </summary>
    [Collection("App")]
    public class HsqjTests
    {
        readonly AppFixture app;

        public HsqjTests(AppFixture app)
        {
            this.app = app;
        }

        static string WriteBalanceSheet()
        {
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("科目余额表");
            object[][] rows =
            {
                new object[] { "科目余额表（2026年1月）" },
                new object[] { "科目编码", "科目名称", "期初余额", null, "本期发生额", null },
                new object[] { null, null, "借方", "贷方", "借方", "贷方" },
                new object[] { 1001.0, "库存现金", 5.0, 0.0, 100.0, 40.0 },
                new object[] { "1002", "银行存款", 5.0, 0.0, 500.5, 200.25 },
                new object[] { "100201", "  工商银行", 5.0, 0.0, 300.5, 100.25 },
                new object[] { "100202", "  建设银行", 0.0, 0.0, 200.0, 100.0 },
                new object[] { "6001", "主营业务收入", 0.0, 0.0, -50.0, 900.0 },
                new object[] { "合计", "", 10.0, 0.0, 600.5, 1140.25 },
            };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    // Numbers become numeric cells and strings text cells; a null entry creates no
                    // cell, leaving the blanks under the merged headers.
                    if (rows[r][c] is double)
                    {
                        row.CreateCell(c).SetCellValue((double)rows[r][c]);
                    }
                    else if (rows[r][c] != null)
                    {
                        row.CreateCell(c).SetCellValue((string)rows[r][c]);
                    }
                }
            }
            // CellRangeAddress takes first row, last row, first column, last column: code and name
            // each span both header rows, and columns 2–3 and 4–5 each get one heading above their
            // two sub-headings.
            sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
            sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 3));
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, 5));
            string path = Path.Combine(Path.GetTempPath(), "kmye-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var fs = File.Create(path))
            {
                book.Write(fs);
            }
            return path;
        }

        Frm_HSQJ OpenHsqj()
        {
            var frm = new Frm_HSQJ(null);
            frm.Show();
            // Waits until the window's page has loaded a URL under /hsqj/; the message shows the
            // URL and loading state if it never does.
            Assert.True(app.WaitUntil(() => !frm.Browser.IsLoading && frm.Browser.Url != null && frm.Browser.Url.ToString().Contains("/hsqj/")), "url: " + frm.Browser.Url + " loading: " + frm.Browser.IsLoading);
            return frm;
        }

        /// <summary>Runs a page call and returns its value, as the page's script would get it.</summary>
        string Page(CefBrowser b, string code)
        {
            string result = null;
            // A null value becomes "", so calls that return nothing still end the wait.
            b.EvaluateJavascript(code, (v, ex) => result = v == null ? "" : v.StringValue);
            Assert.True(app.WaitUntil(() => result != null));
            return result;
        }

        static string Js(string s)
        {
            // Escapes backslashes and quotes for a JS literal: C:\Temp\a.xls becomes
            // 'C:\\Temp\\a.xls'.
            return "'" + HttpUtility.JavaScriptStringEncode(s) + "'";
        }

        [Fact]
        public void BalanceSheetGivesAccountsAndRuleSums()
        {
            string xls = WriteBalanceSheet();
            using (Frm_HSQJ frm = OpenHsqj())
            {
                Page(frm.Browser, "znsb.hsqjStep1(" + Js(xls) + ",'1')");
                JObject info = JObject.Parse(Page(frm.Browser, "znsb.hsqjKMExcelInfo()"));
                // Zero-based columns of the second pair of amount columns, the ones under the
                // heading in column 4, rather than the opening balances in columns 2–3.
                Assert.Equal(4, (int)info["JieCol"]);
                Assert.Equal(5, (int)info["DaiCol"]);
                Page(frm.Browser, "znsb.hsqjStep2(" + Js(info.ToString()) + ")");

                JObject accounts = JObject.Parse(Page(frm.Browser, "znsb.hsqjKMExcelData()"));
                // Only top-level accounts are keys: 1001 is read from its number cell as "1001",
                // the children of 1002 are nested, and the total row is left out.
                Assert.Equal(new[] { "1001", "1002", "6001" }, accounts.Properties().Select(p => p.Name));
                Assert.Equal(new[] { "100201", "100202" }, accounts["1002"]["childs"].Select(c => (string)c["code"]));
                // The leading spaces of the child name are trimmed.
                Assert.Equal("工商银行", (string)accounts["1002"]["childs"][0]["name"]);

                var rules = new JArray
                {
                    new JObject { ["txt"] = "货币资金", ["sheetName"] = "资产负债表", ["sheet"] = "A", ["name"] = "货币资金", ["index"] = "1", ["code"] = new JArray("1001", "100201", "9999"), ["exp"] = "{jie}-{dai}" },
                    new JObject { ["txt"] = "营业收入", ["sheetName"] = "利润表", ["sheet"] = "B", ["name"] = "营业收入", ["index"] = "2", ["code"] = new JArray("6001"), ["exp"] = "{dai}-{jie}" },
                    new JObject { ["txt"] = "存货", ["sheetName"] = "资产负债表", ["sheet"] = "A", ["name"] = "存货", ["index"] = "3", ["code"] = new JArray(), ["exp"] = "{jie}" },
                };
                // Each child account gets a select of its own, preselecting the rules that name that account.
                string html = Page(frm.Browser, "znsb.hsqjBuildHtml(" + Js(rules.ToString()) + ")");
                // Takes the select for one account code up to its first closing tag; Match.Value
                // is "" when no such select exists, which the StartsWith check below catches.
                Func<string, string> selectOf = code => Regex.Match(html, "<select name=\"" + code + "\" id=\"" + code + "\".*?</select>").Value;
                Assert.Contains("<option value=\"0\" selected>货币资金</option>", selectOf("100201"));
                Assert.StartsWith("<select", selectOf("100202"));
                Assert.DoesNotContain("selected", selectOf("100202"));

                // An account missing from the sheet counts nothing; subtracting a negative balance adds it.
                Page(frm.Browser, "znsb.hsqjStep3(" + Js(rules.ToString()) + ")");
                JArray values = JArray.Parse(Page(frm.Browser, "znsb.hsqjData()"));
                Assert.Equal(2, values.Count);
                // The first rule sums debit minus credit from columns 4–5: 1001 gives 100 − 40 =
                // 60, 100201 gives 300.5 − 100.25 = 200.25, and 9999 adds 0, so 260.25. The second
                // gives 900 − (−50) = 950 for 6001, and the rule with no codes yields no entry,
                // hence two values.
                Assert.Equal(260.25, double.Parse((string)values[0]["val"], CultureInfo.InvariantCulture), 6);
                Assert.Equal("A", (string)values[0]["sheet"]);
                Assert.Equal(950, double.Parse((string)values[1]["val"], CultureInfo.InvariantCulture), 6);
            }
            File.Delete(xls);
        }

        [Fact]
        public void UnreadableOrBusyFileIsReported()
        {
            string bad = Path.Combine(Path.GetTempPath(), "kmye-" + Guid.NewGuid().ToString("N") + ".xlsx");
            // The file has an .xlsx name and text starting with "PK", so it is not a readable
            // 97-2003 workbook.
            File.WriteAllText(bad, "PK not a 97-2003 workbook");
            string busy = WriteBalanceSheet();
            using (Frm_HSQJ frm = OpenHsqj())
            {
                Page(frm.Browser, "znsb.hsqjStep1(" + Js(bad) + ",'1')");
                Assert.Contains("97-2003", MessageBoxOf(() => Assert.Equal("{}", Page(frm.Browser, "znsb.hsqjKMExcelInfo()"))));

                Page(frm.Browser, "znsb.hsqjStep1(" + Js(busy) + ",'1')");
                // Holding the file open with FileShare.None makes the window's read fail, and it
                // reports the file as in use; both failures leave the info as "{}".
                using (new FileStream(busy, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    Assert.Contains("占用", MessageBoxOf(() => Assert.Equal("{}", Page(frm.Browser, "znsb.hsqjKMExcelInfo()"))));
                }
            }
            File.Delete(bad);
            File.Delete(busy);
        }

        [Fact]
        public void ImportJYHandsServerRowsToPageCallback()
        {
            using (Frm_HSQJ frm = OpenHsqj())
            {
                string[] got = null;
                // The page calls its callback by the path test.jyDone, so a test object holding
                // that function is registered; the handler keeps both arguments.
                frm.Browser.GlobalObject.AddObject("test").AddFunction("jyDone").Execute += (s, e) =>
                    got = new[] { e.Arguments[0].StringValue, e.Arguments[1].StringValue };
                frm.Browser.ExecuteJavascript("znsb.importJY('91110000MA0000001A','91110000MA0000001A','2026-01-01','2026-03-31','北京示例科技有限公司','test.jyDone')");
                Assert.True(app.WaitUntil(() => got != null));
                // The first argument holds the rows from the fixture's server, which contain these
                // item names; the second is empty.
                Assert.Contains("软件服务", got[0]);
                Assert.Contains("技术咨询", got[0]);
                Assert.Equal("", got[1]);
            }
        }

        /// <summary>Runs act; closes the message box the window then shows (from a timer, as it is modal) and returns its text.</summary>
        string MessageBoxOf(Action act)
        {
            string text = null;
            // A Windows Forms timer ticks on the UI thread, and the modal box's message loop keeps
            // running those ticks while act is blocked.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    // The box's text is read from its private field; the timer then stops and the
                    // box is closed, which lets act return.
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    timer.Stop();
                    box.Close();
                }
            };
            timer.Start();
            act();
            // The wait's result is ignored, so text is null if no box appeared in time.
            app.WaitUntil(() => text != null);
            timer.Dispose();
            return text;
        }
    }
}
