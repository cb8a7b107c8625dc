/*
 * Lists the goods under watch with their names from the platform. InitItemList runs on the
 * progress helper's worker and only collects the rows; the grid is filled when the form loads.
 * Goods ticked here are handed back in CancelList when the dialog closes with OK.
 */
namespace CyvoRix.GroupRemind.View
{
    using CyvoRix.GroupRemind.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog with one row per watched item, showing a cancel tick box, the item id and the item's
    /// fetched name.
    /// </summary>
    public class ShowCheckItemListView : Form
    {
        public IOrderListPresenter OrderListPresenter { get; set; }
        /// <summary>
        /// Ids of the rows ticked in column 0, rebuilt only when OK is pressed, so it stays empty
        /// if the dialog is cancelled first.
        /// </summary>
        public IList<string> CancelList = new List<string>();
        /// <summary>
        /// Pairs of id and name, filled by InitItemList and read by OnLoad, so InitItemList must
        /// finish before the form is shown or the grid stays empty.
        /// </summary>
        private IList<string[]> _itemList = new List<string[]>();
        private DataGridView dgvItem;
        private Button btnOK;
        private Button btnCancel;

        public ShowCheckItemListView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 取检测中的商品名称，parms[0] 是商品ID列表
        /// </summary>
        public object InitItemList(params object[] parms)
        {
            this._itemList = new List<string[]>();
            // If parms[0] is not a string list, the result is empty; if parms has no element,
            // indexing it throws.
            IList<string> itemIdList = parms[0] as IList<string>;
            if (itemIdList != null)
            {
                foreach (string itemid in itemIdList)
                {
                    TELBEVEL.ItemGetRequest request = new TELBEVEL.ItemGetRequest();
                    request.goodsId = itemid;
                    TELBEVEL.ItemGetResponse response = request.GetGood();
                    // One request is sent per id; when the response or its goodInfo is null, the
                    // row is still kept with an empty name.
                    this._itemList.Add(new string[] { itemid, response != null && response.goodInfo != null ? response.goodInfo.goods_name : "" });
                }
            }
            return this._itemList;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (string[] item in this._itemList)
            {
                // Every row starts unticked.
                this.dgvItem.Rows.Add(false, item[0], item[1]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // EndEdit commits a tick box that is still being edited, so the values read below
            // include the last click.
            this.dgvItem.EndEdit();
            this.CancelList = new List<string>();
            foreach (DataGridViewRow row in this.dgvItem.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells[0].Value))
                {
                    this.CancelList.Add(DataConvert.ToString(row.Cells[1].Value));
                }
            }
            // Setting DialogResult closes the modal dialog with OK.
            base.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.dgvItem = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "取消检测", Width = 60 });
            this.dgvItem.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品ID", ReadOnly = true, Width = 100 });
            this.dgvItem.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品名称", ReadOnly = true, Width = 260 });
            this.dgvItem.Location = new Point(12, 12);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.Size = new Size(460, 300);
            this.btnOK.Location = new Point(316, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(397, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(484, 357);
            base.Controls.Add(this.dgvItem);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ShowCheckItemListView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "检测中的商品";
            base.ResumeLayout(false);
        }
    }
}
