/*
 * A WinForms user control for picking parties from two grids, one of persons and one of
 * institutions. Each grid is run by a nested generic SelectionManager, and the view routes each
 * party to a manager by its type. The grids never store whether a party is selected: checkbox
 * edits, double-clicks and focus changes all go through the IsPartySelected, SelectParty and
 * UnselectParty delegates that the owner assigns. Creating, editing and deleting parties are
 * handed to the NewParty, EditParty and DeleteParty delegates in the same way. The toolbar keeps
 * FromDate, ToDate and ClientSurName in step with its surname and date editors, and offers one
 * button per proxy, each of which reports through SelectProxy.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Core;
using Unity;
using DevExpress.XtraGrid.Views.Grid;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
	public partial class PartySelectView : ViewCore, IPartySelectView
	{
		#region Nested Types

		private partial class SelectionManager<T> where T : PartyCore
		{
			/// <summary>
			/// Holds every party added to this grid, selected or not; the grid's rows are this
			/// list, so list indices and ListSourceRowIndex values refer to the same party.
			/// </summary>
			private readonly BindingList<T> _selection = new BindingList<T>();
			private readonly GridView _gridView;
			private readonly PartySelectView _view;
			private readonly BarButtonItem _button;

			/// <summary>
			/// Replacing the binding source's DataSource with _selection is what makes the row
			/// indices used by the handlers below valid; the handlers are attached to the grid and
			/// button passed in and stay attached for the manager's lifetime.
			/// </summary>
			public SelectionManager(GridView gridView, PartySelectView view, BarButtonItem button, BindingSource source)
			{
				_view = view;
				_button = button;
				_button.ItemClick += ItemClick;
				_gridView = gridView;
				_gridView.CustomUnboundColumnData += CustomUnboundColumnData;
				_gridView.CustomRowFilter += CustomRowFilter;
				_gridView.FocusedRowChanged += FocusedRowChanged;
				_gridView.CustomColumnDisplayText += CustomColumnDisplayText;
				_gridView.DoubleClick += DoubleClick;
				source.DataSource = _selection;
			}

			/// <summary>
			/// The row index points into _selection because the constructor binds the grid to that
			/// list. The checkbox value is never stored on the party; it is read from and written
			/// to the view's selection delegates.
			/// </summary>
			private void CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
			{
                T party = _selection[e.ListSourceRowIndex];
				if (e.IsGetData) 
					e.Value = _view.IsPartySelected(party);
				
				if (e.IsSetData) 
				{
				    // e.Value carries the checkbox editor's new boolean state.
				    if ((bool) e.Value) 
				        _view.SelectParty(party);
				    else
					    _view.UnselectParty(party);
				    // Refreshing makes the row filter and the bold "selected" row format run again
				    // after the change.
				    _gridView.RefreshData();
				}
			}

			/// <summary>
			/// Selected rows are forced visible even when the auto filter row would hide them.
			/// Unselected rows return without setting Handled, so the normal filter still decides
			/// for them.
			/// </summary>
			private void CustomRowFilter(object sender, RowFilterEventArgs e)
			{
                // ListSourceRow is an index into _selection, the list bound in the constructor.
                var party = _selection[e.ListSourceRow];
                if (!_view.IsPartySelected(party))
                    return;

                e.Visible = true;
                e.Handled = true;
			}

			private void CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
			{
				// Parties with no external system are shown under "Local" in the source column.
				if(e.Column.FieldName ==  "ExternalSystem" && string.IsNullOrEmpty(e.DisplayText))
					e.DisplayText = "Local";
			}

			/// <summary>
			/// Double-click toggling only works when multiple selection is allowed. Clicks outside
			/// a data row or on a group row are ignored.
			/// </summary>
			private void DoubleClick(object sender, EventArgs e)
			{
				if (!AllowMultiple)
					return;

				var gridView = (GridView) sender;
				var grid = gridView.GridControl;
				// Cursor.Position is in screen coordinates; converting it to grid coordinates lets
				// CalcHitInfo find the row under the pointer.
				var point = grid.PointToClient(Cursor.Position);
				var view = gridView;
				var info = view.CalcHitInfo(point);
                if (!info.InRow || gridView.IsGroupRow(info.RowHandle))
					return;

				// The row is focused first so that GetFocusedRow returns the clicked party.
				gridView.FocusedRowHandle = info.RowHandle;
                var focusedRow = (PartyCore) gridView.GetFocusedRow();

                if (_view.IsPartySelected(focusedRow))
                    _view.UnselectParty(focusedRow);
                else
                    _view.SelectParty(focusedRow);
			    gridView.RefreshData();
			}

			/// <summary>
			/// In single-selection mode the party the user focuses is selected in place of the one
			/// selected before; focus moved by loading the list selects nothing.
			/// </summary>
			private void FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
			{
				var party = _gridView.GetRow(e.FocusedRowHandle) as T;
				// Refocusing a party that is already selected returns here, so it is not
				// unselected and selected again.
				if (AllowMultiple || !_gridView.GridControl.ContainsFocus || party == null || _view.IsPartySelected(party))
					return;

				if (Selected != null)
					_view.UnselectParty(Selected);
				// The previous party has already been unselected, so if SelectParty declines the
				// new one, nothing is selected and Selected becomes null.
				Selected = _view.SelectParty(party) ? party : null;
			}

			private void ItemClick(object sender, ItemClickEventArgs e)
			{
				// NewParty may be unset, and a null result means no party was created; both leave
				// the grid as it is.
				if (_view.NewParty == null) return;
                // NewParty is passed typeof(T), and its result is cast to this manager's party
                // type.
                var party = (T)_view.NewParty(typeof(T));
                if (party == null) return;
                // The new party is found by its index in _selection, so focus lands on it only if
                // it has already been added to this list, for example through Add.
                _gridView.FocusedRowHandle = _gridView.GetRowHandle(_selection.IndexOf(party));
			}

			/// <summary>
			/// In single-selection mode this is the party chosen by focus; SelectedParties can also
			/// set it directly, and FocusedRowChanged unselects it when another row is focused.
			/// </summary>
			public T Selected { get; set; }
			public bool AllowMultiple { get; set; }

			public void Add(IEnumerable<T> parties)
			{
				// Parties already in the list are skipped, so adding the same batch twice gives no
				// duplicate rows.
				foreach (var party in parties.Where(party => _selection.IndexOf(party) < 0))
					_selection.Add(party);

				// The grids are grouped by source, so expanding every group keeps the newly added
				// rows visible.
				_gridView.ExpandAllGroups();
			}

			public bool Contains(T party)
			{
				return _selection.Contains(party);
			}

            /// <summary>
            /// If DeleteParty returns false, nothing is unselected or removed.
            /// </summary>
            public void Delete()
            {
                // Delete acts on whichever row is focused in this manager's grid.
                var party = (T)_gridView.GetFocusedRow();
                if (!_view.DeleteParty(party))
                    return;
                _view.UnselectParty(party);
                _selection.Remove(party);
                // Related parties of this manager's party type are unselected and removed from
                // this grid's list together with the deleted party.
                foreach (var related in party.Relationships.Select(x => x.RelatedParty).OfType<T>())
                {
                    _view.UnselectParty(related);
                    _selection.Remove(related);
                }
            }
		}

		#endregion

		/// <summary>
		/// One manager per party type; each owns the list behind its own grid.
		/// </summary>
		private readonly SelectionManager<Person> _persons;
		private readonly SelectionManager<Institution> _institutions;
		private IContainer components;
		private ExGridControl gcPersons;
		private ExGridControl gcInstitutions;
		private ExGridView gvInstitutions;
		private GridColumn colLegalName;
		private GridColumn colRegistrationCode;
		private GridColumn colRegistrationDate;
		private GridColumn colContactPerson;
		private ObjectBindingSource obsPerson;
		private ObjectBindingSource obsInstitution;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbGender;
        private GridColumn gcISelected;
        private DevExpress.XtraTab.XtraTabControl tcPartySelect;
        private DevExpress.XtraTab.XtraTabPage tpPeople;
        private DevExpress.XtraTab.XtraTabPage tpInstitutions;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riceSelect;
        private DevExpress.Utils.ImageCollection icPartySelect;
        private DevExpress.XtraBars.BarManager bmSelectParties;
        private DevExpress.XtraBars.Bar brParties;
        private DevExpress.XtraBars.BarSubItem bsiNew;
        private DevExpress.XtraBars.BarButtonItem bbiEdit;
        private DevExpress.XtraBars.BarButtonItem bbiDelete;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bbiPerson;
        private DevExpress.XtraBars.BarButtonItem bbiInstitution;
        private DevExpress.XtraBars.BarSubItem bsiRefreshSource;
        private GridColumn colInstitutionSource;
		private ExGridView gvPersons;
		private GridColumn gcSelected;
		private GridColumn colSurname;
		private GridColumn colFirstNames;
		private GridColumn colDateOfBirth;
		private GridColumn colGender;
        private GridColumn colSource;
	    private GridColumn colSuburb;
        private BarEditItem clientSurNamebarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private BarEditItem startDatebarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private BarEditItem EndDatebarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        /// <summary>
        /// The toolbar handlers write these three values; DateTime.MinValue in either date means
        /// that date is not set.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string ClientSurName { get; set; }

		public PartySelectView()
		{
			InitializeComponent();
			// Fills the gender combo used by the persons grid with the known Gender items.
			cbGender.AddItems<Gender>(Genders.Items);
            // DateTime.MinValue marks a date that has not been chosen; the date handlers test for
            // this value.
            this.FromDate = DateTime.MinValue;
            this.ToDate = DateTime.MinValue;
            // Limiting both pickers to today keeps future dates out of the search range.
            this.repositoryItemDateEdit1.MaxValue = DateTime.Today;
            this.repositoryItemDateEdit2.MaxValue = DateTime.Today;
            this.repositoryItemDateEdit2.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.repositoryItemDateEdit2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEdit1.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.repositoryItemDateEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            // The end date stays disabled until a start date is picked.
            this.EndDatebarEditItem.Enabled = false;

			// The managers need the grids, buttons and binding sources that InitializeComponent
			// creates, so they are built after it.
			_persons = new SelectionManager<Person>(gvPersons, this, bbiPerson, obsPerson);
			_institutions = new SelectionManager<Institution>(gvInstitutions, this, bbiInstitution, obsInstitution);
		}

		/// <summary>
		/// Unity fills this property when it builds up the view, because of the Dependency
		/// attribute.
		/// </summary>
		[Dependency]
		public IUnityContainer IoCContainer { protected get; set; }

		/// <summary>
		/// The managers call IsPartySelected, SelectParty and UnselectParty without null checks, so
		/// all three must be assigned before the grids are edited or clicked.
		/// </summary>
		public Func<PartyCore, bool> IsPartySelected { get; set; }
		
		public Func<PartyCore, bool> SelectParty { get; set; }

		public Action<PartyCore> UnselectParty { get; set; }

		public IEnumerable<PartyCore> SelectedParties
		{
			set
			{
				// Each party is routed by its type; when several of one type are given, the last
				// one becomes Selected.
				foreach (var party in value)
				{
					// Any party that is not an Institution is cast to Person, so every party
					// passed here must be one of the two.
					if (party is Institution)
						_institutions.Selected = (Institution)party;
					else
						_persons.Selected = (Person)party;
				}
			}
		}

		public Action<string> SelectPlugin { get; set; }

		public bool AllowMultiple
		{
			set
			{
				_persons.AllowMultiple = value;
				_institutions.AllowMultiple = value;
				// In single-selection mode the checkbox columns are hidden, and double-click
				// toggling is turned off as well.
				gcSelected.Visible = value;
				gcISelected.Visible = value;
			}
		}


	/// <summary>
	/// Deactivation writes open editor values back to the grids before the base class runs.
	/// </summary>
	public override void Deactivate()
		{
			// Pending cell edits are posted first, so a checkbox change still being edited counts
			// before the view deactivates.
			gvPersons.PostEditor();
			gvInstitutions.PostEditor();
			base.Deactivate();
		}

		/// <summary>
		/// Turning off persons disables both the tab page and the New submenu button for that type;
		/// AllowInstitution does the same for institutions.
		/// </summary>
		public bool AllowPerson
		{
			set
			{
				tpPeople.PageEnabled = value;
				bbiPerson.Enabled = value;
			}
		}

		public bool AllowInstitution
		{
			set
			{
				tpInstitutions.PageEnabled = value;
				bbiInstitution.Enabled = value;
			}
		}

		/// <summary>
		/// NewParty is checked for null before use, but EditParty and DeleteParty are called
		/// without a check.
		/// </summary>
		public Func<Type,PartyCore> NewParty { get; set; }

		public Action<PartyCore> EditParty { get; set; }

		/// <summary>
		/// The managers remove and unselect a party only when this returns true.
		/// </summary>
		public Func<PartyCore, bool> DeleteParty { get; set; }


        public bool AllowSources
        {
            // The Fetch submenu is shown or hidden as a whole; its proxy buttons are not affected.
            set { bsiRefreshSource.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;  }
        }

		/// <summary>
		/// Group rows in the grid have negative handles counting down from -1, so the loop walks
		/// -1, -2, ... until GetRow returns null past the last group. All groups are collapsed
		/// first, so at most the group whose source value equals the given string stays open; with
		/// no match every group stays collapsed.
		/// </summary>
		public string CurrentProxy
		{
			set
			{
				gvPersons.CollapseAllGroups();
			    for(var i=-1;;i--)
			    {
				    var row = gvPersons.GetRow(i);
				    if (row == null)
				        return;
				    // The group value is the raw field value, not display text, so a party with no
				    // external system is not matched by the "Local" caption that
				    // CustomColumnDisplayText shows.
				    var source = gvPersons.GetGroupRowValue(i) as string;
                    if(source==value)
                    {
                        gvPersons.ExpandGroupRow(i);
                        return;
                    }
			    }
			}
		}

		public void Add<T>(IEnumerable<T> parties) where T : PartyCore
		{
			// The list is chosen by the static type argument, not by each item's runtime type, so
			// Add<PartyCore> sends the whole sequence to the persons list.
			if (typeof (T) == typeof (Institution))
				_institutions.Add(parties.Cast<Institution>());
			else
				_persons.Add(parties.Cast<Person>());
		}

		/// <summary>
		/// Unlike the generic overload, this checks the runtime type of the single party.
		/// </summary>
		public void Add(PartyCore party)
		{
			if (party is Institution)
				_institutions.Add(new[] { (Institution)party });
			else
				_persons.Add(new[] { (Person)party });
		}

		public bool Contains<T>(T party) where T : PartyCore
		{
			// A party of the other type becomes null after the cast, so that list's Contains
			// returns false for it.
			if (_institutions.Contains(party as Institution))
				return true;
			if (_persons.Contains(party as Person))
				return true;
			return false;
		}

	    public IList<IProxyObject<IPluginService>> AvailableProxies
	    {
            set
            {
                foreach (var proxy in value)
                {
                    // Each assignment adds buttons and keeps those already there. The Tag holds
                    // the proxy so the click handler can read it back from the clicked item.
                    var button = bmSelectParties.Items.CreateButton(proxy.Name);
                    button.Tag = proxy;
                    button.ImageIndex = 5;
                    // SelectProxy is read when the button is clicked, not when it is created, so
                    // it may be assigned after the proxies.
                    button.ItemClick += (sender, e) => SelectProxy((IProxyObject<IPluginService>)e.Item.Tag);
                    bsiRefreshSource.AddItem(button);
                }
            }
	    }

        public Action<IProxyObject<IPluginService>> SelectProxy { get; set; }

		private void bbiEdit_ItemClick(object sender, ItemClickEventArgs e)
		{
			PartyCore party;
			// Edit acts on the focused row of the visible tab; an empty grid gives null, and no
			// edit is started.
			if (tcPartySelect.SelectedTabPage == tpPeople)
				party = (Person) gvPersons.GetFocusedRow();
			else
				party = (Institution) gvInstitutions.GetFocusedRow();
			if (party != null)
				EditParty(party);
		}

		private void bbiDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (tcPartySelect.SelectedTabPage == tpPeople)
				_persons.Delete();
			else
				_institutions.Delete();
		}

        private void textEditCLSurNameEditValueChanged(object sender, EventArgs e)
        {
            BarEditItem edit = (BarEditItem)sender;
            // The text editor's value is stored as it is; clearing the box can make ClientSurName
            // null.
            this.ClientSurName = (string)edit.EditValue;
        }

        private void XplanClientstartDateSelection(object sender, EventArgs e)
        {
            BarEditItem edit = (BarEditItem)sender;
            if (edit.EditValue != null)
            {
                this.FromDate = (DateTime)edit.EditValue;
                this.EndDatebarEditItem.Enabled = true;
                // The surname box starts with the text "SurName" from InitializeComponent, so that
                // text is copied here unless the user has changed it.
                if (clientSurNamebarEditItem.EditValue != null)
                {
                    this.ClientSurName = clientSurNamebarEditItem.EditValue.ToString();
                }
            }
            else
            {
                // After the start date is cleared, FromDate is MinValue, so the range check below
                // cannot fail while any end date is set.
                MessageBox.Show("EDate(End Date) field will be enabled when SDate(Start Date) is selected");
                this.FromDate = DateTime.MinValue;
                this.EndDatebarEditItem.Enabled = false;
            }

            // The check is skipped when no end date is set. For example, start 10/03 with end
            // 05/03 clears the end date and resets ToDate to MinValue.
            if (this.ToDate < this.FromDate && this.ToDate != DateTime.MinValue)
            {
                MessageBox.Show("EDate(End Date) should be  equal to or greater than SDate(Start Date)");
                // Clearing the end editor raises its EditValueChanged, which runs the end date
                // handler with a null value.
                this.EndDatebarEditItem.EditValue = null;
                this.ToDate = DateTime.MinValue;
            }

        }

        private void XplanClientEndDateSelection(object sender, EventArgs e)
        {
            BarEditItem edit = (BarEditItem)sender;
            // A cleared end date resets ToDate; because FromDate is never earlier than MinValue, a
            // cleared end date never fails the range check.
            if (edit.EditValue == null)
                this.ToDate = DateTime.MinValue;
            if (edit.EditValue != null)
            {
                this.ToDate = (DateTime)edit.EditValue;
                if (clientSurNamebarEditItem.EditValue != null)
                {
                    this.ClientSurName = clientSurNamebarEditItem.EditValue.ToString();
                }
            }

            // The check only runs when an end date was entered; clearing the end date leaves
            // ToDate at MinValue.
            if (this.ToDate < this.FromDate && edit.EditValue!=null)
            {
                MessageBox.Show("EDate(End Date) should be  equal to or greater than SDate(Start Date)");
                // Setting EditValue to null raises this handler again with a null value, which
                // sets ToDate to MinValue and skips the check.
                this.EndDatebarEditItem.EditValue = null;
                this.ToDate = DateTime.MinValue;
            }

        }


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartySelectView));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.gcSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riceSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gcISelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcPersons = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.obsPerson = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gvPersons = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstNames = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateOfBirth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGender = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbGender = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colSource = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuburb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.icPartySelect = new DevExpress.Utils.ImageCollection(this.components);
            this.gcInstitutions = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            this.obsInstitution = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.gvInstitutions = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            this.colLegalName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegistrationCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegistrationDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContactPerson = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstitutionSource = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tcPartySelect = new DevExpress.XtraTab.XtraTabControl();
            this.tpPeople = new DevExpress.XtraTab.XtraTabPage();
            this.tpInstitutions = new DevExpress.XtraTab.XtraTabPage();
            this.bmSelectParties = new DevExpress.XtraBars.BarManager(this.components);
            this.brParties = new DevExpress.XtraBars.Bar();
            this.bsiNew = new DevExpress.XtraBars.BarSubItem();
            this.bbiPerson = new DevExpress.XtraBars.BarButtonItem();
            this.bbiInstitution = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEdit = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.clientSurNamebarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.startDatebarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.EndDatebarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.bsiRefreshSource = new DevExpress.XtraBars.BarSubItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riceSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPersons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPersons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGender)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icPartySelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcInstitutions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsInstitution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInstitutions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcPartySelect)).BeginInit();
            this.tcPartySelect.SuspendLayout();
            this.tpPeople.SuspendLayout();
            this.tpInstitutions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bmSelectParties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.VistaTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcSelected
            // 
            this.gcSelected.Caption = " ";
            this.gcSelected.ColumnEdit = this.riceSelect;
            this.gcSelected.FieldName = "Selected";
            this.gcSelected.ImageIndex = 9;
            this.gcSelected.Name = "gcSelected";
            this.gcSelected.OptionsColumn.FixedWidth = true;
            this.gcSelected.OptionsColumn.ShowCaption = false;
            this.gcSelected.OptionsFilter.AllowAutoFilter = false;
            this.gcSelected.OptionsFilter.AllowFilter = false;
            this.gcSelected.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gcSelected.Visible = true;
            this.gcSelected.VisibleIndex = 0;
            this.gcSelected.Width = 24;
            // 
            // riceSelect
            // 
            this.riceSelect.AutoHeight = false;
            this.riceSelect.Name = "riceSelect";
            // 
            // gcISelected
            // 
            this.gcISelected.Caption = "Selected";
            this.gcISelected.FieldName = "ISelected";
            this.gcISelected.Name = "gcISelected";
            this.gcISelected.OptionsColumn.FixedWidth = true;
            this.gcISelected.OptionsColumn.ShowCaption = false;
            this.gcISelected.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gcISelected.Visible = true;
            this.gcISelected.VisibleIndex = 0;
            this.gcISelected.Width = 24;
            // 
            // gcPersons
            // 
            this.gcPersons.DataSource = this.obsPerson;
            this.gcPersons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcPersons.Location = new System.Drawing.Point(0, 0);
            this.gcPersons.MainView = this.gvPersons;
            this.gcPersons.Name = "gcPersons";
            this.gcPersons.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cbGender,
            this.riceSelect});
            this.gcPersons.ShowOnlyPredefinedDetails = true;
            this.gcPersons.Size = new System.Drawing.Size(692, 375);
            this.gcPersons.TabIndex = 4;
            this.gcPersons.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPersons});
            // 
            // obsPerson
            // 
            this.obsPerson.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.Person);
            // 
            // gvPersons
            // 
            this.gvPersons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvPersons.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSelected,
            this.colSurname,
            this.colFirstNames,
            this.colDateOfBirth,
            this.colGender,
            this.colSource,
            this.colSuburb});
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.gcSelected;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            this.gvPersons.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gvPersons.GridControl = this.gcPersons;
            this.gvPersons.GroupCount = 1;
            this.gvPersons.Images = this.icPartySelect;
            this.gvPersons.Name = "gvPersons";
            this.gvPersons.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gvPersons.OptionsView.ShowAutoFilterRow = true;
            this.gvPersons.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvPersons.OptionsView.ShowGroupPanel = false;
            this.gvPersons.OptionsView.ShowIndicator = false;
            this.gvPersons.OptionsView.ShowVertLines = false;
            this.gvPersons.SkipEnhancedErrorInfo = true;
            this.gvPersons.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSource, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSurname, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSurname
            // 
            this.colSurname.Caption = "Surname";
            this.colSurname.FieldName = "Surname";
            this.colSurname.Name = "colSurname";
            this.colSurname.OptionsColumn.AllowEdit = false;
            this.colSurname.Visible = true;
            this.colSurname.VisibleIndex = 1;
            this.colSurname.Width = 147;
            // 
            // colFirstNames
            // 
            this.colFirstNames.Caption = "First Name(s)";
            this.colFirstNames.FieldName = "FirstNames";
            this.colFirstNames.Name = "colFirstNames";
            this.colFirstNames.OptionsColumn.AllowEdit = false;
            this.colFirstNames.Visible = true;
            this.colFirstNames.VisibleIndex = 2;
            this.colFirstNames.Width = 137;
            // 
            // colDateOfBirth
            // 
            this.colDateOfBirth.FieldName = "DateOfBirth";
            this.colDateOfBirth.Name = "colDateOfBirth";
            this.colDateOfBirth.OptionsColumn.AllowEdit = false;
            this.colDateOfBirth.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.Date;
            this.colDateOfBirth.Visible = true;
            this.colDateOfBirth.VisibleIndex = 3;
            this.colDateOfBirth.Width = 87;
            // 
            // colGender
            // 
            this.colGender.ColumnEdit = this.cbGender;
            this.colGender.FieldName = "Gender";
            this.colGender.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colGender.Name = "colGender";
            this.colGender.OptionsColumn.AllowEdit = false;
            this.colGender.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colGender.Visible = true;
            this.colGender.VisibleIndex = 4;
            this.colGender.Width = 92;
            // 
            // cbGender
            // 
            this.cbGender.AutoHeight = false;
            this.cbGender.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbGender.Name = "cbGender";
            // 
            // colSource
            // 
            this.colSource.Caption = "Source";
            this.colSource.FieldName = "ExternalSystem";
            this.colSource.FieldNameSortGroup = "ExternalSource";
            this.colSource.Name = "colSource";
            // 
            // colSuburb
            // 
            this.colSuburb.FieldName = "Suburb";
            this.colSuburb.Name = "colSuburb";
            this.colSuburb.OptionsColumn.AllowEdit = false;
            this.colSuburb.Visible = true;
            this.colSuburb.VisibleIndex = 5;
            // 
            // icPartySelect
            // 
            this.icPartySelect.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icPartySelect.ImageStream")));
            this.icPartySelect.TransparentColor = System.Drawing.Color.Transparent;
            this.icPartySelect.Images.SetKeyName(6, "Folder_16.png");
            this.icPartySelect.Images.SetKeyName(7, "OutlineMoveDown_16.png");
            this.icPartySelect.Images.SetKeyName(8, "OutlineMoveUp_16.png");
            this.icPartySelect.Images.SetKeyName(9, "FilterToggleFilter_16.png");
            // 
            // gcInstitutions
            // 
            this.gcInstitutions.DataSource = this.obsInstitution;
            this.gcInstitutions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcInstitutions.Location = new System.Drawing.Point(0, 0);
            this.gcInstitutions.MainView = this.gvInstitutions;
            this.gcInstitutions.Name = "gcInstitutions";
            this.gcInstitutions.ShowOnlyPredefinedDetails = true;
            this.gcInstitutions.Size = new System.Drawing.Size(692, 375);
            this.gcInstitutions.TabIndex = 6;
            this.gcInstitutions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvInstitutions});
            // 
            // obsInstitution
            // 
            this.obsInstitution.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.Institution);
            // 
            // gvInstitutions
            // 
            this.gvInstitutions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gvInstitutions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcISelected,
            this.colLegalName,
            this.colRegistrationCode,
            this.colRegistrationDate,
            this.colContactPerson,
            this.colInstitutionSource});
            styleFormatCondition2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            styleFormatCondition2.Appearance.Options.UseFont = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.gcISelected;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = true;
            this.gvInstitutions.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition2});
            this.gvInstitutions.GridControl = this.gcInstitutions;
            this.gvInstitutions.GroupCount = 1;
            this.gvInstitutions.Name = "gvInstitutions";
            this.gvInstitutions.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
            this.gvInstitutions.OptionsView.ShowAutoFilterRow = true;
            this.gvInstitutions.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvInstitutions.OptionsView.ShowGroupPanel = false;
            this.gvInstitutions.OptionsView.ShowIndicator = false;
            this.gvInstitutions.OptionsView.ShowVertLines = false;
            this.gvInstitutions.SkipEnhancedErrorInfo = true;
            this.gvInstitutions.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colInstitutionSource, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colLegalName
            // 
            this.colLegalName.FieldName = "LegalName";
            this.colLegalName.Name = "colLegalName";
            this.colLegalName.OptionsColumn.AllowEdit = false;
            this.colLegalName.Visible = true;
            this.colLegalName.VisibleIndex = 1;
            this.colLegalName.Width = 142;
            // 
            // colRegistrationCode
            // 
            this.colRegistrationCode.FieldName = "RegistrationCode";
            this.colRegistrationCode.Name = "colRegistrationCode";
            this.colRegistrationCode.OptionsColumn.AllowEdit = false;
            this.colRegistrationCode.Visible = true;
            this.colRegistrationCode.VisibleIndex = 2;
            this.colRegistrationCode.Width = 114;
            // 
            // colRegistrationDate
            // 
            this.colRegistrationDate.FieldName = "RegistrationDate";
            this.colRegistrationDate.Name = "colRegistrationDate";
            this.colRegistrationDate.OptionsColumn.AllowEdit = false;
            this.colRegistrationDate.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.Date;
            this.colRegistrationDate.Visible = true;
            this.colRegistrationDate.VisibleIndex = 3;
            this.colRegistrationDate.Width = 132;
            // 
            // colContactPerson
            // 
            this.colContactPerson.FieldName = "ContactPerson";
            this.colContactPerson.Name = "colContactPerson";
            this.colContactPerson.OptionsColumn.AllowEdit = false;
            this.colContactPerson.Visible = true;
            this.colContactPerson.VisibleIndex = 4;
            this.colContactPerson.Width = 117;
            // 
            // colInstitutionSource
            // 
            this.colInstitutionSource.Caption = "Source";
            this.colInstitutionSource.FieldName = "ExternalSystem";
            this.colInstitutionSource.Name = "colInstitutionSource";
            this.colInstitutionSource.Visible = true;
            this.colInstitutionSource.VisibleIndex = 5;
            // 
            // tcPartySelect
            // 
            this.tcPartySelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcPartySelect.Location = new System.Drawing.Point(4, 30);
            this.tcPartySelect.Name = "tcPartySelect";
            this.tcPartySelect.SelectedTabPage = this.tpPeople;
            this.tcPartySelect.Size = new System.Drawing.Size(699, 404);
            this.tcPartySelect.TabIndex = 4;
            this.tcPartySelect.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpPeople,
            this.tpInstitutions});
            // 
            // tpPeople
            // 
            this.tpPeople.Controls.Add(this.gcPersons);
            this.tpPeople.Name = "tpPeople";
            this.tpPeople.Size = new System.Drawing.Size(692, 375);
            this.tpPeople.Text = "Natural";
            // 
            // tpInstitutions
            // 
            this.tpInstitutions.Controls.Add(this.gcInstitutions);
            this.tpInstitutions.Name = "tpInstitutions";
            this.tpInstitutions.Size = new System.Drawing.Size(692, 375);
            this.tpInstitutions.Text = "Non-natural";
            // 
            // bmSelectParties
            // 
            this.bmSelectParties.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.brParties});
            this.bmSelectParties.DockControls.Add(this.barDockControlTop);
            this.bmSelectParties.DockControls.Add(this.barDockControlBottom);
            this.bmSelectParties.DockControls.Add(this.barDockControlLeft);
            this.bmSelectParties.DockControls.Add(this.barDockControlRight);
            this.bmSelectParties.Form = this;
            this.bmSelectParties.Images = this.icPartySelect;
            this.bmSelectParties.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bsiNew,
            this.bbiEdit,
            this.bbiDelete,
            this.bbiPerson,
            this.bbiInstitution,
            this.bsiRefreshSource,
            this.clientSurNamebarEditItem,
            this.startDatebarEditItem,
            this.EndDatebarEditItem});
            this.bmSelectParties.MaxItemId = 10;
            this.bmSelectParties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemDateEdit1,
            this.repositoryItemDateEdit2});
            // 
            // brParties
            // 
            this.brParties.BarName = "Select Parties";
            this.brParties.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.brParties.DockCol = 0;
            this.brParties.DockRow = 0;
            this.brParties.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.brParties.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDelete),
                        new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.clientSurNamebarEditItem, "", false, true, true, 85),
            new DevExpress.XtraBars.LinkPersistInfo(((DevExpress.XtraBars.BarLinkUserDefines)((DevExpress.XtraBars.BarLinkUserDefines.PaintStyle | DevExpress.XtraBars.BarLinkUserDefines.Width))), this.startDatebarEditItem, "", false, true, true, 92, null, DevExpress.XtraBars.BarItemPaintStyle.Caption),
            new DevExpress.XtraBars.LinkPersistInfo(((DevExpress.XtraBars.BarLinkUserDefines)((DevExpress.XtraBars.BarLinkUserDefines.PaintStyle | DevExpress.XtraBars.BarLinkUserDefines.Width))), this.EndDatebarEditItem, "", false, true, true, 82, null, DevExpress.XtraBars.BarItemPaintStyle.Caption),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiRefreshSource)});
            this.brParties.OptionsBar.AllowQuickCustomization = false;
            this.brParties.OptionsBar.DrawDragBorder = false;
            this.brParties.OptionsBar.UseWholeRow = true;
            this.brParties.Text = "Select Parties";
            // 
            // bsiNew
            // 
            this.bsiNew.Caption = "New";
            this.bsiNew.Id = 0;
            this.bsiNew.ImageIndex = 0;
            this.bsiNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPerson),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiInstitution)});
            this.bsiNew.Name = "bsiNew";
            this.bsiNew.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bbiPerson
            // 
            this.bbiPerson.Caption = "Natural";
            this.bbiPerson.Id = 4;
            this.bbiPerson.ImageIndex = 4;
            this.bbiPerson.Name = "bbiPerson";
            // 
            // bbiInstitution
            // 
            this.bbiInstitution.Caption = "Non-natural";
            this.bbiInstitution.Id = 5;
            this.bbiInstitution.ImageIndex = 4;
            this.bbiInstitution.Name = "bbiInstitution";
            // 
            // bbiEdit
            // 
            this.bbiEdit.Caption = "Edit";
            this.bbiEdit.Id = 1;
            this.bbiEdit.ImageIndex = 1;
            this.bbiEdit.Name = "bbiEdit";
            this.bbiEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEdit_ItemClick);
            // 
            // bbiDelete
            // 
            this.bbiDelete.Caption = "Delete";
            this.bbiDelete.Id = 2;
            this.bbiDelete.ImageIndex = 2;
            this.bbiDelete.Name = "bbiDelete";
            this.bbiDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelete_ItemClick);
            // 
            // clientSurNamebarEditItem
            // 
            this.clientSurNamebarEditItem.Caption = "SurName";
            this.clientSurNamebarEditItem.Edit = this.repositoryItemTextEdit1;
            this.clientSurNamebarEditItem.EditValue = "SurName";
            this.clientSurNamebarEditItem.Id = 7;
            this.clientSurNamebarEditItem.Name = "clientSurNamebarEditItem";
            this.clientSurNamebarEditItem.EditValueChanged += new System.EventHandler(this.textEditCLSurNameEditValueChanged);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // startDatebarEditItem
            // 
            this.startDatebarEditItem.Caption = "Sdate";
            this.startDatebarEditItem.Edit = this.repositoryItemDateEdit1;
            this.startDatebarEditItem.Id = 8;
            this.startDatebarEditItem.Name = "startDatebarEditItem";
            this.startDatebarEditItem.Width = 87;
            this.startDatebarEditItem.EditValueChanged += new System.EventHandler(this.XplanClientstartDateSelection);
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // EndDatebarEditItem
            // 
            this.EndDatebarEditItem.Caption = "Edate";
            this.EndDatebarEditItem.Edit = this.repositoryItemDateEdit2;
            this.EndDatebarEditItem.Id = 9;
            this.EndDatebarEditItem.Name = "EndDatebarEditItem";
            this.EndDatebarEditItem.Width = 87;
            this.EndDatebarEditItem.EditValueChanged += new System.EventHandler(this.XplanClientEndDateSelection);
            // 
            // repositoryItemDateEdit2
            // 
            this.repositoryItemDateEdit2.AutoHeight = false;
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            this.repositoryItemDateEdit2.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // bsiRefreshSource
            // 
            this.bsiRefreshSource.Caption = "Fetch";
            this.bsiRefreshSource.Id = 6;
            this.bsiRefreshSource.ImageIndex = 3;
            this.bsiRefreshSource.Name = "bsiRefreshSource";
            this.bsiRefreshSource.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // PartySelectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcPartySelect);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PartySelectView";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(707, 438);
            this.Text = "Select Clients";
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riceSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPersons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPersons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGender)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icPartySelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcInstitutions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsInstitution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInstitutions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcPartySelect)).EndInit();
            this.tcPartySelect.ResumeLayout(false);
            this.tpPeople.ResumeLayout(false);
            this.tpInstitutions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bmSelectParties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The components container holds the binding sources, the image collection and the bar
		/// manager created with it in InitializeComponent, so disposing it releases them with the
		/// control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
