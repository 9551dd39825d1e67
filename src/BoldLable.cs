namespace BaseControlLib
{
    using System.Windows.Forms;
    using System.Drawing;


    /// <summary>
    /// Bold label to displaye bold font text
    /// </summary>
    public class BoldLable : Label
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BoldLable():base()
        {
            this.AutoSize = true;
            this.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.BackColor = System.Drawing.Color.Transparent;
        }
    }
}
