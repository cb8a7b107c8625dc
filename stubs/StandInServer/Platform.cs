// Stand-in for the shopping platform's public pages that the program fetches by fixed address
// (mobile.yangkeduo.com, apiv3.yangkeduo.com): the program's proxy setting sends those requests to the
// proxy port, where they are answered from the categories of the platform data file (stubs/TELBEVEL).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    internal static class Platform
    {
        public static string DataFile;

        /// <summary>
        /// 代理端口：每个连接一个请求（请求行里是完整地址），答完即关闭
        /// </summary>
        public static void Listen(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    ThreadPool.QueueUserWorkItem(Handle, listener.AcceptTcpClient());
                }
            }) { IsBackground = true }.Start();
        }

        private static void Handle(object state)
        {
            using (TcpClient client = (TcpClient)state)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                string page = null;
                try
                {
                    // Only the addresses that Page builds get an answer. Every other request,
                    // including a CONNECT line for HTTPS, gets 404 here, whereas an HTTP proxy
                    // would pass it on to the site.
                    page = request.Length > 1 ? Page(new Uri(request[1])) : null;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(request[1] + ": " + ex);
                }
                byte[] body = Encoding.UTF8.GetBytes(page ?? "");
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + (page == null ? "404 Not Found" : "200 OK")
                    + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        /// <summary>
        /// 商品类目表 sys_sysSort 的行（拼多多 sysId 26）：id|sysid|keys|name|parentid|levels|del
        /// </summary>
        public static string SortRows()
        {
            JArray categories = (JArray)JObject.Parse(File.ReadAllText(DataFile))["categories"];
            Func<JToken, int> level = null;
            level = c => (int)c["parent_id"] == 0 ? 1 : 1 + level(categories.First(p => (int)p["id"] == (int)c["parent_id"]));
            return string.Join("\n", categories.Select(c => c["id"] + "|26|" + c["id"] + "|" + c["name"] + "|" + c["parent_id"] + "|" + level(c) + "|0"));
        }

        /// <summary>
        /// 首页（一、二级类目在页面数据的 operations 里）和类目的下级类目（opt_infos）
        /// </summary>
        private static string Page(Uri uri)
        {
            JArray categories = (JArray)JObject.Parse(File.ReadAllText(DataFile))["categories"];
            Func<int, JToken[]> children = id => categories.Where(c => (int)c["parent_id"] == id).ToArray();
            if (uri.Host == "mobile.yangkeduo.com" && uri.AbsolutePath == "/index.html")
            {
                JArray operations = new JArray(children(0).Select((c, i) => new JObject
                {
                    ["optID"] = c["id"],
                    ["tabName"] = c["name"],
                    ["index"] = i,
                    ["cat"] = new JArray(children((int)c["id"]).Select(s => new JObject { ["optID"] = s["id"], ["optName"] = s["name"] }))
                }));
                string data = new JObject { ["home"] = new JObject { ["operations"] = operations }, ["common"] = new JObject() }.ToString(Formatting.None);
                return "<html><head><meta charset=\"utf-8\"><title>拼多多</title></head><body><script>window.rawData=" + data + ";</script></body></html>";
            }
            Match group = Regex.Match(uri.AbsolutePath, @"^/operation/(\d+)/groups$");
            if (uri.Host == "apiv3.yangkeduo.com" && group.Success)
            {
                JArray infos = new JArray(children(int.Parse(group.Groups[1].Value)).Select((c, i) => new JObject
                {
                    ["id"] = c["id"],
                    ["opt_name"] = c["name"],
                    ["priority"] = i
                }));
                return new JObject { ["opt_infos"] = infos, ["debugInfo"] = new JObject() }.ToString(Formatting.None);
            }
            return null;
        }
    }
}
