-- The funds' trusts and their asset allocations (043 Funds/Info TrustInfo, AssetAllocationInfo): a fund's trust has
-- the fund's Id (CoreFundInfo maps it one-to-one by key); the allocations are fractions of the trust's assets. A fund's
-- quarterly returns (CoreFundInfo.QuarterlyReturnData), in percent.

CREATE TABLE AssetAllocationInfo (
    Id int NOT NULL PRIMARY KEY,
    MoneyMktOnshore decimal(19,5) NULL,
    MoneyMktOffshore decimal(19,5) NULL,
    FixedIntOnshore decimal(19,5) NULL,
    FixedIntOffshore decimal(19,5) NULL,
    EquityOnshore decimal(19,5) NULL,
    EquityOffshore decimal(19,5) NULL,
    PropertyOnshore decimal(19,5) NULL,
    PropertyOffshore decimal(19,5) NULL,
    SukukOnshore decimal(19,5) NULL,
    SukukOffshore decimal(19,5) NULL,
    OtherOnshore decimal(19,5) NULL,
    OtherOffshore decimal(19,5) NULL,
    DateUpdated datetime NULL,
    IMLEquity decimal(19,5) NULL,
    IMLProperty decimal(19,5) NULL,
    IMLOffshore decimal(19,5) NULL
);

CREATE TABLE TrustInfo (
    Id int NOT NULL PRIMARY KEY,
    AssetAllocationInfoId int NULL REFERENCES AssetAllocationInfo (Id)
);

CREATE TABLE CoreFundInfoQuarterlyReturn (
    CoreFundInfoId int NOT NULL,
    QuarterlyDate datetime NOT NULL,
    Perc decimal(19,5) NULL,
    PRIMARY KEY (CoreFundInfoId, QuarterlyDate)
);
