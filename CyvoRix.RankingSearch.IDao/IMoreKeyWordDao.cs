/*
 * Declares data access for the keyword-picking side: saving and reading a shop's downloaded goods,
 * filtering them by sale state and name, replacing rank rows, and upserting a single item.
 */
using System.Collections.Generic;
using CyvoRix.RankingSearch.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.IDao
{
    public interface IMoreKeyWordDao : IDaoBase
    {
        void GoodsCategory(IList<Sp_pddCategory> pddItemList, int productId);

        IList<Sp_pddCategory> GetGoodsCategoryByProductId(int productId, string word);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName);

        void SaveItem(IList<Sp_pddItem> pddItemList, int shopId);

        IList<Sp_pddItem> GetItemsByShopId(int shopid);

        Sp_pddItem UpdateItem(Sp_pddItem item);
    }
}
