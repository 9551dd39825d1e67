using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
namespace BaseControlLib
{
    #region " Inner ComboBox "

    /// <summary>
    /// The Combobox used for the user to select the value from the list
    /// </summary>
    public abstract class ComboBox : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// When true, the control is skipped on Enter and its validation is bypassed. Items can
        /// still change through code.
        /// </summary>
        public bool bReadOnly;

        /// <summary>
        /// Constructor
        /// </summary>
        protected ComboBox()
        {
            this.Font = new Font("Arial", 11f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = SystemColors.WindowText;
            this.BackColor = Color.White;

            bReadOnly = false;
        }

        /// <summary>
        /// Readonly or not
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                try
                {
                    return bReadOnly;
                }
                catch
                {
                    return false;
                }

            }
            set
            {
                bReadOnly = value;
            }
        }

        /// <summary>
        /// This read/write property to work with the datasource is different with the standrad SelectValue property
        /// </summary>
        public string SelectedValueWithDataSource
        {
            get
            {
                try
                {
                    // Returns "" when there is no text or no selection. A null SelectedValue
                    // throws here and the catch also returns "".
                    if (this.Text.Trim() != "" && this.SelectedIndex >= 0)
                        return this.SelectedValue.ToString().Trim();
                    else
                        return "";
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    // An empty value or an unset ValueMember clears the text instead of selecting.
                    // A null value throws and is caught the same way.
                    if (value.Trim() == "" || this.ValueMember.Trim()=="")
                    {
                        this.Text = "";
                    }
                    else
                    {
                        this.SelectedValue = value;
                    }
                }
                catch
                {
                    this.Text = "";
                }
            }
        }

        /// <summary>
        /// Set the Datasource for the combo box
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="strNameFieldValue"></param>
        /// <param name="strNameFieldDisplay"></param>
        public void SetDataSource(ref DataTable dtSource, String strNameFieldValue, String strNameFieldDisplay)
        {
            this.DataSource = dtSource;
            this.DisplayMember = strNameFieldDisplay;
            this.ValueMember = strNameFieldValue;

            // Clears the text after binding so that the first row does not look selected.
            this.Text = "";
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter moves focus with a Tab instead of reaching the base handler.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{Tab}");
            }
            else
                base.OnKeyDown(e);
        }

        /// <summary>
        /// For readonly property
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            if (bReadOnly)
            {
                // A read-only combo passes focus straight on, so the user cannot change it with
                // the keyboard.
                SendKeys.Send("{Tab}");
                return; 
            }

            base.OnEnter(e);

        }

        /// <summary>
        /// When validating, skip validation if the combo box is readonly or disabled
        /// </summary>
        /// <param name="e"></param>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (bReadOnly || !this.Enabled)
                return;
            base.OnValidating(e);
        }
    }
    #endregion
}
