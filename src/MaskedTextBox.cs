using System.Windows.Forms;

namespace BaseControlLib
{
    #region " Inner MaskedTextBox "

    /// <summary>
    /// This is the inner MaskedTextBox component, not use directly
    /// </summary>
    public abstract class MaskedTextBox : System.Windows.Forms.MaskedTextBox
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected MaskedTextBox()
        {
            this.KeyDown += HandleTextBoxKeyDown;
        }

        /// <summary>
        /// Enter moves focus to the next control
        /// </summary>
        protected virtual void HandleTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SendKeys.Send("{Tab}");
        }
    }
    #endregion
}
