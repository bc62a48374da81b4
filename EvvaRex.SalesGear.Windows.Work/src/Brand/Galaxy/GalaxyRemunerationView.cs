/*
 * A DevExpress WinForms control that edits a set of adviser fee percentages, each held in its own
 * Remuneration object behind its own ObjectBindingSource, with a PropertyStateProvider attached to
 * each source. The presenter fills the interface properties: each Remuneration setter swaps the
 * source's DataSource and sets the editor's percent mask precision from the agreement, and the
 * note and flag setters either change labels at once or are stored for later. Activate then reads
 * which remunerations are null and shows or hides the matching layout rows, and it may move the
 * annual fee row once. The single elite editor is shared by two remunerations, and the checkbox
 * switches which source it is bound to. DisableAll pushes one disabled flag to every state
 * provider and then resets every binding source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work;

namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
    /// <summary>
    /// View for capturing remunerations.
    /// </summary>
    /// <remarks>
    /// No validation should happen in the remuneration view, but instead in the presenter.
    /// </remarks>
    public class GalaxyRemunerationView : GalaxyRemunerationViewGen, IGalaxyRemunerationView
    {
        bool layoutMoved;
        // Should standard funds not fall in the Galaxy remunerations, then bugger off!
        private bool _ShowStandardFundsNote;


        #region Diposing

        /// <summary>
        /// The binding sources and state providers are constructed with the components container,
        /// so disposing it here releases them along with the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lcRemuneration = new DevExpress.XtraLayout.LayoutControl();
            this.lcNoteHeading = new DevExpress.XtraEditors.LabelControl();
            this.edtTrail = new DevExpress.XtraEditors.TextEdit();
            this.obsRemTrail = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.edtUpfront = new DevExpress.XtraEditors.TextEdit();
            this.obsRemUpfront = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.edtDistribution = new DevExpress.XtraEditors.TextEdit();
            this.obsRemDistribution = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.edtTrailTotal = new DevExpress.XtraEditors.TextEdit();
            this.edtAllIn = new DevExpress.XtraEditors.TextEdit();
            this.obsRemAllin = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.edtElite = new DevExpress.XtraEditors.TextEdit();
            this.obsRemElite = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.chkEliteDiscount = new DevExpress.XtraEditors.CheckEdit();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciTrailNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDistribution = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTrailTotalLeftSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciTrailTotal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciChkEliteDiscount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciElite = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAllInLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblAllInName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblEliteName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblTrailTotalName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblDistributionName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblTrailName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciTrailTotalRightSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciUpfront = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciTrail = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciNoteHeading = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciVATNote = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciAdviserFeeNote = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciEliteFunds = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lblStandardFunds = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.obsRemEliteAdditional = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.lcGrpCommission = new DevExpress.XtraLayout.LayoutControlGroup();
            this.eepRemUpfront = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepRemTrail = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepRemDistribution = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepRemAllIn = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepRemElite = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepRemEliteAdditional = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.hpInfoTips = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRemuneration)).BeginInit();
            this.lcRemuneration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTrail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemTrail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUpfront.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemUpfront)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDistribution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemDistribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTrailTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAllIn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemAllin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtElite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemElite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEliteDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrailNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDistribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrailTotalLeftSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrailTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkEliteDiscount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciElite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAllInLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAllInName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEliteName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrailTotalName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDistributionName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrailName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrailTotalRightSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfront)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNoteHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVATNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAdviserFeeNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEliteFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStandardFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemEliteAdditional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGrpCommission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemUpfront)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemTrail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemDistribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemAllIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemElite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemEliteAdditional)).BeginInit();
            this.SuspendLayout();
            // 
            // lcRemuneration
            // 
            this.lcRemuneration.AllowCustomizationMenu = false;
            this.lcRemuneration.Controls.Add(this.lcNoteHeading);
            this.lcRemuneration.Controls.Add(this.edtTrail);
            this.lcRemuneration.Controls.Add(this.edtUpfront);
            this.lcRemuneration.Controls.Add(this.edtDistribution);
            this.lcRemuneration.Controls.Add(this.edtTrailTotal);
            this.lcRemuneration.Controls.Add(this.edtAllIn);
            this.lcRemuneration.Controls.Add(this.edtElite);
            this.lcRemuneration.Controls.Add(this.chkEliteDiscount);
            this.lcRemuneration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcRemuneration.Location = new System.Drawing.Point(0, 0);
            this.lcRemuneration.Name = "lcRemuneration";
            this.lcRemuneration.OptionsView.UseSkinIndents = false;
            this.lcRemuneration.Root = this.lcgRoot;
            this.lcRemuneration.Size = new System.Drawing.Size(786, 366);
            this.lcRemuneration.TabIndex = 30;
            this.lcRemuneration.Text = "layoutControl1";
            // 
            // lcNoteHeading
            // 
            this.lcNoteHeading.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.lcNoteHeading.Appearance.Options.UseFont = true;
            this.lcNoteHeading.Location = new System.Drawing.Point(5, 228);
            this.lcNoteHeading.Name = "lcNoteHeading";
            this.lcNoteHeading.Size = new System.Drawing.Size(35, 17);
            this.lcNoteHeading.StyleController = this.lcRemuneration;
            this.lcNoteHeading.TabIndex = 51;
            this.lcNoteHeading.Text = "NOTE:";
            // 
            // edtTrail
            // 
            this.edtTrail.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRemTrail, "Percentage", true));
            this.edtTrail.Location = new System.Drawing.Point(215, 50);
            this.edtTrail.Name = "edtTrail";
            this.edtTrail.Properties.Mask.EditMask = "P2";
            this.edtTrail.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtTrail.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtTrail.Size = new System.Drawing.Size(60, 20);
            this.edtTrail.StyleController = this.lcRemuneration;
            this.edtTrail.TabIndex = 49;
            // 
            // obsRemTrail
            // 
            this.obsRemTrail.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // edtUpfront
            // 
            this.edtUpfront.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRemUpfront, "Percentage", true));
            this.edtUpfront.Location = new System.Drawing.Point(215, 10);
            this.edtUpfront.Name = "edtUpfront";
            this.edtUpfront.Properties.Mask.EditMask = "P2";
            this.edtUpfront.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtUpfront.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtUpfront.Size = new System.Drawing.Size(60, 20);
            this.edtUpfront.StyleController = this.lcRemuneration;
            this.edtUpfront.TabIndex = 48;
            // 
            // obsRemUpfront
            // 
            this.obsRemUpfront.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // edtDistribution
            // 
            this.edtDistribution.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRemDistribution, "Percentage", true));
            this.edtDistribution.EditValue = "";
            this.edtDistribution.Location = new System.Drawing.Point(215, 82);
            this.edtDistribution.Name = "edtDistribution";
            this.edtDistribution.Properties.Mask.EditMask = "P2";
            this.edtDistribution.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtDistribution.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtDistribution.Size = new System.Drawing.Size(60, 20);
            this.edtDistribution.StyleController = this.lcRemuneration;
            this.edtDistribution.TabIndex = 45;
            this.edtDistribution.TabStop = false;
            // 
            // obsRemDistribution
            // 
            this.obsRemDistribution.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // edtTrailTotal
            // 
            this.edtTrailTotal.Location = new System.Drawing.Point(215, 111);
            this.edtTrailTotal.Name = "edtTrailTotal";
            this.edtTrailTotal.Properties.DisplayFormat.FormatString = "f2";
            this.edtTrailTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtTrailTotal.Properties.EditFormat.FormatString = "f2";
            this.edtTrailTotal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtTrailTotal.Properties.Mask.EditMask = "P2";
            this.edtTrailTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtTrailTotal.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtTrailTotal.Properties.ReadOnly = true;
            this.edtTrailTotal.Size = new System.Drawing.Size(60, 20);
            this.edtTrailTotal.StyleController = this.lcRemuneration;
            this.edtTrailTotal.TabIndex = 43;
            this.edtTrailTotal.TabStop = false;
            this.edtTrailTotal.Visible = false;
            // 
            // edtAllIn
            // 
            this.edtAllIn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRemAllin, "Percentage", true));
            this.edtAllIn.Location = new System.Drawing.Point(215, 192);
            this.edtAllIn.Name = "edtAllIn";
            this.edtAllIn.Properties.Mask.EditMask = "P2";
            this.edtAllIn.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtAllIn.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtAllIn.Size = new System.Drawing.Size(60, 20);
            this.edtAllIn.StyleController = this.lcRemuneration;
            this.edtAllIn.TabIndex = 38;
            // 
            // obsRemAllin
            // 
            this.obsRemAllin.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // edtElite
            // 
            this.edtElite.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRemElite, "Percentage", true));
            this.edtElite.Location = new System.Drawing.Point(215, 152);
            this.edtElite.Name = "edtElite";
            this.edtElite.Properties.Mask.EditMask = "P2";
            this.edtElite.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtElite.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtElite.Size = new System.Drawing.Size(60, 20);
            this.edtElite.StyleController = this.lcRemuneration;
            this.edtElite.TabIndex = 37;
            // 
            // obsRemElite
            // 
            this.obsRemElite.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // chkEliteDiscount
            // 
            this.chkEliteDiscount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRemElite, "Included", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkEliteDiscount.Location = new System.Drawing.Point(5, 162);
            this.chkEliteDiscount.Name = "chkEliteDiscount";
            this.chkEliteDiscount.Properties.Appearance.Options.UseTextOptions = true;
            this.chkEliteDiscount.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkEliteDiscount.Properties.Caption = "Customize Elite Annual Adviser Fee";
            this.chkEliteDiscount.Size = new System.Drawing.Size(200, 19);
            this.chkEliteDiscount.StyleController = this.lcRemuneration;
            this.chkEliteDiscount.TabIndex = 35;
            this.chkEliteDiscount.CheckedChanged += new System.EventHandler(this.chkEliteDiscount_CheckedChanged);
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgRemuneration});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(786, 366);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // lcgRemuneration
            // 
            this.lcgRemuneration.AllowDrawBackground = false;
            this.lcgRemuneration.CustomizationFormText = "Remuneration";
            this.lcgRemuneration.GroupBordersVisible = false;
            this.lcgRemuneration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciTrailNote,
            this.lciDistribution,
            this.lciTrailTotalLeftSpace,
            this.lciTrailTotal,
            this.lciChkEliteDiscount,
            this.lciElite,
            this.lciAllInLabel,
            this.lblAllInName,
            this.lblEliteName,
            this.lblTrailTotalName,
            this.lblDistributionName,
            this.lblTrailName,
            this.lciTrailTotalRightSpace,
            this.emptySpaceItem4,
            this.lciUpfront,
            this.emptySpaceItem1,
            this.lciTrail,
            this.emptySpaceItem5,
            this.emptySpaceItem6,
            this.emptySpaceItem8,
            this.emptySpaceItem7,
            this.emptySpaceItem9,
            this.lciNoteHeading,
            this.lciVATNote,
            this.emptySpaceItem3,
            this.lciAdviserFeeNote,
            this.lciEliteFunds,
            this.lblStandardFunds,
            this.emptySpaceItem2});
            this.lcgRemuneration.Location = new System.Drawing.Point(0, 0);
            this.lcgRemuneration.Name = "lcgRemuneration";
            this.lcgRemuneration.OptionsItemText.TextToControlDistance = 5;
            this.lcgRemuneration.Size = new System.Drawing.Size(786, 366);
            this.lcgRemuneration.Text = "Remuneration";
            // 
            // lciTrailNote
            // 
            this.lciTrailNote.AllowHide = false;
            this.lciTrailNote.CustomizationFormText = "lciTrailNote";
            this.lciTrailNote.Location = new System.Drawing.Point(0, 61);
            this.lciTrailNote.MaxSize = new System.Drawing.Size(210, 20);
            this.lciTrailNote.MinSize = new System.Drawing.Size(210, 20);
            this.lciTrailNote.Name = "lciTrailNote";
            this.lciTrailNote.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 5);
            this.lciTrailNote.Size = new System.Drawing.Size(210, 20);
            this.lciTrailNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTrailNote.Text = "(excl Elite and \"All-in-fee\" Funds)";
            this.lciTrailNote.TextSize = new System.Drawing.Size(582, 13);
            this.lciTrailNote.TextToControlDistance = 5;
            // 
            // lciDistribution
            // 
            this.lciDistribution.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciDistribution.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lciDistribution.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lciDistribution.Control = this.edtDistribution;
            this.lciDistribution.CustomizationFormText = "lciDistribution";
            this.lciDistribution.Location = new System.Drawing.Point(0, 81);
            this.lciDistribution.MaxSize = new System.Drawing.Size(280, 32);
            this.lciDistribution.MinSize = new System.Drawing.Size(280, 25);
            this.lciDistribution.Name = "lciDistribution";
            this.lciDistribution.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 1, 10);
            this.lciDistribution.Size = new System.Drawing.Size(280, 25);
            this.lciDistribution.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDistribution.Text = "+";
            this.lciDistribution.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciDistribution.TextSize = new System.Drawing.Size(205, 20);
            this.lciDistribution.TextToControlDistance = 5;
            // 
            // lciTrailTotalLeftSpace
            // 
            this.lciTrailTotalLeftSpace.AllowHide = false;
            this.lciTrailTotalLeftSpace.CustomizationFormText = "emptySpaceItem2";
            this.lciTrailTotalLeftSpace.Location = new System.Drawing.Point(0, 106);
            this.lciTrailTotalLeftSpace.MaxSize = new System.Drawing.Size(210, 31);
            this.lciTrailTotalLeftSpace.MinSize = new System.Drawing.Size(210, 31);
            this.lciTrailTotalLeftSpace.Name = "lciTrailTotalLeftSpace";
            this.lciTrailTotalLeftSpace.Size = new System.Drawing.Size(210, 31);
            this.lciTrailTotalLeftSpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTrailTotalLeftSpace.Text = "lciTrailTotalLeftSpace";
            this.lciTrailTotalLeftSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciTrailTotal
            // 
            this.lciTrailTotal.Control = this.edtTrailTotal;
            this.lciTrailTotal.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciTrailTotal.CustomizationFormText = "edtTrailTotal";
            this.lciTrailTotal.Location = new System.Drawing.Point(210, 106);
            this.lciTrailTotal.MaxSize = new System.Drawing.Size(70, 31);
            this.lciTrailTotal.MinSize = new System.Drawing.Size(70, 31);
            this.lciTrailTotal.Name = "lciTrailTotal";
            this.lciTrailTotal.Size = new System.Drawing.Size(70, 31);
            this.lciTrailTotal.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTrailTotal.Text = "Total";
            this.lciTrailTotal.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciTrailTotal.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciTrailTotal.TextSize = new System.Drawing.Size(0, 0);
            this.lciTrailTotal.TextToControlDistance = 0;
            this.lciTrailTotal.TextVisible = false;
            // 
            // lciChkEliteDiscount
            // 
            this.lciChkEliteDiscount.Control = this.chkEliteDiscount;
            this.lciChkEliteDiscount.CustomizationFormText = "lciChkEliteDiscount";
            this.lciChkEliteDiscount.Location = new System.Drawing.Point(0, 162);
            this.lciChkEliteDiscount.MaxSize = new System.Drawing.Size(210, 20);
            this.lciChkEliteDiscount.MinSize = new System.Drawing.Size(210, 20);
            this.lciChkEliteDiscount.Name = "lciChkEliteDiscount";
            this.lciChkEliteDiscount.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 5);
            this.lciChkEliteDiscount.Size = new System.Drawing.Size(210, 20);
            this.lciChkEliteDiscount.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciChkEliteDiscount.Text = "lciChkEliteDiscount";
            this.lciChkEliteDiscount.TextSize = new System.Drawing.Size(0, 0);
            this.lciChkEliteDiscount.TextToControlDistance = 0;
            this.lciChkEliteDiscount.TextVisible = false;
            this.lciChkEliteDiscount.TrimClientAreaToControl = false;
            // 
            // lciElite
            // 
            this.lciElite.Control = this.edtElite;
            this.lciElite.CustomizationFormText = "lciElite";
            this.lciElite.Location = new System.Drawing.Point(210, 142);
            this.lciElite.MaxSize = new System.Drawing.Size(70, 31);
            this.lciElite.MinSize = new System.Drawing.Size(70, 31);
            this.lciElite.Name = "lciElite";
            this.lciElite.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 10, 5);
            this.lciElite.Size = new System.Drawing.Size(70, 40);
            this.lciElite.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciElite.Text = "lciElite";
            this.lciElite.TextSize = new System.Drawing.Size(0, 0);
            this.lciElite.TextToControlDistance = 0;
            this.lciElite.TextVisible = false;
            this.lciElite.TrimClientAreaToControl = false;
            // 
            // lciAllInLabel
            // 
            this.lciAllInLabel.Control = this.edtAllIn;
            this.lciAllInLabel.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lciAllInLabel.CustomizationFormText = "lciAllInLabel";
            this.lciAllInLabel.Location = new System.Drawing.Point(0, 187);
            this.lciAllInLabel.MaxSize = new System.Drawing.Size(280, 31);
            this.lciAllInLabel.MinSize = new System.Drawing.Size(280, 31);
            this.lciAllInLabel.Name = "lciAllInLabel";
            this.lciAllInLabel.Size = new System.Drawing.Size(280, 31);
            this.lciAllInLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAllInLabel.Text = "\"All-in-fee\" Funds";
            this.lciAllInLabel.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciAllInLabel.TextSize = new System.Drawing.Size(205, 20);
            this.lciAllInLabel.TextToControlDistance = 5;
            // 
            // lblAllInName
            // 
            this.lblAllInName.CustomizationFormText = "lblAllInName";
            this.lblAllInName.Location = new System.Drawing.Point(280, 187);
            this.lblAllInName.MaxSize = new System.Drawing.Size(0, 31);
            this.lblAllInName.MinSize = new System.Drawing.Size(153, 18);
            this.lblAllInName.Name = "lblAllInName";
            this.lblAllInName.Size = new System.Drawing.Size(506, 31);
            this.lblAllInName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblAllInName.Text = "Additional Annual Adviser Fee";
            this.lblAllInName.TextSize = new System.Drawing.Size(582, 13);
            // 
            // lblEliteName
            // 
            this.lblEliteName.CustomizationFormText = "lblEliteName";
            this.lblEliteName.Location = new System.Drawing.Point(280, 142);
            this.lblEliteName.MaxSize = new System.Drawing.Size(153, 0);
            this.lblEliteName.MinSize = new System.Drawing.Size(153, 30);
            this.lblEliteName.Name = "lblEliteName";
            this.lblEliteName.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 6, 5);
            this.lblEliteName.Size = new System.Drawing.Size(153, 40);
            this.lblEliteName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblEliteName.Text = "Annual Adviser Fee Discount";
            this.lblEliteName.TextSize = new System.Drawing.Size(582, 13);
            // 
            // lblTrailTotalName
            // 
            this.lblTrailTotalName.CustomizationFormText = "lblTrailTotalName";
            this.lblTrailTotalName.Location = new System.Drawing.Point(280, 106);
            this.lblTrailTotalName.MaxSize = new System.Drawing.Size(153, 31);
            this.lblTrailTotalName.MinSize = new System.Drawing.Size(153, 31);
            this.lblTrailTotalName.Name = "lblTrailTotalName";
            this.lblTrailTotalName.Size = new System.Drawing.Size(153, 31);
            this.lblTrailTotalName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblTrailTotalName.Text = "Total Annual Adviser Fee";
            this.lblTrailTotalName.TextSize = new System.Drawing.Size(582, 13);
            // 
            // lblDistributionName
            // 
            this.lblDistributionName.CustomizationFormText = "lblDistributionName";
            this.lblDistributionName.Location = new System.Drawing.Point(280, 81);
            this.lblDistributionName.MaxSize = new System.Drawing.Size(0, 25);
            this.lblDistributionName.MinSize = new System.Drawing.Size(153, 25);
            this.lblDistributionName.Name = "lblDistributionName";
            this.lblDistributionName.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 1, 5);
            this.lblDistributionName.Size = new System.Drawing.Size(506, 25);
            this.lblDistributionName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblDistributionName.Text = "Distribution Fee";
            this.lblDistributionName.TextSize = new System.Drawing.Size(582, 13);
            // 
            // lblTrailName
            // 
            this.lblTrailName.CustomizationFormText = "lblTrailName";
            this.lblTrailName.Location = new System.Drawing.Point(280, 41);
            this.lblTrailName.MaxSize = new System.Drawing.Size(0, 36);
            this.lblTrailName.MinSize = new System.Drawing.Size(153, 36);
            this.lblTrailName.Name = "lblTrailName";
            this.lblTrailName.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 6, 5);
            this.lblTrailName.Size = new System.Drawing.Size(220, 40);
            this.lblTrailName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblTrailName.Text = "Annual Adviser Fee";
            this.lblTrailName.TextSize = new System.Drawing.Size(582, 13);
            // 
            // lciTrailTotalRightSpace
            // 
            this.lciTrailTotalRightSpace.CustomizationFormText = "emptySpaceItem3";
            this.lciTrailTotalRightSpace.Location = new System.Drawing.Point(433, 106);
            this.lciTrailTotalRightSpace.MaxSize = new System.Drawing.Size(10, 31);
            this.lciTrailTotalRightSpace.MinSize = new System.Drawing.Size(10, 31);
            this.lciTrailTotalRightSpace.Name = "lciTrailTotalRightSpace";
            this.lciTrailTotalRightSpace.Size = new System.Drawing.Size(353, 31);
            this.lciTrailTotalRightSpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTrailTotalRightSpace.Text = "lciTrailTotalRightSpace";
            this.lciTrailTotalRightSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(433, 142);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(353, 40);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciUpfront
            // 
            this.lciUpfront.Control = this.edtUpfront;
            this.lciUpfront.CustomizationFormText = "lciUpfront1";
            this.lciUpfront.Location = new System.Drawing.Point(0, 5);
            this.lciUpfront.MaxSize = new System.Drawing.Size(280, 31);
            this.lciUpfront.MinSize = new System.Drawing.Size(280, 31);
            this.lciUpfront.Name = "lciUpfront";
            this.lciUpfront.Size = new System.Drawing.Size(280, 31);
            this.lciUpfront.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciUpfront.Text = "Initial Adviser Fee";
            this.lciUpfront.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciUpfront.TextSize = new System.Drawing.Size(143, 13);
            this.lciUpfront.TextToControlDistance = 67;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(280, 5);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(506, 31);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciTrail
            // 
            this.lciTrail.Control = this.edtTrail;
            this.lciTrail.CustomizationFormText = "lciTrail";
            this.lciTrail.Location = new System.Drawing.Point(210, 41);
            this.lciTrail.MaxSize = new System.Drawing.Size(70, 35);
            this.lciTrail.MinSize = new System.Drawing.Size(70, 35);
            this.lciTrail.Name = "lciTrail";
            this.lciTrail.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 9, 5);
            this.lciTrail.Size = new System.Drawing.Size(70, 40);
            this.lciTrail.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTrail.Text = "lciTrail";
            this.lciTrail.TextSize = new System.Drawing.Size(0, 0);
            this.lciTrail.TextToControlDistance = 0;
            this.lciTrail.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 137);
            this.emptySpaceItem5.MaxSize = new System.Drawing.Size(5, 5);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(5, 5);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(786, 5);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 182);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(5, 5);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(5, 5);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(786, 5);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 36);
            this.emptySpaceItem8.MaxSize = new System.Drawing.Size(0, 5);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(10, 5);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(786, 5);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(5, 5);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(5, 5);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(786, 5);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            this.emptySpaceItem9.Location = new System.Drawing.Point(0, 218);
            this.emptySpaceItem9.MaxSize = new System.Drawing.Size(0, 5);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(10, 5);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(786, 5);
            this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.Text = "emptySpaceItem9";
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciNoteHeading
            // 
            this.lciNoteHeading.Control = this.lcNoteHeading;
            this.lciNoteHeading.CustomizationFormText = "lciNoteHeading";
            this.lciNoteHeading.Location = new System.Drawing.Point(0, 223);
            this.lciNoteHeading.MaxSize = new System.Drawing.Size(45, 23);
            this.lciNoteHeading.MinSize = new System.Drawing.Size(45, 23);
            this.lciNoteHeading.Name = "lciNoteHeading";
            this.lciNoteHeading.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 1);
            this.lciNoteHeading.Size = new System.Drawing.Size(45, 38);
            this.lciNoteHeading.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNoteHeading.Text = "lciNoteHeading";
            this.lciNoteHeading.TextSize = new System.Drawing.Size(0, 0);
            this.lciNoteHeading.TextToControlDistance = 0;
            this.lciNoteHeading.TextVisible = false;
            // 
            // lciVATNote
            // 
            this.lciVATNote.CustomizationFormText = "lciVATNote";
            this.lciVATNote.Location = new System.Drawing.Point(45, 223);
            this.lciVATNote.Name = "lciVATNote";
            this.lciVATNote.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 1);
            this.lciVATNote.Size = new System.Drawing.Size(741, 19);
            this.lciVATNote.Text = "All Adviser Fee percentages must be VAT inclusive";
            this.lciVATNote.TextSize = new System.Drawing.Size(582, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 261);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(786, 105);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciAdviserFeeNote
            // 
            this.lciAdviserFeeNote.CustomizationFormText = "lciAdviserNote";
            this.lciAdviserFeeNote.Location = new System.Drawing.Point(45, 242);
            this.lciAdviserFeeNote.Name = "lciAdviserFeeNote";
            this.lciAdviserFeeNote.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 1, 5);
            this.lciAdviserFeeNote.Size = new System.Drawing.Size(741, 19);
            this.lciAdviserFeeNote.Text = "The Annual Adviser Fee percentage/s are the same for Single Premium and Scheduled" +
                " Investments (if both are required).";
            this.lciAdviserFeeNote.TextSize = new System.Drawing.Size(582, 13);
            // 
            // lciEliteFunds
            // 
            this.lciEliteFunds.CustomizationFormText = "lblEliteFunds";
            this.lciEliteFunds.Location = new System.Drawing.Point(0, 142);
            this.lciEliteFunds.MaxSize = new System.Drawing.Size(210, 20);
            this.lciEliteFunds.MinSize = new System.Drawing.Size(210, 20);
            this.lciEliteFunds.Name = "lciEliteFunds";
            this.lciEliteFunds.Size = new System.Drawing.Size(210, 20);
            this.lciEliteFunds.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciEliteFunds.Text = "Elite Funds";
            this.lciEliteFunds.TextSize = new System.Drawing.Size(582, 13);
            // 
            // lblStandardFunds
            // 
            this.lblStandardFunds.CustomizationFormText = "lblStandardFunds";
            this.lblStandardFunds.Location = new System.Drawing.Point(0, 41);
            this.lblStandardFunds.MaxSize = new System.Drawing.Size(210, 20);
            this.lblStandardFunds.MinSize = new System.Drawing.Size(210, 20);
            this.lblStandardFunds.Name = "lblStandardFunds";
            this.lblStandardFunds.Size = new System.Drawing.Size(210, 20);
            this.lblStandardFunds.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblStandardFunds.Text = "Standard Funds";
            this.lblStandardFunds.TextSize = new System.Drawing.Size(582, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(500, 41);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(286, 40);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // obsRemEliteAdditional
            // 
            this.obsRemEliteAdditional.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // lcGrpCommission
            // 
            this.lcGrpCommission.CustomizationFormText = "Commission";
            this.lcGrpCommission.Location = new System.Drawing.Point(0, 0);
            this.lcGrpCommission.Name = "lcGrpCommission";
            this.lcGrpCommission.OptionsItemText.TextToControlDistance = 5;
            this.lcGrpCommission.Size = new System.Drawing.Size(610, 163);
            this.lcGrpCommission.Text = "Commission";
            // 
            // eepRemUpfront
            // 
            this.eepRemUpfront.ContainerControl = this;
            this.eepRemUpfront.DataSource = this.obsRemUpfront;
            // 
            // eepRemTrail
            // 
            this.eepRemTrail.ContainerControl = this;
            this.eepRemTrail.DataSource = this.obsRemTrail;
            // 
            // eepRemDistribution
            // 
            this.eepRemDistribution.ContainerControl = this;
            this.eepRemDistribution.DataSource = this.obsRemDistribution;
            // 
            // eepRemAllIn
            // 
            this.eepRemAllIn.ContainerControl = this;
            this.eepRemAllIn.DataSource = this.obsRemAllin;
            // 
            // eepRemElite
            // 
            this.eepRemElite.ContainerControl = this;
            this.eepRemElite.DataSource = this.obsRemElite;
            // 
            // eepRemEliteAdditional
            // 
            this.eepRemEliteAdditional.ContainerControl = this;
            this.eepRemEliteAdditional.DataSource = this.obsRemEliteAdditional;
            // 
            // GalaxyRemunerationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcRemuneration);
            this.Name = "GalaxyRemunerationView";
            this.Size = new System.Drawing.Size(786, 366);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRemuneration)).EndInit();
            this.lcRemuneration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtTrail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemTrail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUpfront.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemUpfront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDistribution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemDistribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTrailTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAllIn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemAllin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtElite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemElite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEliteDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrailNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDistribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrailTotalLeftSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrailTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkEliteDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciElite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAllInLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAllInName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEliteName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrailTotalName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDistributionName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrailName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrailTotalRightSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNoteHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVATNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAdviserFeeNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEliteFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStandardFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemEliteAdditional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGrpCommission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemUpfront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemTrail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemDistribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemAllIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemElite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepRemEliteAdditional)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Members
        private DevExpress.XtraLayout.LayoutControl lcRemuneration;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraLayout.LayoutControlGroup lcGrpCommission;
        /// <summary>
        /// The container that InitializeComponent passes to every binding source and state
        /// provider, and that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Its visibility and text are driven at runtime by ShowVATNote and VATNoteText, which
        /// replace the designer text.
        /// </summary>
        private DevExpress.XtraLayout.SimpleLabelItem lciVATNote;
        private DevExpress.XtraEditors.CheckEdit chkEliteDiscount;
        private DevExpress.XtraEditors.TextEdit edtElite;
        private DevExpress.XtraEditors.TextEdit edtAllIn;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Each obsRem source holds one Remuneration as its DataSource. The designer sets that
        /// DataSource to the Remuneration Type object, which the property getters' as-cast turns
        /// into null, so every fee reads as null until the presenter assigns it.
        /// </summary>
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsRemUpfront;
        private DevExpress.XtraEditors.TextEdit edtDistribution;
        /// <summary>
        /// This editor has no data binding. Its value is written and read only through TrailTotal,
        /// and its mask is copied from the annual fee editor.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtTrailTotal;
        private ObjectBindingSource obsRemTrail;
        private ObjectBindingSource obsRemDistribution;
        private ObjectBindingSource obsRemElite;
        private ObjectBindingSource obsRemAllin;
        /// <summary>
        /// Each state provider is tied to one binding source through DataSource and to this control
        /// through ContainerControl, so a fee's state follows whichever Remuneration its source
        /// currently holds.
        /// </summary>
        private PropertyStateProvider eepRemUpfront;
        private PropertyStateProvider eepRemTrail;
        private PropertyStateProvider eepRemDistribution;
        private PropertyStateProvider eepRemAllIn;
        private PropertyStateProvider eepRemElite;
        /// <summary>
        /// The designer binds no control to this source. edtElite is bound to it only at runtime,
        /// by Activate in the additional-only case or by SetDiscountVSAdditionalBindings when the
        /// checkbox is cleared.
        /// </summary>
        private ObjectBindingSource obsRemEliteAdditional;
        private PropertyStateProvider eepRemEliteAdditional;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRemuneration;
        private DevExpress.XtraLayout.LayoutControlItem lciDistribution;
        private DevExpress.XtraLayout.EmptySpaceItem lciTrailTotalLeftSpace;
        private DevExpress.XtraLayout.LayoutControlItem lciTrailTotal;
        private DevExpress.XtraLayout.LayoutControlItem lciChkEliteDiscount;
        private DevExpress.XtraLayout.LayoutControlItem lciElite;
        private DevExpress.XtraLayout.LayoutControlItem lciAllInLabel;
        private DevExpress.XtraLayout.SimpleLabelItem lblAllInName;
        private DevExpress.XtraLayout.SimpleLabelItem lblEliteName;
        private DevExpress.XtraLayout.SimpleLabelItem lblTrailTotalName;
        private DevExpress.XtraLayout.SimpleLabelItem lblDistributionName;
        private DevExpress.XtraLayout.SimpleLabelItem lblTrailName;
        private System.Windows.Forms.HelpProvider hpInfoTips;
        private DevExpress.XtraLayout.EmptySpaceItem lciTrailTotalRightSpace;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.TextEdit edtUpfront;
        private DevExpress.XtraLayout.LayoutControlItem lciUpfront;
        private DevExpress.XtraEditors.TextEdit edtTrail;
        private DevExpress.XtraLayout.LayoutControlItem lciTrail;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.SimpleLabelItem lblStandardFunds;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.SimpleLabelItem lciEliteFunds;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.SimpleLabelItem lciAdviserFeeNote;
        private DevExpress.XtraEditors.LabelControl lcNoteHeading;
        private DevExpress.XtraLayout.LayoutControlItem lciNoteHeading;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem lciTrailNote;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// Both stored names become lblEliteName text only when edtElite is rebound, and never when
        /// they are assigned.
        /// </summary>
        private string _EliteDiscountName;
        private string _EliteAdditionalName;
        /// <summary>
        /// Backing field for NAM. Activate reads it only to decide whether the trail note is shown.
        /// </summary>
        private bool _NAM;

        #region Constructors
        /// <summary>
        /// After construction every fee getter returns null, because the binding sources still hold
        /// the designer's Type object.
        /// </summary>
        public GalaxyRemunerationView()
            : base()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Recomputes layout visibility from the current property values and flags without writing
        /// any fee data. The one layout change it keeps between calls is the annual fee row move,
        /// which happens at most once.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            // Distribution is read from the binding source, so the presenter must assign the
            // remunerations before Activate; a null remuneration hides its editor and name label.
            lciDistribution.Visibility = (Distribution == null ? LayoutVisibility.Never : LayoutVisibility.Always);
            // The name label sits in its own layout item, so it must be hidden together with the
            // editor item or an orphan caption would remain.
            lblDistributionName.Visibility = (Distribution == null ? LayoutVisibility.Never : LayoutVisibility.Always);

            // The total row only has meaning when a distribution fee is added to the annual fee,
            // so it and its spacer items follow the distribution fee's visibility.
            lciTrailTotal.Visibility = (Distribution == null ? LayoutVisibility.Never : LayoutVisibility.Always);
            lblTrailTotalName.Visibility = (Distribution == null ? LayoutVisibility.Never : LayoutVisibility.Always);
            lciTrailTotalLeftSpace.Visibility = (Distribution == null ? LayoutVisibility.Never : LayoutVisibility.Always);
            lciTrailTotalRightSpace.Visibility = (Distribution == null ? LayoutVisibility.Never : LayoutVisibility.Always);

            // The elite editor is shown when either elite kind exists; the checkbox and the Elite
            // Funds heading are reset to hidden and shown again below only for the matching cases.
            lciElite.Visibility = (EliteAdditional == null && EliteDiscount == null ? LayoutVisibility.Never : LayoutVisibility.Always);
            lblEliteName.Visibility = (EliteAdditional == null && EliteDiscount == null ? LayoutVisibility.Never : LayoutVisibility.Always);
            lciChkEliteDiscount.Visibility = LayoutVisibility.Never;
            // Reset to hidden on every call so that a second Activate with fewer elite
            // remunerations does not leave the checkbox showing from an earlier pass.
            lciEliteFunds.Visibility = LayoutVisibility.Never;

            // There is either a Standard funds policy or a transactioanl investment type exists (EliteOnly application)
            lciEliteFunds.Visibility = LayoutVisibility.Never;
            // If there are two commissions, give user the option (checkbox) to customize it
            // and hence show the other components
            if (EliteAdditional != null && EliteDiscount != null)
            {
                // In this case edtElite keeps whatever binding it already has, initially
                // obsRemElite, until the checkbox changes and SetDiscountVSAdditionalBindings
                // rebinds it.
                lciChkEliteDiscount.Visibility = LayoutVisibility.Always;
                lciEliteFunds.Visibility = LayoutVisibility.Always;
            }
            else if (EliteAdditional == null && EliteDiscount != null)
            {
                // There is no special EliteOnly application, so the standard funds is applicable
                lciEliteFunds.Visibility = LayoutVisibility.Always;
            }
            else if (EliteAdditional != null && EliteDiscount == null)
            {
                // Only the additional kind exists, so the editor is moved off obsRemElite, whose
                // Remuneration is null here, onto the additional source, and it takes the
                // additional name. The checkbox stays hidden in this case, so
                // SetDiscountVSAdditionalBindings never undoes this. Removing before adding lets
                // repeated Activate calls rebind without stacking bindings.
                edtElite.DataBindings.Remove(edtElite.DataBindings["EditValue"]);
                edtElite.DataBindings.Add(new Binding("EditValue", obsRemEliteAdditional, "Percentage", true));
                this.lblEliteName.Text = this._EliteAdditionalName;
            }

            // The all-in fee row appears only when an all-in remuneration is supplied.
            lciAllInLabel.Visibility = (AllInDiscount == null ? LayoutVisibility.Never : LayoutVisibility.Always);
            lblAllInName.Visibility = (AllInDiscount == null ? LayoutVisibility.Never : LayoutVisibility.Always);


            // The same visibility value drives both the Standard Funds heading and the NOTE
            // heading, so these two labels always appear and disappear together.
            LayoutVisibility lv = (ShowStandardFundsNote ? LayoutVisibility.Always : LayoutVisibility.Never);
            lblStandardFunds.Visibility = lv;
            lciNoteHeading.Visibility = lv;
            // The rearrangement runs once per view instance: the flag stops repeated Activate
            // calls from moving the same layout items again, which would shift them further each
            // time. Once moved, the items stay moved even if ShowStandardFundsNote later becomes
            // true.
            if (lv == LayoutVisibility.Never && !layoutMoved)
            {
                layoutMoved = true;
                // With the standard funds label hidden, the fee editor and its name label are
                // shifted left into the freed column; the editor must be moved beside the label
                // before the label is moved, so both end up in the same row.
                lciTrail.Move(lblTrailName, DevExpress.XtraLayout.Utils.InsertType.Right);
                lblTrailName.Move(lblStandardFunds, DevExpress.XtraLayout.Utils.InsertType.Left);
                // MinSize is set before Width because a width below the item's current minimum
                // would be clamped by the layout.
                lblTrailName.MinSize = new Size(208, lblTrailName.Height);
                lblTrailName.Width = 208;
            }
            // The trail note additionally needs NAM to be false, so it is always hidden when the
            // standard funds note is hidden.
            lv = (!NAM && ShowStandardFundsNote ? LayoutVisibility.Always : LayoutVisibility.Never);
            lciTrailNote.Visibility = lv;
        }

        #region IGalaxyRemunerationView Members

        /// <summary>
        /// Stored only. The note and the label rearrangement react to it on the next Activate.
        /// </summary>
        public bool ShowStandardFundsNote
        {
            get
            {
                return this._ShowStandardFundsNote;
            }
            set
            {
                this._ShowStandardFundsNote = value;
            }
        }

        /// <summary>
        /// Applied to the layout immediately, unlike ShowStandardFundsNote, and it has no getter.
        /// </summary>
        public bool ShowVATNote
        {
            set { lciVATNote.Visibility = (value ? LayoutVisibility.Always : LayoutVisibility.Never); }
        }

        public string VATNoteText
        {
            set { lciVATNote.Text = value; }
        }

        public bool ShowAdviserFeeNote
        {
            set { lciAdviserFeeNote.Visibility = (value ? LayoutVisibility.Always : LayoutVisibility.Never); }
        }

        public string AdviserFeeNoteText
        {
            set { lciAdviserFeeNote.Text = value; }
        }

        /// <summary>
        /// A non-null value must carry RemunerationAgreementInfo, because the setter reads its
        /// NumberOfDecimals.
        /// </summary>
        public Remuneration Upfront
        {
            get { return obsRemUpfront.DataSource as Remuneration; }
            set
            {
                obsRemUpfront.DataSource = value;
                if (value != null)
                {
                    // The mask precision follows the agreement, for example NumberOfDecimals 3
                    // gives mask P3. A null value only clears the data source and keeps the
                    // previous mask.
                    edtUpfront.Properties.Mask.EditMask = String.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }

        /// <summary>
        /// The annual fee editor's mask is copied into the total editor, so assigning Trail after
        /// TrailTotal still changes how the total is displayed.
        /// </summary>
        public Remuneration Trail
        {
            get { return obsRemTrail.DataSource as Remuneration; }
            set
            {
                obsRemTrail.DataSource = value;
                if (value != null)
                {
                    edtTrail.Properties.Mask.EditMask = String.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                    // The total is shown with the same precision as the annual fee it is summed
                    // from.
                    edtTrailTotal.Properties.Mask.EditMask = edtTrail.Properties.Mask.EditMask;
                }
            }
        }

        /// <summary>
        /// Reads and writes the label text directly. Activate may later move and widen this label,
        /// but it never changes the text.
        /// </summary>
        public string TrailName
        {
            get
            {
                return lblTrailName.Text;
            }
            set
            {
                lblTrailName.Text = value;
            }
        }

        /// <summary>
        /// Activate's null test on this getter controls both the distribution row and the whole
        /// total row.
        /// </summary>
        public Remuneration Distribution
        {
            get { return obsRemDistribution.DataSource as Remuneration; }
            set
            {
                obsRemDistribution.DataSource = value;
                if (value != null)
                {
                    edtDistribution.Properties.Mask.EditMask = String.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }
        public decimal TrailTotal
        {
            get
            {
                // The unboxing cast throws if EditValue is null or holds a value that is not a
                // decimal, so TrailTotal must be set before it is read.
                return (decimal)edtTrailTotal.EditValue;
            }
            set
            {
                // The decimal is boxed into EditValue, and the getter's unboxing cast reads it
                // back.
                edtTrailTotal.EditValue = value;
            }
        }

        /// <summary>
        /// obsRemElite also feeds chkEliteDiscount through its Included property, so this
        /// Remuneration supplies both the discount percentage and the checkbox state.
        /// </summary>
        public Remuneration EliteDiscount
        {
            get
            {
                return obsRemElite.DataSource as Remuneration;
            }
            set
            {
                obsRemElite.DataSource = value;
                if (value != null)
                {
                    edtElite.Properties.Mask.EditMask = String.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }

        public string EliteDiscountName
        {
            get { return this._EliteDiscountName; }
            // The stored name is used only when SetDiscountVSAdditionalBindings runs, so changing
            // it does not relabel the field until the checkbox is toggled.
            set { this._EliteDiscountName = value; }
        }

        public Remuneration EliteAdditional
        {
            get
            {
                return obsRemEliteAdditional.DataSource as Remuneration;
            }
            set
            {
                obsRemEliteAdditional.DataSource = value;
                if (value != null)
                {
                    // Both elite kinds share the edtElite field, so whichever of the two setters
                    // runs last decides the number of decimals in its mask.
                    edtElite.Properties.Mask.EditMask = String.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }

        /// <summary>
        /// Used as the elite label text by Activate in the additional-only case and by
        /// SetDiscountVSAdditionalBindings when the checkbox is cleared.
        /// </summary>
        public string EliteAdditionalName
        {
            get { return this._EliteAdditionalName; }
            set { this._EliteAdditionalName = value; }
        }

        /// <summary>
        /// A null value hides the all-in row on the next Activate. A non-null value also sets that
        /// row's mask precision.
        /// </summary>
        public Remuneration AllInDiscount
        {
            get
            {
                return obsRemAllin.DataSource as Remuneration;
            }
            set
            {
                obsRemAllin.DataSource = value;
                if (value != null)
                {
                    edtAllIn.Properties.Mask.EditMask = String.Format("P{0}", value.RemunerationAgreementInfo.NumberOfDecimals);
                }
            }
        }

        #endregion

        /// <summary>
        /// Read only by Activate. When true, the trail note is hidden even if the standard funds
        /// note is shown.
        /// </summary>
        public bool NAM
        {
            get { return this._NAM; }
            set { this._NAM = value; }
        }

        /// <summary>
        /// Does nothing unless both elite remunerations are set, which leaves the binding that
        /// Activate chose. For example, with both set and the box checked, edtElite edits
        /// obsRemElite's Percentage and is labelled with EliteDiscountName; clearing the box moves
        /// it to obsRemEliteAdditional and labels it with EliteAdditionalName.
        /// </summary>
        public void SetDiscountVSAdditionalBindings()
        {
            // Note: Need to change the binding sources as well, since Validation is done via EEP.
            if (EliteAdditional != null &&  EliteDiscount != null)
            {
                // Checked means the discount kind is edited; unchecked means the additional kind.
                // The existing EditValue binding is removed first, since a control cannot hold two
                // bindings to the same property and Add would throw.
                if(chkEliteDiscount.Checked)
                {
                    edtElite.DataBindings.Remove(edtElite.DataBindings["EditValue"]);
                    edtElite.DataBindings.Add(new Binding("EditValue",obsRemElite,"Percentage",true));
                    this.lblEliteName.Text = this._EliteDiscountName;
                }
                else
                {
                edtElite.DataBindings.Remove(edtElite.DataBindings["EditValue"]);
                edtElite.DataBindings.Add(new Binding("EditValue",obsRemEliteAdditional,"Percentage",true));
                this.lblEliteName.Text = this._EliteAdditionalName;
                }
            }
        }

        /// <summary>
        /// Wired up in InitializeComponent, so it fires for any change to Checked, including one
        /// pushed from the Included binding as well as a user click.
        /// </summary>
        private void chkEliteDiscount_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox binding updates on property change, so the Included value is already
            // written when the field is rebound.
            SetDiscountVSAdditionalBindings();
        }

        /// <summary>
        /// Extended DisableAll in order to disable all error providers.
        /// </summary>
        /// <param name="disabled">True to disable, False to enable.</param>
        public override void DisableAll(bool disabled)
        {
            // The base call runs first. The fee providers and sources below are specific to this
            // view and are handled after it.
            base.DisableAll(disabled);

            // Every fee's state provider must follow the base disabled state, including the
            // additional fee's provider, which has no control bound to it until the checkbox
            // switches edtElite over.
            eepRemAllIn.DisableAll = disabled;
            eepRemDistribution.DisableAll = disabled;
            eepRemElite.DisableAll = disabled;
            eepRemEliteAdditional.DisableAll = disabled;
            eepRemTrail.DisableAll = disabled;
            eepRemUpfront.DisableAll = disabled;

            // This will reset the bindings for the controls, so the controls will update
            // when the disabled state changes.
            obsView.ResetBindings(false); // The view to which this view is bound to.
            // Each fee source is reset as well as the view source, so every editor re-reads its
            // value under the new disabled state, including a source whose Remuneration is null.
            obsRemAllin.ResetBindings(false);
            obsRemDistribution.ResetBindings(false);
            obsRemElite.ResetBindings(false);
            obsRemEliteAdditional.ResetBindings(false);
            obsRemTrail.ResetBindings(false);
            obsRemUpfront.ResetBindings(false);
        }
    }
}
