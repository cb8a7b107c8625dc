// Stand-in for CefSharp.Cef and CefSharp.CefSettings: there is no Chromium here; starting keeps the settings
// (the browsers' cookie folder), shutting down does nothing.
namespace CefSharp
{
    public class CefSettings
    {
        public string CachePath { get; set; }
        public bool PersistSessionCookies { get; set; }
        public bool MultiThreadedMessageLoop { get; set; }
    }

    public static class Cef
    {
        internal static CefSettings Settings { get; private set; }

        public static bool Initialize(CefSettings settings)
        {
            Settings = settings;
            return true;
        }

        public static void Shutdown()
        {
        }
    }
}
