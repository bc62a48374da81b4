/*
 * Opens the risk advice screens on a key-person need inside a real, shown WinForms form. It drives
 * their DevExpress grids and editors as a user would, then checks both the screen and the domain
 * objects behind it. The constructor wires views, presenters and services into the domain
 * container. It builds the work item, the advice, the business client and three people, and makes
 * the two adults participants. Helpers walk the control tree to find controls by name, and the
 * Messages class records the dialogs the rules show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Party;
using EvvaRex.SalesGear.Windows.RiskAdvice;
using EvvaRex.SalesGear.Windows.Work.Advice;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace RiskScreens.Tests
{
    /// <summary>
    /// A key-person need of a work item's risk advice (the business being its advice client), with two business owners
    /// and one owner's child as the work item's parties, shown in the risk advice screens through their presenters as the
    /// program (026) wires them. The need info is filled here.
    /// </summary>
    public sealed class ParticipantScreenTests : IDisposable
    {
        /// <summary>
        /// Fresh for each test, since xUnit builds a new instance of the class for every test.
        /// </summary>
        private readonly Domain.Tests.Domain _domain = new Domain.Tests.Domain();
        /// <summary>
        /// Collects each message the dialog service is asked to show, for the refusal assert.
        /// </summary>
        private readonly List<string> _shown = new List<string>();
        /// <summary>
        /// Hosts every view a test opens; disposing it also disposes those views and the tab
        /// control.
        /// </summary>
        private readonly Form _mainForm = new Form();
        private readonly KeyPersonNeed _need;

        public ParticipantScreenTests()
        {
            var container = _domain.Container;
            var ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            // Named registrations are resolved by their names: the ribbon and the main form by
            // their site names, and BuySellNeed under BuyAndSell, the InfoType that the landing
            // page test gives the buy and sell need. Each view interface maps to its WinForms
            // view.
            container.RegisterFactory<IWorkProvider>("Interop", c => null)
                .RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                .RegisterInstance<IMessagingService>(new Messages(_shown))
                .RegisterInstance<IWaitingService>(new WaitingService(new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar(),
                    new DevExpress.XtraBars.BarStaticItem(), new DevExpress.XtraBars.BarEditItem(), ribbon))
                .RegisterInstance("Controls.Ribbon", ribbon)
                .RegisterInstance("Sites.MainForm", _mainForm)
                .RegisterType<IParticipantView, ParticipantView>()
                .RegisterType<IAdviceItemView, AdviceItemView>()
                .RegisterType<ILandingView, LandingView>()
                .RegisterType<IBuySellValuationView, BuySellValuationView>()
                .RegisterType<IBusinessValuationView, BusinessValuationView>()
                .RegisterType<ILoanView, LoanView>()
                .RegisterType<Need, BuySellNeed>("BuyAndSell");
            // The main window's tabs, which 042 MainView gives the controller; disposed with the window, which
            // unhooks the controller from Application.Idle.
            var tabs = new DevExpress.XtraTab.XtraTabControl();
            _mainForm.Controls.Add(tabs);
            ((TabController)container.Resolve<IApplicationController>().TabController).TabControl = tabs;

            // The info carries the 18 to 65 age range the child fails and the caption of the
            // participant grid's Description column.
            var info = new RiskNeedInfo();
            Set(info, "ParticipantMinAge", 18);
            Set(info, "ParticipantMaxAge", 65);
            Set(info, "ParticipantGridName", "Business owner");
            info.InfoType = "KeyPerson";

            var workItem = container.Resolve<WorkItem>();
            var advice = container.Resolve<RiskAdviceItem>();
            advice.DateOfEntry = new DateTime(2026, 1, 1);
            workItem.AdviceCollection.Add(advice);
            _need = container.Resolve<KeyPersonNeed>();
            ((Need)_need).Info = info;
            advice.Needs.Add(_need);
            _need.SolutionStructure = SolutionStructurePreferences.Standard;
            // The need's rules report through the recording service, so a refused participant
            // lands in _shown.
            _need.Rules.MessagingService = container.Resolve<IMessagingService>();

            // The child is the third party. All three share a surname, an income and an
            // occupation, so only name, title and birth year tell them apart.
            foreach (var party in new[] { Person("Anna", 1980, Titles.Mrs), Person("Ben", 1975, Titles.Mr), Person("Carla", 2015, Titles.Miss) })
                workItem.Parties.Add(party);
            // The key person need takes the advice client, its first role, as the business.
            var business = _domain.Parties.New<Institution>();
            business.LegalName = "Venter Holdings";
            // The business is the advice client role but not a work item party until the landing
            // page test adds it.
            advice.Roles.Add(new AdviceRole { Info = new RoleInfo { Type = RoleType.AdviceClient }, Party = business });
            // Only the two adults become participants; the child stays a work item party only.
            _need.AddParticipant(workItem.Parties[0]);
            _need.AddParticipant(workItem.Parties[1]);
            _mainForm.Show();
        }

        private static void Set(object target, string property, object value)
        {
            target.GetType().GetProperty(property).SetValue(target, value, null);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Depth-first, each control before its children, through every level of nesting.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static ExGridView Grid(Control parent, string name)
        {
            // Single throws unless exactly one grid control has the name. The main view cast here
            // is what rows are read from and written to.
            return (ExGridView)All(parent).OfType<ExGridControl>().Single(c => c.Name == name).MainView;
        }

        private Person Person(string name, int born, Title title)
        {
            var person = _domain.Parties.New<Person>();
            person.FirstNames = name;
            person.Surname = "Venter";
            person.Title = title;
            person.DateOfBirth = new DateTime(born, 3, 1);
            person.MonthlyIncome = 10000;
            person.Occupation = new OccupationInfo { Id = "DIRECTOR" };
            return person;
        }

        [Fact]
        public void TheWorkItemsPartiesAreListedWithTheParticipantsTickedAndAnUnderAgeOneIsRefused()
        {
            // Run builds the presenter and its view for the need, with no ribbon.
            var presenter = _domain.Container.Resolve<IApplicationController>()
                .Run<ParticipantPresenter<KeyPersonNeed>, KeyPersonNeed>(_need, RibbonMode.None);
            var view = (ParticipantView)presenter.View;
            // The view is added to the shown form before its grid is read.
            _mainForm.Controls.Add(view);
            var grid = All(view).OfType<ExGridControl>().Single(c => c.Name == "grdParticipants");
            var rows = (ExGridView)grid.MainView;

            Assert.Equal("Business owner", rows.Columns["Description"].Caption);
            // Reads the rows back as sparse entries and lists the descriptions of those whose
            // Selected flag is set.
            Func<IEnumerable<string>> ticked = () => Enumerable.Range(0, rows.DataRowCount)
                .Select(i => (SparseEntry<Participant, PartyCore>)rows.GetRow(i)).Where(row => row.Selected).Select(row => row.Description);
            // All three work item parties are listed, and only the two participants are ticked.
            Assert.Equal(3, rows.DataRowCount);
            Assert.Equal(new[] { "Venter, Mrs A", "Venter, Mr B" }, ticked());

            // Ticking the child: the need refuses her age and says so; she stays unticked.
            rows.SetRowCellValue(2, "Selected", true);
            // Exactly one message was shown, and it names the child.
            Assert.Contains("Miss C Venter", _shown.Single());
            // The need keeps only its two participants.
            Assert.Equal(2, _need.Participants.Count);
            Assert.Equal(new[] { "Venter, Mrs A", "Venter, Mr B" }, ticked());
        }

        [Fact]
        public void TheLandingPageOffersTheWorkItemsPartiesAndTheAllowedNeedsAndTickingANeedAddsIt()
        {
            var advice = _need.GetParent<AdviceItem>();
            var business = advice.Roles[0].Party;
            // Adding the business to the work item's parties makes it a fourth row on the landing
            // page, ticked as the advice client.
            advice.GetParent<WorkItem>().Parties.Add(business);
            Set(_need.Info, "Description", "Key person");
            // Buy and sell requires a business valuation, which the RequireValuation assert below
            // checks for; its allowed recommendations are an empty set.
            var buySell = new RiskNeedInfo { InfoType = "BuyAndSell" };
            Set(buySell, "Description", "Buy and sell");
            Set(buySell, "RequireBusinessValuation", true);
            Set(buySell, "AllowedRecommendations", new HashSet<RecommendationInfo>());
            // Only the allowed needs are listed, and the need already on the advice shows ticked.
            advice.Info = new AdviceItemInfo();
            Set(advice.Info, "AllowedNeeds", new HashSet<NeedInfo> { _need.Info, buySell });

            var presenter = _domain.Container.Resolve<IApplicationController>()
                .Run<AdviceItemPresenter, AdviceItem>(advice, RibbonMode.None);
            _mainForm.Controls.Add((Control)presenter.View);
            var landing = All((Control)presenter.View).OfType<LandingView>().Single();
            // The two grids hold different row types, so rows are read through dynamic and each
            // becomes a tick mark followed by its description.
            Func<string, IEnumerable<string>> ticked = grid => Enumerable.Range(0, Grid(landing, grid).DataRowCount)
                .Select(i => (dynamic)Grid(landing, grid).GetRow(i)).Select(row => (string)((row.Selected ? "[x] " : "[ ] ") + row.Description));

            // People are listed as surname, title and initial, and the institution by its legal
            // name.
            Assert.Equal(new[] { "[ ] Venter, Mrs A", "[ ] Venter, Mr B", "[ ] Venter, Miss C", "[x] Venter Holdings" }, ticked("grdRoles"));
            Assert.Equal(new[] { "[x] Key person", "[ ] Buy and sell" }, ticked("grdNeeds"));

            // Ticking a need adds it to the advice item; buy and sell asks for the business's valuation.
            Grid(landing, "grdNeeds").SetRowCellValue(1, "Selected", true);
            // The new need comes through the BuyAndSell registration and is appended last.
            Assert.IsType<BuySellNeed>(advice.Needs.Last());
            // The valuation requirement lands on the advice client role.
            Assert.True(((AdviceRole)advice.Roles[0]).RequireValuation);
            Assert.Equal(new[] { "[x] Key person", "[x] Buy and sell" }, ticked("grdNeeds"));
        }

        [Fact]
        public void AValuationPageShowsTheAdviceClientsBusinessAndALoanEnteredOnItsPageFeedsTheNeedsCover()
        {
            var advice = _need.GetParent<AdviceItem>();
            var business = advice.Roles[0].Party;
            // The business's own valuation, expected back in the valuation page's editor.
            business.Valuation.OwnValuation = 2500000;
            var controller = _domain.Container.Resolve<IApplicationController>();
            var buySell = _domain.Container.Resolve<BuySellNeed>();
            ((Need)buySell).Info = new RiskNeedInfo { InfoType = "BuyAndSell" };
            advice.Needs.Add(buySell);

            // The valuation page of the buy-and-sell need shows the advice client's business.
            var valuation = (Control)controller.Run<BuySellValuationPresenter, BuySellNeed>(buySell, RibbonMode.None).View;
            _mainForm.Controls.Add(valuation);
            // The business editor holds the business object itself, not its name.
            Assert.Same(business, All(valuation).OfType<ButtonEdit>().Single(c => c.Name == "beBusinessEntity").EditValue);
            Assert.Equal(2500000m, All(valuation).OfType<TextEdit>().Single(c => c.Name == "edtOwnValuation").EditValue);

            // A loan of a business contingency need: the need's participants stand surety, under the need's captions.
            var info = new RiskNeedInfo { InfoType = "BusinessContingency" };
            // Only the maximum age is set here, and the participant description becomes the
            // caption of the surety column.
            Set(info, "ParticipantMaxAge", 65);
            Set(info, "ParticipantDescription", "Surety");
            var contingency = _domain.Container.Resolve<BusinessContingencyNeed>();
            ((Need)contingency).Info = info;
            advice.Needs.Add(contingency);
            // Non-conforming whole-life cover, so the loan's death cover below is not grossed up.
            contingency.Conforming = false;
            contingency.CoverStyle = CoverStylePreferences.WholeLife;
            // The first key-person participant becomes the contingency need's only participant,
            // and so the loan's one surety.
            contingency.AddParticipant(_need.Participants[0].Party);
            var loan = contingency.AddLoanItem();

            var loanView = (Control)controller.Run<LoanPresenter, Loan>(loan, RibbonMode.None).View;
            _mainForm.Controls.Add(loanView);
            var sureties = Grid(loanView, "exLoan");
            Assert.Equal("Surety", sureties.Columns["Party"].Caption);
            Assert.Equal(1, sureties.DataRowCount);
            var amount = All(loanView).OfType<TextEdit>().Single(c => c.Name == "edtLoanAmount");
            amount.EditValue = 1000000m;
            // WriteValue pushes the editor's value into the bound loan now, instead of waiting for
            // the editor to validate.
            amount.DataBindings[0].WriteValue();
            // The surety takes 50% of the 1 000 000 loan, so its death cover is 500 000.
            sureties.SetRowCellValue(0, "Percentage", 50m);
            Assert.Equal(500000m, RequiredCoverLoan.CalcLoanDeathCover(contingency, loan, loan.Sureties[0], false));

            // The loans added up to "Loan 10" number the next one after the highest.
            while (contingency.Loans.Count < 10) contingency.AddLoanItem();
            // The loop starts from the loan already added and adds nine more, so ten exist before
            // this eleventh.
            Assert.Equal("Loan 11", contingency.AddLoanItem().Name);
        }

        public void Dispose()
        {
            // The form goes first, taking the views and the tabs with it, and the domain goes
            // after.
            _mainForm.Dispose();
            _domain.Dispose();
        }
    }

    // The user's side of the message dialogs: records what was shown (not the rule messages of the message pane).
    public class Messages : IMessagingService
    {
        /// <summary>
        /// The list belongs to the test and is held by reference, so the test reads what was shown.
        /// </summary>
        private readonly List<string> _shown;
        public Messages(List<string> shown) { _shown = shown; }

        /// <summary>
        /// Every question is answered no, Confirm cancels and Choose picks the first option, so no
        /// dialog ever waits for input.
        /// </summary>
        public bool Ask(string question) { return false; }
        public bool Ask(string question, bool yesNo) { return false; }
        public bool Ask(string title, string question, string content, string extra, bool yesNo) { return false; }
        /// <summary>
        /// Only the description is kept. Extra text and the message type are dropped, and an
        /// exception is kept by its message.
        /// </summary>
        public void Show(string description) { _shown.Add(description); }
        public void Show(string description, string extra) { _shown.Add(description); }
        public void Show(string description, MessageType messageType) { _shown.Add(description); }
        public void Show(string description, string extra, MessageType messageType) { _shown.Add(description); }
        public void Show(Exception e) { _shown.Add(e.Message); }
        public ConfirmResult Confirm(string question, params object[] args) { return ConfirmResult.Cancel; }
        public int Choose(string description, params string[] options) { return 0; }
        /// <summary>
        /// Rule messages meant for the message pane are ignored.
        /// </summary>
        public void ProcessMessage(IMessage message) { }
        public void RemoveMessage(IMessage message) { }
        public void RemoveMessages(object origin) { }
        /// <summary>
        /// File dialogs always report cancelled and leave the path unchanged.
        /// </summary>
        public bool GetOpenFile(ref string path, string filter, string defaultExt) { return false; }
        public bool GetSaveFile(ref string path, string filter, string defaultExt) { return false; }
    }
}
