-- Reference rows the client domain (020 Domain.Party) reads by code: OccupationInfos.Unknown and
-- .Unemployed, SARSCountryInfos.Unknown. Deleted first, as every reference script runs on each upgrade.

DELETE FROM OccupationInfo WHERE Id IN ('UNKNOWN', 'UNEMPLOYED');
DELETE FROM SARSCountryInfo WHERE Id = 'UNKNOWN';

INSERT INTO OccupationInfo (Id, LegacyOccupationId, NameEnglish, NameAfrikaans, OccupationClass, DisabilityClass, OccupationalQuestionaire, MiningQuestionaire, AviationQuestionnaire)
VALUES ('UNKNOWN', 0, 'Unknown', 'Onbekend', 0, 3, 0, 0, 0);
INSERT INTO OccupationInfo (Id, LegacyOccupationId, NameEnglish, NameAfrikaans, OccupationClass, DisabilityClass, OccupationalQuestionaire, MiningQuestionaire, AviationQuestionnaire)
VALUES ('UNEMPLOYED', 1, 'Unemployed', 'Werkloos', 0, 3, 0, 0, 0);

INSERT INTO SARSCountryInfo (Id, CountryDescription, CountryCode, DoubleTaxRate)
VALUES ('UNKNOWN', 'Unknown', 'UNKNOWN', NULL);
