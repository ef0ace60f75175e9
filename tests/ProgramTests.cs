/*
 * Runs Program.Main through Ui.RunProgram, answering each window in turn with a callback or a
 * reply and checking the captions of the windows shown. AddUser seeds users with hashed passwords,
 * and LogIn builds a callback that fills and submits the login form. The tests cover creating the
 * first administrator, a cashier's round trip through opening a shift, the sale screen and closing
 * the shift, the restaurant screen chosen by BusinessType, and the ways a login is refused.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    /// <summary>
    /// The program from its own start: Program.Main with its windows answered as a user would
    /// </summary>
    public class ProgramTests : DatabaseTest
    {
        /// <summary>
        /// Values are interpolated straight into the SQL, so they must contain no single quote; the
        /// full name is the username followed by " full".
        /// </summary>
        private static void AddUser(string username, string password, string role, bool active = true) =>
            Sql($"INSERT INTO Users (Username, PasswordHash, FullName, Role, IsActive) VALUES ('{username}', '{UserSession.HashPassword(password)}', '{username} full', '{role}', {(active ? 1 : 0)})");

        /// <summary>
        /// Returns a callback instead of acting, so it can be handed to Ui.Answer for a login
        /// window or invoked directly on one.
        /// </summary>
        private static Action<Form> LogIn(string username, string password) => login =>
        {
            Ui.Fill(login, ("txtUsername", username), ("txtPassword", password));
            Ui.Click(login, "btnLogin_Click");
        };

        [Fact]
        public void FirstRun_CreatesTheAdministratorThenLogsInToTheDashboard()
        {
            Type dashboard = null;
            // Answers are matched to windows in order: the first-run form, the mismatch error, the
            // welcome box, the login form, then the dashboard.
            var captions = Ui.Answer(Ui.RunProgram,
                create =>
                {
                    Ui.Fill(create, ("txtUsername", "grace"), ("txtFullName", "Grace Mulenga"), ("txtPassword", "Lusaka#1"), ("txtConfirmPassword", "Lusaka#2"));
                    // The confirmation differs from the password, so this click raises the
                    // Validation Error box that the first Reply answers.
                    Ui.Click(create, "btnCreate_Click");
                    Ui.Fill(create, ("txtConfirmPassword", "Lusaka#1"));
                    Ui.Click(create, "btnCreate_Click");
                },
                Ui.Reply(DialogResult.OK), Ui.Reply(DialogResult.OK),
                LogIn("grace", "Lusaka#1"),
                opened => { dashboard = opened.GetType(); opened.Close(); });

            Assert.Equal(new[] { "DORVADEX POS - First Run", "Validation Error", "Welcome", "DORVADEX POS - Login", "DORVADEX POS - Admin Dashboard" }, captions);
            Assert.Equal(typeof(AdminDashboardForm), dashboard);
            var admin = DatabaseHelper.GetDataTable("SELECT * FROM Users").Rows[0];
            Assert.Equal("Admin", admin["Role"]);
            Assert.True(UserSession.VerifyPassword("Lusaka#1", admin["PasswordHash"].ToString()));
            // LastLogin begins with today's date in yyyy-MM-dd form.
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), admin["LastLogin"].ToString());
        }

        [Fact]
        public void CashierLogin_OpensAShiftAndTheSaleScreenAndLogoutClosesTheShift()
        {
            AddUser("admin", "x", "Admin");
            AddUser("mary", "kwacha", "Cashier");

            // After Logout is answered Yes, the close-shift form and a Shift Closed box follow,
            // and the program returns to the login form; the last callback closes it to end the
            // run.
            var captions = Ui.Answer(Ui.RunProgram,
                LogIn("mary", "kwacha"),
                shift => { Ui.Fill(shift, ("txtOpeningBalance", "150")); Ui.Click(shift, "btnOpen_Click"); },
                screen => Ui.Click(screen, "btnLogout_Click"),
                Ui.Reply(DialogResult.Yes),
                close => { Ui.Fill(close, ("txtActualCash", "145")); Ui.Click(close, "btnCloseShift_Click"); },
                Ui.Reply(DialogResult.OK),
                login => login.Close());

            Assert.Equal(new[] { "DORVADEX POS - Login", "Open Shift", "DORVADEX POS - Cashier Dashboard", "Logout", "Close Shift", "Shift Closed", "DORVADEX POS - Login" }, captions);
            var shift = DatabaseHelper.GetDataTable("SELECT * FROM Shifts").Rows[0];
            Assert.Equal("Closed", shift["Status"]);
            Assert.Equal(150m, Convert.ToDecimal(shift["OpeningBalance"]));
            Assert.Equal(145m, Convert.ToDecimal(shift["ActualCash"]));
            // Opening at 150 and counting 145 gives 145 - 150 = -5.
            Assert.Equal(-5m, Convert.ToDecimal(shift["Difference"]));

            // a restaurant, and the shift form cancelled the first time
            Sql("INSERT INTO Settings VALUES ('BusinessType', 'Restaurant')");
            captions = Ui.Answer(Ui.RunProgram,
                login => { LogIn("mary", "kwacha")(login); LogIn("mary", "kwacha")(login); },
                Ui.Reply(DialogResult.Cancel), shift2 => { Ui.Fill(shift2, ("txtOpeningBalance", "0")); Ui.Click(shift2, "btnOpen_Click"); },
                screen => screen.Close());
            // With BusinessType Restaurant, the cashier lands on the restaurant screen instead of
            // the cashier dashboard.
            Assert.Equal(new[] { "DORVADEX POS - Login", "Open Shift", "Open Shift", "DORVADEX POS - Restaurant" }, captions);
        }

        [Fact]
        public void Login_RefusesEmptyFieldsWrongPasswordsUnknownAndInactiveUsers()
        {
            AddUser("mary", "kwacha", "Cashier");
            AddUser("john", "ngwee", "Cashier", active: false);
            // a password stored before salted hashes: SHA-256 of "chipata" in hex
            Sql("INSERT INTO Users (Username, PasswordHash, FullName, Role, IsActive) VALUES ('ruth', 'af8989782dd4bb2855913de4c324dbad61b90e9d43eee865dc37e1b0c7194b34', 'Ruth', 'Cashier', 1)");
            var login = new PosLoginForm();
            // An empty username or password gives a Login box; a wrong password, an unknown user
            // and an inactive user each give Login Failed.
            foreach (var (username, password, caption) in new[] { ("", "", "Login"), ("mary", "", "Login"), ("mary", "wrong", "Login Failed"),
                                                                  ("peter", "kwacha", "Login Failed"), ("john", "ngwee", "Login Failed") })
            {
                Ui.Fill(login, ("txtUsername", username), ("txtPassword", password));
                Assert.Equal(new[] { caption }, Ui.Answer(() => Ui.Click(login, "btnLogin_Click")));
            }
            // None of the refused attempts logs in or stamps LastLogin.
            Assert.False(UserSession.IsLoggedIn);
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM Users WHERE LastLogin IS NOT NULL"));
            Ui.Fill(login, ("txtUsername", "ruth"), ("txtPassword", "chipata"));
            // The older stored hash still verifies, so the login succeeds, opens the shift form
            // (cancelled here) and stamps LastLogin.
            Assert.Equal(new[] { "Open Shift" }, Ui.Answer(() => Ui.Click(login, "btnLogin_Click"), Ui.Reply(DialogResult.Cancel)));
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM Users WHERE Username = 'ruth' AND LastLogin IS NOT NULL"));
        }
    }
}
