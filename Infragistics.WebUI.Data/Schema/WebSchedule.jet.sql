-- The tables of WebScheduleOleDbProvider in an Access (Jet 4.0) file named WebSchedule1.mdb.
-- Times are UTC; Duration, ReminderInterval and UtcOffset are minutes; Kind is 0 stand-alone,
-- 1 recurrence root, 3 variance. [Timestamp] is stamped with Now() on each write.
CREATE TABLE Resources (
  ResourceKey TEXT(50) NOT NULL PRIMARY KEY, ResourceName TEXT(255) NOT NULL, Visible BIT NOT NULL,
  EnableReminders SHORT NULL, [Timestamp] DATETIME NOT NULL);
CREATE TABLE Activities (
  DataKey COUNTER NOT NULL PRIMARY KEY, OrganizerKey TEXT(50) NOT NULL, StartDateTime DATETIME NOT NULL,
  Duration LONG NOT NULL, EndDateTime DATETIME NOT NULL, AllDayEvent BIT NOT NULL, Status LONG NOT NULL,
  EnableReminder BIT NOT NULL, ReminderInterval LONG NOT NULL, Importance LONG NOT NULL, ShowTimeAs LONG NOT NULL,
  Kind LONG NOT NULL, IsRecurring BIT NOT NULL, RecurrenceKey LONG NULL, VarianceKey GUID NULL,
  OriginalStartDateTimeUtcId DATETIME NULL, IsRemoved BIT NOT NULL, Locked BIT NOT NULL, Visible BIT NOT NULL,
  Subject TEXT(255) NULL, Location TEXT(255) NULL, Description MEMO NULL, [Timestamp] DATETIME NOT NULL);
CREATE INDEX ActivitiesWindow ON Activities (Kind, StartDateTime, EndDateTime);
CREATE TABLE Recurrences (
  RecurrenceId COUNTER NOT NULL PRIMARY KEY, RootActivityKey LONG NOT NULL, Period LONG NOT NULL,
  PeriodMultiple LONG NOT NULL, DaysOfWeek LONG NOT NULL, DayOfMonth LONG NOT NULL, MonthOfYear LONG NOT NULL,
  EndDate DATETIME NULL, MaxOccurrences LONG NOT NULL, EditType LONG NOT NULL, LastReminderDateTimeUtc DATETIME NULL,
  UtcOffset LONG NOT NULL, [Timestamp] DATETIME NOT NULL);
INSERT INTO Resources (ResourceKey, ResourceName, Visible, EnableReminders, [Timestamp]) VALUES ('-999', '', -1, NULL, Now());
