/*
 * Shows an HTML report in a preview tab and wires ribbon commands for print, quick print, save and
 * zoom. Before the base presenter receives the report, Activate rewrites relative folder and logo
 * references in the report text. The folder references then point into the running program's
 * folder, and the logo references into the ImageLocation folder. Afterwards Activate puts the
 * original text back. ConfigureRibbon keeps the ribbon state so Zoom100 can later reset the zoom
 * control.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using EvvaRex.SalesGear.Core;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public class HtmlPreviewPresenter : PreviewPresenter<IHtmlPreview>
    {
        RibbonState _state;

        /// <summary>
        /// This is static, so one value is shared by every HTML preview; the static constructor
        /// sets it to "Generic".
        /// </summary>
        public static string ImageLocation { get; set; }

        static HtmlPreviewPresenter()
        {
            ImageLocation = "Generic";
        }

        public HtmlPreviewPresenter(IHtmlPreview view, IMessagingService service)
            : base(view, service)
        {
        }

        public override void Activate()
        {
            base.Activate();

            View.DataChanged(Subject.DataChanged);
        }

        public override void Activate(IReport subject)
        {
            // The original text is kept so it can be restored once the base Activate has consumed
            // the rewritten version.
            var data = string.Copy(subject.Data);
            var entry = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            var regex = new Regex(Regex.Escape("misc\\"), RegexOptions.IgnoreCase);
            subject.Data = regex.Replace(subject.Data, Path.Combine(entry, @"misc\"));

            regex = new Regex(Regex.Escape("\\logo.jpg"), RegexOptions.IgnoreCase);
            // With the default ImageLocation, "\logo.jpg" becomes "\Generic\logo.jpg". Matching
            // ignores case.
            subject.Data = regex.Replace(subject.Data, @"\" + Path.Combine(ImageLocation, "logo.jpg"));

            regex = new Regex(Regex.Escape("logo_m.jpg"), RegexOptions.IgnoreCase);
            subject.Data = regex.Replace(subject.Data, Path.Combine(ImageLocation, "logo_m.jpg"));

            base.Activate(subject);

            // Restoring the text leaves the subject with its original references for later saving
            // or emailing.
            subject.Data = data;
        }

        private void Zoom100()
        {
            View.Zoom(100);
            _state.Enable(CommandNames.Preview.Zoom, 100);
            _state.RefreshRibbon();
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            // The state is stored for Zoom100, which enables the zoom value and refreshes the
            // ribbon outside this call.
            _state = state;
            base.ConfigureRibbon(state);
            state.Enable(CommandNames.Preview.Print, () => View.Print(false));
            state.Enable(CommandNames.Preview.QuickPrint, () => View.Print(true));
            state.Enable(CommandNames.Preview.Save, () => { Save(); });
            state.Enable(CommandNames.Zoom, 100, zoom => View.Zoom((int)zoom));
            state.Enable(CommandNames.Preview.Zoom, () => Zoom100());
        }
    }
}
