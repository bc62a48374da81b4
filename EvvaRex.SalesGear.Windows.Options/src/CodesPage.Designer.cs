namespace EvvaRex.SalesGear.Windows.Options
{
    partial class CodesPage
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
            this.gcCodes = new DevExpress.XtraGrid.GridControl();
            this.bsCodes = new System.Windows.Forms.BindingSource(this.components);
            this.gvCodes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStartDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCodeString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnBond = new DevExpress.XtraEditors.SimpleButton();
            this.ddbUpdate = new DevExpress.XtraEditors.DropDownButton();
            this.pmUpdate = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiInternet = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFile = new DevExpress.XtraBars.BarButtonItem();
            this.bmCodes = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.gcCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCodes)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pmUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmCodes)).BeginInit();
            this.SuspendLayout();
            // 
            // gcCodes
            // 
            this.gcCodes.DataSource = this.bsCodes;
            this.gcCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcCodes.Location = new System.Drawing.Point(0, 0);
            this.gcCodes.MainView = this.gvCodes;
            this.gcCodes.Name = "gcCodes";
            this.gcCodes.Size = new System.Drawing.Size(336, 255);
            this.gcCodes.TabIndex = 0;
            this.gcCodes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCodes});
            // 
            // bsCodes
            // 
            this.bsCodes.DataSource = typeof(EvvaRex.SalesGear.Core.Codes.Code);
            // 
            // gvCodes
            // 
            this.gvCodes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription,
            this.colStartDate,
            this.colCodeString});
            this.gvCodes.GridControl = this.gcCodes;
            this.gvCodes.Name = "gvCodes";
            this.gvCodes.OptionsCustomization.AllowColumnMoving = false;
            this.gvCodes.OptionsCustomization.AllowFilter = false;
            this.gvCodes.OptionsCustomization.AllowGroup = false;
            this.gvCodes.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvCodes.OptionsCustomization.AllowSort = false;
            this.gvCodes.OptionsView.ShowGroupPanel = false;
            this.gvCodes.OptionsView.ShowIndicator = false;
            this.gvCodes.OptionsView.ShowVertLines = false;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 0;
            // 
            // colStartDate
            // 
            this.colStartDate.FieldName = "StartDate";
            this.colStartDate.Name = "colStartDate";
            this.colStartDate.OptionsColumn.AllowEdit = false;
            this.colStartDate.Visible = true;
            this.colStartDate.VisibleIndex = 2;
            // 
            // colCodeString
            // 
            this.colCodeString.FieldName = "CodeString";
            this.colCodeString.Name = "colCodeString";
            this.colCodeString.Visible = true;
            this.colCodeString.VisibleIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnBond);
            this.panel1.Controls.Add(this.ddbUpdate);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 255);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(336, 35);
            this.panel1.TabIndex = 1;
            // 
            // btnBond
            // 
            this.btnBond.Location = new System.Drawing.Point(3, 6);
            this.btnBond.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBond.LookAndFeel.UseWindowsXPTheme = true;
            this.btnBond.Name = "btnBond";
            this.btnBond.Size = new System.Drawing.Size(120, 23);
            this.btnBond.TabIndex = 2;
            this.btnBond.Text = "View Bond Rates";
            this.btnBond.Click += new System.EventHandler(this.btnBond_Click);
            // 
            // ddbUpdate
            // 
            this.ddbUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ddbUpdate.DropDownControl = this.pmUpdate;
            this.ddbUpdate.Location = new System.Drawing.Point(198, 6);
            this.ddbUpdate.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ddbUpdate.LookAndFeel.UseWindowsXPTheme = true;
            this.ddbUpdate.Name = "ddbUpdate";
            this.ddbUpdate.ShowArrowButton = false;
            this.ddbUpdate.Size = new System.Drawing.Size(135, 23);
            this.ddbUpdate.TabIndex = 1;
            this.ddbUpdate.Text = "Update";
            // 
            // pmUpdate
            // 
            this.pmUpdate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiInternet),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiFile)});
            this.pmUpdate.Manager = this.bmCodes;
            this.pmUpdate.Name = "pmUpdate";
            // 
            // bbiInternet
            // 
            this.bbiInternet.Caption = "Internet";
            this.bbiInternet.Id = 0;
            this.bbiInternet.Name = "bbiInternet";
            this.bbiInternet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiInternet_ItemClick);
            // 
            // bbiFile
            // 
            this.bbiFile.Caption = "File";
            this.bbiFile.Id = 1;
            this.bbiFile.Name = "bbiFile";
            this.bbiFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFile_ItemClick);
            // 
            // bmCodes
            // 
            this.bmCodes.DockControls.Add(this.barDockControlTop);
            this.bmCodes.DockControls.Add(this.barDockControlBottom);
            this.bmCodes.DockControls.Add(this.barDockControlLeft);
            this.bmCodes.DockControls.Add(this.barDockControlRight);
            this.bmCodes.Form = this;
            this.bmCodes.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiInternet,
            this.bbiFile});
            this.bmCodes.MaxItemId = 2;
            // 
            // CodesPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcCodes);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CodesPage";
            ((System.ComponentModel.ISupportInitialize)(this.gcCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCodes)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pmUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmCodes)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraGrid.GridControl gcCodes;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCodes;
        private System.Windows.Forms.BindingSource bsCodes;
        private DevExpress.XtraGrid.Columns.GridColumn colCodeString;
        private DevExpress.XtraGrid.Columns.GridColumn colStartDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.DropDownButton ddbUpdate;
        private DevExpress.XtraBars.PopupMenu pmUpdate;
        private DevExpress.XtraBars.BarButtonItem bbiInternet;
        private DevExpress.XtraBars.BarButtonItem bbiFile;
        private DevExpress.XtraBars.BarManager bmCodes;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton btnBond;
    }
}
