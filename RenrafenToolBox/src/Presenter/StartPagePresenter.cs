/*
 * Drives the start page by filling the view with the shop list, the other tools, a news URL read
 * from configuration and the tool tips, and by routing tool clicks to adding, editing or ordering
 * a shop or to the main presenter. Adding and editing turn a system id into a shop presenter type,
 * fetch that presenter by the enum member's name and, on success, rebuild the shop view.
 * Rebuilding groups shops by system id and asks the service to check each group's state. The
 * results come back through the service's CheckFinished event, which the constructor subscribes
 * to, and are handed to the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    internal class StartPagePresenter : IPresenter.IStartPagePresenter
    {
        private IStartPageService _startPageService = null;
        private IStartPageView _startPageView = null;
        /// <summary>
        /// Stays null until the ChargePresenter property first needs it.
        /// </summary>
        private IPresenter.IChargePresenter _chargePresenter = null;
        private IShopSelectSysView _shopSelectSysView = null;

        /// <summary>
        /// Links the view back to this presenter and subscribes to CheckFinished so shop check
        /// results reach the view; both the service and the start page view are dereferenced here.
        /// </summary>
        public StartPagePresenter(IService.IStartPageService startPageService, IView.IStartPageView startPageView, IView.IShopSelectSysView shopSelectSysView)
        {
            _startPageService = startPageService;

            _startPageView = startPageView;
            _startPageView.Presenter = this;

            _shopSelectSysView = shopSelectSysView;

            _startPageService.CheckFinished += new CheckFinished(_startPageService_CheckFinished);
        }

        /// <summary>
        /// 实例化的充值页控制器
        /// </summary>
        private IPresenter.IChargePresenter ChargePresenter
        {
            get
            {
                // Lazy lookup: the first access fetches the charge presenter and later accesses
                // reuse the cached instance.
                if (_chargePresenter == null)
                {
                    _chargePresenter = Common.ObjectGetter.GetPresenter<IPresenter.IChargePresenter>();
                }

                return _chargePresenter;
            }
        }

        public System.Windows.Forms.UserControl StartPageView
        {
            get
            {
                // The 'as' cast yields null instead of throwing when the view is not a
                // UserControl.
                return this._startPageView as System.Windows.Forms.UserControl;
            }
        }

        public void OnToolClick(string toolCode, string[] parms)
        {
            // For EDITSHOP and ORDERSHOP the first parameter is the shop id; for example, parms
            // {"12"} gives 12. A null or empty array leaves 0, and any id of zero or less makes
            // the click do nothing.
            if (toolCode == "ADDSHOP")
            {
                this.AddNewShop();
            }
            else if (toolCode == "EDITSHOP")
            {
                int shopId = 0;

                if (parms != null && parms.Length > 0)
                {
                    shopId = CommonUtil.DataConvert.ToInt(parms[0]);
                }

                if (shopId > 0)
                {
                    this.OnViewShop(shopId);
                }
            }
            else if (toolCode == "ORDERSHOP")
            {
                int shopId = 0;

                if (parms != null && parms.Length > 0)
                {
                    shopId = CommonUtil.DataConvert.ToInt(parms[0]);
                }

                if (shopId > 0)
                {
                    this.OnOrderShop(shopId);
                }
            }
            else
            {
                // Any other code is opened by the main presenter with an empty tool name and the
                // parameters unchanged.
                string toolName = string.Empty;
                IPresenter.IMainPresenter mainPresenter = Common.ObjectGetter.GetPresenter<IPresenter.IMainPresenter>();
                mainPresenter.OpenTool(toolCode, toolName, parms);
            }
        }

        public void InitialStartPageView()
        {
            // Zero means no single-shop filter, so every shop is shown and checked.
            this.InitialShopView(0);

            IList<ToolViewEntity> tools = this._startPageService.GetOtherTools();
            this._startPageView.DisplayOtherTools(tools);

            string url = CommonUtil.AppConfig.GetConfig("AppConfig", "Url", "notice");
            this._startPageView.DisplayNews(url);

            IList<ToolTipViewEntity> toolTips = this._startPageService.GetToolTips();
            this._startPageView.DisplayToolTips(toolTips);
        }

        public void OnToolsClick(string toolCode, string toolName)
        {
            IPresenter.IMainPresenter mainPresenter = Common.ObjectGetter.GetPresenter<IPresenter.IMainPresenter>();
            // Unlike OnToolClick, this passes the clicked tool's name and no parameters.
            mainPresenter.OpenTool(toolCode, toolName, null);
        }

        public void OnOrderShop(int shopId)
        {
            this.ChargePresenter.OnOpenOrderUrl(shopId);
        }

        public void OnRefreshBaseData(int shopId)
        {
            // Base data is refreshed before the view is rebuilt, and the rebuild checks only this
            // shop.
            Tool.ToolServer.ShopData.RefreshShopBaseData(shopId);

            this.InitialShopView(shopId);
        }

        public bool AddNewShopBySys(int[] sysIds)
        {
            IList<BeanWithImg> dt = null;

            // A null or empty id array offers every system; otherwise only the listed systems are
            // offered.
            if (sysIds == null || sysIds.Length <= 0)
            {
                dt = this._startPageService.GetSysList();
            }
            else
            {
                dt = this._startPageService.GetSysListBySys(sysIds);
            }

            // When no system is available, the dialog is never shown and the result is false.
            if (dt.Count > 0)
            {
                return this.AddNewShop(dt);
            }

            return false;
        }

        private bool AddNewShop(IList<BeanWithImg> listSys)
        {
            // The dialog returns the chosen system id; a value of zero or less ends the add with
            // false.
            int sysId = this._shopSelectSysView.ShowViewUseDialog(listSys);

            if (sysId <= 0)
            {
                return false;
            }

            IPresenter.ShopPresenterTypeEnum shopPresenterType = this.GetShopPresenterType(sysId);

            if (shopPresenterType == IPresenter.ShopPresenterTypeEnum.None)
            {
                return false;
            }

            // The enum member's name is the lookup key for the shop presenter.
            IPresenter.IShopPresenter shopPresenter = Common.ObjectGetter.GetPresenterByName<IPresenter.IShopPresenter>(shopPresenterType.ToString());

            bool addSuc = shopPresenter.AddShop();

            if (addSuc)
            {
                // After a successful add, all shops are rebuilt and checked, not just one.
                this.InitialShopView(0);
            }

            return addSuc;
        }

        public bool AddNewShop()
        {
            IList<BeanWithImg> dt = this._startPageService.GetSysList();

            if (dt.Count > 0)
            {
                return this.AddNewShop(dt);
            }

            return false;
        }

        public void OnViewShop(int shopId)
        {
            // Returns without doing anything when the shop is not found or its system has no shop
            // presenter type.
            Sys_shop sysShop = Tool.ToolServer.ShopData.GetShopById(shopId);

            if (sysShop == null)
            {
                return;
            }

            IPresenter.ShopPresenterTypeEnum shopPresenterType = this.GetShopPresenterType(sysShop.Sysid);

            if (shopPresenterType == IPresenter.ShopPresenterTypeEnum.None)
            {
                return;
            }

            IPresenter.IShopPresenter shopPresenter = Common.ObjectGetter.GetPresenterByName<IPresenter.IShopPresenter>(shopPresenterType.ToString());

            bool editSuc = shopPresenter.EditShop(sysShop);

            if (editSuc)
            {
                // Only the edited shop is re-checked after a successful edit.
                this.InitialShopView(shopId);
            }
        }

        public void OnDelShop(int shopId)
        {
            // After deletion, the view is rebuilt with the deleted shop's id as the refresh
            // filter.
            this._startPageService.DelShop(shopId);
            this.InitialShopView(shopId);
        }

        /// <summary>
        /// Casts the system id to the enum member with the same numeric value, but only when it
        /// equals one of the listed members; any other id gives None, so callers stop. Any
        /// exception is logged and also gives None.
        /// </summary>
        private IPresenter.ShopPresenterTypeEnum GetShopPresenterType(int sysId)
        {
            try
            {
                if (sysId == (int)IPresenter.ShopPresenterTypeEnum.Taobao_Sycm ||
                   sysId == (int)IPresenter.ShopPresenterTypeEnum.Taobao_Zhitongche ||
                   sysId == (int)IPresenter.ShopPresenterTypeEnum.Taobao_Dmp ||
                   sysId == (int)IPresenter.ShopPresenterTypeEnum.Taobao_TuiJianVisitor ||
                   sysId == (int)IPresenter.ShopPresenterTypeEnum.Taobao_TuiJianBuyer || 
                   sysId == (int)IPresenter.ShopPresenterTypeEnum.Taobao_ALiMaMa ||
                   sysId == (int)IPresenter.ShopPresenterTypeEnum.Taobao_Jushita || 
                   sysId == (int)IPresenter.ShopPresenterTypeEnum.Tmall || 
                   sysId == (int)IPresenter.ShopPresenterTypeEnum.Paipai || 
                   sysId == (int)IPresenter.ShopPresenterTypeEnum.Paipai_Qcast ||
                    sysId == (int)IPresenter.ShopPresenterTypeEnum.Jd || 
                    sysId == (int)IPresenter.ShopPresenterTypeEnum.Jd_App || 
                    sysId == (int)IPresenter.ShopPresenterTypeEnum.Jd_App_Workbench||
                    sysId == (int)IPresenter.ShopPresenterTypeEnum.Jd_Jos ||
                    sysId == (int)IPresenter.ShopPresenterTypeEnum.ShopPresenter_Taobao || sysId == (int)IPresenter.ShopPresenterTypeEnum.ShopPresenter_Alibaba ||
                    sysId == (int)IPresenter.ShopPresenterTypeEnum.Pdd)
                {
                    return (IPresenter.ShopPresenterTypeEnum)sysId;
                }

                return IPresenter.ShopPresenterTypeEnum.None;
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                return IPresenter.ShopPresenterTypeEnum.None;
            }
        }

        /// <summary>
        /// 初始化商店显示部分
        /// </summary>
        /// <param name="needRefreshStateInfoShopId">若大于0，则只需刷新部分店铺状态信息</param>
        private void InitialShopView(int needRefreshStateInfoShopId)
        {
            //分店铺类型
            Dictionary<int, IList<ShopViewEntity>> dicSys = new Dictionary<int, IList<ShopViewEntity>>();

            // The shop list may be null or empty; in that case no groups are built and no checks
            // run.
            IList<ShopViewEntity> shops = this._startPageService.GetShops();

            if (shops != null && shops.Count > 0)
            {
                IService.ShopServiceTypeEnum serviceType = IService.ShopServiceTypeEnum.None;

                int curSysId;
                IList<ShopViewEntity> curShopList;

                foreach (ShopViewEntity shopViewEntity in shops)
                {
                    serviceType = this._startPageService.GetShopServiceType(shopViewEntity.SysId);

                    // Shops whose system has no service type are never grouped, so they are never
                    // checked.
                    if (serviceType == IService.ShopServiceTypeEnum.None)
                    {
                        continue;
                    }

                    // When a positive shop id is given, every other shop is skipped, so only that
                    // shop's group is checked.
                    if (needRefreshStateInfoShopId > 0 && needRefreshStateInfoShopId != shopViewEntity.ShopId)
                    {
                        continue;
                    }

                    // Groups shops by system id; for example, shops A and B of system 3 and shop C
                    // of system 5 give {3:[A,B], 5:[C]}.
                    curSysId = shopViewEntity.SysId;
                    curShopList = null;
                    if (!dicSys.ContainsKey(curSysId))
                    {
                        curShopList = new List<ShopViewEntity>();
                    }
                    else
                    {
                        curShopList = dicSys[curSysId];
                    }

                    curShopList.Add(shopViewEntity);
                    // This reassignment is what stores a newly created list; for an existing key
                    // it writes back the same list.
                    dicSys[curSysId] = curShopList;
                }
            }

            // The view receives the full unfiltered list from the service, including skipped
            // shops, together with the refresh id.
            this._startPageView.DisplayOrderInfo(shops, needRefreshStateInfoShopId);

            foreach (KeyValuePair<int, IList<ShopViewEntity>> kvItem in dicSys)
            {
                // One state check is requested per system group, with the system id as the group
                // key.
                this._startPageService.CheckShopState(kvItem.Value, kvItem.Key);
            }
        }

        private void _startPageService_CheckFinished(Dictionary<int, string> shopCheckInfo)
        {
            // The check results, keyed by integer, go to the view unchanged.
            this._startPageView.DisplayCheckInfo(shopCheckInfo);
        }
    }
}
