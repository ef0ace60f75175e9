/*
 * Tests the refund form against one seeded sale, receipt R-100, with three Chitenge at 20 and one
 * pair of Sandals at 35. Refund drives the form as a cashier would: it searches the receipt, ticks
 * rows, sets quantities and confirms the dialogs. The tests check the refund row, stock and
 * inventory log, the running total, the limits on repeated refunds, and the refusals.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    public class RefundFormTests : DatabaseTest
    {
        public RefundFormTests()
        {
            // The logged-in user id, 2, is what the inventory log row records.
            UserSession.Login(2, "mary", "Mary Banda", "Cashier");
            // Starting stocks of 10 and 4 are the figures the stock assertions count from.
            Sql("INSERT INTO Products (Id, Name, Price, CostPrice, Stock) VALUES (1, 'Chitenge', 20, 12, 10), (2, 'Sandals', 35, 20, 4)");
            Sql("INSERT INTO Sales (Id, SaleDate, TotalAmount, PaymentMethod, CashierName, ReceiptNumber) VALUES (1, '2026-12-01 10:00:00', 95, 'Cash', 'Mary Banda', 'R-100')");
            Sql(@"INSERT INTO SaleItems (SaleId, ProductId, ProductName, Quantity, UnitPrice, CostPrice, TotalPrice) VALUES
                  (1, 1, 'Chitenge', 3, 20, 12, 60), (1, 2, 'Sandals', 1, 35, 20, 35)");
        }

        /// <summary>Finds R-100, ticks the rows given as (row, quantity) and processes the refund</summary>
        private static RefundForm Refund(params (int Row, string Quantity)[] picks)
        {
            var form = new RefundForm();
            Ui.Get<TextBox>(form, "txtReceiptNumber").Text = "R-100";
            Ui.Click(form, "btnSearch_Click");
            var grid = Ui.Get<DataGridView>(form, "dgvItems");
            foreach (var pick in picks)
            {
                grid.Rows[pick.Row].Cells["colSelect"].Value = true;
                // Quantities are set as text, the way a user types them into the cell.
                grid.Rows[pick.Row].Cells["colRefundQty"].Value = pick.Quantity;
            }
            // The first reply confirms the refund, and the second closes the message that follows
            // it.
            Ui.Answer(() => Ui.Click(form, "btnProcessRefund_Click"), Ui.Reply(DialogResult.Yes), Ui.Reply(DialogResult.OK));
            return form;
        }

        [Fact]
        public void Refund_RestoresStockWithAnInventoryLogRow()
        {
            var form = Refund((0, "1"));

            Assert.Equal(DialogResult.OK, form.DialogResult);
            var refund = DatabaseHelper.GetDataTable("SELECT * FROM Refunds").Rows[0];
            // One Chitenge at 20 is refunded.
            Assert.Equal(20m, Convert.ToDecimal(refund["RefundAmount"]));
            Assert.Equal("R-100", refund["OriginalReceiptNumber"]);
            // The helper sets no reason or refund method, so these are the values the form uses
            // when they are left as they are.
            Assert.Equal("Customer Return", refund["Reason"]);
            Assert.Equal("Cash", refund["RefundMethod"]);
            // Stock goes from 10 to 11, and the log records both figures.
            Assert.Equal(11L, Scalar("SELECT Stock FROM Products WHERE Id = 1"));
            var log = DatabaseHelper.GetDataTable("SELECT * FROM InventoryLog").Rows[0];
            Assert.Equal("Refund", log["AdjustmentType"]);
            Assert.Equal(10L, log["OldStock"]);
            Assert.Equal(11L, log["NewStock"]);
            Assert.Equal(2L, log["UserId"]);
        }

        [Fact]
        public void TickingARow_CountsItInTheRefundTotalAtOnce()
        {
            // The form is shown so the grid lays out its cells and the display rectangle taken
            // below has real bounds.
            using (var form = Shown(new RefundForm()))
            {
                Ui.Get<TextBox>(form, "txtReceiptNumber").Text = "R-100";
                Ui.Click(form, "btnSearch_Click");
                var grid = Ui.Get<DataGridView>(form, "dgvItems");
                grid.CurrentCell = grid.Rows[1].Cells["colSelect"];
                var box = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, 1, false);
                var click = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
                // The checkbox cell is clicked through the grid's own protected mouse handlers, so
                // it toggles the way a user's click does instead of having its value set. The
                // total must then reflect the edit straight away.
                foreach (var handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                    typeof(DataGridView).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { click });
                // Row 1 is the Sandals, at 35.
                Assert.Equal("Refund: ZMW 35.00", Ui.Get<Label>(form, "lblRefundTotal").Text);
            }
        }

        [Fact]
        public void RepeatedRefunds_AreLimitedToWhatIsLeft()
        {
            Refund((0, "1"));

            var form = new RefundForm();
            Ui.Get<TextBox>(form, "txtReceiptNumber").Text = "R-100";
            Ui.Click(form, "btnSearch_Click");
            // After one of the three Chitenge is refunded, the grid offers the 2 that are left.
            Assert.Equal("2", Ui.Get<DataGridView>(form, "dgvItems").Rows[0].Cells["colQuantity"].Value);

            // Asking for 5 refunds only the 2 left. Stock goes from 11 to 13, and the refunds come
            // to 20 + 40 = 60 in all.
            Refund((0, "5"));
            Assert.Equal(13L, Scalar("SELECT Stock FROM Products WHERE Id = 1"));
            Assert.Equal(60m, Convert.ToDecimal(Scalar("SELECT SUM(RefundAmount) FROM Refunds")));

            // With the Chitenge fully refunded, row 0 is now the Sandals, whose stock goes from 4
            // to 5.
            Refund((0, "1"));
            Assert.Equal(5L, Scalar("SELECT Stock FROM Products WHERE Id = 2"));

            form = new RefundForm();
            Ui.Get<TextBox>(form, "txtReceiptNumber").Text = "R-100";
            // Once every item is refunded, searching the receipt only reports that it has been
            // refunded already.
            var captions = Ui.Answer(() => Ui.Click(form, "btnSearch_Click"));
            Assert.Equal(new[] { "Already Refunded" }, captions);
        }

        [Fact]
        public void Search_RefusesAnEmptyOrUnknownReceiptAndNoItemsChosen()
        {
            var form = new RefundForm();
            // Each refusal shows exactly one message box, identified by its caption.
            Assert.Equal(new[] { "Search Error" }, Ui.Answer(() => Ui.Click(form, "btnSearch_Click")));
            Ui.Get<TextBox>(form, "txtReceiptNumber").Text = "R-999";
            Assert.Equal(new[] { "Not Found" }, Ui.Answer(() => Ui.Click(form, "btnSearch_Click")));
            Ui.Get<TextBox>(form, "txtReceiptNumber").Text = "R-100";
            Ui.Click(form, "btnSearch_Click");
            Assert.Equal(new[] { "No Items Selected" }, Ui.Answer(() => Ui.Click(form, "btnProcessRefund_Click")));
            // a ticked row with no quantity is no item either
            var grid = Ui.Get<DataGridView>(form, "dgvItems");
            grid.Rows[0].Cells["colSelect"].Value = true;
            grid.Rows[0].Cells["colRefundQty"].Value = "0";
            Assert.Equal(new[] { "No Items Selected" }, Ui.Answer(() => Ui.Click(form, "btnProcessRefund_Click")));
            // None of the refused attempts wrote a refund row.
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM Refunds"));
        }
    }
}
