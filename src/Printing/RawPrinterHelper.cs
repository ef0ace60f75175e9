/*
 * Sends a byte array to a named printer without translating it: on Win32NT it goes through the
 * Windows spooler, and on other platforms it is piped into the lp command. Any exception on either
 * path becomes false, so callers only see success or failure. The spooler path must run open,
 * start document, start page, write, end page, end document and close in that order.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Point_of_sale
{
    /// <summary>
    /// Sends raw bytes (ESC/POS commands) unchanged to a printer queue:
    /// the Windows print spooler on Windows, CUPS (lp -o raw) elsewhere
    /// </summary>
    public static class RawPrinterHelper
    {
        /// <summary>
        /// Sequential layout with Unicode strings matches the level-1 document structure
        /// StartDocPrinter reads, so the order of the three fields must stay as declared.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFO di);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] bytes, int count, out int written);

        public static bool SendBytesToPrinter(string printerName, byte[] bytes)
        {
            try
            {
                // The platform check picks the path, and the catch around both paths covers
                // failures such as lp not being found.
                return Environment.OSVersion.Platform == PlatformID.Win32NT
                    ? SendViaSpooler(printerName, bytes)
                    : SendViaCups(printerName, bytes);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool SendViaSpooler(string printerName, byte[] bytes)
        {
            // If opening fails there is no handle to release, so this returns before the
            // try/finally.
            if (!OpenPrinter(printerName, out IntPtr printer, IntPtr.Zero)) return false;
            try
            {
                var doc = new DOCINFO { pDocName = "DORVADEX POS", pDataType = "RAW" };
                // Returning here still runs the finally block, so the handle is closed even when
                // the job cannot start.
                if (!StartDocPrinter(printer, 1, doc)) return false;
                // Short-circuiting means count is only checked after a successful write; a partial
                // write, such as 40 of 64 bytes, still yields false.
                bool written = StartPagePrinter(printer)
                    && WritePrinter(printer, bytes, bytes.Length, out int count) && count == bytes.Length;
                // The page and the document are ended whether or not the write succeeded, and
                // their results are ignored, so the job is closed before the handle is.
                EndPagePrinter(printer);
                EndDocPrinter(printer);
                return written;
            }
            finally
            {
                ClosePrinter(printer);
            }
        }

        private static bool SendViaCups(string printerName, byte[] bytes)
        {
            // Quoting the name keeps a printer name with spaces as one argument, and "-o raw" asks
            // CUPS to pass the bytes through unfiltered.
            var start = new ProcessStartInfo("lp", $"-d \"{printerName}\" -o raw")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(start))
            {
                process.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                // Closing stdin signals end of input, without which lp would keep waiting for more
                // data.
                process.StandardInput.Close();
                // Both output streams are drained before WaitForExit so full pipe buffers cannot
                // stall the child process.
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }
    }
}
