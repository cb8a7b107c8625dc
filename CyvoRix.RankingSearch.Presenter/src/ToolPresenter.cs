/*
 * Runs the tool's lifecycle hooks. On close it can ask for confirmation and then stops the current
 * view. On init it upgrades the tool database, requests the base data to refresh and initialises
 * CommonData with the same connection string. On open it starts the start-order-print presenter.
 * Version strings are read from updateConfig.xml in the configured update folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CyvoRix.RankingSearch.IService;
using CyvoRix.RankingSearch.IPresenter;
using System.IO;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using CyvoRix.RankingSearch.Presenter;
using Renrafen.ToolBox.Common;
using CyvoRix.RankingSearch.IView;
using Renrafen.CommonUtil;
using System.Xml;
using DevExpress.XtraEditors;
using CyvoRix.RankingSearch.Common;

namespace CyvoRix.RankingSearch.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        public static int templateMaxId;
        public static int templateLableMaxId;
        private IToolService _service;
        private IToolService _toolService;
        public ToolPresenter(IToolService service, IToolService toolService)
        {
            _service = service;
            _toolService = toolService;
        }

        /// <summary>
        /// Leaves cancelClose false unless the user declines the prompt. When the tool shows no
        /// view, it returns at once, with no prompt and no stop.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl view = toolView.GetCurrentDisplayView();
            if (view == null)
            {
                return;
            }

            string reaultMsg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            reaultMsg = reaultMsg + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            // When beforeAppExit is true the prompt is skipped, so the close always proceeds.
            if (!beforeAppExit)//操作系统要求退出应用(即用户想要退出应用)时，一般情况下就不用再提示关闭工具时的信息啦
            {
                DialogResult result = XtraMessageBox.Show(reaultMsg, "关闭提示", MessageBoxButtons.OKCancel,
                                                          MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }


            // Only a view that implements IStop is stopped; any other view closes without this
            // step.
            IStop stopView = null;
            if (view is IStop)
            {
                stopView = view as IStop;
            }
            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        /// <summary>
        /// The order matters here. The database schema is upgraded first, so the base-data refresh
        /// and CommonData.Initial then work on an up-to-date file. Both use the one connection
        /// string built here.
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // CurrentDomainDirectory ends in a backslash, so the relative "DB\nsdata.sdf" joins to
            // a valid path.
            string dbFileName = CurrentDomainDirectory + @"DB\nsdata.sdf";
            string connectString = "Temp File Max Size = 2048;\r\n" +
                                   "                                    Data source=" + dbFileName + ";Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("tPToBgqog+D9hiGERIUjyMHeobZG5RIz6y3nneUSO+4=")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
            //从工具服务层数据库更新SQL类的SQL数组中 执行需要执行的SQL 
            //s也就是说：将需要更新的SQL放置在服务层数据库更新SQL类中即可
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connectString, UpdateDbSql.GetUpdateSql());

            //从数据库加载基础数据
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only GlobalConfig and UserInfo are reported back to the caller for updating.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.GlobalConfig);
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.UserInfo);
            _service.StartUpdateBaseData();
            CommonData.Initial(toolView, connectString);

            int lastVersion = DataConvert.ToInt((LastVersion ?? "0.0").Replace(".", ""));
            int currentVersion = DataConvert.ToInt((CurVersion ?? "0.0").Replace(".", ""));

        }

        /// <summary>
        /// Gives "0.0" when updateConfig.xml is missing or has no lastVer node, and null when
        /// reading fails.
        /// </summary>
        private string LastVersion
        {
            get
            {
                string tempVER = "0.0";
                try
                {
                    string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatePath.EndsWith("\\"))
                    {
                        updatePath += "\\";
                    }
                    string updateconfigPath = updatePath + "updateConfig.xml";
                    if (!File.Exists(updateconfigPath))
                    {
                        return tempVER;
                    }

                    XmlConfigUtil util = new XmlConfigUtil(updateconfigPath);
                    XmlNode tempNode = util.GetSeletedNode("lastVer");
                    if (tempNode != null)
                    {
                        tempVER = tempNode.InnerText;
                    }
                    return tempVER;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取上一版本号失败," + ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Mirrors LastVersion but reads the curVer node. It gives "0.0" when the file or node is
        /// missing and null on failure.
        /// </summary>
        private string CurVersion
        {
            get
            {
                string tempVER = "0.0";
                try
                {
                    string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatePath.EndsWith("\\"))
                    {
                        updatePath += "\\";
                    }
                    string updateconfigPath = updatePath + "updateConfig.xml";
                    if (!File.Exists(updateconfigPath))
                    {
                        return tempVER;
                    }

                    XmlConfigUtil util = new XmlConfigUtil(updateconfigPath);
                    XmlNode tempNode = util.GetSeletedNode("curVer");
                    if (tempNode != null)
                    {
                        tempVER = tempNode.InnerText;
                    }
                    return tempVER;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取当前版本号失败," + ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Resolves the presenter from the container and starts it each time the tool opens.
        /// </summary>
        public void OnOpenTool()
        {
            IStartOrderPrintPresenter presenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            presenter.Start();
        }

        /// <summary>
        /// Uses the folder of the executing assembly's first module, not
        /// AppConfig.CurrentDomainDirectory, and always ends it with a backslash.
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                string currentPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!currentPath.EndsWith("\\"))
                {
                    currentPath += "\\";
                }
                return currentPath;
            }
        }


    }
}
