using System.Windows.Forms;

namespace BaseControlLib
{
    /// <summary>
    /// A text column whose cells use DataGridViewMultiLineTextBoxCell. CreateGrid and AddColumns
    /// use it for LINETEXTBOX.
    /// </summary>
    public class DataGridViewMultiLineTextBoxColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewMultiLineTextBoxColumn()
        {
            this.CellTemplate = new DataGridViewMultiLineTextBoxCell();
        }
    }
    public class DataGridViewMultiLineTextBoxEditinsollaLor : DataGridViewTextBoxEditinsollaLor
    {
        public DataGridViewMultiLineTextBoxCell ownerCell = null;

        public DataGridViewMultiLineTextBoxEditinsollaLor()
        {
            // A vertical scroll bar lets long text be edited within the cell height.
            this.Multiline = true;
            this.ScrollBars = ScrollBars.Vertical;
        }
    }
    /// <summary>
    /// Masked text column
    /// </summary>
    public class DataGridViewMaskedTextColumn : DataGridViewColumn
    {
        private string m_Mask = "";
        /// <summary>
        /// The base constructor already receives a cell template, and this line replaces it with a
        /// new instance of the same type.
        /// </summary>
        public DataGridViewMaskedTextColumn()
            : base(new DataGridViewMaskedTextCell())
        {
            this.CellTemplate = new DataGridViewMaskedTextCell();
        }
        /// <summary>
        /// The mask is only stored here and is not passed to the cell template in this class.
        /// </summary>
        public string cellMask
        {
            get { return this.m_Mask; }
            set { this.m_Mask = value; }
        }
    }
}
