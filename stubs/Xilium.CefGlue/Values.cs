// Stand-in for the CefGlue values that jalreroDemo's handlers receive: V8 values, key events, the context menu
// model, download items and callbacks, cookies.
using System;
using System.Collections.Generic;

namespace Xilium.CefGlue
{
    /// <summary>A JavaScript value; the stand-in makes strings, the only kind its callers create.</summary>
    public sealed class CefV8Value
    {
        private readonly object value;

        private CefV8Value(object value)
        {
            this.value = value;
        }

        public static CefV8Value CreateString(string value)
        {
            return new CefV8Value(value ?? "");
        }

        public bool IsArray { get { return value is CefV8Value[]; } }
        public bool IsBool { get { return value is bool; } }
        public bool IsDate { get { return value is DateTime; } }
        public bool IsDouble { get { return value is double; } }
        public bool IsInt { get { return value is int; } }
        public bool IsString { get { return value is string; } }
        public bool IsUInt { get { return value is uint; } }
        public bool IsNull { get { return value == null; } }
        public bool IsFunction { get { return false; } }
        public bool IsObject { get { return IsArray || IsDate; } }
        public bool IsUndefined { get { return false; } }
        public bool IsUserCreated { get { return false; } }

        public bool GetBoolValue() { return (bool)value; }
        public DateTime GetDateValue() { return (DateTime)value; }
        public double GetDoubleValue() { return (double)value; }
        public int GetIntValue() { return (int)value; }
        public string GetStringValue() { return (string)value; }
        public uint GetUIntValue() { return (uint)value; }
        public int GetArrayLength() { return ((CefV8Value[])value).Length; }
        public CefV8Value GetValue(int index) { return ((CefV8Value[])value)[index]; }
    }

    [Flags]
    public enum CefEventFlags
    {
        None = 0,
        ShiftDown = 1 << 1,
        ControlDown = 1 << 2,
        AltDown = 1 << 3
    }

    public enum CefKeyEventType
    {
        RawKeyDown,
        KeyDown,
        KeyUp,
        Char
    }

    public sealed class CefKeyEvent
    {
        public CefKeyEventType EventType { get; set; }
        public CefEventFlags Modifiers { get; set; }
        public int WindowsKeyCode { get; set; }
        public char Character { get; set; }
        public bool FocusOnEditableField { get; set; }
    }

    public sealed class CefContextMenuParams
    {
    }

    /// <summary>The items of a context menu, in the order they were added.</summary>
    public sealed class CefMenuModel
    {
        private readonly List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();

        public int Count { get { return items.Count; } }

        public bool Clear()
        {
            items.Clear();
            return true;
        }

        public bool AddItem(int commandId, string label)
        {
            items.Add(new KeyValuePair<int, string>(commandId, label));
            return true;
        }

        /// <summary>
        /// An index out of range throws here, unlike CEF, which gives -1.
        /// </summary>
        public int GetCommandIdAt(int index)
        {
            return items[index].Key;
        }

        /// <summary>
        /// An index out of range throws here, unlike CEF, which gives an empty label.
        /// </summary>
        public string GetLabelAt(int index)
        {
            return items[index].Value;
        }
    }

    public sealed class CefDownloadItem
    {
        public bool IsComplete { get; set; }
    }

    /// <summary>Keeps where the download is to go and whether the Save As dialog is to be shown.</summary>
    public sealed class CefBeforeDownloadCallback
    {
        public bool Continued { get; private set; }
        public string DownloadPath { get; private set; }
        public bool ShowDialog { get; private set; }

        /// <summary>
        /// Only records the arguments and starts no download, unlike CEF, where Continue lets the
        /// download go on to the given path.
        /// </summary>
        public void Continue(string downloadPath, bool showDialog)
        {
            Continued = true;
            DownloadPath = downloadPath;
            ShowDialog = showDialog;
        }
    }

    public sealed class CefDownloadItemCallback
    {
    }

    public sealed class CefCookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Domain { get; set; }
        public string Path { get; set; }
    }
}
