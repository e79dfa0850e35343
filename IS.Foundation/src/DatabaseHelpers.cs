using System.Data.SqlClient;
using System.Security.Principal;

namespace IS.Foundation
{
    public static class DatabaseHelpers
    {
        #region Methods

        /// <summary>
        /// The account name of the current Windows user ("DOMAIN\user"), as SQL Server's
        /// suser_sname() gives it for a Windows login.
        /// </summary>
        public static string WindowsUser()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return identity.Name;
            }
        }

        /// <summary>
        /// Connection string for a SQL Server: Windows authentication when
        /// <paramref name="integratedSecurity"/>, else the given SQL login.
        /// </summary>
        public static string GetSQLServerConnectionString(string server, string database, bool integratedSecurity, string userID, string password, int connectionTimeout)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.InitialCatalog = database;
            builder.IntegratedSecurity = integratedSecurity;
            if (!integratedSecurity)
            {
                builder.PersistSecurityInfo = true;
                builder.UserID = userID;
                builder.Password = password;
            }
            builder.ConnectTimeout = connectionTimeout;
            return builder.ConnectionString;
        }

        #endregion
    }
}
