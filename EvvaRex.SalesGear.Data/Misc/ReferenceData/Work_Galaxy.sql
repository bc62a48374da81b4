-- The Galaxy brand of South Africa (GLX_SA) and Namibia (GLX_NAM), the keys 026 registers their Finalisor export and
-- 043's rules and 061's projections read, each with its category of the same key, one contract exported to the
-- Finalisor, F Cash and a second product, Galaxy's F Cash, investment/retirement and living annuity reports (053).
-- The products offer the F Cash step, each payment its funds and Galaxy adviser fees; the agreements, products and
-- fees follow the Galaxy rules 026 StrategyConfiguration registers under "Galaxy".
-- Each brand has its own lump sum and debit order (the limits, decimals and projection rates
-- of the Namibian unit trusts in Work.sql), both over Work.sql's two funds and its initial and annual adviser fees,
-- and the contracting party and life covered roles of Work.sql; the lump sum phases in directly. Products may be
-- joined by each other (Add Products). Ids are the brand's block (brand, contract, products, agreements, funds,
-- reports from its first id). Deleted first (children first), as every reference script runs on each upgrade.

DELETE FROM ContractInfoReport WHERE ContractInfoId = 501;
DELETE FROM ContractInfoStep WHERE ContractInfoId = 501;
DELETE FROM ContractInfoRole WHERE ContractInfoId = 501;
DELETE FROM ContractInfoProduct WHERE ContractInfoId = 501;
DELETE FROM ProductCombinationInfo WHERE ProductInfoId IN (501, 502);
DELETE FROM ProductInfoStep WHERE ProductInfoId IN (501, 502);
DELETE FROM ProductInfoRole WHERE ProductInfoId IN (501, 502);
DELETE FROM ProductInfoAgreement WHERE ProductInfoId IN (501, 502);
DELETE FROM AgreementInfoStep WHERE AgreementInfoId IN (501, 502);
DELETE FROM AgreementInfoPhaseIn WHERE AgreementInfoId IN (501, 502);
DELETE FROM AgreementInfoFrequency WHERE AgreementInfoId IN (501, 502);
DELETE FROM AgreementInfoPaymentMethod WHERE AgreementInfoId IN (501, 502);
DELETE FROM AgreementInfoRemuneration WHERE AgreementInfoId IN (501, 502);
DELETE FROM FundAgreementInfo WHERE AgreementInfoId IN (501, 502);
DELETE FROM ReportInfo WHERE Id IN (501, 502, 503);
DELETE FROM ContractInfo WHERE Id = 501;
DELETE FROM ProductInfo WHERE Id IN (501, 502);
DELETE FROM AgreementInfo WHERE Id IN (501, 502);
DELETE FROM BrandInfo WHERE Id = 501;
DELETE FROM CategoryInfo WHERE Id IN ('GLX_SA');

INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('GLX_SA', 'Galaxy', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 0, 0, 0, 501, 0, 'WorkItem', 0);

INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (501, 'GLX_SA', 'Galaxy', 'Galaxy');

INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPhaseIn, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy)
VALUES (501, 'AgreementInfo', 0, 'Lump sum', 'Lump sum', 'Enkelbedrag', 1, 0, 10000, 0, 0, NULL, 10, 'Deposit', 'Direct', 0, 0, 0, 2, 2, 0, 0, 0, 0, 1, NULL, 0, 0, 0, 1, 0, 'Galaxy', 'Galaxy', 'Default', 'Galaxy', 'Galaxy', 'Galaxy');
INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, DefaultFrequency, DefaultPremiumIncreaseRate, MinPremiumIncreaseRate, MaxPremiumIncreaseRate, PremiumIncreaseRateDecimals, DefaultIllustrativeTerm, MinIllustrativeTerm, MaxIllustrativeTerm, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy, AllowedPremiumIncreaseStrategy)
VALUES (502, 'RecurringAgreementInfo', 1, 'Debit order', 'Debit order', 'Debietorder', 0, 0, 300, 0, 0, NULL, 10, 'DebitOrder', 0, 0, 0, 2, 2, 0, 0, 0, 0, 2, NULL, 0, 0, 0, 1, 0, 1, 0, 0, 20, 2, 10, 1, 40, 'Galaxy', 'Galaxy', 'Default', 'Galaxy', 'DefaultRecurring', 'Galaxy', 'Default');

INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (501, 101, 1, 501);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (502, 102, 1, 501);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (503, 101, 1, 502);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (504, 102, 1, 502);

INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (501, 101);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (501, 102);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (502, 102);
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (501, 'Deposit');
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (502, 'DebitOrder');
INSERT INTO AgreementInfoFrequency (AgreementInfoId, Frequency) VALUES (502, 1);
INSERT INTO AgreementInfoPhaseIn (AgreementInfoId, PhaseIn) VALUES (501, 'Direct');
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (501, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (501, 13);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (502, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (502, 13);

INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (501, 'InvestmentProductInfo', 'InvestmentProduct', 'SA_LISP_ICA01_STANDALONE', 'F Cash', 'Flexi Cash', 'SouthAfrica', 'FCash', 1, 0, 0, 1, 0, 0, 0, 0, 0, 1, 'Galaxy', 'F Cash');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (501, 501);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (501, 502);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (501, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (501, 6);
INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (502, 'InvestmentProductInfo', 'InvestmentProduct', 'SA_LISP_RAP02_RA', 'Galaxy Retirement Annuity', 'Galaxy Uittreeannuiteit', 'SouthAfrica', 'PreRet', 0, 0, 0, 2, 0, 0, 0, 0, 0, 1, 'Galaxy', 'Galaxy Retirement Annuity');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (502, 501);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (502, 502);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (502, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (502, 6);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (501, 501, 502, 0);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (502, 502, 501, 0);

INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, LowProjectionRate, HighProjectionRate, FinalisorCode)
VALUES (501, 'ContractInfo', 501, 'SouthAfrica', 'Simple', 'Galaxy', 1, 0, 1, 1, 1, 1, 1, 0, 1, 0, 6, 10, 'GLX_SA');
UPDATE ContractInfo SET DomainNameEnglish = 'Galaxy', DomainNameAfrikaans = 'Galaxy', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 501;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Lump sum', PaymentTextAfrikaans = 'Enkelbedrag', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 501;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Debit order', PaymentTextAfrikaans = 'Debietorder', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 502;
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (501, 501);
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (501, 502);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (501, 101);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (501, 1);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (501, 'F Cash', 'EvvaRex.SalesGear.Reporting.Galaxy.FCashReport, EvvaRex.SalesGear.Reporting.Galaxy');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (501, 501);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (502, 'Investment and retirement', 'EvvaRex.SalesGear.Reporting.Galaxy.InvRAPFReport, EvvaRex.SalesGear.Reporting.Galaxy');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (501, 502);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (503, 'Living annuity', 'EvvaRex.SalesGear.Reporting.Galaxy.ULAReport, EvvaRex.SalesGear.Reporting.Galaxy');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (501, 503);

-- Galaxy Namibia (GLX_NAM).

DELETE FROM ContractInfoReport WHERE ContractInfoId = 601;
DELETE FROM ContractInfoStep WHERE ContractInfoId = 601;
DELETE FROM ContractInfoRole WHERE ContractInfoId = 601;
DELETE FROM ContractInfoProduct WHERE ContractInfoId = 601;
DELETE FROM ProductCombinationInfo WHERE ProductInfoId IN (601, 602);
DELETE FROM ProductInfoStep WHERE ProductInfoId IN (601, 602);
DELETE FROM ProductInfoRole WHERE ProductInfoId IN (601, 602);
DELETE FROM ProductInfoAgreement WHERE ProductInfoId IN (601, 602);
DELETE FROM AgreementInfoStep WHERE AgreementInfoId IN (601, 602);
DELETE FROM AgreementInfoPhaseIn WHERE AgreementInfoId IN (601, 602);
DELETE FROM AgreementInfoFrequency WHERE AgreementInfoId IN (601, 602);
DELETE FROM AgreementInfoPaymentMethod WHERE AgreementInfoId IN (601, 602);
DELETE FROM AgreementInfoRemuneration WHERE AgreementInfoId IN (601, 602);
DELETE FROM FundAgreementInfo WHERE AgreementInfoId IN (601, 602);
DELETE FROM ReportInfo WHERE Id IN (601, 602, 603);
DELETE FROM ContractInfo WHERE Id = 601;
DELETE FROM ProductInfo WHERE Id IN (601, 602);
DELETE FROM AgreementInfo WHERE Id IN (601, 602);
DELETE FROM BrandInfo WHERE Id = 601;
DELETE FROM CategoryInfo WHERE Id IN ('GLX_NAM');

INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('GLX_NAM', 'Galaxy Namibia', 0, 1, NULL, NULL, 'Namibia', 0, 0, 1, 0, 0, 0, 601, 0, 'WorkItem', 0);

INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (601, 'GLX_NAM', 'Galaxy', 'Galaxy');

INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPhaseIn, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy)
VALUES (601, 'AgreementInfo', 0, 'Lump sum', 'Lump sum', 'Enkelbedrag', 1, 0, 10000, 0, 0, NULL, 10, 'Deposit', 'Direct', 0, 0, 0, 2, 2, 0, 0, 0, 0, 1, NULL, 0, 0, 0, 1, 0, 'Galaxy', 'Galaxy', 'Default', 'Galaxy', 'Galaxy', 'Galaxy');
INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, DefaultFrequency, DefaultPremiumIncreaseRate, MinPremiumIncreaseRate, MaxPremiumIncreaseRate, PremiumIncreaseRateDecimals, DefaultIllustrativeTerm, MinIllustrativeTerm, MaxIllustrativeTerm, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy, AllowedPremiumIncreaseStrategy)
VALUES (602, 'RecurringAgreementInfo', 1, 'Debit order', 'Debit order', 'Debietorder', 0, 0, 300, 0, 0, NULL, 10, 'DebitOrder', 0, 0, 0, 2, 2, 0, 0, 0, 0, 2, NULL, 0, 0, 0, 1, 0, 1, 0, 0, 20, 2, 10, 1, 40, 'Galaxy', 'Galaxy', 'Default', 'Galaxy', 'DefaultRecurring', 'Galaxy', 'Default');

INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (601, 101, 1, 601);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (602, 102, 1, 601);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (603, 101, 1, 602);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (604, 102, 1, 602);

INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (601, 101);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (601, 102);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (602, 102);
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (601, 'Deposit');
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (602, 'DebitOrder');
INSERT INTO AgreementInfoFrequency (AgreementInfoId, Frequency) VALUES (602, 1);
INSERT INTO AgreementInfoPhaseIn (AgreementInfoId, PhaseIn) VALUES (601, 'Direct');
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (601, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (601, 13);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (602, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (602, 13);

INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (601, 'InvestmentProductInfo', 'InvestmentProduct', 'NAM_LISP_ICA01_STANDALONE', 'F Cash', 'Flexi Cash', 'Namibia', 'FCash', 1, 0, 0, 1, 0, 0, 0, 0, 0, 1, 'Galaxy', 'F Cash');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (601, 601);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (601, 602);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (601, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (601, 6);
INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (602, 'InvestmentProductInfo', 'InvestmentProduct', 'NAM_LISP_INV02_STANDALONE', 'Galaxy Investment', 'Galaxy Belegging', 'Namibia', 'DiscLISP', 0, 0, 0, 2, 0, 0, 0, 0, 0, 1, 'Galaxy', 'Galaxy Investment');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (602, 601);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (602, 602);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (602, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (602, 6);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (601, 601, 602, 0);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (602, 602, 601, 0);

INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, LowProjectionRate, HighProjectionRate, FinalisorCode)
VALUES (601, 'ContractInfo', 601, 'Namibia', 'Simple', 'Galaxy', 1, 0, 1, 1, 1, 1, 1, 0, 1, 0, 6, 10, 'GLX_NAM');
UPDATE ContractInfo SET DomainNameEnglish = 'Galaxy', DomainNameAfrikaans = 'Galaxy', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 601;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Lump sum', PaymentTextAfrikaans = 'Enkelbedrag', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 601;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Debit order', PaymentTextAfrikaans = 'Debietorder', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 602;
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (601, 601);
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (601, 602);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (601, 101);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (601, 1);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (601, 'F Cash', 'EvvaRex.SalesGear.Reporting.Galaxy.FCashReport, EvvaRex.SalesGear.Reporting.Galaxy');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (601, 601);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (602, 'Investment and retirement', 'EvvaRex.SalesGear.Reporting.Galaxy.InvRAPFReport, EvvaRex.SalesGear.Reporting.Galaxy');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (601, 602);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (603, 'Living annuity', 'EvvaRex.SalesGear.Reporting.Galaxy.ULAReport, EvvaRex.SalesGear.Reporting.Galaxy');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (601, 603);
