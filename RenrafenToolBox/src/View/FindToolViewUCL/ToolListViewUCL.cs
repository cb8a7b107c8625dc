/*
 * The list of found tools, one row per tool: picture, name (click for its detail page), the
 * platforms it serves, its summary and the open/install button (OpenToolButton).
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// Lays out tool rows by hand. The host sees only code and name through OpenToolClick and
    /// ToolNameClick.
    /// </summary>
    internal class ToolListViewUCL : XtraUserControl
    {
        /// <summary>
        /// 打开工具事件
        /// </summary>
        public event OpenToolClickEventHandler OpenToolClick;

        /// <summary>
        /// 工具名称单击事件
        /// </summary>
        public event ToolNameClickEventHandler ToolNameClick;

        public ToolListViewUCL()
        {
            // AutoScroll lets rows below the visible height be scrolled into view.
            this.AutoScroll = true;
        }

        /// <summary>
        /// 显示工具列表
        /// </summary>
        public void DisplayTools(IList<ToolViewEntity> toolList)
        {
            // The controls are copied out before clearing because Controls.Clear only removes them
            // and does not dispose them. Disposing from the copy avoids changing the live
            // collection while looping over it.
            Control[] oldControls = new Control[this.Controls.Count];
            this.Controls.CopyTo(oldControls, 0);
            this.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }
            // Rows are 60 px apart, starting at 5, so they sit at 5, 65, 125 and so on. Inside a
            // row, the name is at top, the platform icons at top+18, the summary at top+36 and the
            // button at top+10.
            int top = 5;
            foreach (ToolViewEntity tool in toolList)
            {
                // These locals belong to the loop body, so each row's handlers capture that row's
                // own code and name.
                string code = tool.Code, name = tool.Name;
                PictureEdit pic = new PictureEdit();
                pic.Image = tool.Img;
                pic.SetBounds(5, top, 48, 48);
                LinkLabel lnkName = new LinkLabel();
                lnkName.Text = name;
                lnkName.AutoSize = true;
                lnkName.Location = new Point(60, top);
                // The null check keeps a click from throwing when no one has subscribed.
                lnkName.Click += delegate { if (ToolNameClick != null) ToolNameClick(code); };
                ImagePanel sysImgs = new ImagePanel();
                sysImgs.SetBounds(60, top + 18, 100, 16);
                sysImgs.AddImages(tool.SysImgs);
                LabelControl lblSummary = new LabelControl();
                lblSummary.Text = tool.ToolInfo.Summary;
                lblSummary.Location = new Point(60, top + 36);
                OpenToolButton btnOpen = new OpenToolButton();
                btnOpen.Location = new Point(520, top + 10);
                btnOpen.InitialCtl(code, name, tool.ToolInfo.Types, tool.ToolInfo.IndexUrl);
                // The button's own event is relayed with this row's code and name, not with the
                // button's arguments.
                btnOpen.OpenToolClick += delegate { if (OpenToolClick != null) OpenToolClick(code, name); };
                this.Controls.AddRange(new Control[] { pic, lnkName, sysImgs, lblSummary, btnOpen });
                top += 60;
            }
        }
    }
}
