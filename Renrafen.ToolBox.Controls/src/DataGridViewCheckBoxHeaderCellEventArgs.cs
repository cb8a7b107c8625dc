/*
 * Carries a checked flag as event data. The constructor stores it once and the read-only Checked
 * property returns it, so every handler sees the value fixed when the event was raised.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// DataGridView控件CheckBox列头事件DataGridViewCheckBoxHeaderCellEventArgs类的定义
    /// </summary>
    public class DataGridViewCheckBoxHeaderCellEventArgs : EventArgs
    {
        private bool _bChecked;

        /// <summary>构造函数</summary>
        public DataGridViewCheckBoxHeaderCellEventArgs(bool bChecked)
        {
            _bChecked = bChecked;
        }

        /// <summary>是否选中</summary>
        public bool Checked
        {
            get
            {
                return _bChecked;
            }
        }
    }
}
