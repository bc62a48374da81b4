/*
 * Shared base for report preview tabs, adding the ribbon email and close commands plus the save,
 * print and email paths. Saving goes through SaveToFile. An empty path makes it ask the user for a
 * PDF file name through the messaging service, then re-enter SaveToFile with that name so the view
 * writes the file. A non-empty path goes straight to the view.
 */
using System.IO;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public abstract class PreviewPresenter<TView> : SubjectPresenter<TView, IReport>, IPreviewPresenter
        where TView : IReportPreview
    {
        private readonly IMessagingService _service;

        protected PreviewPresenter(TView view, IMessagingService service)
            : base(view)
        {
            _service = service;
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);
            state.SetActivePage("Report", "Report");
            state.Enable(CommandNames.CloseTabPresenter);
            state.Enable(CommandNames.Email, delegate { Email(); });
        }

        public override int ImageIndex
        {
            get { return 3; }
        }

        /// <summary>
        /// The suggested name is the report description plus ".pdf", for example "Quote.pdf". This
        /// returns an empty string if the user cancels, otherwise the path after saving.
        /// </summary>
        protected string Save()
        {
            var path = string.Format("{0}.{1}", Subject.Description, "pdf");
            if (!_service.GetSaveFile(ref path,
                                      "PDF Documents|*.pdf",
                                      "pdf"))
                return string.Empty;
            
            SaveToFile(ref path);
            return path;
        }

        public void SaveToFile(ref string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                // The chosen path, or an empty string on cancel, is passed back through the ref
                // parameter.
                path = Save();

                return;
            }

            View.Save(ref path);
        }

        public void Print(bool quick)
        {
            View.Print(quick);
        }

        /// <summary>
        /// Saves into the temp folder under the tab's Text, then sends that file as a single
        /// attachment.
        /// </summary>
        public bool Email()
        {
            var path = Path.Combine(Path.GetTempPath(), Text);

            SaveToFile(ref path);

            return EvvaRex.SalesGear.Core.Email.Send( new []{path}, null, null, string.Empty, string.Empty, true);
        }
    }
}
