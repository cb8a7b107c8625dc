/*
 * Declares one call that returns the shop sort list for a shop id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface ISelectShopSortsDao : IDaoBase
    {
        IList<Sys_shopSort> GetShopSorts(int shopId);
    }
}
