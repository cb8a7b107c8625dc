/*
 * Service layer for the goods operations: filtered lookup, replacing a shop's goods, reading them
 * back and upserting one item.
 */
using System.Collections.Generic;
using CyvoRix.RankingSearch.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.IService
{
    public interface IMoreKeyWordService : IServiceBase
    {
        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName);

        void SaveItem(IList<Sp_pddItem> pddItemList, int shopId);

        IList<Sp_pddItem> GetItemsByShopId(int shopid);

        Sp_pddItem UpdateItem(Sp_pddItem item);
    }
}
