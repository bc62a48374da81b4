// Stands in for DevExpress.XtraGrid.GridControl and its view registry (no package is served): a control that
// shows its main view's rows in a WinForms DataGridView.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;
        public const int NewItemRowHandle = int.MinValue + 3;

        private readonly InfoCollection _availableViews = new InfoCollection();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private BaseView _mainView;
        private object _dataSource;
        private string _dataMember = string.Empty;
        private int _initCount;
        private ToolTipController _toolTipController;

        public GridControl()
        {
            // Rows show in a WinForms DataGridView that is read-only and never adds or deletes
            // rows, whereas the library's grid draws its views itself and lets the view edit cells
            // in place.
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, ReadOnly = true, RowHeadersWidth = 24, BackgroundColor = System.Drawing.SystemColors.Window,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false
            };
            Controls.Add(Grid);
            ViewCollection = new ViewCollection(this);
            RepositoryItems = new RepositoryItemCollection();
            RegisterAvailableViewsCore(_availableViews);
            _lookAndFeel.StyleChanged += (s, e) => OnLookAndFeelChanged(s, e);
        }

        /// <summary>The WinForms grid the main view shows its rows in.</summary>
        internal DataGridView Grid { get; private set; }

        public ViewCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public DefaultBoolean AllowRestoreSelectionAndFocusedRow { get; set; }

        /// <summary>Raised for keys pressed in the grid before the view handles them.</summary>
        public event KeyEventHandler ProcessGridKey;

        internal bool RaiseProcessGridKey(KeyEventArgs e) { if (ProcessGridKey != null) ProcessGridKey(this, e); return e.Handled; }
        /// <summary>
        /// Setting FocusedView here swaps the main view and detaches the old one, whereas in the
        /// library the setter only moves focus to a view the grid already shows, such as a detail
        /// view, and MainView stays as it was.
        /// </summary>
        public BaseView FocusedView { get { return MainView; } set { MainView = value; } }
        protected bool IsLoading { get { return _initCount > 0; } }

        public ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set { _toolTipController = value; if (value != null) value.Attach(this, Grid); }
        }

        /// <summary>The view that shows the rows; made from the default view when none was given.</summary>
        public BaseView MainView
        {
            get
            {
                if (_mainView == null && !IsLoading) MainView = CreateDefaultView();
                return _mainView;
            }
            set
            {
                if (_mainView == value) return;
                if (_mainView != null) _mainView.Detach();
                _mainView = value;
                if (value == null) return;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                value.Attach(this);
            }
        }

        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnDataSourceChanged(); } }
        public string DataMember { get { return _dataMember; } set { _dataMember = value ?? string.Empty; OnDataSourceChanged(); } }

        private void OnDataSourceChanged()
        {
            if (!IsLoading && MainView != null) MainView.OnDataSourceChanged();
        }

        /// <summary>Makes a view by its registered name.</summary>
        public BaseView CreateView(string name)
        {
            var info = _availableViews[name];
            if (info == null) throw new ArgumentException("No view is registered as " + name);
            var view = info.CreateView(this);
            view.Registrator = info;
            return view;
        }

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection) { collection.Add(new GridInfoRegistrator()); }

        protected virtual BaseView CreateDefaultView() { return CreateView("GridView"); }

        protected virtual void OnLookAndFeelChanged(object sender, EventArgs e) { if (_mainView != null) _mainView.Refresh(); }

        public void BeginInit() { _initCount++; }

        public void EndInit()
        {
            if (--_initCount > 0) return;
            if (MainView != null) MainView.OnDataSourceChanged();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Grid.Focus(); }

        /// <summary>A disposed grid lets go of its rows: its view no longer follows the list.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _mainView != null) _mainView.Detach();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraGrid.Views
{
    public class ViewCollection : DXCollection<BaseView>
    {
        private readonly GridControl _grid;
        public ViewCollection(GridControl grid) { _grid = grid; }
        public void AddRange(BaseView[] views) { base.AddRange(views); }
        protected override void OnItemAdded(BaseView item) { if (item.GridControl == null) item.GridControl = _grid; }
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Makes the views and painters of one kind of view, known by ViewName.</summary>
    public class GridInfoRegistrator
    {
        public virtual string ViewName { get { return "GridView"; } }
        public virtual BaseView CreateView(GridControl grid) { return new GridView(grid); }
        public virtual BaseViewPainter CreatePainter(BaseView view) { return new Views.Grid.Drawing.GridPainter((GridView)view); }
    }

    public class InfoCollection : DXCollection<GridInfoRegistrator>
    {
        public GridInfoRegistrator this[string viewName]
        {
            get
            {
                for (var i = Count - 1; i >= 0; i--) if (this[i].ViewName == viewName) return this[i];
                return null;
            }
        }
    }
}
