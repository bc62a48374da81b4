-- A few suburbs for the address wizard (020 AddressInfo: PartyService.GetAddressInfos lists those with a street code
-- and street delivery for street addresses, those with a box code for post boxes and private bags). Deleted first, as
-- every reference script runs on each upgrade.

DELETE FROM AddressInfo WHERE Id IN (1, 2, 3, 4, 5);

INSERT INTO AddressInfo (Id, BoxCode, StreetCode, SuburbEnglish, SuburbAfrikaans, CityEnglish, CityAfrikaans, StreetDelivery, Territory)
VALUES (1, '8060', '8005', 'Sea Point', 'Seepunt', 'Cape Town', 'Kaapstad', 1, 'SouthAfrica');
INSERT INTO AddressInfo (Id, BoxCode, StreetCode, SuburbEnglish, SuburbAfrikaans, CityEnglish, CityAfrikaans, StreetDelivery, Territory)
VALUES (2, '7701', '7700', 'Rondebosch', 'Rondebosch', 'Cape Town', 'Kaapstad', 1, 'SouthAfrica');
INSERT INTO AddressInfo (Id, BoxCode, StreetCode, SuburbEnglish, SuburbAfrikaans, CityEnglish, CityAfrikaans, StreetDelivery, Territory)
VALUES (3, '0028', '0083', 'Hatfield', 'Hatfield', 'Pretoria', 'Pretoria', 1, 'SouthAfrica');
INSERT INTO AddressInfo (Id, BoxCode, StreetCode, SuburbEnglish, SuburbAfrikaans, CityEnglish, CityAfrikaans, StreetDelivery, Territory)
VALUES (4, '2132', '2196', 'Rosebank', 'Rosebank', 'Johannesburg', 'Johannesburg', 1, 'SouthAfrica');
INSERT INTO AddressInfo (Id, BoxCode, StreetCode, SuburbEnglish, SuburbAfrikaans, CityEnglish, CityAfrikaans, StreetDelivery, Territory)
VALUES (5, '9000', '9000', 'Windhoek Central', 'Windhoek-Sentraal', 'Windhoek', 'Windhoek', 1, 'Namibia');
