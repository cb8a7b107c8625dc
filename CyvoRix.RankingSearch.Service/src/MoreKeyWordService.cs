/*
 * Service layer for keyword-related goods data. Each public method passes its arguments unchanged
 * to the injected IMoreKeyWordDao and returns what the DAO returns. It adds no validation, caching
 * or transaction handling of its own.
 */
using CyvoRix.RankingSearch.IDao;
using CyvoRix.RankingSearch.IService;
using System.Collections.Generic;
using CyvoRix.RankingSearch.DbEntity;
using Renrafen.ToolBox.Common;


namespace CyvoRix.RankingSearch.Service
{
    public class MoreKeyWordService : IMoreKeyWordService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor and used by every method, so a null dao only shows up as a
        /// NullReferenceException at the first call.
        /// </summary>
        private IMoreKeyWordDao _dao;
        public MoreKeyWordService(IMoreKeyWordDao dao)
        {
            this._dao = dao;
        }

        public void GoodsCategory(IList<Sp_pddCategory> pddItemList, int productId)
        {
            _dao.GoodsCategory(pddItemList, productId);
        }
        public IList<Sp_pddCategory> GetGoodsCategoryByProductId(int productId, string word)
        {
            return _dao.GetGoodsCategoryByProductId(productId, word);
        }
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            return _dao.GetItemsByInfo(shopid, status, goodsName);
        }
        public void SaveItem(IList<Sp_pddItem> pddItemList,int shopId)
        {
            _dao.SaveItem(pddItemList, shopId);
        }
        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return _dao.GetItemsByShopId(shopid);
        }

        /// <summary>
        /// The caller gets the object the DAO returns, not necessarily the argument it passed in.
        /// </summary>
        public Sp_pddItem UpdateItem(Sp_pddItem item)
        {
            return _dao.UpdateItem(item);
        }
    }
}
