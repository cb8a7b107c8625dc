/*
 * Extends IShopPresenter with a lookup of a saved shop by its account name.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    interface IShopAlibabaPresenter : IShopPresenter
    {
        Sys_shop GetShopBySysIdAndAcount(string acount);
    }
}
