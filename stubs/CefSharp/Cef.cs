// Stand-in for CefSharp.Cef and CefSharp.CefSettings: there is no Chromium here, so starting and shutting it down do nothing.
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
        public static bool Initialize(CefSettings settings)
        {
            return true;
        }

        public static void Shutdown()
        {
        }
    }
}
