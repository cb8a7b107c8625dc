/*
 * Drives the main window. Start shows the window with its version and skin, opens the start page
 * and, if one is given, a tool; the On... handlers pass menu actions to other presenters or open
 * URLs. OpenTool is the shared path for every page: an open page with the same code and arguments
 * is only brought forward, and built-in codes get their own view class. Other codes are looked up
 * as installed tools, which are set up, launched as an external program or loaded into a page. A
 * new page is initialised, given any base data it needs, added, shown and then started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.View;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 主界面表示类
    /// </summary>
    class MainPresenter : IMainPresenter
    {
        private IMainView _mainView = null;
        private IMainService _mainService = null;

        public MainPresenter(IMainView mainView, IMainService mainService)
        {
            _mainView = mainView;
            _mainView.Presenter = this;
            _mainService = mainService;
        }

        #region IMainPresenter 成员

        /// <summary>
        /// 显示主界面和起始页，打开指定的工具（重装时先删除工具目录）
        /// </summary>
        public void Start(string defaultToolCode, bool resetup)
        {
            string ver = null;
            string mainVer = _mainService.GetMainVer(out ver);
            // GetMainVer returns one version and passes the other out through ver; both go to the
            // view with the current skin's background file.
            _mainView.Initial(ver, mainVer, ObjectGetter.GetPresenter<ISkinPresenter>().GetCurSkinBackFile(), null, 0);

            // The start page is opened first, so a default tool opened afterwards is the page left
            // on display.
            OnOpenStartPage();
            if (!string.IsNullOrEmpty(defaultToolCode))
            {
                // For code "abc" the folder is CurrentDomainDirectory followed by Tool\abc\.
                string toolPath = AppConfig.CurrentDomainDirectory + "Tool\\" + defaultToolCode + "\\";
                if (resetup && Directory.Exists(toolPath))
                {
                    // Deletes the folder and all its contents before OpenTool runs for that code.
                    Directory.Delete(toolPath, true);
                }
                OpenTool(defaultToolCode, null, null);
            }
            _mainView.ShowUseDialog();
        }

        public void OnAllToolPageClosed()
        {
            // Closing the last tool page brings the start page back.
            OnOpenStartPage();
        }

        public void OnOpenStartPage()
        {
            OpenTool(SysToolEnum.Tool_StartPage.ToString(), "起始页", null);
        }

        public Dictionary<string, DateTime> OnGetShopDeadLines()
        {
            return _mainService.GetShopDeadLines();
        }

        public void OnLinkToRenrafen()
        {
            Tool.ToolServer.RenrafenData.OpenLinkToRenrafen();
        }

        public void OnOpenShopSet()
        {
            OpenTool(SysToolEnum.Tool_ShopSet.ToString(), SysToolEnumGetter.GetSysToolNameByEnum(SysToolEnum.Tool_ShopSet), null);
        }

        /// <summary>
        /// 打开工具：已打开的直接显示，否则创建工具页，更新工具所需的基础数据后加入主界面
        /// </summary>
        public void OpenTool(string toolCode, string toolName, string[] args)
        {
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            // An open page with the same code and arguments is reused: nothing is created and the
            // use count is not updated.
            if (_mainView.GetToolView(toolCode, args) != null)
            {
                _mainView.DisplayPage(toolCode, args);
                return;
            }

            ToolViewBase toolView = null;
            // Codes mapped to None are installed tools; any other value not listed here leaves
            // toolView null and ends at the check below.
            switch (SysToolEnumGetter.GetSysTool(toolCode))
            {
                case SysToolEnum.Tool_StartPage:
                    toolView = new ToolView_StartPage();
                    break;
                case SysToolEnum.Tool_DownOrUpgrade:
                    toolView = new ToolView_DownOrUpgrade();
                    break;
                case SysToolEnum.Tool_ShopSet:
                    toolView = new ToolView_ShopSet();
                    break;
                case SysToolEnum.Tool_FindTool:
                    toolView = new ToolView_FindTool();
                    break;
                case SysToolEnum.Tool_ViewTool:
                    toolView = new ToolView_ViewTool();
                    break;
                case SysToolEnum.None:
                    Tool_productsInfo tool = _mainService.GetToolByCode(toolCode);
                    if (tool == null)
                    {
                        XtraMessageBox.Show("未找到工具" + toolCode + "，请稍后再试");
                        return;
                    }
                    string startupFile = null;
                    // A tool that still needs setup only starts the setup here; it is not opened
                    // in this call.
                    if (Tool.ToolServer.RenrafenData.NeedSetupTool(toolCode, out startupFile))
                    {
                        Tool.ToolServer.RenrafenData.SetupTool(toolCode);
                        return;
                    }
                    // Types 1 runs as a separate program and never becomes a page, so the method
                    // returns either way.
                    if (tool.Types == 1)
                    {
                        //自定义工具：启动文件未选过或已不存在时先选择，再启动
                        bool needSetupOnline = false;
                        startupFile = Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "StartupFile", toolCode, string.Empty);
                        // If no file was saved, the empty-string default fails File.Exists, so the
                        // selection dialog is shown.
                        if (!File.Exists(startupFile))
                        {
                            ObjectGetter.GetView<ISelectStartupFileView>().ShowViewUseDialog(toolCode, tool.Name, tool.IndexUrl, false, out needSetupOnline, out startupFile);
                        }
                        if (File.Exists(startupFile))
                        {
                            // using disposes only the Process handle; the started program keeps
                            // running. Process.Start may return null, which using accepts.
                            using (System.Diagnostics.Process.Start(startupFile)) { }
                        }
                        return;
                    }
                    IDownOrUpgradeToolPresenter downOrUpgradeToolPresenter = ObjectGetter.GetPresenter<IDownOrUpgradeToolPresenter>();
                    // GetToolView loads the tool, after which the container is rebuilt. For that
                    // reason the download/upgrade presenter is fetched before this line, so the
                    // running instance is registered again next and not a new one.
                    toolView = ObjectGetter.GetPresenter<IAssemblyLoaderPresenter>().GetToolView(toolCode);
                    KeepRunningInstances(downOrUpgradeToolPresenter);
                    // A name passed in by the caller wins; otherwise the stored tool name becomes
                    // the caption.
                    if (string.IsNullOrEmpty(toolName))
                    {
                        toolName = tool.Name;
                    }
                    // Only installed tools that reach a page have their use count updated.
                    _mainService.UpdateUseNumer(toolCode);
                    break;
            }
            if (toolView == null)
            {
                return;
            }

            toolView.Code = toolCode;
            toolView.Caption = toolName;
            toolView.Args = args;
            IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList = null;
            toolView.InitialTool(out needUpdateBaseDataTypeList);
            // InitialTool reports which base-data types it needs refreshed. The update starts
            // before the page is added and is skipped for null or an empty list.
            if (needUpdateBaseDataTypeList != null && needUpdateBaseDataTypeList.Count > 0)
            {
                ObjectGetter.GetPresenter<IToolBaseDataPresenter>().Start(needUpdateBaseDataTypeList);
            }
            _mainView.AddToolView(toolView, true);
            _mainView.DisplayPage(toolCode, args);
            // The tool is started only after its page is added and displayed.
            toolView.OpenTool();
        }

        /// <summary>
        /// 加载工具后容器已重建：主界面、主表示类和下载/升级表示类仍用正在运行的实例
        /// </summary>
        private void KeepRunningInstances(IDownOrUpgradeToolPresenter downOrUpgradeToolPresenter)
        {
            ContainerBuilder builder = new ContainerBuilder();
            // ExternallyOwned keeps the container from disposing these live objects; Update makes
            // later resolutions of the three interfaces return them.
            builder.RegisterInstance(this).As<IMainPresenter>().ExternallyOwned();
            builder.RegisterInstance(_mainView).As<IMainView>().ExternallyOwned();
            builder.RegisterInstance(downOrUpgradeToolPresenter).As<IDownOrUpgradeToolPresenter>().ExternallyOwned();
            builder.Update(ObjectGetter.Container);
        }

        /// <summary>
        /// 退出时的选择：小于0取消，0退出，大于0最小化到托盘
        /// </summary>
        public int OnEixt(bool useCanSelect)
        {
            // When no choice is allowed the answer is 0, so the caller exits directly.
            if (!useCanSelect)
            {
                return 0;
            }
            return ObjectGetter.GetPresenter<IExitAppPresenter>().Start();
        }

        public void OnSet()
        {
            ObjectGetter.GetPresenter<ISetPresenter>().Start();
        }

        public void OnAbout()
        {
            ObjectGetter.GetPresenter<IAboutPresenter>().Start();
        }

        public void OnChangeSkin()
        {
            ObjectGetter.GetPresenter<ISkinPresenter>().StartChangeSkin();
        }

        public void OnViewMsg()
        {
            ObjectGetter.GetPresenter<IMsgPresenter>().Start(null);
        }

        public void OnHelp()
        {
            UrlUtil.OpenUrlUseDefaultBrowser(AppConfig.GetConfig("AppConfig", "Domain", "WebSite"));
        }

        public void OnAsk()
        {
            UrlUtil.OpenUrlUseDefaultBrowser(AppConfig.GetConfig("AppConfig", "Url", "FeedBack"));
        }

        public void OnChangePwd()
        {
            ObjectGetter.GetPresenter<IPwdPresenter>().Start();
        }

        public bool OnExpressQuery()
        {
            // With no logged-in user name, nothing is opened and false is returned.
            if (string.IsNullOrEmpty(CurrentLoginUser.UserName))
            {
                return false;
            }
            // The user name is appended to the configured query URL as parameter userName.
            UrlUtil.OpenUrlUseDefaultBrowser(UrlUtil.AddParmToUrl(AppConfig.GetConfig("AppConfig", "Url", "ExpressQuery"), "userName", CurrentLoginUser.UserName));
            return true;
        }

        #endregion
    }
}
