/*
 * Carries what the login screen collects: the password, the remember-password choice, the system
 * of the account, and two forms of the account, one shown on screen and one used to log in.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    class LoginViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// 是否记住密码
        /// true-记住
        /// false-不记住
        /// </summary>
        public bool RememberPwd
        {
            get;
            set;
        }

        /// <summary>
        /// 所选择的登录账号所属系统
        /// </summary>
        public int LoginAccountSys
        {
            // Stays 0 if no system was chosen.
            get;
            set;
        }

        /// <summary>
        /// 登录账号-在界面上显示的登录账号
        /// 界面上显示的账号，跟服务器记录的QQ不一样!
        /// </summary>
        public string LoginAccount
        {
            get;
            set;
        }

        /// <summary>
        /// 实际登录账号
        /// 实际上登录账号和服务器上记录的登录账号是一致的!
        /// </summary>
        public string ActualLoginAccount
        {
            // Callers fill this apart from LoginAccount, because nothing in this class derives one
            // from the other.
            get;
            set;
        }
    }
}
