using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace Party.Tests
{
    // The user's side of the screens and dialogs: answers as set, records what was shown.
    public class FakeMessaging : IMessagingService
    {
        public readonly List<string> Shown = new List<string>();

        public bool Ask(string question) { return true; }
        public bool Ask(string question, bool yesNo) { return true; }
        public bool Ask(string title, string question, string content, string extra, bool yesNo) { return true; }
        public void Show(string description) { Shown.Add(description); }
        public void Show(string description, string extra) { Shown.Add(description); }
        public void Show(string description, MessageType messageType) { Shown.Add(description); }
        public void Show(string description, string extra, MessageType messageType) { Shown.Add(description); }
        public void Show(Exception e) { Shown.Add(e.Message); }
        public ConfirmResult Confirm(string question, params object[] args) { throw new NotSupportedException(); }
        public int Choose(string description, params string[] options) { return 0; }
        public void ProcessMessage(IMessage message) { }
        public void RemoveMessage(IMessage message) { }
        public void RemoveMessages(object origin) { }
        public bool GetOpenFile(ref string path, string filter, string defaultExt) { return false; }
        public bool GetSaveFile(ref string path, string filter, string defaultExt) { return false; }
    }

    public class FakeWaiting : IWaitingService, IBusyWaiting
    {
        public IBusyWaiting Start(int count = 0) { return this; }
        public IBusyWaiting Start(string status, int count) { return this; }
        public void StopAll() { }
        public void StartLong() { }
        public void StopLong() { }
        public void ShowStatusMessage(string message) { }
        public void Step() { }
        public void Dispose() { }
    }

    // Address and number checks of the interop layer: everything passes.
    public class PassingContactValidation : IContactValidation
    {
        public bool Validate(EmailAddressType type, ref string data, out string message, IWaitingService waiting) { message = null; return true; }
        public bool Validate(ContactNumberType type, ref string number, ref string dialingCode, out string message, IWaitingService waiting) { message = null; return true; }
        public bool Validate(Address address, out string message, IWaitingService waiting) { message = null; return true; }
    }

    // Modal screens run by the presenters: records which one ran for what, answers as set.
    public class FakeApplicationController : IApplicationController
    {
        public readonly List<string> Ran = new List<string>();
        public bool Answer;

        public bool RunModal<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class
        {
            Ran.Add(typeof(TPresenter).Name + " " + subject);
            return Answer;
        }

        public IEnumerable<IPresenter> FindPresenters(object subject) { throw new NotSupportedException(); }
        public ITabController TabController { get { throw new NotSupportedException(); } }
        public ISideBarController SideBarController { get { throw new NotSupportedException(); } }
        public bool RunModal<TPresenter, TResult>(ref TResult result, bool asChild) where TPresenter : IModalPresenter<TResult> { throw new NotSupportedException(); }
        public bool RunModal<TPresenter>() where TPresenter : IModalPresenter { throw new NotSupportedException(); }
        public TPresenter Run<TPresenter>() where TPresenter : IPresenter { throw new NotSupportedException(); }
        public TPresenter Run<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class { throw new NotSupportedException(); }
        public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class { throw new NotSupportedException(); }
        public TPresenter RunInTab<TPresenter>() where TPresenter : IPresenter { throw new NotSupportedException(); }
        public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject) where TPresenter : IPresenter, ISubjectPresenter<TSubject> where TSubject : class { throw new NotSupportedException(); }
        public TPresenter RunInTab<TPresenter>(bool childContainer) where TPresenter : IPresenter { throw new NotSupportedException(); }
        public TPresenter RunInTab<TPresenter, TSubject>(TSubject subject, bool childContainer) where TPresenter : IPresenter, ISubjectPresenter<TSubject> where TSubject : class { throw new NotSupportedException(); }
        public ISubjectPresenter RunInTab<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class { throw new NotSupportedException(); }
        public IPresenter Run(Type presenterType) { throw new NotSupportedException(); }
        public TPresenter Run<TPresenter, TSubject>(TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class { throw new NotSupportedException(); }
        public TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class { throw new NotSupportedException(); }
        public ISubjectPresenter Run<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class { throw new NotSupportedException(); }
        public ISubjectPresenter Run<TSubject>(TSubject subject, string contractName, bool childContainer, RibbonMode configureRibbon) where TSubject : class { throw new NotSupportedException(); }
        public bool RunModal<TSubject>(TSubject subject) where TSubject : class { throw new NotSupportedException(); }
        public bool RunModal<TSubject>(TSubject subject, Action<ISubjectPresenter> action) where TSubject : class { throw new NotSupportedException(); }
        public void ResetRibbon() { }
        public bool Paused { get; set; }
        public IPresenter ActiveTabbedPresenter { get { return null; } }
    }

    // The intermediaries kept on this machine: lists them, records what is saved.
    public class FakeIntermediaryService : IIntermediaryService
    {
        public readonly BindingBag<Intermediary> Intermediaries = new BindingBag<Intermediary>();
        public readonly List<Intermediary> Saved = new List<Intermediary>();

        public static Intermediary New(string password)
        {
            var intermediary = new UnityContainer().RegisterType<IDateTimeService, DateTimeService>().Resolve<Intermediary>();
            intermediary.PlainTextPassword = password;
            return intermediary;
        }

        public IEntityCollection<Intermediary> GetAll(bool excludeStaff, params Territory[] territories) { return Intermediaries; }
        public void SaveChanges(Intermediary entity) { Saved.Add(entity); }
        public IEntityCollection<SalesOffice> SalesOffices { get { throw new NotSupportedException(); } }
        public IEntityCollection<Person> People { get { throw new NotSupportedException(); } }
        public SalesOffice NewSalesOffice() { throw new NotSupportedException(); }
        public Intermediary NewIntermediary() { throw new NotSupportedException(); }
        public Intermediary GetByCode(string code) { throw new NotSupportedException(); }
        public void Update(Intermediary entity) { }
        public void SaveChanges(Intermediary entity, bool atomic) { Saved.Add(entity); }
        public void SaveChanges(IList<Intermediary> entities, bool atomic) { Saved.AddRange(entities); }
        public void Refresh(Intermediary entity) { }
        public Response Delete(Intermediary entity) { throw new NotSupportedException(); }
        public IList<Intermediary> GetAll() { return Intermediaries; }
        public Intermediary GetById(Guid id) { throw new NotSupportedException(); }
        public Intermediary GetById(Guid id, bool shouldLock) { throw new NotSupportedException(); }
    }

    // The screens: each holds what the user typed and, when run, presses OK through the presenter's callback.
    public abstract class FakeView : IView
    {
        public string Text { get; set; }
        public void Deactivate() { }
        public void AfterInitialise() { }
        public bool IsDisposed { get { return false; } }
        public void Activate() { }
        public bool NavigationEnabled { get { return false; } }
        public INavigator LayoutNavigator { get { return null; } }
        public void DisableAll(bool disabled) { }
        public void PostCurrentEditor() { }
        public void Dispose() { }
    }

    public class FakeLogonView : FakeView, ILogonView
    {
        public IEntityCollection<Intermediary> Intermediaries { set; get; }
        public Func<bool> TryLogonIntermediary { set; get; }
        public Action ChangePassword { set; get; }
        public string Password { get; set; }
        public Intermediary SelectedIntermediary { get; set; }
        public UserMode UserMode { get; set; }
        public Action NewIntermediary { set; get; }
        public Action IntermediaryChanged { set; get; }
        public IEnumerable<UserMode> UserModes { set; get; }
        public bool AllowUserMode { set; get; }
        public bool Execute() { return TryLogonIntermediary(); }
    }

    public class FakeChangePasswordView : FakeView, IChangePasswordView
    {
        public string ExistingPassword { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmNewPassword { get; set; }
        public string ResetCode { get; set; }
        public Func<bool> TryChangePassword { set; get; }
        public Func<bool> TryResetPassword { set; get; }
        public bool Execute() { return TryChangePassword(); }
    }

    public class FakeSelectView : FakeView, IPartySelectView
    {
        public readonly List<PartyCore> Listed = new List<PartyCore>();

        public void Add<T>(IEnumerable<T> parties) where T : PartyCore { Listed.AddRange(parties); }
        public void Add(PartyCore party) { Listed.Add(party); }
        public bool Contains<T>(T party) where T : PartyCore { return Listed.Contains(party); }
        public IList<IProxyObject<IPluginService>> AvailableProxies { set; get; }
        public Action<IProxyObject<IPluginService>> SelectProxy { set; get; }
        public bool AllowMultiple { set; get; }
        public bool AllowPerson { set; get; }
        public bool AllowInstitution { set; get; }
        public Func<Type, PartyCore> NewParty { set; get; }
        public Action<PartyCore> EditParty { set; get; }
        public Func<PartyCore, bool> DeleteParty { set; get; }
        public bool AllowSources { set; get; }
        public string CurrentProxy { set; get; }
        public Func<PartyCore, bool> IsPartySelected { set; get; }
        public Func<PartyCore, bool> SelectParty { set; get; }
        public Action<PartyCore> UnselectParty { set; get; }
        public IEnumerable<PartyCore> SelectedParties { set; get; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string ClientSurName { get; set; }
    }
}
