/*
 * A browser form opened from a parent CefBrowser, which passes title to the base form as the
 * single "title" dictionary entry; UID is a plain settable property.
 */
using ALLETRO.Controls;
using System.Collections.Generic;

namespace ALLETRO.Znsb
{
    /// <summary>
    /// 智能申报的报表填写窗口
    /// </summary>
    public class Frm_Znsb_Tb : Frm_CefBrowser
    {
        public string UID { get; set; }

        public Frm_Znsb_Tb(string url, CefBrowser parent, string title)
            : base(url, new Dictionary<string, string> { { "title", title } }, parent)
        {
        }
    }
}
