/*
 * GetDomain looks up a base address by key in the AppConfig/Domain config section, and Post sends
 * one request body to that address and returns the parsed reply. Nothing is caught, so network,
 * HTTP-status and JSON errors reach the caller as exceptions.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// 调用服务接口：请求对象以 JSON 提交到 {域名}/api/{接口名}，返回的 JSON 转为响应对象
    /// </summary>
    internal static class ApiHttp
    {
        /// <summary>
        /// 读取运行程序配置中的服务域名（AppConfig/Domain）
        /// </summary>
        public static string GetDomain(string key)
        {
            NameValueCollection domains = ConfigurationManager.GetSection("AppConfig/Domain") as NameValueCollection;
            // A missing section and a missing key both give null.
            return domains == null ? null : domains[key];
        }

        public static T Post<T>(string domain, string method, object body, bool isGZip = false)
        {
            // Trailing slashes on the domain are trimmed first, so "host/" and "host" with method
            // "Foo" both give "host/api/Foo".
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(domain.TrimEnd('/') + "/api/" + method);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            // In milliseconds, so 20 seconds.
            request.Timeout = 20000;
            if (isGZip)
            {
                // Off unless requested; when on, a gzip-encoded response is unpacked before it is
                // read.
                request.AutomaticDecompression = DecompressionMethods.GZip;
            }
            byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            // The body must be fully written and the stream closed before GetResponse sends the
            // request.
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                // 日期文本原样交给文本属性（如 Msg.CrtDate）
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd(), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            }
        }
    }
}
