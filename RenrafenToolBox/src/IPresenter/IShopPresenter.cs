/*
 * Shop editing contract: EditShop and AddShop return bool results, and OnSave receives the edited
 * ShopViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IPresenter
{
    interface IShopPresenter : IPresenterBase
    {
        bool EditShop(Sys_shop shop);

        bool AddShop();

        void OnSave(ShopViewEntity viewEntity);
    }
}
