/*
 * Reads configuration for the tool server. System-wide settings come back as a raw DataTable of
 * non-deleted Sys_sysConfig rows. The current user's settings for a section come back as a
 * key/value dictionary. The user lookup relies on CurrentLoginUser, whose UserName filters the
 * rows.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
namespace Renrafen.ToolBox.Dao.ToolServer
{
    class ConfigDataDao : BaseDao, IConfigDataDao
    {
        /// <summary>
        /// 通过配置组和小节查询列表
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public DataTable GetSysConfigData(string sectionGroup,string section)
        {
            string whereString = "sectionGroup={0} and sectionName={1} and del=0";
            object[] whereValues = new object[]{sectionGroup,section};
            return Session.GetDataTable<Sys_sysConfig>(whereString,whereValues);
        }
        /// <summary>
        /// 通过指定的配置组合和小结获取配置信息
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public Dictionary<string,string> GetUserConfigBySection(string sectionGroup,string section)
        {
            string whereString = "sectionGroup={0} and sectionName={1} and sszgUsername={2}";
            // There is no del filter here; the rows are limited to the logged-in user's name.
            object[] whereValues = new object[]{sectionGroup,section,CurrentLoginUser.UserName};
            DataTable dt = Session.GetDataTable<Sys_userConfig>(whereString, whereValues);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // When nothing matches, the result is an empty dictionary, never null.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return dic;
            }
            string configKey = string.Empty;
            string configValue = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                configKey = DataConvert.ToString(dt.Rows[i]["configKey"]);
                configValue = DataConvert.ToString(dt.Rows[i]["configValue"]);
                // Indexer assignment means a duplicate configKey does not throw; the later row's
                // value replaces the earlier one.
                dic[configKey] = configValue;
            }
            return dic;
        }
    }
}
