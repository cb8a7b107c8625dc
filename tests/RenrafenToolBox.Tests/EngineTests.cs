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
            Assert.True(ProcessSycnCmdSender.SendCmdToProcess(me.Id, cmd));
            // still waiting in sys_cmd, so not queued a second time
            Assert.True(ProcessSycnCmdSender.SendCmdToProcess(me.Id, cmd));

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
        public void GatherEngineReadsTheStepTreeStoredThroughEntity()
        {
            Entity sys = new Entity("sys_sysInfo");
            sys["name"] = "测试平台";
            sys["del"] = 0;
            int sysId = sys.Insert().GetInt("id");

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
            Entity sys = new Entity("sys_sysInfo");
            sys["name"] = "测试平台";
            sys["del"] = 0;
            int sysId = sys.Insert().GetInt("id");
            Entity shop = new Entity("sys_shop");
            shop["sysId"] = sysId;
            shop["name"] = "蓝山服饰";
            shop["username"] = "lanshan";
            int shopId = shop.Insert().GetInt("id");
            LoginFinishEventArgs finished = null;
            LoginFinishEventHandler onFinish = (s, e) => finished = e;
            string opened = null;
            SysLogin.LoginFinish += onFinish;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // the user logs in by hand: the window's browser goes on to the shop's home page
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
                Assert.Equal(ShopLoginStateEnum.InLoging, SysLogin.Login(shopId, new[] { "http://127.0.0.1:17081/shop/login" }, new[] { "/shop/home" }, new UploaderFactory().GetBaseOperater(sysId), true));
                for (DateTime end = DateTime.Now.AddSeconds(20); finished == null && DateTime.Now < end; Thread.Sleep(20))
                {
                    Application.DoEvents();
                }
            }
            SysLogin.LoginFinish -= onFinish;

            Assert.StartsWith("http://127.0.0.1:17081/shop/login", opened);
            Assert.True(finished.LoginSuc);
            Assert.Equal(ShopLoginStateEnum.HasLogin, SysLogin.GetShopLoginStateByShopId(shopId));
        }

        private static int Save(string table, int sysId, int parentId, int parentOpeId, int indexNum, string name, int operateType = 0)
        {
            Entity row = new Entity(table);
            row["sysid"] = sysId;
            row[table == "sys_gatherStep" ? "parentId" : "stepId"] = parentId;
            row["parentOpeId"] = parentOpeId;
            row["indexNum"] = indexNum;
            row["name"] = name;
            row["del"] = 0;
            if (table == "sys_gatherStep")
            {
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
