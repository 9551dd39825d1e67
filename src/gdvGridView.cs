/*
 * Extends DataGridView into a full-row, single-select grid that builds its columns from
 * configuration rows or from explicit arguments, and colours its rows. Configuration rows supply
 * col_name, title, width, visible, readonly, alignment, format, tooltip and type_editor.
 * CreateGrid adds a column per row, SetupGrid instead tunes columns already present, and both read
 * alignment codes through GetCellAlignment. ModeColorRow picks the colouring: 1 makes SetupGrid
 * give alternate rows an ivory back colour, and 2 makes each row paint with the style of a
 * GridCondition in m_ListConditions that its cell value meets. ModeColorRow and the conditions
 * must be set before SetupGrid runs or rows are painted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Collections;

namespace BaseControlLib
{
    public partial class gdvGridView : DataGridView
    {
        /// <summary>
        /// Default grid font, applied in the constructor; FontGrid replaces it and reapplies it to
        /// Font.
        /// </summary>
        protected Font m_FontGrid = new System.Drawing.Font("Arial", 10, FontStyle.Regular);
        /// <summary>
        /// Holds GridCondition objects only: Grid_RowPrePaint casts each item, so any other type
        /// throws there.
        /// </summary>
        public ArrayList m_ListConditions = new ArrayList();
        /// <summary>
        /// -1 selects neither colouring; only 1 and 2 are checked.
        /// </summary>
        int m_nModeColorRow = -1;

        public gdvGridView()
            : base()
        {
            this.RowHeadersWidth = 15;
            
            // No blank new row is shown at the end, so Rows holds only rows that came from data or
            // code.
            this.AllowUserToAddRows = false;
            this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // With auto-generation off, binding a data source fills only the columns added by
            // CreateGrid or AddColumns, matched by DataPropertyName.
            this.AutoGenerateColumns = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.RowTemplate.Height = 25;
            this.MultiSelect = false;
            this.Font = this.m_FontGrid;

            // Row painting drives the ModeColorRow 2 colouring; the cell painting and row enter
            // handlers are empty.
            this.RowPrePaint += new DataGridViewRowPrePaintEventHandler(Grid_RowPrePaint);
            this.CellPainting += new DataGridViewCellPaintingEventHandler(Grid_CellPainting);
            RowEnter += new DataGridViewCellEventHandler(Grid_RowEnter);
            this.DataError += new DataGridViewDataErrorEventHandler(gdvGridView_DataError);
           
        }       

        private void gdvGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A value that cannot be shown is raised again on every repaint, so only other
            // failures show the fixed message, whatever the column.
            if ((e.Context & DataGridViewDataErrorContexts.Display) != 0)
                return;
            System.Windows.Forms.MessageBox.Show("Dữ liệu nhập không đúng định dạng");
            e.Cancel = true;
        }

        /// <summary>
        /// Setting stores the font and applies it to the grid; getting returns the stored font,
        /// which differs from Font if Font was set directly.
        /// </summary>
        public System.Drawing.Font FontGrid
        {
            set
            {
                this.m_FontGrid = value;
                this.Font = this.m_FontGrid;
            }
            get
            {
                return this.m_FontGrid;
            }
        }

        /// <summary>
        /// The template height applies only to rows created after the change; SetRowHeight resizes
        /// rows already present.
        /// </summary>
        public int RowHeight
        {
            set
            {
                this.RowTemplate.Height = value;
            }
            get { return this.RowTemplate.Height; }
        }

        /// <summary>
        /// Sets the alternate-row back colour directly, whatever ModeColorRow holds; a later
        /// SetupGrid with mode 1 overwrites it with ivory.
        /// </summary>
        public void SetColorRow(System.Drawing.Color colorBackRow)
        {
            AlternatingRowsDefaultCellStyle.BackColor = colorBackRow;
        }

        public int ModeColorRow
        {
            set { m_nModeColorRow = value; }
            get { return m_nModeColorRow; }
        }

        /// <summary>
        /// Matches each existing column by its trimmed Name against the col_name field, doubling
        /// apostrophes so a name such as o'brien gives the filter col_name='o''brien'. Only the
        /// first matching row is used, the tooltip field is ignored, and a blank format keeps the
        /// column's current one. A DBNull width, visible or readonly field throws when converted.
        /// </summary>
        public void SetupGrid(DataTable tblGrid)
        {
            // The ivory colour is set only here, so ModeColorRow must be 1 before this call.
            if (ModeColorRow == 1)
            {
                AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Ivory;
            }

            for (int i = 0; i < this.Columns.Count; i++)
            {
                DataRow[] foundRows = tblGrid.Select("col_name='" + this.Columns[i].Name.Trim().Replace("'", "''") + "'");
                if (foundRows.Length > 0)
                {
                    this.Columns[i].HeaderText = foundRows[0]["title"].ToString().Trim();
                    // Convert.ToInt32 accepts numeric strings as well, so a width of "120" or 120
                    // gives the same column width.
                    this.Columns[i].Width = System.Convert.ToInt32(foundRows[0]["width"]);
                    this.Columns[i].Visible = System.Convert.ToBoolean(foundRows[0]["visible"]);
                    this.Columns[i].ReadOnly = System.Convert.ToBoolean(foundRows[0]["readonly"]);
                    this.Columns[i].DefaultCellStyle.Alignment = this.GetCellAlignment(foundRows[0]["alignment"].ToString());
                    if (foundRows[0]["format"].ToString().Trim() != "")
                        this.Columns[i].DefaultCellStyle.Format = foundRows[0]["format"].ToString().Trim();
                }
                else
                {
                    // A column with no configuration row is hidden, not removed, so it stays in
                    // Columns; a grid with no configuration at all shows no columns.
                    Columns[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Adds one column per table row, in row order, after any columns already present; nothing
        /// is cleared, so repeated calls add the same columns again.
        /// </summary>
        public void CreateGrid(DataTable tblGrid)
        {
            this.AutoGenerateColumns = false;

            for (int i = 0; i < tblGrid.Rows.Count; i++)
            {
                // A text column is the fallback for a blank or unrecognised type_editor value.
                DataGridViewColumn column = new DataGridViewTextBoxColumn();
                // The type name is trimmed and upper-cased, so " checkbox " selects a check box
                // column.
                switch (tblGrid.Rows[i]["type_editor"].ToString().Trim().ToUpper())
                {
                    case "TEXTBOX":
                        column = new DataGridViewTextBoxColumn();
                        break;
                    case "CHECKBOX":
                        column = new DataGridViewCheckBoxColumn();
                        break;
                    // With DisplayStyle Nothing the combo cell looks like text and shows its
                    // drop-down only while editing; its items are not set here.
                    case "COMBOBOX":
                        column = new DataGridViewComboBoxColumn();
                        ((DataGridViewComboBoxColumn)column).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        break;
                    // Uses the multi-line editor and wraps the shown text, so taller rows can
                    // display several lines.
                    case "LINETEXTBOX":
                        column =  new DataGridViewMultiLineTextBoxColumn();
                        column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                        break;
                }
                // The same trimmed col_name is both the binding member and the Name that SetupGrid
                // and GridCondition.m_ColName look up.
                column.DataPropertyName = tblGrid.Rows[i]["col_name"].ToString().Trim();
                column.Name = tblGrid.Rows[i]["col_name"].ToString().Trim();
                column.HeaderText = tblGrid.Rows[i]["title"].ToString().Trim();
                column.Width = System.Convert.ToInt32(tblGrid.Rows[i]["width"]);
                // visible and readonly go through Convert.ToBoolean, so a string field must read
                // True or False, and a number counts as true when non-zero.
                column.Visible = System.Convert.ToBoolean(tblGrid.Rows[i]["visible"]);
                column.ReadOnly = System.Convert.ToBoolean(tblGrid.Rows[i]["readonly"]);
                column.DefaultCellStyle.Alignment = this.GetCellAlignment(tblGrid.Rows[i]["alignment"].ToString());
                column.HeaderCell.ToolTipText = tblGrid.Rows[i]["tooltip"].ToString().Trim();
                if (tblGrid.Rows[i]["format"].ToString().Trim() != "")
                    column.DefaultCellStyle.Format = tblGrid.Rows[i]["format"].ToString().Trim();
                this.Columns.Add(column);
            }
            
        }

        /// <summary>
        /// Tạo lưới theo string of datarow
        /// </summary>
        /// <param name="tblGrid"></param>
        public void CreateGrid(DataRow[] tblGrid)
        {
            this.AutoGenerateColumns = false;

            // Same column building as the DataTable overload, taking rows already picked, for
            // example by DataTable.Select, in array order.
            for (int i = 0; i < tblGrid.Length; i++)
            {
                DataGridViewColumn column = new DataGridViewTextBoxColumn();
                switch (tblGrid[i]["type_editor"].ToString().Trim().ToUpper())
                {
                    case "TEXTBOX":
                        column = new DataGridViewTextBoxColumn();
                        break;
                    case "CHECKBOX":
                        column = new DataGridViewCheckBoxColumn();
                        break;
                    case "COMBOBOX":
                        column = new DataGridViewComboBoxColumn();
                        ((DataGridViewComboBoxColumn)column).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        break;
                    case "LINETEXTBOX":
                        column = new DataGridViewMultiLineTextBoxColumn();
                        column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                        break;
                }
                column.DataPropertyName = tblGrid[i]["col_name"].ToString().Trim();
                column.Name = tblGrid[i]["col_name"].ToString().Trim();
                column.HeaderText = tblGrid[i]["title"].ToString().Trim();
                column.Width = System.Convert.ToInt32(tblGrid[i]["width"]);
                column.Visible = System.Convert.ToBoolean(tblGrid[i]["visible"]);
                column.ReadOnly = System.Convert.ToBoolean(tblGrid[i]["readonly"]);
                column.DefaultCellStyle.Alignment = this.GetCellAlignment(tblGrid[i]["alignment"].ToString());
                column.HeaderCell.ToolTipText = tblGrid[i]["tooltip"].ToString().Trim();
                if (tblGrid[i]["format"].ToString().Trim() != "")
                    column.DefaultCellStyle.Format = tblGrid[i]["format"].ToString().Trim();
                this.Columns.Add(column);
            }
        }

        /// <summary>
        /// Column building is as in the other CreateGrid overloads; only the rows selected below
        /// are used.
        /// </summary>
        public void CreateGrid(DataTable dtConfig,string NameView)
        {
          this.AutoGenerateColumns = false;

           
            // NameView is trimmed, upper-cased and has apostrophes doubled before the % wildcard
            // is appended: " orders" gives NAME_SOURCE LIKE 'ORDERS%', which also matches
            // ORDERS_DETAIL. Whether the upper-casing matters depends on the table's CaseSensitive
            // setting.
            DataRow[] drSortConfig = dtConfig.Select("(NAME_SOURCE LIKE '" + NameView.ToUpper().Trim().Replace("'", "''") + "%')");

            for (int i = 0; i < drSortConfig.Length; i++)
            {
                DataGridViewColumn column = new DataGridViewTextBoxColumn();
                switch (drSortConfig[i]["type_editor"].ToString().Trim().ToUpper())
                {
                    case "TEXTBOX":
                        column = new DataGridViewTextBoxColumn();
                        break;
                    case "CHECKBOX":
                        column = new DataGridViewCheckBoxColumn();
                        break;
                    case "COMBOBOX":
                        column = new DataGridViewComboBoxColumn();
                        ((DataGridViewComboBoxColumn)column).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        break;
                    case "LINETEXTBOX":
                        column = new DataGridViewMultiLineTextBoxColumn();
                        column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                        break;
                }
                column.DataPropertyName = drSortConfig[i]["col_name"].ToString().Trim();
                column.Name = drSortConfig[i]["col_name"].ToString().Trim();
                column.HeaderText = drSortConfig[i]["title"].ToString().Trim();
                column.Width = Convert.ToInt32(drSortConfig[i]["width"]);
                column.Visible = System.Convert.ToBoolean(drSortConfig[i]["visible"]);
                column.ReadOnly = System.Convert.ToBoolean(drSortConfig[i]["readonly"]);
                column.DefaultCellStyle.Alignment = this.GetCellAlignment(drSortConfig[i]["alignment"].ToString());
                column.HeaderCell.ToolTipText = drSortConfig[i]["tooltip"].ToString().Trim();
                if (drSortConfig[i]["format"].ToString().Trim() != "")
                    column.DefaultCellStyle.Format = drSortConfig[i]["format"].ToString().Trim();
                this.Columns.Add(column);
            }
        }

        /// <summary>
        /// Builds one column from arguments; the binding and Name are lower-cased, while header,
        /// format and tooltip are kept as given.
        /// </summary>
        public void AddColumns(string sTypeControl, string sDataBlink, string sName, string sHeader, int iWidth, bool bVisibled, bool bReadOnly, string sAlign, string sFormat, string sToolTip)
        {
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            // Type names match as in CreateGrid, with a text column as the fallback.
            switch (sTypeControl.Trim().ToUpper())
            {
                case "TEXTBOX":
                    column = new DataGridViewTextBoxColumn();
                    break;
                case "CHECKBOX":
                    column = new DataGridViewCheckBoxColumn();
                    break;
                case "COMBOBOX":
                    column = new DataGridViewComboBoxColumn();
                    ((DataGridViewComboBoxColumn)column).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    break;
                case "LINETEXTBOX":
                    column = new DataGridViewMultiLineTextBoxColumn();
                    column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    break;
            }
            column.DataPropertyName = sDataBlink.ToLower();
            column.Name = sName.ToLower();
            column.HeaderText = sHeader;
            column.Width = iWidth;
            column.Visible = bVisibled;
            column.ReadOnly = bReadOnly;
            column.DefaultCellStyle.Alignment = this.GetCellAlignment(sAlign);
            column.HeaderCell.ToolTipText = sToolTip;
            // A blank or whitespace format keeps the default; any other format is stored
            // untrimmed, unlike CreateGrid, which trims it.
            if (sFormat.Trim() != "") column.DefaultCellStyle.Format = sFormat;
            this.Columns.Add(column);

        }
        /// <summary>
        /// As the overload above, but the lower-cased sDataBlink also serves as Name and no tooltip
        /// is set.
        /// </summary>
        public void AddColumns(string sTypeControl, string sDataBlink, string sHeader, int iWidth, bool bVisibled, bool bReadOnly, string sAlign, string sFormat)
        {
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            switch (sTypeControl.Trim().ToUpper())
            {
                case "TEXTBOX":
                    column = new DataGridViewTextBoxColumn();
                    break;
                case "CHECKBOX":
                    column = new DataGridViewCheckBoxColumn();
                    break;
                case "COMBOBOX":
                    column = new DataGridViewComboBoxColumn();
                    ((DataGridViewComboBoxColumn)column).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    break;
                case "LINETEXTBOX":
                    column = new DataGridViewMultiLineTextBoxColumn();
                    column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    break;
            }
            column.DataPropertyName = sDataBlink.ToLower();
            column.Name = sDataBlink.ToLower();
            column.HeaderText = sHeader;
            column.Width = iWidth;
            column.Visible = bVisibled;
            column.ReadOnly = bReadOnly;
            column.DefaultCellStyle.Alignment = this.GetCellAlignment(sAlign);
            if (sFormat.Trim() != "") column.DefaultCellStyle.Format = sFormat;
            this.Columns.Add(column);
        }

        /// <summary>
        /// Plain editable text column, visible and middle-left aligned; binding and Name are
        /// lower-cased.
        /// </summary>
        public void AddColumns(string sDataBlink, string sName, string sHeader, int iWidth)
        {
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = sDataBlink.ToLower();
            column.Name = sName.ToLower();
            column.HeaderText = sHeader;
            column.Width = iWidth;
            column.Visible = true;
            column.ReadOnly = false;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Columns.Add(column);
        }
        /// <summary>
        /// As above, with the lower-cased sDataBlink also used as Name.
        /// </summary>
        public void AddColumns(string sDataBlink, string sHeader, int iWidth)
        {
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = sDataBlink.ToLower();
            column.Name = sDataBlink.ToLower();
            column.HeaderText = sHeader;
            column.Width = iWidth;
            column.Visible = true;
            column.ReadOnly = false;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Columns.Add(column);
        }

        /// <summary>
        /// Lower-cased sDataBlink serves as binding, Name and header. The width is the framework
        /// minimum column width.
        /// </summary>
        public void AddColumns(string sDataBlink, bool bVisible)
        {
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = sDataBlink.ToLower();
            column.Name = sDataBlink.ToLower();
            column.HeaderText = sDataBlink.ToLower();
            column.Width = column.MinimumWidth;
            column.Visible = bVisible;
            column.ReadOnly = false;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Columns.Add(column);
        }
        /// <summary>
        /// Resizes rows already in the grid and repaints; RowTemplate is untouched, so rows added
        /// later still take RowHeight.
        /// </summary>
        public void SetRowHeight(int intHeight)
        {
            foreach (DataGridViewRow row in this.Rows)
            {
                row.Height = intHeight;
            }
            Refresh();
        }

        /// <summary>
        /// Maps a two-letter code, vertical (M, T, B) then horizontal (L, R, C), to an alignment:
        /// "br" gives BottomRight. Case is ignored but spaces are not, so " MR" or an empty code
        /// falls back to MiddleLeft.
        /// </summary>
        private DataGridViewContentAlignment GetCellAlignment(string alignnment)
        {
            switch (alignnment.ToUpper())
            {
                case "ML":
                    return DataGridViewContentAlignment.MiddleLeft;
                case "MR":
                    return DataGridViewContentAlignment.MiddleRight;
                case "MC":
                    return DataGridViewContentAlignment.MiddleCenter;
                case "TL":
                    return DataGridViewContentAlignment.TopLeft;
                case "TR":
                    return DataGridViewContentAlignment.TopRight;
                case "TC":
                    return DataGridViewContentAlignment.TopCenter;
                case "BL":
                    return DataGridViewContentAlignment.BottomLeft;
                case "BR":
                    return DataGridViewContentAlignment.BottomRight;
                case "BC":
                    return DataGridViewContentAlignment.BottomCenter;
                default:
                    return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        /// <summary>
        /// Đổi màu 1 hàng trên lưới theo điều kiện
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Only mode 2 colours rows here; other modes leave each row's style as it is.
            if (ModeColorRow == 2) //Nếu là màu đổi theo điều kiện
            {
                int x = e.RowIndex;
                DataGridView dgv = (DataGridView)sender;
                // Conditions run in list order. When several match, the last one's style goes on
                // the row; when none does, the row goes back to the grid's style.
                DataGridViewCellStyle style = null;
                // Every condition is tested on every repaint of every row, so the work grows with
                // the length of the list.
                for (int i = 0; i < m_ListConditions.Count; i++)
                {
                    // A m_ColName that matches no column makes the cell lookup throw an
                    // ArgumentException during painting.
                    GridCondition condition = (GridCondition)m_ListConditions[i];
                    //Nếu hang đáp ứng điều kiện thì đổi kiểu hiển thị theo điều kiện: style
                    if(condition.GetValueCondition(dgv.Rows[x].Cells[condition.m_ColName].Value))
                    {
                        // The style object is shared by reference.
                        style = condition.m_DefaultStyle;
                    }
                }
                // Assigned before each paint of the row, so a changed cell value recolours the row
                // the next time it is drawn.
                dgv.Rows[x].DefaultCellStyle = style;
            }
        }

        /// <summary>
        /// Empty: e.Handled stays false, so the grid paints every cell itself, using the row style
        /// set in Grid_RowPrePaint.
        /// </summary>
        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        /// <summary>
        /// Empty: entering a row does nothing beyond the grid's own handling.
        /// </summary>
        private void Grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
    }
}
