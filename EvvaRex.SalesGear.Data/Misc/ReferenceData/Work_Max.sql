-- The Max brand of South Africa (MAX_SA) and Namibia (MAX_NAM), the keys 026 registers their Finalisor export and 043's
-- rules and 061's projections read, and the categories that open them: MAXINV_SA (the Siebel launch's "MAX LIFE" and
-- "MAX LISP" product lines, 004 CommandLine), MAXINC_SA and MAXED_SA, MAXINV_NAM. Each has one contract exported to the
-- Finalisor with the portfolio-value step, an investment and a second product, Max's investment report (001). The
-- South African investment offers the Section 54 step; each payment its funds and Max adviser fees (the _SA or _NAM
-- pane).
-- Each brand has its own lump sum and debit order (the limits, decimals and projection rates
-- of the Namibian unit trusts in Work.sql), both over Work.sql's two funds and its initial and annual adviser fees,
-- and the contracting party and life covered roles of Work.sql; the lump sum phases in directly. Products may be
-- joined by each other (Add Products). Ids are the brand's block (brand, contract, products, agreements, funds,
-- reports from its first id). Deleted first (children first), as every reference script runs on each upgrade.

DELETE FROM ContractInfoReport WHERE ContractInfoId = 301;
DELETE FROM ContractInfoStep WHERE ContractInfoId = 301;
DELETE FROM ContractInfoRole WHERE ContractInfoId = 301;
DELETE FROM ContractInfoProduct WHERE ContractInfoId = 301;
DELETE FROM ProductCombinationInfo WHERE ProductInfoId IN (301, 302);
DELETE FROM ProductInfoStep WHERE ProductInfoId IN (301, 302);
DELETE FROM ProductInfoRole WHERE ProductInfoId IN (301, 302);
DELETE FROM ProductInfoAgreement WHERE ProductInfoId IN (301, 302);
DELETE FROM AgreementInfoStep WHERE AgreementInfoId IN (301, 302);
DELETE FROM AgreementInfoPhaseIn WHERE AgreementInfoId IN (301, 302);
DELETE FROM AgreementInfoFrequency WHERE AgreementInfoId IN (301, 302);
DELETE FROM AgreementInfoPaymentMethod WHERE AgreementInfoId IN (301, 302);
DELETE FROM AgreementInfoRemuneration WHERE AgreementInfoId IN (301, 302);
DELETE FROM FundAgreementInfo WHERE AgreementInfoId IN (301, 302);
DELETE FROM ReportInfo WHERE Id IN (301);
DELETE FROM ContractInfo WHERE Id = 301;
DELETE FROM ProductInfo WHERE Id IN (301, 302);
DELETE FROM AgreementInfo WHERE Id IN (301, 302);
DELETE FROM BrandInfo WHERE Id = 301;
DELETE FROM CategoryInfo WHERE Id IN ('MAXINV_SA', 'MAXINC_SA', 'MAXED_SA');

INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('MAXINV_SA', 'Max Investments', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 0, 0, 0, 301, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('MAXINC_SA', 'Max Income', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 0, 0, 0, 301, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('MAXED_SA', 'Max Education', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 0, 0, 0, 301, 0, 'WorkItem', 0);

INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (301, 'MAX_SA', 'Max', 'Max');

INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPhaseIn, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy)
VALUES (301, 'AgreementInfo', 0, 'Lump sum', 'Lump sum', 'Enkelbedrag', 1, 0, 10000, 0, 0, NULL, 10, 'Deposit', 'Direct', 0, 0, 0, 2, 2, 0, 0, 0, 0, 1, NULL, 0, 0, 0, 1, 0, 'Default', 'Default', 'Default', 'Default', 'DefaultSingle', 'Default');
INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, DefaultFrequency, DefaultPremiumIncreaseRate, MinPremiumIncreaseRate, MaxPremiumIncreaseRate, PremiumIncreaseRateDecimals, DefaultIllustrativeTerm, MinIllustrativeTerm, MaxIllustrativeTerm, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy, AllowedPremiumIncreaseStrategy)
VALUES (302, 'RecurringAgreementInfo', 1, 'Debit order', 'Debit order', 'Debietorder', 0, 0, 300, 0, 0, NULL, 10, 'DebitOrder', 0, 0, 0, 2, 2, 0, 0, 0, 0, 2, NULL, 0, 0, 0, 1, 0, 1, 0, 0, 20, 2, 10, 1, 40, 'Default', 'Default', 'Default', 'Default', 'DefaultRecurring', 'Default', 'Default');

INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (301, 101, 1, 301);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (302, 102, 1, 301);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (303, 101, 1, 302);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (304, 102, 1, 302);

INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (301, 101);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (301, 102);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (302, 102);
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (301, 'Deposit');
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (302, 'DebitOrder');
INSERT INTO AgreementInfoFrequency (AgreementInfoId, Frequency) VALUES (302, 1);
INSERT INTO AgreementInfoPhaseIn (AgreementInfoId, PhaseIn) VALUES (301, 'Direct');
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (301, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (301, 11);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (302, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (302, 11);

INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (301, 'InvestmentProductInfo', 'InvestmentProduct', 'SA_LIFE_LIP01_STANDALONE', 'Max Investment', 'Max Belegging', 'SouthAfrica', 'DiscLIFE', 1, 0, 0, 1, 0, 0, 0, 0, 0, 1, 'Default', 'Max Investment');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (301, 301);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (301, 302);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (301, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (301, 4);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (301, 5);
INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (302, 'InvestmentProductInfo', 'InvestmentProduct', 'SA_LISP_RAP02_RA', 'Max Retirement Annuity', 'Max Uittreeannuiteit', 'SouthAfrica', 'PreRet', 0, 0, 0, 2, 0, 0, 0, 0, 0, 1, 'Default', 'Max Retirement Annuity');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (302, 301);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (302, 302);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (302, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (302, 4);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (302, 5);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (301, 301, 302, 0);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (302, 302, 301, 0);

INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, LowProjectionRate, HighProjectionRate, FinalisorCode)
VALUES (301, 'ContractInfo', 301, 'SouthAfrica', 'Simple', 'Max', 1, 0, 1, 1, 1, 1, 1, 0, 1, 0, 6, 10, 'MAX_SA');
UPDATE ContractInfo SET DomainNameEnglish = 'Max', DomainNameAfrikaans = 'Max', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 301;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Lump sum', PaymentTextAfrikaans = 'Enkelbedrag', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 301;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Debit order', PaymentTextAfrikaans = 'Debietorder', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 302;
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (301, 301);
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (301, 302);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (301, 101);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (301, 1);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (301, 2);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (301, 'Investment', 'EvvaRex.SalesGear.Reporting.Max.InvReport, EvvaRex.SalesGear.Reporting.Max');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (301, 301);

-- Max Namibia (MAX_NAM).

DELETE FROM ContractInfoReport WHERE ContractInfoId = 401;
DELETE FROM ContractInfoStep WHERE ContractInfoId = 401;
DELETE FROM ContractInfoRole WHERE ContractInfoId = 401;
DELETE FROM ContractInfoProduct WHERE ContractInfoId = 401;
DELETE FROM ProductCombinationInfo WHERE ProductInfoId IN (401, 402);
DELETE FROM ProductInfoStep WHERE ProductInfoId IN (401, 402);
DELETE FROM ProductInfoRole WHERE ProductInfoId IN (401, 402);
DELETE FROM ProductInfoAgreement WHERE ProductInfoId IN (401, 402);
DELETE FROM AgreementInfoStep WHERE AgreementInfoId IN (401, 402);
DELETE FROM AgreementInfoPhaseIn WHERE AgreementInfoId IN (401, 402);
DELETE FROM AgreementInfoFrequency WHERE AgreementInfoId IN (401, 402);
DELETE FROM AgreementInfoPaymentMethod WHERE AgreementInfoId IN (401, 402);
DELETE FROM AgreementInfoRemuneration WHERE AgreementInfoId IN (401, 402);
DELETE FROM FundAgreementInfo WHERE AgreementInfoId IN (401, 402);
DELETE FROM ReportInfo WHERE Id IN (401);
DELETE FROM ContractInfo WHERE Id = 401;
DELETE FROM ProductInfo WHERE Id IN (401, 402);
DELETE FROM AgreementInfo WHERE Id IN (401, 402);
DELETE FROM BrandInfo WHERE Id = 401;
DELETE FROM CategoryInfo WHERE Id IN ('MAXINV_NAM');

INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('MAXINV_NAM', 'Max Investments Namibia', 0, 1, NULL, NULL, 'Namibia', 0, 0, 1, 0, 0, 0, 401, 0, 'WorkItem', 0);

INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (401, 'MAX_NAM', 'Max', 'Max');

INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPhaseIn, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy)
VALUES (401, 'AgreementInfo', 0, 'Lump sum', 'Lump sum', 'Enkelbedrag', 1, 0, 10000, 0, 0, NULL, 10, 'Deposit', 'Direct', 0, 0, 0, 2, 2, 0, 0, 0, 0, 1, NULL, 0, 0, 0, 1, 0, 'Default', 'Default', 'Default', 'Default', 'DefaultSingle', 'Default');
INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, DefaultFrequency, DefaultPremiumIncreaseRate, MinPremiumIncreaseRate, MaxPremiumIncreaseRate, PremiumIncreaseRateDecimals, DefaultIllustrativeTerm, MinIllustrativeTerm, MaxIllustrativeTerm, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy, AllowedPremiumIncreaseStrategy)
VALUES (402, 'RecurringAgreementInfo', 1, 'Debit order', 'Debit order', 'Debietorder', 0, 0, 300, 0, 0, NULL, 10, 'DebitOrder', 0, 0, 0, 2, 2, 0, 0, 0, 0, 2, NULL, 0, 0, 0, 1, 0, 1, 0, 0, 20, 2, 10, 1, 40, 'Default', 'Default', 'Default', 'Default', 'DefaultRecurring', 'Default', 'Default');

INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (401, 101, 1, 401);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (402, 102, 1, 401);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (403, 101, 1, 402);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (404, 102, 1, 402);

INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (401, 101);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (401, 102);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (402, 102);
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (401, 'Deposit');
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (402, 'DebitOrder');
INSERT INTO AgreementInfoFrequency (AgreementInfoId, Frequency) VALUES (402, 1);
INSERT INTO AgreementInfoPhaseIn (AgreementInfoId, PhaseIn) VALUES (401, 'Direct');
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (401, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (401, 12);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (402, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (402, 12);

INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (401, 'InvestmentProductInfo', 'InvestmentProduct', 'NAM_LISP_INV02_STANDALONE', 'Max Investment', 'Max Belegging', 'Namibia', 'DiscLISP', 1, 0, 0, 1, 0, 0, 0, 0, 0, 1, 'Default', 'Max Investment');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (401, 401);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (401, 402);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (401, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (401, 4);
INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (402, 'InvestmentProductInfo', 'InvestmentProduct', 'NAM_LISP_ICA01_STANDALONE', 'Max Income', 'Max Inkomste', 'Namibia', 'PostRet', 0, 0, 0, 2, 0, 0, 0, 0, 0, 1, 'Default', 'Max Income');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (402, 401);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (402, 402);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (402, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (402, 4);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (401, 401, 402, 0);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (402, 402, 401, 0);

INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, LowProjectionRate, HighProjectionRate, FinalisorCode)
VALUES (401, 'ContractInfo', 401, 'Namibia', 'Simple', 'Max', 1, 0, 1, 1, 1, 1, 1, 0, 1, 0, 6, 10, 'MAX_NAM');
UPDATE ContractInfo SET DomainNameEnglish = 'Max', DomainNameAfrikaans = 'Max', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 401;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Lump sum', PaymentTextAfrikaans = 'Enkelbedrag', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 401;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Debit order', PaymentTextAfrikaans = 'Debietorder', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 402;
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (401, 401);
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (401, 402);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (401, 101);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (401, 1);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (401, 2);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (401, 'Investment', 'EvvaRex.SalesGear.Reporting.Max.InvReport, EvvaRex.SalesGear.Reporting.Max');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (401, 401);
