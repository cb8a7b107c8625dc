using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Engine.DataUtil;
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

            WebBrowserDisposer.StartWebBrowserDisposer();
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
            Entity type = new Entity("sys_dataOpeType");
            type["contentType"] = (int)ContentTypeEnum.Product;
            type["operateType"] = 0;
            type["value"] = 3;
            type["code"] = "test_gather";
            type["del"] = 0;
            type.Insert();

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
