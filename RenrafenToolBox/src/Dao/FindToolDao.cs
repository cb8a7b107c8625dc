/*
 * Lists, searches and counts published tools in the category tree under the configured MainSort.
 * Each lookup first runs a SQL query for distinct product ids, with optional system, sort and
 * keyword filters. The ids are joined and handed to GetToolByIds, which loads the full rows in the
 * requested order, drops tools that CanUse hides from the current user, and cuts out one page of
 * PageSize items. The count methods run the same id queries with pageIndex -1, so their totals and
 * page counts match what the paged methods return after filtering.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Dao
{
    internal class FindToolDao : BaseDao, IFindToolDao, IDaoBase
    {
        #region 属性

        private string _mainSort = null;
        /// <summary>
        /// Read from AppConfig on first use; an empty value is looked up again each time.
        /// </summary>
        private string MainSort
        {
            get
            {
                if (string.IsNullOrEmpty(_mainSort))
                {
                    _mainSort = AppConfig.GetConfig("AppConfig", "Basic", "MainSort");
                }
                return _mainSort;
            }
        }

        #endregion 属性

        #region IFindToolDao 成员

        /// <summary>
        /// 获取工具分类列表
        /// </summary>
        /// <returns></returns>
        public IList<Tool_sort> GetToolSortList()
        {
            string mainSort = MainSort;
            // Returns only live sorts whose parent is MainSort, the same set the id queries join
            // against.
            return Session.GetEntityListByWhere<Tool_sort>("parentCode={0} and Del=0", mainSort);
        }

        /// <summary>
        /// 获取系统分类列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysInfo> GetSysList()
        {
            return Session.GetEntityListByWhere<Sys_sysInfo>("Del=0");
        }

        //获取所有的工具列表总数
        public int FindAllToolCount(out int totalPage)
        {
            string mainSort = MainSort;
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE     (p.del = 0) AND (p.isPub = 1)";
            DataTable dt = Session.GetDataTable(sql, new string[] { mainSort }, 1, 1000000);
            IList<Tool_productsInfo> iList = Tool_productsInfo.TransDataTableToEntityList(dt);
            // Counting through GetToolByIds with pageIndex -1 applies the CanUse filter, so hidden
            // tools are not counted. With no ids the count is 0 and no second query runs.
            int totalCount = iList.Count <= 0 ? 0 : GetToolByIds(Tool_productsInfo.ConnectValuesWithChar(iList, "id"), 0, -1).Count;
            totalPage = GetTotalPage(totalCount);
            return totalCount;
        }

        /// <summary>
        /// 取工具id列表
        /// </summary>
        /// <param name="ids">  格式为12,23,43,45</param>
        /// <param name="sortType"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        private IList<Tool_productsInfo> GetToolByIds(string ids, int sortType,int pageIndex)
        {
            // An empty id list would give an invalid in() clause, so an empty result is returned
            // first.
            if (string.IsNullOrEmpty(ids))
            {
                return new List<Tool_productsInfo>();
            }
            string where = "id in(" + ids + ")";
            // sortType 1 sorts by name, 2 by use count, 3 by publish time (newest first), and 4 by
            // name, summary and description. Any other value, including 0, puts recommended tools
            // first and then the most used.
            if (sortType == 1)
            {
                where += " order by name asc";
            }
            else if(sortType==2)
            {
                where += " order by useCount desc";
            }
            else if (sortType == 3)
            {
                where += " order by pubTime desc";
            }
            else if (sortType == 4)
            {
                where += " order by name asc,summary asc,description asc";
            }
            else
            {
                where += " order by Isrecommend desc,useCount desc";
            }
            // Ordering happens in the query, so the paging below keeps that order.
            DataTable dt = Session.GetDataTable<Tool_productsInfo>(where);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Tool_productsInfo>();
            }
            IList<Tool_productsInfo> resultIList = new List<Tool_productsInfo>();
            IList<Tool_productsInfo> iList = Tool_productsInfo.TransDataTableToEntityList(dt);
            //分页
            if (pageIndex < 0)
            {
                // A negative pageIndex means no paging: every tool that CanUse allows is returned.
                for (int i = 0; i < iList.Count; i++)
                {
                    if (CanUse(iList[i]))
                    {
                        resultIList.Add(iList[i]);
                    }
                }
            }
            else
            {
                if (pageIndex == 0)
                {
                    pageIndex = 1;
                }
                // Page 0 has already become 1 here. The bounds count only visible tools: with
                // PageSize 15 and pageIndex 2, visible tools 15 to 29 (zero-based) are kept, and
                // hidden tools take no slot.
                int startIndex = (pageIndex - 1) * PageSize;
                int endIndex = pageIndex * PageSize;
                int curIdx = 0;
                for (int i = 0; i < iList.Count; i++)
                {
                    if (CanUse(iList[i]))
                    {
                        if (curIdx >= startIndex && curIdx < endIndex)
                        {
                            resultIList.Add(iList[i]);
                        }
                        curIdx++;
                    }
                }
            }
            return resultIList;
        }

        /// <summary>
        /// 判断该工具是否对指定用户可见
        /// </summary>
        /// <param name="tool"></param>
        /// <returns></returns>
        private bool CanUse(Tool_productsInfo tool)
        {
            if (tool == null)
            {
                return false;
            }
            // The map goes from tool code to allowed user names; a null or empty map leaves every
            // tool visible.
            Dictionary<string, IList<string>> dic = SysBaseDataDao.AllowUserDic;
            if (dic == null || dic.Count <= 0)
            {
                return true;
            }
            // Tools not named in the map are open to everyone.
            if (!dic.ContainsKey(tool.Code))
            {
                return true;
            }
            IList<string> uList = dic[tool.Code];
            // A tool listed with no names is hidden from every user.
            if (uList == null || uList.Count <= 0)
            {
                return false;
            }
            // Matching ignores case and the entries' surrounding spaces, so entry " Admin "
            // matches login name "admin"; null entries are skipped.
            string userName = CurrentLoginUser.UserName.ToLower();
            for (int i = 0; i < uList.Count; i++)
            {
                if (uList[i]!=null && uList[i].Trim().ToLower() == userName)
                {
                    return true;
                }
            }
            return false;
        }
   
        /// <summary>
        /// 获取所有的工具列表（一次全部取出）
        /// </summary>
        /// <returns></returns>
        public IList<Tool_productsInfo> FindAllToolNoPage(int sortType)
        {            
            // pageIndex -1 makes GetToolByIds return every visible tool without paging.
            return FindAllTool(-1, sortType);
        }

        /// <summary>
        /// 获取所有的工具列表(df:按照推荐程度，下载量端大到小排序)
        /// </summary>
        /// <returns></returns>
        public IList<Tool_productsInfo> FindAllTool(int pageIndex, int sortType)
        {
            // Page 0 becomes page 1; -1 passes through, so the unpaged call still gets all tools.
            if (pageIndex == 0)
            {
                pageIndex = 1;
            }
            string mainSort = MainSort;
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE     (p.del = 0) AND (p.isPub = 1)";
            DataTable dt = null;
            dt = Session.GetDataTable(sql, new string[] { mainSort }, 1, 1000000);
            // With no matching ids, the empty list from the first query is returned as is.
            IList<Tool_productsInfo> iList = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (iList.Count <= 0)
            {
                return iList;
            }
            string toolIdStr = Tool_productsInfo.ConnectValuesWithChar(iList, "id");
            return GetToolByIds(toolIdStr, sortType, pageIndex);
        }

        /// <summary>
        /// 获取工具搜索结果列表,返回总条目数
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="sysId"></param>
        /// <param name="sortCode"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        public int FindToolCount(string keys, int sysId, string sortCode, out int totalPage)
        {
            string mainSort = MainSort;
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}";
            // sysId -1 keeps only tools whose Tool_SysInfo has sysId -1. A positive sysId keeps
            // tools for that system or for -1. Zero and other negative values add no system
            // filter.
            if (sysId == -1)
            {
                sql += @" INNER JOIN Tool_SysInfo si on p.code=si.toolCode and si.sysId=-1";
            }
            else if (sysId > 0)
            {
                sql += @" INNER JOIN Tool_SysInfo si on p.code=si.toolCode and  (si.sysId = - 1 or si.sysId = " + sysId + ")";
            }
            sql += @" WHERE (p.del = 0) AND (p.isPub = 1)";
            // sortCode and keys go through DbUtil.OerateSpecialChar before being placed in quotes
            // in the SQL text.
            if (!string.IsNullOrEmpty(sortCode))
            {
                sql += " and ps.sortCode='" + DbUtil.OerateSpecialChar(sortCode) + "'";
            }
            // Keywords match anywhere in name, summary or description.
            if (!string.IsNullOrEmpty(keys))
            {
                keys = DbUtil.OerateSpecialChar(keys);
                sql += " and (p.name like '%" + keys + "%' or p.summary like '%" + keys + "%' or p.description like '%" + keys + "%')";
            }
            DataTable dt = Session.GetDataTable(sql, new string[] { mainSort }, 1, 100000);
            IList<Tool_productsInfo> iList = Tool_productsInfo.TransDataTableToEntityList(dt);
            // As in FindAllToolCount, the total is taken after CanUse filtering, and with no ids
            // it is 0.
            int totalCount = iList.Count <= 0 ? 0 : GetToolByIds(Tool_productsInfo.ConnectValuesWithChar(iList, "id"), 0, -1).Count;
            totalPage = GetTotalPage(totalCount);
            return totalCount;
        }

        public IList<Tool_productsInfo> FindToolNoPage(string keys, int sysId, string sortCode, int sortType)
        {
            // pageIndex -1 returns the whole filtered result unpaged.
            return FindTool(keys, sysId, sortCode, -1, sortType);
        }

        /// <summary>
        /// 获取工具搜索结果列表,返回当前分页的工具
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="sysId"></param>
        /// <param name="sortCode"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public IList<Tool_productsInfo> FindTool(string keys, int sysId, string sortCode, int pageIndex, int sortType)
        {
           
            string mainSort = MainSort;
            // This query must stay in step with FindToolCount so the page count matches the pages
            // returned here.
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}";
            if (sysId == -1)
            {
                sql += @" INNER JOIN Tool_SysInfo si on p.code=si.toolCode and si.sysId=-1";
            }
            else if (sysId > 0)
            {
                sql += @" INNER JOIN Tool_SysInfo si on p.code=si.toolCode and  (si.sysId = - 1 or si.sysId = " + sysId + ")";
            }
            sql += @" WHERE (p.del = 0) AND (p.isPub = 1)";
            if (!string.IsNullOrEmpty(sortCode))
            {
                sql +=" and ps.sortCode='"+DbUtil.OerateSpecialChar(sortCode)+"'";
            }
            if (!string.IsNullOrEmpty(keys))
            {
                keys = DbUtil.OerateSpecialChar(keys);
                sql += " and (p.name like '%" + keys + "%' or p.summary like '%" + keys + "%' or p.description like '%" + keys + "%')";
            }            
            DataTable dt = null;            
            dt = Session.GetDataTable(sql, new string[] { mainSort }, 1, 100000);
            IList<Tool_productsInfo> iList = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (iList.Count <= 0)
            {
                return iList;
            }
            string toolIdStr = Tool_productsInfo.ConnectValuesWithChar(iList, "id");
            // pageIndex 0 is mapped to 1 inside GetToolByIds.
            return GetToolByIds(toolIdStr, sortType, pageIndex);
        }

        public IList<Tool_SysInfo> GetToolSysInfo(string toolCode)
        {
            return Session.GetEntityListByWhere<Tool_SysInfo>("toolCode={0}", toolCode);
        }

        /// <summary>
        /// Returns the first version row for the tool code.
        /// </summary>
        public Tool_version GetToolVer(string toolCode)
        {
            return Session.GetFristEntityByWhere<Tool_version>("toolCode={0}", toolCode);
        }

        public void UpdateTool(Tool_productsInfo tool)
        {
            // A null tool is ignored; otherwise the row is updated by its key.
            if (tool == null)
                return;
            Session.UpdateByKey<Tool_productsInfo>(tool);
        }
        #endregion
    }
}
