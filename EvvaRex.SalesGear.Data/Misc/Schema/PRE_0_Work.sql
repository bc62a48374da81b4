-- Tables of the work items (043 Domain.Work), as its NHibernate mappings (src/**/*.hbm.xml) use them.
-- The *Info tables hold reference data (read only); reference objects of the XML lists are stored by their code
-- (nvarchar, or int where the code is an int), enums as int. Needs Party (020) and Intermediary (058).
-- The *Strategy columns name the business rule delegates as 026 StrategyConfiguration registers them ("Default", ...).
-- AgreementInfo.DefaultFundId names a FundAgreementInfo row, a table made after it, so it carries no REFERENCES.

CREATE TABLE StepInfo (
    Id int NOT NULL PRIMARY KEY,
    Description nvarchar(255) NULL,
    PresenterType nvarchar(255) NULL,
    ManualAdd bit NULL,
    AddAsTab bit NULL,
    AddAtEnd bit NULL
);

CREATE TABLE ReportInfo (
    Id int NOT NULL PRIMARY KEY,
    Name nvarchar(255) NULL,
    TypeName nvarchar(255) NULL
);

CREATE TABLE RoleInfo (
    Id int NOT NULL PRIMARY KEY,
    Type int NULL,
    Description nvarchar(255) NULL,
    MinAgeNext int NULL,
    MaxAgeNext int NULL
);

CREATE TABLE CategoryInfo (
    Id nvarchar(255) NOT NULL PRIMARY KEY,
    Description nvarchar(255) NULL,
    IncludeGS bit NULL,
    Provider int NULL,
    BusinessCode nvarchar(255) NULL,
    ProductCode nvarchar(255) NULL,
    Territory nvarchar(255) NULL,
    SubType int NULL,
    SkipParties bit NULL,
    CanLoad bit NULL,
    Interop bit NULL,
    QuoteType int NULL,
    Parameter int NULL,
    InfoId int NULL,
    Hidden bit NULL,
    ClassName nvarchar(255) NULL,
    RequireStartDate bit NULL,
    MenuNoteText nvarchar(255) NULL
);

CREATE TABLE StopOrderInfo (
    Id nvarchar(255) NOT NULL PRIMARY KEY,
    StopOrderCode nvarchar(255) NULL,
    Territory nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    Levy int NULL,
    GovernmentIndicator bit NULL
);

CREATE TABLE RemunerationInfo (
    Id int NOT NULL PRIMARY KEY,
    Code nvarchar(255) NULL,
    Criteria int NULL,
    DisplayType nvarchar(255) NULL,
    Trail bit NULL,
    DefaultStandard bit NULL,
    StateStandard int NULL
);

CREATE TABLE CoreFundInfo (
    Id int NOT NULL PRIMARY KEY,
    ILBDCode nvarchar(255) NULL,
    JSECode nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    BuySellRate decimal(19,5) NULL,
    AssetManagementFee decimal(19,5) NULL,
    UnderlyingFOFFee decimal(19,5) NULL,
    TotalExpenseRatio decimal(19,5) NULL,
    ExcludeForCompany bit NULL,
    InternationalFund bit NULL,
    PIGSCompliant bit NULL,
    PIGSModel int NULL,
    Class nvarchar(255) NULL,
    FundType nvarchar(255) NULL,
    GuaranteedType int NULL,
    Territory nvarchar(255) NULL,
    FactSheetURL nvarchar(255) NULL,
    ShowMessage nvarchar(255) NULL,
    Term int NULL,
    PortfolioDate datetime NULL,
    ExcludeForPortfolioTool bit NULL,
    ShowIMLs bit NULL,
    RiskCategory int NULL,
    TransactionCost decimal(19,5) NULL,
    Rebate decimal(19,5) NULL
);

CREATE TABLE BrandInfo (
    Id int NOT NULL PRIMARY KEY,
    Type nvarchar(255) NULL,
    NameEnglish nvarchar(255) NULL,
    NameAfrikaans nvarchar(255) NULL,
    Assembly nvarchar(255) NULL,
    WizardResource nvarchar(255) NULL
);

CREATE TABLE RemunerationAgreementInfo (
    Id int NOT NULL PRIMARY KEY,
    Description nvarchar(255) NULL,
    DefaultPercent decimal(19,5) NULL,
    MinimumPercent decimal(19,5) NULL,
    MaximumPercent decimal(19,5) NULL,
    NumberOfDecimals int NULL,
    VATIncluded bit NULL,
    CalculatedPercentageBase decimal(19,5) NULL,
    InfoId int NULL REFERENCES RemunerationInfo (Id)
);

CREATE TABLE MarketingCategoryInfo (
    Id int NOT NULL PRIMARY KEY,
    DisplayOrder int NULL,
    NameEnglish nvarchar(255) NULL,
    NameAfrikaans nvarchar(255) NULL
);

CREATE TABLE MarketingSubCategoryInfo (
    Id int NOT NULL PRIMARY KEY,
    DisplayOrder int NULL,
    NameEnglish nvarchar(255) NULL,
    NameAfrikaans nvarchar(255) NULL,
    MarketingCategoryId int NULL REFERENCES MarketingCategoryInfo (Id)
);

CREATE TABLE ContractGroupFundInfo (
    Id int NOT NULL PRIMARY KEY,
    CoreFundId int NULL REFERENCES CoreFundInfo (Id),
    ContractGroup int NULL,
    AllowAsGuarantee bit NULL,
    AllowWithdrawal bit NULL,
    Elite bit NULL,
    ExclusiveAllIn bit NULL,
    RetirementFund bit NULL,
    Matador bit NULL,
    GuaranteeRate decimal(19,5) NULL,
    MinRecurringPaymentAmount decimal(19,5) NULL,
    MinSinglePaymentAmount decimal(19,5) NULL,
    OpenArchitectureFee decimal(19,5) NULL,
    TrustRate decimal(19,5) NULL,
    Status int NULL,
    GreenFund bit NULL,
    MarketingSubCategoryId int NULL REFERENCES MarketingSubCategoryInfo (Id)
);

CREATE TABLE AgreementInfo (
    Id int NOT NULL PRIMARY KEY,
    ClassName nvarchar(255) NOT NULL,
    Type int NULL,
    Description nvarchar(255) NULL,
    PaymentNameEnglish nvarchar(255) NULL,
    PaymentNameAfrikaans nvarchar(255) NULL,
    DefaultIncluded bit NULL,
    StateIncluded int NULL,
    MinPayment decimal(19,5) NULL,
    MinPaymentExistingFundValue decimal(19,5) NULL,
    ApplyMinPaymentIfMultiplePayments bit NULL,
    MinPaymentNotFixedBondsOnly decimal(19,5) NULL,
    MaxPaymentDebitOrder decimal(19,5) NULL,
    DefaultPayment decimal(19,5) NULL,
    MaxFundsAllowed int NULL,
    DefaultPaymentMethod nvarchar(255) NULL,
    StatePaymentMethod int NULL,
    ShowDebitOrderInfoTip bit NULL,
    DefaultPhaseIn nvarchar(255) NULL,
    StatePhaseIn int NULL,
    DefaultPIGS bit NULL,
    StatePIGS int NULL,
    PIGSForexApplicable bit NULL,
    StateAssetAllocationEllipse int NULL,
    StateAssetAllocationGraph int NULL,
    IMLSApplicable bit NULL,
    PaymentDecimals int NULL,
    FundSplitDecimals int NULL,
    PaymentTextEnglish nvarchar(255) NULL,
    PaymentTextAfrikaans nvarchar(255) NULL,
    DateOfEntryTextEnglish nvarchar(255) NULL,
    DateOfEntryTextAfrikaans nvarchar(255) NULL,
    ShowVATNote bit NULL,
    VATNoteTextEnglish nvarchar(255) NULL,
    VATNoteTextAfrikaans nvarchar(255) NULL,
    ShowAdviserFeeNote bit NULL,
    ShowPaymentAmountNote bit NULL,
    PaymentAmountNoteEnglish nvarchar(255) NULL,
    PaymentAmountNoteAfrikaans nvarchar(255) NULL,
    MinFundSplit decimal(19,5) NULL,
    DisplayOrder int NULL,
    DefaultFundId int NULL,
    StateFundAmountInGrid int NULL,
    StateReg28Text int NULL,
    ShowStandardFundsNote bit NULL,
    DefaultConsolidation bit NULL,
    StateConsolidation int NULL,
    DefaultTransfer bit NULL,
    StateTransfer int NULL,
    Active bit NULL,
    EducationInflationApplicable bit NULL,
    StateCPI int NULL,
    MinStartDateStrategy nvarchar(255) NULL,
    MaxStartDateStrategy nvarchar(255) NULL,
    DefaultStartDateStrategy nvarchar(255) NULL,
    RemunerationStrategy nvarchar(255) NULL,
    MinPaymentStrategy nvarchar(255) NULL,
    MaxPaymentStrategy nvarchar(255) NULL,
    DefaultFrequency int NULL,
    PremiumIncreaseRateTextEnglish nvarchar(255) NULL,
    PremiumIncreaseRateTextAfrikaans nvarchar(255) NULL,
    DefaultPremiumIncreaseRate decimal(19,5) NULL,
    MinPremiumIncreaseRate decimal(19,5) NULL,
    MaxPremiumIncreaseRate decimal(19,5) NULL,
    PremiumIncreaseRateDecimals int NULL,
    PremiumIncreaseDateTextEnglish nvarchar(255) NULL,
    PremiumIncreaseDateTextAfrikaans nvarchar(255) NULL,
    PremiumIncreaseMonthTextEnglish nvarchar(255) NULL,
    PremiumIncreaseMonthTextAfrikaans nvarchar(255) NULL,
    PremiumIncreaseWithCPI bit NULL,
    PremiumIncreaseWithMonth bit NULL,
    PremiumIncreaseWithOnAnniversary bit NULL,
    DefaultPremiumIncreaseOnAnniversary bit NULL,
    PremiumIncreaseOnAnniversaryTextEnglish nvarchar(255) NULL,
    PremiumIncreaseOnAnniversaryTextAfrikaans nvarchar(255) NULL,
    DefaultIllustrativeTerm int NULL,
    MinIllustrativeTerm int NULL,
    MaxIllustrativeTerm int NULL,
    StateIllustrativeTerm int NULL,
    PremiumIncreaseWithEduInflation bit NULL,
    AllowedPremiumIncreaseStrategy nvarchar(255) NULL,
    DefaultTransferType nvarchar(255) NULL,
    StateTransferType int NULL,
    StateFlexiPolicyNumber int NULL,
    StateSection54 int NULL,
    StatePolicyNumberCheckDigit int NULL,
    StateCurrentYearContributions int NULL,
    StateProviderName int NULL,
    StateProductName int NULL,
    StateOnBehalfOfMinor int NULL,
    StateCPNote int NULL
);

CREATE TABLE ProductInfo (
    Id int NOT NULL PRIMARY KEY,
    ClassName nvarchar(255) NOT NULL,
    Type nvarchar(255) NULL,
    ProductCode nvarchar(255) NULL,
    NameEnglish nvarchar(255) NULL,
    NameAfrikaans nvarchar(255) NULL,
    Territory nvarchar(255) NULL,
    DefaultIncluded bit NULL,
    StateIncluded int NULL,
    StateAdminFeeDiscounts int NULL,
    SubCategory nvarchar(255) NULL,
    DisplayOrder int NULL,
    RoleTextEnglish nvarchar(255) NULL,
    RoleTextAfrikaans nvarchar(255) NULL,
    OneAgreementIncludedTextEnglish nvarchar(255) NULL,
    OneAgreementIncludedTextAfrikaans nvarchar(255) NULL,
    StateReasonForProduct int NULL,
    AllowMultipleRoles bit NULL,
    AtLeastOneProductRoleRequired bit NULL,
    MenuNoteText nvarchar(255) NULL,
    ProductGroup int NULL,
    CMADetailsApplicable bit NULL,
    Active bit NULL,
    AdminFeeDiscountsStrategy nvarchar(255) NULL,
    Description nvarchar(255) NULL,
    DefaultSourceOfMoney nvarchar(255) NULL,
    StateSourceOfMoney int NULL,
    StateRetirementAge int NULL,
    DefaultCMATopUpMonth nvarchar(255) NULL,
    StateCMATopUpMonth int NULL,
    DefaultFundRedistribution nvarchar(255) NULL,
    StateFundRedistribution int NULL,
    StateExistingEldaLixPlan int NULL,
    MinHealthLoading decimal(19,5) NULL,
    MaxHealthLoading decimal(19,5) NULL,
    MinCoverLoading decimal(19,5) NULL,
    MaxCoverLoading decimal(19,5) NULL,
    AcceleratorsAllowed bit NULL,
    LoadingsAllowed bit NULL,
    StateWaitingPeriod int NULL,
    StateClaimPayment int NULL,
    StateReasonForCover int NULL,
    StateConformingPolicy int NULL,
    StateCoverStyle int NULL,
    StatePremiumIncrease int NULL,
    StateGuaranteedTerm int NULL,
    StateFrequency int NULL
);

CREATE TABLE FundAgreementInfo (
    Id int NOT NULL PRIMARY KEY,
    ContractGroupFundInfoId int NULL REFERENCES ContractGroupFundInfo (Id),
    Active bit NULL,
    AgreementInfoId int NULL REFERENCES AgreementInfo (Id)
);

CREATE TABLE ProductCombinationInfo (
    Id int NOT NULL PRIMARY KEY,
    CombinedProductId int NULL REFERENCES ProductInfo (Id),
    AllowMultiples bit NULL,
    ProductInfoId int NULL REFERENCES ProductInfo (Id)
);

CREATE TABLE ProductLinkInfo (
    Id int NOT NULL PRIMARY KEY,
    ProductInfoId int NULL REFERENCES ProductInfo (Id),
    Type int NULL,
    ExcludedProducts nvarchar(255) NULL,
    DisplayOrder int NULL,
    ParentProductInfoId int NULL REFERENCES ProductInfo (Id)
);

CREATE TABLE ContractInfo (
    Id int NOT NULL PRIMARY KEY,
    ClassName nvarchar(255) NOT NULL,
    BrandId int NULL REFERENCES BrandInfo (Id),
    Territory nvarchar(255) NULL,
    Type nvarchar(255) NULL,
    Description nvarchar(255) NULL,
    DefaultInclude bit NULL,
    StateInclude int NULL,
    StateExistingContractNumber int NULL,
    StateProposalNumber int NULL,
    StateExistingFundValue int NULL,
    ExistingFundValueTextEnglish nvarchar(255) NULL,
    ExistingFundValueTextAfrikaans nvarchar(255) NULL,
    StateFlexibleAUM int NULL,
    StateRegularAUM int NULL,
    AllowMultipleProducts bit NULL,
    AllowPerson bit NULL,
    AllowInstitution bit NULL,
    AllowExportToFinalisor bit NULL,
    AtLeastOneContractingPartyRequired bit NULL,
    AllowMultipleContractingParties bit NULL,
    ProductRoleEqualsContractRole bit NULL,
    RetirementAgeRuleApplicable bit NULL,
    MinRetirementAgeLast int NULL,
    MaxRetirementAgeLast int NULL,
    RoleTextEnglish nvarchar(255) NULL,
    RoleTextAfrikaans nvarchar(255) NULL,
    DomainNameEnglish nvarchar(255) NULL,
    DomainNameAfrikaans nvarchar(255) NULL,
    DomainSubNameEnglish nvarchar(255) NULL,
    DomainSubNameAfrikaans nvarchar(255) NULL,
    LowProjectionRate decimal(19,5) NULL,
    HighProjectionRate decimal(19,5) NULL,
    FinalisorCode nvarchar(255) NULL,
    ContractNoteText nvarchar(255) NULL,
    ExistingContractBrandText nvarchar(255) NULL,
    ShowInfoTip bit NULL,
    InfoTipFileName nvarchar(255) NULL,
    StateProposalNumberCheckDigit int NULL
);

CREATE TABLE DataBlob (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Data varbinary(max) NULL
);

CREATE TABLE WorkItem (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    WorkItemType nvarchar(255) NOT NULL,
    FreezeCode nvarchar(255) NULL,
    VersionNumber nvarchar(255) NULL,
    CanLoad bit NULL,
    State nvarchar(255) NULL,
    PrimaryPartyId uniqueidentifier NULL REFERENCES Party (Id),
    Description nvarchar(255) NULL,
    WorkNumber int NULL,
    PrimaryIntermediaryId uniqueidentifier NULL REFERENCES Intermediary (Id),
    CategoryId nvarchar(255) NULL REFERENCES CategoryInfo (Id),
    SaveDate datetime NULL,
    ValidityDate datetime NULL,
    ProposalNo nvarchar(255) NULL,
    DataId uniqueidentifier NULL REFERENCES DataBlob (Id),
    VersionNo int NULL,
    UserMode int NULL,
    GenData nvarchar(255) NULL,
    OriginalDataId uniqueidentifier NULL REFERENCES DataBlob (Id),
    MessagesId uniqueidentifier NULL REFERENCES DataBlob (Id),
    NodeDataId uniqueidentifier NULL REFERENCES DataBlob (Id)
);

CREATE TABLE Submission (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    State nvarchar(255) NULL,
    QueuedDate datetime NULL,
    SentDate datetime NULL,
    ErrorMessage nvarchar(255) NULL,
    WorkItemId uniqueidentifier NULL REFERENCES WorkItem (Id)
);

CREATE TABLE Report (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Description nvarchar(255) NULL,
    Type int NULL,
    DataId uniqueidentifier NULL REFERENCES DataBlob (Id),
    WorkItemId uniqueidentifier NULL REFERENCES WorkItem (Id)
);

CREATE TABLE ArchiveData (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Type nvarchar(255) NULL,
    DataId uniqueidentifier NULL REFERENCES DataBlob (Id),
    WorkItemId uniqueidentifier NULL REFERENCES WorkItem (Id)
);

CREATE TABLE Contract (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    ContractType nvarchar(255) NOT NULL,
    Included bit NULL,
    ExistingContractNumber nvarchar(255) NULL,
    ExistingContractNumberSelected bit NULL,
    ProposalNumber nvarchar(255) NULL,
    ProposalNumberCheckDigit nvarchar(255) NULL,
    ProposalNumberSelected bit NULL,
    ExistingFundValue decimal(19,5) NULL,
    InfoId int NULL REFERENCES ContractInfo (Id),
    Name nvarchar(255) NULL,
    UniqueId nvarchar(255) NULL,
    AdviceContractId int NULL,
    FlexibleAUM decimal(19,5) NULL,
    FlexibleAUMApplicable bit NULL,
    RegularAUM decimal(19,5) NULL,
    RegularAUMApplicable bit NULL,
    StopOrderCompanyId nvarchar(255) NULL REFERENCES StopOrderInfo (Id),
    CommissionPaymentOption int NULL,
    CommissionUpfrontPercentage decimal(19,5) NULL,
    CommissionAsAndWhenPercentage decimal(19,5) NULL,
    CommissionAsAndWhenPaidOver int NULL,
    WorkItemId uniqueidentifier NULL REFERENCES WorkItem (Id),
    ProposedWorkItemId uniqueidentifier NULL REFERENCES WorkItem (Id)
);

CREATE TABLE Product (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    ProductType nvarchar(255) NOT NULL,
    Included bit NULL,
    ApplyAdminFeeDiscounts bit NULL,
    ReasonForProduct nvarchar(255) NULL,
    InfoId int NULL REFERENCES ProductInfo (Id),
    Instance int NULL,
    ToggleAdviceProductRecommendation bit NULL,
    PaymentValue decimal(19,5) NULL,
    PaymentMethod nvarchar(255) NULL,
    SourceOfMoney nvarchar(255) NULL,
    CMATopUpMonth nvarchar(255) NULL,
    FundRedistribution nvarchar(255) NULL,
    CalculatedMaxOutLS bit NULL,
    CalculatedMaxOutSch bit NULL,
    CalculatedLSInvestmentAmt decimal(19,5) NULL,
    CalculatedSchInvestmentAmt decimal(19,5) NULL,
    CalculatedMaxedLSInvestmentAmt decimal(19,5) NULL,
    CalculatedMaxedSchInvestmentAmt decimal(19,5) NULL,
    CalculatedOverflowLSInvestmentAmt decimal(19,5) NULL,
    CalculatedOverflowSchInvestmentAmt decimal(19,5) NULL,
    MaxedOut bit NULL,
    HasExistingEldaLixPlan bit NULL,
    RetirementAge int NULL,
    AdviceID nvarchar(255) NULL,
    CoverAmount decimal(19,5) NULL,
    CoverIncrease nvarchar(255) NULL,
    CoverStyle nvarchar(255) NULL,
    GuaranteedTerm int NULL,
    CeaseAgeInput int NULL,
    CoverInputTerm int NULL,
    WaitingPeriod nvarchar(255) NULL,
    ClaimPayment nvarchar(255) NULL,
    Tapered bit NULL,
    ReasonForCover nvarchar(255) NULL,
    ConformingPolicy bit NULL,
    HealthLoading decimal(19,5) NULL,
    CoverLoading decimal(19,5) NULL,
    Premium decimal(19,5) NULL,
    ContractId uniqueidentifier NULL REFERENCES Contract (Id)
);

CREATE TABLE ProductLink (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    ProductId uniqueidentifier NULL REFERENCES Product (Id),
    InfoId int NULL REFERENCES ProductLinkInfo (Id),
    Type int NULL,
    ParentProductId uniqueidentifier NULL REFERENCES Product (Id)
);

CREATE TABLE Agreement (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    AgreementType nvarchar(255) NOT NULL,
    Included bit NULL,
    Payment decimal(19,5) NULL,
    NettPayment decimal(19,5) NULL,
    DateOfEntry datetime NULL,
    PaymentMethod nvarchar(255) NULL,
    PhaseIn nvarchar(255) NULL,
    ApplyPIGS bit NULL,
    InfoId int NULL REFERENCES AgreementInfo (Id),
    Consolidation bit NULL,
    Transfer bit NULL,
    TransferAmount decimal(19,5) NULL,
    PolicyNumber nvarchar(255) NULL,
    PolicyNumberCheckDigit nvarchar(255) NULL,
    TransferType nvarchar(255) NULL,
    Section54Liquidity bit NULL,
    Section54Restriction bit NULL,
    NoErrorIcon bit NULL,
    CurrentYearContribution decimal(19,5) NULL,
    ProviderName nvarchar(255) NULL,
    ProviderNameOther nvarchar(255) NULL,
    ProductName nvarchar(255) NULL,
    OnBehalfOfMinor nvarchar(255) NULL,
    PremiumIncrease nvarchar(255) NULL,
    PremiumIncreaseRate decimal(19,5) NULL,
    IllustrativeTerm int NULL,
    PremiumIncreaseDate datetime NULL,
    PremiumIncreaseOnAnniversary bit NULL,
    Frequency int NULL,
    StopOrderCompanyId nvarchar(255) NULL REFERENCES StopOrderInfo (Id),
    EducationInflation bit NULL,
    ProductId uniqueidentifier NULL REFERENCES Product (Id)
);

CREATE TABLE Fund (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Split decimal(19,5) NULL,
    Amount decimal(19,5) NULL,
    InfoId int NULL REFERENCES FundAgreementInfo (Id),
    MinimumSplit decimal(19,5) NULL,
    AgreementId uniqueidentifier NULL REFERENCES Agreement (Id)
);

CREATE TABLE Remuneration (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Included bit NULL,
    RemunerationAgreementInfoId int NULL REFERENCES RemunerationAgreementInfo (Id),
    Percentage decimal(19,5) NULL,
    CalculatedPercentage decimal(19,5) NULL,
    Standard bit NULL,
    FinancialPlanningFee decimal(19,5) NULL,
    FPFPremiumOption bit NULL,
    AgreementId uniqueidentifier NULL REFERENCES Agreement (Id)
);

CREATE TABLE Role (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    RoleType nvarchar(255) NOT NULL,
    PartyId uniqueidentifier NULL REFERENCES Party (Id),
    InfoId int NULL REFERENCES RoleInfo (Id),
    PrevDateOfBirth datetime NULL,
    PrevGender nvarchar(255) NULL,
    RequireOverheads bit NULL,
    RequireValuation bit NULL,
    BusinessValue decimal(19,5) NULL,
    BusinessOverheadsTotal decimal(19,5) NULL,
    DeathCoverPercentage decimal(19,5) NULL,
    ReplacedCPId uniqueidentifier NULL REFERENCES Party (Id),
    OriginalCP bit NULL,
    ContractId uniqueidentifier NULL REFERENCES Contract (Id),
    ProductId uniqueidentifier NULL REFERENCES Product (Id)
);

CREATE TABLE CoreFundInfoRemuneration (
    CoreFundInfoId int NOT NULL REFERENCES CoreFundInfo (Id),
    RemunerationCode nvarchar(255) NOT NULL,
    PRIMARY KEY (CoreFundInfoId, RemunerationCode)
);

CREATE TABLE ContractGroupFundInfoCode (
    ContractGroupFundInfoId int NOT NULL REFERENCES ContractGroupFundInfo (Id),
    Code nvarchar(255) NOT NULL,
    PRIMARY KEY (ContractGroupFundInfoId, Code)
);

CREATE TABLE AgreementInfoRemuneration (
    AgreementInfoId int NOT NULL REFERENCES AgreementInfo (Id),
    RemunerationAgreementInfoId int NOT NULL REFERENCES RemunerationAgreementInfo (Id),
    PRIMARY KEY (AgreementInfoId, RemunerationAgreementInfoId)
);

CREATE TABLE AgreementInfoPaymentMethod (
    AgreementInfoId int NOT NULL REFERENCES AgreementInfo (Id),
    PaymentMethod nvarchar(255) NOT NULL,
    PRIMARY KEY (AgreementInfoId, PaymentMethod)
);

CREATE TABLE AgreementInfoPhaseIn (
    AgreementInfoId int NOT NULL REFERENCES AgreementInfo (Id),
    PhaseIn nvarchar(255) NOT NULL,
    PRIMARY KEY (AgreementInfoId, PhaseIn)
);

CREATE TABLE AgreementInfoStep (
    AgreementInfoId int NOT NULL REFERENCES AgreementInfo (Id),
    StepInfoId int NOT NULL REFERENCES StepInfo (Id),
    PRIMARY KEY (AgreementInfoId, StepInfoId)
);

CREATE TABLE AgreementInfoFrequency (
    AgreementInfoId int NOT NULL REFERENCES AgreementInfo (Id),
    Frequency int NOT NULL,
    PRIMARY KEY (AgreementInfoId, Frequency)
);

CREATE TABLE AgreementInfoPremiumIncrease (
    AgreementInfoId int NOT NULL REFERENCES AgreementInfo (Id),
    PremiumIncrease nvarchar(255) NOT NULL,
    PRIMARY KEY (AgreementInfoId, PremiumIncrease)
);

CREATE TABLE ProductInfoAgreement (
    ProductInfoId int NOT NULL REFERENCES ProductInfo (Id),
    AgreementInfoId int NOT NULL REFERENCES AgreementInfo (Id),
    PRIMARY KEY (ProductInfoId, AgreementInfoId)
);

CREATE TABLE ProductInfoRole (
    ProductInfoId int NOT NULL REFERENCES ProductInfo (Id),
    RoleInfoId int NOT NULL REFERENCES RoleInfo (Id),
    PRIMARY KEY (ProductInfoId, RoleInfoId)
);

CREATE TABLE ProductInfoStep (
    ProductInfoId int NOT NULL REFERENCES ProductInfo (Id),
    StepInfoId int NOT NULL REFERENCES StepInfo (Id),
    PRIMARY KEY (ProductInfoId, StepInfoId)
);

CREATE TABLE ProductInfoSourceOfMoney (
    ProductInfoId int NOT NULL REFERENCES ProductInfo (Id),
    SourceOfMoney nvarchar(255) NOT NULL,
    PRIMARY KEY (ProductInfoId, SourceOfMoney)
);

CREATE TABLE ProductInfoCMATopUpMonth (
    ProductInfoId int NOT NULL REFERENCES ProductInfo (Id),
    CMATopUpMonth nvarchar(255) NOT NULL,
    PRIMARY KEY (ProductInfoId, CMATopUpMonth)
);

CREATE TABLE ProductInfoFundRedistribution (
    ProductInfoId int NOT NULL REFERENCES ProductInfo (Id),
    FundRedistribution nvarchar(255) NOT NULL,
    PRIMARY KEY (ProductInfoId, FundRedistribution)
);

CREATE TABLE ContractInfoRole (
    ContractInfoId int NOT NULL REFERENCES ContractInfo (Id),
    RoleInfoId int NOT NULL REFERENCES RoleInfo (Id),
    PRIMARY KEY (ContractInfoId, RoleInfoId)
);

CREATE TABLE ContractInfoProduct (
    ContractInfoId int NOT NULL REFERENCES ContractInfo (Id),
    ProductInfoId int NOT NULL REFERENCES ProductInfo (Id),
    PRIMARY KEY (ContractInfoId, ProductInfoId)
);

CREATE TABLE ContractInfoReport (
    ContractInfoId int NOT NULL REFERENCES ContractInfo (Id),
    ReportInfoId int NOT NULL REFERENCES ReportInfo (Id),
    PRIMARY KEY (ContractInfoId, ReportInfoId)
);

CREATE TABLE ContractInfoStep (
    ContractInfoId int NOT NULL REFERENCES ContractInfo (Id),
    StepInfoId int NOT NULL REFERENCES StepInfo (Id),
    PRIMARY KEY (ContractInfoId, StepInfoId)
);

CREATE TABLE WorkItemParty (
    WorkItemId uniqueidentifier NOT NULL REFERENCES WorkItem (Id),
    PartyId uniqueidentifier NOT NULL REFERENCES Party (Id),
    PRIMARY KEY (WorkItemId, PartyId)
);

CREATE TABLE WorkItemIntermediary (
    WorkItemId uniqueidentifier NOT NULL REFERENCES WorkItem (Id),
    IntermediaryId uniqueidentifier NOT NULL REFERENCES Intermediary (Id),
    PRIMARY KEY (WorkItemId, IntermediaryId)
);

CREATE TABLE IndexBenchmarkHistory (
    Id datetime NOT NULL PRIMARY KEY,
    Date datetime NULL,
    SAMoneyMarketPerc decimal(19,5) NULL,
    SAFixedInterestPerc decimal(19,5) NULL,
    SAEquityPerc decimal(19,5) NULL,
    SAPropPerc decimal(19,5) NULL,
    ForeignEquityPerc decimal(19,5) NULL,
    ForeignAAFIPerc decimal(19,5) NULL,
    CPI decimal(19,5) NULL
);

CREATE TABLE JSETotalReturn (
    Id int NOT NULL PRIMARY KEY,
    High decimal(19,5) NULL,
    Average decimal(19,5) NULL,
    Low decimal(19,5) NULL
);

CREATE TABLE WithdrawalInfo (
    Id int NOT NULL PRIMARY KEY,
    ClassType nvarchar(255) NULL,
    Type int NULL,
    Description nvarchar(255) NULL,
    DomainNameEnglish nvarchar(255) NULL,
    DomainNameAfrikaans nvarchar(255) NULL,
    ErrMsgTxtEnglish nvarchar(255) NULL,
    ErrMsgTxtAfrikaans nvarchar(255) NULL,
    DefaultIncluded bit NULL,
    DefaultFrequency int NULL,
    DefaultCMA bit NULL,
    MinPerc decimal(19,5) NULL,
    MaxPerc decimal(19,5) NULL,
    MinMonthlyAmount decimal(19,5) NULL,
    PercentageDecimals int NULL,
    AmountDecimals int NULL,
    FundSplitDecimals int NULL,
    FundAmountDecimals int NULL,
    AllowFundAmountAllocation bit NULL,
    FundDefaultIncluded bit NULL,
    DefaultWithdrawalDateStrategy nvarchar(255) NULL,
    MinWithdrawalDateStrategy nvarchar(255) NULL,
    MaxWithdrawalDateStrategy nvarchar(255) NULL,
    StateJointLife int NULL,
    StateSafeIncome int NULL,
    StateFundAllocationType int NULL,
    InfoTipFileName nvarchar(255) NULL,
    ShowInfoTips bit NULL,
    DefaultMode nvarchar(255) NULL,
    DefaultAllocationType nvarchar(255) NULL,
    DefaultFundAllocationType nvarchar(255) NULL
);

CREATE TABLE WithdrawalInfoFrequency (
    WithdrawalInfoId int NOT NULL REFERENCES WithdrawalInfo (Id),
    Frequency int NOT NULL,
    PRIMARY KEY (WithdrawalInfoId, Frequency)
);

CREATE TABLE WithdrawalInfoMode (
    WithdrawalInfoId int NOT NULL REFERENCES WithdrawalInfo (Id),
    Mode nvarchar(255) NOT NULL,
    PRIMARY KEY (WithdrawalInfoId, Mode)
);

CREATE TABLE WithdrawalInfoFundAllocationType (
    WithdrawalInfoId int NOT NULL REFERENCES WithdrawalInfo (Id),
    FundAllocationType nvarchar(255) NOT NULL,
    PRIMARY KEY (WithdrawalInfoId, FundAllocationType)
);

CREATE TABLE WithdrawalInfoStep (
    WithdrawalInfoId int NOT NULL REFERENCES WithdrawalInfo (Id),
    StepInfoId int NOT NULL REFERENCES StepInfo (Id),
    PRIMARY KEY (WithdrawalInfoId, StepInfoId)
);

CREATE TABLE ProductInfoWithdrawal (
    ProductInfoId int NOT NULL REFERENCES ProductInfo (Id),
    WithdrawalInfoId int NOT NULL REFERENCES WithdrawalInfo (Id),
    PRIMARY KEY (ProductInfoId, WithdrawalInfoId)
);

CREATE TABLE Withdrawal (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    WithdrawalType nvarchar(255) NOT NULL,
    InfoId int NULL REFERENCES WithdrawalInfo (Id),
    Included bit NULL,
    StartDate datetime NULL,
    WithdrawalFrequency int NULL,
    Amount decimal(19,5) NULL,
    Percentage decimal(19,5) NULL,
    Mode nvarchar(255) NULL,
    AllocationType nvarchar(255) NULL,
    UseCMA bit NULL,
    FundAllocationType nvarchar(255) NULL,
    ProductId uniqueidentifier NULL REFERENCES Product (Id)
);

CREATE TABLE FundWithdrawal (
    WithdrawalId uniqueidentifier NOT NULL REFERENCES Withdrawal (Id),
    FundId uniqueidentifier NULL REFERENCES Fund (Id),
    Included bit NULL,
    Split decimal(19,5) NULL,
    Amount decimal(19,5) NULL,
    MinimumSplit decimal(19,5) NULL
);
