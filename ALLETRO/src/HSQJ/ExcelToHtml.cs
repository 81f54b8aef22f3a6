/*
 * Renders the first worksheet of an .xls file as an HTML table string for preview. The column
 * count is the largest LastCellNum over all rows, so every row gets the same grid width. Merged
 * regions become rowspan and colspan on their top-left cell, and the other cells they cover are
 * left out.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ALLETRO.HSQJ
{
    /// <summary>
    /// 科目余额表预览：第一个工作表转为 HTML 表格（保留合并单元格）
    /// </summary>
    public class ExcelToHtml
    {
        public HtmlData GetHtmlData(string path)
        {
            ISheet sheet = ParseExcel.Open(path).GetSheetAt(0);
            List<CellRangeAddress> merged = new List<CellRangeAddress>();
            for (int i = 0; i < sheet.NumMergedRegions; i++)
            {
                merged.Add(sheet.GetMergedRegion(i));
            }
            // LastCellNum is one past the last cell index, so it works directly as a count; e.g. a
            // widest row ending at column F gives 6.
            int cols = 0;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null && row.LastCellNum > cols)
                {
                    cols = row.LastCellNum;
                }
            }

            StringBuilder sb = new StringBuilder("<table>");
            // Rows absent from the sheet between FirstRowNum and LastRowNum still emit a tr of
            // empty cells, keeping the grid's shape.
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                sb.Append("<tr>");
                for (int c = 0; c < cols; c++)
                {
                    CellRangeAddress m = merged.Find(x => x.IsInRange(r, c));
                    // A covered cell that is not the region's top-left is already spanned by that
                    // cell.
                    if (m != null && (m.FirstRow != r || m.FirstColumn != c))
                    {
                        continue;
                    }
                    sb.Append("<td");
                    if (m != null)
                    {
                        // E.g. a region A1:C2 gives rowspan="2" colspan="3".
                        sb.AppendFormat(" rowspan=\"{0}\" colspan=\"{1}\"", m.LastRow - m.FirstRow + 1, m.LastColumn - m.FirstColumn + 1);
                    }
                    // Cell text is HTML-encoded, so characters such as < or & in the sheet cannot
                    // break the markup.
                    sb.Append(">").Append(HttpUtility.HtmlEncode(row == null ? "" : ParseExcel.CellText(row.GetCell(c)))).Append("</td>");
                }
                sb.Append("</tr>");
            }
            sb.Append("</table>");
            return new HtmlData { sheetName = sheet.SheetName, html = sb.ToString() };
        }
    }
}
