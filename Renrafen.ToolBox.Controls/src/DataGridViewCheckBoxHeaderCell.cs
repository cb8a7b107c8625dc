/*
 * A column header cell that paints a checkbox in its centre with the state the grid gives it
 * (ChkState). Clicking the box flips it between checked and unchecked (a mixed box becomes
 * checked) and reports the new state through OnCheckBoxClicked.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// DataGridView控件CheckBox列头
    /// </summary>
    public class DataGridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Where the box was last painted, relative to the cell.
        /// </summary>
        private Rectangle _checkBoxBounds;

        /// <summary>列头CheckBox的状态</summary>
        public CheckBoxState ChkState { get; set; } = CheckBoxState.UncheckedNormal;

        /// <summary>单击列头CheckBox后发生，参数为是否选中</summary>
        public event CheckBoxClickedHandler OnCheckBoxClicked;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            Size size = CheckBoxRenderer.GetGlyphSize(graphics, ChkState);
            _checkBoxBounds = new Rectangle((cellBounds.Width - size.Width) / 2, (cellBounds.Height - size.Height) / 2, size.Width, size.Height);
            CheckBoxRenderer.DrawCheckBox(graphics, new Point(cellBounds.X + _checkBoxBounds.X, cellBounds.Y + _checkBoxBounds.Y), ChkState);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (_checkBoxBounds.Contains(e.Location))
            {
                bool check = ChkState != CheckBoxState.CheckedNormal;
                ChkState = check ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
                DataGridView.InvalidateCell(this);
                if (OnCheckBoxClicked != null)
                {
                    OnCheckBoxClicked(check);
                }
            }
            base.OnMouseClick(e);
        }
    }
}
