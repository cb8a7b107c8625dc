/*
 * Holds one shop group and its child groups for display. The constructor creates the child list,
 * so ChildShopSorts is never null and ChildCount starts at 0. AddChildShopSort appends children
 * one at a time.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 网店分组视图实体
    /// </summary>
    class ShopSortViewEntity:ViewEntityBase
    {
        private IList<Sys_shopSort> _childShopSorts = null;

        public ShopSortViewEntity()
        {
            _childShopSorts = new List<Sys_shopSort>();
        }

        public Sys_shopSort ShopSort
        {
            get;
            set;
        }

        /// <summary>
        /// 子网店分组
        /// </summary>
        public IList<Sys_shopSort> ChildShopSorts
        {
            get
            {
                // Returns the live list, so items added through it skip the null check in
                // AddChildShopSort.
                return _childShopSorts;
            }
        }

        /// <summary>
        /// 网店子分组数量
        /// </summary>
        public int ChildCount
        {
            get
            {
                return _childShopSorts.Count;
            }
        }

        /// <summary>
        /// 添加子网店分组
        /// </summary>
        /// <param name="shopSort"></param>
        public void AddChildShopSort(Sys_shopSort shopSort)
        {
            // A null group is ignored; duplicates are not checked and are added again.
            if (shopSort == null)
            {
                return;
            }

            _childShopSorts.Add(shopSort);
        }
    }
}
