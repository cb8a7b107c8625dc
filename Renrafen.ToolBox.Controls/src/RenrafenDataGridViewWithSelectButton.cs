/*
 * Combines a checkbox grid with three selection links and a summary label, and keeps the label's
 * total and selected counts current. It does this by recomputing the text on every selection
 * change, row add or remove, and data source change. The SizeChanged handler gives the grid the
 * control's area and places the links and label in a 36-pixel strip below it; when the checkbox
 * column is hidden, the grid takes the whole area and the strip is hidden. _displayInfo keeps the
 * caller's InfoVisible choice, because DisplayTotalInfo and the layout code also switch
 * lblInfo.Visible themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 获取CheckBox(单选或多选)DataGridView+全选按钮+反选按钮+全不选按钮 组合的类。
    /// </summary>
    public partial class RenrafenDataGridViewWithSelectButton : UserControl
    {
        public string DataName
        {
            get;
            set;
        }

        /// <summary>
        /// Stored apart from lblInfo.Visible, which DisplayTotalInfo turns off whenever the grid is
        /// empty; without this field, an empty grid would erase the caller's choice.
        /// </summary>
        bool _displayInfo = true; //仅用于内部变量判断使用          

        /// <summary>
        /// 获取或设置，显示汇总消息
        /// </summary>
        public bool InfoVisible
        {
            // Reports the label's actual state, which can be false even after setting true, for
            // example while the grid has no rows.
            get { return lblInfo.Visible; }
            set
            {
                lblInfo.Visible = value;
                _displayInfo = value;
            }
        }

        /// <summary>
        /// 获取当前用户控件内背装载的SszgDataGridViewWithCheckBox类对象
        /// </summary>
        public RenrafenDataGridViewWithCheckBox RenrafenDataGridView
        {
            get { return this.renrafenDataGridViewWithCheckBox1; }
        }

        /// <summary>
        /// 获取CheckBox(单选或多选)DataGridView+全选按钮+反选按钮+全不选按钮 组合的类。
        /// </summary>
        public RenrafenDataGridViewWithSelectButton()
        {            
            InitializeComponent();

            // Clears the sample text the designer puts in the label, so it shows nothing until
            // DisplayTotalInfo runs.
            this.lblInfo.Text = "";
              
            //总是有的
            RenrafenDataGridView.AddCheckBoxColumn();
            // All four grid events below lead to DisplayTotalInfo, so the label follows every
            // change in rows or selection.
            RenrafenDataGridView.SelectionChanged += new EventHandler(RenrafenDataGridView_SelectionChanged);
            RenrafenDataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(RenrafenDataGridView_RowsAdded);
            RenrafenDataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(RenrafenDataGridView_RowsRemoved);
            RenrafenDataGridView.DataSourceChanged += new EventHandler(RenrafenDataGridView_DataSourceChanged);
            
            //鼠标滚动事件
            this.MouseWheel += new MouseEventHandler(RenrafenDataGridViewWithSelectButton_MouseWheel);
        }

        void RenrafenDataGridView_DataSourceChanged(object sender, EventArgs e)
        {
            DisplayTotalInfo();

            // Deselects row 0 after each rebind, so the new data does not start with that row
            // selected.
            if (RenrafenDataGridView.Rows.Count > 0)
                RenrafenDataGridView.Rows[0].Selected = false;
        }

        /// <summary>
        /// With 0 rows the label is hidden and left unchanged. Otherwise it is shown only if
        /// _displayInfo is set, and the text is rebuilt: with DataName empty, 10 rows and 3
        /// selected rows, it reads 共10条数据，您选中了3条.
        /// </summary>
        void DisplayTotalInfo()
        {
            int total = RenrafenDataGridView.Rows.Count;

            if (total <= 0)
            {
                lblInfo.Visible = false;
                return;
            }
            else
            {   
                if (!_displayInfo || !RenrafenDataGridView.CheckBoxColumnVisible)
                {
                    lblInfo.Visible = false;
                }
                else if (!lblInfo.Visible)
                {
                    lblInfo.Visible = true;                    
                }
            }

            string dataName = DataName;
            if (string.IsNullOrEmpty(dataName))
                dataName = "数据";

            lblInfo.Text = "共" + total + "条" + dataName + "，您选中了" + RenrafenDataGridView.SelectedRows.Count + "条";
        }

        void RenrafenDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            DisplayTotalInfo();
        }

        void RenrafenDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DisplayTotalInfo();
        }

        /// <summary>
        /// 鼠标滚动事件,当鼠标停留的时候，滚动鼠标  页面向上和向下滚动 
        /// </summary>
        void RenrafenDataGridViewWithSelectButton_MouseWheel(object sender, MouseEventArgs e)
        {
            // Windows Forms sends wheel input to the focused control, so giving the grid focus
            // lets later wheel turns scroll it.
            RenrafenDataGridView.Focus();
        }

        void RenrafenDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            DisplayTotalInfo();
        }

        private void RenrafenDataGridViewWithSelectButton_SizeChanged(object sender, System.EventArgs e)
        {
            if (RenrafenDataGridView.CheckBoxColumnVisible)
            {
                RenrafenDataGridView.Top = 0;
                RenrafenDataGridView.Left = 0;
                RenrafenDataGridView.Width = this.Size.Width;
                // Leaves a 36-pixel strip under the grid for the links and label, placed 10 pixels
                // below it. At the minimum size of 298x122, the grid is 86 high and the strip's
                // items sit at top 96.
                RenrafenDataGridView.Height = this.Size.Height - 36;                

                lnkSelectAll.Top = RenrafenDataGridView.Height + 10;
                lnkRevertSelect.Top = RenrafenDataGridView.Height + 10;
                lnkSelectNone.Top = RenrafenDataGridView.Height + 10;
                lblInfo.Top = RenrafenDataGridView.Height + 10;

                lnkSelectAll.Visible = true;
                lnkRevertSelect.Visible = true;
                lnkSelectNone.Visible = true;

                if (_displayInfo)
                {
                    lblInfo.Visible = true;
                }
            }
            else
            {
                // With the checkbox column hidden, the grid fills the control and the whole strip
                // is hidden, whatever InfoVisible says.
                RenrafenDataGridView.Top = 0;
                RenrafenDataGridView.Left = 0;
                RenrafenDataGridView.Width = this.Size.Width;
                RenrafenDataGridView.Height = this.Size.Height;

                lnkSelectAll.Visible = false;
                lnkRevertSelect.Visible = false;
                lnkSelectNone.Visible = false;
                lblInfo.Visible = false;
            }
        }

        private void lnkSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each link acts only while the checkbox column is visible, which matches when the
            // layout code shows the links.
            if (RenrafenDataGridView.CheckBoxColumnVisible)
            {
                RenrafenDataGridView.SelectAll();
            }
        }

        private void lnkRevertSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            if (RenrafenDataGridView.CheckBoxColumnVisible)
            {
                RenrafenDataGridView.ReverseSelect();
            }
        }

        private void lnkSelectNone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            if (RenrafenDataGridView.CheckBoxColumnVisible)
            {
                RenrafenDataGridView.ClearSelect();
            }
        }
    }
}
