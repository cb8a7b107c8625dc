/*
 * Builds a row of page links: a previous link, one numbered link per page and a next link, laid
 * out left to right. Initial must be called for each change of page, since it removes all existing
 * links and rebuilds them. Every link carries its target page number as text in Tag, and a click
 * converts it back and raises PageChanged with that number. The current page is shown disabled in
 * black, as are the previous or next links when they would leave the range.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 工具页码信息用户控件
    /// </summary>
    internal partial class ToolPageInfoUCL : XtraUserControl
    {
        /// <summary>
        /// 页码修改事件
        /// </summary>
        public event PageChangedHandler PageChanged;

        public ToolPageInfoUCL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 创建页码标签
        /// </summary>
        private LinkLabel CreateLinkLabel(string text, int page)
        {
            LinkLabel lnk = new LinkLabel();
            lnk.Text = text;
            // The page is stored as a string; lnkLable_Click turns it back into a number with
            // DataConvert.ToInt.
            lnk.Tag = page.ToString();
            lnk.Click += new EventHandler(this.lnkLable_Click);
            lnk.Enabled = true;
            lnk.AutoSize = true;
            lnk.DisabledLinkColor = System.Drawing.Color.Black;
            lnk.LinkBehavior = LinkBehavior.HoverUnderline;
            // Each link is added to this control's Controls, so the order of creation fixes the
            // indexes that SortPageLabel relies on.
            this.Controls.Add(lnk);
            lnk.Show();
            return lnk;
        }

        /// <summary>
        /// 创建页面标签
        /// </summary>
        private void CreatePageLabels(int totalPage)
        {
            if (totalPage <= 0) return;
            for (int i = 1; i <= totalPage; i++)
            {
                CreateLinkLabel(i.ToString(), i);
            }
        }

        /// <summary>
        /// 当前分页链接点击事件
        /// </summary>
        private void lnkLable_Click(object sender, EventArgs e)
        {
            if (sender is LinkLabel)
            {
                LinkLabel lnk = sender as LinkLabel;
                int page = DataConvert.ToInt(lnk.Tag);
                if (PageChanged != null)
                {
                    PageChanged(page);
                }
            }
        }

        /// <summary>
        /// 排列页码标签
        /// </summary>
        private void SortPageLabel(int totalPage, int curPage)
        {
            int left = 5;
            const int top = 5;

            // The previous link is created after the numbered links, so for 3 pages the numbered
            // links sit at indexes 0 to 2 and this one at index 3. It is positioned first, and the
            // loop below skips it by its text.
            LinkLabel pageLink = CreateLinkLabel("上一页", curPage - 1);
            pageLink.Top = top;
            pageLink.Left = left;
            left += pageLink.Width + 5;

            if (curPage <= 1)
            {
                pageLink.Enabled = false;
            }

            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] is LinkLabel)
                {
                    pageLink = this.Controls[i] as LinkLabel;

                    if (pageLink.Text == "上一页")
                    {
                        continue;
                    }

                    // Index i matches page i + 1, so for curPage 2 the link at index 1, which is
                    // page 2, is disabled as the current page.
                    if (curPage - 1 == i)
                    {
                        pageLink.Enabled = false;
                    }
                    else
                    {
                        pageLink.Enabled = true;
                    }

                    pageLink.Left = left;
                    pageLink.Top = top;
                    left += pageLink.Width + 5;
                }
            }

            // The next link is created after the loop, so the loop does not reposition it and it
            // lands at the far right.
            pageLink = CreateLinkLabel("下一页", curPage + 1);
            pageLink.Top = top;
            pageLink.Left = left;
            left += pageLink.Width + 5;

            if (curPage >= totalPage)
            {
                pageLink.Enabled = false;
            }

            // The control's width becomes the total run of links plus their 5-pixel gaps, so the
            // host sees the row's real size.
            this.Width = left;
        }

        /// <summary>
        /// 初始化用户控件
        /// </summary>
        public void Initial(int totalPage, int curPage)
        {
            Control[] oldControls = new Control[this.Controls.Count];
            this.Controls.CopyTo(oldControls, 0);
            this.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }

            // A current page beyond the last is clamped to the last page, so 7 of 5 becomes 5,
            // which also disables the next link.
            if (curPage >= totalPage) curPage = totalPage;

            // With no pages, the control stays empty after the Clear above.
            if (totalPage <= 0) return;

            CreatePageLabels(totalPage);

            SortPageLabel(totalPage, curPage);
        }
    }
}
