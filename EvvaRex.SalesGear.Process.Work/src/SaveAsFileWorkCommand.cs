/*
 * Saves a work item to disk through the work service. It uses either a given file name or one the
 * user picks in a save dialog, which offers a name built from the item's description.
 */
using System;
using System.IO;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using System.Text.RegularExpressions;
using Unity;

namespace EvvaRex.SalesGear.Process.Work
{
    public class SaveAsFileWorkCommand: WorkCommand
    {
        private readonly BaseWorkItem _workItem;
        private string _fileName;

        /// <summary>
        /// Builds a regex character class from the platform's invalid file-name characters and
        /// replaces each match with an underscore; on Windows, for example, "Plan: A/B" becomes
        /// "Plan_ A_B".
        /// </summary>
        public static string MakeValidFileName(string name)
        {
            string invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            string invalidRegStr = string.Format(@"[{0}]", invalidChars);
            return Regex.Replace(name, invalidRegStr, "_");
        }

        public SaveAsFileWorkCommand(BaseWorkItem workItem)
        {
            _workItem = workItem;
        }

        public SaveAsFileWorkCommand(BaseWorkItem workItem, string fileName) 
        : this(workItem)
        {
            var file = Path.GetFileName(fileName);
            // A bare file name is sanitized, while a name with a directory part is kept whole,
            // since sanitizing would also replace its path separators.
            _fileName = fileName == file ? MakeValidFileName(fileName) : fileName;
        }

        public override Response Execute()
        {
            if (string.IsNullOrEmpty(_fileName))
            {
                // Items with no default export extension fall back to ".fo".
                var extension = _workItem.DefaultExportExtension ?? ".fo";
                var messaging = IocContainer.Resolve<IMessagingService>();
                var applicationName = IocContainer.Resolve<string>("ApplicationName");
                _fileName = MakeValidFileName(_workItem.Description) + extension;
                // A cancelled dialog ends the command without saving; otherwise the chosen path
                // comes back through the ref argument and is used below.
                if (!messaging.GetSaveFile(ref _fileName, applicationName + " Document |*" + extension, extension))
                    return Response.None;
            }
            WorkService.SaveToDisc(_workItem, _fileName);
            return Response.None;
        }
    }
}
