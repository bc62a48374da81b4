/*
 * Test doubles for the presentation layer's services and views, so presenters can run without a
 * user. Messages answers every question positively and records each message text in Shown, so a
 * test can assert on it afterwards. Waiting hands itself back from both Start overloads and
 * otherwise does nothing. The View classes only keep the properties and callbacks a presenter
 * assigns, so a test can read them or invoke them.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work;

namespace Work.Tests
{
    // The user's side of the message dialogs: answers yes and picks the file set, records what was shown.
    public class Messages : IMessagingService
    {
        /// <summary>
        /// Collects, in display order, the description of every message shown. Overloads with extra
        /// text or a message type record only the description, and an exception records its
        /// Message.
        /// </summary>
        public readonly List<string> Shown = new List<string>();
        /// <summary>
        /// Path handed back by GetOpenFile; while it is null, the open dialog reports a cancel.
        /// </summary>
        public string File;

        public bool Ask(string question) { return true; }
        public bool Ask(string question, bool yesNo) { return true; }
        public bool Ask(string title, string question, string content, string extra, bool yesNo) { return true; }
        public void Show(string description) { Shown.Add(description); }
        public void Show(string description, string extra) { Shown.Add(description); }
        public void Show(string description, MessageType messageType) { Shown.Add(description); }
        public void Show(string description, string extra, MessageType messageType) { Shown.Add(description); }
        public void Show(Exception e) { Shown.Add(e.Message); }
        /// <summary>
        /// Confirm always answers Yes, and Choose always picks index 0, the first option passed.
        /// </summary>
        public ConfirmResult Confirm(string question, params object[] args) { return ConfirmResult.Yes; }
        public int Choose(string description, params string[] options) { return 0; }
        public void ProcessMessage(IMessage message) { Shown.Add(message.Description); }
        public void RemoveMessage(IMessage message) { }
        public void RemoveMessages(object origin) { }
        /// <summary>
        /// Hands back File through path and succeeds only when File is set. GetSaveFile below
        /// always reports a cancel and leaves path untouched.
        /// </summary>
        public bool GetOpenFile(ref string path, string filter, string defaultExt) { path = File; return File != null; }
        public bool GetSaveFile(ref string path, string filter, string defaultExt) { return false; }
    }

    public class Waiting : IWaitingService, IBusyWaiting
    {
        /// <summary>
        /// Both Start overloads return this same object and ignore the count, so a caller that
        /// disposes the returned busy handle disposes nothing.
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

    // The windows the presenters drive: they keep what the presenter hands them.
    public class View : IView
    {
        public string Text { get; set; }
        public void Deactivate() { }
        public void AfterInitialise() { }
        /// <summary>
        /// Fixed answers: never disposed, navigation always enabled, and a null layout navigator.
        /// </summary>
        public bool IsDisposed { get { return false; } }
        public void Activate() { }
        public bool NavigationEnabled { get { return true; } }
        public INavigator LayoutNavigator { get { return null; } }
        public void DisableAll(bool disabled) { }
        public void PostCurrentEditor() { }
        public void Dispose() { }
    }

    public class ListView<T> : View, IListView<T>
    {
        /// <summary>
        /// The subjects passed in are discarded, so nothing a presenter lists can be read back from
        /// this view.
        /// </summary>
        public void List(IList<T> subjects) { }
        /// <summary>
        /// The callbacks are plain properties: the presenter assigns them, and a test can call them
        /// to act as the user.
        /// </summary>
        public Action<T> ActivateSubject { set; get; }
        public Func<bool> DeactivateSubject { set; get; }
        public Action<IEnumerable<T>> SelectSubjects { set; get; }
    }

    public class PartyListView : ListView<PartyCore>, IPartyListView { }

    public class IntermediaryListView : ListView<EvvaRex.SalesGear.Domain.Intermediary.Intermediary>, IIntermediaryListView { }

    public class WorkListView : ListView<BaseWorkItem>, IWorkListView
    {
        public SortOrder SortOrder { get; set; }
        public Action DeleteWorkItem { set; get; }
        public Action ColumnChanged { set; get; }
        public void ShowFilter() { }
        public IEnumerable<CategoryInfo> Categories { set; get; }
        public void FilterByCategory(CategoryInfo category) { }
        public void FilterByItemType(ItemType type) { }
    }

    public class CategoryWorkView : View, ICategoryWorkView
    {
        public void Activate(IEnumerable<CategoryInfo> subject) { }
        public void AssignSubject(object subject) { }
        public Action<CategoryInfo> CreateWork { set; get; }
        public Action<CategoryInfo> SelectCategory { set; get; }
        public Action<ItemState> SelectState { set; get; }
        public Action<ItemType> SelectTypeFilter { set; get; }
    }

    public class NewWorkView : View, ICreateNewWorkView
    {
        /// <summary>
        /// Execute always returns false and Template is always false; every other member only
        /// stores what is assigned to it.
        /// </summary>
        public bool Execute() { return false; }
        public void BuildTree(EvvaRex.SalesGear.Domain.Intermediary.Intermediary intermediary) { }
        public Action<WorkMenuItem> Select { set; get; }
        public SelectedPage FirstPage { set; get; }
        public bool ShowQuoteOrTemplate { set; get; }
        public Func<IView> GetPartySelectView { set; get; }
        public Func<IView> GetItemSelectView { set; get; }
        public Func<IView> GetXPlanScenarioSelectView { set; get; }
        public Func<IEnumerable<PartyCore>> SelectedParties { set; get; }
        public Func<IEnumerable<ISelectionItem>> SelectedItems { set; get; }
        public Func<Scenario> GetSelectedScenario { get; set; }
        public string CategoryDescription { set; get; }
        public Func<SelectedPage, bool, SelectedPage> NextPage { set; get; }
        public bool RequireStartDate { set; get; }
        public DateTime? DefaultStartDate { get; set; }
        public Func<bool> CanCreateWork { set; get; }
        public string MenuNoteText { set; get; }
        public Func<bool> PricingCodesInvalid { set; get; }
        public Func<string> PricingErrorMessage { set; get; }
        public bool Template { get { return false; } }
    }
}
