/*
 * Shows one generated RTF report in a read-only viewer and exposes printing, PDF export, paging
 * and zoom to a host. Activate loads the report's Data, goes to the first page and sets 100% zoom.
 * CurrentPage and PageCount query the viewer on every read and refresh the cached fields as a side
 * effect, and Navigate builds on them. Every viewer Action event is forwarded to RefreshRibbon.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Core;
using System.IO;

namespace EvvaRex.SalesGear.Windows.Shared
{
    /// <summary>
    /// Closes the generic SubjectView&lt;IReport&gt; into a non-generic base class that RtfPreview
    /// derives from.
    /// </summary>
    public class RtfPreviewGen : SubjectView<IReport> 
    {
        public RtfPreviewGen(): base() 
        {
        }
    }

    public partial class RtfPreview : RtfPreviewGen, IRtfPreview
    {
        #region Declarations
        /// <summary>
        /// Used only by the parameterless Save to ask the user for a target path.
        /// </summary>
        private readonly IMessagingService _messagingService;

        /// <summary>
        /// Overwritten on each read of CurrentPage or PageCount; Save declares its own local of the
        /// same name, which shadows this field.
        /// </summary>
        int _pageCount;
        int _currentPage;
        /// <summary>
        /// Set only by Activate; Zoom(int) does not update it.
        /// </summary>
        int _zoom;

        private System.ComponentModel.IContainer components;
        private CalvoTia.TE.Tern rtfViewer;
        private MessageBar mbNote;

        #endregion

        /// <summary>
        /// Invoked on every viewer Action event; when it is null, the events are ignored.
        /// </summary>
        public Action RefreshRibbon { get; set; }

        #region Construction
        public RtfPreview(IMessagingService messagingService)
        {
            _messagingService = messagingService;
            InitializeComponent();

            rtfViewer.TerCommand(744); // zoom to page
            rtfViewer.TerCommand(699); // fit to height
        }
        #endregion

        #region Implement IReportPreview Members
     
        public override void Activate(IReport subject)
        {
            // construct the title for the form using the specified report description
            this.Text = "Report - " + subject.Description;

            // set the viewer to display the rtf from the generated file
            rtfViewer.SetTerBuffer(subject.Data, null);
            // set to display the first page
            rtfViewer.TerSetPagePos(0, 0);
            // max zoom
            _zoom = 100;
            rtfViewer.TerSetZoom(_zoom);
        }

        public void Print(bool quick)
        {
            // The flag is inverted, so Print(true) calls TerPrint(false).
            rtfViewer.TerPrint(!quick);
        }

        public void Save()
        {
            String path = String.Empty;
            // The path starts empty and is filled in by the service; nothing is saved if the
            // service returns false.
            if (_messagingService.GetSaveFile(ref path, "PDF Files|*.pdf", "pdf"))
                Save(ref path);
        }

        /// <summary>
        /// Because path is passed by ref, the caller sees the final name, e.g. "report.rtf" becomes
        /// "report.pdf".
        /// </summary>
        public void Save(ref String path)
        {
            // change extension to pdf
            path = Path.ChangeExtension(path, "pdf");

            Control.CheckForIllegalCrossThreadCalls = false;
            CalvoTia.PD.Pdn pdf = new CalvoTia.PD.Pdn();
            pdf.LicenseKey = "PDN-LICENSE-KEY";
            
            // This local shadows the field, so the field is left unchanged by the export.
            int _pageCount = rtfViewer.TerGetParam(5);
            pdf.PdcStartDoc(path);
            // enter "print preview mode"
            rtfViewer.TerSetPrintPreview(true);
            // The bound is reread at the end of each pass, so pages the viewer adds during the
            // export are also written.
            for (int i = 0; i < _pageCount; ++i)
            {
                int w, h;
                // get the page size
                rtfViewer.TerGetPageOrientEx(i, out w, out h);
                // start a page using the orientation for this page
                pdf.PdcStartPage(w, h);
                // get the metafile for the page
                Metafile mf = rtfViewer.TerPageMetafilePdf(i);
                // draw the page - note width/height isn't used for metafiles
                pdf.PdcDrawMetafile(mf, 300, 300);
                // done!
                pdf.PdcEndPage();
                // get the latest page count?
                _pageCount = rtfViewer.TerGetParam(5);
            }
            // exit print preview mode
            rtfViewer.TerSetPrintPreview(false);
            // done!
            pdf.PdcEndDoc();
        }

        public int CurrentPage
        {
            get
            {
                // get page count
                rtfViewer.TerGetPageCount(out _pageCount, out _currentPage);
                // Reading this property also refreshes _pageCount.
                return _currentPage;
            }
            // Moves the viewer to the given page at offset 0.
            set
            {
                // set to display the page
                rtfViewer.TerSetPagePos(value, 0);
            }
        }

        public int PageCount
        {
            get
            {
                // get page count
                rtfViewer.TerGetPageCount(out _pageCount, out _currentPage);
                return _pageCount;
            }
        }

        public void Navigate(NavigateTo nav)
        {
            // Previous and Next read the page from the viewer and write it back shifted by one,
            // e.g. page 3 with Next becomes 4; any other enum value does nothing.
            switch (nav)
            {
                case NavigateTo.First:
                    CurrentPage = 0;
                    break;
                case NavigateTo.Previous:
                    CurrentPage -= 1;
                    break;
                case NavigateTo.Next:
                    CurrentPage += 1;
                    break;
                case NavigateTo.Last:
                    // Passes the viewer's page count straight through as the target page.
                    CurrentPage = PageCount;
                    break;
            }
        }

        public void DataChanged(bool changed)
        {
            // Passes the flag to the note bar's ToggleMessage.
            mbNote.ToggleMessage(changed);
        }

        public void Zoom(int perc)
        {
            // The percentage goes straight to the viewer.
            rtfViewer.TerSetZoom(perc);
        }

        #endregion

        private void rtfViewer_Action(object sender, int actionType, int actionId)
        {
            if (RefreshRibbon != null)
            {
                RefreshRibbon();
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The viewer fills the control in read-only page mode with no toolbar, rulers or status
        /// bar, and the note bar is anchored across its top.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtfViewer = new CalvoTia.TE.Tern();
            this.mbNote = new MessageBar();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            this.SuspendLayout();
            // 
            // rtfViewer
            // 
            this.rtfViewer.BorderMargin = true;
            this.rtfViewer.Command = 0;
            this.rtfViewer.Data = "";
            this.rtfViewer.DictPath = "";
            this.rtfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfViewer.DoClassCleanup = false;
            this.rtfViewer.DocX = null;
            this.rtfViewer.FittedView = false;
            this.rtfViewer.HorzScrollBar = true;
            this.rtfViewer.HtmlAddOnKey = "";
            this.rtfViewer.InServer = false;
            this.rtfViewer.InWebPage = false;
            this.rtfViewer.Location = new System.Drawing.Point(0, 0);
            this.rtfViewer.Name = "rtfViewer";
            this.rtfViewer.PageMode = true;
            this.rtfViewer.PrintViewMode = true;
            this.rtfViewer.ReadOnlyMode = true;
            this.rtfViewer.RTFOutput = true;
            this.rtfViewer.ShowRuler = false;
            this.rtfViewer.ShowStatusBar = false;
            this.rtfViewer.ShowToolBar = false;
            this.rtfViewer.ShowVertRuler = false;
            this.rtfViewer.Size = new System.Drawing.Size(776, 449);
            this.rtfViewer.SpellTimeKey = "";
            this.rtfViewer.TabIndex = 1;
            this.rtfViewer.TernKey = "TERN-LICENSE-KEY";
            this.rtfViewer.Text = "tern1";
            this.rtfViewer.UseWindow = true;
            this.rtfViewer.VertScrollBar = true;
            this.rtfViewer.WordWrap = true;
            this.rtfViewer.Action += new CalvoTia.TE.Tern.EventAction(this.rtfViewer_Action);
            // 
            // mbNote
            // 
            this.mbNote.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mbNote.BackColor = System.Drawing.SystemColors.Info;
            this.mbNote.Location = new System.Drawing.Point(0, 0);
            this.mbNote.Name = "mbNote";
            this.mbNote.Size = new System.Drawing.Size(776, 24);
            this.mbNote.TabIndex = 2;
            // 
            // RtfPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mbNote);
            this.Controls.Add(this.rtfViewer);
            this.Name = "RtfPreview";
            this.Size = new System.Drawing.Size(776, 449);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
