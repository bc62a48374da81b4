/*
 * Shows a need's child views and solution views as tabs of one tabbed group. Load sets the loaded
 * flag, adds the child tabs, then passes the child count to AddExistingSolutionViews. ResetViews
 * clears all tabs and, once loaded, rebuilds them the same way. The SolutionViews setter appends
 * tabs and picks the selected one.
 */
using DevExpress.XtraLayout;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Work.Advice
{
    [EnableNavigation()]
    public partial class NeedView : NeedViewGen, INeedView
    {
        #region Fields

        /// <summary>
        /// Set by Load and never cleared; before Load, ResetViews only clears, because Load builds
        /// the tabs itself.
        /// </summary>
        bool _Loaded;

        #endregion

        #region Constructors

        public NeedView()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Both delegates are called without a null check, so they must be set before Load runs.
        /// </summary>
        public Func<List<Tuple<int, IPresenter>>> GetChildViews { get; set; }
        public Action<int> AddExistingSolutionViews { get; set; }

        #endregion

        #region Public Methods

        public void ResetViews()
        {
            layoutControl1.BeginUpdate();
            try
            {
                // Walks backwards so that removing a page doesn't shift the indices still to be
                // visited.
                for (int i = tcgNeed.TabPages.Count - 1; i >= 0; i--)
                {
                    LayoutGroup tab = tcgNeed.TabPages[i];
                    tcgNeed.RemoveTabPage(tab);
                }
                if (_Loaded)
                {
                    int selectedIndex = AddChildViews();
                    AddExistingSolutionViews(selectedIndex);
                }
            }
            finally
            {
                layoutControl1.EndUpdate();
            }
        }

        public List<Tuple<int, IPresenter>> SolutionViews { 
            set
            {
                layoutControl1.BeginUpdate();
                try
                {
                    int index = 0;
                    // The Item1 of the first tuple whose Item1 isn't zero is selected: (0, a), (3,
                    // b) gives 3; an empty list keeps 0.
                    foreach (Tuple<int, IPresenter> tuple in value)
                    {
                        if (index == 0)
                            index = tuple.Item1;
                        
                        AddTabbedPresenter(tcgNeed, tuple.Item2, tuple.Item2.Text);
                    }
                    tcgNeed.SelectedTabPageIndex = index;
                }
                finally
                {
                    layoutControl1.EndUpdate();
                }
            }
            
        }

        #endregion

        #region Private Methods

        private int AddChildViews()
        {
            List<Tuple<int, IPresenter>> childViews = GetChildViews();

            for (int i = 0; i < childViews.Count; i++)
            {
                Tuple<int, IPresenter> tuple = childViews[i];
                AddTabbedPresenter(tcgNeed, tuple.Item2, tuple.Item2.Text);
            }
            
            // Returns the count, not the last index: two child views return 2.
            return childViews.Count;
        }

        #endregion

        #region Events

        private void NeedView_Load(object sender, EventArgs e)
        {
            _Loaded = true;

            layoutControl1.BeginUpdate();
            try
            {
                int selectedIndex = AddChildViews();
                AddExistingSolutionViews(selectedIndex);
                // Set after the delegate call, so it replaces any selection made during that call.
                this.tcgNeed.SelectedTabPageIndex = 0;
            }
            finally
            {
                layoutControl1.EndUpdate();
            }
        }

        #endregion
    }
}
