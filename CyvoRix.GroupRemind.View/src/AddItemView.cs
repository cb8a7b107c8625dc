/*
 * Picks goods of one shop to add to the monitor. The shop's goods come from the tool's local
 * table; 下载商品 first downloads the shop's goods on sale into it. The ticked goods IDs are handed
 * back in _GoodIDList when the dialog closes with OK.
 */
namespace CyvoRix.GroupRemind.View
{
    using CyvoRix.GroupRemind.DbEntity;
    using CyvoRix.GroupRemind.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class AddItemView : Form
    {
        /// <summary>
        /// Must be set before the form loads, because selecting the first shop in OnLoad raises
        /// SelectedIndexChanged, which calls through it.
        /// </summary>
        public IOrderListPresenter _orderListPresenter;
        /// <summary>
        /// Replaced rather than cleared on each OK press, so a reference taken earlier keeps its
        /// old contents.
        /// </summary>
        public IList<string> _GoodIDList = new List<string>();
        private ComboBox cmbShop;
        private Button btnDownload;
        private DataGridView dgvItem;
        private Button btnOK;
        private Button btnCancel;

        public AddItemView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            foreach (Sys_shop shop in shops)
            {
                // Each Bean shows the shop name and carries its id as a string, which ShopId
                // parses back.
                this.cmbShop.Items.Add(new Bean(shop.Name, DataConvert.ToString(shop.Id)));
            }
            if (this.cmbShop.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, so the first shop's stored items
                // load at once. With no shops the grid stays empty.
                this.cmbShop.SelectedIndex = 0;
            }
        }

        private int ShopId
        {
            get
            {
                Bean shop = this.cmbShop.SelectedItem as Bean;
                // 0 stands for no selection; btnDownload_Click rejects any id of 0 or less.
                return shop == null ? 0 : DataConvert.ToInt(shop.Value);
            }
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowItems(this._orderListPresenter.GetItemsByShopId(this.ShopId));
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (this.ShopId <= 0)
            {
                MessageBox.Show("请先选择店铺！");
                return;
            }
            // The object result is cast back with as, so a null or a different type reaches
            // ShowItems as null and leaves an empty grid.
            this.ShowItems(ExcuteUseProgessBar.Excute("下载商品", this._orderListPresenter.ReflushItemsByShopId, this.ShopId) as IList<Sp_pddItem>);
        }

        private void ShowItems(IList<Sp_pddItem> items)
        {
            this.dgvItem.Rows.Clear();
            if (items != null)
            {
                foreach (Sp_pddItem item in items)
                {
                    // Cell order must follow the columns built in InitializeComponent, because
                    // btnOK_Click reads the tick from cell 0 and the goods ID from cell 1.
                    this.dgvItem.Rows.Add(false, item.commitId, item.Goods_name);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a pending checkbox edit, so the tick just clicked is counted.
            this.dgvItem.EndEdit();
            this._GoodIDList = new List<string>();
            foreach (DataGridViewRow row in this.dgvItem.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells[0].Value))
                {
                    this._GoodIDList.Add(DataConvert.ToString(row.Cells[1].Value));
                }
            }
            // With nothing ticked the dialog stays open, and _GoodIDList is left as the new empty
            // list.
            if (this._GoodIDList.Count == 0)
            {
                MessageBox.Show("请勾选要检测的商品！");
                return;
            }
            base.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.cmbShop = new ComboBox();
            this.btnDownload = new Button();
            this.dgvItem = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.cmbShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbShop.Location = new Point(12, 12);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new Size(200, 20);
            this.cmbShop.SelectedIndexChanged += new EventHandler(this.cmbShop_SelectedIndexChanged);
            this.btnDownload.Location = new Point(224, 11);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new Size(90, 23);
            this.btnDownload.Text = "下载商品";
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "选择", Width = 40 });
            this.dgvItem.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品ID", ReadOnly = true, Width = 100 });
            this.dgvItem.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品名称", ReadOnly = true, Width = 280 });
            this.dgvItem.Location = new Point(12, 42);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.Size = new Size(460, 300);
            this.btnOK.Location = new Point(316, 352);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(397, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(484, 387);
            base.Controls.Add(this.cmbShop);
            base.Controls.Add(this.btnDownload);
            base.Controls.Add(this.dgvItem);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AddItemView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "添加商品";
            base.ResumeLayout(false);
        }
    }
}
