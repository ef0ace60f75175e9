/*
 * Lists the backups recorded in the BackupLog table and lets the user create, restore, delete or
 * export the selected one through BackupManager.Instance. Every action that changes backups ends
 * by calling LoadBackups, which rebuilds the grid from the table. SelectedBackup guards restore,
 * delete and export. BackupFile turns a log row into a full path by joining the current backup
 * folder with the recorded file name. A restore is followed by clearing the PromotionEngine cache
 * and reloading the receipt printer's business info.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Database backups through BackupManager: create, restore, delete and export
    /// </summary>
    public class BackupManagementForm : Form
    {
        private DataGridView dgvBackups = null!;
        private TextBox txtDescription = null!;
        private Label lblFolder = null!;

        public BackupManagementForm()
        {
            InitializeComponent();
            LoadBackups();
        }

        /// <summary>
        /// The sqlite_master check lets a database with no backups yet show an empty list instead
        /// of failing on a missing table. Rows are sorted newest date first, and a higher Id wins
        /// ties. A null FileSize becomes 0.
        /// </summary>
        private void LoadBackups()
        {
            var backups = new List<BackupInfo>();
            try
            {
                // BackupManager creates the BackupLog table with the first backup
                if (Convert.ToInt64(DatabaseHelper.GetDataTable("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = 'BackupLog'").Rows[0][0]) > 0)
                {
                    backups = DatabaseHelper.GetDataTable("SELECT * FROM BackupLog ORDER BY BackupDate DESC, Id DESC").Rows.Cast<DataRow>()
                        .Select(r => new BackupInfo
                        {
                            Id = Convert.ToInt32(r["Id"]),
                            BackupType = r["BackupType"].ToString(),
                            BackupDate = DateTime.Parse(r["BackupDate"].ToString()),
                            FileName = r["FileName"].ToString(),
                            Description = r["Description"].ToString(),
                            FileSize = r["FileSize"] == DBNull.Value ? 0 : Convert.ToInt32(r["FileSize"]),
                            Status = r["Status"].ToString()
                        }).ToList();
                }
                lblFolder.Text = "Folder: " + BackupManager.Instance.GetBackupPath();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading backups: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The binding sits outside the try, so a failed load still replaces the grid contents
            // with the empty list instead of leaving stale rows.
            dgvBackups.DataSource = backups;
        }

        /// <summary>
        /// Warns and returns null when no row is current or the row has an empty FileName. With an
        /// empty name, BackupFile would resolve to the backup folder itself.
        /// </summary>
        private BackupInfo SelectedBackup()
        {
            if (dgvBackups.CurrentRow?.DataBoundItem is BackupInfo backup && backup.FileName.Length > 0) return backup;
            MessageBox.Show("Please select a backup.", "No Backup Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
        }

        private string BackupFile(BackupInfo backup) => Path.Combine(BackupManager.Instance.GetBackupPath(), backup.FileName);

        /// <summary>
        /// A blank or whitespace description falls back to "Manual Backup". The list reloads and
        /// the text box clears whether or not the backup succeeded.
        /// </summary>
        private async void btnCreate_Click(object sender, EventArgs e)
        {
            string description = txtDescription.Text.Trim().Length > 0 ? txtDescription.Text.Trim() : "Manual Backup";
            // Disabling the whole form during the await stops a second click, or a restore or
            // delete, from starting while the backup runs.
            Enabled = false;
            bool created = await BackupManager.Instance.CreateBackupAsync(description);
            Enabled = true;
            txtDescription.Clear();
            LoadBackups();
            if (created)
                MessageBox.Show("Backup created successfully!", "Backup", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("The backup failed. Check the backup folder in Settings.", "Backup Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            var backup = SelectedBackup();
            if (backup == null) return;
            // The prompt shows the backup's date to the minute so the user can see how much later
            // data the restore replaces.
            if (MessageBox.Show($"Restore the backup of {backup.BackupDate:yyyy-MM-dd HH:mm}?\n\nEverything recorded after it will be lost.",
                "Confirm Restore", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                // If RestoreBackup throws, the cache clear, business-info reload and list refresh
                // are all skipped and only the error text is shown.
                BackupManager.Instance.RestoreBackup(BackupFile(backup));
                PromotionEngine.ClearCache();
                ReceiptPrinter.Instance.LoadBusinessInfo();
                LoadBackups();
                MessageBox.Show("The database was restored.", "Restore Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Restore Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var backup = SelectedBackup();
            if (backup == null) return;
            if (MessageBox.Show($"Delete the backup {backup.FileName}?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                // The file is removed before its log row. If the file deletion throws, the
                // BackupLog entry stays and the list is unchanged.
                BackupManager.Instance.DeleteBackup(BackupFile(backup));
                DatabaseHelper.ExecuteNonQuery("DELETE FROM BackupLog WHERE Id = " + backup.Id);
                LoadBackups();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            var backup = SelectedBackup();
            if (backup == null) return;
            // The save dialog proposes the backup's own file name. Cancelling returns before
            // anything is copied.
            using (var dialog = new SaveFileDialog { FileName = backup.FileName, Filter = "Backup files|*.bak|All files|*.*" })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                try
                {
                    BackupManager.Instance.ExportBackup(BackupFile(backup), dialog.FileName);
                    MessageBox.Show("Backup exported to " + dialog.FileName, "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Controls are positioned by absolute coordinates below the 60-pixel header.
        /// FormStyle.Dialog then sets the 900 by 600 client area those coordinates assume.
        /// </summary>
        private void InitializeComponent()
        {
            dgvBackups = FormStyle.Grid(20, 115, 860, 380);
            txtDescription = FormStyle.Input(new TextBox(), 120, 75, 400);
            lblFolder = FormStyle.Label("", 20, 510, 9F);

            Controls.AddRange(new Control[] {
                FormStyle.Label("Description:", 20, 78), txtDescription,
                FormStyle.Button("💾 Create Backup", FormStyle.Green, btnCreate_Click, 530, 70, 170, 32),
                dgvBackups, lblFolder,
                FormStyle.Button("♻ Restore", FormStyle.Orange, btnRestore_Click, 20, 540),
                FormStyle.Button("🗑 Delete", FormStyle.Red, btnDelete_Click, 180, 540),
                FormStyle.Button("📤 Export", FormStyle.Blue, btnExport_Click, 340, 540),
                FormStyle.Button("❌ Close", FormStyle.Grey, (s, e) => Close(), 730, 540),
                FormStyle.Header("💾 Backups") });
            FormStyle.Dialog(this, "Backup Management", 900, 600);
        }
    }
}
