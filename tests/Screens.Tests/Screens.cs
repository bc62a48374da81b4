/*
 * Builds each test's screen environment on a new test database and its container. It registers the
 * UI context, party and intermediary services, application controller, message and waiting
 * services, ribbon, main window, and the party and logon views. The constructor maps the child tab
 * keys to their presenters, shows the main window and gives the controller's tab controller its
 * tab control. A test then opens screens through the container and reads messages from Shown.
 * Messages records what screens show and declines every question, and ScreenTests checks the
 * surname rule and the logon list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Intermediary;
using EvvaRex.SalesGear.Windows.Party;
using Unity;
using Unity.Lifetime;
using Xunit;

// The stand-in's databases, the entity metadata and the windows are process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Screens.Tests
{
    /// <summary>
    /// A new database (Data.Tests' Database) with the services, the controller and the screens of
    /// clients and intermediaries wired as the program (026 Configuration) wires them.
    /// </summary>
    public sealed class Screens : IDisposable
    {
        /// <summary>
        /// Owns the container that everything below is registered on; it is disposed after the main
        /// window.
        /// </summary>
        private readonly Data.Tests.Database _database = new Data.Tests.Database();
        public readonly Form MainForm = new Form();
        /// <summary>
        /// The description of every shown or processed message lands here in order, shared with any
        /// Agreeing service built on it.
        /// </summary>
        public readonly List<string> Shown = new List<string>();

        public Screens()
        {
            // The main window's ribbon, with the items the party screens put on their context bar.
            var ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { new DevExpress.XtraBars.BarListItem { Name = "bliPartyAdd" },
                new DevExpress.XtraBars.BarButtonItem { Name = "bbiPartyRemove" }, new DevExpress.XtraBars.BarListItem { Name = "bliPartyCopy" } });
            // The services, controller and UI context are one instance per container, so every
            // screen and presenter shares them. The views are registered without a lifetime
            // manager, so each resolve makes a new one.
            Container.RegisterType<IUIContext, UIContext>(new ContainerControlledLifetimeManager())
                .RegisterType(typeof(IPartyService<>), typeof(PartyService<>), new ContainerControlledLifetimeManager())
                .RegisterType<IPartyService, PartyService>(new ContainerControlledLifetimeManager())
                .RegisterType<IIntermediaryService, IntermediaryService>(new ContainerControlledLifetimeManager())
                .RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                .RegisterInstance<IMessagingService>(new Messages(Shown))
                .RegisterInstance<IWaitingService>(new WaitingService(new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar(),
                    new DevExpress.XtraBars.BarStaticItem(), new DevExpress.XtraBars.BarEditItem(), ribbon))
                .RegisterInstance("Controls.Ribbon", ribbon)
                .RegisterInstance("Sites.MainForm", MainForm)
                .RegisterType<IPersonView, PersonView>()
                .RegisterType<IContactDetailsView, ContactDetailsView>()
                .RegisterType<IRelationshipsView, RelationshipsView>()
                .RegisterType<IBusinessValuationView, BusinessValuationView>()
                .RegisterType<IOverheadView, OverheadView>()
                .RegisterType<ILogonView, LogonView>();
            // A static setting that points reference lookups at this test's container; each new
            // Screens overwrites it.
            ReferenceObjectHelper.IocContainer = Container;
            // Maps each tab key to its presenter for any PartyCore subject; the details screens
            // open their child tabs through these keys.
            PresenterMapper.Map<PartyCore, ContactDetailsPresenter>("ContactDetails");
            PresenterMapper.Map<PartyCore, RelationshipsPresenter>("Relationships");
            PresenterMapper.Map<PartyCore, OverheadPresenter>("BusinessOverheads");
            PresenterMapper.Map<PartyCore, BusinessValuationPresenter>("BusinessValuation");
            // The window is shown before the tab control is added and handed to the controller.
            MainForm.Show();
            // The main window's tabs, which 042 MainView gives the controller; disposed with the window, which
            // unhooks the controller from Application.Idle.
            var tabs = new DevExpress.XtraTab.XtraTabControl();
            MainForm.Controls.Add(tabs);
            ((TabController)Container.Resolve<IApplicationController>().TabController).TabControl = tabs;
        }

        public IUnityContainer Container
        {
            // The screens and the database share this single container.
            get { return _database.Container; }
        }

        public void Dispose()
        {
            // The window goes first, taking its tabs with it, then the database.
            MainForm.Dispose();
            _database.Dispose();
        }
    }

    // The user's side of the message dialogs: records what was shown.
    public class Messages : IMessagingService
    {
        /// <summary>
        /// Holds the caller's list rather than a copy, so its owner sees each message as soon as it
        /// is added.
        /// </summary>
        private readonly List<string> _shown;
        public Messages(List<string> shown) { _shown = shown; }

        /// <summary>
        /// Every question is answered no. Confirm answers Cancel, Choose picks option 0, and both
        /// file dialogs report that no file was chosen.
        /// </summary>
        public bool Ask(string question) { return false; }
        public bool Ask(string question, bool yesNo) { return false; }
        public bool Ask(string title, string question, string content, string extra, bool yesNo) { return false; }
        public void Show(string description) { _shown.Add(description); }
        /// <summary>
        /// The extra text is dropped; only the description is recorded.
        /// </summary>
        public void Show(string description, string extra) { _shown.Add(description); }
        public void Show(string description, MessageType messageType) { _shown.Add(description); }
        public void Show(string description, string extra, MessageType messageType) { _shown.Add(description); }
        /// <summary>
        /// An exception is recorded by its message.
        /// </summary>
        public void Show(Exception e) { _shown.Add(e.Message); }
        public ConfirmResult Confirm(string question, params object[] args) { return ConfirmResult.Cancel; }
        public int Choose(string description, params string[] options) { return 0; }
        public void ProcessMessage(IMessage message) { _shown.Add(message.Description); }
        public void RemoveMessage(IMessage message) { }
        public void RemoveMessages(object origin) { }
        public bool GetOpenFile(ref string path, string filter, string defaultExt) { return false; }
        public bool GetSaveFile(ref string path, string filter, string defaultExt) { return false; }
    }

    public class ScreenTests
    {
        private static IEnumerable<Control> All(Control parent)
        {
            // Yields each child followed by all of its descendants, depth first.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Exactly one control of type T with that name must exist under parent, or Single
            // throws.
            return All(parent).OfType<T>().Single(c => c.Name == name);
        }

        [Fact]
        public void ClientDetailsShowTheNameAndRefuseAnEmptySurname()
        {
            using (var screens = new Screens())
            {
                // Created but never saved, so the client is transient when the screen opens.
                var client = screens.Container.Resolve<IPartyService>().New<Person>();
                client.Surname = "Mokoena";
                client.FirstNames = "Thabo";
                var presenter = screens.Container.Resolve<IApplicationController>().Run<PersonPresenter, Person>(client, RibbonMode.None);
                var view = (PersonView)presenter.View;
                // Added to the shown main window so the editors' bindings work as on a real
                // screen.
                screens.MainForm.Controls.Add(view);

                var surname = Find<TextEdit>(view, "teSurname");
                Assert.Equal("Mokoena", surname.Text);
                Assert.Equal("Thabo", Find<TextEdit>(view, "teFirstNames").Text);

                // As on leaving the field: the typed value goes to the client.
                surname.Text = "";
                surname.DataBindings[0].WriteValue();
                // The message presenter hands its service to the screen in front.
                presenter.Service = screens.Container.Resolve<IMessagingService>();
                // Accept refuses because the surname is empty; the client keeps the empty surname.
                Assert.False(presenter.Accept());
                Assert.Equal("", client.Surname);
                // The client's rule messages reach the message panel, then the refusal.
                Assert.Contains("Surname is required.", screens.Shown);
                Assert.Equal("Entity not valid.", screens.Shown.Last());
                // Still transient, so the refused Accept saved nothing.
                Assert.True(client.IsTransient());
            }
        }

        [Fact]
        public void LogonListsTheIntermediaries()
        {
            using (var screens = new Screens())
            {
                var service = screens.Container.Resolve<IIntermediaryService>();
                // Saved in the order 4712 then 4711. Each step returns the intermediary's display
                // string for the later comparison.
                var saved = new[] { "4712", "4711" }.Select(code =>
                {
                    var intermediary = service.NewIntermediary();
                    intermediary.Code = code;
                    intermediary.Person = screens.Container.Resolve<IPartyService>().New<Person>();
                    intermediary.Person.Surname = "Adviser";
                    intermediary.Person.FirstNames = code;
                    intermediary.IntermediaryType = IntermediaryTypes.Selling;
                    intermediary.SalesOffice = service.NewSalesOffice();
                    intermediary.SalesOffice.Territory = Territories.SouthAfrica;
                    service.SaveChanges(intermediary);
                    return intermediary.ToString();
                }).ToList();

                // Reads the list off the dialog once it is up, then cancels it.
                string[] listed = null;
                // A Windows Forms timer ticks on the UI thread's message loop, so it runs while
                // Execute waits on the dialog. It polls every 50 ms until the logon view is open.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var view = Application.OpenForms.OfType<LogonView>().FirstOrDefault();
                    if (view == null) return;
                    // Disposed on the first tick that finds the view, so the list is read only
                    // once.
                    timer.Dispose();
                    listed = Find<ComboBoxEdit>(view, "cbeIntermediary").Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    view.Close();
                };
                timer.Start();

                var parameters = new LogonParameters { Territories = new[] { Territories.SouthAfrica } };
                // Closing the dialog counts as a cancel, so Execute returns false.
                Assert.False(screens.Container.Resolve<LogonPresenter>().Execute(ref parameters));
                // The combo lists the intermediaries sorted by display string, so the expected
                // list is the saved one in order, 4711 before 4712.
                Assert.Equal(saved.OrderBy(name => name), listed);
            }
        }
    }
}
