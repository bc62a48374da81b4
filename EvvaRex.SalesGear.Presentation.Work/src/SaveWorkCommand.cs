/*
 * Saves a work item after stamping it, and regenerates its reports when it is a valid WorkItem.
 * New items that are not LegacySubmission are tracked in a list of open items kept in IUIContext.
 * A progress indicator from IWaitingService wraps report generation, which runs the advice reports
 * first and then the reports of each included contract. The item is then persisted through
 * WorkService.SaveChanges and any visible work list is refreshed.
 */
namespace EvvaRex.SalesGear.Presentation.Work
{
    using System;
    using System.Linq;
    using Core;
    using EvvaRex.SalesGear.Core;
    using Domain.Work.Roles.Info;
    using Domain.Work.WorkItems;
    using Domain.Work.WorkItems.Info;
    using Process.Work;
    using Properties;
    using Shared;
    using Unity;

    public class SaveWorkCommand : WorkCommand
    {
        protected BaseWorkItem _workItem;

        public SaveWorkCommand(BaseWorkItem workItem)
        {
            _workItem = workItem;
        }

        public override Response Execute()
        {
            var response = new Response();

            if (_workItem.IsTransient() && !(_workItem is LegacySubmission))
            {
                var context = IocContainer.Resolve<IUIContext>();
                // The open-items list is created on first use and stored back into the context, so
                // later saves add to the same list.
                var openItems = context.GetContext<System.Collections.Generic.List<BaseWorkItem>>();
                if (openItems == null)
                {
                    openItems = new System.Collections.Generic.List<BaseWorkItem>();
                    context.SetContext(openItems);
                }
                openItems.Add(_workItem);
                // The handler captures this list instance, so the item leaves that same list when
                // it closes.
                _workItem.Closing += delegate(object sender, EventArgs e)
                                         {
                                             openItems.Remove(_workItem);
                                         };
            }

            var waitingService = IocContainer.Resolve<IWaitingService>();

            _workItem.SaveDate = DateTime.Now;
            _workItem.CanLoad = true;

            // A number is assigned only while the item is still transient, so an item that is no
            // longer transient keeps its number.
            if (_workItem.IsTransient())
                _workItem.WorkNumber = WorkService.NextWorkItemNumber();

            if (_workItem is WorkItem && ((WorkItem)_workItem).IsValid())
            {
                var workItem = (WorkItem)_workItem;
                // The indicator starts with three plus the contract count. It steps once after
                // reports are cleared, once per included contract and once at the end.
                using (var waiting = waitingService.Start(3 + workItem.Contracts.Count))
                {
                    if (!workItem.Category.Interop)
                        _workItem.ClearReports();

                    waiting.Step();

                    if (workItem.Advice != null)
                    {
                        foreach (var info in workItem.Advice.Info.AllowedReports)
                        {
                            // Each generator type needs a constructor taking info, work item,
                            // contract and a fourth argument; advice reports pass null for the
                            // contract. Only ReportGenerator instances get their dependencies
                            // injected through BuildUp.
                            var gen = (IReportGenerator)Activator.CreateInstance(info.GeneratorType, info, workItem, null, null);
                            if (gen as ReportGenerator != null)
                                IocContainer.BuildUp((ReportGenerator)gen);
                            gen.Language = workItem.Advice.Roles[0].Party.Language;
                            _workItem.AddReport(info.Name, gen.Html ? ReportType.Html : ReportType.Pdf, gen.Data);
                        }
                    }

                    foreach (var contract in workItem.Contracts.Where(c => c.Included))
                    {
                        var role = contract.Roles.FirstOrDefault(rl => rl.Info.Type == RoleType.Life);
                        // The language comes from the party in the first Life role. It falls back
                        // to ENG when there is no such role or when that party has no language.
                        var language = role != null ? role.Party.Language : Reference.Shared.Languages.ENG;

                        if (language == null)
                            language = Reference.Shared.Languages.ENG;

                        foreach (var info in contract.Info.AllowedReports)
                        {
                            var gen = (IReportGenerator) Activator.CreateInstance(info.GeneratorType, info, workItem, contract, null);
                            if (gen as ReportGenerator != null)
                                IocContainer.BuildUp((ReportGenerator) gen);
                            gen.Language = language;
                            var reportName = info.Name;
                            // When advice is present, report names are qualified by contract. For
                            // example, info name Quote on contract Plan A becomes "Quote - Plan
                            // A", and an empty info name becomes just "Plan A".
                            if (workItem.AdviceCollection.Count>0)
                            {
                                if (string.IsNullOrEmpty(reportName))
                                    reportName = contract.Name;
                                else
                                    reportName = string.Format("{0} - {1}", reportName, contract.Name);
                            }
                            _workItem.AddReport(reportName, gen.Html ? ReportType.Html : ReportType.Pdf,
                                                gen.Data);
                        }

                        if (!workItem.Category.Interop)
                        {
                            var primaryRole = contract.Roles.FirstOrDefault(rl => rl.Info.Type == RoleType.Life);
                            // PrimaryParty is overwritten for each included contract, so the last
                            // one processed decides it. A contract without a Life role sets it to
                            // null.
                            _workItem.PrimaryParty = primaryRole != null ? primaryRole.Party : null;
                        }

                        waiting.Step();
                    }

                    waiting.Step();
                }
            }

            WorkService.SaveChanges(_workItem, true);

            response.State = Status.Success;
            response.Messages.Append(Resources.SaveSuccessful);

            var viewPresenter = IocContainer.Resolve<CategoryWorkPresenter>();
            if (viewPresenter.WorkListPresenter != null)
                viewPresenter.WorkListPresenter.RefreshList();

            return response;
        }
    }
}
