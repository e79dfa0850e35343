/*
 * Re-runs SQL queries when SQL Server reports that their results changed, using SqlDependency
 * query notifications. SqlDependencyDatabase starts and stops the notification listener for its
 * connection string as its main connection opens and closes, and holds a list of subscriptions.
 * Each SqlDependencySubscription opens a connection of its own, attaches a new SqlDependency to
 * its command and raises ReadData so listeners run the command. A change notification, or the main
 * connection opening, makes it subscribe again. Enable dependency before connecting, or use
 * Connect(bool), so that the listener starts when the connection opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using IS.Foundation;

namespace IS.Gantt.SqlServer
{
	public class SqlDependencyDatabase : SqlDatabase
	{
		protected List<SqlDependencySubscription> m_Subscriptions;

		public List<SqlDependencySubscription> Subscriptions { get { return m_Subscriptions; } }

		/// <summary>
		/// Turning this on hooks StateChange so that later opens start the listener. If already
		/// connected, it starts the listener now and resubscribes every existing subscription,
		/// since they attached no dependency while it was off. Turning it off unhooks StateChange
		/// and stops the listener.
		/// </summary>
		private bool m_SqlDependencyEnabled = false;

		public bool SqlDependencyEnabled 
		{
			get { return m_SqlDependencyEnabled; }
			set 
			{
				if (m_SqlDependencyEnabled == value) return;
				m_SqlDependencyEnabled = value;
				if (m_SqlDependencyEnabled)
				{
					DBConn.StateChange += new StateChangeEventHandler(DBConn_StateChange);
					if (IsConnected)
					{
						StartSqlDependency();
						if (m_Subscriptions != null) foreach (var sub in m_Subscriptions) sub.Subsribe();
					}
				}
				else
				{
					DBConn.StateChange -= new StateChangeEventHandler(DBConn_StateChange);
					if (SqlDependencyActive) StopSqlDependency();
				}
			}
		}

		protected bool m_SqlDependencyActive = false;
		public bool SqlDependencyActive { get { return m_SqlDependencyActive; } }

		/// <summary>
		/// Holds the string SqlDependency.Start was called with, so Stop can be called with the
		/// same string; it is null while no listener runs.
		/// </summary>
		private string m_SqlDependencyStartedConnectionString = null;

		public SqlDependencyDatabase() : base()
		{
			// StateChange is hooked here only when the SqlClient permission demand succeeds; the
			// handler does nothing unless dependency is enabled.
			if (DoesUserHavePermission())
				DBConn.StateChange += new StateChangeEventHandler(DBConn_StateChange);
		}

		public override bool Connect()
		{
			return base.Connect();
		}

		/// <summary>
		/// The flag is set before connecting so that the Open state change starts the listener.
		/// </summary>
		public bool Connect(bool enableDependency)
		{
			SqlDependencyEnabled = enableDependency;
			return Connect();
		}

		public SqlDependencySubscription AddSubscription(string sqlQuery)
		{
			SqlDependencySubscription sub = new SqlDependencySubscription(this, sqlQuery);
			AddSubscription(sub);
			return sub;
		}
		/// <summary>
		/// Points the subscription's DB at this database; the list is created on the first add, and
		/// duplicates are not checked.
		/// </summary>
		public SqlDependencySubscription AddSubscription(SqlDependencySubscription subscription)
		{
			if (m_Subscriptions == null) m_Subscriptions = new List<SqlDependencySubscription>();
			subscription.DB = this;
			m_Subscriptions.Add(subscription);
			return subscription;
		}

		void DBConn_StateChange(object sender, StateChangeEventArgs e)
		{
			// On Open, the listener is restarted only if it was started for a different string, or
			// not at all, since null differs from any string. Reopening with the same string
			// leaves it running; Closed stops it.
			if (SqlDependencyEnabled)
			{
				if (e.CurrentState == System.Data.ConnectionState.Open 
					&& m_SqlDependencyStartedConnectionString != ConnectionString)
				{
					StopSqlDependency();
					StartSqlDependency();
				}
				else if (e.CurrentState == System.Data.ConnectionState.Closed)
				{
					StopSqlDependency();
				}
			}
		}

		private bool DoesUserHavePermission()
		{
			// Any exception from the demand counts as no permission and yields false.
			try
			{
				var permission = new SqlClientPermission(System.Security.Permissions.PermissionState.Unrestricted);
				permission.Demand();
				return true;
			}
			catch
			{
				return false;
			}
		}

		protected virtual void StartSqlDependency()
		{
			if (!SqlDependencyEnabled) return;
			try
			{
				SqlDependency.Start(ConnectionString);
				m_SqlDependencyStartedConnectionString = ConnectionString;
				m_SqlDependencyActive = true;
			}
			catch (Exception e)
			{
				m_SqlDependencyActive = false;
				throw e;
			}
		}
		protected virtual void StopSqlDependency()
		{
			// Uses the remembered string rather than the current ConnectionString so Stop matches
			// the earlier Start. Errors from Stop are swallowed, leaving the string set; the
			// active flag is cleared either way.
			if (!m_SqlDependencyStartedConnectionString.IsNullOrEmpty())
			{
				try
				{
					SqlDependency.Stop(m_SqlDependencyStartedConnectionString);
					m_SqlDependencyStartedConnectionString = null;
				}
				catch (Exception) { }
			}
			m_SqlDependencyActive = false;
		}

		public override void Disconnect()
		{
			// The listener is stopped only while the connection is not closed, before the base
			// disconnects.
			if (DBConn != null && DBConn.State != ConnectionState.Closed) StopSqlDependency();
			base.Disconnect();
		}

		#region Cleanup

		protected override  void CleanupManagedResources()
		{
			// Unhooks the state handler first, then disposes the subscriptions under the lock that
			// Subsribe also takes.
			if (DBConn != null) DBConn.StateChange -= new StateChangeEventHandler(DBConn_StateChange);
			if (!m_Subscriptions.IsNullOrEmpty())
			{
				lock (this.SyncObject)
				{
					m_Subscriptions.DisposeListObjects();
				}
			}
			base.CleanupManagedResources();
		}

		#endregion
	}
	public class SqlDependencySubscription : DisposableObject
	{
		private string m_SqlQuery;
		public SqlDependencyDatabase DB { get; protected internal set; }
		public string SqlQuery
		{
			get { return m_SqlQuery; }
			set
			{
				// A changed query is read at once; in the constructor this runs before SetUpDB
				// hooks the connection.
				if (m_SqlQuery != value)
				{
					m_SqlQuery = value;
					Requery();
				}
			}
		}
		public SqlDependency SqlDependency { get; private set; }
		public DateTime LastReadServerDate { get; private set; }
		public bool IsReading { get; private set; }

		public bool DependencyEnabled
		{
			get
			{
				if (DB != null) return DB.SqlDependencyEnabled;
				return false;
			}
		}

		public delegate void SqlDependencySubscriptionReadDataEventHandler(Object sender, SqlDependencySubscriptionReadDataEventArgs e);
		public event SqlDependencySubscriptionReadDataEventHandler ReadData;

		public SqlDependencySubscription(SqlDependencyDatabase db, string sqlQuery)
		{
			DB = db;
			SqlQuery = sqlQuery;
			SetUpDB();
		}

		/// <summary>
		/// Hooks the database connection so that each time it opens, the query is read again.
		/// </summary>
		protected virtual void SetUpDB()
		{
			if (DB != null && DB.DBConn != null)
			{
				DB.DBConn.StateChange += new StateChangeEventHandler(DBConn_StateChange);
			}
		}
		/// <summary>
		/// Reads on the given connection, if any, else on DB.DBConn.
		/// </summary>
		public DateTime GetServerDate(SqlConnection connection = null)
		{
			// DateTime.MinValue is returned when not connected or when the query fails.
			DateTime result = DateTime.MinValue;
			if (DB == null || !DB.IsConnected) return result;
			try
			{
				if (connection == null) result = DB.ExecuteScalar("SELECT GetDate()").SafeDateTime();
				else using (var cmd = new SqlCommand("SELECT GetDate()", connection)) result = cmd.ExecuteScalar().SafeDateTime();
			}
			catch (Exception) { }
			return result;
		}
		public virtual void OnReadData(SqlCommand cmd)
		{
			if (ReadData != null)
			{
				ReadData(this, new SqlDependencySubscriptionReadDataEventArgs(cmd));
				// The server time is taken after the listeners run, so it marks the end of this
				// read; it is read on the command's connection, as DB.DBConn may be in use.
				LastReadServerDate = GetServerDate(cmd.Connection);
			}
		}
		public virtual void Requery()
		{
			Subsribe();
		}
		public virtual void Subsribe()
		{
			// The lock keeps a notification thread and a state change from subscribing at once.
			// IsReading also returns early if a ReadData listener calls back in on the same
			// thread, since the lock is reentrant.
			lock (this.SyncObject)
			{
				if (SqlDependency != null)
				{
					// A SqlDependency fires OnChange once, so the old one is detached and a fresh
					// one is made for each read.
					SqlDependency.OnChange -= new OnChangeEventHandler(SqlDependency_OnChange);
					SqlDependency = null;
				}
				// DB is used without a null check here, so a subscription needs a database set.
				if (IsReading || !DB.IsConnected || SqlQuery.IsNullOrEmpty()) return;
				IsReading = true;
				try
				{
					// A connection of its own: a notification runs this on a worker thread while the
					// main thread may be using DB.DBConn.
					using (var conn = new SqlConnection(DB.ConnectionString))
					using (var cmd = new SqlCommand(SqlQuery, conn))
					{
						conn.Open();
						if (DependencyEnabled)
						{
							// Clears any earlier notification request so the new SqlDependency can
							// bind its own to the command.
							cmd.Notification = null;
							SqlDependency = new SqlDependency(cmd);
							if (SqlDependency != null)
							{
								SqlDependency.OnChange += new OnChangeEventHandler(SqlDependency_OnChange);
							}
						}
						// Listeners must execute the command themselves; the notification is only
						// registered when the command runs, and cmd and its connection are disposed
						// once this returns.
						OnReadData(cmd);
					}
				}
				catch (Exception) { }
				finally { IsReading = false; } 
			}
		}

		/// <summary>
		/// Any notification, whatever its type or info, causes a new read and registration.
		/// </summary>
		void SqlDependency_OnChange(object sender, SqlNotificationEventArgs e)
		{
			if (DependencyEnabled) Subsribe();
		}

		void DBConn_StateChange(object sender, StateChangeEventArgs e)
		{
			if (DependencyEnabled && e.CurrentState == System.Data.ConnectionState.Open) Subsribe();
		}

		#region Cleanup

		/// <summary>
		/// Detaches from the last dependency and from the database connection so that neither calls
		/// back into a disposed subscription.
		/// </summary>
		protected override void CleanupManagedResources()
		{
			if (SqlDependency != null)
			{
				SqlDependency.OnChange -= new OnChangeEventHandler(SqlDependency_OnChange);
			}
			if (DB != null && DB.DBConn != null) DB.DBConn.StateChange -= new StateChangeEventHandler(DBConn_StateChange);
			base.CleanupManagedResources();
		}

		#endregion
	}
	/// <summary>
	/// Carries the prepared command, whose connection is open only while the ReadData handlers run.
	/// </summary>
	public class SqlDependencySubscriptionReadDataEventArgs : EventArgs
	{
		public SqlCommand Command { get; set; }

		public SqlDependencySubscriptionReadDataEventArgs(SqlCommand cmd)
		{
			Command = cmd;
		}
	}
}
