using System;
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
            Keys got = Keys.None;
            core.PreviewKeyDown += (s, e) => got = e.KeyData;
            var handler = new WebKeyboardHandler(core);
            bool shortcut;

            handler.CallOnPreKeyEvent(new CefBrowser(), new CefKeyEvent { EventType = CefKeyEventType.KeyUp, WindowsKeyCode = 'V' }, IntPtr.Zero, out shortcut);
            Assert.Equal(Keys.None, got);
            handler.CallOnPreKeyEvent(new CefBrowser(), new CefKeyEvent { EventType = CefKeyEventType.RawKeyDown, Modifiers = CefEventFlags.ControlDown | CefEventFlags.ShiftDown, WindowsKeyCode = 'V' }, IntPtr.Zero, out shortcut);
            Assert.Equal(Keys.V | Keys.Control | Keys.Shift, got);
        }
    }
}
