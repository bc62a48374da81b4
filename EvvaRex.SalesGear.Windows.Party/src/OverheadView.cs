/*
 * A WinForms user control that edits the business overhead record of a party. Activate points
 * obsOverhead at the party's Overhead and obsOverheadItems at that record's item list. The include
 * checkbox, the valuation year box and the item state indicator bind through obsOverhead. The grid
 * binds through obsOverheadItems, with a read-only Type column, an editable Amount column and a
 * footer that sums Amount. DisableAll passes the flag to the base view and to the two property
 * state providers, one per binding source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace EvvaRex.SalesGear.Windows.Party
{
    /// <summary>
    /// Screen for a client's monthly business overheads: an include flag, a valuation year, a grid
    /// of amounts with a summed footer, and a read-only list of what does not count as an overhead.
    /// </summary>
    public class OverheadView : OverheadSubjView, IOverheadView
    {
        /// <summary>
        /// Layout control that hosts the checkbox, the year box, the state indicator with its grid,
        /// and the memo; lcgRoot is its root group.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl lciBuySell;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraLayout.LayoutControlItem lciInvestor;
        private DevExpress.XtraLayout.LayoutControlItem lciChkTransferFrom;
        private DevExpress.XtraLayout.LayoutControlItem lciTransferFrom;
        /// <summary>
        /// Grid docked inside siOverheads and fed by obsOverheadItems. For items of 100 and 250,
        /// the Amount footer sums to 350 and shows it with the {0:c2} currency format.
        /// </summary>
        private ExGridControl exOverheads;
        private ExGridView gvOverheads;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ceInclude;
        /// <summary>
        /// Holds the OverheadItem list that Activate assigns, so the grid rows follow the current
        /// party.
        /// </summary>
        private ObjectBindingSource obsOverheadItems;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit iteAmount;
        private DevExpress.XtraEditors.MemoEdit meOverheads;
        private DevExpress.XtraLayout.LayoutControlItem lciOverheadNote;
        private DevExpress.XtraLayout.LayoutControlGroup lcgOverheads;




        /// <summary>
        /// Numeric mask "####" and MaxLength 4 limit the ValuationYear value to at most four
        /// digits.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtValuationYear;
        private DevExpress.XtraLayout.LayoutControlItem lciTurnover;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Tracks the state of OverheadItem properties through obsOverheadItems; DisableAll
        /// switches it with the rest of the view.
        /// </summary>
        private PropertyStateProvider eepOverheadItems;
        /// <summary>
        /// Bound to OverheadItems on obsOverhead, so the state of the item list as a whole is shown
        /// around the grid.
        /// </summary>
        private StateIndicator siOverheads;
        private DevExpress.XtraLayout.LayoutControlItem lciOverheads;
        private ObjectBindingSource obsOverhead;
        /// <summary>
        /// Same role as eepOverheadItems, but for the BusinessOverhead properties bound through
        /// obsOverhead.
        /// </summary>
        private PropertyStateProvider eepOverhead;
        /// <summary>
        /// Bound with OnPropertyChanged, so IncludeOverheads is written on each toggle and not only
        /// when the control validates.
        /// </summary>
        private CheckEdit ceIncluded;
        private DevExpress.XtraLayout.LayoutControlItem lciIncluded;
        private DevExpress.XtraLayout.LayoutControlGroup lcgOverheadNote;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.SimpleLabelItem sliRequiredNote;
        private System.ComponentModel.IContainer components;

        public OverheadView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the overhead record and its item list of the given party to the screen.
        /// </summary>
        public override void Activate(PartyCore subject)
        {
            // The base class runs first, so it still sees a null subject.
            base.Activate(subject);

            // On a null subject the bindings from the previous party stay in place.
            if (subject == null)
                return;

            // subject.Overhead must not be null, or reading OverheadItems below throws.
            obsOverhead.DataSource = subject.Overhead;

            // The grid has its own binding source, so its rows are set directly from this list.
            obsOverheadItems.DataSource = subject.Overhead.OverheadItems;
        }

        /// <summary>
        /// The base call handles the base view's own bindings; the two provider flags extend the
        /// same disabled state to the overhead fields and to the grid rows.
        /// </summary>
        public override void DisableAll(bool disabled)
        {
            base.DisableAll(disabled);

            eepOverhead.DisableAll = disabled;
            eepOverheadItems.DisableAll = disabled;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the binding sources and state providers created with it, so they
            // are released together here.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverheadView));
            this.lciBuySell = new DevExpress.XtraLayout.LayoutControl();
            this.ceIncluded = new DevExpress.XtraEditors.CheckEdit();
            this.obsOverhead = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.siOverheads = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.exOverheads = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.obsOverheadItems = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gvOverheads = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.iteAmount = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ceInclude = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.edtValuationYear = new DevExpress.XtraEditors.TextEdit();
            this.meOverheads = new DevExpress.XtraEditors.MemoEdit();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgOverheads = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciOverheads = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgOverheadNote = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciOverheadNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTurnover = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciIncluded = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.sliRequiredNote = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciInvestor = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciChkTransferFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTransferFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.eepOverheadItems = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepOverhead = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBuySell)).BeginInit();
            this.lciBuySell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceIncluded.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsOverhead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siOverheads.Properties)).BeginInit();
            this.siOverheads.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exOverheads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsOverheadItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOverheads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceInclude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtValuationYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meOverheads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgOverheads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOverheads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgOverheadNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOverheadNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTurnover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncluded)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliRequiredNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkTransferFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepOverheadItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepOverhead)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.PartyCore);
            // 
            // lciBuySell
            // 
            this.lciBuySell.Controls.Add(this.ceIncluded);
            this.lciBuySell.Controls.Add(this.siOverheads);
            this.lciBuySell.Controls.Add(this.edtValuationYear);
            this.lciBuySell.Controls.Add(this.meOverheads);
            this.lciBuySell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lciBuySell.Location = new System.Drawing.Point(0, 0);
            this.lciBuySell.Name = "lciBuySell";
            this.lciBuySell.OptionsView.UseSkinIndents = false;
            this.lciBuySell.Root = this.lcgRoot;
            this.lciBuySell.Size = new System.Drawing.Size(711, 473);
            this.lciBuySell.TabIndex = 0;
            this.lciBuySell.Text = "layoutControl1";
            // 
            // ceIncluded
            // 
            this.ceIncluded.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsOverhead, "IncludeOverheads", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceIncluded.Location = new System.Drawing.Point(5, 5);
            this.ceIncluded.Name = "ceIncluded";
            this.ceIncluded.Properties.Caption = "Include Business Overheads?";
            this.ceIncluded.Size = new System.Drawing.Size(190, 19);
            this.ceIncluded.StyleController = this.lciBuySell;
            this.ceIncluded.TabIndex = 41;
            // 
            // obsOverhead
            // 
            this.obsOverhead.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.BusinessOverhead);
            // 
            // siOverheads
            // 
            this.siOverheads.Controls.Add(this.exOverheads);
            this.siOverheads.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsOverhead, "OverheadItems", true));
            this.siOverheads.EditValue = "";
            this.siOverheads.Location = new System.Drawing.Point(8, 87);
            this.siOverheads.Name = "siOverheads";
            this.siOverheads.Properties.ReadOnly = false;
            this.siOverheads.Size = new System.Drawing.Size(350, 346);
            this.siOverheads.StyleController = this.lciBuySell;
            this.siOverheads.TabIndex = 40;
            // 
            // exOverheads
            // 
            this.exOverheads.DataSource = this.obsOverheadItems;
            this.exOverheads.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exOverheads.Location = new System.Drawing.Point(0, 0);
            this.exOverheads.MainView = this.gvOverheads;
            this.exOverheads.Name = "exOverheads";
            this.exOverheads.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ceInclude,
            this.iteAmount});
            this.exOverheads.Size = new System.Drawing.Size(350, 346);
            this.exOverheads.TabIndex = 38;
            this.exOverheads.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOverheads});
            // 
            // obsOverheadItems
            // 
            this.obsOverheadItems.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.OverheadItem);
            // 
            // gvOverheads
            // 
            this.gvOverheads.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType,
            this.colAmount});
            this.gvOverheads.GridControl = this.exOverheads;
            this.gvOverheads.Name = "gvOverheads";
            this.gvOverheads.OptionsView.ShowFooter = true;
            this.gvOverheads.OptionsView.ShowGroupPanel = false;
            this.gvOverheads.OptionsView.ShowIndicator = false;
            this.gvOverheads.OptionsView.ShowVertLines = false;
            // 
            // colType
            // 
            this.colType.Caption = "Overhead";
            this.colType.FieldName = "Type";
            this.colType.GroupFormat.FormatString = "c";
            this.colType.MinWidth = 10;
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowEdit = false;
            this.colType.OptionsColumn.AllowMove = false;
            this.colType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colType.OptionsColumn.ReadOnly = true;
            this.colType.OptionsFilter.AllowFilter = false;
            this.colType.Visible = true;
            this.colType.VisibleIndex = 0;
            this.colType.Width = 233;
            // 
            // colAmount
            // 
            this.colAmount.AppearanceHeader.Options.UseTextOptions = true;
            this.colAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colAmount.Caption = "Amount p.m.";
            this.colAmount.ColumnEdit = this.iteAmount;
            this.colAmount.FieldName = "Amount";
            this.colAmount.MinWidth = 10;
            this.colAmount.Name = "colAmount";
            this.colAmount.OptionsColumn.AllowMove = false;
            this.colAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAmount.OptionsFilter.AllowFilter = false;
            this.colAmount.SummaryItem.DisplayFormat = "{0:c2}";
            this.colAmount.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colAmount.Visible = true;
            this.colAmount.VisibleIndex = 1;
            this.colAmount.Width = 88;
            // 
            // iteAmount
            // 
            this.iteAmount.AutoHeight = false;
            this.iteAmount.Mask.EditMask = "c";
            this.iteAmount.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.iteAmount.Mask.UseMaskAsDisplayFormat = true;
            this.iteAmount.Name = "iteAmount";
            // 
            // ceInclude
            // 
            this.ceInclude.AutoHeight = false;
            this.ceInclude.Name = "ceInclude";
            // 
            // edtValuationYear
            // 
            this.edtValuationYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsOverhead, "ValuationYear", true));
            this.edtValuationYear.Location = new System.Drawing.Point(100, 34);
            this.edtValuationYear.Name = "edtValuationYear";
            this.edtValuationYear.Properties.Mask.EditMask = "####";
            this.edtValuationYear.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtValuationYear.Properties.Mask.ShowPlaceHolders = false;
            this.edtValuationYear.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtValuationYear.Properties.MaxLength = 4;
            this.edtValuationYear.Size = new System.Drawing.Size(65, 20);
            this.edtValuationYear.StyleController = this.lciBuySell;
            this.edtValuationYear.TabIndex = 14;
            // 
            // meOverheads
            // 
            this.meOverheads.EditValue = resources.GetString("meOverheads.EditValue");
            this.meOverheads.Location = new System.Drawing.Point(371, 110);
            this.meOverheads.Name = "meOverheads";
            this.meOverheads.Properties.ReadOnly = true;
            this.meOverheads.Size = new System.Drawing.Size(329, 320);
            this.meOverheads.StyleController = this.lciBuySell;
            this.meOverheads.TabIndex = 39;
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgOverheads,
            this.lciTurnover,
            this.emptySpaceItem3,
            this.lciIncluded,
            this.emptySpaceItem2,
            this.emptySpaceItem1,
            this.sliRequiredNote});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(711, 473);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // lcgOverheads
            // 
            this.lcgOverheads.CustomizationFormText = "Determine Overheads";
            this.lcgOverheads.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciOverheads,
            this.lcgOverheadNote});
            this.lcgOverheads.Location = new System.Drawing.Point(0, 59);
            this.lcgOverheads.Name = "lcgOverheads";
            this.lcgOverheads.OptionsItemText.TextToControlDistance = 5;
            this.lcgOverheads.Size = new System.Drawing.Size(711, 382);
            this.lcgOverheads.Text = "Determine Overheads";
            // 
            // lciOverheads
            // 
            this.lciOverheads.Control = this.siOverheads;
            this.lciOverheads.CustomizationFormText = "lciOverheads";
            this.lciOverheads.Location = new System.Drawing.Point(0, 0);
            this.lciOverheads.Name = "lciOverheads";
            this.lciOverheads.Size = new System.Drawing.Size(360, 356);
            this.lciOverheads.Text = "lciOverheads";
            this.lciOverheads.TextSize = new System.Drawing.Size(0, 0);
            this.lciOverheads.TextToControlDistance = 0;
            this.lciOverheads.TextVisible = false;
            // 
            // lcgOverheadNote
            // 
            this.lcgOverheadNote.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.lcgOverheadNote.AppearanceGroup.Options.UseFont = true;
            this.lcgOverheadNote.CustomizationFormText = "The following items are NOT seen as business overheads:";
            this.lcgOverheadNote.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciOverheadNote});
            this.lcgOverheadNote.Location = new System.Drawing.Point(360, 0);
            this.lcgOverheadNote.Name = "lcgOverheadNote";
            this.lcgOverheadNote.OptionsItemText.TextToControlDistance = 5;
            this.lcgOverheadNote.Size = new System.Drawing.Size(345, 356);
            this.lcgOverheadNote.Text = "The following items are NOT seen as business overheads:";
            // 
            // lciOverheadNote
            // 
            this.lciOverheadNote.Control = this.meOverheads;
            this.lciOverheadNote.CustomizationFormText = "lciOverheadNote";
            this.lciOverheadNote.Location = new System.Drawing.Point(0, 0);
            this.lciOverheadNote.MaxSize = new System.Drawing.Size(0, 330);
            this.lciOverheadNote.MinSize = new System.Drawing.Size(20, 330);
            this.lciOverheadNote.Name = "lciOverheadNote";
            this.lciOverheadNote.Size = new System.Drawing.Size(339, 330);
            this.lciOverheadNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciOverheadNote.Text = "The following items are NOT seen as business overheads:";
            this.lciOverheadNote.TextSize = new System.Drawing.Size(0, 0);
            this.lciOverheadNote.TextToControlDistance = 0;
            this.lciOverheadNote.TextVisible = false;
            // 
            // lciTurnover
            // 
            this.lciTurnover.Control = this.edtValuationYear;
            this.lciTurnover.CustomizationFormText = "Turnover";
            this.lciTurnover.Location = new System.Drawing.Point(0, 29);
            this.lciTurnover.MaxSize = new System.Drawing.Size(170, 30);
            this.lciTurnover.MinSize = new System.Drawing.Size(170, 30);
            this.lciTurnover.Name = "lciTurnover";
            this.lciTurnover.Size = new System.Drawing.Size(200, 30);
            this.lciTurnover.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTurnover.Text = "Valuation Year";
            this.lciTurnover.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciTurnover.TextSize = new System.Drawing.Size(70, 13);
            this.lciTurnover.TextToControlDistance = 25;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(200, 29);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(155, 30);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciIncluded
            // 
            this.lciIncluded.Control = this.ceIncluded;
            this.lciIncluded.CustomizationFormText = "Include Overheads?";
            this.lciIncluded.Location = new System.Drawing.Point(0, 0);
            this.lciIncluded.MaxSize = new System.Drawing.Size(200, 29);
            this.lciIncluded.MinSize = new System.Drawing.Size(200, 29);
            this.lciIncluded.Name = "lciIncluded";
            this.lciIncluded.Size = new System.Drawing.Size(200, 29);
            this.lciIncluded.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciIncluded.Text = "Include Overheads?";
            this.lciIncluded.TextSize = new System.Drawing.Size(0, 0);
            this.lciIncluded.TextToControlDistance = 0;
            this.lciIncluded.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 441);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(711, 32);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(200, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(511, 29);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // sliRequiredNote
            // 
            this.sliRequiredNote.AppearanceItemCaption.Options.UseTextOptions = true;
            this.sliRequiredNote.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sliRequiredNote.CustomizationFormText = "NOTE: Details only required if quoting for GREENLIGHT Business Cover";
            this.sliRequiredNote.Location = new System.Drawing.Point(355, 29);
            this.sliRequiredNote.Name = "sliRequiredNote";
            this.sliRequiredNote.Size = new System.Drawing.Size(356, 30);
            this.sliRequiredNote.Text = "NOTE: Details only required if quoting for GREENLIGHT Business Cover";
            this.sliRequiredNote.TextSize = new System.Drawing.Size(338, 13);
            // 
            // lciInvestor
            // 
            this.lciInvestor.CustomizationFormText = "Investor:";
            this.lciInvestor.Location = new System.Drawing.Point(0, 0);
            this.lciInvestor.MaxSize = new System.Drawing.Size(280, 0);
            this.lciInvestor.MinSize = new System.Drawing.Size(280, 80);
            this.lciInvestor.Name = "lciInvestor";
            this.lciInvestor.Size = new System.Drawing.Size(631, 80);
            this.lciInvestor.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciInvestor.Text = "Investor:";
            this.lciInvestor.TextSize = new System.Drawing.Size(45, 13);
            this.lciInvestor.TextToControlDistance = 5;
            this.lciInvestor.TrimClientAreaToControl = false;
            // 
            // lciChkTransferFrom
            // 
            this.lciChkTransferFrom.CustomizationFormText = "layoutControlItem1";
            this.lciChkTransferFrom.Location = new System.Drawing.Point(0, 0);
            this.lciChkTransferFrom.MaxSize = new System.Drawing.Size(145, 40);
            this.lciChkTransferFrom.MinSize = new System.Drawing.Size(145, 40);
            this.lciChkTransferFrom.Name = "lciChkTransferFrom";
            this.lciChkTransferFrom.Size = new System.Drawing.Size(145, 40);
            this.lciChkTransferFrom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciChkTransferFrom.Text = "lciChkTransferFrom";
            this.lciChkTransferFrom.TextSize = new System.Drawing.Size(0, 0);
            this.lciChkTransferFrom.TextToControlDistance = 0;
            this.lciChkTransferFrom.TextVisible = false;
            // 
            // lciTransferFrom
            // 
            this.lciTransferFrom.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciTransferFrom.CustomizationFormText = "lciTransferFrom";
            this.lciTransferFrom.Location = new System.Drawing.Point(145, 0);
            this.lciTransferFrom.Name = "lciTransferFrom";
            this.lciTransferFrom.Size = new System.Drawing.Size(135, 40);
            this.lciTransferFrom.Text = "TransferFrom";
            this.lciTransferFrom.TextSize = new System.Drawing.Size(0, 0);
            this.lciTransferFrom.TextToControlDistance = 0;
            this.lciTransferFrom.TextVisible = false;
            this.lciTransferFrom.TrimClientAreaToControl = false;
            // 
            // eepOverheadItems
            // 
            this.eepOverheadItems.ContainerControl = this;
            this.eepOverheadItems.DataSource = this.obsOverheadItems;
            // 
            // eepOverhead
            // 
            this.eepOverhead.ContainerControl = this;
            this.eepOverhead.DataSource = this.obsOverhead;
            // 
            // OverheadView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lciBuySell);
            this.Name = "OverheadView";
            this.Size = new System.Drawing.Size(711, 473);
            this.Text = "Valuation";
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBuySell)).EndInit();
            this.lciBuySell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceIncluded.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsOverhead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siOverheads.Properties)).EndInit();
            this.siOverheads.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exOverheads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsOverheadItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOverheads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iteAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtValuationYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meOverheads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgOverheads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOverheads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgOverheadNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOverheadNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTurnover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciIncluded)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliRequiredNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkTransferFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepOverheadItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepOverhead)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
