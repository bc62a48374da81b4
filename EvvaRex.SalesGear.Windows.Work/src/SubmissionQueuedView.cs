/*
 * Modal notice that a case was queued for submission. OK just closes the dialog, while Show Queue
 * closes it and then runs the ShowSubmissionList callback, if one is set.
 */
using System;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work
{
    public partial class SubmissionQueuedView
        : ModalView, ISubmissionQueuedView
    {
        public SubmissionQueuedView()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region ISubmissionQueuedView Members

        public Action ShowSubmissionList
        {
            get;
            set;
        }

        #endregion

        private void btnSubmissionList_Click(object sender, EventArgs e)
        {
            // The dialog closes before the callback runs, and the callback is optional, so a null
            // one is skipped.
            Close();

            if (ShowSubmissionList != null)
                ShowSubmissionList();
        }
    }
}
