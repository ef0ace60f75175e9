/*
 * Prints customer receipts and kitchen order tickets on roll printers through
 * System.Drawing.Printing, using business details read from the Settings table. LoadBusinessInfo
 * fills a shared BusinessInfo once at construction, and DrawReceipt later reads it for the header,
 * TPIN, SDC ID and QR payload. Each public print method first checks database settings for an
 * enabled flag and a named printer. It then sizes a PrintDocument page from the item count and
 * draws the whole ticket in one PrintPage handler. Receipt failures are reported to the user in a
 * message box, while kitchen failures are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QRCoder;

namespace Point_of_sale
{
    public class ReceiptPrinter
    {
        /// <summary>
        /// Created lazily on first access to Instance; the constructor is public, so separately
        /// constructed printers with their own BusinessInfo copies can also exist.
        /// </summary>
        private static ReceiptPrinter? instance;
        public static ReceiptPrinter Instance => instance ??= new ReceiptPrinter();

        /// <summary>
        /// Shared between LoadBusinessInfo, which replaces it, and DrawReceipt, which reads it on
        /// every print.
        /// </summary>
        private BusinessInfo businessInfo = new BusinessInfo();

        public ReceiptPrinter()
        {
            LoadBusinessInfo();
        }

        /// <summary>
        /// Call again after business settings change, because receipts read only this cached copy.
        /// </summary>
        public void LoadBusinessInfo()
        {
            // Starting from a fresh object means a reload never keeps values from an earlier load;
            // any key without a row keeps the BusinessInfo default.
            businessInfo = new BusinessInfo();
            try
            {
                using var conn = DatabaseHelper.GetConnection();
                conn.Open();

                string[] keys = { "BusinessName", "BusinessAddress", "BusinessPhone", "BusinessEmail", "BusinessTPIN", "SDCID" };
                // One query per key, built by inserting each key from the fixed array above into
                // the SQL text.
                var queries = keys.Select(key => $"SELECT SettingValue FROM Settings WHERE SettingKey='{key}'").ToList();

                for (int i = 0; i < keys.Length; i++)
                {
                    using var cmd = new System.Data.SQLite.SQLiteCommand(queries[i], conn);
                    var result = cmd.ExecuteScalar();
                    // A null result means no row for that key, so the field keeps its default; a
                    // row holding an empty string overwrites the default with "".
                    if (result != null)
                    {
                        string value = result.ToString() ?? "";
                        switch (keys[i])
                        {
                            case "BusinessName": businessInfo.Name = value; break;
                            case "BusinessAddress": businessInfo.Address = value; break;
                            case "BusinessPhone": businessInfo.Phone = value; break;
                            case "BusinessEmail": businessInfo.Email = value; break;
                            case "BusinessTPIN": businessInfo.TPIN = value; break;
                            case "SDCID": businessInfo.SDCID = value; break;
                        }
                    }
                }
                
                // The BusinessInfo defaults are non-empty, so this fallback runs only when a row
                // existed but its value was empty, or an earlier step blanked the field.
                if (string.IsNullOrEmpty(businessInfo.TPIN))
                {
                    businessInfo.TPIN = DatabaseHelper.GetSetting("BusinessTPIN", "1000000000");
                }
                if (string.IsNullOrEmpty(businessInfo.SDCID))
                {
                    businessInfo.SDCID = DatabaseHelper.GetSetting("SDCID", "1000000000");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks settings, then prints one page sized to the items. For example, two plain items
        /// and one with components give a height of 600 + 14 + 14 + 26 = 654.
        /// </summary>
        public void PrintReceipt(List<OrderItem> items, string receiptNumber, string paymentMethod, 
                                 decimal subtotal, decimal tax, decimal total, decimal receivedAmount, 
                                 decimal change, decimal discountAmount = 0, string tableNumber = "")
        {
            try
            {
                // A disabled receipt printer is reported to the user rather than skipped silently,
                // unlike the kitchen path.
                if (!IsReceiptPrinterEnabled())
                {
                    MessageBox.Show("Receipt printer is not enabled in settings.", "Printer Not Available", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string printerName = GetDefaultReceiptPrinter();
                // The text "Default Printer" is treated the same as an empty setting, so printing
                // never falls back to the system default printer.
                if (string.IsNullOrEmpty(printerName) || printerName == "Default Printer")
                {
                    MessageBox.Show("No receipt printer selected in settings.", "Printer Not Configured", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                using var doc = new PrintDocument();
                doc.PrinterSettings.PrinterName = printerName;
                // The roll is cut as long as the receipt: 600 for the header, totals, footer and QR code, and a line for each item
                doc.DefaultPageSettings.PaperSize = new PaperSize("Receipt", 300, 600 + items.Sum(i => string.IsNullOrEmpty(i.Components) ? 14 : 26));
                // PaperSize and Margins are in hundredths of an inch, so the roll is 3 inches wide
                // with 0.1-inch margins.
                doc.DefaultPageSettings.Margins = new Margins(10, 10, 10, 10);
                // The lambda captures all the arguments, so the drawing uses exactly the values
                // passed to this call when Print raises PrintPage.
                doc.PrintPage += (sender, e) => DrawReceipt(e.Graphics, items, receiptNumber, paymentMethod,
                    subtotal, tax, total, receivedAmount, change, discountAmount, tableNumber);
                doc.Print();
            }
            catch (Exception ex)
            {
                // Covers both printer errors and errors thrown while drawing inside the PrintPage
                // handler.
                MessageBox.Show($"Error printing receipt: {ex.Message}", "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Draws top to bottom, advancing the cursor y after each element by a fixed or measured
        /// height. Column positions are fixed offsets within a 280-unit content width.
        /// </summary>
        private void DrawReceipt(Graphics? g, List<OrderItem> items, string receiptNumber, string paymentMethod,
                                 decimal subtotal, decimal tax, decimal total, decimal receivedAmount,
                                 decimal change, decimal discountAmount, string tableNumber)
        {
            // PrintPageEventArgs.Graphics is nullable here, so nothing is drawn if it is missing.
            if (g == null) return;

            using var titleFont = new Font("Arial", 12, FontStyle.Bold);
            using var headerFont = new Font("Arial", 9, FontStyle.Bold);
            using var normalFont = new Font("Arial", 8);
            using var smallFont = new Font("Arial", 7);
            using var italicFont = new Font("Arial", 7, FontStyle.Italic);

            float y = 10;
            float leftMargin = 10;
            float lineHeight = 14;
            float pageWidth = 280;

            // Logo
            try
            {
                // The logo file is looked for beside the executable. When it is missing or fails
                // to load, y is not advanced and the business name moves up.
                string logoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pos_logo.jpg");
                if (File.Exists(logoPath))
                {
                    using var logo = Image.FromFile(logoPath);
                    float logoSize = 60;
                    // Centres the 60-unit logo: (280 - 60) / 2 + 10 = 120.
                    g.DrawImage(logo, (pageWidth - logoSize) / 2 + leftMargin, y, logoSize, logoSize);
                    y += logoSize + 5;
                }
            }
            catch { }

            // Business Name
            string bizName = businessInfo.Name.ToUpper();
            // Measured with the page width as the wrap limit, so a long name wraps and y moves
            // down by the wrapped height.
            var nameSize = g.MeasureString(bizName, titleFont, (int)pageWidth);
            g.DrawString(bizName, titleFont, Brushes.Black, new RectangleF((pageWidth - nameSize.Width) / 2 + leftMargin, y, nameSize.Width, nameSize.Height));
            y += nameSize.Height + 2;

            // Address and Contact
            string bizAddress = businessInfo.Address.ToUpper();
            g.DrawString(bizAddress, smallFont, Brushes.Black, new RectangleF(leftMargin, y, pageWidth, 30), new StringFormat { Alignment = StringAlignment.Center });
            // The address box is 30 high, but y moves only 15, so a second wrapped address line
            // overlaps the phone line.
            y += 15;
            
            string phone = "Tell: " + businessInfo.Phone;
            g.DrawString(phone, smallFont, Brushes.Black, new RectangleF(leftMargin, y, pageWidth, 15), new StringFormat { Alignment = StringAlignment.Center });
            y += 12;
            
            string tpin = "TPIN: " + businessInfo.TPIN;
            g.DrawString(tpin, smallFont, Brushes.Black, new RectangleF(leftMargin, y, pageWidth, 15), new StringFormat { Alignment = StringAlignment.Center });
            y += 15;

            // Invoice Header
            using var invoiceFont = new Font("Arial", 14, FontStyle.Bold | FontStyle.Italic);
            g.DrawString("Invoice", invoiceFont, Brushes.Black, new RectangleF(leftMargin, y, pageWidth, 25), new StringFormat { Alignment = StringAlignment.Center });
            y += 25;

            // ORIGINAL Text
            g.DrawString("ORIGINAL", smallFont, Brushes.Black, new RectangleF(leftMargin, y, pageWidth, 15), new StringFormat { Alignment = StringAlignment.Center });
            y += 20;

            // Receipt Number and Date
            g.DrawString("Number: " + receiptNumber, normalFont, Brushes.Black, leftMargin, y);
            // Offset from the page origin rather than leftMargin, putting the timestamp at x = 200
            // on the same row as the number.
            g.DrawString($"{DateTime.Now:dd/MM/yyyy HH:mm}", smallFont, Brushes.Black, pageWidth - 80, y);
            y += lineHeight;
            
            if (!string.IsNullOrEmpty(tableNumber))
            {
                g.DrawString("Table / Ref: " + tableNumber, normalFont, Brushes.Black, leftMargin, y);
                y += lineHeight;
            }
            y += 5;

            // Table Header
            g.DrawLine(Pens.Black, leftMargin, y, pageWidth + leftMargin, y);
            y += 2;
            g.DrawString("Item Name", headerFont, Brushes.Black, leftMargin, y);
            g.DrawString("Qty", headerFont, Brushes.Black, leftMargin + 135, y);
            g.DrawString("Price", headerFont, Brushes.Black, leftMargin + 180, y);
            g.DrawString("Total", headerFont, Brushes.Black, leftMargin + 235, y);
            y += lineHeight;
            g.DrawLine(Pens.Black, leftMargin, y, pageWidth + leftMargin, y);
            y += 5;

            // Line Items
            foreach (var item in items)
            {
                // Names over 20 characters become the first 18 plus "..". A 25-character name
                // prints as 20 characters, and a name of exactly 20 prints unchanged.
                string itemName = item.ProductName.Length > 20 ? item.ProductName.Substring(0, 18) + ".." : item.ProductName;
                g.DrawString(itemName.ToUpper(), normalFont, Brushes.Black, leftMargin, y);
                // Quantity uses F2 to match the money columns, so 3 prints as 3.00.
                g.DrawString(item.Quantity.ToString("F2"), normalFont, Brushes.Black, leftMargin + 135, y);
                g.DrawString(item.UnitPrice.ToString("F2"), normalFont, Brushes.Black, leftMargin + 180, y);
                g.DrawString(item.TotalPrice.ToString("F2"), normalFont, Brushes.Black, leftMargin + 235, y);
                y += lineHeight;
                
                // The extra 12 units here match the 26 - 14 allowance per component line in the
                // page height.
                if (!string.IsNullOrEmpty(item.Components))
                {
                    // Capped at 35 characters: anything longer becomes the first 33 plus "..".
                    string components = item.Components.Length > 35 ? item.Components.Substring(0, 33) + ".." : item.Components;
                    g.DrawString("  " + components, italicFont, Brushes.Black, leftMargin, y);
                    y += 12;
                }
            }

            // Totals Section
            y += 10;
            // The rule starts at labelX, so it spans only the totals columns and not the item-name
            // column.
            g.DrawLine(Pens.Black, leftMargin + 100, y, pageWidth + leftMargin, y);
            y += 5;

            float labelX = leftMargin + 100;
            float valueX = leftMargin + 235;

            // Subtotal
            g.DrawString("Subtotal K :", normalFont, Brushes.Black, labelX, y);
            g.DrawString(subtotal.ToString("F2"), normalFont, Brushes.Black, valueX, y);
            y += lineHeight;

            // Discount (if any)
            if (discountAmount > 0)
            {
                g.DrawString("Discount K :", normalFont, Brushes.Black, labelX, y);
                g.DrawString("-" + discountAmount.ToString("F2"), normalFont, Brushes.Black, valueX, y);
                y += lineHeight;
            }

            // VAT
            g.DrawString("VAT 16% K :", normalFont, Brushes.Black, labelX, y);
            g.DrawString(tax.ToString("F2"), normalFont, Brushes.Black, valueX, y);
            y += lineHeight + 5;

            // Total
            g.DrawString("Total K :", headerFont, Brushes.Black, labelX, y);
            g.DrawString(total.ToString("F2"), headerFont, Brushes.Black, valueX, y);
            y += lineHeight + 2;

            // Cash Received
            g.DrawString("CASH K :", headerFont, Brushes.Black, labelX, y);
            g.DrawString(receivedAmount.ToString("F2"), headerFont, Brushes.Black, valueX, y);
            y += lineHeight + 2;

            // Change
            g.DrawString("Change K :", titleFont, Brushes.Black, labelX - 30, y);
            g.DrawString(change.ToString("F2"), titleFont, Brushes.Black, valueX, y);
            y += 30;

            // Separator
            g.DrawLine(Pens.Black, leftMargin, y, pageWidth + leftMargin, y);
            y += 5;

            // Date and SDC
            g.DrawString("Date:", normalFont, Brushes.Black, leftMargin, y);
            g.DrawString($"{DateTime.Now:dd/MM/yyyy}", normalFont, Brushes.Black, pageWidth - 60, y);
            y += lineHeight;

            g.DrawString("SDC ID:", normalFont, Brushes.Black, leftMargin, y);
            g.DrawString(businessInfo.SDCID, normalFont, Brushes.Black, leftMargin + 60, y);
            y += lineHeight;

            // "Invoice #:" and "Signature:" are printed as labels with no value after them.
            g.DrawString("Invoice #:", normalFont, Brushes.Black, leftMargin, y);
            y += lineHeight;

            g.DrawString("Signature:", normalFont, Brushes.Black, leftMargin, y);
            y += lineHeight;

            g.DrawString("Internal", normalFont, Brushes.Black, leftMargin, y);
            y += lineHeight + 10;

            // Client Details
            g.DrawLine(Pens.Black, leftMargin, y, pageWidth + leftMargin, y);
            y += 5;

            g.DrawString("Client Name :", normalFont, Brushes.Black, leftMargin, y);
            g.DrawString("Cash Sales", normalFont, Brushes.Black, pageWidth - 80, y);
            y += lineHeight;

            g.DrawString("TPIN :", normalFont, Brushes.Black, leftMargin, y);
            // Printed at pageWidth - 80, in the same column as the "Cash Sales" text above.
            g.DrawString(businessInfo.TPIN, normalFont, Brushes.Black, pageWidth - 80, y);
            y += lineHeight + 5;

            // QR Code for verification
            g.DrawString("*** FISCAL RECEIPT ***", headerFont, Brushes.Black, new RectangleF(leftMargin, y, pageWidth, 15), new StringFormat { Alignment = StringAlignment.Center });
            y += 20;
            
            // Pipe-separated key:value pairs. Total uses default decimal formatting, so it is not
            // forced to two places, and the date is compact, for example 20240131 style digits.
            string qrData = $"RECEIPT:{receiptNumber}|TOTAL:{total}|TPIN:{businessInfo.TPIN}|DATE:{DateTime.Now:yyyyMMdd}";
            // A 100-unit square at x = 90 sits roughly centred in the 280-unit width; the 600-unit
            // base page height must leave room for it below the cursor.
            DrawQRCode(g, qrData, leftMargin + 80, y, 100);
        }

        /// <summary>
        /// Renders the data at error-correction level Q, 20 pixels per module, then scales the
        /// bitmap into a size-by-size square. If generation throws, an outlined box labelled "QR
        /// ERROR" is drawn instead, so the receipt still prints.
        /// </summary>
        private void DrawQRCode(Graphics g, string data, float x, float y, int size)
        {
            try
            {
                using var qrGenerator = new QRCodeGenerator();
                using var qrCodeData = qrGenerator.CreateQrCode(data, QRCodeGenerator.ECCLevel.Q);
                using var qrCode = new QRCode(qrCodeData);
                using var qrBitmap = qrCode.GetGraphic(20);
                g.DrawImage(qrBitmap, x, y, size, size);
            }
            catch (Exception)
            {
                g.DrawRectangle(Pens.Black, x, y, size, size);
                using var errorFont = new Font("Arial", 8);
                // size / 2 is integer division, so for 100 the label sits 50 units down the box.
                g.DrawString("QR ERROR", errorFont, Brushes.Red, x + 5, y + size / 2);
            }
        }

        /// <summary>
        /// Unlike PrintReceipt, every early exit and error here is silent, so a sale is never
        /// interrupted by the kitchen printer.
        /// </summary>
        public void PrintKitchenOrder(List<OrderItem> items, string orderNumber, string tableNumber = "")
        {
            try
            {
                if (!IsKitchenPrinterEnabled())
                {
                    return;
                }

                string printerName = GetDefaultKitchenPrinter();
                if (string.IsNullOrEmpty(printerName) || printerName == "Default Printer")
                {
                    return;
                }

                using var doc = new PrintDocument();
                doc.PrinterSettings.PrinterName = printerName;
                // Per-item allowance is 23 units, or 35 with components. For example, three items
                // with one having components give 400 + 23 + 23 + 35 = 481.
                doc.DefaultPageSettings.PaperSize = new PaperSize("KitchenOrder", 300, 400 + items.Sum(i => string.IsNullOrEmpty(i.Components) ? 23 : 35));
                doc.DefaultPageSettings.Margins = new Margins(10, 10, 10, 10);
                doc.PrintPage += (sender, e) => DrawKitchenOrder(e.Graphics, items, orderNumber, tableNumber);
                doc.Print();
            }
            catch (Exception)
            {
                // Silent fail for kitchen printing
            }
        }

        /// <summary>
        /// Uses larger fonts and an 18-unit line height for readability. Names and components are
        /// neither truncated nor wrapped, so long text can run past the roll width.
        /// </summary>
        private void DrawKitchenOrder(Graphics? g, List<OrderItem> items, string orderNumber, string tableNumber)
        {
            if (g == null) return;

            using var titleFont = new Font("Arial", 16, FontStyle.Bold);
            using var headerFont = new Font("Arial", 12, FontStyle.Bold);
            using var normalFont = new Font("Arial", 10);
            using var smallFont = new Font("Arial", 8);

            float y = 10;
            float leftMargin = 10;
            float lineHeight = 18;

            g.DrawString("========================", headerFont, Brushes.Black, leftMargin, y);
            y += lineHeight;
            g.DrawString("KITCHEN ORDER", titleFont, Brushes.Black, leftMargin, y);
            y += lineHeight;
            g.DrawString("========================", headerFont, Brushes.Black, leftMargin, y);
            y += lineHeight + 10;
            
            g.DrawString($"Order #: {orderNumber}", normalFont, Brushes.Black, leftMargin, y);
            y += lineHeight;
            g.DrawString($"Time: {DateTime.Now:HH:mm}", normalFont, Brushes.Black, leftMargin, y);
            y += lineHeight;
            
            if (!string.IsNullOrEmpty(tableNumber))
            {
                g.DrawString($"Table: {tableNumber}", normalFont, Brushes.Black, leftMargin, y);
                y += lineHeight;
            }
            
            y += 10;
            g.DrawString("------------------------", headerFont, Brushes.Black, leftMargin, y);
            y += lineHeight;

            foreach (var item in items)
            {
                // Quantity uses its default ToString, not F2, so the ticket shows the bare number
                // before "x".
                g.DrawString($"{item.Quantity}x {item.ProductName}", headerFont, Brushes.Black, leftMargin, y);
                y += lineHeight;
                
                if (!string.IsNullOrEmpty(item.Components))
                {
                    g.DrawString($"  {item.Components}", smallFont, Brushes.Black, leftMargin, y);
                    y += 12;
                }
                // An extra 5-unit gap after each item; with the 18-unit line this gives the 23
                // units per item assumed by the page height.
                y += 5;
            }

            y += 10;
            g.DrawString("========================", headerFont, Brushes.Black, leftMargin, y);
        }

        // SETTINGS HELPER METHODS - NO UI, ONLY DATABASE
        private bool IsReceiptPrinterEnabled()
        {
            try
            {
                string setting = DatabaseHelper.GetSetting("ReceiptEnabled", "true");
                // Only "1" or "true" in any case enables printing; any other stored value disables
                // it.
                return setting == "1" || setting.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            catch { return true; }
        }

        private bool IsKitchenPrinterEnabled()
        {
            try
            {
                string setting = DatabaseHelper.GetSetting("KitchenPrinterEnabled", "true");
                return setting == "1" || setting.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            catch { return false; }
        }

        private string GetDefaultReceiptPrinter()
        {
            try
            {
                // Any failure returns "", which PrintReceipt treats as no printer configured.
                return DatabaseHelper.GetSetting("DefaultReceiptPrinter", "");
            }
            catch { return ""; }
        }

        private string GetDefaultKitchenPrinter()
        {
            try
            {
                return DatabaseHelper.GetSetting("DefaultKitchenPrinter", "");
            }
            catch { return ""; }
        }
    }

    /// <summary>
    /// The defaults here appear on receipts whenever the matching setting row is absent or the
    /// settings read fails.
    /// </summary>
    public class BusinessInfo
    {
        public string Name { get; set; } = "POINT OF SALE";
        public string Address { get; set; } = "";
        public string Phone { get; set; } = "";
        public string Email { get; set; } = "";
        public string TPIN { get; set; } = "0000000000";
        public string SDCID { get; set; } = "SDC000";
        public string LogoPath { get; set; } = "";
    }
}
