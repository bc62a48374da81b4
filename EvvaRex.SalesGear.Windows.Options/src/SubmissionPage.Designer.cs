namespace EvvaRex.SalesGear.Windows.Options
{
    partial class SubmissionPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lcSubmission = new DevExpress.XtraLayout.LayoutControl();
            this.rgQuestionSize = new DevExpress.XtraEditors.RadioGroup();
            this.ceAutoSave = new DevExpress.XtraEditors.CheckEdit();
            this.chAutoSubmit = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciAutoSubmit = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAutoSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciQuestionSize = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcSubmission)).BeginInit();
            this.lcSubmission.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgQuestionSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAutoSave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chAutoSubmit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAutoSubmit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAutoSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciQuestionSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // lcSubmission
            // 
            this.lcSubmission.Controls.Add(this.rgQuestionSize);
            this.lcSubmission.Controls.Add(this.ceAutoSave);
            this.lcSubmission.Controls.Add(this.chAutoSubmit);
            this.lcSubmission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcSubmission.Location = new System.Drawing.Point(0, 0);
            this.lcSubmission.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lcSubmission.LookAndFeel.UseWindowsXPTheme = true;
            this.lcSubmission.Name = "lcSubmission";
            this.lcSubmission.OptionsView.UseSkinIndents = false;
            this.lcSubmission.Root = this.layoutControlGroup1;
            this.lcSubmission.Size = new System.Drawing.Size(336, 290);
            this.lcSubmission.TabIndex = 0;
            this.lcSubmission.Text = "lc";
            // 
            // rgQuestionSize
            // 
            this.rgQuestionSize.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EvvaRex.SalesGear.Windows.Options.Properties.Settings.Default, "QuestionFontSizeOption", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rgQuestionSize.EditValue = global::EvvaRex.SalesGear.Windows.Options.Properties.Settings.Default.QuestionFontSizeOption;
            this.rgQuestionSize.Location = new System.Drawing.Point(7, 81);
            this.rgQuestionSize.Name = "rgQuestionSize";
            this.rgQuestionSize.Properties.Columns = 3;
            this.rgQuestionSize.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Small"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Medium"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Large")});
            this.rgQuestionSize.Size = new System.Drawing.Size(322, 35);
            this.rgQuestionSize.StyleController = this.lcSubmission;
            this.rgQuestionSize.TabIndex = 6;
            // 
            // ceAutoSave
            // 
            this.ceAutoSave.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EvvaRex.SalesGear.Windows.Options.Properties.Settings.Default, "OfferToSaveClientsWhenClosing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceAutoSave.EditValue = global::EvvaRex.SalesGear.Windows.Options.Properties.Settings.Default.OfferToSaveClientsWhenClosing;
            this.ceAutoSave.Location = new System.Drawing.Point(7, 35);
            this.ceAutoSave.Name = "ceAutoSave";
            this.ceAutoSave.Properties.Caption = "Offer to save clients when closing application?";
            this.ceAutoSave.Size = new System.Drawing.Size(322, 18);
            this.ceAutoSave.StyleController = this.lcSubmission;
            this.ceAutoSave.TabIndex = 5;
            // 
            // chAutoSubmit
            // 
            this.chAutoSubmit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EvvaRex.SalesGear.Windows.Options.Properties.Settings.Default, "StartSubmissionWhenComplete", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chAutoSubmit.EditValue = global::EvvaRex.SalesGear.Windows.Options.Properties.Settings.Default.StartSubmissionWhenComplete;
            this.chAutoSubmit.Location = new System.Drawing.Point(7, 7);
            this.chAutoSubmit.Name = "chAutoSubmit";
            this.chAutoSubmit.Properties.Caption = "Automatically start submission when complete?";
            this.chAutoSubmit.Size = new System.Drawing.Size(322, 18);
            this.chAutoSubmit.StyleController = this.lcSubmission;
            this.chAutoSubmit.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciAutoSubmit,
            this.lciAutoSave,
            this.lciQuestionSize,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(336, 290);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciAutoSubmit
            // 
            this.lciAutoSubmit.Control = this.chAutoSubmit;
            this.lciAutoSubmit.CustomizationFormText = "lciAutoSubmit";
            this.lciAutoSubmit.Location = new System.Drawing.Point(0, 0);
            this.lciAutoSubmit.Name = "lciAutoSubmit";
            this.lciAutoSubmit.Size = new System.Drawing.Size(332, 28);
            this.lciAutoSubmit.Text = "lciAutoSubmit";
            this.lciAutoSubmit.TextSize = new System.Drawing.Size(0, 0);
            this.lciAutoSubmit.TextToControlDistance = 0;
            this.lciAutoSubmit.TextVisible = false;
            // 
            // lciAutoSave
            // 
            this.lciAutoSave.Control = this.ceAutoSave;
            this.lciAutoSave.CustomizationFormText = "lciAutoSave";
            this.lciAutoSave.Location = new System.Drawing.Point(0, 28);
            this.lciAutoSave.Name = "lciAutoSave";
            this.lciAutoSave.Size = new System.Drawing.Size(332, 28);
            this.lciAutoSave.Text = "lciAutoSave";
            this.lciAutoSave.TextSize = new System.Drawing.Size(0, 0);
            this.lciAutoSave.TextToControlDistance = 0;
            this.lciAutoSave.TextVisible = false;
            // 
            // lciQuestionSize
            // 
            this.lciQuestionSize.Control = this.rgQuestionSize;
            this.lciQuestionSize.CustomizationFormText = "layoutControlItem3";
            this.lciQuestionSize.Location = new System.Drawing.Point(0, 56);
            this.lciQuestionSize.Name = "lciQuestionSize";
            this.lciQuestionSize.Size = new System.Drawing.Size(332, 63);
            this.lciQuestionSize.Text = "Question Font Settings";
            this.lciQuestionSize.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciQuestionSize.TextSize = new System.Drawing.Size(110, 13);
            this.lciQuestionSize.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 119);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(332, 166);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SubmissionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lcSubmission);
            this.Name = "SubmissionPage";
            ((System.ComponentModel.ISupportInitialize)(this.lcSubmission)).EndInit();
            this.lcSubmission.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgQuestionSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAutoSave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chAutoSubmit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAutoSubmit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAutoSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciQuestionSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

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

        private DevExpress.XtraLayout.LayoutControl lcSubmission;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.RadioGroup rgQuestionSize;
        private DevExpress.XtraEditors.CheckEdit ceAutoSave;
        private DevExpress.XtraEditors.CheckEdit chAutoSubmit;
        private DevExpress.XtraLayout.LayoutControlItem lciAutoSubmit;
        private DevExpress.XtraLayout.LayoutControlItem lciAutoSave;
        private DevExpress.XtraLayout.LayoutControlItem lciQuestionSize;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

    }
}
