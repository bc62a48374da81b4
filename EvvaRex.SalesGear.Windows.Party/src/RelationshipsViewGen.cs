/*
 * Shows a party's relationships in a grid that obsRelationships binds to the Relationships member
 * of the inherited obsView. A vertical bar beside the grid has two items: Add, a list of
 * relationship type names, and Remove. Grid focus, row position, key presses and bar clicks are
 * each forwarded to a delegate property that the caller sets through IRelationshipsView.
 * RelationshipTypes must be set before Add is used, because the add handler looks up the clicked
 * index in the combo items. Parties supplies the people offered in the related-party lookup
 * column.
 */
namespace EvvaRex.SalesGear.Windows.Party
{
    using Domain.Party;
    using Presentation.Party;
    using Windows.Core;

    /// <summary>
    /// Closes SubjectView over PartyCore without adding members; the Windows Forms designer cannot
    /// load a control whose direct base class is generic.
    /// </summary>
    public class RelationshipsViewGen : SubjectView<PartyCore>
    {
    }

    /// <summary>
    /// Each user action is reported through a settable delegate property. Every delegate is null
    /// until the caller assigns it.
    /// </summary>
    public class RelationshipsView : RelationshipsViewGen, IRelationshipsView
    {
        System.ComponentModel.IContainer components;

        DevExpress.XtraLayout.LayoutControl lcFullContactDetails;
        DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        ExGridControl gcRelationships;
        ExGridView gvRelationships;
        DevExpress.XtraEditors.Repository.RepositoryItemComboBox ricbAddressType;
        DevExpress.XtraGrid.Columns.GridColumn grdColLanguage;
        DevExpress.XtraGrid.Columns.GridColumn gcolMaritalStatus;
        DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        DevExpress.XtraGrid.Columns.GridColumn gcSmokerStatus;
        /// <summary>
        /// AllowNew lets the grid's "New" row add relationships. Each PositionChanged is forwarded
        /// to RelationshipSelected.
        /// </summary>
        protected ObjectBindingSource obsRelationships;
        StateIndicator siAddresses;
        DevExpress.XtraLayout.LayoutControlItem lciAddresses;
        DevExpress.Utils.ImageCollection icLarge;
        DevExpress.Utils.ImageCollection icSmall;
        DevExpress.XtraBars.BarManager bmContactDetails;
        DevExpress.XtraBars.Bar brRelationships;
        DevExpress.XtraBars.BarDockControl barDockControlTop;
        DevExpress.XtraBars.BarDockControl barDockControlBottom;
        DevExpress.XtraBars.BarDockControl barDockControlLeft;
        DevExpress.XtraBars.BarDockControl barDockControlRight;
        DevExpress.XtraBars.StandaloneBarDockControl sbdcAddresses;
        DevExpress.XtraBars.BarListItem bliRelationshipAdd;
        DevExpress.XtraBars.BarButtonItem bbiRelationshipRemove;
        DevExpress.XtraGrid.Columns.GridColumn colType;
        DevExpress.XtraGrid.Columns.GridColumn colRelatedParty;
        DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        /// <summary>
        /// Feeds the RelatedParty column's lookup, which shows and sorts by FullName. Its
        /// design-time type is PartyCore, while Parties reads and writes it as a list of Person.
        /// </summary>
        protected ObjectBindingSource obsParties;

        /// <summary>
        /// Items become their ToString text, so the bar list holds only strings and a click must be
        /// mapped back by index. A null item throws.
        /// </summary>
        object[] AsArray<T>(System.Collections.Generic.IEnumerable<T> items)
        {
            // An ArrayList's ToArray yields the object[] that Strings.AddRange takes. For example,
            // three types give three strings, and index 2 of this array lines up with index 2 of
            // the combo items.
            var list = new System.Collections.ArrayList();
            foreach (var item in items) list.Add(item.ToString());
            return list.ToArray();
        }

        public RelationshipsView()
        {
            // Builds the controls, the bindings and the event wiring. No delegate is set at this
            // point.
            InitializeComponent();
        }

        void gvAddresses_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Passes each key press in the grid to the inherited DeleteRowFromGrid, together with
            // DeleteRelationship as its callback.
            DeleteRowFromGrid(e, obsRelationships, DeleteRelationship);
        }

        #region IRelationshipsView Members

        public System.Collections.Generic.IEnumerable<EvvaRex.SalesGear.Domain.Party.Info.RelationshipType> RelationshipTypes
        {
            // Both lists are filled from the same sequence in the same order; the add handler
            // relies on them staying index-aligned.
            set { ricbAddressType.AddItems(value); bliRelationshipAdd.Strings.AddRange(AsArray(value)); }
        }

        /// <summary>
        /// Used both by the Remove button, which ignores the result, and by the key handler.
        /// </summary>
        public System.Func<EvvaRex.SalesGear.Domain.Party.Relationship, bool> DeleteRelationship { get; set; }

        public System.Action<EvvaRex.SalesGear.Domain.Party.Relationship> RelationshipSelected { get; set; }

        /// <summary>
        /// The grid's Enter event reports Relationships and its Leave event reports None.
        /// </summary>
        public System.Action<EvvaRex.SalesGear.Presentation.Party.PartySelection> SelectionChanged { get; set; }

        /// <summary>
        /// Can receive null when the clicked combo item is not a RelationshipType.
        /// </summary>
        public System.Action<EvvaRex.SalesGear.Domain.Party.Info.RelationshipType> NewRelationship { get; set; }
        
        public System.Collections.Generic.IList<EvvaRex.SalesGear.Domain.Party.Person> Parties {
            // The designer sets this data source to a type, so the cast fails until a list has
            // been assigned.
            get { return (System.Collections.Generic.IList<EvvaRex.SalesGear.Domain.Party.Person>)obsParties.DataSource; }
            // Replaces the list that the lookup editor offers.
            set { obsParties.DataSource = value; }
        }

        #endregion

        void Selection_Leave(object sender, System.EventArgs e)
        {
            // There is no null check here, so SelectionChanged must be set before the grid can
            // gain or lose focus.
            SelectionChanged(PartySelection.None);
        }

        void gcAddresses_Enter(object sender, System.EventArgs e)
        {
            // Like the Leave handler, this calls the delegate without checking it for null.
            SelectionChanged(PartySelection.Relationships);
        }

        void obsAddresses_PositionChanged(object sender, System.EventArgs e)
        {
            // Passes the relationship source and the selection callback to the inherited helper.
            CurrentRowChanged(obsRelationships, RelationshipSelected);
        }

        void bliAddressAdd_ListItemClick(object sender, DevExpress.XtraBars.ListItemClickEventArgs e)
        {
            // The clicked index in the string list selects the combo item at the same position; an
            // item that is not a RelationshipType yields null.
            var relationshipType = ricbAddressType.Items[e.Index] as EvvaRex.SalesGear.Domain.Party.Info.RelationshipType;
            // Unlike the focus handlers, this handler does nothing while the delegate is unset.
            if (NewRelationship != null)
                NewRelationship(relationshipType);
        }

        void bbiAddressRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reads the focused grid row, which is the relationship to remove.
            var relationship = gvRelationships.GetFocusedRow() as EvvaRex.SalesGear.Domain.Party.Relationship;
            // Nothing happens when no row is focused or the row is not a Relationship. The
            // delegate's result is ignored here.
            if (DeleteRelationship != null && relationship != null)
                DeleteRelationship(relationship);
        }

        void bmContactDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs for every bar item click. ParentForm must be non-null or this throws.
            ParentForm.Validate();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns both binding sources, both image collections and the bar manager,
            // so disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelationshipsView));
            this.lcFullContactDetails = new DevExpress.XtraLayout.LayoutControl();
            this.siAddresses = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            this.gcRelationships = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.obsRelationships = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gvRelationships = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ricbAddressType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colRelatedParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.obsParties = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.sbdcAddresses = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciAddresses = new DevExpress.XtraLayout.LayoutControlItem();
            this.gcSmokerStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolMaritalStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.icLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.icSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.bmContactDetails = new DevExpress.XtraBars.BarManager(this.components);
            this.brRelationships = new DevExpress.XtraBars.Bar();
            this.bliRelationshipAdd = new DevExpress.XtraBars.BarListItem();
            this.bbiRelationshipRemove = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFullContactDetails)).BeginInit();
            this.lcFullContactDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siAddresses.Properties)).BeginInit();
            this.siAddresses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRelationships)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRelationships)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRelationships)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbAddressType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmContactDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.Person);
            // 
            // lcFullContactDetails
            // 
            this.lcFullContactDetails.Controls.Add(this.siAddresses);
            this.lcFullContactDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcFullContactDetails.Location = new System.Drawing.Point(0, 0);
            this.lcFullContactDetails.Name = "lcFullContactDetails";
            this.lcFullContactDetails.OptionsView.UseSkinIndents = false;
            this.lcFullContactDetails.Root = this.lcgRoot;
            this.lcFullContactDetails.Size = new System.Drawing.Size(447, 521);
            this.lcFullContactDetails.TabIndex = 2;
            this.lcFullContactDetails.Text = "Contact Details";
            // 
            // siAddresses
            // 
            this.siAddresses.Controls.Add(this.gcRelationships);
            this.siAddresses.Controls.Add(this.sbdcAddresses);
            this.siAddresses.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Addresses", true));
            this.siAddresses.EditValue = "stateIndicator1";
            this.siAddresses.Location = new System.Drawing.Point(5, 5);
            this.siAddresses.Name = "siAddresses";
            this.siAddresses.Properties.ReadOnly = false;
            this.siAddresses.Size = new System.Drawing.Size(437, 511);
            this.siAddresses.StyleController = this.lcFullContactDetails;
            this.siAddresses.TabIndex = 27;
            // 
            // gcRelationships
            // 
            this.gcRelationships.DataSource = this.obsRelationships;
            this.gcRelationships.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcRelationships.Location = new System.Drawing.Point(33, 0);
            this.gcRelationships.MainView = this.gvRelationships;
            this.gcRelationships.Name = "gcRelationships";
            this.gcRelationships.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricbAddressType,
            this.repositoryItemLookUpEdit1});
            this.gcRelationships.Size = new System.Drawing.Size(404, 511);
            this.gcRelationships.TabIndex = 0;
            this.gcRelationships.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRelationships});
            this.gcRelationships.Leave += new System.EventHandler(this.Selection_Leave);
            this.gcRelationships.Enter += new System.EventHandler(this.gcAddresses_Enter);
            // 
            // obsRelationships
            // 
            this.obsRelationships.AllowNew = true;
            this.obsRelationships.DataMember = "Relationships";
            this.obsRelationships.DataSource = this.obsView;
            this.obsRelationships.PositionChanged += new System.EventHandler(this.obsAddresses_PositionChanged);
            // 
            // gvRelationships
            // 
            this.gvRelationships.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType,
            this.colRelatedParty});
            this.gvRelationships.GridControl = this.gcRelationships;
            this.gvRelationships.Name = "gvRelationships";
            this.gvRelationships.NewItemRowText = "New";
            this.gvRelationships.OptionsView.ShowGroupPanel = false;
            this.gvRelationships.OptionsView.ShowIndicator = false;
            this.gvRelationships.OptionsView.ShowVertLines = false;
            this.gvRelationships.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvAddresses_KeyDown);
            // 
            // colType
            // 
            this.colType.ColumnEdit = this.ricbAddressType;
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 0;
            this.colType.Width = 149;
            // 
            // ricbAddressType
            // 
            this.ricbAddressType.AutoHeight = false;
            this.ricbAddressType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ricbAddressType.Name = "ricbAddressType";
            // 
            // colRelatedParty
            // 
            this.colRelatedParty.Caption = "Client";
            this.colRelatedParty.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colRelatedParty.FieldName = "RelatedParty";
            this.colRelatedParty.Name = "colRelatedParty";
            this.colRelatedParty.Visible = true;
            this.colRelatedParty.VisibleIndex = 1;
            this.colRelatedParty.Width = 684;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FullName", "Full Name", 56, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.repositoryItemLookUpEdit1.DataSource = this.obsParties;
            this.repositoryItemLookUpEdit1.DisplayMember = "FullName";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.ShowLines = false;
            // 
            // obsParties
            // 
            this.obsParties.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.PartyCore);
            this.obsParties.Sort = "FullName";
            // 
            // sbdcAddresses
            // 
            this.sbdcAddresses.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sbdcAddresses.Appearance.Options.UseBackColor = true;
            this.sbdcAddresses.AutoSize = true;
            this.sbdcAddresses.Dock = System.Windows.Forms.DockStyle.Left;
            this.sbdcAddresses.IsVertical = true;
            this.sbdcAddresses.Location = new System.Drawing.Point(0, 0);
            this.sbdcAddresses.Name = "sbdcAddresses";
            this.sbdcAddresses.Size = new System.Drawing.Size(33, 511);
            this.sbdcAddresses.Text = "standaloneBarDockControl3";
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciAddresses});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(447, 521);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // lciAddresses
            // 
            this.lciAddresses.Control = this.siAddresses;
            this.lciAddresses.CustomizationFormText = "Addresses";
            this.lciAddresses.Location = new System.Drawing.Point(0, 0);
            this.lciAddresses.Name = "lciAddresses";
            this.lciAddresses.Size = new System.Drawing.Size(447, 521);
            this.lciAddresses.Text = "Members";
            this.lciAddresses.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciAddresses.TextSize = new System.Drawing.Size(0, 0);
            this.lciAddresses.TextToControlDistance = 0;
            this.lciAddresses.TextVisible = false;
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
            // gcolMaritalStatus
            // 
            this.gcolMaritalStatus.Caption = "Race";
            this.gcolMaritalStatus.FieldName = "Description";
            this.gcolMaritalStatus.Name = "gcolMaritalStatus";
            this.gcolMaritalStatus.OptionsColumn.ShowCaption = false;
            this.gcolMaritalStatus.Visible = true;
            this.gcolMaritalStatus.VisibleIndex = 0;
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
            // icLarge
            // 
            this.icLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.icLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icLarge.ImageStream")));
            this.icLarge.TransparentColor = System.Drawing.Color.White;
            this.icLarge.Images.SetKeyName(49, "FileSaveAs_32.png");
            // 
            // icSmall
            // 
            this.icSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icSmall.ImageStream")));
            this.icSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bmContactDetails
            // 
            this.bmContactDetails.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.brRelationships});
            this.bmContactDetails.DockControls.Add(this.barDockControlTop);
            this.bmContactDetails.DockControls.Add(this.barDockControlBottom);
            this.bmContactDetails.DockControls.Add(this.barDockControlLeft);
            this.bmContactDetails.DockControls.Add(this.barDockControlRight);
            this.bmContactDetails.DockControls.Add(this.sbdcAddresses);
            this.bmContactDetails.Form = this;
            this.bmContactDetails.Images = this.icSmall;
            this.bmContactDetails.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bliRelationshipAdd,
            this.bbiRelationshipRemove});
            this.bmContactDetails.MaxItemId = 11;
            this.bmContactDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmContactDetails_ItemClick);
            // 
            // brRelationships
            // 
            this.brRelationships.BarName = "Relationships";
            this.brRelationships.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.brRelationships.DockCol = 0;
            this.brRelationships.DockRow = 0;
            this.brRelationships.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.brRelationships.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bliRelationshipAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiRelationshipRemove)});
            this.brRelationships.OptionsBar.AllowCollapse = true;
            this.brRelationships.OptionsBar.AllowDelete = true;
            this.brRelationships.OptionsBar.AllowQuickCustomization = false;
            this.brRelationships.OptionsBar.DisableClose = true;
            this.brRelationships.OptionsBar.DisableCustomization = true;
            this.brRelationships.OptionsBar.DrawDragBorder = false;
            this.brRelationships.OptionsBar.MultiLine = true;
            this.brRelationships.OptionsBar.RotateWhenVertical = false;
            this.brRelationships.StandaloneBarDockControl = this.sbdcAddresses;
            this.brRelationships.Text = "Relationship";
            // 
            // bliRelationshipAdd
            // 
            this.bliRelationshipAdd.Caption = "Add";
            this.bliRelationshipAdd.Id = 1;
            this.bliRelationshipAdd.ImageIndex = 0;
            this.bliRelationshipAdd.Name = "bliRelationshipAdd";
            this.bliRelationshipAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.bliRelationshipAdd.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.bliAddressAdd_ListItemClick);
            // 
            // bbiRelationshipRemove
            // 
            this.bbiRelationshipRemove.Caption = "Remove";
            this.bbiRelationshipRemove.Id = 3;
            this.bbiRelationshipRemove.ImageIndex = 1;
            this.bbiRelationshipRemove.Name = "bbiRelationshipRemove";
            this.bbiRelationshipRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddressRemove_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(447, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 521);
            this.barDockControlBottom.Size = new System.Drawing.Size(447, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 521);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(447, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 521);
            // 
            // RelationshipsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcFullContactDetails);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "RelationshipsView";
            this.Size = new System.Drawing.Size(447, 521);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFullContactDetails)).EndInit();
            this.lcFullContactDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.siAddresses.Properties)).EndInit();
            this.siAddresses.ResumeLayout(false);
            this.siAddresses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRelationships)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsRelationships)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRelationships)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbAddressType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmContactDetails)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
