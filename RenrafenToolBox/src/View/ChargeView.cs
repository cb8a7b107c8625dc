/*
 * Tells the user that a function needs an order and opens the order page of the shop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    class ChargeView : XtraForm
    {
        private LabelControl lblChargeInfo;
        /// <summary>
        /// Shop id from the last ShowUseDialog call; it stays 0 until then and is what the order
        /// button hands to the presenter.
        /// </summary>
        private int _shopId = 0;

        public ChargeView()
        {
            this.ClientSize = new Size(420, 170);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            lblChargeInfo = new LabelControl();
            lblChargeInfo.AutoSize = false;
            lblChargeInfo.Location = new Point(20, 16);
            lblChargeInfo.Size = new Size(380, 100);
            SimpleButton btnOrder = new SimpleButton();
            btnOrder.Text = "立即订购";
            btnOrder.Location = new Point(230, 130);
            btnOrder.Click += new EventHandler(btnOrder_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "取消";
            // Setting DialogResult on this button, together with CancelButton below, lets both the
            // button and the Esc key close the modal dialog without extra handlers.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(320, 130);
            this.Controls.AddRange(new Control[] { lblChargeInfo, btnOrder, btnCancel });
            this.CancelButton = btnCancel;
        }

        public IChargePresenter Presenter { get; set; }

        /// <summary>
        /// Copies title, message and shop id from the entity before the blocking ShowDialog call,
        /// so the order button sees this entity's shop id.
        /// </summary>
        public void ShowUseDialog(ChargeViewEntity viewEntity)
        {
            this.Text = viewEntity.Title;
            lblChargeInfo.Text = viewEntity.ChargeInfo;
            _shopId = viewEntity.ShopId;
            this.ShowDialog();
        }

        /// <summary>
        /// Presenter must be set before the user clicks, because it is dereferenced without a
        /// check; the form closes after the presenter call returns.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            this.Presenter.OnOpenOrderUrl(_shopId);
            this.Close();
        }
    }
}
