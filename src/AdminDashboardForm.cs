/*
 * Builds the administrator's main window: a header, a sidebar of buttons that each open a
 * management dialog, and a dashboard of sales, stock and user figures read from the SQLite
 * database. The constructor creates the controls, then fills every panel through
 * LoadDashboardData. That method runs the stats, activity, top-product and chart loaders in turn,
 * each opening its own connection. The stats loader passes its open connection to two helpers that
 * add extra text to label Tag properties. The Refresh button, and some dialogs that change data,
 * rerun the same load path. OpenPointOfSale is a static entry point that ensures an open shift
 * before showing a sale screen chosen by the BusinessType setting.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Point_of_sale
{
    /// <summary>
    /// Every control is a private field created in InitializeComponent. The loaders below only
    /// rewrite text, colors, Tag values and list items on these controls, and replace the chart
    /// image.
    /// </summary>
    public class AdminDashboardForm : Form
    {
        /// <summary>
        /// Stays null unless something adds components to it, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // =========================
        // PRIVATE CONTROLS
        // =========================
        private System.Windows.Forms.Panel panelHeader;
        /// <summary>
        /// Filled by LoadLogo only when the logo file exists beside the executable; Zoom mode
        /// scales it into the 40x40 box.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblAdminName;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnLogout;

        private System.Windows.Forms.Panel panelSidebar;
        private System.Windows.Forms.Button btnUsers;
        private System.Windows.Forms.Button btnProducts;
        private System.Windows.Forms.Button btnCategories;
        private System.Windows.Forms.Button btnInventory;
        private System.Windows.Forms.Button btnReports;
        private System.Windows.Forms.Button btnShiftReports;
        private System.Windows.Forms.Button btnPurchases;
        private System.Windows.Forms.Button btnPOS;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnPromotions;
        private System.Windows.Forms.Button btnBackup;

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelDashboard;
        private System.Windows.Forms.Panel panelTopStats;

        private System.Windows.Forms.GroupBox grpDailyStats;
        /// <summary>
        /// Its Tag collects the weekly change text appended by LoadWeeklyComparison.
        /// </summary>
        private System.Windows.Forms.Label lblTotalRevenue;
        /// <summary>
        /// Its Tag holds the average order text built in LoadDailyStats, while its Text shows the
        /// order count.
        /// </summary>
        private System.Windows.Forms.Label lblTotalOrders;
        private System.Windows.Forms.Label lblActiveUsers;
        private System.Windows.Forms.Label lblLowStock;
        /// <summary>
        /// Its Tag holds the top category text, and it is set only when the last seven days had
        /// sales.
        /// </summary>
        private System.Windows.Forms.Label lblTotalProducts;
        private System.Windows.Forms.Label lblTotalUsers;
        private System.Windows.Forms.Label lblOutOfStock;

        private System.Windows.Forms.GroupBox grpQuickActions;
        private System.Windows.Forms.Button btnQuickSale;
        private System.Windows.Forms.Button btnQuickUser;
        private System.Windows.Forms.Button btnQuickProduct;
        /// <summary>
        /// Its Click goes to btnRecordPurchase_Click rather than to a handler named after this
        /// button.
        /// </summary>
        private System.Windows.Forms.Button btnQuickPurchase;
        private System.Windows.Forms.Button btnQuickRefund;

        private System.Windows.Forms.Panel panelCharts;
        private System.Windows.Forms.GroupBox grpSalesChart;
        /// <summary>
        /// Its Image is replaced on every DrawSalesChart call, and the previous bitmap is then
        /// disposed.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxSalesChart;

        private System.Windows.Forms.GroupBox grpTopProducts;
        private System.Windows.Forms.ListBox lstTopProducts;

        private System.Windows.Forms.Panel panelRecentActivity;
        private System.Windows.Forms.GroupBox grpRecentActivity;
        private System.Windows.Forms.ListBox lstRecentActivity;

        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Both status labels keep the fixed text set in InitializeComponent; no method in this
        /// class changes them.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;

        // =========================
        // CONSTRUCTOR
        // =========================
        public AdminDashboardForm()
        {
            // Must run first: every control field is null until InitializeComponent creates it, so
            // setting the name label or loading data earlier would throw NullReferenceException.
            InitializeComponent();

            // Set admin name
            lblAdminName.Text = "Admin: " + UserSession.GetDisplayName();

            // Load dashboard data
            LoadDashboardData();

            // Load logo
            LoadLogo();

            // ==========================
            // TOUCH SCREEN OPTIMIZATIONS
            // ==========================
            OptimizeForTouchScreen();
        }

        // =========================
        // PRIVATE METHODS
        // =========================

        private void LoadLogo()
        {
            // Looks for the logo in the application's base directory and leaves the picture box
            // empty if the file is absent.
            try
            {
                string logoPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pos_logo.jpg");
                if (System.IO.File.Exists(logoPath))
                {
                    // Image.FromFile keeps the file open for as long as the Image lives, so the
                    // logo file stays locked while the form shows it.
                    pictureBoxLogo.Image = Image.FromFile(logoPath);
                }
            }
            catch (Exception ex)
            {
                // A bad or unreadable image only writes to the console; the dashboard still opens
                // without a logo.
                Console.WriteLine("Could not load logo: " + ex.Message);
            }
        }

        /// <summary>
        /// Does nothing unless TouchScreenHelper reports a touch screen. In that case the helper
        /// calls restyle the named buttons, labels, group boxes and list, then every sidebar button
        /// gets a size and font floor.
        /// </summary>
        private void OptimizeForTouchScreen()
        {
            if (TouchScreenHelper.IsTouchScreen)
            {
                TouchScreenHelper.OptimizeForm(this);

                // Optimize buttons
                TouchScreenHelper.OptimizeButton(btnUsers);
                TouchScreenHelper.OptimizeButton(btnProducts);
                TouchScreenHelper.OptimizeButton(btnInventory);
                TouchScreenHelper.OptimizeButton(btnReports);
                TouchScreenHelper.OptimizeButton(btnPurchases);
                TouchScreenHelper.OptimizeButton(btnShiftReports);
                TouchScreenHelper.OptimizeButton(btnSettings);
                TouchScreenHelper.OptimizeButton(btnPromotions);
                TouchScreenHelper.OptimizeButton(btnBackup);
                TouchScreenHelper.OptimizeButton(btnRefresh);
                TouchScreenHelper.OptimizeButton(btnPOS);
                TouchScreenHelper.OptimizeButton(btnLogout);
                TouchScreenHelper.OptimizeButton(btnQuickSale);
                TouchScreenHelper.OptimizeButton(btnQuickUser);
                TouchScreenHelper.OptimizeButton(btnQuickProduct);

                // Optimize labels
                TouchScreenHelper.OptimizeLabel(lblAdminName);
                TouchScreenHelper.OptimizeLabel(lblTotalRevenue);
                TouchScreenHelper.OptimizeLabel(lblTotalOrders);
                TouchScreenHelper.OptimizeLabel(lblActiveUsers);
                TouchScreenHelper.OptimizeLabel(lblLowStock);
                TouchScreenHelper.OptimizeLabel(lblTotalProducts);
                TouchScreenHelper.OptimizeLabel(lblTotalUsers);
                TouchScreenHelper.OptimizeLabel(lblOutOfStock);

                // Optimize group boxes
                TouchScreenHelper.OptimizeGroupBox(grpDailyStats);
                TouchScreenHelper.OptimizeGroupBox(grpQuickActions);
                TouchScreenHelper.OptimizeGroupBox(grpSalesChart);
                TouchScreenHelper.OptimizeGroupBox(grpRecentActivity);

                // Optimize list boxes
                TouchScreenHelper.OptimizeListBox(lstRecentActivity);

                // Add touch feedback to buttons
                TouchScreenHelper.AddTouchFeedback(btnUsers);
                TouchScreenHelper.AddTouchFeedback(btnProducts);
                TouchScreenHelper.AddTouchFeedback(btnInventory);
                TouchScreenHelper.AddTouchFeedback(btnReports);
                TouchScreenHelper.AddTouchFeedback(btnPurchases);
                TouchScreenHelper.AddTouchFeedback(btnShiftReports);
                TouchScreenHelper.AddTouchFeedback(btnSettings);
                TouchScreenHelper.AddTouchFeedback(btnPromotions);
                TouchScreenHelper.AddTouchFeedback(btnBackup);
                TouchScreenHelper.AddTouchFeedback(btnRefresh);
                TouchScreenHelper.AddTouchFeedback(btnPOS);
                TouchScreenHelper.AddTouchFeedback(btnLogout);
                TouchScreenHelper.AddTouchFeedback(btnQuickSale);
                TouchScreenHelper.AddTouchFeedback(btnQuickUser);
                TouchScreenHelper.AddTouchFeedback(btnQuickProduct);

                // For tablets, maximize window for better visibility
                if (TouchScreenHelper.IsTabletDevice)
                {
                    // This check sits inside the touch branch, so a tablet is maximized only when
                    // a touch screen is also reported.
                    this.WindowState = FormWindowState.Maximized;
                }

                // Make sidebar buttons full width and taller for easier access
                if (TouchScreenHelper.IsTouchScreen)
                {
                    // Walks every direct child of the sidebar, so the Categories button and the
                    // bottom-docked Logout button get the same floor as the rest.
                    foreach (Control ctrl in panelSidebar.Controls)
                    {
                        if (ctrl is Button sideBtn)
                        {
                            // Sets a floor of 150 by 50 pixels. The designer already gives sidebar
                            // buttons 240 by 50, so the floor matters only if something makes them
                            // smaller.
                            sideBtn.MinimumSize = new Size(150, 50);
                            // Math.Max keeps the larger of 12 and the current size: an 11-point
                            // button becomes 12-point, and a 14-point one stays at 14. A new Font
                            // is built because a Font's size cannot be changed in place.
                            sideBtn.Font = new Font(sideBtn.Font.FontFamily, Math.Max(12, sideBtn.Font.Size), sideBtn.Font.Style);
                            sideBtn.Margin = new Padding(5);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each loader opens its own connection and handles its own query errors, so a failure in
        /// one does not stop the next. DrawSalesChart catches only its database step.
        /// </summary>
        private void LoadDashboardData()
        {
            LoadDailyStats();
            LoadRecentActivity();
            LoadTopProducts();
            LoadRecentUsers();
            DrawSalesChart();
        }

        /// <summary>
        /// Fills the seven stat labels over one shared connection. It then passes that still-open
        /// connection to the weekly and category helpers, which must run before the using block
        /// closes it.
        /// </summary>
        private void LoadDailyStats()
        {
            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // Appending % turns LIKE into a prefix match. Only SaleDate text that begins
                    // with today's local date in yyyy-MM-dd form counts; dates stored in another
                    // text form or as numbers would not match.
                    string todayStr = DateTime.Now.ToString("yyyy-MM-dd") + "%";

                    // Today's revenue
                    using (SQLiteCommand cmd = new SQLiteCommand(
                        "SELECT SUM(TotalAmount) FROM Sales WHERE SaleDate LIKE @Today", conn))
                    {
                        cmd.Parameters.AddWithValue("@Today", todayStr);
                        object result = cmd.ExecuteScalar();
                        // SUM over no rows yields NULL, which ExecuteScalar returns as DBNull, so
                        // a day without sales shows 0.00 instead of failing in Convert.
                        decimal revenue = result != DBNull.Value ? Convert.ToDecimal(result) : 0;
                        // The colors below follow three bands: above 1000, above 500 up to 1000,
                        // and 500 or less. For example, 750 falls in the middle band, and exactly
                        // 1000 does too.
                        lblTotalRevenue.Text = $"Today's Revenue: ZMW{revenue:N2}";

                        // Color code based on revenue
                        if (revenue > 1000)
                            lblTotalRevenue.ForeColor = Color.FromArgb(39, 174, 96);
                        else if (revenue > 500)
                            lblTotalRevenue.ForeColor = Color.FromArgb(241, 196, 15);
                        else
                            lblTotalRevenue.ForeColor = Color.FromArgb(231, 76, 60);
                    }

                    // Today's orders count
                    using (SQLiteCommand cmd = new SQLiteCommand(
                        "SELECT COUNT(*) FROM Sales WHERE SaleDate LIKE @Today", conn))
                    {
                        cmd.Parameters.AddWithValue("@Today", todayStr);
                        // COUNT(*) always returns a number, so no DBNull check is needed here,
                        // unlike for the SUM and AVG queries.
                        long count = Convert.ToInt64(cmd.ExecuteScalar());
                        lblTotalOrders.Text = $"Today's Orders: {count}";
                    }

                    // Today's average order value
                    using (SQLiteCommand cmd = new SQLiteCommand(
                        "SELECT AVG(TotalAmount) FROM Sales WHERE SaleDate LIKE @Today", conn))
                    {
                        cmd.Parameters.AddWithValue("@Today", todayStr);
                        object result = cmd.ExecuteScalar();
                        decimal avgOrder = result != DBNull.Value ? Convert.ToDecimal(result) : 0;
                        // The average goes only into Tag, and nothing in this class reads Tag
                        // back; the label text keeps the order count.
                        lblTotalOrders.Tag = $"Avg Order: ZMW{avgOrder:N2}";
                    }

                    // Total products
                    using (SQLiteCommand cmd = new SQLiteCommand(
                        "SELECT COUNT(*) FROM Products", conn))
                    {
                        // Counts every product row, whatever its stock level.
                        long count = Convert.ToInt64(cmd.ExecuteScalar());
                        lblTotalProducts.Text = $"Total Products: {count}";
                    }

                    // Active users
                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM Users WHERE IsActive = 1", conn))
                    {
                        // Counts rows whose IsActive equals 1; a user with NULL or any other value
                        // counts only toward the total below.
                        long count = Convert.ToInt64(cmd.ExecuteScalar());
                        lblActiveUsers.Text = $"Active Users: {count}";
                    }

                    // Total users
                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM Users", conn))
                    {
                        long count = Convert.ToInt64(cmd.ExecuteScalar());
                        lblTotalUsers.Text = $"Total Users: {count}";
                    }

                    // Low stock items (stock < 10)
                    using (SQLiteCommand cmd = new SQLiteCommand(
                        "SELECT COUNT(*) FROM Products WHERE Stock < 10 AND Stock > 0", conn))
                    {
                        // Low stock means 1 to 9 units. A product at 0 is left to the out-of-stock
                        // count, and one at exactly 10 is in neither. The label takes the warning
                        // color whenever the count is above zero.
                        long count = Convert.ToInt64(cmd.ExecuteScalar());
                        lblLowStock.Text = $"Low Stock: {count}";
                        lblLowStock.ForeColor = count > 0 ? Color.FromArgb(241, 196, 15) : Color.FromArgb(46, 204, 113);
                    }

                    // Out of stock items
                    using (SQLiteCommand cmd = new SQLiteCommand(
                        "SELECT COUNT(*) FROM Products WHERE Stock = 0", conn))
                    {
                        // Only an exact 0 counts, so negative stock shows in neither this figure
                        // nor the low-stock one.
                        long count = Convert.ToInt64(cmd.ExecuteScalar());
                        lblOutOfStock.Text = $"Out of Stock: {count}";
                        lblOutOfStock.ForeColor = count > 0 ? Color.FromArgb(231, 76, 60) : Color.FromArgb(46, 204, 113);
                    }

                    // Get weekly comparison
                    LoadWeeklyComparison(conn);

                    // Get top category for today
                    LoadTopCategory(conn);
                }
            }
            catch (Exception ex)
            {
                // A failure keeps the labels already set by earlier queries, overwrites only the
                // revenue label and shows a blocking message box. The weekly and category helpers
                // are skipped if the error came before them.
                lblTotalRevenue.Text = "Error loading stats";
                MessageBox.Show("Error loading stats: " + ex.Message);
            }
        }

        private void LoadWeeklyComparison(SQLiteConnection conn)
        {
            // Errors are swallowed here, so a failed comparison never reaches the stats catch
            // block and its message box.
            try
            {
                // DayOfWeek counts Sunday as 0, so subtracting it lands on the most recent Sunday.
                // On a Wednesday (3) this goes back three days, and on a Sunday it stays on today.
                DateTime thisWeekStart = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);

                using (SQLiteCommand cmd = new SQLiteCommand(
                    "SELECT SUM(TotalAmount) FROM Sales WHERE SaleDate >= @ThisWeekStart", conn))
                {
                    // The parameters are DateTime values rather than text, so how they compare
                    // with the stored SaleDate depends on the provider's date conversion and the
                    // stored format.
                    cmd.Parameters.AddWithValue("@ThisWeekStart", thisWeekStart);
                    object result = cmd.ExecuteScalar();
                    decimal thisWeekTotal = result != DBNull.Value ? Convert.ToDecimal(result) : 0;

                    // Last week
                    DateTime lastWeekStart = thisWeekStart.AddDays(-7);
                    // Last week is the half-open range from the previous Sunday up to this week's
                    // start, so no sale is counted in both weeks.
                    DateTime lastWeekEnd = thisWeekStart;

                    using (SQLiteCommand cmd2 = new SQLiteCommand(
                        "SELECT SUM(TotalAmount) FROM Sales WHERE SaleDate >= @LastWeekStart AND SaleDate < @LastWeekEnd", conn))
                    {
                        cmd2.Parameters.AddWithValue("@LastWeekStart", lastWeekStart);
                        cmd2.Parameters.AddWithValue("@LastWeekEnd", lastWeekEnd);
                        object result2 = cmd2.ExecuteScalar();
                        decimal lastWeekTotal = result2 != DBNull.Value ? Convert.ToDecimal(result2) : 0;

                        // Percent change relative to last week: totals of 800 then 1000 give (1000
                        // - 800) / 800 * 100 = 25. With no sales last week, the change is shown as
                        // 0 instead of dividing by zero.
                        decimal changePercent = lastWeekTotal > 0 ? ((thisWeekTotal - lastWeekTotal) / lastWeekTotal) * 100 : 0;
                        // The three-section format prints values such as +25.0, -12.5 or 0.0. Tag
                        // is an object, so concatenation treats a null Tag as empty and otherwise
                        // appends to whatever Tag already holds.
                        lblTotalRevenue.Tag = lblTotalRevenue.Tag + $"\nWeek Change: {changePercent:+0.0;-0.0;0.0}%";
                    }
                }
            }
            catch (Exception)
            {
                // Ignore comparison loading errors
            }
        }

        /// <summary>
        /// Finds the single category with the highest item revenue over the last seven days and
        /// stores its name and total in the products label's Tag.
        /// </summary>
        private void LoadTopCategory(SQLiteConnection conn)
        {
            // As in the weekly helper, errors are swallowed, so they never trigger the stats
            // message box.
            try
            {
                // SQLite's date('now', '-7 days') is a UTC date string with no time, and SaleDate
                // is compared against that value. When two categories tie on revenue, whichever
                // row SQLite returns first wins.
                string query = @"SELECT p.Category, SUM(si.Quantity) as TotalSold, SUM(si.TotalPrice) as Revenue
                               FROM Products p
                               JOIN SaleItems si ON p.Id = si.ProductId
                               JOIN Sales s ON si.SaleId = s.Id
                               WHERE s.SaleDate >= date('now', '-7 days')
                               GROUP BY p.Category
                               ORDER BY Revenue DESC
                               LIMIT 1";

                using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // With no sales in the window there is no row, and the Tag keeps whatever it
                    // held before.
                    if (reader.Read())
                    {
                        string category = reader["Category"].ToString() ?? "Unknown";
                        decimal revenue = Convert.ToDecimal(reader["Revenue"]);
                        lblTotalProducts.Tag = $"Top Category: {category} (ZMW{revenue:N2})";
                    }
                }
            }
            catch (Exception)
            {
                // Ignore category loading errors
            }
        }

        /// <summary>
        /// Rebuilds the activity list in three fixed blocks, each newest first: up to five sales,
        /// three logins and three inventory changes. That is at most eleven lines, grouped by kind
        /// rather than merged by time.
        /// </summary>
        private void LoadRecentActivity()
        {
            lstRecentActivity.Items.Clear();

            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();

                    // Recent sales (last 5)
                    string salesQuery = @"SELECT SaleDate, TotalAmount, PaymentMethod, CashierName, ReceiptNumber
                                       FROM Sales ORDER BY SaleDate DESC LIMIT 5";

                    using (SQLiteCommand cmd = new SQLiteCommand(salesQuery, conn))
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // An empty or unparseable date falls back to DateTime.MinValue, which
                            // prints as 00:00, so one bad date does not abort the list. Only the
                            // time of day is shown, so entries from different days look alike.
                            DateTime date = !string.IsNullOrEmpty(reader["SaleDate"].ToString()) ?
                                (DateTime.TryParse(reader["SaleDate"].ToString(), out DateTime d) ? d : DateTime.MinValue) : DateTime.MinValue;
                            // TotalAmount has no DBNull check. A NULL there throws and drops to
                            // the catch below, which keeps the lines already added and appends the
                            // error text.
                            decimal total = Convert.ToDecimal(reader["TotalAmount"]);
                            string method = reader["PaymentMethod"].ToString() ?? "";
                            string cashier = reader["CashierName"].ToString() ?? "";
                            string receipt = reader["ReceiptNumber"].ToString() ?? "";

                            lstRecentActivity.Items.Add($"💰 {date:HH:mm} - {receipt}: {CurrencyHelper.Format(total, true)} ({method}) - {cashier}");
                        }
                    }

                    // Recent logins
                    string userQuery = @"SELECT Username, LastLogin, Role
                                      FROM Users
                                      WHERE LastLogin IS NOT NULL
                                      ORDER BY LastLogin DESC LIMIT 3";

                    // The IS NOT NULL filter keeps users who have never logged in out of the list.
                    using (SQLiteCommand cmd = new SQLiteCommand(userQuery, conn))
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string username = reader["Username"].ToString() ?? "";
                            DateTime loginTime = !string.IsNullOrEmpty(reader["LastLogin"].ToString()) ?
                                (DateTime.TryParse(reader["LastLogin"].ToString(), out DateTime d) ? d : DateTime.MinValue) : DateTime.MinValue;
                            string role = reader["Role"].ToString() ?? "";

                            lstRecentActivity.Items.Add($"👤 {loginTime:HH:mm} - {username} ({role}) logged in");
                        }
                    }

                    // Recent inventory changes
                    string invQuery = @"SELECT ProductName, NewStock, AdjustmentDate, UserName
                                          FROM InventoryLog
                                          ORDER BY AdjustmentDate DESC LIMIT 3";

                    using (SQLiteCommand cmd = new SQLiteCommand(invQuery, conn))
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string product = reader["ProductName"].ToString() ?? "";
                            // NewStock has no DBNull check either, so a NULL value throws here and
                            // ends the list at the catch.
                            int newStock = Convert.ToInt32(reader["NewStock"]);
                            DateTime date = !string.IsNullOrEmpty(reader["AdjustmentDate"].ToString()) ?
                                (DateTime.TryParse(reader["AdjustmentDate"].ToString(), out DateTime d) ? d : DateTime.MinValue) : DateTime.MinValue;
                            string user = reader["UserName"].ToString() ?? "";

                            lstRecentActivity.Items.Add($"📦 {date:HH:mm} - {product} stock: {newStock} by {user}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error becomes a list line rather than a dialog, so the blocks already loaded
                // stay visible above it.
                lstRecentActivity.Items.Add("Error loading activity: " + ex.Message);
            }
        }

        private void LoadTopProducts()
        {
            lstTopProducts.Items.Clear();

            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();

                    // Five products sold most over the last 7 days
                    string query = @"SELECT si.ProductName, SUM(si.Quantity) as TotalSold, SUM(si.TotalPrice) as Revenue
                                   FROM SaleItems si
                                   JOIN Sales s ON si.SaleId = s.Id
                                   WHERE s.SaleDate >= date('now', '-7 days')
                                   GROUP BY si.ProductId, si.ProductName
                                   ORDER BY TotalSold DESC, Revenue DESC
                                   LIMIT 5";

                    // Groups by ProductId and ProductName together, so one product sold under two
                    // names yields two rows. Ranking is by units sold, with revenue breaking ties:
                    // two products at 12 units each are ordered by their revenue.
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        // rank++ inside the string uses the value before incrementing, so the
                        // entries read 1. through 5.
                        int rank = 1;
                        while (reader.Read())
                        {
                            string product = reader["ProductName"].ToString() ?? "";
                            int sold = Convert.ToInt32(reader["TotalSold"]);
                            decimal revenue = Convert.ToDecimal(reader["Revenue"]);

                            lstTopProducts.Items.Add($"{rank++}. {product} - {sold} sold - {CurrencyHelper.Format(revenue, true)}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As with the activity list, the error is shown as a list line rather than in a
                // dialog.
                lstTopProducts.Items.Add("Error loading top products: " + ex.Message);
            }
        }

        private void LoadRecentUsers()
        {
        }

        /// <summary>
        /// Draws a seven-day bar chart into a fresh bitmap sized to the picture box, then swaps it
        /// in. Database errors give an all-zero chart, but drawing errors are not caught here.
        /// </summary>
        private void DrawSalesChart()
        {
            // A zero-size picture box would make the Bitmap constructor throw, so drawing is
            // skipped. With the designer size of 270x160, the call from the constructor still
            // draws.
            if (pictureBoxSalesChart.Width <= 0 || pictureBoxSalesChart.Height <= 0)
                return;

            // The bitmap is handed to the picture box at the end and is not disposed in this
            // method.
            Bitmap bmp = new Bitmap(pictureBoxSalesChart.Width, pictureBoxSalesChart.Height);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Clear background
                g.Clear(Color.White);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // Get last 7 days of sales
                var days = Enumerable.Range(0, 7).Select(i => DateTime.Today.AddDays(-6 + i)).ToList();
                // days runs from six days ago to today, oldest first (i = 0 gives Today - 6, and i
                // = 6 gives Today). sales is filled in the same order, so index i matches both a
                // bar and its day label.
                var sales = new List<decimal>();

                try
                {
                    using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                    {
                        conn.Open();

                        foreach (var day in days)
                        {
                            // Uses the same prefix-match rule as the daily stats: one query per
                            // day, seven in all, over one connection.
                            string dayStr = day.ToString("yyyy-MM-dd") + "%";
                            using (SQLiteCommand cmd = new SQLiteCommand(
                                "SELECT COALESCE(SUM(TotalAmount), 0) FROM Sales WHERE SaleDate LIKE @Day", conn))
                            {
                                cmd.Parameters.AddWithValue("@Day", dayStr);
                                object result = cmd.ExecuteScalar();
                                // COALESCE turns an empty day's NULL sum into 0, so the result is
                                // always convertible without a DBNull check.
                                sales.Add(Convert.ToDecimal(result));
                            }
                        }
                    }
                }
                catch
                {
                    // Any database failure replaces the whole series with seven zeros. The bars,
                    // colors and labels below can still index seven entries, and the chart draws
                    // flat.
                    sales = Enumerable.Repeat(0m, 7).ToList();
                }

                // Draw weekly sales chart with bars
                int margin = 40;
                // With the 270x160 box and a margin of 40: width = max(100, 270 - 80) = 190, and
                // height = max(100, 160 - 80 - 30) = 100, because 50 is under the floor of 100.
                int width = Math.Max(100, pictureBoxSalesChart.Width - (2 * margin));
                int height = Math.Max(100, pictureBoxSalesChart.Height - (2 * margin) - 30);

                // Background gradient
                using (System.Drawing.Drawing2D.LinearGradientBrush bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                    new Rectangle(0, 0, pictureBoxSalesChart.Width, pictureBoxSalesChart.Height),
                    Color.FromArgb(248, 249, 250), Color.FromArgb(233, 236, 239), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                {
                    g.FillRectangle(bgBrush, 0, 0, pictureBoxSalesChart.Width, pictureBoxSalesChart.Height);
                }

                // Draw chart border
                using (Pen borderPen = new Pen(Color.FromArgb(52, 73, 94), 2))
                {
                    // Draws the x axis at y = margin + height (140 in the example) and the y axis
                    // at x = margin; bars grow upward from that x axis.
                    g.DrawLine(borderPen, margin, margin + height, margin + width, margin + height);
                    g.DrawLine(borderPen, margin, margin, margin, margin + height);
                }

                // Find max value for scaling
                decimal maxSales = sales.Max();
                // An all-zero week would make the scale divide by zero, so the maximum is forced
                // to 1. Every bar then computes to 0 and is clamped to 1 pixel.
                if (maxSales == 0) maxSales = 1;

                // Calculate bar properties
                float chartHeightFactor = height / (float)maxSales;
                // The scale factor maps the largest day to the full height: a maximum of 500 and a
                // height of 100 give 0.2 pixels per unit. With width 190, barWidth is max(5, 27 -
                // 10) = 17, leaving 10 pixels spare in each 27-pixel slot.
                int barWidth = Math.Max(5, width / 7 - 10);

                // Colors for bars
                Color[] barColors = {
                    Color.FromArgb(52, 152, 219), Color.FromArgb(46, 204, 113), Color.FromArgb(241, 196, 15),
                    Color.FromArgb(230, 126, 34), Color.FromArgb(155, 89, 182), Color.FromArgb(52, 152, 219), Color.FromArgb(46, 204, 113)
                };

                // Draw bars
                for (int i = 0; i < sales.Count; i++)
                {
                    // Example: sales of 250 with factor 0.2 give a 50-pixel bar. Slot 0 starts at
                    // x = 40 + 0 + 5 = 45 and slot 6 at 40 + 162 + 5 = 207, and the top is y = 40
                    // + 100 - 50 = 90.
                    int barHeight = (int)((float)sales[i] * chartHeightFactor);
                    int barX = margin + (i * (width / 7)) + 5;
                    // barY is computed before the 1-pixel floor is applied, so a zero bar starts
                    // on the axis line and extends one pixel below it.
                    int barY = margin + height - barHeight;

                    // Ensure minimum height for visibility
                    if (barHeight < 1) barHeight = 1;

                    // Draw bar with gradient
                    Rectangle barRect = new Rectangle(barX, barY, barWidth, barHeight);
                    // The gradient runs from the day's color to the same color with each channel
                    // halved. barColors holds seven entries, one per index in sales.
                    using (System.Drawing.Drawing2D.LinearGradientBrush barBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                        barRect, barColors[i], Color.FromArgb(barColors[i].R / 2, barColors[i].G / 2, barColors[i].B / 2),
                        System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(barBrush, barRect);
                    }

                    // Draw bar border
                    using (Pen barBorder = new Pen(Color.FromArgb(44, 62, 80), 1))
                    {
                        g.DrawRectangle(barBorder, barRect);
                    }

                    // Draw value on top of bar if there's a value
                    if (sales[i] > 0)
                    {
                        using (Font valueFont = new Font("Segoe UI", 7, FontStyle.Bold))
                        using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(44, 62, 80)))
                        {
                            // Values of 1000 and up are abbreviated, so 1500 prints as 1.5k;
                            // smaller values print as whole numbers, so 750.40 prints as 750. The
                            // text sits 10 pixels left of the bar's centre and 15 pixels above its
                            // top.
                            string valueStr = sales[i] >= 1000 ? $"{sales[i]/1000:F1}k" : $"{sales[i]:F0}";
                            g.DrawString(valueStr, valueFont, textBrush, barX + barWidth/2 - 10, barY - 15);
                        }
                    }

                    // Draw day label
                    using (Font dayFont = new Font("Segoe UI", 8, FontStyle.Regular))
                    using (SolidBrush dayBrush = new SolidBrush(Color.FromArgb(52, 73, 94)))
                    {
                        // ddd gives the current culture's abbreviated day name.
                        string dayName = days[i].ToString("ddd");
                        g.DrawString(dayName, dayFont, dayBrush, barX + barWidth/2 - 15, margin + height + 5);
                    }
                }

                // Draw chart title
                using (Font titleFont = new Font("Segoe UI", 12, FontStyle.Bold))
                using (SolidBrush titleBrush = new SolidBrush(Color.FromArgb(44, 62, 80)))
                {
                    string title = "Weekly Sales Trend";
                    SizeF titleSize = g.MeasureString(title, titleFont);
                    // Centers the title by subtracting its measured width from the box width and
                    // halving the rest.
                    g.DrawString(title, titleFont, titleBrush, (pictureBoxSalesChart.Width - titleSize.Width) / 2, 10);
                }

                // Draw total for the week
                decimal weekTotal = sales.Sum();
                using (Font totalFont = new Font("Segoe UI", 9, FontStyle.Bold))
                using (SolidBrush totalBrush = new SolidBrush(Color.FromArgb(46, 204, 113)))
                {
                    string totalStr = $"Week Total: ZMW{weekTotal:N2}";
                    // The week total sums the seven drawn values, so after a database failure it
                    // shows 0.00. In the 160-pixel box it is drawn 35 pixels from the bottom, at y
                    // = 125.
                    g.DrawString(totalStr, totalFont, totalBrush, margin, pictureBoxSalesChart.Height - 35);
                }
            }

            Image previousChart = pictureBoxSalesChart.Image;
            pictureBoxSalesChart.Image = bmp;
            // The new bitmap is assigned before the old one is disposed, so the picture box never
            // holds a disposed image. On the first draw Image is null, and ?. skips the Dispose.
            previousChart?.Dispose();
        }

        // =========================
        // EVENT HANDLERS
        // =========================
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reruns every loader: the two list boxes are cleared by their loaders, and the chart
            // image is replaced.
            LoadDashboardData();
        }

        private void btnLogout_Click(object sender, EventArgs e)
        {
            // Ends the session first, then hides this form rather than closing it, so it stays in
            // memory while a new login form is shown.
            UserSession.Logout();
            this.Hide();
            PosLoginForm loginForm = new PosLoginForm();
            loginForm.Show();
        }

        // POS / New Sale - goes through CashierDashboardForm (checks business type -> RestaurantMenuForm for Restaurant)
        private void btnPOS_Click(object sender, EventArgs e)
        {
            // Forwards to the quick-sale handler, so both buttons share one path.
            btnQuickSale_Click(sender, e);
        }

        private void btnQuickSale_Click(object sender, EventArgs e)
        {
            // The form returned by OpenPointOfSale is not kept by this handler.
            OpenPointOfSale();
        }

        /// <summary>
        /// Opens the sale screen for the business type (a shift is opened first if there is none); null when cancelled
        /// </summary>
        public static Form OpenPointOfSale()
        {
            // Quick access to cashier dashboard - checks shift first
            try
            {
                // Grocery is the fallback, because ExecuteScalar returns null when no BusinessType
                // row exists. Only the exact text Restaurant picks the restaurant screen; any
                // other value, including a different letter case, opens the cashier screen.
                string businessType = "Grocery";
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("SELECT SettingValue FROM Settings WHERE SettingKey = 'BusinessType'", conn))
                    {
                        object r = cmd.ExecuteScalar();
                        if (r != null) businessType = r.ToString();
                    }
                }

                // Check if admin has an open shift; if not, ask to open one
                bool hasOpenShift = false;
                // A second connection is opened for the shift check. It counts Open shifts held by
                // the current UserSession user, so a shift open under another user does not count.
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM Shifts WHERE CashierId = @UserId AND Status = 'Open'", conn))
                    {
                        cmd.Parameters.AddWithValue("@UserId", UserSession.UserId);
                        hasOpenShift = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                    }
                }

                if (!hasOpenShift)
                {
                    // The shift dialog is modal and is disposed by its using block. Any result
                    // other than OK returns null, and no sale screen opens.
                    using (OpenShiftForm openShift = new OpenShiftForm(UserSession.UserId, UserSession.GetDisplayName()))
                    {
                        if (openShift.ShowDialog() != DialogResult.OK)
                            return null; // user cancelled
                    }
                }

                if (businessType == "Restaurant")
                {
                    RestaurantMenuForm menuForm = new RestaurantMenuForm();
                    // Show is modeless, so this method returns at once while the new form stays
                    // open.
                    menuForm.Show();
                    return menuForm;
                }
                else
                {
                    CashierDashboardForm cashierForm = new CashierDashboardForm();
                    cashierForm.Show();
                    return cashierForm;
                }
            }
            catch (Exception ex)
            {
                // A failure in the settings read, the shift check or form creation shows an error
                // box and returns null, the same value as a cancelled shift.
                MessageBox.Show("Error opening POS: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// The dialog is modal and disposed on close; the dashboard counts are not reloaded
        /// afterwards, so they update only on Refresh.
        /// </summary>
        private void btnQuickUser_Click(object sender, EventArgs e)
        {
            using (UsersManagementForm usersForm = new UsersManagementForm())
            {
                usersForm.ShowDialog();
            }
        }

        private void btnQuickProduct_Click(object sender, EventArgs e)
        {
            using (ProductManagementForm productForm = new ProductManagementForm())
            {
                productForm.ShowDialog();
            }
        }

        private void btnUsers_Click(object sender, EventArgs e)
        {
            using (UsersManagementForm usersForm = new UsersManagementForm())
            {
                usersForm.ShowDialog();
            }
        }

        private void btnProducts_Click(object sender, EventArgs e)
        {
            using (ProductManagementForm productForm = new ProductManagementForm())
            {
                productForm.ShowDialog();
            }
        }

        /// <summary>
        /// Unlike the other sidebar dialogs, this one reloads the whole dashboard whenever it
        /// closes, whatever the dialog result.
        /// </summary>
        private void btnCategories_Click(object sender, EventArgs e)
        {
            using (CategoryManagementForm catForm = new CategoryManagementForm())
            {
                catForm.ShowDialog();
            }
            LoadDashboardData(); // Refresh category info
        }
        private void btnInventory_Click(object sender, EventArgs e)
        {
            using (InventoryManagementForm invForm = new InventoryManagementForm())
            {
                invForm.ShowDialog();
            }
        }

        private void btnReports_Click(object sender, EventArgs e)
        {
            using (SalesManagementForm salesForm = new SalesManagementForm())
            {
                salesForm.ShowDialog();
            }
        }

        private void btnPurchases_Click(object sender, EventArgs e)
        {
            using (PurchaseReportForm purForm = new PurchaseReportForm())
            {
                purForm.ShowDialog();
            }
        }

        private void btnShiftReports_Click(object sender, EventArgs e)
        {
            using (ShiftReportForm shiftForm = new ShiftReportForm())
            {
                shiftForm.ShowDialog();
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            using (SettingsForm settingsForm = new SettingsForm(null))
            {
                settingsForm.ShowDialog();
            }
        }

        private void btnPromotions_Click(object sender, EventArgs e)
        {
            using (PromotionManagementForm promoForm = new PromotionManagementForm())
            {
                promoForm.ShowDialog();
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            using (BackupManagementForm backupForm = new BackupManagementForm())
            {
                backupForm.ShowDialog();
            }
        }

        private void AdminDashboardForm_Load(object sender, EventArgs e)
        {
        }

        private void grpQuickActions_Enter(object sender, EventArgs e)
        {
        }

        private void lblTotalRevenue_Click(object sender, EventArgs e)
        {
        }

        private void lblTotalOrders_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to the Purchase quick-action button. The dashboard reloads only when the entry
        /// dialog returns OK, so a cancelled purchase runs no queries.
        /// </summary>
        private void btnRecordPurchase_Click(object sender, EventArgs e)
        {
            using (var purchaseForm = new PurchaseEntryForm())
            {
                if (purchaseForm.ShowDialog() == DialogResult.OK)
                {
                    LoadDashboardData();
                }
            }
        }

        /// <summary>
        /// Likewise, the dashboard reloads only when the refund dialog returns OK.
        /// </summary>
        private void btnQuickRefund_Click(object sender, EventArgs e)
        {
            using (var refundForm = new RefundForm())
            {
                if (refundForm.ShowDialog() == DialogResult.OK)
                {
                    LoadDashboardData();
                }
            }
        }

        /// <summary>
        /// components is disposed only when disposing is true and the container exists;
        /// base.Dispose then disposes the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Docking is laid out from the last-added control backward: panelHeader, added last, takes
        /// the top strip, panelSidebar takes the left edge, and panelMain, added before them, fills
        /// the rest. In the sidebar the same rule puts btnUsers, added last, at the top, with each
        /// earlier Top-docked button below it and btnLogout docked to the bottom. The 270x160 chart
        /// box set here is the size DrawSalesChart's layout arithmetic works from during
        /// construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.lblAdminName = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnLogout = new System.Windows.Forms.Button();
            this.panelSidebar = new System.Windows.Forms.Panel();
            this.btnPOS = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnPromotions = new System.Windows.Forms.Button();
            this.btnShiftReports = new System.Windows.Forms.Button();
            this.btnPurchases = new System.Windows.Forms.Button();
            this.btnReports = new System.Windows.Forms.Button();
            this.btnInventory = new System.Windows.Forms.Button();
            this.btnProducts = new System.Windows.Forms.Button();
            this.btnCategories = new System.Windows.Forms.Button();
            this.btnUsers = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelRecentActivity = new System.Windows.Forms.Panel();
            this.grpRecentActivity = new System.Windows.Forms.GroupBox();
            this.lstRecentActivity = new System.Windows.Forms.ListBox();
            this.panelDashboard = new System.Windows.Forms.Panel();
            this.panelCharts = new System.Windows.Forms.Panel();
            this.grpSalesChart = new System.Windows.Forms.GroupBox();
            this.pictureBoxSalesChart = new System.Windows.Forms.PictureBox();
            this.grpTopProducts = new System.Windows.Forms.GroupBox();
            this.lstTopProducts = new System.Windows.Forms.ListBox();
            this.panelTopStats = new System.Windows.Forms.Panel();
            this.grpDailyStats = new System.Windows.Forms.GroupBox();
            this.lblTotalRevenue = new System.Windows.Forms.Label();
            this.lblTotalOrders = new System.Windows.Forms.Label();
            this.lblActiveUsers = new System.Windows.Forms.Label();
            this.lblLowStock = new System.Windows.Forms.Label();
            this.lblTotalProducts = new System.Windows.Forms.Label();
            this.lblTotalUsers = new System.Windows.Forms.Label();
            this.lblOutOfStock = new System.Windows.Forms.Label();
            this.grpQuickActions = new System.Windows.Forms.GroupBox();
            this.btnQuickSale = new System.Windows.Forms.Button();
            this.btnQuickUser = new System.Windows.Forms.Button();
            this.btnQuickProduct = new System.Windows.Forms.Button();
            this.btnQuickPurchase = new System.Windows.Forms.Button();
            this.btnQuickRefund = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            
            this.panelHeader.SuspendLayout();
            this.panelSidebar.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelRecentActivity.SuspendLayout();
            this.grpRecentActivity.SuspendLayout();
            this.panelDashboard.SuspendLayout();
            this.panelCharts.SuspendLayout();
            this.grpSalesChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSalesChart)).BeginInit();
            this.grpTopProducts.SuspendLayout();
            this.panelTopStats.SuspendLayout();
            this.grpDailyStats.SuspendLayout();
            this.grpQuickActions.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            
            // panelHeader
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(34, 49, 63);
            this.panelHeader.Controls.Add(this.btnRefresh);
            this.panelHeader.Controls.Add(this.pictureBoxLogo);
            this.panelHeader.Controls.Add(this.lblAdminName);
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.ForeColor = System.Drawing.Color.White;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(1000, 60);
            this.panelHeader.TabIndex = 0;
            
            // pictureBoxLogo
            this.pictureBoxLogo.Location = new System.Drawing.Point(10, 10);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabIndex = 3;
            this.pictureBoxLogo.TabStop = false;
            
            // btnRefresh
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRefresh.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnRefresh.Cursor = Cursors.Hand;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = FlatStyle.Flat;
            this.btnRefresh.Font = new System.Drawing.Font("Segoe UI", 9F, FontStyle.Bold);
            this.btnRefresh.ForeColor = System.Drawing.Color.White;
            this.btnRefresh.Location = new System.Drawing.Point(760, 15);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(80, 30);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "🔄 Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            
            // lblAdminName
            this.lblAdminName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblAdminName.AutoSize = true;
            this.lblAdminName.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblAdminName.Location = new System.Drawing.Point(850, 20);
            this.lblAdminName.Name = "lblAdminName";
            this.lblAdminName.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblAdminName.Size = new System.Drawing.Size(162, 20);
            this.lblAdminName.TabIndex = 1;
            this.lblAdminName.Text = "👤 Admin: Logged In";
            
            // lblTitle
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 18F, FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(60, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(162, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "DORVADEX POS";
            
            // btnLogout
            this.btnLogout.BackColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.btnLogout.Cursor = Cursors.Hand;
            this.btnLogout.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnLogout.FlatAppearance.BorderSize = 0;
            this.btnLogout.FlatStyle = FlatStyle.Flat;
            this.btnLogout.Font = new System.Drawing.Font("Segoe UI", 11F, FontStyle.Bold);
            this.btnLogout.ForeColor = System.Drawing.Color.White;
            this.btnLogout.Location = new System.Drawing.Point(0, 639);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(240, 50);
            this.btnLogout.TabIndex = 7;
            this.btnLogout.Text = "🚪 Logout";
            this.btnLogout.UseVisualStyleBackColor = false;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            
            // panelSidebar
            this.panelSidebar.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.panelSidebar.Controls.Add(this.btnLogout);
            this.panelSidebar.Controls.Add(this.btnPOS);
            this.panelSidebar.Controls.Add(this.btnBackup);
            this.panelSidebar.Controls.Add(this.btnSettings);
            this.panelSidebar.Controls.Add(this.btnPromotions);
            this.panelSidebar.Controls.Add(this.btnShiftReports);
            this.panelSidebar.Controls.Add(this.btnPurchases);
            this.panelSidebar.Controls.Add(this.btnReports);
            this.panelSidebar.Controls.Add(this.btnInventory);
            this.panelSidebar.Controls.Add(this.btnProducts);
            this.panelSidebar.Controls.Add(this.btnCategories);
            this.panelSidebar.Controls.Add(this.btnUsers);
            this.panelSidebar.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSidebar.Location = new System.Drawing.Point(0, 60);
            this.panelSidebar.Name = "panelSidebar";
            this.panelSidebar.Size = new System.Drawing.Size(240, 689);
            this.panelSidebar.TabIndex = 1;
            
            // btnPOS
            this.btnPOS.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnPOS.Cursor = Cursors.Hand;
            this.btnPOS.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPOS.FlatAppearance.BorderSize = 0;
            this.btnPOS.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(39, 174, 96);
            this.btnPOS.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(40, 180, 99);
            this.btnPOS.FlatStyle = FlatStyle.Flat;
            this.btnPOS.Font = new System.Drawing.Font("Segoe UI", 12F, FontStyle.Bold);
            this.btnPOS.ForeColor = System.Drawing.Color.White;
            this.btnPOS.Location = new System.Drawing.Point(0, 450);
            this.btnPOS.Name = "btnPOS";
            this.btnPOS.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnPOS.Size = new System.Drawing.Size(240, 60);
            this.btnPOS.TabIndex = 8;
            this.btnPOS.Text = "🛒 POS / New Sale";
            this.btnPOS.TextAlign = ContentAlignment.MiddleLeft;
            this.btnPOS.UseVisualStyleBackColor = false;
            this.btnPOS.Click += new System.EventHandler(this.btnPOS_Click);
            
            // btnBackup
            this.btnBackup.BackColor = System.Drawing.Color.Transparent;
            this.btnBackup.Cursor = Cursors.Hand;
            this.btnBackup.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnBackup.FlatAppearance.BorderSize = 0;
            this.btnBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnBackup.FlatStyle = FlatStyle.Flat;
            this.btnBackup.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnBackup.ForeColor = System.Drawing.Color.White;
            this.btnBackup.Location = new System.Drawing.Point(0, 400);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnBackup.Size = new System.Drawing.Size(240, 50);
            this.btnBackup.TabIndex = 6;
            this.btnBackup.Text = "💾 Backup";
            this.btnBackup.TextAlign = ContentAlignment.MiddleLeft;
            this.btnBackup.UseVisualStyleBackColor = false;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            
            // btnSettings
            this.btnSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnSettings.Cursor = Cursors.Hand;
            this.btnSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSettings.FlatAppearance.BorderSize = 0;
            this.btnSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnSettings.FlatStyle = FlatStyle.Flat;
            this.btnSettings.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnSettings.ForeColor = System.Drawing.Color.White;
            this.btnSettings.Location = new System.Drawing.Point(0, 350);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnSettings.Size = new System.Drawing.Size(240, 50);
            this.btnSettings.TabIndex = 5;
            this.btnSettings.Text = "⚙\uFE0F Settings";
            this.btnSettings.TextAlign = ContentAlignment.MiddleLeft;
            this.btnSettings.UseVisualStyleBackColor = false;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            
            // btnPromotions
            this.btnPromotions.BackColor = System.Drawing.Color.Transparent;
            this.btnPromotions.Cursor = Cursors.Hand;
            this.btnPromotions.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPromotions.FlatAppearance.BorderSize = 0;
            this.btnPromotions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnPromotions.FlatStyle = FlatStyle.Flat;
            this.btnPromotions.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnPromotions.ForeColor = System.Drawing.Color.White;
            this.btnPromotions.Location = new System.Drawing.Point(0, 325);
            this.btnPromotions.Name = "btnPromotions";
            this.btnPromotions.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnPromotions.Size = new System.Drawing.Size(240, 50);
            this.btnPromotions.TabIndex = 9;
            this.btnPromotions.Text = "🎁 Promotions";
            this.btnPromotions.TextAlign = ContentAlignment.MiddleLeft;
            this.btnPromotions.UseVisualStyleBackColor = false;
            this.btnPromotions.Click += new System.EventHandler(this.btnPromotions_Click);
            
            // btnShiftReports
            this.btnShiftReports.BackColor = System.Drawing.Color.Transparent;
            this.btnShiftReports.Cursor = Cursors.Hand;
            this.btnShiftReports.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnShiftReports.FlatAppearance.BorderSize = 0;
            this.btnShiftReports.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnShiftReports.FlatStyle = FlatStyle.Flat;
            this.btnShiftReports.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnShiftReports.ForeColor = System.Drawing.Color.White;
            this.btnShiftReports.Location = new System.Drawing.Point(0, 250);
            this.btnShiftReports.Name = "btnShiftReports";
            this.btnShiftReports.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnShiftReports.Size = new System.Drawing.Size(240, 50);
            this.btnShiftReports.TabIndex = 3;
            this.btnShiftReports.Text = "🕒 Shift Reports";
            this.btnShiftReports.TextAlign = ContentAlignment.MiddleLeft;
            this.btnShiftReports.UseVisualStyleBackColor = false;
            this.btnShiftReports.Click += new System.EventHandler(this.btnShiftReports_Click);
            
            // btnPurchases
            this.btnPurchases.BackColor = System.Drawing.Color.Transparent;
            this.btnPurchases.Cursor = Cursors.Hand;
            this.btnPurchases.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPurchases.FlatAppearance.BorderSize = 0;
            this.btnPurchases.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnPurchases.FlatStyle = FlatStyle.Flat;
            this.btnPurchases.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnPurchases.ForeColor = System.Drawing.Color.White;
            this.btnPurchases.Location = new System.Drawing.Point(0, 200);
            this.btnPurchases.Name = "btnPurchases";
            this.btnPurchases.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnPurchases.Size = new System.Drawing.Size(240, 50);
            this.btnPurchases.TabIndex = 3;
            this.btnPurchases.Text = "🛒 Purchases";
            this.btnPurchases.TextAlign = ContentAlignment.MiddleLeft;
            this.btnPurchases.UseVisualStyleBackColor = false;
            this.btnPurchases.Click += new System.EventHandler(this.btnPurchases_Click);
            
            // btnReports
            this.btnReports.BackColor = System.Drawing.Color.Transparent;
            this.btnReports.Cursor = Cursors.Hand;
            this.btnReports.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnReports.FlatAppearance.BorderSize = 0;
            this.btnReports.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnReports.FlatStyle = FlatStyle.Flat;
            this.btnReports.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnReports.ForeColor = System.Drawing.Color.White;
            this.btnReports.Location = new System.Drawing.Point(0, 150);
            this.btnReports.Name = "btnReports";
            this.btnReports.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnReports.Size = new System.Drawing.Size(240, 50);
            this.btnReports.TabIndex = 3;
            this.btnReports.Text = "📈 Sales Reports";
            this.btnReports.TextAlign = ContentAlignment.MiddleLeft;
            this.btnReports.UseVisualStyleBackColor = false;
            this.btnReports.Click += new System.EventHandler(this.btnReports_Click);
            
            // btnInventory
            this.btnInventory.BackColor = System.Drawing.Color.Transparent;
            this.btnInventory.Cursor = Cursors.Hand;
            this.btnInventory.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnInventory.FlatAppearance.BorderSize = 0;
            this.btnInventory.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnInventory.FlatStyle = FlatStyle.Flat;
            this.btnInventory.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnInventory.ForeColor = System.Drawing.Color.White;
            this.btnInventory.Location = new System.Drawing.Point(0, 100);
            this.btnInventory.Name = "btnInventory";
            this.btnInventory.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnInventory.Size = new System.Drawing.Size(240, 50);
            this.btnInventory.TabIndex = 2;
            this.btnInventory.Text = "📊 Inventory";
            this.btnInventory.TextAlign = ContentAlignment.MiddleLeft;
            this.btnInventory.UseVisualStyleBackColor = false;
            this.btnInventory.Click += new System.EventHandler(this.btnInventory_Click);
            
            // btnProducts
            this.btnProducts.BackColor = System.Drawing.Color.Transparent;
            this.btnProducts.Cursor = Cursors.Hand;
            this.btnProducts.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnProducts.FlatAppearance.BorderSize = 0;
            this.btnProducts.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnProducts.FlatStyle = FlatStyle.Flat;
            this.btnProducts.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnProducts.ForeColor = System.Drawing.Color.White;
            this.btnProducts.Location = new System.Drawing.Point(0, 50);
            this.btnProducts.Name = "btnProducts";
            this.btnProducts.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnProducts.Size = new System.Drawing.Size(240, 50);
            this.btnProducts.TabIndex = 1;
            this.btnProducts.Text = "📦 Products";
            this.btnProducts.TextAlign = ContentAlignment.MiddleLeft;
            this.btnProducts.UseVisualStyleBackColor = false;
            this.btnProducts.Click += new System.EventHandler(this.btnProducts_Click);
            
            // btnCategories
            this.btnCategories.BackColor = System.Drawing.Color.Transparent;
            this.btnCategories.Cursor = Cursors.Hand;
            this.btnCategories.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnCategories.FlatAppearance.BorderSize = 0;
            this.btnCategories.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnCategories.FlatStyle = FlatStyle.Flat;
            this.btnCategories.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnCategories.ForeColor = System.Drawing.Color.White;
            this.btnCategories.Location = new System.Drawing.Point(0, 50);
            this.btnCategories.Name = "btnCategories";
            this.btnCategories.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnCategories.Size = new System.Drawing.Size(240, 50);
            this.btnCategories.TabIndex = 10;
            this.btnCategories.Text = "📁 Categories";
            this.btnCategories.TextAlign = ContentAlignment.MiddleLeft;
            this.btnCategories.UseVisualStyleBackColor = false;
            this.btnCategories.Click += new System.EventHandler(this.btnCategories_Click);
            
            // btnUsers
            this.btnUsers.BackColor = System.Drawing.Color.Transparent;
            this.btnUsers.Cursor = Cursors.Hand;
            this.btnUsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnUsers.FlatAppearance.BorderSize = 0;
            this.btnUsers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.btnUsers.FlatStyle = FlatStyle.Flat;
            this.btnUsers.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnUsers.ForeColor = System.Drawing.Color.White;
            this.btnUsers.Location = new System.Drawing.Point(0, 0);
            this.btnUsers.Name = "btnUsers";
            this.btnUsers.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnUsers.Size = new System.Drawing.Size(240, 50);
            this.btnUsers.TabIndex = 0;
            this.btnUsers.Text = "👥 Users";
            this.btnUsers.TextAlign = ContentAlignment.MiddleLeft;
            this.btnUsers.UseVisualStyleBackColor = false;
            this.btnUsers.Click += new System.EventHandler(this.btnUsers_Click);
            
            // panelMain
            this.panelMain.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.panelMain.Controls.Add(this.panelRecentActivity);
            this.panelMain.Controls.Add(this.panelDashboard);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(240, 60);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(760, 689);
            this.panelMain.TabIndex = 2;
            
            // panelRecentActivity
            this.panelRecentActivity.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.panelRecentActivity.Controls.Add(this.grpRecentActivity);
            this.panelRecentActivity.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelRecentActivity.Location = new System.Drawing.Point(0, 539);
            this.panelRecentActivity.Name = "panelRecentActivity";
            this.panelRecentActivity.Size = new System.Drawing.Size(760, 150);
            this.panelRecentActivity.TabIndex = 2;
            
            // grpRecentActivity
            this.grpRecentActivity.Controls.Add(this.lstRecentActivity);
            this.grpRecentActivity.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpRecentActivity.Location = new System.Drawing.Point(10, 10);
            this.grpRecentActivity.Name = "grpRecentActivity";
            this.grpRecentActivity.Size = new System.Drawing.Size(780, 130);
            this.grpRecentActivity.TabIndex = 0;
            this.grpRecentActivity.TabStop = false;
            this.grpRecentActivity.Text = "🕐 Recent Activity";
            
            // lstRecentActivity
            this.lstRecentActivity.BackColor = System.Drawing.Color.White;
            this.lstRecentActivity.BorderStyle = BorderStyle.FixedSingle;
            this.lstRecentActivity.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lstRecentActivity.FormattingEnabled = true;
            this.lstRecentActivity.Location = new System.Drawing.Point(10, 25);
            this.lstRecentActivity.Name = "lstRecentActivity";
            this.lstRecentActivity.Size = new System.Drawing.Size(760, 77);
            this.lstRecentActivity.TabIndex = 0;
            
            // panelDashboard
            this.panelDashboard.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.panelDashboard.Controls.Add(this.panelCharts);
            this.panelDashboard.Controls.Add(this.panelTopStats);
            this.panelDashboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDashboard.Location = new System.Drawing.Point(0, 0);
            this.panelDashboard.Name = "panelDashboard";
            this.panelDashboard.Size = new System.Drawing.Size(760, 689);
            this.panelDashboard.TabIndex = 0;
            
            // panelCharts
            this.panelCharts.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.panelCharts.Controls.Add(this.grpSalesChart);
            this.panelCharts.Controls.Add(this.grpTopProducts);
            this.panelCharts.Location = new System.Drawing.Point(0, 160);
            this.panelCharts.Name = "panelCharts";
            this.panelCharts.Size = new System.Drawing.Size(1000, 300);
            this.panelCharts.TabIndex = 1;
            
            // grpSalesChart
            this.grpSalesChart.Controls.Add(this.pictureBoxSalesChart);
            this.grpSalesChart.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpSalesChart.Location = new System.Drawing.Point(10, 10);
            this.grpSalesChart.Name = "grpSalesChart";
            this.grpSalesChart.Size = new System.Drawing.Size(290, 200);
            this.grpSalesChart.TabIndex = 0;
            this.grpSalesChart.TabStop = false;
            this.grpSalesChart.Text = "📈 Weekly Sales Trend";
            
            // pictureBoxSalesChart
            this.pictureBoxSalesChart.BackColor = System.Drawing.Color.White;
            this.pictureBoxSalesChart.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxSalesChart.Location = new System.Drawing.Point(10, 25);
            this.pictureBoxSalesChart.Name = "pictureBoxSalesChart";
            this.pictureBoxSalesChart.Size = new System.Drawing.Size(270, 160);
            this.pictureBoxSalesChart.TabIndex = 0;
            this.pictureBoxSalesChart.TabStop = false;
            
            // grpTopProducts
            this.grpTopProducts.Controls.Add(this.lstTopProducts);
            this.grpTopProducts.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpTopProducts.Location = new System.Drawing.Point(310, 10);
            this.grpTopProducts.Name = "grpTopProducts";
            this.grpTopProducts.Size = new System.Drawing.Size(480, 200);
            this.grpTopProducts.TabIndex = 1;
            this.grpTopProducts.TabStop = false;
            this.grpTopProducts.Text = "🏆 Top Selling Products";
            
            // lstTopProducts
            this.lstTopProducts.BackColor = System.Drawing.Color.White;
            this.lstTopProducts.BorderStyle = BorderStyle.FixedSingle;
            this.lstTopProducts.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lstTopProducts.FormattingEnabled = true;
            this.lstTopProducts.Location = new System.Drawing.Point(10, 25);
            this.lstTopProducts.Name = "lstTopProducts";
            this.lstTopProducts.Size = new System.Drawing.Size(460, 152);
            this.lstTopProducts.TabIndex = 0;
            
            // panelTopStats
            this.panelTopStats.Controls.Add(this.grpDailyStats);
            this.panelTopStats.Controls.Add(this.grpQuickActions);
            this.panelTopStats.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopStats.Location = new System.Drawing.Point(0, 0);
            this.panelTopStats.Name = "panelTopStats";
            this.panelTopStats.Size = new System.Drawing.Size(760, 200);
            this.panelTopStats.TabIndex = 0;
            
            // grpDailyStats
            this.grpDailyStats.Controls.Add(this.lblTotalRevenue);
            this.grpDailyStats.Controls.Add(this.lblTotalOrders);
            this.grpDailyStats.Controls.Add(this.lblActiveUsers);
            this.grpDailyStats.Controls.Add(this.lblLowStock);
            this.grpDailyStats.Controls.Add(this.lblTotalProducts);
            this.grpDailyStats.Controls.Add(this.lblTotalUsers);
            this.grpDailyStats.Controls.Add(this.lblOutOfStock);
            this.grpDailyStats.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpDailyStats.Location = new System.Drawing.Point(10, 10);
            this.grpDailyStats.Name = "grpDailyStats";
            this.grpDailyStats.Size = new System.Drawing.Size(394, 130);
            this.grpDailyStats.TabIndex = 0;
            this.grpDailyStats.TabStop = false;
            this.grpDailyStats.Text = "📊 Today's Overview";
            
            // lblTotalRevenue
            this.lblTotalRevenue.AutoSize = true;
            this.lblTotalRevenue.Font = new System.Drawing.Font("Segoe UI", 12F, FontStyle.Bold);
            this.lblTotalRevenue.ForeColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.lblTotalRevenue.Location = new System.Drawing.Point(20, 90);
            this.lblTotalRevenue.Name = "lblTotalRevenue";
            this.lblTotalRevenue.Size = new System.Drawing.Size(160, 21);
            this.lblTotalRevenue.TabIndex = 3;
            this.lblTotalRevenue.Text = "Revenue: ZMW 0.00";
            
            // lblTotalOrders
            this.lblTotalOrders.AutoSize = true;
            this.lblTotalOrders.Font = new System.Drawing.Font("Segoe UI", 12F, FontStyle.Bold);
            this.lblTotalOrders.ForeColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.lblTotalOrders.Location = new System.Drawing.Point(253, 90);
            this.lblTotalOrders.Name = "lblTotalOrders";
            this.lblTotalOrders.Size = new System.Drawing.Size(77, 21);
            this.lblTotalOrders.TabIndex = 2;
            this.lblTotalOrders.Text = "Orders: 0";
            
            // lblActiveUsers
            this.lblActiveUsers.AutoSize = true;
            this.lblActiveUsers.Font = new System.Drawing.Font("Segoe UI", 12F, FontStyle.Bold);
            this.lblActiveUsers.ForeColor = System.Drawing.Color.FromArgb(155, 89, 182);
            this.lblActiveUsers.Location = new System.Drawing.Point(20, 50);
            this.lblActiveUsers.Name = "lblActiveUsers";
            this.lblActiveUsers.Size = new System.Drawing.Size(120, 21);
            this.lblActiveUsers.TabIndex = 1;
            this.lblActiveUsers.Text = "Active Users: 0";
            
            // lblLowStock
            this.lblLowStock.AutoSize = true;
            this.lblLowStock.Font = new System.Drawing.Font("Segoe UI", 12F, FontStyle.Bold);
            this.lblLowStock.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.lblLowStock.Location = new System.Drawing.Point(253, 64);
            this.lblLowStock.Name = "lblLowStock";
            this.lblLowStock.Size = new System.Drawing.Size(105, 21);
            this.lblLowStock.TabIndex = 0;
            this.lblLowStock.Text = "Low Stock: 0";
            
            // lblTotalProducts
            this.lblTotalProducts.AutoSize = true;
            this.lblTotalProducts.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold);
            this.lblTotalProducts.ForeColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.lblTotalProducts.Location = new System.Drawing.Point(20, 25);
            this.lblTotalProducts.Name = "lblTotalProducts";
            this.lblTotalProducts.Size = new System.Drawing.Size(84, 19);
            this.lblTotalProducts.TabIndex = 4;
            this.lblTotalProducts.Text = "Products: 0";
            
            // lblTotalUsers
            this.lblTotalUsers.AutoSize = true;
            this.lblTotalUsers.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold);
            this.lblTotalUsers.ForeColor = System.Drawing.Color.FromArgb(155, 89, 182);
            this.lblTotalUsers.Location = new System.Drawing.Point(253, 24);
            this.lblTotalUsers.Name = "lblTotalUsers";
            this.lblTotalUsers.Size = new System.Drawing.Size(98, 19);
            this.lblTotalUsers.TabIndex = 5;
            this.lblTotalUsers.Text = "Total Users: 0";
            
            // lblOutOfStock
            this.lblOutOfStock.AutoSize = true;
            this.lblOutOfStock.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold);
            this.lblOutOfStock.ForeColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.lblOutOfStock.Location = new System.Drawing.Point(20, 70);
            this.lblOutOfStock.Name = "lblOutOfStock";
            this.lblOutOfStock.Size = new System.Drawing.Size(109, 19);
            this.lblOutOfStock.TabIndex = 6;
            this.lblOutOfStock.Text = "Out of Stock: 0";
            
            // grpQuickActions
            this.grpQuickActions.Controls.Add(this.btnQuickSale);
            this.grpQuickActions.Controls.Add(this.btnQuickUser);
            this.grpQuickActions.Controls.Add(this.btnQuickProduct);
            this.grpQuickActions.Controls.Add(this.btnQuickPurchase);
            this.grpQuickActions.Controls.Add(this.btnQuickRefund);
            this.grpQuickActions.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold);
            this.grpQuickActions.Location = new System.Drawing.Point(428, 10);
            this.grpQuickActions.Name = "grpQuickActions";
            this.grpQuickActions.Size = new System.Drawing.Size(280, 140);
            this.grpQuickActions.TabIndex = 1;
            this.grpQuickActions.TabStop = false;
            this.grpQuickActions.Text = "⚡ Quick Actions";
            
            // btnQuickSale
            this.btnQuickSale.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnQuickSale.Cursor = Cursors.Hand;
            this.btnQuickSale.FlatAppearance.BorderSize = 0;
            this.btnQuickSale.FlatStyle = FlatStyle.Flat;
            this.btnQuickSale.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnQuickSale.ForeColor = System.Drawing.Color.White;
            this.btnQuickSale.Location = new System.Drawing.Point(21, 100);
            this.btnQuickSale.Name = "btnQuickSale";
            this.btnQuickSale.Size = new System.Drawing.Size(140, 30);
            this.btnQuickSale.TabIndex = 2;
            this.btnQuickSale.Text = "💰 New Sale";
            this.btnQuickSale.UseVisualStyleBackColor = false;
            this.btnQuickSale.Click += new System.EventHandler(this.btnQuickSale_Click);
            
            // btnQuickUser
            this.btnQuickUser.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnQuickUser.Cursor = Cursors.Hand;
            this.btnQuickUser.FlatAppearance.BorderSize = 0;
            this.btnQuickUser.FlatStyle = FlatStyle.Flat;
            this.btnQuickUser.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnQuickUser.ForeColor = System.Drawing.Color.White;
            this.btnQuickUser.Location = new System.Drawing.Point(21, 64);
            this.btnQuickUser.Name = "btnQuickUser";
            this.btnQuickUser.Size = new System.Drawing.Size(140, 30);
            this.btnQuickUser.TabIndex = 1;
            this.btnQuickUser.Text = "👤 Add User";
            this.btnQuickUser.UseVisualStyleBackColor = false;
            this.btnQuickUser.Click += new System.EventHandler(this.btnQuickUser_Click);
            
            // btnQuickProduct
            this.btnQuickProduct.BackColor = System.Drawing.Color.FromArgb(155, 89, 182);
            this.btnQuickProduct.Cursor = Cursors.Hand;
            this.btnQuickProduct.FlatAppearance.BorderSize = 0;
            this.btnQuickProduct.FlatStyle = FlatStyle.Flat;
            this.btnQuickProduct.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnQuickProduct.ForeColor = System.Drawing.Color.White;
            this.btnQuickProduct.Location = new System.Drawing.Point(21, 24);
            this.btnQuickProduct.Name = "btnQuickProduct";
            this.btnQuickProduct.Size = new System.Drawing.Size(140, 30);
            this.btnQuickProduct.TabIndex = 0;
            this.btnQuickProduct.Text = "📦 Add Product";
            this.btnQuickProduct.UseVisualStyleBackColor = false;
            this.btnQuickProduct.Click += new System.EventHandler(this.btnQuickProduct_Click);
            
            // btnQuickPurchase
            this.btnQuickPurchase.BackColor = System.Drawing.Color.FromArgb(230, 126, 34);
            this.btnQuickPurchase.Cursor = Cursors.Hand;
            this.btnQuickPurchase.FlatAppearance.BorderSize = 0;
            this.btnQuickPurchase.FlatStyle = FlatStyle.Flat;
            this.btnQuickPurchase.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnQuickPurchase.ForeColor = System.Drawing.Color.White;
            this.btnQuickPurchase.Location = new System.Drawing.Point(170, 24);
            this.btnQuickPurchase.Name = "btnQuickPurchase";
            this.btnQuickPurchase.Size = new System.Drawing.Size(100, 30);
            this.btnQuickPurchase.TabIndex = 3;
            this.btnQuickPurchase.Text = "📝 Purchase";
            this.btnQuickPurchase.UseVisualStyleBackColor = false;
            this.btnQuickPurchase.Click += new System.EventHandler(this.btnRecordPurchase_Click);
            
            // btnQuickRefund
            this.btnQuickRefund.BackColor = System.Drawing.Color.FromArgb(155, 89, 182);
            this.btnQuickRefund.Cursor = Cursors.Hand;
            this.btnQuickRefund.FlatAppearance.BorderSize = 0;
            this.btnQuickRefund.FlatStyle = FlatStyle.Flat;
            this.btnQuickRefund.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnQuickRefund.ForeColor = System.Drawing.Color.White;
            this.btnQuickRefund.Location = new System.Drawing.Point(170, 64);
            this.btnQuickRefund.Name = "btnQuickRefund";
            this.btnQuickRefund.Size = new System.Drawing.Size(100, 30);
            this.btnQuickRefund.TabIndex = 4;
            this.btnQuickRefund.Text = "💰 Refund";
            this.btnQuickRefund.UseVisualStyleBackColor = false;
            this.btnQuickRefund.Click += new System.EventHandler(this.btnQuickRefund_Click);
            
            // statusStrip1
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(240, 727);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(760, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            
            // toolStripStatusLabel1
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(141, 17);
            this.toolStripStatusLabel1.Text = "Printer Status: Connected";
            
            // toolStripStatusLabel2
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(119, 17);
            this.toolStripStatusLabel2.Text = "Database: Connected";
            
            // Form
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.ClientSize = new System.Drawing.Size(1000, 749);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelSidebar);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "AdminDashboardForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DORVADEX POS - Admin Dashboard";
            
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelSidebar.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelRecentActivity.ResumeLayout(false);
            this.grpRecentActivity.ResumeLayout(false);
            this.panelDashboard.ResumeLayout(false);
            this.panelCharts.ResumeLayout(false);
            this.grpSalesChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSalesChart)).EndInit();
            this.grpTopProducts.ResumeLayout(false);
            this.panelTopStats.ResumeLayout(false);
            this.grpDailyStats.ResumeLayout(false);
            this.grpDailyStats.PerformLayout();
            this.grpQuickActions.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
