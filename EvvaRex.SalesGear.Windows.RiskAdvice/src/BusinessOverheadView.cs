/*
 * Shows the party of an advice client role in a read-only button editor, and hands that party to a
 * callback supplied by the caller when the editor's button is clicked. Setting AdviceClient stores
 * the role and makes it the data source behind the editor's Party binding. Setting the presenter
 * property adds that presenter's group to the root layout group. AdviceClient must be set before
 * the button can be clicked, because the click handler reads the stored role's party.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPivotGrid;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work.Roles;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    public class BusinessOverheadView : BusinessOverheadSubjView, IBusinessOverheadView
    {
        /// <summary>
        /// Holds the role last given to AdviceClient so the click handler can pass on its Party; it
        /// stays null until that setter runs.
        /// </summary>
        private Role adviceClient;
        private IContainer components;
        private LayoutControl lciBuySell;
        private LayoutControlGroup lcgRoot;
        private LayoutControlItem lciInvestor;
        private LayoutControlItem lciChkTransferFrom;
        private LayoutControlItem lciTransferFrom;
        private ObjectBindingSource obsBusinessOverhead;
        private ButtonEdit beBusinessEntity;
        private LayoutControlItem lciBusinessEntity;
        private EmptySpaceItem emptySpaceItem1;
        private ObjectBindingSource obsAdviceItem;

        public BusinessOverheadView()
        {
            this.InitializeComponent();
        }

        public Role AdviceClient
        {
            set
            {
                this.adviceClient = value;
                // The editor's EditValue is bound to Party through this source, so it now shows
                // the new role's party.
                obsAdviceItem.DataSource = value;
            }
        }

        public OverheadPresenter BusinessOverheadsPresenter
        {
            // The property is write-only, and each assignment places another presenter group under
            // lcgRoot.
            set { AddGroupedPresenter(value, lcgRoot);}
        }

        /// <summary>
        /// Receives the client's party when the editor button is pressed; if it is left unset,
        /// clicks do nothing.
        /// </summary>
        public Action<PartyCore> EditBusinessEntity { get; set; }

        private void beBusinessEntity_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (EditBusinessEntity != null)
            {
                EditBusinessEntity(adviceClient.Party);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the binding sources built in InitializeComponent, so they are
            // disposed together here.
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
            this.lciBuySell = new DevExpress.XtraLayout.LayoutControl();
            this.beBusinessEntity = new DevExpress.XtraEditors.ButtonEdit();
            this.obsAdviceItem = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciBusinessEntity = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.obsBusinessOverhead = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.lciInvestor = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciChkTransferFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTransferFrom = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBuySell)).BeginInit();
            this.lciBuySell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beBusinessEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAdviceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBusinessEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsBusinessOverhead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkTransferFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.RiskAdvice.BuySellNeed);
            // 
            // lciBuySell
            // 
            this.lciBuySell.Controls.Add(this.beBusinessEntity);
            this.lciBuySell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lciBuySell.Location = new System.Drawing.Point(0, 0);
            this.lciBuySell.Name = "lciBuySell";
            this.lciBuySell.OptionsView.UseSkinIndents = false;
            this.lciBuySell.Root = this.lcgRoot;
            this.lciBuySell.Size = new System.Drawing.Size(711, 473);
            this.lciBuySell.TabIndex = 0;
            this.lciBuySell.Text = "layoutControl1";
            // 
            // beBusinessEntity
            // 
            this.beBusinessEntity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAdviceItem, "Party", true));
            this.beBusinessEntity.Location = new System.Drawing.Point(5, 15);
            this.beBusinessEntity.Name = "beBusinessEntity";
            this.beBusinessEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beBusinessEntity.Properties.ReadOnly = true;
            this.beBusinessEntity.Size = new System.Drawing.Size(346, 20);
            this.beBusinessEntity.StyleController = this.lciBuySell;
            this.beBusinessEntity.TabIndex = 4;
            this.beBusinessEntity.ButtonClick += new ButtonPressedEventHandler(this.beBusinessEntity_ButtonClick);
            // 
            // obsAdviceItem
            // 
            this.obsAdviceItem.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Roles.Role);
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBusinessEntity,
            this.emptySpaceItem1});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(711, 473);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // lciBusinessEntity
            // 
            this.lciBusinessEntity.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lciBusinessEntity.AppearanceItemCaption.Options.UseFont = true;
            this.lciBusinessEntity.Control = this.beBusinessEntity;
            this.lciBusinessEntity.CustomizationFormText = "Click ellipse to edit";
            this.lciBusinessEntity.Location = new System.Drawing.Point(0, 10);
            this.lciBusinessEntity.Name = "lciBusinessEntity";
            this.lciBusinessEntity.Size = new System.Drawing.Size(711, 463);
            this.lciBusinessEntity.Text = "Click ellipse to edit";
            this.lciBusinessEntity.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciBusinessEntity.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciBusinessEntity.TextSize = new System.Drawing.Size(350, 20);
            this.lciBusinessEntity.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(711, 10);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // obsBusinessOverhead
            // 
            this.obsBusinessOverhead.DataSource = typeof(EvvaRex.SalesGear.Domain.RiskAdvice.BuySellNeed);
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
            // BusinessOverheadView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lciBuySell);
            this.Name = "BusinessOverheadView";
            this.Size = new System.Drawing.Size(711, 473);
            this.Text = "Valuation";
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBuySell)).EndInit();
            this.lciBuySell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beBusinessEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAdviceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBusinessEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsBusinessOverhead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInvestor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciChkTransferFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTransferFrom)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
