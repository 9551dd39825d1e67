/*
 * Concrete library ComboBox with no members of its own.
 */
using System.Windows.Forms;
namespace BaseControlLib
{
    public class SourceComboBox : ComboBox
    {
        public SourceComboBox()
            : base()
        {

        }
    }
}
