/*
 * Drives the DDKF4 tool through its real views as the host would: the tool is opened once per run,
 * then each test clears the tool's tables, invokes click handlers and reads private controls
 * through reflection. A timer answers every message box with OK and records its text, so tests can
 * assert on the prompts. Accounts go through the view's presenter into a SQL Server CE file. Tests
 * that launch melroVia find its child processes through /proc, read their command lines and kill
 * them. Every wait uses Pump, which runs the message loop so that WinForms timers and invoked
 * callbacks fire.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CefSharp;
using jalrero.PDDKeFuManagement.Common;
using jalrero.PDDKeFuManagement.DbEntity;
using jalrero.PDDKeFuManagement.View;
using KfBrowser;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace RenrafenToolBox.Tests
{
    // DDKF4 (customer service) opened as the host opens it; melroVia started by the tool as its own process.
    public class DDKF4Tests : IDisposable
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The tool's database file: the first opening starts from an emptied copy of it, and
        /// melroVia receives its path in base64 as its third argument.
        /// </summary>
        static readonly string Db = Path.Combine(Dir, "DB", "nsdata.sdf");
        /// <summary>
        /// Written as the Cookies file of a browser folder so that the folder counts as already
        /// signed in; it is only written, never parsed here.
        /// </summary>
        const string Lanshan = "PDNOweeihUkikt=7F4O7S3M7R7F9747K0";
        /// <summary>
        /// Static because xUnit builds a new instance of the class for every test; only these
        /// fields carry the opened tool from one test to the next.
        /// </summary>
        static ToolView _tool;
        static OrderListView _view;
        /// <summary>
        /// Holds the chat tabs made by OpenChatTab; it is disposed after each test.
        /// </summary>
        readonly Form _form = new Form();
        readonly List<string> _boxes = new List<string>();
        /// <summary>
        /// A WinForms timer ticks only while messages are pumped, which includes Pump and the modal
        /// loop of a message box that is waiting for an answer.
        /// </summary>
        readonly Timer _boxTimer = new Timer { Interval = 100 };
        /// <summary>
        /// Started anew for each test and killed in Dispose.
        /// </summary>
        readonly Process _server;

        public DDKF4Tests()
        {
            // Climbs parent by parent from the output folder until it reaches the folder that
            // holds stubs, where the fixture data lives.
            string repo = Dir;
            while (!Directory.Exists(Path.Combine(repo, "stubs"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            // Each test starts from a fresh copy of the platform data; the chat test later reads
            // this same copy back to find the answers that were sent.
            File.Copy(Path.Combine(repo, "stubs/TELBEVEL/data/platform.json"), Path.Combine(Dir, "platform.json"), true);
            _server = ToolHost.Start("DDKF4");
            // answers every message box with OK and keeps its text
            HashSet<Form> seen = new HashSet<Form>();
            _boxTimer.Tick += (s, e) =>
            {
                // seen.Add is false for a box that was already handled, so a box still open on a
                // later tick is not recorded twice; ToList copies the matches first, because
                // closing boxes changes OpenForms while the loop runs.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && seen.Add(f)).ToList())
                {
                    _boxes.Add(Field<string>(box, "msgbox_text"));
                    // Setting DialogResult on a modal form closes it, and the waiting ShowDialog
                    // then returns OK.
                    box.DialogResult = DialogResult.OK;
                }
            };
            _boxTimer.Start();
            // Only the first test of a run opens the tool; later tests reuse the view kept in
            // _view.
            if (_view == null)
            {
                // The first opening starts on an emptied database file.
                File.WriteAllBytes(Db, new byte[0]);
                _tool = new ToolView { Code = "DDKF4" };
                new Form { Controls = { _tool } }.Show();
                IList<ToolBaseDataTypeEnum> list;
                _tool.InitialTool(out list);
                _tool.OpenTool();
                // Lets the tool finish showing before its current display view is read.
                Pump(500);
                _view = ((OrderListAndDetailView)_tool.GetCurrentDisplayView()).GetOrderListView();
            }
            // Empties every table the tests write to, so no test sees accounts, notices, counts or
            // auto replies left over from an earlier one.
            foreach (string table in new[] { "dd_UserInfo", "message", "userCount", "dd_AutoReply", "dd_AutoReplyUse" })
                Session.ExecuteNonQuery("delete from " + table);
            Call(_view, "BindUser");
        }

        public void Dispose()
        {
            _form.Dispose();
            _boxTimer.Dispose();
            _server.Kill();
        }

        [Fact]
        public void TheToolListsTheAccountsOfItsDatabase()
        {
            AddUser(1, "蓝山服饰", "6100001");
            dd_UserInfo removed = AddUser(2, "旧账号", "6100009");
            removed.IsDelete = true;
            // Saved with the second argument true, whereas AddUser saves with false; the rebind
            // must then leave this account out, so only 6100001 is listed.
            _view.OrderListPresenter.InsertOrdUpdateUserInfo(removed, true);
            Call(_view, "BindUser");

            Assert.Equal(new[] { "6100001" }, Rows().Select(r => ((dd_UserInfo)r.Tag).UserId));
        }

        [Fact]
        public void ClosingTheToolAsksFirstAndStopsReadingWhatMelroViaWrites()
        {
            bool cancel;
            // The confirmation box is answered OK by the box timer, so the close goes ahead and
            // cancel stays false.
            _tool.CloseTool(false, out cancel);

            Assert.False(cancel);
            Assert.StartsWith("您确定要关闭工具", _boxes.Single());
            // Join returns true only if the view's reading thread ended within 5 s of the close.
            Assert.True(Field<System.Threading.Thread>(_view, "_thread").Join(5000));
            // the other tests go on with the tool open again
            _view.InitTab();
        }

        [Fact]
        public void AddingAnAccountLogsItInWithMelroViaAndListsIt()
        {
            // this browser folder has signed in to 蓝山服饰 before
            string cache = Path.Combine(Dir, "CEF", "1");
            Directory.CreateDirectory(cache);
            File.WriteAllText(Path.Combine(cache, "Cookies"), Lanshan);

            // Handlers are invoked directly with a null sender, as the click would call them.
            Call(_view, "btnAdd_Click", null, EventArgs.Empty);
            try
            {
                // Pumps for up to 40 s until the new account row appears, then 0.5 s more so that
                // the success box can be answered and recorded.
                for (DateTime end = DateTime.Now.AddSeconds(40); Rows().Count == 0 && DateTime.Now < end; ) Pump(200);
                Pump(500);
            }
            finally
            {
                // Kills the browsers even when the wait throws, so no melroVia outlives the test.
                Browsers().ForEach(p => p.Kill());
            }

            dd_UserInfo user = (dd_UserInfo)Rows().Single().Tag;
            // The stored path is the folder with a trailing slash, the same form that AddUser
            // builds.
            Assert.Equal(new[] { "6100001", "蓝山服饰", cache + "/" }, new[] { user.UserId, user.UserName, user.Path });
            Assert.Single(_boxes, "客服账号【蓝山服饰】登录成功，已加入账号列表");
        }

        [Fact]
        public void OpeningAnAccountStartsMelroViaWithTheTabsOfTheSwitch()
        {
            AddUser(1, "蓝山服饰", "6100001");
            Call(_view, "BindUser");
            // The switch is off when the click reads it, and the 01 asserted below is what that
            // gives; it is turned back on for the tests that follow.
            Field<CheckBox>(_view, "chkHt").Checked = false;
            Call(_view, "btnOpen_Click", null, EventArgs.Empty);
            Field<CheckBox>(_view, "chkHt").Checked = true;
            string[] args = null;
            for (DateTime end = DateTime.Now.AddSeconds(10); args == null && DateTime.Now < end; Pump(100))
                args = Browsers().Select(p => File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0')).FirstOrDefault(a => a.Length > 5);
            Browsers().ForEach(p => p.Kill());

            // Takes the four arguments after the melroVia.exe part: the base64 folder, the user
            // id, the base64 database path and the two-character switch.
            string[] tail = args.Skip(Array.FindIndex(args, a => a.EndsWith("melroVia.exe")) + 1).Take(4).ToArray();
            Assert.Equal(new[] { Path.Combine(Dir, "CEF", "1") + "/", "6100001", Db, "01" },
                new[] { Base64.FromBase64(tail[0]), tail[1], Base64.FromBase64(tail[2]), tail[3] });
            // Running melroVia in this process with each switch value: 01 gives only 多多客服, 10 only
            // 多多管理后台, and 00 both tabs in that order.
            Assert.Equal(new[] { "多多客服" }, MelroViaTabs(tail));
            Assert.Equal(new[] { "多多管理后台" }, MelroViaTabs(tail[0], tail[1], tail[2], "10"));
            Assert.Equal(new[] { "多多客服", "多多管理后台" }, MelroViaTabs(tail[0], tail[1], tail[2], "00"));
        }

        [Fact]
        public void RemovingAnAccountRemovesItAndItsBrowserFolder()
        {
            AddUser(1, "蓝山服饰", "6100001");
            Directory.CreateDirectory(Path.Combine(Dir, "CEF", "1"));
            File.WriteAllText(Path.Combine(Dir, "CEF", "1", "Cookies"), Lanshan);
            Call(_view, "BindUser");
            DataGridView dgv = Field<DataGridView>(_view, "dgvUser");
            // The delete handler acts on the current row, so the first row is made current before
            // it runs.
            dgv.CurrentCell = dgv.Rows[0].Cells[0];
            Call(_view, "btnDelete_Click", null, EventArgs.Empty);

            Assert.Empty(Rows());
            Assert.Empty(_view.OrderListPresenter.GetAllUser());
            // Exactly one box is expected, the delete confirmation, which the timer answers OK.
            Assert.Equal(new[] { "确定要删除账号【蓝山服饰】吗？" }, _boxes);
            // the next 添加账号 takes this folder: its browser shows the login box
            Assert.False(Directory.Exists(Path.Combine(Dir, "CEF", "1")));
        }

        [Fact]
        public void AnUnreadNoticeIsShownOnceAndMarkedRead()
        {
            // An unread notice whose JSON carries the account id and user name that the view turns
            // into a new account.
            Session.Insert(new MessageEntity { Message = "{\"id\":\"6100002\",\"username\":\"果园食品\",\"mall\":{\"mall_name\":\"果园食品专营店\"}}", IsRead = false });
            // Gives the view's timed read of the message table 3.5 s to run; one box in that time
            // shows that the notice is not shown again once it is marked read.
            Pump(3500);

            Assert.Equal(new[] { "客服账号【果园食品】登录成功，已加入账号列表" }, _boxes);
            Assert.True(Session.GetAllEntity<MessageEntity>().Single().IsRead);
            Assert.Equal("6100002", ((dd_UserInfo)Rows().Single().Tag).UserId);
        }

        [Fact]
        public void TheListShowsEachAccountsUnreadCount()
        {
            AddUser(1, "蓝山服饰", "6100001");
            Call(_view, "BindUser");
            Session.Insert(new jalrero.PDDKeFuManagement.DbEntity.UserCountEntity { UserId = "6100001", Count = 3 });
            Pump(1500);

            // The third column of the account row shows the count from the userCount table.
            Assert.Equal(3, Rows().Single().Cells[2].Value);
        }

        [Fact]
        public void KeywordAutoRepliesAreAddedSwitchedOnKeptAndDeleted()
        {
            BrowserTabUserControl tab = OpenChatTab();
            // Must be set up before the click: the click below blocks until AutoReplyView closes,
            // and this timer ticks inside that dialog's modal loop. The inner OnDialog is
            // registered before btAddKeyWord_Click opens KeyWordSetView for the same reason.
            OnDialog<AutoReplyView>(v =>
            {
                OnDialog<KeyWordSetView>(k =>
                {
                    Field<TextBox>(k, "txtKeyWord").Text = "快递,发货";
                    Field<TextBox>(k, "txtMessage").Text = "默认发中通快递";
                    Call(k, "btOk_Click", null, EventArgs.Empty);
                });
                Call(v, "btAddKeyWord_Click", null, EventArgs.Empty);
                Field<CheckBox>(v, "chkAutoreply").Checked = true;
                Call(v, "btOk_Click", null, EventArgs.Empty);
            });
            // Returns only after the OK above has closed AutoReplyView.
            Call(tab, "btnAutoReply_Click", null, EventArgs.Empty);

            string kept = null;
            bool keptOn = false;
            OnDialog<AutoReplyView>(v =>
            {
                // A second opening must list the one saved reply and show the switch still on; the
                // reply is then deleted and the switch turned off.
                messageControl reply = Field<FlowLayoutPanel>(v, "flowLayoutPanel1").Controls.OfType<messageControl>().Single();
                kept = reply.autoReply.KeyWord;
                keptOn = Field<CheckBox>(v, "chkAutoreply").Checked;
                Call(reply, "btnDelete_Click", null, EventArgs.Empty);
                Field<CheckBox>(v, "chkAutoreply").Checked = false;
                Call(v, "btOk_Click", null, EventArgs.Empty);
            });
            Call(tab, "btnAutoReply_Click", null, EventArgs.Empty);

            Assert.Equal("快递,发货", kept);
            Assert.True(keptOn);
            // Deleting the reply removes its row, while turning the switch off keeps the switch
            // row with IsUse false.
            Assert.Empty(Session.GetAllEntity<AutoReplyEntity>());
            Assert.False(Session.GetAllEntity<AutoReplyUseEntity>().Single().IsUse);
        }

        [Fact]
        public void ABuyersMessageWithAKeywordIsAnsweredAndEveryMessageCounted()
        {
            // A rule and a switch, both on, for account 6100001, which OpenChatTab makes the tab's
            // user.
            Session.Insert(new AutoReplyEntity { KeyWord = "包邮,快递", Message = "默认发中通快递", UserId = "6100001", IsUse = true });
            Session.Insert(new AutoReplyUseEntity { UserId = "6100001", IsUse = true });
            BrowserTabUserControl tab = OpenChatTab();
            JToken[] answers = new JToken[0];
            // Polls the platform copy for up to 10 s until a chat entry sent by the shop side
            // appears.
            for (DateTime end = DateTime.Now.AddSeconds(10); answers.Length == 0 && DateTime.Now < end; Pump(200))
            {
                answers = JObject.Parse(File.ReadAllText(Path.Combine(Dir, "platform.json")))["chats"].Where(c => (string)c["from"] == "mall").ToArray();
            }
            // An extra 0.5 s lets the tab finish counting before its thread is stopped.
            Pump(500);
            tab.StopThread();

            Assert.Equal(new[] { "7000001:默认发中通快递" }, answers.Select(c => c["buyer_id"] + ":" + c["content"]));
            // The account's count ends at 2, while the shop sends only one answer.
            Assert.Equal(2, Session.GetAllEntity<jalrero.PDDKeFuManagement.DbEntity.UserCountEntity>().Single(c => c.UserId == "6100001").Count);
        }

        [Fact]
        public void AnEmptyKeywordGetsKeyWordSetViewsOwnMessage()
        {
            // KeyWordSetView saves through this static path, so it is set before the OK is
            // pressed.
            BrowserTabUserControl.ConnectPath = Db;
            KeyWordSetView view = new KeyWordSetView { _userId = "6100001" };
            view.Show();
            Field<TextBox>(view, "txtMessage").Text = "默认发中通快递";
            Call(view, "btOk_Click", null, EventArgs.Empty);
            Pump(300);
            view.Dispose();

            // With only a message filled in, OK shows the prompt, keeps AutoReply null and saves
            // nothing.
            Assert.Equal(new[] { "请输入关键词" }, _boxes);
            Assert.Null(view.AutoReply);
            Assert.Empty(Session.GetAllEntity<AutoReplyEntity>());
        }

        static Session Session
        {
            // Opens a fresh session on the tool's connection string every time it is used.
            get { return new Session(DbTypeEnum.SqlServerCe, CommonData.ConnString); }
        }

        static dd_UserInfo AddUser(int id, string name, string userId)
        {
            // The folder is CEF/<id> with a trailing slash, so account 1 uses the same folder that
            // the add and delete tests prepare.
            dd_UserInfo user = new dd_UserInfo { Id = id, UserName = name, UserId = userId, IsDelete = false, Path = Path.Combine(Dir, "CEF", id.ToString()) + "/" };
            _view.OrderListPresenter.InsertOrdUpdateUserInfo(user, false);
            return user;
        }

        static IList<DataGridViewRow> Rows()
        {
            return Field<DataGridView>(_view, "dgvUser").Rows.Cast<DataGridViewRow>().ToList();
        }

        // the chat tab of melroVia for 蓝山服饰, whose session this browser folder holds
        BrowserTabUserControl OpenChatTab()
        {
            // A dedicated folder whose Cookies file makes the chat page open with the saved
            // session.
            string cache = Path.Combine(Dir, "CEF", "kf");
            Directory.CreateDirectory(cache);
            File.WriteAllText(Path.Combine(cache, "Cookies"), Lanshan);
            Cef.Initialize(new CefSettings { CachePath = cache, PersistSessionCookies = true });
            // The tab reads these static values, so they are set before it is created.
            BrowserTabUserControl.ConnectPath = Db;
            BrowserTabUserControl.UserId = "6100001";
            BrowserTabUserControl tab = new BrowserTabUserControl("http://mms.pinduoduo.com/assets/chats/dist/indexMain.html?r=1#/chats/-999", true, false, false);
            _form.Controls.Add(tab);
            _form.Show();
            return tab;
        }

        // melroVia's Main run here with these arguments: the tabs its window shows
        static string[] MelroViaTabs(params string[] args)
        {
            // Main blocks in its message loop until its form closes; the timer, started before the
            // call, ticks inside that loop after 3 s, reads the tab captions and closes the form,
            // which lets Invoke return. It disposes itself on its first tick, so it runs only
            // once.
            string[] tabs = null;
            Timer timer = new Timer { Interval = 3000 };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                Form main = Application.OpenForms.Cast<Form>().First(f => f is melroVia.MainForm);
                tabs = ((TabControl)Field<Control>(main, "browsweTab")).TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                main.Close();
            };
            timer.Start();
            typeof(melroVia.MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
            return tabs;
        }

        // the melroVia programs this test process has started
        static List<Process> Browsers()
        {
            int me = Process.GetCurrentProcess().Id;
            // Lists the numeric folders of /proc. In stat, the text after the first ')' starts
            // with a space, so splitting it at spaces gives an empty part, the state and then the
            // parent pid: " S 4321 ..." gives index 2 = "4321". Processes that exit while they are
            // being read throw and are skipped by the catch.
            return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit))
                .Where(d => { try { return File.ReadAllText("/proc/" + d + "/stat").Split(')')[1].Split(' ')[2] == me.ToString() && File.ReadAllText("/proc/" + d + "/cmdline").Contains("melroVia.exe"); } catch { return false; } })
                .Select(d => Process.GetProcessById(int.Parse(d))).ToList();
        }

        static void Pump(int ms)
        {
            // Runs DoEvents every 20 ms so that WinForms timers, BeginInvoke callbacks and dialogs
            // make progress while the test waits.
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        // Acts on the next dialog of type T once it shows (the caller then opens it modally).
        static void OnDialog<T>(Action<T> act) where T : Form
        {
            // Polls every 100 ms and picks the newest modal form of type T. The timer is disposed
            // before act runs, so act can open or close dialogs without a later tick catching the
            // same form again.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal);
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        static T Field<T>(object o, string name)
        {
            // Looks up the field on the runtime type only, public or not.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static object Call(object o, string name, params object[] args)
        {
            // Looks up the method by name alone, so an overloaded name throws
            // AmbiguousMatchException; exceptions thrown by the handler come back wrapped in
            // TargetInvocationException.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }
}
