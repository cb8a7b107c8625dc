/*
 * Reads module records (Sys_sysInfo) through the inherited Session, either as the full list of
 * rows whose del column is 0 or as one record looked up by its key.
 */
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Dao.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    class SysDataDao : BaseDao, ISysDataDao
    {
        /// <summary>
        /// 获取所有模块
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysInfo> GetSysInfos()
        {
            // The {0} placeholder is filled from the parameter array on the next line, so only
            // rows with del equal to 0 are returned.
            string where = "del={0}";
            return Session.GetEntityListByWhere<Sys_sysInfo>(where, new object[] { 0 });
        }

        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            return Session.GetEntityByKey<Sys_sysInfo>(sysId);
        }
    }
}
