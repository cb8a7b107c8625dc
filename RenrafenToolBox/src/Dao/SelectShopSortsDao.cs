using System.Collections.Generic;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Dao
{
    class SelectShopSortsDao:BaseDao,ISelectShopSortsDao
    {
        /// <summary>
        /// 获取选择的分类
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns>分类集合</returns>
        public IList<Sys_shopSort> GetShopSorts(int shopId)
        {
            string cond = "shopid={0} and isdelete=0";
            object[] paras = new object[] { shopId }; //参数的值
            return Session.GetEntityListByWhere<Sys_shopSort>(cond, paras);            
        }
    }
}
