/*
 * Runs three of the program's presenters against the Clients environment, with the Dialogs helper
 * recording the messages and titles shown. PartySelectPresenter is driven through a fake view that
 * selects the external source. A date filter set on the view blocks the import with a message, and
 * an import that fails is reported without listing or storing anything. LogonPresenter and
 * ChangePasswordPresenter run against an intermediary stored by Saved, checking which inputs are
 * refused, the order of their messages, and what reaches the database.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Intermediary;
using EvvaRex.SalesGear.Windows.Shared;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Party.Tests
{
    public class PartySelectPresenterTests
    {
        [Fact]
        public void XPlanSourceListsAndStoresTheAdvisersClientsOfTheSurnameOnceTheDatesAreWhole()
        {
            // The intermediary's external password is set, so the plugin has credentials to log on
            // with.
            using (var clients = new Clients("secret"))
            using (var dialogs = new Dialogs("OK"))
            {
                // Only a from-date is set, which makes the first selection stop with a message
                // before any client is fetched.
                var view = new FakeSelectView { FromDate = new DateTime(2024, 1, 1) };
                new PartySelectPresenter(view, clients.Service, clients.Container);
                var xplan = view.AvailableProxies.Single(proxy => proxy.Code == "XPlan");

                view.SelectProxy(xplan);
                Assert.Equal("Please Select EDate ", dialogs.Shown.Single());
                Assert.Empty(view.Listed);

                // Resetting the from-date to MinValue clears the filter and lets the second
                // selection go through.
                view.FromDate = DateTime.MinValue;
                // The surname is given in lower case, and the listing below is still expected.
                view.ClientSurName = "smith";
                view.SelectProxy(xplan);

                Assert.Equal(new[] { "2001", "2002" }, view.Listed.Select(party => party.ExternalId));
                // A successful import makes this source the view's current one.
                Assert.Equal("XPlan", view.CurrentProxy);
                // Stored clears the session first, so this proves the client reached the database.
                Assert.Equal("Mary", clients.Stored("2002").FirstNames);
                // A seed record left out of the listing is not stored either.
                Assert.Null(clients.Stored("2003"));
            }
        }

        // One of the adviser's clients has no creation date in XPlan, so reading it fails on both passes of the import:
        // the failure is shown, and no client is listed or stored and XPlan does not become the current source.
        [Fact]
        public void XPlanSourceShowsTheFailureOfAnImportThatFailsOnBothPassesAndListsNothing()
        {
            // Writes a copy of the seed records with every creation-date field of that exact form
            // removed to a unique temporary file, so the default records are left untouched.
            string records = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.WriteAllText(records, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "clients.json"))
                .Replace("\"create_date\": { \"_val\": \"2025-01-10\", \"_type\": \"date\" },", ""));
            try
            {
                using (var clients = new Clients("secret", records))
                using (var dialogs = new Dialogs("OK"))
                {
                    var view = new FakeSelectView();
                    new PartySelectPresenter(view, clients.Service, clients.Container);

                    view.SelectProxy(view.AvailableProxies.Single(proxy => proxy.Code == "XPlan"));

                    // Although the import fails on both passes, only one message is shown.
                    Assert.Single(dialogs.Shown);
                    Assert.Empty(view.Listed);
                    Assert.Null(view.CurrentProxy);
                    Assert.Null(clients.Stored("2001"));
                }
            }
            finally
            {
                // The copy is deleted even when an assertion fails.
                File.Delete(records);
            }
        }
    }

    public class LogonPresenterTests
    {
        [Fact]
        public void WrongPasswordOrMissingUserModeIsRefusedAndAnIncompleteIntermediaryLogsOnOnlyThroughItsScreen()
        {
            // Null leaves the external passwords unset, since only the intermediary's own logon is
            // tested here.
            using (var clients = new Clients(null))
            using (var dialogs = new Dialogs("&Cancel", "OK"))
            {
                // The program's screens of an intermediary, in its modal window.
                clients.Container.RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                    .RegisterType<IModalContainer, ModalContainerView>()
                    .RegisterType<IMessageView, MessageView>()
                    .RegisterType<IIntermediaryView, IntermediaryView>()
                    .RegisterType<IIntermediaryPersonView, IntermediaryPersonView>()
                    .RegisterInstance("Sites.MainForm", new Form())
                    .RegisterInstance("Controls.Ribbon", new DevExpress.XtraBars.Ribbon.RibbonControl())
                    .RegisterInstance("DefaultIcon", System.Drawing.SystemIcons.Application);
                // This is the container's single intermediary service, the same one Saved uses.
                var service = clients.Container.Resolve<IIntermediaryService>();
                // Saved stores this password, so the view must repeat it for the logon to pass.
                var intermediary = Saved(clients, "secret");
                var view = new FakeLogonView();
                var screens = clients.Container.Resolve<IApplicationController>();
                // The main window's tabs, which the controller refreshes while the program idles, and its ribbon pages.
                // Disposed with the main window, which unhooks the controller from Application.Idle.
                var tabs = new DevExpress.XtraTab.XtraTabControl();
                clients.Container.Resolve<Form>("Sites.MainForm").Controls.Add(tabs);
                ((TabController)screens.TabController).TabControl = tabs;
                ((ApplicationController)screens).Controller.SetActivePage = (category, page) => { };
                // The presenter gets the application controller, through which the intermediary's
                // screen is opened.
                var presenter = new LogonPresenter(view, service, clients.Container.Resolve<IMessagingService>()) { ApplicationController = screens };
                var parameters = new LogonParameters { Intermediary = intermediary, Territories = new[] { Territories.SouthAfrica } };

                view.Password = "wrong";
                // A wrong password makes Execute return false and shows the first message.
                Assert.False(presenter.Execute(ref parameters));
                view.Password = "secret";
                // With the right password but no user mode, the view's logon attempt is refused
                // with the second message.
                view.UserMode = null;
                Assert.False(view.TryLogonIntermediary());
                Assert.Equal(new[] { "Password incorrect", "User mode not selected" }, dialogs.Shown);

                // Cancelled on its screen.
                view.UserMode = UserModes.Items.First();
                // The password and user mode are now valid but the intermediary is incomplete, so
                // its screen opens, is cancelled, and the logon still returns false.
                Assert.False(view.TryLogonIntermediary());
                // The screen carries the intermediary's full name as its title.
                Assert.Equal(intermediary.FullName, dialogs.Titles.Last());
                // The chosen user mode is written to the parameters even though the logon was
                // refused.
                Assert.Same(view.UserMode, parameters.UserMode);
            }
        }

        // An intermediary kept on this machine, its details incomplete.
        public static Intermediary Saved(Clients clients, string password)
        {
            var service = clients.Container.Resolve<IIntermediaryService>();
            var intermediary = service.NewIntermediary();
            intermediary.Code = "4711";
            intermediary.Person = clients.Service.New<Person>();
            intermediary.Person.Surname = "Mokoena";
            intermediary.SalesOffice = service.NewSalesOffice();
            intermediary.SalesOffice.Territory = Territories.SouthAfrica;
            intermediary.PlainTextPassword = password;
            service.SaveChanges(intermediary);
            return intermediary;
        }
    }

    public class ChangePasswordPresenterTests
    {
        [Fact]
        public void WrongCurrentPasswordOrMismatchedConfirmationIsRefusedAndAnAcceptedChangeIsSaved()
        {
            using (var clients = new Clients(null))
            using (var dialogs = new Dialogs("OK"))
            {
                var service = clients.Container.Resolve<IIntermediaryService>();
                // The current password starts wrong while new and confirmation agree, so the first
                // refusal concerns the current password alone.
                var view = new FakeChangePasswordView { ExistingPassword = "wrong", NewPassword = "new", ConfirmNewPassword = "new" };
                var presenter = new ChangePasswordPresenter(view, clients.Container.Resolve<IMessagingService>(), service);
                var intermediary = LogonPresenterTests.Saved(clients, "old");

                // Refused because the current password does not match the stored one.
                Assert.False(presenter.Execute(ref intermediary));
                view.ExistingPassword = "old";
                view.ConfirmNewPassword = "neu";
                // The current password now matches, but the confirmation differs from the new
                // password, which is also refused.
                Assert.False(presenter.Execute(ref intermediary));
                Assert.Equal(new[] { "Current Password Incorrect", "New password mismatch" }, dialogs.Shown);
                // Neither refusal changed the stored password.
                Assert.True(Stored(clients, intermediary).PasswordMatches("old"));

                view.ConfirmNewPassword = "new";
                // With all three fields agreeing, the change is accepted and saved.
                Assert.True(presenter.Execute(ref intermediary));
                Assert.True(Stored(clients, intermediary).PasswordMatches("new"));
            }
        }

        // Read back from the database, and let go again so the screen's copy stays the one saved.
        private static Intermediary Stored(Clients clients, Intermediary intermediary)
        {
            var session = clients.Container.Resolve<SessionManager>().Session;
            // Clearing first makes GetById read the row from the database.
            session.Clear();
            var stored = clients.Container.Resolve<IIntermediaryService>().GetById(intermediary.Id);
            session.Clear();
            return stored;
        }
    }
}
