/*
 * Saves the content at a URL to a local file through WebClient, which blocks, creates or
 * overwrites the file and throws WebException on failure.
 */
using System.Net;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 把网页保存为本地文件
    /// </summary>
    static class HttpFileDownloader
    {
        public static void DownloadFile(string url, string fileName)
        {
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(url, fileName);
            }
        }
    }
}
