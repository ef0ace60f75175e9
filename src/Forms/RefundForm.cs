/*
 * Looks up a past sale by receipt number, lists the sale lines that still have units left to
 * refund, and records a refund of the chosen quantities. The search button or the Enter key calls
 * LoadSale, which reads the Sales header and sums earlier refunds for that sale, then passes its
 * open connection to LoadSaleItems to fill the grid. The sale id, receipt number, original total
 * and item list are shared fields: LoadSale sets them and ClearForm resets them. Each grid row
 * carries its SaleItemForRefund in Tag, and both UpdateRefundTotal and btnProcessRefund_Click read
 * quantities and prices from that Tag. Processing writes the Refunds header, the RefundItems rows
 * and, when stock is restored, the Products stock updates and InventoryLog rows in a single
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// The form ends with DialogResult.OK only after a refund commits, and with Cancel when the
    /// Cancel button is used.
    /// </summary>
    public class RefundForm : Form
    {
        /// <summary>
        /// Null means no sale is loaded; btnProcessRefund_Click refuses to run while it is null.
        /// </summary>
        private int? currentSaleId = null;
        /// <summary>
        /// Written to the Refunds row and used in the inventory log reason text.
        /// </summary>
        private string currentReceiptNumber = "";
        /// <summary>
        /// TotalAmount of the loaded sale; LoadSale compares the sum of earlier refunds against it.
        /// </summary>
        private decimal originalTotal = 0;
        /// <summary>
        /// Holds the same objects stored in the grid rows' Tag; the totals are read through the
        /// Tag, not through this list.
        /// </summary>
        private List<SaleItemForRefund> saleItems = new List<SaleItemForRefund>();

        private System.ComponentModel.IContainer components = null;
        private Panel panelHeader;
        private Label lblTitle;
        private Panel panelMain;
        private GroupBox grpLookup;
        private TextBox txtReceiptNumber;
        private Button btnSearch;
        private Label lblSaleInfo;
        private GroupBox grpItems;
        private DataGridView dgvItems;
        private DataGridViewCheckBoxColumn colSelect;
        private DataGridViewTextBoxColumn colProductName;
        private DataGridViewTextBoxColumn colQuantity;
        private DataGridViewTextBoxColumn colUnitPrice;
        private DataGridViewTextBoxColumn colTotal;
        private DataGridViewTextBoxColumn colRefundQty;
        private GroupBox grpRefundDetails;
        private Label lblRefundTotal;
        private ComboBox cmbReason;
        private Label lblReason;
        private ComboBox cmbRefundMethod;
        private Label lblRefundMethod;
        private TextBox txtNotes;
        private Label lblNotes;
        private CheckBox chkRestoreStock;
        private Panel panelButtons;
        private Button btnProcessRefund;
        private Button btnCancel;

        /// <summary>
        /// Index 0 is selected in both combo boxes so SelectedItem is never null at confirmation
        /// time; processing stays disabled until LoadSaleItems finds refundable lines.
        /// </summary>
        public RefundForm()
        {
            InitializeComponent();
            
            cmbReason.SelectedIndex = 0;
            cmbRefundMethod.SelectedIndex = 0;
            btnProcessRefund.Enabled = false;
            
            // Touch adjustments are applied only when the helper reports a touch screen; the
            // layout from InitializeComponent is used unchanged otherwise.
            if (TouchScreenHelper.IsTouchScreen)
            {
                TouchScreenHelper.OptimizeForm(this);
                TouchScreenHelper.OptimizeDataGridView(dgvItems);
                TouchScreenHelper.OptimizeTextBox(txtReceiptNumber);
                TouchScreenHelper.OptimizeTextBox(txtNotes);
                TouchScreenHelper.OptimizeComboBox(cmbReason);
                TouchScreenHelper.OptimizeComboBox(cmbRefundMethod);
                TouchScreenHelper.OptimizeButton(btnSearch);
                TouchScreenHelper.OptimizeButton(btnProcessRefund);
                TouchScreenHelper.OptimizeButton(btnCancel);
            }
        }

        private void txtReceiptNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;   // Prevent the ding beep
                // The KeyPressEventArgs is passed as plain EventArgs, which works because
                // btnSearch_Click reads neither argument.
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Trimming means a receipt number made only of spaces is rejected here and never
            // reaches the query.
            string receiptNo = txtReceiptNumber.Text.Trim();
            if (string.IsNullOrEmpty(receiptNo))
            {
                MessageBox.Show("Please enter a receipt number.", "Search Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            LoadSale(receiptNo);
        }

        /// <summary>
        /// Runs the header lookup, the earlier-refund sum and the item load on one open connection.
        /// Any exception is shown in a message box and the method returns normally.
        /// </summary>
        private void LoadSale(string receiptNumber)
        {
            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();

                    // Load sale header
                    string saleQuery = @"SELECT Id, SaleDate, TotalAmount, PaymentMethod, CashierName 
                                         FROM Sales WHERE ReceiptNumber = @ReceiptNumber";
                    using (SQLiteCommand cmd = new SQLiteCommand(saleQuery, conn))
                    {
                        cmd.Parameters.AddWithValue("@ReceiptNumber", receiptNumber);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            // Only the first matching Sales row is used; further rows with the
                            // same receipt number are ignored.
                            if (reader.Read())
                            {
                                // The shared fields are set before the refund check, so the
                                // ClearForm calls below are what reset them when the sale cannot
                                // be refunded.
                                currentSaleId = Convert.ToInt32(reader["Id"]);
                                currentReceiptNumber = receiptNumber;
                                originalTotal = Convert.ToDecimal(reader["TotalAmount"]);
                                string saleDate = reader["SaleDate"].ToString() ?? "";
                                string cashier = reader["CashierName"]?.ToString() ?? "Unknown";

                                lblSaleInfo.ForeColor = Color.FromArgb(39, 174, 96);
                                lblSaleInfo.Text = $"✓ {saleDate} | {CurrencyHelper.Format(originalTotal, true)} | {cashier}";
                            }
                            else
                            {
                                MessageBox.Show("No sale found with receipt number: " + receiptNumber, 
                                    "Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Clearing removes any previously loaded sale, so its items cannot
                                // be refunded under a receipt number that was not found.
                                ClearForm();
                                return;
                            }
                        }
                    }
                    // Check if already refunded
                    string refundCheck = "SELECT SUM(RefundAmount) as TotalRefunded FROM Refunds WHERE OriginalSaleId = @SaleId";
                    decimal alreadyRefunded = 0;
                    using (SQLiteCommand cmd = new SQLiteCommand(refundCheck, conn))
                    {
                        cmd.Parameters.AddWithValue("@SaleId", currentSaleId);
                        object result = cmd.ExecuteScalar();
                        // SUM over no matching rows gives NULL, which arrives as DBNull, so a sale
                        // with no refunds keeps alreadyRefunded at 0.
                        if (result != DBNull.Value && result != null)
                        {
                            alreadyRefunded = Convert.ToDecimal(result);
                        }
                    }

                    // For example, a sale of 100 with refunds totalling 100 is rejected. With 40
                    // already refunded, it loads and the label gains a "Previously refunded" part.
                    if (alreadyRefunded >= originalTotal)
                    {
                        MessageBox.Show("This sale has already been fully refunded.", "Already Refunded", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ClearForm();
                        return;
                    }

                    if (alreadyRefunded > 0)
                    {
                        lblSaleInfo.Text += " | Previously refunded: " + CurrencyHelper.Format(alreadyRefunded, true);
                    }

                    // Load sale items with already refunded quantities
                    LoadSaleItems(conn);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading sale: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Expects currentSaleId to be set and conn to be open. The list and grid are emptied first
        /// so rows from an earlier search never mix with this one.
        /// </summary>
        private void LoadSaleItems(SQLiteConnection conn)
        {
            saleItems.Clear();
            dgvItems.Rows.Clear();

            // Get items with refund history
            string query = @"SELECT si.Id, si.ProductId, si.ProductName, si.Quantity, si.UnitPrice, si.CostPrice, si.TotalPrice,
                               COALESCE((SELECT SUM(ri.Quantity) FROM RefundItems ri 
                                         INNER JOIN Refunds r ON ri.RefundId = r.Id 
                                         WHERE r.OriginalSaleId = @SaleId AND ri.ProductId = si.ProductId), 0) as RefundedQty
                               FROM SaleItems si WHERE si.SaleId = @SaleId";

            // RefundedQty sums RefundItems quantities over every earlier refund of this sale for
            // the same ProductId, and COALESCE turns "no refunds" into 0.
            using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
            {
                cmd.Parameters.AddWithValue("@SaleId", currentSaleId);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int quantity = Convert.ToInt32(reader["Quantity"]);
                        int refundedQty = Convert.ToInt32(reader["RefundedQty"]);
                        // For example, 5 sold with 2 already refunded leaves 3; a line at 0 gets
                        // no grid row at all.
                        int availableQty = quantity - refundedQty;

                        if (availableQty > 0)
                        {
                            // A NULL ProductId or CostPrice becomes 0; ProductId 0 later makes
                            // processing skip the stock update for that line.
                            var item = new SaleItemForRefund
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                ProductId = reader["ProductId"] != DBNull.Value ? Convert.ToInt32(reader["ProductId"]) : 0,
                                ProductName = reader["ProductName"]?.ToString() ?? "",
                                OriginalQuantity = quantity,
                                AvailableQuantity = availableQty,
                                UnitPrice = Convert.ToDecimal(reader["UnitPrice"]),
                                CostPrice = reader["CostPrice"] != DBNull.Value ? Convert.ToDecimal(reader["CostPrice"]) : 0,
                                TotalPrice = Convert.ToDecimal(reader["TotalPrice"])
                            };
                            saleItems.Add(item);

                            // Values follow the column order. The "Qty Sold" and "Total" cells
                            // show the remaining quantity and its value, not the original sale
                            // figures. Refund Qty defaults to all remaining units, and the tick
                            // box starts false.
                            int rowIdx = dgvItems.Rows.Add(
                                false,
                                item.ProductName,
                                item.AvailableQuantity.ToString(),
                                CurrencyHelper.Format(item.UnitPrice, true),
                                CurrencyHelper.Format(item.UnitPrice * item.AvailableQuantity, true),
                                item.AvailableQuantity.ToString()
                            );
                            // The Tag links the row to its item, so grid rows can be read back
                            // without matching names or indexes.
                            dgvItems.Rows[rowIdx].Tag = item;
                        }
                    }
                }
            }

            // Process is enabled only when at least one line has units left to refund.
            if (saleItems.Count == 0)
            {
                MessageBox.Show("All items from this sale have already been refunded.", "No Items Available", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnProcessRefund.Enabled = false;
            }
            else
            {
                btnProcessRefund.Enabled = true;
            }

            // Every box starts unticked, so this resets the label to a zero refund.
            UpdateRefundTotal();
        }

        /// <summary>
        /// RowIndex is -1 for the header row, which has no item to total. The event fires when a
        /// Refund Qty edit ends and when a tick is committed by the CellContentClick handler.
        /// </summary>
        private void dgvItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                UpdateRefundTotal();
            }
        }

        /// <summary>
        /// Sums unit price times a clamped quantity over ticked rows. For example, with 3 available
        /// at 10 each: typing 5 counts as 3 for 30, typing -2 counts as 0, and non-numeric text
        /// leaves the row out.
        /// </summary>
        private void UpdateRefundTotal()
        {
            decimal total = 0;
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                // The null check comes before the unboxing cast to bool, which would throw on a
                // null cell value.
                if (row.Cells["colSelect"].Value != null && (bool)row.Cells["colSelect"].Value == true)
                {
                    var item = row.Tag as SaleItemForRefund;
                    if (item != null)
                    {
                        int refundQty = 0;
                        if (int.TryParse(row.Cells["colRefundQty"].Value?.ToString(), out refundQty))
                        {
                            refundQty = Math.Min(refundQty, item.AvailableQuantity);
                            refundQty = Math.Max(refundQty, 0);
                            total += item.UnitPrice * refundQty;
                        }
                    }
                }
            }
            lblRefundTotal.Text = $"Refund: {CurrencyHelper.Format(total, true)}";
        }

        /// <summary>
        /// Validates the state, gathers the ticked lines using the same clamping as the label,
        /// confirms with the user, then writes everything in one transaction.
        /// </summary>
        private void btnProcessRefund_Click(object sender, EventArgs e)
        {
            if (!currentSaleId.HasValue)
            {
                MessageBox.Show("Please search for a sale first.", "No Sale", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Both combo boxes are DropDownList with index 0 chosen in the constructor, so this
            // guard only trips if the selection has been cleared.
            if (cmbReason.SelectedIndex < 0)
            {
                MessageBox.Show("Please select a refund reason.", "Reason Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Collect selected items
            var refundItems = new List<RefundItemData>();
            decimal totalRefund = 0;

            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                if (row.Cells["colSelect"].Value != null && (bool)row.Cells["colSelect"].Value == true)
                {
                    var item = row.Tag as SaleItemForRefund;
                    if (item != null)
                    {
                        int refundQty = 0;
                        if (int.TryParse(row.Cells["colRefundQty"].Value?.ToString(), out refundQty))
                        {
                            // Quantities above the remaining units are cut down to the remaining
                            // units, the same cap UpdateRefundTotal applies.
                            refundQty = Math.Min(refundQty, item.AvailableQuantity);
                            if (refundQty <= 0) continue; // a ticked row with no quantity is left out, as the refund total leaves it out
                            
                            decimal itemTotal = item.UnitPrice * refundQty;
                            totalRefund += itemTotal;

                            refundItems.Add(new RefundItemData
                            {
                                ProductId = item.ProductId,
                                ProductName = item.ProductName,
                                Quantity = refundQty,
                                UnitPrice = item.UnitPrice,
                                CostPrice = item.CostPrice,
                                TotalRefund = itemTotal
                            });
                        }
                    }
                }
            }

            // Also reached when every ticked row has a non-numeric or non-positive quantity.
            if (refundItems.Count == 0)
            {
                MessageBox.Show("Please select at least one item to refund.", "No Items Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Confirmation
            DialogResult result = MessageBox.Show(
                $"Process refund of {CurrencyHelper.Format(totalRefund, true)} for {refundItems.Count} item(s)?\n\n" +
                $"Reason: {cmbReason.SelectedItem}\n" +
                $"Method: {cmbRefundMethod.SelectedItem}",
                "Confirm Refund",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            // Any answer other than Yes returns before the database is touched.
            if (result != DialogResult.Yes) return;

            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // If any statement throws, the inner catch rolls back and rethrows. The outer
                    // catch then shows the error and the form stays open with its data still
                    // loaded.
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            // Insert refund header
                            string refundQuery = @"INSERT INTO Refunds 
                                (OriginalSaleId, OriginalReceiptNumber, RefundDate, RefundAmount, RefundMethod, ProcessedBy, Reason, Notes)
                                VALUES (@SaleId, @Receipt, @Date, @Amount, @Method, @User, @Reason, @Notes)";
                            
                            using (SQLiteCommand cmd = new SQLiteCommand(refundQuery, conn, transaction))
                            {
                                cmd.Parameters.AddWithValue("@SaleId", currentSaleId);
                                cmd.Parameters.AddWithValue("@Receipt", currentReceiptNumber);
                                // The timestamp is stored as sortable text in local time.
                                cmd.Parameters.AddWithValue("@Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                cmd.Parameters.AddWithValue("@Amount", totalRefund);
                                // The fallbacks only apply if a selection is null; the constructor
                                // makes that unlikely.
                                cmd.Parameters.AddWithValue("@Method", cmbRefundMethod.SelectedItem?.ToString() ?? "Cash");
                                cmd.Parameters.AddWithValue("@User", UserSession.GetDisplayName());
                                cmd.Parameters.AddWithValue("@Reason", cmbReason.SelectedItem?.ToString() ?? "");
                                cmd.Parameters.AddWithValue("@Notes", txtNotes.Text.Trim());
                                cmd.ExecuteNonQuery();
                            }

                            // Get refund ID
                            long refundId;
                            // last_insert_rowid on this same connection returns the id of the
                            // Refunds row just inserted, so it must run before any other insert.
                            // SQLite returns it as a 64-bit integer, hence the cast to long.
                            using (SQLiteCommand cmd = new SQLiteCommand("SELECT last_insert_rowid()", conn, transaction))
                            {
                                refundId = (long)cmd.ExecuteScalar();
                            }

                            // Insert refund items and restore stock
                            string itemQuery = @"INSERT INTO RefundItems 
                                (RefundId, ProductId, ProductName, Quantity, UnitPrice, CostPrice, TotalRefund, RestoreToStock)
                                VALUES (@RefundId, @ProductId, @ProductName, @Qty, @Price, @Cost, @Total, @Restore)";

                            foreach (var item in refundItems)
                            {
                                // A new command is built for each item. RestoreToStock is taken
                                // from the checkbox, so it is the same for every line of the
                                // refund.
                                using (SQLiteCommand cmd = new SQLiteCommand(itemQuery, conn, transaction))
                                {
                                    cmd.Parameters.AddWithValue("@RefundId", refundId);
                                    cmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                                    cmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                                    cmd.Parameters.AddWithValue("@Qty", item.Quantity);
                                    cmd.Parameters.AddWithValue("@Price", item.UnitPrice);
                                    cmd.Parameters.AddWithValue("@Cost", item.CostPrice);
                                    cmd.Parameters.AddWithValue("@Total", item.TotalRefund);
                                    cmd.Parameters.AddWithValue("@Restore", chkRestoreStock.Checked ? 1 : 0);
                                    cmd.ExecuteNonQuery();
                                }

                                // Restore stock if checked
                                if (chkRestoreStock.Checked && item.ProductId > 0)
                                {
                                    // Update stock
                                    string stockQuery = "UPDATE Products SET Stock = Stock + @Qty WHERE Id = @ProductId";
                                    using (SQLiteCommand cmd = new SQLiteCommand(stockQuery, conn, transaction))
                                    {
                                        cmd.Parameters.AddWithValue("@Qty", item.Quantity);
                                        cmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                                        cmd.ExecuteNonQuery();
                                    }

                                    // Get new stock
                                    int newStock = 0;
                                    // Reading the stock back inside the transaction gives the
                                    // value after this update.
                                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT Stock FROM Products WHERE Id = @Id", conn, transaction))
                                    {
                                        cmd.Parameters.AddWithValue("@Id", item.ProductId);
                                        newStock = Convert.ToInt32(cmd.ExecuteScalar());
                                    }

                                    // Log adjustment
                                    string logQuery = @"INSERT INTO InventoryLog 
                                        (ProductId, ProductName, AdjustmentType, Quantity, OldStock, NewStock, Reason, UserId, UserName, AdjustmentDate)
                                        VALUES (@ProductId, @ProductName, 'Refund', @Quantity, @OldStock, @NewStock, @Reason, @UserId, @UserName, @Date)";
                                    
                                    using (SQLiteCommand cmd = new SQLiteCommand(logQuery, conn, transaction))
                                    {
                                        cmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                                        cmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                                        cmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                                        // The old stock is derived from the new one: stock 7 plus
                                        // 3 refunded reads back as 10, so 10 - 3 logs 7 as the old
                                        // stock.
                                        cmd.Parameters.AddWithValue("@OldStock", newStock - item.Quantity);
                                        cmd.Parameters.AddWithValue("@NewStock", newStock);
                                        cmd.Parameters.AddWithValue("@Reason", $"Refund for Receipt #{currentReceiptNumber}");
                                        cmd.Parameters.AddWithValue("@UserId", UserSession.UserId);
                                        cmd.Parameters.AddWithValue("@UserName", UserSession.GetDisplayName());
                                        cmd.Parameters.AddWithValue("@Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                            }

                            // The success message is shown only after the commit. An exception
                            // thrown by the message box itself would still reach the Rollback
                            // call.
                            transaction.Commit();

                            MessageBox.Show(
                                $"Refund processed successfully!\n\n" +
                                $"Amount: {CurrencyHelper.Format(totalRefund, true)}\n" +
                                $"Items: {refundItems.Count}\n" +
                                (chkRestoreStock.Checked ? "Stock has been restored." : "Stock was not restored."),
                                "Refund Complete",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                            // The caller receives OK only on this path; Close follows so the form
                            // ends right away.
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error processing refund: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel tells the caller that nothing was written by this form.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns the form to its no-sale state, with processing disabled. Used when a receipt is
        /// not found or the sale is already fully refunded.
        /// </summary>
        private void ClearForm()
        {
            currentSaleId = null;
            currentReceiptNumber = "";
            originalTotal = 0;
            saleItems.Clear();
            dgvItems.Rows.Clear();
            lblSaleInfo.Text = "No sale loaded";
            lblSaleInfo.ForeColor = Color.Gray;
            lblRefundTotal.Text = "Refund: K0.00";
            btnProcessRefund.Enabled = false;
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets Form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires every control. A lambda on CellContentClick commits a tick immediately,
        /// so CellValueChanged updates the total without leaving the cell. The combo box items
        /// defined here provide the index 0 that the constructor selects, and chkRestoreStock
        /// starts checked, so stock is restored unless the user unticks it.
        /// </summary>
        private void InitializeComponent()
        {
            panelHeader = new Panel();
            lblTitle = new Label();
            panelMain = new Panel();
            grpLookup = new GroupBox();
            txtReceiptNumber = new TextBox();
            btnSearch = new Button();
            lblSaleInfo = new Label();
            grpItems = new GroupBox();
            dgvItems = new DataGridView();
            colSelect = new DataGridViewCheckBoxColumn();
            colProductName = new DataGridViewTextBoxColumn();
            colQuantity = new DataGridViewTextBoxColumn();
            colUnitPrice = new DataGridViewTextBoxColumn();
            colTotal = new DataGridViewTextBoxColumn();
            colRefundQty = new DataGridViewTextBoxColumn();
            grpRefundDetails = new GroupBox();
            lblRefundTotal = new Label();
            cmbReason = new ComboBox();
            lblReason = new Label();
            cmbRefundMethod = new ComboBox();
            lblRefundMethod = new Label();
            txtNotes = new TextBox();
            lblNotes = new Label();
            chkRestoreStock = new CheckBox();
            panelButtons = new Panel();
            btnProcessRefund = new Button();
            btnCancel = new Button();
            panelHeader.SuspendLayout();
            panelMain.SuspendLayout();
            grpLookup.SuspendLayout();
            grpItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvItems).BeginInit();
            grpRefundDetails.SuspendLayout();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.FromArgb(155, 89, 182);
            panelHeader.Controls.Add(lblTitle);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(700, 60);
            panelHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(20, 15);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(200, 30);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "💰 Process Refund";
            // 
            // panelMain
            // 
            panelMain.BackColor = Color.FromArgb(248, 249, 250);
            panelMain.Controls.Add(grpRefundDetails);
            panelMain.Controls.Add(grpItems);
            panelMain.Controls.Add(grpLookup);
            panelMain.Controls.Add(panelButtons);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 60);
            panelMain.Name = "panelMain";
            panelMain.Padding = new Padding(15);
            panelMain.Size = new Size(700, 490);
            panelMain.TabIndex = 1;
            // 
            // grpLookup
            // 
            grpLookup.Controls.Add(txtReceiptNumber);
            grpLookup.Controls.Add(btnSearch);
            grpLookup.Controls.Add(lblSaleInfo);
            grpLookup.Dock = DockStyle.Top;
            grpLookup.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            grpLookup.Location = new Point(15, 15);
            grpLookup.Name = "grpLookup";
            grpLookup.Size = new Size(670, 80);
            grpLookup.TabIndex = 0;
            grpLookup.TabStop = false;
            grpLookup.Text = "🔍 Find Original Sale";
            // 
            // txtReceiptNumber
            // 
            txtReceiptNumber.Font = new Font("Segoe UI", 11F);
            txtReceiptNumber.Location = new Point(15, 30);
            txtReceiptNumber.Name = "txtReceiptNumber";
            txtReceiptNumber.SetPlaceholder("Enter Receipt Number...");
            txtReceiptNumber.Size = new Size(250, 27);
            txtReceiptNumber.TabIndex = 0;
            txtReceiptNumber.KeyPress += txtReceiptNumber_KeyPress;
            // 
            // btnSearch
            // 
            btnSearch.BackColor = Color.FromArgb(52, 152, 219);
            btnSearch.Cursor = Cursors.Hand;
            btnSearch.FlatAppearance.BorderSize = 0;
            btnSearch.FlatStyle = FlatStyle.Flat;
            btnSearch.Font = new Font("Segoe UI", 10F);
            btnSearch.ForeColor = Color.White;
            btnSearch.Location = new Point(275, 28);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(100, 32);
            btnSearch.TabIndex = 1;
            btnSearch.Text = "🔍 Search";
            btnSearch.UseVisualStyleBackColor = false;
            btnSearch.Click += btnSearch_Click;
            // 
            // lblSaleInfo
            // 
            lblSaleInfo.AutoSize = true;
            lblSaleInfo.Font = new Font("Segoe UI", 9F);
            lblSaleInfo.ForeColor = Color.Gray;
            lblSaleInfo.Location = new Point(390, 35);
            lblSaleInfo.Name = "lblSaleInfo";
            lblSaleInfo.Size = new Size(150, 15);
            lblSaleInfo.TabIndex = 2;
            lblSaleInfo.Text = "No sale loaded";
            // 
            // grpItems
            // 
            grpItems.Controls.Add(dgvItems);
            grpItems.Dock = DockStyle.Top;
            grpItems.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            grpItems.Location = new Point(15, 95);
            grpItems.Name = "grpItems";
            grpItems.Size = new Size(670, 200);
            grpItems.TabIndex = 1;
            grpItems.TabStop = false;
            grpItems.Text = "📦 Sale Items (Select items to refund)";
            // 
            // dgvItems
            // 
            dgvItems.AllowUserToAddRows = false;
            dgvItems.AllowUserToDeleteRows = false;
            dgvItems.BackgroundColor = Color.White;
            dgvItems.BorderStyle = BorderStyle.None;
            dgvItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvItems.Columns.AddRange(new DataGridViewColumn[] { colSelect, colProductName, colQuantity, colUnitPrice, colTotal, colRefundQty });
            dgvItems.Dock = DockStyle.Fill;
            dgvItems.Location = new Point(3, 22);
            dgvItems.Name = "dgvItems";
            dgvItems.RowHeadersVisible = false;
            dgvItems.RowTemplate.Height = 30;
            dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItems.Size = new Size(664, 175);
            dgvItems.TabIndex = 0;
            dgvItems.CellValueChanged += dgvItems_CellValueChanged;
            // a ticked box counts at once, not only when the cell is left
            dgvItems.CellContentClick += (s, e) => { if (e.ColumnIndex == colSelect.Index) dgvItems.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            // 
            // colSelect
            // 
            colSelect.HeaderText = "Refund";
            colSelect.Name = "colSelect";
            colSelect.Width = 60;
            // 
            // colProductName
            // 
            colProductName.HeaderText = "Product";
            colProductName.Name = "colProductName";
            colProductName.ReadOnly = true;
            colProductName.Width = 200;
            // 
            // colQuantity
            // 
            colQuantity.HeaderText = "Qty Sold";
            colQuantity.Name = "colQuantity";
            colQuantity.ReadOnly = true;
            colQuantity.Width = 80;
            // 
            // colUnitPrice
            // 
            colUnitPrice.HeaderText = "Unit Price";
            colUnitPrice.Name = "colUnitPrice";
            colUnitPrice.ReadOnly = true;
            colUnitPrice.Width = 100;
            // 
            // colTotal
            // 
            colTotal.HeaderText = "Total";
            colTotal.Name = "colTotal";
            colTotal.ReadOnly = true;
            colTotal.Width = 100;
            // 
            // colRefundQty
            // 
            colRefundQty.HeaderText = "Refund Qty";
            colRefundQty.Name = "colRefundQty";
            colRefundQty.Width = 90;
            // 
            // grpRefundDetails
            // 
            grpRefundDetails.Controls.Add(lblRefundTotal);
            grpRefundDetails.Controls.Add(cmbReason);
            grpRefundDetails.Controls.Add(lblReason);
            grpRefundDetails.Controls.Add(cmbRefundMethod);
            grpRefundDetails.Controls.Add(lblRefundMethod);
            grpRefundDetails.Controls.Add(txtNotes);
            grpRefundDetails.Controls.Add(lblNotes);
            grpRefundDetails.Controls.Add(chkRestoreStock);
            grpRefundDetails.Dock = DockStyle.Top;
            grpRefundDetails.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            grpRefundDetails.Location = new Point(15, 295);
            grpRefundDetails.Name = "grpRefundDetails";
            grpRefundDetails.Size = new Size(670, 130);
            grpRefundDetails.TabIndex = 2;
            grpRefundDetails.TabStop = false;
            grpRefundDetails.Text = "📝 Refund Details";
            // 
            // lblRefundTotal
            // 
            lblRefundTotal.AutoSize = true;
            lblRefundTotal.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            lblRefundTotal.ForeColor = Color.FromArgb(231, 76, 60);
            lblRefundTotal.Location = new Point(480, 85);
            lblRefundTotal.Name = "lblRefundTotal";
            lblRefundTotal.Size = new Size(150, 25);
            lblRefundTotal.TabIndex = 7;
            lblRefundTotal.Text = "Refund: K0.00";
            // 
            // cmbReason
            // 
            cmbReason.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbReason.Font = new Font("Segoe UI", 10F);
            cmbReason.FormattingEnabled = true;
            cmbReason.Items.AddRange(new object[] { "Customer Return", "Defective Product", "Wrong Item", "Overcharge", "Other" });
            cmbReason.Location = new Point(80, 30);
            cmbReason.Name = "cmbReason";
            cmbReason.Size = new Size(180, 25);
            cmbReason.TabIndex = 1;
            // 
            // lblReason
            // 
            lblReason.AutoSize = true;
            lblReason.Font = new Font("Segoe UI", 10F);
            lblReason.Location = new Point(15, 33);
            lblReason.Name = "lblReason";
            lblReason.Size = new Size(55, 19);
            lblReason.TabIndex = 0;
            lblReason.Text = "Reason:";
            // 
            // cmbRefundMethod
            // 
            cmbRefundMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRefundMethod.Font = new Font("Segoe UI", 10F);
            cmbRefundMethod.FormattingEnabled = true;
            cmbRefundMethod.Items.AddRange(new object[] { "Cash", "Card", "Mobile Money" });
            cmbRefundMethod.Location = new Point(360, 30);
            cmbRefundMethod.Name = "cmbRefundMethod";
            cmbRefundMethod.Size = new Size(150, 25);
            cmbRefundMethod.TabIndex = 3;
            // 
            // lblRefundMethod
            // 
            lblRefundMethod.AutoSize = true;
            lblRefundMethod.Font = new Font("Segoe UI", 10F);
            lblRefundMethod.Location = new Point(280, 33);
            lblRefundMethod.Name = "lblRefundMethod";
            lblRefundMethod.Size = new Size(58, 19);
            lblRefundMethod.TabIndex = 2;
            lblRefundMethod.Text = "Method:";
            // 
            // txtNotes
            // 
            txtNotes.Font = new Font("Segoe UI", 10F);
            txtNotes.Location = new Point(80, 65);
            txtNotes.Name = "txtNotes";
            txtNotes.SetPlaceholder("Optional notes...");
            txtNotes.Size = new Size(380, 25);
            txtNotes.TabIndex = 5;
            // 
            // lblNotes
            // 
            lblNotes.AutoSize = true;
            lblNotes.Font = new Font("Segoe UI", 10F);
            lblNotes.Location = new Point(15, 68);
            lblNotes.Name = "lblNotes";
            lblNotes.Size = new Size(46, 19);
            lblNotes.TabIndex = 4;
            lblNotes.Text = "Notes:";
            // 
            // chkRestoreStock
            // 
            chkRestoreStock.AutoSize = true;
            chkRestoreStock.Checked = true;
            chkRestoreStock.CheckState = CheckState.Checked;
            chkRestoreStock.Font = new Font("Segoe UI", 10F);
            chkRestoreStock.Location = new Point(80, 98);
            chkRestoreStock.Name = "chkRestoreStock";
            chkRestoreStock.Size = new Size(175, 23);
            chkRestoreStock.TabIndex = 6;
            chkRestoreStock.Text = "Restore items to inventory";
            chkRestoreStock.UseVisualStyleBackColor = true;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btnProcessRefund);
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(15, 430);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(670, 60);
            panelButtons.TabIndex = 3;
            // 
            // btnProcessRefund
            // 
            btnProcessRefund.BackColor = Color.FromArgb(155, 89, 182);
            btnProcessRefund.Cursor = Cursors.Hand;
            btnProcessRefund.FlatAppearance.BorderSize = 0;
            btnProcessRefund.FlatStyle = FlatStyle.Flat;
            btnProcessRefund.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            btnProcessRefund.ForeColor = Color.White;
            btnProcessRefund.Location = new Point(400, 10);
            btnProcessRefund.Name = "btnProcessRefund";
            btnProcessRefund.Size = new Size(180, 40);
            btnProcessRefund.TabIndex = 0;
            btnProcessRefund.Text = "💰 Process Refund";
            btnProcessRefund.UseVisualStyleBackColor = false;
            btnProcessRefund.Click += btnProcessRefund_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(149, 165, 166);
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Segoe UI", 11F);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(585, 10);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 40);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // RefundForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(248, 249, 250);
            ClientSize = new Size(700, 550);
            Controls.Add(panelMain);
            Controls.Add(panelHeader);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "RefundForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "DORVADEX POS - Process Refund";
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            panelMain.ResumeLayout(false);
            grpLookup.ResumeLayout(false);
            grpLookup.PerformLayout();
            grpItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvItems).EndInit();
            grpRefundDetails.ResumeLayout(false);
            grpRefundDetails.PerformLayout();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
