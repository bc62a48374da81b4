namespace EvvaRex.SalesGear.Windows.Main {
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Ribbon.Gallery;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraTab;
    using Unity;
    using Unity.Lifetime;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Intermediary;
    using EvvaRex.SalesGear.Presentation.Core;
    using EvvaRex.SalesGear.Presentation.Main;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Windows.Core;
    using EvvaRex.SalesGear.Windows.Main.Properties;

    public class MainView : RibbonForm, IMainView {
        const int SouthAfrica = 50;
        const int Namibia = 51;
        RibbonController.BarListExpression _switchIntermediary;
        readonly IUnityContainer _iocContainer;

        static MainView() {
            DXErrorProvider.GetErrorIcon += GetErrorIcon;
            DevExpress.Utils.FormatInfo.AlwaysUseThreadFormat = true;
        }

        public MainView(IUnityContainer iocContainer) {
            InitializeComponent();
            _iocContainer = iocContainer;
            bsiIntermediary.Caption = string.Empty;
            bsiFlag.ImageIndex = -1;

            lfMain.LookAndFeel.SkinName = Settings.Default.SkinName;

            _iocContainer.RegisterInstance<Form>("Sites.MainForm", this);
            _iocContainer.RegisterInstance<Control>("SideBar", gcParties);
            _iocContainer.RegisterInstance("Sites.Messages", dpMessages, new ExternallyControlledLifetimeManager());
            _iocContainer.RegisterInstance<Control>("SideBar.Categories", gcCategories);
            _iocContainer.RegisterInstance<Control>("SubmissionsSideBar", gcSubmissions);
            _iocContainer.RegisterInstance<Control>("IntermediarySideBar", gcIntermediaries);
            _iocContainer.RegisterInstance<Control>("ToolkitSideBar", gcToolkit);
            _iocContainer.RegisterInstance<IDXMenuManager>("Controls.MenuManager", rcMain);
            _iocContainer.RegisterInstance("Controls.Ribbon", rcMain);
            _iocContainer.RegisterInstance("Controls.NewList", blciNew);
            _iocContainer.RegisterInstance<Control>("Sites.ApplicationMenu", pccAppMenu);
            bbiExplore.Visibility = Settings.Default.Stage == "Development" ? BarItemVisibility.Always : BarItemVisibility.Never;

            if (ConfigurationManager.AppSettings["SubmitMethod"] != null) {
                var submitMethod = (SubmitMethod) Enum.Parse(typeof (SubmitMethod), ConfigurationManager.AppSettings["SubmitMethod"]);
                bbiSubmissions.Visibility = submitMethod == SubmitMethod.Audit ? BarItemVisibility.Always : BarItemVisibility.Never;
                bgSubmissions.Visible = submitMethod == SubmitMethod.Audit;
            }
            else {
                bbiSubmissions.Visibility = BarItemVisibility.Never;
                bgSubmissions.Visible = false;
            }
        }

        void IView.Activate() { }
        public bool NavigationEnabled { get { return false; } }

        public INavigator LayoutNavigator { get { return null; } }

        public void DisableAll(bool disabled) {}
        public void PostCurrentEditor() {}

        void IView.Deactivate() {}

        public void AfterInitialise() { }

        public Action PostLoadProcess { get; set; }

        public void Bootstrap() {
            var waitingService = new WaitingService(riStatusBar, bsiStatusText, biStatusBar, rcMain);
            _iocContainer.RegisterInstance<IWaitingService>(waitingService);
            bsiZoom.Caption = "100%";
            beiZoom.EditValue = 100;
            biStatusBar.Visibility = BarItemVisibility.Never;
            bsiStatusText.Caption = " ";
            rcMain.ApplicationCaption = Settings.Default.ApplicationName + " (version " + Settings.Default.BuildVersion + ")";
            WindowState = Settings.Default.MainWindowState;

            var applicationController = _iocContainer.Resolve<IApplicationController>();
            ((TabController) applicationController.TabController).TabControl = tcHost;

            RibbonController ribbonController = ((ApplicationController) applicationController).Controller;
            ribbonController.SetActivePage = SetRibbonActivePage;
            ribbonController.BarItem(bbiWork).Executes("Commands.MyWork").IsAlwaysEnabled();
            ribbonController.BarItem(bbiSubmissions).Executes("Commands.MySubmissions").IsAlwaysEnabled();
            ribbonController.BarItem(bbiClosePreview).Executes("Commands.CloseTabPresenter");
            ribbonController.BarItem(bbiOptions).Executes("Commands.ShowOptionsPresenter").IsAlwaysEnabled();
            ribbonController.BarItem(bbiClose).Executes("Commands.CloseTabPresenter2").IsAlwaysEnabled();
            ribbonController.BarItem(biLoad).ExecutesDelegate("Commands.Load");
            ribbonController.BarItem(bbiLoadDisc).Executes("Commands.LoadFromDisc").IsAlwaysEnabled();
            ribbonController.BarItem(bbiDelete).ExecutesDelegate("Commands.Delete");

            ribbonController.BarItem(bbiPrint).ExecutesDelegate("Commands.Preview.Print");
            ribbonController.BarItem(bbiQuickPrint).ExecutesDelegate("Commands.Preview.QuickPrint");
            ribbonController.BarItem(bbiSavePreview).ExecutesDelegate("Commands.Preview.Save");
            ribbonController.BarItem(bbiFirstPage).ExecutesDelegate("Commands.Preview.First");
            ribbonController.BarItem(bbiPreviousPage).ExecutesDelegate("Commands.Preview.Previous");
            ribbonController.BarItem(bbiNextPage).ExecutesDelegate("Commands.Preview.Next");
            ribbonController.BarItem(bbiLastPage).ExecutesDelegate("Commands.Preview.Last");
            ribbonController.BarItem(bbiZoom).ExecutesDelegate("Commands.Preview.Zoom");
            ribbonController.BarItem(beiZoom).ExecutesDelegate("Commands.Zoom");

            ribbonController.BarItem(bbiFundSelect).ExecutesDelegate("Commands.Funds.Select");
            ribbonController.BarItem(bbiFundSplitEqual).ExecutesDelegate("Commands.Funds.SplitEqual");
            ribbonController.BarItem(bbiFundReset).ExecutesDelegate("Commands.Funds.Reset");
            ribbonController.BarItem(bbiFundClear).ExecutesDelegate("Commands.Funds.Clear");
            ribbonController.BarItem(bliCopyFunds).ExecutesDelegate("Commands.Funds.Copy");
            ribbonController.BarItem(bbiNext).ExecutesDelegate("Commands.Navigation.Next");
            ribbonController.BarItem(bbiPrevious).ExecutesDelegate("Commands.Navigation.Previous");

            ribbonController.BarItem(bbiFinalisorSave).ExecutesDelegate("Commands.Finalisor.Export");
            ribbonController.BarItem(bbiFinalisorSaveAndOpen).ExecutesDelegate("Commands.Finalisor.ExportOpen");
            ribbonController.BarItem(bbiSave).ExecutesDelegate("Commands.Save");
            ribbonController.BarItem(bbiComplete).ExecutesDelegate("Commands.Complete");
            ribbonController.BarItem(bbiEmail).ExecutesDelegate("Commands.Email");
            ribbonController.BarItem(bbiSaveAsFile).ExecutesDelegate("Commands.SaveAsFile");
            ribbonController.BarItem(bbiSaveNewItem).ExecutesDelegate("Commands.SaveAsNewItem");
            ribbonController.BarItem(bbiNew).Executes("Commands.CreateNewWork").IsAlwaysEnabled();
            ribbonController.BarItem(bbiLogOff).Executes("Commands.LogOff").IsAlwaysEnabled();

            ribbonController.BarItem(bbiSortAscending).ExecutesDelegate("Commands.SortAscending");
            ribbonController.BarItem(bbiSortDescending).ExecutesDelegate("Commands.SortDescending");
            ribbonController.BarItem(bbiSortClear).ExecutesDelegate("Commands.SortClear");
            ribbonController.BarItem(bbiFilter).ExecutesDelegate("Commands.Filter");

            ribbonController.BarItem(bbiNewPerson).Executes("Commands.NewPerson").IsAlwaysEnabled();
            ribbonController.BarItem(bbiInstitution).Executes("Commands.NewNonNatural").IsAlwaysEnabled();

            ribbonController.BarItem(bbiNewIntermediary).Executes("Commands.NewIntermediary").IsAlwaysEnabled();
            _switchIntermediary = ribbonController.BarItem(bliSwitchIntermediary).ExecutesDelegate("Commands.SwitchIntermediary");

            ribbonController.BarItem(bbiCancelParty).ExecutesDelegate("Commands.Party.Cancel");
            ribbonController.BarItem(bbiDeleteParty).ExecutesDelegate("Commands.Party.Delete");
            ribbonController.BarItem(bliPartyAdd).ExecutesDelegate("Commands.Party.Add");
            ribbonController.BarItem(bliPartyCopy).ExecutesDelegate("Commands.Party.Copy");
            ribbonController.BarItem(bbiPartyRemove).ExecutesDelegate("Commands.Party.Remove");

            ribbonController.BarItem(bbiChangePassword).ExecutesDelegate("Commands.Intermediary.ChangePassword");

            ribbonController.BarItem(bbiAddProducts).ExecutesDelegate("Commands.AddProducts");
            ribbonController.BarItem(bbiSelectParties).ExecutesDelegate("Commands.SelectParties");
            ribbonController.BarItem(bbiReports).ExecutesDelegate("Commands.Editor.Reports");
            ribbonController.BarItem(bbiCalculate).ExecutesDelegate("Commands.Editor.Calculate");
            ribbonController.BarItem(bbiReset).ExecutesDelegate("Commands.Editor.Reset");
            ribbonController.BarItem(bbiProceed).ExecutesDelegate("Commands.Editor.Proceed");
            ribbonController.BarItem(bbiSubmit).ExecutesDelegate("Commands.Editor.Submit");
            ribbonController.BarItem(bbiRequirements).ExecutesDelegate("Commands.Editor.Requirements");
            ribbonController.BarItem(bbiCheckComplete).ExecutesDelegate("Commands.Editor.CheckCompleteness");

            ribbonController.BarItem(bbiRoles).ExecutesDelegate("Commands.Editor.SubmissionClient.Roles");
            ribbonController.BarItem(bbiDeleteClient).ExecutesDelegate("Commands.Editor.SubmissionClient.DeleteClient");
            ribbonController.BarItem(bbiSaveCurrentClient).ExecutesDelegate("Commands.Editor.SubmissionClient.SaveCurrentClient");
            ribbonController.BarItem(bbiSaveAllClients).ExecutesDelegate("Commands.Editor.SubmissionClient.SaveAllClients");

            ribbonController.BarItem(bbiSaveClients).ExecutesDelegate("Commands.Editor.SubmissionClient.SaveAllClients");
            ribbonController.BarItem(bbiImport).ExecutesDelegate("Commands.Editor.SubmissionClient.Import");
            ribbonController.BarItem(bliAddFromSource).ExecutesDelegate("Commands.Editor.SubmissionClient.AddFromSource");

            ribbonController.Gallery("Gallery.AddProducts", gddAddProduct.Gallery);

            nbcMain.OptionsNavPane.NavPaneState = Settings.Default.ShowNavPane;
        }

        public string Header1 { set { rcMain.ApplicationDocumentCaption = value; } }
        public string Header2 { set { bsiStatusText.Caption = value; } }

        public void ClearNewMenu() { pmNew.ClearLinks(); }

        public void SetCurrentIntermediary(Intermediary intermediary) {
            var uiContext = _iocContainer.Resolve<IUIContext>();

            var mode = uiContext.GetContext<UserMode>();
            var admin = uiContext.GetContext<UserRights>();

            var isProduction = Settings.Default.Stage == "Production";
            var stage = isProduction ? string.Empty : " (" + intermediary.SalesOffice.Channel + ")";
            var description = bsiIntermediary.Caption = intermediary + stage + " - " + mode;

            bsiIntermediary.Caption = admin != UserRights.None ? (description + " Admin") : description;
            bsiFlag.ImageIndex = intermediary.SalesOffice.Territory == Territories.SouthAfrica ? SouthAfrica : Namibia;
        }

        public Action<bool, string[]> ProcessCommandLine { get; set; }

        public Func<bool> CancelClose { get; set; }
        public Action ViewClosed { get; set; }

        public void Login() {
            Settings.Default.Reload();
            if (!string.IsNullOrEmpty(Settings.Default.QATButtons))
                RibbonSettings.RestoreLayoutFromString(rcMain.Toolbar, Settings.Default.QATButtons);
            if (Settings.Default.UserMode == (int) UserMode.Wficc) _switchIntermediary.IsAlwaysEnabled();
            else _switchIntermediary.NotAlwaysEnabled();
        }

        public Action MainViewShown { get; set; }

        protected override void WndProc(ref System.Windows.Forms.Message m) {
            switch (m.Msg) {
                case CopyDataStruct.WM_COPYDATA:
                    var copyData = (CopyDataStruct) m.GetLParam(typeof (CopyDataStruct));
                    ProcessCommandLine(true, Arguments.SplitCommandLine(copyData.Data));
                    break;
            }

            base.WndProc(ref m);
        }

        public void Idle() { Application.DoEvents(); }

        static void GetErrorIcon(GetErrorIconEventArgs e) {
            switch (e.ErrorType) {
                case ErrorType.User1: {
                    e.ErrorIcon = Resources.Required; 
                    break;
                }
                case ErrorType.User2: {
                    e.ErrorIcon = Resources.Blank; 
                    break;
                }
            }
        }

        void SetRibbonActivePage(string pageCategory, string pageName) {
            var ribbonPage = string.IsNullOrEmpty(pageCategory) ? rcMain.Pages[pageName] : rcMain.PageCategories[pageCategory].Pages[pageName];
            rcMain.SelectedPage = ribbonPage;
            foreach (RibbonPageCategory cat in rcMain.PageCategories)
                cat.Visible = cat.Text == pageCategory;
        }

        void riZoomBar_EditValueChanged(object sender, System.EventArgs e) { rcMain.Manager.ActiveEditItemLink.PostEditor(); }
        void beiZoom_EditValueChanged(object sender, System.EventArgs e) { if (beiZoom.EditValue != null) bsiZoom.Caption = beiZoom.EditValue.ToString() + '%'; }

        void bbiExit_ItemClick(object sender, ItemClickEventArgs e) { Close(); }

        void MainView_FormClosing(object sender, FormClosingEventArgs e) {
            e.Cancel = CancelClose != null && CancelClose();

            if (!e.Cancel) { // in the case the close operation did not get canceled
                // clean-up resources
                var pd = _iocContainer.Resolve<IPreDisposable>();
                pd.PreDispose();
            }
        }

        void MainView_FormClosed(object sender, FormClosedEventArgs e) {
            if (ViewClosed != null) ViewClosed();
            Settings.Default.QATButtons = RibbonSettings.SaveLayoutToString(rcMain.Toolbar);
            Settings.Default.MainWindowState = WindowState;
            Settings.Default.ShowNavPane = nbcMain.OptionsNavPane.NavPaneState;
            Settings.Default.Save();
        }

        void bbiParties_ItemClick(object sender, ItemClickEventArgs e) { nbcMain.OptionsNavPane.NavPaneState = NavPaneState.Expanded; bgParties.Expanded = true; }
        void bbiIntermediaries_ItemClick(object sender, ItemClickEventArgs e) { nbcMain.OptionsNavPane.NavPaneState = NavPaneState.Expanded; bgIntermediaries.Expanded = true; }
        void bbiToolkit_ItemClick(object sender, ItemClickEventArgs e) { nbcMain.OptionsNavPane.NavPaneState = NavPaneState.Expanded; bgToolkit.Expanded = true; }

        void bliTabs_GetItemData(object sender, EventArgs e) {
            bliTabs.Strings.Clear();
            foreach (XtraTabPage page in tcHost.TabPages)
                if (page.Visible)
                    bliTabs.Strings.Add(page.Text);
            bliTabs.DataIndex = tcHost.SelectedTabPageIndex;
        }

        void bliTabs_ListItemClick(object sender, ListItemClickEventArgs e) { tcHost.SelectedTabPageIndex = e.Index; }

        void rpgView_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e) {
            nbcMain.OptionsNavPane.NavPaneState = nbcMain.OptionsNavPane.NavPaneState == NavPaneState.Expanded ? NavPaneState.Collapsed : NavPaneState.Expanded;
        }

        void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
            var applicationController = _iocContainer.Resolve<IApplicationController>();
            var instancePresenter = applicationController.TabController.ActivePresenter as ISubjectPresenter;
            if (instancePresenter != null) ClassExplorer.Explore(instancePresenter.Subject);
        }

        void rpgFunds_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e) { if (bbiFundSelect.Enabled) bbiFundSelect.PerformClick(); }

        void scNavBar_SplitterMoved(object sender, SplitterEventArgs e) {
            NavPaneState previousState = nbcMain.OptionsNavPane.NavPaneState;

            nbcMain.OptionsNavPane.NavPaneState = e.X > scNavBar.MinExtra ? NavPaneState.Expanded : NavPaneState.Collapsed;

            if (previousState == NavPaneState.Collapsed && previousState != nbcMain.OptionsNavPane.NavPaneState)
                nbcMain.Size = new Size(e.X, nbcMain.Size.Height);
        }

        void rgbiAdd_Gallery_InitDropDownGallery(object sender, InplaceGalleryEventArgs e) {
            e.PopupGallery.ColumnCount = 1;
            e.PopupGallery.ShowGroupCaption = true;
            e.PopupGallery.RowCount = 10;
            e.PopupGallery.SizeMode = GallerySizeMode.Both;
            e.PopupGallery.Appearance.ItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.PopupGallery.AutoHideGallery = false;
        }

        void rpgSavedCase_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e) { bbiNew.PerformClick(); }

        void bbiWork_ItemClick(object sender, ItemClickEventArgs e) { nbcMain.OptionsNavPane.NavPaneState = NavPaneState.Expanded; bgMyWork.Expanded = true; }

        void MainView_KeyDown(object sender, KeyEventArgs e) {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.F4) {
                bbiClose.PerformClick();
                e.Handled = true;
            }
        }

        void nbcMain_ActiveGroupChanged(object sender, NavBarGroupEventArgs e) {
            if (e.Group == bgMyWork)
                bbiWork.PerformClick();
            else if (e.Group == bgSubmissions)
                bbiSubmissions.PerformClick();
        }

        void MainView_Load(object sender, EventArgs e) { if (PostLoadProcess != null) PostLoadProcess(); }

        void tcHost_SelectedPageChanging(object sender, TabPageChangingEventArgs e) { Header1 = Header2 = string.Empty; }
        void bbiSubmissions_ItemClick(object sender, ItemClickEventArgs e) { nbcMain.OptionsNavPane.NavPaneState = NavPaneState.Expanded; bgSubmissions.Expanded = true; }

        #region Designer Implementation
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.DataGridViewTextBoxColumn Kind;
        private System.Windows.Forms.DataGridViewTextBoxColumn kindDataGridViewTextBoxColumn;
        private DevExpress.XtraTab.XtraTabControl tcHost;
        private DevExpress.XtraNavBar.NavBarGroup bgParties;
        private DevExpress.XtraBars.Ribbon.RibbonControl rcMain;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar rsbMain;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu amMain;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgView;
        private DevExpress.Utils.ImageCollection icSmall;
        private DevExpress.Utils.ImageCollection icLarge;
        private DevExpress.XtraBars.BarStaticItem bsiStatusText;
        private DevExpress.XtraBars.BarEditItem biStatusBar;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar riStatusBar;
        private DevExpress.XtraBars.BarButtonItem biLoad;
        private DevExpress.XtraBars.BarButtonItem bbiPrint;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpReport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPreview;
        private DevExpress.XtraBars.BarButtonGroup bbgNavigateReport;
        private DevExpress.XtraBars.BarButtonItem bbiFirstPage;
        private DevExpress.XtraBars.BarButtonItem bbiPreviousPage;
        private DevExpress.XtraBars.BarButtonItem bbiNextPage;
        private DevExpress.XtraBars.BarButtonItem bbiLastPage;
        private DevExpress.XtraBars.BarButtonItem bbiEmail;
        private DevExpress.XtraBars.BarButtonItem bbiSavePreview;
        private DevExpress.XtraBars.BarEditItem beiZoom;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar riZoomBar;
        private DevExpress.Utils.ImageCollection icTabs;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSavedCase;
        private DevExpress.XtraBars.BarButtonItem bbiDelete;
        private DevExpress.XtraBars.BarStaticItem bsiZoom;
        private DevExpress.LookAndFeel.DefaultLookAndFeel lfMain;
        private DevExpress.XtraBars.BarButtonItem bbiZoom;
        private DevExpress.XtraBars.BarButtonItem bbiClosePreview;
        private DevExpress.XtraEditors.SplitterControl scNavBar;
        private DevExpress.XtraBars.BarButtonItem bbiWork;
        private DevExpress.XtraBars.BarButtonItem bbiPrevious;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraBars.BarButtonItem bbiExit;
        private DevExpress.XtraBars.BarStaticItem bsiFiller1;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory rpcReport;
        private DevExpress.XtraBars.BarListItem barListItem1;
        private DevExpress.XtraBars.BarButtonItem bbiFundSelect;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFunds;
        private DevExpress.XtraBars.BarButtonItem bbiFundSplitEqual;
        private DevExpress.XtraBars.BarButtonItem bbiFundReset;
        private DevExpress.XtraBars.BarButtonItem bbiFundClear;
        private DevExpress.XtraBars.BarButtonItem bbiNext;
        private DevExpress.XtraBars.BarButtonItem bbiSave;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgMain;
        private DevExpress.XtraNavBar.NavBarGroup bgMyWork;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer gcCategories;
        private DevExpress.Utils.ToolTipController ttcMain;
        private DevExpress.XtraBars.BarButtonItem bbiNew;
        private DevExpress.XtraBars.PopupMenu pmNew;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraBars.BarButtonItem bbiLogOff;
        private DevExpress.XtraBars.BarButtonItem bbiLoadDisc;
        private DevExpress.XtraBars.BarButtonItem bbiClose;
        private DevExpress.XtraBars.BarButtonItem bbiAddProducts;
        private DevExpress.XtraBars.Ribbon.GalleryDropDown gddAddProduct;
        private DevExpress.XtraBars.BarButtonItem bbiSortAscending;
        private DevExpress.XtraBars.BarButtonItem bbiSortDescending;
        private DevExpress.XtraBars.BarButtonItem bbiSortClear;
        private DevExpress.XtraBars.BarButtonItem bbiFilter;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpEditor;
        private DevExpress.XtraBars.BarButtonItem bbiQuickPrint;
        private DevExpress.XtraBars.BarButtonItem bbiCancelParty;
        private DevExpress.XtraBars.BarListItem bliPartyAdd;
        private DevExpress.XtraBars.BarButtonItem bbiPartyRemove;
        private DevExpress.XtraBars.BarListItem bliPartyCopy;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpParty;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSelection;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem bbiNewPerson;
        private DevExpress.XtraBars.BarButtonItem bbiInstitution;
        private DevExpress.XtraBars.Docking.DockManager dmMain;
        private DevExpress.XtraBars.Docking.DockPanel dpMessages;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.BarButtonItem bbiOptions;
        private DevExpress.XtraBars.BarButtonItem bbiSelectParties;
        private DevExpress.XtraBars.BarButtonItem bbiReports;
        private DevExpress.XtraBars.BarButtonItem bbiCalculate;
        private DevExpress.XtraBars.BarButtonItem bbiReset;
        private DevExpress.XtraBars.BarLinkContainerItem blciNew;
        private DevExpress.XtraBars.BarButtonGroup bbiNavigate;
        private DevExpress.XtraBars.BarButtonItem bbiDeleteParty;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer gcParties;
        private DevExpress.XtraNavBar.NavBarGroup bgIntermediaries;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer gcIntermediaries;
        private DevExpress.XtraBars.BarButtonItem bbiSubmit;
        private DevExpress.XtraBars.BarButtonItem bbiRequirements;
        private DevExpress.XtraBars.BarButtonItem bbiCheckComplete;
        private DevExpress.XtraBars.BarButtonItem bbiRoles;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgParty;
        private DevExpress.XtraBars.BarButtonItem bbiDeleteClient;
        private DevExpress.XtraBars.BarListItem bliAddFromSource;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraNavBar.NavBarGroup bgToolkit;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer gcToolkit;
        private DevExpress.XtraBars.BarSubItem bsiSaveToHistory;
        private DevExpress.XtraBars.BarButtonItem bbiSaveCurrentClient;
        private DevExpress.XtraBars.BarButtonItem bbiSaveAllClients;
        private DevExpress.XtraBars.BarStaticItem bsiIntermediary;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgActions;
        private DevExpress.XtraBars.BarListItem bliTabs;
        private DevExpress.XtraBars.BarButtonItem bbiParties;
        private DevExpress.XtraBars.BarButtonItem bbiToolkit;
        private DevExpress.XtraBars.BarButtonItem bbiIntermediaries;
        private DevExpress.Utils.ImageCollection icNavBarLarge;
        private DevExpress.Utils.ImageCollection icNavBarSmall;
        private DevExpress.XtraBars.BarButtonGroup bbgNavigate;
        private DevExpress.XtraBars.Ribbon.RibbonPage Edit2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFinMain;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarButtonItem bbiExplore;
        private DevExpress.XtraBars.BarButtonItem bbiNewIntermediary;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory rpcQuotation;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiAdd;
        private DevExpress.Utils.ImageCollection icGallery;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory rpcFinalisor;
        private DevExpress.XtraBars.BarListItem bliSwitchIntermediary;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgIntermediary;
        private DevExpress.XtraBars.BarButtonItem bbiChangePassword;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgIntermediaryP;
        private DevExpress.XtraBars.BarSubItem bbiSaveAs;
        private DevExpress.XtraBars.BarButtonItem bbiSaveNewItem;
        private DevExpress.XtraBars.BarButtonItem bbiSaveAsFile;
        private DevExpress.XtraBars.BarButtonItem bbiFinalisorSave;
        private DevExpress.XtraBars.BarButtonItem bbiFinalisorSaveAndOpen;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSaveWorkItem;
        private DevExpress.XtraBars.BarButtonItem bbiSaveClients;
        private DevExpress.XtraBars.BarButtonItem bbiImport;
        private DevExpress.XtraBars.BarButtonItem bbiComplete;
        private DevExpress.XtraBars.BarStaticItem bsiFlag;
        private DevExpress.XtraBars.PopupControlContainer pccAppMenu;
        private DevExpress.XtraBars.BarButtonItem bbiProceed;
        private DevExpress.XtraBars.BarListItem bliCopyFunds;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer gcSubmissions;
        private DevExpress.XtraBars.BarButtonItem bbiSubmissions;
        protected DevExpress.XtraNavBar.NavBarControl nbcMain;
        private DevExpress.XtraNavBar.NavBarGroup bgSubmissions;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem4 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem5 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem6 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem7 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem8 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem9 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem10 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            this.lfMain = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.Kind = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kindDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tcHost = new DevExpress.XtraTab.XtraTabControl();
            this.icTabs = new DevExpress.Utils.ImageCollection(this.components);
            this.nbcMain = new DevExpress.XtraNavBar.NavBarControl();
            this.bgMyWork = new DevExpress.XtraNavBar.NavBarGroup();
            this.gcCategories = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.gcParties = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.gcIntermediaries = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.gcToolkit = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.gcSubmissions = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.bgParties = new DevExpress.XtraNavBar.NavBarGroup();
            this.bgSubmissions = new DevExpress.XtraNavBar.NavBarGroup();
            this.bgIntermediaries = new DevExpress.XtraNavBar.NavBarGroup();
            this.bgToolkit = new DevExpress.XtraNavBar.NavBarGroup();
            this.icNavBarLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.icNavBarSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.ttcMain = new DevExpress.Utils.ToolTipController(this.components);
            this.rcMain = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.amMain = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.bbiNew = new DevExpress.XtraBars.BarButtonItem();
            this.pmNew = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiNewPerson = new DevExpress.XtraBars.BarButtonItem();
            this.bbiInstitution = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNewIntermediary = new DevExpress.XtraBars.BarButtonItem();
            this.blciNew = new DevExpress.XtraBars.BarLinkContainerItem();
            this.bbiLoadDisc = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSave = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAs = new DevExpress.XtraBars.BarSubItem();
            this.bbiSaveNewItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAsFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEmail = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReports = new DevExpress.XtraBars.BarButtonItem();
            this.bbiClose = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLogOff = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExit = new DevExpress.XtraBars.BarButtonItem();
            this.pccAppMenu = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.icSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.bsiStatusText = new DevExpress.XtraBars.BarStaticItem();
            this.biStatusBar = new DevExpress.XtraBars.BarEditItem();
            this.riStatusBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.biLoad = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrint = new DevExpress.XtraBars.BarButtonItem();
            this.bbgNavigateReport = new DevExpress.XtraBars.BarButtonGroup();
            this.bbiFirstPage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPreviousPage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNextPage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLastPage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSavePreview = new DevExpress.XtraBars.BarButtonItem();
            this.beiZoom = new DevExpress.XtraBars.BarEditItem();
            this.riZoomBar = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.bbiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.bsiZoom = new DevExpress.XtraBars.BarStaticItem();
            this.bbiZoom = new DevExpress.XtraBars.BarButtonItem();
            this.bbiClosePreview = new DevExpress.XtraBars.BarButtonItem();
            this.bbiWork = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrevious = new DevExpress.XtraBars.BarButtonItem();
            this.bsiFiller1 = new DevExpress.XtraBars.BarStaticItem();
            this.bbiFundSelect = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFundSplitEqual = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFundReset = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFundClear = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNext = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProducts = new DevExpress.XtraBars.BarButtonItem();
            this.gddAddProduct = new DevExpress.XtraBars.Ribbon.GalleryDropDown(this.components);
            this.bbiSortAscending = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSortDescending = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSortClear = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFilter = new DevExpress.XtraBars.BarButtonItem();
            this.bbiQuickPrint = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCancelParty = new DevExpress.XtraBars.BarButtonItem();
            this.bliPartyAdd = new DevExpress.XtraBars.BarListItem();
            this.bbiPartyRemove = new DevExpress.XtraBars.BarButtonItem();
            this.bliPartyCopy = new DevExpress.XtraBars.BarListItem();
            this.bbiSelectParties = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCalculate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReset = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNavigate = new DevExpress.XtraBars.BarButtonGroup();
            this.bbiDeleteParty = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSubmit = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRequirements = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCheckComplete = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRoles = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDeleteClient = new DevExpress.XtraBars.BarButtonItem();
            this.bliAddFromSource = new DevExpress.XtraBars.BarListItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.bsiSaveToHistory = new DevExpress.XtraBars.BarSubItem();
            this.bbiSaveCurrentClient = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAllClients = new DevExpress.XtraBars.BarButtonItem();
            this.bsiIntermediary = new DevExpress.XtraBars.BarStaticItem();
            this.bliTabs = new DevExpress.XtraBars.BarListItem();
            this.bbiParties = new DevExpress.XtraBars.BarButtonItem();
            this.bbiToolkit = new DevExpress.XtraBars.BarButtonItem();
            this.bbiIntermediaries = new DevExpress.XtraBars.BarButtonItem();
            this.bbgNavigate = new DevExpress.XtraBars.BarButtonGroup();
            this.bbiExplore = new DevExpress.XtraBars.BarButtonItem();
            this.rgbiAdd = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.icGallery = new DevExpress.Utils.ImageCollection(this.components);
            this.bliSwitchIntermediary = new DevExpress.XtraBars.BarListItem();
            this.bbiChangePassword = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFinalisorSave = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFinalisorSaveAndOpen = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveClients = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiComplete = new DevExpress.XtraBars.BarButtonItem();
            this.bsiFlag = new DevExpress.XtraBars.BarStaticItem();
            this.bbiProceed = new DevExpress.XtraBars.BarButtonItem();
            this.bliCopyFunds = new DevExpress.XtraBars.BarListItem();
            this.bbiSubmissions = new DevExpress.XtraBars.BarButtonItem();
            this.icLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.rpcReport = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.rpReport = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgPreview = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpcQuotation = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.rpEditor = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgMain = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSaveWorkItem = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgFunds = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpcFinalisor = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.Edit2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgFinMain = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgParty = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgSavedCase = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgIntermediary = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpParty = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSelection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgIntermediaryP = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rsbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.scNavBar = new DevExpress.XtraEditors.SplitterControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barListItem1 = new DevExpress.XtraBars.BarListItem();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.dmMain = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dpMessages = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            ((System.ComponentModel.ISupportInitialize)(this.tcHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icTabs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbcMain)).BeginInit();
            this.nbcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icNavBarLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icNavBarSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccAppMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riStatusBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riZoomBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gddAddProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icGallery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dmMain)).BeginInit();
            this.dpMessages.SuspendLayout();
            this.SuspendLayout();
            // 
            // lfMain
            // 
            this.lfMain.LookAndFeel.SkinName = "Seven";
            // 
            // Kind
            // 
            this.Kind.DataPropertyName = "Kind";
            this.Kind.HeaderText = "Kind";
            this.Kind.Name = "Kind";
            // 
            // kindDataGridViewTextBoxColumn
            // 
            this.kindDataGridViewTextBoxColumn.DataPropertyName = "Kind";
            this.kindDataGridViewTextBoxColumn.HeaderText = "Kind";
            this.kindDataGridViewTextBoxColumn.Name = "kindDataGridViewTextBoxColumn";
            // 
            // tcHost
            // 
            this.tcHost.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InTabControlHeader;
            this.tcHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcHost.HeaderButtons = ((DevExpress.XtraTab.TabButtons)((DevExpress.XtraTab.TabButtons.Close | DevExpress.XtraTab.TabButtons.Default)));
            this.tcHost.Images = this.icTabs;
            this.tcHost.Location = new System.Drawing.Point(205, 147);
            this.tcHost.Name = "tcHost";
            this.tcHost.Size = new System.Drawing.Size(759, 238);
            this.tcHost.TabIndex = 11;
            this.tcHost.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tcHost_SelectedPageChanging);
            // 
            // icTabs
            // 
            this.icTabs.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icTabs.ImageStream")));
            this.icTabs.TransparentColor = System.Drawing.Color.Transparent;
            this.icTabs.Images.SetKeyName(0, "FunctionsFinancialInsertGallery_16.png");
            this.icTabs.Images.SetKeyName(1, "Calculator_16.png");
            this.icTabs.Images.SetKeyName(2, "EditCitation_16.png");
            this.icTabs.Images.SetKeyName(3, "FilePrintPreview_16.png");
            this.icTabs.Images.SetKeyName(6, "OutlookGlobe_16.png");
            this.icTabs.Images.SetKeyName(7, "Chart3DPieChart_16.png");
            this.icTabs.Images.SetKeyName(8, "base_envelope_16.png");
            // 
            // nbcMain
            // 
            this.nbcMain.ActiveGroup = this.bgMyWork;
            this.nbcMain.ContentButtonHint = null;
            this.nbcMain.Controls.Add(this.gcParties);
            this.nbcMain.Controls.Add(this.gcIntermediaries);
            this.nbcMain.Controls.Add(this.gcCategories);
            this.nbcMain.Controls.Add(this.gcToolkit);
            this.nbcMain.Controls.Add(this.gcSubmissions);
            this.nbcMain.DataBindings.Add(new System.Windows.Forms.Binding("Size", global::EvvaRex.SalesGear.Windows.Main.Properties.Settings.Default, "NavBarSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.nbcMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.nbcMain.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.bgMyWork,
            this.bgParties,
            this.bgSubmissions,
            this.bgIntermediaries,
            this.bgToolkit});
            this.nbcMain.LargeImages = this.icNavBarLarge;
            this.nbcMain.Location = new System.Drawing.Point(0, 147);
            this.nbcMain.Margin = new System.Windows.Forms.Padding(0);
            this.nbcMain.Name = "nbcMain";
            this.nbcMain.OptionsNavPane.ExpandedWidth = 349;
            this.nbcMain.OptionsNavPane.NavPaneState = DevExpress.XtraNavBar.NavPaneState.Collapsed;
            this.nbcMain.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.nbcMain.Size = global::EvvaRex.SalesGear.Windows.Main.Properties.Settings.Default.NavBarSize;
            this.nbcMain.SmallImages = this.icNavBarSmall;
            this.nbcMain.StoreDefaultPaintStyleName = true;
            this.nbcMain.TabIndex = 0;
            this.nbcMain.Text = "SalesGEAR";
            this.nbcMain.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.nbcMain_ActiveGroupChanged);
            // 
            // bgMyWork
            // 
            this.bgMyWork.Caption = "My Work";
            this.bgMyWork.ControlContainer = this.gcCategories;
            this.bgMyWork.Expanded = true;
            this.bgMyWork.GroupClientHeight = 80;
            this.bgMyWork.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.bgMyWork.LargeImageIndex = 1;
            this.bgMyWork.Name = "bgMyWork";
            this.bgMyWork.SmallImageIndex = 1;
            // 
            // gcCategories
            // 
            this.gcCategories.Name = "gcCategories";
            this.gcCategories.Size = new System.Drawing.Size(347, 256);
            this.gcCategories.TabIndex = 1;
            // 
            // gcParties
            // 
            this.gcParties.Name = "gcParties";
            this.gcParties.Size = new System.Drawing.Size(138, 256);
            this.gcParties.TabIndex = 2;
            // 
            // gcIntermediaries
            // 
            this.gcIntermediaries.Name = "gcIntermediaries";
            this.gcIntermediaries.Size = new System.Drawing.Size(138, 224);
            this.gcIntermediaries.TabIndex = 3;
            // 
            // gcToolkit
            // 
            this.gcToolkit.Name = "gcToolkit";
            this.gcToolkit.Size = new System.Drawing.Size(138, 224);
            this.gcToolkit.TabIndex = 4;
            // 
            // gcSubmissions
            // 
            this.gcSubmissions.Name = "gcSubmissions";
            this.gcSubmissions.Size = new System.Drawing.Size(0, 20);
            this.gcSubmissions.TabIndex = 5;
            // 
            // bgParties
            // 
            this.bgParties.Caption = "My Clients";
            this.bgParties.ControlContainer = this.gcParties;
            this.bgParties.GroupClientHeight = 80;
            this.bgParties.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.bgParties.LargeImageIndex = 0;
            this.bgParties.Name = "bgParties";
            this.bgParties.SmallImageIndex = 0;
            // 
            // bgSubmissions
            // 
            this.bgSubmissions.Caption = "My Submissions";
            this.bgSubmissions.ControlContainer = this.gcSubmissions;
            this.bgSubmissions.GroupClientHeight = 20;
            this.bgSubmissions.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.bgSubmissions.LargeImageIndex = 4;
            this.bgSubmissions.Name = "bgSubmissions";
            this.bgSubmissions.SmallImageIndex = 4;
            // 
            // bgIntermediaries
            // 
            this.bgIntermediaries.Caption = "Intermediaries";
            this.bgIntermediaries.ControlContainer = this.gcIntermediaries;
            this.bgIntermediaries.GroupClientHeight = 80;
            this.bgIntermediaries.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.bgIntermediaries.LargeImageIndex = 2;
            this.bgIntermediaries.Name = "bgIntermediaries";
            this.bgIntermediaries.SmallImageIndex = 2;
            // 
            // bgToolkit
            // 
            this.bgToolkit.Caption = "Marketing Toolkit";
            this.bgToolkit.ControlContainer = this.gcToolkit;
            this.bgToolkit.GroupClientHeight = 80;
            this.bgToolkit.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.bgToolkit.LargeImageIndex = 3;
            this.bgToolkit.Name = "bgToolkit";
            this.bgToolkit.SmallImageIndex = 3;
            this.bgToolkit.Visible = false;
            // 
            // icNavBarLarge
            // 
            this.icNavBarLarge.ImageSize = new System.Drawing.Size(24, 24);
            this.icNavBarLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icNavBarLarge.ImageStream")));
            this.icNavBarLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.icNavBarLarge.Images.SetKeyName(1, "FunctionsFinancialInsertGallery_32.png");
            this.icNavBarLarge.Images.SetKeyName(4, "base_envelope_32.png");
            // 
            // icNavBarSmall
            // 
            this.icNavBarSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icNavBarSmall.ImageStream")));
            this.icNavBarSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.icNavBarSmall.Images.SetKeyName(1, "FunctionsFinancialInsertGallery_16.png");
            this.icNavBarSmall.Images.SetKeyName(3, "DocumentPanelTemplate_16.png");
            this.icNavBarSmall.Images.SetKeyName(4, "base_envelope_16.png");
            // 
            // rcMain
            // 
            this.rcMain.ApplicationButtonDropDownControl = this.amMain;
            this.rcMain.ApplicationCaption = global::EvvaRex.SalesGear.Windows.Main.Properties.Settings.Default.ApplicationName;
            this.rcMain.ApplicationIcon = global::EvvaRex.SalesGear.Windows.Main.Properties.Resources.Anchor32;
            this.rcMain.Images = this.icSmall;
            this.rcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bsiStatusText,
            this.biStatusBar,
            this.biLoad,
            this.bbiPrint,
            this.bbgNavigateReport,
            this.bbiFirstPage,
            this.bbiPreviousPage,
            this.bbiNextPage,
            this.bbiLastPage,
            this.bbiEmail,
            this.bbiSavePreview,
            this.beiZoom,
            this.bbiDelete,
            this.bsiZoom,
            this.bbiZoom,
            this.bbiClosePreview,
            this.bbiWork,
            this.bbiPrevious,
            this.bbiExit,
            this.bsiFiller1,
            this.bbiFundSelect,
            this.bbiFundSplitEqual,
            this.bbiFundReset,
            this.bbiFundClear,
            this.bbiNext,
            this.bbiSave,
            this.bbiNew,
            this.bbiLogOff,
            this.bbiLoadDisc,
            this.bbiClose,
            this.bbiAddProducts,
            this.bbiSortAscending,
            this.bbiSortDescending,
            this.bbiSortClear,
            this.bbiFilter,
            this.bbiQuickPrint,
            this.bbiCancelParty,
            this.bliPartyAdd,
            this.bbiPartyRemove,
            this.bliPartyCopy,
            this.bbiNewPerson,
            this.bbiInstitution,
            this.bbiOptions,
            this.bbiSelectParties,
            this.bbiReports,
            this.bbiCalculate,
            this.bbiReset,
            this.blciNew,
            this.bbiNavigate,
            this.bbiDeleteParty,
            this.bbiSubmit,
            this.bbiRequirements,
            this.bbiCheckComplete,
            this.bbiRoles,
            this.bbiDeleteClient,
            this.bliAddFromSource,
            this.barButtonItem2,
            this.barButtonItem3,
            this.bsiSaveToHistory,
            this.bbiSaveCurrentClient,
            this.bbiSaveAllClients,
            this.bsiIntermediary,
            this.bliTabs,
            this.bbiParties,
            this.bbiToolkit,
            this.bbiIntermediaries,
            this.bbgNavigate,
            this.bbiExplore,
            this.bbiNewIntermediary,
            this.rgbiAdd,
            this.bliSwitchIntermediary,
            this.bbiChangePassword,
            this.bbiSaveAs,
            this.bbiSaveNewItem,
            this.bbiSaveAsFile,
            this.bbiFinalisorSave,
            this.bbiFinalisorSaveAndOpen,
            this.bbiSaveClients,
            this.bbiImport,
            this.bbiComplete,
            this.bsiFlag,
            this.bbiProceed,
            this.bliCopyFunds,
            this.bbiSubmissions});
            this.rcMain.LargeImages = this.icLarge;
            this.rcMain.Location = new System.Drawing.Point(0, 0);
            this.rcMain.MaxItemId = 174;
            this.rcMain.Name = "rcMain";
            this.rcMain.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.rpcReport,
            this.rpcQuotation,
            this.rpcFinalisor});
            this.rcMain.PageHeaderItemLinks.Add(this.bbiExplore);
            this.rcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpHome,
            this.rpParty});
            this.rcMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riStatusBar,
            this.riZoomBar});
            this.rcMain.SelectedPage = this.rpHome;
            this.rcMain.Size = new System.Drawing.Size(964, 147);
            this.rcMain.StatusBar = this.rsbMain;
            this.rcMain.Toolbar.ItemLinks.Add(this.bbiPrevious);
            this.rcMain.Toolbar.ItemLinks.Add(this.bbiNext);
            this.rcMain.Toolbar.ItemLinks.Add(this.bbiSave);
            this.rcMain.Toolbar.ItemLinks.Add(this.bbiCancelParty);
            this.rcMain.TransparentEditors = true;
            // 
            // amMain
            // 
            this.amMain.BottomPaneControlContainer = null;
            this.amMain.ItemLinks.Add(this.bbiNew);
            this.amMain.ItemLinks.Add(this.bbiLoadDisc);
            this.amMain.ItemLinks.Add(this.bbiSave);
            this.amMain.ItemLinks.Add(this.bbiSaveAs);
            this.amMain.ItemLinks.Add(this.bbiEmail, true);
            this.amMain.ItemLinks.Add(this.bbiReports);
            this.amMain.ItemLinks.Add(this.bbiClose, true);
            this.amMain.ItemLinks.Add(this.bbiOptions, true);
            this.amMain.ItemLinks.Add(this.bbiLogOff);
            this.amMain.ItemLinks.Add(this.bbiExit);
            this.amMain.Name = "amMain";
            this.amMain.Ribbon = this.rcMain;
            this.amMain.RightPaneControlContainer = this.pccAppMenu;
            this.amMain.RightPaneWidth = 300;
            this.amMain.ShowRightPane = true;
            // 
            // bbiNew
            // 
            this.bbiNew.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiNew.Caption = "New";
            this.bbiNew.DropDownControl = this.pmNew;
            this.bbiNew.Id = 56;
            this.bbiNew.ImageIndex = 21;
            this.bbiNew.LargeImageIndex = 21;
            this.bbiNew.Name = "bbiNew";
            // 
            // pmNew
            // 
            this.pmNew.ItemLinks.Add(this.bbiNewPerson);
            this.pmNew.ItemLinks.Add(this.bbiInstitution);
            this.pmNew.ItemLinks.Add(this.bbiNewIntermediary, true);
            this.pmNew.ItemLinks.Add(this.blciNew, true);
            this.pmNew.MenuCaption = "Create new";
            this.pmNew.Name = "pmNew";
            this.pmNew.Ribbon = this.rcMain;
            this.pmNew.ShowCaption = true;
            // 
            // bbiNewPerson
            // 
            this.bbiNewPerson.Caption = "Natural Client";
            this.bbiNewPerson.Id = 94;
            this.bbiNewPerson.ImageIndex = 37;
            this.bbiNewPerson.LargeImageIndex = 37;
            this.bbiNewPerson.Name = "bbiNewPerson";
            // 
            // bbiInstitution
            // 
            this.bbiInstitution.Caption = "Non-natural Client";
            this.bbiInstitution.Id = 95;
            this.bbiInstitution.ImageIndex = 37;
            this.bbiInstitution.LargeImageIndex = 37;
            this.bbiInstitution.Name = "bbiInstitution";
            // 
            // bbiNewIntermediary
            // 
            this.bbiNewIntermediary.Caption = "Intermediary";
            this.bbiNewIntermediary.Id = 148;
            this.bbiNewIntermediary.ImageIndex = 33;
            this.bbiNewIntermediary.LargeImageIndex = 33;
            this.bbiNewIntermediary.Name = "bbiNewIntermediary";
            // 
            // blciNew
            // 
            this.blciNew.Caption = "New";
            this.blciNew.Id = 104;
            this.blciNew.MenuCaption = "New Work";
            this.blciNew.Name = "blciNew";
            this.blciNew.ShowMenuCaption = true;
            // 
            // bbiLoadDisc
            // 
            this.bbiLoadDisc.Caption = "Load";
            this.bbiLoadDisc.Id = 63;
            this.bbiLoadDisc.ImageIndex = 7;
            this.bbiLoadDisc.LargeImageIndex = 7;
            this.bbiLoadDisc.Name = "bbiLoadDisc";
            // 
            // bbiSave
            // 
            this.bbiSave.Caption = "Save";
            this.bbiSave.Id = 51;
            this.bbiSave.ImageIndex = 6;
            this.bbiSave.LargeImageIndex = 6;
            this.bbiSave.Name = "bbiSave";
            // 
            // bbiSaveAs
            // 
            this.bbiSaveAs.Caption = "Save As";
            this.bbiSaveAs.Id = 155;
            this.bbiSaveAs.ImageIndex = 49;
            this.bbiSaveAs.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.bbiSaveAs.LargeImageIndex = 49;
            this.bbiSaveAs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveNewItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveAsFile)});
            this.bbiSaveAs.Name = "bbiSaveAs";
            // 
            // bbiSaveNewItem
            // 
            this.bbiSaveNewItem.Caption = "New Item";
            this.bbiSaveNewItem.Id = 156;
            this.bbiSaveNewItem.ImageIndex = 6;
            this.bbiSaveNewItem.LargeImageIndex = 6;
            this.bbiSaveNewItem.Name = "bbiSaveNewItem";
            // 
            // bbiSaveAsFile
            // 
            this.bbiSaveAsFile.Caption = "As File...";
            this.bbiSaveAsFile.Id = 157;
            this.bbiSaveAsFile.ImageIndex = 49;
            this.bbiSaveAsFile.LargeImageIndex = 49;
            this.bbiSaveAsFile.Name = "bbiSaveAsFile";
            // 
            // bbiEmail
            // 
            this.bbiEmail.Caption = "E-Mail";
            this.bbiEmail.Id = 17;
            this.bbiEmail.ImageIndex = 5;
            this.bbiEmail.LargeImageIndex = 5;
            this.bbiEmail.Name = "bbiEmail";
            this.bbiEmail.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiReports
            // 
            this.bbiReports.Caption = "Reports";
            this.bbiReports.Id = 99;
            this.bbiReports.ImageIndex = 8;
            this.bbiReports.LargeImageIndex = 8;
            this.bbiReports.Name = "bbiReports";
            // 
            // bbiClose
            // 
            this.bbiClose.Caption = "Close";
            this.bbiClose.Id = 64;
            this.bbiClose.ImageIndex = 22;
            this.bbiClose.LargeImageIndex = 22;
            this.bbiClose.Name = "bbiClose";
            // 
            // bbiOptions
            // 
            this.bbiOptions.Caption = "Options";
            this.bbiOptions.Id = 97;
            this.bbiOptions.ImageIndex = 38;
            this.bbiOptions.LargeImageIndex = 38;
            this.bbiOptions.Name = "bbiOptions";
            // 
            // bbiLogOff
            // 
            this.bbiLogOff.Caption = "Log Off";
            this.bbiLogOff.Id = 60;
            this.bbiLogOff.ImageIndex = 23;
            this.bbiLogOff.LargeImageIndex = 23;
            this.bbiLogOff.Name = "bbiLogOff";
            // 
            // bbiExit
            // 
            this.bbiExit.Caption = "E&xit";
            this.bbiExit.Id = 38;
            this.bbiExit.ImageIndex = 11;
            this.bbiExit.LargeImageIndex = 11;
            this.bbiExit.Name = "bbiExit";
            this.bbiExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExit_ItemClick);
            // 
            // pccAppMenu
            // 
            this.pccAppMenu.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pccAppMenu.Appearance.Options.UseBackColor = true;
            this.pccAppMenu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pccAppMenu.Location = new System.Drawing.Point(271, 229);
            this.pccAppMenu.Name = "pccAppMenu";
            this.pccAppMenu.Size = new System.Drawing.Size(173, 101);
            this.pccAppMenu.TabIndex = 22;
            this.pccAppMenu.Visible = false;
            // 
            // icSmall
            // 
            this.icSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icSmall.ImageStream")));
            this.icSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.icSmall.Images.SetKeyName(48, "Folder_16.png");
            this.icSmall.Images.SetKeyName(49, "FileSaveAs_16.png");
            this.icSmall.Images.SetKeyName(50, "flag_south_africa.png");
            this.icSmall.Images.SetKeyName(51, "flag_namibia.png");
            this.icSmall.Images.SetKeyName(52, "CreateReportFromWizard_16.png");
            this.icSmall.Images.SetKeyName(53, "ReplicationRecoverDesignMaster_16.png");
            this.icSmall.Images.SetKeyName(54, "base_envelope_16.png");
            // 
            // bsiStatusText
            // 
            this.bsiStatusText.Caption = "<status>";
            this.bsiStatusText.Id = 6;
            this.bsiStatusText.Name = "bsiStatusText";
            this.bsiStatusText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // biStatusBar
            // 
            this.biStatusBar.CanOpenEdit = false;
            this.biStatusBar.Edit = this.riStatusBar;
            this.biStatusBar.EditValue = "50";
            this.biStatusBar.Id = 7;
            this.biStatusBar.Name = "biStatusBar";
            this.biStatusBar.Width = 150;
            // 
            // riStatusBar
            // 
            this.riStatusBar.Name = "riStatusBar";
            this.riStatusBar.UseParentBackground = true;
            // 
            // biLoad
            // 
            this.biLoad.Caption = "Load";
            this.biLoad.Id = 8;
            this.biLoad.ImageIndex = 7;
            this.biLoad.LargeImageIndex = 7;
            this.biLoad.Name = "biLoad";
            this.biLoad.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // bbiPrint
            // 
            this.bbiPrint.Caption = "Print";
            this.bbiPrint.Id = 11;
            this.bbiPrint.ImageIndex = 0;
            this.bbiPrint.LargeImageIndex = 0;
            this.bbiPrint.Name = "bbiPrint";
            this.bbiPrint.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // bbgNavigateReport
            // 
            this.bbgNavigateReport.Caption = "Navigate";
            this.bbgNavigateReport.Id = 12;
            this.bbgNavigateReport.ImageIndex = 1;
            this.bbgNavigateReport.ItemLinks.Add(this.bbiFirstPage);
            this.bbgNavigateReport.ItemLinks.Add(this.bbiPreviousPage);
            this.bbgNavigateReport.ItemLinks.Add(this.bbiNextPage);
            this.bbgNavigateReport.ItemLinks.Add(this.bbiLastPage);
            this.bbgNavigateReport.Name = "bbgNavigateReport";
            // 
            // bbiFirstPage
            // 
            this.bbiFirstPage.Caption = "First";
            this.bbiFirstPage.Id = 13;
            this.bbiFirstPage.ImageIndex = 1;
            this.bbiFirstPage.Name = "bbiFirstPage";
            // 
            // bbiPreviousPage
            // 
            this.bbiPreviousPage.Caption = "Previous";
            this.bbiPreviousPage.Id = 14;
            this.bbiPreviousPage.ImageIndex = 2;
            this.bbiPreviousPage.Name = "bbiPreviousPage";
            // 
            // bbiNextPage
            // 
            this.bbiNextPage.Caption = "Next";
            this.bbiNextPage.Id = 15;
            this.bbiNextPage.ImageIndex = 3;
            this.bbiNextPage.Name = "bbiNextPage";
            // 
            // bbiLastPage
            // 
            this.bbiLastPage.Caption = "Last";
            this.bbiLastPage.Id = 16;
            this.bbiLastPage.ImageIndex = 4;
            this.bbiLastPage.Name = "bbiLastPage";
            // 
            // bbiSavePreview
            // 
            this.bbiSavePreview.Caption = "Save";
            this.bbiSavePreview.Id = 18;
            this.bbiSavePreview.ImageIndex = 6;
            this.bbiSavePreview.Name = "bbiSavePreview";
            // 
            // beiZoom
            // 
            this.beiZoom.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.beiZoom.Edit = this.riZoomBar;
            this.beiZoom.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.beiZoom.Enabled = false;
            this.beiZoom.Id = 19;
            this.beiZoom.Name = "beiZoom";
            this.beiZoom.Width = 140;
            this.beiZoom.EditValueChanged += new System.EventHandler(this.beiZoom_EditValueChanged);
            // 
            // riZoomBar
            // 
            this.riZoomBar.AllowFocused = false;
            this.riZoomBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.riZoomBar.Maximum = 200;
            this.riZoomBar.Name = "riZoomBar";
            this.riZoomBar.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.riZoomBar.UseParentBackground = true;
            this.riZoomBar.EditValueChanged += new System.EventHandler(this.riZoomBar_EditValueChanged);
            // 
            // bbiDelete
            // 
            this.bbiDelete.Caption = "Delete";
            this.bbiDelete.Id = 25;
            this.bbiDelete.ImageIndex = 9;
            this.bbiDelete.Name = "bbiDelete";
            // 
            // bsiZoom
            // 
            this.bsiZoom.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiZoom.Caption = "100%";
            this.bsiZoom.Id = 26;
            this.bsiZoom.Name = "bsiZoom";
            this.bsiZoom.TextAlignment = System.Drawing.StringAlignment.Far;
            this.bsiZoom.Width = 40;
            // 
            // bbiZoom
            // 
            this.bbiZoom.Caption = "Zoom";
            this.bbiZoom.Id = 28;
            this.bbiZoom.ImageIndex = 10;
            this.bbiZoom.LargeImageIndex = 10;
            this.bbiZoom.Name = "bbiZoom";
            this.bbiZoom.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // bbiClosePreview
            // 
            this.bbiClosePreview.Caption = "Close Print Preview";
            this.bbiClosePreview.Id = 29;
            this.bbiClosePreview.ImageIndex = 24;
            this.bbiClosePreview.LargeImageIndex = 24;
            this.bbiClosePreview.Name = "bbiClosePreview";
            this.bbiClosePreview.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // bbiWork
            // 
            this.bbiWork.Caption = "My Work";
            this.bbiWork.Id = 35;
            this.bbiWork.ImageIndex = 13;
            this.bbiWork.LargeImageIndex = 13;
            this.bbiWork.Name = "bbiWork";
            this.bbiWork.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiWork_ItemClick);
            // 
            // bbiPrevious
            // 
            this.bbiPrevious.Caption = "Previous";
            this.bbiPrevious.Id = 37;
            this.bbiPrevious.ImageIndex = 18;
            this.bbiPrevious.LargeImageIndex = 18;
            this.bbiPrevious.Name = "bbiPrevious";
            this.bbiPrevious.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // bsiFiller1
            // 
            this.bsiFiller1.Id = 39;
            this.bsiFiller1.Name = "bsiFiller1";
            this.bsiFiller1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bbiFundSelect
            // 
            this.bbiFundSelect.Caption = "Select";
            this.bbiFundSelect.Id = 42;
            this.bbiFundSelect.ImageIndex = 15;
            this.bbiFundSelect.LargeImageIndex = 15;
            this.bbiFundSelect.Name = "bbiFundSelect";
            this.bbiFundSelect.Tag = false;
            // 
            // bbiFundSplitEqual
            // 
            this.bbiFundSplitEqual.Caption = "Split Equal";
            this.bbiFundSplitEqual.Id = 43;
            this.bbiFundSplitEqual.ImageIndex = 16;
            this.bbiFundSplitEqual.LargeImageIndex = 16;
            this.bbiFundSplitEqual.Name = "bbiFundSplitEqual";
            this.bbiFundSplitEqual.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiFundReset
            // 
            this.bbiFundReset.Caption = "Reset";
            this.bbiFundReset.Id = 44;
            this.bbiFundReset.ImageIndex = 17;
            this.bbiFundReset.LargeImageIndex = 17;
            this.bbiFundReset.Name = "bbiFundReset";
            this.bbiFundReset.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiFundClear
            // 
            this.bbiFundClear.Caption = "Clear";
            this.bbiFundClear.Id = 45;
            this.bbiFundClear.ImageIndex = 9;
            this.bbiFundClear.LargeImageIndex = 9;
            this.bbiFundClear.Name = "bbiFundClear";
            this.bbiFundClear.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiNext
            // 
            this.bbiNext.Caption = "Next";
            this.bbiNext.Id = 46;
            this.bbiNext.ImageIndex = 19;
            this.bbiNext.LargeImageIndex = 19;
            this.bbiNext.Name = "bbiNext";
            // 
            // bbiAddProducts
            // 
            this.bbiAddProducts.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiAddProducts.Caption = "Add";
            this.bbiAddProducts.DropDownControl = this.gddAddProduct;
            this.bbiAddProducts.Id = 66;
            this.bbiAddProducts.LargeImageIndex = 13;
            this.bbiAddProducts.Name = "bbiAddProducts";
            // 
            // gddAddProduct
            // 
            this.gddAddProduct.Gallery.Appearance.ItemCaption.Options.UseTextOptions = true;
            this.gddAddProduct.Gallery.Appearance.ItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gddAddProduct.Gallery.ColumnCount = 1;
            this.gddAddProduct.Gallery.DrawImageBackground = false;
            this.gddAddProduct.Gallery.FilterCaption = "Products";
            this.gddAddProduct.Gallery.ImageSize = new System.Drawing.Size(1, 1);
            this.gddAddProduct.Gallery.RowCount = 10;
            this.gddAddProduct.Gallery.ShowItemText = true;
            this.gddAddProduct.Gallery.SizeMode = DevExpress.XtraBars.Ribbon.GallerySizeMode.Both;
            this.gddAddProduct.Name = "gddAddProduct";
            this.gddAddProduct.Ribbon = this.rcMain;
            // 
            // bbiSortAscending
            // 
            this.bbiSortAscending.AllowAllUp = true;
            this.bbiSortAscending.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiSortAscending.Caption = "Sort Ascending";
            this.bbiSortAscending.GroupIndex = 123;
            this.bbiSortAscending.Id = 67;
            this.bbiSortAscending.ImageIndex = 25;
            this.bbiSortAscending.LargeImageIndex = 25;
            this.bbiSortAscending.Name = "bbiSortAscending";
            this.bbiSortAscending.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiSortDescending
            // 
            this.bbiSortDescending.AllowAllUp = true;
            this.bbiSortDescending.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiSortDescending.Caption = "Sort Descending";
            this.bbiSortDescending.GroupIndex = 123;
            this.bbiSortDescending.Id = 68;
            this.bbiSortDescending.ImageIndex = 26;
            this.bbiSortDescending.LargeImageIndex = 26;
            this.bbiSortDescending.Name = "bbiSortDescending";
            this.bbiSortDescending.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiSortClear
            // 
            this.bbiSortClear.Caption = "Clear Sort";
            this.bbiSortClear.Id = 69;
            this.bbiSortClear.ImageIndex = 27;
            this.bbiSortClear.LargeImageIndex = 27;
            this.bbiSortClear.Name = "bbiSortClear";
            this.bbiSortClear.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiFilter
            // 
            this.bbiFilter.Caption = "Filter";
            this.bbiFilter.Id = 70;
            this.bbiFilter.ImageIndex = 14;
            this.bbiFilter.LargeImageIndex = 14;
            this.bbiFilter.Name = "bbiFilter";
            // 
            // bbiQuickPrint
            // 
            this.bbiQuickPrint.Caption = "Quick Print";
            this.bbiQuickPrint.Id = 74;
            this.bbiQuickPrint.ImageIndex = 29;
            this.bbiQuickPrint.LargeImageIndex = 29;
            this.bbiQuickPrint.Name = "bbiQuickPrint";
            // 
            // bbiCancelParty
            // 
            this.bbiCancelParty.Caption = "Cancel";
            this.bbiCancelParty.Id = 77;
            this.bbiCancelParty.ImageIndex = 34;
            this.bbiCancelParty.LargeImageIndex = 34;
            this.bbiCancelParty.Name = "bbiCancelParty";
            this.bbiCancelParty.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bliPartyAdd
            // 
            this.bliPartyAdd.Caption = "Add";
            this.bliPartyAdd.Id = 86;
            this.bliPartyAdd.ImageIndex = 32;
            this.bliPartyAdd.LargeImageIndex = 32;
            this.bliPartyAdd.Name = "bliPartyAdd";
            this.bliPartyAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bbiPartyRemove
            // 
            this.bbiPartyRemove.Caption = "Remove";
            this.bbiPartyRemove.Id = 89;
            this.bbiPartyRemove.ImageIndex = 9;
            this.bbiPartyRemove.LargeImageIndex = 9;
            this.bbiPartyRemove.Name = "bbiPartyRemove";
            this.bbiPartyRemove.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bliPartyCopy
            // 
            this.bliPartyCopy.Caption = "Copy";
            this.bliPartyCopy.Id = 90;
            this.bliPartyCopy.ImageIndex = 30;
            this.bliPartyCopy.LargeImageIndex = 30;
            this.bliPartyCopy.Name = "bliPartyCopy";
            this.bliPartyCopy.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bliPartyCopy.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiSelectParties
            // 
            this.bbiSelectParties.Caption = "Select Clients";
            this.bbiSelectParties.Id = 98;
            this.bbiSelectParties.ImageIndex = 12;
            this.bbiSelectParties.LargeImageIndex = 12;
            this.bbiSelectParties.Name = "bbiSelectParties";
            // 
            // bbiCalculate
            // 
            this.bbiCalculate.Caption = "Calculate";
            this.bbiCalculate.Id = 100;
            this.bbiCalculate.ImageIndex = 35;
            this.bbiCalculate.LargeImageIndex = 35;
            this.bbiCalculate.Name = "bbiCalculate";
            this.bbiCalculate.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiReset
            // 
            this.bbiReset.Caption = "Reset";
            this.bbiReset.Id = 101;
            this.bbiReset.ImageIndex = 34;
            this.bbiReset.LargeImageIndex = 34;
            this.bbiReset.Name = "bbiReset";
            this.bbiReset.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiNavigate
            // 
            this.bbiNavigate.Caption = "Navigate";
            this.bbiNavigate.Id = 105;
            this.bbiNavigate.Name = "bbiNavigate";
            // 
            // bbiDeleteParty
            // 
            this.bbiDeleteParty.Caption = "Delete";
            this.bbiDeleteParty.Id = 106;
            this.bbiDeleteParty.ImageIndex = 9;
            this.bbiDeleteParty.LargeImageIndex = 9;
            this.bbiDeleteParty.Name = "bbiDeleteParty";
            this.bbiDeleteParty.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiSubmit
            // 
            this.bbiSubmit.Caption = "Submit";
            this.bbiSubmit.Id = 108;
            this.bbiSubmit.ImageIndex = 39;
            this.bbiSubmit.LargeImageIndex = 39;
            this.bbiSubmit.Name = "bbiSubmit";
            // 
            // bbiRequirements
            // 
            this.bbiRequirements.Caption = "Requirements";
            this.bbiRequirements.Id = 109;
            this.bbiRequirements.ImageIndex = 45;
            this.bbiRequirements.LargeImageIndex = 45;
            this.bbiRequirements.Name = "bbiRequirements";
            this.bbiRequirements.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiCheckComplete
            // 
            this.bbiCheckComplete.Caption = "Check Completeness";
            this.bbiCheckComplete.Id = 110;
            this.bbiCheckComplete.ImageIndex = 46;
            this.bbiCheckComplete.LargeImageIndex = 46;
            this.bbiCheckComplete.Name = "bbiCheckComplete";
            this.bbiCheckComplete.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiRoles
            // 
            this.bbiRoles.Caption = "Roles";
            this.bbiRoles.Id = 112;
            this.bbiRoles.ImageIndex = 44;
            this.bbiRoles.LargeImageIndex = 44;
            this.bbiRoles.Name = "bbiRoles";
            this.bbiRoles.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bbiDeleteClient
            // 
            this.bbiDeleteClient.Caption = "Remove";
            this.bbiDeleteClient.Id = 117;
            this.bbiDeleteClient.ImageIndex = 9;
            this.bbiDeleteClient.LargeImageIndex = 9;
            this.bbiDeleteClient.Name = "bbiDeleteClient";
            this.bbiDeleteClient.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bliAddFromSource
            // 
            this.bliAddFromSource.Caption = "Add from Source";
            this.bliAddFromSource.Id = 122;
            this.bliAddFromSource.ImageIndex = 40;
            this.bliAddFromSource.LargeImageIndex = 40;
            this.bliAddFromSource.Name = "bliAddFromSource";
            this.bliAddFromSource.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Client";
            this.barButtonItem2.Id = 126;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Company";
            this.barButtonItem3.Id = 127;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // bsiSaveToHistory
            // 
            this.bsiSaveToHistory.Caption = "Save to History";
            this.bsiSaveToHistory.Id = 132;
            this.bsiSaveToHistory.ImageIndex = 41;
            this.bsiSaveToHistory.LargeImageIndex = 41;
            this.bsiSaveToHistory.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveCurrentClient),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveAllClients)});
            this.bsiSaveToHistory.Name = "bsiSaveToHistory";
            this.bsiSaveToHistory.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbiSaveCurrentClient
            // 
            this.bbiSaveCurrentClient.Caption = "Save current client";
            this.bbiSaveCurrentClient.Id = 133;
            this.bbiSaveCurrentClient.Name = "bbiSaveCurrentClient";
            // 
            // bbiSaveAllClients
            // 
            this.bbiSaveAllClients.Caption = "Save all clients";
            this.bbiSaveAllClients.Id = 134;
            this.bbiSaveAllClients.LargeImageIndex = 41;
            this.bbiSaveAllClients.Name = "bbiSaveAllClients";
            // 
            // bsiIntermediary
            // 
            this.bsiIntermediary.Caption = "<Imed>";
            this.bsiIntermediary.Id = 135;
            this.bsiIntermediary.Name = "bsiIntermediary";
            this.bsiIntermediary.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bliTabs
            // 
            this.bliTabs.Caption = "Switch Tab";
            this.bliTabs.Id = 139;
            this.bliTabs.ImageIndex = 42;
            this.bliTabs.LargeImageIndex = 42;
            this.bliTabs.Name = "bliTabs";
            this.bliTabs.ShowChecks = true;
            this.bliTabs.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.bliTabs_ListItemClick);
            this.bliTabs.GetItemData += new System.EventHandler(this.bliTabs_GetItemData);
            // 
            // bbiParties
            // 
            this.bbiParties.Caption = "My Clients";
            this.bbiParties.Id = 140;
            this.bbiParties.ImageIndex = 12;
            this.bbiParties.LargeImageIndex = 12;
            this.bbiParties.Name = "bbiParties";
            this.bbiParties.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bbiParties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiParties_ItemClick);
            // 
            // bbiToolkit
            // 
            this.bbiToolkit.Caption = "Marketing Toolkit";
            this.bbiToolkit.Id = 141;
            this.bbiToolkit.ImageIndex = 43;
            this.bbiToolkit.LargeImageIndex = 43;
            this.bbiToolkit.Name = "bbiToolkit";
            this.bbiToolkit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bbiToolkit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiToolkit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiToolkit_ItemClick);
            // 
            // bbiIntermediaries
            // 
            this.bbiIntermediaries.Caption = "Intermediaries";
            this.bbiIntermediaries.Id = 142;
            this.bbiIntermediaries.ImageIndex = 33;
            this.bbiIntermediaries.LargeImageIndex = 33;
            this.bbiIntermediaries.Name = "bbiIntermediaries";
            this.bbiIntermediaries.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bbiIntermediaries.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiIntermediaries_ItemClick);
            // 
            // bbgNavigate
            // 
            this.bbgNavigate.Caption = "Navigate";
            this.bbgNavigate.Id = 143;
            this.bbgNavigate.Name = "bbgNavigate";
            // 
            // bbiExplore
            // 
            this.bbiExplore.Caption = "Explore";
            this.bbiExplore.Id = 146;
            this.bbiExplore.ImageIndex = 38;
            this.bbiExplore.LargeImageIndex = 38;
            this.bbiExplore.Name = "bbiExplore";
            this.bbiExplore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // rgbiAdd
            // 
            this.rgbiAdd.Caption = "Add Products";
            this.rgbiAdd.Gallery.Appearance.ItemCaption.Options.UseTextOptions = true;
            this.rgbiAdd.Gallery.Appearance.ItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            this.rgbiAdd.Gallery.ColumnCount = 3;
            this.rgbiAdd.Gallery.DrawImageBackground = false;
            galleryItemGroup1.Caption = "Group1";
            galleryItem1.Caption = "Item1";
            galleryItem1.ImageIndex = 0;
            galleryItem2.Caption = "Item2";
            galleryItem2.ImageIndex = 0;
            galleryItem3.Caption = "Item3";
            galleryItem3.ImageIndex = 0;
            galleryItem4.Caption = "Item4";
            galleryItem4.ImageIndex = 0;
            galleryItem5.Caption = "Item5";
            galleryItem5.ImageIndex = 0;
            galleryItem6.Caption = "Item6";
            galleryItem6.ImageIndex = 0;
            galleryItem7.Caption = "Item7";
            galleryItem7.ImageIndex = 0;
            galleryItem8.Caption = "Item8";
            galleryItem8.ImageIndex = 0;
            galleryItem9.Caption = "Item9";
            galleryItem9.ImageIndex = 0;
            galleryItem10.Caption = "Item10";
            galleryItem10.ImageIndex = 0;
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1,
            galleryItem2,
            galleryItem3,
            galleryItem4,
            galleryItem5,
            galleryItem6,
            galleryItem7,
            galleryItem8,
            galleryItem9,
            galleryItem10});
            galleryItemGroup2.Caption = "Group2";
            this.rgbiAdd.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1,
            galleryItemGroup2});
            this.rgbiAdd.Gallery.Images = this.icGallery;
            this.rgbiAdd.Gallery.ImageSize = new System.Drawing.Size(13, 13);
            this.rgbiAdd.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
            this.rgbiAdd.Gallery.RowCount = 10;
            this.rgbiAdd.Gallery.ShowItemText = true;
            this.rgbiAdd.Gallery.InitDropDownGallery += new DevExpress.XtraBars.Ribbon.InplaceGalleryEventHandler(this.rgbiAdd_Gallery_InitDropDownGallery);
            this.rgbiAdd.Id = 149;
            this.rgbiAdd.ImageIndex = 13;
            this.rgbiAdd.Name = "rgbiAdd";
            // 
            // icGallery
            // 
            this.icGallery.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icGallery.ImageStream")));
            this.icGallery.TransparentColor = System.Drawing.Color.Transparent;
            this.icGallery.Images.SetKeyName(0, "QuickPartsInsertGallery_16.png");
            // 
            // bliSwitchIntermediary
            // 
            this.bliSwitchIntermediary.Caption = "Switch Intermediary";
            this.bliSwitchIntermediary.Id = 150;
            this.bliSwitchIntermediary.ImageIndex = 33;
            this.bliSwitchIntermediary.LargeImageIndex = 33;
            this.bliSwitchIntermediary.Name = "bliSwitchIntermediary";
            this.bliSwitchIntermediary.Tag = false;
            // 
            // bbiChangePassword
            // 
            this.bbiChangePassword.Caption = "Change Password";
            this.bbiChangePassword.Id = 151;
            this.bbiChangePassword.ImageIndex = 23;
            this.bbiChangePassword.LargeImageIndex = 23;
            this.bbiChangePassword.Name = "bbiChangePassword";
            // 
            // bbiFinalisorSave
            // 
            this.bbiFinalisorSave.Caption = "Save && Finalise later";
            this.bbiFinalisorSave.Id = 158;
            this.bbiFinalisorSave.ImageIndex = 39;
            this.bbiFinalisorSave.Name = "bbiFinalisorSave";
            // 
            // bbiFinalisorSaveAndOpen
            // 
            this.bbiFinalisorSaveAndOpen.Caption = "Finalise now";
            this.bbiFinalisorSaveAndOpen.Id = 159;
            this.bbiFinalisorSaveAndOpen.ImageIndex = 39;
            this.bbiFinalisorSaveAndOpen.Name = "bbiFinalisorSaveAndOpen";
            // 
            // bbiSaveClients
            // 
            this.bbiSaveClients.Caption = "Save Clients";
            this.bbiSaveClients.Id = 160;
            this.bbiSaveClients.LargeImageIndex = 41;
            this.bbiSaveClients.Name = "bbiSaveClients";
            // 
            // bbiImport
            // 
            this.bbiImport.Caption = "Import";
            this.bbiImport.Id = 161;
            this.bbiImport.Name = "bbiImport";
            this.bbiImport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbiComplete
            // 
            this.bbiComplete.Caption = "Complete";
            this.bbiComplete.Id = 162;
            this.bbiComplete.ImageIndex = 22;
            this.bbiComplete.LargeImageIndex = 22;
            this.bbiComplete.Name = "bbiComplete";
            this.bbiComplete.Tag = true;
            this.bbiComplete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bsiFlag
            // 
            this.bsiFlag.Id = 164;
            this.bsiFlag.ImageIndex = 50;
            this.bsiFlag.LargeImageIndex = 50;
            this.bsiFlag.Name = "bsiFlag";
            this.bsiFlag.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bbiProceed
            // 
            this.bbiProceed.Caption = "Recommend";
            this.bbiProceed.Id = 165;
            this.bbiProceed.ImageIndex = 52;
            this.bbiProceed.LargeImageIndex = 52;
            this.bbiProceed.Name = "bbiProceed";
            this.bbiProceed.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // bliCopyFunds
            // 
            this.bliCopyFunds.Caption = "Copy";
            this.bliCopyFunds.Id = 167;
            this.bliCopyFunds.ImageIndex = 53;
            this.bliCopyFunds.Name = "bliCopyFunds";
            // 
            // bbiSubmissions
            // 
            this.bbiSubmissions.Caption = "My Submissions";
            this.bbiSubmissions.Id = 169;
            this.bbiSubmissions.ImageIndex = 54;
            this.bbiSubmissions.LargeImageIndex = 54;
            this.bbiSubmissions.Name = "bbiSubmissions";
            this.bbiSubmissions.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bbiSubmissions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSubmissions_ItemClick);
            // 
            // icLarge
            // 
            this.icLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.icLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icLarge.ImageStream")));
            this.icLarge.TransparentColor = System.Drawing.Color.White;
            this.icLarge.Images.SetKeyName(49, "FileSaveAs_32.png");
            this.icLarge.Images.SetKeyName(50, "flag_south_africa.png");
            this.icLarge.Images.SetKeyName(51, "flag_namibia.png");
            this.icLarge.Images.SetKeyName(52, "CreateReportFromWizard_32.png");
            this.icLarge.Images.SetKeyName(53, "ReplicationRecoverDesignMaster_32.png");
            this.icLarge.Images.SetKeyName(54, "base_envelope_32.png");
            // 
            // rpcReport
            // 
            this.rpcReport.Color = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(198)))), ((int)(((byte)(63)))));
            this.rpcReport.Name = "rpcReport";
            this.rpcReport.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpReport});
            this.rpcReport.Text = "Report";
            // 
            // rpReport
            // 
            this.rpReport.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgPreview});
            this.rpReport.Name = "rpReport";
            this.rpReport.Text = "Report";
            // 
            // rpgPreview
            // 
            this.rpgPreview.ImageIndex = 0;
            this.rpgPreview.ItemLinks.Add(this.bbiPrint);
            this.rpgPreview.ItemLinks.Add(this.bbiQuickPrint);
            this.rpgPreview.ItemLinks.Add(this.bbiEmail, false, "", "", true);
            this.rpgPreview.ItemLinks.Add(this.bbiSavePreview, false, "", "", true);
            this.rpgPreview.ItemLinks.Add(this.bbgNavigateReport);
            this.rpgPreview.ItemLinks.Add(this.bbiZoom, true);
            this.rpgPreview.ItemLinks.Add(this.bbiClosePreview, true);
            this.rpgPreview.Name = "rpgPreview";
            this.rpgPreview.ShowCaptionButton = false;
            this.rpgPreview.Text = "Preview";
            // 
            // rpcQuotation
            // 
            this.rpcQuotation.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(101)))));
            this.rpcQuotation.Name = "rpcQuotation";
            this.rpcQuotation.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpEditor});
            this.rpcQuotation.Text = "Quotation";
            // 
            // rpEditor
            // 
            this.rpEditor.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgMain,
            this.rpgSaveWorkItem,
            this.rpgActions,
            this.rpgFunds});
            this.rpEditor.Name = "rpEditor";
            this.rpEditor.Text = "Edit";
            // 
            // rpgMain
            // 
            this.rpgMain.ItemLinks.Add(this.bbiPrevious);
            this.rpgMain.ItemLinks.Add(this.bbiNext);
            this.rpgMain.ItemLinks.Add(this.bbiAddProducts, true);
            this.rpgMain.ItemLinks.Add(this.bbiSelectParties);
            this.rpgMain.ItemLinks.Add(this.bbiReports);
            this.rpgMain.Name = "rpgMain";
            this.rpgMain.ShowCaptionButton = false;
            this.rpgMain.Text = "Main";
            // 
            // rpgSaveWorkItem
            // 
            this.rpgSaveWorkItem.ItemLinks.Add(this.bbiSave);
            this.rpgSaveWorkItem.ItemLinks.Add(this.bbiFinalisorSave);
            this.rpgSaveWorkItem.ItemLinks.Add(this.bbiFinalisorSaveAndOpen);
            this.rpgSaveWorkItem.ItemLinks.Add(this.bbiComplete, true);
            this.rpgSaveWorkItem.Name = "rpgSaveWorkItem";
            this.rpgSaveWorkItem.ShowCaptionButton = false;
            this.rpgSaveWorkItem.Text = "Save";
            // 
            // rpgActions
            // 
            this.rpgActions.ItemLinks.Add(this.bbiProceed);
            this.rpgActions.ItemLinks.Add(this.bbiCalculate);
            this.rpgActions.ItemLinks.Add(this.bbiReset);
            this.rpgActions.Name = "rpgActions";
            this.rpgActions.ShowCaptionButton = false;
            this.rpgActions.Text = "Actions";
            // 
            // rpgFunds
            // 
            this.rpgFunds.ItemLinks.Add(this.bbiFundSelect);
            this.rpgFunds.ItemLinks.Add(this.bbiFundSplitEqual);
            this.rpgFunds.ItemLinks.Add(this.bbiFundReset);
            this.rpgFunds.ItemLinks.Add(this.bbiFundClear, false, "", "", true);
            this.rpgFunds.ItemLinks.Add(this.bliCopyFunds, false, "", "", true);
            this.rpgFunds.Name = "rpgFunds";
            this.rpgFunds.Text = "Fund Selection";
            this.rpgFunds.CaptionButtonClick += new DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler(this.rpgFunds_CaptionButtonClick);
            // 
            // rpcFinalisor
            // 
            this.rpcFinalisor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(101)))));
            this.rpcFinalisor.Name = "rpcFinalisor";
            this.rpcFinalisor.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.Edit2});
            this.rpcFinalisor.Text = "Finalisor";
            // 
            // Edit2
            // 
            this.Edit2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgFinMain,
            this.ribbonPageGroup7,
            this.ribbonPageGroup8,
            this.rpgParty});
            this.Edit2.Name = "Edit2";
            this.Edit2.Text = "Edit";
            // 
            // rpgFinMain
            // 
            this.rpgFinMain.ItemLinks.Add(this.bbiPrevious);
            this.rpgFinMain.ItemLinks.Add(this.bbiNext);
            this.rpgFinMain.ItemLinks.Add(this.bbiSelectParties, true);
            this.rpgFinMain.ItemLinks.Add(this.bbiReports);
            this.rpgFinMain.Name = "rpgFinMain";
            this.rpgFinMain.ShowCaptionButton = false;
            this.rpgFinMain.Text = "Main";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.bbiSubmit);
            this.ribbonPageGroup7.ItemLinks.Add(this.bbiCheckComplete);
            this.ribbonPageGroup7.ItemLinks.Add(this.bbiRequirements);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.ShowCaptionButton = false;
            this.ribbonPageGroup7.Text = "Actions";
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.bbiFundSelect);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.ShowCaptionButton = false;
            this.ribbonPageGroup8.Tag = false;
            this.ribbonPageGroup8.Text = "Funds";
            // 
            // rpgParty
            // 
            this.rpgParty.ItemLinks.Add(this.bliAddFromSource);
            this.rpgParty.ItemLinks.Add(this.bsiSaveToHistory);
            this.rpgParty.ItemLinks.Add(this.bbiSaveClients);
            this.rpgParty.ItemLinks.Add(this.bbiRoles);
            this.rpgParty.ItemLinks.Add(this.bbiDeleteClient);
            this.rpgParty.ItemLinks.Add(this.bbiImport);
            this.rpgParty.Name = "rpgParty";
            this.rpgParty.ShowCaptionButton = false;
            this.rpgParty.Text = "Client";
            // 
            // rpHome
            // 
            this.rpHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgSavedCase,
            this.rpgView,
            this.rpgIntermediary});
            this.rpHome.Name = "rpHome";
            this.rpHome.Text = "Home";
            // 
            // rpgSavedCase
            // 
            this.rpgSavedCase.ItemLinks.Add(this.bbiNew);
            this.rpgSavedCase.ItemLinks.Add(this.biLoad);
            this.rpgSavedCase.ItemLinks.Add(this.bbiDelete);
            this.rpgSavedCase.ItemLinks.Add(this.bbiSortAscending, true);
            this.rpgSavedCase.ItemLinks.Add(this.bbiSortDescending);
            this.rpgSavedCase.ItemLinks.Add(this.bbiSortClear);
            this.rpgSavedCase.ItemLinks.Add(this.bbiFilter);
            this.rpgSavedCase.Name = "rpgSavedCase";
            this.rpgSavedCase.Text = "My Work";
            this.rpgSavedCase.CaptionButtonClick += new DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler(this.rpgSavedCase_CaptionButtonClick);
            // 
            // rpgView
            // 
            this.rpgView.ItemLinks.Add(this.bbiWork);
            this.rpgView.ItemLinks.Add(this.bbiParties);
            this.rpgView.ItemLinks.Add(this.bbiIntermediaries);
            this.rpgView.ItemLinks.Add(this.bbiSubmissions);
            this.rpgView.ItemLinks.Add(this.bbiToolkit, true);
            this.rpgView.ItemLinks.Add(this.bliTabs, true);
            this.rpgView.Name = "rpgView";
            this.rpgView.Text = "View";
            this.rpgView.CaptionButtonClick += new DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler(this.rpgView_CaptionButtonClick);
            // 
            // rpgIntermediary
            // 
            this.rpgIntermediary.ItemLinks.Add(this.bliSwitchIntermediary);
            this.rpgIntermediary.Name = "rpgIntermediary";
            this.rpgIntermediary.Text = "Switch";
            this.rpgIntermediary.Visible = false;
            // 
            // rpParty
            // 
            this.rpParty.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup6,
            this.rpgSelection,
            this.rpgIntermediaryP});
            this.rpParty.Name = "rpParty";
            this.rpParty.Text = "Client / Intermediary";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.bbiNew);
            this.ribbonPageGroup6.ItemLinks.Add(this.bbiCancelParty);
            this.ribbonPageGroup6.ItemLinks.Add(this.bbiDeleteParty);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.ShowCaptionButton = false;
            this.ribbonPageGroup6.Text = "Edit";
            // 
            // rpgSelection
            // 
            this.rpgSelection.ItemLinks.Add(this.bliPartyAdd);
            this.rpgSelection.ItemLinks.Add(this.bliPartyCopy);
            this.rpgSelection.ItemLinks.Add(this.bbiPartyRemove);
            this.rpgSelection.Name = "rpgSelection";
            this.rpgSelection.ShowCaptionButton = false;
            this.rpgSelection.Text = "Selection";
            // 
            // rpgIntermediaryP
            // 
            this.rpgIntermediaryP.ItemLinks.Add(this.bbiChangePassword);
            this.rpgIntermediaryP.Name = "rpgIntermediaryP";
            this.rpgIntermediaryP.ShowCaptionButton = false;
            this.rpgIntermediaryP.Text = "Intermediary";
            // 
            // rsbMain
            // 
            this.rsbMain.ItemLinks.Add(this.bsiIntermediary);
            this.rsbMain.ItemLinks.Add(this.bsiFlag);
            this.rsbMain.ItemLinks.Add(this.bsiStatusText);
            this.rsbMain.ItemLinks.Add(this.biStatusBar);
            this.rsbMain.ItemLinks.Add(this.bsiZoom);
            this.rsbMain.ItemLinks.Add(this.beiZoom);
            this.rsbMain.Location = new System.Drawing.Point(0, 585);
            this.rsbMain.Name = "rsbMain";
            this.rsbMain.Ribbon = this.rcMain;
            this.rsbMain.Size = new System.Drawing.Size(964, 35);
            // 
            // scNavBar
            // 
            this.scNavBar.Location = new System.Drawing.Point(200, 147);
            this.scNavBar.MinExtra = 30;
            this.scNavBar.MinSize = 30;
            this.scNavBar.Name = "scNavBar";
            this.scNavBar.Size = new System.Drawing.Size(5, 438);
            this.scNavBar.TabIndex = 14;
            this.scNavBar.TabStop = false;
            this.scNavBar.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.scNavBar_SplitterMoved);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new System.Drawing.Point(10, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(300, 19);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Recent Documents:";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(10, 162);
            this.panelControl1.TabIndex = 1;
            // 
            // barListItem1
            // 
            this.barListItem1.Caption = "Status";
            this.barListItem1.Id = 36;
            this.barListItem1.ImageIndex = 14;
            this.barListItem1.LargeImageIndex = 14;
            this.barListItem1.Name = "barListItem1";
            this.barListItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.barListItem1.ShowChecks = true;
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(8, 19);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(302, 143);
            this.panelControl3.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new System.Drawing.Point(8, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(302, 19);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Recent Work";
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(8, 162);
            this.panelControl4.TabIndex = 1;
            // 
            // dmMain
            // 
            this.dmMain.DockingOptions.ShowCloseButton = false;
            this.dmMain.Form = this;
            this.dmMain.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dpMessages});
            this.dmMain.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraNavBar.NavBarControl",
            "DevExpress.XtraEditors.SplitterControl"});
            // 
            // dpMessages
            // 
            this.dpMessages.Controls.Add(this.dockPanel1_Container);
            this.dpMessages.DataBindings.Add(new System.Windows.Forms.Binding("Size", global::EvvaRex.SalesGear.Windows.Main.Properties.Settings.Default, "MessageViewSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dpMessages.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dpMessages.FloatVertical = true;
            this.dpMessages.ID = new System.Guid("6cdd262f-ca15-415a-929d-cfebf8eb7a04");
            this.dpMessages.Location = new System.Drawing.Point(205, 385);
            this.dpMessages.Name = "dpMessages";
            this.dpMessages.OriginalSize = new System.Drawing.Size(200, 200);
            this.dpMessages.Size = global::EvvaRex.SalesGear.Windows.Main.Properties.Settings.Default.MessageViewSize;
            this.dpMessages.Text = "Messages";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Location = new System.Drawing.Point(7, 31);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(745, 162);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // MainView
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 620);
            this.Controls.Add(this.pccAppMenu);
            this.Controls.Add(this.tcHost);
            this.Controls.Add(this.dpMessages);
            this.Controls.Add(this.scNavBar);
            this.Controls.Add(this.nbcMain);
            this.Controls.Add(this.rsbMain);
            this.Controls.Add(this.rcMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainView";
            this.Ribbon = this.rcMain;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.StatusBar = this.rsbMain;
            this.Text = "Front Office Reload";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainView_FormClosed);
            this.Load += new System.EventHandler(this.MainView_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainView_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tcHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icTabs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbcMain)).EndInit();
            this.nbcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.icNavBarLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icNavBarSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccAppMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riStatusBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riZoomBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gddAddProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icGallery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dmMain)).EndInit();
            this.dpMessages.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        void IMainView.Close() { Close(); }

        #endregion

        #endregion

        bool IView.IsDisposed { get { return IsDisposed; } }
    }
}
