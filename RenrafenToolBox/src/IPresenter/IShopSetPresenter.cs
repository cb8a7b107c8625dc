/*
 * Exposes a shop-settings UserControl that InitialView loads. Its handlers add shops, optionally
 * limited to given sysIds, view, delete or refresh a shop, or open a tool.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IPresenter
{
    interface IShopSetPresenter : IPresenterBase
    {
        System.Windows.Forms.UserControl ShopSetView { get; }

        void InitialView();

        bool AddNewShop();

        bool AddNewShopBySys(int[] sysIds);

        void OnViewShop(int shopId);

        void OnToolsClick(string toolCode, string toolName);

        void OnDelShop(int shopId);
        void OnRefreshShop(int shopId);
    }
}
