/*
 * Lets a cashier close the active shift by counting the drawer and comparing the count with what
 * the drawer should hold. The constructor takes the current shift from ShiftManager, and
 * LoadShiftData derives the expected cash once and fills the read-only labels. Every edit of the
 * actual-cash box reruns UpdateDifference to show the live over or short amount. The close button
 * passes the expected cash, counted cash and notes to ShiftManager.CloseShift, then shows a
 * summary and returns DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Point_of_sale
{
    public class CloseShiftForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelMain;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label lblOpeningBalance;
        private Label lblCashSales;
        private Label lblExpectedCash;
        private Label lblDifference;
        private TextBox txtActualCash;
        private TextBox txtNotes;
        private Button btnCloseShift;
        private Button btnCancel;
        private Shift _currentShift;
        private decimal _totalCashSales;
        /// <summary>
        /// Cached by LoadShiftData and reused by both UpdateDifference and the close button, so the
        /// difference shown and the value saved come from the same figure.
        /// </summary>
        private decimal _expectedCash;

        public CloseShiftForm()
        {
            InitializeComponent();
            _currentShift = ShiftManager.CurrentShift;

            if (_currentShift == null)
            {
                MessageBox.Show("No active shift found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                // Returning here skips LoadShiftData, which would dereference the null shift.
                return;
            }

            LoadShiftData();
            
            // Apply touch optimization
            if (TouchScreenHelper.IsTouchScreen)
            {
                WindowState = FormWindowState.Maximized;
                TouchScreenHelper.OptimizeForm(this);
            }
        }

        private void LoadShiftData()
        {
            _totalCashSales = ShiftManager.GetTotalCashSalesForCurrentShift();
            // For example, an opening balance of 100.00 plus 250.50 in cash sales gives 350.50
            // expected.
            _expectedCash = _currentShift.OpeningBalance + _totalCashSales;

            lblOpeningBalance.Text = _currentShift.OpeningBalance.ToString("C2");
            lblCashSales.Text = _totalCashSales.ToString("C2");
            lblExpectedCash.Text = _expectedCash.ToString("C2");
            // The count box is still empty at this point, so this call falls to the "0.00" branch.
            UpdateDifference();
        }

        private void UpdateDifference()
        {
            // With 350.50 expected, typing 340 gives -10.50 in red and 360 gives 9.50 in green.
            // Text that doesn't parse resets only the label text, so the colour from the last
            // valid entry stays.
            if (decimal.TryParse(txtActualCash.Text, out decimal actualCash))
            {
                decimal difference = actualCash - _expectedCash;
                lblDifference.Text = difference.ToString("C2");

                if (difference < 0)
                    lblDifference.ForeColor = Color.Red;
                else if (difference > 0)
                    lblDifference.ForeColor = Color.Green;
                else
                    lblDifference.ForeColor = Color.Black;
            }
            else
            {
                lblDifference.Text = "0.00";
            }
        }

        private void txtActualCash_TextChanged(object sender, EventArgs e)
        {
            UpdateDifference();
        }

        private void btnCloseShift_Click(object sender, EventArgs e)
        {
            // Parsing again is still needed because pasted text does not raise KeyPress and can
            // bypass the key filter.
            if (decimal.TryParse(txtActualCash.Text, out decimal actualCash))
            {
                // If CloseShift throws, the form stays open with the typed values so the close can
                // be retried. The summary and the OK result follow only a successful call.
                try
                {
                    ShiftManager.CloseShift(_expectedCash, actualCash, txtNotes.Text);
                    
                    MessageBox.Show(
                        $"SHIFT CLOSED\n" +
                        $"Cashier: {_currentShift.CashierName}\n" +
                        $"Start: {_currentShift.StartTime}\n" +
                        $"End: {DateTime.Now}\n\n" +
                        $"Opening: {_currentShift.OpeningBalance:C2}\n" +
                        $"Sales: {_totalCashSales:C2}\n" +
                        $"Expected: {_expectedCash:C2}\n" +
                        $"Actual: {actualCash:C2}\n" +
                        $"Diff: {(actualCash - _expectedCash):C2}",
                        "Shift Closed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                    );
                    
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error closing shift: {ex.Message}", "Error", 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Please enter the valid actual cash amount.", "Validation Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void txtActualCash_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows control keys such as Backspace, digits, and a single decimal point. The
            // second check rejects a point when the box already contains one.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            if (e.KeyChar == '.' && (sender as TextBox).Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the KeyPress, TextChanged and Click handlers that drive the form. The form has no
        /// border, so Cancel is the on-screen way out.
        /// </summary>
        private void InitializeComponent()
        {
            panelMain = new Panel();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            lblOpeningBalance = new Label();
            lblCashSales = new Label();
            lblExpectedCash = new Label();
            lblDifference = new Label();
            txtActualCash = new TextBox();
            txtNotes = new TextBox();
            btnCloseShift = new Button();
            btnCancel = new Button();
            panelMain.SuspendLayout();
            SuspendLayout();
            // 
            // panelMain
            // 
            panelMain.BackColor = Color.White;
            panelMain.Controls.Add(label1);
            panelMain.Controls.Add(label2);
            panelMain.Controls.Add(label3);
            panelMain.Controls.Add(label4);
            panelMain.Controls.Add(label5);
            panelMain.Controls.Add(label6);
            panelMain.Controls.Add(lblOpeningBalance);
            panelMain.Controls.Add(lblCashSales);
            panelMain.Controls.Add(lblExpectedCash);
            panelMain.Controls.Add(lblDifference);
            panelMain.Controls.Add(txtActualCash);
            panelMain.Controls.Add(txtNotes);
            panelMain.Controls.Add(btnCloseShift);
            panelMain.Controls.Add(btnCancel);
            panelMain.Location = new Point(50, 50);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(500, 550);
            panelMain.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            label1.ForeColor = Color.FromArgb(41, 128, 185);
            label1.Location = new Point(30, 30);
            label1.Name = "label1";
            label1.Size = new Size(125, 30);
            label1.Text = "Close Shift";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 12F);
            label2.Location = new Point(30, 90);
            label2.Name = "label2";
            label2.Size = new Size(130, 21);
            label2.Text = "Opening Balance:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 12F);
            label3.Location = new Point(30, 130);
            label3.Name = "label3";
            label3.Size = new Size(123, 21);
            label3.Text = "Total Cash Sales:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            label4.Location = new Point(30, 170);
            label4.Name = "label4";
            label4.Size = new Size(122, 21);
            label4.Text = "Expected Cash:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            label5.Location = new Point(30, 220);
            label5.Name = "label5";
            label5.Size = new Size(149, 21);
            label5.Text = "Actual Cash (Count):";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Segoe UI", 12F);
            label6.Location = new Point(30, 270);
            label6.Name = "label6";
            label6.Size = new Size(84, 21);
            label6.Text = "Difference:";
            // 
            // lblOpeningBalance
            // 
            lblOpeningBalance.Font = new Font("Segoe UI", 12F);
            lblOpeningBalance.Location = new Point(200, 90);
            lblOpeningBalance.Name = "lblOpeningBalance";
            lblOpeningBalance.Size = new Size(270, 21);
            lblOpeningBalance.TextAlign = ContentAlignment.MiddleRight;
            lblOpeningBalance.Text = "0.00";
            // 
            // lblCashSales
            // 
            lblCashSales.Font = new Font("Segoe UI", 12F);
            lblCashSales.Location = new Point(200, 130);
            lblCashSales.Name = "lblCashSales";
            lblCashSales.Size = new Size(270, 21);
            lblCashSales.TextAlign = ContentAlignment.MiddleRight;
            lblCashSales.Text = "0.00";
            // 
            // lblExpectedCash
            // 
            lblExpectedCash.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            lblExpectedCash.Location = new Point(200, 170);
            lblExpectedCash.Name = "lblExpectedCash";
            lblExpectedCash.Size = new Size(270, 21);
            lblExpectedCash.TextAlign = ContentAlignment.MiddleRight;
            lblExpectedCash.Text = "0.00";
            // 
            // txtActualCash
            // 
            txtActualCash.Font = new Font("Segoe UI", 14F);
            txtActualCash.Location = new Point(200, 215);
            txtActualCash.Name = "txtActualCash";
            txtActualCash.Size = new Size(270, 32);
            txtActualCash.TextAlign = HorizontalAlignment.Right;
            txtActualCash.KeyPress += new KeyPressEventHandler(txtActualCash_KeyPress);
            txtActualCash.TextChanged += new EventHandler(txtActualCash_TextChanged);
            // 
            // lblDifference
            // 
            lblDifference.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            lblDifference.Location = new Point(200, 270);
            lblDifference.Name = "lblDifference";
            lblDifference.Size = new Size(270, 21);
            lblDifference.TextAlign = ContentAlignment.MiddleRight;
            lblDifference.Text = "0.00";
            // 
            // txtNotes
            // 
            txtNotes.Font = new Font("Segoe UI", 10F);
            txtNotes.Location = new Point(30, 320);
            txtNotes.Multiline = true;
            txtNotes.Name = "txtNotes";
            txtNotes.SetPlaceholder("Add notes here...");
            txtNotes.Size = new Size(440, 60);
            // 
            // btnCloseShift
            // 
            btnCloseShift.BackColor = Color.FromArgb(231, 76, 60);
            btnCloseShift.FlatStyle = FlatStyle.Flat;
            btnCloseShift.FlatAppearance.BorderSize = 0;
            btnCloseShift.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            btnCloseShift.ForeColor = Color.White;
            btnCloseShift.Location = new Point(30, 410);
            btnCloseShift.Name = "btnCloseShift";
            btnCloseShift.Size = new Size(440, 45);
            btnCloseShift.Text = "🔒 Close Shift";
            btnCloseShift.UseVisualStyleBackColor = false;
            btnCloseShift.Cursor = Cursors.Hand;
            btnCloseShift.Click += new EventHandler(btnCloseShift_Click);
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(149, 165, 166);
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(30, 470);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(440, 45);
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // CloseShiftForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(236, 240, 241);
            ClientSize = new Size(600, 650);
            Controls.Add(panelMain);
            FormBorderStyle = FormBorderStyle.None;
            Name = "CloseShiftForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Close Shift";
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
