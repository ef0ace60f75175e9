/*
 * Starts the point-of-sale app. It sets visual styles and the invariant culture, prepares the
 * database and automatic backups, then opens the login form if an Admin user row exists and the
 * admin-creation form otherwise. Any startup exception is written to a file in the data directory
 * where possible and shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace Point_of_sale
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                // These two calls must come before any window is created, because
                // SetCompatibleTextRenderingDefault throws once a window exists.
                Application.SetCompatibleTextRenderingDefault(false);
                // Use invariant culture for number and date formatting
                Application.CurrentCulture = CultureInfo.InvariantCulture;

                // Initialize Database First
                DatabaseHelper.InitializeDatabase();

                BackupManager.Instance.StartAutoBackup();

                // Check if admin exists
                if (AdminExists())
                {
                    // Show Login Form
                    Application.Run(new PosLoginForm());
                }
                else
                {
                    // Show Create Admin Form
                    Application.Run(new CreateAdminForm());
                }
            }
            catch (Exception ex)
            {
                string errorMsg = $"Application failed to start: {ex.Message}\n\nStack Trace:\n{ex.StackTrace}";
                
                // Try to log to a file so the user can check it
                try
                {
                    string logPath = System.IO.Path.Combine(DatabaseHelper.DataDirectory, "startup_error.txt");
                    // Writing the log is best effort: the directory is created if absent, and any
                    // failure here is swallowed so the message box below still appears.
                    if (!System.IO.Directory.Exists(DatabaseHelper.DataDirectory)) System.IO.Directory.CreateDirectory(DatabaseHelper.DataDirectory);
                    System.IO.File.WriteAllText(logPath, errorMsg);
                }
                catch { }

                MessageBox.Show(errorMsg, "Startup Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static bool AdminExists()
        {
            using (var conn = DatabaseHelper.GetConnection())
            {
                conn.Open();
                // Check for any user with Role='Admin'
                using (var cmd = new System.Data.SQLite.SQLiteCommand("SELECT COUNT(*) FROM Users WHERE Role='Admin'", conn))
                {
                    // SQLite returns COUNT(*) as a 64-bit integer, hence the cast to long; one or
                    // more Admin rows leads to the login form.
                    return (long)cmd.ExecuteScalar() > 0;
                }
            }
        }
    }
}
