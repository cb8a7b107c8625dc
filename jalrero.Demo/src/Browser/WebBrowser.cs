/*
 * The browser core that the handlers belong to: it keeps the start page, which the menu's Refresh
 * loads into a frame without an address, and raises PreviewKeyDown for each key-down that the
 * keyboard handler forwards.
 */
using System.Windows.Forms;

namespace jalrero.Demo.Browser
{
    /// <summary>
    /// 浏览器核心
    /// </summary>
    public class WebBrowser
    {
        /// <summary>
        /// 起始页
        /// </summary>
        public string StartUrl { get; set; }

        /// <summary>
        /// 按键按下(网页内)
        /// </summary>
        public event PreviewKeyDownEventHandler PreviewKeyDown;

        public void OnPreviewKeyDown(bool alt, bool ctrl, bool shift, bool editable, int windowsKeyCode, char character)
        {
            var keyData = (Keys)windowsKeyCode;
            if (alt) keyData |= Keys.Alt;
            if (ctrl) keyData |= Keys.Control;
            if (shift) keyData |= Keys.Shift;
            if (PreviewKeyDown != null)
            {
                PreviewKeyDown(this, new PreviewKeyDownEventArgs(keyData));
            }
        }
    }
}
