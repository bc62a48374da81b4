/*
 * Builds the Greenlight-brand quote on a Finalisor quote server from one work item and one
 * contract. Populate stores the work item, contract and server in base-class state that the other
 * methods read. It then switches the thread cultures to the contract's application culture and
 * lets the contract export itself. After that it fills the quote's Car data when client advice
 * applies, and it always allocates contracting parties and benefit recipients. Both of those
 * passes walk the advice needs, keep only recommendations whose agreement's product belongs to
 * this contract, and handle the recommendation types in a fixed order: Death,
 * DisabilityAccelerator, FutureCover, DreadDiseaseCover, TraumaAccelerator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using F4QuoteServer;
using Unity;
using EvvaRex.SalesGear.Core;

using EvvaRex.SalesGear.Domain.Work.Advice;
using System.Linq;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;

namespace EvvaRex.SalesGear.Interop.External
{
    using Need = EvvaRex.SalesGear.Domain.Work.Advice.Need;

    /// <summary>
    /// Extend the BaseExportTofinalisor in order to allow Greenlight specific porperties to be exported.This
    /// includes the mapping of needs, recommendations and beneficiaries. 
    /// </summary>
    public class ExportGreenlightToFinalisor : BaseExportToFinalisor
    {
        #region constructor

        public ExportGreenlightToFinalisor(IMessagingService messagingService, IUnityContainer container)
            : base(messagingService, container)
        {
        }

        #endregion

        #region OVERRIDES

        /// <summary>
        /// A contract that is not a Risk.GreenlightContract makes the cast below throw
        /// InvalidCastException. The server must also implement IFinalisorHelper for the second
        /// cast to succeed.
        /// </summary>
        public override void Populate(Domain.Work.WorkItems.WorkItem workItem, Domain.Work.Contracts.Contract contract, IQuoteServer server)
        {
            Risk.GreenlightContract greenlightContract = (Risk.GreenlightContract)contract;
            IFinalisorHelper finalisorHelper = (IFinalisorHelper)server;

            // These must be assigned before ApplicationCulture is called below, because it reads
            // Contract.Roles. PopulateCar and the allocation pass also read WorkItem and
            // QuoteServer.
            WorkItem = workItem;
            Contract = contract;
            QuoteServer = server;

            // The caller's cultures are saved so the finally block restores them even when export
            // or population throws. Until then, formatting follows the contracting party's
            // language.
            CultureInfo userCulture = Thread.CurrentThread.CurrentUICulture;
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = ApplicationCulture();
                Thread.CurrentThread.CurrentCulture = ApplicationCulture();

                greenlightContract.Export(finalisorHelper);
                server.QuoteData.WorkItemCategory = "GLT_SA";

                if (IsClientAdviceApplicable())
                {
                    PopulateCar();
                }
                // Runs whether or not the Car data was filled.
                AllocateContractingPartiesAndBenefitRecipients();
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = userCulture;
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
        }

        /// <summary>
        /// Only BuySellNeed needs are processed here. For each one, the recommendations on this
        /// contract are split by type and passed to AllocateBenefitRecipients. A need with no
        /// matching recommendations adds nothing.
        /// </summary>
        private void AllocateContractingPartiesAndBenefitRecipients()
        {
            foreach (var need in WorkItem.Advice.Needs)
            {
                var buySellNeed = need as Domain.RiskAdvice.BuySellNeed;
                if (buySellNeed != null)
                {
                    var applicableRecommendationsOnNeed = GetApplicableRecommendationsOnNeed(need);
                    var needsRecommendationsDeath = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.Death);

                    AllocateBenefitRecipients(need, needsRecommendationsDeath);

                    var needsRecommendationsDisability = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.DisabilityAccelerator);
                    AllocateBenefitRecipients(need, needsRecommendationsDisability);

                    var needsRecommendationsFutureCover = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.FutureCover);
                    AllocateBenefitRecipients(need, needsRecommendationsFutureCover);

                    var needRecommendationsCriticalIllness = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.DreadDiseaseCover);
                    AllocateBenefitRecipients(need, needRecommendationsCriticalIllness);

                    var needsRecommendationsTrauma = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.TraumaAccelerator);
                    AllocateBenefitRecipients(need, needsRecommendationsTrauma);
                }
            }
        }

        private bool IsApplicationLanguageAfrikaans()
        {
            return ApplicationCulture().Name == "af-ZA";
        }

        /// <summary>
        /// Uses the language of the first contracting party role on the contract: AFR gives af-ZA,
        /// while any other language, or no contracting party at all, falls back to the base
        /// culture. Populate sets the thread cultures from this, and IsApplicationLanguageAfrikaans
        /// uses it to choose which texts SaveNeed writes.
        /// </summary>
        public override System.Globalization.CultureInfo ApplicationCulture()
        {
            var mainClient = Contract.Roles.FirstOrDefault(rl => rl.Info.Type == RoleType.ContractingParty);

            if (mainClient == null)
                return base.ApplicationCulture();

            if (mainClient.Party.Language != Reference.Shared.Languages.AFR)
                return base.ApplicationCulture();

            return CultureInfo.GetCultureInfo("af-ZA");
        }

        #endregion

        /// <summary>
        /// Keeps recommendations that have an agreement whose parent product's parent contract is
        /// this Contract; recommendations without an agreement are dropped before the parent
        /// lookup. The query is deferred, so it runs again each time it or any filter built on it
        /// is enumerated.
        /// </summary>
        private IEnumerable<Recommendation> GetApplicableRecommendationsOnNeed(Need need)
        {
            var applicableRecommendations = need.Recommendations.Where(needRecommendation => needRecommendation.Agreement != null &&
                                                                                  Contract == needRecommendation.Agreement.GetParent<Domain.Work.Products.Product>().GetParent<EvvaRex.SalesGear.Domain.Work.Contracts.Contract>());

            return applicableRecommendations;
        }

        /// <summary>
        /// Also deferred, so a caller that calls Count() and then uses foreach walks the source
        /// twice.
        /// </summary>
        private IEnumerable<Recommendation> GetApplicableNeedRecommendationsBasedOnType(IEnumerable<Recommendation> applicableRecommendations, RecommendationType recommendationType)
        {
            var needRecommendationsForRecommendType = applicableRecommendations.Where(recommend => recommend.Info.RecommendationType == recommendationType);
            return needRecommendationsForRecommendType;
        }

        /// <summary>
        /// Marks the analysis as done and stamps the advice date, using the advice entry date or
        /// the current local time when that is null. It then tries one Car need entry per need and
        /// recommendation type. Unlike the allocation pass, every need type is processed here, not
        /// only BuySellNeed. Always returns true.
        /// </summary>
        public bool PopulateCar()
        {
            IQuoteCar CARData = (IQuoteCar)QuoteServer.QuoteData.Car;

            CARData.AnalysisDone = true;
            CARData.AnalysisTool = "BERNI";
            CARData.AdviceDate = WorkItem.Advice.DateOfEntry ?? DateTime.Now;

            SetQuoteDetails();

            foreach (var need in WorkItem.Advice.Needs)
            {
                var applicableRecommendationsOnNeed = GetApplicableRecommendationsOnNeed(need);

                var needsRecommendationsDeath = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.Death);
                SaveNeed(need, RecommendationType.Death, needsRecommendationsDeath, CARData);

                var needsRecommendationsDisability = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.DisabilityAccelerator);
                SaveNeed(need, RecommendationType.DisabilityAccelerator, needsRecommendationsDisability, CARData);

                var needsRecommendationsFutureCover = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.FutureCover);
                SaveNeed(need, RecommendationType.FutureCover, needsRecommendationsFutureCover, CARData);

                var needRecommendationsCriticalIllness = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.DreadDiseaseCover);
                SaveNeed(need, RecommendationType.DreadDiseaseCover, needRecommendationsCriticalIllness, CARData);

                var needsRecommendationsTrauma = GetApplicableNeedRecommendationsBasedOnType(applicableRecommendationsOnNeed, RecommendationType.TraumaAccelerator);
                SaveNeed(need, RecommendationType.TraumaAccelerator, needsRecommendationsTrauma, CARData);
            }

            return true;
        }

        /// <summary>
        /// Builds one F4QuoteServer.Need for a single need and recommendation type. It returns
        /// without touching CARData when the recommendation set is empty, and it adds the entry
        /// only when at least one recommended product is included.
        /// </summary>
        private void SaveNeed(Need need, RecommendationType recommendationType, IEnumerable<Recommendation> recommendations, IQuoteCar CARData)
        {
            if (recommendations.Count() > 0)
            {
                var addAnswer = new F4QuoteServer.Need();

                addAnswer.Kind = need.Info.Description;

                string needRecommendationText = string.Empty;
                string needRecommendationTextOtherLang = string.Empty;

                // DreadDiseaseCover has no case here, so both texts stay empty. Kind then gets no
                // suffix, and the other-language text ends up as the need-type label followed by "
                // - ".
                switch (recommendationType)
                {
                    case RecommendationType.Death:
                        needRecommendationText = recommendationType.ToString();
                        needRecommendationTextOtherLang = "Dood";
                        break;
                    case RecommendationType.DisabilityAccelerator:
                        needRecommendationText = "Disability";
                        needRecommendationTextOtherLang = "Ongeskiktheid";
                        break;
                    case RecommendationType.FutureCover:
                        needRecommendationText = "Future Cover";
                        needRecommendationTextOtherLang = "Toekomstige Dekking";
                        break;
                    case RecommendationType.TraumaAccelerator:
                        needRecommendationText = "Trauma";
                        needRecommendationTextOtherLang = "Trauma";
                        break;
                }

                // For a need described as "Income", DisabilityAccelerator gives Kind "Income -
                // Disability". Death uses the enum name, giving "Income - Death".
                if (needRecommendationText.Trim() != string.Empty)
                {
                    addAnswer.Kind += " - " + needRecommendationText;
                }

                // Under af-ZA, Description becomes a fixed Afrikaans label chosen by the need's
                // runtime type. Any other need type gets an empty label, so Description is empty
                // and KindOtherLang is " - " plus the type text.
                if (IsApplicationLanguageAfrikaans())
                {
                    var needType = "";
                    if (need is Domain.RiskAdvice.BuySellNeed)
                    {
                        needType = "\tKoop-en-verkoopsdekking";
                    }
                    else if (need is Domain.RiskAdvice.BusinessContingencyNeed)
                    {
                        needType = "Sakegebeurlikheidsdekking";
                    }
                    else if (need is Domain.RiskAdvice.KeyPersonNeed)
                    {
                        needType = "Sleutelpersoondekking";
                    }
                    else if (need is Domain.RiskAdvice.BusinessOverheadsReplacerNeed)
                    {
                        needType = "Bedryfskostevervanger-dekking";
                    }

                    addAnswer.KindOtherLang = needType + " - " + needRecommendationTextOtherLang;
                    addAnswer.Description = needType;
                }
                else
                {
                    addAnswer.Description = need.Info.Description;
                }

                // Starts as accepted; a single recommendation whose cover differs from the need
                // switches the whole need to "different".
                addAnswer.NeedAddressed = TxAnswerType.txtAccept;
                addAnswer.NeedIdentified = TxAnswerState.txsYes;

                // Sums CoverAmount over included RiskProduct products only. For example, included
                // covers of 500000 and 250000 give 750000; an excluded or non-risk product adds
                // nothing.
                var needAddressedAmount = new decimal(0);

                foreach (var recommendation in recommendations)
                {
                    var product = recommendation.Agreement.GetParent<Product>();
                    // An excluded product affects neither the amount, nor NeedAddressed, nor
                    // ProductsSelected.
                    if (product.Included)
                    {
                        var riskRecommendation = recommendation as Domain.RiskAdvice.RiskRecommendation;
                        if (riskRecommendation.CoverComparedToNeed != Reference.Shared.Comparison.Equal)
                        {
                            addAnswer.NeedAddressed = TxAnswerType.txtDifferent;
                        }

                        var productSelected = new F4QuoteServer.ProductSelected();
                        productSelected.ProductCode = product.Info.ProductCode.BackEndCode;
                        productSelected.License = product.Info.ProductCode.License.ToString();
                        var riskProd = product as Risk.RiskProduct;

                        // Cover, premium and life covered are set only for risk products.
                        // LifeCovered stays unset when FindClient returns null for the
                        // life-covered party.
                        if (riskProd != null)
                        {
                            needAddressedAmount += riskProd.CoverAmount;
                            productSelected.CoverAmount = riskProd.CoverAmount;
                            if (riskProd.Premium != 0) productSelected.Premium = riskProd.Premium; else productSelected.Premium = 0;
                            var lifeCovered = product.Roles.FirstOrDefault(rl => rl.Info.Type == RoleType.LifeCovered);
                            var client = FindClient(lifeCovered.Party);
                            if (client != null)
                            {
                                productSelected.LifeCovered = client.ClientNo;
                            }
                        }

                        //set rationales
                        //Fetch extra information stated by rationales
                        var rationales = need.Rationales.Where(needRationale => needRationale is AgreementRationale
                                && (needRationale as AgreementRationale).Agreement != null
                                && product == (needRationale as AgreementRationale).Agreement.GetParent<Product>()
                                && Contract == (needRationale as AgreementRationale).Agreement.GetParent<Product>().GetParent<Domain.Work.Contracts.Contract>());

                        // The rationales kept are AgreementRationale entries whose agreement's
                        // product is this product within this contract. Each one becomes a
                        // Rationale whose text is the selected option descriptions, one per line,
                        // followed by Other when OtherSelected is true. A rationale with nothing
                        // selected produces no entry.
                        foreach (var rationale in rationales)
                        {
                            var r = rationale as AgreementRationale;
                            var rationaleText = new StringBuilder();

                            foreach (var item in r.Options)
                            {
                                if (item.Selected)
                                {
                                    rationaleText.AppendLine(item.Info.Description);
                                }
                            }
                            if (rationale.OtherSelected) rationaleText.AppendLine(rationale.Other);

                            if (rationaleText.Length > 0)
                            {
                                var addRationale = new F4QuoteServer.Rationale();
                                addRationale.Description = rationaleText.ToString();
                                addRationale.RationaleTypeAsStr = r.Name;
                                productSelected.Rationales.Add(addRationale);
                            }
                        }

                        addAnswer.ProductsSelected.Add(productSelected);
                    }
                }
                // The amount is always set, but when no product was included the entry is never
                // added to CARData, so that need and type are dropped.
                addAnswer.NeedAddressedAmount = needAddressedAmount;
                if (addAnswer.ProductsSelected.Count > 0)
                {
                    CARData.Needs.Add(addAnswer);
                }
            }
        }

        /// <summary>
        /// For each included recommended product, every ContractingPartyRole on the contract that
        /// is not flagged OriginalCP goes through AddClient twice: as "CP" with its death cover
        /// percentage as interest, and as "BR" with benefit allocations. The body uses the
        /// recommendation only to check that its product is included, so these calls repeat once
        /// per included recommendation.
        /// </summary>
        private void AllocateBenefitRecipients(Need need, IEnumerable<Recommendation> recommendations)
        {
            if (recommendations.Count() > 0)
            {
                foreach (var recommendation in recommendations)
                {
                    var product = recommendation.Agreement.GetParent<Product>();
                    if (product.Included)
                    {
                        var contractingPartyRoles = Contract.Roles.Where(cpRole => cpRole.Info.Type == EvvaRex.SalesGear.Domain.Work.Roles.Info.RoleType.ContractingParty);

                        foreach (Role role in contractingPartyRoles)
                        {
                            var contractingParty = role as ContractingPartyRole;
                            if (contractingParty != null && !contractingParty.OriginalCP)
                            {
                                var addedClient = AddClient("CP", role.Party);
                                PopulateContractingPartyInterest(addedClient, contractingParty.DeathCoverPercentage);

                                addedClient = AddClient("BR", role.Party);
                                PopulateBeneficiaries(contractingParty, addedClient);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only IQuoteClient2 or IQuoteCompany2 clients receive allocations, and both take the
        /// benefit list from the quote's current product. A null client or a client of any other
        /// type is ignored.
        /// </summary>
        private void PopulateBeneficiaries(ContractingPartyRole contractingParty, ICustomClient addedClient)
        {
            if (addedClient != null)
            {
                var person = addedClient as IQuoteClient2;
                if (person != null)
                {
                    var productBenefits = ((IQuoteProduct)QuoteServer.QuoteData.Product).Benefits;
                    AddToAllocationList(productBenefits, person.BenefitAllocations, contractingParty);

                }
                else
                {
                    var company = addedClient as IQuoteCompany2;
                    if (company != null)
                    {
                        var productBenefits = ((IQuoteProduct)QuoteServer.QuoteData.Product).Benefits;
                        AddToAllocationList(productBenefits, company.BenefitAllocations, contractingParty);
                    }
                }
            }

        }

        /// <summary>
        /// Copies the contracting party's death cover percentage into PercentInterest, so 40 gives
        /// an interest of 40. A null client or unsupported client type is left untouched.
        /// </summary>
        private void PopulateContractingPartyInterest(ICustomClient addedClient, decimal cpDeathCoverPercentage)
        {
            if (addedClient != null)
            {
                var person = addedClient as IQuoteClient2;
                if (person != null)
                {
                    person.PercentInterest = cpDeathCoverPercentage;
                }
                else
                {
                    var company = addedClient as IQuoteCompany2;
                    if (company != null)
                        company.PercentInterest = cpDeathCoverPercentage;
                }
            }
        }

        /// <summary>
        /// Walks every product benefit and, for benefits that are IQuoteAccelerators, each
        /// accelerator one level down, so accelerators get their own allocation rows.
        /// </summary>
        private void AddToAllocationList(IQuoteBenefits productBenefits, IQuoteBenefitAllocs benefitAllocations, ContractingPartyRole contractingParty)
        {
            foreach (var item in productBenefits)
            {
                var productBenefit = (IBaseBenefit)item;
                InternalAllocationsAdd(productBenefit, benefitAllocations, contractingParty);

                var accelerator = productBenefit as IQuoteAccelerators;
                if (accelerator != null)
                {
                    foreach (IBaseBenefit alloc in accelerator.BenefitAccelerators)
                    {
                        InternalAllocationsAdd(alloc, benefitAllocations, contractingParty);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a row only when none exists for the same benefit code and sequence number, so
        /// repeated calls for the same client leave existing rows and their percentages unchanged.
        /// New rows take the contracting party's DeathCoverPercentage; for example, 50 puts 50 on
        /// every benefit and accelerator.
        /// </summary>
        private void InternalAllocationsAdd(IBaseBenefit benefit, IQuoteBenefitAllocs benefitAllocations, ContractingPartyRole contractingParty)
        {
            var benefitAlloc = benefitAllocations.FindBySeqCode(benefit.BenefitCode, benefit.BenSeqNo);
            if (benefitAlloc == null)
            {
                var cpBenAlloc = new F4QuoteServer.QuoteBenefitAlloc();
                cpBenAlloc.Code = benefit.BenefitCode;
                cpBenAlloc.BenSeqNo = benefit.BenSeqNo;
                cpBenAlloc.PercAlloc = contractingParty.DeathCoverPercentage;
                benefitAllocations.Add(cpBenAlloc);
            }
        }
    }
}
