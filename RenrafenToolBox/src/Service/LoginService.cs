/*
 * Handles sign-in. It fills the login form from the last user stored locally, sends the user name
 * and an MD5 hash of the password to the server, and on success stores the session in the static
 * CurrentLoginUser, which later requests read. The locally kept password goes through Base16,
 * Base64 and Rijndael on the way in, and through the reverse chain on the way out.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ApiClient.Response.Login;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 登录服务
    /// </summary>
    class LoginService : ILoginService, IServiceBase
    {
        private ILoginDao _loginDao = null;

        public LoginService(ILoginDao loginDao)
        {
            _loginDao = loginDao;
        }

        #region ILoginService 成员

        /// <summary>
        /// 用最近登录的用户初始化登录界面
        /// </summary>
        public void InitialViewEntityUseLastUser(LoginViewEntity loginViewEntity)
        {
            Sys_user user = _loginDao.GetLastLoginUser();
            if (user == null)
            {
                return;
            }
            loginViewEntity.LoginAccount = user.Username;
            loginViewEntity.ActualLoginAccount = user.Username;
            loginViewEntity.RememberPwd = user.Rememberpwd;
            if (user.Rememberpwd && !string.IsNullOrEmpty(user.Password))
            {
                // Undoes Login's storage encoding in reverse order: Rijndael decrypt, then Base64,
                // then Base16.
                loginViewEntity.Password = Base16.FromBase16(Base64.FromBase64(RijndaelCrypt.DecryptTo(user.Password)));
            }
        }

        public bool Login(LoginViewEntity viewEntity)
        {
            // ActualLoginAccount takes precedence; LoginAccount is used only when it is empty.
            string userName = string.IsNullOrEmpty(viewEntity.ActualLoginAccount) ? viewEntity.LoginAccount : viewEntity.ActualLoginAccount;
            // A null password is hashed as an empty string.
            string password = viewEntity.Password ?? string.Empty;
            if (string.IsNullOrEmpty(userName))
            {
                return false;
            }

            LoginResponse response = _loginDao.LoginByPassword(userName, MD5Crypt.Encrypt(password));
            if (response == null || !response.IsOk)
            {
                return false;
            }

            CurrentLoginUser.UserName = userName;
            // The sequence set here is what the data update requests in BaseServiceForDataUpdate
            // send.
            CurrentLoginUser.Sequence = response.Sequence;
            CurrentLoginUser.LoginTime = DateTime.Now;

            //密码同更改密码时一样加密保存，是否记住只影响下次登录界面
            Sys_user lastUser = _loginDao.GetLastLoginUser();
            // Auto-login carries over only when the same user as last time signs in; a different
            // user gets false.
            bool autoLogin = lastUser != null && lastUser.Username == userName && lastUser.AutoLogin;
            _loginDao.SaveLoginInfo(userName, viewEntity.RememberPwd,
                RijndaelCrypt.EncryptTo(Base64.ToBase64(Base16.ToBase16(password))), autoLogin);
            return true;
        }

        public string GetWebSiteUrl()
        {
            return _loginDao.GetConfig("AppConfig", "Domain", "WebSite");
        }

        public IList<Sys_shop> GetShopListBySysId(int sysId)
        {
            return Tool.ToolServer.ShopData.GetShopsBySys(new int[] { sysId });
        }

        #endregion
    }
}
