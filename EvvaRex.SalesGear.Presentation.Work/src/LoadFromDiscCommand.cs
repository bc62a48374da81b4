/*
 * Loads a saved work item from a file, either from an open-file dialog (Execute) or from a
 * command-line path before logon (Process). Both routes go through PerformLoad, which loads
 * through the work service and then refreshes the party and intermediary lists. Execute also
 * switches the login when the file belongs to another intermediary, then loads the item into its
 * provider and notifies the application menu.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Domain.Work;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using Unity;


namespace EvvaRex.SalesGear.Presentation.Work
{
    public class LoadFromDiscCommand : WorkCommand, ICommandLine
    {
        /// <summary>
        /// Accepted file extensions, without dots. They are used both for the dialog filter and for
        /// command-line matching.
        /// </summary>
        private static readonly string[] Extensions = { "fo" , "zna" , "znc"};
        private readonly IMessagingService _messagingService;
        public LoadFromDiscCommand(IMessagingService messagingService)
        {
            _messagingService = messagingService;
        }

        /// <summary>
        /// Saves the current directory and restores it after LoadFromDisc returns. If the load
        /// throws, the restore and the list refreshes do not run.
        /// </summary>
        private BaseWorkItem PerformLoad(string path)
        {
            string cd = Directory.GetCurrentDirectory();
            var workService = IocContainer.Resolve<IWorkService>();
            BaseWorkItem workItem = workService.LoadFromDisc(path);
            Directory.SetCurrentDirectory(cd);

            var party = IocContainer.Resolve<PartyListPresenter>();
            party.RefreshList();

            var intermediary = IocContainer.Resolve<IntermediaryListPresenter>();
            intermediary.RefreshList();

            return workItem;
        }

        public override Response Execute()
        {
            string filename = string.Empty;
            var messageService = IocContainer.Resolve<IMessagingService>();
            var appName = IocContainer.Resolve<string>("ApplicationName");
            // Builds a filter of the form "Name Documents|*.fo;*.zna;*.znc|All files|*.*". The
            // trailing semicolon left by the loop is removed before "All files" is appended.
            var builder = new StringBuilder(appName + " Documents|");
            foreach (string ext in Extensions)
            {
                builder.AppendFormat("*.{0};", ext);
            }
            builder.Remove(builder.Length - 1, 1);
            builder.Append("|All files|*.*");
            bool success = messageService.GetOpenFile(ref filename, builder.ToString(), "fo");
            if (success)
            {
                BaseWorkItem workItem;
                try
                {
                    workItem = PerformLoad(filename);
                }
                catch (Exception ex)
                {

                    _messagingService.Show(
                        string.Format(Properties.Resources.ImportFailed, Path.GetFileNameWithoutExtension(filename)),
                        ex.Message);
                    // A failed load is reported to the user and also returned as an exception
                    // response.
                    return Response.Exception(ex, null);
                }

                if (workItem == null)
                {
                    return Response.None;
                }

                var context = IocContainer.Resolve<IUIContext>();
                // A file owned by a different intermediary causes a logoff and a login as that
                // intermediary. Otherwise only the work list is refreshed.
                if (workItem.PrimaryIntermediary != context.GetContext<Domain.Intermediary.Intermediary>())
                {
                    var loginPresenter = IocContainer.Resolve<ILoginAndLogoutPresenter>();
                    loginPresenter.Logoff();
                    loginPresenter.Login(workItem.PrimaryIntermediary);
                }
                else
                {
                    var work = IocContainer.Resolve<CategoryWorkPresenter>();
                    work.WorkListPresenter.RefreshList();
                }

                GetProvider(workItem.Category, workItem.State).Load(workItem);

                IocContainer.Resolve<ApplicationMenuPresenter>().WorkItemLoaded(workItem);
                return Response.Success;
            }
            // Cancelling the dialog returns Error.
            return Response.Error;
        }

        /// <summary>
        /// Runs only before logon and handles only arguments[0]. Paths with no extension, or with
        /// one not in Extensions, return None so other handlers can take them.
        /// </summary>
        public Processed Process(bool beforeLogon, string[] arguments)
        {
            if (!beforeLogon)
                return Processed.None;

            string ext = Path.GetExtension(arguments[0]);
            if (!string.IsNullOrEmpty(ext))
            {
                // Path.GetExtension includes the dot, so ".fo" matches. The comparison is
                // case-sensitive, so ".FO" does not.
                if (!Array.Exists(Extensions, e => "." + e == ext))
                    return Processed.None;

                try
                {
                    // A null load result is reported as Failure, while an exception shows a
                    // message and returns None.
                    if (PerformLoad(arguments[0]) == null)
                        return Processed.Failure;
                }
                catch (Exception ex)
                {
                    _messagingService.Show(
                        string.Format(Properties.Resources.ImportFailed,
                            Path.GetFileNameWithoutExtension(arguments[0])), ex.Message);
                    return Processed.None;
                }

                _messagingService.Show(string.Format(Properties.Resources.ImportSuccessful,
                    Path.GetFileNameWithoutExtension(arguments[0])));
                return Processed.Successfully;
            }
            return Processed.None;
        }

    }
}
