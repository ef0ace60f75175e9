/*
 * Records the start of a cashier's shift. The cashier types the cash counted in the drawer, and a
 * valid amount inserts a Shifts row with status Open, the cashier's id and name, the current time
 * and that opening balance. The dialog closes with OK only after the insert succeeds, so a caller
 * can treat OK as a shift that now exists.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Opens a cashier's shift with the cash counted in the drawer
    /// </summary>
    public class OpenShiftForm : Form
    {
        private readonly int cashierId;
        private readonly string cashierName;
        private TextBox txtOpeningBalance = null!;
        private Button btnOpen = null!;
        private Button btnCancel = null!;

        public OpenShiftForm(int cashierId, string cashierName)
        {
            this.cashierId = cashierId;
            this.cashierName = cashierName;
            InitializeComponent();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Parsing uses the invariant culture, so the decimal point is always '.' and thousands
            // separators are accepted: "1,250.50" gives 1250.50. Zero is allowed and a negative
            // amount is rejected.
            if (!decimal.TryParse(txtOpeningBalance.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal openingBalance) || openingBalance < 0)
            {
                MessageBox.Show("Please enter the opening cash in the drawer (0 or more).", "Invalid Amount", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtOpeningBalance.Focus();
                return;
            }

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(@"INSERT INTO Shifts (CashierId, CashierName, StartTime, OpeningBalance, Status) 
                                   VALUES (@CashierId, @CashierName, @StartTime, @OpeningBalance, 'Open')", conn))
                    {
                        cmd.Parameters.AddWithValue("@CashierId", cashierId);
                        cmd.Parameters.AddWithValue("@CashierName", cashierName);
                        // The time is stored as text in year-month-day hour:minute:second form,
                        // which lets the shift report order shifts by comparing StartTime as a
                        // string.
                        cmd.Parameters.AddWithValue("@StartTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.Parameters.AddWithValue("@OpeningBalance", openingBalance);
                        cmd.ExecuteNonQuery();
                    }
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with the typed amount, so the cashier can try
                // again.
                MessageBox.Show("Error opening shift: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            txtOpeningBalance = FormStyle.Input(new TextBox { TextAlign = HorizontalAlignment.Right, Text = "0.00" }, 30, 140, 340);
            btnOpen = FormStyle.Button("🔓 Open Shift", FormStyle.Green, btnOpen_Click, 30, 195, 165, 45);
            btnCancel = FormStyle.Button("❌ Cancel", FormStyle.Grey, btnCancel_Click, 205, 195, 165, 45);

            Controls.AddRange(new Control[] {
                FormStyle.Label("Cashier: " + cashierName, 30, 80),
                FormStyle.Label("Opening cash in drawer:", 30, 112),
                txtOpeningBalance, btnOpen, btnCancel, FormStyle.Header("🔓 Open Shift") });
            AcceptButton = btnOpen;
            FormStyle.Dialog(this, "Open Shift", 400, 260);
        }
    }
}
