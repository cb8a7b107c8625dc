/*
 * Implements the tool lifecycle hooks. OnInitialTool builds a connection string for DB\nsdata.sdf
 * beside the executing assembly, upgrades that database from UpdateDbSql, requests a Kuaidi
 * base-data refresh and starts the service's base-data update. It stores the view and connection
 * string in CommonData only after all of that succeeds. OnOpenTool starts the start presenter, and
 * OnCloseTool asks the user to confirm and then stops a view that implements IStop.
 */
using DevExpress.XtraEditors;
using jalrero.PDDKeFuManagement.Common;
using jalrero.PDDKeFuManagement.IPresenter;
using jalrero.PDDKeFuManagement.IService;
using jalrero.PDDKeFuManagement.IView;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace jalrero.PDDKeFuManagement.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {

        private IToolService _service;

        private IToolService _toolService;
        /// <summary>
        /// 模板的最大id
        /// </summary>
		public static int templateMaxId;
        /// <summary>
        /// 模板打印内容的最大id
        /// </summary>
		public static int templateLableMaxId;

        public ToolPresenter(IToolService service, IToolService toolService)
        {
            this._service = service;
            this._toolService = toolService;
        }
        /// <summary>
        /// Returns "0.0" when the file or the lastVer node is missing, the node text otherwise, and
        /// null when any step throws; callers turn null back into "0.0" with ??.
        /// </summary>
        private string LastVersion
        {
            get
            {
                string LastVer = "0.0";
                try
                {
                    string updatePatchPath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    // Ensures a single trailing backslash before the file name: a configured
                    // "Update" becomes "Update\", and "Update\" stays as it is.
                    if (!updatePatchPath.EndsWith("\\"))
                    {
                        updatePatchPath += "\\";
                    }
                    string updateXmlPath = updatePatchPath + "updateConfig.xml";
                    if (!System.IO.File.Exists(updateXmlPath))
                    {
                        return LastVer;
                    }
                    XmlConfigUtil config = new XmlConfigUtil(updateXmlPath);
                    XmlNode node = config.GetSeletedNode("lastVer");
                    if (node != null)
                    {
                        LastVer = node.InnerText;
                    }
                    return LastVer;
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取上一版本号失败," + ex);
                    return null;
                }
            }
        }
        /// <summary>
        /// Same lookup as LastVersion but reads the curVer node, with the same "0.0" fallback and
        /// null on an exception.
        /// </summary>
        private string CurVersion
        {
            get
            {
                string CurVer = "0.0";
                try
                {
                    string updatePatchPath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatePatchPath.EndsWith("\\"))
                    {
                        updatePatchPath += "\\";
                    }
                    string updateXmlPath = updatePatchPath + "updateConfig.xml";
                    if (!System.IO.File.Exists(updateXmlPath))
                    {
                        return CurVer;
                    }
                    XmlConfigUtil config = new XmlConfigUtil(updateXmlPath);
                    XmlNode node = config.GetSeletedNode("curVer");
                    if (node != null)
                    {
                        CurVer = node.InnerText;
                    }
                    return CurVer;
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取当前版本号失败," + ex);
                    return null;
                }
            }
        }
        /// <summary>
        /// cancelClose starts false, so the close goes ahead when no view is shown, when the
        /// application is exiting, or when the user picks OK. Any other dialog result sets it true
        /// and returns before Stop, so the view keeps working.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose,  Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl view = toolView.GetCurrentDisplayView();
            if (view == null)
            {
                return;
            }

            string msg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            msg += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            if (!beforeAppExit)
            {
                var dr = XtraMessageBox.Show(msg, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            // The as-cast yields a value only for views that implement IStop;
            // OrderListAndDetailView does, so its Stop reaches OrderListView.Stop.
            IStop orderView = null;
            if (view is IStop)
            {
                orderView = (view as IStop);
            }
            if (orderView != null)
            {
                orderView.Stop();
            }
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            // The path is anchored to the assembly's folder, not the working directory, so the
            // same file is found from any launch location.
            string source = CurrentDomainDirectory + @"DB\nsdata.sdf";

            // The temp-file option comes first, then a newline and padding, then Data source, the
            // password segment and the size limits; all three size limits are 2048.
            var connectString = string.Format("{0}\r\n                                    Data source={1}{2}{3}{4}", 
                                    "Temp File Max Size = 2048;",
                                    source,
                                    ";Password = ",
                                    Encoding.UTF8.GetString(Convert.FromBase64String("")),//解密
                                    @";Max Database Size = 2048; Max Buffer Size = 2048");

            // The schema upgrade runs before anything else touches the database and receives the
            // tool's Code together with the XML from UpdateDbSql.
            UpgradeToolDb.UpgardeToolDb(toolView.Code, connectString, UpdateDbSql.GetUpdateSql());
            // The out list must be assigned before return; here it always holds exactly one entry,
            // Kuaidi.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Kuaidi);
            _service.StartUpdateBaseData();
            // Filled last: if an earlier step throws on a first run, ToolView stays null and
            // ShowView displays nothing.
            CommonData.Initial(toolView, connectString);
            // Dots are removed before conversion, so "1.2.3" becomes the text "123" and a null
            // version becomes "00".
            int lastVer = DataConvert.ToInt((LastVersion ?? "0.0").Replace(".", ""));
            int currentVer = DataConvert.ToInt((CurVersion ?? "0.0").Replace(".", ""));
        }

        public void OnOpenTool()
        {
            IStartOrderPrintPresenter s= Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            s.Start();

        }

        /// <summary>
        /// Folder of the executing assembly's first module, with a backslash appended when it is
        /// missing.
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!path.EndsWith("\\"))
                {
                    path += "\\";
                }
                return path;
            }
        }
        
    }
}
