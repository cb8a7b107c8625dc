/*
 * Exposes the Taobao app key, fetched through AppConfig.GetConfig each time the property is read.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service.Cache
{
    /// <summary>
    /// 淘宝应用信息
    /// </summary>
    static class TaobaoAppInfo
    {
        /// <summary>
        /// 取授权码时使用的AppKey
        /// </summary>
        public static string TbAppKey
        {
            get { return AppConfig.GetConfig("AppConfig", "Taobao", "appKey"); }
        }
    }
}
