/*
 * Displays a report's HTML in an embedded browser and lets the caller print it, save it as PDF,
 * zoom it and flag changed data. Activate loads the report into the browser and keeps the same
 * HTML in _html, which Save converts, so Save needs Activate to have run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;

namespace EvvaRex.SalesGear.Windows.Shared
{
    public class ReportSubjView : EvvaRex.SalesGear.Windows.Core.SubjectView<IReport> { }

    public partial class HtmlPreview : ReportSubjView, IHtmlPreview
    {
        /// <summary>
        /// Set only by Activate; null before then.
        /// </summary>
        string _html;
        public HtmlPreview()
            : base()
        {
            InitializeComponent();
        }

        public override void Activate(IReport subject)
        {
            Text = "Report - " + subject.Description;
            // Processes pending window messages so the new title can be handled before the load
            // starts.
            Application.DoEvents();
            // A browser reporting major version 7 or higher takes the HTML through DocumentText;
            // older ones navigate to a blank page and have the HTML written into that document.
            if (wbPreview.Version.Major >= 7)
                wbPreview.DocumentText = subject.Data;
            else
            {
                wbPreview.Navigate("about:Blank");
                wbPreview.Document.Write(subject.Data);
                wbPreview.Refresh();
            }
            _html = subject.Data;
            Application.DoEvents();
        }


        public void Print(bool quick)
        {
            // Resolved against the startup folder, so the template must ship in a misc folder
            // beside the executable.
            object url = System.IO.Path.Combine(Application.StartupPath, "misc\\PrintTemplate.html");
            if (quick)
                wbPreview.Print(url);
            else
                wbPreview.ShowPrintDialog(url);
        }

        public void Save(ref string path)
        {
            // The ref path comes back with a .pdf extension, for example report.html becomes
            // report.pdf.
            path = System.IO.Path.ChangeExtension(path, "pdf");
            //Multiplying by 0.88 is a hack to ensure that the HTML to PDF renderer gets the correct page size to format something
            //that will show all the important portions of the page
            Winnovative.WnvHtmlConvert.PdfConverter pdfConverter = new Winnovative.WnvHtmlConvert.PdfConverter();
            float dpix, dpiy;
            using (Graphics gfx = this.CreateGraphics())
            {
                dpix = gfx.DpiX;
                dpiy = gfx.DpiY;
            }

            pdfConverter.PdfDocumentOptions.PdfPageSize = Winnovative.WnvHtmlConvert.PdfPageSize.A4;
            pdfConverter.PdfDocumentOptions.PdfPageOrientation = Winnovative.WnvHtmlConvert.PDFPageOrientation.Portrait;
            pdfConverter.PdfDocumentOptions.PdfCompressionLevel = Winnovative.WnvHtmlConvert.PdfCompressionLevel.Normal;
            pdfConverter.PdfDocumentOptions.GenerateSelectablePdf = true;
            pdfConverter.PdfDocumentOptions.ShowFooter = false;
            pdfConverter.PdfDocumentOptions.ShowHeader = false;
            pdfConverter.PdfDocumentOptions.BottomMargin = 30;
            pdfConverter.PdfDocumentOptions.TopMargin = 30;
            pdfConverter.PdfDocumentOptions.LeftMargin = 30;
            pdfConverter.PdfDocumentOptions.RightMargin = 30;
            // 8.3 inches is about the A4 width, times horizontal DPI, times 0.88: at 96 DPI, 8.3 ×
            // 96 × 0.88 = 701.184, truncated to 701 pixels.
            pdfConverter.PageWidth = (int)(8.3 * dpix * 0.88);

            // set the license key
            pdfConverter.LicenseKey = "YOUR_LICENSE_KEY";
            pdfConverter.SavePdfFromHtmlStringToFile(_html, path);
        }

        public void Zoom(int factor)
        {
            wbPreview.Zoom(factor);
        }

        public void DataChanged(bool changed)
        {
            mbNote.ToggleMessage(changed);
        }
    }
}
