/*
 * Wraps one SQL Server connection, and optionally one local transaction on it, for running text
 * commands, stored procedures and login or user administration. Connect builds the connection
 * string from the DB* fields, opens it and records whether the login holds the sysadmin or
 * dbcreator role. Every Execute* method and LastIdentity enlist the open Transaction, so
 * BeginTransaction must come after Connect and before the commands it should cover. LoadSettings
 * and SaveSettings move the connection fields to and from an INI-style setting delegate or the
 * registry, with the password encrypted through PasswordEncryptionService. The Users-table methods
 * key rows on CurrentUser and store passwords as salted PBKDF2 hashes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using IS.Foundation;

namespace IS.Gantt.SqlServer
{
    /// <summary>
    /// Holds one connection and at most one local transaction at a time; the base DisposableObject
    /// drives CleanupManagedResources, which releases both.
    /// </summary>
    public class SqlDatabase : DisposableObject
    {
        public SqlConnection DBConn; // holds an opened connection to the database
        public SqlTransaction Transaction; // holds an opened transaction if any
        public string DBServer;
        public string DBCatalog;
        public string DBUser;
        public string DBPassword;
        public bool DBWinSecurity;
        /// <summary>
        /// Set by Connect from the role query and cleared by Disconnect or a failed Connect; it is
        /// also true for dbcreator members, not only sysadmin.
        /// </summary>
        private bool m_IsSysAdmin;
        /// <summary>
        /// The constructor calls Reset right after this initializer runs, so the effective starting
        /// value is 15, not 10.
        /// </summary>
        public int ConnectionTimeout = 10;
        public int CommandTimeout;
        /// <summary>
        /// Cache for CurrentUser, cleared on each Connect and Disconnect so a new login is queried
        /// again.
        /// </summary>
        private string m_CurrentUser;
        /// <summary>
        /// -1 means not known; CurrentUserID only returns this field when it is above zero.
        /// </summary>
        private int m_CurrentUserID = -1;
		
		/// <summary>
        /// Provides methods to encrypt and decrypt sensitive information before storing in registry or elsewhere
        /// </summary>
        public IPasswordEncryptionService PasswordEncryptionService { get; set; }

        public bool IsSysAdmin => m_IsSysAdmin;
        public string CurrentUser
        {
            get
            {
                // A cached name wins. Only a name read from the server is cached; the fallback
                // below is recomputed on every read.
                if (!m_CurrentUser.IsNullOrEmpty()) return m_CurrentUser;
                if (IsConnected)
                {
                    try
                    {
                        // suser_sname() gives the login name the server sees, which may differ
                        // from DBUser when a connection string suffix supplies other credentials.
                        m_CurrentUser = ExecuteScalar("SELECT suser_sname()").SafeString();
                        return m_CurrentUser;
                    }
                    catch (Exception)
                    {
                        // do nothing
                    }
                }
                // Reached when disconnected or when the query failed; the name then comes from the
                // configured fields rather than the server.
                return DBWinSecurity ? DatabaseHelpers.WindowsUser() : DBUser;
            }
        }

        public int CurrentUserID
        {
            get
            {
                if (!IsConnected) return -1;
                if (m_CurrentUserID > 0) return m_CurrentUserID;
                try
                {
                    // The queried id is returned directly without being stored in m_CurrentUserID,
                    // so the query runs on each read while connected.
                    return ExecuteScalar("SELECT database_principal_id()").SafeInt();
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }
		
		/// <summary>
	    /// Appends a suffix to the connection string as specified;
	    /// this can be used to augment connections with a username and password pair
	    /// when connecting as to SQL Server using the Windows security model.
	    /// Example of usage:
	    /// <code>
	    ///     database.ConnectionStringSuffix = string.Format("UID={0};PWD={1}", userName, password);
	    /// </code>
	    /// </summary>
		/// <remarks>
	    /// USE THIS AT YOUR OWN RISK.
	    /// </remarks>
	    public string ConnectionStringSuffix { get; set; }
	
	    public virtual string ConnectionString
	    {
	        get
	        {
	            // Pooling is passed as false, so each Open makes a fresh physical connection and
	            // Close really drops it.
	            var connectionString = GetSQLServerConnectionString(DBServer, DBCatalog, DBWinSecurity, DBUser, DBPassword, ConnectionTimeout, false);
	            // The suffix is joined by Combine with ';' as separator; for example "UID=a;PWD=b"
	            // adds those keys after the built ones.
	            return !ConnectionStringSuffix.IsNullOrEmpty()
	                ? connectionString.Combine(ConnectionStringSuffix, ';')
	                : connectionString;
	        }
	    }

        public bool DBSavePasswords { get; set; }
        /// <summary>
        /// Both are needed because SaveSettings only writes a password in encrypted form.
        /// </summary>
        public bool CanSavePasswords => DBSavePasswords && PasswordEncryptionService != null;
        /// <summary>
        /// Any state other than Closed, including Connecting or Broken, counts as connected.
        /// </summary>
        public bool IsConnected => DBConn != null && DBConn.State != ConnectionState.Closed;

        public SqlDatabase()
        {
            DBConn = new SqlConnection();
            Reset();
        }

        /// <summary>
        /// Null server, catalog, user or password become empty strings, because the builder's
        /// setters do not take null.
        /// </summary>
        private string GetSQLServerConnectionString(string Server, string Database, bool bWinSecurity, string UserID, string Password, long ConnectionTimeout, bool UsePooling)
        {
            var builder = new SqlConnectionStringBuilder();
            // SQL authentication puts the credentials in the string and keeps them readable
            // through PersistSecurityInfo; integrated security sends no credentials and hides
            // security details after opening.
            if (!bWinSecurity)
            {
                builder.Password = Password ?? string.Empty;
                builder.PersistSecurityInfo = true;
                builder.UserID = UserID ?? string.Empty;
            }
            else
            {
                builder.IntegratedSecurity = true;
                builder.PersistSecurityInfo = false;
            }
            builder.InitialCatalog = Database ?? string.Empty;
            builder.DataSource = Server ?? string.Empty;
            // The long timeout is narrowed to int; values above int.MaxValue would wrap.
            builder.ConnectTimeout = (int)ConnectionTimeout;
            // When pooling is requested the builder default is left as is rather than set
            // explicitly.
            if (!UsePooling) builder.Pooling = false;
            string ConnectionString = builder.ConnectionString;
            return ConnectionString;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' literal, e.g. it's becomes
        /// it''s; null becomes an empty literal.
        /// </summary>
        private static string EscapeSQL(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Only one transaction is allowed; callers must Commit or Rollback before starting
        /// another, or this throws.
        /// </summary>
        public virtual void BeginTransaction()
        {
            if (Transaction != null)
            {
                throw new Exception("Transaction is not NULL");
            }
            if (DBConn == null)
            {
                throw new Exception("DBConn is NULL");
            }
            // The connection must already be open, since SqlConnection.BeginTransaction fails on a
            // closed connection.
            Transaction = DBConn.BeginTransaction();
        }
        public virtual void RollbackTransaction()
        {
            // With no transaction open, rollback is a no-op, so it can be called unconditionally
            // in error paths.
            if (Transaction == null) return;
            try
            {
                Transaction.Rollback();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Disposing and clearing in finally means a failed rollback still frees the slot,
                // so BeginTransaction can be called again.
                if (Transaction != null)
                {
                    Transaction.Dispose();
                    Transaction = null;
                }
            }
        }
        public virtual void CommitTransaction()
        {
            // Like RollbackTransaction, committing with no open transaction does nothing.
            if (Transaction == null) return;
            try
            {
                Transaction.Commit();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Cleared even when Commit throws, so the object never keeps a transaction that is
                // already finished.
                if (Transaction != null)
                {
                    Transaction.Dispose();
                    Transaction = null;
                }
            }
        }

        /// <summary>
        /// Restores defaults: Windows security on, empty names and password, 15 s to connect and 40
        /// s per command. LoadSettings calls this first so values missing from storage keep these
        /// defaults.
        /// </summary>
        public void Reset()
        {
            DBServer = "";
            DBCatalog = "";
            DBWinSecurity = true;
            DBUser = "";
            DBPassword = "";
            ConnectionTimeout = 15; // seconds
            CommandTimeout = 40; // seconds
        }

        public virtual bool Connect()
        {
            try
            {
                if (DBConn == null) DBConn = new SqlConnection();
                // Disconnect also clears the cached user and the role flag before the connection
                // string is replaced, because SqlConnection rejects a new ConnectionString while
                // open.
                if (DBConn.State != ConnectionState.Closed) Disconnect();
                DBConn.ConnectionString = ConnectionString;
                DBConn.Open();
                m_CurrentUser = null;
                m_CurrentUserID = -1;
                int bIsSysAdmin = 0;
                // The batch returns a row only when the login holds sysadmin or dbcreator;
                // otherwise it yields no row and ExecuteScalar returns null.
                var sql = "IF (IS_SRVROLEMEMBER ('sysadmin') = 1 ) BEGIN SELECT 1 END";
                sql += " ELSE IF (IS_SRVROLEMEMBER ('dbcreator') = 1 ) BEGIN SELECT 1 END";
                // A failing role query is ignored and leaves the value at 0, so the connection
                // still counts as made, just without the role flag.
                try {
                    bIsSysAdmin = ExecuteScalar(sql).SafeInt();
                }
                catch (Exception)
                {
                    // do nothing
                }
                m_IsSysAdmin = bIsSysAdmin.SafeBool();
                // The method never returns false; every failure is reported by throwing.
                return true;
            }
            catch (Exception e)
            {
                // A failed open leaves the role flag false before the error goes back to the
                // caller.
                m_IsSysAdmin = false;
                throw e;
            }
        }

        public virtual void Disconnect()
        {
            // The caches are cleared even when there is no connection object, so CurrentUser falls
            // back to the configured names.
            m_CurrentUser = null;
            m_CurrentUserID = -1;
            if (DBConn == null) return;
            if (DBConn.State != ConnectionState.Closed)
            {
                try
                {
                    // Errors from Close are swallowed so disconnecting can always be finished.
                    DBConn.Close();
                }
                catch (Exception) { }
            }
            m_IsSysAdmin = false;
        }

        /// <summary>
        /// Returns the object from first column and first row using specified SQL passed
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public object ExecuteScalar(string strSQL)
        {
            SqlCommand myDBCommand = null;
            try
            {
                myDBCommand = new SqlCommand(strSQL, DBConn);
                // SqlClient requires a command on a connection with a pending local transaction to
                // carry that transaction, so every command here copies it.
                if (Transaction != null)
                {
                    myDBCommand.Transaction = Transaction;
                }
                // make command timeout adjustable instead of fixed at 20 seconds.
                // when update large # of records, this may not be enough.
                myDBCommand.CommandTimeout = CommandTimeout;
                // Returns the first column of the first row, or null when the statement produces
                // no rows.
                return myDBCommand.ExecuteScalar();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (myDBCommand != null) myDBCommand.Dispose();
            }
        }
        /// <summary>
        /// Executes the SQL by the specified string SQL
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns>the object with all the records retrieved</returns>
        public SqlDataReader ExecuteSQL(string strSQL)
        {
            SqlCommand myDBCommand = null;
            SqlDataReader myDBReader = null;
            try
            {
                myDBCommand = new SqlCommand(strSQL, DBConn);
                if (Transaction != null)
                {
                    myDBCommand.Transaction = Transaction;
                }
                // make command timeout adjustable instead of fixed at 20 seconds.
                // when update large # of records, this may not be enough.
                myDBCommand.CommandTimeout = CommandTimeout;
                myDBReader = myDBCommand.ExecuteReader();
                return myDBReader;
            }
            catch (Exception)
            {
                // myDBReader is only set when ExecuteReader succeeded, so in practice this catch
                // just rethrows.
                if (myDBReader != null)
                {
                    myDBReader.Dispose();
                    myDBReader = null;
                }
                throw;
            }
            finally
            {
                // Disposing the command does not close the reader handed back to the caller.
                if (myDBCommand != null) myDBCommand.Dispose();
            }
        }

        /// <summary>
		/// Executes the stored procedure returning rows, if any, within a SqlClient data reader.
        /// </summary>
        /// <param name="storedProcedureName"></param>
		/// <param name="parameters">
		/// List of <see cref="SqlParameter"/>'s. The index of each parameter is important and must match the ordering
		/// in the actual stored procedure function declaration.
		/// </param>
		/// <returns>the object with all the records retrieved</returns>
		public SqlDataReader ExecuteStoredProcedure(string storedProcedureName, SqlParameter[] parameters = null)
        {
            SqlCommand cmd = null;
            SqlDataReader myDBReader = null;
            try
            {
                cmd = new SqlCommand(storedProcedureName, DBConn);
                cmd.CommandType = CommandType.StoredProcedure;
                if (parameters != null && parameters.Length > 0)
                {
                    // Parameters are added in array order; a null or empty array runs the
                    // procedure with none.
                    parameters.ForEach(p => cmd.Parameters.Add(p));
                }
                if (Transaction != null)
                {
                    cmd.Transaction = Transaction;
                }
                cmd.CommandTimeout = CommandTimeout;
                myDBReader = cmd.ExecuteReader();
                return myDBReader;
            }
            catch (Exception)
            {
                if (myDBReader != null)
                {
                    myDBReader.Dispose();
                    myDBReader = null;
                }
                throw;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
		}

		/// <summary>
		/// Executes a non-query command (insert, update, or delete), returning the number of rows affected.
		/// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public long ExecuteUpdateSQL(string strSQL)
        {
            SqlCommand myDBCommand = null;
            try
            {
                myDBCommand = new SqlCommand(strSQL, DBConn);
                if (Transaction != null)
                {
                    myDBCommand.Transaction = Transaction;
                }
                // make command timeout adjustable instead of fixed at 20 seconds.
                // when update large # of records, this may not be enough.
                myDBCommand.CommandTimeout = CommandTimeout;
                return myDBCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (myDBCommand != null) myDBCommand.Dispose();
            }
        }

        /// <summary>
        /// Returns the last inserted identity value of the table specified;
        /// This signature only works when right after a successful insert statement.
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public int LastIdentity(string TableName)
        {
            SqlCommand myDBCommand = null;
            try
            {
                // Because the select reads FROM the table, each of its rows repeats the same
                // @@IDENTITY value and ExecuteScalar keeps the first; an empty table gives no row
                // and so a null.
                myDBCommand = new SqlCommand("select @@IDENTITY as ID from " + TableName, DBConn);
                if (Transaction != null)
                {
                    myDBCommand.Transaction = Transaction;
                }
                return myDBCommand.ExecuteScalar().SafeInt();
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message.
                throw new Exception("LastIdentity() Error:\r" + e.Message);
            }
            finally
            {
                if (myDBCommand != null) myDBCommand.Dispose();
            }
        }

	    /// <summary>
	    /// The INI delegate is checked first; the registry is used only when that delegate is null
	    /// and a section key is set; with neither, only the Reset defaults remain.
	    /// </summary>
	    public void LoadSettings()
        {
            Reset();
            //Get Settings from Ini file first, otherwise then for Registry.
            if (Globals.GetSetting != null)
            {
                DBServer = Globals.GetSetting("DBServer");
                DBCatalog = Globals.GetSetting("DBCatalog");
                // 1 is passed as SafeInt's fallback so integrated security stays on when the
                // setting is absent or unreadable.
                DBWinSecurity = Globals.GetSetting("DBIntegratedSecurity").SafeInt(1).SafeBool();
                DBUser = Globals.GetSetting("DBUser");
                // Without an encryption service the password is not read at all and stays empty
                // from Reset.
                if (PasswordEncryptionService != null)
                {
                    DBPassword = PasswordEncryptionService.DecryptString(Globals.GetSetting("DBPassword").SafeString());
                }
                DBSavePasswords = Globals.GetSetting("DBSavePasswords").SafeBool();
                ConnectionTimeout = Globals.GetSetting("DBConnectionTimeout").SafeInt(15);
                CommandTimeout = Globals.GetSetting("DBCommandTimeout").SafeInt(40);
            }
            else if (!string.IsNullOrEmpty(Globals.RegistrySectionKey))
            {
                // Each value is read by setting valueKey and defaultValue and then reading value,
                // so those three steps must stay together and in that order for every key.
                var reg = new KSRegistry();
                reg.sectionKey = Globals.RegistrySectionKey;

                reg.valueKey = "DBServer";
                reg.defaultValue = string.Empty;
                DBServer = reg.value.SafeString();

                reg.valueKey = "DBCatalog";
                reg.defaultValue = "";
                DBCatalog = reg.value.SafeString();

                reg.valueKey = "DBIntegratedSecurity";
                reg.defaultValue = true;
                DBWinSecurity = reg.value.SafeBool();

                reg.valueKey = "DBSavePasswords";
                reg.defaultValue = true;
                DBSavePasswords = reg.value.SafeBool();

                reg.valueKey = "DBUser";
                reg.defaultValue = string.Empty;
                DBUser = reg.value.SafeString();
                if (PasswordEncryptionService != null)
                {
                    reg.valueKey = "DBPassword";
                    reg.defaultValue = string.Empty;
                    DBPassword = PasswordEncryptionService.DecryptString(reg.value.SafeString());
                }

                reg.valueKey = "DBConnectionTimeout";
                reg.defaultValue = 15;
                ConnectionTimeout = reg.value.SafeInt(15);

                reg.valueKey = "DBCommandTimeout";
                reg.defaultValue = 40;
                CommandTimeout = reg.value.SafeInt(40);
            }
	    }

	    /// <summary>
	    /// Writes to the same store LoadSettings reads from, chosen with the same priority: the INI
	    /// delegate, then the registry.
	    /// </summary>
	    public void SaveSettings()
        {
            //Always check existence of the method first (INI file is given higher priority over Registry).
            if (Globals.SaveSetting != null)        //use Ini file
            {
                Globals.SaveSetting("DBServer", DBServer);
                Globals.SaveSetting("DBCatalog", DBCatalog);
                Globals.SaveSetting("DBIntegratedSecurity", DBWinSecurity.ToInt().ToString());
                // Credentials are only saved for SQL authentication; under Windows security the
                // user, password and save flag are blanked so stale credentials are not left
                // behind.
                if (!DBWinSecurity)
				{
                    Globals.SaveSetting("DBSavePasswords", DBSavePasswords.ToInt().ToString());
                    Globals.SaveSetting("DBUser", DBUser);
                    // The password is written only when saving is enabled and an encryption
                    // service exists, and always encrypted.
                    if (CanSavePasswords)
					{
                        Globals.SaveSetting("DBPassword", PasswordEncryptionService.EncryptString(DBPassword));
                    }
				}
				else
				{
					Globals.SaveSetting("DBSavePasswords", string.Empty);
                    Globals.SaveSetting("DBUser", string.Empty);
                    Globals.SaveSetting("DBPassword", string.Empty);
                }
                Globals.SaveSetting("DBConnectionTimeout", ConnectionTimeout.ToString());
                Globals.SaveSetting("DBCommandTimeout", CommandTimeout.ToString());
            }
            else if (!string.IsNullOrEmpty(Globals.RegistrySectionKey))   //use registry
            {
                // Each assignment to reg.value goes to the valueKey set just before it, mirroring
                // the read pattern in LoadSettings.
                var reg = new KSRegistry();
                reg.sectionKey = Globals.RegistrySectionKey;

                reg.valueKey = "DBServer";
                reg.defaultValue = string.Empty;
                reg.value = DBServer;

                reg.valueKey = "DBCatalog";
                reg.defaultValue = string.Empty;
                reg.value = DBCatalog;

                reg.valueKey = "DBIntegratedSecurity";
                reg.defaultValue = false;
                // Stored as a bool here but read back through SafeBool, matching LoadSettings.
                reg.value = DBWinSecurity;

                if (!DBWinSecurity)
                {
                    reg.valueKey = "DBSavePasswords";
                    reg.defaultValue = false;
                    reg.value = DBSavePasswords.ToInt();

                    reg.valueKey = "DBUser";
                    reg.defaultValue = string.Empty;
                    reg.value = DBUser;

                    if (CanSavePasswords)
                    {
                        reg.valueKey = "DBPassword";
                        reg.defaultValue = string.Empty;
                        reg.value = PasswordEncryptionService.EncryptString(DBPassword);
                    }
                }
                else
                {
                    reg.valueKey = "DBSavePasswords";
                    reg.defaultValue = string.Empty;
                    reg.value = string.Empty;

                    reg.valueKey = "DBUser";
                    reg.defaultValue = string.Empty;
                    reg.value = string.Empty;

                    reg.valueKey = "DBPassword";
                    reg.defaultValue = string.Empty;
                    reg.value = string.Empty;
                }

                reg.valueKey = "DBConnectionTimeout";
                reg.defaultValue = 20;
                reg.value = ConnectionTimeout;

                reg.valueKey = "DBCommandTimeout";
                reg.defaultValue = 40;
                reg.value = CommandTimeout;
            }
        }

	    /// <summary>
	    /// Switches back to DBCatalog and reports success instead of throwing, so it can run in
	    /// finally blocks without replacing the exception already in flight.
	    /// </summary>
	    private bool UseDefaultDB()
        {
            try
            {
                ExecuteUpdateSQL("USE " + DBCatalog);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a server login in master, then maps it into DBCatalog as db_owner, returning
        /// true or throwing. Needs a login allowed to add logins and users, such as one for which
        /// IsSysAdmin is true.
        /// </summary>
        public bool CreateDatabaseUser(string UserName, string Password)
		{
            try
			{
                // CREATE LOGIN
                try
				{
                    ExecuteUpdateSQL("USE MASTER");
                    ExecuteUpdateSQL("EXEC sp_addlogin '" + EscapeSQL(UserName) + "', '" + EscapeSQL(Password) + "'");
                }

                catch (SqlException e)
				{
                    int lErrorCode = e.Number;

                    // 15025 is accepted so the method can be rerun for a login that exists and
                    // still finish the database mapping below.
                    if (lErrorCode == 15025)
					{
                        // User ID already exists
                    }
					else
					{
                        throw e;
                    }
                }
			}
            finally
			{
                // Runs even when the login step throws a non-SqlException, so the connection is
                // moved back to DBCatalog before the error leaves.
                UseDefaultDB();
            }

            try
			{
                // ADD USERMAP ROLE TO DATABASE and GRANT DB PERMISSION TO USER and switch back to default database
                ExecuteUpdateSQL("USE " + DBCatalog);
                // sp_grantdbaccess and sp_addrolemember act on the current database, which is why
                // the USE above must come first.
                ExecuteUpdateSQL("EXEC sp_grantdbaccess '" + EscapeSQL(UserName) + "'");
                ExecuteUpdateSQL("EXEC sp_addrolemember 'db_owner', '" + EscapeSQL(UserName) + "'");

				return true;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                UseDefaultDB();
            }
        }

        /// <summary>
        /// Deletes a database user and its login by the user name.
        /// 
        ///		sp_dropuser [ @name_in_db = ] 'user'
        ///
		///		sp_droplogin [ @loginame = ] 'login'
        /// 
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public bool DeleteDatabaseUser(string UserName)
        {
            // A null name passes this check and then fails at ToLower with a
            // NullReferenceException.
            if (UserName == "")
            {
                throw new Exception("Empty user specified.");
            }
            // The comparison is case-insensitive, so "SA" is refused too.
            if (UserName.ToLower() == "sa")
            {
                throw new Exception("User 'sa' cannot be deleted.");
            }

            try
            {
                // Drop the user from database mapping, then drop user from master;
                // use these calls to clear up the user's access to any database and the master.
                ExecuteUpdateSQL("EXEC sp_dropuser '" + EscapeSQL(UserName) + "'");
                ExecuteUpdateSQL("USE MASTER");
                ExecuteUpdateSQL("EXEC sp_droplogin '" + EscapeSQL(UserName) + "'");

                // Set back to default database after all done
                ExecuteUpdateSQL("USE " + DBCatalog);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The explicit USE above already switches back on success; this also covers the
                // paths where a step throws.
                UseDefaultDB();
            }
        }

        /// <summary>
        /// Change a logged on user's password to a new password
        /// 
        ///		sp_password [ [ @old = ] 'old_password' , ]
        ///		{ [ @new = ] 'new_password' } 
        ///		[ , [ @loginame = ] 'login' ]
        /// 
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public bool ChangeDatabasePassword(string UserName, string OldPassword, string NewPassword)
        {
            try
            {
                // Change the login's password;
                ExecuteUpdateSQL("USE MASTER");
                // Arguments go in sp_password's order: old password, new password, then login
                // name.
                ExecuteUpdateSQL("EXEC sp_password '" + EscapeSQL(OldPassword) + "', '" + EscapeSQL(NewPassword) + "', '" + EscapeSQL(UserName) + "'");

                // Set back to default database after all done
                ExecuteUpdateSQL("USE " + DBCatalog);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                UseDefaultDB();
            }
        }

        #region Users Records

        public bool UserExists()
        {
            var Result = false;
            // True when at least one Users row has LogIn equal to CurrentUser.
            var myReader = ExecuteSQL("select ID from Users where LogIn='" + EscapeSQL(CurrentUser) + "'");
            if (myReader != null && myReader.Read()) Result = true;
            // The reader must be closed before the connection can run another command.
            if (myReader != null)
            {
                myReader.Close();
                myReader.Dispose();
            }
            return Result;
        }

        /// <summary>
        /// The form the Users table keeps a password in: a salt and the PBKDF2 hash of the password with it, in
        /// base64 as "salt:hash" (45 characters). Given that stored form, its salt is taken again, so the result
        /// equals it only for the same password; else the salt is new and random.
        /// </summary>
        private static string HashPassword(string password, string stored = null)
        {
            // 9 bytes encode to exactly 12 base64 characters without padding, and the 24-byte hash
            // to 32, giving the 12+1+32 = 45-character form the regex checks.
            var salt = new byte[9];
            // A stored value not in that exact form gets a fresh random salt, so it never compares
            // equal to the result.
            if (stored != null && Regex.IsMatch(stored, "^[A-Za-z0-9+/]{12}:[A-Za-z0-9+/]{32}$")) salt = Convert.FromBase64String(stored.Substring(0, 12));
            else using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            // PBKDF2 with SHA-256 and 10000 iterations; a null password is hashed as an empty
            // string.
            using (var kdf = new Rfc2898DeriveBytes(password ?? "", salt, 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(kdf.GetBytes(24));
        }

        public int CreateUserRecord()
        {
            // The builder gets the current transaction, so the insert joins it like the Execute*
            // methods do.
            var bld = new SQLBuilder("Users", DBConn, Transaction);
            bld.AddColumn("LogIn", SQLBuilderTypes.sqlString, false, 50);
            bld.AddValue("LogIn", CurrentUser);
            bld.AddColumn("Password", SQLBuilderTypes.sqlString, false, 50);
            // The 45-character hash fits the 50-character column declared above.
            bld.AddValue("Password", HashPassword(DBPassword));
            try
            {
                bld.SqlInsertCommandObject().ExecuteNonQuery();
                // Must follow the insert on the same connection so @@IDENTITY refers to the new
                // row.
                return LastIdentity("Users");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Removes every Users row with that login and returns true or throws. A null login is not
        /// caught by the empty check and becomes LogIn='' through EscapeSQL.
        /// </summary>
        public bool DeleteUserRecord(string strLogIn)
        {
            if (strLogIn == "")
            {
                throw new Exception("DeleteUserRecord: Empty user specified");
            }

            var strSQL = "delete from Users where LogIn='" + EscapeSQL(strLogIn) + "'";

            try
            {
                ExecuteUpdateSQL(strSQL);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Updates the password of a logged on user stored (as its hash) in the Users table.
        /// </summary>
        /// <returns></returns>
        public bool UpdatePassword()
        {
            var ID = 0;
            SqlDataReader myDBReader = null;

            try
            {
                // The Password column holds the salt:hash form, so DBPassword is hashed with the
                // stored salt to test whether it changed.
                myDBReader = ExecuteSQL("select ID, Password from Users where LogIn='" + EscapeSQL(CurrentUser) + "'");
                // ID is set only when a row exists and its hash differs from DBPassword's, i.e.
                // the password changed; an unchanged password or a missing row leaves ID at 0.
                if (myDBReader.Read() && myDBReader["Password"].SafeString() != HashPassword(DBPassword, myDBReader["Password"].SafeString())) ID = myDBReader["ID"].SafeInt();
            }
            catch (Exception e)
            {
                throw e;
            }
            // Closed before the update because the connection cannot run another command while
            // this reader is open.
            if (myDBReader != null)
            {
                myDBReader.Close();
                myDBReader.Dispose();
            }
            if (ID > 0)
            {
                try
                {
                    // The new hash uses a fresh salt, so the stored value changes even for the
                    // same password text.
                    ExecuteUpdateSQL("update Users set Password=" + HashPassword(DBPassword).ConvertNullSQL() + " WHERE ID=" + ID.ToString());
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            // Returns true both when a row was updated and when nothing needed changing.
            return true;
        }
        #endregion Users Records

        protected override void CleanupManagedResources()
        {
            // Locked on the base class's SyncObject so cleanup does not run concurrently on this
            // instance.
            lock (SyncObject)
            {
                // The transaction is disposed but the field is not cleared here.
                if (Transaction != null) Transaction.Dispose();

                if (DBConn != null)
                {
                    // Disconnect also clears the cached user and role flag before the connection
                    // object is released and set to null.
                    if (IsConnected) Disconnect();

                    DBConn.Dispose();
                    DBConn = null;
                }
            }
            base.CleanupManagedResources();
        }
    }
}
