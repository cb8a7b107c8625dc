/*
 * Looks up a shopping platform record by ID in the sys_sysInfo table and caches enabled records in
 * a static dictionary for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
    internal static class SysInfoGetter
    {
        /// <summary>
        /// 根据购物平台的ID获取
        /// </summary>
        public static Entity GetSysInfoById(int sysId)
        {
            // Entries are never removed, so a platform disabled after its first lookup is still
            // returned from here.
            if (sysDic.ContainsKey(sysId))
            {
                return sysDic[sysId];
            }

            Entity sys = new Entity("sys_sysInfo");
            sys = sys.FindByKey(sysId);
            // A missing ID, or a record whose del is not 0, throws and is never cached, so every
            // such call queries the database again.
            if (sys == null)
            {
                throw new Exception("不存在ID为" + sysId + "的购物平台");
            }
            if (sys.GetInt("del") == 0)
            {
                sysDic[sysId] = sys;
                return sys;
            }
            else
            {
                throw new Exception("ID为" + sysId + "的购物平台已禁用");
            }
        }

        /// <summary>
        /// 根据购物平台的ID获取名称
        /// </summary>
        public static string GetSysName(int sysId)
        {
            Entity sys = GetSysInfoById(sysId);
            return sys.GetString("name");
        }

        private static Dictionary<int, Entity> sysDic = new Dictionary<int, Entity>();
    }
}
