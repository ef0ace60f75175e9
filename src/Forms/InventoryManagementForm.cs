/*
 * Shows every product with a stock status and the InventoryLog history, and applies manual stock
 * adjustments. An adjustment re-reads the product's stock, updates it and writes a log row in one
 * transaction on one connection, then both grids reload. The Status text computed in SQL drives
 * the row colours in CellFormatting. The selection handler shows the chosen product's name and
 * stock above the adjustment fields.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace Point_of_sale
{
    public class InventoryManagementForm : Form
    {
        private DataGridView dgvProducts = null!;
        private DataGridView dgvLog = null!;
        private NumericUpDown numQuantity = null!;
        private TextBox txtReason = null!;
        private Label lblSelected = null!;

        public InventoryManagementForm()
        {
            InitializeComponent();
            LoadInventory();
        }

        private void LoadInventory()
        {
            // Status rule in SQL: stock 0 is Out of Stock, 1 to 9 is Low Stock, and any other
            // value is OK.
            try
            {
                // Low and out of stock as the admin dashboard counts them
                dgvProducts.DataSource = DatabaseHelper.GetDataTable(@"SELECT Id, Name, Barcode, Category, Stock,
                    CASE WHEN Stock = 0 THEN 'Out of Stock' WHEN Stock > 0 AND Stock < 10 THEN 'Low Stock' ELSE 'OK' END AS Status
                    FROM Products ORDER BY Name");
                // Adjustment dates are stored to the second, so Id breaks ties between entries
                // made in the same second, newest first.
                dgvLog.DataSource = DatabaseHelper.GetDataTable(@"SELECT AdjustmentDate AS Date, ProductName AS Product, AdjustmentType AS Type,
                    Quantity, OldStock AS [Old], NewStock AS [New], Reason, UserName AS [User] FROM InventoryLog ORDER BY AdjustmentDate DESC, Id DESC");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading inventory: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs for every painted cell and colours the whole row's text by Status. Example: stock 7
        /// is Low Stock and shows orange, stock 0 shows red.
        /// </summary>
        private void dgvProducts_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!(dgvProducts.Rows[e.RowIndex].DataBoundItem is DataRowView row)) return;
            string status = row["Status"].ToString();
            e.CellStyle.ForeColor = status == "Out of Stock" ? FormStyle.Red : status == "Low Stock" ? FormStyle.Orange : Color.Black;
        }

        /// <summary>
        /// Refreshes the summary label whenever the current row changes, or resets it when there is
        /// none.
        /// </summary>
        private void dgvProducts_SelectionChanged(object sender, EventArgs e)
        {
            lblSelected.Text = dgvProducts.CurrentRow?.DataBoundItem is DataRowView row
                ? $"{row["Name"]} (in stock: {row["Stock"]})" : "No product selected";
        }

        private void btnAdjust_Click(object sender, EventArgs e)
        {
            if (!(dgvProducts.CurrentRow?.DataBoundItem is DataRowView row))
            {
                MessageBox.Show("Please select a product.", "No Product Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A positive quantity adds stock and a negative one removes it. Zero is refused
            // because it would log an adjustment that changes nothing.
            int quantity = (int)numQuantity.Value;
            if (quantity == 0)
            {
                MessageBox.Show("Please enter the quantity to add (positive) or remove (negative).", "Invalid Quantity", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtReason.Text))
            {
                MessageBox.Show("Please enter the reason for the adjustment.", "Reason Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the Id is taken from the grid. Stock is re-read inside the transaction, so the
            // change is applied to the stored value even if the grid shows an older one.
            int productId = Convert.ToInt32(row["Id"]);
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var transaction = conn.BeginTransaction())
                    {
                        int oldStock;
                        string productName;
                        using (var cmd = new SQLiteCommand("SELECT Stock, Name FROM Products WHERE Id = @Id", conn, transaction))
                        {
                            cmd.Parameters.AddWithValue("@Id", productId);
                            using (var reader = cmd.ExecuteReader())
                            {
                                reader.Read();
                                oldStock = Convert.ToInt32(reader["Stock"]);
                                productName = reader["Name"].ToString();
                            }
                        }

                        // Example: stock 5 with quantity −8 gives −3, which is refused with "Only
                        // 5 in stock". Nothing has been written yet, and returning disposes the
                        // transaction without a commit.
                        int newStock = oldStock + quantity;
                        if (newStock < 0)
                        {
                            MessageBox.Show($"Only {oldStock} in stock: stock cannot go below 0.", "Invalid Quantity", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The stock update and the log insert share the transaction, so either
                        // both are saved or neither is.
                        using (var cmd = new SQLiteCommand("UPDATE Products SET Stock = @Stock WHERE Id = @Id", conn, transaction))
                        {
                            cmd.Parameters.AddWithValue("@Stock", newStock);
                            cmd.Parameters.AddWithValue("@Id", productId);
                            cmd.ExecuteNonQuery();
                        }

                        using (var cmd = new SQLiteCommand(@"INSERT INTO InventoryLog 
                            (ProductId, ProductName, AdjustmentType, Quantity, OldStock, NewStock, Reason, UserId, UserName, AdjustmentDate)
                            VALUES (@ProductId, @ProductName, 'Adjustment', @Quantity, @OldStock, @NewStock, @Reason, @UserId, @UserName, @Date)", conn, transaction))
                        {
                            cmd.Parameters.AddWithValue("@ProductId", productId);
                            cmd.Parameters.AddWithValue("@ProductName", productName);
                            cmd.Parameters.AddWithValue("@Quantity", quantity);
                            cmd.Parameters.AddWithValue("@OldStock", oldStock);
                            cmd.Parameters.AddWithValue("@NewStock", newStock);
                            cmd.Parameters.AddWithValue("@Reason", txtReason.Text.Trim());
                            // The log records the id and display name of the user signed in
                            // through UserSession.
                            cmd.Parameters.AddWithValue("@UserId", UserSession.UserId);
                            cmd.Parameters.AddWithValue("@UserName", UserSession.GetDisplayName());
                            cmd.Parameters.AddWithValue("@Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            cmd.ExecuteNonQuery();
                        }

                        // Nothing is kept until this commit. An exception before it skips the
                        // commit, and the catch shows the message.
                        transaction.Commit();
                    }
                }

                // The inputs reset only after a successful commit. After an error they keep their
                // values for another try.
                numQuantity.Value = 0;
                txtReason.Clear();
                LoadInventory();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error adjusting stock: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The quantity spinner allows −100000 to 100000. The Id column is hidden from view but
        /// stays in each row, where the handlers read it.
        /// </summary>
        private void InitializeComponent()
        {
            dgvProducts = FormStyle.Grid(20, 75, 560, 300, "Id");
            dgvProducts.CellFormatting += dgvProducts_CellFormatting;
            dgvProducts.SelectionChanged += dgvProducts_SelectionChanged;
            dgvLog = FormStyle.Grid(20, 410, 900, 200);
            lblSelected = FormStyle.Label("No product selected", 600, 80, 11F, FontStyle.Bold);
            numQuantity = FormStyle.Input(new NumericUpDown { Minimum = -100000, Maximum = 100000 }, 700, 120, 100);
            txtReason = FormStyle.Input(new TextBox(), 700, 160, 220);

            Controls.AddRange(new Control[] {
                dgvProducts, lblSelected,
                FormStyle.Label("Quantity (+/−):", 600, 123), numQuantity,
                FormStyle.Label("Reason:", 600, 163), txtReason,
                FormStyle.Button("✔ Adjust Stock", FormStyle.Green, btnAdjust_Click, 700, 205, 220),
                FormStyle.Label("Adjustment log (newest first)", 20, 385, 10F, FontStyle.Bold), dgvLog,
                FormStyle.Button("❌ Close", FormStyle.Grey, (s, e) => Close(), 770, 625),
                FormStyle.Header("📊 Inventory") });
            FormStyle.Dialog(this, "Inventory Management", 940, 680);
        }
    }
}
