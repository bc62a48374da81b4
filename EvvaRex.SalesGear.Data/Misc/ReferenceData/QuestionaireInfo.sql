DELETE FROM QuestionInfo;
DELETE FROM QuestionaireInfo;
INSERT INTO QuestionaireInfo (Id, Name, TitleEnglish, TitleAfrikaans) VALUES (1, 'DailyActivities', 'Allocation of working hours', 'Verdeling van werksure');
INSERT INTO QuestionInfo (Id, QuestionaireInfoId, DescriptionEnglish, DescriptionAfrikaans) VALUES (1, 1, 'Administrative and supervisory', 'Administratief en toesighoudend');
INSERT INTO QuestionInfo (Id, QuestionaireInfoId, DescriptionEnglish, DescriptionAfrikaans) VALUES (2, 1, 'Manual', 'Handearbeid');
INSERT INTO QuestionInfo (Id, QuestionaireInfoId, DescriptionEnglish, DescriptionAfrikaans) VALUES (3, 1, 'Travel', 'Reis');
