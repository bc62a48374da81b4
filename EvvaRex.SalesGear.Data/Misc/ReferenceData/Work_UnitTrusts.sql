-- The South African unit trust brand (UT_QUOTE_SA: 026 registers its Finalisor export under this key), its category
-- (built by the program's own provider, offered in New Work), two contracts exported to the Finalisor, one for a unit
-- trust investment and one for a preservation fund, which offers the AllaNor preservation report (034 reads its
-- contract's first product as the preservation fund, a RetirementProduct). The editor offers the contract, the
-- product, and for each payment its funds and unit trust adviser fees. The preservation fund's lump sum is the money
-- its withdrawal is drawn from (an agreement of type Withdrawal, 043 Withdrawal), and it offers one investment
-- withdrawal, from 2.5% to 17.5% of it a year, monthly in arrear or quarterly, half-yearly or yearly in advance, from
-- all its funds in proportion or from the funds chosen, with its own pane.
-- Each brand has its own lump sum and debit order (the limits, decimals and projection rates
-- of the Namibian unit trusts in Work.sql), both over Work.sql's two funds and its initial and annual adviser fees,
-- and the contracting party and life covered roles of Work.sql; the lump sum phases in directly. Products may be
-- joined by each other (Add Products). Ids are the brand's block (brand, contract, products, agreements, funds,
-- reports from its first id). Deleted first (children first), as every reference script runs on each upgrade.

DELETE FROM ProductInfoWithdrawal WHERE ProductInfoId = 202;
DELETE FROM WithdrawalInfoStep WHERE WithdrawalInfoId = 201;
DELETE FROM WithdrawalInfoFrequency WHERE WithdrawalInfoId = 201;
DELETE FROM WithdrawalInfoMode WHERE WithdrawalInfoId = 201;
DELETE FROM WithdrawalInfoFundAllocationType WHERE WithdrawalInfoId = 201;
DELETE FROM WithdrawalInfo WHERE Id = 201;
DELETE FROM ContractInfoReport WHERE ContractInfoId IN (201, 202);
DELETE FROM ContractInfoStep WHERE ContractInfoId IN (201, 202);
DELETE FROM ContractInfoRole WHERE ContractInfoId IN (201, 202);
DELETE FROM ContractInfoProduct WHERE ContractInfoId IN (201, 202);
DELETE FROM ProductCombinationInfo WHERE ProductInfoId IN (201, 202);
DELETE FROM ProductInfoStep WHERE ProductInfoId IN (201, 202);
DELETE FROM ProductInfoRole WHERE ProductInfoId IN (201, 202);
DELETE FROM ProductInfoAgreement WHERE ProductInfoId IN (201, 202);
DELETE FROM AgreementInfoStep WHERE AgreementInfoId IN (201, 202, 203);
DELETE FROM AgreementInfoPhaseIn WHERE AgreementInfoId IN (201, 202, 203);
DELETE FROM AgreementInfoFrequency WHERE AgreementInfoId IN (201, 202, 203);
DELETE FROM AgreementInfoPaymentMethod WHERE AgreementInfoId IN (201, 202, 203);
DELETE FROM AgreementInfoRemuneration WHERE AgreementInfoId IN (201, 202, 203);
DELETE FROM FundAgreementInfo WHERE AgreementInfoId IN (201, 202, 203);
DELETE FROM ReportInfo WHERE Id IN (201);
DELETE FROM ContractInfo WHERE Id IN (201, 202);
DELETE FROM ProductInfo WHERE Id IN (201, 202);
DELETE FROM AgreementInfo WHERE Id IN (201, 202, 203);
DELETE FROM BrandInfo WHERE Id = 201;
DELETE FROM CategoryInfo WHERE Id IN ('UT_QUOTE_SA');

INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('UT_QUOTE_SA', 'Unit Trusts South Africa', 0, 1, 'UT', NULL, 'SouthAfrica', 0, 0, 1, 0, 0, 0, 201, 0, 'WorkItem', 0);

INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (201, 'UT_QUOTE_SA', 'Unit Trusts', 'Effektetrusts');

INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPhaseIn, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy)
VALUES (201, 'AgreementInfo', 0, 'Lump sum', 'Lump sum', 'Enkelbedrag', 1, 0, 10000, 0, 0, NULL, 10, 'Deposit', 'Direct', 0, 0, 0, 2, 2, 0, 0, 0, 0, 1, NULL, 0, 0, 0, 1, 0, 'Default', 'Default', 'Default', 'Default', 'DefaultSingle', 'Default');
INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, DefaultFrequency, DefaultPremiumIncreaseRate, MinPremiumIncreaseRate, MaxPremiumIncreaseRate, PremiumIncreaseRateDecimals, DefaultIllustrativeTerm, MinIllustrativeTerm, MaxIllustrativeTerm, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy, AllowedPremiumIncreaseStrategy)
VALUES (202, 'RecurringAgreementInfo', 1, 'Debit order', 'Debit order', 'Debietorder', 0, 0, 300, 0, 0, NULL, 10, 'DebitOrder', 0, 0, 0, 2, 2, 0, 0, 0, 0, 2, NULL, 0, 0, 0, 1, 0, 1, 0, 0, 20, 2, 10, 1, 40, 'Default', 'Default', 'Default', 'Default', 'DefaultRecurring', 'Default', 'Default');
INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPhaseIn, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy)
VALUES (203, 'AgreementInfo', 17, 'Lump sum', 'Lump sum', 'Enkelbedrag', 1, 0, 10000, 0, 0, NULL, 10, 'Deposit', 'Direct', 0, 0, 0, 2, 2, 0, 0, 0, 0, 1, NULL, 0, 0, 0, 1, 0, 'Default', 'Default', 'Default', 'Default', 'DefaultSingle', 'Default');

INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (201, 101, 1, 201);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (202, 102, 1, 201);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (203, 101, 1, 202);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (204, 102, 1, 202);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (205, 101, 1, 203);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (206, 102, 1, 203);

INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (201, 101);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (201, 102);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (202, 102);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (203, 101);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (203, 102);
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (201, 'Deposit');
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (202, 'DebitOrder');
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (203, 'Deposit');
INSERT INTO AgreementInfoFrequency (AgreementInfoId, Frequency) VALUES (202, 1);
INSERT INTO AgreementInfoPhaseIn (AgreementInfoId, PhaseIn) VALUES (201, 'Direct');
INSERT INTO AgreementInfoPhaseIn (AgreementInfoId, PhaseIn) VALUES (203, 'Direct');
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (201, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (201, 10);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (202, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (202, 10);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (203, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (203, 10);

INSERT INTO WithdrawalInfo (Id, ClassType, Type, Description, DomainNameEnglish, DomainNameAfrikaans, DefaultIncluded, DefaultFrequency, DefaultCMA, MinPerc, MaxPerc, PercentageDecimals, AmountDecimals, FundSplitDecimals, FundAmountDecimals, AllowFundAmountAllocation, FundDefaultIncluded, DefaultWithdrawalDateStrategy, MinWithdrawalDateStrategy, MaxWithdrawalDateStrategy, StateJointLife, StateSafeIncome, StateFundAllocationType, ShowInfoTips, DefaultMode, DefaultAllocationType, DefaultFundAllocationType)
VALUES (201, 'Investment', 0, 'Withdrawal', 'Withdrawal', 'Onttrekking', 1, 1, 0, 2.5, 17.5, 2, 2, 2, 2, 0, 0, 'Default', 'Default', 'Default', 0, 0, 0, 0, 'Arrear', 'AnnualIncomePercent', 'CompulsoryEquallyAcrossFunds');
INSERT INTO WithdrawalInfoFrequency (WithdrawalInfoId, Frequency) VALUES (201, 1);
INSERT INTO WithdrawalInfoFrequency (WithdrawalInfoId, Frequency) VALUES (201, 2);
INSERT INTO WithdrawalInfoFrequency (WithdrawalInfoId, Frequency) VALUES (201, 3);
INSERT INTO WithdrawalInfoFrequency (WithdrawalInfoId, Frequency) VALUES (201, 4);
INSERT INTO WithdrawalInfoMode (WithdrawalInfoId, Mode) VALUES (201, 'Arrear');
INSERT INTO WithdrawalInfoMode (WithdrawalInfoId, Mode) VALUES (201, 'Advance');
INSERT INTO WithdrawalInfoFundAllocationType (WithdrawalInfoId, FundAllocationType) VALUES (201, 'CompulsoryEquallyAcrossFunds');
INSERT INTO WithdrawalInfoFundAllocationType (WithdrawalInfoId, FundAllocationType) VALUES (201, 'CompulsorySpecificFunds');
INSERT INTO WithdrawalInfoStep (WithdrawalInfoId, StepInfoId) VALUES (201, 15);

INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (201, 'InvestmentProductInfo', 'InvestmentProduct', 'SA_LISP_INV02_STANDALONE', 'Unit Trust Investment', 'Effektetrustbelegging', 'SouthAfrica', 'DiscLISP', 1, 0, 0, 1, 0, 0, 0, 0, 0, 1, 'Default', 'Unit Trust Investment');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (201, 201);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (201, 202);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (201, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (201, 4);
INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (202, 'InvestmentProductInfo', 'RetirementProduct', 'SA_LISP_UT_PRESPEN', 'Unit Trust Preservation Pension Fund', 'Effektetrust-bewaringspensioenfonds', 'SouthAfrica', 'PreRet', 0, 0, 0, 2, 0, 0, 0, 0, 0, 1, 'Default', 'Unit Trust Preservation Pension Fund');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (202, 203);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (202, 202);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (202, 102);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (202, 4);
INSERT INTO ProductInfoWithdrawal (ProductInfoId, WithdrawalInfoId) VALUES (202, 201);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (201, 201, 202, 0);
INSERT INTO ProductCombinationInfo (Id, ProductInfoId, CombinedProductId, AllowMultiples) VALUES (202, 202, 201, 0);

INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, LowProjectionRate, HighProjectionRate, FinalisorCode)
VALUES (201, 'ContractInfo', 201, 'SouthAfrica', 'Simple', 'Unit Trusts', 1, 0, 1, 1, 1, 1, 1, 0, 1, 0, 6, 10, 'UT_QUOTE_SA');
UPDATE ContractInfo SET DomainNameEnglish = 'Unit Trusts', DomainNameAfrikaans = 'Effektetrusts', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 201;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Lump sum', PaymentTextAfrikaans = 'Enkelbedrag', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id IN (201, 203);
UPDATE AgreementInfo SET PaymentTextEnglish = 'Debit order', PaymentTextAfrikaans = 'Debietorder', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 202;
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (201, 201);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (201, 101);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (201, 1);
INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, LowProjectionRate, HighProjectionRate, FinalisorCode)
VALUES (202, 'ContractInfo', 201, 'SouthAfrica', 'Simple', 'Unit Trust Preservation', 1, 0, 1, 1, 1, 1, 1, 0, 1, 0, 6, 10, 'UT_QUOTE_SA');
UPDATE ContractInfo SET DomainNameEnglish = 'Unit Trust Preservation', DomainNameAfrikaans = 'Effektetrust-bewaring', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 202;
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (202, 202);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (202, 101);
INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (202, 1);
INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (201, 'Preservation', 'EvvaRex.SalesGear.Reporting.AllaNor.PreservationReport, EvvaRex.SalesGear.Reporting.AllaNor');
INSERT INTO ContractInfoReport (ContractInfoId, ReportInfoId) VALUES (202, 201);
