using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using CyvoRix.GroupRemind.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.IO;
using CyvoRix.GroupRemind.IView;
using CyvoRix.GroupRemind.Common;
using CyvoRix.GroupRemind.View;
using CyvoRix.GroupRemind.IPresenter;

namespace CyvoRix.GroupRemind.Presenter
{

    public class ToolPresenter : IPresenter.IToolPresenter, IPresenterBase
    {
        #region 变量

        private IToolService _service;

        private IToolService _toolService;

        public ToolPresenter(IToolService service, IToolService toolService)
        {
            this._service = service;
            this._toolService = toolService;
        }

        #endregion

        #region IToolPresenter 成员

        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl view = toolView.GetCurrentDisplayView();
            if (view == null)
            {
                return;
            }
            string msgStr = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            msgStr += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            if (!beforeAppExit)
            {
                DialogResult result = XtraMessageBox.Show(msgStr, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            CyvoRix.GroupRemind.IView.IStop stopView = null;
            //关闭工具
            if (view is CyvoRix.GroupRemind.IView.IStop)
            {
                stopView = view as CyvoRix.GroupRemind.IView.IStop;
            }

            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        public void OnInitialTool(out IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {

            string path = CurrentDomainDirectory + "DB\\nsdata.sdf";
            string connectDbString = @"Temp File Max Size = 2048;
                                    Data source=" + path + ";Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("Y3pzemFpZDk3NTQr")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connectDbString, UpdateDbSql.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.BsnShop);
            _service.StartUpdateBaseData();
            CommonData.Initial(toolView, connectDbString);

            int lastver = DataConvert.ToInt((LastVersion ?? "0.0").Replace(".", ""));
            int currentver = DataConvert.ToInt((CurVersion ?? "0.0").Replace(".", ""));
        }

        private string LastVersion
        {
            get
            {
                string ver = "0.0";

                try
                {
                    string cDir = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!cDir.EndsWith("\\"))
                    {
                        cDir += "\\";
                    }

                    string cUpdateFile = cDir + "updateConfig.xml";
                    if (!File.Exists(cUpdateFile))
                    {
                        return ver;
                    }

                    XmlConfigUtil configUtil = new XmlConfigUtil(cUpdateFile);
                    System.Xml.XmlNode node = configUtil.GetSeletedNode("lastVer");
                    if (node != null)
                    {
                        ver = node.InnerText;
                    }
                    return ver;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取上一版本号失败," + ex);
                    return null;
                }
            }
        }

        private string CurVersion
        {
            get
            {
                string ver = "0.0";

                try
                {
                    string cDir = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!cDir.EndsWith("\\"))
                    {
                        cDir += "\\";
                    }

                    string cUpdateFile = cDir + "updateConfig.xml";
                    if (!File.Exists(cUpdateFile))
                    {
                        return ver;
                    }

                    XmlConfigUtil configUtil = new XmlConfigUtil(cUpdateFile);
                    System.Xml.XmlNode node = configUtil.GetSeletedNode("curVer");
                    if (node != null)
                    {
                        ver = node.InnerText;
                    }
                    return ver;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取当前版本号失败," + ex);
                    return null;
                }
            }
        }

        public void OnOpenTool()
        {
            IStartOrderPrintPresenter startOrderPresenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            startOrderPresenter.Start();
        }

        private string CurrentDomainDirectory
        {
            get
            {
                string cDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!cDir.EndsWith("\\"))
                {
                    cDir += "\\";
                }
                return cDir;
            }
        }

        /// <summary>
        /// 获取模板名称最大值
        /// </summary>
        public static int templateMaxId;

        public static int templateLableMaxId;

        #endregion
    }
}
