/*
 * Logon modes, with alias names sharing the Windows and SQL values.
 */
namespace IS.Gantt.SqlServer
{
    public enum SQLAuthTypes
    {
        SQLAuth_Unknown,
        SQLAuth_Win,
        SQLAuth_SQL,
        WindowsAuthentication = SQLAuth_Win,
        SQLServerAuthentication = SQLAuth_SQL
    }
}
