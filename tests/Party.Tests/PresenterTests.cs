using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using Unity;
using Xunit;

namespace Party.Tests
{
    public class PartySelectPresenterTests
    {
        [Fact]
        public void XPlanSourceListsAndStoresTheAdvisersClientsOfTheSurnameOnceTheDatesAreWhole()
        {
            using (var clients = new Clients("secret"))
            {
                var view = new FakeSelectView { FromDate = new DateTime(2024, 1, 1) };
                new PartySelectPresenter(view, clients.Service, clients.Container);
                var xplan = view.AvailableProxies.Single(proxy => proxy.Code == "XPlan");

                view.SelectProxy(xplan);
                Assert.Equal("Please Select EDate ", ((FakeMessaging)clients.Container.Resolve<IMessagingService>()).Shown.Single());
                Assert.Empty(view.Listed);

                view.FromDate = DateTime.MinValue;
                view.ClientSurName = "smith";
                view.SelectProxy(xplan);

                Assert.Equal(new[] { "2001", "2002" }, view.Listed.Select(party => party.ExternalId));
                Assert.Equal("XPlan", view.CurrentProxy);
                Assert.Equal("Mary", clients.Stored("2002").FirstNames);
                Assert.Null(clients.Stored("2003"));
            }
        }
    }

    public class LogonPresenterTests
    {
        [Fact]
        public void WrongPasswordOrMissingUserModeIsRefusedAndAnIncompleteIntermediaryLogsOnOnlyThroughItsScreen()
        {
            var service = new FakeIntermediaryService();
            var intermediary = FakeIntermediaryService.New("secret");
            service.Intermediaries.Add(intermediary);
            var view = new FakeLogonView();
            var messaging = new FakeMessaging();
            var screens = new FakeApplicationController();
            var presenter = new LogonPresenter(view, service, messaging) { ApplicationController = screens };
            var parameters = new LogonParameters { Intermediary = intermediary };

            view.Password = "wrong";
            Assert.False(presenter.Execute(ref parameters));
            view.Password = "secret";
            view.UserMode = null;
            Assert.False(view.TryLogonIntermediary());
            Assert.Equal(new[] { "Password incorrect", "User mode not selected" }, messaging.Shown);
            Assert.Empty(screens.Ran);

            view.UserMode = UserModes.Items.First();
            Assert.False(view.TryLogonIntermediary());
            Assert.Equal("IntermediaryPresenter " + intermediary, screens.Ran.Single());
            Assert.Same(view.UserMode, parameters.UserMode);
        }
    }

    public class ChangePasswordPresenterTests
    {
        [Fact]
        public void WrongCurrentPasswordOrMismatchedConfirmationIsRefusedAndAnAcceptedChangeIsSaved()
        {
            var service = new FakeIntermediaryService();
            var messaging = new FakeMessaging();
            var view = new FakeChangePasswordView { ExistingPassword = "wrong", NewPassword = "new", ConfirmNewPassword = "new" };
            var presenter = new ChangePasswordPresenter(view, messaging, service);
            var intermediary = FakeIntermediaryService.New("old");

            Assert.False(presenter.Execute(ref intermediary));
            view.ExistingPassword = "old";
            view.ConfirmNewPassword = "neu";
            Assert.False(presenter.Execute(ref intermediary));
            Assert.Equal(new[] { "Current Password Incorrect", "New password mismatch" }, messaging.Shown);
            Assert.True(intermediary.PasswordMatches("old"));
            Assert.Empty(service.Saved);

            view.ConfirmNewPassword = "new";
            Assert.True(presenter.Execute(ref intermediary));
            Assert.True(intermediary.PasswordMatches("new"));
            Assert.Same(intermediary, service.Saved.Single());
        }
    }
}
