/*
 * Drives the bulk import form through reflection helpers. Preview writes a CSV with a fixed header
 * and the given rows into Home and points the form's path box at it. LoadFilePreview then
 * validates the file, and btnImport_Click, answered Yes then OK, writes products, a Bulk Import
 * purchase and an import log. The tests check that a known barcode is updated and a new one added,
 * that invalid rows are skipped under a comma-decimal culture, and which mixes of bad rows leave
 * the Import button disabled.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    public class BulkImportFormTests : DatabaseTest
    {
        /// <summary>
        /// Every call rewrites the same import.csv, so a second Preview in one test replaces the
        /// first file's rows; the header fixes seven columns in this order.
        /// </summary>
        private BulkImportForm Preview(params string[] rows)
        {
            string file = Path.Combine(Home, "import.csv");
            File.WriteAllLines(file, new[] { "ProductName,Barcode,Category,Price,CostPrice,Stock,Description" }.Concat(rows));
            var form = new BulkImportForm();
            Ui.Get<TextBox>(form, "txtFilePath").Text = file;
            return form;
        }

        [Fact]
        public void Import_AddsAndUpdatesProductsWithPurchaseAndImportLogs()
        {
            Sql("INSERT INTO Products (Name, Barcode, Price, CostPrice, Stock, Category) VALUES ('Sugar 2kg', '600100', 40, 30, 5, 'Groceries')");
            // The second name is quoted because it holds a comma and must stay one field, "Cooking
            // Oil, 2L"; its Description is left empty.
            var form = Preview("Sugar 2kg,600100,Groceries,42.50,31,20,White sugar", "\"Cooking Oil, 2L\",600200,Groceries,95,70,12,");

            Ui.Call(form, "LoadFilePreview");
            Assert.True(Ui.Get<Button>(form, "btnImport").Enabled);
            // Ui.Answer runs the click and answers each dialog in the order it appears, returning
            // their captions: Yes to the confirmation, OK to the success box.
            var captions = Ui.Answer(() => Ui.Click(form, "btnImport_Click"), Ui.Reply(DialogResult.Yes), Ui.Reply(DialogResult.OK));

            Assert.Equal(new[] { "Confirm Import", "Import Successful" }, captions);
            var sugar = DatabaseHelper.GetDataTable("SELECT * FROM Products WHERE Barcode = '600100'").Rows[0];
            Assert.Equal(42.5m, System.Convert.ToDecimal(sugar["Price"]));
            Assert.Equal(20L, sugar["Stock"]);
            Assert.Equal(12L, Scalar("SELECT Stock FROM Products WHERE Name = 'Cooking Oil, 2L'"));
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM Purchases WHERE Supplier = 'Bulk Import'"));
            // Sugar goes from 5 in stock to 20, so its purchase line holds the 15 units added, not
            // the 20 in the file.
            Assert.Equal(15L, Scalar("SELECT Quantity FROM PurchaseItems WHERE ProductName = 'Sugar 2kg'"));
            // A new product's purchase line covers its whole stock at cost price: 12 units at 70
            // give 840.
            Assert.Equal(840m, System.Convert.ToDecimal(Scalar("SELECT TotalCost FROM PurchaseItems WHERE ProductName = 'Cooking Oil, 2L'")));
            var log = DatabaseHelper.GetDataTable("SELECT * FROM ImportLogs").Rows[0];
            Assert.Equal("import.csv", log["FileName"]);
            Assert.Equal(1L, log["RecordsAdded"]);
            Assert.Equal(1L, log["RecordsUpdated"]);
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void Import_TakesOnlyTheValidRowsWithDotDecimalsInAnyCulture()
        {
            Sql("INSERT INTO Products (Name, Barcode, Price, CostPrice, Stock) VALUES ('Sugar 2kg', '600100', 40, 30, 5)");
            var form = Preview("Sugar 2kg,600100,Groceries,about 40,31,20,", "Bread,,Food,10,5,1,", "Rice 5kg,600600,Groceries,120.50,90,eight,", "Salt 1kg,600700,Groceries,12.50,9.75,6,");
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE the comma is the decimal sign and the dot groups thousands, so "12.50"
            // read in the current culture would not give 12.5.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // The preview reports the three bad rows, a non-numeric price, a missing barcode
                // and a non-numeric stock, in one Validation Results box, while the Salt row keeps
                // the import possible.
                Assert.Equal(new[] { "Validation Results" }, Ui.Answer(() => Ui.Call(form, "LoadFilePreview")));
                var captions = Ui.Answer(() => Ui.Click(form, "btnImport_Click"), Ui.Reply(DialogResult.Yes), Ui.Reply(DialogResult.OK));
                Assert.Equal(new[] { "Confirm Import", "Import Successful" }, captions);
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

            var sugar = DatabaseHelper.GetDataTable("SELECT * FROM Products WHERE Barcode = '600100'").Rows[0];
            // The Sugar row was rejected, so the existing product keeps its price of 40 and its
            // stock of 5.
            Assert.Equal(40m, System.Convert.ToDecimal(sugar["Price"]));
            Assert.Equal(5L, sugar["Stock"]);
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM Products WHERE Name IN ('Bread', 'Rice 5kg')"));
            var salt = DatabaseHelper.GetDataTable("SELECT * FROM Products WHERE Barcode = '600700'").Rows[0];
            Assert.Equal(12.5m, System.Convert.ToDecimal(salt["Price"]));
            Assert.Equal(9.75m, System.Convert.ToDecimal(salt["CostPrice"]));
        }

        [Fact]
        public void Preview_RefusesRowsWithoutNameOrBarcodeOrWithNegativeFigures()
        {
            // Each row breaks a different rule: empty name, empty barcode, negative price,
            // negative stock; with no valid row left, Import stays disabled.
            var form = Preview(",600300,Food,10,5,1,", "Bread,,Food,10,5,1,", "Milk,600400,Food,-3,2,1,", "Eggs,600500,Food,30,20,-1,");

            var captions = Ui.Answer(() => Ui.Call(form, "LoadFilePreview"));
            Assert.Equal(new[] { "Validation Results" }, captions);
            Assert.False(Ui.Get<Button>(form, "btnImport").Enabled);

            // One bad row beside a good one is still reported, but Import stays enabled.
            form = Preview("Bread,,Food,10,5,1,", "Rice 5kg,600600,Groceries,120,90,8,");
            captions = Ui.Answer(() => Ui.Call(form, "LoadFilePreview"));
            Assert.Equal(new[] { "Validation Results" }, captions);
            Assert.True(Ui.Get<Button>(form, "btnImport").Enabled);

            // a line with too few columns is reported too
            form = Preview("Rice 5kg,600600,Groceries,120,90,8,", "Maize 10kg,600900,Groceries");
            Assert.Equal(new[] { "Validation Results" }, Ui.Answer(() => Ui.Call(form, "LoadFilePreview")));
        }
    }
}
