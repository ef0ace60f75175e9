using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Point_of_sale
{
    /// <summary>
    /// Static helpers that enlarge fonts and minimum sizes for touch use. Every method ignores a
    /// null control and swallows any exception, so steps already applied before a failure stay in
    /// place.
    /// </summary>
    public static class TouchScreenHelper
    {
        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int nIndex);

        private const int SM_TABLETPC = 86;
        private const int SM_DIGITIZER = 94;
        private const int NID_INTEGRATED_TOUCH = 0x01;
        private const int NID_EXTERNAL_TOUCH = 0x02;

        public static bool IsTabletDevice
        {
            get
            {
                // Any failure of the native call reads as "not a tablet" rather than reaching the
                // caller.
                try
                {
                    return GetSystemMetrics(SM_TABLETPC) != 0;
                }
                catch
                {
                    return false;
                }
            }
        }

        public static bool IsTouchScreen
        {
            get
            {
                try
                {
                    // SM_DIGITIZER returns a bit mask, and either touch bit is enough. A value
                    // with only other bits set, such as 0x40, gives false.
                    return (GetSystemMetrics(SM_DIGITIZER) & (NID_INTEGRATED_TOUCH | NID_EXTERNAL_TOUCH)) != 0;
                }
                catch
                {
                    return false;
                }
            }
        }

        public static void OptimizeForm(Form form)
        {
            if (form == null) return;

            try
            {
                // افزایش سایز فونت برای خوانایی بهتر در صفحه لمسی
                FontFamily family = form.Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily;
                FontStyle style = form.Font?.Style ?? FontStyle.Regular;
                // Math.Max only ever raises the size. A 14pt font stays 14, and an 8.25pt font
                // becomes 11. A missing font counts as 8 and also becomes 11. Family and style are
                // kept.
                form.Font = new Font(family, Math.Max(11, form.Font?.Size ?? 8f), style);
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

        public static void OptimizeButton(Button button)
        {
            if (button == null) return;

            try
            {
                // تنظیم سایز حداقل برای دکمه‌های لمسی
                button.MinimumSize = new Size(120, 40);
                FontFamily family = button.Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily;
                FontStyle style = button.Font?.Style ?? FontStyle.Regular;
                button.Font = new Font(family, Math.Max(11, button.Font?.Size ?? 8f), style);

                // بزرگ کردن Hit Area برای لمس
                button.Margin = new Padding(3);
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

        public static void OptimizeTextBox(TextBox textBox)
        {
            if (textBox == null) return;

            try
            {
                // تنظیم سایز حداقل برای TextBox
                textBox.MinimumSize = new Size(200, 30);
                FontFamily family = textBox.Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily;
                FontStyle style = textBox.Font?.Style ?? FontStyle.Regular;
                textBox.Font = new Font(family, Math.Max(11, textBox.Font?.Size ?? 8f), style);
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

        public static void OptimizeComboBox(ComboBox comboBox)
        {
            if (comboBox == null) return;

            try
            {
                // تنظیم سایز حداقل برای ComboBox
                comboBox.MinimumSize = new Size(200, 30);
                FontFamily family = comboBox.Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily;
                FontStyle style = comboBox.Font?.Style ?? FontStyle.Regular;
                comboBox.Font = new Font(family, Math.Max(11, comboBox.Font?.Size ?? 8f), style);
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

        public static void OptimizeDataGridView(DataGridView dgv)
        {
            if (dgv == null) return;

            try
            {
                // افزایش سایز فونت
                FontFamily family = dgv.Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily;
                FontStyle style = dgv.Font?.Style ?? FontStyle.Regular;
                // Grids, labels, group boxes, panels and list boxes use a floor of 10 instead of
                // 11.
                dgv.Font = new Font(family, Math.Max(10, dgv.Font?.Size ?? 8f), style);

                // افزایش سایز ردیف‌ها
                dgv.RowTemplate.Height = Math.Max(30, dgv.RowTemplate.Height);
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

        public static void OptimizeLabel(Label label)
        {
            if (label == null) return;

            try
            {
                // افزایش سایز فونت برای خوانایی
                FontFamily family = label.Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily;
                FontStyle style = label.Font?.Style ?? FontStyle.Regular;
                label.Font = new Font(family, Math.Max(10, label.Font?.Size ?? 8f), style);
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

        public static void OptimizeGroupBox(GroupBox groupBox)
        {
            if (groupBox == null) return;

            try
            {
                // افزایش سایز فونت برای خوانایی
                FontFamily family = groupBox.Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily;
                FontStyle style = groupBox.Font?.Style ?? FontStyle.Regular;
                groupBox.Font = new Font(family, Math.Max(10, groupBox.Font?.Size ?? 8f), style);
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

        public static void OptimizePanel(Panel panel)
        {
            if (panel == null) return;

            try
            {
                // افزایش سایز فونت برای خوانایی
                FontFamily family = panel.Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily;
                FontStyle style = panel.Font?.Style ?? FontStyle.Regular;
                panel.Font = new Font(family, Math.Max(10, panel.Font?.Size ?? 8f), style);
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

        public static void OptimizeListBox(ListBox listBox)
        {
            if (listBox == null) return;

            try
            {
                // تنظیم سایز حداقل
                listBox.MinimumSize = new Size(200, 100);
                FontFamily family = listBox.Font?.FontFamily ?? SystemFonts.DefaultFont.FontFamily;
                FontStyle style = listBox.Font?.Style ?? FontStyle.Regular;
                listBox.Font = new Font(family, Math.Max(10, listBox.Font?.Size ?? 8f), style);
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

        /// <summary>
        /// Grey hint shown in an empty text box (.NET Framework has no TextBox.PlaceholderText)
        /// </summary>
        public static void SetPlaceholder(this TextBox box, string text)
        {
            // The hint is a child label at (1,1) inside the box, visible only while the box is
            // empty. Each call adds another label and handler, so calling twice stacks two hints.
            var hint = new Label { Text = text, ForeColor = Color.Gray, AutoSize = true, Location = new Point(1, 1), Cursor = Cursors.IBeam, Visible = box.TextLength == 0 };
            // Without this, a click on the label would land on the label and the box would not get
            // focus.
            hint.Click += (s, e) => box.Focus();
            box.TextChanged += (s, e) => hint.Visible = box.TextLength == 0;
            box.Controls.Add(hint);
        }

        public static void AddTouchFeedback(Button button)
        {
            if (button == null) return;

            try
            {
                // The color is captured when the handlers are attached. MouseUp always restores
                // this value, so a BackColor set later is overwritten on the next release.
                Color original = button.BackColor;
                button.MouseDown += (sender, e) =>
                {
                    if (sender is Button b)
                    {
                        b.BackColor = SystemColors.ControlDark;
                    }
                };

                button.MouseUp += (sender, e) =>
                {
                    if (sender is Button b)
                    {
                        b.BackColor = original;
                    }
                };
            }
            catch
            {
                // در صورت خطا، از تنظیمات پیش‌فرض استفاده می‌شود
            }
        }

    }
}
