/*
 * Builds one Windows Forms window that shows each control of the library, filled with small
 * in-memory sample data, and then runs the message loop. The place helper and the local top
 * counter work together to stack controls down the form in the order they are placed. The grid is
 * built in a fixed order: its columns come from a configuration table first, then a masked column
 * and a row-colouring condition are added, and only then is the data table bound.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BaseControlLib.Example
{
    /// <summary>
    /// One form that hosts each control of the library once, so that every feature can be tried by hand.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment, and Application.Run
        /// below runs on this thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "BaseControlLib", Width = 860, Height = 600 };
            int top = 10;
            // The helper reads control.Height at the moment it is called, so a control's size must
            // be set before it is placed. For example, a 150-pixel grid placed at top 400 moves
            // the next control to 558.
            Func<Control, Control> place = control =>
            {
                control.Location = new Point(10, top);
                top += control.Height + 8;
                form.Controls.Add(control);
                return control;
            };

            place(new HeaderLable { Text = "Phiếu nhập hàng", Width = 820 });
            place(new BoldLable { Text = "Tổng cộng (BoldLable)" });
            place(new NormalLable { Text = "Khách hàng (NormalLable)" });
            // SetText counts the width in characters: a text longer than 300 is cut and "..." added.
            CommentLable comment = new CommentLable { Width = 300, CodeSelect = "KH01" };
            // Ten repeats of the phrase make a text far longer than the 300-character limit, so
            // the cut is visible on screen.
            comment.SetText(string.Concat(Enumerable.Repeat("Công ty Thương mại Dịch vụ Sài Gòn, ", 10)));
            place(comment);
            place(new CommentCodeLable { Text = "KH01", Width = 120 });
            place(new NormalCheckBox { Text = "Đã duyệt" });
            place(new NormalRadioButton { Text = "Tiền mặt" });
            place(new btnNormalButton { Text = "Lưu" });

            DataTable customers = new DataTable();
            customers.Columns.Add("ma");
            customers.Columns.Add("ten");
            customers.Rows.Add("KH01", "Công ty An Phát");
            customers.Rows.Add("KH02", "Cửa hàng Bình Minh");
            NormalComboBox customer = new NormalComboBox { Width = 250 };
            place(customer);
            // The combo is bound after it has been placed. The test for this control shows that no
            // row is selected until a value is set.
            customer.SetDataSource(ref customers, "ma", "ten");

            ComboBoxPeriodTime period = new ComboBoxPeriodTime { Width = 250 };
            // The label takes the current top before place(period) moves top down, so it sits to
            // the right of the combo on the same row. It is added with form.Controls.Add directly,
            // so it does not move top either.
            NormalLable periodRange = new NormalLable { Text = "Chọn giai đoạn", Location = new Point(270, top) };
            period.SelectedIndexChanged += (s, e) => periodRange.Text = string.Format("{0:dd/MM/yyyy HH:mm} - {1:dd/MM/yyyy HH:mm}", period.dtDateTimeFrom, period.dtDateTimeTo);
            form.Controls.Add(periodRange);
            place(period);
            place(new TextBox_DateTime { Width = 120 });
            place(new TextBox_Time { Width = 80 });

            DataTable config = new DataTable();
            // Columns added by name alone are string columns, so the widths and true/false values
            // below are stored as their text.
            foreach (string name in new[] { "col_name", "title", "width", "visible", "readonly", "alignment", "format", "tooltip", "type_editor" })
                config.Columns.Add(name);
            // The grid tests show how these codes are read. "ML", "MR" and "MC" set the middle
            // alignments, "TL" is used for the wrapped multi-line column, "N0" is a cell format,
            // and type_editor picks the kind of column.
            config.Rows.Add("ma", "Mã hàng", 80, true, false, "ML", "", "Mã hàng hóa", "TEXTBOX");
            config.Rows.Add("soluong", "Số lượng", 80, true, false, "MR", "N0", "Lớn hơn 10 tô đỏ", "TEXTBOX");
            config.Rows.Add("duyet", "Duyệt", 60, true, false, "MC", "", "", "CHECKBOX");
            config.Rows.Add("ghichu", "Ghi chú", 250, true, false, "TL", "", "Nhiều dòng", "LINETEXTBOX");
            gdvGridView grid = new gdvGridView { Width = 820, Height = 150, ModeColorRow = 2 };
            grid.CreateGrid(config);
            // This column is appended after the configured columns. Its mask lets a date be typed
            // as eight digits and stored with its slashes.
            grid.Columns.Add(new DataGridViewMaskedTextColumn { Name = "ngay", DataPropertyName = "ngay", HeaderText = "Ngày giao", cellMask = "##/##/####", Width = 100 });
            // The bound is a decimal to match the decimal soluong column. With 5, 15 and 25 in the
            // data, only H02 and H03 are painted MistyRose.
            GridCondition large = new GridCondition(Condition.Greater, "soluong", 10m, null);
            large.m_DefaultStyle.BackColor = Color.MistyRose;
            grid.m_ListConditions.Add(large);
            DataTable goods = new DataTable();
            goods.Columns.Add("ma");
            goods.Columns.Add("soluong", typeof(decimal));
            goods.Columns.Add("duyet", typeof(bool));
            goods.Columns.Add("ghichu");
            goods.Columns.Add("ngay");
            goods.Rows.Add("H01", 5m, true, "Giao trước 10 giờ", "05/03/2021");
            goods.Rows.Add("H02", 15m, false, "", "");
            goods.Rows.Add("H03", 25m, false, "Hàng dễ vỡ", "");
            // The data is bound last, so each configured column finds the table column named by
            // its col_name.
            grid.DataSource = goods;
            place(grid);

            Application.Run(form);
        }
    }
}
