// Stand-in for the maker's financial-statement import dialog (tdpsclient.CWBBImport.FrmImport): the user picks an
// .xls, its first sheet is read with NPOI into JSON rows (one array of cell texts per row) and WriteExcelData is
// raised with the sheet name and that JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace tdpsclient.CWBBImport
{
    public delegate void WriteData(string reportName, string excelData);

    public class FrmImport : Form
    {
        public event WriteData WriteExcelData;

        public FrmImport(string nsrsbh)
        {
            Text = "导入财务报表";
            Width = 420;
            Height = 160;
            StartPosition = FormStartPosition.CenterParent;
            Button select = new Button { Text = "选择财务报表文件(.xls)...", Dock = DockStyle.Bottom, Height = 36 };
            select.Click += (s, e) => SelectFile();
            Controls.Add(new Label { Text = "纳税人识别号：" + nsrsbh, Dock = DockStyle.Fill, Padding = new Padding(12) });
            Controls.Add(select);
        }

        private void SelectFile()
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "Excel 97-2003 (*.xls)|*.xls" })
            {
                if (ofd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                string sheetName;
                string json;
                try
                {
                    IWorkbook book;
                    using (FileStream fs = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        book = new HSSFWorkbook(fs);
                    }
                    ISheet sheet = book.GetSheetAt(0);
                    DataFormatter fmt = new DataFormatter();
                    IFormulaEvaluator eval = book.GetCreationHelper().CreateFormulaEvaluator();
                    List<List<string>> rows = new List<List<string>>();
                    for (int r = 0; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        List<string> cells = new List<string>();
                        for (int c = 0; row != null && c < row.LastCellNum; c++)
                        {
                            cells.Add(fmt.FormatCellValue(row.GetCell(c), eval));
                        }
                        rows.Add(cells);
                    }
                    sheetName = sheet.SheetName;
                    json = JsonConvert.SerializeObject(rows);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "无法读取该文件，请另存为97-2003格式的Excel文件再试。\r\n" + ex.Message, Text);
                    return;
                }
                WriteExcelData?.Invoke(sheetName, json);
            }
        }
    }
}
