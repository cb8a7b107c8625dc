/*
 * Integration tests for the ToolBox host, driving the real presenters and views. Before each test
 * the constructor starts a server process on the port of the configured Login address. It makes
 * sure the Autofac container holds the presenters, creates the database, logs in and synchronises
 * base data and the tool catalogue; `Dispose` kills the server. Tests open tabs through
 * `IMainPresenter.OpenTool`, look them up in `IMainView`, and wait on downloads through
 * `IDownOrUpgradeToolPresenter`. They press buttons by raising `OnClick` through reflection, and
 * several tests reset filters or close tabs at the end so the next test starts from the same host
 * state.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.View.FindToolViewUCL;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace RenrafenToolBox.Tests
{
    /// <summary>
    /// The host opens a tool of the stand-in's catalogue: download into Tool\CODE\, load, tab.
    /// </summary>
    public class OpenToolTests : IDisposable
    {
        /// <summary>
        /// The server process started for the current test, and killed in `Dispose`.
        /// </summary>
        private readonly Process _server;

        public OpenToolTests()
        {
            // The server's port is taken from the Login address, so the client's requests reach it
            // without any change to the settings.
            string domain = ((NameValueCollection)ConfigurationManager.GetSection("AppConfig/Domain"))["Login"];
            _server = HostTests.StartServer(new Uri(domain).Port);
            Type host = typeof(Renrafen.ToolBox.Presenter.MainPresenter);
            // The container is rebuilt only when `IMainPresenter` is missing, so a container left
            // by earlier tests is reused.
            if (!ObjectGetter.Container.IsRegistered<IMainPresenter>())
            {
                ObjectGetter.ReCreateContainer();
            }
            HostTests.CreateDbAndLogin();
            // Set before `Sync` so that tool upgrades made during synchronisation and later opens
            // use the container's upgrade database.
            ToolServer.UpgradeToolDb = ObjectGetter.Container.Resolve<IUpgradeToolDb>();
            Sync();
        }

        /// <summary>
        /// The base data and the tool catalogue synchronised from the stand-in server.
        /// </summary>
        internal static void Sync()
        {
            ISysBaseDataService sync = ObjectGetter.GetService<ISysBaseDataService>();
            bool synced = false;
            // Subscribed before `StartUpdate`, so a finish raised at once is not missed. Success
            // and failure both end the wait.
            sync.SysBaseDataProgressFinish += delegate(bool suc, string errMsg) { synced = true; };
            sync.StartUpdate();
            Wait(() => synced);
        }

        public void Dispose()
        {
            _server.Kill();
        }

        private static void Wait(Func<bool> done)
        {
            // Polls at most 600 times at 50 ms each, about 30 seconds. `DoEvents` lets events
            // queued on the UI thread, and Forms timers, run between checks. On a timeout it
            // returns silently, leaving the assertion that follows to fail.
            for (int i = 0; i < 600 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void OpeningAToolDownloadsItsFilesWithTheDownloadTabThenOpensItFromThem()
        {
            string toolDir = AppConfig.CurrentDomainDirectory + "Tool/DDKTTX/";
            // Deleting the tool's folder forces the first open to download it.
            if (Directory.Exists(toolDir))
            {
                Directory.Delete(toolDir, true);
            }
            IMainPresenter main = ObjectGetter.GetPresenter<IMainPresenter>();
            IMainView mainView = ObjectGetter.Container.Resolve<IMainView>();
            IDownOrUpgradeToolPresenter download = ObjectGetter.GetPresenter<IDownOrUpgradeToolPresenter>();

            main.OpenTool("DDKTTX", null, null);
            // Without files, the first open shows the download tab instead of the tool.
            Assert.NotNull(mainView.GetToolView("Tool_DownOrUpgrade"));
            Wait(() => !download.InDownloadOrUpgrade("DDKTTX"));
            Assert.True(File.Exists(toolDir + "CyvoRix.GroupRemind.View.dll"));
            Assert.True(File.Exists(toolDir + "DB/nsdata.sdf"));
            // Kept so the second open can be shown not to rewrite the files.
            DateTime written = File.GetLastWriteTime(toolDir + "CyvoRix.GroupRemind.View.dll");

            main.OpenTool("DDKTTX", null, null);
            // The files are already there, so this open starts no download and shows a `ToolView`
            // under the tool's code.
            Assert.False(download.InDownloadOrUpgrade("DDKTTX"));
            Assert.Equal("ToolView", mainView.GetToolView("DDKTTX").GetType().Name);
            Assert.Equal(written, File.GetLastWriteTime(toolDir + "CyvoRix.GroupRemind.View.dll"));
        }

        [Fact]
        public void AToolTheServerMarksUpgradedIsUpgradedOnTheNextOpen()
        {
            string toolDir = AppConfig.CurrentDomainDirectory + "Tool/DDSPGL/";
            if (Directory.Exists(toolDir))
            {
                Directory.Delete(toolDir, true);
            }
            IMainPresenter main = ObjectGetter.GetPresenter<IMainPresenter>();
            IDownOrUpgradeToolPresenter download = ObjectGetter.GetPresenter<IDownOrUpgradeToolPresenter>();
            main.OpenTool("DDSPGL", null, null);
            Wait(() => !download.InDownloadOrUpgrade("DDSPGL"));
            // the tool's database gets data of its own
            Renrafen.DataUtil.Session toolDb = new Renrafen.DataUtil.Session(DbTypeEnum.SqlServerCe, "Data Source=" + toolDir + "DB/nsdata.sdf");
            // This table exists only in the local copy of the database. The count query on it
            // after the upgrade must still run, which shows the upgrade kept the tool's database.
            toolDb.ExecuteNonQuery("CREATE TABLE kept (id int)");
            // the stand-in's catalogue gets a newer version of the tool
            string catalogue = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/StandInServer/bin/Debug/net48/data/catalogue.json"));
            string served = File.ReadAllText(catalogue);
            // The search starts at the DDSPGL entry, so only that tool's version text is matched.
            int at = served.IndexOf("\"Newver\": \"1.00.00\"", served.IndexOf("\"DDSPGL\""));
            // The search text `"Newver": "1.00.00"` is 19 characters long, so `at + 19` is just
            // past it. Only the version number changes, to 1.00.01.
            File.WriteAllText(catalogue, served.Substring(0, at) + "\"Newver\": \"1.00.01\"" + served.Substring(at + 19));
            try
            {
                main.OpenTool("DDSPGL", null, null);
                // With a newer version on the server, this open starts an upgrade at once instead
                // of showing the tool.
                Assert.True(download.InDownloadOrUpgrade("DDSPGL"));
                Wait(() => !download.InDownloadOrUpgrade("DDSPGL"));
                System.Collections.Generic.IList<Renrafen.ApiClient.Upgrade.FileBean> files;
                string startFile;
                // After the upgrade the local version matches the server's, so nothing is left to
                // download.
                Assert.False(download.NeedDownloadOrUpgrade("DDSPGL", out files, out startFile));
                Assert.Equal(0, toolDb.GetCount("select * from kept"));
            }
            finally
            {
                // Puts the catalogue back even when an assertion fails, so other tests and later
                // runs see version 1.00.00.
                File.WriteAllText(catalogue, served);
            }
        }

        /// <summary>
        /// Depth first: each child is added before its own descendants. The parent itself is not
        /// included.
        /// </summary>
        private static List<T> Find<T>(Control parent) where T : Control
        {
            List<T> found = new List<T>();
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                {
                    found.Add((T)control);
                }
                found.AddRange(Find<T>(control));
            }
            return found;
        }

        /// <summary>
        /// 点击窗口未显示的按钮
        /// </summary>
        private static void Click(Control button)
        {
            // Calls the protected `Control.OnClick` directly, which raises `Click` for any control
            // type, including DevExpress `SimpleButton`s.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void AToolsDetailPageShowsItsEntryAndItsUsersQuestionsFromTheServer()
        {
            ObjectGetter.GetPresenter<IMainPresenter>().OpenTool("Tool_ViewTool", "查看工具", new string[] { "DDKTTX" });

            Control page = ObjectGetter.Container.Resolve<IMainView>().GetToolView("Tool_ViewTool", "DDKTTX");
            // The texts of all controls on the page are joined with "|", so a single `Contains`
            // can look for any shown text.
            string shown = string.Join("|", Find<Control>(page).Select(c => c.Text));
            Assert.Contains("开团提醒", shown);
            Assert.Contains("提醒声音能否换成自己的文件？", shown);

            // 反馈建议 opens the feedback page for the tool; with no browser here UrlUtil logs the address
            File.Delete(Log.LogFile);
            // the encoder set here: Mono's own reads its settings through System.Web's configuration, which would take
            // the place of this test domain's settings file
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
            // The log is read right after the click, so it holds only what this click wrote.
            Click(Find<Control>(page).First(b => b.Text == "反馈建议"));
            string log = File.ReadAllText(Log.LogFile);
            Assert.Contains("打开地址失败:http://127.0.0.1:17081/feedback?secId=", log);
            Assert.Contains("&proCode=DDKTTX&proName=", log);
        }

        [Fact]
        public void TwoToolsDetailTabsEachShowTheirOwnTool()
        {
            IMainView mainView = ObjectGetter.Container.Resolve<IMainView>();
            string[] codes = { "DDKTTX", "DDSXJ" };
            foreach (string code in codes)
            {
                ObjectGetter.GetPresenter<IMainPresenter>().OpenTool("Tool_ViewTool", "查看工具", new string[] { code });
            }
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            foreach (string code in codes)
            {
                // Each tab is checked against the tool's own database row. A tab that showed the
                // other tool's name, version or summary would fail.
                Renrafen.ToolBox.DbEntity.Tool_productsInfo tool = session.GetFristEntityByWhere<Renrafen.ToolBox.DbEntity.Tool_productsInfo>("code={0}", code);
                IList<Control> shown = Find<Control>(mainView.GetToolView("Tool_ViewTool", code));
                Assert.Contains(shown, c => c.Text.Contains("版本：" + tool.Newver) && c.Text.Contains(tool.Summary));
                Assert.Contains(shown, c => c.Text == tool.Name);
                // Closed so the next code's lookup and later tests find no leftover detail tab.
                mainView.CloseToolView("Tool_ViewTool", code);
            }
        }

        [Fact]
        public void TheFindToolTabListsTheCatalogueAndFiltersItByKeyword()
        {
            IMainView mainView = ObjectGetter.Container.Resolve<IMainView>();
            ObjectGetter.GetPresenter<IMainPresenter>().OpenTool("Tool_FindTool", "工具中心", null);
            Control tab = mainView.GetToolView("Tool_FindTool");
            // Without a keyword, the tab lists one `OpenToolButton` per catalogue tool, which is 7
            // here.
            Assert.Equal(7, Find<OpenToolButton>(tab).Count);

            Find<DevExpress.XtraEditors.TextEdit>(tab)[0].Text = "排名";
            Click(Find<DevExpress.XtraEditors.SimpleButton>(tab).First(b => b.Text == "搜索"));
            Assert.Equal(2, Find<OpenToolButton>(tab).Count);
            Assert.Contains(Find<LinkLabel>(tab), l => l.Text == "类目排名");
        }

        [Fact]
        public void TheFindToolAndDetailTabsOpenAgainAfterTheyAreClosed()
        {
            IMainView mainView = ObjectGetter.Container.Resolve<IMainView>();
            IMainPresenter main = ObjectGetter.GetPresenter<IMainPresenter>();
            // A second pass proves that closing a tab leaves the host able to build it again.
            for (int i = 0; i < 2; i++)
            {
                main.OpenTool("Tool_FindTool", "工具中心", null);
                Assert.NotEmpty(Find<OpenToolButton>(mainView.GetToolView("Tool_FindTool")));
                mainView.CloseToolView("Tool_FindTool");
                main.OpenTool("Tool_ViewTool", "查看工具", new string[] { "DDKTTX" });
                Assert.Contains(Find<Control>(mainView.GetToolView("Tool_ViewTool", "DDKTTX")), c => c.Text == "开团提醒");
                mainView.CloseToolView("Tool_ViewTool", "DDKTTX");
            }
        }

        [Fact]
        public void ClosingTheSelectedMiddleTabShowsTheTabAfterIt()
        {
            Form shownMain = (Form)ObjectGetter.Container.Resolve<IMainView>();
            IMainView mainView = (IMainView)shownMain;
            IMainPresenter main = ObjectGetter.GetPresenter<IMainPresenter>();
            // The form must be shown so that tab selection and `Visible` reflect a real layout.
            shownMain.Show();
            try
            {
                main.OpenTool("Tool_FindTool", "工具中心", null);
                main.OpenTool("Tool_ViewTool", "查看工具", new string[] { "DDKTTX" });
                main.OpenTool("Tool_ViewTool", "查看工具", new string[] { "DDSXJ" });
                // Tabs are opened in the order find tool, DDKTTX, DDSXJ. Selecting DDKTTX makes
                // the closed tab the selected middle one, so the tab after it, DDSXJ, must become
                // selected.
                mainView.DisplayPage("Tool_ViewTool", "DDKTTX");
                mainView.CloseToolView("Tool_ViewTool", "DDKTTX");

                Control after = mainView.GetToolView("Tool_ViewTool", "DDSXJ");
                // `xtraTabCtl` is a private field of the main form, read through
                // `HostJobsTests.Field`.
                Assert.Same(after.Parent, HostJobsTests.Field<DevExpress.XtraTab.XtraTabControl>(shownMain, "xtraTabCtl").SelectedTabPage);
                Assert.True(after.Visible);
            }
            finally
            {
                // Runs even on failure: the remaining tabs are closed and the form hidden, so
                // later tests get the host as before.
                mainView.CloseToolView("Tool_ViewTool", "DDSXJ");
                mainView.CloseToolView("Tool_FindTool");
                shownMain.Hide();
            }
        }

        /// <summary>
        /// 工具中心 with only the tools that match the keyword (all of them for "")
        /// </summary>
        private static Control FindTools(string keyword)
        {
            // Opens the find-tool tab, types the keyword into its first text box and presses the
            // search button.
            ObjectGetter.GetPresenter<IMainPresenter>().OpenTool("Tool_FindTool", "工具中心", null);
            Control tab = ObjectGetter.Container.Resolve<IMainView>().GetToolView("Tool_FindTool");
            Find<DevExpress.XtraEditors.TextEdit>(tab)[0].Text = keyword;
            Click(Find<DevExpress.XtraEditors.SimpleButton>(tab).First(b => b.Text == "搜索"));
            return tab;
        }

        /// <summary>
        /// the texts of the only listed tool's second and open buttons
        /// </summary>
        private static string[] Buttons(Control tab)
        {
            // `Single` throws unless exactly one tool is listed. The result is the texts of that
            // tool's `SimpleButton`s, in `Find` order.
            return Find<DevExpress.XtraEditors.SimpleButton>(Find<OpenToolButton>(tab).Single()).Select(b => b.Text).ToArray();
        }

        [Fact]
        public void AToolInstalledFromTheFindToolTabIsOfferedForUse()
        {
            // Deleting the folder makes the tool count as not installed, so its button offers
            // installation.
            string toolDir = AppConfig.CurrentDomainDirectory + "Tool/DDLMPMCX/";
            if (Directory.Exists(toolDir))
            {
                Directory.Delete(toolDir, true);
            }
            Control tab = FindTools("类目");
            Assert.Equal(new[] { "重装", "安装使用" }, Buttons(tab));

            Click(Find<DevExpress.XtraEditors.SimpleButton>(tab).First(b => b.Text == "安装使用"));
            Wait(() => !ObjectGetter.GetPresenter<IDownOrUpgradeToolPresenter>().InDownloadOrUpgrade("DDLMPMCX"));
            // Once the download ends, the same tool's button offers use instead of installation.
            Assert.Equal(new[] { "重装", "使用" }, Buttons(tab));
            // Clears the keyword so later tests see the full catalogue.
            FindTools("");
        }

        [Fact]
        public void ACustomToolAsksForItsStartFileTheFirstTimeThenStartsTheStoredOne()
        {
            // the start file the user chooses: a program that leaves a mark when it runs
            string startFile = AppConfig.CurrentDomainDirectory + "Custom/CustomTool.exe";
            Directory.CreateDirectory(Path.GetDirectoryName(startFile));
            // The script creates a file with its own path plus ".ran" when it runs, which `Wait`
            // can poll for.
            File.WriteAllText(startFile, "#!/bin/sh\ntouch \"$0.ran\"\n");
            Process.Start("chmod", "+x " + startFile).WaitForExit();
            // Removes a mark left by an earlier run so it cannot satisfy the wait.
            File.Delete(startFile + ".ran");
            // Clears the stored start file for DDZDY, so the first open must ask for one.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "StartupFile", "DDZDY", "");
            Control tab = FindTools("自定义");
            int asked = 0;
            // Forms timers tick on the UI thread while dialogs are shown and while `Wait` pumps
            // messages, so they can act on windows the test code cannot reach directly.
            using (System.Windows.Forms.Timer files = new System.Windows.Forms.Timer { Interval = 200 })
            using (System.Windows.Forms.Timer views = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // the start-file view: 选择启动文件 the first time; then the file in the file dialog it opens
                views.Tick += delegate
                {
                    Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is Renrafen.ToolBox.Business.IView.ISelectStartupFileView && f.Visible);
                    // Because of `&&`, `asked` only counts ticks that find the view. The first
                    // sighting presses its choose-file button and any later sighting closes it, so
                    // the final `asked == 1` means the second open never showed the view.
                    if (view != null && asked++ == 0)
                    {
                        Click(Find<DevExpress.XtraEditors.SimpleButton>(view).First(b => b.Text == "选择启动文件"));
                    }
                    else if (view != null)
                    {
                        view.Close();
                    }
                };
                files.Tick += delegate
                {
                    // The file dialog is found by its type name, `DialogForm`.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                    if (dialog != null)
                    {
                        // The file name box is found by its default text, and it is given the full
                        // path before the dialog's accept button is pressed.
                        Find<ComboBox>(dialog).First(c => c.Text == "CustomTool.exe").Text = startFile;
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                };
                views.Start();
                files.Start();
                Click(Find<DevExpress.XtraEditors.SimpleButton>(tab).First(b => b.Text == "立即使用"));
                Wait(() => File.Exists(startFile + ".ran"));
                Assert.True(File.Exists(startFile + ".ran"));
                // After a start file is stored, the tool's buttons change to 重设 and 使用.
                Assert.Equal(new[] { "重设", "使用" }, Buttons(tab));

                // the next open starts the stored file without asking
                File.Delete(startFile + ".ran");
                // The second open uses the stored file, and its run leaves a new mark.
                Click(Find<DevExpress.XtraEditors.SimpleButton>(tab).First(b => b.Text == "使用"));
                Wait(() => File.Exists(startFile + ".ran"));
            }
            Assert.True(File.Exists(startFile + ".ran"));
            Assert.Equal(1, asked);
            FindTools("");
        }

        [Fact]
        public void EachPlatformOfTheToolFilterListsItsTools()
        {
            // the platforms as a new database gets them
            HostTests.FreshInstall();
            HostTests.CreateDbAndLogin();
            Sync();
            IFindToolService find = ObjectGetter.GetService<IFindToolService>();
            Bean all;
            Bean pdd = find.GetToolSysList(out all).Single(p => p.Name == "拼多多");
            ConditionViewEntity platform = new ConditionViewEntity { ConditionType = ConditionTypeEnum.SysType, ConditionValue = pdd.Value };
            // The condition filters by system type with the platform's `Value`, and 6 tools match
            // it.
            Assert.Equal(6, find.FindToolNoPage(new List<ConditionViewEntity> { platform }, ToolSortTypeEnum.None).Count);
        }

        [Fact]
        public void ClosingAToolTabRemovesItsPage()
        {
            IMainView mainView = ObjectGetter.Container.Resolve<IMainView>();
            // Opens the shop settings under the `Tool_ShopSet` tab name.
            ObjectGetter.GetPresenter<IMainPresenter>().OnOpenShopSet();
            Assert.NotNull(mainView.GetToolView("Tool_ShopSet"));

            mainView.CloseToolView("Tool_ShopSet");
            Assert.Null(mainView.GetToolView("Tool_ShopSet"));
        }

        [Fact]
        public void TheBaseDataAToolAsksForIsRefreshedFromTheServer()
        {
            IToolBaseDataDao dao = ObjectGetter.Container.Resolve<IToolBaseDataDao>();
            // The time before the refresh. The wait below ends as soon as the stored time differs
            // from it.
            DateTime before = dao.GetLastUpdateTime("sys_shipCompany");

            ObjectGetter.GetPresenter<IToolBaseDataPresenter>().Start(new List<ToolBaseDataTypeEnum> { ToolBaseDataTypeEnum.ShipInfo });
            Wait(() => dao.GetLastUpdateTime("sys_shipCompany") != before);
            Assert.NotEqual(before, dao.GetLastUpdateTime("sys_shipCompany"));
        }

        [Fact]
        public void ResettingACustomToolShowsItsStartFileInTheStartFileView()
        {
            // The test assembly serves as the start file because it is known to exist in the run
            // directory.
            string startFile = AppConfig.CurrentDomainDirectory + "RenrafenToolBox.Tests.dll";
            ToolServer.ConfigData.SetUserConfig("AppConfig", "StartupFile", "CUSTOM1", startFile);
            // The button is built on its own, outside any tab, and initialised for a custom tool
            // with the stored file name.
            OpenToolButton button = new OpenToolButton();
            button.InitialCtl("CUSTOM1", "自定义工具", 1, "RenrafenToolBox.Tests.dll");
            string shown = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // The timer stops at the first visible start-file view, records all of its
                    // texts, then closes it so the `Click` below can return.
                    Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is Renrafen.ToolBox.Business.IView.ISelectStartupFileView && f.Visible);
                    if (view != null)
                    {
                        timer.Stop();
                        shown = string.Join("|", Find<Control>(view).Select(c => c.Text));
                        view.Close();
                    }
                };
                timer.Start();
                Click(Find<DevExpress.XtraEditors.SimpleButton>(button).First(b => b.Text == "重设"));
            }
            // The stored path must appear among the view's texts, showing that resetting fills in
            // the current start file.
            Assert.Contains(startFile, shown);
        }
    }
}
