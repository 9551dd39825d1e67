/*
 * A masked hours:minutes text box, optionally with seconds, that filters typing and normalises the
 * time on validation. TextChanged runs the text through GetValidText, except for the one change
 * after m_noTextChanged is set, which the field's starting value and the Delete key both trigger.
 * Validating splits the text at colons and zero-pads each part. It cancels when hours exceed 23 or
 * minutes or seconds exceed 59, and otherwise rewrites the text. SetUsedSecond decides whether
 * seconds are part of the mask, the check and the rebuilt text, while SetTime and SetValue write
 * formatted text directly.
 */
namespace BaseControlLib
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
   
    public class TextBox_Time : MaskedTextBox
    {

        protected string m_cSymbolSeperator = ":";
        protected string m_sTimeToString = "00:00";
        protected bool m_noTextChanged = true;
        /// <summary>
        /// Stripped by GetValidText; ':' is in the list, so the filtered string has no separators.
        /// </summary>
        private char[] m_aInvalidChars = new[] { '%', '\'', '*', '"', '+', '?', '>', '<', ':', '\\' };
        private char[] m_aValidChar = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        protected bool m_bUsedSecond = false;
        protected bool m_fUsed24Hour = true;

        public TextBox_Time()
        {
            //Đây là cái mask mặc định
            Mask = "##:##";
            // Empty text counts as blank in Validating and is accepted.
            Text = "";
            MaxLength = 5;
            this.Select(1, 1);
            // Attached after Mask and Text are set, so those assignments do not reach the handler;
            // the flag then lets the first later change through unfiltered.
            this.TextChanged += HandleTextChanged;
            this.Validating += TimeTextbox_Validating; 
        }

        protected void TimeTextbox_Validating(object sender, CancelEventArgs e)
        {
            string temp = this.Text.Trim();
            // A blank mask trims to ":", or ":  :" with seconds, which counts as empty and is
            // accepted.
            if (temp.Replace(":", "").Trim() == "")
                return;
            try
            {
                
                string sHour = "";
                string sMinute = "";
                string sSecond = "";
                // iPart counts the colons seen. For example, "7: 5" gives hour "7" and minute "
                // 5", which are later padded to "07" and "05".
                int iPart = 0;
                // Splits at each ':' into hours, minutes and, after the second ':', seconds.
                for (int i = 0; i < temp.Length; i++)
                {
                    string s = temp.Substring(i, 1);
                    if (s == ":")
                    {
                        iPart++; continue;
                    }
                    if (iPart == 0)
                        sHour += s;
                    else if (iPart == 1)
                        sMinute += s;
                    else
                        sSecond += s;
                }
                // Empty parts pad to "00", so without seconds sSecond is "00" and its check is
                // skipped anyway.
                sHour = sHour.Trim().PadLeft(2, '0');
                sMinute = sMinute.Trim().PadLeft(2, '0');
                sSecond = sSecond.Trim().PadLeft(2, '0');
                // Hours run 0-23, minutes and seconds 0-59. Non-digit text makes Convert.ToInt16
                // throw, and the catch cancels.
                if(Convert.ToInt16(sHour) >23 || Convert.ToInt16(sMinute) >59 || (m_bUsedSecond && Convert.ToInt16(sSecond) >59))
                {
                    // Returning leaves the typed text in place, so the entry can be corrected
                    // before focus moves.
                    e.Cancel = true;
                    return;
                 }

                // The text is rebuilt with seconds only when they are in use.
                this.Text = sHour + ":" + sMinute + (m_bUsedSecond ? ":" + sSecond : "");
            }
            catch
            {
                // A part with non-digit characters lands here, and the text is left as typed.
                e.Cancel = true;
            }
        }

        #region "SetUsedSecond"
        /// <summary>
        /// Switches between the five- and eight-position mask, and turns the seconds check and
        /// output on or off in Validating and SetValue; SetTime always writes hours and minutes
        /// only.
        /// </summary>
        public void SetUsedSecond(bool bUsed)
        {
            m_bUsedSecond = bUsed;
            if (bUsed)
                Mask = "##:##:##";
            else
                Mask = "##:##";
        }
        #endregion

        protected override void HandleTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // In a read-only box the key is left untouched, because the method returns before
            // e.Handled is set.
            if (ReadOnly) return;

            //Xem như xử lý hết
            e.Handled = true; 

            switch (e.KeyCode)
            {
                // Enter stays handled and is turned into a Tab, which moves focus on and so raises
                // Validating.
                case Keys.Return:
                 
                    SendKeys.Send("{Tab}");
                    break;

                case Keys.Delete:
                    // Delete sets the flag, so the text change it causes skips GetValidText once.
                    m_noTextChanged = true;
                    e.Handled = false;
                    break;
                default:
                    //Khong xu ly
                    e.Handled = false;
                    break;
            }
        }

        //This event Prevents invalid characters from being added to a MaskedTextBox
        protected void HandleTextChanged(System.Object sender, System.EventArgs e)
        {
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
            // With MaxLength 5, "12:34" loses its ':' to become "1234", which fits without
            // cutting.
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

        #region "SetTime"
        public void SetTime(int hour,int minute )
        {
            // No range check is made. SetTime(5, 3) writes "05:03", and SetTime(25, 70) writes
            // "25:70", which Validating then rejects.
            string strTime = hour.ToString().PadLeft(2, '0') + ":"+ 
                    minute.ToString().PadLeft(2, '0');

            this.Text = strTime;
        }
        public void SetValue(DateTime dtNow)
        {
            // Seconds are added only after SetUsedSecond(true), matching the eight-position mask.
            string strTime = dtNow.Hour.ToString().PadLeft(2, '0') + ":" +
                   dtNow.Minute.ToString().PadLeft(2, '0');
            if (m_bUsedSecond)
                strTime = strTime + ":" +
                   dtNow.Second.ToString().PadLeft(2, '0');
            this.Text = strTime;
        }
        #endregion
    }
}
