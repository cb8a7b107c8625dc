using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.IService
{
    interface IFindToolService : IServiceBase
    {
        IList<Bean> GetToolSortList(out Bean defaultToolSort);

        IList<Bean> GetToolSysList(out Bean defaultToolSys);

        /// <summary>
        /// 查询工具（带分页）
        /// </summary>
        /// <param name="listCondition"></param>
        /// <param name="sortType"></param>
        /// <param name="page"></param>
        /// <param name="totalPage"></param>
        /// <returns></returns>
        IList<ToolViewEntity> FindTool(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType, int page, out int totalPage);

        /// <summary>
        /// 查询工具（不带分页）
        /// </summary>
        /// <param name="listCondition"></param>
        /// <param name="sortType"></param>
        /// <returns></returns>
        IList<ToolViewEntity> FindToolNoPage(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType);
    }
}
