/*
 * Logs in an admin, shows the admin dashboard and invokes each sidebar and quick-action handler by
 * name. The form each handler opens is checked against a table of expected types, and the sale
 * buttons expect the open-shift form. Each opened form shows a message box it owns and is then
 * closed inside the answer callback. Afterward the dashboard's main panel must hold the same
 * controls it started with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Point_of_sale.Tests
{
    public class DashboardTests : DatabaseTest
    {
        [Fact]
        public void EverySidebarAndQuickActionButton_OpensItsScreen()
        {
            UserSession.Login(1, "admin", "Grace Mulenga", "Admin");
            // Keys are handler method names, not control names, and several handlers may expect
            // the same form type.
            var screens = new Dictionary<string, Type>
            {
                ["btnUsers_Click"] = typeof(UsersManagementForm), ["btnQuickUser_Click"] = typeof(UsersManagementForm),
                ["btnProducts_Click"] = typeof(ProductManagementForm), ["btnQuickProduct_Click"] = typeof(ProductManagementForm),
                ["btnCategories_Click"] = typeof(CategoryManagementForm), ["btnInventory_Click"] = typeof(InventoryManagementForm),
                ["btnReports_Click"] = typeof(SalesManagementForm), ["btnPurchases_Click"] = typeof(PurchaseReportForm),
                ["btnShiftReports_Click"] = typeof(ShiftReportForm), ["btnSettings_Click"] = typeof(SettingsForm),
                ["btnBackup_Click"] = typeof(BackupManagementForm), ["btnRecordPurchase_Click"] = typeof(PurchaseEntryForm),
                ["btnQuickRefund_Click"] = typeof(RefundForm), ["btnQuickSale_Click"] = typeof(OpenShiftForm), ["btnPOS_Click"] = typeof(OpenShiftForm),
                ["btnPromotions_Click"] = typeof(PromotionManagementForm)
            };

            using (var dashboard = new AdminDashboardForm())
            {
                dashboard.Show();
                // Snapshot of the main panel's controls, compared in order at the end to show that
                // opening the screens added or removed none of them.
                var panels = Ui.Get<Panel>(dashboard, "panelMain").Controls.Cast<Control>().ToList();
                foreach (var screen in screens)
                {
                    Type opened = null;
                    // each screen shows a message, as its own checks do, and the screen owns that message box
                    Ui.Answer(() => Ui.Click(dashboard, screen.Key), f => { opened = f.GetType(); Ui.Answer(() => MessageBox.Show(f, "Saved")); f.Close(); });
                    // opened stays null if the handler shows no form, and the failure message then
                    // names the handler and what it opened.
                    Assert.True(screen.Value == opened, screen.Key + " opened " + opened);
                }

                // under Mono a screen nobody disposed lays itself out from its finalizer, with its fonts already finalized
                GC.Collect(); GC.WaitForPendingFinalizers();
                GC.Collect(); GC.WaitForPendingFinalizers();

                // the dashboard's own panels stay in place
                Assert.Equal(panels, Ui.Get<Panel>(dashboard, "panelMain").Controls.Cast<Control>());
            }
        }
    }
}
