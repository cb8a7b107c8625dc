/*
 * A process-wide static store for the logged-in user's details. Any code can read or overwrite
 * them, and nothing here checks or resets them. UserName starts as an empty string, while the
 * other properties start at their type defaults: null, zero or DateTime.MinValue.
 */
using System;

namespace Renrafen.ToolBox.Common
{
    public static class CurrentLoginUser
    {

        private static string _userName = string.Empty;
        public static string UserName 
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public static string RealName { get; set; }
        /// <summary>
        /// 登录时间
        /// </summary>
        public static DateTime LoginTime { get; set; }
        /// <summary>
        /// 用户等级
        /// </summary>
        public static int UserLevel { get; set; }

        /// <summary>
        /// 使用有效期
        /// </summary>
        public static DateTime UsefulLife { get; set; }
        /// <summary>
        /// 序列号
        /// </summary>
        public static string Sequence { get; set; }

    }
}
