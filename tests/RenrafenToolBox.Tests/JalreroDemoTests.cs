/*
 * Tests for the browser demo's handlers, each called directly with hand-built event objects. The
 * keyboard handler turns raw key-downs into `WebBrowser.PreviewKeyDown` key data. The menu handler
 * runs numbered commands against frames, with one `WebMenuHandler` for all three calls. The
 * download handler passes the save-as choice to CEF's callback, and the cookie visitor raises
 * `SendCookie` for each cookie it visits.
 */
using System;
using System.Linq;
using Keys = System.Windows.Forms.Keys;
using jalrero.Demo.Browser;
using Xilium.CefGlue;
using Xunit;

namespace RenrafenToolBox.Tests
{
    public class JalreroDemoTests
    {
        [Fact]
        public void KeyboardHandlerForwardsRawKeyDownsWithEachModifierToTheWebBrowser()
        {
            var core = new WebBrowser();
            // Stays `Keys.None` until the handler raises `PreviewKeyDown`, so it shows whether an
            // event got through.
            Keys got = Keys.None;
            core.PreviewKeyDown += (s, e) => got = e.KeyData;
            var handler = new WebKeyboardHandler(core);
            bool shortcut;

            // A `KeyUp` must not reach `PreviewKeyDown`, so `got` is still `None` afterwards.
            handler.CallOnPreKeyEvent(new CefBrowser(), new CefKeyEvent { EventType = CefKeyEventType.KeyUp, WindowsKeyCode = 'V' }, IntPtr.Zero, out shortcut);
            Assert.Equal(Keys.None, got);
            handler.CallOnPreKeyEvent(new CefBrowser(), new CefKeyEvent { EventType = CefKeyEventType.RawKeyDown, Modifiers = CefEventFlags.ControlDown | CefEventFlags.ShiftDown, WindowsKeyCode = 'V' }, IntPtr.Zero, out shortcut);
            // The key code 'V' is 86, the same value as `Keys.V`, and the Control and Shift event
            // flags are ORed onto it as `Keys.Control` and `Keys.Shift`.
            Assert.Equal(Keys.V | Keys.Control | Keys.Shift, got);
        }

        [Fact]
        public void TheMenuCopiesIntoAnotherFrameAndRefreshesAPageWithoutAddressToTheStartPage()
        {
            var handler = new WebMenuHandler(new WebBrowser { StartUrl = "http://127.0.0.1/start.html" });
            var frame = new CefBrowser().GetMainFrame();
            frame.LoadUrl("http://127.0.0.1/goods.html");
            frame.SelectedText = "商品标题";
            var other = new CefBrowser().GetMainFrame();

            // Command 1000 runs on the frame with loaded text and 1002 on a second browser's
            // frame. The selection moving across shows that the one handler carries the copied
            // text between them.
            handler.CallOnContextMenuCommand(frame.Browser, frame, new CefContextMenuParams(), 1000, CefEventFlags.None);
            handler.CallOnContextMenuCommand(other.Browser, other, new CefContextMenuParams(), 1002, CefEventFlags.None);
            Assert.Equal("商品标题", other.SelectedText);
            // The other frame never loaded an address, so command 1003 makes the handler load the
            // `WebBrowser`'s `StartUrl` into it.
            handler.CallOnContextMenuCommand(other.Browser, other, new CefContextMenuParams(), 1003, CefEventFlags.None);
            Assert.Equal("http://127.0.0.1/start.html", other.Url);
        }

        [Fact]
        public void ADownloadGoesOnToCefsSaveAsDialog()
        {
            var saveAs = new CefBeforeDownloadCallback();
            new WebDownloadHandler(new WebBrowser()).CallOnBeforeDownload(new CefBrowser(), new CefDownloadItem(), "订单.xlsx", saveAs);
            Assert.True(saveAs.Continued && saveAs.ShowDialog);
            Assert.Equal("", saveAs.DownloadPath);
        }

        [Fact]
        public void TheCookieVisitorHandsOnEachCookieAndDeletesNone()
        {
            var cookies = new System.Collections.Generic.List<CefCookie>();
            var visitor = new CwbCookieVisitor();
            visitor.SendCookie += cookies.Add;
            bool delete;
            // `Visit` must return true so that visiting goes on past this cookie (index 0 of 1).
            // `delete` stays false, so the cookie is kept.
            Assert.True(visitor.CallVisit(new CefCookie { Name = "PASS_ID", Value = "abc123" }, 0, 1, out delete));
            Assert.False(delete);
            Assert.Equal("abc123", cookies.Single().Value);
        }
    }
}
