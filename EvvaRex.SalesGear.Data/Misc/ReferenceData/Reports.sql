-- The reports a contract offers in the report list (043 ContractInfo.AllowedReports, ReportInfo; 015 ReportGenerator
-- creates each by its TypeName): the Namibian unit trust contract (Work.sql, ContractInfo 101, category
-- UT_QUOTE_NAM, a Galaxy investment product) offers the Galaxy investment quote. Deleted first, as every reference
-- script runs on each upgrade.

DELETE FROM ContractInfoReport WHERE ReportInfoId = 101;
DELETE FROM ReportInfo WHERE Id = 101;

INSERT INTO ReportInfo (Id, Name, TypeName)
VALUES (101, 'Unit Trust Investment quote', 'EvvaRex.SalesGear.Reporting.Galaxy.InvRAPFReport, EvvaRex.SalesGear.Reporting.Galaxy');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (101, 101);
