/*
 * Presenter contract for ordering: show the order view, get or open a shop's order URL, and check
 * version requirements.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IPresenter
{
    interface IChargePresenter : IPresenterBase
    {
        //打开订购界面
        void ShowOrderView(ChargeViewEntity chargeViewEntity);

        void OnOpenOrderUrl(int shopId);

        string GetOrderUrl(int shopId);

        bool NeedOrderHighVer(string funCode, string funName, bool showOrderWindow);
    }


}
