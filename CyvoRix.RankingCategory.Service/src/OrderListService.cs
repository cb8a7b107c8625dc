/*
 * Provides the service layer for categories, rankings and the query-record history. Each method
 * passes its arguments unchanged to the injected IOrderListDao and returns the DAO's result,
 * adding no validation, caching or conversion. As a result, null, empty or out-of-range arguments
 * behave exactly as the DAO handles them.
 */
using CyvoRix.RankingCategory.DbEntity;
using CyvoRix.RankingCategory.IDao;
using CyvoRix.RankingCategory.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace CyvoRix.RankingCategory.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private IOrderListDao _dao;

        /// <summary>
        /// The DAO comes from the container and, per DaoRegister, is shared with every other
        /// consumer of IOrderListDao.
        /// </summary>
        public OrderListService(IOrderListDao dao)
        {
            this._dao = dao;
        }

        public void SaveCategory(IList<Sp_pddCategory> pddItemList)
        {
            _dao.SaveCategory(pddItemList);
        }

        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            return _dao.GetItemsByInfo(shopid, status, goodsName);
        }

        /// <summary>
        /// The total record count is returned through orderCount, and the page count is the return
        /// value; both are computed entirely by the DAO.
        /// </summary>
        public int GetTotalPageCount(string productId, string Ranking, int pageSize, out int orderCount)
        {
            return _dao.GetTotalPageCount(productId, Ranking, pageSize, out orderCount);
        }

        public int getCategoryCountByParentKey(int parentKey)
        {
            return _dao.getCategoryCountByParentKey(parentKey);
        }

        public IList<Sp_pddCategory> getCategoryItemByParentKey(int parentKey)
        {
            return _dao.getCategoryItemByParentKey(parentKey);
        }

        /// <summary>
        /// Saves whatever list it receives, with no filtering of duplicates or empty input at this
        /// layer.
        /// </summary>
        public void UpdateQueryRecord(IList<Sp_pddQueryRecord> pddItemList)
        {
            _dao.UpdateQueryRecord(pddItemList);
        }

        public IList<Sp_pddQueryRecord> GetQueryRecordHistory(int pageNum, int pageSize)
        {
            return _dao.GetQueryRecordHistory(pageNum, pageSize);
        }

        public Sp_pddQueryRecord GetQueryRecordItemByWhere(Sp_pddQueryRecord item)
        {
            return _dao.GetQueryRecordItemByWhere(item);
        }

        public IList<Sp_pddQueryRecord> GetQueryRecordHistoryCondition(int pageNum, int pageSize, string ranking)
        {
            return _dao.GetQueryRecordHistoryCondition(pageNum, pageSize, ranking);
        }

        /// <summary>
        /// Removes a single record by id; callers such as the view reload their page afterwards.
        /// </summary>
        public void DeleteQueryRecordById(int id)
        {
            _dao.DeleteQueryRecordById(id);
        }
    }
}
