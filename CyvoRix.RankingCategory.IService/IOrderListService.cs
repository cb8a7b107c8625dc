/*
 * Service-layer contract the ranking presenter uses for stored goods, categories and query-record
 * history; its ten members match IOrderListDao one for one.
 */
using System.Collections.Generic;
using CyvoRix.RankingCategory.DbEntity;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingCategory.IService
{
    public interface IOrderListService : IServiceBase
    {
        IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName);

        /// <summary>
        /// 更新或者插入分类类目
        /// </summary>
        void SaveCategory(IList<Sp_pddCategory> pddItemList);

        /// <summary>
        /// Parent key 0 is used by the presenter for top-level categories.
        /// </summary>
        int getCategoryCountByParentKey(int parentKey);

        IList<Sp_pddCategory> getCategoryItemByParentKey(int parentKey);

        void UpdateQueryRecord(IList<Sp_pddQueryRecord> pddItemList);

        Sp_pddQueryRecord GetQueryRecordItemByWhere(Sp_pddQueryRecord item);

        IList<Sp_pddQueryRecord> GetQueryRecordHistory(int pageNum, int pageSize);

        IList<Sp_pddQueryRecord> GetQueryRecordHistoryCondition(int pageNum, int pageSize, string ranking);

        int GetTotalPageCount(string productId, string ranking, int pageSize, out int orderCount);

        void DeleteQueryRecordById(int id);
    }
}
