using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace RenrafenToolBox.Tests
{
    /// <summary>
    /// The host's start jobs (001) against the stand-in server, on the database file of the test's settings.
    /// </summary>
    public class HostTests : IDisposable
    {
        private readonly Process _server;

        public HostTests()
        {
            string domain = ((NameValueCollection)ConfigurationManager.GetSection("AppConfig/Domain"))["Login"];
            _server = StartServer(new Uri(domain).Port);
            // the host's registers count once its assembly is loaded, as after loading a tool
            Type host = typeof(Renrafen.ToolBox.Presenter.ProgramPresenter);
            if (!ObjectGetter.Container.IsRegistered<IProgramPresenter>() || !File.Exists(DbFile))
            {
                FreshInstall();
            }
        }

        private static string DbFile
        {
            get { return AppConfig.SqlServerCe_Conn.Split('=')[1]; }
        }

        /// <summary>
        /// No database yet and the update config as installed; new singletons read it.
        /// </summary>
        internal static void FreshInstall()
        {
            File.Delete(DbFile);
            new XmlConfigUtil(AppConfig.CurrentDomainDirectory + "Update\\updateConfig.xml").SaveXmlConfig("lastVer", "0.00.00");
            ObjectGetter.ReCreateContainer();
        }

        public void Dispose()
        {
            _server.Kill();
        }

        private static readonly string ServerDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/StandInServer/bin/Debug/net48/"));

        // the last server started on each port: it has ended, or a failed test's set-up left it running, before the next
        private static readonly Dictionary<int, Process> Servers = new Dictionary<int, Process>();

        internal static Process StartServer(int port, string args = "")
        {
            Process left;
            if (Servers.TryGetValue(port, out left))
            {
                try
                {
                    left.Kill();
                }
                catch (Exception)
                {
                    // it has ended already
                }
                left.WaitForExit();
            }
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + ServerDir + "StandInServer.exe\" " + port + args);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            Process server = Process.Start(start);
            server.StandardOutput.ReadLine();
            Servers[port] = server;
            return server;
        }

        private static Session Session
        {
            get { return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn); }
        }

        internal static void CreateDbAndLogin()
        {
            ObjectGetter.GetPresenter<IUpdateDbPresenter>().UpdateDb();
            LoginViewEntity login = new LoginViewEntity();
            login.LoginAccount = "demo";
            login.Password = "demo123";
            Assert.True(ObjectGetter.GetService<ILoginService>().Login(login));
            IContainer c = ObjectGetter.Container;
            ToolServer.Initial(c.Resolve<IBaseData>(), c.Resolve<IProductData>(), c.Resolve<IShopData>(), c.Resolve<IConfigData>(), c.Resolve<ISysData>(), c.Resolve<IRenrafenData>());
        }

        [Fact]
        public void UpdateDbCreatesTheSchemaOnceAndRecordsTheVersion()
        {
            FreshInstall();

            ObjectGetter.GetPresenter<IUpdateDbPresenter>().UpdateDb();

            Assert.Equal(0, Session.GetCount<Tool_productsInfo>("1=1"));
            XmlConfigUtil updateConfig = new XmlConfigUtil(AppConfig.CurrentDomainDirectory + "Update\\updateConfig.xml");
            Assert.Equal(updateConfig.GetXmlConfig("curVer"), updateConfig.GetXmlConfig("lastVer"));
            Assert.False(ObjectGetter.GetService<IUpdateDbService>().UpdateDb("1.02.12", "1.02.12"));
        }

        [Fact]
        public void LoginKeepsTheUserAndRefusesAWrongPassword()
        {
            ObjectGetter.GetPresenter<IUpdateDbPresenter>().UpdateDb();
            ILoginService service = ObjectGetter.GetService<ILoginService>();
            LoginViewEntity login = new LoginViewEntity();
            login.LoginAccount = "demo";
            login.Password = "wrong";
            Assert.False(service.Login(login));

            login.Password = "demo123";
            login.RememberPwd = true;
            Assert.True(service.Login(login));
            Assert.Equal("demo", CurrentLoginUser.UserName);
            Assert.False(string.IsNullOrEmpty(CurrentLoginUser.Sequence));

            LoginViewEntity next = new LoginViewEntity();
            service.InitialViewEntityUseLastUser(next);
            Assert.Equal("demo", next.LoginAccount);
            Assert.Equal("demo123", next.Password);
        }

        [Fact]
        public void ClosingTheMainWindowFollowsTheRememberedChoice()
        {
            CreateDbAndLogin();
            ISetService setService = ObjectGetter.GetService<ISetService>();
            IMainPresenter main = ObjectGetter.GetPresenter<IMainPresenter>();
            // 系统设置 saved with 退出多多管家 and 始终提示用户是否退出 unticked: closing exits (0)
            SetViewEntity settings = setService.GetSetViewEntity();
            settings.ExitApp.SelectOpe = 0;
            settings.ExitApp.NoRemindNextTime = true;
            ObjectGetter.GetPresenter<ISetPresenter>().OnSave(settings);
            Assert.Equal(0, main.OnEixt(true));

            // the exit window's 最小化到系统托盘 with 下次不再提示 hides to the tray (above 0), and is remembered
            setService.NoRemindNextTimeWhenExit = false;
            HostJobsTests.OnDialog<Renrafen.ToolBox.View.ExitAppView>(view =>
            {
                HostJobsTests.Field<DevExpress.XtraEditors.RadioGroup>(view, "rdoSelectOpe").SelectedIndex = 1;
                HostJobsTests.Field<DevExpress.XtraEditors.CheckEdit>(view, "chkNoRemind").Checked = true;
                HostJobsTests.Field<DevExpress.XtraEditors.SimpleButton>(view, "btnOk").PerformClick();
            });
            Assert.Equal(1, main.OnEixt(true));
            Assert.Equal(1, setService.SelectOpeWhenExit);
            setService.NoRemindNextTimeWhenExit = false;
        }

        [Fact]
        public void ACrashReportReachesTheServerWithTheUsersWords()
        {
            CreateDbAndLogin();
            // a Windows machine's registry names IE's version; Mono's registry gets it as README says
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer").SetValue("Version", "11.0");
            File.Delete(ServerDir + "data/errors.log");

            ObjectGetter.GetPresenter<IExceptionPresenter>().OnConfirm(true, new InvalidOperationException("打开工具时出错"), "点击按钮后崩溃");

            string report = File.ReadAllText(ServerDir + "data/errors.log");
            Assert.Contains("打开工具时出错", report);
            Assert.Contains("IE版本：11", report);
            Assert.Contains("点击按钮后崩溃", report);
        }

        // the built program with its own settings (stand-in on 17080, DB\renrafen.sdf)
        private static readonly string ProgramDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../RenrafenToolBox/bin/Debug/net48/"));

        [Fact]
        public void TheProgramStartsWithTheUserOfItsCommandLineAndSynchronisesTheCatalogue()
        {
            // as first installed
            File.Delete(ProgramDir + "DB/renrafen.sdf");
            new XmlConfigUtil(ProgramDir + "Update/updateConfig.xml").SaveXmlConfig("lastVer", "0.00.00");
            RunProgram("", db => db.GetCount<Tool_productsInfo>("code={0}", "DDSXJ") > 0);
        }

        [Fact]
        public void ReinstallingAToolRestartsTheProgramWhichDeletesTheToolAndDownloadsItAgain()
        {
            // 重装 in the program's 工具中心 (DDSXJ's the only one: no other tool installed) starts the program again with
            // the user, the tool's code and "resetup", and ends itself
            foreach (DirectoryInfo dir in Directory.CreateDirectory(ProgramDir + "Tool").GetDirectories())
            {
                dir.Delete(true);
            }
            string toolDir = ProgramDir + "Tool/DDSXJ/";
            Directory.CreateDirectory(toolDir);
            File.WriteAllText(toolDir + "left.txt", "");
            RunProgram(" Tool_FindTool", db => !File.Exists(toolDir + "left.txt") && File.Exists(toolDir + "CyvoRix.DDSSJ.View.dll"), Reinstall);
        }

        [Fact]
        public void UpgradeNowEndsTheProgramWhoseUpdaterInstallsTheNewerToolboxAndStartsItAgain()
        {
            // a copy of the built program as first installed, in a folder with a space (the updater gets it as a comma),
            // one of its files older than the one served
            string dir = Path.Combine(Path.GetTempPath(), "Renrafen ToolBox/");
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            Directory.CreateDirectory(dir + "DB");
            foreach (string folder in new[] { "", "Update/" })
            {
                Directory.CreateDirectory(dir + folder);
                foreach (string file in Directory.GetFiles(ProgramDir + folder))
                {
                    File.Copy(file, dir + folder + Path.GetFileName(file));
                }
            }
            File.WriteAllText(dir + "RenrafenToolBox.pdb", "older");
            new XmlConfigUtil(dir + "Update/updateConfig.xml").SaveXmlConfig("lastVer", "0.00.00");
            // the stand-in's catalogue gets a newer toolbox, whose files it serves from the built program
            string catalogue = ServerDir + "data/catalogue.json";
            string served = File.ReadAllText(catalogue);
            int at = served.IndexOf("\"Newver\": \"1.00.00\"", served.IndexOf("\"CYVORIX4\""));
            File.WriteAllText(catalogue, served.Substring(0, at) + "\"Newver\": \"9.00.00\"" + served.Substring(at + 19));
            Process server = StartServer(17080);
            ProcessStartInfo start = new ProcessStartInfo("mono", "RenrafenToolBox.exe");
            start.WorkingDirectory = dir;
            start.UseShellExecute = false;
            Process program = Process.Start(start);
            try
            {
                // 立即升级; the program started again upgrades its database from lastVer to the new version
                string lastVer = null;
                for (int i = 0; i < 90 && lastVer != "9.00.00"; i++)
                {
                    if (!program.HasExited)
                    {
                        Click("立即升级");
                    }
                    Thread.Sleep(1000);
                    try
                    {
                        lastVer = new XmlConfigUtil(dir + "Update/updateConfig.xml").GetXmlConfig("lastVer");
                    }
                    catch (Exception)
                    {
                        // being written
                    }
                }

                Assert.Equal("9.00.00", lastVer);
                Assert.True(program.HasExited);
                Assert.Equal("9.00.00", new XmlConfigUtil(dir + "Update/updateConfig.xml").GetXmlConfig("curVer"));
                Assert.Equal(File.ReadAllBytes(ProgramDir + "RenrafenToolBox.pdb"), File.ReadAllBytes(dir + "RenrafenToolBox.pdb"));
            }
            finally
            {
                File.WriteAllText(catalogue, served);
                server.Kill();
                // the programs and the updater running from the copy
                foreach (string proc in Directory.GetDirectories("/proc"))
                {
                    try
                    {
                        if (File.ReadAllText(proc + "/maps").Contains(dir))
                        {
                            Process.GetProcessById(int.Parse(Path.GetFileName(proc))).Kill();
                        }
                    }
                    catch (Exception)
                    {
                        // not a process, or it has ended
                    }
                }
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Clicks the shown button of this text as a user would (xdotool): each control is a window named by its text
        /// (Mono puts it in the window's WM_NAME as UTF-8 bytes, which xdotool's search reads as Latin-1).
        /// </summary>
        private static void Click(string text)
        {
            Xdotool(Search(text) + " mousemove --window %1 5 5 click 1");
        }

        private static string Search(string text)
        {
            return "search --onlyvisible --name ^" + new string(Encoding.UTF8.GetBytes(text).Select(b => (char)b).ToArray()) + "$";
        }

        private static string Xdotool(string args)
        {
            ProcessStartInfo start = new ProcessStartInfo("xdotool", args);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process xdotool = Process.Start(start))
            {
                string output = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// 重装, then OK in its prompt, clicked through X; the program ends, the one it started runs on
        /// </summary>
        private static Process Reinstall(Process program)
        {
            // 重装 is clicked until its prompt (重装提示) shows (a click as the list is built again can be lost), then the
            // prompt's OK until the program ends: the prompt is raised over any other window, so that its OK is the last found
            string prompt = Search("重装提示");
            for (int i = 0; i < 60 && Xdotool(prompt) == ""; i++)
            {
                Click("重装");
                Thread.Sleep(1000);
            }
            Assert.True(Xdotool(prompt) != "", "重装 shows no prompt");
            for (int i = 0; i < 30 && !program.WaitForExit(1000); i++)
            {
                Xdotool(prompt + " windowraise %1");
                Xdotool("mousemove --window " + Xdotool(Search("OK")).Trim().Split('\n').Last() + " 5 5 click 1");
            }
            Assert.True(program.HasExited, "OK in 重装's prompt does not end the program");
            string started = Directory.GetDirectories("/proc").Select(dir => dir + "/cmdline").First(cmdline =>
                File.Exists(cmdline) && File.ReadAllText(cmdline).Contains(ProgramDir + "RenrafenToolBox.exe\0demo\0") && File.ReadAllText(cmdline).EndsWith("\0DDSXJ\0resetup\0"));
            return Process.GetProcessById(int.Parse(Path.GetFileName(Path.GetDirectoryName(started))));
        }

        private static void RunProgram(string args, Func<Session, bool> done, Func<Process, Process> act = null)
        {
            Process server = StartServer(17080);
            Renrafen.ApiClient.Request.Login.LoginRequest login = new Renrafen.ApiClient.Request.Login.LoginRequest("http://127.0.0.1:17080");
            login.UserName = "demo";
            login.Password = MD5Crypt.Encrypt("demo123");
            ProcessStartInfo start = new ProcessStartInfo("mono", "RenrafenToolBox.exe demo " + RijndaelCrypt.EncryptTo(login.GetResponse().Sequence) + args);
            start.WorkingDirectory = ProgramDir;
            start.UseShellExecute = false;
            Process program = Process.Start(start);
            try
            {
                if (act != null)
                {
                    program = act(program);
                }
                Session dbSession = new Session(DbTypeEnum.SqlServerCe, "Data Source=" + ProgramDir + "DB/renrafen.sdf");
                bool finished = false;
                for (int i = 0; i < 60 && !finished && !program.HasExited; i++)
                {
                    Thread.Sleep(1000);
                    try
                    {
                        finished = done(dbSession);
                    }
                    catch (Exception)
                    {
                        // the program has not created the table yet
                    }
                }
                Thread.Sleep(3000);

                Assert.True(finished);
                Assert.False(program.HasExited);
            }
            finally
            {
                if (!program.HasExited)
                {
                    program.Kill();
                }
                server.Kill();
            }
        }
    }
}
