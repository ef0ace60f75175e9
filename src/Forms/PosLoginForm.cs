/*
 * Signs a user in against the Users table and opens their first window. That window is the admin
 * dashboard for the Admin role, and otherwise whatever AdminDashboardForm.OpenPointOfSale returns,
 * which can be null. The click handler checks the stored password hash, refuses inactive accounts,
 * stamps LastLogin and records the user in UserSession before any window is built. The login form
 * then hides instead of closing, and the opened window's closing ends the application. Closing the
 * login itself also ends it, unless an Application.Exit call is what closed it.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Login: an admin gets the dashboard, anyone else the sale screen (after opening a shift)
    /// </summary>
    public class PosLoginForm : Form
    {
        private TextBox txtUsername = null!;
        private TextBox txtPassword = null!;
        private Button btnLogin = null!;

        public PosLoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A username that is blank after trimming, or an empty password, stops here before the
        /// database is opened. The password is checked untrimmed, exactly as typed.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            string username = txtUsername.Text.Trim();
            if (username.Length == 0 || txtPassword.Text.Length == 0)
            {
                MessageBox.Show("Please enter your username and password.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                int userId;
                string fullName, role;
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("SELECT UserId, FullName, Role, IsActive, PasswordHash FROM Users WHERE Username = @Username", conn))
                    {
                        cmd.Parameters.AddWithValue("@Username", username);
                        using (var reader = cmd.ExecuteReader())
                        {
                            // The || short-circuits, so VerifyPassword runs only when a row was
                            // read. An unknown username and a wrong password end in the same
                            // message.
                            if (!reader.Read() || !UserSession.VerifyPassword(txtPassword.Text, reader["PasswordHash"].ToString()))
                            {
                                MessageBox.Show("Invalid username or password.", "Login Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtPassword.Clear();
                                return;
                            }
                            // The password is verified before the active flag is read, so the
                            // inactive-account message appears only after a correct password.
                            if (Convert.ToInt32(reader["IsActive"]) != 1)
                            {
                                MessageBox.Show("This account is inactive. Please contact the administrator.", "Login Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            userId = Convert.ToInt32(reader["UserId"]);
                            fullName = reader["FullName"].ToString();
                            role = reader["Role"].ToString();
                        }
                    }

                    // This reuses the open connection after the reader's using block has disposed
                    // the reader. LastLogin is written as local time text in 24-hour "yyyy-MM-dd
                    // HH:mm:ss" form.
                    using (var cmd = new SQLiteCommand("UPDATE Users SET LastLogin = @Now WHERE UserId = @UserId", conn))
                    {
                        cmd.Parameters.AddWithValue("@Now", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.Parameters.AddWithValue("@UserId", userId);
                        cmd.ExecuteNonQuery();
                    }
                }

                // The session is set before either window is constructed. It is undone just below
                // when no window comes back.
                UserSession.Login(userId, username, fullName, role);
                Form opened = role == "Admin" ? new AdminDashboardForm() : AdminDashboardForm.OpenPointOfSale();
                if (opened == null)
                {
                    UserSession.Logout(); // no shift opened: back to the login
                    return;
                }

                // the login waits hidden; closing the window it opened ends the program
                opened.FormClosed += (s, args) => Application.Exit();
                // The password box is emptied before the form hides, so the hidden login does not
                // hold the typed password.
                txtPassword.Clear();
                Hide();
                opened.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Login error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closing the login directly ends the program. A close caused by Application.Exit, such as
        /// the one wired to the opened window's FormClosed, is skipped so that Exit is not called a
        /// second time.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (e.CloseReason != CloseReason.ApplicationExitCall) Application.Exit();
        }

        /// <summary>
        /// AcceptButton makes Enter in either text box run the login handler.
        /// </summary>
        private void InitializeComponent()
        {
            txtUsername = FormStyle.Input(new TextBox(), 40, 110, 320);
            txtPassword = FormStyle.Input(new TextBox { UseSystemPasswordChar = true }, 40, 175, 320);
            btnLogin = FormStyle.Button("🔑 Login", FormStyle.Blue, btnLogin_Click, 40, 230, 320, 45);

            Controls.AddRange(new Control[] {
                FormStyle.Label("Username", 40, 85), txtUsername,
                FormStyle.Label("Password", 40, 150), txtPassword,
                btnLogin, FormStyle.Header("🛒 DORVADEX POS") });
            AcceptButton = btnLogin;
            FormStyle.Dialog(this, "DORVADEX POS - Login", 400, 310);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = true;
        }
    }
}
