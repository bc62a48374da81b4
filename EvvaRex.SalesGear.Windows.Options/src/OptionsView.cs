/*
 * Builds the options dialog in code. Each Page is resolved from the container, linked back to this
 * view and kept in _pages, so LoadOptions and SaveOptions reach every page in tab order. The
 * values live in Settings.Default and are read through OptionProperties. LoadOptions reloads the
 * settings before the pages read them, and SaveOptions persists them after the pages write. The
 * About tab lists components the first time it is selected, using GetFrontOfficeFileDetails and
 * CategoriseExecutableType from the presenter. OK and Cancel only set DialogResult, so the caller
 * decides whether to call SaveOptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Options.Properties;
using Unity;

namespace EvvaRex.SalesGear.Windows.Options
{
    /// <summary>
    /// The options dialog: one tab for each page (submission, codes) and one for the list of
    /// installed components with the update check. OK saves what the pages hold.
    /// </summary>
    public class OptionsView : ModalView, IOptionsView
    {
        readonly IWaitingService _waitingService;
        readonly List<Page> _pages = new List<Page>();
        /// <summary>
        /// Holds no state of its own: every property reads and writes Settings.Default directly, so
        /// a page sees another page's unsaved edits at once.
        /// </summary>
        readonly IOptionProperties _options = new OptionProperties();
        readonly TabControl _tabs = new TabControl();
        readonly TabPage _aboutTab = new TabPage("About");
        /// <summary>
        /// Empty until the About tab is first shown; its item count is what stops a second listing.
        /// </summary>
        readonly ListView _components = new ListView();

        public OptionsView(IUnityContainer iocContainer, IWaitingService waitingService)
        {
            _waitingService = waitingService;

            Text = "Options";
            ClientSize = new System.Drawing.Size(480, 400);
            StartPosition = FormStartPosition.CenterParent;

            // Pages load and save in the order they are added here, which is also the tab order.
            AddPage("Submission", iocContainer.Resolve<SubmissionPage>());
            AddPage("Codes", iocContainer.Resolve<CodesPage>());

            _components.View = System.Windows.Forms.View.Details;
            _components.Dock = DockStyle.Fill;
            _components.Columns.Add("File", 180);
            _components.Columns.Add("Version", 90);
            _components.Columns.Add("Description", 120);
            _components.Columns.Add("Modified", 80);
            var update = new Button { Text = "Check for updates", Dock = DockStyle.Bottom };
            // The lambda reads CheckForUpdates at click time, so the presenter can assign it after
            // construction.
            update.Click += (sender, e) => CheckForUpdates();
            _aboutTab.Controls.Add(_components);
            _aboutTab.Controls.Add(update);
            _tabs.TabPages.Add(_aboutTab);
            // Only an empty list triggers listing, so if no components are returned, each later
            // visit to the tab queries again.
            _tabs.SelectedIndexChanged += (sender, e) => { if (_tabs.SelectedTab == _aboutTab && _components.Items.Count == 0) ListComponents(); };
            _tabs.Dock = DockStyle.Fill;

            // RightToLeft flow puts the first-added Cancel button at the right edge and OK to its
            // left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // Enter and Esc press these buttons, which close the modal form with their
            // DialogResult.
            AcceptButton = ok;
            CancelButton = cancel;

            // The order of these two adds matters: the later-added button panel docks to the
            // bottom first, and the Fill tab control takes the remaining space.
            Controls.Add(_tabs);
            Controls.Add(buttons);
        }

        void AddPage(string caption, Page page)
        {
            // Gives each page a reference back to this view before it is shown.
            page.ParentView = this;
            page.Dock = DockStyle.Fill;
            _pages.Add(page);
            var tab = new TabPage(caption);
            tab.Controls.Add(page);
            _tabs.TabPages.Add(tab);
        }

        void ListComponents()
        {
            List<ComponentInformation> informations;
            // The using block closes the waiting indicator even if gathering throws; the list view
            // is filled only after it closes.
            using (IBusyWaiting waiting = _waitingService.Start(4))
            {
                informations = GetFrontOfficeFileDetails(waiting);
            }

            foreach (var information in informations)
            {
                string category = CategoriseExecutableType(information.Type);
                // Groups are found by header text. The first file of a category creates its group,
                // with the category as both key and header. Example: two files that both map to
                // the same category end up under one group.
                ListViewGroup group = _components.Groups.Cast<ListViewGroup>().FirstOrDefault(g => g.Header == category) ?? _components.Groups.Add(category, category);
                // The values must follow the order of the four columns added in the constructor;
                // the date uses the current culture's short format.
                _components.Items.Add(new ListViewItem(new[] { information.FileName, information.Version, information.Description, information.LastModified.ToShortDateString() }, group));
            }
        }

        #region IOptionsView Members

        public IOptionProperties Options
        {
            get { return _options; }
        }

        public void LoadOptions()
        {
            // Reload drops unsaved in-memory values, such as edits from a cancelled session, so
            // the pages show what is stored.
            Settings.Default.Reload();
            foreach (Page page in _pages)
            {
                page.LoadOptions();
            }
        }

        public void SaveOptions()
        {
            foreach (Page page in _pages)
            {
                page.SaveOptions();
            }
            // A single Save after all pages have written persists every page's values together.
            Settings.Default.Save();
        }

        public Action DownloadCodesFromInternet { get; set; }
        public Action ImportCodesFromFile { get; set; }
        public Func<bool> CheckForUpdates { get; set; }
        public Func<ExecutableType, string> CategoriseExecutableType { get; set; }
        public Func<IBusyWaiting, List<ComponentInformation>> GetFrontOfficeFileDetails { get; set; }

        #endregion

        /// <summary>
        /// The options the pages edit, kept in the program's user settings.
        /// </summary>
        class OptionProperties : IOptionProperties
        {
            /// <summary>
            /// Each property maps to one user setting with no extra logic, so a value set here
            /// shows up in Settings.Default right away.
            /// </summary>
            public string PrintLanguage
            {
                get { return Settings.Default.Language; }
                set { Settings.Default.Language = value; }
            }

            public bool PrintInColor
            {
                get { return Settings.Default.PrintInColour; }
                set { Settings.Default.PrintInColour = value; }
            }

            public bool StartSubmissionWhenComplete
            {
                get { return Settings.Default.StartSubmissionWhenComplete; }
                set { Settings.Default.StartSubmissionWhenComplete = value; }
            }

            public bool OfferToSaveClientsWhenClosing
            {
                get { return Settings.Default.OfferToSaveClientsWhenClosing; }
                set { Settings.Default.OfferToSaveClientsWhenClosing = value; }
            }

            /// <summary>
            /// Stored as an int; no range is checked here, so the page that sets it decides what is
            /// valid.
            /// </summary>
            public int QuestionFontSizeOption
            {
                get { return Settings.Default.QuestionFontSizeOption; }
                set { Settings.Default.QuestionFontSizeOption = value; }
            }
        }
    }
}
