// Stand-in for CefSharp.WinForms.ChromiumWebBrowser: there is no Chromium, so no page is drawn. The platform's
// pages (mms.pinduoduo.com) are played plainly from the stand-in platform's data file (appSettings
// "PlatformDataFile", else platform.json beside this assembly): a page without a signed-in shop shows a plain
// account/password box; a signed-in page posts the account's user info, and a chat page posts the buyers'
// unread messages, through JavascriptMessageReceived as JSON text; the page function sendMessage(uid, text)
// adds the shop's answer to the data file. The session cookie is kept in <CachePath>/Cookies.
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CefSharp
{
    public class JavascriptMessageReceivedEventArgs : EventArgs
    {
        public object Message { get; set; }
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        private const string Host = "mms.pinduoduo.com";
        private const string IndexUrl = "http://mms.pinduoduo.com/Pdd.html#/index";
        private static readonly object _lock = new object();
        // the session cookie when the cookies are not kept in the cache folder
        private static string _cookie;

        private readonly Timer _timer = new Timer { Interval = 500 };
        private readonly Panel _login = new Panel { Dock = DockStyle.Fill, Visible = false };
        private readonly TextBox _user = new TextBox { Location = new Point(80, 20), Width = 180 };
        private readonly TextBox _password = new TextBox { Location = new Point(80, 50), Width = 180, UseSystemPasswordChar = true };
        private readonly Label _error = new Label { Location = new Point(80, 110), AutoSize = true, ForeColor = Color.Red };
        private string _loaded;

        public ChromiumWebBrowser(string address)
        {
            Address = address;
            Button button = new Button { Text = "登录", Location = new Point(80, 80) };
            button.Click += (s, e) => Login(_user.Text, _password.Text);
            _login.Controls.AddRange(new Control[] { new Label { Text = "账号", Location = new Point(20, 23), AutoSize = true }, _user,
                new Label { Text = "密码", Location = new Point(20, 53), AutoSize = true }, _password, button, _error });
            Controls.Add(_login);
            _timer.Tick += (s, e) => Tick();
            _timer.Start();
        }

        public string Address { get; private set; }

        public event EventHandler<JavascriptMessageReceivedEventArgs> JavascriptMessageReceived;

        public void Load(string url)
        {
            Address = url;
        }

        /// <summary>Calls a function of the page; the platform's chat page has sendMessage(uid, text).</summary>
        public void ExecuteScriptAsync(string methodName, params object[] args)
        {
            JObject shop = SignedInShop;
            if (methodName != "sendMessage" || shop == null)
            {
                return;
            }
            Change(data =>
            {
                JArray chats = (JArray)data["chats"];
                JToken buyer = chats.FirstOrDefault(c => (string)c["buyer_id"] == (string)args[0]);
                chats.Add(new JObject { ["id"] = chats.Count == 0 ? 1 : chats.Max(c => (int)c["id"]) + 1, ["mall_id"] = shop["mall_id"],
                    ["buyer_id"] = args[0].ToString(), ["nickname"] = buyer == null ? null : buyer["nickname"], ["from"] = "mall",
                    ["content"] = args[1].ToString(), ["time"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds, ["read"] = true });
                return true;
            });
        }

        protected override void Dispose(bool disposing)
        {
            _timer.Dispose();
            base.Dispose(disposing);
        }

        private static string DataFile
        {
            get
            {
                string path = ConfigurationManager.AppSettings["PlatformDataFile"];
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetDirectoryName(typeof(ChromiumWebBrowser).Assembly.Location), "platform.json") : path;
            }
        }

        private static string CookieFile
        {
            get
            {
                CefSettings settings = Cef.Settings;
                return settings == null || string.IsNullOrEmpty(settings.CachePath) || !settings.PersistSessionCookies
                    ? null : Path.Combine(settings.CachePath.Replace('\\', '/'), "Cookies");
            }
        }

        /// <summary>Reads the data file, and writes it back when the work has changed it.</summary>
        private static void Change(Func<JObject, bool> work)
        {
            lock (_lock)
            {
                JObject data = JObject.Parse(File.ReadAllText(DataFile));
                if (work(data))
                {
                    File.WriteAllText(DataFile, data.ToString(Formatting.Indented));
                }
            }
        }

        /// <summary>The shop whose session cookie the browser holds (all browsers of the program share it).</summary>
        private static JObject SignedInShop
        {
            get
            {
                string cookie = CookieFile == null ? _cookie : File.Exists(CookieFile) ? File.ReadAllText(CookieFile).Trim() : null;
                JObject data = JObject.Parse(File.ReadAllText(DataFile));
                return data["shops"].OfType<JObject>().FirstOrDefault(s => cookie != null && (string)s["cookie"] == cookie);
            }
        }

        private void Login(string userName, string password)
        {
            JObject data = JObject.Parse(File.ReadAllText(DataFile));
            JToken shop = data["shops"].FirstOrDefault(s => (string)s["user_name"] == userName && (string)s["password"] == password);
            if (shop == null)
            {
                _error.Text = "账号或密码错误";
                return;
            }
            _cookie = (string)shop["cookie"];
            if (CookieFile != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(CookieFile));
                File.WriteAllText(CookieFile, _cookie);
            }
            LoadPage();
        }

        private void Tick()
        {
            if (_loaded != Address || (_login.Visible && SignedInShop != null))
            {
                LoadPage();
            }
            else if (!_login.Visible && Address.Contains("#/chats"))
            {
                PostUnreadChats();
            }
        }

        private void LoadPage()
        {
            _loaded = Address;
            JObject shop = Address.Contains(Host) ? SignedInShop : null;
            _login.Visible = Address.Contains(Host) && shop == null;
            if (shop != null && Address.Contains("#/login"))
            {
                // a signed-in shop's login page goes on to the back office
                _loaded = Address = IndexUrl;
            }
            if (shop != null)
            {
                JObject data = JObject.Parse(File.ReadAllText(DataFile));
                JToken kefu = data["kefu"].First(k => (string)k["mall_id"] == (string)shop["mall_id"]);
                Post("userInfo", new JObject { ["id"] = kefu["user_id"], ["username"] = shop["user_name"],
                    ["mall"] = new JObject { ["logo"] = kefu["logo"], ["mall_name"] = kefu["mall_name"] } });
                PostUnreadChats();
            }
        }

        private void PostUnreadChats()
        {
            JObject shop = SignedInShop;
            if (!Address.Contains("#/chats") || shop == null)
            {
                return;
            }
            JToken[] unread = null;
            Change(data =>
            {
                unread = data["chats"].Where(c => (string)c["mall_id"] == (string)shop["mall_id"] && (string)c["from"] == "buyer" && !(bool)c["read"]).ToArray();
                foreach (JToken chat in unread)
                {
                    chat["read"] = true;
                }
                return unread.Length > 0;
            });
            foreach (JToken chat in unread)
            {
                Post("message", new JObject { ["uid"] = chat["buyer_id"], ["nickname"] = chat["nickname"], ["content"] = chat["content"] });
            }
        }

        private void Post(string type, JObject data)
        {
            JavascriptMessageReceived?.Invoke(this, new JavascriptMessageReceivedEventArgs { Message = new JObject { ["type"] = type, ["data"] = data }.ToString(Formatting.None) });
        }
    }
}
