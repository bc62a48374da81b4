-- Reference rows the creating and calculating of a work item reads (043 Domain.Work, 061 Calculators), in their
-- plainest working form: one Namibian unit trust brand with one contract, one investment product, a lump sum and a
-- debit order payment, two funds for each (a marketing category and sub-category each, which order and group them
-- where funds are chosen), the initial and annual adviser fees, the contracting party and life
-- covered roles, and the categories of each kind the new-work wizard offers: the list filters ALL and UNKNOWN
-- (CategoryInfos.All, .Unknown, hidden), a work item category built by the program's own provider (Interop 0) and
-- one built through the host (Interop 1); both read the brand by their InfoId. The upfront administration fee scale
-- (GalaxyUpfrontAdminFee, calc "UpfrontAdminFeeAmt") is one band for Namibia up to its cutoff
-- (CalculatorConstants.NAM_UPFRONT_ADMIN_FEE_CUTTOFF); South Africa charges none (its cutoff is 1).
-- Enums and int reference codes are stored as numbers: RoleType CP 1, LC 2; AgreementType Single 0, Recurring 1;
-- Frequencies Monthly 1; FundStatusTypes Open 1; ContractGroupTypes UTSA 14 (the unit trusts' group, which the
-- Finalisor export names). Deleted first (children first), as every reference script runs
-- on each upgrade.

DELETE FROM ContractInfoRole WHERE ContractInfoId = 101;
DELETE FROM ContractInfoProduct WHERE ContractInfoId = 101;
DELETE FROM ProductInfoRole WHERE ProductInfoId = 101;
DELETE FROM ProductInfoAgreement WHERE ProductInfoId = 101;
DELETE FROM AgreementInfoFrequency WHERE AgreementInfoId IN (101, 102);
DELETE FROM AgreementInfoPhaseIn WHERE AgreementInfoId IN (101, 102);
DELETE FROM AgreementInfoPaymentMethod WHERE AgreementInfoId IN (101, 102);
DELETE FROM AgreementInfoRemuneration WHERE AgreementInfoId IN (101, 102);
DELETE FROM FundAgreementInfo WHERE AgreementInfoId IN (101, 102);
DELETE FROM ContractInfo WHERE Id = 101;
DELETE FROM ProductInfo WHERE Id = 101;
DELETE FROM AgreementInfo WHERE Id IN (101, 102);
DELETE FROM RemunerationAgreementInfo WHERE Id IN (101, 102);
DELETE FROM RemunerationInfo WHERE Id IN (101, 102);
DELETE FROM ContractGroupFundInfo WHERE Id IN (101, 102);
DELETE FROM CoreFundInfo WHERE Id IN (101, 102);
DELETE FROM MarketingSubCategoryInfo WHERE Id IN (101, 102);
DELETE FROM MarketingCategoryInfo WHERE Id IN (101, 102);
DELETE FROM RoleInfo WHERE Id IN (101, 102);
DELETE FROM BrandInfo WHERE Id = 101;
DELETE FROM CategoryInfo WHERE Id IN ('ALL', 'UNKNOWN', 'UT_QUOTE_NAM', 'UT_HOST_NAM');
DELETE FROM info.RatesBasedOnDecimalLimitsPerTerritory WHERE CalculationName = 'UpfrontAdminFeeAmt';

INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('ALL', 'All', 0, 0, NULL, NULL, NULL, 0, 0, 0, 0, 0, 0, 0, 1, NULL, 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('UNKNOWN', 'Unknown', 0, 0, NULL, NULL, NULL, 0, 0, 0, 0, 0, 0, 0, 1, NULL, 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('UT_QUOTE_NAM', 'Unit Trusts Namibia', 0, 1, 'UT', 'NAM_LISP_INV02_STANDALONE', 'Namibia', 0, 0, 1, 0, 0, 0, 101, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('UT_HOST_NAM', 'Unit Trusts Namibia (host)', 0, 1, 'UT', 'NAM_LISP_INV02_STANDALONE', 'Namibia', 0, 0, 1, 1, 0, 0, 101, 0, 'WorkItem', 0);

INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (101, 'UT_QUOTE_NAM', 'Unit Trusts', 'Effektetrusts');

INSERT INTO RoleInfo (Id, Type, Description, MinAgeNext, MaxAgeNext) VALUES (101, 1, 'Contracting party', 18, 120);
INSERT INTO RoleInfo (Id, Type, Description, MinAgeNext, MaxAgeNext) VALUES (102, 2, 'Life covered', 1, 120);

INSERT INTO CoreFundInfo (Id, ILBDCode, JSECode, Name, BuySellRate, AssetManagementFee, UnderlyingFOFFee, TotalExpenseRatio, ExcludeForCompany, InternationalFund, PIGSCompliant, GuaranteedType, Territory, Term, ExcludeForPortfolioTool, ShowIMLs, RiskCategory, TransactionCost, Rebate)
VALUES (101, 'NBAL', 'NBAL', 'Namibia Balanced Fund', 0, 1.25, 0, 1.4, 0, 0, 1, 0, 'Namibia', 0, 0, 0, 3, 0, 0);
INSERT INTO CoreFundInfo (Id, ILBDCode, JSECode, Name, BuySellRate, AssetManagementFee, UnderlyingFOFFee, TotalExpenseRatio, ExcludeForCompany, InternationalFund, PIGSCompliant, GuaranteedType, Territory, Term, ExcludeForPortfolioTool, ShowIMLs, RiskCategory, TransactionCost, Rebate)
VALUES (102, 'NMMK', 'NMMK', 'Namibia Money Market Fund', 0, 0.5, 0, 0.6, 0, 0, 1, 0, 'Namibia', 0, 0, 0, 1, 0, 0);

INSERT INTO MarketingCategoryInfo (Id, DisplayOrder, NameEnglish, NameAfrikaans) VALUES (101, 1, 'Multi-asset funds', 'Multibatefondse');
INSERT INTO MarketingCategoryInfo (Id, DisplayOrder, NameEnglish, NameAfrikaans) VALUES (102, 2, 'Money market funds', 'Geldmarkfondse');
INSERT INTO MarketingSubCategoryInfo (Id, DisplayOrder, NameEnglish, NameAfrikaans, MarketingCategoryId) VALUES (101, 1, 'Balanced', 'Gebalanseerd', 101);
INSERT INTO MarketingSubCategoryInfo (Id, DisplayOrder, NameEnglish, NameAfrikaans, MarketingCategoryId) VALUES (102, 1, 'Money market', 'Geldmark', 102);

INSERT INTO ContractGroupFundInfo (Id, CoreFundId, ContractGroup, AllowAsGuarantee, AllowWithdrawal, Elite, ExclusiveAllIn, RetirementFund, Matador, GuaranteeRate, MinRecurringPaymentAmount, MinSinglePaymentAmount, OpenArchitectureFee, TrustRate, Status, GreenFund, MarketingSubCategoryId)
VALUES (101, 101, 14, 0, 1, 0, 0, 0, 0, 0, 300, 10000, 0, 0, 1, 0, 101);
INSERT INTO ContractGroupFundInfo (Id, CoreFundId, ContractGroup, AllowAsGuarantee, AllowWithdrawal, Elite, ExclusiveAllIn, RetirementFund, Matador, GuaranteeRate, MinRecurringPaymentAmount, MinSinglePaymentAmount, OpenArchitectureFee, TrustRate, Status, GreenFund, MarketingSubCategoryId)
VALUES (102, 102, 14, 0, 1, 0, 0, 0, 0, 0, 300, 10000, 0, 0, 1, 0, 102);

INSERT INTO RemunerationInfo (Id, Code, Criteria, Trail, DefaultStandard, StateStandard) VALUES (101, 'UpfrontRemunerationFee', 0, 0, 0, 0);
INSERT INTO RemunerationInfo (Id, Code, Criteria, Trail, DefaultStandard, StateStandard) VALUES (102, 'TrailRemunerationFee_STANDARD', 0, 1, 0, 0);

INSERT INTO RemunerationAgreementInfo (Id, Description, DefaultPercent, MinimumPercent, MaximumPercent, NumberOfDecimals, VATIncluded, CalculatedPercentageBase, InfoId)
VALUES (101, 'Initial adviser fee', 3, 0, 3, 2, 0, 0, 101);
INSERT INTO RemunerationAgreementInfo (Id, Description, DefaultPercent, MinimumPercent, MaximumPercent, NumberOfDecimals, VATIncluded, CalculatedPercentageBase, InfoId)
VALUES (102, 'Annual adviser fee', 0.5, 0, 1, 2, 0, 0, 102);

INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPhaseIn, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy)
VALUES (101, 'AgreementInfo', 0, 'Lump sum', 'Lump sum', 'Enkelbedrag', 1, 0, 10000, 0, 0, NULL, 10, 'Deposit', 'Direct', 0, 0, 0, 2, 2, 0, 0, 0, 0, 1, NULL, 0, 0, 0, 1, 0, 'Default', 'Default', 'Default', 'Default', 'DefaultSingle', 'Default');
INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MinPaymentExistingFundValue, ApplyMinPaymentIfMultiplePayments, DefaultPayment, MaxFundsAllowed, DefaultPaymentMethod, DefaultPIGS, PIGSForexApplicable, IMLSApplicable, PaymentDecimals, FundSplitDecimals, ShowVATNote, ShowAdviserFeeNote, ShowPaymentAmountNote, MinFundSplit, DisplayOrder, DefaultFundId, ShowStandardFundsNote, DefaultConsolidation, DefaultTransfer, Active, EducationInflationApplicable, DefaultFrequency, DefaultPremiumIncreaseRate, MinPremiumIncreaseRate, MaxPremiumIncreaseRate, PremiumIncreaseRateDecimals, DefaultIllustrativeTerm, MinIllustrativeTerm, MaxIllustrativeTerm, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy, AllowedPremiumIncreaseStrategy)
VALUES (102, 'RecurringAgreementInfo', 1, 'Debit order', 'Debit order', 'Debietorder', 0, 0, 300, 0, 0, NULL, 10, 'DebitOrder', 0, 0, 0, 2, 2, 0, 0, 0, 0, 2, NULL, 0, 0, 0, 1, 0, 1, 0, 0, 20, 2, 10, 1, 40, 'Default', 'Default', 'Default', 'Default', 'DefaultRecurring', 'Default', 'Default');

INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (101, 101, 1, 101);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (102, 102, 1, 101);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (103, 101, 1, 102);
INSERT INTO FundAgreementInfo (Id, ContractGroupFundInfoId, Active, AgreementInfoId) VALUES (104, 102, 1, 102);

INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (101, 101);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (101, 102);
INSERT INTO AgreementInfoRemuneration (AgreementInfoId, RemunerationAgreementInfoId) VALUES (102, 102);
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (101, 'Deposit');
INSERT INTO AgreementInfoPaymentMethod (AgreementInfoId, PaymentMethod) VALUES (102, 'DebitOrder');
INSERT INTO AgreementInfoFrequency (AgreementInfoId, Frequency) VALUES (102, 1);
INSERT INTO AgreementInfoPhaseIn (AgreementInfoId, PhaseIn) VALUES (101, 'Direct');

INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, SubCategory, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy, Description)
VALUES (101, 'InvestmentProductInfo', 'InvestmentProduct', 'NAM_LISP_INV02_STANDALONE', 'Unit Trust Investment', 'Effektetrustbelegging', 'Namibia', 1, 0, 0, 'DiscLISP', 1, 0, 0, 0, 0, 0, 1, 'Default', 'Unit Trust Investment');
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (101, 101);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (101, 102);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (101, 102);

INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, LowProjectionRate, HighProjectionRate, FinalisorCode)
VALUES (101, 'ContractInfo', 101, 'Namibia', 'Simple', 'Unit Trusts', 1, 0, 1, 1, 1, 0, 1, 0, 1, 0, 6, 10, 'UT_QUOTE_NAM');
UPDATE ContractInfo SET DomainNameEnglish = 'Unit Trusts', DomainNameAfrikaans = 'Effektetrusts', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 101;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Lump sum', PaymentTextAfrikaans = 'Enkelbedrag', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 101;
UPDATE AgreementInfo SET PaymentTextEnglish = 'Debit order', PaymentTextAfrikaans = 'Debietorder', DateOfEntryTextEnglish = 'Date of entry', DateOfEntryTextAfrikaans = 'Intreedatum' WHERE Id = 102;
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (101, 101);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (101, 101);

INSERT INTO info.RatesBasedOnDecimalLimitsPerTerritory (CalculationName, Territory, LowerLimit, UpperLimit, RatePerc, RateAmt)
VALUES ('UpfrontAdminFeeAmt', 'Namibia', 0, 1250000, 1, 0);
