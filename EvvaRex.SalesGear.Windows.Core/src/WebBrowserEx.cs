using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
    /// <summary>
    /// The report preview's browser (035 HtmlPreview): printing with or without the print dialog and
    /// zooming the page. The print template the callers pass is an Internet Explorer print template,
    /// which the WinForms browser can't apply; the page prints as shown.
    /// </summary>
    public class WebBrowserEx : WebBrowser
    {
        public void Print(object template)
        {
            Print();
        }

        public void ShowPrintDialog(object template)
        {
            ShowPrintDialog();
        }

        /// <summary>
        /// factor is the zoom in percent, 100 being the page's own size.
        /// </summary>
        public void Zoom(int factor)
        {
            if (Document != null && Document.Body != null)
                Document.Body.Style = "zoom: " + factor + "%";
        }
    }
}
