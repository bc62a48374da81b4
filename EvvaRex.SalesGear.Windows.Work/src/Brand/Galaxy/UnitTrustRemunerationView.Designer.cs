namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
    partial class UnitTrustRemunerationView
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
            this.components = new System.ComponentModel.Container();
            this.lcRemuneration = new DevExpress.XtraLayout.LayoutControl();
            this.lcCommExcludesNote = new DevExpress.XtraEditors.LabelControl();
            this.lcNoteHeading = new DevExpress.XtraEditors.LabelControl();
            this.edtTrail = new DevExpress.XtraEditors.TextEdit();
            this.obsRemTrail = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.edtUpfront = new DevExpress.XtraEditors.TextEdit();
            this.obsRemUpfront = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciUpfront = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciTrail = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciNoteHeading = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciVATNote = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lblTrailName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lcCommNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.obsRemDistribution = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.obsRemAllin = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.obsRemElite = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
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
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfront)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNoteHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVATNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrailName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCommNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemDistribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemAllin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemElite)).BeginInit();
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
            this.lcRemuneration.Controls.Add(this.lcCommExcludesNote);
            this.lcRemuneration.Controls.Add(this.lcNoteHeading);
            this.lcRemuneration.Controls.Add(this.edtTrail);
            this.lcRemuneration.Controls.Add(this.edtUpfront);
            this.lcRemuneration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcRemuneration.Location = new System.Drawing.Point(0, 0);
            this.lcRemuneration.Name = "lcRemuneration";
            this.lcRemuneration.OptionsView.UseSkinIndents = false;
            this.lcRemuneration.Root = this.lcgRoot;
            this.lcRemuneration.Size = new System.Drawing.Size(786, 366);
            this.lcRemuneration.TabIndex = 30;
            this.lcRemuneration.Text = "layoutControl1";
            // 
            // lcCommExcludesNote
            // 
            this.lcCommExcludesNote.Appearance.Options.UseTextOptions = true;
            this.lcCommExcludesNote.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcCommExcludesNote.Location = new System.Drawing.Point(285, 41);
            this.lcCommExcludesNote.MaximumSize = new System.Drawing.Size(0, 50);
            this.lcCommExcludesNote.MinimumSize = new System.Drawing.Size(0, 25);
            this.lcCommExcludesNote.Name = "lcCommExcludesNote";
            this.lcCommExcludesNote.Size = new System.Drawing.Size(184, 26);
            this.lcCommExcludesNote.StyleController = this.lcRemuneration;
            this.lcCommExcludesNote.TabIndex = 52;
            this.lcCommExcludesNote.Text = "Excludes trail fee paying funds";
            // 
            // lcNoteHeading
            // 
            this.lcNoteHeading.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.lcNoteHeading.Appearance.Options.UseFont = true;
            this.lcNoteHeading.Location = new System.Drawing.Point(5, 77);
            this.lcNoteHeading.Name = "lcNoteHeading";
            this.lcNoteHeading.Size = new System.Drawing.Size(35, 17);
            this.lcNoteHeading.StyleController = this.lcRemuneration;
            this.lcNoteHeading.TabIndex = 51;
            this.lcNoteHeading.Text = "NOTE:";
            // 
            // edtTrail
            // 
            this.edtTrail.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsRemTrail, "Percentage", true));
            this.edtTrail.Location = new System.Drawing.Point(215, 45);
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
            this.lciUpfront,
            this.emptySpaceItem1,
            this.lciTrail,
            this.emptySpaceItem7,
            this.lciNoteHeading,
            this.lciVATNote,
            this.emptySpaceItem3,
            this.lblTrailName,
            this.lcCommNote});
            this.lcgRemuneration.Location = new System.Drawing.Point(0, 0);
            this.lcgRemuneration.Name = "lcgRemuneration";
            this.lcgRemuneration.OptionsItemText.TextToControlDistance = 5;
            this.lcgRemuneration.Size = new System.Drawing.Size(786, 366);
            this.lcgRemuneration.Text = "Remuneration";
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
            this.lciTrail.Location = new System.Drawing.Point(210, 36);
            this.lciTrail.MaxSize = new System.Drawing.Size(70, 35);
            this.lciTrail.MinSize = new System.Drawing.Size(70, 35);
            this.lciTrail.Name = "lciTrail";
            this.lciTrail.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 9, 5);
            this.lciTrail.Size = new System.Drawing.Size(70, 36);
            this.lciTrail.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciTrail.Text = "lciTrail";
            this.lciTrail.TextSize = new System.Drawing.Size(0, 0);
            this.lciTrail.TextToControlDistance = 0;
            this.lciTrail.TextVisible = false;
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
            // lciNoteHeading
            // 
            this.lciNoteHeading.Control = this.lcNoteHeading;
            this.lciNoteHeading.CustomizationFormText = "lciNoteHeading";
            this.lciNoteHeading.Location = new System.Drawing.Point(0, 72);
            this.lciNoteHeading.MaxSize = new System.Drawing.Size(45, 23);
            this.lciNoteHeading.MinSize = new System.Drawing.Size(45, 23);
            this.lciNoteHeading.Name = "lciNoteHeading";
            this.lciNoteHeading.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 1);
            this.lciNoteHeading.Size = new System.Drawing.Size(45, 23);
            this.lciNoteHeading.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciNoteHeading.Text = "lciNoteHeading";
            this.lciNoteHeading.TextSize = new System.Drawing.Size(0, 0);
            this.lciNoteHeading.TextToControlDistance = 0;
            this.lciNoteHeading.TextVisible = false;
            // 
            // lciVATNote
            // 
            this.lciVATNote.CustomizationFormText = "lciVATNote";
            this.lciVATNote.Location = new System.Drawing.Point(45, 72);
            this.lciVATNote.Name = "lciVATNote";
            this.lciVATNote.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 1);
            this.lciVATNote.Size = new System.Drawing.Size(741, 23);
            this.lciVATNote.Text = "All Adviser Fee percentages are VAT inclusive";
            this.lciVATNote.TextSize = new System.Drawing.Size(218, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 95);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(786, 271);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lblTrailName
            // 
            this.lblTrailName.CustomizationFormText = "lblTrailName";
            this.lblTrailName.Location = new System.Drawing.Point(0, 36);
            this.lblTrailName.MaxSize = new System.Drawing.Size(210, 36);
            this.lblTrailName.MinSize = new System.Drawing.Size(120, 36);
            this.lblTrailName.Name = "lblTrailName";
            this.lblTrailName.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 6, 5);
            this.lblTrailName.Size = new System.Drawing.Size(210, 36);
            this.lblTrailName.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lblTrailName.Text = "Annual Adviser Fee";
            this.lblTrailName.TextSize = new System.Drawing.Size(218, 13);
            // 
            // lcCommNote
            // 
            this.lcCommNote.Control = this.lcCommExcludesNote;
            this.lcCommNote.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.lcCommNote.CustomizationFormText = "lcCommNote";
            this.lcCommNote.Location = new System.Drawing.Point(280, 36);
            this.lcCommNote.MaxSize = new System.Drawing.Size(194, 36);
            this.lcCommNote.MinSize = new System.Drawing.Size(194, 36);
            this.lcCommNote.Name = "lcCommNote";
            this.lcCommNote.Size = new System.Drawing.Size(506, 36);
            this.lcCommNote.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcCommNote.Text = "lcCommNote";
            this.lcCommNote.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lcCommNote.TextLocation = DevExpress.Utils.Locations.Default;
            this.lcCommNote.TextSize = new System.Drawing.Size(0, 0);
            this.lcCommNote.TextToControlDistance = 0;
            this.lcCommNote.TextVisible = false;
            // 
            // obsRemDistribution
            // 
            this.obsRemDistribution.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // obsRemAllin
            // 
            this.obsRemAllin.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // obsRemElite
            // 
            this.obsRemElite.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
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
            // UnitTrustRemunerationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcRemuneration);
            this.Name = "UnitTrustRemunerationView";
            this.Size = new System.Drawing.Size(786, 366);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRemuneration)).EndInit();
            this.lcRemuneration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtTrail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemTrail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUpfront.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemUpfront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTrail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNoteHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVATNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrailName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCommNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemDistribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemAllin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRemElite)).EndInit();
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

        private DevExpress.XtraLayout.LayoutControl lcRemuneration;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraLayout.LayoutControlGroup lcGrpCommission;
        private DevExpress.XtraLayout.SimpleLabelItem lciVATNote;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private Core.ObjectBindingSource obsRemUpfront;
        private Core.ObjectBindingSource obsRemTrail;
        private Core.ObjectBindingSource obsRemDistribution;
        private Core.ObjectBindingSource obsRemElite;
        private Core.ObjectBindingSource obsRemAllin;
        private Core.PropertyStateProvider eepRemUpfront;
        private Core.PropertyStateProvider eepRemTrail;
        private Core.PropertyStateProvider eepRemDistribution;
        private Core.PropertyStateProvider eepRemAllIn;
        private Core.PropertyStateProvider eepRemElite;
        private Core.ObjectBindingSource obsRemEliteAdditional;
        private Core.PropertyStateProvider eepRemEliteAdditional;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRemuneration;
        private DevExpress.XtraLayout.SimpleLabelItem lblTrailName;
        private System.Windows.Forms.HelpProvider hpInfoTips;
        private DevExpress.XtraEditors.TextEdit edtUpfront;
        private DevExpress.XtraLayout.LayoutControlItem lciUpfront;
        private DevExpress.XtraEditors.TextEdit edtTrail;
        private DevExpress.XtraLayout.LayoutControlItem lciTrail;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraEditors.LabelControl lcNoteHeading;
        private DevExpress.XtraLayout.LayoutControlItem lciNoteHeading;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.LabelControl lcCommExcludesNote;
        private DevExpress.XtraLayout.LayoutControlItem lcCommNote;
    }
}
