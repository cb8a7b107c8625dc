/*
 * View contract for the Alibaba shop dialog: the presenter is injected, both Show methods return
 * whether the user saved, and OnSaveFail and OnSaveSuc report the save result back to the view.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IView.Shop
{
    interface IShopAlibabaView : IViewBase
    {
        IShopAlibabaPresenter Presenter { set; }

        bool ShowViewForEditShop(ShopViewEntity viewEntity);

        bool ShowViewForAddShop();

        void OnSaveFail(ShopViewEntity viewEntity);

        void OnSaveSuc();
    }
}
