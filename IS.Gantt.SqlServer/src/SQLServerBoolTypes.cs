/*
 * Column types that can hold boolean values in SQL Server.
 */
namespace IS.Gantt.SqlServer
{
    public enum SQLServerBoolTypes
    {
        boolBit,
        boolTinyInt
    }
}
