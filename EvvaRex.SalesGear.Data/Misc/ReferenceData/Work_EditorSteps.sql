-- The steps of the work editor (024's container presenters open one pane for each step of a contract, product,
-- agreement or withdrawal info), one for each presenter key of 026 PresenterMappings, and the steps of Work.sql's
-- Namibian unit trusts: the contract, the product, and each payment's funds and unit trust adviser fees. Deleted
-- first, as every reference script runs on each upgrade.

DELETE FROM ContractInfoStep WHERE ContractInfoId = 101;
DELETE FROM ProductInfoStep WHERE ProductInfoId = 101;
DELETE FROM AgreementInfoStep WHERE AgreementInfoId IN (101, 102);
DELETE FROM StepInfo WHERE Id IN (1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16);

INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (1, 'Contract', 'SimpleContract', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (2, 'Portfolio value', 'PortfolioValue', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (3, 'Portfolio value', 'TELRIVIOPortfolioValue', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (4, 'Product', 'InvestmentProduct', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (5, 'Section 54', 'Section54', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (6, 'F Cash', 'GalaxyFCashProduct', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (7, 'Fee calculator', 'TELRIVIOCalculator', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (8, 'Funds', 'SelectedFunds', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (9, 'Funds', 'TELRIVIOSelectedFunds', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (10, 'Adviser fees', 'UnitTrustRemuneration', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (11, 'Adviser fees', 'MaxRemuneration_SA', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (12, 'Adviser fees', 'MaxRemuneration_NAM', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (13, 'Adviser fees', 'GalaxyRemuneration', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (14, 'Adviser fees', 'TELRIVIORemuneration', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (15, 'Withdrawal', 'InvestmentWithdrawal', 0, 0, 0);
INSERT INTO StepInfo (Id, Description, PresenterType, ManualAdd, AddAsTab, AddAtEnd) VALUES (16, 'Transfer portfolio value', 'OMINVTRFPortfolioValue', 0, 0, 0);

INSERT INTO ContractInfoStep (ContractInfoId, StepInfoId) VALUES (101, 1);
INSERT INTO ProductInfoStep (ProductInfoId, StepInfoId) VALUES (101, 4);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (101, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (101, 10);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (102, 8);
INSERT INTO AgreementInfoStep (AgreementInfoId, StepInfoId) VALUES (102, 10);
