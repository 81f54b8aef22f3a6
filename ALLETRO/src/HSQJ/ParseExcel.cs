/*
 * Reads a trial-balance workbook with NPOI's HSSF reader and turns it into account items. Import
 * scans the first 31 rows of each sheet for a header naming the account-code column, merges a
 * possible second header row into combined titles, and picks the name, debit and credit columns
 * from them. ReadItems uses that ExcelInfo to collect every later row whose code cell matches
 * codeReg; GetData and GetDataDict then key the items by code. Open and CellText are shared with
 * ExcelToHtml.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ALLETRO.HSQJ
{
    /// <summary>
    /// 读取科目余额表（97-2003 .xls）：识别表头与列，按科目编码取出各科目的借方、贷方金额
    /// </summary>
    public class ParseExcel
    {
        /// <summary>
        /// Three or more digits, then optional groups joined by '.' or '-'; e.g. 1002, 1002.01 and
        /// 2221-01-03 match, while 10 and 1002. do not.
        /// </summary>
        private static readonly Regex codeReg = new Regex(@"^\d{3,}([.\-]\d+)*$", RegexOptions.Compiled);

        /// <summary>
        /// 找到表头行，按表头标题推断科目编码、科目名称及本期借方、贷方列
        /// </summary>
        public ExcelInfo Import(string path)
        {
            IWorkbook book = Open(path);
            for (int s = 0; s < book.NumberOfSheets; s++)
            {
                ISheet sheet = book.GetSheetAt(s);
                // At most 31 rows per sheet; with FirstRowNum 0 that is rows 0 to 30.
                for (int r = sheet.FirstRowNum; r <= Math.Min(sheet.LastRowNum, sheet.FirstRowNum + 30); r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null)
                    {
                        continue;
                    }
                    int codeCol = -1;
                    // Stops at the first title with either wording; Title makes a merged header
                    // count for each column it covers.
                    for (int c = 0; c < row.LastCellNum && codeCol < 0; c++)
                    {
                        string t = Title(sheet, r, c);
                        if (t.Contains("科目编码") || t.Contains("科目代码"))
                        {
                            codeCol = c;
                        }
                    }
                    if (codeCol < 0)
                    {
                        continue;
                    }

                    ExcelInfo info = new ExcelInfo { SheetIndex = s, SheetName = sheet.SheetName, HeadRow = r, CodeCol = codeCol };
                    IRow sub = sheet.GetRow(r + 1);
                    // A second header row is assumed when the next row exists and its code cell is
                    // not an account code; if that row holds data such as 1001, the header is one
                    // row.
                    bool twoRows = sub != null && !codeReg.IsMatch(CellText(sub.GetCell(codeCol)));
                    int last = Math.Max(row.LastCellNum, twoRows ? sub.LastCellNum : (short)0);
                    for (int c = 0; c < last; c++)
                    {
                        string top = Title(sheet, r, c);
                        string low = twoRows ? Title(sheet, r + 1, c) : "";
                        // Where a merged cell spans both rows, top equals low and is not doubled;
                        // e.g. 本期发生额 over 借方 gives 本期发生额借方.
                        info.Titles.Add(low == top ? top : top + low);
                    }
                    if (twoRows)
                    {
                        info.HeadRow = r + 1;
                    }
                    info.NameCol = FindCol(info.Titles, "科目名称", null);
                    // If no title qualifies the index stays -1, and Amount then gives "0" for
                    // every row.
                    info.JieCol = FindAmountCol(info.Titles, "借");
                    info.DaiCol = FindAmountCol(info.Titles, "贷");
                    return info;
                }
            }
            // Reached only when no sheet has a code header in its scanned rows.
            throw new Exception("未找到科目编码列：" + path);
        }

        /// <summary>
        /// 一级科目（按编码），下级科目（编码以上级编码开头）在其 childs 中
        /// </summary>
        public Dictionary<string, KMItem> GetData(string path, ExcelInfo info)
        {
            Dictionary<string, KMItem> res = new Dictionary<string, KMItem>();
            foreach (KMItem km in ReadItems(path, info))
            {
                KMItem parent = null;
                // Parents are looked up only among codes already in res, by plain prefix: a
                // sub-account must follow its top-level account, and 1002.01.01 lands directly in
                // 1002's childs. A repeated code matches itself, so the second row goes into the
                // first one's childs.
                foreach (KMItem p in res.Values)
                {
                    if (km.code.StartsWith(p.code, StringComparison.Ordinal))
                    {
                        parent = p;
                        break;
                    }
                }
                if (parent == null)
                {
                    res[km.code] = km;
                }
                else
                {
                    parent.childs.Add(km);
                }
            }
            return res;
        }

        /// <summary>
        /// 所有科目及下级科目，按编码
        /// </summary>
        public Dictionary<string, KMItem> GetDataDict(string path, ExcelInfo info)
        {
            Dictionary<string, KMItem> res = new Dictionary<string, KMItem>();
            foreach (KMItem km in ReadItems(path, info))
            {
                // On duplicate codes the first row read is kept.
                if (!res.ContainsKey(km.code))
                {
                    res[km.code] = km;
                }
            }
            return res;
        }

        private List<KMItem> ReadItems(string path, ExcelInfo info)
        {
            IWorkbook book = Open(path);
            // Falls back to the first sheet when the stored index is not below NumberOfSheets.
            ISheet sheet = book.GetSheetAt(info.SheetIndex < book.NumberOfSheets ? info.SheetIndex : 0);
            List<KMItem> items = new List<KMItem>();
            for (int r = Math.Max(info.HeadRow, sheet.FirstRowNum); r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                // Missing rows read as an empty code, which fails codeReg and is skipped along
                // with header and total rows.
                string code = row == null ? "" : CellText(row.GetCell(info.CodeCol));
                if (!codeReg.IsMatch(code))
                {
                    continue;
                }
                items.Add(new KMItem
                {
                    code = code,
                    name = info.NameCol < 0 ? "" : CellText(row.GetCell(info.NameCol)),
                    jie = Amount(row, info.JieCol),
                    dai = Amount(row, info.DaiCol)
                });
            }
            return items;
        }

        private static string Amount(IRow row, int col)
        {
            string s = col < 0 ? "" : CellText(row.GetCell(col));
            // An absent column (-1) or empty cell gives "0"; other text passes through unchanged.
            return s == "" ? "0" : s;
        }

        private static int FindCol(List<string> titles, string word, string also)
        {
            for (int i = 0; i < titles.Count; i++)
            {
                // The first qualifying title wins, and any title containing 累计 is passed over.
                if (titles[i].Contains(word) && (also == null || titles[i].Contains(also)) && !titles[i].Contains("累计"))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int FindAmountCol(List<string> titles, string side)
        {
            // Tries side with 本期, then with 发生, then side alone; e.g. titles 期初借方 and 本期发生额借方 pick
            // the second for debit.
            int i = FindCol(titles, side, "本期");
            if (i < 0)
            {
                i = FindCol(titles, side, "发生");
            }
            return i < 0 ? FindCol(titles, side, null) : i;
        }

        /// <summary>
        /// 单元格标题；合并单元格取其左上角的文字
        /// </summary>
        private static string Title(ISheet sheet, int r, int c)
        {
            // The first merged region containing (r, c) redirects the read to its top-left cell.
            for (int i = 0; i < sheet.NumMergedRegions; i++)
            {
                CellRangeAddress m = sheet.GetMergedRegion(i);
                if (m.IsInRange(r, c))
                {
                    r = m.FirstRow;
                    c = m.FirstColumn;
                    break;
                }
            }
            IRow row = sheet.GetRow(r);
            // All whitespace is removed, so 科目 编码 matches 科目编码.
            return row == null ? "" : Regex.Replace(CellText(row.GetCell(c)), @"\s", "");
        }

        internal static IWorkbook Open(string path)
        {
            FileStream fs;
            try
            {
                // FileShare.Read lets other readers keep the file open, but opening fails while
                // another process holds it for writing.
                fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (IOException ex) when (!(ex is FileNotFoundException || ex is DirectoryNotFoundException))
            {
                // Missing files and folders keep their own exception types; other IO failures are
                // rewrapped with an in-use message.
                throw new IOException("Excel文件被占用：" + path, ex);
            }
            using (fs)
            {
                // The stream is closed as soon as the constructor returns; only the 97-2003 binary
                // format is parsed.
                return new HSSFWorkbook(fs);
            }
        }

        internal static string CellText(ICell cell)
        {
            if (cell == null)
            {
                return "";
            }
            // Formula cells use their cached result type, so the value last saved in the file is
            // read and nothing is recalculated.
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    // The invariant culture keeps '.' as the decimal point and adds no grouping;
                    // e.g. 1234.5 gives "1234.5".
                    return cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                case CellType.String:
                    return cell.StringCellValue.Trim();
                case CellType.Boolean:
                    return cell.BooleanCellValue ? "TRUE" : "FALSE";
                default:
                    // Blank, error and any other types read as empty text.
                    return "";
            }
        }
    }
}
