/*
 * Shows one contract's covered-life items in a grouped DevExpress grid, with a header that opens
 * the contract and a product cell that opens the selected product. Rows come from the
 * "ContractItems" member of the NeedRiskContractData bound to the inherited obsView, and each row
 * is read as a ContractLifeCoveredData. Activate keeps the subject's Contract for the header
 * button, and Refresh makes the grid reread the rows. The product drilldown, contract drilldown
 * and exclusion check are delegates supplied from outside. The handlers call them directly, so
 * each must be assigned before its button or checkbox is used. The ReadOnly flag both locks the
 * two editable cells and is passed on to both drilldowns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using DevExpress.XtraEditors.Controls;
using EvvaRex.SalesGear.Windows.Core;
using System.ComponentModel;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    public class NeedRiskContractView : NeedContractSubjView, INeedRiskContractView
    {
        /// <summary>
        /// Contract taken from the last subject given to Activate and handed to
        /// ShowContractDrilldown; it is null until Activate has run.
        /// </summary>
        private Contract _Contract;
        /// <summary>
        /// Last value written through ReadOnly. It is applied to the editors and also passed to
        /// both drilldown delegates, so they can open their details read-only as well.
        /// </summary>
        private bool _ReadOnly;

        public NeedRiskContractView()
        {
            // Must run first: the column objects used below are created inside
            // InitializeComponent.
            InitializeComponent();

            // One formatter instance is shared by all four format slots below.
            var currencyFormatter = new CurrencyFormatter();

            // The premium columns keep their designer format strings, but their cell text and
            // footer sums are rendered through this formatter's provider.
            colAnnualPremium.DisplayFormat.Format = currencyFormatter;
            colAnnualPremium.SummaryItem.Format = currencyFormatter;
            colMonthlyPremium.DisplayFormat.Format = currencyFormatter;
            colMonthlyPremium.SummaryItem.Format = currencyFormatter;
        }

        public override void Activate(NeedRiskContractData subject)
        {
            // The base view handles the subject first, and only then is its contract kept for the
            // header drilldown.
            base.Activate(subject);

            _Contract = subject.Contract;
        }

        public override void Refresh()
        {
            // Asks the item binding source to reset its bindings with no schema change (false), so
            // the grid rereads every row and recomputes its footer sums.
            obsLifeCoveredData.ResetBindings(false);
        }

        /// <summary>
        /// Write-only. The header editor is read-only (set in InitializeComponent), so this setter
        /// is the only way its text changes.
        /// </summary>
        public string Caption
        {
            set
            {
                edtContractHeader.Text = value;
            }
        }

        /// <summary>
        /// Called with the focused row and the current read-only flag when the product cell's
        /// ellipsis button is pressed.
        /// </summary>
        public Action<ContractLifeCoveredData, Boolean> ShowProductDrilldown { protected get; set; }

        /// <summary>
        /// Called with the kept contract and the read-only flag when the header button is pressed.
        /// </summary>
        public Action<Contract, Boolean> ShowContractDrilldown { protected get; set; }

        /// <summary>
        /// Consulted on every toggle of the Include checkbox. Returning false cancels the change,
        /// so the checkbox keeps its old value.
        /// </summary>
        public Func<ContractLifeCoveredData, bool> CanExcludeProduct { protected get; set; }

        public int RowHeight
        {
            // Height of one data row including its separator. With the designer values this is 2 +
            // 20 = 22 pixels.
            get { return gvNeedContract.RowSeparatorHeight + gvNeedContract.RowHeight; }
        }

        public bool ReadOnly
        {
            // Stores the flag before applying it, because the drilldown handlers read the stored
            // value later.
            set { _ReadOnly = value; UpdateReadOnlyState(); }
        }

        private void UpdateReadOnlyState()
        {
            // Only these two repository editors are locked. Every other column is already
            // non-editable through AllowEdit = false.
            cmbProduct.ReadOnly = _ReadOnly;
            chkIncluded.ReadOnly = _ReadOnly;
        }

        private void cmbProduct_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The product editor has a combo button and a default button. A default EditorButton
            // is of kind Ellipsis, so only that second button opens the drilldown.
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                // The binding source's Current is the data item of the focused grid row; it is
                // null or of another type when no item row is focused.
                var item = obsLifeCoveredData.Current as ContractLifeCoveredData;
                // Rows without a product have nothing to drill into, so the click is ignored.
                if (item != null && item.Product != null)
                {
                    this.ShowProductDrilldown(item, _ReadOnly);
                }
            }
        }

        private void edtContractHeader_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The header editor has a single button, so any button press here opens the contract
            // drilldown.
            ShowContractDrilldown(_Contract, _ReadOnly);
        }

        private void gvNeedContract_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The view is grouped by LifeCovered. On a group row GetRow gives no
            // ContractLifeCoveredData, so the cast yields null and the combo keeps its previous
            // list.
            var item = gvNeedContract.GetRow(e.FocusedRowHandle) as ContractLifeCoveredData;
            if (item != null)
            {
                // Populate the combobox with products available
                cmbProduct.Items.Clear();
                // The combo is one repository item shared by every row. Clearing and refilling it
                // on each focus change makes its list show only the focused row's available
                // products, instead of piling up lists from earlier rows.
                cmbProduct.AddItems(item.ProductsAvailable);
            }
        }

        private void gvNeedContract_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Mark the cover amount with an asterisk if requirements not met
            if (e.Column == colCover)
            {
                // Indexes the underlying list by ListSourceRowIndex rather than by visual
                // position, because sorting and grouping change the on-screen order. For example,
                // the third item in the list keeps index 2 wherever it is displayed.
                var item = obsLifeCoveredData.List[e.ListSourceRowIndex] as ContractLifeCoveredData;
                // Only flagged items are changed. Other cover cells keep the column's own "c0"
                // display format.
                if (item.RequirementNotMet)
                {
                    // Produces the same zero-decimal currency text as "c0", plus a trailing
                    // asterisk. Under a US English culture, 250000 becomes "$250,000*".
                    e.DisplayText = string.Format("{0:C0}*", e.Value);
                }
            }
        }

        private void chkIncluded_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // The checkbox edits the focused row, so Current is the item being toggled.
            var item = obsLifeCoveredData.Current as ContractLifeCoveredData;
            // The delegate is asked for both checking and unchecking, and cancelling reverts the
            // checkbox before the value reaches Product.Included.
            e.Cancel = !this.CanExcludeProduct(item);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose ( bool disposing )
        {
            // The container owns the components registered with it, such as obsLifeCoveredData.
            // Those are released only on explicit disposal, not from a finalizer.
            if ( disposing && ( components != null ) ) {
                components.Dispose ( );
            }
            base.Dispose ( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ( ) {
            // Components created with this container are disposed together with the view in
            // Dispose.
            this.components = new System.ComponentModel.Container();
            // Binding source for the grid rows. It is registered with the container so it is
            // disposed with the view.
            this.obsLifeCoveredData = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.edtContractHeader = new DevExpress.XtraEditors.ButtonEdit();
            this.grdNeedContract = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.gvNeedContract = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colLifeCovered = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProduct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbProduct = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colCover = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMonthlyPremium = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAnnualPremium = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncluded = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkIncluded = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciContractHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsLifeCoveredData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            // BeginInit and SuspendLayout on every component defer initialization and layout until
            // all properties below are set. Each call is paired with an EndInit or ResumeLayout at
            // the end of this method.
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtContractHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdNeedContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNeedContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncluded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciContractHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Presentation.RiskAdvice.NeedRiskContractData);
            // 
            // obsLifeCoveredData
            // 
            this.obsLifeCoveredData.DataMember = "ContractItems";
            // Chains the row source to the inherited view source. The grid rows are therefore the
            // ContractItems of whatever NeedRiskContractData obsView currently holds, and they
            // follow it when it changes.
            this.obsLifeCoveredData.DataSource = this.obsView;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.edtContractHeader);
            this.layoutControl1.Controls.Add(this.grdNeedContract);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // Offset (2, 22) places the layout inside groupControl1 below its caption bar.
            this.layoutControl1.Location = new System.Drawing.Point(2, 22);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(882, 266);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // edtContractHeader
            // 
            this.edtContractHeader.Location = new System.Drawing.Point(137, 7);
            this.edtContractHeader.Name = "edtContractHeader";
            // A parameterless EditorButton is an ellipsis button; its click is handled by
            // edtContractHeader_ButtonClick.
            this.edtContractHeader.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // Typing is blocked, but the button still raises ButtonClick, so the header can show
            // the contract without being edited.
            this.edtContractHeader.Properties.ReadOnly = true;
            this.edtContractHeader.Size = new System.Drawing.Size(738, 20);
            this.edtContractHeader.StyleController = this.layoutControl1;
            this.edtContractHeader.TabIndex = 6;
            this.edtContractHeader.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtContractHeader_ButtonClick);
            // 
            // grdNeedContract
            // 
            this.grdNeedContract.DataSource = this.obsLifeCoveredData;
            this.grdNeedContract.Location = new System.Drawing.Point(7, 31);
            // gvNeedContract is the only view of this grid and displays obsLifeCoveredData.
            this.grdNeedContract.MainView = this.gvNeedContract;
            this.grdNeedContract.Name = "grdNeedContract";
            // Registering the repository items with the grid lets the Product and Include columns
            // use them as in-place editors.
            this.grdNeedContract.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbProduct,
            this.chkIncluded});
            this.grdNeedContract.Size = new System.Drawing.Size(868, 228);
            this.grdNeedContract.TabIndex = 7;
            this.grdNeedContract.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNeedContract});
            // 
            // gvNeedContract
            // 
            this.gvNeedContract.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLifeCovered,
            this.colOrder,
            this.colProduct,
            this.colCover,
            this.colMonthlyPremium,
            this.colAnnualPremium,
            this.colIncluded,
            this.colDescription});
            this.gvNeedContract.DetailHeight = 120;
            this.gvNeedContract.FixedLineWidth = 1;
            this.gvNeedContract.GridControl = this.grdNeedContract;
            // Together with the sort list below, this groups by the first sorted column,
            // colLifeCovered. Each life covered gets its own group row, and those rows are skipped
            // by the focus handler.
            this.gvNeedContract.GroupCount = 1;
            this.gvNeedContract.Name = "gvNeedContract";
            // With groups always expanded and their buttons and user grouping turned off, the
            // grouping stays fixed as one group per life covered.
            this.gvNeedContract.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvNeedContract.OptionsCustomization.AllowColumnMoving = false;
            this.gvNeedContract.OptionsCustomization.AllowFilter = false;
            this.gvNeedContract.OptionsCustomization.AllowGroup = false;
            this.gvNeedContract.OptionsView.ColumnAutoWidth = false;
            this.gvNeedContract.OptionsView.ShowDetailButtons = false;
            // The footer shows the Sum summaries set on the two premium columns.
            this.gvNeedContract.OptionsView.ShowFooter = true;
            this.gvNeedContract.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gvNeedContract.OptionsView.ShowGroupPanel = false;
            this.gvNeedContract.OptionsView.ShowHorzLines = false;
            this.gvNeedContract.OptionsView.ShowIndicator = false;
            this.gvNeedContract.RowHeight = 20;
            this.gvNeedContract.RowSeparatorHeight = 2;
            // Editor buttons are drawn on every row, so the product ellipsis can be clicked
            // without first entering the cell.
            this.gvNeedContract.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // Rows are ordered by life covered (by display text), then by DisplayOrder, then by
            // product. The product column sorts on DisplayOrder through FieldNameSortGroup, not on
            // the product value.
            this.gvNeedContract.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLifeCovered, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOrder, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colProduct, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvNeedContract.ViewCaption = "Contract";
            this.gvNeedContract.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvNeedContract_FocusedRowChanged);
            this.gvNeedContract.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gvNeedContract_CustomColumnDisplayText);
            // 
            // colLifeCovered
            // 
            this.colLifeCovered.Caption = "Life Covered";
            this.colLifeCovered.FieldName = "LifeCovered";
            // The grouped life-covered column stays pinned at the left. This column and colOrder
            // are never made visible, so they only drive grouping and sorting.
            this.colLifeCovered.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colLifeCovered.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colLifeCovered.Name = "colLifeCovered";
            this.colLifeCovered.OptionsColumn.AllowEdit = false;
            this.colLifeCovered.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.colLifeCovered.Width = 167;
            // 
            // colOrder
            // 
            this.colOrder.Caption = "Seq";
            this.colOrder.FieldName = "DisplayOrder";
            this.colOrder.Name = "colOrder";
            this.colOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colProduct
            // 
            this.colProduct.Caption = "Product";
            // The combo repository item is the in-place editor for this column, bound to each
            // row's SelectedProduct.
            this.colProduct.ColumnEdit = this.cmbProduct;
            this.colProduct.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colProduct.FieldName = "SelectedProduct";
            // Sorting by Product uses DisplayOrder, so the third sort key repeats the order given
            // by colOrder.
            this.colProduct.FieldNameSortGroup = "DisplayOrder";
            this.colProduct.Name = "colProduct";
            this.colProduct.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colProduct.Visible = true;
            this.colProduct.VisibleIndex = 0;
            this.colProduct.Width = 310;
            // 
            // cmbProduct
            // 
            this.cmbProduct.AutoHeight = false;
            this.cmbProduct.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // At most five entries are shown at once when the list is opened.
            this.cmbProduct.DropDownRows = 5;
            this.cmbProduct.HideSelection = false;
            this.cmbProduct.Name = "cmbProduct";
            // The hidden text editor and ShowDropDown.Never mean the cell neither accepts typing
            // nor opens its list when the text area is clicked. The list comes only from the combo
            // button and the drilldown from the ellipsis.
            this.cmbProduct.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.cmbProduct.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbProduct.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cmbProduct_ButtonClick);
            // 
            // colCover
            // 
            this.colCover.Caption = "Cover Amount";
            this.colCover.DisplayFormat.FormatString = "c0";
            this.colCover.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // A nested property path: the value is read from the row's Product.CoverAmount. The
            // asterisk for unmet requirements is added in gvNeedContract_CustomColumnDisplayText.
            this.colCover.FieldName = "Product.CoverAmount";
            this.colCover.Name = "colCover";
            this.colCover.OptionsColumn.AllowEdit = false;
            this.colCover.OptionsColumn.FixedWidth = true;
            this.colCover.OptionsColumn.ReadOnly = true;
            this.colCover.Visible = true;
            this.colCover.VisibleIndex = 1;
            this.colCover.Width = 80;
            // 
            // colMonthlyPremium
            // 
            this.colMonthlyPremium.Caption = "Monthly Premium";
            this.colMonthlyPremium.DisplayFormat.FormatString = "#,##0;-#,##0";
            this.colMonthlyPremium.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colMonthlyPremium.FieldName = "MonthlyPremium";
            this.colMonthlyPremium.Name = "colMonthlyPremium";
            this.colMonthlyPremium.OptionsColumn.AllowEdit = false;
            this.colMonthlyPremium.OptionsColumn.ReadOnly = true;
            // These footer format strings apply to the Sum totals, whose provider is replaced by
            // the CurrencyFormatter set in the constructor.
            this.colMonthlyPremium.SummaryItem.DisplayFormat = "{0:#,##0;-#,##0}";
            this.colMonthlyPremium.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colMonthlyPremium.Visible = true;
            this.colMonthlyPremium.VisibleIndex = 2;
            this.colMonthlyPremium.Width = 95;
            // 
            // colAnnualPremium
            // 
            this.colAnnualPremium.Caption = "Annual Premium";
            this.colAnnualPremium.DisplayFormat.FormatString = "#,##0;-#,##0";
            this.colAnnualPremium.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colAnnualPremium.FieldName = "AnnualPremium";
            this.colAnnualPremium.Name = "colAnnualPremium";
            this.colAnnualPremium.OptionsColumn.AllowEdit = false;
            this.colAnnualPremium.OptionsColumn.ReadOnly = true;
            this.colAnnualPremium.SummaryItem.DisplayFormat = "{0:#,##0;-#,##0}";
            this.colAnnualPremium.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colAnnualPremium.Visible = true;
            this.colAnnualPremium.VisibleIndex = 3;
            this.colAnnualPremium.Width = 103;
            // 
            // colIncluded
            // 
            this.colIncluded.Caption = "Include";
            this.colIncluded.ColumnEdit = this.chkIncluded;
            // The only column left editable besides Product. Toggles go through
            // chkIncluded_EditValueChanging before reaching Product.Included.
            this.colIncluded.FieldName = "Product.Included";
            this.colIncluded.Name = "colIncluded";
            this.colIncluded.Visible = true;
            this.colIncluded.VisibleIndex = 4;
            // 
            // chkIncluded
            // 
            this.chkIncluded.AutoHeight = false;
            this.chkIncluded.Name = "chkIncluded";
            // Handled before the value is committed, so the CanExcludeProduct veto can cancel it.
            this.chkIncluded.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkIncluded_EditValueChanging);
            // 
            // colDescription
            // 
            this.colDescription.Caption = " ";
            // Shows the nested Recommendation.Description of each row, read-only.
            this.colDescription.FieldName = "Recommendation.Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 5;
            this.colDescription.Width = 149;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            // The root group shows no borders or caption, and its two items are stacked as header
            // (height 27) above grid (height 235).
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciContractHeader,
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(882, 266);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciContractHeader
            // 
            this.lciContractHeader.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lciContractHeader.AppearanceItemCaption.Options.UseFont = true;
            this.lciContractHeader.Control = this.edtContractHeader;
            this.lciContractHeader.CustomizationFormText = "lciContractHeader";
            this.lciContractHeader.FillControlToClientArea = false;
            this.lciContractHeader.Location = new System.Drawing.Point(0, 0);
            this.lciContractHeader.Name = "lciContractHeader";
            // Item paddings 5, 5, 5, 2 here and 5, 5, 2, 5 on the grid item leave a 4-pixel gap
            // between header and grid.
            this.lciContractHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 2);
            this.lciContractHeader.Size = new System.Drawing.Size(878, 27);
            this.lciContractHeader.Text = "Contracting Party/ies:";
            this.lciContractHeader.TextSize = new System.Drawing.Size(125, 13);
            this.lciContractHeader.TextToControlDistance = 5;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.grdNeedContract;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.FillControlToClientArea = false;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 27);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 2, 5);
            this.layoutControlItem1.Size = new System.Drawing.Size(878, 235);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.layoutControl1);
            // The group caption follows the bound subject's Contract.Name with formatting enabled.
            // This binding replaces the placeholder Text set below once data is present.
            this.groupControl1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.obsView, "Contract.Name", true));
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(886, 290);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "groupControl1";
            // 
            // NeedRiskContractView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The group control fills the whole view and holds the layout control, which in turn
            // holds the header and the grid.
            this.Controls.Add(this.groupControl1);
            this.Name = "NeedRiskContractView";
            this.Size = new System.Drawing.Size(886, 290);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsLifeCoveredData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            // ResumeLayout(false) applies the suspended settings without forcing an immediate
            // layout pass; layout happens when the control is next shown or resized.
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtContractHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdNeedContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNeedContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncluded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciContractHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Row source for the grid, chained to obsView through the "ContractItems" member; its
        /// Current item is the focused row read by the handlers.
        /// </summary>
        private ObjectBindingSource obsLifeCoveredData;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ButtonEdit edtContractHeader;
        private DevExpress.XtraLayout.LayoutControlItem lciContractHeader;
        private ExGridControl grdNeedContract;
        /// <summary>
        /// Grid view whose focus changes, display-text requests and row heights drive the handlers
        /// and the RowHeight property.
        /// </summary>
        private ExGridView gvNeedContract;
        private GridColumn colLifeCovered;
        private GridColumn colProduct;
        private DevExpress.XtraGrid.Columns.GridColumn colCover;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colMonthlyPremium;
        private DevExpress.XtraGrid.Columns.GridColumn colAnnualPremium;
        private DevExpress.XtraGrid.Columns.GridColumn colOrder;
        /// <summary>
        /// Shared product editor; its item list is rebuilt for each newly focused row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbProduct;
        private DevExpress.XtraGrid.Columns.GridColumn colIncluded;
        /// <summary>
        /// Include editor whose changes can be vetoed through CanExcludeProduct.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkIncluded;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        /// <summary>
        /// Outer frame whose caption is bound to the contract name.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupControl1;

        #endregion
    }
}
