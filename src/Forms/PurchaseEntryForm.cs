/*
 * Records a stock purchase from a supplier in a Windows Forms dialog. Products are read from the
 * Products table into a drop-down, and the user builds a batch of lines in memory in the cart
 * list. Save writes that whole batch in one SQLite transaction: a Purchases header, then for each
 * line a PurchaseItems row, a stock and cost update, and an InventoryLog entry. btnAddItem_Click
 * changes cart, RefreshGrid shows it, and btnSave_Click reads it, so cart is the state these
 * methods share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SQLite;

namespace Point_of_sale
{
    public class PurchaseEntryForm : Form
    {
        private System.ComponentModel.IContainer components = null!;

        private Panel panelHeader = null!;
        private Label lblTitle = null!;
        private Panel panelMain = null!;

        private Label lblSupplier = null!;
        private TextBox txtSupplier = null!;
        private Label lblProduct = null!;
        private ComboBox cmbProducts = null!;
        private Label lblQuantity = null!;
        private NumericUpDown numQuantity = null!;
        private Label lblCost = null!;
        private TextBox txtUnitCost = null!;
        private Button btnAddItem = null!;
        private DataGridView dgvItems = null!;
        private Label lblNotes = null!;
        private TextBox txtNotes = null!;

        private Panel panelFooter = null!;
        private Label lblTotal = null!;
        private Button btnSave = null!;
        private Button btnCancel = null!;

        /// <summary>
        /// The batch being built. Nothing here reaches the database until Save, and each line has a
        /// distinct pair of ProductId and UnitCost.
        /// </summary>
        private List<PurchaseItemEntry> cart = new();
        /// <summary>
        /// Filled once by LoadProducts and used as the drop-down's data source, so the products
        /// shown are fixed for the life of the form.
        /// </summary>
        private List<Product> allProducts = new();

        public PurchaseEntryForm()
        {
            // Must run first, because LoadProducts and SetupGrid use controls that
            // InitializeComponent creates.
            InitializeComponent();
            LoadProducts();
            SetupGrid();
        }

        private void LoadProducts()
        {
            try
            {
                // If a row's Id, CostPrice or Price fails to convert, the exception skips the
                // binding below and the drop-down stays empty. Only a message box reports it.
                DataTable dt = DatabaseHelper.GetDataTable("SELECT * FROM Products ORDER BY Name");
                foreach (DataRow row in dt.Rows)
                {
                    allProducts.Add(new Product
                    {
                        Id = Convert.ToInt32(row["Id"]),
                        Name = row["Name"]?.ToString() ?? "Unknown",
                        CostPrice = Convert.ToDecimal(row["CostPrice"]),
                        Price = Convert.ToDecimal(row["Price"])
                    });
                }
                cmbProducts.DataSource = allProducts;
                cmbProducts.DisplayMember = "Name";
                cmbProducts.ValueMember = "Id";
                // Starts with no product selected, so Add does nothing until the user picks one.
                cmbProducts.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading products: " + ex.Message);
            }
        }

        private void SetupGrid()
        {
            // Only these four columns are shown. Each binds by DataPropertyName to a
            // PurchaseItemEntry property, and Total is the computed one.
            dgvItems.AutoGenerateColumns = false;
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ProductName", HeaderText = "Product", Name = "ProductName" });
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Quantity", HeaderText = "Qty", Name = "Quantity" });
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "UnitCost", HeaderText = "Unit Cost", Name = "UnitCost" });
            dgvItems.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Total", HeaderText = "Total", Name = "Total" });

            dgvItems.Columns["UnitCost"]!.DefaultCellStyle.Format = "N2";
            dgvItems.Columns["Total"]!.DefaultCellStyle.Format = "N2";
        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            // With no product chosen, the click is ignored without any message.
            if (cmbProducts.SelectedItem is not Product prod) return;

            // A cost of zero is accepted. Parsing uses the current culture's number format.
            if (!decimal.TryParse(txtUnitCost.Text, out decimal unitCost) || unitCost < 0)
            {
                MessageBox.Show("Please enter a valid cost price.");
                return;
            }

            // numQuantity's Minimum and Maximum limit this to 1 through 10000.
            int qty = (int)numQuantity.Value;
            // Lines merge only when both product and cost match. For example, product 5 at 2.50
            // with qty 3, then qty 4, gives one line of qty 7. The same product at 2.75 becomes a
            // second line.
            var existing = cart.FirstOrDefault(i => i.ProductId == prod.Id && i.UnitCost == unitCost);
            if (existing != null)
            {
                existing.Quantity += qty;
            }
            else
            {
                cart.Add(new PurchaseItemEntry
                {
                    ProductId = prod.Id,
                    ProductName = prod.Name,
                    Quantity = qty,
                    UnitCost = unitCost
                });
            }

            RefreshGrid();
        }

        private void RefreshGrid()
        {
            // Clearing the source first makes the grid re-read the list. Assigning the same List
            // instance again would not show new rows or changed quantities.
            dgvItems.DataSource = null;
            dgvItems.DataSource = cart;
            // Lines of 7 × 2.50 and 2 × 4.00 give a total of 25.50.
            decimal total = cart.Sum(i => i.Total);
            lblTotal.Text = "Total Amount: " + CurrencyHelper.Format(total, true);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cart.Count == 0)
            {
                MessageBox.Show("Please add at least one item.");
                return;
            }

            if (string.IsNullOrWhiteSpace(txtSupplier.Text))
            {
                MessageBox.Show("Please enter supplier name.");
                return;
            }

            try
            {
                using var conn = DatabaseHelper.GetConnection();
                conn.Open();
                using var transaction = conn.BeginTransaction();
                try
                {
                    // Worked out from the same Total property that the grid shows, so the header
                    // total matches the sum of the item rows.
                    decimal totalCost = cart.Sum(i => i.Total);

                    // Insert purchase record
                    string purchaseSql = @"INSERT INTO Purchases 
                        (Supplier, PurchaseDate, TotalCost, Status, Notes) 
                        VALUES (@Supplier, @Date, @Total, 'Completed', @Notes);
                        SELECT last_insert_rowid();";

                    long purchaseId;
                    using (var cmd = new SQLiteCommand(purchaseSql, conn, transaction))
                    {
                        cmd.Parameters.AddWithValue("@Supplier", txtSupplier.Text.Trim());
                        cmd.Parameters.AddWithValue("@Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.Parameters.AddWithValue("@Total", totalCost);
                        cmd.Parameters.AddWithValue("@Notes", txtNotes.Text.Trim());
                        // The trailing SELECT last_insert_rowid() returns the new Purchases id as
                        // a 64-bit integer, hence the cast to long. Each item row uses that id.
                        purchaseId = (long)cmd.ExecuteScalar()!;
                    }

                    foreach (var item in cart)
                    {
                        // Insert purchase item
                        string itemSql = @"INSERT INTO PurchaseItems 
                            (PurchaseId, ProductId, ProductName, Quantity, UnitCost, TotalCost) 
                            VALUES (@PurchaseId, @ProductId, @ProductName, @Quantity, @UnitCost, @TotalCost)";
                        using (var cmd = new SQLiteCommand(itemSql, conn, transaction))
                        {
                            cmd.Parameters.AddWithValue("@PurchaseId", purchaseId);
                            cmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                            cmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                            cmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                            cmd.Parameters.AddWithValue("@UnitCost", item.UnitCost);
                            cmd.Parameters.AddWithValue("@TotalCost", item.Total);
                            cmd.ExecuteNonQuery();
                        }

                        // Update product stock and cost
                        string updateSql = "UPDATE Products SET Stock = Stock + @Qty, CostPrice = @Cost WHERE Id = @Id";
                        // CostPrice is overwritten with this line's unit cost. If one product
                        // appears at two costs, the line later in cart order sets the final value.
                        using (var cmd = new SQLiteCommand(updateSql, conn, transaction))
                        {
                            cmd.Parameters.AddWithValue("@Qty", item.Quantity);
                            cmd.Parameters.AddWithValue("@Cost", item.UnitCost);
                            cmd.Parameters.AddWithValue("@Id", item.ProductId);
                            cmd.ExecuteNonQuery();
                        }

                        // Log inventory adjustment
                        string logSql = @"INSERT INTO InventoryLog 
                            (ProductId, ProductName, AdjustmentType, Quantity, OldStock, NewStock, Reason, UserId, UserName, AdjustmentDate)
                            VALUES (@ProductId, @ProductName, 'Purchase', @Quantity, @OldStock, @NewStock, @Reason, @UserId, @UserName, @Date)";
                        
                        // Stock is read after the update, so this holds the new level, and the old
                        // level is found by subtracting. For example, stock of 10 with 5 purchased
                        // becomes 15, is read as 15, and is logged as OldStock 10 and NewStock 15.
                        int oldStock = 0;
                        using (var stockCmd = new SQLiteCommand("SELECT Stock FROM Products WHERE Id = @Id", conn, transaction))
                        {
                            stockCmd.Parameters.AddWithValue("@Id", item.ProductId);
                            oldStock = Convert.ToInt32(stockCmd.ExecuteScalar());
                        }

                        using (var cmd = new SQLiteCommand(logSql, conn, transaction))
                        {
                            cmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                            cmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                            cmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                            cmd.Parameters.AddWithValue("@OldStock", oldStock - item.Quantity);
                            cmd.Parameters.AddWithValue("@NewStock", oldStock);
                            cmd.Parameters.AddWithValue("@Reason", "Purchase from " + txtSupplier.Text);
                            cmd.Parameters.AddWithValue("@UserId", UserSession.UserId);
                            cmd.Parameters.AddWithValue("@UserName", UserSession.GetDisplayName());
                            cmd.Parameters.AddWithValue("@Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Commits only after every line has been written. The OK result then tells
                    // whoever opened the dialog that the purchase was saved.
                    transaction.Commit();
                    MessageBox.Show("Purchase recorded successfully!");
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch
                {
                    // Undoes every write in the batch and rethrows, so the outer handler shows the
                    // error. The form stays open with the cart intact for another try.
                    transaction.Rollback();
                    throw;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving purchase: " + ex.Message);
            }
        }

        /// <summary>
        /// Closes without writing anything, and the batch is discarded.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) => Close();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places all controls and wires the Click handlers of the three buttons, with
        /// layout suspended until the end. The footer's starting total text is replaced by
        /// RefreshGrid after the first item is added.
        /// </summary>
        private void InitializeComponent()
        {
            panelHeader = new Panel();
            lblTitle = new Label();
            panelMain = new Panel();
            lblSupplier = new Label();
            txtSupplier = new TextBox();
            lblProduct = new Label();
            cmbProducts = new ComboBox();
            lblQuantity = new Label();
            numQuantity = new NumericUpDown();
            lblCost = new Label();
            txtUnitCost = new TextBox();
            btnAddItem = new Button();
            dgvItems = new DataGridView();
            lblNotes = new Label();
            txtNotes = new TextBox();
            panelFooter = new Panel();
            lblTotal = new Label();
            btnSave = new Button();
            btnCancel = new Button();

            panelHeader.SuspendLayout();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numQuantity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvItems).BeginInit();
            panelFooter.SuspendLayout();
            SuspendLayout();

            // panelHeader
            panelHeader.BackColor = Color.FromArgb(41, 128, 185);
            panelHeader.Controls.Add(lblTitle);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(800, 60);
            panelHeader.TabIndex = 0;

            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(20, 15);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(200, 30);
            lblTitle.Text = "📝 Record Purchase";

            // panelMain
            panelMain.BackColor = Color.White;
            panelMain.Controls.Add(lblSupplier);
            panelMain.Controls.Add(txtSupplier);
            panelMain.Controls.Add(lblProduct);
            panelMain.Controls.Add(cmbProducts);
            panelMain.Controls.Add(lblQuantity);
            panelMain.Controls.Add(numQuantity);
            panelMain.Controls.Add(lblCost);
            panelMain.Controls.Add(txtUnitCost);
            panelMain.Controls.Add(btnAddItem);
            panelMain.Controls.Add(dgvItems);
            panelMain.Controls.Add(lblNotes);
            panelMain.Controls.Add(txtNotes);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 60);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(800, 390);
            panelMain.TabIndex = 1;

            lblSupplier.AutoSize = true;
            lblSupplier.Location = new Point(20, 20);
            lblSupplier.Text = "Supplier:";
            txtSupplier.Location = new Point(100, 17);
            txtSupplier.Size = new Size(250, 30);

            lblProduct.AutoSize = true;
            lblProduct.Location = new Point(20, 60);
            lblProduct.Text = "Product:";
            cmbProducts.Location = new Point(100, 57);
            cmbProducts.Size = new Size(250, 30);
            cmbProducts.DropDownStyle = ComboBoxStyle.DropDownList;

            lblQuantity.AutoSize = true;
            lblQuantity.Location = new Point(370, 60);
            lblQuantity.Text = "Qty:";
            numQuantity.Location = new Point(410, 57);
            numQuantity.Size = new Size(80, 30);
            numQuantity.Value = 1;
            numQuantity.Minimum = 1;
            numQuantity.Maximum = 10000;

            lblCost.AutoSize = true;
            lblCost.Location = new Point(530, 60);
            lblCost.Text = "Cost:";
            txtUnitCost.Location = new Point(570, 57);
            txtUnitCost.Size = new Size(80, 30);

            btnAddItem.Location = new Point(670, 55);
            btnAddItem.Size = new Size(110, 27);
            btnAddItem.Text = "➕ Add to Batch";
            btnAddItem.BackColor = Color.FromArgb(52, 152, 219);
            btnAddItem.FlatStyle = FlatStyle.Flat;
            btnAddItem.ForeColor = Color.White;
            btnAddItem.Click += btnAddItem_Click;

            dgvItems.Location = new Point(20, 100);
            dgvItems.Size = new Size(760, 200);
            dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvItems.AllowUserToAddRows = false;
            dgvItems.BackgroundColor = Color.WhiteSmoke;

            lblNotes.Location = new Point(20, 315);
            lblNotes.Text = "Notes:";
            txtNotes.Location = new Point(100, 312);
            txtNotes.Size = new Size(680, 50);
            txtNotes.Multiline = true;

            // panelFooter
            panelFooter.BackColor = Color.WhiteSmoke;
            panelFooter.Controls.Add(lblTotal);
            panelFooter.Controls.Add(btnSave);
            panelFooter.Controls.Add(btnCancel);
            panelFooter.Dock = DockStyle.Bottom;
            panelFooter.Location = new Point(0, 450);
            panelFooter.Size = new Size(800, 60);

            lblTotal.Location = new Point(20, 20);
            lblTotal.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            lblTotal.Text = "Total Amount: ZMW 0.00";
            lblTotal.AutoSize = true;

            btnSave.Location = new Point(550, 15);
            btnSave.Size = new Size(110, 30);
            btnSave.Text = "💾 Save Purchase";
            btnSave.BackColor = Color.FromArgb(46, 204, 113);
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.ForeColor = Color.White;
            btnSave.Click += btnSave_Click;

            btnCancel.Location = new Point(670, 15);
            btnCancel.Size = new Size(110, 30);
            btnCancel.Text = "❌ Cancel";
            btnCancel.BackColor = Color.FromArgb(149, 165, 166);
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.ForeColor = Color.White;
            btnCancel.Click += btnCancel_Click;

            // Form setup
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 510);
            Controls.Add(panelMain);
            Controls.Add(panelHeader);
            Controls.Add(panelFooter);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "PurchaseEntryForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Record Purchase";

            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numQuantity).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvItems).EndInit();
            panelFooter.ResumeLayout(false);
            panelFooter.PerformLayout();
            ResumeLayout(false);
        }

    }

    /// <summary>
    /// One batch line. It serves as the grid row and as the data for one PurchaseItems insert and
    /// one stock update.
    /// </summary>
    public class PurchaseItemEntry
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; } = string.Empty;
        public int Quantity { get; set; }
        public decimal UnitCost { get; set; }
        /// <summary>
        /// Worked out on each read, so merging into an existing line's Quantity updates Total with
        /// no further step. For example, 3 × 2.50 = 7.50.
        /// </summary>
        public decimal Total => Quantity * UnitCost;
    }
}
