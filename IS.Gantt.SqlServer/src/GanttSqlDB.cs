/*
 * Stores the Gantt control's project in SQL Server tables and reads it back: tasks, groups,
 * resources, calendars, skills, works, relations, allocations, baselines and per-user flags.
 * InitSQLBuilders gives each table one SQLBuilder. Each SetValuesFor* method loads one builder
 * from one model object, and the Add, Update, Delete and Set wrappers run that builder's command.
 * WriteDB rewrites a project, UpdateDB writes only recorded changes, and ReadDB fills the control
 * only after its transaction commits. The builders capture the connection and transaction, so
 * Connect rebuilds them and SetTransaction re-points them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.Gantt;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using IS.Foundation;
using IS.Gantt.Extensions;

namespace IS.Gantt.SqlServer
{
    /// <summary>
    /// Connection state, DBConn, Transaction, CurrentUserID, DBCatalog, SaveSettings and the
    /// ExecuteSQL, ExecuteScalar and ExecuteUpdateSQL helpers come from SqlDependencyDatabase. This
    /// class adds the table mapping and the load and save logic on top of them. Disposal ends in
    /// CleanupManagedResources, which disconnects and so disposes the builders before the base
    /// class cleans up.
    /// </summary>
    public class GanttSqlDB : SqlDependencyDatabase, IDisposable
    {
        protected const DBMSTypes dbmsType = DBMSTypes.MSSQLServer;
        
        public delegate void ScriptStatusEventHandler(object sender, SqlDBTextEventArgs e);
        /// <summary>
        /// RunSqlScript raises this event once for each non-empty batch, just before it executes
        /// the batch. The event text is the batch followed by a carriage return and line feed. It
        /// is not raised for an empty file or for whitespace-only pieces between separators.
        /// </summary>
        public event ScriptStatusEventHandler ScriptStatus;

        #region SQLBuilder

        /// <summary>
        /// Each table has one builder, and InitSQLBuilders recreates all of them. A reference to a
        /// builder taken before a Connect can point at a builder that Disconnect has already passed
        /// to DisposeSQLObjects. Always go through these fields, because they are reassigned on
        /// each rebuild.
        /// </summary>
        protected SQLBuilder sqlProjects;
        protected SQLBuilder sqlTasks;
        protected SQLBuilder sqlResources;
        protected SQLBuilder sqlGroups;
        protected SQLBuilder sqlResourceRelations;
        protected SQLBuilder sqlTaskRelations;
        protected SQLBuilder sqlResourceSkills;
        protected SQLBuilder sqlCalendars;
        protected SQLBuilder sqlCalendarWorkingHours;
        protected SQLBuilder sqlCalendarExceptions;
        protected SQLBuilder sqlSkills;
        protected SQLBuilder sqlWorks;
        protected SQLBuilder sqlWorkPreferredResources;
        protected SQLBuilder sqlResourceAllocations;
        protected SQLBuilder sqlProjectBaselines;
        protected SQLBuilder sqlProjectBaselineData;
        protected SQLBuilder sqlCalendarAvailabilities;
        protected SQLBuilder sqlImages;
        protected SQLBuilder sqlItemUserData;
        
        /// <summary>
        /// Holds every builder in creation order, so that SetTransaction and DisposeSQLObjects can
        /// reach all of them. A builder created in InitSQLBuilders but not added to this list would
        /// keep the transaction it captured at construction and would not be disposed on
        /// Disconnect.
        /// </summary>
        private List<SQLBuilder> m_SqlBuilders;
        
        #endregion

        #region Script Path settings

        protected string m_SqlCreateScriptPath = "";
        public string SqlCreateScriptPath
        {
            get { return m_SqlCreateScriptPath; }
            set { m_SqlCreateScriptPath = value; }
        }

        protected string m_SqlUpdateScriptPath = "";
        public string SqlUpdateScriptPath
        {
            get { return m_SqlUpdateScriptPath; }
            set { m_SqlUpdateScriptPath = value; }
        }
        #endregion

        /// <summary>
        /// This is the key of the project being read or written. WriteDB, UpdateDB and ReadDB set
        /// it. The SetValuesFor* methods that fill a ProjectKey column read it from this field and
        /// not from the item. Calling AddTask, SetBaseline or AddResourceAllocation directly
        /// therefore needs this field set first. RefreshResourceAllocationsFromOtherProjects throws
        /// when it differs from the control's project key.
        /// </summary>
        public string ProjectKey = "";                 

        /// <summary>
        /// WriteDB, UpdateDB and ReadDB set this field. SetValuesForProject reads MinDate and
        /// MaxDate from it, and InsertItemFlags reads the flag provider from it. SetProject or
        /// UpdateItemFlags therefore need one of those entry points to have run first, or the field
        /// is still null.
        /// </summary>
        private GanttControl GanttControl;        

        /// <summary>
        /// ReadDB uses this count to decide whether to seed the image table from the image folder.
        /// SafeInt turns the scalar into an int, and the catch turns any query error into 0.
        /// </summary>
        public int ProjectCount
        {
            get
            {
                try
                {
                    // A failure such as a missing table counts as zero projects.
                    return ExecuteScalar("select count(ItemKey) from Projects").SafeInt();
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// CheckDatabaseVersion compares the stored _DBVersion value against this. When the stored
        /// version is lower, Connect disconnects, clears DBCatalog and returns false without
        /// throwing.
        /// </summary>
        public Version MinimumVersion { get; set; }
        
        public GanttSqlDB()
            : base()
        {            
            // This is the default minimum schema version accepted by CheckDatabaseVersion. Callers
            // may raise it before connecting.
            MinimumVersion = new Version(5, 0, 0);
            // The builders are also created here so that the fields are never null before the
            // first connect. They capture DBConn and Transaction as the base constructor left
            // them, which is why Connect builds them a second time once the connection is open.
            InitSQLBuilders();
        }
        
        /// <summary>
        /// Opens the connection without the server-version check, the _DBVersion check and the
        /// builder rebuild that Connect performs. This lets a caller reach a database whose version
        /// row is missing or too low, which Connect would refuse. The builders keep whatever
        /// connection and transaction they captured earlier.
        /// </summary>
        public bool BaseConnect()
        {
            return base.Connect();
        }

        /// <summary>
        /// The steps run in a fixed order. First the base class connects. Then the server major
        /// version is checked, which throws on failure. Then the schema version is checked, which
        /// returns false on failure. The builders are rebuilt only when the base connect succeeded.
        /// Both failure paths disconnect, clear DBCatalog and save the settings before leaving.
        /// </summary>
        public override bool Connect()
        {
            // The server version is checked even when the base Connect reports failure.
            // CheckServerVersion returns false for a closed connection, so a failed connect
            // surfaces as an invalid-version exception.
            bool Result = base.Connect();
            if (!CheckServerVersion())
            {
                string strError = "";
                try
                {
                    // SqlConnection.ServerVersion throws InvalidOperationException when the
                    // connection is not open, so the formatting is wrapped and falls back to the
                    // text unknown.
                    strError = string.Format(Properties.Resources.SQLInvalidVersionError, DBConn.ServerVersion);
                }
                catch (Exception)
                {
                    strError = string.Format(Properties.Resources.SQLInvalidVersionError, "unknown");
                }
                
                // Disconnect also disposes the builders through DisposeSQLObjects. They are
                // created again only by a later successful Connect.
                Disconnect();

                // The catalog is cleared and saved so that the next start does not reconnect to
                // the rejected database automatically.
                DBCatalog = "";
                this.SaveSettings();
                throw new Exception(strError);                
            }

            try
            {
                // An outdated schema returns false instead of throwing. Only unexpected errors are
                // rethrown.
                if (!CheckDatabaseVersion())
                {
                    Disconnect();
                    DBCatalog = "";
                    this.SaveSettings();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An unexpected error gets the same cleanup as an outdated schema, namely
                // disconnect, clear the catalog and save, before the exception propagates to the
                // caller.
                Disconnect();
                DBCatalog = "";
                this.SaveSettings();
                throw ex;
            }

            if (Result)
            {
                // The builders are rebuilt after a successful connect because they capture DBConn
                // and Transaction at construction.
                InitSQLBuilders();
            }

            return Result;
        }
        
        /// <summary>
        /// Declares the columns of every table through AddColumn. The column names must match the
        /// AddValue names used in the SetValuesFor* methods and the columns that ReadDB reads by
        /// name. Key columns use length 36 and image key columns use length 128. Every builder is
        /// constructed with the current DBConn and Transaction.
        /// </summary>
        protected void InitSQLBuilders()
        {
            // The list is replaced on each call. SetTransaction and DisposeSQLObjects act only on
            // the builders in the current list.
            m_SqlBuilders = new List<SQLBuilder>();

            sqlProjects = new SQLBuilder("Projects", this.DBConn, this.Transaction);            
            m_SqlBuilders.Add(sqlProjects);

            sqlProjects.AddColumn("ItemKey", SQLBuilderTypes.sqlString, false, 36);
            sqlProjects.AddColumn("ParentItemKey", SQLBuilderTypes.sqlString, true, 36);
            sqlProjects.AddColumn("ProjectState", SQLBuilderTypes.sqlInt);
            sqlProjects.AddColumn("ItemText", SQLBuilderTypes.sqlString);
            sqlProjects.AddColumn("Description", SQLBuilderTypes.sqlMemo);
            sqlProjects.AddColumn("Properties", SQLBuilderTypes.sqlMemo);
            sqlProjects.AddColumn("Granularity", SQLBuilderTypes.sqlInt);
            sqlProjects.AddColumn("RandomBarColors", SQLBuilderTypes.sqlBool);
            
            sqlProjects.AddColumn("StartDate", SQLBuilderTypes.sqlDate);
            sqlProjects.AddColumn("EndDate", SQLBuilderTypes.sqlDate);
            
            sqlProjects.AddColumn("DefaultTaskType", SQLBuilderTypes.sqlInt);
            sqlProjects.AddColumn("DefaultDurationType", SQLBuilderTypes.sqlInt);
            
            sqlProjects.AddColumn("NewTaskCount", SQLBuilderTypes.sqlInt);
            sqlProjects.AddColumn("ColorCyclerCurrentIndex", SQLBuilderTypes.sqlInt);
            // SetValuesForProject adds no value for ResourceBarColorTolerance, and ReadDB does not
            // read it. The 0.1 given here is the only value this class supplies for that column.
            sqlProjects.AddColumn("ResourceBarColorTolerance", SQLBuilderTypes.sqlFloat, false, 0, 0.1d);

            // These memo columns hold XML text. SetValuesForProject fills the three column-set
            // columns only when a set is not at its default, and fills FormatStyleTemplates only
            // when the templates are marked modified. ReadDB deserializes each of them only when
            // the column is not NULL.
            sqlProjects.AddColumn("DataColumnsGantt", SQLBuilderTypes.sqlMemo, true);
            sqlProjects.AddColumn("DataColumnsResources", SQLBuilderTypes.sqlMemo, true);
            sqlProjects.AddColumn("DataColumnsResourcePlan", SQLBuilderTypes.sqlMemo, true);
            sqlProjects.AddColumn("FormatStyleTemplates", SQLBuilderTypes.sqlMemo, true);
            sqlProjects.AddColumn("Manager", SQLBuilderTypes.sqlString);
            sqlProjects.AddColumn("ColorPalette", SQLBuilderTypes.sqlString, true, 50);
            sqlProjects.AddColumn("WbsNumberingMode", SQLBuilderTypes.sqlInt);

            sqlTasks = new SQLBuilder("Tasks", this.DBConn, this.Transaction);            
            m_SqlBuilders.Add(sqlTasks);

            // TaskExists, UpdateTask and DeleteTask match tasks on ItemKey alone, without
            // ProjectKey. A task key is therefore treated as unique across all projects stored in
            // the table.
            sqlTasks.AddColumn("ItemKey", SQLBuilderTypes.sqlString, false, 36);
            sqlTasks.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, false, 36);
            sqlTasks.AddColumn("WbsNumber", SQLBuilderTypes.sqlString);
            sqlTasks.AddColumn("ItemText", SQLBuilderTypes.sqlString);
            sqlTasks.AddColumn("Description", SQLBuilderTypes.sqlMemo);
            sqlTasks.AddColumn("StartDate", SQLBuilderTypes.sqlDate, false);
            sqlTasks.AddColumn("EndDate", SQLBuilderTypes.sqlDate, false);
            sqlTasks.AddColumn("Properties", SQLBuilderTypes.sqlMemo);
            sqlTasks.AddColumn("FormatStyle", SQLBuilderTypes.sqlMemo);
            sqlTasks.AddColumn("FormatStyleTemplate", SQLBuilderTypes.sqlMemo);
            
            // SetValuesForTask writes NULL here for a top-level task, because it passes null when
            // ParentItem is null. ReadDB restores only the key string into ParentItemKey and
            // SplitRootItemKey.
            sqlTasks.AddColumn("ParentItemKey", SQLBuilderTypes.sqlString, true, 36);            
            sqlTasks.AddColumn("SplitRootItemKey", SQLBuilderTypes.sqlString, true, 36);
            
            sqlTasks.AddColumn("PercentDone", SQLBuilderTypes.sqlFloat);

            // Undefined constraint dates are written as DBNull.Value. On reading, the latest dates
            // fall back to DateTime.MaxValue and the earliest dates to SafeDateTime's default. An
            // unset constraint therefore opens fully on both sides.
            sqlTasks.AddColumn("EarliestStartDate", SQLBuilderTypes.sqlDate, true);
            sqlTasks.AddColumn("LatestStartDate", SQLBuilderTypes.sqlDate, true);
            sqlTasks.AddColumn("EarliestEndDate", SQLBuilderTypes.sqlDate, true);
            sqlTasks.AddColumn("LatestEndDate", SQLBuilderTypes.sqlDate, true);
            sqlTasks.AddColumn("StartDateRule", SQLBuilderTypes.sqlInt);
            sqlTasks.AddColumn("EndDateRule", SQLBuilderTypes.sqlInt);
            sqlTasks.AddColumn("PausedDate", SQLBuilderTypes.sqlDate, true);

            sqlTasks.AddColumn("IsMilestone", SQLBuilderTypes.sqlBool);
            sqlTasks.AddColumn("Priority", SQLBuilderTypes.sqlInt);
            sqlTasks.AddColumn("Status", SQLBuilderTypes.sqlInt);

            sqlTasks.AddColumn("TaskType", SQLBuilderTypes.sqlInt);
            sqlTasks.AddColumn("Estimated", SQLBuilderTypes.sqlBool);
            sqlTasks.AddColumn("DurationType", SQLBuilderTypes.sqlInt);
            // Duration is stored as fractional days taken from TimeSpan.TotalDays, so 1.5 stands
            // for 36 hours. ReadDB rebuilds it with TimeSpan.FromDays, but only for tasks that are
            // not milestones.
            sqlTasks.AddColumn("DurationDays", SQLBuilderTypes.sqlFloat);
            
            sqlTasks.AddColumn("CalendarKey", SQLBuilderTypes.sqlString, true, 36);
            sqlTasks.AddColumn("ProjectCalendarCombinationMode", SQLBuilderTypes.sqlInt);
            sqlTasks.AddColumn("ASAP", SQLBuilderTypes.sqlBool);
            
            sqlTasks.AddColumn("CostPerHour", SQLBuilderTypes.sqlMoney);
            sqlTasks.AddColumn("CostPerCalendarDay", SQLBuilderTypes.sqlMoney);
            sqlTasks.AddColumn("FixedCost", SQLBuilderTypes.sqlMoney);
            // SetValuesForTask writes the result of item.TotalCost() here when saving. ReadDB does
            // not read this column back, so it plays no part in reloading a task.
            sqlTasks.AddColumn("TotalCost", SQLBuilderTypes.sqlMoney);

            sqlTasks.AddColumn("ImageKey", SQLBuilderTypes.sqlString, true, 128);

            sqlGroups = new SQLBuilder("Groups", this.DBConn, this.Transaction);            
            m_SqlBuilders.Add(sqlGroups);

            sqlGroups.AddColumn("ItemKey", SQLBuilderTypes.sqlString, false, 36);
            sqlGroups.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, false, 36);
            sqlGroups.AddColumn("WbsNumber", SQLBuilderTypes.sqlString);
            sqlGroups.AddColumn("ItemText", SQLBuilderTypes.sqlString);
            sqlGroups.AddColumn("Description", SQLBuilderTypes.sqlMemo);
            sqlGroups.AddColumn("Properties", SQLBuilderTypes.sqlMemo);
            sqlGroups.AddColumn("FormatStyle", SQLBuilderTypes.sqlMemo);
            sqlGroups.AddColumn("ParentItemKey", SQLBuilderTypes.sqlString, true, 36);
            sqlGroups.AddColumn("FormatStyleTemplate", SQLBuilderTypes.sqlMemo);
            // RowPosition is written from item.RowPosition and restored by ReadDB. Groups and
            // resources both carry it, and tasks do not.
            sqlGroups.AddColumn("RowPosition", SQLBuilderTypes.sqlInt);
            sqlGroups.AddColumn("ImageKey", SQLBuilderTypes.sqlString, true, 128);

            sqlResources = new SQLBuilder("Resources", this.DBConn, this.Transaction);            
            m_SqlBuilders.Add(sqlResources);

            sqlResources.AddColumn("ItemKey", SQLBuilderTypes.sqlString, false, 36);
            sqlResources.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, true, 36);
            sqlResources.AddColumn("ItemText", SQLBuilderTypes.sqlString);
            sqlResources.AddColumn("Description", SQLBuilderTypes.sqlMemo);
            sqlResources.AddColumn("Properties", SQLBuilderTypes.sqlMemo);
            sqlResources.AddColumn("ResourceType", SQLBuilderTypes.sqlInt);
            sqlResources.AddColumn("Role", SQLBuilderTypes.sqlString);
            sqlResources.AddColumn("CostPerHour", SQLBuilderTypes.sqlMoney);            
            sqlResources.AddColumn("CalendarKey", SQLBuilderTypes.sqlString, true, 36);
            sqlResources.AddColumn("ProjectCalendarCombinationMode", SQLBuilderTypes.sqlInt);
            sqlResources.AddColumn("TaskCalendarCombinationMode", SQLBuilderTypes.sqlInt);
            sqlResources.AddColumn("CostPerCalendarDay", SQLBuilderTypes.sqlMoney);
            sqlResources.AddColumn("FixedCost", SQLBuilderTypes.sqlMoney);
            sqlResources.AddColumn("TotalCost", SQLBuilderTypes.sqlMoney);

            sqlResources.AddColumn("ParentItemKey", SQLBuilderTypes.sqlString, true, 36);
            sqlResources.AddColumn("RowPosition", SQLBuilderTypes.sqlInt);            
            sqlResources.AddColumn("ImageKey", SQLBuilderTypes.sqlString, true, 128);

            // Holds one row per assignment of a resource to a task. UpdateResourceRelation and
            // DeleteResourceRelation select a row by TaskKey together with ResourceKey, and
            // ClearResourceRelations selects by TaskKey alone.
            sqlResourceRelations = new SQLBuilder("ResourceRelations", this.DBConn, this.Transaction);            
            m_SqlBuilders.Add(sqlResourceRelations);

            sqlResourceRelations.AddColumn("TaskKey", SQLBuilderTypes.sqlString, false, 36);
            sqlResourceRelations.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, false, 36);
            sqlResourceRelations.AddColumn("ResourceKey", SQLBuilderTypes.sqlString, false, 36);
            sqlResourceRelations.AddColumn("ProposedUnit", SQLBuilderTypes.sqlFloat, false);
            sqlResourceRelations.AddColumn("Unit", SQLBuilderTypes.sqlFloat, false);
            sqlResourceRelations.AddColumn("Responsible", SQLBuilderTypes.sqlBool, false);

            // TaskKey is the task that owns the dependency, and DependingTaskKey is its
            // predecessor. SetValuesForTaskRelation writes rel.Predecessor.Key into
            // DependingTaskKey, and ReadDB reads it back into PredecessorKey of a relation that it
            // adds to the TaskKey task.
            sqlTaskRelations = new SQLBuilder("TaskRelations", this.DBConn, this.Transaction);            
            m_SqlBuilders.Add(sqlTaskRelations);

            sqlTaskRelations.AddColumn("TaskKey", SQLBuilderTypes.sqlString, false, 36);
            sqlTaskRelations.AddColumn("DependingTaskKey", SQLBuilderTypes.sqlString, false, 36);
            sqlTaskRelations.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, false, 36);
            sqlTaskRelations.AddColumn("DelayDays", SQLBuilderTypes.sqlInt, false);
            sqlTaskRelations.AddColumn("DelayDurationType", SQLBuilderTypes.sqlInt, false);
            sqlTaskRelations.AddColumn("TaskRelationMode", SQLBuilderTypes.sqlInt, false);
            sqlTaskRelations.AddColumn("TaskRelationType", SQLBuilderTypes.sqlInt, false);
            
            // A link table without a ProjectKey column. It is emptied per resource by
            // ClearResourceSkills and is not touched by Clear(projectKey).
            sqlResourceSkills = new SQLBuilder("ResourceSkills", this.DBConn, this.Transaction);            
            m_SqlBuilders.Add(sqlResourceSkills);
            sqlResourceSkills.AddColumn("ResourceKey", SQLBuilderTypes.sqlString, false, 36);
            sqlResourceSkills.AddColumn("SkillKey", SQLBuilderTypes.sqlString, false, 36);

            sqlCalendars = new SQLBuilder("Calendars", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlCalendars);

            sqlCalendars.AddColumn("ItemKey", SQLBuilderTypes.sqlString, false, 36);
            sqlCalendars.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, true, 36);
            sqlCalendars.AddColumn("ItemText", SQLBuilderTypes.sqlString);
            sqlCalendars.AddColumn("Description", SQLBuilderTypes.sqlMemo);
            sqlCalendars.AddColumn("InheritedCalendarKey", SQLBuilderTypes.sqlString, true, 36);
            // In ReadDB this flag decides whether a plain Calendar or a ResourceCalendar is
            // created, and whether CalendarAvailabilities rows are loaded for it.
            sqlCalendars.AddColumn("IsResourceCalendar", SQLBuilderTypes.sqlBool, false, 1, false);

            // HasWorkingHours is false when the calendar had no WorkingDays object. In that case
            // SetValuesForCalendar adds no values for the seven weekday flags, and ReadDB skips
            // them.
            sqlCalendars.AddColumn("HasWorkingHours", SQLBuilderTypes.sqlBool, false, 1, false);
            sqlCalendars.AddColumn("WorkMonday", SQLBuilderTypes.sqlBool, false, 1, false);
            sqlCalendars.AddColumn("WorkTuesday", SQLBuilderTypes.sqlBool, false, 1, false);
            sqlCalendars.AddColumn("WorkWednesday", SQLBuilderTypes.sqlBool, false, 1, false);
            sqlCalendars.AddColumn("WorkThursday", SQLBuilderTypes.sqlBool, false, 1, false);
            sqlCalendars.AddColumn("WorkFriday", SQLBuilderTypes.sqlBool, false, 1, false);
            sqlCalendars.AddColumn("WorkSaturday", SQLBuilderTypes.sqlBool, false, 1, false);
            sqlCalendars.AddColumn("WorkSunday", SQLBuilderTypes.sqlBool, false, 1, false);

            // This table holds both regular weekday hours, where ExceptionDate is NULL, and the
            // hours of exception days, where ExceptionDate is set. CalendarKey, DayOfWeek and
            // ExceptionDate together select rows for update and delete.
            sqlCalendarWorkingHours = new SQLBuilder("CalendarWorkingHours", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlCalendarWorkingHours);

            sqlCalendarWorkingHours.AddColumn("CalendarKey", SQLBuilderTypes.sqlString, false, 36);
            sqlCalendarWorkingHours.AddColumn("DayOfWeek", SQLBuilderTypes.sqlInt, false, 1, 0);
            sqlCalendarWorkingHours.AddColumn("StartHour", SQLBuilderTypes.sqlFloat, false, 1, 0);
            sqlCalendarWorkingHours.AddColumn("EndHour", SQLBuilderTypes.sqlFloat, false, 1, 0);
            sqlCalendarWorkingHours.AddColumn("ExceptionDate", SQLBuilderTypes.sqlDate, true, 1, DBNull.Value);          

            // Holds one row per exception date of a calendar. The hours of that exception are
            // stored in CalendarWorkingHours under the same CalendarKey and ExceptionDate.
            sqlCalendarExceptions = new SQLBuilder("CalendarExceptions", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlCalendarExceptions);

            sqlCalendarExceptions.AddColumn("CalendarKey", SQLBuilderTypes.sqlString, false, 36);
            sqlCalendarExceptions.AddColumn("ExceptionDate", SQLBuilderTypes.sqlDate, false, 1, DBNull.Value);
            sqlCalendarExceptions.AddColumn("IsWorkingDay", SQLBuilderTypes.sqlBool, false, 1, true);

            sqlSkills = new SQLBuilder("Skills", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlSkills);

            sqlSkills.AddColumn("ItemKey", SQLBuilderTypes.sqlString, false, 36);
            sqlSkills.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, true, 36);
            sqlSkills.AddColumn("ItemText", SQLBuilderTypes.sqlString);
            sqlSkills.AddColumn("Description", SQLBuilderTypes.sqlMemo);

            // A work belongs to one task through TaskKey, and ClearWorks deletes by that column.
            // The work's preferred resources live in WorkPreferredResources, keyed by WorkKey.
            sqlWorks = new SQLBuilder("Works", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlWorks);

            sqlWorks.AddColumn("ItemKey", SQLBuilderTypes.sqlString, false, 36);
            sqlWorks.AddColumn("TaskKey", SQLBuilderTypes.sqlString, false, 36);
            sqlWorks.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, false, 36);
            sqlWorks.AddColumn("ItemText", SQLBuilderTypes.sqlString);
            sqlWorks.AddColumn("Description", SQLBuilderTypes.sqlMemo);
            sqlWorks.AddColumn("ProposedWorkHours", SQLBuilderTypes.sqlFloat);
            sqlWorks.AddColumn("WorkHours", SQLBuilderTypes.sqlFloat);
            sqlWorks.AddColumn("SkillKey", SQLBuilderTypes.sqlString, true, 36);
            sqlWorks.AddColumn("MaxEntities", SQLBuilderTypes.sqlInt);

            sqlWorkPreferredResources = new SQLBuilder("WorkPreferredResources", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlWorkPreferredResources);

            sqlWorkPreferredResources.AddColumn("WorkKey", SQLBuilderTypes.sqlString, false, 36);
            sqlWorkPreferredResources.AddColumn("ResourceKey", SQLBuilderTypes.sqlString, false, 36);

            // Task text, project text, status and priority are copied into each allocation row.
            // ReadDB and RefreshResourceAllocationsFromOtherProjects build
            // ResourceAllocationExternal objects from rows of other projects, using only this
            // table and not those projects' task rows.
            sqlResourceAllocations = new SQLBuilder("ResourceAllocations", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlResourceAllocations);

            sqlResourceAllocations.AddColumn("ResourceKey", SQLBuilderTypes.sqlString, false, 36);
            sqlResourceAllocations.AddColumn("TaskKey", SQLBuilderTypes.sqlString, false, 36);
            sqlResourceAllocations.AddColumn("TaskCalendarKey", SQLBuilderTypes.sqlString, true, 36);
            sqlResourceAllocations.AddColumn("TaskCalendarCombinationMode", SQLBuilderTypes.sqlInt, false);
            sqlResourceAllocations.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, false, 36);            
            sqlResourceAllocations.AddColumn("SplitRootItemKey", SQLBuilderTypes.sqlString, true, 36);
            sqlResourceAllocations.AddColumn("StartDate", SQLBuilderTypes.sqlDate);
            sqlResourceAllocations.AddColumn("EndDate", SQLBuilderTypes.sqlDate);
            sqlResourceAllocations.AddColumn("Unit", SQLBuilderTypes.sqlFloat);
            sqlResourceAllocations.AddColumn("TaskText", SQLBuilderTypes.sqlString);
            sqlResourceAllocations.AddColumn("ProjectText", SQLBuilderTypes.sqlString);
            sqlResourceAllocations.AddColumn("TaskStatus", SQLBuilderTypes.sqlInt);
            sqlResourceAllocations.AddColumn("Priority", SQLBuilderTypes.sqlInt);
            sqlResourceAllocations.AddColumn("PercentDone", SQLBuilderTypes.sqlFloat);

            // Holds one header row per baseline. The baseline's per-task snapshots are stored in
            // ProjectBaselineData under BaselineKey.
            sqlProjectBaselines = new SQLBuilder("ProjectBaselines", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlProjectBaselines);

            sqlProjectBaselines.AddColumn("ItemKey", SQLBuilderTypes.sqlString, false, 36);
            sqlProjectBaselines.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, false, 36);            
            sqlProjectBaselines.AddColumn("BaselineType", SQLBuilderTypes.sqlInt, false, 4, 0);            
            // The DateTime.Now argument is evaluated each time InitSQLBuilders runs. It is
            // therefore the builder's creation time, not the time a row is written.
            // SetValuesForBaseline always supplies SnapshotDate itself.
            sqlProjectBaselines.AddColumn("SnapshotDate", SQLBuilderTypes.sqlDate, false, 8, DateTime.Now);            
            sqlProjectBaselines.AddColumn("ItemText", SQLBuilderTypes.sqlString);
            sqlProjectBaselines.AddColumn("Description", SQLBuilderTypes.sqlMemo);
            sqlProjectBaselines.AddColumn("Properties", SQLBuilderTypes.sqlMemo);            
            

            // This table has no ProjectKey column, so Clear(projectKey) does not reach its rows.
            // DeleteBaselineData removes them by BaselineKey, and SetBaselineData always calls it
            // before reinserting.
            sqlProjectBaselineData = new SQLBuilder("ProjectBaselineData", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlProjectBaselineData);

            sqlProjectBaselineData.AddColumn("BaselineKey", SQLBuilderTypes.sqlString, false, 36);
            sqlProjectBaselineData.AddColumn("TaskKey", SQLBuilderTypes.sqlString, false, 36);

            sqlProjectBaselineData.AddColumn("SplitRootItemKey", SQLBuilderTypes.sqlString, true, 36);            
            sqlProjectBaselineData.AddColumn("StartDate", SQLBuilderTypes.sqlDate, true );
            sqlProjectBaselineData.AddColumn("EndDate", SQLBuilderTypes.sqlDate, true );
            sqlProjectBaselineData.AddColumn("PercentDone", SQLBuilderTypes.sqlFloat );            
            
            sqlProjectBaselineData.AddColumn("TotalCost", SQLBuilderTypes.sqlMoney );
            sqlProjectBaselineData.AddColumn("TotalWorkHours", SQLBuilderTypes.sqlFloat );
            sqlProjectBaselineData.AddColumn("DurationType", SQLBuilderTypes.sqlInt );
            sqlProjectBaselineData.AddColumn("DurationDays", SQLBuilderTypes.sqlFloat );
            
            sqlProjectBaselineData.AddColumn("TaskType", SQLBuilderTypes.sqlInt );

            sqlProjectBaselineData.AddColumn("IsMilestone", SQLBuilderTypes.sqlBool);            
            sqlProjectBaselineData.AddColumn("Status", SQLBuilderTypes.sqlInt);

            sqlProjectBaselineData.AddColumn("CalendarKey", SQLBuilderTypes.sqlString, true, 36);
            sqlProjectBaselineData.AddColumn("ProjectCalendarCombinationMode", SQLBuilderTypes.sqlInt );

            // These three columns hold XML. ReadDB deserializes each of them as List<string>.
            sqlProjectBaselineData.AddColumn("Resources", SQLBuilderTypes.sqlMemo);
            sqlProjectBaselineData.AddColumn("Predecessors", SQLBuilderTypes.sqlMemo);
            sqlProjectBaselineData.AddColumn("Successors", SQLBuilderTypes.sqlMemo);


            // Rows are selected by AvailabilityKey together with CalendarKey in
            // CalendarAvailabilitiesSQLWhere. Availabilities are written only for calendars that
            // are resource calendars.
            sqlCalendarAvailabilities = new SQLBuilder("CalendarAvailabilities", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlCalendarAvailabilities);

            sqlCalendarAvailabilities.AddColumn("AvailabilityKey", SQLBuilderTypes.sqlString, false, 36);
            sqlCalendarAvailabilities.AddColumn("CalendarKey", SQLBuilderTypes.sqlString, false, 36);
            sqlCalendarAvailabilities.AddColumn("Units", SQLBuilderTypes.sqlFloat);
            sqlCalendarAvailabilities.AddColumn("AvailabilityMode", SQLBuilderTypes.sqlInt);
            sqlCalendarAvailabilities.AddColumn("StartDate", SQLBuilderTypes.sqlDate, true);
            sqlCalendarAvailabilities.AddColumn("EndDate", SQLBuilderTypes.sqlDate, true);
            sqlCalendarAvailabilities.AddColumn("Units", SQLBuilderTypes.sqlFloat);
            sqlCalendarAvailabilities.AddColumn("LimitedHours", SQLBuilderTypes.sqlFloat);
            sqlCalendarAvailabilities.AddColumn("ItemText", SQLBuilderTypes.sqlString);
            sqlCalendarAvailabilities.AddColumn("ImageIndex", SQLBuilderTypes.sqlInt, false, 4, -1);
            
            // A global table with no ProjectKey. ReadDB loads all of its rows into the control's
            // item image list. The ImageKey length of 128 matches the ImageKey columns of tasks,
            // groups and resources.
            sqlImages = new SQLBuilder("ItemImages", this.DBConn, this.Transaction);
            m_SqlBuilders.Add(sqlImages);

            sqlImages.AddColumn("ImageKey", SQLBuilderTypes.sqlString, false, 128);
            sqlImages.AddColumn("ImageData", SQLBuilderTypes.sqlMemo, false);

            
                        
            // Per-user rows keyed by UserID, a three-character TypeCode, the item and the project.
            // This class writes and reads only the FLG type code.
            sqlItemUserData = new SQLBuilder("ItemUserData", DBConn, Transaction);
            m_SqlBuilders.Add(sqlItemUserData);
            sqlItemUserData.AddColumn("UserID", SQLBuilderTypes.sqlInt, false, 4);
            sqlItemUserData.AddColumn("TypeCode", SQLBuilderTypes.sqlChar, false, 3);
            sqlItemUserData.AddColumn("ItemKey", SQLBuilderTypes.sqlString, false, 36);
            sqlItemUserData.AddColumn("ProjectKey", SQLBuilderTypes.sqlString, false, 36);
            sqlItemUserData.AddColumn("UserData", SQLBuilderTypes.sqlString, true, 0);
        }

        /// <summary>
        /// Deletes the content of the seven tables listed in Clear for every project. Projects and
        /// the link and child tables, such as TaskRelations, Works, ResourceSkills and
        /// CalendarWorkingHours, are not in that list.
        /// </summary>
        public void ClearAll()
        {
            Clear("");
        }        

        /// <summary>
        /// With a key, only rows whose ProjectKey equals that key are deleted. Resources, calendars
        /// and skills saved by this class carry a NULL ProjectKey, so they do not match and stay in
        /// place. Each statement runs through ExecuteUpdateSQL on the current connection.
        /// </summary>
        public void Clear(string strProjectKey)
        {            
            string WhereStr = "";
            // An empty key means no filter, so the whole table content of every listed table is
            // deleted.
            if (strProjectKey != "")
            {
                // The key is embedded as the text produced by Strings.ConvertNullSQL, the same
                // helper that builds every WHERE clause in this class.
                WhereStr = " WHERE (ProjectKey=" + Strings.ConvertNullSQL(strProjectKey) + ")";
            }
                                    
            ExecuteUpdateSQL("delete from groups" + WhereStr);            
            ExecuteUpdateSQL("delete from tasks" + WhereStr);
            ExecuteUpdateSQL("delete from resources" + WhereStr);
            ExecuteUpdateSQL("delete from calendars" + WhereStr);
            ExecuteUpdateSQL("delete from skills" + WhereStr);
            ExecuteUpdateSQL("delete from ResourceAllocations" + WhereStr);
            ExecuteUpdateSQL("delete from ProjectBaselines" + WhereStr);
        }

        /// <summary>
        /// ResetData runs first. Every SetValuesFor* method starts this way because one builder
        /// object is shared by all rows of its table. Columns that get no AddValue here, either
        /// because the XML conditions below skip them or because they are never set, are left as
        /// ResetData leaves them.
        /// </summary>
        protected void SetValuesForProject(ProjectSettings item)
        {
            sqlProjects.ResetData();
            sqlProjects.AddValue("ItemKey", item.Key);
            sqlProjects.AddValue("ItemText", item.Text);
            sqlProjects.AddValue("Description", item.Description);
            sqlProjects.AddValue("Granularity", (int)item.Granularity);
            sqlProjects.AddValue("ProjectState", (int)item.ProjectState);
            sqlProjects.AddValue("ParentItemKey", item.ParentItemKey);
            
            // The stored project range is taken from the control's visible bounds, not from the
            // project settings; bounds not set (no tasks, or none laid out yet) are stored as NULL.
            sqlProjects.AddValue("StartDate", GanttControl.MinDate.IsDefined() ? (object)GanttControl.MinDate : DBNull.Value);
            sqlProjects.AddValue("EndDate", GanttControl.MaxDate.IsDefined() ? (object)GanttControl.MaxDate : DBNull.Value);
            
            sqlProjects.AddValue("DefaultTaskType", (int)item.DefaultTaskType);
            sqlProjects.AddValue("DefaultDurationType", (int)item.DefaultDurationType);
            sqlProjects.AddValue("RandomBarColors", item.RandomBarColors);
            sqlProjects.AddValue("NewTaskCount", item.NewTaskCount);            
            sqlProjects.AddValue("ColorCyclerCurrentIndex", item.ColorCyclerCurrentIndex);
            
            // Default column sets are not stored and stay NULL, and the reader then keeps the
            // control's defaults.
            if ((item.DataColumnsGantt != null) && (!item.DataColumnsGantt.IsDefault()))
            {
                sqlProjects.AddValue("DataColumnsGantt", XmlObjectHelpers.SerializeToXml<GanttDataColumnCollection>(item.DataColumnsGantt));
            }

            if ((item.DataColumnsResources != null) && (!item.DataColumnsResources.IsDefault()))
            {
                sqlProjects.AddValue("DataColumnsResources", XmlObjectHelpers.SerializeToXml<GanttDataColumnCollection>(item.DataColumnsResources));
            }

            if ((item.DataColumnsResourcePlan != null) && (!item.DataColumnsResourcePlan.IsDefault()))
            {
                sqlProjects.AddValue("DataColumnsResourcePlan", XmlObjectHelpers.SerializeToXml<GanttDataColumnCollection>(item.DataColumnsResourcePlan));
            }

            // Templates are saved only when modified. Otherwise the column is left as whatever
            // ResetData gives.
            if ((item.GanttModelContext.FormatStyleTemplates != null) && (item.GanttModelContext.FormatStyleTemplates.Modified))
            {
                // ToArray produces a FormatStyleBase[], which is the type passed to SerializeToXml
                // and the type ReadDB deserializes back before it copies the templates into the
                // model.
                FormatStyleBase[] Value = item.GanttModelContext.FormatStyleTemplates.ToArray();
                sqlProjects.AddValue("FormatStyleTemplates", XmlObjectHelpers.SerializeToXml<FormatStyleBase[]>(Value));
            }

            sqlProjects.AddValue("Manager", item.Manager);            
            sqlProjects.AddValue("ColorPalette", item.ColorPalette);

            sqlProjects.AddValue("WbsNumberingMode", (int)item.WbsNumberingMode );

            // Failure to serialize the properties stores NULL instead of aborting the whole save.
            try
            {
                sqlProjects.AddValue("Properties", item.GetPropertiesXML());
            }
            catch(Exception)
            {
                sqlProjects.AddValue("Properties", null);
            }
        }
        
        /// <summary>
        /// Upserts the project row. A SELECT on ItemKey decides between an UPDATE by ItemKey and an
        /// INSERT. AddProject and UpdateProject skip both FillMemberVariables and the existence
        /// check.
        /// </summary>
        public void SetProject(ProjectSettings item)
        {
            // FillMemberVariables runs first so that SetValuesForProject reads current values.
            item.FillMemberVariables();
            SetValuesForProject(item);
            if (ProjectExists(item.Key))
            {
                sqlProjects.SqlUpdateCommandObject("ItemKey="+Strings.ConvertNullSQL(item.Key)).ExecuteNonQuery();                
            }
            else
            {
                sqlProjects.SqlInsertCommandObject().ExecuteNonQuery();        
            }
        }

        /// <summary>
        /// Runs an INSERT with no existence check. Whether a second call with the same key fails
        /// depends on the table's key constraints.
        /// </summary>
        public void AddProject(ProjectSettings item)
        {            
            SetValuesForProject(item);
            sqlProjects.SqlInsertCommandObject().ExecuteNonQuery();
        }
        
        public void UpdateProject(ProjectSettings item)
        {            
            SetValuesForProject(item);
            sqlProjects.SqlUpdateCommandObject("ItemKey=" + Strings.ConvertNullSQL( item.Key)).ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes only the Projects row, without a transaction of its own. DropProject runs the
        /// same delete inside a transaction and then clears the control.
        /// </summary>
        public void DeleteProject(string Key)
        {
            sqlProjects.SqlDeleteCommandObject("ItemKey=" + Strings.ConvertNullSQL( Key)).ExecuteNonQuery();
        }
        
        /// <summary>
        /// Relies on ExecuteScalar yielding null when the SELECT finds no row, so any non-null
        /// result means the key exists. The same pattern is used by every *Exists method.
        /// </summary>
        public bool ProjectExists(string Key)
        {
            return ExecuteScalar("select ItemKey from Projects WHERE ItemKey=" + Strings.ConvertNullSQL( Key )) != null;
        }
        
        /// <summary>
        /// ProjectKey comes from the field and not from the baseline. A baseline is therefore filed
        /// under whichever project WriteDB or UpdateDB set last.
        /// </summary>
        protected void SetValuesForBaseline(ProjectBaseline baseline)
        {
            sqlProjectBaselines.ResetData();
            sqlProjectBaselines.AddValue("ProjectKey", this.ProjectKey);
            sqlProjectBaselines.AddValue("ItemKey", baseline.Key);
            sqlProjectBaselines.AddValue("SnapshotDate", baseline.SnapshotDate);
            sqlProjectBaselines.AddValue("BaselineType", (int)baseline.BaselineType);
            sqlProjectBaselines.AddValue("ItemText", baseline.Text);
            sqlProjectBaselines.AddValue("Description", baseline.Description);

            try
            {
                sqlProjectBaselines.AddValue("Properties", baseline.GetPropertiesXML());
            }
            catch (Exception)
            {
                sqlProjectBaselines.AddValue("Properties", null);
            }
        }

        /// <summary>
        /// Upserts the header row by key, then lets SetBaselineData replace all of the snapshot
        /// rows. A baseline with no Items ends up with only its header row.
        /// </summary>
        public void SetBaseline(ProjectBaseline baseline)
        {
            if (!BaselineExists(baseline.Key))
            {
                AddBaseline(baseline);
            }
            else
            {
                UpdateBaseline(baseline);
            }
            // Baseline rows are always fully replaced after the header row is written.
            SetBaselineData(baseline);
        }

        public void AddBaseline(ProjectBaseline item)
        {
            SetValuesForBaseline(item);
            sqlProjectBaselines.SqlInsertCommandObject().ExecuteNonQuery();
        }

        public void UpdateBaseline(ProjectBaseline item)
        {
            SetValuesForBaseline(item);
            sqlProjectBaselines.SqlUpdateCommandObject("ItemKey=" + Strings.ConvertNullSQL(item.Key)).ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the header row only. ProjectBaselineData rows for this key are deleted only by
        /// DeleteBaselineData.
        /// </summary>
        public void DeleteBaseline(string Key)
        {
            sqlProjectBaselines.SqlDeleteCommandObject("ItemKey=" + Strings.ConvertNullSQL(Key)).ExecuteNonQuery();
        }

        public bool BaselineExists(string Key)
        {
            return ExecuteScalar("select ItemKey from ProjectBaselines WHERE ItemKey=" + Strings.ConvertNullSQL(Key)) != null;
        }

        /// <summary>
        /// The TimeSpans are stored as numbers. TotalWork becomes total hours, so 1 day 6 hours is
        /// written as 30. Duration becomes total days, so 36 hours is written as 1.5. ReadDB
        /// reverses both with FromHours and FromDays.
        /// </summary>
        protected void SetValuesForBaselineData(ProjectBaselineData data)
        {
            sqlProjectBaselineData.ResetData();
            sqlProjectBaselineData.AddValue("BaselineKey", data.BaselineKey);
            sqlProjectBaselineData.AddValue("TaskKey", data.TaskKey);
            
            sqlProjectBaselineData.AddValue("SplitRootItemKey", data.SplitRootItemKey);
            sqlProjectBaselineData.AddValue("StartDate", data.StartDate);
            sqlProjectBaselineData.AddValue("EndDate", data.EndDate);
            sqlProjectBaselineData.AddValue("PercentDone", data.PercentDone );
           
            sqlProjectBaselineData.AddValue("TotalCost", data.TotalCost);
            sqlProjectBaselineData.AddValue("TotalWorkHours", data.TotalWork.TotalHours);            
            sqlProjectBaselineData.AddValue("DurationType", (int)data.DurationType);
            sqlProjectBaselineData.AddValue("DurationDays", data.Duration.TotalDays);

            sqlProjectBaselineData.AddValue("TaskType", (int)data.TaskType );
            sqlProjectBaselineData.AddValue("IsMilestone", data.IsMilestone);
            sqlProjectBaselineData.AddValue("Status", (int)data.Status);

            sqlProjectBaselineData.AddValue("CalendarKey", data.CalendarKey);
            sqlProjectBaselineData.AddValue("ProjectCalendarCombinationMode", (int)data.ProjectCalendarCombinationMode );
                        
            sqlProjectBaselineData.AddValue("Resources", XmlObjectHelpers.SerializeToXml(data.Resources));
            sqlProjectBaselineData.AddValue("Predecessors", XmlObjectHelpers.SerializeToXml(data.Predecessors));
            sqlProjectBaselineData.AddValue("Successors", XmlObjectHelpers.SerializeToXml(data.Successors));
        }

        /// <summary>
        /// Always a full replace. It deletes every row of this BaselineKey and then inserts one row
        /// per item.
        /// </summary>
        public void SetBaselineData(ProjectBaseline baseline)
        {
            UpdateBaselineData(baseline);
        }

        /// <summary>
        /// Inserts one row per value in baseline.Items. Each iteration resets the shared builder
        /// before filling it, so one row's values never carry over into the next.
        /// </summary>
        public void AddBaselineData(ProjectBaseline baseline)
        {
            baseline.Items.Values.ForEach(data =>
            {
                SetValuesForBaselineData(data);
                sqlProjectBaselineData.SqlInsertCommandObject().ExecuteNonQuery();
            });
        }

        public void DeleteBaselineData(string BaselineKey)
        {
            sqlProjectBaselineData.SqlDeleteCommandObject(BaselineDataSqlWhere(BaselineKey)).ExecuteNonQuery();
        }

        public void UpdateBaselineData(ProjectBaseline baseline)
        {
            DeleteBaselineData(baseline.Key);
            AddBaselineData(baseline);
        }

        private string BaselineDataSqlWhere(string BaselineKey)
        {
            return "(BaselineKey=" + Strings.ConvertNullSQL(BaselineKey) + ")";
        }

        /// <summary>
        /// Builds a complete Tasks row for one item under the current ProjectKey. Optional values
        /// are handled in three ways. Undefined dates become DBNull.Value, a missing parent becomes
        /// null, and a null FormatStyle or template is simply not added, so it keeps the value left
        /// by ResetData.
        /// </summary>
        protected void SetValuesForTask(TaskItem item)
        {
            sqlTasks.ResetData();            
            sqlTasks.AddValue("ItemKey", item.Key);
            sqlTasks.AddValue("ProjectKey", ProjectKey);
            
            sqlTasks.AddValue("SplitRootItemKey", item.SplitRootItemKey);            
            // ReadDB parses this text back with new WbsNumber inside a try. Text that cannot be
            // parsed leaves the task with its default WBS number.
            sqlTasks.AddValue("WbsNumber", item.WbsNumber.ToString());
            sqlTasks.AddValue("ItemText", item.Text);
            sqlTasks.AddValue("Description", item.Description);
            sqlTasks.AddValue("StartDate", item.StartDate);
            sqlTasks.AddValue("EndDate", item.EndDate);

            try
            {
                sqlTasks.AddValue("Properties", item.GetPropertiesXML());
            }
            catch (Exception)
            {
                sqlTasks.AddValue("Properties", null);
            }
            
            // The style and the template are both stored when present. On reading, the FormatStyle
            // column is used only when no template was loaded.
            if (item.FormatStyle != null)
            {
                sqlTasks.AddValue("FormatStyle", XmlObjectHelpers.SerializeToXml<BarFormatStyle>(item.FormatStyle));
            }

            if (item.FormatStyleTemplate != null)
            {
                sqlTasks.AddValue("FormatStyleTemplate", XmlObjectHelpers.SerializeToXml<FormatStyles.TemplateFormatStyleWrapper>(item.FormatStyleTemplate));
            }
            
            if( item.ParentItem != null )
            {
                sqlTasks.AddValue("ParentItemKey", item.ParentItem.Key);
            }
            else
            {
                sqlTasks.AddValue("ParentItemKey", null);
            }
            
            sqlTasks.AddValue("PercentDone", item.PercentDone );

            // IsDefined is the test for an unset date. The same check maps every optional date
            // column of this row to NULL.
            if (!item.EarliestStartDate.IsDefined())
            {
                sqlTasks.AddValue("EarliestStartDate", DBNull.Value);
            }
            else
            {
                sqlTasks.AddValue("EarliestStartDate", item.EarliestStartDate);
            }

            if (!item.LatestStartDate.IsDefined())
            {
                sqlTasks.AddValue("LatestStartDate", DBNull.Value);
            }
            else
            {
                sqlTasks.AddValue("LatestStartDate", item.LatestStartDate);
            }
            
            if (!item.EarliestEndDate.IsDefined())
            {
                sqlTasks.AddValue("EarliestEndDate", DBNull.Value);
            }
            else
            {
                sqlTasks.AddValue("EarliestEndDate", item.EarliestEndDate);
            }

            if (!item.LatestEndDate.IsDefined())
            {
                sqlTasks.AddValue("LatestEndDate", DBNull.Value);
            }
            else
            {
                sqlTasks.AddValue("LatestEndDate", item.LatestEndDate);
            }

            this.sqlTasks.AddValue("StartDateRule", (int)item.StartDateRule);
            this.sqlTasks.AddValue("EndDateRule", (int)item.EndDateRule);

            if (!item.PausedDate.IsDefined())
            {
                sqlTasks.AddValue("PausedDate", DBNull.Value);
            }
            else
            {
                sqlTasks.AddValue("PausedDate", item.PausedDate);
            }

            sqlTasks.AddValue("IsMilestone", item.IsMilestone);
            sqlTasks.AddValue("Priority", (int)item.Priority);
            sqlTasks.AddValue("Status", (int)item.Status);
            sqlTasks.AddValue("TaskType", (int)item.TaskType);
            sqlTasks.AddValue("Estimated", item.Estimated);
            sqlTasks.AddValue("DurationType", (int)item.DurationType );
            // A duration of 2 days 12 hours is written as 2.5.
            sqlTasks.AddValue("DurationDays", item.Duration.TotalDays);
            sqlTasks.AddValue("CalendarKey", item.CalendarKey);
            sqlTasks.AddValue("ProjectCalendarCombinationMode", (int)item.ProjectCalendarCombinationMode);
            sqlTasks.AddValue("ASAP", item.ASAP);
            sqlTasks.AddValue("CostPerHour", item.CostPerHour);
            sqlTasks.AddValue("CostPerCalendarDay", item.CostPerCalendarDay);
            sqlTasks.AddValue("FixedCost", item.FixedCost);
            sqlTasks.AddValue("TotalCost", item.TotalCost());
            sqlTasks.AddValue("ImageKey", item.ImageKey);
        }
        
        /// <summary>
        /// Costs one SELECT plus one INSERT or UPDATE per task. Child rows such as works,
        /// dependencies and resource assignments are written separately by the callers.
        /// </summary>
        public void SetTask(TaskItem item)
        {
            if (!TaskExists(item.Key))
            {
                AddTask(item);
            }
            else
            {
                UpdateTask(item);
            }
        }

        public void AddTask(TaskItem item)
        {            
            SetValuesForTask(item);
            sqlTasks.SqlInsertCommandObject().ExecuteNonQuery();
        }
        
        public void UpdateTask(TaskItem item)
        {            
            SetValuesForTask(item);
            sqlTasks.SqlUpdateCommandObject("ItemKey=" + Strings.ConvertNullSQL( item.Key)).ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the task row only. ClearWorks, ClearTaskRelations and ClearResourceRelations
        /// remove its child rows, and they take a TaskItem rather than a key.
        /// </summary>
        public void DeleteTask(string Key)
        {
            sqlTasks.SqlDeleteCommandObject("ItemKey=" + Strings.ConvertNullSQL( Key)).ExecuteNonQuery();
        }
        
        public bool TaskExists(string Key)
        {
            return ExecuteScalar("select ItemKey from Tasks WHERE ItemKey=" + Strings.ConvertNullSQL( Key )) != null;
        }
        
        /// <summary>
        /// Same pattern as SetValuesForTask: reset, fixed columns, properties XML with a NULL
        /// fallback, optional style columns, and a parent key or null. RowPosition and ImageKey are
        /// written as given.
        /// </summary>
        protected void SetValuesForGroup(GroupItem item)
        {
            sqlGroups.ResetData();            
            sqlGroups.AddValue("ItemKey", item.Key );
            sqlGroups.AddValue("ProjectKey", ProjectKey);
            sqlGroups.AddValue("WbsNumber", item.WbsNumber.ToString());

            sqlGroups.AddValue("ItemText", item.Text);            
            sqlGroups.AddValue("Description", item.Description);

            try
            {
                sqlGroups.AddValue("Properties", item.GetPropertiesXML());
            }
            catch (Exception)
            {
                sqlGroups.AddValue("Properties", null);
            }

            if( item.FormatStyle != null )
            {
                sqlGroups.AddValue("FormatStyle", XmlObjectHelpers.SerializeToXml<BarFormatStyle>( item.FormatStyle ));
            }

            if (item.FormatStyleTemplate != null)
            {
                sqlGroups.AddValue("FormatStyleTemplate", XmlObjectHelpers.SerializeToXml<FormatStyles.TemplateFormatStyleWrapper>( item.FormatStyleTemplate ));
            }

            if (item.ParentItem != null)
            {
                sqlGroups.AddValue("ParentItemKey", item.ParentItem.Key);
            }
            else
            {
                sqlGroups.AddValue("ParentItemKey", null);
            }

            sqlGroups.AddValue("RowPosition", item.RowPosition);
            sqlGroups.AddValue("ImageKey", item.ImageKey);
        }
        
        public void SetGroup(GroupItem item)
        {
            if (!GroupExists(item.Key))
            {
                AddGroup(item);
            }
            else
            {
                UpdateGroup(item);
            }
        }

        public void AddGroup(GroupItem item)
        {            
            SetValuesForGroup(item);
            sqlGroups.SqlInsertCommandObject().ExecuteNonQuery();
        }

        public void UpdateGroup(GroupItem item)
        {            
            SetValuesForGroup(item);
            sqlGroups.SqlUpdateCommandObject("ItemKey=" + Strings.ConvertNullSQL( item.Key)).ExecuteNonQuery();
        }

        public void DeleteGroup(string Key)
        {
            sqlGroups.SqlDeleteCommandObject("ItemKey=" + Strings.ConvertNullSQL( Key)).ExecuteNonQuery();
        }
        
        public bool GroupExists(string Key)
        {
            return ExecuteScalar("select ItemKey from Groups WHERE ItemKey=" + Strings.ConvertNullSQL( Key )) != null;
        }

        /// <summary>
        /// Fills the Resources row. Skills are not part of this row. AddResource and UpdateResource
        /// write them into ResourceSkills after the row itself.
        /// </summary>
        protected void SetValuesForResource(ResourceItem item)
        {
            sqlResources.ResetData();            
            sqlResources.AddValue("ItemKey", item.Key);
            // Resources are stored with a NULL ProjectKey. This makes them global, and ReadDB
            // loads them for every project.
            sqlResources.AddValue("ProjectKey", null);
            sqlResources.AddValue("ItemText", item.Text);            
            sqlResources.AddValue("Description", item.Description);
            if (item.ParentItem != null)
            {
                sqlResources.AddValue("ParentItemKey", item.ParentItem.Key);
            }
            else
            {
                sqlResources.AddValue("ParentItemKey", null);
            }

            try
            {
                sqlResources.AddValue("Properties", item.GetPropertiesXML());
            }
            catch (Exception)
            {
                sqlResources.AddValue("Properties", null);
            }

            sqlResources.AddValue("ResourceType", (int)item.ResourceType );

            sqlResources.AddValue("Role", item.Role );
            sqlResources.AddValue("CostPerHour", item.CostPerHour );
            sqlResources.AddValue("CalendarKey", item.CalendarKey);
            sqlResources.AddValue("ProjectCalendarCombinationMode", (int)item.ProjectCalendarCombinationMode);
            sqlResources.AddValue("TaskCalendarCombinationMode", (int)item.TaskCalendarCombinationMode);
            sqlResources.AddValue("CostPerCalendarDay", item.CostPerCalendarDay);
            sqlResources.AddValue("FixedCost", item.FixedCost);
            sqlResources.AddValue("TotalCost", item.TotalCost());

            sqlResources.AddValue("RowPosition", item.RowPosition);
            sqlResources.AddValue("ImageKey", item.ImageKey);
        }
        
        public void SetResource(ResourceItem item)
        {
            if (!ResourceExists(item.Key))
            {
                AddResource(item);
            }
            else
            {
                UpdateResource(item);
            }
        }

        /// <summary>
        /// Inserts the resource row first and then one ResourceSkills row per skill in
        /// resource.Skills.
        /// </summary>
        public void AddResource(ResourceItem item)
        {
            SetValuesForResource(item);
            sqlResources.SqlInsertCommandObject().ExecuteNonQuery();
            AddResourceSkillsForResource(item);
        }
        
        /// <summary>
        /// Skills are replaced as a whole. Every ResourceSkills row of this resource is deleted and
        /// the current skills are inserted again, so removed skills disappear without per-skill
        /// tracking.
        /// </summary>
        public void UpdateResource(ResourceItem item)
        {
            SetValuesForResource(item);
            sqlResources.SqlUpdateCommandObject("ItemKey=" + Strings.ConvertNullSQL( item.Key)).ExecuteNonQuery();
                        
            ClearResourceSkills(item);
            AddResourceSkillsForResource(item);
        }

        /// <summary>
        /// Deletes only the Resources row for this key. ResourceSkills and ResourceAllocations rows
        /// for the key are not removed here.
        /// </summary>
        public void DeleteResource(string Key)
        {
            sqlResources.SqlDeleteCommandObject("ItemKey=" + Strings.ConvertNullSQL( Key)).ExecuteNonQuery();
        }
        
        public bool ResourceExists(string Key)
        {
            return ExecuteScalar("select ItemKey from Resources WHERE ItemKey=" + Strings.ConvertNullSQL( Key )) != null;
        }

        protected void SetValuesForResourceSkills(ResourceItem resource, SkillItem skill)
        {
            sqlResourceSkills.ResetData();
            sqlResourceSkills.AddValue("ResourceKey", resource.Key);
            sqlResourceSkills.AddValue("SkillKey", skill.Key);
        }

        public void AddResourceSkill(ResourceItem resource, SkillItem skill)
        {
            SetValuesForResourceSkills(resource, skill);
            sqlResourceSkills.SqlInsertCommandObject(true).ExecuteNonQuery();
        }

        public void UpdateResourceSkill(ResourceItem resource, SkillItem skill)
        {
            SetValuesForResourceSkills(resource, skill);
            sqlResourceSkills.SqlUpdateCommandObject("(ResourceKey=" + Strings.ConvertNullSQL( resource.Key) + ") AND (SkillKey=" + Strings.ConvertNullSQL( skill.Key.ToString()) + ")").ExecuteNonQuery();
        }

        public void DeleteResourceSkill(ResourceItem resource, SkillItem skill)
        {
            sqlResourceSkills.SqlDeleteCommandObject("(ResourceKey=" + Strings.ConvertNullSQL( resource.Key) + ") AND (SkillKey=" + Strings.ConvertNullSQL( skill.Key.ToString()) + ")").ExecuteNonQuery();
        }

        #region ResourceSkills
        public void ClearResourceSkills(ResourceItem resource)
        {
            sqlResourceSkills.SqlDeleteCommandObject("(ResourceKey=" + Strings.ConvertNullSQL( resource.Key) + ")").ExecuteNonQuery();
        }
        #endregion


        public void AddResourceSkillsForResource(ResourceItem resource)
        {
            foreach (SkillItem skill in resource.Skills)
            {
                AddResourceSkill(resource, skill);
            }
        }


        /// <summary>
        /// The key written is rel.Resource.Key, so rel.Resource must be set when saving. ReadDB, in
        /// contrast, fills only rel.ResourceKey on the relations it creates.
        /// </summary>
        protected void SetValuesForResourceRelation(TaskItem task, ResourceRelation rel)
        {
            sqlResourceRelations.ResetData();            
            sqlResourceRelations.AddValue("TaskKey", task.Key);
            sqlResourceRelations.AddValue("ResourceKey", rel.Resource.Key);
            sqlResourceRelations.AddValue("ProjectKey", ProjectKey);
            sqlResourceRelations.AddValue("ProposedUnit", rel.ProposedUnit);
            sqlResourceRelations.AddValue("Unit", rel.Unit);
            sqlResourceRelations.AddValue("Responsible", rel.Responsible );
        }

        public void AddResourceRelation(TaskItem task, ResourceRelation rel)
        {
            SetValuesForResourceRelation(task, rel);
            sqlResourceRelations.SqlInsertCommandObject().ExecuteNonQuery();
        }

        public void UpdateResourceRelation(TaskItem task, ResourceRelation rel)
        {
            SetValuesForResourceRelation(task, rel);
            sqlResourceRelations.SqlUpdateCommandObject("(TaskKey=" + Strings.ConvertNullSQL( task.Key) + ") AND (ResourceKey=" + Strings.ConvertNullSQL( rel.Resource.Key.ToString()) + ")").ExecuteNonQuery();
        }

        public void DeleteResourceRelation(TaskItem task, ResourceRelation rel)
        {
            sqlResourceRelations.SqlDeleteCommandObject("(TaskKey=" + Strings.ConvertNullSQL( task.Key) + ") AND (ResourceKey=" + Strings.ConvertNullSQL( rel.Resource.Key.ToString()) + ")").ExecuteNonQuery();
        }

        /// <summary>
        /// Matches on TaskKey alone. Because task keys are matched without a project everywhere in
        /// this class, a task's rows are found regardless of ProjectKey.
        /// </summary>
        public void ClearResourceRelations(TaskItem task)
        {
            sqlResourceRelations.SqlDeleteCommandObject("(TaskKey=" + Strings.ConvertNullSQL( task.Key) + ")").ExecuteNonQuery();
        }

        public void AddResourceRelationsForTask(TaskItem task)
        {
            foreach (ResourceRelation rel in task.Resources)
            {
                AddResourceRelation(task, rel);
            }
        }

        /// <summary>
        /// task is the owner and successor, and rel.Predecessor is the task it depends on.
        /// DelayDays, DelayDurationType, TaskRelationMode and TaskRelationType are stored as ints
        /// and cast back to their types by ReadDB.
        /// </summary>
        protected void SetValuesForTaskRelation(TaskItem task, TaskRelation rel)
        {
            sqlTaskRelations.ResetData();
            sqlTaskRelations.AddValue("TaskKey", task.Key );
            sqlTaskRelations.AddValue("DependingTaskKey", rel.Predecessor.Key);
            sqlTaskRelations.AddValue("ProjectKey", this.ProjectKey);
            sqlTaskRelations.AddValue("DelayDays", rel.DelayDays);
            sqlTaskRelations.AddValue("DelayDurationType", (int)rel.DelayDurationType);
            sqlTaskRelations.AddValue("TaskRelationMode", (int)rel.TaskRelationMode);
            sqlTaskRelations.AddValue("TaskRelationType", (int)rel.TaskRelationType );
        }

        public void AddTaskRelation(TaskItem task, TaskRelation rel)
        {
            SetValuesForTaskRelation(task, rel);
            sqlTaskRelations.SqlInsertCommandObject().ExecuteNonQuery();
        }

        public void UpdateTaskRelation(TaskItem task, TaskRelation rel)
        {
            SetValuesForTaskRelation(task, rel);
            sqlTaskRelations.SqlUpdateCommandObject("(TaskKey=" + Strings.ConvertNullSQL( task.Key) + ") AND (DependingTaskKey=" + Strings.ConvertNullSQL( rel.Predecessor.Key.ToString()) + ")").ExecuteNonQuery();
        }

        public void DeleteTaskRelation(TaskItem task, TaskRelation rel)
        {
            sqlTaskRelations.SqlDeleteCommandObject("(TaskKey=" + Strings.ConvertNullSQL( task.Key) + ") AND (DependingTaskKey=" + Strings.ConvertNullSQL( rel.Predecessor.Key.ToString()) + ")").ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the rows where this task is the TaskKey. Rows in which it appears only as
        /// DependingTaskKey, meaning other tasks that depend on it, are kept.
        /// </summary>
        public void ClearTaskRelations(TaskItem task)
        {
            sqlTaskRelations.SqlDeleteCommandObject("(TaskKey=" + Strings.ConvertNullSQL( task.Key) + ")").ExecuteNonQuery();
        }

        public void AddTaskRelationsForTask(TaskItem task)
        {            
            foreach (TaskRelation rel in task.Dependencies)
            {
                AddTaskRelation(task, rel);
            }
        }
        
        #region Calendar

        /// <summary>
        /// ProjectKey is always NULL, which makes calendars shared across projects in the same way
        /// as resources and skills. With a null WorkingDays only HasWorkingHours is written as
        /// false, and the weekday flags are left to the reset state.
        /// </summary>
        protected void SetValuesForCalendar(IS.Gantt.Calendars.Calendar calendar)
        {
            sqlCalendars.ResetData();            
            sqlCalendars.AddValue("ItemKey", calendar.Key);
            sqlCalendars.AddValue("ProjectKey", null);
            sqlCalendars.AddValue("ItemText", calendar.Text);
            sqlCalendars.AddValue("Description", calendar.Description);
            sqlCalendars.AddValue("InheritedCalendarKey", calendar.InheritedCalendarKey);
            sqlCalendars.AddValue("IsResourceCalendar", calendar.IsResourceCalendar );

            if (calendar.WorkingDays == null)
            {
                sqlCalendars.AddValue("HasWorkingHours", false);
            }
            else
            {
                sqlCalendars.AddValue("HasWorkingHours", true);
                sqlCalendars.AddValue("WorkMonday", calendar.WorkingDays.IsWorkingDay(DayOfWeek.Monday) );
                sqlCalendars.AddValue("WorkTuesday", calendar.WorkingDays.IsWorkingDay(DayOfWeek.Tuesday) );
                sqlCalendars.AddValue("WorkWednesday", calendar.WorkingDays.IsWorkingDay(DayOfWeek.Wednesday) );
                sqlCalendars.AddValue("WorkThursday", calendar.WorkingDays.IsWorkingDay(DayOfWeek.Thursday) );
                sqlCalendars.AddValue("WorkFriday", calendar.WorkingDays.IsWorkingDay(DayOfWeek.Friday) );
                sqlCalendars.AddValue("WorkSaturday", calendar.WorkingDays.IsWorkingDay(DayOfWeek.Saturday) );
                sqlCalendars.AddValue("WorkSunday", calendar.WorkingDays.IsWorkingDay(DayOfWeek.Sunday) );
            }            
        }
        
        public void SetCalendar(IS.Gantt.Calendars.Calendar calendar)
        {
            if (!CalendarExists(calendar.Key))
            {
                AddCalendar(calendar);
            }
            else
            {
                UpdateCalendar(calendar);
            }
        }

        /// <summary>
        /// The calendar row is inserted first, then its regular hours, then its exceptions together
        /// with their hours. The child rows refer to the calendar only by key.
        /// </summary>
        public void AddCalendar(IS.Gantt.Calendars.Calendar calendar)
        {            
            SetValuesForCalendar(calendar);
            sqlCalendars.SqlInsertCommandObject().ExecuteNonQuery();
            this.AddCalendarWorkingHoursForCalendar(calendar);
            this.AddCalendarExceptionsForCalendar(calendar);
            // Availabilities are written only for resource calendars. The cast assumes that
            // IsResourceCalendar implies the ResourceCalendar type.
            if( calendar.IsResourceCalendar ) this.AddCalendarAvailabilitiesForCalendar( calendar as Calendars.ResourceCalendar );
        }

        /// <summary>
        /// Rewrites the calendar row and every one of its hour and exception rows. Availabilities
        /// are not cleared. Only the keys that AvailColl records as updated, removed or added are
        /// applied, and this method reads those lists without resetting them.
        /// </summary>
        public void UpdateCalendar(IS.Gantt.Calendars.Calendar calendar)
        {            
            SetValuesForCalendar(calendar);
            sqlCalendars.SqlUpdateCommandObject("(ItemKey=" + Strings.ConvertNullSQL( calendar.Key) + ")").ExecuteNonQuery();

            ClearCalendarWorkingHours(calendar);
            ClearCalendarExceptions(calendar);

            AddCalendarWorkingHoursForCalendar(calendar);
            AddCalendarExceptionsForCalendar(calendar);

            if( !calendar.IsResourceCalendar ) return;
            
            Calendars.ResourceCalendar rescal = calendar as Calendars.ResourceCalendar;                        
            // A calendar whose IsResourceCalendar flag is set but which is not a ResourceCalendar
            // instance stops here, and its availabilities are left untouched.
            if (rescal == null) return;

            // Availabilities are synced from the collection's change lists, while working hours
            // and exceptions are fully rewritten. Updated and added keys are filtered to those
            // still present.
            List<string> KeyList = rescal.AvailColl.ItemKeysUpdated;
            if (!KeyList.IsNullOrEmpty())
            {
                KeyList.Where(k => rescal.AvailColl.ContainsKey(k)).ForEach(key =>
                {
                    UpdateCalendarAvailability(rescal, rescal.AvailColl[key]);
                });
            }
                        
            // Removed keys are deleted without a ContainsKey check, because a removed availability
            // is no longer in the collection.
            KeyList = rescal.AvailColl.ItemKeysRemoved;
            if (!KeyList.IsNullOrEmpty())
            {
                KeyList.ForEach(key =>
                {
                    DeleteCalendarAvailability(rescal, key);
                });                
            }

            KeyList = rescal.AvailColl.ItemKeysAdded;
            if (!KeyList.IsNullOrEmpty())
            {
                KeyList.Where(k => rescal.AvailColl.ContainsKey(k)).ForEach(key =>
                {
                    AddCalendarAvailability(rescal, rescal.AvailColl[key]);
                });
            }
        }

        /// <summary>
        /// Deletes only the Calendars row. Its hour, exception and availability rows are removed by
        /// the Clear* methods, which take a Calendar object.
        /// </summary>
        public void DeleteCalendar(string Key)
        {

            sqlCalendars.SqlDeleteCommandObject("(ItemKey=" + Strings.ConvertNullSQL( Key) + ")").ExecuteNonQuery();
        }
        
        public bool CalendarExists(string Key)
        {
            return ExecuteScalar("select ItemKey from Calendars WHERE ItemKey=" + Strings.ConvertNullSQL( Key )) != null;
        }

        /// <summary>
        /// ExceptionDate.Date drops the time of day, so any time on an exception day is stored as
        /// that day's midnight. ReadDB then finds the exception through
        /// FindException(ExceptionDate.Date).
        /// </summary>
        protected void SetValuesForCalendarWorkingHours(IS.Gantt.Calendars.Calendar calendar, DayOfWeek dow, Calendars.WorkingHour workinghour, DateTime ExceptionDate)
        {
            this.sqlCalendarWorkingHours.ResetData();
            this.sqlCalendarWorkingHours.AddValue("CalendarKey", calendar.Key);            
            this.sqlCalendarWorkingHours.AddValue("DayOfWeek", (int) dow );
            this.sqlCalendarWorkingHours.AddValue("StartHour", workinghour.StartHour);
            this.sqlCalendarWorkingHours.AddValue("EndHour", workinghour.EndHour);
            if (ExceptionDate.IsDefined())
            {
                this.sqlCalendarWorkingHours.AddValue("ExceptionDate", ExceptionDate.Date);
            }
            else
            {
                this.sqlCalendarWorkingHours.AddValue("ExceptionDate", null);
            }
        }

        public void AddCalendarWorkingHour(IS.Gantt.Calendars.Calendar calendar, DayOfWeek dow, Calendars.WorkingHour workinghour, DateTime ExceptionDate)
        {
            SetValuesForCalendarWorkingHours(calendar, dow, workinghour, ExceptionDate);
            this.sqlCalendarWorkingHours.SqlInsertCommandObject(true).ExecuteNonQuery();
        }

        /// <summary>
        /// SQL = never matches NULL, so regular hours need IS NULL instead. For Tuesday regular
        /// hours this gives (CalendarKey=…) AND (DayOfWeek=2) AND (ExceptionDate IS NULL). Several
        /// spans on one day share that triple, so an update or delete affects all of them.
        /// </summary>
        protected string CalendarWorkingHoursSQLWhere(IS.Gantt.Calendars.Calendar calendar, DayOfWeek dow, DateTime ExceptionDate)
        {
            string Where = "(CalendarKey=" + Strings.ConvertNullSQL(calendar.Key) + ")";
            Where += " AND (DayOfWeek=" + ((int)dow).ToString() + ")";
            // DateTime.MinValue stands for "no exception", matching NULL in the column.
            if (ExceptionDate > DateTime.MinValue)
            {
                Where += " AND (ExceptionDate=" + Strings.SQLDate(ExceptionDate, true) + ")";
            }
            else
            {
                Where += " AND (ExceptionDate IS NULL)";
            }
            return Where;
        }

        public void UpdateCalendarWorkingHour(IS.Gantt.Calendars.Calendar calendar, DayOfWeek dow, Calendars.WorkingHour workinghour, DateTime ExceptionDate)
        {
            SetValuesForCalendarWorkingHours(calendar, dow, workinghour, ExceptionDate);                        
            this.sqlCalendarWorkingHours.SqlUpdateCommandObject(CalendarWorkingHoursSQLWhere(calendar, dow, ExceptionDate)).ExecuteNonQuery();
        }

        public void DeleteCalendarWorkingHour(IS.Gantt.Calendars.Calendar calendar, DayOfWeek dow, DateTime ExceptionDate)
        {
            this.sqlCalendarWorkingHours.SqlDeleteCommandObject(CalendarWorkingHoursSQLWhere(calendar, dow, ExceptionDate)).ExecuteNonQuery();
        }

        /// <summary>
        /// One statement removes both the regular hours and the exception hours of the calendar,
        /// because the filter uses only CalendarKey.
        /// </summary>
        public void ClearCalendarWorkingHours(IS.Gantt.Calendars.Calendar calendar)
        {
            this.sqlCalendarWorkingHours.SqlDeleteCommandObject("CalendarKey=" + Strings.ConvertNullSQL(calendar.Key) ).ExecuteNonQuery();
        }

        public void AddCalendarWorkingHoursForCalendar(IS.Gantt.Calendars.Calendar calendar)
        {
            if (calendar.WorkingDays == null) return;
            // i runs from 0 to 6, which covers the DayOfWeek values Sunday through Saturday.
            for (int i = 0; i < 7; i++)
            {
                foreach (Calendars.WorkingHour workingHour in calendar.WorkingDays.WorkingHours((DayOfWeek)i))
                {
                    // Regular weekday hours are written with MinValue, which is stored as NULL
                    // ExceptionDate.
                    AddCalendarWorkingHour(calendar, (DayOfWeek)i, workingHour, DateTime.MinValue);
                }
            }            
        }

        /// <summary>
        /// The date must belong to one of this calendar's exceptions, because IsWorkingDay is read
        /// from the result of calendar.FindException for that date.
        /// </summary>
        protected void SetValuesForCalendarExceptions(IS.Gantt.Calendars.Calendar calendar, DateTime ExceptionDate)
        {
            this.sqlCalendarExceptions.ResetData();
            this.sqlCalendarExceptions.AddValue("CalendarKey", calendar.Key);

            if (ExceptionDate > DateTime.MinValue)
            {
                this.sqlCalendarExceptions.AddValue("ExceptionDate", ExceptionDate.Date );
            }
            else
            {
                this.sqlCalendarExceptions.AddValue("ExceptionDate", DBNull.Value);
            }
            
            this.sqlCalendarExceptions.AddValue("IsWorkingDay", calendar.FindException(ExceptionDate).IsWorkingDay ); 
        }

        public void AddCalendarException(IS.Gantt.Calendars.Calendar calendar, DateTime ExceptionDate)
        {
            SetValuesForCalendarExceptions(calendar, ExceptionDate);
            this.sqlCalendarExceptions.SqlInsertCommandObject().ExecuteNonQuery();
        }

        /// <summary>
        /// Uses the same NULL-aware date test as CalendarWorkingHoursSQLWhere, without the weekday
        /// term.
        /// </summary>
        protected string CalendarExceptionsSQLWhere(IS.Gantt.Calendars.Calendar calendar, DateTime ExceptionDate)
        {
            string Where = "(CalendarKey=" + Strings.ConvertNullSQL(calendar.Key) + ")";
            if (ExceptionDate > DateTime.MinValue)
            {
                Where += " AND (ExceptionDate=" + Strings.SQLDate(ExceptionDate, true) + ")";
            }
            else
            {
                Where += " AND (ExceptionDate IS NULL)";
            }
            return Where;
        }

        public void UpdateCalendarException(IS.Gantt.Calendars.Calendar calendar, DateTime ExceptionDate)
        {
            SetValuesForCalendarExceptions(calendar, ExceptionDate);
            this.sqlCalendarExceptions.SqlUpdateCommandObject(CalendarExceptionsSQLWhere(calendar, ExceptionDate)).ExecuteNonQuery();
        }

        public void DeleteCalendarException(IS.Gantt.Calendars.Calendar calendar, DateTime ExceptionDate)
        {
            this.sqlCalendarExceptions.SqlDeleteCommandObject(CalendarExceptionsSQLWhere(calendar, ExceptionDate)).ExecuteNonQuery();
        }

        public void ClearCalendarExceptions(IS.Gantt.Calendars.Calendar calendar)
        {
            this.sqlCalendarExceptions.SqlDeleteCommandObject("CalendarKey=" + Strings.ConvertNullSQL(calendar.Key)).ExecuteNonQuery();
        }

        public void AddCalendarExceptionsForCalendar(IS.Gantt.Calendars.Calendar calendar)
        {
            if (calendar.Exceptions == null) return;
            foreach (Calendars.CalendarException exc in calendar.Exceptions)
            {
                // The exception row comes first, followed by its hours, which are tagged with the
                // exception date and weekday.
                AddCalendarException(calendar, exc.Date);
                if (exc.WorkingHours == null) continue;
                foreach (Calendars.WorkingHour workingHour in exc.WorkingHours)
                {
                    // The weekday is taken from the exception date itself, so an hour row's
                    // DayOfWeek always agrees with its ExceptionDate.
                    AddCalendarWorkingHour(calendar, exc.Date.DayOfWeek, workingHour, exc.Date);
                }
            }
        }

        /// <summary>
        /// StartDate and EndDate are passed as they are, without the IsDefined-to-NULL mapping used
        /// for task and allocation dates.
        /// </summary>
        protected void SetValuesForCalendarAvailability(Calendars.ResourceCalendar calendar, Calendars.Availability avail)
        {
            sqlCalendarAvailabilities.ResetData();
            sqlCalendarAvailabilities.AddValue("AvailabilityKey", avail.Key);
            sqlCalendarAvailabilities.AddValue("CalendarKey", calendar.Key);
            sqlCalendarAvailabilities.AddValue("Units", avail.Units );
            sqlCalendarAvailabilities.AddValue("AvailabilityMode", (int) avail.AvailabilityMode );
            sqlCalendarAvailabilities.AddValue("StartDate", avail.StartDate );
            sqlCalendarAvailabilities.AddValue("EndDate", avail.EndDate );
            sqlCalendarAvailabilities.AddValue("Units", avail.Units);
            sqlCalendarAvailabilities.AddValue("LimitedHours", avail.LimitedHours );
            sqlCalendarAvailabilities.AddValue("ItemText", avail.Text);
            sqlCalendarAvailabilities.AddValue("ImageIndex", avail.ImageIndex);
            
        }

        public void AddCalendarAvailability(Calendars.ResourceCalendar calendar, Calendars.Availability avail)
        {
            SetValuesForCalendarAvailability(calendar, avail);
            sqlCalendarAvailabilities.SqlInsertCommandObject().ExecuteNonQuery();
        }

        /// <summary>
        /// Both keys are required, so a row is identified only within its own calendar.
        /// </summary>
        protected string CalendarAvailabilitiesSQLWhere(Calendars.ResourceCalendar calendar, string availKey)
        {
            string Where = "((AvailabilityKey=" + Strings.ConvertNullSQL(availKey) + ")";            
            Where += " AND (CalendarKey=" + Strings.ConvertNullSQL(calendar.Key) + "))";
            return Where;
        }

        public void UpdateCalendarAvailability(Calendars.ResourceCalendar calendar, Calendars.Availability avail)
        {
            SetValuesForCalendarAvailability(calendar, avail);
            sqlCalendarAvailabilities.SqlUpdateCommandObject(CalendarAvailabilitiesSQLWhere(calendar, avail.Key)).ExecuteNonQuery();
        }

        public void DeleteCalendarAvailability(Calendars.ResourceCalendar calendar, string availKey)
        {
            this.sqlCalendarAvailabilities.SqlDeleteCommandObject(CalendarAvailabilitiesSQLWhere(calendar, availKey)).ExecuteNonQuery();
        }

        public void ClearCalendarAvailabilities(Calendars.ResourceCalendar calendar)
        {
            this.sqlCalendarAvailabilities.SqlDeleteCommandObject("CalendarKey=" + Strings.ConvertNullSQL(calendar.Key)).ExecuteNonQuery();
        }

        /// <summary>
        /// Returns before reading Availabilities when the count is zero or negative.
        /// </summary>
        public void AddCalendarAvailabilitiesForCalendar(Calendars.ResourceCalendar calendar)
        {
            if (calendar.AvailCount <= 0) return;

            Calendars.Availability[] Avails = calendar.Availabilities;
            foreach (Calendars.Availability avail in Avails)
            {
                AddCalendarAvailability(calendar, avail);
            }            
        }
        #endregion

        /// <summary>
        /// ProjectKey is always NULL, so skills are shared across projects and are loaded by every
        /// read through the global filter.
        /// </summary>
        protected void SetValuesForSkill(SkillItem item)
        {
            sqlSkills.ResetData();
            sqlSkills.AddValue("ItemKey", item.Key);
            sqlSkills.AddValue("ProjectKey", null);
            sqlSkills.AddValue("ItemText", item.Text);
            sqlSkills.AddValue("Description", item.Description);
        }
        
        /// <summary>
        /// Fills the values first, then chooses between an UPDATE by ItemKey and an INSERT based on
        /// a SELECT. The existence check uses ExecuteScalar and not the builder.
        /// </summary>
        public void SetSkill(SkillItem item)
        {
            SetValuesForSkill(item);
            if ( SkillExists(item.Key) )
            {
                sqlSkills.SqlUpdateCommandObject("ItemKey=" + Strings.ConvertNullSQL( item.Key)).ExecuteNonQuery();
            }
            else
            {
                sqlSkills.SqlInsertCommandObject().ExecuteNonQuery();
            }
        }

        public void AddSkill(SkillItem item)
        {
            SetValuesForSkill(item);            
            sqlSkills.SqlInsertCommandObject().ExecuteNonQuery();
        }

        public void UpdateSkill(SkillItem item)
        {
            SetValuesForSkill(item);
            sqlSkills.SqlUpdateCommandObject("ItemKey=" + Strings.ConvertNullSQL( item.Key)).ExecuteNonQuery();
        }

        public void DeleteSkill(string Key)
        {
            sqlSkills.SqlDeleteCommandObject("ItemKey=" + Strings.ConvertNullSQL( Key)).ExecuteNonQuery();
        }
        
        public bool SkillExists(string Key)
        {

            return ExecuteScalar("select ItemKey from Skills WHERE ItemKey=" + Strings.ConvertNullSQL( Key )) != null;
        }
               
        /// <summary>
        /// TaskKey comes from the task parameter and not from the work, and ProjectKey comes from
        /// the field.
        /// </summary>
        protected void SetValuesForWork(WorkItem work, TaskItem task)
        {
            sqlWorks.ResetData();
            sqlWorks.AddValue("ItemKey", work.Key);
            sqlWorks.AddValue("TaskKey", task.Key);
            sqlWorks.AddValue("ProjectKey", ProjectKey);
            sqlWorks.AddValue("ItemText", work.Text);
            sqlWorks.AddValue("Description", work.Description);
            sqlWorks.AddValue("ProposedWorkHours", work.ProposedWorkHours);
            sqlWorks.AddValue("WorkHours", work.WorkHours);
            sqlWorks.AddValue("SkillKey", work.SkillKey);
            sqlWorks.AddValue("MaxEntities", work.MaxEntities );
        }

        /// <summary>
        /// A new empty work reaches AddWork, which returns without writing. An existing empty work
        /// reaches UpdateWork, which deletes it.
        /// </summary>
        public void SetWork(WorkItem work, TaskItem task)
        {
            if (!WorkExists(work.Key))
            {
                AddWork(work, task);
            }
            else
            {
                UpdateWork(work, task);
            }
        }

        public void AddWork(WorkItem work, TaskItem task)
        {
            // Empty works are never stored.
            if (work.IsEmpty) return;
            
            SetValuesForWork(work, task);
            sqlWorks.SqlInsertCommandObject().ExecuteNonQuery();

            // Preferred resources are inserted only after the Works row, and each one becomes a
            // separate WorkPreferredResources row.
            foreach (ResourceItem res in work.PreferredResources)
            {
                AddWorkPreferredResource(work, res);
            }
        }

        /// <summary>
        /// A non-empty work has its row updated and its preferred resources replaced as a whole. An
        /// empty work has only its Works row deleted.
        /// </summary>
        public void UpdateWork(WorkItem work, TaskItem task)
        {
            if (work.IsEmpty)
            {
                DeleteWork(work);
            }
            else
            {
                SetValuesForWork(work, task);
                sqlWorks.SqlUpdateCommandObject("ItemKey=" + Strings.ConvertNullSQL( work.Key)).ExecuteNonQuery();

                ClearWorkPreferredResources(work);
                foreach (ResourceItem res in work.PreferredResources)
                {
                    AddWorkPreferredResource(work, res);
                }
            }
        }

        public void DeleteWork(WorkItem item)
        {
            sqlWorks.SqlDeleteCommandObject("ItemKey=" + Strings.ConvertNullSQL( item.Key)).ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes every Works row of the task in a single statement.
        /// </summary>
        public void ClearWorks(TaskItem task)
        {
            sqlWorks.SqlDeleteCommandObject("TaskKey=" + Strings.ConvertNullSQL( task.Key)).ExecuteNonQuery();
        }

        public bool WorkExists(string Key)
        {

            return ExecuteScalar("select ItemKey from Works WHERE ItemKey=" + Strings.ConvertNullSQL( Key )) != null;
        }

        /// <summary>
        /// AddWork skips empty works, so only works with content are inserted.
        /// </summary>
        public void AddWorksForTask(TaskItem task)
        {
            foreach (WorkItem work in task.Works)
            {
                AddWork(work, task);
            }
        }

        /// <summary>
        /// Visits only the works that are currently in task.Works. Each non-empty work costs one
        /// SELECT through WorkExists before it is written.
        /// </summary>
        public void SetWorksForTask(TaskItem task)
        {
            foreach (WorkItem work in task.Works)
            {
                // Non-empty new works are inserted. Everything else goes to UpdateWork, which
                // deletes empty ones.
                if (!work.IsEmpty && !WorkExists(work.Key))
                {
                    AddWork(work, task);
                }
                else
                {
                    UpdateWork(work, task);
                }
            }
        }

        protected void SetValuesForWorkPreferredResources(WorkItem work, ResourceItem resource)
        {
            sqlWorkPreferredResources.ResetData();
            sqlWorkPreferredResources.AddValue("WorkKey", work.Key);
            sqlWorkPreferredResources.AddValue("ResourceKey", resource.Key);
        }

        public void AddWorkPreferredResource(WorkItem work, ResourceItem resource)
        {
            SetValuesForWorkPreferredResources(work, resource);
            sqlWorkPreferredResources.SqlInsertCommandObject(true).ExecuteNonQuery();
        }

        public void ClearWorkPreferredResources(WorkItem work)
        {
            sqlWorkPreferredResources.SqlDeleteCommandObject("WorkKey=" + Strings.ConvertNullSQL( work.Key)).ExecuteNonQuery();
        }

        /// <summary>
        /// Undefined start and end dates are stored as NULL. The readers filter foreign allocations
        /// with EndDate &gt;= cutoff, and that comparison never matches NULL, so rows with no end
        /// date are not loaded into other projects.
        /// </summary>
        protected void SetValuesForResourceAllocations(IResourceAllocation item, ResourceItem resource)
        {
            sqlResourceAllocations.ResetData();            
            sqlResourceAllocations.AddValue("ResourceKey", resource.Key);
            sqlResourceAllocations.AddValue("TaskKey", item.TaskKey);
            sqlResourceAllocations.AddValue("SplitRootItemKey", item.SplitRootItemKey);
            sqlResourceAllocations.AddValue("TaskCalendarKey", item.TaskCalendarKey);
            sqlResourceAllocations.AddValue("TaskCalendarCombinationMode", (int)item.TaskCalendarCombinationMode );
            sqlResourceAllocations.AddValue("ProjectKey", this.ProjectKey);            
            sqlResourceAllocations.AddValue("StartDate", item.StartDate.IsDefined() ? (object)item.StartDate : DBNull.Value);
            sqlResourceAllocations.AddValue("EndDate", item.EndDate.IsDefined() ? (object)item.EndDate : DBNull.Value);
            sqlResourceAllocations.AddValue("Unit", item.Unit );            
            sqlResourceAllocations.AddValue("TaskText", item.TaskText );
            sqlResourceAllocations.AddValue("ProjectText", item.ProjectText);
            sqlResourceAllocations.AddValue("TaskStatus", (int)item.TaskStatus);
            sqlResourceAllocations.AddValue("Priority", (int)item.Priority);
            sqlResourceAllocations.AddValue("PercentDone", item.PercentDone);
        }

        public void AddResourceAllocation(IResourceAllocation item, ResourceItem resource)
        {
            SetValuesForResourceAllocations(item, resource);
            sqlResourceAllocations.SqlInsertCommandObject(true).ExecuteNonQuery();
        }

        /// <summary>
        /// Matches every row of the resource, including rows that other projects wrote, because
        /// only ResourceKey is compared.
        /// </summary>
        public void ClearResourceAllocationsForResource(ResourceItem resource)
        {
            sqlResourceAllocations.SqlDeleteCommandObject("ResourceKey=" + Strings.ConvertNullSQL( resource.Key)).ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes this project's allocation rows for every resource. WriteDB and UpdateDB call it
        /// before reinserting allocations from all resources.
        /// </summary>
        public void ClearResourceAllocationsForProject(string projectKey)
        {
            sqlResourceAllocations.SqlDeleteCommandObject("ProjectKey=" + Strings.ConvertNullSQL(projectKey)).ExecuteNonQuery();
        }

        public void SetResourceAllocationsForResource(ResourceItem item)
        {
            ClearResourceAllocationsForResource(item);
            AddResourceAllocationsForResource(item);
        }

        public void AddResourceAllocationsForResource(ResourceItem resource)
        {
            // Only the allocations of this project's tasks are stored; those of other projects
            // (ResourceAllocationExternal) were read from their own rows.
            foreach (ResourceAllocation item in resource.ResourceAllocations.OfType<ResourceAllocation>().ToList())
            {
                AddResourceAllocation(item, resource);
            }
        }

        #region ItemUserData

        /// <summary>
        /// The parameter shadows the ProjectKey field, so the caller's key is used here and not the
        /// current project.
        /// </summary>
        public void ClearItemFlags(string ProjectKey)
        {
            // Only this user's flags for the project are removed. Other users' flags and other
            // type codes remain.
            base.ExecuteUpdateSQL("DELETE FROM ItemUserData "
                + "WHERE (ProjectKey=" + Strings.ConvertNullSQL(ProjectKey)
                + ") AND (UserID=" + this.CurrentUserID.ToString() + ") AND (TypeCode='FLG')");
        }

        /// <summary>
        /// UserData holds the enum name produced by ToString, and ReadDB parses it back with
        /// Enum.TryParse. Renaming a GanttFlagStates member makes existing rows fail to parse, and
        /// ReadDB then skips them.
        /// </summary>
        public void InsertItemFlag(string ProjectKey, string TypeCode, string ItemKey, GanttFlagStates FlagState)
        {
            this.sqlItemUserData.ResetData();
            this.sqlItemUserData.AddValue("UserID", this.CurrentUserID);
            this.sqlItemUserData.AddValue("TypeCode", TypeCode);
            this.sqlItemUserData.AddValue("ItemKey", ItemKey);
            this.sqlItemUserData.AddValue("ProjectKey", ProjectKey);
            this.sqlItemUserData.AddValue("UserData", FlagState.ToString());            
            this.sqlItemUserData.SqlInsertCommandObject().ExecuteNonQuery();
        }

        public void InsertItemFlags(string ProjectKey)
        {
            // A negative user id means no user context, so flags are neither written nor cleared.
            if (this.CurrentUserID < 0) return;

            // Inserts every flag the provider currently holds, without deleting first.
            // UpdateItemFlags is the call that clears before inserting.
            GanttControl.Model.ItemFlagsProvider.Flags.ForEach(flag =>
            {
                InsertItemFlag( ProjectKey, "FLG", flag.Key, flag.Flag );
            });
        }

        /// <summary>
        /// The user check is repeated here because ClearItemFlags does not test CurrentUserID
        /// itself. A negative id skips both the delete and the insert.
        /// </summary>
        public void UpdateItemFlags(string ProjectKey)
        {
            if (this.CurrentUserID < 0) return;

            ClearItemFlags(ProjectKey);
            InsertItemFlags(ProjectKey);
        }
        

        #endregion

        #region Transaction Handling
        private void SetTransaction()
        {
            // Each builder holds its own transaction reference, so it must be re-pointed after
            // begin, commit and rollback. Otherwise its commands would run outside the current
            // transaction or against one that has already finished. This runs in finally so the
            // builders are updated even when the base call throws.
            m_SqlBuilders.ForEach(sql => sql.SQLTrans = this.Transaction);
        }

        /// <summary>
        /// All three transaction overrides keep the base behaviour and add only the builder update
        /// in finally.
        /// </summary>
        public override void BeginTransaction()
        {
            try
            {
                base.BeginTransaction();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SetTransaction();
            }
        }

        public override void CommitTransaction()
        {
            try
            {
                base.CommitTransaction();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SetTransaction();
            }
        }

        public override void RollbackTransaction()
        {
            try
            {
                base.RollbackTransaction();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SetTransaction();
            }
        }
        #endregion
        
        /// <summary>
        /// Saves the whole control in one transaction. The order is project, skills, calendars and
        /// resources, then groups and tasks, then rows that reference tasks, then allocations,
        /// baselines and flags. The modified state is reset only after a commit. On failure the
        /// transaction is rolled back, the exception is rethrown, and the modified state is left as
        /// it was.
        /// </summary>
        public void WriteDB(GanttControl gantt)
        {            
            if (!IsConnected) Connect();

            this.GanttControl = gantt;
            // Set before anything is written, because every SetValuesFor* method that fills a
            // ProjectKey column reads this field.
            ProjectKey = gantt.Project.Key;

            try
            {
                BeginTransaction();

                // A full write deletes every project-scoped row first and then reinserts
                // everything. The Set* existence checks therefore mostly fall through to insert.
                // Resources, calendars and skills are written with a NULL ProjectKey, so this
                // Clear does not remove them and they are upserted.
                Clear(ProjectKey);
                
                SetProject(gantt.Project);

                // Skills and calendars are written before resources, which refer to them through
                // ResourceSkills rows and CalendarKey.
                foreach (SkillItem skill in gantt.Skills) SetSkill(skill);
                foreach (IS.Gantt.Calendars.Calendar cal in gantt.CalendarList) SetCalendar(cal);

                foreach (ResourceItem res in gantt.Resources)
                {
                    SetResource(res);
                }
                
                foreach (GroupItem group in gantt.Groups)
                {
                    SetGroup(group);
                }

                foreach (TaskItem task in gantt.Tasks)
                {
                    SetTask(task);
                }

                // Works and relations are written after all tasks exist, because they reference
                // task keys, including predecessors that may appear later in the list.
                foreach (TaskItem task in gantt.Tasks)
                {
                    AddWorksForTask(task);
                    AddTaskRelationsForTask(task);
                    AddResourceRelationsForTask(task);
                }

                // Allocations are rebuilt for the whole project on every save, not tracked per
                // change.
                ClearResourceAllocationsForProject(ProjectKey);
                foreach (ResourceItem res in gantt.Resources)
                {
                    AddResourceAllocationsForResource(res);
                }

                // Each baseline goes through SetBaseline, so its data rows are deleted and
                // reinserted even when the baseline is unchanged.
                foreach (ProjectBaseline baseline in gantt.Model.ProjectBaselines)
                {
                    SetBaseline(baseline);
                }

                // Flags are replaced for the current user only, and UpdateItemFlags returns early
                // for a negative CurrentUserID.
                UpdateItemFlags(ProjectKey);
                CommitTransaction();

                // Both calls run only after CommitTransaction succeeds. A save that throws
                // therefore leaves the control's modified flags set, and the catch does not touch
                // them.
                gantt.SetHistoryModified();
                gantt.ResetModified();
            }
            catch (Exception e)
            {
                // Errors from the rollback are swallowed, so the exception that is rethrown is the
                // one from the save itself.
                try
                {
                    RollbackTransaction();
                }
                catch { }
                throw e;
            }
        }
        
        /// <summary>
        /// An incremental save driven by each collection's ItemKeysRemoved, ItemKeysAdded and
        /// ItemKeysUpdated lists. The project row is always upserted, the project's allocations are
        /// always rebuilt, and flags are always rewritten. Everything else is touched only for
        /// recorded keys. Keys that FindItemByKey no longer finds are skipped.
        /// </summary>
        public void UpdateDB(GanttControl gantt)
        {
            if (!IsConnected) Connect();

            this.GanttControl = gantt;
            ProjectKey = gantt.Project.Key;

            try
            {
                BeginTransaction();
                
                SetProject(gantt.Project);

                // Removals run before additions and updates within each collection, so a key that
                // was removed and then re-added ends up present.
                foreach (string key in gantt.Skills.ItemKeysRemoved) DeleteSkill(key);
                foreach (string key in gantt.Skills.ItemKeysAdded)
                {
                    SkillItem item = gantt.Skills.FindItemByKey(key);
                    if (item != null) SetSkill(item);
                }
                foreach (string key in gantt.Skills.ItemKeysUpdated)
                {
                    SkillItem item = gantt.Skills.FindItemByKey(key);
                    if (item != null) SetSkill(item);
                }

                foreach (string key in gantt.CalendarList.ItemKeysRemoved) DeleteCalendar(key);
                foreach (string key in gantt.CalendarList.ItemKeysAdded)
                {
                    IS.Gantt.Calendars.Calendar item = gantt.CalendarList.FindItemByKey(key);
                    if (item != null) SetCalendar(item);
                }
                foreach (string key in gantt.CalendarList.ItemKeysUpdated)
                {
                    IS.Gantt.Calendars.Calendar item = gantt.CalendarList.FindItemByKey(key);
                    if (item != null) SetCalendar(item);
                }

                foreach (string key in gantt.Resources.ItemKeysRemoved) DeleteResource(key);
                foreach (string key in gantt.Resources.ItemKeysAdded)
                {
                    ResourceItem item = gantt.Resources.FindItemByKey(key);
                    if (item != null) SetResource(item);
                }
                foreach (string key in gantt.Resources.ItemKeysUpdated)
                {
                    ResourceItem item = gantt.Resources.FindItemByKey(key);
                    if (item != null) SetResource(item);
                }

                foreach (string key in gantt.Groups.ItemKeysRemoved) DeleteGroup(key);

                foreach (string key in gantt.Groups.ItemKeysAdded)
                {
                    GroupItem item = gantt.Groups.FindItemByKey(key);
                    if (item != null) SetGroup(item);
                }
                foreach (string key in gantt.Groups.ItemKeysUpdated)
                {
                    GroupItem item = gantt.Groups.FindItemByKey(key);
                    if (item != null) SetGroup(item);
                }

                foreach (string key in gantt.Tasks.ItemKeysRemoved) DeleteTask(key);

                // SetTask does its own existence check. A key listed as both added and updated is
                // therefore written twice but ends up as the same single row.
                foreach (string key in gantt.Tasks.ItemKeysAdded)
                {
                    TaskItem task = gantt.Tasks.FindItemByKey(key);
                    if (task != null) SetTask(task);
                }
                foreach (string key in gantt.Tasks.ItemKeysUpdated)
                {                    
                    TaskItem task = gantt.Tasks.FindItemByKey(key);
                    if (task != null) SetTask(task);
                }

                // Added and updated tasks get their child rows deleted and fully reinserted. This
                // avoids per-row diffing of works and relations.
                foreach (string key in gantt.Tasks.ItemKeysAdded)
                {
                    TaskItem task = gantt.Tasks.FindItemByKey(key);
                    if (task != null)
                    {                        
                        ClearWorks(task);
                        ClearTaskRelations(task);
                        ClearResourceRelations(task);
                        AddWorksForTask(task);
                        AddTaskRelationsForTask(task);
                        AddResourceRelationsForTask(task);
                    }
                }

                foreach (string key in gantt.Tasks.ItemKeysUpdated)
                {
                    TaskItem task = gantt.Tasks.FindItemByKey(key);
                    if (task != null)
                    {
                        ClearWorks(task);
                        ClearTaskRelations(task);
                        ClearResourceRelations(task);
                        AddWorksForTask(task);                        
                        AddTaskRelationsForTask(task);
                        AddResourceRelationsForTask(task);
                    }
                }

                ClearResourceAllocationsForProject(ProjectKey);
                foreach (ResourceItem res in gantt.Resources)
                {
                    AddResourceAllocationsForResource(res);
                }

                foreach (string key in gantt.Model.ProjectBaselines.ItemKeysRemoved) DeleteBaseline(key);

                foreach (string key in gantt.Model.ProjectBaselines.ItemKeysAdded)
                {
                    ProjectBaseline baseline = gantt.Model.ProjectBaselines.FindItemByKey(key);
                    if (baseline != null) SetBaseline(baseline);
                }
                foreach (string key in gantt.Model.ProjectBaselines.ItemKeysUpdated)
                {
                    ProjectBaseline baseline = gantt.Model.ProjectBaselines.FindItemByKey(key);
                    if (baseline != null) SetBaseline(baseline);
                }

                UpdateItemFlags(ProjectKey);
                                            
                CommitTransaction();

                // After an incremental save the undo history is cleared, whereas WriteDB only
                // marks it as modified.
                gantt.HistoryClear();  
                gantt.ResetModified();
            }
            catch (Exception e)
            {
                try
                {
                    RollbackTransaction();
                }
                catch { }
                throw e;
            }
        }       


        #region RefreshResourceAllocationsFromOtherProjects
        /// <summary>
        /// Reloads, for each resource, the allocations that other projects stored, without touching
        /// this project's own data. Rows qualify when their ProjectKey is NULL or different from
        /// this project and their EndDate is on or after the cutoff. The work runs inside a
        /// transaction even though it only reads.
        /// </summary>
        public void RefreshResourceAllocationsFromOtherProjects(GanttControl gantt)
        {
            // The refresh relies on ProjectKey having been set by a previous read or write of this
            // same project. An empty key is rejected because the filter would then match
            // allocations from every project.
            if (this.ProjectKey != gantt.Project.Key)
            {
                throw new System.InvalidOperationException("ProjectKey != gantt.Project.Key");
            }
            if (string.IsNullOrEmpty(gantt.Project.Key))
            {
                throw new System.InvalidOperationException("gantt.Project.Key is null");
            }
            
            if (!IsConnected) Connect();

            SqlDataReader dr = null;
            try
            {
                BeginTransaction();

                // If the earliest task starts two weeks ahead, the cutoff becomes now. If it
                // started a month ago, the cutoff stays at that task's date.
                DateTime MinDate = gantt.Tasks.MinDate;
                // Allocations are included from the earlier of the first task date and now, so
                // current work of other projects is always visible.
                if (MinDate > DateTime.Now) MinDate = DateTime.Now;
                
                foreach (ResourceItem resource in gantt.Resources)
                {
                    // Foreign allocations are cleared before the query runs, so a resource whose
                    // query returns no rows ends up with none.
                    resource.ClearForeignAllocations();                                        
                    // SQL <> does not match NULL, so the explicit ProjectKey IS NULL branch is
                    // needed to include rows that have no project.
                    dr = ExecuteSQL("select * from ResourceAllocations WHERE (ResourceKey=" + Strings.ConvertNullSQL(resource.Key) + ") AND ((ProjectKey IS NULL) Or (ProjectKey<>" + Strings.ConvertNullSQL(this.ProjectKey) + ")) AND (EndDate >= " + Strings.SQLDateTime(MinDate, true) + ")");
                    while (dr.Read())
                    {
                        string projKey = dr["ProjectKey"].SafeString();
                        // Rows whose ProjectKey reads back equal to this project are skipped. NULL
                        // keys arrive as a string through SafeString.
                        if (projKey == this.ProjectKey) continue;

                        ResourceAllocationExternal res = new ResourceAllocationExternal(null);
                        res.TaskKey = dr["TaskKey"].SafeString();
                        res.SplitRootItemKey = dr["SplitRootItemKey"].SafeString();
                        res.Unit = dr["Unit"].SafeDouble();
                        res.TaskCalendarKey = dr["TaskCalendarKey"].SafeString();
                        res.TaskCalendarCombinationMode = (Calendars.CalendarCombinationModes) dr["TaskCalendarCombinationMode"].SafeInt();
                        res.ProjectKey = dr["ProjectKey"].SafeString();
                        res.StartDate = dr["StartDate"].SafeDateTime();
                        res.EndDate = dr["EndDate"].SafeDateTime();
                        res.TaskText = dr["TaskText"].SafeString();
                        res.ProjectText = dr["ProjectText"].SafeString();
                        res.TaskStatus = (TaskItem.TaskStates) dr["TaskStatus"].SafeInt();
                        res.Priority = (TaskItem.TaskPriorities)dr["Priority"].SafeInt();
                        res.PercentDone = dr["PercentDone"].SafeDouble();
                        resource.AddAllocation(res);                        
                    }
                    // Each reader is closed before the next resource's query. An SqlConnection
                    // allows only one open data reader unless multiple active result sets are
                    // enabled.
                    dr.Close();
                }
                               
                CommitTransaction();
            }
            catch (Exception e)
            {
                // The reader is closed before the rollback because an open reader on the
                // connection prevents other commands from running.
                if (dr != null)
                {
                    if (!dr.IsClosed) dr.Close();
                    dr.Dispose();
                    dr = null;
                }
                
                try
                {
                    RollbackTransaction();
                }
                catch { }
                throw e;
            }
            finally
            {
                // This covers the success path. After the catch has run, dr is already null and
                // this block does nothing.
                if (dr != null)
                {
                    if (!dr.IsClosed) dr.Close();
                    dr.Dispose();
                    dr = null;
                }
            }
        }
        #endregion
        
        #region Public Read/Write/Drop/Check Methods

        /// <summary>
        /// Loads only shared data. The global filter becomes ProjectKey IS NULL, and every
        /// project-scoped section is skipped.
        /// </summary>
        public void ReadDBGlobal(GanttControl gantt)
        {
            ReadDB(gantt, string.Empty);
        }

        /// <summary>
        /// Reads in two phases. Inside one transaction, every row is loaded into tmp_ lists and
        /// local objects. Only after the commit is the control cleared and filled from them. Child
        /// rows are read with one query per parent, so N tasks cost 3N+1 task queries plus one per
        /// work.
        /// </summary>
        public void ReadDB(GanttControl gantt, string projectKey)
        {
            this.GanttControl = gantt;

            ProjectKey = projectKey;
            if (!IsConnected) Connect();

            // Resources, skills and calendars use the global filter, so rows with a NULL
            // ProjectKey are always included. A global read loads only those.
            string whereClause = " WHERE (ProjectKey=" + Strings.ConvertNullSQL(ProjectKey) + ")";
            string whereClauseGlobalCalendars = string.Empty;
            if (!string.IsNullOrEmpty(projectKey))
            {
                whereClauseGlobalCalendars = " WHERE ((ProjectKey IS NULL) Or (ProjectKey=" + Strings.ConvertNullSQL(ProjectKey) + "))";
            }
            else
            {
                whereClauseGlobalCalendars = " WHERE (ProjectKey IS NULL)";
            }

            SqlDataReader dr = null;
            ProjectSettings tmp_project = null;
            List<Calendars.Calendar> tmp_Calendars = null;
            List<SkillItem> tmp_Skills = null;
            List<ResourceItem> tmp_Resources = null;
            List<GroupItem> tmp_Groups = null;
            List<TaskItem> tmp_Tasks = null;
            List<ProjectBaseline> tmp_ProjectBaselines = null;
            List<ProjectBaselineData> tmp_ProjectBaselineData = null;
            List<FormatStyleBase> tmp_FormatStyles = null;
            List<KeyValuePair<string, GanttFlagStates>> tmp_ItemFlags = null;
            

            Granularities Granularity = Granularities.Day;

            try
            {
                BeginTransaction();

                // Project settings, groups, tasks, baselines and flags are read only when a key is
                // given. The tmp_ lists stay null otherwise, and the copy step skips them.
                if (!string.IsNullOrEmpty(projectKey))
                {
                    dr = ExecuteSQL("select * from Projects where ItemKey=" + Strings.ConvertNullSQL(ProjectKey));
                    if (dr != null)
                    {
                        // A missing project row leaves tmp_project null, and the null-conditional
                        // CopyTo then skips the copy into gantt.Project.
                        if (dr.Read())
                        {
                            tmp_project = new ProjectSettings();
                            tmp_project.Key = dr["ItemKey"].SafeString();
                            tmp_project.Text = dr["ItemText"].SafeString();
                            tmp_project.Description = dr["Description"].SafeString();
                            tmp_project.SetPropertiesXML(dr["Properties"].SafeString());
                            // SafeInt and its default turn NULL into a number before the enum
                            // cast. A stored number outside the enum still casts without error,
                            // because C# enum casts do not check the value.
                            tmp_project.ProjectState = (ProjectStates)dr["ProjectState"].SafeInt(0);
                            tmp_project.ParentItemKey = dr["ParentItemKey"].SafeString();

                            // A NULL granularity falls back to 2 instead of the enum's first
                            // value.
                            Granularity = (Granularities)dr["Granularity"].SafeInt(2);
                            tmp_project.Granularity = Granularity;

                            tmp_project.DefaultTaskType = (TaskItem.TaskTypes)dr["DefaultTaskType"].SafeInt();
                            tmp_project.DefaultDurationType = (TaskItem.DurationTypes)dr["DefaultDurationType"].SafeInt();

                            tmp_project.RandomBarColors = dr["RandomBarColors"].SafeBool(false);
                            tmp_project.NewTaskCount = dr["NewTaskCount"].SafeInt();
                            tmp_project.ColorCyclerCurrentIndex = dr["ColorCyclerCurrentIndex"].SafeInt();

                            if (!dr["DataColumnsGantt"].IsNull())
                            {
                                tmp_project.DataColumnsGantt = XmlObjectHelpers.DeserializeFromXml<GanttDataColumnCollection>(dr["DataColumnsGantt"].SafeString());
                            }

                            if (!dr["DataColumnsResources"].IsNull())
                            {
                                tmp_project.DataColumnsResources = XmlObjectHelpers.DeserializeFromXml<GanttDataColumnCollection>(dr["DataColumnsResources"].SafeString());
                            }

                            if (!dr["DataColumnsResourcePlan"].IsNull())
                            {
                                tmp_project.DataColumnsResourcePlan = XmlObjectHelpers.DeserializeFromXml<GanttDataColumnCollection>(dr["DataColumnsResourcePlan"].SafeString());
                            }

                            if (!dr["FormatStyleTemplates"].IsNull())
                            {
                                var FormatStyleArray = XmlObjectHelpers.DeserializeFromXml<FormatStyleBase[]>(dr["FormatStyleTemplates"].SafeString());
                                // The Select keeps the elements typed as FormatStyleBase. The list
                                // reaches the model only after the commit.
                                tmp_FormatStyles = new List<FormatStyleBase>( FormatStyleArray.Select(t => t as FormatStyleBase ) );
                            }

                            tmp_project.Manager = dr["Manager"].SafeString();                            
                            tmp_project.ColorPalette = dr["ColorPalette"].SafeString();

                            tmp_project.WbsNumberingMode = (WbsNumberingModes)dr["WbsNumberingMode"].SafeInt();                            
                        }
                        dr.Close();
                    }
                }

                //BEGIN Calendars---------------------------------------------------------

                tmp_Calendars = new List<Calendars.Calendar>();
                // Uses the global filter. For a project read, this loads rows with a NULL
                // ProjectKey plus rows of that project.
                dr = ExecuteSQL("select * from Calendars" + whereClauseGlobalCalendars);

                while (dr.Read())
                {
                    Calendars.Calendar resultCalendar = null;
                    // The calendar subtype is chosen by the stored flag so that availabilities can
                    // be attached later.
                    if (!dr["IsResourceCalendar"].SafeBool(false))
                    {
                        resultCalendar = new Calendars.Calendar();
                    }
                    else
                    {
                        resultCalendar = new Calendars.ResourceCalendar();
                    }

                    resultCalendar.Key = dr["ItemKey"].SafeString();
                    resultCalendar.Text = dr["ItemText"].SafeString();
                    resultCalendar.Description = dr["Description"].SafeString();
                    resultCalendar.InheritedCalendarKey = dr["InheritedCalendarKey"].SafeString();

                    // The weekday flags are applied only when working hours were stored. Otherwise
                    // the calendar keeps its constructor defaults.
                    if (dr["HasWorkingHours"].SafeBool(false))
                    {
                        resultCalendar.SetWorkingDay(DayOfWeek.Monday, dr["WorkMonday"].SafeBool(false));
                        resultCalendar.SetWorkingDay(DayOfWeek.Tuesday, dr["WorkTuesday"].SafeBool(false));
                        resultCalendar.SetWorkingDay(DayOfWeek.Wednesday, dr["WorkWednesday"].SafeBool(false));
                        resultCalendar.SetWorkingDay(DayOfWeek.Thursday, dr["WorkThursday"].SafeBool(false));
                        resultCalendar.SetWorkingDay(DayOfWeek.Friday, dr["WorkFriday"].SafeBool(false));
                        resultCalendar.SetWorkingDay(DayOfWeek.Saturday, dr["WorkSaturday"].SafeBool(false));
                        resultCalendar.SetWorkingDay(DayOfWeek.Sunday, dr["WorkSunday"].SafeBool(false));
                    }

                    tmp_Calendars.Add(resultCalendar);
                }
                dr.Close();

                // Each calendar issues up to three child queries in sequence, for exceptions,
                // hours and availabilities. Each reader is closed before the next query starts.
                foreach (IS.Gantt.Calendars.Calendar resultCalendar in tmp_Calendars)
                {
                    dr = ExecuteSQL("select * from CalendarExceptions WHERE " + "(CalendarKey=" + Strings.ConvertNullSQL(resultCalendar.Key) + ")");                   
                    while (dr.Read())
                    {
                        DateTime ExceptionDate = dr["ExceptionDate"].SafeDateTime();
                        bool IsWorkingDay = dr["IsWorkingDay"].SafeBool(false);
                        resultCalendar.AddException(new IS.Gantt.Calendars.CalendarException(ExceptionDate, IsWorkingDay));                        
                    }
                    dr.Close();

                    dr = ExecuteSQL("select * from CalendarWorkingHours WHERE " + "(CalendarKey=" + Strings.ConvertNullSQL(resultCalendar.Key) + ")");                    
                    while (dr.Read())
                    {
                        // The int is cast back to DayOfWeek, matching the (int)dow written by
                        // SetValuesForCalendarWorkingHours, so 1 reads back as Monday.
                        DayOfWeek dow = (DayOfWeek)dr["DayOfWeek"].SafeInt();
                        double StartHour = dr["StartHour"].SafeDouble();
                        double EndHour = dr["EndHour"].SafeDouble();
                        DateTime ExceptionDate = dr["ExceptionDate"].SafeDateTime();

                        // A NULL ExceptionDate reads back as DateTime.MinValue, which marks a
                        // regular weekday hour and not an exception hour.
                        if (ExceptionDate == DateTime.MinValue )
                        {
                            resultCalendar.AddWorkingHour(dow, new Calendars.WorkingHour(StartHour, EndHour));
                        }
                        else
                        {
                            // Exceptions must be loaded before working hours, otherwise
                            // FindException returns null and the exception's hours are silently
                            // dropped.
                            Calendars.CalendarException exception = resultCalendar.Exceptions.FindException(ExceptionDate.Date);
                            exception?.AddWorkingHour(new Calendars.WorkingHour(StartHour, EndHour));
                        }
                    }
                    dr.Close();

                    if (resultCalendar.IsResourceCalendar)
                    {
                        dr = ExecuteSQL("select * from CalendarAvailabilities WHERE " + "(CalendarKey=" + Strings.ConvertNullSQL(resultCalendar.Key) + ")");                                                
                        while (dr.Read())
                        {
                            string availKey = dr["AvailabilityKey"].SafeString();

                            // The constructor arguments here are start, end, units, mode, text,
                            // image index and limited hours. The key is assigned afterwards
                            // because this constructor call does not take it.
                            Calendars.Availability rescalAvail = new Calendars.Availability(null, dr["StartDate"].SafeDateTime(), 
                                dr["EndDate"].SafeDateTime(), dr["Units"].SafeDouble(), (Calendars.CalendarAvailabilityModes)dr["AvailabilityMode"].SafeInt(), dr["ItemText"].SafeString(), dr["ImageIndex"].SafeInt(), dr["LimitedHours"].SafeDouble() );
                            rescalAvail.Key = availKey;
                            (resultCalendar as Calendars.ResourceCalendar).AddAvailability(rescalAvail);
                        }
                        dr.Close();
                    }
                }

                
                //END Calendars-------------------------------------------------

                //BEGIN Skills---------------------------------------------------------
                tmp_Skills = new List<SkillItem>();
                // Skills use the same global filter as calendars.
                dr = ExecuteSQL("select * from Skills" + whereClauseGlobalCalendars);
                while (dr.Read())
                {
                    SkillItem resultSkill = new SkillItem(null);
                    resultSkill.Key = dr["ItemKey"].SafeString();                    
                    resultSkill.Text = dr["ItemText"].SafeString();
                    resultSkill.Description = dr["Description"].SafeString();

                    tmp_Skills.Add(resultSkill);
                }
                dr.Close();

                #region Resources

                tmp_Resources = new List<ResourceItem>();
                dr = ExecuteSQL("select * from Resources" + whereClauseGlobalCalendars);
                while (dr.Read())
                {
                    ResourceItem resultResource = new ResourceItem(null);
                    resultResource.Key = dr["ItemKey"].SafeString();
                    resultResource.Role = dr["Role"].SafeString();                   
                    resultResource.Text = dr["ItemText"].SafeString();
                    resultResource.Description = dr["Description"].SafeString();                   
                    resultResource.CostPerHour = dr["CostPerHour"].SafeDouble();
                    resultResource.CostPerCalendarDay = dr["CostPerCalendarDay"].SafeDouble();
                    resultResource.FixedCost = dr["FixedCost"].SafeDouble();
                    resultResource.CalendarKey = dr["CalendarKey"].SafeString();
                    resultResource.ProjectCalendarCombinationMode = (Calendars.CalendarCombinationModes)dr["ProjectCalendarCombinationMode"].SafeInt();
                    resultResource.TaskCalendarCombinationMode = (Calendars.CalendarCombinationModes)dr["TaskCalendarCombinationMode"].SafeInt();
                    // A failing ResourceType read or properties parse is ignored, and the resource
                    // keeps the value it got from its constructor.
                    try
                    {
                        resultResource.ResourceType = (ResourceTypes)dr["ResourceType"].SafeInt();
                    }
                    catch { }
                    try
                    {
                        if (!dr["Properties"].IsNull())
                        {
                            resultResource.SetPropertiesXML(dr["Properties"].SafeString());
                        }
                    }
                    catch { }

                    resultResource.ParentItemKey = dr["ParentItemKey"].SafeString();
                    // Every loaded resource starts in the collapsed state.
                    resultResource.Collapse();
                    resultResource.RowPosition = dr["RowPosition"].SafeInt();
                    resultResource.ImageKey = dr["ImageKey"].SafeString();

                    tmp_Resources.Add(resultResource);
                }
                dr.Close();

                // Skills are attached by key string only. The SkillItem objects are loaded
                // separately into tmp_Skills.
                foreach (ResourceItem resource in tmp_Resources)
                {
                    dr = ExecuteSQL("select * from ResourceSkills WHERE " + "(ResourceKey=" + Strings.ConvertNullSQL(resource.Key) + ")");
                    while (dr.Read())
                    {
                        string skillKey = dr["SkillKey"].SafeString();
                        resource.AddSkill(skillKey);
                    }
                    dr.Close();
                }

                #endregion

                // Groups, baselines, tasks and flags need a project key. On a global read,
                // tmp_Groups, tmp_ProjectBaselines, tmp_Tasks and tmp_ItemFlags stay null.
                if (!string.IsNullOrEmpty(projectKey))
                {

                    tmp_Groups = new List<GroupItem>();
                    dr = ExecuteSQL("select * from Groups" + whereClause);
                    while (dr.Read())
                    {
                        GroupItem resultGroup = new GroupItem(null);

                        resultGroup.Key = dr["ItemKey"].SafeString();                        
                        resultGroup.Text = dr["ItemText"].SafeString();
                        resultGroup.Description = dr["Description"].SafeString();
                        // Each optional column is parsed in its own try, so one bad value drops
                        // only that field and not the whole row.
                        try
                        {
                            if (!dr["WbsNumber"].IsNull())
                            {
                                resultGroup.WbsNumber = new WbsNumber(dr["WbsNumber"].SafeString());
                            }                            
                        }
                        catch { }
                        try
                        {
                            if (!dr["Properties"].IsNull())
                            {
                                resultGroup.SetPropertiesXML(dr["Properties"].SafeString());
                            }
                        }
                        catch { }
                        try
                        {
                            if (!dr["FormatStyleTemplate"].IsNull())
                            {
                                resultGroup.FormatStyleTemplate = (FormatStyles.TemplateFormatStyleWrapper)XmlObjectHelpers.DeserializeFromXml<FormatStyles.TemplateFormatStyleWrapper>(dr["FormatStyleTemplate"].SafeString());
                            }
                        }
                        catch { }

                        try
                        {
                            // FormatStyle is read only when no template was loaded, so a stored
                            // template takes precedence over a stored style.
                            if ((resultGroup.FormatStyleTemplate == null) && (!dr["FormatStyle"].IsNull()))
                            {
                                resultGroup.FormatStyle = (BarFormatStyle)XmlObjectHelpers.DeserializeFromXml<BarFormatStyle>(dr["FormatStyle"].SafeString());
                            }
                        }
                        catch { }

                        resultGroup.ParentItemKey = dr["ParentItemKey"].SafeString();
                        resultGroup.RowPosition = dr["RowPosition"].SafeInt();
                        resultGroup.ImageKey = dr["ImageKey"].SafeString();

                        tmp_Groups.Add(resultGroup);
                    }
                    dr.Close();

                    //BEGIN Baselines
                    tmp_ProjectBaselines = new List<ProjectBaseline>();
                    dr = ExecuteSQL("select * from ProjectBaselines" + whereClause);
                    while (dr.Read())
                    {
                        ProjectBaseline baseline = new ProjectBaseline(null);

                        baseline.Key = dr["ItemKey"].SafeString();
                        baseline.SnapshotDate = dr["SnapshotDate"].SafeDateTime();
                        baseline.BaselineType = (ProjectBaselineTypes) dr["BaselineType"].SafeInt();
                        baseline.Text = dr["ItemText"].SafeString();
                        baseline.Description = dr["Description"].SafeString();
                        baseline.SetPropertiesXML( dr["Properties"].SafeString() );
                        
                        tmp_ProjectBaselines.Add(baseline);
                    }
                    dr.Close();

                    tmp_ProjectBaselineData = new List<ProjectBaselineData>();

                    // Runs one query per baseline and collects that baseline's rows into the
                    // shared tmp_ProjectBaselineData list.
                    foreach (ProjectBaseline baseline in tmp_ProjectBaselines)
                    {
                        dr = ExecuteSQL("select * from ProjectBaselineData WHERE " + "(BaselineKey=" + Strings.ConvertNullSQL(baseline.Key) + ")");
                        while (dr.Read())
                        {
                            ProjectBaselineData data = new ProjectBaselineData();
                            data.TaskKey = dr["TaskKey"].SafeString();
                            data.SplitRootItemKey = dr["SplitRootItemKey"].SafeString();
                            data.StartDate = dr["StartDate"].SafeDateTime(DateTime.MinValue);
                            // A NULL baseline end date becomes MaxValue and a NULL start date
                            // becomes MinValue.
                            data.EndDate = dr["EndDate"].SafeDateTime(DateTime.MaxValue);                            
                            data.PercentDone = dr["PercentDone"].SafeDouble();
                            data.TotalCost = dr["TotalCost"].SafeDecimal();
                            // A TotalWorkHours of 30 becomes a TotalWork of 1 day 6 hours, and a
                            // DurationDays of 1.5 becomes 36 hours.
                            data.TotalWork = TimeSpan.FromHours(dr["TotalWorkHours"].SafeDouble());
                            data.DurationType = (TaskItem.DurationTypes)dr["DurationType"].SafeInt();
                            data.Duration = TimeSpan.FromDays(dr["DurationDays"].SafeDouble());
                            data.TaskType = (TaskItem.TaskTypes)dr["TaskType"].SafeInt();
                            data.IsMilestone = dr["IsMilestone"].SafeBool(false);
                            data.Status = (TaskItem.TaskStates) dr["Status"].SafeInt();
                            data.CalendarKey = dr["CalendarKey"].SafeString();
                            data.ProjectCalendarCombinationMode = (Calendars.CalendarCombinationModes) dr["ProjectCalendarCombinationMode"].SafeInt();
                            data.Resources = XmlObjectHelpers.DeserializeFromXml<List<string>>(dr["Resources"].SafeString());
                            data.Predecessors = XmlObjectHelpers.DeserializeFromXml<List<string>>(dr["Predecessors"].SafeString());
                            data.Successors = XmlObjectHelpers.DeserializeFromXml<List<string>>(dr["Successors"].SafeString());
                            tmp_ProjectBaselineData.Add(data);
                        }
                        dr.Close();
                        // The list is reused for each baseline, so it is copied to an array before
                        // being cleared.
                        baseline.ItemsXml = tmp_ProjectBaselineData.ToArray();
                        tmp_ProjectBaselineData.Clear();
                    }

                    //END Baselines

                    #region Tasks
                    tmp_Tasks = new List<TaskItem>();
                    dr = ExecuteSQL("select * from Tasks" + whereClause);
                    while (dr.Read())
                    {
                        TaskItem resultTask = new TaskItem(null);
                        resultTask.Key = dr["ItemKey"].SafeString();
                        
                        resultTask.Text = dr["ItemText"].SafeString();
                        resultTask.Description = dr["Description"].SafeString();
                        
                        try
                        {
                            if (!dr["WbsNumber"].IsNull())
                            {
                                resultTask.WbsNumber = new WbsNumber(dr["WbsNumber"].SafeString());
                            }
                        }
                        catch { }
                        
                        try
                        {
                            if (!dr["Properties"].IsNull())
                            {
                                resultTask.SetPropertiesXML(dr["Properties"].SafeString());
                            }
                        }
                        catch { }

                        try
                        {
                            if (!dr["FormatStyleTemplate"].IsNull())
                            {
                                resultTask.FormatStyleTemplate = (FormatStyles.TemplateFormatStyleWrapper)XmlObjectHelpers.DeserializeFromXml<FormatStyles.TemplateFormatStyleWrapper>(dr["FormatStyleTemplate"].SafeString());
                            }
                        }
                        catch { }

                        try
                        {
                            if ((resultTask.FormatStyleTemplate == null) && (!dr["FormatStyle"].IsNull()))
                            {
                                resultTask.FormatStyle = (BarFormatStyle)XmlObjectHelpers.DeserializeFromXml<BarFormatStyle>(dr["FormatStyle"].SafeString());
                            }
                        }
                        catch { }

                        resultTask.ParentItemKey = dr["ParentItemKey"].SafeString();
                        resultTask.SplitRootItemKey = dr["SplitRootItemKey"].SafeString();

                        resultTask.PercentDone = dr["PercentDone"].SafeDouble();
                                                
                        resultTask.TaskType = (TaskItem.TaskTypes)dr["TaskType"].SafeInt();
                        resultTask.CalendarKey = dr["CalendarKey"].SafeString();
                        resultTask.ProjectCalendarCombinationMode = (Calendars.CalendarCombinationModes)dr["ProjectCalendarCombinationMode"].SafeInt();
                        resultTask.ASAP = dr["ASAP"].SafeBool(false);
                        resultTask.ImageKey = dr["ImageKey"].SafeString();
                        
                        // The dates are set inside BeginEdit/EndEdit so that assigning start, end
                        // and duration in sequence does not trigger intermediate rescheduling.
                        // EndEdit then shifts the task only when the end-date rule is not ASAP.
                        resultTask.BeginEdit();

                        resultTask.EarliestStartDate = dr["EarliestStartDate"].SafeDateTime();
                        // Latest dates fall back to DateTime.MaxValue and earliest dates to
                        // SafeDateTime's default. A task with no stored constraints therefore gets
                        // the widest window on both sides.
                        resultTask.LatestStartDate = dr["LatestStartDate"].SafeDateTime(DateTime.MaxValue);
                        resultTask.EarliestEndDate = dr["EarliestEndDate"].SafeDateTime();
                        resultTask.LatestEndDate = dr["LatestEndDate"].SafeDateTime(DateTime.MaxValue);
                        resultTask.StartDateRule = (DateRules)dr["StartDateRule"].SafeInt();
                        resultTask.EndDateRule = (DateRules)dr["EndDateRule"].SafeInt();
                        resultTask.PausedDate = dr["PausedDate"].SafeDateTime(DateTime.MinValue);

                        // A missing start or end date becomes DateTime.MaxValue.
                        resultTask.StartDate = dr["StartDate"].SafeDateTime(DateTime.MaxValue);
                        resultTask.EndDate = dr["EndDate"].SafeDateTime(DateTime.MaxValue);
                        resultTask.IsMilestone = dr["IsMilestone"].SafeBool(false);
                        resultTask.Priority = (TaskItem.TaskPriorities)dr["Priority"].SafeInt();
                        resultTask.Status = (TaskItem.TaskStates)dr["Status"].SafeInt();

                        // Milestones keep their default duration fields. Stored duration values
                        // are ignored for them.
                        if (!resultTask.IsMilestone)
                        {
                            resultTask.Estimated = dr["Estimated"].SafeBool(false);
                            resultTask.DurationType = (TaskItem.DurationTypes)dr["DurationType"].SafeInt();
                            resultTask.Duration = TimeSpan.FromDays(dr["DurationDays"].SafeDouble());
                        }

                        resultTask.CostPerHour = dr["CostPerHour"].SafeDouble();
                        resultTask.CostPerCalendarDay = dr["CostPerCalendarDay"].SafeDouble();
                        resultTask.FixedCost = dr["FixedCost"].SafeDouble();

                        resultTask.EndEdit(true, TaskItem.TaskShiftModes.AdjustIfEndDateRuleNotASAP, false);
                                                
                        tmp_Tasks.Add(resultTask);
                    }
                    dr.Close();

                    // Dependencies, resource assignments, works and preferred resources are read
                    // per task after all task rows are loaded. The Tasks reader is already closed
                    // at this point.
                    foreach (TaskItem task in tmp_Tasks)
                    {
                        dr = ExecuteSQL("select * from TaskRelations WHERE " + "(TaskKey=" + Strings.ConvertNullSQL(task.Key) + ")");
                        while (dr.Read())
                        {
                            TaskRelation rel = new TaskRelation(null);
                            rel.DelayDays = dr["DelayDays"].SafeInt();
                            rel.DelayDurationType = (TaskItem.DurationTypes)dr["DelayDurationType"].SafeInt();
                            rel.TaskRelationMode = (TaskRelationModes)dr["TaskRelationMode"].SafeInt();
                            rel.TaskRelationType = (TaskRelationTypes)dr["TaskRelationType"].SafeInt();                            
                            rel.PredecessorKey = dr["DependingTaskKey"].SafeString();
                            // A dependency carries only PredecessorKey here. The predecessor
                            // TaskItem is not looked up in this method.
                            task.AddDependency(rel);
                        }
                        dr.Close();

                        dr = ExecuteSQL("select * from ResourceRelations WHERE " + "(TaskKey=" + Strings.ConvertNullSQL(task.Key) + ")");
                        while (dr.Read())
                        {
                            ResourceRelation rel = new ResourceRelation(null);
                            // ProposedUnit defaults to -1 and Unit to 1 when the column is NULL.
                            rel.ProposedUnit = dr["ProposedUnit"].SafeDouble(-1);
                            rel.Unit = dr["Unit"].SafeDouble(1);
                            rel.Responsible = dr["Responsible"].SafeBool(false);
                            rel.ResourceKey = dr["ResourceKey"].SafeString();
                            task.AddOrUpdateResource(rel);
                        }
                        dr.Close();

                        task.ClearWork();
                        dr = ExecuteSQL("select * from Works WHERE " + "(TaskKey=" + Strings.ConvertNullSQL(task.Key) + ")");
                        while (dr.Read())
                        {
                            WorkItem work = new WorkItem(null);
                            work.Key = dr["ItemKey"].SafeString();                            
                            work.Text = dr["ItemText"].SafeString();
                            work.Description = dr["Description"].SafeString();
                            // -1 marks a NULL ProposedWorkHours.
                            work.ProposedWorkHours = dr["ProposedWorkHours"].SafeDouble(-1);
                            work.WorkHours = dr["WorkHours"].SafeDouble();
                            work.SkillKey = dr["SkillKey"].SafeString();
                            work.MaxEntities = dr["MaxEntities"].SafeInt();
                            task.AddWork(work);
                        }
                        dr.Close();

                        foreach (WorkItem work in task.Works)
                        {
                            dr = ExecuteSQL("select * from WorkPreferredResources WHERE " + "(WorkKey=" + Strings.ConvertNullSQL(work.Key) + ")");
                            while (dr.Read())
                            {
                                work.AddPreferredResource(dr["ResourceKey"].SafeString());
                            }
                            dr.Close();
                        }
                    }
                    #endregion

                    // Flags are loaded only for a non-negative user id, which mirrors the writers
                    // that skip negative ids.
                    if (this.CurrentUserID >= 0)
                    {
                        #region Flags
                        tmp_ItemFlags = new List<KeyValuePair<string, GanttFlagStates>>();
                        // whereClause already starts with WHERE, so the user and type conditions
                        // are appended with AND.
                        dr = ExecuteSQL("select TypeCode, ItemKey, UserData from ItemUserData" + whereClause + " AND (UserID="+CurrentUserID.ToString()+") AND (TypeCode='FLG')");
                        while (dr.Read())
                        {
                            string TypeCode = dr["TypeCode"].SafeString();
                            string itemKey = dr["ItemKey"].SafeString();
                            string flagStr = dr["UserData"].SafeString();
                            
                            // Flag1 is only an initial value for the out variable. TryParse
                            // overwrites it, and the value is used only when the parse succeeds.
                            GanttFlagStates flagState = GanttFlagStates.Flag1;
                            // Unparsable flag text is skipped instead of failing the load.
                            if ( Enum.TryParse<GanttFlagStates>( flagStr, out flagState ))
                            {
                                tmp_ItemFlags.Add(new KeyValuePair<string, GanttFlagStates>(itemKey, flagState));
                            }
                            
                        }
                        dr.Close();
                        #endregion
                    }

                }

                
                // Foreign allocations are loaded from the earliest task start or now, whichever is
                // earlier, so allocations that ended before the visible plan are skipped. With no
                // tasks loaded, the cutoff is now.
                DateTime minDate = DateTime.Now;
                // IsNullOrEmpty also covers tmp_Tasks being null on a global read, in which case
                // the cutoff stays at now.
                if( !tmp_Tasks.IsNullOrEmpty() )  minDate = tmp_Tasks.Min(t => t.StartDate).Min(DateTime.Now);

                foreach (ResourceItem resource in tmp_Resources)
                {
                    // Same filter as in RefreshResourceAllocationsFromOtherProjects. Rows with a
                    // NULL EndDate never satisfy EndDate >= cutoff.
                    dr = ExecuteSQL("select * from ResourceAllocations WHERE " + "(ResourceKey=" + Strings.ConvertNullSQL(resource.Key) + ") AND ((ProjectKey IS NULL) Or (ProjectKey<>" + Strings.ConvertNullSQL(this.ProjectKey) + ")) AND (EndDate >= " + Strings.SQLDateTime(minDate, true) + ")");
                    while (dr.Read())
                    {
                        string projKey = dr["ProjectKey"].SafeString();
                        // The SQL already excludes this project, but a NULL ProjectKey read
                        // through SafeString may equal an empty ProjectKey when a global read is
                        // running. This check keeps such rows out in that case.
                        if (projKey == this.ProjectKey) continue;

                        TaskItem.TaskStates TaskStatus = (TaskItem.TaskStates)dr["TaskStatus"].SafeInt();
                        // Finished and cancelled allocations from other projects are dropped on
                        // load. RefreshResourceAllocationsFromOtherProjects does not drop them, so
                        // the two paths can give different results.
                        if ((TaskStatus == TaskItem.TaskStates.Done) || (TaskStatus == TaskItem.TaskStates.Cancelled)) continue;

                        ResourceAllocationExternal res = new ResourceAllocationExternal(null);
                        res.TaskKey = dr["TaskKey"].SafeString();
                        res.SplitRootItemKey = dr["SplitRootItemKey"].SafeString();
                        res.Unit = dr["Unit"].SafeDouble();
                        res.TaskCalendarKey = dr["TaskCalendarKey"].SafeString();
                        res.TaskCalendarCombinationMode = (Calendars.CalendarCombinationModes)dr["TaskCalendarCombinationMode"].SafeInt();
                        res.ProjectKey = projKey;
                        res.StartDate = dr["StartDate"].SafeDateTime();
                        res.EndDate = dr["EndDate"].SafeDateTime();
                        res.TaskText = dr["TaskText"].SafeString();
                        res.ProjectText = dr["ProjectText"].SafeString();
                        res.TaskStatus = TaskStatus;
                        res.Priority = (TaskItem.TaskPriorities)dr["Priority"].SafeInt();
                        res.PercentDone = dr["PercentDone"].SafeDouble();
                        resource.AddAllocation(res);
                    }
                    dr.Close();
                }

                // The control's item image list is cleared and refilled from ItemImages on every
                // read, whether global or for a project.
                FastGanttImageList additionalImageList = gantt.Controller.SettingsController.GanttItemImages;
                bool readImages = false;
                additionalImageList.Clear();

                dr = ExecuteSQL("select * from ItemImages");
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        readImages = true;
                        string imageKey = dr["ImageKey"].SafeString();
                        string base64 = dr["ImageData"].SafeString();
                        // readImages is already true when decoding is attempted. An image for
                        // which FromString returns null is skipped, yet it still blocks the folder
                        // seeding below.
                        System.Drawing.Image img = Base64Image.FromString(base64);
                        if (img != null)
                        {
                            additionalImageList.AddOrReplaceImage(imageKey, img);
                        }
                    }
                }
                dr.Close();
                // Images are seeded from the folder only when the table is empty and no project
                // exists yet. This keeps the first database in step with the local image folder
                // without overwriting images that are already stored.
                if (!readImages && (ProjectCount == 0))
                {
                    // The folder images are inserted within the same transaction, so they are
                    // stored only if the whole read commits.
                    gantt.Controller.SettingsController.ReloadItemImagesFromFolder();
                    additionalImageList.Images.ForEach(kv =>
                    {
                        if (kv.Value != null)
                        {
                            this.sqlImages.ResetData();
                            this.sqlImages.AddValue("ImageKey", kv.Key);
                            // Base64FormattingOptions.None produces a single line of Base64 with
                            // no inserted line breaks.
                            this.sqlImages.AddValue("ImageData", Base64Image.ToBase64(kv.Value, Base64FormattingOptions.None));
                            this.sqlImages.SqlInsertCommandObject().ExecuteNonQuery();
                        }
                    });
                }
                CommitTransaction();
            }
            catch (Exception e)
            {
                // Same reader cleanup as in the refresh method. The reader must be closed before
                // RollbackTransaction can use the connection.
                if (dr != null)
                {
                    if (!dr.IsClosed) dr.Close();
                    dr.Dispose();
                    dr = null;
                }
                
                try
                {
                    RollbackTransaction();
                }
                catch { }

                throw e;
            }
            finally
            {
                if (dr != null)
                {
                    if (!dr.IsClosed) dr.Close();
                    dr.Dispose();
                    dr = null;
                }
            }

            // The control is cleared only after the transaction has committed. A failed read
            // therefore leaves the current plan untouched.
            gantt.ClearData();

            gantt.Model.BeginLoadData();

            tmp_project?.CopyTo(gantt.Project);

            // Templates are replaced only when the column was not NULL. Otherwise the model keeps
            // the templates it already has.
            if (tmp_FormatStyles != null)
            {
                gantt.Model.FormatStyleTemplates.Clear();
                gantt.Model.FormatStyleTemplates.AddRange( tmp_FormatStyles );
            }

            if (tmp_Calendars != null)
            {
                foreach (IS.Gantt.Calendars.Calendar item in tmp_Calendars)
                {
                    // Keys that already exist are copied into the existing instance instead of
                    // being replaced, so references held by the control stay valid.
                    if (gantt.CalendarList.ContainsKey(item.Key))
                    {
                        item.CopyTo(gantt.CalendarList.FindItemByKey(item.Key));
                    }
                    else
                    {
                        gantt.CalendarList.Add(item);
                    }                    
                }
                // The temporary list is emptied after copying, and the new items now live in the
                // control's collections.
                tmp_Calendars.Clear();
            }

            if (tmp_Skills != null)
            {
                foreach (SkillItem item in tmp_Skills)
                {
                    if (gantt.Skills.ContainsKey(item.Key))
                    {
                        // Unlike the other CopyTo calls, the skill copy also receives gantt.Model.
                        item.CopyTo(gantt.Skills.FindItemByKey(item.Key), gantt.Model);
                    }
                    else
                    {
                        gantt.Skills.Add(item);
                    }
                }
                tmp_Skills.Clear();
            }

            if (tmp_Resources != null)
            {
                foreach (ResourceItem item in tmp_Resources)
                {
                    if (gantt.Resources.ContainsKey(item.Key))
                    {
                        item.CopyTo(gantt.Resources.FindItemByKey(item.Key));
                    }
                    else
                    {
                        gantt.Resources.Add(item);
                    }
                }
                tmp_Resources.Clear();
            }

            if (tmp_Groups != null)
            {
                // Loaded groups already carry their stored format style, so the default style must
                // not overwrite it on Add.
                gantt.Groups.AssignDefaultFormatStyleOnAdd = false;
                foreach (GroupItem item in tmp_Groups)
                {
                    if (gantt.Groups.ContainsKey(item.Key))
                    {
                        item.CopyTo(gantt.Groups.FindItemByKey(item.Key));
                    }
                    else
                    {
                        gantt.Groups.Add(item);
                    }
                }
                tmp_Groups.Clear();
            }

            if (tmp_Tasks != null)
            {
                foreach (TaskItem item in tmp_Tasks)
                {
                    if (gantt.Tasks.ContainsKey(item.Key))
                    {                        
                        item.CopyTo(gantt.Tasks.FindItemByKey(item.Key));
                    }
                    else
                    {
                        gantt.Tasks.Add(item);
                    }
                }
                tmp_Tasks.Clear();
            }
            
            if (tmp_ProjectBaselines != null)
            {
                // Baselines replace the whole collection instead of being merged by key as the
                // other lists are.
                ProjectBaselineCollection bases = new ProjectBaselineCollection(gantt.Model,  true);
                bases.AddRange( tmp_ProjectBaselines );
                gantt.Model.ProjectBaselines = bases;
            }

            // Flags are resolved against the model after all items were added. A key that no
            // longer resolves to a GanttItem is dropped, and the item's Text is passed along with
            // the flag.
            if (!tmp_ItemFlags.IsNullOrEmpty())
            {
                tmp_ItemFlags.ForEach(tf =>
                {
                    var ti = gantt.Model.ResolveItem(typeof(GanttItem), tf.Key) as GanttItem;
                    if (ti != null)
                    {
                        gantt.Model.ItemFlagsProvider.SetFlag(tf.Key, ti.Text, tf.Value);
                    }
                });
            }

            gantt.Model.EndLoadData( EndLoadDataOptions.Default );
            // After loading, the view switches to tasks and zooms to fit the loaded range.
            gantt.ViewMode = GanttControl.ViewModes.Tasks;

            gantt.ZoomToFit();            
        }
        #endregion
        


        /// <summary>
        /// The control is cleared only after the delete commits. projectKey is not compared with
        /// the project the control has loaded.
        /// </summary>
        public void DropProject(GanttControl gantt, string projectKey)
        {
            try
            {
                BeginTransaction();

                // Only the project row is deleted here. Its dependent rows are removed only if the
                // schema cascades the delete.
                ExecuteUpdateSQL("delete from Projects WHERE ItemKey=" + Strings.ConvertNullSQL(projectKey));

                CommitTransaction();

                gantt.ClearData();                
            }
            catch (Exception e)
            {               
                RollbackTransaction();
                throw e;
            }
        }


        

        /// <summary>
        /// Returns false for a connection that is not open and for a first version part that does
        /// not parse as an int.
        /// </summary>
        public bool CheckServerVersion()
        {
            if (DBConn.State != ConnectionState.Open) return false;

            try
            {
                string[] serverVersion = DBConn.ServerVersion.Split('.');
                if (serverVersion.Length == 0) return false;

                int maj = 0;
                if (int.TryParse(serverVersion[0], out maj))
                {
                    // Only the major number is checked: 9 or higher is accepted. For example
                    // "10.50.1600" gives 10, which passes.
                    return (maj >= 9);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// The version is the GlobalStringSettings row with the key _DBVersion. Any query error,
        /// such as a missing table, returns false, so Connect treats such a database like an
        /// outdated one.
        /// </summary>
        public bool CheckDatabaseVersion()
        {
            if ((DBConn == null) || (DBConn.State != ConnectionState.Open)) return false;
            
            try
            {
                string versionStr = ExecuteScalar("select SettingsValue FROM GlobalStringSettings WHERE SettingsKey='_DBVersion'").SafeString();                
                
                Version dbVersion;
                if (!Version.TryParse(versionStr, out dbVersion))
                {
                    return false;
                }

                // The stored version string must parse as System.Version and be at least
                // MinimumVersion, which is 5.0.0 by default. For example "5.1" passes and "4.9.9"
                // fails.
                return ( dbVersion >= this.MinimumVersion );
            }
            catch (Exception)
            {
                return false;
            }
        } 

        /// <summary>
        /// Reads the whole file, splits it into batches and runs each batch through
        /// ExecuteUpdateSQL. No transaction is begun here, so batches that ran before a failure are
        /// not undone by this method.
        /// </summary>
        public void RunSqlScript(string FileName)
        {
            if (!Strings.FileExists(FileName))
                throw new Exception("SqlScriptPath file not found: " + FileName);

            string Script = "";
            StreamReader reader = null;
            try
            {
                // StreamReader detects a byte order mark and otherwise reads the file as UTF-8.
                reader = new StreamReader(FileName);
                Script = reader.ReadToEnd();
                reader.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                    reader = null;
                }
            }
            // An empty file does nothing and raises no ScriptStatus event.
            if (Script == "") return;

            try
            {
                // The wait cursor is shown for the whole run and reset in finally, even when a
                // batch throws.
                Helpers.CursorWait();
            
                // Batches are split on "GO" as the server does not accept that separator. Empty
                // pieces between separators are skipped.
                string[] splitted = Strings.Split(Script, "GO");
                foreach(string splittedscript in splitted)
                {
                    if (splittedscript.Trim() != "")
                    {
                        // Each batch is reported before it runs, so the last reported text is the
                        // batch that failed.
                        if (ScriptStatus != null) ScriptStatus(this, new SqlDBTextEventArgs(splittedscript + "\r\n"));
                        ExecuteUpdateSQL(splittedscript);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Helpers.CursorDefault();
            }
        }

        /// <summary>
        /// Lists every project row ordered by ItemText, reading only five columns and no task data.
        /// </summary>
        public List<CommandApi.ProjectInfo> GetProjects()
        {
            List<CommandApi.ProjectInfo> Result = new List<CommandApi.ProjectInfo>();
            SqlDataReader dr = null;
            try
            {
                dr = ExecuteSQL("select ItemKey, ProjectState, ItemText, Manager, Description from Projects ORDER BY ItemText");                
                while (dr.Read())
                {
                    CommandApi.ProjectInfo inf = new CommandApi.ProjectInfo();
                    inf.Status = (ProjectStates)dr["ProjectState"].SafeInt();
                    inf.Name = dr["ItemText"].SafeString();
                    // Manager is read by the query but deliberately reported as empty.
                    inf.Manager = string.Empty;
                    inf.Description = dr["Description"].SafeString();
                    inf.Key = dr["ItemKey"].SafeString();
                    Result.Add(inf);
                }
                dr.Close();
                return Result;
            }
            catch (Exception e)
            {                
                throw e;
            }
            finally
            {
                // Dispose in finally covers both the normal path, where the reader is already
                // closed, and any error raised while reading.
                if (dr != null) dr.Dispose();
            }
        }


        #region Dispose
        /// <summary>
        /// Also reached from CleanupManagedResources during disposal.
        /// </summary>
        public override void Disconnect()
        {
            // The builders are disposed before the connection closes, and Connect rebuilds them.
            DisposeSQLObjects();
            base.Disconnect();
        }

        /// <summary>
        /// The list is emptied after its builders are disposed. A second call, such as Disconnect
        /// during disposal after an explicit Disconnect, then finds it empty and disposes nothing
        /// twice.
        /// </summary>
        protected virtual void DisposeSQLObjects()
        {
            if (!m_SqlBuilders.IsNullOrEmpty())
            {
                m_SqlBuilders.DisposeListObjects();                 
                m_SqlBuilders.Clear();
            }
        }

        /// <summary>
        /// Disconnect runs before the base cleanup, so the builders are disposed while the base
        /// class still holds its connection.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            Disconnect();
            base.CleanupManagedResources();
        }
        #endregion

    }
}
