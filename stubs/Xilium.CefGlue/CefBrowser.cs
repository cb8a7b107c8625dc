// Stand-in for CefGlue's CefBrowser, CefFrame, CefProcessMessage and CefWebBrowser: a browser keeps the address of
// its main frame, and a frame keeps a text selection that Copy / Cut / Paste work on; nothing is rendered.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Xilium.CefGlue
{
    public sealed class CefBrowser
    {
        private readonly CefFrame mainFrame;

        public CefBrowser(bool isPopup = false)
        {
            IsPopup = isPopup;
            mainFrame = new CefFrame(this);
        }

        public bool IsPopup { get; private set; }
        public bool HasDocument { get { return !string.IsNullOrEmpty(mainFrame.Url); } }

        public CefFrame GetMainFrame()
        {
            return mainFrame;
        }

        public void Reload()
        {
            mainFrame.LoadUrl(mainFrame.Url);
        }

        // There is no other process here to receive the message.
        public bool SendProcessMessage(CefProcessId target, CefProcessMessage message)
        {
            return false;
        }
    }

    public sealed class CefFrame
    {
        // The clipboard that the frames of the stand-in share.
        private static string clipboard = "";

        internal CefFrame(CefBrowser browser)
        {
            Browser = browser;
        }

        public CefBrowser Browser { get; private set; }
        public string Url { get; private set; }
        public string SelectedText { get; set; }

        // A newly loaded page has no selection.
        public void LoadUrl(string url)
        {
            Url = url;
            SelectedText = "";
        }

        // There is no script engine here: the script runs to nothing.
        public void ExecuteJavaScript(string code, string url, int line)
        {
        }

        public void Copy()
        {
            if (!string.IsNullOrEmpty(SelectedText))
            {
                clipboard = SelectedText;
            }
        }

        public void Cut()
        {
            Copy();
            SelectedText = "";
        }

        // The pasted text replaces the selection.
        public void Paste()
        {
            SelectedText = clipboard;
        }
    }

    public enum CefProcessId
    {
        Browser,
        Renderer
    }

    public sealed class CefProcessMessage
    {
        private CefProcessMessage(string name)
        {
            Name = name;
            Arguments = new CefListValue();
        }

        public string Name { get; private set; }
        public CefListValue Arguments { get; private set; }

        public static CefProcessMessage Create(string name)
        {
            return new CefProcessMessage(name);
        }
    }

    public sealed class CefListValue
    {
        private readonly List<string> values = new List<string>();

        public bool SetString(int index, string value)
        {
            while (values.Count <= index)
            {
                values.Add(null);
            }
            values[index] = value;
            return true;
        }
    }

    // CefGlue keeps this control in Xilium.CefGlue.WindowsForms; its caller imports only Xilium.CefGlue.
    public class CefWebBrowser : Control
    {
    }
}
