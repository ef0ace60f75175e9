/*
 * Maintains the MenuCategories table. The grid lists every category by display order, then name,
 * and selecting a row copies it into the editor fields. selectedCategoryId decides whether Update
 * and Delete have a target. Add and Update share SaveCategory, which rejects empty names and
 * case-insensitive duplicates before writing on one connection. After each successful write the
 * grid reloads and btnNew_Click returns the editor to its blank add state.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Point_of_sale
{
    public class CategoryManagementForm : Form
    {
        private DataGridView dgvCategories = null!;
        private TextBox txtName = null!;
        private NumericUpDown numDisplayOrder = null!;
        private CheckBox chkActive = null!;
        /// <summary>
        /// Null means nothing is selected. It is set by the grid's selection handler and cleared by
        /// btnNew_Click.
        /// </summary>
        private int? selectedCategoryId;

        public CategoryManagementForm()
        {
            InitializeComponent();
            LoadCategories();
            // Called after the grid is filled so the editor starts blank, with no row selected, in
            // add mode.
            btnNew_Click(this, EventArgs.Empty);
        }

        private void LoadCategories()
        {
            try
            {
                // IsActive becomes the text Yes or No, and DisplayOrder is renamed Order. The
                // selection handler reads both aliases back, so renaming them here means changing
                // it too.
                dgvCategories.DataSource = DatabaseHelper.GetDataTable(@"SELECT Id, Name, DisplayOrder AS [Order],
                    CASE IsActive WHEN 1 THEN 'Yes' ELSE 'No' END AS Active FROM MenuCategories ORDER BY DisplayOrder, Name");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading categories: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvCategories_SelectionChanged(object sender, EventArgs e)
        {
            // Returns when the selection is cleared, for example by ClearSelection in
            // btnNew_Click, so the editor keeps the values just reset.
            if (dgvCategories.SelectedRows.Count == 0 || !(dgvCategories.SelectedRows[0].DataBoundItem is DataRowView row)) return;
            selectedCategoryId = Convert.ToInt32(row["Id"]);
            txtName.Text = row["Name"].ToString();
            // The stored order is loaded into a spinner limited to 0–1000 in InitializeComponent.
            numDisplayOrder.Value = Convert.ToDecimal(row["Order"]);
            chkActive.Checked = row["Active"].ToString() == "Yes";
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            selectedCategoryId = null;
            dgvCategories.ClearSelection();
            txtName.Clear();
            numDisplayOrder.Value = 0;
            chkActive.Checked = true;
        }

        /// <summary>Adds a category (id null) or saves the selected one; the name must be given and unique</summary>
        private void SaveCategory(int? id)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Category name is required.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // With id null, Id <> 0 excludes no row (assuming no category has Id 0). For
                    // an update it excludes the category's own row. Example: "Drinks" has Id 3.
                    // Adding "DRINKS" counts 1 and is refused, while updating Id 3 to "drinks"
                    // counts 0 and saves.
                    using (var check = new SQLiteCommand("SELECT COUNT(*) FROM MenuCategories WHERE Name = @Name COLLATE NOCASE AND Id <> @Id", conn))
                    {
                        check.Parameters.AddWithValue("@Name", name);
                        check.Parameters.AddWithValue("@Id", id ?? 0);
                        if (Convert.ToInt32(check.ExecuteScalar()) > 0)
                        {
                            MessageBox.Show($"The category '{name}' already exists.", "Duplicate Category", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    // @Id is bound for both statements but only the UPDATE uses it.
                    string sql = id.HasValue
                        ? "UPDATE MenuCategories SET Name = @Name, DisplayOrder = @DisplayOrder, IsActive = @IsActive WHERE Id = @Id"
                        : "INSERT INTO MenuCategories (Name, DisplayOrder, IsActive) VALUES (@Name, @DisplayOrder, @IsActive)";
                    using (var cmd = new SQLiteCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@Name", name);
                        // The spinner's decimal Value is cast to int before it is stored.
                        cmd.Parameters.AddWithValue("@DisplayOrder", (int)numDisplayOrder.Value);
                        cmd.Parameters.AddWithValue("@IsActive", chkActive.Checked ? 1 : 0);
                        cmd.Parameters.AddWithValue("@Id", id ?? 0);
                        cmd.ExecuteNonQuery();
                    }
                }
                // The grid is reloaded first and the editor then reset, so the saved row shows and
                // no row stays selected.
                LoadCategories();
                btnNew_Click(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving category: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Add ignores any selection, so with a row selected it creates a new category from the
        /// edited fields rather than changing the selected one.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) => SaveCategory(null);

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (!selectedCategoryId.HasValue)
            {
                MessageBox.Show("Please select a category to edit.", "No Category Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SaveCategory(selectedCategoryId);
        }

        /// <summary>
        /// Deletes by the stored id. The confirmation shows the name text box, which may have been
        /// edited since the row was selected.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!selectedCategoryId.HasValue)
            {
                MessageBox.Show("Please select a category to delete.", "No Category Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show($"Delete the category '{txtName.Text}'?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("DELETE FROM MenuCategories WHERE Id = @Id", conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", selectedCategoryId.Value);
                        cmd.ExecuteNonQuery();
                    }
                }
                LoadCategories();
                btnNew_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error deleting category: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            dgvCategories = FormStyle.Grid(20, 75, 360, 330, "Id");
            dgvCategories.SelectionChanged += dgvCategories_SelectionChanged;
            txtName = FormStyle.Input(new TextBox(), 500, 80, 200);
            numDisplayOrder = FormStyle.Input(new NumericUpDown { Minimum = 0, Maximum = 1000 }, 500, 120, 80);
            chkActive = FormStyle.Input(new CheckBox { Text = "Active", Checked = true }, 500, 160, 200);

            Controls.AddRange(new Control[] {
                dgvCategories,
                FormStyle.Label("Name:", 400, 83), txtName,
                FormStyle.Label("Display order:", 400, 123), numDisplayOrder,
                chkActive,
                FormStyle.Button("🧹 New", FormStyle.Grey, btnNew_Click, 400, 210, 145),
                FormStyle.Button("➕ Add", FormStyle.Green, btnAdd_Click, 555, 210, 145),
                FormStyle.Button("✏ Update", FormStyle.Blue, btnUpdate_Click, 400, 260, 145),
                FormStyle.Button("🗑 Delete", FormStyle.Red, btnDelete_Click, 555, 260, 145),
                FormStyle.Button("❌ Close", FormStyle.Grey, (s, e) => Close(), 555, 365, 145),
                FormStyle.Header("🗂 Categories") });
            FormStyle.Dialog(this, "Category Management", 720, 425);
        }
    }
}
