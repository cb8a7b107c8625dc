/*
 * Emulates a few user32 window calls over WinForms objects instead of native handles. A handle is
 * mapped back to its control with Control.FromHandle, so only controls created by this process are
 * found or changed, and an unknown handle gives IntPtr.Zero or false. FindWindow scans
 * Application.OpenForms and FindWindowEx walks one parent's direct Controls; both match through
 * IsWindow, and the handles they return are what SendMessage and ShowWinow act on.
 */
using System;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 窗口操作：以WinForms的窗体和控件代替user32的窗口句柄操作
    /// </summary>
    public static class WindowsApi
    {
        public enum ShowWindowFlags
        {
            SW_SHOW = 5
        }

        /// <summary>
        /// Message and command numbers keep their Win32 values, so callers pass the same constants
        /// they would give user32.
        /// </summary>
        private const int WM_SETFOCUS = 0x0007;
        private const int WM_SETTEXT = 0x000C;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;
        private const int BM_CLICK = 0x00F5;

        /// <summary>
        /// 向窗口发送消息（支持设置焦点、设置文本、关闭窗口、点击按钮）
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam)
        {
            Control ctl = Control.FromHandle(hWnd);
            if (ctl == null)
            {
                return IntPtr.Zero;
            }
            // Any other message, or a close or click aimed at a control of the wrong type, is
            // ignored.
            if (msg == WM_SETFOCUS)
            {
                ctl.Focus();
            }
            else if (msg == WM_SETTEXT)
            {
                ctl.Text = lParam;
            }
            else if (msg == WM_SYSCOMMAND && (int)wParam == SC_CLOSE && ctl is Form)
            {
                ((Form)ctl).Close();
            }
            else if (msg == BM_CLICK && ctl is IButtonControl)
            {
                ((IButtonControl)ctl).PerformClick();
            }
            // Zero is returned whether or not the message was acted on.
            return IntPtr.Zero;
        }

        /// <summary>
        /// 按类名和标题查找本程序打开的窗体
        /// </summary>
        public static IntPtr FindWindow(string className, string windowName)
        {
            // The first matching open form wins, in Application.OpenForms order.
            foreach (Form form in Application.OpenForms)
            {
                if (IsWindow(form, className, windowName))
                {
                    return form.Handle;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// 在父窗口的子控件中，从childAfter之后按类名和标题查找
        /// </summary>
        public static IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string className, string windowName)
        {
            Control parent = Control.FromHandle(hwndParent);
            if (parent == null)
            {
                return IntPtr.Zero;
            }
            // Matching starts at the first child when hwndChildAfter is Zero; otherwise only
            // children after the one with that handle are tested. With children A, B, C and A's
            // handle, A is skipped, after turns true, and B is tested next; a handle not among the
            // children finds nothing.
            bool after = hwndChildAfter == IntPtr.Zero;
            foreach (Control child in parent.Controls)
            {
                if (after && IsWindow(child, className, windowName))
                {
                    return child.Handle;
                }
                after = after || child.Handle == hwndChildAfter;
            }
            return IntPtr.Zero;
        }

        public static bool ShowWinow(IntPtr hWnd, ShowWindowFlags flags)
        {
            Control ctl = Control.FromHandle(hWnd);
            if (ctl == null)
            {
                return false;
            }
            // The flags are not read; any resolved control is shown and true is returned.
            ctl.Show();
            return true;
        }

        /// <summary>
        /// Win32窗口类名对应的WinForms控件类型；标题为null时不比较标题
        /// </summary>
        private static bool IsWindow(Control ctl, string className, string windowName)
        {
            // A null windowName skips the title test, and a null className accepts any control
            // type.
            if (windowName != null && ctl.Text != windowName)
            {
                return false;
            }
            switch (className)
            {
                case null:
                    return true;
                // Known Win32 class names map to WinForms base types, so any Form counts as a
                // dialog and any ButtonBase as a button.
                case "#32770":
                    return ctl is Form;
                case "Button":
                    return ctl is ButtonBase;
                case "Edit":
                    return ctl is TextBoxBase;
                case "ComboBox":
                case "ComboBoxEx32":
                    return ctl is ComboBox;
                // Any other name must equal the control's short .NET type name, e.g. "TextBox"; a
                // subclass with its own type name does not match.
                default:
                    return ctl.GetType().Name == className;
            }
        }
    }
}
