// Stand-in for the CefGlue handler classes that jalreroDemo derives from. CEF calls the protected methods; here the
// public Call... methods stand in for CEF calling them.
using System;

namespace Xilium.CefGlue
{
    public abstract class CefContextMenuHandler
    {
        protected virtual void OnBeforeContextMenu(CefBrowser browser, CefFrame frame, CefContextMenuParams state, CefMenuModel model)
        {
        }

        protected virtual bool OnContextMenuCommand(CefBrowser browser, CefFrame frame, CefContextMenuParams state, int commandId, CefEventFlags eventFlags)
        {
            return false;
        }

        public void CallOnBeforeContextMenu(CefBrowser browser, CefFrame frame, CefContextMenuParams state, CefMenuModel model)
        {
            OnBeforeContextMenu(browser, frame, state, model);
        }

        public bool CallOnContextMenuCommand(CefBrowser browser, CefFrame frame, CefContextMenuParams state, int commandId, CefEventFlags eventFlags)
        {
            return OnContextMenuCommand(browser, frame, state, commandId, eventFlags);
        }
    }

    public abstract class CefKeyboardHandler
    {
        protected virtual bool OnPreKeyEvent(CefBrowser browser, CefKeyEvent keyEvent, IntPtr os_event, out bool isKeyboardShortcut)
        {
            isKeyboardShortcut = false;
            return false;
        }

        /// <summary>
        /// Nothing in this stub calls OnKeyEvent, since there is no Call method for it, unlike CEF,
        /// which calls it after the page has had the chance to handle the key event.
        /// </summary>
        protected virtual bool OnKeyEvent(CefBrowser browser, CefKeyEvent keyEvent, IntPtr osEvent)
        {
            return false;
        }

        public bool CallOnPreKeyEvent(CefBrowser browser, CefKeyEvent keyEvent, IntPtr os_event, out bool isKeyboardShortcut)
        {
            return OnPreKeyEvent(browser, keyEvent, os_event, out isKeyboardShortcut);
        }
    }

    public abstract class CefDownloadHandler
    {
        protected virtual void OnBeforeDownload(CefBrowser browser, CefDownloadItem downloadItem, string suggestedName, CefBeforeDownloadCallback callback)
        {
        }

        /// <summary>
        /// Nothing in this stub calls OnDownloadUpdated, unlike CEF, which calls it whenever a
        /// download's state or progress changes.
        /// </summary>
        protected virtual void OnDownloadUpdated(CefBrowser browser, CefDownloadItem downloadItem, CefDownloadItemCallback callback)
        {
        }

        public void CallOnBeforeDownload(CefBrowser browser, CefDownloadItem downloadItem, string suggestedName, CefBeforeDownloadCallback callback)
        {
            OnBeforeDownload(browser, downloadItem, suggestedName, callback);
        }
    }

    public abstract class CefCookieVisitor
    {
        protected abstract bool Visit(CefCookie cookie, int count, int total, out bool delete);

        public bool CallVisit(CefCookie cookie, int count, int total, out bool delete)
        {
            return Visit(cookie, count, total, out delete);
        }
    }

    public abstract class CefV8Handler
    {
        protected abstract bool Execute(string name, CefV8Value obj, CefV8Value[] arguments, out CefV8Value returnValue, out string exception);

        public bool CallExecute(string name, CefV8Value obj, CefV8Value[] arguments, out CefV8Value returnValue, out string exception)
        {
            return Execute(name, obj, arguments, out returnValue, out exception);
        }
    }
}
