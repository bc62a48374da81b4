/*
 * Shows one list of toolkit items in two tabs that share the obsView binding source, and passes
 * the item the user picks to the ActivateSubject callback. List stores the list and binds it, so
 * the tree and the grid always show the same items. A tree pick is looked up in the stored list by
 * node Id, while a grid pick is read from the focused row. Typing in the filter box restarts a
 * timer, and its tick or the box's button sets a Caption filter on the grid only. Each pick
 * handler acts only while its own control has focus and its own tab is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Toolkit;
using EvvaRex.SalesGear.Presentation.Toolkit;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Toolkit
{
    /// <summary>
    /// Index tab shows items as a tree by Id and ParentId. Search tab shows them as a grid filtered
    /// by caption. Both bind to obsView.
    /// </summary>
    public class ToolkitListView : ViewCore, IToolkitListView
    {
        /// <summary>
        /// Holds the list last passed to List. The tree handler indexes into it, so it must match
        /// what obsView is bound to.
        /// </summary>
        private IList<ToolkitItem> _items;
        /// <summary>
        /// Used only in Activate, to resolve the sidebar control registered under the name
        /// "ToolkitSideBar".
        /// </summary>
        private readonly IUnityContainer _iocContainer;

        public ToolkitListView(IUnityContainer iocContainer)
        {
            InitializeComponent();
            _iocContainer = iocContainer;
        }

        #region EventHandlers

        public override void Activate()
        {
            base.Activate();

            // Attaches to the named sidebar only the first time. Later activations find Parent set
            // and skip it.
            if (Parent == null)
            {
                var parent = _iocContainer.Resolve<Control>("ToolkitSideBar");
                parent.Controls.Add(this);
            }
        }

        public Func<bool> DeactivateSubject { get; set; }
        public Action<IEnumerable<ToolkitItem>> SelectSubjects { get; set; }

        #endregion

        #region Event handling methods

        public void List(IList<ToolkitItem> subjects)
        {
            _items = subjects;
            obsView.DataSource = subjects;
        }

        /// <summary>
        /// Called with the picked item from either tab. It may be null, and both handlers check for
        /// that before calling it.
        /// </summary>
        public Action<ToolkitItem> ActivateSubject { get; set; }

        private void tlToolkit_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // Node focus changes that happen while the tree lacks keyboard focus, or while the
            // Search tab is shown, are ignored, so only the user's own picks reach
            // ActivateSubject.
            if (e.Node == null || !tlToolkit.Focused || tcToolkit.SelectedTabPage != tpIndex)
            {
                return;
            }

            // Node Id is the node's row position in the bound source, so _items must stay the list
            // and order passed to List.
            var toolkitItem = _items[e.Node.Id];

            if (ActivateSubject != null)
            {
                ActivateSubject(toolkitItem);
            }
        }

        private void ApplyFilter()
        {
            // Empty text clears the filter. Quotes are doubled to keep the criteria valid: it's
            // becomes [Caption] LIKE '%it''s%'.
            gvToolkit.ActiveFilterString = string.IsNullOrEmpty(beFilter.Text)
                                               ? string.Empty
                                               : string.Format("[Caption] LIKE '%{0}%'", beFilter.Text.Replace("'", "''"));
        }

        private void beFilter_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ApplyFilter();
        }

        private void beFilter_EditValueChanged(object sender, EventArgs e)
        {
            // Restarting the timer delays the filter until 400 ms after the last edit. The button
            // applies it at once.
            tmrSearch.Enabled = false;
            tmrSearch.Enabled = true;
        }

        private void tmrSearch_Tick(object sender, EventArgs e)
        {
            // Turning the timer off first makes each tick run only once. Without this step the
            // same filter would be applied again every 400 ms.
            tmrSearch.Enabled = false;

            ApplyFilter();
        }

        private void gvToolkit_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // This is the same guard as the tree handler's, applied to the grid and the Search
            // tab.
            if (!gcToolkit.Focused || tcToolkit.SelectedTabPage != tpSearch)
            {
                return;
            }

            // The focused row is the bound object itself, a ToolkitItem from the list given to
            // List.
            var toolkitItem = (ToolkitItem)gvToolkit.GetFocusedRow();

            // No row is focused when the filter matches nothing.
            if (ActivateSubject != null && toolkitItem != null)
            {
                ActivateSubject(toolkitItem);
            }
        }

        #endregion

        #region Windows Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The components container owns icToolkit and tmrSearch, so disposing it stops the
                // timer and frees the images.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree builds its hierarchy from Id and ParentId and picks each node's image from
        /// ItemType. The grid shows ItemType through an image combo that maps each value from 0 to
        /// 8 to the image with the same index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolkitListView));
            this.tlToolkit = new DevExpress.XtraTreeList.TreeList();
            this.colCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.icToolkit = new DevExpress.Utils.ImageCollection(this.components);
            this.beFilter = new DevExpress.XtraEditors.ButtonEdit();
            this.tcToolkit = new DevExpress.XtraTab.XtraTabControl();
            this.tpIndex = new DevExpress.XtraTab.XtraTabPage();
            this.tpSearch = new DevExpress.XtraTab.XtraTabPage();
            this.gcToolkit = new DevExpress.XtraGrid.GridControl();
            this.gvToolkit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colCaption1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tmrSearch = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlToolkit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icToolkit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcToolkit)).BeginInit();
            this.tcToolkit.SuspendLayout();
            this.tpIndex.SuspendLayout();
            this.tpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcToolkit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvToolkit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // obsView
            // 
            this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Toolkit.ToolkitItem);
            // 
            // tlToolkit
            // 
            this.tlToolkit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlToolkit.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colCaption});
            this.tlToolkit.DataSource = this.obsView;
            this.tlToolkit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlToolkit.ImageIndexFieldName = "ItemType";
            this.tlToolkit.KeyFieldName = "Id";
            this.tlToolkit.Location = new System.Drawing.Point(0, 0);
            this.tlToolkit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tlToolkit.LookAndFeel.UseWindowsXPTheme = true;
            this.tlToolkit.Name = "tlToolkit";
            this.tlToolkit.OptionsBehavior.Editable = false;
            this.tlToolkit.OptionsView.ShowColumns = false;
            this.tlToolkit.OptionsView.ShowHorzLines = false;
            this.tlToolkit.OptionsView.ShowIndicator = false;
            this.tlToolkit.OptionsView.ShowVertLines = false;
            this.tlToolkit.ParentFieldName = "ParentId";
            this.tlToolkit.SelectImageList = this.icToolkit;
            this.tlToolkit.Size = new System.Drawing.Size(266, 240);
            this.tlToolkit.TabIndex = 0;
            this.tlToolkit.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlToolkit_FocusedNodeChanged);
            // 
            // colCaption
            // 
            this.colCaption.Caption = "Caption";
            this.colCaption.FieldName = "Caption";
            this.colCaption.Name = "colCaption";
            this.colCaption.Visible = true;
            this.colCaption.VisibleIndex = 0;
            this.colCaption.Width = 127;
            // 
            // icToolkit
            // 
            this.icToolkit.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icToolkit.ImageStream")));
            this.icToolkit.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // beFilter
            // 
            this.beFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.beFilter.Location = new System.Drawing.Point(0, 0);
            this.beFilter.Name = "beFilter";
            this.beFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beFilter.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beFilter_Properties_ButtonClick);
            this.beFilter.Size = new System.Drawing.Size(266, 20);
            this.beFilter.TabIndex = 0;
            this.beFilter.EditValueChanged += new System.EventHandler(this.beFilter_EditValueChanged);
            // 
            // tcToolkit
            // 
            this.tcToolkit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcToolkit.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tcToolkit.Location = new System.Drawing.Point(0, 0);
            this.tcToolkit.Name = "tcToolkit";
            this.tcToolkit.SelectedTabPage = this.tpIndex;
            this.tcToolkit.Size = new System.Drawing.Size(275, 271);
            this.tcToolkit.TabIndex = 2;
            this.tcToolkit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpIndex,
            this.tpSearch});
            // 
            // tpIndex
            // 
            this.tpIndex.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tpIndex.Controls.Add(this.tlToolkit);
            this.tpIndex.Name = "tpIndex";
            this.tpIndex.Size = new System.Drawing.Size(266, 240);
            this.tpIndex.Text = "Index";
            // 
            // tpSearch
            // 
            this.tpSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tpSearch.Controls.Add(this.gcToolkit);
            this.tpSearch.Controls.Add(this.beFilter);
            this.tpSearch.Name = "tpSearch";
            this.tpSearch.Size = new System.Drawing.Size(266, 241);
            this.tpSearch.Text = "Search";
            // 
            // gcToolkit
            // 
            this.gcToolkit.DataSource = this.obsView;
            this.gcToolkit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcToolkit.Location = new System.Drawing.Point(0, 20);
            this.gcToolkit.MainView = this.gvToolkit;
            this.gcToolkit.Name = "gcToolkit";
            this.gcToolkit.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.gcToolkit.Size = new System.Drawing.Size(266, 221);
            this.gcToolkit.TabIndex = 1;
            this.gcToolkit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvToolkit});
            // 
            // gvToolkit
            // 
            this.gvToolkit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvToolkit.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemType,
            this.colCaption1});
            this.gvToolkit.GridControl = this.gcToolkit;
            this.gvToolkit.Name = "gvToolkit";
            this.gvToolkit.OptionsBehavior.Editable = false;
            this.gvToolkit.OptionsView.ShowColumnHeaders = false;
            this.gvToolkit.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvToolkit.OptionsView.ShowGroupPanel = false;
            this.gvToolkit.OptionsView.ShowHorzLines = false;
            this.gvToolkit.OptionsView.ShowIndicator = false;
            this.gvToolkit.OptionsView.ShowVertLines = false;
            this.gvToolkit.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvToolkit_FocusedRowChanged);
            // 
            // colItemType
            // 
            this.colItemType.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.OptionsColumn.AllowSize = false;
            this.colItemType.Visible = true;
            this.colItemType.VisibleIndex = 0;
            this.colItemType.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 8)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.icToolkit;
            // 
            // colCaption1
            // 
            this.colCaption1.FieldName = "Caption";
            this.colCaption1.Name = "colCaption1";
            this.colCaption1.Visible = true;
            this.colCaption1.VisibleIndex = 1;
            this.colCaption1.Width = 242;
            // 
            // tmrSearch
            // 
            this.tmrSearch.Interval = 400;
            this.tmrSearch.Tick += new System.EventHandler(this.tmrSearch_Tick);
            // 
            // ToolkitListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcToolkit);
            this.Name = "ToolkitListView";
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlToolkit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icToolkit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcToolkit)).EndInit();
            this.tcToolkit.ResumeLayout(false);
            this.tpIndex.ResumeLayout(false);
            this.tpSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcToolkit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvToolkit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Windows Designer Generated Code

        private IContainer components;
        private DevExpress.XtraTreeList.TreeList tlToolkit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCaption;
        private DevExpress.Utils.ImageCollection icToolkit;
        private DevExpress.XtraEditors.ButtonEdit beFilter;
        private DevExpress.XtraTab.XtraTabControl tcToolkit;
        private DevExpress.XtraTab.XtraTabPage tpIndex;
        private DevExpress.XtraTab.XtraTabPage tpSearch;
        private DevExpress.XtraGrid.GridControl gcToolkit;
        private DevExpress.XtraGrid.Views.Grid.GridView gvToolkit;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn colCaption1;
        private Timer tmrSearch;

        #endregion
    }
}
