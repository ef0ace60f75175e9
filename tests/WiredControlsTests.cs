/*
 * Each test sets up rows with SQL, drives a form or the BackupManager singleton through its
 * private fields and handlers, and checks what the database or the controls hold afterwards. The
 * settings test switches the data folder partway through, so that it can import into a second,
 * empty database. The backup test starts the real program entry point to get the timer it creates.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    /// <summary>
    /// Controls that were on screen without doing anything: settings import and export, automatic
    /// backups, Enable Tax, the restaurant's ALL button and the dashboard's top-selling products
    /// </summary>
    public class WiredControlsTests : DatabaseTest
    {
        [Fact]
        public void SettingsExportedAndImportedIntoAnEmptyDatabase_AreTheSame()
        {
            // BackupInterval 2 is later expected as the backup timer's interval in hours.
            Sql("INSERT INTO Settings VALUES ('BusinessName', 'Kabwe Hardware'), ('BusinessAddress', 'Plot 12, Freedom Way'), ('TaxRate', '16'), ('CashDrawerEnabled', '1'), ('BackupInterval', '2')");
            string file = Path.Combine(Home, "settings.xml");
            var exported = DatabaseHelper.GetDataTable("SELECT * FROM Settings ORDER BY SettingKey");
            // The export shows one message window, which Ui.Answer closes with OK.
            using (var form = new SettingsForm())
                Assert.Equal(new[] { "Export Settings" }, Ui.Answer(() => Ui.Call(form, "ExportSettings", file)));

            // Pooled connections to the first database are released before the data folder
            // changes, and InitializeDatabase then builds a new, empty one.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "other"));
            DatabaseHelper.InitializeDatabase();
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM Settings"));

            string empty = Path.Combine(Home, "empty.xml");
            var none = DatabaseHelper.GetDataTable("SELECT SettingKey, SettingValue FROM Settings");
            // The empty table is written with its schema under the table name Setting, so the
            // import reads a valid file with no rows.
            none.TableName = "Setting";
            none.WriteXml(empty, System.Data.XmlWriteMode.WriteSchema);
            using (var form = new SettingsForm())
            {
                Assert.Equal(new[] { "Import Settings" }, Ui.Answer(() => Ui.Call(form, "ImportSettings", empty)));
                // Importing an empty file adds nothing and still shows its message.
                Assert.Equal(0L, Count("SELECT COUNT(*) FROM Settings"));

                Assert.Equal(new[] { "Import Settings" }, Ui.Answer(() => Ui.Call(form, "ImportSettings", file)));
                Assert.Equal("Kabwe Hardware", Ui.Get<TextBox>(form, "txtBusinessName").Text);
                // Importing also applies the interval to the running backup timer: 2 hours = 2 ×
                // 3,600,000 ms.
                Assert.Equal(2 * 3600000, Ui.Get<Timer>(BackupManager.Instance, "autoBackupTimer").Interval);
            }
            var imported = DatabaseHelper.GetDataTable("SELECT * FROM Settings ORDER BY SettingKey");
            // The key=value pairs, ordered by key, match those exported from the first database.
            Assert.Equal(exported.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "=" + r[1]), imported.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "=" + r[1]));
        }

        [Fact]
        public void AutomaticBackups_RunEveryIntervalWhileEnabledFromTheProgramsStart()
        {
            // An admin user is inserted before the program starts, which then shows a login
            // window.
            Sql($"INSERT INTO Users (Username, PasswordHash, Role) VALUES ('admin', 'x', 'Admin')");
            Timer timer = null;
            // The login window is used as the moment to read the backup timer that the program has
            // already created; closing that window ends the run.
            Ui.Answer(Ui.RunProgram, login => { timer = Ui.Get<Timer>(BackupManager.Instance, "autoBackupTimer"); login.Close(); });
            Assert.True(timer.Enabled);
            // With no backup settings the timer runs every 24 hours.
            Assert.Equal(24 * 3600000, timer.Interval);

            // as SettingsForm saves them
            Sql($"INSERT INTO Settings VALUES ('BackupEnabled', 'False'), ('BackupInterval', '6'), ('BackupPath', '{Path.Combine(Home, "backups")}')");
            // A tick rereads the settings: the interval becomes 6 hours, but with backups disabled
            // no BackupLog table is created.
            Ui.Call(BackupManager.Instance, "AutoBackupTimer_Tick", timer, EventArgs.Empty);
            Assert.Equal(6 * 3600000, timer.Interval);
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM sqlite_master WHERE name = 'BackupLog'"));

            Sql("UPDATE Settings SET SettingValue = 'True' WHERE SettingKey = 'BackupEnabled'");
            Ui.Call(BackupManager.Instance, "AutoBackupTimer_Tick", timer, EventArgs.Empty);
            // The backup finishes after the tick returns, so the message loop is pumped until the
            // log table and its one row appear.
            Ui.PumpUntil(() => Count("SELECT COUNT(*) FROM sqlite_master WHERE name = 'BackupLog'") == 1
                && Count("SELECT COUNT(*) FROM BackupLog") == 1);
            var log = DatabaseHelper.GetDataTable("SELECT * FROM BackupLog").Rows[0];
            Assert.Equal("Automatic Backup", log["Description"]);
            Assert.Equal("Automatic", log["BackupType"]);
            // The logged file name is found inside the configured BackupPath.
            Assert.True(File.Exists(Path.Combine(Home, "backups", log["FileName"].ToString())));
            // The timer is stopped so that it does not go on running after the test ends.
            timer.Stop();
        }

        [Fact]
        public void TaxDisabled_BothSaleScreensChargeNoTax()
        {
            UserSession.Login(2, "mary", "Mary Banda", "Cashier");
            Sql("INSERT INTO Products (Id, Name, Barcode, Price, Stock, Category) VALUES (1, 'Bread', '7001', 20, 10, 'Bakery')");
            // The rate stays at 16 while tax is disabled, so both totals below must leave it out.
            Sql("INSERT INTO Settings VALUES ('TaxEnabled', 'False'), ('TaxRate', '16')");

            using (var cashier = Shown(new CashierDashboardForm()))
            {
                Ui.Get<TextBox>(cashier, "txtBarcode").Text = "7001";
                Ui.Click(cashier, "btnBarcodeScan_Click");
                // With tax off, the total equals Bread's price of 20.
                Assert.Equal("Total: ZMW 20.00", Ui.Get<Label>(cashier, "lblTotal").Text);
            }
            using (var restaurant = Shown(new RestaurantMenuForm()))
            {
                Ui.Get<Button>(restaurant, "btnAll").PerformClick();
                // Bread is the only product, so the first item panel is Bread.
                Ui.ClickControl(Ui.Get<FlowLayoutPanel>(restaurant, "pnlFoodItems").Controls.OfType<Panel>().First());
                Assert.Equal("Total: ZMW 20.00", Ui.Get<Label>(restaurant, "lblTotal").Text);
                Assert.StartsWith("Tax (0%)", Ui.Get<Label>(restaurant, "lblTax").Text);
            }
        }

        [Fact]
        public void RestaurantAllButton_ShowsEveryItem()
        {
            UserSession.Login(2, "mary", "Mary Banda", "Cashier");
            Sql("INSERT INTO Products (Name, Price, Stock, Category) VALUES ('Nshima with Beef', 65, 10, 'Main Course'), ('Chips', 25, 10, 'Side'), ('Fanta', 15, 10, 'Drinks')");
            using (var form = Shown(new RestaurantMenuForm()))
            {
                var menu = Ui.Get<FlowLayoutPanel>(form, "pnlFoodItems");
                // Before All is pressed, the menu shows one button per category and no items.
                Assert.Equal(new[] { "Drinks", "Main Course", "Side" }, menu.Controls.OfType<Button>().Select(b => b.Text).OrderBy(t => t));

                Ui.Get<Button>(form, "btnAll").PerformClick();

                var items = menu.Controls.OfType<Panel>().Select(p => p.Controls.OfType<Label>().First().Text).OrderBy(t => t);
                Assert.Equal(new[] { "Chips", "Fanta", "Nshima with Beef" }, items);
                Assert.Equal("All Items", Ui.Get<Label>(form, "lblCurrentCategory").Text);
            }
        }

        [Fact]
        public void Dashboard_ListsTheFiveProductsSoldMostThisWeek()
        {
            UserSession.Login(1, "admin", "Grace", "Admin");
            // last week's last day against today, for the week change
            DateTime lastWeeksLastDay = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek - 1);
            // Last week's revenue is 100 and this week's is 150, so the change is (150 − 100) /
            // 100 = +50.0%.
            Sql($"INSERT INTO Sales (Id, SaleDate, TotalAmount, ReceiptNumber) VALUES (4, '{lastWeeksLastDay:yyyy-MM-dd} 15:00:00', 100, 'R4'), (5, '{DateTime.Now:yyyy-MM-dd HH:mm:ss}', 150, 'R5')");
            string recent = DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss"), old = DateTime.Now.AddDays(-20).ToString("yyyy-MM-dd HH:mm:ss");
            // These sales have zero totals, so they add product counts without changing the weekly
            // revenue.
            Sql($"INSERT INTO Sales (Id, SaleDate, TotalAmount, ReceiptNumber) VALUES (1, '{recent}', 0, 'R1'), (2, '{recent}', 0, 'R2'), (3, '{old}', 0, 'R3')");
            Sql(@"INSERT INTO SaleItems (SaleId, ProductId, ProductName, Quantity, UnitPrice, TotalPrice) VALUES
                  (1, 1, 'Bread', 3, 20, 60), (2, 1, 'Bread', 4, 20, 80), (1, 2, 'Milk', 5, 15, 75), (1, 3, 'Eggs', 2, 40, 80),
                  (1, 4, 'Sugar', 1, 45, 45), (1, 5, 'Salt', 4, 10, 40), (1, 6, 'Tea', 1, 30, 30), (3, 6, 'Tea', 50, 30, 1500)");

            using (var form = new AdminDashboardForm())
            {
                var lines = Ui.Get<ListBox>(form, "lstTopProducts").Items.Cast<string>().ToList();
                Assert.Equal(5, lines.Count);
                // Bread is sold 3 + 4 = 7 times across two sales, for 60 + 80 = 140.
                Assert.Equal("1. Bread - 7 sold - ZMW 140.00", lines[0]);
                Assert.Equal("2. Milk - 5 sold - ZMW 75.00", lines[1]);
                // The 50 Tea from twenty days ago must not count; otherwise Tea would lead with
                // 51.
                Assert.DoesNotContain(lines, l => l.Contains("Tea"));
                // The week change is read from the revenue label's Tag.
                Assert.EndsWith("Week Change: +50.0%", (string)Ui.Get<Label>(form, "lblTotalRevenue").Tag);
                // no product is low or out of stock: the figures stay readable on the light panel
                Assert.NotEqual(System.Drawing.Color.White, Ui.Get<Label>(form, "lblLowStock").ForeColor);
                Assert.NotEqual(System.Drawing.Color.White, Ui.Get<Label>(form, "lblOutOfStock").ForeColor);
            }
        }
    }
}
