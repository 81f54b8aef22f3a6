/*
 * Result of ParseExcel.Import, carrying the header position and detected columns into ReadItems.
 */
using System.Collections.Generic;

namespace ALLETRO.HSQJ
{
    /// <summary>
    /// 科目余额表的列规则：表头行、所用工作表、表头标题及科目编码、科目名称、借方、贷方所在列（从 0 起，-1 为未找到）
    /// </summary>
    public class ExcelInfo
    {
        /// <summary>
        /// Last header row; reading starts here.
        /// </summary>
        public int HeadRow;
        public int SheetIndex;
        public string SheetName;
        public List<string> Titles = new List<string>();
        public int CodeCol = -1;
        public int NameCol = -1;
        public int JieCol = -1;
        public int DaiCol = -1;
    }
}
