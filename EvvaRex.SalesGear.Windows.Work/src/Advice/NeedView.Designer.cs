namespace EvvaRex.SalesGear.Windows.Work.Advice
{
    partial class NeedView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup lcgNeed;
        private DevExpress.XtraLayout.TabbedControlGroup tcgNeed;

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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lcgNeed = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tcgNeed = new DevExpress.XtraLayout.TabbedControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgNeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcgNeed)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.lcgNeed;
            this.layoutControl1.Size = new System.Drawing.Size(275, 271);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lcgNeed
            // 
            this.lcgNeed.CustomizationFormText = "layoutControlGroup1";
            this.lcgNeed.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgNeed.GroupBordersVisible = false;
            this.lcgNeed.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tcgNeed});
            this.lcgNeed.Location = new System.Drawing.Point(0, 0);
            this.lcgNeed.Name = "lcgNeed";
            this.lcgNeed.OptionsItemText.TextToControlDistance = 5;
            this.lcgNeed.Size = new System.Drawing.Size(275, 271);
            this.lcgNeed.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgNeed.Text = "lcgNeed";
            this.lcgNeed.TextVisible = false;
            // 
            // tcgNeed
            // 
            this.tcgNeed.CustomizationFormText = "Need";
            this.tcgNeed.Location = new System.Drawing.Point(0, 0);
            this.tcgNeed.Name = "tcgNeed";
            this.tcgNeed.SelectedTabPage = null;
            this.tcgNeed.SelectedTabPageIndex = -1;
            this.tcgNeed.Size = new System.Drawing.Size(275, 271);
            this.tcgNeed.Text = "Need";
            // 
            // NeedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "NeedView";
            this.Load += new System.EventHandler(this.NeedView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgNeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcgNeed)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
