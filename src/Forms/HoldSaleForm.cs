/*
 * One dialog with two modes, fixed when it is constructed. Hold mode asks for a name and returns
 * it in HoldName. Load mode lists the HeldSales rows and returns the chosen row's Id in
 * SelectedHeldSaleId. OK is reported only after the mode's check passes, and the caller reads the
 * property for the mode it asked for. Cancel reports DialogResult.Cancel and sets neither
 * property.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Puts the current order on hold under a name, or (load mode) picks a held order to bring back
    /// </summary>
    public class HoldSaleForm : Form
    {
        /// <summary>
        /// Assigned before InitializeComponent runs, because the controls added and the captions
        /// depend on it.
        /// </summary>
        private readonly bool loadMode;
        private TextBox txtHoldName = null!;
        private DataGridView dgvHeldSales = null!;
        private Label lblEmpty = null!;
        private Button btnOK = null!;
        private Button btnCancel = null!;

        public string HoldName { get; private set; } = string.Empty;
        public int SelectedHeldSaleId { get; private set; }

        public HoldSaleForm(bool loadMode)
        {
            this.loadMode = loadMode;
            InitializeComponent();
            if (loadMode) LoadHeldSales();
        }

        private void LoadHeldSales()
        {
            try
            {
                DataTable table = DatabaseHelper.GetDataTable(@"SELECT Id, HoldName AS Name, CashierName AS Cashier, CreatedAt AS Time, 
                                   TotalAmount AS Total, TableNumber AS [Table] FROM HeldSales ORDER BY CreatedAt DESC, Id DESC");
                dgvHeldSales.DataSource = table;
                // The empty-list label is shown over the grid when no sale is on hold.
                lblEmpty.Visible = table.Rows.Count == 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading held sales: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (loadMode)
            {
                // CurrentRow is null when the list is empty, so OK cannot return an Id that does
                // not exist.
                if (dgvHeldSales.CurrentRow == null)
                {
                    MessageBox.Show("Please select a held sale.", "Selection Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Id is read from the grid's hidden column, which still holds the value.
                SelectedHeldSaleId = Convert.ToInt32(dgvHeldSales.CurrentRow.Cells["Id"].Value);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(txtHoldName.Text))
                {
                    MessageBox.Show("Please enter a name for the order on hold.", "Name Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHoldName.Focus();
                    return;
                }
                HoldName = txtHoldName.Text.Trim();
            }

            // The caller sees OK only on this path, after the selected Id or the trimmed name is
            // stored.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Only the current mode's controls are added to the form. Double-clicking a data row, but
        /// not the header (row index −1), acts like the Load or Hold button.
        /// </summary>
        private void InitializeComponent()
        {
            txtHoldName = FormStyle.Input(new TextBox(), 30, 105, 490);
            dgvHeldSales = FormStyle.Grid(20, 75, 510, 240, "Id");
            dgvHeldSales.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnOK.PerformClick(); };
            lblEmpty = FormStyle.Label("No sale is on hold.", 30, 120, 12F);
            btnOK = FormStyle.Button(loadMode ? "📂 Load" : "⏸ Hold", FormStyle.Green, btnOK_Click, 220, 330);
            btnCancel = FormStyle.Button("❌ Cancel", FormStyle.Grey, btnCancel_Click, 380, 330);

            if (loadMode)
                Controls.AddRange(new Control[] { lblEmpty, dgvHeldSales });
            else
                Controls.AddRange(new Control[] { FormStyle.Label("Name for this order (customer, table…):", 30, 78), txtHoldName });
            lblEmpty.BringToFront();
            Controls.AddRange(new Control[] { btnOK, btnCancel, FormStyle.Header(loadMode ? "📂 Held Sales" : "⏸ Hold Sale") });
            AcceptButton = btnOK;
            FormStyle.Dialog(this, loadMode ? "Load Held Sale" : "Hold Sale", 550, 385);
        }
    }
}
