using System;
using System.Windows.Forms;

namespace BaseControlLib
{
    /// <summary>
    /// Period picker. Choosing an item sets dtDateTimeFrom and dtDateTimeTo. Item indexes are fixed
    /// by the order in the constructor, and the switch below depends on them.
    /// </summary>
    public class ComboBoxPeriodTime : ComboBox
    {
        public DateTime dtDateTimeFrom;
        public DateTime dtDateTimeTo;
        public bool IsEnabledInputDate = false;
        /// <summary>
        /// Year and _Year are not used in the period calculations. Those always use the current
        /// year.
        /// </summary>
        public int _Year = DateTime.Now.Year;

        public ComboBoxPeriodTime()
        {
            this.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPeriodTime_SelectedIndexChanged);

            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            IsEnabledInputDate = false;

            // Indexes 0–11 are months 1–12. The items added after them are indexes 12 onward, in
            // the order listed.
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

            dtDateTimeFrom = DateTime.Now;
            dtDateTimeTo = DateTime.Now;
        }

        #region "Get - Set Year"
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
        public void ComboBoxPeriodTime_SelectedIndexChanged(Object sender, System.EventArgs e)
        {
       
            int iIndex = this.SelectedIndex;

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
                        iIndex = iIndex + 1;
                        // The date string is parsed with the current culture, so "01/3/2021" means
                        // 1 March only in day-first cultures. In a month-first culture it becomes
                        // 3 January.
                        dtDateTimeFrom = Convert.ToDateTime("01/" + iIndex.ToString().Trim() + "/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        // The last day of the month is the next month's first day minus one day,
                        // for example 1 Feb 2021 gives 28 Feb 2021.
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(1).AddDays(-1);
                        break;
                    }
                case 12:
                    {//Qui1
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        // The quarter end is three months on, minus one day, for example 1 Jan
                        // gives 31 Mar.
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(3).AddDays(-1);
                        break;
                    }
                case 13:
                    {//Qui2
                        dtDateTimeFrom = Convert.ToDateTime("01/04/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(3).AddDays(-1);
                        break;
                    }
                case 14:
                    {//Qui3
                        dtDateTimeFrom = Convert.ToDateTime("01/07/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(3).AddDays(-1);
                        break;
                    }
                case 15:
                    {//Qui4
                        dtDateTimeFrom = Convert.ToDateTime("01/10/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        dtDateTimeTo = dtDateTimeFrom.AddMonths(3).AddDays(-1);
                        break;
                    }
                case 16:
                    {//Năm nay
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        // "31/12/yyyy" only parses in a day-first culture. Elsewhere it throws and
                        // the exception escapes the event handler.
                        dtDateTimeTo = Convert.ToDateTime("31/12/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    }
                case 17:
                    {//Tu chon giai doan
                        // Custom period: the flag lets the caller enable its own date inputs. The
                        // default range is the whole current year.
                        IsEnabledInputDate = true;
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        dtDateTimeTo = Convert.ToDateTime("31/12/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    }
                case 18:
                    {//Hom nay
                        // Both ends are DateTime.Now, including the time of day, not midnight.
                        dtDateTimeFrom = System.DateTime.Now;
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 19:
                    {//Tuan nay
                        // The week items (19, 20) currently give just the current moment for both
                        // ends.
                        dtDateTimeFrom = System.DateTime.Now;
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 20:
                    {//Tuan den nay
                        dtDateTimeFrom = System.DateTime.Now;
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 21:
                    {//Thang den nay
                        dtDateTimeFrom = Convert.ToDateTime("01/" + System.DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') + "/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 22:
                    {//Qui den nay

                        // Quarter start from the current month, for example May gives 1 April. The
                        // end is the current moment.
                        switch (System.DateTime.Now.Month)
                        {
                            case 1:
                            case 2:
                            case 3:
                                {
                                    dtDateTimeFrom = Convert.ToDateTime("01/01/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                                    break;
                                }
                            case 4:
                            case 5:
                            case 6:
                                {
                                    dtDateTimeFrom = Convert.ToDateTime("01/04/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                                    break;
                                }
                            case 7:
                            case 8:
                            case 9:
                                {
                                    dtDateTimeFrom = Convert.ToDateTime("01/07/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                                    break;
                                }
                            case 10:
                            case 11:
                            case 12:
                                {
                                    dtDateTimeFrom = Convert.ToDateTime("01/10/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                                    break;
                                }
                        }
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 23:
                    {//Nam den nay
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        dtDateTimeTo = System.DateTime.Now;
                        break;
                    }
                case 24:
                    {//6 thang dau nam
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        // The fixed half-year and nine-month ends are day-first strings, so they
                        // depend on the culture in the same way.
                        dtDateTimeTo = Convert.ToDateTime("30/06/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    }
                case 25:
                    {//6 thang cuoi năm
                        dtDateTimeFrom = Convert.ToDateTime("01/07/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        dtDateTimeTo = Convert.ToDateTime("31/12/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    }
                case 26:
                    {//9 thang dau nam
                        dtDateTimeFrom = Convert.ToDateTime("01/01/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        dtDateTimeTo = Convert.ToDateTime("30/09/" + System.DateTime.Now.Year.ToString().Trim(), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }          
        }
    }
}
