/*
 * A WinForms user control that shows one risk-advice solution in three docked areas: hint labels
 * at the top, a layout group of contract sub-views filling the middle, and premium totals with an
 * optional limitation note at the bottom. A presenter drives it through the write-only setters and
 * the two contract methods. ClearContractControls empties the middle group, and each
 * AddContractControl call appends one contract view, sized to its row count. ShowSolutionMessages
 * is a delegate the presenter assigns, and the click handler invokes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Windows.RiskAdvice.Properties;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    /// <summary>
    /// The base class supplies obsView and eepView, which InitializeComponent initialises alongside
    /// this class's own controls.
    /// </summary>
    public class NeedRiskSolutionView :
        NeedSolutionSubjView,
          INeedRiskSolutionView
    {
        #region Constructor


        public NeedRiskSolutionView()
        {
            
            InitializeComponent();
            
        }
       
        #endregion

   

        #region INeedRiskSolutionView Members
        public decimal TotalAnnualPremium
        {
            // The editor has a numeric "C0" mask used as the display format, so the value is shown
            // as currency with no decimals. For example, 1234.56 is shown rounded to a whole
            // amount.
            set { edtTotalAnnualPremium.EditValue = value; }
        }

       
        public void ClearContractControls()
        {
            // Removes every item in the middle group, including the design-time grid items as well
            // as any contract views added earlier.
            lcgContractViews.Clear();
        }

        public bool ShowLimitationNote
        {
            set
            {
                // The item holds lblLimitation, so hiding it hides the note and its layout slot
                // together.
                lciCoverLimitation.Visibility =(value==true) ?  LayoutVisibility.Always :LayoutVisibility.Never;
            }
        }


        public bool ReadOnly
        {
            set
            {
                // Only swaps the hint text between view and edit wording; no control is locked or
                // enabled here.
                if (value)
                {
                    lblContractEllipseNote.Text = Resources.ContractViewHint;
                    lblProductEllipseNote.Text = Resources.ProductViewHint;
                }
                else
                {
                    lblContractEllipseNote.Text = Resources.ContractEditHint;
                    lblProductEllipseNote.Text = Resources.ProductEditHint;
                }
            }
        }

        public decimal TotalMonthlyPremium
        {
            set { edtTotalMonthlyPremium.EditValue = value; }
        }

        /// <summary>
        /// Read-only is pushed to the contract view before it is placed in the layout.
        /// </summary>
        public void AddContractControl(
            NeedRiskContractPresenter presenter,
            int numRows, bool ReadOnly)
        {
            INeedRiskContractView view = presenter.View;
            view.ReadOnly = ReadOnly;
            DevExpress.XtraLayout.LayoutControlItem item = lcgContractViews.AddItem(presenter.Text, (Control)presenter.View);
            item.ControlAlignment= System.Drawing.ContentAlignment.TopLeft;
            item.FillControlToClientArea = false;
            item.TrimClientAreaToControl = true;
            // Tag keeps the presenter, so a layout item can be traced back to the presenter that
            // owns it.
            item.Tag = presenter;
            item.TextVisible = false;
            item.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            item.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
            item.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            // MinSize and MaxSize are equal, so the height is fixed, and a width of 0 leaves the
            // width free. For example, RowHeight 20 and 3 rows gives 20*3+130 = 190 pixels.
            item.MaxSize = new Size(0, (view.RowHeight * numRows) + 130);                
            item.MinSize = new Size(0, (view.RowHeight * numRows) + 130);
            
        }
        #endregion

 
        #region INeedRiskSolutionView Members

        public Action ShowSolutionMessages
        {
            get;
            set;
        }

        #endregion

        private void sbParticipantEligibility_Click(object sender, EventArgs e)
        {
            // The delegate is called with no null check, so a presenter must assign
            // ShowSolutionMessages before this handler can run.
            ShowSolutionMessages();
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl lcNeedSolution;
        private DevExpress.XtraLayout.LayoutControlGroup lcgContractViews;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControl lcTotal;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit edtTotalAnnualPremium;
        private DevExpress.XtraLayout.LayoutControlItem lciTotalPremium;
        private DevExpress.XtraLayout.LayoutControl lcInformation;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lblContractEllipseNote;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem lciInformation;
        private DevExpress.XtraEditors.LabelControl lblLimitation;
        private DevExpress.XtraEditors.TextEdit edtTotalMonthlyPremium;
        private DevExpress.XtraLayout.LayoutControlItem lciTotalMonthlyPremium;
        private DevExpress.XtraLayout.LayoutControlItem lciCoverLimitation;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.LabelControl lblProductEllipseNote;

        protected override void Dispose(bool disposing)
        {
            // Only releases the designer's components container when disposing is true, then lets
            // the base class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All controls are created first, then each is placed inside BeginInit/SuspendLayout
        /// brackets. Because the matching EndInit/ResumeLayout calls come last, the layouts are
        /// computed once, after every property has been set.
        /// </summary>
        private void InitializeComponent()
        {
            lcNeedSolution = new DevExpress.XtraLayout.LayoutControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridControl3 = new DevExpress.XtraGrid.GridControl();
            gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            lcgContractViews = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            lcTotal = new DevExpress.XtraLayout.LayoutControl();
            edtTotalMonthlyPremium = new DevExpress.XtraEditors.TextEdit();
            edtTotalAnnualPremium = new DevExpress.XtraEditors.TextEdit();
            lblLimitation = new DevExpress.XtraEditors.LabelControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            lciTotalPremium = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            lciTotalMonthlyPremium = new DevExpress.XtraLayout.LayoutControlItem();
            lciCoverLimitation = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            lcInformation = new DevExpress.XtraLayout.LayoutControl();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            lblProductEllipseNote = new DevExpress.XtraEditors.LabelControl();
            lblContractEllipseNote = new DevExpress.XtraEditors.LabelControl();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            lciInformation = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcNeedSolution)).BeginInit();
            lcNeedSolution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgContractViews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcTotal)).BeginInit();
            lcTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(edtTotalMonthlyPremium.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(edtTotalAnnualPremium.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciTotalPremium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciTotalMonthlyPremium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciCoverLimitation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcInformation)).BeginInit();
            lcInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciInformation)).BeginInit();
            SuspendLayout();
            // 
            // obsView
            // 
            obsView.DataSource = typeof(EvvaRex.SalesGear.Presentation.RiskAdvice.NeedRiskContractData);
            // 
            // lcNeedSolution
            // 
            lcNeedSolution.AllowCustomizationMenu = false;
            lcNeedSolution.Controls.Add(gridControl1);
            lcNeedSolution.Controls.Add(gridControl3);
            lcNeedSolution.Dock = System.Windows.Forms.DockStyle.Fill;
            lcNeedSolution.Location = new System.Drawing.Point(0, 47);
            lcNeedSolution.Name = "lcNeedSolution";
            lcNeedSolution.Root = lcgContractViews;
            lcNeedSolution.Size = new System.Drawing.Size(671, 260);
            lcNeedSolution.TabIndex = 0;
            lcNeedSolution.Text = "layoutControl1";
            // 
            // gridControl1
            // 
            gridControl1.Location = new System.Drawing.Point(108, 6);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(551, 159);
            gridControl1.TabIndex = 7;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView1});
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            // 
            // gridControl3
            // 
            gridControl3.Location = new System.Drawing.Point(108, 169);
            gridControl3.MainView = gridView3;
            gridControl3.MaximumSize = new System.Drawing.Size(0, 120);
            gridControl3.Name = "gridControl3";
            gridControl3.Size = new System.Drawing.Size(551, 85);
            gridControl3.TabIndex = 6;
            gridControl3.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridView3});
            // 
            // gridView3
            // 
            gridView3.GridControl = gridControl3;
            gridView3.Name = "gridView3";
            // 
            // lcgContractViews
            // 
            lcgContractViews.CustomizationFormText = "layoutControlGroup1";
            lcgContractViews.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            lcgContractViews.GroupBordersVisible = false;
            lcgContractViews.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem3,
            layoutControlItem5});
            lcgContractViews.Location = new System.Drawing.Point(0, 0);
            lcgContractViews.Name = "Root";
            lcgContractViews.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 4, 4);
            lcgContractViews.Size = new System.Drawing.Size(671, 260);
            lcgContractViews.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lcgContractViews.Text = "Root";
            lcgContractViews.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = gridControl3;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.FillControlToClientArea = false;
            layoutControlItem3.Location = new System.Drawing.Point(0, 163);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(651, 89);
            layoutControlItem3.Text = "layoutControlItem3";
            layoutControlItem3.TextSize = new System.Drawing.Size(93, 13);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = gridControl1;
            layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(651, 163);
            layoutControlItem5.Text = "layoutControlItem5";
            layoutControlItem5.TextSize = new System.Drawing.Size(93, 13);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = gridControl3;
            layoutControlItem1.CustomizationFormText = "layoutControlItem3";
            layoutControlItem1.FillControlToClientArea = false;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem3";
            layoutControlItem1.Size = new System.Drawing.Size(651, 352);
            layoutControlItem1.Text = "layoutControlItem3";
            layoutControlItem1.TextSize = new System.Drawing.Size(93, 13);
            layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = gridControl3;
            layoutControlItem2.CustomizationFormText = "layoutControlItem3";
            layoutControlItem2.FillControlToClientArea = false;
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem3";
            layoutControlItem2.Size = new System.Drawing.Size(651, 352);
            layoutControlItem2.Text = "layoutControlItem3";
            layoutControlItem2.TextSize = new System.Drawing.Size(93, 13);
            layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = gridControl3;
            layoutControlItem4.CustomizationFormText = "layoutControlItem3";
            layoutControlItem4.FillControlToClientArea = false;
            layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem3";
            layoutControlItem4.Size = new System.Drawing.Size(651, 352);
            layoutControlItem4.Text = "layoutControlItem3";
            layoutControlItem4.TextSize = new System.Drawing.Size(93, 13);
            layoutControlItem4.TextToControlDistance = 5;
            // 
            // lcTotal
            // 
            lcTotal.Controls.Add(edtTotalMonthlyPremium);
            lcTotal.Controls.Add(edtTotalAnnualPremium);
            lcTotal.Controls.Add(lblLimitation);
            lcTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            lcTotal.Location = new System.Drawing.Point(0, 307);
            lcTotal.Name = "lcTotal";
            lcTotal.OptionsView.DrawItemBorders = true;
            lcTotal.OptionsView.EnableTransparentBackColor = false;
            lcTotal.Root = layoutControlGroup1;
            lcTotal.Size = new System.Drawing.Size(671, 65);
            lcTotal.TabIndex = 1;
            // 
            // edtTotalMonthlyPremium
            // 
            edtTotalMonthlyPremium.Location = new System.Drawing.Point(406, 21);
            edtTotalMonthlyPremium.Name = "edtTotalMonthlyPremium";
            edtTotalMonthlyPremium.Properties.Appearance.Options.UseTextOptions = true;
            edtTotalMonthlyPremium.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            edtTotalMonthlyPremium.Properties.Mask.EditMask = "C0";
            edtTotalMonthlyPremium.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            edtTotalMonthlyPremium.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtTotalMonthlyPremium.Properties.NullText = "---";
            edtTotalMonthlyPremium.Properties.ReadOnly = true;
            edtTotalMonthlyPremium.Size = new System.Drawing.Size(61, 20);
            edtTotalMonthlyPremium.StyleController = lcTotal;
            edtTotalMonthlyPremium.TabIndex = 5;
            // 
            // edtTotalAnnualPremium
            // 
            edtTotalAnnualPremium.Location = new System.Drawing.Point(606, 21);
            edtTotalAnnualPremium.Name = "edtTotalAnnualPremium";
            edtTotalAnnualPremium.Properties.Appearance.Options.UseTextOptions = true;
            edtTotalAnnualPremium.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            edtTotalAnnualPremium.Properties.Mask.EditMask = "C0";
            edtTotalAnnualPremium.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            edtTotalAnnualPremium.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtTotalAnnualPremium.Properties.NullText = "---";
            edtTotalAnnualPremium.Properties.ReadOnly = true;
            edtTotalAnnualPremium.Size = new System.Drawing.Size(61, 20);
            edtTotalAnnualPremium.StyleController = lcTotal;
            edtTotalAnnualPremium.TabIndex = 4;
            // 
            // lblLimitation
            // 
            lblLimitation.Location = new System.Drawing.Point(4, 4);
            lblLimitation.Name = "lblLimitation";
            lblLimitation.Size = new System.Drawing.Size(414, 13);
            lblLimitation.StyleController = lcTotal;
            lblLimitation.TabIndex = 6;
            lblLimitation.Text = "* The cover amount has been adjusted in line with current GREENLIGHT Product rules.";
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lciTotalPremium,
            emptySpaceItem1,
            lciTotalMonthlyPremium,
            lciCoverLimitation,
            emptySpaceItem3,
            emptySpaceItem2});
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            layoutControlGroup1.Size = new System.Drawing.Size(671, 65);
            layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Text = "Root";
            layoutControlGroup1.TextVisible = false;
            // 
            // lciTotalPremium
            // 
            lciTotalPremium.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lciTotalPremium.AppearanceItemCaption.Options.UseFont = true;
            lciTotalPremium.Control = edtTotalAnnualPremium;
            lciTotalPremium.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            lciTotalPremium.CustomizationFormText = "Total Premium";
            lciTotalPremium.FillControlToClientArea = false;
            lciTotalPremium.Location = new System.Drawing.Point(467, 17);
            lciTotalPremium.MaxSize = new System.Drawing.Size(200, 24);
            lciTotalPremium.MinSize = new System.Drawing.Size(200, 24);
            lciTotalPremium.Name = "lciTotalPremium";
            lciTotalPremium.Size = new System.Drawing.Size(200, 24);
            lciTotalPremium.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciTotalPremium.Text = "Total Annual Premium";
            lciTotalPremium.TextSize = new System.Drawing.Size(132, 13);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 17);
            emptySpaceItem1.MinSize = new System.Drawing.Size(20, 10);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(267, 24);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciTotalMonthlyPremium
            // 
            lciTotalMonthlyPremium.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lciTotalMonthlyPremium.AppearanceItemCaption.Options.UseFont = true;
            lciTotalMonthlyPremium.Control = edtTotalMonthlyPremium;
            lciTotalMonthlyPremium.CustomizationFormText = "Total Monthly Premium";
            lciTotalMonthlyPremium.Location = new System.Drawing.Point(267, 17);
            lciTotalMonthlyPremium.MaxSize = new System.Drawing.Size(200, 24);
            lciTotalMonthlyPremium.MinSize = new System.Drawing.Size(200, 24);
            lciTotalMonthlyPremium.Name = "lciTotalMonthlyPremium";
            lciTotalMonthlyPremium.Size = new System.Drawing.Size(200, 24);
            lciTotalMonthlyPremium.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciTotalMonthlyPremium.Text = "Total Monthly Premium";
            lciTotalMonthlyPremium.TextSize = new System.Drawing.Size(132, 13);
            // 
            // lciCoverLimitation
            // 
            lciCoverLimitation.Control = lblLimitation;
            lciCoverLimitation.CustomizationFormText = "layoutControlItem8";
            lciCoverLimitation.Location = new System.Drawing.Point(0, 0);
            lciCoverLimitation.Name = "lciCoverLimitation";
            lciCoverLimitation.Size = new System.Drawing.Size(418, 17);
            lciCoverLimitation.Text = "lciCoverLimitation";
            lciCoverLimitation.TextSize = new System.Drawing.Size(0, 0);
            lciCoverLimitation.TextToControlDistance = 0;
            lciCoverLimitation.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem3.Location = new System.Drawing.Point(0, 41);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(667, 20);
            emptySpaceItem3.Text = "emptySpaceItem3";
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            emptySpaceItem2.Location = new System.Drawing.Point(418, 0);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(249, 17);
            emptySpaceItem2.Text = "emptySpaceItem2";
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcInformation
            // 
            lcInformation.Controls.Add(panelControl1);
            lcInformation.Dock = System.Windows.Forms.DockStyle.Top;
            lcInformation.Location = new System.Drawing.Point(0, 0);
            lcInformation.Margin = new System.Windows.Forms.Padding(1);
            lcInformation.Name = "lcInformation";
            lcInformation.Root = layoutControlGroup2;
            lcInformation.Size = new System.Drawing.Size(671, 47);
            lcInformation.TabIndex = 2;
            lcInformation.Text = "layoutControl1";
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(lblProductEllipseNote);
            panelControl1.Controls.Add(lblContractEllipseNote);
            panelControl1.Location = new System.Drawing.Point(3, 3);
            panelControl1.Margin = new System.Windows.Forms.Padding(2);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(665, 41);
            panelControl1.TabIndex = 3;
            // 
            // lblProductEllipseNote
            // 
            lblProductEllipseNote.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblProductEllipseNote.Appearance.Options.UseFont = true;
            lblProductEllipseNote.Location = new System.Drawing.Point(6, 22);
            lblProductEllipseNote.Name = "lblProductEllipseNote";
            lblProductEllipseNote.Size = new System.Drawing.Size(355, 13);
            lblProductEllipseNote.TabIndex = 1;
            lblProductEllipseNote.Text = "Click the ellipse next to the benefit name to edit benefit details";
            // 
            // lblContractEllipseNote
            // 
            lblContractEllipseNote.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblContractEllipseNote.Appearance.Options.UseFont = true;
            lblContractEllipseNote.Location = new System.Drawing.Point(6, 4);
            lblContractEllipseNote.Name = "lblContractEllipseNote";
            lblContractEllipseNote.Size = new System.Drawing.Size(433, 13);
            lblContractEllipseNote.TabIndex = 0;
            lblContractEllipseNote.Text = "Click the ellipse next to the contracting party/parties to edit contract details";
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lciInformation});
            layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            layoutControlGroup2.Size = new System.Drawing.Size(671, 47);
            layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup2.Text = "layoutControlGroup2";
            layoutControlGroup2.TextVisible = false;
            // 
            // lciInformation
            // 
            lciInformation.Control = panelControl1;
            lciInformation.CustomizationFormText = "layoutControlItem7";
            lciInformation.Location = new System.Drawing.Point(0, 0);
            lciInformation.Name = "lciInformation";
            lciInformation.Size = new System.Drawing.Size(669, 45);
            lciInformation.Text = "lciInformation";
            lciInformation.TextSize = new System.Drawing.Size(0, 0);
            lciInformation.TextToControlDistance = 0;
            lciInformation.TextVisible = false;
            // 
            // NeedRiskSolutionView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(lcNeedSolution);
            Controls.Add(lcInformation);
            Controls.Add(lcTotal);
            Name = "NeedRiskSolutionView";
            Size = new System.Drawing.Size(671, 372);
            ((System.ComponentModel.ISupportInitialize)(obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcNeedSolution)).EndInit();
            lcNeedSolution.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgContractViews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcTotal)).EndInit();
            lcTotal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(edtTotalMonthlyPremium.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(edtTotalAnnualPremium.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciTotalPremium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciTotalMonthlyPremium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciCoverLimitation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcInformation)).EndInit();
            lcInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciInformation)).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }

}
