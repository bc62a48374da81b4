namespace EvvaRex.SalesGear.Windows.Work
{
    partial class SubmissionListView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition11 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.colCanLoad = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSubmissions = new DevExpress.XtraGrid.GridControl();
            this.gvSubmission = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colWorkNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbCategory = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbSubmissionStates = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colPrimaryParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQueuedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deQueuedDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colSentDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deSentDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSubmissions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubmission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubmissionStates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deQueuedDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deQueuedDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentDate.VistaTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.WorkItems.Submission);
            // 
            // colCanLoad
            // 
            this.colCanLoad.FieldName = "WorkItem.CanLoad";
            this.colCanLoad.Name = "colCanLoad";
            // 
            // gcSubmissions
            // 
            this.gcSubmissions.DataSource = this.obsView;
            this.gcSubmissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSubmissions.Location = new System.Drawing.Point(0, 0);
            this.gcSubmissions.MainView = this.gvSubmission;
            this.gcSubmissions.Name = "gcSubmissions";
            this.gcSubmissions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cbCategory,
            this.cbSubmissionStates,
            this.deQueuedDate,
            this.deSentDate});
            this.gcSubmissions.ShowOnlyPredefinedDetails = true;
            this.gcSubmissions.Size = new System.Drawing.Size(671, 369);
            this.gcSubmissions.TabIndex = 2;
            this.gcSubmissions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubmission});
            // 
            // gvSubmission
            // 
            this.gvSubmission.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvSubmission.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colWorkNumber,
            this.colDescription,
            this.colCategory,
            this.colState,
            this.colCanLoad,
            this.colPrimaryParty,
            this.colQueuedDate,
            this.colSentDate});
            this.gvSubmission.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            styleFormatCondition11.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            styleFormatCondition11.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            styleFormatCondition11.Appearance.Options.UseForeColor = true;
            styleFormatCondition11.ApplyToRow = true;
            styleFormatCondition11.Column = this.colCanLoad;
            styleFormatCondition11.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition11.Value1 = false;
            this.gvSubmission.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition11});
            this.gvSubmission.GridControl = this.gcSubmissions;
            this.gvSubmission.GroupFormat = "[#image]{1} {2}";
            this.gvSubmission.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Description", null, "({0} items)")});
            this.gvSubmission.Name = "gvSubmission";
            this.gvSubmission.OptionsBehavior.Editable = false;
            this.gvSubmission.OptionsDetail.EnableMasterViewMode = false;
            this.gvSubmission.OptionsLayout.LayoutVersion = "1";
            this.gvSubmission.OptionsSelection.MultiSelect = true;
            this.gvSubmission.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.gvSubmission.OptionsView.ShowGroupedColumns = true;
            this.gvSubmission.OptionsView.ShowGroupPanel = false;
            this.gvSubmission.OptionsView.ShowIndicator = false;
            this.gvSubmission.OptionsView.ShowVertLines = false;
            this.gvSubmission.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colQueuedDate, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSentDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvSubmission.VertScrollTipFieldName = "SaveDate";
            this.gvSubmission.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gvSubmission_CustomColumnSort);
            // 
            // colWorkNumber
            // 
            this.colWorkNumber.AppearanceCell.Options.UseTextOptions = true;
            this.colWorkNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colWorkNumber.Caption = "#";
            this.colWorkNumber.DisplayFormat.FormatString = "00000";
            this.colWorkNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colWorkNumber.FieldName = "WorkItem.WorkNumber";
            this.colWorkNumber.Name = "colWorkNumber";
            this.colWorkNumber.OptionsColumn.FixedWidth = true;
            this.colWorkNumber.Visible = true;
            this.colWorkNumber.VisibleIndex = 0;
            this.colWorkNumber.Width = 50;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "WorkItem.Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            this.colDescription.Width = 116;
            // 
            // colCategory
            // 
            this.colCategory.Caption = "Category";
            this.colCategory.ColumnEdit = this.cbCategory;
            this.colCategory.FieldName = "WorkItem.Category";
            this.colCategory.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colCategory.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCategory.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colCategory.Visible = true;
            this.colCategory.VisibleIndex = 2;
            this.colCategory.Width = 140;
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
            this.colState.ColumnEdit = this.cbSubmissionStates;
            this.colState.FieldName = "State";
            this.colState.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colState.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colState.Name = "colState";
            this.colState.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colState.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colState.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colState.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colState.Visible = true;
            this.colState.VisibleIndex = 4;
            this.colState.Width = 68;
            // 
            // cbSubmissionStates
            // 
            this.cbSubmissionStates.AutoHeight = false;
            this.cbSubmissionStates.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSubmissionStates.Name = "cbSubmissionStates";
            // 
            // colPrimaryParty
            // 
            this.colPrimaryParty.Caption = "Primary Client";
            this.colPrimaryParty.FieldName = "WorkItem.PrimaryParty";
            this.colPrimaryParty.Name = "colPrimaryParty";
            this.colPrimaryParty.Visible = true;
            this.colPrimaryParty.VisibleIndex = 3;
            this.colPrimaryParty.Width = 119;
            // 
            // colQueuedDate
            // 
            this.colQueuedDate.Caption = "Queued";
            this.colQueuedDate.ColumnEdit = this.deQueuedDate;
            this.colQueuedDate.FieldName = "QueuedDate";
            this.colQueuedDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Minute;
            this.colQueuedDate.Name = "colQueuedDate";
            this.colQueuedDate.Visible = true;
            this.colQueuedDate.VisibleIndex = 5;
            this.colQueuedDate.Width = 91;
            // 
            // deQueuedDate
            // 
            this.deQueuedDate.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.deQueuedDate.AutoHeight = false;
            this.deQueuedDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deQueuedDate.DisplayFormat.FormatString = "g";
            this.deQueuedDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deQueuedDate.Name = "deQueuedDate";
            this.deQueuedDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // colSentDate
            // 
            this.colSentDate.Caption = "Sent";
            this.colSentDate.ColumnEdit = this.deSentDate;
            this.colSentDate.FieldName = "SentDate";
            this.colSentDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Minute;
            this.colSentDate.Name = "colSentDate";
            this.colSentDate.Visible = true;
            this.colSentDate.VisibleIndex = 6;
            this.colSentDate.Width = 87;
            // 
            // deSentDate
            // 
            this.deSentDate.AutoHeight = false;
            this.deSentDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deSentDate.DisplayFormat.FormatString = "g";
            this.deSentDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.deSentDate.Name = "deSentDate";
            this.deSentDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // SubmissionListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcSubmissions);
            this.Name = "SubmissionListView";
            this.Size = new System.Drawing.Size(671, 369);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSubmissions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubmission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSubmissionStates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deQueuedDate.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deQueuedDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentDate.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentDate)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcSubmissions;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubmission;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colState;
        private DevExpress.XtraGrid.Columns.GridColumn colCanLoad;
        private DevExpress.XtraGrid.Columns.GridColumn colPrimaryParty;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cbSubmissionStates;
        private DevExpress.XtraGrid.Columns.GridColumn colQueuedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSentDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit deQueuedDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit deSentDate;
    }
}
