/*
 * Fixed-size header band: bold 11-point Arial in near-white on a blue background, left-aligned and
 * vertically centred.
 */
namespace BaseControlLib
{
    using System.Drawing;

    public class HeaderLable : Label
    {
        public HeaderLable() : base()
        {
            this.Font = new Font("Arial", 11, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.AutoSize = false;
            this.ForeColor = Color.WhiteSmoke;
            this.BackColor = Color.DodgerBlue;
            this.TextAlign = ContentAlignment.MiddleLeft;
        }
    }
}
