/*
 * Displays one tool as a small icon and name and reports clicks on it. Initial stores the tool
 * code and name and shows the image and text. Clicks on the icon, on the label or on the control's
 * own background all go through FireClickEvent, which raises ToolsClicked with the stored code and
 * name.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 简单工具显示控件
    /// </summary>
    internal partial class SimpleToolControl : XtraUserControl
    {
        /// <summary>
        /// 工具点击事件处理程序
        /// </summary>
        public event Renrafen.ToolBox.Controls.ToolsClickedHandler ToolsClicked;

        public SimpleToolControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 工具代码
        /// </summary>
        private string _toolCode = null;

        /// <summary>
        /// 工具名称
        /// </summary>
        private string _toolName = null;

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="toolName">工具名称</param>
        /// <param name="toolCode">工具编码</param>
        /// <param name="toolImg">工具图片</param>
        public void Initial(string toolName, string toolCode, System.Drawing.Image toolImg)
        {
            // The code and name are kept here because the click handlers receive no tool data of
            // their own.
            _toolCode = toolCode;
            _toolName = toolName;

            lbl.Text = toolName;
            pic.Image = toolImg;
        }

        /// <summary>
        /// 标签点击事件
        /// </summary>
        private void lbl_Click(object sender, EventArgs e)
        {
            FireClickEvent();
        }

        /// <summary>
        /// 图片点击事件
        /// </summary>
        private void pic_Click(object sender, EventArgs e)
        {
            FireClickEvent();
        }

        /// <summary>
        /// 自定义控件点击事件
        /// </summary>
        private void SimpleToolControl_Click(object sender, EventArgs e)
        {
            FireClickEvent();
        }

        /// <summary>
        /// 执行点击事件
        /// </summary>
        private void FireClickEvent()
        {
            // Before Initial runs, both values are null and are passed on as null; with no
            // subscriber, a click has no effect.
            if (ToolsClicked != null)
            {
                ToolsClicked(_toolCode, _toolName);
            }
        }
    }
}
