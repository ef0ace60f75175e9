/*
 * Runs the cashier's sale screen. Products are listed from the Products table and added to an
 * in-memory order by double-click, barcode or search, then totalled with promotion discounts and a
 * configurable tax rate. The list currentOrder is the one shared state, and every change to it
 * goes through UpdateOrderDisplay, which rebinds the order grid and rewrites the subtotal,
 * discount, tax, total and item labels. Payment handlers read the amounts back out of those label
 * texts, so the totals must be on screen before any payment is taken. A paid sale is written with
 * its items and stock decrements in one SQLite transaction, then printed and cleared; held sales
 * and quotations go to their own tables, and held sales can be loaded back, which deletes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Main cashier window; InitializeComponent builds all its controls and the constructor wires
    /// the remaining events and loads data.
    /// </summary>
    public class CashierDashboardForm : Form
    {
        private IContainer? components = null;
        private Panel panelHeader;
        private Label lblTitle;
        private PictureBox pictureBoxLogo;
        private Label lblCashierInfo;
        private Button btnToggleMode;
        private Button btnLogout;
        private Panel panelLeft;
        private GroupBox grpProductSearch;
        private TextBox txtBarcode;
        private Button btnBarcodeScan;
        private Label lblBarcode;
        private TextBox txtProductSearch;
        private Button btnSearchProduct;
        private Label lblProductSearch;
        private GroupBox grpCategories;
        private ComboBox cmbCategory;
        private Label lblCategory;
        private GroupBox grpTableSelection;
        private ComboBox cmbTable;
        private Label lblTable;
        private GroupBox grpProducts;
        private DataGridView dgvProducts;
        private Panel panelCenter;
        private GroupBox grpOrder;
        private DataGridView dgvOrder;
        private GroupBox grpOrderActions;
        private Button btnRemoveItem;
        private Button btnClearOrder;
        private Panel panelRight;
        private GroupBox grpTotals;
        /// <summary>
        /// UpdateOrderDisplay writes the texts of lblTotal, lblSubtotal, lblTax and lblDiscount,
        /// and the payment and receipt methods parse them back into decimals. Their wording,
        /// meaning the prefix up to the colon and the currency text, must stay in step with those
        /// parses.
        /// </summary>
        private Label lblTotal;
        private Label lblTax;
        private Label lblDiscount;
        private Label lblSubtotal;
        private Label lblItemCount;
        private GroupBox grpPayment;
        private Button btnCardPayment;
        private Button btnMobilePayment;
        private Button btnCashPayment;
        private Button btnOpenDrawer;
        private Button btnRefund;
        private Label lblHelpHint;
        private Button btnHoldSale;
        private Button btnSaveSale;
        private Button btnLoadHeld;
        /// <summary>
        /// Has two roles: with no order row selected it holds the quantity for the next product
        /// added, and with a row selected it shows and edits that row's quantity through
        /// txtQuantity_TextChanged.
        /// </summary>
        private TextBox txtQuantity;
        private Label lblQty;

        /// <summary>
        /// The order being built. Its OrderItem objects are bound directly to dgvOrder, so
        /// selection lookups compare by reference. The same list is summed for totals and written
        /// out by the hold, quote and sale saves.
        /// </summary>
        private List<OrderItem> currentOrder = new List<OrderItem>();
        /// <summary>
        /// Replaced with a fresh table on every load or search, so the products grid binds the
        /// latest query result; double-click reads product fields from its rows.
        /// </summary>
        private DataTable productTable = new DataTable();
        /// <summary>
        /// Stored as a fraction, not a percentage. LoadTaxRate overwrites it from the Settings
        /// table, and it keeps this default when the setting is missing or unparseable.
        /// </summary>
        private decimal currentTaxRate = 0.16m; // Default 16% VAT

        public CashierDashboardForm()
        {
            // Must run first: every control used by the steps below is created here, so touching
            // one earlier would throw a null reference.
            InitializeComponent();

            // Set cashier name from session
            lblCashierInfo.Text = "👤 Cashier: " + UserSession.GetDisplayName();

            // Load logo
            LoadLogo();

            // Ensure grpProducts and dgvProducts are on top
            grpProducts.BringToFront();
            // Raises the grid inside its group box as well as the group box inside panelLeft, so
            // both sit above overlapping siblings in z-order.
            dgvProducts.BringToFront();

            // Load products
            LoadProducts();

            // Load tax rate from settings
            LoadTaxRate();

            // Update order display
            UpdateOrderDisplay();

            // Optimize for touch screen
            OptimizeForTouchScreen();

            // When the form loads, before it is first shown, the z-order raise is repeated,
            // txtQuantity is raised within the totals box, and products are queried again, so the
            // grid holds a fresh result when the cashier first sees it.
            this.Load += (s, e) => {
                grpProducts.BringToFront();
                dgvProducts.BringToFront();
                txtQuantity.BringToFront();
                // Called with no argument, so it lists every product whatever cmbCategory shows.
                LoadProducts();
            };

            // Keyboard shortcuts
            this.KeyPreview = true;
            // KeyPreview lets this handler see keys before the focused control does, which keeps
            // the function-key shortcuts working while a text box has focus.
            this.KeyDown += CashierDashboardForm_KeyDown;
            // These two handlers are wired here rather than in InitializeComponent. Other methods
            // detach and reattach them around updates, so each must stay subscribed exactly once.
            txtQuantity.TextChanged += txtQuantity_TextChanged;
            dgvOrder.SelectionChanged += dgvOrder_SelectionChanged;
        }

        /// <summary>
        /// Loads an optional logo from the application folder. A missing file leaves the picture
        /// box empty, and any load error is swallowed so startup continues.
        /// </summary>
        private void LoadLogo()
        {
            try
            {
                string logoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pos_logo.jpg");
                if (File.Exists(logoPath))
                {
                    pictureBoxLogo.Image = Image.FromFile(logoPath);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads the TaxRate setting as a percentage and stores it as a fraction, then forces the
        /// rate to zero when TaxEnabled is not "true". On any database or parse failure the rate
        /// keeps its previous value.
        /// </summary>
        private void LoadTaxRate()
        {
            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    string query = "SELECT SettingValue FROM Settings WHERE SettingKey = 'TaxRate'";
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        object result = cmd.ExecuteScalar();
                        // ExecuteScalar gives null when no TaxRate row exists. A NULL value comes
                        // back as DBNull, whose string is empty and fails both parses below, so
                        // either way the default is kept.
                        if (result != null)
                        {
                            string taxRateStr = result.ToString()!;

                            // The setting is stored as a percentage
                            if (decimal.TryParse(taxRateStr, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal taxRate))
                            {
                                // Example: a stored "16" parses to 16 and becomes 0.16; "7.5"
                                // becomes 0.075. The invariant parse is tried first, so a dot is
                                // read as the decimal separator.
                                currentTaxRate = taxRate / 100m;
                            }
                            else
                            {
                                // Fallback: parse with the current culture
                                if (decimal.TryParse(taxRateStr, out taxRate))
                                {
                                    // Reached only when the invariant parse fails; the same text
                                    // is then parsed with the current culture and its default
                                    // number style.
                                    currentTaxRate = taxRate / 100m;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            // Runs outside the try, after the rate is read. The setting is lowercased before the
            // comparison, so "True" or "TRUE" keep tax on, while any other value, including an
            // empty one, sets the rate to zero.
            if (DatabaseHelper.GetSetting("TaxEnabled", "true").ToLower() != "true") currentTaxRate = 0;
        }

        /// <summary>
        /// Keyboard shortcuts for the whole form. Each handled key sets e.Handled so the focused
        /// control does not also act on it. F5, F6 and F9 to F12 call the click handlers directly
        /// and pass the key event as the event args, while F8 goes through the refund button's
        /// PerformClick.
        /// </summary>
        private void CashierDashboardForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    e.Handled = true;
                    ShowShortcutsHelp();
                    break;
                case Keys.F2:
                    e.Handled = true;
                    txtProductSearch.Focus();
                    txtProductSearch.SelectAll();
                    break;
                case Keys.F3:
                    e.Handled = true;
                    txtBarcode.Focus();
                    txtBarcode.SelectAll();
                    break;
                case Keys.F5:
                    e.Handled = true;
                    btnRemoveItem_Click(sender, e);
                    break;
                case Keys.F6:
                    e.Handled = true;
                    btnClearOrder_Click(sender, e);
                    break;
                case Keys.F8:
                    e.Handled = true;
                    btnRefund.PerformClick();
                    break;
                case Keys.F9:
                    e.Handled = true;
                    btnOpenDrawer_Click(sender, e);
                    break;
                case Keys.F10:
                    e.Handled = true;
                    btnCashPayment_Click(sender, e);
                    break;
                case Keys.F11:
                    e.Handled = true;
                    btnCardPayment_Click(sender, e);
                    break;
                case Keys.F12:
                    e.Handled = true;
                    btnMobilePayment_Click(sender, e);
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    txtProductSearch.Clear();
                    txtBarcode.Clear();
                    // Empties both search boxes but leaves the product grid on its last result;
                    // the full list returns on the next empty search or category change.
                    dgvProducts.Focus();
                    break;
                case Keys.L:
                    // A plain L is left to the focused control; only Ctrl+L is taken as logout, so
                    // without Control e.Handled stays false.
                    if (e.Control)
                    {
                        e.Handled = true;
                        btnLogout_Click(sender, e);
                    }
                    break;
                default:
                    // Auto-focus barcode input when typing numbers
                    if (char.IsDigit((char)e.KeyCode) && !(ActiveControl is TextBox))
                    {
                        // (char)e.KeyCode is a digit only for the top-row number keys, whose codes
                        // equal the characters '0' to '9'. Numpad key codes map to other
                        // characters and do not move focus. Focus moves only when no text box is
                        // active, so typing into the search or quantity box is not redirected.
                        txtBarcode.Focus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows a fixed list of the keys handled in CashierDashboardForm_KeyDown; this text has to
        /// be kept in step with that switch by hand.
        /// </summary>
        private void ShowShortcutsHelp()
        {
            MessageBox.Show(
                "⌨\uFE0F KEYBOARD SHORTCUTS\r\n\r\n" +
                "PRODUCT SEARCH:\r\n" +
                "  F2  - Search Product\r\n" +
                "  F3  - Barcode Entry\r\n\r\n" +
                "ORDER ACTIONS:\r\n" +
                "  F5  - Remove Selected Item\r\n" +
                "  F6  - Clear Entire Order\r\n" +
                "  F8  - Process Refund\r\n" +
                "  F9  - Open Cash Drawer\r\n\r\n" +
                "PAYMENTS:\r\n" +
                "  F10 - Cash Payment\r\n" +
                "  F11 - Card Payment\r\n" +
                "  F12 - Mobile Payment\r\n\r\n" +
                "GENERAL:\r\n" +
                "  Esc    - Clear Search / Cancel\r\n" +
                "  Ctrl+L - Logout\r\n\r\n" +
                "TIP: Just start typing numbers to \r\n" +
                "auto-focus the barcode input!",
                "Keyboard Shortcuts - DORVADEX POS",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Optimize the form for touch screen devices
        /// </summary>
        private void OptimizeForTouchScreen()
        {
            // Skips every touch adjustment unless TouchScreenHelper reports a touch screen;
            // maximizing also requires it to report a tablet.
            if (TouchScreenHelper.IsTouchScreen)
            {
                // Apply global touch optimizations
                TouchScreenHelper.OptimizeForm(this);

                // Optimize all buttons
                TouchScreenHelper.OptimizeButton(btnCashPayment);
                TouchScreenHelper.OptimizeButton(btnMobilePayment);
                TouchScreenHelper.OptimizeButton(btnCardPayment);
                TouchScreenHelper.OptimizeButton(btnSearchProduct);
                TouchScreenHelper.OptimizeButton(btnBarcodeScan);
                TouchScreenHelper.OptimizeButton(btnRemoveItem);
                TouchScreenHelper.OptimizeButton(btnClearOrder);

                // Optimize DataGridViews for touch
                TouchScreenHelper.OptimizeDataGridView(dgvProducts);
                TouchScreenHelper.OptimizeDataGridView(dgvOrder);

                // Optimize TextBoxes (QWERTY/Numeric on focus)
                TouchScreenHelper.OptimizeTextBox(txtProductSearch);
                TouchScreenHelper.OptimizeTextBox(txtBarcode);

                // Optimize labels
                TouchScreenHelper.OptimizeLabel(lblCashierInfo);
                TouchScreenHelper.OptimizeLabel(lblSubtotal);
                TouchScreenHelper.OptimizeLabel(lblTax);
                TouchScreenHelper.OptimizeLabel(lblTotal);
                TouchScreenHelper.OptimizeLabel(lblItemCount);

                // Optimize group boxes
                TouchScreenHelper.OptimizeGroupBox(grpProducts);
                TouchScreenHelper.OptimizeGroupBox(grpOrder);
                TouchScreenHelper.OptimizeGroupBox(grpTotals);
                TouchScreenHelper.OptimizeGroupBox(grpPayment);

                // Add touch feedback to buttons
                TouchScreenHelper.AddTouchFeedback(btnCashPayment);
                TouchScreenHelper.AddTouchFeedback(btnMobilePayment);
                TouchScreenHelper.AddTouchFeedback(btnCardPayment);
                TouchScreenHelper.AddTouchFeedback(btnSearchProduct);
                TouchScreenHelper.AddTouchFeedback(btnBarcodeScan);
                TouchScreenHelper.AddTouchFeedback(btnRemoveItem);
                TouchScreenHelper.AddTouchFeedback(btnClearOrder);

                // Auto-maximize for tablets
                if (TouchScreenHelper.IsTabletDevice)
                {
                    // The window has a fixed single border and a 1370 by 700 client size from
                    // InitializeComponent; on tablets it is maximized instead.
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }

        /// <summary>
        /// Replaces productTable with the Products rows and binds it to dgvProducts. The rows are
        /// filtered by category unless the argument is null, empty or "All Categories". On failure
        /// a message box shows the error, and because DataSource is assigned only after Fill
        /// succeeds, the grid keeps its previous binding.
        /// </summary>
        private void LoadProducts(string? category = null)
        {
            try
            {
                string query = "SELECT * FROM Products";
                // The same condition guards both the WHERE clause and the parameter, so the two
                // must change together. For example, "Dairy" yields SELECT * FROM Products WHERE
                // Category = @Category with @Category bound to "Dairy".
                if (!string.IsNullOrEmpty(category) && category != "All Categories")
                {
                    query += " WHERE Category = @Category";
                }

                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        if (!string.IsNullOrEmpty(category) && category != "All Categories")
                        {
                            cmd.Parameters.AddWithValue("@Category", category);
                        }

                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                        {
                            // Each call creates a new table instead of refilling the old one, so
                            // the grid's binding is replaced whole rather than having rows
                            // appended.
                            productTable = new DataTable();
                            adapter.Fill(productTable);
                        }
                    }
                }

                // Suspend layout while loading data
                dgvProducts.SuspendLayout();

                dgvProducts.DataSource = productTable;

                // Looks columns up by name and skips any that are missing, so a Products table
                // without, say, ImageName does not throw here.
                void HideColumn(string name)
                {
                    DataGridViewColumn? col = dgvProducts.Columns[name];
                    if (col != null) col.Visible = false;
                }

                // Hide technical and admin columns
                HideColumn("Id");
                HideColumn("Barcode");
                HideColumn("Category");
                HideColumn("Description");
                HideColumn("ImageName");
                HideColumn("CreatedAt");

                // Set headers and sizing for main columns
                var stockCol = dgvProducts.Columns["Stock"];
                // FillWeight is relative among the filled columns. With Stock at 50, Name at 150
                // and Price at 80, Name gets three times the width of Stock, and any other visible
                // column keeps the default weight of 100.
                if (stockCol != null)
                {
                    stockCol.HeaderText = "Stock";
                    stockCol.FillWeight = 50;
                }

                var nameCol = dgvProducts.Columns["Name"];
                if (nameCol != null)
                {
                    nameCol.HeaderText = "Product";
                    nameCol.FillWeight = 150;
                }

                var priceCol = dgvProducts.Columns["Price"];
                if (priceCol != null)
                {
                    priceCol.HeaderText = "Price";
                    // N2 shows two decimals with group separators in the current culture; the
                    // stored values are not changed.
                    priceCol.DefaultCellStyle.Format = "N2";
                    priceCol.FillWeight = 80;
                }

                // Resume layout after data load is complete
                dgvProducts.ResumeLayout();
            }
            catch (Exception ex)
            {
                // Ensure layout resumes on error
                if (dgvProducts.InvokeRequired)
                {
                    // When called from another thread, Invoke marshals ResumeLayout to the grid's
                    // owning thread; on the UI thread it resumes directly.
                    dgvProducts.Invoke(new Action(() => dgvProducts.ResumeLayout()));
                }
                else
                {
                    dgvProducts.ResumeLayout();
                }
                MessageBox.Show($"Error loading products: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns the category box into a LoadProducts call. Index 0 ("All Categories") or no
        /// selection loads every product, and any later index filters by that item's text.
        /// </summary>
        private void PopulateProductGrid()
        {
            object? selected = cmbCategory.SelectedItem;
            if (selected != null && cmbCategory.SelectedIndex > 0)
            {
                string category = selected.ToString() ?? "All Categories";
                LoadProducts(category);
            }
            else
            {
                LoadProducts();
            }
        }

        /// <summary>
        /// Rebinds the order grid to currentOrder and recomputes the totals. List raises no change
        /// events, so clearing and resetting DataSource is what makes added, removed or edited
        /// lines appear. Example at 0.16: lines totalling 100 and 50 with a discount of 10 give
        /// subtotal 150, taxable 140, tax 22.40 and total 162.40.
        /// </summary>
        private void UpdateOrderDisplay()
        {
            // The selected item is captured by reference before rebinding, because rebinding
            // discards the grid's rows and their selection.
            var selected = dgvOrder.SelectedRows.Count > 0 ? dgvOrder.SelectedRows[0].DataBoundItem as OrderItem : null;

            // Clear the grid first
            dgvOrder.DataSource = null;
            // A new binding for the list: the old one keeps a place that may now lie past its end
            dgvOrder.BindingContext = new BindingContext();

            // Rebind the list to force refresh
            dgvOrder.DataSource = currentOrder;

            // Keep the row the cashier selected, and select no other
            dgvOrder.ClearSelection();
            // ClearSelection removes the row the grid selects by itself after rebinding, so no row
            // the cashier did not pick stays selected. The captured item is then reselected at its
            // index in currentOrder; an item that was removed stays unselected.
            if (selected != null && currentOrder.Contains(selected)) dgvOrder.Rows[currentOrder.IndexOf(selected)].Selected = true;

            // Compute totals
            decimal subtotal = currentOrder.Sum(item => item.TotalPrice);
            // PromotionEngine computes discounts over the whole order and they are summed; the
            // taxable amount is the subtotal minus those discounts.
            decimal discounts = PromotionEngine.CalculateDiscounts(currentOrder).Sum(d => d.Amount);
            decimal taxableAmount = subtotal - discounts;
            // Tax and total keep full decimal precision here; only the label texts go through
            // CurrencyHelper.Format.
            decimal tax = taxableAmount * currentTaxRate;
            decimal total = taxableAmount + tax;

            lblSubtotal.Text = "Subtotal: " + CurrencyHelper.Format(subtotal, true);
            // The discount label appears only for a positive discount, and the payment handlers
            // read a discount back from it only while it is visible.
            if (discounts > 0)
            {
                lblDiscount.Text = "Discount: -" + CurrencyHelper.Format(discounts, true);
                lblDiscount.Visible = true;
            }
            else
            {
                lblDiscount.Visible = false;
            }
            // Prints the rate as a whole percent, so 0.16 shows as "Tax (16%)". The only colon in
            // this text follows the percent, and GenerateReceipt and ProcessPayment depend on that
            // when they split it.
            lblTax.Text = $"Tax ({currentTaxRate * 100:0}%): {CurrencyHelper.Format(tax, true)}";
            lblTotal.Text = "Total: " + CurrencyHelper.Format(total, true);
            // Counts units, not lines: two lines with quantities 3 and 2 show "Items: 5".
            lblItemCount.Text = $"Items: {currentOrder.Sum(item => item.Quantity)}";
        }

        /// <summary>
        /// Copies the selected row's quantity into txtQuantity. TextChanged is detached meanwhile;
        /// otherwise writing the box would run txtQuantity_TextChanged and rebind the grid from
        /// inside a selection change. With no selection the box returns to 1, and that write does
        /// fire TextChanged, which does nothing because no row is selected.
        /// </summary>
        private void dgvOrder_SelectionChanged(object? sender, EventArgs e)
        {
            if (dgvOrder.SelectedRows.Count > 0)
            {
                if (dgvOrder.SelectedRows[0].DataBoundItem is OrderItem oi)
                {
                    // Temporarily disable event handler to avoid loops
                    txtQuantity.TextChanged -= txtQuantity_TextChanged;
                    txtQuantity.Text = oi.Quantity.ToString();
                    txtQuantity.TextChanged += txtQuantity_TextChanged;
                }
            }
            else txtQuantity.Text = "1"; // the quantity of the next product
        }

        /// <summary>
        /// Applies a typed quantity to the selected order row: 0 removes the row, and a positive
        /// value sets Quantity and recomputes TotalPrice from UnitPrice. Empty, negative or
        /// non-integer text changes nothing. Typing "12" passes through "1" first, so the row
        /// briefly becomes quantity 1 and then 12.
        /// </summary>
        private void txtQuantity_TextChanged(object? sender, EventArgs e)
        {
            if (dgvOrder.SelectedRows.Count > 0 && int.TryParse(txtQuantity.Text, out int newQty))
            {
                if (newQty >= 0)
                {
                    var item = dgvOrder.SelectedRows[0].DataBoundItem as OrderItem;
                    if (item != null)
                    {
                        if (newQty == 0)
                        {
                            currentOrder.Remove(item);
                        }
                        else
                        {
                            item.Quantity = newQty;
                            item.TotalPrice = item.UnitPrice * item.Quantity;
                        }
                        // SelectionChanged is detached during the rebind, so UpdateOrderDisplay
                        // does not write txtQuantity back while the cashier is still typing in it.
                        dgvOrder.SelectionChanged -= dgvOrder_SelectionChanged;
                        UpdateOrderDisplay();
                        dgvOrder.SelectionChanged += dgvOrder_SelectionChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Product from the double-clicked row and adds it to the order; header clicks
        /// have RowIndex -1 and are ignored. CostPrice is optional, and a missing column or a NULL
        /// value gives 0. Id, Price and Stock are converted directly, and a NULL in any of them
        /// makes Convert throw.
        /// </summary>
        private void dgvProducts_CellDoubleClick(object? sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                var rowView = dgvProducts.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (rowView != null)
                {
                    DataRow row = rowView.Row;
                    Product product = new Product
                    {
                        Id = Convert.ToInt32(row["Id"]),
                        Name = row["Name"]?.ToString() ?? "",
                        Barcode = row["Barcode"]?.ToString() ?? "",
                        Price = Convert.ToDecimal(row["Price"]),
                        CostPrice = row.Table.Columns.Contains("CostPrice") && row["CostPrice"] != DBNull.Value ? Convert.ToDecimal(row["CostPrice"]) : 0,
                        Stock = Convert.ToInt32(row["Stock"]),
                        Category = row["Category"]?.ToString() ?? "",
                        Description = row["Description"]?.ToString() ?? "",
                        ImageName = row["ImageName"]?.ToString() ?? ""
                    };
                    AddProductToOrder(product);
                }
            }
        }

        /// <summary>
        /// Adds a product to currentOrder, merging it into an existing line with the same
        /// ProductId. The quantity comes from txtQuantity only when no order row is selected and
        /// the box holds a positive integer; otherwise one unit is added. A merged line's total
        /// uses the product's current price and leaves UnitPrice as it was: a line of 2 at 10 with
        /// 3 more added becomes 5 and 50.
        /// </summary>
        private void AddProductToOrder(Product product)
        {
            int quantityToAdd = 1;
            if (dgvOrder.SelectedRows.Count == 0 && int.TryParse(txtQuantity.Text, out int parsedQty) && parsedQty > 0)
            {
                quantityToAdd = parsedQty;
                // Setting the text to "1" fires TextChanged, which does nothing here because no
                // order row is selected.
                txtQuantity.Text = "1"; // the next product counts one again
            }

            // ProductId is the merge key, so the same product added by double-click and by barcode
            // scan ends up on one line.
            var existingItem = currentOrder.FirstOrDefault(item => item.ProductId == product.Id);
            if (existingItem != null)
            {
                existingItem.Quantity += quantityToAdd;
                existingItem.TotalPrice = existingItem.Quantity * product.Price;
            }
            else
            {
                // New lines copy the product's price as UnitPrice, along with its cost, category
                // and Components, so later price changes in Products do not alter lines already in
                // the order.
                currentOrder.Add(new OrderItem
                {
                    ProductId = product.Id,
                    ProductName = product.Name,
                    Quantity = quantityToAdd,
                    UnitPrice = product.Price,
                    CostPrice = product.CostPrice,
                    TotalPrice = product.Price * quantityToAdd,
                    Category = product.Category,
                    Components = product.Components
                });
            }

            UpdateOrderDisplay();
        }

        /// <summary>
        /// Holds the current order under a name entered in HoldSaleForm, which is opened with
        /// false. The order is cleared only after the save succeeds, so a failed save leaves it on
        /// screen for another try.
        /// </summary>
        private void btnHoldSale_Click(object sender, EventArgs e)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order to hold.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (HoldSaleForm dialog = new HoldSaleForm(false))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string holdName = dialog.HoldName;
                    if (!SaveHeldSaleToDb(holdName)) return;
                    currentOrder.Clear();
                    UpdateOrderDisplay();
                    MessageBox.Show("Sale held successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Writes one HeldSales row and one HeldSaleItems row per order line inside a single
        /// transaction. If anything throws, the error is shown and false is returned. Because
        /// Commit is never reached in that case, disposing the transaction rolls back the header
        /// and any item rows already written.
        /// </summary>
        private bool SaveHeldSaleToDb(string holdName)
        {
            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        // Save main held sale record
                        long heldSaleId;
                        // The INSERT and last_insert_rowid run as one batch on the same
                        // connection, so ExecuteScalar returns the new HeldSales Id for the item
                        // rows to reference.
                        using (SQLiteCommand cmd = new SQLiteCommand(@"INSERT INTO HeldSales (HoldName, CashierName, CreatedAt, TotalAmount, TableNumber)
                                             VALUES (@HoldName, @CashierName, @CreatedAt, @TotalAmount, @TableNumber);
                                             SELECT last_insert_rowid()", conn))
                        {
                            cmd.Parameters.AddWithValue("@HoldName", holdName);
                            cmd.Parameters.AddWithValue("@CashierName", UserSession.GetDisplayName());
                            cmd.Parameters.AddWithValue("@CreatedAt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            // The stored total is the sum of line totals, before promotion
                            // discounts and tax.
                            cmd.Parameters.AddWithValue("@TotalAmount", currentOrder.Sum(i => i.TotalPrice));
                            // cmbTable.Visible also reads false while its parent group box is
                            // hidden, as InitializeComponent leaves it, so the table number is
                            // then saved as an empty string.
                            cmd.Parameters.AddWithValue("@TableNumber", cmbTable.Visible ? cmbTable.SelectedItem?.ToString() ?? "" : "");

                            // SQLite returns last_insert_rowid as a long, which is what the cast
                            // expects.
                            heldSaleId = (long)cmd.ExecuteScalar()!;
                        }

                        // Save held sale items
                        string itemQuery = @"INSERT INTO HeldSaleItems (HeldSaleId, ProductId, ProductName, Quantity, UnitPrice, TotalPrice, Components)
                                           VALUES (@HeldSaleId, @ProductId, @ProductName, @Quantity, @UnitPrice, @TotalPrice, @Components)";

                        foreach (var item in currentOrder)
                        {
                            using (SQLiteCommand cmd = new SQLiteCommand(itemQuery, conn))
                            {
                                cmd.Parameters.AddWithValue("@HeldSaleId", heldSaleId);
                                cmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                                cmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                                cmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                                cmd.Parameters.AddWithValue("@UnitPrice", item.UnitPrice);
                                cmd.Parameters.AddWithValue("@TotalPrice", item.TotalPrice);
                                cmd.Parameters.AddWithValue("@Components", item.Components);
                                cmd.ExecuteNonQuery();
                            }
                        }

                        // Until this commit, no header or item row from this hold is visible to
                        // other connections.
                        transaction.Commit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error holding sale: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Recalls a held sale chosen in HoldSaleForm, which is opened with true. A non-empty
        /// current order is replaced only after the cashier confirms.
        /// </summary>
        private void btnLoadHeld_Click(object sender, EventArgs e)
        {
            if (currentOrder.Count > 0)
            {
                if (MessageBox.Show("Current order will be cleared. Continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
            }

            using (HoldSaleForm dialog = new HoldSaleForm(true))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    int heldSaleId = dialog.SelectedHeldSaleId;
                    LoadHeldSaleFromDb(heldSaleId);
                }
            }
        }

        /// <summary>
        /// Replaces currentOrder with the held sale's items, then deletes the held sale and its
        /// items, so a held sale can be recalled only once. The LEFT JOIN to Products supplies
        /// CostPrice and Category; when the product row no longer exists both are NULL, giving a
        /// cost of 0 and an empty category. The read and the two deletes do not share a
        /// transaction.
        /// </summary>
        private void LoadHeldSaleFromDb(int heldSaleId)
        {
            try
            {
                currentOrder.Clear();

                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();

                    string query = "SELECT h.*, p.CostPrice, p.Category FROM HeldSaleItems h LEFT JOIN Products p ON p.Id = h.ProductId WHERE h.HeldSaleId = @HeldSaleId";
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@HeldSaleId", heldSaleId);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                currentOrder.Add(new OrderItem
                                {
                                    ProductId = Convert.ToInt32(reader["ProductId"]),
                                    ProductName = reader["ProductName"].ToString() ?? "",
                                    Quantity = Convert.ToInt32(reader["Quantity"]),
                                    UnitPrice = Convert.ToDecimal(reader["UnitPrice"]),
                                    CostPrice = reader["CostPrice"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["CostPrice"]),
                                    TotalPrice = Convert.ToDecimal(reader["TotalPrice"]),
                                    Components = reader["Components"]?.ToString() ?? "",
                                    Category = reader["Category"]?.ToString() ?? ""
                                });
                            }
                        }
                    }

                    // Delete the held sale after loading
                    using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM HeldSaleItems WHERE HeldSaleId = @Id", conn))
                    {
                        // The items are deleted before the header, so an error between the two
                        // deletes leaves a header without items rather than items without a
                        // header.
                        cmd.Parameters.AddWithValue("@Id", heldSaleId);
                        cmd.ExecuteNonQuery();
                    }
                    using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM HeldSales WHERE Id = @Id", conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", heldSaleId);
                        cmd.ExecuteNonQuery();
                    }
                }

                UpdateOrderDisplay();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading held sale: {ex.Message}");
            }
        }

        /// <summary>
        /// Saves the order as a quotation, using the customer, notes and expiry days from
        /// SaveSaleForm. Unlike holding, the order stays on screen afterwards.
        /// </summary>
        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order to save.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (SaveSaleForm dialog = new SaveSaleForm())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string customerName = dialog.CustomerName;
                    string notes = dialog.Notes;
                    int expiryDays = dialog.ExpiryDays;

                    if (!SaveQuotationToDb(customerName, notes, expiryDays)) return;
                    MessageBox.Show("Quotation saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Writes a SavedSales header with status Pending and its SavedSaleItems rows in one
        /// transaction. The quotation number is QUO- followed by the local time formatted as
        /// yyyyMMdd-HHmmss. Errors are shown and false is returned.
        /// </summary>
        private bool SaveQuotationToDb(string customerName, string notes, int expiryDays)
        {
            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        string quotationNumber = "QUO-" + DateTime.Now.ToString("yyyyMMdd-HHmmss");

                        // Save main quotation record
                        long savedSaleId;
                        using (SQLiteCommand cmd = new SQLiteCommand(@"INSERT INTO SavedSales (QuotationNumber, CustomerName, CashierName, CreatedAt, ExpiresAt, TotalAmount, Status, Notes)
                                             VALUES (@QuoNum, @CustName, @CashierName, @CreatedAt, @ExpiresAt, @Total, @Status, @Notes);
                                             SELECT last_insert_rowid()", conn))
                        {
                            cmd.Parameters.AddWithValue("@QuoNum", quotationNumber);
                            cmd.Parameters.AddWithValue("@CustName", customerName);
                            cmd.Parameters.AddWithValue("@CashierName", UserSession.GetDisplayName());
                            cmd.Parameters.AddWithValue("@CreatedAt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            // ExpiresAt is the creation time plus expiryDays whole days, in the
                            // same text format as CreatedAt; 0 days expires at the moment of
                            // creation.
                            cmd.Parameters.AddWithValue("@ExpiresAt", DateTime.Now.AddDays(expiryDays).ToString("yyyy-MM-dd HH:mm:ss"));
                            // As with held sales, the stored total leaves out discounts and tax.
                            cmd.Parameters.AddWithValue("@Total", currentOrder.Sum(i => i.TotalPrice));
                            cmd.Parameters.AddWithValue("@Status", "Pending");
                            cmd.Parameters.AddWithValue("@Notes", notes);

                            savedSaleId = (long)cmd.ExecuteScalar()!;
                        }

                        // Save quotation items
                        string itemQuery = @"INSERT INTO SavedSaleItems (SavedSaleId, ProductId, ProductName, Quantity, UnitPrice, TotalPrice, Components)
                                           VALUES (@SavedSaleId, @ProductId, @ProductName, @Quantity, @UnitPrice, @TotalPrice, @Components)";

                        foreach (var item in currentOrder)
                        {
                            using (SQLiteCommand cmd = new SQLiteCommand(itemQuery, conn))
                            {
                                cmd.Parameters.AddWithValue("@SavedSaleId", savedSaleId);
                                cmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                                cmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                                cmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                                cmd.Parameters.AddWithValue("@UnitPrice", item.UnitPrice);
                                cmd.Parameters.AddWithValue("@TotalPrice", item.TotalPrice);
                                cmd.Parameters.AddWithValue("@Components", item.Components);
                                cmd.ExecuteNonQuery();
                            }
                        }

                        transaction.Commit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error saving quotation: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Searches Name and Barcode for the trimmed text anywhere within them; an empty box
        /// reloads the full list instead. Afterwards only the Price column is formatted, whereas
        /// LoadProducts also hides and renames columns.
        /// </summary>
        private void btnSearchProduct_Click(object sender, EventArgs e)
        {
            string searchTerm = txtProductSearch.Text.Trim();
            if (string.IsNullOrEmpty(searchTerm))
            {
                LoadProducts();
                return;
            }

            try
            {
                string query = "SELECT * FROM Products WHERE Name LIKE @Search OR Barcode LIKE @Search";
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        // The wildcards are added to the bound value rather than to the SQL, so
                        // "milk" becomes "%milk%"; any % or _ the cashier types also acts as a
                        // LIKE wildcard.
                        cmd.Parameters.AddWithValue("@Search", $"%{searchTerm}%");
                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                        {
                            productTable = new DataTable();
                            adapter.Fill(productTable);
                            dgvProducts.DataSource = productTable;
                            FormatProductGrid();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error searching: {ex.Message}");
            }
        }

        /// <summary>
        /// Looks up one product by exact barcode and adds it to the order, then clears and
        /// refocuses the barcode box for the next scan. An unknown barcode shows a warning and
        /// leaves the text in place so it can be corrected.
        /// </summary>
        private void btnBarcodeScan_Click(object sender, EventArgs e)
        {
            string barcode = txtBarcode.Text.Trim();
            if (string.IsNullOrEmpty(barcode))
                return;

            try
            {
                string query = "SELECT * FROM Products WHERE Barcode = @Barcode LIMIT 1";
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@Barcode", barcode);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                Product product = new Product
                                {
                                    Id = Convert.ToInt32(reader["Id"]),
                                    Name = reader["Name"]?.ToString() ?? "",
                                    Barcode = reader["Barcode"]?.ToString() ?? "",
                                    Price = Convert.ToDecimal(reader["Price"]),
                                    CostPrice = reader["CostPrice"] != DBNull.Value ? Convert.ToDecimal(reader["CostPrice"]) : 0,
                                    Stock = Convert.ToInt32(reader["Stock"]),
                                    Category = reader["Category"]?.ToString() ?? "",
                                    Description = reader["Description"]?.ToString() ?? "",
                                    ImageName = reader["ImageName"]?.ToString() ?? ""
                                };
                                AddProductToOrder(product);
                                txtBarcode.Clear();
                                txtBarcode.Focus();
                            }
                            else
                            {
                                MessageBox.Show($"Product with barcode '{barcode}' not found.", "Product Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error scanning barcode: {ex.Message}");
            }
        }

        /// <summary>
        /// Enter in the barcode box runs the same lookup as the Add button; (char)Keys.Enter is the
        /// carriage-return character, code 13.
        /// </summary>
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                btnBarcodeScan_Click(sender, e);
            }
        }

        /// <summary>
        /// Removes the selected order line whatever its quantity; with no selection it only shows a
        /// message.
        /// </summary>
        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            if (dgvOrder.SelectedRows.Count > 0)
            {
                OrderItem? item = (OrderItem?)dgvOrder.SelectedRows[0].DataBoundItem;
                if (item != null)
                {
                    currentOrder.Remove(item);
                    UpdateOrderDisplay();
                }
            }
            else
            {
                MessageBox.Show("Please select an item to remove.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Clears the order only after a Yes; when the order is already empty, nothing is asked.
        /// </summary>
        private void btnClearOrder_Click(object sender, EventArgs e)
        {
            if (currentOrder.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to clear the entire order?", "Clear Order", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    currentOrder.Clear();
                    UpdateOrderDisplay();
                }
            }
        }

        /// <summary>
        /// Cash payment. The amount due is read back from lblTotal by stripping "Total: ", the
        /// currency text and spaces. This parse uses the current culture, while the card and mobile
        /// handlers use the invariant culture. PaymentForm then collects the cash received. The
        /// discount is read from lblDiscount only while that label is visible, and a failed parse
        /// leaves discountAmount at 0.
        /// </summary>
        private void btnCashPayment_Click(object sender, EventArgs e)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (PaymentForm paymentForm = new PaymentForm(decimal.Parse(lblTotal.Text.Replace("Total: ", "").Replace("ZMW", "").Replace(" ", "").Trim()), "Cash"))
            {
                if (paymentForm.ShowDialog() == DialogResult.OK)
                {
                    decimal discountAmount = 0;
                    if (lblDiscount.Visible)
                    {
                        decimal.TryParse(lblDiscount.Text.Replace("Discount: -", "").Replace("ZMW", "").Replace(" ", "").Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out discountAmount);
                    }
                    // Passes on the cash the cashier received, so ProcessPayment can reject
                    // underpayment and compute change.
                    ProcessPayment("Cash", paymentForm.ReceivedAmount, discountAmount);
                }
            }
        }

        /// <summary>
        /// Mobile payment first asks for a provider, then shows PaymentForm labelled "Mobile
        /// (provider)". The sale is recorded as "Mobile Money (provider)" with the total itself as
        /// the received amount, so the change comes out as zero.
        /// </summary>
        private void btnMobilePayment_Click(object sender, EventArgs e)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (MobilePaymentForm dialog = new MobilePaymentForm())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string provider = dialog.SelectedProvider;
                    decimal totalAmount = decimal.Parse(lblTotal.Text.Replace("Total: ", "").Replace("ZMW", "").Replace(" ", "").Trim(), CultureInfo.InvariantCulture);
                    
                    using (PaymentForm paymentForm = new PaymentForm(totalAmount, "Mobile (" + provider + ")"))
                    {
                        if (paymentForm.ShowDialog() == DialogResult.OK)
                        {
                            decimal discountAmount = 0;
                            if (lblDiscount.Visible)
                            {
                                decimal.TryParse(lblDiscount.Text.Replace("Discount: -", "").Replace("ZMW", "").Replace(" ", "").Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out discountAmount);
                            }
                            ProcessPayment("Mobile Money (" + provider + ")", totalAmount, discountAmount);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Card payment reads the total before the dialog opens and shows PaymentForm labelled
        /// "Card". It records that total as the received amount, which gives zero change.
        /// </summary>
        private void btnCardPayment_Click(object sender, EventArgs e)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            decimal totalAmount = decimal.Parse(lblTotal.Text.Replace("Total: ", "").Replace("ZMW", "").Replace(" ", "").Trim(), CultureInfo.InvariantCulture);
            
            using (PaymentForm paymentForm = new PaymentForm(totalAmount, "Card"))
            {
                if (paymentForm.ShowDialog() == DialogResult.OK)
                {
                    decimal discountAmount = 0;
                    if (lblDiscount.Visible)
                    {
                        decimal.TryParse(lblDiscount.Text.Replace("Discount: -", "").Replace("ZMW", "").Replace(" ", "").Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out discountAmount);
                    }
                    ProcessPayment("Card", totalAmount, discountAmount);
                }
            }
        }

        /// <summary>
        /// Completes a sale. It checks the order and, for cash, that enough was received; then it
        /// opens the drawer when configured, saves the sale, prints the receipt, shows a summary
        /// and clears the order. Each amount is re-read from the labels, so they must still reflect
        /// currentOrder. Example: a total of 162.40 with 200 received gives change 37.60, while 150
        /// received in cash is rejected before anything is saved.
        /// </summary>
        private void ProcessPayment(string paymentMethod, decimal receivedAmount, decimal discountAmount = 0)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            decimal total = decimal.Parse(lblTotal.Text.Replace("Total: ", "").Replace("ZMW", "").Replace(" ", "").Trim(), CultureInfo.InvariantCulture);
            decimal change = receivedAmount - total;

            // Validate cash payment
            if (paymentMethod == "Cash" && receivedAmount < total)
            {
                MessageBox.Show("Insufficient amount paid!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // GenerateReceiptNumber gives one number per second; it is stored with the sale
                // and printed.
                string receiptNumber = GenerateReceiptNumber();

                // Open cash drawer for cash payments
                if (paymentMethod.Equals("Cash", StringComparison.OrdinalIgnoreCase) &&
                    CashDrawerHelper.ShouldOpenOnCashPayment())
                {
                    // Runs before the save, whenever CashDrawerHelper says cash payments should
                    // open the drawer; the method test here ignores letter case.
                    CashDrawerHelper.OpenDrawer(true);
                }

                // SaveSaleToDb has already shown any error. Returning here keeps the order on
                // screen and prints no receipt.
                if (!SaveSaleToDb(paymentMethod, total, receiptNumber, discountAmount)) return;

                // Extract financial components for receipt
                decimal subtotalClean = decimal.Parse(lblSubtotal.Text.Split(':')[1].Replace("ZMW", "").Trim(), CultureInfo.InvariantCulture);
                // Split(':')[1] takes the text after the first colon. The tax label's only colon
                // follows "Tax (16%)", so index 1 is the amount for both labels.
                decimal taxClean = decimal.Parse(lblTax.Text.Split(':')[1].Replace("ZMW", "").Trim(), CultureInfo.InvariantCulture);

                // Print receipt
                ReceiptPrinter.Instance.PrintReceipt(
                    currentOrder,
                    receiptNumber,
                    paymentMethod,
                    subtotalClean,
                    taxClean,
                    total,
                    receivedAmount,
                    change,
                    discountAmount,
                    ""
                );

                // GenerateReceipt reads the same labels, so the summary must be built before
                // ClearOrder resets them.
                MessageBox.Show(
                    GenerateReceipt(paymentMethod, receivedAmount, change, receiptNumber),
                    "Payment Complete",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                ClearOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error processing payment: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the Sales header, then for each line a SaleItems row and a stock decrement, all
        /// in one transaction. Any exception rolls back and is rethrown to the outer catch, which
        /// shows it and returns false, so either the whole sale with every stock change is stored
        /// or none of it. Example: a line with quantity 3 runs Stock = Stock - 3 for that
        /// ProductId.
        /// </summary>
        private bool SaveSaleToDb(string paymentMethod, decimal totalAmount, string receiptNumber, decimal discountAmount)
        {
            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            // Save main sale record
                            long saleId;
                            using (SQLiteCommand cmd = new SQLiteCommand(@"INSERT INTO Sales (SaleDate, TotalAmount, PaymentMethod, CashierName, ReceiptNumber, CustomerType, DiscountAmount)
                                                VALUES (@SaleDate, @TotalAmount, @PaymentMethod, @CashierName, @ReceiptNumber, @CustomerType, @DiscountAmount);
                                                SELECT last_insert_rowid()", conn))
                            {
                                cmd.Parameters.AddWithValue("@SaleDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                cmd.Parameters.AddWithValue("@TotalAmount", totalAmount);
                                cmd.Parameters.AddWithValue("@PaymentMethod", paymentMethod);
                                cmd.Parameters.AddWithValue("@CashierName", UserSession.GetDisplayName());
                                cmd.Parameters.AddWithValue("@ReceiptNumber", receiptNumber);
                                // Every sale from this screen is recorded with CustomerType
                                // "Walk-in".
                                cmd.Parameters.AddWithValue("@CustomerType", "Walk-in");
                                // Stores the discount the payment handler parsed from the discount
                                // label, which is 0 when no discount was shown.
                                cmd.Parameters.AddWithValue("@DiscountAmount", discountAmount);

                                saleId = (long)cmd.ExecuteScalar()!;
                            }

                            // Save sale items
                            string itemQuery = @"INSERT INTO SaleItems (SaleId, ProductId, ProductName, Quantity, UnitPrice, CostPrice, TotalPrice, Components)
                                               VALUES (@SaleId, @ProductId, @ProductName, @Quantity, @UnitPrice, @CostPrice, @TotalPrice, @Components)";

                            // SQLite computes the new stock from the stored value; the Stock
                            // column in the products grid is neither consulted nor refreshed by
                            // the sale.
                            string updateQuery = "UPDATE Products SET Stock = Stock - @Quantity WHERE Id = @Id";

                            foreach (var item in currentOrder)
                            {
                                using (SQLiteCommand cmd = new SQLiteCommand(itemQuery, conn))
                                {
                                    cmd.Parameters.AddWithValue("@SaleId", saleId);
                                    cmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                                    cmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                                    cmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                                    cmd.Parameters.AddWithValue("@UnitPrice", item.UnitPrice);
                                    cmd.Parameters.AddWithValue("@CostPrice", item.CostPrice);
                                    cmd.Parameters.AddWithValue("@TotalPrice", item.TotalPrice);
                                    cmd.Parameters.AddWithValue("@Components", item.Components);
                                    cmd.ExecuteNonQuery();
                                }

                                // Update product stock
                                using (SQLiteCommand cmd = new SQLiteCommand(updateQuery, conn))
                                {
                                    cmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                                    cmd.Parameters.AddWithValue("@Id", item.ProductId);
                                    cmd.ExecuteNonQuery();
                                }
                            }

                            transaction.Commit();
                        }
                        catch (Exception)
                        {
                            // The explicit rollback runs before the rethrow, and the outer catch
                            // then reports the error.
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error saving sale to database: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Builds the plain-text summary shown after payment: header, receipt number, time and
        /// cashier, one line per item as name xquantity @ unit price = line total, then subtotal,
        /// tax, total, payment, received and change. Subtotal, tax and total come from the labels,
        /// while the tax percent is printed from currentTaxRate.
        /// </summary>
        private string GenerateReceipt(string paymentMethod, decimal receivedAmount, decimal change, string receiptNumber)
        {
            decimal subtotalClean = decimal.Parse(lblSubtotal.Text.Split(':')[1].Replace("ZMW", "").Trim(), CultureInfo.InvariantCulture);
            decimal taxClean = decimal.Parse(lblTax.Text.Split(':')[1].Replace("ZMW", "").Trim(), CultureInfo.InvariantCulture);
            decimal totalClean = decimal.Parse(lblTotal.Text.Split(':')[1].Replace("ZMW", "").Trim(), CultureInfo.InvariantCulture);

            string receipt = "===== DORVADEX POS =====\n";
            receipt += "Receipt #: " + receiptNumber + "\n";
            receipt += $"Date: {DateTime.Now:yyyy-MM-dd HH:mm:ss}\n";
            receipt += $"Cashier: {UserSession.GetDisplayName()}\n";
            receipt += "========================\n";
            receipt += "Items:\n";

            foreach (OrderItem item in currentOrder)
            {
                receipt += $"{item.ProductName} x{item.Quantity} @ {CurrencyHelper.Format(item.UnitPrice, true)} = {CurrencyHelper.Format(item.TotalPrice, true)}\n";
            }

            receipt += "------------------------\n";
            receipt += "Subtotal: " + CurrencyHelper.Format(subtotalClean, true) + "\n";
            receipt += $"Tax ({currentTaxRate * 100:0}%): {CurrencyHelper.Format(taxClean, true)}\n";
            receipt += "Total: " + CurrencyHelper.Format(totalClean, true) + "\n";
            receipt += "Payment: " + paymentMethod + "\n";
            receipt += "Received: " + CurrencyHelper.Format(receivedAmount, true) + "\n";
            receipt += "Change: " + CurrencyHelper.Format(change, true) + "\n";
            receipt += "========================\n";
            receipt += "Thank you for shopping!\n";
            receipt += "===== DORVADEX POS =====\n";

            return receipt;
        }

        /// <summary>
        /// Any category change reloads the product grid and replaces any search result.
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object? sender, EventArgs e)
        {
            PopulateProductGrid();
        }

        private void btnOpenDrawer_Click(object sender, EventArgs e)
        {
            // Opens the drawer on demand from the button or F9, separately from the
            // setting-dependent opening in ProcessPayment.
            CashDrawerHelper.OpenManual();
        }

        /// <summary>
        /// Shows RefundForm modally; this form refreshes neither its products nor its order
        /// afterwards.
        /// </summary>
        private void btnRefund_Click(object? sender, EventArgs e)
        {
            using (RefundForm refundForm = new RefundForm())
            {
                refundForm.ShowDialog();
            }
        }

        /// <summary>
        /// Logs out after confirmation. An open shift goes through CloseShiftForm first, shown
        /// modally, and logout goes ahead however that form closes. The dashboard is then hidden
        /// rather than closed, and a new PosLoginForm is shown.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show(
                "Are you sure you want to logout?",
                "Logout",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                if (ShiftManager.CurrentShift != null) using (var closeShift = new CloseShiftForm()) closeShift.ShowDialog();
                UserSession.Logout();
                this.Hide();

                PosLoginForm loginForm = new PosLoginForm();
                loginForm.Show();
            }
        }

        private void lblTotal_Click(object? sender, EventArgs e)
        {

        }

        /// <summary>
        /// RCP followed by the local time formatted as yyyyMMddHHmmss, so numbers differ only from
        /// one second to the next.
        /// </summary>
        private string GenerateReceiptNumber()
        {
            return $"RCP{DateTime.Now:yyyyMMddHHmmss}";
        }

        /// <summary>
        /// Resets the order after a completed payment; UpdateOrderDisplay returns every label to
        /// zero totals.
        /// </summary>
        private void ClearOrder()
        {
            currentOrder.Clear();
            UpdateOrderDisplay();
        }

        private void lblSubtotal_Click(object? sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets only the Price format and is used after searches; columns are looked up by name and
        /// skipped when missing.
        /// </summary>
        private void FormatProductGrid()
        {
            if (dgvProducts.Columns["Price"] != null)
            {
                dgvProducts.Columns["Price"]!.DefaultCellStyle.Format = "N2";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control. The header, left, right and centre panels are docked,
        /// with the centre filling what remains. grpTableSelection starts hidden, which keeps the
        /// table number empty in held sales. dgvOrder has AutoGenerateColumns off and four columns
        /// bound by DataPropertyName to ProductName, Quantity, UnitPrice and TotalPrice. The
        /// initial label texts use the same prefixes UpdateOrderDisplay writes, and txtQuantity
        /// starts at 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new Panel();
            this.lblTitle = new Label();
            this.pictureBoxLogo = new PictureBox();
            this.lblCashierInfo = new Label();
            this.btnLogout = new Button();
            this.btnToggleMode = new Button();
            this.panelLeft = new Panel();
            this.grpTableSelection = new GroupBox();
            this.cmbTable = new ComboBox();
            this.lblTable = new Label();
            this.grpCategories = new GroupBox();
            this.cmbCategory = new ComboBox();
            this.lblCategory = new Label();
            this.grpProductSearch = new GroupBox();
            this.txtBarcode = new TextBox();
            this.btnBarcodeScan = new Button();
            this.lblBarcode = new Label();
            this.txtProductSearch = new TextBox();
            this.btnSearchProduct = new Button();
            this.lblProductSearch = new Label();
            this.grpProducts = new GroupBox();
            this.dgvProducts = new DataGridView();
            this.panelCenter = new Panel();
            this.grpOrderActions = new GroupBox();
            this.btnRemoveItem = new Button();
            this.btnClearOrder = new Button();
            this.grpOrder = new GroupBox();
            this.dgvOrder = new DataGridView();
            this.panelRight = new Panel();
            this.grpTotals = new GroupBox();
            this.lblTotal = new Label();
            this.lblTax = new Label();
            this.lblSubtotal = new Label();
            this.lblDiscount = new Label();
            this.lblItemCount = new Label();
            this.grpPayment = new GroupBox();
            this.btnCardPayment = new Button();
            this.btnMobilePayment = new Button();
            this.btnCashPayment = new Button();
            this.btnRefund = new Button();
            this.btnOpenDrawer = new Button();
            this.lblHelpHint = new Label();
            this.btnHoldSale = new Button();
            this.btnSaveSale = new Button();
            this.btnLoadHeld = new Button();
            this.txtQuantity = new TextBox();
            this.lblQty = new Label();
            this.panelHeader.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.grpTableSelection.SuspendLayout();
            this.grpCategories.SuspendLayout();
            this.grpProductSearch.SuspendLayout();
            this.grpProducts.SuspendLayout();
            ((ISupportInitialize)this.dgvProducts).BeginInit();
            this.panelCenter.SuspendLayout();
            this.grpOrderActions.SuspendLayout();
            this.grpOrder.SuspendLayout();
            ((ISupportInitialize)this.dgvOrder).BeginInit();
            this.panelRight.SuspendLayout();
            this.grpTotals.SuspendLayout();
            this.grpPayment.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = Color.FromArgb(41, 128, 185);
            this.panelHeader.Controls.Add(this.btnOpenDrawer);
            this.panelHeader.Controls.Add(this.lblHelpHint);
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Controls.Add(this.pictureBoxLogo);
            this.panelHeader.Controls.Add(this.lblCashierInfo);
            this.panelHeader.Controls.Add(this.btnLogout);
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Location = new Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new Size(1370, 60);
            this.panelHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Segoe UI", 18F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(70, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(203, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "🛒 DORVADEX POS";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Location = new Point(20, 10);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(40, 40);
            this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabIndex = 5;
            this.pictureBoxLogo.TabStop = false;
            // 
            // lblCashierInfo
            // 
            this.lblCashierInfo.AutoSize = true;
            this.lblCashierInfo.Font = new Font("Segoe UI", 10F);
            this.lblCashierInfo.ForeColor = Color.White;
            this.lblCashierInfo.Location = new Point(875, 18);
            this.lblCashierInfo.Name = "lblCashierInfo";
            this.lblCashierInfo.Size = new Size(124, 19);
            this.lblCashierInfo.TabIndex = 1;
            this.lblCashierInfo.Text = "👤 Cashier: Admin";
            // 
            // btnLogout
            // 
            this.btnLogout.BackColor = Color.FromArgb(231, 76, 60);
            this.btnLogout.Cursor = Cursors.Hand;
            this.btnLogout.FlatAppearance.BorderSize = 0;
            this.btnLogout.FlatStyle = FlatStyle.Flat;
            this.btnLogout.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.btnLogout.ForeColor = Color.White;
            this.btnLogout.Location = new Point(1140, 12);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new Size(100, 30);
            this.btnLogout.TabIndex = 3;
            this.btnLogout.Text = "🚪 Logout";
            this.btnLogout.UseVisualStyleBackColor = false;
            this.btnLogout.Click += new EventHandler(this.btnLogout_Click);
            // 
            // btnOpenDrawer
            // 
            this.btnOpenDrawer.BackColor = Color.FromArgb(52, 152, 219);
            this.btnOpenDrawer.Cursor = Cursors.Hand;
            this.btnOpenDrawer.FlatAppearance.BorderSize = 0;
            this.btnOpenDrawer.FlatStyle = FlatStyle.Flat;
            this.btnOpenDrawer.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.btnOpenDrawer.ForeColor = Color.White;
            this.btnOpenDrawer.Location = new Point(1020, 12);
            this.btnOpenDrawer.Name = "btnOpenDrawer";
            this.btnOpenDrawer.Size = new Size(110, 30);
            this.btnOpenDrawer.TabIndex = 4;
            this.btnOpenDrawer.Text = "💵 Drawer (F9)";
            this.btnOpenDrawer.UseVisualStyleBackColor = false;
            this.btnOpenDrawer.Click += new EventHandler(this.btnOpenDrawer_Click);
            // 
            // btnToggleMode
            // 
            this.btnToggleMode.Location = new Point(0, 0);
            this.btnToggleMode.Name = "btnToggleMode";
            this.btnToggleMode.Size = new Size(75, 23);
            this.btnToggleMode.TabIndex = 0;
            // 
            // lblHelpHint
            // 
            this.lblHelpHint.AutoSize = true;
            this.lblHelpHint.Font = new Font("Segoe UI", 9F, FontStyle.Italic);
            this.lblHelpHint.ForeColor = Color.FromArgb(200, 230, 255);
            this.lblHelpHint.Location = new Point(1020, 22);
            this.lblHelpHint.Name = "lblHelpHint";
            this.lblHelpHint.Size = new Size(100, 15);
            this.lblHelpHint.TabIndex = 4;
            this.lblHelpHint.Text = "⌨\uFE0F F1 for Help";
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = Color.FromArgb(248, 249, 250);
            this.panelLeft.Controls.Add(this.grpProducts);
            this.panelLeft.Controls.Add(this.grpProductSearch);
            this.panelLeft.Controls.Add(this.grpCategories);
            this.panelLeft.Controls.Add(this.grpTableSelection);
            this.panelLeft.Dock = DockStyle.Left;
            this.panelLeft.Location = new Point(0, 60);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Padding = new Padding(10);
            this.panelLeft.Size = new Size(394, 640);
            this.panelLeft.TabIndex = 1;
            // 
            // grpTableSelection
            // 
            this.grpTableSelection.Controls.Add(this.cmbTable);
            this.grpTableSelection.Controls.Add(this.lblTable);
            this.grpTableSelection.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpTableSelection.Location = new Point(10, 10);
            this.grpTableSelection.Name = "grpTableSelection";
            this.grpTableSelection.Size = new Size(374, 70);
            this.grpTableSelection.TabIndex = 2;
            this.grpTableSelection.TabStop = false;
            this.grpTableSelection.Text = "🍽\uFE0F Table Selection";
            this.grpTableSelection.Visible = false;
            // 
            // cmbTable
            // 
            this.cmbTable.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTable.Font = new Font("Segoe UI", 9F);
            this.cmbTable.FormattingEnabled = true;
            this.cmbTable.Items.AddRange(new object[] {
            "Table 1",
            "Table 2",
            "Table 3",
            "Table 4",
            "Table 5",
            "Table 6",
            "Table 7",
            "Table 8",
            "Takeaway",
            "Delivery"});
            this.cmbTable.Location = new Point(100, 25);
            this.cmbTable.Name = "cmbTable";
            this.cmbTable.Size = new Size(200, 23);
            this.cmbTable.TabIndex = 1;
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Font = new Font("Segoe UI", 9F);
            this.lblTable.Location = new Point(10, 28);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new Size(38, 15);
            this.lblTable.TabIndex = 0;
            this.lblTable.Text = "Table:";
            // 
            // grpCategories
            // 
            this.grpCategories.Controls.Add(this.cmbCategory);
            this.grpCategories.Controls.Add(this.lblCategory);
            this.grpCategories.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpCategories.Location = new Point(10, 80);
            this.grpCategories.Name = "grpCategories";
            this.grpCategories.Size = new Size(374, 70);
            this.grpCategories.TabIndex = 1;
            this.grpCategories.TabStop = false;
            this.grpCategories.Text = "📂 Category Filter";
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCategory.Font = new Font("Segoe UI", 9F);
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Items.AddRange(new object[] {
            "All Categories",
            "Beverages",
            "Bakery",
            "Grains",
            "Meat",
            "Vegetables",
            "Fruits",
            "Dairy",
            "Restaurant",
            "Snacks",
            "Other"});
            this.cmbCategory.Location = new Point(100, 30);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new Size(250, 23);
            this.cmbCategory.TabIndex = 1;
            this.cmbCategory.SelectedIndexChanged += new EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Font = new Font("Segoe UI", 9F);
            this.lblCategory.Location = new Point(10, 28);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new Size(58, 15);
            this.lblCategory.TabIndex = 0;
            this.lblCategory.Text = "Category:";
            // 
            // grpProductSearch
            // 
            this.grpProductSearch.Controls.Add(this.txtBarcode);
            this.grpProductSearch.Controls.Add(this.btnBarcodeScan);
            this.grpProductSearch.Controls.Add(this.lblBarcode);
            this.grpProductSearch.Controls.Add(this.txtProductSearch);
            this.grpProductSearch.Controls.Add(this.btnSearchProduct);
            this.grpProductSearch.Controls.Add(this.lblProductSearch);
            this.grpProductSearch.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpProductSearch.Location = new Point(10, 150);
            this.grpProductSearch.Name = "grpProductSearch";
            this.grpProductSearch.Size = new Size(374, 130);
            this.grpProductSearch.TabIndex = 0;
            this.grpProductSearch.TabStop = false;
            this.grpProductSearch.Text = "🔍 Product Search";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Font = new Font("Segoe UI", 10F);
            this.txtBarcode.Location = new Point(100, 75);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new Size(180, 25);
            this.txtBarcode.TabIndex = 2;
            this.txtBarcode.KeyPress += new KeyPressEventHandler(this.txtBarcode_KeyPress);
            // 
            // btnBarcodeScan
            // 
            this.btnBarcodeScan.BackColor = Color.FromArgb(52, 152, 219);
            this.btnBarcodeScan.Cursor = Cursors.Hand;
            this.btnBarcodeScan.FlatAppearance.BorderSize = 0;
            this.btnBarcodeScan.FlatStyle = FlatStyle.Flat;
            this.btnBarcodeScan.Font = new Font("Segoe UI", 9F);
            this.btnBarcodeScan.ForeColor = Color.White;
            this.btnBarcodeScan.Location = new Point(290, 75);
            this.btnBarcodeScan.Name = "btnBarcodeScan";
            this.btnBarcodeScan.Size = new Size(60, 27);
            this.btnBarcodeScan.TabIndex = 3;
            this.btnBarcodeScan.Text = "Add";
            this.btnBarcodeScan.UseVisualStyleBackColor = false;
            this.btnBarcodeScan.Click += new EventHandler(this.btnBarcodeScan_Click);
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Font = new Font("Segoe UI", 9F);
            this.lblBarcode.Location = new Point(10, 75);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new Size(53, 15);
            this.lblBarcode.TabIndex = 1;
            this.lblBarcode.Text = "Barcode:";
            // 
            // txtProductSearch
            // 
            this.txtProductSearch.Font = new Font("Segoe UI", 10F);
            this.txtProductSearch.Location = new Point(100, 30);
            this.txtProductSearch.Name = "txtProductSearch";
            this.txtProductSearch.Size = new Size(180, 25);
            this.txtProductSearch.TabIndex = 0;
            // 
            // btnSearchProduct
            // 
            this.btnSearchProduct.BackColor = Color.FromArgb(52, 152, 219);
            this.btnSearchProduct.Cursor = Cursors.Hand;
            this.btnSearchProduct.FlatAppearance.BorderSize = 0;
            this.btnSearchProduct.FlatStyle = FlatStyle.Flat;
            this.btnSearchProduct.Font = new Font("Segoe UI", 9F);
            this.btnSearchProduct.ForeColor = Color.White;
            this.btnSearchProduct.Location = new Point(290, 30);
            this.btnSearchProduct.Name = "btnSearchProduct";
            this.btnSearchProduct.Size = new Size(60, 27);
            this.btnSearchProduct.TabIndex = 1;
            this.btnSearchProduct.Text = "Go";
            this.btnSearchProduct.UseVisualStyleBackColor = false;
            this.btnSearchProduct.Click += new EventHandler(this.btnSearchProduct_Click);
            // 
            // lblProductSearch
            // 
            this.lblProductSearch.AutoSize = true;
            this.lblProductSearch.Font = new Font("Segoe UI", 9F);
            this.lblProductSearch.Location = new Point(10, 30);
            this.lblProductSearch.Name = "lblProductSearch";
            this.lblProductSearch.Size = new Size(87, 15);
            this.lblProductSearch.TabIndex = 0;
            this.lblProductSearch.Text = "Product Name:";
            // 
            // grpProducts
            // 
            this.grpProducts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grpProducts.Controls.Add(this.dgvProducts);
            this.grpProducts.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpProducts.Location = new Point(10, 280);
            this.grpProducts.Name = "grpProducts";
            this.grpProducts.Size = new Size(374, 350);
            this.grpProducts.TabIndex = 3;
            this.grpProducts.TabStop = false;
            this.grpProducts.Text = "📦 Products";
            // 
            // dgvProducts
            // 
            this.dgvProducts.AllowUserToAddRows = false;
            this.dgvProducts.AllowUserToDeleteRows = false;
            this.dgvProducts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProducts.BackgroundColor = Color.White;
            this.dgvProducts.BorderStyle = BorderStyle.None;
            this.dgvProducts.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvProducts.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dgvProducts.ColumnHeadersHeight = 30;
            this.dgvProducts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvProducts.Dock = DockStyle.Fill;
            this.dgvProducts.Location = new Point(3, 21);
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.ReadOnly = true;
            this.dgvProducts.RowHeadersVisible = false;
            this.dgvProducts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvProducts.Size = new Size(368, 596);
            this.dgvProducts.TabIndex = 0;
            this.dgvProducts.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvProducts_CellDoubleClick);
            // 
            // panelCenter
            // 
            this.panelCenter.BackColor = Color.FromArgb(248, 249, 250);
            this.panelCenter.Controls.Add(this.grpOrderActions);
            this.panelCenter.Controls.Add(this.grpOrder);
            this.panelCenter.Dock = DockStyle.Fill;
            this.panelCenter.Location = new Point(394, 60);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new Size(596, 640);
            this.panelCenter.TabIndex = 2;
            // 
            // grpOrderActions
            // 
            this.grpOrderActions.Controls.Add(this.btnLoadHeld);
            this.grpOrderActions.Controls.Add(this.btnSaveSale);
            this.grpOrderActions.Controls.Add(this.btnHoldSale);
            this.grpOrderActions.Controls.Add(this.btnRefund);
            this.grpOrderActions.Controls.Add(this.btnRemoveItem);
            this.grpOrderActions.Controls.Add(this.btnClearOrder);
            this.grpOrderActions.Dock = DockStyle.Bottom;
            this.grpOrderActions.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpOrderActions.Location = new Point(0, 500);
            this.grpOrderActions.Name = "grpOrderActions";
            this.grpOrderActions.Size = new Size(596, 140);
            this.grpOrderActions.TabIndex = 1;
            this.grpOrderActions.TabStop = false;
            this.grpOrderActions.Text = "⚙\uFE0F Order Actions / Tools";
            // 
            // btnRefund
            // 
            this.btnRefund.BackColor = Color.FromArgb(155, 89, 182);
            this.btnRefund.Cursor = Cursors.Hand;
            this.btnRefund.FlatAppearance.BorderSize = 0;
            this.btnRefund.FlatStyle = FlatStyle.Flat;
            this.btnRefund.Font = new Font("Segoe UI", 10F);
            this.btnRefund.ForeColor = Color.White;
            this.btnRefund.Location = new Point(400, 25);
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Size = new Size(160, 40);
            this.btnRefund.TabIndex = 2;
            this.btnRefund.Text = "💰 Refund (F8)";
            this.btnRefund.UseVisualStyleBackColor = false;
            this.btnRefund.Click += new EventHandler(this.btnRefund_Click);
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.BackColor = Color.FromArgb(241, 196, 15);
            this.btnRemoveItem.Cursor = Cursors.Hand;
            this.btnRemoveItem.FlatAppearance.BorderSize = 0;
            this.btnRemoveItem.FlatStyle = FlatStyle.Flat;
            this.btnRemoveItem.Font = new Font("Segoe UI", 10F);
            this.btnRemoveItem.ForeColor = Color.White;
            this.btnRemoveItem.Location = new Point(20, 25);
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new Size(160, 40);
            this.btnRemoveItem.TabIndex = 0;
            this.btnRemoveItem.Text = "➖ Remove (F5)";
            this.btnRemoveItem.UseVisualStyleBackColor = false;
            this.btnRemoveItem.Click += new EventHandler(this.btnRemoveItem_Click);
            // 
            // btnClearOrder
            // 
            this.btnClearOrder.BackColor = Color.FromArgb(231, 76, 60);
            this.btnClearOrder.Cursor = Cursors.Hand;
            this.btnClearOrder.FlatAppearance.BorderSize = 0;
            this.btnClearOrder.FlatStyle = FlatStyle.Flat;
            this.btnClearOrder.Font = new Font("Segoe UI", 10F);
            this.btnClearOrder.ForeColor = Color.White;
            this.btnClearOrder.Location = new Point(210, 25);
            this.btnClearOrder.Name = "btnClearOrder";
            this.btnClearOrder.Size = new Size(160, 40);
            this.btnClearOrder.TabIndex = 1;
            this.btnClearOrder.Text = "🗑\uFE0F Clear (F6)";
            this.btnClearOrder.UseVisualStyleBackColor = false;
            this.btnClearOrder.Click += new EventHandler(this.btnClearOrder_Click);
            // 
            // btnHoldSale
            // 
            this.btnHoldSale.BackColor = Color.FromArgb(230, 126, 34);
            this.btnHoldSale.Cursor = Cursors.Hand;
            this.btnHoldSale.FlatAppearance.BorderSize = 0;
            this.btnHoldSale.FlatStyle = FlatStyle.Flat;
            this.btnHoldSale.Font = new Font("Segoe UI", 10F);
            this.btnHoldSale.ForeColor = Color.White;
            this.btnHoldSale.Location = new Point(20, 75);
            this.btnHoldSale.Name = "btnHoldSale";
            this.btnHoldSale.Size = new Size(160, 40);
            this.btnHoldSale.TabIndex = 3;
            this.btnHoldSale.Text = "⏸\uFE0F Hold Sale";
            this.btnHoldSale.UseVisualStyleBackColor = false;
            this.btnHoldSale.Click += new EventHandler(this.btnHoldSale_Click);
            // 
            // btnSaveSale
            // 
            this.btnSaveSale.BackColor = Color.FromArgb(46, 204, 113);
            this.btnSaveSale.Cursor = Cursors.Hand;
            this.btnSaveSale.FlatAppearance.BorderSize = 0;
            this.btnSaveSale.FlatStyle = FlatStyle.Flat;
            this.btnSaveSale.Font = new Font("Segoe UI", 10F);
            this.btnSaveSale.ForeColor = Color.White;
            this.btnSaveSale.Location = new Point(210, 75);
            this.btnSaveSale.Name = "btnSaveSale";
            this.btnSaveSale.Size = new Size(160, 40);
            this.btnSaveSale.TabIndex = 4;
            this.btnSaveSale.Text = "💾 Save/Quote";
            this.btnSaveSale.UseVisualStyleBackColor = false;
            this.btnSaveSale.Click += new EventHandler(this.btnSaveSale_Click);
            // 
            // btnLoadHeld
            // 
            this.btnLoadHeld.BackColor = Color.FromArgb(52, 152, 219);
            this.btnLoadHeld.Cursor = Cursors.Hand;
            this.btnLoadHeld.FlatAppearance.BorderSize = 0;
            this.btnLoadHeld.FlatStyle = FlatStyle.Flat;
            this.btnLoadHeld.Font = new Font("Segoe UI", 10F);
            this.btnLoadHeld.ForeColor = Color.White;
            this.btnLoadHeld.Location = new Point(400, 75);
            this.btnLoadHeld.Name = "btnLoadHeld";
            this.btnLoadHeld.Size = new Size(160, 40);
            this.btnLoadHeld.TabIndex = 5;
            this.btnLoadHeld.Text = "📂 Recall Held";
            this.btnLoadHeld.UseVisualStyleBackColor = false;
            this.btnLoadHeld.Click += new EventHandler(this.btnLoadHeld_Click);
            // 
            // grpOrder
            // 
            this.grpOrder.Controls.Add(this.dgvOrder);
            this.grpOrder.Dock = DockStyle.Fill;
            this.grpOrder.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpOrder.Location = new Point(0, 0);
            this.grpOrder.Name = "grpOrder";
            this.grpOrder.Size = new Size(596, 640);
            this.grpOrder.TabIndex = 0;
            this.grpOrder.TabStop = false;
            this.grpOrder.Text = "🛒 Current Order";
            // 
            // dgvOrder
            // 
            this.dgvOrder.AllowUserToAddRows = false;
            this.dgvOrder.AllowUserToDeleteRows = false;
            this.dgvOrder.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOrder.BackgroundColor = Color.White;
            this.dgvOrder.BorderStyle = BorderStyle.None;
            this.dgvOrder.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvOrder.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dgvOrder.ColumnHeadersHeight = 30;
            this.dgvOrder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOrder.Dock = DockStyle.Fill;
            this.dgvOrder.Location = new Point(3, 21);
            this.dgvOrder.Name = "dgvOrder";
            this.dgvOrder.ReadOnly = true;
            this.dgvOrder.RowHeadersVisible = false;
            this.dgvOrder.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrder.Size = new Size(590, 616);
            this.dgvOrder.TabIndex = 0;
            this.dgvOrder.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn colItem = new DataGridViewTextBoxColumn();
            colItem.DataPropertyName = "ProductName";
            colItem.HeaderText = "Item";
            colItem.Name = "colItem";
            colItem.ReadOnly = true;
            this.dgvOrder.Columns.Add(colItem);
            DataGridViewTextBoxColumn colQty = new DataGridViewTextBoxColumn();
            colQty.DataPropertyName = "Quantity";
            colQty.HeaderText = "Qty";
            colQty.Name = "colQty";
            colQty.ReadOnly = true;
            colQty.Width = 50;
            this.dgvOrder.Columns.Add(colQty);
            DataGridViewTextBoxColumn colPrice = new DataGridViewTextBoxColumn();
            colPrice.DataPropertyName = "UnitPrice";
            colPrice.HeaderText = "Price";
            colPrice.Name = "colPrice";
            colPrice.ReadOnly = true;
            colPrice.DefaultCellStyle.Format = "N2";
            this.dgvOrder.Columns.Add(colPrice);
            DataGridViewTextBoxColumn colTotal = new DataGridViewTextBoxColumn();
            colTotal.DataPropertyName = "TotalPrice";
            colTotal.HeaderText = "Total";
            colTotal.Name = "colTotal";
            colTotal.ReadOnly = true;
            colTotal.DefaultCellStyle.Format = "N2";
            this.dgvOrder.Columns.Add(colTotal);
            // 
            // panelRight
            // 
            this.panelRight.BackColor = Color.FromArgb(248, 249, 250);
            this.panelRight.Controls.Add(this.grpTotals);
            this.panelRight.Controls.Add(this.grpPayment);
            this.panelRight.Dock = DockStyle.Right;
            this.panelRight.Location = new Point(990, 60);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new Size(380, 640);
            this.panelRight.TabIndex = 3;
            // 
            // grpTotals
            // 
            this.grpTotals.Controls.Add(this.lblDiscount);
            this.grpTotals.Controls.Add(this.lblTotal);
            this.grpTotals.Controls.Add(this.lblTax);
            this.grpTotals.Controls.Add(this.lblSubtotal);
            this.grpTotals.Controls.Add(this.lblItemCount);
            this.grpTotals.Controls.Add(this.txtQuantity);
            this.grpTotals.Controls.Add(this.lblQty);
            this.grpTotals.Dock = DockStyle.Top;
            this.grpTotals.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpTotals.Location = new Point(0, 0);
            this.grpTotals.Name = "grpTotals";
            this.grpTotals.Size = new Size(380, 183);
            this.grpTotals.TabIndex = 0;
            this.grpTotals.TabStop = false;
            this.grpTotals.Text = "💰 Order Summary";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            this.lblTotal.ForeColor = Color.FromArgb(41, 128, 185);
            this.lblTotal.Location = new Point(20, 130);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(145, 30);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "Total: ZMW0";
            this.lblTotal.Click += new EventHandler(this.lblTotal_Click);
            // 
            // lblTax
            // 
            this.lblTax.AutoSize = true;
            this.lblTax.Font = new Font("Segoe UI", 10F);
            this.lblTax.Location = new Point(20, 110);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new Size(115, 19);
            this.lblTax.TabIndex = 2;
            this.lblTax.Text = "Tax (16%): ZMW0";
            // 
            // lblSubtotal
            // 
            this.lblSubtotal.AutoSize = true;
            this.lblSubtotal.Font = new Font("Segoe UI", 10F);
            this.lblSubtotal.Location = new Point(21, 71);
            this.lblSubtotal.Name = "lblSubtotal";
            this.lblSubtotal.Size = new Size(109, 19);
            this.lblSubtotal.TabIndex = 1;
            this.lblSubtotal.Text = "Subtotal: ZMW0";
            this.lblSubtotal.Click += new EventHandler(this.lblSubtotal_Click);
            // 
            // lblItemCount
            // 
            this.lblItemCount.AutoSize = true;
            this.lblItemCount.Font = new Font("Segoe UI", 10F);
            this.lblItemCount.Location = new Point(21, 43);
            this.lblItemCount.Name = "lblItemCount";
            this.lblItemCount.Size = new Size(58, 19);
            this.lblItemCount.TabIndex = 0;
            this.lblItemCount.Text = "Items: 0";
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.lblDiscount.ForeColor = Color.FromArgb(46, 204, 113);
            this.lblDiscount.Location = new Point(20, 91);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new Size(110, 19);
            this.lblDiscount.TabIndex = 4;
            this.lblDiscount.Text = "Discount: ZMW0";
            this.lblDiscount.Visible = false;
            // 
            // grpPayment
            // 
            this.grpPayment.Controls.Add(this.btnCardPayment);
            this.grpPayment.Controls.Add(this.btnMobilePayment);
            this.grpPayment.Controls.Add(this.btnCashPayment);
            this.grpPayment.Dock = DockStyle.Fill;
            this.grpPayment.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpPayment.Location = new Point(0, 0);
            this.grpPayment.Name = "grpPayment";
            this.grpPayment.Size = new Size(380, 640);
            this.grpPayment.TabIndex = 1;
            this.grpPayment.TabStop = false;
            this.grpPayment.Text = "💳 Payment / Adjustments";
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Font = new Font("Segoe UI", 10F);
            this.lblQty.Location = new Point(200, 43);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new Size(66, 19);
            this.lblQty.TabIndex = 6;
            this.lblQty.Text = "Next Qty:";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Font = new Font("Segoe UI", 12F);
            this.txtQuantity.Location = new Point(270, 38);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new Size(80, 29);
            this.txtQuantity.TabIndex = 5;
            this.txtQuantity.Text = "1";
            this.txtQuantity.TextAlign = HorizontalAlignment.Center;
            // 
            // btnCardPayment
            // 
            this.btnCardPayment.BackColor = Color.FromArgb(155, 89, 182);
            this.btnCardPayment.Cursor = Cursors.Hand;
            this.btnCardPayment.FlatAppearance.BorderSize = 0;
            this.btnCardPayment.FlatStyle = FlatStyle.Flat;
            this.btnCardPayment.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.btnCardPayment.ForeColor = Color.White;
            this.btnCardPayment.Location = new Point(20, 270);
            this.btnCardPayment.Name = "btnCardPayment";
            this.btnCardPayment.Size = new Size(340, 60);
            this.btnCardPayment.TabIndex = 2;
            this.btnCardPayment.Text = "💳 Card (F11)";
            this.btnCardPayment.UseVisualStyleBackColor = false;
            this.btnCardPayment.Click += new EventHandler(this.btnCardPayment_Click);
            // 
            // btnMobilePayment
            // 
            this.btnMobilePayment.BackColor = Color.FromArgb(46, 204, 113);
            this.btnMobilePayment.Cursor = Cursors.Hand;
            this.btnMobilePayment.FlatAppearance.BorderSize = 0;
            this.btnMobilePayment.FlatStyle = FlatStyle.Flat;
            this.btnMobilePayment.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.btnMobilePayment.ForeColor = Color.White;
            this.btnMobilePayment.Location = new Point(21, 336);
            this.btnMobilePayment.Name = "btnMobilePayment";
            this.btnMobilePayment.Size = new Size(340, 60);
            this.btnMobilePayment.TabIndex = 1;
            this.btnMobilePayment.Text = "📱 Mobile (F12)";
            this.btnMobilePayment.UseVisualStyleBackColor = false;
            this.btnMobilePayment.Click += new EventHandler(this.btnMobilePayment_Click);
            // 
            // btnCashPayment
            // 
            this.btnCashPayment.BackColor = Color.FromArgb(52, 152, 219);
            this.btnCashPayment.Cursor = Cursors.Hand;
            this.btnCashPayment.FlatAppearance.BorderSize = 0;
            this.btnCashPayment.FlatStyle = FlatStyle.Flat;
            this.btnCashPayment.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.btnCashPayment.ForeColor = Color.White;
            this.btnCashPayment.Location = new Point(20, 204);
            this.btnCashPayment.Name = "btnCashPayment";
            this.btnCashPayment.Size = new Size(340, 60);
            this.btnCashPayment.TabIndex = 0;
            this.btnCashPayment.Text = "💵 Cash (F10)";
            this.btnCashPayment.UseVisualStyleBackColor = false;
            this.btnCashPayment.Click += new EventHandler(this.btnCashPayment_Click);
            // 
            // CashierDashboardForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 249, 250);
            this.ClientSize = new Size(1370, 700);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "CashierDashboardForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DORVADEX POS - Cashier Dashboard";
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.grpTableSelection.ResumeLayout(false);
            this.grpTableSelection.PerformLayout();
            this.grpCategories.ResumeLayout(false);
            this.grpCategories.PerformLayout();
            this.grpProductSearch.ResumeLayout(false);
            this.grpProductSearch.PerformLayout();
            this.grpProducts.ResumeLayout(false);
            ((ISupportInitialize)this.dgvProducts).EndInit();
            this.panelCenter.ResumeLayout(false);
            this.grpOrderActions.ResumeLayout(false);
            this.grpOrder.ResumeLayout(false);
            ((ISupportInitialize)this.dgvOrder).EndInit();
            this.panelRight.ResumeLayout(false);
            this.grpTotals.ResumeLayout(false);
            this.grpTotals.PerformLayout();
            this.grpPayment.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
