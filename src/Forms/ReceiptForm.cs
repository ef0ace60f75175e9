/*
 * Displays a receipt's text read-only in a monospaced box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Shows a receipt's text after a sale
    /// </summary>
    public class ReceiptForm : Form
    {
        private TextBox txtReceipt = null!;
        private Button btnClose = null!;

        public ReceiptForm(string receiptText)
        {
            InitializeComponent();
            // Carriage returns are dropped before splitting on newlines, so both CRLF and LF text
            // give one box line per receipt line.
            txtReceipt.Lines = receiptText.Replace("\r", "").Split('\n');
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            txtReceipt = new TextBox
            {
                Font = new Font(FontFamily.GenericMonospace, 10F),
                Location = new Point(20, 75),
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Size = new Size(400, 420),
                BackColor = Color.White
            };
            btnClose = FormStyle.Button("✔ Close", FormStyle.Blue, btnClose_Click, 270, 510);

            Controls.AddRange(new Control[] { txtReceipt, btnClose, FormStyle.Header("🧾 Receipt") });
            AcceptButton = btnClose;
            FormStyle.Dialog(this, "Receipt", 440, 565);
        }
    }
}
