/*
 * Shows every row of the Shifts table, newest start first, and colours each Difference cell by its
 * sign.
 */
using System;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Every shift, newest first, with its counted cash against the expected cash
    /// </summary>
    public class ShiftReportForm : Form
    {
        private DataGridView dgvShifts = null!;

        public ShiftReportForm()
        {
            InitializeComponent();
            LoadShifts();
        }

        private void LoadShifts()
        {
            try
            {
                // StartTime is text in year-month-day hour:minute:second form, so ordering it as a
                // string is chronological. Id breaks ties between shifts started in the same
                // second.
                dgvShifts.DataSource = DatabaseHelper.GetDataTable(@"SELECT CashierName AS Cashier, StartTime AS Start, EndTime AS [End],
                    OpeningBalance AS Opening, ClosingBalance AS Expected, ActualCash AS Counted, Difference, Status, Notes
                    FROM Shifts ORDER BY StartTime DESC, Id DESC");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading shifts: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvShifts_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The match is on the column name produced by the SQL alias. Null cells keep the
            // default colour, negative values turn red, and zero or positive values turn green.
            if (dgvShifts.Columns[e.ColumnIndex].Name == "Difference" && e.Value is IConvertible value && !(e.Value is DBNull))
                e.CellStyle.ForeColor = Convert.ToDecimal(value) < 0 ? FormStyle.Red : FormStyle.Green;
        }

        private void InitializeComponent()
        {
            dgvShifts = FormStyle.Grid(20, 75, 960, 460);
            dgvShifts.CellFormatting += dgvShifts_CellFormatting;

            Controls.AddRange(new Control[] {
                dgvShifts,
                FormStyle.Button("❌ Close", FormStyle.Grey, (s, e) => Close(), 830, 550),
                FormStyle.Header("⏱ Shift Report") });
            FormStyle.Dialog(this, "Shift Report", 1000, 605);
        }
    }
}
