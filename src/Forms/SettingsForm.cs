/*
 * Edits the point-of-sale configuration, which is stored as key/value text rows in the SQLite
 * Settings table. The constructor builds the controls. LoadSettings then reads each key through
 * GetSettingValue, uses a default when the row is absent, and puts the values into the controls.
 * Save, Import and the cash drawer test write rows back through SaveSetting. Reset deletes rows
 * and Import adds them, and each is followed by LoadSettings so the controls match the table.
 * Enable checkboxes turn their group's other controls on or off through ToggleGroupControls, and
 * the chosen cash drawer method decides what the port list holds.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace Point_of_sale
{
    /// <summary>
    /// Between a load and a save, the controls are the only copy of the edited values. Nothing
    /// reaches the table until Save, the cash drawer test or Import writes it.
    /// </summary>
    public class SettingsForm : Form
    {
        private System.ComponentModel.IContainer components;

        private Panel panelHeader;
        private Label lblTitle;
        private Panel panelMain;
        /// <summary>
        /// SelectTab searches these pages by Name or by Text.
        /// </summary>
        private TabControl tabControl;
        private TabPage tabGeneral;
        private TabPage tabPrinters;
        private TabPage tabBackup;
        private TabPage tabDisplay;
        
        // General tab controls
        private GroupBox grpBusinessInfo;
        private TextBox txtBusinessEmail;
        private Label lblBusinessEmail;
        private TextBox txtBusinessPhone;
        private Label lblBusinessPhone;
        private TextBox txtBusinessAddress;
        private Label lblBusinessAddress;
        private TextBox txtBusinessName;
        private Label lblBusinessName;
        private TextBox txtBusinessTPIN;
        private Label lblBusinessTPIN;
        private TextBox txtSDCID;
        private Label lblSDCID;
        
        private GroupBox grpTaxSettings;
        /// <summary>
        /// Range 0 to 50 with one decimal place, as set in InitializeComponent. LoadSettings clamps
        /// stored rates into this range.
        /// </summary>
        private NumericUpDown numTaxRate;
        private Label lblTaxRate;
        private CheckBox chkTaxEnabled;
        
        // Printers tab controls
        private GroupBox grpReceiptPrinter;
        private Button btnTestReceiptPrinter;
        private ComboBox cmbDefaultReceiptPrinter;
        private Label lblDefaultReceiptPrinter;
        private CheckBox chkReceiptEnabled;
        
        private GroupBox grpKitchenPrinter;
        private Button btnTestKitchenPrinter;
        private ComboBox cmbDefaultKitchenPrinter;
        private Label lblDefaultKitchenPrinter;
        private CheckBox chkKitchenPrinterEnabled;

        private GroupBox grpCashDrawer;
        private CheckBox chkCashDrawerEnabled;
        private CheckBox chkOpenDrawerOnCash;
        /// <summary>
        /// Its three items, Simulate, Printer and Serial, are compared as exact strings in
        /// LoadSettings, btnSave_Click, UpdateCashDrawerPorts and SaveSettingForTest, so renaming
        /// an item means changing all four.
        /// </summary>
        private ComboBox cmbCashDrawerMethod;
        private Label lblCashDrawerMethod;
        /// <summary>
        /// Holds installed printer names, serial port names or a single simulation entry, depending
        /// on the method. Its selection is saved under CashDrawerPrinter or CashDrawerPort to
        /// match.
        /// </summary>
        private ComboBox cmbCashDrawerPort;
        private Label lblCashDrawerPort;
        private ComboBox cmbCashDrawerPin;
        private Label lblCashDrawerPin;
        private Button btnTestCashDrawer;
        
        // Backup tab controls
        private GroupBox grpBackupSettings;
        private Button btnBrowseBackup;
        private TextBox txtBackupPath;
        private Label lblBackupPath;
        /// <summary>
        /// Range 1 to 168, as set in InitializeComponent.
        /// </summary>
        private NumericUpDown numBackupInterval;
        private Label lblBackupInterval;
        private CheckBox chkBackupEnabled;
        
        // Display tab controls
        private GroupBox grpDisplaySettings;
        private ComboBox cmbTheme;
        private Label lblTheme;
        private Label lblBusinessType;
        private ComboBox cmbBusinessType;
        private CheckBox chkSoundEnabled;
        /// <summary>
        /// Range 1 to 60. It is enabled only while chkScreenTimeout is checked.
        /// </summary>
        private NumericUpDown numScreenTimeout;
        private Label lblScreenTimeout;
        private CheckBox chkScreenTimeout;
        
        private Panel panelButtons;
        private Button btnReset;
        private Button btnImportSettings;
        private Button btnExportSettings;
        private Button btnCancel;
        private Button btnSave;

        /// <summary>
        /// InitializeComponent must run first because LoadSettings writes into the controls it
        /// creates. The tab is chosen last, on the finished form. A null or empty initialTab leaves
        /// the first tab selected.
        /// </summary>
        public SettingsForm(string initialTab = null)
        {
            InitializeComponent();
            LoadSettings();
            if (!string.IsNullOrEmpty(initialTab))
            {
                SelectTab(initialTab);
            }
        }

        private void SelectTab(string tabName)
        {
            foreach (TabPage page in tabControl.TabPages)
            {
                // 'Printers' fails the Name test against 'tabPrinters' but is found inside the
                // Text '🖨️ Printers', while 'tabBackup' matches by Name. The first page in order
                // that matches wins, and if none matches the selection is unchanged.
                if (page.Name.Equals(tabName, StringComparison.OrdinalIgnoreCase) || page.Text.IndexOf(tabName, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    tabControl.SelectedTab = page;
                    break;
                }
            }
        }

        /// <summary>
        /// Opens one connection and reuses it for every lookup. Any exception stops loading at that
        /// read and shows one message, so controls after the failing read keep whatever they held
        /// before.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();

                    // The same parameterized query text is passed to every GetSettingValue call;
                    // only @Key changes.
                    string sql = "SELECT SettingValue FROM Settings WHERE SettingKey=@Key";

                    // Load general settings
                    txtBusinessName.Text = GetSettingValue(conn, sql, "BusinessName", "");
                    txtBusinessAddress.Text = GetSettingValue(conn, sql, "BusinessAddress", "");
                    txtBusinessPhone.Text = GetSettingValue(conn, sql, "BusinessPhone", "");
                    txtBusinessEmail.Text = GetSettingValue(conn, sql, "BusinessEmail", "");
                    txtBusinessTPIN.Text = GetSettingValue(conn, sql, "BusinessTPIN", "");
                    txtSDCID.Text = GetSettingValue(conn, sql, "SDCID", "");
                    
                    // SetComboBoxValue falls back to the first item when the stored text matches
                    // no item, so an unknown business type shows as Grocery.
                    string businessType = GetSettingValue(conn, sql, "BusinessType", "Grocery");
                    SetComboBoxValue(cmbBusinessType, businessType);
                    
                    // Checkbox states are saved with bool.ToString, which gives 'True' or 'False'.
                    // Lowering the case makes both 'True' and 'true' count as checked, and any
                    // other text counts as unchecked.
                    chkTaxEnabled.Checked = GetSettingValue(conn, sql, "TaxEnabled", "true").ToLower() == "true";
                    
                    decimal taxRate;
                    // A stored value that fails to parse leaves the control at its initial value.
                    // Parsed values are clamped to the control's range, because setting
                    // NumericUpDown.Value outside Minimum..Maximum throws. For example, '75'
                    // becomes 50 and '-3' becomes 0.
                    if (decimal.TryParse(GetSettingValue(conn, sql, "TaxRate", "16"), out taxRate))
                        numTaxRate.Value = Math.Max(numTaxRate.Minimum, Math.Min(numTaxRate.Maximum, taxRate));

                    chkReceiptEnabled.Checked = GetSettingValue(conn, sql, "ReceiptEnabled", "true").ToLower() == "true";
                    chkKitchenPrinterEnabled.Checked = GetSettingValue(conn, sql, "KitchenPrinterEnabled", "true").ToLower() == "true";
                    
                    // LoadPrinters clears and refills both printer lists, so it must run before
                    // the saved printer names are selected. A saved printer that is no longer
                    // installed falls back to the first item, 'Default Printer'.
                    LoadPrinters();
                    
                    string defaultReceiptPrinter = GetSettingValue(conn, sql, "DefaultReceiptPrinter", "Default Printer");
                    string defaultKitchenPrinter = GetSettingValue(conn, sql, "DefaultKitchenPrinter", "Default Printer");
                    
                    SetComboBoxValue(cmbDefaultReceiptPrinter, defaultReceiptPrinter);
                    SetComboBoxValue(cmbDefaultKitchenPrinter, defaultKitchenPrinter);

                    chkBackupEnabled.Checked = GetSettingValue(conn, sql, "BackupEnabled", "true").ToLower() == "true";
                    int backupInterval;
                    // Clamped the same way to 1..168: '0' becomes 1 and '500' becomes 168.
                    if (int.TryParse(GetSettingValue(conn, sql, "BackupInterval", "24"), out backupInterval))
                        numBackupInterval.Value = Math.Max(numBackupInterval.Minimum, Math.Min(numBackupInterval.Maximum, backupInterval));

                    txtBackupPath.Text = GetSettingValue(conn, sql, "BackupPath", @"C:\DORVADEX_POS\Backups");

                    chkScreenTimeout.Checked = GetSettingValue(conn, sql, "ScreenTimeoutEnabled", "false").ToLower() == "true";
                    int timeout;
                    if (int.TryParse(GetSettingValue(conn, sql, "ScreenTimeoutMinutes", "10"), out timeout))
                        numScreenTimeout.Value = Math.Max(numScreenTimeout.Minimum, Math.Min(numScreenTimeout.Maximum, timeout));
                    // The checkbox was set in code just above, and CheckedChanged fires only when
                    // the value actually changes, so the enabled state is assigned here directly.
                    numScreenTimeout.Enabled = chkScreenTimeout.Checked;

                    chkSoundEnabled.Checked = GetSettingValue(conn, sql, "SoundEnabled", "true").ToLower() == "true";

                    // The stored text must equal one of the theme items exactly; otherwise the
                    // first item is selected.
                    string theme = GetSettingValue(conn, sql, "Theme", "Default");
                    SetComboBoxValue(cmbTheme, theme);

                    // Cash drawer flags are stored as '1' or '0' rather than 'True' or 'False',
                    // matching how btnSave_Click and SaveSettingForTest write them. Any other
                    // value counts as unchecked.
                    chkCashDrawerEnabled.Checked = GetSettingValue(conn, sql, "CashDrawerEnabled", "0") == "1";
                    chkOpenDrawerOnCash.Checked = GetSettingValue(conn, sql, "OpenDrawerOnCash", "1") == "1";
                    string method = GetSettingValue(conn, sql, "CashDrawerMethod", "Simulate");
                    // Changing the selected method raises SelectedIndexChanged, which already
                    // rebuilds the port list.
                    SetComboBoxValue(cmbCashDrawerMethod, method);
                    string port = GetSettingValue(conn, sql, "CashDrawerPort", "");
                    string printer = GetSettingValue(conn, sql, "CashDrawerPrinter", "");
                    
                    // Called directly because the event fires only when the index moves. This call
                    // makes the list match the method even when the selection stayed the same.
                    UpdateCashDrawerPorts();
                    
                    // Only the stored target that matches the method is applied. With Simulate
                    // neither is applied and the placeholder stays selected. A stored name missing
                    // from the rebuilt list leaves the first entry selected.
                    string currentMethod = cmbCashDrawerMethod.SelectedItem?.ToString() ?? "Simulate";
                    if (currentMethod == "Printer" && !string.IsNullOrEmpty(printer))
                        SetComboBoxValue(cmbCashDrawerPort, printer);
                    else if (currentMethod == "Serial" && !string.IsNullOrEmpty(port))
                        SetComboBoxValue(cmbCashDrawerPort, port);

                    string pin = GetSettingValue(conn, sql, "CashDrawerPin", "Pin2");
                    SetComboBoxValue(cmbCashDrawerPin, pin);

                    // Applied here because assigning Checked above raises CheckedChanged only when
                    // the value differs from its initial state. Without these calls, a box that
                    // kept its initial value would not update its group.
                    ToggleGroupControls(grpTaxSettings, chkTaxEnabled);
                    ToggleGroupControls(grpReceiptPrinter, chkReceiptEnabled);
                    ToggleGroupControls(grpKitchenPrinter, chkKitchenPrinterEnabled);
                    ToggleGroupControls(grpCashDrawer, chkCashDrawerEnabled);
                    ToggleGroupControls(grpBackupSettings, chkBackupEnabled);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading settings: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the query as a scalar. With no matching row, ExecuteScalar returns null and the
        /// default is used. A row whose value is NULL returns DBNull, whose text is empty, so an
        /// empty string comes back instead of the default. If the key is duplicated, the first row
        /// the query yields is used.
        /// </summary>
        private string GetSettingValue(SQLiteConnection conn, string sql, string key, string defaultValue)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@Key", key);
                return cmd.ExecuteScalar()?.ToString() ?? defaultValue;
            }
        }

        /// <summary>
        /// Compares each item's ToString exactly and case-sensitively. With no match, index 0 is
        /// selected, and an empty list keeps its current selection. For example, 'pin5' against the
        /// items Pin2 and Pin5 matches nothing, so Pin2 is selected.
        /// </summary>
        private void SetComboBoxValue(ComboBox comboBox, string value)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (comboBox.Items[i].ToString() == value)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
            
            if (comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// 'Default Printer' is always item 0, followed by each installed printer in the order the
        /// system lists them, so the sample items from InitializeComponent are discarded. If
        /// listing printers throws, the lists keep what was added before the failure and a warning
        /// is shown.
        /// </summary>
        private void LoadPrinters()
        {
            try
            {
                cmbDefaultReceiptPrinter.Items.Clear();
                cmbDefaultKitchenPrinter.Items.Clear();

                cmbDefaultReceiptPrinter.Items.Add("Default Printer");
                cmbDefaultKitchenPrinter.Items.Add("Default Printer");

                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    cmbDefaultReceiptPrinter.Items.Add(printer);
                    cmbDefaultKitchenPrinter.Items.Add(printer);
                }

                // After the two adds each list has at least one item, so this selects 'Default
                // Printer' until LoadSettings picks the saved name.
                if (cmbDefaultReceiptPrinter.Items.Count > 0)
                    cmbDefaultReceiptPrinter.SelectedIndex = 0;

                if (cmbDefaultKitchenPrinter.Items.Count > 0)
                    cmbDefaultKitchenPrinter.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading printers: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes nothing unless ValidateSettings passes. Each key is written by its own statement
        /// with no surrounding transaction. A failure midway leaves the earlier keys saved and
        /// skips the refresh calls and the success message.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (ValidateSettings())
            {
                try
                {
                    using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                    {
                        conn.Open();

                        SaveSetting(conn, "BusinessName", txtBusinessName.Text);
                        SaveSetting(conn, "BusinessAddress", txtBusinessAddress.Text);
                        SaveSetting(conn, "BusinessPhone", txtBusinessPhone.Text);
                        SaveSetting(conn, "BusinessEmail", txtBusinessEmail.Text);
                        SaveSetting(conn, "BusinessTPIN", txtBusinessTPIN.Text);
                        SaveSetting(conn, "SDCID", txtSDCID.Text);
                        SaveSetting(conn, "BusinessType", cmbBusinessType.SelectedItem?.ToString() ?? "Grocery");

                        SaveSetting(conn, "TaxEnabled", chkTaxEnabled.Checked.ToString());
                        // decimal.ToString here and decimal.TryParse in LoadSettings both use the
                        // current culture, so the value reads back the same under the same
                        // regional settings.
                        SaveSetting(conn, "TaxRate", numTaxRate.Value.ToString());

                        SaveSetting(conn, "ReceiptEnabled", chkReceiptEnabled.Checked.ToString());
                        SaveSetting(conn, "KitchenPrinterEnabled", chkKitchenPrinterEnabled.Checked.ToString());
                        SaveSetting(conn, "DefaultReceiptPrinter", cmbDefaultReceiptPrinter.SelectedItem?.ToString() ?? "Default Printer");
                        SaveSetting(conn, "DefaultKitchenPrinter", cmbDefaultKitchenPrinter.SelectedItem?.ToString() ?? "Default Printer");

                        SaveSetting(conn, "BackupEnabled", chkBackupEnabled.Checked.ToString());
                        SaveSetting(conn, "BackupInterval", numBackupInterval.Value.ToString());
                        SaveSetting(conn, "BackupPath", txtBackupPath.Text);

                        SaveSetting(conn, "ScreenTimeoutEnabled", chkScreenTimeout.Checked.ToString());
                        SaveSetting(conn, "ScreenTimeoutMinutes", numScreenTimeout.Value.ToString());
                        SaveSetting(conn, "SoundEnabled", chkSoundEnabled.Checked.ToString());
                        SaveSetting(conn, "Theme", cmbTheme.SelectedItem?.ToString() ?? "Default");

                        SaveSetting(conn, "CashDrawerEnabled", chkCashDrawerEnabled.Checked ? "1" : "0");
                        SaveSetting(conn, "OpenDrawerOnCash", chkOpenDrawerOnCash.Checked ? "1" : "0");
                        SaveSetting(conn, "CashDrawerMethod", cmbCashDrawerMethod.SelectedItem?.ToString() ?? "Simulate");
                        SaveSetting(conn, "CashDrawerPin", cmbCashDrawerPin.SelectedItem?.ToString() ?? "Pin2");
                        
                        // Only the key that belongs to the chosen method is updated and the other
                        // keeps its previous value; Simulate updates neither.
                        string method = cmbCashDrawerMethod.SelectedItem?.ToString() ?? "Simulate";
                        string selectedPort = cmbCashDrawerPort.SelectedItem?.ToString() ?? "";
                        if (method == "Printer")
                            SaveSetting(conn, "CashDrawerPrinter", selectedPort);
                        else if (method == "Serial")
                            SaveSetting(conn, "CashDrawerPort", selectedPort);

                        // Runs after the settings are written, inside the same using block, and
                        // CreateDirectory also creates missing parent folders. If it throws, the
                        // settings stay saved but the two calls below are skipped.
                        if (!Directory.Exists(txtBackupPath.Text))
                            Directory.CreateDirectory(txtBackupPath.Text);
                    }

                    // ReceiptPrinter.Instance.LoadBusinessInfo and
                    // BackupManager.Instance.StartAutoBackup are called only after the connection
                    // is disposed and every write has finished.
                    ReceiptPrinter.Instance.LoadBusinessInfo();
                    BackupManager.Instance.StartAutoBackup();

                    MessageBox.Show("Settings saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error saving settings: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// INSERT OR REPLACE deletes a row that conflicts on a unique constraint and inserts the
        /// new one, so a key keeps a single value when SettingKey carries such a constraint. Values
        /// are bound as parameters, so quotes in a business name need no escaping.
        /// </summary>
        private void SaveSetting(SQLiteConnection conn, string key, string value)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(
                @"INSERT OR REPLACE INTO Settings (SettingKey, SettingValue) 
                          VALUES (@Key, @Value)", conn))
            {
                cmd.Parameters.AddWithValue("@Key", key);
                cmd.Parameters.AddWithValue("@Value", value);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a warning and moves focus
        /// to that box. Whitespace-only text counts as empty. Email, address, TPIN and SDC ID are
        /// not checked here.
        /// </summary>
        private bool ValidateSettings()
        {
            if (string.IsNullOrWhiteSpace(txtBusinessName.Text))
            {
                MessageBox.Show("Business name is required.", "Validation Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtBusinessName.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtBusinessPhone.Text))
            {
                MessageBox.Show("Business phone is required.", "Validation Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtBusinessPhone.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtBackupPath.Text))
            {
                MessageBox.Show("Backup path is required.", "Validation Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtBackupPath.Focus();
                return false;
            }

            try
            {
                // IsPathRooted accepts D:\POS\Backups and also \Backups, which has no drive
                // letter, but rejects Backups\daily. The catch turns any exception raised while
                // checking the path into a validation message.
                if (!Path.IsPathRooted(txtBackupPath.Text))
                {
                    MessageBox.Show("Backup path must be a full path.", "Validation Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtBackupPath.Focus();
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Invalid backup path: {ex.Message}", "Validation Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtBackupPath.Focus();
                return false;
            }

            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes every row except BusinessType. LoadSettings then fills each control from its
        /// default, because GetSettingValue finds no row. The defaults are not written back, so the
        /// table stays without those rows until Save. Choosing No does nothing.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to reset all settings to default values?", 
                "Reset Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Settings WHERE SettingKey != 'BusinessType'", conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    
                    LoadSettings();
                    
                    MessageBox.Show("Settings reset to default values!", "Reset Complete", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error resetting settings: {ex.Message}", "Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Opens the dialog at the current path text, and Cancel leaves the text unchanged. The
        /// chosen folder is not checked or created until Save.
        /// </summary>
        private void btnBrowseBackup_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Select Backup Folder";
                dialog.ShowNewFolderButton = true;
                dialog.SelectedPath = txtBackupPath.Text;
                
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtBackupPath.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// 'Default Printer' and an empty selection are refused before anything prints. The success
        /// message means only that PrintDocument.Print returned without throwing.
        /// </summary>
        private void btnTestReceiptPrinter_Click(object sender, EventArgs e)
        {
            try
            {
                string selectedPrinter = cmbDefaultReceiptPrinter.SelectedItem?.ToString();
                
                if (selectedPrinter == "Default Printer" || string.IsNullOrEmpty(selectedPrinter))
                {
                    MessageBox.Show("Please select a specific printer to test.", "Printer Test", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                
                using (PrintDocument doc = new PrintDocument())
                {
                    doc.PrinterSettings.PrinterName = selectedPrinter;
                    // Draws three lines at y 10, 30 and 50 and leaves HasMorePages false, so one
                    // page prints. The fonts are created and disposed inside the handler for each
                    // page.
                    doc.PrintPage += (s, args) =>
                    {
                        using var titleFont = new Font("Arial", 12);
                        using var textFont = new Font("Arial", 10);
                        using var boldFont = new Font("Arial", 10, FontStyle.Bold);
                        args.Graphics.DrawString("DORVADEX POS - Receipt Printer Test", 
                            titleFont, Brushes.Black, 10, 10);
                        args.Graphics.DrawString($"Test Date: {DateTime.Now}", 
                            textFont, Brushes.Black, 10, 30);
                        args.Graphics.DrawString("Printer test successful!", 
                            boldFont, Brushes.Black, 10, 50);
                    };
                    doc.Print();
                }
                
                MessageBox.Show("Receipt printer test page sent successfully!", "Printer Test", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Printer test failed: {ex.Message}", "Printer Test", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same steps as the receipt test, using the kitchen printer list and different page text.
        /// </summary>
        private void btnTestKitchenPrinter_Click(object sender, EventArgs e)
        {
            try
            {
                string selectedPrinter = cmbDefaultKitchenPrinter.SelectedItem?.ToString();
                
                if (selectedPrinter == "Default Printer" || string.IsNullOrEmpty(selectedPrinter))
                {
                    MessageBox.Show("Please select a specific printer to test.", "Printer Test", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                
                using (PrintDocument doc = new PrintDocument())
                {
                    doc.PrinterSettings.PrinterName = selectedPrinter;
                    doc.PrintPage += (s, args) =>
                    {
                        using var titleFont = new Font("Arial", 12);
                        using var textFont = new Font("Arial", 10);
                        using var boldFont = new Font("Arial", 10, FontStyle.Bold);
                        args.Graphics.DrawString("DORVADEX POS - Kitchen Printer Test", 
                            titleFont, Brushes.Black, 10, 10);
                        args.Graphics.DrawString($"Test Date: {DateTime.Now}", 
                            textFont, Brushes.Black, 10, 30);
                        args.Graphics.DrawString("Kitchen printer test successful!", 
                            boldFont, Brushes.Black, 10, 50);
                    };
                    doc.Print();
                }
                
                MessageBox.Show("Kitchen printer test page sent successfully!", "Printer Test", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Printer test failed: {ex.Message}", "Printer Test", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each of these handlers reapplies its group's enabled state when the user toggles the
        /// box.
        /// </summary>
        private void chkBackupEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ToggleGroupControls(grpBackupSettings, chkBackupEnabled);
        }

        private void chkTaxEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ToggleGroupControls(grpTaxSettings, chkTaxEnabled);
        }

        private void chkReceiptEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ToggleGroupControls(grpReceiptPrinter, chkReceiptEnabled);
        }

        private void chkKitchenPrinterEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ToggleGroupControls(grpKitchenPrinter, chkKitchenPrinterEnabled);
        }

        private void cmbTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cancel does nothing. The filter also allows any file, which ImportSettings then reads as
        /// XML.
        /// </summary>
        private void btnImportSettings_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Settings files|*.xml|All files|*.*", Title = "Import Settings" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    ImportSettings(dialog.FileName);
            }
        }

        /// <summary>
        /// DataTable.ReadXml needs the schema inside the file, which ExportSettings writes, so
        /// exported files load here. Every row is written whatever its key, so unknown keys are
        /// stored too, and values replace existing ones by key. The count shown is the number of
        /// rows read.
        /// </summary>
        private void ImportSettings(string fileName)
        {
            try
            {
                var table = new System.Data.DataTable();
                table.ReadXml(fileName);
                // A file without both columns, or with no rows, is rejected before the database is
                // touched.
                if (!table.Columns.Contains("SettingKey") || !table.Columns.Contains("SettingValue") || table.Rows.Count == 0)
                {
                    MessageBox.Show("The file holds no settings.", "Import Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    foreach (System.Data.DataRow row in table.Rows)
                        SaveSetting(conn, row["SettingKey"].ToString(), row["SettingValue"].ToString());
                }

                // Reloads the controls, then makes the same two refresh calls as Save.
                LoadSettings();
                ReceiptPrinter.Instance.LoadBusinessInfo();
                BackupManager.Instance.StartAutoBackup();
                MessageBox.Show($"{table.Rows.Count} settings imported.", "Import Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error importing settings: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExportSettings_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Settings files|*.xml", FileName = "DORVADEX_POS_Settings.xml", Title = "Export Settings" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    ExportSettings(dialog.FileName);
            }
        }

        /// <summary>
        /// TableName is set because DataTable.WriteXml refuses a table with no name, and 'Setting'
        /// becomes the element name of each row. WriteSchema embeds the column schema so
        /// ImportSettings can read the file back. Rows are sorted by key.
        /// </summary>
        private void ExportSettings(string fileName)
        {
            try
            {
                var table = DatabaseHelper.GetDataTable("SELECT SettingKey, SettingValue FROM Settings ORDER BY SettingKey");
                table.TableName = "Setting";
                table.WriteXml(fileName, System.Data.XmlWriteMode.WriteSchema);
                MessageBox.Show($"{table.Rows.Count} settings exported to {fileName}", "Export Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error exporting settings: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkScreenTimeout_CheckedChanged(object sender, EventArgs e)
        {
            numScreenTimeout.Enabled = chkScreenTimeout.Checked;
        }

        private void chkCashDrawerEnabled_CheckedChanged(object sender, EventArgs e)
        {
            ToggleGroupControls(grpCashDrawer, chkCashDrawerEnabled);
        }

        /// <summary>
        /// Re-enables the group itself, then sets each direct child except the toggle to the
        /// toggle's state, so the toggle stays clickable. In the cash drawer group this also covers
        /// the auto-open box and the Test button. Controls nested deeper are not visited.
        /// </summary>
        private void ToggleGroupControls(GroupBox groupBox, CheckBox toggle)
        {
            groupBox.Enabled = true;
            foreach (Control control in groupBox.Controls)
            {
                if (control != toggle)
                    control.Enabled = toggle.Checked;
            }
        }

        /// <summary>
        /// Rebuilds the port list whenever the method changes, including when LoadSettings sets it.
        /// </summary>
        private void cmbCashDrawerMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCashDrawerPorts();
        }

        /// <summary>
        /// Clearing drops the old selection. For example, Serial with COM1 and COM3 present lists
        /// both and selects COM1. With no serial ports the list is empty and SelectedIndex stays
        /// -1, so saving stores an empty port. Any method other than Printer or Serial gets the
        /// single simulation entry.
        /// </summary>
        private void UpdateCashDrawerPorts()
        {
            cmbCashDrawerPort.Items.Clear();
            string method = cmbCashDrawerMethod.SelectedItem?.ToString() ?? "Simulate";
            
            if (method == "Printer")
            {
                foreach (string printer in PrinterSettings.InstalledPrinters)
                    cmbCashDrawerPort.Items.Add(printer);
            }
            else if (method == "Serial")
            {
                foreach (string port in SerialPort.GetPortNames())
                    cmbCashDrawerPort.Items.Add(port);
            }
            else
            {
                cmbCashDrawerPort.Items.Add("None (Simulation)");
            }
            
            if (cmbCashDrawerPort.Items.Count > 0)
                cmbCashDrawerPort.SelectedIndex = 0;
        }

        /// <summary>
        /// The drawer keys are written first and CashDrawerHelper.TestDrawer runs afterward, even
        /// if the write failed. Only the drawer keys are written, not the rest of the form.
        /// </summary>
        private void btnTestCashDrawer_Click(object sender, EventArgs e)
        {
            SaveSettingForTest();
            CashDrawerHelper.TestDrawer();
        }

        /// <summary>
        /// Writes the same drawer keys as btnSave_Click with the same method rule, but runs no
        /// validation.
        /// </summary>
        private void SaveSettingForTest()
        {
            try
            {
                using (SQLiteConnection conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    SaveSetting(conn, "CashDrawerEnabled", chkCashDrawerEnabled.Checked ? "1" : "0");
                    SaveSetting(conn, "CashDrawerMethod", cmbCashDrawerMethod.SelectedItem?.ToString() ?? "Simulate");
                    SaveSetting(conn, "CashDrawerPin", cmbCashDrawerPin.SelectedItem?.ToString() ?? "Pin2");
                    SaveSetting(conn, "OpenDrawerOnCash", chkOpenDrawerOnCash.Checked ? "1" : "0");
                    
                    string method = cmbCashDrawerMethod.SelectedItem?.ToString() ?? "Simulate";
                    string selectedPort = cmbCashDrawerPort.SelectedItem?.ToString() ?? "";
                    if (method == "Printer")
                        SaveSetting(conn, "CashDrawerPrinter", selectedPort);
                    else if (method == "Serial")
                        SaveSetting(conn, "CashDrawerPort", selectedPort);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Warning: Could not save settings for test: {ex.Message}", "Settings", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The only checks are that the text is not blank and contains '@'. Nothing is sent;
        /// showing the message box is the whole effect.
        /// </summary>
        private void btnTestEmail_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txtBusinessEmail.Text) || !txtBusinessEmail.Text.Contains("@"))
                {
                    MessageBox.Show("Please enter a valid email address first.", "Email Test", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtBusinessEmail.Focus();
                    return;
                }

                MessageBox.Show($"Email test sent to {txtBusinessEmail.Text}\n\nNote: This is a simulation. In production, configure SMTP settings.", 
                    "Email Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Email test failed: {ex.Message}", "Email Test", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Releases the components container when disposing managed resources, then lets the base
        /// Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, nests them into panels, tabs and group boxes, sets ranges and
        /// initial values, and attaches the event handlers. Because the handlers are attached here,
        /// code that changes a control afterward, as LoadSettings does, can trigger them. Layout is
        /// suspended while the controls are built and resumed at the end, so positions are computed
        /// once. The printer lists get sample items that LoadPrinters replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new Panel();
            this.lblTitle = new Label();
            this.lblBusinessType = new Label();
            this.cmbBusinessType = new ComboBox();
            this.panelMain = new Panel();
            this.tabControl = new TabControl();
            this.tabGeneral = new TabPage();
            this.grpBusinessInfo = new GroupBox();
            this.txtBusinessEmail = new TextBox();
            this.lblBusinessEmail = new Label();
            this.txtBusinessPhone = new TextBox();
            this.lblBusinessPhone = new Label();
            this.txtBusinessAddress = new TextBox();
            this.lblBusinessAddress = new Label();
            this.txtBusinessName = new TextBox();
            this.lblBusinessName = new Label();
            this.txtBusinessTPIN = new TextBox();
            this.lblBusinessTPIN = new Label();
            this.txtSDCID = new TextBox();
            this.lblSDCID = new Label();
            this.grpTaxSettings = new GroupBox();
            this.numTaxRate = new NumericUpDown();
            this.lblTaxRate = new Label();
            this.chkTaxEnabled = new CheckBox();
            this.tabPrinters = new TabPage();
            this.grpReceiptPrinter = new GroupBox();
            this.btnTestReceiptPrinter = new Button();
            this.cmbDefaultReceiptPrinter = new ComboBox();
            this.lblDefaultReceiptPrinter = new Label();
            this.chkReceiptEnabled = new CheckBox();
            this.grpKitchenPrinter = new GroupBox();
            this.btnTestKitchenPrinter = new Button();
            this.cmbDefaultKitchenPrinter = new ComboBox();
            this.lblDefaultKitchenPrinter = new Label();
            this.chkKitchenPrinterEnabled = new CheckBox();
            this.grpCashDrawer = new GroupBox();
            this.chkCashDrawerEnabled = new CheckBox();
            this.chkOpenDrawerOnCash = new CheckBox();
            this.cmbCashDrawerMethod = new ComboBox();
            this.lblCashDrawerMethod = new Label();
            this.cmbCashDrawerPort = new ComboBox();
            this.lblCashDrawerPort = new Label();
            this.cmbCashDrawerPin = new ComboBox();
            this.lblCashDrawerPin = new Label();
            this.btnTestCashDrawer = new Button();
            this.tabBackup = new TabPage();
            this.grpBackupSettings = new GroupBox();
            this.btnBrowseBackup = new Button();
            this.txtBackupPath = new TextBox();
            this.lblBackupPath = new Label();
            this.numBackupInterval = new NumericUpDown();
            this.lblBackupInterval = new Label();
            this.chkBackupEnabled = new CheckBox();
            this.tabDisplay = new TabPage();
            this.grpDisplaySettings = new GroupBox();
            this.cmbTheme = new ComboBox();
            this.lblTheme = new Label();
            this.chkSoundEnabled = new CheckBox();
            this.numScreenTimeout = new NumericUpDown();
            this.lblScreenTimeout = new Label();
            this.chkScreenTimeout = new CheckBox();
            this.panelButtons = new Panel();
            this.btnReset = new Button();
            this.btnImportSettings = new Button();
            this.btnExportSettings = new Button();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.panelHeader.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grpBusinessInfo.SuspendLayout();
            this.grpTaxSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTaxRate)).BeginInit();
            this.tabPrinters.SuspendLayout();
            this.grpReceiptPrinter.SuspendLayout();
            this.grpKitchenPrinter.SuspendLayout();
            this.grpCashDrawer.SuspendLayout();
            this.tabBackup.SuspendLayout();
            this.grpBackupSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBackupInterval)).BeginInit();
            this.tabDisplay.SuspendLayout();
            this.grpDisplaySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numScreenTimeout)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(41, 128, 185);
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(800, 60);
            this.panelHeader.TabIndex = 0;
            
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(20, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(150, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "⚙️ System Settings";
            
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.panelMain.Controls.Add(this.tabControl);
            this.panelMain.Controls.Add(this.panelButtons);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 60);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(800, 540);
            this.panelMain.TabIndex = 1;
            
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabPrinters);
            this.tabControl.Controls.Add(this.tabBackup);
            this.tabControl.Controls.Add(this.tabDisplay);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(800, 480);
            this.tabControl.TabIndex = 0;
            
            // GENERAL TAB
            this.tabGeneral.Controls.Add(this.grpBusinessInfo);
            this.tabGeneral.Controls.Add(this.grpTaxSettings);
            this.tabGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(792, 451);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "🏢 General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            
            // grpBusinessInfo
            this.grpBusinessInfo.Controls.Add(this.txtBusinessEmail);
            this.grpBusinessInfo.Controls.Add(this.lblBusinessEmail);
            this.grpBusinessInfo.Controls.Add(this.txtBusinessPhone);
            this.grpBusinessInfo.Controls.Add(this.lblBusinessPhone);
            this.grpBusinessInfo.Controls.Add(this.txtBusinessAddress);
            this.grpBusinessInfo.Controls.Add(this.lblBusinessAddress);
            this.grpBusinessInfo.Controls.Add(this.txtBusinessName);
            this.grpBusinessInfo.Controls.Add(this.lblBusinessName);
            this.grpBusinessInfo.Controls.Add(this.txtBusinessTPIN);
            this.grpBusinessInfo.Controls.Add(this.lblBusinessTPIN);
            this.grpBusinessInfo.Controls.Add(this.txtSDCID);
            this.grpBusinessInfo.Controls.Add(this.lblSDCID);
            this.grpBusinessInfo.Controls.Add(this.cmbBusinessType);
            this.grpBusinessInfo.Controls.Add(this.lblBusinessType);
            this.grpBusinessInfo.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpBusinessInfo.Location = new System.Drawing.Point(20, 20);
            this.grpBusinessInfo.Name = "grpBusinessInfo";
            this.grpBusinessInfo.Size = new System.Drawing.Size(740, 220);
            this.grpBusinessInfo.TabIndex = 0;
            this.grpBusinessInfo.TabStop = false;
            this.grpBusinessInfo.Text = "📋 Business Information";
            
            // Business Type
            this.cmbBusinessType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBusinessType.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbBusinessType.FormattingEnabled = true;
            this.cmbBusinessType.Items.AddRange(new object[] { "Grocery", "Restaurant" });
            this.cmbBusinessType.Location = new System.Drawing.Point(120, 180);
            this.cmbBusinessType.Name = "cmbBusinessType";
            this.cmbBusinessType.Size = new System.Drawing.Size(200, 25);
            this.cmbBusinessType.TabIndex = 4;
            this.lblBusinessType.AutoSize = true;
            this.lblBusinessType.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblBusinessType.Location = new System.Drawing.Point(20, 183);
            this.lblBusinessType.Name = "lblBusinessType";
            this.lblBusinessType.Size = new System.Drawing.Size(95, 19);
            this.lblBusinessType.TabIndex = 4;
            this.lblBusinessType.Text = "Business Type:";
            
            // Email
            this.txtBusinessEmail.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtBusinessEmail.Location = new System.Drawing.Point(120, 135);
            this.txtBusinessEmail.Name = "txtBusinessEmail";
            this.txtBusinessEmail.Size = new System.Drawing.Size(300, 27);
            this.txtBusinessEmail.TabIndex = 3;
            this.lblBusinessEmail.AutoSize = true;
            this.lblBusinessEmail.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblBusinessEmail.Location = new System.Drawing.Point(20, 138);
            this.lblBusinessEmail.Name = "lblBusinessEmail";
            this.lblBusinessEmail.Size = new System.Drawing.Size(40, 19);
            this.lblBusinessEmail.TabIndex = 2;
            this.lblBusinessEmail.Text = "Email:";
            
            // Phone
            this.txtBusinessPhone.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtBusinessPhone.Location = new System.Drawing.Point(120, 95);
            this.txtBusinessPhone.Name = "txtBusinessPhone";
            this.txtBusinessPhone.Size = new System.Drawing.Size(300, 27);
            this.txtBusinessPhone.TabIndex = 1;
            this.lblBusinessPhone.AutoSize = true;
            this.lblBusinessPhone.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblBusinessPhone.Location = new System.Drawing.Point(20, 98);
            this.lblBusinessPhone.Name = "lblBusinessPhone";
            this.lblBusinessPhone.Size = new System.Drawing.Size(45, 19);
            this.lblBusinessPhone.TabIndex = 1;
            this.lblBusinessPhone.Text = "Phone:";
            
            // Address
            this.txtBusinessAddress.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtBusinessAddress.Location = new System.Drawing.Point(120, 55);
            this.txtBusinessAddress.Name = "txtBusinessAddress";
            this.txtBusinessAddress.Size = new System.Drawing.Size(300, 27);
            this.txtBusinessAddress.TabIndex = 1;
            this.lblBusinessAddress.AutoSize = true;
            this.lblBusinessAddress.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblBusinessAddress.Location = new System.Drawing.Point(20, 58);
            this.lblBusinessAddress.Name = "lblBusinessAddress";
            this.lblBusinessAddress.Size = new System.Drawing.Size(55, 19);
            this.lblBusinessAddress.TabIndex = 1;
            this.lblBusinessAddress.Text = "Address:";
            
            // Business Name - At top
            this.txtBusinessName.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtBusinessName.Location = new System.Drawing.Point(120, 25);
            this.txtBusinessName.Name = "txtBusinessName";
            this.txtBusinessName.Size = new System.Drawing.Size(300, 27);
            this.txtBusinessName.TabIndex = 0;

            // TPIN - At top right
            this.txtBusinessTPIN.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtBusinessTPIN.Location = new System.Drawing.Point(500, 25);
            this.txtBusinessTPIN.Name = "txtBusinessTPIN";
            this.txtBusinessTPIN.Size = new System.Drawing.Size(200, 27);
            this.txtBusinessTPIN.TabIndex = 5;
            this.lblBusinessTPIN.AutoSize = true;
            this.lblBusinessTPIN.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblBusinessTPIN.Location = new System.Drawing.Point(440, 28);
            this.lblBusinessTPIN.Name = "lblBusinessTPIN";
            this.lblBusinessTPIN.Size = new System.Drawing.Size(41, 19);
            this.lblBusinessTPIN.TabIndex = 5;
            this.lblBusinessTPIN.Text = "TPIN:";

            // SDCID - Below TPIN
            this.txtSDCID.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtSDCID.Location = new System.Drawing.Point(500, 60);
            this.txtSDCID.Name = "txtSDCID";
            this.txtSDCID.Size = new System.Drawing.Size(200, 27);
            this.txtSDCID.TabIndex = 6;
            this.lblSDCID.AutoSize = true;
            this.lblSDCID.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblSDCID.Location = new System.Drawing.Point(440, 63);
            this.lblSDCID.Name = "lblSDCID";
            this.lblSDCID.Size = new System.Drawing.Size(54, 19);
            this.lblSDCID.TabIndex = 6;
            this.lblSDCID.Text = "SDC ID:";
            
            this.lblBusinessName.AutoSize = true;
            this.lblBusinessName.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblBusinessName.Location = new System.Drawing.Point(20, 28);
            this.lblBusinessName.Name = "lblBusinessName";
            this.lblBusinessName.Size = new System.Drawing.Size(100, 19);
            this.lblBusinessName.TabIndex = 0;
            this.lblBusinessName.Text = "Business Name:";
            
            // grpTaxSettings
            this.grpTaxSettings.Controls.Add(this.numTaxRate);
            this.grpTaxSettings.Controls.Add(this.lblTaxRate);
            this.grpTaxSettings.Controls.Add(this.chkTaxEnabled);
            this.grpTaxSettings.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpTaxSettings.Location = new System.Drawing.Point(20, 250);
            this.grpTaxSettings.Name = "grpTaxSettings";
            this.grpTaxSettings.Size = new System.Drawing.Size(740, 100);
            this.grpTaxSettings.TabIndex = 1;
            this.grpTaxSettings.TabStop = false;
            this.grpTaxSettings.Text = "💰 Tax Settings";
            
            this.numTaxRate.DecimalPlaces = 1;
            this.numTaxRate.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.numTaxRate.Location = new System.Drawing.Point(120, 60);
            this.numTaxRate.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numTaxRate.Name = "numTaxRate";
            this.numTaxRate.Size = new System.Drawing.Size(100, 27);
            this.numTaxRate.TabIndex = 1;
            this.numTaxRate.Value = new decimal(new int[] { 16, 0, 0, 0 });
            this.lblTaxRate.AutoSize = true;
            this.lblTaxRate.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblTaxRate.Location = new System.Drawing.Point(20, 63);
            this.lblTaxRate.Name = "lblTaxRate";
            this.lblTaxRate.Size = new System.Drawing.Size(75, 19);
            this.lblTaxRate.TabIndex = 1;
            this.lblTaxRate.Text = "Tax Rate (%):";
            this.chkTaxEnabled.AutoSize = true;
            this.chkTaxEnabled.Checked = true;
            this.chkTaxEnabled.CheckState = CheckState.Checked;
            this.chkTaxEnabled.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkTaxEnabled.Location = new System.Drawing.Point(20, 30);
            this.chkTaxEnabled.Name = "chkTaxEnabled";
            this.chkTaxEnabled.Size = new System.Drawing.Size(120, 23);
            this.chkTaxEnabled.TabIndex = 0;
            this.chkTaxEnabled.Text = "Enable Tax";
            this.chkTaxEnabled.UseVisualStyleBackColor = true;
            this.chkTaxEnabled.CheckedChanged += new EventHandler(this.chkTaxEnabled_CheckedChanged);
            
            // PRINTERS TAB
            this.tabPrinters.Controls.Add(this.grpCashDrawer);
            this.tabPrinters.Controls.Add(this.grpReceiptPrinter);
            this.tabPrinters.Controls.Add(this.grpKitchenPrinter);
            this.tabPrinters.AutoScroll = true;
            this.tabPrinters.Location = new System.Drawing.Point(4, 25);
            this.tabPrinters.Name = "tabPrinters";
            this.tabPrinters.Padding = new Padding(3);
            this.tabPrinters.Size = new System.Drawing.Size(792, 451);
            this.tabPrinters.TabIndex = 1;
            this.tabPrinters.Text = "🖨️ Printers";
            this.tabPrinters.UseVisualStyleBackColor = true;
            
            this.grpReceiptPrinter.Controls.Add(this.btnTestReceiptPrinter);
            this.grpReceiptPrinter.Controls.Add(this.cmbDefaultReceiptPrinter);
            this.grpReceiptPrinter.Controls.Add(this.lblDefaultReceiptPrinter);
            this.grpReceiptPrinter.Controls.Add(this.chkReceiptEnabled);
            this.grpReceiptPrinter.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpReceiptPrinter.Location = new System.Drawing.Point(20, 20);
            this.grpReceiptPrinter.Name = "grpReceiptPrinter";
            this.grpReceiptPrinter.Size = new System.Drawing.Size(740, 120);
            this.grpReceiptPrinter.TabIndex = 0;
            this.grpReceiptPrinter.TabStop = false;
            this.grpReceiptPrinter.Text = "🧾 Receipt Printer";
            this.btnTestReceiptPrinter.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnTestReceiptPrinter.FlatAppearance.BorderSize = 0;
            this.btnTestReceiptPrinter.FlatStyle = FlatStyle.Flat;
            this.btnTestReceiptPrinter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnTestReceiptPrinter.ForeColor = System.Drawing.Color.White;
            this.btnTestReceiptPrinter.Location = new System.Drawing.Point(500, 60);
            this.btnTestReceiptPrinter.Name = "btnTestReceiptPrinter";
            this.btnTestReceiptPrinter.Size = new System.Drawing.Size(100, 30);
            this.btnTestReceiptPrinter.TabIndex = 3;
            this.btnTestReceiptPrinter.Text = "🧪 Test";
            this.btnTestReceiptPrinter.UseVisualStyleBackColor = false;
            this.btnTestReceiptPrinter.Cursor = Cursors.Hand;
            this.btnTestReceiptPrinter.Click += new EventHandler(this.btnTestReceiptPrinter_Click);
            this.cmbDefaultReceiptPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultReceiptPrinter.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbDefaultReceiptPrinter.FormattingEnabled = true;
            this.cmbDefaultReceiptPrinter.Items.AddRange(new object[] { "Default Printer", "Receipt Printer 1", "Receipt Printer 2" });
            this.cmbDefaultReceiptPrinter.Location = new System.Drawing.Point(180, 65);
            this.cmbDefaultReceiptPrinter.Name = "cmbDefaultReceiptPrinter";
            this.cmbDefaultReceiptPrinter.Size = new System.Drawing.Size(300, 24);
            this.cmbDefaultReceiptPrinter.TabIndex = 2;
            this.lblDefaultReceiptPrinter.AutoSize = true;
            this.lblDefaultReceiptPrinter.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDefaultReceiptPrinter.Location = new System.Drawing.Point(20, 68);
            this.lblDefaultReceiptPrinter.Name = "lblDefaultReceiptPrinter";
            this.lblDefaultReceiptPrinter.Size = new System.Drawing.Size(140, 19);
            this.lblDefaultReceiptPrinter.TabIndex = 1;
            this.lblDefaultReceiptPrinter.Text = "Default Receipt Printer:";
            this.chkReceiptEnabled.AutoSize = true;
            this.chkReceiptEnabled.Checked = true;
            this.chkReceiptEnabled.CheckState = CheckState.Checked;
            this.chkReceiptEnabled.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkReceiptEnabled.Location = new System.Drawing.Point(20, 30);
            this.chkReceiptEnabled.Name = "chkReceiptEnabled";
            this.chkReceiptEnabled.Size = new System.Drawing.Size(130, 23);
            this.chkReceiptEnabled.TabIndex = 0;
            this.chkReceiptEnabled.Text = "Enable Receipt Printer";
            this.chkReceiptEnabled.UseVisualStyleBackColor = true;
            this.chkReceiptEnabled.CheckedChanged += new EventHandler(this.chkReceiptEnabled_CheckedChanged);
            
            this.grpKitchenPrinter.Controls.Add(this.btnTestKitchenPrinter);
            this.grpKitchenPrinter.Controls.Add(this.cmbDefaultKitchenPrinter);
            this.grpKitchenPrinter.Controls.Add(this.lblDefaultKitchenPrinter);
            this.grpKitchenPrinter.Controls.Add(this.chkKitchenPrinterEnabled);
            this.grpKitchenPrinter.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpKitchenPrinter.Location = new System.Drawing.Point(20, 160);
            this.grpKitchenPrinter.Name = "grpKitchenPrinter";
            this.grpKitchenPrinter.Size = new System.Drawing.Size(740, 120);
            this.grpKitchenPrinter.TabIndex = 1;
            this.grpKitchenPrinter.TabStop = false;
            this.grpKitchenPrinter.Text = "🍽️ Kitchen Printer";
            this.btnTestKitchenPrinter.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnTestKitchenPrinter.FlatAppearance.BorderSize = 0;
            this.btnTestKitchenPrinter.FlatStyle = FlatStyle.Flat;
            this.btnTestKitchenPrinter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnTestKitchenPrinter.ForeColor = System.Drawing.Color.White;
            this.btnTestKitchenPrinter.Location = new System.Drawing.Point(500, 60);
            this.btnTestKitchenPrinter.Name = "btnTestKitchenPrinter";
            this.btnTestKitchenPrinter.Size = new System.Drawing.Size(100, 30);
            this.btnTestKitchenPrinter.TabIndex = 3;
            this.btnTestKitchenPrinter.Text = "🧪 Test";
            this.btnTestKitchenPrinter.UseVisualStyleBackColor = false;
            this.btnTestKitchenPrinter.Cursor = Cursors.Hand;
            this.btnTestKitchenPrinter.Click += new EventHandler(this.btnTestKitchenPrinter_Click);
            this.cmbDefaultKitchenPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultKitchenPrinter.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbDefaultKitchenPrinter.FormattingEnabled = true;
            this.cmbDefaultKitchenPrinter.Items.AddRange(new object[] { "Default Printer", "Kitchen Printer 1", "Kitchen Printer 2" });
            this.cmbDefaultKitchenPrinter.Location = new System.Drawing.Point(180, 65);
            this.cmbDefaultKitchenPrinter.Name = "cmbDefaultKitchenPrinter";
            this.cmbDefaultKitchenPrinter.Size = new System.Drawing.Size(300, 24);
            this.cmbDefaultKitchenPrinter.TabIndex = 2;
            this.lblDefaultKitchenPrinter.AutoSize = true;
            this.lblDefaultKitchenPrinter.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDefaultKitchenPrinter.Location = new System.Drawing.Point(20, 68);
            this.lblDefaultKitchenPrinter.Name = "lblDefaultKitchenPrinter";
            this.lblDefaultKitchenPrinter.Size = new System.Drawing.Size(140, 19);
            this.lblDefaultKitchenPrinter.TabIndex = 1;
            this.lblDefaultKitchenPrinter.Text = "Default Kitchen Printer:";
            this.chkKitchenPrinterEnabled.AutoSize = true;
            this.chkKitchenPrinterEnabled.Checked = true;
            this.chkKitchenPrinterEnabled.CheckState = CheckState.Checked;
            this.chkKitchenPrinterEnabled.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkKitchenPrinterEnabled.Location = new System.Drawing.Point(20, 30);
            this.chkKitchenPrinterEnabled.Name = "chkKitchenPrinterEnabled";
            this.chkKitchenPrinterEnabled.Size = new System.Drawing.Size(140, 23);
            this.chkKitchenPrinterEnabled.TabIndex = 0;
            this.chkKitchenPrinterEnabled.Text = "Enable Kitchen Printer";
            this.chkKitchenPrinterEnabled.UseVisualStyleBackColor = true;
            this.chkKitchenPrinterEnabled.CheckedChanged += new EventHandler(this.chkKitchenPrinterEnabled_CheckedChanged);

            // CASH DRAWER GROUP
            this.grpCashDrawer.Controls.Add(this.btnTestCashDrawer);
            this.grpCashDrawer.Controls.Add(this.cmbCashDrawerPin);
            this.grpCashDrawer.Controls.Add(this.lblCashDrawerPin);
            this.grpCashDrawer.Controls.Add(this.cmbCashDrawerPort);
            this.grpCashDrawer.Controls.Add(this.lblCashDrawerPort);
            this.grpCashDrawer.Controls.Add(this.cmbCashDrawerMethod);
            this.grpCashDrawer.Controls.Add(this.lblCashDrawerMethod);
            this.grpCashDrawer.Controls.Add(this.chkCashDrawerEnabled);
            this.grpCashDrawer.Controls.Add(this.chkOpenDrawerOnCash);
            this.grpCashDrawer.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpCashDrawer.Location = new System.Drawing.Point(20, 290);
            this.grpCashDrawer.Name = "grpCashDrawer";
            this.grpCashDrawer.Size = new System.Drawing.Size(740, 160);
            this.grpCashDrawer.TabIndex = 2;
            this.grpCashDrawer.TabStop = false;
            this.grpCashDrawer.Text = "💵 Cash Drawer";

            // Cash Drawer Control: Enabled
            this.chkCashDrawerEnabled.AutoSize = true;
            this.chkCashDrawerEnabled.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkCashDrawerEnabled.Location = new System.Drawing.Point(20, 30);
            this.chkCashDrawerEnabled.Name = "chkCashDrawerEnabled";
            this.chkCashDrawerEnabled.Size = new System.Drawing.Size(140, 23);
            this.chkCashDrawerEnabled.TabIndex = 0;
            this.chkCashDrawerEnabled.Text = "Enable Cash Drawer";
            this.chkCashDrawerEnabled.UseVisualStyleBackColor = true;
            this.chkCashDrawerEnabled.CheckedChanged += new EventHandler(this.chkCashDrawerEnabled_CheckedChanged);

            // Cash Drawer Control: Auto-Open
            this.chkOpenDrawerOnCash.AutoSize = true;
            this.chkOpenDrawerOnCash.Checked = true;
            this.chkOpenDrawerOnCash.CheckState = CheckState.Checked;
            this.chkOpenDrawerOnCash.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkOpenDrawerOnCash.Location = new System.Drawing.Point(200, 30);
            this.chkOpenDrawerOnCash.Name = "chkOpenDrawerOnCash";
            this.chkOpenDrawerOnCash.Size = new System.Drawing.Size(200, 23);
            this.chkOpenDrawerOnCash.TabIndex = 1;
            this.chkOpenDrawerOnCash.Text = "Open on Cash Payment";
            this.chkOpenDrawerOnCash.UseVisualStyleBackColor = true;

            // Cash Drawer Control: Method
            this.cmbCashDrawerMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCashDrawerMethod.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbCashDrawerMethod.FormattingEnabled = true;
            this.cmbCashDrawerMethod.Items.AddRange(new object[] { "Simulate", "Printer", "Serial" });
            this.cmbCashDrawerMethod.Location = new System.Drawing.Point(120, 65);
            this.cmbCashDrawerMethod.Name = "cmbCashDrawerMethod";
            this.cmbCashDrawerMethod.Size = new System.Drawing.Size(150, 25);
            this.cmbCashDrawerMethod.TabIndex = 2;
            this.cmbCashDrawerMethod.SelectedIndexChanged += new EventHandler(this.cmbCashDrawerMethod_SelectedIndexChanged);
            this.lblCashDrawerMethod.AutoSize = true;
            this.lblCashDrawerMethod.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblCashDrawerMethod.Location = new System.Drawing.Point(20, 68);
            this.lblCashDrawerMethod.Name = "lblCashDrawerMethod";
            this.lblCashDrawerMethod.Size = new System.Drawing.Size(60, 19);
            this.lblCashDrawerMethod.TabIndex = 3;
            this.lblCashDrawerMethod.Text = "Method:";

            // Cash Drawer Control: Port/Printer
            this.cmbCashDrawerPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCashDrawerPort.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbCashDrawerPort.FormattingEnabled = true;
            this.cmbCashDrawerPort.Location = new System.Drawing.Point(120, 100);
            this.cmbCashDrawerPort.Name = "cmbCashDrawerPort";
            this.cmbCashDrawerPort.Size = new System.Drawing.Size(150, 25);
            this.cmbCashDrawerPort.TabIndex = 4;
            this.lblCashDrawerPort.AutoSize = true;
            this.lblCashDrawerPort.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblCashDrawerPort.Location = new System.Drawing.Point(20, 103);
            this.lblCashDrawerPort.Name = "lblCashDrawerPort";
            this.lblCashDrawerPort.Size = new System.Drawing.Size(80, 19);
            this.lblCashDrawerPort.TabIndex = 5;
            this.lblCashDrawerPort.Text = "Port / Printer:";

            // Cash Drawer Control: Test Button
            this.btnTestCashDrawer.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnTestCashDrawer.FlatAppearance.BorderSize = 0;
            this.btnTestCashDrawer.FlatStyle = FlatStyle.Flat;
            this.btnTestCashDrawer.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnTestCashDrawer.ForeColor = System.Drawing.Color.White;
            this.btnTestCashDrawer.Location = new System.Drawing.Point(300, 65);
            this.btnTestCashDrawer.Name = "btnTestCashDrawer";
            this.btnTestCashDrawer.Size = new System.Drawing.Size(100, 30);
            this.btnTestCashDrawer.TabIndex = 6;
            this.btnTestCashDrawer.Text = "🧪 Test";
            this.btnTestCashDrawer.UseVisualStyleBackColor = false;
            this.btnTestCashDrawer.Cursor = Cursors.Hand;
            this.btnTestCashDrawer.Click += new EventHandler(this.btnTestCashDrawer_Click);

            // Cash Drawer Control: Pulse Pin
            this.cmbCashDrawerPin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCashDrawerPin.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbCashDrawerPin.FormattingEnabled = true;
            this.cmbCashDrawerPin.Items.AddRange(new object[] { "Pin2", "Pin5" });
            this.cmbCashDrawerPin.Location = new System.Drawing.Point(550, 65);
            this.cmbCashDrawerPin.Name = "cmbCashDrawerPin";
            this.cmbCashDrawerPin.Size = new System.Drawing.Size(100, 25);
            this.cmbCashDrawerPin.TabIndex = 7;
            this.lblCashDrawerPin.AutoSize = true;
            this.lblCashDrawerPin.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblCashDrawerPin.Location = new System.Drawing.Point(430, 68);
            this.lblCashDrawerPin.Name = "lblCashDrawerPin";
            this.lblCashDrawerPin.Size = new System.Drawing.Size(115, 19);
            this.lblCashDrawerPin.TabIndex = 8;
            this.lblCashDrawerPin.Text = "Drawer Pin:";
            
            // BACKUP TAB
            this.tabBackup.Controls.Add(this.grpBackupSettings);
            this.tabBackup.Location = new System.Drawing.Point(4, 25);
            this.tabBackup.Name = "tabBackup";
            this.tabBackup.Padding = new Padding(3);
            this.tabBackup.Size = new System.Drawing.Size(792, 451);
            this.tabBackup.TabIndex = 2;
            this.tabBackup.Text = "💾 Backup";
            this.tabBackup.UseVisualStyleBackColor = true;
            
            this.grpBackupSettings.Controls.Add(this.btnBrowseBackup);
            this.grpBackupSettings.Controls.Add(this.txtBackupPath);
            this.grpBackupSettings.Controls.Add(this.lblBackupPath);
            this.grpBackupSettings.Controls.Add(this.numBackupInterval);
            this.grpBackupSettings.Controls.Add(this.lblBackupInterval);
            this.grpBackupSettings.Controls.Add(this.chkBackupEnabled);
            this.grpBackupSettings.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpBackupSettings.Location = new System.Drawing.Point(20, 20);
            this.grpBackupSettings.Name = "grpBackupSettings";
            this.grpBackupSettings.Size = new System.Drawing.Size(740, 160);
            this.grpBackupSettings.TabIndex = 0;
            this.grpBackupSettings.TabStop = false;
            this.grpBackupSettings.Text = "💾 Backup Settings";
            this.btnBrowseBackup.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnBrowseBackup.FlatAppearance.BorderSize = 0;
            this.btnBrowseBackup.FlatStyle = FlatStyle.Flat;
            this.btnBrowseBackup.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnBrowseBackup.ForeColor = System.Drawing.Color.White;
            this.btnBrowseBackup.Location = new System.Drawing.Point(500, 100);
            this.btnBrowseBackup.Name = "btnBrowseBackup";
            this.btnBrowseBackup.Size = new System.Drawing.Size(100, 30);
            this.btnBrowseBackup.TabIndex = 5;
            this.btnBrowseBackup.Text = "📁 Browse";
            this.btnBrowseBackup.UseVisualStyleBackColor = false;
            this.btnBrowseBackup.Cursor = Cursors.Hand;
            this.btnBrowseBackup.Click += new EventHandler(this.btnBrowseBackup_Click);
            this.txtBackupPath.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtBackupPath.Location = new System.Drawing.Point(120, 105);
            this.txtBackupPath.Name = "txtBackupPath";
            this.txtBackupPath.Size = new System.Drawing.Size(370, 27);
            this.txtBackupPath.TabIndex = 4;
            this.lblBackupPath.AutoSize = true;
            this.lblBackupPath.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblBackupPath.Location = new System.Drawing.Point(20, 108);
            this.lblBackupPath.Name = "lblBackupPath";
            this.lblBackupPath.Size = new System.Drawing.Size(85, 19);
            this.lblBackupPath.TabIndex = 3;
            this.lblBackupPath.Text = "Backup Path:";
            this.numBackupInterval.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.numBackupInterval.Location = new System.Drawing.Point(120, 65);
            this.numBackupInterval.Maximum = new decimal(new int[] { 168, 0, 0, 0 });
            this.numBackupInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numBackupInterval.Name = "numBackupInterval";
            this.numBackupInterval.Size = new System.Drawing.Size(100, 27);
            this.numBackupInterval.TabIndex = 2;
            this.numBackupInterval.Value = new decimal(new int[] { 24, 0, 0, 0 });
            this.lblBackupInterval.AutoSize = true;
            this.lblBackupInterval.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblBackupInterval.Location = new System.Drawing.Point(20, 68);
            this.lblBackupInterval.Name = "lblBackupInterval";
            this.lblBackupInterval.Size = new System.Drawing.Size(100, 19);
            this.lblBackupInterval.TabIndex = 1;
            this.lblBackupInterval.Text = "Backup Interval (hrs):";
            this.chkBackupEnabled.AutoSize = true;
            this.chkBackupEnabled.Checked = true;
            this.chkBackupEnabled.CheckState = CheckState.Checked;
            this.chkBackupEnabled.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkBackupEnabled.Location = new System.Drawing.Point(20, 30);
            this.chkBackupEnabled.Name = "chkBackupEnabled";
            this.chkBackupEnabled.Size = new System.Drawing.Size(110, 23);
            this.chkBackupEnabled.TabIndex = 0;
            this.chkBackupEnabled.Text = "Enable Auto Backup";
            this.chkBackupEnabled.UseVisualStyleBackColor = true;
            this.chkBackupEnabled.CheckedChanged += new EventHandler(this.chkBackupEnabled_CheckedChanged);
            
            // DISPLAY TAB
            this.tabDisplay.Controls.Add(this.grpDisplaySettings);
            this.tabDisplay.Location = new System.Drawing.Point(4, 25);
            this.tabDisplay.Name = "tabDisplay";
            this.tabDisplay.Padding = new Padding(3);
            this.tabDisplay.Size = new System.Drawing.Size(792, 451);
            this.tabDisplay.TabIndex = 3;
            this.tabDisplay.Text = "🖥️ Display";
            this.tabDisplay.UseVisualStyleBackColor = true;
            
            this.grpDisplaySettings.Controls.Add(this.cmbTheme);
            this.grpDisplaySettings.Controls.Add(this.lblTheme);
            this.grpDisplaySettings.Controls.Add(this.chkSoundEnabled);
            this.grpDisplaySettings.Controls.Add(this.numScreenTimeout);
            this.grpDisplaySettings.Controls.Add(this.lblScreenTimeout);
            this.grpDisplaySettings.Controls.Add(this.chkScreenTimeout);
            this.grpDisplaySettings.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpDisplaySettings.Location = new System.Drawing.Point(20, 20);
            this.grpDisplaySettings.Name = "grpDisplaySettings";
            this.grpDisplaySettings.Size = new System.Drawing.Size(740, 160);
            this.grpDisplaySettings.TabIndex = 0;
            this.grpDisplaySettings.TabStop = false;
            this.grpDisplaySettings.Text = "🖥️ Display Settings";
            this.cmbTheme.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTheme.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbTheme.FormattingEnabled = true;
            this.cmbTheme.Items.AddRange(new object[] { "Default Blue", "Dark Mode", "Light Mode", "Custom" });
            this.cmbTheme.Location = new System.Drawing.Point(120, 125);
            this.cmbTheme.Name = "cmbTheme";
            this.cmbTheme.Size = new System.Drawing.Size(200, 24);
            this.cmbTheme.TabIndex = 5;
            this.cmbTheme.SelectedIndexChanged += new EventHandler(this.cmbTheme_SelectedIndexChanged);
            this.lblTheme.AutoSize = true;
            this.lblTheme.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblTheme.Location = new System.Drawing.Point(20, 128);
            this.lblTheme.Name = "lblTheme";
            this.lblTheme.Size = new System.Drawing.Size(45, 19);
            this.lblTheme.TabIndex = 4;
            this.lblTheme.Text = "Theme:";
            this.chkSoundEnabled.AutoSize = true;
            this.chkSoundEnabled.Checked = true;
            this.chkSoundEnabled.CheckState = CheckState.Checked;
            this.chkSoundEnabled.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkSoundEnabled.Location = new System.Drawing.Point(20, 90);
            this.chkSoundEnabled.Name = "chkSoundEnabled";
            this.chkSoundEnabled.Size = new System.Drawing.Size(100, 23);
            this.chkSoundEnabled.TabIndex = 3;
            this.chkSoundEnabled.Text = "Enable Sounds";
            this.chkSoundEnabled.UseVisualStyleBackColor = true;
            this.numScreenTimeout.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.numScreenTimeout.Location = new System.Drawing.Point(180, 55);
            this.numScreenTimeout.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numScreenTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numScreenTimeout.Name = "numScreenTimeout";
            this.numScreenTimeout.Size = new System.Drawing.Size(100, 27);
            this.numScreenTimeout.TabIndex = 2;
            this.numScreenTimeout.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.lblScreenTimeout.AutoSize = true;
            this.lblScreenTimeout.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblScreenTimeout.Location = new System.Drawing.Point(20, 58);
            this.lblScreenTimeout.Name = "lblScreenTimeout";
            this.lblScreenTimeout.Size = new System.Drawing.Size(150, 19);
            this.lblScreenTimeout.TabIndex = 1;
            this.lblScreenTimeout.Text = "Screen Timeout (minutes):";
            this.chkScreenTimeout.AutoSize = true;
            this.chkScreenTimeout.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkScreenTimeout.Location = new System.Drawing.Point(20, 30);
            this.chkScreenTimeout.Name = "chkScreenTimeout";
            this.chkScreenTimeout.Size = new System.Drawing.Size(130, 23);
            this.chkScreenTimeout.TabIndex = 0;
            this.chkScreenTimeout.Text = "Enable Screen Timeout";
            this.chkScreenTimeout.UseVisualStyleBackColor = true;
            this.chkScreenTimeout.CheckedChanged += new EventHandler(this.chkScreenTimeout_CheckedChanged);
            
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(41, 128, 185);
            this.panelButtons.Controls.Add(this.btnReset);
            this.panelButtons.Controls.Add(this.btnImportSettings);
            this.panelButtons.Controls.Add(this.btnExportSettings);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnSave);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 480);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(800, 60);
            this.panelButtons.TabIndex = 1;
            
            // btnReset
            this.btnReset.BackColor = System.Drawing.Color.FromArgb(241, 196, 15);
            this.btnReset.FlatAppearance.BorderSize = 0;
            this.btnReset.FlatStyle = FlatStyle.Flat;
            this.btnReset.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnReset.ForeColor = System.Drawing.Color.White;
            this.btnReset.Location = new System.Drawing.Point(20, 15);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(100, 30);
            this.btnReset.TabIndex = 0;
            this.btnReset.Text = "🔄 Reset";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Cursor = Cursors.Hand;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            
            // btnImportSettings
            this.btnImportSettings.BackColor = System.Drawing.Color.FromArgb(155, 89, 182);
            this.btnImportSettings.FlatAppearance.BorderSize = 0;
            this.btnImportSettings.FlatStyle = FlatStyle.Flat;
            this.btnImportSettings.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnImportSettings.ForeColor = System.Drawing.Color.White;
            this.btnImportSettings.Location = new System.Drawing.Point(140, 15);
            this.btnImportSettings.Name = "btnImportSettings";
            this.btnImportSettings.Size = new System.Drawing.Size(120, 30);
            this.btnImportSettings.TabIndex = 1;
            this.btnImportSettings.Text = "📥 Import";
            this.btnImportSettings.UseVisualStyleBackColor = false;
            this.btnImportSettings.Cursor = Cursors.Hand;
            this.btnImportSettings.Click += new EventHandler(this.btnImportSettings_Click);
            
            // btnExportSettings
            this.btnExportSettings.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnExportSettings.FlatAppearance.BorderSize = 0;
            this.btnExportSettings.FlatStyle = FlatStyle.Flat;
            this.btnExportSettings.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnExportSettings.ForeColor = System.Drawing.Color.White;
            this.btnExportSettings.Location = new System.Drawing.Point(280, 15);
            this.btnExportSettings.Name = "btnExportSettings";
            this.btnExportSettings.Size = new System.Drawing.Size(120, 30);
            this.btnExportSettings.TabIndex = 2;
            this.btnExportSettings.Text = "📤 Export";
            this.btnExportSettings.UseVisualStyleBackColor = false;
            this.btnExportSettings.Cursor = Cursors.Hand;
            this.btnExportSettings.Click += new EventHandler(this.btnExportSettings_Click);
            
            // btnCancel
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(149, 165, 166);
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(580, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "❌ Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            
            // btnSave
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(690, 15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "✅ Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ROLADED POS - System Settings";
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.grpBusinessInfo.ResumeLayout(false);
            this.grpBusinessInfo.PerformLayout();
            this.grpTaxSettings.ResumeLayout(false);
            this.grpTaxSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTaxRate)).EndInit();
            this.tabPrinters.ResumeLayout(false);
            this.grpReceiptPrinter.ResumeLayout(false);
            this.grpReceiptPrinter.PerformLayout();
            this.grpKitchenPrinter.ResumeLayout(false);
            this.grpKitchenPrinter.PerformLayout();
            this.grpCashDrawer.ResumeLayout(false);
            this.grpCashDrawer.PerformLayout();
            this.tabBackup.ResumeLayout(false);
            this.grpBackupSettings.ResumeLayout(false);
            this.grpBackupSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBackupInterval)).EndInit();
            this.tabDisplay.ResumeLayout(false);
            this.grpDisplaySettings.ResumeLayout(false);
            this.grpDisplaySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numScreenTimeout)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
