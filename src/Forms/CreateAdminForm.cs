/*
 * Creates the first administrator account. It checks that username, full name and password are
 * filled and that the two password boxes match. It then inserts one Users row with role Admin,
 * IsActive 1 and the UserSession.HashPassword result instead of the plain password. On success it
 * hides itself and shows PosLoginForm. On failure it shows the error and stays open for another
 * try.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// First run: creates the administrator account, then opens the login
    /// </summary>
    public class CreateAdminForm : Form
    {
        private TextBox txtUsername = null!;
        private TextBox txtFullName = null!;
        private TextBox txtPassword = null!;
        private TextBox txtConfirmPassword = null!;
        private Button btnCreate = null!;

        public CreateAdminForm()
        {
            InitializeComponent();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            string username = txtUsername.Text.Trim();
            // Username and full name are trimmed before the check, but the password is not, so
            // spaces in it count and a password of only spaces passes.
            if (username.Length == 0 || txtFullName.Text.Trim().Length == 0 || txtPassword.Text.Length == 0)
            {
                MessageBox.Show("Please fill in all the fields.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtPassword.Text != txtConfirmPassword.Text)
            {
                MessageBox.Show("The passwords do not match.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Only the confirmation box is cleared, so the user retypes just that field.
                txtConfirmPassword.Clear();
                return;
            }

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(@"INSERT INTO Users (Username, PasswordHash, FullName, Role, IsActive, CreatedAt) 
                                   VALUES (@Username, @PasswordHash, @FullName, 'Admin', 1, @CreatedAt)", conn))
                    {
                        cmd.Parameters.AddWithValue("@Username", username);
                        cmd.Parameters.AddWithValue("@PasswordHash", UserSession.HashPassword(txtPassword.Text));
                        cmd.Parameters.AddWithValue("@FullName", txtFullName.Text.Trim());
                        // CreatedAt is local time as text in yyyy-MM-dd HH:mm:ss, the format
                        // InventoryManagementForm also writes.
                        cmd.Parameters.AddWithValue("@CreatedAt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.ExecuteNonQuery();
                    }
                }

                MessageBox.Show("Administrator account created. Please log in.", "Welcome", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form is hidden rather than closed, and the login window is shown non-modally
                // alongside it.
                Hide();
                new PosLoginForm().Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error creating the administrator: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            txtUsername = FormStyle.Input(new TextBox(), 190, 85, 250);
            txtFullName = FormStyle.Input(new TextBox(), 190, 125, 250);
            txtPassword = FormStyle.Input(new TextBox { UseSystemPasswordChar = true }, 190, 165, 250);
            txtConfirmPassword = FormStyle.Input(new TextBox { UseSystemPasswordChar = true }, 190, 205, 250);
            btnCreate = FormStyle.Button("✔ Create Administrator", FormStyle.Green, btnCreate_Click, 190, 255, 250, 45);

            Controls.AddRange(new Control[] {
                FormStyle.Label("Username:", 30, 88), txtUsername,
                FormStyle.Label("Full name:", 30, 128), txtFullName,
                FormStyle.Label("Password:", 30, 168), txtPassword,
                FormStyle.Label("Confirm password:", 30, 208), txtConfirmPassword,
                btnCreate, FormStyle.Header("👑 Create Administrator") });
            AcceptButton = btnCreate;
            FormStyle.Dialog(this, "DORVADEX POS - First Run", 470, 325);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
