/*
 * Exercises the engine layer on the program's own database. A one-time Start deletes engine.sdf,
 * applies the host schema one statement at a time, inserts two data operation types, starts the
 * WebBrowserDisposer and initialises BaseEngine with its three factories. The tests cover commands
 * passed to this process through sys_cmd, a statement blocked by another connection's write lock,
 * a gather step tree read back from rows, and shop logins and gather runs that open the manual
 * login window. LogInByHand drives that window from a timer while the test pumps the message loop,
 * and Save writes one step row or operate row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Engine.DataUtil;
using Renrafen.ToolBox.Tool.Engine.DataOperate;
using Renrafen.ToolBox.Tool.Engine.Operater;
using Xunit;

namespace RenrafenToolBox.Tests
{
    /// <summary>
    /// The engine (021) on the program's database file (appSettings SqlServerCe_Conn) with the host's schema,
    /// with its timers and WebBrowserDisposer.CommonLabel on the test's thread, pumped as the host's main thread would.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// Start runs as this static field's initializer, so the database and engine set-up are
        /// shared by the tests and not repeated for each one.
        /// </summary>
        private static readonly Control Ui = Start();

        private static Control Start()
        {
            File.Delete(AppConfig.CurrentDomainDirectory + "engine.sdf");
            Session session = new Session(DbTypeEnum.SqlServerCe, AppConfig.SqlServerCe_Conn);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Renrafen.ToolBox.Service.UpdateDbSql.UPDATE_SQL);
            foreach (XmlNode sql in doc.SelectNodes("//sql"))
            {
                session.ExecuteNonQuery(sql.InnerText.Trim());
            }

            // the data operation types the engine looks up, loaded once
            foreach (string code in new[] { "test_gather", "log_login" })
            {
                Entity type = new Entity("sys_dataOpeType");
                type["contentType"] = (int)(code == "log_login" ? ContentTypeEnum.LoginSys : ContentTypeEnum.Product);
                type["operateType"] = 0;
                type["value"] = 3;
                type["code"] = code;
                type["del"] = 0;
                type.Insert();
            }

            WebBrowserDisposer.StartWebBrowserDisposer();
            BaseEngine.Initial(new DataOperateFactory(), new UploaderFactory(), new GatherFactory());
            return new Control();
        }

        /// <summary>
        /// Records every command it is handed and reports it as handled, so the test can count
        /// deliveries.
        /// </summary>
        private class RecordingOperater : BaseProcessSycnCmdOperater
        {
            public readonly List<ProcessSycnCmd> Cmds = new List<ProcessSycnCmd>();

            protected override bool OperateFact(ProcessSycnCmd processSycnCmd)
            {
                Cmds.Add(processSycnCmd);
                return true;
            }
        }

        [Fact]
        public void CommandSentThroughSysCmdIsHandedToTheAccepterOperaterOnce()
        {
            Process me = Process.GetCurrentProcess();
            ProcessSycnCmd cmd = new ProcessSycnCmd();
            cmd.CmdEnum = ProcessSycnCmdEnum.SEND_MESSAGE;
            cmd.CmdParms["text"] = "a:(b|c)'";
            // The text holds a colon, parentheses, a bar and a quote, so the test checks that
            // these come through sys_cmd unchanged.
            Assert.True(ProcessSycnCmdSender.SendCmdToProcess(me.Id, cmd));
            // still waiting in sys_cmd, so not queued a second time
            Assert.True(ProcessSycnCmdSender.SendCmdToProcess(me.Id, cmd));

            // The accepter starts only after both sends and gets two seconds of pumped messages to
            // deliver them before it stops; a single recorded command shows the second send did
            // not queue a copy.
            RecordingOperater operater = new RecordingOperater();
            ProcessSycnCmdAccepter accepter = ProcessSycnCmdAccepter.GetAccepter(me.ProcessName);
            accepter.Start(operater);
            for (DateTime end = DateTime.Now.AddSeconds(2); DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            accepter.Stop();

            ProcessSycnCmd got = Assert.Single(operater.Cmds);
            Assert.Equal(ProcessSycnCmdEnum.SEND_MESSAGE, got.CmdEnum);
            Assert.Equal("a:(b|c)'", got.CmdParms["text"]);
        }

        [Fact]
        public void AStatementThatStaysLockedOutFailsInsteadOfReportingNoRows()
        {
            // another connection holds the database's write lock through every retry
            Session other = new Session(DbTypeEnum.SqlServerCe, AppConfig.SqlServerCe_Conn);
            // Deleting where 1=0 changes nothing, but it keeps this transaction open on the
            // database until the Rollback in finally, which frees the lock for later tests.
            other.BeginTransaction();
            other.ExecuteNonQuery("delete from sys_cmd where 1=0");
            try
            {
                // The blocked statement must throw, not return zero rows affected.
                Assert.ThrowsAny<Exception>(() => new Entity("sys_cmd").DbHelper.ExecuteNonQuery("delete from sys_cmd where 1=0"));
            }
            finally
            {
                other.Rollback();
            }
        }

        [Fact]
        public void GatherEngineReadsTheStepTreeStoredThroughEntity()
        {
            Entity sys = new Entity("sys_sysInfo");
            sys["name"] = "测试平台";
            sys["del"] = 0;
            int sysId = sys.Insert().GetInt("id");

            // The tree written here: step list; under it, operate rows (index 1) with child
            // operate title, and operate next (index 2), which leads to step detail; plus a
            // top-level step marked deleted. The engine must return only list, with its operates
            // ordered rows then next by indexNum, title as the child of rows, and detail as its
            // only child step.
            int list = Save("sys_gatherStep", sysId, 0, 0, 1, "list");
            int next = Save("sys_gatherOperate", sysId, list, 0, 2, "next", (int)OperateTypeEnum.Click);
            int rows = Save("sys_gatherOperate", sysId, list, 0, 1, "rows", (int)OperateTypeEnum.OperateList);
            Save("sys_gatherOperate", sysId, list, rows, 1, "title", (int)OperateTypeEnum.GatherData);
            Save("sys_gatherStep", sysId, list, next, 1, "detail");
            Entity deleted = new Entity("sys_gatherStep");
            deleted["id"] = Save("sys_gatherStep", sysId, 0, 0, 0, "deleted");
            deleted["del"] = 1;
            deleted.UpdateByKey();

            GatherEngine engine = new GatherEngine(new GatherFactory().GetBaseOperater(sysId));

            BaseStep step = Assert.Single(engine.GetStepOfTopLevel(ContentTypeEnum.Product, DataOpeTypeGetter.GetDataOpeTypeByCode("test_gather")));
            Assert.Equal("list", step.Name);
            Assert.Equal(new[] { "rows", "next" }, step.ListOperate.Select(o => o.Name));
            Assert.Equal(OperateTypeEnum.GatherData, Assert.Single(step.ListOperate[0].ChildOpeList).OperateType);
            Assert.Equal("detail", Assert.Single(step.ChildSteps).Name);
        }

        [Fact]
        public void AShopTheLoginRunCannotLogInIsLoggedInByHandInTheWindowThatClosesOnTheAimPage()
        {
            int sysId;
            int shopId = AddShop(out sysId);
            LoginFinishEventArgs finished = null;
            LoginFinishEventHandler onFinish = (s, e) => finished = e;
            ShopLoginStateEnum state = ShopLoginStateEnum.NotLogin;
            // LoginFinish is static, so the handler is removed once the run is over and does not
            // reach later tests.
            SysLogin.LoginFinish += onFinish;
            string opened = LogInByHand(() => state = SysLogin.Login(shopId, new[] { "http://127.0.0.1:17081/shop/login" }, new[] { "/shop/home" }, new UploaderFactory().GetBaseOperater(sysId), true), () => finished != null);
            SysLogin.LoginFinish -= onFinish;

            // Login returns at once, while the window is still open, so the state it reports is
            // still logging in; success arrives through the event.
            Assert.Equal(ShopLoginStateEnum.InLoging, state);
            Assert.StartsWith("http://127.0.0.1:17081/shop/login", opened);
            Assert.True(finished.LoginSuc);
            Assert.Equal(ShopLoginStateEnum.HasLogin, SysLogin.GetShopLoginStateByShopId(shopId));
        }

        [Fact]
        public void AGatherRunLogsTheShopInFirstAtItsPlatformsLoginAddressThenRunsItsStepsToTheEnd()
        {
            int sysId;
            int shopId = AddShop(out sysId);
            // The list step gets a page address, and one GatherData operate is its only work.
            Entity list = new Entity("sys_gatherStep").FindByKey(Save("sys_gatherStep", sysId, 0, 0, 1, "list"));
            list["url"] = "http://127.0.0.1:17081/shop/list";
            list.UpdateByKey();
            Save("sys_gatherOperate", sysId, list.GetInt("id"), 0, 1, "title", (int)OperateTypeEnum.GatherData);
            GatherEngine engine = new GatherEngine(new GatherFactory().GetBaseOperater(sysId));
            ExcFinishEventArgs finished = null;
            engine.ExcFinish += (e, args) => finished = args;

            // The shop is not logged in, so the run first opens the login window at its platform's
            // login address; ExcRs is shown if the run reports a failure.
            string opened = LogInByHand(() => engine.Gather(shopId, ContentTypeEnum.Product, DataOpeTypeGetter.GetDataOpeTypeByCode("test_gather"), new GatherConditionDictionary(), false), () => finished != null);

            Assert.StartsWith("http://127.0.0.1:17081/shop/login", opened);
            Assert.True(finished.IsSuc, finished.ExcRs);
            Assert.Equal(ShopLoginStateEnum.HasLogin, SysLogin.GetShopLoginStateByShopId(shopId));
        }

        /// <summary>
        /// A platform whose login page is the stand-in's /shop/login and which reaches /shop/home once logged in, with a shop.
        /// </summary>
        private static int AddShop(out int sysId)
        {
            // Adds a platform row with a login address, the key that marks the login page and the
            // key reached after login, then a shop with its name and username on that platform.
            // Returns the shop id, with the platform id through sysId.
            Entity sys = new Entity("sys_sysInfo");
            sys["name"] = "测试平台";
            sys["loginUrl"] = "http://127.0.0.1:17081/shop/login";
            sys["loginUrlKey"] = "/shop/login";
            sys["sucLoginUrl"] = "/shop/home";
            sys["del"] = 0;
            sysId = sys.Insert().GetInt("id");
            Entity shop = new Entity("sys_shop");
            shop["sysId"] = sysId;
            shop["name"] = "蓝山服饰";
            shop["username"] = "lanshan";
            return shop.Insert().GetInt("id");
        }

        /// <summary>
        /// Starts a run, and the user logs in by hand: the manual login window's browser goes on from its login page
        /// to the shop's home page. Returns the address the window opened at.
        /// </summary>
        private static string LogInByHand(Action start, Func<bool> finished)
        {
            // Stays null if no visible login window shows a page other than about:blank during the
            // run.
            string opened = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // Each tick looks for the visible login window and reads its private browser. The
                // first time that browser has left about:blank, its address is kept and the
                // browser is sent to the shop's home page, as a user finishing the login would go.
                timer.Tick += delegate
                {
                    CusWebBrowserForm form = Application.OpenForms.OfType<CusWebBrowserForm>().FirstOrDefault(f => f.Visible);
                    MyWebBrowser wb = form == null ? null : (MyWebBrowser)typeof(CusWebBrowserForm).GetField("myWebBrowser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    if (wb != null && opened == null && wb.LocationUrl != "about:blank")
                    {
                        opened = wb.LocationUrl;
                        wb.Navigate("http://127.0.0.1:17081/shop/home");
                    }
                };
                timer.Start();
                start();
                // Pumps messages for up to 20 seconds, until finished reports true; the timer is
                // disposed afterwards, so no further navigation happens.
                for (DateTime end = DateTime.Now.AddSeconds(20); !finished() && DateTime.Now < end; Thread.Sleep(20))
                {
                    Application.DoEvents();
                }
            }
            // the run's browsers are disposed on this thread some seconds later: pumped until then, so that the disposer's
            // timer does not hold thread-pool threads waiting for this thread through the tests that follow
            System.Collections.IDictionary queued = (System.Collections.IDictionary)typeof(WebBrowserDisposer).GetField("dirWb", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            for (DateTime end = DateTime.Now.AddSeconds(20); queued.Count > 0 && DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            return opened;
        }

        private static int Save(string table, int sysId, int parentId, int parentOpeId, int indexNum, string name, int operateType = 0)
        {
            Entity row = new Entity(table);
            row["sysid"] = sysId;
            // Steps link to their parent step through parentId and operates link to their step
            // through stepId; parentOpeId links to an operate, and top-level rows here pass 0.
            row[table == "sys_gatherStep" ? "parentId" : "stepId"] = parentId;
            row["parentOpeId"] = parentOpeId;
            row["indexNum"] = indexNum;
            row["name"] = name;
            row["del"] = 0;
            if (table == "sys_gatherStep")
            {
                // Steps are product steps with data operation type 3, which matches the
                // test_gather type; operates take their operate type instead.
                row["contentType"] = (int)ContentTypeEnum.Product;
                row["dataOpeType"] = 3;
            }
            else
            {
                row["operateType"] = operateType;
            }
            return row.Insert().GetInt("id");
        }
    }
}
