/*
 * Shows an activity notice with links to the activity page and the order page.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.View
{
    class ActiveTipsView : XtraForm
    {
        public ActiveTipsView()
        {
            this.Text = "活动提示";
            this.ClientSize = new Size(300, 100);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            // The delegates read ActiveUrl and OrderUrl only when clicked, so callers may set
            // those properties after construction, as long as it is before a click; an unset
            // property passes null.
            AddLink("查看活动详情", 20, delegate { UrlUtil.OpenUrlUseDefaultBrowser(ActiveUrl); });
            AddLink("立即订购", 55, delegate { UrlUtil.OpenUrlUseDefaultBrowser(OrderUrl); });
        }

        public string ActiveUrl { get; set; }

        public string OrderUrl { get; set; }

        /// <summary>
        /// Adds an auto-sized link at a fixed left edge of 30 and the given vertical offset, so the
        /// two links sit at 20 and 55.
        /// </summary>
        private void AddLink(string text, int top, LinkLabelLinkClickedEventHandler handler)
        {
            LinkLabel link = new LinkLabel();
            link.Text = text;
            link.AutoSize = true;
            link.Location = new Point(30, top);
            link.LinkClicked += handler;
            this.Controls.Add(link);
        }
    }
}
