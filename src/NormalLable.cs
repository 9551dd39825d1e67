namespace BaseControlLib
{
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Normal label used to display normal font text
    /// </summary>
    public class NormalLable : Label
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NormalLable():base()
        {
            // Normal label: auto-sized black 11pt Arial on a transparent background, so the
            // parent's color shows through.
            this.AutoSize = true;
            this.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.BackColor = System.Drawing.Color.Transparent;
        }



    }
}
