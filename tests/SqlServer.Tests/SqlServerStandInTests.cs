using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace SqlServer.Tests
{
    public class SqlServerStandInTests : IClassFixture<StandInServer>
    {
        private readonly StandInServer m_Server;

        public SqlServerStandInTests(StandInServer server)
        {
            m_Server = server;
        }

        [Fact]
        public void ParameterisedInsertIsReadBackThroughSqlClient()
        {
            using (var master = new SqlConnection(m_Server.ConnectionString("master")))
            {
                master.Open();
                new SqlCommand("CREATE DATABASE RoundTrip", master).ExecuteNonQuery();
            }
            using (var conn = new SqlConnection(m_Server.ConnectionString("RoundTrip")))
            {
                conn.Open();
                new SqlCommand("CREATE TABLE Tasks (ItemKey nvarchar(36) NOT NULL PRIMARY KEY, ItemText nvarchar(255) NULL, StartDate datetime NULL, PercentDone float NULL, IsMilestone bit NULL, TotalCost money NULL)", conn).ExecuteNonQuery();
                var insert = new SqlCommand("INSERT INTO Tasks (ItemKey, ItemText, StartDate, PercentDone, IsMilestone, TotalCost) VALUES (@ItemKey, @ItemText, @StartDate, @PercentDone, @IsMilestone, @TotalCost)", conn);
                insert.Parameters.Add("@ItemKey", SqlDbType.NVarChar, 36).Value = "T1";
                insert.Parameters.Add("@ItemText", SqlDbType.NVarChar, 255).Value = "Design 'phase'";
                insert.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = new DateTime(2024, 2, 29, 8, 30, 0);
                insert.Parameters.Add("@PercentDone", SqlDbType.Float).Value = 0.25;
                insert.Parameters.Add("@IsMilestone", SqlDbType.Bit).Value = true;
                insert.Parameters.Add("@TotalCost", SqlDbType.Money).Value = 1234.5m;
                Assert.Equal(1, insert.ExecuteNonQuery());

                var select = new SqlCommand("select * from tasks WHERE ItemKey=@key", conn);
                select.Parameters.AddWithValue("@key", "t1");
                using (var dr = select.ExecuteReader())
                {
                    Assert.True(dr.Read());
                    Assert.Equal("Design 'phase'", dr["ItemText"]);
                    Assert.Equal(new DateTime(2024, 2, 29, 8, 30, 0), dr["StartDate"]);
                    Assert.Equal(0.25, dr["PercentDone"]);
                    Assert.Equal(true, dr["IsMilestone"]);
                    Assert.Equal(1234.5m, dr["TotalCost"]);
                    Assert.False(dr.Read());
                }
            }
        }
    }
}
