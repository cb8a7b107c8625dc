/*
 * Extends the grid with a leading checkbox column kept in step with row selection, and a header
 * checkbox with checked, unchecked and mixed states. It also numbers the visible rows in the row
 * headers, colours links in selected rows and draws a total in the top-left corner. Mouse-down
 * handling decides which side leads. A click in column 0 sets isClickChk, so the SelectionChanged
 * handler copies checkbox values into the selection; other clicks let the selection drive the
 * checkboxes. Bulk operations set notCauseSelectionChanged to silence that handler while they
 * loop, and mouse-up recomputes the header state. The checkbox column exists only after
 * AddCheckBoxColumn inserts it, and until then most checkbox logic returns early.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Renrafen.ToolBox.Controls
{
    public class RenrafenDataGridViewWithCheckBox : DataGridView
    {
        #region 私有成员变量
        /// <summary>
        /// Name used for every lookup of the column; HasCheckBoxColumn tests for it, so renaming
        /// the column turns off all checkbox logic.
        /// </summary>
        public const string CHECKBOXCOLUMNNAME = "checkBox";
        /// <summary>
        /// Remembered visibility, kept even while the column is not in Columns.
        /// </summary>
        private bool checkBoxColumnVisible;
        /// <summary>
        /// Set by mouse-down when a click toggled a checkbox in column 0, telling the
        /// SelectionChanged handler to rebuild the selection from the checkbox values. It is reset
        /// only at the next mouse-down on a data row.
        /// </summary>
        private bool isClickChk;
        /// <summary>
        /// While true, the SelectionChanged handler returns at once, so loops that set Selected row
        /// by row don't trigger a full pass for every row.
        /// </summary>
        private bool notCauseSelectionChanged;

        /// <summary>
        /// Created once in the constructor and reused; AddCheckBoxColumn inserts this same
        /// instance.
        /// </summary>
        private DataGridViewCheckBoxColumn checkBoxColumn;
        /// <summary>
        /// Total set by SetTotalCount; zero or less means the painter counts visible rows instead.
        /// </summary>
        int _manualCount = 0;
        #endregion

        /// <summary>
        /// Class初始化
        /// </summary>
        public RenrafenDataGridViewWithCheckBox()
        {
            // Builds the column but does not insert it, so the visibility set next only records
            // the value.
            InitialCheckBoxColumn();
            CheckBoxColumnVisible = true;
            DispalyTotalInfo = true;

            //基本的配置设置
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ReadOnly = true;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.Fixed3D;
            RowHeadersWidth = 65;
            this.RowTemplate.Height = 18;
            this.RowTemplate.Resizable = DataGridViewTriState.False;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.CheckedChangedWithRowSelected = true;
            this.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle() { BackColor = System.Drawing.SystemColors.Info };  //设置隔行的颜色
            this.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = System.Drawing.SystemColors.Control,
                Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                ForeColor = SystemColors.WindowText,
                //set active color
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.True,
            };
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;


            this.Sorted += new EventHandler(MyDataGridViewWithCheckBox_Sorted);
            this.MouseUp += new MouseEventHandler(MyDataGridViewWithCheckBox_MouseUp);
            this.CellMouseDown += new DataGridViewCellMouseEventHandler(MyDataGridViewWithCheckBox_CellMouseDown);
            this.SelectionChanged += new EventHandler(MyDataGridViewWithCheckBox_SelectionChanged);
            this.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(MyDataGridViewWithCheckBox_DataBindingComplete);
            // Any added row resets the header checkbox to unchecked, whatever the existing rows'
            // states.
            this.RowsAdded += (param0, param1) =>
            {
                DataGridViewCheckBoxHeaderCell currentHeaderCell = this.checkBoxColumn.HeaderCell as DataGridViewCheckBoxHeaderCell;
                currentHeaderCell.ChkState = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            };
            this.ReadOnlyChanged += new EventHandler(RenrafenDataGridViewWithCheckBox_ReadOnlyChanged);
        }

        void RenrafenDataGridViewWithCheckBox_ReadOnlyChanged(object sender, EventArgs e)
        {
            // Keeps the checkbox column read-only whenever the grid's ReadOnly changes, so the
            // grid never toggles the box itself and toggling happens only in the mouse-down
            // handler.
            if (HasCheckBoxColumn())
            {
                Columns[CHECKBOXCOLUMNNAME].ReadOnly = true;
            }
        }

        public bool CheckedChangedWithRowSelected { get; set; }



        public void AddCheckBoxColumn()
        {
            if (!HasCheckBoxColumn())
            {
                // Frozen so it stays in view on horizontal scroll, except in Fill mode.
                if (AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill)
                    this.checkBoxColumn.Frozen = true;
                // Must sit at index 0, because the mouse-down handler recognises checkbox clicks
                // by ColumnIndex == 0.
                this.Columns.Insert(0, this.checkBoxColumn);
            }
            // Always makes the column visible, even if CheckBoxColumnVisible was false before.
            this.CheckBoxColumnVisible = true;
        }

        /// <summary>
        /// 获取或设置CheckBox列是否可见
        /// </summary>
        public bool CheckBoxColumnVisible
        {
            get
            {
                return checkBoxColumnVisible;
            }
            set
            {
                if (HasCheckBoxColumn())
                {
                    checkBoxColumn.Visible = value;
                }
                checkBoxColumnVisible = value;
            }
        }

        /// <summary>
        /// 添加一个新行
        /// </summary>
        /// <param name="dgvRow">指定的DataGridViewRow对象</param>
        public void AddNewRow(DataGridViewRow dgvRow)
        {
            if (dgvRow == null)
            {
                return;
            }
            // Numbers from the row index, e.g. the first row (index 0) gets "1"; hidden rows are
            // not skipped here, unlike in SortRowHeaderIndex.
            int rowIndex = Rows.Add(dgvRow);
            dgvRow.HeaderCell.Value = (rowIndex + 1).ToString();
        }

        /// <summary>
        /// 删除选定的行
        /// </summary>
        public void DeleteSelectedRows()
        {
            // SelectedRows is copied first because removing rows changes that collection while it
            // is being walked.
            DataGridViewRow[] rows = new DataGridViewRow[SelectedRows.Count];
            SelectedRows.CopyTo(rows, 0);
            for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
            {
                Rows.Remove(rows[rowIndex]);
            }
            SortRowHeaderIndex();
        }
        public void SortRowHeaderIndex()
        {
            // Numbers only visible rows, in their current order: for rows that are visible, hidden
            // and visible, the headers become "1", unchanged and "2". Called after binding,
            // sorting and deletion.
            int index = 1;
            for (int i = 0; i < this.Rows.Count; i++)
            {
                if (this.Rows[i].Visible == true)
                {
                    this.Rows[i].HeaderCell.Value = index.ToString();
                    index++;
                }
            }
        }
        #region 主要方法

        /// <summary>
        /// 选择所有行
        /// </summary>
        public void SelectAll()
        {
            SelectAll_NotInvalidateCell();
            if (!HasCheckBoxColumn())
            {
                return;
            }
            // The header is set straight to checked rather than computed from counts, then
            // repainted.
            DataGridViewCheckBoxHeaderCell currentHeaderCell = this.checkBoxColumn.HeaderCell as DataGridViewCheckBoxHeaderCell;
            currentHeaderCell.ChkState = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal;
            this.InvalidateCell(this.checkBoxColumn.HeaderCell);
        }

        private void SelectAll_NotInvalidateCell()
        {
            if (!HasCheckBoxColumn())
            {
                return;
            }
            this.notCauseSelectionChanged = true;
            for (int i = 0; i < this.Rows.Count; i++)
            {
                // On the last iteration the flag is cleared and the handler is run directly before
                // the last row changes. The last Selected assignment can then raise
                // SelectionChanged normally, so link colours and checkboxes are refreshed without
                // a pass for every row.
                if (i == this.Rows.Count - 1)
                {
                    this.notCauseSelectionChanged = false;
                    MyDataGridViewWithCheckBox_SelectionChanged(null, null);
                }
                this.Rows[i].Cells[CHECKBOXCOLUMNNAME].Value = true;
                this.Rows[i].Selected = true;
            }
        }

        /// <summary>
        /// 反向选择
        /// </summary>
        public void ReverseSelect()
        {
            ReverseSelect_NotInvalidateCell();
            if (!HasCheckBoxColumn())
            {
                return;
            }
            // Unlike SelectAll and ClearSelect, the header state is computed from counts, since
            // inverting can leave a partial selection.
            SetCheckBoxState();
            this.InvalidateCell(this.checkBoxColumn.HeaderCell);
        }

        private void ReverseSelect_NotInvalidateCell()
        {
            if (!HasCheckBoxColumn())
            {
                return;
            }
            this.notCauseSelectionChanged = true;
            for (int i = 0; i < this.Rows.Count; i++)
            {
                if (i == this.Rows.Count - 1)
                {
                    this.notCauseSelectionChanged = false;
                    MyDataGridViewWithCheckBox_SelectionChanged(null, null);
                }
                // Inverts from the checkbox value, not from Selected; an unset (null) cell reads
                // as false and becomes checked.
                bool isSelected = Convert.ToBoolean(this.Rows[i].Cells[CHECKBOXCOLUMNNAME].Value);
                this.Rows[i].Cells[CHECKBOXCOLUMNNAME].Value = !isSelected;
                this.Rows[i].Selected = !isSelected;
            }
        }

        /// <summary>
        /// 清除选择行
        /// </summary>
        public void ClearSelectRow(DataGridViewRow row)
        {
            if (row == null || !HasCheckBoxColumn())
            {
                return;
            }
            // Only this row changes. The handler then runs directly to refresh link colours and,
            // if CheckedChangedWithRowSelected is set, rewrite checkboxes from the selection. The
            // header state is not recomputed here.
            row.Cells[CHECKBOXCOLUMNNAME].Value = false;
            row.Selected = false;
            MyDataGridViewWithCheckBox_SelectionChanged(null, null);
        }

        /// <summary>
        /// 清除所有的选择
        /// </summary>
        public void ClearSelect()
        {
            ClearSelect_NotInvalidateCell();
            if (!HasCheckBoxColumn())
            {
                return;
            }
            DataGridViewCheckBoxHeaderCell currentHeaderCell = this.checkBoxColumn.HeaderCell as DataGridViewCheckBoxHeaderCell;
            currentHeaderCell.ChkState = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            this.InvalidateCell(this.checkBoxColumn.HeaderCell);
        }

        private void ClearSelect_NotInvalidateCell()
        {
            if (!HasCheckBoxColumn())
            {
                return;
            }
            this.notCauseSelectionChanged = true;
            for (int i = 0; i < this.Rows.Count; i++)
            {
                if (i == this.Rows.Count - 1)
                {
                    this.notCauseSelectionChanged = false;
                    MyDataGridViewWithCheckBox_SelectionChanged(null, null);
                }
                this.Rows[i].Cells[CHECKBOXCOLUMNNAME].Value = false;
                this.Rows[i].Selected = false;
            }
        }
        #endregion

        /// <summary>
        /// 获取一个值，表示是否因为引发了DataGridView的SelectionChanged事件
        /// </summary>
        public bool NotCauseSelectionChanged
        {
            // Exposes the suppression flag, so other SelectionChanged subscribers can tell when an
            // event comes from a bulk loop.
            get
            {
                return this.notCauseSelectionChanged;
            }
        }

        #region 设置CheckBox列功能

        void MyDataGridViewWithCheckBox_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Bound rows get no numbers from AddNewRow, so they are numbered once binding ends.
            SortRowHeaderIndex();
        }

        private bool HasCheckBoxColumn()
        {
            // Tested by name, so this is false until AddCheckBoxColumn runs.
            return this.Columns.Contains(CHECKBOXCOLUMNNAME);
        }

        /// <summary>
        /// 初始化CheckBox列
        /// </summary>
        private void InitialCheckBoxColumn()
        {
            checkBoxColumn = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxHeaderCell newHeader = new DataGridViewCheckBoxHeaderCell();
            // The header cell reports clicks through this handler, passing the new checked state.
            newHeader.OnCheckBoxClicked += new CheckBoxClickedHandler(chkHeader_OnCheckBoxClicked);

            this.checkBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.checkBoxColumn.HeaderCell = newHeader;
            this.checkBoxColumn.MinimumWidth = 30;
            // Bool TrueValue and FalseValue keep cell values readable by Convert.ToBoolean
            // throughout the class.
            this.checkBoxColumn.FalseValue = false;
            this.checkBoxColumn.TrueValue = true;
            this.checkBoxColumn.Resizable = DataGridViewTriState.False;
            this.checkBoxColumn.Name = CHECKBOXCOLUMNNAME;
            this.checkBoxColumn.HeaderText = "";
            // Not sortable, so clicking its header does not reorder rows.
            this.checkBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.checkBoxColumn.Width = 30;
        }

        /// <summary>
        /// CheckBox列单击事件
        /// </summary>
        private void chkHeader_OnCheckBoxClicked(bool state)
        {
            // Uses the variants that don't repaint, leaving the header state to the cell that
            // raised the click.
            if (state == true)
            {
                SelectAll_NotInvalidateCell();
            }
            else
            {
                ClearSelect_NotInvalidateCell();
            }
        }

        /// <summary>
        /// 列排序事件
        /// </summary>
        private void MyDataGridViewWithCheckBox_Sorted(object sender, EventArgs e)
        {
            // Row header values travel with their rows when sorted, so they are rewritten in the
            // new order.
            SortRowHeaderIndex();
        }

        /// <summary>
        /// 鼠标单击事件
        /// </summary>
        private void MyDataGridViewWithCheckBox_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the column header (row index -1) are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (!HasCheckBoxColumn())
            {
                return;
            }
            this.isClickChk = false;
            // Checkbox state before this click; null reads as false.
            bool isSelected = Convert.ToBoolean(this.Rows[e.RowIndex].Cells[CHECKBOXCOLUMNNAME].Value);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Only exactly Shift or exactly Control skips this branch, which leaves the grid's
                // own extend and toggle selection in place.
                if (ModifierKeys != System.Windows.Forms.Keys.Shift && ModifierKeys != System.Windows.Forms.Keys.Control)
                {
                    if (e.ColumnIndex == 0)
                    {
                        this.isClickChk = true;
                        // Toggles the clicked box, then sets every row's selection from its box,
                        // so clicking boxes builds a multi-row selection without clearing the
                        // others.
                        this.Rows[e.RowIndex].Cells[CHECKBOXCOLUMNNAME].Value = !isSelected;
                        for (int i = 0; i < this.Rows.Count; i++)
                        {
                            this.Rows[i].Selected = Convert.ToBoolean(this.Rows[i].Cells[CHECKBOXCOLUMNNAME].Value);
                        }
                        return;     //左键单击CheckBox列(不为Ctrl，Shift)
                    }
                    else
                    {
                        // Clearing with the handler silenced stops it from writing false into
                        // every checkbox. Selecting the clicked row afterwards raises
                        // SelectionChanged normally and syncs the boxes.
                        notCauseSelectionChanged = true;
                        this.ClearSelection();
                        notCauseSelectionChanged = false;
                        this.Rows[e.RowIndex].Selected = true;
                    }
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                // Right-click on an unchecked row: in column 0 it adds the row to the checked set;
                // elsewhere it replaces the selection with just that row.
                if (!isSelected)
                {
                    if (e.ColumnIndex == 0)
                    {
                        this.isClickChk = true;
                        this.Rows[e.RowIndex].Cells[CHECKBOXCOLUMNNAME].Value = true;
                        for (int i = 0; i < this.Rows.Count; i++)
                        {
                            this.Rows[i].Selected = Convert.ToBoolean(this.Rows[i].Cells[CHECKBOXCOLUMNNAME].Value);
                        }
                        return; //右键单击预选中的CheckBox列
                    }
                    else
                    {
                        this.ClearSelect_NotInvalidateCell();
                        this.Rows[e.RowIndex].Selected = true;
                    }
                }
                else
                {
                    // Right-click on an already checked row keeps the whole checked set selected
                    // instead of collapsing it to one row.
                    this.notCauseSelectionChanged = true;
                    for (int i = 0; i < this.Rows.Count; i++)
                    {
                        this.Rows[i].Selected = Convert.ToBoolean(this.Rows[i].Cells[CHECKBOXCOLUMNNAME].Value);
                    }
                    this.notCauseSelectionChanged = false;
                }
            }
        }

        /// <summary>
        /// 鼠标放开事件
        /// </summary>
        private void MyDataGridViewWithCheckBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (!HasCheckBoxColumn())
            {
                return;
            }
            // Every mouse release recomputes the header's tri-state from the selection.
            SetCheckBoxState();
        }

        /// <summary>
        /// 选择事件
        /// </summary>
        private void MyDataGridViewWithCheckBox_SelectionChanged(object sender, EventArgs e)
        {
            if (this.NotCauseSelectionChanged)
            {
                return;
            }

            // Indexes of link columns, whose cells are recoloured yellow in selected rows and blue
            // otherwise.
            List<int> columnIdex = new List<int>();
            foreach (DataGridViewColumn col in this.Columns)
            {
                if (col is DataGridViewLinkColumn)
                    columnIdex.Add(col.Index);
            }
            DataGridViewLinkCell cell = null;
            bool isSelected = false;

            // Without the checkbox column, only link colours are updated.
            if (!HasCheckBoxColumn())
            {
                for (int i = 0; i < this.Rows.Count; i++)
                {
                    isSelected = this.Rows[i].Selected;
                    foreach (int j in columnIdex)
                    {
                        cell = this[j, i] as DataGridViewLinkCell;
                        cell.LinkColor = isSelected ? Color.Yellow : Color.Blue;                    // 显示选择以后的颜色
                    }
                }
                return;
            }
            // In single-select mode checkbox clicks don't lead, so the checkboxes follow the
            // selection instead.
            if (!this.MultiSelect)
            {
                isClickChk = false;
            }
            // After a checkbox click the boxes are the source. The selection is rebuilt from them
            // under the flag, which undoes the grid's own selection change for that click.
            if (isClickChk)
            {
                this.notCauseSelectionChanged = true;
                for (int i = 0; i < this.Rows.Count; i++)
                {
                    isSelected = Convert.ToBoolean(this.Rows[i].Cells[CHECKBOXCOLUMNNAME].Value);
                    this.Rows[i].Selected = isSelected;
                    foreach (int j in columnIdex)
                    {
                        cell = this[j, i] as DataGridViewLinkCell;
                        cell.LinkColor = isSelected ? Color.Yellow : Color.Blue;
                    }
                }
                this.notCauseSelectionChanged = false;
                return;
            }
            // Otherwise the selection is the source, and checkboxes copy it when
            // CheckedChangedWithRowSelected is set.
            for (int i = 0; i < this.Rows.Count; i++)
            {
                isSelected = this.Rows[i].Selected;
                if (CheckedChangedWithRowSelected)
                    this.Rows[i].Cells[CHECKBOXCOLUMNNAME].Value = isSelected;
                foreach (int j in columnIdex)
                {
                    cell = this[j, i] as DataGridViewLinkCell;
                    cell.LinkColor = isSelected ? Color.Yellow : Color.Blue;
                }
            }
        }

        /// <summary>
        /// 设置CheckBox的CheckState
        /// </summary>
        private void SetCheckBoxState()
        {
            DataGridViewCheckBoxHeaderCell currentHeaderCell = this.checkBoxColumn.HeaderCell as DataGridViewCheckBoxHeaderCell;
            // With 10 rows, 0 selected gives unchecked, 10 gives checked and 3 gives mixed. With
            // no rows the first branch wins, so the header is unchecked.
            if (this.SelectedRows.Count == 0)
            {
                currentHeaderCell.ChkState = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            }
            else if (this.SelectedRows.Count == this.Rows.Count)
            {
                currentHeaderCell.ChkState = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal;
            }
            else
            {
                currentHeaderCell.ChkState = System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal;
            }
            this.InvalidateCell(this.checkBoxColumn.HeaderCell);
        }
        #endregion


        /// <summary>
        /// 绘制RowHeader总记录数，如：共xx条数据
        /// </summary>
        public bool DispalyTotalInfo { get; set; }

        /// <summary>
        /// A positive total replaces the counted number, e.g. SetTotalCount(500) with 20 rows
        /// loaded shows 500; zero or less goes back to counting visible rows.
        /// </summary>
        public void SetTotalCount(int totalCount)
        {
            _manualCount = totalCount;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The grid paints first, so the total is drawn over the top-left corner cell.
                base.OnPaint(e);
                if (!this.DispalyTotalInfo)
                {
                    return;
                }
                int visibleControlCnt = 0;
                if (_manualCount <= 0)
                {
                    foreach (DataGridViewRow c in this.Rows)
                    {
                        if (c.Visible)
                            visibleControlCnt++;
                    }
                }
                else
                {
                    visibleControlCnt = _manualCount;
                }
                // The text is 共 followed by the count.
                string totalStr = "共" + visibleControlCnt;
                SizeF size = e.Graphics.MeasureString(totalStr, this.Font);
                // Centred horizontally in the row header width and vertically in the column header
                // height, then moved 2 pixels down; e.g. a width of 65 and a text width of 25
                // gives x = 20.
                float lw = ((float)this.RowHeadersWidth - size.Width) / 2;
                float dy = ((float)this.ColumnHeadersHeight - size.Height) / 2 + 2;
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(totalStr, this.Font, brush, lw, dy);
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged and swallowed so they don't propagate out of painting.
                Log.WriteLog(ex);
            }
        }
    }
}
