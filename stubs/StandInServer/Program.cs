// Stand-in for the maker's web service: an HttpListener on 127.0.0.1 that answers Renrafen.ApiClient's calls
// (/api/<name>, see Api.cs), the property service's SOAP calls (/PropertyService), serves the tools' files
// (/tools/<CODE>/<file>, byte ranges too; the toolbox's own from the host's build folder), the plain pages of the
// Url/* settings (/<page>, from data/pages.json) and their pictures (data/files/); the platform's pages come through
// its proxy port (Platform.cs).
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    internal static class Program
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// StandInServer.exe [port [toolsFolder [proxyPort]]]; without arguments the appSettings Port, ToolsFolder and ProxyPort
        /// </summary>
        private static void Main(string[] args)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string port = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"];
            Api.DataDir = Path.Combine(baseDir, ConfigurationManager.AppSettings["DataFolder"]);
            Api.ToolsDir = Path.GetFullPath(Path.Combine(baseDir, args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["ToolsFolder"]));
            Api.ToolBox = ConfigurationManager.AppSettings["ToolBox"];
            Api.ToolBoxDir = Path.GetFullPath(Path.Combine(baseDir, ConfigurationManager.AppSettings["ToolBoxFolder"]));
            Platform.DataFile = Path.Combine(baseDir, ConfigurationManager.AppSettings["PlatformDataFile"]);
            int proxyPort = int.Parse(args.Length > 2 ? args[2] : ConfigurationManager.AppSettings["ProxyPort"]);
            Platform.Listen(proxyPort);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("StandInServer on http://127.0.0.1:" + port + "/, tools from " + Api.ToolsDir + ", platform pages on proxy port " + proxyPort);
            while (true)
            {
                ThreadPool.QueueUserWorkItem(Handle, listener.GetContext());
            }
        }

        private static void Handle(object state)
        {
            HttpListenerContext context = (HttpListenerContext)state;
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            try
            {
                if (path.StartsWith("/api/"))
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    JObject answer;
                    lock (_lock)
                    {
                        answer = Api.Answer(path.Substring(5), body.Length == 0 ? new JObject() : JObject.Parse(body));
                    }
                    Write(context, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(answer.ToString(Formatting.None)));
                }
                else if (path == "/PropertyService")
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    Write(context, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(PropertyService(body)));
                }
                else if (path.StartsWith("/tools/"))
                {
                    string code = path.Substring(7, path.IndexOf('/', 7) - 7);
                    SendFile(context, Path.Combine(Api.ToolDir(code), path.Substring(8 + code.Length)));
                }
                else if (File.Exists(Path.Combine(Api.DataDir, "files", path.Trim('/'))))
                {
                    // 页面用到的图片（推广图等）：data/files/
                    SendFile(context, Path.Combine(Api.DataDir, "files", path.Trim('/')));
                }
                else
                {
                    string name = path.Trim('/');
                    JToken page = Api.Load("pages")[name.Length == 0 ? "index" : name];
                    if (page == null)
                    {
                        context.Response.StatusCode = 404;
                        return;
                    }
                    string title = SecurityElement.Escape((string)page["Title"]);
                    string html = "<html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body><h1>" + title
                        + "</h1><p>" + SecurityElement.Escape((string)page["Body"]) + "</p></body></html>";
                    Write(context, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(path + ": " + ex);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }

        /// <summary>
        /// 属性和基础数据的 SOAP 服务：UpdateBaseData 答 sys_sysSort 的类目（其余表和方法没有数据），
        /// 结果是 &lt;root&gt;&lt;data tableName fieldName&gt;行&lt;/data&gt;&lt;updateTime/&gt;&lt;/root&gt;
        /// </summary>
        private static string PropertyService(string soap)
        {
            string method = Regex.Match(soap, @"<soap:Body>\s*<(\w+)").Groups[1].Value;
            string data = "";
            if (method == "UpdateBaseData" && Regex.Match(soap, "<tableName>(.*?)</tableName>").Groups[1].Value.ToLower() == "sys_syssort")
            {
                data = "<data tableName=\"sys_sysSort\" fieldName=\"id|sysid|keys|name|parentid|levels|del\">" + SecurityElement.Escape(Platform.SortRows()) + "</data>";
            }
            string result = "<root>" + data + "<updateTime>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</updateTime></root>";
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                + method + "Response xmlns=\"http://tempuri.org/\"><" + method + "Result>" + SecurityElement.Escape(result) + "</" + method
                + "Result></" + method + "Response></soap:Body></soap:Envelope>";
        }

        /// <summary>
        /// 写回应答，请求接受 gzip 时压缩
        /// </summary>
        private static void Write(HttpListenerContext context, string contentType, byte[] data)
        {
            string encoding = context.Request.Headers["Accept-Encoding"];
            if (encoding != null && encoding.Contains("gzip"))
            {
                MemoryStream zipped = new MemoryStream();
                using (GZipStream gzip = new GZipStream(zipped, CompressionMode.Compress))
                {
                    gzip.Write(data, 0, data.Length);
                }
                data = zipped.ToArray();
                context.Response.AddHeader("Content-Encoding", "gzip");
            }
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// 发送文件；带 Range: bytes=from-to 时只发送这一段
        /// </summary>
        private static void SendFile(HttpListenerContext context, string file)
        {
            if (!File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] data = File.ReadAllBytes(file);
            int from = 0;
            int to = data.Length - 1;
            string range = context.Request.Headers["Range"];
            if (range != null && range.StartsWith("bytes="))
            {
                string[] parts = range.Substring(6).Split('-');
                from = int.Parse(parts[0]);
                if (parts[1].Length > 0)
                {
                    to = Math.Min(int.Parse(parts[1]), to);
                }
                // A Range header is answered with 206 and a single Content-Range built from one
                // from-to pair. HTTP also allows several ranges in one header, answered as a
                // multipart body, and this stub does not split them.
                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + data.Length);
            }
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = to - from + 1;
            context.Response.OutputStream.Write(data, from, to - from + 1);
        }
    }
}
