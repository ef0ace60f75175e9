/*
 * Lists user accounts and edits them in a side panel that works in two modes. Selecting a grid row
 * loads that user into the fields, locks the username and sets selectedUserId, which Update
 * requires. New clears selectedUserId and the fields so that Add can be used. Add checks that the
 * username is free and inserts a hashed password; Update rewrites the selected user's details and
 * replaces the password only when one is typed. After either succeeds, the grid is reloaded and
 * the panel returns to new-user mode.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Point_of_sale
{
    public class UsersManagementForm : Form
    {
        private DataGridView dgvUsers = null!;
        private TextBox txtUsername = null!;
        private TextBox txtFullName = null!;
        private TextBox txtPhone = null!;
        private ComboBox cmbRole = null!;
        private CheckBox chkActive = null!;
        private TextBox txtPassword = null!;
        /// <summary>
        /// Holds the id of the user loaded from the grid, or null while the panel is in new-user
        /// mode; Update refuses to run while it is null.
        /// </summary>
        private int? selectedUserId;

        public UsersManagementForm()
        {
            InitializeComponent();
            LoadUsers();
            // Puts the panel into new-user mode, with the default role and Active ticked.
            btnNew_Click(this, EventArgs.Empty);
        }

        private void LoadUsers()
        {
            try
            {
                // Active is turned into the text Yes or No here, and the selection handler
                // compares against "Yes", so the two must change together.
                dgvUsers.DataSource = DatabaseHelper.GetDataTable(@"SELECT UserId, Username, FullName AS [Full Name], Phone, Role,
                    CASE IsActive WHEN 1 THEN 'Yes' ELSE 'No' END AS Active, LastLogin AS [Last Login] FROM Users ORDER BY Username");
                // Binding a new table may select a row; clearing the selection keeps the panel
                // from being filled with that user after a reload.
                dgvUsers.ClearSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading users: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvUsers_SelectionChanged(object sender, EventArgs e)
        {
            // An empty selection, such as the one ClearSelection produces, returns here and leaves
            // the fields as they are.
            if (dgvUsers.SelectedRows.Count == 0 || !(dgvUsers.SelectedRows[0].DataBoundItem is DataRowView row)) return;
            selectedUserId = Convert.ToInt32(row["UserId"]);
            txtUsername.Text = row["Username"].ToString();
            // The username is the key for the duplicate check, and Update never changes it, so it
            // is locked while an existing user is loaded.
            txtUsername.ReadOnly = true;
            txtFullName.Text = row["Full Name"].ToString();
            txtPhone.Text = row["Phone"].ToString();
            cmbRole.SelectedItem = row["Role"].ToString();
            chkActive.Checked = row["Active"].ToString() == "Yes";
            // The password box is emptied so that Update keeps the stored password unless a new
            // one is typed.
            txtPassword.Clear();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            selectedUserId = null;
            dgvUsers.ClearSelection();
            txtUsername.ReadOnly = false;
            txtUsername.Clear();
            txtFullName.Clear();
            txtPhone.Clear();
            txtPassword.Clear();
            // Cashier is the default role for a new user, and Add and Update also fall back to it
            // when no role is chosen.
            cmbRole.SelectedItem = "Cashier";
            chkActive.Checked = true;
            txtUsername.Focus();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string username = txtUsername.Text.Trim();
            // The username is trimmed but the password is checked as typed, so a password made
            // only of spaces passes.
            if (username.Length == 0 || txtPassword.Text.Length == 0)
            {
                MessageBox.Show("Username and password are required.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var check = new SQLiteCommand("SELECT COUNT(*) FROM Users WHERE Username = @Username", conn))
                    {
                        check.Parameters.AddWithValue("@Username", username);
                        // A taken username stops here before anything is written, and the fields
                        // stay as typed for correction.
                        if (Convert.ToInt32(check.ExecuteScalar()) > 0)
                        {
                            MessageBox.Show($"The username '{username}' is already taken.", "Duplicate Username", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    using (var cmd = new SQLiteCommand(@"INSERT INTO Users (Username, PasswordHash, FullName, Phone, Role, IsActive, CreatedAt) 
                                   VALUES (@Username, @PasswordHash, @FullName, @Phone, @Role, @IsActive, @CreatedAt)", conn))
                    {
                        cmd.Parameters.AddWithValue("@Username", username);
                        // The typed password goes through UserSession.HashPassword, and only that
                        // result is written.
                        cmd.Parameters.AddWithValue("@PasswordHash", UserSession.HashPassword(txtPassword.Text));
                        cmd.Parameters.AddWithValue("@FullName", txtFullName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Phone", txtPhone.Text.Trim());
                        cmd.Parameters.AddWithValue("@Role", cmbRole.SelectedItem?.ToString() ?? "Cashier");
                        cmd.Parameters.AddWithValue("@IsActive", chkActive.Checked ? 1 : 0);
                        cmd.Parameters.AddWithValue("@CreatedAt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.ExecuteNonQuery();
                    }
                }

                LoadUsers();
                // Reloading and resetting before the message means the grid already shows the new
                // user when the confirmation appears.
                btnNew_Click(sender, e);
                MessageBox.Show("User added successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error adding user: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (!selectedUserId.HasValue)
            {
                MessageBox.Show("Please select a user to edit.", "No User Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // The SET clause names PasswordHash only when a password is typed, so an empty box
                // keeps the stored hash. The hash parameter is bound on both paths but used only
                // when the clause names it.
                string sql = "UPDATE Users SET FullName = @FullName, Phone = @Phone, Role = @Role, IsActive = @IsActive" +
                             (txtPassword.Text.Length > 0 ? ", PasswordHash = @PasswordHash" : "") + " WHERE UserId = @UserId";
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@FullName", txtFullName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Phone", txtPhone.Text.Trim());
                        cmd.Parameters.AddWithValue("@Role", cmbRole.SelectedItem?.ToString() ?? "Cashier");
                        cmd.Parameters.AddWithValue("@IsActive", chkActive.Checked ? 1 : 0);
                        cmd.Parameters.AddWithValue("@PasswordHash", UserSession.HashPassword(txtPassword.Text));
                        cmd.Parameters.AddWithValue("@UserId", selectedUserId.Value);
                        cmd.ExecuteNonQuery();
                    }
                }

                LoadUsers();
                btnNew_Click(sender, e);
                MessageBox.Show("User updated successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error updating user: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            dgvUsers = FormStyle.Grid(20, 75, 560, 400, "UserId");
            dgvUsers.SelectionChanged += dgvUsers_SelectionChanged;
            txtUsername = FormStyle.Input(new TextBox(), 700, 80, 220);
            txtFullName = FormStyle.Input(new TextBox(), 700, 120, 220);
            txtPhone = FormStyle.Input(new TextBox(), 700, 160, 220);
            cmbRole = FormStyle.Input(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 700, 200, 220);
            cmbRole.Items.AddRange(new object[] { "Admin", "Cashier" });
            cmbRole.SelectedItem = "Cashier";
            chkActive = FormStyle.Input(new CheckBox { Text = "Active", Checked = true }, 700, 240, 220);
            txtPassword = FormStyle.Input(new TextBox { UseSystemPasswordChar = true }, 700, 280, 220);

            Controls.AddRange(new Control[] {
                dgvUsers,
                FormStyle.Label("Username:", 600, 83), txtUsername,
                FormStyle.Label("Full name:", 600, 123), txtFullName,
                FormStyle.Label("Phone:", 600, 163), txtPhone,
                FormStyle.Label("Role:", 600, 203), cmbRole,
                chkActive,
                FormStyle.Label("Password:", 600, 283), txtPassword,
                FormStyle.Label("(leave empty to keep the password)", 700, 312, 8F),
                FormStyle.Button("🧹 New", FormStyle.Grey, btnNew_Click, 600, 345, 155),
                FormStyle.Button("➕ Add User", FormStyle.Green, btnAdd_Click, 765, 345, 155),
                FormStyle.Button("✏ Update", FormStyle.Blue, btnUpdate_Click, 600, 395, 155),
                FormStyle.Button("❌ Close", FormStyle.Grey, (s, e) => Close(), 765, 435, 155),
                FormStyle.Header("👥 Users") });
            FormStyle.Dialog(this, "User Management", 940, 495);
        }
    }
}
