/*
 * Holds xUnit tests for gdvGridView and its custom columns. Columns are built from a configuration
 * table, with one row per column, through CreateGrid, AddColumns or SetupGrid. The tests then bind
 * a goods table and check the column types, styles and cell values. Other tests paint the grid
 * into a bitmap and sample pixels, to check alternating row colours and the colours set by
 * GridCondition. The rest cover the GridCondition comparisons, how a value that fails to convert
 * is reported, and the editing controls of the multi-line and masked cells.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BaseControlLib.Tests
{
    public class GridTests
    {
        /// <summary>
        /// A configuration table as the calling programs keep it, one row a column.
        /// </summary>
        private static DataTable Config()
        {
            DataTable config = new DataTable();
            foreach (string name in new[] { "col_name", "title", "width", "visible", "readonly", "alignment", "format", "tooltip", "type_editor", "NAME_SOURCE" })
                config.Columns.Add(name);
            config.Rows.Add("ma", "Mã", 60, true, true, "MC", "", "Mã hàng", "TEXTBOX", "HANG");
            config.Rows.Add("duyet", "Duyệt", 50, true, false, "ML", "", "", "CHECKBOX", "HANG");
            config.Rows.Add("loai", "Loại", 80, false, false, "ML", "", "", "COMBOBOX", "HANG");
            config.Rows.Add("ghichu", "Ghi chú", 150, true, false, "TL", "", "", "LINETEXTBOX", "HANG_CT");
            config.Rows.Add("qty", "Số lượng", 90, true, false, "MR", "N2", "", "textbox ", "KHACH");
            config.Rows.Add("ten", "Tên", 120, true, false, "", "", "", "", "KHACH");
            return config;
        }

        /// <summary>
        /// The goods table has no ten column and has an extra ngay column, which the masked-cell
        /// test uses. The qty column is decimal so that it compares with decimal bounds.
        /// </summary>
        private static DataTable Goods()
        {
            DataTable goods = new DataTable();
            goods.Columns.Add("ma");
            goods.Columns.Add("duyet", typeof(bool));
            goods.Columns.Add("loai");
            goods.Columns.Add("ghichu");
            goods.Columns.Add("qty", typeof(decimal));
            goods.Columns.Add("ngay");
            goods.Rows.Add("H01", true, "A", "", 5m, "");
            goods.Rows.Add("H02", false, "B", "", 15m, "");
            goods.Rows.Add("H03", false, "A", "", 25m, "");
            return goods;
        }

        [Fact]
        public void CreateGridBuildsConfiguredColumnsThatShowTheBoundData()
        {
            gdvGridView grid = new gdvGridView { Width = 500 };
            using (Host.Show(grid))
            {
                // The columns are created before the data is bound. Each column's name and
                // DataPropertyName come from col_name.
                grid.CreateGrid(Config());
                grid.DataSource = Goods();

                Assert.IsType<DataGridViewTextBoxColumn>(grid.Columns["ma"]);
                Assert.IsType<DataGridViewCheckBoxColumn>(grid.Columns["duyet"]);
                Assert.IsType<DataGridViewComboBoxColumn>(grid.Columns["loai"]);
                Assert.IsType<DataGridViewMultiLineTextBoxColumn>(grid.Columns["ghichu"]);
                Assert.IsType<DataGridViewTextBoxColumn>(grid.Columns["qty"]);
                Assert.IsType<DataGridViewTextBoxColumn>(grid.Columns["ten"]);
                DataGridViewColumn ma = grid.Columns["ma"];
                Assert.Equal("ma", ma.DataPropertyName);
                Assert.Equal("Mã", ma.HeaderText);
                Assert.Equal(60, ma.Width);
                Assert.True(ma.ReadOnly);
                // Alignment "MC" maps to MiddleCenter and "MR" to MiddleRight. The LINETEXTBOX
                // column is set to wrap.
                Assert.Equal(DataGridViewContentAlignment.MiddleCenter, ma.DefaultCellStyle.Alignment);
                Assert.Equal("Mã hàng", ma.HeaderCell.ToolTipText);
                Assert.False(grid.Columns["loai"].Visible);
                Assert.Equal(DataGridViewTriState.True, grid.Columns["ghichu"].DefaultCellStyle.WrapMode);
                Assert.Equal("N2", grid.Columns["qty"].DefaultCellStyle.Format);
                Assert.Equal(DataGridViewContentAlignment.MiddleRight, grid.Columns["qty"].DefaultCellStyle.Alignment);

                // Three data rows give a count of three, so no blank new-row line is counted.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("H02", grid.Rows[1].Cells["ma"].Value);
                Assert.Equal(true, grid.Rows[0].Cells["duyet"].Value);
                Assert.Equal(25m, grid.Rows[2].Cells["qty"].Value);
            }
        }

        [Fact]
        public void CreateGridTakesTheRowsOrTheViewTheCallerNames()
        {
            DataTable config = Config();
            gdvGridView picked = new gdvGridView();
            gdvGridView view = new gdvGridView();

            // Rows passed as an array become columns in the order given: row 4 (qty) comes before
            // row 0 (ma). The name "hang" matches the HANG and HANG_CT rows but not the KHACH
            // rows, giving ma, duyet, loai and ghichu: four columns.
            picked.CreateGrid(new[] { config.Rows[4], config.Rows[0] });
            view.CreateGrid(config, "hang");

            Assert.Equal(new[] { "qty", "ma" }, new[] { picked.Columns[0].Name, picked.Columns[1].Name });
            Assert.Equal(4, view.Columns.Count);
            Assert.IsType<DataGridViewMultiLineTextBoxColumn>(view.Columns["ghichu"]);
            Assert.Null(view.Columns["qty"]);
        }

        [Fact]
        public void AddColumnsBuildsEachOverloadsColumn()
        {
            gdvGridView grid = new gdvGridView();

            // The widest overload takes the type, data property, name, title, width, visible,
            // read-only, alignment, format and tooltip. The data property comes back lowercased
            // ("Duyet" becomes "duyet"), and "BC" maps to BottomCenter. The two-argument overload
            // uses the lowercased name as the header.
            grid.AddColumns("CheckBox", "Duyet", "Duyet_Cot", "Duyệt", 50, true, true, "BC", "", "Đã duyệt");
            grid.AddColumns("LINETEXTBOX", "GhiChu", "Ghi chú", 100, true, false, "TL", "");
            grid.AddColumns("Ma", "MaHang", "Mã", 60);
            grid.AddColumns("Ten", "Tên", 120);
            grid.AddColumns("An", false);

            DataGridViewColumn check = grid.Columns["duyet_cot"];
            Assert.IsType<DataGridViewCheckBoxColumn>(check);
            Assert.Equal("duyet", check.DataPropertyName);
            Assert.True(check.ReadOnly);
            Assert.Equal(DataGridViewContentAlignment.BottomCenter, check.DefaultCellStyle.Alignment);
            Assert.Equal("Đã duyệt", check.HeaderCell.ToolTipText);
            Assert.IsType<DataGridViewMultiLineTextBoxColumn>(grid.Columns["ghichu"]);
            Assert.Equal("ma", grid.Columns["mahang"].DataPropertyName);
            Assert.Equal(120, grid.Columns["ten"].Width);
            Assert.False(grid.Columns["an"].Visible);
            Assert.Equal("an", grid.Columns["an"].HeaderText);
        }

        [Fact]
        public void SetupGridConfiguresExistingColumnsAndHidesTheOthers()
        {
            gdvGridView grid = new gdvGridView();
            // SetupGrid only restyles columns already in the grid. "ma" takes its title, width and
            // read-only flag from the configuration, while "khac", which the configuration lacks,
            // is hidden. Mode 1 makes the alternating rows Ivory.
            grid.AddColumns("ma", "Ma", 10);
            grid.AddColumns("khac", "Khac", 10);
            grid.ModeColorRow = 1;

            grid.SetupGrid(Config());

            Assert.Equal("Mã", grid.Columns["ma"].HeaderText);
            Assert.Equal(60, grid.Columns["ma"].Width);
            Assert.True(grid.Columns["ma"].ReadOnly);
            Assert.True(grid.Columns["ma"].Visible);
            Assert.False(grid.Columns["khac"].Visible);
            Assert.Equal(Color.Ivory, grid.AlternatingRowsDefaultCellStyle.BackColor);
        }

        /// <summary>
        /// Paints the grid as the screen would and gives the colour inside each row's first cell.
        /// </summary>
        private static int[] PaintedRows(gdvGridView grid)
        {
            // Cell display rectangles need a grid that has been laid out. The sample is taken 3
            // pixels inside the cell's top-left corner, clear of the grid lines.
            using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                int[] painted = new int[grid.Rows.Count];
                for (int i = 0; i < painted.Length; i++)
                {
                    Rectangle cell = grid.GetCellDisplayRectangle(0, i, false);
                    painted[i] = bitmap.GetPixel(cell.Left + 3, cell.Top + 3).ToArgb();
                }
                return painted;
            }
        }

        [Fact]
        public void RowsTakeTheHeightFontAndAlternatingColourAskedFor()
        {
            gdvGridView grid = new gdvGridView { Height = 300 };
            using (Host.Show(grid))
            {
                grid.AddColumns("ma", "Mã", 60);
                // The row height and font are set before binding and apply to the rows that are
                // then created. SetColorRow colours every second row: row 0 keeps the default and
                // row 1 turns yellow. SetRowHeight then changes the rows that already exist.
                grid.RowHeight = 40;
                grid.FontGrid = new Font("Arial", 12f);
                grid.SetColorRow(Color.LightYellow);
                grid.DataSource = Goods();
                Assert.Equal(40, grid.Rows[0].Height);
                Assert.Equal(12f, grid.Font.Size);
                int[] painted = PaintedRows(grid);
                Assert.NotEqual(Color.LightYellow.ToArgb(), painted[0]);
                Assert.Equal(Color.LightYellow.ToArgb(), painted[1]);

                grid.SetRowHeight(30);
                Assert.Equal(30, grid.Rows[2].Height);
            }
        }

        [Fact]
        public void RowsMeetingAConditionArePaintedInItsStyle()
        {
            // In mode 2 the Greater-than-10 condition paints the qty values 15 and 25 red but not
            // 5.
            gdvGridView grid = new gdvGridView { ModeColorRow = 2 };
            GridCondition greater = new GridCondition(Condition.Greater, "qty", 10m, null);
            greater.m_DefaultStyle.BackColor = Color.Red;
            grid.m_ListConditions.Add(greater);
            grid.AddColumns("qty", "Số lượng", 90);
            grid.DataSource = Goods();
            using (Host.Show(grid))
            {
                Assert.Equal(new[] { false, true, true }, Array.ConvertAll(PaintedRows(grid), argb => argb == Color.Red.ToArgb()));
            }
        }

        /// <summary>
        /// Each row lists the expected results for 5, 10, 15, 20 and 25. Between is true only at
        /// 15, so both bounds are excluded from it, and NotBetween is true at 10 and 20. The kinds
        /// that use one bound ignore the second: Equal is true only at 10.
        /// </summary>
        [Theory]
        [InlineData(Condition.Equal, false, true, false, false, false)]
        [InlineData(Condition.NotEqual, true, false, true, true, true)]
        [InlineData(Condition.Greater, false, false, true, true, true)]
        [InlineData(Condition.GreaterOrEqual, false, true, true, true, true)]
        [InlineData(Condition.Less, true, false, false, false, false)]
        [InlineData(Condition.LessOrEqual, true, true, false, false, false)]
        [InlineData(Condition.Between, false, false, true, false, false)]
        [InlineData(Condition.NotBetween, true, true, false, true, true)]
        public void ConditionsMatchAtAndAroundTheirBounds(Condition kind, params bool[] expected)
        {
            // Bounds 10 and 20; values 5, 10, 15, 20 and 25. Short's CompareTo gives the difference.
            int[] values = { 5, 10, 15, 20, 25 };
            // The short conditions check that the results hold when CompareTo returns differences
            // such as -5 instead of -1.
            GridCondition inDecimal = new GridCondition(kind, "qty", 10m, 20m);
            GridCondition inShort = new GridCondition(kind, "qty", (short)10, (short)20);

            for (int i = 0; i < values.Length; i++)
            {
                Assert.Equal(expected[i], inDecimal.GetValueCondition((decimal)values[i]));
                Assert.Equal(expected[i], inShort.GetValueCondition((short)values[i]));
            }
            // A DBNull value never matches.
            Assert.False(inDecimal.GetValueCondition(DBNull.Value));
        }

        [Fact]
        public void ValueThatDoesNotConvertIsReportedAndKeptInEdit()
        {
            gdvGridView grid = new gdvGridView();
            using (Host.MessageBoxes boxes = new Host.MessageBoxes())
            using (Host.Show(grid))
            {
                grid.AddColumns("qty", "Số lượng", 90);
                DataTable goods = Goods();
                grid.DataSource = goods;
                // The 15 in row 1 is the value that should survive the failed edit.
                grid.CurrentCell = grid.Rows[1].Cells["qty"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "mười";

                // "mười" does not convert to a decimal. The commit fails with a single message,
                // the cell stays in edit mode, and the data row keeps 15.
                Assert.False(grid.EndEdit());
                Assert.Equal("Dữ liệu nhập không đúng định dạng", Assert.Single(boxes.Texts));
                Assert.True(grid.IsCurrentCellInEditMode);
                Assert.Equal(15m, goods.Rows[1]["qty"]);

                // The .NET Framework raises a value that cannot be shown on every repaint.
                DataGridViewDataErrorEventArgs shown = new DataGridViewDataErrorEventArgs(new ArgumentException(), 0, 1, DataGridViewDataErrorContexts.Formatting | DataGridViewDataErrorContexts.Display);
                // OnDataError is protected and is called through reflection. Raising a
                // display-context error must not add a second message.
                typeof(DataGridView).GetMethod("OnDataError", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { false, shown });
                Assert.Single(boxes.Texts);
            }
        }

        [Fact]
        public void MultiLineCellEditsTextWithLineBreaksIntoTheRow()
        {
            gdvGridView grid = new gdvGridView();
            using (Host.Show(grid))
            {
                grid.CreateGrid(Config());
                DataTable goods = Goods();
                grid.DataSource = goods;
                // This cell is in the LINETEXTBOX column. Its editor is expected to be multi-line
                // with a vertical scroll bar and to point back to the current cell, and it commits
                // text with a CRLF line break unchanged.
                grid.CurrentCell = grid.Rows[0].Cells["ghichu"];
                grid.BeginEdit(true);

                DataGridViewMultiLineTextBoxEditingControl editor = Assert.IsType<DataGridViewMultiLineTextBoxEditingControl>(grid.EditingControl);
                Assert.True(editor.Multiline);
                Assert.Equal(ScrollBars.Vertical, editor.ScrollBars);
                Assert.Same(grid.CurrentCell, editor.ownerCell);
                editor.Text = "Giao trước\r\n10 giờ";
                Assert.True(grid.EndEdit());
                Assert.Equal("Giao trước\r\n10 giờ", goods.Rows[0]["ghichu"]);
            }
        }

        [Fact]
        public void MaskedCellEditsThroughTheColumnsMaskIntoTheRow()
        {
            gdvGridView grid = new gdvGridView();
            using (Host.Show(grid))
            {
                // The column is added by hand with a mask of eight digit places and two slashes.
                grid.Columns.Add(new DataGridViewMaskedTextColumn { Name = "ngay", DataPropertyName = "ngay", cellMask = "##/##/####" });
                DataTable goods = Goods();
                grid.DataSource = goods;
                grid.CurrentCell = grid.Rows[0].Cells["ngay"];
                grid.BeginEdit(true);

                DataGridViewMaskedTextEditingControl editor = Assert.IsType<DataGridViewMaskedTextEditingControl>(grid.EditingControl);
                Assert.Equal("##/##/####", editor.Mask);
                // A letter is rejected, leaving only the slashes and blanks.
                editor.Text = "a";
                Assert.Equal("", editor.Text.Replace("/", "").Trim());
                // The eight digits fill the mask, and the stored value keeps the slashes:
                // "05/03/2021".
                editor.Text = "05032021";
                Assert.True(grid.EndEdit());
                Assert.Equal("05/03/2021", goods.Rows[0]["ngay"]);
            }
        }
    }
}
