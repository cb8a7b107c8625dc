/*
 * Saves images from web pages to local files. GetImg checks that the element is an img tag and
 * takes one of two routes. One reads the image address from the element's outer HTML and downloads
 * it over HTTP (GetImgByDownloadFromUrl, then DownLoadPicture). The other has the browser copy the
 * element to the clipboard, saves the clipboard image as JPEG (GetImgFromWebBrowser), and puts
 * back the clipboard's earlier content. Both routes name files with GetNewFileName in the temp
 * folder under AppConfig.CurrentDomainDirectory and return the full path. TransPic then moves such
 * a file into a dated pic folder and returns its path relative to that directory.
 */
using System;
using Renrafen.CommonUtil;

using IfacesEnumsStructsClasses;

using csExWB;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D ;
using System.IO;
using System.Net;

namespace Renrafen.ToolBox.Engine
{
    public class GatherUtil
    {
        /// <summary>
        /// Lets clipboard writes be marshalled with Control.Invoke onto the thread of
        /// WebBrowserDisposer.CommonLabel.
        /// </summary>
        private delegate void SetClipboardDataDel(IDataObject ordiData);
        static object lockObj = new object();
        /// <summary>
        /// Formats that Save redraws before writing. IsPixelFormatIndexed only checks membership in
        /// this array.
        /// </summary>
        private static PixelFormat[] indexedPixelFormats = { PixelFormat.Undefined, PixelFormat.Undefined,   PixelFormat.Format16bppArgb1555,PixelFormat.Format1bppIndexed, PixelFormat.Format4bppIndexed, PixelFormat.Format8bppIndexed };
        static bool IsPixelFormatIndexed(PixelFormat imgPixelFormat)
        {
            foreach (PixelFormat pf in indexedPixelFormats)
            {
                if (pf.Equals(imgPixelFormat)) return true;
            }
            return false;
        }

        /// <summary>
        /// Parses url, then uses reflection on private System.Uri fields. It writes the parsed
        /// AbsoluteUri plus a trailing "." into the cached MoreInfo value and clears one bit of
        /// m_Flags. If any of these fields is absent, GetField returns null and the chained call
        /// throws; DownLoadPicture catches that and returns an empty string.
        /// </summary>
        private static Uri MakeSpecialUri(string url)
        {
            Uri uri = new Uri(url);
            string absoluteUri = uri.AbsoluteUri + ".";

            object uriInfo = typeof(Uri).GetField("m_Info", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uri);   //the Uri.UriInfo object of this uri object     
            object moreInfo = typeof(Uri).Assembly.GetType("System.Uri+UriInfo").GetField("MoreInfo", BindingFlags.Public | BindingFlags.Instance).GetValue(uriInfo);   //the Uri+MoreInfo object of the Uri.UriINfo object of this uri object                 
            //set the absoluteUri field of Uri+MoreInfo object       
            typeof(Uri).Assembly.GetType("System.Uri+MoreInfo").GetField("AbsoluteUri", BindingFlags.Public | BindingFlags.Instance).SetValue(moreInfo, absoluteUri);
            //set this field to remove the cache about AbsoluteUri field in Uri.UriInfo object. 
            ulong flags = (ulong)typeof(Uri).GetField("m_Flags", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uri);
            typeof(Uri).GetField("m_Flags", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uri, flags & (~0x2000ul));
            return uri;
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string DownLoadPicture(string url)
        {            
            // Stays empty unless a non-text response is saved, so callers get "" both for failures
            // and for text responses.
            string fileName = "";
            WebResponse response = null;
            Stream myStream = null;
            Stream writeStream = null;
            try
            {
                //修正以"."结尾的地址非法访问的问题
                Uri u=null;
                // Only addresses ending in "." go through MakeSpecialUri. A null url throws here
                // and is caught below, giving an empty result.
                if(!url.EndsWith("."))
                {
                    u=new Uri(url);
                }
                else
                {
                    u=MakeSpecialUri(url);
                }
                //下面的三行用于建立与远程URL的HTTP连接
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(u);
                // Timeout limits GetResponse, while ReadWriteTimeout limits each read of the body
                // stream.
                httpRequest.Timeout = 30000;//30秒超时
                httpRequest.ReadWriteTimeout = 60000;//1分钟读超时
                response = httpRequest.GetResponse();
                // A response whose content type starts with "text/", e.g. text/html, is not
                // written to disk.
                if (!response.ContentType.ToLower().StartsWith("text/"))//排除不当的文件类型
                {
                    fileName = GetNewFileName(url);
                    writeStream = File.Create(fileName);
                    // Copies in 1 KB chunks until Read returns 0 at the end of the stream.
                    byte[] buffer = new byte[1024];
                    myStream = response.GetResponseStream();
                    int k = -1;
                    do
                    {
                        //从HttpWebRequest的本地缓冲区里读取数据到buffer缓存里,k等于0就读完了.
                        k = myStream.Read(buffer, 0, buffer.Length);
                        if (k > 0)
                        {
                            //把读出来到的buffer里的数据写到文件里.
                            writeStream.Write(buffer, 0, k);
                        }
                    } while (k > 0);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and turned into an empty result. This includes timeouts
                // and error statuses thrown by GetResponse.
                ExceptionLog.WriteLog("下载图片失败，地址:" + url + e.Message);
                fileName = "";
            }
            finally
            {
                // Both streams are closed, then the response, whether or not the download
                // succeeded.
                if (myStream != null)
                {
                    myStream.Close();
                    myStream.Dispose();
                }
                if (writeStream != null)
                {
                    writeStream.Close();
                    writeStream.Dispose();
                }
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
            }
            return fileName;
        }
        /// <summary>
        /// Always writes JPEG data whatever the file extension, and disposes the source image even
        /// when it was saved directly. Errors are logged and rethrown.
        /// </summary>
        private static void Save(Image image, string fileName)
        {
            try
            {
                // Indexed formats from the table are drawn onto a new 32bpp ARGB bitmap with
                // high-quality settings, and that copy is saved. Other formats are saved directly.
                if (IsPixelFormatIndexed(image.PixelFormat))
                {
                    Bitmap bmp = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        //高采样！        
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        g.DrawImage(image, 0, 0);
                    }
                    bmp.Save(fileName, ImageFormat.Jpeg);
                    bmp.Dispose(); 
                }
                else
                {
                    image.Save(fileName, ImageFormat.Jpeg);
                }
                image.Dispose();
            }
            catch (Exception e)
            { ExceptionLog.WriteLog(e); throw; }
        }
        /// <summary>
        /// 获取新的文件名
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        private static string GetNewFileName(string src)
        {
            //获取保存文件的目录所在绝对路径
            string filePath = AppConfig.CurrentDomainDirectory + "temp\\";
            if (!System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.CreateDirectory(filePath);
            }
            if (!filePath.EndsWith("\\"))
            {
                filePath += "\\";
            }
            string result = Guid.NewGuid().ToString();
            if (src.IndexOf(".jpg", StringComparison.OrdinalIgnoreCase) > 0)
            {
                result += ".jpg";
            }
            else if (src.IndexOf(".gif", StringComparison.OrdinalIgnoreCase) > 0)
            {
                result += ".gif";
            }
            else if (src.IndexOf(".jpeg", StringComparison.OrdinalIgnoreCase) > 0)
            {
                result += ".jpeg";
            }
            else if (src.IndexOf(".png", StringComparison.OrdinalIgnoreCase) > 0)
            {
                result += ".png";
            }
            else
            {
                result += ".jpg";
            }
            result = filePath + result;
            // On a name clash the method calls itself to draw a fresh GUID.
            if (System.IO.File.Exists(result))
            {
                result = GetNewFileName(src);
            }
            return result;
        }
        /// <summary>
        /// 通过下载URL中的资源来获取图片
        /// </summary>
        /// <param name="he"></param>
        /// <returns></returns>
        private static string GetImgByDownloadFromUrl(IHTMLElement he, string property)
        {
            string htm = he.outerHTML;
            // Group 1 captures the opening quote and group 2 the address up to the matching
            // closing quote. The property is inserted into the pattern as given, and only the
            // first match is used.
            string pattern = @"<img.*?\s" + property + @"=([\""\'])([^\""\']+?)\1.*?>";
            Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);
            MatchCollection colls = reg.Matches(htm, 0);
            if (colls.Count > 0 && colls[0].Groups.Count > 1)
            {
                string url = null;
                string tmpUrl = "";
                // Groups are scanned from group 0 (the whole tag) upward for a value starting with
                // "http", which also covers https. Group 0 starts with "<img" and group 1 is a
                // quote, so only group 2 can qualify.
                for (int i = 0; i < colls[0].Groups.Count; i++)
                {
                    tmpUrl = colls[0].Groups[i].Value;
                    if (tmpUrl.IndexOf("http") == 0)
                    {
                        url = tmpUrl;
                        break;
                    }
                }
                if (url == null)
                {
                    url = colls[0].Groups[colls[0].Groups.Count - 1].Value;
                    Uri absUri;
                    IHTMLDocument2 doc = he.document as IHTMLDocument2;
                    if (doc != null && doc.url != null && Uri.TryCreate(new Uri(doc.url), url, out absUri))
                    {
                        url = absUri.AbsoluteUri;
                    }
                }
                return DownLoadPicture(url);
            }
            else
            {
                // Fallback for a property followed by parentheses, e.g. src(...). The text inside
                // is downloaded as it stands, without resolving it against the page.
                pattern = @"<img.*?\s" + property + @"\((.*?)\)";
                reg = new Regex(pattern, RegexOptions.IgnoreCase);
                colls = reg.Matches(htm, 0);
                if (colls.Count > 0 && colls[0].Groups.Count > 1)
                {
                    string url = colls[0].Groups[1].Value;
                    return DownLoadPicture(url);
                }
            }
            // No recognisable address gives null, whereas a failed download returns an empty
            // string.
            return null;
        }
        private static void SetClipboardData(IDataObject ordiData)
        {
            // Any clipboard error is swallowed, so a failure while restoring the clipboard does
            // not abort the image gather.
            try
            {
                if (ordiData == null)
                {
                    //不能用SetDataObject(null),因为C#这样操作会抛出异常
                    Clipboard.Clear();
                }
                else
                {
                    //如果不用这个调用方式、换用一般设置剪贴板内容的方式，也必须采用指定重试的方式，一般的方式如下：
                    //Clipboard.SetImage(image)
                    Clipboard.SetDataObject(ordiData,   //对于其它类型好象第三个参数要设置成true，但好象会导致错误：未找到关键帧
                    true, 3, 100); 
                }
            }
            catch 
            { 
            }
        }
        /// <summary>
        /// Copies each format the source reports, without conversions, into a new DataObject, so
        /// the earlier content is held before the browser's Copy replaces the clipboard. Formats
        /// that throw or return null are skipped, and a null source gives null.
        /// </summary>
        private static IDataObject CopyDataObject(IDataObject source)
        {
            if (source == null)
            {
                return null;
            }
            DataObject copy = new DataObject();
            foreach (string format in source.GetFormats(false))
            {
                try
                {
                    object data = source.GetData(format, false);
                    if (data != null)
                    {
                        copy.SetData(format, false, data);
                    }
                }
                catch
                {
                }
            }
            return copy;
        }
        private static void SetClipboardDataSafe(MyWebBrowser wb, IDataObject ordiData)
        {
            // When called off the label's thread, the write runs there through the blocking
            // Invoke, since clipboard calls need an STA thread. Otherwise it runs directly.
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                SetClipboardDataDel del = new SetClipboardDataDel(SetClipboardData);
                WebBrowserDisposer.CommonLabel.Invoke(del, new object[]{ordiData});
            }
            else 
            {
                SetClipboardData(ordiData);
            }
        }
        /// <summary>
        /// 从浏览器中的页面，利用html选中图片再复制到剪贴板的方式来下载图片
        /// </summary>
        /// <param name="he"></param>
        /// <returns></returns>
        private static string GetImgFromWebBrowser(MyWebBrowser wb, IHTMLElement he, string property)
        {         
            try
            {
                //先保存原剪贴板的内容
                IDataObject savedClipboardData = CopyDataObject(System.Windows.Forms.Clipboard.GetDataObject());
                //将图片生成选定内容，再将其压入剪贴板
                IHTMLDocument2 doc2 = he.document as IHTMLDocument2;
                // The img element is wrapped in a control range of the body and copied with the
                // browser's own Copy command, which puts the image on the clipboard.
                IHTMLControlElement control2 = (object)he as IHTMLControlElement;
                IHTMLControlRange range = (IHTMLControlRange)((DispHTMLBody)doc2.body).createControlRange();
                range.add(control2);
                range.execCommand("Copy", false, null);
                control2 = null;
                range = null;
                doc2 = null;

                // The src attribute is read only so GetNewFileName can pick a file extension from
                // it.
                object objUrl = he.getAttribute("src", 0);
                string url = "";
                if (objUrl != null)
                {
                    url = objUrl.ToString();
                }

                // The image is taken from the clipboard before the clipboard is cleared and
                // restored, because restoring first would replace it.
                if (System.Windows.Forms.Clipboard.ContainsImage())
                {
                    Image imgFromClipboard = System.Windows.Forms.Clipboard.GetImage();
                    //恢复原剪贴板的内容
                    SetClipboardDataSafe(wb, null);
                    if (savedClipboardData != null)
                    {
                        SetClipboardDataSafe(wb, savedClipboardData);
                    }
                    // Saved as JPEG data whatever extension GetNewFileName picked. The returned
                    // value is the full path in the temp folder.
                    if (imgFromClipboard != null)
                    {
                        string filename = GatherUtil.GetNewFileName(url);
                        GatherUtil.Save(imgFromClipboard, filename);
                        return filename;
                    }
                }
                else
                {
                    //恢复原剪贴板的内容
                    SetClipboardDataSafe(wb, null);
                    if (savedClipboardData != null)
                    {
                        SetClipboardDataSafe(wb, savedClipboardData);
                    }
                }
            }
            catch(Exception e)
            {
                // Errors are logged and the method returns null, the same as when no image reached
                // the clipboard.
                ExceptionLog.WriteLog(e, "下载图片时出现异常");
            }
            return null;
        }

        /// <summary>
        /// 通过下载网址资源或在指定的wb中利用html选中图片再复制到剪贴板的方式来下载图片
        /// </summary>
        /// <param name="wb">关联的WebBrowser</param>
        /// <param name="he">为图片HTML元素</param>
        /// <param name="property">图片地址所在的属性，为空时使用src</param>
        /// <param name="gatherFromWebBrowser">true表示从WebBrowser中将选中的html图片复制到剪贴板的方式来下载图片，
        /// false表示直接下载地址中的资源</param>
        /// <returns></returns>
        public static string GetImg(MyWebBrowser wb, IHTMLElement he, string property, bool gatherFromWebBrowser)
        {
            // Anything other than an img element, compared case-insensitively, yields null before
            // either route runs.
            if (he == null || he.tagName == null || he.tagName.ToLower() != "img")
            {
                return null;
            }
            // A null or blank property falls back to src, and the value is then trimmed and
            // lower-cased.
            if (property == null || property.Trim().Length <= 0)
            {
                property = "src";
            }
            property = property.ToLower().Trim();
            if (gatherFromWebBrowser)
            {
                return GetImgFromWebBrowser(wb, he, property);
            }
            else
            {
                return GetImgByDownloadFromUrl(he, property);
            }
        }
       
        public static string TransPic(string fileName)
        {
            // Returns null for a null name or a file that does not exist.
            if (fileName == null)
            {
                return null;
            }
            if (!File.Exists(fileName))
            {
                return null;
            }
            // Keeps the file's name and moves it into pic\yyyy\MM\dd\ under
            // AppConfig.CurrentDomainDirectory, using today's local date.
            FileInfo fi = new FileInfo(fileName);
            string desFileName = fi.Name;
            //获取保存文件的目录所在绝对路径
            string dir = AppConfig.CurrentDomainDirectory + "pic\\" + DateTime.Today.ToString("yyyy") + "\\" + DateTime.Today.ToString("MM") + "\\" + DateTime.Today.ToString("dd") + "\\";
            if (!System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
            if (!dir.EndsWith("\\"))
            {
                dir += "\\";
            }
            desFileName = dir + desFileName;
            // Copies with overwrite, then deletes the source. This is skipped when source and
            // destination are the same path ignoring case, so a file already in place is left
            // alone.
            if (desFileName.ToLower() != fi.FullName.ToLower())
            {
                File.Copy(fileName, desFileName, true);
                File.Delete(fileName);
            }
            // The result is relative to AppConfig.CurrentDomainDirectory, found by cutting off
            // that prefix's length. For example, directory "D:\app\" gives
            // "pic\yyyy\MM\dd\name.jpg".
            return desFileName.Substring(AppConfig.CurrentDomainDirectory.Length);
        }

        public GatherUtil()
        {
        }
    }
}
