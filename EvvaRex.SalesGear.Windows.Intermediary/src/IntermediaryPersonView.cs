/*
 * Provides the WinForms editor for a person's core details, built from DevExpress layout items
 * whose editors bind through the base view's obsView source to Person properties such as Surname,
 * FirstNames, Title, DateOfBirth, IDNumber and StaffCode. A presenter pushes data in through the
 * interface setters: Titles fills the title combo and ContactDetails places another presenter's
 * view inside this same layout.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Party;
using EvvaRex.SalesGear.Presentation.Party;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Party.Info;

namespace EvvaRex.SalesGear.Windows.Intermediary
{
    public class IntermediaryPersonView : PartyView, IIntermediaryPersonView
    {
        private System.ComponentModel.IContainer components;
        private LayoutControl lcPerson;
        private LayoutControlGroup lcgRoot;
        private TextEdit teIDNumber;
        private LayoutControlItem lcIDNumber;
        private ComboBoxEdit cbeTitle;
        private DateEdit deDOB;
        private TextEdit teFirstNames;
        private TextEdit teSurname;
        private GridView gridLookUpEdit1View;
        private GridColumn grdColLanguage;
        private TextEdit teInitials;
        private GridView gridView1;
        private GridView gridLookUpEdit2View;
        private GridView gridView3;
        private GridView gridView2;
        private GridView gridLookUpEdit3View;
        private GridColumn gcolMaritalStatus;
        private GridColumn gridColumn1;
        private GridColumn gcSmokerStatus;
        private LayoutControlItem lciSurname;
        private LayoutControlItem lciDOB;
        private LayoutControlItem lciFirstNames;
        private LayoutControlItem ItemForTitle;
        private LayoutControlItem lciInitials;
        private TextEdit teOMStaffCode;
        private LayoutControlItem lcOMStaffCode;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem3;

        public IntermediaryPersonView()
        {
            InitializeComponent();
        }

        public void Activate(Person subject)
        {
            base.Activate(subject);
        }

        public IList<Person> Parties { get; set; }

        public Action<PartySelection> SelectionChanged { get; set; }

        public IPresenter ContactDetails
        {
            set
            {
                // The contact-details presenter is added to lcPerson's root group, so its view is
                // laid out together with the person editors.
                AddGroupedPresenter(value, lcPerson.Root);
            }
        }

        public void ResetDailyActivities()
        {
        }

        public IPresenter Relationships
        {
            set
            {
            }
        }

        private void lciSurname_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the Surname label opens ClassExplorer on the bound data source; the
            // Title label does the same.
            ClassExplorer.Explore(obsView.DataSource);
        }

        public IPresenter BusinessValuation
        {
            set
            {
            }
        }

        public IPresenter BusinessOverheads
        {
            set
            {
            }
        }

        public IEnumerable<Title> Titles
        {
            set
            {
                // Fills the title combo's choices; the chosen value is bound to Person.Title.
                cbeTitle.AddItems(value);
            }
        }

        public int SetToTab
        {            
            set
            {
            }
        }

        private void ItemForTitle_DoubleClick(object sender, EventArgs e)
        {
            ClassExplorer.Explore(obsView.DataSource);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call and only when the designer
            // created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Every editor binds to obsView, whose DataSource is set to the Person type so the
        /// bindings resolve against Person's property names. Initials is disabled, so it is
        /// display-only. Identity Number is capped at 13 characters. All setup sits between
        /// BeginInit/SuspendLayout and EndInit/ResumeLayout so it is applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.lcPerson = new DevExpress.XtraLayout.LayoutControl();
            this.teOMStaffCode = new DevExpress.XtraEditors.TextEdit();
            this.teInitials = new DevExpress.XtraEditors.TextEdit();
            this.teFirstNames = new DevExpress.XtraEditors.TextEdit();
            this.teSurname = new DevExpress.XtraEditors.TextEdit();
            this.teIDNumber = new DevExpress.XtraEditors.TextEdit();
            this.cbeTitle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.deDOB = new DevExpress.XtraEditors.DateEdit();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSurname = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFirstNames = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDOB = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcIDNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOMStaffCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciInitials = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridLookUpEdit3View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcSmokerStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcolMaritalStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridLookUpEdit2View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdColLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.obsTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPerson)).BeginInit();
            this.lcPerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teOMStaffCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teInitials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFirstNames.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIDNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDOB.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDOB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSurname)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFirstNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDOB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIDNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOMStaffCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInitials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit3View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit2View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.Person);
            // 
            // lcPerson
            // 
            this.lcPerson.AllowCustomizationMenu = false;
            this.lcPerson.Controls.Add(this.teOMStaffCode);
            this.lcPerson.Controls.Add(this.teInitials);
            this.lcPerson.Controls.Add(this.teFirstNames);
            this.lcPerson.Controls.Add(this.teSurname);
            this.lcPerson.Controls.Add(this.teIDNumber);
            this.lcPerson.Controls.Add(this.cbeTitle);
            this.lcPerson.Controls.Add(this.deDOB);
            this.lcPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcPerson.Location = new System.Drawing.Point(0, 0);
            this.lcPerson.Name = "lcPerson";
            this.lcPerson.OptionsView.UseSkinIndents = false;
            this.lcPerson.Root = this.lcgRoot;
            this.lcPerson.Size = new System.Drawing.Size(880, 324);
            this.lcPerson.TabIndex = 2;
            this.lcPerson.Text = "Person";
            // 
            // teOMStaffCode
            // 
            this.teOMStaffCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "StaffCode", true));
            this.teOMStaffCode.Location = new System.Drawing.Point(101, 67);
            this.teOMStaffCode.Name = "teOMStaffCode";
            this.teOMStaffCode.Size = new System.Drawing.Size(174, 20);
            this.teOMStaffCode.StyleController = this.lcPerson;
            this.teOMStaffCode.TabIndex = 28;
            // 
            // teInitials
            // 
            this.teInitials.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.obsView, "Initials", true));
            this.teInitials.Enabled = false;
            this.teInitials.Location = new System.Drawing.Point(661, 36);
            this.teInitials.Name = "teInitials";
            this.teInitials.Size = new System.Drawing.Size(174, 20);
            this.teInitials.StyleController = this.lcPerson;
            this.teInitials.TabIndex = 2;
            // 
            // teFirstNames
            // 
            this.teFirstNames.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "FirstNames", true));
            this.teFirstNames.Location = new System.Drawing.Point(661, 5);
            this.teFirstNames.Name = "teFirstNames";
            this.teFirstNames.Size = new System.Drawing.Size(174, 20);
            this.teFirstNames.StyleController = this.lcPerson;
            this.teFirstNames.TabIndex = 1;
            // 
            // teSurname
            // 
            this.teSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Surname", true));
            this.teSurname.Location = new System.Drawing.Point(381, 5);
            this.teSurname.Name = "teSurname";
            this.teSurname.Size = new System.Drawing.Size(174, 20);
            this.teSurname.StyleController = this.lcPerson;
            this.teSurname.TabIndex = 0;
            // 
            // teIDNumber
            // 
            this.teIDNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "IDNumber", true));
            this.teIDNumber.Location = new System.Drawing.Point(381, 36);
            this.teIDNumber.Name = "teIDNumber";
            this.teIDNumber.Properties.MaxLength = 13;
            this.teIDNumber.Size = new System.Drawing.Size(174, 20);
            this.teIDNumber.StyleController = this.lcPerson;
            this.teIDNumber.TabIndex = 15;
            // 
            // cbeTitle
            // 
            this.cbeTitle.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Title", true));
            this.cbeTitle.Location = new System.Drawing.Point(101, 5);
            this.cbeTitle.Name = "cbeTitle";
            this.cbeTitle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeTitle.Size = new System.Drawing.Size(174, 20);
            this.cbeTitle.StyleController = this.lcPerson;
            this.cbeTitle.TabIndex = 3;
            // 
            // deDOB
            // 
            this.deDOB.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "DateOfBirth", true));
            this.deDOB.EditValue = null;
            this.deDOB.Location = new System.Drawing.Point(101, 36);
            this.deDOB.Name = "deDOB";
            this.deDOB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDOB.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.deDOB.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deDOB.Size = new System.Drawing.Size(174, 20);
            this.deDOB.StyleController = this.lcPerson;
            this.deDOB.TabIndex = 4;
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.ItemForTitle,
            this.lciSurname,
            this.lciFirstNames,
            this.lciDOB,
            this.lcIDNumber,
            this.lcOMStaffCode,
            this.lciInitials});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(880, 324);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(280, 62);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(560, 31);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(170, 31);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(600, 262);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForTitle
            // 
            this.ItemForTitle.Control = this.cbeTitle;
            this.ItemForTitle.CustomizationFormText = "Title";
            this.ItemForTitle.Location = new System.Drawing.Point(0, 0);
            this.ItemForTitle.MaxSize = new System.Drawing.Size(280, 31);
            this.ItemForTitle.MinSize = new System.Drawing.Size(170, 31);
            this.ItemForTitle.Name = "ItemForTitle";
            this.ItemForTitle.Size = new System.Drawing.Size(280, 31);
            this.ItemForTitle.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForTitle.Text = "Title";
            this.ItemForTitle.TextSize = new System.Drawing.Size(91, 13);
            this.ItemForTitle.TextToControlDistance = 5;
            this.ItemForTitle.DoubleClick += new System.EventHandler(this.ItemForTitle_DoubleClick);
            // 
            // lciSurname
            // 
            this.lciSurname.Control = this.teSurname;
            this.lciSurname.CustomizationFormText = "Surname";
            this.lciSurname.Location = new System.Drawing.Point(280, 0);
            this.lciSurname.MaxSize = new System.Drawing.Size(280, 31);
            this.lciSurname.MinSize = new System.Drawing.Size(170, 31);
            this.lciSurname.Name = "lciSurname";
            this.lciSurname.Size = new System.Drawing.Size(280, 31);
            this.lciSurname.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSurname.Text = "Surname";
            this.lciSurname.TextSize = new System.Drawing.Size(91, 13);
            this.lciSurname.TextToControlDistance = 5;
            this.lciSurname.DoubleClick += new System.EventHandler(this.lciSurname_DoubleClick);
            // 
            // lciFirstNames
            // 
            this.lciFirstNames.Control = this.teFirstNames;
            this.lciFirstNames.CustomizationFormText = "First Name(s)";
            this.lciFirstNames.Location = new System.Drawing.Point(560, 0);
            this.lciFirstNames.MaxSize = new System.Drawing.Size(280, 31);
            this.lciFirstNames.MinSize = new System.Drawing.Size(170, 31);
            this.lciFirstNames.Name = "lciFirstNames";
            this.lciFirstNames.Size = new System.Drawing.Size(320, 31);
            this.lciFirstNames.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciFirstNames.Text = "First Name(s)";
            this.lciFirstNames.TextSize = new System.Drawing.Size(91, 13);
            this.lciFirstNames.TextToControlDistance = 5;
            // 
            // lciDOB
            // 
            this.lciDOB.Control = this.deDOB;
            this.lciDOB.CustomizationFormText = "Date of Birth";
            this.lciDOB.Location = new System.Drawing.Point(0, 31);
            this.lciDOB.MaxSize = new System.Drawing.Size(280, 31);
            this.lciDOB.MinSize = new System.Drawing.Size(170, 31);
            this.lciDOB.Name = "lciDOB";
            this.lciDOB.Size = new System.Drawing.Size(280, 31);
            this.lciDOB.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciDOB.Text = "Date of Birth";
            this.lciDOB.TextSize = new System.Drawing.Size(91, 13);
            this.lciDOB.TextToControlDistance = 5;
            // 
            // lcIDNumber
            // 
            this.lcIDNumber.Control = this.teIDNumber;
            this.lcIDNumber.CustomizationFormText = "Identity Number";
            this.lcIDNumber.Location = new System.Drawing.Point(280, 31);
            this.lcIDNumber.MaxSize = new System.Drawing.Size(280, 31);
            this.lcIDNumber.MinSize = new System.Drawing.Size(170, 31);
            this.lcIDNumber.Name = "lcIDNumber";
            this.lcIDNumber.Size = new System.Drawing.Size(280, 31);
            this.lcIDNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcIDNumber.Text = "Identity Number";
            this.lcIDNumber.TextSize = new System.Drawing.Size(91, 13);
            this.lcIDNumber.TextToControlDistance = 5;
            // 
            // lcOMStaffCode
            // 
            this.lcOMStaffCode.Control = this.teOMStaffCode;
            this.lcOMStaffCode.CustomizationFormText = "Staff / Agent Code";
            this.lcOMStaffCode.Location = new System.Drawing.Point(0, 62);
            this.lcOMStaffCode.MaxSize = new System.Drawing.Size(280, 31);
            this.lcOMStaffCode.MinSize = new System.Drawing.Size(170, 31);
            this.lcOMStaffCode.Name = "lcOMStaffCode";
            this.lcOMStaffCode.Size = new System.Drawing.Size(280, 262);
            this.lcOMStaffCode.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcOMStaffCode.Text = "Staff / Agent Code";
            this.lcOMStaffCode.TextSize = new System.Drawing.Size(91, 13);
            this.lcOMStaffCode.TextToControlDistance = 5;
            // 
            // lciInitials
            // 
            this.lciInitials.Control = this.teInitials;
            this.lciInitials.CustomizationFormText = "Initials";
            this.lciInitials.Location = new System.Drawing.Point(560, 31);
            this.lciInitials.MaxSize = new System.Drawing.Size(280, 31);
            this.lciInitials.MinSize = new System.Drawing.Size(170, 31);
            this.lciInitials.Name = "lciInitials";
            this.lciInitials.Size = new System.Drawing.Size(320, 31);
            this.lciInitials.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciInitials.Text = "Initials";
            this.lciInitials.TextSize = new System.Drawing.Size(91, 13);
            this.lciInitials.TextToControlDistance = 5;
            // 
            // gridLookUpEdit3View
            // 
            this.gridLookUpEdit3View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSmokerStatus});
            this.gridLookUpEdit3View.DetailHeight = 180;
            this.gridLookUpEdit3View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit3View.Name = "gridLookUpEdit3View";
            this.gridLookUpEdit3View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit3View.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridLookUpEdit3View.OptionsView.ShowColumnHeaders = false;
            this.gridLookUpEdit3View.OptionsView.ShowGroupPanel = false;
            this.gridLookUpEdit3View.OptionsView.ShowIndicator = false;
            // 
            // gcSmokerStatus
            // 
            this.gcSmokerStatus.Caption = "Smoker Status";
            this.gcSmokerStatus.FieldName = "Description";
            this.gcSmokerStatus.Name = "gcSmokerStatus";
            this.gcSmokerStatus.OptionsColumn.ShowCaption = false;
            this.gcSmokerStatus.Visible = true;
            this.gcSmokerStatus.VisibleIndex = 0;
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcolMaritalStatus});
            this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridView3.OptionsView.ShowColumnHeaders = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.OptionsView.ShowIndicator = false;
            // 
            // gcolMaritalStatus
            // 
            this.gcolMaritalStatus.Caption = "Race";
            this.gcolMaritalStatus.FieldName = "Description";
            this.gcolMaritalStatus.Name = "gcolMaritalStatus";
            this.gcolMaritalStatus.OptionsColumn.ShowCaption = false;
            this.gcolMaritalStatus.Visible = true;
            this.gcolMaritalStatus.VisibleIndex = 0;
            // 
            // gridView2
            // 
            this.gridView2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gridView2.DetailHeight = 80;
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridView2.OptionsView.ShowColumnHeaders = false;
            this.gridView2.OptionsView.ShowDetailButtons = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Marital Status";
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ShowCaption = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridLookUpEdit2View
            // 
            this.gridLookUpEdit2View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit2View.Name = "gridLookUpEdit2View";
            this.gridLookUpEdit2View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit2View.OptionsView.ShowGroupPanel = false;
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdColLanguage});
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // grdColLanguage
            // 
            this.grdColLanguage.Caption = "Language";
            this.grdColLanguage.FieldName = "Name";
            this.grdColLanguage.Name = "grdColLanguage";
            this.grdColLanguage.OptionsColumn.AllowEdit = false;
            this.grdColLanguage.OptionsColumn.ReadOnly = true;
            this.grdColLanguage.OptionsColumn.ShowCaption = false;
            this.grdColLanguage.Visible = true;
            this.grdColLanguage.VisibleIndex = 0;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem3.Location = new System.Drawing.Point(560, 31);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(280, 31);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(170, 31);
            this.emptySpaceItem3.Name = "emptySpaceItem1";
            this.emptySpaceItem3.Size = new System.Drawing.Size(320, 31);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "emptySpaceItem1";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // IntermediaryPersonView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcPerson);
            this.Name = "IntermediaryPersonView";
            this.Size = new System.Drawing.Size(880, 324);
            ((System.ComponentModel.ISupportInitialize)(this.obsTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pspTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPerson)).EndInit();
            this.lcPerson.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teOMStaffCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teInitials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teFirstNames.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIDNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDOB.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDOB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSurname)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFirstNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDOB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIDNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOMStaffCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInitials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit3View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit2View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }

}
