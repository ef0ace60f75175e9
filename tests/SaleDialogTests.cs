/*
 * Tests the small dialogs used during a sale: payment, mobile provider, holding and loading held
 * sales, saving a quotation and opening a shift. Each test fills the controls and clicks the
 * handlers. It then checks the captions of the messages shown, the DialogResult, and the values
 * the dialog hands back.
 */
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    public class SaleDialogTests : DatabaseTest
    {
        [Fact]
        public void CashPayment_ShowsTheChangeAndRefusesTooLittleOrNothing()
        {
            var form = new PaymentForm(125.86m, "Cash");
            var received = Ui.Get<TextBox>(form, "txtReceived");

            received.Text = "100";
            // Too little cash shows no change, and OK refuses it with a message.
            Assert.Equal("Change: -", Ui.Get<Label>(form, "lblChange").Text);
            Assert.Equal(new[] { "Insufficient Amount" }, Ui.Answer(() => Ui.Click(form, "btnOK_Click")));
            received.Text = "";
            Assert.Equal(new[] { "Invalid Amount" }, Ui.Answer(() => Ui.Click(form, "btnOK_Click")));
            received.Text = "ten";
            Assert.Equal(new[] { "Invalid Amount" }, Ui.Answer(() => Ui.Click(form, "btnOK_Click")));
            // None of the refusals closed the dialog.
            Assert.Equal(DialogResult.None, form.DialogResult);

            received.Text = "150";
            // 150 - 125.86 = 24.14, shown as soon as the text changes.
            Assert.Equal("Change: ZMW 24.14", Ui.Get<Label>(form, "lblChange").Text);
            Ui.Click(form, "btnOK_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(150m, form.ReceivedAmount);
        }

        [Fact]
        public void OtherMethods_ReceiveTheTotal()
        {
            var form = new PaymentForm(80m, "Mobile (MTN)");
            // A non-cash method needs no amount typed, and OK takes the whole 80.
            Ui.Click(form, "btnOK_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(80m, form.ReceivedAmount);
        }

        [Fact]
        public void MobilePayment_NeedsAProvider()
        {
            var form = new MobilePaymentForm();
            Assert.Equal(new[] { "Provider Required" }, Ui.Answer(() => Ui.Click(form, "btnOK_Click")));
            // The second provider button is MTN.
            Ui.Get<RadioButton[]>(form, "rbProviders")[1].Checked = true;
            Ui.Click(form, "btnOK_Click");
            Assert.Equal("MTN", form.SelectedProvider);
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void HeldSales_AreNamedThenListedNewestFirstAndChosen()
        {
            var hold = new HoldSaleForm(false);
            Assert.Equal(new[] { "Name Required" }, Ui.Answer(() => Ui.Click(hold, "btnOK_Click")));
            // The spaces around the hold name are trimmed.
            Ui.Get<TextBox>(hold, "txtHoldName").Text = "  Table 5 ";
            Ui.Click(hold, "btnOK_Click");
            Assert.Equal("Table 5", hold.HoldName);

            bool emptyShown = false;
            // The list dialog is shown modally and the callback works on it. The captions come in
            // order: the Load Held Sale dialog, then the warning from OK with no held sale chosen.
            var captions = Ui.Answer(() => new HoldSaleForm(true).ShowDialog(), f =>
            {
                emptyShown = Ui.Get<Label>(f, "lblEmpty").Visible;
                Ui.Click(f, "btnOK_Click");
                Ui.Click(f, "btnCancel_Click");
            });
            Assert.True(emptyShown);
            Assert.Equal(new[] { "Load Held Sale", "Selection Required" }, captions);

            // Id 2 is the newer sale, so it leads the list, and row 1 is Id 1.
            Sql(@"INSERT INTO HeldSales (Id, HoldName, CashierName, CreatedAt, TotalAmount, TableNumber) VALUES
                  (1, 'Older', 'Mary', '2026-12-10 09:00:00', 20, ''), (2, 'Table 5', 'Mary', '2026-12-10 10:00:00', 45.5, 'T5')");
            var list = new HoldSaleForm(true);
            DialogResult result = DialogResult.None;
            Ui.Answer(() => result = list.ShowDialog(), f =>
            {
                var grid = Ui.Get<DataGridView>(f, "dgvHeldSales");
                Assert.Equal("Table 5", grid.Rows[0].Cells["Name"].Value);
                Assert.Equal("T5", grid.Rows[0].Cells["Table"].Value);
                Assert.False(Ui.Get<Label>(f, "lblEmpty").Visible);
                // Choosing the older row hands back Id 1.
                grid.CurrentCell = grid.Rows[1].Cells["Name"];
                Ui.Click(f, "btnOK_Click");
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(1, list.SelectedHeldSaleId);
        }

        [Fact]
        public void Quotation_NeedsACustomer()
        {
            var form = new SaveSaleForm();
            Assert.Equal(new[] { "Customer Required" }, Ui.Answer(() => Ui.Click(form, "btnOK_Click")));
            Ui.Get<TextBox>(form, "txtCustomerName").Text = "Chanda Mwila";
            Ui.Get<NumericUpDown>(form, "numExpiryDays").Value = 14;
            Ui.Click(form, "btnOK_Click");
            Assert.Equal("Chanda Mwila", form.CustomerName);
            Assert.Equal(14, form.ExpiryDays);
            // The expiry cannot go below one day.
            Assert.Equal(1m, Ui.Get<NumericUpDown>(form, "numExpiryDays").Minimum);
        }

        [Fact]
        public void OpenShift_InsertsTheShiftThatShiftManagerSees()
        {
            UserSession.Login(4, "joseph", "Joseph Tembo", "Cashier");
            var form = new OpenShiftForm(4, "Joseph Tembo");
            var balance = Ui.Get<TextBox>(form, "txtOpeningBalance");
            // A negative, empty or non-numeric balance is refused each time, and no shift is
            // opened.
            foreach (var wrong in new[] { "-1", "", "abc" })
            {
                balance.Text = wrong;
                Assert.Equal(new[] { "Invalid Amount" }, Ui.Answer(() => Ui.Click(form, "btnOpen_Click")));
            }
            Assert.Null(ShiftManager.CurrentShift);

            balance.Text = "250.50";
            Ui.Click(form, "btnOpen_Click");

            Assert.Equal(DialogResult.OK, form.DialogResult);
            var shift = ShiftManager.CurrentShift;
            // The shift opened through the form is the one ShiftManager reports as current.
            Assert.Equal(250.5m, shift.OpeningBalance);
            Assert.Equal("Joseph Tembo", shift.CashierName);
        }
    }
}
