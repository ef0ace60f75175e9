/*
 * Loads a CSV product list into an in-memory table, checks and previews it, then writes it into
 * the SQLite Products table. Choosing a file runs LoadFilePreview, which fills the table through
 * LoadCSVFile and ParseCSVLine and then calls ValidateImportData, which removes bad rows and
 * enables the import button only when at least one row passes. On confirmation, ProcessImport
 * matches each row to a product by barcode or name, then updates or inserts it. It records stock
 * gains as purchases through LogPurchase and writes one summary row through LogImportEvent. The
 * importData table and the importErrors list carry state between these steps, so a file must load
 * and pass validation before import can run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Point_of_sale
{
    public class BulkImportForm : Form
    {
        /// <summary>
        /// Shared message list: LoadCSVFile fills it with lines that had too few columns,
        /// ValidateImportData copies it into its report, and ProcessImport clears it and reuses it
        /// for per-row database failures, so its count at the end of an import is the failed count
        /// that gets logged.
        /// </summary>
        private List<string> importErrors;
        private System.ComponentModel.IContainer components;
        private Panel panelHeader;
        private Label lblTitle;
        private Panel panelMain;
        private GroupBox grpFileSelection;
        private Button btnDownloadTemplate;
        private TextBox txtFilePath;
        private Button btnBrowseFile;
        private Label lblFilePath;
        private GroupBox grpPreview;
        private DataGridView dgvPreview;
        private Label lblStatus;
        private Panel panelButtons;
        private Button btnImport;
        private Button btnCancel;
        /// <summary>
        /// Parsed rows for the current file; LoadCSVFile replaces it with a new table on every
        /// load, validation trims it to the rows that passed, and the preview grid is bound to it.
        /// </summary>
        private DataTable importData = new DataTable();

        public BulkImportForm()
        {
            InitializeComponent();
            // Created after the controls so that a load or import can clear it without a null
            // check.
            importErrors = new List<string>();
        }

        /// <summary>
        /// Opens a file picker and, on OK, stores the path in the read-only text box and loads the
        /// preview; cancelling leaves the previous path and data untouched.
        /// </summary>
        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "CSV Files|*.csv|Excel Files|*.xlsx|All Files|*.*";
                ofd.Title = "Select Inventory File";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtFilePath.Text = ofd.FileName;
                    LoadFilePreview();
                }
            }
        }

        /// <summary>
        /// Picks a loader by file extension, compared in lower case so ".CSV" also matches, then
        /// validates what was loaded; any exception, including the wrapped one thrown by
        /// LoadCSVFile, is shown and leaves the import button disabled.
        /// </summary>
        private void LoadFilePreview()
        {
            try
            {
                string extension = Path.GetExtension(txtFilePath.Text).ToLower();

                if (extension == ".csv")
                {
                    LoadCSVFile();
                }
                else if (extension == ".xlsx" || extension == ".xls")
                {
                    MessageBox.Show("Excel support is coming soon! Please use CSV format for now.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    MessageBox.Show("Supported formats: CSV and Excel files (.csv, .xlsx, .xls)", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The grid is bound and the button enabled only when validation passes; on failure
                // the previous binding stays but import cannot start.
                if (ValidateImportData())
                {
                    dgvPreview.DataSource = importData;
                    lblStatus.Text = $"Loaded {importData.Rows.Count} records - Ready for import";
                    btnImport.Enabled = importData?.Rows.Count > 0;
                }
                else
                {
                    btnImport.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading file: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnImport.Enabled = false;
            }
        }

        /// <summary>
        /// Checks every loaded row in order: name, barcode, price and stock. Only the first failing
        /// check is reported for each row. It shows up to ten messages, deletes the failing rows
        /// from importData, and returns true when at least one row passed. Category, cost and
        /// description are not checked here.
        /// </summary>
        private bool ValidateImportData()
        {
            // An empty table, for example from a file holding only a header, stops here before any
            // row check.
            if (importData == null || importData.Rows.Count == 0)
            {
                MessageBox.Show("No data found in the file.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            List<string> errors = new List<string>(importErrors); // the lines the file held too few columns on
            List<DataRow> validRows = new List<DataRow>();
            int validCount = 0;

            for (int i = 0; i < importData.Rows.Count; i++)
            {
                var row = importData.Rows[i];
                int rowNumber = i + 2; // File row number (header is 1)

                try
                {
                    // A price or stock cell that LoadCSVFile could not parse holds DBNull, whose
                    // string is empty, so it fails the TryParse below and is reported as an
                    // invalid value.
                    string productName = (row["ProductName"]?.ToString() ?? "").Trim();
                    string barcode = (row["Barcode"]?.ToString() ?? "").Trim();
                    string category = (row["Category"]?.ToString() ?? "").Trim();
                    string priceStr = (row["Price"]?.ToString() ?? "").Trim();
                    string stockStr = (row["Stock"]?.ToString() ?? "").Trim();

                    if (string.IsNullOrWhiteSpace(productName))
                    {
                        errors.Add($"Row {rowNumber}: Product name is required");
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(barcode))
                    {
                        errors.Add($"Row {rowNumber}: Barcode is required");
                        continue;
                    }

                    // A negative price is refused as well. For example, "-1" parses but fails
                    // price < 0.
                    if (!decimal.TryParse(priceStr, out decimal price) || price < 0)
                    {
                        errors.Add($"Row {rowNumber}: Invalid price value '{priceStr}'");
                        continue;
                    }

                    if (!int.TryParse(stockStr, out int stock) || stock < 0)
                    {
                        errors.Add($"Row {rowNumber}: Invalid stock value '{stockStr}'");
                        continue;
                    }

                    validRows.Add(row);
                    validCount++;
                }
                catch (Exception ex)
                {
                    errors.Add($"Row {rowNumber}: {ex.Message}");
                }
            }

            // For example, 12 data rows with 3 failing rows and 1 short line give "Found 4
            // validation errors" and "Valid rows: 9 / 12". Short lines count as errors but are
            // never rows of the table.
            if (errors.Count > 0)
            {
                string errorMessage = $"Found {errors.Count} validation errors:\n\n";
                errorMessage += string.Join("\n", errors.Take(10));
                if (errors.Count > 10)
                {
                    errorMessage += $"\n... and {errors.Count - 10} more errors";
                }
                errorMessage += $"\n\nValid rows: {validCount} / {importData.Rows.Count}";

                MessageBox.Show(errorMessage, "Validation Results", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // only the valid rows are previewed and imported
            foreach (DataRow row in importData.Rows.Cast<DataRow>().Except(validRows).ToList())
                importData.Rows.Remove(row);

            // Returns true even when some rows failed, as long as one passed, so a partly bad file
            // can still be imported with only its good rows.
            return validCount > 0;
        }

        /// <summary>
        /// Rebuilds importData with seven typed columns and fills it from the file, skipping the
        /// header line and blank lines. The first six fields must be present in the order
        /// ProductName, Barcode, Category, Price, CostPrice, Stock, and an optional seventh is the
        /// description. Fields after the seventh are ignored.
        /// </summary>
        private void LoadCSVFile()
        {
            // Short-line messages from a previous file would otherwise carry over into this file's
            // validation report.
            importErrors.Clear();
            // Create DataTable structure
            importData = new DataTable();
            importData.Columns.Add("ProductName", typeof(string));
            importData.Columns.Add("Barcode", typeof(string));
            importData.Columns.Add("Category", typeof(string));
            importData.Columns.Add("Price", typeof(decimal));
            importData.Columns.Add("CostPrice", typeof(decimal));
            importData.Columns.Add("Stock", typeof(int));
            importData.Columns.Add("Description", typeof(string));

            try
            {
                string[] lines = File.ReadAllLines(txtFilePath.Text);

                // A file with no lines or only a header leaves the new table empty, so the
                // following validation refuses it.
                if (lines.Length <= 1)
                {
                    MessageBox.Show("CSV file appears to be empty or contains only headers.", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool isFirstLine = true;
                int lineNumber = 0;

                foreach (var line in lines)
                {
                    lineNumber++;

                    if (isFirstLine)
                    {
                        isFirstLine = false;
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(line))
                        continue;

                    // Simple CSV parser that handles quoted fields
                    string[] parts = ParseCSVLine(line);

                    if (parts.Length >= 6)
                    {
                        for (int j = 0; j < parts.Length; j++)
                        {
                            parts[j] = parts[j]?.Trim() ?? "";
                        }

                        // the template writes dot decimals; a value that is not a number stays empty, for the validation to refuse
                        object price = decimal.TryParse(parts[3], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal parsedPrice) ? parsedPrice : (object)DBNull.Value;

                        // An empty cost field becomes 0, which makes it pass without ever creating
                        // a purchase record on import, since purchases need a cost above zero.
                        object costPrice = 0m;
                        if (parts.Length > 4 && !string.IsNullOrEmpty(parts[4]))
                        {
                            costPrice = decimal.TryParse(parts[4], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal parsedCost) ? parsedCost : (object)DBNull.Value;
                        }

                        object stock = int.TryParse(parts[5], NumberStyles.Integer, CultureInfo.InvariantCulture, out int parsedStock) ? parsedStock : (object)DBNull.Value;

                        // Values are passed in the column order set above; a seventh field becomes
                        // the description, otherwise an empty string is used.
                        importData.Rows.Add(
                            parts[0],
                            parts[1],
                            parts[2],
                            price,
                            costPrice,
                            stock,
                            parts.Length > 6 ? parts[6] : ""
                        );
                    }
                    else
                    {
                        importErrors.Add($"Line {lineNumber}: Expected at least 6 columns, found {parts.Length}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Read or parse failures are rethrown with a prefix so that LoadFilePreview can
                // show them in one message box.
                throw new Exception("Error reading CSV file: " + ex.Message);
            }
        }

        /// <summary>
        /// Splits one line on commas that are outside double quotes. Inside quotes, a doubled quote
        /// adds one literal quote. For example, a,"b,c","d""e" gives a, b,c and d"e. Every other
        /// quote only toggles quoting and is dropped, and a trailing comma yields an extra empty
        /// field.
        /// </summary>
        private string[] ParseCSVLine(string line)
        {
            List<string> result = new List<string>();
            bool inQuotes = false;
            string currentValue = "";

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];

                if (c == '"')
                {
                    // The look-ahead must stay in range, and the index skips the second quote so
                    // it is not read again as a toggle.
                    if (inQuotes && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        currentValue += "\"";
                        i++;
                    }
                    else
                    {
                        inQuotes = !inQuotes;
                    }
                }
                else if (c == ',' && !inQuotes)
                {
                    result.Add(currentValue);
                    currentValue = "";
                }
                else
                {
                    currentValue += c;
                }
            }

            // The last field has no comma after it, so it is added once the loop ends; an empty
            // line therefore returns one empty field.
            result.Add(currentValue);
            return result.ToArray();
        }

        /// <summary>
        /// Saves a sample CSV where the user chooses; a failed write throws out of this handler, as
        /// there is no catch here.
        /// </summary>
        private void btnDownloadTemplate_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "CSV Files|*.csv";
                sfd.FileName = "Inventory_Template.csv";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    CreateTemplateFile(sfd.FileName);
                    MessageBox.Show("Template downloaded successfully!", "Success",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// The header and column order match the field indexes LoadCSVFile reads, and the dot
        /// decimals match its invariant-culture parsing.
        /// </summary>
        private void CreateTemplateFile(string filePath)
        {
            StringBuilder sb = new StringBuilder();

            // Header
            sb.AppendLine("ProductName,Barcode,Category,Price,CostPrice,Stock,Description");

            // Sample data
            sb.AppendLine("Sample Product,123456789,Beverages,2.50,1.50,100,Sample beverage product");
            sb.AppendLine("Another Product,987654321,Food,5.75,3.00,50,Sample food product");

            File.WriteAllText(filePath, sb.ToString());
        }

        /// <summary>
        /// Asks for confirmation before writing; the empty check repeats the button state in case
        /// the table was emptied.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (importData == null || importData.Rows.Count == 0)
            {
                MessageBox.Show("No data to import.", "Info",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var result = MessageBox.Show(
                $"Are you sure you want to import {importData.Rows.Count} products?\n\n" +
                "This will update existing products and add new ones.",
                "Confirm Import",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                ProcessImport();
            }
        }

        /// <summary>
        /// Writes each row on one open connection, each statement on its own, so rows written
        /// before a failing row stay in the database. A failure in one row is added to importErrors
        /// and the loop moves on, while a failure to open the connection goes to the outer catch.
        /// The form closes with OK only when no row failed; otherwise it stays open so the summary
        /// can be read.
        /// </summary>
        private void ProcessImport()
        {
            try
            {
                int updated = 0;
                int added = 0;
                importErrors.Clear();

                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();

                    foreach (DataRow row in importData.Rows)
                    {
                        try
                        {
                            string productName = row["ProductName"].ToString()?.Trim() ?? "";
                            string barcode = row["Barcode"].ToString()?.Trim() ?? "";
                            string category = row["Category"].ToString()?.Trim() ?? "";
                            decimal price = Convert.ToDecimal(row["Price"]);
                            decimal costPrice = Convert.ToDecimal(row["CostPrice"]);
                            int stock = Convert.ToInt32(row["Stock"]);
                            string description = row["Description"].ToString()?.Trim() ?? "";

                            if (string.IsNullOrWhiteSpace(productName))
                            {
                                importErrors.Add($"Skipping row with empty product name");
                                continue;
                            }

                            // Check if product exists
                            string checkQuery = "SELECT Id, Stock FROM Products WHERE Barcode = @Barcode OR Name = @Name";
                            long? existingId = null;
                            int existingStock = 0;

                            using (var checkCmd = new System.Data.SQLite.SQLiteCommand(checkQuery, conn))
                            {
                                checkCmd.Parameters.AddWithValue("@Barcode", barcode);
                                checkCmd.Parameters.AddWithValue("@Name", productName);

                                using (var reader = checkCmd.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        existingId = Convert.ToInt64(reader["Id"]);
                                        existingStock = Convert.ToInt32(reader["Stock"]);
                                    }
                                }
                            }

                            // The update replaces stock with the file's value instead of adding to
                            // it; only the increase over the old stock is recorded as a purchase.
                            if (existingId.HasValue)
                            {
                                // Update existing product
                                string updateQuery = @"UPDATE Products SET Name = @Name, Barcode = @Barcode, 
                                                  Category = @Category, Price = @Price, CostPrice = @CostPrice, Stock = @Stock, 
                                                  Description = @Description WHERE Id = @Id";

                                using (var updateCmd = new System.Data.SQLite.SQLiteCommand(updateQuery, conn))
                                {
                                    updateCmd.Parameters.AddWithValue("@Name", productName);
                                    updateCmd.Parameters.AddWithValue("@Barcode", barcode);
                                    updateCmd.Parameters.AddWithValue("@Category", category);
                                    updateCmd.Parameters.AddWithValue("@Price", price);
                                    updateCmd.Parameters.AddWithValue("@CostPrice", costPrice);
                                    updateCmd.Parameters.AddWithValue("@Stock", stock);
                                    updateCmd.Parameters.AddWithValue("@Description", description);
                                    updateCmd.Parameters.AddWithValue("@Id", existingId);
                                    updateCmd.ExecuteNonQuery();
                                    updated++;
                                }

                                // For example, old stock 40, file stock 100 and cost 1.50 give a
                                // change of 60, which is logged with a total of 90.00. A drop or
                                // no change logs nothing.
                                int stockChange = stock - existingStock;
                                if (stockChange > 0 && costPrice > 0)
                                {
                                    LogPurchase(conn, existingId.Value, productName, stockChange, costPrice, "Bulk Import Update");
                                }
                            }
                            else
                            {
                                // Insert new product
                                string insertQuery = @"INSERT INTO Products (Name, Barcode, Category, Price, CostPrice, Stock, Description) 
                                                  VALUES (@Name, @Barcode, @Category, @Price, @CostPrice, @Stock, @Description);
                                                  SELECT last_insert_rowid();";

                                long newId;
                                using (var insertCmd = new System.Data.SQLite.SQLiteCommand(insertQuery, conn))
                                {
                                    insertCmd.Parameters.AddWithValue("@Name", productName);
                                    insertCmd.Parameters.AddWithValue("@Barcode", barcode);
                                    insertCmd.Parameters.AddWithValue("@Category", category);
                                    insertCmd.Parameters.AddWithValue("@Price", price);
                                    insertCmd.Parameters.AddWithValue("@CostPrice", costPrice);
                                    insertCmd.Parameters.AddWithValue("@Stock", stock);
                                    insertCmd.Parameters.AddWithValue("@Description", description);
                                    newId = (long)insertCmd.ExecuteScalar()!;
                                    added++;
                                }

                                // A new product with stock 100 and cost 1.50 is logged as a
                                // purchase of 100 units totalling 150.00.
                                if (stock > 0 && costPrice > 0)
                                {
                                    LogPurchase(conn, newId, productName, stock, costPrice, "Bulk Import New Product");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            importErrors.Add($"Error processing row: " + ex.Message);
                        }
                    }

                    // Written once after the loop on the same connection; the failed count is the
                    // number of messages collected in importErrors during this import.
                    LogImportEvent(conn, added, updated, importErrors.Count);
                }

                string message = $"Import completed!\n\n" +
                               $"Products updated: {updated}\n" +
                               $"Products added: {added}\n" +
                               $"Errors: {importErrors.Count}";

                if (importErrors.Count > 0)
                {
                    // The message box lists at most five errors and reports how many more there
                    // were.
                    message += "\n\nErrors:\n" + string.Join("\n", importErrors.Take(5));
                    if (importErrors.Count > 5)
                    {
                        message += $"\n... and {importErrors.Count - 5} more errors";
                    }
                }

                MessageBox.Show(message, importErrors.Count > 0 ? "Import Completed with Errors" : "Import Successful",
                              MessageBoxButtons.OK,
                              importErrors.Count > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

                if (importErrors.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error during import: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Records a stock increase as a purchase: a Purchases header row, then one PurchaseItems
        /// row linked to it through the Id returned by last_insert_rowid. Errors are only written
        /// to the console, so a failed log does not count as an import error and does not undo the
        /// product change already written.
        /// </summary>
        private void LogPurchase(System.Data.SQLite.SQLiteConnection conn, long productId, string productName, int quantity, decimal costPrice, string reason)
        {
            try
            {
                // The line total and the header total are the same value, because each purchase
                // holds a single item.
                decimal totalCost = quantity * costPrice;

                string purchaseQuery = @"INSERT INTO Purchases 
                              (Supplier, PurchaseDate, TotalCost, Status, Notes) 
                              VALUES (@Supplier, @PurchaseDate, @TotalCost, @Status, @Notes);
                              SELECT last_insert_rowid();";

                long purchaseId;
                using (var cmd = new System.Data.SQLite.SQLiteCommand(purchaseQuery, conn))
                {
                    cmd.Parameters.AddWithValue("@Supplier", "Bulk Import");
                    cmd.Parameters.AddWithValue("@PurchaseDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@TotalCost", totalCost);
                    cmd.Parameters.AddWithValue("@Status", "Completed");
                    cmd.Parameters.AddWithValue("@Notes", reason);
                    purchaseId = (long)cmd.ExecuteScalar()!;
                }

                string itemQuery = @"INSERT INTO PurchaseItems 
                          (PurchaseId, ProductId, ProductName, Quantity, UnitCost, TotalCost) 
                          VALUES (@PurchaseId, @ProductId, @ProductName, @Quantity, @UnitCost, @TotalCost)";

                using (var cmd = new System.Data.SQLite.SQLiteCommand(itemQuery, conn))
                {
                    cmd.Parameters.AddWithValue("@PurchaseId", purchaseId);
                    cmd.Parameters.AddWithValue("@ProductId", productId);
                    cmd.Parameters.AddWithValue("@ProductName", productName);
                    cmd.Parameters.AddWithValue("@Quantity", quantity);
                    cmd.Parameters.AddWithValue("@UnitCost", costPrice);
                    cmd.Parameters.AddWithValue("@TotalCost", totalCost);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging purchase: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds one ImportLogs row with the file name without its folder, the local time, the
        /// added, updated and failed counts and the current user's display name. Like LogPurchase,
        /// it only writes errors to the console.
        /// </summary>
        private void LogImportEvent(System.Data.SQLite.SQLiteConnection conn, int added, int updated, int failed)
        {
            try
            {
                string query = @"INSERT INTO ImportLogs 
                              (FileName, ImportDate, RecordsAdded, RecordsUpdated, RecordsFailed, User, LogDetails) 
                              VALUES (@FileName, @ImportDate, @RecordsAdded, @RecordsUpdated, @RecordsFailed, @User, @LogDetails)";

                using (var cmd = new System.Data.SQLite.SQLiteCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@FileName", Path.GetFileName(txtFilePath.Text));
                    cmd.Parameters.AddWithValue("@ImportDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@RecordsAdded", added);
                    cmd.Parameters.AddWithValue("@RecordsUpdated", updated);
                    cmd.Parameters.AddWithValue("@RecordsFailed", failed);
                    cmd.Parameters.AddWithValue("@User", UserSession.GetDisplayName());
                    cmd.Parameters.AddWithValue("@LogDetails", failed > 0 ? "Errors occurred" : "Success");
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging import: " + ex.Message);
            }
        }

        /// <summary>
        /// Closes with a Cancel result, which lets the caller tell this apart from a completed
        /// import.
        /// </summary>
        private void btnCancel_Click(object? sender, EventArgs? e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Disposes the designer container along with the form's own resources.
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
        /// Builds the layout: a header bar, a file-selection group, a preview group whose grid
        /// fills it and cannot be edited, and a bottom button bar. It also wires the four click
        /// handlers. The import button starts disabled, so only a file that passes validation can
        /// enable it.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            panelHeader = new Panel();
            lblTitle = new Label();
            panelMain = new Panel();
            grpFileSelection = new GroupBox();
            btnDownloadTemplate = new Button();
            txtFilePath = new TextBox();
            btnBrowseFile = new Button();
            lblFilePath = new Label();
            grpPreview = new GroupBox();
            dgvPreview = new DataGridView();
            lblStatus = new Label();
            panelButtons = new Panel();
            btnImport = new Button();
            btnCancel = new Button();
            panelHeader.SuspendLayout();
            panelMain.SuspendLayout();
            grpFileSelection.SuspendLayout();
            grpPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPreview).BeginInit();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.FromArgb(41, 128, 185);
            panelHeader.Controls.Add(lblTitle);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(800, 60);
            panelHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Segoe UI", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(20, 18);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(174, 30);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "📥 Bulk Import";
            // 
            // panelMain
            // 
            panelMain.Controls.Add(grpFileSelection);
            panelMain.Controls.Add(grpPreview);
            panelMain.Controls.Add(panelButtons);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 60);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(800, 540);
            panelMain.TabIndex = 1;
            // 
            // grpFileSelection
            // 
            grpFileSelection.Controls.Add(btnDownloadTemplate);
            grpFileSelection.Controls.Add(txtFilePath);
            grpFileSelection.Controls.Add(btnBrowseFile);
            grpFileSelection.Controls.Add(lblFilePath);
            grpFileSelection.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            grpFileSelection.Location = new Point(20, 20);
            grpFileSelection.Name = "grpFileSelection";
            grpFileSelection.Size = new Size(760, 100);
            grpFileSelection.TabIndex = 0;
            grpFileSelection.TabStop = false;
            grpFileSelection.Text = "📁 File Selection";
            // 
            // btnDownloadTemplate
            // 
            btnDownloadTemplate.BackColor = Color.FromArgb(155, 89, 182);
            btnDownloadTemplate.Cursor = Cursors.Hand;
            btnDownloadTemplate.FlatAppearance.BorderSize = 0;
            btnDownloadTemplate.FlatStyle = FlatStyle.Flat;
            btnDownloadTemplate.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDownloadTemplate.ForeColor = Color.White;
            btnDownloadTemplate.Location = new Point(550, 60);
            btnDownloadTemplate.Name = "btnDownloadTemplate";
            btnDownloadTemplate.Size = new Size(180, 30);
            btnDownloadTemplate.TabIndex = 3;
            btnDownloadTemplate.Text = "📄 Download Template";
            btnDownloadTemplate.UseVisualStyleBackColor = false;
            btnDownloadTemplate.Click += btnDownloadTemplate_Click;
            // 
            // txtFilePath
            // 
            txtFilePath.Font = new Font("Segoe UI", 10F);
            txtFilePath.Location = new Point(20, 60);
            txtFilePath.Name = "txtFilePath";
            txtFilePath.ReadOnly = true;
            txtFilePath.Size = new Size(400, 25);
            txtFilePath.TabIndex = 2;
            // 
            // btnBrowseFile
            // 
            btnBrowseFile.BackColor = Color.FromArgb(52, 152, 219);
            btnBrowseFile.Cursor = Cursors.Hand;
            btnBrowseFile.FlatAppearance.BorderSize = 0;
            btnBrowseFile.FlatStyle = FlatStyle.Flat;
            btnBrowseFile.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBrowseFile.ForeColor = Color.White;
            btnBrowseFile.Location = new Point(430, 60);
            btnBrowseFile.Name = "btnBrowseFile";
            btnBrowseFile.Size = new Size(100, 30);
            btnBrowseFile.TabIndex = 1;
            btnBrowseFile.Text = "📁 Browse";
            btnBrowseFile.UseVisualStyleBackColor = false;
            btnBrowseFile.Click += btnBrowseFile_Click;
            // 
            // lblFilePath
            // 
            lblFilePath.AutoSize = true;
            lblFilePath.Font = new Font("Segoe UI", 10F);
            lblFilePath.Location = new Point(20, 35);
            lblFilePath.Name = "lblFilePath";
            lblFilePath.Size = new Size(97, 19);
            lblFilePath.TabIndex = 0;
            lblFilePath.Text = "Select CSV file:";
            // 
            // grpPreview
            // 
            grpPreview.Controls.Add(dgvPreview);
            grpPreview.Controls.Add(lblStatus);
            grpPreview.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            grpPreview.Location = new Point(20, 130);
            grpPreview.Name = "grpPreview";
            grpPreview.Size = new Size(760, 350);
            grpPreview.TabIndex = 1;
            grpPreview.TabStop = false;
            grpPreview.Text = "👁\uFE0F Data Preview";
            // 
            // dgvPreview
            // 
            dgvPreview.AllowUserToAddRows = false;
            dgvPreview.AllowUserToDeleteRows = false;
            dgvPreview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPreview.BackgroundColor = Color.White;
            dgvPreview.BorderStyle = BorderStyle.None;
            dgvPreview.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            headerStyle.ForeColor = Color.FromArgb(41, 128, 185);
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            dgvPreview.ColumnHeadersDefaultCellStyle = headerStyle;
            dgvPreview.Dock = DockStyle.Fill;
            dgvPreview.Location = new Point(3, 21);
            dgvPreview.Name = "dgvPreview";
            dgvPreview.ReadOnly = true;
            dgvPreview.RowHeadersVisible = false;
            dgvPreview.Size = new Size(754, 326);
            dgvPreview.TabIndex = 0;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Segoe UI", 10F);
            lblStatus.ForeColor = Color.FromArgb(52, 152, 219);
            lblStatus.Location = new Point(231, 0);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(93, 19);
            lblStatus.TabIndex = 1;
            lblStatus.Text = "No file loaded";
            // 
            // panelButtons
            // 
            panelButtons.BackColor = Color.FromArgb(248, 249, 250);
            panelButtons.Controls.Add(btnImport);
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 490);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(800, 50);
            panelButtons.TabIndex = 2;
            // 
            // btnImport
            // 
            btnImport.BackColor = Color.FromArgb(46, 204, 113);
            btnImport.Cursor = Cursors.Hand;
            btnImport.Enabled = false;
            btnImport.FlatAppearance.BorderSize = 0;
            btnImport.FlatStyle = FlatStyle.Flat;
            btnImport.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnImport.ForeColor = Color.White;
            btnImport.Location = new Point(630, 10);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(150, 30);
            btnImport.TabIndex = 1;
            btnImport.Text = "📥 Import Data";
            btnImport.UseVisualStyleBackColor = false;
            btnImport.Click += btnImport_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(149, 165, 166);
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(470, 10);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(150, 30);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "❌ Cancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            // 
            // BulkImportForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(248, 249, 250);
            ClientSize = new Size(800, 600);
            Controls.Add(panelMain);
            Controls.Add(panelHeader);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "BulkImportForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "RALDAVAN POS - Bulk Import";
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            panelMain.ResumeLayout(false);
            grpFileSelection.ResumeLayout(false);
            grpFileSelection.PerformLayout();
            grpPreview.ResumeLayout(false);
            grpPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPreview).EndInit();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
