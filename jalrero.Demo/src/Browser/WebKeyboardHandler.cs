/*
 * Passes each raw key-down from the page to the owning WebBrowser through OnPreviewKeyDown before
 * CEF processes the key, then leaves the key to CEF's normal handling.
 */
using System;
using Xilium.CefGlue;

namespace jalrero.Demo.Browser
{
    /// <summary>
    /// 键盘输入处理
    /// </summary>
    public class WebKeyboardHandler : CefKeyboardHandler
    {
        #region 属性
        private readonly WebBrowser _core;
        #endregion

        public WebKeyboardHandler(WebBrowser core)
        {
            _core = core;
        }

        protected override bool OnPreKeyEvent(CefBrowser browser, CefKeyEvent keyEvent, IntPtr os_event, out bool isKeyboardShortcut)
        {
            // Set to true before forwarding, so OnPreviewKeyDown always receives true for the
            // editable-field flag, whatever element has focus.
            keyEvent.FocusOnEditableField = true;
            if (keyEvent.EventType == CefKeyEventType.RawKeyDown)
            {
                //handle key down
                _core.OnPreviewKeyDown(keyEvent.Modifiers.HasFlag(CefEventFlags.AltDown), keyEvent.Modifiers.HasFlag(CefEventFlags.ControlDown), keyEvent.Modifiers.HasFlag(CefEventFlags.ShiftDown), keyEvent.FocusOnEditableField, keyEvent.WindowsKeyCode, keyEvent.Character);
            }
            // Nothing here marks the key as consumed; the base implementation's result is returned
            // unchanged for both key-down and other events.
            return base.OnPreKeyEvent(browser, keyEvent, os_event, out isKeyboardShortcut);
        }
        protected override bool OnKeyEvent(CefBrowser browser, CefKeyEvent keyEvent, IntPtr osEvent)
        {
            return base.OnKeyEvent(browser, keyEvent, osEvent);
        }
    }
}
