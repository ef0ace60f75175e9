/*
 * Collects payment for an amount due. For cash, the cashier types the amount received and the
 * change is recalculated on every edit. For any other method, the box is filled with the amount
 * due and locked, so the payment equals the total. On OK the accepted amount is exposed through
 * ReceivedAmount, which the caller reads after a DialogResult of OK.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Point_of_sale
{
    public class PaymentForm : Form
    {
        private Label lblMethod = null!;
        private Label lblAmountDue = null!;
        private TextBox txtReceived = null!;
        private Label lblChange = null!;
        private Button btnOK = null!;
        private Button btnCancel = null!;

        private readonly decimal totalAmount;
        private readonly bool isCash;

        public decimal ReceivedAmount { get; private set; }

        public PaymentForm(decimal totalAmount, string paymentMethod)
        {
            this.totalAmount = totalAmount;
            // Only the exact string "Cash" counts as cash; every other method takes the locked,
            // exact-amount path.
            isCash = paymentMethod == "Cash";
            InitializeComponent();

            lblMethod.Text = "Payment Method: " + paymentMethod;
            lblAmountDue.Text = "Amount Due: " + CurrencyHelper.Format(totalAmount, true);
            if (isCash)
            {
                // The box starts empty and no TextChanged has fired yet, so the change is computed
                // once here; it shows "-" in red until enough is entered.
                UpdateChange();
            }
            else
            {
                txtReceived.Text = CurrencyHelper.Format(totalAmount, false);
                txtReceived.ReadOnly = true;
                lblChange.Visible = false;
            }
        }

        private bool TryGetReceived(out decimal received)
        {
            return decimal.TryParse(txtReceived.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out received);
        }

        private void UpdateChange()
        {
            // Change appears only when the text parses and covers the total. For example, 45.50
            // due with 50 received shows 4.50, while unparsable or short input shows "-" in red.
            bool enough = TryGetReceived(out decimal received) && received >= totalAmount;
            lblChange.Text = "Change: " + (enough ? CurrencyHelper.Format(received - totalAmount, true) : "-");
            lblChange.ForeColor = enough ? Color.FromArgb(39, 174, 96) : FormStyle.Red;
        }

        private void txtReceived_TextChanged(object sender, EventArgs e)
        {
            if (isCash) UpdateChange();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Non-cash payments skip parsing and keep the total, so the shortfall check below can
            // only stop a cash payment.
            decimal received = totalAmount;
            if (isCash && !TryGetReceived(out received))
            {
                MessageBox.Show("Please enter the amount received.", "Invalid Amount", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtReceived.Focus();
                return;
            }
            if (received < totalAmount)
            {
                MessageBox.Show("The amount received is less than the amount due.", "Insufficient Amount", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtReceived.Focus();
                return;
            }

            ReceivedAmount = received;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            lblMethod = FormStyle.Label("", 30, 80);
            lblAmountDue = FormStyle.Label("", 30, 110, 14F, FontStyle.Bold);
            txtReceived = FormStyle.Input(new TextBox { TextAlign = HorizontalAlignment.Right }, 30, 185, 340);
            txtReceived.Font = new Font("Segoe UI", 14F);
            txtReceived.TextChanged += txtReceived_TextChanged;
            lblChange = FormStyle.Label("", 30, 230, 14F, FontStyle.Bold);
            btnOK = FormStyle.Button("✔ Complete", FormStyle.Green, btnOK_Click, 30, 280, 165, 45);
            btnCancel = FormStyle.Button("❌ Cancel", FormStyle.Grey, btnCancel_Click, 205, 280, 165, 45);

            Controls.AddRange(new Control[] { lblMethod, lblAmountDue, FormStyle.Label("Amount Received:", 30, 160), txtReceived, lblChange, btnOK, btnCancel,
                FormStyle.Header("💳 Payment") });
            AcceptButton = btnOK;
            FormStyle.Dialog(this, "Payment", 400, 345);
        }
    }
}
