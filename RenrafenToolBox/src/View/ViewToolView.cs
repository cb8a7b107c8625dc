/*
 * A tool's detail page: picture, name, groups, platforms, summary and description, the users'
 * questions and their answers, with 立即使用 and 反馈建议.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.View.FindToolViewUCL;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// A detail page that ShowTool refills. The open and suggest buttons act on the tool last
    /// passed in, which is kept in _tool.
    /// </summary>
    internal class ViewToolView : XtraUserControl, Renrafen.ToolBox.IView.IViewToolView, Renrafen.ToolBox.Common.IViewBase
    {
        private PictureEdit picTool = new PictureEdit();
        private LabelControl lblName = new LabelControl();
        private LabelControl lblInfo = new LabelControl();
        private ImagePanel sysImgs = new ImagePanel();
        private TextBox txtAsks = new TextBox();
        private SimpleButton btnOpen = new SimpleButton();
        private SimpleButton btnSuggest = new SimpleButton();
        /// <summary>
        /// Null until ShowTool receives a tool; while it is null, both buttons do nothing.
        /// </summary>
        private ToolViewEntity _tool = null;

        public ViewToolView()
        {
            picTool.SetBounds(10, 10, 64, 64);
            lblName.Location = new Point(90, 10);
            // The title uses the control's own font family at 14 pt bold.
            lblName.Font = new Font(this.Font.FontFamily, 14, FontStyle.Bold);
            sysImgs.SetBounds(90, 40, 100, 20);
            btnOpen.Text = "立即使用";
            btnOpen.SetBounds(90, 66, 80, 26);
            btnOpen.Click += delegate { if (_tool != null) Presenter.OnOpenTool(_tool.Code, _tool.Name); };
            btnSuggest.Text = "反馈建议";
            btnSuggest.SetBounds(180, 66, 80, 26);
            btnSuggest.Click += delegate { if (_tool != null) Presenter.OnSuggest(_tool.Code, _tool.Name); };
            lblInfo.Location = new Point(10, 104);
            txtAsks.SetBounds(10, 200, 600, 240);
            txtAsks.Multiline = true;
            txtAsks.ReadOnly = true;
            txtAsks.ScrollBars = ScrollBars.Vertical;
            // Only the questions box is anchored on all sides, so it alone grows with the page
            // while the other controls keep fixed positions.
            txtAsks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { picTool, lblName, sysImgs, btnOpen, btnSuggest, lblInfo, txtAsks });
        }

        public IViewToolPresenter Presenter { get; set; }

        public void ShowTool(ToolViewEntity tool, string sorts, IList<ProductAskViewEntity> prdAskList)
        {
            // _tool is stored before the null check, so passing null disables the buttons while
            // the page still shows the previous tool's details.
            _tool = tool;
            if (tool == null)
            {
                return;
            }
            picTool.Image = tool.Img;
            lblName.Text = tool.Name;
            // The old platform images are copied out, detached and disposed, because Clear only
            // detaches them; without this, every call would stack more images and keep their
            // handles alive.
            Control[] oldControls = new Control[sysImgs.Controls.Count];
            sysImgs.Controls.CopyTo(oldControls, 0);
            sysImgs.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }
            // SysImgs, ToolInfo and prdAskList are used without null checks, so all of them must
            // be set when tool is not null.
            sysImgs.AddImages(tool.SysImgs);
            lblInfo.Text = "适用分组：" + sorts + "\r\n版本：" + tool.ToolInfo.Newver + "    使用次数：" + tool.ToolInfo.Usecount
                + "\r\n\r\n" + tool.ToolInfo.Summary + "\r\n" + tool.ToolInfo.Description;
            List<string> asks = new List<string>();
            foreach (ProductAskViewEntity ask in prdAskList)
            {
                // Each entry is user, date and title on one line, then the question and the reply,
                // each followed by a line break.
                asks.Add(ask.UserName + "  " + ask.CrtDate + "  " + ask.Title + "\r\n" + ask.Content + "\r\n" + ask.ReContent + "\r\n");
            }
            // Entries are joined with one more line break, which leaves a blank line between them.
            // The header count comes from prdAskList.Count, so two questions give "用户评论（2）"
            // followed by both entries.
            txtAsks.Text = "用户评论（" + prdAskList.Count + "）\r\n" + string.Join("\r\n", asks.ToArray());
        }
    }
}
