/*
 * A 72 by 33 button in 9-point Arial that places its image left of the text.
 * UseVisualStyleBackColor is false so the light BackColor shows instead of the visual style.
 */
namespace BaseControlLib
{
    using System.Windows.Forms;
    using System.Drawing;
    public class btnNormalButton:Button
    {
        public btnNormalButton()
            : base()
        {
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Size = new System.Drawing.Size(72, 33);
            this.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.UseVisualStyleBackColor = false;
         }
    }
}
