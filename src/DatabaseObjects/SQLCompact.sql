CREATE TABLE ListOfJobs (
    JobGUID uniqueidentifier NOT NULL PRIMARY KEY,
    JobDescription nvarchar(255),
    TemplateName nvarchar(255),
    TemplateGUID uniqueidentifier,
    DateCreated datetime,
    DateLastModified datetime
)
GO
CREATE TABLE JobData (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    JobGUID uniqueidentifier,
    QuestionGUID uniqueidentifier,
    QuestionText nvarchar(4000),
    Response nvarchar(4000),
    Comment nvarchar(4000)
)
GO
CREATE TABLE ImageData (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    JobGUID uniqueidentifier,
    QuestionGUID uniqueidentifier,
    QuestionText nvarchar(4000),
    Picture ntext,
    PictureType nvarchar(50),
    Comment nvarchar(4000)
)
GO
