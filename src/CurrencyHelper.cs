using System.Globalization;

namespace Point_of_sale
{
    /// <summary>
    /// Money in Zambian kwacha, formatted with the invariant culture so the sale screens can parse it back
    /// </summary>
    public static class CurrencyHelper
    {
        public const string Symbol = "ZMW";

        public static string Format(decimal amount, bool withSymbol)
        {
            string number = amount.ToString("N2", CultureInfo.InvariantCulture);
            return withSymbol ? Symbol + " " + number : number;
        }

        public static string FormatForExport(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
