-- Tables of the client domain (020 Domain.Party), as its NHibernate mappings (src/**/*.hbm.xml) use them.
-- Reference objects are stored by their code (nvarchar, or int where the code is an int); Person and
-- Institution share the table Party, told apart by PartyType. Refers to Questionaire of PRE_0_Shared.sql.

CREATE TABLE OccupationInfo (
    Id nvarchar(255) NOT NULL PRIMARY KEY,
    LegacyOccupationId int NULL,
    NameEnglish nvarchar(255) NULL,
    NameAfrikaans nvarchar(255) NULL,
    OccupationClass int NULL,
    DisabilityClass int NULL,
    OccupationalQuestionaire bit NULL,
    MiningQuestionaire bit NULL,
    AviationQuestionnaire bit NULL
);

CREATE TABLE SARSCountryInfo (
    Id nvarchar(255) NOT NULL PRIMARY KEY,
    CountryDescription nvarchar(255) NULL,
    CountryCode nvarchar(255) NULL,
    DoubleTaxRate decimal(19,5) NULL
);

CREATE TABLE AddressInfo (
    Id int NOT NULL PRIMARY KEY,
    BoxCode nvarchar(255) NULL,
    StreetCode nvarchar(255) NULL,
    SuburbEnglish nvarchar(255) NULL,
    SuburbAfrikaans nvarchar(255) NULL,
    CityEnglish nvarchar(255) NULL,
    CityAfrikaans nvarchar(255) NULL,
    StreetDelivery bit NULL,
    Territory nvarchar(255) NULL
);

CREATE TABLE Party (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PartyType nvarchar(255) NOT NULL,
    Language nvarchar(255) NULL,
    ExternalSystem nvarchar(255) NULL,
    ExternalId nvarchar(255) NULL,
    FullName nvarchar(255) NULL,
    IncomeTaxNumber nvarchar(255) NULL,
    MarginalTaxRate decimal(19,5) NULL,
    TaxDeduction decimal(19,5) NULL,
    TaxOffice int NULL,
    ProvisionalTaxPayer bit NULL,
    VATRegistrationNumber nvarchar(255) NULL,
    TaxYearEnd int NULL,
    TaxDirectiveNumber nvarchar(255) NULL,
    ValuationRateOfReturn decimal(19,5) NULL,
    ValuationOwnValuation decimal(19,5) NULL,
    ValuationLongTermLiabilities decimal(19,5) NULL,
    ValuationFixedAssets decimal(19,5) NULL,
    ValuationContingentCoverAmount decimal(19,5) NULL,
    ValuationCurrentLiabilities decimal(19,5) NULL,
    ValuationCurrentAssets decimal(19,5) NULL,
    ValuationAnnualEarnings decimal(19,5) NULL,
    ValuationChosenValuation int NULL,
    ValuationOwnValuationSource nvarchar(255) NULL,
    ValuationYear int NULL,
    ValuationIncluded bit NULL,
    ValuationCapitalEmployed decimal(19,5) NULL,
    ValuationNetAssets decimal(19,5) NULL,
    ValuationExpectedAnnIncCapital decimal(19,5) NULL,
    ValuationSPFairRateOfReturn decimal(19,5) NULL,
    OverheadValuationYear int NULL,
    OverheadIncluded bit NULL,
    Title nvarchar(255) NULL,
    Surname nvarchar(255) NULL,
    FirstNames nvarchar(255) NULL,
    NickName nvarchar(255) NULL,
    DateOfBirth datetime2 NULL,
    Gender nvarchar(255) NULL,
    IDNumber nvarchar(255) NULL,
    PassportNumber nvarchar(255) NULL,
    PlaceOfIssue nvarchar(255) NULL,
    DateOfIssue datetime2 NULL,
    ExpiryDate datetime2 NULL,
    OccupationId nvarchar(255) NULL REFERENCES OccupationInfo (Id),
    MonthlyIncome decimal(19,5) NULL,
    NetAssets decimal(19,5) NULL,
    OccupationClass int NULL,
    DailyActivitiesId uniqueidentifier NULL REFERENCES Questionaire (Id),
    Education int NULL,
    Suffix nvarchar(255) NULL,
    PreviousSurname nvarchar(255) NULL,
    MaritalStatus nvarchar(255) NULL,
    MarriageDate datetime2 NULL,
    IDType nvarchar(255) NULL,
    Nationality nvarchar(255) NULL,
    Citizenship nvarchar(255) NULL,
    CountryOfResidence nvarchar(255) NULL,
    NameOfEmployer nvarchar(255) NULL,
    EvvaRexStaff bit NULL,
    StaffCode nvarchar(255) NULL,
    Race nvarchar(255) NULL,
    Smoker bit NULL,
    IsIntermediaryParty bit NULL,
    HomeLanguage nvarchar(255) NULL,
    CountryOfIssue nvarchar(255) NULL,
    AltIRPCalculateRating bit NULL,
    AltIRPEducation int NULL,
    AltIRPRelationship nvarchar(255) NULL,
    AltIRPDateOfBirth datetime2 NULL,
    AltIRPMonthlyIncome decimal(19,5) NULL,
    AltIRPNetAssets decimal(19,5) NULL,
    LegalName nvarchar(255) NULL,
    InstitutionType nvarchar(255) NULL,
    RegistrationCode nvarchar(255) NULL,
    NatureOfBusiness nvarchar(255) NULL,
    NatureOfBusinessCode nvarchar(255) NULL,
    NatureOfBusinessOther nvarchar(255) NULL,
    RegistrationDate datetime2 NULL,
    HoldingCompany nvarchar(255) NULL,
    LocallyOwned bit NULL,
    TrustDeedNumber nvarchar(255) NULL
);

CREATE TABLE PartyAddress (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PartyId uniqueidentifier NOT NULL REFERENCES Party (Id),
    SubType nvarchar(255) NULL,
    Line1 nvarchar(255) NULL,
    Line2 nvarchar(255) NULL,
    Line3 nvarchar(255) NULL,
    Suburb_En nvarchar(255) NULL,
    Suburb_Af nvarchar(255) NULL,
    City_En nvarchar(255) NULL,
    City_Af nvarchar(255) NULL,
    BoxCode nvarchar(255) NULL,
    StreetCode nvarchar(255) NULL,
    StreetDelivery bit NULL
);

CREATE TABLE PartyContactNumber (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PartyId uniqueidentifier NOT NULL REFERENCES Party (Id),
    Type nvarchar(255) NULL,
    Number nvarchar(255) NULL,
    DialingCode nvarchar(255) NULL
);

CREATE TABLE PartyEmailAddress (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PartyId uniqueidentifier NOT NULL REFERENCES Party (Id),
    Type nvarchar(255) NULL,
    Address nvarchar(255) NULL
);

CREATE TABLE PartyBankingDetails (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PartyId uniqueidentifier NOT NULL REFERENCES Party (Id),
    Institution nvarchar(255) NULL,
    Branch nvarchar(255) NULL,
    BranchCode nvarchar(255) NULL,
    AccountNumber nvarchar(255) NULL,
    Type nvarchar(255) NULL,
    AccountHolder nvarchar(255) NULL
);

CREATE TABLE PartyRelationship (
    PartyId uniqueidentifier NOT NULL REFERENCES Party (Id),
    Type nvarchar(255) NULL,
    RelatedPartyId uniqueidentifier NULL REFERENCES Party (Id)
);

CREATE TABLE PartyOverheadItem (
    PartyId uniqueidentifier NOT NULL REFERENCES Party (Id),
    Type nvarchar(255) NULL,
    Amount decimal(19,5) NULL
);
