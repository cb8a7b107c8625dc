/*
 * Creates a command parameter of the provider class that matches AppConfig.DbType, using the same
 * switch as DbHelperFactory. The two-argument form builds one this way and then sets its name and
 * value.
 */
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine.DataUtil
{
    /// <summary>
    /// 按配置的数据库类型创建命令参数
    /// </summary>
    internal class DbParameterFactory
    {
        public static DbParameter GetDbParameter()
        {
            switch (AppConfig.DbType)
            {
                case DbTypeEnum.Access:
                    return new OleDbParameter();
                case DbTypeEnum.SqlServer:
                    return new SqlParameter();
                // As in DbHelperFactory, any other type gets the SQL Server Compact parameter.
                default:
                    return new SqlCeParameter();
            }
        }

        public static DbParameter GetDbParameter(string parameterName, object value)
        {
            // Only the name and value are set; every other property keeps the provider's default.
            DbParameter pm = GetDbParameter();
            pm.ParameterName = parameterName;
            pm.Value = value;
            return pm;
        }
    }
}
