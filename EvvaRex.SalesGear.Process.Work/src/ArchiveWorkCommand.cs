/*
 * Packs a work item for archiving and mails it to the configured archive address. The item is
 * serialized to XML, and a PDF report is produced from the first report its advice allows. Both
 * files are zipped and sent, with the sales manager's first e-mail address, if there is one, as
 * the copy recipient. The user may retry a failed send as often as they like. The temporary zip,
 * XML and PDF files are deleted once the send phase ends.
 */
using System;
using System.IO;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Shared;
using SevenZip;
using Unity;
using EvvaRex.SalesGear.Process.Work.Properties;
using System.Linq;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Process.Work
{
    public class ArchiveWorkCommand : WorkCommand 
    {
        private readonly WorkItem _workItem; 

        public ArchiveWorkCommand(WorkItem workItem)
        {
            _workItem = workItem;
        }

        public override Response Execute()
        {
            var xmlFileName = Path.Combine(Path.GetTempPath(), "archive.xml");                     
            using(var writer = new StringWriter())
            {
                ObjectUtilities<BaseWorkItem>.SerializeToStream(_workItem, writer, false);
                File.WriteAllText(xmlFileName, writer.ToString());
            }
            // Requires at least one allowed report, since First throws on an empty list.
            var reportInfo = _workItem.Advice.Info.AllowedReports.First();
                
            var reportType = reportInfo.GeneratorType;
            // The generator type is built with the arguments (report info, work item, null, null);
            // for ReportGenerator this matches its constructor with no contract and no presenter.
            IReportGenerator generator = (IReportGenerator)Activator.CreateInstance(reportType, reportInfo, _workItem, null, null);
            // Injects the container that the generator uses when its Data property builds the
            // report.
            IocContainer.BuildUp(generator as ReportGenerator);     
            // The report language is taken from the party in the first advice role, so the advice
            // needs at least one role.
            generator.Language = _workItem.Advice.Roles[0].Party.Language; 
            
            var pdfReportFilename = Path.Combine(Path.GetTempPath(), "report.pdf");

            CreatePdfReportCommand command = new CreatePdfReportCommand(pdfReportFilename, generator.Data);
            IocContainer.BuildUp(command);
            command.Execute();

            var archiveFilename = Path.Combine(Path.GetTempPath(), "archive.zip");
            try
            {
                // Flat zip: both files sit at the archive root without their temporary folder
                // path.
                var compressor = new SevenZipCompressor { ArchiveFormat = OutArchiveFormat.Zip, PreserveDirectoryRoot = false, DirectoryStructure = false };
                compressor.CompressFiles(archiveFilename, new string[] { xmlFileName, pdfReportFilename });
                // Stays empty when there is no sales manager or the manager has no e-mail address,
                // and is still passed as the single copy recipient.
                string cc = string.Empty;
                if(_workItem.PrimaryIntermediary.SalesOffice.SalesManager != null)
                {
                    var ccEmail = _workItem.PrimaryIntermediary.SalesOffice.SalesManager.EmailAddresses.FirstOrDefault();
                    if(ccEmail != null)
                    {
                        cc = ccEmail.Address;
                    }
                }
                var messagingService = IocContainer.Resolve<IMessagingService>();
                bool done = false;
                // The send runs at least once, and repeats only while it fails and the user
                // answers yes to the retry question.
                do
                {
                    done = Email.Send(new[]{archiveFilename}, new[] { Settings.Default.ArchiveEMail}, new[]{cc}, "Fabrikam Archive Data", string.Empty, false);
                }
                while(done == false && messagingService.Ask("You did not archive. Do you want to retry?"));
                if (!done) return Response.Error;
            }
            finally
            {
                // Runs on success, on a declined retry and on exceptions inside the try, so none
                // of the three temporary files outlives the send phase.
                if (File.Exists(archiveFilename)) File.Delete(archiveFilename);
                if (File.Exists(xmlFileName)) File.Delete(xmlFileName);
                if (File.Exists(pdfReportFilename)) File.Delete(pdfReportFilename);
            }
            return Response.Success;
        }
    }
}
