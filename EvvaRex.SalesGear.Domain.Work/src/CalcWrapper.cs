/*
 * Turns the domain's contracts, products, agreements, funds and intermediaries into inputs for the
 * static calculator classes Expenses, General, Projections and GuaranteedProjections, and returns
 * their amounts, percentages and projections. Private converters keep only included funds,
 * remunerations and withdrawals, and ConvertAgreementToCalcAgreementDetails builds one parameter
 * object per included agreement, which GenerateListOfAgreements gathers for every product-level
 * call. Most agreement-level methods start from CalcNettInvestment, which pulls in the single or
 * scheduled upfront admin fee and the upfront remuneration fee. The CMA percentage, money-market
 * amount and fund allocations are built on that net amount in turn. Nothing is cached, so each
 * call recomputes the whole chain from the objects it is given, and missing payments and fund
 * values are read as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using AgreementType = EvvaRex.SalesGear.Reference.Shared.AgreementType;
using Frequencies = EvvaRex.SalesGear.Reference.Shared.Frequencies;
using InvestmentInputParameters = EvvaRex.SalesGear.Calculators.InvestmentInputParameters;
using InvestmentProduct = EvvaRex.SalesGear.Domain.Work.Products.InvestmentProduct;
using InvestmentWithdrawal = EvvaRex.SalesGear.Domain.Work.Withdrawals.InvestmentWithdrawal;
using CalcAgreementDetails = EvvaRex.SalesGear.Calculators.CalcAgreementDetails;
using RecurringAgreement = EvvaRex.SalesGear.Domain.Work.Agreements.RecurringAgreement;
using SingleAgreement = EvvaRex.SalesGear.Domain.Work.Agreements.SingleAgreement;
using TransferAgreement = EvvaRex.SalesGear.Domain.Work.Agreements.TransferAgreement;
using TransferInvestmentInputParameters = EvvaRex.SalesGear.Calculators.TransferInvestmentInputParameters;
using DateTime = System.DateTime;
using Convert = System.Convert;

namespace EvvaRex.SalesGear.Domain.Work
{
    /// <summary>
    /// Every member is static and the only fields are two constants, so methods can be called in
    /// any order without setup. Results depend only on the arguments and the objects reachable from
    /// them at the time of the call.
    /// </summary>
    public static class CalcWrapper
    {
        /// <summary>
        /// Passing no guarantee type keeps every fund of the agreement, in a fresh list.
        /// </summary>
        private static IList<IFund> ConvertFunds(Agreement agreement)
        {
            return ConvertFunds(agreement, null);
        }

        /// <summary>
        /// A null guarantee type keeps every fund. Otherwise only funds of that guaranteed type are
        /// kept. The list is always new, so callers may change it without touching the agreement.
        /// </summary>
        private static IList<IFund> ConvertFunds(Agreement agreement, FundGuaranteedType? guaranteeType)
        {
            IList<IFund> converted = new List<IFund>();
            foreach (var fund in agreement.Funds)
            {
                // The || short-circuits, so the ICoreFund cast only runs when a guarantee type is
                // given. With a type given, a fund that does not implement ICoreFund makes the
                // cast throw InvalidCastException.
                if (guaranteeType == null || ((ICoreFund)fund).CoreFundInfo.GuaranteedType == guaranteeType.Value)
                {
                    // The list is new, but its items are the agreement's own fund objects, so
                    // changes made through them reach the agreement.
                    converted.Add(fund);
                }
            }
            return converted;
        }

        /// <summary>
        /// This returns the included fund withdrawals of the first included investment withdrawal
        /// that has any fund withdrawals. It returns null, not an empty sequence, when none
        /// qualifies. The query is deferred, so it sees later changes to the Included flags.
        /// </summary>
        private static IEnumerable<IFund> ConvertWithdrawalFunds(InvestmentProduct product)
        {
            // The counter starts at -1 so that the first increment makes it 0, the index of the
            // first withdrawal.
            int withdrawalCounter = -1;
            if (product.Withdrawals.Count > 0)
            {
                foreach (Withdrawal w in product.Withdrawals)
                {
                    withdrawalCounter++;
                    if (w is InvestmentWithdrawal && w != null && w.Included)
                    {
                        // Indexing by the loop counter yields the same item as w. The counter is
                        // kept in step by incrementing it before every check.
                        InvestmentWithdrawal investmentWithdrawal = (InvestmentWithdrawal) product.Withdrawals[ withdrawalCounter];
                        // An included investment withdrawal with no fund withdrawals is passed
                        // over, and the scan goes on to the next withdrawal.
                        if (investmentWithdrawal.FundWithdrawals.Count > 0)
                        {
                            // When a withdrawal qualifies but all of its fund withdrawals are
                            // excluded, the caller gets an empty sequence here, not null.
                            return from fund in investmentWithdrawal.FundWithdrawals
                                   where fund.Included
                                   select fund;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Only included remunerations are passed on. The query is deferred and is evaluated when
        /// the calculator enumerates it.
        /// </summary>
        private static IEnumerable<IRemuneration> ConvertRemunerations(Agreement agreement)
        {
            return from rem in agreement.Remunerations
                   where rem.Included
                   select rem;
        }

        private const decimal UpfrontRemunerationFeeAdminScale = 0m;
        private const decimal UpfrontAdminFeeAdminScale = 0m;

        /// <summary>
        /// Gives the upfront remuneration amount that CalcNettInvestment,
        /// CalcNettInvestmentExcludingBonds and NettFundInvestmentAmount take off the payment. Only
        /// the percentage is chosen here. The payment, the product code and a fixed zero first
        /// argument go to the calculator as they are.
        /// </summary>
        public static decimal UpfrontRemunerationFeeAmount(Agreement agreement, Product product)
        {
            Remuneration upfrontRemSchd = null;
            decimal remPerc = 0;
            // Transfer products take the as-and-when remuneration and its calculated percentage.
            // All other products take the upfront fee's entered percentage. Only the first
            // matching remuneration is used, and when there is none the percentage is 0.
            if (product.Info.ProductCode == ProductCodes.SA_LIFE_FLEXINV_TRANSFER_GCF ||
                product.Info.ProductCode == ProductCodes.SA_LIFE_FLEXINV_TRANSFER_MAT ||
                product.Info.ProductCode == ProductCodes.SA_LIFE_FLEXINV_TRANSFER_RA)
            {
                upfrontRemSchd = agreement.Remunerations.FirstOrDefault(rem => rem.Code == RemunerationCodes.AsAndWhenRemuneration);
                // The ?? binds tighter than ?:, so it applies inside the false branch. A
                // remuneration that is found but has no calculated percentage therefore also gives
                // 0.
                remPerc = upfrontRemSchd == null ? 0 : upfrontRemSchd.CalculatedPercentage ?? 0;
            }
            else
            {
                upfrontRemSchd = agreement.Remunerations.FirstOrDefault(rem => rem.Code == RemunerationCodes.UpfrontRemunerationFee);
                // Unlike the transfer branch, this reads the entered Percentage, not the
                // CalculatedPercentage.
                remPerc = upfrontRemSchd == null ? 0 : upfrontRemSchd.Percentage ?? 0;
            }

            // A missing payment is passed as 0.
            return Expenses.CalcUpfrontRemunerationAmount(0.0M, remPerc, agreement.Payment ?? 0.0M, product.Info.ProductCode);
        }

        /// <summary>
        /// The net investment is the payment with the admin fee and the upfront remuneration fee
        /// taken off, as General.CalcNettInvestmentAmount combines them. The agreement passed in
        /// only chooses which fee method runs. Both fee methods look up the product's first
        /// included single or recurring agreement themselves, not the agreement given here.
        /// </summary>
        public static decimal CalcNettInvestment(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement)
        {
            // The admin fee depends on the agreement kind. A single agreement takes the single
            // fee, and any other kind takes the recurring share of the scheduled fee.
            decimal adminFeeAmount = agreement is SingleAgreement
                                         ? CalcUpfrontAdminFeeAmountSingle(intermediary, contract, product)
                                         : CalcUpfrontAdminFeeAmountScheduled(intermediary, contract, product);
            return General.CalcNettInvestmentAmount(agreement.Payment ?? 0.0M, adminFeeAmount, UpfrontRemunerationFeeAmount(agreement, product));
        }
        
        /// <summary>
        /// Straight pass-through. The caller supplies the net investment, and no domain object is
        /// read.
        /// </summary>
        public static decimal CalcFrequentialSafeIncomeAmount(decimal nettInvestment, decimal safeIncomePerc, Frequency freq)
        {
            return General.CalcFrequentialSafeIncomeAmount(nettInvestment, safeIncomePerc, freq);
        }

        /// <summary>
        /// Unlike CalcNettInvestment, this always takes the single admin fee, whatever kind the
        /// agreement is. The bond amount comes from every fund of the agreement together with the
        /// upfront fee's entered percentage.
        /// </summary>
        public static decimal CalcNettInvestmentExcludingBonds(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement primaryAgreement)
        {
            Remuneration upfrontRemFee = null;
            upfrontRemFee = primaryAgreement.Remunerations.FirstOrDefault(rem => rem.Code == RemunerationCodes.UpfrontRemunerationFee);
            decimal upfrontFee = CalcUpfrontAdminFeeAmountSingle(intermediary, contract, product);
            IList<IFund> funds = ConvertFunds(primaryAgreement);
            // A missing upfront remuneration fee, or one with no percentage, sends 0 as the
            // percentage into the bond calculation.
            decimal amtInBonds = General.CalcNettInvestmentIntoBonds(funds, upfrontRemFee == null ? 0 : upfrontRemFee.Percentage ?? 0);
            return General.CalcNettInvestmentAmountExcludingBonds(primaryAgreement.Payment ?? 0.0M, upfrontFee, UpfrontRemunerationFeeAmount(primaryAgreement, product), amtInBonds);
        }

        /// <summary>
        /// Every fund of the agreement is passed, with no guarantee filter, together with the
        /// product info and the contract's brand type.
        /// </summary>
        public static decimal CalcTrailSizeBonusForFundsPerc(Contract contract, Product product, Agreement agreement, decimal nettInvestmentAvailableToFundsAmount)
        {
            return Expenses.CalcTrailSizeBonusForFundsPercentage(nettInvestmentAvailableToFundsAmount, ConvertFunds(agreement), product.Info, contract.Info.Brand.Type);
        }

        /// <summary>
        /// The year number is passed through unchecked. What range it may take rests with the
        /// calculator.
        /// </summary>
        public static decimal CalcTrailDurationBonusPerc(Contract contract, Product product, int whichYear)
        {
            return Expenses.CalcTrailDurationBonusPercentage(contract.Info.Brand.Type, product.Info, whichYear);
        }

        /// <summary>
        /// The fee is based on this agreement's payment and the contract's existing fund value,
        /// with either read as 0 when missing.
        /// </summary>
        public static decimal CalcTrailAdminFeeAmount(Contract contract, Product product, Agreement agreement)
        {
            return Expenses.CalcTrailAdminFeeAmount(agreement.Payment ?? 0.0M, contract.ExistingFundValue ?? 0.0M, product.Info, contract.Info.Brand.Type);
        }

        /// <summary>
        /// The amount is expected to come from CalcTrailAdminFeeAmount with the same agreement and
        /// contract, as NettFundInvestmentAmount does, so that both sides rest on the same payment
        /// and fund value.
        /// </summary>
        public static decimal CalcTrailAdminFeePerc(Agreement agreement, decimal trailAdminFeeAmount, Contract contract)
        {
            return Expenses.CalcTrailAdminFeePercentage(trailAdminFeeAmount, agreement.Payment ?? 0.0M, contract.ExistingFundValue ?? 0.0M);
        }

        /// <summary>
        /// Unlike CalcTrailChannelFeePerc, this also hands the sales office channel to the
        /// calculator. Both pass the trail and maximum trail percentages as given.
        /// </summary>
        public static decimal CalcTotalTrailRemunerationFeePerc(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement, decimal trailRemunerationPercentage, decimal maxTrailRemunerationPercentage)
        {
            return Expenses.CalcTotalTrailRemunerationPercentage(trailRemunerationPercentage, maxTrailRemunerationPercentage,
                                                                 intermediary.SalesOffice.Channel, agreement.Payment ?? 0.0M, contract.ExistingFundValue ?? 0.0M, product.Info, contract.Info.Brand.Type);
        }

        /// <summary>
        /// Same inputs as the total trail remuneration percentage, except that no channel is
        /// passed.
        /// </summary>
        public static decimal CalcTrailChannelFeePerc(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement, decimal trailRemunerationPercentage, decimal maxTrailRemunerationPercentage)
        {
            return Expenses.CalcTrailChannelFeePercentage(trailRemunerationPercentage, maxTrailRemunerationPercentage,
                agreement.Payment ?? 0.0M, contract.ExistingFundValue ?? 0.0M, product.Info, contract.Info.Brand.Type);
        }

        /// <summary>
        /// This works in two steps. A monthly phase-in amount is derived from the money-market
        /// amount and the schedule's month count, and then the fund's phase-in allocation
        /// percentage is applied to that monthly amount.
        /// </summary>
        public static decimal CalcPhaseInAmountAllocationPerFund(decimal fundAllocPhaseInPercentage, decimal moneyMarketAmount, Agreements.Info.PhaseIn phaseInSchedule)
        {
            decimal monthlyPhaseInAmount = General.CalcMonthlyPhaseInAmount(moneyMarketAmount, phaseInSchedule.NumberOfMonths);
            return General.CalcPhaseInFundAllocationAmount(monthlyPhaseInAmount, fundAllocPhaseInPercentage);
        }

        /// <summary>
        /// The caller supplies the trail admin fee percentage and the net investment here.
        /// GetCashManagementAccountExpensePerc works both out itself. The trail remuneration
        /// percentage is accepted but not passed on.
        /// </summary>
        public static decimal CalcCashManagementAccountExpensePerc(Intermediary.Intermediary intermediary, Agreement agreement, Contract contract, Product product, decimal trailAdminFeePercentage, decimal trailRemunerationPercentage, decimal nettInvestmentAmount)
        {
            return Expenses.CalcCashManagementAccountExpensePercentage(trailAdminFeePercentage, ConvertRemunerations(agreement),
                                                                       ConvertFunds(agreement), intermediary.SalesOffice.Channel,
                                                                       agreement.Payment ?? 0.0M, contract.ExistingFundValue ?? 0.0M, product.Info,
                                                                       contract.Info.Brand.Type, nettInvestmentAmount);
        }

        /// <summary>
        /// The territory is the first parameter here but the last argument of the calculator call,
        /// so argument order matters when this is changed.
        /// </summary>
        public static decimal CalcUpfrontUnitTrustFeeAmount(Territory fundTerritory, decimal trustRatePercentage, decimal fundAllocationAmount)
        {
            return Expenses.CalcUpfrontUnitTrustFeeAmount(trustRatePercentage, fundAllocationAmount, fundTerritory);
        }

        /// <summary>
        /// Pass-through. The selected funds go to the calculator unfiltered.
        /// </summary>
        public static decimal MaxCalcUpfrontUnitTrustFeeAmount(IProductCode prodCode, FundGroups fundGroup, decimal premiumAfterCharges, Territory territory, IEnumerable<IFund> selectedFunds)
        {
            return Expenses.MaxCalcUpfrontUnitTrustFeeAmount(prodCode, fundGroup, premiumAfterCharges, territory, selectedFunds);
        }

        /// <summary>
        /// The net investment is split across all of the agreement's funds after the CMA
        /// percentage, with the split percentages rounded to 2 decimals. The unit trust fee is then
        /// totalled over those splits using the product's territory.
        /// </summary>
        public static decimal CalcTotalUpfrontUnitTrustFeeAmount(Product product, Agreement agreement, decimal cashManagementAccountPercentage, decimal nettInvestmentAmount)
        {
            ICollection<IFund> splitFundAlloc = General.CalcNettFundAllocationsAcrossFunds(ConvertFunds(agreement), cashManagementAccountPercentage, nettInvestmentAmount, 2);
            return General.CalcTotalUpfrontUnitTrustFeeAmount(splitFundAlloc, nettInvestmentAmount, product.Info.Territory);
        }

        /// <summary>
        /// Returns 0 when the product has no included recurring agreement. Otherwise it charges the
        /// recurring payment's share of the scale fee for scheduled contributions.
        /// </summary>
        public static decimal CalcUpfrontAdminFeeAmountScheduled(Intermediary.Intermediary intermediary, Contract contract, Product product)
        {
            Agreement agreement = product.Agreements.FirstOrDefault(agr => agr is SingleAgreement && agr.Included) as SingleAgreement;
            // The single net investment is computed first because it enters both the scale fee and
            // the base that divides it. It calls back into CalcNettInvestment with the single
            // agreement, which always takes the single-fee branch and so does not recurse back
            // here.
            decimal nettInvestmentAmtForSingle = agreement != null ? CalcNettInvestment(intermediary, contract, product, agreement) : 0.0m;
            decimal upfrontAdminFeeScheduled = 0.0m;
            // Only the first included recurring agreement is used. Any further recurring
            // agreements add nothing to the payment share.
            RecurringAgreement recurringAgreement = product.Agreements.FirstOrDefault(agr => agr is RecurringAgreement && agr.Included) as RecurringAgreement;
            if (recurringAgreement != null)
            {
                // The details cover every included agreement of the product, not only the
                // recurring one, so the scale fee sees the whole product.
                IEnumerable<CalcAgreementDetails> agrDetails = GenerateListOfAgreements(product);
                decimal upfrontAdminFeeAmountScale = Expenses.CalcUpfrontAdminFeeAmountForScheduled(product.Info, contract.Info.Brand.Type, intermediary.SalesOffice.Channel, contract.ExistingFundValue ?? 0.0M, product.ApplyAdminFeeDiscounts, intermediary.Profile.GalaxyDiscount, false, agrDetails, nettInvestmentAmtForSingle);
                // The base is existing fund value plus single net investment plus one recurring
                // payment, not the yearly total of recurring payments.
                decimal nettInvestmentAmtForScheduled = (contract.ExistingFundValue ?? 0.0M) + nettInvestmentAmtForSingle + (recurringAgreement.Payment ?? 0.0M);

                if (nettInvestmentAmtForScheduled > 0)
                {
                    // The scale fee covers the whole invested base, so only the recurring
                    // payment's share is charged here. Example: a scale fee of 300, a payment of
                    // 1000 and a base of 10000 from existing value, single net and payment give
                    // 300 * 1000 / 10000 = 30. The guard on a positive base avoids a division by
                    // zero.
                    upfrontAdminFeeScheduled = upfrontAdminFeeAmountScale * (recurringAgreement.Payment ?? 0.0M) / nettInvestmentAmtForScheduled;
                }
            }
            return upfrontAdminFeeScheduled;
        }

        /// <summary>
        /// Returns 0 when the product has no included single agreement. Otherwise the fee comes
        /// from the calculator for the product as a whole.
        /// </summary>
        public static decimal CalcUpfrontAdminFeeAmountSingle(Intermediary.Intermediary intermediary, Contract contract, Product product)
        {
            decimal adminFeeAmt = 0.0m;
            var agreement = product.Agreements.FirstOrDefault(agr => agr is SingleAgreement && agr.Included);
            if (agreement != null)
            {
                IEnumerable<CalcAgreementDetails> agrDetails = GenerateListOfAgreements(product);
                // The consolidation flag is read from the first included single agreement. All
                // included agreements go in through agrDetails.
                adminFeeAmt = Expenses.CalcUpfrontAdminFeeAmountForSingle(product.Info,
                    contract.Info.Brand.Type, intermediary.SalesOffice.Channel, contract.ExistingFundValue ?? 0.0M,
                    product.ApplyAdminFeeDiscounts, intermediary.Profile.GalaxyDiscount,
                    agreement != null ? ((SingleAgreement)agreement).Consolidation : false, agrDetails);
            }

            return adminFeeAmt;
        }

        /// <summary>
        /// The scheduled part calls CalcNettInvestment on the single agreement internally, so the
        /// single fee is worked out once on its own and again inside the scheduled part.
        /// </summary>
        public static decimal CalcTotalUpfrontAdminFeeAmount(Intermediary.Intermediary intermediary, Contract contract, Product product)
        {
            return CalcUpfrontAdminFeeAmountSingle(intermediary, contract, product) + CalcUpfrontAdminFeeAmountScheduled(intermediary, contract, product);
        }

        /// <summary>
        /// A missing payment is passed as 0, and what a zero payment yields rests with the
        /// calculator.
        /// </summary>
        public static decimal CalcUpfrontAdminFeePerc(decimal upfrontAdminFeeAmount, Agreement agreement)
        {
            // The calculator's percentage is divided by 100 to give a fraction. Example: 1.5
            // becomes 0.015.
            return Expenses.CalcUpfrontAdminFeePercentage(0.0M, upfrontAdminFeeAmount, agreement.Payment ?? 0.0M) / 100;
        }

        /// <summary>
        /// Only the agreement's included remunerations are passed. The bonuses and the brand flags
        /// go through as given.
        /// </summary>
        public static decimal CalcNonStdFundTotalAnnualFeePerc(Product product, Agreement agreement, decimal assetManagementFeePercentage, decimal sizeBonus, decimal durationBonus, bool isElite, bool isMatador, bool isAllInFee)
        {
            return Expenses.CalcNonStdFundTotalAnnualFeePercentage(product.Info.ProductCode, assetManagementFeePercentage, sizeBonus, durationBonus, ConvertRemunerations(agreement), isElite, isMatador, isAllInFee);
        }

        /// <summary>
        /// Pass-through. This and CalcWithdrawalPercentagePerFund are the two directions of one
        /// per-fund split.
        /// </summary>
        public static decimal CalcWithdrawalAmountPerFund(decimal totalWithdrawalAmount, decimal investmentWithdrawalPercentage)
        {
            return General.CalcWithdrawalAmountPerFund(totalWithdrawalAmount, investmentWithdrawalPercentage);
        }

        /// <summary>
        /// Pass-through. It is the counterpart of CalcWithdrawalAmountPerFund.
        /// </summary>
        public static decimal CalcWithdrawalPercentagePerFund(decimal withdrawalAmountPerFund, decimal totalWithdrawalAmountSpecified)
        {
            return General.CalcWithdrawalPercentagePerFund(withdrawalAmountPerFund, totalWithdrawalAmountSpecified);
        }

        /// <summary>
        /// Same as CalcWithdrawalAmount with the frequency fixed to yearly.
        /// </summary>
        public static decimal CalcYearlyWithdrawalAmount(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement, decimal withdrawalPercentage, int numberOfDecimalsToRoundPercentageTo)
        {
            decimal nettInvestment = CalcNettInvestment(intermediary, contract, product, agreement);
            return General.CalcWithdrawalAmount(nettInvestment, withdrawalPercentage, Frequencies.Yearly, numberOfDecimalsToRoundPercentageTo);
        }

        /// <summary>
        /// The withdrawal is based on the agreement's net investment, so fees reduce the base
        /// before the percentage applies.
        /// </summary>
        public static decimal CalcWithdrawalAmount(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement, decimal withdrawalPercentage, Frequency frequency, int numberOfDecimalsToRoundPercentageTo)
        {
            decimal nettInvestment = CalcNettInvestment(intermediary, contract, product, agreement);
            return General.CalcWithdrawalAmount(nettInvestment, withdrawalPercentage, frequency, numberOfDecimalsToRoundPercentageTo);
        }

        /// <summary>
        /// Unlike the regular withdrawal methods, no frequency and no rounding are passed.
        /// </summary>
        public static decimal CalcVoluntaryWithdrawalAmountFromPerc(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement, decimal withdrawalPercentage)
        {
            decimal nettInvestment = CalcNettInvestment(intermediary, contract, product, agreement);
            return General.CalcVoluntaryWithdrawalAmountFromPercentage(nettInvestment, withdrawalPercentage);
        }

        /// <summary>
        /// Reverse of CalcWithdrawalAmount. It turns an amount back into a percentage of the same
        /// net investment.
        /// </summary>
        public static decimal CalcWithdrawalPerc(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement, decimal withdrawalAmount, Frequency frequency, int numberOfDecimalsToRoundPercentageTo)
        {
            decimal nettInvestment = CalcNettInvestment(intermediary, contract, product, agreement);
            return General.CalcWithdrawalPercentage(nettInvestment, withdrawalAmount, frequency, numberOfDecimalsToRoundPercentageTo);
        }

        /// <summary>
        /// Each of the three steps recomputes the net investment on its own. The full net amount
        /// and the amount excluding bonds both go to the money-market calculation with the rounded
        /// CMA percentage.
        /// </summary>
        public static decimal GetMoneyMarketAmount(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement, decimal withdrawalPercentage, decimal trailRemunerationPercentage, bool cmaDetsApplicable)
        {
            decimal nettInvestment = CalcNettInvestment(intermediary, contract, product, agreement);
            // This part always uses the single admin fee, while nettInvestment above takes the fee
            // that matches the agreement kind.
            decimal nettInvestmentAmountExcludingBonds = CalcNettInvestmentExcludingBonds(intermediary, contract, product, agreement);
            // The withdrawal is included and no single fund is given, so the CMA percentage covers
            // the whole agreement. It is rounded to two decimals before the money-market split, so
            // that the split matches the percentage shown.
            decimal cmaPerc = GetCashManagementAccountPerc(intermediary, contract, product, agreement, withdrawalPercentage, trailRemunerationPercentage, null, 0.0M, false, true, cmaDetsApplicable);
            cmaPerc = CalcRounding.RoundToNearerTwoDecimals(cmaPerc);
            return General.CalcMoneyMarketAmount(nettInvestmentAmountExcludingBonds, nettInvestment, cmaPerc);
        }

        /// <summary>
        /// Returns 0 whenever CMA details do not apply. Otherwise it combines the CMA expense
        /// percentage with a withdrawal part and restates the result against the gross payment.
        /// CMAWithdrawalPercentage is a value parameter, so reassigning it below does not change
        /// the caller's value.
        /// </summary>
        public static decimal GetCashManagementAccountPerc(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement,
            decimal CMAWithdrawalPercentage, decimal trailRemunerationPercentage, IFund fund, decimal adjustedFundAllocBeforeCMA, bool forOneFund, bool includeWithdrawal, bool cmaDetsApplicable)
        {
            if (cmaDetsApplicable)
            {
                // The net investment is only needed for the final rescaling, and it is computed
                // before the expense percentage, which computes it again.
                decimal nettInvestment = CalcNettInvestment(intermediary, contract, product, agreement);
                decimal cmaExpPerc = GetCashManagementAccountExpensePerc(intermediary, contract, product, agreement, trailRemunerationPercentage,
                    fund, adjustedFundAllocBeforeCMA, forOneFund);
                var investmentProd = product as InvestmentProduct;

                // Only investment products can carry a top-up month. Any other product keeps the
                // full yearly expense percentage.
                if (investmentProd != null && investmentProd.CMATopUpMonth == CMATopUpMonths.Month1)
                {
                    // With a first-month top-up only one month of expenses has to be held in the
                    // cash account, so the yearly expense percentage is cut to a twelfth. Example:
                    // 1.2 becomes 0.1.
                    cmaExpPerc /= 12;
                }

                // Excluding the withdrawal zeroes its part whether or not a single fund is given,
                // so the fund is not looked at in that case.
                if (!includeWithdrawal)
                {
                    CMAWithdrawalPercentage = 0.0M;
                }
                else if (forOneFund)
                {
                    // Fixed bond funds carry no share of the withdrawal, so their CMA withdrawal
                    // part is zero. The cast assumes the fund given for a single-fund call
                    // implements ICoreFund, and a null fund here throws.
                    if (((ICoreFund)fund).CoreFundInfo.GuaranteedType == FundGuaranteedType.FixedBond)
                    {
                        CMAWithdrawalPercentage = 0.0M;
                    }
                    else
                    {
                        // For a single fund the withdrawal percentage is weighted by that fund's
                        // share of the allocation. Example: a 6 percent withdrawal with a 25
                        // percent allocation gives 6 * 25 / 100 = 1.5.
                        CMAWithdrawalPercentage = CMAWithdrawalPercentage * adjustedFundAllocBeforeCMA / 100;
                    }
                }

                // How the expense and withdrawal percentages combine is left to the calculator.
                // This method only prepares both inputs.
                decimal cmaPerc = General.CalcCashManagementAccountPercentage(cmaExpPerc, CMAWithdrawalPercentage);
                // The CMA percentage is scaled by payment over net investment, restating it
                // against the gross payment. Example: 2 with payment 100000 and net 95000 gives 2
                // / 0.95 = 2.105. A zero net investment or a zero or missing payment makes the
                // divisor zero and throws DivideByZeroException.
                return cmaPerc / (nettInvestment / (agreement.Payment ?? 0.0M));
            }
            // Also returned when CMA details are not applicable, so callers get 0 rather than an
            // error.
            return 0.0M;
        }

        /// <summary>
        /// Works out its own trail admin fee amount and percentage from the agreement's payment and
        /// the contract's existing fund value, instead of taking them from the caller. The net
        /// investment is computed in every case but used only in the whole-agreement branch.
        /// </summary>
        public static decimal GetCashManagementAccountExpensePerc(Intermediary.Intermediary intermediary, Contract contract, Product product,
            Agreement agreement, decimal trailRemunerationPercentage, IFund fund, decimal adjustedFundAllocBeforeCMA, bool forOneFund)
        {
            decimal nettInvestmentAmount = CalcNettInvestment(intermediary, contract, product, agreement);
            decimal trailAdminFeeAmount = Expenses.CalcTrailAdminFeeAmount(agreement.Payment ?? 0.0M, contract.ExistingFundValue ?? 0.0M, product.Info, contract.Info.Brand.Type);
            decimal trailAdminFeePercentage = Expenses.CalcTrailAdminFeePercentage(trailAdminFeeAmount, agreement.Payment ?? 0.0M, contract.ExistingFundValue ?? 0.0M);
            decimal cmaExpPerc;
            // The single-fund branch uses the given fund and its adjusted allocation before CMA.
            // The other branch passes all of the agreement's funds and the net investment instead.
            if (forOneFund)
            {
                cmaExpPerc = Expenses.CalcFundCashManagementAccountExpensePercentage(trailAdminFeePercentage, ConvertRemunerations(agreement),
                    intermediary.SalesOffice.Channel, agreement.Payment ?? 0.0M, contract.ExistingFundValue ?? 0.0M, product.Info,
                    contract.Info.Brand.Type, fund, adjustedFundAllocBeforeCMA);
            }
            else
            {
                cmaExpPerc = Expenses.CalcCashManagementAccountExpensePercentage(trailAdminFeePercentage, ConvertRemunerations(agreement),
                    ConvertFunds(agreement), intermediary.SalesOffice.Channel, agreement.Payment ?? 0.0M,
                    contract.ExistingFundValue ?? 0.0M, product.Info, contract.Info.Brand.Type, nettInvestmentAmount);
            }
            return cmaExpPerc;
        }

        /// <summary>
        /// Returns nothing. Whatever the split sets is held on the fund objects themselves, since
        /// the converted list holds the agreement's own funds. The split is based on the
        /// agreement's payment, and a missing payment is read as 0.
        /// </summary>
        public static void SplitAllocationsEquallyAcrossFunds(Agreement agreement, int numberOfDecimalsToRoundPercentageTo, bool splitAccordingToAmount)
        {
            IList<IFund> funds = ConvertFunds(agreement);
            // The count comes from all of the agreement's funds, which is the same set
            // ConvertFunds returns without a filter.
            int numFunds = agreement.Funds.Count;
            General.SplitAllocationsEquallyAcrossFunds(funds, numFunds, agreement.Payment ?? 0.0M, numberOfDecimalsToRoundPercentageTo, splitAccordingToAmount);
        }

        /// <summary>
        /// The base is the withdrawal amount, not a payment. The cast is lazy over the withdrawal's
        /// own list and includes fund withdrawals that are not marked included, and the count
        /// includes them too.
        /// </summary>
        public static void SplitAllocationsEquallyAcrossWithdrawalsFunds(InvestmentWithdrawal withdrawal, int numberOfDecimalsToRoundPercentageTo, bool splitAccordingToAmount)
        {
            IEnumerable<IFund> funds = withdrawal.FundWithdrawals.Cast<IFund>();
            int numFunds = withdrawal.FundWithdrawals.Count;
            General.SplitAllocationsEquallyAcrossFunds(funds, numFunds, withdrawal.Amount ?? 0.0M, numberOfDecimalsToRoundPercentageTo, splitAccordingToAmount);
        }

        /// <summary>
        /// The net investment is split across all of the agreement's funds after the
        /// whole-agreement CMA percentage, with the withdrawal included. When CMA details do not
        /// apply, the CMA percentage is 0.
        /// </summary>
        public static ICollection<IFund> CalcNettFundAllocationsAcrossFunds(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement, decimal withdrawalPercentage, int numberOfDecimalsToRoundPercentageTo)
        {
            decimal nettInvestment = CalcNettInvestment(intermediary, contract, product, agreement);
            decimal trailRemunerationPercentage = 0.0M;
            bool cmaDetsApplicable = product.Info.CMADetailsApplicable;
            // The trail remuneration percentage passed on is always 0 here, and the CMA expense
            // percentage computation ignores that parameter anyway.
            decimal cmaPerc = GetCashManagementAccountPerc(intermediary, contract, product, agreement, withdrawalPercentage, trailRemunerationPercentage, null, 0.0M, false, true, cmaDetsApplicable);
            // Here the caller's rounding decimals are used, unlike
            // CalcTotalUpfrontUnitTrustFeeAmount, which fixes them at 2.
            return General.CalcNettFundAllocationsAcrossFunds(ConvertFunds(agreement), cmaPerc, nettInvestment, numberOfDecimalsToRoundPercentageTo);
        }

        /// <summary>
        /// The gross amount is taken from the payment before any fees, not from the net investment.
        /// </summary>
        public static decimal CalcGrossFundAllocationAmount(decimal splitPercentage, Agreement agreement)
        {
            return General.CalcGrossFundAllocationAmount(agreement.Payment ?? 0.0M, splitPercentage);
        }

        /// <summary>
        /// Reverse of CalcGrossFundAllocationAmount, also against the gross payment.
        /// </summary>
        public static decimal CalcGrossFundAllocationPerc(decimal splitAmount, int numberOfDecimalsToRoundPercentageTo, Agreement agreement)
        {
            return General.CalcGrossFundAllocationPercentage(agreement.Payment ?? 0.0M, splitAmount, numberOfDecimalsToRoundPercentageTo);
        }

        /// <summary>
        /// Like CalcUpfrontUnitTrustFeeAmount, the territory moves from first parameter to last
        /// argument.
        /// </summary>
        public static decimal CalcUpfrontUnitTrustFeePerc(Territory fundTerritory, decimal trustRatePercentage)
        {
            return Expenses.CalcUpfrontUnitTrustFeePercentage(trustRatePercentage, fundTerritory);
        }

        /// <summary>
        /// The projections cover every included agreement of the product that converts to details,
        /// meaning those that have at least one fund.
        /// </summary>
        public static IList<InvestmentAndFees> CalcIllustrativeValues(Intermediary.Intermediary intermediary, Product product, decimal growthRate)
        {
            IEnumerable<CalcAgreementDetails> agreements = GenerateListOfAgreements(product);
            return Projections.CalcIllustrativeValues(product.Info, agreements, growthRate);
        }

        /// <summary>
        /// Pass-through. The projections are expected to come from CalcIllustrativeValues.
        /// </summary>
        public static AnnuitySplits CalcAnnuitySplitsNamRA(int ageNextBirthday, IList<InvestmentAndFees> projections)
        {
            return Projections.CalcAnnuitySplitsNamRA(ageNextBirthday, projections);
        }

        /// <summary>
        /// The territory and the product info both come from the product, and the brand type comes
        /// from the contract.
        /// </summary>
        public static IList<Limit<decimal>> GetMaxTransfersTrailSummary(Contract contract, InvestmentProduct product)
        {
            IEnumerable<CalcAgreementDetails> agreements = GenerateListOfAgreements(product);
            return Expenses.GetMaxTransfersTrailSummary(product.Info.Territory, agreements, product.Info, contract.Info.Brand.Type);
        }

        /// <summary>
        /// Collects the AUM values and, for two brand codes, the net totals of the contract's other
        /// included products, then hands them with this product's agreement details to the
        /// calculator. The last flag and the growth rate are passed through unchanged.
        /// </summary>
        public static EvvaRex.SalesGear.Calculators.RIY.ReductionInYieldResult CalcReductionInYield(Intermediary.Intermediary intermediary, Contract contract, InvestmentProduct product, decimal growthRate, bool includeAUM, bool solvingEAC)
        {
            bool belowMandatory = false;
            decimal totalInvestment = 0.0M;
            decimal totalRecurring = 0.0M;
            decimal flexibleAUMValue = 0.0M;
            decimal regularAUMValue = 0.0M;

            // For these two brands, AUM counts only when flagged applicable and positive. Other
            // brands take the values as given, with null treated as 0.
            if (contract.Info.Brand.Type == "TELRIVIO_SA" || contract.Info.Brand.Type == "TELRIVIO_SA_TRF")
            {
                if (contract.FlexibleAUM != null && contract.FlexibleAUMApplicable == true)
                {
                    if ((contract.FlexibleAUM > 0) && (contract.FlexibleAUM != null))
                    {
                        // Reaching this line means FlexibleAUM is non-null, so the cast cannot
                        // fail.
                        flexibleAUMValue = (decimal)contract.FlexibleAUM;
                    }
                }

                if (contract.RegularAUMApplicable == true)
                {
                    // When RegularAUM is null the lifted comparison is false, so the cast on the
                    // next line only runs on a value.
                    if (contract.RegularAUM > 0)
                    {
                        regularAUMValue = (decimal)contract.RegularAUM;
                    }
                }
            }
            else
            {
                // For other brands the values are taken even when negative or when not flagged
                // applicable.
                flexibleAUMValue = contract.FlexibleAUM ?? 0.0M;
                regularAUMValue = contract.RegularAUM ?? 0.0M;
            }

            //calculate for embedded campaign with pf products
            if (contract.Info.Brand.Type == "TELRIVIO_SA" || contract.Info.Brand.Type == "TELRIVIO_SA_TRF")
            {
                // Every included product of the contract is scanned, the current one among them.
                foreach (Product pr in contract.Products)
                {
                    if (pr.Included)
                    {
                        foreach (Agreement agr in pr.Agreements)
                        {
                            // A recurring included agreement on any included product, or a
                            // positive regular AUM, marks the contract as below mandatory. The
                            // current product's own agreements count as well.
                            if ((agr.Included && agr.Info.Type == AgreementType.Recurring) || regularAUMValue > 0)
                            {
                                // Once set, the flag is never cleared for the rest of the scan.
                                belowMandatory = true;
                            }

                            // Only other products, or other instances of the same product code,
                            // add to the embedded totals, so the current product is not counted
                            // twice.
                            if (pr.Info.ProductCode != product.Info.ProductCode || pr.Instance != product.Instance)
                            {

                                // Excluded agreements add nothing to either total.
                                if (agr.Included)
                                {
                                    if (agr.Info.Type == AgreementType.Single)
                                    {
                                        decimal singleAsAndWhenPerc = 0.0m;
                                        decimal singlePayment = agr.Payment ?? 0.0M;
                                        foreach (var rem in agr.Remunerations)
                                        {
                                            // The codes are matched by Id here.
                                            if (rem.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
                                            {
                                                singleAsAndWhenPerc = rem.CalculatedPercentage ?? 0.0M;
                                            }
                                        }

                                        // The net single amount removes the as-and-when
                                        // percentage. Example: 10000 at 3 percent gives 9700. When
                                        // several as-and-when remunerations exist, the last one
                                        // wins.
                                        totalInvestment += singlePayment - (singlePayment * singleAsAndWhenPerc) / 100;

                                    }
                                    else
                                    {
                                        decimal recAsAndWhenPerc = 0.0m;
                                        decimal recPayment = agr.Payment ?? 0.0m;
                                        decimal recNetInvest = 0.0m;
                                        foreach (IRemuneration rem1 in agr.Remunerations)
                                        {
                                            if (rem1.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id)
                                            {
                                                recAsAndWhenPerc = rem1.CalculatedPercentage ?? 0.0m;
                                            }
                                        }

                                        // Example: a payment of 500 at 2 percent gives 490. With a
                                        // multiplier of 12 that adds 5880 to the total.
                                        recNetInvest = recPayment - (recPayment * recAsAndWhenPerc) / 100;
                                        // The recurring net amount is annualised by the frequency
                                        // multiplier. A cast that fails on a non-recurring
                                        // agreement of recurring type gives null and throws here.
                                        totalRecurring += recNetInvest * (decimal)((agr as RecurringAgreement).Frequency.Multiplier);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            {
                // The details come only from the product being quoted. Other products reach the
                // calculator only through the totals above.
                var agrDetails = GenerateListOfAgreements(product);

                if (includeAUM)
                {
                    // When AUM is excluded, the AUM values and the embedded totals are all passed
                    // as zero, while belowMandatory is still passed.
                    return Projections.CalcReductionInYield(contract.Info.Brand.Type, product.Info, intermediary.SalesOffice.Channel, agrDetails, growthRate, flexibleAUMValue, belowMandatory, regularAUMValue, totalInvestment, totalRecurring, solvingEAC);
                }
                return Projections.CalcReductionInYield(contract.Info.Brand.Type, product.Info, intermediary.SalesOffice.Channel, agrDetails, growthRate, 0.0M, belowMandatory, 0.0M, 0.0M, 0.0M, solvingEAC);
            }
        }

        /// <summary>
        /// Gathers the product's withdrawal settings, the consolidation flag and the contracting
        /// party's institution details, then calls the calculator once with the product's agreement
        /// details.
        /// </summary>
        public static ReturnInYieldResult CalcReturnInYield(Intermediary.Intermediary intermediary, Contract contract, InvestmentProduct product, decimal growthRate, Bond bondCode, BondExtra bondCodeExtraRate, Domain.Party.PartyCore contractingParty)
        {
            // These defaults are used when there is no included withdrawal of that kind: no
            // frequency, no percentage, no guaranteed option and an escalation rate of 0.
            Frequency withdrawalFrequency = Frequencies.NA;
            decimal? withdrawalPercentage = null;
            GuaranteedAnnuityType guaranteedOption = null;
            int escalationRate = 0;
            int withdrawalCounter = -1;
            if (product.Withdrawals.Count > 0)
            {
                foreach (var w in product.Withdrawals)
                {
                    withdrawalCounter++;
                    // When several included withdrawals of one kind exist, the last one sets the
                    // values.
                    if (w is InvestmentWithdrawal && w != null && w.Included)
                    {
                        // The frequency is read through the base Withdrawal type, while the
                        // percentage needs the InvestmentWithdrawal cast.
                        withdrawalFrequency = product.Withdrawals[withdrawalCounter].WithdrawalFrequency;
                        withdrawalPercentage = ((InvestmentWithdrawal)product.Withdrawals[withdrawalCounter]).Percentage;
                    }
                    if (w is GuaranteedWithdrawal && w != null && w.Included)
                    {
                        guaranteedOption = ((GuaranteedWithdrawal)product.Withdrawals[withdrawalCounter]).GuarType;
                        // A guaranteed withdrawal with no escalation rate counts as 0.
                        escalationRate = ((GuaranteedWithdrawal)product.Withdrawals[withdrawalCounter]).EscalationRate ?? 0;
                    }
                }
            }

            bool consolidation = false;
            {
                // The details do not depend on the scan that follows, so building them first
                // changes nothing.
                var agrDetails1 = GenerateListOfAgreements(product);
                foreach (var agr in product.Agreements)
                {
                    if (agr.Included)
                    {
                        if (agr is SingleAgreement)
                        {
                            // Only the first included single agreement decides consolidation.
                            consolidation = ((SingleAgreement)agr).Consolidation;
                            break;
                        }
                    }
                }
                // A party that is not an Institution gives false for the institution flag and a
                // null institution type.
                var institution = contractingParty as Institution;
                return Projections.CalcRIY(contract.Info.Brand.Type, product.Info, intermediary.SalesOffice.Channel, contract.ExistingFundValue ?? 0.0M, product.ApplyAdminFeeDiscounts, intermediary.Profile.GalaxyDiscount, consolidation, withdrawalFrequency, withdrawalPercentage, agrDetails1, growthRate, bondCode, bondCodeExtraRate, intermediary.Profile.FixedBondSpecialRate, institution != null, institution == null ? null : institution.InstitutionType, guaranteedOption, escalationRate);
            }
        }

        /// <summary>
        /// Only the agreement's payment is taken from the domain. The other values are passed as
        /// given.
        /// </summary>
        public static IList<Projection> CalcProjections(string brandCode, decimal yearlyInterestRatePercentage, decimal taxRate, int numberOfMonths, Frequency frequency, decimal withdrawalPercentage, Agreement agreement)
        {
            return Projections.CalcProjection(agreement.Payment ?? 0.0M, yearlyInterestRatePercentage, taxRate, numberOfMonths, frequency, withdrawalPercentage);
        }

        /// <summary>
        /// With no guarantee type, every fund of the agreement counts.
        /// </summary>
        private static CalcAgreementDetails ConvertAgreementToCalcAgreementDetails(Product product, Agreement agree)
        {
            return ConvertAgreementToCalcAgreementDetails(product, agree, null);
        }

        /// <summary>
        /// Builds the calculator parameters for one agreement, choosing the parameter type by
        /// agreement kind, and returns null when no parameters are set. The transfer test comes
        /// before the single test, so an agreement that matches both takes the transfer branch.
        /// Ages and gender are worked out first, because every branch passes them.
        /// </summary>
        private static CalcAgreementDetails ConvertAgreementToCalcAgreementDetails(Product product, Agreement agree, FundGuaranteedType? guaranteeType)
        {
            CalcAgreementDetails calcAgreeDetails = new CalcAgreementDetails();

            SingleAgreement single = agree as SingleAgreement;
            TransferAgreement transfer = agree as TransferAgreement;

            // The contract is reached through the product's parent and supplies the brand type and
            // the CP role.
            Contract contract = product.GetParent<Contract>();
            // The LC role is looked up on the product, but the CP role on the contract.
            Role role = product.Roles.Where(r => r.Info.Type == RoleType.LC).FirstOrDefault();
            Role payingRole = contract.Roles.FirstOrDefault(rt => rt.Info.Type == RoleType.CP);
            // These defaults stay when a role is missing or its party is not a Person.
            int age = 0;
            int payerAge = 0;
            Gender payerGender = null;

            if (role != null)
            {
                Person person = role.Party as Person;
                // A missing date of entry uses DateTime.MaxValue for the age of the life client,
                // and the payer's age below does the same.
                age = person == null ? 0 : person.AgeNextBirthday(agree.DateOfEntry ?? DateTime.MaxValue);
            }

            if (payingRole != null)
            {
                Person payer = payingRole.Party as Person;
                // The payer's age is taken at last birthday, while the LC role's age above is
                // taken at next birthday.
                payerAge = payer == null ? 0 : payer.AgeLastBirthday(agree.DateOfEntry ?? DateTime.MaxValue);
                payerGender = payer == null ? null : payer.Gender;
            }

            if (transfer != null)
            {
                InvestmentProduct prod = product as InvestmentProduct;

                if (prod != null)
                {
                    // This stays false when the first withdrawal is missing or not included.
                    bool amountPerFrequency = false;

                    // Only the first withdrawal is looked at for transfers, unlike the single
                    // branch, which scans all investment withdrawals.
                    if (prod.Withdrawals.Count > 0 && prod.Withdrawals[0].Included)
                    {
                        amountPerFrequency = prod.Withdrawals[0].AllocationType == Withdrawals.Info.AllocationTypes.AmountPerFrequency || prod.Withdrawals[0].AllocationType == Withdrawals.Info.AllocationTypes.AnnualIncomeAmount;
                    }

                    IList<IFund> fund = ConvertFunds(agree, guaranteeType);
                    // Agreements with no funds of the requested guarantee type get no input
                    // parameters, and the method returns null for them.
                    if (fund.Count > 0)
                    {
                        // A missing date of entry becomes DateTime.Now here, while the ages above
                        // use DateTime.MaxValue for the same missing date.
                        calcAgreeDetails.InputParameters = new TransferInvestmentInputParameters(product.Info,
                            contract.Info.Brand.Type, agree.Payment ?? 0.0M, transfer.CurrentYearContribution ?? 0.0M, agree.DateOfEntry ?? DateTime.Now,
                            ConvertRemunerations(single), fund, ConvertWithdrawalFunds(prod), amountPerFrequency, age, payerAge, payerGender);
                    }
                }
                else
                {
                    // Non-investment products get an empty withdrawal fund list and a false
                    // amount-per-frequency flag.
                    IList<IFund> temp = new List<IFund>();
                    IList<IFund> fund = ConvertFunds(agree, guaranteeType);
                    if (fund.Count > 0)
                    {
                        calcAgreeDetails.InputParameters = new TransferInvestmentInputParameters(product.Info,
                            contract.Info.Brand.Type, agree.Payment ?? 0.0M, transfer.CurrentYearContribution ?? 0.0M,
                            agree.DateOfEntry ?? DateTime.Now, ConvertRemunerations(transfer), fund, temp, false, age, payerAge, payerGender);
                    }
                }
            }
            else if (single != null)
            {
                InvestmentInputParameters inputParams = null;
                InvestmentProduct prod = product as InvestmentProduct;
                IList<IFund> fund = ConvertFunds(agree, guaranteeType);

                if (fund.Count > 0)
                {
                    if (prod != null)
                    {
                        bool amountPerFrequency = false;
                        // The loop does not stop early, so the last included investment withdrawal
                        // decides the flag. ConvertWithdrawalFunds, by contrast, takes the first
                        // one that has fund withdrawals.
                        if (prod.Withdrawals.Count > 0)
                        {
                            int withdrawalCounter = -1;
                            foreach (var w in prod.Withdrawals)
                            {
                                withdrawalCounter++;
                                if (w is InvestmentWithdrawal && w != null && w.Included)
                                {
                                    InvestmentWithdrawal investmentWithdrawal = (InvestmentWithdrawal)prod.Withdrawals[withdrawalCounter];

                                    amountPerFrequency = investmentWithdrawal.AllocationType == Withdrawals.Info.AllocationTypes.AmountPerFrequency || investmentWithdrawal.AllocationType == Withdrawals.Info.AllocationTypes.AnnualIncomeAmount;
                                }
                            }
                        }

                        inputParams = new InvestmentInputParameters(product.Info,
                            contract.Info.Brand.Type, agree.Payment ?? 0.0M, agree.DateOfEntry ?? DateTime.Now,
                            ConvertRemunerations(single), fund, ConvertWithdrawalFunds(prod), amountPerFrequency, age, payerAge, payerGender);
                    }
                    else
                    {
                        // As in the transfer branch, other products get no withdrawal funds and a
                        // false flag.
                        IList<IFund> funds1 = new List<IFund>();

                        inputParams = new InvestmentInputParameters(product.Info,
                            contract.Info.Brand.Type, agree.Payment ?? 0.0M, agree.DateOfEntry ?? DateTime.Now,
                            ConvertRemunerations(single), fund, funds1, false, age, payerAge, payerGender);
                    }
                    calcAgreeDetails.InputParameters = inputParams;
                }
            }
            else
            {
                // Any agreement that is not a transfer, single or recurring agreement falls
                // through with no parameters, so the method returns null for it.
                RecurringAgreement recurring = agree as RecurringAgreement;
                if (recurring != null)
                {
                    IList<IFund> fund = ConvertFunds(agree, guaranteeType);
                    if (fund.Count > 0)
                    {
                        // With no stop-order company the levy is 0.
                        decimal levy = (recurring.StopOrderCompany == null ? 0.0M : (decimal)recurring.StopOrderCompany.Levy);
                        // Scheduled agreements always pass an empty withdrawal fund list and a
                        // false amount-per-frequency flag.
                        IList<IFund> fund1 = new List<IFund>();
                        // A missing premium increase rate or illustrative term is passed as 0.
                        calcAgreeDetails.InputParameters = new ScheduledInvestmentInputParameters(product.Info,
                            contract.Info.Brand.Type, agree.Payment ?? 0.0M, agree.DateOfEntry ?? DateTime.Now,
                            ConvertRemunerations(agree), fund, fund1, false,
                            recurring.PremiumIncrease, recurring.PremiumIncreaseRate ?? 0.0M,
                            recurring.Frequency, recurring.PremiumIncreaseDate,
                            levy, age, recurring.IllustrativeTerm ?? 0, payerAge, payerGender);
                    }
                }
            }

            // Null marks an agreement that callers must skip. GenerateListOfAgreements and
            // CalcAgreementChargesAndNettInvestment both check for it.
            if (calcAgreeDetails.InputParameters == null)
                return null;

            return calcAgreeDetails;
        }

        private static IEnumerable<CalcAgreementDetails> GenerateListOfAgreements(Product product)
        {
            return GenerateListOfAgreements(product, null);
        }

        /// <summary>
        /// Excluded agreements are never converted. With a guarantee type, only agreements holding
        /// a fund of that type appear, and the details carry only those funds.
        /// </summary>
        private static IEnumerable<CalcAgreementDetails> GenerateListOfAgreements(Product product, FundGuaranteedType? guaranteeType)
        {
            IList<CalcAgreementDetails> list = new List<CalcAgreementDetails>();
            foreach (Agreement agreement in product.Agreements)
            {
                if (agreement.Included)
                {
                    // Agreements that convert to null, such as those with no matching funds, are
                    // skipped, so the list can be empty.
                    CalcAgreementDetails details = ConvertAgreementToCalcAgreementDetails(product, agreement, guaranteeType);
                    if (details != null)
                        list.Add(details);
                }
            }
            return list;
        }

        /// <summary>
        /// A party that is neither a Person nor an Institution is passed as not a person with no
        /// institution type.
        /// </summary>
        public static ClientTaxStatus GetClientTaxStatus(Role role, Product product)
        {
            bool isPerson = role.Party is Person;
            InstitutionType instType = null;
            if (role.Party is Institution)
            {
                Institution inst = role.Party as Institution;
                instType = inst.InstitutionType;
            }
            return General.GetClientTaxStatus(product.Info.ProductCode.SellType, isPerson, instType);
        }

        /// <summary>
        /// The special-rate flag comes from the primary intermediary's profile, and the institution
        /// details from the role's party. The date of entry is passed on as a nullable value,
        /// unchanged.
        /// </summary>
        public static IList<FixedBondProjectionItemForWeek> ProjectFixedBondForWeek(Bond bondCode, BondExtra bondCodeExtraRate, Intermediary.Intermediary primaryIntermediary, Role role, Product product, Agreement agreement, Domain.Work.Funds.Info.CoreFundInfo bondInfo, decimal grossInvestmentIntoBond, decimal percentageSplitIntoBond)
        {
            bool specialRate = primaryIntermediary.Profile.FixedBondSpecialRate;
            bool isInstitution = role.Party is Institution;
            InstitutionType instType = null;
            if (isInstitution)
            {
                Institution inst = role.Party as Institution;
                instType = inst.InstitutionType;
            }
            Remuneration upfrontRemFee = agreement.Remunerations.FirstOrDefault(rem => rem.Code == RemunerationCodes.UpfrontRemunerationFee);
            // This assumes the agreement has an upfront remuneration fee. If it has none,
            // upfrontRemFee is null and this throws.
            return GuaranteedProjections.ProjectFixedBondForWeek(bondCode, bondCodeExtraRate, product.Info.ProductCode.SellType, specialRate, isInstitution, instType, agreement.DateOfEntry, grossInvestmentIntoBond, percentageSplitIntoBond, upfrontRemFee.Percentage ?? 0.0M, bondInfo.Term);
        }

        /// <summary>
        /// Serves as the callback for the smoothed-fund projection. It returns 0 for a missing or
        /// excluded agreement or a missing fund. Otherwise it repeats CalcNettInvestment's steps
        /// inline and then takes the fund's share of that net amount after its own CMA percentage.
        /// </summary>
        private static decimal NettFundInvestmentAmount(Intermediary.Intermediary intermediary, Contract contract, Product product, Agreement agreement, Fund fund)
        {
            if (agreement == null || !agreement.Included || fund == null)
                return 0.0M;

            // The admin fee is looked up on the product's first included single or recurring
            // agreement, as in CalcNettInvestment.
            decimal adminFeeAmount = agreement is SingleAgreement
                                         ? CalcUpfrontAdminFeeAmountSingle(intermediary, contract, product)
                                         : CalcUpfrontAdminFeeAmountScheduled(intermediary, contract, product);
            decimal upfrontFeeAmount = UpfrontRemunerationFeeAmount(agreement, product);
                
            decimal nettInvestmentAmount = General.CalcNettInvestmentAmount(agreement.Payment ?? 0.0M, adminFeeAmount, upfrontFeeAmount);
            // The fund's allocation before CMA is worked out on the net investment just computed,
            // so it and the CMA step below rest on the same base.
            decimal adjFundAllocBeforeCMA = CalcAdjustedFundAllocBeforeCMA(fund, agreement, nettInvestmentAmount);
            decimal trailAdminFeeAmount = CalcTrailAdminFeeAmount(contract, product, agreement);
            decimal trailAdminFeePerc = CalcTrailAdminFeePerc(agreement, trailAdminFeeAmount, contract);
            bool cmaDetsApplicable = product.Info.CMADetailsApplicable;
            // The withdrawal is excluded for the per-fund CMA, and the trail admin fee percentage
            // fills the trail remuneration slot, which the expense computation does not use.
            decimal fundCMAPerc = GetCashManagementAccountPerc(intermediary, contract, product, agreement, 0, trailAdminFeePerc, fund, adjFundAllocBeforeCMA, true, false, cmaDetsApplicable);

            // The fund's net share is its allocation before CMA less its own CMA percentage,
            // applied to the net investment.
            return General.CalcNettFundAllocationAmount(nettInvestmentAmount, adjFundAllocBeforeCMA - fundCMAPerc);
        }

        /// <summary>
        /// Declared as an extension but called here as a plain static method. The guaranteed type
        /// is read through the fund's contract group info, not through the ICoreFund cast that
        /// ConvertFunds uses.
        /// </summary>
        private static Fund FindFund(this Agreement agreement, FundGuaranteedType type)
        {
            // The extension returns null for a null agreement and otherwise the first fund of the
            // given guaranteed type.
            return agreement == null ? null : agreement.Funds.FirstOrDefault(f => f.Info.ContractGroupFundInfo.CoreFund.GuaranteedType == type);
        }

        /// <summary>
        /// Takes the first single and the first recurring agreement whether or not they are
        /// included. The cast of a null FirstOrDefault result gives null, and FindFund accepts a
        /// null agreement.
        /// </summary>
        public static IList<ProjectionItem> ProjectGalaxySmoothFund(Intermediary.Intermediary intermediary, Contract contract, Product product)
        {
            SingleAgreement single = (SingleAgreement)product.Agreements.FirstOrDefault(a => a is SingleAgreement);
            RecurringAgreement recurring = (RecurringAgreement)product.Agreements.FirstOrDefault(a => a is RecurringAgreement);

            Fund fund1 = FindFund(single, FundGuaranteedType.MaximisingSmooth);
            Fund fund2 = FindFund(recurring, FundGuaranteedType.MaximisingSmooth);

            // Null means neither the single nor the recurring agreement holds a smoothed fund.
            if (fund1 == null && fund2 == null)
                return null;

            // The projection calls back into NettFundInvestmentAmount for each agreement and fund
            // pair, which returns 0 for a null or excluded one.
            return GuaranteedProjections.ProjectGalaxySmoothedFund(single, recurring, fund1, fund2, (agree, fnd) => NettFundInvestmentAmount(intermediary, contract, product, (Agreement)agree, (Fund)fnd));
        }

        /// <summary>
        /// Only agreements holding a MaximisingSmooth fund are converted, and only those funds are
        /// passed. The age is taken at the earliest date of entry among the included agreements.
        /// </summary>
        public static IList<ProjectionItem> ProjectMaxSmoothFund(Product product, decimal flexibleAUM)
        {
            IEnumerable<CalcAgreementDetails> agrDetails = GenerateListOfAgreements(product, FundGuaranteedType.MaximisingSmooth);
            //Find the life client and calculate age at start
            Role role = product.Roles.Where(r => r.Info.Type == RoleType.LC).FirstOrDefault();
            Person person = role == null ? null : role.Party as Person;

            //Calc start date
            DateTime earliestStartDate = DateTime.MaxValue;
            // Undated agreements count as DateTime.MaxValue, so they never beat a dated one.
            foreach (Agreement agr in product.Agreements.Where(a => a.Included))
            {
                if ((agr.DateOfEntry ?? DateTime.MaxValue) < earliestStartDate)
                {
                    earliestStartDate = agr.DateOfEntry ?? DateTime.MaxValue;
                }
            }

            // A life client role whose party is not a Person leaves person null, and this call
            // then throws. With no included dated agreement, the age is taken at
            // DateTime.MaxValue.
            int age = role == null ? 0 : person.AgeNextBirthday(earliestStartDate);
            // With no LC role the age is 0.
            return GuaranteedProjections.ProjectMaxSmoothedFund(agrDetails, age, flexibleAUM);
        }

        /// <summary>
        /// Same steps as ProjectMaxSmoothFund, but it filters on RollingGuarantee funds and also
        /// passes the repo rate.
        /// </summary>
        public static IList<ProjectionItem> ProjectRollingGuaranteeFund(Product product, RepoRateSA repoRate, decimal flexibleAUM)
        {
            IEnumerable<CalcAgreementDetails> agrDetails = GenerateListOfAgreements(product, FundGuaranteedType.RollingGuarantee);
            //Find the life client and calculate age at start
            Role role = product.Roles.Where(r => r.Info.Type == RoleType.LC).FirstOrDefault();
            Person person = role == null ? null : role.Party as Person;

            //Calc start date
            DateTime earliestStartDate = DateTime.MaxValue;
            foreach (Agreement agr in product.Agreements.Where(a => a.Included))
            {
                if ((agr.DateOfEntry ?? DateTime.MaxValue) < earliestStartDate)
                {
                    earliestStartDate = agr.DateOfEntry ?? DateTime.MaxValue;
                }
            }

            // With no LC role the age is 0, and a non-Person party leaves person null, as in
            // ProjectMaxSmoothFund.
            int age = role == null ? 0 : person.AgeNextBirthday(earliestStartDate);
            return GuaranteedProjections.ProjectRollingGuaranteeFund(agrDetails, repoRate, age, flexibleAUM);
        }

        /// <summary>
        /// Same steps as ProjectMaxSmoothFund, filtered on BalancedGuarantee funds.
        /// </summary>
        public static IList<ProjectionItem> ProjectBalancedGuaranteeFund(Product product, decimal flexibleAUM)
        {
            IEnumerable<CalcAgreementDetails> agrDetails = GenerateListOfAgreements(product, FundGuaranteedType.BalancedGuarantee);
            //Find the life client and calculate age at start
            Role role = product.Roles.Where(r => r.Info.Type == RoleType.LC).FirstOrDefault();
            Person person = role == null ? null : role.Party as Person;

            //Calc start date
            DateTime earliestStartDate = DateTime.MaxValue;
            foreach (Agreement agr in product.Agreements.Where(a => a.Included))
            {
                if ((agr.DateOfEntry ?? DateTime.MaxValue) < earliestStartDate)
                {
                    earliestStartDate = agr.DateOfEntry ?? DateTime.MaxValue;
                }
            }

            // The age rules are those of the other guaranteed projections.
            int age = role == null ? 0 : person.AgeNextBirthday(earliestStartDate);
            return GuaranteedProjections.ProjectBalancedGuaranteeFund(agrDetails, age, flexibleAUM);
        }

        public static decimal CalcStopOrderLevyAmount(Agreement agreement, Product product)
        {
            RecurringAgreement recurring = agreement as RecurringAgreement;
            // The levy is 0 for non-recurring agreements and for agreements without a stop-order
            // company.
            decimal stopOrderLevyPerc = recurring == null ? 0 : recurring.StopOrderCompany == null ? 0 : (decimal)recurring.StopOrderCompany.Levy;
            // A missing payment is passed as 0, so the levy is then worked out on zero.
            return Expenses.CalcStopOrderLevyAmount(agreement.Payment ?? 0.0M, stopOrderLevyPerc);
        }

        /// <summary>
        /// With no guarantee type, every included agreement and fund counts.
        /// </summary>
        public static InvestmentAndFees CalcProductChargesAndNettInvestment(Products.Product product, decimal? overrideInvestment, decimal flexibleAUM)
        {
            return CalcProductChargesAndNettInvestment(product, null, overrideInvestment, flexibleAUM);
        }

        public static InvestmentAndFees CalcProductChargesAndNettInvestment(Products.Product product, FundGuaranteedType? guaranteeType, decimal? overrideInvestment, decimal flexibleAUM)
        {
            IEnumerable<CalcAgreementDetails> agrDetails = GenerateListOfAgreements(product, guaranteeType);
            // Only the asset management charge value type is requested. The 0.0m, the null and the
            // false go to the calculator as given.
            var valueTypes = EACExpenseTypes.AssetManagementCharge;
            var prods = new List<InvestmentAndFees>(Expenses.CalcExpensesAndNettInvestment(agrDetails, 0.0m, valueTypes, null, overrideInvestment, flexibleAUM, false));
            // This assumes the calculator returns at least one result, and only the first is used.
            return prods[0];
        }

        /// <summary>
        /// All included agreements of the product that have funds go to the charge calculation.
        /// </summary>
        public static decimal CalcPlanAdminCharge(Products.Product product)
        {
            decimal exp = 0.0m;
            var agrDetails = GenerateListOfAgreements(product);

            // The value 10 is passed to the admin charge calculation as given.
            exp = Expenses.CalcTELRIVIOAdminCharge(agrDetails, 10);

            return exp;
        }

        /// <summary>
        /// Pass-through over all included agreements of the product that have funds.
        /// </summary>
        public static decimal CalcIMCCharge(Products.Product product)
        {
            decimal exp = 0.0m;
            var agrDetails = GenerateListOfAgreements(product);

            exp = Expenses.CalcIMCCharge(agrDetails); 
            return exp;
        }

        /// <summary>
        /// With no guarantee type, all of the agreement's funds count.
        /// </summary>
        public static InvestmentAndFees CalcAgreementChargesAndNettInvestment(Agreement agreement, decimal? overrideInvestment, decimal flexibleAUM)
        {
            return CalcAgreementChargesAndNettInvestment(agreement, null, overrideInvestment, flexibleAUM);
        }

        /// <summary>
        /// Runs the same calculation as CalcProductChargesAndNettInvestment, but for one agreement.
        /// It returns null when the agreement has no parameters, such as when it has no fund of the
        /// requested type or is of another kind.
        /// </summary>
        public static InvestmentAndFees CalcAgreementChargesAndNettInvestment(Agreement agreement, FundGuaranteedType? guaranteeType, decimal? overrideInvestment, decimal flexibleAUM)
        {
            // The product is reached through the agreement's parent. It supplies the roles, the
            // contract and the product info used in the conversion.
            Product product = agreement.GetParent<Product>();
            CalcAgreementDetails agrDetailsTemp = ConvertAgreementToCalcAgreementDetails(product, agreement, guaranteeType);
            if (agrDetailsTemp != null)
            {
                var valueTypes = EACExpenseTypes.AssetManagementCharge;
                var agrDetails = new[] { agrDetailsTemp };
                IList<InvestmentAndFees> prods = new List<InvestmentAndFees>(Expenses.CalcExpensesAndNettInvestment(agrDetails, 0.0m, valueTypes, null, overrideInvestment, flexibleAUM, false));
                return prods[0];
            }
            return null;
        }

        /// <summary>
        /// The fund's allocation before CMA is derived from that fund, all of the agreement's
        /// funds, the net investment and the upfront fee's entered percentage. A missing fee or
        /// percentage counts as 0.
        /// </summary>
        public static decimal CalcAdjustedFundAllocBeforeCMA(Fund fund, Agreement agreement, decimal nettInvestmentAmount)
        {
            Remuneration upfrontRemFee = null;
            upfrontRemFee = agreement.Remunerations.FirstOrDefault(rem => rem.Code == RemunerationCodes.UpfrontRemunerationFee);
            Fund f = fund;
            IList<IFund> funds = ConvertFunds(agreement);
            decimal nettInvestment = nettInvestmentAmount;
            decimal upfrontFeePerc = upfrontRemFee == null ? 0 : upfrontRemFee.Percentage ?? 0;
            return General.CalcAdjustedFundAllocBeforeCMA(f, funds, nettInvestment, upfrontFeePerc);
        }

        /// <summary>
        /// Pass-through. The annual amount and the frequency go to the calculator unchanged.
        /// </summary>
        public static decimal CalcGrossFrequentialIncomeRequiredAmount(decimal annualIncomeAmount, Frequency withdrawalFrequency)
        {
            return General.CalcGrossFrequentialIncomeRequiredAmount(annualIncomeAmount, withdrawalFrequency);
        }

        /// <summary>
        /// All included agreements of the product that have funds go to the capital charge
        /// calculation.
        /// </summary>
        public static decimal CalcCapitalChargePerc(Products.Product product)
        {
            decimal cap = 0.0m;
            var agrDetails = GenerateListOfAgreements(product);

            cap = Expenses.CalcCapitalChargePercentage(agrDetails);

            return cap;
        }
    }
}
