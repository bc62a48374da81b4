/*
 * Saves one HTML report, built from a string, to a file by handing it to a report list presenter
 * with the save action. The container fills ApplicationController through the Dependency
 * attribute, so it must be set before Execute runs. Execute pauses the controller around the save
 * and returns success once the save call comes back.
 */
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;

namespace EvvaRex.SalesGear.Presentation.Shared
{
    public class CreatePdfReportCommand : ICommand
    {
        private readonly string _reportData;
        private readonly string _path;

        public CreatePdfReportCommand(string path, string reportData)
        {
            _path = path;
            _reportData = reportData;
        }

        [Dependency]
        public IApplicationController ApplicationController { protected get; set; }

        public Response Execute()
        {
            var path = _path;
            // The report is HTML and carries the given string as its data. Its Description is "."
            // because the list presenter uses the description when it builds file names.
            var report = new Report
                             {
                                 Data = { AsString = _reportData },
                                 Description = ".",
                                 Type = ReportType.Html
                             };
            ApplicationController.Paused = true;
            var listPresenter = ApplicationController.Run<ReportListPresenter>();
            // The path goes in by ref and the presenter may replace it, but the updated value
            // stays in the local variable and is not returned.
            listPresenter.ProcessReport(report, ReportAction.Save,ref path);
            ApplicationController.Paused = false;
            return Response.Success;
        }
    }
}
