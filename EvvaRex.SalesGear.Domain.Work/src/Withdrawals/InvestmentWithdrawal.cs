/*
 * Manages a withdrawal taken from the funds of an investment product and keeps a per-fund
 * withdrawal list in step with the funds of the product's normal investment or retirement annuity
 * agreement. When the parent is initialized, it subscribes to that agreement's fund collection, so
 * each fund added, removed or cleared there is mirrored in FundWithdrawals. State methods decide
 * when the allocation type and the fund grid are shown. Rule methods check the allocation totals,
 * the fund count and the allowed allocation type. UpdateWithdrawalFunds runs before the totals are
 * checked and fills in splits for the two "equally across funds" types, with rules switched off
 * during the bulk change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Work.Funds;
using Fnds = EvvaRex.SalesGear.Domain.Work.Properties.Resources;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace EvvaRex.SalesGear.Domain.Work.Withdrawals
{
    /// <summary>
    /// Adds the fund selection and the way money is split across the selected funds to the base
    /// withdrawal.
    /// </summary>
    [AllowParent]
    public class InvestmentWithdrawal : Withdrawal
    {
        /// <summary>
        /// Backing store for FundWithdrawals. It holds one entry per agreement fund that allows
        /// withdrawal, because AddFund does not add a second entry for a fund already present.
        /// </summary>
        private IEntityCollection<FundWithdrawal> _FundWithdrawals;
        private FundAllocationType _FundAllocationType;

        #region StateMethods
        /// <summary>
        /// Set the State of the FundAllocationType.
        /// </summary>
        [State("FundAllocationType")]
        public virtual void StateFunds(InvestmentWithdrawal sender, PropertyState e)
        {
            //// If included funds are not auto allocated, show the fund allocation.
            if (Included && Info.StateFundAllocationType == State.Visible)
            {
                // The fund allocation type is visible only while the withdrawal is included and
                // the info says it may be shown. In every other case it falls through to Hidden.
                e.State = State.Visible;
                return;
            }

            e.State = State.Hidden;
        }

        /// <summary>
        /// Set the State of the FundAllocation grid(FundWithdrawals).
        /// </summary>
        [State("FundWithdrawals")]
        public virtual void StateFundGrid(InvestmentWithdrawal sender, PropertyState e)
        {
            // Starts hidden, so every early return below leaves the grid hidden.
            e.State = State.Hidden;

            if (!Included)
            {
                return;
            }

            // Only the two "specific funds" types let the user edit per-fund values. With an
            // "equally across funds" type, the splits are filled in by UpdateWithdrawalFunds
            // instead.
            if (FundAllocationType == FundAllocationTypes.VoluntarySpecificFunds || FundAllocationType == FundAllocationTypes.CompulsorySpecificFunds)
            {
                InvestmentProduct investmentProduct = GetParent<InvestmentProduct>();

                if (investmentProduct == null)
                {
                    return;
                }

                Agreement agreement = investmentProduct.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.NormalInvestment || agr.Info.Type == AgreementType.RetirementAnnuity);

                if (agreement == null)
                {
                    return;
                }

                // The grid becomes updatable only when the agreement has funds and at least one of
                // them has produced a FundWithdrawal.
                if (agreement.Funds.Count > 0 && FundWithdrawals.Count > 0)
                {
                    e.State = State.Updatable;
                    e.Description = Fnds.withdrawal_StateFundGrid;
                }
            }
        }
        #endregion

        #region RuleMethods
        /// <summary>
        /// Ensure valid total allocation for 'Equally across funds'.
        /// </summary>
        [CollectionRule("FundWithdrawals", "Included", "Split", "Amount")]
        [Extra("Included", "FundAllocationType", "AllocationType", "Amount", "Percentage")]
        public virtual void RuleValidFundAllocation(object sender, Rule e)
        {
            // Set while the equal-split helpers change funds in bulk, so this rule does not run
            // against half-updated splits.
            if (SkipRules)
            {
                return;
            }

            e.Status = Status.Valid;

            if (!Included)
            {
                return;
            }

            // Avoid exception
            if (FundWithdrawals.Count == 0)
            {
                return;
            }

            // Update the funds.
            UpdateWithdrawalFunds();

            // For compulsory equal allocation, the splits were just copied from the agreement's
            // funds, so no total check follows.
            if (FundAllocationType == FundAllocationTypes.CompulsoryEquallyAcrossFunds)
            {
                return;
            }

            // Get total percentage split.
            decimal? totalSplitPerc = 0;
            bool errorFundZero = false;
            foreach (FundWithdrawal fundWithdrawal in FundWithdrawals)
            {
                // Each included fund adds either its Split (percentage types) or its Amount
                // (AmountPerFrequency) to the running total. A fund contributing zero sets
                // errorFundZero.
                switch (AllocationType.Id)
                {
                    case "PercentageOfFund":
                    case "AnnualIncomePercent":
                    case "AnnualIncomeAmount":
                        if (fundWithdrawal.Included)
                        {
                            totalSplitPerc = totalSplitPerc + fundWithdrawal.Split;
                            if (fundWithdrawal.Split == 0)
                            {
                                errorFundZero = true;
                            }
                        }

                        break;
                    case "AmountPerFrequency":
                        if (fundWithdrawal.Included)
                        {
                            totalSplitPerc = totalSplitPerc + fundWithdrawal.Amount;
                            if (fundWithdrawal.Amount == 0)
                            {
                                errorFundZero = true;
                            }                            
                        }

                        break;

                    default:
                        break;
                }
            }

            // isValid is set when the total misses its target. A set flag makes the rule Invalid
            // below.
            bool isValid = false;
            string errMsg = "";
            string errMsgZero = "";
            switch (AllocationType.Id)
            {
                case "PercentageOfFund":
                case "AnnualIncomePercent":
                case "AnnualIncomeAmount":
                    // Example: two included funds with splits 60 and 30 give 90. Because 90 is not
                    // 100, the flag is set and the total-percent message is used.
                    if (totalSplitPerc != 100)
                    {
                        isValid = true;
                    }

                    errMsg = string.Format(Fnds.withdrawal_ValidTotalFundPercent, Info.ErrMsgTxt);
                    errMsgZero = string.Format(Fnds.withdrawal_FundPercentZero, Info.ErrMsgTxt);
                    break;
                case "AmountPerFrequency":
                    // Example: with Amount 1000, fund amounts 600 and 400 sum to 1000 and pass the
                    // total check. If one of them were 0 instead, the zero-fund message would
                    // apply.
                    if (totalSplitPerc != Amount)
                    {
                        isValid = true;
                    }

                    errMsg = string.Format(Fnds.withdrawal_ValidTotalFundAmount, Info.ErrMsgTxt, Amount);
                    errMsgZero = string.Format(Fnds.withdrawal_FundAmountZero, Info.ErrMsgTxt);
                    break;

                default:
                    break;
            }

            // A wrong total takes precedence over a zero fund, so when both apply, only the total
            // message is shown.
            if (isValid || errorFundZero)
            {
                e.Status = Status.Invalid;
                e.GroupTitle = Parent.ToString();
                if (isValid)
                {
                    e.Message = errMsg;
                }
                else
                {
                    e.Message = errMsgZero;
                }                
            }
        }

        /// <summary>
        /// Runs when Included changes. It turns the withdrawal off for voluntary money when the
        /// product also has an included annuity agreement.
        /// </summary>
        [Rule("Included")]
        public virtual void RuleNoWithdrawalsAllowed(object sender, Rule e)
        {
            InvestmentProduct investmentProduct = GetParent<InvestmentProduct>();

            if (investmentProduct != null && investmentProduct.SourceOfMoney == SourceOfMonies.Voluntary && Included)
            {
                Agreement annuity = investmentProduct.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Annuity);

                if (annuity != null && annuity.Included)
                {
                    // Clears Included itself and reports Reset with a message naming this
                    // withdrawal and the annuity payment.
                    Included = false;
                    e.Status = Status.Reset;
                    e.Message = string.Format(Fnds.withdrawal_NoWithdrawals, Info.DomainName, annuity.Info.PaymentName);
                }
            }
        }

        [Extra("Included")]
        public virtual void RuleNoWithdrawalFunds(object sender, Rule e)
        {
            // Valid by default. The rule fails only when the withdrawal is included and the
            // agreement has funds but none of them produced a FundWithdrawal, for example because
            // no fund allows withdrawal.
            e.Status = Status.Valid;
            InvestmentProduct investmentProduct = GetParent<InvestmentProduct>();

            if (investmentProduct == null)
            {
                return;
            }

            //// Function withdrawal is now inclusive. When checked ensure that at least one fund is selected.
            if (Included)
            {
                Agreement agreement = investmentProduct.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.NormalInvestment || agr.Info.Type == AgreementType.RetirementAnnuity);

                if (agreement != null && agreement.Funds.Count > 0 && FundWithdrawals.Count == 0)
                {
                    e.Status = Status.Invalid;
                    // The message wording depends on whether the product's money is voluntary or
                    // compulsory.
                    if (investmentProduct.SourceOfMoney == SourceOfMonies.Voluntary)
                    {
                        e.Message = Fnds.withdrawal_NoWithdrawalFunds_Voluntary;
                    }
                    else
                    {
                        e.Message = Fnds.withdrawal_NoWithdrawalFunds_Compulsory;
                    }
                }
            }
        }

        [Extra("Included", "FundAllocationType")]
        public virtual void RuleNoProportionate(object sender, Rule e)
        {
            // Applies only to compulsory money with a normal investment or retirement annuity
            // agreement. Any other case stays valid.
            e.Status = Status.Valid;
            InvestmentProduct investmentProduct = GetParent<InvestmentProduct>();

            if (investmentProduct == null)
            {
                return;
            }

            //// Voluntary may select any funds.
            if (investmentProduct.SourceOfMoney == SourceOfMonies.Voluntary)
            {
                return;
            }

            Agreement agreement = investmentProduct.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.NormalInvestment || agr.Info.Type == AgreementType.RetirementAnnuity);

            if (agreement == null)
            {
                return;
            }

            //// Fund withdrawal: when at least one fund but not all funds are included, only specific funds are allowed.
            if (agreement.Funds.Count > 0 && FundWithdrawals.Count != 0 && agreement.Funds.Count > FundWithdrawals.Count)
            {
                if (FundAllocationType == FundAllocationTypes.CompulsoryEquallyAcrossFunds)
                {
                    e.Status = Status.Invalid;
                    e.Message = Fnds.withdrawal_SpecificFundsOnly;
                }
            }
        }
        #endregion

        #region ClientMethods
        /// <summary>
        /// Calls the base first, then hooks FundsChanged to the agreement's fund collection. The
        /// product is dereferenced without a null check, so a Product parent is expected here.
        /// </summary>
        protected override void OnParentInitialized()
        {
            base.OnParentInitialized();

            Product product = GetParent<Product>();

            // Subscribe to fund collection Changed.
            Agreement agreement = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.NormalInvestment || agr.Info.Type == AgreementType.RetirementAnnuity);
            if (agreement != null)
            {
                agreement.Funds.CollectionChanged += FundsChanged;
            }
        }
        #endregion

        #region PersisteredProperties
        /// <summary>
        /// A list of the funds that will be withdrawn from.
        /// </summary>
        public virtual IEntityCollection<FundWithdrawal> FundWithdrawals
        {
            get { return GetValue(ref _FundWithdrawals); }
            set { SetValue(ref _FundWithdrawals, value); }
        }

        /// <summary>
        /// The way the funds will be withdrawn.
        /// </summary>
        public virtual FundAllocationType FundAllocationType
        {
            get { return _FundAllocationType; }
            set { SetValue(ref _FundAllocationType, value); }
        }
        #endregion

        #region MethodAbstratcs
        /// <summary>
        /// Only the two "equally across funds" types are handled. For the specific-funds types, the
        /// user's splits and amounts are left as entered.
        /// </summary>
        public virtual void UpdateWithdrawalFunds()
        {
            if (FundAllocationType == FundAllocationTypes.VoluntaryEquallyAcrossFunds)
            {
                ApplyVoluntaryFundSplitEquallyAcrossWithdrawals();
            }
            else if (FundAllocationType == FundAllocationTypes.CompulsoryEquallyAcrossFunds)
            {
                ApplyCompulsoryFundSplitEquallyAcrossWithdrawals();
            }
        }

        private void ApplyCompulsoryFundSplitEquallyAcrossWithdrawals()
        {
            // Switches rules off and includes every fund before the splits change.
            // SwitchRulesOnWithdrawalFundsOn restores the rules afterwards.
            SwitchRulesOnWithdrawalFundsOffAndIncludeAllFunds();

            Product product = GetParent<Product>();

            if (product == null)
            {
                return;
            }

            Agreement agreement = product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.NormalInvestment || agr.Info.Type == AgreementType.RetirementAnnuity);

            foreach (IFund withdrawalFund in FundWithdrawals)
            {
                // Matches a withdrawal fund to the agreement fund with the same core fund and
                // copies that fund's split. Withdrawal funds with no match keep their current
                // split.
                Fund fund = agreement.Funds.FirstOrDefault(fnd => fnd.Info.ContractGroupFundInfo.CoreFund == (Domain.Work.Funds.Info.CoreFundInfo)withdrawalFund.CoreFundInfo);
                if (fund != null)
                {
                    withdrawalFund.FundSplit.Split = fund.Split;
                }
            }

            SwitchRulesOnWithdrawalFundsOn();
        }

        /// <summary>
        /// Sets SkipRules on this withdrawal and on each fund withdrawal. Funds are only ever
        /// switched to Included here, never excluded.
        /// </summary>
        private void SwitchRulesOnWithdrawalFundsOffAndIncludeAllFunds()
        {
            this.SkipRules = true;
            foreach (FundWithdrawal withdrawFund in FundWithdrawals)
            {
                //// We only want to include all funds. We can not be sure to include and exclude funds.
                if (!withdrawFund.Included)
                {
                    withdrawFund.Included = true;
                }

                withdrawFund.SkipRules = true;
            }
        }

        /// <summary>
        /// Clears SkipRules on the fund withdrawals first and then on this withdrawal, reversing
        /// the order used when switching them off.
        /// </summary>
        private void SwitchRulesOnWithdrawalFundsOn()
        {
            foreach (FundWithdrawal withdrawFund in FundWithdrawals)
            {
                withdrawFund.SkipRules = false;
            }

            this.SkipRules = false;
        }

        private void ApplyVoluntaryFundSplitEquallyAcrossWithdrawals()
        {
            SwitchRulesOnWithdrawalFundsOffAndIncludeAllFunds();
            // Passes the fund count, the withdrawal Amount (0 when null), the decimals allowed for
            // fund amounts and whether allocation is by amount per frequency to the shared
            // equal-split helper.
            General.SplitAllocationsEquallyAcrossFunds(FundWithdrawals.Cast<IFund>(), FundWithdrawals.Count, Amount ?? 0, Info.FundAmountDecimals, AllocationType == AllocationTypes.AmountPerFrequency);
            SwitchRulesOnWithdrawalFundsOn();
        }

        /// <summary>
        /// The collection of funds on the agreements has changed, refresh the available funds.
        /// </summary>
        private void FundsChanged(object sender, EntityCollectionChangedEventArgs e)
        {
            // Mirrors a change in the agreement's fund collection into FundWithdrawals. The
            // changed item is read as a Fund before the change type is examined.
            Fund fund = e.ChangedItem as Fund;

            switch (e.ChangeType)
            {
                case EntityCollectionChangeType.Added:
                    AddFund(fund);
                    break;
                case EntityCollectionChangeType.Removed:
                    RemoveFund(fund);
                    break;
                case EntityCollectionChangeType.Cleared:
                    ClearFunds();
                    break;
            }

            // Raises a change for Included, which several rules here are tagged with, so the
            // fund-count checks see the updated collection.
            OnPropertyChanged("Included");
        }

        public virtual bool WithdrawalAllowedFromFund(Fund fund)
        {
            // Whether a fund may be withdrawn from comes from its contract group fund info.
            // AddFund uses this to leave non-withdrawable funds out of the list.
            return fund.Info.ContractGroupFundInfo.AllowWithdrawal;
        }

        /// <summary>
        /// Adds a fund, not selected, to the collection of funds available.
        /// </summary>
        /// <param name="fund">The fund to be added.</param>
        public virtual FundWithdrawal AddFund(Fund fund)
        {
            // Looks for an existing entry by Fund reference, so a fund is never added twice. It
            // returns the existing entry, a new one, or null when the fund is absent and does not
            // allow withdrawal.
            FundWithdrawal fundWithdrawalExist = FundWithdrawals.FirstOrDefault(fwd => fwd.Fund == fund);
            if (fundWithdrawalExist == null && WithdrawalAllowedFromFund(fund))
            {
                // The new entry is resolved from the IoC container and linked to the fund. Its
                // defaults are applied only after it has been added to the collection.
                fundWithdrawalExist = IocContainer.Resolve<FundWithdrawal>();
                fundWithdrawalExist.Fund = fund;
                FundWithdrawals.Add(fundWithdrawalExist);
                FundWithdrawalDefaults(fundWithdrawalExist);
            }

            return fundWithdrawalExist;
        }

        public virtual void UnselectFund(Fund fund)
        {
            // Keeps the entry in the list and only marks it not included. RemoveFund is the method
            // that drops it.
            FundWithdrawal fundWithdrawalExist = FundWithdrawals.FirstOrDefault(fw => fw.Fund == fund);
            if (fundWithdrawalExist != null)
            {
                fundWithdrawalExist.Included = false;
            }
        }

        /// <summary>
        /// Removes a fund from the collection of funds available.
        /// </summary>
        /// <param name="fund">The fund to be removed.</param>
        public virtual void RemoveFund(Fund fund)
        {
            FundWithdrawal fundWithdrawalExist = FundWithdrawals.FirstOrDefault(fwd => fwd.Fund == fund);
            if (fundWithdrawalExist != null)
            {
                FundWithdrawals.Remove(fundWithdrawalExist);
            }
        }

        /// <summary>
        /// Clears the list of funds.
        /// </summary>
        public virtual void ClearFunds()
        {
            FundWithdrawals.Clear();
        }

        /// <summary>
        /// Intialise the default values for the fund withdrawal.
        /// </summary>
        public virtual void FundWithdrawalDefaults(FundWithdrawal fund)
        {
            // New entries start included with zero split and amount. Until the user or an
            // equal-split routine fills them in, RuleValidFundAllocation reports them as zero
            // funds.
            fund.Included = true;
            fund.Split = 0;
            fund.Amount = 0;
        }
        #endregion

        #region Defaults
        /// <summary>
        /// Loads the information from the InvestmentWithdrawalInformation object.
        /// </summary>
        public override void Defaults()
        {
            base.Defaults();

            // Set the default FundAllocationType.
            FundAllocationType = Info.DefaultFundAllocationType;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Instantiates a new instance of the <see cref="InvestmentWithdrawal"/> class.
        /// </summary>
        public InvestmentWithdrawal()
            : base()
        {
        }

        #endregion
    }
}
