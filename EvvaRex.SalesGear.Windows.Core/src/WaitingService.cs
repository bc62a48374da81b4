/*
 * Drives the ribbon's status-bar progress display and the application wait cursor for busy
 * operations that may be nested. Start records each request on a stack, grows the progress
 * maximum, shows the progress editor and returns a handle whose Dispose calls Stop. Step advances
 * the progress value. The bar, caption and cursor are reset only when Stop empties the stack.
 * Calls from worker threads are moved to the ribbon control's thread with Invoke.
 */
using System;
using System.Windows.Forms;

using EvvaRex.SalesGear.Core;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Ribbon;

namespace EvvaRex.SalesGear.Windows.Core
{
    public class WaitingService : IWaitingService
    {
        private readonly BarStaticItem _statusText;
        private readonly RepositoryItemProgressBar _statusBar;
        private readonly BarEditItem _statusEdit;
        private int _counter;

        private RibbonControl _ribbonControl;

        private void UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            Waiting = false;
        }

        /// <summary>
        /// Holds one entry per active Start; the number of entries, not the counts stored in them,
        /// decides when the display is reset.
        /// </summary>
        private readonly System.Collections.Generic.Stack<int> _starts = new System.Collections.Generic.Stack<int>();

        public WaitingService(RepositoryItemProgressBar statusBar, BarStaticItem statusText, BarEditItem statusEdit, RibbonControl ribbonControl)
        {
            _statusBar = statusBar;
            _statusText = statusText;
            _statusEdit = statusEdit;
            // The progress editor stays hidden and at zero until the first Start.
            _statusEdit.Visibility = BarItemVisibility.Never;
            _statusBar.Maximum = 0;
            _statusEdit.EditValue = 0;
            _ribbonControl = ribbonControl;
        }

        /// <summary>
        /// Calls itself again on the form's thread when needed; a null form, as when no application
        /// form is active, is ignored.
        /// </summary>
        private void InvokeWaitCursor(Form frm)
        {
            if (frm == null) 
                return;
            if (frm.InvokeRequired)
                frm.Invoke((MethodInvoker)(()=> InvokeWaitCursor(frm)));
            else if (frm.Handle != IntPtr.Zero)
                DevExpress.Utils.Drawing.Helpers.NativeMethods.SendMessage(frm.Handle, 32, frm.Handle, (IntPtr)1);//1-cursor moved inside form
        }

        /// <summary>
        /// Setting this toggles the application-wide wait cursor and then sends the message in
        /// InvokeWaitCursor to the currently active form.
        /// </summary>
        private bool Waiting {
            get { return Application.UseWaitCursor; }
            set {
                Application.UseWaitCursor = value; 
                Form frm = Form.ActiveForm;
                InvokeWaitCursor(frm);
            }
        }

        #region IWaitingService Members

        /// <summary>
        /// Forwards to the splash view's Busy delegate only when one is assigned; otherwise it does
        /// nothing.
        /// </summary>
        public void StartLong() {
            if (CoreSplashView.Busy != null)
                CoreSplashView.Busy(true);
        }

        public void StopLong() {
            if (CoreSplashView.Busy != null)
                CoreSplashView.Busy(false);
        }

        public void ShowStatusMessage(string message) {
            if (CoreSplashView.Message != null)
                CoreSplashView.Message(message);
        }

        public EvvaRex.SalesGear.Core.IBusyWaiting Start(int count)
        {
            if (_ribbonControl.InvokeRequired)
                return (EvvaRex.SalesGear.Core.IBusyWaiting)_ribbonControl.Invoke(new Func<IBusyWaiting>(() => Start(count)));
            else {
                _starts.Push(count);
                _statusText.Caption = ("Please wait");
                _statusEdit.Visibility = BarItemVisibility.Always;
                // Counts add up across nested calls: Start(5) then Start(3) gives a Maximum of 8,
                // and an inner Stop does not lower it.
                _statusBar.Maximum += count;
                // Clears the wait state if an unhandled exception occurs while the service is
                // busy.
                AppDomain.CurrentDomain.UnhandledException += UnhandledException;
                Waiting = true;
                return new BusyWaiting(this);
            }
        }

        public EvvaRex.SalesGear.Core.IBusyWaiting Start(string status, int count)
        {
            ShowStatusMessage(status);
            return Start(count);
        }

        public void Step() {
            if (_ribbonControl.InvokeRequired) {
                _ribbonControl.Invoke((MethodInvoker)Step);
                // After the call is moved to the UI thread, DoEvents runs on the calling thread
                // before returning.
                Application.DoEvents();
                return;
            }
            // EditValue is set to 0 by the constructor and by the last full Stop, so the cast to
            // int holds.
            _statusEdit.EditValue = (int)_statusEdit.EditValue + 1;
            if (_counter++ == 10){
                _counter = 0;
            }
        }

        public void Stop()
        {
            if (_ribbonControl.InvokeRequired)
                _ribbonControl.Invoke((MethodInvoker)Stop);
            else {
                // The guard on Pop makes an extra Stop harmless; with Start(5) and Start(3)
                // active, the first Stop leaves one entry and only the second resets the display.
                if (_starts.Count > 0)
                    _starts.Pop();

                if (_starts.Count == 0){
                    _statusEdit.Visibility = BarItemVisibility.Never;
                    _statusText.Caption = (string.Empty);
                    _statusBar.Maximum = 0;
                    _statusEdit.EditValue = 0;
                    Waiting = false;
                    AppDomain.CurrentDomain.UnhandledException -= UnhandledException;
                }
            }
        }

        public void StopAll() {
            // Each Stop pops one entry, so this loops once per outstanding Start.
            while(_starts.Count > 0)
                Stop();
        }

        #endregion

        public class BusyWaiting : EvvaRex.SalesGear.Core.IBusyWaiting
        {
            private bool _disposed;
            private WaitingService _service;
            internal BusyWaiting(WaitingService service)
            {
                _service = service;
                _disposed = false;
            }

            #region IDisposable Members

            /// <summary>
            /// The flag makes repeated Dispose calls stop the service only once.
            /// </summary>
            public void Dispose()
            {
                if (!_disposed)
                {
                    _service.Stop();
                    _service = null;
                    _disposed = true;
                }
            }

            #endregion

            #region IBusyWaiting Members

            public void Step()
            {
                _service.Step();
            }

            #endregion
        }
    }
}
