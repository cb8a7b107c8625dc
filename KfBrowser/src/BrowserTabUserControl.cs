/*
 * Hosts one embedded browser page and, for pages that read messages, runs a background loop that
 * drains a locked queue of JSON strings posted by the page script. A userInfo message records the
 * logged-in account. A buyer message is counted toward that account's unread total through Dao
 * and, when the account's switch is on, gets a keyword reply sent by calling the page's
 * sendMessage function. The static UserId and ConnectPath are shared by every tab, so one tab's
 * first login changes UserId for all of them, and an empty ConnectPath stops every database write.
 */
namespace KfBrowser
{
    using CefSharp;
    using CefSharp.WinForms;
    using DevExpress.XtraEditors;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Renrafen.CommonUtil;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// 客服浏览器的一个页签，打开拼多多的客服页或管理后台。客服页（或窗口只有这一个页签时）从页面得到登录账号的信息
    /// 和买家的消息：登录新账号时把账号信息写给工具，买家的消息计入账号的未读数，开启自动回复时按关键词回复买家
    /// </summary>
    public class BrowserTabUserControl : UserControl
    {
        private ChromiumWebBrowser browser;
        private Panel panelTool;
        private SimpleButton btnRefresh;
        private SimpleButton btnAutoReply;
        private Dao _dao = new Dao();
        /// <summary>
        /// Filled by the browser's message event and emptied by DoMessage on the background thread;
        /// every access locks the queue object itself.
        /// </summary>
        private Queue<string> _messages = new Queue<string>();
        /// <summary>
        /// Cleared by StopThread; DoMessage checks it only at the top of each pass, so the loop
        /// ends after the current message or the current 200 ms sleep.
        /// </summary>
        private bool _isRun = true;
        /// <summary>
        /// Set from the page's userInfo message; until then AccountId falls back to the static
        /// UserId.
        /// </summary>
        private UserInfo _userInfo;

        /// <summary>
        /// 打开的账号；登录新账号时为 new，新账号登录后为 112233
        /// </summary>
        public static string UserId { get; set; }

        /// <summary>
        /// 工具数据库文件
        /// </summary>
        public static string ConnectPath { get; set; }

        /// <param name="url">打开的网址</param>
        /// <param name="showTools">显示工具栏（刷新、自动回复）</param>
        /// <param name="isBackstage">管理后台页：没有自动回复，不读买家消息</param>
        /// <param name="isAlone">窗口只有这一个页签：管理后台页也读登录的账号</param>
        public BrowserTabUserControl(string url, bool showTools, bool isBackstage, bool isAlone)
        {
            this.InitializeComponent(url);
            this.panelTool.Visible = showTools;
            this.btnAutoReply.Visible = !isBackstage;
            // A backstage page listens only when it is the sole tab; otherwise no handler or
            // thread is set up and StopThread has nothing to stop.
            if (!isBackstage || isAlone)
            {
                this.browser.JavascriptMessageReceived += new EventHandler<JavascriptMessageReceivedEventArgs>(this.browser_JavascriptMessageReceived);
                Thread thread = new Thread(new ThreadStart(this.DoMessage));
                // A background thread, so it does not keep the process alive if StopThread is
                // never called.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// 页面登录的账号，未得到时为打开的账号
        /// </summary>
        private string AccountId
        {
            get { return this._userInfo != null ? this._userInfo.ID : UserId; }
        }

        public void StopThread()
        {
            this._isRun = false;
        }

        private void browser_JavascriptMessageReceived(object sender, JavascriptMessageReceivedEventArgs e)
        {
            lock (this._messages)
            {
                // Only the enqueue happens here; parsing and database work run on the DoMessage
                // thread.
                this._messages.Enqueue(Convert.ToString(e.Message));
            }
        }

        /// <summary>
        /// 逐条处理页面发来的消息：userInfo 为登录的账号，message 为买家的消息
        /// </summary>
        private void DoMessage()
        {
            while (this._isRun)
            {
                string message = null;
                // The lock covers only the dequeue, so incoming messages are not held up while one
                // is parsed or written.
                lock (this._messages)
                {
                    if (this._messages.Count > 0)
                    {
                        message = this._messages.Dequeue();
                    }
                }
                if (message == null)
                {
                    // Empty queue: wait 200 ms before polling again rather than spinning.
                    Thread.Sleep(200);
                    continue;
                }
                try
                {
                    // The expected shape is {"type": ..., "data": ...}; other type values are
                    // ignored, and a parse or handler error is logged without stopping the loop.
                    JObject json = JObject.Parse(message);
                    if ((string)json["type"] == "userInfo")
                    {
                        this.OnLogin(json["data"]);
                    }
                    else if ((string)json["type"] == "message")
                    {
                        this.OnBuyerMessage(json["data"]);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }

        private void OnLogin(JToken data)
        {
            // Replaced on every userInfo message, so AccountId follows the latest login.
            this._userInfo = data.ToObject<UserInfo>();
            // Only the first login after UserId is set to "new" is reported. The account JSON is
            // written as an unread message for the tool and UserId is changed, so later logins in
            // any tab skip this step.
            if (UserId == "new")
            {
                if (!string.IsNullOrEmpty(ConnectPath))
                {
                    this._dao.AddMessage(data.ToString(Formatting.None));
                }
                UserId = "112233";
            }
        }

        private void OnBuyerMessage(JToken data)
        {
            // With no database path, nothing is counted or answered.
            if (string.IsNullOrEmpty(ConnectPath))
            {
                return;
            }
            string content = (string)data["content"];
            // Every buyer message is counted, whatever the state of the auto-reply switch.
            this._dao.AddUserCount(this.AccountId);
            if (!this._dao.GetAutoReplyUse(this.AccountId))
            {
                return;
            }
            // Rules are tried in the order the Dao returns them. The first enabled rule whose
            // keywords match sends its reply and stops the loop, so at most one reply goes out per
            // message.
            foreach (AutoReplyEntity reply in this._dao.GetAllAutoReply(this.AccountId))
            {
                if (reply.IsUse && HasKeyWord(content, reply.KeyWord))
                {
                    // Calls the page script's sendMessage with the buyer uid taken from the
                    // message data and the rule's reply text.
                    this.browser.ExecuteScriptAsync("sendMessage", (string)data["uid"], reply.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// 多个关键词用英文逗号隔开，买家的消息含其中一个即可
        /// </summary>
        private static bool HasKeyWord(string content, string keyWords)
        {
            // Example: keywords "price, ship,," checked against "shipping fee?" split into
            // "price", " ship", "" and "". The empty pieces are skipped and the trimmed "ship" is
            // found, so the result is true.
            foreach (string keyWord in keyWords.Split(','))
            {
                if (keyWord.Trim().Length > 0 && content.Contains(keyWord.Trim()))
                {
                    return true;
                }
            }
            return false;
        }

        private void btnAutoReply_Click(object sender, EventArgs e)
        {
            AutoReplyView view = new AutoReplyView();
            // The dialog opens on the current account and its stored switch; the switch is saved
            // only when the dialog returns OK.
            view.InitView(this.AccountId, this._dao.GetAutoReplyUse(this.AccountId));
            if (view.ShowDialog() == DialogResult.OK)
            {
                this._dao.SaveAutoReplyUse(this.AccountId, view.IsUse);
            }
            // Disposed here because a form shown with ShowDialog is not disposed when it closes.
            view.Dispose();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the page's current address, which may differ from the url the tab was opened
            // with.
            this.browser.Load(this.browser.Address);
        }

        /// <summary>
        /// The toolbar panel is added to Controls after the browser, so it is docked first at the
        /// top and the Fill-docked browser takes the space below it.
        /// </summary>
        private void InitializeComponent(string url)
        {
            this.browser = new ChromiumWebBrowser(url);
            this.panelTool = new Panel();
            this.btnRefresh = new SimpleButton();
            this.btnAutoReply = new SimpleButton();
            this.panelTool.SuspendLayout();
            base.SuspendLayout();
            this.browser.Dock = DockStyle.Fill;
            this.browser.Name = "browser";
            this.panelTool.Controls.Add(this.btnRefresh);
            this.panelTool.Controls.Add(this.btnAutoReply);
            this.panelTool.Dock = DockStyle.Top;
            this.panelTool.Name = "panelTool";
            this.panelTool.Size = new Size(741, 30);
            this.btnRefresh.Location = new Point(5, 4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(75, 23);
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.btnAutoReply.Location = new Point(90, 4);
            this.btnAutoReply.Name = "btnAutoReply";
            this.btnAutoReply.Size = new Size(90, 23);
            this.btnAutoReply.Text = "自动回复设置";
            this.btnAutoReply.Click += new EventHandler(this.btnAutoReply_Click);
            base.Controls.Add(this.browser);
            base.Controls.Add(this.panelTool);
            base.Name = "BrowserTabUserControl";
            base.Size = new Size(741, 490);
            this.panelTool.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
