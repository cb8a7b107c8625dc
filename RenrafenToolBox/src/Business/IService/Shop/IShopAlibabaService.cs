/*
 * Shop service contract: CheckShop validates a view entity and returns an error text,
 * InserOrUpdateShop saves the entity, and GetShopBySysIdAndAcount reads a saved shop back.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    interface IShopAlibabaService : IServiceBase
    {
        string CheckShop(ShopViewEntity viewEntity);

        void InserOrUpdateShop(ShopViewEntity viewEntity);

        Sys_shop GetShopBySysIdAndAcount(string acount);
    }
}
