/*
 * Shows one shop's goods in a grid with a checkbox on each row and drives downloads, searches and
 * batch actions through the injected IOrderListPresenter. Filters come from Bean items in combo
 * boxes, whose string values are converted to ints, and a positive shop id is required for
 * download and search. Batch actions collect checked rows with GetCheckedItems, which reads the
 * item that ShowItems stored in each row's Tag. On-sale, off-sale and delete run under
 * ExcuteUseProgessBar, and their failure dictionary goes to ShowResult, which reports the outcome
 * and re-runs the current search.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using CyvoRix.SPGL.DbEntity;

namespace CyvoRix.SPGL.View
{
    /// <summary>
    /// 拼多多商品管理：下载店铺商品，按状态、名称、标题修改状态筛选，批量上架、下架、删除，修改并上传商品标题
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
        private Label lblEditStatus;
        private ComboBox cmbEditStatus;
        private Label lblGoodsName;
        private TextBox txtGoodsName;
        private CheckBox ckbSameName;
        private SimpleButton btnSearch;
        private SimpleButton btnOnSale;
        private SimpleButton btnOffSale;
        private SimpleButton btnDelGoods;
        private SimpleButton btnEditName;
        private SimpleButton btnUploadName;
        private DataGridView dgvItems;

        /// <summary>
        /// Every handler calls this without a null check, so it must be assigned before any button
        /// is used.
        /// </summary>
        public CyvoRix.SPGL.IPresenter.IOrderListPresenter OrderListPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// Status codes are -1 all, 1 on sale, 0 off sale and 2 deleted; edit codes are -1 all, 1
        /// edited and 0 not edited. Selecting index 0 here ensures btnSearch_Click finds a Bean in
        /// both DropDownList combos.
        /// </summary>
        public OrderListView()
        {
            InitializeComponent();
            cmbStatus.Items.Add(new Bean("全部", "-1"));
            cmbStatus.Items.Add(new Bean("在售", "1"));
            cmbStatus.Items.Add(new Bean("已下架", "0"));
            cmbStatus.Items.Add(new Bean("已删除", "2"));
            cmbStatus.SelectedIndex = 0;
            cmbEditStatus.Items.Add(new Bean("全部", "-1"));
            cmbEditStatus.Items.Add(new Bean("已修改", "1"));
            cmbEditStatus.Items.Add(new Bean("未修改", "0"));
            cmbEditStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// 显示本地数据库中的拼多多店铺
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each shop returned for the given system id list becomes a Bean whose text is its
            // name and whose value is its id as a string.
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            cmbShop.Items.Clear();
            foreach (Sys_shop shop in shopList)
            {
                cmbShop.Items.Add(new Bean(shop.Name, DataConvert.ToString(shop.Id)));
            }
            if (cmbShop.Items.Count > 0)
            {
                cmbShop.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns 0 when no shop is selected, and the handlers treat any value of 0 or less as no
        /// shop chosen.
        /// </summary>
        private int ShopId
        {
            get
            {
                Bean shop = cmbShop.SelectedItem as Bean;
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
            // Excute runs ReflushItemsByShopId with the shop id and returns an object; any result
            // that is not an item list becomes null in the cast, and the grid is left empty.
            object result = ExcuteUseProgessBar.Excute("下载店铺商品", new ExcuteDelegate(OrderListPresenter.ReflushItemsByShopId), ShopId);
            ShowItems(result as IList<Sp_pddItem>);
        }

        private void btnDownloadSet_Click(object sender, EventArgs e)
        {
            using (DownloadSetView view = new DownloadSetView())
            {
                // The dialog's result is not checked, so saving settings does not reload the grid.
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
            Bean editStatus = cmbEditStatus.SelectedItem as Bean;
            // The name text is trimmed, so an empty or blank box is passed as an empty string.
            ShowItems(OrderListPresenter.GetItemsByInfo(ShopId, DataConvert.ToInt(status.Value), txtGoodsName.Text.Trim(), ckbSameName.Checked, DataConvert.ToInt(editStatus.Value)));
        }

        private void btnOnSale_Click(object sender, EventArgs e)
        {
            IList<Sp_pddItem> list = GetCheckedItems("上架");
            if (list.Count > 0)
            {
                ShowResult("上架", list.Count, ExcuteUseProgessBar.Excute("上架商品", new ExcuteDelegate(OrderListPresenter.OnSale), list));
            }
        }

        private void btnOffSale_Click(object sender, EventArgs e)
        {
            IList<Sp_pddItem> list = GetCheckedItems("下架");
            if (list.Count > 0)
            {
                ShowResult("下架", list.Count, ExcuteUseProgessBar.Excute("下架商品", new ExcuteDelegate(OrderListPresenter.OffSale), list));
            }
        }

        private void btnDelGoods_Click(object sender, EventArgs e)
        {
            IList<Sp_pddItem> list = GetCheckedItems("删除");
            if (list.Count > 0)
            {
                // Deletion also needs the shop's UserId as text, which is passed twice as mall_id
                // along with the shop name.
                Sys_shop shop = ToolServer.ShopData.GetShopById(ShopId);
                string mall_id = DataConvert.ToString(shop.UserId);
                ShowResult("删除", list.Count, ExcuteUseProgessBar.Excute("删除商品", new ExcuteDelegate(OrderListPresenter.DelGoods), list, mall_id, shop.Name, mall_id));
            }
        }

        /// <summary>
        /// 批量修改勾选商品的标题（只改本地，标记为已修改）
        /// </summary>
        private void btnEditName_Click(object sender, EventArgs e)
        {
            IList<Sp_pddItem> list = GetCheckedItems("修改标题");
            if (list.Count > 0)
            {
                using (EditItemNameView view = new EditItemNameView())
                {
                    view.Presenter = OrderListPresenter;
                    view.showView(list);
                    // The current search is re-run only when the edit dialog reports NeedReflush,
                    // which brings the updated titles into the grid.
                    if (view.NeedReflush)
                    {
                        btnSearch_Click(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 把勾选商品的标题上传到店铺
        /// </summary>
        private void btnUploadName_Click(object sender, EventArgs e)
        {
            IList<Sp_pddItem> list = GetCheckedItems("上传标题");
            if (list.Count > 0)
            {
                // A copy of the checked list is passed, and the call runs directly in the click
                // handler without a progress bar.
                ShowResult("上传标题", list.Count, OrderListPresenter.EditGoodNames(new List<Sp_pddItem>(list)));
            }
        }

        /// <summary>
        /// 提示批量处理的结果（失败的商品及原因），并刷新列表
        /// </summary>
        private void ShowResult(string taskName, int count, object result)
        {
            // A result that is not a Dictionary<string,string>, including null, produces no
            // message and no refresh. The success count is count minus failures, e.g. 10 checked
            // with 2 failures gives 8.
            Dictionary<string, string> failDic = result as Dictionary<string, string>;
            if (failDic == null)
            {
                return;
            }
            string msg = taskName + "成功" + (count - failDic.Count) + "个商品";
            foreach (KeyValuePair<string, string> fail in failDic)
            {
                msg += Environment.NewLine + "商品" + fail.Key + taskName + "失败：" + fail.Value;
            }
            XtraMessageBox.Show(msg);
            // Re-running the search with the current filters shows the new statuses instead of the
            // last downloaded list.
            btnSearch_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// 勾选的商品；没有勾选时提示
        /// </summary>
        private IList<Sp_pddItem> GetCheckedItems(string taskName)
        {
            IList<Sp_pddItem> list = new List<Sp_pddItem>();
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                // Column 0 is the checkbox column, and DataConvert.ToBoolean turns its cell value
                // into the checked state.
                if (DataConvert.ToBoolean(row.Cells[0].Value))
                {
                    list.Add(row.Tag as Sp_pddItem);
                }
            }
            if (list.Count == 0)
            {
                XtraMessageBox.Show("请先勾选要" + taskName + "的商品！");
            }
            // An empty list is still returned after the prompt, and every caller skips its work
            // when Count is 0.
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
                // Is_onsale 1 shows as on sale, 2 as deleted, and any other value as off sale,
                // e.g. 0 or 3.
                string status = item.Is_onsale == 1 ? "在售" : item.Is_onsale == 2 ? "已删除" : "已下架";
                // The cell order must match the columns built in InitializeComponent: checkbox,
                // id, name, status, edit status, team price range and single price range, with the
                // checkbox starting unchecked.
                int index = dgvItems.Rows.Add(false, item.commitId, item.Goods_name, status, item.editStatus == 1 ? "已修改" : "未修改",
                    item.minTeamPrice + "-" + item.maxTeamPrice, item.minSinglePrice + "-" + item.maxSinglePrice);
                // The Tag keeps the entity so GetCheckedItems can return it without reading the
                // cells back.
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

        /// <summary>
        /// dgvItems is added before panelTop, and since docking is laid out in reverse z-order, the
        /// Top-docked panel takes its strip first and the Fill grid takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblShop = new System.Windows.Forms.Label();
            this.cmbShop = new System.Windows.Forms.ComboBox();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownloadSet = new DevExpress.XtraEditors.SimpleButton();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.lblEditStatus = new System.Windows.Forms.Label();
            this.cmbEditStatus = new System.Windows.Forms.ComboBox();
            this.lblGoodsName = new System.Windows.Forms.Label();
            this.txtGoodsName = new System.Windows.Forms.TextBox();
            this.ckbSameName = new System.Windows.Forms.CheckBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnOnSale = new DevExpress.XtraEditors.SimpleButton();
            this.btnOffSale = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelGoods = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditName = new DevExpress.XtraEditors.SimpleButton();
            this.btnUploadName = new DevExpress.XtraEditors.SimpleButton();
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
            this.panelTop.Controls.Add(this.lblEditStatus);
            this.panelTop.Controls.Add(this.cmbEditStatus);
            this.panelTop.Controls.Add(this.lblGoodsName);
            this.panelTop.Controls.Add(this.txtGoodsName);
            this.panelTop.Controls.Add(this.ckbSameName);
            this.panelTop.Controls.Add(this.btnSearch);
            this.panelTop.Controls.Add(this.btnOnSale);
            this.panelTop.Controls.Add(this.btnOffSale);
            this.panelTop.Controls.Add(this.btnDelGoods);
            this.panelTop.Controls.Add(this.btnEditName);
            this.panelTop.Controls.Add(this.btnUploadName);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(965, 102);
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
            // lblEditStatus
            // 
            this.lblEditStatus.AutoSize = true;
            this.lblEditStatus.Location = new System.Drawing.Point(145, 44);
            this.lblEditStatus.Name = "lblEditStatus";
            this.lblEditStatus.Text = "标题：";
            // 
            // cmbEditStatus
            // 
            this.cmbEditStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEditStatus.Location = new System.Drawing.Point(190, 40);
            this.cmbEditStatus.Name = "cmbEditStatus";
            this.cmbEditStatus.Size = new System.Drawing.Size(80, 20);
            this.cmbEditStatus.TabIndex = 4;
            // 
            // lblGoodsName
            // 
            this.lblGoodsName.AutoSize = true;
            this.lblGoodsName.Location = new System.Drawing.Point(280, 44);
            this.lblGoodsName.Name = "lblGoodsName";
            this.lblGoodsName.Text = "商品名称：";
            // 
            // txtGoodsName
            // 
            this.txtGoodsName.Location = new System.Drawing.Point(350, 40);
            this.txtGoodsName.Name = "txtGoodsName";
            this.txtGoodsName.Size = new System.Drawing.Size(160, 21);
            this.txtGoodsName.TabIndex = 5;
            // 
            // ckbSameName
            // 
            this.ckbSameName.AutoSize = true;
            this.ckbSameName.Location = new System.Drawing.Point(520, 42);
            this.ckbSameName.Name = "ckbSameName";
            this.ckbSameName.TabIndex = 6;
            this.ckbSameName.Text = "只看重名商品";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(625, 39);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(60, 23);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnOnSale
            // 
            this.btnOnSale.Location = new System.Drawing.Point(10, 71);
            this.btnOnSale.Name = "btnOnSale";
            this.btnOnSale.Size = new System.Drawing.Size(70, 23);
            this.btnOnSale.TabIndex = 8;
            this.btnOnSale.Text = "批量上架";
            this.btnOnSale.Click += new System.EventHandler(this.btnOnSale_Click);
            // 
            // btnOffSale
            // 
            this.btnOffSale.Location = new System.Drawing.Point(90, 71);
            this.btnOffSale.Name = "btnOffSale";
            this.btnOffSale.Size = new System.Drawing.Size(70, 23);
            this.btnOffSale.TabIndex = 9;
            this.btnOffSale.Text = "批量下架";
            this.btnOffSale.Click += new System.EventHandler(this.btnOffSale_Click);
            // 
            // btnDelGoods
            // 
            this.btnDelGoods.Location = new System.Drawing.Point(170, 71);
            this.btnDelGoods.Name = "btnDelGoods";
            this.btnDelGoods.Size = new System.Drawing.Size(70, 23);
            this.btnDelGoods.TabIndex = 10;
            this.btnDelGoods.Text = "批量删除";
            this.btnDelGoods.Click += new System.EventHandler(this.btnDelGoods_Click);
            // 
            // btnEditName
            // 
            this.btnEditName.Location = new System.Drawing.Point(250, 71);
            this.btnEditName.Name = "btnEditName";
            this.btnEditName.Size = new System.Drawing.Size(90, 23);
            this.btnEditName.TabIndex = 11;
            this.btnEditName.Text = "优化商品标题";
            this.btnEditName.Click += new System.EventHandler(this.btnEditName_Click);
            // 
            // btnUploadName
            // 
            this.btnUploadName.Location = new System.Drawing.Point(350, 71);
            this.btnUploadName.Name = "btnUploadName";
            this.btnUploadName.Size = new System.Drawing.Size(90, 23);
            this.btnUploadName.TabIndex = 12;
            this.btnUploadName.Text = "上传商品标题";
            this.btnUploadName.Click += new System.EventHandler(this.btnUploadName_Click);
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "选择", Width = 40 });
            this.dgvItems.Columns.Add("colCommitId", "商品ID");
            this.dgvItems.Columns.Add("colGoodsName", "商品名称");
            this.dgvItems.Columns.Add("colStatus", "状态");
            this.dgvItems.Columns.Add("colEditStatus", "标题");
            this.dgvItems.Columns.Add("colTeamPrice", "拼单价");
            this.dgvItems.Columns.Add("colSinglePrice", "单买价");
            this.dgvItems.Columns[2].Width = 360;
            this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.TabIndex = 13;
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
