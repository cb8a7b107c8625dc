/*
 * Picks the database helper from the configured AppConfig.DbType and returns a new instance on
 * every call.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine.DataUtil
{
    /// <summary>
    /// 按配置的数据库类型创建数据库操作助手
    /// </summary>
    internal class DbHelperFactory
    {
        public static IDbHelper GetDbHelper()
        {
            switch (AppConfig.DbType)
            {
                case DbTypeEnum.Access:
                    return new AccessHelper();
                case DbTypeEnum.SqlServer:
                    return new SqlServerHelper();
                // Any value other than Access and SqlServer lands here, so an unlisted type gets
                // the SQL Server Compact helper.
                default:
                    return new SqlServerCeHelper();
            }
        }
    }
}
