/*
 * Bridges COM-facing callers to the domain work services. Each method unwraps an IWorkItemInterop
 * by casting its Class to BaseWorkItem or WorkItem. It then acts through IWorkService,
 * IIntermediaryService, IPartyService or a command resolved from the Unity container. Wrap turns
 * domain items into QuotationInterop or SubmissionInterop wrappers and records them in a cache
 * that FindOrWrap reads first. The save-to-disc, save-new and email paths pass their command
 * response to IMessagingService. The two Finalisor exports return the result as a string, or an
 * empty string when the contract is missing or the export does not succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Work.Properties;
using EvvaRex.SalesGear.Process.Work;
using Unity;
using BranoMex.Hydra.CrossPlatform;
using PresentationWork = EvvaRex.SalesGear.Presentation.Work;

namespace EvvaRex.SalesGear.Interop.Work
{    
    public class WorkServiceInterop : IWorkServiceInterop, IHYCrossPlatformInterface
    {                   	
        #region IWorkServiceInterop Members

        /// <summary>
        /// Wrapper cache keyed by work item using BaseWorkItem's equality; only Wrap adds entries
        /// and nothing in this class removes them.
        /// </summary>
        private readonly Dictionary<BaseWorkItem, IWorkItemInterop> _workItems = new Dictionary<BaseWorkItem, IWorkItemInterop>();
        private readonly IWorkService _service;        
        private readonly IIntermediaryService _imedService;
        private readonly IPartyService _partyService;
        private readonly IUnityContainer _iocContainer;

        public WorkServiceInterop(
            IWorkService service,           
            IIntermediaryService imedService,
            IPartyService partyService,
            IUnityContainer iocContainer)
        {
            _service = service;            
            _imedService = imedService;
            _partyService = partyService;        	
            _iocContainer = iocContainer;
        }

        public void Save(IWorkItemInterop work)
        {
            var wi = (BaseWorkItem)work.Class;
            // The command is built by the factory passed to ExecuteHelper; its response is not
            // sent on here, unlike the other save paths, which forward it to IMessagingService.
            WorkCommand.ExecuteHelper(() => new PresentationWork.SaveWorkCommand(wi), _iocContainer);
        }    
        
        public IWorkItemInterop FindOrWrap(BaseWorkItem workItem)
        {
            IWorkItemInterop obj;
            // A hit returns the same wrapper as before; a miss builds one through Wrap, which also
            // caches it.
            if (!_workItems.TryGetValue(workItem, out obj))
            {
                obj = Wrap(workItem);
            }
            return obj;
        }

        public void SaveToDisc(IWorkItemInterop work)
        {
            var wi = (BaseWorkItem)work.Class;
            // Builds the save-as-file command without a file name, whereas the overload below
            // passes one; either way the response goes to ProcessMessage.
            var response = WorkCommand.ExecuteHelper(() => new SaveAsFileWorkCommand(wi), _iocContainer);
            _iocContainer.Resolve<IMessagingService>().ProcessMessage(response);
        }

        public void SaveToDisc(IWorkItemInterop work, string fileName)
        {
            var wi = (BaseWorkItem)work.Class;
            var response = WorkCommand.ExecuteHelper(() => new SaveAsFileWorkCommand(wi, fileName), _iocContainer);
            _iocContainer.Resolve<IMessagingService>().ProcessMessage(response);
        }

        public void SaveNewWork(IWorkItemInterop work)
        {
            var wi = (BaseWorkItem)work.Class;
            var response = WorkCommand.ExecuteHelper(() => new PresentationWork.SaveNewWorkCommand(wi), _iocContainer);
            _iocContainer.Resolve<IMessagingService>().ProcessMessage(response);
        }

        public void Email(IWorkItemInterop work, string subject, string body)
        {
            var wi = (BaseWorkItem)work.Class;
            var response = WorkCommand.ExecuteHelper(() => new EMailWorkCommand(wi), _iocContainer);
            _iocContainer.Resolve<IMessagingService>().ProcessMessage(response);
        }

        public void Refresh(IWorkItemInterop work)
        {
            var wi = (BaseWorkItem)work.Class;
            // Transient items are skipped silently, so the service is only asked to refresh items
            // that are not transient.
            if (!wi.IsTransient())
            {
                _service.Refresh(wi);
            }
        }

        public String ExportToFinalisor(IFinalisorHelper session, IWorkItemInterop work, string contractId)
        {
            // Requires a WorkItem; a submission wrapper throws InvalidCastException here.
            var wi = (WorkItem) work.Class;
            var contract = wi.Contracts.FirstOrDefault(cntr => cntr.UniqueId == contractId);
            // An unknown contract id yields an empty string rather than an error, the same value a
            // failed export returns.
            if (contract == null)
                return string.Empty;

            var exportCommand = _iocContainer.Resolve<IExportToFinalisorCommand>();
            // BuildUp applies Unity injection to the resolved command before its inputs are set
            // below.
            _iocContainer.BuildUp(exportCommand);
            exportCommand.WorkItem = wi;
            exportCommand.Server = (Object)session;
            exportCommand.Contract = contract;

            var finResponse = exportCommand.Execute();
            if (finResponse.State != Status.Success)
                return string.Empty;

            // The "B" format gives a Guid in its braced, hyphenated form.
            return finResponse.Result.ToString("B");
        }

        public string ExportNonIATContractsToFinalisor(IFinalisorHelper session, IWorkItemInterop work, string currentContractId)
        {
            var wi = (WorkItem) work.Class;
            var contract = wi.Contracts.FirstOrDefault(cntr => cntr.UniqueId == currentContractId);
            if (contract == null)
                return string.Empty;

            // Proceeds only when the current contract's Brand.Type is exactly one of these two
            // strings; string != compares ordinally and case-sensitively.
            if (contract.Info.Brand.Type != "GLX_SA" && contract.Info.Brand.Type != "GLX_NAM")
                return string.Empty;

            // The contract exported is not the current one but the first with Info.Id 9 that
            // allows export and is included. E.g. current brand "GLX_SA", contracts A (Id 4) and B
            // (Id 9, allowed, included): B is exported.
            var nonIATContract = wi.Contracts.FirstOrDefault(cntr =>
                cntr.Info.Id == 9
                && cntr.Info.AllowExportToFinalisor
                && cntr.Included);

            if (nonIATContract == null)
                return string.Empty;

            var exportCommand = _iocContainer.Resolve<IExportToFinalisorCommand>();
            _iocContainer.BuildUp(exportCommand);
            exportCommand.WorkItem = wi;
            exportCommand.Server = session;
            exportCommand.Contract = nonIATContract;

            var finResponse = exportCommand.Execute();
            if (finResponse.State != Status.Success)
                return string.Empty;

            return finResponse.Result.ToString("B");
        }

        /// <summary>
        /// This is a factory builder method to create interop's off work items
        /// </summary>
        /// <param name="work"></param>
        /// <returns></returns>
        private IWorkItemInterop Wrap(BaseWorkItem work)
        {

            IWorkItemInterop rtnObj;
            // Anything that is not a WorkItem is cast to LegacySubmission, so any other
            // BaseWorkItem subtype throws InvalidCastException.
            if (work is WorkItem)
            {
                rtnObj = new QuotationInterop((WorkItem)work);
            }
            else
            {
                rtnObj = new SubmissionInterop((LegacySubmission) work);
            }
            // Indexer assignment overwrites an existing entry, so New and Find, which call Wrap
            // directly, replace any cached wrapper for the same item.
            _workItems[work] = rtnObj;

            return rtnObj;
        }

        public IWorkItemInterop New(WorkKind kind)
        {
            var wrk = _service.NewWorkItem(kind);
            // Stamps the new item with the BuildVersion application setting before it is wrapped.
            wrk.VersionNumber = Settings.Default.BuildVersion;
            return Wrap(wrk);
        }

        public IWorkItemInterop Find(string workItemId)
        {
            // Every failure, including a null or malformed id rejected by the Guid constructor or
            // a service error, returns null, the same as not found.
            try
            {
                var wrk = _service.GetById(new Guid(workItemId));
                return wrk != null ? Wrap(wrk) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void UpdateWorkItemParties(IWorkItemInterop workInterop, string[] partyIds)
        {
            
        }

        public void SetIntermediary(IWorkItemInterop workInterop, string intermediaryCode)
        {
            // Matches by exact Code among all intermediaries; with no match imed is null, and that
            // null is assigned and passed to AddIntermediary.
            var imed = _imedService.GetAll().FirstOrDefault(im => im.Code == intermediaryCode);
            var workItem = (BaseWorkItem)workInterop.Class;
            workItem.PrimaryIntermediary = imed;
            workItem.AddIntermediary(imed);
        }

        public void AddIntermediary(IWorkItemInterop workInterop, string intermediaryCode)
        {
            var wi = (BaseWorkItem)workInterop.Class;
            wi.AddIntermediary(_imedService.GetAll().FirstOrDefault(im => im.Code == intermediaryCode));
        }

        public void SetPrimaryParty(IWorkItemInterop workInterop, string partyId)
        {
            var wi = (BaseWorkItem)workInterop.Class;
            // A null or empty partyId clears the primary party, and a lookup result that is not a
            // PartyCore also becomes null; a malformed id throws from the Guid constructor.
            wi.PrimaryParty = !string.IsNullOrEmpty(partyId) ? _partyService.GetById(new Guid(partyId)) as PartyCore : null;
            // Adds the primary party to Parties only when it is set and not already present, so
            // repeated calls add no duplicate.
            if (!wi.Parties.Contains(wi.PrimaryParty) && wi.PrimaryParty != null)
            {
                wi.Parties.Add(wi.PrimaryParty);
            }
        }

        public int NextWorkItemNumber()
        {
            return _service.NextWorkItemNumber();
        }

        public ICategory FindCategory(int quoteType, int parameter, string territory)
        {
            // Territory is matched by its Id string; the first match in CategoryInfos.Items order,
            // or null, is handed to DynamicInterfaceWrapper.
            return DynamicInterfaceWrapper.GetWrapper<ICategory, CategoryInfo>(CategoryInfos.Items.Where(cat => cat.QuoteType == quoteType &&
                cat.Parameter == parameter &&
                cat.Territory.Id == territory).FirstOrDefault());
        }
        #endregion

        public ICategory FindCategory(int provider, string businessCode, string productCode)
        {
            // The territory comes from the UI context's current Intermediary via its SalesOffice
            // and is compared with each category's Territory using ==.
            var intermediary = _iocContainer.Resolve<IUIContext>().GetContext<Domain.Intermediary.Intermediary>();
            var territory = intermediary.SalesOffice.Territory;
            return DynamicInterfaceWrapper.GetWrapper<ICategory, CategoryInfo>(CategoryInfos.Items.Where(
                cat =>
                cat.Provider == provider &&
                cat.BusinessCode == businessCode &&
                cat.ProductCode == productCode &&
                cat.Territory == territory).FirstOrDefault());
        }

        public ICategory FindCategory(string categoryInfo)
        {
            // Matches the category by its Id; the first in list order wins.
            return DynamicInterfaceWrapper.GetWrapper<ICategory, CategoryInfo>(CategoryInfos.Items.Where(
                cat => cat.Id == categoryInfo).FirstOrDefault());
        }

        public void RemoveContract(IWorkItemInterop workInterop, string uniqueId)
        {
            // Resolved outside the try, so a resolution failure propagates; errors inside,
            // including a bad cast, are shown as a message and not rethrown.
            var messaging = _iocContainer.Resolve<IMessagingService>();
            try
            {
                var wi = (WorkItem)workInterop.Class;
                var item = wi.Contracts.FirstOrDefault(cc => cc.UniqueId == uniqueId);
                // An unknown uniqueId leaves the contracts unchanged.
                if (item != null)
                    wi.Contracts.Remove(item);
            }
            catch (Exception ex)
            {
                messaging.Show(ex.Message);
            }
        }
        public void AddParty(IWorkItemInterop workInterop, string partyId)
        {
            var wi = (BaseWorkItem)workInterop.Class;
            // Same lookup as SetPrimaryParty, but the result is added with no presence or null
            // check, so an empty id passes null to Parties.Add.
            var party = !string.IsNullOrEmpty(partyId) ? _partyService.GetById(new Guid(partyId)) as PartyCore : null;
            wi.Parties.Add(party);
        }
    }
}
