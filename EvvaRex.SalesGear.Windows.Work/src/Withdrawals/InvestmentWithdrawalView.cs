/*
 * Shows one InvestmentWithdrawal and a grid of its FundWithdrawal rows. The designer binds the
 * header controls to obsView, and the grid to obsFundWithdrawal. A presenter fills the lists and
 * masks through write-only properties and hears about CMA checkbox changes through the CMAChanged
 * callback. The grid footer sums Amount and Split, counting only rows whose Included flag is set.
 */
namespace EvvaRex.SalesGear.Windows.Work.Withdrawals
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DevExpress.Data;
    using DevExpress.XtraLayout.Utils;
    using EvvaRex.SalesGear.Domain.Work.Funds;
    using EvvaRex.SalesGear.Domain.Work.Withdrawals;
    using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
    using EvvaRex.SalesGear.Presentation.Work.Withdrawals;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Windows.Core;

    public partial class InvestmentWithdrawalView : InvestmentWithdrawalSubjView, IInvestmentWithdrawalView
    {
        #region Constructors
        public InvestmentWithdrawalView()
        {
            InitializeComponent();
        }
        #endregion

        #region Public methods
        public override void Activate(InvestmentWithdrawal subject)
        {
            base.Activate(subject);
            // The designer pointed this source at obsView. Here it is pointed at the subject's own
            // FundWithdrawals list, so grid edits change that list.
            obsFundWithdrawal.DataSource = subject.FundWithdrawals;
        }

        public void RefreshFunds()
        {
            // Tells the grid to reread the fund rows after the presenter changes them outside the
            // grid.
            obsFundWithdrawal.ResetBindings(false);
        }
        #endregion

        #region Public properties
        public string IncludedText
        {
            set { chkIncluded.Text = value; }
        }

        public bool IsCompulsory
        {
            set
            {
                LayoutVisibility visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;
                sliWithdrawalHeading.Visibility = visibility;
                sliPaymentPreference.Visibility = visibility;
                // Each true assignment adds another 80 pixels to both limits. Setting it to true
                // twice widens them by 160, and setting it to false never narrows them.
                if (value)
                {
                    Size minSize = lciFundAllocationType.ControlMinSize;
                    minSize.Width += 80;
                    lciFundAllocationType.ControlMinSize = minSize;
                    Size maxSize = lciFundAllocationType.ControlMaxSize;
                    maxSize.Width += 80;
                    lciFundAllocationType.ControlMaxSize = maxSize;
                }
            }
        }

        public int AmountDecimals
        {
            // For example, a value of 2 gives the mask "c2", which is currency with two decimals.
            set { edtAmount.Properties.Mask.EditMask = string.Format("c{0}", value); }
        }

        public int PercentageDecimals
        {
            // For example, a value of 2 gives the mask "P2", which is a percentage with two
            // decimals.
            set { edtPercentage.Properties.Mask.EditMask = string.Format("P{0}", value); }
        }

        public IEnumerable<Frequency> Frequencies
        {
            set { Extensions.AddItems(cbeFrequency, value); }
        }

        public AllocationType[] AllocationTypes
        {
            set { Extensions.AddItems<AllocationType>(rgFundAllocationType, value); }
        }

        public IEnumerable<Mode> Modes
        {
            set { Extensions.AddItems(cbeMode, value); }
        }

        public IEnumerable<FundAllocationType> FundAllocationTypes
        {
            set { Extensions.AddItems(cbeFundAllocationType, value); }
        }

        public int FundAmountDecimals
        {
            set { iteAmount.Mask.EditMask = string.Format("c{0}", value); }
        }

        public int FundSplitDecimals
        {
            set { iteSplit.Mask.EditMask = string.Format("P{0}", value); }
        }

        public Action AllocationTypeChanged { get; set; }

        public bool ShowFundAmountColumn
        {
            set { colAmount.Visible = value; }
        }

        public bool ShowFundSplitColumn
        {
            set { colSplit.Visible = value; }
        }

        public Action CMAChanged { get; set; }

        public bool ShowCMATopUpNote
        {
            set { lciCMATopUpNote.TextVisible = value; }
        }
        #endregion

        #region Event handlers
        private void chkCMA_CheckedChanged(object sender, EventArgs e)
        {
            // The callback is optional, so a presenter that never sets it gets no call.
            if (CMAChanged != null)
            {
                CMAChanged();
            }
        }

        private void iteAmount_Enter(object sender, EventArgs e)
        {
            // This handler is wired to the Enter event of both the amount editor and the
            // included-check editor. It locks the amount cell for excluded rows, which the grid's
            // format condition already shows in grey.
            FundWithdrawal fundWithdrawal = obsFundWithdrawal.Current as FundWithdrawal;
            iteAmount.ReadOnly = !fundWithdrawal.Included;
        }

        private void iteSplit_Enter(object sender, EventArgs e)
        {
            FundWithdrawal fundWithdrawal = obsFundWithdrawal.Current as FundWithdrawal;
            iteSplit.ReadOnly = !fundWithdrawal.Included;
        }

        private void gvFunds_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            // Only the footer total is computed here; group summaries are left untouched.
            if (!e.IsTotalSummary)
            {
                return;
            }

            switch (e.SummaryProcess)
            {
                case CustomSummaryProcess.Start:
                    // The start value is a decimal, so the casts below expect Amount and Split to
                    // hold decimals.
                    e.TotalValue = 0m;
                    break;
                case CustomSummaryProcess.Calculate:
                    FundWithdrawal fundWithdrawal = gvFunds.GetRow(e.RowHandle) as FundWithdrawal;
                    // Excluded rows and empty cells add nothing. For example, included 100,
                    // excluded 50 and an included null give a footer of 100.
                    if (fundWithdrawal.Included && e.FieldValue != null)
                    {
                        e.TotalValue = (decimal)e.TotalValue + (decimal)e.FieldValue;
                    }
                    break;
            }
        }
        #endregion
    }
}
