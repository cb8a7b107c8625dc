using System;
using Newtonsoft.Json;

namespace Renrafen.ApiClient.Request
{
    /// <summary>
    /// 请求基类：请求的属性以 JSON 提交到 {DomainName}/api/{类名去掉 Request}
    /// </summary>
    /// <typeparam name="TResponse">响应类型</typeparam>
    public abstract class BaseRequest<TResponse> where TResponse : class
    {
        protected BaseRequest(string domain)
        {
            DomainName = domain;
        }

        /// <summary>
        /// 服务域名
        /// </summary>
        [JsonIgnore]
        public string DomainName { get; set; }

        /// <summary>
        /// 是否以 GZip 压缩传回
        /// </summary>
        [JsonIgnore]
        public bool IsGZip { get; set; }

        /// <summary>
        /// 登录后得到的令牌
        /// </summary>
        public string Sequence { get; set; }

        /// <summary>
        /// 只取此时间之后更新的数据
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 调用接口；连接不到服务器或不能解释返回内容时返回 null
        /// </summary>
        public TResponse GetResponse()
        {
            string method = GetType().Name;
            method = method.Substring(0, method.Length - "Request".Length);
            try
            {
                return ApiHttp.Post<TResponse>(DomainName, method, this, IsGZip);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
