/*
 * Account row from ParseExcel; jie and dai hold amount text, "0" when the column or cell is empty.
 */
using System.Collections.Generic;

namespace ALLETRO.HSQJ
{
    /// <summary>
    /// 科目余额表中的一个科目；一级科目的 childs 为其下级科目
    /// </summary>
    public class KMItem
    {
        public string code;
        public string name;
        public string jie;
        public string dai;
        public List<KMItem> childs = new List<KMItem>();
    }
}
