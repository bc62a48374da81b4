/*
 * Test doubles for the presentation core: a Client entity with one rule-checked property, plus
 * fakes for views, message dialogs, busy indicators, the shell's tabs and the client store. Each
 * fake records what a presenter asks of it in public fields, which tests read afterwards. It
 * answers from fields the test sets beforehand (Answer, ConfirmAnswer, Locked, Messages). FakeTabs
 * ties the others together: each client it opens gets a ClientEditor over a fresh FakeView and
 * FakeClientService, sharing only the messaging the test handed it.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using Unity;
using Xunit;

// Entity metadata is a process-wide cache, and the window tests share one UI thread: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Presentation.Tests
{
    // A client as the domain folders write theirs: a surname rule.
    public class Client : Entity<int>
    {
        /// <summary>
        /// Backing field of Surname, written only through the base class's SetValue.
        /// </summary>
        private string _surname;

        /// <summary>
        /// Gives the client an Id in place and returns the same instance, so a test can write
        /// Client.New("A").Stored(1) in one expression.
        /// </summary>
        public Client Stored(int id) { Id = id; return this; }

        public virtual string Surname
        {
            get { return _surname; }
            // The tests rely on an edit here being noticed: the editor's unsaved-changes question
            // and the bound editor's error text both follow a Surname assignment.
            set { SetValue(ref _surname, value); }
        }

        /// <summary>
        /// Tied by name to Surname; the handler fills in the Rule it is given rather than returning
        /// a value.
        /// </summary>
        [Rule("Surname")]
        public virtual void SurnameRule(object sender, Rule e)
        {
            // Null and "" both fail: Surname = "" gives Error, "Smith" gives Success.
            e.Status = string.IsNullOrEmpty(Surname) ? Status.Error : Status.Success;
            // Set whatever the status; it is the text the bound editor shows while the surname is
            // empty.
            e.Message = "Surname is required.";
        }

        public static Client New(string surname)
        {
            // A fresh container per client maps IDateTimeService to DateTimeService, so whatever
            // Unity injects while building the entity can be resolved; clients made with new
            // Client { ... } skip that step.
            var container = new UnityContainer();
            container.RegisterType<IDateTimeService, DateTimeService>();
            var client = container.Resolve<Client>();
            client.Surname = surname;
            return client;
        }

        /// <summary>
        /// FakeView records activation as "Activate " plus this, so a client named A shows up as
        /// "Activate A".
        /// </summary>
        public override string ToString() { return Surname; }
    }

    // The screens the presenters drive, recording what they are told.
    public class FakeView : ISubjectView<Client>, IListView<Client>, IMessageView
    {
        /// <summary>
        /// The calls that matter to the tests, in order: "Activate", "Deactivate", "Post",
        /// "Dispose" or "Activate &lt;surname&gt;".
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// The last list handed to List, replaced on each call; tests compare it with the store
        /// after a delete.
        /// </summary>
        public IList<Client> Listed;
        /// <summary>
        /// Set by Dispose and reported through IsDisposed; a second Dispose leaves it true while
        /// Calls gains another "Dispose".
        /// </summary>
        public bool Disposed;

        public string Text { get; set; }
        public void Deactivate() { Calls.Add("Deactivate"); }
        public void AfterInitialise() { }
        public bool IsDisposed { get { return Disposed; } }
        public void Activate() { Calls.Add("Activate"); }
        /// <summary>
        /// Navigation is always enabled and there is no nested navigator, so a presenter driving
        /// this view has no inner steps to walk.
        /// </summary>
        public bool NavigationEnabled { get { return true; } }
        public INavigator LayoutNavigator { get { return null; } }
        public void DisableAll(bool disabled) { }
        public void PostCurrentEditor() { Calls.Add("Post"); }
        public void Dispose() { Calls.Add("Dispose"); Disposed = true; }
        /// <summary>
        /// Uses the subject's ToString, which for Client is its surname.
        /// </summary>
        public void Activate(Client subject) { Calls.Add("Activate " + subject); }
        public void AssignSubject(object subject) { }

        public void List(IList<Client> subjects) { Listed = subjects; }
        /// <summary>
        /// The presenter assigns these callbacks; a test invokes them to play the user picking one
        /// client, leaving one, or selecting several.
        /// </summary>
        public Action<Client> ActivateSubject { set; get; }
        public Func<bool> DeactivateSubject { set; get; }
        public Action<IEnumerable<Client>> SelectSubjects { set; get; }

        /// <summary>
        /// Filled by the message presenter with the errors and warnings it keeps; tests read it
        /// back.
        /// </summary>
        public IList<IMessage> LoggedMessages { set; get; }
        public bool Visible { get; set; }
        public IView CurrentView { set; get; }
        public Action<IMessage, bool> ActivateMessage { set; get; }
        public bool ShowGroupTitle { set; get; }
    }

    // The user's side of the message dialogs: answers as set, records what was shown.
    public class FakeMessaging : IMessagingService
    {
        /// <summary>
        /// Texts in the order shown; Ask(string) and Ask(string, bool) return Answer without adding
        /// anything.
        /// </summary>
        public readonly List<string> Shown = new List<string>();
        /// <summary>
        /// Returned by every Ask overload; false by default, so an unset fake declines.
        /// </summary>
        public bool Answer;
        /// <summary>
        /// Returned by Confirm; tests set it before the presenter asks and may change it between
        /// questions.
        /// </summary>
        public ConfirmResult ConfirmAnswer;

        public bool Ask(string question) { return Answer; }
        public bool Ask(string question, bool yesNo) { return Answer; }
        public bool Ask(string title, string question, string content, string extra, bool yesNo) { Shown.Add(question); return Answer; }
        public void Show(string description) { Shown.Add(description); }
        public void Show(string description, string extra) { Shown.Add(description); }
        public void Show(string description, MessageType messageType) { Shown.Add(description); }
        public void Show(string description, string extra, MessageType messageType) { Shown.Add(description); }
        public void Show(Exception e) { Shown.Add(e.Message); }
        /// <summary>
        /// Records the question after string.Format fills in args, so tests compare the finished
        /// sentence, as "Save Changes to 'Smith'?".
        /// </summary>
        public ConfirmResult Confirm(string question, params object[] args) { Shown.Add(string.Format(question, args)); return ConfirmAnswer; }
        /// <summary>
        /// Always picks the first option.
        /// </summary>
        public int Choose(string description, params string[] options) { return 0; }
        public void ProcessMessage(IMessage message) { Shown.Add(message.Description); }
        public void RemoveMessage(IMessage message) { }
        public void RemoveMessages(object origin) { }
        /// <summary>
        /// Both file pickers report that no file was chosen and leave path as it came in.
        /// </summary>
        public bool GetOpenFile(ref string path, string filter, string defaultExt) { return false; }
        public bool GetSaveFile(ref string path, string filter, string defaultExt) { return false; }
    }

    public class FakeWaiting : IWaitingService, IBusyWaiting
    {
        /// <summary>
        /// Hands itself back as the busy handle, so disposing that handle does nothing, like every
        /// other member here.
        /// </summary>
        public IBusyWaiting Start(int count = 0) { return this; }
        public IBusyWaiting Start(string status, int count) { return this; }
        public void StopAll() { }
        public void StartLong() { }
        public void StopLong() { }
        public void ShowStatusMessage(string message) { }
        public void Step() { }
        public void Dispose() { }
    }

    // The shell's tabs: each client opened in a tab gets its own editor, which shows what it asks on the given messages.
    public class FakeTabs : IApplicationController
    {
        /// <summary>
        /// Each subject opened, keyed by the subject, with the editor made for it; opening the same
        /// subject again replaces the entry.
        /// </summary>
        public readonly Dictionary<object, ClientEditor> Opened = new Dictionary<object, ClientEditor>();
        /// <summary>
        /// Given to each new editor as its messaging service; set before anything is opened.
        /// </summary>
        public IMessagingService Messages;

        public ISubjectPresenter RunInTab<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class
        {
            // Each editor gets its own view and store, so a save or refresh in it never reaches
            // the test's own FakeClientService.
            var editor = new ClientEditor(new FakeView(), new FakeClientService()) { Service = Messages };
            // A subject that is not a Client reaches the editor as null.
            editor.Activate(subject as Client);
            // The assignment stores the editor and yields it as the result.
            return Opened[subject] = editor;
        }

        /// <summary>
        /// Every remaining member except Paused throws NotImplementedException, so a presenter path
        /// that needs them fails the test at once.
        /// </summary>
        public IEnumerable<IPresenter> FindPresenters(object subject) { throw new NotImplementedException(); }
        public ITabController TabController { get { throw new NotImplementedException(); } }
        public ISideBarController SideBarController { get { throw new NotImplementedException(); } }
        public bool RunModal<TPresenter, TResult>(ref TResult result, bool asChild = false) where TPresenter : IModalPresenter<TResult> { throw new NotImplementedException(); }
        public bool RunModal<TPresenter>() where TPresenter : IModalPresenter { throw new NotImplementedException(); }
        public bool RunModal<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class { throw new NotImplementedException(); }
        public TPresenter Run<TPresenter>() where TPresenter : IPresenter { throw new NotImplementedException(); }
        public TPresenter Run<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class { throw new NotImplementedException(); }
        public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class { throw new NotImplementedException(); }
        public TPresenter RunInTab<TPresenter>() where TPresenter : IPresenter { throw new NotImplementedException(); }
        public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject) where TPresenter : IPresenter, ISubjectPresenter<TSubject> where TSubject : class { throw new NotImplementedException(); }
        public TPresenter RunInTab<TPresenter>(bool childContainer) where TPresenter : IPresenter { throw new NotImplementedException(); }
        public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject, bool childContainer) where TPresenter : IPresenter, ISubjectPresenter<TSubject> where TSubject : class { throw new NotImplementedException(); }
        public IPresenter Run(Type presenterType) { throw new NotImplementedException(); }
        public TPresenter Run<TPresenter, TSubject>(TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class { throw new NotImplementedException(); }
        public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class { throw new NotImplementedException(); }
        public ISubjectPresenter Run<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon = RibbonMode.None) where TSubject : class { throw new NotImplementedException(); }
        public ISubjectPresenter Run<TSubject>(TSubject subject, string contractName, bool childContainer, RibbonMode configureRibbon = RibbonMode.None) where TSubject : class { throw new NotImplementedException(); }
        public bool RunModal<TSubject>(TSubject subject) where TSubject : class { throw new NotImplementedException(); }
        public bool RunModal<TSubject>(TSubject subject, Action<ISubjectPresenter> action) where TSubject : class { throw new NotImplementedException(); }
        public void ResetRibbon() { throw new NotImplementedException(); }
        public bool Paused { get; set; }
        public IPresenter ActiveTabbedPresenter { get { throw new NotImplementedException(); } }
    }

    // The store of clients: keeps what is saved, refuses to delete the locked one.
    public class FakeClientService : IService<Client, int>
    {
        /// <summary>
        /// The store's contents; Delete removes from it and GetAll copies it.
        /// </summary>
        public readonly List<Client> Clients = new List<Client>();
        /// <summary>
        /// Every entity passed to a SaveChanges overload, in order, with repeats kept; Update adds
        /// nothing.
        /// </summary>
        public readonly List<Client> Saved = new List<Client>();
        /// <summary>
        /// Every entity passed to Refresh; the leave test sees one entry when the user answers No.
        /// </summary>
        public readonly List<Client> Refreshed = new List<Client>();
        /// <summary>
        /// The one client Delete refuses; null means none.
        /// </summary>
        public Client Locked;

        public void Update(Client entity) { }
        public void SaveChanges(Client entity) { Saved.Add(entity); }
        public void SaveChanges(Client entity, bool atomic) { Saved.Add(entity); }
        public void SaveChanges(IList<Client> entities, bool atomic) { Saved.AddRange(entities); }
        public void Refresh(Client entity) { Refreshed.Add(entity); }
        public Response Delete(Client entity)
        {
            // The locked client gets an Error response with the text "locked" and stays in
            // Clients; any other is removed, even one not there, and reported as success.
            if (entity == Locked) return new Response(Status.Error, "locked");
            Clients.Remove(entity);
            return Response.Success;
        }
        /// <summary>
        /// A copy, so a presenter holding the list is unaffected by later deletes until it asks
        /// again.
        /// </summary>
        public IList<Client> GetAll() { return new List<Client>(Clients); }
        /// <summary>
        /// Lookups by id find nothing.
        /// </summary>
        public Client GetById(int id) { return null; }
        public Client GetById(int id, bool shouldLock) { return null; }
    }
}
