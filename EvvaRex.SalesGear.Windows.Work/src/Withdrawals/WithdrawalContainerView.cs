/*
 * A Windows Forms container view for withdrawals whose child presenters are supplied from outside.
 * A caller assigns GetChildViews, and when the form loads, the load handler calls it and passes
 * the resulting presenters to PopulateChildPresenters. InitializeComponent wires that handler and
 * brackets the setup of two controls with BeginInit and EndInit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Withdrawals;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Withdrawals
{
    [EnableNavigation]
    public class WithdrawalContainerView : NeedViewGen, IWithdrawalContainerView
    {
        private IContainer components;

        public WithdrawalContainerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before the form loads, because the load handler invokes it without
        /// checking for null.
        /// </summary>
        public Func<IEnumerable<IPresenter>> GetChildViews { get; set; }

        private void NeedView_Load(object sender, EventArgs e)
        {
            PopulateChildPresenters(GetChildViews());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)obsView).BeginInit();
            ((ISupportInitialize)eepView).BeginInit();
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "WithdrawalContainerView";
            Load += new EventHandler(NeedView_Load);
            ((ISupportInitialize)obsView).EndInit();
            ((ISupportInitialize)eepView).EndInit();
            ResumeLayout(false);
        }
    }

    public class InvestmentWithdrawalSubjView : SubjectView<InvestmentWithdrawal>
    {
    }
}
