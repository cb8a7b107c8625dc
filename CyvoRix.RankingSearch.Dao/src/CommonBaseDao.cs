/*
 * Base for the data-access classes. It supplies a SQL Server Session built from
 * CommonData.ConnString, refusing when CommonData.ToolCode is empty, and a helper that doubles
 * single quotes for text placed into SQL.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using CyvoRix.RankingSearch.Common;

namespace CyvoRix.RankingSearch.Dao
{
    /// <summary>
    /// 操作数据库操作基础类
    /// </summary>
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                string code = CommonData.ToolCode;
                if (string.IsNullOrEmpty(code))
                {
                    throw new System.Exception("ToolCode不可以为空");
                }

                // Each read of Session constructs a new Session object, so two uses within one
                // method get separate instances.
                return new Session(DbTypeEnum.SqlServer, CommonData.ConnString);
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected static string EscapeSql(string value)
        {
            // Example: it's becomes it''s, and null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
