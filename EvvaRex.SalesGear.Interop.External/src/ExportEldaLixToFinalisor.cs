/*
 * Turns a contract's products and agreements into the quote product and benefit objects of the
 * F4QuoteServer library, by overriding steps of an inherited exporter. SetProductDetails drives
 * the work: it copies the provider, business and product codes, then sends each included agreement
 * through CreateBenefit. CreateBenefit picks a transfer, recurring or single builder by agreement
 * type, and each builder fills in premium, licence, entry date, payment method, funds and
 * commission. A product with more than one agreement gets a parent benefit, and the built benefits
 * are grouped under it. The code reads the inherited Contract, WorkItem and CurrentQuoteProduct
 * members, so these must already be populated when these methods run.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;

using F4QuoteServer;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.External.Properties;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;

using Unity;

namespace EvvaRex.SalesGear.Interop.External
{
   public class ExportEldaLixToFinalisor : BaseExportToFinalisor
   {
      public ExportEldaLixToFinalisor(IMessagingService messagingService, IUnityContainer container)
         : base(messagingService, container)
      {
      }

      /// <summary>
      /// Recomputed on every call: it finds the first PolicyOwner role and returns af-ZA only when
      /// that party's language is Languages.AFR. A missing policy owner, or any other language,
      /// falls back to the base culture.
      /// </summary>
      public override CultureInfo ApplicationCulture()
      {
         var policyHolder = Contract.Roles.FirstOrDefault(rl => rl.Info.Type == RoleType.PolicyOwner);

         if (policyHolder == null)
         {
            return base.ApplicationCulture();
         }

         if (policyHolder.Party.Language != Languages.AFR)
         {
            return base.ApplicationCulture();
         }

         return CultureInfo.GetCultureInfo("af-ZA");
      }

      /// <summary>
      /// Runs the base step first, then registers only the first policy owner as a client under
      /// code "CP" and attaches the client-advice role to it. Any further policy owners are not
      /// added here, and without a policy owner nothing extra is added.
      /// </summary>
      protected override void AddContractParties()
      {
         base.AddContractParties();

         var policyHolder = Contract.Roles.FirstOrDefault(r => r.Info.Type == RoleType.PolicyOwner);

         if (policyHolder != null)
         {
            var client = AddClient("CP", policyHolder.Party);

            AddClientAdviceRoleToClient(client);
         }
      }

      /// <summary>
      /// The first matching cast wins, in the order recurring, transfer, single. Any other
      /// agreement type, or a builder result that does not implement IBaseSaveBenefit, returns
      /// null, and SetProductDetails skips null benefits.
      /// </summary>
      public override IBaseBenefit CreateBenefit(Agreement agreement)
      {
         IBaseSaveBenefit baseBenefit = null;

         var recurringAgreement = agreement as RecurringAgreement;

         if (recurringAgreement != null)
         {
            baseBenefit = CreateRecurringBenefit(recurringAgreement) as IBaseSaveBenefit;
         }
         else
         {
            var transferAgreement = agreement as TransferAgreement;

            if (transferAgreement != null)
            {
               baseBenefit = CreateTransferBenefit(transferAgreement) as IBaseSaveBenefit;
            }
            else
            {
               var singleAgreement = agreement as SingleAgreement;

               if (singleAgreement != null)
               {
                  baseBenefit = CreateSingleBenefit(singleAgreement) as IBaseSaveBenefit;
               }
            }
         }

         if (baseBenefit != null)
         {
            var product = agreement.GetParent<Product>();
            var contract = agreement.GetParent<Contract>();
            // The intermediary is found through the work item that owns the contract, not through
            // the agreement.
            var intermediary = contract.GetParent<WorkItem>().PrimaryIntermediary;

            // Runs the net-investment calculation for this intermediary, contract, product and
            // agreement before the plan charges are written.
            Domain.Work.CalcWrapper.CalcNettInvestment(intermediary, contract, product, agreement);

            decimal planChargePremium = 0M;
            // Rounds to two decimals, with midpoint values rounded away from zero. With the zero
            // inputs here, both plan charges come out as 0.
            baseBenefit.PlanChargePremium = Math.Round(planChargePremium, 2, MidpointRounding.AwayFromZero);

            decimal planChargeAsset = 0;
            baseBenefit.PlanChargeAsset = Math.Round(planChargeAsset, 2, MidpointRounding.AwayFromZero);
         }

         return baseBenefit;
      }

      private IBaseBenefit CreateTransferBenefit(TransferAgreement transferAgreement)
      {
         var product = transferAgreement.GetParent<Product>();

         // A missing payment becomes a zero premium.
         var transferBenefit = new TransferSaveBenClass
         {
            TransferredPolicyNo = transferAgreement.PolicyNumber,
            Premium = transferAgreement.Payment ?? 0
         };

         transferBenefit.License = Convert.ToString(product.Info.ProductCode.License);
         // A missing entry date defaults to the current local date. The recurring and single
         // builders apply the same default.
         transferBenefit.DateOfEntry = transferAgreement.DateOfEntry ?? DateTime.Today;
         SetPaymentMethod(transferAgreement, transferBenefit);
         transferBenefit.BenefitCode = "TFR";

         transferBenefit.CurrentYearContribution = transferAgreement.CurrentYearContribution ?? 0;
         transferBenefit.OriginalProductName = transferAgreement.ProductName;

         // The Other provider entry uses the free-text name the user typed. Any other provider
         // uses its reference Name.
         if (transferAgreement.ProviderName == TransferProviders.Other)
         {
            transferBenefit.ProviderName = transferAgreement.ProviderNameOther;
         }
         else
         {
            transferBenefit.ProviderName = transferAgreement.ProviderName.Name;
         }

         PopulateCommission(transferBenefit, transferAgreement);
         // Transfers use the single-premium fund allocation, not the recurring one.
         SetFundsSingle(transferBenefit.Portfolios, transferAgreement.Funds);

         return transferBenefit;
      }

      private IBaseBenefit CreateRecurringBenefit(RecurringAgreement recurringAgreement)
      {
         var product = recurringAgreement.GetParent<Product>();
         var regularPremSaveBenClass = new RegularPremSaveBenClass();

         regularPremSaveBenClass.Premium = recurringAgreement.Payment ?? 0;

         regularPremSaveBenClass.DateOfEntry = recurringAgreement.DateOfEntry ?? DateTime.Today;
         regularPremSaveBenClass.PayFrequency = recurringAgreement.Frequency.Name;
         regularPremSaveBenClass.License = Convert.ToString(product.Info.ProductCode.License);
         regularPremSaveBenClass.BenefitCode = "RPP";

         // CPI and education inflation map straight to index options. Any other choice stores the
         // raw rate in PUFValue (null becomes 0), and only the whole rates 0, 5, 10 and 20 set a
         // fixed PUF option. For example, 10.0 has a zero fraction and gives Per10. A rate of 7.5
         // leaves PUF unset with PUFValue 7.5, and a rate of 15 also leaves PUF unset.
         if (recurringAgreement.PremiumIncrease == PremiumIncreases.CPI)
         {
            regularPremSaveBenClass.PUF = TxPufOption.IndexCPI;
         }
         else if (recurringAgreement.PremiumIncrease == PremiumIncreases.EduInflation)
         {
            regularPremSaveBenClass.PUF = TxPufOption.EduInflation;
         }
         else
         {
            regularPremSaveBenClass.PUFValue = recurringAgreement.PremiumIncreaseRate ?? 0;

            // PremiumIncreaseRate must have a value on this path, because the cast inside Truncate
            // needs one.
            if ((recurringAgreement.PremiumIncreaseRate - Math.Truncate((decimal)recurringAgreement.PremiumIncreaseRate)) == 0)
            {
               switch ((int)recurringAgreement.PremiumIncreaseRate)
               {
                  case 0:
                     regularPremSaveBenClass.PUF = TxPufOption.None;
                     break;
                  case 5:
                     regularPremSaveBenClass.PUF = TxPufOption.Per5;
                     break;
                  case 10:
                     regularPremSaveBenClass.PUF = TxPufOption.Per10;
                     break;
                  case 20:
                     regularPremSaveBenClass.PUF = TxPufOption.Per20;
                     break;
               }
            }
         }

         /* Set PUF Date and Month */
         if (recurringAgreement.PremiumIncreaseDate != null)
         {
            // The first increase date and the month are copied only as a pair, and only when a
            // date is present.
            regularPremSaveBenClass.FirstPUFDate = (DateTime)recurringAgreement.PremiumIncreaseDate;
            regularPremSaveBenClass.PufMonth = recurringAgreement.PremiumIncreaseMonth;
         }

         SetPaymentMethod(recurringAgreement, regularPremSaveBenClass);
         SetFundsRecurring(regularPremSaveBenClass.Portfolios, recurringAgreement.Funds);
         PopulateCommission(regularPremSaveBenClass, recurringAgreement);

         return regularPremSaveBenClass;
      }

      private IBaseBenefit CreateSingleBenefit(SingleAgreement singleAgreement)
      {
         var product = singleAgreement.GetParent<Product>();
         var singlePremSaveBenClass = new SinglePremSaveBenClass();

         singlePremSaveBenClass.Premium = singleAgreement.Payment ?? 0;
         singlePremSaveBenClass.License = Convert.ToString(product.Info.ProductCode.License);
         singlePremSaveBenClass.DateOfEntry = singleAgreement.DateOfEntry ?? DateTime.Today;
         SetPaymentMethod(singleAgreement, singlePremSaveBenClass);
         singlePremSaveBenClass.BenefitCode = "SPP";

         // Only simple investment products get a product plan and withdrawal options added to the
         // quote product.
         if (product is SimpleInvestmentProduct)
         {
            PopulateInvestmentProduct(singlePremSaveBenClass, (SimpleInvestmentProduct)product, singleAgreement, Contract);
         }

         SetFundsSingle(singlePremSaveBenClass.Portfolios, singleAgreement.Funds);
         PopulateCommission(singlePremSaveBenClass, singleAgreement);

         return singlePremSaveBenClass;
      }

      protected override void SetProductDetails(EvvaRex.SalesGear.Domain.Work.Products.Product product)
      {
         CurrentQuoteProduct.ProviderID = WorkItem.Category.Provider;
         CurrentQuoteProduct.BusinessCode = WorkItem.Category.BusinessCode;
         CurrentQuoteProduct.ProductCode = Contract.Info.FinalisorCode;

         IQuoteBaseFinBenefitWithSubBenefits parentBenefit = null;

         // Count includes agreements that are not included. A product with two agreements, only
         // one of them included, still gets a parent benefit.
         if (product.Agreements.Count() > 1)
         {
            parentBenefit = CreateNewParentBenefit(product);

            // The product's parties are attached to the parent benefit itself.
            AddProductParties(product, parentBenefit);

            CurrentQuoteProduct.Benefits.Add(parentBenefit);
         }

         foreach (var agreement in product.Agreements)
         {
            if (agreement.Included)
            {
               // AssignBenefitValues runs before the benefit is named and placed.
               var benefit = CreateBenefit(agreement);

               if (benefit != null)
               {
                  AssignBenefitValues(agreement, benefit);

                  if (benefit != null)
                  {
                     var currentCulture = Thread.CurrentThread.CurrentUICulture;
                     // The UI culture is switched only for the naming and adding. The finally
                     // block restores the caller's culture even if these steps throw.
                     Thread.CurrentThread.CurrentUICulture = ApplicationCulture();

                     try
                     {
                        if (parentBenefit == null)
                        {
                           // Standalone benefits take the product name only when they implement
                           // IQuoteBaseFin4Benefit. Otherwise they are added without a name.
                           var quoteBaseEZPartsBenefit = benefit as IQuoteBaseFin4Benefit;

                           if (quoteBaseEZPartsBenefit != null)
                           {
                              quoteBaseEZPartsBenefit.BenefitName = product.Info.Name;
                           }

                           CurrentQuoteProduct.Benefits.Add(benefit);
                        }
                        else
                        {
                           var quoteFin4Benefit = parentBenefit;

                           if (quoteFin4Benefit != null)
                           {
                              // The parent, not the child, receives the product name. This repeats
                              // on every included agreement with the same value.
                              quoteFin4Benefit.BenefitName = product.Info.Name;
                           }

                           parentBenefit.BenefitList.Add(benefit);
                        }
                     }
                     finally
                     {
                        Thread.CurrentThread.CurrentUICulture = currentCulture;
                     }

                     if (agreement.DateOfEntry != null)
                     {
                        // When several agreements carry a date, the last one processed sets the
                        // quote product's entry date.
                        CurrentQuoteProduct.DateOfEntry = (DateTime)agreement.DateOfEntry;
                     }
                  }
               }
            }
         }

         // Existing fund value
         if (Convert.ToDecimal(Contract.ExistingFundValue ?? 0) > 0)
         {
            // Reached only for a value above zero. A null or non-positive value leaves the quote
            // product's existing fund value as it was.
            CurrentQuoteProduct.ExistingFundValue = Contract.ExistingFundValue ?? 0;           
         }
         // Copies whatever entry date the loop left. If no agreement had a date, this is the quote
         // product's prior value.
         CurrentQuoteProduct.CommittedFrom = CurrentQuoteProduct.DateOfEntry;
      }

      /// <summary>
      /// Lives covered are added only to benefits that accept them, and only for the two TELRIVIO
      /// product codes. Institutions are skipped, since only natural persons can be lives covered.
      /// </summary>
      protected override void AddProductParties(Product product, IBaseBenefit benefit)
      {
         // Benefits that do not implement ILivesCovered receive no parties. For those that do,
         // every policy owner that qualifies is added, not just the first.
         var lifeCoveredBenefit = benefit as ILivesCovered;

         if (lifeCoveredBenefit != null)
         {
            var contract = product.GetParent<Contract>();

            var lifeCoveredRoles = contract.Roles.Where(r => r.Info.Type == RoleType.PolicyOwner);

            foreach (var role in lifeCoveredRoles)
            {
               if (role.Party is Institution == false)
               {
                  if (product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO || product.Info.ProductCode == ProductCodes.SA_LIFE_TELRIVIO_TRF)
                  {
                     AddLifeCovered(benefit, lifeCoveredBenefit, role);
                  }
               }
            }
         }
      }

      private void AddLifeCovered(IBaseBenefit benefit, ILivesCovered lifeCoveredBenefit, Role role)
      {
         // A fresh "LC" client is registered for each call, and its number is added to the
         // benefit's lives-covered collection.
         var client = AddClient("LC", role.Party);
         lifeCoveredBenefit.Add(client.ClientNo);
         var baseSaveBenefit = benefit as IBaseSaveBenefit;

         if (baseSaveBenefit != null)
         {
            // The single LifeCovered field is overwritten on each call, so with several owners it
            // holds the last client's number. Only one of the two interfaces is set, with
            // IBaseSaveBenefit checked first.
            baseSaveBenefit.LifeCovered = client.ClientNo;
         }
         else
         {
            var quoteSavingsBenefitWithSubBenefits = benefit as IQuoteSavingsBenefitWithSubBenefits;

            if (quoteSavingsBenefitWithSubBenefits != null)
            {
               quoteSavingsBenefitWithSubBenefits.LifeCovered = client.ClientNo;
            }
         }
      }

      private void PopulateInvestmentProduct(IBaseSaveBenefit maxSaveBenefit, SimpleInvestmentProduct product, Agreement agreement, Contract contract)
      {
         // The plan is set on the shared quote product, even when there are no included
         // withdrawals.
         CurrentQuoteProduct.ProductPlan = FinalisorTranslations.Investment.Name;

         foreach (Withdrawal item in product.Withdrawals)
         {
            if (item.Included)
            {
               // Each included withdrawal becomes its own option holding one regular withdrawal,
               // so two withdrawals yield two options.
               var quoteRegWithdrawalOption = new QuoteRegWithdrawalOptionClass();

               var quoteReqWithdrawal = new QuoteRegWithdrawalClass();
               quoteReqWithdrawal.StartDate = item.StartDate ?? DateTime.Today;
               quoteReqWithdrawal.Frequency = Convert.ToString(item.WithdrawalFrequency);

               // Fixed amounts per frequency are copied as they are, with null becoming 0. Any
               // other allocation treats the value as a percentage and converts it to an amount
               // through the calculation wrapper.
               if (item.AllocationType == AllocationTypes.AmountPerFrequency)
               {
                  quoteReqWithdrawal.Amount = item.Amount ?? 0;
               }
               else
               {
                  var withdrawalPerc = item.Percentage ?? 0;

                  // The product is looked up again from the agreement's parent for the
                  // calculation, rather than using the product parameter.
                  var workProduct = agreement.GetParent<Product>();

                  var workIntermediary = contract.GetParent<WorkItem>().PrimaryIntermediary;

                  quoteReqWithdrawal.Amount = Domain.Work.CalcWrapper.CalcVoluntaryWithdrawalAmountFromPerc(workIntermediary, contract, workProduct, agreement, withdrawalPerc);
               }

               var investmentWithdrawal = item as InvestmentWithdrawal;

               if (investmentWithdrawal != null)
               {
                  // Equal voluntary allocation maps to split choice 0, and every other allocation
                  // maps to choiceInsurTerm. Only InvestmentWithdrawal items get a split choice
                  // and income funds.
                  quoteReqWithdrawal.FundSplitChoice = (investmentWithdrawal.FundAllocationType == FundAllocationTypes.VoluntaryEquallyAcrossFunds) ? 0 : TxFundSplitChoice.choiceInsurTerm;
                  SetIncomeFunds(quoteReqWithdrawal.Funds, product, investmentWithdrawal);
               }

               quoteRegWithdrawalOption.RegWithdrawals.Add(quoteReqWithdrawal);

               CurrentQuoteProduct.Options.Add(quoteRegWithdrawalOption);
            }
         }
      }

      /// <summary>
      /// Handles only included remunerations whose code Id is one of the three cases below; any
      /// other code is ignored. Asset and as-and-when fees pass Percentage then
      /// CalculatedPercentage. The planning fee passes CalculatedPercentage then the fee amount.
      /// </summary>
      private void PopulateCommission(IBaseBenefit benefit, Agreement agreement)
      {
         // Declared outside the loop, so the texts carry over from one remuneration to the next.
         var message = String.Empty;
         var messageOther = String.Empty;

         foreach (Remuneration remuneration in agreement.Remunerations)
         {
            if (remuneration.Included)
            {
               switch (remuneration.RemunerationAgreementInfo.Info.Code.Id)
               {
                  case "AssetRemuneration":
                     AddCommission("FLEX_ASSET"
                                 , FinalisorTranslations.OngoingAdvFee.Name
                                 , FinalisorTranslations.AssetRemuneration.Name
                                 , remuneration.Percentage ?? 0, remuneration.CalculatedPercentage ?? 0
                                 , remuneration.FPFPremiumOption ?? false, benefit);
                     break;

                  case "AsAndWhenRemuneration":
                     AddCommission("FLEX_AAW"
                                 , FinalisorTranslations.AsAndWhenAdviceFee.Name
                                 , FinalisorTranslations.AsAndWhenRemuneration.Name
                                 , remuneration.Percentage ?? 0
                                 , remuneration.CalculatedPercentage ?? 0
                                 , remuneration.FPFPremiumOption ?? false
                                 , benefit);
                     break;

                  case "FinancialPlanningFee":
                     // The text depends on the premium option and the fee. Option true with a fee
                     // above zero gives the once-off text, option false with a fee above zero
                     // gives the fund-value text, and a fee of exactly zero gives the plain text.
                     // With a null option and a fee of 100, no branch matches, so the earlier
                     // texts (empty at first) are sent.
                     if ((remuneration.FPFPremiumOption ?? false) == true)
                     {
                        if ((remuneration.FinancialPlanningFee ?? 0) > 0)
                        {
                           message = "Financial planning fee (once-off from the first amount payable)";
                           messageOther = "Finansiële beplanningsfooi (eenmalig van eerste bedrag betaalbaar)";
                        }
                     }

                     if (remuneration.FPFPremiumOption == false)
                     {
                        if ((remuneration.FinancialPlanningFee ?? 0) > 0)
                        {
                           message = "Financial planning fee (recovered from the fund value)";
                           messageOther = "Finansiële beplanningsfooi (van fondswaarde verhaal)";
                        }
                     }

                     if (remuneration.FinancialPlanningFee == 0)
                     {
                        message = "Financial planning fee";
                        messageOther = "Finansiële beplanningsfooi";
                     }

                     AddCommission("FIN_PLAN_FEE"
                                 , message
                                 , messageOther
                                 , remuneration.CalculatedPercentage ?? 0, remuneration.FinancialPlanningFee ?? 0
                                 , remuneration.FPFPremiumOption ?? false
                                 , benefit);
                     break;
               }
            }
         }
      }

      /// <summary>
      /// The parent is a savings benefit whose BenefitCode is the product code's back-end code. The
      /// child benefits are added to its BenefitList later.
      /// </summary>
      protected override IQuoteBaseFinBenefitWithSubBenefits CreateNewParentBenefit(Product product)
      {
         var parentBenefit = new QuoteSavingsBenefitWithSubBenefitsClass();

         parentBenefit.BenefitCode = product.Info.ProductCode.BackEndCode;

         return parentBenefit;
      }
   }
}
