/*
 * Declares what the ranking view calls on its presenter: showing and disposing the view, running
 * ranking searches through GetCategoryByApi and its per-level helper GetKeyWordPosition, loading
 * category levels, and reading or changing stored query records. OrderListPresenter implements it.
 */
using System.Collections.Generic;
using CyvoRix.RankingCategory.DbEntity;
using Renrafen.ToolBox.Common;
using TELBEVEL;

namespace CyvoRix.RankingCategory.IPresenter
{
    public interface IOrderListPresenter : IPresenterBase
    {
        void Start();

        void Dispose();

        /// <summary>
        /// 根据查询条件（parms[0]：IList&lt;paramsSearch&gt;）获取商品的分类排名
        /// </summary>
        object GetCategoryByApi(params object[] parms);

        /// <summary>
        /// sort is the category level from 1 to 3. searchType 0 matches the goods id exactly, and 1
        /// matches part of the goods name. OrderListPresenter's version aborts the thread that runs
        /// it, and in that class it is called only from worker threads.
        /// </summary>
        Sp_pddQueryRecord GetKeyWordPosition(string ranking, int sort, paramsSearch ps, int searchType);

        GetGoodsCategoryRankingResponse GetGoodsCategory(GetGoodsCategoryRankingRequest request, int index);

        void AddCategoryTop(int flag);

        /// <summary>
        /// cmbName selects the level: cmbCategory1 and cmbCategory2 read stored categories, and any
        /// other name loads level-3 categories under parentKey.
        /// </summary>
        IList<Sp_pddCategory> AddCategoryByParentKey(string cmbName, int parentKey);

        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName);

        int GetTotalPageCount(string productId, string Ranking, int pageSize, out int orderCount);

        IList<Sp_pddCategory> getCategoryItemByParentKey(int parentKey);

        int getCategoryCountByParentKey(int level);

        void SaveCategory(IList<Sp_pddCategory> pddItemList);

        void UpdateQueryRecord(IList<Sp_pddQueryRecord> pddItemList);

        IList<Sp_pddQueryRecord> GetQueryRecordHistory(int pageNum, int pageSize);

        Sp_pddQueryRecord GetQueryRecordItemByWhere(Sp_pddQueryRecord item);

        IList<Sp_pddQueryRecord> GetQueryRecordHistoryCondition(int pageNum, int pageSize, string ranking);

        void DeleteQueryRecordById(int id);
    }
}
