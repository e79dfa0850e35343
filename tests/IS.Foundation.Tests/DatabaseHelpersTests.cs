/*
 * Tests SQLBuilder, which turns declared columns and the values set on them into parameterized
 * INSERT, UPDATE and DELETE commands. It also tests PasswordEncryptionService, whose decryption
 * needs the same entropy string that was used to encrypt.
 */
using System;
using System.Data;
using IS.Foundation;
using Xunit;

namespace IS.Foundation.Tests
{
    public class DatabaseHelpersTests
    {
        /// <summary>
        /// Column types passed to AddColumn; the tests show sqlString sent as SqlDbType.NVarChar
        /// and sqlMemo as a parameter of Size -1.
        /// </summary>
        private enum BuilderTypes { sqlString, sqlBool, sqlInt, sqlFloat, sqlDate, sqlMemo, sqlChar, sqlMoney, sqlTime }

        [Fact]
        public void InsertPassesEveryValueAsParameter()
        {
            var sql = new SQLBuilder("Projects", null, null);
            sql.AddColumn("ItemKey", BuilderTypes.sqlString, false, 36);
            sql.AddColumn("ParentItemKey", BuilderTypes.sqlString, true, 36);
            sql.AddColumn("Units", BuilderTypes.sqlFloat);
            // Units is declared twice but appears once in the command, so a repeated column name
            // adds nothing.
            sql.AddColumn("Units", BuilderTypes.sqlFloat);
            // Tolerance gets no value but has the default 0.1, which the insert uses. Unset has
            // neither a value nor a default and is left out of the column list.
            sql.AddColumn("Tolerance", BuilderTypes.sqlFloat, false, 0, 0.1d);
            sql.AddColumn("Description", BuilderTypes.sqlMemo);
            sql.AddColumn("Unset", BuilderTypes.sqlInt);
            sql.ResetData();
            // The apostrophe needs no escaping because the value goes into a parameter, not into
            // the SQL text. The empty string on ParentItemKey and the null Description are both
            // sent as DBNull.
            sql.AddValue("ItemKey", "O'Neil");
            sql.AddValue("ParentItemKey", "");
            sql.AddValue("Units", 2.5);
            sql.AddValue("Description", null);

            var cmd = sql.SqlInsertCommandObject();

            Assert.Equal("INSERT INTO Projects (ItemKey, ParentItemKey, Units, Tolerance, Description) VALUES (@ItemKey, @ParentItemKey, @Units, @Tolerance, @Description)", cmd.CommandText);
            Assert.Equal("O'Neil", cmd.Parameters["@ItemKey"].Value);
            Assert.Equal(SqlDbType.NVarChar, cmd.Parameters["@ItemKey"].SqlDbType);
            Assert.Equal(DBNull.Value, cmd.Parameters["@ParentItemKey"].Value);
            Assert.Equal(0.1d, cmd.Parameters["@Tolerance"].Value);
            Assert.Equal(DBNull.Value, cmd.Parameters["@Description"].Value);
            Assert.Equal(-1, cmd.Parameters["@Description"].Size);
            // With true, the insert leaves out Tolerance, the column that has only its default and
            // no value set.
            Assert.Equal("INSERT INTO Projects (ItemKey, ParentItemKey, Units, Description) VALUES (@ItemKey, @ParentItemKey, @Units, @Description)", sql.SqlInsertCommandObject(true).CommandText);
        }

        [Fact]
        public void UpdateAndDeleteUseTheWhereClause()
        {
            var sql = new SQLBuilder("Tasks", null, null);
            sql.AddColumn("ItemKey", BuilderTypes.sqlString, false, 36);
            sql.AddColumn("IsMilestone", BuilderTypes.sqlBool);
            sql.AddColumn("ImageIndex", BuilderTypes.sqlInt, false, 4, -1);
            // Only columns with a set value appear in SET, and the WHERE text is appended as
            // given.
            sql.AddValue("IsMilestone", true);

            var update = sql.SqlUpdateCommandObject("ItemKey='k'");
            Assert.Equal("UPDATE Tasks SET IsMilestone=@IsMilestone WHERE ItemKey='k'", update.CommandText);
            Assert.Equal(true, update.Parameters["@IsMilestone"].Value);

            // After ResetData, only ImageIndex, with its default of -1, is inserted.
            sql.ResetData();
            var insert = sql.SqlInsertCommandObject();
            Assert.Equal("INSERT INTO Tasks (ImageIndex) VALUES (@ImageIndex)", insert.CommandText);
            Assert.Equal(-1, insert.Parameters["@ImageIndex"].Value);
            Assert.Equal("DELETE FROM Tasks WHERE ItemKey='k'", sql.SqlDeleteCommandObject("ItemKey='k'").CommandText);
        }

        [Fact]
        public void PasswordsNeedTheSameEntropyToDecrypt()
        {
            // Decrypting with a different entropy, or decrypting an empty string, gives an empty
            // string instead of throwing.
            var service = new PasswordEncryptionService("entropy-one");
            var stored = service.EncryptString("secret");

            Assert.NotEqual("secret", stored);
            Assert.Equal("secret", service.DecryptString(stored));
            Assert.Equal("", new PasswordEncryptionService("entropy-two").DecryptString(stored));
            Assert.Equal("", service.DecryptString(""));
        }
    }
}
