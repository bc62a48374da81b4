/*
 * Provides a DevExpress editor control for an investment product, with a caption, a life-covered
 * grid, an investor field, drop-down choices and yes/no options. Most editors are bound to
 * obsView, inherited from the base view and typed as InvestmentProduct, while the retirement-age
 * editor is bound to obsRetirementProduct. Activate(subject) chains obsRetirementProduct to
 * obsView only for retirement products. The presenter fills the drop-downs and the grid through
 * write-only setters and supplies two callbacks: GetPartyName supplies the investor text and
 * EditParty receives the party from the grid's button. DisableAll switches both property state
 * providers and then resets every binding source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;

using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Presentation.Work.Products;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Products
{
    [EvvaRex.SalesGear.Core.EnableNavigation]
    public class InvestmentProductView : InvestmentProductSubjView, IInvestmentProductView
    {
        public InvestmentProductView()
        {
            // Every editor, binding source and layout item is created here, so Activate, the
            // setters and DisableAll depend on this call having run first.
            InitializeComponent();
        }

        #region IInvestmentView Members
        /// <summary>
        /// Sets the caption from the product name, then lets the base class bind the subject; the
        /// retirement-age binding is wired only when the subject is a RetirementProduct, otherwise
        /// its row is hidden.
        /// </summary>
        public override void Activate(Domain.Work.Products.InvestmentProduct subject)
        {
            // The control's Text becomes the product name; it is set before the base class binds
            // the subject.
            Text = subject.Info.Name;
            base.Activate(subject);

            // obsRetirementProduct is chained to obsView so the retirement-age editor follows
            // whatever object obsView holds; for other product types it stays unbound.
            if (subject is Domain.Work.Products.RetirementProduct)
                obsRetirementProduct.DataSource = obsView;
            else lciRetirementAge.Visibility = LayoutVisibility.Never;
        }

        #endregion
        #region IInvestmentProductView Members

        /// <summary>
        /// Refreshes only the investor name, where the presenter gives one (the TELRIVIO calculator's
        /// does not).
        /// </summary>
        public override void Activate()
        {
            if (GetPartyName != null)
                beParty.Text = GetPartyName();
        }
        /// <summary>
        /// When this is null, Activate() leaves the investor box unchanged.
        /// </summary>
        public Func<string> GetPartyName { get; set; }

        public IEnumerable<Domain.Work.Products.Info.SourceOfMoney> SourcesOfMoney
        {
            // Items are added, not replaced, so setting this twice lists the values twice.
            set { cbeSourcesOfMoney.AddItems(value); }
        }

        public IEnumerable<CMATopUpMonth> CMATopUpMonths
        {
            // Like SourcesOfMoney, this appends to the combo's items.
            set { cbeCMATopUpMonths.AddItems(value); }
        }


        public IEnumerable<Domain.Work.Products.Info.FundRedistribution> FundRedistributions
        {
            // This also appends, so each assignment adds another copy of the values.
            set { cbeFundRedistributions.AddItems(value); }
        }

        /// <summary>
        /// Feeds the Life Covered grid; each row's Selected check box and Description button come
        /// from these entries.
        /// </summary>
        public EvvaRex.SalesGear.Core.Sparse.SparseList<Domain.Work.Roles.Role,
            Domain.Party.PartyCore> LifeCovereds
        { set { sobsLifeCovereds.DataSource = value; } }

        public string LifeCoveredText
        {
            // This relabels the Investor row (lciParty), not the Life Covered row.
            set { lciParty.Text = value; }
        }

        /// <summary>
        /// Shows or hides the Investor row; hidden items take no layout space.
        /// </summary>
        public bool ShowContractRoleBox
        {
            set
            {
                if (value)
                    lciParty.Visibility = LayoutVisibility.Always;
                else
                    lciParty.Visibility = LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Shows or hides the question about an existing tax-free plan.
        /// </summary>
        public bool ShowHasExistingEldaLixPlan
        {
            set
            {
                if (value)
                    lciExistingEldaLix.Visibility = LayoutVisibility.Always;
                else
                    lciExistingEldaLix.Visibility = LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Shows or hides the fixed read-only warning text under the existing-plan question.
        /// </summary>
        public bool ShowHasExistingEldaLixPlanWarningMess
        {
            set
            {
                if (value)
                    lciExistingEldaLixText.Visibility = LayoutVisibility.Always;
                else
                    lciExistingEldaLixText.Visibility = LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// The grid's Description button calls this with the Source of the focused sparse entry.
        /// </summary>
        public Action<Domain.Party.PartyCore> EditParty { get; set; }

        /// <summary>
        /// After the base class and both property state providers change their disabled state, all
        /// three binding sources are reset so the bound editors pick up the new state.
        /// </summary>
        public override void DisableAll(bool disabled)
        {
            // The base call comes first, then both providers change state; resetting the bindings
            // only after that lets editors redraw with the final state.
            base.DisableAll(disabled);
            eepRAProd.DisableAll = disabled;
            eepRetirementProduct.DisableAll = disabled;
            obsView.ResetBindings(false);
            obsRAProd.ResetBindings(false);
            obsRetirementProduct.ResetBindings(false);
        }
        #endregion

        /// <summary>
        /// The focused row is cast to a SparseEntry of Role and PartyCore, so the grid must be
        /// bound to that type through LifeCovereds; a null focused row throws on the cast. Nothing
        /// happens when EditParty is unassigned.
        /// </summary>
        private void grdBtnEdtParty_Click(object sender, EventArgs e)
        {
            if (EditParty != null)
                EditParty(((EvvaRex.SalesGear.Core.Sparse.SparseEntry<Domain.Work.Roles.Role, Domain.Party.PartyCore>)
                    gvLifeCovereds.GetFocusedRow()).Source);
        }

        /// <summary>
        /// Releases the designer container's components before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Items in lcgRoot stack in a 600-wide column with a 25-wide spacer to its right, giving
        /// 625. Their heights are 21, 35, 30, 31, 31, 30, 30, 30, 29, 11, 30, 100 and 40, which sum
        /// to 448, the control height. Bindings using OnPropertyChanged write to the product on
        /// each change. The reason, roles and retirement-age bindings use the default mode and
        /// write back when the editor validates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvestmentProductView));
            this.lciInvestmentProduct = new DevExpress.XtraLayout.LayoutControl();
            this.rgHasExistingEldaLix = new DevExpress.XtraEditors.RadioGroup();
            this.chkIncludeInQuote = new DevExpress.XtraEditors.CheckEdit();
            this.beParty = new DevExpress.XtraEditors.ButtonEdit();
            this.stateIndicator1 = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.grdLifeCoveredRoles = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.sobsLifeCovereds = new EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource(this.components);
            this.gvLifeCovereds = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.gcSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdChkEdtParty = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdBtnEdtParty = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.teReasonForProduct = new DevExpress.XtraEditors.TextEdit();
            this.cbeFundRedistributions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeCMATopUpMonths = new DevExpress.XtraEditors.ComboBoxEdit();
            this.edtRetirementAge = new DevExpress.XtraEditors.TextEdit();
            this.obsRetirementProduct = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.siHasExistingEldaLix = new DevExpress.XtraEditors.MemoEdit();
            this.chkAdminFeeDiscounts = new DevExpress.XtraEditors.CheckEdit();
            this.cbeSourcesOfMoney = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciRetirementAge = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTransferType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCMATopUpMonth = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFundRedistributions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciReasonForProduct = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAdminFeeDiscounts = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciProductRole = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciParty = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcIncludeInQuote = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciExistingEldaLix = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciExistingEldaLixText = new DevExpress.XtraLayout.LayoutControlItem();
            this.obsRAProd = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.lciInvestor = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciChkTransferFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTransferFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.eepRAProd = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepRetirementProduct = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestmentProduct)).BeginInit();
            this.lciInvestmentProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgHasExistingEldaLix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeInQuote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beParty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicator1.Properties)).BeginInit();
            this.stateIndicator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLifeCoveredRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsLifeCovereds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLifeCovereds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdChkEdtParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBtnEdtParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReasonForProduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFundRedistributions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCMATopUpMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRetirementAge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRetirementProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siHasExistingEldaLix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdminFeeDiscounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSourcesOfMoney.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRetirementAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCMATopUpMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFundRedistributions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciReasonForProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAdminFeeDiscounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProductRole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIncludeInQuote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingEldaLix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingEldaLixText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRAProd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkTransferFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRAProd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRetirementProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Products.InvestmentProduct);
            // 
            // lciInvestmentProduct
            // 
            this.lciInvestmentProduct.AllowCustomizationMenu = false;
            this.lciInvestmentProduct.Controls.Add(this.rgHasExistingEldaLix);
            this.lciInvestmentProduct.Controls.Add(this.chkIncludeInQuote);
            this.lciInvestmentProduct.Controls.Add(this.beParty);
            this.lciInvestmentProduct.Controls.Add(this.stateIndicator1);
            this.lciInvestmentProduct.Controls.Add(this.teReasonForProduct);
            this.lciInvestmentProduct.Controls.Add(this.cbeFundRedistributions);
            this.lciInvestmentProduct.Controls.Add(this.cbeCMATopUpMonths);
            this.lciInvestmentProduct.Controls.Add(this.edtRetirementAge);
            this.lciInvestmentProduct.Controls.Add(this.siHasExistingEldaLix);
            this.lciInvestmentProduct.Controls.Add(this.chkAdminFeeDiscounts);
            this.lciInvestmentProduct.Controls.Add(this.cbeSourcesOfMoney);
            this.lciInvestmentProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lciInvestmentProduct.Location = new System.Drawing.Point(0, 0);
            this.lciInvestmentProduct.Name = "lciInvestmentProduct";
            this.lciInvestmentProduct.OptionsView.UseSkinIndents = false;
            this.lciInvestmentProduct.Root = this.lcgRoot;
            this.lciInvestmentProduct.Size = new System.Drawing.Size(625, 448);
            this.lciInvestmentProduct.TabIndex = 0;
            this.lciInvestmentProduct.Text = "layoutControl1";
            // 
            // rgHasExistingEldaLix
            // 
            this.rgHasExistingEldaLix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "HasExistingEldaLixPlan", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rgHasExistingEldaLix.Location = new System.Drawing.Point(511, 283);
            this.rgHasExistingEldaLix.MaximumSize = new System.Drawing.Size(105, 0);
            this.rgHasExistingEldaLix.MinimumSize = new System.Drawing.Size(105, 0);
            this.rgHasExistingEldaLix.Name = "rgHasExistingEldaLix";
            this.rgHasExistingEldaLix.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgHasExistingEldaLix.Properties.Appearance.Options.UseBackColor = true;
            this.rgHasExistingEldaLix.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgHasExistingEldaLix.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "No")});
            this.rgHasExistingEldaLix.Size = new System.Drawing.Size(105, 20);
            this.rgHasExistingEldaLix.StyleController = this.lciInvestmentProduct;
            this.rgHasExistingEldaLix.TabIndex = 33;
            // 
            // chkIncludeInQuote
            // 
            this.chkIncludeInQuote.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Included", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkIncludeInQuote.Location = new System.Drawing.Point(5, 5);
            this.chkIncludeInQuote.Name = "chkIncludeInQuote";
            this.chkIncludeInQuote.Properties.Caption = "Include in Quote";
            this.chkIncludeInQuote.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkIncludeInQuote.Size = new System.Drawing.Size(575, 19);
            this.chkIncludeInQuote.StyleController = this.lciInvestmentProduct;
            this.chkIncludeInQuote.TabIndex = 11;
            // 
            // beParty
            // 
            this.beParty.Location = new System.Drawing.Point(190, 61);
            this.beParty.Name = "beParty";
            this.beParty.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.beParty.Properties.ReadOnly = true;
            this.beParty.Size = new System.Drawing.Size(290, 20);
            this.beParty.StyleController = this.lciInvestmentProduct;
            this.beParty.TabIndex = 17;
            // 
            // stateIndicator1
            // 
            this.stateIndicator1.Controls.Add(this.grdLifeCoveredRoles);
            this.stateIndicator1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Roles", true));
            this.stateIndicator1.EditValue = "stateIndicator1";
            this.stateIndicator1.Location = new System.Drawing.Point(110, 26);
            this.stateIndicator1.Name = "stateIndicator1";
            this.stateIndicator1.Properties.ReadOnly = false;
            this.stateIndicator1.Size = new System.Drawing.Size(335, 25);
            this.stateIndicator1.StyleController = this.lciInvestmentProduct;
            this.stateIndicator1.TabIndex = 16;
            // 
            // grdLifeCoveredRoles
            // 
            this.grdLifeCoveredRoles.DataSource = this.sobsLifeCovereds;
            this.grdLifeCoveredRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLifeCoveredRoles.Location = new System.Drawing.Point(0, 0);
            this.grdLifeCoveredRoles.MainView = this.gvLifeCovereds;
            this.grdLifeCoveredRoles.Name = "grdLifeCoveredRoles";
            this.grdLifeCoveredRoles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.grdChkEdtParty,
            this.grdBtnEdtParty});
            this.grdLifeCoveredRoles.Size = new System.Drawing.Size(335, 25);
            this.grdLifeCoveredRoles.TabIndex = 10;
            this.grdLifeCoveredRoles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLifeCovereds});
            this.sobsLifeCovereds.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Roles.ProductRole);
            // 
            // gvLifeCovereds
            // 
            this.gvLifeCovereds.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSelected,
            this.gridColumn1});
            this.gvLifeCovereds.GridControl = this.grdLifeCoveredRoles;
            this.gvLifeCovereds.Name = "gvLifeCovereds";
            this.gvLifeCovereds.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gvLifeCovereds.OptionsView.ShowColumnHeaders = false;
            this.gvLifeCovereds.OptionsView.ShowDetailButtons = false;
            this.gvLifeCovereds.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gvLifeCovereds.OptionsView.ShowGroupPanel = false;
            this.gvLifeCovereds.OptionsView.ShowHorzLines = false;
            this.gvLifeCovereds.OptionsView.ShowIndicator = false;
            this.gvLifeCovereds.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // gcSelected
            // 
            this.gcSelected.ColumnEdit = this.grdChkEdtParty;
            this.gcSelected.FieldName = "Selected";
            this.gcSelected.Name = "gcSelected";
            this.gcSelected.Visible = true;
            this.gcSelected.VisibleIndex = 0;
            this.gcSelected.Width = 31;
            // 
            // grdChkEdtParty
            // 
            this.grdChkEdtParty.AutoHeight = false;
            this.grdChkEdtParty.Name = "grdChkEdtParty";
            // 
            // gridColumn1
            // 
            this.gridColumn1.ColumnEdit = this.grdBtnEdtParty;
            this.gridColumn1.FieldName = "Description";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 368;
            // 
            // grdBtnEdtParty
            // 
            this.grdBtnEdtParty.AutoHeight = false;
            this.grdBtnEdtParty.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.grdBtnEdtParty.Name = "grdBtnEdtParty";
            this.grdBtnEdtParty.Click += new System.EventHandler(this.grdBtnEdtParty_Click);
            // 
            // teReasonForProduct
            // 
            this.teReasonForProduct.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ReasonForProduct", true));
            this.teReasonForProduct.Location = new System.Drawing.Point(190, 213);
            this.teReasonForProduct.Name = "teReasonForProduct";
            this.teReasonForProduct.Properties.MaxLength = 50;
            this.teReasonForProduct.Size = new System.Drawing.Size(290, 20);
            this.teReasonForProduct.StyleController = this.lciInvestmentProduct;
            this.teReasonForProduct.TabIndex = 15;
            // 
            // cbeFundRedistributions
            // 
            this.cbeFundRedistributions.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "FundRedistribution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeFundRedistributions.Location = new System.Drawing.Point(190, 183);
            this.cbeFundRedistributions.Name = "cbeFundRedistributions";
            this.cbeFundRedistributions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeFundRedistributions.Properties.DropDownRows = 5;
            this.cbeFundRedistributions.Size = new System.Drawing.Size(290, 20);
            this.cbeFundRedistributions.StyleController = this.lciInvestmentProduct;
            this.cbeFundRedistributions.TabIndex = 14;
            // 
            // cbeCMATopUpMonths
            // 
            this.cbeCMATopUpMonths.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "CMATopUpMonth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeCMATopUpMonths.Location = new System.Drawing.Point(190, 153);
            this.cbeCMATopUpMonths.Name = "cbeCMATopUpMonths";
            this.cbeCMATopUpMonths.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeCMATopUpMonths.Properties.DropDownRows = 5;
            this.cbeCMATopUpMonths.Size = new System.Drawing.Size(290, 20);
            this.cbeCMATopUpMonths.StyleController = this.lciInvestmentProduct;
            this.cbeCMATopUpMonths.TabIndex = 8;
            // 
            // edtRetirementAge
            // 
            this.edtRetirementAge.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRetirementProduct, "RetirementAge", true));
            this.edtRetirementAge.EditValue = "";
            this.edtRetirementAge.Location = new System.Drawing.Point(190, 122);
            this.edtRetirementAge.Name = "edtRetirementAge";
            this.edtRetirementAge.Properties.Mask.EditMask = "n0";
            this.edtRetirementAge.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtRetirementAge.Size = new System.Drawing.Size(50, 20);
            this.edtRetirementAge.StyleController = this.lciInvestmentProduct;
            this.edtRetirementAge.TabIndex = 11;
            // 
            // obsRetirementProduct
            // 
            this.obsRetirementProduct.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Products.RetirementProduct);
            // 
            // siHasExistingEldaLix
            // 
            this.siHasExistingEldaLix.EditValue = resources.GetString("siHasExistingEldaLix.EditValue");
            this.siHasExistingEldaLix.Location = new System.Drawing.Point(5, 313);
            this.siHasExistingEldaLix.MaximumSize = new System.Drawing.Size(590, 90);
            this.siHasExistingEldaLix.MinimumSize = new System.Drawing.Size(590, 90);
            this.siHasExistingEldaLix.Name = "siHasExistingEldaLix";
            this.siHasExistingEldaLix.Properties.ReadOnly = true;
            this.siHasExistingEldaLix.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.siHasExistingEldaLix.Size = new System.Drawing.Size(590, 90);
            this.siHasExistingEldaLix.StyleController = this.lciInvestmentProduct;
            this.siHasExistingEldaLix.TabIndex = 44;
            // 
            // chkAdminFeeDiscounts
            // 
            this.chkAdminFeeDiscounts.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "ApplyAdminFeeDiscounts", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAdminFeeDiscounts.Location = new System.Drawing.Point(5, 243);
            this.chkAdminFeeDiscounts.Name = "chkAdminFeeDiscounts";
            this.chkAdminFeeDiscounts.Properties.Caption = "Apply Admin fee discounts if applicable";
            this.chkAdminFeeDiscounts.Size = new System.Drawing.Size(590, 19);
            this.chkAdminFeeDiscounts.StyleController = this.lciInvestmentProduct;
            this.chkAdminFeeDiscounts.TabIndex = 10;
            // 
            // cbeSourcesOfMoney
            // 
            this.cbeSourcesOfMoney.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "SourceOfMoney", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeSourcesOfMoney.Location = new System.Drawing.Point(190, 91);
            this.cbeSourcesOfMoney.Name = "cbeSourcesOfMoney";
            this.cbeSourcesOfMoney.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeSourcesOfMoney.Properties.DropDownRows = 5;
            this.cbeSourcesOfMoney.Size = new System.Drawing.Size(290, 20);
            this.cbeSourcesOfMoney.StyleController = this.lciInvestmentProduct;
            this.cbeSourcesOfMoney.TabIndex = 7;
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciRetirementAge,
            this.lciTransferType,
            this.lciCMATopUpMonth,
            this.lciFundRedistributions,
            this.lciReasonForProduct,
            this.lciAdminFeeDiscounts,
            this.lciProductRole,
            this.lciParty,
            this.lcIncludeInQuote,
            this.emptySpaceItem2,
            this.emptySpaceItem4,
            this.emptySpaceItem1,
            this.lciExistingEldaLix,
            this.lciExistingEldaLixText});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "lcgRoot";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(625, 448);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // lciRetirementAge
            // 
            this.lciRetirementAge.Control = this.edtRetirementAge;
            this.lciRetirementAge.CustomizationFormText = "lciRetirementAge";
            this.lciRetirementAge.Location = new System.Drawing.Point(0, 117);
            this.lciRetirementAge.MaxSize = new System.Drawing.Size(245, 31);
            this.lciRetirementAge.MinSize = new System.Drawing.Size(245, 31);
            this.lciRetirementAge.Name = "lciRetirementAge";
            this.lciRetirementAge.Size = new System.Drawing.Size(600, 31);
            this.lciRetirementAge.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciRetirementAge.Text = "Intended Retirement Age";
            this.lciRetirementAge.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciRetirementAge.TextSize = new System.Drawing.Size(180, 20);
            this.lciRetirementAge.TextToControlDistance = 5;
            // 
            // lciTransferType
            // 
            this.lciTransferType.Control = this.cbeSourcesOfMoney;
            this.lciTransferType.CustomizationFormText = "lciTransferType";
            this.lciTransferType.Location = new System.Drawing.Point(0, 86);
            this.lciTransferType.MaxSize = new System.Drawing.Size(485, 31);
            this.lciTransferType.MinSize = new System.Drawing.Size(485, 31);
            this.lciTransferType.Name = "lciTransferType";
            this.lciTransferType.Size = new System.Drawing.Size(600, 31);
            this.lciTransferType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTransferType.Text = "Transfer Type";
            this.lciTransferType.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciTransferType.TextSize = new System.Drawing.Size(180, 20);
            this.lciTransferType.TextToControlDistance = 5;
            // 
            // lciCMATopUpMonth
            // 
            this.lciCMATopUpMonth.Control = this.cbeCMATopUpMonths;
            this.lciCMATopUpMonth.CustomizationFormText = "CMA Top-up Month";
            this.lciCMATopUpMonth.Location = new System.Drawing.Point(0, 148);
            this.lciCMATopUpMonth.MaxSize = new System.Drawing.Size(485, 30);
            this.lciCMATopUpMonth.MinSize = new System.Drawing.Size(485, 30);
            this.lciCMATopUpMonth.Name = "lciCMATopUpMonth";
            this.lciCMATopUpMonth.Size = new System.Drawing.Size(600, 30);
            this.lciCMATopUpMonth.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciCMATopUpMonth.Text = "CMA Top-up Month";
            this.lciCMATopUpMonth.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciCMATopUpMonth.TextSize = new System.Drawing.Size(180, 20);
            this.lciCMATopUpMonth.TextToControlDistance = 5;
            // 
            // lciFundRedistributions
            // 
            this.lciFundRedistributions.Control = this.cbeFundRedistributions;
            this.lciFundRedistributions.CustomizationFormText = "Fund Redistributions";
            this.lciFundRedistributions.Location = new System.Drawing.Point(0, 178);
            this.lciFundRedistributions.MaxSize = new System.Drawing.Size(485, 30);
            this.lciFundRedistributions.MinSize = new System.Drawing.Size(485, 30);
            this.lciFundRedistributions.Name = "lciFundRedistributions";
            this.lciFundRedistributions.Size = new System.Drawing.Size(600, 30);
            this.lciFundRedistributions.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFundRedistributions.Text = "Distributions to be re-invested into";
            this.lciFundRedistributions.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciFundRedistributions.TextSize = new System.Drawing.Size(180, 20);
            this.lciFundRedistributions.TextToControlDistance = 5;
            // 
            // lciReasonForProduct
            // 
            this.lciReasonForProduct.Control = this.teReasonForProduct;
            this.lciReasonForProduct.CustomizationFormText = "Purpose for Saving";
            this.lciReasonForProduct.DataBindings.Add(new System.Windows.Forms.Binding("CustomizationFormText", this.obsView, "ReasonForProduct", true));
            this.lciReasonForProduct.Location = new System.Drawing.Point(0, 208);
            this.lciReasonForProduct.MaxSize = new System.Drawing.Size(485, 30);
            this.lciReasonForProduct.MinSize = new System.Drawing.Size(485, 30);
            this.lciReasonForProduct.Name = "lciReasonForProduct";
            this.lciReasonForProduct.Size = new System.Drawing.Size(600, 30);
            this.lciReasonForProduct.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciReasonForProduct.Text = "Purpose for Saving";
            this.lciReasonForProduct.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciReasonForProduct.TextSize = new System.Drawing.Size(180, 13);
            this.lciReasonForProduct.TextToControlDistance = 5;
            // 
            // lciAdminFeeDiscounts
            // 
            this.lciAdminFeeDiscounts.Control = this.chkAdminFeeDiscounts;
            this.lciAdminFeeDiscounts.CustomizationFormText = "lciAdminFeeDiscounts";
            this.lciAdminFeeDiscounts.Location = new System.Drawing.Point(0, 238);
            this.lciAdminFeeDiscounts.Name = "lciAdminFeeDiscounts";
            this.lciAdminFeeDiscounts.Size = new System.Drawing.Size(600, 29);
            this.lciAdminFeeDiscounts.Text = "lciAdminFeeDiscounts";
            this.lciAdminFeeDiscounts.TextSize = new System.Drawing.Size(0, 0);
            this.lciAdminFeeDiscounts.TextToControlDistance = 0;
            this.lciAdminFeeDiscounts.TextVisible = false;
            // 
            // lciProductRole
            // 
            this.lciProductRole.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciProductRole.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lciProductRole.Control = this.stateIndicator1;
            this.lciProductRole.CustomizationFormText = "Life Covered";
            this.lciProductRole.Location = new System.Drawing.Point(0, 21);
            this.lciProductRole.MaxSize = new System.Drawing.Size(450, 0);
            this.lciProductRole.MinSize = new System.Drawing.Size(300, 24);
            this.lciProductRole.Name = "lciProductRole";
            this.lciProductRole.Size = new System.Drawing.Size(600, 35);
            this.lciProductRole.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciProductRole.Text = "Life Covered";
            this.lciProductRole.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciProductRole.TextLocation = DevExpress.Utils.Locations.Default;
            this.lciProductRole.TextSize = new System.Drawing.Size(100, 13);
            this.lciProductRole.TextToControlDistance = 5;
            this.lciProductRole.TrimClientAreaToControl = false;
            // 
            // lciParty
            // 
            this.lciParty.Control = this.beParty;
            this.lciParty.CustomizationFormText = "lciParty";
            this.lciParty.Location = new System.Drawing.Point(0, 56);
            this.lciParty.MaxSize = new System.Drawing.Size(485, 30);
            this.lciParty.MinSize = new System.Drawing.Size(245, 30);
            this.lciParty.Name = "lciParty";
            this.lciParty.Size = new System.Drawing.Size(600, 30);
            this.lciParty.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciParty.Text = "Investor";
            this.lciParty.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciParty.TextSize = new System.Drawing.Size(180, 13);
            this.lciParty.TextToControlDistance = 5;
            // 
            // lcIncludeInQuote
            // 
            this.lcIncludeInQuote.Control = this.chkIncludeInQuote;
            this.lcIncludeInQuote.CustomizationFormText = "lcIncludeInQuote";
            this.lcIncludeInQuote.DataBindings.Add(new System.Windows.Forms.Binding("CustomizationFormText", this.obsView, "Included", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lcIncludeInQuote.FillControlToClientArea = false;
            this.lcIncludeInQuote.Location = new System.Drawing.Point(0, 0);
            this.lcIncludeInQuote.MaxSize = new System.Drawing.Size(585, 25);
            this.lcIncludeInQuote.MinSize = new System.Drawing.Size(585, 20);
            this.lcIncludeInQuote.Name = "lcIncludeInQuote";
            this.lcIncludeInQuote.Size = new System.Drawing.Size(600, 21);
            this.lcIncludeInQuote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcIncludeInQuote.Text = "Include in Quote";
            this.lcIncludeInQuote.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lcIncludeInQuote.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcIncludeInQuote.TextSize = new System.Drawing.Size(0, 0);
            this.lcIncludeInQuote.TextToControlDistance = 0;
            this.lcIncludeInQuote.TextVisible = false;
            this.lcIncludeInQuote.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 267);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(600, 11);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 408);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(600, 40);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(600, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(25, 448);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciExistingEldaLix
            // 
            this.lciExistingEldaLix.Control = this.rgHasExistingEldaLix;
            this.lciExistingEldaLix.CustomizationFormText = "Do you have an existing EvvaRex Invest Tax Free Plan ?";
            this.lciExistingEldaLix.Location = new System.Drawing.Point(0, 278);
            this.lciExistingEldaLix.MaxSize = new System.Drawing.Size(401, 30);
            this.lciExistingEldaLix.MinSize = new System.Drawing.Size(401, 30);
            this.lciExistingEldaLix.Name = "lciExistingEldaLix";
            this.lciExistingEldaLix.Size = new System.Drawing.Size(600, 30);
            this.lciExistingEldaLix.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciExistingEldaLix.Text = "Do you have an existing EvvaRex Invest Tax Free Plan or an EvvaRex Wealth T" +
                "ax Free Investment?";
            this.lciExistingEldaLix.TextSize = new System.Drawing.Size(501, 13);
            this.lciExistingEldaLix.TextToControlDistance = 5;
            // 
            // lciExistingEldaLixText
            // 
            this.lciExistingEldaLixText.Control = this.siHasExistingEldaLix;
            this.lciExistingEldaLixText.CustomizationFormText = "lciExistingEldaLixText";
            this.lciExistingEldaLixText.Location = new System.Drawing.Point(0, 308);
            this.lciExistingEldaLixText.MaxSize = new System.Drawing.Size(600, 100);
            this.lciExistingEldaLixText.MinSize = new System.Drawing.Size(600, 100);
            this.lciExistingEldaLixText.Name = "lciExistingEldaLixText";
            this.lciExistingEldaLixText.Size = new System.Drawing.Size(600, 100);
            this.lciExistingEldaLixText.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciExistingEldaLixText.Text = "lciExistingEldaLixText";
            this.lciExistingEldaLixText.TextSize = new System.Drawing.Size(0, 0);
            this.lciExistingEldaLixText.TextToControlDistance = 0;
            this.lciExistingEldaLixText.TextVisible = false;
            // 
            // obsRAProd
            // 
            this.obsRAProd.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Products.RetirementAnnuityProduct);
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
            // eepRAProd
            // 
            this.eepRAProd.ContainerControl = this;
            this.eepRAProd.DataSource = this.obsRAProd;
            // 
            // eepRetirementProduct
            // 
            this.eepRetirementProduct.ContainerControl = this;
            this.eepRetirementProduct.DataSource = this.obsRetirementProduct;
            // 
            // InvestmentProductView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lciInvestmentProduct);
            this.Name = "InvestmentProductView";
            this.Size = new System.Drawing.Size(625, 448);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestmentProduct)).EndInit();
            this.lciInvestmentProduct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgHasExistingEldaLix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeInQuote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beParty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateIndicator1.Properties)).EndInit();
            this.stateIndicator1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLifeCoveredRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sobsLifeCovereds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLifeCovereds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdChkEdtParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBtnEdtParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teReasonForProduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeFundRedistributions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeCMATopUpMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRetirementAge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRetirementProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siHasExistingEldaLix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdminFeeDiscounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeSourcesOfMoney.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRetirementAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCMATopUpMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFundRedistributions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciReasonForProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAdminFeeDiscounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProductRole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIncludeInQuote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingEldaLix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExistingEldaLixText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRAProd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkTransferFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRAProd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRetirementProduct)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl lciInvestmentProduct;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraLayout.LayoutControlItem lciInvestor;
        private DevExpress.XtraLayout.LayoutControlItem lciChkTransferFrom;
        private DevExpress.XtraLayout.LayoutControlItem lciTransferFrom;
        /// <summary>
        /// The numeric mask n0 limits entry to whole numbers.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtRetirementAge;
        private DevExpress.XtraEditors.CheckEdit chkAdminFeeDiscounts;
        /// <summary>
        /// Its DataSource is obsRAProd, so DisableAll's flag applies to the properties that source
        /// exposes.
        /// </summary>
        private PropertyStateProvider eepRAProd;
        private PropertyStateProvider eepRetirementProduct;
        internal DevExpress.XtraEditors.ComboBoxEdit cbeSourcesOfMoney;
        /// <summary>
        /// The designer gives this source only the RetirementAnnuityProduct type.
        /// </summary>
        protected ObjectBindingSource obsRAProd;
        /// <summary>
        /// The designer sets only the RetirementProduct type as schema. Activate replaces it with
        /// obsView when the subject is a RetirementProduct.
        /// </summary>
        protected ObjectBindingSource obsRetirementProduct;
        private DevExpress.XtraLayout.LayoutControlItem lciAdminFeeDiscounts;
        private DevExpress.XtraLayout.LayoutControlItem lciRetirementAge;
        private DevExpress.XtraLayout.LayoutControlItem lciTransferType;
        /// <summary>
        /// The designer types this source as ProductRole. LifeCovereds replaces it with a
        /// SparseList, which the click handler's SparseEntry cast relies on.
        /// </summary>
        private SparseObjectBindingSource sobsLifeCovereds;
        internal DevExpress.XtraEditors.ComboBoxEdit cbeCMATopUpMonths;
        private DevExpress.XtraLayout.LayoutControlItem lciCMATopUpMonth;
        internal DevExpress.XtraEditors.ComboBoxEdit cbeFundRedistributions;
        private DevExpress.XtraLayout.LayoutControlItem lciFundRedistributions;
        private DevExpress.XtraEditors.TextEdit teReasonForProduct;
        private DevExpress.XtraLayout.LayoutControlItem lciReasonForProduct;
        /// <summary>
        /// This hosts the Life Covered grid and binds its EditValue to the product's Roles.
        /// </summary>
        private StateIndicator stateIndicator1;
        private ExGridControl grdLifeCoveredRoles;
        private ExGridView gvLifeCovereds;
        private DevExpress.XtraGrid.Columns.GridColumn gcSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit grdChkEdtParty;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        /// <summary>
        /// The only handler wired to this button is grdBtnEdtParty_Click.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit grdBtnEdtParty;
        private DevExpress.XtraLayout.LayoutControlItem lciProductRole;
        private DevExpress.XtraEditors.ButtonEdit beParty;
        private DevExpress.XtraLayout.LayoutControlItem lciParty;
        private DevExpress.XtraEditors.CheckEdit chkIncludeInQuote;
        private DevExpress.XtraLayout.LayoutControlItem lcIncludeInQuote;
        /// <summary>
        /// Its two items map true to Yes and false to No for HasExistingEldaLixPlan.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rgHasExistingEldaLix;
        private DevExpress.XtraLayout.LayoutControlItem lciExistingEldaLix;
        /// <summary>
        /// This read-only memo takes its text from the resource file, with scroll bars off and a
        /// fixed 590 by 90 size.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit siHasExistingEldaLix;
        private DevExpress.XtraLayout.LayoutControlItem lciExistingEldaLixText;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
