/*
 * Lists the purchases dated within the chosen range, with their count and summed cost, and shows
 * the items of whichever purchase row is current. Changing either date reloads the list, and each
 * reload or change of selection reloads the lower items grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Purchases of a period (from PurchaseEntryForm and BulkImportForm) with the items of the selected one
    /// </summary>
    public class PurchaseReportForm : Form
    {
        private DateTimePicker dtpFrom = null!;
        private DateTimePicker dtpTo = null!;
        private DataGridView dgvPurchases = null!;
        private DataGridView dgvItems = null!;
        private Label lblTotal = null!;

        public PurchaseReportForm()
        {
            InitializeComponent();
            LoadPurchases();
        }

        private void LoadPurchases()
        {
            try
            {
                // Only the first ten characters of PurchaseDate, its date part, are compared, so
                // BETWEEN includes purchases made at any time on both the From day and the To day.
                var table = DatabaseHelper.GetDataTable(@"SELECT Id, Supplier, PurchaseDate AS Date, TotalCost AS [Total Cost], Status, Notes FROM Purchases
                                    WHERE substr(PurchaseDate, 1, 10) BETWEEN @From AND @To ORDER BY PurchaseDate DESC, Id DESC",
                    ("@From", dtpFrom.Value.ToString("yyyy-MM-dd")), ("@To", dtpTo.Value.ToString("yyyy-MM-dd")));
                dgvPurchases.DataSource = table;
                decimal total = table.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["Total Cost"]));
                lblTotal.Text = $"{table.Rows.Count} purchase(s) - Total: {CurrencyHelper.Format(total, true)}";
                // This is called directly as well as from SelectionChanged, so the items grid is
                // refreshed even when binding the new table raises no selection change.
                LoadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading purchases: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoadItems()
        {
            // With no current row, the query runs with Id 0.
            int purchaseId = dgvPurchases.CurrentRow?.DataBoundItem is DataRowView row ? Convert.ToInt32(row["Id"]) : 0;
            dgvItems.DataSource = DatabaseHelper.GetDataTable(@"SELECT ProductName AS Product, Quantity, UnitCost AS [Unit Cost], TotalCost AS Total
                                          FROM PurchaseItems WHERE PurchaseId = @Id", ("@Id", purchaseId));
        }

        private void InitializeComponent()
        {
            var today = DateTime.Today;
            dtpFrom = FormStyle.Input(new DateTimePicker { Format = DateTimePickerFormat.Short, Value = new DateTime(today.Year, today.Month, 1) }, 80, 75, 140);
            dtpTo = FormStyle.Input(new DateTimePicker { Format = DateTimePickerFormat.Short, Value = today }, 270, 75, 140);
            dtpFrom.ValueChanged += (s, e) => LoadPurchases();
            dtpTo.ValueChanged += (s, e) => LoadPurchases();
            dgvPurchases = FormStyle.Grid(20, 115, 860, 250, "Id");
            dgvPurchases.SelectionChanged += (s, e) => LoadItems();
            dgvItems = FormStyle.Grid(20, 400, 860, 150);
            lblTotal = FormStyle.Label("", 20, 570, 12F, FontStyle.Bold);

            Controls.AddRange(new Control[] {
                FormStyle.Label("From:", 20, 78), dtpFrom, FormStyle.Label("To:", 235, 78), dtpTo,
                dgvPurchases, FormStyle.Label("Items of the selected purchase", 20, 375, 10F, FontStyle.Bold), dgvItems, lblTotal,
                FormStyle.Button("❌ Close", FormStyle.Grey, (s, e) => Close(), 730, 565),
                FormStyle.Header("🚚 Purchase Report") });
            FormStyle.Dialog(this, "Purchase Report", 900, 620);
        }
    }
}
