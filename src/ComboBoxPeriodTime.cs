/*
 * A drop-down of fixed and running reporting periods that turns the chosen item into a date range.
 * The constructor fills a fixed item list and hooks SelectedIndexChanged. That handler maps the
 * selected index to dtDateTimeFrom and dtDateTimeTo and sets IsEnabledInputDate, and callers read
 * those public fields after a selection. Fixed periods (months, quarters, halves, the whole year)
 * are built from the Year property, while the periods that run up to the present use the clock.
 * Because it derives from the library's ComboBox, it also inherits Enter-as-Tab, the ReadOnly skip
 * on focus, and the base font and colours.
 */
using System;
using System.Windows.Forms;

namespace BaseControlLib
{
    public class ComboBoxPeriodTime : ComboBox
    {
        /// <summary>
        /// Start of the range for the current selection. It holds the construction time until an
        /// item is chosen, and it keeps its last value when nothing is selected, because the
        /// default branch changes nothing.
        /// </summary>
        public DateTime dtDateTimeFrom;
        /// <summary>
        /// End of the range. For months, quarters, halves and the whole year it is midnight on the
        /// last day, so a timestamp later that day compares as after it. For the to-now periods it
        /// is the current time.
        /// </summary>
        public DateTime dtDateTimeTo;
        /// <summary>
        /// True only after the custom-period item at index 17 is selected; every other selection,
        /// including index -1, resets it to false.
        /// </summary>
        public bool IsEnabledInputDate = false;
        /// <summary>
        /// The year of the fixed periods. The periods that run to now use the current year.
        /// </summary>
        public int _Year = DateTime.Now.Year;
        /// <summary>
        /// The date strings below are day-first, so they are parsed with fr-FR whatever the
        /// machine culture is.
        /// </summary>
        private System.Globalization.CultureInfo cultureFrench = new System.Globalization.CultureInfo("fr-FR");

        /// <summary>
        /// Adding items does not change SelectedIndex, so the fields keep their construction-time
        /// values until the user or code selects an item.
        /// </summary>
        public ComboBoxPeriodTime()
        {
            this.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPeriodTime_SelectedIndexChanged);

            // DropDownList stops free typing, so SelectedIndex is the only input the handler
            // reads.
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            IsEnabledInputDate = false;

            // The switch depends on this order: 0-11 are the twelve months, 12-15 the quarters, 16
            // the whole year, 17 the custom period, 18-23 today, this week and the to-now periods,
            // and 24-26 the first half, second half and first nine months. Inserting or moving an
            // item shifts every later case.
            for (int iIndex = 1; iIndex <= 12; iIndex++)
                this.Items.Add("Tháng " + iIndex.ToString().Trim());
            this.Items.Add("Quý I");
            this.Items.Add("Quý II");
            this.Items.Add("Quý III");
            this.Items.Add("Quý IV");
            this.Items.Add("Năm nay");
            this.Items.Add("Tự chọn giai đoạn");
            this.Items.Add("Hôm nay");
            this.Items.Add("Tuần này");
            this.Items.Add("Từ đầu tuần đến nay");
            this.Items.Add("Từ đầu tháng đến nay");
            this.Items.Add("Từ đầu quý đến nay");
            this.Items.Add("Từ đầu năm đến nay");
            this.Items.Add("6 tháng đầu năm");
            this.Items.Add("6 tháng cuối năm");
            this.Items.Add("9 tháng đầu năm");

            // Both ends start at the construction time, so the fields hold a real value before the
            // first selection.
            dtDateTimeFrom = DateTime.Now;
            dtDateTimeTo = DateTime.Now;
        }

        #region "Get - Set Year"
        /// <summary>
        /// Changing Year does not recompute the range. The new year applies only when the handler
        /// next runs, and reselecting the same index does not raise SelectedIndexChanged.
        /// </summary>
        public int Year
        {
            get
            {
                return _Year;
            }
            set
            {
                _Year = value;
            }
        }
        #endregion
        /// <summary>
        /// Being public, it can also be called directly, for example after changing Year, to
        /// rebuild the range for the current index.
        /// </summary>
        public void ComboBoxPeriodTime_SelectedIndexChanged(Object sender, System.EventArgs e)
        {
       
            int iIndex = this.SelectedIndex;

            // Reset first, so only the custom-period branch leaves it true.
            IsEnabledInputDate = false;

            switch (iIndex)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    {
                        // The zero-based index becomes the month number. Index 0 builds
                        // "01/1/<year>" and index 11 builds "01/12/<year>", and fr-FR reads both
                        // day first as the first of that month.
                        iIndex = iIndex + 1;
                        dtDateTimeFrom = Convert.ToDateTime("01/" + iIndex.ToString().Trim() + "/" + _Year.ToString().Trim(), cultureFrench);
                        // One month on, less a day, is the last day of the month. Index 1 ends on
                        // the 29th in a leap year and on the 28th otherwise.
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(1).AddDays(-1);
                        break;
                    }
                case 12:
                    {//Qui1
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + _Year.ToString().Trim(), cultureFrench);
                        // The four quarter cases share this pattern: the quarter's first day plus
                        // three months minus one day. The first quarter ends on 31 March, and the
                        // fourth, starting 1 October, ends on 31 December.
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(3).AddDays(-1);
                        break;
                    }
                case 13:
                    {//Qui2
                        dtDateTimeFrom = Convert.ToDateTime("01/04/" + _Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(3).AddDays(-1);
                        break;
                    }
                case 14:
                    {//Qui3
                        dtDateTimeFrom = Convert.ToDateTime("01/07/" + _Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(3).AddDays(-1);
                        break;
                    }
                case 15:
                    {//Qui4
                        dtDateTimeFrom = Convert.ToDateTime("01/10/" + _Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(3).AddDays(-1);
                        break;
                    }
                case 16:
                    {//Năm nay
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + _Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = Convert.ToDateTime("31/12/" + _Year.ToString().Trim(), cultureFrench);
                        break;
                    }
                case 17:
                    {//Tu chon giai doan
                        // Custom period: the flag lets the caller enable its own date inputs. The
                        // default range is the whole year set by Year.
                        IsEnabledInputDate = true;
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + _Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = Convert.ToDateTime("31/12/" + _Year.ToString().Trim(), cultureFrench);
                        break;
                    }
                case 18:
                    {//Hom nay
                        // Both ends are the same instant, including the time of day, so the range
                        // has zero length rather than covering the whole calendar day.
                        dtDateTimeFrom = System.DateTime.Now;
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 19:
                    {//Tuan nay
                        // The week starts on Monday and ends on the Sunday after it.
                        dtDateTimeFrom = System.DateTime.Today.AddDays(-(((int)System.DateTime.Today.DayOfWeek + 6) % 7));
                        // Worked offsets: Monday (1) gives (1+6)%7 = 0 days back, Wednesday (3)
                        // gives 2 and Sunday (0) gives 6. From is therefore Monday at midnight,
                        // and To is the Sunday six days later, also at midnight.
                        dtDateTimeTo = dtDateTimeFrom.AddDays(6);
                        break;
                    }
                case 20:
                    {//Tuan den nay
                        // Same Monday start as index 19, but the range ends at the current moment
                        // rather than on Sunday.
                        dtDateTimeFrom = System.DateTime.Today.AddDays(-(((int)System.DateTime.Today.DayOfWeek + 6) % 7));
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 21:
                    {//Thang den nay
                        // This case and the others through index 23 use the clock's current year,
                        // not Year. PadLeft turns March into "01/03/...", which fr-FR parses as
                        // the first of the month.
                        dtDateTimeFrom = Convert.ToDateTime("01/" + System.DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') + "/" + System.DateTime.Now.Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 22:
                    {//Qui den nay

                        // Months 1-3, 4-6, 7-9 and 10-12 map to quarters starting on 1 January, 1
                        // April, 1 July and 1 October. DateTime.Month is always 1-12, so exactly
                        // one inner case sets From.
                        switch (System.DateTime.Now.Month)
                        {
                            case 1:
                            case 2:
                            case 3:
                                {
                                    dtDateTimeFrom = Convert.ToDateTime("01/01/" + System.DateTime.Now.Year.ToString().Trim(), cultureFrench);
                                    break;
                                }
                            case 4:
                            case 5:
                            case 6:
                                {
                                    dtDateTimeFrom = Convert.ToDateTime("01/04/" + System.DateTime.Now.Year.ToString().Trim(), cultureFrench);
                                    break;
                                }
                            case 7:
                            case 8:
                            case 9:
                                {
                                    dtDateTimeFrom = Convert.ToDateTime("01/07/" + System.DateTime.Now.Year.ToString().Trim(), cultureFrench);
                                    break;
                                }
                            case 10:
                            case 11:
                            case 12:
                                {
                                    dtDateTimeFrom = Convert.ToDateTime("01/10/" + System.DateTime.Now.Year.ToString().Trim(), cultureFrench);
                                    break;
                                }
                        }
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 23:
                    {//Nam den nay
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + System.DateTime.Now.Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 24:
                    {//6 thang dau nam
                        // Indexes 24-26 use fixed end days of 30 June, 31 December and 30
                        // September. Each starts on 1 January or 1 July of Year.
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + _Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = Convert.ToDateTime("30/06/" + _Year.ToString().Trim(), cultureFrench);
                        break;
                    }
                case 25:
                    {//6 thang cuoi năm
                        dtDateTimeFrom = Convert.ToDateTime("01/07/" + _Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = Convert.ToDateTime("31/12/" + _Year.ToString().Trim(), cultureFrench);
                        break;
                    }
                case 26:
                    {//9 thang dau nam
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + _Year.ToString().Trim(), cultureFrench);
                        dtDateTimeTo = Convert.ToDateTime("30/09/" + _Year.ToString().Trim(), cultureFrench);
                        break;
                    }
                // Reached with index -1 when nothing is selected; the range keeps its previous
                // values.
                default:
                    {
                        break;
                    }
            }          
        }
    }
}
