/*
 * Shows a read-only grid of intermediaries, sorted by name, and passes the focused one to the
 * presenter through ActivateSubject. The presenter fills it with List and can refuse a row change
 * through DeactivateSubject. BeforeLeaveRow records an allowed move in _moving, so the
 * FocusedRowChanged that follows opens the new row. Activate adds the view to a side bar resolved
 * from the injected container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Windows.Core;
using Unity;

namespace EvvaRex.SalesGear.Windows.Intermediary
{
    /// <summary>
    /// The intermediaries in the side bar, by name; focusing or clicking one opens it.
    /// </summary>
    public class IntermediaryListView : ViewCore, IIntermediaryListView
    {
        private IContainer components;
        private ExGridControl gcIntermediaries;
        private ExGridView gvIntermediaries;
        private GridColumn colFullName;
        /// <summary>
        /// Set only by BeforeLeaveRow and cleared after every FocusedRowChanged, so it covers a
        /// single row change.
        /// </summary>
        private bool _moving;

        public IntermediaryListView()
        {
            InitializeComponent();
        }

        [Dependency]
        public IUnityContainer IoCContainer { protected get; set; }

        public override void Activate()
        {
            base.Activate();

            // Only the first activation adds the view to the side bar.
            if (Parent != null)
                return;

            // IoCContainer must be injected before the first Activate, because the side bar is
            // looked up by name here.
            IoCContainer.Resolve<Control>("IntermediarySideBar").Controls.Add(this);
        }

        public void List(IList<Domain.Intermediary.Intermediary> subjects)
        {
            // The grid sorts by FullName ascending, so the order of the given list does not
            // matter.
            obsView.DataSource = subjects;
        }

        public Action<Domain.Intermediary.Intermediary> ActivateSubject { get; set; }

        public Func<bool> DeactivateSubject { get; set; }

        public Action<IEnumerable<Domain.Intermediary.Intermediary>> SelectSubjects { get; set; }

        private void ViewIntermediary()
        {
            // Null when the list is empty; the cast passes null through and the check below skips
            // it.
            var intermediary = (Domain.Intermediary.Intermediary)gvIntermediaries.GetFocusedRow();

            if (ActivateSubject != null && intermediary != null)
                ActivateSubject(intermediary);
        }

        private void gvIntermediaries_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // A move allowed in BeforeLeaveRow opens the new intermediary once.
            if (Focused || _moving)
                ViewIntermediary();

            // Cleared even when nothing opened, so a later focus change without an allowed
            // BeforeLeaveRow does not count as a move.
            _moving = false;
        }

        private void gvIntermediaries_Click(object sender, EventArgs e)
        {
            // A click on the row that already has focus reopens it, which FocusedRowChanged alone
            // would not do.
            ViewIntermediary();
        }

        private void gvIntermediaries_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            if (!Focused)
                return;

            // The open editor may keep the current row, e.g. when its changes are not saved.
            e.Allow = DeactivateSubject == null || DeactivateSubject();

            // Example: DeactivateSubject returns false, so Allow and _moving are both false and
            // focus stays on the old row.
            _moving = e.Allow;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            gcIntermediaries = new ExGridControl();
            gvIntermediaries = new ExGridView();
            colFullName = new GridColumn();
            ((ISupportInitialize)obsView).BeginInit();
            ((ISupportInitialize)eepView).BeginInit();
            ((ISupportInitialize)gcIntermediaries).BeginInit();
            ((ISupportInitialize)gvIntermediaries).BeginInit();
            SuspendLayout();
            // 
            // obsView
            // 
            obsView.DataSource = typeof(Domain.Intermediary.Intermediary);
            // 
            // gcIntermediaries
            // 
            gcIntermediaries.DataSource = obsView;
            gcIntermediaries.Dock = DockStyle.Fill;
            gcIntermediaries.Location = new Point(0, 0);
            gcIntermediaries.MainView = gvIntermediaries;
            gcIntermediaries.Name = "gcIntermediaries";
            gcIntermediaries.Size = new Size(306, 350);
            gcIntermediaries.TabIndex = 0;
            gcIntermediaries.ViewCollection.AddRange(new BaseView[] { gvIntermediaries });
            // 
            // gvIntermediaries
            // 
            gvIntermediaries.BorderStyle = BorderStyles.NoBorder;
            gvIntermediaries.Columns.AddRange(new[] { colFullName });
            gvIntermediaries.GridControl = gcIntermediaries;
            gvIntermediaries.Name = "gvIntermediaries";
            gvIntermediaries.OptionsBehavior.Editable = false;
            gvIntermediaries.OptionsView.ShowColumnHeaders = false;
            gvIntermediaries.OptionsView.ShowGroupPanel = false;
            gvIntermediaries.OptionsView.ShowIndicator = false;
            gvIntermediaries.SortInfo.AddRange(new[] { new GridColumnSortInfo(colFullName, ColumnSortOrder.Ascending) });
            gvIntermediaries.FocusedRowChanged += gvIntermediaries_FocusedRowChanged;
            gvIntermediaries.Click += gvIntermediaries_Click;
            gvIntermediaries.BeforeLeaveRow += gvIntermediaries_BeforeLeaveRow;
            // 
            // colFullName
            // 
            colFullName.Caption = "Name";
            colFullName.FieldName = "FullName";
            colFullName.Name = "colFullName";
            colFullName.OptionsColumn.ReadOnly = true;
            colFullName.Visible = true;
            colFullName.VisibleIndex = 0;
            // 
            // IntermediaryListView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gcIntermediaries);
            Name = "IntermediaryListView";
            Size = new Size(306, 350);
            ((ISupportInitialize)obsView).EndInit();
            ((ISupportInitialize)eepView).EndInit();
            ((ISupportInitialize)gcIntermediaries).EndInit();
            ((ISupportInitialize)gvIntermediaries).EndInit();
            ResumeLayout(false);
        }
    }
}
