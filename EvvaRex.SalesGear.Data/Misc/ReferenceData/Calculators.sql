-- Calc limits the fee calculators read (061 Calculators, Expenses): the annual administration fee scale of each
-- territory, one band at the standard administration fee (CalculatorConstants.STANDARD_ADMIN_FEE_PERC, 0.8625%).
-- Deleted first, as every reference script runs on each upgrade.

DELETE FROM info.RatesBasedOnDecimalLimitsPerTerritory WHERE CalculationName = 'TrailAdminFeeAmt';
INSERT INTO info.RatesBasedOnDecimalLimitsPerTerritory (CalculationName, Territory, LowerLimit, UpperLimit, RatePerc, RateAmt)
VALUES ('TrailAdminFeeAmt', 'SouthAfrica', 0, 999999999999.99, 0.8625, 0);
INSERT INTO info.RatesBasedOnDecimalLimitsPerTerritory (CalculationName, Territory, LowerLimit, UpperLimit, RatePerc, RateAmt)
VALUES ('TrailAdminFeeAmt', 'Namibia', 0, 999999999999.99, 0.8625, 0);
