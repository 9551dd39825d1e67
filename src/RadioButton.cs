using System.Windows.Forms;

namespace BaseControlLib
{
    #region " Inner RadioButton "

    /// <summary>
    /// This is the inner RadioButton component, not use directly
    /// </summary>
    public abstract class RadioButton : System.Windows.Forms.RadioButton
    { 
        /// <summary>
        /// Constructor
        /// </summary>
        protected RadioButton()
        {
          
        }
    }
    #endregion
}
