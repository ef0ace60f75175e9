/*
 * Works out cart discounts from promotions stored in the database. LoadPromotionsIfNeeded reads
 * active promotions, highest priority first, with their conditions and rewards into a static list
 * that is reused for five minutes or until ClearCache drops it. CalculateDiscounts filters that
 * list by date and time window and requires every condition to hold through EvaluateCondition and
 * EvaluateOperator. It then prices each reward with CalculateRewardAmount. The first applying
 * promotion that cannot stack ends the scan, so priority order decides which promotions combine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data.SQLite;

namespace Point_of_sale
{
    public class Promotion
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string StartTime { get; set; } = string.Empty; // HH:mm
        public string EndTime { get; set; } = string.Empty;   // HH:mm
        public int Priority { get; set; }
        public bool IsActive { get; set; }
        public bool CanStack { get; set; }
        
        public List<PromotionCondition> Conditions { get; set; } = new List<PromotionCondition>();
        public List<PromotionReward> Rewards { get; set; } = new List<PromotionReward>();
    }

    public class PromotionCondition
    {
        public int Id { get; set; }
        public string ConditionType { get; set; } = string.Empty; // Quantity, Total, Category, Product
        public string Operator { get; set; } = string.Empty; // =, >, >=, <, <=
        public string Value { get; set; } = string.Empty;
    }

    public class PromotionReward
    {
        public int Id { get; set; }
        public string RewardType { get; set; } = string.Empty; // Percent, Amount, FreeItem
        public decimal Value { get; set; }
        public string AppliesTo { get; set; } = string.Empty; // Total, Category, Item
        /// <summary>
        /// Read as a product id by Item rewards, and joined as a MenuCategories id to fill
        /// TargetCategory whatever AppliesTo says.
        /// </summary>
        public int? TargetId { get; set; }
        public string TargetCategory { get; set; } = string.Empty; // name of the MenuCategories row TargetId names
    }

    /// <summary>
    /// One entry per reward that produced a positive rounded amount; a promotion with several
    /// rewards yields several entries sharing its PromotionId.
    /// </summary>
    public class AppliedDiscount
    {
        public int PromotionId { get; set; }
        public string PromotionName { get; set; } = string.Empty;
        public decimal Amount { get; set; }
    }

    public static class PromotionEngine
    {
        /// <summary>
        /// Shared by every caller: null means never loaded or cleared, and an empty list means
        /// nothing is active or the last load failed.
        /// </summary>
        private static List<Promotion> _activePromotions = null;
        private static DateTime _lastLoadTime = DateTime.MinValue;
        private static readonly TimeSpan CacheDuration = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Forces the next CalculateDiscounts call to reload from the database, however recent the
        /// last load was.
        /// </summary>
        public static void ClearCache()
        {
            _activePromotions = null;
        }

        private static void LoadPromotionsIfNeeded()
        {
            // A cache hit needs both a list and a load younger than CacheDuration. After a failed
            // load the list is empty and _lastLoadTime keeps its earlier value, so another attempt
            // is made once that earlier time is five minutes old.
            if (_activePromotions != null && (DateTime.Now - _lastLoadTime) < CacheDuration)
                return;

            // Assigned before querying so a failure leaves an empty, non-null list, and
            // CalculateDiscounts sees no promotions instead of null.
            _activePromotions = new List<Promotion>();

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    
                    // Load active promotions
                    using (var cmd = new SQLiteCommand("SELECT * FROM Promotions WHERE IsActive = 1 ORDER BY Priority DESC", conn))
                    using (var reader = cmd.ExecuteReader())
                    {
                        // The list keeps the descending Priority order of the rows, which
                        // CalculateDiscounts relies on when it stops at a non-stackable promotion.
                        while (reader.Read())
                        {
                            var promo = new Promotion
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                Name = reader["Name"].ToString(),
                                Type = reader["Type"].ToString(),
                                Priority = Convert.ToInt32(reader["Priority"]),
                                CanStack = Convert.ToInt32(reader["CanStack"]) == 1
                            };
                            
                            // Dates are stored as text and parsed with the invariant culture; a
                            // NULL column leaves that side of the range open.
                            if (reader["StartDate"] != DBNull.Value) 
                                promo.StartDate = DateTime.Parse(reader["StartDate"].ToString(), CultureInfo.InvariantCulture);
                            if (reader["EndDate"] != DBNull.Value) 
                                promo.EndDate = DateTime.Parse(reader["EndDate"].ToString(), CultureInfo.InvariantCulture);
                                
                            // A NULL time column becomes an empty string through DBNull.ToString,
                            // which CalculateDiscounts treats as no limit.
                            promo.StartTime = reader["StartTime"].ToString();
                            promo.EndTime = reader["EndTime"].ToString();

                            _activePromotions.Add(promo);
                        }
                    }

                    // Load Conditions and Rewards for each promotion
                    foreach (var p in _activePromotions)
                    {
                        // Conditions
                        using (var cond = new SQLiteCommand("SELECT * FROM PromotionConditions WHERE PromotionId = @PromoId", conn))
                        {
                            // Each promotion runs its own condition query and reward query on the
                            // same open connection, so a load costs two queries per active
                            // promotion.
                            cond.Parameters.AddWithValue("@PromoId", p.Id);
                            using (var reader = cond.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    p.Conditions.Add(new PromotionCondition
                                    {
                                        Id = Convert.ToInt32(reader["Id"]),
                                        ConditionType = reader["ConditionType"].ToString(),
                                        Operator = reader["Operator"].ToString(),
                                        Value = reader["Value"].ToString()
                                    });
                                }
                            }
                        }

                        // Rewards
                        using (var rew = new SQLiteCommand("SELECT r.*, c.Name AS CategoryName FROM PromotionRewards r LEFT JOIN MenuCategories c ON c.Id = r.TargetId WHERE r.PromotionId = @PromoId", conn))
                        {
                            rew.Parameters.AddWithValue("@PromoId", p.Id);
                            using (var reader = rew.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // When TargetId matches no MenuCategories row, the LEFT JOIN
                                    // gives a NULL CategoryName that becomes an empty string here.
                                    p.Rewards.Add(new PromotionReward
                                    {
                                        Id = Convert.ToInt32(reader["Id"]),
                                        RewardType = reader["RewardType"].ToString(),
                                        Value = Convert.ToDecimal(reader["Value"]),
                                        AppliesTo = reader["AppliesTo"].ToString(),
                                        TargetId = reader["TargetId"] == DBNull.Value ? null : (int?)Convert.ToInt32(reader["TargetId"]),
                                        TargetCategory = reader["CategoryName"].ToString()
                                    });
                                }
                            }
                        }
                    }
                }
                _lastLoadTime = DateTime.Now;
            }
            catch (Exception)
            {
                // a promotion without its conditions or rewards must not apply
                _activePromotions.Clear();
            }
        }

        public static List<AppliedDiscount> CalculateDiscounts(List<OrderItem> cart)
        {
            LoadPromotionsIfNeeded();
            var results = new List<AppliedDiscount>();
            // A null or empty cart, or no active promotions, gives an empty list, never null.
            if (cart == null || !cart.Any() || !_activePromotions.Any()) return results;

            DateTime now = DateTime.Now;
            // The zero-padded 24-hour text lets times be compared as strings: "09:05" sorts before
            // "17:30", just as the clock times do.
            string nowTime = now.ToString("HH:mm");

            // Only promotions that pass the window and condition checks reach the stacking check
            // at the end of the loop. A non-stackable one ends the loop even if none of its
            // rewards gave an amount, while a stackable one lets lower-priority promotions add
            // entries.
            foreach (var promo in _activePromotions)
            {
                // 1. Check Date/Time validity
                if (promo.StartDate.HasValue && now < promo.StartDate.Value) continue;
                // This compares against the full current date and time, and a date parsed without
                // a time part is midnight, so such an EndDate stops the promotion from the start
                // of that day.
                if (promo.EndDate.HasValue && now > promo.EndDate.Value) continue;
                if (!string.IsNullOrEmpty(promo.StartTime) && string.Compare(nowTime, promo.StartTime) < 0) continue;
                // Both bounds include their minute: with "11:00" to "14:00", the promotion still
                // applies at 14:00 but not at 14:01.
                if (!string.IsNullOrEmpty(promo.EndTime) && string.Compare(nowTime, promo.EndTime) > 0) continue;

                // 2. Evaluate Conditions
                bool conditionsMet = true;
                // Conditions combine with AND, and a promotion with no conditions goes straight to
                // its rewards.
                foreach (var cond in promo.Conditions)
                {
                    if (!EvaluateCondition(cond, cart))
                    {
                        conditionsMet = false;
                        break;
                    }
                }

                if (!conditionsMet) continue;

                // 3. Apply Rewards
                foreach (var reward in promo.Rewards)
                {
                    // Each reward is priced on its own; a zero amount, for example when the target
                    // is not in the cart, adds no entry.
                    var discount = CalculateRewardAmount(reward, cart);
                    if (discount > 0)
                    {
                        results.Add(new AppliedDiscount
                        {
                            PromotionId = promo.Id,
                            PromotionName = promo.Name,
                            Amount = discount
                        });
                    }
                }

                // If not stackable, stop checking others
                if (!promo.CanStack) break;
            }

            // Entries come in promotion priority order, then in reward order within each
            // promotion.
            return results;
        }

        private static bool EvaluateCondition(PromotionCondition cond, List<OrderItem> cart)
        {
            // ConditionType must match exactly, including case; any other value falls through to
            // false, so that promotion never applies.
            switch (cond.ConditionType)
            {
                case "Quantity":
                    // Quantity sums units across all lines: lines of 2 and 3 give 5, so ">=" with
                    // "5" holds.
                    int totalQty = cart.Sum(i => i.Quantity);
                    return EvaluateOperator(totalQty, cond.Operator, cond.Value);
                
                case "Total":
                    decimal totalVal = cart.Sum(i => i.TotalPrice);
                    return EvaluateOperator(totalVal, cond.Operator, cond.Value);

                case "Category":
                    // Category and Product conditions ignore Operator and only need at least one
                    // matching line; the category text must be equal exactly.
                    return cart.Any(i => i.Category == cond.Value);

                case "Product":
                    // A Value that is not an integer makes the condition false.
                    if (int.TryParse(cond.Value, out int productId))
                        return cart.Any(i => i.ProductId == productId);
                    break;
            }
            return false;
        }

        private static bool EvaluateOperator(decimal actual, string op, string targetValue)
        {
            // The target is parsed with the current culture, and a non-numeric Value fails the
            // condition instead of throwing. Example: "Total" with ">=" and "50" on a 62.40 cart
            // holds.
            if (!decimal.TryParse(targetValue, out decimal target)) return false;

            switch (op)
            {
                case "=": return actual == target;
                case ">": return actual > target;
                case ">=": return actual >= target;
                case "<": return actual < target;
                case "<=": return actual <= target;
                default: return false;
            }
        }

        private static decimal CalculateRewardAmount(PromotionReward reward, List<OrderItem> cart)
        {
            // An unknown AppliesTo or RewardType leaves this at 0, which CalculateDiscounts drops.
            decimal discount = 0;

            switch (reward.AppliesTo)
            {
                case "Total":
                    decimal totalAmt = cart.Sum(i => i.TotalPrice);
                    // Value is a percentage, so 15 on an 80.00 total gives 12.00, while an Amount
                    // reward gives its fixed Value whatever the total.
                    if (reward.RewardType == "Percent") discount = totalAmt * (reward.Value / 100);
                    else if (reward.RewardType == "Amount") discount = reward.Value;
                    break;

                case "Category":
                    // Only lines whose Category equals TargetCategory count here. A fixed Amount
                    // is given only when those lines sum above zero.
                    decimal catAmt = cart.Where(i => i.Category == reward.TargetCategory).Sum(i => i.TotalPrice);
                    if (reward.RewardType == "Percent") discount = catAmt * (reward.Value / 100);
                    else if (reward.RewardType == "Amount" && catAmt > 0) discount = reward.Value;
                    break;

                case "Item":
                    // Only the first line with the product counts, and a null TargetId matches no
                    // line. FreeItem gives one UnitPrice whatever the Quantity, so 3 units at 4.50
                    // give 4.50.
                    var item = cart.FirstOrDefault(i => i.ProductId == reward.TargetId);
                    if (item != null)
                    {
                        if (reward.RewardType == "Percent") discount = item.TotalPrice * (reward.Value / 100);
                        else if (reward.RewardType == "Amount") discount = reward.Value;
                        else if (reward.RewardType == "FreeItem") discount = item.UnitPrice; // Simplest free item
                    }
                    break;
            }

            // Math.Round on a decimal uses banker's rounding by default: 2.345 becomes 2.34 and
            // 2.355 becomes 2.36.
            return Math.Round(discount, 2);
        }
    }
}
