/*
 * Runs the lifecycle hooks of the ranking-category tool. On first load it builds a connection
 * string to the tool's local database file, runs the upgrade scripts, lists the base data types to
 * refresh, starts the background base-data update and initialises the shared data. On open it
 * starts the order-print presenter. On close it asks the user to confirm, unless the application
 * is exiting, and then stops the displayed view if that view implements IStop. The version strings
 * come from updateConfig.xml in the configured update folder.
 */
using CyvoRix.RankingCategory.Common;
using CyvoRix.RankingCategory.IPresenter;
using CyvoRix.RankingCategory.IService;
using CyvoRix.RankingCategory.IView;
using CyvoRix.RankingCategory.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace CyvoRix.RankingCategory.Presenter {
    public class ToolPresenter : IToolPresenter, IPresenterBase {
        private IToolService _service;
        private IToolService _toolService;

        /// <summary>
        /// Both parameters are IToolService; with the singleton registrations in ServiceRegister,
        /// Autofac passes the same ToolService instance to each.
        /// </summary>
        public ToolPresenter(IToolService service, IToolService toolService) {
            _service = service;
            _toolService = toolService;
        }

        /// <summary>
        /// 当工具关闭的时候执行
        /// </summary>
        /// <param name="beforeAppExit">工具是否因为应用程序退出而关闭</param>
        /// <param name="cancelClose">是否取消工具关闭</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView) {
            // Defaults to false, so every early return below lets the tool close.
            cancelClose = false;
            UserControl currentView = toolView.GetCurrentDisplayView();
            // With no view displayed there is nothing to confirm or stop, so the tool closes
            // without a prompt.
            if (currentView == null) {
                return;
            }

            string msg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            msg = msg + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            DialogResult result; ;
            // When the whole application is exiting, no prompt is shown and the view is stopped
            // straight away.
            if (!beforeAppExit) {
                result = DevExpress.XtraEditors.XtraMessageBox.Show(msg, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK) {
                    // Any answer other than OK, including closing the dialog, keeps the tool open
                    // and skips the Stop call.
                    cancelClose = true;
                    return;
                }
            }

            IStop stop = null;
            if (currentView is IStop) {
                stop = currentView as IStop;
            }
            // Only views that implement IStop are stopped; other views close without any extra
            // step.
            if (stop != null) {
                stop.Stop();
            }
        }
        /// <summary>
        /// 当工具首次载入的时候执行
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要加载的基础数据类型列表</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView) {
            //检出升级数据库
            string dbFile = CurrentDomainDirectory + @"DB\nsdata.sdf";   //数据库文件
            // The same string is later passed to CommonData.Initial, so the upgrade and the shared
            // data both use nsdata.sdf in the DB folder beside this assembly. The size and buffer
            // limits are fixed at 2048.
            string connection = "Temp File Max Size = 2048;\r\n"
                                + "                                    Data source=" + dbFile
                                + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String(""))
                                + ";Max Database Size = 2048; Max Buffer Size = 2048";
            // Runs before CommonData.Initial so that the schema is up to date before any shared
            // data is read.
            UpgradeToolDb.UpgardeToolDb(toolView.Code, connection, UpdateDbSql.GetUpdateSql());

            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.基本小票模板);
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.基本表情日历);
            // Returns at once; the update runs on a background thread while initialisation
            // continues.
            _service.StartUpdateBaseData();

            CommonData.Initial(toolView, connection);// 初始化电商公共数据
            // The dots are removed before conversion, so "1.2" becomes "12". A getter that failed
            // returns null and falls back to "0.0".
            int lastVersion = DataConvert.ToInt((LastVersion ?? "0.0").Replace(".",""));
            int curVersion = DataConvert.ToInt((CurVersion ?? "0.0").Replace(".",""));
        }

        /// <summary>
        /// Yields "0.0" when the config file or the lastVer node is missing, the node text when it
        /// exists, and null after a logged exception.
        /// </summary>
        private string LastVersion {
            get {
                string lastVer = "0.0"; //默认上一版本
                try {
                    string updateDir = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath"); 
                
                    // Adds the trailing backslash so that appending the file name gives a valid
                    // path.
                    if (!updateDir.EndsWith(@"\")) {
                        updateDir += @"\";
                    }
                    string configFile = updateDir + @"updateConfig.xml"; 
                    if (!File.Exists(configFile)) {
                        return lastVer;
                    }
     
                    XmlConfigUtil xmlConfigUtil = new XmlConfigUtil(configFile);
                    XmlNode node = xmlConfigUtil.GetSeletedNode("lastVer");
                    if (node != null) {
                        lastVer = node.InnerText;
                    }
                    return lastVer;
                } catch (Exception ex) {
                    Log.WriteLog("获取上一版本号失败," + ex);
                }
                // Reached only when the try block threw.
                return null;
            }
        }

        /// <summary>
        /// Works the same way as LastVersion, but reads the curVer node and logs a different
        /// message.
        /// </summary>
        private string CurVersion {
            get {
                string curVer = "0.0"; //默认当前版本
                try {
                    string updateDir = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updateDir.EndsWith(@"\")) {
                        updateDir += @"\";
                    }
                    string configFile = updateDir + @"updateConfig.xml";
                    if (!File.Exists(configFile)) {
                        return curVer;
                    }
                    XmlConfigUtil xmlConfigUtil = new XmlConfigUtil(configFile);
                    XmlNode node = xmlConfigUtil.GetSeletedNode("curVer");
                    if (node != null) {
                        curVer = node.InnerText;
                    }
                    return curVer;
                } catch (Exception ex) {
                    Log.WriteLog("获取当前版本号失败," + ex);
                }
                return null;
            }
        }
        /// <summary>
        /// These are static, so every ToolPresenter instance shares both counters, which start at
        /// 0.
        /// </summary>
        public static int templateMaxId = 0;
        public static int templateLableMaxId = 0;

        /// <summary>
        /// 打开工具
        /// </summary>
        public void OnOpenTool() {
            // The presenter is resolved on each open; because it is registered as a single
            // instance, it is the same object every time.
            IStartOrderPrintPresenter startOrderPrintPresenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            startOrderPrintPresenter.Start();
        }

        private string CurrentDomainDirectory {
            get {
                // Takes the folder of this assembly's first module, which can differ from
                // AppConfig.CurrentDomainDirectory used by the version getters.
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!dir.EndsWith(@"\")) {
                    dir += @"\";
                }
                return dir;
            }
        }
    }
}
