using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Point_of_sale.Tests
{
    /// <summary>
    /// A fresh data folder (XDG_CONFIG_HOME) with an initialized database for each test
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        protected readonly string Home;

        protected DatabaseTest()
        {
            Home = Path.Combine(Path.GetTempPath(), "pos-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            // Set before InitializeDatabase so the database is created in this test's own folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            UserSession.Logout();
            PromotionEngine.ClearCache();
            DatabaseHelper.InitializeDatabase();
        }

        protected static T Shown<T>(T form) where T : Form
        {
            // Show and one pass of the message loop let the form's Load handlers run before the
            // test drives it.
            form.Show();
            Application.DoEvents();
            return form;
        }

        protected static void Sql(string sql) => DatabaseHelper.ExecuteNonQuery(sql);

        protected static object Scalar(string sql)
        {
            var table = DatabaseHelper.GetDataTable(sql);
            // Null when no row comes back; Count turns that null into 0.
            return table.Rows.Count == 0 ? null : table.Rows[0][0];
        }

        protected static long Count(string sql) => Convert.ToInt64(Scalar(sql));

        public virtual void Dispose()
        {
            // Pooled connections keep the database file open; releasing them lets the folder be
            // deleted.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try { Directory.Delete(Home, true); } catch { }
        }
    }

    /// <summary>
    /// Drives forms: private members, and answers to the modal windows (MessageBoxes, dialogs) a call opens
    /// </summary>
    public static class Ui
    {
        public static T Get<T>(object target, string name)
        {
            var type = target.GetType();
            // GetField does not return private fields declared on a base class, so each base type
            // is searched in turn.
            while (type != null)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(target);
                type = type.BaseType;
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static object Call(object target, string method, params object[] args)
        {
            var info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (info == null) throw new MissingMethodException(target.GetType().Name, method);
            // The reflection wrapper is removed so a test sees the handler's own exception.
            try { return info.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>
        /// Handlers are called with a null sender and empty event args.
        /// </summary>
        public static void Click(object form, string handler) => Call(form, handler, null, EventArgs.Empty);

        /// <summary>Clicks a control that has no PerformClick (a panel, a picture)</summary>
        public static void ClickControl(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        public static void Fill(Form form, params (string Field, string Text)[] fields)
        {
            foreach (var (field, text) in fields)
                Get<Control>(form, field).Text = text;
        }

        /// <summary>The program's own start, Program.Main</summary>
        public static void RunProgram() =>
            typeof(DatabaseHelper).Assembly.GetType("Point_of_sale.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

        /// <summary>Makes the grid row whose column holds the value the current, selected row</summary>
        public static void Select(DataGridView grid, string column, object value)
        {
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[column].Value?.ToString(), value.ToString()));
            // The current cell has to be a visible cell; the row's first visible cell is used.
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            // Other selected rows are cleared so only the chosen row counts as selected.
            grid.ClearSelection();
            row.Selected = true;
        }

        /// <summary>Runs the message loop until the condition holds (for async handlers)</summary>
        public static void PumpUntil(Func<bool> done, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException("The condition did not come true");
                // Lets posted callbacks and timer ticks run while waiting; throws once the time
                // runs out.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>An answer that closes the window with this result</summary>
        public static Action<Form> Reply(DialogResult result) => f => f.DialogResult = result;

        /// <summary>
        /// Runs the action; each window it opens gets the next answer (OK once they run out).
        /// Returns the captions of the windows in the order they opened.
        /// </summary>
        public static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            var captions = new List<string>();
            var queue = new Queue<Action<Form>>(answers);
            // Forms open before the action are never taken for windows it opened.
            var handled = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception failure = null;
            // A WinForms timer ticks on the UI thread, so it still fires inside the modal loop the
            // action is blocked in.
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                // The newest visible form not yet answered is the window to answer.
                var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !handled.Contains(f));
                if (top == null) return;
                handled.Add(top);
                captions.Add(top.Text);
                var answer = queue.Count > 0 ? queue.Dequeue() : Reply(DialogResult.OK);
                // posted, so that a window the answer opens is answered too; a failed answer closes the window
                top.BeginInvoke(new Action(() =>
                {
                    try { answer(top); }
                    catch (Exception ex) { failure = failure ?? ex; top.DialogResult = DialogResult.Cancel; }
                }));
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null) throw new Exception("An answer failed: " + failure.Message, failure);
            return captions;
        }
    }
}
