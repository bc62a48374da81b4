/*
 * Runs the main shell window and the user's session. After activation it handles command-line
 * arguments before logon, checks licence expiry, and logs in. Logging in works out the user's
 * rights from the registry or from Windows group membership, runs the logon command, and places
 * the chosen intermediary, its territory and a culture with that territory's currency symbol into
 * the shared UI context. The first login creates the startup presenters; later logins only
 * reactivate them. When user mode 2 is configured, the ribbon offers a list for switching
 * intermediary, and switching means logging off all tabs and then logging in again.
 */
using System;
using System.Text;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;
using Unity;
using Microsoft.Win32;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Main.Properties;
using EvvaRex.SalesGear.Process.Intermediary;
using EvvaRex.SalesGear.Reference.Shared;


namespace EvvaRex.SalesGear.Presentation.Main
{
    public class MainPresenter : Presenter<IMainView>, IMainPresenter, ILoginAndLogoutPresenter
    {
        /// <summary>
        /// Set in PostActivate. GetUserRights and CheckExpiry use it, so no login or expiry check
        /// can run before PostActivate.
        /// </summary>
        IMessagePresenter _messagePresenter;
        readonly IUIContext _context;
        /// <summary>
        /// Captured in ConfigureRibbon. RefreshRibbon does nothing while it is null, but
        /// HookSwitchItem uses it directly.
        /// </summary>
        RibbonState _state;

        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        extern static int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [System.Runtime.InteropServices.Out]StringBuilder pszPath);

        /// <summary>
        /// Assembly-qualified type names that Login resolves with Type.GetType and runs in this
        /// order. The first and last entries are not registered with the side bar.
        /// </summary>
        readonly List<string> _startupPresentersTypes = new List<string>()
        {
            "EvvaRex.SalesGear.Presentation.Work.ApplicationMenuPresenter, EvvaRex.SalesGear.Presentation.Work",
            "EvvaRex.SalesGear.Presentation.Party.PartyListPresenter, EvvaRex.SalesGear.Presentation.Party",
            "EvvaRex.SalesGear.Presentation.Work.CategoryWorkPresenter, EvvaRex.SalesGear.Presentation.Work",
            "EvvaRex.SalesGear.Presentation.Work.CategorySubmissionPresenter, EvvaRex.SalesGear.Presentation.Work",
            "EvvaRex.SalesGear.Presentation.Intermediary.IntermediaryListPresenter, EvvaRex.SalesGear.Presentation.Intermediary",
            "EvvaRex.SalesGear.Presentation.Toolkit.ToolkitListPresenter, EvvaRex.SalesGear.Presentation.Toolkit"
        };

        /// <summary>
        /// Filled only on the first login. Later logins call Activate on these same instances
        /// instead of running new ones.
        /// </summary>
        readonly List<IPresenter> _startupPresenters = new List<IPresenter>();

        public MainPresenter(IMainView view, IUIContext context)
            : base(view)
        {
            _context = context;

            // The view asks this delegate whether to cancel closing. Closing is cancelled when any
            // tab refuses to be disposed.
            view.CancelClose = CancelMainViewClosing;
            view.Bootstrap();
        }
        #region Main View logic

        public void PostActivate(IMessagePresenter messagePresenter)
        {
            _messagePresenter = messagePresenter;
            View.ProcessCommandLine = (beforeLogon, cmd)=> ProcessCommandLine(beforeLogon, cmd);
            ApplicationController.TabController.MessagePresenter = _messagePresenter;

            // Returns true when there are no arguments or when some handler acted on them before
            // logon.
            bool processed = ProcessCommandLine(true);
            // The || stops at the first false, so an expired system never reaches login. Either
            // failure closes the main view.
            if (!CheckExpiry() || !Login(true, false))
            {
                View.Close();
            }

            // If no handler acted before logon, the view re-runs the command-line handlers after
            // it has loaded, this time with beforeLogon set to false.
            if (!processed)
                View.PostLoadProcess = () => ProcessCommandLine(false);
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            _state = state;
            base.ConfigureRibbon(state);
        }

        public bool Logoff()
        {
            // Every tab must agree to be disposed before any tab is disposed. A single refusal
            // keeps the whole session open.
            if (!ApplicationController.TabController.CanDispose(false))
                return false;
            ApplicationController.TabController.DisposeAll(true);
            return true;
        }

        #endregion

        #region login and logoff logic
        public bool Login(Domain.Intermediary.Intermediary imed)
        {
            // Reloads the settings so that values saved since startup, for example from the
            // options dialog, apply to this session.
            Settings.Default.Reload();

            _context.SetContext(imed);
            _context.SetContext(imed.SalesOffice.Territory);
            // The culture is cloned because the thread's current culture may be read-only. Only
            // the currency symbol changes, and it comes from the intermediary's territory.
            var culture = (System.Globalization.CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.CurrencySymbol = imed.SalesOffice.Territory.Symbol;
            Thread.CurrentThread.CurrentCulture = culture;
            _context.SetContext(culture);

            // Sized for one step per startup presenter plus the two steps below.
            using (var waiting = WaitingService.Start(_startupPresentersTypes.Count + 2))
            {
                if (_startupPresenters.Count == 0)
                {
                    int index = 0;
                    // Select is lazy, so each presenter is run only when the loop reaches it.
                    foreach (var startupPresenter in _startupPresentersTypes.Select(type => ApplicationController.Run(Type.GetType(type))))
                    {
                        _startupPresenters.Add(startupPresenter);
                        // With six types, only indexes 1 to 4 are registered with the side bar:
                        // the party, category work, category submission and intermediary lists.
                        if (index > 0 && index < _startupPresentersTypes.Count - 1)
                        {
                            ApplicationController.SideBarController.RegisterPresenter(startupPresenter);
                        }
                        index++;
                    }
                }
                else
                {
                    foreach (var startupPresenter in _startupPresenters)
                    {
                        startupPresenter.Activate();
                    }
                }
                
                waiting.Step();

                View.SetCurrentIntermediary(imed);

                waiting.Step();
            }

            View.Login();
            RefreshRibbon();
            return true;
        }

        /// <summary>
        /// Uses the intermediary already in the context unless none is set or forcePresenter asks
        /// for the full logon dialog.
        /// </summary>
        bool Login(bool allowUserMode, bool forcePresenter)
        {
            Domain.Intermediary.Intermediary imed = _context.GetContext<Domain.Intermediary.Intermediary>();
            if (imed ==null || forcePresenter)
                return Login(allowUserMode);

            return Login(imed);
        }

        /// <summary>
        /// Sets the UserRights context value and the AdminSystem flags. A registry value under the
        /// current user takes priority over Windows group membership.
        /// </summary>
        void GetUserRights()
        {
            bool isSet = false;
            AdminSystem.IsSpecialistUser = false;
            AdminSystem.IsSuperUser = false;
            RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\EvvaRex\\Front Office");

            if(key != null && key.GetValue("UserRights") != null)
            {
                isSet = true;
                // The registry value is read as a string. Any value other than "0", "1" or "2"
                // falls back to User.
                switch((string)key.GetValue("UserRights"))
                {
                    case "0":
                        _context.SetContext(UserRights.User);
                        break;
                    case "1":
                        _context.SetContext(UserRights.SpecialistUser);
                        AdminSystem.IsSpecialistUser = true;
                        break;
                    // SuperUser from the registry does not set IsSuperUser here. That happens only
                    // after the admin-mode question below.
                    case "2":
                        _context.SetContext(UserRights.SuperUser);
                        break;
                    default:
                        _context.SetContext(UserRights.User);
                        break;
                }
            }
            if (!isSet)
            {
                // Any failure while checking group membership leaves the user with plain User
                // rights.
                try
                {
                    System.Security.Principal.WindowsIdentity user = System.Security.Principal.WindowsIdentity.GetCurrent();
                    System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(user);

                    if (principal.IsInRole("FrontOfficeSuperUsers"))
                    {
                        _context.SetContext(UserRights.SuperUser);
                    }
                    else if (principal.IsInRole("FrontOfficeSpecialistUsers"))
                    {
                        _context.SetContext(UserRights.SpecialistUser);
                        AdminSystem.IsSpecialistUser = true;
                    }
                    else
                    {
                        _context.SetContext(UserRights.User);
                    }
                }
                catch
                {
                    _context.SetContext(UserRights.User);
                }
            }

            // A super user who declines admin mode is downgraded to User, which also clears
            // IsAdminSystem below.
            if (_context.GetContext<UserRights>() == UserRights.SuperUser)
            {
                if (_messagePresenter.Ask("Do you want to run in Admin Mode?"))
                {
                    AdminSystem.IsSuperUser = true;
                }
                else
                {
                    _context.SetContext(UserRights.User);
                }
            }
            // IsAdminSystem is true for a specialist user, and for a super user who has confirmed
            // admin mode.
            AdminSystem.IsAdminSystem = _context.GetContext<UserRights>() == UserRights.User ? false : true;
        }

        /// <summary>
        /// Runs the logon command with the configured territories. Login succeeds only if,
        /// afterwards, the context holds an intermediary, which is then passed to
        /// Login(Intermediary).
        /// </summary>
        public bool Login(bool allowUserMode)
        {
            GetUserRights();
            var svc = IocContainer.Resolve<LogonIntermediaryCommand>();
            Territory[] territories = Territories.Convert(Settings.Default.Territories);
            svc.Territories = territories;
            svc.AllowUserMode = allowUserMode;
            svc.Execute();

            Domain.Intermediary.Intermediary imed = _context.GetContext<Domain.Intermediary.Intermediary>();
            return (imed == null) ? false : Login(imed);
        }

        bool CheckExpiry()
        {
            // Once the expiry date has passed, the updater is started, the user is told the system
            // has expired, and PostActivate closes the view.
            if (DateTime.Now > Settings.Default.ExpireDate)
            {
                CheckForUpdates();
                _messagePresenter.Show(string.Format(Resources.SystemExpired, Settings.Default.ApplicationName));
                return false;
            }

            // Days truncates, so the +1 rounds a part day up. For example, 3 days and 5 hours left
            // gives 3 + 1 = 4, which triggers the warning. The warning appears whenever 14 or
            // fewer days remain.
            int days = (Settings.Default.ExpireDate - DateTime.Now).Days + 1;
            if (days <= 14)
            {
                CheckForUpdates();
                _messagePresenter.Show(string.Format(Resources.SystemExpiring, Settings.Default.ApplicationName, days));
            }
            return true;
        }

        private void CheckForUpdates()
        {
            var command = new LaunchAutoUpdateCommand();
            command.Execute();
        }
        #endregion

        #region helper methods

        bool ProcessCommandLine(bool beforeLogon, params string[] parameters)
        {
            var processes = IocContainer.ResolveAll<ICommandLine>();
            // Any stops at the first handler that returns something other than NoOP, so the
            // handlers after it are not called for these arguments.
            return processes.Any(proc => proc.Process(beforeLogon, parameters) != Processed.NoOP);
        }

        bool ProcessCommandLine(bool beforeLogon)
        {
            var newArgs = new List<string>(Environment.GetCommandLineArgs());
            // Removes the first element, which is the program itself, so that only the real
            // arguments reach the handlers.
            newArgs.RemoveAt(0);

            // No arguments counts as processed, so PostActivate schedules no second pass after the
            // view loads.
            return newArgs.Count <= 0 ? true : ProcessCommandLine(beforeLogon, newArgs.ToArray());
        }

        /// <summary>
        /// The result is inverted because the view's delegate answers whether to cancel, not
        /// whether closing is allowed.
        /// </summary>
        bool CancelMainViewClosing()
        {
            return !ApplicationController.TabController.CanDispose(true);
        }

        /// <summary>
        /// Uses the same check (true) as closing the main view. CanDeactivate below uses the check
        /// (false) that Logoff uses.
        /// </summary>
        public override bool CanDispose()
        {
            return ApplicationController.TabController.CanDispose(true);
        }

        public override bool CanDeactivate()
        {
            return ApplicationController.TabController.CanDispose(false);
        }
        #endregion

        private void RefreshRibbon()
        {
            if (_state == null)
                return;

            // Special Request Customisation
            if (Settings.Default.UserMode == 2)
                HookSwitchItem();
            else
                _state.Disable("Commands.SwitchIntermediary");

            _state.RefreshRibbon(true);
        }

        void SwitchIntermediary(int index, Domain.Intermediary.Intermediary item)
        {
            // Switching is a full logoff followed by a login, so any tab that refuses to be
            // disposed keeps the current intermediary.
            if (!Logoff())
                return;
            Login(item);
        }

        /// <summary>
        /// Reloads every intermediary from the service each time it is called, so
        /// RefreshIntermediaries rebuilds the ribbon list from fresh data.
        /// </summary>
        void HookSwitchItem()
        {
            IIntermediaryService intermediaryService = IocContainer.Resolve<IIntermediaryService>();
            IList<Domain.Intermediary.Intermediary> intermediaries = intermediaryService.GetAll();
            _state.Enable("Commands.SwitchIntermediary", intermediaries, SwitchIntermediary);
        }

        /// <summary>
        /// Write-only. The value goes straight to the view and is not stored here.
        /// </summary>
        public string Header1
        {
            set { View.Header1 = value; }
        }

        public string Header2
        {
            set { View.Header2 = value; }
        }

        public void RefreshIntermediaries()
        {
            HookSwitchItem();
        }
    }
}
