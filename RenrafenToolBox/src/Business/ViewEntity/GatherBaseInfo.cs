/*
 * Holds process-wide data for data gathering: a settable login id in a static field, and an
 * account name and password that are decoded on every read.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.ViewEntity
{
    /// <summary>
    /// 数据收集基本信息（主要是网店需登录账号及密码）
    /// </summary>
    static class GatherBaseInfo
    {
        /// <summary>
        /// Starts at 0 and is shared by every caller in the process.
        /// </summary>
        private static int _loginId = 0;

        public static int LoginId
        {
            get { return _loginId; }
            set { _loginId = value; }
        }

        /// <summary>
        /// 登陆用户名
        /// </summary>
        public static string AdminName
        {
            get
            {
                // Decodes the constant from Base16 and then from Base64 each time the property is
                // read; the result is not cached.
                return Base64.FromBase64(Base16.FromBase16("<ADMIN_NAME_BASE16_PLACEHOLDER>"));
            }
        }

        /// <summary>
        /// 登陆密码
        /// </summary>
        public static string AdminPwd
        {
            get
            {
                return Base64.FromBase64(Base16.FromBase16("<ADMIN_PWD_BASE16_PLACEHOLDER>"));
            }
        }
    }
}
