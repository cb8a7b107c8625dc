/*
 * Maps a generic DbType to provider-specific parameter types by letting SqlParameter and
 * OleDbParameter perform the conversion. An explicit SQL Server type name takes precedence.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数据库参数类型转换
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// 字段类型名（如 nvarchar、ntext）优先，否则按 DbType 取对应的 SqlDbType
        /// </summary>
        public static SqlDbType GetSqlDbParameterType(DbType dbType, string fieldTypeString)
        {
            SqlDbType sqlDbType;
            // The name is trimmed and parsed without regard to case, so " nvarchar " gives
            // SqlDbType.NVarChar; an unrecognised name falls through to the DbType mapping.
            if (!string.IsNullOrEmpty(fieldTypeString) && Enum.TryParse(fieldTypeString.Trim(), true, out sqlDbType))
            {
                return sqlDbType;
            }
            return new SqlParameter { DbType = dbType }.SqlDbType;
        }

        public static OleDbType GetOleDbParameterType(DbType dbType)
        {
            return new OleDbParameter { DbType = dbType }.OleDbType;
        }
    }
}
