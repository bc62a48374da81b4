/*
 * Builds a unit trust quote for the Finalisor quote server from the current contract. The
 * contracting party sets the culture: Afrikaans speakers get af-ZA. That party is also added as
 * the "FM" client with a client advice role. Each agreement becomes a QuoteUTSingleInvClass
 * benefit carrying premium, pay method, benefit code, transfer, funds and commission. Product
 * details add the plan name, any existing fund value and, for retirement products, a retirement
 * age on the first quote client. Funds are identified by their JSE code.
 */
using System;
using System.Linq;
using System.Globalization;
using F4QuoteServer;
using Unity;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;

namespace EvvaRex.SalesGear.Interop.External
{
    public class ExportUnitTrustToFinalisor : BaseExportToFinalisor
    {
        public ExportUnitTrustToFinalisor(IMessagingService messagingService, IUnityContainer container)
            :
                base(messagingService, container)
        {
        }

        public override CultureInfo ApplicationCulture()
        {
            // Only the first contracting party role is considered; with no such role, or a
            // language other than AFR, the base culture is used.
            var fmRole = Contract.Roles.FirstOrDefault(rl => rl.Info.Type == RoleType.ContractingParty);

            if (fmRole == null)
                return base.ApplicationCulture();

            if (fmRole.Party.Language != Languages.AFR)
                return base.ApplicationCulture();

            var culture = CultureInfo.GetCultureInfo("af-ZA");

            return culture;
        }

        protected override void AddContractParties()
        {
            // The base parties are added first, and the FM client is appended after them only when
            // a contracting party role exists.
            base.AddContractParties();
            var clientRole = this.Contract.Roles.FirstOrDefault(r => r.Info.Type == RoleType.ContractingParty);
            if (clientRole != null)
            {
                var fmClient = this.AddClient("FM", clientRole.Party);
                AddClientAdviceRoleToClient(fmClient);
            }
        }

        public override IBaseBenefit CreateBenefit(Agreement agreement)
        {
            // Every agreement is passed on as a SingleAgreement, the only kind this exporter
            // builds.
            return CreateSingleBenefit(agreement as SingleAgreement);
        }

        private IBaseBenefit CreateSingleBenefit(SingleAgreement singleAgreement)
        {
            var singleProduct = singleAgreement.GetParent<Product>();

            // A missing payment becomes 0 and a missing entry date becomes today's date.
            var unitTrustSingleInvBenefit = new QuoteUTSingleInvClass
            {
                Premium = singleAgreement.Payment ?? 0,
                License = singleProduct.Info.ProductCode.License.ToString(),
                DateOfEntry = singleAgreement.DateOfEntry ?? DateTime.Today
            };

            // An id outside these three cases leaves PayMethod at whatever the new benefit starts
            // with.
            switch (singleAgreement.PaymentMethod.Id)
            {
                case "OnceOffDebitOrder":
                    unitTrustSingleInvBenefit.PayMethod = TxPayMethod.tm_DebitOrder;
                    break;
                case "DebitOrder":
                    unitTrustSingleInvBenefit.PayMethod = TxPayMethod.tm_Coupon;
                    break;
                case "Deposit":
                    unitTrustSingleInvBenefit.PayMethod = TxPayMethod.tm_EFT;
                    break;
            }

            // A product holding two or more agreements is sent as "SPP"; with exactly one, the
            // product's back-end code is used.
            unitTrustSingleInvBenefit.BenefitCode = singleProduct.Agreements.Count > 1 ? "SPP" : singleProduct.Info.ProductCode.BackEndCode;
            unitTrustSingleInvBenefit.SourceFunds.TransferFromRetireAnn = singleAgreement.Transfer;
            unitTrustSingleInvBenefit.SourceFunds.XferAmount = singleAgreement.TransferAmount ?? 0;

            // Only retirement products get a retirement age, source fund names and the PIGS
            // choice.
            if (singleProduct is RetirementProduct)
                PopulateRetirementProduct(unitTrustSingleInvBenefit, singleProduct as RetirementProduct, singleAgreement);

            SetFundsSingle(unitTrustSingleInvBenefit.Portfolios, singleAgreement.Funds);

            PopulateCommission(unitTrustSingleInvBenefit, singleAgreement, Contract);

            return unitTrustSingleInvBenefit;
        }

        protected override void SetProductDetails(Product product)
        {
            base.SetProductDetails(product);

            if (product is RetirementProduct)
            {
                PopulateRetirementAge(product as RetirementProduct);
            }

            // Any product that is not a SimpleInvestmentProduct is labelled with the retirement
            // plan name.
            CurrentQuoteProduct.ProductPlan = product is SimpleInvestmentProduct
                                                  ? FinalisorTranslations.Investment.Name
                                                  : FinalisorTranslations.Retirement.Name;

            // Only a positive value is copied, so a null or zero existing fund value leaves the
            // quote product's field unchanged.
            if ((Contract.ExistingFundValue ?? 0) > 0)
                CurrentQuoteProduct.ExistingFundValue = Contract.ExistingFundValue ?? 0;

            // This runs after the base call, so it copies whatever entry date the quote product
            // holds at this point.
            CurrentQuoteProduct.CommittedFrom = CurrentQuoteProduct.DateOfEntry;
        }

        private void PopulateRetirementAge(RetirementProduct product)
        {
            // Only the first quote client gets the age, and only when it is an IQuoteClient; a
            // null retirement age is sent as 0.
            if (QuoteServer.QuoteData.Clients[0] is IQuoteClient firstClient)
                firstClient.RetireAge = product.RetirementAge ?? 0;
        }

        private void PopulateRetirementProduct(IQuoteUTSingleInv unitTrustSingleInvBenefit, 
                                                RetirementProduct product, Agreement agreement)
        {
            PopulateRetirementAge(product);

            // The two product codes checked here set both the fund name and its nature to the same
            // translation; other codes leave both fields untouched.
            if (product.Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPEN)
            {
                unitTrustSingleInvBenefit.SourceFunds.ToFundName = FinalisorTranslations.PensionFund.ToString();
                unitTrustSingleInvBenefit.SourceFunds.NatureOfFund = FinalisorTranslations.PensionFund.ToString();
            }
            if (product.Info.ProductCode == ProductCodes.SA_LISP_UT_PRESPROV)
            {
                unitTrustSingleInvBenefit.SourceFunds.ToFundName = FinalisorTranslations.ProvidentFund.ToString();
                unitTrustSingleInvBenefit.SourceFunds.NatureOfFund = FinalisorTranslations.ProvidentFund.ToString();
            }

            // The agreement's ApplyPIGS flag picks between the applied and not-applied
            // translations.
            unitTrustSingleInvBenefit.SourceFunds.PrudentAssSelect = agreement.ApplyPIGS ? FinalisorTranslations.PigsApplied.ToString() : FinalisorTranslations.PigsNotApplied.ToString();

        }

        protected override string GetFundCode(CoreFundInfo coreFundInfo)
        {
            // The JSE code is returned in place of whatever code the base class would supply.
            return coreFundInfo.JSECode;
        }
    }
}
