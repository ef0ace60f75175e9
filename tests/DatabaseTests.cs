/*
 * Checks the schema DatabaseHelper builds. The first test expects the database file at a fixed
 * path under Home and each listed table in sqlite_master. The second deletes that file, builds an
 * older schema by hand with duplicate settings and missing columns, and runs InitializeDatabase
 * over it. It then checks the added columns, the collapsed settings, and that SettingKey now
 * rejects duplicates.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

namespace Point_of_sale.Tests
{
    public class DatabaseTests : DatabaseTest
    {
        private static string[] Columns(string table) =>
            DatabaseHelper.GetDataTable($"PRAGMA table_info({table})").Rows.Cast<System.Data.DataRow>().Select(r => r["name"].ToString()).ToArray();

        [Fact]
        public void InitializeDatabase_CreatesEveryTableInTheDataFolder()
        {
            Assert.Equal(Path.Combine(Home, "DORVADEX_POS", "POSDatabase.db"), DatabaseHelper.DbFile);
            Assert.True(File.Exists(DatabaseHelper.DbFile));
            var tables = DatabaseHelper.GetDataTable("SELECT name FROM sqlite_master WHERE type='table'")
                .Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToList();
            // Assert.Contains only checks presence, so tables beyond this list do not fail the
            // test.
            foreach (var table in new[] { "Users", "Settings", "Products", "Sales", "SaleItems", "Refunds", "RefundItems", "InventoryLog",
                                          "Purchases", "PurchaseItems", "Shifts", "ImportLogs", "Promotions", "PromotionConditions",
                                          "PromotionRewards", "MenuCategories", "HeldSales", "HeldSaleItems", "SavedSales", "SavedSaleItems" })
                Assert.Contains(table, tables);
        }

        [Fact]
        public void InitializeDatabase_MigratesAnOlderDatabase()
        {
            // Pooled connections can keep the file open, so they are cleared first; File.Delete
            // can then remove it and the old schema is built in a fresh file.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(DatabaseHelper.DbFile);
            using (var conn = DatabaseHelper.GetConnection())
            {
                conn.Open();
                // The old Settings has no unique key, so two BusinessName rows can coexist, and
                // BusinessType is Grocery; the item tables lack CostPrice and Components, Products
                // lacks Components, and Sales lacks DiscountAmount.
                foreach (var sql in new[]
                {
                    "CREATE TABLE Settings (SettingKey TEXT, SettingValue TEXT)",
                    "INSERT INTO Settings VALUES ('BusinessName', 'Old'), ('BusinessName', 'New'), ('BusinessType', 'Grocery')",
                    "CREATE TABLE Products (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL, Barcode TEXT, Price DECIMAL(10,2) NOT NULL, CostPrice DECIMAL(10,2) DEFAULT 0, TaxRate DECIMAL(5,2) DEFAULT 0, Stock INTEGER NOT NULL DEFAULT 0, Category TEXT, Description TEXT, ImageName TEXT, CreatedAt TEXT)",
                    "CREATE TABLE Sales (Id INTEGER PRIMARY KEY AUTOINCREMENT, SaleDate TEXT NOT NULL, TotalAmount DECIMAL(10,2) NOT NULL, PaymentMethod TEXT, CashierName TEXT, ReceiptNumber TEXT UNIQUE, CustomerType TEXT)",
                    "CREATE TABLE SaleItems (Id INTEGER PRIMARY KEY AUTOINCREMENT, SaleId INTEGER NOT NULL, ProductId INTEGER, ProductName TEXT, Quantity INTEGER NOT NULL, UnitPrice DECIMAL(10,2) NOT NULL, TotalPrice DECIMAL(10,2) NOT NULL)",
                    "CREATE TABLE RefundItems (Id INTEGER PRIMARY KEY AUTOINCREMENT, RefundId INTEGER NOT NULL, ProductId INTEGER, ProductName TEXT, Quantity INTEGER NOT NULL, UnitPrice DECIMAL(10,2), TotalRefund DECIMAL(10,2), RestoreToStock INTEGER DEFAULT 1)",
                    "CREATE TABLE HeldSaleItems (Id INTEGER PRIMARY KEY AUTOINCREMENT, HeldSaleId INTEGER NOT NULL, ProductId INTEGER, ProductName TEXT, Quantity INTEGER NOT NULL, UnitPrice DECIMAL(10,2), TotalPrice DECIMAL(10,2))",
                    "CREATE TABLE SavedSaleItems (Id INTEGER PRIMARY KEY AUTOINCREMENT, SavedSaleId INTEGER NOT NULL, ProductId INTEGER, ProductName TEXT, Quantity INTEGER NOT NULL, UnitPrice DECIMAL(10,2), TotalPrice DECIMAL(10,2))"
                })
                    new SQLiteCommand(sql, conn).ExecuteNonQuery();
            }

            DatabaseHelper.InitializeDatabase();

            Assert.Contains("CostPrice", Columns("SaleItems"));
            Assert.Contains("Components", Columns("SaleItems"));
            Assert.Contains("Components", Columns("Products"));
            Assert.Contains("CostPrice", Columns("RefundItems"));
            Assert.Contains("Components", Columns("HeldSaleItems"));
            Assert.Contains("Components", Columns("SavedSaleItems"));
            Assert.Contains("DiscountAmount", Columns("Sales"));
            // The duplicates collapse to one row, and the value kept is New, the one inserted
            // second.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM Settings WHERE SettingKey = 'BusinessName'"));
            Assert.Equal("New", DatabaseHelper.GetSetting("BusinessName"));
            // The stored Grocery does not survive the migration: BusinessType reads Retail
            // afterward.
            Assert.Equal("Retail", DatabaseHelper.GetSetting("BusinessType"));
            // A second BusinessName insert now fails, which shows the migration made SettingKey
            // unique.
            Assert.Throws<SQLiteException>(() => Sql("INSERT INTO Settings VALUES ('BusinessName', 'Again')"));
        }
    }
}
