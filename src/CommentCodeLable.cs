/*
 * Fixed-size label with a single-line border, a white background and left-aligned, vertically
 * centred text in 11.25-point Arial.
 */
namespace BaseControlLib
{
    using System.Drawing;

    public class CommentCodeLable : Label
    {
        public CommentCodeLable():base()
        {
            this.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AutoSize = false;
            this.ForeColor = Color.Black;
            this.BackColor = Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextAlign = ContentAlignment.MiddleLeft;
       }
    }
}
