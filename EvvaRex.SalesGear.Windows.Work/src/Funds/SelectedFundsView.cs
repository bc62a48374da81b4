/*
 * Shows an agreement's funds in a grid with their percentage split, a 3D pie chart of asset
 * allocations, and Regulation 28 maximum and exposure boxes. A caller drives it through mostly
 * write-only properties and two delegates. AssetAllocations supplies chart points and is called
 * when funds change or the chart item is shown. ShowAssetAllocationGraph receives a fund's core
 * info when that row's button is clicked.
 */
namespace EvvaRex.SalesGear.Windows.Work.Funds {
    using System;
    using System.Collections.Generic;
    using Domain.Work.Agreements;
    using Domain.Work.Funds.Info;
    using DevExpress.Utils;
    using DevExpress.XtraCharts;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout.Utils;
    using Presentation.Core;
    using Presentation.Work.Funds;
    using Windows.Core;
    public partial class SelectedFundsView : AgreementFundsView, ISelectedFundsView {
        public SelectedFundsView() {
            InitializeComponent();
            // The designer bound obsFunds to the Fund type; here it is rebound to the Funds member
            // of obsView, so the grid rows follow the bound object's Funds list.
            obsFunds.DataSource = obsView;
            obsFunds.DataMember = "Funds";
            // Hidden by default; only ShowFundAmountInGrid brings the amount column back.
            colAmount.Visible = false;
        }
        public bool AssetAllocationGraphApplicable {
            set {
                lciAssetAllocation.Visibility = Visibility(value);
                caAssetAllocation.Series[0].Visible = value;
            }
        }
        /// <summary>
        /// Write-only from outside; only rpEdtFundName_ButtonClick reads it.
        /// </summary>
        public Action<CoreFundInfo> ShowAssetAllocationGraph {
            private get;
            set;
        }
        /// <summary>
        /// The getter reads the slice label precision only; the setter keeps labels, legend, edit
        /// mask and footer in step. With value 1, the mask becomes "P1" and the footer "{0:f1} %".
        /// </summary>
        public int SplitPrecision {
            get { return caAssetAllocation.Series[0].PointOptions.ValueNumericOptions.Precision; }
            set {
                caAssetAllocation.Series[0].PointOptions.ValueNumericOptions.Precision = value;
                caAssetAllocation.Series[0].LegendPointOptions.ValueNumericOptions.Precision = value;
                iteSplit.Mask.EditMask = string.Format("P{0}", value);
                colSplit.SummaryItem.DisplayFormat = "{0:f" + string.Format("{0}", value) + "} %";
            }
        }
        /// <summary>
        /// Does nothing while no AssetAllocations delegate is set. The delegate is called even when
        /// paused. In that case the chart keeps its old data and the series is hidden. Otherwise
        /// the new list is bound and the series is shown.
        /// </summary>
        public void FundsChanging(bool paused) {
            if(AssetAllocations == null)
                return;
            IList<ChartPoint> allocations = AssetAllocations();
            if (!paused)
                obsAssetAllocations.DataSource = allocations;
            // A null list leaves the series visibility as it was, and a disposed chart is not
            // touched.
            if(allocations != null && !caAssetAllocation.IsDisposed)
                caAssetAllocation.Series[0].Visible = !paused;
        }
        public void ClearChart() {
            caAssetAllocation.Series[0].Visible = false;
        }
        public bool AssetAllocationPerFundApplicable {
            set {
                rpEdtFundName.Buttons[0].Visible = value;
            }
        }
        public bool ShowFundAmountInGrid {
            set {
                colAmount.Visible = value;
            }
        }
        public bool ShowReg28Text {
            set {
                if(value)
                    lciReg28Memo.Visibility = LayoutVisibility.Always;
                else
                    lciReg28Memo.Visibility = LayoutVisibility.Never;
            }
        }
        /// <summary>
        /// Hiding also hides the Reg 28 memo, but showing does not restore it, so ShowReg28Text
        /// must be set after ShowIMLs to show the memo.
        /// </summary>
        public bool ShowIMLs {
            set {
                if(value) {
                    lcgIML.Visibility = LayoutVisibility.Always;
                    sliReg28.Visibility = LayoutVisibility.Always;
                } else {
                    lcgIML.Visibility = LayoutVisibility.Never;
                    lciReg28Memo.Visibility = LayoutVisibility.Never;
                    sliReg28.Visibility = LayoutVisibility.Never;
                }
            }
        }
        /// <summary>
        /// These editors use the P2 mask from the designer, so a fraction such as 0.75 is shown as
        /// 75.00 %.
        /// </summary>
        public decimal IMLMaxEquity {
            set {
                edtIMLMaxEquity.EditValue = value;
            }
        }
        public decimal IMLMaxProperty {
            set {
                edtIMLMaxProperty.EditValue = value;
            }
        }
        public decimal IMLMaxOffshore {
            set {
                edtIMLMaxOffshore.EditValue = value;
            }
        }
        public decimal IMLEquity {
            set {
                edtIMLEquity.EditValue = value;
            }
        }
        public decimal IMLProperty {
            set {
                edtIMLProperty.EditValue = value;
            }
        }
        public decimal IMLOffshore {
            set {
                edtIMLOffshore.EditValue = value;
            }
        }
        /// <summary>
        /// Red marks an exceeded limit and light green one within it; the same rule holds for
        /// property and offshore.
        /// </summary>
        public bool IMLEquityExceeded {
            set {
                if (value)
                    edtIMLEquity.BackColor = System.Drawing.Color.Red;
                else
                    edtIMLEquity.BackColor = System.Drawing.Color.LightGreen;
            }
        }
        public bool IMLPropertyExceeded {
            set {
                if (value)
                    edtIMLProperty.BackColor = System.Drawing.Color.Red;
                else
                    edtIMLProperty.BackColor = System.Drawing.Color.LightGreen;
            }
        }
        public bool IMLOffshoreExceeded {
            set {
                if (value)
                    edtIMLOffshore.BackColor = System.Drawing.Color.Red;
                else
                    edtIMLOffshore.BackColor = System.Drawing.Color.LightGreen;
            }
        }
        /// <summary>
        /// Runs only for the current row's Fund; the button itself is shown only when
        /// AssetAllocationPerFundApplicable is true.
        /// </summary>
        void rpEdtFundName_ButtonClick(object sender, ButtonPressedEventArgs e) {
            Domain.Work.Funds.Fund current = obsFunds.Current as Domain.Work.Funds.Fund;
            if(ShowAssetAllocationGraph != null && current != null)
                ShowAssetAllocationGraph(current.Info.ContractGroupFundInfo.CoreFund);
        }
        public Func<IList<ChartPoint>> AssetAllocations {
            get; set;
        }
        /// <summary>
        /// Reloads the chart data each time the layout item is shown; unlike FundsChanging it
        /// leaves series visibility unchanged.
        /// </summary>
        void lciAssetAllocation_Shown(object sender, EventArgs e) {
            if (AssetAllocations == null)
                return;
            IList<ChartPoint> allocations = AssetAllocations();
            obsAssetAllocations.DataSource = allocations;
        }
    }
}
