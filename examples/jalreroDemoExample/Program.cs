// Example for part 036: CEF would call these handlers; here Program calls each once through the
// CefGlue stand-in (stubs/Xilium.CefGlue) and prints what it did.
using System;
using System.Collections.Generic;
using jalrero.Demo.Browser;
using Xilium.CefGlue;

namespace jalreroDemoExample
{
    class Program
    {
        static void Main()
        {
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            var core = new WebBrowser { StartUrl = "http://127.0.0.1/start.html" };
            var browser = new CefBrowser();
            var frame = browser.GetMainFrame();
            frame.LoadUrl("http://127.0.0.1/goods.html");
            frame.SelectedText = "商品标题";

            // 右键菜单: 复制, then 粘贴 in a page without an address, then 刷新 there
            var menu = new WebMenuHandler(core);
            var model = new CefMenuModel();
            var state = new CefContextMenuParams();
            menu.CallOnBeforeContextMenu(browser, frame, state, model);
            var labels = new List<string>();
            for (int i = 0; i < model.Count; i++) labels.Add(model.GetCommandIdAt(i) + " " + model.GetLabelAt(i));
            Console.WriteLine("menu: " + string.Join(", ", labels));
            menu.CallOnContextMenuCommand(browser, frame, state, model.GetCommandIdAt(0), CefEventFlags.None);
            var other = new CefBrowser().GetMainFrame();
            menu.CallOnContextMenuCommand(other.Browser, other, state, model.GetCommandIdAt(2), CefEventFlags.None);
            Console.WriteLine("menu: " + model.GetLabelAt(0) + " of '" + frame.SelectedText + "', " + model.GetLabelAt(2) + " in another page gives '" + other.SelectedText + "'");
            menu.CallOnContextMenuCommand(other.Browser, other, state, model.GetCommandIdAt(3), CefEventFlags.None);
            Console.WriteLine("menu: " + model.GetLabelAt(3) + " of a page without address loads " + other.Url);

            // 下载: the handler leaves the path empty and asks CEF for its Save As dialog
            var download = new WebDownloadHandler(core);
            var saveAs = new CefBeforeDownloadCallback();
            download.CallOnBeforeDownload(browser, new CefDownloadItem(), "订单.xlsx", saveAs);
            Console.WriteLine("download: 订单.xlsx continued=" + saveAs.Continued + ", path='" + saveAs.DownloadPath + "' (CEF's default folder), Save As dialog asked=" + saveAs.ShowDialog);

            // 键盘: a raw Ctrl+C key-down goes on to WebBrowser.PreviewKeyDown
            core.PreviewKeyDown += (s, e) => Console.WriteLine("keyboard: WebBrowser got " + e.KeyData);
            var keyboard = new WebKeyboardHandler(core);
            bool isShortcut;
            keyboard.CallOnPreKeyEvent(browser, new CefKeyEvent { EventType = CefKeyEventType.RawKeyDown, Modifiers = CefEventFlags.ControlDown, WindowsKeyCode = 'C', Character = 'c' }, IntPtr.Zero, out isShortcut);

            // Cookie: the visitor hands each cookie to SendCookie and keeps it in the store
            var cookies = new List<CefCookie>();
            var visitor = new CwbCookieVisitor();
            visitor.SendCookie += cookies.Add;
            bool delete;
            var goOn = visitor.CallVisit(new CefCookie { Name = "PASS_ID", Value = "abc123", Domain = "127.0.0.1", Path = "/" }, 0, 1, out delete);
            Console.WriteLine("cookie: collected " + cookies.Count + ": " + cookies[0].Name + "=" + cookies[0].Value + ", delete=" + delete + ", go on=" + goOn);

            // JS: the page calls CallCSharpMethod(method, param)
            var js = new WebJsExtendHandler(browser);
            CefV8Value result;
            string exception;
            var handled = js.CallExecute("CallCSharpMethod", null, new[] { CefV8Value.CreateString("GetShop"), CefV8Value.CreateString("1") }, out result, out exception);
            Console.WriteLine("js: CallCSharpMethod handled=" + handled + ", returns '" + result.GetStringValue() + "'");
        }
    }
}
