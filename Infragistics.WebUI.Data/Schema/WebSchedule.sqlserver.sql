-- The catalog of WebScheduleSqlClientProvider (WebSchedule1): the tables of WebSchedule.jet.sql and
-- the procedures the provider calls for its writes (UseStoredProcedures). Rows are stamped with
-- getutcdate(); an update or delete whose @Timestamp no longer matches changes no row.
CREATE TABLE Resources (
  ResourceKey NVARCHAR(50) NOT NULL PRIMARY KEY, ResourceName NVARCHAR(255) NOT NULL, Visible BIT NOT NULL,
  EnableReminders BIT NULL, [Timestamp] DATETIME NOT NULL);
CREATE TABLE Activities (
  DataKey INT IDENTITY NOT NULL PRIMARY KEY, OrganizerKey NVARCHAR(50) NOT NULL, StartDateTime DATETIME NOT NULL,
  Duration INT NOT NULL, EndDateTime DATETIME NOT NULL, AllDayEvent BIT NOT NULL, Status INT NOT NULL,
  EnableReminder BIT NOT NULL, ReminderInterval INT NOT NULL, Importance INT NOT NULL, ShowTimeAs INT NOT NULL,
  Kind INT NOT NULL, IsRecurring BIT NOT NULL, RecurrenceKey INT NULL, VarianceKey UNIQUEIDENTIFIER NULL,
  OriginalStartDateTimeUtcId DATETIME NULL, IsRemoved BIT NOT NULL, Locked BIT NOT NULL, Visible BIT NOT NULL,
  Subject NVARCHAR(255) NULL, Location NVARCHAR(255) NULL, Description NTEXT NULL, [Timestamp] DATETIME NOT NULL);
CREATE INDEX ActivitiesWindow ON Activities (Kind, StartDateTime, EndDateTime);
CREATE TABLE Recurrences (
  RecurrenceId INT IDENTITY NOT NULL PRIMARY KEY, RootActivityKey INT NOT NULL, Period INT NOT NULL,
  PeriodMultiple INT NOT NULL, DaysOfWeek INT NOT NULL, DayOfMonth INT NOT NULL, MonthOfYear INT NOT NULL,
  EndDate DATETIME NULL, MaxOccurrences INT NOT NULL, EditType INT NOT NULL, LastReminderDateTimeUtc DATETIME NULL,
  UtcOffset INT NOT NULL, [Timestamp] DATETIME NOT NULL);
INSERT INTO Resources (ResourceKey, ResourceName, Visible, EnableReminders, [Timestamp]) VALUES (N'-999', N'', 1, NULL, getutcdate());
GO
CREATE PROCEDURE ws_InsertActivity @OrganizerKey NVARCHAR(50), @StartDateTime DATETIME, @Duration INT, @EndDateTime DATETIME,
  @AllDayEvent BIT, @Status INT, @EnableReminder BIT, @ReminderInterval INT, @Importance INT, @ShowTimeAs INT, @Kind INT,
  @IsRecurring BIT, @RecurrenceKey INT, @VarianceKey UNIQUEIDENTIFIER, @OriginalStartDateTimeUtcId DATETIME, @IsRemoved BIT,
  @Locked BIT, @Visible BIT, @Subject NVARCHAR(255), @Location NVARCHAR(255), @Description NTEXT AS
  SET NOCOUNT ON;
  INSERT INTO Activities (OrganizerKey, StartDateTime, Duration, EndDateTime, AllDayEvent, Status, EnableReminder, ReminderInterval,
    Importance, ShowTimeAs, Kind, IsRecurring, RecurrenceKey, VarianceKey, OriginalStartDateTimeUtcId, IsRemoved, Locked, Visible,
    Subject, Location, Description, [Timestamp])
  VALUES (@OrganizerKey, @StartDateTime, @Duration, @EndDateTime, @AllDayEvent, @Status, @EnableReminder, @ReminderInterval,
    @Importance, @ShowTimeAs, @Kind, @IsRecurring, @RecurrenceKey, @VarianceKey, @OriginalStartDateTimeUtcId, @IsRemoved, @Locked,
    @Visible, @Subject, @Location, @Description, getutcdate());
  SELECT CAST(SCOPE_IDENTITY() AS INT);
GO
CREATE PROCEDURE ws_UpdateActivity @OrganizerKey NVARCHAR(50), @StartDateTime DATETIME, @Duration INT, @EndDateTime DATETIME,
  @AllDayEvent BIT, @Status INT, @EnableReminder BIT, @ReminderInterval INT, @Importance INT, @ShowTimeAs INT, @Kind INT,
  @IsRecurring BIT, @RecurrenceKey INT, @VarianceKey UNIQUEIDENTIFIER, @OriginalStartDateTimeUtcId DATETIME, @IsRemoved BIT,
  @Locked BIT, @Visible BIT, @Subject NVARCHAR(255), @Location NVARCHAR(255), @Description NTEXT, @DataKey INT,
  @Timestamp DATETIME = NULL AS
  UPDATE Activities SET OrganizerKey = @OrganizerKey, StartDateTime = @StartDateTime, Duration = @Duration, EndDateTime = @EndDateTime,
    AllDayEvent = @AllDayEvent, Status = @Status, EnableReminder = @EnableReminder, ReminderInterval = @ReminderInterval,
    Importance = @Importance, ShowTimeAs = @ShowTimeAs, Kind = @Kind, IsRecurring = @IsRecurring, RecurrenceKey = @RecurrenceKey,
    VarianceKey = @VarianceKey, OriginalStartDateTimeUtcId = @OriginalStartDateTimeUtcId, IsRemoved = @IsRemoved, Locked = @Locked,
    Visible = @Visible, Subject = @Subject, Location = @Location, Description = @Description, [Timestamp] = getutcdate()
  WHERE DataKey = @DataKey AND (@Timestamp IS NULL OR [Timestamp] = @Timestamp);
GO
CREATE PROCEDURE ws_DeleteActivity @DataKey INT, @Timestamp DATETIME = NULL AS
  DELETE FROM Activities WHERE DataKey = @DataKey AND (@Timestamp IS NULL OR [Timestamp] = @Timestamp);
GO
CREATE PROCEDURE ws_DeleteVariances @RecurrenceId INT AS
  DELETE FROM Activities WHERE Kind = 3 AND RecurrenceKey = @RecurrenceId;
GO
CREATE PROCEDURE ws_InsertRecurrence @RootActivityKey INT, @Period INT, @PeriodMultiple INT, @DaysOfWeek INT, @DayOfMonth INT,
  @MonthOfYear INT, @EndDate DATETIME, @MaxOccurrences INT, @EditType INT, @LastReminderDateTimeUtc DATETIME, @UtcOffset INT AS
  SET NOCOUNT ON;
  INSERT INTO Recurrences (RootActivityKey, Period, PeriodMultiple, DaysOfWeek, DayOfMonth, MonthOfYear, EndDate, MaxOccurrences,
    EditType, LastReminderDateTimeUtc, UtcOffset, [Timestamp])
  VALUES (@RootActivityKey, @Period, @PeriodMultiple, @DaysOfWeek, @DayOfMonth, @MonthOfYear, @EndDate, @MaxOccurrences, @EditType,
    @LastReminderDateTimeUtc, @UtcOffset, getutcdate());
  SELECT CAST(SCOPE_IDENTITY() AS INT);
GO
CREATE PROCEDURE ws_LinkRecurrence @RecurrenceKey INT, @DataKey INT AS
  UPDATE Activities SET RecurrenceKey = @RecurrenceKey WHERE DataKey = @DataKey;
GO
CREATE PROCEDURE ws_UpdateRecurrence @RootActivityKey INT, @Period INT, @PeriodMultiple INT, @DaysOfWeek INT, @DayOfMonth INT,
  @MonthOfYear INT, @EndDate DATETIME, @MaxOccurrences INT, @EditType INT, @LastReminderDateTimeUtc DATETIME, @UtcOffset INT,
  @RecurrenceId INT AS
  UPDATE Recurrences SET RootActivityKey = @RootActivityKey, Period = @Period, PeriodMultiple = @PeriodMultiple,
    DaysOfWeek = @DaysOfWeek, DayOfMonth = @DayOfMonth, MonthOfYear = @MonthOfYear, EndDate = @EndDate,
    MaxOccurrences = @MaxOccurrences, EditType = @EditType, LastReminderDateTimeUtc = @LastReminderDateTimeUtc,
    UtcOffset = @UtcOffset, [Timestamp] = getutcdate()
  WHERE RecurrenceId = @RecurrenceId;
GO
CREATE PROCEDURE ws_DeleteRecurrence @RecurrenceId INT AS
  DELETE FROM Recurrences WHERE RecurrenceId = @RecurrenceId;
GO
