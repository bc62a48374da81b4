-- Reference rows the client domain (020 Domain.Party) reads by code: OccupationInfos.Unknown and
-- .Unemployed, SARSCountryInfos.Unknown; and the occupations a person covered by risk advice takes (014 RiskNeed refuses
-- the unknown and the unemployed), each with its occupation class (A best) and disability class (OneStar 0 best).
-- Deleted first, as every reference script runs on each upgrade.

DELETE FROM OccupationInfo WHERE Id IN ('UNKNOWN', 'UNEMPLOYED', 'DIRECTOR', 'ACCOUNTANT', 'ATTORNEY', 'ENGINEER', 'MEDICAL_DOCTOR', 'TEACHER', 'SALES_REPRESENTATIVE', 'FARMER', 'PLUMBER', 'DRIVER');
DELETE FROM SARSCountryInfo WHERE Id = 'UNKNOWN';

INSERT INTO OccupationInfo (Id, LegacyOccupationId, NameEnglish, NameAfrikaans, OccupationClass, DisabilityClass, OccupationalQuestionaire, MiningQuestionaire, AviationQuestionnaire)
VALUES ('UNKNOWN', 0, 'Unknown', 'Onbekend', 0, 3, 0, 0, 0);
INSERT INTO OccupationInfo (Id, LegacyOccupationId, NameEnglish, NameAfrikaans, OccupationClass, DisabilityClass, OccupationalQuestionaire, MiningQuestionaire, AviationQuestionnaire)
VALUES ('UNEMPLOYED', 1, 'Unemployed', 'Werkloos', 0, 3, 0, 0, 0);
INSERT INTO OccupationInfo (Id, LegacyOccupationId, NameEnglish, NameAfrikaans, OccupationClass, DisabilityClass, OccupationalQuestionaire, MiningQuestionaire, AviationQuestionnaire)
VALUES ('DIRECTOR', 2, 'Director', 'Direkteur', 0, 0, 0, 0, 0),
    ('ACCOUNTANT', 3, 'Accountant', 'Rekenmeester', 0, 0, 0, 0, 0),
    ('ATTORNEY', 4, 'Attorney', 'Prokureur', 0, 0, 0, 0, 0),
    ('ENGINEER', 5, 'Engineer', 'Ingenieur', 0, 1, 0, 0, 0),
    ('MEDICAL_DOCTOR', 6, 'Medical doctor', 'Geneesheer', 0, 0, 0, 0, 0),
    ('TEACHER', 7, 'Teacher', 'Onderwyser', 0, 1, 0, 0, 0),
    ('SALES_REPRESENTATIVE', 8, 'Sales representative', 'Verkoopsverteenwoordiger', 1, 1, 0, 0, 0),
    ('FARMER', 9, 'Farmer', 'Boer', 2, 2, 1, 0, 0),
    ('PLUMBER', 10, 'Plumber', 'Loodgieter', 2, 2, 1, 0, 0),
    ('DRIVER', 11, 'Driver', 'Bestuurder', 3, 3, 1, 0, 0);

INSERT INTO SARSCountryInfo (Id, CountryDescription, CountryCode, DoubleTaxRate)
VALUES ('UNKNOWN', 'Unknown', 'UNKNOWN', NULL);
