/*
 * Lets the user pick products and keywords through OrderListPresenter, query their rankings shop
 * by shop, and page through saved ranking records in a checkbox grid filtered by the text box. All
 * data access goes through OrderListPresenter, and OnLoad already calls LoadHistory, which uses
 * it, so it has to be assigned before the control is first shown. _chooseList keeps the last
 * selection for btnSearch, _pageNum and _pageCount hold the paging state that LoadHistory keeps in
 * range, and each grid row's Tag carries its Sp_pddCategory so GetCheckedRows can hand entities
 * back to the delete and refresh handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using CyvoRix.RankingSearch.DbEntity;

namespace CyvoRix.RankingSearch.View
{
    /// <summary>
    /// 拼多多关键词排名：选择商品和关键词，查询排名，查看、筛选和删除排名记录
    /// </summary>
    public class OrderListView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private SimpleButton btnChoose;
        private SimpleButton btnSearch;
        private SimpleButton btnReSearch;
        private SimpleButton btnDelKeyWord;
        private SimpleButton btnDelete;
        private Label lblFilter;
        private TextBox txtFilter;
        private SimpleButton btnHistory;
        private SimpleButton btnPrev;
        private SimpleButton btnNext;
        private Label lblPage;
        private DataGridView dgvRanking;

        /// <summary>
        /// 每页排名记录数
        /// </summary>
        private const int PageSize = 50;
        /// <summary>
        /// One-based current page. _pageCount stays 0 until LoadHistory first runs, so btnNext does
        /// nothing before that.
        /// </summary>
        private int _pageNum = 1;
        private int _pageCount = 0;
        /// <summary>
        /// 选择的商品和关键词
        /// </summary>
        private IList<Sp_pddCategory> _chooseList = new List<Sp_pddCategory>();

        public CyvoRix.RankingSearch.IPresenter.IOrderListPresenter OrderListPresenter
        {
            get;
            set;
        }

        public OrderListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示排名记录
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadHistory();
        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            // A null result leaves the earlier selection and the grid as they were.
            IList<Sp_pddCategory> list = OrderListPresenter.ShowPresenter_OrderList();
            if (list != null)
            {
                _chooseList = list;
                ShowRanking(list);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Queries the stored selection from btnChoose, not the rows checked in the grid.
            if (_chooseList.Count == 0)
            {
                XtraMessageBox.Show("请先选择商品并填写关键词！");
                return;
            }
            ShowRanking(SearchRanking(_chooseList));
        }

        /// <summary>
        /// 重新查询勾选的排名记录
        /// </summary>
        private void btnReSearch_Click(object sender, EventArgs e)
        {
            IList<Sp_pddCategory> list = GetCheckedRows();
            if (list.Count == 0)
            {
                XtraMessageBox.Show("请先勾选要刷新排名的记录！");
                return;
            }
            ShowRanking(SearchRanking(list));
        }

        /// <summary>
        /// 按店铺查询商品在各关键词下的排名，并把关键词记入商品的关键词列表
        /// </summary>
        private IList<Sp_pddCategory> SearchRanking(IList<Sp_pddCategory> list)
        {
            List<Sp_pddCategory> resultList = new List<Sp_pddCategory>();
            // One presenter call per shop: entries for shops 5, 5 and 7 give two calls, the first
            // carrying two items.
            foreach (var shopGroup in list.GroupBy(c => c.shopId))
            {
                // Each entry becomes {"id":"<productId>","key":"<ranking>"}, and ranking holds the
                // keyword text shown in the keyword column. Only the keyword is escaped, so quotes
                // in it cannot break the JSON. Product 123 with keyword dress gives
                // {"items":[{"id":"123","key":"dress"}]}.
                string items = string.Join(",", shopGroup.Select(c => "{\"id\":\"" + c.productId + "\",\"key\":\"" + HttpUtility.JavaScriptStringEncode(c.ranking) + "\"}").ToArray());
                // The "as" cast turns any result that is not an IList<Sp_pddCategory>, null
                // included, into null, and that shop then adds nothing.
                IList<Sp_pddCategory> result = ExcuteUseProgessBar.Excute("查询关键词排名", new ExcuteDelegate(OrderListPresenter.ReflushItemsByShopId), shopGroup.Key, "{\"items\":[" + items + "]}") as IList<Sp_pddCategory>;
                if (result != null)
                {
                    resultList.AddRange(result);
                }
            }
            // Runs after every shop is queried and only for returned records, so a shop that gave
            // nothing gets no keyword upload.
            foreach (Sp_pddCategory item in resultList)
            {
                OrderListPresenter.UploadGoodsCategoryItem(DataConvert.ToString(item.productId), item.ranking);
            }
            return resultList;
        }

        /// <summary>
        /// 把勾选记录的关键词从商品的关键词列表中去掉，并删除它的排名记录
        /// </summary>
        private void btnDelKeyWord_Click(object sender, EventArgs e)
        {
            IList<Sp_pddCategory> list = GetCheckedRows();
            if (list.Count == 0)
            {
                XtraMessageBox.Show("请先勾选要移除关键词的记录！");
                return;
            }
            // For each checked row the delete call comes before the upload call, and the list is
            // reloaded only after all rows are handled.
            foreach (Sp_pddCategory item in list)
            {
                OrderListPresenter.DeleteGoodsCategoryItem(DataConvert.ToString(item.productId), item.ranking);
                OrderListPresenter.UploadGoodsCategoryItemJian(DataConvert.ToString(item.productId), item.ranking);
            }
            LoadHistory();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Rows whose Id is not positive are dropped; if only such rows are checked, the same
            // message appears as when none is checked.
            IList<Sp_pddCategory> list = GetCheckedRows().Where(c => c.Id > 0).ToList();
            if (list.Count == 0)
            {
                XtraMessageBox.Show("请先勾选要删除的排名记录！");
                return;
            }
            foreach (Sp_pddCategory item in list)
            {
                OrderListPresenter.DeleteGoodsCategoryById(item.Id);
            }
            LoadHistory();
        }

        private void btnHistory_Click(object sender, EventArgs e)
        {
            // Starts again from page 1 so a new filter does not open on a page past its end.
            _pageNum = 1;
            LoadHistory();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (_pageNum > 1)
            {
                _pageNum--;
                LoadHistory();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_pageNum < _pageCount)
            {
                _pageNum++;
                LoadHistory();
            }
        }

        /// <summary>
        /// 按商品ID或关键词（多个用逗号隔开）分页显示排名记录
        /// </summary>
        private void LoadHistory()
        {
            string filter = txtFilter.Text.Trim();
            int count;
            // The return value is the page count; the total record count comes back through count.
            // Both calls pass the same "like" mode and filter.
            _pageCount = OrderListPresenter.GetTotalPageCount("like", filter, PageSize, out count);
            // Pulls the page back after records shrink: on page 3 when the count drops to 2 pages,
            // page 2 is shown; with 0 pages the page stays 1.
            if (_pageNum > _pageCount)
            {
                _pageNum = Math.Max(_pageCount, 1);
            }
            ShowRanking(OrderListPresenter.GetGoodsCategoryHistory("like", filter, _pageNum, PageSize));
            // With no records this reads 第1/1页，共0条.
            lblPage.Text = "第" + _pageNum + "/" + Math.Max(_pageCount, 1) + "页，共" + count + "条";
        }

        private IList<Sp_pddCategory> GetCheckedRows()
        {
            IList<Sp_pddCategory> list = new List<Sp_pddCategory>();
            foreach (DataGridViewRow row in dgvRanking.Rows)
            {
                // Column 0 is the checkbox column added first in InitializeComponent.
                if (DataConvert.ToBoolean(row.Cells[0].Value))
                {
                    // The Tag was set by ShowRanking, so this returns the same entity objects that
                    // were shown.
                    list.Add(row.Tag as Sp_pddCategory);
                }
            }
            return list;
        }

        private void ShowRanking(IList<Sp_pddCategory> list)
        {
            // Cleared before the null check, so a null list leaves an empty grid.
            dgvRanking.Rows.Clear();
            if (list == null)
            {
                return;
            }
            foreach (Sp_pddCategory item in list)
            {
                // outprice：上次排名减本次排名，正数为排名上升
                int index = dgvRanking.Rows.Add(false, item.productId, item.productName, item.ranking, item.rankingSort,
                    item.outprice, item.price, item.groupprice, item.sales);
                // Keeps the entity on the row for GetCheckedRows.
                dgvRanking.Rows[index].Tag = item;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.btnChoose = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelKeyWord = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.lblFilter = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.btnHistory = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrev = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.lblPage = new System.Windows.Forms.Label();
            this.dgvRanking = new System.Windows.Forms.DataGridView();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRanking)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btnChoose);
            this.panelTop.Controls.Add(this.btnSearch);
            this.panelTop.Controls.Add(this.btnReSearch);
            this.panelTop.Controls.Add(this.btnDelKeyWord);
            this.panelTop.Controls.Add(this.btnDelete);
            this.panelTop.Controls.Add(this.lblFilter);
            this.panelTop.Controls.Add(this.txtFilter);
            this.panelTop.Controls.Add(this.btnHistory);
            this.panelTop.Controls.Add(this.btnPrev);
            this.panelTop.Controls.Add(this.btnNext);
            this.panelTop.Controls.Add(this.lblPage);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(965, 70);
            // 
            // btnChoose
            // 
            this.btnChoose.Location = new System.Drawing.Point(10, 7);
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new System.Drawing.Size(120, 23);
            this.btnChoose.TabIndex = 0;
            this.btnChoose.Text = "选择商品和关键词";
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(140, 7);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 23);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "查询排名";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnReSearch
            // 
            this.btnReSearch.Location = new System.Drawing.Point(230, 7);
            this.btnReSearch.Name = "btnReSearch";
            this.btnReSearch.Size = new System.Drawing.Size(100, 23);
            this.btnReSearch.TabIndex = 2;
            this.btnReSearch.Text = "刷新勾选排名";
            this.btnReSearch.Click += new System.EventHandler(this.btnReSearch_Click);
            // 
            // btnDelKeyWord
            // 
            this.btnDelKeyWord.Location = new System.Drawing.Point(340, 7);
            this.btnDelKeyWord.Name = "btnDelKeyWord";
            this.btnDelKeyWord.Size = new System.Drawing.Size(90, 23);
            this.btnDelKeyWord.TabIndex = 3;
            this.btnDelKeyWord.Text = "移除关键词";
            this.btnDelKeyWord.Click += new System.EventHandler(this.btnDelKeyWord_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(440, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除排名记录";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(10, 44);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Text = "商品ID或关键词（多个用逗号隔开）：";
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(220, 40);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(200, 21);
            this.txtFilter.TabIndex = 5;
            // 
            // btnHistory
            // 
            this.btnHistory.Location = new System.Drawing.Point(430, 39);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(80, 23);
            this.btnHistory.TabIndex = 6;
            this.btnHistory.Text = "查询记录";
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(540, 39);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(60, 23);
            this.btnPrev.TabIndex = 7;
            this.btnPrev.Text = "上一页";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(610, 39);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(60, 23);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = "下一页";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(680, 44);
            this.lblPage.Name = "lblPage";
            // 
            // dgvRanking
            // 
            this.dgvRanking.AllowUserToAddRows = false;
            this.dgvRanking.AllowUserToDeleteRows = false;
            this.dgvRanking.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "选择", Width = 40 });
            this.dgvRanking.Columns.Add("colProductId", "商品ID");
            this.dgvRanking.Columns.Add("colProductName", "商品名称");
            this.dgvRanking.Columns.Add("colKeyWord", "关键词");
            this.dgvRanking.Columns.Add("colRanking", "排名");
            this.dgvRanking.Columns.Add("colChange", "排名变化");
            this.dgvRanking.Columns.Add("colPrice", "单买价");
            this.dgvRanking.Columns.Add("colGroupPrice", "拼单价");
            this.dgvRanking.Columns.Add("colSales", "销量");
            this.dgvRanking.Columns[2].Width = 260;
            this.dgvRanking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRanking.Name = "dgvRanking";
            this.dgvRanking.RowHeadersVisible = false;
            this.dgvRanking.TabIndex = 9;
            // 
            // OrderListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvRanking);
            this.Controls.Add(this.panelTop);
            this.Name = "OrderListView";
            this.Size = new System.Drawing.Size(965, 583);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRanking)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
