/*
 * Concrete library ComboBox that adds nothing to the base.
 */
using System.Windows.Forms;

namespace BaseControlLib
{
    public class NormalComboBox:ComboBox
    {
        public NormalComboBox()
            : base()
        {

        }
    }
}
