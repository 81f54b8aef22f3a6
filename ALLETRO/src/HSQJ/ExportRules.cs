/*
 * Field-only class with no behavior; code is a list, so one report item can draw on several
 * account codes.
 */
using System.Collections.Generic;

namespace ALLETRO.HSQJ
{
    /// <summary>
    /// 页面传来的取数规则：报表项目与其对应的科目编码、取数公式（{jie}/{dai}）
    /// </summary>
    public class ExportRules
    {
        public string txt;
        public string sheetName;
        public string sheet;
        public string name;
        public string index;
        public List<string> code = new List<string>();
        public string exp;
        public string val;
    }
}
