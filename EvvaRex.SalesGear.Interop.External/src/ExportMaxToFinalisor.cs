/*
 * Converts a work item's contract, products and agreements into F4 quote server objects for the
 * finalisor. CreateBenefit picks a transfer, recurring or single builder from the agreement's
 * runtime type. Each builder fills premium, entry date, license, funds and commission lines, and
 * CreateBenefit then adds plan charges computed by CalcWrapper. The base-class overrides choose
 * the culture from the policy owner's language, add the policy owner and the lives covered as
 * clients, adjust product details and create funeral parent benefits. State is shared with the
 * base class through Contract, CurrentQuoteProduct and QuoteServer, so population methods write
 * into whichever quote product is current when they run.
 */
using System;
using System.Globalization;
using System.Linq;
using Unity;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Interop.External
{
    /// <summary>
    /// Specialises the base finalisor export for these products; the base class drives the export
    /// and calls back into the overrides below.
    /// </summary>
    public class ExportMaxToFinalisor : BaseExportToFinalisor
    {
        /// <summary>
        /// Constructs a MaxToFinaliser Class
        /// </summary>
        /// <param name="messagingService"></param>
        /// <param name="container"></param>
        public ExportMaxToFinalisor(IMessagingService messagingService, IUnityContainer container)
            : base(messagingService, container)
        {
        }

        /// <summary>
        /// Gets the culture for the application
        /// </summary>
        /// <returns></returns>
        public override CultureInfo ApplicationCulture()
        {
            // Only the first PolicyOwner role is considered; if several exist, the rest have no
            // effect on culture.
            Domain.Work.Roles.Role policyHolder = Contract.Roles.FirstOrDefault(rl => rl.Info.Type == Domain.Work.Roles.Info.RoleType.PolicyOwner);

            // A contract without a policy owner falls back to the base culture.
            if (policyHolder == null)
            {
                return base.ApplicationCulture();
            }

            // Only an Afrikaans-speaking policy owner switches the culture; every other language,
            // including an unset one, keeps the base culture.
            if (policyHolder.Party.Language != Reference.Shared.Languages.AFR)
            {
                return base.ApplicationCulture();
            }

            // GetCultureInfo returns a cached, read-only CultureInfo for the af-ZA name, so
            // repeated calls do not build new instances.
            return CultureInfo.GetCultureInfo("af-ZA");
        }

        /// <summary>
        /// Populates the Client/Advisor info based on the SuppportedSignatures
        /// </summary>
        protected override void AddContractParties()
        {
            // Base parties are added first; the policy owner is then added as a client under role
            // code "CP" and given the client-advice role.
            base.AddContractParties();

            var policyHolderRole = Contract.Roles.FirstOrDefault(r => r.Info.Type == Domain.Work.Roles.Info.RoleType.PolicyOwner);

            // A contract with no policy owner adds nothing beyond the base parties.
            if (policyHolderRole != null)
            {
                var client = AddClient("CP", policyHolderRole.Party);
                AddClientAdviceRoleToClient(client);
            }
        }

        /// <summary>
        /// Create a benefit from the workitem using to export it to F4
        /// 
        /// All the calculated Commission info should be copied along to
        /// finalisor so we dont have to recalc.
        /// </summary>
        public override F4QuoteServer.IBaseBenefit CreateBenefit(Agreement agreement)
        {
            // Stays null when the agreement is none of the three handled types, or when the built
            // benefit fails the IBaseSaveBenefit cast; null is then returned without any plan
            // charges.
            F4QuoteServer.IBaseSaveBenefit maxBenefit = null;

            // Types are tested in the order recurring, transfer, single, and the first match wins.
            RecurringAgreement recurringAgreement = agreement as RecurringAgreement;
            if (recurringAgreement != null)
            {
                maxBenefit = CreateRecurringBenefit(recurringAgreement) as F4QuoteServer.IBaseSaveBenefit;
            }
            else
            {
                TransferAgreement transferAgreement = agreement as TransferAgreement;
                if (transferAgreement != null)
                {
                    maxBenefit = CreateTransferBenefit(transferAgreement) as F4QuoteServer.IBaseSaveBenefit;
                }
                else
                {
                    SingleAgreement singleAgreement = agreement as SingleAgreement;
                    if (singleAgreement != null)
                    {
                        maxBenefit = CreateSingleBenefit(singleAgreement) as F4QuoteServer.IBaseSaveBenefit;
                    }
                }
            }
            
            if(maxBenefit != null)
            {
                // Product, contract and the work item's primary intermediary are resolved from the
                // parent chain because the charge calculations need all of them.
                var product = agreement.GetParent<Product>();
                var contract = agreement.GetParent<Contract>();
                var intermediary = contract.GetParent<WorkItem>().PrimaryIntermediary;

                // Plan Charges
                CalcWrapper.CalcNettInvestment(intermediary, contract, product, agreement);

                // Charges are recomputed for the agreement with a null second argument and the
                // contract's FlexibleAUM, using 0 when FlexibleAUM is null.
                InvestmentAndFees maxInvestmentFees = CalcWrapper.CalcAgreementChargesAndNettInvestment(agreement, null, contract.FlexibleAUM ?? 0);
                // Rand fee amounts are summed and rounded to 2 places away from zero, e.g. 10.125
                // + 2 + 0 = 12.125 becomes 12.13.
                decimal planChargeFees = ((decimal)maxInvestmentFees.UpfrontDistributionFee + (decimal)maxInvestmentFees.StopOrderFee + (decimal)maxInvestmentFees.UnitTrustFee);
                maxBenefit.PlanChargePremium = Math.Round(planChargeFees, 2, MidpointRounding.AwayFromZero);

                // Asset charges are expressed as a percentage of the investment before charges,
                // e.g. trail 50 + distribution 25 + open architecture 10 + overheads 15 = 100 over
                // 20000, times 100, gives 0.5.
                decimal planChargePercentage = ((decimal)maxInvestmentFees.TrailCommission + (decimal)maxInvestmentFees.DistributionFee + (decimal)maxInvestmentFees.OpenArchitectureFee + (decimal)maxInvestmentFees.OverheadsFee) / (decimal)maxInvestmentFees.InvestmentBeforeCharges * 100M;
                maxBenefit.PlanChargeAsset = Math.Round(planChargePercentage, 2, MidpointRounding.AwayFromZero);
            }

            return maxBenefit;
        }

        /// <summary>
        /// Creates the Transfer In Benefit in F4
        /// </summary>
        /// <param name="transferAgreement"></param>
        /// <returns></returns>
        private F4QuoteServer.IBaseBenefit CreateTransferBenefit(TransferAgreement transferAgreement)
        {
            // The parent product supplies the license and decides which product-specific
            // population runs.
            var product = transferAgreement.GetParent<Product>();

            // A missing payment becomes 0 and a missing entry date becomes today; the benefit is
            // marked as transfer-in with code "TFR" and keeps the transferred policy number and
            // check digit.
            F4QuoteServer.TransferSaveBenClass transfer = new F4QuoteServer.TransferSaveBenClass
            {
                TransferredPolicyNo = transferAgreement.PolicyNumber,
                TransferredPolicyCheckDigit = transferAgreement.PolicyNumberCheckDigit,
                Premium = transferAgreement.Payment ?? 0,
                License = product.Info.ProductCode.License.ToString(),
                DateOfEntry = transferAgreement.DateOfEntry ?? DateTime.Today,
                PayMethod = F4QuoteServer.TxPayMethod.pmTransferIn,
                BenefitCode = "TFR"
            };

            // Products that are neither simple investment nor retirement annuity get only the
            // common fields, commission and funds.
            if (product is SimpleInvestmentProduct)
            {
                PopulateInvestmentProduct(transfer, (SimpleInvestmentProduct)product, transferAgreement, Contract);
            }
            else if (product is RetirementAnnuityProduct)
            {
                PopulateRetirementAnnuityProduct(transfer, (RetirementAnnuityProduct)product, transferAgreement);
            }

            // Commission lines are attached before the funds are copied into the transfer's
            // portfolios.
            PopulateCommission(transfer, transferAgreement);

            //Funds
            SetFundsSingle(transfer.Portfolios, transferAgreement.Funds);
            // Returned as IBaseBenefit; CreateBenefit casts it back to IBaseSaveBenefit.
            return transfer;
        }

        /// <summary>
        /// Creates the Recurring Benefit in F4
        /// </summary>
        /// <param name="recurringAgreement"></param>
        /// <returns></returns>
        private F4QuoteServer.IBaseBenefit CreateRecurringBenefit(RecurringAgreement recurringAgreement)
        {
            // The parent product supplies the license code for the regular premium benefit.
            var product = recurringAgreement.GetParent<Product>();

            // Regular premium benefit with code "RPP"; payment defaults to 0, entry date to today,
            // and the frequency is passed by name.
            F4QuoteServer.RegularPremSaveBenClass regularSave = new F4QuoteServer.RegularPremSaveBenClass
            {
                Premium = recurringAgreement.Payment ?? 0,
                DateOfEntry = recurringAgreement.DateOfEntry ?? DateTime.Today,
                PayFrequency = recurringAgreement.Frequency.Name,
                License = product.Info.ProductCode.License.ToString(),
                BenefitCode = "RPP"
            };

            // CPI increases map straight to the compound CPI option, and PUFValue is left
            // untouched.
            if (recurringAgreement.PremiumIncrease == PremiumIncreases.CPI)
            {
                regularSave.PUF = F4QuoteServer.TxPufOption.pufACPICompound;
            }
            else
            {
                // For non-CPI increases the raw rate is always copied to PUFValue, whether or not
                // a matching PUF option is found below.
                regularSave.PUFValue = recurringAgreement.PremiumIncreaseRate ?? 0;
                // Fractional part of the rate, e.g. 5.5 gives 0.5. The explicit cast and .Value
                // need PremiumIncreaseRate to have a value at this point.
                decimal difference = (recurringAgreement.PremiumIncreaseRate - Math.Truncate((decimal)recurringAgreement.PremiumIncreaseRate)).Value;
                // Only whole-number rates are mapped to a PUF option; 5.5 leaves PUF unset, so
                // only PUFValue carries the rate.
                if (difference == 0)
                {
                    // Whole rates other than 0, 5, 10 and 20 (e.g. 15) match no case and also
                    // leave PUF unset.
                    switch ((int)recurringAgreement.PremiumIncreaseRate.Value)
                    {
                        case 0:
                            {
                                regularSave.PUF = F4QuoteServer.TxPufOption.pufAFlat;
                                break;
                            }
                        case 5:
                            {
                                regularSave.PUF = F4QuoteServer.TxPufOption.pufA5C;
                                break;
                            }
                        case 10:
                            {
                                regularSave.PUF = F4QuoteServer.TxPufOption.pufA10C;
                                break;
                            }
                        case 20:
                            {
                                regularSave.PUF = F4QuoteServer.TxPufOption.pufA20C;
                                break;
                            }
                    }
                }
            }

            // The first increase date and increase month are sent only when an increase date
            // exists; otherwise both keep the benefit's defaults.
            if (recurringAgreement.PremiumIncreaseDate.HasValue)
            {
                regularSave.FirstPUFDate = recurringAgreement.PremiumIncreaseDate.Value;
                regularSave.PufMonth = recurringAgreement.PremiumIncreaseMonth;
            }

            // Payment method, fund portfolios and commission are filled in that order on the same
            // benefit object.
            SetPaymentMethod(recurringAgreement, regularSave);

            SetFundsRecurring(regularSave.Portfolios, recurringAgreement.Funds);

            PopulateCommission(regularSave, recurringAgreement);

            return regularSave;
        }

        /// <summary>
        /// Creates the Single Benefit in F4
        /// </summary>
        /// <param name="singleAgreement"></param>
        /// <returns></returns>
        private F4QuoteServer.IBaseBenefit CreateSingleBenefit(SingleAgreement singleAgreement)
        {
            // The parent product supplies the license and selects the product-specific population.
            var product = singleAgreement.GetParent<Product>();

            // A missing payment becomes 0 and a missing entry date becomes today.
            F4QuoteServer.SinglePremSaveBenClass singleSave = new F4QuoteServer.SinglePremSaveBenClass
            {
                Premium = singleAgreement.Payment ?? 0,
                License = product.Info.ProductCode.License.ToString(),
                DateOfEntry = singleAgreement.DateOfEntry ?? DateTime.Today,
            };

            // The payment method is set before the "SPP" benefit code is assigned.
            SetPaymentMethod(singleAgreement, singleSave);
            singleSave.BenefitCode = "SPP";

            // Uses the same product dispatch as transfers; other product types skip this step.
            if (product is SimpleInvestmentProduct)
            {
                PopulateInvestmentProduct(singleSave, (SimpleInvestmentProduct)product, singleAgreement, Contract);
            }
            else if (product is RetirementAnnuityProduct)
            {
                PopulateRetirementAnnuityProduct(singleSave, (RetirementAnnuityProduct)product, singleAgreement);
            }

            // Funds are copied into the single benefit's portfolios before commission lines are
            // added.
            SetFundsSingle(singleSave.Portfolios, singleAgreement.Funds);

            PopulateCommission(singleSave, singleAgreement);

            return singleSave;
        }

        /// <summary>
        /// Populates the Retirement Annuity specific properties.
        /// </summary>
        /// <param name="maxSingleInvBenefit"></param>
        /// <param name="product"></param>
        /// <param name="agreement"></param>
        private void PopulateRetirementAnnuityProduct(F4QuoteServer.IBaseSaveBenefit maxSingleInvBenefit, RetirementAnnuityProduct product, Agreement agreement)
        {
            // Marks the current quote product as a retirement plan, then writes the retirement age
            // onto the quote's first client.
            CurrentQuoteProduct.ProductPlan = FinalisorTranslations.Retirement.Name;
            PopulateRetirementAge(product);
        }

        protected override void SetProductDetails(Domain.Work.Products.Product product)
        {
            // The base details are applied first so the two values below can override or read
            // them.
            base.SetProductDetails(product);

            // The existing fund value is copied only when it is positive; null or zero leaves
            // whatever the base set.
            if ((Contract.ExistingFundValue ?? 0) > 0)
                CurrentQuoteProduct.ExistingFundValue = Contract.ExistingFundValue ?? 0;

            // CommittedFrom takes the DateOfEntry already on CurrentQuoteProduct after the base
            // call, so it must stay after it.
            CurrentQuoteProduct.CommittedFrom = CurrentQuoteProduct.DateOfEntry;
        }

        /// <summary>
        /// Adds any product parties to the F4 quote
        /// </summary>
        /// <param name="product"></param>
        /// <param name="benefit"></param>
        protected override void AddProductParties(Domain.Work.Products.Product product, F4QuoteServer.IBaseBenefit benefit)
        {
            // Benefits that do not implement ILivesCovered get no lives added.
            F4QuoteServer.ILivesCovered maxCover = benefit as F4QuoteServer.ILivesCovered;

            if (maxCover != null)
            {
                var contract = product.GetParent<Contract>();

                // When product roles mirror contract roles, lives come from the contract's policy
                // owners, skipping institutions; otherwise they come from the product's Client
                // roles, with no institution check.
                if (contract.Info.ProductRoleEqualsContractRole)
                {
                    //Add life cover
                    foreach (var role in contract.Roles.Where(r => r.Info.Type == Domain.Work.Roles.Info.RoleType.PolicyOwner))
                    {
                        //If this is NOT an institution
                        if (!(role.Party is Domain.Party.Institution))
                            AddLifeCovered(benefit, maxCover, role);
                    }
                }
                else
                {
                    // Each product Client role becomes a separate life covered on the same
                    // benefit.
                    foreach (var role in product.Roles.Where(r => r.Info.Type == Domain.Work.Roles.Info.RoleType.Client))
                    {
                        AddLifeCovered(benefit, maxCover, role);
                    }
                }
            }
        }

        private void AddLifeCovered(F4QuoteServer.IBaseBenefit benefit, F4QuoteServer.ILivesCovered lifeCoveredBenefit, Domain.Work.Roles.Role role)
        {
            // Adds the role's party as a client under code "LC" and uses its returned ClientNo for
            // the links below.
            F4QuoteServer.ICustomClient maxCover = AddClient("LC", role.Party);

            // The client number is always added to the benefit's lives-covered list, even when
            // neither cast below succeeds.
            lifeCoveredBenefit.Add(maxCover.ClientNo);

            //If its a product life cover
            var singleMaxBenefit = benefit as F4QuoteServer.IBaseSaveBenefit;

            // Save benefits and sub-benefit parents each get LifeCovered set, and because this
            // happens once per role, the last role added ends up as LifeCovered.
            if (singleMaxBenefit != null)
            {
                singleMaxBenefit.LifeCovered = maxCover.ClientNo;
            }
            else
            {
                //Sub funeral category
                var subMaxBenefit = benefit as F4QuoteServer.IQuoteSavingsBenefitWithSubBenefits;
                if (subMaxBenefit != null)
                {
                    subMaxBenefit.LifeCovered = maxCover.ClientNo;
                }
            }
        }

        /// <summary>
        /// Expects at least one client already in QuoteServer.QuoteData.Clients, since only the
        /// entry at index 0 is read.
        /// </summary>
        private void PopulateRetirementAge(RetirementProduct product)
        {
            //Picks up the first client that were added earlier and populates the RetirementAge
            var maxClient = QuoteServer.QuoteData.Clients[0] as F4QuoteServer.IQuoteClient;

            // If the first client is not an IQuoteClient, no retirement age is written; a null
            // product age becomes 0.
            if (maxClient != null)
            {
                maxClient.RetireAge = product.RetirementAge ?? 0;
            }
        }

        private void PopulateInvestmentProduct(F4QuoteServer.IBaseSaveBenefit maxSaveBenefit, SimpleInvestmentProduct product,
            Agreement agreement, Contract contract)
        {
            // Marks the current quote product as an investment plan before any withdrawal options
            // are added to it.
            CurrentQuoteProduct.ProductPlan = FinalisorTranslations.Investment.Name;

            // Each included withdrawal becomes its own option holding exactly one regular
            // withdrawal; excluded ones are skipped.
            foreach (var withdrawal in product.Withdrawals)
            {
                if (!withdrawal.Included)
                {
                    continue;
                }

                var maxWithdrawalOption = new F4QuoteServer.QuoteRegWithdrawalOptionClass();
                // The start date defaults to today, and the frequency is sent as the enum's string
                // name.
                var maxIncomeWithdrawal = new F4QuoteServer.QuoteRegWithdrawalClass
                {
                    StartDate = withdrawal.StartDate ?? DateTime.Today,
                    Frequency = withdrawal.WithdrawalFrequency.ToString()
                };

                // Fixed amounts are sent as they are, with null becoming 0; percentage withdrawals
                // are converted to an amount first.
                if (withdrawal.AllocationType == Domain.Work.Withdrawals.Info.AllocationTypes.AmountPerFrequency)
                {
                    maxIncomeWithdrawal.Amount = withdrawal.Amount ?? 0;
                }
                else
                {
                    decimal withdrawalPercentage = withdrawal.Percentage ?? 0;

                    var chosenProduct = agreement.GetParent<Product>();
                    var intermediary = contract.GetParent<WorkItem>().PrimaryIntermediary;

                    // The percentage (null becomes 0) is turned into an amount by CalcWrapper,
                    // using the agreement's product, the contract and the primary intermediary.
                    maxIncomeWithdrawal.Amount = CalcWrapper.CalcVoluntaryWithdrawalAmountFromPerc(intermediary, contract, chosenProduct, agreement, withdrawalPercentage);

                    //Max does not have a field for this when its a percentage
                }

                // Only investment withdrawals carry a fund split choice and a list of funds to
                // withdraw from.
                var investmentWithdrawal = withdrawal as Domain.Work.Withdrawals.InvestmentWithdrawal;

                if (investmentWithdrawal != null)
                {
                    // Only the VoluntaryEquallyAcrossFunds type maps to an equal split; every
                    // other allocation type maps to specific funds.
                    maxIncomeWithdrawal.FundSplitChoice =
                    investmentWithdrawal.FundAllocationType == Domain.Work.Withdrawals.Info.FundAllocationTypes.VoluntaryEquallyAcrossFunds
                        ? F4QuoteServer.TxFundSplitChoice.ftcEquallyAcrossFunds
                        : F4QuoteServer.TxFundSplitChoice.ftcSpecificFunds;

                    //Max can have multiple funds on a withdrawal portfolio
                    //The funds to withdraw from.
                    SetIncomeFunds(maxIncomeWithdrawal.Funds, product, investmentWithdrawal);
                }

                // The withdrawal goes into its option, and the option into the current quote
                // product, once per included withdrawal.
                maxWithdrawalOption.RegWithdrawals.Add(maxIncomeWithdrawal);

                CurrentQuoteProduct.Options.Add(maxWithdrawalOption);
            }
        }

        /// <summary>
        /// Create a MaxCommission for the benefit to show charges in F4 GUI
        /// </summary>
        /// <param name="benefit">The benefit that the commission belongs to</param>
        /// <param name="agreement">The object containing child Comm </param>
        private void PopulateCommission(F4QuoteServer.IBaseBenefit benefit, Agreement agreement)
        {
            // Each included remuneration is matched on its code id to one commission line carrying
            // its percentage (null becomes 0); codes not listed below add nothing.
            foreach (var remuneration in agreement.Remunerations)
            {
                if (!remuneration.Included)
                {
                    continue;
                }

                string remunerationCode = remuneration.RemunerationAgreementInfo.Info.Code.Id;

                switch (remunerationCode)
                {
                    case "AssetRemuneration":
                        {
                            // Every case passes the same translated name twice, plus the same 0
                            // and false arguments; only the code, name and percentage differ.
                            AddCommission("FLEX_ASSET", FinalisorTranslations.AssetRemuneration.Name, FinalisorTranslations.AssetRemuneration.Name, remuneration.Percentage ?? 0, 0, false, benefit);
                            break;
                        }
                    case "AsAndWhenRemuneration":
                        {
                            AddCommission("FLEX_AAW", FinalisorTranslations.AsAndWhenRemuneration.Name, FinalisorTranslations.AsAndWhenRemuneration.Name, remuneration.Percentage ?? 0, 0, false, benefit);
                            break;
                        }
                    case "UpfrontCommission":
                        {
                            AddCommission("SINGLE_COMM", FinalisorTranslations.UpfrontCommission.Name, FinalisorTranslations.UpfrontCommission.Name, remuneration.Percentage ?? 0, 0, false, benefit);
                            break;
                        }
                    case "AssetCommission":
                        {
                            AddCommission("ASSET_COMM", FinalisorTranslations.AssetCommission.Name, FinalisorTranslations.AssetCommission.Name, remuneration.Percentage ?? 0, 0, false, benefit);
                            break;
                        }
                    case "UpfrontRemunerationFee":
                        {
                            AddCommission("INIT_ADV_FEE", FinalisorTranslations.UpfrontRemuneration.Name, FinalisorTranslations.UpfrontRemuneration.Name, remuneration.Percentage ?? 0, 0, false, benefit);
                            break;
                        }
                    case "TrailRemunerationFee_STANDARD":
                        {
                            //Not sure in finalisor if this is indexed
                            AddCommission("ANN_ADV_FEE", FinalisorTranslations.TrailRemuneration.Name, FinalisorTranslations.TrailRemuneration.Name, remuneration.Percentage ?? 0, 0, false, benefit);
                            break;
                        }
                    case "TrailRemunerationFee_ALL_IN_Additional":
                        {
                            // The all-in additional trail fee applies only if at least one fund is
                            // exclusive all-in, or is Matador but not Elite.
                            if (agreement.Funds.Count(fnd => fnd.Info.ContractGroupFundInfo.ExclusiveAllIn || (fnd.Info.ContractGroupFundInfo.Matador && !fnd.Info.ContractGroupFundInfo.Elite)) > 0)
                            {
                                //Not sure in finalisor if this is indexed
                                AddCommission("ADD_ANN_ADV_FEE_ALL_IN", FinalisorTranslations.TrailRemuneration_ALL_IN_Discount.Name, FinalisorTranslations.TrailRemuneration_ALL_IN_Discount.Name, remuneration.Percentage ?? 0, 0, false, benefit);
                            }
                            break;
                        }
                    case "TrailRemunerationFee_ELITE_Additional":
                        {
                            // The Elite additional trail fee is added only when the agreement
                            // holds at least one Elite fund.
                            if (agreement.Funds.Count(fnd => fnd.Info.ContractGroupFundInfo.Elite) > 0)
                            {
                                //Not sure in finalisor if this is indexed
                                AddCommission("ADD_ANN_ADV_FEE_ELITE", FinalisorTranslations.AdditionalTrailRemuneration_Elite.Name, FinalisorTranslations.AdditionalTrailRemuneration_Elite.Name, remuneration.Percentage ?? 0, 0, false, benefit);
                            }
                            break;
                        }
                    case "TrailRemunerationFee_ELITE_Discount":
                        {
                            // The Elite discount uses the same rule: at least one Elite fund must
                            // be present.
                            if (agreement.Funds.Count(fnd => fnd.Info.ContractGroupFundInfo.Elite) > 0)
                            {
                                //Not sure in finalisor if this is indexed
                                AddCommission("ANN_ADV_FEE_DISC_ELITE", FinalisorTranslations.TrailRemuneration_Elite_Discount.Name, FinalisorTranslations.TrailRemuneration_Elite_Discount.Name, remuneration.Percentage ?? 0, 0, false, benefit);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// This is used for funeral benefits in F4
        /// </summary>
        /// <returns></returns>
        protected override F4QuoteServer.IQuoteBaseFinBenefitWithSubBenefits CreateNewParentBenefit(Domain.Work.Products.Product product)
        {
            //Burial Policy parent is always Funeral Benefit always
            F4QuoteServer.QuoteSavingsBenefitWithSubBenefits funeralBenefit = new F4QuoteServer.QuoteSavingsBenefitWithSubBenefitsClass();
            // The parent benefit's code comes from the product's back-end code rather than a fixed
            // literal like the other benefits use.
            funeralBenefit.BenefitCode = product.Info.ProductCode.BackEndCode;

            return funeralBenefit;
        }
    }
}
