/*
 * Reuses the Chromium browser form's construction with the given URL and options, then runs its
 * own designer setup and sets the browser's Fixed flag.
 */
using Chromium;
using ALLETRO.Controls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALLETRO
{
    public partial class Frm_FeedBack : Frm_CefBrowser
    {
        public Frm_FeedBack(string initUrl = "", Dictionary<string, string> pars = null, IBrowser parent = null)
            : base(initUrl, pars, parent)
        {
            InitializeComponent();
            Browser.Fixed = true;
        }
    }
}
