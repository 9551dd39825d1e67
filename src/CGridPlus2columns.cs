using System;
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
    /// <summary>
    /// Text cell edited with DataGridViewMultiLineTextBoxEditingControl.
    /// </summary>
    public class DataGridViewMultiLineTextBoxCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(DataGridViewMultiLineTextBoxEditingControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell puts a plain editor of its own in place of the one made from
            // EditType, so the base is only called on the .NET Framework.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ((DataGridViewMultiLineTextBoxEditingControl)this.DataGridView.EditingControl).ownerCell = this;
        }
    }
    public class DataGridViewMultiLineTextBoxEditingControl : DataGridViewTextBoxEditingControl
    {
        public DataGridViewMultiLineTextBoxCell ownerCell = null;

        public DataGridViewMultiLineTextBoxEditingControl()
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
        /// The mask is stored here. DataGridViewMaskedTextCell reads it from its owning column when
        /// editing starts.
        /// </summary>
        public string cellMask
        {
            get { return this.m_Mask; }
            set { this.m_Mask = value; }
        }
    }
    /// <summary>
    /// Text cell edited with DataGridViewMaskedTextEditingControl, masked by its column's cellMask.
    /// </summary>
    public class DataGridViewMaskedTextCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(DataGridViewMaskedTextEditingControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // As in DataGridViewMultiLineTextBoxCell, Mono's base would replace the editor.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewMaskedTextEditingControl editor = (DataGridViewMaskedTextEditingControl)this.DataGridView.EditingControl;
            editor.Mask = ((DataGridViewMaskedTextColumn)this.OwningColumn).cellMask;
            editor.Text = Convert.ToString(initialFormattedValue);
        }
    }
    /// <summary>
    /// Masked editor for DataGridViewMaskedTextCell.
    /// </summary>
    public class DataGridViewMaskedTextEditingControl : System.Windows.Forms.MaskedTextBox, IDataGridViewEditingControl
    {
        private DataGridView m_DataGridView;
        private int m_RowIndex;
        private bool m_ValueChanged = false;

        public DataGridView EditingControlDataGridView
        {
            get { return m_DataGridView; }
            set { m_DataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            set { this.Text = Convert.ToString(value); }
        }

        public int EditingControlRowIndex
        {
            get { return m_RowIndex; }
            set { m_RowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return m_ValueChanged; }
            set { m_ValueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The editor keeps the keys that move within its text; the grid takes the rest.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                this.SelectAll();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Tells the grid that the cell has changed so that the edit is committed.
            m_ValueChanged = true;
            if (m_DataGridView != null)
                m_DataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
