-- Reference rows of the business risk advice (043 Domain.Work Advice, 014 Domain.RiskAdvice), in their plainest
-- working form: the South African category ADVICE_SA the new-work wizard offers (SubType 1, Advice: built by the
-- AdviceWorkItemBuilder, its InfoId naming the advice item), the risk advice item (AdviceItemType Risk 1) taking a
-- business or a person as its advice client (the role AdviceClient, RoleType 4), and the four risk needs it allows,
-- each resolved by its InfoType as 026 Configuration registers them and starting with preferences of the XML
-- lists (stored by their code). Every state is Enabled (0). A participant is 18 to 65 next birthday. The steps
-- are the pages of a need (NeedPresenter's tabs), each a presenter the need's type maps under that key (026
-- PresenterMappings); the solution pages (ManualAdd) follow once a solution is recommended. The BERNI
-- business-risk needs report (051) is offered for the advice item (024 EditorController) and each of its needs.
-- The needs with a death cover calculation (key person and buy and sell by their strategy, 026 StrategyConfiguration;
-- business contingency by its loans) recommend death cover (RecommendationType Death 1, the LumpSum recommendation),
-- met by the engine's life cover (Work_Engine.sql: contract 801, product 801, premium 801). The business overheads
-- need is the business's own (BusinessEntityOwned: 014 RequiredCoverAdviceClientOwned) and recommends income cover
-- (RecommendationType Income 8) by its strategy, met by the engine's business overheads cover (product 803). Each
-- need's rationale reason, and the reasons its risk products' preferences raise (014
-- RiskRecommendation.ProductChanged), has a rationale on that premium with one option.
-- This script runs before Work.sql (scripts run in name order) and deletes only its own rows, children first.

DELETE FROM NeedInfoRationale WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM RationaleInfoOption WHERE RationaleInfoId BETWEEN 2301 AND 2314;
DELETE FROM RationaleInfo WHERE Id BETWEEN 2301 AND 2314;
DELETE FROM RationaleOptionInfo WHERE Id = 2301;
DELETE FROM RiskNeedStrategy WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM NeedInfoRecommendation WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM RecommendationLinkInfo WHERE Id IN (2301, 2302);
DELETE FROM RecommendationInfo WHERE Id IN (2301, 2302);
DELETE FROM NeedInfoReport WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM AdviceItemInfoReport WHERE AdviceItemInfoId = 2301;
DELETE FROM ReportInfo WHERE Id = 2301;
DELETE FROM AdviceItemInfoNeed WHERE AdviceItemInfoId = 2301;
DELETE FROM NeedInfoStep WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM AdviceItemInfoRole WHERE AdviceItemInfoId = 2301;
DELETE FROM RiskNeedInfoSolutionStructure WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM RiskNeedInfoCoverStyle WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM RiskNeedInfoCoverIncrease WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM RiskNeedInfoPremiumIncrease WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM RiskNeedInfoGuaranteedTerm WHERE NeedInfoId IN (2301, 2302, 2303, 2304);
DELETE FROM NeedInfo WHERE Id IN (2301, 2302, 2303, 2304);
DELETE FROM AdviceItemInfo WHERE Id = 2301;
DELETE FROM RoleInfo WHERE Id = 2301;
DELETE FROM StepInfo WHERE Id IN (2301, 2302, 2303, 2304, 2305, 2306, 2307, 2308);
DELETE FROM CategoryInfo WHERE Id = 'ADVICE_SA';

INSERT INTO CategoryInfo (Id, Description, IncludeGS, Provider, BusinessCode, ProductCode, Territory, SubType, SkipParties, CanLoad, Interop, QuoteType, Parameter, InfoId, Hidden, ClassName, RequireStartDate)
VALUES ('ADVICE_SA', 'Business Risk Advice', 0, 0, NULL, NULL, 'SouthAfrica', 1, 0, 1, 0, 0, 0, 2301, 0, 'WorkItem', 0);

INSERT INTO RoleInfo (Id, Type, Description, MinAgeNext, MaxAgeNext) VALUES (2301, 4, 'Business entity', NULL, NULL);

INSERT INTO AdviceItemInfo (Id, Type, Territory, NameEnglish, NameAfrikaans, ScreenNameEnglish, ScreenNameAfrikaans, Assembly, WizardResource, AtLeastOneAdviceClientRequired, AllowMultipleAdviceClients, AllowPerson, AllowInstitution)
VALUES (2301, 1, 'SouthAfrica', 'Business Risk Advice', 'Besigheidsrisiko-advies', 'Needs', 'Behoeftes', NULL, NULL, 1, 0, 1, 1);
INSERT INTO AdviceItemInfoRole (AdviceItemInfoId, RoleInfoId) VALUES (2301, 2301);

INSERT INTO NeedInfo (Id, ClassName, InfoType, DisplayOrder, Description, SelectedDescription, AllowMultipleNeeds, StateRecommendations, AllowNaturalBusinessEntity, RationaleReason, RequireBusinessValuation, RequireBusinessOverheads,
    DefaultSolutionStructure, StateSolutionStructure, DefaultCoverStyle, StateCoverStyle, DefaultCoverIncrease, DefaultPremiumIncrease, StatePremiumIncrease, DefaultGuaranteedTerm, DefaultConforming, StateConforming, DefaultSplitOwnershipEqually, StateOwnershipQuestion, ReasonForCover,
    ParticipantInfoTipName, ParticipantGridName, ParticipantDescription, ParticipantDescriptionSingular, ParticipantPercentageDescription, StateParticipantPercentageShare, ParticipantPercSplitsEqualHundred, ParticipantPercSplitsLessThanHundred, ParticipantPercentageShareDecimals,
    StateParticipantEstateDuty, DefaultParticipantEstateDuty, StateParticipantLoanAmount, StateParticipantSummaryItem, StateParticipantExistingCoverGrid, StateAtLeastOneParticipant, StateReplaceCP, ParticipantRequireMonthlyIncome, ParticipantMinAge, ParticipantMaxAge)
VALUES (2301, 'RiskNeedInfo', 'KeyPerson', 1, 'Key Person', 'Key Person', 0, 0, 0, 'KeyPerson', 0, 0,
    'Standard', 0, 'WholeLife', 0, 'Level', 'Level', 0, 'NotImportant', 0, 0, 0, 0, 'Keyperson',
    'Key person', 'Key person', 'Key persons', 'Key person', 'Share', 0, 0, 0, 2,
    0, 0, 0, 0, 0, 0, 0, 0, 18, 65),
    (2302, 'RiskNeedInfo', 'BuyAndSell', 2, 'Buy and Sell', 'Buy and Sell', 0, 0, 0, 'BuyAndSell', 1, 0,
    'Standard', 0, 'WholeLife', 0, 'Level', 'Level', 0, 'NotImportant', 0, 0, 1, 0, 'BuySell',
    'Business owner', 'Business owner', 'Business owners', 'Business owner', 'Share', 0, 0, 0, 2,
    0, 0, 0, 0, 0, 0, 0, 0, 18, 65),
    (2303, 'RiskNeedInfo', 'BusinessContingency', 3, 'Business Contingency', 'Business Contingency', 0, 0, 0, 'BusinessContingency', 0, 0,
    'Loan', 0, 'WholeLife', 0, 'Level', 'Level', 0, 'NotImportant', 0, 0, 0, 0, 'BusContingency',
    'Surety', 'Surety', 'Sureties', 'Surety', 'Share', 0, 0, 0, 2,
    0, 0, 0, 0, 0, 0, 0, 0, 18, 65),
    (2304, 'RiskNeedInfo', 'BusinessOverheads', 4, 'Business Overheads', 'Business Overheads', 0, 0, 0, 'BusinessOverheads', 0, 1,
    'BusinessEntityOwned', 0, 'WholeLife', 0, 'Level', 'Level', 0, 'NotImportant', 0, 0, 0, 0, 'BusOverheads',
    'Key person', 'Key person', 'Key persons', 'Key person', 'Share', 0, 0, 0, 2,
    0, 0, 0, 0, 0, 0, 0, 0, 18, 65);

INSERT INTO RiskNeedInfoSolutionStructure (NeedInfoId, SolutionStructure) VALUES (2301, 'Standard'), (2302, 'Standard'), (2302, 'Alternative'), (2302, 'CompanyOwned'), (2303, 'Loan'), (2304, 'BusinessEntityOwned');
INSERT INTO RiskNeedInfoCoverStyle (NeedInfoId, CoverStyle) VALUES (2301, 'WholeLife'), (2301, 'Term'), (2302, 'WholeLife'), (2302, 'Term'), (2303, 'WholeLife'), (2303, 'Term'), (2304, 'WholeLife'), (2304, 'Term');
INSERT INTO RiskNeedInfoCoverIncrease (NeedInfoId, CoverIncrease) VALUES (2301, 'Level'), (2302, 'Level'), (2303, 'Level'), (2304, 'Level');
INSERT INTO RiskNeedInfoPremiumIncrease (NeedInfoId, PremiumIncrease) VALUES (2301, 'Level'), (2302, 'Level'), (2303, 'Level'), (2304, 'Level');
INSERT INTO RiskNeedInfoGuaranteedTerm (NeedInfoId, GuaranteedTerm) VALUES (2301, 'MostImportant'), (2301, 'ModeratelyImportant'), (2301, 'NotImportant'), (2302, 'MostImportant'), (2302, 'ModeratelyImportant'),
    (2302, 'NotImportant'), (2303, 'MostImportant'), (2303, 'ModeratelyImportant'), (2303, 'NotImportant'), (2304, 'MostImportant'), (2304, 'ModeratelyImportant'), (2304, 'NotImportant');

INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd)
VALUES (2301, 'Participants', 'Participant', 0, 1, 0), (2302, 'Preferences', 'Preferences', 0, 1, 0), (2303, 'Business Valuation', 'BuySellValuation', 0, 1, 0),
    (2304, 'Loans', 'LoanSummary', 0, 1, 0), (2305, 'Business Overheads', 'BusinessOverheads', 0, 1, 0),
    (2306, 'Proposed Solution', 'ProposedSolution', 1, 1, 1), (2307, 'Accepted Solution', 'AcceptedSolution', 1, 1, 1), (2308, 'Rationales', 'Rationales', 1, 1, 1);
INSERT INTO NeedInfoStep (NeedInfoId, StepInfoId) VALUES (2301, 2301), (2301, 2302), (2301, 2306), (2301, 2307), (2301, 2308),
    (2302, 2301), (2302, 2302), (2302, 2303), (2302, 2306), (2302, 2307), (2302, 2308),
    (2303, 2301), (2303, 2302), (2303, 2304), (2303, 2306), (2303, 2307), (2303, 2308),
    (2304, 2301), (2304, 2302), (2304, 2305), (2304, 2306), (2304, 2307), (2304, 2308);

INSERT INTO AdviceItemInfoNeed (AdviceItemInfoId, NeedInfoId) VALUES (2301, 2301), (2301, 2302), (2301, 2303), (2301, 2304);

INSERT INTO ReportInfo (Id, Name, TypeName) VALUES (2301, 'Business risk needs', 'EvvaRex.SalesGear.Reporting.BERNI.Report, EvvaRex.SalesGear.Reporting.BERNI');
INSERT INTO AdviceItemInfoReport (AdviceItemInfoId, ReportInfoId) VALUES (2301, 2301);
INSERT INTO NeedInfoReport (NeedInfoId, ReportInfoId) VALUES (2301, 2301), (2302, 2301), (2303, 2301), (2304, 2301);

INSERT INTO RecommendationInfo (Id, ClassName, AssignPreferencesToProductStrategy, Type, InfoDescription, RecommendationType, DescriptionEnglish, DescriptionAfrikaans, ShortDescriptionEnglish, ShortDescriptionAfrikaans, Required, DefaultIncluded, Sequence)
VALUES (2301, 'RiskRecommendationInfo', 'DefaultDeath', 'LumpSum', 'Death', 1, 'Death cover', 'Doodsdekking', 'Death', 'Dood', 1, 1, 1),
    (2302, 'RiskRecommendationInfo', 'DefaultIncome', 'Income', 'Income', 8, 'Income cover', 'Inkomstedekking', 'Income', 'Inkomste', 1, 1, 2);
INSERT INTO RecommendationLinkInfo (Id, RecommendationInfoId, ContractInfoId, ProductInfoId, ProductLinkInfoId, AgreementInfoId, Active) VALUES (2301, 2301, 801, 801, NULL, 801, 1), (2302, 2302, 801, 803, NULL, 801, 1);
INSERT INTO NeedInfoRecommendation (NeedInfoId, RecommendationInfoId) VALUES (2301, 2301), (2302, 2301), (2303, 2301), (2304, 2302);
INSERT INTO RiskNeedStrategy (Id, NeedInfoId, RecommendationInfoId, RequiredCoverAmountStrategy) VALUES (2301, 2301, 2301, 'KeyPersonDeathCover'), (2302, 2302, 2301, 'BuySellDeathCover'), (2303, 2304, 2302, 'BusinessOverheadsIncomeCover');

INSERT INTO RationaleOptionInfo (Id, DisplayOrder, DescriptionEnglish, DescriptionAfrikaans) VALUES (2301, 1, 'Discussed with the client', 'Met die kliënt bespreek');
INSERT INTO RationaleInfo (Id, Reason, AgreementInfoId) VALUES (2301, 'KeyPerson', 801), (2302, 'BuyAndSell', 801), (2303, 'BusinessContingency', 801), (2304, 'BusinessOverheads', 801),
    (2305, 'CoverStyleProductWholeLife', 801), (2306, 'CoverStyleProductTerm', 801), (2307, 'CoverPatternLevel', 801), (2308, 'CoverPatternIncreasing', 801),
    (2309, 'PremiumPatternLevel', 801), (2310, 'PremiumPatternIncreasing', 801), (2311, 'PremiumPatternProgressive', 801), (2312, 'GuaranteedTerm', 801),
    (2313, 'CoverStyleAcceleratorWholeLife', 801), (2314, 'CoverStyleAcceleratorTerm', 801);
INSERT INTO RationaleInfoOption (RationaleInfoId, RationaleOptionInfoId) VALUES (2301, 2301), (2302, 2301), (2303, 2301), (2304, 2301), (2305, 2301), (2306, 2301), (2307, 2301),
    (2308, 2301), (2309, 2301), (2310, 2301), (2311, 2301), (2312, 2301), (2313, 2301), (2314, 2301);
INSERT INTO NeedInfoRationale (NeedInfoId, RationaleInfoId) VALUES (2301, 2301), (2302, 2302), (2303, 2303), (2304, 2304),
    (2301, 2305), (2301, 2306), (2301, 2307), (2301, 2308), (2301, 2309), (2301, 2310), (2301, 2311), (2301, 2312), (2301, 2313), (2301, 2314),
    (2302, 2305), (2302, 2306), (2302, 2307), (2302, 2308), (2302, 2309), (2302, 2310), (2302, 2311), (2302, 2312), (2302, 2313), (2302, 2314),
    (2303, 2305), (2303, 2306), (2303, 2307), (2303, 2308), (2303, 2309), (2303, 2310), (2303, 2311), (2303, 2312), (2303, 2313), (2303, 2314),
    (2304, 2305), (2304, 2306), (2304, 2307), (2304, 2308), (2304, 2309), (2304, 2310), (2304, 2311), (2304, 2312), (2304, 2313), (2304, 2314);
