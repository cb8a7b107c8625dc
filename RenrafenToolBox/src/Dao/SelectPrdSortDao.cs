using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.DataUtil;

namespace Renrafen.ToolBox.Dao
{
    class SelectPrdSortDao:BaseDao,ISelectPrdSortDao
    {
        /// <summary>
        /// 获取子分类集合
        /// </summary>
        /// <param name="sysId">系统编号</param>
        /// <param name="parentId">父ID</param>
        /// <returns>子分类集合</returns>
        public IList<Sys_sysSort> GetSortListNew(int sysId, int parentId, int shopId)
        {
            if (shopId <= 0 || sysId == 1 || sysId == 2)
            {
                return this.GetSortList(sysId, parentId);
            }
            string cond = @"sysId={0} and parentId={1}
                and (id in (select sortId from User_sort where shopId={2}) or Keys in(select sortKey from User_sort where shopId={3}))";
            object[] paras = new object[] { sysId, parentId, shopId, shopId };
            return Session.GetEntityListByWhere<Sys_sysSort>(cond, paras);            
        }

        /// <summary>
        /// 获取子分类集合
        /// </summary>
        /// <param name="sysId">系统编号</param>
        /// <param name="parentId">父ID</param>
        /// <returns>子分类集合</returns>
        public IList<Sys_sysSort> GetSortList(int sysId, int parentId)
        {
            string cond = "sysId={0} and parentId={1}";
            object[] paras = new object[] { sysId, parentId };
            return Session.GetEntityListByWhere<Sys_sysSort>(cond,paras);
        }

        /// <summary>
        /// 获取分类集合
        /// </summary>
        /// <param name="sysId">系统编号</param>
        /// <param name="sortNameKey">关键字</param>
        /// <returns>分类集合</returns>
        public IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey)
        {
            string cond = "sysId={0} and name like {1}";
            object[] paras = new object[] { sysId, "%" + sortNameKey + "%" };
            return Session.GetEntityListByWhere<Sys_sysSort>(cond, paras);            
        }

        /// <summary>
        /// 获取分类实体
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            return Session.GetEntityByKey<Sys_sysSort>(sortId);
        }

        /// <summary>
        /// 获取所有没有子分类的Id
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<int> GetAllSortIdWhichHasNoChild(int sysId)
        {
            string sql = "select distinct parentid from sys_sysSort where sysId={0}";
            object[] paras = new object[] { sysId };
            System.Data.DataTable dt = Session.GetDataTable(sql, paras);
            Dictionary<int, int> ids = new Dictionary<int, int>();
            int count = dt.Rows.Count;
            int parentId = 0;
            for (int i = 0; i < count; i++)
            {
                parentId = CommonUtil.DataConvert.ToInt(dt.Rows[i][0]);
                ids[parentId] = parentId;
            }
            IList<int> allId = Session.GetIdListByWhere<Sys_sysSort>("sysId={0}", paras);
            for (int i = 0; i < allId.Count; i++)
            {
                if (ids.ContainsKey(allId[i]))
                {
                    allId.RemoveAt(i);
                    i--;
                }
            }
            return allId;
        }
    }
}
