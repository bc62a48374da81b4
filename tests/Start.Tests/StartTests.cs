/*
 * Holds the helpers that the start tests share, along with tests of the main window's everyday
 * jobs, each run in a fresh program container. The helpers find controls by walking the control
 * tree, reach ribbon items through the container's named ribbon, build a complete adviser or a
 * saved quote in the database, and answer the log-on dialog from a UI timer while a ribbon click
 * blocks on it. The tests sign on through program.Main.Login, press ribbon items and read the
 * lists that the resulting views bind to.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Intermediary;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// The main window's jobs in the program's real container: log-on behind the expiry check (MainPresenter.Login, 003),
    /// log off, My Submissions, new client and new intermediary saved from their tabs.
    /// </summary>
    public partial class StartTests
    {
        private static IList Listed(IView view)
        {
            // Takes the first grid in the view's control tree, so a view with several grids is
            // read through its first one.
            var grid = All((Control)view).OfType<GridControl>().First();
            // GetList resolves a binding source to its underlying list; a list that isn't an IList
            // gives null.
            return ListBindingHelper.GetList(grid.DataSource) as IList;
        }

        internal static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Depth-first, with each control before its children; the parent itself is not
            // included.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws unless exactly one control of the type has the name.
            return All(parent).OfType<T>().Single(c => c.Name == name);
        }

        // The main window's ribbon item of the name, as the user clicks it.
        internal static DevExpress.XtraBars.BarItem Ribbon(IUnityContainer container, string name)
        {
            // The ribbon is resolved by its registration name Controls.Ribbon, and the item is
            // looked up by its own name.
            return container.Resolve<RibbonControl>("Controls.Ribbon").Items[name];
        }

        // The ribbon's drop-down list of the text, its page selected, opened as the user opens it.
        internal static ToolStripDropDownItem OpenRibbonList(IUnityContainer container, string name, string text)
        {
            var ribbon = container.Resolve<RibbonControl>("Controls.Ribbon");
            // Selects the one visible page whose groups link the named item; Single throws if no
            // page or several pages do.
            ribbon.SelectedPage = ribbon.VisiblePages.Single(p => p.Groups.Cast<RibbonPageGroup>().Any(g => g.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Any(l => l.Item.Name == name)));
            // The drop-down itself is a ToolStrip item, found by its text anywhere under the
            // ribbon.
            var list = All(ribbon).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripDropDownItem>()).Single(i => i.Text == text);
            Assert.True(list.Enabled);
            list.ShowDropDown();
            return list;
        }

        internal static IPresenter ActiveTab(IUnityContainer container)
        {
            // The presenter of the tab in front, reached through the application controller's tab
            // controller.
            return container.Resolve<IApplicationController>().TabController.ActivePresenter;
        }

        // A complete adviser in Namibia (the territory the test's settings give the logon), as IsValid asks.
        internal static Intermediary NewAdviser(IUnityContainer container, string code, string surname)
        {
            var intermediaries = container.Resolve<IIntermediaryService>();
            // NewIntermediary and NewSalesOffice give unsaved objects; Fill completes them and
            // SaveChanges writes them, so the adviser is in the database before any log-on.
            var adviser = intermediaries.NewIntermediary();
            adviser.SalesOffice = intermediaries.NewSalesOffice();
            Fill(container, adviser, code, surname);
            intermediaries.SaveChanges(adviser);
            return adviser;
        }

        // What the user fills in for a selling intermediary: the person and the sales office.
        internal static void Fill(IUnityContainer container, Intermediary adviser, string code, string surname)
        {
            adviser.Code = code;
            adviser.IntermediaryType = IntermediaryTypes.Selling;
            adviser.Person = container.Resolve<IPartyService>().New<Person>();
            adviser.Person.FirstNames = "Ndapewa";
            adviser.Person.Surname = surname;
            adviser.Person.DateOfBirth = new DateTime(1970, 1, 1);
            // The code makes the ID number, cell number and e-mail differ from one adviser to the
            // next; for example, code 5120 gives the ID number 700101005120.
            adviser.Person.IDNumber = "70010100" + code;
            adviser.Person.AddContactNumber(ContactNumberTypes.Cellular, "264", "081123" + code);
            adviser.Person.AddEmailAddress(EmailAddressTypes.Work, code + "@example.com");
            adviser.SalesOffice.Territory = Territories.Namibia;
            adviser.SalesOffice.Channel = Channels.BD;
            adviser.SalesOffice.BrokerType = BrokerTypes.Independant;
            adviser.SalesOffice.Region = Regions.Items[Regions.id_BD_W];
            adviser.SalesOffice.BranchName = "Windhoek";
            adviser.SalesOffice.SalesCentreCode = "0101";
        }

        // A saved quote of the adviser for a new client.
        internal static BaseWorkItem NewQuote(IUnityContainer container, Intermediary adviser, string description)
        {
            var client = container.Resolve<IPartyService>().New<Person>();
            client.FirstNames = "Maria";
            client.Surname = "Shikongo";
            client.DateOfBirth = new DateTime(1975, 6, 1);
            container.Resolve<IPartyService>().SaveChanges(client);
            // The category is looked up by its key, and its brand row is fetched by the category's
            // InfoId.
            var category = CategoryInfos.Items["UT_QUOTE_NAM"];
            var builder = new WorkItemBuilder(category, container.Resolve<IRepository<BrandInfo, int>>().GetById(category.InfoId), adviser, container);
            // Single requires the category to offer exactly one item, and the quote takes that
            // item.
            builder.AddItem(builder.AvailableItems.Single());
            builder.AddParty(client);
            // The built quote gets its description and is then saved through
            // WorkCommand.ExecuteHelper, so later lists can find it.
            var quote = builder.Create(null);
            quote.Description = description;
            WorkCommand.ExecuteHelper(() => new SaveWorkCommand(quote), container);
            return quote;
        }

        // The user's side of the logon dialog: chooses the adviser and the user mode and presses OK, once.
        // Any other dialog is cancelled (and noted), and once the program hangs (GiveUp) every one, so that a wrong turn fails the test instead of waiting.
        private static Timer AnswerLogon(Intermediary adviser, UserMode mode, System.Collections.Generic.List<string> cancelled = null)
        {
            var timer = new Timer { Interval = 50 };
            var giveUp = new GiveUp();
            timer.Tick += (s, e) =>
            {
                // The topmost modal form, or null between dialogs.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                // Once GiveUp is due, the answer is dropped, so every dialog, the log-on included,
                // is closed.
                if (giveUp.Due) adviser = null;
                var logon = dialog as LogonView;
                // A null adviser makes every dialog be closed and noted; the save tests rely on
                // this to prove that no dialog opened.
                if (logon == null || adviser == null)
                {
                    if (dialog != null && cancelled != null) cancelled.Add(dialog.GetType().Name + ": " + dialog.Text + " " + string.Join(" / ", All(dialog).Select(c => c.Text).Where(t => t != "")));
                    if (dialog != null) dialog.Close();
                    return;
                }
                var intermediaries = Find<ComboBoxEdit>(logon, "cbeIntermediary");
                // The combo holds its own adviser objects, so the match is by Id; Single throws if
                // the adviser isn't offered.
                intermediaries.EditValue = intermediaries.Properties.Items.Cast<Intermediary>().Single(i => i.Id == adviser.Id);
                Find<ComboBoxEdit>(logon, "cbeUserMode").EditValue = mode;
                // Cleared so that the log-on is answered only once; a second log-on dialog would
                // be closed and noted.
                adviser = null;
                // Pressed after the tick returns, as a user's click comes from the message loop.
                logon.BeginInvoke((Action)Find<SimpleButton>(logon, "sbOK").PerformClick);
            };
            // The caller disposes the timer in its using block, which ends the answering.
            timer.Start();
            return timer;
        }

        [Fact]
        public void LogOnFillsMyClientsMyWorkAndTheIntermediariesFromTheDatabase()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;

                // What an earlier session left: an adviser, a client and a quote for the client.
                var adviser = NewAdviser(container, "5120", "Nghipandulwa");
                // The quote's single party is the client it was made for.
                var client = NewQuote(container, adviser, "Retirement top-up").Parties.Single();

                Assert.True(program.Main.Login(adviser));

                // My Clients must list that client, matched by Id.
                Assert.Contains(client.Id, Listed(container.Resolve<PartyListPresenter>().View).Cast<PartyCore>().Select(p => p.Id));
                var myWork = All((Control)container.Resolve<CategoryWorkPresenter>().WorkListPresenter.View).OfType<GridControl>().First();
                // The first row of My Work must be the saved quote.
                Assert.Equal("Retirement top-up", ((BaseWorkItem)((ColumnView)myWork.MainView).GetRow(0)).Description);
                // The intermediaries list must hold this adviser and no other.
                Assert.Equal(adviser.Id, Listed(container.Resolve<IntermediaryListPresenter>().View).Cast<Intermediary>().Single().Id);
            }
        }

        [Fact]
        public void LogOffClosesTheTabsAndLogsOnTheAdviserChosenInTheLogonDialog()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var first = NewAdviser(container, "5120", "Nghipandulwa");
                var second = NewAdviser(container, "5121", "Amukoto");
                Assert.True(program.Main.Login(first));
                Ribbon(container, "bbiNewPerson").PerformClick();
                // Kept so the test can check that the log-off disposed this tab.
                var newClient = ActiveTab(container);

                var cancelled = new System.Collections.Generic.List<string>();
                using (AnswerLogon(second, UserModes._1, cancelled))
                    Ribbon(container, "bbiLogOff").PerformClick();
                // No dialog other than the log-on may have opened during the log-off.
                Assert.Empty(cancelled);

                Assert.True(newClient.IsDisposed);
                // The context now holds the second adviser and the mode chosen in the dialog.
                Assert.Equal(second.Id, container.Resolve<IUIContext>().GetContext<Intermediary>().Id);
                Assert.Equal(UserModes._1, container.Resolve<IUIContext>().GetContext<UserMode>());
            }
        }

        [Fact]
        public void ExploreShowsTheActiveTabsSubjectInAPropertyGrid()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(NewAdviser(container, "5120", "Nghipandulwa")));
                Ribbon(container, "bbiNewPerson").PerformClick();
                // The subject that the explorer is expected to show.
                var subject = ((ISubjectPresenter)ActiveTab(container)).Subject;

                Ribbon(container, "bbiExplore").PerformClick();

                // Single requires Explore to have opened exactly one explorer, and the using
                // disposes it.
                using (var explorer = Application.OpenForms.OfType<EvvaRex.SalesGear.Windows.Core.ClassExplorer>().Single())
                    Assert.Same(subject, All(explorer).OfType<DevExpress.XtraVerticalGrid.PropertyGridControl>().Single().SelectedObject);
            }
        }

        [Fact]
        public void MySubmissionsListsTheAdvisersQueuedSubmissions()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var adviser = NewAdviser(container, "5120", "Nghipandulwa");
                // Only this quote is queued; the other adviser's quote is saved but not queued,
                // and it must not appear in the list.
                container.Resolve<ISubmissionService>().QueueSubmission(NewQuote(container, adviser, "Retirement top-up"));
                NewQuote(container, NewAdviser(container, "5121", "Amukoto"), "Not this adviser's");
                Assert.True(program.Main.Login(adviser));

                Ribbon(container, "bbiSubmissions").PerformClick();

                // Single requires exactly one submission in the list.
                var submission = Listed(ActiveTab(container).View).Cast<Submission>().Single();
                Assert.Equal("Retirement top-up", submission.WorkItem.Description);
                Assert.Equal(SubmissionStates.Queued, submission.State);
            }
        }

        [Fact]
        public void NewNaturalClientIsSavedFromItsTabAndListedInMyClients()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(NewAdviser(container, "5120", "Nghipandulwa")));

                Ribbon(container, "bbiNewPerson").PerformClick();
                var client = (Person)((ISubjectPresenter)ActiveTab(container)).Subject;
                client.Title = Titles.Mrs;
                client.FirstNames = "Selma";
                client.Surname = "Haufiku";
                client.DateOfBirth = new DateTime(1982, 3, 14);
                client.Gender = Genders.Female;
                client.Education = EducationStatuses.Grade12;
                client.Occupation = OccupationInfos.Unemployed;
                client.MonthlyIncome = 0;
                // An occupation asks for the allocation of working hours.
                client.DailyActivities.SetAnswer(client.DailyActivities.Info.Questions[0], 100);
                var cancelled = new System.Collections.Generic.List<string>();
                // The timer closes and notes any dialog the save raises, so a validation prompt
                // fails the test through the empty-list assert below.
                using (AnswerLogon(null, null, cancelled))
                    Ribbon(container, "bbiSave").PerformClick();
                Assert.Empty(cancelled);

                // IsTransient turning false shows that the save stored the client.
                Assert.False(client.IsTransient());
                Assert.Contains(client.Id, Listed(container.Resolve<PartyListPresenter>().View).Cast<PartyCore>().Select(p => p.Id));
            }
        }

        [Fact]
        public void NewIntermediaryIsSavedFromItsTabAndListed()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(NewAdviser(container, "5120", "Nghipandulwa")));

                Ribbon(container, "bbiNewIntermediary").PerformClick();
                var intermediary = (Intermediary)((ISubjectPresenter)ActiveTab(container)).Subject;
                // Filled with a code of its own, so the new intermediary's details differ from
                // those of the signed-on adviser.
                Fill(container, intermediary, "6001", "Iipumbu");
                var cancelled = new System.Collections.Generic.List<string>();
                using (AnswerLogon(null, null, cancelled))
                    Ribbon(container, "bbiSave").PerformClick();
                Assert.Empty(cancelled);

                // IsTransient turning false shows that the save stored the intermediary, and the
                // list must then include it by Id.
                Assert.False(intermediary.IsTransient());
                Assert.Contains(intermediary.Id, Listed(container.Resolve<IntermediaryListPresenter>().View).Cast<Intermediary>().Select(i => i.Id));
            }
        }
    }
}
