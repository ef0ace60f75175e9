/*
 * Checks ShiftManager against rows inserted straight into Shifts and Sales. It covers which open
 * shift is current for the logged-in cashier, which sales count towards its cash total, and what
 * closing a shift writes back. Each test logs in cashier 7 first, because the current shift
 * depends on the logged-in cashier.
 */
using System;
using Xunit;

namespace Point_of_sale.Tests
{
    public class ShiftManagerTests : DatabaseTest
    {
        [Fact]
        public void CashSales_CountOnlyThisCashiersCashSalesSinceTheShiftStarted()
        {
            UserSession.Login(7, "mary", "Mary Banda", "Cashier");
            Sql("INSERT INTO Shifts (CashierId, CashierName, StartTime, OpeningBalance, Status, EndTime) VALUES (7, 'Mary Banda', '2026-01-01 08:00:00', 50, 'Closed', '2026-01-01 17:00:00')");
            Sql("INSERT INTO Shifts (CashierId, CashierName, StartTime, OpeningBalance, Status) VALUES (8, 'John Phiri', '2026-01-02 08:00:00', 70, 'Open')");
            // Mary's only shift is closed and the open one belongs to cashier 8, so no shift is
            // current.
            Assert.Null(ShiftManager.CurrentShift);

            // Mary's open shift, starting at 08:00 on 2 January, becomes the current one.
            Sql("INSERT INTO Shifts (CashierId, CashierName, StartTime, OpeningBalance, Status) VALUES (7, 'Mary Banda', '2026-01-02 08:00:00', 100, 'Open')");
            // Only R1 (40) and R2 (25.5) count, giving 65.5. R3 and R4 are not cash, R5 belongs to
            // another cashier, and R6 falls on the day before the shift started.
            Sql(@"INSERT INTO Sales (SaleDate, TotalAmount, PaymentMethod, CashierName, ReceiptNumber) VALUES
                  ('2026-01-02 09:00:00', 40, 'Cash', 'Mary Banda', 'R1'),
                  ('2026-01-02 09:30:00', 25.5, 'Cash', 'Mary Banda', 'R2'),
                  ('2026-01-02 10:00:00', 80, 'Card', 'Mary Banda', 'R3'),
                  ('2026-01-02 10:30:00', 60, 'Mobile Money (MTN)', 'Mary Banda', 'R4'),
                  ('2026-01-02 11:00:00', 90, 'Cash', 'John Phiri', 'R5'),
                  ('2026-01-01 12:00:00', 15, 'Cash', 'Mary Banda', 'R6')");

            var shift = ShiftManager.CurrentShift;
            // The opening balance of 100 comes from the open shift, not from the closed one with
            // 50.
            Assert.Equal(100m, shift.OpeningBalance);
            Assert.Equal("Mary Banda", shift.CashierName);
            Assert.Equal(65.5m, ShiftManager.GetTotalCashSalesForCurrentShift());
        }

        [Fact]
        public void CloseShift_WritesTheCountAndEndsTheShift()
        {
            UserSession.Login(7, "mary", "Mary Banda", "Cashier");
            Sql("INSERT INTO Shifts (CashierId, CashierName, StartTime, OpeningBalance, Status) VALUES (7, 'Mary Banda', '2026-01-02 08:00:00', 100, 'Open')");

            // The expected cash is 165.5 and the counted cash is 160.
            ShiftManager.CloseShift(165.5m, 160m, "short");

            var row = DatabaseHelper.GetDataTable("SELECT * FROM Shifts").Rows[0];
            Assert.Equal("Closed", row["Status"]);
            Assert.Equal(165.5m, Convert.ToDecimal(row["ClosingBalance"]));
            Assert.Equal(160m, Convert.ToDecimal(row["ActualCash"]));
            // The difference is counted minus expected: 160 − 165.5 = −5.5.
            Assert.Equal(-5.5m, Convert.ToDecimal(row["Difference"]));
            Assert.Equal("short", row["Notes"]);
            // EndTime is stored as text in the same yyyy-MM-dd HH:mm:ss form as the inserted
            // StartTime values.
            Assert.True(DateTime.TryParseExact(row["EndTime"].ToString(), "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out _));
            // Once closed, the shift is no longer current.
            Assert.Null(ShiftManager.CurrentShift);
        }
    }
}
