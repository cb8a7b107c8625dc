/*
 * Lists the shop system's shops with a tick for those being watched. The ticked shop IDs are
 * handed back in _ShopIdList when the dialog closes with OK.
 */
namespace CyvoRix.GroupRemind.View
{
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class ChoiceShopView : Form
    {
        /// <summary>
        /// Replaced on each OK press; Cancel leaves it as it was.
        /// </summary>
        public IList<string> _ShopIdList = new List<string>();
        private DataGridView dgvShop;
        private Button btnOK;
        private Button btnCancel;

        public ChoiceShopView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 列出店铺，已检测的店铺打勾
        /// </summary>
        public void RefreshShopDGV(IList<string> shopIdList)
        {
            // Rebuilds the grid from scratch. A shop is ticked when its id, as a string, is in
            // shopIdList, and a null list ticks none.
            this.dgvShop.Rows.Clear();
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            foreach (Sys_shop shop in shops)
            {
                string shopId = DataConvert.ToString(shop.Id);
                // Column 1 is hidden and holds the id that btnOK_Click reads back.
                this.dgvShop.Rows.Add(shopIdList != null && shopIdList.Contains(shopId), shopId, shop.Name);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the checkbox being edited, so the last click counts.
            this.dgvShop.EndEdit();
            this._ShopIdList = new List<string>();
            foreach (DataGridViewRow row in this.dgvShop.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells[0].Value))
                {
                    this._ShopIdList.Add(DataConvert.ToString(row.Cells[1].Value));
                }
            }
            // OK closes even with nothing ticked and returns an empty list, unlike AddItemView.
            base.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.dgvShop = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.dgvShop.AllowUserToAddRows = false;
            this.dgvShop.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "选择", Width = 40 });
            this.dgvShop.Columns.Add(new DataGridViewTextBoxColumn { Visible = false });
            this.dgvShop.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "店铺", ReadOnly = true, Width = 200 });
            this.dgvShop.Location = new Point(12, 12);
            this.dgvShop.Name = "dgvShop";
            this.dgvShop.RowHeadersVisible = false;
            this.dgvShop.Size = new Size(300, 220);
            this.btnOK.Location = new Point(156, 242);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(237, 242);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(324, 277);
            base.Controls.Add(this.dgvShop);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ChoiceShopView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择店铺";
            base.ResumeLayout(false);
        }
    }
}
