/*
 * A masked day/month/year text box that keeps the last accepted date in its own fields. On
 * Validating, the text is parsed day first with fr-FR, stored in m_dtValue and the day, month and
 * year fields, and rewritten as dd/MM/yyyy. When CheckRanger is on, the date is then checked
 * against RangerMin and RangerMax, and a failed parse or an out-of-range date cancels validation
 * so focus stays. SetValue and Value write both the fields and the text, but GetValue parses the
 * current text while GetStringFromDate reads the stored fields, so the two can differ after typing
 * until validation runs.
 */
namespace BaseControlLib
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Globalization;

    public class TextBox_DateTime : MaskedTextBox
    {
        public int m_dtNam;
        public int m_dtThang;
        public int m_dtNgay;
        /// <summary>
        /// Starts at 1 January 1920, the same as the default RangerMin, until a date is validated
        /// or set.
        /// </summary>
        public DateTime m_dtValue = new DateTime(1920, 1, 1);
        protected string m_cSymbolSeperator = "/";
        protected DateTime m_dtRangerMin = new DateTime(1920, 1, 1);
        /// <summary>
        /// These bounds matter only when CheckRanger is true; with the defaults, any date after 1
        /// January 2020 is rejected.
        /// </summary>
        protected DateTime m_dtRangerMax = new DateTime(2020, 1, 1);
        protected bool m_fCheckRanger = false;
        public int m_iCentury = 30;
        protected int m_iStartPositionYear = 6;
        protected int m_iStartPositionMonth = 3;
        protected int m_iStartPositionDay = 0;
        protected bool m_noTextChanged = true;
        /// <summary>
        /// Last formatted text; it begins as a blank pattern shown before any input.
        /// </summary>
        public string m_sDateToString = "  /  /   ";

        public TextBox_DateTime()
        {
            // Ten positions: two day digits, two month digits and four year digits separated by
            // literal slashes. MaxLength matches that count.
            this.Mask = "##/##/####";
            MaxLength = 10;
            this.Text = m_sDateToString;

            this.Select(1, 1);
            // Validating is where typed text becomes the stored date.
            this.Validating += TextBoxDateTime_Validating;
        }

        /// <summary>
        /// Characters removed by GetValidText; none of them can appear in dd/MM/yyyy text.
        /// </summary>
        private char[] m_aInvalidChars = new[] { '%', '\'', '*', '"', '+', '?', '>', '<', ':', '\\' };
        private char[] m_aValidChar = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        #region "Property"
        public bool CheckRanger
        {
            get
            {
                return m_fCheckRanger;
            }
            set
            {
                m_fCheckRanger = value;
            }
        }
        public DateTime RangerMax
        {
            get
            {
                return m_dtRangerMax;
            }
            set
            {
                m_dtRangerMax = value;
            }
        }
        public DateTime RangerMin
        {
            get
            {
                return m_dtRangerMin;
            }
            set
            {
                m_dtRangerMin = value;
            }
        }

        #endregion
        protected void TextBoxDateTime_Validating(object sender, CancelEventArgs e)
        {
            string temp =this.Text.Trim();
            // A blank box trims to this pattern and is accepted without touching the stored date,
            // so the fields keep their previous value.
            if (temp == "/  /")
                return;
            try
            {
                 // fr-FR reads day first, so "05/03/2010" becomes 5 March, not 3 May.
                 m_dtValue = Convert.ToDateTime(this.Text, this.cultureFrench);
                 m_dtNgay = m_dtValue.Day;
                 m_dtThang = m_dtValue.Month;
                 m_dtNam = m_dtValue.Year;

                 // Each part is zero-padded, so an entry read as day 5, month 3 is rewritten as
                 // "05/03/yyyy" before the range check.
                 m_sDateToString = GetFormattedDate(m_dtNgay, m_dtThang, m_dtNam);

                this.Text = m_sDateToString;

                // The range is checked only when CheckRanger is set.
                if (m_fCheckRanger && (m_dtValue < m_dtRangerMin || m_dtValue > m_dtRangerMax))
                {
                    // The message shows the bounds without zero padding. e.Cancel keeps focus in
                    // the box, and the date has already been stored and reformatted even though it
                    // is rejected here.
                    MessageBox.Show("Giá trị ngày không hợp lệ. Nhập trong khoảng từ " + m_dtRangerMin.Day.ToString().Trim() + "/" + m_dtRangerMin.Month.ToString().Trim() + "/" + m_dtRangerMin.Year.ToString().Trim() + " đến " + m_dtRangerMax.Day.ToString().Trim() + "/" + m_dtRangerMax.Month.ToString().Trim() + "/" + m_dtRangerMax.Year.ToString().Trim());
                    e.Cancel = true;
                }
            }
            catch
            {
                // Any parse failure, such as day 31 in a 30-day month, cancels validation and
                // leaves the stored fields as they were.
                e.Cancel = true;
            }       
        }

        //This event Prevents invalid characters from being added to a MaskedTextBox
        protected void HandleTextChanged(object sender, EventArgs e)
        {
            // The first change after the flag is set passes unfiltered and clears the flag. Later
            // changes are cleaned by GetValidText, and assigning the cleaned text raises
            // TextChanged again, which then finds nothing left to change.
            if (!m_noTextChanged)
            {
                string strText = GetValidText();
                if (strText != this.Text)
                {
                    this.Text = strText;                  
                }
            }
            else
                m_noTextChanged = false;
        }

        protected string GetValidText()
        {
            // The text is trimmed and upper-cased, every listed invalid character is removed, and
            // the result is cut to MaxLength. With MaxLength 10, a 12-character entry keeps its
            // first 10 characters.
            string entry = this.Text.Trim().ToUpper();

            //the below filters the input to concatenate only valid characters             
            if (m_aInvalidChars != null && entry.IndexOfAny(m_aInvalidChars) >= 0)
            {
                foreach (char invalidChar in m_aInvalidChars)
                {
                    if (entry.IndexOf(invalidChar) >= 0)
                        entry = entry.Replace(invalidChar.ToString(), "");
                }
            }

            //Insures that length of the text <= MaxLength to avoid runtime errors.
            if (entry.Length > MaxLength)
                entry = entry.Remove(MaxLength, entry.Length - MaxLength);

            return entry;
        }

        #region "GetFormattedDate"
        public string GetFormattedDate(int day, int month, int year)
        {
            // Width and format specifiers zero-pad each part: day 5, month 3 and year 987 give
            // "05/03/0987".
            return string.Format("{0,2:00}{1}{2,2:00}{3}{4,4:0000}", day, m_cSymbolSeperator, month, m_cSymbolSeperator, year);
        }
        #endregion

        #region "ConvertDateToString"
        public string ConvertDateToString(DateTime dtDateTime)
        {
            // For years 1000-9999 this is a fixed 14-digit yyyyMMddHHmmss key: 14:07:09 on 5 March
            // 2010 gives "20100305140709".
            string strDate = dtDateTime.Year.ToString().Trim() +
                dtDateTime.Month.ToString().Trim().PadLeft(2, '0') +
                dtDateTime.Day.ToString().Trim().PadLeft(2, '0') +
                dtDateTime.Hour.ToString().Trim().PadLeft(2, '0') +
                dtDateTime.Minute.ToString().Trim().PadLeft(2, '0') +
                dtDateTime.Second.ToString().Trim().PadLeft(2, '0');

            return strDate;
        }
        #endregion

        #region "GetStringFromDate"
        /// <summary>
        /// Returns the last validated or set date as yyyyMMdd, or "" when the box is blank. It
        /// reads the stored fields, not the current text.
        /// </summary>
        public string GetStringFromDate()
        {
            string sRetValue = "";
            // Only the blank pattern is detected; any other text, even text that does not parse,
            // returns the stored fields.
            if (this.Text.Trim() == "/  /")
                return sRetValue;

            // Year 2010, month 3 and day 5 give "20100305". With no date validated or set, the
            // fields are still 0 and the result is "00000".
            sRetValue = m_dtNam.ToString().Trim()
                + m_dtThang.ToString().Trim().PadLeft(2,'0')
                + m_dtNgay.ToString().Trim().PadLeft(2, '0');

            return sRetValue;           
        }
        #endregion GetStringFromDate

        #region "Fields"
        /// <summary>
        /// Sets only the stored year; the text and m_dtValue are unchanged, so GetStringFromDate
        /// reflects the new year but Value does not.
        /// </summary>
        public int Year
        {
            get
            { 
                return m_dtNam; 
            }
            set
            {
                m_dtNam = value;
            }
        }

        public int Month
        {
            get
            {
                return m_dtThang;
            }
            set
            {
                m_dtThang = value;
            }
        }
        public int Day
        {
            get
            {
                return m_dtNgay;
            }
            set
            {
                m_dtNgay = value;
            }
        }
        #endregion

        #region "GetValue"
        /// <summary>
        /// Reads the current text rather than the stored fields, and returns null when the text
        /// does not parse day first, including a blank box.
        /// </summary>
        public DateTime? GetValue()
        {
            DateTime? dtValue;
            try
            {
                dtValue = DateTime.Parse(this.Text, cultureFrench);
            }
            catch
            {
                dtValue = null;
            }
            return dtValue;
        }
        #endregion

        #region "SetValue"
        public void SetValue(DateTime dtValue)
        {
            m_dtValue = dtValue;
            m_dtNgay = m_dtValue.Day;
            m_dtThang = m_dtValue.Month;
            m_dtNam = m_dtValue.Year;
            // The text gets the fr-FR form of the date part, day/month/year followed by a midnight
            // time.
            this.Text = dtValue.Date.ToString(cultureFrench);
        }

        public void SetValue(Object dtValue)
        {
            // DBNull clears only the text; the stored date and fields keep their previous values.
            if (dtValue == DBNull.Value)
            {
                this.Text = "";
            }
            else
            {
                // Any other value goes through Convert.ToDateTime with fr-FR, so a string is read
                // day first, and a value that cannot convert throws to the caller.
                m_dtValue = Convert.ToDateTime(dtValue, cultureFrench);
                m_dtNgay = m_dtValue.Day;
                m_dtThang = m_dtValue.Month;
                m_dtNam = m_dtValue.Year;
                this.Text = m_dtValue.Date.ToString(cultureFrench);
            }
        }

        public void SetValueWithFirstDay()
        {
            // Writes the first of the current month as text only; the stored fields change when
            // Validating next runs.
            this.Text = "01/" + System.DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') +
                "/" + System.DateTime.Now.Year.ToString().Trim();    
        }

         /// <summary>
         /// Like SetValueWithFirstDay, this sets only the text, and an exception while building it
         /// is caught and ignored.
         /// </summary>
         public void SetValueWithNowYear(int Year)
            {
                try
                {
                    // Fills in today's day and month with the given year.
                    this.Text = System.DateTime.Now.Day.ToString().Trim().PadLeft(2, '0') + "/" + System.DateTime.Now.Month.ToString().Trim().PadLeft(2, '0') + "/" + Year;
                }
                catch (Exception)
                {
                }
            }
        #endregion

        #region "GetValue"

        /// <summary>
        /// The getter returns the stored date, which plain typing does not change until Validating
        /// runs. The setter updates the fields and the text together, as SetValue does.
        /// </summary>
        public DateTime Value
        {
            get { return m_dtValue; }
            set
            {
                m_dtValue = value;
                m_dtNgay = m_dtValue.Day;
                m_dtThang = m_dtValue.Month;
                m_dtNam = m_dtValue.Year;
                this.Text = m_dtValue.Date.ToString(cultureFrench);
            }
        }
        #endregion;

        /// <summary>
        /// Shared by all parsing and formatting in the class, so dates are read day first whatever
        /// the machine culture is.
        /// </summary>
        private System.Globalization.CultureInfo cultureFrench = new System.Globalization.CultureInfo("fr-FR");

    }
}
