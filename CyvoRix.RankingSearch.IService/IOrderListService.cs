/*
 * Service layer between OrderListPresenter and the rank and goods tables. It saves rank rows,
 * reads the previous rank, pages the history with its page count, and reads, updates and deletes
 * single goods or rank rows. Every member has a same-named IOrderListDao counterpart.
 */
using System.Collections.Generic;
using CyvoRix.RankingSearch.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.IService
{
    public interface IOrderListService : IServiceBase
    {
        void GoodsCategory(IList<Sp_pddCategory> pddItemList, int productId, string word);

        /// <summary>
        /// 查询商品在关键词下已保存的排名
        /// </summary>
        IList<Sp_pddCategory> GetGoodsCategoryByProductId(int productId, string word);

        IList<Sp_pddCategory> GetGoodsCategoryHistory(string productId, string Ranking, int pageNum, int pageSize);

        int GetTotalPageCount(string productId, string Ranking, int pageSize, out int orderCount);

        Sp_pddItem GetGoodsItemByCId(string commitId);

        void UploadGoodsCategoryItem(Sp_pddItem item, string commitId);

        void DeleteGoodsCategoryById(int id);

        Sp_pddCategory GetGoodsCategoryItem(string commitId, string ranking);
    }
}
