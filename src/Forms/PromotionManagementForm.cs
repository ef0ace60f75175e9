/*
 * Edits promotions. The left grid lists every promotion, the fields on the right hold the selected
 * promotion's header, and two in-memory lists hold its conditions and rewards, each bound to its
 * own grid. Selecting a row loads the header from Promotions and refills both lists from
 * PromotionConditions and PromotionRewards; the add and remove buttons change only the lists. Save
 * writes the header (an update when a promotion is selected, an insert otherwise), then deletes
 * that promotion's stored details and inserts the lists again, all in one transaction. Save and
 * delete both clear PromotionEngine's cache, reload the grid and reset the form to a blank new
 * promotion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Promotions with their conditions and rewards, stored as PromotionEngine reads them.
    /// The admin dashboard opens it as a dialog.
    /// </summary>
    public class PromotionManagementForm : Form
    {
        private DataGridView dgvPromotions = null!;
        private TextBox txtName = null!;
        private ComboBox cmbType = null!;
        private CheckBox chkStartDate = null!;
        private DateTimePicker dtpStartDate = null!;
        private CheckBox chkEndDate = null!;
        private DateTimePicker dtpEndDate = null!;
        private TextBox txtStartTime = null!;
        private TextBox txtEndTime = null!;
        private NumericUpDown numPriority = null!;
        private CheckBox chkActive = null!;
        private CheckBox chkCanStack = null!;
        private DataGridView dgvConditions = null!;
        private ComboBox cmbConditionType = null!;
        private ComboBox cmbOperator = null!;
        private ComboBox cmbConditionValue = null!;
        private DataGridView dgvRewards = null!;
        private ComboBox cmbRewardType = null!;
        private TextBox txtRewardValue = null!;
        private ComboBox cmbAppliesTo = null!;
        private ComboBox cmbRewardProduct = null!;

        /// <summary>
        /// Bound to dgvConditions in InitializeComponent, so Add, Remove and Clear show in the grid
        /// at once. Its contents are unsaved until Save writes the whole list.
        /// </summary>
        private readonly BindingList<PromotionCondition> conditions = new BindingList<PromotionCondition>();
        /// <summary>
        /// Bound to dgvRewards the same way. Save writes its entries as rows of PromotionRewards.
        /// </summary>
        private readonly BindingList<PromotionReward> rewards = new BindingList<PromotionReward>();
        /// <summary>
        /// Filled once by LoadChoices. Product conditions and Item rewards pick from these, and
        /// each stores the chosen product's Id.
        /// </summary>
        private List<Product> products = new List<Product>();
        /// <summary>
        /// Category names offered to Category conditions. A condition stores the name text itself,
        /// not an Id.
        /// </summary>
        private List<string> categories = new List<string>();
        /// <summary>
        /// Keeps each menu category's Id alongside its Name, because a Category reward stores the
        /// Id as its TargetId.
        /// </summary>
        private DataTable menuCategories = new DataTable();
        /// <summary>
        /// Null means the fields describe a new promotion, and Save then inserts; otherwise Save
        /// updates this Id. Selecting a row sets it, and New, a successful save and a delete clear
        /// it.
        /// </summary>
        private int? selectedPromotionId;

        /// <summary>
        /// InitializeComponent must run first, because the loaders bind to its controls.
        /// btnNew_Click runs last, so the form opens on a blank promotion even if binding the grid
        /// selected a row.
        /// </summary>
        public PromotionManagementForm()
        {
            InitializeComponent();
            LoadChoices();
            LoadPromotions();
            btnNew_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// The UNION merges menu category names with any non-empty Category text on products,
        /// removes duplicates and sorts by that single column.
        /// </summary>
        private void LoadChoices()
        {
            products = DatabaseHelper.GetDataTable("SELECT Id, Name FROM Products ORDER BY Name").Rows.Cast<DataRow>()
                .Select(r => new Product { Id = Convert.ToInt32(r["Id"]), Name = r["Name"].ToString() }).ToList();
            categories = DatabaseHelper.GetDataTable(@"SELECT Name FROM MenuCategories UNION 
                SELECT Category FROM Products WHERE IFNULL(Category, '') <> '' ORDER BY 1").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
            menuCategories = DatabaseHelper.GetDataTable("SELECT Id, Name FROM MenuCategories ORDER BY DisplayOrder, Name");
            // List selects the first "Applies to" item before InitializeComponent attaches this
            // handler, so the handler never ran. It is called here once the choice lists exist.
            cmbAppliesTo_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// For "Total" the box still lists products, but btnAddReward_Click ignores it and stores
        /// no target.
        /// </summary>
        private void cmbAppliesTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // the box beside it names the reward's target: a menu category, or else a product
            cmbRewardProduct.DataSource = cmbAppliesTo.SelectedItem?.ToString() == "Category" ? (object)menuCategories : products.ToList();
            cmbRewardProduct.DisplayMember = "Name";
        }

        /// <summary>
        /// Dates are cut to their first ten characters (the yyyy-MM-dd part), and the flags are
        /// shown as Yes/No. Rows are ordered by highest priority first, then by name. On error the
        /// grid keeps whatever it showed before.
        /// </summary>
        private void LoadPromotions()
        {
            try
            {
                dgvPromotions.DataSource = DatabaseHelper.GetDataTable(@"SELECT Id, Name, Type, substr(StartDate, 1, 10) AS [From], substr(EndDate, 1, 10) AS [To],
                    StartTime AS [Start], EndTime AS [End], Priority, CASE IsActive WHEN 1 THEN 'Yes' ELSE 'No' END AS Active,
                    CASE CanStack WHEN 1 THEN 'Yes' ELSE 'No' END AS Stacks FROM Promotions ORDER BY Priority DESC, Name");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading promotions: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns when nothing is selected or the row is not bound to a DataRowView. The full row
        /// is then read again by Id instead of from the grid's formatted columns.
        /// </summary>
        private void dgvPromotions_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvPromotions.SelectedRows.Count == 0 || !(dgvPromotions.SelectedRows[0].DataBoundItem is DataRowView view)) return;
            selectedPromotionId = Convert.ToInt32(view["Id"]);
            using (var conn = DatabaseHelper.GetConnection())
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("SELECT * FROM Promotions WHERE Id = @Id", conn))
                {
                    cmd.Parameters.AddWithValue("@Id", selectedPromotionId.Value);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (!reader.Read()) return;
                        txtName.Text = reader["Name"].ToString();
                        cmbType.SelectedItem = reader["Type"].ToString();
                        // When a date is NULL its box is unchecked and the picker keeps its
                        // previous value.
                        chkStartDate.Checked = reader["StartDate"] != DBNull.Value;
                        if (chkStartDate.Checked) dtpStartDate.Value = DateTime.Parse(reader["StartDate"].ToString(), CultureInfo.InvariantCulture);
                        chkEndDate.Checked = reader["EndDate"] != DBNull.Value;
                        // Save stores an end date as that day's last second, so .Date brings it
                        // back to the picked day. Saving again adds one day and subtracts a
                        // second, which lands on the same moment.
                        if (chkEndDate.Checked) dtpEndDate.Value = DateTime.Parse(reader["EndDate"].ToString(), CultureInfo.InvariantCulture).Date;
                        txtStartTime.Text = reader["StartTime"].ToString();
                        txtEndTime.Text = reader["EndTime"].ToString();
                        numPriority.Value = Convert.ToDecimal(reader["Priority"]);
                        chkActive.Checked = Convert.ToInt32(reader["IsActive"]) == 1;
                        chkCanStack.Checked = Convert.ToInt32(reader["CanStack"]) == 1;
                    }
                }

                // Both lists are replaced from the database, so any unsaved additions or removals
                // for the previous selection are dropped.
                conditions.Clear();
                foreach (DataRow row in DatabaseHelper.GetDataTable("SELECT * FROM PromotionConditions WHERE PromotionId = @Id", ("@Id", selectedPromotionId.Value)).Rows)
                    conditions.Add(new PromotionCondition { ConditionType = row["ConditionType"].ToString(), Operator = row["Operator"].ToString(), Value = row["Value"].ToString() });
                rewards.Clear();
                // A NULL TargetId becomes null. This is the case for rewards that apply to the
                // total.
                foreach (DataRow row in DatabaseHelper.GetDataTable("SELECT * FROM PromotionRewards WHERE PromotionId = @Id", ("@Id", selectedPromotionId.Value)).Rows)
                    rewards.Add(new PromotionReward
                    {
                        RewardType = row["RewardType"].ToString(),
                        Value = Convert.ToDecimal(row["Value"]),
                        AppliesTo = row["AppliesTo"].ToString(),
                        TargetId = row["TargetId"] == DBNull.Value ? null : (int?)Convert.ToInt32(row["TargetId"])
                    });
            }
        }

        /// <summary>
        /// Resets every field to a new promotion's defaults: no dates, no times, priority 0,
        /// active, not stackable, and no conditions or rewards. Clearing the grid selection leaves
        /// SelectionChanged nothing to load.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            selectedPromotionId = null;
            dgvPromotions.ClearSelection();
            txtName.Clear();
            cmbType.SelectedIndex = 0;
            chkStartDate.Checked = chkEndDate.Checked = false;
            dtpStartDate.Value = dtpEndDate.Value = DateTime.Today;
            txtStartTime.Clear();
            txtEndTime.Clear();
            numPriority.Value = 0;
            chkActive.Checked = true;
            chkCanStack.Checked = false;
            conditions.Clear();
            rewards.Clear();
        }

        /// <summary>
        /// DataSource is set to null before Items.Clear, because WinForms refuses changes to Items
        /// while a DataSource is bound. Product offers Product objects shown by name, Category
        /// offers the name strings, and Quantity or Total leave an empty box for a typed number.
        /// </summary>
        private void cmbConditionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string type = cmbConditionType.SelectedItem?.ToString();
            cmbConditionValue.DataSource = null;
            cmbConditionValue.Items.Clear();
            cmbConditionValue.Text = "";
            if (type == "Product")
            {
                cmbConditionValue.DataSource = products.ToList();
                cmbConditionValue.DisplayMember = "Name";
            }
            else if (type == "Category")
            {
                cmbConditionValue.Items.AddRange(categories.ToArray());
            }
            // Category and Product conditions are matches: the engine ignores the operator
            cmbOperator.Enabled = type == "Quantity" || type == "Total";
            // A disabled operator box still saves its value, so it is pinned to "=" for match-type
            // conditions.
            if (!cmbOperator.Enabled) cmbOperator.SelectedItem = "=";
        }

        /// <summary>
        /// What gets stored depends on the type. Product stores the Id as text, so a product with
        /// Id 7 becomes "7". Category stores the trimmed text. Quantity and Total must parse as an
        /// invariant-culture number, but the text is stored as typed: "1,000" passes, because
        /// NumberStyles.Number allows thousands separators, and is saved as "1,000".
        /// </summary>
        private void btnAddCondition_Click(object sender, EventArgs e)
        {
            string type = cmbConditionType.SelectedItem?.ToString() ?? "";
            string value = cmbConditionValue.Text.Trim();
            if (type == "Product")
                value = (cmbConditionValue.SelectedItem as Product)?.Id.ToString() ?? "";
            else if (type != "Category" && !decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out _))
                value = "";
            if (value.Length == 0)
            {
                MessageBox.Show(type == "Product" ? "Please choose the product." : type == "Category" ? "Please enter the category." : "Please enter a number.",
                    "Invalid Condition", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            conditions.Add(new PromotionCondition { ConditionType = type, Operator = cmbOperator.SelectedItem?.ToString() ?? "=", Value = value });
        }

        /// <summary>
        /// A FreeItem skips the number check and keeps a value of 0. Other reward types need a
        /// number of 0 or more. An Item target must be a selected Product, and a Category target
        /// must be a selected menu-category row. For example, Percent with value 10 on a category
        /// row with Id 2 gives TargetId 2, while Total gives a null TargetId.
        /// </summary>
        private void btnAddReward_Click(object sender, EventArgs e)
        {
            string type = cmbRewardType.SelectedItem?.ToString() ?? "Percent";
            // a free item is the item's unit price off, so it always applies to an item
            string appliesTo = type == "FreeItem" ? "Item" : cmbAppliesTo.SelectedItem?.ToString() ?? "Total";
            decimal value = 0;
            string error = null;
            if (type != "FreeItem" && (!decimal.TryParse(txtRewardValue.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) || value < 0))
                error = "Please enter the reward's value (a number of at least 0).";
            else if (appliesTo == "Item" && !(cmbRewardProduct.SelectedItem is Product))
                error = "Please choose the product the reward applies to.";
            else if (appliesTo == "Category" && !(cmbRewardProduct.SelectedItem is DataRowView))
                error = "Please choose the category the reward applies to.";
            if (error != null)
            {
                MessageBox.Show(error, "Invalid Reward", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            rewards.Add(new PromotionReward
            {
                RewardType = type,
                Value = value,
                AppliesTo = appliesTo,
                TargetId = appliesTo == "Item" ? (cmbRewardProduct.SelectedItem as Product)?.Id
                    : appliesTo == "Category" ? Convert.ToInt32(((DataRowView)cmbRewardProduct.SelectedItem)["Id"]) : (int?)null
            });
        }

        /// <summary>
        /// Removes the item under the grid's current row when it is a T. With no current row,
        /// nothing changes.
        /// </summary>
        private static void RemoveSelected<T>(DataGridView grid, BindingList<T> list)
        {
            if (grid.CurrentRow?.DataBoundItem is T item) list.Remove(item);
        }

        /// <summary>
        /// Empty text means no time limit. Otherwise the text must be exactly two-digit 24-hour
        /// time: "08:30" passes, while "8:30" and "24:00" fail.
        /// </summary>
        private static bool IsTime(string text) =>
            text.Length == 0 || DateTime.TryParseExact(text, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);

        /// <summary>
        /// Only the name and the two time formats are validated. A promotion can be saved with no
        /// conditions or rewards.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string error = string.IsNullOrWhiteSpace(txtName.Text) ? "Promotion name is required."
                : !IsTime(txtStartTime.Text.Trim()) || !IsTime(txtEndTime.Text.Trim()) ? "Start and end times are written HH:mm, for example 08:30." : null;
            if (error != null)
            {
                MessageBox.Show(error, "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var transaction = conn.BeginTransaction())
                    {
                        // Both statements end in a SELECT, so ExecuteScalar reads the promotion's
                        // id whether the header was updated (the @Id parameter) or inserted
                        // (last_insert_rowid()).
                        string sql = selectedPromotionId.HasValue
                            ? @"UPDATE Promotions SET Name = @Name, Type = @Type, StartDate = @StartDate, EndDate = @EndDate, StartTime = @StartTime,
                                EndTime = @EndTime, Priority = @Priority, IsActive = @IsActive, CanStack = @CanStack WHERE Id = @Id; SELECT @Id"
                            : @"INSERT INTO Promotions (Name, Type, StartDate, EndDate, StartTime, EndTime, Priority, IsActive, CanStack)
                                VALUES (@Name, @Type, @StartDate, @EndDate, @StartTime, @EndTime, @Priority, @IsActive, @CanStack); SELECT last_insert_rowid()";
                        long id;
                        using (var cmd = new SQLiteCommand(sql, conn, transaction))
                        {
                            cmd.Parameters.AddWithValue("@Name", txtName.Text.Trim());
                            cmd.Parameters.AddWithValue("@Type", cmbType.SelectedItem?.ToString() ?? "Percentage");
                            // the engine compares the moment, so the end date counts up to the day's last second
                            cmd.Parameters.AddWithValue("@StartDate", chkStartDate.Checked ? dtpStartDate.Value.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : (object)DBNull.Value);
                            // For example, an end date picked as the 10th is saved as the 10th at
                            // 23:59:59.
                            cmd.Parameters.AddWithValue("@EndDate", chkEndDate.Checked ? dtpEndDate.Value.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : (object)DBNull.Value);
                            cmd.Parameters.AddWithValue("@StartTime", txtStartTime.Text.Trim().Length > 0 ? txtStartTime.Text.Trim() : (object)DBNull.Value);
                            cmd.Parameters.AddWithValue("@EndTime", txtEndTime.Text.Trim().Length > 0 ? txtEndTime.Text.Trim() : (object)DBNull.Value);
                            cmd.Parameters.AddWithValue("@Priority", (int)numPriority.Value);
                            cmd.Parameters.AddWithValue("@IsActive", chkActive.Checked ? 1 : 0);
                            cmd.Parameters.AddWithValue("@CanStack", chkCanStack.Checked ? 1 : 0);
                            // @Id is bound in both cases, but only the UPDATE text refers to it.
                            cmd.Parameters.AddWithValue("@Id", selectedPromotionId ?? 0);
                            id = Convert.ToInt64(cmd.ExecuteScalar());
                        }

                        // Details are replaced wholesale. If anything throws before Commit, the
                        // transaction is disposed uncommitted and none of the header or detail
                        // changes are kept.
                        DeleteDetails(conn, transaction, id);
                        foreach (var condition in conditions)
                            Execute(conn, transaction, "INSERT INTO PromotionConditions (PromotionId, ConditionType, Operator, Value) VALUES (@Id, @A, @B, @C)",
                                id, condition.ConditionType, condition.Operator, condition.Value);
                        foreach (var reward in rewards)
                            Execute(conn, transaction, "INSERT INTO PromotionRewards (PromotionId, RewardType, Value, AppliesTo, TargetId) VALUES (@Id, @A, @B, @C, @D)",
                                id, reward.RewardType, reward.Value, reward.AppliesTo, (object)reward.TargetId ?? DBNull.Value);
                        transaction.Commit();
                    }
                }

                // Runs only after a successful commit, so PromotionEngine rebuilds its cached
                // promotions from the saved rows.
                PromotionEngine.ClearCache();
                LoadPromotions();
                btnNew_Click(sender, e);
                MessageBox.Show("Promotion saved successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving promotion: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void Execute(SQLiteConnection conn, SQLiteTransaction transaction, string sql, long id, params object[] values)
        {
            using (var cmd = new SQLiteCommand(sql, conn, transaction))
            {
                cmd.Parameters.AddWithValue("@Id", id);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@" + (char)('A' + i), values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Shared by save and delete. Both use it inside their own transaction, before touching the
        /// header row.
        /// </summary>
        private static void DeleteDetails(SQLiteConnection conn, SQLiteTransaction transaction, long id)
        {
            Execute(conn, transaction, "DELETE FROM PromotionConditions WHERE PromotionId = @Id", id);
            Execute(conn, transaction, "DELETE FROM PromotionRewards WHERE PromotionId = @Id", id);
        }

        /// <summary>
        /// Details are removed before the header, inside one transaction, so either all three
        /// deletes are kept or none are.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!selectedPromotionId.HasValue)
            {
                MessageBox.Show("Please select a promotion to delete.", "No Promotion Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show($"Delete the promotion '{txtName.Text}'?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var transaction = conn.BeginTransaction())
                    {
                        DeleteDetails(conn, transaction, selectedPromotionId.Value);
                        Execute(conn, transaction, "DELETE FROM Promotions WHERE Id = @Id", selectedPromotionId.Value);
                        transaction.Commit();
                    }
                }
                PromotionEngine.ClearCache();
                LoadPromotions();
                btnNew_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error deleting promotion: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// DropDownList limits the box to the given items. Selecting the first item means
        /// SelectedItem starts out non-null.
        /// </summary>
        private static ComboBox List(int x, int y, int width, params string[] items)
        {
            var combo = FormStyle.Input(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, x, y, width);
            combo.Items.AddRange(items);
            if (items.Length > 0) combo.SelectedIndex = 0;
            return combo;
        }

        /// <summary>
        /// Each change handler is attached after List has selected the first item, so neither
        /// handler runs during construction. The condition value box starts empty with the operator
        /// enabled, which matches the first type, Quantity.
        /// </summary>
        private void InitializeComponent()
        {
            dgvPromotions = FormStyle.Grid(20, 75, 420, 545, "Id");
            dgvPromotions.SelectionChanged += dgvPromotions_SelectionChanged;
            txtName = FormStyle.Input(new TextBox(), 560, 75, 260);
            cmbType = List(560, 110, 160, "Percentage", "Fixed", "BXGY", "Combo");
            chkStartDate = FormStyle.Input(new CheckBox { Text = "From" }, 460, 145, 90);
            dtpStartDate = FormStyle.Input(new DateTimePicker { Format = DateTimePickerFormat.Short }, 560, 145, 130);
            chkEndDate = FormStyle.Input(new CheckBox { Text = "To" }, 700, 145, 50);
            dtpEndDate = FormStyle.Input(new DateTimePicker { Format = DateTimePickerFormat.Short }, 750, 145, 130);
            txtStartTime = FormStyle.Input(new TextBox(), 560, 180, 70);
            txtEndTime = FormStyle.Input(new TextBox(), 700, 180, 70);
            numPriority = FormStyle.Input(new NumericUpDown { Minimum = 0, Maximum = 1000 }, 560, 215, 70);
            chkActive = FormStyle.Input(new CheckBox { Text = "Active" }, 660, 215, 90);
            chkCanStack = FormStyle.Input(new CheckBox { Text = "Can stack" }, 760, 215, 120);

            dgvConditions = FormStyle.Grid(460, 275, 420, 90, "Id");
            dgvConditions.DataSource = conditions;
            cmbConditionType = List(460, 370, 110, "Quantity", "Total", "Category", "Product");
            cmbOperator = List(575, 370, 55, "=", ">", ">=", "<", "<=");
            cmbConditionValue = FormStyle.Input(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown }, 635, 370, 125);
            cmbConditionType.SelectedIndexChanged += cmbConditionType_SelectedIndexChanged;

            dgvRewards = FormStyle.Grid(460, 440, 420, 90, "Id", "TargetCategory");
            dgvRewards.DataSource = rewards;
            cmbRewardType = List(460, 535, 95, "Percent", "Amount", "FreeItem");
            txtRewardValue = FormStyle.Input(new TextBox(), 560, 535, 55);
            cmbAppliesTo = List(620, 535, 85, "Total", "Category", "Item");
            cmbAppliesTo.SelectedIndexChanged += cmbAppliesTo_SelectedIndexChanged;
            cmbRewardProduct = FormStyle.Input(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 710, 535, 100);

            Controls.AddRange(new Control[] {
                dgvPromotions,
                FormStyle.Label("Name:", 460, 78), txtName,
                FormStyle.Label("Type:", 460, 113), cmbType,
                chkStartDate, dtpStartDate, chkEndDate, dtpEndDate,
                FormStyle.Label("Time from:", 460, 183), txtStartTime, FormStyle.Label("to:", 650, 183), txtEndTime,
                FormStyle.Label("Priority:", 460, 218), numPriority, chkActive, chkCanStack,
                FormStyle.Label("Conditions (all must hold)", 460, 252, 10F), dgvConditions, cmbConditionType, cmbOperator, cmbConditionValue,
                FormStyle.Button("➕", FormStyle.Green, btnAddCondition_Click, 765, 368, 55, 30),
                FormStyle.Button("➖", FormStyle.Red, (s, e) => RemoveSelected(dgvConditions, conditions), 825, 368, 55, 30),
                FormStyle.Label("Rewards", 460, 417, 10F), dgvRewards, cmbRewardType, txtRewardValue, cmbAppliesTo, cmbRewardProduct,
                FormStyle.Button("➕", FormStyle.Green, btnAddReward_Click, 815, 533, 30, 30),
                FormStyle.Button("➖", FormStyle.Red, (s, e) => RemoveSelected(dgvRewards, rewards), 850, 533, 30, 30),
                FormStyle.Button("🧹 New", FormStyle.Grey, btnNew_Click, 460, 580, 135),
                FormStyle.Button("💾 Save", FormStyle.Green, btnSave_Click, 602, 580, 135),
                FormStyle.Button("🗑 Delete", FormStyle.Red, btnDelete_Click, 745, 580, 135),
                FormStyle.Header("🏷 Promotions") });
            FormStyle.Dialog(this, "Promotion Management", 900, 640);
        }
    }
}
