// Stand-in for DotNetBar's MetroAppForm (the library is commercial and can't be had): a borderless
// Form; the forms draw their own header with the window buttons.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Metro
{
    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
        }
    }

    public class MetroAppForm : Form
    {
        public MetroAppForm()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        public Thickness BorderThickness { get; set; }

        public bool Sizable { get; set; }
    }
}
