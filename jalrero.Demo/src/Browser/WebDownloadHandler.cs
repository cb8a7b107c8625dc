/*
 * Lets every download go ahead with CEF's default handling, and shows a page alert in the
 * originating browser once a download reports completion. CEF calls OnBeforeDownload once per
 * download, then calls OnDownloadUpdated repeatedly as progress changes. The WebBrowser passed to
 * the constructor is stored but neither callback reads it.
 */
using System;
using Xilium.CefGlue;
using Renrafen.CommonUtil;

namespace jalrero.Demo.Browser
{
    public class WebDownloadHandler : CefDownloadHandler
    {
        #region 属性
        private readonly WebBrowser _core;
        #endregion

        public WebDownloadHandler(WebBrowser core)
        {
            _core = core;
        }

        #region 下载文件前操作
        /// <summary>
        /// 下载文件前操作
        /// </summary>
        /// <param name="browser"></param>
        /// <param name="downloadItem"></param>
        /// <param name="suggestedName"></param>
        /// <param name="callback"></param>
        protected override void OnBeforeDownload(CefBrowser browser, CefDownloadItem downloadItem, string suggestedName, CefBeforeDownloadCallback callback)
        {
            try
            {
                // An empty path makes CEF use the suggested name in its default directory. Passing
                // true also shows the Save As dialog, so the user picks the final location.
                callback.Continue(string.Empty, true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        #endregion

        #region 处理下载更新回掉
        /// <summary>
        /// 处理下载更新回掉
        /// </summary>
        /// <param name="browser"></param>
        /// <param name="downloadItem"></param>
        /// <param name="callback"></param>
        protected override void OnDownloadUpdated(CefBrowser browser, CefDownloadItem downloadItem, CefDownloadItemCallback callback)
        {
            // Progress updates arrive many times during a download; only updates flagged complete
            // run the alert script in the main frame.
            if (downloadItem.IsComplete)
            {
                //通知下载完成
                try
                {
                    browser.GetMainFrame().ExecuteJavaScript("(function(){alert('下载完成！');})();", browser.GetMainFrame().Url, 0);
                    if (browser.IsPopup && !browser.HasDocument)
                    {
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                }
            }
        }
        #endregion
    }
}
