-- Tables of the intermediary domain (058 Domain.Intermediary), as its NHibernate mappings (src/**/*.hbm.xml) use them.
-- Reference objects are stored by their code (nvarchar, or int where the code is an int); enums as int. Needs the
-- table Party of 020 Domain.Party.

CREATE TABLE SalesOffice (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    BranchName nvarchar(255) NULL,
    Territory nvarchar(255) NULL,
    Channel int NULL,
    Region nvarchar(255) NULL,
    OtherRegion nvarchar(255) NULL,
    SalesCentreCode nvarchar(255) NULL,
    SalesManagerId uniqueidentifier NULL REFERENCES Party (Id),
    SubmitterId uniqueidentifier NULL REFERENCES Party (Id),
    SubmitterBranchName nvarchar(255) NULL,
    BrokerType nvarchar(255) NULL,
    GroupSchemeType nvarchar(255) NULL,
    BankBrokerType nvarchar(255) NULL,
    BrokerageName nvarchar(255) NULL
);

CREATE TABLE Intermediary (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(255) NULL UNIQUE,
    Password varbinary(max) NULL,
    ElectronicSubmission bit NULL,
    PersonId uniqueidentifier NULL REFERENCES Party (Id),
    SalesOfficeId uniqueidentifier NULL REFERENCES SalesOffice (Id),
    IntermediaryType nvarchar(255) NULL,
    DefaultCommission decimal(19,5) NULL,
    ExternalPrefix nvarchar(255) NULL,
    CommissionFrequency int NULL,
    AccreditationNumber nvarchar(255) NULL,
    RMMBrokerCode nvarchar(255) NULL,
    SpotlightUserName nvarchar(255) NULL,
    SpotlightPwd nvarchar(255) NULL,
    XPlanUserName nvarchar(255) NULL,
    XPlanPwd nvarchar(255) NULL,
    XPlanURL nvarchar(255) NULL,
    XPlanUseProxy bit NULL,
    CommissionPaymentOption int NULL,
    CommissionUpfrontPercentage decimal(19,5) NULL,
    CommissionAsAndWhenPercentage decimal(19,5) NULL,
    CommissionAsAndWhenPaidOver int NULL
);

CREATE TABLE IntermediaryProfile (
    Id nvarchar(255) NOT NULL PRIMARY KEY,
    IntermediaryCode nvarchar(255) NULL,
    Name nvarchar(255) NULL,
    Channel int NULL,
    MaxStatus int NULL,
    ExclusiveAllIn bit NULL,
    RetirementFunds bit NULL,
    Matador bit NULL,
    EliteMatador bit NULL,
    GalaxyDiscount decimal(19,5) NULL,
    IFDiscount decimal(19,5) NULL,
    FixedBondSpecialRate bit NULL
);

CREATE TABLE IntermediaryQualityCategory (
    Id nvarchar(255) NOT NULL PRIMARY KEY,
    IntermediaryCode nvarchar(255) NULL,
    QualityCategory nvarchar(255) NULL
);

CREATE TABLE IntermediaryCommPaymentInfo (
    Id int NOT NULL PRIMARY KEY,
    CommPaymentOption int NOT NULL,
    AAWDefault decimal(19,5) NULL,
    UpfrontDefault decimal(19,5) NULL,
    AAWMinimum decimal(19,5) NULL,
    AAWMaximum decimal(19,5) NULL,
    UpfrontMinimum decimal(19,5) NULL,
    UpfrontMaximum decimal(19,5) NULL
);
