/*
 * Tests two reports, the promotion management form and backups through their forms, with data
 * seeded by SQL. The purchase report is checked for its period, its total and its item drill-down,
 * and the shift report for a shift closed through ShiftManager. Promotions saved through the form
 * are checked against PromotionEngine straight away, then deleted, and the form's validation is
 * tested. A backup is made, a later sale is added, and a restore must make that sale disappear.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    public class ReportAndBackupTests : DatabaseTest
    {
        [Fact]
        public void PurchaseReport_ListsThePeriodsPurchasesWithTheirItems()
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // The 15th of last month lies outside the current month, so this purchase must not be
            // listed.
            string lastMonth = DateTime.Today.AddMonths(-1).ToString("yyyy-MM") + "-15";
            Sql($@"INSERT INTO Purchases (Id, Supplier, PurchaseDate, TotalCost, Status) VALUES
                   (1, 'Zambeef', '{today} 08:00:00', 500, 'Completed'), (2, 'Bulk Import', '{today} 09:00:00', 120.5, 'Completed'),
                   (3, 'Old Supplier', '{lastMonth} 10:00:00', 999, 'Completed')");
            Sql("INSERT INTO PurchaseItems (PurchaseId, ProductName, Quantity, UnitCost, TotalCost) VALUES (1, 'Beef 1kg', 10, 50, 500), (2, 'Salt', 5, 24.1, 120.5)");

            using (var form = Shown(new PurchaseReportForm()))
            {
                var purchases = Ui.Get<DataGridView>(form, "dgvPurchases");
                // Only today's two purchases are listed: Bulk Import, made at 09:00, ahead of
                // Zambeef at 08:00.
                Assert.Equal(new object[] { "Bulk Import", "Zambeef" }, purchases.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Supplier"].Value));
                // 500 + 120.5 = 620.50, and the 999 from last month is left out.
                Assert.Contains("ZMW 620.50", Ui.Get<Label>(form, "lblTotal").Text);

                // Selecting a purchase loads only its own items, so just Zambeef's beef line
                // shows.
                Ui.Select(purchases, "Supplier", "Zambeef");
                var items = Ui.Get<DataGridView>(form, "dgvItems");
                Assert.Equal(1, items.Rows.Count);
                Assert.Equal("Beef 1kg", items.Rows[0].Cells["Product"].Value);
            }
        }

        [Fact]
        public void ShiftReport_ListsAClosedShiftWithItsDifference()
        {
            UserSession.Login(3, "john", "John Phiri", "Cashier");
            // The open shift belongs to cashier 3, the user just logged in, with an opening
            // balance of 100.
            Sql("INSERT INTO Shifts (CashierId, CashierName, StartTime, OpeningBalance, Status) VALUES (3, 'John Phiri', '2026-12-01 08:00:00', 100, 'Open')");
            // An expected 350 against 340 counted gives a difference of 340 - 350 = -10.
            ShiftManager.CloseShift(350m, 340m, "K10 short");

            using (var form = Shown(new ShiftReportForm()))
            {
                var row = Ui.Get<DataGridView>(form, "dgvShifts").Rows[0];
                Assert.Equal("John Phiri", row.Cells["Cashier"].Value);
                Assert.Equal(-10m, Convert.ToDecimal(row.Cells["Difference"].Value));
                Assert.Equal(350m, Convert.ToDecimal(row.Cells["Expected"].Value));
                Assert.Equal("Closed", row.Cells["Status"].Value);
            }
        }

        [Fact]
        public void Promotion_SavedThroughTheFormIsAppliedAtOnce()
        {
            // Products and MenuCategories use the same category names, which is how a Category
            // reward finds its items.
            Sql("INSERT INTO Products (Id, Name, Price, Stock, Category) VALUES (1, 'Chicken Burger', 45, 20, 'Food'), (2, 'Coke', 15, 50, 'Drinks')");
            Sql("INSERT INTO MenuCategories (Id, Name) VALUES (1, 'Food'), (2, 'Drinks')");
            // The cart totals 90 + 15 = 105, enough for the Total >= 100 condition added below.
            var cart = new System.Collections.Generic.List<OrderItem>
            {
                new OrderItem { ProductId = 1, ProductName = "Chicken Burger", Quantity = 2, UnitPrice = 45, TotalPrice = 90, Category = "Food" },
                new OrderItem { ProductId = 2, ProductName = "Coke", Quantity = 1, UnitPrice = 15, TotalPrice = 15, Category = "Drinks" }
            };
            // No promotions exist yet, so nothing is discounted.
            Assert.Empty(PromotionEngine.CalculateDiscounts(cart));

            using (var form = Shown(new PromotionManagementForm()))
            {
                Ui.Get<TextBox>(form, "txtName").Text = "Burger meal deal";
                // The end date is today, and the save stores it as the last second of the day, so
                // the promotion is still active when the test checks it.
                Ui.Get<CheckBox>(form, "chkEndDate").Checked = true;
                Ui.Get<DateTimePicker>(form, "dtpEndDate").Value = DateTime.Today;
                Ui.Get<ComboBox>(form, "cmbConditionType").SelectedItem = "Product";
                Ui.Get<ComboBox>(form, "cmbConditionValue").SelectedIndex = 0; // Chicken Burger
                Ui.Click(form, "btnAddCondition_Click");
                Ui.Get<ComboBox>(form, "cmbConditionType").SelectedItem = "Total";
                Ui.Get<ComboBox>(form, "cmbOperator").SelectedItem = ">=";
                Ui.Get<ComboBox>(form, "cmbConditionValue").Text = "100";
                Ui.Click(form, "btnAddCondition_Click");
                // The free Coke is worth its unit price, 15, which is the discount checked below.
                Ui.Get<ComboBox>(form, "cmbRewardType").SelectedItem = "FreeItem";
                Ui.Get<ComboBox>(form, "cmbRewardProduct").SelectedIndex = 1; // Coke
                Ui.Click(form, "btnAddReward_Click");
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                // The EndDate check below shows that the save writes 23:59:59 whatever the
                // thread's culture. The finally block restores the culture for the code that
                // follows.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fi-FI"); // times as 23.59.59
                try { Ui.Answer(() => Ui.Click(form, "btnSave_Click")); }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:59", Scalar("SELECT EndDate FROM Promotions"));
                // No cache is cleared here, so the new promotion must be picked up as soon as the
                // form has saved it.
                var discount = Assert.Single(PromotionEngine.CalculateDiscounts(cart));
                Assert.Equal("Burger meal deal", discount.PromotionName);
                Assert.Equal(15m, discount.Amount);

                Ui.Select(Ui.Get<DataGridView>(form, "dgvPromotions"), "Name", "Burger meal deal");
                // Selecting the promotion reloads both of its conditions.
                Assert.Equal(2, Ui.Get<DataGridView>(form, "dgvConditions").Rows.Count);
                // Deleting the promotion removes its rewards with it, and the cart is no longer
                // discounted.
                Ui.Answer(() => Ui.Click(form, "btnDelete_Click"), Ui.Reply(DialogResult.Yes));
                Assert.Empty(PromotionEngine.CalculateDiscounts(cart));
                Assert.Equal(0L, Count("SELECT COUNT(*) FROM PromotionRewards"));

                // a Category reward takes its share off that category's items only, and keeps its category when saved again
                Ui.Get<TextBox>(form, "txtName").Text = "Drinks week";
                Ui.Get<ComboBox>(form, "cmbRewardType").SelectedItem = "Percent";
                Ui.Get<TextBox>(form, "txtRewardValue").Text = "20";
                Ui.Get<ComboBox>(form, "cmbAppliesTo").SelectedItem = "Category";
                Ui.Get<ComboBox>(form, "cmbRewardProduct").SelectedIndex = 0; // Drinks
                Ui.Click(form, "btnAddReward_Click");
                Ui.Answer(() => Ui.Click(form, "btnSave_Click"));
                // 20% of the Coke's 15 gives 3, and the Food burgers, at 90, are untouched.
                Assert.Equal(3m, Assert.Single(PromotionEngine.CalculateDiscounts(cart)).Amount);
                Ui.Select(Ui.Get<DataGridView>(form, "dgvPromotions"), "Name", "Drinks week");
                // Saving the reloaded promotion again still gives 3, so its reward keeps the
                // Drinks category.
                Ui.Answer(() => Ui.Click(form, "btnSave_Click"));
                Assert.Equal(3m, Assert.Single(PromotionEngine.CalculateDiscounts(cart)).Amount);
            }
        }

        [Fact]
        public void Promotion_RefusesNoNameBadTimesAndAnItemRewardWithoutProduct()
        {
            using (var form = Shown(new PromotionManagementForm()))
            {
                // With no name, the save is refused before anything else is checked.
                Assert.Equal(new[] { "Validation Error" }, Ui.Answer(() => Ui.Click(form, "btnSave_Click")));
                Ui.Get<TextBox>(form, "txtName").Text = "Happy hour";
                // "5pm" is not a time the form accepts, so the save is refused again.
                Ui.Get<TextBox>(form, "txtStartTime").Text = "5pm";
                Assert.Equal(new[] { "Validation Error" }, Ui.Answer(() => Ui.Click(form, "btnSave_Click")));
                Ui.Get<ComboBox>(form, "cmbAppliesTo").SelectedItem = "Item";
                Ui.Get<TextBox>(form, "txtRewardValue").Text = "10";
                // An Item reward needs a chosen product, and this test has no products.
                Assert.Equal(new[] { "Invalid Reward" }, Ui.Answer(() => Ui.Click(form, "btnAddReward_Click")));
                Ui.Get<ComboBox>(form, "cmbAppliesTo").SelectedItem = "Category"; // and no menu category to choose
                Assert.Equal(new[] { "Invalid Reward" }, Ui.Answer(() => Ui.Click(form, "btnAddReward_Click")));
                Ui.Get<ComboBox>(form, "cmbConditionType").SelectedItem = "Quantity";
                Ui.Get<ComboBox>(form, "cmbConditionValue").Text = "many";
                // A Quantity condition needs a number.
                Assert.Equal(new[] { "Invalid Condition" }, Ui.Answer(() => Ui.Click(form, "btnAddCondition_Click")));
            }
            // Every attempt was refused, so no promotion was saved.
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM Promotions"));
        }

        [Fact]
        public void Backup_HoldsEverySaleBeforeItAndARestoreBringsBackExactlyThat()
        {
            // Backups go to a folder under the test's Home.
            Sql($"INSERT INTO Settings VALUES ('BackupPath', '{Path.Combine(Home, "backups")}')");
            Sql("INSERT INTO Sales (SaleDate, TotalAmount, PaymentMethod, CashierName, ReceiptNumber) VALUES ('2026-12-10 09:00:00', 50, 'Cash', 'Mary', 'R-1')");

            using (var form = Shown(new BackupManagementForm()))
            {
                var grid = Ui.Get<DataGridView>(form, "dgvBackups");
                Assert.Equal(0, grid.Rows.Count);

                Ui.Get<TextBox>(form, "txtDescription").Text = "Before lunch";
                var captions = Ui.Answer(() =>
                {
                    Ui.Click(form, "btnCreate_Click");
                    // PumpUntil keeps processing messages until the grid shows the new backup and
                    // the form is enabled again. This way the "Backup" message is caught inside
                    // Answer.
                    Ui.PumpUntil(() => grid.Rows.Count == 1 && form.Enabled);
                });
                Assert.Equal(new[] { "Backup" }, captions);
                Assert.Equal("Before lunch", grid.Rows[0].Cells["Description"].Value);

                // This sale comes after the backup, so the restore should take it away.
                Sql("INSERT INTO Sales (SaleDate, TotalAmount, PaymentMethod, CashierName, ReceiptNumber) VALUES ('2026-12-10 13:00:00', 70, 'Cash', 'Mary', 'R-2')");
                Ui.Select(grid, "Description", "Before lunch");
                // Yes confirms the restore, and OK closes the completion message.
                captions = Ui.Answer(() => Ui.Click(form, "btnRestore_Click"), Ui.Reply(DialogResult.Yes), Ui.Reply(DialogResult.OK));
                Assert.Equal(new[] { "Confirm Restore", "Restore Complete" }, captions);
            }

            // Only R-1 remains, because the restore brought back the data as it was when the
            // backup was made, dropping R-2.
            Assert.Equal(new object[] { "R-1" }, DatabaseHelper.GetDataTable("SELECT ReceiptNumber FROM Sales").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
        }
    }
}
