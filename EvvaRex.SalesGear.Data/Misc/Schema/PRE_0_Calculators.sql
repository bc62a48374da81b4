-- The calc limit tables that CalcDatabase (061 Calculators) reads from UserData.mdf, in the schema info: rate bands by
-- amount (decimal limits) or by unit such as age or month (integer limits, LimitUnit), per product, per brand and
-- territory, or per territory; RatesPerProduct holds single named rates.

CREATE TABLE info.RatesBasedOnDecimalLimitsPerProduct (
    CalculationName nvarchar(255) NULL,
    ProductCode nvarchar(255) NULL,
    LowerLimit decimal(19,2) NOT NULL,
    UpperLimit decimal(19,2) NOT NULL,
    RatePerc decimal(19,5) NOT NULL,
    RateAmt decimal(19,2) NULL,
    RateName nvarchar(255) NULL,
    Rate decimal(19,5) NULL
);

CREATE TABLE info.RatesBasedOnDecimalLimitsPerBrand (
    CalculationName nvarchar(255) NOT NULL,
    Brand nvarchar(255) NOT NULL,
    Territory nvarchar(255) NOT NULL,
    LowerLimit decimal(19,2) NOT NULL,
    UpperLimit decimal(19,2) NOT NULL,
    RatePerc decimal(19,5) NOT NULL,
    RateAmt decimal(19,2) NULL
);

CREATE TABLE info.RatesBasedOnDecimalLimitsPerTerritory (
    CalculationName nvarchar(255) NOT NULL,
    Territory nvarchar(255) NOT NULL,
    LowerLimit decimal(19,2) NOT NULL,
    UpperLimit decimal(19,2) NOT NULL,
    RatePerc decimal(19,5) NOT NULL,
    RateAmt decimal(19,2) NULL
);

CREATE TABLE info.RatesBasedOnIntegerUnitLimitsPerProduct (
    CalculationName nvarchar(255) NOT NULL,
    ProductCode nvarchar(255) NOT NULL,
    LimitUnit nvarchar(255) NOT NULL,
    LowerLimit smallint NOT NULL,
    UpperLimit smallint NOT NULL,
    RatePerc decimal(19,5) NOT NULL,
    RateAmt decimal(19,2) NULL
);

CREATE TABLE info.RatesBasedOnIntegerUnitLimitsPerBrand (
    CalculationName nvarchar(255) NOT NULL,
    Brand nvarchar(255) NOT NULL,
    Territory nvarchar(255) NOT NULL,
    LimitUnit nvarchar(255) NOT NULL,
    LowerLimit smallint NOT NULL,
    UpperLimit smallint NOT NULL,
    RatePerc decimal(19,5) NOT NULL,
    RateAmt decimal(19,2) NULL
);

CREATE TABLE info.RatesBasedOnIntegerUnitLimitsPerTerritory (
    CalculationName nvarchar(255) NOT NULL,
    Territory nvarchar(255) NOT NULL,
    LimitUnit nvarchar(255) NOT NULL,
    LowerLimit smallint NOT NULL,
    UpperLimit smallint NOT NULL,
    RatePerc decimal(19,5) NOT NULL,
    RateAmt decimal(19,2) NULL
);

CREATE TABLE info.RatesPerProduct (
    ProductCode nvarchar(255) NOT NULL,
    RateName nvarchar(255) NOT NULL,
    Rate decimal(19,5) NOT NULL
);
