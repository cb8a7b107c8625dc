/*
 * Stores the local record of who logged in and how, and reads back the most recent login. Config
 * reads pass straight through to AppConfig, and username and password go to the remote login
 * service at LoginDomainName.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.DataUtil;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Request.Login;

namespace Renrafen.ToolBox.Dao
{
    internal class LoginDao : BaseDao, ILoginDao, IDaoBase
    {
        #region ILoginDao 成员

        public void SaveLoginInfo(string userName, bool rememberPwd, string userPwd, bool autoLogin)
        {
            // Upsert by user name. Both branches write the same fields and stamp Latestlogintime
            // with the current time, which GetLastLoginUser orders by.
            Sys_user user = Session.GetFristEntityByWhere<Sys_user>("userName={0}", userName);
            if (user == null)
            {
                user = new Sys_user();
                user.Username = userName;
                user.Rememberpwd = rememberPwd;
                user.Password = userPwd;
                user.Latestlogintime = DateTime.Now;
                user.AutoLogin = autoLogin;
                Session.Insert<Sys_user>(user);
            }
            else
            {
                user.Username = userName;
                user.Rememberpwd = rememberPwd;
                user.Password = userPwd;
                user.Latestlogintime = DateTime.Now;
                user.AutoLogin = autoLogin;
                Session.UpdateByKey<Sys_user>(user);
            }
        }

        public Sys_user GetLastLoginUser()
        {
            // The order clause is carried in the where text, so the first row is the latest login.
            return Session.GetFristEntityByWhere<Sys_user>("1=1 order by latestLoginTime desc");
        }

        public string GetConfig(string sectionGroup, string section, string configKey)
        {
            return AppConfig.GetConfig(sectionGroup, section, configKey);
        }

        /// <summary>
        /// 使用用户名密码登陆
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="userPwd"></param>
        /// <returns></returns>
        public LoginResponse LoginByPassword(string userName, string userPwd)
        {
            // Returns the service response directly; any error handling is left to the caller.
            LoginRequest lq = new LoginRequest(this.LoginDomainName);
            lq.UserName = userName;
            lq.Password = userPwd;
            return lq.GetResponse();
        }

        #endregion
    }
}
