/*
 * Asks which mobile money provider took the payment and hands it to the caller through
 * SelectedProvider when the dialog closes with OK. One button-styled radio button is built for
 * each entry of Providers, and Continue will not close the dialog until one of them is checked.
 * Cancel closes without touching SelectedProvider, which stays empty.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Point_of_sale
{
    public class MobilePaymentForm : Form
    {
        private static readonly string[] Providers = { "Airtel", "MTN", "Zamtel" };

        private RadioButton[] rbProviders = null!;
        private Button btnOK = null!;
        private Button btnCancel = null!;

        public string SelectedProvider { get; private set; } = string.Empty;

        public MobilePaymentForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The radio buttons share the form as their container, so at most one is checked at a
            // time.
            var selected = rbProviders.FirstOrDefault(rb => rb.Checked);
            if (selected == null)
            {
                MessageBox.Show("Please select the mobile money provider.", "Provider Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SelectedProvider = selected.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            rbProviders = Providers.Select((name, i) => new RadioButton
            {
                Appearance = Appearance.Button,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Segoe UI", 12F, FontStyle.Bold),
                Location = new Point(30 + i * 115, 90),
                Size = new Size(105, 60),
                Text = name,
                TextAlign = ContentAlignment.MiddleCenter
            }).ToArray();
            btnOK = FormStyle.Button("✔ Continue", FormStyle.Green, btnOK_Click, 30, 175, 160, 45);
            btnCancel = FormStyle.Button("❌ Cancel", FormStyle.Grey, btnCancel_Click, 200, 175, 160, 45);

            Controls.AddRange(rbProviders);
            Controls.AddRange(new Control[] { btnOK, btnCancel, FormStyle.Header("📱 Mobile Money") });
            AcceptButton = btnOK;
            FormStyle.Dialog(this, "Mobile Money Provider", 390, 240);
        }
    }
}
