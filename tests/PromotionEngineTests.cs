/*
 * Tests the promotion engine against rows written straight into the promotion tables, all scored
 * on one fixed two-item cart. Promo inserts a promotion with its conditions and rewards. Apply
 * clears the engine's cache before calculating, so each test's own rows are read, and then sums
 * the discounts per promotion name. The tests cover condition operators, reward kinds and targets,
 * date and time windows, and how priority and stacking end the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Point_of_sale.Tests
{
    public class PromotionEngineTests : DatabaseTest
    {
        /// <summary>
        /// The quantities add up to 2 + 1 = 3 and the totals to 50 + 12.5 = 62.5. The conditions
        /// and rewards below are chosen around these two figures and the Food and Drinks
        /// categories.
        /// </summary>
        private static readonly List<OrderItem> Cart = new List<OrderItem>
        {
            new OrderItem { ProductId = 1, ProductName = "Nshima", Quantity = 2, UnitPrice = 25m, TotalPrice = 50m, Category = "Food" },
            new OrderItem { ProductId = 2, ProductName = "Fanta", Quantity = 1, UnitPrice = 12.5m, TotalPrice = 12.5m, Category = "Drinks" }
        };

        /// <summary>
        /// A promotion with no rewards given gets an Amount reward of 1 off the total, so any
        /// promotion that qualifies appears in Apply. Names must be unique and free of quotes,
        /// because the new Id is looked up by name.
        /// </summary>
        private static void Promo(string name, string conditions = "", string rewards = "('Amount', 1, 'Total', NULL)",
            int priority = 0, bool canStack = true, string dates = "NULL, NULL", string times = "NULL, NULL")
        {
            Sql($"INSERT INTO Promotions (Name, Type, StartDate, EndDate, StartTime, EndTime, Priority, IsActive, CanStack) VALUES ('{name}', 'Fixed', {dates}, {times}, {priority}, 1, {(canStack ? 1 : 0)})");
            long id = Count($"SELECT Id FROM Promotions WHERE Name = '{name}'");
            // Conditions and rewards are passed as SQL VALUES tuples, one per row, and the SELECT
            // puts the new promotion Id in front of each tuple.
            if (conditions != "")
                Sql("INSERT INTO PromotionConditions (PromotionId, ConditionType, Operator, Value) SELECT " + id + ", * FROM (VALUES " + conditions + ")");
            Sql("INSERT INTO PromotionRewards (PromotionId, RewardType, Value, AppliesTo, TargetId) SELECT " + id + ", * FROM (VALUES " + rewards + ")");
        }

        /// <summary>
        /// Summing per name turns a promotion with several rewards into one figure. For example,
        /// "two rewards" gives 1 off the total plus 50% of 12.5, which is 7.25.
        /// </summary>
        private static Dictionary<string, decimal> Apply()
        {
            // Clearing first makes the engine read the rows this test just inserted.
            PromotionEngine.ClearCache();
            return PromotionEngine.CalculateDiscounts(Cart).GroupBy(d => d.PromotionName).ToDictionary(g => g.Key, g => g.Sum(d => d.Amount));
        }

        [Fact]
        public void Conditions_AllMustHoldWithTheirOperators()
        {
            // Quantity is counted over the whole cart, so 2 + 1 = 3 makes "= 3" hold and "> 3"
            // fail, although no single item has a quantity of 3.
            Promo("qty equals 3", "('Quantity', '=', '3')");
            Promo("qty over 3", "('Quantity', '>', '3')");
            // Against the 62.5 total, ">=" and "<=" both hold at the boundary, while "< 60" fails.
            Promo("total at least 62.5", "('Total', '>=', '62.5')");
            Promo("total under 60", "('Total', '<', '60')");
            Promo("total at most 62.5", "('Total', '<=', '62.5')");
            Promo("food", "('Category', '=', 'Food')");
            Promo("bakery", "('Category', '=', 'Bakery')");
            // Product compares the product id, so 2 matches the Fanta and 9 matches nothing.
            Promo("fanta", "('Product', '=', '2')");
            Promo("missing product", "('Product', '=', '9')");
            // Every condition must hold. Here Drinks is in the cart and 3 >= 3, whereas "one
            // fails" needs more than 3.
            Promo("both hold", "('Category', '=', 'Drinks'), ('Quantity', '>=', '3')");
            Promo("one fails", "('Category', '=', 'Drinks'), ('Quantity', '>', '3')");
            // A value that is not a number, or an operator the engine does not know, makes the
            // condition fail instead of firing.
            Promo("bad number", "('Total', '>', 'lots')");
            Promo("bad operator", "('Total', 'BETWEEN', '10')");

            var fired = Apply().Keys.OrderBy(k => k);

            Assert.Equal(new[] { "both hold", "fanta", "food", "qty equals 3", "total at least 62.5", "total at most 62.5" }, fired);
        }

        [Fact]
        public void Rewards_PercentAmountAndFreeItemOnTheTotalACategoryOrAnItem()
        {
            // A Category reward names a MenuCategories id, matched by name to the items' Category.
            // So 71 is Food, the Nshima line, and 72 is Bakery, which no item has.
            Sql("INSERT INTO MenuCategories (Id, Name) VALUES (71, 'Food'), (72, 'Bakery')");
            Promo("percent of total", rewards: "('Percent', 10, 'Total', NULL)");
            Promo("amount off total", rewards: "('Amount', 5, 'Total', NULL)");
            Promo("percent of item", rewards: "('Percent', 15, 'Item', 2)");
            Promo("amount off item", rewards: "('Amount', 3, 'Item', 1)");
            Promo("free item", rewards: "('FreeItem', 0, 'Item', 1)");
            Promo("item not in cart", rewards: "('Amount', 3, 'Item', 9)");
            Promo("two rewards", rewards: "('Amount', 1, 'Total', NULL), ('Percent', 50, 'Item', 2)");
            Promo("percent of food", rewards: "('Percent', 10, 'Category', 71)");
            Promo("amount off food", rewards: "('Amount', 4, 'Category', 71)");
            Promo("amount off bakery", rewards: "('Amount', 4, 'Category', 72)");

            var discounts = Apply();

            // 10% of the 62.5 total is 6.25.
            Assert.Equal(6.25m, discounts["percent of total"]);
            Assert.Equal(5m, discounts["amount off total"]);
            // 15% of the Fanta's 12.5 is 1.875, which comes back rounded to 1.88.
            Assert.Equal(1.88m, discounts["percent of item"]);
            Assert.Equal(3m, discounts["amount off item"]);
            // A free item is worth one unit price, 25, not the 50 that the two Nshima cost.
            Assert.Equal(25m, discounts["free item"]);
            Assert.Equal(7.25m, discounts["two rewards"]);
            Assert.False(discounts.ContainsKey("item not in cart"));
            // 10% of the Food line's 50 gives 5.
            Assert.Equal(5m, discounts["percent of food"]);
            Assert.Equal(4m, discounts["amount off food"]);
            Assert.False(discounts.ContainsKey("amount off bakery"));
        }

        [Fact]
        public void DateAndTimeWindows_LimitWhenAPromotionApplies()
        {
            var now = DateTime.Now;
            // Day gives midnight of today plus the offset, in the date format the Promotions rows
            // use.
            string Day(int offset) => "'" + now.Date.AddDays(offset).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            Promo("running", dates: $"{Day(-1)}, {Day(1)}");
            Promo("not started", dates: $"{Day(1)}, NULL");
            Promo("ended", dates: $"NULL, {Day(-1)}");
            Promo("all day", times: "'00:00', '23:59'");
            // This picks the half of the day that does not contain now. Before noon the promotion
            // starts at 12:00, otherwise it ends at 11:59, so it cannot apply while the test runs.
            Promo("other half of the day", times: now.Hour < 12 ? "'12:00', NULL" : "NULL, '11:59'");

            Assert.Equal(new[] { "all day", "running" }, Apply().Keys.OrderBy(k => k));
        }

        [Fact]
        public void Stacking_AQualifyingPromotionThatCannotStackEndsTheSearchByPriority()
        {
            // Promotions are tried by descending priority. "top" qualifies and stacks. "high"
            // cannot stack but fails its condition, so the search goes on. "middle" qualifies and
            // cannot stack, so it ends the search: "low" is left out, while "top" is kept.
            Promo("top, stacks", priority: 9);
            Promo("high, not qualifying", "('Quantity', '>', '50')", priority: 8, canStack: false);
            Promo("middle, exclusive", priority: 5, canStack: false);
            Promo("low", priority: 1);

            Assert.Equal(new[] { "middle, exclusive", "top, stacks" }, Apply().Keys.OrderBy(k => k));
        }
    }
}
