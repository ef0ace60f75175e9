/*
 * Pins the text CurrencyHelper produces. Format gives ZMW with a comma thousands separator and two
 * decimals, and the sale screens' string stripping must be able to parse that back under the
 * invariant culture. FormatForExport gives plain two-decimal figures with no separator for CSV.
 */
using System.Globalization;
using Xunit;

namespace Point_of_sale.Tests
{
    public class CurrencyHelperTests
    {
        [Fact]
        public void Format_GivesKwachaThatTheSaleScreensParseBack()
        {
            string label = "Total: " + CurrencyHelper.Format(1234.5m, true);
            Assert.Equal("Total: ZMW 1,234.50", label);

            // as CashierDashboardForm reads lblTotal and lblSubtotal back
            Assert.Equal(1234.5m, decimal.Parse(label.Replace("Total: ", "").Replace("ZMW", "").Replace(" ", "").Trim(), CultureInfo.InvariantCulture));
            Assert.Equal(1234.5m, decimal.Parse(label.Split(':')[1].Replace("ZMW", "").Trim(), CultureInfo.InvariantCulture));
            Assert.Equal("1,234.50", CurrencyHelper.Format(1234.5m, false));
        }

        [Fact]
        public void FormatForExport_HasNoThousandsSeparatorForCsv()
        {
            Assert.Equal("1234567.80", CurrencyHelper.FormatForExport(1234567.8m));
            // A negative amount keeps its minus sign and two decimals.
            Assert.Equal("-5.00", CurrencyHelper.FormatForExport(-5m));
        }
    }
}
