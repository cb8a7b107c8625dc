/*
 * Gives derived data-access classes a MySQL session built from shared CommonData settings.
 */
using System;
using CyvoRix.RankingCategory.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace CyvoRix.RankingCategory.Dao
{
    /// <summary>
    /// 通用数据库访问类
    /// </summary>
    public class CommonBaseDao
    {
        /// <summary>
        /// Each read builds a new Session instead of caching one.
        /// </summary>
        protected Session Session
        {
            get
            {
                // A null or empty ToolCode throws before any session is created.
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.MySql, CommonData.ConnString);
            }
        }
    }
}
