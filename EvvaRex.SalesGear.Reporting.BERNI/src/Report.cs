/*
 * Supplies the callbacks a report template uses to render business cover advice for one work item.
 * Selector methods return the incoming context in a one-element list when a condition holds and an
 * empty list otherwise, list methods wrap child entities in typed contexts parented to the
 * incoming one, and field methods return text. InitializeReport derives the need flags and caches
 * the advice client role that most callbacks read. Several callbacks also write shared fields,
 * such as premium totals, estate duty flags, the current life covered and share-disposition
 * totals, so later callbacks depend on earlier ones having run in template order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.Agreements;

namespace EvvaRex.SalesGear.Reporting.BERNI
{
    /// <summary>
    /// Per-render state lives in instance fields. The need flags, the two overall premium totals,
    /// the three estate duty flags and listOfCPNames are only ever set true or added to, and
    /// nothing here resets them, so running the callbacks of one instance for a second render
    /// starts from the first render's values. Only the share-disposition totals are zeroed again,
    /// by ListOfShareDispositionParties.
    /// </summary>
    public class Report : FrontOfficeReport<WorkItem>
    {
        // Fields
        private const string CoverAmountNoteIndicator = " *";
        private System.Resources.ResourceManager resMgr;
        Contract _contract;
        /// <summary>
        /// Need flags that SetSelectedNeeds sets true from the advice needs and their
        /// recommendation types. The four plain *Cover flags say which need types exist and drive
        /// the Have*, combination, benefit and total methods, while the accelerator and
        /// future-cover flags refine the wording. The three *AnyEstateDutyImpacts flags are not set
        /// by SetSelectedNeeds but by the estate duty scans behind the *EstateDutyImpacts and
        /// *CGTaxImpacts cells.
        /// </summary>
        public bool businessContingencyCover, hasBusinessContingencyDisabilityAccelerator, hasBusinessContingencyTraumaAccelerator, businessContingencyFutureCover, keyPersonCover, hasKeyPersonDisabilityAccelerator, hasKeyPersonTraumaAccelerator, keyPersonFutureCover, buyAndSellCover, hasBuyAndSellDisabilityAccelerator, buyAndSellFutureCover, buyAndSellStandardStructure, buyAndSellAlternativeStructure, buyAndSellCompanyStructure, businessOverheadsReplacerCover, includeDisability, businessContingencyAnyEstateDutyImpacts, keyPersonAnyEstateDutyImpacts, buyAndSellAnyEstateDutyImpacts;
        /// <summary>
        /// overallMonthlyPremium and overallAnnualPremium are running sums that the per-need total
        /// premium methods add to on every call, and the When*Premium selectors and
        /// Total*CoverPremium cells read them. buyAndSellValueOfBusiness is filled by
        /// BuyAndSellClientsBusinessInvolvementList and read by ClientBusinessShareAmount. It stays
        /// zero until that list has been produced.
        /// </summary>
        public decimal overallMonthlyPremium, overallAnnualPremium, buyAndSellValueOfBusiness;
        public PartyCore productCurrentLC;
        public Product rationaleCurrentProduct;
        /// <summary>
        /// Holds the LCEstateDuty value of the life covered whose name LifeCovered rendered most
        /// recently. The bc, kp and bs estate duty markers read it for each product row, so a row
        /// gets the value of whichever life covered was rendered last.
        /// </summary>
        public bool currentLCHasEstateDuty;
        /// <summary>
        /// Column totals for one share disposition item. ListOfShareDispositionParties zeroes them,
        /// each per-party cell adds its own value, and the Total* cells read the sums. For example,
        /// interest cells of 0.40 and 0.60 give TotalInterestIn 1.00.
        /// </summary>
        public decimal totalInterestIn, totalExistingCoverAmount, totalNewCoverAmount, totalPremiumShare, totalPurchaseShare, totalAssociateCurrentShare, totalShareAfterDisposition;
        /// <summary>
        /// These are the mark texts returned by the Have*Mark and DontHave*Mark pairs. NoValue is
        /// what the asset and liability getters print for a value that is not positive.
        /// </summary>
        private const string HasNeed = "√";
        private const string DontHaveNeed = "X";
        private const string NoValue = "-";
        /// <summary>
        /// Comma-separated contracting-party names built up by CPSignatures and read whole by
        /// ListOfCPs. It is public and is not cleared anywhere in this class.
        /// </summary>
        public StringBuilder listOfCPNames = new StringBuilder();

        // Properties
        protected ReportFunctions CommonFunctions { get; private set; }
        public Contract BerniContract { get; set; }
        public Product BerniProduct { get; set; }
        public RecurringAgreement BerniRecurringPaymentAgreement { get; set; }
        public Role AdviceClientRole { get; set; }

        // Methods
        public Report(WorkItem rootEntity, Contract contract, string culture, EvvaRex.SalesGear.Reference.Shared.Territory territory) : base(rootEntity, culture, territory)
        {
            // The constructor only stores the resource manager and the contract. The need flags,
            // the advice client role, the report functions, the admin flag and the image path are
            // all worked out later in InitializeReport.
            this.resMgr = ReportingResources.ResourceManager;
            _contract = contract;
        }

        /// <summary>
        /// Need flags are derived first, so everything after this point and every template callback
        /// can rely on them.
        /// </summary>
        protected override void InitializeReport()
        {
            // CommonFunctions is created here and nowhere else, so QuoteVersionNo dereferences a
            // null reference if it is evaluated before initialisation.
            this.CommonFunctions = new ReportFunctions();
            // SetSelectedNeeds reads Advice.Needs through the entity root, so the work item must
            // have a non-null Advice before initialisation. The role lookup on the next statement
            // has the same requirement.
            this.SetSelectedNeeds();

            // The AdviceClient role is looked up once and reused by every party-based method.
            // Those methods dereference it, so a work item without this role fails on first use.
            AdviceClientRole = AdviceClientRole = base.EntityRootContext.Entity.Advice.Roles.FirstOrDefault(rt => rt.Info.Type == RoleType.AdviceClient);

            // A bank broker other than Standard gets its own image folder. A null bank broker type
            // yields the bare "Banks\" path.
            if (base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank && base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != BankBrokerTypes.Standard)
            {
                string idImage = (base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType != null) ? base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType.Id : string.Empty;
                // Only the bank-broker branch replaces ImagePath. A non-bank broker or a Standard
                // bank broker keeps whatever path the base class holds. The Id is appended without
                // a trailing separator, so a type whose Id is X gives the folder Banks\X.
                base.ImagePath = @"Banks\" + idImage;
            }

            // The admin flag is read once and cached. QuoteVersionNo therefore shows the state at
            // initialisation, even if AdminSystem.IsAdminSystem changes later in the render.
            this._isAdminSystem = AdminSystem.IsAdminSystem;
        }


        /// <summary>
        /// The need flags are only ever set to true here and never reset. InitializeReport must run
        /// before any selector or wording method reads them.
        /// </summary>
        private void SetSelectedNeeds()
        {
            // When Needs is null, no flag is set. Every Have*Cover and combination selector then
            // emits nothing, and the benefit, cover total and premium total methods return the NA
            // text.
            if (base.EntityRootContext.Entity.Advice.Needs != null)
            {
                foreach (Need need in base.EntityRootContext.Entity.Advice.Needs)
                {

                    // Each need is tested against all four types with as, and the four blocks
                    // below are independent ifs. A need of none of these types sets no flag and is
                    // passed over.
                    BusinessContingencyNeed businessContingencyNeed = need as BusinessContingencyNeed;
                    KeyPersonNeed keyPersonNeed = need as KeyPersonNeed;
                    BuySellNeed buyAndSellNeed = need as BuySellNeed;
                    BusinessOverheadsReplacerNeed businessOverheadsReplacerNeed = need as BusinessOverheadsReplacerNeed;

                    if (businessContingencyNeed != null)
                    {
                        // The cover flag is set as soon as a need of this type exists, even one
                        // with no recommendations. An empty need therefore still makes
                        // HaveBusinessContingencyCover emit and counts in the combination
                        // selectors.
                        businessContingencyCover = true;

                        foreach (Recommendation recommendation in businessContingencyNeed.Recommendations)
                        {
                            // An Accelerator recommendation sets the disability flag, and a
                            // CriticalIllnessTrauma recommendation sets the separate trauma flag.
                            if (recommendation.Info.RecommendationType == RecommendationType.Accelerator)
                            {
                                hasBusinessContingencyDisabilityAccelerator = true;
                            }

                            // FutureCover recommendations set businessContingencyFutureCover,
                            // which the benefit wording and
                            // IncludeForBusinessContingencyWithFutureCover read. A recommendation
                            // matches at most one of the three tests, because each compares the
                            // same type value.
                            if (recommendation.Info.RecommendationType == RecommendationType.FutureCover)
                            {
                                businessContingencyFutureCover = true;
                            }

                            if (recommendation.Info.RecommendationType == RecommendationType.TraumaAccelerator)
                            {
                                hasBusinessContingencyTraumaAccelerator = true;
                            }
                        }
                    }

                    if (buyAndSellNeed != null)
                    {
                        buyAndSellCover = true;
                        // The three structure flags are cleared before the switch. An unrecognised
                        // SolutionStructure id leaves all three false, and a later buy-and-sell
                        // need overrides an earlier one.
                        buyAndSellStandardStructure = false;
                        buyAndSellAlternativeStructure = false;
                        buyAndSellCompanyStructure = false;

                        // SolutionStructure must be non-null. Its Id is compared with exact,
                        // case-sensitive literals, so any other id falls through and leaves all
                        // three structure flags false. In that case BSStructure returns NA and
                        // NotStdStructure emits.
                        switch (buyAndSellNeed.SolutionStructure.Id)
                        {
                            case "Standard":
                                buyAndSellStandardStructure = true;

                                break;
                            case "Alternative":
                                buyAndSellAlternativeStructure = true;

                                break;
                            // Company-owned and business-entity-owned structures render the same
                            // way through buyAndSellCompanyStructure.
                            case "CompanyOwned":
                                buyAndSellCompanyStructure = true;

                                break;

                            case "BusinessEntityOwned":
                                buyAndSellCompanyStructure = true;

                                break;
                        }

                        // Buy-and-sell recommendations are checked only for Accelerator and
                        // FutureCover. A TraumaAccelerator recommendation under this need sets no
                        // flag, and there is no buy-and-sell trauma flag.
                        foreach (Recommendation recommendation in buyAndSellNeed.Recommendations)
                        {
                            if (recommendation.Info.RecommendationType == RecommendationType.Accelerator)
                            {
                                hasBuyAndSellDisabilityAccelerator = true;
                            }

                            if (recommendation.Info.RecommendationType == RecommendationType.FutureCover)
                            {
                                buyAndSellFutureCover = true;
                            }

                        }
                    }


                    // Key person needs are read the same way as business contingency needs,
                    // setting their own cover, disability, future cover and trauma flags.
                    if (keyPersonNeed != null)
                    {
                        keyPersonCover = true;

                        foreach (Recommendation recommendation in keyPersonNeed.Recommendations)
                        {
                            if (recommendation.Info.RecommendationType == RecommendationType.Accelerator)
                            {
                                hasKeyPersonDisabilityAccelerator = true;
                            }

                            if (recommendation.Info.RecommendationType == RecommendationType.FutureCover)
                            {
                                keyPersonFutureCover = true;
                            }

                            if (recommendation.Info.RecommendationType == RecommendationType.TraumaAccelerator)
                            {
                                hasKeyPersonTraumaAccelerator = true;
                            }
                        }
                    }

                    // Overheads needs only set the cover flag. Their recommendations are not
                    // inspected for accelerators or future cover here.
                    if (businessOverheadsReplacerNeed != null)
                    {
                        businessOverheadsReplacerCover = true;
                    }

                }
            }
        }

        /// <summary>
        /// This selector has no condition. The incoming context is always returned as the single
        /// entry.
        /// </summary>
        public IList<BaseReportingContext> FrontPage(ReportingContext context)
        {
            IList<BaseReportingContext> contracts = new List<BaseReportingContext>();
            contracts.Add(context);
            return contracts;
        }

        /// <summary>
        /// NonNaturalEntity and NaturalEntity split on the advice client's party type. Exactly one
        /// of them emits for a Person or an Institution, and neither emits for any other party
        /// type.
        /// </summary>
        public IList<BaseReportingContext> NonNaturalEntity(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();

            if (AdviceClientRole.Party is Institution)
            {
                contracts.Add(context);
            }

            return contracts;
        }

        public IList<BaseReportingContext> NaturalEntity(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();

            if (AdviceClientRole.Party is Person)
            {
                contracts.Add(context);
            }

            return contracts;
        }

        /// <summary>
        /// A registration code counts as populated only when it is neither null nor empty.
        /// RegistrationNumberNotPopulated uses the same test inverted.
        /// </summary>
        public IList<BaseReportingContext> RegistrationNumberPopulated(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            Institution institution = AdviceClientRole.Party as Institution;

            if (institution != null && institution.RegistrationCode != null && institution.RegistrationCode != string.Empty)
            {
                contracts.Add(context);
            }

            return contracts;
        }

        public IList<BaseReportingContext> RegistrationNumberNotPopulated(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            Institution institution = AdviceClientRole.Party as Institution;

            if (institution != null && (institution.RegistrationCode == string.Empty || institution.RegistrationCode == null))
            {
                contracts.Add(context);
            }

            return contracts;
        }

        /// <summary>
        /// Only the empty string is filtered, so a null registration code is returned as null.
        /// </summary>
        public string RegistrationNumber(ReportingContext context, string formatStr)
        {
            Institution institution = AdviceClientRole.Party as Institution;

            if (institution != null && institution.RegistrationCode != string.Empty)

            {
                return institution.RegistrationCode;
            }

            // A client that is not an Institution gets an empty string. formatStr is ignored.
            return string.Empty;

        }
        /// <summary>
        /// Uses today's date, while SigningDate uses the current date and time. Either format
        /// string may therefore show a time.
        /// </summary>
        public string ProposalDate(ReportingContext context, string formatStr)
        {
            return DateTime.Today.ToString(formatStr);
        }

        /// <summary>
        /// The three broker selectors test SalesOffice independently, and PrimaryIntermediary and
        /// its SalesOffice must be non-null. A non-bank broker makes only WhenNotBankBroker emit. A
        /// bank broker whose BankBrokerType is neither of the two values checked here nor Standard
        /// makes none of the three emit.
        /// </summary>
        public IList<BaseReportingContext> WhenIxbezoBroker(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();

            if (base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank && base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType == BankBrokerTypes.NFP)
            {
                contracts.Add(context);
            }

            return contracts;
        }

        public IList<BaseReportingContext> WhenABSAorFNBBroker(BaseReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();

            if (base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank && base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType == BankBrokerTypes.FNB)
            {
                contracts.Add(context);
            }

            return contracts;
        }

        /// <summary>
        /// A bank broker with the Standard type is treated the same as a broker that is not a bank.
        /// </summary>
        public IList<BaseReportingContext> WhenNotBankBroker(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();

            if (base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType != BrokerTypes.Bank || (base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BrokerType == BrokerTypes.Bank && base.EntityRootContext.Entity.PrimaryIntermediary.SalesOffice.BankBrokerType == BankBrokerTypes.Standard))
            {
                
                contracts.Add(context);
            }

            return contracts;
        }

        public IList<BaseReportingContext> ShowAskAfricaLogo(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();

            // Emits when business contingency or key person cover is present. Buy-and-sell or
            // overheads cover on its own does not trigger it.
            if (businessContingencyCover || keyPersonCover)
            {
                contracts.Add(context);
            }

            return contracts;
        }

        /// <summary>
        /// Assumes the intermediary always has a Person. Only the intermediary itself is checked
        /// for null.
        /// </summary>
        public string PreparerName(ReportingContext context, string formatStr)
        {
            if (base.EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                StringBuilder preparerName = new StringBuilder();
                // Initials and surname are joined by a single space, and formatStr is ignored. A
                // null part is written as nothing, which leaves the other part next to the space.
                return preparerName.AppendFormat("{0} {1}", base.EntityRootContext.Entity.PrimaryIntermediary.Person.Initials, base.EntityRootContext.Entity.PrimaryIntermediary.Person.Surname).ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Only the first contact number is shown, and the first e-mail in PreparerEmail. An empty
        /// collection gives an empty string.
        /// </summary>
        public string PreparerContactNumber(ReportingContext context, string formatStr)
        {
            // The Count test stops an empty collection from throwing on index 0. The
            // intermediary's Person and its ContactNumbers collection must still be non-null.
            if (base.EntityRootContext.Entity.PrimaryIntermediary != null && base.EntityRootContext.Entity.PrimaryIntermediary.Person.ContactNumbers.Count > 0)
            {
                return base.EntityRootContext.Entity.PrimaryIntermediary.Person.ContactNumbers[0].Number;
            }
            return string.Empty;
        }

        public string PreparerEmail(ReportingContext context, string formatStr)
        {
            if (base.EntityRootContext.Entity.PrimaryIntermediary != null && base.EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses.Count > 0)
            {
                return base.EntityRootContext.Entity.PrimaryIntermediary.Person.EmailAddresses[0].Address;
            }
            return string.Empty;
        }

        public string PreparerCode(ReportingContext context, string formatStr)
        {
            if (base.EntityRootContext.Entity.PrimaryIntermediary != null)
            {
                // The intermediary's Code is returned as stored, and formatStr is ignored.
                return base.EntityRootContext.Entity.PrimaryIntermediary.Code;
            }
            return string.Empty;
        }

        /// <summary>
        /// A work number of zero marks an analysis that has not been saved.
        /// </summary>
        public string QuoteRefNo(ReportingContext context, string formatStr)
        {
            if (base.EntityRootContext.Entity.WorkNumber != 0)
            {
                // formatStr is ignored here. The number is printed with a plain ToString.
                return base.EntityRootContext.Entity.WorkNumber.ToString();
            }

            // The fallback is a fixed literal rather than a ReportingResources entry, so it does
            // not vary with the report culture the way the resource texts can.
            return "Unsaved analysis";
 
        }
        /// <summary>
        /// Declared here beside its only reader but assigned in InitializeReport. It stays false if
        /// initialisation has not run.
        /// </summary>
        private bool _isAdminSystem = false;
        /// <summary>
        /// Admin-system sessions get " (Admin)" appended to the version so printed copies can be
        /// told apart.
        /// </summary>
        public string QuoteVersionNo(ReportingContext context, string formatStr)
        {
            string suffix = string.Empty;
            if (_isAdminSystem)
                suffix = " (Admin)";
            // The version text comes from ReportFunctions with the template's format string, and
            // only the suffix is added here. For example, a version text V with the admin flag set
            // gives "V (Admin)".
            return CommonFunctions.FrontOfficeVersionNo(formatStr) + suffix;
        }
        public string PersonName(ReportingContext context, string formatStr)
        {
            Person person = AdviceClientRole.Party as Person;
            Institution institution = AdviceClientRole.Party as Institution;

            if (person != null)
            {
                // A Person is tested first and shown by first name. An Institution is shown by
                // FullName, while BusinessName uses LegalName. Any other party type gives an empty
                // string.
                return person.FullNameByFirstName;
            }
            else if (institution != null)
            {
                return institution.FullName;
            }
            else
            {
                return string.Empty;
            }

        }
        /// <summary>
        /// The format code "uc" gives upper case, "lc" gives lower case and "n" leaves the text
        /// unchanged. Any other code returns the fixed placeholder text instead of the name.
        /// </summary>
        public string BusinessName(ReportingContext context, string formatStr)
        {
            if (AdviceClientRole.Party is Institution)
            {
                Institution institution = AdviceClientRole.Party as Institution;
                // LegalName must be non-null for the uc and lc codes, which call ToUpper and
                // ToLower on it. Both calls follow the current culture's casing rules.
                string return_val = institution.LegalName;

                switch (formatStr)
                {
                    case "uc":
                        return return_val.ToUpper();

                    case "n":
                        return return_val.ToString();

                    case "lc":
                        return return_val.ToLower();

                }
                return "Unsepecified Business Name";
            }
            else
            {
                return string.Empty;
            }
        }

        public string GreenlightProductName(ReportingContext context, string formatStr)
        {
            // A fixed upper-case literal is returned, and context and formatStr are ignored.
            return "GREENLIGHT";
        }
        /// <summary>
        /// The four Have*Cover selectors mirror the cover flags one to one. A need type that occurs
        /// several times still emits a single context.
        /// </summary>
        public IList<BaseReportingContext> HaveBusinessContingencyCover(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (businessContingencyCover == true)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> HaveKeyPersonCover(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (keyPersonCover == true)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> HaveBuyAndSellCover(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (buyAndSellCover == true)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> HaveBusinessOverheadCover(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (businessOverheadsReplacerCover == true)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> IncludeDisability(ReportingContext context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();

            // This reads the public includeDisability field directly rather than one of the flags
            // that SetSelectedNeeds fills from the needs.
            if (this.includeDisability)
            {
                contracts.Add(context);
            }

            return contracts;
        }

        /// <summary>
        /// Each wording method returns on the first need whose type has a matching accelerator
        /// flag. Needs of other types do not affect the result.
        /// </summary>
        public string OrBecomeDisabled(TypedReportingContext<WorkItem> context, string formatStr)
        {
            // The flags cover the whole work item, so the loop only has to meet any need of a
            // flagged type. For example, needs [key person without accelerators, buy-and-sell with
            // an Accelerator recommendation] pass the first and return at the second. The trauma
            // flag counts for business contingency and key person needs, while buy-and-sell checks
            // disability only. Needs must be non-null.
            foreach (Need need in base.EntityRootContext.Entity.Advice.Needs)
            {
                if (need is BusinessContingencyNeed && this.hasBusinessContingencyDisabilityAccelerator || need is BusinessContingencyNeed && this.hasBusinessContingencyTraumaAccelerator)
                {
                    return ReportingResources.OrBecomeDisabled;
                }

                if (need is BuySellNeed && this.hasBuyAndSellDisabilityAccelerator)
                {
                    return ReportingResources.OrBecomeDisabled;
                }

                if (need is KeyPersonNeed && this.hasKeyPersonDisabilityAccelerator || need is KeyPersonNeed && this.hasKeyPersonTraumaAccelerator)
                {
                    return ReportingResources.OrBecomeDisabled;
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// This uses the same test as OrBecomeDisabled, and only the returned resource differs.
        /// OrBecomeDisabled, OrDisability, OrDisablement, OrDisabled and AndDisability therefore
        /// return text for exactly the same work items and an empty string for the rest.
        /// </summary>
        public string OrDisability(ReportingContext context, string formatStr)
        {
            foreach (Need need in base.EntityRootContext.Entity.Advice.Needs)
            {
                if (need is BusinessContingencyNeed && this.hasBusinessContingencyDisabilityAccelerator || need is BusinessContingencyNeed && this.hasBusinessContingencyTraumaAccelerator)
                {
                    return ReportingResources.OrDisability;
                }

                if (need is BuySellNeed && this.hasBuyAndSellDisabilityAccelerator)
                {
                    return ReportingResources.OrDisability;
                }

                if (need is KeyPersonNeed && this.hasKeyPersonDisabilityAccelerator || need is KeyPersonNeed && this.hasKeyPersonTraumaAccelerator)
                {
                    return ReportingResources.OrDisability;
                }
            }

            return string.Empty;
        }

        public string OrDisablement(ReportingContext context, string formatStr)
        {
            foreach (Need need in base.EntityRootContext.Entity.Advice.Needs)
            {
                if (need is BusinessContingencyNeed && this.hasBusinessContingencyDisabilityAccelerator || need is BusinessContingencyNeed && this.hasBusinessContingencyTraumaAccelerator)
                {
                    return ReportingResources.OrDisablement;
                }

                if (need is BuySellNeed && this.hasBuyAndSellDisabilityAccelerator)
                {
                    return ReportingResources.OrDisablement;
                }

                if (need is KeyPersonNeed && this.hasKeyPersonDisabilityAccelerator || need is KeyPersonNeed && this.hasKeyPersonTraumaAccelerator)
                {
                    return ReportingResources.OrDisablement;
                }
            }

            return string.Empty;
        }

        public string OrDisabled(ReportingContext context, string formatStr)
        {
            foreach (Need need in base.EntityRootContext.Entity.Advice.Needs)
            {
                if (need is BusinessContingencyNeed && this.hasBusinessContingencyDisabilityAccelerator || need is BusinessContingencyNeed && this.hasBusinessContingencyTraumaAccelerator)
                {
                    return ReportingResources.OrDisabled;
                }

                if (need is BuySellNeed && this.hasBuyAndSellDisabilityAccelerator)
                {
                    return ReportingResources.OrDisabled;
                }

                if (need is KeyPersonNeed && this.hasKeyPersonDisabilityAccelerator || need is KeyPersonNeed && this.hasKeyPersonTraumaAccelerator)
                {
                    return ReportingResources.OrDisabled;
                }
            }

            return string.Empty;
        }

        public string AndDisability(ReportingContext context, string formatStr)
        {
            foreach (Need need in base.EntityRootContext.Entity.Advice.Needs)
            {
                if (need is BusinessContingencyNeed && this.hasBusinessContingencyDisabilityAccelerator || need is BusinessContingencyNeed && this.hasBusinessContingencyTraumaAccelerator)
                {
                    return ReportingResources.AndDisability;
                }

                if (need is BuySellNeed && this.hasBuyAndSellDisabilityAccelerator)
                {
                    return ReportingResources.AndDisability;
                }

                if (need is KeyPersonNeed && this.hasKeyPersonDisabilityAccelerator || need is KeyPersonNeed && this.hasKeyPersonTraumaAccelerator)
                {
                    return ReportingResources.AndDisability;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Groups the need's recommendations into one entry per contract. Within a contract they
        /// are grouped by life covered party, and each entry holds its products. Recommendations on
        /// products not marked Included are dropped entirely.
        /// </summary>
        public IList<TypedReportingContext<NeedContractData>> ListOfContracts(TypedReportingContext<Need> context)
        {
            // contracts holds the row contexts that are returned. needContractCollection holds the
            // same NeedContractData objects so they can be looked up by contract while
            // recommendations are grouped.
            List<TypedReportingContext<NeedContractData>> contracts = new List<TypedReportingContext<NeedContractData>>();
            IList<NeedContractData> needContractCollection = new List<NeedContractData>();
            // sorting the recommendations descriptions on the needs
            var recCollection = context.Entity.Recommendations.OrderBy(rec => rec.Description).ThenBy(rec => rec.Info.Sequence).ToList();

            // Recommendations are visited sorted by Description, then by Info.Sequence. This sets
            // the order in which life covereds are first met and the order of products under each
            // life covered. The contracts themselves are sorted again by name at the end.
            foreach (Recommendation recommendation in recCollection)
            {
                // GetParent must find a RiskProduct, because Included is read on it without a null
                // check.
                RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();

                if (product.Included)
                {
                    Contract recommendedContract = recommendation.Agreement.GetParent<Contract>();
                    // Contracts are matched by equality on the Contract object, so several
                    // recommendations on one contract share a single entry and its
                    // contracting-party list is built once.
                    NeedContractData needContract = needContractCollection.FirstOrDefault(nct => nct.Contract == recommendedContract);
                    if (needContract == null)
                    {
                        needContract = new NeedContractData();
                        needContractCollection.Add(needContract);
                        needContract.Contract = recommendedContract;

                        PopulateContractingParties(recommendedContract as GreenlightContract, needContract.ContractingParties);

                        // The contract context is parented to the incoming Need context. It is
                        // added only when the contract is first met, so each contract yields
                        // exactly one row however many recommendations point at it.
                        contracts.Add(new TypedReportingContext<NeedContractData>(needContract, context));
                    }

                    // Each included product is expected to have a LifeCovered role. prodLC is
                    // dereferenced without a null check.
                    Role prodLC = product.Roles.FirstOrDefault(role => role.Info.Type == RoleType.LifeCovered);
                    // Life covereds are matched by their Party within this contract only. The same
                    // person covered under two contracts gets a separate entry in each.
                    NeedLifeCoveredData lifeCovered = needContract.LifeCovereds.FirstOrDefault(lc => lc.LifeCovered.Party == prodLC.Party);

                    if (lifeCovered == null)
                    {
                        lifeCovered = new NeedLifeCoveredData();

                        // prodLC must be a LifeCoveredRole. Otherwise the as cast stores null
                        // here, and the later reads of LifeCovered.Party for this entry throw.
                        lifeCovered.LifeCovered = prodLC as LifeCoveredRole;
                        needContract.LifeCovereds.Add(lifeCovered);
                    }

                    // One ProductData is created per recommendation. A product recommended twice
                    // under the same need is therefore listed twice, each time with its own
                    // description and rationale list.
                    ProductData pdata = new ProductData();
                    pdata.Product = product;
                    pdata.Description = recommendation.Description;

                    // Only rationales for this life covered party and this exact product are
                    // attached.
                    IEnumerable<Rationale> rationales = context.Entity.Rationales.Where(rationale => rationale.Party == lifeCovered.LifeCovered.Party && rationale.ProductName == product);
                    // Several rationales can match one product row. For example, two rationale
                    // types recorded for the same person and product both appear under it, in the
                    // Rationales collection's order.
                    foreach (Rationale rat in rationales)
                    {
                        pdata.Rationales.Add(rat);
                    }


                    lifeCovered.Products.Add(pdata);
                }
            }


            // The final order is by contract name, independent of the recommendation order used
            // for grouping.
            var sortedContracts = from nc in contracts orderby nc.Entity.Contract.Name select nc;
            // OrderBy is a stable sort, so contracts with equal names keep the order in which the
            // recommendations first met them.
            return sortedContracts.ToList();
        }

        /// <summary>
        /// Clears the target list first, so refilling an existing entry does not duplicate parties.
        /// The contract must be a GreenlightContract, because the cast result is dereferenced.
        /// </summary>
        private void PopulateContractingParties(GreenlightContract contract, IList<ContractingPartyRole> contractingParties)
        {
            contractingParties.Clear();
            // Every ContractingParty role must be a ContractingPartyRole, because the as cast
            // yields null otherwise and ContractingParties dereferences each entry.
            IEnumerable<ContractingPartyRole> contractingPartyCollection = contract.Roles.Where(cpRole => cpRole.Info.Type == RoleType.ContractingParty).Select(cpRole => cpRole as ContractingPartyRole);
            foreach (ContractingPartyRole cp in contractingPartyCollection)
            {
                contractingParties.Add(cp);
            }
        }

        public string ContractName(TypedReportingContext<NeedContractData> context, string formatStr)
        {
            // Name must be non-null. The Contains test is ordinal and case-sensitive, so only that
            // exact phrase selects the buy-and-sell heading, and every other contract gets the
            // business heading.
            string contractName = context.Entity.Contract.Name;
            if (contractName.Contains("Buy and Sell"))
            {
                // A name that matches must be at least 34 characters long. A single character is
                // taken at index 33 and appended to the buy-and-sell heading, and a shorter name
                // throws.
                string option = context.Entity.Contract.Name.Substring(33, 1);
                return ReportingResources.BuySellContract + option;
            }

            return ReportingResources.BusinessContract;
        }

        public string ContractingParties(TypedReportingContext<NeedContractData> context, string formatStr)
        {

            StringBuilder cps = new StringBuilder();

            // The parent context must be a Need context. This is only true when this row comes
            // from ListOfContracts.
            TypedReportingContext<Need> needContext = context.ParentContext as TypedReportingContext<Need>;
            // buySellNeed is null for any other need type. Such rows go to the non-original-party
            // branch even when the standard structure flag is set.
            BuySellNeed buySellNeed = needContext.Entity as BuySellNeed;
            // Under the standard buy-and-sell structure only original contracting parties are
            // listed, each with its death-cover share, e.g. "Jane (Sam, 50.00%)" when Jane
            // replaced Sam. Otherwise only non-original parties are listed, with the replaced
            // party in brackets.
            if (buySellNeed != null && buyAndSellStandardStructure)
            {
                foreach (var cp in context.Entity.ContractingParties)
                {
                    if (cp.OriginalCP)
                    {
                        // The separator goes before every entry except the first, so n listed
                        // parties give n-1 separators.
                        if (cps.Length > 0)
                        {
                            cps.Append("; ");
                        }

                        // If we have a ReplacedCP, then put it in brackets
                        if (cp.ReplacedCP != null)
                        {
                            cps.Append(cp.ReplacedCP.FullNameByFirstName);
                            cps.Append(" (");
                            cps.Append(cp.Party.FullNameByFirstName);
                            // F2 gives two decimals in the current culture. For example, a share
                            // of 33.333 prints as 33.33.
                            cps.AppendFormat(", {0:F2}%", cp.DeathCoverPercentage);
                            cps.Append(")");
                        }
                        else
                        {
                            cps.AppendFormat("{0} ({1:F2}%)", cp.Party.FullNameByFirstName, cp.DeathCoverPercentage);
                        }

                    }
                }
            }
            else
            {
                // This branch prints names only, without percentages, and skips original parties.
                // If every party is original, the cell is empty.
                foreach (var cp in context.Entity.ContractingParties)
                {

                    if (!cp.OriginalCP)
                    {
                        if (cps.Length > 0)
                        {
                            cps.Append("; ");
                        }

                        cps.AppendFormat("{0}", cp.Party.FullNameByFirstName);

                        if (cp.ReplacedCP != null)
                        {
                            cps.Append(" (");
                            cps.Append(cp.ReplacedCP.FullNameByFirstName);
                            cps.Append(")");
                        }
                    }
                }

            }

            return cps.ToString();
        }

        public IList<TypedReportingContext<NeedLifeCoveredData>> ListOfLCs(TypedReportingContext<NeedContractData> context)
        {
            List<TypedReportingContext<NeedLifeCoveredData>> lifeCovereds = new List<TypedReportingContext<NeedLifeCoveredData>>();
            // Life covereds are ordered by their Party objects, so this relies on Party being
            // comparable.
            var sortedLifeCovereds = context.Entity.LifeCovereds.OrderBy(lc => lc.LifeCovered.Party);

            foreach (NeedLifeCoveredData lifeCovered in sortedLifeCovereds)
            {
                // Each life covered context is parented to the contract context. Its product rows
                // come from ListOfProducts.
                lifeCovereds.Add(new TypedReportingContext<NeedLifeCoveredData>(lifeCovered, context));
            }

            return lifeCovereds;
        }

        /// <summary>
        /// Sets currentLCHasEstateDuty as a side effect. The bc/kp/bsAnyEstateDutyImpacts markers
        /// for this life covered's product rows read that flag, so this name must render before its
        /// products.
        /// </summary>
        public string LifeCovered(TypedReportingContext<NeedLifeCoveredData> context, string formatStr)
        {
            currentLCHasEstateDuty = context.Entity.LifeCovered.LCEstateDuty;
            return context.Entity.LifeCovered.Party.FullNameByFirstName;
        }

        public IList<TypedReportingContext<ProductData>> ListOfProducts(TypedReportingContext<NeedLifeCoveredData> context)
        {
            List<TypedReportingContext<ProductData>> products = new List<TypedReportingContext<ProductData>>();
            TypedReportingContext<ProductData> tContext;

            foreach (ProductData prod in context.Entity.Products)
            {
                // Products keep the order in which ListOfContracts added them, which follows the
                // sorted recommendation order.
                tContext = new TypedReportingContext<ProductData>(prod, context);
                products.Add(tContext);
            }

            return products;
        }

        /// <summary>
        /// A positive instance number is appended so repeated products can be told apart, e.g.
        /// instance 2 gives "Name - 2". Instance 0 shows the bare name.
        /// </summary>
        public string ProductName(TypedReportingContext<ProductData> context, string formatStr)
        {
            string productName = (string)context.Entity.Product.Info.Name;
            int instance = context.Entity.Product.Instance;

            if (instance > 0)
            {
                return productName.ToString() + " - " + instance.ToString();
            }

            return productName.ToString();
        }

        public string CoverAmount(TypedReportingContext<ProductData> context, string formatStr)
        {
            // The cover amount is formatted directly, so a zero cover prints as a formatted zero,
            // while the premium cells print a dash.
            return context.Entity.Product.CoverAmount.ToString(formatStr);
        }

        /// <summary>
        /// A premium is shown here only when the first agreement is monthly and the premium is
        /// non-zero. Otherwise the cell shows "-", and AnnualPremium fills the yearly case.
        /// </summary>
        public string MonthlyPremium(TypedReportingContext<ProductData> context, string formatStr)
        {
            decimal premium = context.Entity.Product.Premium;
            // The product must have at least one agreement, and the first must be a
            // RiskRecurringAgreement, because the as cast result is dereferenced.
            var riskRecurringAgreement = context.Entity.Product.Agreements[0] as RiskRecurringAgreement;

            if (riskRecurringAgreement.Frequency == Frequencies.Monthly && premium != 0)
            {
                return premium.ToString(formatStr);
            }

            return "-";
        }
        /// <summary>
        /// A zero premium, or a first agreement whose frequency is neither monthly nor yearly,
        /// shows a dash in both this column and the monthly one.
        /// </summary>
        public string AnnualPremium(TypedReportingContext<ProductData> context, string formatStr)
        {
            decimal premium = context.Entity.Product.Premium;
            var riskRecurringAgreement = context.Entity.Product.Agreements[0] as RiskRecurringAgreement;

            if (riskRecurringAgreement.Frequency == Frequencies.Yearly && premium != 0)
            {
                return premium.ToString(formatStr);
            }

            return "-";
        }

        public IList<TypedReportingContext<Rationale>> ListOfRationaleTypes(TypedReportingContext<ProductData> context)
        {
            List<TypedReportingContext<Rationale>> rationales = new List<TypedReportingContext<Rationale>>();
            // Every rationale that ListOfContracts attached is listed. Those were already matched
            // by life covered party and product, so nothing is filtered here.
            foreach (Rationale rationale in context.Entity.Rationales)
            {
                rationales.Add(new TypedReportingContext<Rationale>(rationale, context));
            }

            return rationales;
        }

        public string RationaleType(TypedReportingContext<Rationale> context, string formatStr)
        {
            return context.Entity.Name;
        }

        public IList<TypedReportingContext<RationaleOption>> ListOfRationaleText(TypedReportingContext<Rationale> context)
        {
            List<TypedReportingContext<RationaleOption>> options = new List<TypedReportingContext<RationaleOption>>();

            foreach (RationaleOption option in context.Entity.Options)
            {
                // Unselected options are skipped. The Other text is handled separately by
                // WhenRationaleOther and RationaleOtherText.
                if (option.Selected)
                {
                    options.Add(new TypedReportingContext<RationaleOption>(option, context));
                }
            }
            return options;
        }

        public string RationaleText(TypedReportingContext<RationaleOption> context, string formatStr)
        {
            return (string)context.Entity.Info.Description;
        }

        public IList<TypedReportingContext<Rationale>> WhenRationaleOther(TypedReportingContext<Rationale> context)
        {
            List<TypedReportingContext<Rationale>> contracts = new List<TypedReportingContext<Rationale>>();
            // Emits when OtherSelected is true, whatever the Other text holds.
            if (context.Entity.OtherSelected)
            {
                contracts.Add(context);
            }

            return contracts;
        }


        public string RationaleOtherText(TypedReportingContext<Rationale> context, string formatStr)
        {
            return context.Entity.Other;
        }

        /// <summary>
        /// Each Have/DontHave pair is complementary, so for a given cover flag exactly one of the
        /// two returns its mark and the other returns an empty string. For example, with no key
        /// person need DontHaveKPMark gives X and HaveKPMark gives nothing.
        /// </summary>
        public string HaveBCMark(ReportingContext context, string formatStr)
        {
            if (businessContingencyCover)
            {
                return HasNeed;
            }
            else
            {
                return string.Empty;
            }
        }
        public string DontHaveBCMark(ReportingContext context, string formatStr)
        {
            if (!businessContingencyCover)
            {
                return DontHaveNeed;
            }
            else
            {
                return string.Empty;
            }
        }


        public string HaveKPMark(ReportingContext context, string formatStr)
        {
            if (keyPersonCover)
            {
                return HasNeed;
            }
            else
            {
                return string.Empty;
            }
        }
        public string DontHaveKPMark(ReportingContext context, string formatStr)
        {
            if (!keyPersonCover)
            {
                return DontHaveNeed;
            }
            else
            {
                return string.Empty;
            }

        }


        public string HaveBSMark(ReportingContext context, string formatStr)
        {
            if (buyAndSellCover)
            {
                return HasNeed;
            }
            else
            {
                return string.Empty;
            }
        }
        public string DontHaveBSMark(ReportingContext context, string formatStr)
        {
            if (!buyAndSellCover)
            {
                return DontHaveNeed;
            }
            else
            {
                return string.Empty;
            }
        }

        public string HaveBOMark(ReportingContext context, string formatStr)
        {
            if (businessOverheadsReplacerCover)
            {
                return HasNeed;
            }
            else
            {
                return string.Empty;
            }
        }
        public string DontHaveBOMark(ReportingContext context, string formatStr)
        {
            if (!businessOverheadsReplacerCover)
            {
                return DontHaveNeed;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The figures and wording in this group are fixed. They come from ReportingResources or
        /// from literals and never read the work item, and context and formatStr are ignored.
        /// </summary>
        public string OMYearsExperience(ReportingContext context, string formatStr)
        {
            return ReportingResources.OMYearsExperience;
        }

        public string PercentClaimsPaid(ReportingContext context, string formatStr)
        {
            return "97";
        }
        public string ClaimsPaidYear(ReportingContext context, string formatStr)
        {
            return "2019";
        }

        public string EvvaRexGreenlightPayoutRecord(ReportingContext context, string formatStr)
        {
            return ReportingResources.EvvaRexGreenlightPayoutRecord;
        }
        public string GreenlightTotalPayout(ReportingContext context, string formatStr)
        {
            return ReportingResources.GreenlightTotalPayout;
        }

        /// <summary>
        /// Keys on the standard structure, not on buy-and-sell cover in general, so alternative and
        /// company structures do not trigger it.
        /// </summary>
        public IList<BaseReportingContext> WhenBuyAndSellOrBusinessOverheads(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (buyAndSellStandardStructure || businessOverheadsReplacerCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        /// <summary>
        /// Caches the business value in buyAndSellValueOfBusiness for ClientBusinessShareAmount.
        /// The participant rows must come from this list so the cache is filled first.
        /// </summary>
        public IList<BaseReportingContext> BuyAndSellClientsBusinessInvolvementList(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> businessInvolvementMembers = new List<BaseReportingContext>();

            if (buyAndSellCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BuySellNeed)
                    {
                        BuySellNeed buySellNeed = (BuySellNeed)need;
                        // The business value is worked out again for every buy-and-sell need.
                        // GetValueOfBusiness scans all needs and keeps the last one's value, so
                        // the cache ends the same however many needs there are.
                        buyAndSellValueOfBusiness = GetValueOfBusiness(context);

                        // Participants of all buy-and-sell needs are listed together in need
                        // order, each parented to the work item context.
                        foreach (Participant ptp in buySellNeed.Participants)
                        {
                            TypedReportingContext<Participant> newContext = new TypedReportingContext<Participant>(ptp, context);
                            businessInvolvementMembers.Add(newContext);
                        }
                    }
                }

            }
            return businessInvolvementMembers;
        }

        /// <summary>
        /// A participant that is not a Person falls back to the advice client's institution name,
        /// not the participant's own party.
        /// </summary>
        public string ClientName(TypedReportingContext<Participant> context, string formatStr)
        {
            Person person = context.Entity.Party as Person;
            Institution institution = AdviceClientRole.Party as Institution;

            if (person != null)
            {
                return person.FullNameByFirstName;
            }
            else if (institution != null)
            {
                return institution.FullName;
            }
            else
            {
                return string.Empty;
            }


        }

        /// <summary>
        /// The whole percentage becomes a fraction for percent formatting, e.g. 25 becomes 0.25.
        /// </summary>
        public string ClientBusinessSharePercentage(TypedReportingContext<Participant> context, string formatStr)
        {
            return (context.Entity.PercentageShare / 100).ToString(formatStr);
        }

        /// <summary>
        /// Example: a business value of 2,000,000 with a 25 percent share gives 0.25 * 2,000,000 =
        /// 500,000. The result is zero if the involvement list has not run.
        /// </summary>
        public string ClientBusinessShareAmount(TypedReportingContext<Participant> context, string formatStr)
        {
            decimal percentage = context.Entity.PercentageShare / 100;
            return (buyAndSellValueOfBusiness * percentage).ToString(formatStr);
        }

        public IList<BaseReportingContext> BusinessDetails(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            // This selector is keyed on overheads cover alone.
            if (businessOverheadsReplacerCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        /// <summary>
        /// Sums every overhead item of the first role's party, including zero amounts.
        /// ListOfBusinessOverheads lists only positive items and reads the advice client's party
        /// instead.
        /// </summary>
        public string TotalBusinessOverheadsAmount(TypedReportingContext<WorkItem> context, string formatStr)
        {

            decimal totalAmount = 0.00M;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BusinessOverheadsReplacerNeed)
                {
                    BusinessOverheadsReplacerNeed overheadNeed = (BusinessOverheadsReplacerNeed)need;
                    // GetParent must find an AdviceItem with at least one role, because Roles[0]
                    // is read. A null party on that role is skipped and adds nothing.
                    PartyCore party = overheadNeed.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        // The party's Overhead must be non-null. With two overhead needs under the
                        // same advice item, the same items are added once per need.
                        foreach (OverheadItem overheadItem in party.Overhead.OverheadItems)
                        {
                            totalAmount = totalAmount + overheadItem.Amount;
                        }

                    }
                }
            }
            return totalAmount.ToString(formatStr);
        }

        public string ValueOfBusiness(TypedReportingContext<WorkItem> context, string formatStr)
        {
            // The value is worked out again instead of reading buyAndSellValueOfBusiness, so this
            // cell is filled even before the involvement list has run.
            return GetValueOfBusiness(context).ToString(formatStr);
        }

        /// <summary>
        /// Returns the business value from the last buy-and-sell need. It assumes the first role of
        /// the parent advice item carries the business party and valuation.
        /// </summary>
        private static decimal GetValueOfBusiness(TypedReportingContext<WorkItem> context)
        {
            decimal businessValue = 0.00M;
            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buySellNeed = (BuySellNeed)need;
                    // The party is not null-checked here, so the first role's party and its
                    // Valuation must be present for every buy-and-sell need.
                    PartyCore party = buySellNeed.GetParent<AdviceItem>().Roles[0].Party;
                    businessValue = party.Valuation.BusinessValue;

                }
            }

            return businessValue;
        }

        /// <summary>
        /// Emits only when all four need types are present. Together with the fourteen selectors
        /// below it covers every non-empty combination, and exactly one of them fires for any given
        /// set.
        /// </summary>
        public IList<BaseReportingContext> BRPNItems(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            IEntityCollection<Need> needs = context.Entity.Advice.Needs;

            if (needs != null && businessOverheadsReplacerCover && keyPersonCover && buyAndSellCover && businessContingencyCover)
            {
                contracts.Add(context);
            }

            return contracts;
        }

        /// <summary>
        /// Every combination selector tests all four flags. For example, business contingency plus
        /// key person with no buy-and-sell or overheads need fires only
        /// BusinessContingencyAndKeyPerson. A work item with no needs fires none of them.
        /// </summary>
        public IList<BaseReportingContext> BuySellAlone(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (!businessOverheadsReplacerCover && !keyPersonCover && buyAndSellCover && !businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BusinessContingencyAlone(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (!businessOverheadsReplacerCover && !keyPersonCover && !buyAndSellCover && businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> KeyPersonAlone(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (!businessOverheadsReplacerCover && keyPersonCover && !buyAndSellCover && !businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BusinessOverheadsAlone(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (businessOverheadsReplacerCover && !keyPersonCover && !buyAndSellCover && !businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BusinessContingencyAndBuySell(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (!businessOverheadsReplacerCover && !keyPersonCover && buyAndSellCover && businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BuySellAndKeyPerson(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (!businessOverheadsReplacerCover && keyPersonCover && buyAndSellCover && !businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BuySellAndBusinessOverheads(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (businessOverheadsReplacerCover && !keyPersonCover && buyAndSellCover && !businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BusinessOverheadsAndKeyPerson(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (businessOverheadsReplacerCover && keyPersonCover && !buyAndSellCover && !businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BusinessContingencyAndKeyPerson(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (!businessOverheadsReplacerCover && keyPersonCover && !buyAndSellCover && businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BusinessContingencyAndBusinessOverheads(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (businessOverheadsReplacerCover && !keyPersonCover && !buyAndSellCover && businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BusinessContingencyAndBuySellAndKeyPerson(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (!businessOverheadsReplacerCover && keyPersonCover && buyAndSellCover && businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BusinessContingencyAndKeyPersonAndBusinessOverheads(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (businessOverheadsReplacerCover && keyPersonCover && !buyAndSellCover && businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }


        public IList<BaseReportingContext> BusinessContingencyAndBuySellAndBusinessOverheads(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (businessOverheadsReplacerCover && !keyPersonCover && buyAndSellCover && businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> BuySellAndKeyPersonAndBusinessOverheads(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (businessOverheadsReplacerCover && keyPersonCover && buyAndSellCover && !businessContingencyCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        /// <summary>
        /// Wording lines are joined with CRLF, starting from the death benefit. The four blocks
        /// after the single-line additions replace the whole text whenever the severe-illness
        /// accelerator is combined with a disability or trauma accelerator. In that case the
        /// accelerator heading and the business-specific wording win over the lines built above.
        /// </summary>
        public string BCBenefitName(TypedReportingContext<WorkItem> context, string formatStr)
        {
            string returnValue = ReportingResources.DeathBenefit;
            string newLine = "\r\n";
            bool hasDis = false;
            bool hasTrauma = false;
            // hasFut comes from the severe-illness accelerator product code, while
            // businessContingencyFutureCover comes from FutureCover recommendation types. The
            // override blocks below combine the two.
            bool hasFut = false;

            if (businessContingencyCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BusinessContingencyNeed)
                    {
                        BusinessContingencyNeed bcNeed = (BusinessContingencyNeed)need;

                        foreach (Recommendation recommendation in bcNeed.Recommendations)
                        {
                            // A recommendation whose agreement has no RiskProduct parent is passed
                            // over by the null tests and sets no local flag.
                            RiskProduct recProduct = recommendation.Agreement.GetParent<RiskProduct>();
                            // Accelerators are detected here by product code, not by the
                            // recommendation-type flags that SetSelectedNeeds uses.
                            if (recProduct != null && recProduct.Info.ProductCode == ProductCodes.SA_LIFE_BLSEODB_ACCELERATOR)
                            {
                                hasDis = true;
                            }
                            if (recProduct != null && recProduct.Info.ProductCode == ProductCodes.SA_LIFE_BLSERDB_ACCELERATOR)
                            {
                                hasTrauma = true;
                            }

                            if (recProduct != null && recProduct.Info.ProductCode == ProductCodes.SA_LIFE_BLSESI1_ACCELERATOR)
                            {
                                hasFut = true;
                            }
                        }
                    }
                }

                if (hasDis)
                {
                    // The single-line additions come in a fixed order:
                    // AcceleratorComprehensiveDisabilityBenefitOwn,
                    // AcceleratorComprehensiveDisabilityBenefit, FutureCoverBenefit, then
                    // AcceleratorPremiumSevereIllnessBenefit. For example, hasDis with the future
                    // cover flag and no hasFut gives three lines: DeathBenefit,
                    // AcceleratorComprehensiveDisabilityBenefitOwn and FutureCoverBenefit.
                    returnValue = returnValue + newLine + ReportingResources.AcceleratorComprehensiveDisabilityBenefitOwn;
                }

                if (hasTrauma)
                {
                    returnValue = returnValue + newLine + ReportingResources.AcceleratorComprehensiveDisabilityBenefit;
                }

                if (businessContingencyFutureCover)
                {
                    returnValue = returnValue + newLine + ReportingResources.FutureCoverBenefit;
                }

                if (hasFut)
                {
                    returnValue = returnValue + newLine + ReportingResources.AcceleratorPremiumSevereIllnessBenefit;
                }

                // Of these override blocks, the ones with future cover append FutureCoverBenefit
                // as the last line. A trauma block runs after a disability block and wins when
                // both accelerators exist.
                if (hasDis)
                {
                    // Example: hasDis and hasFut without the future cover flag replace everything
                    // above with four lines: DeathBenefit, Accelerators,
                    // BusinessComprehensiveDisabilityOwnBenefit and
                    // BusinessPremiumSevereIllnessBenefit. A severe-illness product with neither
                    // of the other accelerators never reaches an override, so it keeps the
                    // appended lines.
                    if (hasFut && !businessContingencyFutureCover)
                    {
                        returnValue = ReportingResources.DeathBenefit + newLine + ReportingResources.Accelerators + newLine + ReportingResources.BusinessComprehensiveDisabilityOwnBenefit + newLine + ReportingResources.BusinessPremiumSevereIllnessBenefit;
                    }

                }
                if (hasDis)
                {
                    if (hasFut && businessContingencyFutureCover)
                    {
                        returnValue = ReportingResources.DeathBenefit + newLine + ReportingResources.Accelerators + newLine + ReportingResources.BusinessComprehensiveDisabilityOwnBenefit + newLine + ReportingResources.BusinessPremiumSevereIllnessBenefit + newLine + ReportingResources.FutureCoverBenefit;
                    }

                }

                if (hasTrauma)
                {
                    if (hasFut && !businessContingencyFutureCover)
                    {
                        returnValue = ReportingResources.DeathBenefit + newLine + ReportingResources.Accelerators + newLine + ReportingResources.BusinessComprehensiveDisabilityBenefit + newLine + ReportingResources.BusinessPremiumSevereIllnessBenefit;
                    }

                }

                if (hasTrauma)
                {
                    if (hasFut && businessContingencyFutureCover)
                    {
                        returnValue = ReportingResources.DeathBenefit + newLine + ReportingResources.Accelerators + newLine + ReportingResources.BusinessComprehensiveDisabilityBenefit + newLine + ReportingResources.BusinessPremiumSevereIllnessBenefit + newLine + ReportingResources.FutureCoverBenefit;
                    }

                }

                return returnValue;
            }
            return ReportingResources.NA;
        }

        /// <summary>
        /// Only the disability and trauma product codes are scanned. There is no severe-illness
        /// line and no override block, so the result is the death benefit followed by whichever
        /// single lines apply.
        /// </summary>
        public string BSBenefitName(TypedReportingContext<WorkItem> context, string formatStr)
        {
            string returnValue = ReportingResources.DeathBenefit;
            string newLine = "\r\n";
            bool hasDis = false;
            bool hasTrauma = false;

            if (buyAndSellCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BuySellNeed)
                    {
                        BuySellNeed bsNeed = (BuySellNeed)need;

                        foreach (Recommendation recommendation in bsNeed.Recommendations)
                        {
                            RiskProduct recProduct = recommendation.Agreement.GetParent<RiskProduct>();
                            if (recProduct != null && recProduct.Info.ProductCode == ProductCodes.SA_LIFE_BLSEODB_ACCELERATOR)
                            {
                                hasDis = true;
                            }
                            if (recProduct != null && recProduct.Info.ProductCode == ProductCodes.SA_LIFE_BLSERDB_ACCELERATOR)
                            {
                                hasTrauma = true;
                            }
                        }
                    }
                }

                if (hasDis)
                {
                    returnValue = returnValue + newLine + ReportingResources.AcceleratorComprehensiveDisabilityBenefitOwn;
                }

                if (hasTrauma)
                {
                    returnValue = returnValue + newLine + ReportingResources.AcceleratorComprehensiveDisabilityBenefit;
                }

                if (businessContingencyFutureCover)
                {
                    returnValue = returnValue + newLine + ReportingResources.FutureCoverBenefit;
                }

                return returnValue;
            }

            else
            {
                return ReportingResources.NA;
            }
        }
        /// <summary>
        /// This works like BCBenefitName step for step. The difference is that the product codes
        /// are gathered from key person needs, and keyPersonCover decides between the text and NA.
        /// </summary>
        public string KPBenefitName(TypedReportingContext<WorkItem> context, string formatStr)
        {
            string returnValue = ReportingResources.DeathBenefit;
            string newLine = "\r\n";
            bool hasDis = false;
            bool hasTrauma = false;
            bool hasFut = false;

            if (keyPersonCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is KeyPersonNeed)
                    {
                        KeyPersonNeed kpNeed = (KeyPersonNeed)need;

                        foreach (Recommendation recommendation in kpNeed.Recommendations)
                        {
                            RiskProduct recProduct = recommendation.Agreement.GetParent<RiskProduct>();
                            if (recProduct != null && recProduct.Info.ProductCode == ProductCodes.SA_LIFE_BLSEODB_ACCELERATOR)
                            {
                                hasDis = true;
                            }
                            if (recProduct != null && recProduct.Info.ProductCode == ProductCodes.SA_LIFE_BLSERDB_ACCELERATOR)
                            {
                                hasTrauma = true;
                            }
                            if (recProduct != null && recProduct.Info.ProductCode == ProductCodes.SA_LIFE_BLSESI1_ACCELERATOR)
                            {
                                hasFut = true;
                            }
                        }
                    }
                }

                if (hasDis)
                {
                    returnValue = returnValue + newLine + ReportingResources.AcceleratorComprehensiveDisabilityBenefitOwn;
                }

                if (hasTrauma)
                {
                    returnValue = returnValue + newLine + ReportingResources.AcceleratorComprehensiveDisabilityBenefit;
                }

                if (businessContingencyFutureCover)
                {
                    returnValue = returnValue + newLine + ReportingResources.FutureCoverBenefit;
                }

                if (hasFut)
                {
                    returnValue = returnValue + newLine + ReportingResources.AcceleratorPremiumSevereIllnessBenefit;
                }

                if (hasDis)
                {
                    if (hasFut && !businessContingencyFutureCover)
                    {
                        returnValue = ReportingResources.DeathBenefit + newLine + ReportingResources.Accelerators + newLine + ReportingResources.BusinessComprehensiveDisabilityOwnBenefit + newLine + ReportingResources.BusinessPremiumSevereIllnessBenefit;
                    }

                }
                if (hasDis)
                {
                    if (hasFut && businessContingencyFutureCover)
                    {
                        returnValue = ReportingResources.DeathBenefit + newLine + ReportingResources.Accelerators + newLine + ReportingResources.BusinessComprehensiveDisabilityOwnBenefit + newLine + ReportingResources.BusinessPremiumSevereIllnessBenefit + newLine + ReportingResources.FutureCoverBenefit;
                    }

                }

                if (hasTrauma)
                {
                    if (hasFut && !businessContingencyFutureCover)
                    {
                        returnValue = ReportingResources.DeathBenefit + newLine + ReportingResources.Accelerators + newLine + ReportingResources.BusinessComprehensiveDisabilityBenefit + newLine + ReportingResources.BusinessPremiumSevereIllnessBenefit;
                    }

                }

                if (hasTrauma)
                {
                    if (hasFut && businessContingencyFutureCover)
                    {
                        returnValue = ReportingResources.DeathBenefit + newLine + ReportingResources.Accelerators + newLine + ReportingResources.BusinessComprehensiveDisabilityBenefit + newLine + ReportingResources.BusinessPremiumSevereIllnessBenefit + newLine + ReportingResources.FutureCoverBenefit;
                    }

                }

                return returnValue;
            }

            else
            {
                return ReportingResources.NA;
            }
        }

        public string BORBenefitName(TypedReportingContext<WorkItem> context, string formatStr)
        {
            if (businessOverheadsReplacerCover)
            {

                // The overheads benefit is a single fixed line, and no product codes are scanned
                // for it.
                return ReportingResources.BusinessOverheadsReplacerBenefit;
            }

            else
            {
                return ReportingResources.NA;
            }

        }
        /// <summary>
        /// Only products marked Included count toward the cover total. A need with no included
        /// products shows a formatted zero rather than NA.
        /// </summary>
        public string BCTotalCoverRequired(TypedReportingContext<WorkItem> context, string formatStr)
        {
            if (businessContingencyCover)
            {
                decimal totalAmount = 0.00M;

                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BusinessContingencyNeed)
                    {
                        BusinessContingencyNeed bcNeed = (BusinessContingencyNeed)need;

                        foreach (Recommendation recommendation in bcNeed.Recommendations)
                        {
                            // GetParent must find a RiskProduct, because Included and CoverAmount
                            // are read on it without a null check.
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if ((recommendation.Info.RecommendationType != RecommendationType.Accelerator && product.Included) || (recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator && product.Included))
                            {
                                // The sum runs per recommendation, so a product recommended twice
                                // adds its cover twice. For example, included covers of 1,000,000
                                // and 500,000 give 1,500,000, formatted with formatStr.
                                totalAmount = totalAmount + product.CoverAmount;
                            }
                        }
                    }
                }
                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }
        /// <summary>
        /// BSTotalCoverRequired, KPTotalCoverRequired and BORTotalCoverRequired repeat the business
        /// contingency pattern for their own need type and cover flag, returning NA when that flag
        /// is off.
        /// </summary>
        public string BSTotalCoverRequired(TypedReportingContext<WorkItem> context, string formatStr)
        {
            if (buyAndSellCover)
            {
                decimal totalAmount = 0.00M;

                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BuySellNeed)
                    {
                        BuySellNeed bsNeed = (BuySellNeed)need;

                        foreach (Recommendation recommendation in bsNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if ((recommendation.Info.RecommendationType != RecommendationType.Accelerator && product.Included) || (recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator && product.Included))
                            {
                                totalAmount = totalAmount + product.CoverAmount;
                            }
                        }
                    }
                }
                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }
        public string KPTotalCoverRequired(TypedReportingContext<WorkItem> context, string formatStr)
        {
            if (keyPersonCover)
            {
                decimal totalAmount = 0.00M;

                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is KeyPersonNeed)
                    {
                        KeyPersonNeed kpNeed = (KeyPersonNeed)need;

                        foreach (Recommendation recommendation in kpNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if ((recommendation.Info.RecommendationType != RecommendationType.Accelerator && product.Included) || (recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator && product.Included))
                            {
                                totalAmount = totalAmount + product.CoverAmount;
                            }
                        }
                    }
                }
                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }

        public string BORTotalCoverRequired(TypedReportingContext<WorkItem> context, string formatStr)
        {
            if (businessOverheadsReplacerCover)
            {
                decimal totalAmount = 0.00M;

                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BusinessOverheadsReplacerNeed)
                    {
                        BusinessOverheadsReplacerNeed borNeed = (BusinessOverheadsReplacerNeed)need;

                        foreach (Recommendation recommendation in borNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if ((recommendation.Info.RecommendationType != RecommendationType.Accelerator && product.Included) || (recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator && product.Included))
                            {
                                totalAmount = totalAmount + product.CoverAmount;
                            }
                        }
                    }
                }

                return totalAmount.ToString(formatStr);
            }

            return ReportingResources.NA;
        }

        /// <summary>
        /// Each call adds this need's total to overallMonthlyPremium and never subtracts. The
        /// overall figure and the When*Premium* selectors depend on each of the four monthly
        /// methods running exactly once, before they are read.
        /// </summary>
        public string BCTotalMonthlyPremium(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal totalAmount = 0.00M;
            // With the cover flag off, nothing is scanned, overallMonthlyPremium is left as it is,
            // and NA is returned.
            if (businessContingencyCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BusinessContingencyNeed)
                    {
                        BusinessContingencyNeed bcNeed = (BusinessContingencyNeed)need;

                        foreach (Recommendation recommendation in bcNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            // Only the first agreement's frequency decides whether a product's
                            // premium counts as monthly. The product must have at least one
                            // agreement, and it must be a RiskRecurringAgreement.
                            if (recommendation.Info.RecommendationType != RecommendationType.Accelerator || recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator)
                            {
                                var riskRecurringAgreement = product.Agreements[0] as RiskRecurringAgreement;
                                if (riskRecurringAgreement.Frequency == Frequencies.Monthly)
                                {
                                    // Example: two monthly products with premiums 150 and 250 plus
                                    // one yearly product give 400 here, and 400 is added to
                                    // overallMonthlyPremium.
                                    totalAmount = totalAmount + product.Premium;
                                }
                            }
                        }
                    }
                }
                // Runs even when totalAmount is zero, so a need with only annual products adds
                // nothing here.
                overallMonthlyPremium = overallMonthlyPremium + totalAmount;
            }

            // A zero total prints the NA text rather than a formatted zero.
            if (totalAmount > 0)
            {
                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }

        /// <summary>
        /// The buy-and-sell, key person and overheads monthly totals repeat this pattern, and their
        /// sums go into the same overallMonthlyPremium. For example, business contingency 400 plus
        /// key person 100 leaves 500 for TotalMonthlyCoverPremium.
        /// </summary>
        public string BSTotalMonthlyPremium(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal totalAmount = 0.00M;

            if (buyAndSellCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BuySellNeed)
                    {
                        BuySellNeed bsNeed = (BuySellNeed)need;

                        foreach (Recommendation recommendation in bsNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if (recommendation.Info.RecommendationType != RecommendationType.Accelerator || recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator)
                            {
                                var riskRecurringAgreement = product.Agreements[0] as RiskRecurringAgreement;
                                if (riskRecurringAgreement.Frequency == Frequencies.Monthly)
                                {
                                    totalAmount = totalAmount + product.Premium;
                                }
                            }
                        }
                    }
                }

                overallMonthlyPremium = overallMonthlyPremium + totalAmount;
            }

            if (totalAmount > 0)
            {
                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }

        public string KPTotalMonthlyPremium(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal totalAmount = 0.00M;

            if (keyPersonCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is KeyPersonNeed)
                    {
                        KeyPersonNeed kpNeed = (KeyPersonNeed)need;

                        foreach (Recommendation recommendation in kpNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if (recommendation.Info.RecommendationType != RecommendationType.Accelerator || recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator)
                            {
                                var riskRecurringAgreement = product.Agreements[0] as RiskRecurringAgreement;
                                if (riskRecurringAgreement.Frequency == Frequencies.Monthly)
                                {
                                    totalAmount = totalAmount + product.Premium;
                                }
                            }
                        }
                    }
                }

                overallMonthlyPremium = overallMonthlyPremium + totalAmount;

            }

            if (totalAmount > 0)
            {
                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }

        public string BORTotalMonthlyPremium(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal totalAmount = 0.00M;

            if (businessOverheadsReplacerCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BusinessOverheadsReplacerNeed)
                    {
                        BusinessOverheadsReplacerNeed borNeed = (BusinessOverheadsReplacerNeed)need;

                        foreach (Recommendation recommendation in borNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if (recommendation.Info.RecommendationType != RecommendationType.Accelerator || recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator)
                            {
                                var riskRecurringAgreement = product.Agreements[0] as RiskRecurringAgreement;
                                if (riskRecurringAgreement.Frequency == Frequencies.Monthly)
                                {
                                    totalAmount = totalAmount + product.Premium;
                                }
                            }
                        }
                    }
                }
                overallMonthlyPremium = overallMonthlyPremium + totalAmount;
            }

            if (totalAmount > 0)
            {
                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }

        /// <summary>
        /// This mirrors the monthly totals, but it adds only products whose first agreement is
        /// yearly, and the result goes into overallAnnualPremium.
        /// </summary>
        public string BCTotalAnnualPremium(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal totalAmount = 0.00M;

            if (businessContingencyCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BusinessContingencyNeed)
                    {
                        BusinessContingencyNeed bcNeed = (BusinessContingencyNeed)need;

                        foreach (Recommendation recommendation in bcNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if (recommendation.Info.RecommendationType != RecommendationType.Accelerator || recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator)
                            {
                                var riskRecurringAgreement = product.Agreements[0] as RiskRecurringAgreement;
                                // Example: a yearly premium of 1,800 and a monthly one of 150 give
                                // 1,800 here. The monthly product is counted only by
                                // BCTotalMonthlyPremium.
                                if (riskRecurringAgreement.Frequency == Frequencies.Yearly)
                                {
                                    totalAmount = totalAmount + product.Premium;
                                }
                            }
                        }
                    }
                }

                // Like the monthly totals, repeated calls add the same amount again.
                overallAnnualPremium = overallAnnualPremium + totalAmount;
            }
            if (totalAmount > 0)
            {

                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }

        /// <summary>
        /// This is the buy-and-sell version of BCTotalAnnualPremium. The key person and overheads
        /// versions below follow it and add to the same overallAnnualPremium.
        /// </summary>
        public string BSTotalAnnualPremium(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal totalAmount = 0.00M;

            if (buyAndSellCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BuySellNeed)
                    {
                        BuySellNeed bsNeed = (BuySellNeed)need;

                        foreach (Recommendation recommendation in bsNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if (recommendation.Info.RecommendationType != RecommendationType.Accelerator || recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator)
                            {
                                var riskRecurringAgreement = product.Agreements[0] as RiskRecurringAgreement;
                                if (riskRecurringAgreement.Frequency == Frequencies.Yearly)
                                {
                                    totalAmount = totalAmount + product.Premium;
                                }
                            }
                        }
                    }
                }

                overallAnnualPremium = overallAnnualPremium + totalAmount;
            }
            if (totalAmount > 0)
            {
                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }

        public string KPTotalAnnualPremium(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal totalAmount = 0.00M;

            if (keyPersonCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is KeyPersonNeed)
                    {
                        KeyPersonNeed kpNeed = (KeyPersonNeed)need;

                        foreach (Recommendation recommendation in kpNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if (recommendation.Info.RecommendationType != RecommendationType.Accelerator || recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator)
                            {
                                var riskRecurringAgreement = product.Agreements[0] as RiskRecurringAgreement;
                                if (riskRecurringAgreement.Frequency == Frequencies.Yearly)
                                {
                                    totalAmount = totalAmount + product.Premium;
                                }
                            }
                        }
                    }
                }
                overallAnnualPremium = overallAnnualPremium + totalAmount;


            }

            if (totalAmount > 0)
            {

                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }

        public string BORTotalAnnualPremium(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal totalAmount = 0.00M;

            if (businessOverheadsReplacerCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BusinessOverheadsReplacerNeed)
                    {
                        BusinessOverheadsReplacerNeed borNeed = (BusinessOverheadsReplacerNeed)need;

                        foreach (Recommendation recommendation in borNeed.Recommendations)
                        {
                            RiskProduct product = recommendation.Agreement.GetParent<RiskProduct>();
                            if (recommendation.Info.RecommendationType != RecommendationType.Accelerator || recommendation.Info.RecommendationType != RecommendationType.TraumaAccelerator)
                            {
                                var riskRecurringAgreement = product.Agreements[0] as RiskRecurringAgreement;
                                if (riskRecurringAgreement.Frequency == Frequencies.Yearly)
                                {
                                    totalAmount = totalAmount + product.Premium;
                                }
                            }
                        }
                    }
                }
                overallAnnualPremium = overallAnnualPremium + totalAmount;
            }
            if (totalAmount > 0)
            {
                return totalAmount.ToString(formatStr);
            }
            return ReportingResources.NA;
        }

        /// <summary>
        /// Also sets businessContingencyAnyEstateDutyImpacts when any participant has estate duty.
        /// WhenBusinessContingencyAnyEstateDutyImpacts only shows its note once this has run. The
        /// flag is never cleared.
        /// </summary>
        private string BC_EstateDutyAndCGTImpacts(TypedReportingContext<WorkItem> context)
        {
            bool EDYes = false;

            if (businessContingencyCover)
            {

                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BusinessContingencyNeed)
                    {
                        BusinessContingencyNeed bcNeed = (BusinessContingencyNeed)need;

                        // The break leaves only this need's participant loop. Later needs of the
                        // same type are still scanned, but the answer is already yes.
                        foreach (Participant bc in bcNeed.Participants)
                        {
                            if (bc.EstateDuty == true)
                            {
                                EDYes = true;
                                break;
                            }
                        }
                    }
                }

                if (EDYes)
                {
                    businessContingencyAnyEstateDutyImpacts = true;

                    return ReportingResources.EstateDutyImpactsYes;

                }
                else
                {
                    // No cover gives NA, while cover with no participant marked for estate duty
                    // gives No, so the two texts tell those cases apart.
                    return ReportingResources.No;
                }
            }

            return ReportingResources.NA;

        }

        /// <summary>
        /// This runs the same scan over buy-and-sell participants and sets
        /// buyAndSellAnyEstateDutyImpacts on a yes.
        /// </summary>
        private string BS_EstateDutyAndCGTImpacts(TypedReportingContext<WorkItem> context)
        {
            bool EDYes = false;
            if (buyAndSellCover)
            {

                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BuySellNeed)
                    {
                        BuySellNeed bcNeed = (BuySellNeed)need;

                        foreach (Participant bs in bcNeed.Participants)
                        {
                            if (bs.EstateDuty == true)
                            {
                                EDYes = true;
                                break;
                            }
                        }
                    }
                }

                if (EDYes)
                {
                    buyAndSellAnyEstateDutyImpacts = true;

                    return ReportingResources.EstateDutyImpactsYes;
                }
                else
                {
                    return ReportingResources.No;
                }
            }

            return ReportingResources.NA;
        }

        /// <summary>
        /// This runs the same scan over key person participants and sets
        /// keyPersonAnyEstateDutyImpacts on a yes.
        /// </summary>
        private string KP_EstateDutyAndCGTImpacts(TypedReportingContext<WorkItem> context)
        {
            bool EDYes = false;
            if (keyPersonCover)
            {

                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is KeyPersonNeed)
                    {
                        KeyPersonNeed kpNeed = (KeyPersonNeed)need;

                        foreach (Participant kp in kpNeed.Participants)
                        {
                            if (kp.EstateDuty == true)
                            {
                                EDYes = true;
                                break;
                            }
                        }
                    }
                }

                if (EDYes)
                {
                    keyPersonAnyEstateDutyImpacts = true;

                    return ReportingResources.EstateDutyImpactsYes;
                }
                else
                {
                    return ReportingResources.No;
                }
            }
            return ReportingResources.NA;

        }

        /// <summary>
        /// The estate duty and CGT cells share one private method, so the two columns always show
        /// the same text for a need type.
        /// </summary>
        public string BCEstateDutyImpacts(TypedReportingContext<WorkItem> context, string formatStr)
        {
            return BC_EstateDutyAndCGTImpacts(context);
        }

        public string BSEstateDutyImpacts(TypedReportingContext<WorkItem> context, string formatStr)
        {
            return BS_EstateDutyAndCGTImpacts(context);

        }

        public string KPEstateDutyImpacts(TypedReportingContext<WorkItem> context, string formatStr)
        {
            return KP_EstateDutyAndCGTImpacts(context);
        }

        /// <summary>
        /// The overheads need has no estate duty or CGT scan, so both of its cells are the fixed NA
        /// text.
        /// </summary>
        public string BOREstateDutyImpacts(TypedReportingContext<WorkItem> context, string formatStr)
        {
            return ReportingResources.NA;
        }

        public string BCCGTaxImpacts(TypedReportingContext<WorkItem> context, string formatStr)
        {
            return BC_EstateDutyAndCGTImpacts(context);
        }

        public string BSCGTaxImpacts(TypedReportingContext<WorkItem> context, string formatStr)
        {
            return BS_EstateDutyAndCGTImpacts(context);

        }

        public string KPCGTaxImpacts(TypedReportingContext<WorkItem> context, string formatStr)
        {
            return KP_EstateDutyAndCGTImpacts(context);
        }

        public string BORCGTaxImpacts(TypedReportingContext<WorkItem> context, string formatStr)
        {
            return ReportingResources.NA;
        }

        public string BCConforming(TypedReportingContext<WorkItem> context, string formatStr)
        {
            // Business contingency and buy-and-sell conformity are always reported as NA. Only key
            // person needs supply a Conforming value here.
            string returnvalue = ReportingResources.NA;
            return returnvalue;
        }

        public string BSConforming(TypedReportingContext<WorkItem> context, string formatStr)
        {
            string returnvalue = ReportingResources.NA;
            return returnvalue;
        }

        /// <summary>
        /// The last key person need decides the text. A null Conforming value throws, because Value
        /// is read directly.
        /// </summary>
        public string KPConforming(TypedReportingContext<WorkItem> context, string formatStr)
        {
            string returnvalue = ReportingResources.NA;
            // With no key person need the loop never assigns, and NA is returned.
            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is KeyPersonNeed)
                {
                    KeyPersonNeed kpNeed = (KeyPersonNeed)need;
                    returnvalue = kpNeed.Conforming.Value ? ReportingResources.Conforming : ReportingResources.NonConforming;
                }
            }

            return returnvalue;
        }

        public string BORConforming(TypedReportingContext<WorkItem> context, string formatStr)
        {
            return ReportingResources.NA;
        }

        /// <summary>
        /// The checks run standard, then alternative, then company, and the first structure flag
        /// set decides the text.
        /// </summary>
        public string BSStructure(TypedReportingContext<WorkItem> context, string formatStr)
        {
            // The loop only confirms that some buy-and-sell need exists. The structure flags it
            // reads were set from the last buy-and-sell need by SetSelectedNeeds.
            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    if (this.buyAndSellStandardStructure)
                    {
                        return ReportingResources.StandardMethodText;
                    }
                    if (this.buyAndSellAlternativeStructure)
                    {
                        return ReportingResources.AlternativeMethodText;

                    }
                    if (this.buyAndSellCompanyStructure)
                    {
                        return ReportingResources.ShareBuyBackText;
                    }
                }
            }
            return ReportingResources.NA;
        }

        /// <summary>
        /// Only the first buy-and-sell need with a non-null party is used, because every switch
        /// branch returns.
        /// </summary>
        public string BSValuationMethod(TypedReportingContext<WorkItem> context, string formatStr)
        {
            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        switch (party.Valuation.ChosenValuation)
                        {
                            case ValuationMethod.NetAssetValuation: return ReportingResources.NetAssetValuation;

                            case ValuationMethod.EarningsYield: return ReportingResources.EarningsYield;

                            case ValuationMethod.OwnValuation: return ReportingResources.OwnValuation;

                            default: return ReportingResources.NA;
                        }

                    }
                }
            }

            return ReportingResources.NA;
        }

        public string KPValuationMethod(TypedReportingContext<WorkItem> context, string formatStr)
        {
            // The key person valuation wording is a fixed resource gated by keyPersonCover.
            if (keyPersonCover)
            {
                return ReportingResources.KPValuation;
            }
            else
            {
                return ReportingResources.NA;
            }
        }
        /// <summary>
        /// The three premium selectors are mutually exclusive. When both overall totals are still
        /// zero, none of them emits a section, which happens if they are evaluated before the
        /// per-need premium methods.
        /// </summary>
        public IList<BaseReportingContext> WhenMonthlyPremiumOnly(ReportingContext context)
        {
            List<BaseReportingContext> baseReportingContext = new List<BaseReportingContext>();
            // Example: a monthly total of 500 with an annual total of 0 emits only this selector.
            // A monthly total of 500 with an annual total of 1,800 emits only
            // WhenMonthlyAndAnnualPremium.
            if (overallMonthlyPremium > 0 && overallAnnualPremium == 0)
            {
                baseReportingContext.Add(context);
            }
            return baseReportingContext;
        }

        public IList<BaseReportingContext> WhenAnnualPremiumOnly(ReportingContext context)
        {
            List<BaseReportingContext> baseReportingContext = new List<BaseReportingContext>();
            if (overallMonthlyPremium == 0 && overallAnnualPremium > 0)
            {
                baseReportingContext.Add(context);
            }
            return baseReportingContext;
        }

        public IList<BaseReportingContext> WhenMonthlyAndAnnualPremium(ReportingContext context)
        {
            List<BaseReportingContext> baseReportingContext = new List<BaseReportingContext>();
            if (overallMonthlyPremium > 0 && overallAnnualPremium > 0)
            {
                baseReportingContext.Add(context);
            }
            return baseReportingContext;
        }
        public string TotalMonthlyCoverPremium(ReportingContext context, string formatStr)
        {
            // Reads the running sum only. If the per-need monthly cells run more than once, or
            // after this cell, the printed total differs from the figures they show.
            return overallMonthlyPremium.ToString(formatStr);
        }
        public string TotalAnnualCoverPremium(ReportingContext context, string formatStr)
        {
            return overallAnnualPremium.ToString(formatStr);
        }
        public IList<BaseReportingContext> LoansList(TypedReportingContext<WorkItem> context)
        {
            // Loans of every business contingency need are listed in need order, each as a Loan
            // context parented to the work item context. No cover flag is tested.
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BusinessContingencyNeed)
                {
                    BusinessContingencyNeed bcNeed = (BusinessContingencyNeed)need;

                    foreach (Loan loan in bcNeed.Loans)
                    {
                        TypedReportingContext<Loan> newContext = new TypedReportingContext<Loan>(loan, context);
                        contracts.Add(newContext);
                    }
                }
            }
            return contracts;
        }

        public string LoanDescription(TypedReportingContext<Loan> context, string formatStr)
        {
            return context.Entity.Description;
        }

        /// <summary>
        /// A null loan amount prints as a formatted zero.
        /// </summary>
        public string LoanAmount(TypedReportingContext<Loan> context, string formatStr)
        {
            decimal loanAmount = context.Entity.Amount ?? 0.0M;
            return loanAmount.ToString(formatStr);
        }

        public IList<BaseReportingContext> ExcludeForBusinessContingencyWithNoDisability(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            // The accelerator flags are set only inside the business contingency branch of
            // SetSelectedNeeds, so this emits exactly when either of them is true.
            if ((businessContingencyCover && hasBusinessContingencyDisabilityAccelerator) || (businessContingencyCover && hasBusinessContingencyTraumaAccelerator))
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> IncludeForBusinessContingencyWithFutureCover(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            // No cover flag test is needed here, because the future cover and trauma flags are set
            // only for an existing business contingency need.
            if (businessContingencyFutureCover)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> IncludeForBusinessContingencyWithTrauma(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (hasBusinessContingencyTraumaAccelerator)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        /// <summary>
        /// Sureties with a zero or negative percentage are left out of the list.
        /// </summary>
        public IList<BaseReportingContext> NaturalSuretiesList(TypedReportingContext<Loan> context)
        {
            List<BaseReportingContext> suretys = new List<BaseReportingContext>();

            foreach (Surety surety in context.Entity.Sureties)
            {
                if (surety.Percentage > 0)
                {
                    TypedReportingContext<Surety> newContext = new TypedReportingContext<Surety>(surety, context);
                    suretys.Add(newContext);

                }
            }

            return suretys;
        }

        public string SuretyLifeCovered(TypedReportingContext<Surety> context, string formatStr)
        {
            // The surety's Party must be non-null, and formatStr is ignored.
            return context.Entity.Party.FullNameByFirstName;
        }

        /// <summary>
        /// The whole percentage becomes a fraction for percent formatting.
        /// </summary>
        public string SuretyLCPercentage(TypedReportingContext<Surety> context, string formatStr)
        {
            return (context.Entity.Percentage / 100).ToString(formatStr);
        }

        /// <summary>
        /// Always returns one context, wrapping null when no business contingency need exists, so
        /// the section still renders.
        /// </summary>
        public IList<TypedReportingContext<Need>> WithBusinessContingencyNeed(TypedReportingContext<WorkItem> context)
        {
            return new List<TypedReportingContext<Need>> { new TypedReportingContext<Need>((context.Entity.Advice.Needs.FirstOrDefault(need => need is BusinessContingencyNeed)), context) };
        }

        /// <summary>
        /// Marks only the standalone product code, and only for the life covered most recently
        /// rendered by LifeCovered. Every other product gets an empty string.
        /// </summary>
        public string bcAnyEstateDutyImpacts(TypedReportingContext<ProductData> context, string formatStr)
        {
            if (currentLCHasEstateDuty && context.Entity.Product.Info.ProductCode == ProductCodes.SA_LIFE_BLSD_STANDALONE)
            {
                return CoverAmountNoteIndicator;
            }
            return string.Empty;
        }

        public string bcDescription(TypedReportingContext<ProductData> context, string formatStr)
        {
            // Returns the recommendation description that ListOfContracts stored on the product
            // row, not the product name.
            return context.Entity.Description;
        }

        /// <summary>
        /// This reflects only the estate duty scans that have already run in this render. It is
        /// false before BCEstateDutyImpacts or BCCGTaxImpacts is evaluated.
        /// </summary>
        public IList<BaseReportingContext> WhenBusinessContingencyAnyEstateDutyImpacts(ReportingContext context)
        {
            List<BaseReportingContext> baseReportingContext = new List<BaseReportingContext>();
            if (businessContingencyAnyEstateDutyImpacts)
            {
                baseReportingContext.Add(context);
            }
            return baseReportingContext;

        }

        public string KeyPersons(TypedReportingContext<WorkItem> context, string formatStr)
        {
            StringBuilder strlist = new StringBuilder();

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is KeyPersonNeed)
                {
                    KeyPersonNeed kpNeed = (KeyPersonNeed)need;

                    string strTmp = string.Empty;
                    // Participants of all key person needs are joined with a comma and a space in
                    // need order. A person in two key person needs is listed twice, e.g.
                    // participants A and B and then A give "A, B, A".
                    foreach (Participant p in kpNeed.Participants)
                    {
                        strTmp = p.Party.FullNameByFirstName;

                        if (strlist.Length > 0)
                        {
                            strlist.Append(", ");
                        }

                        strlist.Append(strTmp);
                    }
                }
            }


            return strlist.ToString();
        }

        public IList<BaseReportingContext> KeyPersonHasTraumaCover(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            // Emits when any key person need had a TraumaAccelerator recommendation.
            if (hasKeyPersonTraumaAccelerator)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<TypedReportingContext<Need>> WithKeyPersonNeed(TypedReportingContext<WorkItem> context)
        {
            // Like WithBusinessContingencyNeed, this always returns one context. Its entity is
            // null when there is no key person need.
            return new List<TypedReportingContext<Need>> { new TypedReportingContext<Need>((context.Entity.Advice.Needs.FirstOrDefault(need => need is KeyPersonNeed)), context) };
        }

        /// <summary>
        /// This uses the same test and marker as bcAnyEstateDutyImpacts. The bc, kp and bs variants
        /// give identical output for the same product row.
        /// </summary>
        public string kpAnyEstateDutyImpacts(TypedReportingContext<ProductData> context, string formatStr)
        {

            if (currentLCHasEstateDuty && context.Entity.Product.Info.ProductCode == ProductCodes.SA_LIFE_BLSD_STANDALONE)
            {
                return CoverAmountNoteIndicator;
            }
            return string.Empty;
        }

        public IList<BaseReportingContext> WhenKeyPersonAnyEstateDutyImpacts(ReportingContext context)
        {
            List<BaseReportingContext> baseReportingContext = new List<BaseReportingContext>();
            // True only after KPEstateDutyImpacts or KPCGTaxImpacts has found a participant with
            // estate duty in this render.
            if (keyPersonAnyEstateDutyImpacts)
            {
                baseReportingContext.Add(context);
            }
            return baseReportingContext;

        }


        /// <summary>
        /// Reports true if any buy-and-sell need's party has the requested valuation method. A null
        /// chosen valuation never matches.
        /// </summary>
        private bool GetValuationMethod(TypedReportingContext<WorkItem> context, ValuationMethod valuationMethod)
        {
            bool methodExists = false;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        // methodExists is only ever set true. With several buy-and-sell needs, any
                        // one matching party makes it true, so two valuation selectors can both
                        // emit when the needs use different methods.
                        if (party.Valuation.ChosenValuation == valuationMethod && party.Valuation.ChosenValuation != null)
                        {
                            methodExists = true;
                        }
                    }
                }
            }

            return methodExists;
        }

        public IList<BaseReportingContext> NetAssetValuationMethod(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            // NetAssetValuationMethod, EarningsYieldValuationMethod and OtherValuationMethod each
            // ask GetValuationMethod about one ValuationMethod value.
            if (GetValuationMethod(context, ValuationMethod.NetAssetValuation))
            {
                contracts.Add(context);
            }
            return contracts;
        }

        /// <summary>
        /// The last buy-and-sell need's figure is used. A zero or negative value prints NoValue
        /// ("-") instead of a number.
        /// </summary>
        public string FixedAssetsValue(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal assetsValue = 0.00M;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        assetsValue = party.Valuation.FixedAssets;
                    }
                }
            }

            if (assetsValue > 0)
            {
                return assetsValue.ToString(formatStr);
            }

            return NoValue;
        }

        /// <summary>
        /// CurrentAssetsValue, LongTermLiabilitiesValue and CurrentLiabilitiesValue follow
        /// FixedAssetsValue. The last buy-and-sell need with a party gives the figure, and a value
        /// that is not positive prints NoValue.
        /// </summary>
        public string CurrentAssetsValue(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal assetsValue = 0.00M;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        assetsValue = party.Valuation.CurrentAssets;
                    }
                }
            }

            if (assetsValue > 0)
            {
                return assetsValue.ToString(formatStr);
            }

            return NoValue;

        }

        public string LongTermLiabilitiesValue(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal assetsValue = 0.00M;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        assetsValue = party.Valuation.LongTermLiabilities;
                    }
                }
            }

            if (assetsValue > 0)
            {
                return assetsValue.ToString(formatStr);
            }

            return NoValue;
        }

        public string CurrentLiabilitiesValue(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal assetsValue = 0.00M;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        assetsValue = party.Valuation.CurrentLiabilities;
                    }
                }
            }

            if (assetsValue > 0)
            {
                return assetsValue.ToString(formatStr);
            }

            return NoValue;
        }


        public IList<BaseReportingContext> EarningsYieldValuationMethod(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (GetValuationMethod(context, ValuationMethod.EarningsYield))
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public string AnticipatedAnnualEarningsValue(TypedReportingContext<WorkItem> context, string formatStr)
        {
            // A zero or negative value is formatted rather than replaced by the dash. The last
            // buy-and-sell need with a party decides the value.
            decimal value = 0.00M;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        value = party.Valuation.AnnualEarnings;
                    }
                }
            }

            return value.ToString(formatStr);
        }

        public string FairRateValue(TypedReportingContext<WorkItem> context, string formatStr)
        {
            decimal value = 0.00M;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        // The rate is stored as a whole percentage and scaled for percent
                        // formatting, e.g. 15 becomes 0.15.
                        value = party.Valuation.RateOfReturn / 100;
                    }
                }
            }

            // With no buy-and-sell party the value stays zero and prints as a formatted zero.
            return value.ToString(formatStr);
        }

        public IList<BaseReportingContext> OtherValuationMethod(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (GetValuationMethod(context, ValuationMethod.OwnValuation))
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public string BuySellBusinessValuationAmount(TypedReportingContext<WorkItem> context, string formatStr)
        {
            // Gives the same figure as ValueOfBusiness when every buy-and-sell party is present,
            // but a null party is skipped instead of dereferenced.
            decimal value = 0.00M;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        value = party.Valuation.BusinessValue;
                    }
                }
            }

            return value.ToString(formatStr);
        }

        /// <summary>
        /// Unlike the other valuation getters, this one stops at the first buy-and-sell need even
        /// when its party is null.
        /// </summary>
        public string BusinessValuationCalcMethod(TypedReportingContext<WorkItem> context, string formatStr)
        {
            string method = string.Empty;

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buysell = (BuySellNeed)need;
                    PartyCore party = buysell.GetParent<AdviceItem>().Roles[0].Party;

                    if (party != null)
                    {
                        method = party.Valuation.OwnValuationSource;
                    }
                    // With no buy-and-sell need the result is the empty string. A null
                    // OwnValuationSource is returned as null.
                    break;
                }
            }

            return method;
        }

        public IList<BaseReportingContext> BuySellHasDisabilityCover(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (hasBuyAndSellDisabilityAccelerator)
            {
                contracts.Add(context);
            }

            return contracts;
        }

        /// <summary>
        /// At most one of StandardStructure, AlternativeStructure and CompanyShareStructure emits.
        /// None does when the last buy-and-sell need had an unrecognised structure id.
        /// </summary>
        public IList<BaseReportingContext> StandardStructure(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (buyAndSellStandardStructure)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> AlternativeStructure(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (buyAndSellAlternativeStructure)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        public IList<BaseReportingContext> CompanyShareStructure(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (buyAndSellCompanyStructure)
            {
                contracts.Add(context);
            }
            return contracts;
        }

        /// <summary>
        /// The share disposition matrix is built by the need on each call. A null or empty matrix
        /// yields no rows.
        /// </summary>
        public IList<BaseReportingContext> ListOfShareDispositions(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> shareDispositions = new List<BaseReportingContext>();

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BuySellNeed)
                {
                    BuySellNeed buySellNeed = (BuySellNeed)need;

                    // Each buy-and-sell need builds its own matrix, and the rows of all needs are
                    // listed together in need order.
                    IList<ShareDispositionItem> shareDispositionItems = buySellNeed.CreateShareDispositionMatrix();

                    if (shareDispositionItems != null && shareDispositionItems.Count > 0)
                    {
                        foreach (ShareDispositionItem item in shareDispositionItems)
                        {
                            TypedReportingContext<ShareDispositionItem> newContext = new
                                TypedReportingContext<ShareDispositionItem>(item, context);

                            shareDispositions.Add(newContext);
                        }

                    }
                }
            }

            return shareDispositions;
        }

        /// <summary>
        /// A replaced party is shown in brackets after the main party's name.
        /// </summary>
        public string MainParty(TypedReportingContext<ShareDispositionItem> context, string formatStr)
        {
            StringBuilder mainPartyString = new StringBuilder();
            // MainParty must be non-null. Only the replaced party is optional.
            mainPartyString.Append(context.Entity.MainParty.FullNameByFirstName);
            if (context.Entity.ReplacedParty != null)
            {
                mainPartyString.Append(" (");
                mainPartyString.Append(context.Entity.ReplacedParty.FullNameByFirstName);
                mainPartyString.Append(")");
            }

            return mainPartyString.ToString();
        }

        /// <summary>
        /// A null main-party premium prints as a formatted zero.
        /// </summary>
        public string MainPartyPremium(TypedReportingContext<ShareDispositionItem> context, string formatStr)
        {
            decimal premium = context.Entity.MainPartyPremium ?? 0.0M;

            return premium.ToString(formatStr);
        }

        public IList<BaseReportingContext> ListOfShareDispositionParties(TypedReportingContext<ShareDispositionItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();

            // All seven totals are zeroed before this item's party rows, so each Total* cell shows
            // only this item's parties. For example, party rows with Interest 40 and 60 give
            // TotalInterestIn 0.40 + 0.60 = 1.00.
            totalInterestIn = 0.0M;
            totalExistingCoverAmount = 0.0M;
            totalNewCoverAmount = 0.0M;
            totalPremiumShare = 0.0M;
            totalPurchaseShare = 0.0M;
            totalAssociateCurrentShare = 0.0M;
            totalShareAfterDisposition = 0.0M;


            // Party rows keep the order of the item's Parties collection, each parented to the
            // item context.
            foreach (ShareDispositionPartyItem item in context.Entity.Parties)
            {
                TypedReportingContext<ShareDispositionPartyItem> newContext = new TypedReportingContext<ShareDispositionPartyItem>(item, context);
                contracts.Add(newContext);
            }

            return contracts;
        }

        /// <summary>
        /// Here the replaced party comes first and the current party goes in brackets, e.g. "Sam
        /// (Jane)". That order is the reverse of MainParty.
        /// </summary>
        public string ContractingParty(TypedReportingContext<ShareDispositionPartyItem> context, string formatStr)
        {
            StringBuilder contractingParty = new StringBuilder();
            if (context.Entity.ReplacedParty != null)
            {
                contractingParty.Append(context.Entity.ReplacedParty.FullNameByFirstName);
            }
            bool includeBrackets = false;
            if (contractingParty.Length > 0)
            {
                contractingParty.Append(" (");
                includeBrackets = true;
            }
            // Party must be non-null. For example, a replaced party R and current party P give "R
            // (P)", and without a replaced party only P is written.
            contractingParty.Append(context.Entity.Party.FullNameByFirstName);

            if (includeBrackets)
            {
                contractingParty.Append(")");
            }


            return contractingParty.ToString();
        }
        /// <summary>
        /// Adds to totalInterestIn as a side effect. Rendering this cell twice for one party counts
        /// that party twice in TotalInterestIn.
        /// </summary>
        public string InterestInInsuredAmount(TypedReportingContext<ShareDispositionPartyItem> context, string formatStr)
        {
            // Stored as a whole percentage and divided by 100, so a percent format string prints
            // the stored value, e.g. 40 becomes 0.40, which shows as "40.00 %" with "P".
            decimal interestAmount = context.Entity.Interest / 100;
            totalInterestIn = totalInterestIn + interestAmount;

            return interestAmount.ToString(formatStr);
        }

        public string ExistingCoverAmount(TypedReportingContext<ShareDispositionPartyItem> context, string formatStr)
        {
            decimal existingAmount = context.Entity.ExistingCover;
            // Existing and new cover amounts are added unscaled, while the share cells divide by
            // 100.
            totalExistingCoverAmount = totalExistingCoverAmount + existingAmount;


            return existingAmount.ToString(formatStr);
        }

        public string NewCoverAmount(TypedReportingContext<ShareDispositionPartyItem> context, string formatStr)
        {
            decimal newAmount = context.Entity.NewCoverAmount;
            totalNewCoverAmount = totalNewCoverAmount + newAmount;

            return newAmount.ToString(formatStr);
        }

        /// <summary>
        /// Adds the raw premium to totalPremiumShare whatever the frequency, so monthly and annual
        /// shares are summed together.
        /// </summary>
        public string PremiumShare(TypedReportingContext<ShareDispositionPartyItem> context, string formatStr)
        {
            decimal premium = context.Entity.Premium;
            totalPremiumShare = totalPremiumShare + premium;

            string frequency = string.Empty;
            // Frequency code 1 is labelled "p.m." and 4 is labelled "p.a.". Any other code leaves
            // the label empty, which leaves a trailing space after the amount.
            if (context.Entity.PremiumFrequency == 1)
            {
                frequency = "p.m.";
            }
            if (context.Entity.PremiumFrequency == 4)
            {
                frequency = "p.a.";
            }


            return premium.ToString(formatStr) + " " + frequency;
        }

        public string PurchaseShare(TypedReportingContext<ShareDispositionPartyItem> context, string formatStr)
        {
            // Example: a stored 50 becomes 0.50 for percent formatting, and 0.50 is added to
            // totalPurchaseShare.
            decimal purchaseShare = context.Entity.SharePurchased / 100;
            totalPurchaseShare = totalPurchaseShare + purchaseShare;


            return purchaseShare.ToString(formatStr);
        }

        /// <summary>
        /// A null associate share counts as zero. Only positive values are scaled from percent to
        /// fraction.
        /// </summary>
        public string AssociateCurrentShare(TypedReportingContext<ShareDispositionPartyItem> context, string formatStr)
        {
            decimal associateShare = context.Entity.AssociatesShare ?? 0.0M;

            if (associateShare > 0)
            {
                // Example: a stored 25 becomes 0.25, and zero stays zero. A negative value is
                // added to the total as stored.
                associateShare = associateShare / 100;
            }

            totalAssociateCurrentShare = totalAssociateCurrentShare + associateShare;


            return associateShare.ToString(formatStr);
        }

        /// <summary>
        /// Also scaled by 100 for percent formatting: 33.33 becomes 0.3333 and is added to the
        /// running total.
        /// </summary>
        public string ShareAfterDisposition(TypedReportingContext<ShareDispositionPartyItem> context, string formatStr)
        {
            decimal shareAfter = context.Entity.ShareDisposition / 100;
            totalShareAfterDisposition = totalShareAfterDisposition + shareAfter;

            return shareAfter.ToString(formatStr);
        }

        /// <summary>
        /// These totals return whatever the per-party cells have added since the last
        /// ListOfShareDispositionParties call. Before any rows render they show zero.
        /// </summary>
        public string TotalInterestIn(ReportingContext context, string formatStr)
        {
            return totalInterestIn.ToString(formatStr);
        }
        public string TotalExistingCover(ReportingContext context, string formatStr)
        {
            return totalExistingCoverAmount.ToString(formatStr);
        }

        public string TotalNewCoverAmount(ReportingContext context, string formatStr)
        {
            return totalNewCoverAmount.ToString(formatStr);
        }

        public string TotalPremiumShare(ReportingContext context, string formatStr)
        {
            return totalPremiumShare.ToString(formatStr);
        }

        public string TotalPurchaseShare(ReportingContext context, string formatStr)
        {
            return totalPurchaseShare.ToString(formatStr);
        }

        public string TotalAssociateCurrentShare(ReportingContext context, string formatStr)
        {
            return totalAssociateCurrentShare.ToString(formatStr);
        }

        public string TotalShareAfterDisposition(ReportingContext context, string formatStr)
        {
            return totalShareAfterDisposition.ToString(formatStr);
        }

        /// <summary>
        /// One context is emitted per matching buy-and-sell need, and a null SplitOwnershipEqually
        /// counts as not split equally.
        /// </summary>
        public IList<BaseReportingContext> WhenNotSplitOwnershipEqually(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (buyAndSellCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BuySellNeed)
                    {
                        BuySellNeed bsNeed = (BuySellNeed)need;
                        // Each buy-and-sell need is tested on its own. With one equally split need
                        // and one that is not, this selector and WhenSplitOwnershipEqually each
                        // emit one context.
                        bool splitOwnership = bsNeed.SplitOwnershipEqually ?? false;
                        if (!splitOwnership)
                        {
                            contracts.Add(context);
                        }
                    }
                }
            }
            return contracts;
        }

        public IList<BaseReportingContext> WhenSplitOwnershipEqually(TypedReportingContext<WorkItem> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (buyAndSellCover)
            {
                foreach (Need need in context.Entity.Advice.Needs)
                {
                    if (need is BuySellNeed)
                    {
                        BuySellNeed bsNeed = (BuySellNeed)need;
                        bool splitOwnership = bsNeed.SplitOwnershipEqually ?? false;
                        if (splitOwnership)
                        {
                            contracts.Add(context);
                        }
                    }
                }
            }
            return contracts;
        }


        public IList<TypedReportingContext<Need>> WithBuySellNeed(TypedReportingContext<WorkItem> context)
        {
            // Always returns one context. Its entity is the first buy-and-sell need, or null when
            // there is none.
            return new List<TypedReportingContext<Need>> { new TypedReportingContext<Need>((context.Entity.Advice.Needs.FirstOrDefault(need => need is BuySellNeed)), context) };
        }

        public string bsAnyEstateDutyImpacts(TypedReportingContext<ProductData> context, string formatStr)
        {
            if (currentLCHasEstateDuty && context.Entity.Product.Info.ProductCode == ProductCodes.SA_LIFE_BLSD_STANDALONE)
            {
                return CoverAmountNoteIndicator;
            }
            return string.Empty;
        }

        public IList<BaseReportingContext> WhenBuyAndSellAnyEstateDutyImpacts(ReportingContext context)
        {
            List<BaseReportingContext> baseReportingContext = new List<BaseReportingContext>();
            // True only after BSEstateDutyImpacts or BSCGTaxImpacts has found a participant with
            // estate duty in this render.
            if (buyAndSellAnyEstateDutyImpacts)
            {
                baseReportingContext.Add(context);
            }
            return baseReportingContext;

        }


        public IList<TypedReportingContext<NeedContractData>> StdStructure(TypedReportingContext<NeedContractData> context)
        {
            List<TypedReportingContext<NeedContractData>> baseReportingContext = new List<TypedReportingContext<NeedContractData>>();
            // Tests the standard structure flag for the whole work item, not the row's contract,
            // so every contract row in a render takes the same branch.
            if (buyAndSellStandardStructure)
            {
                baseReportingContext.Add(context);
            }
            return baseReportingContext;
        }

        public IList<TypedReportingContext<NeedContractData>> NotStdStructure(TypedReportingContext<NeedContractData> context)
        {
            List<TypedReportingContext<NeedContractData>> baseReportingContext = new List<TypedReportingContext<NeedContractData>>();
            // This is the complement of StdStructure, so exactly one of the two emits its context.
            if (!buyAndSellStandardStructure)
            {
                baseReportingContext.Add(context);
            }
            return baseReportingContext;
        }

        public IList<BaseReportingContext> ListOfBusinessOverheads(TypedReportingContext<WorkItem> context)
        {
            var overheadItems = new List<BaseReportingContext>();

            foreach (Need need in context.Entity.Advice.Needs)
            {
                if (need is BusinessOverheadsReplacerNeed)
                {
                    // Items come from the advice client's party, whose Overhead must be non-null.
                    // They are listed once per overheads need, so two such needs list each
                    // positive item twice.
                    foreach (OverheadItem item in AdviceClientRole.Party.Overhead.OverheadItems)
                    {
                        if (item.Amount > 0)
                        {
                            var newContext = new TypedReportingContext<OverheadItem>(item, context);
                            overheadItems.Add(newContext);
                        }
                    }

                }
            }

            return overheadItems;
        }

        public string BusinessOverheadDesc(TypedReportingContext<OverheadItem> context, string formatStr)
        {
            // The item's Type must be non-null, and its description is returned without
            // formatting.
            return context.Entity.Type.Description;
        }

        public string BusinessOverheadAmount(TypedReportingContext<OverheadItem> context, string formatStr)
        {
            return context.Entity.Amount.ToString(formatStr);
        }

        public IList<TypedReportingContext<Need>> WithBusinessOverheadsReplacerNeed(TypedReportingContext<WorkItem> context)
        {
            // Always returns one context. Its entity is the first overheads need, or null when
            // there is none.
            return new List<TypedReportingContext<Need>> { new TypedReportingContext<Need>((context.Entity.Advice.Needs.FirstOrDefault(need => need is BusinessOverheadsReplacerNeed)), context) };
        }


        /// <summary>
        /// Names accumulate in listOfCPNames across calls and are never cleared. A second call
        /// finds every name already listed and returns no contexts, while ListOfCPs keeps the
        /// combined list.
        /// </summary>
        public IList<BaseReportingContext> CPSignatures(TypedReportingContext<WorkItem> context)
        {

            string cps = string.Empty;
            List<BaseReportingContext> cpContexts = new List<BaseReportingContext>();

            // Contracts and their roles are walked in collection order, so the name list follows
            // first appearance. For example, parties A and B on one contract and A again on
            // another give the text "A, B" and two contexts.
            foreach (var contract in context.Entity.Contracts)
            {
                foreach (var role in contract.Roles)
                {
                    if (role.Info.Type == RoleType.ContractingParty)
                    {
                        // Duplicates are detected by substring search on the joined name list. Any
                        // name already contained in that text, including as part of a longer name,
                        // is not added again.
                        cps = listOfCPNames.ToString();
                        if (!cps.Contains(role.Party.FullNameByFirstName))
                        {

                            if (listOfCPNames.Length > 0)
                            {
                                listOfCPNames.Append(", ");
                            }
                            listOfCPNames.Append(role.Party.FullNameByFirstName);

                            // The "Natural" parameter is set only for a Person or an Institution.
                            // Any other party type gets no parameter, and WhenNatural and
                            // WhenInstitution check Count before reading it.
                            TypedReportingContext<Role> tContext = new TypedReportingContext<Role>(role, context);
                            if ((role.Party as Person) != null)
                            {
                                tContext.Parameters["Natural"] = "True";
                            }

                            if ((role.Party as Institution) != null)
                            {
                                tContext.Parameters["Natural"] = "False";
                            }
                            cpContexts.Add(tContext);
                        }


                    }
                }
            }

            return cpContexts;
        }
        public string ContractingPartyName(TypedReportingContext<Role> context, string formatStr)
        {
            // The role's Party must be non-null, and formatStr is ignored.
            return context.Entity.Party.FullNameByFirstName;
        }

        public IList<BaseReportingContext> WhenNatural(TypedReportingContext<Role> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            // Parameters is only filled by CPSignatures. A role context without it emits nothing
            // here or in WhenInstitution.
            if (context.Parameters.Count > 0)
            {
                // A Person role context emits here and an Institution role context emits in
                // WhenInstitution. A role of any other party type emits in neither.
                if (context.Parameters["Natural"] == (object)"True")
                    contracts.Add(context);
            }

            return contracts;
        }

        public IList<BaseReportingContext> WhenInstitution(TypedReportingContext<Role> context)
        {
            List<BaseReportingContext> contracts = new List<BaseReportingContext>();
            if (context.Parameters.Count > 0)
            {
                if (context.Parameters["Natural"] == (object)"False")
                    contracts.Add(context);
            }

            return contracts;
        }

        public string ListOfCPs(ReportingContext context, string formatStr)
        {
            // Empty before CPSignatures has run. After that it holds every name appended so far,
            // including names from earlier calls.
            return listOfCPNames.ToString();
        }

        public string SigningDate(ReportingContext context, string formatStr)
        {
            return DateTime.Now.ToString(formatStr);
        }


        // Nested Types
        private class ReportThreadParameters
        {
            // Methods
            public ReportThreadParameters(string culture, string templatePath)
            {
                // Culture and TemplatePath are fixed when the object is built. ReportData has a
                // public setter and starts as null.
                this.Culture = culture;
                this.TemplatePath = templatePath;
            }

            // Properties
            public string Culture { get; private set; }
            public string ReportData { get; set; }
            public string TemplatePath { get; private set; }
        }
    }
}
