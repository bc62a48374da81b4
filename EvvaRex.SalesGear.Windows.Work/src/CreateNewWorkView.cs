/*
 * Runs a modal wizard for creating new work. The host supplies callbacks for page routing, the
 * hosted selection views, the selected parties, items and scenario, and the final check. The
 * work-type tree is filled from the intermediary's menu, and clicking a leaf reports it back
 * through Select. Each page change first asks NextPage where to go, then builds the target page's
 * hosted view on its first visit. On the summary page it rebuilds the party and product lists from
 * the current selections.
 */
namespace EvvaRex.SalesGear.Windows.Work
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using EvvaRex.SalesGear.Presentation.Core;
    using EvvaRex.SalesGear.Windows.Core;
    using EvvaRex.SalesGear.Presentation.Work;
    using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
    using EvvaRex.SalesGear.Domain.Intermediary;
    using DevExpress.XtraWizard;
    using DevExpress.XtraEditors.Controls;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Reference.Shared;

    public partial class CreateNewWorkView : ModalView, ICreateNewWorkView
    {
        /// <summary>
        /// Backs FirstPage; Execute reads it to choose the starting page.
        /// </summary>
        private SelectedPage _firstPage;
        /// <summary>
        /// Set only when the XPlan scenario page first creates its view. It stays null if that page
        /// is never shown, and the summary then skips the scenario details.
        /// </summary>
        private IScenarioSelectView xplanScenarioSelectView;

        public CreateNewWorkView()
        {
            InitializeComponent();
            // Starts with no date, so the editor shows its "Default Start Date" prompt and
            // DefaultStartDate reads null until a date is set.
            this.deStartDate.EditValue = null;
        }

        public bool ShowQuoteOrTemplate { get; set; }
        public Func<string> PricingErrorMessage { get; set; }
        public Func<bool> PricingCodesInvalid { get; set; }

        #region ICreateNewWorkView Members
        public Func<IView> GetPartySelectView { get; set; }

        public Func<IView> GetItemSelectView { get; set; }

        public Func<IView> GetXPlanScenarioSelectView { get; set; }

        public Func<IEnumerable<PartyCore>> SelectedParties { get; set; }

        public Func<IEnumerable<ISelectionItem>> SelectedItems { get; set; }

        public Func<Scenario> GetSelectedScenario { get; set; }

        public string CategoryDescription { get; set; }

        
        public Action<WorkMenuItem> Select { get; set; }

        /// <summary>
        /// The setter uses the enum's numeric value as an index into wcNewWork.Pages. The enum
        /// order must therefore match the page order: category, quote/template, items, parties,
        /// XPlan scenarios, summary. It also turns off Back on that page, so the user cannot go
        /// before the chosen start.
        /// </summary>
        public SelectedPage FirstPage
        {
            get
            {
                return _firstPage;
            }
            set
            {
                _firstPage = value;
                wcNewWork.SelectedPageIndex = (int)_firstPage;
                wcNewWork.SelectedPage.AllowBack = false;
            }
        }

        public Func<SelectedPage, bool, SelectedPage> NextPage { get; set; }

        /// <summary>
        /// True when the "Application" button is checked. It shares group 0 with "Quotation", so
        /// exactly one of the two is checked.
        /// </summary>
        public bool Template
        {
            get
            {
                return this.sbTemplate.Checked;
            }
        }

        public bool RequireStartDate
        {
            set
            {
                this.lciStartDate.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Only null hides the note item; an empty string still shows an empty box.
        /// </summary>
        public string MenuNoteText
        {
            set
            {
                this.lciNote.Visibility = value == null ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.meNote.Text = value;
            }
        }

        public DateTime? DefaultStartDate
        {
            get { return (DateTime?)this.deStartDate.EditValue; }
            set { this.deStartDate.EditValue = value; }
        }
        #endregion

        public Func<bool> CanCreateWork { get; set; }

        /// <summary>
        /// Resets the choice to Quotation on every showing. It then opens the page named by
        /// FirstPage; any other value leaves the current page selected.
        /// </summary>
        public override bool Execute()
        {
            this.sbQuote.Checked = true;
            switch (this.FirstPage)
            {
                case SelectedPage.ChooseCategory:
                    this.wcNewWork.SelectedPage = this.wpCategory;
                    break;
                case SelectedPage.QuoteOrTemplate:
                    this.wcNewWork.SelectedPage = this.wpQuoteTemplate;
                    break;
                case SelectedPage.SelectItems:
                    this.wcNewWork.SelectedPage = this.wpSelectItems;
                    break;
                case SelectedPage.XPlanScenarios:
                    this.wcNewWork.SelectedPage = this.wpXPlanScenarios;
                    break;
                default:
                    break;
            }
            return base.Execute();
        }

        public void BuildTree(Intermediary intermediary)
        {
            // The second argument is true when the sales office channel is one of the three listed
            // channels.
            var workTypes = new WorkMenu().FindAll(intermediary.SalesOffice.Territory, intermediary.SalesOffice.Channel == Channels.OMGSADV || intermediary.SalesOffice.Channel == Channels.OMGSBD || intermediary.SalesOffice.Channel == Channels.OMGSBR);
            BuildMenu(workTypes, this.tvMenu.Nodes);
            this.tvMenu.ExpandAll();
        }

        /// <summary>
        /// Recursive: each menu item with children gets the folder image and its own subtree, while
        /// leaves get image 1.
        /// </summary>
        private void BuildMenu(IEnumerable<WorkMenuItem> children, TreeNodeCollection nodes)
        {
            TreeNode n;
            foreach (var p in children)
            {
                n = new TreeNode(p.Name);
                n.Tag = p;

                if (p.Children.Count > 0)
                {
                    n.ImageIndex = 0;
                    BuildMenu(p.Children, n.Nodes);
                }
                else
                {
                    n.ImageIndex = 1;
                }

                // Without this the tree's default selected image (0, the folder) would replace a
                // leaf's icon when it is selected.
                n.SelectedImageIndex = n.ImageIndex;
                nodes.Add(n);
            }
        }

        private void wcNewWork_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // The page index is converted back to the enum, which relies on the same ordering as
            // FirstPage.
            var current = (SelectedPage)wcNewWork.Pages.IndexOf(e.PrevPage);

            if (NextPage != null)
            {
                // NextPage may override the page the wizard would move to. For example, it can
                // skip pages depending on the previous page and whether the user is going forward.
                e.Page = wcNewWork.Pages[(int)NextPage(current, e.Direction == Direction.Forward)];
            }

            // The item view is added only once. Later visits keep the existing control, but the
            // caption is set to the category description only on that first visit.
            if (e.Page == this.wpSelectItems && e.Page.Controls.Count == 0)
            {
                Control c = (Control)GetItemSelectView();
                e.Page.Controls.Add(c);
                c.Dock = DockStyle.Fill;

                e.Page.Text = this.CategoryDescription;
            }
            else if (e.Page == this.wpSelectParties)
            {
                if (e.Page.Controls.Count == 0)
                {
                    Control c = (Control)GetPartySelectView();
                    if (c != null)
                    {
                        c.Dock = DockStyle.Fill;
                        e.Page.Controls.Add(c);
                    }
                }
                else
                {
                	// The view already exists, so it is asked to refresh through Activate.
                	GetPartySelectView().Activate();
                }
            }
            else if (e.Page == this.wpXPlanScenarios)
            {
                if (e.Page.Controls.Count == 0)
                {
                    Control c = (Control)GetXPlanScenarioSelectView();
                    if (c != null)
                    {
                        c.Dock = DockStyle.Fill;
                        e.Page.Controls.Add(c);
                        xplanScenarioSelectView = c as IScenarioSelectView;
                    }
                }
                else
                {
                    // Going Back onto this page keeps the existing view as it is; only a forward
                    // move activates it.
                    if (e.Direction == Direction.Forward)
                    {
                        GetXPlanScenarioSelectView().Activate();
                    }
                }
            }
            else if (e.Page == this.wpSummary)
            {
                // The summary is rebuilt from scratch on every visit, so selections changed on
                // earlier pages are reflected.
                this.lbParties.Items.Clear();
                this.lbProducts.Items.Clear();

                this.wpSummary.Text = Properties.Resources.SummaryText + CategoryDescription;

                var scenarioText = "";
                var hasXPlanParty = false;
                foreach (var p in SelectedParties())
                {
                    // Image 2 is the head icon from ilTree.
                    this.lbParties.Items.Add(new ImageListBoxItem(p.ToString(), 2));

                    if (p.ExternalSystem == "XPlan")
                    {
                        hasXPlanParty = true;
                    }
                }
                if (this.lbParties.ItemCount == 0)
                {
                    this.lbParties.Items.Add(new ImageListBoxItem("To be selected..."));
                }

                // The scenario is looked up only when at least one selected party comes from
                // "XPlan". Its description is added to every product line. For example, a scenario
                // described "Base" yields "Life Cover (XPlan Scenario: Base)".
                if (hasXPlanParty)
                {
                    var scenario = GetSelectedScenario();
                    if (scenario != null && xplanScenarioSelectView != null)
                    {
                        xplanScenarioSelectView.UpdateSelectedScenarioDetails(scenario);
                        scenarioText = " (XPlan Scenario: " + scenario.Description + ")";
                    }
                }

                foreach (var p in SelectedItems())
                {
                    this.lbProducts.Items.Add(new ImageListBoxItem(p.Description + scenarioText, 1));
                }
                if (this.lbProducts.ItemCount == 0)
                {
                    this.lbProducts.Items.Add(new ImageListBoxItem("Not applicable"));
                }
            }
        }

        /// <summary>
        /// Clicking a folder node sends null, so choosing a category clears any earlier leaf
        /// selection.
        /// </summary>
        private void tvMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (Select != null)
            {
                if (e.Node.Nodes.Count == 0)
                {
                    Select((WorkMenuItem)e.Node.Tag);
                }
                else
                {
                    Select(null);
                }
            }
        }

        private void tvMenu_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.wcNewWork.SelectedPageIndex++;            
        }

        /// <summary>
        /// Finishing is blocked when CanCreateWork returns false; without a callback, finish always
        /// proceeds.
        /// </summary>
        private void wcNewWork_FinishClick(object sender, CancelEventArgs e)
        {
            e.Cancel = CanCreateWork != null ? !CanCreateWork() : false;            
        }
    }
}
