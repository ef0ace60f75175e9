/*
 * Exercises the backup manager against the test database. The constructor stores a BackupPath
 * setting under the test's Home folder. One test takes a backup, checks its log row, and opens the
 * copy to find a product inserted beforehand, then exports and deletes it. The other test checks
 * that restore and export both refuse a file that does not exist.
 */
using System;
using System.IO;
using Xunit;

namespace Point_of_sale.Tests
{
    public class BackupManagerTests : DatabaseTest
    {
        private readonly string folder;

        public BackupManagerTests()
        {
            folder = Path.Combine(Home, "backups");
            // BackupPath is stored before any test runs, so CreateBackupAsync writes into this
            // folder; the test later joins the folder with the logged FileName to find the copy.
            Sql($"INSERT INTO Settings VALUES ('BackupPath', '{folder}')");
        }

        [Fact]
        public void CreateBackup_CopiesTheDatabaseAndLogsIt()
        {
            Sql("INSERT INTO Products (Name, Price, Stock) VALUES ('Kapenta 1kg', 90, 4)");
            Assert.True(BackupManager.Instance.CreateBackupAsync("Before month end").Result);

            var log = DatabaseHelper.GetDataTable("SELECT * FROM BackupLog").Rows[0];
            Assert.Equal("Completed", log["Status"]);
            Assert.Equal("Before month end", log["Description"]);
            string file = Path.Combine(folder, log["FileName"].ToString());
            Assert.True(File.Exists(file));
            // Pooling=False makes disposing the connection really close the file, so no pooled
            // connection can still hold it when DeleteBackup runs below.
            using (var copy = new System.Data.SQLite.SQLiteConnection($"Data Source={file};Version=3;Pooling=False"))
            {
                copy.Open();
                Assert.Equal(1L, new System.Data.SQLite.SQLiteCommand("SELECT COUNT(*) FROM Products WHERE Name = 'Kapenta 1kg'", copy).ExecuteScalar());
            }

            string exported = Path.Combine(Home, "copy.bak");
            BackupManager.Instance.ExportBackup(file, exported);
            Assert.True(File.Exists(exported));
            BackupManager.Instance.DeleteBackup(file);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void RestoreAndExport_RefuseAMissingFile()
        {
            var missing = Path.Combine(folder, "none.bak");
            // Assert.Throws needs exactly System.Exception, not a derived type, and its message
            // must contain "not found"; export is checked the same way with any destination.
            Assert.Contains("not found", Assert.Throws<Exception>(() => BackupManager.Instance.RestoreBackup(missing)).Message);
            Assert.Contains("not found", Assert.Throws<Exception>(() => BackupManager.Instance.ExportBackup(missing, Path.Combine(Home, "x.bak"))).Message);
        }
    }
}
