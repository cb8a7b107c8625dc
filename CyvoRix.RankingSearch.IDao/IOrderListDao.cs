/*
 * Contract that OrderListDao fulfils for both tool tables. It covers replacing and querying
 * keyword-rank rows, paging the rank history with a page count, and loading, replacing, updating
 * and pruning downloaded goods. GetTotalPageCount returns the page count and reports the row count
 * through orderCount.
 */
using System.Collections.Generic;
using CyvoRix.RankingSearch.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.IDao
{
    public interface IOrderListDao : IDaoBase
    {
        void GoodsCategory(IList<Sp_pddCategory> pddItemList, int productId, string word);

        IList<Sp_pddCategory> GetGoodsCategoryByProductId(int productId, string word);

        IList<Sp_pddCategory> GetGoodsCategoryHistory(string productId, string ranking, int pageNum, int pageSize);

        int GetTotalPageCount(string productId, string ranking, int pageSize, out int orderCount);

        Sp_pddItem GetGoodsItemByCId(string commitId);

        void SaveItem(IList<Sp_pddItem> pddItemList, int shopId);

        IList<Sp_pddItem> GetItemsByShopId(int shopid);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName);

        void UploadGoodsCategoryItem(Sp_pddItem item, string commitId);

        Sp_pddItem UpdateItem(Sp_pddItem item);

        void DeleteItem();

        void DeleteGoodsCategoryById(int id);

        Sp_pddCategory GetGoodsCategoryItem(string commitId, string ranking);
    }
}
