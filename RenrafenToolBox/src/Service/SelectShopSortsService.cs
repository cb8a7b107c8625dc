/*
 * Builds the category tree for one shop. GetShopSortViewEntitys loads all of the shop's categories
 * and takes those with Parentid 0 as top-level nodes. It attaches each top-level node's direct
 * children through AddChildShopSort, then appends a final node with id 0 whose name means
 * uncategorized. RefreshAndGetShopSortViewEntitys first looks the shop up and returns an empty
 * list when the shop is not found.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service
{
    class SelectShopSortsService : ISelectShopSortsService
    {
        #region private members
        ISelectShopSortsDao _selectShopSortsDao = null;
        #endregion

        #region 构造函数
        public SelectShopSortsService(ISelectShopSortsDao selectShopSortsDao)
        {
            if (_selectShopSortsDao == null)
                _selectShopSortsDao = selectShopSortsDao;
        }
        #endregion

        #region private methods
        private void FillChild(ShopSortViewEntity parent, IList<Sys_shopSort> shopSortDbEntityList)
        {
            // Returns without changes for a null parent, a parent with no category, or a null or
            // empty category list.
            if (parent == null || parent.ShopSort == null || shopSortDbEntityList == null || shopSortDbEntityList.Count <= 0)
                return;
            // Only categories whose Parentid equals the parent's id are selected here; this method
            // does not recurse.
            IList<Sys_shopSort> childList = GetShopSortByParentId(shopSortDbEntityList, parent.ShopSort.Id);
            foreach (Sys_shopSort item in childList)
            {
                parent.AddChildShopSort(item);
            }
        }

        private IList<Sys_shopSort> GetShopSortByParentId(IList<Sys_shopSort> shopSortDbEntityList, int parentId)
        {
            // A linear filter that keeps list order. For items (id 1, parent 0), (id 2, parent 1)
            // and (id 3, parent 0), parentId 0 yields ids 1 and 3.
            IList<Sys_shopSort> retList = new List<Sys_shopSort>();
            foreach (Sys_shopSort item in shopSortDbEntityList)
            {
                if (item.Parentid == parentId)
                {
                    retList.Add(item);
                }
            }
            return retList;
        }

        private void AddNotSort(IList<ShopSortViewEntity> shopSortViewEntityList)
        {
            // The id 0 node is added after all real top-level nodes, so it always comes last in
            // the returned list.
            Sys_shopSort viewEntity = new Sys_shopSort();
            viewEntity.Id = 0;
            viewEntity.Sortname = "未分类";
            ShopSortViewEntity parent = new ShopSortViewEntity();
            parent.ShopSort = viewEntity;
            shopSortViewEntityList.Add(parent);
        }
        #endregion

        #region ISelectShopSortsService 成员

        public IList<ShopSortViewEntity> GetShopSortViewEntitys(int shopId)
        {
            IList<ShopSortViewEntity> viewEntityList = new List<ShopSortViewEntity>();
            ShopSortViewEntity viewEntity = null;
            IList<Sys_shopSort> sortList = _selectShopSortsDao.GetShopSorts(shopId);
            Sys_shopSort dbEntity = null;
            IList<Sys_shopSort> dbTops = GetShopSortByParentId(sortList, 0);
            for (int i = 0; i < dbTops.Count; i++)
            {
                viewEntity = new ShopSortViewEntity();
                dbEntity = dbTops[i];
                viewEntity.ShopSort = dbEntity;
                FillChild(viewEntity, sortList);
                viewEntityList.Add(viewEntity);
            }
            AddNotSort(viewEntityList);
            return viewEntityList;
        }

        public IList<ShopSortViewEntity> RefreshAndGetShopSortViewEntitys(int shopId)
        {
            Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
                return new List<ShopSortViewEntity>();
            if (shop.Sysid == 1 || shop.Sysid==11)
            {

            }
            return GetShopSortViewEntitys(shopId);
        }
        #endregion
    }
}
