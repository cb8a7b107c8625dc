/*
 * Declares internal lookups of third-party system configuration: the full Sys_sysInfo list, or one
 * entry by sysId.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.ToolBox.IDao.ToolServer
{
    interface ISysDataDao : IDaoBase
    {
        /// <summary>
        /// 取得第三方系统配置信息列表
        /// </summary>
        /// <returns></returns>
        IList<Sys_sysInfo> GetSysInfos();

        Sys_sysInfo GetSysInfoById(int sysId);
    }
}
