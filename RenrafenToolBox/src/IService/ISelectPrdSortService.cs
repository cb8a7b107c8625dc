using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    interface ISelectPrdSortService : IServiceBase
    {
        IList<Sys_sysSort> GetSortList(int sysId,int parentId);

        /// <summary>
        /// 取得类目绑定关系
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentId"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IList<Sys_sysSort> GetSortListNew(int sysId, int parentId, int shopId);
        /// <summary>
        /// 根据关建取得类目信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortNameKey"></param>
        /// <returns></returns>
        IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey);
        /// <summary>
        /// 判断当前类目是否有属性字表
        /// </summary>
        /// <returns></returns>
        Sys_sysSort GetSortById(int sortId);
    }
}
