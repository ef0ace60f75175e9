/*
 * Plain data classes that carry product, order line, sale, refund and shift data between the
 * database and the screens. Apart from Sale.NetSales they hold no logic, their string properties
 * start empty rather than null, and their money amounts are decimal.
 */
using System;

namespace Point_of_sale
{
    /// <summary>
    /// A row of the Products table
    /// </summary>
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Barcode { get; set; } = string.Empty;
        public decimal Price { get; set; }
        public decimal CostPrice { get; set; }
        public decimal TaxRate { get; set; }
        public int Stock { get; set; }
        public string Category { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string ImageName { get; set; } = string.Empty;
        public string Components { get; set; } = string.Empty;
    }

    /// <summary>
    /// A line of the order on a sale screen
    /// </summary>
    public class OrderItem
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; } = string.Empty;
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal CostPrice { get; set; }
        /// <summary>
        /// TotalPrice is stored rather than computed, so whoever changes Quantity or UnitPrice must
        /// update it too.
        /// </summary>
        public decimal TotalPrice { get; set; }
        public string Category { get; set; } = string.Empty;
        public string Components { get; set; } = string.Empty;
    }

    /// <summary>
    /// A sale with its refunds, as the sales report lists it
    /// </summary>
    public class Sale
    {
        public int Id { get; set; }
        public DateTime SaleDate { get; set; }
        public string ReceiptNumber { get; set; } = string.Empty;
        public string CashierName { get; set; } = string.Empty;
        public string CustomerType { get; set; } = string.Empty;
        public string PaymentMethod { get; set; } = string.Empty;
        public decimal TotalAmount { get; set; }
        public decimal RefundedAmount { get; set; }
        /// <summary>
        /// This is derived on every read and has no setter. For example, a sale of 120.00 with
        /// 20.00 refunded gives 100.00.
        /// </summary>
        public decimal NetSales => TotalAmount - RefundedAmount;
        public decimal TotalCost { get; set; }
        public decimal RefundedCost { get; set; }
        /// <summary>
        /// Profit is set by whoever fills the object and is not derived here from the other
        /// amounts.
        /// </summary>
        public decimal Profit { get; set; }
    }

    public class SaleItem
    {
        public string ProductName { get; set; } = string.Empty;
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal CostPrice { get; set; }
        public decimal TotalPrice { get; set; }
    }

    public class SaleItemForRefund
    {
        public int Id { get; set; }
        public int ProductId { get; set; }
        public string ProductName { get; set; } = string.Empty;
        public int OriginalQuantity { get; set; }
        /// <summary>
        /// Both quantities are plain settable values, and this class enforces no relation between
        /// them.
        /// </summary>
        public int AvailableQuantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal CostPrice { get; set; }
        public decimal TotalPrice { get; set; }
    }

    public class RefundItemData
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; } = string.Empty;
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal CostPrice { get; set; }
        /// <summary>
        /// TotalRefund is a plain value, and nothing here ties it to Quantity times UnitPrice.
        /// </summary>
        public decimal TotalRefund { get; set; }
    }

    /// <summary>
    /// A row of the Shifts table
    /// </summary>
    public class Shift
    {
        public int Id { get; set; }
        public int CashierId { get; set; }
        public string CashierName { get; set; } = string.Empty;
        /// <summary>
        /// StartTime is kept as text, like the value OpenShiftForm writes, rather than parsed into
        /// a DateTime.
        /// </summary>
        public string StartTime { get; set; } = string.Empty;
        public decimal OpeningBalance { get; set; }
        public string Status { get; set; } = string.Empty;
    }
}
