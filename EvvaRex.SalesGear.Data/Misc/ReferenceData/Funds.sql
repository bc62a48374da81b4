-- The trusts of the Namibian unit trust funds (Work.sql, CoreFundInfo 101 and 102) and their asset allocations, as
-- fractions of each trust's assets, which the Funds Utility and the reports' asset splits read. Deleted first (the
-- trusts before their allocations), as every reference script runs on each upgrade.

DELETE FROM TrustInfo WHERE Id IN (101, 102);
DELETE FROM AssetAllocationInfo WHERE Id IN (101, 102);

INSERT INTO AssetAllocationInfo (Id, MoneyMktOnshore, MoneyMktOffshore, FixedIntOnshore, FixedIntOffshore, EquityOnshore, EquityOffshore, PropertyOnshore, PropertyOffshore, SukukOnshore, SukukOffshore, OtherOnshore, OtherOffshore, DateUpdated, IMLEquity, IMLProperty, IMLOffshore)
VALUES (101, 0.05, 0, 0.2, 0.05, 0.45, 0.2, 0.05, 0, 0, 0, 0, 0, NULL, 0.65, 0.05, 0.25);
INSERT INTO AssetAllocationInfo (Id, MoneyMktOnshore, MoneyMktOffshore, FixedIntOnshore, FixedIntOffshore, EquityOnshore, EquityOffshore, PropertyOnshore, PropertyOffshore, SukukOnshore, SukukOffshore, OtherOnshore, OtherOffshore, DateUpdated, IMLEquity, IMLProperty, IMLOffshore)
VALUES (102, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, NULL, 0, 0, 0);

INSERT INTO TrustInfo (Id, AssetAllocationInfoId) VALUES (101, 101);
INSERT INTO TrustInfo (Id, AssetAllocationInfoId) VALUES (102, 102);
