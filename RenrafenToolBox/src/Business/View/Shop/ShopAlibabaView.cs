/*
 * The Alibaba shop form: the account and its authorization code go to the presenter's OnSave; a refused
 * field gets its message at the field (OnSaveFail), a saved shop closes the form with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// Modal dialog reused for adding and editing a shop. Each ShowView call rebinds the entity and
    /// refills the text boxes.
    /// </summary>
    class ShopAlibabaView : XtraForm, Renrafen.ToolBox.Business.IView.Shop.IShopAlibabaView
    {
        private TextBox txtUserName;
        private TextBox txtAuthCode;
        /// <summary>
        /// Set by ShowView; btnSave_Click writes the text boxes into this same object, so the
        /// caller sees the edits.
        /// </summary>
        private ShopViewEntity _viewEntity = null;

        public ShopAlibabaView()
        {
            this.Text = "阿里巴巴网店";
            this.ClientSize = new Size(300, 130);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            txtUserName = AddRow("阿里巴巴账号：", 20);
            txtAuthCode = AddRow("授权码：", 50);
            // Save has no DialogResult, so clicking it does not close the form; the form closes
            // only when OnSaveSuc sets OK.
            SimpleButton btnSave = new SimpleButton();
            btnSave.Text = "保存";
            btnSave.Location = new Point(110, 90);
            btnSave.Click += new EventHandler(btnSave_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(200, 90);
            // Cancel closes the modal form with DialogResult.Cancel, and CancelButton gives Esc
            // the same effect.
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { btnSave, btnCancel });
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// The presenter can only be set from outside; reads stay inside the view.
        /// </summary>
        public IShopAlibabaPresenter Presenter { private get; set; }

        private TextBox AddRow(string caption, int top)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.Location = new Point(20, top + 3);
            TextBox textBox = new TextBox();
            textBox.Location = new Point(110, top);
            textBox.Size = new Size(170, 21);
            this.Controls.Add(label);
            this.Controls.Add(textBox);
            return textBox;
        }

        private bool ShowView(ShopViewEntity viewEntity)
        {
            _viewEntity = viewEntity;
            // These property names are the same ones ShopAlibabaService passes to SetErrInfo, so
            // ErrInfoShow can show a refused field's message at the right box.
            _viewEntity.RelativePropertyToControl("Acount", txtUserName);
            _viewEntity.RelativePropertyToControl("AuthCode", txtAuthCode);
            txtUserName.Text = viewEntity.Acount;
            txtAuthCode.Text = viewEntity.AuthCode;
            // Returns true only after OnSaveSuc sets OK; Cancel, Esc or the close box give false.
            return this.ShowDialog() == DialogResult.OK;
        }

        public bool ShowViewForEditShop(ShopViewEntity viewEntity)
        {
            // The account cannot change while editing, because it keys the stored shop together
            // with the platform id.
            txtUserName.Enabled = false;
            return ShowView(viewEntity);
        }

        public bool ShowViewForAddShop()
        {
            txtUserName.Enabled = true;
            ShopViewEntity viewEntity = new ShopViewEntity();
            // 7 is the platform id that ShopAlibabaService also uses. The app key comes from
            // AlibabaAppInfo, not from the user.
            viewEntity.SysId = 7;
            viewEntity.AppKey = AlibabaAppInfo.NewAliAppKey;
            return ShowView(viewEntity);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The shop name is set to the same trimmed account text, so "  abc " is stored as
            // "abc" in both.
            _viewEntity.Acount = _viewEntity.ShopName = txtUserName.Text.Trim();
            _viewEntity.AuthCode = txtAuthCode.Text.Trim();
            Presenter.OnSave(_viewEntity);
        }

        public void OnSaveFail(ShopViewEntity viewEntity)
        {
            ErrInfoShow.ShowError(viewEntity);
        }

        public void OnSaveSuc()
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
