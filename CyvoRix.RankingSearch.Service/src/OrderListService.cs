/*
 * Order-related goods and category-ranking operations. Every method is a one-line pass-through to
 * the injected IOrderListDao, so any paging, filtering and persistence rules are decided by the
 * DAO. Items are saved and looked up per shop, by status and name, or by commit id. Category
 * ranking rows are saved, listed, paged, counted and deleted by product id, keyword, ranking or
 * row id.
 */
using CyvoRix.RankingSearch.DbEntity;
using CyvoRix.RankingSearch.IDao;
using CyvoRix.RankingSearch.IService;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.Service
{
    /// <summary>
    /// 提供拼多多订单相关的操作
    /// </summary>
    public class OrderListService: IOrderListService, IServiceBase
    {
        /// <summary>
        /// Assigned only in the constructor; every method forwards to it.
        /// </summary>
        private IOrderListDao _dao;
        public OrderListService(IOrderListDao dao)
        {
            this._dao = dao;
        }
        public void SaveItem(IList<Sp_pddItem> pddItemList,int shopId)
        {
            _dao.SaveItem(pddItemList, shopId);
        }
        /// <summary>
        /// Unlike the keyword service's GoodsCategory, this one also hands the keyword to the DAO
        /// together with the product id.
        /// </summary>
        public void GoodsCategory(IList<Sp_pddCategory> pddItemList, int productId,string word)
        {
            _dao.GoodsCategory(pddItemList, productId, word);
        }
        
        /// <summary>
        /// 查询所有分类排名的商品
        /// </summary>
        /// <param name="productId">商品id</param>
        /// <param name="word">关键词</param>
        /// <returns></returns>
        public IList<Sp_pddCategory> GetGoodsCategoryByProductId(int productId, string word)
        {
            return _dao.GetGoodsCategoryByProductId(productId,word);
        }

        /// <summary>
        /// Here productId and Ranking are strings, not ints. Whatever paging convention the DAO
        /// uses for pageNum and pageSize applies unchanged.
        /// </summary>
        public IList<Sp_pddCategory> GetGoodsCategoryHistory(string productId, string Ranking, int pageNum, int pageSize)
        {
            return _dao.GetGoodsCategoryHistory(productId, Ranking, pageNum, pageSize);
        }


        public Sp_pddItem GetGoodsItemByCId(string commitId)
        {
            return _dao.GetGoodsItemByCId(commitId);
        }


        public IList<Sp_pddItem> GetItemsByShopId(int shopid)
        {
            return _dao.GetItemsByShopId(shopid);
        }

        public void UploadGoodsCategoryItem(Sp_pddItem item, string commitId)
        {
            _dao.UploadGoodsCategoryItem(item, commitId);
        }

        public Sp_pddItem UpdateItem(Sp_pddItem item)
        {
            return _dao.UpdateItem(item);
        }
        public IList<Sp_pddItem> GetItemsByInfo(int shopid, int status, string goodsName)
        {
            return _dao.GetItemsByInfo(shopid, status, goodsName);
        }

        /// <summary>
        /// Takes no arguments, so which items get removed is decided entirely by the DAO.
        /// </summary>
        public void DeleteItem()
        {
            _dao.DeleteItem();
        }

        /// <summary>
        /// Returns the page count from the DAO and writes the DAO's record total into orderCount.
        /// Filter with the same productId, Ranking and pageSize as GetGoodsCategoryHistory so the
        /// totals match the pages.
        /// </summary>
        public int GetTotalPageCount(string productId, string Ranking, int pageSize, out int orderCount)
        {
            return _dao.GetTotalPageCount(productId, Ranking, pageSize,out  orderCount);
        }
        /// <summary>
        /// 删除排名数据
        /// </summary>
        /// <param name="id"></param>
        public void DeleteGoodsCategoryById(int id)
        {
            _dao.DeleteGoodsCategoryById(id);
        }

        /// <summary>
        /// Looks up a single ranking row by commit id together with ranking, instead of a list.
        /// </summary>
        public Sp_pddCategory GetGoodsCategoryItem(string commitId,string ranking)
        {
            return _dao.GetGoodsCategoryItem(commitId, ranking);
        }
    }
}
