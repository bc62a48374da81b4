/*
 * Drives the core presenters against the fakes, through thin subclasses that expose protected
 * members or fix the generic arguments. The tests cover activation and disposal of a presenter
 * with children, and the static presenter mapper. They also cover the list's delete and its
 * opening of clients in tabs, an editor's accept and its question on leaving with unsaved edits,
 * and the message presenter's log. The mapper's registrations are static, so they outlast the test
 * that makes them.
 */
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using Xunit;

namespace Presentation.Tests
{
    /// <summary>
    /// Exposes AddChild so tests can give a presenter children.
    /// </summary>
    public class Screen : Presenter<FakeView>
    {
        public Screen(FakeView view) : base(view) { }
        public void Add(IPresenter child) { AddChild(child); }
    }

    public class ClientList : ListPresenter<FakeView, Client, FakeClientService, int>
    {
        public ClientList(FakeView view, FakeClientService service) : base(view, service) { }
        /// <summary>
        /// Exposes the list's protected delete.
        /// </summary>
        public void Delete() { DeleteSubject(); }
    }

    /// <summary>
    /// A subtype of Client with no mapping of its own, for the mapper's base-type lookup.
    /// </summary>
    public class Prospect : Client { }

    /// <summary>
    /// An editor over the fake store; FakeTabs also builds one for each client it opens.
    /// </summary>
    public class ClientEditor : PersistableSubjectPresenter<FakeView, FakeClientService, Client, int>
    {
        public ClientEditor(FakeView view, FakeClientService service) : base(view, service) { }
    }

    // Presenter lifecycle: ribbon, view and children on activation; disposal once.
    public class PresenterTests
    {
        /// <summary>
        /// With one child, its view is activated too; with two, the first child's view is not, so
        /// only a sole child follows its parent.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(2, false)]
        public void ActivationReachesRibbonViewAndASoleChild(int children, bool childActive)
        {
            var view = new FakeView();
            var screen = new Screen(view);
            var childViews = Enumerable.Range(0, children).Select(i => new FakeView()).ToList();
            childViews.ForEach(v => screen.Add(new Screen(v)));
            var ribbon = 0;
            // Counts ribbon configurations; one Activate must configure the ribbon exactly once.
            screen.OnConfigureRibbon = p => ribbon++;

            screen.Activate();

            Assert.Equal(1, ribbon);
            // Single also proves the parent's view was told nothing but Activate.
            Assert.Equal("Activate", view.Calls.Single());
            Assert.Equal(childActive, childViews[0].Calls.Contains("Activate"));
        }

        [Fact]
        public void DisposingTwiceDisposesViewAndChildrenOnce()
        {
            var view = new FakeView();
            var childView = new FakeView();
            var screen = new Screen(view);
            screen.Add(new Screen(childView));
            var disposed = 0;
            // Counts the Disposed event; the second Dispose must raise nothing and touch neither
            // view again.
            screen.Disposed += (s, e) => disposed++;

            screen.Dispose();
            screen.Dispose();

            Assert.Equal(1, disposed);
            Assert.Equal(1, view.Calls.Count(c => c == "Dispose"));
            Assert.True(childView.Disposed);
        }

        [Fact]
        public void MapperMatchesExactTypeByDefaultAndBaseTypesByContract()
        {
            // Two mappings of the same pair: one under the contract "Details", one without a
            // contract.
            PresenterMapper.Map<Client, ClientEditor>("Details");
            PresenterMapper.Map<Client, ClientEditor>();

            // Without a contract only the exact subject type matches: Client resolves, Prospect
            // gets null; with "Details", Prospect is found through its base type Client.
            Assert.Equal(typeof(ClientEditor), PresenterMapper.ResolvePresenter(new Client()));
            Assert.Null(PresenterMapper.ResolvePresenter<Client>(new Prospect()));
            Assert.Equal(typeof(ClientEditor), PresenterMapper.ResolvePresenter<Client>(new Prospect(), "Details"));
        }
    }

    // The list's delete: asks first, deletes what the store allows, reports the rest.
    public class ListPresenterTests
    {
        [Fact]
        public void DeleteAsksThenRemovesAllButTheRefused()
        {
            var service = new FakeClientService();
            var a = new Client { Surname = "A" };
            var b = new Client { Surname = "B" };
            var locked = new Client { Surname = "L" };
            service.Clients.AddRange(new[] { a, b, locked });
            service.Locked = locked;
            var view = new FakeView();
            var messages = new FakeMessaging();
            // The list takes its dialogs and busy indicator through properties, set before
            // Activate.
            var list = new ClientList(view, service) { MessagingService = messages, WaitingService = new FakeWaiting() };
            list.Activate();
            // Plays the user selecting a and the locked client.
            view.SelectSubjects(new[] { a, locked });

            // Answer is still false, so the question is declined and all three clients remain.
            list.Delete();
            Assert.Equal(3, service.Clients.Count);

            messages.Answer = true;
            // Now agreed: a is deleted and the locked client is refused. The view is listed again
            // from the store, leaving b and the locked one in both.
            list.Delete();

            Assert.Equal(new[] { b, locked }, service.Clients);
            Assert.Equal(new[] { b, locked }, view.Listed);
            // The refused deletion is reported with this text.
            Assert.Contains("The operation failed.", messages.Shown);
        }

        // The open client's editor, with unsaved edits, kept once (Cancel) as another client is picked: picked again, the
        // list asks again, and on No opens that client.
        [Fact]
        public void AClientPickedAgainAfterTheOpenEditorStayedIsOpened()
        {
            // Cancel at first: the open editor's question keeps it.
            var messages = new FakeMessaging { ConfirmAnswer = ConfirmResult.Cancel };
            var tabs = new FakeTabs { Messages = messages };
            var view = new FakeView();
            // No messaging service on the list: the question comes from a's editor, which FakeTabs
            // wired to messages.
            var list = new ClientList(view, new FakeClientService()) { ApplicationController = tabs, WaitingService = new FakeWaiting() };
            // Built through the container so the surname rule works, with distinct ids.
            var a = Client.New("A").Stored(1);
            var b = Client.New("B").Stored(2);
            // Picking a opens its editor in FakeTabs.
            view.ActivateSubject(a);
            // An unsaved edit, so leaving a's editor now asks.
            a.Surname = "Changed";

            // Picking b asks about a; Cancel keeps a's editor open.
            view.ActivateSubject(b);
            Assert.False(tabs.Opened[a].IsDisposed);
            messages.ConfirmAnswer = ConfirmResult.No;
            // Picking b again asks again; No closes a's editor and opens b.
            view.ActivateSubject(b);

            // One question per pick of b.
            Assert.Equal(2, messages.Shown.Count);
            Assert.True(tabs.Opened[a].IsDisposed);
            Assert.True(tabs.Opened.ContainsKey(b));
        }
    }

    // Saving and leaving a client's screen.
    public class PersistableSubjectPresenterTests
    {
        [Fact]
        public void AcceptRefusesAnInvalidClientAndSavesAValidOne()
        {
            var service = new FakeClientService();
            var messages = new FakeMessaging();
            var client = Client.New("Smith");
            var editor = new ClientEditor(new FakeView(), service) { Service = messages };
            editor.Activate(client);
            // An empty surname breaks the rule.
            client.Surname = "";

            // An invalid client is refused with one message and nothing saved.
            Assert.False(editor.Accept());
            Assert.Empty(service.Saved);
            Assert.Equal("Entity not valid.", messages.Shown.Single());

            client.Surname = "Smith";
            // Valid again, the same instance is saved once.
            Assert.True(editor.Accept());
            Assert.Same(client, service.Saved.Single());
        }

        /// <summary>
        /// Cancel stays and does neither; No leaves with one Refresh; Yes leaves with one save.
        /// </summary>
        [Theory]
        [InlineData(ConfirmResult.Cancel, false, 0, 0)]
        [InlineData(ConfirmResult.No, true, 1, 0)]
        [InlineData(ConfirmResult.Yes, true, 0, 1)]
        public void LeavingWithUnsavedEditsAsks(ConfirmResult answer, bool leaves, int refreshed, int saved)
        {
            var service = new FakeClientService();
            var messages = new FakeMessaging { ConfirmAnswer = answer };
            var client = Client.New("Smith").Stored(7);
            // Text is the name the question uses.
            var editor = new ClientEditor(new FakeView(), service) { Service = messages, Text = "Smith" };
            editor.Activate(client);
            // Without edits, leaving needs no question; the Single below proves none was shown
            // here.
            Assert.True(editor.CanDeactivate());

            client.Surname = "Jones";

            Assert.Equal(leaves, editor.CanDeactivate());
            Assert.Equal("Save Changes to 'Smith'?", messages.Shown.Single());
            Assert.Equal(refreshed, service.Refreshed.Count);
            Assert.Equal(saved, service.Saved.Count);
        }
    }

    // The message panel: errors and warnings kept for the current screen, the rest passed on.
    public class MessagePresenterTests
    {
        [Fact]
        public void ErrorsAreLoggedOnceClosedByCloseOthersPassedOn()
        {
            var view = new FakeView();
            var inner = new FakeMessaging();
            var presenter = new MessagePresenter(view, inner);
            // An error message; the same instance is processed twice below.
            var error = new Message("t", MessageType.Error, "bad");

            presenter.ProcessMessage(error);
            // The repeat is not logged a second time.
            presenter.ProcessMessage(error);
            // Information is not kept; it goes on to the inner messaging service.
            presenter.ProcessMessage(new Message("t", MessageType.Information, "info"));

            Assert.Same(error, view.LoggedMessages.Single());
            Assert.Equal("info", inner.Shown.Single());

            // Sending the logged message again as Close removes it from the log.
            error.MessageType = MessageType.Close;
            presenter.ProcessMessage(error);
            Assert.Empty(view.LoggedMessages);
        }

        [Fact]
        public void SwitchingScreensClearsTheLogAndHandsTheServiceOver()
        {
            var view = new FakeView();
            var presenter = new MessagePresenter(view, new FakeMessaging());
            var editor = new ClientEditor(new FakeView(), new FakeClientService());
            // Making the editor current hands it this presenter as its messaging service.
            presenter.CurrentPresenter = editor;
            // A warning is kept and shows the panel.
            presenter.ProcessMessage(new Message("t", MessageType.Warning, "w"));

            Assert.Same(presenter, editor.Service);
            Assert.True(view.Visible);

            // A presenter that is not the editor takes over: the editor loses its service, the log
            // empties and the panel hides.
            presenter.CurrentPresenter = new Screen(new FakeView());

            Assert.Null(editor.Service);
            Assert.False(view.Visible);
            Assert.Empty(view.LoggedMessages);
        }
    }
}
