// Stands in for DevExpress.XtraGrid.Views.Grid (no package is served): the grid view with its options,
// appearances, hit info, painter and the events its handlers use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupDrawMode { Default, Standard, Office2003, Office }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class OptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool FocusLeaveOnTab { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
    }

    public class OptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class OptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowPreviewLines { get; set; }
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public GroupDrawMode GroupDrawMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class OptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class OptionsDetail { public bool EnableMasterViewMode { get; set; } = true; }
    public class OptionsLayoutGrid : OptionsLayoutBase { }

    public class OptionsNavigation
    {
        public bool UseTabKey { get; set; } = true;
        public bool AutoMoveRowFocus { get; set; }
        public bool AutoFocusNewRow { get; set; }
    }

    public class OptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
    }

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(Point point, GridHitInfo hitInfo) { Point = point; HitInfo = hitInfo; Allow = true; }
        public Point Point { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class FilterPopupCheckedListBoxEventArgs : EventArgs
    {
        public FilterPopupCheckedListBoxEventArgs(GridColumn column, RepositoryItemCheckedComboBoxEdit checkedComboBox) { Column = column; CheckedComboBox = checkedComboBox; }
        public GridColumn Column { get; private set; }
        public RepositoryItemCheckedComboBoxEdit CheckedComboBox { get; private set; }
    }
    public delegate void FilterPopupCheckedListBoxEventHandler(object sender, FilterPopupCheckedListBoxEventArgs e);

    /// <summary>The standard grid view: rows and columns with groups, summaries and in-place editors.</summary>
    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl ownerGrid) : base(ownerGrid) { }

        public event RowAllowEventHandler BeforeLeaveRow;
        /// <summary>As in the library, raised for a row begun in the grid's new item row, not for an item its list
        /// gets from code; this stand-in shows no new item row.</summary>
        public event InitNewRowEventHandler InitNewRow;
        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event GridMenuEventHandler ShowGridMenu;
        public event FilterPopupCheckedListBoxEventHandler ShowFilterPopupCheckedListBox;

        public OptionsCustomization OptionsCustomization { get; } = new OptionsCustomization();
        public OptionsDetail OptionsDetail { get; } = new OptionsDetail();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public OptionsNavigation OptionsNavigation { get; } = new OptionsNavigation();
        public OptionsMenu OptionsMenu { get; } = new OptionsMenu();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int DetailHeight { get; set; } = 350;
        public int RowHeight { get; set; } = -1;
        public int RowSeparatorHeight { get; set; }
        public int ColumnPanelRowHeight { get; set; } = -1;
        public string NewItemRowText { get; set; }
        public string VertScrollTipFieldName { get; set; }
        public object Images { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public int FixedLineWidth { get; set; } = 2;

        protected override string ViewName { get { return "GridView"; } }

        internal override BaseViewPainter CreatePainter() { return new GridPainter(this); }

        /// <summary>
        /// Only the row handle, the column and whether the point falls in a row or a cell are found
        /// here, whereas the library's hit info also names the element that was hit through
        /// HitTest, such as a column header, the group panel or a row indicator.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            int rowHandle; GridColumn column; bool inRow, inCell;
            HitTest(point, out rowHandle, out column, out inRow, out inCell);
            return new GridHitInfo(rowHandle, column, inRow, inCell);
        }

        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        internal override bool AllowLeaveRow(int rowHandle)
        {
            if (BeforeLeaveRow == null || !IsValidRowHandle(rowHandle)) return true;
            var e = new RowAllowEventArgs(rowHandle, true);
            BeforeLeaveRow(this, e);
            return e.Allow;
        }

        internal override void OnRowCellStyle(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            if (RowCellStyle != null) RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, appearance));
        }

        internal override RepositoryItem GetRowCellEditor(int rowHandle, GridColumn column)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            if (CustomRowCellEdit != null) CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        internal override string LayoutVersion(OptionsLayoutBase options) { return (options ?? OptionsLayout).LayoutVersion; }

        internal override bool OptionsCustomizationAllowSort { get { return OptionsCustomization.AllowSort; } }

        internal override void OnRowPainted(Graphics graphics, int rowHandle, Rectangle bounds)
        {
            var painter = Painter as GridPainter;
            if (painter == null) return;
            using (var cache = new GraphicsCache(graphics))
                painter.DrawRow(new GridViewDrawArgs(cache, new GridViewInfo(GridControl.Grid)), new GridDataRowInfo(rowHandle, bounds, Appearance.Row));
        }

        /// <summary>Right clicks open the grid menu.</summary>
        internal override void OnMouseDown(MouseEventArgs e)
        {
            // Only the event is raised here: no menu is built or shown afterwards and Allow is
            // never read, whereas the library shows its own column, footer or group panel menu
            // unless a handler sets Allow to false.
            if (e.Button != MouseButtons.Right || ShowGridMenu == null) return;
            var point = GridControl.PointToClient(GridControl.Grid.PointToScreen(e.Location));
            ShowGridMenu(this, new GridMenuEventArgs(point, CalcHitInfo(point)));
        }

        /// <summary>Shows the column's values as a checked list; the checked ones become the column's filter.</summary>
        public void ShowFilterPopup(GridColumn column)
        {
            if (column == null || GridControl == null) return;
            var item = new RepositoryItemCheckedComboBoxEdit();
            var seen = new System.Collections.Generic.HashSet<string>();
            for (var i = 0; i < DataController.ListSourceRowCount; i++)
            {
                var text = Convert.ToString(DataController.GetValue(i, column.FieldName));
                if (seen.Add(text)) item.Items.Add(new CheckedListBoxItem(text, column.FilterInfo.FilterString != null && column.FilterInfo.FilterString.Contains("'" + text.Replace("'", "''") + "'")));
            }
            if (ShowFilterPopupCheckedListBox != null) ShowFilterPopupCheckedListBox(this, new FilterPopupCheckedListBoxEventArgs(column, item));
            var list = new CheckedListBox { CheckOnClick = true, Width = Math.Max(column.Width, 150), Height = Math.Min(item.Items.Count, 12) * 18 + 30 };
            foreach (var entry in item.Items) list.Items.Add(entry, entry.CheckState == CheckState.Checked);
            var dropDown = XtraEditors.Popup.PopupHost.Show(GridControl, list, Cursor.Position);
            dropDown.Closed += (s, e) =>
            {
                var terms = new System.Collections.Generic.List<string>();
                foreach (CheckedListBoxItem entry in list.CheckedItems)
                    if (entry.Enabled) terms.Add(string.Format("[{0}] = '{1}'", column.FieldName, Convert.ToString(entry.Value).Replace("'", "''")));
                column.FilterInfo = terms.Count == 0 ? null : new ColumnFilterInfo(string.Join(" OR ", terms));
            };
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo(int rowHandle, GridColumn column, bool inRow, bool inRowCell) { RowHandle = rowHandle; Column = column; InRow = inRow; InRowCell = inRowCell; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public bool InRow { get; private set; }
        public bool InRowCell { get; private set; }
    }

    /// <summary>The painted rectangles of a grid: where the columns start and where the rows are.</summary>
    public class GridViewRects
    {
        public int ColumnPanelLeft { get; set; }
        public Rectangle Rows { get; set; }
    }

    public class GridViewInfo
    {
        public GridViewInfo(DataGridView grid)
        {
            var left = grid.RowHeadersVisible ? grid.RowHeadersWidth : 0;
            var top = grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0;
            ViewRects = new GridViewRects { ColumnPanelLeft = left, Rows = new Rectangle(left, top, grid.DisplayRectangle.Width - left, grid.DisplayRectangle.Height - top) };
        }
        public GridViewRects ViewRects { get; private set; }
    }

    public class GridDataRowInfo
    {
        public GridDataRowInfo(int rowHandle, Rectangle dataBounds, AppearanceObject appearance) { RowHandle = rowHandle; DataBounds = dataBounds; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public Rectangle DataBounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridViewDrawArgs
    {
        public GridViewDrawArgs(GraphicsCache cache, GridViewInfo viewInfo) { Cache = cache; ViewInfo = viewInfo; }
        public GraphicsCache Cache { get; private set; }
        public GridViewInfo ViewInfo { get; private set; }
    }

    /// <summary>Paints over each row the grid has drawn.</summary>
    public class GridPainter : BaseViewPainter
    {
        public GridPainter(GridView view) : base(view) { }

        public GridView View { get { return (GridView)BaseView; } }

        internal void DrawRow(GridViewDrawArgs e, GridDataRowInfo ri) { DrawRegularRow(e, ri); }

        /// <summary>The grid draws the row's cells itself; nothing is added here.</summary>
        protected virtual void DrawRegularRow(GridViewDrawArgs e, GridDataRowInfo ri) { }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>A view's column layout as text: the layout version, then each column's name, position, width,
    /// visibility, sort order and group index, one line each.</summary>
    public static class ColumnLayout
    {
        public static void Save(IEnumerable<GridColumn> columns, string version, Stream stream)
        {
            // Columns are written as tab-separated text lines with no other view options, unlike
            // the library's SaveLayoutToStream, which writes XML, so the two formats cannot be
            // read in place of each other.
            var writer = new StreamWriter(stream);
            writer.WriteLine("version\t" + version);
            foreach (var c in columns)
                writer.WriteLine(string.Join("\t", c.Name ?? c.FieldName, c.VisibleIndex, c.Width, c.Visible, (int)c.SortOrder, c.GroupIndex));
            writer.Flush();
        }

        /// <summary>Applies a saved layout; false when it was saved under another version.</summary>
        public static bool Restore(GridColumnCollection columns, string version, Stream stream)
        {
            var reader = new StreamReader(stream);
            // A layout saved under another version is dropped whole and nothing is applied,
            // whereas the library still restores such a layout and raises the view's LayoutUpgrade
            // event.
            if (reader.ReadLine() != "version\t" + version) return false;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var parts = line.Split('\t');
                if (parts.Length < 6) continue;
                var column = columns.ColumnByName(parts[0]) ?? columns[parts[0]];
                if (column == null) continue;
                column.Width = int.Parse(parts[2]);
                column.Visible = bool.Parse(parts[3]);
                column.VisibleIndex = int.Parse(parts[1]);
                column.SortOrderInternal((Data.ColumnSortOrder)int.Parse(parts[4]));
                column.GroupIndex = int.Parse(parts[5]);
            }
            return true;
        }
    }
}
