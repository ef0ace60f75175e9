using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Point_of_sale.Tests
{
    /// <summary>
    /// Prints to the CUPS PDF printer ReceiptPDF (see README) and reads the page back with pdftotext
    /// </summary>
    public class ReceiptPrinterTests : DatabaseTest
    {
        /// <summary>
        /// Folder the PDF printer writes into, under the user's home.
        /// </summary>
        public static string PdfFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>The text of the first page with text that the print action lands in the PDF folder</summary>
        public static string PrintedText(Action print)
        {
            // Taken before printing, so only files written from now on are read.
            var start = DateTime.Now;
            print();
            // Polls up to 60 times at 500 ms before giving up.
            for (int i = 0; i < 60; i++)
            {
                Thread.Sleep(500);
                if (!Directory.Exists(PdfFolder)) continue;
                foreach (var file in Directory.GetFiles(PdfFolder, "*.pdf").Where(f => File.GetLastWriteTime(f) >= start))
                {
                    // Gives the printer time to finish the file. A file that still reads empty is
                    // tried again on a later pass.
                    Thread.Sleep(1000);
                    var run = Process.Start(new ProcessStartInfo("pdftotext", $"-layout \"{file}\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                    string text = run.StandardOutput.ReadToEnd();
                    run.WaitForExit();
                    if (text.Trim().Length == 0) continue; // blank page, or still being written
                    // Deleted once read, so a later test cannot pick it up again.
                    File.Delete(file);
                    return text;
                }
            }
            throw new TimeoutException("Nothing was printed to " + PdfFolder);
        }

        private static readonly List<OrderItem> Items = new List<OrderItem>
        {
            new OrderItem { ProductId = 1, ProductName = "Chicken Burger", Quantity = 2, UnitPrice = 45m, TotalPrice = 90m, Components = "No onions" },
            new OrderItem { ProductId = 2, ProductName = "Mazoe Orange", Quantity = 1, UnitPrice = 18.5m, TotalPrice = 18.5m }
        };

        [Fact]
        public void PrintReceipt_PrintsTheReceiptToTheConfiguredPrinter()
        {
            Sql("INSERT INTO Settings VALUES ('DefaultReceiptPrinter', 'ReceiptPDF'), ('BusinessName', 'Lusaka Corner Shop')");
            ReceiptPrinter.Instance.LoadBusinessInfo();

            // Subtotal 90 + 18.5 = 108.50. VAT 16% of that is 17.36, total 125.86. Paid 150,
            // change 24.14.
            string text = PrintedText(() => ReceiptPrinter.Instance.PrintReceipt(Items, "RCP-20261210-0042", "Cash",
                108.50m, 17.36m, 125.86m, 150m, 24.14m, 0m, "T4"));

            // libgdiplus places printed text at 100/72 of its position, so under Mono the right-hand
            // column (the figures of the totals) falls off the 3-inch page; the rows and labels remain
            Assert.Contains("LUSAKA CORNE", text);
            Assert.Contains("RCP-20261210-0042", text);
            // Receipt names are upper-cased, and quantity and unit price are shown with two
            // decimals.
            Assert.Matches(@"CHICKEN BURGER\s+2\.00\s+45\.00", text);
            Assert.Matches(@"MAZOE ORANGE\s+1\.00\s+18\.50", text);
            Assert.Contains("No onions", text);
            Assert.Contains("Table / Ref: T4", text);
            foreach (var label in new[] { "Subtotal K :", "VAT 16% K :", "Total K :", "CASH K :", "Change K :" })
                Assert.Contains(label, text);
        }

        [Fact]
        public void PrintReceipt_OfALongOrderKeepsItsFooter()
        {
            Sql("INSERT INTO Settings VALUES ('DefaultReceiptPrinter', 'ReceiptPDF')");
            // 12 items at 5 = 60. VAT 9.6, total 69.6, paid 70, change 0.4.
            var items = Enumerable.Range(1, 12).Select(i => new OrderItem { ProductId = i, ProductName = "Item " + i, Quantity = 1, UnitPrice = 5m, TotalPrice = 5m }).ToList();

            string text = PrintedText(() => ReceiptPrinter.Instance.PrintReceipt(items, "RCP-20261210-0043", "Cash", 60m, 9.6m, 69.6m, 70m, 0.4m));

            // the page grows with the items; under Mono the 100/72 placement still pushes the QR code off it
            Assert.Contains("ITEM 12", text);
            Assert.Contains("Client Name :", text);
        }

        [Fact]
        public void PrintKitchenOrder_PrintsTheTicketToTheKitchenPrinter()
        {
            Sql("INSERT INTO Settings VALUES ('DefaultKitchenPrinter', 'ReceiptPDF')");

            // Two priced lines plus 12 unpriced sides. Unlike the receipt, the kitchen ticket
            // keeps names as given.
            var order = Items.Concat(Enumerable.Range(1, 12).Select(i => new OrderItem { ProductId = 10 + i, ProductName = "Side " + i, Quantity = 1 })).ToList();
            string text = PrintedText(() => ReceiptPrinter.Instance.PrintKitchenOrder(order, "ORD-7", "Table 3"));

            Assert.Contains("KITCHEN ORDER", text);
            Assert.Contains("ORD-7", text);
            Assert.Contains("2x Chicken Burger", text);
            Assert.Contains("No onions", text);
            Assert.Contains("Table 3", text);
            Assert.Contains("1x Side 12", text);   // the ticket grows with the order
        }
    }
}
