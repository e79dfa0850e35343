-- Tables of a planner database, as IS.Gantt.SqlServer.GanttSqlDB reads and writes them.
-- CreateNewDatabaseDialog runs this file inside the new, empty database through GanttSqlDB.RunSqlScript,
-- which cuts it into batches wherever an upper-case G is followed by an upper-case O: that pair
-- stands only on the separator lines.
-- Resources, calendars and skills are shared by all projects (ProjectKey NULL). The rows of a project
-- go with it: deleting a Projects row cascades to its tasks, groups, allocations, baselines and flags,
-- and from the tasks to their works and relations.

CREATE TABLE Projects (
    ItemKey nvarchar(36) NOT NULL PRIMARY KEY,
    ParentItemKey nvarchar(36) NULL,
    ProjectState int NULL,
    ItemText nvarchar(255) NULL,
    Description nvarchar(max) NULL,
    Properties nvarchar(max) NULL,
    Granularity int NULL,
    RandomBarColors bit NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    DefaultTaskType int NULL,
    DefaultDurationType int NULL,
    NewTaskCount int NULL,
    ColorCyclerCurrentIndex int NULL,
    ResourceBarColorTolerance float NULL,
    DataColumnsGantt nvarchar(max) NULL,
    DataColumnsResources nvarchar(max) NULL,
    DataColumnsResourcePlan nvarchar(max) NULL,
    FormatStyleTemplates nvarchar(max) NULL,
    Manager nvarchar(255) NULL,
    ColorPalette nvarchar(50) NULL,
    WbsNumberingMode int NULL
)
GO

CREATE TABLE Tasks (
    ItemKey nvarchar(36) NOT NULL PRIMARY KEY,
    ProjectKey nvarchar(36) NOT NULL REFERENCES Projects (ItemKey) ON DELETE CASCADE,
    WbsNumber nvarchar(255) NULL,
    ItemText nvarchar(255) NULL,
    Description nvarchar(max) NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    Properties nvarchar(max) NULL,
    FormatStyle nvarchar(max) NULL,
    FormatStyleTemplate nvarchar(max) NULL,
    ParentItemKey nvarchar(36) NULL,
    SplitRootItemKey nvarchar(36) NULL,
    PercentDone float NULL,
    EarliestStartDate datetime NULL,
    LatestStartDate datetime NULL,
    EarliestEndDate datetime NULL,
    LatestEndDate datetime NULL,
    StartDateRule int NULL,
    EndDateRule int NULL,
    PausedDate datetime NULL,
    IsMilestone bit NULL,
    Priority int NULL,
    Status int NULL,
    TaskType int NULL,
    Estimated bit NULL,
    DurationType int NULL,
    DurationDays float NULL,
    CalendarKey nvarchar(36) NULL,
    ProjectCalendarCombinationMode int NULL,
    ASAP bit NULL,
    CostPerHour money NULL,
    CostPerCalendarDay money NULL,
    FixedCost money NULL,
    TotalCost money NULL,
    ImageKey nvarchar(128) NULL
)
GO

CREATE TABLE Groups (
    ItemKey nvarchar(36) NOT NULL PRIMARY KEY,
    ProjectKey nvarchar(36) NOT NULL REFERENCES Projects (ItemKey) ON DELETE CASCADE,
    WbsNumber nvarchar(255) NULL,
    ItemText nvarchar(255) NULL,
    Description nvarchar(max) NULL,
    Properties nvarchar(max) NULL,
    FormatStyle nvarchar(max) NULL,
    ParentItemKey nvarchar(36) NULL,
    FormatStyleTemplate nvarchar(max) NULL,
    RowPosition int NULL,
    ImageKey nvarchar(128) NULL
)
GO

CREATE TABLE Resources (
    ItemKey nvarchar(36) NOT NULL PRIMARY KEY,
    ProjectKey nvarchar(36) NULL,
    ItemText nvarchar(255) NULL,
    Description nvarchar(max) NULL,
    Properties nvarchar(max) NULL,
    ResourceType int NULL,
    Role nvarchar(255) NULL,
    CostPerHour money NULL,
    CalendarKey nvarchar(36) NULL,
    ProjectCalendarCombinationMode int NULL,
    TaskCalendarCombinationMode int NULL,
    CostPerCalendarDay money NULL,
    FixedCost money NULL,
    TotalCost money NULL,
    ParentItemKey nvarchar(36) NULL,
    RowPosition int NULL,
    ImageKey nvarchar(128) NULL
)
GO

CREATE TABLE ResourceRelations (
    TaskKey nvarchar(36) NOT NULL REFERENCES Tasks (ItemKey) ON DELETE CASCADE,
    ProjectKey nvarchar(36) NOT NULL,
    ResourceKey nvarchar(36) NOT NULL,
    ProposedUnit float NULL,
    Unit float NULL,
    Responsible bit NULL
)
GO

CREATE TABLE TaskRelations (
    TaskKey nvarchar(36) NOT NULL REFERENCES Tasks (ItemKey) ON DELETE CASCADE,
    DependingTaskKey nvarchar(36) NOT NULL,
    ProjectKey nvarchar(36) NOT NULL,
    DelayDays int NULL,
    DelayDurationType int NULL,
    TaskRelationMode int NULL,
    TaskRelationType int NULL
)
GO

CREATE TABLE ResourceSkills (
    ResourceKey nvarchar(36) NOT NULL REFERENCES Resources (ItemKey) ON DELETE CASCADE,
    SkillKey nvarchar(36) NOT NULL
)
GO

CREATE TABLE Calendars (
    ItemKey nvarchar(36) NOT NULL PRIMARY KEY,
    ProjectKey nvarchar(36) NULL,
    ItemText nvarchar(255) NULL,
    Description nvarchar(max) NULL,
    InheritedCalendarKey nvarchar(36) NULL,
    IsResourceCalendar bit NULL,
    HasWorkingHours bit NULL,
    WorkMonday bit NULL,
    WorkTuesday bit NULL,
    WorkWednesday bit NULL,
    WorkThursday bit NULL,
    WorkFriday bit NULL,
    WorkSaturday bit NULL,
    WorkSunday bit NULL
)
GO

CREATE TABLE CalendarWorkingHours (
    CalendarKey nvarchar(36) NOT NULL REFERENCES Calendars (ItemKey) ON DELETE CASCADE,
    DayOfWeek int NULL,
    StartHour float NULL,
    EndHour float NULL,
    ExceptionDate datetime NULL
)
GO

CREATE TABLE CalendarExceptions (
    CalendarKey nvarchar(36) NOT NULL REFERENCES Calendars (ItemKey) ON DELETE CASCADE,
    ExceptionDate datetime NULL,
    IsWorkingDay bit NULL
)
GO

CREATE TABLE CalendarAvailabilities (
    AvailabilityKey nvarchar(36) NOT NULL,
    CalendarKey nvarchar(36) NOT NULL REFERENCES Calendars (ItemKey) ON DELETE CASCADE,
    Units float NULL,
    AvailabilityMode int NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    LimitedHours float NULL,
    ItemText nvarchar(255) NULL,
    ImageIndex int NULL
)
GO

CREATE TABLE Skills (
    ItemKey nvarchar(36) NOT NULL PRIMARY KEY,
    ProjectKey nvarchar(36) NULL,
    ItemText nvarchar(255) NULL,
    Description nvarchar(max) NULL
)
GO

CREATE TABLE Works (
    ItemKey nvarchar(36) NOT NULL PRIMARY KEY,
    TaskKey nvarchar(36) NOT NULL REFERENCES Tasks (ItemKey) ON DELETE CASCADE,
    ProjectKey nvarchar(36) NOT NULL,
    ItemText nvarchar(255) NULL,
    Description nvarchar(max) NULL,
    ProposedWorkHours float NULL,
    WorkHours float NULL,
    SkillKey nvarchar(36) NULL,
    MaxEntities int NULL
)
GO

CREATE TABLE WorkPreferredResources (
    WorkKey nvarchar(36) NOT NULL REFERENCES Works (ItemKey) ON DELETE CASCADE,
    ResourceKey nvarchar(36) NOT NULL
)
GO

CREATE TABLE ResourceAllocations (
    ResourceKey nvarchar(36) NOT NULL,
    TaskKey nvarchar(36) NOT NULL,
    TaskCalendarKey nvarchar(36) NULL,
    TaskCalendarCombinationMode int NULL,
    ProjectKey nvarchar(36) NOT NULL REFERENCES Projects (ItemKey) ON DELETE CASCADE,
    SplitRootItemKey nvarchar(36) NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    Unit float NULL,
    TaskText nvarchar(255) NULL,
    ProjectText nvarchar(255) NULL,
    TaskStatus int NULL,
    Priority int NULL,
    PercentDone float NULL
)
GO

CREATE TABLE ProjectBaselines (
    ItemKey nvarchar(36) NOT NULL PRIMARY KEY,
    ProjectKey nvarchar(36) NOT NULL REFERENCES Projects (ItemKey) ON DELETE CASCADE,
    BaselineType int NULL,
    SnapshotDate datetime NULL,
    ItemText nvarchar(255) NULL,
    Description nvarchar(max) NULL,
    Properties nvarchar(max) NULL
)
GO

CREATE TABLE ProjectBaselineData (
    BaselineKey nvarchar(36) NOT NULL REFERENCES ProjectBaselines (ItemKey) ON DELETE CASCADE,
    TaskKey nvarchar(36) NOT NULL,
    SplitRootItemKey nvarchar(36) NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    PercentDone float NULL,
    TotalCost money NULL,
    TotalWorkHours float NULL,
    DurationType int NULL,
    DurationDays float NULL,
    TaskType int NULL,
    IsMilestone bit NULL,
    Status int NULL,
    CalendarKey nvarchar(36) NULL,
    ProjectCalendarCombinationMode int NULL,
    Resources nvarchar(max) NULL,
    Predecessors nvarchar(max) NULL,
    Successors nvarchar(max) NULL
)
GO

CREATE TABLE ItemImages (
    ImageKey nvarchar(128) NOT NULL PRIMARY KEY,
    ImageData nvarchar(max) NOT NULL
)
GO

CREATE TABLE ItemUserData (
    UserID int NOT NULL,
    TypeCode char(3) NOT NULL,
    ItemKey nvarchar(36) NOT NULL,
    ProjectKey nvarchar(36) NOT NULL REFERENCES Projects (ItemKey) ON DELETE CASCADE,
    UserData nvarchar(255) NULL
)
GO

CREATE TABLE GlobalStringSettings (
    SettingsKey nvarchar(50) NOT NULL PRIMARY KEY,
    SettingsValue nvarchar(255) NULL
)
GO

INSERT INTO GlobalStringSettings (SettingsKey, SettingsValue) VALUES ('_DBVersion', '5.0.0')
GO

CREATE TABLE Users (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LogIn nvarchar(50) NOT NULL,
    Password nvarchar(50) NULL
)
GO
