/*
 * Saves a work item to a temporary file named from its description, hands the file to the e-mail
 * step with an optional subject and body, and then deletes it. Only legacy submissions get a
 * preset recipient: the first address of the sales office submitter.
 */
using System.IO;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Process.Work
{
    public class EMailWorkCommand : WorkCommand
    {
        private readonly BaseWorkItem _workItem;
        private readonly string _fileExtension;
        private readonly string _subject = string.Empty;
        private readonly string _body = string.Empty;

        public EMailWorkCommand(BaseWorkItem workItem) 
        {
            _workItem = workItem;
            _fileExtension = workItem.DefaultExportExtension;
        }
        public EMailWorkCommand(BaseWorkItem workItem, string subject, string body) : this(workItem) 
        {
            _subject = subject;
            _body = body;
        }

        public override Response Execute()
        {
            // Invalid file-name characters in the description become underscores, and the
            // extension is the item's default export extension.
            var filename = Path.Combine(Path.GetTempPath(), SaveAsFileWorkCommand.MakeValidFileName(_workItem.Description) + _fileExtension);
            WorkService.SaveToDisc(_workItem, filename);

            var submitter = string.Empty;
            if (_workItem is LegacySubmission && _workItem.PrimaryIntermediary.SalesOffice.Submitter != null && _workItem.PrimaryIntermediary.SalesOffice.Submitter.EmailAddresses.Count > 0)
            {
                submitter = _workItem.PrimaryIntermediary.SalesOffice.Submitter.EmailAddresses[0].Address;
            }

            // When there is no submitter address, the recipient list is passed as null instead of
            // a one-entry list.
            Email.Send(new[] { filename }, submitter != string.Empty ? new[] {submitter}: null, null, _subject, _body, true);

            //cleanup
            File.Delete(filename);
            
            return Response.None;
        }
    }
}
