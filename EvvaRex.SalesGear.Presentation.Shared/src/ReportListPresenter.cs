/*
 * Runs the report list dialog's preview, print, save and email actions over the reports the user
 * picks, and lets other code run one action on a single report through ProcessReport. For each
 * report, generator data is rebuilt with the dialog's language and colour. An HTML or RTF preview
 * tab is then opened and the action runs on that tab's presenter. Emailed files are collected and
 * sent together. The _path field carries a save path between ProcessReport and Process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public class ReportListPresenter : Presenter<IReportListView>, IModalPresenter<ReportListParameters>
    {
        string _path = string.Empty;
        public ReportListPresenter(IReportListView view)
            : base(view)
        {
            view.Preview = list => Process(list, ReportAction.Preview);
            view.Print = list => Process(list, ReportAction.Print);
            view.Save = list => Process(list, ReportAction.Save);
            view.Email = list => Process(list, ReportAction.Email);
        }

        /// <summary>
        /// An empty list returns before the dialog is closed. Any failure is rethrown wrapped and
        /// also skips CloseDialog.
        /// </summary>
        void Process(ICollection<IReport> reports,ReportAction reportAction)
        {
            try
            {
                if (reports.Count == 0) return;

                // The busy indicator is sized to the report count and stepped once per report.
                using(var busy = WaitingService.Start(reports.Count))
                {
                    var reportList = new List<string>();
                    foreach (var r in reports)
                    {
                        var rep = r as IReportGenerator;
                        IPreviewPresenter p = null;

                        if (rep != null)
                        {
                            // Reports whose description contains "Health Solutions" are generated
                            // in English whatever language the dialog shows.
                            if (r.Description.Contains("Health Solutions"))
                                rep.Language = Languages.ENG;
                            else
                                rep.Language = View.Language;

                            rep.Colour = View.Colour;
                            rep.ResetData();
                            p = (IPreviewPresenter)rep.Presenter;
                        }

                        //Check to see if we need to paused the screen...
                        ApplicationController.Paused = reportAction != ReportAction.Preview;

                        // The presenter kept from an earlier preview of this generator is disposed
                        // before a new tab replaces it.
                        if (p != null) p.Dispose();

                        if (r.Html)
                            p = ApplicationController.RunInTab<HtmlPreviewPresenter, IReport>(r);
                        else 
                            p = ApplicationController.RunInTab<RtfPreviewPresenter, IReport>(r);

                        switch (reportAction)
                        {
                            case ReportAction.Print:
                                p.Print(false);
                                break;

                            case ReportAction.Save:
                                // Generator reports clear the path so SaveToFile asks the user for
                                // each file. Other reports save to whatever path ProcessReport
                                // placed in _path.
                                if (rep != null) _path = String.Empty;

                                p.SaveToFile(ref _path);

                                break;
                            case ReportAction.Email:
                                // The temp file is named after the description. All such files are
                                // sent in one email and then deleted after the loop.
                                var path = Path.Combine(Path.GetTempPath(), r.Description);
                                p.SaveToFile(ref path);
                                reportList.Add(path);
                                break;
                        }

                        ApplicationController.Paused = false;

                        // Only previews hand the tab presenter to the generator, so a later run or
                        // ReportListParameters.Dispose can dispose it.
                        if (reportAction == ReportAction.Preview && rep != null) rep.Presenter = p;

                        busy.Step();
                    }

                    if (reportList.Count > 0 && reportAction == ReportAction.Email)
                    {
                        Email.Send(reportList.ToArray(), null, null, string.Empty, string.Empty, true);
                        foreach (var report in reportList) File.Delete(report);
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception("Error in reports: Please call your support consultant.",exception);
            }

            View.CloseDialog();
        }

        /// <summary>
        /// On return, path holds the value SaveToFile left in _path, for example the file the user
        /// chose when saving.
        /// </summary>
        public void ProcessReport(IReport report, ReportAction reportAction, ref string path)
        {
            _path = path;
            Process(new List<IReport> { report }, reportAction);
            path = _path;
        }

        #region IModalPresenter<ReportListParameters> Members

        /// <summary>
        /// Loads the reports and language settings into the view, then returns the result of
        /// showing it modally.
        /// </summary>
        public bool Execute(ref ReportListParameters result)
        {
            View.Reports = result.Reports;
            View.EnableForGenerator(result.EnableLanguage, result.SpecifiedLanguage);
            var ret = View.Execute();
            return ret;
        }

        #endregion
    }


    public enum ReportAction
    {
        Preview,
        Print,
        Save,
        Email
    }
}
