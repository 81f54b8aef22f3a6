/*
 * Value produced for one report item, keyed by sheet, name and index.
 */
namespace ALLETRO.HSQJ
{
    /// <summary>
    /// 返回给页面的报表项目取数结果
    /// </summary>
    public class ExportItem
    {
        public string sheet;
        public string name;
        public string index;
        public string val;
    }
}
