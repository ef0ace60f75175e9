using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Point_of_sale
{
    public static class CashDrawerHelper
    {
        // Standard cash drawer kick commands
        private static readonly byte[] DRAWER_KICK_PIN2 = { 0x1B, 0x70, 0x00, 0x19, 0xFA };
        /// <summary>
        /// These shared arrays are passed directly to the send calls, so their contents must not be
        /// modified. The two differ only in their third byte.
        /// </summary>
        private static readonly byte[] DRAWER_KICK_PIN5 = { 0x1B, 0x70, 0x01, 0x19, 0xFA };

        // This method determines which kick command to use based on settings
        private static byte[] GetDrawerKickCommand()
        {
            // This uses the same key and default as GetDrawerPin, and the two must stay in step.
            string pin = DatabaseHelper.GetSetting("CashDrawerPin", "Pin2");
            // The comparison is exact and case-sensitive. Only "Pin5" selects the second command,
            // and anything else, such as "pin5" or an empty value, uses pin 2.
            return (pin == "Pin5") ? DRAWER_KICK_PIN5 : DRAWER_KICK_PIN2;
        }

        /// <summary>
        /// Open the cash drawer - main method that checks settings and calls appropriate hardware method
        /// </summary>
        /// <param name="showSimulationMessage">Whether to show the simulation message box</param>
        /// <returns>True if successful</returns>
        public static bool OpenDrawer(bool showSimulationMessage = true)
        {
            // Exceptions are swallowed here so a drawer fault never aborts a sale. The hardware
            // paths catch their own errors and show a dialog first, so a false result may already
            // have been reported to the user.
            try
            {
                // Check if cash drawer is enabled
                if (!IsEnabled())
                {
                    return false; // Don't open if disabled
                }

                string drawerMethod = GetDrawerMethod();

                // Matching ignores case, but any value other than printer or serial, including a
                // misspelling, falls through to simulation. The drawer then reports success
                // without touching any hardware.
                switch (drawerMethod.ToLower())
                {
                    case "printer":
                        return OpenViaPrinterKick();

                    case "serial":
                        return OpenViaSerialPort();

                    case "simulate":
                    default:
                        return SimulateOpen(showSimulationMessage);
                }
            }
            catch (Exception)
            {
                // Silently fail - don't interrupt the sale process
                return false;
            }
        }

        /// <summary>
        /// Open drawer via printer-based drawer kick
        /// This sends a special command through the printer that triggers the drawer
        /// </summary>
        private static bool OpenViaPrinterKick()
        {
            try
            {
                string printerName = GetPrinterName();

                // If no specific printer is set, try to use default receipt printer
                if (string.IsNullOrEmpty(printerName))
                {
                    // This fallback applies only when no drawer-specific printer is stored. The
                    // fallback value then passes the same check below.
                    printerName = DatabaseHelper.GetSetting("DefaultReceiptPrinter", "");
                }

                // Check if printer is configured
                if (string.IsNullOrEmpty(printerName) || printerName == "Default Printer")
                {
                    // "Default Printer" is treated the same as no printer, so the kick is never
                    // sent to an unnamed default.
                    MessageBox.Show(
                        "No printer configured for cash drawer.\n\n" +
                        "Go to Settings → Printers and select a specific printer for the cash drawer.",
                        "Cash Drawer",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }

                // Get the appropriate kick command
                byte[] kickCommand = GetDrawerKickCommand();

                // Send the command to the printer
                bool success = RawPrinterHelper.SendBytesToPrinter(printerName, kickCommand);

                // A failure is shown here and returned as false. When called from TestDrawer, the
                // user then sees a second, generic failure dialog.
                if (!success)
                {
                    MessageBox.Show(
                        $"Failed to send drawer kick command to printer: {printerName}\n\n" +
                        "Check that the printer is connected and supports ESC/POS commands.",
                        "Cash Drawer Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }

                return success;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    $"Error opening cash drawer via printer: {ex.Message}",
                    "Cash Drawer Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
        }

        private static bool OpenViaSerialPort()
        {
            try
            {
                string portName = GetSerialPort();

                if (string.IsNullOrEmpty(portName))
                {
                    MessageBox.Show("No serial port configured for cash drawer.",
                        "Cash Drawer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                byte[] kickCommand = GetDrawerKickCommand();

                // The line settings are fixed at 9600 baud, 8 data bits, no parity and one stop
                // bit. The using block releases the port even if Open or Write throws.
                using (var port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One))
                {
                    port.Open();
                    port.Write(kickCommand, 0, kickCommand.Length);
                    port.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    $"Failed to open cash drawer: {ex.Message}",
                    "Cash Drawer Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
        }

        private static bool SimulateOpen(bool showMessage)
        {
            if (showMessage)
            {
                System.Media.SystemSounds.Exclamation.Play();

                MessageBox.Show(
                    "💵 Cash Drawer Opened (Simulation Mode)\n\n" +
                    "Connect a real cash drawer and change settings to enable hardware mode.",
                    "Cash Drawer - Simulation",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            return true;
        }

        // Helper to parse boolean from settings (handles "1", "true", etc.)
        private static bool ParseBoolSetting(string value, bool defaultValue = false)
        {
            if (string.IsNullOrEmpty(value))
                return defaultValue;
            // Only "1" or a case-insensitive "true" count as enabled. Any other non-empty text,
            // such as "yes", reads as false even when the default is true.
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        // Check if cash drawer is enabled
        public static bool IsEnabled()
        {
            string value = DatabaseHelper.GetSetting("CashDrawerEnabled", "0");
            return ParseBoolSetting(value, false);
        }

        // Check if drawer should open on cash payment
        public static bool ShouldOpenOnCashPayment()
        {
            string value = DatabaseHelper.GetSetting("OpenDrawerOnCash", "1");
            // Both conditions must hold. A missing OpenDrawerOnCash value defaults to opening, but
            // only while the drawer is enabled.
            return IsEnabled() && ParseBoolSetting(value, true);
        }

        // Check if drawer should open on No Sale
        public static bool ShouldOpenOnNoSale()
        {
            string value = DatabaseHelper.GetSetting("OpenDrawerOnNoSale", "1");
            return IsEnabled() && ParseBoolSetting(value, true);
        }

        // Get the configured drawer method
        public static string GetDrawerMethod()
        {
            string method = DatabaseHelper.GetSetting("CashDrawerMethod", "Simulate");
            // An empty stored value also maps to Simulate, so the switch in OpenDrawer always gets
            // a non-null string.
            return string.IsNullOrEmpty(method) ? "Simulate" : method;
        }

        // Get the configured serial port
        public static string GetSerialPort()
        {
            return DatabaseHelper.GetSetting("CashDrawerPort", "");
        }

        // Get the configured printer name for drawer kick
        public static string GetPrinterName()
        {
            return DatabaseHelper.GetSetting("CashDrawerPrinter", "");
        }

        // Get the configured kick pin
        public static string GetDrawerPin()
        {
            return DatabaseHelper.GetSetting("CashDrawerPin", "Pin2");
        }

        /// <summary>
        /// Get list of available serial ports on the system
        /// </summary>
        public static string[] GetAvailableSerialPorts()
        {
            try
            {
                // On failure, an empty array lets callers fill a port list without handling
                // exceptions.
                return SerialPort.GetPortNames();
            }
            catch
            {
                return Array.Empty<string>();
            }
        }

        /// <summary>
        /// Test the cash drawer - useful for admin to test in settings
        /// </summary>
        public static void TestDrawer()
        {
            // This is checked up front because OpenDrawer returns false silently when disabled,
            // which would otherwise show the misleading test-failed message.
            if (!IsEnabled())
            {
                MessageBox.Show(
                    "Cash drawer is not enabled. Enable it in settings first.",
                    "Cash Drawer Test",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // In simulation mode this always succeeds and shows the simulation dialog.
            bool result = OpenDrawer(true);

            if (!result)
            {
                MessageBox.Show(
                    "❌ Cash drawer test failed. Check your settings and connections.",
                    "Cash Drawer Test",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Manual open of the cash drawer
        /// </summary>
        public static void OpenManual()
        {
            if (IsEnabled())
            {
                OpenDrawer(true);
            }
            else
            {
                MessageBox.Show("Cash drawer is disabled in settings.", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
