namespace ALLETRO.HSQJ
{
    /// <summary>
    /// Excel 预览：工作表名称及其单元格组成的 HTML 表格
    /// </summary>
    public class HtmlData
    {
        public string sheetName;
        public string html;
    }
}
