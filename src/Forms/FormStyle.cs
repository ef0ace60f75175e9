/*
 * Builds the controls every form here creates in its InitializeComponent: a top header, flat
 * coloured buttons, labels, inputs and read-only grids, all in Segoe UI. Each factory returns the
 * configured control, and the caller adds it to its own Controls. Dialog sets the window
 * properties, and forms call it after adding their controls. The five colour fields are shared so
 * screens use the same shades, for example Red for delete buttons and out-of-stock rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// The look the screens share: blue header panel, flat coloured buttons, Segoe UI
    /// </summary>
    public static class FormStyle
    {
        public static readonly Color Blue = Color.FromArgb(41, 128, 185);
        public static readonly Color Green = Color.FromArgb(46, 204, 113);
        public static readonly Color Red = Color.FromArgb(231, 76, 60);
        public static readonly Color Grey = Color.FromArgb(149, 165, 166);
        public static readonly Color Orange = Color.FromArgb(230, 126, 34);

        /// <summary>
        /// The panel is docked to the top at 60 pixels high, which is why the forms place their
        /// content from about y = 70 down.
        /// </summary>
        public static Panel Header(string title)
        {
            var panel = new Panel { BackColor = Blue, Dock = DockStyle.Top, Height = 60 };
            panel.Controls.Add(new Label
            {
                AutoSize = true,
                Font = new Font("Segoe UI", 16F, FontStyle.Bold),
                ForeColor = Color.White,
                Location = new Point(20, 15),
                Text = title
            });
            return panel;
        }

        /// <summary>
        /// Default size is 150 by 40. The click handler is attached here, so callers pass either a
        /// method or a lambda such as one that closes the form.
        /// </summary>
        public static Button Button(string text, Color color, EventHandler click, int x, int y, int width = 150, int height = 40)
        {
            var button = new Button
            {
                BackColor = color,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Segoe UI", 11F, FontStyle.Bold),
                ForeColor = Color.White,
                Location = new Point(x, y),
                Size = new Size(width, height),
                Text = text,
                Cursor = Cursors.Hand,
                UseVisualStyleBackColor = false
            };
            // With FlatStyle.Flat, this removes the outline so only the coloured background shows.
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Labels size themselves to their text. Only the font size and style vary, defaulting to
        /// 11-point regular.
        /// </summary>
        public static Label Label(string text, int x, int y, float size = 11F, FontStyle style = FontStyle.Regular)
        {
            return new Label { AutoSize = true, Font = new Font("Segoe UI", size, style), Location = new Point(x, y), Text = text };
        }

        /// <summary>
        /// Generic so the caller gets back its own type, such as TextBox, NumericUpDown or
        /// CheckBox, to store in a typed field. Only font, position and width are set, and height
        /// is left to the control.
        /// </summary>
        public static T Input<T>(T control, int x, int y, int width) where T : Control
        {
            control.Font = new Font("Segoe UI", 11F);
            control.Location = new Point(x, y);
            control.Width = width;
            return control;
        }

        /// <summary>Fixed dialog of the given client size, centred on its owner</summary>
        public static void Dialog(Form form, string text, int width, int height)
        {
            // ClientSize sets the inside area, so the width and height passed match the
            // coordinates forms use for their controls. CenterParent centres only forms shown with
            // ShowDialog. CreateAdminForm replaces it with CenterScreen after this call.
            form.AutoScaleMode = AutoScaleMode.Font;
            form.BackColor = Color.White;
            form.ClientSize = new Size(width, height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = text;
        }

        /// <summary>Read-only list grid; after each binding it hides the named columns and shows money with two decimals</summary>
        public static DataGridView Grid(int x, int y, int width, int height, params string[] hidden)
        {
            var grid = new DataGridView
            {
                Location = new Point(x, y),
                Size = new Size(width, height),
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.WhiteSmoke
            };
            // DataBindingComplete fires after each DataSource assignment. Columns are regenerated
            // on every rebind, so hiding and formatting are reapplied each time. A hidden column
            // such as Id still keeps its cell values, which HoldSaleForm reads.
            grid.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    if (Array.IndexOf(hidden, column.Name) >= 0) column.Visible = false;
                    // Only decimal-typed columns get two-decimal formatting. Columns of other
                    // types keep the default display.
                    if (column.ValueType == typeof(decimal)) column.DefaultCellStyle.Format = "N2";
                }
            };
            return grid;
        }
    }
}
