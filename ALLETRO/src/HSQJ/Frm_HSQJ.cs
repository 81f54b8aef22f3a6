/*
 * Hosts a Chromium browser window and exposes a JavaScript object named "znsb" whose functions let
 * the loaded pages call back into this form. One group of handlers keeps a per-taxpayer JSON cache
 * in a shared DataTable keyed by "nsrsbh". Another group walks through a multi-step Excel
 * workflow. The steps store the chosen file, its type, the column rule and the mapping rules as
 * browser values, and later calls read them back to parse the sheet, build mapping HTML or sum
 * mapped amounts. Header nav buttons and page-initiated "ToButton" calls share one routine that
 * highlights the active button, and the constructor must build the browser before the load handler
 * navigates it.
 */
using ABC.Tools;
using Chromium.WebBrowser;
using ALLETRO.Controls;
using ALLETRO.Domain;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Chromium.Remote;
using Chromium.Remote.Event;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Text;
using Chromium;

namespace ALLETRO.HSQJ
{
    public partial class Frm_HSQJ : MetroAppForm
    {
        /// <summary>
        /// Start address; the constructor fills it with a default login page when the caller passes
        /// null or empty, and Frm_ZnsbLoc_Load navigates to it.
        /// </summary>
        public String Url;
        /// <summary>
        /// Embedded browser created in the constructor and docked into Pan_Body; every JS callback
        /// and nav button talks to the page through it.
        /// </summary>
        public CefBrowser Browser;
        /// <summary>
        /// Read only by ApplyTypeVisibility: "1" or "2" hide four nav buttons, anything else leaves
        /// them all visible.
        /// </summary>
        public string Sdstype;
        /// <summary>
        /// Matches one number with at most one leading sign character, e.g. "-30" or "1200.50";
        /// ToData uses it to pull the terms out of an expression.
        /// </summary>
        private Regex reg = new Regex(@"[+|-]?[\d\.]+", RegexOptions.Compiled);
        /// <summary>
        /// Overlay window created at most once, the first time the form becomes visible on XP.
        /// </summary>
        private ABC.Tools.Frm_Glass skin;

        #region skin
        /// <summary>
        /// On XP the Frm_Glass overlay is created once, shown with this form as owner, and reused
        /// on later visibility changes; the base handler runs on every path.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                if (Vars.IsXP)
                {
                    if (!this.DesignMode && this.skin == null)
                    {
                        this.skin = new ABC.Tools.Frm_Glass(this);
                        this.skin.Show(this);
                    }
                    base.OnVisibleChanged(e);
                    return;
                }
            }
            base.OnVisibleChanged(e);
        }
        #endregion
        #region 企业所得税
        /// <summary>
        /// Per-taxpayer cache with columns "nsrsbh" and "data" (serialized JSON); all the
        /// add/get/update/delete handlers below work on it.
        /// </summary>
        public DataTable znsbData;

        /// <summary>
        /// Must run before any znsb handler touches znsbData, which is why the constructor calls it
        /// ahead of AddFunction.
        /// </summary>
        public void IniDataTable()
        {
            // The table is cached in Vars under "znsbData" and reused when present, so a new form
            // works on the same table object as earlier ones.
            DataTable dt = Vars.Get<DataTable>("znsbData");
            if (dt == null)
            {
                dt = BuildDataTable();
                Vars.Set<DataTable>("znsbData", dt);
            }
            // Rows are always emptied here, even for a reused table, so each new form starts with
            // no cached taxpayers.
            dt.Rows.Clear();
            znsbData = dt;
        }
        string nsrsbh;
        public string Nsrsbh
        {
            get { return nsrsbh; }
            set { nsrsbh = value; }
        }
        string tdpsToken;
        public string TdpsToken
        {
            get { return tdpsToken; }
            set { tdpsToken = value; }
        }

        string uid;
        public string UID
        {
            get { return uid; }
            set { uid = value; }
        }

        /// <summary>
        /// Two string columns; handlers match on "nsrsbh" and return "data" verbatim as JSON text.
        /// </summary>
        private DataTable BuildDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("nsrsbh", typeof(string));
            dt.Columns.Add("data", typeof(string));
            return dt;
        }
        /// <summary>
        /// Registers every callable on window.znsb; each JS call is routed to the handler wired
        /// here, and handlers may run off the UI thread, which is why UI work inside them goes
        /// through SafeBeginInvoke or BeginInvoke.
        /// </summary>
        public void AddFunction()
        {
            JSObject loc = Browser.GlobalObject.AddObject("znsb");
            loc.AddFunction("addAll").Execute += new CfrV8HandlerExecuteEventHandler(ZnsbLoc_addAll);
            loc.AddFunction("getAll").Execute += new CfrV8HandlerExecuteEventHandler(Frm_ZnsbLoc_getAll);
            loc.AddFunction("update").Execute += new CfrV8HandlerExecuteEventHandler(ZnsbLoc_update);
            loc.AddFunction("delete").Execute += new CfrV8HandlerExecuteEventHandler(ZnsbLoc_delete);
            loc.AddFunction("add").Execute += new CfrV8HandlerExecuteEventHandler(ZnsbLoc_add);
            loc.AddFunction("get").Execute += new CfrV8HandlerExecuteEventHandler(ZnsbLoc_get);
            loc.AddFunction("loginTdps").Execute += new CfrV8HandlerExecuteEventHandler(Frm_ZnsbLoc_Tdps);
            loc.AddFunction("getBindNsr").Execute += new CfrV8HandlerExecuteEventHandler(Frm_ZnsbLoc_getBindNsr);
            loc.AddFunction("importCWBB").Execute += new CfrV8HandlerExecuteEventHandler(Frm_ZnsbLoc_ImportCWBB);
            loc.AddFunction("xf").Execute += new CfrV8HandlerExecuteEventHandler(Frm_ZnsbLoc_XF);
            loc.AddFunction("importJY").Execute += new CfrV8HandlerExecuteEventHandler(Frm_ZnsbLoc_importJY);
            loc.AddFunction("openTb").Execute += new CfrV8HandlerExecuteEventHandler(Frm_ZnsbLoc_openTb);
            loc.AddFunction("setCurrNsrxx").Execute += new CfrV8HandlerExecuteEventHandler(Frm_Znsb_setCurrNsrxx);

            //excel转html
            loc.AddFunction("selectFile").Execute += Frm_HSQJ_selectKmb;
            // Excel workflow order: hsqjStep1 stores file path and type, hsqjStep2 the column
            // rule, hsqjStep3 the mapping rules; the KMExcel*, hsqjBuildHtml and hsqjData calls
            // read those stored values, so they fail or use old data if called before the matching
            // step.
            loc.AddFunction("hsqjStep1").Execute += Frm_HSQJ_hsqjStep1;
            loc.AddFunction("hsqjStep2").Execute += Frm_HSQJ_hsqjStep2;
            loc.AddFunction("hsqjStep3").Execute += Frm_HSQJ_hsqjStep3;
            loc.AddFunction("hsqjKMExcelInfo").Execute += Frm_HSQJ_hsqjKMExcelInfo;
            loc.AddFunction("hsqjKMExcelHTML").Execute += Frm_HSQJ_hsqjKMExcelHTML;
            loc.AddFunction("hsqjKMExcelData").Execute += Frm_HSQJ_hsqjKMExcelData;
            loc.AddFunction("hsqjData").Execute += Frm_HSQjData;
            loc.AddFunction("hsqjBuildHtml").Execute += Frm_HSQJ_Execute;
            loc.AddFunction("hsqjUseType").Execute += Frm_HSQJ_hsqjUseType;
            loc.AddFunction("GetUID").Execute += Frm_HSQJ_GetUid;
            loc.AddFunction("ToButton").Execute += Frm_HSQJ_ToButton;

        }

        /// <summary>
        /// Lets the page report which view it navigated to so the matching nav button is
        /// highlighted; the switch runs on the UI thread because it changes control images.
        /// </summary>
        private void Frm_HSQJ_ToButton(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                String href = App.GetCefArg(e, 0);
                UIHelper.SafeBeginInvoke(this, new InvokeCall<string>((h)=> {
                    SwitchHref(h);
                }), href);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Maps a view path to its nav button using the same paths the Btn_*_Click handlers send to
        /// getView; an unknown path leaves all button images unchanged.
        /// </summary>
        private void SwitchHref(string href)
        {
            if (href == "home/index")
            {
                ReSetImage(Btn_SY);
            }
            else if (href == "jcsz/index")
            {
                ReSetImage(Btn_JCSZ);
            }
            else if (href == "znxb/index")
            {
                ReSetImage(Btn_ZNXB);
            }
            else if (href == "hsqj://hsqj/autoFill_step1.html")
            {
                ReSetImage(Btn_ZDXB);
            }
            else if (href == "sbbtx/sbbtx")
            {
                ReSetImage(Btn_SBBTX);
            }
            else if (href == "fxsm/index")
            {
                ReSetImage(Btn_FXSM);
            }
            else if (href == "wssb/wssblist")
            {
                ReSetImage(Btn_WSSB);
            }
            else if (href == "dzjs/jslist")
            {
                ReSetImage(Btn_DZJS);
            }
            else if (href == "cx/cxlist")
            {
                ReSetImage(Btn_SBJSCX);
            }
            else if (href == "bcsb/index")
            {
                ReSetImage(Btn_BCSB);
            }
        }

        /// <summary>
        /// 返回所选择的科目余额表文件类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_HSQJ_hsqjUseType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Reads the type saved by hsqjStep1; after Frm_ZnsbLoc_Load it has been reset to
                // empty for the page's host.
                String hsqj_kyme_type = Browser.Get("hsqj_kyme_type");
                e.SetReturnValue(CfrV8Value.CreateString(hsqj_kyme_type));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// 返回本机唯一标识 UID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_HSQJ_GetUid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Falls back to a fixed literal when no UID was assigned, so the page always gets
                // a non-empty string.
                e.SetReturnValue(CfrV8Value.CreateString(String.IsNullOrEmpty(this.UID) ? "abceeft1235435343" : this.UID));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Scores how well two names align character by character: each character of the shorter
        /// string found in order in the longer one adds 1 when it directly follows the previous hit
        /// and 0.2 when it does not, a miss costs 0.05, and each extra character of length
        /// difference costs 0.05. Example: "abc" against "abxc" gives 1 + 1 + 0.2 = 2.2, minus 0.05
        /// for the one extra character, so 2.15.
        /// </summary>
        private double MatchScore(string tag, string source)
        {
            double sum = 0;
            string temp;
            // Swapping puts the shorter string in tag, so the score does not depend on argument
            // order.
            if (tag.Length > source.Length)
            {
                temp = tag;
                tag = source;
                source = temp;
            }

            // Start at -1 so a hit at position 0 counts as adjacent (-1 + 1 = 0).
            int lastIdx = -1;
            for (int i = 0; i < tag.Length; i++)
            {
                char c = tag[i];

                // The search restarts at the previous hit, not after it, so a repeated character
                // can land on the same position again; that is not adjacent and scores only 0.2.
                int idx = source.IndexOf(c, lastIdx < 0 ? 0 : lastIdx);
                if (idx > -1)
                {
                    if (idx == lastIdx + 1)
                    {
                        sum += 1;
                    }
                    else
                    {
                        sum += 0.2;
                    }

                    lastIdx = idx;
                }
                else
                {
                    sum -= 0.05;
                }
            }
            // Length difference is penalised once at the end, e.g. a 3-character name inside a
            // 10-character rule text loses 0.35.
            return sum - (source.Length - tag.Length) * 0.05;
        }

        /// <summary>
        /// 按规则 返回得分最高的下标
        /// </summary>
        /// <param name="rules"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int MaxIdx(List<ExportRules> rules, string name)
        {
            // Returns the index of the rule whose txt scores highest against name, or -1 when
            // rules is empty or no score exceeds 1.
            int idx = 0;
            double score = 0;
            double res = 0;
            for (int i = 0; i < rules.Count; i++)
            {
                ExportRules rule = rules[i];
                res = MatchScore(name, rule.txt);

                // Using >= means a tie goes to the later rule in the list.
                if (res >= score)
                {
                    score = res;
                    idx = i;
                }
            }

            // A best score of 1 or less (for example a single adjacent character and nothing else)
            // is treated as no match.
            return score > 1 ? idx : -1;
        }

        /// <summary>
        /// Builds the mapping HTML: one row per account from the balance sheet, then one row per
        /// child account, each with a searchable select listing every rule grouped by sheet name;
        /// an option is pre-selected when the rule's code list contains the account code. The rule
        /// list comes from JSON argument 0, and the option values are positions in that list.
        /// </summary>
        private void Frm_HSQJ_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            String json = App.GetCefArg(e, 0);
            List<ExportRules> rules = JSON.Parse<List<ExportRules>>(json);

            // File path and column rule were stored earlier by hsqjStep1 and hsqjStep2.
            String filepath = Browser.Get("hsqj_kyme_file");
            ExcelInfo info = JSON.Parse<ExcelInfo>(Browser.Get("hsqj_lie_rule"));
            // HeadRow is forced to 0 whatever the stored rule says before parsing.
            info.HeadRow = 0;
            Dictionary<String, KMItem> values = (new ParseExcel()).GetData(filepath, info);

            StringBuilder sbLeft = new StringBuilder();
            StringBuilder js = new StringBuilder("alert(1);");

            // Iteration follows the dictionary returned by GetData, so rows appear in that order.
            foreach (var item in values)
            {
                KMItem parentKm = item.Value;
                sbLeft.Append("<div class=\"kmdzb-div kmdzb-content\"><ul class=\"clearfix km-item\">");
                sbLeft.AppendFormat(@"<li><i class=""iconfont icon-jia first-i"" ></i>{0}</li><li class='hsqj-name'>{1}</li><li class='hsqj-qian'>{2}</li><li class='hsqj-qian'>{3}</li>",

                    System.Web.HttpUtility.HtmlEncode(parentKm.code), System.Web.HttpUtility.HtmlEncode(parentKm.name), System.Web.HttpUtility.HtmlEncode(parentKm.jie), System.Web.HttpUtility.HtmlEncode(parentKm.dai));
                // The select's name and id are the account code, so the page can read the chosen
                // rule index per account.
                sbLeft.AppendFormat(@"<li class=""kmdzb-content-select hsqj-name""><select name=""{0}"" id=""{0}"" lay-search ><option value="""">搜索选择</option>", System.Web.HttpUtility.HtmlEncode(parentKm.code));

                string grp = "";
                int bestIdx = MaxIdx(rules, parentKm.name);
                for (int i = 0; i < rules.Count; i++)
                {
                    ExportRules rule = rules[i];
                    // A new optgroup starts whenever sheetName changes, so rules must be ordered
                    // by sheet for each sheet to form one group; the same sheet split by another
                    // sheet appears as two groups.
                    if (rule.sheetName != grp)
                    {
                        if (i == 0)
                        {
                            sbLeft.AppendFormat("<optgroup label=\"{0}\">", System.Web.HttpUtility.HtmlEncode(rule.sheetName));
                        }
                        else
                        {
                            sbLeft.AppendFormat("</optgrop><optgroup label=\"{0}\">", System.Web.HttpUtility.HtmlEncode(rule.sheetName));
                        }

                        grp = rule.sheetName;
                    }
                    // Exact membership test on the rule's code list; several rules that list the
                    // same code all get "selected".
                    bool isOK = rule.code.Contains(parentKm.code);
                    sbLeft.AppendFormat("<option value=\"{0}\" {2}>{1}</option>", i, System.Web.HttpUtility.HtmlEncode(rule.txt), isOK ? "selected" : "");
                }

                sbLeft.AppendFormat("</select> </li></ul><div class=\"kmdzb-content-div\">");
                // Child accounts use the same layout and the same rule options as their parent,
                // inside the parent's collapsible div.
                foreach (KMItem child in parentKm.childs)
                {
                    sbLeft.Append("<ol class=\"clearfix km-item\">");
                    sbLeft.AppendFormat(@"<li><i class=""iconfont icon-baogao oneI"" ></i>{0}</li><li class='hsqj-name'>{1}</li><li class='hsqj-qian'>{2}</li><li class='hsqj-qian'>{3}</li>",
                   System.Web.HttpUtility.HtmlEncode(child.code), System.Web.HttpUtility.HtmlEncode(child.name), System.Web.HttpUtility.HtmlEncode(child.jie), System.Web.HttpUtility.HtmlEncode(child.dai));
                    sbLeft.AppendFormat("<li class=\"kmdzb-content-select hsqj-name\"><select name=\"{0}\" id=\"{0}\" lay-search ><option value=\"\">搜索选择</option>", System.Web.HttpUtility.HtmlEncode(child.code));

                    grp = "";
                    bestIdx = MaxIdx(rules, child.name);
                    for (int i = 0; i < rules.Count; i++)
                    {
                        ExportRules rule = rules[i];
                        if (rule.sheetName != grp)
                        {
                            if (i == 0)
                            {
                                sbLeft.AppendFormat("<optgroup label=\"{0}\">", System.Web.HttpUtility.HtmlEncode(rule.sheetName));
                            }
                            else
                            {
                                sbLeft.AppendFormat("</optgrop><optgroup label=\"{0}\">", System.Web.HttpUtility.HtmlEncode(rule.sheetName));
                            }

                            grp = rule.sheetName;
                        }

                        bool isOK = rule.code.Contains(child.code);
                        sbLeft.AppendFormat("<option value=\"{0}\" {2}>{1}</option>", i, System.Web.HttpUtility.HtmlEncode(rule.txt), isOK ? "selected" : "");
                    }

                    sbLeft.AppendFormat("</select> </li></ol>");
                }

                sbLeft.AppendFormat("</div></div>");
            }

            // The collected script text is embedded at the end of the returned HTML.
            sbLeft.Append("<script>");
            sbLeft.Append(js);
            sbLeft.Append("</script>");
            e.SetReturnValue(CfrV8Value.CreateString(sbLeft.ToString()));
        }

        /// <summary>
        /// Computes the values to export: for every rule that lists account codes, substitutes each
        /// account's debit and credit into the rule expression, evaluates it with ToData and adds
        /// the results into the rule's val, then returns sheet, name, index and val for those rules
        /// as JSON.
        /// </summary>
        private void Frm_HSQjData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string path = Browser.Get("hsqj_kyme_file");
                ExcelInfo info = JSON.Parse<ExcelInfo>(Browser.Get("hsqj_lie_rule"));
                info.HeadRow = 0;

                ParseExcel pe = new ParseExcel();
                // Unlike the other Excel handlers this uses GetDataDict, and lookups below go by
                // account code.
                Dictionary<String, KMItem> dictKMItem = pe.GetDataDict(path, info);
                // Rules come from the value saved by hsqjStep3, not from the call arguments.
                var rules = JSON.Parse<List<ExportRules>>(Browser.Get("hsqj_rule"));
                
                foreach (ExportRules km in rules)
                {
                    // Rules with an empty code list get no value and are left out of the export
                    // list.
                    if (km.code.Count > 0)
                    {
                        foreach (string key in km.code)
                        {
                            KMItem kmItem;
                            // 余额表里没有的科目不计
                            if (!dictKMItem.TryGetValue(key, out kmItem))
                            {
                                continue;
                            }
                            // Example: exp "{jie}-{dai}" with jie "500" and dai "200" becomes
                            // "500-200", which ToData turns into 300.
                            String exp = km.exp.Replace("{jie}", kmItem.jie).Replace("{dai}", kmItem.dai);

                            // val is a running string total; it starts from whatever val the
                            // stored rule already had (empty counts as 0), so each matched code
                            // adds to it.
                            km.val = ((String.IsNullOrEmpty(km.val) ? 0 : double.Parse(km.val)) + this.ToData(exp)).ToString();
                        }
                    }
                }

                List<ExportItem> exports = new List<ExportItem>();
                foreach (ExportRules km in rules)
                {
                    if (km.code.Count > 0)
                    {
                        ExportItem ei = new ExportItem();
                        ei.sheet = km.sheet;
                        ei.name = km.name;
                        ei.index = km.index;
                        ei.val = km.val;

                        exports.Add(ei);
                    }
                }
                e.SetReturnValue(CfrV8Value.CreateString(JSON.ToJSON(exports)));
            }
            catch (Exception ex)
            {
                e.SetReturnValue("{}");
                ABC.Tools.Log.Write(ex);
                // The user message is chosen by looking for a fixed phrase in the exception
                // message; any other failure gets the save-as-97-2003 advice.
                if (ex.Message.Contains("Excel文件被占用"))
                {
                    UIHelper.SafeBeginInvoke(this, () => { Msg.Error("您选择的科目余额表文件被其他程序打开占用\r\n\r\n无法读取，请关闭其他程序再试！"); });
                }
                else
                {
                    UIHelper.SafeBeginInvoke(this, () => { Msg.Error("您选择的Excel文件无法打开\r\n\r\n请您将Excel文件另存为97-2003格式的Excel文件\r\n\r\n再重试！"); });
                }
            }
        }

        /// <summary>
        /// Sums the signed numbers found in a substituted expression after removing thousands
        /// separators and folding double signs. Example: "1,200.50--300" becomes "1200.50+300"; the
        /// matches "1200.50" and "+300" are each parsed with their sign and added, giving 1500.5.
        /// </summary>
        private double ToData(string exp)
        {
            double res = 0;
            // 减去负数记作加、加上负数记作减，每个数只带一个符号
            MatchCollection mc = reg.Matches(exp.Replace(",", "").Replace("--", "+").Replace("+-", "-"));

            foreach (Match match in mc)
            {
                // The sign test looks at the second character when the match is longer than one
                // character and at the first otherwise.
                var s = match.Groups[0].Value.Length > 1 ? match.Groups[0].Value[1] : match.Groups[0].Value[0];
                if (s == '-')
                {
                    res -= double.Parse(match.Groups[0].Value);
                }
                else
                {
                    res += double.Parse(match.Groups[0].Value);
                }
            }

            return res;
        }

        /// <summary>
        /// Parses the stored file with the stored column rule and returns the parsed accounts as
        /// JSON; on failure it returns "{}" and shows an error box.
        /// </summary>
        private void Frm_HSQJ_hsqjKMExcelData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string path = Browser.Get("hsqj_kyme_file");
                ExcelInfo info = JSON.Parse<ExcelInfo>(Browser.Get("hsqj_lie_rule"));
                info.HeadRow = 0;

                ParseExcel pe = new ParseExcel();
                Dictionary<String, KMItem> dictKMItem = pe.GetData(path, info);
                e.SetReturnValue(CfrV8Value.CreateString(JSON.ToJSON(dictKMItem)));
            }
            catch (Exception ex)
            {
                e.SetReturnValue("{}");
                ABC.Tools.Log.Write(ex);
                if (ex.Message.Contains("Excel文件被占用"))
                {
                    UIHelper.SafeBeginInvoke(this, () => { Msg.Error("您选择的科目余额表文件被其他程序打开占用\r\n\r\n无法读取，请关闭其他程序再试！"); });
                }
                else
                {
                    UIHelper.SafeBeginInvoke(this, () => { Msg.Error("您选择的Excel文件无法打开\r\n\r\n请您将Excel文件另存为97-2003格式的Excel文件\r\n\r\n再重试！"); });
                }
            }
        }

        /// <summary>
        /// Step 2: saves the column rule JSON from the page for later parsing calls.
        /// </summary>
        private void Frm_HSQJ_hsqjStep2(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                String rule_Lie = App.GetCefArg(e, 0);
                Browser.Set("hsqj_lie_rule", rule_Lie);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Step 3: saves the mapping rules JSON that hsqjData reads.
        /// </summary>
        private void Frm_HSQJ_hsqjStep3(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                String rules = App.GetCefArg(e, 0);
                Browser.Set("hsqj_rule", rules);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Converts the stored Excel file to HTML data for preview; failures are not logged here,
        /// only shown to the user.
        /// </summary>
        private void Frm_HSQJ_hsqjKMExcelHTML(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                String path = Browser.Get("hsqj_kyme_file");

                ExcelToHtml eth = new ExcelToHtml();

                HtmlData hd = eth.GetHtmlData(path);

                e.SetReturnValue(CfrV8Value.CreateString(JSON.ToJSON(hd)));
            }
            catch (Exception ex)
            {
                e.SetReturnValue("{}");
                if (ex.Message.Contains("Excel文件被占用"))
                {
                    UIHelper.SafeBeginInvoke(this, () => { Msg.Error("您选择的科目余额表文件被其他程序打开占用\r\n\r\n无法读取，请关闭其他程序再试！"); });
                }
                else
                {
                    UIHelper.SafeBeginInvoke(this, () => { Msg.Error("您选择的Excel文件无法打开\r\n\r\n请您将Excel文件另存为97-2003格式的Excel文件\r\n\r\n再重试！"); });
                }
            }
        }

        /// <summary>
        /// Reads the stored file's sheet information via ParseExcel.Import and returns it as JSON.
        /// </summary>
        private void Frm_HSQJ_hsqjKMExcelInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                String path = Browser.Get("hsqj_kyme_file");
                ParseExcel pe = new ParseExcel();
                ExcelInfo info = pe.Import(path);

                e.SetReturnValue(CfrV8Value.CreateString(JSON.ToJSON(info)));
            }
            catch (Exception ex)
            {
                e.SetReturnValue("{}");
                ABC.Tools.Log.Write(ex);
                if (ex.Message.Contains("Excel文件被占用"))
                {
                    UIHelper.SafeBeginInvoke(this, () => { Msg.Error("您选择的科目余额表文件被其他程序打开占用\r\n\r\n无法读取，请关闭其他程序再试！"); });
                }
                else
                {
                    UIHelper.SafeBeginInvoke(this, () => { Msg.Error("您选择的Excel文件无法打开\r\n\r\n请您将Excel文件另存为97-2003格式的Excel文件\r\n\r\n再重试！"); });
                }
            }
        }

        /// <summary>
        /// Step 1: saves the chosen file path and its type; every later Excel call reads the path
        /// from here.
        /// </summary>
        private void Frm_HSQJ_hsqjStep1(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                String path = App.GetCefArg(e, 0);
                String type = App.GetCefArg(e, 1);

                Browser.Set("hsqj_kyme_file", path);
                Browser.Set("hsqj_kyme_type", type);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Opens the Excel file dialog on the UI thread and, on OK, calls the page function named
        /// in argument 1 with the file path and the type from argument 0; cancelling calls nothing.
        /// </summary>
        private void Frm_HSQJ_selectKmb(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string type = App.GetCefArg(e, 0);
                string funcName = App.GetCefArg(e, 1);
                UIHelper.SafeBeginInvoke(this, new InvokeCall<string, string>((t, c) =>
                {
                    // Ofd_Select only offers .xls and .xlsx files, per its designer filter.
                    if (Ofd_Select.ShowDialog() == DialogResult.OK)
                    {
                        var fileName = Ofd_Select.FileName;
                        Browser.ExecuteJavascript(String.Format("{0}('{1}','{2}')", c, System.Web.HttpUtility.JavaScriptStringEncode(fileName), System.Web.HttpUtility.JavaScriptStringEncode(t)));
                    }
                }), type, funcName);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Shows the current taxpayer in the footer and publishes the name to the page as
        /// window.loc_nsrmc; an empty identification number is shown as "无".
        /// </summary>
        private void Frm_Znsb_setCurrNsrxx(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {

                var shxy = App.GetCefArg(e, 0);
                var nsrmc = App.GetCefArg(e, 1);
                var nsrsbh = App.GetCefArg(e, 2);
                var info = string.Format("社会信用代码：{0}     纳税人识别号：{1}     纳税人名称：{2}", shxy, (String.IsNullOrEmpty(nsrsbh) ? "无" : nsrsbh), nsrmc);
                // The name is JavaScript-escaped because it is placed inside a single-quoted
                // string literal.
                Browser.ExecuteJavascript(String.Format("window.loc_nsrmc = '{0}';", System.Web.HttpUtility.JavaScriptStringEncode(nsrmc)));
                UIHelper.SafeBeginInvoke(this, new InvokeCall<string>((state) =>
                {
                    this.Pan_Footer.Text = info;
                }), info);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Opens a report URL in a modal Frm_Znsb_Tb that shares this form's browser and UID; the
        /// title defaults to "报表" when empty.
        /// </summary>
        private void Frm_ZnsbLoc_openTb(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string url = App.GetCefArg(e, 0);
                string title = App.GetCefArg(e, 1);
                UIHelper.SafeInvoke(this, () =>
                    {
                        try
                        {
                            // Errors inside the UI-thread work are logged here because the outer
                            // catch cannot see them.
                            ALLETRO.Znsb.Frm_Znsb_Tb tb = new Znsb.Frm_Znsb_Tb(url, Browser, String.IsNullOrEmpty(title) ? "报表" : title);
                            tb.UID = this.UID;
                            this.SendToBack();
                            tb.ShowDialog();

                        }
                        catch (Exception ex)
                        {
                            Log.Write(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Fetches sales detail data for a taxpayer and period, then calls the page callback named
        /// in argument 5 (default "importCallBack") with the data and any error text.
        /// </summary>
        private void Frm_ZnsbLoc_importJY(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string nsrsbh = App.GetCefArg(e, 0);
                string shxydm = App.GetCefArg(e, 1);
                string time_beg = App.GetCefArg(e, 2);
                string time_end = App.GetCefArg(e, 3);
                string name = App.GetCefArg(e, 4);
                // Writes the shared callback field also used by importCWBB, so the last of the two
                // calls decides which function later results go to.
                ImportCWBBCallBack = App.GetCefArg(e, 5);
                ImportCWBBCallBack = string.IsNullOrEmpty(ImportCWBBCallBack) ? "importCallBack" : ImportCWBBCallBack;
                string errorMsg = "";
                UIHelper.SafeBeginInvoke(this, () =>
                    {
                        try
                        {
                            // Runs on the UI thread; errorMsg is filled through the ref parameter
                            // before the callback is built.
                            var data = tdpsclient.CWBBImport.ImportXSMX.GetData(nsrsbh, shxydm, time_beg, time_end, name, ref errorMsg);
                            this.Browser.ExecuteJavascript(String.Format("{0}('{1}','{2}')", this.ImportCWBBCallBack, System.Web.HttpUtility.JavaScriptStringEncode(data), System.Web.HttpUtility.JavaScriptStringEncode(errorMsg)));
                        }
                        catch (Exception ex) { Log.Write(ex); }
                    });
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Opens a payment page in the browser: the access token, user token and UID are joined
        /// with "|", DES-encrypted with the configured key, URL-encoded into "p", and the taxpayer
        /// number is appended.
        /// </summary>
        private void Frm_ZnsbLoc_XF(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string nsrsbh = App.GetCefArg(e, 0);

                string uh = String.Format("{0}|{1}|{2}", Vars.AccessToken["token"], Vars.UserToken, UID);
                string url = Config.ZXZF + "?p=" + System.Web.HttpUtility.UrlEncode(Safe.EncryptDES(uh, Config.ZXZFDESPWD)) + "&nsrsbh=" + nsrsbh;

                UIHelper.SafeBeginInvoke(this, new InvokeCall<String>((s) =>
                {
                    App.OpenInBrowser(s, this.Browser);
                }), url);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }
        /// <summary>
        /// Name of the page function that receives import results; set by importCWBB and importJY,
        /// read when results arrive.
        /// </summary>
        public string ImportCWBBCallBack = "";

        /// <summary>
        /// Shows the import dialog for a taxpayer on the UI thread; when the dialog raises
        /// WriteExcelData, Frm_WriteExcelData forwards the result to the stored callback. Errors
        /// here are swallowed without logging.
        /// </summary>
        private void Frm_ZnsbLoc_ImportCWBB(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string nsrsbh = App.GetCefArg(e, 0);
                ImportCWBBCallBack = App.GetCefArg(e, 1);
                ImportCWBBCallBack = string.IsNullOrEmpty(ImportCWBBCallBack) ? "importCallBack" : ImportCWBBCallBack;
                //接收数据
                this.BeginInvoke(new Action<string>((s) =>
                {
                    // The dialog is kept in a field so the result handler can close it.
                    frm = new tdpsclient.CWBBImport.FrmImport(s);
                    frm.WriteExcelData += new tdpsclient.CWBBImport.WriteData(Frm_WriteExcelData);
                    frm.ShowDialog();
                }), nsrsbh);
            }
            catch { }
        }

        /// <summary>
        /// Import dialog from the last importCWBB call; null until the first one.
        /// </summary>
        tdpsclient.CWBBImport.FrmImport frm = null;

        /// <summary>
        /// Closes the import dialog if it is still open, then calls the callback with the data
        /// first and the report name second.
        /// </summary>
        private void Frm_WriteExcelData(string reportName, string excelData)
        {
            if (frm != null && !frm.IsDisposed)
            {
                frm.Close();
            }
            Browser.ExecuteJavascript(String.Format("{0}('{1}','{2}')", this.ImportCWBBCallBack, System.Web.HttpUtility.JavaScriptStringEncode(excelData), System.Web.HttpUtility.JavaScriptStringEncode(reportName)));
        }

        /// <summary>
        /// Joins the stored "data" strings into a JSON array text without re-parsing them, e.g. two
        /// rows give "[{...},{...}]" and an empty table gives "[]".
        /// </summary>
        private void Frm_ZnsbLoc_getAll(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                StringBuilder res = new StringBuilder("[");

                for (int i = 0; i < this.znsbData.Rows.Count; i++)
                {
                    DataRow dr = this.znsbData.Rows[i];

                    res.Append(dr["data"]);

                    if (i != this.znsbData.Rows.Count - 1)
                    {
                        res.Append(",");
                    }
                }
                res.Append("]");

                e.SetReturnValue(CfrV8Value.CreateString(res.ToString()));

            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Returns the bound taxpayer list: normally the "list" member of the "bind-dzsb" value
        /// stored for the server host (empty string if missing), and in "hdcs" run mode the
        /// contents of binds.conf next to the executable, or an empty string when that file does
        /// not exist.
        /// </summary>
        private void Frm_ZnsbLoc_getBindNsr(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string content = "";
                if (Vars.Get<string>("run-type") != "hdcs")
                {
                    var host = (new Uri(Config.SERVERURL)).DnsSafeHost;
                    content = App.Get(host, "bind-dzsb");

                    var res = JSON.Parse<JavaScriptObject>(content);
                    string ret = "";
                    if (res != null && res["list"] != null)
                    {
                        ret = JavaScriptConvert.SerializeObject(res["list"]);
                    }

                    e.SetReturnValue(CfrV8Value.CreateString(ret));
                }
                else
                {

                    // content is still empty in this branch, so the file read is the only source.
                    if (String.IsNullOrEmpty(content))
                    {
                        string file = Path.Combine(Application.StartupPath, "binds.conf");
                        if (File.Exists(file))
                        {
                            content = File.ReadAllText(file);
                        }
                    }
                    e.SetReturnValue(CfrV8Value.CreateString(content));
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Logs into the tdps service for a taxpayer and returns the login token when the response
        /// code is "2000", otherwise an empty string.
        /// </summary>
        private void Frm_ZnsbLoc_Tdps(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {

                string sbh = App.GetCefArg(e, 0);
                string uname = App.GetCefArg(e, 1);

                var loginResult = ABC.Tools.SOAClient.GetInstance(Vars.UserToken).LoginTdps(sbh, uname, "");
                string token = "";
                if (loginResult["code"].ToString() == "2000")
                {
                    token = (loginResult["data"] as JavaScriptObject)["logintoken"].ToString();
                }

                e.SetReturnValue(CfrV8Value.CreateString(token));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Returns the cached JSON for the first row with a matching taxpayer number; when none
        /// matches no return value is set.
        /// </summary>
        private void ZnsbLoc_get(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                string nsrsbh = App.GetCefArg(e, 0);

                for (int i = 0; i < this.znsbData.Rows.Count; i++)
                {
                    DataRow dr = this.znsbData.Rows[i];

                    if (dr["nsrsbh"].ToString() == nsrsbh)
                    {
                        e.SetReturnValue(CfrV8Value.CreateString(dr["data"].ToString()));
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Replaces the whole cache from a JSON array of objects, keying each row by its "nsrsbh"
        /// member.
        /// </summary>
        private void ZnsbLoc_addAll(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // The table is cleared before parsing, so a failed parse or a non-object element
                // leaves it empty or only partly filled, and the exception is logged.
                this.znsbData.Rows.Clear();
                JavaScriptArray bindInfo = JSON.Parse<JavaScriptArray>(e.Arguments[0].StringValue);
                if (bindInfo != null)
                {
                    for (int a = 0; a < bindInfo.Count; a++)
                    {
                        JavaScriptObject o = bindInfo[a] as JavaScriptObject;

                        this.znsbData.Rows.Add(new object[] { o["nsrsbh"], JavaScriptConvert.SerializeObject(o) });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Returns the member value, or null when the key is absent instead of throwing.
        /// </summary>
        public Object GetData(JavaScriptObject j,string name)
        {
            if (j.ContainsKey(name)) {
                return j[name];
            }
            return null;
        }

        /// <summary>
        /// Replaces the first row whose taxpayer number matches the object's; if none matches,
        /// nothing is added.
        /// </summary>
        private void ZnsbLoc_update(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                JavaScriptObject jo = JSON.Parse<JavaScriptObject>(App.GetCefArg(e, 0));

                for (int i = 0; i < this.znsbData.Rows.Count; i++)
                {
                    DataRow dr = this.znsbData.Rows[i];
                    if (dr["nsrsbh"].ToString() == jo["nsrsbh"].ToString())
                    {
                        this.znsbData.Rows[i].ItemArray = new object[] { jo["nsrsbh"], JavaScriptConvert.SerializeObject(jo) };
                        break;
                    }
                }


            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Removes only the first row with the given taxpayer number.
        /// </summary>
        private void ZnsbLoc_delete(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                String nsrsbh = App.GetCefArg(e, 0);

                for (int i = 0; i < this.znsbData.Rows.Count; i++)
                {
                    DataRow dr = this.znsbData.Rows[i];
                    if (dr["nsrsbh"].ToString() == nsrsbh)
                    {
                        this.znsbData.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Upsert: drops the first existing row for the same taxpayer number and appends the new
        /// one, so an updated entry moves to the end of the table.
        /// </summary>
        private void ZnsbLoc_add(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                JavaScriptObject jo = JSON.Parse<JavaScriptObject>(e.Arguments[0].StringValue);

                for (int i = 0; i < this.znsbData.Rows.Count; i++)
                {
                    DataRow dr = this.znsbData.Rows[i];
                    if (dr["nsrsbh"].ToString() == jo["nsrsbh"].ToString())
                    {
                        this.znsbData.Rows.RemoveAt(i);
                        break;
                    }
                }

                this.znsbData.Rows.Add(new object[] { jo["nsrsbh"], JavaScriptConvert.SerializeObject(jo) });

            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        #endregion

        /// <summary>
        /// Builds controls, embeds the browser, applies the saved skin color, then prepares the
        /// cache and registers the JS functions before the page loads.
        /// </summary>
        public Frm_HSQJ(String url)
        {
            Url = String.IsNullOrEmpty(url) ? Config.HSQJURL + "hsqj-accept/wssb/common/login.html" : url;
            // Must run before the browser is added because Pan_Body is created here.
            InitializeComponent();

            Browser = new CefBrowser(this);
            this.Browser.Dock = DockStyle.Fill;
            this.Pan_Body.Controls.Add(this.Browser);

            string color = App.Get("", "skin", "");

            if (String.IsNullOrEmpty(color))
            {
                color = "#00BCD5";
            }
            // The saved color must have at least six hex digits after trimming '#'; "#00BCD5"
            // gives r 0x00 = 0, g 0xBC = 188, b 0xD5 = 213.
            string strColor = color.Trim(new char[] { '#' });
            byte r = Safe.FromHex(strColor.Substring(0, 2))[0];
            byte g = Safe.FromHex(strColor.Substring(2, 2))[0];
            byte b = Safe.FromHex(strColor.Substring(4, 2))[0];
            Color drawColor = Color.FromArgb(r, g, b);

            // Tints the Metro style from the skin color, using it for both generator colors.
            StyleManager st = new StyleManager();
            st.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(drawColor, drawColor);
            st.ManagerColorTint = drawColor;

            var loc = Browser.GlobalObject["loc"] as JSObject;




            // Cache first, then functions, so handlers never see a null znsbData.
            IniDataTable();
            AddFunction();

        }
        /// <summary>
        /// Types "1" and "2" both hide the basic settings, smart check, auto check and risk scan
        /// buttons; "0", empty or any other value changes nothing.
        /// </summary>
        public void ApplyTypeVisibility()
        {
            if (!String.IsNullOrEmpty(Sdstype))
            {
                if (Sdstype == "0")
                {
                }
                else if (Sdstype == "1")
                {
                    ////年度申报 隐藏基础资料  表单同行  辅助工具 的报表填写
                    this.Btn_JCSZ.Visible = false;
                    this.Btn_ZNXB.Visible = false;
                    this.Btn_ZDXB.Visible = false;

                    this.Btn_FXSM.Visible = false;
                }
                else if (Sdstype == "2")
                {

                    ////年度申报 隐藏基础资料  表单同行  辅助工具 的报表填写
                    this.Btn_JCSZ.Visible = false;
                    this.Btn_ZNXB.Visible = false;
                    this.Btn_ZDXB.Visible = false;

                    this.Btn_FXSM.Visible = false;
                }
            }

        }
        /// <summary>
        /// Runs after the constructor, so Sdstype, UID, Nsrsbh and TdpsToken must be set by the
        /// caller before the form is shown.
        /// </summary>
        private void Frm_ZnsbLoc_Load(object sender, EventArgs e)
        {
            ApplyTypeVisibility();
            JavaScriptObject jo = new JavaScriptObject();
            jo["uid"] = UID;
            jo["nsrsbh"] = Nsrsbh;
            jo["token"] = TdpsToken;
            // Outside "hdcs" mode the uid, taxpayer number and token are packed into the start URL
            // via SelUrl with the app time; in "hdcs" mode the plain URL is loaded.
            if (Vars.Get<string>("run-type") != "hdcs")
            {
                Browser.LoadUrl(ABC.Tools.Safe.SelUrl(Url, jo, App.Time));
            }
            else
            {
                Browser.LoadUrl(Url);
            }
            // Clears the saved Excel file and type for the page's host so a new session does not
            // reuse an old selection; a URL that cannot be parsed skips this silently.
            try
            {
                string host = (new Uri(Url)).Host;
                App.Set(host, "hsqj_kyme_file", "");
                App.Set(host, "hsqj_kyme_type", "");

            }
            catch { }

            Application.DoEvents();
        }


        /// <summary>
        /// Time of the previous header press; starts at DateTime's default, so the first press
        /// always starts a drag.
        /// </summary>
        DateTime PreClickTime;

        /// <summary>
        /// A second press within 300 ms is not turned into a window drag, which leaves the
        /// DoubleClick handler free to toggle maximize.
        /// </summary>
        private void Pan_Header_MouseDown(object sender, MouseEventArgs e)
        {
            DateTime now = DateTime.Now;

            if ((now - PreClickTime).TotalMilliseconds < 300)
            {

            }
            else
            {
                ABC.Tools.Win32.MoveWindow(this);
            }
            PreClickTime = now;
        }

        /// <summary>
        /// Double-clicking the header toggles between maximized and normal.
        /// </summary>
        private void Pan_Header_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Own resource manager so nav button images can be reloaded after InitializeComponent has
        /// finished.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_HSQJ));

        /// <summary>
        /// Highlights one nav button by giving every button its normal image and then the chosen
        /// one its hover image, then re-lays out and repaints.
        /// </summary>
        private void ReSetImage(ButtonItem btn)
        {

            // Every item in Item_Nav is a ButtonItem, as set up in the designer, so the loop cast
            // holds.
            foreach (ButtonItem item in this.Item_Nav.Items)
            {
                item.Image = (Image)resources.GetObject(item.Name + ".Image");
            }

            // The hover image doubles as the selected look, so the active button keeps it after
            // the mouse leaves.
            btn.Image = (Image)resources.GetObject(btn.Name + ".HoverImage");

            this.Item_Nav.RecalcLayout();
            this.Pan_Body.Refresh();
            this.Browser.Refresh();
        }



        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_SY_Click(object sender, EventArgs e)
        {
            // Each nav button highlights itself and asks the page's getView to load its view into
            // "infodiv"; the paths must stay in step with SwitchHref.
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('home/index','infodiv')");
        }

        /// <summary>
        /// 基础设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_JCSZ_Click(object sender, EventArgs e)
        {
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('jcsz/index','infodiv')");
        }

        /// <summary>
        /// 智能校表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_ZNXB_Click(object sender, EventArgs e)
        {
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('znxb/index','infodiv')");
        }

        /// <summary>
        /// 自动校表 
        /// </summary>
        private void Btn_ZDXB_Click(object sender, EventArgs e)
        {
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('hsqj://hsqj/autoFill_step1.html','infodiv')");
        }

        /// <summary>
        /// 申报表同行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_SBBTX_Click(object sender, EventArgs e)
        {
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('sbbtx/sbbtx','infodiv')");
        }

        /// <summary>
        /// 风险扫描
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_FXSM_Click(object sender, EventArgs e)
        {
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('fxsm/index','infodiv')");
        }

        /// <summary>
        /// 我申报的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_WSSB_Click(object sender, EventArgs e)
        {
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('wssb/wssblist','infodiv')");
        }

        /// <summary>
        /// 申报进度查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_SBJSCX_Click(object sender, EventArgs e)
        {
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('cx/cxlist','infodiv')");
        }

        /// <summary>
        /// 报错申报
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_BCSB_Click(object sender, EventArgs e)
        {
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('bcsb/index','infodiv')");
        }

        /// <summary>
        /// Same pattern as the other nav buttons, loading the list under "dzjs/jslist".
        /// </summary>
        private void Btn_DZJS_Click(object sender, EventArgs e)
        {
            ReSetImage(sender as ButtonItem);
            Browser.ExecuteJavascript("getView('dzjs/jslist','infodiv')");
        }




    }
}
