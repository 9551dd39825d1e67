/*
 * Concrete library ComboBox with nothing added to the base.
 */
using System.Windows.Forms;
namespace BaseControlLib
{
    public class ComboBox_Normal : ComboBox
    {
        public ComboBox_Normal()
        {
        }
    }
}
