/*
 * Drives the cashier and restaurant sale screens from start to finish against a fresh database.
 * Each test starts with Mary logged in as cashier, an open shift and three stocked products. It
 * then scans, clicks or double-clicks items, and pays, holds, loads or refunds through the forms'
 * private handlers. It checks the totals label, the captions of the modal windows that opened, and
 * the rows written. Ui.Answer answers each window in the order it opens. On-screen totals carry
 * 16% on top of the prices, as the asserted figures show, while held totals and refunds are stored
 * before tax.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    public class SaleScreenTests : DatabaseTest
    {
        public SaleScreenTests()
        {
            // The login id 2 matches the CashierId of the open shift inserted next, so that shift
            // is the current one and cash sales are added to it.
            UserSession.Login(2, "mary", "Mary Banda", "Cashier");
            Sql("INSERT INTO Shifts (CashierId, CashierName, StartTime, OpeningBalance, Status) VALUES (2, 'Mary Banda', '2026-01-01 08:00:00', 100, 'Open')");
            // Starting stock is 10 Bread, 5 Milk and 5 Rice, so each stock assertion below is a
            // drop or rise from these figures.
            Sql("INSERT INTO Products (Id, Name, Barcode, Price, CostPrice, Stock, Category) VALUES (1, 'Bread', '7001', 20, 14, 10, 'Bakery'), (2, 'Milk 1L', '7002', 15, 11, 5, 'Dairy'), (3, 'Rice 1kg', '7003', 30, 25, 5, 'Grocery')");
        }

        /// <summary>
        /// Puts the barcode in the box and sends Enter ('\r') to the box's KeyPress handler, which
        /// adds that product to the order.
        /// </summary>
        private static void Scan(CashierDashboardForm form, string barcode)
        {
            Ui.Get<TextBox>(form, "txtBarcode").Text = barcode;
            Ui.Call(form, "txtBarcode_KeyPress", null, new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// Builds the answer for the payment window: it types the amount received and presses OK,
        /// and Ui.Answer applies it to the first window a click opens.
        /// </summary>
        private static Action<Form> Pay(string received) => pay =>
        {
            Ui.Fill(pay, ("txtReceived", received));
            Ui.Click(pay, "btnOK_Click");
        };

        [Fact]
        public void RetailSale_ByBarcodeAndDoubleClick_IsStoredWithStockReducedThenRefunded()
        {
            using (var form = Shown(new CashierDashboardForm()))
            {
                Scan(form, "7001");
                var products = Ui.Get<DataGridView>(form, "dgvProducts");
                // Milk is found by its name rather than by a fixed index, because the grid's row
                // order comes from the form.
                int milk = products.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Name"].Value.Equals("Milk 1L")).Index;
                // A double-click on Milk's row adds it, so the order now holds Bread (20) and Milk
                // (15).
                Ui.Call(form, "dgvProducts_CellDoubleClick", products, new DataGridViewCellEventArgs(1, milk));
                // The prices sum to 35, and 35 × 1.16 = 40.60.
                Assert.Equal("Total: ZMW 40.60", Ui.Get<Label>(form, "lblTotal").Text);
                // The receipt text is built straight from the private method; 9.4 is the change
                // from 50 on a total of 40.60.
                Assert.Contains("Cashier: Mary Banda\n", (string)Ui.Call(form, "GenerateReceipt", "Cash", 50m, 9.4m, "R-1"));

                // The payment window gets Pay("50"), and the printer warning and the completion
                // message each get the default OK.
                var captions = Ui.Answer(() => Ui.Click(form, "btnCashPayment_Click"), Pay("50"));
                Assert.Equal(new[] { "Payment", "Printer Not Configured", "Payment Complete" }, captions);

                var sale = DatabaseHelper.GetDataTable("SELECT * FROM Sales").Rows[0];
                Assert.Equal(40.6m, Convert.ToDecimal(sale["TotalAmount"]));
                Assert.Equal("Cash", sale["PaymentMethod"]);
                Assert.Equal("Mary Banda", sale["CashierName"]);
                // There is one SaleItems row per product line, Bread and Milk, and none per unit.
                Assert.Equal(2L, Count("SELECT COUNT(*) FROM SaleItems WHERE SaleId = " + sale["Id"]));
                // The sale line keeps the product's cost price (14 for Bread) at the time of sale.
                Assert.Equal(14m, Convert.ToDecimal(Scalar("SELECT CostPrice FROM SaleItems WHERE ProductId = 1")));
                // Bread's stock drops from 10 to 9 and Milk's from 5 to 4.
                Assert.Equal(9L, Scalar("SELECT Stock FROM Products WHERE Id = 1"));
                Assert.Equal(4L, Scalar("SELECT Stock FROM Products WHERE Id = 2"));
                // A completed payment empties the order.
                Assert.Equal("Total: ZMW 0.00", Ui.Get<Label>(form, "lblTotal").Text);
                // The whole 40.60 counts towards the open shift's cash, because it was paid in
                // cash by that shift's cashier.
                Assert.Equal(40.6m, ShiftManager.GetTotalCashSalesForCurrentShift());

                // The answers are used in order: the lambda fills the refund window, Yes confirms
                // the refund, and OK closes the completion message.
                captions = Ui.Answer(() => Ui.Click(form, "btnRefund_Click"), refund =>
                {
                    Ui.Fill(refund, ("txtReceiptNumber", sale["ReceiptNumber"].ToString()));
                    Ui.Click(refund, "btnSearch_Click");
                    // Only the Bread line is ticked, so only Bread is refunded.
                    var row = Ui.Get<DataGridView>(refund, "dgvItems").Rows.Cast<DataGridViewRow>().First(r => r.Cells["colProductName"].Value.Equals("Bread"));
                    row.Cells["colSelect"].Value = true;
                    Ui.Click(refund, "btnProcessRefund_Click");
                }, Ui.Reply(DialogResult.Yes), Ui.Reply(DialogResult.OK));
                Assert.Equal(new[] { "DORVADEX POS - Process Refund", "Confirm Refund", "Refund Complete" }, captions);
                // The refund returns Bread's unit to stock (9 back to 10), and the stored refund
                // amount is its pre-tax price of 20.
                Assert.Equal(10L, Scalar("SELECT Stock FROM Products WHERE Id = 1"));
                Assert.Equal(20m, Convert.ToDecimal(Scalar("SELECT RefundAmount FROM Refunds")));

                // the order cleared while its last line was selected: the next product is its one line
                foreach (var barcode in new[] { "7001", "7002", "7003" }) Scan(form, barcode);
                // Rice, the last line added, is made the selected row before the order is cleared.
                Ui.Select(Ui.Get<DataGridView>(form, "dgvOrder"), "colItem", "Rice 1kg");
                Ui.Answer(() => Ui.Click(form, "btnClearOrder_Click"), Ui.Reply(DialogResult.Yes));
                // Scanning Milk after the clear opens no window at all.
                Assert.Empty(Ui.Answer(() => Scan(form, "7002")));
                Assert.Single(Ui.Get<DataGridView>(form, "dgvOrder").Rows.Cast<DataGridViewRow>());
                // Milk alone gives 15 × 1.16 = 17.40.
                Assert.Equal("Total: ZMW 17.40", Ui.Get<Label>(form, "lblTotal").Text);
            }
        }

        [Fact]
        public void RestaurantSale_WithATable_IsStoredForThatTable()
        {
            // The empty Category puts Samosa in the Uncategorized group on the menu.
            Sql("INSERT INTO Products (Id, Name, Price, Stock, Category) VALUES (4, 'Samosa', 8, 9, '')");
            using (var form = Shown(new RestaurantMenuForm()))
            {
                // The chosen table is stored as the sale's CustomerType, which is checked after
                // the form closes.
                Ui.Get<ComboBox>(form, "cmbTable").SelectedItem = "Table 3";
                var menu = Ui.Get<FlowLayoutPanel>(form, "pnlFoodItems");
                var uncategorized = menu.Controls.OfType<Button>().First(b => b.Text == "Uncategorized");
                uncategorized.PerformClick();
                Assert.Equal(new[] { "Samosa" }, menu.Controls.OfType<Panel>().Select(p => p.Controls.OfType<Label>().First().Text));
                // Opening a category replaces the category buttons with item panels, so the
                // clicked button has been disposed.
                Assert.True(uncategorized.IsDisposed);
                Ui.Get<Button>(form, "btnBackToCategories").PerformClick();
                menu.Controls.OfType<Button>().First(b => b.Text == "Bakery").PerformClick();
                var bread = menu.Controls.OfType<Panel>().First(p => p.Controls.OfType<Label>().Any(l => l.Text == "Bread"));
                Ui.ClickControl(bread);
                // Two clicks on Bread make one line of quantity 2, and 40 × 1.16 = 46.40.
                Ui.ClickControl(bread);
                Assert.Equal("Total: ZMW 46.40", Ui.Get<Label>(form, "lblTotal").Text);

                var captions = Ui.Answer(() => Ui.Click(form, "btnPayCash_Click"), Pay("50"));
                // The restaurant screen ends a payment with a window captioned Receipt, where the
                // cashier screen's is captioned Payment Complete.
                Assert.Equal(new[] { "Payment", "Printer Not Configured", "Receipt" }, captions);

                // the order cleared while its last line was selected: the next item is its one line
                Ui.Get<Button>(form, "btnAll").PerformClick();
                // Item panels are looked up again after All is pressed, because the panel list is
                // rebuilt.
                foreach (var name in new[] { "Bread", "Milk 1L", "Rice 1kg" }) Ui.ClickControl(Item(form, name));
                Ui.Select(Ui.Get<DataGridView>(form, "dgvOrder"), "colItem", "Rice 1kg");
                Ui.Answer(() => Ui.Click(form, "btnClear_Click"), Ui.Reply(DialogResult.Yes));
                Ui.ClickControl(Item(form, "Milk 1L"));
                Assert.Single(Ui.Get<DataGridView>(form, "dgvOrder").Rows.Cast<DataGridViewRow>());
                Assert.Equal("Total: ZMW 17.40", Ui.Get<Label>(form, "lblTotal").Text);
            }

            // Only the first sale was paid; the later order was cleared, so Rows[0] is the 46.40
            // table sale.
            var sale = DatabaseHelper.GetDataTable("SELECT * FROM Sales").Rows[0];
            Assert.Equal("Dine-in (Table 3)", sale["CustomerType"]);
            Assert.Equal(46.4m, Convert.ToDecimal(sale["TotalAmount"]));
            Assert.Equal(2L, Scalar("SELECT Quantity FROM SaleItems"));
            // Bread's stock drops from 10 by the quantity of 2 sold.
            Assert.Equal(8L, Scalar("SELECT Stock FROM Products WHERE Id = 1"));
        }

        /// <summary>Makes every insert into the table fail, as a full disk would</summary>
        private static void FailInserts(string table) =>
            Sql($"CREATE TRIGGER fail_{table} BEFORE INSERT ON {table} BEGIN SELECT RAISE(FAIL, 'disk full'); END");

        /// <summary>
        /// Answers the hold window with the name Mr Zulu and OK.
        /// </summary>
        private static readonly Action<Form> Hold = hold =>
        {
            Ui.Fill(hold, ("txtHoldName", "Mr Zulu"));
            Ui.Click(hold, "btnOK_Click");
        };

        [Fact]
        public void HeldSale_IsSavedAndLoadedBackAndSoldAtItsCost()
        {
            using (var form = Shown(new CashierDashboardForm()))
            {
                // Two scans of Milk make one line of quantity 2: 30 × 1.16 = 34.80.
                Scan(form, "7002");
                Scan(form, "7002");
                FailInserts("HeldSales");
                var captions = Ui.Answer(() => Ui.Click(form, "btnHoldSale_Click"), Hold);
                // With inserts failing, the hold is followed by a message with an empty caption,
                // and the order stays on screen.
                Assert.Equal(new[] { "Hold Sale", "" }, captions);
                Assert.Equal("Total: ZMW 34.80", Ui.Get<Label>(form, "lblTotal").Text);

                // With the trigger gone, the same hold succeeds and clears the order.
                Sql("DROP TRIGGER fail_HeldSales");
                captions = Ui.Answer(() => Ui.Click(form, "btnHoldSale_Click"), Hold);
                Assert.Equal(new[] { "Hold Sale", "Success" }, captions);
                Assert.Equal("Total: ZMW 0.00", Ui.Get<Label>(form, "lblTotal").Text);
                // The held total is stored before tax: 2 × 15 = 30.
                Assert.Equal(30m, Convert.ToDecimal(Scalar("SELECT TotalAmount FROM HeldSales WHERE HoldName = 'Mr Zulu'")));

                captions = Ui.Answer(() => Ui.Click(form, "btnLoadHeld_Click"), load => Ui.Click(load, "btnOK_Click"));
                Assert.Equal(new[] { "Load Held Sale" }, captions);
                // Loading the held sale restores the taxed total of 34.80 and deletes its held
                // row.
                Assert.Equal("Total: ZMW 34.80", Ui.Get<Label>(form, "lblTotal").Text);
                Assert.Equal(0L, Count("SELECT COUNT(*) FROM HeldSales"));

                Ui.Answer(() => Ui.Click(form, "btnCashPayment_Click"), Pay("40"));
                // The sold line carries Milk's cost price of 11, even after the order went through
                // the held sale.
                Assert.Equal(11m, Convert.ToDecimal(Scalar("SELECT CostPrice FROM SaleItems")));
            }
        }

        [Fact]
        public void FailedSaleWrites_KeepTheOrderAndReportNoSuccess()
        {
            // The trigger is set before either form opens, so every sale both screens try to store
            // fails.
            FailInserts("Sales");
            using (var form = Shown(new CashierDashboardForm()))
            {
                Scan(form, "7001");
                var captions = Ui.Answer(() => Ui.Click(form, "btnCashPayment_Click"), Pay("50"));
                Assert.Equal(new[] { "Payment", "Error" }, captions);
                // After the error the order stays on screen: 20 × 1.16 = 23.20.
                Assert.Equal("Total: ZMW 23.20", Ui.Get<Label>(form, "lblTotal").Text);
            }
            using (var form = Shown(new RestaurantMenuForm()))
            {
                Ui.Get<Button>(form, "btnAll").PerformClick();
                Ui.ClickControl(Item(form, "Bread"));
                var captions = Ui.Answer(() => Ui.Click(form, "btnPayCash_Click"), Pay("50"));
                Assert.Equal(new[] { "Payment", "Error" }, captions);
                Assert.Equal("Total: ZMW 23.20", Ui.Get<Label>(form, "lblTotal").Text);

                FailInserts("HeldSales");
                captions = Ui.Answer(() => Ui.Click(form, "btnHoldSale_Click"), Hold);
                // A failed hold keeps the order, just as a failed payment does.
                Assert.Equal(new[] { "Hold Sale", "" }, captions);
                Assert.Equal("Total: ZMW 23.20", Ui.Get<Label>(form, "lblTotal").Text);

                FailInserts("SavedSales");
                captions = Ui.Answer(() => Ui.Click(form, "btnSaveSale_Click"), save =>
                {
                    Ui.Fill(save, ("txtCustomerName", "Mrs Phiri"));
                    Ui.Click(save, "btnOK_Click");
                });
                // A failed quotation save shows a message with an empty caption after the save
                // window.
                Assert.Equal(new[] { "Save Quotation", "" }, captions);
            }
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM Sales"));
            // Neither failed sale stored a row or lowered Bread's stock of 10.
            Assert.Equal(10L, Scalar("SELECT Stock FROM Products WHERE Id = 1"));
        }

        [Fact]
        public void RestaurantHeldSale_IsSoldAtItsCost()
        {
            using (var form = Shown(new RestaurantMenuForm()))
            {
                Ui.Get<Button>(form, "btnAll").PerformClick();
                Ui.ClickControl(Item(form, "Milk 1L"));
                Ui.Answer(() => Ui.Click(form, "btnHoldSale_Click"), Hold);
                Ui.Answer(() => Ui.Click(form, "btnLoadHeld_Click"), load => Ui.Click(load, "btnOK_Click"));
                // The total is 17.40, so 20 received covers it.
                Ui.Answer(() => Ui.Click(form, "btnPayCash_Click"), Pay("20"));
            }
            Assert.Equal(11m, Convert.ToDecimal(Scalar("SELECT CostPrice FROM SaleItems")));
        }

        /// <summary>
        /// Finds the item panel whose label shows the name; First throws if the current menu view
        /// lacks it.
        /// </summary>
        private static Panel Item(RestaurantMenuForm form, string name) =>
            Ui.Get<FlowLayoutPanel>(form, "pnlFoodItems").Controls.OfType<Panel>().First(p => p.Controls.OfType<Label>().Any(l => l.Text == name));

        /// <summary>
        /// Reads the OrderItem bound to each order row; Single throws unless exactly one line has
        /// that product.
        /// </summary>
        private static int Quantity(Form form, string product) =>
            Ui.Get<DataGridView>(form, "dgvOrder").Rows.Cast<DataGridViewRow>().Select(r => (OrderItem)r.DataBoundItem).Single(i => i.ProductName == product).Quantity;

        [Fact]
        public void QuantityBox_ChangesTheSelectedRowOnlyAndOtherwiseCountsTheNextProduct()
        {
            using (var form = Shown(new CashierDashboardForm()))
            {
                var box = Ui.Get<TextBox>(form, "txtQuantity");
                var order = Ui.Get<DataGridView>(form, "dgvOrder");
                // With no row selected, the box sets the quantity of the next product added.
                box.Text = "2";
                Scan(form, "7001");
                Scan(form, "7002");
                Assert.Equal(2, Quantity(form, "Bread"));
                // Milk gets 1, so the box's 2 counted for Bread only.
                Assert.Equal(1, Quantity(form, "Milk 1L"));
                Ui.Select(order, "colItem", "Bread");
                box.Text = "3";
                Scan(form, "7002");
                // With Bread selected, typing 3 changes Bread's line at once, and the next scan of
                // Milk adds only 1 (1 + 1 = 2).
                Assert.Equal(3, Quantity(form, "Bread"));
                Assert.Equal(2, Quantity(form, "Milk 1L"));

                Ui.Select(order, "colItem", "Milk 1L");
                box.Text = "";
                box.Text += "1";
                box.Text += "2";
                // Each edit of the box rewrites the selected line, so typing "1" then "2" ends at
                // 12 and leaves Bread at 3.
                Assert.Equal(12, Quantity(form, "Milk 1L"));
                Assert.Equal(3, Quantity(form, "Bread"));
            }
            using (var form = Shown(new RestaurantMenuForm()))
            {
                Ui.Get<Button>(form, "btnAll").PerformClick();
                Ui.ClickControl(Item(form, "Bread"));
                Ui.Get<TextBox>(form, "txtQuantity").Text = "2";
                Ui.ClickControl(Item(form, "Milk 1L"));
                Ui.ClickControl(Item(form, "Bread"));
                Assert.Equal(2, Quantity(form, "Bread"));
                // The 2 typed after adding Bread goes to Milk, the next item, and the second Bread
                // click adds 1 to make 2.
                Assert.Equal(2, Quantity(form, "Milk 1L"));
            }
        }

        [Fact]
        public void KitchenTicket_OfAnAddHoldsThatItemOnly()
        {
            // A kitchen printer setting makes each menu add print a ticket, which PrintedText
            // captures.
            Sql("INSERT INTO Settings VALUES ('DefaultKitchenPrinter', 'ReceiptPDF')");
            using (var form = Shown(new RestaurantMenuForm()))
            {
                Ui.Get<Button>(form, "btnAll").PerformClick();
                Assert.Contains("1x Bread", ReceiptPrinterTests.PrintedText(() => Ui.ClickControl(Item(form, "Bread"))));
                string ticket = ReceiptPrinterTests.PrintedText(() => Ui.ClickControl(Item(form, "Milk 1L")));
                Assert.Contains("1x Milk 1L", ticket);
                // The second ticket lists only Milk; Bread, added earlier, is not on it.
                Assert.DoesNotContain("Bread", ticket);
            }
        }
    }
}
