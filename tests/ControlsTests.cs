/*
 * Holds xUnit tests for the library's labels, buttons, check boxes and combo boxes. Each test
 * builds controls, puts them on a form through Host.Show or Host.Run, and asserts on the fonts,
 * colours and text the constructors and methods produce. Tests that move focus use Host.Run,
 * because focus changes and sent keys need a running message loop. The combo tests cover binding
 * with SetDataSource, reading and writing SelectedValueWithDataSource, and what ReadOnly does to
 * focus.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace BaseControlLib.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void HouseStyledControlsShowWithTheFontsAndColoursTheirConstructorsSet()
        {
            BoldLable bold = new BoldLable { Text = "Tổng cộng" };
            NormalLable normal = new NormalLable { Text = "Tên khách hàng" };
            HeaderLable header = new HeaderLable { Text = "Danh mục" };
            CommentCodeLable code = new CommentCodeLable { Text = "KH01" };
            NormalCheckBox check = new NormalCheckBox { Text = "Đã duyệt" };
            NormalRadioButton radio = new NormalRadioButton { Text = "Tiền mặt" };
            btnNormalButton button = new btnNormalButton { Text = "Lưu" };
            // The four combo classes are expected to share the same font size of 11 and a white
            // background.
            ComboBox[] combos = { new NormalComboBox(), new ComboBox_Normal(), new ComboBoxWithSource(), new SourceComboBox() };
            Control[] all = { bold, normal, header, code, check, radio, button, combos[0], combos[1], combos[2], combos[3] };

            // Disposing the form returned by Host.Show closes it once the assertions have run.
            using (Host.Show(all))
            {
                foreach (Control control in all)
                    Assert.True(control.Visible);
                Assert.True(bold.Font.Bold);
                Assert.Equal(11f, bold.Font.Size);
                Assert.False(normal.Font.Bold);
                Assert.True(normal.AutoSize);
                Assert.True(header.Font.Bold);
                Assert.False(header.AutoSize);
                Assert.Equal(Color.WhiteSmoke, header.ForeColor);
                Assert.Equal(Color.DodgerBlue, header.BackColor);
                Assert.Equal(11.25f, code.Font.Size);
                Assert.Equal(BorderStyle.FixedSingle, code.BorderStyle);
                Assert.Equal(Color.White, code.BackColor);
                Assert.True(check.AutoSize);
                Assert.True(radio.AutoSize);
                Assert.Equal(new Size(72, 33), button.Size);
                Assert.Equal(9f, button.Font.Size);
                Assert.Equal(SystemColors.ControlLightLight, button.BackColor);
                foreach (ComboBox combo in combos)
                {
                    Assert.Equal(11f, combo.Font.Size);
                    Assert.Equal(Color.White, combo.BackColor);
                }
            }
        }

        [Fact]
        public void CommentLableCutsLongTextPadsShortTextAndCarriesACode()
        {
            // A width of 10 makes SetText cut or pad the text to 10 characters.
            CommentLable comment = new CommentLable { Width = 10, CodeSelect = "KH01" };

            // "Công ty Thương mại" has 18 characters, so it keeps "Công ty Th" and adds "...".
            // "Công ty" has 7 characters, so it is padded with three spaces up to 10.
            comment.SetText("Công ty Thương mại");
            Assert.Equal("Công ty Th...", comment.Text);
            comment.SetText("Công ty");
            Assert.Equal("Công ty   ", comment.Text);
            Assert.Equal("KH01", comment.CodeSelect);
        }

        private static DataTable Customers()
        {
            DataTable customers = new DataTable();
            customers.Columns.Add("ma");
            customers.Columns.Add("ten");
            customers.Rows.Add("01", "Một");
            customers.Rows.Add("02", "Hai");
            return customers;
        }

        [Fact]
        public void BoundComboShowsNoRowUntilAValueIsSetAndGivesItBack()
        {
            NormalComboBox combo = new NormalComboBox();
            using (Host.Show(combo))
            {
                DataTable customers = Customers();
                // Right after binding, both Text and the value are empty, so no row is selected by
                // default. Setting "02" shows "Hai", and setting "" clears the selection again.
                combo.SetDataSource(ref customers, "ma", "ten");
                Assert.Equal("", combo.Text);
                Assert.Equal("", combo.SelectedValueWithDataSource);

                combo.SelectedValueWithDataSource = "02";
                Assert.Equal("Hai", combo.Text);
                Assert.Equal("02", combo.SelectedValueWithDataSource);

                combo.SelectedValueWithDataSource = "";
                Assert.Equal("", combo.SelectedValueWithDataSource);
            }
        }

        [Fact]
        public void ComboWithoutValueMemberClearsInsteadOfSelecting()
        {
            NormalComboBox combo = new NormalComboBox();
            using (Host.Show(combo))
            {
                // The item is added directly, so the combo has no ValueMember. Setting a value
                // then clears Text rather than selecting "01".
                combo.Items.Add("01");
                combo.Text = "01";
                combo.SelectedValueWithDataSource = "01";
                Assert.Equal("", combo.Text);
            }
        }

        [Fact]
        public void ReadOnlyComboPassesFocusOnWithoutValidating()
        {
            NormalComboBox combo = new NormalComboBox { ReadOnly = true };
            TextBox next = new TextBox();
            bool validated = false;
            combo.Validating += (s, e) => validated = true;

            // Focusing the read-only combo should pass focus straight to the next box. The
            // validated flag shows that Validating was never raised on the way.
            Host.Run(Host.Layout(combo, next), () => combo.Focus(), () => Assert.True(next.Focused));
            Assert.False(validated);
        }

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor on each listed type.
        /// The check runs once the sent Enter has been handled.
        /// </summary>
        [Theory]
        [InlineData(typeof(NormalComboBox))]
        [InlineData(typeof(TextBox_DateTime))]
        [InlineData(typeof(TextBox_Time))]
        public void EnterMovesToTheNextControl(System.Type type)
        {
            Control box = (Control)System.Activator.CreateInstance(type);
            TextBox next = new TextBox();

            Host.Run(Host.Layout(box, next), () => { box.Focus(); SendKeys.Send("{ENTER}"); }, () => Assert.True(next.Focused));
        }
    }
}
