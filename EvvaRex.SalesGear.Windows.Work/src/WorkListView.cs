/*
 * Shows work items in a grid and reports the user's actions outward through delegate properties
 * that the owner assigns: focus and selection go to SelectSubjects, double-click to
 * ActivateSubject, the Delete key to DeleteWorkItem, and column focus or sort changes to
 * ColumnChanged. Category and item-type filters are built as column filter expressions. Rows whose
 * CanLoad is false are drawn struck through by the grid's format condition. The grid layout is
 * written to the view settings when the control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Shared;
using EvvaRex.SalesGear.Windows.Work.Properties;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Windows.Work
{
  public partial class WorkListView : ListView, IWorkListView
  {
    /// <summary>
    /// Receives the serialized grid layout in Dispose and is then saved.
    /// </summary>
    private readonly WorkListViewSettings _settings = new WorkListViewSettings();

    public WorkListView(IUnityContainer iocContainer)
    {
      InitializeComponent();

      // The state filter popup merges these items into its checked list, so they must be added
      // before any filter is shown.
      cbState.Items.AddRange(ToComboArray(ItemStates.Items));

      gcWorkItems.MenuManager = iocContainer.Resolve<IDXMenuManager>("Controls.MenuManager");
    }

    public override void AfterInitialise()
    {
      base.AfterInitialise();
      // Hands the named shared bar items to the row context menu. Explore stays visible only when
      // the Stage setting is exactly "Development".
      AddToContextMenu(pmWorkItem, "biLoad", "bbiDelete", "bbiReports");
      if (Windows.Work.Properties.Settings.Default.Stage != "Development")
      {
        bbiExplore.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      }
    }

    #region IWorkListView Members

    public void List(IList<BaseWorkItem> workItems)
    {
      // Group rows have negative handles starting at -1, so the next two calls expand the first
      // two groups after rebinding.
      obsView.DataSource = workItems;
      gvWork.SetRowExpanded(-1, true);
      gvWork.SetRowExpanded(-2, true);
    }

    /// <summary>
    /// Reads and writes the sort order of whichever column has focus, converted between the grid
    /// and presentation enums.
    /// </summary>
    public EvvaRex.SalesGear.Presentation.Core.SortOrder SortOrder
    {
      get { return EvvaRex.SalesGear.Windows.Shared.ListView.Convert(gvWork.FocusedColumn.SortOrder); }
      set { gvWork.FocusedColumn.SortOrder = EvvaRex.SalesGear.Windows.Shared.ListView.Convert(value); }
    }

    public Action<BaseWorkItem> ActivateSubject { get; set; }
    public Func<bool> DeactivateSubject { get; set; }
    public Action<IEnumerable<BaseWorkItem>> SelectSubjects { get; set; }
    public Action ColumnChanged { get; set; }
    public Action DeleteWorkItem { get; set; }

    public void ShowFilter()
    {
      gvWork.ShowFilterPopup(gvWork.FocusedColumn);
    }
    #endregion

    #region View Properties

    public IEnumerable<CategoryInfo> Categories
    {
      set { cbCategory.AddItems(value); }
    }

    public void FilterByCategory(CategoryInfo categoryInfo)
    {
      // Both filters are cleared first, so choosing a new category replaces the previous one
      // instead of stacking with it.
      colCategory.ClearFilter();
      colCanLoad.ClearFilter();

      // All shows only loadable rows; Unknown shows rows that cannot load or whose category text
      // is Unknown's; any other category matches by its string form.
      if (categoryInfo == CategoryInfos.All)
        colCanLoad.FilterInfo = new ColumnFilterInfo(colCanLoad, true, string.Empty);
      else if (categoryInfo == CategoryInfos.Unknown)
        colCategory.FilterInfo = new ColumnFilterInfo(
          string.Format("[{0}] = '{1}' OR [{2}] = '{3}'", colCanLoad.FieldName, false, colCategory.FieldName, categoryInfo));
      else
        colCategory.FilterInfo = new ColumnFilterInfo(colCategory, categoryInfo.ToString(), string.Empty);
    }

    public void FilterByItemType(ItemType type)
    {
      // Types other than the two handled here end up with no state filter, because it was cleared
      // above.
      colState.ClearFilter();

      switch (type)
      {
        case ItemType.Quotations:
          colState.FilterInfo = new ColumnFilterInfo(
            string.Format("[{0}] = '{1}' OR [{0}] = '{2}'",
                          colState.FieldName,
                          ItemStates.Quotation,
                          ItemStates.Quotation_Advice));
          break;
        case ItemType.FinalisorCases:
          colState.FilterInfo = new ColumnFilterInfo(
            string.Format("[{0}] = '{1}' OR [{0}] = '{2}'",
                          colState.FieldName,
                          ItemStates.Wip,
                          ItemStates.Complete));
          break;
        default:
          break;
      }
    }
    #endregion

    #region Disposed
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing)
      {
        // Runs before base.Dispose, while gvWork still exists to be serialized.
        this._settings.Layout = EvvaRex.SalesGear.Windows.Core.ViewSetttings.SaveLayoutToString(this.gvWork);
        this._settings.Save();
      }
      base.Dispose(disposing);
    }
    #endregion

    private void DoColumnChanged()
    {
      if (ColumnChanged != null)
        ColumnChanged();
    }

    private void gvWork_DoubleClick(object sender, EventArgs e)
    {
      // DoubleClick carries no position, so the hit test uses the current cursor position. Clicks
      // outside a row or on a group header are ignored.
      GridHitInfo info = gvWork.CalcHitInfo(gcWorkItems.PointToClient(System.Windows.Forms.Cursor.Position));
      if (!info.InRow || gvWork.IsGroupRow(info.RowHandle))
        return;

      gvWork.FocusedRowHandle = info.RowHandle;
      var selectedWorkItem = (BaseWorkItem)gvWork.GetFocusedRow();

      var ShouldActivate = true;
      if (gvWork.GetFocusedRow() is WorkItem)
      {
        WorkItem workItem = (WorkItem)gvWork.GetFocusedRow();
        if (!workItem.Equals(null) && workItem.Contracts.Count > 0)
        {
          // Any contract for which IsRISP is true triggers code validation; a failed check shows
          // the message and blocks activation.
          foreach (var item in workItem.Contracts)
          {
            if (item.IsRISP())
            {
              var SafetyIncomeHelper = new SafetyIncomeCodeHelper( );
              ShouldActivate = SafetyIncomeHelper.ValidateCodes( );
              if (!ShouldActivate)
                System.Windows.Forms.MessageBox.Show("Please update codes via the Menu button on top left.");
            }
          }
        }
      }
      if (ActivateSubject != null)
        if (ShouldActivate)
          ActivateSubject(selectedWorkItem);
    }

    private void gvWork_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      // A group row or an empty grid reports null rather than an empty selection.
      if (gvWork.IsDataRow(e.FocusedRowHandle))
      {
        var selectedWorkItem = gvWork.GetRow(e.FocusedRowHandle) as BaseWorkItem;
        SelectSubjects(new[] { selectedWorkItem });
      }
      else
        SelectSubjects(null);
    }

    private void gvWork_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
    {
      // Category and State are set to custom sort, so they sort alphabetically by their string
      // form rather than by the underlying value.
      if (e.Column == colCategory || e.Column == colState)
      {
        e.Handled = true;
        e.Result = Comparer<string>.Default.Compare(e.Value1.ToString(), e.Value2.ToString());
      }
    }

    private void gvWork_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
    {
      DoColumnChanged();
    }

    /// <summary>
    /// Sorting and column focus both raise ColumnChanged, so the owner can read the new SortOrder.
    /// </summary>
    private void gvWork_EndSorting(object sender, EventArgs e)
    {
      DoColumnChanged();
    }

    private void gvWork_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if ((e.KeyCode == System.Windows.Forms.Keys.Delete) && (DeleteWorkItem != null))
        DeleteWorkItem();
    }

    private void gvWork_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
      var rowType = gvWork.GetRow(e.RowHandle).GetType();
      // The type check is exact, so only LegacySubmission itself gets the second image; every
      // other row type, including subclasses, gets the first.
      e.Value = rowType == typeof(LegacySubmission) ? icType.Images[1] : icType.Images[0];
    }

    /// <summary>
    /// Linear search comparing each item's value text; returns -1 when none matches.
    /// </summary>
    private int IndexOfFilterItem(DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection items, string description)
    {
      for (int index = 0; index < items.Count; index++)
      {
        if (items[index].Value.ToString() == description)
          return index;
      }
      return -1;
    }

    /// <summary>
    /// Merges every value of the column's combo editor into the popup list, which otherwise holds
    /// only values present in the data. Missing values are inserted disabled, while present ones
    /// are enabled. insertIndex keeps the combo order: for combo items A, B, C and a popup holding
    /// only B, A goes in at 0 disabled, B is found at 1, and C is inserted at 2 disabled.
    /// </summary>
    private void gvWork_ShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
    {
      var repComboBox = ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)e.Column.ColumnEdit);

      var filterPopupItems = repComboBox.Items;
      var currFilterItems = e.CheckedComboBox.Items;

      var insertIndex = 0;
      foreach (var item in filterPopupItems)
      {
        var filterItemIndex = IndexOfFilterItem(currFilterItems, item.ToString());
        if (filterItemIndex < 0)
        {
          currFilterItems.Insert(insertIndex, new DevExpress.XtraEditors.Controls.CheckedListBoxItem(item));
          currFilterItems[insertIndex].Enabled = false;
          insertIndex++;
        }
        else
        {
          currFilterItems[filterItemIndex].Enabled = true;
          insertIndex = filterItemIndex + 1;
        }
      }
    }

    private void gvWork_ShowGridMenu(object sender, GridMenuEventArgs e)
    {
      var grid = sender as GridView;
      GridHitInfo hitInfo = grid.CalcHitInfo(e.Point);
      if (hitInfo.InRow)
      {
        // Focuses the clicked row so the menu commands act on it; right-clicks outside rows show
        // no menu.
        grid.FocusedRowHandle = hitInfo.RowHandle;
        pmWorkItem.ShowPopup(PointToScreen(e.Point));
      }
    }

    private void bbiExplore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      var selectedWorkItem = (BaseWorkItem)gvWork.GetRow(gvWork.FocusedRowHandle);
      ClassExplorer.Explore(selectedWorkItem);
    }

    private void gvWork_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
    }

    private void gvWork_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      GridView view = gvWork as GridView;
      int[] y = view.GetSelectedRows();
      // Group rows are dropped, and only data rows are cast to BaseWorkItem. The sequence is
      // evaluated lazily, when SelectSubjects enumerates it.
      var selections = y.Where(row => view.IsDataRow(row)).Select(row => (BaseWorkItem)view.GetRow(row));
      SelectSubjects(selections);
    }
  }
}
