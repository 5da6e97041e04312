/*
 * Builds a version 1.0 ck.mdb with one settings row straight through SQLite and checks that
 * UpgradeHelper.UpgradeFromVersion1_0 replaces it with warehouse.mdb, keeps one backup, carries
 * each old setting into CacheManager and the new settings table, and returns false once nothing is
 * left to upgrade.
 */
using System.IO;
using GALLALIA.Common;
using GALLALIA.Logic;
using GALLALIA.Model;
using Microsoft.Data.Sqlite;
using Xunit;

namespace GALLALIA.Tests
{
    public class UpgradeTests : DatabaseTest
    {
        /// <summary>
        /// False means no warehouse.mdb is built beforehand, so the upgrade has to create it.
        /// </summary>
        public UpgradeTests() : base(false)
        {
        }

        [Fact]
        public void Version1_0DatabaseUpgraded()
        {
            // Pooling is off so the file is no longer held open once this block ends and the
            // upgrade moves it away.
            using (SqliteConnection old = new SqliteConnection("Data Source=Data/ck.mdb;Pooling=False"))
            {
                old.Open();
                SqliteCommand cmd = old.CreateCommand();
                // The old layout keeps every setting as a column of one row, unlike the new
                // sSetting with one row per SettingName.
                cmd.CommandText = "CREATE TABLE sSetting (Company varchar(100), ShowRows int, PrintRows int, AllowNegativeKC bit)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO sSetting VALUES (@company, @show, @print, @negative)";
                // The quote in the company name checks that the value is carried over without
                // breaking the SQL.
                cmd.Parameters.AddWithValue("@company", "老公司's");
                cmd.Parameters.AddWithValue("@show", 25);
                cmd.Parameters.AddWithValue("@print", 12);
                cmd.Parameters.AddWithValue("@negative", true);
                cmd.ExecuteNonQuery();
            }

            Assert.True(UpgradeHelper.UpgradeFromVersion1_0());
            Assert.False(File.Exists("Data/ck.mdb"));
            Assert.True(File.Exists("Data/warehouse.mdb"));
            Assert.Single(Directory.GetFiles("Data/Backup", "warehouse_*.mdb"));
            Assert.Equal("老公司's", CacheManager.Company);
            Assert.Equal(25, CacheManager.ShowRows);
            Assert.Equal(12, CacheManager.PrintRows);
            // The old AllowNegativeKC column arrives as AllowNegativePosition.
            Assert.True(CacheManager.AllowNegativePosition);

            // Six rows, among them LastLogin with admin, which the old table did not have.
            Assert.Equal(6, new sSetting().CountRows(""));
            Assert.Equal("True", new sSetting().GetSettingValue("AllowNegativePosition"));
            Assert.Equal("admin", new sSetting().GetSettingValue("LastLogin"));
            SqlHelper.Close();
            // With ck.mdb gone, a second call finds nothing to upgrade.
            Assert.False(UpgradeHelper.UpgradeFromVersion1_0());
        }
    }
}
