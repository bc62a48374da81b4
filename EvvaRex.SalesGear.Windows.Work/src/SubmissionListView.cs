/*
 * Shows submissions in a grid bound through obsView and carries out the view contract a presenter
 * drives. List rebinds the rows, Categories fills the category combo, FilterByCategory replaces
 * the column filters, and the delegate properties hold callbacks set from outside. Category and
 * Status are sorted by their text in gvSubmission_CustomColumnSort, which the designer wires up.
 * Rows whose WorkItem.CanLoad is false are drawn in grey text by a format condition on colCanLoad.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Core;
using Unity;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Base;
using EvvaRex.SalesGear.Windows.Shared;

namespace EvvaRex.SalesGear.Windows.Work
{
    public partial class SubmissionListView
        : ListView, ISubmissionListView
    {
        public SubmissionListView(IUnityContainer iocContainer)
        {
            InitializeComponent();

            // Fills the Status column's image combo so that State values show as combo entries.
            cbSubmissionStates.Items.AddRange(ToComboArray(SubmissionStates.Items));
            gcSubmissions.MenuManager = iocContainer.Resolve<IDXMenuManager>("Controls.MenuManager");

            // DateTime.MinValue counts as null for both date editors, so an unset queued or sent
            // date shows as blank instead of the minimum date.
            deQueuedDate.NullDate = DateTime.MinValue;
            deSentDate.NullDate = DateTime.MinValue;
        }

        #region ISubmissionListView Members

        public void List(IList<Submission> submissions)
        {
            obsView.DataSource = submissions;
            // Group rows have negative handles, so this expands the first two groups after each
            // rebind.
            gvSubmission.SetRowExpanded(-1, true);
            gvSubmission.SetRowExpanded(-2, true);
        }

        public SortOrder SortOrder
        {
            // Reads and writes the sort of whichever column has focus, with Convert mapping
            // between the grid and presentation sort enums.
            get { return Convert(gvSubmission.FocusedColumn.SortOrder); }
            set { gvSubmission.FocusedColumn.SortOrder = Convert(value); }
        }

        public Action<Submission> ActivateSubject
        {
            get;
            set;
        }

        public Func<bool> DeactivateSubject
        {
            get;
            set;
        }

        public Action<IEnumerable<Submission>> SelectSubjects
        {
            get;
            set;
        }

        public Action ColumnChanged
        {
            get;
            set;
        }

        public void ShowFilter()
        {
            gvSubmission.ShowFilterPopup(gvSubmission.FocusedColumn);
        }

        public IEnumerable<CategoryInfo> Categories
        {
            set { cbCategory.AddItems(value); }
        }

        public void FilterByCategory(CategoryInfo categoryInfo)
        {
            // Both filters are cleared first so the new category's filter never combines with the
            // previous one.
            colCategory.ClearFilter();
            colCanLoad.ClearFilter();

            // All keeps only rows where CanLoad is true. Unknown keeps rows that cannot load or
            // whose category text matches. Any other category keeps rows whose category equals its
            // ToString().
            if (categoryInfo == CategoryInfos.All)
            {
                colCategory.FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(colCanLoad, true, string.Empty);
            }
            else if (categoryInfo == CategoryInfos.Unknown)
            {
                colCategory.FilterInfo
                    = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(
                        string.Format("[{0}] = '{1}' OR [{2}] = '{3}'",
                            colCanLoad.FieldName, false,
                            colCategory.FieldName, categoryInfo));
            }
            else
            {
                colCategory.FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(colCategory, categoryInfo.ToString(), string.Empty);
            }
        }

        #endregion

        private void gvSubmission_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Category and Status use custom sort mode, so their values are compared as strings,
            // for example "Draft" before "Sent".
            if (e.Column == colCategory || e.Column == colState)
            {
                e.Handled = true;
                e.Result = Comparer<string>.Default.Compare(e.Value1.ToString(), e.Value2.ToString());
            }
        }
    }
}
