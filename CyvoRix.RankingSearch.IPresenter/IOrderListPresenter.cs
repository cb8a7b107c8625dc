/*
 * Presenter behind the rank view. Start shows the view, ReflushItemsByShopId runs the rank search,
 * and the history, page-count and delete calls pass through to the service. The two
 * UploadGoodsCategoryItem calls edit a goods row's comma-joined keyword list, while
 * DeleteGoodsCategoryItem removes one rank row found by product id and keyword.
 */
using System.Collections.Generic;
using CyvoRix.RankingSearch.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.IPresenter
{
    public interface IOrderListPresenter : IPresenterBase
    {
        void Start();

        /// <summary>
        /// 选择商品和关键词，取消时返回null
        /// </summary>
        IList<Sp_pddCategory> ShowPresenter_OrderList();

        /// <summary>
        /// 查询关键词排名：parms[0]为店铺Id（-2时取排名记录中的店铺），parms[1]为{"items":[{"id":商品Id,"key":关键词}]}
        /// </summary>
        object ReflushItemsByShopId(params object[] parms);

        IList<Sp_pddCategory> GetGoodsCategoryHistory(string productId, string Ranking, int pageNum, int pageSize);

        int GetTotalPageCount(string productId, string Ranking, int pageSize, out int orderCount);

        /// <summary>
        /// 把关键词加入商品的关键词列表
        /// </summary>
        void UploadGoodsCategoryItem(string commitId, string Ranking);

        /// <summary>
        /// 把关键词从商品的关键词列表中去掉
        /// </summary>
        void UploadGoodsCategoryItemJian(string commitId, string Ranking);

        void DeleteGoodsCategoryById(int id);

        void DeleteGoodsCategoryItem(string commitId, string Ranking);
    }
}
