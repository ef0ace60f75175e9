/*
 * Backs up and restores the application's SQLite database file by copying it to and from a backup
 * folder, and records each backup attempt in a BackupLog table. The backup folder, whether backups
 * are on, and the interval in hours are read from rows of the Settings table, with fallbacks when
 * a row is missing or unreadable. Backup and restore both call DatabaseHelper.CloseAllConnections
 * and pause before touching the file, so the copy is taken while open connections are closed. A
 * Windows Forms timer, started by StartAutoBackup, re-reads the settings on each tick and runs an
 * automatic backup when enabled.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Point_of_sale
{
    /// <summary>
    /// Holds the details of one backup; its property names match columns of the BackupLog table
    /// created in LogBackupToDatabase.
    /// </summary>
    public class BackupInfo
    {
        public int Id { get; set; }
        public string BackupType { get; set; } = "";
        public DateTime BackupDate { get; set; }
        public string FileName { get; set; } = "";
        public string Description { get; set; } = "";
        public int FileSize { get; set; }
        public string Status { get; set; } = "";
    }

    public class BackupManager
    {
        private static BackupManager instance;
        /// <summary>
        /// Created on first access and then reused, so all callers share one auto-backup timer.
        /// </summary>
        public static BackupManager Instance => instance ?? (instance = new BackupManager());

        private string GetDatabasePath()
        {
            return DatabaseHelper.DbFile;
        }

        public string GetBackupPath()
        {
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(@"SELECT SettingValue FROM Settings WHERE SettingKey='BackupPath'", conn))
                    {
                        var result = cmd.ExecuteScalar();
                        // A missing row or an empty value falls through to the default folder, as
                        // does any exception, such as a missing Settings table.
                        if (result != null && !string.IsNullOrEmpty(result.ToString()))
                            return result.ToString() ?? "";
                    }
                }
            }
            catch { }

            string defaultPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                "RALDAVAN_POS",
                "Backups");

            // Called on every fallback so the returned folder is guaranteed to exist.
            Directory.CreateDirectory(defaultPath);
            return defaultPath;
        }

        public async Task<bool> CreateBackupAsync(string description = "Manual Backup", string backupType = "Manual")
        {
            try
            {
                string databasePath = GetDatabasePath();
                string backupPath = GetBackupPath();
                // The name carries local time to the second, so two backups in the same second get
                // the same name and the later copy replaces the earlier one because overwrite is
                // true.
                string timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                string backupFileName = $"RALDAVAN_POS_Backup_{timestamp}.bak";
                string backupFilePath = Path.Combine(backupPath, backupFileName);

                Directory.CreateDirectory(backupPath);

                await Task.Run(() =>
                {
                    // The copy runs off the calling thread; connections are closed and a
                    // half-second pause is taken before copying.
                    DatabaseHelper.CloseAllConnections();
                    Thread.Sleep(500);
                    File.Copy(databasePath, backupFilePath, true);
                });

                // Logged only after the copy succeeded, so the logger can read the new file's
                // size.
                LogBackupToDatabase(backupFileName, description, backupType, true);
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged with an empty file name (size 0) and reported by the return
                // value instead of an exception.
                LogBackupToDatabase("", description, backupType, false, ex.Message);
                return false;
            }
        }

        public bool RestoreBackup(string backupFilePath)
        {
            try
            {
                string databasePath = GetDatabasePath();

                if (!File.Exists(backupFilePath))
                    throw new FileNotFoundException("Backup file not found.");

                // The current database is kept as a .temp copy so it can be put back if the
                // restore fails.
                string tempPath = databasePath + ".temp";
                if (File.Exists(databasePath))
                    File.Copy(databasePath, tempPath, true);

                try
                {
                    DatabaseHelper.CloseAllConnections();
                    Thread.Sleep(500);
                    // From here on, any failure, including a failed integrity check, is caught
                    // below and the .temp copy is copied back before the exception is rethrown.
                    File.Copy(backupFilePath, databasePath, true);
                    if (!TestDatabaseIntegrity(databasePath))
                        throw new Exception("Restored database is corrupted.");
                    // The .temp copy is removed only after the restored file passed the check.
                    if (File.Exists(tempPath))
                        File.Delete(tempPath);
                    return true;
                }
                catch
                {
                    // If no database existed before the restore, there is no .temp copy and the
                    // restored file is left in place.
                    if (File.Exists(tempPath))
                    {
                        File.Copy(tempPath, databasePath, true);
                        File.Delete(tempPath);
                    }
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the missing-file case, reaches the caller as a plain
                // Exception whose message starts with this prefix.
                throw new Exception("Database restore failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the file on its own connection rather than through DatabaseHelper, and counts true
        /// only when the open and a query on sqlite_master succeed; the count itself is not used.
        /// </summary>
        private bool TestDatabaseIntegrity(string databasePath)
        {
            try
            {
                using (var conn = new SQLiteConnection($"Data Source={databasePath};Version=3;"))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("SELECT count(*) FROM sqlite_master WHERE type='table'", conn))
                    {
                        cmd.ExecuteScalar();
                    }
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        private void LogBackupToDatabase(string fileName, string description,
            string backupType, bool success, string errorMessage = null)
        {
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();

                    // Runs on every call so logging works even before the table exists.
                    using (var cmd = new SQLiteCommand(@"
                        CREATE TABLE IF NOT EXISTS BackupLog (
                            Id INTEGER PRIMARY KEY AUTOINCREMENT,
                            FileName TEXT,
                            BackupDate TEXT NOT NULL,
                            BackupType TEXT NOT NULL,
                            Description TEXT,
                            FileSize INTEGER,
                            Status TEXT NOT NULL,
                            ErrorMessage TEXT,
                            CreatedBy TEXT
                        )", conn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new SQLiteCommand(@"
                        INSERT INTO BackupLog (FileName, BackupDate, BackupType, Description, FileSize, Status, ErrorMessage, CreatedBy)
                        VALUES (@FileName, @BackupDate, @BackupType, @Description, @FileSize, @Status, @ErrorMessage, @CreatedBy)", conn))
                    {
                        cmd.Parameters.AddWithValue("@FileName", fileName);
                        cmd.Parameters.AddWithValue("@BackupDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.Parameters.AddWithValue("@BackupType", backupType);
                        cmd.Parameters.AddWithValue("@Description", description);

                        long fileSize = 0;
                        if (!string.IsNullOrEmpty(fileName) && File.Exists(Path.Combine(GetBackupPath(), fileName)))
                        {
                            var fileInfo = new FileInfo(Path.Combine(GetBackupPath(), fileName));
                            // Whole KiB by integer division; for example, 1,500,000 bytes is
                            // stored as 1464 and anything under 1024 bytes as 0.
                            fileSize = fileInfo.Length / 1024;
                        }

                        cmd.Parameters.AddWithValue("@FileSize", fileSize);
                        cmd.Parameters.AddWithValue("@Status", success ? "Completed" : "Failed");
                        // A null error message, as on success, is stored as SQL NULL.
                        cmd.Parameters.AddWithValue("@ErrorMessage", errorMessage ?? (object)DBNull.Value);
                        cmd.Parameters.AddWithValue("@CreatedBy", UserSession.GetDisplayName());

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception) { }
        }

        public void DeleteBackup(string backupFilePath)
        {
            try
            {
                // A path that does not exist is silently ignored.
                if (File.Exists(backupFilePath))
                    File.Delete(backupFilePath);
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to delete backup file: " + ex.Message);
            }
        }

        public void ExportBackup(string sourcePath, string destinationPath)
        {
            try
            {
                if (File.Exists(sourcePath))
                    File.Copy(sourcePath, destinationPath, true);
                else
                    throw new FileNotFoundException("Source backup file not found.");
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to export backup: " + ex.Message);
            }
        }

        public bool IsBackupEnabled()
        {
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(@"SELECT SettingValue FROM Settings WHERE SettingKey='BackupEnabled'", conn))
                    {
                        var result = cmd.ExecuteScalar();
                        // Enabled only for a stored value of "1" or "True" in any letter case; a
                        // missing row or any error means disabled.
                        return result?.ToString() == "1" || string.Equals(result?.ToString(), "True", StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            catch { return false; }
        }

        private System.Windows.Forms.Timer autoBackupTimer;

        /// <summary>
        /// Started with the program: an automatic backup every GetBackupInterval() hours while backups are enabled
        /// </summary>
        public void StartAutoBackup()
        {
            autoBackupTimer?.Dispose();
            // Hours are turned into milliseconds; the default of 24 gives 86,400,000. Any earlier
            // timer is disposed first so repeated calls leave only one timer running.
            autoBackupTimer = new System.Windows.Forms.Timer { Interval = GetBackupInterval() * 3600000 };
            autoBackupTimer.Tick += AutoBackupTimer_Tick;
            autoBackupTimer.Start();
        }

        private async void AutoBackupTimer_Tick(object sender, EventArgs e)
        {
            // The interval is re-read on every tick, so a changed setting takes effect from the
            // next period; disabling backups skips the work but keeps the timer running.
            autoBackupTimer.Interval = GetBackupInterval() * 3600000;
            if (IsBackupEnabled())
                await CreateBackupAsync("Automatic Backup", "Automatic");
        }

        public int GetBackupInterval()
        {
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(@"SELECT SettingValue FROM Settings WHERE SettingKey='BackupInterval'", conn))
                    {
                        var result = cmd.ExecuteScalar();
                        // The parsed value is returned as stored, with no range check.
                        if (result != null && int.TryParse(result.ToString(), out int interval))
                            return interval;
                    }
                }
            }
            catch { }
            // Used when the row is missing, its value is not an integer, or reading fails.
            return 24;
        }
    }
}
