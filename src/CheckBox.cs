using System.Windows.Forms;

namespace BaseControlLib
{
    #region " Inner CheckBox "

    /// <summary>
    /// This is the inner CheckBox component, not use directly
    /// </summary>
    public abstract class CheckBox : System.Windows.Forms.CheckBox
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected CheckBox()
        {
        }

    }
    #endregion
}
