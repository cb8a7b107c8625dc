/*
 * Declares shop persistence: listing, deleting by id, insert-or-update, and single lookups by id,
 * by name, and by system id plus account in two variants.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IShopSetDao : IDaoBase
    {
        IList<Sys_shop> GetShops();
        void DeleteShop(int shopId);
        Sys_shop GetShopBySysIdAndAcountContainsDel(int sysId, string acount);
        Sys_shop GetShopBySysIdAndAcount(int sysId, string acount);
        Sys_shop GetShopByName(string shopName);
        Sys_shop GetShopById(int shopId);
        void InsertOrUpdateShop(Sys_shop shop);
    }
}
