/*
 * The login window: account, password and the remember-password choice go into the view entity,
 * and the presenter logs in; a failed login keeps the window open with its message.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    internal partial class LoginView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.IView.ILoginView, Renrafen.ToolBox.Common.IViewBase
    {
        public LoginView()
        {
            InitializeComponent();
            // The shared tool icon replaces the form's default icon.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region ILoginView 成员

        public ILoginPresenter Presenter { get; set; }

        public LoginViewEntity ViewEntity { get; set; }

        /// <summary>
        /// The result is true only when DialogResult becomes OK, and only LoginSuc sets that.
        /// Cancel or closing the window gives false.
        /// </summary>
        public bool ShowViewUseDialog()
        {
            return this.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// ViewEntity must be set first. The error text is cleared so a reopened window shows no
        /// old message.
        /// </summary>
        public void InitialView()
        {
            txtAccount.Text = ViewEntity.LoginAccount;
            txtPassword.Text = ViewEntity.Password;
            chkRememberPwd.Checked = ViewEntity.RememberPwd;
            lblError.Text = string.Empty;
        }

        public void LoginSuc()
        {
            // Setting DialogResult on a modal form closes it and ends the ShowDialog call in
            // ShowViewUseDialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The window stays open. The password is selected so that typing again replaces it.
        /// </summary>
        public void LoginFail()
        {
            lblError.Text = "账号或密码不正确，登录失败";
            txtPassword.SelectAll();
            txtPassword.Focus();
        }

        #endregion

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The account is trimmed but the password is kept as typed. OnLogin takes no
            // arguments, so the entity must be filled before it is called.
            ViewEntity.LoginAccount = txtAccount.Text.Trim();
            ViewEntity.ActualLoginAccount = ViewEntity.LoginAccount;
            ViewEntity.Password = txtPassword.Text;
            ViewEntity.RememberPwd = chkRememberPwd.Checked;
            this.Presenter.OnLogin();
        }

        private void lnkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.OnWebSite();
        }
    }
}
