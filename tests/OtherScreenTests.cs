/*
 * Runs several admin screens against the test database, with an admin session opened in the
 * constructor. Purchase entry must add stock, set the cost price and log the change. The sales
 * screen must net refunds, filter, export CSV and print what it shows. Settings must validate,
 * save, drive the backup timer and reset. The cash drawer helper must follow its method setting
 * and report failures.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    public class OtherScreenTests : DatabaseTest
    {
        public OtherScreenTests()
        {
            // xUnit builds a new instance for each test, so each test starts logged in as an admin
            // with user id 1.
            UserSession.Login(1, "admin", "Grace Mulenga", "Admin");
        }

        [Fact]
        public void PurchaseEntry_AddsStockSetsTheCostAndLogsIt()
        {
            Sql("INSERT INTO Products (Id, Name, Price, CostPrice, Stock) VALUES (1, 'Cooking Oil 2L', 95, 60, 3)");
            using (var form = Shown(new PurchaseEntryForm()))
            {
                // Saving with no lines shows exactly one message box.
                Assert.Single(Ui.Answer(() => Ui.Click(form, "btnSave_Click")));   // nothing to save yet
                Ui.Get<ComboBox>(form, "cmbProducts").SelectedIndex = 0;
                Ui.Get<NumericUpDown>(form, "numQuantity").Value = 12;
                // The cost is typed as text with a dot decimal: 12 units at 62.50 make a line of
                // 750.
                Ui.Fill(form, ("txtUnitCost", "62.50"), ("txtSupplier", "Zambia Sugar Distributors"));
                Ui.Click(form, "btnAddItem_Click");
                Ui.Get<NumericUpDown>(form, "numQuantity").Value = 4;
                Ui.Fill(form, ("txtUnitCost", "60"));
                Ui.Click(form, "btnAddItem_Click");   // the same product at another cost is a line of its own
                Ui.Answer(() => Ui.Click(form, "btnSave_Click"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // Stock 3 plus 12 plus 4 gives 19; the cost price takes the last line's 60, and the
            // purchase totals 750 + 4 × 60 = 990.
            Assert.Equal(19L, Scalar("SELECT Stock FROM Products"));
            Assert.Equal(60m, Convert.ToDecimal(Scalar("SELECT CostPrice FROM Products")));
            Assert.Equal(990m, Convert.ToDecimal(Scalar("SELECT TotalCost FROM Purchases WHERE Supplier = 'Zambia Sugar Distributors'")));
            Assert.Equal(750m, Convert.ToDecimal(Scalar("SELECT TotalCost FROM PurchaseItems WHERE UnitCost = 62.5")));
            // Rows[0] is the log row for the first line, taking stock from 3 to 15.
            var log = DatabaseHelper.GetDataTable("SELECT * FROM InventoryLog").Rows[0];
            Assert.Equal("Purchase", log["AdjustmentType"]);
            Assert.Equal(3L, log["OldStock"]);
            Assert.Equal(15L, log["NewStock"]);
        }

        [Fact]
        public void SalesReport_ShowsNetSalesFiltersAndExportsCsv()
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // Sale 1's cashier name holds a comma, so the CSV must quote it; sale 2's payment
            // method carries a provider suffix.
            Sql($@"INSERT INTO Sales (Id, SaleDate, TotalAmount, PaymentMethod, CashierName, ReceiptNumber, CustomerType) VALUES
                   (1, '{today} 09:00:00', 1250.5, 'Cash', 'Banda, Mary', 'RCP1', 'Walk-in'), (2, '{today} 10:00:00', 80, 'Mobile Money (MTN)', 'John', 'RCP2', 'Walk-in')");
            Sql("INSERT INTO SaleItems (SaleId, ProductName, Quantity, UnitPrice, CostPrice, TotalPrice) VALUES (1, 'Mealie Meal', 5, 250.1, 200, 1250.5), (2, 'Airtime', 1, 80, 75, 80)");
            Sql($"INSERT INTO Refunds (OriginalSaleId, RefundDate, RefundAmount) VALUES (1, '{today} 11:00:00', 250.1)");

            using (var form = Shown(new SalesManagementForm()))
            {
                var grid = Ui.Get<DataGridView>(form, "dgvSales");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("Refunds: ZMW 250.10", Ui.Get<Label>(form, "lblTotalRefunds").Text);
                // Today's figure nets refunds: 1250.50 + 80 - 250.10 = 1080.40.
                Assert.Equal("Today: ZMW 1,080.40", Ui.Get<Label>(form, "lblTodaySales").Text);

                string file = Path.Combine(Home, "sales.csv");
                Ui.Call(form, "ExportSalesToCSV", file);
                var lines = File.ReadAllLines(file);
                // The exported row gives gross, refund and net (1250.50 - 250.10 = 1000.40) with
                // no thousands separator, then the items as name x quantity in quotes.
                Assert.Contains(lines, l => l.StartsWith("RCP1,") && l.Contains(",\"Banda, Mary\",Walk-in,Cash,1250.50,250.10,1000.40,\"Mealie Mealx5\""));

                // the sale screens store "Mobile Money (MTN)"; the filter offers "Mobile Money"
                var method = Ui.Get<ComboBox>(form, "cmbPaymentMethod");
                foreach (var (filter, receipt) in new[] { ("Mobile Money", "RCP2"), ("Cash", "RCP1") })
                {
                    // Setting SelectedItem refilters the grid at once, and each filter must leave
                    // exactly one sale.
                    method.SelectedItem = filter;
                    Assert.Equal(new object[] { receipt }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ReceiptNumber"].Value));
                }
                // The method filter goes back to its first entry so the text search below is
                // checked alone.
                method.SelectedIndex = 0;

                // The search matches the cashier name regardless of case: "john" finds John's
                // sale.
                Ui.Fill(form, ("txtSearch", "john"));
                Assert.Equal(new object[] { "RCP2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ReceiptNumber"].Value));

                // the printed report lists the sales on screen
                string report = ReceiptPrinterTests.PrintedText(() => Ui.Answer(() => Ui.Click(form, "btnPrintReport_Click")));
                // Only the filtered sale is printed, so RCP1 must be absent.
                Assert.Contains("RCP2", report);
                Assert.DoesNotContain("RCP1", report);
            }
        }

        [Fact]
        public void Settings_SavedThenResetToTheDefaults()
        {
            // a stored figure past its box's range loads as the nearest it allows, and the rest still loads
            Sql("INSERT INTO Settings VALUES ('TaxRate', '60')");
            SettingsForm loaded = null;
            // An empty list means building the form showed no message box, even with TaxRate out
            // of range.
            Assert.Empty(Ui.Answer(() => loaded = new SettingsForm()));
            using (var form = Shown(loaded))
            {
                // 60 was stored, so the box shows its maximum of 50.
                Assert.Equal(50m, Ui.Get<NumericUpDown>(form, "numTaxRate").Value);
                Assert.False(Ui.Get<NumericUpDown>(form, "numScreenTimeout").Enabled); // the timeout is off
                Ui.Fill(form, ("txtBusinessName", "Chipata Traders"), ("txtBusinessPhone", "0966000000"), ("txtBackupPath", ""));
                // An empty backup path blocks saving with one Validation Error box.
                Assert.Equal(new[] { "Validation Error" }, Ui.Answer(() => Ui.Click(form, "btnSave_Click")));
                Ui.Fill(form, ("txtBackupPath", Path.Combine(Home, "backups")), ("txtBusinessTPIN", "1002345678"));
                Ui.Get<CheckBox>(form, "chkTaxEnabled").Checked = false;
                Ui.Get<ComboBox>(form, "cmbBusinessType").SelectedItem = "Restaurant";
                Ui.Get<NumericUpDown>(form, "numBackupInterval").Value = 1;
                Assert.Equal(new[] { "Success" }, Ui.Answer(() => Ui.Click(form, "btnSave_Click")));
                Assert.Equal("Chipata Traders", DatabaseHelper.GetSetting("BusinessName"));
                Assert.Equal("False", DatabaseHelper.GetSetting("TaxEnabled"));
                Assert.Equal("Restaurant", DatabaseHelper.GetSetting("BusinessType"));
                Assert.Equal("1002345678", DatabaseHelper.GetSetting("BusinessTPIN"));
                // Saving creates the backup folder when it does not exist.
                Assert.True(Directory.Exists(Path.Combine(Home, "backups")));
                // An interval of 1 becomes 3600000 ms, which is 1 × 60 × 60 × 1000, so the
                // interval box counts hours.
                Assert.Equal(3600000, Ui.Get<Timer>(BackupManager.Instance, "autoBackupTimer").Interval);

                // Business Type, TPIN and SDC ID are on the screen, clear of the other fields
                var business = Ui.Get<GroupBox>(form, "grpBusinessInfo");
                // Only non-label controls count as obstacles, so a checked control may not overlap
                // any field but labels may overlap each other.
                var fields = business.Controls.Cast<Control>().Where(c => !(c is Label)).ToList();
                foreach (var control in new[] { "cmbBusinessType", "lblBusinessType", "txtBusinessTPIN", "lblBusinessTPIN", "txtSDCID", "lblSDCID" }.Select(name => Ui.Get<Control>(form, name)))
                {
                    // Bounds are relative to the parent, so lying inside the group's
                    // ClientRectangle means the control is fully inside the group.
                    Assert.True(control.Parent == business && control.Visible && business.ClientRectangle.Contains(control.Bounds), control.Name);
                    Assert.DoesNotContain(fields, field => field != control && field.Bounds.IntersectsWith(control.Bounds));
                }
                Assert.False(business.Bounds.IntersectsWith(Ui.Get<GroupBox>(form, "grpTaxSettings").Bounds));

                Ui.Answer(() => Ui.Click(form, "btnReset_Click"), Ui.Reply(DialogResult.Yes));
                // Reset, answered Yes, leaves BusinessType as the only stored setting and checks
                // the tax box again.
                Assert.Equal(new[] { "BusinessType" }, DatabaseHelper.GetDataTable("SELECT SettingKey FROM Settings").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
                Assert.True(Ui.Get<CheckBox>(form, "chkTaxEnabled").Checked);
            }
        }

        [Fact]
        public void CashDrawer_OpensSimulatedOrByAPrinterKickAndReportsFailures()
        {
            // With no CashDrawerEnabled setting, the call returns false.
            Assert.False(CashDrawerHelper.OpenDrawer(false));
            Sql("INSERT INTO Settings VALUES ('CashDrawerEnabled', '1')");
            // Once enabled, and with no method stored, passing true shows one simulation message
            // and returns true.
            Assert.Equal(new[] { "Cash Drawer - Simulation" }, Ui.Answer(() => Assert.True(CashDrawerHelper.OpenDrawer(true))));

            Sql("INSERT INTO Settings VALUES ('CashDrawerMethod', 'Printer'), ('CashDrawerPrinter', 'ReceiptPDF')");
            // The Printer method with this printer name returns true.
            Assert.True(CashDrawerHelper.OpenDrawer(false));
            Sql("UPDATE Settings SET SettingValue = 'NoSuchPrinter' WHERE SettingKey = 'CashDrawerPrinter'");
            // An unknown printer name makes the call return false after one Cash Drawer Error box.
            Assert.Equal(new[] { "Cash Drawer Error" }, Ui.Answer(() => Assert.False(CashDrawerHelper.OpenDrawer(false))));

            Sql("UPDATE Settings SET SettingValue = 'Serial' WHERE SettingKey = 'CashDrawerMethod'");
            // The Serial method returns false, with one box captioned Cash Drawer.
            Assert.Equal(new[] { "Cash Drawer" }, Ui.Answer(() => Assert.False(CashDrawerHelper.OpenDrawer(false))));
        }
    }
}
