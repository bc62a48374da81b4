using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Work;
using EvvaRex.SalesGear.Windows.RiskAdvice;
using EvvaRex.SalesGear.Windows.Work.Advice;
using Start.Tests;
using Unity;
using Xunit;

namespace RiskScreens.Tests
{
    /// <summary>
    /// Jobs 33-36 in the program's container (ProgramContainer), on the program's own reference data: a business risk
    /// advice made from New Work's advice category, its pages run as the editor's tree runs them, saved from the
    /// editor's ribbon, listed in My Work and reopened from the database.
    /// </summary>
    public class AdviceItemTests
    {
        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static T Find<T>(IView view, string name) where T : Control
        {
            return All((Control)view).OfType<T>().Single(c => c.Name == name);
        }

        private static ExGridView Grid(IView view, string name)
        {
            return (ExGridView)Find<ExGridControl>(view, name).MainView;
        }

        private static List<T> Rows<T>(DevExpress.XtraGrid.Views.Base.ColumnView grid)
        {
            return Enumerable.Range(0, grid.DataRowCount).Select(i => (T)grid.GetRow(i)).ToList();
        }

        // The page the editor's tree shows for the subject (026 PresenterMappings), in the window.
        private static IView Page<TPresenter, TSubject>(IUnityContainer container, Form form, TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
        {
            var view = ((IPresenter)container.Resolve<IApplicationController>().Run<TPresenter, TSubject>(subject, RibbonMode.SelectOnly)).View;
            form.Controls.Add((Control)view);
            Application.DoEvents();
            return view;
        }

        // The tab of a need's page (NeedPresenter, the steps of its info), chosen, and the view it shows.
        private static T Tab<T>(IView need, string text) where T : Control
        {
            var tabs = All((Control)need).OfType<DevExpress.XtraLayout.LayoutControl>().SelectMany(l => l.Items.OfType<DevExpress.XtraLayout.TabbedControlGroup>()).Single();
            tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraLayout.LayoutGroup>().Single(page => page.Text == text);
            Application.DoEvents();
            return All((Control)need).OfType<T>().Single();
        }

        private static void Type(TextEdit editor, object value)
        {
            editor.EditValue = value;
            editor.DataBindings[0].WriteValue();
        }

        // The user's side of the program's dialogs: each modal dialog is noted and closed.
        private static Timer Answer(List<string> shown)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                shown.Add(string.Join(" / ", new[] { dialog.Text }.Concat(All(dialog).Select(c => c is ListBox ? string.Join(", ", ((ListBox)c).Items.Cast<object>().Select(((ListBox)c).GetItemText)) : c.Text)).Where(t => t != "")));
                dialog.Close();
            };
            timer.Start();
            return timer;
        }

        private static Person Owner(IPartyService parties, OccupationInfo occupation, string name, Title title, int born)
        {
            var person = parties.New<Person>();
            person.Title = title;
            person.FirstNames = name;
            person.Surname = "Venter";
            person.DateOfBirth = new DateTime(born, 3, 1);
            person.MonthlyIncome = 40000;
            person.Occupation = occupation;
            return person;
        }

        [Fact]
        public void ABusinessRiskAdviceIsMadeSavedListedInMyWorkAndReopened()
        {
            using (var program = new ProgramContainer(0))
            using (var form = new Form())
            {
                var container = program.Container;
                var session = container.Resolve<SessionManager>().Session;
                var intermediaries = container.Resolve<IIntermediaryService>();
                var adviser = intermediaries.NewIntermediary();
                adviser.Code = "5120";
                adviser.Person = container.Resolve<IPartyService>().New<Person>();
                adviser.Person.Surname = "Dlamini";
                adviser.SalesOffice = intermediaries.NewSalesOffice();
                adviser.SalesOffice.Territory = Territories.SouthAfrica;
                adviser.SalesOffice.Channel = Channels.BD;
                intermediaries.SaveChanges(adviser);
                // What the logon dialog sets with the adviser (054 LogonIntermediaryCommand): the user mode.
                container.Resolve<IUIContext>().SetContext(UserModes._1);
                Assert.True(program.Main.Login(adviser));
                form.Show();

                // The parties the adviser picks in the wizard: the business, its two owners and an owner's child.
                var parties = container.Resolve<IPartyService>();
                var director = container.Resolve<EvvaRex.SalesGear.Core.Data.IRepository<OccupationInfo, string>>().GetById("DIRECTOR");
                var business = parties.New<Institution>();
                business.LegalName = "Venter Holdings";
                var anna = Owner(parties, director, "Anna", Titles.Mrs, 1980);
                var ben = Owner(parties, director, "Ben", Titles.Mr, 1975);
                var carla = Owner(parties, director, "Carla", Titles.Miss, 2015);

                // New: the wizard offers the advice category for the adviser's territory; its builder (the native
                // provider's, as the wizard takes it) has no items to pick, so the parties come next.
                var menuItem = new WorkMenu().FindAll(Territories.SouthAfrica, false).Single(m => m.Name == "Business Risk Advice");
                var builder = container.Resolve<IWorkProvider>("Native").Create(menuItem.Category, adviser, false);
                Assert.Null(builder.AvailableItems);
                foreach (var party in new PartyCore[] { business, anna, ben, carla })
                {
                    parties.SaveChanges(party);
                    Assert.True(builder.AddParty(party));
                }
                var workItem = (WorkItem)builder.Create(null);
                workItem.Description = "Venter Holdings";
                // What CreateNewWorkCommand does with the wizard's work item: the editor in a tab.
                var editor = container.Resolve<EditorController>();
                editor.WorkItem = workItem;
                container.Resolve<IApplicationController>().RunInTab<EditorPresenter, IEditorController>(editor);
                workItem.VersionNumber = "5.2.1.0";

                // The landing page: the business becomes the advice client, and three of the needs are ticked.
                var advice = (RiskAdviceItem)workItem.Advice;
                var landing = All((Control)Page<AdviceItemPresenter, AdviceItem>(container, form, advice)).OfType<LandingView>().Single();
                Assert.Equal(new[] { "Key Person", "Buy and Sell", "Business Contingency", "Business Overheads" },
                    Rows<SparseEntry<Need, NeedInfo>>(Grid(landing, "grdNeeds")).Select(row => row.Description));
                Rows<SparseEntry<Role, PartyCore>>(Grid(landing, "grdRoles")).Single(row => row.Description == "Venter Holdings").Selected = true;
                foreach (var need in Rows<SparseEntry<Need, NeedInfo>>(Grid(landing, "grdNeeds")).Take(3))
                    need.Selected = true;
                var keyPerson = advice.Needs.OfType<KeyPersonNeed>().Single();
                var buySell = advice.Needs.OfType<BuySellNeed>().Single();
                var contingency = advice.Needs.OfType<BusinessContingencyNeed>().Single();

                // Each need's page: the owners take part in the key-person and the buy-and-sell need; the buy and sell
                // takes the business's valuation; the business's loan has Anna standing surety for half.
                var keyPersonPage = Page<NeedPresenter<KeyPersonNeed>, KeyPersonNeed>(container, form, keyPerson);
                var buySellPage = Page<NeedPresenter<BuySellNeed>, BuySellNeed>(container, form, buySell);
                foreach (var participants in new[] { Tab<ParticipantView>(keyPersonPage, "Participants"), Tab<ParticipantView>(buySellPage, "Participants") })
                {
                    var rows = Grid(participants, "grdParticipants");
                    foreach (var name in new[] { "Venter, Mrs A", "Venter, Mr B" })
                        rows.SetRowCellValue(Rows<SparseEntry<Participant, PartyCore>>(rows).FindIndex(row => row.Description == name), "Selected", true);
                }
                // The owners' shares typed in the buy-and-sell need's grid: each a field of the row's participant.
                var shares = Grid(Tab<ParticipantView>(buySellPage, "Participants"), "grdParticipants");
                shares.SetRowCellValue(Rows<SparseEntry<Participant, PartyCore>>(shares).FindIndex(row => row.Description == "Venter, Mrs A"), "PercentageShare", 60m);
                shares.SetRowCellValue(Rows<SparseEntry<Participant, PartyCore>>(shares).FindIndex(row => row.Description == "Venter, Mr B"), "PercentageShare", 40m);
                var valuation = Tab<BuySellValuationView>(buySellPage, "Business Valuation");
                var included = Find<CheckEdit>(valuation, "ceIncluded");
                included.Checked = true;
                included.DataBindings[0].WriteValue();
                // The user opens the own valuation section.
                foreach (var section in All(valuation).OfType<DevExpress.XtraLayout.LayoutControl>().SelectMany(l => l.Items.OfType<DevExpress.XtraLayout.LayoutControlGroup>()).Where(g => g.Text == "Own Valuation"))
                    section.Expanded = true;
                Type(Find<TextEdit>(valuation, "edtOwnValuation"), 2500000m);
                var contingencyPage = Page<NeedPresenter<BusinessContingencyNeed>, BusinessContingencyNeed>(container, form, contingency);
                var sureties = Grid(Tab<ParticipantView>(contingencyPage, "Participants"), "grdParticipants");
                sureties.SetRowCellValue(Rows<SparseEntry<Participant, PartyCore>>(sureties).FindIndex(row => row.Description == "Venter, Mrs A"), "Selected", true);
                Tab<LoanSummaryView>(contingencyPage, "Loans");
                var loanView = Page<LoanPresenter, Loan>(container, form, contingency.Loans.Single());
                Type(Find<TextEdit>(loanView, "edtLoanAmount"), 1000000m);
                Grid(loanView, "exLoan").SetRowCellValue(0, "Percentage", 50m);

                // The proposed solution of the key-person need, before any recommendation: no premium yet.
                var solution = Page<NeedRiskSolutionPresenter<KeyPersonNeed>, KeyPersonNeed>(container, form, keyPerson);
                Assert.Equal(0m, Find<TextEdit>(solution, "edtTotalMonthlyPremium").EditValue);

                // Save from the editor's ribbon.
                var shown = new List<string>();
                using (Answer(shown))
                    container.Resolve<RibbonControl>("Controls.Ribbon").Items["bbiSave"].PerformClick();
                Assert.False(workItem.IsTransient());
                Assert.StartsWith("The work item was saved.", Assert.Single(shown));
                shown.Clear();

                // My Work lists it. It is closed, and opened again from My Work as read from the database (the session
                // forgets what it held, as at the program's next start).
                session.Clear();
                var tabs = container.Resolve<IApplicationController>().TabController;
                tabs.Dispose(tabs.ActivePresenter);
                var myWork = container.Resolve<CategoryWorkPresenter>().WorkListPresenter;
                Assert.Same(myWork, tabs.ActivePresenter);
                var listed = Rows<BaseWorkItem>((DevExpress.XtraGrid.Views.Base.ColumnView)All((Control)myWork.View).OfType<DevExpress.XtraGrid.GridControl>().First().MainView);
                ((WorkListView)myWork.View).ActivateSubject(listed.Single(w => w.Id == workItem.Id));
                var reopened = (WorkItem)((IEditorController)((ISubjectPresenter)tabs.ActivePresenter).Subject).WorkItem;
                Assert.NotSame(workItem, reopened);
                var again = (RiskAdviceItem)reopened.Advice;
                Assert.Equal("Venter Holdings", again.Roles.Single().Party.FullName);
                Assert.Equal(new[] { "Key Person", "Buy and Sell", "Business Contingency" }, again.Needs.Select(n => n.Info.Description));
                var buySellAgain = again.Needs.OfType<BuySellNeed>().Single();
                Assert.Equal(new[] { "Anna 60", "Ben 40" }, buySellAgain.Participants.Select(p => ((Person)p.Party).FirstNames + " " + p.PercentageShare.ToString("0")).OrderBy(n => n));
                Assert.Equal(2500000m, again.Roles.Single().Party.Valuation.OwnValuation);
                var loan = again.Needs.OfType<BusinessContingencyNeed>().Single().Loans.Single();
                Assert.Equal(1000000m, loan.Amount);
                Assert.Equal(50m, loan.Sureties.Single().Percentage);

                // The editor's report list offers the business risk needs report (051), which names the business and its needs.
                using (Answer(shown))
                    container.Resolve<RibbonControl>("Controls.Ribbon").Items["bbiReports"].PerformClick();
                Assert.Contains("Business risk needs", Assert.Single(shown));
                shown.Clear();
                var berni = again.Info.AllowedReports.Single();
                var report = (ReportGenerator)Activator.CreateInstance(berni.GeneratorType, berni, reopened, null, null);
                container.BuildUp(report);
                report.Language = Languages.ENG;
                Assert.Contains("Business: Venter Holdings", report.Data);
                Assert.Contains("BUY AND SELL", report.Data);

                // On the reopened need, ticking the child: she is too young and the user is told so.
                var owners = Grid(Tab<ParticipantView>(Page<NeedPresenter<BuySellNeed>, BuySellNeed>(container, form, buySellAgain), "Participants"), "grdParticipants");
                using (Answer(shown))
                    owners.SetRowCellValue(Rows<SparseEntry<Participant, PartyCore>>(owners).FindIndex(row => row.Description == "Venter, Miss C"), "Selected", true);
                Assert.Contains(shown, text => text.Contains("Miss C Venter"));
                Assert.Equal(2, buySellAgain.Participants.Count);
            }
        }
    }
}
