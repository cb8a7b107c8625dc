/*
 * Decides whether a function needs a higher paid version and, when it does, can show an order
 * prompt through a ChargeView. Some functions are found not to need an upgrade, or are allowed
 * because the user is in the service's white list. These are remembered in a static list shared by
 * all instances, so later checks for them skip the service. Order URLs come from the service and
 * are opened in the default browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.View;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter
{
    class ChargePresenter : IChargePresenter
    {
        private static IList<string> _noNeedOrderHighVerFun = new List<string>();
        private IChargeService _service = null;

        private ChargeView _chargeView = null;

        public ChargePresenter(IChargeService service)
        {
            _service = service;
        }

        private ChargeView View
        {
            get
            {
                // The view is created lazily and wired back to this presenter.
                if (_chargeView == null)
                {
                    _chargeView = new ChargeView();
                    _chargeView.Presenter = this;
                }
                return _chargeView;
            }
        }

        public void OnOpenOrderUrl(int shopId)
        {
            string url = GetOrderUrl(shopId);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void ShowOrderView(ChargeViewEntity chargeViewEntity)
        {
            if (chargeViewEntity == null)
            {
                return;
            }

            View.ShowUseDialog(chargeViewEntity);

            // Dropping the view after the modal dialog closes means each prompt gets a new
            // ChargeView.
            _chargeView = null;
        }

        public string GetOrderUrl(int shopId)
        {
            return _service.GetOrderUrl(shopId);
        }

        public bool NeedOrderHighVer(string funCode, string funName, bool showOrderWindow)
        {
            if (string.IsNullOrEmpty(funCode))
            {
                // An empty function code is treated as needing an upgrade.
                return true;
            }
            // Upper-casing and trimming make the cache key uniform, so " abc" and "ABC" share one
            // entry.
            funCode = funCode.ToUpper().Trim();
            if (_noNeedOrderHighVerFun.Contains(funCode))
            {
                return false;
            }
            string requireOrderSortNames = string.Empty;
            //不需要升级
            bool needHighVer = _service.NeedOrderHighVer(funCode, out requireOrderSortNames);
            if (needHighVer == false)
            {
                // The shown code only ever adds to this list, so a function that once passed stays
                // passed for the life of the process.
                _noNeedOrderHighVerFun.Add(funCode);
                return false;
            }

            //在授权用户名白名单中
            bool inSecUsers = _service.InWhiteList();
            if (inSecUsers)
            {
                _noNeedOrderHighVerFun.Add(funCode);
                return false;
            }

            //需要升级，且不在授权用户名白名单中
            if (showOrderWindow)     //showOrderWindow为true，则弹窗提示
            {
                //弹窗提示
                ChargeViewEntity entity = new ChargeViewEntity();
                entity.ShopId = 0;
                entity.NeedPay = true;
                entity.FunCode = funCode;
                entity.Title = "升级订购提示";
                entity.ChargeInfo = "功能<" + funName + ">需要至少一个已配置网店订购了【" + requireOrderSortNames + "】后才能使用。"
                    + Environment.NewLine + "请先升级订购【" + requireOrderSortNames + "】，再使用该功能！"
                    + Environment.NewLine + Environment.NewLine
                    + "若您已将某网店升级为【" + requireOrderSortNames + "】，请在起始页下方的网店配置中【刷新】该网店，再单击打开本功能";
                ShowOrderView(entity);
            }
            // The result is true whenever an upgrade is required and the user is not white-listed,
            // whether or not the prompt was shown.
            return true;
        }
    }
}
