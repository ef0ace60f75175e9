/*
 * Finds the logged-in cashier's latest open shift, totals that cashier's cash sales since the
 * shift started, and closes the shift with the counted cash. Each call opens its own connection.
 * CurrentShift is queried again on every access, so each method acts on whatever open shift the
 * database holds when it is called, keyed by UserSession.UserId.
 */
using System;
using System.Data.SQLite;

namespace Point_of_sale
{
    /// <summary>
    /// The logged-in cashier's open shift in the Shifts table
    /// </summary>
    public static class ShiftManager
    {
        /// <summary>
        /// Returns null when the cashier has no open row; if several are open, the highest Id wins.
        /// </summary>
        public static Shift CurrentShift
        {
            get
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("SELECT * FROM Shifts WHERE Status = 'Open' AND CashierId = @CashierId ORDER BY Id DESC LIMIT 1", conn))
                    {
                        cmd.Parameters.AddWithValue("@CashierId", UserSession.UserId);
                        using (var reader = cmd.ExecuteReader())
                        {
                            if (!reader.Read()) return null;
                            return new Shift
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                CashierId = Convert.ToInt32(reader["CashierId"]),
                                CashierName = reader["CashierName"].ToString(),
                                StartTime = reader["StartTime"].ToString(),
                                OpeningBalance = Convert.ToDecimal(reader["OpeningBalance"]),
                                Status = reader["Status"].ToString()
                            };
                        }
                    }
                }
            }
        }

        public static decimal GetTotalCashSalesForCurrentShift()
        {
            var shift = CurrentShift;
            // With no open shift the total is 0 rather than an error.
            if (shift == null) return 0;

            using (var conn = DatabaseHelper.GetConnection())
            {
                conn.Open();
                // IFNULL turns an empty match into 0 so the scalar always converts to a decimal.
                // Sales are matched by name, not Id, and the date test compares stored values, so
                // it follows time order only when both columns use the same sortable format.
                using (var cmd = new SQLiteCommand(@"SELECT IFNULL(SUM(TotalAmount), 0) FROM Sales 
                               WHERE PaymentMethod = 'Cash' AND CashierName = @CashierName AND SaleDate >= @StartTime", conn))
                {
                    cmd.Parameters.AddWithValue("@CashierName", shift.CashierName);
                    cmd.Parameters.AddWithValue("@StartTime", shift.StartTime);
                    return Convert.ToDecimal(cmd.ExecuteScalar());
                }
            }
        }

        public static void CloseShift(decimal expectedCash, decimal actualCash, string notes)
        {
            var shift = CurrentShift;
            // Unlike the total, closing with no open shift throws.
            if (shift == null) throw new InvalidOperationException("No active shift found.");

            using (var conn = DatabaseHelper.GetConnection())
            {
                conn.Open();
                // ClosingBalance receives the expected amount, while the counted cash goes to
                // ActualCash.
                using (var cmd = new SQLiteCommand(@"UPDATE Shifts SET EndTime = @EndTime, ClosingBalance = @Expected, ActualCash = @Actual, 
                               Difference = @Difference, Status = 'Closed', Notes = @Notes WHERE Id = @Id", conn))
                {
                    cmd.Parameters.AddWithValue("@EndTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@Expected", expectedCash);
                    cmd.Parameters.AddWithValue("@Actual", actualCash);
                    // A negative difference means the drawer is short: expected 500 and actual 480
                    // store -20.
                    cmd.Parameters.AddWithValue("@Difference", actualCash - expectedCash);
                    // Null notes are stored as an empty string.
                    cmd.Parameters.AddWithValue("@Notes", notes ?? "");
                    cmd.Parameters.AddWithValue("@Id", shift.Id);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
