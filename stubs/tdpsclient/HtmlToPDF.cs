// Stand-in for the maker's tdpsclient HTML-to-PDF component. No served PDF package renders these Chinese HTML
// reports in a few lines, so it writes the combined HTML (CSS linked, one section per report) next to the PDF's
// path instead: <savePath>/<nsrsbh>_fxsm.html rather than <nsrsbh>_fxsm.pdf.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace tdpsclient.print
{
    public class HtmlToPDF
    {
        public void FxsmFileSave(string savePath, string cssUrl, Dictionary<string, string> reports, string nsrsbh)
        {
            Directory.CreateDirectory(savePath);
            string file = Path.Combine(savePath, ABCPrint.SafeName(nsrsbh) + "_fxsm.html");
            File.WriteAllText(file, ABCPrint.Document(cssUrl, ABCPrint.Sections(reports)), Encoding.UTF8);
            ABCPrint.ShowSaved("保存PDF", file);
        }
    }
}
