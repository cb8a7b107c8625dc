/*
 * Groups small helpers for editing and opening URLs, validating URLs, converting between images
 * and bytes, checking registration by file existence, and reading and writing XML by XPath. The
 * URL helpers share one marker parameter whose changing value makes each address unique.
 * XmlConfigUtil loads its file once and rewrites it on every save.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 地址工具
    /// </summary>
    public static class UrlUtil
    {
        /// <summary>
        /// 防止重复抓取的标识参数
        /// </summary>
        private const string MarkParm = "_";

        /// <summary>
        /// 用系统默认的浏览器打开地址
        /// </summary>
        public static void OpenUrlUseDefaultBrowser(string url)
        {
            try
            {
                // Passing a URL to Process.Start lets the shell pick the default handler. Failures
                // are logged, not thrown.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog("打开地址失败:" + url, ex);
            }
        }

        public static string AddParmToUrl(string url, string parmName, string parmValue)
        {
            // Removing the parameter first leaves a single copy of it: "a?_=1&x=2" with "_" set to
            // "9" becomes "a?x=2" and then "a?x=2&_=9".
            url = RemoveParmFromUrl(url, parmName);
            return url + (url.IndexOf('?') >= 0 ? "&" : "?") + parmName + "=" + parmValue;
        }

        /// <summary>
        /// 添加标识参数
        /// </summary>
        public static string AddParmToUrl(string url)
        {
            // Ticks change between calls, so each returned address differs.
            return AddParmToUrl(url, MarkParm, DateTime.Now.Ticks.ToString());
        }

        /// <summary>
        /// 去掉标识参数
        /// </summary>
        public static string RemoveParmFromUrl(string url)
        {
            return RemoveParmFromUrl(url, MarkParm);
        }

        public static string RemoveParmFromUrl(string url, string parmName)
        {
            // The pattern removes the parameter and one following ampersand but keeps its leading
            // ? or &. TrimEnd then drops a separator left at the end: "a?x=1&_=5" becomes "a?x=1&"
            // and then "a?x=1".
            url = Regex.Replace(url, "([?&])" + Regex.Escape(parmName) + "=[^&#]*&?", "$1");
            return url.TrimEnd('&', '?');
        }
    }

    public static class DataDetect
    {
        /// <summary>
        /// 是否为有效的 http(s) 地址；mustHasHttp 为假时可以不带协议头
        /// </summary>
        public static bool IsValidUrl(string url, bool mustHasHttp)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            if (!mustHasHttp && !Regex.IsMatch(url, "^https?://", RegexOptions.IgnoreCase))
            {
                url = "http://" + url;
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }

    public static class ImageUtil
    {
        public static Image ConvertBytesToImg(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return null;
            }
            // The stream is not disposed because GDI+ needs it open for as long as the image is in
            // use.
            return Image.FromStream(new MemoryStream(data));
        }

        public static byte[] ConvertImgToBytes(Image img)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Output is always PNG, whatever format the image was loaded from.
                img.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// 组件注册：Mono 上没有 COM，组件按路径加载，文件存在即为注册成功
    /// </summary>
    public static class RegisterCom
    {
        public static bool Register(string file, string company, string product, string url)
        {
            return File.Exists(file);
        }
    }

    /// <summary>
    /// XML 配置文件（如 updateConfig.xml），节点相对根节点选取
    /// </summary>
    public class XmlConfigUtil
    {
        private string xmlPath;
        private XmlDocument doc = new XmlDocument();

        public XmlConfigUtil(string xmlPath)
        {
            this.xmlPath = xmlPath;
            doc.Load(xmlPath);
        }

        public XmlNode GetSeletedNode(string xpath)
        {
            // The XPath is evaluated from the root element, so keys name children of the root.
            return doc.DocumentElement.SelectSingleNode(xpath);
        }

        public string GetXmlConfig(string key)
        {
            XmlNode node = GetSeletedNode(key);
            return node == null ? null : node.InnerText;
        }

        public void SaveXmlConfig(string key, string value)
        {
            XmlNode node = GetSeletedNode(key);
            if (node == null)
            {
                // A missing key is created as a new child of the root, named by the key. A key
                // used for saving must therefore be a plain element name, not a path.
                node = doc.DocumentElement.AppendChild(doc.CreateElement(key));
            }
            node.InnerText = value;
            doc.Save(xmlPath);
        }
    }

    public class XmlGetter
    {
        private XmlDocument doc;

        public XmlGetter(XmlDocument doc)
        {
            this.doc = doc;
        }

        public XmlNode GetSelectedNode(string xpath)
        {
            // Unlike XmlConfigUtil, this path is evaluated from the document node.
            return doc.SelectSingleNode(xpath);
        }

        public XmlNode[] GetSelectedNodeChildren(string xpath)
        {
            XmlNode node = GetSelectedNode(xpath);
            if (node == null)
            {
                return new XmlNode[0];
            }
            // Every child node is copied, including text and comment nodes.
            XmlNode[] children = new XmlNode[node.ChildNodes.Count];
            for (int i = 0; i < children.Length; i++)
            {
                children[i] = node.ChildNodes[i];
            }
            return children;
        }
    }
}
