using System.Windows.Forms;

namespace BaseControlLib
{
    #region " Inner Button "

    /// <summary>
    /// This is the inner Button component, not use directly
    /// </summary>
    public abstract class Button : System.Windows.Forms.Button
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected Button()
        {
        }

    }
    #endregion
}
