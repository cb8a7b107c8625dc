/*
 * Hands every cookie that CEF enumerates to the SendCookie subscribers, one call per cookie, and
 * leaves the cookie in the store. Callers must collect the cookies themselves inside their
 * handler.
 */
using System;
using Xilium.CefGlue;

namespace jalrero.Demo.Browser
{
    /// <summary>
    /// Cookie记录器
    /// </summary>
    public class CwbCookieVisitor : CefCookieVisitor
    {
        private event Action<CefCookie> m_sendCookie;

        /// <summary>
        /// Cookie获取时执行
        /// </summary>
        public event Action<CefCookie> SendCookie
        {
            add { m_sendCookie += value; }
            remove { m_sendCookie -= value; }
        }

        /// <summary>
        /// Returning true asks CEF to keep visiting the remaining cookies. delete stays false, so
        /// reading cookies never removes one. count and total are not used.
        /// </summary>
        protected override bool Visit(CefCookie cookie, int count, int total, out bool delete)
        {
            delete = false;
            if (m_sendCookie != null)
            {
                m_sendCookie(cookie);
            }
            return true;
        }
    }
}
