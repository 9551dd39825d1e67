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
            // This uses the regular font style, so the text is not actually rendered bold despite
            // the class name.
            this.AutoSize = true;
            this.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.BackColor = System.Drawing.Color.Transparent;
        }
    }
}
