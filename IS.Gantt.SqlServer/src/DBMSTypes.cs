/*
 * Lists the two database systems the SQL Server package distinguishes.
 */
namespace IS.Gantt.SqlServer
{
    public enum DBMSTypes
    {
        MSSQLServer,
        MSAccess
    }
}
