using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Point_of_sale
{
    public class ProductManagementForm : Form
    {
        private TextBox txtSearch = null!;
        private DataGridView dgvProducts = null!;
        private TextBox txtName = null!;
        private TextBox txtBarcode = null!;
        private ComboBox cmbCategory = null!;
        private TextBox txtPrice = null!;
        private TextBox txtCostPrice = null!;
        private TextBox txtTaxRate = null!;
        private NumericUpDown numStock = null!;
        private TextBox txtDescription = null!;
        private TextBox txtComponents = null!;
        private PictureBox picProduct = null!;
        private int? selectedProductId;
        private string imageName = "";

        public static string ImageFolder => Path.Combine(DatabaseHelper.DataDirectory, "ProductImages");

        public ProductManagementForm()
        {
            InitializeComponent();
            LoadCategories();
            LoadProducts();
            // Starts in the empty "new product" state and drops any row the grid bound as
            // selected.
            btnNew_Click(this, EventArgs.Empty);
        }

        private void LoadCategories()
        {
            cmbCategory.Items.Clear();
            foreach (DataRow row in DatabaseHelper.GetDataTable("SELECT Name FROM MenuCategories ORDER BY DisplayOrder, Name").Rows)
                cmbCategory.Items.Add(row["Name"].ToString());
        }

        private void LoadProducts()
        {
            try
            {
                // Runs on every keystroke. An empty search becomes "%%" and lists every product. A
                // % or _ typed by the user acts as a LIKE wildcard.
                dgvProducts.DataSource = DatabaseHelper.GetDataTable(@"SELECT Id, Name, Barcode, Category, Price, CostPrice, TaxRate, Stock, Description, Components, ImageName
                    FROM Products WHERE Name LIKE @Search OR Barcode LIKE @Search ORDER BY Name", ("@Search", "%" + txtSearch.Text.Trim() + "%"));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading products: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e) => LoadProducts();

        private void dgvProducts_SelectionChanged(object sender, EventArgs e)
        {
            // Selection events also fire while the grid rebinds, when there may be no row or no
            // bound item yet.
            if (dgvProducts.SelectedRows.Count == 0 || !(dgvProducts.SelectedRows[0].DataBoundItem is DataRowView row)) return;
            selectedProductId = Convert.ToInt32(row["Id"]);
            txtName.Text = row["Name"].ToString();
            txtBarcode.Text = row["Barcode"].ToString();
            cmbCategory.Text = row["Category"].ToString();
            // Written in invariant culture with two decimals, so ReadProduct's invariant parse
            // reads it back unchanged: 12.5 is shown as "12.50".
            txtPrice.Text = Convert.ToDecimal(row["Price"]).ToString("0.00", CultureInfo.InvariantCulture);
            txtCostPrice.Text = row["CostPrice"] == DBNull.Value ? "0.00" : Convert.ToDecimal(row["CostPrice"]).ToString("0.00", CultureInfo.InvariantCulture);
            txtTaxRate.Text = row["TaxRate"] == DBNull.Value ? "0" : Convert.ToDecimal(row["TaxRate"]).ToString(CultureInfo.InvariantCulture);
            // Clamped to the box's range of -100000 to 1000000 so that setting Value cannot throw.
            // A stock of 2000000 is shown as 1000000, and that is the value the next Update
            // writes.
            numStock.Value = Math.Max(numStock.Minimum, Math.Min(numStock.Maximum, Convert.ToDecimal(row["Stock"])));
            txtDescription.Text = row["Description"].ToString();
            txtComponents.Text = row["Components"].ToString();
            ShowPicture(row["ImageName"].ToString());
        }

        private void ShowPicture(string name)
        {
            // An empty name means "no picture". It is kept in imageName so the next save stores
            // it.
            imageName = name ?? "";
            // The old image is disposed before it is replaced.
            picProduct.Image?.Dispose();
            picProduct.Image = null;
            string path = Path.Combine(ImageFolder, imageName);
            if (imageName.Length > 0 && File.Exists(path))
            {
                // the picture reads its stream for as long as it lives, so the stream stays open with it
                picProduct.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // With no selected id, Update and Delete refuse to act.
            selectedProductId = null;
            dgvProducts.ClearSelection();
            foreach (var box in new[] { txtName, txtBarcode, txtDescription, txtComponents })
                box.Clear();
            cmbCategory.Text = "";
            txtPrice.Text = "0.00";
            txtCostPrice.Text = "0.00";
            txtTaxRate.Text = "0";
            numStock.Value = 0;
            ShowPicture("");
        }

        /// <summary>Reads the fields into a product, or says what is wrong and returns null</summary>
        private Product ReadProduct()
        {
            // Uses invariant culture with NumberStyles.Number, so a comma is a thousands
            // separator: "1,250.5" is 1250.5. Negative numbers fail.
            bool Amount(TextBox box, out decimal value) =>
                decimal.TryParse(box.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) && value >= 0;

            string error = null;
            decimal price = 0, cost = 0, tax = 0;
            // The checks run in order, and only the first failure is reported.
            if (string.IsNullOrWhiteSpace(txtName.Text)) error = "Product name is required.";
            else if (!Amount(txtPrice, out price)) error = "Price must be a number of at least 0.";
            else if (!Amount(txtCostPrice, out cost)) error = "Cost price must be a number of at least 0.";
            else if (!Amount(txtTaxRate, out tax)) error = "Tax rate must be a number of at least 0.";
            if (error != null)
            {
                MessageBox.Show(error, "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            return new Product
            {
                Id = selectedProductId ?? 0,
                Name = txtName.Text.Trim(),
                Barcode = txtBarcode.Text.Trim(),
                Category = cmbCategory.Text.Trim(),
                Price = price,
                CostPrice = cost,
                TaxRate = tax,
                Stock = (int)numStock.Value,
                Description = txtDescription.Text.Trim(),
                Components = txtComponents.Text.Trim(),
                ImageName = imageName
            };
        }

        private void btnAdd_Click(object sender, EventArgs e) => SaveProduct(DatabaseHelper.AddProduct, "added");

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (!selectedProductId.HasValue)
            {
                MessageBox.Show("Please select a product to edit.", "No Product Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SaveProduct(DatabaseHelper.UpdateProduct, "updated");
        }

        /// <summary>
        /// The product list is reloaded and the fields reset only after the save succeeds. On an
        /// error the typed values stay for correction.
        /// </summary>
        private void SaveProduct(Action<Product> save, string done)
        {
            var product = ReadProduct();
            if (product == null) return;
            try
            {
                save(product);
                LoadProducts();
                btnNew_Click(this, EventArgs.Empty);
                MessageBox.Show($"Product {done} successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving product: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!selectedProductId.HasValue)
            {
                MessageBox.Show("Please select a product to delete.", "No Product Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The prompt shows the name box as it is now, which may have been edited since the row
            // was selected.
            if (MessageBox.Show($"Delete the product '{txtName.Text}'?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("DELETE FROM Products WHERE Id = @Id", conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", selectedProductId.Value);
                        cmd.ExecuteNonQuery();
                    }
                }
                LoadProducts();
                btnNew_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error deleting product: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnPicture_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif", Title = "Select Product Picture" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    SetPicture(dialog.FileName);
            }
        }

        /// <summary>Copies the image into the ProductImages folder, where the sale screens look, for the next Add or Update</summary>
        private void SetPicture(string file)
        {
            try
            {
                Directory.CreateDirectory(ImageFolder);
                // The time prefix, at one-second resolution, keeps pictures with the same file
                // name apart. The same file picked twice in one second overwrites the first copy.
                string name = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Path.GetFileName(file);
                File.Copy(file, Path.Combine(ImageFolder, name), true);
                // The name is kept only in the form until the next Add or Update stores it.
                ShowPicture(name);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error setting picture: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (var importForm = new BulkImportForm())
            {
                importForm.ShowDialog();
            }
            // Reloads whatever the import dialog returned.
            LoadProducts();
        }

        private void InitializeComponent()
        {
            txtSearch = FormStyle.Input(new TextBox(), 90, 75, 300);
            txtSearch.SetPlaceholder("Search by name or barcode...");
            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvProducts = FormStyle.Grid(20, 110, 600, 450, "Id", "Description", "Components", "ImageName");
            dgvProducts.SelectionChanged += dgvProducts_SelectionChanged;
            txtName = FormStyle.Input(new TextBox(), 760, 75, 220);
            txtBarcode = FormStyle.Input(new TextBox(), 760, 110, 220);
            cmbCategory = FormStyle.Input(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown }, 760, 145, 220);
            txtPrice = FormStyle.Input(new TextBox(), 760, 180, 100);
            txtCostPrice = FormStyle.Input(new TextBox(), 760, 215, 100);
            txtTaxRate = FormStyle.Input(new TextBox(), 760, 250, 100);
            numStock = FormStyle.Input(new NumericUpDown { Minimum = -100000, Maximum = 1000000 }, 760, 285, 100);
            txtDescription = FormStyle.Input(new TextBox(), 760, 320, 220);
            txtComponents = FormStyle.Input(new TextBox(), 760, 355, 220);
            picProduct = new PictureBox { Location = new Point(880, 180), Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };

            Controls.AddRange(new Control[] {
                FormStyle.Label("Search:", 20, 78), txtSearch,
                FormStyle.Button("📥 Import", FormStyle.Orange, btnImport_Click, 470, 70, 150, 32),
                dgvProducts,
                FormStyle.Label("Name:", 640, 78), txtName,
                FormStyle.Label("Barcode:", 640, 113), txtBarcode,
                FormStyle.Label("Category:", 640, 148), cmbCategory,
                FormStyle.Label("Price:", 640, 183), txtPrice,
                FormStyle.Label("Cost price:", 640, 218), txtCostPrice,
                FormStyle.Label("Tax rate %:", 640, 253), txtTaxRate,
                FormStyle.Label("Stock:", 640, 288), numStock,
                FormStyle.Label("Description:", 640, 323), txtDescription,
                FormStyle.Label("Components:", 640, 358), txtComponents,
                picProduct,
                FormStyle.Button("🖼 Picture", FormStyle.Grey, btnPicture_Click, 880, 285, 100, 30),
                FormStyle.Button("🧹 New", FormStyle.Grey, btnNew_Click, 640, 400, 165),
                FormStyle.Button("➕ Add", FormStyle.Green, btnAdd_Click, 815, 400, 165),
                FormStyle.Button("✏ Update", FormStyle.Blue, btnUpdate_Click, 640, 450, 165),
                FormStyle.Button("🗑 Delete", FormStyle.Red, btnDelete_Click, 815, 450, 165),
                FormStyle.Button("❌ Close", FormStyle.Grey, (s, e) => Close(), 815, 520, 165),
                FormStyle.Header("📦 Products") });
            FormStyle.Dialog(this, "Product Management", 1000, 580);
        }
    }
}
