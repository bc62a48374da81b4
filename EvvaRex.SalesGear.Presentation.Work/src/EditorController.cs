using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Process.Work;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Work
{
    /// <summary>
    /// What the editor of one work item does with it: builds its navigation tree, saves it (then
    /// e-mails, writes, copies or submits it as asked), selects its parties and products and lists
    /// its reports. Disposing it closes the work item.
    /// </summary>
    public class EditorController : IEditorController
    {
        private readonly IUnityContainer _iocContainer;
        private readonly IApplicationController _applicationController;
        private readonly NavTreeBuilder _treeBuilder;
        private IPresentationNode _rootNode;
        private ReportListParameters _reports;
        private WorkItem _workItem;

        public EditorController(IUnityContainer iocContainer, IApplicationController appController, NavTreeBuilder treeBuilder)
        {
            _iocContainer = iocContainer;
            _applicationController = appController;
            _treeBuilder = treeBuilder;
        }

        /// <summary>
        /// Set with the work item to edit; only a WorkItem can be edited, any other item throws.
        /// </summary>
        public BaseWorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = (WorkItem)value; }
        }

        WorkItem IEditorController.WorkItem
        {
            get { return _workItem; }
        }

        /// <summary>
        /// The contracts the tree shows; left unset, every contract of the work item is shown.
        /// </summary>
        public IEnumerable<Contract> Contracts { protected get; set; }

        public IPresentationNode RootNode
        {
            get { return _rootNode; }
        }

        /// <summary>
        /// The tree is built on the first activation only, since building hooks the work item's
        /// collections.
        /// </summary>
        public void Activate()
        {
            if (_rootNode != null)
                return;
            var rootNode = new WorkItemPresentationNode(_applicationController, _workItem, _workItem.FullName);
            _treeBuilder.RefreshTree(_workItem, Contracts, rootNode);
            _rootNode = rootNode;
        }

        /// <summary>
        /// The work item is saved first; the other options then act on the saved item.
        /// </summary>
        public Response Save(SaveOption option)
        {
            var response = WorkCommand.ExecuteHelper(() => new SaveWorkCommand(_workItem), _iocContainer);
            if (response.State != Status.Success)
                return response;

            switch (option)
            {
                case SaveOption.New:
                    return WorkCommand.ExecuteHelper(() => new SaveNewWorkCommand(_workItem), _iocContainer);
                case SaveOption.EMail:
                    WorkCommand.ExecuteHelper(() => new EMailWorkCommand(_workItem), _iocContainer);
                    break;
                case SaveOption.File:
                    WorkCommand.ExecuteHelper(() => new SaveAsFileWorkCommand(_workItem), _iocContainer);
                    break;
                case SaveOption.Submit:
                case SaveOption.SubmitOpen:
                    // The export reads the work item as valid (each contract's first role, its funds): an
                    // invalid one is refused with the reasons its rules give, on the one line of its row in the
                    // Messages panel.
                    if (!_workItem.IsValid())
                        return new Response(Status.Error, string.Join(" ", _workItem.Errors().Select(message => message.Description).Distinct()));
                    var export = _iocContainer.Resolve<IExportToFinalisorCommand>();
                    export.WorkItem = _workItem;
                    var exported = export.Execute();
                    if (exported.State != Status.Success)
                        return exported;
                    // The editor knows a successful submit by Response.Success itself (EditorPresenter.SubmitAndOpen
                    // closes then); it carries the export's message.
                    response = Response.Success;
                    response.Messages.Append(exported.Messages);
                    break;
            }
            return response;
        }

        public void SelectParties()
        {
            // An advice item says which kinds of party it takes; other work takes both.
            var advice = _workItem.Advice;
            var allowPerson = advice == null || advice.Info.AllowPerson;
            var allowInstitution = advice == null || advice.Info.AllowInstitution;
            WorkCommand.ExecuteHelper(() => new SelectPartiesCommand(_workItem, allowPerson, allowInstitution), _iocContainer);
        }

        /// <summary>
        /// Offers the products of the first contract's brand that may join those already taken.
        /// </summary>
        public void SelectProducts()
        {
            var brand = _workItem.Contracts[0].Info.Brand;
            var selector = new ProductSelector(brand, _workItem.PrimaryIntermediary)
            {
                ExistingProducts = _workItem.Contracts.SelectMany(cntr => cntr.Products, (cntr, prod) => prod.Info)
            };
            if (!_applicationController.RunModal<SelectItemsPresenter<ISelectionItem>, IItemSelectionController<ISelectionItem>>(selector))
                return;
            foreach (ProductInfo item in selector.SelectedItems)
                _workItem.AddProduct(brand, item);
        }

        /// <summary>
        /// Lists a generator for each report the advice and the included contracts allow. The
        /// generators of the previous listing are dropped, closing their previews.
        /// </summary>
        public void ProcessReports()
        {
            if (_reports != null)
                _reports.Dispose();
            var reports = new List<IReport>();
            if (_workItem.Advice != null)
                reports.AddRange(_workItem.Advice.Info.AllowedReports.Select(info => CreateGenerator(info, null)));
            foreach (var contract in _workItem.Contracts.Where(c => c.Included))
                reports.AddRange(contract.Info.AllowedReports.Select(info => CreateGenerator(info, contract)));
            _reports = new ReportListParameters(reports, true, null);
            _applicationController.RunModal<ReportListPresenter, ReportListParameters>(ref _reports);
        }

        private IReport CreateGenerator(ReportInfo info, Contract contract)
        {
            var generator = (IReportGenerator)Activator.CreateInstance(info.GeneratorType, info, _workItem, contract, null);
            if (generator is ReportGenerator)
                _iocContainer.BuildUp((ReportGenerator)generator);
            return generator;
        }

        public void Dispose()
        {
            if (_reports != null)
                _reports.Dispose();
            _reports = null;
            // Closing takes the work item off the list of open items.
            _workItem.Close();
        }
    }
}
