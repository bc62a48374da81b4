namespace EvvaRex.SalesGear.Windows.Work
{
  partial class WorkListView
  {
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(WorkListView));
      colCanLoad = new DevExpress.XtraGrid.Columns.GridColumn();
      gcWorkItems = new DevExpress.XtraGrid.GridControl();
      gvWork = new DevExpress.XtraGrid.Views.Grid.GridView();
      gcType = new DevExpress.XtraGrid.Columns.GridColumn();
      rpeType = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
      colWorkNumber = new DevExpress.XtraGrid.Columns.GridColumn();
      colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
      colSaveDate = new DevExpress.XtraGrid.Columns.GridColumn();
      deSaveDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
      colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
      cbCategory = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      colState = new DevExpress.XtraGrid.Columns.GridColumn();
      cbState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
      icState = new DevExpress.Utils.ImageCollection(components);
      colPrimaryParty = new DevExpress.XtraGrid.Columns.GridColumn();
      colFreezeCode = new DevExpress.XtraGrid.Columns.GridColumn();
      icType = new DevExpress.Utils.ImageCollection(components);
      itemStatesBindingSource = new System.Windows.Forms.BindingSource(components);
      categoriesBindingSource = new System.Windows.Forms.BindingSource(components);
      bmWorkItem = new DevExpress.XtraBars.BarManager(components);
      barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      bbiExplore = new DevExpress.XtraBars.BarButtonItem();
      pmWorkItem = new DevExpress.XtraBars.PopupMenu(components);
      ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcWorkItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvWork)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rpeType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.deSaveDate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.deSaveDate.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbCategory)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbState)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.icState)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.icType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemStatesBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.categoriesBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bmWorkItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pmWorkItem)).BeginInit();
      this.SuspendLayout();
      // 
      // obsView
      // 
      this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.WorkItems.BaseWorkItem);
      // 
      // colCanLoad
      // 
      this.colCanLoad.FieldName = "CanLoad";
      this.colCanLoad.Name = "colCanLoad";
      // 
      // gcWorkItems
      // 
      this.gcWorkItems.DataSource = this.obsView;
      this.gcWorkItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gcWorkItems.Location = new System.Drawing.Point(0, 0);
      this.gcWorkItems.MainView = this.gvWork;
      this.gcWorkItems.Name = "gcWorkItems";
      this.gcWorkItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.deSaveDate,
            this.rpeType,
            this.cbState,
            this.cbCategory});
      this.gcWorkItems.ShowOnlyPredefinedDetails = true;
      this.gcWorkItems.Size = new System.Drawing.Size(571, 316);
      this.gcWorkItems.TabIndex = 0;
      this.gcWorkItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvWork});
      // 
      // gvWork
      // 
      this.gvWork.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.gvWork.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcType,
            this.colWorkNumber,
            this.colDescription,
            this.colSaveDate,
            this.colCategory,
            this.colState,
            this.colCanLoad,
            this.colPrimaryParty,
            this.colFreezeCode});
      this.gvWork.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
      styleFormatCondition1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Strikeout);
      styleFormatCondition1.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
      styleFormatCondition1.Appearance.Options.UseForeColor = true;
      styleFormatCondition1.ApplyToRow = true;
      styleFormatCondition1.Column = this.colCanLoad;
      styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
      styleFormatCondition1.Value1 = false;
      this.gvWork.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
      this.gvWork.GridControl = this.gcWorkItems;
      this.gvWork.GroupCount = 1;
      this.gvWork.GroupFormat = "[#image]{1} {2}";
      this.gvWork.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Description", null, "({0} items)")});
      this.gvWork.Name = "gvWork";
      this.gvWork.OptionsBehavior.Editable = false;
      this.gvWork.OptionsDetail.EnableMasterViewMode = false;
      this.gvWork.OptionsLayout.LayoutVersion = "1";
      this.gvWork.OptionsSelection.MultiSelect = true;
      this.gvWork.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
      this.gvWork.OptionsView.ShowGroupedColumns = true;
      this.gvWork.OptionsView.ShowGroupPanel = false;
      this.gvWork.OptionsView.ShowIndicator = false;
      this.gvWork.OptionsView.ShowVertLines = false;
      this.gvWork.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSaveDate, DevExpress.Data.ColumnSortOrder.Descending)});
      this.gvWork.VertScrollTipFieldName = "SaveDate";
      this.gvWork.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvWork_CustomDrawCell);
      this.gvWork.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gvWork_ShowGridMenu);
      this.gvWork.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvWork_SelectionChanged);
      this.gvWork.EndSorting += new System.EventHandler(this.gvWork_EndSorting);
      this.gvWork.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvWork_FocusedRowChanged);
      this.gvWork.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvWork_FocusedColumnChanged);
      this.gvWork.ShowFilterPopupCheckedListBox += new DevExpress.XtraGrid.Views.Grid.FilterPopupCheckedListBoxEventHandler(this.gvWork_ShowFilterPopupCheckedListBox);
      this.gvWork.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gvWork_CustomColumnSort);
      this.gvWork.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvWork_CustomUnboundColumnData);
      this.gvWork.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvWork_KeyDown);
      this.gvWork.DoubleClick += new System.EventHandler(this.gvWork_DoubleClick);
      // 
      // gcType
      // 
      this.gcType.Caption = "Type";
      this.gcType.ColumnEdit = this.rpeType;
      this.gcType.FieldName = "gcType";
      this.gcType.Name = "gcType";
      this.gcType.OptionsColumn.FixedWidth = true;
      this.gcType.OptionsColumn.ShowCaption = false;
      this.gcType.UnboundType = DevExpress.Data.UnboundColumnType.Object;
      this.gcType.Visible = true;
      this.gcType.VisibleIndex = 0;
      this.gcType.Width = 20;
      // 
      // rpeType
      // 
      this.rpeType.Name = "rpeType";
      // 
      // colWorkNumber
      // 
      this.colWorkNumber.AppearanceCell.Options.UseTextOptions = true;
      this.colWorkNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.colWorkNumber.Caption = "#";
      this.colWorkNumber.DisplayFormat.FormatString = "00000";
      this.colWorkNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.colWorkNumber.FieldName = "WorkNumber";
      this.colWorkNumber.Name = "colWorkNumber";
      this.colWorkNumber.OptionsColumn.FixedWidth = true;
      this.colWorkNumber.Visible = true;
      this.colWorkNumber.VisibleIndex = 1;
      this.colWorkNumber.Width = 50;
      // 
      // colDescription
      // 
      this.colDescription.Caption = "Description";
      this.colDescription.FieldName = "Description";
      this.colDescription.Name = "colDescription";
      this.colDescription.Visible = true;
      this.colDescription.VisibleIndex = 2;
      this.colDescription.Width = 65;
      // 
      // colSaveDate
      // 
      this.colSaveDate.Caption = "Last Saved";
      this.colSaveDate.ColumnEdit = this.deSaveDate;
      this.colSaveDate.FieldName = "SaveDate";
      this.colSaveDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateRange;
      this.colSaveDate.Name = "colSaveDate";
      this.colSaveDate.OptionsColumn.FixedWidth = true;
      this.colSaveDate.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.DateSmart;
      this.colSaveDate.Visible = true;
      this.colSaveDate.VisibleIndex = 3;
      this.colSaveDate.Width = 100;
      // 
      // deSaveDate
      // 
      this.deSaveDate.AutoHeight = false;
      this.deSaveDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.deSaveDate.Name = "deSaveDate";
      // 
      // deSaveDate.VistaTimeProperties
      // 
      this.deSaveDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      // 
      // colCategory
      // 
      this.colCategory.Caption = "Category";
      this.colCategory.ColumnEdit = this.cbCategory;
      this.colCategory.FieldName = "Category";
      this.colCategory.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
      this.colCategory.Name = "colCategory";
      this.colCategory.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colCategory.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colCategory.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
      this.colCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      this.colCategory.Visible = true;
      this.colCategory.VisibleIndex = 4;
      this.colCategory.Width = 71;
      // 
      // cbCategory
      // 
      this.cbCategory.AutoHeight = false;
      this.cbCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cbCategory.Name = "cbCategory";
      // 
      // colState
      // 
      this.colState.Caption = "Status";
      this.colState.ColumnEdit = this.cbState;
      this.colState.FieldName = "State";
      this.colState.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
      this.colState.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
      this.colState.Name = "colState";
      this.colState.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colState.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colState.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
      this.colState.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      this.colState.Visible = true;
      this.colState.VisibleIndex = 5;
      this.colState.Width = 80;
      // 
      // cbState
      // 
      this.cbState.AutoHeight = false;
      this.cbState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cbState.Name = "cbState";
      this.cbState.SmallImages = this.icState;
      // 
      // icState
      // 
      this.icState.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icState.ImageStream")));
      this.icState.Images.SetKeyName(1, "Calculator_16.png");
      this.icState.Images.SetKeyName(3, "AcceptInvitation_16.png");
      this.icState.Images.SetKeyName(4, "TableOfContentsUpdate_16.png");
      this.icState.Images.SetKeyName(5, "SendStatusReport_16.png");
      this.icState.Images.SetKeyName(6, "BlackAndWhiteDontShow_16.png");
      // 
      // colPrimaryParty
      // 
      this.colPrimaryParty.Caption = "Primary Client";
      this.colPrimaryParty.FieldName = "PrimaryParty";
      this.colPrimaryParty.Name = "colPrimaryParty";
      this.colPrimaryParty.Visible = true;
      this.colPrimaryParty.VisibleIndex = 6;
      this.colPrimaryParty.Width = 100;
      // 
      // colFreezeCode
      // 
      this.colFreezeCode.FieldName = "FreezeCode";
      this.colFreezeCode.Name = "colFreezeCode";
      this.colFreezeCode.Visible = true;
      this.colFreezeCode.VisibleIndex = 7;
      this.colFreezeCode.Width = 85;
      // 
      // icType
      // 
      this.icType.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icType.ImageStream")));
      // 
      // itemStatesBindingSource
      // 
      this.itemStatesBindingSource.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.WorkItems.Info.ItemStates);
      // 
      // categoriesBindingSource
      // 
      this.categoriesBindingSource.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos);
      // 
      // bmWorkItem
      // 
      this.bmWorkItem.DockControls.Add(this.barDockControlTop);
      this.bmWorkItem.DockControls.Add(this.barDockControlBottom);
      this.bmWorkItem.DockControls.Add(this.barDockControlLeft);
      this.bmWorkItem.DockControls.Add(this.barDockControlRight);
      this.bmWorkItem.Form = this;
      this.bmWorkItem.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiExplore});
      this.bmWorkItem.MaxItemId = 1;
      // 
      // bbiExplore
      // 
      this.bbiExplore.Caption = "Explore";
      this.bbiExplore.Id = 0;
      this.bbiExplore.Name = "bbiExplore";
      this.bbiExplore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExplore_ItemClick);
      // 
      // pmWorkItem
      // 
      this.pmWorkItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExplore, true)});
      this.pmWorkItem.Manager = this.bmWorkItem;
      this.pmWorkItem.Name = "pmWorkItem";
      // 
      // WorkListView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gcWorkItems);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "WorkListView";
      this.Size = new System.Drawing.Size(571, 316);
      ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gcWorkItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvWork)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rpeType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.deSaveDate.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.deSaveDate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbCategory)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbState)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.icState)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.icType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.itemStatesBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.categoriesBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bmWorkItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pmWorkItem)).EndInit();
      this.ResumeLayout(false);

    }

    private DevExpress.XtraGrid.GridControl gcWorkItems;
    private DevExpress.XtraGrid.Views.Grid.GridView gvWork;
    private DevExpress.XtraGrid.Columns.GridColumn colDescription;
    private DevExpress.XtraGrid.Columns.GridColumn colSaveDate;
    private DevExpress.XtraGrid.Columns.GridColumn colCategory;
    private DevExpress.XtraGrid.Columns.GridColumn colState;
    private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit deSaveDate;
    private DevExpress.XtraGrid.Columns.GridColumn gcType;
    private DevExpress.Utils.ImageCollection icType;
    private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit rpeType;
    private DevExpress.XtraGrid.Columns.GridColumn colWorkNumber;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cbState;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbCategory;
    private System.Windows.Forms.BindingSource itemStatesBindingSource;
    private System.Windows.Forms.BindingSource categoriesBindingSource;
    private DevExpress.XtraBars.BarManager bmWorkItem;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem bbiExplore;
    private DevExpress.XtraBars.PopupMenu pmWorkItem;
    private DevExpress.Utils.ImageCollection icState;
    private DevExpress.XtraGrid.Columns.GridColumn colCanLoad;
    private DevExpress.XtraGrid.Columns.GridColumn colPrimaryParty;
    private DevExpress.XtraGrid.Columns.GridColumn colFreezeCode;
  }
}
