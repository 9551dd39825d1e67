/*
 * Concrete library ComboBox that adds nothing to its base.
 */
using System.Windows.Forms;
namespace BaseControlLib
{
    public class ComboBoxWithSource : ComboBox
    {
        public ComboBoxWithSource():base()
        {
        }
    }
}
