/*
 * These tests check how ComboBoxPeriodTime turns a chosen list item into a date range. Each test
 * builds a picker through Choose and then reads dtDateTimeFrom, dtDateTimeTo and
 * IsEnabledInputDate. The constructor switches the thread culture to en-US and Dispose restores
 * the captured culture, so every test runs under en-US.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace BaseControlLib.Tests
{
    /// <summary>
    /// The picker runs on a machine whose culture puts the month first.
    /// </summary>
    public class PeriodTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so this holds the culture from
        /// before the switch.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public PeriodTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        private static ComboBoxPeriodTime Choose(string item, int year = 0)
        {
            ComboBoxPeriodTime picker = new ComboBoxPeriodTime();
            // A year of 0 leaves the picker's own Year alone. Year is set before SelectedItem, so
            // the chosen period is computed against that year.
            if (year != 0)
                picker.Year = year;
            picker.SelectedItem = item;
            return picker;
        }

        [Fact]
        public void ChoosingAMonthGivesItsFirstAndLastDayThisYear()
        {
            ComboBoxPeriodTime picker = Choose("Tháng 3");

            // March always ends on the 31st, so this holds in any year.
            Assert.Equal(new DateTime(DateTime.Now.Year, 3, 1), picker.dtDateTimeFrom);
            Assert.Equal(new DateTime(DateTime.Now.Year, 3, 31), picker.dtDateTimeTo);
        }

        /// <summary>
        /// The February row expects the 29th because 2024 is a leap year.
        /// </summary>
        [Theory]
        [InlineData("Tháng 2", 2, 1, 2, 29)]
        [InlineData("Quý IV", 10, 1, 12, 31)]
        [InlineData("Năm nay", 1, 1, 12, 31)]
        [InlineData("6 tháng đầu năm", 1, 1, 6, 30)]
        [InlineData("6 tháng cuối năm", 7, 1, 12, 31)]
        [InlineData("9 tháng đầu năm", 1, 1, 9, 30)]
        public void FixedPeriodsFallInTheYearSet(string item, int fromMonth, int fromDay, int toMonth, int toDay)
        {
            ComboBoxPeriodTime picker = Choose(item, 2024);

            Assert.Equal(new DateTime(2024, fromMonth, fromDay), picker.dtDateTimeFrom);
            Assert.Equal(new DateTime(2024, toMonth, toDay), picker.dtDateTimeTo);
            Assert.False(picker.IsEnabledInputDate);
        }

        [Fact]
        public void CustomPeriodEnablesDateInputOverTheYearSet()
        {
            ComboBoxPeriodTime picker = Choose("Tự chọn giai đoạn", 2024);

            Assert.True(picker.IsEnabledInputDate);
            Assert.Equal(new DateTime(2024, 1, 1), picker.dtDateTimeFrom);
            Assert.Equal(new DateTime(2024, 12, 31), picker.dtDateTimeTo);
            // Choosing a fixed item after the custom one must turn date input off again.
            picker.SelectedItem = "Hôm nay";
            Assert.False(picker.IsEnabledInputDate);
        }

        [Fact]
        public void WeekRunsFromMondayToSundayAroundToday()
        {
            // The check is against today, not 2024, so the week range does not follow Year.
            ComboBoxPeriodTime picker = Choose("Tuần này", 2024);
            DateTime from = picker.dtDateTimeFrom;

            Assert.Equal(DayOfWeek.Monday, from.DayOfWeek);
            Assert.Equal(TimeSpan.Zero, from.TimeOfDay);
            // The end is Sunday at midnight, exactly six days after the start.
            Assert.Equal(from.AddDays(6), picker.dtDateTimeTo);
            Assert.InRange(DateTime.Today, from, picker.dtDateTimeTo);
        }

        [Theory]
        [InlineData("Từ đầu tuần đến nay", 0)]
        [InlineData("Từ đầu tháng đến nay", 1)]
        [InlineData("Từ đầu quý đến nay", 2)]
        [InlineData("Từ đầu năm đến nay", 3)]
        public void ToDatePeriodsRunFromTheirStartThisYearToNow(string item, int start)
        {
            // Taken before the picker is built, so the end time must fall between this and the Now
            // read afterwards.
            DateTime before = DateTime.Now;
            ComboBoxPeriodTime picker = Choose(item, 2024);
            DateTime today = DateTime.Today;
            // Indexed by start. (DayOfWeek+6)%7 counts days back to Monday: Sunday gives 6 and
            // Wednesday gives 2. The quarter start for August is (8-1)/3*3+1 = 7.
            DateTime[] starts =
            {
                today.AddDays(-(((int)today.DayOfWeek + 6) % 7)),
                new DateTime(today.Year, today.Month, 1),
                new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1),
                new DateTime(today.Year, 1, 1)
            };

            Assert.Equal(starts[start], picker.dtDateTimeFrom);
            Assert.InRange(picker.dtDateTimeTo, before, DateTime.Now);
        }
    }
}
