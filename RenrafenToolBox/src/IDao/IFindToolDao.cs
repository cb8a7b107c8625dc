/*
 * Declares tool-search data access alongside sort, system, version and tool update calls. The
 * unfiltered search and the search by keys, sysId and sortCode each come in three forms: a count
 * that also returns totalPage through out, an unpaged list, and a paged list taking pageIndex.
 * Only the list forms take sortType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IFindToolDao : IDaoBase
    {
        IList<Tool_sort> GetToolSortList();
        IList<Sys_sysInfo> GetSysList();
        int FindAllToolCount(out int totalPage);
        IList<Tool_productsInfo> FindAllToolNoPage(int sortType);
        IList<Tool_productsInfo> FindAllTool(int pageIndex, int sortType);
        int FindToolCount(string keys, int sysId, string sortCode, out int totalPage);
        IList<Tool_productsInfo> FindToolNoPage(string keys, int sysId, string sortCode, int sortType);
        IList<Tool_productsInfo> FindTool(string keys, int sysId, string sortCode, int pageIndex, int sortType);
        IList<Tool_SysInfo> GetToolSysInfo(string toolCode);
        Tool_version GetToolVer(string toolCode);
        void UpdateTool(Tool_productsInfo tool);
    }
}
