/*
 * Replaces the page's right-click menu with four fixed commands and runs the chosen one on the
 * clicked frame. OnBeforeContextMenu builds the menu from the ID fields, and OnContextMenuCommand
 * matches the same fields. Any change to an ID must therefore apply to both methods.
 */
using Xilium.CefGlue;

namespace jalrero.Demo.Browser
{
    sealed class WebMenuHandler : CefContextMenuHandler
    {
        #region 属性
        private readonly WebBrowser _core;
        /// <summary>
        /// 复制菜单
        /// </summary>
        private int Copy = 1000;
        /// <summary>
        /// 剪切菜单
        /// </summary>
        private int Cut = 1001;
        /// <summary>
        /// 粘贴菜单
        /// </summary>
        private int Paste = 1002;
        /// <summary>
        /// 刷新菜单
        /// </summary>
        private int Refresh = 1003;
        #endregion

        public WebMenuHandler(WebBrowser core)
        {
            _core = core;
        }

        protected override void OnBeforeContextMenu(CefBrowser browser, CefFrame frame, CefContextMenuParams state, CefMenuModel model)
        {
            // Clearing first drops every default entry, so only these four commands appear, in
            // this order.
            model.Clear();
            model.AddItem(Copy, "复制");
            model.AddItem(Cut, "剪切");
            model.AddItem(Paste, "粘贴");
            model.AddItem(Refresh, "刷新");
            base.OnBeforeContextMenu(browser, frame, state, model);
        }

        protected override bool OnContextMenuCommand(CefBrowser browser, CefFrame frame, CefContextMenuParams state, int commandId, CefEventFlags eventFlags)
        {
            if (commandId == Copy)//复制
            {
                frame.Copy();
            }
            if (commandId == Cut)//剪切
            {
                frame.Cut();
            }
            if (commandId == Paste)//粘贴
            {
                frame.Paste();
            }
            if (commandId == Refresh)//刷新
            {
                // A frame that has a URL is reloaded through its browser. A frame with no URL is
                // sent to the core's StartUrl instead; if StartUrl is empty too, the command does
                // nothing.
                if (!string.IsNullOrEmpty(frame.Url))
                {
                    //如果加载出错则此处加载出错页,如果正常加载则刷新本页
                    frame.Browser.Reload();
                }
                else
                {
                    if (!string.IsNullOrEmpty(_core.StartUrl))
                    {
                        frame.LoadUrl(_core.StartUrl);
                    }
                }
            }
            // The base result is returned, not true, even after the command has run.
            return base.OnContextMenuCommand(browser, frame, state, commandId, eventFlags);
        }
    }
}
