/*
 * Holds xUnit tests for the date box and the time box. Digits are typed in as text and focus is
 * then moved away, so the box validates. The tests then check whether the box kept the focus and
 * what text and value it ended with. Host.MessageBoxes closes and records any message box raised
 * during validation, so the tests can assert on the error text, or check that no message appeared.
 * The value tests call the box's setters and getters directly and compare the dd/MM/yyyy text with
 * the yyyyMMdd strings.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BaseControlLib.Tests
{
    public class DateTimeBoxTests
    {
        /// <summary>
        /// Puts the text in the box and moves the focus on, so the box validates; true when the
        /// box holds the focus back.
        /// </summary>
        private static bool Leave(Control box, Control next, string text)
        {
            // The box is focused before the text is set, so leaving it raises validation. If
            // validation cancels, the focus stays in the box and next.Focused is false.
            box.Focus();
            box.Text = text;
            next.Focus();
            return !next.Focused;
        }

        [Fact]
        public void DateBoxValidatesTypedDigitsToADate()
        {
            TextBox_DateTime date = new TextBox_DateTime();
            TextBox next = new TextBox();
            // The recorder is created before the form is shown, so a box raised while leaving the
            // control is closed instead of blocking the test.
            using (Host.MessageBoxes boxes = new Host.MessageBoxes())
            using (Host.Show(date, next))
            {
                // "05032021" is read as day 05, month 03, year 2021. It shows as "05/03/2021" and
                // gives "20210305" from GetStringFromDate.
                Assert.False(Leave(date, next, "05032021"));
                Assert.Equal("05/03/2021", date.Text);
                Assert.Equal("20210305", date.GetStringFromDate());
                Assert.Equal(new DateTime(2021, 3, 5), date.Value);
                Assert.Empty(boxes.Texts);

                // 31 February 2021 does not exist, so the box keeps the focus.
                Assert.True(Leave(date, next, "31022021"));
            }
        }

        [Fact]
        public void DateBoxWithCheckRangerRefusesADateOutsideTheRange()
        {
            // Only the upper bound is set here. The expected message still names a lower bound of
            // 1/1/1920.
            TextBox_DateTime date = new TextBox_DateTime { CheckRanger = true, RangerMax = new DateTime(2020, 1, 1) };
            TextBox next = new TextBox();
            using (Host.MessageBoxes boxes = new Host.MessageBoxes())
            using (Host.Show(date, next))
            {
                Assert.True(Leave(date, next, "05032021"));
                Assert.Equal("Giá trị ngày không hợp lệ. Nhập trong khoảng từ 1/1/1920 đến 1/1/2020", Assert.Single(boxes.Texts));

                // 31/12/2019 lies inside the range, so the box lets focus go.
                Assert.False(Leave(date, next, "31122019"));
            }
        }

        [Fact]
        public void DateBoxValueMembersReadAndWriteTheDate()
        {
            TextBox_DateTime date = new TextBox_DateTime();
            using (Host.MessageBoxes boxes = new Host.MessageBoxes())
            using (Host.Show(date))
            {
                // The time part is dropped: the text shows only the date, and GetValue gives the
                // date at midnight.
                date.SetValue(new DateTime(2021, 3, 5, 14, 7, 9));
                Assert.Equal("05/03/2021", date.Text);
                Assert.Equal(new DateTime(2021, 3, 5), date.GetValue());
                Assert.Equal("20210305", date.GetStringFromDate());

                // DBNull clears the box, so GetValue gives null. The object overload accepts a
                // DateTime just as the typed overload does.
                date.SetValue((object)DBNull.Value);
                Assert.Null(date.GetValue());
                date.SetValue((object)new DateTime(2022, 12, 31));
                Assert.Equal("31/12/2022", date.Text);
                Assert.Equal("20221231", date.GetStringFromDate());

                date.Value = new DateTime(2020, 2, 29);
                Assert.Equal("29/02/2020", date.Text);
                Assert.Equal(new DateTime(2020, 2, 29), date.Value);
                Assert.Equal("20200229", date.GetStringFromDate());

                // SetValueWithFirstDay gives the first of the current month. SetValueWithNowYear
                // keeps today's month and day and puts in the given year.
                date.SetValueWithFirstDay();
                Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), date.GetValue());
                date.SetValueWithNowYear(2025);
                Assert.Equal(new DateTime(2025, DateTime.Today.Month, DateTime.Today.Day), date.GetValue());
                Assert.Empty(boxes.Texts);

                // ConvertDateToString adds the time as HHmmss after the date: 5 March 2021
                // 14:07:09 becomes "20210305140709". GetFormattedDate takes day, month and year in
                // that order.
                Assert.Equal("20210305140709", date.ConvertDateToString(new DateTime(2021, 3, 5, 14, 7, 9)));
                Assert.Equal("05/03/2021", date.GetFormattedDate(5, 3, 2021));
            }
        }

        [Fact]
        public void TimeBoxValidatesTypedDigitsToATimeAndLetsDeleteThrough()
        {
            TextBox_Time time = new TextBox_Time();
            TextBox next = new TextBox();
            using (Host.Show(time, next))
            {
                // "0905" is read as hour 09 and minute 05.
                Assert.False(Leave(time, next, "0905"));
                Assert.Equal("09:05", time.Text);

                // OnKeyDown is protected, so it is called through reflection with the caret at the
                // start. The remaining digits 9, 0 and 5 shift one place left past the colon,
                // giving "90:5".
                time.Select(0, 0);
                KeyEventArgs delete = new KeyEventArgs(Keys.Delete);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(time, new object[] { delete });
                Assert.Equal("90:5", time.Text.Trim());

                // SetTime pads both parts to two digits.
                time.SetTime(7, 3);
                Assert.Equal("07:03", time.Text);
            }
        }

        [Fact]
        public void TimeBoxRefusesAnHourOver23OrAMinuteOver59()
        {
            TextBox_Time time = new TextBox_Time();
            TextBox next = new TextBox();
            using (Host.Show(time, next))
            {
                // Hour 24 and minute 60 are each refused, while 23:59 is accepted. After a refusal
                // the focus is still in the box when the next Leave call sets the new text.
                Assert.True(Leave(time, next, "2400"));
                Assert.True(Leave(time, next, "1260"));
                Assert.False(Leave(time, next, "2359"));
                Assert.Equal("23:59", time.Text);
            }
        }

        [Fact]
        public void TimeBoxWithSecondsChecksAndKeepsThem()
        {
            TextBox_Time time = new TextBox_Time();
            TextBox next = new TextBox();
            using (Host.Show(time, next))
            {
                // After seconds are switched on, an empty box is still accepted and shows only its
                // separators. Seconds are checked like minutes, so 60 is refused.
                time.SetUsedSecond(true);
                Assert.False(Leave(time, next, ""));
                Assert.Equal(":  :", time.Text.Trim());
                Assert.False(Leave(time, next, "123456"));
                Assert.Equal("12:34:56", time.Text);
                Assert.True(Leave(time, next, "123460"));

                // SetValue takes the hour, minute and second from the DateTime and pads each to
                // two digits.
                time.SetValue(new DateTime(2021, 3, 5, 8, 9, 7));
                Assert.Equal("08:09:07", time.Text);
            }
        }
    }
}
