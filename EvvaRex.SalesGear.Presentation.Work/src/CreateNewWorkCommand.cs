/*
 * Runs a modal wizard that creates a new work item and, for non-interop categories, opens it in an
 * editor tab. CreateNewWorkCommand gathers the intermediary, optional preselected party and
 * optional category into a CreateWorkParameters object and runs CreateNewWorkPresenter modally
 * with it. The presenter wires delegates into its view, moves between pages through NextPage, and
 * lazily creates child presenters for item, party and scenario selection around a shared
 * IWorkItemBuilder. On acceptance the builder creates the work item, which flows back through the
 * ref parameter; on cancel the builder is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Process.Work;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Work
{
    using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;
    /// <summary>
    /// Command object whose constructors differ only in which of party and category are preset; all
    /// of them route to the three-argument constructor.
    /// </summary>
    public class CreateNewWorkCommand : WorkCommand
    {
        private readonly CategoryInfo _category;
        private readonly IUIContext _context;
        /// <summary>
        /// Filled only after the modal wizard returns true, so it stays null when the user cancels
        /// or creation fails.
        /// </summary>
        private BaseWorkItem _workItem;
        private readonly PartyCore _selectedParty;

        /// <summary>
        /// Unity uses this constructor when the command is resolved from the container, leaving
        /// both party and category unset.
        /// </summary>
        [InjectionConstructor]
        public CreateNewWorkCommand(IUIContext context)
            : this(context, null, null)
        {
        }

        /// <summary>
        /// Takes the category from the menu item, so a null item throws before any field is set.
        /// </summary>
        public CreateNewWorkCommand(IUIContext context, WorkMenuItem item)
            : this(context, item.Category)
        {
        }

        public CreateNewWorkCommand(IUIContext context, CategoryInfo category)
            : this(context, null, category)
        {           
        }

        public CreateNewWorkCommand(IUIContext context, PartyCore selectedParty)
            : this(context, selectedParty, null)
        {
            
        }

        public CreateNewWorkCommand(IUIContext context, PartyCore selectedParty, CategoryInfo category)
        {
            _context = context;
            _selectedParty = selectedParty;
            _category = category;
        }

        public BaseWorkItem WorkItem
        {
            get { return _workItem; }
        }

        /// <summary>
        /// Error is returned only when there is no intermediary or it has no sales office; every
        /// other path returns Success, including a cancelled wizard, in which case WorkItem stays
        /// null.
        /// </summary>
        public override Response Execute()
        {
            var intermediary = _context.GetContext<Intermediary>();
            if (intermediary == null || intermediary.SalesOffice == null)
                return Response.Error;
            var app = IocContainer.Resolve<IApplicationController>();
            var arg = new CreateWorkParameters { SelectedCategory = _category, Intermediary = intermediary, SelectedParty = _selectedParty};
            // RunModal writes the builder's result into arg through the ref parameter, so the work
            // item is read from arg only when the modal reports acceptance.
            if (app.RunModal<CreateNewWorkPresenter, CreateWorkParameters>(ref arg))
            {
                _workItem = arg.WorkItem;
            }

            // Interop categories get a work item but no editor tab; only native items are handed
            // to an EditorController and shown.
            if (_workItem != null && !_workItem.Category.Interop)
            {
                var editorController = IocContainer.Resolve<EditorController>();
                editorController.WorkItem = _workItem;
                app.RunInTab<EditorPresenter, IEditorController>(editorController);
            }

            // The build version is stamped on every created work item, including interop ones,
            // after the editor tab has been opened.
            if (_workItem != null)
            {
				_workItem.VersionNumber = Work.Properties.Settings.Default.BuildVersion;
            }            

            return Response.Success;
        }
    }

    /// <summary>
    /// Carries inputs into the wizard and WorkItem back out; the presenter writes WorkItem only on
    /// acceptance.
    /// </summary>
    public class CreateWorkParameters
    {
        public BaseWorkItem WorkItem { get; set; }
        public Intermediary Intermediary { get; set; }
        public PartyCore SelectedParty { get; set; }
        public CategoryInfo SelectedCategory { get; set; }

    }

    /// <summary>
    /// Drives the wizard pages; the builder is created on the first forward move from the category
    /// page and shared by all child presenters until a new category is picked.
    /// </summary>
    public class CreateNewWorkPresenter : Presenter<ICreateNewWorkView>, IModalPresenter<CreateWorkParameters>
    {
        /// <summary>
        /// Party passed in by the caller; when set, the wizard tries to skip the party page by
        /// selecting this party automatically.
        /// </summary>
        private PartyCore _preParty;
        private PartySelectPresenter _selectPartiesPresenter;
        private SelectItemsPresenter<ISelectionItem> _selectItemsPresenter;
        private ScenarioSelectPresenter _selectScenarioPresenter;
        /// <summary>
        /// One parameter object reused for every party presenter, so its delegates always point at
        /// the current builder through AddParty and the lambda.
        /// </summary>
        private readonly PartySelectParameters _selectedParties = new PartySelectParameters();
        private IWorkItemBuilder _builder;
        private CategoryInfo _category;
        private IWorkProvider _workProvider;
        /// <summary>
        /// True whenever a party was preselected; it hides the party view and lets NextPage jump
        /// straight to Summary when that party validates.
        /// </summary>
        private bool _skipParties;
        private readonly IPartyService _partyService;
        /// <summary>
        /// Set together with _pricingErrorMessage when the pricing code check fails; the view reads
        /// both through the delegates assigned in the constructor.
        /// </summary>
        private bool _pricingCodesInvalid;
        private string _pricingErrorMessage;

        /// <summary>
        /// The view pulls every piece of state through these delegates, so they read the
        /// presenter's current fields each time they are invoked rather than values captured here.
        /// </summary>
        public CreateNewWorkPresenter(ICreateNewWorkView view, IPartyService partyService)
            : base(view)
        {
            _partyService = partyService;
            view.GetPartySelectView = GetPartySelectView;
            view.GetItemSelectView = GetItemSelectView;
            view.GetXPlanScenarioSelectView = GetXPlanScenarioSelectView;
            view.Select = SelectMenuItem;
            view.NextPage = NextPage;
            view.SelectedParties = SelectedParties;
            view.SelectedItems = SelectedItems;
            view.CanCreateWork = CanCreateWork;
            view.PricingCodesInvalid = PricingCodesInvalid;
            view.PricingErrorMessage = PricingErrorMessage;
            view.GetSelectedScenario = GetSelectedScenario;
        }
        
        private string PricingErrorMessage()
        {
            return _pricingErrorMessage;
        }

        private bool PricingCodesInvalid()
        {
            return _pricingCodesInvalid;
        }

        /// <summary>
        /// When the category requires a start date, creation is blocked until the view has a
        /// DefaultStartDate; other categories can always create.
        /// </summary>
        private bool CanCreateWork()
        {
            if (_category.RequireStartDate)
                return View.DefaultStartDate != null;
            return true;
        }

        private IEnumerable<PartyCore> SelectedParties()
        {
            return _builder.SelectedParties;
        }

        private Scenario GetSelectedScenario()
        {
            return _builder.SelectedScenario;
        }

        private IEnumerable<ISelectionItem> SelectedItems()
        {
            return _builder.SelectedItems;
        }

        /// <summary>
        /// An invalid party opens a modal editor for it, and the party counts as valid only if that
        /// modal returns true.
        /// </summary>
        private bool ValidParty(PartyCore party)
        {
            if (party.IsValid())
                return true;
            return ApplicationController.RunModal(party);
        }

        private bool ValidParties()
        {
            var valid = _preParty == null || ValidParty(_preParty);
            // Uses & rather than && so every selected party is checked and given its own edit
            // modal, even after one has already failed.
            return _builder.SelectedParties.Aggregate(valid, (current, party) => current & ValidParty(party));
        }

        /// <summary>
        /// Returns the page to show next; returning the same page keeps the wizard where it is,
        /// which is how each missing-input case blocks progress.
        /// </summary>
        private SelectedPage NextPage(SelectedPage page, bool forward)
        {
            if (forward)
            {
                switch (page)
                {
                    // Example: a category with available items and parties not skipped goes to
                    // SelectItems; one with no items and a valid preselected party goes straight
                    // to Summary.
                    case SelectedPage.ChooseCategory:
                        if (_category == null)
                            return page;
                        // Builds the builder and item presenter for the current category before
                        // AvailableItems is read below.
                        GetItemSelectView();
                        if (_builder.AvailableItems == null || _category.SkipParties)
                        {
                            // With a preselected party and a category that uses parties, the party
                            // presenter is created and the party selected so ValidParties can
                            // judge it.
                            if (!_category.SkipParties && _skipParties)
                            {
                                GetPartySelectView();
                                _selectPartiesPresenter.SelectParty(_preParty);
                                if (ValidParties())
                                    return SelectedPage.Summary;
                            }
                            return !_category.SkipParties ? SelectedPage.SelectParties : SelectedPage.Summary;
                        }
                        return SelectedPage.SelectItems;

                    case SelectedPage.SelectItems:
                        // Forward is refused until at least one item is selected.
                        if (_builder.SelectedItems.Count == 0)
                            return page;
                        // For one specific first item the pricing codes are checked; failure
                        // records the error, shows it in a message box and deactivates the view.
                        if (_builder.SelectedItems[0].Description == "Fairbairn Capital Retirement Income Safety Plan")                      
                        {
                            var codeHelper = new EvvaRex.SalesGear.Reference.Work.SafetyIncomeCodeHelper();
                            if (!codeHelper.ValidateCodes()) //Pricing codes
                            {
                                _pricingCodesInvalid = true;
                                _pricingErrorMessage = codeHelper.errorState;
                                System.Windows.Forms.MessageBox.Show(codeHelper.errorState);
                                page = SelectedPage.QuoteOrTemplate;
                                View.Deactivate();
                            }

                        }
                        // Same preselected-party shortcut as on the category page, applied after
                        // items are chosen.
                        if (_skipParties)
                        {
                            GetPartySelectView();
                            _selectPartiesPresenter.SelectParty(_preParty);
                            if (ValidParties())
                                return SelectedPage.Summary;
                        }
                        return SelectedPage.SelectParties;

                    // The menu note is rebuilt from the items chosen so far before the party view
                    // is deactivated.
                    case SelectedPage.SelectParties:
                        View.MenuNoteText = GetMenuNote();
                        if (GetPartySelectView() != null)
                        {
                            GetPartySelectView().Deactivate();
                        }

                        // Forward is refused until at least one party is selected.
                        if (_builder.SelectedParties.Count == 0)
                        {
                            return page;
                        }

                        // The scenario page takes priority over party validation, so ValidParties
                        // runs on this page only when no scenario page is needed.
                        if (ShowXplanScenarioScreen(_builder.SelectedParties))
                            return SelectedPage.XPlanScenarios;

                        if (!ValidParties())
                            return page;
                        return SelectedPage.Summary;

                    case SelectedPage.XPlanScenarios:
                        return SelectedPage.Summary;
                }
            }
            else
            {
                // Backward moves mirror the forward branches so the user returns to the page that
                // led here.
                switch (page)
                {
                    case SelectedPage.SelectItems:
                        return SelectedPage.ChooseCategory;

                    case SelectedPage.SelectParties:
                        if (GetPartySelectView() != null)
                        {
                            GetPartySelectView().Deactivate();
                        }
                        // Single-selection builders lose their chosen item when leaving the party
                        // page backwards, so the item page starts empty.
                        if (!_builder.AllowMultiple)
                        {
                            _builder.SelectedItems.Clear();
                        }

                        if (_builder.AvailableItems != null)
                            return SelectedPage.SelectItems;
                        return SelectedPage.ChooseCategory;

                    // Order matters: a category that skips parties returns to the category page, a
                    // category without items returns to parties, and otherwise the
                    // preselected-party flag decides between items and parties.
                    case SelectedPage.XPlanScenarios:
                        if (_category.SkipParties)
                            return SelectedPage.ChooseCategory;
                        if (_builder.AvailableItems == null)
                            return SelectedPage.SelectParties;
                        if (!_skipParties)
                            return SelectedPage.SelectParties;
                        return SelectedPage.SelectItems;

                    // Summary first returns to the scenario page when that page would have been
                    // shown going forward, then uses the same rules as going back from the
                    // scenario page.
                    case SelectedPage.Summary:
                        
                        if (ShowXplanScenarioScreen(_builder.SelectedParties))
                            return SelectedPage.XPlanScenarios;
                        if (_category.SkipParties)
                            return SelectedPage.ChooseCategory;
                        if (_builder.AvailableItems == null)
                            return SelectedPage.SelectParties;
                        if (!_skipParties)
                            return SelectedPage.SelectParties;
                        return SelectedPage.SelectItems;                       
                }
            }
            return page;
        }

        /// <summary>
        /// True when any selected party comes from a particular external source and the category id
        /// and first selected item match one of the listed combinations; it reads SelectedItems[0],
        /// so it expects an item to be selected whenever such a party is present.
        /// </summary>
        private bool ShowXplanScenarioScreen(IList<PartyCore> parties)
        {
            foreach (var party in parties)
            {
                if (party.ExternalSource.Equals("Xplan", StringComparison.OrdinalIgnoreCase))
                {
                    if ((_category.Id == "PKG_SA" &&  _builder.SelectedItems[0].Description.Contains("E.R.N.I.")) || (_category.Id == "IAT_SA" && (_builder.SelectedItems[0].Description.Contains("Pre-Retirement Savings") || _builder.SelectedItems[0].Description.Contains("Savings - Other Goal"))))
                    {
                        return true;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Builds the note shown above the menu; returns null when there is no builder, no item
        /// list, no selected items, or nothing collected.
        /// </summary>
        private string GetMenuNote()
        {
            if (_builder == null)
                return null;
            if (_builder.SelectedItems == null)
                return null;
            // A category-level note replaces all item notes and the fixed plan text.
            if (_category.MenuNoteText != null)
                return _category.MenuNoteText;

            // Each item note is followed by two line breaks, so notes "A" and "B" become A, a
            // blank line, B and a blank line.
            var mnt = new StringBuilder();
            foreach (var item in _builder.SelectedItems.Where(item => item.MenuNoteText != null))
            {
                mnt.Append(item.MenuNoteText);
                mnt.AppendLine();
                mnt.AppendLine();
            }

            if (_builder.SelectedItems.Count > 0)
            {
                // For two named plan descriptions a fixed explanatory text is appended, with a
                // shorter wording for one specific category id.
                if (_builder.SelectedItems[0].Description == "Tax Free Plan" || _builder.SelectedItems[0].Description == "Flexible Plan")
                {
                    if (_category.Id == "TELRIVIO_SA_TRF")
                    {                       
                        mnt.Append("Tax Free Plan:");
                        mnt.AppendLine();
                        mnt.AppendLine();
                        mnt.Append("1) This plan allows for payment flexibility via a lump sum and/or regular investments.");
                        mnt.AppendLine();
                        mnt.AppendLine();
                        mnt.Append("2) There is no fixed payment term, which means that you have complete freedom when it comes to making contributions to your investment.");
                        mnt.AppendLine();
                        mnt.AppendLine();
                        mnt.Append("3) A customer has maximum flexibility to amend the size and timing of payments.");
                        mnt.AppendLine();
                        mnt.AppendLine();
                        mnt.Append("4) All growth within this plan is tax free.");
                        mnt.AppendLine();   
                    }
                    else
                    {                      
                        mnt.Append("Tax Free Plan and Flexible Plans:");
                        mnt.AppendLine();
                        mnt.AppendLine();
                        mnt.Append("1) These plans allow for payment flexibility via a lump sum and/or regular investments.");
                        mnt.AppendLine();
                        mnt.AppendLine();
                        mnt.Append("2) There is no fixed payment term, which means that you have complete freedom when it comes to making contributions to your investment.");
                        mnt.AppendLine();
                        mnt.AppendLine();
                        mnt.Append("3) A customer has maximum flexibility to amend the size and timing of payments.");
                        mnt.AppendLine();
                        mnt.AppendLine();
                        mnt.Append("Tax Free Plan only:");
                        mnt.AppendLine();
                        mnt.AppendLine();
                        mnt.Append("4) All growth within this plan is tax free.");
                        mnt.AppendLine();   
                    }                   
                }
                if (mnt.Length > 0)
                    return mnt.ToString();
                return null;
            }
            return null;
        }

       

        /// <summary>
        /// Picking a category discards the builder and disposes every child presenter, so the next
        /// forward move rebuilds them for the new category.
        /// </summary>
        private void SelectMenuItem(WorkMenuItem obj)
        {
            if (obj == null)
                return;
            View.ShowQuoteOrTemplate = false;
            View.CategoryDescription = obj.Category.Description;
            _category = obj.Category;
            View.RequireStartDate = _category.RequireStartDate;
            View.MenuNoteText = GetMenuNote();
            _builder = null;
            if (_selectItemsPresenter != null)
            {
                _selectItemsPresenter.Dispose();
            }
            _selectItemsPresenter = null;
            if (_selectPartiesPresenter != null)
            {
                // Clears the party presenter's selection before disposing it.
                _selectPartiesPresenter.Subject.Selected.Clear();
                _selectPartiesPresenter.Dispose();
            }
            _selectPartiesPresenter = null;
            if (_selectScenarioPresenter != null)
            {
                _selectScenarioPresenter.Dispose();
            }
            _selectScenarioPresenter = null;
        }

        private bool AddParty(PartyCore party)
        {
            return _builder.AddParty(party);
        }

        /// <summary>
        /// Creates the scenario presenter only once at least one party is selected; afterwards it
        /// re-activates the existing presenter with fresh parameters.
        /// </summary>
        private IView GetXPlanScenarioSelectView()
        {
            var scenarioParam = new SelectScenarioParameters { SelectedCategory = _category, WorkItemBuilder = _builder };
            // The number passed to Start matches the Step calls made on the creation path.
            using (var waiting = WaitingService.Start(1))
            {
                if (_selectScenarioPresenter == null)
                {
                    if (_builder.SelectedParties.Count >= 1)
                    {
                        _selectScenarioPresenter = ApplicationController.Run<ScenarioSelectPresenter, SelectScenarioParameters>(scenarioParam);
                    }
                    waiting.Step();
                }
                else
                {
                    _selectScenarioPresenter.Activate(scenarioParam);
                }
                
                return _selectScenarioPresenter != null ? _selectScenarioPresenter.View : null;
            }
        }

        /// <summary>
        /// Creates the party presenter once per builder, copying the builder's person and
        /// institution rules into the shared parameters before running it.
        /// </summary>
        private IView GetPartySelectView()
        {
            using (var waiting = WaitingService.Start(2))
            {
                if (_selectPartiesPresenter == null)
                {                    
                    waiting.Step();
                    _selectedParties.AllowPerson = _builder.AllowPerson;
                    // Institutions are excluded when the first selected item is one specific plan,
                    // whatever the builder allows.
                    if (_builder != null && _builder.SelectedItems.Count > 0 && _builder.SelectedItems[0].Description == "Tax Free Plan")
                    {
                        _selectedParties.AllowInstitution = false;
                    }
                    else
                        _selectedParties.AllowInstitution = _builder.AllowInstitution;                    
                    _selectedParties.AddParty = AddParty;
                    _selectedParties.RemoveParty = party => _builder.RemoveParty(party);                    
                    _selectPartiesPresenter = ApplicationController.Run<PartySelectPresenter, PartySelectParameters>(_selectedParties); 
                }
                waiting.Step();
                // Returns null while parties are skipped, so a preselected party never shows the
                // party view even though the presenter exists.
                return !_skipParties && _selectPartiesPresenter != null ? _selectPartiesPresenter.View : null;
            }
        }

        /// <summary>
        /// Creates the builder and item presenter on first use; when the builder has no available
        /// items it returns null without a presenter, so the next call builds a fresh builder.
        /// </summary>
        private IView GetItemSelectView()
        {
            using (var waiting = WaitingService.Start(3))
            {
                if (_selectItemsPresenter == null)
                {
                    var user = IocContainer.Resolve<IUIContext>();
                    // The category's Interop flag picks between two named IWorkProvider
                    // registrations in the container.
                    _workProvider = _category.Interop ? IocContainer.Resolve<IWorkProvider>("Interop") : IocContainer.Resolve<IWorkProvider>("Native");
                    waiting.Step();
                    // The builder is based on the category, the current context's intermediary and
                    // the template chosen in the view.
                    _builder = _workProvider.Create(_category, user.GetContext<Intermediary>(), View.Template);
                    waiting.Step();
                    if (_builder.AvailableItems == null)
                        return null;
                    _selectItemsPresenter = ApplicationController.Run<SelectItemsPresenter<ISelectionItem>, IItemSelectionController<ISelectionItem>>(_builder);
                    waiting.Step();
                }
                return _selectItemsPresenter != null ? _selectItemsPresenter.View : null;
            }
        }

        /// <summary>
        /// Entry point of the modal run: sets up initial state, lets the view run its pages and
        /// returns true only when a work item was actually built.
        /// </summary>
        public bool Execute(ref CreateWorkParameters result)
        {
            _preParty = result.SelectedParty;
            View.BuildTree(result.Intermediary);
            _category = result.SelectedCategory;
            if (_category != null)
            {
                View.CategoryDescription = _category.Description;
                View.RequireStartDate = _category.RequireStartDate;
                View.MenuNoteText = GetMenuNote();
            }
            // Derived from the caller's preselected party, not from _preParty, though both come
            // from the same parameter.
            _skipParties = result.SelectedParty != null;
            // The first page is computed by moving forward from the category page, so a preset
            // category can start the wizard on items, parties or Summary.
            View.FirstPage = NextPage(SelectedPage.ChooseCategory, true);
            var ret = View.Execute();
            if (ret)
            {
                // Party edits are saved and the party presenter accepted before the builder
                // creates the work item.
                foreach (var party in _builder.SelectedParties)
                {
                    _partyService.SaveChanges(party);
                }
                if (_selectPartiesPresenter != null)
                {
                    _selectPartiesPresenter.Accept();
                }
                // The result is false when the builder returns no work item, even though the view
                // was accepted.
                result.WorkItem = _builder.Create(View.DefaultStartDate);
                ret = result.WorkItem != null;
            }
            else
            {
                // On cancel the builder is cancelled only if one was ever created, which happens
                // only after a forward move from the category page.
                if (_builder != null)
                {
                    _builder.Cancel();
                }
            }
            return ret;
        }
    }


}
