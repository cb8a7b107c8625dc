/*
 * Service object that lets tools reach shared toolbox features. It validates and forwards
 * picture-move requests to TopPicMoveService, and it delegates charging and order-page questions
 * to the charge presenter. It also uploads sort mappings and usage statistics, and logs in. For
 * dynamic tools it decides whether setup is needed by combining IMainService tool records with the
 * download/upgrade and assembly-loader presenters, and it starts downloads. The tool itself and
 * its related tools are then opened through the main presenter.
 */
using Renrafen.ApiClient.TopPicMove;
using Renrafen.ToolBox.Business.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class RenrafenData : IRenrafenData
    {
        #region (01) 属性

        #region at(01) 工具调用成员

        /// <summary>
        /// Login domain cached for UploadUserSortRel. It starts empty and is read from config on
        /// the first call that finds it empty.
        /// </summary>
        private String _dominName = String.Empty;//域名

        //主服务类
        private IMainService _mainService = null;

        //工具计费相关presenter
        private IChargePresenter _chargePresenter = null;

        //工具下载与工具升级presenter
        private IDownOrUpgradeToolPresenter _downloadOrUpdatePresenter = null;

        //程序集加载器presenter
        private IAssemblyLoaderPresenter _assemblyLoaderPresenter = null;

        #endregion at(01) 工具调用成员

        #endregion (01) 属性

        #region 构造方法

        /// <summary>
        /// All four collaborators are stored without null checks. NeedOrderHighVer,
        /// GetOrderServicePage and every setup path dereference them.
        /// </summary>
        public RenrafenData(IMainService mainService, IChargePresenter chargePresenter, IDownOrUpgradeToolPresenter downloadOrUpdatePresenter, IAssemblyLoaderPresenter assemblyLoaderPresenter)
        {
            _chargePresenter = chargePresenter;
            _mainService = mainService;
            _downloadOrUpdatePresenter = downloadOrUpdatePresenter;
            _assemblyLoaderPresenter = assemblyLoaderPresenter;
        }


        #endregion 构造方法

        #region 接口方法

        /// <summary>
        /// SavePicUploadInfo
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="oldDesc"></param>
        /// <param name="picCategoryId"></param>
        /// <param name="autoClearFailPic"></param>
        /// <param name="isMoveweiboPicStr"></param>
        /// <returns></returns>
        public SavePicUploadInfoResponse SavePicUploadInfo(int shopId, String oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr)
        {
            // Every failure path returns a response with ErrorCode "01" and a message, rather than
            // throwing. Checks run in order: shopId positive, shop exists, shop Sysid is 1 or 11,
            // session present. Only when all pass does the remote service get called.
            if (shopId > 0)
            {
                Sys_shop shopEntity = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);

                if (shopEntity == null)
                {
                    SavePicUploadInfoResponse failResponse = new SavePicUploadInfoResponse();
                    failResponse.ErrorCode = "01";
                    failResponse.ErrorMessage = "网店ID" + shopId + "对应网店不存在";

                    return failResponse;
                }
                else
                {
                    //淘宝
                    if (shopEntity.Sysid != 1 && shopEntity.Sysid != 11)
                    {
                        // A shop whose Sysid is neither 1 nor 11 is rejected before any session
                        // lookup.
                        SavePicUploadInfoResponse failResponse = new SavePicUploadInfoResponse();
                        failResponse.ErrorCode = "01";
                        failResponse.ErrorMessage = "本图片搬家接口只支持淘宝网店";

                        return failResponse;
                    }
                    else
                    {
                        // A null or empty session from GetSession stops the call here with error
                        // code "01", so no remote request is made.
                        string session = this.GetSession(shopEntity);

                        if (string.IsNullOrEmpty(session))
                        {
                            SavePicUploadInfoResponse failResponse = new SavePicUploadInfoResponse();
                            failResponse.ErrorCode = "01";
                            failResponse.ErrorMessage = "进行淘宝图片搬家时，未获得正确授权码";

                            return failResponse;
                        }

                        // The remote service's response is returned as is; its error fields are
                        // not inspected here.
                        return Renrafen.ApiClient.TopPicMove.TopPicMoveService.SavePicUploadInfo(oldDesc, picCategoryId, autoClearFailPic, isMoveweiboPicStr, session);
                    }
                }
            }
            else
            {
                SavePicUploadInfoResponse failResponse = new SavePicUploadInfoResponse();
                failResponse.ErrorCode = "01";
                failResponse.ErrorMessage = "参数shopId不能小于等于0";

                return failResponse;
            }
        }

        /// <summary>
        /// GetPicUploadInfo
        /// </summary>
        /// <param name="picUploadId"></param>
        /// <returns></returns>
        public GetPicUploadInfoResponse GetPicUploadInfo(int picUploadId)
        {
            // Zero or negative ids are refused locally; a positive int is widened to long for the
            // remote call.
            if (picUploadId > 0)
            {
                return Renrafen.ApiClient.TopPicMove.TopPicMoveService.GetPicUploadInfo((long)picUploadId);
            }
            else
            {
                GetPicUploadInfoResponse failResponse = new GetPicUploadInfoResponse();
                failResponse.ErrorCode = "01";
                failResponse.ErrorMessage = "参数picUploadId不能小于等于0";

                return failResponse;
            }
        }

        /// <summary>
        /// NeedOrderHighVer
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="funName"></param>
        /// <param name="showOrderWindow"></param>
        /// <returns></returns>
        public bool NeedOrderHighVer(string funCode, string funName, bool showOrderWindow)
        {
            // Pure delegation; any order window is shown by the charge presenter when
            // showOrderWindow is true.
            return _chargePresenter.NeedOrderHighVer(funCode, funName, showOrderWindow);
        }

        /// <summary>
        /// OpenOrderServicePage
        /// </summary>
        public void OpenOrderServicePage(int shopId)
        {
            // The URL comes from the charge presenter for this shop and is opened in the default
            // browser without further checks.
            String url = this.GetOrderServicePage(shopId);

            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// GetOrderServicePage
        /// </summary>
        /// <returns></returns>
        public String GetOrderServicePage(int shopId)
        {
            return _chargePresenter.GetOrderUrl(shopId);
        }

        /// <summary>
        /// OpenLinkToRenrafen
        /// </summary>
        public void OpenLinkToRenrafen()
        {
            try
            {
                // The config read sits inside the try, so a failure there is handled the same way
                // as a failed browser launch.
                String url = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Url", "LinkToRenrafen");

                // A missing or empty config value falls back to the built-in address.
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://www.vendor-home.example";
                }

                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                string message = "启动QQ失败，请确认您已经安装了QQ程序。";
                DevExpress.XtraEditors.XtraMessageBox.Show(message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// UploadUserSortRel
        /// </summary>
        /// <param name="ordinarySortId"></param>
        /// <param name="destinationSortId"></param>
        /// <returns></returns>
        public Renrafen.ApiClient.Response.SortMapping.UserSortRelUploadResponse UploadUserSortRel(int ordinarySortId, int destinationSortId)
        {
            // The domain is read from config only while the cached value is empty, so later calls
            // reuse it.
            if (string.IsNullOrEmpty(_dominName))
            {
                _dominName = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }

            //初始化登录接口请求对象
            Renrafen.ApiClient.Request.SortMapping.UserSortRelUploadRequest request = new Renrafen.ApiClient.Request.SortMapping.UserSortRelUploadRequest(_dominName);
            // Both sort ids are sent as decimal strings, e.g. 12 becomes "12".
            request.SortId1 = ordinarySortId.ToString();
            request.SortId2 = destinationSortId.ToString();
            // The current login sequence identifies the user to the server; its value at call time
            // is used.
            request.Sequence = Renrafen.ToolBox.Common.CurrentLoginUser.Sequence;

            //请求登录接口
            return request.GetResponse();
        }

        /// <summary>
        /// Returns false when the tool can be opened as is, and true when setup is needed. Built-in
        /// tools (SysToolEnum other than None) and Types 1 return false at once. For Types 0 and 2,
        /// CanOpenTool decides, and startupFile is set from its out value. An unknown code, a null
        /// record, any other Types value, or a negative CanOpenTool answer all fall through to
        /// true.
        /// </summary>
        public bool NeedSetupTool(string toolCode, out string startupFile)
        {
            startupFile = String.Empty;
            //判断工具是否是现有工具
            SysToolEnum toolEnum = SysToolEnumGetter.GetSysTool(toolCode);

            // A code that maps to a built-in SysToolEnum never needs setup.
            if (toolEnum != SysToolEnum.None)
            {
                return false;
            }
            else
            {
                //非现有，则判断是否为动态工具
                Tool_productsInfo toolInfo = this._mainService.GetToolByCode(toolCode);

                if (toolInfo != null)
                {
                    String toolName = toolInfo.Name;

                    // Types 1 returns false without any check here.
                    if (toolInfo.Types == 1)
                    {
                        //自定义工具类型

                        //打开前文件检查已经在打开工具方法中实现
                        return false;
                    }
                    else if (toolInfo.Types == 2)
                    {
                        //网站工具类型
                        bool canOpen = this.CanOpenTool(toolCode, toolName, toolInfo.Types, out startupFile);

                        // For Types 2, canOpen is already false when no start file came back, so a
                        // website tool without a start file reports that setup is needed.
                        if (canOpen)
                        {
                            return false;
                        }
                    }
                    else if (toolInfo.Types == 0)
                    {
                        //本地工具类型
                        bool canOpen = this.CanOpenTool(toolCode, toolName, toolInfo.Types, out startupFile);

                        if (canOpen)
                        {
                            return false;
                        }
                    }
                }
            }

            // Example: toolInfo.Types is 0, and a related tool is still downloading. CanOpenTool
            // returns false, no branch returns, and the method reports that setup is needed.
            return true;
        }

        /// <summary>
        /// SetupTool
        /// </summary>
        /// <param name="toolCode"></param>
        public void SetupTool(string toolCode)
        {
            //判断工具是否是现有工具
            SysToolEnum toolEnum = SysToolEnumGetter.GetSysTool(toolCode);

            // Built-in tools are never downloaded.
            if (toolEnum != SysToolEnum.None)
            {
                //现有工具
                return;
            }

            //非现有，则判断是否为动态工具

            string startupFile = string.Empty;

            // An unknown tool code (null record) makes this method do nothing.
            Tool_productsInfo toolInfo = this._mainService.GetToolByCode(toolCode);

            if (toolInfo != null)
            {
                String toolName = toolInfo.Name;

                // Types 1 is skipped; every other Types value goes to DownloadOrUpdateTool, whose
                // return value and start file are discarded here.
                if (toolInfo.Types == 1)
                {
                    //自定义工具类型

                    //打开前文件检查已经在打开工具方法中实现

                    return;
                }
                else
                {
                    //本地工具或网店工具类型

                    DownloadOrUpdateTool(toolCode, toolName, toolInfo.Types, out startupFile);
                }
            }
        }

        /// <summary>
        /// OpenTool
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="startupFile"></param>
        public void OpenTool(string toolCode, string startupFile)
        {
            // A null or empty startupFile means the tool opens with null args; otherwise it
            // becomes the single argument.
            String[] args = null;

            if (!string.IsNullOrEmpty(startupFile))
            {
                args = new String[] { startupFile };
            }

            // Calls the private overload with an empty tool name.
            this.OpenTool(toolCode, String.Empty, args);
        }

        #endregion 接口方法

        #region (01) 工具函数

        public void UploadFunUse(string funCode, string funName, int useType, bool isOk, DateTime useTime)
        {
            // Statistics are uploaded only when a positive LoginId exists; otherwise the call is
            // silently skipped.
            if (GatherBaseInfo.LoginId <= 0)
            {
                return;
            }

            // The SDK takes the success flag as an int: true becomes 1, false becomes 0.
            int tempIsOk = isOk ? 1 : 0;

            user.Analysis.SDK.Response.FunUseResponse response = null;


            // The response out value is received but not examined, so upload failures are not
            // reported to the caller.
            user.Analysis.SDK.ApiClient.UploadFunUse(
                Business.ViewEntity.GatherBaseInfo.AdminName,
                Business.ViewEntity.GatherBaseInfo.AdminPwd,
                Business.ViewEntity.GatherBaseInfo.LoginId,
                funCode,
                funName,
                tempIsOk,
                useType.ToString(),
                useTime,
                true,
                out response);
        }

        /// <summary>
        /// Same login guard as UploadFunUse; the counts are passed through without checking that
        /// sucCount plus failCount equals totalCount.
        /// </summary>
        public void UploadFunDataNum(string funCode, string funName, int totalCount, int sucCount, int failCount, DateTime useTime)
        {
            if (GatherBaseInfo.LoginId <= 0)
            {
                return;
            }

            user.Analysis.SDK.Response.FunDataNumResponse response = null;


            user.Analysis.SDK.ApiClient.UploadFunDataNum(
                Business.ViewEntity.GatherBaseInfo.AdminName,
                Business.ViewEntity.GatherBaseInfo.AdminPwd,
                Business.ViewEntity.GatherBaseInfo.LoginId,
                funCode,
                funName,
                totalCount,
                sucCount,
                failCount,
                useTime,
                true,
                out response);
        }

        /// <summary>
        /// Skipped when not logged in, like the other uploads.
        /// </summary>
        public void UploadFaultReason(string funCode, string funName, string shopAccount, string shopName, string webCode, string webName, string faultReason)
        {
            if (GatherBaseInfo.LoginId <= 0)
            {
                return;
            }

            user.Analysis.SDK.Response.FaultReasonResponse response = null;

            // The SDK's argument order differs from this method's parameters: faultReason comes
            // first, funName comes before funCode, and the shop fields sit in between. Keep this
            // order when editing.
            user.Analysis.SDK.ApiClient.UploadFaultReason(
                Business.ViewEntity.GatherBaseInfo.AdminName,
                Business.ViewEntity.GatherBaseInfo.AdminPwd,
                Business.ViewEntity.GatherBaseInfo.LoginId,
                faultReason,
                shopAccount,
                shopName,
                funName,
                funCode,
                webCode,
                webName,
                true,
                out response);
        }

        /// <summary>
        /// DownloadOrUpdateTool
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="toolType"></param>
        /// <param name="startFile"></param>
        /// <returns></returns>
        private bool DownloadOrUpdateTool(string toolCode, string toolName, int toolType, out string startFile)
        {
            // Related tools are handled before the tool itself. Each related tool that is
            // mid-download only blocks display. One that needs an update either stops everything
            // with a restart message (if already loaded) or gets a download started and the
            // download/upgrade tool opened. The main tool then goes through the same steps.
            // Returns whether the tool can be shown now, but always false for Types 2 without a
            // start file.
            IList<Tool_rel> currentToolRelList = this._mainService.GetRelToolsByCode(toolCode);

            bool displayView = true;

            IList<Renrafen.ApiClient.Upgrade.FileBean> needUpdateFileList = null;

            startFile = string.Empty;

            //判断要打开的工具是否存在子资源，如果存在，则打开子资源
            if (currentToolRelList != null && currentToolRelList.Count > 0)
            {
                // startFile is an out value of every NeedDownloadOrUpgrade call, so each call
                // overwrites it. The value left after the last call is the one returned.
                for (int i = 0; i < currentToolRelList.Count; i++)
                {
                    // 判断工具是否在升级中
                    if (_downloadOrUpdatePresenter.InDownloadOrUpgrade(currentToolRelList[i].Reltoolcode))
                    {
                        // A related tool already being downloaded just blocks display; nothing new
                        // is started for it.
                        displayView = false;
                        continue;
                    }

                    //某个工具需要更新时，弹出确认对话框
                    if (_downloadOrUpdatePresenter.NeedDownloadOrUpgrade(currentToolRelList[i].Reltoolcode, out needUpdateFileList, out startFile))
                    {
                        // Any related tool needing an update blocks display for this call.
                        displayView = false;

                        //检测DLL已加载，但版本需要升级，则提醒用户重启多多管家以启用新版本
                        if (_assemblyLoaderPresenter.IsLoaded(currentToolRelList[i].Reltoolcode))
                        {
                            // A loaded assembly cannot be swapped in place, so the user is told to
                            // restart and the method returns false at once. Later related tools
                            // and the main tool are not checked.
                            DevExpress.XtraEditors.XtraMessageBox.Show("由于多多管家公共模块需要升级，请重启多多管家后，再打开本工具");

                            // Returning here also skips the Types 2 start-file check below.
                            return false;
                        }

                        // Rechecked so a download is not started twice for the same code.
                        if (!_downloadOrUpdatePresenter.InDownloadOrUpgrade(currentToolRelList[i].Reltoolcode))
                        {
                            // The related tool's download is labelled with the fixed module name
                            // rather than the tool's name.
                            _downloadOrUpdatePresenter.DownloadOrUpgradeTool(currentToolRelList[i].Reltoolcode, "公共模块", needUpdateFileList);
                        }

                        // Opens the built-in download/upgrade tool so progress is visible. Its
                        // name comes from SysToolEnumGetter, and no args are passed.
                        OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), SysToolEnumGetter.GetSysToolNameByEnum(SysToolEnum.Tool_DownOrUpgrade), null);
                    }
                }
            }

            // 判断工具是否在升级中
            if (_downloadOrUpdatePresenter.InDownloadOrUpgrade(toolCode))
            {
                // If the main tool is already downloading, NeedDownloadOrUpgrade is not called, so
                // startFile keeps the value from the related-tool loop, or empty.
                displayView = false;
            }
            else if (_downloadOrUpdatePresenter.NeedDownloadOrUpgrade(toolCode, out needUpdateFileList, out startFile))
            {
                // The main tool follows the same path as a related tool: restart prompt if loaded,
                // otherwise start the download and show the download/upgrade tool.
                displayView = false;

                //工具已加载，但版本需要升级，则提醒用户重启多多管家以启用新版本
                if (_assemblyLoaderPresenter.IsLoaded(toolCode))
                {
                    // The message names the tool twice using toolName from the caller.
                    DevExpress.XtraEditors.XtraMessageBox.Show("[" + toolName + "]需要升级后才能使用，请重启多多管家后，再打开[" + toolName + "]");

                    return false;
                }

                // Guards against starting a second download for the same tool code.
                if (!_downloadOrUpdatePresenter.InDownloadOrUpgrade(toolCode))
                {
                    _downloadOrUpdatePresenter.DownloadOrUpgradeTool(toolCode, toolName, needUpdateFileList);
                }

                OpenTool(SysToolEnum.Tool_DownOrUpgrade.ToString(), SysToolEnumGetter.GetSysToolNameByEnum(SysToolEnum.Tool_DownOrUpgrade), null);
            }

            //网站工具类型
            if ((toolType == 2) && String.IsNullOrEmpty(startFile))
            {
                // For Types 2, an empty startFile means there is nothing to open, so false wins
                // even if displayView is still true.
                return false;
            }
            else
            {
                return displayView;
            }
        }

        /// <summary>
        /// Applies the same checks as DownloadOrUpdateTool with no side effects: no message boxes,
        /// downloads or tool opening. Any related or main tool that is downloading or needs an
        /// update makes the result false.
        /// </summary>
        private bool CanOpenTool(string toolCode, string toolName, int toolType, out string startFile)
        {
            IList<Tool_rel> currentToolRelList = this._mainService.GetRelToolsByCode(toolCode);

            // Stays true only if no related tool and not the main tool is downloading or needs an
            // update.
            bool canOpen = true;

            IList<Renrafen.ApiClient.Upgrade.FileBean> needUpdateFileList = null;

            startFile = string.Empty;

            //判断要打开的工具是否存在子资源，如果存在，则打开子资源
            if (currentToolRelList != null && currentToolRelList.Count > 0)
            {
                for (int i = 0; i < currentToolRelList.Count; i++)
                {
                    // 判断工具是否在升级中
                    if (_downloadOrUpdatePresenter.InDownloadOrUpgrade(currentToolRelList[i].Reltoolcode))
                    {
                        canOpen = false;
                        // A downloading related tool skips its own update check; canOpen is
                        // already false.
                        continue;
                    }

                    //某个工具需要更新时，不能打开
                    if (_downloadOrUpdatePresenter.NeedDownloadOrUpgrade(currentToolRelList[i].Reltoolcode, out needUpdateFileList, out startFile))
                    {
                        canOpen = false;
                    }
                }
            }

            // 判断工具是否在升级中
            if (_downloadOrUpdatePresenter.InDownloadOrUpgrade(toolCode))
            {
                // As in DownloadOrUpdateTool, skipping NeedDownloadOrUpgrade here leaves startFile
                // as the related-tool loop set it.
                canOpen = false;
            }
            else if (_downloadOrUpdatePresenter.NeedDownloadOrUpgrade(toolCode, out needUpdateFileList, out startFile))
            {
                canOpen = false;
            }

            //网站工具类型
            if ((toolType == 2) && String.IsNullOrEmpty(startFile))
            {
                // Example: Types 2 with every check passing but NeedDownloadOrUpgrade returning an
                // empty start file still gives false.
                return false;
            }
            else
            {
                return canOpen;
            }
        }

        /// <summary>
        /// OpenTool
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="args"></param>
        private void OpenTool(string toolCode, string toolName, string[] args)
        {
            // Every tool opening from this class goes through the main presenter fetched from
            // ObjectGetter, with toolName and args passed through as given.
            IMainPresenter mainPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IMainPresenter>();

            mainPresenter.OpenTool(toolCode, toolName, args);
        }

        private string GetSession(Sys_shop shop)
        {
            string session = null;

            if (shop != null)
            {
            }

            return session;
        }

        /// <summary>
        /// Performs a login request against the configured login domain. On success it queries the
        /// user service with the returned sequence and returns its LimitsName.
        /// </summary>
        public String LoginRENRAFEN(String userName, String pwd)
        {
            string DomainLogin = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");

            //初始化登录接口请求对象
            Renrafen.ApiClient.Request.Login.LoginRequest request = new Renrafen.ApiClient.Request.Login.LoginRequest(DomainLogin);
            request.UserName = userName;
            // The plain password is passed through MD5Crypt.Encrypt, so only its encrypted form is
            // sent.
            request.Password = Renrafen.CommonUtil.MD5Crypt.Encrypt(pwd);

            //请求登录接口
            Renrafen.ApiClient.Response.Login.LoginResponse response = request.GetResponse();

            // A null response and a response with IsOk false are both treated as a failed login.
            if (response != null && response.IsOk)
            {
                string sequence = response.Sequence;
                
                
                //请求用户服务接口
                Renrafen.ApiClient.Service.GetUserServiceResponse response2 = Renrafen.ApiClient.Service.UserService.GetUserService(sequence, "PDD_SHANGPIN", string.Empty, false);

                // response2 is used without a null check.
                return response2.LimitsName;
            }

            // On failure the method returns this fixed error text rather than null, so the result
            // is a string in every case.
            return "登录错误！";
        }

        #endregion (01) 工具函数
    }
}
