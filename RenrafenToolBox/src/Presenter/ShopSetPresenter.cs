/*
 * Drives the shop settings screen. It loads shops from the shop-set service, runs a per-platform
 * check on each one to build its status text, drops some entries and hands the rest to the view.
 * Adding and viewing shops go through a platform-specific shop presenter, and checking goes
 * through a shop service; both are looked up through ObjectGetter by enum member name. Each
 * successful add, edit or delete calls InitialView again to reload the list. A shop's platform is
 * its SysId, which two switch methods map onto presenter and service enum values, and ids outside
 * the listed set give None and are skipped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Presenter
{
    class ShopSetPresenter : IShopSetPresenter
    {
        #region 成员变量
        private IShopSetService _shopSetService = null;
        private IShopSetView _shopSetView = null;
        private IShopSelectSysView _shopSelectSysView = null;
        #endregion

        #region 构造函数
        public ShopSetPresenter(IShopSetService shopSetService,IShopSetView shopSetView,IShopSelectSysView shopSelectSysView)
        {
            this._shopSetService = shopSetService;
            this._shopSetView = shopSetView;
            // Registers this instance with the view so the view's callbacks, such as OnViewShop
            // and OnDelShop, reach this presenter.
            this._shopSetView.Presenter = this;
            this._shopSelectSysView = shopSelectSysView;
        }
        #endregion

        #region IShopSetPresenter 成员
        public UserControl ShopSetView
        {
            get
            {
                // Uses "as", so this returns null instead of throwing when the injected view is
                // not a UserControl.
                return _shopSetView as UserControl;
            }
        }
        /// <summary>
        /// Rebuilds the displayed list from scratch on every call, fetching fresh data and
        /// rerunning every shop check, which is why the change paths call it afterwards.
        /// </summary>
        public void InitialView()
        {
            IList<ShopViewEntity> listShop = _shopSetService.GetShops();           
            if (listShop != null && listShop.Count > 0)
            {
                IShopService shopService = null;
                ShopServiceTypeEnum tempShopType = ShopServiceTypeEnum.None;
                foreach (ShopViewEntity tempShop in listShop)
                {
                    // Shops with auth code RENRAFEN or SysId 100 are not checked here, and the
                    // loop below removes them before display.
                    if(tempShop.AuthCode=="RENRAFEN" || tempShop.SysId==100)
                        continue;
                    tempShopType = GetShopServiceType(tempShop.SysId);
                    if (tempShopType == ShopServiceTypeEnum.None)
                        continue;
                    // The enum member's name is the lookup key, so each member name must match a
                    // registered IShopService.
                    shopService = ObjectGetter.GetServiceByName<IShopService>(tempShopType.ToString());
                    // A null or empty result from CheckShop means the shop passed; any other text
                    // describes a problem and gets a prefix before display.
                    tempShop.StateInfo = shopService.CheckShop(tempShop);
                    if (!string.IsNullOrEmpty(tempShop.StateInfo))
                    {
                        tempShop.StateInfo = "需要修改，" + tempShop.StateInfo;
                    }
                    else
                    {
                        tempShop.StateInfo = "正常";
                    }
                }
            }
            // Walks backwards so that removing an entry does not shift the indexes still to be
            // visited; with three shops where index 1 matches, removing it leaves index 0 in place
            // for the next step.
            for (int index = listShop.Count - 1; index > -1; index--)
            {
                if (listShop[index].AuthCode == "RENRAFEN" || listShop[index].SysId == 100)
                    listShop.Remove(listShop[index]);
            }
            this._shopSetView.DisplayShops(listShop);
        }

        /// <summary>
        /// A null or empty sysIds array offers every platform, otherwise only the given ones; false
        /// when there is nothing to choose from.
        /// </summary>
        public bool AddNewShopBySys(int[] sysIds)
        {
            IList<BeanWithImg> listSys = null;
            if (sysIds == null || sysIds.Length <= 0)
            {
                listSys = _shopSetService.GetSysList();
            }
            else 
            {
                listSys = _shopSetService.GetSysListBySys(sysIds);
            }
            
            if (listSys.Count > 0)
            {
                return AddNewShop(listSys);
            }
            else
            {
                return false;
            }
        }

        private bool AddNewShop(IList<BeanWithImg> listSys)
        {
            // Shows the platform picker modally; a result of zero or less counts as cancelled.
            int sysId = this._shopSelectSysView.ShowViewUseDialog(listSys);
            if (sysId <= 0)
                return false;
            // An id outside the supported set maps to None and aborts the add.
            ShopPresenterTypeEnum shopPresenterType = GetShopPresenterType(sysId);
            if (shopPresenterType == ShopPresenterTypeEnum.None)
                return false;
            IShopPresenter shopPresenter = ObjectGetter.GetPresenterByName<IShopPresenter>(shopPresenterType.ToString());
            bool ret = shopPresenter.AddShop();
            if (ret)
                InitialView();
            return ret;
        }

        /// <summary>
        /// Behaves like AddNewShopBySys called with no ids, always offering the full platform list.
        /// </summary>
        public bool AddNewShop()
        {
            IList<BeanWithImg> listSys = _shopSetService.GetSysList();
            if (listSys.Count > 0)
            {
                return AddNewShop(listSys);
            }
            else
            {
                return false;
            }
        }

        public void OnViewShop(int shopId)
        {
            // Reads the shop from the shared ToolServer data rather than the shop-set service; an
            // unknown id returns without doing anything.
            Sys_shop shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (null == shop)
                return;
            ShopPresenterTypeEnum shopPresenterType = GetShopPresenterType(shop.Sysid);
            shopPresenterType = ShopPresenterTypeEnum.ShopPresenter_Taobao;//固定用淘宝的窗口
            IShopPresenter shopPresenter = ObjectGetter.GetPresenterByName<IShopPresenter>(shopPresenterType.ToString());
            bool ret = shopPresenter.EditShop(shop);//查看
            if (ret)
                InitialView();
        }

        public void OnDelShop(int shopId)
        {
            // Deletes through the service, then reloads so the removed row disappears from the
            // view.
            _shopSetService.DelShop(shopId);
            InitialView();
        }

        public void OnRefreshShop(int shopId)
        {
            // Only refreshes the stored base data; the displayed list is not reloaded here.
            Tool.ToolServer.ShopData.RefreshShopBaseData(shopId);
        }

        public void OnToolsClick(string toolCode, string toolName)
        {
            // Opening a tool is handled by the main presenter, fetched by interface type.
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            mainPresenter.OpenTool(toolCode, toolName, null);
        }

        /// <summary>
        /// Maps a SysId by numeric cast, so each listed id needs an enum member with the same
        /// value; SysId 7 becomes (ShopPresenterTypeEnum)7, while 3 returns None.
        /// </summary>
        private ShopPresenterTypeEnum GetShopPresenterType(int sysId)
        {
            try
            {
                switch (sysId)
                {
                    case 1:
                    case 2:
                    case 5:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 15:
                    case 18:
                    case 21:
                    case 22:
                        return (ShopPresenterTypeEnum)sysId;
                    default:
                        return ShopPresenterTypeEnum.None;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return ShopPresenterTypeEnum.None;
            }
        }

        /// <summary>
        /// Uses the same id set as GetShopPresenterType; if the two lists drift apart, a shop could
        /// be addable but never checked, or the other way round.
        /// </summary>
        private ShopServiceTypeEnum GetShopServiceType(int sysId)
        {
            try
            {
                switch (sysId)
                {
                    case 1:
                    case 2:
                    case 5:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 15:
                    case 18:
                    case 21:
                    case 22:
                        return (ShopServiceTypeEnum)sysId;
                    default:
                        return ShopServiceTypeEnum.None;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return ShopServiceTypeEnum.None;
            }
        }

        #endregion
    }
}
