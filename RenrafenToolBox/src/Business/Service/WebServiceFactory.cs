/*
 * Hands out one shared web service client and picks its address once. PropertyUrl is used if it
 * passes the URL check, otherwise PropertyUrlBak is tried, and otherwise PropertyUrl is used
 * unchecked. After that the address is cached and the config is not read again.
 */
using Renrafen.ToolBox.Business.com.quarovo.service;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service
{
    /// <summary>
    /// 负责webService的生成
    /// </summary>
    public class WebServiceFactory
    {
        /// <summary>
        /// A single client instance for the whole process; every caller gets this same object.
        /// </summary>
        private static com.quarovo.service.Service _service = new com.quarovo.service.Service();

        /// <summary>
        /// 获取web service
        /// </summary>
        /// <returns></returns>
        public static com.quarovo.service.Service GetService()
        {
            if (string.IsNullOrEmpty(_svrUrl))
            {
                string svrUrl = AppConfig.GetConfig("AppConfig", "Url", "PropertyUrl");
                if (DataDetect.IsValidUrl(svrUrl, true))
                {
                    _svrUrl = svrUrl;
                }

                if (string.IsNullOrEmpty(_svrUrl))
                {
                    svrUrl = AppConfig.GetConfig("AppConfig", "Url", "PropertyUrlBak");
                    if (DataDetect.IsValidUrl(svrUrl, true))
                    {
                        _svrUrl = svrUrl;
                    }
                }

                // If even this value is empty, _svrUrl stays empty, and the next call reads the
                // settings again.
                if (string.IsNullOrEmpty(_svrUrl))
                {
                    _svrUrl = AppConfig.GetConfig("AppConfig", "Url", "PropertyUrl");
                }
            }
            _service.Url = _svrUrl;
            return _service;
        }

        private static string _svrUrl = null;
    }
}
