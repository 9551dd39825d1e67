using System.Windows.Forms;

namespace BaseControlLib
{
    #region " Inner Label "

    /// <summary>
    /// This is the inner Label component, only derrived it
    /// </summary>
    public abstract class Label : System.Windows.Forms.Label
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected Label()
        {
        }

    }

    #endregion

}
