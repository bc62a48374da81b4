-- The trusts of the Namibian unit trust funds (Work.sql, CoreFundInfo 101 and 102) and their asset allocations, as
-- fractions of each trust's assets, which the Funds Utility and the reports' asset splits read; and the benchmark
-- history the Funds Utility compares them with (040 FundsUtilityCore reads the newest 20 quarters at most, the five
-- years before the program's version), the same return each quarter, in percent. Deleted first (the trusts before
-- their allocations), as every reference script runs on each upgrade.

DELETE FROM TrustInfo WHERE Id IN (101, 102);
DELETE FROM AssetAllocationInfo WHERE Id IN (101, 102);
DELETE FROM IndexBenchmarkHistory;

INSERT INTO AssetAllocationInfo (Id, MoneyMktOnshore, MoneyMktOffshore, FixedIntOnshore, FixedIntOffshore, EquityOnshore, EquityOffshore, PropertyOnshore, PropertyOffshore, SukukOnshore, SukukOffshore, OtherOnshore, OtherOffshore, DateUpdated, IMLEquity, IMLProperty, IMLOffshore)
VALUES (101, 0.05, 0, 0.2, 0.05, 0.45, 0.2, 0.05, 0, 0, 0, 0, 0, NULL, 0.65, 0.05, 0.25);
INSERT INTO AssetAllocationInfo (Id, MoneyMktOnshore, MoneyMktOffshore, FixedIntOnshore, FixedIntOffshore, EquityOnshore, EquityOffshore, PropertyOnshore, PropertyOffshore, SukukOnshore, SukukOffshore, OtherOnshore, OtherOffshore, DateUpdated, IMLEquity, IMLProperty, IMLOffshore)
VALUES (102, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, 0, 0, 0);

INSERT INTO TrustInfo (Id, AssetAllocationInfoId) VALUES (101, 101);
INSERT INTO TrustInfo (Id, AssetAllocationInfoId) VALUES (102, 102);

INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2011-03-31T00:00:00', '2011-03-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2011-06-30T00:00:00', '2011-06-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2011-09-30T00:00:00', '2011-09-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2011-12-31T00:00:00', '2011-12-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2012-03-31T00:00:00', '2012-03-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2012-06-30T00:00:00', '2012-06-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2012-09-30T00:00:00', '2012-09-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2012-12-31T00:00:00', '2012-12-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2013-03-31T00:00:00', '2013-03-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2013-06-30T00:00:00', '2013-06-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2013-09-30T00:00:00', '2013-09-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2013-12-31T00:00:00', '2013-12-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2014-03-31T00:00:00', '2014-03-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2014-06-30T00:00:00', '2014-06-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2014-09-30T00:00:00', '2014-09-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2014-12-31T00:00:00', '2014-12-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2015-03-31T00:00:00', '2015-03-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2015-06-30T00:00:00', '2015-06-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2015-09-30T00:00:00', '2015-09-30T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
INSERT INTO IndexBenchmarkHistory (Id, Date, SAMoneyMarketPerc, SAFixedInterestPerc, SAEquityPerc, SAPropPerc, ForeignEquityPerc, ForeignAAFIPerc, CPI) VALUES ('2015-12-31T00:00:00', '2015-12-31T00:00:00', 1.5, 2, 3, 2, 3, 2, 1);
