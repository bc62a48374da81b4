namespace EvvaRex.SalesGear.Windows.Party
{
  partial class ContactDetailsView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraLayout.LayoutControl lcFullContactDetails;
    private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
    private Core.ExGridControl gcAddresses;
    private Core.ExGridView gvAddresses;
    private DevExpress.XtraGrid.Columns.GridColumn gcAType;
    private DevExpress.XtraGrid.Columns.GridColumn colLine1;
    private DevExpress.XtraGrid.Columns.GridColumn colLine2;
    private DevExpress.XtraGrid.Columns.GridColumn colLine3;
    private DevExpress.XtraGrid.Columns.GridColumn colCity;
    private DevExpress.XtraGrid.Columns.GridColumn colPostalCode;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ricbAddressType;
    private Core.ExGridControl gcContactNumbers;
    private Core.ExGridView gvContactNumbers;
    private DevExpress.XtraGrid.Columns.GridColumn colType;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rcbeContactType;
    private DevExpress.XtraGrid.Columns.GridColumn colNumber;
    private Core.ExGridControl gcEmailAddresses;
    private Core.ExGridView gvEmailAddresses;
    private DevExpress.XtraGrid.Columns.GridColumn colKind;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rcbEMailKind;
    private DevExpress.XtraGrid.Columns.GridColumn colAddress;
    private Core.StateIndicator spEmailAddresses;
    private Core.StateIndicator spContactNumbers;
    private DevExpress.XtraGrid.Columns.GridColumn grdColLanguage;
    private DevExpress.XtraGrid.Columns.GridColumn gcolMaritalStatus;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraGrid.Columns.GridColumn gcSmokerStatus;
    private DevExpress.XtraGrid.Columns.GridColumn colSuburb;
    protected Core.ObjectBindingSource obsEmailAddresses;
    protected Core.ObjectBindingSource obsContactNumbers;
    protected Core.ObjectBindingSource obsAddresses;
    private Core.StateIndicator siAddresses;
    private DevExpress.XtraLayout.LayoutControlItem lciContactNumbers;
    private DevExpress.XtraLayout.LayoutControlItem lciEMailAddresses;
    private DevExpress.XtraLayout.SplitterItem siHorizontal;
    private DevExpress.XtraLayout.SplitterItem siVertical;
    private DevExpress.XtraLayout.LayoutControlItem lciAddresses;
    private DevExpress.Utils.ImageCollection icLarge;
    private DevExpress.Utils.ImageCollection icSmall;
    private DevExpress.XtraBars.BarManager bmContactDetails;
    private DevExpress.XtraBars.Bar brAddresses;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.StandaloneBarDockControl sbdcAddresses;
    private DevExpress.XtraBars.StandaloneBarDockControl sbdcContactNumbers;
    private DevExpress.XtraBars.StandaloneBarDockControl sbdcEmailAddresses;
    private DevExpress.XtraBars.Bar brContactNumbers;
    private DevExpress.XtraBars.Bar brEmailAddresses;
    private DevExpress.XtraBars.BarListItem bliAddressAdd;
    private DevExpress.XtraBars.BarButtonItem bbiDeleteAddress;
    private DevExpress.XtraBars.BarButtonItem bbiAddressRemove;
    private DevExpress.XtraBars.BarListItem bliContactNumberAdd;
    private DevExpress.XtraBars.BarButtonItem bbiContactNumberRemove;
    private DevExpress.XtraBars.BarListItem bliContactNumberCopy;
    private DevExpress.XtraBars.BarListItem bliEmailAddressAdd;
    private DevExpress.XtraBars.BarButtonItem bbiEmailAddressRemove;
    private DevExpress.XtraBars.BarListItem bliEmailAddressCopy;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rteNumber;
    private DevExpress.XtraGrid.Columns.GridColumn colDiallingCode;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rcbeDialingCode;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactDetailsView));
      this.lcFullContactDetails = new DevExpress.XtraLayout.LayoutControl();
      this.siAddresses = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
      this.gcAddresses = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
      this.obsAddresses = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
      this.gvAddresses = new EvvaRex.SalesGear.Windows.Core.ExGridView();
      this.gcAType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.ricbAddressType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.colLine1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colLine2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colLine3 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colSuburb = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colCity = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
      this.sbdcAddresses = new DevExpress.XtraBars.StandaloneBarDockControl();
      this.spContactNumbers = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
      this.gcContactNumbers = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
      this.obsContactNumbers = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
      this.gvContactNumbers = new EvvaRex.SalesGear.Windows.Core.ExGridView();
      this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.rcbeContactType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.colDiallingCode = new DevExpress.XtraGrid.Columns.GridColumn();
      this.rcbeDialingCode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.colNumber = new DevExpress.XtraGrid.Columns.GridColumn();
      this.rteNumber = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.sbdcContactNumbers = new DevExpress.XtraBars.StandaloneBarDockControl();
      this.spEmailAddresses = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
      this.gcEmailAddresses = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
      this.obsEmailAddresses = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
      this.gvEmailAddresses = new EvvaRex.SalesGear.Windows.Core.ExGridView();
      this.colKind = new DevExpress.XtraGrid.Columns.GridColumn();
      this.rcbEMailKind = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      this.colAddress = new DevExpress.XtraGrid.Columns.GridColumn();
      this.sbdcEmailAddresses = new DevExpress.XtraBars.StandaloneBarDockControl();
      this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
      this.lciContactNumbers = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciEMailAddresses = new DevExpress.XtraLayout.LayoutControlItem();
      this.siHorizontal = new DevExpress.XtraLayout.SplitterItem();
      this.siVertical = new DevExpress.XtraLayout.SplitterItem();
      this.lciAddresses = new DevExpress.XtraLayout.LayoutControlItem();
      this.gcSmokerStatus = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gcolMaritalStatus = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.grdColLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
      this.icLarge = new DevExpress.Utils.ImageCollection(this.components);
      this.icSmall = new DevExpress.Utils.ImageCollection(this.components);
      this.bmContactDetails = new DevExpress.XtraBars.BarManager(this.components);
      this.brAddresses = new DevExpress.XtraBars.Bar();
      this.bliAddressAdd = new DevExpress.XtraBars.BarListItem();
      this.bbiAddressRemove = new DevExpress.XtraBars.BarButtonItem();
      this.brContactNumbers = new DevExpress.XtraBars.Bar();
      this.bliContactNumberAdd = new DevExpress.XtraBars.BarListItem();
      this.bbiContactNumberRemove = new DevExpress.XtraBars.BarButtonItem();
      this.bliContactNumberCopy = new DevExpress.XtraBars.BarListItem();
      this.brEmailAddresses = new DevExpress.XtraBars.Bar();
      this.bliEmailAddressAdd = new DevExpress.XtraBars.BarListItem();
      this.bbiEmailAddressRemove = new DevExpress.XtraBars.BarButtonItem();
      this.bliEmailAddressCopy = new DevExpress.XtraBars.BarListItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.bbiDeleteAddress = new DevExpress.XtraBars.BarButtonItem();
      ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcFullContactDetails)).BeginInit();
      this.lcFullContactDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.siAddresses.Properties)).BeginInit();
      this.siAddresses.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gcAddresses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.obsAddresses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvAddresses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ricbAddressType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spContactNumbers.Properties)).BeginInit();
      this.spContactNumbers.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gcContactNumbers)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.obsContactNumbers)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvContactNumbers)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rcbeContactType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rcbeDialingCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rteNumber)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spEmailAddresses.Properties)).BeginInit();
      this.spEmailAddresses.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gcEmailAddresses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.obsEmailAddresses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvEmailAddresses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rcbEMailKind)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciContactNumbers)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciEMailAddresses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.siHorizontal)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.siVertical)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciAddresses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.icLarge)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.icSmall)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bmContactDetails)).BeginInit();
      this.SuspendLayout();
      // 
      // obsView
      // 
      this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.Person);
      // 
      // lcFullContactDetails
      // 
      this.lcFullContactDetails.AllowCustomizationMenu = false;
      this.lcFullContactDetails.Controls.Add(this.siAddresses);
      this.lcFullContactDetails.Controls.Add(this.spContactNumbers);
      this.lcFullContactDetails.Controls.Add(this.spEmailAddresses);
      this.lcFullContactDetails.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lcFullContactDetails.Location = new System.Drawing.Point(0, 0);
      this.lcFullContactDetails.Name = "lcFullContactDetails";
      this.lcFullContactDetails.OptionsView.UseSkinIndents = false;
      this.lcFullContactDetails.Root = this.lcgRoot;
      this.lcFullContactDetails.Size = new System.Drawing.Size(880, 521);
      this.lcFullContactDetails.TabIndex = 2;
      this.lcFullContactDetails.Text = "Contact Details";
      // 
      // siAddresses
      // 
      this.siAddresses.Controls.Add(this.gcAddresses);
      this.siAddresses.Controls.Add(this.sbdcAddresses);
      this.siAddresses.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Addresses", true));
      this.siAddresses.EditValue = "stateIndicator1";
      this.siAddresses.Location = new System.Drawing.Point(5, 23);
      this.siAddresses.Name = "siAddresses";
      this.siAddresses.Properties.ReadOnly = false;
      this.siAddresses.Size = new System.Drawing.Size(870, 92);
      this.siAddresses.StyleController = this.lcFullContactDetails;
      this.siAddresses.TabIndex = 27;
      // 
      // gcAddresses
      // 
      this.gcAddresses.DataSource = this.obsAddresses;
      this.gcAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcAddresses.Location = new System.Drawing.Point(33, 0);
      this.gcAddresses.MainView = this.gvAddresses;
      this.gcAddresses.Name = "gcAddresses";
      this.gcAddresses.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricbAddressType});
      this.gcAddresses.Size = new System.Drawing.Size(837, 92);
      this.gcAddresses.TabIndex = 0;
      this.gcAddresses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAddresses});
      this.gcAddresses.Enter += new System.EventHandler(this.gcAddresses_Enter);
      this.gcAddresses.Leave += new System.EventHandler(this.Selection_Leave);
      // 
      // obsAddresses
      // 
      this.obsAddresses.DataMember = "Addresses";
      this.obsAddresses.DataSource = this.obsView;
      this.obsAddresses.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.obsAddresses_ListChanged);
      this.obsAddresses.PositionChanged += new System.EventHandler(this.obsAddresses_PositionChanged);
      // 
      // gvAddresses
      // 
      this.gvAddresses.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcAType,
            this.colLine1,
            this.colLine2,
            this.colLine3,
            this.colSuburb,
            this.colCity,
            this.colPostalCode});
      this.gvAddresses.GridControl = this.gcAddresses;
      this.gvAddresses.Name = "gvAddresses";
      this.gvAddresses.NewItemRowText = "New";
      this.gvAddresses.OptionsNavigation.UseTabKey = false;
      this.gvAddresses.OptionsView.ShowGroupPanel = false;
      this.gvAddresses.OptionsView.ShowIndicator = false;
      this.gvAddresses.OptionsView.ShowVertLines = false;
      this.gvAddresses.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gvAddresses_InitNewRow);
      this.gvAddresses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvAddresses_KeyDown);
      this.gvAddresses.DoubleClick += new System.EventHandler(this.gvAddresses_DoubleClick);
      // 
      // gcAType
      // 
      this.gcAType.Caption = "Type";
      this.gcAType.ColumnEdit = this.ricbAddressType;
      this.gcAType.FieldName = "Type";
      this.gcAType.Name = "gcAType";
      this.gcAType.Visible = true;
      this.gcAType.VisibleIndex = 0;
      // 
      // ricbAddressType
      // 
      this.ricbAddressType.AutoHeight = false;
      this.ricbAddressType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.ricbAddressType.Name = "ricbAddressType";
      // 
      // colLine1
      // 
      this.colLine1.Caption = "Line 1";
      this.colLine1.FieldName = "Line1Prefixed";
      this.colLine1.Name = "colLine1";
      this.colLine1.OptionsColumn.AllowEdit = false;
      this.colLine1.Visible = true;
      this.colLine1.VisibleIndex = 1;
      // 
      // colLine2
      // 
      this.colLine2.Caption = "Line 2";
      this.colLine2.FieldName = "Line2Prefixed";
      this.colLine2.Name = "colLine2";
      this.colLine2.OptionsColumn.AllowEdit = false;
      this.colLine2.Visible = true;
      this.colLine2.VisibleIndex = 2;
      // 
      // colLine3
      // 
      this.colLine3.Caption = "Line 3";
      this.colLine3.FieldName = "Line3";
      this.colLine3.Name = "colLine3";
      this.colLine3.OptionsColumn.AllowEdit = false;
      this.colLine3.Visible = true;
      this.colLine3.VisibleIndex = 3;
      // 
      // colSuburb
      // 
      this.colSuburb.FieldName = "Suburb";
      this.colSuburb.Name = "colSuburb";
      this.colSuburb.OptionsColumn.AllowEdit = false;
      this.colSuburb.Visible = true;
      this.colSuburb.VisibleIndex = 4;
      // 
      // colCity
      // 
      this.colCity.Caption = "City";
      this.colCity.FieldName = "City";
      this.colCity.Name = "colCity";
      this.colCity.OptionsColumn.AllowEdit = false;
      this.colCity.Visible = true;
      this.colCity.VisibleIndex = 5;
      // 
      // colPostalCode
      // 
      this.colPostalCode.Caption = "Postal Code";
      this.colPostalCode.FieldName = "PostalCode";
      this.colPostalCode.Name = "colPostalCode";
      this.colPostalCode.OptionsColumn.AllowEdit = false;
      this.colPostalCode.Visible = true;
      this.colPostalCode.VisibleIndex = 6;
      // 
      // sbdcAddresses
      // 
      this.sbdcAddresses.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.sbdcAddresses.Appearance.Options.UseBackColor = true;
      this.sbdcAddresses.AutoSize = true;
      this.sbdcAddresses.Dock = System.Windows.Forms.DockStyle.Left;
      this.sbdcAddresses.IsVertical = true;
      this.sbdcAddresses.Location = new System.Drawing.Point(0, 0);
      this.sbdcAddresses.Name = "sbdcAddresses";
      this.sbdcAddresses.Size = new System.Drawing.Size(33, 92);
      this.sbdcAddresses.Text = "standaloneBarDockControl3";
      // 
      // spContactNumbers
      // 
      this.spContactNumbers.Controls.Add(this.gcContactNumbers);
      this.spContactNumbers.Controls.Add(this.sbdcContactNumbers);
      this.spContactNumbers.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ContactNumbers", true));
      this.eepView.SetIconAlignment(this.spContactNumbers, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
      this.spContactNumbers.Location = new System.Drawing.Point(5, 149);
      this.spContactNumbers.Name = "spContactNumbers";
      this.spContactNumbers.Properties.ReadOnly = false;
      this.spContactNumbers.Size = new System.Drawing.Size(430, 367);
      this.spContactNumbers.StyleController = this.lcFullContactDetails;
      this.spContactNumbers.TabIndex = 26;
      // 
      // gcContactNumbers
      // 
      this.gcContactNumbers.DataSource = this.obsContactNumbers;
      this.gcContactNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcContactNumbers.Location = new System.Drawing.Point(33, 0);
      this.gcContactNumbers.MainView = this.gvContactNumbers;
      this.gcContactNumbers.Name = "gcContactNumbers";
      this.gcContactNumbers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rcbeContactType,
            this.rteNumber,
            this.rcbeDialingCode});
      this.gcContactNumbers.Size = new System.Drawing.Size(397, 367);
      this.gcContactNumbers.TabIndex = 0;
      this.gcContactNumbers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvContactNumbers});
      this.gcContactNumbers.Enter += new System.EventHandler(this.gcContactNumbers_Enter);
      this.gcContactNumbers.Leave += new System.EventHandler(this.Selection_Leave);
      // 
      // obsContactNumbers
      // 
      this.obsContactNumbers.DataMember = "ContactNumbers";
      this.obsContactNumbers.DataSource = this.obsView;
      this.obsContactNumbers.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.obsContactNumbers_ListChanged);
      this.obsContactNumbers.PositionChanged += new System.EventHandler(this.obsContactNumbers_PositionChanged);
      // 
      // gvContactNumbers
      // 
      this.gvContactNumbers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType,
            this.colDiallingCode,
            this.colNumber});
      this.gvContactNumbers.GridControl = this.gcContactNumbers;
      this.gvContactNumbers.Name = "gvContactNumbers";
      this.gvContactNumbers.NewItemRowText = "New";
      this.gvContactNumbers.OptionsNavigation.UseTabKey = false;
      this.gvContactNumbers.OptionsView.ShowGroupPanel = false;
      this.gvContactNumbers.OptionsView.ShowIndicator = false;
      this.gvContactNumbers.OptionsView.ShowVertLines = false;
      this.gvContactNumbers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvContactNumbers_KeyDown);
      // 
      // colType
      // 
      this.colType.Caption = "Type";
      this.colType.ColumnEdit = this.rcbeContactType;
      this.colType.FieldName = "Type";
      this.colType.Name = "colType";
      this.colType.Visible = true;
      this.colType.VisibleIndex = 0;
      this.colType.Width = 86;
      // 
      // rcbeContactType
      // 
      this.rcbeContactType.AutoHeight = false;
      this.rcbeContactType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.rcbeContactType.Name = "rcbeContactType";
      this.rcbeContactType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // colDiallingCode
      // 
      this.colDiallingCode.Caption = "Dialing Code";
      this.colDiallingCode.ColumnEdit = this.rcbeDialingCode;
      this.colDiallingCode.FieldName = "DialingCode";
      this.colDiallingCode.MinWidth = 80;
      this.colDiallingCode.Name = "colDiallingCode";
      this.colDiallingCode.Visible = true;
      this.colDiallingCode.VisibleIndex = 1;
      this.colDiallingCode.Width = 80;
      // 
      // rcbeDialingCode
      // 
      this.rcbeDialingCode.AutoHeight = false;
      this.rcbeDialingCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.rcbeDialingCode.Name = "rcbeDialingCode";
      this.rcbeDialingCode.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.rcbeDialingCode.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.rcbeDialingCode_ParseEditValue);
      this.rcbeDialingCode.Leave += new System.EventHandler(this.PostOnLeave);
      // 
      // colNumber
      // 
      this.colNumber.Caption = "Number";
      this.colNumber.ColumnEdit = this.rteNumber;
      this.colNumber.FieldName = "Number";
      this.colNumber.Name = "colNumber";
      this.colNumber.Visible = true;
      this.colNumber.VisibleIndex = 2;
      this.colNumber.Width = 227;
      // 
      // rteNumber
      // 
      this.rteNumber.Mask.EditMask = "\\d+";
      this.rteNumber.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
      this.rteNumber.Mask.ShowPlaceHolders = false;
      this.rteNumber.Name = "rteNumber";
      this.rteNumber.Leave += new System.EventHandler(this.PostOnLeave);
      // 
      // sbdcContactNumbers
      // 
      this.sbdcContactNumbers.AutoSize = true;
      this.sbdcContactNumbers.Dock = System.Windows.Forms.DockStyle.Left;
      this.sbdcContactNumbers.IsVertical = true;
      this.sbdcContactNumbers.Location = new System.Drawing.Point(0, 0);
      this.sbdcContactNumbers.Name = "sbdcContactNumbers";
      this.sbdcContactNumbers.Size = new System.Drawing.Size(33, 367);
      this.sbdcContactNumbers.Text = "standaloneBarDockControl2";
      // 
      // spEmailAddresses
      // 
      this.spEmailAddresses.Controls.Add(this.gcEmailAddresses);
      this.spEmailAddresses.Controls.Add(this.sbdcEmailAddresses);
      this.spEmailAddresses.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "EmailAddresses", true));
      this.eepView.SetIconAlignment(this.spEmailAddresses, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
      this.spEmailAddresses.Location = new System.Drawing.Point(451, 149);
      this.spEmailAddresses.Name = "spEmailAddresses";
      this.spEmailAddresses.Properties.ReadOnly = false;
      this.spEmailAddresses.Size = new System.Drawing.Size(424, 367);
      this.spEmailAddresses.StyleController = this.lcFullContactDetails;
      this.spEmailAddresses.TabIndex = 3;
      // 
      // gcEmailAddresses
      // 
      this.gcEmailAddresses.DataSource = this.obsEmailAddresses;
      this.gcEmailAddresses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcEmailAddresses.Location = new System.Drawing.Point(33, 0);
      this.gcEmailAddresses.MainView = this.gvEmailAddresses;
      this.gcEmailAddresses.Name = "gcEmailAddresses";
      this.gcEmailAddresses.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rcbEMailKind});
      this.gcEmailAddresses.Size = new System.Drawing.Size(391, 367);
      this.gcEmailAddresses.TabIndex = 0;
      this.gcEmailAddresses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEmailAddresses});
      this.gcEmailAddresses.Enter += new System.EventHandler(this.gcEmailAddresses_Enter);
      this.gcEmailAddresses.Leave += new System.EventHandler(this.Selection_Leave);
      // 
      // obsEmailAddresses
      // 
      this.obsEmailAddresses.DataMember = "EmailAddresses";
      this.obsEmailAddresses.DataSource = this.obsView;
      this.obsEmailAddresses.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.obsEmailAddresses_ListChanged);
      this.obsEmailAddresses.PositionChanged += new System.EventHandler(this.obsEmailAddresses_PositionChanged);
      // 
      // gvEmailAddresses
      // 
      this.gvEmailAddresses.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKind,
            this.colAddress});
      this.gvEmailAddresses.GridControl = this.gcEmailAddresses;
      this.gvEmailAddresses.Name = "gvEmailAddresses";
      this.gvEmailAddresses.NewItemRowText = "New";
      this.gvEmailAddresses.OptionsNavigation.UseTabKey = false;
      this.gvEmailAddresses.OptionsView.ShowGroupPanel = false;
      this.gvEmailAddresses.OptionsView.ShowIndicator = false;
      this.gvEmailAddresses.OptionsView.ShowVertLines = false;
      this.gvEmailAddresses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvEmailAddresses_KeyDown);
      // 
      // colKind
      // 
      this.colKind.Caption = "Type";
      this.colKind.ColumnEdit = this.rcbEMailKind;
      this.colKind.FieldName = "Type";
      this.colKind.Name = "colKind";
      this.colKind.Visible = true;
      this.colKind.VisibleIndex = 0;
      this.colKind.Width = 110;
      // 
      // rcbEMailKind
      // 
      this.rcbEMailKind.AutoHeight = false;
      this.rcbEMailKind.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.rcbEMailKind.Name = "rcbEMailKind";
      this.rcbEMailKind.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // colAddress
      // 
      this.colAddress.Caption = "Address";
      this.colAddress.FieldName = "Address";
      this.colAddress.Name = "colAddress";
      this.colAddress.Visible = true;
      this.colAddress.VisibleIndex = 1;
      this.colAddress.Width = 316;
      // 
      // sbdcEmailAddresses
      // 
      this.sbdcEmailAddresses.AutoSize = true;
      this.sbdcEmailAddresses.Dock = System.Windows.Forms.DockStyle.Left;
      this.sbdcEmailAddresses.IsVertical = true;
      this.sbdcEmailAddresses.Location = new System.Drawing.Point(0, 0);
      this.sbdcEmailAddresses.Name = "sbdcEmailAddresses";
      this.sbdcEmailAddresses.Size = new System.Drawing.Size(33, 367);
      this.sbdcEmailAddresses.Text = "standaloneBarDockControl1";
      // 
      // lcgRoot
      // 
      this.lcgRoot.AllowDrawBackground = false;
      this.lcgRoot.CustomizationFormText = "Root";
      this.lcgRoot.GroupBordersVisible = false;
      this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciContactNumbers,
            this.lciEMailAddresses,
            this.siHorizontal,
            this.siVertical,
            this.lciAddresses});
      this.lcgRoot.Location = new System.Drawing.Point(0, 0);
      this.lcgRoot.Name = "Root";
      this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
      this.lcgRoot.Size = new System.Drawing.Size(880, 521);
      this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.lcgRoot.Text = "Root";
      this.lcgRoot.TextVisible = false;
      // 
      // lciContactNumbers
      // 
      this.lciContactNumbers.Control = this.spContactNumbers;
      this.lciContactNumbers.CustomizationFormText = "Contact Numbers";
      this.lciContactNumbers.Location = new System.Drawing.Point(0, 126);
      this.lciContactNumbers.Name = "lciContactNumbers";
      this.lciContactNumbers.Size = new System.Drawing.Size(440, 395);
      this.lciContactNumbers.Text = "Contact Numbers";
      this.lciContactNumbers.TextLocation = DevExpress.Utils.Locations.Top;
      this.lciContactNumbers.TextSize = new System.Drawing.Size(83, 13);
      this.lciContactNumbers.TextToControlDistance = 5;
      // 
      // lciEMailAddresses
      // 
      this.lciEMailAddresses.Control = this.spEmailAddresses;
      this.lciEMailAddresses.CustomizationFormText = "E-mail Addresses";
      this.lciEMailAddresses.Location = new System.Drawing.Point(446, 126);
      this.lciEMailAddresses.Name = "lciEMailAddresses";
      this.lciEMailAddresses.Size = new System.Drawing.Size(434, 395);
      this.lciEMailAddresses.Text = "E-mail Addresses";
      this.lciEMailAddresses.TextLocation = DevExpress.Utils.Locations.Top;
      this.lciEMailAddresses.TextSize = new System.Drawing.Size(83, 13);
      this.lciEMailAddresses.TextToControlDistance = 5;
      // 
      // siHorizontal
      // 
      this.siHorizontal.AllowHotTrack = true;
      this.siHorizontal.CustomizationFormText = "siHorizontal";
      this.siHorizontal.Location = new System.Drawing.Point(0, 120);
      this.siHorizontal.Name = "siHorizontal";
      this.siHorizontal.Size = new System.Drawing.Size(880, 6);
      // 
      // siVertical
      // 
      this.siVertical.AllowHotTrack = true;
      this.siVertical.CustomizationFormText = "siVertical";
      this.siVertical.Location = new System.Drawing.Point(440, 126);
      this.siVertical.Name = "siVertical";
      this.siVertical.Size = new System.Drawing.Size(6, 395);
      // 
      // lciAddresses
      // 
      this.lciAddresses.Control = this.siAddresses;
      this.lciAddresses.CustomizationFormText = "Addresses";
      this.lciAddresses.Location = new System.Drawing.Point(0, 0);
      this.lciAddresses.Name = "lciAddresses";
      this.lciAddresses.Size = new System.Drawing.Size(880, 120);
      this.lciAddresses.Text = "Addresses";
      this.lciAddresses.TextLocation = DevExpress.Utils.Locations.Top;
      this.lciAddresses.TextSize = new System.Drawing.Size(83, 13);
      this.lciAddresses.TextToControlDistance = 5;
      this.lciAddresses.Hidden += new System.EventHandler(this.lciAddresses_Hidden);
      // 
      // gcSmokerStatus
      // 
      this.gcSmokerStatus.Caption = "Smoker Status";
      this.gcSmokerStatus.FieldName = "Description";
      this.gcSmokerStatus.Name = "gcSmokerStatus";
      this.gcSmokerStatus.OptionsColumn.ShowCaption = false;
      this.gcSmokerStatus.Visible = true;
      this.gcSmokerStatus.VisibleIndex = 0;
      // 
      // gcolMaritalStatus
      // 
      this.gcolMaritalStatus.Caption = "Race";
      this.gcolMaritalStatus.FieldName = "Description";
      this.gcolMaritalStatus.Name = "gcolMaritalStatus";
      this.gcolMaritalStatus.OptionsColumn.ShowCaption = false;
      this.gcolMaritalStatus.Visible = true;
      this.gcolMaritalStatus.VisibleIndex = 0;
      // 
      // gridColumn1
      // 
      this.gridColumn1.Caption = "Marital Status";
      this.gridColumn1.FieldName = "Name";
      this.gridColumn1.Name = "gridColumn1";
      this.gridColumn1.OptionsColumn.ShowCaption = false;
      this.gridColumn1.Visible = true;
      this.gridColumn1.VisibleIndex = 0;
      // 
      // grdColLanguage
      // 
      this.grdColLanguage.Caption = "Language";
      this.grdColLanguage.FieldName = "Name";
      this.grdColLanguage.Name = "grdColLanguage";
      this.grdColLanguage.OptionsColumn.AllowEdit = false;
      this.grdColLanguage.OptionsColumn.ReadOnly = true;
      this.grdColLanguage.OptionsColumn.ShowCaption = false;
      this.grdColLanguage.Visible = true;
      this.grdColLanguage.VisibleIndex = 0;
      // 
      // icLarge
      // 
      this.icLarge.ImageSize = new System.Drawing.Size(32, 32);
      this.icLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icLarge.ImageStream")));
      this.icLarge.TransparentColor = System.Drawing.Color.White;
      this.icLarge.Images.SetKeyName(49, "FileSaveAs_32.png");
      // 
      // icSmall
      // 
      this.icSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icSmall.ImageStream")));
      this.icSmall.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // bmContactDetails
      // 
      this.bmContactDetails.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.brAddresses,
            this.brContactNumbers,
            this.brEmailAddresses});
      this.bmContactDetails.DockControls.Add(this.barDockControlTop);
      this.bmContactDetails.DockControls.Add(this.barDockControlBottom);
      this.bmContactDetails.DockControls.Add(this.barDockControlLeft);
      this.bmContactDetails.DockControls.Add(this.barDockControlRight);
      this.bmContactDetails.DockControls.Add(this.sbdcEmailAddresses);
      this.bmContactDetails.DockControls.Add(this.sbdcContactNumbers);
      this.bmContactDetails.DockControls.Add(this.sbdcAddresses);
      this.bmContactDetails.Form = this;
      this.bmContactDetails.Images = this.icSmall;
      this.bmContactDetails.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bliAddressAdd,
            this.bbiDeleteAddress,
            this.bbiAddressRemove,
            this.bliContactNumberAdd,
            this.bbiContactNumberRemove,
            this.bliContactNumberCopy,
            this.bliEmailAddressAdd,
            this.bbiEmailAddressRemove,
            this.bliEmailAddressCopy});
      this.bmContactDetails.MaxItemId = 11;
      this.bmContactDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmContactDetails_ItemClick);
      // 
      // brAddresses
      // 
      this.brAddresses.BarName = "Addresses";
      this.brAddresses.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
      this.brAddresses.DockCol = 0;
      this.brAddresses.DockRow = 0;
      this.brAddresses.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
      this.brAddresses.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bliAddressAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddressRemove)});
      this.brAddresses.OptionsBar.AllowCollapse = true;
      this.brAddresses.OptionsBar.AllowDelete = true;
      this.brAddresses.OptionsBar.AllowQuickCustomization = false;
      this.brAddresses.OptionsBar.DisableClose = true;
      this.brAddresses.OptionsBar.DisableCustomization = true;
      this.brAddresses.OptionsBar.DrawDragBorder = false;
      this.brAddresses.OptionsBar.MultiLine = true;
      this.brAddresses.OptionsBar.RotateWhenVertical = false;
      this.brAddresses.StandaloneBarDockControl = this.sbdcAddresses;
      this.brAddresses.Text = "Address";
      // 
      // bliAddressAdd
      // 
      this.bliAddressAdd.Caption = "Add";
      this.bliAddressAdd.Id = 1;
      this.bliAddressAdd.ImageIndex = 0;
      this.bliAddressAdd.Name = "bliAddressAdd";
      this.bliAddressAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
      this.bliAddressAdd.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.bliAddressAdd_ListItemClick);
      // 
      // bbiAddressRemove
      // 
      this.bbiAddressRemove.Caption = "Remove";
      this.bbiAddressRemove.Id = 3;
      this.bbiAddressRemove.ImageIndex = 1;
      this.bbiAddressRemove.Name = "bbiAddressRemove";
      this.bbiAddressRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddressRemove_ItemClick);
      // 
      // brContactNumbers
      // 
      this.brContactNumbers.BarName = "Contact Numbers";
      this.brContactNumbers.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
      this.brContactNumbers.DockCol = 0;
      this.brContactNumbers.DockRow = 0;
      this.brContactNumbers.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
      this.brContactNumbers.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bliContactNumberAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiContactNumberRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.bliContactNumberCopy)});
      this.brContactNumbers.OptionsBar.AllowCollapse = true;
      this.brContactNumbers.OptionsBar.AllowDelete = true;
      this.brContactNumbers.OptionsBar.AllowQuickCustomization = false;
      this.brContactNumbers.OptionsBar.DisableClose = true;
      this.brContactNumbers.OptionsBar.DisableCustomization = true;
      this.brContactNumbers.OptionsBar.DrawDragBorder = false;
      this.brContactNumbers.OptionsBar.RotateWhenVertical = false;
      this.brContactNumbers.StandaloneBarDockControl = this.sbdcContactNumbers;
      this.brContactNumbers.Text = "Contact Numbers";
      // 
      // bliContactNumberAdd
      // 
      this.bliContactNumberAdd.Caption = "Add";
      this.bliContactNumberAdd.Id = 5;
      this.bliContactNumberAdd.ImageIndex = 0;
      this.bliContactNumberAdd.Name = "bliContactNumberAdd";
      this.bliContactNumberAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
      this.bliContactNumberAdd.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.bliContactNumberAdd_ListItemClick);
      // 
      // bbiContactNumberRemove
      // 
      this.bbiContactNumberRemove.Caption = "Remove";
      this.bbiContactNumberRemove.Id = 6;
      this.bbiContactNumberRemove.ImageIndex = 1;
      this.bbiContactNumberRemove.Name = "bbiContactNumberRemove";
      this.bbiContactNumberRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiContactNumberRemove_ItemClick);
      // 
      // bliContactNumberCopy
      // 
      this.bliContactNumberCopy.Caption = "Copy";
      this.bliContactNumberCopy.Id = 7;
      this.bliContactNumberCopy.ImageIndex = 2;
      this.bliContactNumberCopy.Name = "bliContactNumberCopy";
      this.bliContactNumberCopy.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
      this.bliContactNumberCopy.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.bliContactNumberCopy_ListItemClick);
      // 
      // brEmailAddresses
      // 
      this.brEmailAddresses.BarName = "E-mail Addresses";
      this.brEmailAddresses.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
      this.brEmailAddresses.DockCol = 0;
      this.brEmailAddresses.DockRow = 0;
      this.brEmailAddresses.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
      this.brEmailAddresses.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bliEmailAddressAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEmailAddressRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.bliEmailAddressCopy)});
      this.brEmailAddresses.OptionsBar.AllowCollapse = true;
      this.brEmailAddresses.OptionsBar.AllowDelete = true;
      this.brEmailAddresses.OptionsBar.AllowQuickCustomization = false;
      this.brEmailAddresses.OptionsBar.DisableClose = true;
      this.brEmailAddresses.OptionsBar.DisableCustomization = true;
      this.brEmailAddresses.OptionsBar.DrawDragBorder = false;
      this.brEmailAddresses.OptionsBar.RotateWhenVertical = false;
      this.brEmailAddresses.StandaloneBarDockControl = this.sbdcEmailAddresses;
      this.brEmailAddresses.Text = "E-mail Addresses";
      // 
      // bliEmailAddressAdd
      // 
      this.bliEmailAddressAdd.Caption = "Add";
      this.bliEmailAddressAdd.Id = 8;
      this.bliEmailAddressAdd.ImageIndex = 0;
      this.bliEmailAddressAdd.Name = "bliEmailAddressAdd";
      this.bliEmailAddressAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
      this.bliEmailAddressAdd.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.bliEmailAddressAdd_ListItemClick);
      // 
      // bbiEmailAddressRemove
      // 
      this.bbiEmailAddressRemove.Caption = "Remove";
      this.bbiEmailAddressRemove.Id = 9;
      this.bbiEmailAddressRemove.ImageIndex = 1;
      this.bbiEmailAddressRemove.Name = "bbiEmailAddressRemove";
      this.bbiEmailAddressRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEmailAddressRemove_ItemClick);
      // 
      // bliEmailAddressCopy
      // 
      this.bliEmailAddressCopy.Caption = "Copy";
      this.bliEmailAddressCopy.Id = 10;
      this.bliEmailAddressCopy.ImageIndex = 2;
      this.bliEmailAddressCopy.Name = "bliEmailAddressCopy";
      this.bliEmailAddressCopy.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
      this.bliEmailAddressCopy.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.bliEmailAddressCopy_ListItemClick);
      // 
      // bbiDeleteAddress
      // 
      this.bbiDeleteAddress.Caption = "Delete";
      this.bbiDeleteAddress.Id = 2;
      this.bbiDeleteAddress.Name = "bbiDeleteAddress";
      // 
      // ContactDetailsView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lcFullContactDetails);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "ContactDetailsView";
      this.Size = new System.Drawing.Size(880, 521);
      ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcFullContactDetails)).EndInit();
      this.lcFullContactDetails.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.siAddresses.Properties)).EndInit();
      this.siAddresses.ResumeLayout(false);
      this.siAddresses.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gcAddresses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.obsAddresses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvAddresses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ricbAddressType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spContactNumbers.Properties)).EndInit();
      this.spContactNumbers.ResumeLayout(false);
      this.spContactNumbers.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gcContactNumbers)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.obsContactNumbers)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvContactNumbers)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rcbeContactType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rcbeDialingCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rteNumber)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spEmailAddresses.Properties)).EndInit();
      this.spEmailAddresses.ResumeLayout(false);
      this.spEmailAddresses.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gcEmailAddresses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.obsEmailAddresses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvEmailAddresses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rcbEMailKind)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciContactNumbers)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciEMailAddresses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.siHorizontal)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.siVertical)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lciAddresses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.icLarge)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.icSmall)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bmContactDetails)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
