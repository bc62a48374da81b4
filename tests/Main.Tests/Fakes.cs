/*
 * Test doubles for the presenters' views and services that record what the presenters do and
 * nothing more. Views share FakeView, whose Dispose sets IsDisposed. The main view records Close,
 * the options view runs the presenter's GetFrontOfficeFileDetails when executed, and FakeMessages
 * keeps the text of each single-string Show. Callback setters discard what they are given, so
 * presenters' handlers are never called back. Members the tests do not expect throw
 * NotSupportedException, so an unexpected call fails the test. FakeWaiting serves both as the
 * waiting service and as every busy handle it starts.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Main;

namespace Main.Tests
{
    // What a window would do with the presenters' calls, recorded.
    public abstract class FakeView : IView
    {
        public string Text { get; set; }
        public bool IsDisposed { get; private set; }
        public void Deactivate() { }
        public void AfterInitialise() { }
        public void Activate() { }
        public bool NavigationEnabled => false;
        public INavigator LayoutNavigator => null;
        public void DisableAll(bool disabled) { }
        public void PostCurrentEditor() { }
        /// <summary>
        /// Only Dispose changes state; the other view calls do nothing.
        /// </summary>
        public void Dispose() { IsDisposed = true; }
    }

    public class FakeMainView : FakeView, IMainView
    {
        /// <summary>
        /// Set by Close, so a test can see whether the presenter closed the main window.
        /// </summary>
        public bool Closed;
        public string Header1 { set { } }
        public string Header2 { set { } }
        public void Bootstrap() { }
        public void ClearNewMenu() { }
        public void Close() { Closed = true; }
        public void SetCurrentIntermediary(Intermediary intermediary) => throw new NotSupportedException();
        /// <summary>
        /// These callback setters keep nothing, so the presenter's handlers are never invoked.
        /// </summary>
        public Action<bool, string[]> ProcessCommandLine { set { } }
        public Func<bool> CancelClose { set { } }
        public Action ViewClosed { set { } }
        public void Login() => throw new NotSupportedException();
        public Action PostLoadProcess { set { } }
    }

    // The user opens the About page and then accepts the dialog.
    public class FakeOptionsView : FakeView, IOptionsView
    {
        public List<ComponentInformation> Components;
        /// <summary>
        /// Runs whatever GetFrontOfficeFileDetails the presenter assigned, with a new FakeWaiting,
        /// keeps the result in Components and reports acceptance; if the delegate was never
        /// assigned, the call throws NullReferenceException.
        /// </summary>
        public bool Execute()
        {
            Components = GetFrontOfficeFileDetails(new FakeWaiting());
            return true;
        }
        /// <summary>
        /// Reading the options is not expected here and throws.
        /// </summary>
        public IOptionProperties Options => throw new NotSupportedException();
        public void LoadOptions() { }
        public void SaveOptions() { }
        /// <summary>
        /// These delegates keep whatever the presenter assigns.
        /// </summary>
        public Action DownloadCodesFromInternet { get; set; }
        public Action ImportCodesFromFile { get; set; }
        public Func<bool> CheckForUpdates { get; set; }
        public Func<ExecutableType, string> CategoriseExecutableType { get; set; }
        public Func<IBusyWaiting, List<ComponentInformation>> GetFrontOfficeFileDetails { get; set; }
    }

    public class FakeMessageView : FakeView, IMessageView
    {
        public IList<IMessage> LoggedMessages { set { } }
        /// <summary>
        /// Visible is the one value this view stores.
        /// </summary>
        public bool Visible { get; set; }
        public IView CurrentView { set { } }
        public Action<IMessage, bool> ActivateMessage { set { } }
        public bool ShowGroupTitle { set { } }
    }

    public class FakeWaiting : IWaitingService, IBusyWaiting
    {
        /// <summary>
        /// Both overloads return this same instance and ignore status and count, so disposing the
        /// handle does nothing.
        /// </summary>
        public IBusyWaiting Start(int count = 0) => this;
        public IBusyWaiting Start(string status, int count) => this;
        public void StopAll() { }
        public void StartLong() { }
        public void StopLong() { }
        public void ShowStatusMessage(string message) { }
        public void Step() { }
        public void Dispose() { }
    }

    // The messages shown to the user.
    public class FakeMessages : IMessagingService
    {
        public readonly List<string> Shown = new List<string>();
        /// <summary>
        /// Only this overload records; the list keeps every text in call order, duplicates
        /// included.
        /// </summary>
        public void Show(string description) => Shown.Add(description);
        /// <summary>
        /// Questions and the other overloads throw, so a test fails if a presenter asks anything or
        /// shows anything another way.
        /// </summary>
        public bool Ask(string question) => throw new NotSupportedException();
        public bool Ask(string question, bool yesNo) => throw new NotSupportedException();
        public bool Ask(string title, string question, string content, string extra = null, bool yesNo = true) => throw new NotSupportedException();
        public void Show(string description, string extra) => throw new NotSupportedException();
        public void Show(string description, MessageType messageType) => throw new NotSupportedException();
        public void Show(string description, string extra, MessageType messageType) => throw new NotSupportedException();
        public void Show(Exception e) => throw new NotSupportedException();
        public ConfirmResult Confirm(string question, params object[] args) => throw new NotSupportedException();
        public int Choose(string description, params string[] options) => throw new NotSupportedException();
        public void ProcessMessage(IMessage message) => throw new NotSupportedException();
        public void RemoveMessage(IMessage message) => throw new NotSupportedException();
        public void RemoveMessages(object origin) => throw new NotSupportedException();
        public bool GetOpenFile(ref string path, string filter, string defaultExt) => throw new NotSupportedException();
        public bool GetSaveFile(ref string path, string filter, string defaultExt) => throw new NotSupportedException();
    }
}
