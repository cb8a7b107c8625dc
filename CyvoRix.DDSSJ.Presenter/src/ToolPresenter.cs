/*
 * Handles the tool's lifecycle callbacks. On initialization it upgrades the tool's local database,
 * reports which base data types need refreshing, and passes the connection string to CommonData.
 * On open it starts the order-print presenter. On close it asks the user to confirm, unless the
 * application is exiting, and then stops the current view if that view supports IStop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using CyvoRix.DDSSJ.Common;
using CyvoRix.DDSSJ.IPresenter;
using CyvoRix.DDSSJ.IService;

namespace CyvoRix.DDSSJ.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private IToolService _service;

        public ToolPresenter(IToolService service)
        {
            this._service = service;
        }

        #region IToolPresenter 成员

        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // cancelClose starts false, so a missing view or an application exit lets the close go
            // ahead.
            cancelClose = false;
            UserControl view = toolView.GetCurrentDisplayView();
            // With no displayed view there is nothing to confirm or stop, so the tool closes
            // without a prompt.
            if (view == null)
            {
                return;
            }
            string msgStr = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            msgStr += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            // During application exit no dialog is shown, and the view is stopped directly.
            if (!beforeAppExit)
            {
                DialogResult result = XtraMessageBox.Show(msgStr, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            //关闭工具
            CyvoRix.DDSSJ.IView.IStop stopView = view as CyvoRix.DDSSJ.IView.IStop;
            // A view that does not implement IStop closes without a stop call.
            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            string path = CurrentDomainDirectory + "DB\\nsdata.sdf";
            string connectDbString = @"Temp File Max Size = 2048;
                                    Data source=" + path + ";Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("Y3pzemFpZDk3NTQr")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
            // The upgrade runs before CommonData.Initial, so the shared data connects to a
            // database that UpdateDbSql's statements have already updated.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connectDbString, UpdateDbSql.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.BsnShop);
            _service.StartUpdateBaseData();
            CommonData.Initial(toolView, connectDbString);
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
                // Takes the directory of the executing assembly's first module and adds a trailing
                // backslash, so "DB\\nsdata.sdf" can be appended directly.
                string cDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!cDir.EndsWith("\\"))
                {
                    cDir += "\\";
                }
                return cDir;
            }
        }

        #endregion
    }
}
