/*
 * Loads every sale with its cost and refund totals from the SQLite database into the sales list,
 * binds that list to the grid, and fills the dashboard labels from it. The filter controls replace
 * the grid's DataSource with a filtered copy and leave sales whole. Printing and the details
 * button read from the grid's current DataSource, while the dashboard and the CSV export always
 * use the full sales list. Every database read opens its own connection through DatabaseHelper and
 * closes it before returning. Printing spreads rows over pages by keeping a row position in
 * printSaleIndex between PrintPage calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;

namespace Point_of_sale
{
    public partial class SalesManagementForm : Form
    {
        public SalesManagementForm()
        {
            // The controls must exist before LoadSales writes into the grid and labels, and before
            // OptimizeForTouchScreen adjusts them.
            InitializeComponent();
            LoadSales();
            OptimizeForTouchScreen();
        }

        private void OptimizeForTouchScreen()
        {
            // Nothing changes on a non-touch screen, so the designer layout stays as it is.
            if (TouchScreenHelper.IsTouchScreen)
            {
                TouchScreenHelper.OptimizeForm(this);
                TouchScreenHelper.OptimizeButton(btnRefresh);
                TouchScreenHelper.OptimizeButton(btnExport);
                TouchScreenHelper.OptimizeButton(btnPrintReport);
                TouchScreenHelper.OptimizeButton(btnViewDetails);
                TouchScreenHelper.OptimizeButton(btnClose);
                
                // Optimize controls
                TouchScreenHelper.OptimizeComboBox(cmbPaymentMethod);
                TouchScreenHelper.OptimizeTextBox(txtSearch);
                TouchScreenHelper.OptimizeDataGridView(dgvSales);
                TouchScreenHelper.OptimizeLabel(lblTodaySales);
                TouchScreenHelper.OptimizeLabel(lblWeekSales);
                TouchScreenHelper.OptimizeLabel(lblMonthSales);
                TouchScreenHelper.OptimizeLabel(lblTotalTransactions);
                TouchScreenHelper.OptimizeLabel(lblTotalProfit);
                TouchScreenHelper.OptimizeLabel(lblCashPercentage);
                TouchScreenHelper.OptimizeLabel(lblMobilePercentage);
                TouchScreenHelper.OptimizeLabel(lblCardPercentage);
                
                // Optimize group boxes
                TouchScreenHelper.OptimizeGroupBox(grpFilters);
                TouchScreenHelper.OptimizeGroupBox(grpStats);
                TouchScreenHelper.OptimizeGroupBox(grpPaymentBreakdown);
                
                // Add touch feedback
                TouchScreenHelper.AddTouchFeedback(btnRefresh);
                TouchScreenHelper.AddTouchFeedback(btnExport);
                TouchScreenHelper.AddTouchFeedback(btnPrintReport);
                TouchScreenHelper.AddTouchFeedback(btnViewDetails);
                TouchScreenHelper.AddTouchFeedback(btnClose);
                
                // For tablets, make form full screen
                if (TouchScreenHelper.IsTabletDevice)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                
                // Optimize footer buttons for touch
                if (TouchScreenHelper.IsTouchScreen)
                {
                    // Each footer button gets at least 140 by 45 pixels and a font of at least 11
                    // points, with its family and style kept. A 9-point font becomes 11, and a
                    // 12-point font stays 12.
                    foreach (Control control in panelFooter.Controls)
                    {
                        if (control is Button button)
                        {
                            button.MinimumSize = new Size(140, 45);
                            button.Font = new Font(button.Font.FontFamily, Math.Max(11, button.Font.Size), button.Font.Style);
                            button.Margin = new Padding(3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds every loaded sale. The grid shares this same list object after LoadSales and a
        /// filtered copy after FilterSales, so code reading the grid's DataSource may see fewer
        /// rows than this list.
        /// </summary>
        private List<Sale> sales = new List<Sale>();
        /// <summary>
        /// Index of the next sale row to print. It carries over from one PrintPage call to the
        /// next, so a page break resumes where the previous page stopped.
        /// </summary>
        private int printSaleIndex = 0;

        /// <summary>
        /// Rebuilds sales from the database, then refreshes the grid and the dashboard. The grid
        /// again shows every sale, even when the filter controls still hold values, until one of
        /// them changes.
        /// </summary>
        private void LoadSales()
        {
            // The list is replaced before the try, so a failed query leaves the rows read before
            // the error in place, and the grid and labels are not refreshed.
            sales = new List<Sale>();
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // The LEFT JOIN keeps sales that have no items, and their TotalCost comes back
                    // NULL. Each refund subquery runs per sale and returns NULL when the sale has
                    // no refunds. Because the subqueries sit in the SELECT list, they do not
                    // multiply the item rows. Rows come newest first.
                    string query = @"SELECT s.Id, s.SaleDate, s.TotalAmount, s.PaymentMethod, s.CashierName, s.ReceiptNumber, s.CustomerType,
                                   SUM(si.Quantity * IFNULL(si.CostPrice, 0)) as TotalCost,
                                   (SELECT SUM(RefundAmount) FROM Refunds WHERE OriginalSaleId = s.Id) as RefundedAmount,
                                   (SELECT SUM(ri.Quantity * IFNULL(ri.CostPrice, 0)) FROM RefundItems ri 
                                    INNER JOIN Refunds r ON ri.RefundId = r.Id 
                                    WHERE r.OriginalSaleId = s.Id) as RefundedCost
                                   FROM Sales s
                                   LEFT JOIN SaleItems si ON s.Id = si.SaleId
                                   GROUP BY s.Id, s.SaleDate, s.TotalAmount, s.PaymentMethod, s.CashierName, s.ReceiptNumber, s.CustomerType
                                   ORDER BY s.SaleDate DESC";

                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                decimal total = Convert.ToDecimal(reader["TotalAmount"]);
                                decimal cost = reader["TotalCost"] != DBNull.Value ? Convert.ToDecimal(reader["TotalCost"]) : 0;

                                // A SaleDate that cannot be parsed becomes DateTime.MinValue, so
                                // that sale never counts toward today, this week or this month.
                                DateTime saleDate = DateTime.TryParse(reader["SaleDate"].ToString(), out DateTime parsedSaleDate) ? parsedSaleDate : DateTime.MinValue;

                                sales.Add(new Sale
                                {
                                    Id = Convert.ToInt32(reader["Id"]),
                                    SaleDate = saleDate,
                                    TotalAmount = total,
                                    PaymentMethod = reader["PaymentMethod"].ToString() ?? "",
                                    CashierName = reader["CashierName"].ToString() ?? "",
                                    ReceiptNumber = reader["ReceiptNumber"].ToString() ?? "",
                                    CustomerType = reader["CustomerType"]?.ToString() ?? "Walk-in",
                                    RefundedAmount = reader["RefundedAmount"] != DBNull.Value ? Convert.ToDecimal(reader["RefundedAmount"]) : 0,
                                    RefundedCost = reader["RefundedCost"] != DBNull.Value ? Convert.ToDecimal(reader["RefundedCost"]) : 0,
                                    TotalCost = cost
                                });
                                
                                // Calculate Profit: (Total Amount - Refunded Amount) - (Total Cost - Refunded Cost)
                                var s = sales.Last();
                                // Example: total 100, refunded 20, cost 60, refunded cost 12 gives
                                // 80 minus 48, a profit of 32.
                                s.Profit = s.TotalAmount - s.RefundedAmount - (s.TotalCost - s.RefundedCost);
                            }
                        }
                    }
                }

                PopulateSalesGrid();
                UpdateDashboardStats();
            }
            catch (Exception ex)
            {
                // Only the message is shown. The grid and labels keep their previous content.
                MessageBox.Show($"Error loading sales: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PopulateSalesGrid()
        {
            // Clearing the DataSource first makes the grid regenerate its columns from the newly
            // bound list.
            dgvSales.DataSource = null;
            dgvSales.DataSource = sales;

            // Configure grid
            dgvSales.ReadOnly = true;
            dgvSales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSales.RowHeadersVisible = false;

            // Hide ID column if it exists
            if (dgvSales.Columns["Id"] != null)
                dgvSales.Columns["Id"]!.Visible = false;

            // Format columns
            if (dgvSales.Columns["SaleDate"] != null)
            {
                dgvSales.Columns["SaleDate"]!.HeaderText = "Date & Time";
                dgvSales.Columns["SaleDate"]!.DefaultCellStyle.Format = "yyyy-MM-dd HH:mm";
            }

            if (dgvSales.Columns["ReceiptNumber"] != null)
                dgvSales.Columns["ReceiptNumber"]!.HeaderText = "Receipt #";

            if (dgvSales.Columns["TotalAmount"] != null)
            {
                dgvSales.Columns["TotalAmount"]!.HeaderText = "Total Amount";
                dgvSales.Columns["TotalAmount"]!.DefaultCellStyle.Format = "N2";
                // Only this column gets an invariant format provider. The other N2 columns use the
                // current culture.
                dgvSales.Columns["TotalAmount"]!.DefaultCellStyle.FormatProvider = System.Globalization.CultureInfo.InvariantCulture;
            }

            if (dgvSales.Columns["PaymentMethod"] != null)
                dgvSales.Columns["PaymentMethod"]!.HeaderText = "Payment";

            if (dgvSales.Columns["CashierName"] != null)
                dgvSales.Columns["CashierName"]!.HeaderText = "Cashier";

            if (dgvSales.Columns["CustomerType"] != null)
                dgvSales.Columns["CustomerType"]!.HeaderText = "Customer";
                
            if (dgvSales.Columns["RefundedAmount"] != null)
            {
                dgvSales.Columns["RefundedAmount"]!.HeaderText = "Refunded";
                dgvSales.Columns["RefundedAmount"]!.DefaultCellStyle.Format = "N2";
                dgvSales.Columns["RefundedAmount"]!.DefaultCellStyle.ForeColor = Color.Red;
            }

            if (dgvSales.Columns["NetSales"] != null)
            {
                dgvSales.Columns["NetSales"]!.HeaderText = "Net Sales";
                dgvSales.Columns["NetSales"]!.DefaultCellStyle.Format = "N2";
                dgvSales.Columns["NetSales"]!.DefaultCellStyle.Font = new Font(dgvSales.Font, FontStyle.Bold);
            }

            dgvSales.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Always uses the full sales list, so the labels ignore the filters applied to the grid.
        /// </summary>
        private void UpdateDashboardStats()
        {
            // Calculate gross totals and refunds
            var todaySales = sales.Where(s => s.SaleDate.Date == DateTime.Today).ToList();
            // This takes any sale from midnight seven days ago onward. If today is the 10th, it
            // covers the 3rd through the 10th, eight calendar days.
            var weekSales = sales.Where(s => s.SaleDate >= DateTime.Today.AddDays(-7)).ToList();
            var monthSales = sales.Where(s => s.SaleDate.Month == DateTime.Today.Month && s.SaleDate.Year == DateTime.Today.Year).ToList();
            
            // This repeats the todaySales condition, so it equals the refunds of todaySales.
            decimal todayRefunds = sales.Where(s => s.SaleDate.Date == DateTime.Today).Sum(s => s.RefundedAmount);
            decimal totalRefunds = sales.Sum(s => s.RefundedAmount);

            // Each period figure is gross minus refunds for the sales in that period, so a sale
            // refunded in full adds nothing.
            lblTodaySales.Text = $"Today: {CurrencyHelper.Format(todaySales.Sum(s => s.TotalAmount) - todayRefunds, true)}";
            lblWeekSales.Text = $"This Week: {CurrencyHelper.Format(weekSales.Sum(s => s.TotalAmount) - weekSales.Sum(s => s.RefundedAmount), true)}";
            lblMonthSales.Text = $"This Month: {CurrencyHelper.Format(monthSales.Sum(s => s.TotalAmount) - monthSales.Sum(s => s.RefundedAmount), true)}";
            lblTotalTransactions.Text = $"Transactions: {sales.Count}";
            lblTotalProfit.Text = $"Profit: {CurrencyHelper.Format(sales.Sum(s => s.Profit), true)}";
            lblTotalRefunds.Text = $"Refunds: {CurrencyHelper.Format(totalRefunds, true)}";

            // Calculate payment method percentages (Net Sales)
            decimal grossTotal = sales.Sum(s => s.TotalAmount);
            decimal netTotal = grossTotal - totalRefunds;

            // Calculate percentages based on Net Sales
            decimal cashSales = sales.Where(s => s.PaymentMethod == "Cash").Sum(s => s.TotalAmount - s.RefundedAmount);
            decimal mobileSales = sales.Where(s => s.PaymentMethod.Contains("Mobile")).Sum(s => s.TotalAmount - s.RefundedAmount);
            decimal cardSales = sales.Where(s => s.PaymentMethod.Contains("Card")).Sum(s => s.TotalAmount - s.RefundedAmount);

            lblCashPercentage.Text = $"Cash: {CurrencyHelper.Format(cashSales, true)} ({GetPercentage(cashSales, netTotal)}%)";
            lblMobilePercentage.Text = $"Mobile: {CurrencyHelper.Format(mobileSales, true)} ({GetPercentage(mobileSales, netTotal)}%)";
            lblCardPercentage.Text = $"Card: {CurrencyHelper.Format(cardSales, true)} ({GetPercentage(cardSales, netTotal)}%)";
        }

        /// <summary>
        /// Returns the share as a percentage with one decimal, for example 250 of 1000 gives
        /// "25.0". A zero total returns "0" so that the division is never reached.
        /// </summary>
        private string GetPercentage(decimal amount, decimal total)
        {
            if (total == 0) return "0";
            return ((amount / total) * 100).ToString("F1");
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadSales();
        }

        /// <summary>
        /// Any failure while querying items or writing the file, including the one rethrown by
        /// GetSaleItems, ends up in this catch. The message box then reports the error instead of
        /// success.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog saveDialog = new SaveFileDialog())
                {
                    saveDialog.Filter = "CSV Files|*.csv";
                    // The suggested name carries the current date as yyyyMMdd.
                    saveDialog.FileName = $"Sales_Report_{DateTime.Now:yyyyMMdd}.csv";

                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        ExportSalesToCSV(saveDialog.FileName);
                        MessageBox.Show("Sales data exported successfully!", 
                            "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error exporting sales data: {ex.Message}", 
                    "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the full sales list, not the filtered grid. The whole file is built in memory
        /// and written in one call, so an error while querying items stops the export before
        /// anything is written.
        /// </summary>
        private void ExportSalesToCSV(string filePath)
        {
            var csv = new System.Text.StringBuilder();
            csv.AppendLine("Receipt#,Date,Cashier,Customer,Payment Method,Total Amount,Refunded,Net Sales,Items");
            // a text with a comma or quote goes in quotes, its quotes doubled
            string Field(string text) => text != null && text.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;

            // GetSaleItems runs one query on its own connection per sale, so the export's cost
            // grows with the number of sales.
            foreach (var sale in sales)
            {
                var saleItems = GetSaleItems(sale.Id);
                // Each item reads as the name followed directly by x and the quantity, for example
                // two of an item named Tea give "Teax2". Items are joined with " | ".
                string itemsDescription = string.Join(" | ", saleItems.Select(i => $"{i.ProductName}x{i.Quantity}"));
                
                // The date and the three amounts go in unquoted. The items column is always
                // quoted, with its inner quotes doubled.
                csv.AppendLine($"{Field(sale.ReceiptNumber)},{sale.SaleDate:yyyy-MM-dd HH:mm}," +
                              $"{Field(sale.CashierName)},{Field(sale.CustomerType)},{Field(sale.PaymentMethod)}," +
                              $"{CurrencyHelper.FormatForExport(sale.TotalAmount)},{CurrencyHelper.FormatForExport(sale.RefundedAmount)},{CurrencyHelper.FormatForExport(sale.NetSales)},\"{itemsDescription.Replace("\"", "\"\"")}\"");
            }

            System.IO.File.WriteAllText(filePath, csv.ToString());
        }

        /// <summary>
        /// Returns the items of one sale in the order the query yields them. A NULL CostPrice
        /// becomes 0, while a NULL Quantity, UnitPrice or TotalPrice makes the conversion throw.
        /// </summary>
        private List<SaleItem> GetSaleItems(int saleId)
        {
            var items = new List<SaleItem>();

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    string query = "SELECT ProductName, Quantity, UnitPrice, CostPrice, TotalPrice FROM SaleItems WHERE SaleId = @SaleId";

                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@SaleId", saleId);

                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                items.Add(new SaleItem
                                {
                                    ProductName = reader["ProductName"].ToString() ?? "",
                                    Quantity = Convert.ToInt32(reader["Quantity"]),
                                    UnitPrice = Convert.ToDecimal(reader["UnitPrice"]),
                                    CostPrice = reader["CostPrice"] != DBNull.Value ? Convert.ToDecimal(reader["CostPrice"]) : 0,
                                    TotalPrice = Convert.ToDecimal(reader["TotalPrice"])
                                });
                            }
                        }
                    }
                }
            }
            catch { throw; } // the export reports the failure instead of writing sales without their items

            return items;
        }

        /// <summary>
        /// Printing goes landscape. The dialog only selects the printer, and nothing prints when it
        /// is cancelled.
        /// </summary>
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            try
            {
                using (PrintDocument printDoc = new PrintDocument())
                {
                    printDoc.PrintPage += new PrintPageEventHandler(PrintSalesReport);
                    printDoc.DefaultPageSettings.Landscape = true;

                    using (PrintDialog printDialog = new PrintDialog())
                    {
                        printDialog.Document = printDoc;
                        if (printDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Resetting here makes each print job start at the first row, even if
                            // an earlier job stopped partway through.
                            printSaleIndex = 0;
                            // Print raises PrintPage once per page until the handler leaves
                            // HasMorePages false.
                            printDoc.Print();
                            MessageBox.Show("Sales report sent to printer!", 
                                "Print Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error printing sales report: {ex.Message}", 
                    "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each page redraws the title, period, summary and column headings, which take 235 pixels
        /// from the top, then prints rows 20 pixels apart starting at printSaleIndex. Rows and
        /// columns are drawn at fixed offsets from a 50-pixel left margin.
        /// </summary>
        private void PrintSalesReport(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;
            using var titleFont = new Font("Arial", 16, FontStyle.Bold);
            using var subtitleFont = new Font("Arial", 10, FontStyle.Bold);
            using var normalFont = new Font("Arial", 9);

            int yPos = 20;
            int leftMargin = 50;

            // Title
            g.DrawString("ROLADED POS - Sales Report", titleFont, Brushes.Black, leftMargin, yPos);
            yPos += 40;

            // Date range
            g.DrawString($"Report Period: {dtpFromDate.Value:yyyy-MM-dd} to {dtpToDate.Value:yyyy-MM-dd}", subtitleFont, Brushes.Black, leftMargin, yPos);
            yPos += 30;

            // Summary Stats (using labels as source of truth)
            g.DrawString($"Today Net Sales: {lblTodaySales.Text}", subtitleFont, Brushes.Black, leftMargin, yPos);
            yPos += 20;
            g.DrawString($"Total Refunds: {lblTotalRefunds.Text}", subtitleFont, Brushes.Black, leftMargin, yPos);
            yPos += 20;
            g.DrawString($"Week Net Sales: {lblWeekSales.Text}", subtitleFont, Brushes.Black, leftMargin, yPos);
            yPos += 20;
            g.DrawString($"Month Net Sales: {lblMonthSales.Text}", subtitleFont, Brushes.Black, leftMargin, yPos);
            yPos += 20;
            g.DrawString($"Total Transactions: {lblTotalTransactions.Text}", subtitleFont, Brushes.Black, leftMargin, yPos);
            yPos += 40;

            // Table Header
            g.DrawString("Receipt #", subtitleFont, Brushes.Black, leftMargin, yPos);
            g.DrawString("Date", subtitleFont, Brushes.Black, leftMargin + 100, yPos);
            g.DrawString("Cashier", subtitleFont, Brushes.Black, leftMargin + 200, yPos);
            g.DrawString("Payment", subtitleFont, Brushes.Black, leftMargin + 300, yPos);
            g.DrawString("Gross", subtitleFont, Brushes.Black, leftMargin + 400, yPos);
            g.DrawString("Refund", subtitleFont, Brushes.Black, leftMargin + 480, yPos);
            g.DrawString("Net", subtitleFont, Brushes.Black, leftMargin + 560, yPos);
            yPos += 25;

            // Sales data as filtered on screen, continued on further pages
            foreach (var sale in ((List<Sale>)dgvSales.DataSource).Skip(printSaleIndex))
            {
                g.DrawString(sale.ReceiptNumber, normalFont, Brushes.Black, leftMargin, yPos);
                g.DrawString(sale.SaleDate.ToString("yyyy-MM-dd"), normalFont, Brushes.Black, leftMargin + 100, yPos);
                g.DrawString(sale.CashierName, normalFont, Brushes.Black, leftMargin + 200, yPos);
                g.DrawString(sale.PaymentMethod, normalFont, Brushes.Black, leftMargin + 300, yPos);
                g.DrawString(CurrencyHelper.Format(sale.TotalAmount, true), normalFont, Brushes.Black, leftMargin + 400, yPos);
                g.DrawString(CurrencyHelper.Format(sale.RefundedAmount, true), normalFont, Brushes.Crimson, leftMargin + 480, yPos);
                g.DrawString(CurrencyHelper.Format(sale.NetSales, true), normalFont, Brushes.Black, leftMargin + 560, yPos);
                yPos += 20;
                printSaleIndex++;

                // Once a row passes 50 pixels above the margin height, the handler requests
                // another page and returns with printSaleIndex pointing at the next row.
                if (yPos > e.MarginBounds.Height - 50)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // Reached only after the last row, so the footer appears on the final page alone. The
            // index goes back to 0 for the next job.
            printSaleIndex = 0;

            // Footer
            yPos = e.MarginBounds.Height - 30;
            g.DrawString($"Generated on {DateTime.Now:yyyy-MM-dd HH:mm:ss} by {UserSession.GetDisplayName()}", 
                normalFont, Brushes.Gray, leftMargin, yPos);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Any of the four filter controls rebuilds the grid from the full list, applying all
        /// filters together.
        /// </summary>
        private void dtpFromDate_ValueChanged(object sender, EventArgs e) => FilterSales();
        private void dtpToDate_ValueChanged(object sender, EventArgs e) => FilterSales();
        private void cmbPaymentMethod_SelectedIndexChanged(object sender, EventArgs e) => FilterSales();
        private void txtSearch_TextChanged(object sender, EventArgs e) => FilterSales();

        /// <summary>
        /// The date pickers are never given a value here or in the layout, so they start at the
        /// current date. The first filter change narrows the grid to today's sales until the dates
        /// are moved.
        /// </summary>
        private void FilterSales()
        {
            if (sales == null) return;

            var filtered = sales.AsEnumerable();

            // Validate date range
            if (dtpFromDate.Value > dtpToDate.Value)
            {
                // Setting the end date raises its ValueChanged event, which runs FilterSales again
                // before this call continues. Both runs then bind the same result.
                dtpToDate.Value = dtpFromDate.Value;
            }

            // Both ends are compared by calendar day and are inclusive, so a sale late on the end
            // date still passes.
            filtered = filtered.Where(s => s.SaleDate.Date >= dtpFromDate.Value.Date && s.SaleDate.Date <= dtpToDate.Value.Date);

            // Index 0 is "All Methods" and skips this filter. Otherwise a sale passes when its
            // method begins with the chosen text, for example "Mobile Money".
            if (cmbPaymentMethod.SelectedIndex > 0)
            {
                var selectedMethod = cmbPaymentMethod.SelectedItem.ToString();
                filtered = filtered.Where(s => s.PaymentMethod.StartsWith(selectedMethod));
            }

            // Lowering both sides makes the search ignore case. A search made only of spaces is
            // treated as empty.
            string searchTerm = txtSearch.Text.ToLower();
            if (!string.IsNullOrWhiteSpace(searchTerm))
            {
                filtered = filtered.Where(s =>
                    s.ReceiptNumber.ToLower().Contains(searchTerm) ||
                    s.CashierName.ToLower().Contains(searchTerm));
            }

            dgvSales.DataSource = filtered.ToList();
        }

        private void btnViewDetails_Click(object sender, EventArgs e)
        {
            if (dgvSales.SelectedRows.Count > 0)
            {
                // The bound item is the Sale object from whichever list the grid currently holds.
                // Only the first selected row is used.
                var selectedSale = (Sale)dgvSales.SelectedRows[0].DataBoundItem;
                ShowSaleDetails(selectedSale);
            }
            else
            {
                MessageBox.Show("Please select a sale to view details.", 
                    "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ShowSaleDetails(Sale sale)
        {
            // A selected row with no bound Sale shows nothing.
            if (sale == null) return;

            var details = new System.Text.StringBuilder();
            details.AppendLine($"Receipt #: {sale.ReceiptNumber}");
            details.AppendLine($"Date: {sale.SaleDate}");
            details.AppendLine($"Cashier: {sale.CashierName}");
            details.AppendLine($"Customer: {sale.CustomerType}");
            details.AppendLine("--------------------------------------------------");
            details.AppendLine("Items:");
            
            // Fetch items
            try 
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // Every column is selected, but only name, quantity, unit price and line total
                    // are read.
                    string query = "SELECT * FROM SaleItems WHERE SaleId = @SaleId";
                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@SaleId", sale.Id);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string prodName = reader["ProductName"].ToString() ?? "";
                                int qty = Convert.ToInt32(reader["Quantity"]);
                                decimal price = Convert.ToDecimal(reader["UnitPrice"]);
                                decimal total = Convert.ToDecimal(reader["TotalPrice"]);
                                
                                details.AppendLine($"- {prodName} x{qty} @ {CurrencyHelper.Format(price, true)} = {CurrencyHelper.Format(total, true)}");
                            }
                        }
                    }
                }
            }
            catch(Exception ex) { details.AppendLine("Error loading items: " + ex.Message); }

            details.AppendLine("--------------------------------------------------");
            details.AppendLine($"Total Amount: {CurrencyHelper.Format(sale.TotalAmount, true)}");
            details.AppendLine($"Payment Method: {sale.PaymentMethod ?? "N/A"}");
            
            MessageBox.Show(details.ToString(), "Sale Details", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
