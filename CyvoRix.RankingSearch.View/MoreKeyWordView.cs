/*
 * A modal dialog for choosing products and keywords. Loading fills the shop list, and selecting a
 * shop triggers a search that fills the grid. Download replaces the grid with the presenter's
 * downloaded items. OK turns checked rows into returnList entries, one per keyword, and saves
 * changed keywords. MoreKeyPresenter must be set before the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using CyvoRix.RankingSearch.DbEntity;

namespace CyvoRix.RankingSearch.View
{
    /// <summary>
    /// 选择商品和关键词：下载店铺商品，按状态、名称筛选，勾选商品并填写它的关键词（多个用逗号隔开）
    /// </summary>
    public class MoreKeyWordView : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private Label lblShop;
        private ComboBox cmbShop;
        private SimpleButton btnDownload;
        private Label lblStatus;
        private ComboBox cmbStatus;
        private Label lblGoodsName;
        private TextBox txtGoodsName;
        private SimpleButton btnSearch;
        private DataGridView dgvItems;
        private Panel panelBottom;
        private Label lblTip;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public CyvoRix.RankingSearch.IPresenter.IMoreKeyWordPresenter MoreKeyPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// 选择的商品和关键词，每个关键词一条
        /// </summary>
        public IList<Sp_pddCategory> returnList = new List<Sp_pddCategory>();

        public MoreKeyWordView()
        {
            Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
            // Status values map to the filter passed to GetItemsByInfo: "-1" for all, "1" and "0"
            // for the two on-sale states. Index 0 is selected, so btnSearch_Click never sees a
            // null status.
            cmbStatus.Items.Add(new Bean("全部", "-1"));
            cmbStatus.Items.Add(new Bean("在售", "1"));
            cmbStatus.Items.Add(new Bean("已下架", "0"));
            cmbStatus.SelectedIndex = 0;
        }

        public DialogResult ShowView_MoreKeyWord()
        {
            return ShowDialog();
        }

        /// <summary>
        /// 显示本地数据库中的拼多多店铺
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Setting SelectedIndex to 0 below fires cmbShop_SelectedIndexChanged, so the grid is
            // filled as soon as the dialog loads.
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
        /// Gives 0 when no shop is selected, which btnDownload_Click rejects.
        /// </summary>
        private int ShopId
        {
            get
            {
                Bean shop = cmbShop.SelectedItem as Bean;
                return shop == null ? 0 : DataConvert.ToInt(shop.Value);
            }
        }

        /// <summary>
        /// Re-runs the search with the current status and name filters for the new shop.
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnSearch_Click(sender, e);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (ShopId <= 0)
            {
                XtraMessageBox.Show("请先选择店铺！");
                return;
            }
            // Runs the download behind a progress bar with ShopId as the argument. A result that
            // is not an item list becomes null, and ShowItems then only clears the grid.
            object result = ExcuteUseProgessBar.Excute("下载店铺商品", new ExcuteDelegate(MoreKeyPresenter.DownloadItemsByShopId), ShopId);
            ShowItems(result as IList<Sp_pddItem>);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Bean status = cmbStatus.SelectedItem as Bean;
            ShowItems(MoreKeyPresenter.GetItemsByInfo(ShopId, DataConvert.ToInt(status.Value), txtGoodsName.Text.Trim()));
        }

        /// <summary>
        /// 勾选的商品每个关键词一条返回，改过的关键词记入商品
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited, so the checkbox and keyword values read below
            // are current.
            dgvItems.EndEdit();
            IList<Sp_pddCategory> list = new List<Sp_pddCategory>();
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                if (!DataConvert.ToBoolean(row.Cells[0].Value))
                {
                    continue;
                }
                Sp_pddItem item = row.Tag as Sp_pddItem;
                string keyWords = DataConvert.ToString(row.Cells[4].Value).Trim();
                // One checked row with no keyword aborts the whole OK. Rows before it may already
                // have been saved through UpdateItem.
                if (string.IsNullOrEmpty(keyWords))
                {
                    XtraMessageBox.Show("请填写商品【" + item.Goods_name + "】的关键词！");
                    return;
                }
                // Saves the keyword text only when it differs from the stored Ranking.
                if (keyWords != item.Ranking)
                {
                    item.Ranking = keyWords;
                    MoreKeyPresenter.UpdateItem(item);
                }
                // Full-width commas count as separators. For example, "a，b,,c" splits into "a",
                // "b", "" and "c", giving three entries because the blank part is skipped.
                foreach (string keyWord in keyWords.Replace('，', ',').Split(','))
                {
                    if (!string.IsNullOrEmpty(keyWord.Trim()))
                    {
                        list.Add(new Sp_pddCategory { productId = DataConvert.ToInt(item.commitId), productName = item.Goods_name, ranking = keyWord.Trim(), shopId = item.ShopId });
                    }
                }
            }
            // Checked rows always have keywords by this point, so an empty list means no row was
            // checked.
            if (list.Count == 0)
            {
                XtraMessageBox.Show("请勾选要查询排名的商品！");
                return;
            }
            // returnList is replaced only on success, and setting DialogResult closes the modal
            // dialog.
            returnList = list;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Each row's Tag holds its item, which btnOK_Click reads back. The cell order must match
        /// the columns built in InitializeComponent.
        /// </summary>
        private void ShowItems(IList<Sp_pddItem> itemList)
        {
            dgvItems.Rows.Clear();
            if (itemList == null)
            {
                return;
            }
            foreach (Sp_pddItem item in itemList)
            {
                // Is_onsale 1 shows as on sale; any other value shows as off shelf.
                int index = dgvItems.Rows.Add(false, item.commitId, item.Goods_name, item.Is_onsale == 1 ? "在售" : "已下架", item.Ranking);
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
        /// Column 0 is the checkbox and column 4 the editable keyword, and btnOK_Click reads both
        /// by index. The grid is added to Controls before the panels, so its Fill docking takes
        /// only the space the top and bottom panels leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblShop = new System.Windows.Forms.Label();
            this.cmbShop = new System.Windows.Forms.ComboBox();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.lblGoodsName = new System.Windows.Forms.Label();
            this.txtGoodsName = new System.Windows.Forms.TextBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.lblTip = new System.Windows.Forms.Label();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblShop);
            this.panelTop.Controls.Add(this.cmbShop);
            this.panelTop.Controls.Add(this.btnDownload);
            this.panelTop.Controls.Add(this.lblStatus);
            this.panelTop.Controls.Add(this.cmbStatus);
            this.panelTop.Controls.Add(this.lblGoodsName);
            this.panelTop.Controls.Add(this.txtGoodsName);
            this.panelTop.Controls.Add(this.btnSearch);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(760, 70);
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
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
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
            this.cmbStatus.TabIndex = 2;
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
            this.txtGoodsName.TabIndex = 3;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(385, 39);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(60, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn() { HeaderText = "选择", Width = 40 });
            this.dgvItems.Columns.Add("colCommitId", "商品ID");
            this.dgvItems.Columns.Add("colGoodsName", "商品名称");
            this.dgvItems.Columns.Add("colStatus", "状态");
            this.dgvItems.Columns.Add("colKeyWord", "关键词");
            this.dgvItems.Columns[1].ReadOnly = true;
            this.dgvItems.Columns[2].ReadOnly = true;
            this.dgvItems.Columns[3].ReadOnly = true;
            this.dgvItems.Columns[2].Width = 260;
            this.dgvItems.Columns[4].Width = 220;
            this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.TabIndex = 5;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.lblTip);
            this.panelBottom.Controls.Add(this.btnOK);
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(760, 40);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(10, 14);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "勾选商品并填写关键词，多个关键词用逗号隔开";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(580, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(670, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MoreKeyWordView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Name = "MoreKeyWordView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择商品和关键词";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
