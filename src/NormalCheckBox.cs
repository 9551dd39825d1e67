/*
 * Auto-sized check box with regular 11-point Arial black text on a transparent background, built
 * on the library's abstract CheckBox.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BaseControlLib
{
    public class NormalCheckBox : CheckBox
    {
        public NormalCheckBox()
            : base()
        {
            this.AutoSize = true;
            this.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.BackColor = System.Drawing.Color.Transparent;
        }
    }
}
