/*
 * Holds the validation, state and default logic for a once-off payment agreement under a product.
 * Rule methods read the agreement's Info settings and walk up the parent chain (product, contract,
 * work item) to decide the minimum payment. Where Payment falls short, they raise it in place and
 * report an Information status on the Rule argument. State handlers set each transfer or
 * consolidation property's PropertyState from Info and the Included flag. Warning rules inspect
 * the guaranteed type of each fund to flag bond-only mixes. Defaults seeds the three local flags
 * from Info after the base defaults run.
 */
using System;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Properties;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Domain.Work.Agreements
{
    [AllowParent(typeof(Product))]
    public class SingleAgreement : Agreement
    {
		private bool _Consolidation;
		private bool _Transfer;
		private decimal? _TransferAmount;

		#region State

		/// <summary>
		/// Enabled unless Info overrides it, in which case an included agreement takes the Info
		/// state and an excluded one is disabled.
		/// </summary>
		[State("Consolidation")]
		public virtual void StateConsolidation(SingleAgreement sender, PropertyState e)
		{
			e.State = State.Enabled;

			if (Info.StateConsolidation != State.Enabled)
			{
				if (Included)
				{
					e.State = Info.StateConsolidation;
				}
				else
				{
					e.State = State.Disabled;
				}
			}

		}
		
		/// <summary>
		/// Only a Hidden Info state is passed through, and only while included; every other Info
		/// state yields Enabled.
		/// </summary>
		[State("Transfer")]
		public virtual void StateTransfer(SingleAgreement sender, PropertyState e)
		{
			if (Info.StateTransfer == State.Hidden)
			{
				if (Included)
				{
					e.State = Info.StateTransfer;
				}
				else
				{
					e.State = State.Disabled;
				}
			}
			else
			{
				e.State = State.Enabled;
			}
		}

		/// <summary>
		/// Same as Transfer, but also needs Transfer switched on before the Hidden Info state is
		/// passed through.
		/// </summary>
		[State("TransferAmount")]
		public virtual void StateTransferAmount(SingleAgreement sender, PropertyState e)
		{
			if (Info.StateTransfer == State.Hidden)
			{
				if (Included && Transfer)
				{
					e.State = Info.StateTransfer;
				}
				else
				{
                    e.State = State.Disabled;
				}
			}
			else
			{
				e.State = State.Enabled;
			}
		}

		#endregion

		#region Validate

		/// <summary>
		/// Returns without touching e or calling the base rule when the product, contract or work
		/// item parent is missing.
		/// </summary>
		public override void RuleValidMinMaxPayment(Agreement sender, Rule e)
		{
			Product product = GetParent<Product>();

			if (product == null)
			{
				return;
			}

            Contract contract = product.GetParent<Contract>();

			if (contract == null)
			{
				return;
			}

			WorkItem workItem = contract.GetParent<WorkItem>();

            if (workItem == null)
            {
                return;
            }

			// Counts included contracts on the work item other than this one; any such contract
			// can make the existing-contract minimum apply.
			int contracts = 0;

			foreach(Contract other in workItem.Contracts)
			{
				if (other.Included && other != contract)
				{
					contracts = contracts + 1;
				}
			}

			// Existing if a prior contract number was picked, or if Info opts in and at least one
			// other contract is included.
			bool existing = contract.ExistingContractNumberSelected || (contracts > 0 && Info.ApplyMinPaymentIfMultiplePayments);

			// For these two product codes the flag is replaced outright and depends only on a
			// non-empty existing contract number.
			if (product.Info.ProductCode.ToString() == "SA_LISP_UT_PRESPEN" || product.Info.ProductCode.ToString() == "SA_LISP_UT_PRESPROV")
			{
				existing = !string.IsNullOrEmpty(contract.ExistingContractNumber);
			}

                decimal minPayment = Info.GetMinPayment
                (
                    Info,
                    existing,
                    null, 
                    Included
                );

			// FirstOrDefault of each type; the as-cast leaves the variable null when no agreement
			// of that type exists or it is of another class.
			RecurringAgreement recurring = (from agr in product.Agreements where agr.Info.Type == AgreementType.OM_Recurring select agr).FirstOrDefault() as RecurringAgreement;

			SingleAgreement single = (from agr in product.Agreements where agr.Info.Type == AgreementType.OM_Single select agr).FirstOrDefault() as SingleAgreement;

			TransferAgreement transfer = (from agr in product.Agreements where agr.Info.Type == AgreementType.OM_Transfer select agr).FirstOrDefault() as TransferAgreement;

				// Looked up across the whole contract, not just this product, so a sibling
				// product's tax-free state can affect this minimum.
				InvestmentProduct invProduct = (from prd in contract.Products where
                                                    prd.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO
                                                    || prd.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF
                                                    select prd).FirstOrDefault() as InvestmentProduct; 

                Nullable<DateTime> dt = DateOfEntry;

                // The conditional binds after the && chain, so IsTaxFreeMaxed is only called when
                // the product is present, included and a date of entry exists.
                bool invProductTrxFull = invProduct != null && invProduct.Included && dt.HasValue ? invProduct.IsTaxFreeMaxed(dt.Value, true) : false;

                // Example: GetMinPayment returns 500 and the product is one of the three codes
                // with an included recurring agreement, so the minimum becomes 1000.
                if (((product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO
					|| product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LISP_TELRIVIO
					|| product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF) 
					&& recurring != null 
					&& recurring.Included) 
                    || (invProductTrxFull
                        && product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LISP_TELRIVIO))
				{
					minPayment = 1000;
				}

				// The next three blocks cover the transfer product with an included transfer plus
				// single only, recurring only, or both, each giving 1000.
				if (transfer != null
					&& transfer.Included
					&& single != null 
					&& single.Included 
                    && (recurring == null || !recurring.Included)
					&& product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF)
				{
					minPayment = 1000;
				}

				if (transfer != null
					&& transfer.Included
					&& recurring != null 
					&& recurring.Included && (single == null || !single.Included)
					&& product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF)
				{
					minPayment = 1000;
				}

				if (transfer != null
					&& transfer.Included
					&& single != null 
					&& single.Included && recurring != null && recurring.Included
					&& product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF)
				{
					minPayment = 1000;
				}

				// Requires single and recurring to be absent, not merely excluded, and a transfer
				// payment below 5000; it then forces both the minimum and the transfer payment to
				// 5000.
				if (transfer != null && transfer.Included 
					&& single == null 
					&& recurring == null 
					&& product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF
					&& transfer.Payment < 5000m && transfer.Payment != null)
				{

					if ((recurring == null || !recurring.Included) && (single == null || !single.Included) && transfer.Included 
						&& transfer.Payment < 5000m && transfer.Payment != null )
					{
						e.Status = Status.Information;
						e.Message = string.Format(Resources.agree_TFSATransferMinimum_Value, 5000m);
					}
					minPayment = 5000;
					transfer.Payment = 5000m;
				}

                // A null Payment compares false, so an empty payment is never filled in here.
                if (Payment < minPayment && Payment != null)
                {
                    if (Included)
                    {
                        e.Status = Status.Information;
                        // The bond wording, with its lower threshold, is used only for new
                        // contracts whose Info sets that threshold, and only outside the admin
                        // system.
                        if (!contract.ExistingContractNumberSelected &&
                            Info.MinPaymentNotFixedBondsOnly != null)
                        {

                            if (!EvvaRex.SalesGear.Reference.Shared.AdminSystem.IsAdminSystem)
                            {
                                e.Message = string.Format(Resources.agree_ValidMinSinglePaymentFixedBonds, Info.PaymentText,
                                    minPayment, Info.MinPaymentNotFixedBondsOnly ?? 0);
                            }
                            else
                            {
                                e.Message = string.Format(Resources.agree_ValidMinSinglePayment, Info.PaymentText,
                                    minPayment);
                            }
                        }
                        else
                        {
                            if (product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO
                                || product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LISP_TELRIVIO
                                ||
                                product.Info.ProductCode == EvvaRex.SalesGear.Reference.Shared.ProductCodes.SA_LIFE_TELRIVIO_TRF)
                            {
                                e.Message = string.Format(Resources.agree_MinSingleAgreePayment_TFSA, Info.PaymentText,
                                    minPayment);
                                if (recurring == null || !recurring.Included)
                                {
                                    e.Message += "\r\n" + string.Format(Resources.agree_MinSingleWithRegPayment_TFSA, 1000m);
                                }
                            }
                            else
                            {
                                e.Message = string.Format(Resources.agree_ValidMinSinglePayment, Info.PaymentText,
                                    minPayment);
                            }

                        }
                    }

                    // Clamped even when the agreement is excluded; only the message depends on
                    // Included. Example: Payment 800 with minimum 1000 becomes 1000.
                    Payment = minPayment;

                }


                // Raises a Payment change on the included recurring agreement so its own rules
                // re-run against the new single payment.
                if (recurring != null && recurring.Included)
                {
                    recurring.OnPropertyChanged("Payment");
                }

                // Runs after the clamp, so the base rule sees the adjusted Payment.
                base.RuleValidMinMaxPayment(sender, e);
        }

        /// <summary>
        /// With Transfer on, the payment may not be less than the amount transferred. Example:
        /// TransferAmount 3000 and Payment 2000 give Payment 3000.
        /// </summary>
        [Rule("TransferAmount", "Payment")]
		public virtual void RuleMinPaymentWithTransfer(SingleAgreement sender, Rule e)
		{
			if (Transfer && Payment < TransferAmount && Payment != null && TransferAmount != null)
			{
				e.Status = Status.Information;
				e.Message = string.Format(Resources.agree_MinPaymentWithTransfer, Info.PaymentText);

				Payment = TransferAmount;
			}
		}

		#endregion

		#region Warning

		/// <summary>
		/// Warns when bonds are present, phase-in is not Direct, and no fund has a non-bond
		/// guaranteed type.
		/// </summary>
		[Rule("PhaseIn")]
		[Extra("Included")]
		[CollectionRule("Funds", "Split")]
		public virtual void RuleFixedBondOnlyPhaseInDirect(object sender, Rule e)
		{
			e.Status = Status.OKWithoutErrors;

			if (!Included)
			{
				return;
			}

			if (GotBonds() && PhaseIn != EvvaRex.SalesGear.Domain.Work.Agreements.Info.PhaseIns.Direct)
			{
				// Becomes true as soon as one fund is not a bond; with no funds it stays false.
				bool category = false;

				foreach (Fund fund in Funds)
				{
					category = category || fund.Info.ContractGroupFundInfo.CoreFund.GuaranteedType != FundGuaranteedType.Bond;
				}

				if (!category)
				{
					e.Message = Resources.agree_FixedBondsPhaseIn;
					e.GroupTitle = Parent.ToString();
					e.Status = Status.Warning;
				}
			}
		}

		/// <summary>
		/// Warns when an included agreement pays by once-off debit order and holds bonds.
		/// </summary>
		[Rule("PaymentMethod")]
		[Extra("Included")]
        [CollectionRule("Funds", "Split")]
		public virtual void RuleFixedBondDebitOrder(object sender, Rule e)
		{
			e.Status = Status.OKWithoutErrors;

			if (!Included)
			{
				return;
			}

            if (PaymentMethod == EvvaRex.SalesGear.Domain.Work.Agreements.Info.PaymentMethodTypes.OnceOffDebitOrder && GotBonds())
			{
				e.Message = Resources.agree_FixedBondDebitOrder;
				e.GroupTitle = Parent.ToString();
				e.Status = Status.Warning;
			}
        }

        /// <summary>
        /// Warns only for new contracts, when Info sets the not-bonds-only minimum and the
        /// agreement is included with at least one fund.
        /// </summary>
        [Extra("Included", "Payment")]
        [CollectionRule("Funds", "Split")]
        public virtual void RuleNotFixedBondsOnly(object sender, Rule e)
        {
            e.Status = Status.OKWithoutErrors;

            // Also guarantees the threshold is non-null when read below outside the admin system.
            if (Info.MinPaymentNotFixedBondsOnly == null)
            {
                return;
            }

            if (!Included)
            {
                return;
            }

            if (Funds.Count <= 0)
            {
                return;
            }

            bool category = false;

            foreach (Fund fund in Funds)
            {
                category = category || fund.Info.ContractGroupFundInfo.CoreFund.GuaranteedType != FundGuaranteedType.Bond;
            }

            var contract = GetParent<Contract>();

            if (contract == null)
            {
                return;
            }

            // Since this returns for existing contracts, the GetMinPayment call below always gets
            // false for that argument.
            if (contract.ExistingContractNumberSelected)
            {

                return;
            }

            decimal minPayment = Info.GetMinPayment
                (
                    Info,
                    contract.ExistingContractNumberSelected,
                    null,
                    Included
                );

            // Outside the admin system the Info threshold applies; inside it a fixed 5000 is used.
            decimal lowestMin = !EvvaRex.SalesGear.Reference.Shared.AdminSystem.IsAdminSystem ? Info.MinPaymentNotFixedBondsOnly ?? 0 : 5000;

            // Mixed funds are tested against the lower threshold, bond-only holdings against the
            // full minimum. Example: mixed funds, threshold 2000, Payment 1500 warns.
            if ((category && Payment < lowestMin && Payment != null)                 
                || (!category && GotBonds() && (Payment < minPayment) && Payment != null))
            {
                e.Message = string.Format(Resources.agree_ValidMinSinglePaymentFixedBonds, Info.PaymentText, minPayment, Info.MinPaymentNotFixedBondsOnly);
                e.GroupTitle = Parent.ToString();
                e.Status = Status.Warning;
            }
        }

		#endregion

        /// <summary>
        /// Each setter goes through SetValue rather than assigning the field directly.
        /// </summary>
        public virtual bool Consolidation
        {
            get { return _Consolidation; }
            set { SetValue(ref _Consolidation, value); }
        }

		public virtual bool Transfer
		{
			get { return _Transfer; }
			set { SetValue(ref _Transfer, value); }
		}

		public virtual decimal? TransferAmount
		{
			get { return _TransferAmount; }
			set { SetValue(ref _TransferAmount, value); }
		}

		#region Defaults

		/// <summary>
		/// Base defaults run first so Info is settled before the local flags are read from it.
		/// </summary>
		public override void Defaults()
		{
			base.Defaults();
            Consolidation = Info.DefaultConsolidation;
            Transfer = Info.DefaultTransfer;
            // Reset to zero, not null, so the transfer rule's null check does not skip it.
            TransferAmount = 0;
		}

		#endregion
	} 
}
