/*
 * Keeps a most-recent-first cache of at most twenty WebBrowserInfo pages, one per address without
 * its query string. AddWebBrowserInfo puts a new page at the front and trims the tail. It
 * overwrites an already cached page in place without moving it. GetWBByUrl scans from the front
 * and returns the first page whose lower-case address contains the given text.
 */
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 缓存最近使用的的WB浏览器
    /// </summary>
    internal class WebBrowserInfoQueue
    {
        public WebBrowserInfoQueue()
        {
            list = new List<WebBrowserInfo>();
        }

        /// <summary>
        /// Index 0 holds the most recently added page.
        /// </summary>
        private IList<WebBrowserInfo> list;

        /// <summary>
        /// 获取wb所在的Queue，若不存在，则返回-1
        /// </summary>
        /// <param name="wb"></param>
        /// <returns></returns>
        private int GetIndexInQueque(WebBrowserInfo wb)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Pages that differ only in their query string count as one entry, so loading the
                // same page with other parameters replaces the earlier entry.
                if (wb.UrlNoQuery == list[i].UrlNoQuery)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 将WebBrowserInfo添加到队列中。注意应该在DocumentCompleted事件第一个方法调用
        /// </summary>
        internal void AddWebBrowserInfo(WebBrowserInfo wb)
        {
            wb.WB.Silent = true;
            int index = GetIndexInQueque(wb);
            if (index == -1)
            {
                //队列已满时移除队尾
                while (list.Count > 19)
                {
                    list.RemoveAt(list.Count - 1);
                }
                //加到队列队头
                list.Insert(0, wb);
                return;
            }
            else if (index > 19)
            {
                //队列已满时移除队尾
                while (list.Count > 19)
                {
                    list.RemoveAt(list.Count - 1);
                }
                //加到队列队头
                list.Insert(0, wb);
                return;
            }
            else
            {
                //替换原来位置上的浏览器
                while (list.Count > 20)
                {
                    list.RemoveAt(list.Count - 1);
                }
                list[index] = wb;
            }
        }

        /// <summary>
        /// 获取缓存的WebBrowserInfo
        /// </summary>
        internal WebBrowserInfo GetWBByUrl(string url)
        {
            if (url == null || url.Trim().Length <= 0)
            {
                return null;
            }
            url = url.Trim().ToLower();
            for (int i = 0; i < list.Count; i++)
            {
                // The first match wins, so a short text such as "edit" returns the most recently
                // added page whose address contains it.
                if (list[i].LowerUrl.IndexOf(url) >= 0)
                {
                    return list[i];
                }
            }
            return null;
        }
    }
}
