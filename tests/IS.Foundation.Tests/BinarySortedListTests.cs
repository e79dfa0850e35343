using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IS.Foundation;
using Xunit;

namespace IS.Foundation.Tests
{
    public class BinarySortedListTests
    {
        private enum BuilderTypes { sqlString, sqlBool, sqlInt, sqlFloat, sqlDate, sqlMemo, sqlChar, sqlMoney, sqlTime }

        private class Range
        {
            public string Name;
            public DateTime End;
        }

        private class ReverseEndComparer : IComparer<Range>
        {
            public int Compare(Range x, Range y)
            {
                return y.End.CompareTo(x.End);
            }
        }

        [Fact]
        public void AddKeepsTheOrderOfTheGivenComparer()
        {
            var list = new BinarySortedList<Range>(new ReverseEndComparer());
            var d = new DateTime(2024, 1, 1);
            list.Add(new Range { Name = "a", End = d.AddDays(3) });
            list.Add(new Range { Name = "b", End = d.AddDays(9) });
            list.Add(new Range { Name = "c", End = d.AddDays(1) });
            list.Add(new Range { Name = "d", End = d.AddDays(3) });

            Assert.Equal(new[] { "b", "a", "d", "c" }, list.Select(r => r.Name));
            Assert.Equal("c", list.Last.Name);
            list.RemoveLast();
            Assert.Equal("d", list.Last.Name);
        }

        [Fact]
        public void AddOrUpdateMovesAChangedItem()
        {
            var list = new BinarySortedList<Range>(new ReverseEndComparer());
            var d = new DateTime(2024, 1, 1);
            var moving = new Range { Name = "m", End = d.AddDays(5) };
            list.Add(moving);
            list.Add(new Range { Name = "x", End = d.AddDays(2) });
            moving.End = d;
            list.AddOrUpdate(moving);

            Assert.Equal(new[] { "x", "m" }, list.Select(r => r.Name));
            Assert.Equal(1, list.IndexOf(moving));
        }

        [Fact]
        public void IndexOfElementOrSuccessorFindsTheRowOfAnOffset()
        {
            var rows = new BinarySortedList<int>();
            rows.AddLast(20);
            rows.AddLast(45);
            rows.AddLast(70);

            Assert.Equal(0, rows.IndexOfElementOrSuccessor(5));
            Assert.Equal(1, rows.IndexOfElementOrSuccessor(30));
            Assert.Equal(1, rows.IndexOfElementOrSuccessor(45));
            Assert.Equal(3, rows.IndexOfElementOrSuccessor(71));
        }

        [Fact]
        public void EnumerationMayChangeTheList()
        {
            var list = new BinarySortedList<int>();
            list.Add(3);
            list.Add(1);
            list.Add(2);
            foreach (var i in list)
            {
                list.Remove(i);
            }
            Assert.Equal(0, list.Count);
        }

        [Fact]
        public void BlockingQueueHandsOutTheRestAfterQuit()
        {
            var queue = new BlockingQueue<int>(2);
            queue.Start();
            var producer = new System.Threading.Thread(() =>
            {
                for (int i = 1; i <= 5; i++)
                {
                    queue.Enqueue(i);
                }
                queue.Quit();
            });
            producer.Start();
            var taken = new List<int>();
            int item = 0;
            while (queue.Dequeue(ref item))
            {
                taken.Add(item);
            }
            producer.Join();
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, taken);
        }

        [Fact]
        public void InsertPassesEveryValueAsParameter()
        {
            var sql = new SQLBuilder("Projects", null, null);
            sql.AddColumn("ItemKey", BuilderTypes.sqlString, false, 36);
            sql.AddColumn("ParentItemKey", BuilderTypes.sqlString, true, 36);
            sql.AddColumn("Units", BuilderTypes.sqlFloat);
            sql.AddColumn("Units", BuilderTypes.sqlFloat);
            sql.AddColumn("Tolerance", BuilderTypes.sqlFloat, false, 0, 0.1d);
            sql.AddColumn("Description", BuilderTypes.sqlMemo);
            sql.AddColumn("Unset", BuilderTypes.sqlInt);
            sql.ResetData();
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
            Assert.Equal("INSERT INTO Projects (ItemKey, ParentItemKey, Units, Description) VALUES (@ItemKey, @ParentItemKey, @Units, @Description)", sql.SqlInsertCommandObject(true).CommandText);
        }

        [Fact]
        public void UpdateAndDeleteUseTheWhereClause()
        {
            var sql = new SQLBuilder("Tasks", null, null);
            sql.AddColumn("ItemKey", BuilderTypes.sqlString, false, 36);
            sql.AddColumn("IsMilestone", BuilderTypes.sqlBool);
            sql.AddColumn("ImageIndex", BuilderTypes.sqlInt, false, 4, -1);
            sql.AddValue("IsMilestone", true);

            var update = sql.SqlUpdateCommandObject("ItemKey='k'");
            Assert.Equal("UPDATE Tasks SET IsMilestone=@IsMilestone WHERE ItemKey='k'", update.CommandText);
            Assert.Equal(true, update.Parameters["@IsMilestone"].Value);

            sql.ResetData();
            var insert = sql.SqlInsertCommandObject();
            Assert.Equal("INSERT INTO Tasks (ImageIndex) VALUES (@ImageIndex)", insert.CommandText);
            Assert.Equal(-1, insert.Parameters["@ImageIndex"].Value);
            Assert.Equal("DELETE FROM Tasks WHERE ItemKey='k'", sql.SqlDeleteCommandObject("ItemKey='k'").CommandText);
        }

        [Fact]
        public void SqlLoginConnectionStringCarriesTheCredentials()
        {
            var text = DatabaseHelpers.GetSQLServerConnectionString("127.0.0.1,1433", "Planner", false, "sa", "p;w", 12);
            var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(text);
            Assert.Equal("sa", builder.UserID);
            Assert.Equal("p;w", builder.Password);
            Assert.False(builder.IntegratedSecurity);
            Assert.Equal(12, builder.ConnectTimeout);
            Assert.True(new System.Data.SqlClient.SqlConnectionStringBuilder(DatabaseHelpers.GetSQLServerConnectionString("s", "d", true, "sa", "x", 15)).IntegratedSecurity);
        }

        [Fact]
        public void PasswordsNeedTheSameEntropyToDecrypt()
        {
            var service = new PasswordEncryptionService("entropy-one");
            var stored = service.EncryptString("secret");

            Assert.NotEqual("secret", stored);
            Assert.Equal("secret", service.DecryptString(stored));
            Assert.Equal("", new PasswordEncryptionService("entropy-two").DecryptString(stored));
            Assert.Equal("", service.DecryptString(""));
        }

        [Fact]
        public void BigDecimalGoesBeyondDecimal()
        {
            BigDecimal max = new BigDecimal(decimal.MaxValue);
            BigDecimal sum = max + max;

            Assert.True(sum > max);
            Assert.Equal(max, sum / 2);
            Assert.Throws<OverflowException>(() => (decimal)sum);
            Assert.Equal(1.0m, (decimal)((BigDecimal)1 / 3 * 3));
            Assert.Equal(-2.5, (double)(BigDecimal.Abs(-1.5m) - 4));
            Assert.Equal(new BigDecimal(1.50m), (BigDecimal)1.5);
        }
    }
}
