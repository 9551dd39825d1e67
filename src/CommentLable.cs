/*
 * Fixed-size underlined label that pads or cuts its text to the control width through SetText, and
 * carries a selected code in CodeSelect.
 */
namespace BaseControlLib
{
    using System.Drawing;

    public class CommentLable:Label
    {
        public string g_sCodeSelect = "";
        public CommentLable() : base()
        {
            this.AutoSize = false;
            this.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextAlign = ContentAlignment.TopLeft;
            this.ForeColor = System.Drawing.Color.Black;
            this.BackColor = System.Drawing.Color.Transparent;
       }

        public void SetText(string strText)
        {
            // The width in pixels is used as a character count. With Width 100, a 150-character
            // string keeps its first 100 characters plus "..." (103 in all), and a 40-character
            // string is padded with spaces to 100.
            if (strText.Length > this.Size.Width && strText.Length > 0)
                strText = strText.Substring(0, this.Size.Width) + "...";
            this.Text = strText.PadRight(this.Size.Width, ' ');
        }

        /// <summary>
        /// Reads and writes g_sCodeSelect, so the property and the public field always agree.
        /// </summary>
        public string CodeSelect
        {
            get
            {
                return g_sCodeSelect;
            }
            set
            {
                g_sCodeSelect = value;
            }
        }
    }
}
