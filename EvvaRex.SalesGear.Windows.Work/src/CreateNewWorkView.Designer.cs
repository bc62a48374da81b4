namespace EvvaRex.SalesGear.Windows.Work
{
    partial class CreateNewWorkView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateNewWorkView));
            this.tvMenu = new EvvaRex.SalesGear.Windows.Core.TreeViewEx();
            this.ilTree = new System.Windows.Forms.ImageList(this.components);
            this.wcNewWork = new DevExpress.XtraWizard.WizardControl();
            this.wpCategory = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wpSelectItems = new DevExpress.XtraWizard.WizardPage();
            this.wpSummary = new DevExpress.XtraWizard.CompletionWizardPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.meNote = new DevExpress.XtraEditors.MemoEdit();
            this.deStartDate = new DevExpress.XtraEditors.DateEdit();
            this.lbParties = new DevExpress.XtraEditors.ImageListBoxControl();
            this.lbProducts = new DevExpress.XtraEditors.ImageListBoxControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciProducts = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciClients = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciStartDate = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.wpSelectParties = new DevExpress.XtraWizard.WizardPage();
            this.wpQuoteTemplate = new DevExpress.XtraWizard.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.sbTemplate = new DevExpress.XtraEditors.CheckButton();
            this.icTabs = new DevExpress.Utils.ImageCollection(this.components);
            this.sbQuote = new DevExpress.XtraEditors.CheckButton();
            this.wpXPlanScenarios = new DevExpress.XtraWizard.WizardPage();
            ((System.ComponentModel.ISupportInitialize)(this.wcNewWork)).BeginInit();
            this.wcNewWork.SuspendLayout();
            this.wpCategory.SuspendLayout();
            this.wpSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDate)).BeginInit();
            this.wpQuoteTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icTabs)).BeginInit();
            this.SuspendLayout();
            // 
            // tvMenu
            // 
            this.tvMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMenu.HotTracking = true;
            this.tvMenu.ImageIndex = 1;
            this.tvMenu.ImageList = this.ilTree;
            this.tvMenu.Location = new System.Drawing.Point(0, 0);
            this.tvMenu.Name = "tvMenu";
            this.tvMenu.SelectedImageIndex = 0;
            this.tvMenu.ShowLines = false;
            this.tvMenu.Size = new System.Drawing.Size(590, 354);
            this.tvMenu.TabIndex = 2;
            this.tvMenu.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMenu_NodeMouseDoubleClick);
            this.tvMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMenu_NodeMouseClick);
            // 
            // ilTree
            // 
            this.ilTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTree.ImageStream")));
            this.ilTree.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTree.Images.SetKeyName(0, "Folder_16.png");
            this.ilTree.Images.SetKeyName(1, "QuickPartsInsertGallery_16.png");
            this.ilTree.Images.SetKeyName(2, "Head_16.png");
            // 
            // wcNewWork
            // 
            this.wcNewWork.Controls.Add(this.wpCategory);
            this.wcNewWork.Controls.Add(this.wpSelectItems);
            this.wcNewWork.Controls.Add(this.wpSummary);
            this.wcNewWork.Controls.Add(this.wpSelectParties);
            this.wcNewWork.Controls.Add(this.wpQuoteTemplate);
            this.wcNewWork.Controls.Add(this.wpXPlanScenarios);
            this.wcNewWork.LookAndFeel.UseDefaultLookAndFeel = false;
            this.wcNewWork.LookAndFeel.UseWindowsXPTheme = true;
            this.wcNewWork.Name = "wcNewWork";
            this.wcNewWork.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wpCategory,
            this.wpQuoteTemplate,
            this.wpSelectItems,
            this.wpSelectParties,
            this.wpXPlanScenarios,
            this.wpSummary});
            this.wcNewWork.Text = "Create new Work";
            this.wcNewWork.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wcNewWork.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wcNewWork_SelectedPageChanging);
            this.wcNewWork.FinishClick += new System.ComponentModel.CancelEventHandler(this.wcNewWork_FinishClick);
            // 
            // wpCategory
            // 
            this.wpCategory.Controls.Add(this.tvMenu);
            this.wpCategory.Name = "wpCategory";
            this.wpCategory.Size = new System.Drawing.Size(590, 354);
            this.wpCategory.Text = "Please choose the work type";
            // 
            // wpSelectItems
            // 
            this.wpSelectItems.Name = "wpSelectItems";
            this.wpSelectItems.Size = new System.Drawing.Size(590, 354);
            this.wpSelectItems.Text = "Please wait...";
            // 
            // wpSummary
            // 
            this.wpSummary.Controls.Add(this.layoutControl1);
            this.wpSummary.Name = "wpSummary";
            this.wpSummary.Size = new System.Drawing.Size(590, 354);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.meNote);
            this.layoutControl1.Controls.Add(this.deStartDate);
            this.layoutControl1.Controls.Add(this.lbParties);
            this.layoutControl1.Controls.Add(this.lbProducts);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseSkinIndents = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(590, 354);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // meNote
            // 
            this.meNote.Location = new System.Drawing.Point(300, 23);
            this.meNote.Name = "meNote";
            this.meNote.Properties.ReadOnly = true;
            this.meNote.Size = new System.Drawing.Size(285, 278);
            this.meNote.StyleController = this.layoutControl1;
            this.meNote.TabIndex = 7;
            // 
            // deStartDate
            // 
            this.deStartDate.EditValue = null;
            this.deStartDate.Location = new System.Drawing.Point(300, 329);
            this.deStartDate.Name = "deStartDate";
            this.deStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deStartDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.deStartDate.Properties.NullValuePrompt = "Default Start Date";
            this.deStartDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deStartDate.Size = new System.Drawing.Size(285, 20);
            this.deStartDate.StyleController = this.layoutControl1;
            this.deStartDate.TabIndex = 6;
            // 
            // lbParties
            // 
            this.lbParties.ImageList = this.ilTree;
            this.lbParties.Location = new System.Drawing.Point(5, 176);
            this.lbParties.Name = "lbParties";
            this.lbParties.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lbParties.Size = new System.Drawing.Size(285, 173);
            this.lbParties.StyleController = this.layoutControl1;
            this.lbParties.TabIndex = 5;
            // 
            // lbProducts
            // 
            this.lbProducts.ImageList = this.ilTree;
            this.lbProducts.Location = new System.Drawing.Point(5, 23);
            this.lbProducts.Name = "lbProducts";
            this.lbProducts.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lbProducts.Size = new System.Drawing.Size(285, 125);
            this.lbProducts.StyleController = this.layoutControl1;
            this.lbProducts.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciNote,
            this.lciProducts,
            this.lciClients,
            this.lciStartDate});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(590, 354);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciNote
            // 
            this.lciNote.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lciNote.AppearanceItemCaption.Options.UseFont = true;
            this.lciNote.Control = this.meNote;
            this.lciNote.CustomizationFormText = "Important Information:";
            this.lciNote.Location = new System.Drawing.Point(295, 0);
            this.lciNote.Name = "lciNote";
            this.lciNote.Size = new System.Drawing.Size(295, 306);
            this.lciNote.Text = "Important Information:";
            this.lciNote.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciNote.TextSize = new System.Drawing.Size(139, 13);
            this.lciNote.TextToControlDistance = 5;
            // 
            // lciProducts
            // 
            this.lciProducts.Control = this.lbProducts;
            this.lciProducts.CustomizationFormText = "Selected Products / Benefits:";
            this.lciProducts.Location = new System.Drawing.Point(0, 0);
            this.lciProducts.Name = "lciProducts";
            this.lciProducts.Size = new System.Drawing.Size(295, 153);
            this.lciProducts.Text = "Selected Products / Benefits:";
            this.lciProducts.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciProducts.TextSize = new System.Drawing.Size(139, 13);
            this.lciProducts.TextToControlDistance = 5;
            // 
            // lciClients
            // 
            this.lciClients.Control = this.lbParties;
            this.lciClients.CustomizationFormText = "Selected Clients:";
            this.lciClients.Location = new System.Drawing.Point(0, 153);
            this.lciClients.Name = "lciClients";
            this.lciClients.Size = new System.Drawing.Size(295, 201);
            this.lciClients.Text = "Selected Clients:";
            this.lciClients.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciClients.TextSize = new System.Drawing.Size(139, 13);
            this.lciClients.TextToControlDistance = 5;
            // 
            // lciStartDate
            // 
            this.lciStartDate.AllowDrawBackground = false;
            this.lciStartDate.BackgroundImageVisible = true;
            this.lciStartDate.CustomizationFormText = "lciStartDate";
            this.lciStartDate.GroupBordersVisible = false;
            this.lciStartDate.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciDate});
            this.lciStartDate.Location = new System.Drawing.Point(295, 306);
            this.lciStartDate.Name = "lciStartDate";
            this.lciStartDate.OptionsItemText.TextToControlDistance = 5;
            this.lciStartDate.Size = new System.Drawing.Size(295, 48);
            this.lciStartDate.Text = "lciStartDate";
            // 
            // lciDate
            // 
            this.lciDate.Control = this.deStartDate;
            this.lciDate.CustomizationFormText = "Default Start Date:";
            this.lciDate.Location = new System.Drawing.Point(0, 0);
            this.lciDate.Name = "lciDate";
            this.lciDate.Size = new System.Drawing.Size(295, 48);
            this.lciDate.Text = "Default Start Date:";
            this.lciDate.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciDate.TextSize = new System.Drawing.Size(139, 13);
            this.lciDate.TextToControlDistance = 5;
            // 
            // wpSelectParties
            // 
            this.wpSelectParties.Name = "wpSelectParties";
            this.wpSelectParties.Size = new System.Drawing.Size(590, 354);
            this.wpSelectParties.Text = "Select Clients";
            // 
            // wpQuoteTemplate
            // 
            this.wpQuoteTemplate.Controls.Add(this.label1);
            this.wpQuoteTemplate.Controls.Add(this.sbTemplate);
            this.wpQuoteTemplate.Controls.Add(this.sbQuote);
            this.wpQuoteTemplate.Name = "wpQuoteTemplate";
            this.wpQuoteTemplate.Size = new System.Drawing.Size(590, 354);
            this.wpQuoteTemplate.Text = "Please choose between";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(291, 154);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "or";
            // 
            // sbTemplate
            // 
            this.sbTemplate.GroupIndex = 0;
            this.sbTemplate.ImageIndex = 1;
            this.sbTemplate.ImageList = this.icTabs;
            this.sbTemplate.Location = new System.Drawing.Point(181, 197);
            this.sbTemplate.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sbTemplate.LookAndFeel.UseWindowsXPTheme = true;
            this.sbTemplate.Name = "sbTemplate";
            this.sbTemplate.Size = new System.Drawing.Size(200, 50);
            this.sbTemplate.TabIndex = 1;
            this.sbTemplate.TabStop = false;
            this.sbTemplate.Text = "Application";
            // 
            // icTabs
            // 
            this.icTabs.ImageSize = new System.Drawing.Size(32, 32);
            this.icTabs.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icTabs.ImageStream")));
            this.icTabs.TransparentColor = System.Drawing.Color.Transparent;
            this.icTabs.Images.SetKeyName(0, "Calculator_32.png");
            this.icTabs.Images.SetKeyName(1, "FilePrepareMenu_32.png");
            // 
            // sbQuote
            // 
            this.sbQuote.Checked = true;
            this.sbQuote.GroupIndex = 0;
            this.sbQuote.ImageIndex = 0;
            this.sbQuote.ImageList = this.icTabs;
            this.sbQuote.Location = new System.Drawing.Point(181, 79);
            this.sbQuote.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sbQuote.LookAndFeel.UseWindowsXPTheme = true;
            this.sbQuote.Name = "sbQuote";
            this.sbQuote.Size = new System.Drawing.Size(200, 50);
            this.sbQuote.TabIndex = 0;
            this.sbQuote.Text = "Quotation";
            // 
            // wpXPlanScenarios
            // 
            this.wpXPlanScenarios.Name = "wpXPlanScenarios";
            this.wpXPlanScenarios.Size = new System.Drawing.Size(590, 354);
            this.wpXPlanScenarios.Text = "Select XPlan Scenario";
            // 
            // CreateNewWorkView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(650, 516);
            this.Controls.Add(this.wcNewWork);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CreateNewWorkView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create New Work";
            ((System.ComponentModel.ISupportInitialize)(this.wcNewWork)).EndInit();
            this.wcNewWork.ResumeLayout(false);
            this.wpCategory.ResumeLayout(false);
            this.wpSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.meNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDate)).EndInit();
            this.wpQuoteTemplate.ResumeLayout(false);
            this.wpQuoteTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icTabs)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private EvvaRex.SalesGear.Windows.Core.TreeViewEx tvMenu;
        private System.Windows.Forms.ImageList ilTree;
        private DevExpress.XtraWizard.WizardControl wcNewWork;
        private DevExpress.XtraWizard.WelcomeWizardPage wpCategory;
        private DevExpress.XtraWizard.WizardPage wpSelectItems;
        private DevExpress.XtraWizard.CompletionWizardPage wpSummary;
        private DevExpress.XtraWizard.WizardPage wpSelectParties;
        private DevExpress.XtraWizard.WizardPage wpQuoteTemplate;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckButton sbTemplate;
        private DevExpress.XtraEditors.CheckButton sbQuote;
        private DevExpress.Utils.ImageCollection icTabs;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ImageListBoxControl lbParties;
        private DevExpress.XtraEditors.ImageListBoxControl lbProducts;
        private DevExpress.XtraLayout.LayoutControlItem lciProducts;
        private DevExpress.XtraLayout.LayoutControlItem lciClients;
        private DevExpress.XtraEditors.DateEdit deStartDate;
        private DevExpress.XtraLayout.LayoutControlItem lciDate;
        private DevExpress.XtraLayout.LayoutControlGroup lciStartDate;
        private DevExpress.XtraEditors.MemoEdit meNote;
        private DevExpress.XtraLayout.LayoutControlItem lciNote;
        private DevExpress.XtraWizard.WizardPage wpXPlanScenarios;
    }
}
