/*
 * Shows one pending-task row and reports clicks to its host. ShowOperateInfo stores the tool code
 * in the link's Tag and the parameters in the info label's Tag. Clicks on the label or the link
 * all go through OpenTool, which reads both back and raises ToolClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.View.WaitOperateUCL
{
    public delegate void ToolClickHandler(string toolCode, string[] parms);
    /// <summary>
    /// 待操作项
    /// </summary>
    public partial class WaitOperateInfo : UserControl
    {
        
        public WaitOperateInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing delegate for ToolClick; it stays null until a handler subscribes.
        /// </summary>
        private ToolClickHandler fomToolClick;

        /// <summary>
        /// 工具点击事件
        /// </summary>
        public event ToolClickHandler ToolClick
        {
            add { this.fomToolClick += value; }
            remove { this.fomToolClick -= value; }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Tips
        {
            get { return lblInfo.Text; }
        }


        /// <summary>
        /// 显示操作提示信息
        /// </summary>
        public void ShowOperateInfo(string toolCode,int index, string info, int level,string[] parms)
        {
            lnkGoOperate.Tag = toolCode;
            // An index of 3 shows as "3 " with a trailing space.
            lblIndex.Text = index +" ";
            lblInfo.Text = info;
            lblInfo.Tag = parms;

            //如果不低于五级，则显示为红色提示
            if (level>=5)
            {
                lblInfo.ForeColor = Color.Red;
            }
            else
            {
                // Resetting to black matters when a row is reused: a level 4 hint shown after a
                // level 7 one would otherwise stay red.
                lblInfo.ForeColor = Color.Black;
            }
        }

        private void lblInfo_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the label and link level with the index whenever the label's text resizes it.
            lblInfo.Top = lblIndex.Top;
            lnkGoOperate.Top = lblInfo.Top;
        }

        private void lnkGoOperate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTool();
        }

        private void lnkGoOperate_Click(object sender, EventArgs e)
        {
            OpenTool();
        }

        private void lblInfo_Click(object sender, EventArgs e)
        {
            OpenTool();
        }

        private void OpenTool()
        {

            // Clicks raise nothing until ShowOperateInfo has supplied a tool code.
            if (lnkGoOperate.Tag !=null)
            {
                string toolCode = Renrafen.CommonUtil.DataConvert.ToString(lnkGoOperate.Tag);
                // A Tag that is not a string array gives null parameters.
                string[] parms=lblInfo.Tag ==null ? null: lblInfo.Tag as string[];

                if (fomToolClick != null)
                {
                    fomToolClick(toolCode, parms);
                }
            }
        }
    }
}
