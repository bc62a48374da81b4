-- The TELRIVIO brand (TELRIVIO_SA: 026's Finalisor export, 043's rules, CategoryInfo.EldaLixCategoryID), its category
-- of the same key, one contract exported to the Finalisor with the TELRIVIO and the transfer portfolio-value steps, the Flexible Plan
-- and the Tax Free Plan (the products 024's new-work wizard reads by name), the EldaLix investment report (045). The
-- products offer the TELRIVIO fee calculator, each payment its TELRIVIO funds and adviser fees; the agreements' start
-- dates follow the "EldaLix" rules of 026 StrategyConfiguration.
-- Each brand has its own lump sum and debit order (the limits, decimals and projection rates
-- of the Namibian unit trusts in Work.sql), both over Work.sql's two funds, and the contracting party and life covered
-- roles of Work.sql; the lump sum phases in directly. Its adviser fees are the lines 043's TELRIVIO rules, the
-- TELRIVIO fee tab (024 TELRIVIORemunerationPresenter) and the EldaLix report read: the as-and-when advice fee
-- (AsAndWhenRemuneration) on the lump sum and the ongoing one (AssetRemuneration, a trail) on both, with the limits of
-- Work.sql's initial and annual adviser fees; their calculated percentage is the percentage typed (a base of 100).
-- Products may be joined by each other (Add Products). Ids are the brand's block (brand, contract, products, agreements,
-- funds, adviser fees, reports from its first id). Deleted first (children first), as every reference script runs on
-- each upgrade.

DELETE FROM ContractInfoReport WHERE ContractInfoId = 701;
DELETE FROM ContractInfoStep WHERE ContractInfoId = 701;
DELETE FROM ContractInfoRole WHERE ContractInfoId = 701;
DELETE FROM ContractInfoProduct WHERE ContractInfoId = 701;
DELETE FROM ProductCombinationInfo WHERE ProductInfoId IN (701, 702);
DELETE FROM ProductInfoStep WHERE ProductInfoId IN (701, 702);
DELETE FROM ProductInfoRole WHERE ProductInfoId IN (701, 702);
DELETE FROM ProductInfoAgreement WHERE ProductInfoId IN (701, 702);
DELETE FROM AgreementInfoStep WHERE AgreementInfoId IN (701, 702);
DELETE FROM AgreementInfoPhaseIn WHERE AgreementInfoId IN (701, 702);
DELETE FROM AgreementInfoFrequency WHERE AgreementInfoId IN (701, 702);
DELETE FROM AgreementInfoPaymentMethod WHERE AgreementInfoId IN (701, 702);
DELETE FROM AgreementInfoRemuneration WHERE AgreementInfoId IN (701, 702);
DELETE FROM FundAgreementInfo WHERE AgreementInfoId IN (701, 702);
DELETE FROM RemunerationAgreementInfo WHERE Id IN (701, 702);
DELETE FROM RemunerationInfo WHERE Id IN (701, 702);
DELETE FROM ReportInfo WHERE Id IN (701);
DELETE FROM ContractInfo WHERE Id = 701;
DELETE FROM ProductInfo WHERE Id IN (701, 702);
DELETE FROM AgreementInfo WHERE Id IN (701, 702);
DELETE FROM BrandInfo WHERE Id = 701;
DELETE FROM CategoryInfo WHERE Id IN ('TELRIVIO_SA');

INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('TELRIVIO_SA', 'TELRIVIO', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 0, 0, 0, 701, 0, 'WorkItem', 0);

INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (701, 'TELRIVIO_SA', 'TELRIVIO', 'TELRIVIO');

INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPhaseIn, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy)
VALUES (701, 'AgreementInfo', 0, 'Lump sum', 'Lump sum', 'Enkelbedrag', 1, 0, 10000, 0, 0, NULL, 10, 'Deposit', 'Direct', 0, 0, 0, 2, 2, 0, 0, 0, 0, 1, NULL, 0, 0, 0, 1, 0, 'EldaLix', 'EldaLix', 'EldaLix', 'Default', 'DefaultSingle', 'Default');
INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, DefaultFrequency, DefaultPremiumIncreaseRate, MinPremiumIncreaseRate, MaxPremiumIncreaseRate, PremiumIncreaseRateDecimals, DefaultIllustrativeTerm, MinIllustrativeTerm, MaxIllustrativeTerm, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy, AllowedPremiumIncreaseStrategy)
VALUES (702, 'RecurringAgreementInfo', 1, 'Debit order', 'Debit order', 'Debietorder', 0, 0, 300, 0, 0, NULL, 10, 'DebitOrder', 0, 0, 0, 2, 2, 0, 0, 0, 0, 2, NULL, 0, 0, 0, 1, 0, 1, 0, 0, 20, 2, 10, 1, 40, 'EldaLix', 'EldaLix', 'EldaLix', 'Default', 'DefaultRecurring', 'Default', 'Default');

INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (701, 101, 1, 701);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (702, 102, 1, 701);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (703, 101, 1, 702);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (704, 102, 1, 702);

INSERT INTO RemunerationInfo (Id, Code, Criteria, Trail, DefaultStandard, StateStandard) VALUES (701, 'AsAndWhenRemuneration', 0, 0, 0, 0);
INSERT INTO RemunerationInfo (Id, Code, Criteria, Trail, DefaultStandard, StateStandard) VALUES (702, 'AssetRemuneration', 0, 1, 0, 0);
INSERT INTO RemunerationAgreementInfo (Id, Description, DefaultPercent, MinimumPercent, MaximumPercent, NumberOfDecimals, VATIncluded, CalculatedPercentageBase, InfoId)
VALUES (701, 'As-and-when advice fee', 3, 0, 3, 2, 0, 100, 701);
INSERT INTO RemunerationAgreementInfo (Id, Description, DefaultPercent, MinimumPercent, MaximumPercent, NumberOfDecimals, VATIncluded, CalculatedPercentageBase, InfoId)
VALUES (702, 'Ongoing advice fee', 0.5, 0, 1, 2, 0, 100, 702);

INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (701, 701);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (701, 702);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (702, 702);
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (701, 'Deposit');
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (702, 'DebitOrder');
INSERT INTO AgreementInfoFrequency (AgreementInfoId, Frequency) VALUES (702, 1);
INSERT INTO AgreementInfoPhaseIn (AgreementInfoId, PhaseIn) VALUES (701, 'Direct');
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (701, 9);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (701, 14);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (702, 9);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (702, 14);

INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (701, 'InvestmentProductInfo', 'InvestmentProduct', 'SA_LISP_TELRIVIO', 'Flexible Plan', 'Buigsame Plan', 'SouthAfrica', 'EldaLixLISP', 1, 0, 0, 1, 0, 0, 0, 0, 0, 1, 'Default', 'Flexible Plan');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (701, 701);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (701, 702);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (701, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (701, 4);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (701, 7);
INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (702, 'InvestmentProductInfo', 'InvestmentProduct', 'SA_LIFE_TELRIVIO', 'Tax Free Plan', 'Belastingvrye Plan', 'SouthAfrica', 'EldaLixLIFE', 0, 0, 0, 2, 0, 0, 0, 0, 0, 1, 'Default', 'Tax Free Plan');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (702, 701);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (702, 702);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (702, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (702, 4);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (702, 7);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (701, 701, 702, 0);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (702, 702, 701, 0);

INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, LowProjectionRate, HighProjectionRate, FinalisorCode)
VALUES (701, 'ContractInfo', 701, 'SouthAfrica', 'Simple', 'TELRIVIO', 1, 0, 1, 1, 1, 1, 1, 0, 1, 0, 6, 10, 'TELRIVIO_SA');
UPDATE ContractInfo SET DomainNameEnglish = 'TELRIVIO', DomainNameAfrikaans = 'TELRIVIO', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 701;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Lump sum', PaymentTextAfrikaans = 'Enkelbedrag', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 701;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Debit order', PaymentTextAfrikaans = 'Debietorder', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 702;
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (701, 701);
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (701, 702);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (701, 101);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (701, 1);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (701, 3);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (701, 16);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (701, 'Investment', 'EvvaRex.SalesGear.Reporting.EldaLix.EldaLixCommonReport, EvvaRex.SalesGear.Reporting.EldaLix');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (701, 701);
