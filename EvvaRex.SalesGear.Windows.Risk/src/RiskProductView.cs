/*
 * Shows and edits one risk product in DevExpress layout groups, grids and combo boxes, with lists
 * and callbacks supplied by a presenter through write-only properties. Activate binds the product,
 * its first recurring agreement and its life-covered role, recalculates it and records which
 * optional tabs apply. The Load handler then hides those groups, so the tab flags only take effect
 * if Activate runs before the form loads. DisableAll and Disabled lock the expandable panels, and
 * the Calculate button runs the presenter's GetPremium callback. The accelerator grid handlers
 * mask and lock the term and cease-age cells of whole-of-life accelerators.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;


using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Risk;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;


namespace EvvaRex.SalesGear.Windows.Risk
{
    public partial class RiskProductView : RiskProductSubjView, IRiskProductView
    {
        public SparseList<Role, PartyCore> LifeCovereds { set { sobsLifeCovereds.DataSource = value; } }

        /// <summary>
        /// Set from the subject in Activate and read in the Load handler; left false, the
        /// accelerators group is hidden.
        /// </summary>
        private bool showAcceleratorsTab = false;

        private bool showLoadingsTab = false;

        public string IndividualRatingLabel
        {
            get { return lciIRPRating.Text; }
            set { lciIRPRating.Text = value; }
        }

        public SparseList<RiskProduct, RiskProductInfo> Accelerators { set { sobsAccelerator.DataSource = value; } }

        public RiskProductView()
        {
            // Mono binds lblProduct's "Info.Name" at once, inside obsView's BeginInit, where .NET waits
            // for the handle: obsView knows its item type first, so the path resolves.
            obsView.DataSource = typeof(RiskProduct);
            InitializeComponent();
            rgCoverStyle.AddItems<CoverStyle>(CoverStyles.Items);

            // Formats the stand-alone amount as currency when it is not being edited.
            edtStandAlone.Properties.DisplayFormat.Format = new CurrencyFormatter();
            cbCoverStyles.AddItems<CoverStyle>(CoverStyles.Items);
        }

        public IEnumerable<IndividualRating> Ratings { set { cbIndividualRatingProgram.AddItems<IndividualRating>(value); } }

        public IEnumerable<CoverIncrease> ScheduledAnnualCoverIncreases { set { cbScheduledAnnualCoverIncrease.AddItems<CoverIncrease>(value); } }

        public IEnumerable<PremiumIncrease> CompulsoryAnnualCoverIncreases { set { cbCompAnnualPremiumIncrease.AddItems<PremiumIncrease>(value); } }

        public IEnumerable<Reason> ReasonsForCover { set { cbReasonForCover.AddItems<Reason>(value); } }

        public IEnumerable<WaitingPeriod> WaitingPeriods { set { cbWaitingPeriod.AddItems<WaitingPeriod>(value); } }

        public IEnumerable<ClaimPayment> ClaimPayments { set { cbClaimPayment.AddItems<ClaimPayment>(value); } }

        public IEnumerable<Frequency> Frequencies { set { cbPremiumFrequency.AddItems<Frequency>(value); } }

        /// <summary>
        /// Passes the flag to the base view and to each expandable panel. It then calls
        /// ResetBindings(false) on every binding source so bound controls reread their values;
        /// false signals a value change, not a schema change.
        /// </summary>
        public override void DisableAll(bool disabled)
        {
            base.DisableAll(disabled);
            eepView.DisableAll = disabled;
            eepParties.DisableAll = disabled;
            eepRiskPaymentAgreement.DisableAll = disabled;
            eepLifeCovered.DisableAll = disabled;
            eepAccelerators.DisableAll = disabled;
            
            obsView.ResetBindings(false);
            obsPersons.ResetBindings(false);
            obsLifeCovered.ResetBindings(false);
            obsRiskPaymentAgreement.ResetBindings(false);            
            sobsAccelerator.ResetBindings(false);
            sobsLifeCovereds.ResetBindings(false);
        }

        public override void Activate(RiskProduct subject)
        {
            // The caption is taken from subject.Info.Name, so Info and Name must be non-null here.
            Text = subject.Info.Name.ToString();
            base.Activate(subject);
            // Binds the first RecurringAgreement among the agreements. With none, the data source
            // is null and the payment agreement panel has nothing to show.
            obsRiskPaymentAgreement.DataSource = subject.Agreements.FirstOrDefault(n => n is RecurringAgreement) as RecurringAgreement;
            // The role is found by its type and then cast with as. If no role matches, or the
            // match is not a LifeCoveredRole, obsLifeCovered keeps whatever data source it had.
            LifeCoveredRole thisLifeCovered = (subject.Roles.FirstOrDefault(role => role.Info.Type == RoleType.LifeCovered) as LifeCoveredRole);
            if (thisLifeCovered != null)
                obsLifeCovered.DataSource = thisLifeCovered;

            showLoadingsTab = subject.Info.LoadingsAllowed;
            showAcceleratorsTab = subject.Info.AcceleratorsAllowed;
            // Only the layout item is hidden here; the accelerators group itself is hidden in the
            // Load handler.
            if (!showAcceleratorsTab)
            {
                lciAcceleratorLoadings.Visibility = LayoutVisibility.Never;
            }
            // The product is recalculated on activation, so Calculate starts disabled until the
            // presenter sets CalcButtonAvailable.
            subject.Calculate();
            btnCalculate.Enabled = false;
            // For a Term product the accelerator cover-term column is read-only; for any other
            // cover style it can be edited.
            if (subject.CoverStyle == CoverStyles.Term)
                gcAccCoverTerm.OptionsColumn.AllowEdit = false;
            else
                gcAccCoverTerm.OptionsColumn.AllowEdit = true;
        }

        // When launching from Main presenter we want to show the Accelerators tab instead of Product Details
        public bool ShowAccelerators { get; set; }
        private void tcgRiskProduct_Shown(object sender, EventArgs e)
        {
            if( ShowAccelerators == true)
                tcgRiskProduct.SelectedTabPageIndex = 1;
            else
                tcgRiskProduct.SelectedTabPageIndex = 0;
        }

        bool _Disabled;
        /// <summary>
        /// Unlike DisableAll, this also hides the Calculate item and stores the value for the
        /// getter. It neither calls the base view nor resets bindings.
        /// </summary>
        public bool Disabled
        {
            set
            {   
                lciCalculate.Visibility = value?LayoutVisibility.Never:LayoutVisibility.Always;
                eepView.DisableAll = value;
                eepParties.DisableAll = value;
                eepRiskPaymentAgreement.DisableAll = value;
                eepLifeCovered.DisableAll = value;
                eepAccelerators.DisableAll = value;
                _Disabled = value;
            }
            get
            {
                return _Disabled;
            }
        }

        public bool CalcButtonAvailable
        {
            set { btnCalculate.Enabled = value; }
        }

        /// <summary>
        /// Must be assigned before Calculate is clicked, because the click handler invokes it
        /// without a null check.
        /// </summary>
        public Action GetPremium { get; set; }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            GetPremium();
        }

        private void RiskProductView_Load(object sender, EventArgs e)
        {
            if (!showAcceleratorsTab)
            {
                lcgAccelerators.Visibility = LayoutVisibility.Never;                
            }
            if (!showLoadingsTab)
            {
                lcgLoadings.Visibility = LayoutVisibility.Never;      
            }
        }
        /// <summary>
        /// Each completed binding on the product source also refreshes the payment agreement
        /// panel's bindings, so that panel stays in step with the product.
        /// </summary>
        private void obsView_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            eepRiskPaymentAgreement.UpdateBinding();
        }

        private void gvAcceleratorDetails_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Rows are SparseEntry wrappers; rows whose Entity is null are drawn unchanged.
            RiskProduct riskProduct = (gvAcceleratorDetails.GetRow(e.RowHandle) as SparseEntry<RiskProduct, RiskProductInfo>).Entity;
            if (riskProduct != null)
            {
                // Columns are matched by their Name strings, so renaming either column stops this
                // masking. For example, a whole-of-life accelerator with a term of 10 shows grey
                // "N/A" in that cell while its bound value stays 10.
                if (e.Column.Name == "gcAccTerm" || e.Column.Name == "gcAccCeaseAge")
                {
                    if (riskProduct.CoverStyle == CoverStyles.WholeLife)
                    {
                        e.DisplayText = "N/A";
                        e.Appearance.ForeColor = SystemColors.GrayText;
                    }
                }
            }            
        }

        private void gvAcceleratorDetails_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var view = sender as GridView;
            // Editing is refused for rows whose entity is null. For whole-of-life rows it is
            // refused in the term and cease-age columns, while the other columns of those rows
            // stay editable.
            RiskProduct riskProduct = (view.GetFocusedRow() as SparseEntry<RiskProduct, RiskProductInfo>).Entity;

            if (riskProduct != null)
            {
                if ((view.FocusedColumn != null) && (riskProduct.CoverStyle == CoverStyles.WholeLife))
                {
                    if (view.FocusedColumn.Name == "gcAccTerm" || view.FocusedColumn.Name == "gcAccCeaseAge")
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Reached only for whole-of-life rows in other columns. For every other
                    // focused row, Cancel is left at its incoming value.
                    e.Cancel = false;
                }
            }
            else
            {
                e.Cancel =true;
            }            
        }
    }
}
