/*
 * A user control that edits the participants of a RiskNeed in a grid and their existing cover
 * amounts in a pivot grid, with layout and bindings built in InitializeComponent. obsView (typed
 * as RiskNeed) feeds both grids: obsParticipants reads its Participants member and
 * obsExistingCover reads ExistingCoverMatrix. A presenter drives the view through write-only
 * properties that set captions, column visibility and number formats, and through DisableAll,
 * which pushes a disabled state to three state providers and sets the lockedDown flag that the
 * pivot handlers check. Each participant row gets its own cached replacement-party combo, which is
 * enabled only while that participant's ReplaceCP flag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPivotGrid;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Windows.RiskAdvice.Properties;
using WF = System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
	[EnableNavigation]
	public class ParticipantView : ParticipantSubjView, EvvaRex.SalesGear.Presentation.RiskAdvice.IParticipantView
	{
		/// <summary>
		/// InitializeComponent also configures obsView and eepView; this class does not declare
		/// them, so they are inherited members.
		/// </summary>
		public ParticipantView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Write-only. It replaces the grid source that InitializeComponent sets to the
		/// Participants member of obsView.
		/// </summary>
		public SparseList<Participant, PartyCore> AllowedParticipants
		{
			set
			{
				// An empty list is not bound yet; binding happens in
				// Participants_CollectionChanged once a Replace change arrives, and until then the
				// grid keeps its earlier source.
				if (value.Count > 0)
					obsParticipants.DataSource = value;
				else
					value.CollectionChanged += Participants_CollectionChanged;
			}
		}

		/// <summary>
		/// Waits for the list to be replaced as a whole rather than filled item by item, then
		/// unhooks itself so the grid binds to that list exactly once.
		/// </summary>
		void Participants_CollectionChanged(object sender, EntityCollectionChangedEventArgs e)
		{
			// Adds and removes are ignored and leave the handler attached, so only a Replace
			// change binds the list.
			if (e.ChangeType != EntityCollectionChangeType.Replace)
				return;

			((SparseList<Participant, PartyCore>)sender).CollectionChanged -= Participants_CollectionChanged;
			// sender is the list the setter received, so the grid binds to that same object.
			obsParticipants.DataSource = sender;
		}

		/// <summary>
		/// These only change header text and do not touch the bound field names.
		/// </summary>
		public string ParticipantGridName { set { colDescription.Caption = value; } }
		public string ParticipantPercentageDescription { set { colPercentageShare.Caption = value; } }

		public bool ShowEstateDutyColumn { set { colEstateDuty.Visible = value; } }
		public bool ShowPercentageShareColumn { set { colPercentageShare.Visible = value; } }
		/// <summary>
		/// Both columns are shown or hidden together.
		/// </summary>
		public bool ShowReplacementCPColumns
		{
			set 
			{
				colReplaceCP.Visible = value;
				colReplacementCP.Visible = value;

				// Wrapped headers of the two contracting party columns need a taller header row.
				// Hiding the columns later leaves the height at 50.
				if (value)
					gvParticipants.ColumnPanelRowHeight = 50;
			}
		}

		/// <summary>
		/// With 0 this gives "P0", the mask InitializeComponent starts with.
		/// </summary>
		public int PercentageShareDecimals
		{
			set
			{
				teParticipantPerc.Mask.EditMask = string.Format("P{0}", value);
				// Keeps the footer total at the same precision as the edit mask; with 2 decimals
				// the mask is "P2" and the footer format is "{0:f2} %".
				colPercentageShare.SummaryItem.DisplayFormat = "{0:f" + string.Format("{0}", value) + "} %";
			}
		}

		public bool ShowLoanAmountColumn { set { colLoanAmount.Visible = value; } }
		public bool ShowSummaryItem { set { gvParticipants.OptionsView.ShowFooter = value; } }

		/// <summary>
		/// Never removes the pivot's layout item entirely rather than leaving an empty gap.
		/// </summary>
		public bool ShowExistingCoverGrid { set { lciExistingCover.Visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never; } }
		public string ExistingCoverHeading { set { fldParticipant.Caption = value; } }
		/// <summary>
		/// The list value is ignored. The pivot rebinds from obsExistingCover, which reads
		/// ExistingCoverMatrix from the view's data source.
		/// </summary>
		public IList<ExistingCoverItem> CoverMatrix { set { obsExistingCover.ResetBindings(false); } }

		/// <summary>
		/// Pushes the disabled state to all three state providers, then resets every binding so the
		/// editors pick up the new state. lockedDown is stored last, and the pivot handlers read
		/// it.
		/// </summary>
		public override void DisableAll(bool disabled)
		{
			// The base class handles its own state first, then the three providers here follow.
			base.DisableAll(disabled);

			eepView.DisableAll = disabled;
			eepParticipants.DisableAll = disabled;
			eepExistingCover.DisableAll = disabled;

			// Resets run after every provider is updated, so each editor rebinds against the final
			// state.
			obsView.ResetBindings(false);
			obsParticipants.ResetBindings(false);
			obsExistingCover.ResetBindings(false);

			lockedDown = disabled;
		}

		/// <summary>
		/// Stays false until DisableAll(true) sets it.
		/// </summary>
		bool lockedDown = false;
		/// <summary>
		/// Keyed by the Participant entity rather than the row handle, so a row keeps its editor
		/// after sorting or reloading.
		/// </summary>
		readonly Dictionary<Participant, RepositoryItemComboBox> _replacementCPs = new Dictionary<Participant, RepositoryItemComboBox>();

		public void UpdateReplacementCPs()
		{
			// The participant grid refreshes, and CustomRowCellEdit then reloads each row's
			// allowed replacement parties; obsExistingCover is not reset here.
			obsView.ResetBindings(false);
			obsParticipants.ResetBindings(false);
		}

		#region Cell rendering
		/// <summary>
		/// The pivot cell is an aggregate, so the edited amount is written back through a
		/// drill-down source to the first underlying record (index 0). This assumes each owner and
		/// life covered pair maps to a single record.
		/// </summary>
		void grdExistingCover_EditValueChanged(object sender, DevExpress.XtraPivotGrid.EditValueChangedEventArgs e)
		{
			// Only the amount field is edited; both row and column fields set AllowEdit to false.
			if (e.DataField == fldAmount)
			{
				PivotDrillDownDataSource ds = e.CreateDrillDownDataSource();
				ds.SetValue(0, fldAmount, e.Editor.EditValue);
			}
		}

		/// <summary>
		/// Cells with no underlying value (no cover record for that owner and life) are never
		/// editable, and no cell is editable while the view is locked.
		/// </summary>
		void grdExistingCover_ShowingEditor(object sender, CancelPivotCellEditEventArgs e)
		{
			// Only data cells are tested; header and total cells pass through.
			if (e.RowValueType == PivotGridValueType.Value)
				if (e.Value == null || lockedDown)
					e.Cancel = true;
		}

		/// <summary>
		/// Uses the same test as ShowingEditor so that cells which refuse an editor are also shaded
		/// with the skin's read-only colour.
		/// </summary>
		void grdExistingCover_CustomAppearance(object sender, PivotCustomAppearanceEventArgs e)
		{
			if (e.RowValueType == PivotGridValueType.Value)
				if (e.Value == null || lockedDown)
				{
					// Colours come from the current skin, so the shading follows a skin change;
					// only BackColor is applied to the cell.
					Skin skin = CommonSkins.GetSkin(grdExistingCover.LookAndFeel);
					Color baseBackColor = skin.Colors[CommonColors.ReadOnly];
					Color baseForeColor = skin.Colors[CommonColors.DisabledText];
					Color treeLineColor = skin.Colors[CommonColors.DisabledText];
					e.Appearance.BackColor = baseBackColor;
				}
		}
		#endregion
		#region Participant selections
		/// <summary>
		/// When this is null, the edit button does nothing.
		/// </summary>
		public Action<PartyCore> EditParticipant { get; set; }

		/// <summary>
		/// GetFocusedRow is cast to a sparse entry, so this assumes a focused data row exists when
		/// the button is pressed.
		/// </summary>
		void grdBtnEditParticipant_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The presenter receives the PartyCore source of the entry, not the Participant
			// entity.
			if (EditParticipant != null)
				EditParticipant(((SparseEntry<Participant, PartyCore>)gvParticipants.GetFocusedRow()).Source);
		}
		#endregion
		#region Tooltips
		void ttcParticipants_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			// Shows hints only for loan amount and estate duty cells; any other cell leaves e.Info
			// null and no tooltip appears.
			if (e.Info == null && e.SelectedControl == grdParticipants)
			{
				// The grid holds only gvParticipants, so this is that view.
				GridView view = grdParticipants.FocusedView as GridView;
				GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
				if (info.InRowCell)
				{
					string itemName = null;
					// The text identifies the cell by row handle and column, so moving to another
					// cell counts as a new tooltip object.
					string text = info.RowHandle.ToString() + " - " + info.Column.ToString();
					if (info.Column == colLoanAmount)
						itemName = Resources.LoanAmountHint;
					else if (info.Column == colEstateDuty)
						itemName = Resources.EstateDutyHint;
					if (itemName != null)
						e.Info = new ToolTipControlInfo(text, itemName);
				}
			}
		}
		#endregion

		/// <summary>
		/// When the first item is added to an empty list the bindings are reset, so the grid
		/// refreshes from the new row.
		/// </summary>
		private void obsParticipants_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Other change types (removals, edits, resets) need no extra handling.
			switch (e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
				{
					// Index 0 means the list was empty before this add.
					if (e.NewIndex == 0)
						obsParticipants.ResetBindings(false);
					break;
				}
			}
		}

		/// <summary>
		/// Each participant gets its own combo editor, cached by entity, so every row can offer its
		/// own list of allowed replacement parties.
		/// </summary>
		private void gvParticipants_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column == colReplacementCP)
			{
				// GetRow can give null for handles that have no data row; the cell then keeps the
				// column's default cbeReplacementCP editor.
				var sparse = (SparseEntry<Participant, PartyCore>)gvParticipants.GetRow(e.RowHandle);
				if (sparse == null || sparse.Entity == null)
					return;

				RepositoryItemComboBox editor;
				if (!_replacementCPs.TryGetValue(sparse.Entity, out editor))
				{
					editor = new RepositoryItemComboBox();
					_replacementCPs[sparse.Entity] = editor;
					// The Enter handler is attached once, when the editor is created, so reusing a
					// cached editor does not add it again.
					editor.Enter += cbeReplacementCP_Enter;
				}

				// AddItems runs on every call, including for an editor already in the cache, and
				// replaces the editor's list each time.
				editor.AddItems(sparse.Entity.AllowedReplacementCPs());
				// Typing is blocked, so a value can only come from the list.
				editor.TextEditStyle = TextEditStyles.DisableTextEditor;
				e.RepositoryItem = editor;
			}
		}

		/// <summary>
		/// Enables the replacement combo only when the focused participant has ReplaceCP set, so a
		/// new party can be picked only after the change box is ticked.
		/// </summary>
		void cbeReplacementCP_Enter(object sender, EventArgs e)
		{
			// The focused row is used because the combo being entered sits in that row.
			Participant p = ((SparseEntry<Participant, PartyCore>)gvParticipants.GetFocusedRow()).Entity;
			ComboBoxEdit edit = sender as ComboBoxEdit;
			if (p == null || edit == null)
				return;

			// Unticking ReplaceCP does not clear a party already chosen; it only stops further
			// edits.
			edit.Enabled = p.ReplaceCP;
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// components owns the five parts built with it (obsParticipants, obsExistingCover,
		/// ttcParticipants and both state providers), so they are disposed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// BeginInit/EndInit bracket all the property setting, so the chained binding sources
		/// settle only after obsView's RiskNeed type and the DataMembers are in place.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lcParticipants = new DevExpress.XtraLayout.LayoutControl();
			this.siParticipants = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
			this.grdParticipants = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
			this.obsParticipants = new EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource(this.components);
			this.gvParticipants = new EvvaRex.SalesGear.Windows.Core.ExGridView();
			this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
			this.chkParticipantSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdBtnEditParticipant = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colReplaceCP = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReplacementCP = new DevExpress.XtraGrid.Columns.GridColumn();
			this.cbeReplacementCP = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.colPercentageShare = new DevExpress.XtraGrid.Columns.GridColumn();
			this.teParticipantPerc = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colLoanAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.teLoanAmount = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colEstateDuty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ttcParticipants = new DevExpress.Utils.ToolTipController(this.components);
			this.grdExistingCover = new DevExpress.XtraPivotGrid.PivotGridControl();
			this.obsExistingCover = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
			this.fldAmount = new DevExpress.XtraPivotGrid.PivotGridField();
			this.edtExistingCoverAmount = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.fldParticipant = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fldLifeCovered = new DevExpress.XtraPivotGrid.PivotGridField();
			this.lcgParticipants = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciParticipants = new DevExpress.XtraLayout.LayoutControlItem();
			this.lciExistingCover = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.eepParticipants = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
			this.eepExistingCover = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcParticipants)).BeginInit();
			this.lcParticipants.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.siParticipants.Properties)).BeginInit();
			this.siParticipants.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdParticipants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.obsParticipants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvParticipants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkParticipantSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdBtnEditParticipant)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeReplacementCP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teParticipantPerc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teLoanAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdExistingCover)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.obsExistingCover)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtExistingCoverAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgParticipants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciParticipants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciExistingCover)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eepParticipants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eepExistingCover)).BeginInit();
			this.SuspendLayout();
			// 
			// obsView
			// 
			this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.RiskAdvice.RiskNeed);
			// 
			// lcParticipants
			// 
			this.lcParticipants.AllowCustomizationMenu = false;
			this.lcParticipants.Controls.Add(this.siParticipants);
			this.lcParticipants.Controls.Add(this.grdExistingCover);
			this.lcParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lcParticipants.Location = new System.Drawing.Point(0, 0);
			this.lcParticipants.Name = "lcParticipants";
			this.lcParticipants.OptionsView.UseSkinIndents = false;
			this.lcParticipants.Root = this.lcgParticipants;
			this.lcParticipants.Size = new System.Drawing.Size(747, 546);
			this.lcParticipants.TabIndex = 0;
			this.lcParticipants.Text = "Participants";
			// 
			// siParticipants
			// 
			this.siParticipants.Controls.Add(this.grdParticipants);
			this.siParticipants.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsView, "Participants", true));
			this.siParticipants.EditValue = "stateIndicator1";
			this.siParticipants.Location = new System.Drawing.Point(5, 37);
			this.siParticipants.Name = "siParticipants";
			this.siParticipants.Properties.ReadOnly = false;
			this.siParticipants.Size = new System.Drawing.Size(737, 281);
			this.siParticipants.StyleController = this.lcParticipants;
			this.siParticipants.TabIndex = 4;
			// 
			// grdParticipants
			// 
			this.grdParticipants.DataSource = this.obsParticipants;
			this.grdParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdParticipants.Location = new System.Drawing.Point(0, 0);
			this.grdParticipants.MainView = this.gvParticipants;
			this.grdParticipants.Name = "grdParticipants";
			this.grdParticipants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.chkParticipantSelected,
			this.teLoanAmount,
			this.teParticipantPerc,
			this.grdBtnEditParticipant,
			this.cbeReplacementCP});
			this.grdParticipants.ShowOnlyPredefinedDetails = true;
			this.grdParticipants.Size = new System.Drawing.Size(737, 281);
			this.grdParticipants.TabIndex = 0;
			this.grdParticipants.ToolTipController = this.ttcParticipants;
			this.grdParticipants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvParticipants});
			// 
			// obsParticipants
			// 
			this.obsParticipants.DataMember = "Participants";
			this.obsParticipants.DataSource = this.obsView;
			this.obsParticipants.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.obsParticipants_ListChanged);
			// 
			// gvParticipants
			// 
			this.gvParticipants.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.gvParticipants.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colSelected,
			this.colDescription,
			this.colReplaceCP,
			this.colReplacementCP,
			this.colPercentageShare,
			this.colLoanAmount,
			this.colEstateDuty});
			this.gvParticipants.GridControl = this.grdParticipants;
			this.gvParticipants.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "OwnershipPercent", this.colPercentageShare, "Numeric \"##0'%'\"", 0),
			new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LoanAmount", this.colLoanAmount, "{0:c2}", 1)});
			this.gvParticipants.Name = "gvParticipants";
			this.gvParticipants.OptionsView.ShowFooter = true;
			this.gvParticipants.OptionsView.ShowGroupPanel = false;
			this.gvParticipants.OptionsView.ShowIndicator = false;
			this.gvParticipants.OptionsView.ShowVertLines = false;
			this.gvParticipants.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvParticipants_CustomRowCellEdit);
			// 
			// colSelected
			// 
			this.colSelected.Caption = " ";
			this.colSelected.ColumnEdit = this.chkParticipantSelected;
			this.colSelected.FieldName = "Selected";
			this.colSelected.Name = "colSelected";
			this.colSelected.OptionsColumn.AllowMove = false;
			this.colSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colSelected.OptionsColumn.ShowCaption = false;
			this.colSelected.OptionsFilter.AllowFilter = false;
			this.colSelected.Visible = true;
			this.colSelected.VisibleIndex = 0;
			this.colSelected.Width = 20;
			// 
			// chkParticipantSelected
			// 
			this.chkParticipantSelected.AutoHeight = false;
			this.chkParticipantSelected.Name = "chkParticipantSelected";
			// 
			// colDescription
			// 
			this.colDescription.Caption = "Business Owner";
			this.colDescription.ColumnEdit = this.grdBtnEditParticipant;
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowMove = false;
			this.colDescription.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colDescription.OptionsColumn.ReadOnly = true;
			this.colDescription.OptionsFilter.AllowFilter = false;
			this.colDescription.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.colDescription.SummaryItem.DisplayFormat = "Total";
			this.colDescription.SummaryItem.FieldName = "Entity";
			this.colDescription.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.colDescription.Visible = true;
			this.colDescription.VisibleIndex = 1;
			this.colDescription.Width = 217;
			// 
			// grdBtnEditParticipant
			// 
			this.grdBtnEditParticipant.AutoHeight = false;
			this.grdBtnEditParticipant.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.grdBtnEditParticipant.Name = "grdBtnEditParticipant";
			this.grdBtnEditParticipant.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.grdBtnEditParticipant_ButtonClick);
			// 
			// colReplaceCP
			// 
			this.colReplaceCP.AppearanceHeader.Options.UseTextOptions = true;
			this.colReplaceCP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colReplaceCP.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colReplaceCP.Caption = "Change Contracting Party?";
			this.colReplaceCP.FieldName = "ReplaceCP";
			this.colReplaceCP.Name = "colReplaceCP";
			this.colReplaceCP.OptionsColumn.AllowMove = false;
			this.colReplaceCP.OptionsColumn.AllowSize = false;
			this.colReplaceCP.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colReplaceCP.OptionsFilter.AllowAutoFilter = false;
			this.colReplaceCP.OptionsFilter.AllowFilter = false;
			this.colReplaceCP.Visible = true;
			this.colReplaceCP.VisibleIndex = 2;
			this.colReplaceCP.Width = 88;
			// 
			// colReplacementCP
			// 
			this.colReplacementCP.AppearanceHeader.Options.UseTextOptions = true;
			this.colReplacementCP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colReplacementCP.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colReplacementCP.Caption = "New Contracting Party";
			this.colReplacementCP.ColumnEdit = this.cbeReplacementCP;
			this.colReplacementCP.FieldName = "ReplacementCP";
			this.colReplacementCP.Name = "colReplacementCP";
			this.colReplacementCP.OptionsColumn.AllowMove = false;
			this.colReplacementCP.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colReplacementCP.OptionsFilter.AllowAutoFilter = false;
			this.colReplacementCP.OptionsFilter.AllowFilter = false;
			this.colReplacementCP.Visible = true;
			this.colReplacementCP.VisibleIndex = 3;
			this.colReplacementCP.Width = 125;
			// 
			// cbeReplacementCP
			// 
			this.cbeReplacementCP.AutoHeight = false;
			this.cbeReplacementCP.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeReplacementCP.Name = "cbeReplacementCP";
			this.cbeReplacementCP.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbeReplacementCP.Enter += new System.EventHandler(this.cbeReplacementCP_Enter);
			// 
			// colPercentageShare
			// 
			this.colPercentageShare.AppearanceHeader.Options.UseTextOptions = true;
			this.colPercentageShare.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colPercentageShare.Caption = "% Ownership";
			this.colPercentageShare.ColumnEdit = this.teParticipantPerc;
			this.colPercentageShare.FieldName = "PercentageShare";
			this.colPercentageShare.Name = "colPercentageShare";
			this.colPercentageShare.OptionsColumn.AllowMove = false;
			this.colPercentageShare.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colPercentageShare.OptionsFilter.AllowFilter = false;
			this.colPercentageShare.SummaryItem.DisplayFormat = "{0}%";
			this.colPercentageShare.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colPercentageShare.Visible = true;
			this.colPercentageShare.VisibleIndex = 5;
			this.colPercentageShare.Width = 90;
			// 
			// teParticipantPerc
			// 
			this.teParticipantPerc.AutoHeight = false;
			this.teParticipantPerc.Mask.EditMask = "P0";
			this.teParticipantPerc.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teParticipantPerc.Mask.UseMaskAsDisplayFormat = true;
			this.teParticipantPerc.Name = "teParticipantPerc";
			// 
			// colLoanAmount
			// 
			this.colLoanAmount.AppearanceHeader.Options.UseTextOptions = true;
			this.colLoanAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colLoanAmount.Caption = "Loan Amount";
			this.colLoanAmount.ColumnEdit = this.teLoanAmount;
			this.colLoanAmount.FieldName = "LoanAmount";
			this.colLoanAmount.Name = "colLoanAmount";
			this.colLoanAmount.OptionsColumn.AllowMove = false;
			this.colLoanAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colLoanAmount.OptionsFilter.AllowFilter = false;
			this.colLoanAmount.SummaryItem.DisplayFormat = "{0:C2}";
			this.colLoanAmount.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLoanAmount.Visible = true;
			this.colLoanAmount.VisibleIndex = 4;
			this.colLoanAmount.Width = 124;
			// 
			// teLoanAmount
			// 
			this.teLoanAmount.AutoHeight = false;
			this.teLoanAmount.Mask.EditMask = "c";
			this.teLoanAmount.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.teLoanAmount.Mask.UseMaskAsDisplayFormat = true;
			this.teLoanAmount.Name = "teLoanAmount";
			// 
			// colEstateDuty
			// 
			this.colEstateDuty.AppearanceHeader.Options.UseTextOptions = true;
			this.colEstateDuty.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colEstateDuty.FieldName = "EstateDuty";
			this.colEstateDuty.Name = "colEstateDuty";
			this.colEstateDuty.OptionsColumn.AllowMove = false;
			this.colEstateDuty.OptionsColumn.AllowSize = false;
			this.colEstateDuty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colEstateDuty.OptionsFilter.AllowFilter = false;
			this.colEstateDuty.Visible = true;
			this.colEstateDuty.VisibleIndex = 6;
			this.colEstateDuty.Width = 69;
			// 
			// ttcParticipants
			// 
			this.ttcParticipants.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ttcParticipants_GetActiveObjectInfo);
			// 
			// grdExistingCover
			// 
			this.grdExistingCover.Cursor = System.Windows.Forms.Cursors.Default;
			this.grdExistingCover.DataSource = this.obsExistingCover;
			this.grdExistingCover.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
			this.fldAmount,
			this.fldParticipant,
			this.fldLifeCovered});
			this.grdExistingCover.Location = new System.Drawing.Point(5, 352);
			this.grdExistingCover.Name = "grdExistingCover";
			this.grdExistingCover.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.grdExistingCover.OptionsCustomization.AllowFilter = false;
			this.grdExistingCover.OptionsView.GroupFieldsInCustomizationWindow = false;
			this.grdExistingCover.OptionsView.ShowColumnGrandTotalHeader = false;
			this.grdExistingCover.OptionsView.ShowColumnGrandTotals = false;
			this.grdExistingCover.OptionsView.ShowColumnTotals = false;
			this.grdExistingCover.OptionsView.ShowDataHeaders = false;
			this.grdExistingCover.OptionsView.ShowFilterHeaders = false;
			this.grdExistingCover.OptionsView.ShowFilterSeparatorBar = false;
			this.grdExistingCover.OptionsView.ShowRowGrandTotalHeader = false;
			this.grdExistingCover.OptionsView.ShowRowGrandTotals = false;
			this.grdExistingCover.OptionsView.ShowRowTotals = false;
			this.grdExistingCover.OptionsView.TotalsLocation = DevExpress.XtraPivotGrid.PivotTotalsLocation.Near;
			this.grdExistingCover.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.edtExistingCoverAmount});
			this.grdExistingCover.Size = new System.Drawing.Size(737, 189);
			this.grdExistingCover.TabIndex = 6;
			this.grdExistingCover.CustomAppearance += new DevExpress.XtraPivotGrid.PivotCustomAppearanceEventHandler(this.grdExistingCover_CustomAppearance);
			this.grdExistingCover.EditValueChanged += new DevExpress.XtraPivotGrid.EditValueChangedEventHandler(this.grdExistingCover_EditValueChanged);
			this.grdExistingCover.ShowingEditor += new System.EventHandler<DevExpress.XtraPivotGrid.CancelPivotCellEditEventArgs>(this.grdExistingCover_ShowingEditor);
			// 
			// obsExistingCover
			// 
			this.obsExistingCover.DataMember = "ExistingCoverMatrix";
			this.obsExistingCover.DataSource = this.obsView;
			// 
			// fldAmount
			// 
			this.fldAmount.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
			this.fldAmount.AreaIndex = 0;
			this.fldAmount.Caption = "Cover Amount";
			this.fldAmount.FieldEdit = this.edtExistingCoverAmount;
			this.fldAmount.FieldName = "Amount";
			this.fldAmount.Name = "fldAmount";
			this.fldAmount.Options.ShowCustomTotals = false;
			this.fldAmount.Options.ShowGrandTotal = false;
			this.fldAmount.Options.ShowTotals = false;
			this.fldAmount.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
			// 
			// edtExistingCoverAmount
			// 
			this.edtExistingCoverAmount.AutoHeight = false;
			this.edtExistingCoverAmount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.edtExistingCoverAmount.DisplayFormat.FormatString = "c";
			this.edtExistingCoverAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtExistingCoverAmount.HideSelection = false;
			this.edtExistingCoverAmount.Mask.EditMask = "c";
			this.edtExistingCoverAmount.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.edtExistingCoverAmount.Mask.ShowPlaceHolders = false;
			this.edtExistingCoverAmount.Mask.UseMaskAsDisplayFormat = true;
			this.edtExistingCoverAmount.Name = "edtExistingCoverAmount";
			// 
			// fldParticipant
			// 
			this.fldParticipant.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.fldParticipant.Appearance.Header.Options.UseFont = true;
			this.fldParticipant.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
			this.fldParticipant.AreaIndex = 0;
			this.fldParticipant.Caption = "Business Owner";
			this.fldParticipant.FieldName = "ContractingPartyName";
			this.fldParticipant.Name = "fldParticipant";
			this.fldParticipant.Options.AllowEdit = false;
			this.fldParticipant.Options.ShowGrandTotal = false;
			this.fldParticipant.Width = 140;
			// 
			// fldLifeCovered
			// 
			this.fldLifeCovered.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.fldLifeCovered.Appearance.Header.Options.UseFont = true;
			this.fldLifeCovered.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
			this.fldLifeCovered.AreaIndex = 0;
			this.fldLifeCovered.Caption = "Life Covered";
			this.fldLifeCovered.FieldName = "LifeCoveredName";
			this.fldLifeCovered.Name = "fldLifeCovered";
			this.fldLifeCovered.Options.AllowEdit = false;
			this.fldLifeCovered.Options.ShowGrandTotal = false;
			this.fldLifeCovered.Width = 140;
			// 
			// lcgParticipants
			// 
			this.lcgParticipants.CustomizationFormText = "layoutControlGroup1";
			this.lcgParticipants.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.lcgParticipants.GroupBordersVisible = false;
			this.lcgParticipants.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lciParticipants,
			this.lciExistingCover,
			this.splitterItem1,
			this.emptySpaceItem1});
			this.lcgParticipants.Location = new System.Drawing.Point(0, 0);
			this.lcgParticipants.Name = "Root";
			this.lcgParticipants.OptionsItemText.TextToControlDistance = 5;
			this.lcgParticipants.Size = new System.Drawing.Size(747, 546);
			this.lcgParticipants.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcgParticipants.Text = "Root";
			this.lcgParticipants.TextVisible = false;
			// 
			// lciParticipants
			// 
			this.lciParticipants.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lciParticipants.AppearanceItemCaption.Options.UseFont = true;
			this.lciParticipants.Control = this.siParticipants;
			this.lciParticipants.CustomizationFormText = "lciParticipants";
			this.lciParticipants.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.obsView, "Participants", true));
			this.lciParticipants.Location = new System.Drawing.Point(0, 32);
			this.lciParticipants.Name = "lciParticipants";
			this.lciParticipants.Size = new System.Drawing.Size(747, 291);
			this.lciParticipants.Text = "Participants";
			this.lciParticipants.TextLocation = DevExpress.Utils.Locations.Top;
			this.lciParticipants.TextSize = new System.Drawing.Size(0, 0);
			this.lciParticipants.TextToControlDistance = 0;
			this.lciParticipants.TextVisible = false;
			// 
			// lciExistingCover
			// 
			this.lciExistingCover.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lciExistingCover.AppearanceItemCaption.Options.UseFont = true;
			this.lciExistingCover.Control = this.grdExistingCover;
			this.lciExistingCover.CustomizationFormText = "layoutControlItem1";
			this.lciExistingCover.Location = new System.Drawing.Point(0, 329);
			this.lciExistingCover.Name = "lciExistingCover";
			this.lciExistingCover.Size = new System.Drawing.Size(747, 217);
			this.lciExistingCover.Text = "Existing Cover Amount(s)";
			this.lciExistingCover.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lciExistingCover.TextLocation = DevExpress.Utils.Locations.Top;
			this.lciExistingCover.TextSize = new System.Drawing.Size(144, 13);
			this.lciExistingCover.TextToControlDistance = 5;
			// 
			// splitterItem1
			// 
			this.splitterItem1.AllowHotTrack = true;
			this.splitterItem1.CustomizationFormText = "splitterItem1";
			this.splitterItem1.Location = new System.Drawing.Point(0, 323);
			this.splitterItem1.Name = "splitterItem1";
			this.splitterItem1.Size = new System.Drawing.Size(747, 6);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(747, 32);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// eepParticipants
			// 
			this.eepParticipants.ContainerControl = this;
			this.eepParticipants.DataSource = this.obsParticipants;
			// 
			// eepExistingCover
			// 
			this.eepExistingCover.ContainerControl = this;
			this.eepExistingCover.DataSource = this.obsExistingCover;
			// 
			// ParticipantView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lcParticipants);
			this.Name = "ParticipantView";
			this.Size = new System.Drawing.Size(747, 546);
			this.Text = "Ownership";
			((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcParticipants)).EndInit();
			this.lcParticipants.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.siParticipants.Properties)).EndInit();
			this.siParticipants.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdParticipants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.obsParticipants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvParticipants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkParticipantSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdBtnEditParticipant)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbeReplacementCP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teParticipantPerc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teLoanAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdExistingCover)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.obsExistingCover)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtExistingCoverAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgParticipants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciParticipants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciExistingCover)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eepParticipants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eepExistingCover)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraLayout.LayoutControl lcParticipants;
		private DevExpress.XtraLayout.LayoutControlGroup lcgParticipants;
		/// <summary>
		/// Bound to the Participants member of obsView until AllowedParticipants replaces its
		/// source.
		/// </summary>
		private EvvaRex.SalesGear.Windows.Core.SparseObjectBindingSource obsParticipants;
		private EvvaRex.SalesGear.Windows.Core.StateIndicator siParticipants;
		private EvvaRex.SalesGear.Windows.Core.ExGridControl grdParticipants;
		private EvvaRex.SalesGear.Windows.Core.ExGridView gvParticipants;
		private DevExpress.XtraLayout.LayoutControlItem lciParticipants;
		private DevExpress.XtraGrid.Columns.GridColumn colSelected;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colLoanAmount;
		private DevExpress.XtraGrid.Columns.GridColumn colPercentageShare;
		private DevExpress.XtraGrid.Columns.GridColumn colEstateDuty;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkParticipantSelected;
		/// <summary>
		/// Bound to ExistingCoverMatrix of obsView, and reset by CoverMatrix and DisableAll.
		/// </summary>
		private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsExistingCover;
		private DevExpress.XtraPivotGrid.PivotGridControl grdExistingCover;
		private DevExpress.XtraLayout.LayoutControlItem lciExistingCover;
		private DevExpress.XtraPivotGrid.PivotGridField fldAmount;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edtExistingCoverAmount;
		private DevExpress.XtraPivotGrid.PivotGridField fldParticipant;
		private DevExpress.XtraPivotGrid.PivotGridField fldLifeCovered;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit teLoanAmount;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit teParticipantPerc;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit grdBtnEditParticipant;
		private DevExpress.XtraLayout.SplitterItem splitterItem1;
		private DevExpress.Utils.ToolTipController ttcParticipants;
		/// <summary>
		/// State providers for the two child binding sources, both switched by DisableAll.
		/// </summary>
		private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepParticipants;
		private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepExistingCover;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraGrid.Columns.GridColumn colReplaceCP;
		private DevExpress.XtraGrid.Columns.GridColumn colReplacementCP;
		/// <summary>
		/// The column's default editor, used wherever CustomRowCellEdit does not supply a
		/// per-participant combo.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbeReplacementCP;

		#endregion
	}
}
