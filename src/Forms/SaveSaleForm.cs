/*
 * Collects the customer name, notes and number of valid days for a quotation. The properties are
 * filled only when Save passes validation, so after Cancel they keep their defaults.
 */
using System;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// The customer, notes and validity of a quotation
    /// </summary>
    public class SaveSaleForm : Form
    {
        private TextBox txtCustomerName = null!;
        private TextBox txtNotes = null!;
        private NumericUpDown numExpiryDays = null!;
        private Button btnOK = null!;
        private Button btnCancel = null!;

        public string CustomerName { get; private set; } = string.Empty;
        public string Notes { get; private set; } = string.Empty;
        /// <summary>
        /// This default matches the spinner's starting value, and the spinner limits it to 1
        /// through 365.
        /// </summary>
        public int ExpiryDays { get; private set; } = 7;

        public SaveSaleForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the customer name is required, and whitespace alone counts as empty; notes may
            // be left blank.
            if (string.IsNullOrWhiteSpace(txtCustomerName.Text))
            {
                MessageBox.Show("Please enter the customer's name.", "Customer Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCustomerName.Focus();
                return;
            }

            CustomerName = txtCustomerName.Text.Trim();
            Notes = txtNotes.Text.Trim();
            // The spinner sets no decimal places here, so the cast keeps the whole number of days.
            ExpiryDays = (int)numExpiryDays.Value;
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
            txtCustomerName = FormStyle.Input(new TextBox(), 170, 80, 280);
            txtNotes = FormStyle.Input(new TextBox { Multiline = true, Height = 70 }, 170, 120, 280);
            numExpiryDays = FormStyle.Input(new NumericUpDown { Minimum = 1, Maximum = 365, Value = 7 }, 170, 205, 80);
            btnOK = FormStyle.Button("💾 Save", FormStyle.Green, btnOK_Click, 140, 255);
            btnCancel = FormStyle.Button("❌ Cancel", FormStyle.Grey, btnCancel_Click, 300, 255);

            Controls.AddRange(new Control[] {
                FormStyle.Label("Customer:", 30, 83), txtCustomerName,
                FormStyle.Label("Notes:", 30, 123), txtNotes,
                FormStyle.Label("Valid for (days):", 30, 208), numExpiryDays,
                btnOK, btnCancel, FormStyle.Header("📝 Save Quotation") });
            AcceptButton = btnOK;
            FormStyle.Dialog(this, "Save Quotation", 480, 310);
        }
    }
}
