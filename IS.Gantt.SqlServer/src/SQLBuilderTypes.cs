/*
 * Value kinds that SQL building code can be asked to format.
 */
namespace IS.Gantt.SqlServer
{
    public enum SQLBuilderTypes
    {
        sqlString,
        sqlBool,
        sqlInt,
        sqlFloat,
        sqlDate,
        sqlMemo,
        sqlChar,
        sqlMoney,
        sqlTime
    }
}
