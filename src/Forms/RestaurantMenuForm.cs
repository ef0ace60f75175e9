/*
 * Runs the restaurant sales screen. It loads the menu and tax rate from SQLite and shows a
 * two-level tile menu, categories first and then products. Each product click adds to the current
 * order, which is bound to the order grid. UpdateOrderDisplay recomputes subtotal, promotion
 * discount, tax and total into the labels after every change, and payment reads those label texts
 * back before it writes the sale, its items and the stock changes in one transaction. Orders can
 * also be held and recalled, which deletes the stored copy, or saved as quotations, and function
 * keys mirror the buttons.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Point_of_sale
{
    public partial class RestaurantMenuForm : Form
    {
        /// <summary>
        /// Menu cache filled once by LoadRestaurantProducts; the category and product tiles are
        /// built from it, so database changes made while the form is open are not seen.
        /// </summary>
        private List<Product> products;
        /// <summary>
        /// Lines of the order being rung up. The grid binds to this list, and payment, holding,
        /// quotations and the kitchen print all read it.
        /// </summary>
        private List<OrderItem> currentOrder;
        /// <summary>
        /// Empty means no table is chosen. The value is stored as the held sale's TableNumber and
        /// appears in the sale's CustomerType and on the receipt.
        /// </summary>
        private string selectedTable = "";
        /// <summary>
        /// Kept as a fraction, not a percentage: 0.16 means 16%. UpdateOrderDisplay multiplies the
        /// taxable amount by it, and the labels multiply it by 100 again for display.
        /// </summary>
        private decimal currentTaxRate = 0.16m; // Default fallback, will be loaded from DB
        /// <summary>
        /// 1 shows category buttons and 2 shows the product tiles of selectedCategory.
        /// CreateFoodButtons switches on this value, so set it before calling that method.
        /// </summary>
        private int currentMenuLevel = 1;
        /// <summary>
        /// Holds a real category name, an empty string for products with no category, or the marker
        /// "All Items", which lists every product.
        /// </summary>
        private string selectedCategory = "";
        /// <summary>
        /// Declared here, not with the other controls, but created and placed by
        /// InitializeComponent. It shows the selected line's quantity, or the quantity for the next
        /// product added when no line is selected.
        /// </summary>
        private TextBox txtQuantity;
        private Label lblQty;

        public RestaurantMenuForm()
        {
            // Must run first, because every later step uses the controls it creates.
            InitializeComponent();

            // The lists are created before the loaders, since LoadRestaurantProducts clears and
            // fills products and the display code reads currentOrder.
            this.products = new List<Product>();
            this.currentOrder = new List<OrderItem>();

            // Products must be loaded before CreateFoodButtons, because the tiles and categories
            // are built from this list.
            LoadRestaurantProducts();
            LoadTaxRate();
            LoadLogo();
            CreateFoodButtons();

            // Wire up table selection
            cmbTable.SelectedIndexChanged += cmbTable_SelectedIndexChanged;

            // Enable keyboard handling
            this.KeyPreview = true;
            // KeyPreview lets the form see key presses before the focused control does, so the
            // function keys work whatever has focus.
            this.KeyDown += RestaurantMenuForm_KeyDown;

            // Optimize for touch screen
            OptimizeForTouchScreen();

            // Add event handler for txtQuantity
            txtQuantity.TextChanged += txtQuantity_TextChanged;
            // These handlers are attached after the menu is built. Each one detaches the other
            // while it runs, so editing the quantity and changing the selection do not feed back
            // into each other.
            dgvOrder.SelectionChanged += dgvOrder_SelectionChanged;
        }

        /// <summary>
        /// Reads the TaxRate setting as a percentage and divides it by 100. For example, a stored
        /// "16" gives 0.16. If no row exists or neither parse succeeds, the 0.16 default stays.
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
                        // ExecuteScalar returns null when there is no TaxRate row, so
                        // currentTaxRate keeps its default.
                        if (result != null)
                        {
                            string val = result.ToString();
                            // Use InvariantCulture for consistency across locales (prevents accidental /100)
                            if (decimal.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal taxVal))
                            {
                                this.currentTaxRate = taxVal / 100m;
                            }
                            else if (decimal.TryParse(val, out decimal fallbackVal))
                            {
                                // Second attempt with the current culture, for a value written
                                // with a local decimal separator that the invariant parse rejects.
                                this.currentTaxRate = fallbackVal / 100m;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading tax rate: " + ex.Message, "Debug Error");
            }
            // Runs even after a load error. Any TaxEnabled value other than "true", compared
            // without case, sets the rate to zero, so no tax is charged and the label shows 0%.
            if (DatabaseHelper.GetSetting("TaxEnabled", "true").ToLower() != "true") this.currentTaxRate = 0;
        }

        /// <summary>
        /// Shows pos_logo.jpg from the application folder in the header, scaled to fit. A missing
        /// file leaves the picture box empty, and any load error is only written to the console.
        /// </summary>
        private void LoadLogo()
        {
            try
            {
                string logoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pos_logo.jpg");
                if (File.Exists(logoPath))
                {
                    // Image.FromFile keeps the file open while the image is alive, so the logo
                    // file stays in use while the form shows it.
                    pictureBoxBrand.Image = Image.FromFile(logoPath);
                    pictureBoxBrand.SizeMode = PictureBoxSizeMode.Zoom;
                }
            }
            catch (Exception ex)
            {
                // Handle or log error silently to not disrupt POS
                Console.WriteLine("Could not load logo: " + ex.Message);
            }
        }

        private void RestaurantMenuForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Each handled key sets e.Handled so the focused control does not also act on it. Most
            // keys call the same handler as the matching button.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    e.Handled = true;
                    ShowShortcutsHelp();
                    break;
                case Keys.F2:
                    e.Handled = true;
                    // F2 opens the table list; choosing a table fires
                    // cmbTable_SelectedIndexChanged, which sets selectedTable.
                    cmbTable.Focus();
                    cmbTable.DroppedDown = true;
                    break;
                case Keys.F5:
                    e.Handled = true;
                    // Passes the KeyEventArgs as the EventArgs; the handler ignores both
                    // arguments.
                    btnRemoveItem_Click(sender, e);
                    break;
                case Keys.F6:
                    e.Handled = true;
                    btnClear_Click(sender, e);
                    break;
                case Keys.F8:
                    e.Handled = true;
                    if (btnRefund != null) btnRefund_Click(sender, e);
                    break;
                case Keys.F9:
                    e.Handled = true;
                    btnOpenDrawer_Click(sender, e);
                    break;
                case Keys.F7:
                    e.Handled = true;
                    // F7 reprints the whole order to the kitchen. Adding products prints only the
                    // added lines, so this is the way to send everything again.
                    if (currentOrder.Count > 0)
                    {
                        PrintKitchenOrder();
                        MessageBox.Show("Kitchen order printed!", "Kitchen Print", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                case Keys.F10:
                    e.Handled = true;
                    btnPayCash_Click(sender, e);
                    break;
                case Keys.F11:
                    e.Handled = true;
                    btnPayCard_Click(sender, e);
                    break;
                case Keys.F12:
                    e.Handled = true;
                    btnPayMobile_Click(sender, e);
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    // Clearing the selection fires dgvOrder_SelectionChanged, which puts "1" back
                    // in the quantity box for the next product.
                    dgvOrder.ClearSelection();
                    pnlFoodItems.Focus();
                    break;
                case Keys.L:
                    // Only Ctrl+L logs out; a plain L falls through without setting Handled, so it
                    // reaches the focused control.
                    if (e.Control)
                    {
                        e.Handled = true;
                        btnLogout_Click(sender, e);
                    }
                    break;
            }
        }

        private void ShowShortcutsHelp()
        {
            // Keep this text in step with the cases in RestaurantMenuForm_KeyDown when keys are
            // added or changed.
            string help = "⌨\uFE0F KEYBOARD SHORTCUTS\r\n\r\n" +
                         "NAVIGATION:\r\n" +
                         "  F2  - Select Table\r\n\r\n" +
                         "ORDER ACTIONS:\r\n" +
                         "  F5  - Remove Selected Item\r\n" +
                         "  F6  - Clear Entire Order\r\n" +
                         "  F7  - Print to Kitchen\r\n" +
                         "  F8  - Process Refund\r\n" +
                         "  F9  - Open Cash Drawer\r\n\r\n" +
                         "PAYMENTS:\r\n" +
                         "  F10 - Cash Payment\r\n" +
                         "  F11 - Card Payment\r\n" +
                         "  F12 - Mobile Money Payment\r\n\r\n" +
                         "GENERAL:\r\n" +
                         "  Esc    - Cancel / Deselect\r\n" +
                         "  Ctrl+L - Logout\r\n\r\n" +
                         "TIP: Click on food items to add them \r\nto the current order!";

            MessageBox.Show(help, "Keyboard Shortcuts - DORVADEX POS", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Does nothing unless TouchScreenHelper reports a touch screen. It then enlarges the main
        /// payment and clear buttons, the table list, the grid, the total labels and the order
        /// panels.
        /// </summary>
        private void OptimizeForTouchScreen()
        {
            if (TouchScreenHelper.IsTouchScreen)
            {
                TouchScreenHelper.OptimizeForm(this);

                TouchScreenHelper.OptimizeButton(btnPayCash);
                TouchScreenHelper.OptimizeButton(btnPayCard);
                TouchScreenHelper.OptimizeButton(btnPayMobile);
                TouchScreenHelper.OptimizeButton(btnClear);

                TouchScreenHelper.OptimizeComboBox(cmbTable);
                TouchScreenHelper.OptimizeDataGridView(dgvOrder);

                TouchScreenHelper.OptimizeLabel(lblSubtotal);
                TouchScreenHelper.OptimizeLabel(lblTax);
                TouchScreenHelper.OptimizeLabel(lblTotal);

                TouchScreenHelper.OptimizePanel(panelOrderItems);
                TouchScreenHelper.OptimizePanel(panelOrderTotals);
                TouchScreenHelper.OptimizePanel(panelOrderActions);

                TouchScreenHelper.AddTouchFeedback(btnPayCash);
                TouchScreenHelper.AddTouchFeedback(btnPayCard);
                TouchScreenHelper.AddTouchFeedback(btnPayMobile);
                TouchScreenHelper.AddTouchFeedback(btnClear);

                if (TouchScreenHelper.IsTabletDevice)
                {
                    // Tablets always open maximized, whatever the window state at this point.
                    this.WindowState = FormWindowState.Maximized;
                }

                OptimizeFoodButtonsForTouch();
            }
        }

        /// <summary>
        /// Changes only Panel children of the tile area, which are product tiles. Category tiles
        /// are Buttons and stay as they are.
        /// </summary>
        private void OptimizeFoodButtonsForTouch()
        {
            if (TouchScreenHelper.IsTouchScreen)
            {
                foreach (Control control in pnlFoodItems.Controls)
                {
                    if (control is Panel pnl)
                    {
                        pnl.MinimumSize = new Size(120, 120);
                        pnl.Padding = new Padding(10);

                        foreach (Control child in pnl.Controls)
                        {
                            if (child is PictureBox pb)
                            {
                                pb.MinimumSize = new Size(100, 80);
                            }
                            else if (child is Label lbl)
                            {
                                TouchScreenHelper.OptimizeLabel(lbl);
                                // Math.Max keeps the label font at 11 points or more; a larger
                                // existing size is kept, and the style becomes bold.
                                lbl.Font = new Font(lbl.Font.FontFamily, Math.Max(11, lbl.Font.Size), FontStyle.Bold);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the menu cache in Category, then Name order, which also sets the order of the
        /// category tiles. A null CostPrice becomes 0. A null Id, Price or Stock makes Convert
        /// throw, so the error message is shown and the list keeps only the rows read before that
        /// row.
        /// </summary>
        private void LoadRestaurantProducts()
        {
            products.Clear();
            try
            {
                string query = "SELECT * FROM Products ORDER BY Category, Name";
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                products.Add(new Product
                                {
                                    Id = Convert.ToInt32(reader["Id"]),
                                    Name = reader["Name"].ToString() ?? "",
                                    Barcode = reader["Barcode"].ToString() ?? "",
                                    Price = Convert.ToDecimal(reader["Price"]),
                                    CostPrice = reader["CostPrice"] != DBNull.Value ? Convert.ToDecimal(reader["CostPrice"]) : 0m,
                                    Stock = Convert.ToInt32(reader["Stock"]),
                                    Category = reader["Category"].ToString() ?? "",
                                    Description = reader["Description"].ToString() ?? "",
                                    ImageName = reader["ImageName"].ToString() ?? ""
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading menu: " + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the tile area for currentMenuLevel. The old tiles are disposed first, and so
        /// are their pictures, which releases the image files Image.FromFile keeps open.
        /// </summary>
        private void CreateFoodButtons()
        {
            // the buttons of the level shown before, with the pictures loaded for them
            foreach (Control old in pnlFoodItems.Controls.Cast<Control>().ToList())
            {
                foreach (PictureBox picture in old.Controls.OfType<PictureBox>()) picture.Image?.Dispose();
                old.Dispose();
            }
            // Disposing a control removes it from its parent, so this Clear catches anything left
            // over.
            pnlFoodItems.Controls.Clear();

            if (currentMenuLevel == 1)
            {
                CreateCategoryButtons();
                btnBackToCategories.Visible = false;
                lblCurrentCategory.Visible = false;
                panelCategories.Visible = true;
            }
            else
            {
                // In product view the back button and category caption are shown. panelCategories
                // keeps its current visibility here.
                CreateProductButtonsForCategory(selectedCategory);
                btnBackToCategories.Visible = true;
                lblCurrentCategory.Text = selectedCategory;
                lblCurrentCategory.Visible = true;
            }
        }

        /// <summary>
        /// One button per distinct category, in the order the categories first appear in products.
        /// </summary>
        private void CreateCategoryButtons()
        {
            var categories = products.Select(p => p.Category).Distinct().ToList();

            // With no products, or only products without a category, there is nothing to choose
            // from. The method goes straight to the product view for "All Items" and returns at
            // once, without adding buttons.
            if (categories.Count == 0 || (categories.Count == 1 && string.IsNullOrEmpty(categories[0])))
            {
                currentMenuLevel = 2;
                selectedCategory = "All Items";
                // Recursion ends after one step: the level is now 2, so CreateFoodButtons takes
                // the product branch.
                CreateFoodButtons();
                return;
            }

            foreach (string category in categories)
            {
                // Products whose Category is empty get the label "Uncategorized". selectedCategory
                // still receives the empty string, so the product view lists those products.
                string displayName = string.IsNullOrEmpty(category) ? "Uncategorized" : category;
                Button catBtn = new Button
                {
                    Text = displayName,
                    Size = new Size(180, 100),
                    Font = new Font("Segoe UI", 12, FontStyle.Bold),
                    BackColor = Color.FromArgb(41, 128, 185),
                    ForeColor = Color.White,
                    FlatStyle = FlatStyle.Flat,
                    Cursor = Cursors.Hand,
                    Margin = new Padding(10)
                };
                catBtn.FlatAppearance.BorderSize = 0;

                // The foreach variable is new on each pass, so each button's lambda keeps its own
                // category.
                catBtn.Click += (s, e) =>
                {
                    selectedCategory = category;
                    currentMenuLevel = 2;
                    CreateFoodButtons();
                };

                pnlFoodItems.Controls.Add(catBtn);
            }
        }

        /// <summary>
        /// Builds one 150 by 120 tile per product: picture on top, then name and price. Clicking
        /// any part of a tile adds that product to the order.
        /// </summary>
        private void CreateProductButtonsForCategory(string category)
        {
            var productsInCategory = products.Where(p => p.Category == category).ToList();

            // The marker name switches to the full list, so a category that is really called "All
            // Items" also shows every product.
            if (category == "All Items")
            {
                productsInCategory = products;
            }

            foreach (Product product in productsInCategory)
            {
                Panel foodPanel = new Panel
                {
                    Size = new Size(150, 120),
                    BorderStyle = BorderStyle.FixedSingle,
                    BackColor = Color.White,
                    Cursor = Cursors.Hand,
                    Margin = new Padding(10)
                };

                PictureBox foodImage = new PictureBox
                {
                    Size = new Size(140, 70),
                    Location = new Point(5, 5),
                    SizeMode = PictureBoxSizeMode.Zoom,
                    BackColor = Color.FromArgb(240, 240, 240)
                };

                // With no image name, a missing file or an image that will not load, the tile
                // shows the category colour from GetFoodColor instead.
                try
                {
                    string imgPath = "";

                    if (!string.IsNullOrEmpty(product.ImageName))
                    {
                        // Product images live under DataDirectory in a ProductImages folder, keyed
                        // by the file name stored on the product.
                        imgPath = Path.Combine(DatabaseHelper.DataDirectory, "ProductImages", product.ImageName);
                    }

                    if (!string.IsNullOrEmpty(imgPath) && File.Exists(imgPath))
                    {
                        foodImage.Image = Image.FromFile(imgPath);
                    }
                    else
                    {
                        foodImage.BackColor = GetFoodColor(product.Category);
                    }
                }
                catch
                {
                    foodImage.BackColor = GetFoodColor(product.Category);
                }

                Label lblName = new Label
                {
                    Text = product.Name,
                    Size = new Size(140, 20),
                    Location = new Point(5, 80),
                    Font = new Font("Segoe UI", 9, FontStyle.Bold),
                    TextAlign = ContentAlignment.MiddleCenter,
                    ForeColor = Color.FromArgb(41, 128, 185)
                };

                Label lblPrice = new Label
                {
                    Text = $"K{product.Price:F2}",
                    Size = new Size(140, 20),
                    Location = new Point(5, 100),
                    Font = new Font("Segoe UI", 10, FontStyle.Bold),
                    TextAlign = ContentAlignment.MiddleCenter,
                    ForeColor = Color.FromArgb(46, 204, 113)
                };

                foodPanel.Controls.Add(foodImage);
                foodPanel.Controls.Add(lblName);
                foodPanel.Controls.Add(lblPrice);

                // Clicks on child controls do not reach the parent panel in WinForms, so the same
                // handler is attached to the panel and to each child.
                EventHandler clickEvent = (sender, e) => AddProductToOrder(product);
                foodPanel.Click += clickEvent;
                foodImage.Click += clickEvent;
                lblName.Click += clickEvent;
                lblPrice.Click += clickEvent;

                pnlFoodItems.Controls.Add(foodPanel);
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            selectedCategory = "All Items";
            currentMenuLevel = 2;
            CreateFoodButtons();
        }

        private void btnBackToCategories_Click(object sender, EventArgs e)
        {
            currentMenuLevel = 1;
            selectedCategory = "";
            CreateFoodButtons();
        }

        /// <summary>
        /// Matches the category text exactly, with case. Any other category, including an empty
        /// one, gets light grey.
        /// </summary>
        private Color GetFoodColor(string category)
        {
            switch (category)
            {
                case "Main Course": return Color.FromArgb(255, 182, 193);
                case "Appetizer": return Color.FromArgb(255, 218, 185);
                case "Salad": return Color.FromArgb(144, 238, 144);
                case "Side": return Color.FromArgb(255, 255, 224);
                case "Dessert": return Color.FromArgb(221, 160, 221);
                default: return Color.LightGray;
            }
        }

        /// <summary>
        /// Adds one line per product. Clicking a product already in the order raises its quantity
        /// instead of adding a second line, and each click sends just the added quantity to the
        /// kitchen.
        /// </summary>
        private void AddProductToOrder(Product product)
        {
            int quantity = 1;
            // The typed quantity is used only when no grid row is selected, because a selected row
            // puts its own quantity in the box. Text that is not a positive integer counts as 1.
            if (dgvOrder.SelectedRows.Count == 0 && int.TryParse(txtQuantity.Text, out int parsedQty) && parsedQty > 0)
            {
                quantity = parsedQty;
                // Setting the text with no row selected fires txtQuantity_TextChanged, which does
                // nothing when no row is selected.
                txtQuantity.Text = "1"; // the next product counts one again
            }

            // Lines are matched by ProductId only. Example: a line with quantity 2 and a new click
            // with quantity 3 at 12.50 gives quantity 5 and a total of 62.50.
            var existingItem = currentOrder.FirstOrDefault(item => item.ProductId == product.Id);

            if (existingItem != null)
            {
                existingItem.Quantity += quantity;
                // The line total is recomputed from the menu price now in the cache, not from the
                // UnitPrice stored on the line.
                existingItem.TotalPrice = existingItem.Quantity * product.Price;
            }
            else
            {
                currentOrder.Add(new OrderItem
                {
                    ProductId = product.Id,
                    ProductName = product.Name,
                    Quantity = quantity,
                    UnitPrice = product.Price,
                    CostPrice = product.CostPrice,
                    TotalPrice = product.Price * quantity,
                    Category = product.Category,
                    Components = product.Components
                });
            }

            // The grid and totals are refreshed before printing, so the screen already shows the
            // new line when the kitchen print runs.
            UpdateOrderDisplay();
            // The kitchen gets what was just added; F7 prints the whole order
            PrintKitchenOrder(new List<OrderItem> { new OrderItem { ProductId = product.Id, ProductName = product.Name, Quantity = quantity, Components = product.Components } });
        }

        /// <summary>
        /// Parks the order under a name asked for in HoldSaleForm. The order is cleared only after
        /// the save succeeds, so a failed save keeps the items on screen.
        /// </summary>
        private void btnHoldSale_Click(object? sender, EventArgs? e)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order to hold.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (HoldSaleForm holdForm = new HoldSaleForm(false))
            {
                if (holdForm.ShowDialog() == DialogResult.OK)
                {
                    string holdName = holdForm.HoldName;
                    if (!SaveHeldSaleToDb(holdName)) return;
                    currentOrder.Clear();
                    UpdateOrderDisplay();
                    MessageBox.Show("Sale held successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Writes a HeldSales header with the order total and table, then one HeldSaleItems row per
        /// line, all inside one transaction. It returns false after showing the error, and the
        /// caller then keeps the order.
        /// </summary>
        private bool SaveHeldSaleToDb(string holdName)
        {
            try
            {
                using SQLiteConnection conn = DatabaseHelper.GetConnection();
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    string query = @"INSERT INTO HeldSales (HoldName, CashierName, CreatedAt, TotalAmount, TableNumber)
                                     VALUES (@HoldName, @CashierName, @CreatedAt, @TotalAmount, @TableNumber);
                                     SELECT last_insert_rowid()";
                    long heldSaleId;
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@HoldName", holdName);
                        cmd.Parameters.AddWithValue("@CashierName", UserSession.GetDisplayName());
                        cmd.Parameters.AddWithValue("@CreatedAt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        // The stored total is the sum of line totals, before any promotion
                        // discount or tax.
                        cmd.Parameters.AddWithValue("@TotalAmount", currentOrder.Sum(i => i.TotalPrice));
                        cmd.Parameters.AddWithValue("@TableNumber", selectedTable);
                        // The batch ends with SELECT last_insert_rowid(), so ExecuteScalar returns
                        // the new header's id as a long, and the item rows are linked to that id.
                        heldSaleId = (long)cmd.ExecuteScalar();
                    }

                    string itemQuery = @"INSERT INTO HeldSaleItems (HeldSaleId, ProductId, ProductName, Quantity, UnitPrice, TotalPrice, Components)
                                           VALUES (@HeldSaleId, @ProductId, @ProductName, @Quantity, @UnitPrice, @TotalPrice, @Components)";
                    foreach (var item in currentOrder)
                    {
                        using SQLiteCommand itemCmd = new SQLiteCommand(itemQuery, conn);
                        itemCmd.Parameters.AddWithValue("@HeldSaleId", heldSaleId);
                        itemCmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                        itemCmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                        itemCmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                        itemCmd.Parameters.AddWithValue("@UnitPrice", item.UnitPrice);
                        itemCmd.Parameters.AddWithValue("@TotalPrice", item.TotalPrice);
                        itemCmd.Parameters.AddWithValue("@Components", item.Components);
                        itemCmd.ExecuteNonQuery();
                    }
                    // If any insert throws, Commit is never reached, and disposing the open
                    // transaction rolls back the header and any items already written.
                    trans.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error holding sale: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Recalling replaces the current order. If the order is not empty, the cashier must
        /// confirm first, and answering No leaves everything as it was.
        /// </summary>
        private void btnLoadHeld_Click(object? sender, EventArgs? e)
        {
            if (currentOrder.Count > 0)
            {
                if (MessageBox.Show("Current order will be cleared. Continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
            }

            using (HoldSaleForm listForm = new HoldSaleForm(true))
            {
                if (listForm.ShowDialog() == DialogResult.OK)
                {
                    int heldSaleId = listForm.SelectedHeldSaleId;
                    LoadHeldSaleFromDb(heldSaleId);
                }
            }
        }

        /// <summary>
        /// Moves a held sale back into the current order, restores its table and then deletes the
        /// stored copy, so each held sale can be recalled only once.
        /// </summary>
        private void LoadHeldSaleFromDb(int heldSaleId)
        {
            try
            {
                // The order is emptied before the first query, so the loaded lines replace it
                // rather than adding to it.
                currentOrder.Clear();
                using SQLiteConnection conn = DatabaseHelper.GetConnection();
                conn.Open();

                using (SQLiteCommand tableCmd = new SQLiteCommand("SELECT TableNumber FROM HeldSales WHERE Id = @Id", conn))
                {
                    tableCmd.Parameters.AddWithValue("@Id", heldSaleId);
                    object tableResult = tableCmd.ExecuteScalar();
                    // A held sale saved with no table leaves the current table selection as it is.
                    if (tableResult != null && !string.IsNullOrEmpty(tableResult.ToString()))
                    {
                        selectedTable = tableResult.ToString() ?? "";
                        // The stored text must match one of the combo's entries; otherwise
                        // SelectedItem stays unset, but selectedTable still has the stored value.
                        cmbTable.SelectedItem = selectedTable;
                    }
                }

                // The LEFT JOIN fills CostPrice and Category from the current product row. For
                // products deleted since the hold, the join gives nulls, which become 0 and an
                // empty string.
                using (SQLiteCommand itemCmd = new SQLiteCommand("SELECT h.*, p.CostPrice, p.Category FROM HeldSaleItems h LEFT JOIN Products p ON p.Id = h.ProductId WHERE h.HeldSaleId = @HeldSaleId", conn))
                {
                    itemCmd.Parameters.AddWithValue("@HeldSaleId", heldSaleId);
                    using SQLiteDataReader reader = itemCmd.ExecuteReader();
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

                // Item rows are deleted before their header, and both deletes run only after every
                // line has been read.
                using (SQLiteCommand delItemCmd = new SQLiteCommand("DELETE FROM HeldSaleItems WHERE HeldSaleId = @Id", conn))
                {
                    delItemCmd.Parameters.AddWithValue("@Id", heldSaleId);
                    delItemCmd.ExecuteNonQuery();
                }

                using (SQLiteCommand delSaleCmd = new SQLiteCommand("DELETE FROM HeldSales WHERE Id = @Id", conn))
                {
                    delSaleCmd.Parameters.AddWithValue("@Id", heldSaleId);
                    delSaleCmd.ExecuteNonQuery();
                }

                UpdateOrderDisplay();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading held sale: " + ex.Message);
            }
        }

        /// <summary>
        /// Saves the order as a quotation from the details entered in SaveSaleForm. Unlike holding,
        /// the order stays on screen afterwards.
        /// </summary>
        private void btnSaveSale_Click(object? sender, EventArgs? e)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order to save.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (SaveSaleForm saveForm = new SaveSaleForm())
            {
                if (saveForm.ShowDialog() == DialogResult.OK)
                {
                    if (!SaveQuotationToDb(saveForm.CustomerName, saveForm.Notes, saveForm.ExpiryDays)) return;
                    MessageBox.Show("Quotation saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Writes a SavedSales header with status Pending and an expiry expiryDays after now, then
        /// its item rows, inside one transaction. Returns false after showing any error.
        /// </summary>
        private bool SaveQuotationToDb(string customerName, string notes, int expiryDays)
        {
            try
            {
                using SQLiteConnection conn = DatabaseHelper.GetConnection();
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    // The number comes from the clock to the second. Example: a quote made at
                    // 14:05:09 gets QUO- followed by the date and 140509.
                    string quoNum = "QUO-" + DateTime.Now.ToString("yyyyMMdd-HHmmss");
                    string query = @"INSERT INTO SavedSales (QuotationNumber, CustomerName, CashierName, CreatedAt, ExpiresAt, TotalAmount, Status, Notes)
                                     VALUES (@QuoNum, @CustName, @CashierName, @CreatedAt, @ExpiresAt, @Total, @Status, @Notes);
                                     SELECT last_insert_rowid()";
                    long savedSaleId;
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@QuoNum", quoNum);
                        cmd.Parameters.AddWithValue("@CustName", customerName);
                        cmd.Parameters.AddWithValue("@CashierName", UserSession.GetDisplayName());
                        cmd.Parameters.AddWithValue("@CreatedAt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.Parameters.AddWithValue("@ExpiresAt", DateTime.Now.AddDays(expiryDays).ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.Parameters.AddWithValue("@Total", currentOrder.Sum(i => i.TotalPrice));
                        cmd.Parameters.AddWithValue("@Status", "Pending");
                        cmd.Parameters.AddWithValue("@Notes", notes);
                        savedSaleId = (long)cmd.ExecuteScalar();
                    }

                    string itemQuery = @"INSERT INTO SavedSaleItems (SavedSaleId, ProductId, ProductName, Quantity, UnitPrice, TotalPrice, Components)
                                           VALUES (@SavedSaleId, @ProductId, @ProductName, @Quantity, @UnitPrice, @TotalPrice, @Components)";
                    foreach (var item in currentOrder)
                    {
                        using SQLiteCommand itemCmd = new SQLiteCommand(itemQuery, conn);
                        itemCmd.Parameters.AddWithValue("@SavedSaleId", savedSaleId);
                        itemCmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                        itemCmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                        itemCmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                        itemCmd.Parameters.AddWithValue("@UnitPrice", item.UnitPrice);
                        itemCmd.Parameters.AddWithValue("@TotalPrice", item.TotalPrice);
                        itemCmd.Parameters.AddWithValue("@Components", item.Components);
                        itemCmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving quotation: " + ex.Message);
                return false;
            }
        }

        private void txtManualDiscount_TextChanged(object sender, EventArgs e)
        {
            UpdateOrderDisplay();
        }

        /// <summary>
        /// Sends the given lines, or the whole order when none are given, to the kitchen printer
        /// under a time-based order number and the table chosen in the combo. Nothing prints while
        /// the order is empty.
        /// </summary>
        private void PrintKitchenOrder(List<OrderItem>? items = null)
        {
            if (currentOrder.Count > 0)
            {
                string orderNumber = "ORD" + DateTime.Now.ToString("yyyyMMddHHmmss");
                string tableNumber = cmbTable.SelectedItem?.ToString() ?? "";
                ReceiptPrinter.Instance.PrintKitchenOrder(items ?? currentOrder, orderNumber, tableNumber);
            }
        }

        /// <summary>
        /// Rebinds the grid to currentOrder and recomputes every total label. Each change to the
        /// order must end with a call here, since the payment code reads its amounts back from
        /// these labels.
        /// </summary>
        private void UpdateOrderDisplay()
        {
            // The selected line is kept as an object reference, because rebinding rebuilds every
            // row.
            var selected = dgvOrder.SelectedRows.Count > 0 ? dgvOrder.SelectedRows[0].DataBoundItem as OrderItem : null;
            dgvOrder.DataSource = null;
            // A new binding for the list: the old one keeps a place that may now lie past its end
            dgvOrder.BindingContext = new BindingContext();
            dgvOrder.DataSource = currentOrder;
            // Keep the row the user selected, and select no other
            dgvOrder.ClearSelection();
            // The row is found by the line's position in currentOrder; a line removed since then
            // stays unselected.
            if (selected != null && currentOrder.Contains(selected)) dgvOrder.Rows[currentOrder.IndexOf(selected)].Selected = true;

            // Example with a 16% rate: subtotal 100.00 and a discount of 10.00 give a taxable
            // amount of 90.00, tax of 14.40 and a total of 104.40.
            decimal subtotal = currentOrder.Sum(item => item.TotalPrice);

            // Calculate Promotions
            var discounts = PromotionEngine.CalculateDiscounts(currentOrder);
            // Discounts come from the promotion engine on each refresh; they are not stored on the
            // lines.
            decimal discountTotal = discounts.Sum(d => d.Amount);

            // If we have discount, tax is applied to (Subtotal - Discount).
            decimal taxableAmount = subtotal - discountTotal;
            decimal tax = taxableAmount * currentTaxRate;
            decimal total = taxableAmount + tax;

            lblSubtotal.Text = $"Subtotal: {CurrencyHelper.Format(subtotal, true)}";

            // The discount label is shown only for a positive discount. ProcessPayment reads it
            // only while it is visible.
            if (discountTotal > 0)
            {
                lblDiscount.Text = $"Discount: -{CurrencyHelper.Format(discountTotal, true)}";
                lblDiscount.Visible = true;
            }
            else
            {
                lblDiscount.Visible = false;
            }

            // The rate is shown as a whole percent, so 0.16 shows as 16%. This label has one
            // colon, which the receipt parsing relies on when it splits on ':'.
            lblTax.Text = $"Tax ({currentTaxRate * 100m:0}%): {CurrencyHelper.Format(tax, true)}";
            lblTotal.Text = $"Total: {CurrencyHelper.Format(total, true)}";
        }

        /// <summary>
        /// Shows the selected line's quantity in the box for editing. With no row selected the box
        /// goes back to 1, the default for the next product.
        /// </summary>
        private void dgvOrder_SelectionChanged(object? sender, EventArgs? e)
        {
            if (dgvOrder.SelectedRows.Count > 0)
            {
                if (dgvOrder.SelectedRows[0].DataBoundItem is OrderItem item)
                {
                    // Update txtQuantity without triggering TextChanged event
                    txtQuantity.TextChanged -= txtQuantity_TextChanged;
                    txtQuantity.Text = item.Quantity.ToString();
                    txtQuantity.TextChanged += txtQuantity_TextChanged;
                }
            }
            else txtQuantity.Text = "1"; // the quantity of the next product
        }

        /// <summary>
        /// Edits the selected line as the cashier types. Zero removes the line, a positive number
        /// sets the quantity and recomputes the total, and text that is not a number, or is
        /// negative, is ignored.
        /// </summary>
        private void txtQuantity_TextChanged(object? sender, EventArgs? e)
        {
            if (dgvOrder.SelectedRows.Count > 0 && int.TryParse(txtQuantity.Text, out int newQty) && newQty >= 0)
            {
                if (dgvOrder.SelectedRows[0].DataBoundItem is OrderItem item)
                {
                    if (newQty == 0)
                    {
                        currentOrder.Remove(item);
                    }
                    else
                    {
                        // Example: a unit price of 25.00 and a typed 3 give a line total of 75.00.
                        item.Quantity = newQty;
                        item.TotalPrice = item.UnitPrice * item.Quantity;
                    }
                    // Rebinding in UpdateOrderDisplay changes the selection. Without this detach,
                    // the selection handler would rewrite the box while the cashier is typing in
                    // it.
                    dgvOrder.SelectionChanged -= dgvOrder_SelectionChanged;
                    UpdateOrderDisplay();
                    dgvOrder.SelectionChanged += dgvOrder_SelectionChanged;
                }
            }
        }

        /// <summary>
        /// Removes the selected line, also called by F5. With no row selected it does nothing.
        /// </summary>
        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            if (dgvOrder.SelectedRows.Count > 0)
            {
                if (dgvOrder.SelectedRows[0].DataBoundItem is OrderItem item)
                {
                    currentOrder.Remove(item);
                    UpdateOrderDisplay();
                }
            }
        }

        private void btnClearOrder_Click(object sender, EventArgs e)
        {
            if (currentOrder.Count == 0) return;

            if (MessageBox.Show("Are you sure you want to clear the entire order?", "Clear Order",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                currentOrder.Clear();
                UpdateOrderDisplay();
            }
        }

        /// <summary>
        /// After confirmation, an open shift is closed through the modal CloseShiftForm before the
        /// session ends. This form is hidden, not closed, and a new login form is shown.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to logout?", "Logout", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (ShiftManager.CurrentShift != null) using (var closeShift = new CloseShiftForm()) closeShift.ShowDialog();
                UserSession.Logout();
                this.Hide();
                var loginForm = new PosLoginForm();
                loginForm.Show();
            }
        }

        private void btnPayCash_Click(object sender, EventArgs e)
        {
            ProcessPayment("Cash");
        }

        private void btnPayCard_Click(object sender, EventArgs e)
        {
            ProcessPayment("Card");
        }

        /// <summary>
        /// Also called by F6. An empty order is left alone without asking, and the cashier must
        /// confirm before the lines are cleared.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (currentOrder.Count == 0) return;

            if (MessageBox.Show("Are you sure you want to clear the order?", "Clear Order",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                currentOrder.Clear();
                UpdateOrderDisplay();
            }
        }

        /// <summary>
        /// Shared by the cash, card and mobile buttons. The method string is stored on the sale as
        /// given. Nothing is cleared unless the payment dialog returns OK and the sale is saved.
        /// </summary>
        private void ProcessPayment(string paymentMethod)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The total is read back from the label text, removing "Total: ", any "ZMW" and the
            // spaces, then parsed with the invariant culture. The label format from
            // UpdateOrderDisplay and this parsing must change together.
            decimal total = decimal.Parse(lblTotal.Text.Replace("Total: ", "").Replace("ZMW", "").Replace(" ", "").Trim(), System.Globalization.CultureInfo.InvariantCulture);

            using (PaymentForm paymentForm = new PaymentForm(total, paymentMethod))
            {
                if (paymentForm.ShowDialog() == DialogResult.OK)
                {
                    decimal receivedAmount = paymentForm.ReceivedAmount;
                    // Example: a total of 104.40 and 110.00 received give 5.60 change.
                    decimal change = receivedAmount - total;

                    string receiptNumber = $"RCP{DateTime.Now:yyyyMMddHHmmss}";

                    // Auto-open drawer for Cash payments if enabled and hardware connection exists
                    if (paymentMethod.Equals("Cash", StringComparison.OrdinalIgnoreCase) && CashDrawerHelper.ShouldOpenOnCashPayment())
                    {
                        CashDrawerHelper.OpenDrawer(true); // true: simulation mode shows its message
                    }

                    // Extract discount amount from UI string
                    decimal discountAmount = 0;
                    if (lblDiscount.Visible)
                    {
                        string discStr = lblDiscount.Text.Replace("Discount: -", "").Replace("ZMW", "").Replace(" ", "").Trim();
                        discountAmount = decimal.Parse(discStr, System.Globalization.CultureInfo.InvariantCulture);
                    }

                    // If the save fails, the order stays on screen and nothing is printed.
                    if (!SaveSaleToDb(paymentMethod, total, receiptNumber, discountAmount)) return;

                    // Extract vars for printing from UI state
                    decimal subtotal = decimal.Parse(lblSubtotal.Text.Split(':')[1].Replace("ZMW", "").Trim(), System.Globalization.CultureInfo.InvariantCulture);
                    decimal tax = decimal.Parse(lblTax.Text.Split(':')[1].Replace("ZMW", "").Trim(), System.Globalization.CultureInfo.InvariantCulture);

                    // The receipt printer gets the items, amounts and table before the order is
                    // cleared, since currentOrder is the list it prints.
                    ReceiptPrinter.Instance.PrintReceipt(currentOrder, receiptNumber, paymentMethod, subtotal, tax, total, receivedAmount, change, discountAmount, selectedTable);

                    using (ReceiptForm receiptForm = new ReceiptForm(GenerateReceipt(paymentMethod, receivedAmount, change, receiptNumber)))
                    {
                        receiptForm.ShowDialog();
                    }
                    // The order is cleared only after the receipt dialog closes, since
                    // GenerateReceipt reads currentOrder.
                    currentOrder.Clear();
                    UpdateOrderDisplay();
                }
            }
        }

        /// <summary>
        /// Inserts the sale header, then for each line an item row and a stock decrement, all in
        /// one transaction. On any error it rolls back, shows the message and returns false.
        /// </summary>
        private bool SaveSaleToDb(string paymentMethod, decimal totalAmount, string receiptNumber, decimal discountAmount)
        {
            try
            {
                using SQLiteConnection conn = DatabaseHelper.GetConnection();
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Example: table "Table 3" is recorded as "Dine-in (Table 3)", and no
                        // table as "Walk-in".
                        string customerType = string.IsNullOrEmpty(selectedTable) ? "Walk-in" : $"Dine-in ({selectedTable})";

                        string query = @"INSERT INTO Sales (SaleDate, TotalAmount, PaymentMethod, CashierName, ReceiptNumber, CustomerType, DiscountAmount)
                                        VALUES (@SaleDate, @TotalAmount, @PaymentMethod, @CashierName, @ReceiptNumber, @CustomerType, @DiscountAmount);
                                        SELECT last_insert_rowid()";

                        using SQLiteCommand cmd = new SQLiteCommand(query, conn);
                        cmd.Parameters.AddWithValue("@SaleDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.Parameters.AddWithValue("@TotalAmount", totalAmount);
                        cmd.Parameters.AddWithValue("@PaymentMethod", paymentMethod);
                        cmd.Parameters.AddWithValue("@CashierName", UserSession.GetDisplayName());
                        cmd.Parameters.AddWithValue("@ReceiptNumber", receiptNumber);
                        cmd.Parameters.AddWithValue("@CustomerType", customerType);
                        cmd.Parameters.AddWithValue("@DiscountAmount", discountAmount);
                        long saleId = (long)cmd.ExecuteScalar();

                        string itemQuery = @"INSERT INTO SaleItems (SaleId, ProductId, ProductName, Quantity, UnitPrice, CostPrice, TotalPrice, Components)
                                           VALUES (@SaleId, @ProductId, @ProductName, @Quantity, @UnitPrice, @CostPrice, @TotalPrice, @Components)";

                        // Stock is lowered by the sold quantity per line. A product counted in
                        // several lines is lowered once per line.
                        string updateQuery = "UPDATE Products SET Stock = Stock - @Quantity WHERE Id = @Id";

                        foreach (var item in currentOrder)
                        {
                            using SQLiteCommand itemCmd = new SQLiteCommand(itemQuery, conn);
                            itemCmd.Parameters.AddWithValue("@SaleId", saleId);
                            itemCmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                            itemCmd.Parameters.AddWithValue("@ProductName", item.ProductName);
                            itemCmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                            itemCmd.Parameters.AddWithValue("@UnitPrice", item.UnitPrice);
                            itemCmd.Parameters.AddWithValue("@CostPrice", item.CostPrice);
                            itemCmd.Parameters.AddWithValue("@TotalPrice", item.TotalPrice);
                            itemCmd.Parameters.AddWithValue("@Components", item.Components);
                            itemCmd.ExecuteNonQuery();

                            using SQLiteCommand updateCmd = new SQLiteCommand(updateQuery, conn);
                            updateCmd.Parameters.AddWithValue("@Quantity", item.Quantity);
                            updateCmd.Parameters.AddWithValue("@Id", item.ProductId);
                            updateCmd.ExecuteNonQuery();
                        }

                        trans.Commit();
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                        // Rethrowing after the rollback sends the error to the outer catch, which
                        // reports it and returns false.
                        throw;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving sale to database: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Builds the on-screen receipt text from currentOrder and the subtotal, tax and total read
        /// back from the labels. Call it before the order is cleared.
        /// </summary>
        private string GenerateReceipt(string paymentMethod, decimal receivedAmount, decimal change, string receiptNumber)
        {
            decimal subtotal = decimal.Parse(lblSubtotal.Text.Split(':')[1].Replace("ZMW", "").Trim(), System.Globalization.CultureInfo.InvariantCulture);
            decimal tax = decimal.Parse(lblTax.Text.Split(':')[1].Replace("ZMW", "").Trim(), System.Globalization.CultureInfo.InvariantCulture);
            decimal total = decimal.Parse(lblTotal.Text.Split(':')[1].Replace("ZMW", "").Trim(), System.Globalization.CultureInfo.InvariantCulture);

            string receipt = "===== DORVADEX POS =====\n";
            receipt += $"Receipt #: {receiptNumber}\n";
            receipt += $"Date: {DateTime.Now:yyyy-MM-dd HH:mm:ss}\n";
            receipt += $"Cashier: {UserSession.GetDisplayName()}\n";
            if (!string.IsNullOrEmpty(selectedTable))
            {
                receipt += $"Table: {selectedTable}\n";
            }
            receipt += "========================\n";
            receipt += "Items:\n";

            foreach (var item in currentOrder)
            {
                receipt += $"{item.ProductName} x{item.Quantity} @ {CurrencyHelper.Format(item.UnitPrice, true)} = {CurrencyHelper.Format(item.TotalPrice, true)}\n";
            }

            receipt += "------------------------\n";
            receipt += $"Subtotal: {CurrencyHelper.Format(subtotal, true)}\n";
            receipt += $"Tax ({currentTaxRate * 100m:0}%): {CurrencyHelper.Format(tax, true)}\n";
            receipt += $"Total: {CurrencyHelper.Format(total, true)}\n";
            receipt += $"Payment: {paymentMethod}\n";
            receipt += $"Received: {CurrencyHelper.Format(receivedAmount, true)}\n";
            receipt += $"Change: {CurrencyHelper.Format(change, true)}\n";
            receipt += "========================\n";
            receipt += "Thank you for dining!\n";
            receipt += "===== DORVADEX POS =====\n";

            return receipt;
        }

        private void cmbTable_SelectedIndexChanged(object? sender, EventArgs? e)
        {
            // A cleared selection leaves the previous table in selectedTable.
            if (cmbTable.SelectedItem != null)
            {
                selectedTable = cmbTable.SelectedItem.ToString() ?? "";
            }
        }

        /// <summary>
        /// Asks for a mobile money provider first. The provider name becomes part of the method
        /// string, for example "Mobile Money (" + provider + ")", so it does not match "Cash" and
        /// the drawer stays shut.
        /// </summary>
        private void btnPayMobile_Click(object? sender, EventArgs? e)
        {
            if (currentOrder.Count == 0)
            {
                MessageBox.Show("No items in order.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (MobilePaymentForm mobileForm = new MobilePaymentForm())
            {
                if (mobileForm.ShowDialog() == DialogResult.OK)
                {
                    string provider = mobileForm.SelectedProvider;
                    // Record as Mobile Money + Provider
                    ProcessPayment("Mobile Money (" + provider + ")");
                }
            }
        }

        private void btnOpenDrawer_Click(object? sender, EventArgs? e)
        {
            CashDrawerHelper.OpenManual();
        }

        /// <summary>
        /// Refunds run entirely in the modal RefundForm; the current order is not touched.
        /// </summary>
        private void btnRefund_Click(object? sender, EventArgs? e)
        {
            using (RefundForm refundForm = new RefundForm())
            {
                refundForm.ShowDialog();
            }
        }
    }
}
