/*
 * Removes one URL's entry from the WinINet cache through a P/Invoke into wininet.dll.
 */
using System;
using System.Runtime.InteropServices;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 清除IE缓存
    /// </summary>
    public static class ClearIECache
    {
        /// <summary>
        /// SetLastError lets callers read the Win32 error after a failed call.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool DeleteUrlCacheEntry(string lpszUrlName);

        /// <summary>
        /// 删除指定网址的缓存；没有IE缓存（非Windows）时不做任何事
        /// </summary>
        public static void DeleteIECacheByUrl(string url)
        {
            // Only DllNotFoundException is caught, so on systems without wininet.dll the call does
            // nothing. The returned bool is not checked.
            try
            {
                DeleteUrlCacheEntry(url);
            }
            catch (DllNotFoundException)
            {
            }
        }
    }
}
