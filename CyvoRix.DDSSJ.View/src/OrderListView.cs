/*
 * Lists a shop's goods in a grid where the user can download, filter and then put checked goods on
 * sale, take them off sale or delete them, each through OrderListPresenter, which must be assigned
 * before these buttons are used. OnLoad fills the shop box. ShowItems stores each entity in its
 * row's Tag, and GetCheckedItems reads those back for the batch actions. ShowResult reports
 * failures and then re-runs the search to refresh the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using CyvoRix.DDSSJ.DbEntity;

namespace CyvoRix.DDSSJ.View
{
    /// <summary>
    /// 拼多多商品上下架：下载店铺商品，按状态、名称筛选，批量上架、下架、删除
    /// </summary>
    public class OrderListView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private Label lblShop;
        private ComboBox cmbShop;
        private SimpleButton btnDownload;
        private SimpleButton btnDownloadSet;
        private Label lblStatus;
        private ComboBox cmbStatus;
        private Label lblGoodsName;
        private TextBox txtGoodsName;
        private CheckBox ckbSameName;
        private SimpleButton btnSearch;
        private SimpleButton btnOnSale;
        private SimpleButton btnOffSale;
        private SimpleButton btnDelGoods;
        private DataGridView dgvItems;

        public CyvoRix.DDSSJ.IPresenter.IOrderListPresenter OrderListPresenter
        {
            get;
            set;
        }

        public OrderListView()
        {
            InitializeComponent();
            // Each option carries its status code as text, which btnSearch_Click turns into an int
            // for the presenter; "-1" is the 全部 (all) choice.
            cmbStatus.Items.Add(new Bean("全部", "-1"));
            cmbStatus.Items.Add(new Bean("在售", "1"));
            cmbStatus.Items.Add(new Bean("已下架", "0"));
            cmbStatus.Items.Add(new Bean("已删除", "2"));
            cmbStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// 显示本地数据库中的拼多多店铺
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only shops returned for system id 26 are listed, each keeping its Id as text in the
            // item's Value.
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            cmbShop.Items.Clear();
            foreach (Sys_shop shop in shopList)
            {
                cmbShop.Items.Add(new Bean(shop.Name, DataConvert.ToString(shop.Id)));
            }
            // With no shops nothing is selected, so ShopId stays 0 and download and search stop at
            // the prompt.
            if (cmbShop.Items.Count > 0)
            {
                cmbShop.SelectedIndex = 0;
            }
        }

        private int ShopId
        {
            get
            {
                Bean shop = cmbShop.SelectedItem as Bean;
                // No selection gives 0, which callers treat as no shop; otherwise the Value text
                // set in OnLoad is turned back into the id.
                return shop == null ? 0 : DataConvert.ToInt(shop.Value);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (ShopId <= 0)
            {
                XtraMessageBox.Show("请先选择店铺！");
                return;
            }
            // The presenter's refresh runs under the progress-bar helper with ShopId as its
            // argument; a result that is not an IList<Sp_pddItem> becomes null and ShowItems only
            // clears the grid.
            object result = ExcuteUseProgessBar.Excute("下载店铺商品", new ExcuteDelegate(OrderListPresenter.ReflushItemsByShopId), ShopId);
            ShowItems(result as IList<Sp_pddItem>);
        }

        private void btnDownloadSet_Click(object sender, EventArgs e)
        {
            using (DownloadSetView view = new DownloadSetView())
            {
                view.ShowDialog();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (ShopId <= 0)
            {
                XtraMessageBox.Show("请先选择店铺！");
                return;
            }
            Bean status = cmbStatus.SelectedItem as Bean;
            // The constructor always selects a status; choosing 已下架, for example, sends 0 along
            // with the trimmed name text and the same-name check box.
            ShowItems(OrderListPresenter.GetItemsByInfo(ShopId, DataConvert.ToInt(status.Value), txtGoodsName.Text.Trim(), ckbSameName.Checked));
        }

        private void btnOnSale_Click(object sender, EventArgs e)
        {
            IList<Sp_pddItem> list = GetCheckedItems();
            if (list.Count == 0)
            {
                XtraMessageBox.Show("请先勾选要上架的商品！");
                return;
            }
            ShowResult("上架", list.Count, OrderListPresenter.OnSale(list));
        }

        private void btnOffSale_Click(object sender, EventArgs e)
        {
            IList<Sp_pddItem> list = GetCheckedItems();
            if (list.Count == 0)
            {
                XtraMessageBox.Show("请先勾选要下架的商品！");
                return;
            }
            ShowResult("下架", list.Count, OrderListPresenter.OffSale(list));
        }

        private void btnDelGoods_Click(object sender, EventArgs e)
        {
            IList<Sp_pddItem> list = GetCheckedItems();
            if (list.Count == 0)
            {
                XtraMessageBox.Show("请先勾选要删除的商品！");
                return;
            }
            // Delete also needs the shop record, whose UserId as text and Name go to the presenter
            // with the checked items.
            Sys_shop shop = ToolServer.ShopData.GetShopById(ShopId);
            string mall_id = DataConvert.ToString(shop.UserId);
            ShowResult("删除", list.Count, OrderListPresenter.DelGoods(list, mall_id, shop.Name, mall_id));
        }

        /// <summary>
        /// 提示批量处理的结果（失败的商品及原因），并刷新列表
        /// </summary>
        private void ShowResult(string taskName, int count, object result)
        {
            Dictionary<string, string> failDic = result as Dictionary<string, string>;
            // count is the number of checked items; with 5 checked and 2 entries in failDic the
            // text starts 删除成功3个商品, then one line per failure.
            string msg = taskName + "成功" + (count - failDic.Count) + "个商品";
            foreach (KeyValuePair<string, string> fail in failDic)
            {
                msg += Environment.NewLine + "商品" + fail.Key + taskName + "失败：" + fail.Value;
            }
            XtraMessageBox.Show(msg);
            // Refreshes the grid with the current filters, passing again through the search
            // button's shop check.
            btnSearch_Click(this, EventArgs.Empty);
        }

        private IList<Sp_pddItem> GetCheckedItems()
        {
            IList<Sp_pddItem> list = new List<Sp_pddItem>();
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells[0].Value))
                {
                    list.Add(row.Tag as Sp_pddItem);
                }
            }
            return list;
        }

        private void ShowItems(IList<Sp_pddItem> itemList)
        {
            dgvItems.Rows.Clear();
            if (itemList == null)
            {
                return;
            }
            foreach (Sp_pddItem item in itemList)
            {
                // 1 shows 在售, 2 shows 已删除, and any other value, 0 included, shows 已下架.
                string status = item.Is_onsale == 1 ? "在售" : item.Is_onsale == 2 ? "已删除" : "已下架";
                // Values must follow the column order in InitializeComponent; the leading false
                // leaves the row unchecked, prices show as a min-max range such as 9.9-12.9, and a
                // creatTime of DateTime.MinValue shows blank.
                int index = dgvItems.Rows.Add(false, item.commitId, item.Goods_name, status, item.minTeamPrice + "-" + item.maxTeamPrice,
                    item.minSinglePrice + "-" + item.maxSinglePrice, item.Sales, item.goodsPv, item.goodsUv, item.payOrdCnt, item.goodsVcr,
                    item.creatTime == DateTime.MinValue ? "" : item.creatTime.ToString("yyyy-MM-dd HH:mm"));
                dgvItems.Rows[index].Tag = item;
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
            this.lblShop = new System.Windows.Forms.Label();
            this.cmbShop = new System.Windows.Forms.ComboBox();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownloadSet = new DevExpress.XtraEditors.SimpleButton();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.lblGoodsName = new System.Windows.Forms.Label();
            this.txtGoodsName = new System.Windows.Forms.TextBox();
            this.ckbSameName = new System.Windows.Forms.CheckBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnOnSale = new DevExpress.XtraEditors.SimpleButton();
            this.btnOffSale = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelGoods = new DevExpress.XtraEditors.SimpleButton();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblShop);
            this.panelTop.Controls.Add(this.cmbShop);
            this.panelTop.Controls.Add(this.btnDownload);
            this.panelTop.Controls.Add(this.btnDownloadSet);
            this.panelTop.Controls.Add(this.lblStatus);
            this.panelTop.Controls.Add(this.cmbStatus);
            this.panelTop.Controls.Add(this.lblGoodsName);
            this.panelTop.Controls.Add(this.txtGoodsName);
            this.panelTop.Controls.Add(this.ckbSameName);
            this.panelTop.Controls.Add(this.btnSearch);
            this.panelTop.Controls.Add(this.btnOnSale);
            this.panelTop.Controls.Add(this.btnOffSale);
            this.panelTop.Controls.Add(this.btnDelGoods);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(965, 70);
            // 
            // lblShop
            // 
            this.lblShop.AutoSize = true;
            this.lblShop.Location = new System.Drawing.Point(10, 12);
            this.lblShop.Name = "lblShop";
            this.lblShop.Text = "店铺：";
            // 
            // cmbShop
            // 
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.Location = new System.Drawing.Point(55, 8);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(160, 20);
            this.cmbShop.TabIndex = 0;
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(225, 7);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(80, 23);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "下载商品";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnDownloadSet
            // 
            this.btnDownloadSet.Location = new System.Drawing.Point(315, 7);
            this.btnDownloadSet.Name = "btnDownloadSet";
            this.btnDownloadSet.Size = new System.Drawing.Size(80, 23);
            this.btnDownloadSet.TabIndex = 2;
            this.btnDownloadSet.Text = "下载设置";
            this.btnDownloadSet.Click += new System.EventHandler(this.btnDownloadSet_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(10, 44);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "状态：";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Location = new System.Drawing.Point(55, 40);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(80, 20);
            this.cmbStatus.TabIndex = 3;
            // 
            // lblGoodsName
            // 
            this.lblGoodsName.AutoSize = true;
            this.lblGoodsName.Location = new System.Drawing.Point(145, 44);
            this.lblGoodsName.Name = "lblGoodsName";
            this.lblGoodsName.Text = "商品名称：";
            // 
            // txtGoodsName
            // 
            this.txtGoodsName.Location = new System.Drawing.Point(215, 40);
            this.txtGoodsName.Name = "txtGoodsName";
            this.txtGoodsName.Size = new System.Drawing.Size(160, 21);
            this.txtGoodsName.TabIndex = 4;
            // 
            // ckbSameName
            // 
            this.ckbSameName.AutoSize = true;
            this.ckbSameName.Location = new System.Drawing.Point(385, 42);
            this.ckbSameName.Name = "ckbSameName";
            this.ckbSameName.TabIndex = 5;
            this.ckbSameName.Text = "只看重名商品";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(490, 39);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(60, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnOnSale
            // 
            this.btnOnSale.Location = new System.Drawing.Point(580, 39);
            this.btnOnSale.Name = "btnOnSale";
            this.btnOnSale.Size = new System.Drawing.Size(70, 23);
            this.btnOnSale.TabIndex = 7;
            this.btnOnSale.Text = "批量上架";
            this.btnOnSale.Click += new System.EventHandler(this.btnOnSale_Click);
            // 
            // btnOffSale
            // 
            this.btnOffSale.Location = new System.Drawing.Point(660, 39);
            this.btnOffSale.Name = "btnOffSale";
            this.btnOffSale.Size = new System.Drawing.Size(70, 23);
            this.btnOffSale.TabIndex = 8;
            this.btnOffSale.Text = "批量下架";
            this.btnOffSale.Click += new System.EventHandler(this.btnOffSale_Click);
            // 
            // btnDelGoods
            // 
            this.btnDelGoods.Location = new System.Drawing.Point(740, 39);
            this.btnDelGoods.Name = "btnDelGoods";
            this.btnDelGoods.Size = new System.Drawing.Size(70, 23);
            this.btnDelGoods.TabIndex = 9;
            this.btnDelGoods.Text = "批量删除";
            this.btnDelGoods.Click += new System.EventHandler(this.btnDelGoods_Click);
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "选择", Width = 40 });
            this.dgvItems.Columns.Add("colCommitId", "商品ID");
            this.dgvItems.Columns.Add("colGoodsName", "商品名称");
            this.dgvItems.Columns.Add("colStatus", "状态");
            this.dgvItems.Columns.Add("colTeamPrice", "拼单价");
            this.dgvItems.Columns.Add("colSinglePrice", "单买价");
            this.dgvItems.Columns.Add("colSales", "销量");
            this.dgvItems.Columns.Add("colGoodsPv", "浏览量");
            this.dgvItems.Columns.Add("colGoodsUv", "访客数");
            this.dgvItems.Columns.Add("colPayOrdCnt", "支付订单数");
            this.dgvItems.Columns.Add("colGoodsVcr", "转化率");
            this.dgvItems.Columns.Add("colCreatTime", "创建时间");
            this.dgvItems.Columns[2].Width = 260;
            this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.TabIndex = 10;
            // 
            // OrderListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.panelTop);
            this.Name = "OrderListView";
            this.Size = new System.Drawing.Size(965, 583);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
