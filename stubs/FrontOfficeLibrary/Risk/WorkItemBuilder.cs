// Stand-in for the engine's work item builder (the native FrontOfficeLibrary.dll can't be had): the managed part of
// stubs/FrontOfficeLibrary. The native plugin creates it (New) when the host asks for a builder of a category and
// hands out its COM wrapper; Mono gives the program back this object, so the items it offers reach the program as
// a plain array. It offers the items WorkItems.xml lists for the category and builds the quotation from those the
// user chose: the host's work service makes it for the intermediary logged in, and the engine's XML (the quotation's Xml) records the chosen items
// and the scenario. An item that is a Greenlight risk product goes into the category's Greenlight contract (the
// program's own contract, 052 GreenlightContract, over this stand-in's RiskContract). The program's editor shows
// each quote it builds, its first client the primary one; the engine saves it, with its report, as it is built and as
// its editor closes, and shows it again when the host loads it (Load).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Intermediary;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace FrontOfficeLibrary
{
    public class WorkItemBuilder : IWorkItemBuilderInterop
    {
        private readonly IFrontOfficeHost _host;
        private readonly ICategory _category;
        private readonly IIntermediaryInterop _intermediary;
        private readonly OfferedItem[] _available;
        private readonly bool _multiple;
        private readonly List<OfferedItem> _items = new List<OfferedItem>();
        private readonly List<Guid> _parties = new List<Guid>();
        private IScenario _scenario;
        private bool _cancelled;

        public WorkItemBuilder(IFrontOfficeHost host, ICategory category, IIntermediaryInterop intermediary)
        {
            _host = host;
            _category = category;
            _intermediary = intermediary;
            var listed = XDocument.Load(Path.Combine(Path.GetDirectoryName(typeof(WorkItemBuilder).Assembly.Location), "WorkItems.xml"))
                .Root.Elements("Category").FirstOrDefault(c => (string)c.Attribute("Id") == category.Id);
            // A category the data file doesn't list has no items to choose.
            _available = listed == null ? new OfferedItem[0] : listed.Elements("Item")
                .Select((item, i) => new OfferedItem((string)item.Attribute("Group"), (string)item.Attribute("Description"), i, (string)item.Attribute("ProductCode"))).ToArray();
            _multiple = listed != null && (bool?)listed.Attribute("Multiple") == true;
        }

        /// <summary>
        /// Called by the native plugin through Mono's embedding API: a builder for the host (the plugin's host pointer),
        /// the category it is given and the intermediary logged in, as the COM interface pointer the plugin hands out.
        /// </summary>
        public static IntPtr New(IntPtr host, IntPtr category, IntPtr intermediary)
        {
            var builder = new WorkItemBuilder((IFrontOfficeHost)Marshal.GetObjectForIUnknown(host), (ICategory)Marshal.GetObjectForIUnknown(category),
                (IIntermediaryInterop)Marshal.GetObjectForIUnknown(intermediary));
            return Marshal.GetComInterfaceForObject(builder, typeof(IWorkItemBuilderInterop));
        }

        public ISelectionItemInterop[] GetAvailableWorkItems()
        {
            return _available.ToArray<ISelectionItemInterop>();
        }

        /// <summary>
        /// An item it offers, once; a second item only where the category allows several.
        /// </summary>
        public bool Add(ISelectionItemInterop item)
        {
            var offered = item as OfferedItem;
            if (offered == null || !_available.Contains(offered) || _items.Contains(offered) || (_items.Count > 0 && !_multiple))
                return false;
            _items.Add(offered);
            return true;
        }

        public bool Add(IPartyCoreInterop party)
        {
            if (party == null || _parties.Contains(party.Id))
                return false;
            _parties.Add(party.Id);
            return true;
        }

        public bool Remove(ISelectionItemInterop item)
        {
            return _items.Remove(item as OfferedItem);
        }

        public bool Remove(IPartyCoreInterop item)
        {
            return item != null && _parties.Remove(item.Id);
        }

        /// <summary>
        /// A new quotation of the category for the intermediary from the host's work service, holding the chosen items.
        /// </summary>
        public IWorkItemInterop Create(DateTime startDate)
        {
            if (_cancelled)
                throw new InvalidOperationException("The build was cancelled.");
            var work = _host.WorkService.New(WorkKind.Quotation);
            work.SetCategory(_category.Id);
            _host.WorkService.SetIntermediary(work, _intermediary.Code);
            var quotation = (IQuotationInterop)work;
            // A quote, as the program's own builders set it (015 WorkItemBuilder) and My Work's Status shows it.
            quotation.This.State = ItemStates.id_Quotation;
            quotation.This.Xml = new XElement("Quote", new XAttribute("Category", _category.Id),
                _items.Select(i => new XElement("Item", new XAttribute("Group", i.Group), new XAttribute("Description", i.Description))),
                _scenario == null ? null : new XElement("Scenario", new XAttribute("Description", _scenario.Description ?? ""),
                    new XAttribute("ReferenceNumber", _scenario.ReferenceNumber ?? ""))).ToString();
            var products = _items.Where(i => i.ProductCode != null).ToList();
            var workItem = ((QuotationInterop)quotation).Class;
            if (products.Count > 0)
            {
                // The Greenlight contract of the category's brand, with the chosen risk products.
                var brand = ReferenceObjectHelper.IocContainer.Resolve<IRepository<BrandInfo, int>>().GetById(CategoryInfos.Items[_category.Id].InfoId);
                foreach (var item in products)
                    workItem.AddProduct(brand, brand.GetProductInfo(ProductCodes.Items[item.ProductCode]));
            }
            // The quote's first client is its primary party, as My Work shows it, and names the quote (its Description,
            // after which the host's E-Mail and Save As File name the file).
            if (_parties.Count > 0)
            {
                _host.WorkService.SetPrimaryParty(work, _parties[0].ToString());
                quotation.This.Description = workItem.PrimaryParty.FullName;
            }
            // The engine saves the quote it built (the host's work service keeps it among the open items until its
            // editor closes) and shows it (the program opens no interop item itself: 024
            // CreateNewWorkCommand): once the wizard is done, the program's editor opens on it in an integrated
            // session, as the host's ShowEditor (022 Presenters) opens it: parties and reports are the engine's.
            SynchronizationContext.Current.Post(state =>
            {
                _host.WorkService.Save(work);
                Show(_host, work, workItem);
            }, null);
            return work;
        }

        /// <summary>
        /// Called by the native plugin's LoadWork through Mono's embedding API: a saved quote the engine built is
        /// shown again as the engine shows the quote it builds.
        /// </summary>
        public static IntPtr Load(IntPtr host, IntPtr work)
        {
            var interop = (IWorkItemInterop)Marshal.GetObjectForIUnknown(work);
            var workItem = interop.Class as WorkItem;
            if (workItem != null)
                SynchronizationContext.Current.Post(state => Show((IFrontOfficeHost)Marshal.GetObjectForIUnknown(host), interop, workItem), null);
            return work;
        }

        /// <summary>
        /// Once its editor closes, the engine saves the quote through the host's work service.
        /// </summary>
        private static void Show(IFrontOfficeHost host, IWorkItemInterop work, WorkItem workItem)
        {
            var editorController = ReferenceObjectHelper.IocContainer.Resolve<EditorController>();
            editorController.WorkItem = workItem;
            var editorPresenter = ReferenceObjectHelper.IocContainer.Resolve<IApplicationController>().RunInTab<EditorPresenter, IEditorController>(editorController);
            editorPresenter.IntegratedSession = true;
            editorPresenter.Disposed += (sender, e) => Save(host, work, workItem);
            editorPresenter.Activate();
        }

        /// <summary>
        /// The quote is saved with the engine's report of each Greenlight contract (its risk contract's report data), as
        /// the host keeps an interop item's reports (024 SaveWorkCommand) and My Work lists them.
        /// </summary>
        private static void Save(IFrontOfficeHost host, IWorkItemInterop work, WorkItem workItem)
        {
            var quotation = ((IQuotationInterop)work).This;
            quotation.ClearReports();
            foreach (var contract in workItem.Contracts.OfType<GreenlightContract>())
                quotation.AddReport("Risk quote", ReportType.Html, contract.Wrapper.GetReportData("RiskQuote.xsl", Languages.ENG.Code));
            host.WorkService.Save(work);
        }

        public void Cancel()
        {
            _cancelled = true;
        }

        public bool AllowMultipleItems
        {
            get { return _multiple; }
        }

        public bool AllowMultipleParties
        {
            get { return true; }
        }

        public bool AllowInstitutions
        {
            get { return true; }
        }

        public IScenario SelectedScenario
        {
            set { _scenario = value; }
        }
    }

    /// <summary>
    /// An item the builder offers, as the data file lists it.
    /// </summary>
    public class OfferedItem : ISelectionItemInterop
    {
        public OfferedItem(string group, string description, int data, string productCode)
        {
            Group = group;
            Description = description;
            Data = data;
            ProductCode = productCode;
        }

        public string Group { get; private set; }

        public string Description { get; private set; }

        public string SelectedDescription
        {
            get { return Description; }
        }

        public int Data { get; private set; }

        public bool Available
        {
            get { return true; }
        }

        /// <summary>
        /// The Greenlight risk product it is (029 ProductCodes), or null.
        /// </summary>
        internal string ProductCode { get; private set; }
    }
}
