CREATE TABLE Version (
    VersionNo bigint NOT NULL PRIMARY KEY,
    LastModifiedOn datetime NULL
);
CREATE TABLE QuestionaireInfo (
    Id int NOT NULL PRIMARY KEY,
    Name nvarchar(50) NULL,
    TitleEnglish nvarchar(255) NULL,
    TitleAfrikaans nvarchar(255) NULL
);
CREATE TABLE QuestionInfo (
    Id int NOT NULL PRIMARY KEY,
    QuestionaireInfoId int NULL REFERENCES QuestionaireInfo (Id),
    DescriptionEnglish nvarchar(255) NULL,
    DescriptionAfrikaans nvarchar(255) NULL
);
CREATE TABLE Questionaire (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    QuestionaireType nvarchar(255) NOT NULL
);
CREATE TABLE Answer (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    QuestionaireId uniqueidentifier NULL REFERENCES Questionaire (Id),
    QuestionInfoId int NULL REFERENCES QuestionInfo (Id),
    Selected decimal(19, 5) NULL,
    Elaboration nvarchar(4000) NULL
);
