-- Tables of the business risk advice of a work item (043 Domain.Work Advice, 014 Domain.RiskAdvice), as their
-- NHibernate mappings (*.hbm.xml beside the classes) use them. The *Info tables hold reference data (read only);
-- reference objects of the XML lists are stored by their code, enums as int, strategies by their name in the
-- container. This script runs before the other version-0 scripts (they run in name order), so the columns naming
-- their rows (work items, roles, parties, agreements, contract, product and report infos) carry no REFERENCES.

CREATE TABLE AdviceItemInfo (
    Id int NOT NULL PRIMARY KEY,
    Type int NULL,
    Territory nvarchar(255) NULL,
    NameEnglish nvarchar(255) NULL,
    NameAfrikaans nvarchar(255) NULL,
    ScreenNameEnglish nvarchar(255) NULL,
    ScreenNameAfrikaans nvarchar(255) NULL,
    Assembly nvarchar(255) NULL,
    WizardResource nvarchar(255) NULL,
    AtLeastOneAdviceClientRequired bit NULL,
    AllowMultipleAdviceClients bit NULL,
    AllowPerson bit NULL,
    AllowInstitution bit NULL
);

CREATE TABLE RecommendationInfo (
    Id int NOT NULL PRIMARY KEY,
    ClassName nvarchar(255) NOT NULL,
    AssignPreferencesToProductStrategy nvarchar(255) NULL,
    Type nvarchar(255) NULL,
    InfoDescription nvarchar(255) NULL,
    RecommendationType int NULL,
    DescriptionEnglish nvarchar(255) NULL,
    DescriptionAfrikaans nvarchar(255) NULL,
    ShortDescriptionEnglish nvarchar(255) NULL,
    ShortDescriptionAfrikaans nvarchar(255) NULL,
    Required bit NULL,
    DefaultIncluded bit NULL,
    Sequence int NULL
);

CREATE TABLE RecommendationLinkInfo (
    Id int NOT NULL PRIMARY KEY,
    RecommendationInfoId int NULL REFERENCES RecommendationInfo (Id),
    ContractInfoId int NULL,
    ProductInfoId int NULL,
    ProductLinkInfoId int NULL,
    AgreementInfoId int NULL,
    Active bit NULL
);

CREATE TABLE RationaleOptionInfo (
    Id int NOT NULL PRIMARY KEY,
    DisplayOrder int NULL,
    DescriptionEnglish nvarchar(255) NULL,
    DescriptionAfrikaans nvarchar(255) NULL
);

CREATE TABLE RationaleInfo (
    Id int NOT NULL PRIMARY KEY,
    Reason nvarchar(255) NULL,
    AgreementInfoId int NULL
);

CREATE TABLE RationaleInfoOption (
    RationaleInfoId int NOT NULL REFERENCES RationaleInfo (Id),
    RationaleOptionInfoId int NOT NULL REFERENCES RationaleOptionInfo (Id),
    PRIMARY KEY (RationaleInfoId, RationaleOptionInfoId)
);

-- The needs; ClassName RiskNeedInfo rows fill the risk columns (014 RiskNeedInfo).
CREATE TABLE NeedInfo (
    Id int NOT NULL PRIMARY KEY,
    ClassName nvarchar(255) NOT NULL,
    InfoType nvarchar(255) NULL,
    DisplayOrder int NULL,
    Description nvarchar(255) NULL,
    SelectedDescription nvarchar(255) NULL,
    AllowMultipleNeeds bit NULL,
    StateRecommendations int NULL,
    AllowNaturalBusinessEntity bit NULL,
    RationaleReason nvarchar(255) NULL,
    RequireBusinessValuation bit NULL,
    RequireBusinessOverheads bit NULL,
    DefaultSolutionStructure nvarchar(255) NULL,
    StateSolutionStructure int NULL,
    DefaultCoverStyle nvarchar(255) NULL,
    StateCoverStyle int NULL,
    DefaultCoverIncrease nvarchar(255) NULL,
    DefaultPremiumIncrease nvarchar(255) NULL,
    StatePremiumIncrease int NULL,
    DefaultGuaranteedTerm nvarchar(255) NULL,
    DefaultConforming bit NULL,
    StateConforming int NULL,
    DefaultSplitOwnershipEqually bit NULL,
    StateOwnershipQuestion int NULL,
    ReasonForCover nvarchar(255) NULL,
    ParticipantInfoTipName nvarchar(255) NULL,
    ParticipantGridName nvarchar(255) NULL,
    ParticipantDescription nvarchar(255) NULL,
    ParticipantDescriptionSingular nvarchar(255) NULL,
    ParticipantPercentageDescription nvarchar(255) NULL,
    StateParticipantPercentageShare int NULL,
    ParticipantPercSplitsEqualHundred bit NULL,
    ParticipantPercSplitsLessThanHundred bit NULL,
    ParticipantPercentageShareDecimals int NULL,
    StateParticipantEstateDuty int NULL,
    DefaultParticipantEstateDuty bit NULL,
    StateParticipantLoanAmount int NULL,
    StateParticipantSummaryItem int NULL,
    StateParticipantExistingCoverGrid int NULL,
    StateAtLeastOneParticipant int NULL,
    StateReplaceCP int NULL,
    ParticipantRequireMonthlyIncome bit NULL,
    ParticipantMinAge int NULL,
    ParticipantMaxAge int NULL
);

CREATE TABLE NeedInfoReport (
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    ReportInfoId int NOT NULL,
    PRIMARY KEY (NeedInfoId, ReportInfoId)
);

CREATE TABLE NeedInfoRecommendation (
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    RecommendationInfoId int NOT NULL REFERENCES RecommendationInfo (Id),
    PRIMARY KEY (NeedInfoId, RecommendationInfoId)
);

CREATE TABLE NeedInfoRationale (
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    RationaleInfoId int NOT NULL REFERENCES RationaleInfo (Id),
    PRIMARY KEY (NeedInfoId, RationaleInfoId)
);

CREATE TABLE NeedInfoStep (
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    StepInfoId int NOT NULL,
    PRIMARY KEY (NeedInfoId, StepInfoId)
);

CREATE TABLE RiskNeedInfoSolutionStructure (
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    SolutionStructure nvarchar(255) NOT NULL,
    PRIMARY KEY (NeedInfoId, SolutionStructure)
);

CREATE TABLE RiskNeedInfoCoverStyle (
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    CoverStyle nvarchar(255) NOT NULL,
    PRIMARY KEY (NeedInfoId, CoverStyle)
);

CREATE TABLE RiskNeedInfoCoverIncrease (
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    CoverIncrease nvarchar(255) NOT NULL,
    PRIMARY KEY (NeedInfoId, CoverIncrease)
);

CREATE TABLE RiskNeedInfoPremiumIncrease (
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    PremiumIncrease nvarchar(255) NOT NULL,
    PRIMARY KEY (NeedInfoId, PremiumIncrease)
);

CREATE TABLE RiskNeedInfoGuaranteedTerm (
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    GuaranteedTerm nvarchar(255) NOT NULL,
    PRIMARY KEY (NeedInfoId, GuaranteedTerm)
);

CREATE TABLE RiskNeedStrategy (
    Id int NOT NULL PRIMARY KEY,
    NeedInfoId int NULL REFERENCES NeedInfo (Id),
    RecommendationInfoId int NULL REFERENCES RecommendationInfo (Id),
    RequiredCoverAmountStrategy nvarchar(255) NULL
);

CREATE TABLE AdviceItemInfoNeed (
    AdviceItemInfoId int NOT NULL REFERENCES AdviceItemInfo (Id),
    NeedInfoId int NOT NULL REFERENCES NeedInfo (Id),
    PRIMARY KEY (AdviceItemInfoId, NeedInfoId)
);

CREATE TABLE AdviceItemInfoRole (
    AdviceItemInfoId int NOT NULL REFERENCES AdviceItemInfo (Id),
    RoleInfoId int NOT NULL,
    PRIMARY KEY (AdviceItemInfoId, RoleInfoId)
);

CREATE TABLE AdviceItemInfoReport (
    AdviceItemInfoId int NOT NULL REFERENCES AdviceItemInfo (Id),
    ReportInfoId int NOT NULL,
    PRIMARY KEY (AdviceItemInfoId, ReportInfoId)
);

-- The advice of a work item (WorkItem.AdviceCollection) and what it holds.
CREATE TABLE AdviceItem (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    AdviceItemType nvarchar(255) NOT NULL,
    InfoId int NULL REFERENCES AdviceItemInfo (Id),
    DateOfEntry datetime NULL,
    IncludeAllCAPI bit NULL,
    WorkItemId uniqueidentifier NULL
);

CREATE TABLE AdviceItemRole (
    AdviceItemId uniqueidentifier NOT NULL REFERENCES AdviceItem (Id),
    RoleId uniqueidentifier NOT NULL,
    PRIMARY KEY (AdviceItemId, RoleId)
);

CREATE TABLE Need (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    NeedType nvarchar(255) NOT NULL,
    InfoId int NULL REFERENCES NeedInfo (Id),
    RecommendationCreated bit NULL,
    RationalesAccepted bit NULL,
    Messages nvarchar(max) NULL,
    SolutionStructure nvarchar(255) NULL,
    CoverStyle nvarchar(255) NULL,
    CoverIncrease nvarchar(255) NULL,
    PremiumIncrease nvarchar(255) NULL,
    GuaranteedTerm nvarchar(255) NULL,
    Conforming bit NULL,
    SplitOwnershipEqually bit NULL,
    AdviceItemId uniqueidentifier NULL REFERENCES AdviceItem (Id)
);

CREATE TABLE Recommendation (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    RecommendationType nvarchar(255) NOT NULL,
    InfoId int NULL REFERENCES RecommendationInfo (Id),
    AgreementId uniqueidentifier NULL,
    ProposedAgreementId uniqueidentifier NULL,
    Description nvarchar(255) NULL,
    Term int NULL,
    RequiredCover decimal(19,5) NULL,
    CoverComparedToNeed int NULL,
    LifeCoveredId uniqueidentifier NULL,
    ParentRecommendationId uniqueidentifier NULL REFERENCES Recommendation (Id),
    NeedId uniqueidentifier NULL REFERENCES Need (Id)
);

CREATE TABLE RecommendationProductAvailable (
    RecommendationId uniqueidentifier NOT NULL REFERENCES Recommendation (Id),
    RecommendationLinkInfoId int NOT NULL REFERENCES RecommendationLinkInfo (Id)
);

CREATE TABLE SelectedRecommendation (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    InfoId int NULL REFERENCES RecommendationInfo (Id),
    NeedId uniqueidentifier NULL REFERENCES Need (Id)
);

CREATE TABLE Rationale (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    RationaleType nvarchar(255) NOT NULL,
    InfoId int NULL REFERENCES RationaleInfo (Id),
    OtherSelected bit NULL,
    Other nvarchar(255) NULL,
    PartyId uniqueidentifier NULL,
    Grouping nvarchar(255) NULL,
    AgreementId uniqueidentifier NULL,
    NeedId uniqueidentifier NULL REFERENCES Need (Id)
);

CREATE TABLE RationaleOption (
    RationaleId uniqueidentifier NOT NULL REFERENCES Rationale (Id),
    Selected bit NULL,
    InfoId int NULL REFERENCES RationaleOptionInfo (Id)
);

CREATE TABLE Participant (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PartyId uniqueidentifier NULL,
    PercentageShare decimal(19,5) NULL,
    EstateDuty bit NULL,
    LoanAmount decimal(19,5) NULL,
    ReplaceCP bit NULL,
    ReplacementCPId uniqueidentifier NULL,
    NeedId uniqueidentifier NULL REFERENCES Need (Id)
);

CREATE TABLE ExistingCoverItem (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    ContractingPartyId uniqueidentifier NULL,
    LifeCoveredId uniqueidentifier NULL,
    Amount decimal(19,5) NULL,
    NeedId uniqueidentifier NULL REFERENCES Need (Id)
);

CREATE TABLE Loan (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Description nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    Amount decimal(19,5) NULL,
    Term int NULL,
    NeedId uniqueidentifier NULL REFERENCES Need (Id)
);

CREATE TABLE Surety (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PartyId uniqueidentifier NULL,
    Percentage decimal(19,5) NULL,
    ExistingCover decimal(19,5) NULL,
    LoanId uniqueidentifier NULL REFERENCES Loan (Id)
);

CREATE TABLE RequiredCoverItem (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    NeedId uniqueidentifier NULL REFERENCES Need (Id)
);

CREATE TABLE ContractingPartyItem (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PartyId uniqueidentifier NULL,
    PartyReplacedId uniqueidentifier NULL,
    DeathCoverPercentage decimal(19,5) NULL,
    OriginalCP bit NULL,
    RequiredCoverItemId uniqueidentifier NULL REFERENCES RequiredCoverItem (Id)
);

CREATE TABLE LifeCoveredRecommendation (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    LifeCoveredId uniqueidentifier NULL,
    LoanId uniqueidentifier NULL REFERENCES Loan (Id),
    RequiredCoverItemId uniqueidentifier NULL REFERENCES RequiredCoverItem (Id)
);

CREATE TABLE LifeCoveredRecommendationItem (
    LifeCoveredRecommendationId uniqueidentifier NOT NULL REFERENCES LifeCoveredRecommendation (Id),
    RecommendationId uniqueidentifier NOT NULL REFERENCES Recommendation (Id)
);
