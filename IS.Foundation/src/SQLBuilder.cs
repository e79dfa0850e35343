using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace IS.Foundation
{
    /// <summary>
    /// Builds INSERT, UPDATE and DELETE commands for one table. The columns are declared once with
    /// AddColumn, the values of a row are set with AddValue after ResetData; every value goes to the
    /// server as a parameter (@column). A column takes part when it has a value; an INSERT also
    /// writes the declared default of a column that has none. A missing or null value becomes the
    /// default, else NULL; an empty text in a nullable column becomes NULL.
    /// </summary>
    public class SQLBuilder
    {
        #region Nested Types

        private class Column
        {
            public string Name;
            public SqlDbType DbType;
            public bool Nullable;
            public int Size;
            public object DefaultValue;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Server type by the ordinal of the builder type: sqlString, sqlBool, sqlInt, sqlFloat,
        /// sqlDate, sqlMemo, sqlChar, sqlMoney, sqlTime.
        /// </summary>
        private static readonly SqlDbType[] m_DbTypes =
        {
            SqlDbType.NVarChar, SqlDbType.Bit, SqlDbType.Int, SqlDbType.Float, SqlDbType.DateTime,
            SqlDbType.NVarChar, SqlDbType.Char, SqlDbType.Money, SqlDbType.Time
        };
        private const int MemoType = 5;

        private readonly string m_TableName;
        private readonly SqlConnection m_Connection;
        private readonly List<Column> m_Columns = new List<Column>();
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Constructors

        public SQLBuilder(string tableName, SqlConnection connection, SqlTransaction transaction)
        {
            m_TableName = tableName;
            m_Connection = connection;
            SQLTrans = transaction;
        }

        #endregion

        #region Properties

        public SqlTransaction SQLTrans { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Declares a column (again: a second declaration of the same name replaces the first).
        /// <paramref name="type"/> is a builder type, read by its ordinal; <paramref name="size"/>
        /// limits text columns (0: as long as the value).
        /// </summary>
        public void AddColumn(string name, Enum type, bool nullable = false, int size = 0, object defaultValue = null)
        {
            int typeIndex = Convert.ToInt32(type);
            m_Columns.RemoveAll(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            m_Columns.Add(new Column
            {
                Name = name,
                DbType = m_DbTypes[typeIndex],
                Nullable = nullable,
                Size = typeIndex == MemoType ? -1 : size,
                DefaultValue = defaultValue
            });
        }

        public void AddValue(string name, object value)
        {
            m_Values[name] = value;
        }

        public void ResetData()
        {
            m_Values.Clear();
        }

        private IEnumerable<Column> UsedColumns(bool valuesOnly)
        {
            return m_Columns.Where(c => m_Values.ContainsKey(c.Name) || (!valuesOnly && c.DefaultValue != null)).ToList();
        }

        private string InsertText(bool valuesOnly)
        {
            IEnumerable<Column> columns = UsedColumns(valuesOnly);
            return "INSERT INTO " + m_TableName + " (" + string.Join(", ", columns.Select(c => c.Name)) + ") VALUES (" + string.Join(", ", columns.Select(c => "@" + c.Name)) + ")";
        }

        private string UpdateText(string where)
        {
            return "UPDATE " + m_TableName + " SET " + string.Join(", ", UsedColumns(true).Select(c => c.Name + "=@" + c.Name)) + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where);
        }

        private SqlCommand CreateCommand(string text, IEnumerable<Column> columns)
        {
            SqlCommand command = new SqlCommand(text, m_Connection, SQLTrans);
            foreach (Column column in columns)
            {
                object value;
                if (!m_Values.TryGetValue(column.Name, out value) || value == null)
                {
                    value = column.DefaultValue;
                }
                if (value == null || (column.Nullable && value is string && ((string)value).Length == 0))
                {
                    value = DBNull.Value;
                }
                command.Parameters.Add("@" + column.Name, column.DbType, column.Size).Value = value;
            }
            return command;
        }

        public SqlCommand SqlInsertCommandObject()
        {
            return SqlInsertCommandObject(false);
        }

        /// <summary>
        /// INSERT of the current row; with <paramref name="valuesOnly"/> only the columns given a
        /// value, leaving the others to the database.
        /// </summary>
        public SqlCommand SqlInsertCommandObject(bool valuesOnly)
        {
            return CreateCommand(InsertText(valuesOnly), UsedColumns(valuesOnly));
        }

        /// <summary>
        /// UPDATE of the columns given a value, in the rows that <paramref name="where"/> selects.
        /// </summary>
        public SqlCommand SqlUpdateCommandObject(string where)
        {
            return CreateCommand(UpdateText(where), UsedColumns(true));
        }

        public SqlCommand SqlDeleteCommandObject(string where)
        {
            return CreateCommand("DELETE FROM " + m_TableName + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where), Enumerable.Empty<Column>());
        }

        #endregion
    }
}
