-- The categories whose work the front-office engine (the native plugin, 022 HostInterop) builds, loads and reports on:
-- Greenlight (GLT_SA, GLT_NAM: 026's Finalisor export of GLT_SA, the Siebel launch's "GREENLIGHT" line), packages
-- (PKG_SA, PKG_NAM), investment analysis (IAT_SA), IF_SA and Health Solutions (HEALTH_SA, the Siebel launch's "Health
-- Solutions" line, and HEALTH_COMP_SA); 057's upgrade steps read their saved work as the engine's XML. They are built
-- through the "Interop" work provider (Interop 1): New Work hands them to the engine, and the Siebel launch hands the
-- engine its driver (IInteropDriver.UseDriver). Each names a brand of its key (Health Solutions one for both); the
-- engine's products are its own. A new Greenlight contract takes the ESK stop-order company (052
-- GreenlightContract.Defaults). The Greenlight brands' contract is the code's Greenlight contract (052) with the risk
-- products the engine offers (its life and disability cover, each paid by a risk premium); no contract report: 002
-- HtmlReportGenerator (a TypeName of ".xsl") reads the work item's advice, and the engine saves its own report with its quote.
-- Its business overheads cover (803) is offered only where the business risk advice recommends income cover (Advice.sql).
-- Deleted first, as every reference script runs on each upgrade.

DELETE FROM CategoryInfo WHERE Id IN ('GLT_SA', 'GLT_NAM', 'PKG_SA', 'PKG_NAM', 'IAT_SA', 'IF_SA', 'HEALTH_SA', 'HEALTH_COMP_SA');
DELETE FROM BrandInfo WHERE Id IN (801, 802, 803, 804, 805, 806, 807);
DELETE FROM StopOrderInfo WHERE Id = 'ESK';
DELETE FROM ContractInfoReport WHERE ContractInfoId IN (801, 802);
DELETE FROM ReportInfo WHERE Id IN (801);
DELETE FROM ContractInfoRole WHERE ContractInfoId IN (801, 802);
DELETE FROM ContractInfoProduct WHERE ContractInfoId IN (801, 802);
DELETE FROM ContractInfo WHERE Id IN (801, 802);
DELETE FROM ProductInfoRole WHERE ProductInfoId IN (801, 802, 803);
DELETE FROM ProductInfoAgreement WHERE ProductInfoId IN (801, 802, 803);
DELETE FROM ProductInfo WHERE Id IN (801, 802, 803);
DELETE FROM AgreementInfo WHERE Id IN (801);

INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('GLT_SA', 'Greenlight', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 1, 0, 0, 801, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('GLT_NAM', 'Greenlight Namibia', 0, 1, NULL, NULL, 'Namibia', 0, 0, 1, 1, 0, 0, 802, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('PKG_SA', 'Packages', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 1, 0, 0, 803, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('PKG_NAM', 'Packages Namibia', 0, 1, NULL, NULL, 'Namibia', 0, 0, 1, 1, 0, 0, 804, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('IAT_SA', 'Investment Analysis', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 1, 0, 0, 805, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('IF_SA', 'IF', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 1, 0, 0, 806, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('HEALTH_SA', 'Health Solutions', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 1, 0, 0, 807, 0, 'WorkItem', 0);
INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('HEALTH_COMP_SA', 'Health Solutions Comparison', 0, 1, NULL, NULL, 'SouthAfrica', 0, 0, 1, 1, 0, 0, 807, 0, 'WorkItem', 0);

INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (801, 'GLT_SA', 'Greenlight', 'Greenlight');
INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (802, 'GLT_NAM', 'Greenlight Namibia', 'Greenlight Namibia');
INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (803, 'PKG_SA', 'Packages', 'Packages');
INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (804, 'PKG_NAM', 'Packages Namibia', 'Packages Namibia');
INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (805, 'IAT_SA', 'Investment Analysis', 'Investment Analysis');
INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (806, 'IF_SA', 'IF', 'IF');
INSERT INTO BrandInfo (Id, Type, NameEnglish, NameAfrikaans) VALUES (807, 'HEALTH_SA', 'Health Solutions', 'Health Solutions');

INSERT INTO StopOrderInfo (Id, StopOrderCode, Territory, Name, Levy, GovernmentIndicator) VALUES ('ESK', 'ESK', 'SouthAfrica', 'Eskom', 0, 0);

INSERT INTO AgreementInfo (Id, ClassName, Type, Description, PaymentNameEnglish, PaymentNameAfrikaans, DefaultIncluded, StateIncluded, MinPayment, MaxFundsAllowed, DefaultPaymentMethod, PaymentDecimals, FundSplitDecimals, DisplayOrder, Active, DefaultFrequency, MinStartDateStrategy, MaxStartDateStrategy, DefaultStartDateStrategy, RemunerationStrategy, MinPaymentStrategy, MaxPaymentStrategy, AllowedPremiumIncreaseStrategy)
VALUES (801, 'RecurringAgreementInfo', 3, 'Premium', 'Premium', 'Premie', 1, 0, 0, 0, 'DebitOrder', 2, 2, 1, 1, 1, 'Default', 'Default', 'Default', 'Default', 'DefaultRecurring', 'Default', 'Default');
INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy,
    MinHealthLoading, MaxHealthLoading, MinCoverLoading, MaxCoverLoading, AcceleratorsAllowed, LoadingsAllowed, StateWaitingPeriod, StateClaimPayment, StateReasonForCover, StateConformingPolicy, StateCoverStyle, StatePremiumIncrease, StateGuaranteedTerm, StateFrequency)
VALUES (801, 'RiskProductInfo', 'RiskProduct', 'SA_LIFE_LSD_STANDALONE', 'Life Cover', 'Lewensdekking', 'SouthAfrica', 'Death', 1, 0, 0, 1, 0, 0, 1, 0, 0, 1, 'Default', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy,
    MinHealthLoading, MaxHealthLoading, MinCoverLoading, MaxCoverLoading, AcceleratorsAllowed, LoadingsAllowed, StateWaitingPeriod, StateClaimPayment, StateReasonForCover, StateConformingPolicy, StateCoverStyle, StatePremiumIncrease, StateGuaranteedTerm, StateFrequency)
VALUES (802, 'RiskProductInfo', 'RiskProduct', 'SA_LIFE_FCD_STANDALONE', 'Disability Cover', 'Ongeskiktheidsdekking', 'SouthAfrica', 'Disability', 1, 0, 0, 2, 0, 0, 1, 0, 0, 1, 'Default', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO ProductInfo (Id, ClassName, Type, ProductCode, NameEnglish, NameAfrikaans, Territory, SubCategory, DefaultIncluded, StateIncluded, StateAdminFeeDiscounts, DisplayOrder, StateReasonForProduct, AllowMultipleRoles, AtLeastOneProductRoleRequired, ProductGroup, CMADetailsApplicable, Active, AdminFeeDiscountsStrategy,
    MinHealthLoading, MaxHealthLoading, MinCoverLoading, MaxCoverLoading, AcceleratorsAllowed, LoadingsAllowed, StateWaitingPeriod, StateClaimPayment, StateReasonForCover, StateConformingPolicy, StateCoverStyle, StatePremiumIncrease, StateGuaranteedTerm, StateFrequency)
VALUES (803, 'RiskProductInfo', 'RiskProduct', 'SA_LIFE_BIODB_STANDALONE', 'Business Overheads Cover', 'Besigheidsonkostedekking', 'SouthAfrica', 'Disability', 1, 0, 0, 3, 0, 0, 1, 0, 0, 1, 'Default', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (801, 801);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (802, 801);
INSERT INTO ProductInfoAgreement (ProductInfoId, AgreementInfoId) VALUES (803, 801);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (801, 102);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (802, 102);
INSERT INTO ProductInfoRole (ProductInfoId, RoleInfoId) VALUES (803, 102);
INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, FinalisorCode)
VALUES (801, 'GreenlightContractInfo', 801, 'SouthAfrica', 'Greenlight', 'Greenlight', 1, 0, 1, 1, 1, 1, 1, 1, 0, 0, 'GLT_SA');
UPDATE ContractInfo SET DomainNameEnglish = 'Greenlight', DomainNameAfrikaans = 'Greenlight', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 801;
INSERT INTO ContractInfo (Id, ClassName, BrandId, Territory, Type, Description, DefaultInclude, StateInclude, AllowMultipleProducts, AllowPerson, AllowInstitution, AllowExportToFinalisor, AtLeastOneContractingPartyRequired, AllowMultipleContractingParties, ProductRoleEqualsContractRole, RetirementAgeRuleApplicable, FinalisorCode)
VALUES (802, 'GreenlightContractInfo', 802, 'Namibia', 'Greenlight', 'Greenlight Namibia', 1, 0, 1, 1, 1, 1, 1, 1, 0, 0, 'GLT_NAM');
UPDATE ContractInfo SET DomainNameEnglish = 'Greenlight Namibia', DomainNameAfrikaans = 'Greenlight Namibia', RoleTextEnglish = 'Contracting party', RoleTextAfrikaans = 'Kontrakterende party' WHERE Id = 802;
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (801, 801);
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (801, 802);
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (802, 801);
INSERT INTO ContractInfoProduct (ContractInfoId, ProductInfoId) VALUES (802, 802);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (801, 101);
INSERT INTO ContractInfoRole (ContractInfoId, RoleInfoId) VALUES (802, 101);
