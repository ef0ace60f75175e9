/*
 * Drives the admin screens (users, products, categories, inventory) through their private handlers
 * against the database that DatabaseTest sets up, then checks the rows written. Ui helpers fill
 * controls by name, click handlers by method name, and answer the dialogs that appear. The string
 * arrays compared with Ui.Answer's result are the expected dialog captions. Sql, Scalar and Count
 * run raw queries for seeding and for the checks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    public class AdminScreenTests : DatabaseTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test runs with an Admin session for
        /// user 1. The inventory test expects this session's full name in the log.
        /// </summary>
        public AdminScreenTests()
        {
            UserSession.Login(1, "admin", "Grace Mulenga", "Admin");
        }

        [Fact]
        public void Users_AddedWithAHashAndEditedWithoutLosingThePassword()
        {
            // A user added with a password stores a hash that verifies only that password. An
            // update with a blank password keeps the old hash, and an update with a new password
            // replaces it.
            using (var form = Shown(new UsersManagementForm()))
            {
                Ui.Fill(form, ("txtUsername", "mary"), ("txtFullName", "Mary Banda"), ("txtPhone", "0977123456"), ("txtPassword", "kwacha123"));
                Assert.Equal(new[] { "Success" }, Ui.Answer(() => Ui.Click(form, "btnAdd_Click")));

                var user = DatabaseHelper.GetDataTable("SELECT * FROM Users WHERE Username = 'mary'").Rows[0];
                Assert.True(UserSession.VerifyPassword("kwacha123", user["PasswordHash"].ToString()));
                Assert.False(UserSession.VerifyPassword("kwacha124", user["PasswordHash"].ToString()));
                // HashPassword gives a different string for the same password on each call, so a
                // stored hash can only be checked through VerifyPassword.
                Assert.NotEqual(UserSession.HashPassword("kwacha123"), user["PasswordHash"]);   // salted
                // No role or active flag is chosen on the form, so these are the defaults: Cashier
                // and active. SQLite integers come back as long, hence 1L.
                Assert.Equal("Cashier", user["Role"]);
                Assert.Equal(1L, user["IsActive"]);

                Ui.Select(Ui.Get<DataGridView>(form, "dgvUsers"), "Username", "mary");
                Assert.Equal("Mary Banda", Ui.Get<TextBox>(form, "txtFullName").Text);
                Ui.Fill(form, ("txtFullName", "Mary Banda-Phiri"));
                Ui.Get<CheckBox>(form, "chkActive").Checked = false;
                Ui.Answer(() => Ui.Click(form, "btnUpdate_Click"));
                user = DatabaseHelper.GetDataTable("SELECT * FROM Users WHERE Username = 'mary'").Rows[0];
                Assert.Equal("Mary Banda-Phiri", user["FullName"]);
                Assert.Equal(0L, user["IsActive"]);
                // The old password still verifies, so the update with the password box left empty
                // did not touch the hash.
                Assert.True(UserSession.VerifyPassword("kwacha123", user["PasswordHash"].ToString()));

                Ui.Select(Ui.Get<DataGridView>(form, "dgvUsers"), "Username", "mary");
                Ui.Fill(form, ("txtPassword", "new-pass"));
                Ui.Answer(() => Ui.Click(form, "btnUpdate_Click"));
                Assert.True(UserSession.VerifyPassword("new-pass", Scalar("SELECT PasswordHash FROM Users WHERE Username = 'mary'").ToString()));
            }
        }

        [Fact]
        public void Users_RefusesATakenUsernameOrMissingFields()
        {
            Sql("INSERT INTO Users (Username, PasswordHash, Role) VALUES ('mary', 'x', 'Cashier')");
            using (var form = Shown(new UsersManagementForm()))
            {
                Ui.Fill(form, ("txtUsername", "mary"), ("txtPassword", "secret"));
                Assert.Equal(new[] { "Duplicate Username" }, Ui.Answer(() => Ui.Click(form, "btnAdd_Click")));
                Ui.Fill(form, ("txtUsername", "john"), ("txtPassword", ""));
                Assert.Equal(new[] { "Validation Error" }, Ui.Answer(() => Ui.Click(form, "btnAdd_Click")));
                Ui.Fill(form, ("txtUsername", ""), ("txtPassword", "secret"));
                Assert.Equal(new[] { "Validation Error" }, Ui.Answer(() => Ui.Click(form, "btnAdd_Click")));
                Ui.Click(form, "btnNew_Click");
                Assert.Equal(new[] { "No User Selected" }, Ui.Answer(() => Ui.Click(form, "btnUpdate_Click")));
            }
            // One row, the seeded one, proves that none of the refused adds inserted anything.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM Users"));
        }

        [Fact]
        public void Products_AddedWithAPictureEditedSearchedAndDeleted()
        {
            Sql("INSERT INTO MenuCategories (Name, DisplayOrder) VALUES ('Drinks', 2), ('Food', 1)");
            string image = Path.Combine(Home, "fanta.png");
            // Writes a real 8×8 bitmap file, so SetPicture has an image to load and copy.
            using (var bitmap = new Bitmap(8, 8)) bitmap.Save(image);

            using (var form = Shown(new ProductManagementForm()))
            {
                Assert.Equal(new object[] { "Food", "Drinks" }, Ui.Get<ComboBox>(form, "cmbCategory").Items.Cast<object>());
                Ui.Fill(form, ("txtName", "Fanta 500ml"), ("txtBarcode", "6001"), ("cmbCategory", "Drinks"), ("txtPrice", "12.50"), ("txtCostPrice", "8"), ("txtTaxRate", "16"));
                Ui.Get<NumericUpDown>(form, "numStock").Value = 24;
                Ui.Call(form, "SetPicture", image);
                Ui.Answer(() => Ui.Click(form, "btnAdd_Click"));

                var product = DatabaseHelper.GetDataTable("SELECT * FROM Products").Rows[0];
                Assert.Equal("Drinks", product["Category"]);
                Assert.Equal(12.5m, Convert.ToDecimal(product["Price"]));
                Assert.Equal(24L, product["Stock"]);
                // After the add, the picture must exist under DataDirectory's ProductImages folder
                // under the file name stored in ImageName.
                Assert.True(File.Exists(Path.Combine(DatabaseHelper.DataDirectory, "ProductImages", product["ImageName"].ToString())));

                Sql("INSERT INTO Products (Name, Barcode, Price, Stock) VALUES ('Bread', '7001', 20, 5)");
                Ui.Fill(form, ("txtSearch", "600"));
                var grid = Ui.Get<DataGridView>(form, "dgvProducts");
                // The search "600" matches the barcode 6001 but not Bread's 7001, so one row is
                // left.
                Assert.Equal(1, grid.Rows.Count);

                Ui.Select(grid, "Name", "Fanta 500ml");
                Ui.Fill(form, ("txtPrice", "13"));
                Ui.Answer(() => Ui.Click(form, "btnUpdate_Click"));
                Assert.Equal(13m, Convert.ToDecimal(Scalar("SELECT Price FROM Products WHERE Name = 'Fanta 500ml'")));
                // A price-only update must keep the same stored image name.
                Assert.Equal(product["ImageName"], Scalar("SELECT ImageName FROM Products WHERE Name = 'Fanta 500ml'"));

                Ui.Select(grid, "Name", "Fanta 500ml");
                // Answering No raises only the confirmation and deletes nothing. The Yes answer
                // that follows removes the row.
                Assert.Equal(new[] { "Confirm Delete" }, Ui.Answer(() => Ui.Click(form, "btnDelete_Click"), Ui.Reply(DialogResult.No)));
                Ui.Answer(() => Ui.Click(form, "btnDelete_Click"), Ui.Reply(DialogResult.Yes));
                Assert.Equal(0L, Count("SELECT COUNT(*) FROM Products WHERE Name = 'Fanta 500ml'"));
            }
        }

        [Fact]
        public void Products_RefusesAMissingNameOrANegativeOrUnreadablePrice()
        {
            using (var form = Shown(new ProductManagementForm()))
            {
                // Each case breaks one rule: an empty name, a negative price, a non-numeric price,
                // or a negative cost price.
                foreach (var (name, price, cost) in new[] { ("", "10", "5"), ("Tea", "-1", "5"), ("Tea", "ten", "5"), ("Tea", "10", "-2") })
                {
                    Ui.Fill(form, ("txtName", name), ("txtPrice", price), ("txtCostPrice", cost));
                    Assert.Equal(new[] { "Validation Error" }, Ui.Answer(() => Ui.Click(form, "btnAdd_Click")));
                }
            }
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM Products"));
        }

        [Fact]
        public void Products_ImportButtonRunsTheBulkImportAndReloads()
        {
            string file = Path.Combine(Home, "stock.csv");
            // A header line plus one product row whose Description field is empty after the final
            // comma.
            File.WriteAllLines(file, new[] { "ProductName,Barcode,Category,Price,CostPrice,Stock,Description", "Kapenta 1kg,8001,Food,85,60,10," });

            using (var form = Shown(new ProductManagementForm()))
            {
                // The callback fills the import dialog's path, loads its preview and runs its
                // import. The two replies then answer the confirmation with Yes and the success
                // message with OK, in that order.
                var captions = Ui.Answer(() => Ui.Click(form, "btnImport_Click"), import =>
                {
                    Ui.Get<TextBox>(import, "txtFilePath").Text = file;
                    Ui.Call(import, "LoadFilePreview");
                    Ui.Click(import, "btnImport_Click");
                }, Ui.Reply(DialogResult.Yes), Ui.Reply(DialogResult.OK));

                Assert.Equal(new[] { "RALDAVAN POS - Bulk Import", "Confirm Import", "Import Successful" }, captions);
                // The product grid reloads after the dialog closes, so the imported row appears
                // without another action.
                Assert.Equal("Kapenta 1kg", Ui.Get<DataGridView>(form, "dgvProducts").Rows[0].Cells["Name"].Value);
            }
        }

        [Fact]
        public void Categories_AddedEditedAndDeletedWithUniqueNames()
        {
            using (var form = Shown(new CategoryManagementForm()))
            {
                Ui.Fill(form, ("txtName", "Drinks"));
                Ui.Get<NumericUpDown>(form, "numDisplayOrder").Value = 3;
                Ui.Click(form, "btnAdd_Click");
                Ui.Fill(form, ("txtName", "drinks"));
                Assert.Equal(new[] { "Duplicate Category" }, Ui.Answer(() => Ui.Click(form, "btnAdd_Click")));
                Ui.Fill(form, ("txtName", "  "));
                Assert.Equal(new[] { "Validation Error" }, Ui.Answer(() => Ui.Click(form, "btnAdd_Click")));
                Ui.Fill(form, ("txtName", "Food"));
                Ui.Click(form, "btnAdd_Click");

                var grid = Ui.Get<DataGridView>(form, "dgvCategories");
                Assert.Equal("Food", grid.Rows[0].Cells["Name"].Value);
                Ui.Select(grid, "Name", "Drinks");
                Ui.Fill(form, ("txtName", "Cold Drinks"));
                Ui.Get<CheckBox>(form, "chkActive").Checked = false;
                Ui.Click(form, "btnUpdate_Click");
                Assert.Equal(0L, Scalar("SELECT IsActive FROM MenuCategories WHERE Name = 'Cold Drinks'"));
                Assert.Equal(3L, Scalar("SELECT DisplayOrder FROM MenuCategories WHERE Name = 'Cold Drinks'"));

                Ui.Select(grid, "Name", "Food");
                Ui.Answer(() => Ui.Click(form, "btnDelete_Click"), Ui.Reply(DialogResult.Yes));
                // Of the two categories added, deleting Food leaves only the renamed one.
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM MenuCategories"));
            }
        }

        [Fact]
        public void Inventory_AdjustsStockWithItsLogRowAndMarksLowStock()
        {
            Sql("INSERT INTO Products (Id, Name, Price, Stock) VALUES (1, 'Mealie Meal 25kg', 250, 12), (2, 'Salt', 10, 0), (3, 'Soap', 15, 4)");
            using (var form = Shown(new InventoryManagementForm()))
            {
                var grid = Ui.Get<DataGridView>(form, "dgvProducts");
                string Status(string name) => grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Name"].Value.Equals(name)).Cells["Status"].Value.ToString();
                Assert.Equal("Out of Stock", Status("Salt"));
                Assert.Equal("Low Stock", Status("Soap"));
                Assert.Equal("OK", Status("Mealie Meal 25kg"));

                Ui.Select(grid, "Name", "Mealie Meal 25kg");
                Ui.Get<NumericUpDown>(form, "numQuantity").Value = -5;
                Ui.Fill(form, ("txtReason", "Damaged bags"));
                Ui.Click(form, "btnAdjust_Click");

                Assert.Equal(7L, Scalar("SELECT Stock FROM Products WHERE Id = 1"));
                var log = DatabaseHelper.GetDataTable("SELECT * FROM InventoryLog").Rows[0];
                Assert.Equal("Adjustment", log["AdjustmentType"]);
                Assert.Equal(-5L, log["Quantity"]);
                Assert.Equal(12L, log["OldStock"]);
                Assert.Equal(7L, log["NewStock"]);
                Assert.Equal("Damaged bags", log["Reason"]);
                Assert.Equal("Grace Mulenga", log["UserName"]);
                Assert.Equal("Low Stock", Status("Mealie Meal 25kg"));
                Assert.Equal(1, Ui.Get<DataGridView>(form, "dgvLog").Rows.Count);
            }
        }

        [Fact]
        public void Inventory_RefusesNoReasonNoQuantityOrStockBelowZero()
        {
            Sql("INSERT INTO Products (Id, Name, Price, Stock) VALUES (1, 'Soap', 15, 4)");
            using (var form = Shown(new InventoryManagementForm()))
            {
                Ui.Select(Ui.Get<DataGridView>(form, "dgvProducts"), "Name", "Soap");
                var quantity = Ui.Get<NumericUpDown>(form, "numQuantity");
                quantity.Value = -5;
                Ui.Fill(form, ("txtReason", "Count"));
                Assert.Equal(new[] { "Invalid Quantity" }, Ui.Answer(() => Ui.Click(form, "btnAdjust_Click")));
                quantity.Value = 0;
                Assert.Equal(new[] { "Invalid Quantity" }, Ui.Answer(() => Ui.Click(form, "btnAdjust_Click")));
                quantity.Value = 3;
                Ui.Fill(form, ("txtReason", ""));
                Assert.Equal(new[] { "Reason Required" }, Ui.Answer(() => Ui.Click(form, "btnAdjust_Click")));
            }
            Assert.Equal(4L, Scalar("SELECT Stock FROM Products"));
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM InventoryLog"));
        }
    }
}
