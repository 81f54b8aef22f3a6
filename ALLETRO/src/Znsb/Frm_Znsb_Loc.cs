/*
 * A tax-settlement browser form that opens the given address, or the smart-accept login page under
 * Config.AYSURL when url is null or empty.
 */
using System;

namespace ALLETRO.Znsb
{
    /// <summary>
    /// 智能申报窗口（与汇算清缴窗口相同，只是服务地址和标题不同）
    /// </summary>
    public class Frm_Znsb_Loc : HSQJ.Frm_HSQJ
    {
        public Frm_Znsb_Loc(string url)
            : base(String.IsNullOrEmpty(url) ? Config.AYSURL + "smart-accept/wssb/common/login.html" : url)
        {
            this.Text = "智能申报";
        }
    }
}
