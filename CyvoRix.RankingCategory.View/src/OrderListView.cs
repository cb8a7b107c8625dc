/*
 * Implements a WinForms control for category ranking lookup. Three cascading combo boxes select a
 * category path, and a search sends one paramsSearch to the presenter and shows the records it
 * returns. The grid also pages through saved query records, optionally filtered by a keyword. All
 * data goes through OrderListPresenter, which must be assigned before the control loads because
 * the Load handler uses it immediately. Paging state is kept in _pageNum, _pageCount and
 * _pageSize, and each history action adjusts _pageNum before reloading through LoadHistory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyvoRix.RankingCategory.DbEntity;
using CyvoRix.RankingCategory.IPresenter;
using DevExpress.XtraEditors;

namespace CyvoRix.RankingCategory.View
{
    /// <summary>
    /// 类目排名：选择三级类目，按商品ID或商品名称查询排名；查询历史的筛选、翻页和删除
    /// </summary>
    public partial class OrderListView : UserControl
    {
        /// <summary>
        /// Each history page holds 20 rows.
        /// </summary>
        private int _pageSize = 20;
        /// <summary>
        /// The current history page is counted from 1.
        /// </summary>
        private int _pageNum = 1;
        /// <summary>
        /// Stays 0 until the first LoadHistory call, which keeps the Next button inactive until
        /// then.
        /// </summary>
        private int _pageCount = 0;

        public OrderListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 排名列表Presenter
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        private void OrderListView_Load(object sender, EventArgs e)
        {
            // Level 1 is loaded with parent key 0. The selection change caused by binding then
            // fires cmbCategory_SelectedIndexChanged, which fills the lower levels.
            BindCategory(cmbCategory1, 0);
            LoadHistory();
        }

        /// <summary>
        /// 绑定类目，下级类目随之更新（三级类目本地没有时从平台获取）
        /// </summary>
        private void BindCategory(ComboBox cmb, int parentKey)
        {
            // DisplayMember is set before DataSource so that the items show their name property as
            // soon as they are bound.
            cmb.DisplayMember = "name";
            // The combo's name is passed so that the presenter can tell which category level is
            // being filled.
            cmb.DataSource = OrderListPresenter.AddCategoryByParentKey(cmb.Name, parentKey);
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only cmbCategory1 and cmbCategory2 are wired to this handler, so the next level is 2
            // or 3.
            ComboBox next = sender == cmbCategory1 ? cmbCategory2 : cmbCategory3;
            Sp_pddCategory category = ((ComboBox)sender).SelectedItem as Sp_pddCategory;
            if (category == null)
            {
                // With no selection, the next level is emptied instead of keeping stale child
                // categories.
                next.DataSource = null;
                return;
            }
            BindCategory(next, category.keys);
        }

        /// <summary>
        /// 查询排名
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string ranking = txtRanking.Text.Trim();
            if (string.IsNullOrEmpty(ranking))
            {
                XtraMessageBox.Show("请输入要查询的商品ID或商品名称！");
                return;
            }
            Sp_pddCategory category1 = cmbCategory1.SelectedItem as Sp_pddCategory;
            Sp_pddCategory category2 = cmbCategory2.SelectedItem as Sp_pddCategory;
            Sp_pddCategory category3 = cmbCategory3.SelectedItem as Sp_pddCategory;
            // Levels 1 and 2 are read without null checks because level 3 is filled only after a
            // level-2 item is chosen, which in turn needs a level-1 item.
            if (category3 == null)
            {
                XtraMessageBox.Show("请选择三级类目！");
                return;
            }
            paramsSearch ps = new paramsSearch();
            ps.Ranking = ranking;
            ps.categoryId1 = category1.keys;
            ps.categoryId2 = category2.keys;
            ps.categoryId3 = category3.keys;
            // Produces a path such as "A>B>C" from the three selected names.
            ps.categoryName = category1.name + ">" + category2.name + ">" + category3.name;
            // 1 means search by goods name; 0 means search by goods ID, which is the default
            // because rdoGoodsId starts checked.
            ps.searchType = rdoGoodsName.Checked ? 1 : 0;

            // The call runs on the UI thread, and the button stays disabled until it returns.
            btnSearch.Enabled = false;
            IList<Sp_pddQueryRecord> result = OrderListPresenter.GetCategoryByApi(new List<paramsSearch> { ps }) as IList<Sp_pddQueryRecord>;
            btnSearch.Enabled = true;
            ShowRecords(new List<Sp_pddQueryRecord>(result));
            lblPage.Text = "查询结果" + result.Count + "条";
        }

        /// <summary>
        /// 查询历史（按关键词筛选，多个关键词用逗号分隔）
        /// </summary>
        private void LoadHistory()
        {
            string keyWord = txtKeyWord.Text.Trim();
            int count;
            _pageCount = OrderListPresenter.GetTotalPageCount(string.Empty, keyWord, _pageSize, out count);
            IList<Sp_pddQueryRecord> list = string.IsNullOrEmpty(keyWord)
                ? OrderListPresenter.GetQueryRecordHistory(_pageNum, _pageSize)
                : OrderListPresenter.GetQueryRecordHistoryCondition(_pageNum, _pageSize, keyWord);
            ShowRecords(list);
            // The label reads, for example, "第2/5页，共93条" for page 2 of 5 with 93 records.
            lblPage.Text = "第" + _pageNum + "/" + _pageCount + "页，共" + count + "条";
        }

        private void ShowRecords(IList<Sp_pddQueryRecord> list)
        {
            dgvRecord.Rows.Clear();
            foreach (Sp_pddQueryRecord record in list)
            {
                int index = dgvRecord.Rows.Add(record.goods_id, record.goods_name, record.categoryName,
                    record.categorySort1 + record.categorySortTrend1, record.categorySort2 + record.categorySortTrend2,
                    record.categorySort3 + record.categorySortTrend3, record.price, record.normal_price, record.sales,
                    record.modifyTime.ToString("yyyy-MM-dd HH:mm"));
                // Storing the record in the row's Tag lets the Delete button read its id later.
                dgvRecord.Rows[index].Tag = record;
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Filtering restarts at page 1 so that a smaller result set is not opened past its
            // last page.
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
            // Moves forward only while pages remain according to the count from the last load.
            if (_pageNum < _pageCount)
            {
                _pageNum++;
                LoadHistory();
            }
        }

        /// <summary>
        /// 删除选中的历史记录
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or nothing is selected.
            if (dgvRecord.CurrentRow == null)
            {
                XtraMessageBox.Show("请选择要删除的记录！");
                return;
            }
            if (XtraMessageBox.Show("确定要删除选中的记录吗？", "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // Each row added by ShowRecords carries its record in Tag. The page is reloaded
            // afterwards without changing _pageNum.
            OrderListPresenter.DeleteQueryRecordById(((Sp_pddQueryRecord)dgvRecord.CurrentRow.Tag).id);
            LoadHistory();
        }
    }
}
