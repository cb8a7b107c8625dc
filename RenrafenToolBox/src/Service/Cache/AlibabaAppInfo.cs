/*
 * Exposes one Alibaba app setting, read through AppConfig.GetConfig on every access of the
 * property.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.Cache
{
    /// <summary>
    /// 阿里巴巴应用信息
    /// </summary>
    static class AlibabaAppInfo
    {
        /// <summary>
        /// 新应用的AppKey，用它授权的网店使用新的订购地址
        /// </summary>
        public static string NewAliAppKey
        {
            get { return AppConfig.GetConfig("AppConfig", "Alibaba", "newAppKey"); }
        }
    }
}
