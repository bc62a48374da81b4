// Stand-in for the Finalisor's COM quote server (type library F4QuoteServer, registered through the
// manifest EvvaRex.Finalisor.manifest). The server can't be had; these classes keep what an export
// puts into a quote, and Save files the quote under a new identifier where it can be read back.
// Only the members the exports (018) call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace F4QuoteServer
{
    public enum TxClientType { TxClientTypeIndividual, TxClientTypeCompany }
    public enum TxGenderGroup { TxGenderMale, TxGenderFemale }
    public enum TxPayMethod { TxPayByDebitOrder, TxPayByOnceOffDebitOrder, TxPayByDeposit, TxPayBySubscription, pmTransferIn, Debit, Deposit, FixedDirectDebit, tm_DebitOrder, tm_Coupon, tm_EFT }
    public enum TxPufOption { pufAFlat, pufA5C, pufA10C, pufA20C, pufACPICompound, None, Per5, Per10, Per20, IndexCPI, EduInflation }
    public enum TxFundSplitChoice { ftcEquallyAcrossFunds, ftcSpecificFunds, choiceInsurTerm, Equal, Custom }
    public enum TxAnswerType { txtAccept, txtDifferent }
    public enum TxAnswerState { txsYes, txsNo }

    /// <summary>A list the quote keeps; Add appends, the indexer and enumeration read back.</summary>
    public class QuoteList<T> : IEnumerable
    {
        protected readonly List<T> _items = new List<T>();
        public void Add(T item) { _items.Add(item); }
        public int Count { get { return _items.Count; } }
        public T this[int index] { get { return _items[index]; } }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public interface IQuoteServer
    {
        QuoteData QuoteData { get; }
        void Logon(string user, string password);
        void New();
        string Save();
    }

    /// <summary>
    /// The quote server: one quote open at a time; saved quotes are kept by identifier. It is also the session
    /// (IFinalisorHelper) that the engine's risk contract exports into: the program names no members of it.
    /// </summary>
    public class QuoteServerClass : IQuoteServer, EvvaRex.SalesGear.Domain.Work.Advice.Interfaces.IFinalisorHelper
    {
        private static readonly Dictionary<Guid, QuoteData> _saved = new Dictionary<Guid, QuoteData>();
        private QuoteData _quoteData;
        private bool _loggedOn;

        public QuoteData QuoteData { get { return _quoteData; } }

        public void Logon(string user, string password) { _loggedOn = true; }

        public void New()
        {
            if (!_loggedOn) throw new InvalidOperationException("Not logged on to the quote server.");
            _quoteData = new QuoteData();
        }

        public string Save()
        {
            if (_quoteData == null) throw new InvalidOperationException("No quote to save.");
            var id = Guid.NewGuid();
            lock (_saved) _saved[id] = _quoteData;
            return id.ToString("B");
        }

        /// <summary>The quote saved under the identifier Save returned, or null.</summary>
        public static QuoteData Saved(Guid id)
        {
            QuoteData data;
            lock (_saved) return _saved.TryGetValue(id, out data) ? data : null;
        }
    }

    public class QuoteData
    {
        private readonly QuoteClients _clients = new QuoteClients();
        private readonly QuoteList<QuoteAdvisor> _advisors = new QuoteList<QuoteAdvisor>();
        private readonly QuoteCar _car = new QuoteCar();
        public QuoteClients Clients { get { return _clients; } }
        public QuoteList<QuoteAdvisor> Advisors { get { return _advisors; } }
        public object Car { get { return _car; } }
        public object Product { get; private set; }
        public void CreateQuoteProduct() { Product = new QuoteProductClass(); }
        public string LangID { get; set; }
        public DateTime QuoteDate { get; set; }
        public DateTime QuoteExpireDate { get; set; }
        public string QuoteNo { get; set; }
        public string QuoteVersion { get; set; }
        public string WorkItemCategory { get; set; }
        public bool TestQuoteVersion { get; set; }
        public string PolicyNo { get; set; }
        public string ProposalNo { get; set; }
        public string PropChkDigit { get; set; }
    }

    public class QuoteClients : QuoteList<ICustomClient>
    {
        public new ICustomClient this[int index] { get { return _items[index]; } }
        public IQuoteClient CreateStdClient() { return new QuoteClientClass { ClientNo = _items.Count + 1 + _created++ }; }
        private int _created;
        public ICustomClient ClientByNo(int clientNo) { return _items.FirstOrDefault(c => c.ClientNo == clientNo); }
        public ICustomClient ClientByPersonKey(string key) { return _items.FirstOrDefault(c => c.PersonKey == key); }
        public new void Add(ICustomClient client)
        {
            if (client.ClientNo == 0) client.ClientNo = _items.Count + 1 + _created++;
            _items.Add(client);
        }
    }

    public interface IQuoteRoles { void Add(QuoteRoleClass role); QuoteRoleClass FindByCode(string code); }
    public class QuoteRoles : QuoteList<QuoteRoleClass>, IQuoteRoles
    {
        public QuoteRoleClass FindByCode(string code) { return _items.FirstOrDefault(r => r.RoleCode == code); }
    }
    public class QuoteRoleClass { public string RoleCode { get; set; } }

    public interface ICustomClient
    {
        int ClientNo { get; set; }
        string PersonKey { get; set; }
        TxClientType ClientType { get; set; }
        string ExternalSource { get; set; }
        string OriginalExternalSource { get; set; }
    }

    public interface IQuoteClient : ICustomClient
    {
        IQuoteRoles Roles { get; }
        string Title { get; set; }
        string FirstName { get; set; }
        string Surname { get; set; }
        DateTime DOB { get; set; }
        TxGenderGroup Gender { get; set; }
        decimal TaxRate { get; set; }
        int RetireAge { get; set; }
    }

    public interface IQuoteClient2 : IQuoteClient { IQuoteBenefitAllocs BenefitAllocations { get; } decimal PercentInterest { get; set; } }

    public interface IQuoteCompany : ICustomClient
    {
        IQuoteRoles Roles { get; }
        string CompanyName { get; set; }
        string RegNo { get; set; }
        string CompanyType { get; set; }
        string CompanyTypeDescr { get; set; }
    }

    public interface IQuoteCompany2 : IQuoteCompany { IQuoteBenefitAllocs BenefitAllocations { get; } decimal PercentInterest { get; set; } }

    public abstract class CustomClient
    {
        private readonly QuoteRoles _roles = new QuoteRoles();
        private readonly QuoteBenefitAllocs _allocations = new QuoteBenefitAllocs();
        public IQuoteRoles Roles { get { return _roles; } }
        public IQuoteBenefitAllocs BenefitAllocations { get { return _allocations; } }
        public decimal PercentInterest { get; set; }
        public int ClientNo { get; set; }
        public string PersonKey { get; set; }
        public TxClientType ClientType { get; set; }
        public string ExternalSource { get; set; }
        public string OriginalExternalSource { get; set; }
    }

    public class QuoteClientClass : CustomClient, IQuoteClient2
    {
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public DateTime DOB { get; set; }
        public TxGenderGroup Gender { get; set; }
        public decimal TaxRate { get; set; }
        public int RetireAge { get; set; }
    }

    public class QuoteCompanyClass : CustomClient, IQuoteCompany2
    {
        public string CompanyName { get; set; }
        public string RegNo { get; set; }
        public string CompanyType { get; set; }
        public string CompanyTypeDescr { get; set; }
    }

    public interface QuoteAdvisor { int IntermCode { get; set; } string Surname { get; set; } bool FixedBondSpecRate { get; set; } }
    public class QuoteAdvisorClass : QuoteAdvisor { public int IntermCode { get; set; } public string Surname { get; set; } public bool FixedBondSpecRate { get; set; } }

    public interface IQuoteBenefitAllocs { void Add(QuoteBenefitAlloc alloc); QuoteBenefitAlloc FindBySeqCode(string code, int benSeqNo); }
    public class QuoteBenefitAllocs : QuoteList<QuoteBenefitAlloc>, IQuoteBenefitAllocs
    {
        public QuoteBenefitAlloc FindBySeqCode(string code, int benSeqNo) { return _items.FirstOrDefault(a => a.Code == code && a.BenSeqNo == benSeqNo); }
    }
    public class QuoteBenefitAlloc { public string Code { get; set; } public int BenSeqNo { get; set; } public decimal PercAlloc { get; set; } }

    public class QuoteCar : IQuoteCar
    {
        private readonly QuoteList<Need> _needs = new QuoteList<Need>();
        public QuoteList<Need> Needs { get { return _needs; } }
        public bool AnalysisDone { get; set; }
        public string AnalysisTool { get; set; }
        public DateTime AdviceDate { get; set; }
    }
    public interface IQuoteCar { QuoteList<Need> Needs { get; } bool AnalysisDone { get; set; } string AnalysisTool { get; set; } DateTime AdviceDate { get; set; } }
    public class Need
    {
        private readonly QuoteList<ProductSelected> _products = new QuoteList<ProductSelected>();
        public string Kind { get; set; }
        public string KindOtherLang { get; set; }
        public string Description { get; set; }
        public TxAnswerType NeedAddressed { get; set; }
        public TxAnswerState NeedIdentified { get; set; }
        public decimal NeedAddressedAmount { get; set; }
        public QuoteList<ProductSelected> ProductsSelected { get { return _products; } }
    }
    public class ProductSelected
    {
        private readonly QuoteList<Rationale> _rationales = new QuoteList<Rationale>();
        public string ProductCode { get; set; }
        public string License { get; set; }
        public decimal CoverAmount { get; set; }
        public decimal Premium { get; set; }
        public int LifeCovered { get; set; }
        public QuoteList<Rationale> Rationales { get { return _rationales; } }
    }
    public class Rationale { public string Description { get; set; } public string RationaleTypeAsStr { get; set; } }

    public interface ICommissionItem
    {
        string CommissionCode { get; set; }
        string Description { get; set; }
        string DescriptionOtherLang { get; set; }
        decimal Percentage { get; set; }
        decimal ActualPercentage { get; set; }
        bool ApplyFPFToPrem { get; set; }
    }
    public class CommissionItemClass : ICommissionItem
    {
        public string CommissionCode { get; set; }
        public string Description { get; set; }
        public string DescriptionOtherLang { get; set; }
        public decimal Percentage { get; set; }
        public decimal ActualPercentage { get; set; }
        public bool ApplyFPFToPrem { get; set; }
    }

    /// <summary>The commission list takes each item as its IDispatch pointer, as the server does.</summary>
    public class CommissionList : QuoteList<object>
    {
        public void Add(IntPtr dispatch) { Add(System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(dispatch)); }
    }

    public interface IQuoteProduct
    {
        IQuoteBenefits Benefits { get; }
    }
    public interface IQuoteProduct2 : IQuoteProduct
    {
        int ProviderID { get; set; }
        string BusinessCode { get; set; }
        string ProductCode { get; set; }
        string ProductPlan { get; set; }
        DateTime DateOfEntry { get; set; }
        decimal ExistingFundValue { get; set; }
        DateTime CommittedFrom { get; set; }
        QuoteList<IBaseQuoteOption> Options { get; }
    }
    public class QuoteProductClass : IQuoteProduct2
    {
        private readonly QuoteBenefits _benefits = new QuoteBenefits();
        private readonly QuoteList<IBaseQuoteOption> _options = new QuoteList<IBaseQuoteOption>();
        public IQuoteBenefits Benefits { get { return _benefits; } }
        public QuoteList<IBaseQuoteOption> Options { get { return _options; } }
        public int ProviderID { get; set; }
        public string BusinessCode { get; set; }
        public string ProductCode { get; set; }
        public string ProductPlan { get; set; }
        public DateTime DateOfEntry { get; set; }
        public decimal ExistingFundValue { get; set; }
        public DateTime CommittedFrom { get; set; }
    }

    /// <summary>Benefits numbered in the order they are added (BenSeqNo from 1).</summary>
    public interface IQuoteBenefits : IEnumerable { void Add(IBaseBenefit benefit); IBaseBenefit BenefitByCode(string code); }
    public class QuoteBenefits : QuoteList<IBaseBenefit>, IQuoteBenefits
    {
        public new void Add(IBaseBenefit benefit) { benefit.BenSeqNo = _items.Count + 1; _items.Add(benefit); }
        public IBaseBenefit BenefitByCode(string code) { return _items.FirstOrDefault(b => b.BenefitCode == code); }
    }

    public interface IBaseBenefit { string BenefitCode { get; set; } int BenSeqNo { get; set; } }
    public interface ILivesCovered { void Add(int clientNo); }
    public interface IQuoteBaseFin4Benefit : IBaseBenefit { string BenefitName { get; set; } string TaxClass { get; set; } string TaxType { get; set; } CommissionList CommissionLst { get; } }
    public interface IBaseSaveBenefit : IQuoteBaseFin4Benefit
    {
        TxPayMethod PayMethod { get; set; }
        decimal Premium { get; set; }
        string License { get; set; }
        DateTime DateOfEntry { get; set; }
        int LifeCovered { get; set; }
        decimal PlanChargePremium { get; set; }
        decimal PlanChargeAsset { get; set; }
        IQuotePortfolios Portfolios { get; }
    }
    public interface IRegularPremSaveBen : IBaseSaveBenefit { string SOCompany { get; set; } string SOCompanyCode { get; set; } }
    public interface IQuoteBaseFinBenefitWithSubBenefits : IQuoteBaseFin4Benefit { QuoteList<IBaseBenefit> BenefitList { get; } }
    public interface IQuoteSavingsBenefitWithSubBenefits : IQuoteBaseFinBenefitWithSubBenefits { int LifeCovered { get; set; } }
    public interface QuoteSavingsBenefitWithSubBenefits : IQuoteSavingsBenefitWithSubBenefits { }
    public interface IQuoteAccelerators { QuoteList<IBaseBenefit> BenefitAccelerators { get; } }
    public interface IBaseQuoteOption { }
    public interface IQuoteCommonAnnuity { }

    public class BaseBenefit : IQuoteBaseFin4Benefit, ILivesCovered
    {
        private readonly CommissionList _commissions = new CommissionList();
        private readonly List<int> _livesCovered = new List<int>();
        public string BenefitCode { get; set; }
        public int BenSeqNo { get; set; }
        public string BenefitName { get; set; }
        public string TaxClass { get; set; }
        public string TaxType { get; set; }
        public CommissionList CommissionLst { get { return _commissions; } }
        public void Add(int clientNo) { _livesCovered.Add(clientNo); }
        public IList<int> LivesCovered { get { return _livesCovered; } }
    }

    public class SaveBenefit : BaseBenefit, IRegularPremSaveBen
    {
        private readonly QuotePortfolios _portfolios = new QuotePortfolios();
        public TxPayMethod PayMethod { get; set; }
        public decimal Premium { get; set; }
        public string License { get; set; }
        public DateTime DateOfEntry { get; set; }
        public int LifeCovered { get; set; }
        public decimal PlanChargePremium { get; set; }
        public decimal PlanChargeAsset { get; set; }
        public IQuotePortfolios Portfolios { get { return _portfolios; } }
        public string SOCompany { get; set; }
        public string SOCompanyCode { get; set; }
        public string PayFrequency { get; set; }
        public TxPufOption PUF { get; set; }
        public decimal PUFValue { get; set; }
        public DateTime FirstPUFDate { get; set; }
        public int PufMonth { get; set; }
    }
    public class TransferSaveBenClass : SaveBenefit
    {
        public string TransferredPolicyNo { get; set; }
        public string TransferredPolicyCheckDigit { get; set; }
        public decimal CurrentYearContribution { get; set; }
        public string OriginalProductName { get; set; }
        public string ProviderName { get; set; }
    }
    public class RegularPremSaveBenClass : SaveBenefit { }
    public class SinglePremSaveBenClass : SaveBenefit { }

    public class QuoteSavingsBenefitWithSubBenefitsClass : BaseBenefit, QuoteSavingsBenefitWithSubBenefits
    {
        private readonly QuoteList<IBaseBenefit> _benefits = new QuoteList<IBaseBenefit>();
        public QuoteList<IBaseBenefit> BenefitList { get { return _benefits; } }
        public int LifeCovered { get; set; }
    }

    public class AdditionalCMADetails { public int CMATopupMonth { get; set; } public string ReinvestDistributionsOption { get; set; } }
    public class SourceFunds
    {
        public bool TransferFromRetireAnn { get; set; }
        public decimal XferAmount { get; set; }
        public string PrudentAssSelect { get; set; }
        public string ToFundName { get; set; }
        public string NatureOfFund { get; set; }
    }

    public class QuoteInvBenefitWithSubBenefitsClass : QuoteSavingsBenefitWithSubBenefitsClass
    {
        private readonly AdditionalCMADetails _cma = new AdditionalCMADetails();
        public AdditionalCMADetails AdditionalCMADetails { get { return _cma; } }
    }

    public class QuoteGLXRecurringInvClass : SaveBenefit { }
    public interface QuoteGLXSingleInv : IBaseSaveBenefit
    {
        SourceFunds SourceFunds { get; }
        AdditionalCMADetails AdditionalCMADetails { get; }
        QuoteList<IQuoteCommonAnnuity> AnnuityList { get; }
        int PhaseInPeriod { get; set; }
        bool Directive135 { get; set; }
        bool Consolidation { get; set; }
    }
    public class QuoteGLXSingleInvClass : SaveBenefit, QuoteGLXSingleInv
    {
        private readonly SourceFunds _sourceFunds = new SourceFunds();
        private readonly AdditionalCMADetails _cma = new AdditionalCMADetails();
        private readonly QuoteList<IQuoteCommonAnnuity> _annuities = new QuoteList<IQuoteCommonAnnuity>();
        public SourceFunds SourceFunds { get { return _sourceFunds; } }
        public AdditionalCMADetails AdditionalCMADetails { get { return _cma; } }
        public QuoteList<IQuoteCommonAnnuity> AnnuityList { get { return _annuities; } }
        public int PhaseInPeriod { get; set; }
        public bool Directive135 { get; set; }
        public bool Consolidation { get; set; }
    }
    public class QuoteGLXGuaranteedAnnClass : IQuoteCommonAnnuity
    {
        public bool IsJoint { get; set; }
        public string JointLifeFullName { get; set; }
        public decimal SafeEscRatePerc { get; set; }
        public decimal SafeIncomePerc { get; set; }
        public decimal BlendedBaseFee { get; set; }
    }
    public class QuoteGLXFlexibleAnnClass : IQuoteCommonAnnuity
    {
        private readonly QuotePortfolios _topup = new QuotePortfolios();
        private readonly QuotePortfolios _income = new QuotePortfolios();
        public decimal IncomePortion { get; set; }
        public decimal AnnualIncomeAmount { get; set; }
        public decimal AnnualIncomePerc { get; set; }
        public bool IncomeManAccount { get; set; }
        public string AnnFrequency { get; set; }
        public bool IsGN18 { get; set; }
        public string IncomeOption { get; set; }
        public string TopupOption { get; set; }
        public IQuotePortfolios TopupFunds { get { return _topup; } }
        public IQuotePortfolios IncomeFunds { get { return _income; } }
    }

    public interface IQuoteUTSingleInv : IBaseSaveBenefit { SourceFunds SourceFunds { get; } }
    public class QuoteUTSingleInvClass : SaveBenefit, IQuoteUTSingleInv
    {
        private readonly SourceFunds _sourceFunds = new SourceFunds();
        public SourceFunds SourceFunds { get { return _sourceFunds; } }
    }

    public interface IQuotePortfolios : IEnumerable { QuotePortfolio CreateStdPortfolio(); void Add(QuotePortfolio portfolio); }
    public class QuotePortfolios : QuoteList<QuotePortfolio>, IQuotePortfolios
    {
        public QuotePortfolio CreateStdPortfolio() { return new QuotePortfolioClass(); }
    }
    public interface QuotePortfolio
    {
        decimal LsiPercent { get; set; }
        decimal LsiAmt { get; set; }
        decimal RecurringPercent { get; set; }
        string FundDescr { get; set; }
        string FundCode { get; set; }
        string FundType { get; set; }
        decimal SpecialBondRate { get; set; }
    }
    public class QuotePortfolioClass : QuotePortfolio
    {
        public decimal LsiPercent { get; set; }
        public decimal LsiAmt { get; set; }
        public decimal RecurringPercent { get; set; }
        public string FundDescr { get; set; }
        public string FundCode { get; set; }
        public string FundType { get; set; }
        public decimal SpecialBondRate { get; set; }
    }

    public class QuoteRegWithdrawalOptionClass : IBaseQuoteOption
    {
        private readonly QuoteList<QuoteRegWithdrawalClass> _withdrawals = new QuoteList<QuoteRegWithdrawalClass>();
        public QuoteList<QuoteRegWithdrawalClass> RegWithdrawals { get { return _withdrawals; } }
    }
    public class QuoteRegWithdrawalClass
    {
        private readonly QuotePortfolios _funds = new QuotePortfolios();
        public DateTime StartDate { get; set; }
        public string Frequency { get; set; }
        public decimal Amount { get; set; }
        public TxFundSplitChoice FundSplitChoice { get; set; }
        public IQuotePortfolios Funds { get { return _funds; } }
    }
}
