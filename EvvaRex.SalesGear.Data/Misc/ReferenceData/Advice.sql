-- Reference rows of the business risk advice (043 Domain.Work Advice, 014 Domain.RiskAdvice), in their plainest
-- working form: the South African category ADVICE_SA the new-work wizard offers (SubType 1, Advice: built by the
-- AdviceWorkItemBuilder, its InfoId naming the advice item), the risk advice item (AdviceItemType Risk 1) taking a
-- business or a person as its advice client (the role AdviceClient, RoleType 4), and the four risk needs it allows,
-- each resolved by its InfoType as 026 Configuration registers them and starting with preferences of the XML
-- lists (stored by their code). Every state is Enabled (0). A participant is 18 to 65 next birthday. The steps
-- are the pages of a need (NeedPresenter's tabs), each a presenter the need's type maps under that key (026
-- PresenterMappings); the solution pages (ManualAdd) follow once a solution is recommended. The BERNI
-- business-risk needs report (051) is offered for the advice item (024 EditorController) and each of its needs.
-- This script runs before Work.sql (scripts run in name order) and deletes only its own rows, children first.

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
    'Standard', 0, 'WholeLife', 0, 'Level', 'Level', 0, NULL, 0, 0, 0, 0, 'Keyperson',
    'Key person', 'Key person', 'Key persons', 'Key person', 'Share', 0, 0, 0, 2,
    0, 0, 0, 0, 0, 0, 0, 0, 18, 65),
    (2302, 'RiskNeedInfo', 'BuyAndSell', 2, 'Buy and Sell', 'Buy and Sell', 0, 0, 0, 'BuyAndSell', 1, 0,
    'Standard', 0, 'WholeLife', 0, 'Level', 'Level', 0, NULL, 0, 0, 1, 0, 'BuySell',
    'Business owner', 'Business owner', 'Business owners', 'Business owner', 'Share', 0, 0, 0, 2,
    0, 0, 0, 0, 0, 0, 0, 0, 18, 65),
    (2303, 'RiskNeedInfo', 'BusinessContingency', 3, 'Business Contingency', 'Business Contingency', 0, 0, 0, 'BusinessContingency', 0, 0,
    'Loan', 0, 'WholeLife', 0, 'Level', 'Level', 0, NULL, 0, 0, 0, 0, 'BusContingency',
    'Surety', 'Surety', 'Sureties', 'Surety', 'Share', 0, 0, 0, 2,
    0, 0, 0, 0, 0, 0, 0, 0, 18, 65),
    (2304, 'RiskNeedInfo', 'BusinessOverheads', 4, 'Business Overheads', 'Business Overheads', 0, 0, 0, 'BusinessOverheads', 0, 1,
    'Standard', 0, 'WholeLife', 0, 'Level', 'Level', 0, NULL, 0, 0, 0, 0, 'BusOverheads',
    'Key person', 'Key person', 'Key persons', 'Key person', 'Share', 0, 0, 0, 2,
    0, 0, 0, 0, 0, 0, 0, 0, 18, 65);

INSERT INTO RiskNeedInfoSolutionStructure (NeedInfoId, SolutionStructure) VALUES (2301, 'Standard'), (2302, 'Standard'), (2302, 'Alternative'), (2302, 'CompanyOwned'), (2303, 'Loan'), (2304, 'Standard');
INSERT INTO RiskNeedInfoCoverStyle (NeedInfoId, CoverStyle) VALUES (2301, 'WholeLife'), (2301, 'Term'), (2302, 'WholeLife'), (2302, 'Term'), (2303, 'WholeLife'), (2303, 'Term'), (2304, 'WholeLife'), (2304, 'Term');
INSERT INTO RiskNeedInfoCoverIncrease (NeedInfoId, CoverIncrease) VALUES (2301, 'Level'), (2302, 'Level'), (2303, 'Level'), (2304, 'Level');
INSERT INTO RiskNeedInfoPremiumIncrease (NeedInfoId, PremiumIncrease) VALUES (2301, 'Level'), (2302, 'Level'), (2303, 'Level'), (2304, 'Level');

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
